/*
 * Shows three result texts and, for each, a Record marker when its flag equals 1, pausing world
 * time until CloseWindow resumes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DevFinish : MonoBehaviour
{
    public Transform UI_devFinish;

    void Start()
    {

    }
    void Update()
    {
    }

    public DevFinish()
    {
    }

    public void OpenWindow(string quwei, string chuangyi, string yishu, int record1, int record2, int record3)
    {
        GameLogic.WorldTimePause();
        UI_devFinish.Find("quwei").Find("Text").gameObject.GetComponent<Text>().text = quwei;
        UI_devFinish.Find("chuangyi").Find("Text").gameObject.GetComponent<Text>().text = chuangyi;
        UI_devFinish.Find("yishu").Find("Text").gameObject.GetComponent<Text>().text = yishu;
        // Only a flag of 1 switches a marker on; other values leave it untouched.
        if (record1 == 1)
            UI_devFinish.Find("quwei").Find("Record").gameObject.SetActive(true);
        if (record2 == 1)
            UI_devFinish.Find("chuangyi").Find("Record").gameObject.SetActive(true);
        if (record3 == 1)
            UI_devFinish.Find("yishu").Find("Record").gameObject.SetActive(true);
        UI_devFinish.gameObject.SetActive(true);
    }
    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        // All three markers are turned off here, so markers from one result do not carry over to
        // the next opening.
        UI_devFinish.Find("quwei").Find("Record").gameObject.SetActive(false);
        UI_devFinish.Find("chuangyi").Find("Record").gameObject.SetActive(false);
        UI_devFinish.Find("yishu").Find("Record").gameObject.SetActive(false);
        UI_devFinish.gameObject.SetActive(false);
    }
}
