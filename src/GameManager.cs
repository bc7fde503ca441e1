/*
 * Runs the level loop. Each frame it checks whether the board matches the model. On a match it
 * freezes the timer and runs WashGame, which clears the board, raises the level, changes the shown
 * model and restarts the timer after fixed delays. When the timer reaches zero it sets the static
 * GameOver flag, plays the game-over wash and sounds, and shows the game-over UI 1.5 s later.
 * ShapeDragging reads GameOver and stops dragging once it is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public ComparePalace ComparePalace;
    public ProgressBar ProgressBar;
    public GridToCopy GridToCopy;
    public Animator WashAnimator;
    public Grid Grid;
    public Text LevelText;
    private int level;
    private bool isWashing;
    public static bool GameOver;
    public GameObject GameOverGUI;
    public Text CastlesBuilt;
    public AudioSource WaveAudio;
    public AudioSource YayAudio;
    public AudioSource FailedAudio;


    // Use this for initialization
    void Start()
    {
        isWashing = false;
        level = 1;
        GameOver = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameOver) return;

        // isWashing stops a second WashGame from starting during the second before Grid.Clean,
        // while the board still matches.
        if (ComparePalace.IsCorrect() && !isWashing)
        {
            isWashing = true;
            ProgressBar.StopProgress();
            StartCoroutine(WashGame());
        }

        // StopProgress freezes ActiveTime during a wash, so the timer cannot reach zero mid-wash.
        if (ProgressBar.ActiveTime <= 0)
        {
            GameOver = true;
            WashAnimator.SetTrigger("GameOverWash");
            WaveAudio.Play();
            LevelText.enabled = false;
            // level starts at 1, so the number of castles finished is level - 1.
            CastlesBuilt.text = "You Built " + (level - 1) + " Castles!";
            ProgressBar.gameObject.SetActive(false);
            StartCoroutine(ShowGameOverGUI());
            FailedAudio.Play();
        }
    }

    IEnumerator ShowGameOverGUI()
    {
        yield return new WaitForSeconds(1.5f);
        GameOverGUI.SetActive(true);
    }

    IEnumerator WashGame()
    {
        LevelText.enabled = false;
        ProgressBar.gameObject.SetActive(false);
        WashAnimator.SetTrigger("Wash");
        WaveAudio.Play();
        YayAudio.Play();
        yield return new WaitForSeconds(1);
        Grid.Clean();
        level++;
        LevelText.text = "Level " + level;

        // Levels 2, 5, 8 hide half of the current castle, and levels 3, 6 hide all of it. Both
        // keep the same model. Levels 4, 7 pick a new random castle.
        if (level % 3 == 2) GridToCopy.HideSome();
        else if (level % 3 == 0)
            GridToCopy.HideAll();
        else GridToCopy.RandomizeCastle();

        yield return new WaitForSeconds(1.5f);
        ProgressBar.gameObject.SetActive(true);
        ProgressBar.ResetProgress();
        ProgressBar.StartProgress();
        isWashing = false;
        LevelText.enabled = true;
    }
}
