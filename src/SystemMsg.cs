/*
 * Pops up a short message by cloning the SysMsg template at the origin, parenting it under UI with
 * its local values kept, and setting its text; each call adds a new instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SystemMsg : MonoBehaviour
{
    public Transform UI;
    public Transform SysMsg;

    public void Msg(string msg)
    {
        Transform sysmsg = Instantiate(SysMsg, new Vector3(0, 0, 0), SysMsg.rotation);
        sysmsg.SetParent(UI, false);

        sysmsg.Find("msg").gameObject.GetComponent<Text>().text = msg;

        sysmsg.gameObject.SetActive(true);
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
