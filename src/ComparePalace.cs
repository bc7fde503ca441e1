/*
 * Checks whether the player's board contains the target castle. IsCorrect passes the model from
 * GridToCopy and the board from Grid to CompareShapes. CompareShapes trims the model's empty outer
 * columns, then slides the remaining span across the board and compares every row at each
 * position. Board cells outside the matched span are not checked. Test runs CompareShapes against
 * an expected result and logs both grids row by row when the result differs. The four size fields
 * must not exceed the real array dimensions.
 */
using UnityEngine;

public class ComparePalace : MonoBehaviour
{
    public Grid Grid;
    public GridToCopy GridToCopy;

    public int boardWidth = 6;
    public int boardHeight = 4;

    public int modelWidth = 3;
    public int modelHeight = 2;

    private void Start()
    {

    }

    public bool IsCorrect()
    {
        return CompareShapes(GridToCopy.GetCastle(), Grid.GetCastle());
    }

    public bool CompareShapes(ShapesEnum[,] model, ShapesEnum[,] board)
    {
        // Find first col in model that is not empty
        int i;
        // j starts at the model's last column and walks left toward i.
        int j = modelWidth - 1;
        int k = 0;
        bool found = false;
        for (i = 0; i < modelWidth && !found; i++)
        {
            for (k = 0; k < modelHeight; k++)
            {
                if (model[i, k] != ShapesEnum.SHAPE_NONE)
                {
                    found = true;
                    break;
                }
            }
        }

        if (!found)
        {
            Debug.LogError("Sand Palace Model is Empty");
            return false;
        }
        // After the inner break, the outer loop's i++ still runs once before !found stops it. So i
        // ends one past the column it found. For example, if column 1 holds the first shape, the
        // loop exits with i = 2, and this brings i back to 1.
        i--;

        // Find last col in model that is not empty
        found = false;
        // The search never passes i, and column i is known to be non-empty, so this loop always
        // finds a column.
        for (; j >= i && !found; j--)
        {
            for (k = 0; k < modelHeight; k++)
            {
                if (model[j, k] != ShapesEnum.SHAPE_NONE)
                {
                    found = true;
                    break;
                }
            }
        }
        // This undoes the extra j-- from the loop's last step, just as i-- did above.
        j++;

        // width of sandpalace part
        int modelWidthActive = j - i + 1;
        int x = 0;
        int y = 0;
        bool foundMismatch = false;
        // The last offset keeps x + y inside the board. With boardWidth 6 and a span of 2, x runs
        // from 0 to 4.
        for (x = 0; x < boardWidth - modelWidthActive + 1; x++)
        {
            foundMismatch = false;
            for (y = 0; y < modelWidthActive; y++)
            {
                for (k = 0; k < modelHeight; k++)
                {
                    // Rows are never shifted vertically. Empty cells inside the span must also be
                    // empty on the board at that offset.
                    if (board[x + y, k] != model[i + y, k])
                    {
                        foundMismatch = true;
                        break;
                    }
                }
                if (foundMismatch) break;
            }

            if (!foundMismatch)
                return true;
        }

        return false;
    }

    public bool Test(ShapesEnum[,] model, ShapesEnum[,] board, bool result)
    {
        if (CompareShapes(model, board) != result)
        {
            Debug.LogError("Failed Test");
            Debug.Log("Model: ");
            for (int k = 0; k < modelHeight; k++)
            {
                string line = "";
                for (int l = 0; l < modelWidth; l++)
                {
                    line += model[l, k] + ",";
                }
                Debug.Log(line);
            }
            Debug.Log("Board: ");
            for (int k = 0; k < boardHeight; k++)
            {
                string line = "";
                for (int l = 0; l < boardWidth; l++)
                {
                    line += board[l, k] + ",";
                }
                Debug.Log(line);
            }
            return false;
        }
        Debug.Log("Test Passed");
        return true;
    }
}
