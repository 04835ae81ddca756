/*
 * Networked level trigger that finds the local player's ball by a tag chosen from its Photon
 * player ID and streams this object's position through Photon.
 */
using UnityEngine;

public class CollideTriggerLevelOnline : Photon.MonoBehaviour {


    private int count;


    private int i;


    public GameObject pallina;

    private Vector3 realPos;


	void Start () {


    }
	
    void Update () {

        // Only player IDs 1 to 4 have a tag, so any other ID leaves pallina null.
        if(pallina == null && PhotonNetwork.player.ID == 1 && PhotonNetwork.inRoom){
            pallina = GameObject.FindGameObjectWithTag("Pallina1");
        }
        if (pallina == null && PhotonNetwork.player.ID == 2 && PhotonNetwork.inRoom) {
            pallina = GameObject.FindGameObjectWithTag("Pallina2");
        }
        if (pallina == null && PhotonNetwork.player.ID == 3 && PhotonNetwork.inRoom) {
            pallina = GameObject.FindGameObjectWithTag("Pallina3");
        }
        if (pallina == null && PhotonNetwork.player.ID == 4 && PhotonNetwork.inRoom) {
            pallina = GameObject.FindGameObjectWithTag("Pallina4");
        }



    }
    private void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.tag == "Pallina1" || coll.gameObject.tag == "Pallina2" || coll.gameObject.tag == "Pallina3"
            || coll.gameObject.tag == "Pallina4") {
            Debug.Log("EXIT LIVELLO");
 
        }
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        // The writer sends one Vector3 and readers take one back, so the write and read order must
        // match; the received position is kept in realPos.
        if (stream.isWriting) { 

        

            stream.SendNext(this.gameObject.transform.position);

         

        }
        else {

            this.realPos = (Vector3)stream.ReceiveNext();



        }


    }




}
