/*
 * Gives static access to the scene's Role and beizi objects and changes the Role's animation by
 * firing named Animator triggers. Start fills the static references, so the other methods work
 * only once it has run. Sleep shows beizi before firing its trigger, and SleeptoWork hides it
 * again. FirstEnter plays the first-entry animation once, remembered through a PlayerPrefs flag.
 */
using UnityEngine;

public class RoleAni : MonoBehaviour {

    public static Transform Role;
    public static Transform Beizi;
    public static float roleZ = -2f;

    public static float[] pos_start = new float[] { -9.52f, 0.35f, 5f };
    public static float[] pos_stand = new float[] { 0.0f, 0.35f, 1f };
    public static float[] pos_work = new float[] { 0.0f, -0.17f, 1f };
    public static float[] pos_bed = new float[] { 4.97f, 0.35f, 3f };
    public static float[] pos_sleep = new float[] { 7.81f, 0.7f, 0.1f };
    public static bool FirstEnter()
    {
        // Only a missing or non-yes flag gets through; the flag is written straight away, so later
        // calls return false without touching the Role.
        if (PlayerPrefs.GetString("FirstEntered") != "yes")
        {
            Role.gameObject.SetActive(true);
            Role.gameObject.GetComponent<Animator>().SetTrigger("firstenter");
            PlayerPrefs.SetString("FirstEntered", "yes");
            return true;
        }
        return false;
    }
    public static void Idle()
    {
        Role.gameObject.GetComponent<Animator>().SetTrigger("idle");
    }

    public static void Work()
    {
        Role.gameObject.GetComponent<Animator>().SetTrigger("work");
    }
    public static void WorktoSleep()
    {
        Role.gameObject.GetComponent<Animator>().SetTrigger("worktosleep");
    }
    public static void ShowBeizi()
    {
        Beizi.gameObject.SetActive(true);
    }
    public static void Sleep()
    {
        ShowBeizi();
        Role.gameObject.GetComponent<Animator>().SetTrigger("sleep");
    }
    public static void SleeptoWork()
    {
        Beizi.gameObject.SetActive(false);
        Role.gameObject.GetComponent<Animator>().SetTrigger("sleeptowork");
    }

    // Use this for initialization
    void Start () {
        // Both objects are looked up under the object named Scene, so that hierarchy has to exist
        // when Start runs.
        Role = GameObject.Find("Scene").transform.Find("Role");
        Beizi = GameObject.Find("Scene").transform.Find("beizi");
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
