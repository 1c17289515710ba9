using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

    // Use this for initialization
    void Start () {
        Invoke("EnterGame", 2.5f);
    }

    void EnterGame()
    {
        // Every launch turns sound back on before loading the menu scene.
        PlayerPrefs.SetString("SoundOn", "yes");
        SceneManager.LoadScene("menu");
    }

    // Update is called once per frame
    void Update () {
		
	}
}
