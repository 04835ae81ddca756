/*
 * Spins a level piece around its z axis by one degree every frame. In the default mode, Start
 * picks the direction at random and it never changes. In choose mode, Start picks a random
 * starting direction and Update reverses it each time a two-second countdown runs out.
 */
using UnityEngine;

public class LivelloRotation : MonoBehaviour {
    int lato;
    public bool chooseModeRotation;
    public int chooseLato;
    public float countdown;
    // Use this for initialization
    void Start () {
		if(!chooseModeRotation){
            lato = Random.Range(0,2);
        }
        if(chooseModeRotation){
            chooseLato = Random.Range(0,2);
            countdown = 2f;
        }
	}
	
	// Update is called once per frame
	void Update () {
		
        if(!chooseModeRotation){
            if(lato == 0){
                this.transform.Rotate(0f,0f,1f);
            }
            if(lato == 1){
                this.transform.Rotate(0f,0f,-1f);
            }
        }
        if(chooseModeRotation){
            // Only one of the two checks below fires per expiry, because the first one resets
            // countdown to 2 and the second then sees a positive value. Example: direction 0 at 0
            // s becomes 1 at 2 s and 0 again at 4 s.
            countdown -= Time.deltaTime;
            
            if(countdown <= 0f && chooseLato == 0){
                chooseLato = 1;
                countdown = 2f;
            }
            if(countdown <= 0f && chooseLato == 1){
                chooseLato = 0;
                countdown = 2f;
            }

            if(chooseLato == 0){
                this.transform.Rotate(0f,0f,1f);
            }
            if(chooseLato == 1){
                this.transform.Rotate(0f,0f,-1f);
            }

        }
	}
}
