using UnityEngine;

/// <summary>
/// Game time is paused while this window is open. Open and close calls should be paired.
/// </summary>
public class Win : MonoBehaviour
{
    public Transform UI_Win;
    //打开窗口
    public void OpenWindow()
    {
        GameLogic.WorldTimePause();
        UI_Win.gameObject.SetActive(true);
    }

    //关闭窗口
    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        UI_Win.gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }


}
