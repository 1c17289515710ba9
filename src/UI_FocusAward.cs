/*
 * Lets the player redeem a code once for experience; the window pauses world time while it is
 * open.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_FocusAward : MonoBehaviour {
    public Transform UI_award;
	public Transform Btn;

	public void OpenWindow()
	{
        GameLogic.WorldTimePause();
        UI_award.gameObject.SetActive (true);        

		Invoke("Btn_back", GameDefine.window_delay);
	}
    private void Btn_back()
    {
        UI_award.Find("btn_back").gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        UI_award.gameObject.SetActive(false);

        UI_award.Find("btn_back").gameObject.SetActive(false);
    }

    public void GetAward(Text code)
    {        
        // The claimed flag is checked before the code, so a second attempt reports that the award
        // was already taken even with a wrong code.
        if (GameData.Player.GetFocusAward == 1)
        {
            GameLogic.SysMsg("已经兑换过了");
            return;
        }
        if (code.text != GameDefine.focusCode)
        {
            GameLogic.SysMsg("兑换码错误");
            return;
        }
        // After the experience is granted, the flag is set and Btn is hidden as well.
        GameData.SetExp(GameDefine.focusAwardExp);
        GameData.Player.GetFocusAward = 1;
		GameLogic.SysMsg ("兑换成功");
		CloseWindow ();
		Btn.gameObject.SetActive (false);
    }
}
