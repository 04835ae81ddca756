/*
 * Turns a coin into currency: when an object tagged Pallina hits it, it adds one coin, updates the
 * gameplay label, saves, plays a sound and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Moneta : MonoBehaviour
{
    public bool collide;
    // Start is called before the first frame update
    void Start()
    {
        collide = false;
    }

    void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.tag == "Pallina")
        {
            collide = true;
            Salvataggio.control.monete++;
            ManageGameplay.manageGamePlay.textMonete.text = Salvataggio.control.monete.ToString();
            Salvataggio.control.Save();
            ManageGame.manageGame.PowerUpSound.Play();
            Destroy(gameObject);
        }
    }

   

}
