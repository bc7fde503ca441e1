/*
 * Shows the castle the player must copy. Start builds a grid of sprite cells and then calls
 * RandomizeCastle. RandomizeCastle parses a random string from PredefinedCastles into
 * currentCastle and shows the matching sprites. HideAll and HideSome only swap filled cells'
 * sprites for QuestionSprite. currentCastle is left unchanged, so GetCastle still returns the full
 * castle for comparison. Pressing R picks a new castle.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GridToCopy : MonoBehaviour
{
    public int Width;
    public int Height;
    public Sprite[] ShapesSprites;
    public Sprite NoShapeSprite;
    public Sprite QuestionSprite;
    public SpriteRenderer CubeToCopyObject;
    private SpriteRenderer[,] cubesToCopy;
    public string[] PredefinedCastles;
    private ShapesEnum[,] currentCastle;

    // Use this for initialization
    void Start()
    {
        cubesToCopy = new SpriteRenderer[Width, Height];

        for (int x = 0; x < Width; x++)
        {
            for (int y = 0; y < Height; y++)
            {
                cubesToCopy[x, y] = Instantiate(CubeToCopyObject);
                cubesToCopy[x, y].transform.SetParent(transform, false);
                cubesToCopy[x, y].transform.localPosition = new Vector3(x, y);
            }
        }

        RandomizeCastle();
    }

    public void RandomizeCastle()
    {
        currentCastle = ParseCastle(PredefinedCastles[Random.Range(0, PredefinedCastles.Length)]);

        for (int x = 0; x < Width; x++)
        {
            for (int y = 0; y < Height; y++)
                cubesToCopy[x, y].sprite = ShapesSprites[(int)currentCastle[x, y]];
        }
    }


    private ShapesEnum[,] ParseCastle(string castle)
    {
        // Columns are separated by "-" and cells by ",", with row 0 first. Entries that are not
        // given stay at 0, which is SHAPE_NONE. For example, "1,2-0,3-" gives column 0 = SHAPE_0,
        // SHAPE_1 and column 1 = SHAPE_NONE, SHAPE_2.
        var columns = castle.Split(new[] { '-' }, System.StringSplitOptions.RemoveEmptyEntries);
        var parsedCastle = new ShapesEnum[Width, Height];
        for (int col = 0; col < columns.Length; col++)
        {
            var rows = columns[col].Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);

            for (int row = 0; row < rows.Length; row++)
            {
                parsedCastle[col, row] = (ShapesEnum)int.Parse(rows[row]);
            }
        }
        return parsedCastle;
    }

    public List<Pair> GetAllFilledPairs()
    {
        System.Random rand = new System.Random();
        var list = new List<Pair>();
        for (int x = 0; x < Width; x++)
        {
            for (int y = 0; y < Height; y++)
            {
                if (currentCastle[x, y] != ShapesEnum.SHAPE_NONE)
                    list.Add(new Pair(x, y, rand.Next()));
            }
        }

        return list;
    }

    public void HideAll()
    {
        GetAllFilledPairs().ForEach((pair) => cubesToCopy[pair.x, pair.y].sprite = QuestionSprite);
    }

    public void HideSome()
    {
        var list = GetAllFilledPairs();

        // Count / 2 rounds down, so 5 filled cells hide 2 and a single filled cell hides none.
        list.OrderBy((pair) => pair.rand).Take(list.Count / 2).ToList().ForEach((pair) => cubesToCopy[pair.x, pair.y].sprite = QuestionSprite);
    }

    public class Pair
    {
        public int x, y;
        public float rand;

        public Pair(int x, int y, float rand)
        {
            this.x = x;
            this.y = y;
            this.rand = rand;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R)) RandomizeCastle();
    }

    public ShapesEnum[,] GetCastle()
    {
        // This returns the stored array itself, not a copy.
        return currentCastle;
    }
}
