/*
 * Spins this object each frame by the velocityRotation of the ManageBallOnline found on the
 * Pallina1-tagged object. About every 0.09 seconds it drops a copy of scia at its position. On
 * hitting an Ostacoli object once the online score passes a random threshold, it spawns a particle
 * effect and destroys itself and its parent.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using SciFiArsenal;

public class ManageBallFake : MonoBehaviour
{
    public GameObject pallinaReal;
    public float off;
    public GameObject scia;
    public int randomFinale;

    private void Start(){
        off = 0;
        scia = ManageGame.manageGame.scia;
        // Integer range, so the threshold is 50 to 109; the score must be strictly greater, so a
        // score of 50 never triggers the destruction.
        randomFinale = Random.Range(50, 110);
    }

    // Update is called once per frame
    private void Update()
    {
         if(pallinaReal == null){
            pallinaReal = GameObject.FindGameObjectWithTag("Pallina1");
        }

        if(pallinaReal != null){
        transform.Rotate(0, 0, pallinaReal.GetComponent<ManageBallOnline>().velocityRotation);
        }  

        off += Time.deltaTime;

        if(off >= 0.09f){
            Instantiate(scia, transform.position, Quaternion.identity);
            off = 0;
        }

    }

    void OnCollisionEnter(Collision coll){
        if(coll.gameObject.tag == "Ostacoli" && ManageScoreOnline.manageScoreOnline.score > randomFinale){
            Instantiate(ManageGame.manageGame.particlesOnline[0], new Vector3(coll.gameObject.transform.position.x, coll.gameObject.transform.position.y, coll.gameObject.transform.position.z), Quaternion.identity);
        
        Destroy(gameObject);
        Destroy(transform.parent.gameObject);
        }
    }
}
