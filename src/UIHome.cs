/*
 * Home screen that starts background music on Start and offers LoadScene to load a scene by name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ZALVALIX;
using static GameConfig;

public class UIHome : MonoBehaviour 
{
    void Start()
    {
        Audio.backgroundMusic.Play();
    }
    public void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
