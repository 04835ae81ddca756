/*
 * Counts trigger entries from objects tagged PassaFakeBall, up to a random cap picked at start.
 * Each counted entry sets trovatoCollider on the parent's PallinaMovementClone, which stops its
 * rotation bursts. It also clears chooseModeRotation on the other collider's parent
 * LivelloRotationOnline, when that component is present.
 */
using UnityEngine;
using SciFiArsenal;

public class CollideFakeBall : MonoBehaviour
{
    public GameObject pallinaReal;

    private int maxScore;

    private int passaggiFatti;

    private void Start(){
        // Random.Range with ints excludes the upper bound, so the cap is 10 to 34 entries.
        maxScore = Random.Range(10, 35);
       
    }

    private void Update() {


        if(pallinaReal == null){
            pallinaReal = GameObject.FindGameObjectWithTag("Pallina1");
        }
    }

    private void OnTriggerEnter(Collider coll) {
        if(passaggiFatti < maxScore && coll.gameObject.tag == "PassaFakeBall"){
                passaggiFatti++;
                transform.parent.gameObject.GetComponent<PallinaMovementClone>().trovatoCollider = true;

                if(coll.transform.parent.gameObject.GetComponent<LivelloRotationOnline>() != null){
                    coll.transform.parent.gameObject.GetComponent<LivelloRotationOnline>().chooseModeRotation = false;
                }
                Debug.Log("BOT");
            
            }
    }

}
