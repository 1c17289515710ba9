/*
 * Removes its own GameObject DestroyDelay seconds after Start, scheduled by name through Invoke.
 */
using UnityEngine;

public class Destroy : MonoBehaviour {
	public float DestroyDelay = 1.0f;

	void Start() {
        Invoke("DestroySelf", DestroyDelay);
	}

    void DestroySelf()
    {
        Destroy(this.gameObject);
    }

    void Update() {
	}
}
