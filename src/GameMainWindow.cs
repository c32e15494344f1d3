/*
 * Shows the climb's win or game-over panel. Awake publishes the window as Instance, and WinGame
 * passes the win to GamePlay.Instance instead of showing winPanel itself.
 */
using UnityEngine;

public class GameMainWindow : UIWindow
{
    public static int currentLevel;
    public static GameMainWindow Instance;
    public GameObject winPanel;
    public GameObject gameOverPanel;

    void Awake()
    {
        // Instance stays null until Awake runs, and a later window replaces it.
        Instance = this;
    }

    /// <summary>
    /// A finished level: GamePlay's win.
    /// </summary>
    public void WinGame()
    {
        GamePlay.Instance.GameWin();
    }

    public void GameWin()
    {
        winPanel.SetActive(true);
    }

    public void GameOver()
    {
        gameOverPanel.SetActive(true);
    }
}
