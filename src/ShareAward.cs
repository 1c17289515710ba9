/*
 * Drives two windows: a share-award window that pauses world time while open, and a separate share
 * window that leaves time running. Each shows its own back button after window_delay and hides it
 * again on close, so the next open starts without it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShareAward : MonoBehaviour {
    public Transform UI_award;
    public Transform UI_share;

    public void OpenWindow()
    {
        GameLogic.WorldTimePause();
        UI_award.gameObject.SetActive(true);

        // When the award can be claimed, the three share buttons are hidden and only the claim
        // button shows; otherwise the reverse, so the panel offers one action path at a time.
        if (GameLogic.CanGetShareAward())
        {
            UI_award.Find("window").Find("img_back").Find("btn_share_weixin").gameObject.SetActive(false);
            UI_award.Find("window").Find("img_back").Find("btn_share_weixin (1)").gameObject.SetActive(false);
            UI_award.Find("window").Find("img_back").Find("btn_share_facebook").gameObject.SetActive(false);
            UI_award.Find("window").Find("img_back").Find("btn_get").gameObject.SetActive(true);
        }
        else
        {
            UI_award.Find("window").Find("img_back").Find("btn_share_weixin").gameObject.SetActive(true);

            UI_award.Find("window").Find("img_back").Find("btn_share_weixin (1)").gameObject.SetActive(true);
            UI_award.Find("window").Find("img_back").Find("btn_share_facebook").gameObject.SetActive(true);
            UI_award.Find("window").Find("img_back").Find("btn_get").gameObject.SetActive(false);
        }

        Invoke("Btn_back", GameDefine.window_delay);
    }

    /// <summary>
    /// Unlike OpenWindow, this does not pause world time, and CloseWindow_Share does not resume it.
    /// </summary>
    public void OpenWindow_Share()
    {
        UI_share.gameObject.SetActive(true);

        Invoke("Btn_back_Share", GameDefine.window_delay);
    }
    private void Btn_back()
    {
        UI_award.Find("btn_back").gameObject.SetActive(true);
    }
    private void Btn_back_Share()
    {
        UI_share.Find("btn_back").gameObject.SetActive(true);
    }


    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        UI_award.gameObject.SetActive(false);
        UI_award.Find("btn_back").gameObject.SetActive(false);
    }
    public void CloseWindow_Share()
    {
        UI_share.gameObject.SetActive(false);
        UI_share.Find("btn_back").gameObject.SetActive(false);            
    }
}
