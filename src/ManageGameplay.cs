/*
 * Each frame it re-finds the object tagged Pallina when the reference is empty, holds the score at
 * its game-over value once ManageGame reports death, and fills ManageGame's empty shield reference
 * from the ball's second child (index 1); Start shows the saved coin count.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManageGameplay : MonoBehaviour {
	public GameObject pallina;
	public  Text textMonete;

	public static ManageGameplay manageGamePlay;

	void Awake () {
		if (manageGamePlay == null){
			manageGamePlay = this;
		}
	}

	// Update is called once per frame
	void Update () {
		if(pallina == null){
			pallina = GameObject.FindGameObjectWithTag("Pallina");
		}    

		if(ManageGame.manageGame.isDie){
			ManageScore.manageScore.score = ManageScore.manageScore.scoreAtGameover;
		}

		if (ManageGame.manageGame.scudo == null && ManageGame.manageGame.pallina != null){
			ManageGame.manageGame.scudo = pallina.transform.GetChild (1);
		}	
	}

	// Use this for initialization
	void Start () {
		textMonete.text = Salvataggio.control.monete.ToString();
	}
}
