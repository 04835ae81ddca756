using UnityEngine;

public class ManageCerchioVortex : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Grows each second by 0.3 in x and y and by 0.1 in z.
        this.gameObject.transform.localScale += new Vector3(0.3f*Time.deltaTime , 0.3f*Time.deltaTime , 0.1f*Time.deltaTime);
        // Once x reaches 21 the ring is destroyed; starting from scale 0 that takes 70 seconds.
        if(this.gameObject.transform.localScale.x >= 21){
            Destroy(this.gameObject);
        }
	}
}
