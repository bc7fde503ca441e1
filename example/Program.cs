using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: it builds the "newMenu" and "Game" scenes in code, with the values that an editor would hold,
/// and turns typed commands into the player's input, one frame of 0.1 s an input event.
/// </summary>
public static class Program
{
    private const float FrameTime = 0.1f;
    private static readonly Sprite Blank = new Sprite(".");
    private static readonly Sprite[] ShapeSprites = Enumerable.Range(0, 6).Select(i => new Sprite(i.ToString())).ToArray();
    private static readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();

    public static void Main(string[] args)
    {
        Run(File.ReadAllLines(args[0]), Console.In);
    }

    /// <summary>
    /// Loads the menu, then reads commands until the input ends or Quit is pressed.
    /// </summary>
    public static void Run(string[] castles, TextReader input)
    {
        PlayerLoop.Stopped = false;
        PlayerLoop.Scenes["newMenu"] = Menu;
        PlayerLoop.Scenes["Game"] = () => Game(castles);
        SceneManager.LoadScene("newMenu");

        string line;
        while (!PlayerLoop.Stopped && (line = input.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "click":
                    // A button is pressed only while it is on the screen.
                    if (buttons.TryGetValue(words[1], out var click) && ((Component)click.Target).gameObject.activeInHierarchy)
                    {
                        click();
                        Frame(Input.mousePosition);
                    }
                    else Console.WriteLine("No button " + words[1] + " on the screen");
                    break;
                case "drag":
                    // Shape S waits at (S,-2); one more frame lets it jump back after the release.
                    var end = Point(words[2], words[3]);
                    Frame(new Vector3(int.Parse(words[1]), -2), down: true);
                    Frame(end);
                    Frame(end, up: true);
                    Frame(end);
                    break;
                case "tap":
                    var at = Point(words[1], words[2]);
                    Frame(at, down: true);
                    Frame(at, up: true);
                    break;
                case "key":
                    Frame(Input.mousePosition, key: Enum.Parse<KeyCode>(words[1]));
                    break;
                case "wait":
                    for (var frames = Math.Round(float.Parse(words[1]) / FrameTime); frames > 0; frames--)
                        Frame(Input.mousePosition);
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("Commands: click NAME, drag S X Y, tap X Y, key K, wait T, show");
                    break;
            }
        }
    }

    private static void Frame(Vector3 mouse, bool down = false, bool up = false, KeyCode key = KeyCode.None)
    {
        PlayerLoop.Frame(FrameTime, mouse, down, up, key);
    }

    private static Vector3 Point(string x, string y)
    {
        return new Vector3(float.Parse(x), float.Parse(y));
    }

    /// <summary>
    /// Prints what is on the screen, in the order in which the scene holds it.
    /// </summary>
    private static void Show()
    {
        foreach (var gameObject in PlayerLoop.Objects.Where(o => o.activeInHierarchy).ToList())
        {
            var text = gameObject.GetComponent<Text>();
            if (text != null && text.enabled) Console.WriteLine(text.text);
            var image = gameObject.GetComponent<Image>();
            if (image != null) Console.WriteLine("Water timer: " + image.fillAmount.ToString("0.00"));
            var model = gameObject.GetComponent<GridToCopy>();
            if (model != null) Rows("Model", gameObject.transform, model.Width, model.Height);
            var grid = gameObject.GetComponent<Grid>();
            if (grid != null) Rows("Board", gameObject.transform, grid.Width, grid.Height);
            if (buttons.ContainsKey(gameObject.name)) Console.WriteLine("[" + gameObject.name + "]");
        }
    }

    /// <summary>
    /// Prints the cells under a grid, top row first, one character a cell from its sprite's name.
    /// </summary>
    private static void Rows(string title, Transform grid, int width, int height)
    {
        var rows = Enumerable.Range(0, height).Select(_ => new char[width]).ToArray();
        foreach (var cell in PlayerLoop.Objects.Where(o => o.transform.parent == grid))
            rows[(int)cell.transform.localPosition.y][(int)cell.transform.localPosition.x] = cell.GetComponent<SpriteRenderer>().sprite.name[0];
        Console.WriteLine(title);
        foreach (var row in rows.Reverse())
            Console.WriteLine(new string(row));
    }

