/*
 * Spawns the next background segment ahead of the local player's ball in an online match. Update
 * keeps looking for the ball tagged Pallina1 to Pallina4 that matches the local Photon player ID,
 * and stops once one is cached. OnTriggerEnter compares the colliding object with that cached
 * ball, so segments spawn only for this client's own ball. The object also streams its position
 * over Photon, and the MandaEsplosione RPC can remove it on every client.
 */
using UnityEngine;

public class InstanziaNuovoSfondoOnline : Photon.MonoBehaviour {

    public GameObject sfondo;
    public GameObject[] sfondi;
    Vector3 realPos;
    GameObject pallina;
    public int i;
    void Start()
    {
        // The saved data is loaded as soon as this object starts, before any trigger can fire.
        Salvataggio.control.Load();
    }

    void OnTriggerEnter(Collider coll){

        if(coll.gameObject == pallina){
            Debug.Log("ENTER SFONDO");
            // The new segment is placed at x 0, y 1 and 40 units further along z than this
            // trigger. For example, a trigger at z 120 spawns the next one at z 160.
            Instantiate(Connection.connection.sfondi[0], new Vector3(0,1 , this.gameObject.transform.position.z+40), Quaternion.identity);
        }
    }

    void OnTriggerExit(Collider coll){
        if(coll.gameObject.tag == "Pallina1" || coll.gameObject.tag == "Pallina2" || coll.gameObject.tag == "Pallina3" || coll.gameObject.tag == "Pallina4"){
            Debug.Log("EXIT SFONDO");
        }
    }


void Update(){
    if(pallina == null){
        if(PhotonNetwork.player.ID == 1 && PhotonNetwork.inRoom){
            pallina = GameObject.FindGameObjectWithTag("Pallina1");
        }
    }
    if(pallina == null){
        if(PhotonNetwork.player.ID == 2 && PhotonNetwork.inRoom){
            pallina = GameObject.FindGameObjectWithTag("Pallina2");
        }
    }
    if(pallina == null){
        if(PhotonNetwork.player.ID == 3 && PhotonNetwork.inRoom){
            pallina = GameObject.FindGameObjectWithTag("Pallina3");
        }
    }
    if(pallina == null){
        if(PhotonNetwork.player.ID == 4 && PhotonNetwork.inRoom){
            pallina = GameObject.FindGameObjectWithTag("Pallina4");
        }
    }
}



    [PunRPC]
    public void MandaEsplosione(){
        // The log below still finds the object and reports it inactive, because Destroy only takes
        // effect after the current update.
        this.gameObject.SetActive(false);
        Destroy(this.gameObject);
        Debug.Log("Distrutto Collisore"+this.gameObject + this.gameObject.active.ToString());
    }
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info) {
        if (stream.isWriting) {

            stream.SendNext(this.gameObject.transform.position);
        } else {
            realPos = (Vector3)stream.ReceiveNext();
        }
    }
}
