/*
 * Loads scenes by name, with a shortcut back to the Menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameSelector : MonoBehaviour {

    public void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }

    public void LoadHome()
    {
        SceneManager.LoadScene("Menu");
    }
}
