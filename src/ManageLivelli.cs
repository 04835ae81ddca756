/*
 * Self-removing level piece: without destroyBool it is destroyed after a 10-second countdown; with
 * it, the countdown is off and the piece goes 10 seconds after the ball touches it.
 */
using UnityEngine;

public class ManageLivelli : MonoBehaviour {
	public GameObject pallina;
	public float velocityZ;
	public float destroy = 10f;
	public bool destroyBool;
	void Start () {
		if (!destroyBool) {
			destroy = 10f;
		}
		if (destroyBool) {
			destroy = 50f;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!destroyBool) {
			destroy -= Time.deltaTime;
			if (destroy <= 0f) {
				Destroy (this.gameObject);
			}
		}
	}

	void OnCollisionEnter(Collision coll){
		if (destroyBool && coll.gameObject.tag == "Pallina") {
			Destroy (this.gameObject, 10f);
		}
	}
}
