/*
 * Shows the given tip text in the game-over panel with world time paused; CloseWindow hides it and
 * resumes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
	public Transform UI_gameOver;

    public GameOver()
    {
    }

    public void OpenWindow(string tips)
    {
        GameLogic.WorldTimePause();
        UI_gameOver.Find("txt_tip").gameObject.GetComponent<Text>().text = tips;
        UI_gameOver.gameObject.SetActive(true);
    }
    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        UI_gameOver.gameObject.SetActive(false);
    }

    void Start()
    {

    }
    void Update()
    {
    }
}
