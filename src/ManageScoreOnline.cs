using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Online score holder; speed bands are not applied here, only the online high score and position
/// sync.
/// </summary>
public class ManageScoreOnline : Photon.MonoBehaviour {
	public int score;
	public int scoreAtGameover;
	public Text textScore;
	public Text scoreGameover;
	public Text speed;
	public Text oro;
	public Text posizione;
    public int posizioneInt;
	public GameObject pallina;
	public bool speedx2, speedx3, speedx4, speedx5, speedx6, speedx7;
	private Vector3 realPos;

	public static ManageScoreOnline manageScoreOnline;

	void Awake () {
		if (manageScoreOnline == null){
			manageScoreOnline = this;
		}
	}

	// Use this for initialization
	void Start () {
		scoreAtGameover = 0;
		score = 0;
		textScore.text = score.ToString ();
	}
	
	// Update is called once per frame
	void Update () {
		// Raises the saved online high score whenever the current score beats it, every frame,
		// with no check that a ball exists.
		if(Salvataggio.control.highScoreOnline < score){
			Salvataggio.control.highScoreOnline = score;
		}
	}
	/// <summary>
	/// Same position exchange as the level pieces: owner sends, others store into realPos, which
	/// nothing shown applies to the transform.
	/// </summary>
	void OnPhotonSerializeView(PhotonStream stream,PhotonMessageInfo info) {
		if(stream.isWriting){
			//We own this player: send the others our data
			stream.SendNext(this.gameObject.transform.position);
		}else{
			//Network player, receive data
			this.realPos = (Vector3)stream.ReceiveNext();
		}
	}
}
