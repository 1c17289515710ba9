/*
 * Plays the clip once on this object's AudioSource on each click of its Button, only while
 * GameLogic.IsSoundOn is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClickSound : MonoBehaviour {
    public AudioClip sound;

    void Start () {
        gameObject.GetComponent<Button>().onClick.AddListener(OnClick);
    }

    void OnClick()
    {
        if(GameLogic.IsSoundOn())
            gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
    }

    void SetAniState()
    {
    }
}
