/*
 * Builds the player's board. Start creates Width × Height DropCube cells, one local unit apart.
 * GetCastle reads the cells back into a new [x, y] array of shapes, which ComparePalace compares
 * against the model. Clean resets every cell. Pressing Q logs the board.
 */
using UnityEngine;

public class Grid : MonoBehaviour
{
    public int Width;
    public int Height;
    public DropCube DropCubeObject;
    private DropCube[,] dropCubes;

    // Use this for initialization
    void Start()
    {
        dropCubes = new DropCube[Width, Height];

        for (int x = 0; x < Width; x++)
        {
            for (int y = 0; y < Height; y++)
            {
                dropCubes[x, y] = Instantiate(DropCubeObject);
                dropCubes[x, y].transform.SetParent(transform, false);
                dropCubes[x, y].transform.localPosition = new Vector3(x, y);
            }
        }
    }

    public void Clean()
    {
        for (int x = 0; x < Width; x++)
        {
            for (int y = 0; y < Height; y++)
                dropCubes[x, y].Clean();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Q))
        {
            string line = "";
            for (int x = 0; x < Width; x++)
            {
                for (int y = 0; y < Height; y++)
                {
                    // Each column is logged as comma-separated shape numbers followed by "-". This
                    // is the same format GridToCopy.ParseCastle reads.
                    line += ((int)dropCubes[x, y].currentShape) + ",";
                }
                line += "-";
            }
            Debug.Log(line);
        }
    }

    public ShapesEnum[,] GetCastle()
    {
        var castle = new ShapesEnum[Width, Height];

        for (int x = 0; x < Width; x++)
        {
            for (int y = 0; y < Height; y++)
                castle[x, y] = dropCubes[x, y].currentShape;
        }
        return castle;
    }
}
