using UnityEngine;

public class RotateObject : MonoBehaviour {

	public float speedRotation;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Turns speedRotation degrees each frame around the object's own y axis.
        this.gameObject.transform.Rotate(0, speedRotation, 0);
	}
}
