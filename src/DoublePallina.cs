/*
 * Power-up that spawns a second ball when an object tagged Pallina collides with it. It picks one
 * of nine ball prefabs according to which Salvataggio.control flag, pallinaPrima through
 * pallinaNona, equals 2. The copy is placed at the main ball's z, parented to the clone pivot, and
 * that pivot is turned half a turn from the main pivot. Start copies the pivots and the prefab
 * array from ManageGame.manageGame, so that singleton must exist first. After spawning, the
 * power-up destroys itself, plays ManageGame's power-up sound and sets ManageGame.check2ball to
 * true, lowering any other selection flag found at 2 to 1 along the way.
 */
using UnityEngine;

public class DoublePallina : MonoBehaviour
{

    /// <summary>
    /// Ball spawned by the latest InstanziaDoublePalla call; each branch overwrites it, and the
    /// closing lines of that method retag and rotate whatever it holds.
    /// </summary>
    public GameObject pallina;
    /// <summary>
    /// Ball prefabs, copied from ManageGame in Start; flag number n (Prima = 1 up to Nona = 9) uses
    /// index n - 1, so choosing pallinaNona reads index 8.
    /// </summary>
    public GameObject[] palline;
    /// <summary>
    /// Clone pivot taken from ManageGame.pivotCloni; every spawned ball is made its child, so
    /// rotating it moves the ball.
    /// </summary>
    public GameObject pivot;
    /// <summary>
    /// Main pivot taken from ManageGame.pivot, read only for its current z angle.
    /// </summary>
    public GameObject pivotOriginale;
    /// <summary>
    /// Reference to the object tagged Pallina, filled lazily by Update.
    /// </summary>
    public GameObject pallinaInScena;

    // Use this for initialization
    void Start()
    {
        // Start overwrites any values set in the inspector with ManageGame's references, so
        // ManageGame.manageGame must already be assigned when this Start runs.
        pivot = ManageGame.manageGame.pivotCloni;
        pivotOriginale = ManageGame.manageGame.pivot;
        palline = ManageGame.manageGame.palline;
    }

