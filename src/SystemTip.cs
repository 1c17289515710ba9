/*
 * Shows a tip window that pauses world time until CloseWindow; OpenWindow2 also tints the
 * background.
 */
using UnityEngine;
using UnityEngine.UI;

public class SystemTip : MonoBehaviour {
    public Transform UI_systemTip;

    public void OpenWindow(string tips)
    {
        GameLogic.WorldTimePause();
        UI_systemTip.Find("txt_tip").gameObject.GetComponent<Text>().text = tips;
        UI_systemTip.gameObject.SetActive(true);
    }

    public void OpenWindow2(string tips)
    {
        GameLogic.WorldTimePause();
        UI_systemTip.Find("txt_tip").gameObject.GetComponent<Text>().text = tips;
        // Each channel is a 0–255 value divided by 255, since a Unity Color takes floats from 0 to
        // 1.
        UI_systemTip.Find("img_back").gameObject.GetComponent<Image>().color = new Color(201 / 255f, 146 / 255f, 146 / 255f);
        UI_systemTip.gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        // The object is hidden at once and destroyed half a second later, so each tip window is
        // used only once.
        this.gameObject.SetActive(false);
        Invoke("DestroySelf", 0.5f);
    }

    void DestroySelf()
    {
        Destroy(this.gameObject);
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
