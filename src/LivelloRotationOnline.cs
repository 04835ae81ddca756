/*
 * Rotates a level piece around its z axis only when choose mode is on, and does nothing otherwise.
 * It always starts in direction 0 rather than a random one. It then switches between +1 and −1
 * degrees per frame every two seconds.
 */
using UnityEngine;

public class LivelloRotationOnline : MonoBehaviour {
    int lato;
    public int chooseLato;
    
    public bool chooseModeRotation;
    public float countdown;
    // Use this for initialization
    void Start () {
        if(chooseModeRotation){
            chooseLato = 0;
            countdown = 2f;
        }
	}
	
	// Update is called once per frame
	void Update () {
		
        if(chooseModeRotation){
            countdown -= Time.deltaTime;
            
            // The first branch resets countdown to 2, so the second branch cannot undo the flip in
            // the same frame.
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
