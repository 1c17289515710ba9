using UnityEngine;

public class SoundScript : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Checked every frame; this only ever sets mute and never clears it.
        if(!GameLogic.IsSoundOn())
        {
			this.gameObject.GetComponent<AudioSource>().mute = true;
        }
	}
}
