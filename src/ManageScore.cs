/*
 * Sets difficulty from the current score each frame. The score falls into one of seven disjoint
 * bands (below 20, 20–49, 50–79, 80–99, 100–119, 120–149, 150 and up). The matching band sets
 * forward and rotation speed on the ManageBall singleton and on every PallinaClone, and shows a
 * localized speed label. The first entry into each band above the lowest can switch on the ball
 * particles. The saved high score is raised as the score passes it, all only while a
 * Pallina-tagged object exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManageScore : MonoBehaviour {
	/// <summary>
	/// Current run score; ManageGameplay overwrites it with scoreAtGameover every frame once
	/// ManageGame reports death.
	/// </summary>
	public int score;
	/// <summary>
	/// Value the score is held at after death; Start sets it to 0 and nothing in this class changes
	/// it afterwards.
	/// </summary>
	public int scoreAtGameover;
	public Text textScore;
	public Text scoreGameover;
	public Text speed;
	public Text oro;
	public Text gameOverHighScore;
	public GameObject pallina;
	/// <summary>
	/// One-shot flags, one per band from X2 to MAX; once set, that band no longer triggers the
	/// particle effect, and nothing in this class clears them.
	/// </summary>
	public bool speedx2, speedx3, speedx4, speedx5, speedx6, speedx7;


	public static ManageScore manageScore;

	void Awake () {
		if (manageScore == null){
			manageScore = this;
		}
	}

	// Use this for initialization
	void Start () {
		// Both scores start at 0 and the label shows 0 before any points are earned.
		scoreAtGameover = 0;
		score = 0;
		textScore.text = score.ToString ();
	}
	
	// Update is called once per frame
	void Update () {
		// Searches by tag again each frame while no ball is referenced, so a ball spawned later is
		// picked up.
		if (pallina == null){
			pallina = GameObject.FindGameObjectWithTag("Pallina");
		}

		
		// A destroyed ball counts as false here, so all speed and high-score work pauses until a
		// new ball is found.
		if (pallina) {
			
			
			
			// Lowest band: speed 0.3, rotation 18 plus countOro, label hidden; it sets no flag, so
			// falling back here does not reset the one-shot effects.
			if (ManageScore.manageScore.score < 20) {

				ManageBall.manageBall.velocity = 0.3f;
				ManageScore.manageScore.speed.gameObject.SetActive (false);
				ManageBall.manageBall.velocityRotation = 18+ManageGame.manageGame.countOro;

				// Clones get the same values as the main ball so all balls move alike; with no
				// clones the array is empty and the loop is skipped.
				GameObject[] arrayPallinePerRallentare = GameObject.FindGameObjectsWithTag ("PallinaClone");
				foreach (GameObject Cpallina in arrayPallinePerRallentare) {
					Cpallina.GetComponent<ManageBall>().velocityRotation = 18+ManageGame.manageGame.countOro;
					Cpallina.GetComponent<ManageBall>().velocity = 0.3f;
				}

			}
			// X2 band, 20 to 49; a score of exactly 20 lands here because the previous test is
			// strict.
			if (ManageScore.manageScore.score >= 20 && ManageScore.manageScore.score <50) {

	            ManageScore.manageScore.speed.gameObject.SetActive (true);

                // Language index 0 to 3 picks the label text; any other value leaves the previous
                // text in place.
                switch(Salvataggio.control.linguaScelta){
                case 0:
                    ManageScore.manageScore.speed.text = "SPEED X2";
                    break;
                case 1:
                    ManageScore.manageScore.speed.text ="VELOCITA X2";
                    break;
                case 2:
                    ManageScore.manageScore.speed.text ="VELOCIDAD X2";
                    break;
                case 3:
                    ManageScore.manageScore.speed.text = "速度 X2";
                    break;

                }
				ManageBall.manageBall.velocity = 0.4f;
				// Rotation is the band base plus countOro, e.g. base 21 with countOro 4 gives 25.
				ManageBall.manageBall.velocityRotation = 21+ManageGame.manageGame.countOro;

				GameObject[] arrayPallineX2 = GameObject.FindGameObjectsWithTag ("PallinaClone");
				foreach (GameObject Cpallina in arrayPallineX2) {
					Cpallina.GetComponent<ManageBall>().velocityRotation = 21+ManageGame.manageGame.countOro;
					Cpallina.GetComponent<ManageBall>().velocity = 0.4f;
				}

				// Runs once per band: particles are enabled and ManageGame's velocity is played
				// only if the particles are inactive, but the flag is set either way, so an
				// already-active effect is not restarted.
				if (!speedx2) {
					if (ManageGame.manageGame.particlespalla.activeInHierarchy == false) {

						ManageGame.manageGame.particlespalla.gameObject.SetActive (true);

						ManageGame.manageGame.velocity.Play ();
					
					}

					speedx2 = true;
				}

			}
			// X3 band, 50 to 79: velocity 0.5, rotation base 24; for score 65 and countOro 3,
			// every ball gets rotation 27.
			if (ManageScore.manageScore.score >= 50 && ManageScore.manageScore.score <80) {

	            ManageScore.manageScore.speed.gameObject.SetActive (true);

                switch(Salvataggio.control.linguaScelta){
                case 0:
                    ManageScore.manageScore.speed.text = "SPEED X3";
                    break;
                case 1:
                    ManageScore.manageScore.speed.text ="VELOCITA X3";
                    break;
                case 2:
                    ManageScore.manageScore.speed.text ="VELOCIDAD X3";
                    break;
                case 3:
                    ManageScore.manageScore.speed.text = "速度 X3";
                    break;

                }
				ManageBall.manageBall.velocity = 0.5f;
				ManageBall.manageBall.velocityRotation = 24+ManageGame.manageGame.countOro;

				GameObject[] arrayPallineX3 = GameObject.FindGameObjectsWithTag ("PallinaClone");
				foreach (GameObject Cpallina in arrayPallineX3) {
					Cpallina.GetComponent<ManageBall>().velocityRotation = 24+ManageGame.manageGame.countOro;
					Cpallina.GetComponent<ManageBall>().velocity = 0.5f;
				}

				if(!speedx3){
					if(ManageGame.manageGame.particlespalla.activeInHierarchy==false){

						ManageGame.manageGame.particlespalla.gameObject.SetActive (true);

						ManageGame.manageGame.velocity.Play();
				
					}

					speedx3 = true;
				}
			}
			// X4 band, 80 to 99: velocity 0.6, rotation base 27.
			if (ManageScore.manageScore.score >= 80 && ManageScore.manageScore.score <100) {

	            ManageScore.manageScore.speed.gameObject.SetActive (true);

                switch(Salvataggio.control.linguaScelta){
                case 0:
                    ManageScore.manageScore.speed.text = "SPEED X4";
                    break;
                case 1:
                    ManageScore.manageScore.speed.text ="VELOCITA X4";
                    break;
                case 2:
                    ManageScore.manageScore.speed.text ="VELOCIDAD X4";
                    break;
                case 3:
                    ManageScore.manageScore.speed.text = "速度 X4";
                    break;

                }
				ManageBall.manageBall.velocity = 0.6f;
				ManageBall.manageBall.velocityRotation = 27+ManageGame.manageGame.countOro;

				GameObject[] arrayPallineX4 = GameObject.FindGameObjectsWithTag ("PallinaClone");
				foreach (GameObject Cpallina in arrayPallineX4) {
					Cpallina.GetComponent<ManageBall>().velocityRotation = 27+ManageGame.manageGame.countOro;
					Cpallina.GetComponent<ManageBall>().velocity = 0.6f;
				}

				if(!speedx4){
					if(ManageGame.manageGame.particlespalla.activeInHierarchy==false){

						ManageGame.manageGame.particlespalla.gameObject.SetActive (true);

						ManageGame.manageGame.velocity.Play();
				    }

					speedx4 = true;
				}
			}
			// X5 band, 100 to 119: velocity rises only slightly, from 0.6 to 0.625, while the
			// rotation base jumps to 35.
			if (ManageScore.manageScore.score >= 100 && ManageScore.manageScore.score <120) {

	            ManageScore.manageScore.speed.gameObject.SetActive (true);

                switch(Salvataggio.control.linguaScelta){
                case 0:
                    ManageScore.manageScore.speed.text = "SPEED X5";
                    break;
                case 1:
                    ManageScore.manageScore.speed.text ="VELOCITA X5";
                    break;
                case 2:
                    ManageScore.manageScore.speed.text ="VELOCIDAD X5";
                    break;
                case 3:
                    ManageScore.manageScore.speed.text = "速度 X5";
                    break;

                }
				ManageBall.manageBall.velocity = 0.625f;
				ManageBall.manageBall.velocityRotation = 35+ManageGame.manageGame.countOro;

				GameObject[] arrayPallineX5 = GameObject.FindGameObjectsWithTag ("PallinaClone");
				foreach (GameObject Cpallina in arrayPallineX5) {
					Cpallina.GetComponent<ManageBall>().velocityRotation = 35+ManageGame.manageGame.countOro;
					Cpallina.GetComponent<ManageBall>().velocity = 0.625f;
				}

				if(!speedx5){
					if(ManageGame.manageGame.particlespalla.activeInHierarchy==false){

						ManageGame.manageGame.particlespalla.gameObject.SetActive (true);

						ManageGame.manageGame.velocity.Play();
					
					}

					speedx5 = true;
				}
			}
			// X6 band, 120 to 149: velocity 0.65, rotation base 45.
			if (ManageScore.manageScore.score >= 120 && ManageScore.manageScore.score <150) {

	            ManageScore.manageScore.speed.gameObject.SetActive (true);

                switch(Salvataggio.control.linguaScelta){
                case 0:
                    ManageScore.manageScore.speed.text = "SPEED X6";
                    break;
                case 1:
                    ManageScore.manageScore.speed.text ="VELOCITA X6";
                    break;
                case 2:
                    ManageScore.manageScore.speed.text ="VELOCIDAD X6";
                    break;
                case 3:
                    ManageScore.manageScore.speed.text = "速度 X6";
                    break;

                }
				ManageBall.manageBall.velocity = 0.65f;
				ManageBall.manageBall.velocityRotation = 45+ManageGame.manageGame.countOro;

				GameObject[] arrayPallineX6 = GameObject.FindGameObjectsWithTag ("PallinaClone");
				foreach (GameObject Cpallina in arrayPallineX6) {
					Cpallina.GetComponent<ManageBall>().velocityRotation = 45+ManageGame.manageGame.countOro;
					Cpallina.GetComponent<ManageBall>().velocity = 0.65f;
				}

				if(!speedx6){
					if(ManageGame.manageGame.particlespalla.activeInHierarchy==false){

						ManageGame.manageGame.particlespalla.gameObject.SetActive (true);

						ManageGame.manageGame.velocity.Play();

					}

					speedx6 = true;
				}
			}
			// Open-ended top band: any score from 150 up stays at velocity 0.7 and rotation base
			// 55, with a MAX label.
			if (ManageScore.manageScore.score >= 150) {

	            ManageScore.manageScore.speed.gameObject.SetActive (true);

                switch(Salvataggio.control.linguaScelta){
                case 0:
                    ManageScore.manageScore.speed.text = "SPEED MAX";
                    break;
                case 1:
                    ManageScore.manageScore.speed.text ="VELOCITA MAX";
                    break;
                case 2:
                    ManageScore.manageScore.speed.text ="VELOCIDAD MAX";
                    break;
                case 3:
                    ManageScore.manageScore.speed.text = "速度 MAX";
                    break;

                }
				ManageBall.manageBall.velocity = 0.7f;
				ManageBall.manageBall.velocityRotation = 55+ManageGame.manageGame.countOro;

				GameObject[] arrayPallineMax = GameObject.FindGameObjectsWithTag ("PallinaClone");
				foreach (GameObject Cpallina in arrayPallineMax) {
					Cpallina.GetComponent<ManageBall>().velocityRotation = 55+ManageGame.manageGame.countOro;
					Cpallina.GetComponent<ManageBall>().velocity = 0.7f;
				}

				// Last one-shot trigger; once all six flags are set, no band re-enables the
				// particles from this class.
				if(!speedx7){
					if(ManageGame.manageGame.particlespalla.activeInHierarchy==false){

						ManageGame.manageGame.particlespalla.gameObject.SetActive (true);

						ManageGame.manageGame.velocity.Play();

					}

					speedx7 = true;
				}
			}


			// Only raises the high score kept on Salvataggio.control, never lowers it; it is
			// checked every frame while a ball exists, so it follows the score live.
			if (Salvataggio.control.highScore < score) {
				Salvataggio.control.highScore = score;
			}
			
		}
	}
}
