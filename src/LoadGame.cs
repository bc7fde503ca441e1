/*
 * Loads the scene named "Game" when LoadGameScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadGame : MonoBehaviour
{

    public void LoadGameScene()
    {
        SceneManager.LoadScene("Game");
    }
}
