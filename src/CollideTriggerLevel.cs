/*
 * Acts as the finish trigger of a level segment. When the ball enters, it disables itself, marks
 * the level finished, adds a point, plays a sound, and spawns the next random segment 14 units
 * ahead of the ball, sometimes with a power-up or coins 18 units ahead. Update looks the ball up
 * by tag each frame until it is found.
 */
using UnityEngine;

public class CollideTriggerLevel : MonoBehaviour {



    private int count;

    public GameObject pallina;

	void Start () {
        
    }
	
    void Update () {

        if (pallina == null) {
            pallina = GameObject.FindGameObjectWithTag("Pallina");
        }

    }
    private void OnTriggerEnter(Collider coll)
    {
        // Requiring pallina keeps the trigger idle until Update has found the ball, since the
        // ball's z is the spawn origin.
        if (pallina && coll.gameObject.tag == "Pallina") {

            // Disabling first stops this trigger from firing again for the same segment.
            this.gameObject.SetActive(false);
            Salvataggio.control.isLevelFinisched = true;
            Salvataggio.control.Save();
            ManageScore.manageScore.score += 1;
            ManageScore.manageScore.textScore.text = ManageScore.manageScore.score.ToString();
            ManageGame.manageGame.suonoPassa.Play();
            
            // Values run 0 to 8. Values 0 to 7 get a random Z tilt of -90 to 89 degrees, while 8
            // is placed lower at y 0.45 with no rotation.
            int livelloRandom = Random.Range(0, 9);

            float zPlaceLivelli = pallina.transform.position.z;

            if (livelloRandom <= 7) {
                GameObject livello = Instantiate(ManageGame.manageGame.livelli[livelloRandom], new Vector3(0, 1.0f, zPlaceLivelli + 14), Quaternion.identity);
                livello.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Random.Range(-90, 90)));
            }


            if(livelloRandom == 8){
                Instantiate(ManageGame.manageGame.livelli[livelloRandom], new Vector3(0, 0.45f, zPlaceLivelli + 14), Quaternion.identity);
            }
         
                      
            // Values run 0 to 6. A 1 draws any of the three pickups, or only indices 1 and 2 when
            // check2ball is set; 2 and 4 always spawn index 2; other values spawn nothing.
            int rNumber = Random.Range(0, 7);


            if (rNumber == 1) {
                if (!ManageGame.manageGame.check2ball) {
                    GameObject powerUpOMonete = ManageGame.manageGame.powerUpeMonete[Random.Range(0, 3)];
                    GameObject PUOM = Instantiate(powerUpOMonete, new Vector3(0, 1.0f, zPlaceLivelli + 18), Quaternion.identity);
                    PUOM.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Random.Range(-360, 360)));

                }

                if (ManageGame.manageGame.check2ball) {
                    GameObject powerUpOMonete = ManageGame.manageGame.powerUpeMonete[Random.Range(1, 3)];
                    GameObject PUOM = Instantiate(powerUpOMonete, new Vector3(0, 1.0f, zPlaceLivelli + 18), Quaternion.identity);
                    PUOM.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Random.Range(-360, 360)));
                }

            }

            if(rNumber == 2){
           
                GameObject powerUpOMonete = ManageGame.manageGame.powerUpeMonete[2];
                GameObject PUOM = Instantiate(powerUpOMonete, new Vector3(0, 1.0f, zPlaceLivelli + 18), Quaternion.identity);
                PUOM.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Random.Range(-360, 360))); 
            }

            if (rNumber == 4) {
                GameObject powerUpOMonete = ManageGame.manageGame.powerUpeMonete[2];
                GameObject PUOM = Instantiate(powerUpOMonete, new Vector3(0, 1.0f, zPlaceLivelli + 18), Quaternion.identity);
                PUOM.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Random.Range(-360, 360)));
            }


            count++;
            Debug.Log("enter" + count);
        }
    }

    private void OnTriggerExit(Collider coll){

        if (coll.gameObject.tag == "Pallina") {
            Debug.Log("exit");
        }
    }



}
