/*
 * Drives the reward window. On open it mutes the background music and restores it through
 * GameLogic.MusicInit on close. GameLogic.viewAd and GameLogic.IsADRemoved decide which of the
 * view and get buttons and which tip texts are visible. Update repeats that choice every frame and
 * writes the remaining AwardLeftTime into the labels, so the window follows those values while it
 * is open. The back button only appears after GameDefine.window_delay seconds, through Invoke.
 */
using UnityEngine;
using UnityEngine.UI;

public class Award : MonoBehaviour
{

    public Transform UI_award;
    public void OpenWindow()
    {
		// The music object is looked up by the name BackgroundMusic, so an object with that exact
		// name and an AudioSource has to be in the scene.
		GameObject.Find ("BackgroundMusic").gameObject.GetComponent<AudioSource> ().mute = true;
		UI_award.gameObject.SetActive(true);
        UI_award.Find("window").Find("img_back").Find("btn_view").gameObject.SetActive(true);
        UI_award.Find("window").Find("img_back").Find("btn_get").gameObject.SetActive(false);
        if (GameLogic.viewAd)
        {
            UI_award.Find("window").Find("img_back").Find("btn_get").gameObject.SetActive(true);
            UI_award.Find("window").Find("img_back").Find("btn_view").gameObject.SetActive(false);
            UI_award.Find("window").Find("txt_tip").gameObject.SetActive(false);
        }
        else
        {
            UI_award.Find("window").Find("img_back").Find("btn_get").gameObject.SetActive(false);
            UI_award.Find("window").Find("img_back").Find("btn_view").gameObject.SetActive(true);
            UI_award.Find("window").Find("txt_tip").gameObject.SetActive(true);
        }
        // This runs after the viewAd branch, so with ads removed both buttons and txt_tip are
        // hidden whatever viewAd holds, and txt_tip1 shows instead.
        if (GameLogic.IsADRemoved())
        {
            UI_award.Find("window").Find("img_back").Find("btn_view").gameObject.SetActive(false);
            UI_award.Find("window").Find("img_back").Find("btn_get").gameObject.SetActive(false);
            UI_award.Find("window").Find("txt_tip").gameObject.SetActive(false);
            UI_award.Find("window").Find("txt_tip1").gameObject.SetActive(true);
        }
        Invoke("Btn_back", GameDefine.window_delay);

    }
    void Btn_back()
    {
        UI_award.Find("btn_back").gameObject.SetActive(true);
    }
    public void CloseWindow()
    {
		// Counterpart to the mute done at the start of OpenWindow.
		GameLogic.MusicInit ();
        UI_award.gameObject.SetActive(false);
        UI_award.Find("btn_back").gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the choice panel inside the window, and CloseChioce hides it; neither one touches the
    /// buttons that Update manages.
    /// </summary>
    public void OpenChioce()
    {
        UI_award.Find("window").Find("choice").gameObject.SetActive(true);
    }
    public void CloseChioce()
    {
        UI_award.Find("window").Find("choice").gameObject.SetActive(false);
    }
    void Update()
    {
        // While time is left, the view label is text 488 followed by the count in brackets, e.g. a
        // count of 30 gives text 488 then (30). At zero or below, the bracketed count is dropped.
        if(GameData.Player.AwardLeftTime > 0)
        {
            UI_award.Find("window").Find("img_back").Find("btn_view").Find("Text").gameObject.GetComponent<Text>().text = LanguageBase.GetString(488) + "(" + GameData.Player.AwardLeftTime.ToString() + ")";
        }
        else
        {
            UI_award.Find("window").Find("img_back").Find("btn_view").Find("Text").gameObject.GetComponent<Text>().text = LanguageBase.GetString(488);
        }
        // Same viewAd switch as OpenWindow, reapplied every frame, so finishing an ad swaps view
        // for get without reopening the window. With ads removed both stay hidden.
        if (GameLogic.viewAd && !GameLogic.IsADRemoved())
        {
            UI_award.Find("window").Find("img_back").Find("btn_get").gameObject.SetActive(true);
            UI_award.Find("window").Find("img_back").Find("btn_view").gameObject.SetActive(false);
            UI_award.Find("window").Find("txt_tip").gameObject.SetActive(false);
        }
        else if (!GameLogic.IsADRemoved())
        {
            UI_award.Find("window").Find("img_back").Find("btn_get").gameObject.SetActive(false);
            UI_award.Find("window").Find("img_back").Find("btn_view").gameObject.SetActive(true);
            UI_award.Find("window").Find("txt_tip").gameObject.SetActive(true);
        }
        // With ads removed, txt_tip1 shows text 489 followed directly by the count, without
        // brackets, refreshed every frame.
        if (GameLogic.IsADRemoved())
        {
            UI_award.Find("window").Find("txt_tip1").gameObject.GetComponent<Text>().text = LanguageBase.GetString(489) + GameData.Player.AwardLeftTime.ToString();
        }

    }
}
