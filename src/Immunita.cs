/*
 * Power-up that, on collision with the object tagged Pallina, starts ManageGame's immunity with a
 * countdown of 4, destroys itself and plays the power-up sound.
 */
using UnityEngine;

public class Immunita : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }


    private void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.tag == "Pallina")
        {
            ManageGame.manageGame.countdowmImmunita = 4;
            ManageGame.manageGame.attivaimmunita = true;
            Destroy(gameObject);
            ManageGame.manageGame.PowerUpSound.Play();
        }
    }
}
