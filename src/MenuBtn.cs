/*
 * Loads the scene named "newMenu" when PlayMenu is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuBtn : MonoBehaviour
{

    public void PlayMenu()
    {
        SceneManager.LoadScene("newMenu");
    }
}
