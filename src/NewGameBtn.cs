/*
 * Loads the scene named "Game" when NewGame is called, which restarts play.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NewGameBtn : MonoBehaviour
{

    public void NewGame()
    {
        SceneManager.LoadScene("Game");
    }
}
