/*
 * When the ball tagged Pallina enters this trigger, spawns one of three background prefabs 40
 * units further along z, choosing it by which Salvataggio.control sfondo flag equals 2.
 */
using UnityEngine;

public class InstanziaNuovoSfondo : MonoBehaviour
{

    public GameObject sfondo;
    public GameObject[] sfondi;
    // Use this for initialization
    void Start()
    {
        // Loads the save so the sfondo flags are current, then copies the prefab array from
        // ManageGame.manageGame.
        Salvataggio.control.Load();
        sfondi = ManageGame.manageGame.sfondi;
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "Pallina")
        {
            // Uses the same selection rule as the ball clones: checks run Primo, Secondo, Terzo,
            // and the first flag at 2 lowers the others to 1, so only one background spawns.
            // Example: Primo = 2 and Terzo = 2 gives sfondi[0] and Terzo becomes 1.
            if (Salvataggio.control.sfondoPrimo == 2)
            {
                sfondo = Instantiate(sfondi[0], new Vector3(0f, 1f, gameObject.transform.position.z + 40f), Quaternion.identity);
                if (Salvataggio.control.sfondoTerzo == 2)
                {
                    Salvataggio.control.sfondoTerzo = 1;
                }
                if (Salvataggio.control.sfondoSecondo == 2)
                {
                    Salvataggio.control.sfondoSecondo = 1;
                }
            }
            if (Salvataggio.control.sfondoSecondo == 2)
            {
                sfondo = Instantiate(sfondi[1], new Vector3(0f, 1f, gameObject.transform.position.z + 40f), Quaternion.identity);
                if (Salvataggio.control.sfondoTerzo == 2)
                {
                    Salvataggio.control.sfondoTerzo = 1;
                }
                if (Salvataggio.control.sfondoPrimo == 2)
                {
                    Salvataggio.control.sfondoPrimo = 1;
                }
            }
            if (Salvataggio.control.sfondoTerzo == 2)
            {
                sfondo = Instantiate(sfondi[2], new Vector3(0f, 1f, gameObject.transform.position.z + 40f), Quaternion.identity);
                if (Salvataggio.control.sfondoSecondo == 2)
                {
                    Salvataggio.control.sfondoSecondo = 1;
                }
                if (Salvataggio.control.sfondoPrimo == 2)
                {
                    Salvataggio.control.sfondoPrimo = 1;
                }
            }
        }
    }
}
