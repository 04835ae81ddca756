/*
 * Each frame, moves this object along z by the velocity of the local player's ball. While the
 * gameplay canvas is active and no ball is held yet, it looks up the object tagged for the local
 * Photon player ID.
 */
using UnityEngine;
using Photon;

public class Portale : MonoBehaviour {

	public GameObject pallina;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Connection.connection.canvasGameplay.activeInHierarchy)
        {
            // Once a ball is found, the null checks skip every later search. An ID outside 1 to 4
            // never finds one, so nothing moves.
            if (pallina == null && PhotonNetwork.player.ID == 1)
            {
                pallina = GameObject.FindGameObjectWithTag("Pallina1");
            }

            if (pallina == null && PhotonNetwork.player.ID == 2)
            {
                pallina = GameObject.FindGameObjectWithTag("Pallina2");
            }

            if (pallina == null && PhotonNetwork.player.ID == 3)
            {
                pallina = GameObject.FindGameObjectWithTag("Pallina3");
            }

            if (pallina == null && PhotonNetwork.player.ID == 4)
            {
                pallina = GameObject.FindGameObjectWithTag("Pallina4");
            }
        }


        // The step is applied once per frame and is not scaled by time.
        if (pallina){
            this.gameObject.transform.position = this.gameObject.transform.position + new Vector3(0, 0, pallina.GetComponent<ManageBallOnline>().velocity);
        }
	}
}
