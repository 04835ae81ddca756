using UnityEngine;

/// <summary>
/// Online variant: timed pieces live 40 seconds, and a hit by anything, not only the ball,
/// schedules removal ten seconds later.
/// </summary>
public class ManageLivelliOnline : MonoBehaviour {
	public GameObject pallina;
	public float destroy = 10f;
	public bool destroyBool;
	private Vector3 realPos;
	void Start () {
		if (!destroyBool) {
			destroy = 40f;
		}
		if (destroyBool) {
			destroy = 50f;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!destroyBool) {
			destroy -= Time.deltaTime;
			if (destroy <= 0f) {
				Destroy (this.gameObject);
			}
		}
	}

	void OnCollisionEnter(Collision coll){
		// Unlike the offline script, no tag check here, so any collision starts the ten-second
		// removal.
		if (destroyBool) {
			Destroy (this.gameObject, 10f);
		}
	}

	/// <summary>
	/// Sends this piece's position when owned and stores the received one in realPos; nothing shown
	/// reads realPos, so remote copies are not moved by it.
	/// </summary>
	public void OnPhotonSerializeView(PhotonStream stream,PhotonMessageInfo info) {
		if(stream.isWriting){
			//We own this player: send the others our data
			stream.SendNext(this.gameObject.transform.position);
		}else{
			//Network player, receive data
			this.realPos = (Vector3)stream.ReceiveNext();
		}
	}
}