    private static GameObject New(string name, Transform parent = null, float x = 0, float y = 0)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent, false);
        gameObject.transform.localPosition = new Vector3(x, y);
        return gameObject;
    }

    private static void Button(Action click)
    {
        buttons[((Component)click.Target).gameObject.name] = click;
    }

    private static void Menu()
    {
        buttons.Clear();
        Button(New("Play").AddComponent<LoadGame>().LoadGameScene);
        Button(New("Quit").AddComponent<QuitGame>().Quit);
    }

    private static void Game(string[] castles)
    {
        buttons.Clear();
        New("Main Camera").AddComponent<Camera>();
        var levelText = New("LevelText").AddComponent<Text>();
        levelText.text = "Level 1";
        var bar = New("ProgressBar");
        var progressBar = bar.AddComponent<ProgressBar>();
        progressBar.progressImage = bar.AddComponent<Image>();
        progressBar.waterTransform = bar.AddComponent<RectTransform>();

        // Prefabs sit under an inactive holder, so that they never run.
        var prefabs = New("Prefabs");
        prefabs.SetActive(false);
        var cell = New("DropCube", prefabs.transform);
        var dropCube = cell.AddComponent<DropCube>();
        dropCube.NoneSprite = Blank;
        cell.AddComponent<SpriteRenderer>().sprite = Blank;
        cell.AddComponent<Collider2D>();

        var gridToCopy = New("GridToCopy", null, 8, 0).AddComponent<GridToCopy>();
        gridToCopy.Width = 3;
        gridToCopy.Height = 2;
        gridToCopy.ShapesSprites = ShapeSprites.Prepend(Blank).ToArray();
        gridToCopy.NoShapeSprite = Blank;
        gridToCopy.QuestionSprite = new Sprite("?");
        gridToCopy.CubeToCopyObject = New("CubeToCopy", prefabs.transform).AddComponent<SpriteRenderer>();
        gridToCopy.PredefinedCastles = castles;

        var grid = New("Grid").AddComponent<Grid>();
        grid.Width = 6;
        grid.Height = 4;
        grid.DropCubeObject = dropCube;

        for (int i = 0; i < 6; i++)
        {
            var shape = New("Shape" + i, null, i, -2);
            shape.AddComponent<ShapeDragging>().Shape = ShapesEnum.SHAPE_0 + i;
            shape.AddComponent<SpriteRenderer>().sprite = ShapeSprites[i];
            shape.AddComponent<Collider2D>();
        }

        var comparePalace = New("ComparePalace").AddComponent<ComparePalace>();
        comparePalace.Grid = grid;
        comparePalace.GridToCopy = gridToCopy;

        var gameManager = New("GameManager").AddComponent<GameManager>();
        gameManager.ComparePalace = comparePalace;
        gameManager.ProgressBar = progressBar;
        gameManager.GridToCopy = gridToCopy;
        gameManager.Grid = grid;
        gameManager.LevelText = levelText;
        gameManager.WashAnimator = New("Water").AddComponent<Animator>();
        gameManager.WaveAudio = New("Wave").AddComponent<AudioSource>();
        gameManager.YayAudio = New("Yay").AddComponent<AudioSource>();
        gameManager.FailedAudio = New("Failed").AddComponent<AudioSource>();
        gameManager.GameOverGUI = New("GameOverGUI");
        gameManager.GameOverGUI.SetActive(false);
        gameManager.CastlesBuilt = New("CastlesBuilt", gameManager.GameOverGUI.transform).AddComponent<Text>();
        Button(New("NewGame", gameManager.GameOverGUI.transform).AddComponent<NewGameBtn>().NewGame);
        Button(New("Menu", gameManager.GameOverGUI.transform).AddComponent<MenuBtn>().PlayMenu);
    }
}