    private void OnCollisionEnter(Collision coll)
    {
        // Only an object tagged Pallina triggers the power-up; spawned clones carry the tag
        // PallinaClone, so they do not trigger it.
        if (coll.gameObject.tag == "Pallina")
        {
            InstanziaDoublePalla();
            // Unity defers Destroy until the end of the frame, so the sound call on the next line
            // still runs.
            Destroy(gameObject);
            ManageGame.manageGame.PowerUpSound.Play();
        }
    }
    void Update()
    {
        // Comparing with null also catches a destroyed ball, because Unity overrides == for its
        // objects, so the search repeats each frame until a Pallina object exists again.
        if (pallinaInScena == null)
        {
            pallinaInScena = GameObject.FindGameObjectWithTag("Pallina");
        }
    }
    /// <summary>
    /// Spawns at most one clone even when several flags are 2. The blocks below are separate ifs
    /// checked in order from Prima to Nona, and the first matching block lowers every other flag
    /// still at 2 to 1, so later blocks no longer match. Example: Prima = 2 and Terza = 2 spawns
    /// palline[0] and turns Terza into 1, so the Terza block is skipped. The chosen flag stays at 2
    /// in the shared save object.
    /// </summary>
    void InstanziaDoublePalla()
    {
        if (Salvataggio.control.pallinaPrima == 2)
        {
            // The clone starts at x = 0, y = 0.45 and the current z of the object tagged Pallina,
            // so it appears level with the main ball along z.
            pallina = Instantiate(palline[0], new Vector3(0, 0.45f, GameObject.FindGameObjectWithTag("Pallina").transform.position.z), Quaternion.identity);
            // Parenting happens before the pivot is rotated, so the rotation carries the clone
            // around with it.
            pallina.transform.parent = pivot.transform;
            pallina.tag = "PallinaClone";
            // Sets the clone pivot to the main pivot's z angle plus 180 degrees; for example 30
            // gives 210, and 250 gives 430, which Quaternion.Euler treats as 70.
            pivot.transform.rotation = Quaternion.Euler(0f, 0f, pivotOriginale.transform.rotation.eulerAngles.z + 180f);

            // Lowers every other selection flag from 2 to 1, so none of the later blocks spawns a
            // second clone.
            if (Salvataggio.control.pallinaSeconda == 2)
            {
                Salvataggio.control.pallinaSeconda = 1;
            }
            if (Salvataggio.control.pallinaTerza == 2)
            {
                Salvataggio.control.pallinaTerza = 1;
            }
            if (Salvataggio.control.pallinaQuarta == 2)
            {
                Salvataggio.control.pallinaQuarta = 1;
            }
            if (Salvataggio.control.pallinaQuinta == 2)
            {
                Salvataggio.control.pallinaQuinta = 1;
            }
            if (Salvataggio.control.pallinaSesta == 2)
            {
                Salvataggio.control.pallinaSesta = 1;
            }
            if (Salvataggio.control.pallinaSettima == 2)
            {
                Salvataggio.control.pallinaSettima = 1;
            }
            if (Salvataggio.control.pallinaOttava == 2)
            {
                Salvataggio.control.pallinaOttava = 1;
            }
            if (Salvataggio.control.pallinaNona == 2)
            {
                Salvataggio.control.pallinaNona = 1;
            }


        }
        // Reached with pallinaSeconda at 2 only when pallinaPrima was not 2, since the Prima block
        // would have lowered it; this block spawns palline[1] with the same placement steps.
        if (Salvataggio.control.pallinaSeconda == 2)
        {
            pallina = Instantiate(palline[1], new Vector3(0, 0.45f, GameObject.FindGameObjectWithTag("Pallina").transform.position.z), Quaternion.identity);
            pallina.transform.parent = pivot.transform;
            pallina.tag = "PallinaClone";
            pivot.transform.rotation = Quaternion.Euler(0f, 0f, pivotOriginale.transform.rotation.eulerAngles.z + 180f);

            // Lowers the other eight flags, Prima included, leaving only pallinaSeconda at 2.
            if (Salvataggio.control.pallinaPrima == 2)
            {
                Salvataggio.control.pallinaPrima = 1;
            }
            if (Salvataggio.control.pallinaTerza == 2)
            {
                Salvataggio.control.pallinaTerza = 1;
            }
            if (Salvataggio.control.pallinaQuarta == 2)
            {
                Salvataggio.control.pallinaQuarta = 1;
            }
            if (Salvataggio.control.pallinaQuinta == 2)
            {
                Salvataggio.control.pallinaQuinta = 1;
            }
            if (Salvataggio.control.pallinaSesta == 2)
            {
                Salvataggio.control.pallinaSesta = 1;
            }
            if (Salvataggio.control.pallinaSettima == 2)
            {
                Salvataggio.control.pallinaSettima = 1;
            }
            if (Salvataggio.control.pallinaOttava == 2)
            {
                Salvataggio.control.pallinaOttava = 1;
            }
            if (Salvataggio.control.pallinaNona == 2)
            {
                Salvataggio.control.pallinaNona = 1;
            }
        }
        // Chosen only when neither Prima nor Seconda was 2; spawns palline[2].
        if (Salvataggio.control.pallinaTerza == 2)
        {
            pallina = Instantiate(palline[2], new Vector3(0, 0.45f, GameObject.FindGameObjectWithTag("Pallina").transform.position.z), Quaternion.identity);
            pallina.transform.parent = pivot.transform;
            pallina.tag = "PallinaClone";
            pivot.transform.rotation = Quaternion.Euler(0f, 0f, pivotOriginale.transform.rotation.eulerAngles.z + 180f);

            if (Salvataggio.control.pallinaPrima == 2)
            {
                Salvataggio.control.pallinaPrima = 1;
            }
            if (Salvataggio.control.pallinaSeconda == 2)
            {
                Salvataggio.control.pallinaSeconda = 1;
            }
            if (Salvataggio.control.pallinaQuarta == 2)
            {
                Salvataggio.control.pallinaQuarta = 1;
            }
            if (Salvataggio.control.pallinaQuinta == 2)
            {
                Salvataggio.control.pallinaQuinta = 1;
            }
            if (Salvataggio.control.pallinaSesta == 2)
            {
                Salvataggio.control.pallinaSesta = 1;
            }
            if (Salvataggio.control.pallinaSettima == 2)
            {
                Salvataggio.control.pallinaSettima = 1;
            }
            if (Salvataggio.control.pallinaOttava == 2)
            {
                Salvataggio.control.pallinaOttava = 1;
            }
            if (Salvataggio.control.pallinaNona == 2)
            {
                Salvataggio.control.pallinaNona = 1;
            }
        }
        // Fourth prefab, palline[3], used when none of the first three flags was 2.
        if (Salvataggio.control.pallinaQuarta == 2)
        {
            pallina = Instantiate(palline[3], new Vector3(0, 0.45f, GameObject.FindGameObjectWithTag("Pallina").transform.position.z), Quaternion.identity);
            pallina.transform.parent = pivot.transform;
            pallina.tag = "PallinaClone";
            pivot.transform.rotation = Quaternion.Euler(0f, 0f, pivotOriginale.transform.rotation.eulerAngles.z + 180f);

            if (Salvataggio.control.pallinaPrima == 2)
            {
                Salvataggio.control.pallinaPrima = 1;
            }
            if (Salvataggio.control.pallinaSeconda == 2)
            {
                Salvataggio.control.pallinaSeconda = 1;
            }
            if (Salvataggio.control.pallinaTerza == 2)
            {
                Salvataggio.control.pallinaTerza = 1;
            }
            if (Salvataggio.control.pallinaQuinta == 2)
            {
                Salvataggio.control.pallinaQuinta = 1;
            }
            if (Salvataggio.control.pallinaSesta == 2)
            {
                Salvataggio.control.pallinaSesta = 1;
            }
            if (Salvataggio.control.pallinaSettima == 2)
            {
                Salvataggio.control.pallinaSettima = 1;
            }
            if (Salvataggio.control.pallinaOttava == 2)
            {
                Salvataggio.control.pallinaOttava = 1;
            }
            if (Salvataggio.control.pallinaNona == 2)
            {
                Salvataggio.control.pallinaNona = 1;
            }
        }
        // palline[4], for pallinaQuinta; same position, parent, tag and pivot rotation as the
        // blocks above.
        if (Salvataggio.control.pallinaQuinta == 2)
        {
            pallina = Instantiate(palline[4], new Vector3(0, 0.45f, GameObject.FindGameObjectWithTag("Pallina").transform.position.z), Quaternion.identity);
            pallina.transform.parent = pivot.transform;
            pallina.tag = "PallinaClone";
            pivot.transform.rotation = Quaternion.Euler(0f, 0f, pivotOriginale.transform.rotation.eulerAngles.z + 180f);

            if (Salvataggio.control.pallinaPrima == 2)
            {
                Salvataggio.control.pallinaPrima = 1;
            }
            if (Salvataggio.control.pallinaSeconda == 2)
            {
                Salvataggio.control.pallinaSeconda = 1;
            }
            if (Salvataggio.control.pallinaTerza == 2)
            {
                Salvataggio.control.pallinaTerza = 1;
            }
            if (Salvataggio.control.pallinaQuarta == 2)
            {
                Salvataggio.control.pallinaQuarta = 1;
            }
            if (Salvataggio.control.pallinaSesta == 2)
            {
                Salvataggio.control.pallinaSesta = 1;
            }
            if (Salvataggio.control.pallinaSettima == 2)
            {
                Salvataggio.control.pallinaSettima = 1;
            }
            if (Salvataggio.control.pallinaOttava == 2)
            {
                Salvataggio.control.pallinaOttava = 1;
            }
            if (Salvataggio.control.pallinaNona == 2)
            {
                Salvataggio.control.pallinaNona = 1;
            }
        }
        // palline[5], for pallinaSesta, again lowering the other eight flags.
        if (Salvataggio.control.pallinaSesta == 2)
        {
            pallina = Instantiate(palline[5], new Vector3(0, 0.45f, GameObject.FindGameObjectWithTag("Pallina").transform.position.z), Quaternion.identity);
            pallina.transform.parent = pivot.transform;
            pallina.tag = "PallinaClone";
            pivot.transform.rotation = Quaternion.Euler(0f, 0f, pivotOriginale.transform.rotation.eulerAngles.z + 180f);

            if (Salvataggio.control.pallinaPrima == 2)
            {
                Salvataggio.control.pallinaPrima = 1;
            }
            if (Salvataggio.control.pallinaSeconda == 2)
            {
                Salvataggio.control.pallinaSeconda = 1;
            }
            if (Salvataggio.control.pallinaTerza == 2)
            {
                Salvataggio.control.pallinaTerza = 1;
            }
            if (Salvataggio.control.pallinaQuarta == 2)
            {
                Salvataggio.control.pallinaQuarta = 1;
            }
            if (Salvataggio.control.pallinaQuinta == 2)
            {
                Salvataggio.control.pallinaQuinta = 1;
            }
            if (Salvataggio.control.pallinaSettima == 2)
            {
                Salvataggio.control.pallinaSettima = 1;
            }
            if (Salvataggio.control.pallinaOttava == 2)
            {
                Salvataggio.control.pallinaOttava = 1;
            }
            if (Salvataggio.control.pallinaNona == 2)
            {
                Salvataggio.control.pallinaNona = 1;
            }
        }
        // palline[6], for pallinaSettima.
        if (Salvataggio.control.pallinaSettima == 2)
        {
            pallina = Instantiate(palline[6], new Vector3(0, 0.45f, GameObject.FindGameObjectWithTag("Pallina").transform.position.z), Quaternion.identity);
            pallina.transform.parent = pivot.transform;
            pallina.tag = "PallinaClone";
            pivot.transform.rotation = Quaternion.Euler(0f, 0f, pivotOriginale.transform.rotation.eulerAngles.z + 180f);

            if (Salvataggio.control.pallinaPrima == 2)
            {
                Salvataggio.control.pallinaPrima = 1;
            }
            if (Salvataggio.control.pallinaSeconda == 2)
            {
                Salvataggio.control.pallinaSeconda = 1;
            }
            if (Salvataggio.control.pallinaTerza == 2)
            {
                Salvataggio.control.pallinaTerza = 1;
            }
            if (Salvataggio.control.pallinaQuarta == 2)
            {
                Salvataggio.control.pallinaQuarta = 1;
            }
            if (Salvataggio.control.pallinaQuinta == 2)
            {
                Salvataggio.control.pallinaQuinta = 1;
            }
            if (Salvataggio.control.pallinaSesta == 2)
            {
                Salvataggio.control.pallinaSesta = 1;
            }
            if (Salvataggio.control.pallinaOttava == 2)
            {
                Salvataggio.control.pallinaOttava = 1;
            }
            if (Salvataggio.control.pallinaNona == 2)
            {
                Salvataggio.control.pallinaNona = 1;
            }
        }
        // palline[7], for pallinaOttava; its lowering list checks Settima before Sesta, which
        // changes nothing because each flag is handled once.
        if (Salvataggio.control.pallinaOttava == 2)
        {
            pallina = Instantiate(palline[7], new Vector3(0, 0.45f, GameObject.FindGameObjectWithTag("Pallina").transform.position.z), Quaternion.identity);
            pallina.transform.parent = pivot.transform;
            pallina.tag = "PallinaClone";
            pivot.transform.rotation = Quaternion.Euler(0f, 0f, pivotOriginale.transform.rotation.eulerAngles.z + 180f);

            if (Salvataggio.control.pallinaPrima == 2)
            {
                Salvataggio.control.pallinaPrima = 1;
            }
            if (Salvataggio.control.pallinaSeconda == 2)
            {
                Salvataggio.control.pallinaSeconda = 1;
            }
            if (Salvataggio.control.pallinaTerza == 2)
            {
                Salvataggio.control.pallinaTerza = 1;
            }
            if (Salvataggio.control.pallinaQuarta == 2)
            {
                Salvataggio.control.pallinaQuarta = 1;
            }
            if (Salvataggio.control.pallinaQuinta == 2)
            {
                Salvataggio.control.pallinaQuinta = 1;
            }
            if (Salvataggio.control.pallinaSettima == 2)
            {
                Salvataggio.control.pallinaSettima = 1;
            }
            if (Salvataggio.control.pallinaSesta == 2)
            {
                Salvataggio.control.pallinaSesta = 1;
            }
            if (Salvataggio.control.pallinaNona == 2)
            {
                Salvataggio.control.pallinaNona = 1;
            }
        }
        // palline[8], the last prefab, reached only when all eight earlier flags were not 2.
        if (Salvataggio.control.pallinaNona == 2)
        {
            pallina = Instantiate(palline[8], new Vector3(0, 0.45f, GameObject.FindGameObjectWithTag("Pallina").transform.position.z), Quaternion.identity);
            pallina.transform.parent = pivot.transform;
            pallina.tag = "PallinaClone";
            pivot.transform.rotation = Quaternion.Euler(0f, 0f, pivotOriginale.transform.rotation.eulerAngles.z + 180f);

            if (Salvataggio.control.pallinaPrima == 2)
            {
                Salvataggio.control.pallinaPrima = 1;
            }
            if (Salvataggio.control.pallinaSeconda == 2)
            {
                Salvataggio.control.pallinaSeconda = 1;
            }
            if (Salvataggio.control.pallinaTerza == 2)
            {
                Salvataggio.control.pallinaTerza = 1;
            }
            if (Salvataggio.control.pallinaQuarta == 2)
            {
                Salvataggio.control.pallinaQuarta = 1;
            }
            if (Salvataggio.control.pallinaQuinta == 2)
            {
                Salvataggio.control.pallinaQuinta = 1;
            }
            if (Salvataggio.control.pallinaSettima == 2)
            {
                Salvataggio.control.pallinaSettima = 1;
            }
            if (Salvataggio.control.pallinaOttava == 2)
            {
                Salvataggio.control.pallinaOttava = 1;
            }
            if (Salvataggio.control.pallinaSesta == 2)
            {
                Salvataggio.control.pallinaSesta = 1;
            }
        }
        // These closing steps act on pallina as set by the chain above, so they rely on one of the
        // nine flags having been 2; the tag is set a second time here.
        pallina.tag = "PallinaClone";
        // Resetting the world rotation to zero undoes the spin the clone inherited from the pivot,
        // while its position stays where the pivot rotation moved it.
        pallina.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        // Raised only after the clone has been placed and its rotation reset.
        ManageGame.manageGame.check2ball = true;
    }
}
