/*
 * Moves this object along Z each frame by the velocity of the ManageBallOnline on the
 * Pallina1-tagged object. Until trovatoCollider is set, it also rotates in bursts: for a random
 * 0.3 to 0.7 seconds it turns velocityZ degrees per frame in a random direction, then picks a new
 * duration and direction.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;



public class PallinaMovementClone : MonoBehaviour
{
    public int i;
    private GameObject pallinaReal;
    public bool trovatoCollider;
    public int velocityZ;
    public float timer;
    public float targetTime;

    void Start()
    {
        // The int range excludes 2, so i is 0 or 1, choosing positive or negative rotation.
        i = Random.Range(0, 2);
        trovatoCollider = false;
        velocityZ = Random.Range(11, 13);
        targetTime = Random.Range(0.3f, 0.7f);
    }

    // Update is called once per frame
    void Update()
    {
         if(pallinaReal == null){
            pallinaReal = GameObject.FindGameObjectWithTag("Pallina1");
        }

        if(pallinaReal != null){
        gameObject.transform.position += new Vector3(0, 0, pallinaReal.GetComponent<ManageBallOnline>().velocity);
        }

        timer += Time.deltaTime;

        if(!trovatoCollider){
        if(timer <= targetTime){
        if(i == 0){
            transform.Rotate(0,0,velocityZ);
        }else if(i == 1){
            transform.Rotate(0,0,-velocityZ);
        }
        }else if(timer > targetTime){
            timer = 0;
            targetTime = Random.Range(0.3f, 0.7f);
            i = Random.Range(0, 2);
        }
        }
    }
}
