/*
 * Drives a ball in offline play. Every frame it spins the ball about x, pushes it forward along z
 * and drops a trail object about every 0.09 s. Hitting an obstacle while ManageGame's immunity is
 * off spawns an explosion and destroys the ball. For the ball tagged Pallina it also copies the
 * score into ManageScore's game-over fields and opens the game-over panel.
 */
using UnityEngine;

public class ManageBall : MonoBehaviour {

    public int velocityRotation;
    public GameObject scia;
    public float off;
    
    public float velocity;
    public static ManageBall manageBall;
    
	// Use this for initialization
	void Awake () {
		// The first ball to wake becomes the static instance. Later balls leave it alone until
		// that object is destroyed, because Unity then compares the stale reference as null.
		if(manageBall == null){
            manageBall = this;
        }
        off = 0;
        scia = ManageGame.manageGame.scia;
	}
	
	// Update is called once per frame
	void Update () {

        this.gameObject.transform.Rotate(velocityRotation,0,0);
        this.gameObject.transform.position += new Vector3(0,0,velocity);

        off += Time.deltaTime;
        if(off >= 0.09f){
            Instantiate(scia, transform.position, Quaternion.identity);
            off = 0;
        }
		
	}

    
    void OnCollisionEnter(Collision coll){
        if(coll.gameObject.tag == "Ostacoli" && !ManageGame.manageGame.attivaimmunita){
            Instantiate(ManageGame.manageGame.particles[0], coll.gameObject.transform.position, Quaternion.identity);
            Destroy(this.gameObject);
            // The tag check still works after Destroy, since the object lives until the end of the
            // frame. Balls with other tags just vanish without ending the game.
            if(this.gameObject.tag == "Pallina"){
                ManageGame.manageGame.isDie = true;
                ManageScore.manageScore.scoreAtGameover = ManageScore.manageScore.score;
                ManageScore.manageScore.scoreGameover.text = ManageScore.manageScore.scoreAtGameover.ToString();
                ManageScore.manageScore.gameOverHighScore.text = Salvataggio.control.highScore.ToString();
                ManageGame.manageGame.gameOver.SetActive(true);
                ManageGame.manageGame.gameOverSound.Play();
            }
        }
    }
}
