using UnityEngine;

public class SIG_demo_FollowAgent : MonoBehaviour {

    public Transform agent;
	
	// Update is called once per frame
	void Update () {
        // Turns the camera toward agent every frame; its position stays the same.
        GetComponent<Camera>().transform.LookAt(agent);
	}
}
