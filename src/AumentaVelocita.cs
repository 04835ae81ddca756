/*
 * When the ball collides with this pickup, it starts a 3-second speed boost in ManageGame and
 * destroys itself, so it fires only once.
 */
using UnityEngine;

public class AumentaVelocita : MonoBehaviour {

    void Start () {
		
	}
	
	void Update () {
		
	}

    private void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.tag == "Pallina") {
            Debug.Log("COLL aumenta velocità");
            ManageGame.manageGame.startAumentaVelocita = true;
            ManageGame.manageGame.countdownAumentaVelocità = 3f;
            Destroy(this.gameObject);
        }
    }
}
