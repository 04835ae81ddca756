/*
 * Runs the shop screen: it spends the saved coin count on balls and backgrounds, marks one ball
 * and one background as equipped, and keeps the buy buttons, equip buttons and check marks in step
 * with the saved flags. Every ownership flag lives on Salvataggio.control, where a value of at
 * least 1 means owned and 2 means equipped. Purchases set a flag to 1. Equipping moves the single
 * 2 to the chosen item and drops the previous holder back to 1. Start loads the save before
 * anything reads it, then writes the coin label and calls BottoniEquip, which redraws every button
 * from the flags; each later buy or equip is saved at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Its public methods take an item number: 1 to 10 for balls and 1 to 3 for backgrounds. A number
/// with no matching case changes no flag or coin, though the click, save and redraw steps at the
/// start or end of each method still run.
/// </summary>
public class ManageShop : MonoBehaviour {

    
    /// <summary>
    /// failed plays whenever a purchase is refused for lack of coins; successful purchases play the
    /// compraSound held by ManageGame.manageGame instead.
    /// </summary>
    public AudioSource compra, failed;

    /// <summary>
    /// Both arrays are indexed by slot, not by item number. In Compra, ball i uses bottoneBuy[i -
    /// 2] and bottoneEquip[i - 1] up to ball 9; the background slots follow, then ball 10's.
    /// </summary>
    public GameObject[] bottoneBuy, bottoneEquip;
    

    /// <summary>
    /// Activated on every refused purchase; this class only ever turns it on and never hides it
    /// again.
    /// </summary>
    public GameObject popUpNoMoney;

    /// <summary>
    /// Overwritten in Start with the ManageGame found on the object named Scripts, so a value set
    /// in the Inspector does not survive; the methods below reach ManageGame through its static
    /// manageGame field instead.
    /// </summary>
    public ManageGame rifPalline;

    /// <summary>
    /// Check marks indexed exactly like bottoneEquip, so slot 12 is ball 10 and slots 9 to 11 are
    /// the backgrounds; BottoniEquip shows a mark only when its item's flag equals 2.
    /// </summary>
    public GameObject[] checkEquip;

    /// <summary>
    /// Label showing the saved coin count, written by AggiornaMonete and again by Update on every
    /// frame.
    /// </summary>
    public Text aggiornaMonete;

    /// <summary>
    /// Static handle to the shop, set in Awake.
    /// </summary>
    public static ManageShop manageShop;

    /// <summary>
    /// Only the first ManageShop to wake claims the static field. Unity's overloaded null check
    /// treats a destroyed object as null, so once the old shop is gone, a new one can take over.
    /// </summary>
    void Awake()
    {
        if (manageShop == null)
        {
            manageShop = this;
        }
    }


    // Use this for initialization
    void Start () {

        // Load must run first, because the coin count and every flag read below come from the
        // save.
        Salvataggio.control.Load();

        // Requires an active object named Scripts that carries a ManageGame; GameObject.Find
        // searches the scene by name each time Start runs.
        rifPalline = GameObject.Find("Scripts").GetComponent<ManageGame>();

        AggiornaMonete();

        // Redraws the buttons from the freshly loaded flags; BottoniEquip also plays the click
        // sound and saves, so opening the shop does both.
        BottoniEquip();
	}
	
	// Update is called once per frame
	void Update () {

        // Rewriting the label every frame lets it follow coin changes made anywhere, not only the
        // purchases in this class.
        aggiornaMonete.text = Salvataggio.control.monete.ToString();

    }

    /// <summary>
    /// Buys ball i for a fixed price. If the saved coins reach the price, the flag becomes 1, the
    /// price is subtracted, the matching buy button hides and the equip button appears; otherwise
    /// only the failure sound and popup happen. Prices run 2→10, 3→30, 4→50, 5→150, 6→300, 7→620,
    /// 8→800, 9→1000, 10→1250, and ball 1 has no case. Example: with 45 coins, Compra(3) passes 45
    /// &gt;= 30 and leaves 15.
    /// </summary>
    public void Compra(int i)
    {

        // The click plays on every call, before the price test, so refused and unmatched numbers
        // are heard too.
        ManageGame.manageGame.ClickPlay();

        // The cases are separate ifs, but since i holds one value, at most one body runs per call.
        if (i == 2)
        {
            // The test is >=, so the exact price is enough: buying ball 2 with 10 coins leaves 0.
            if (Salvataggio.control.monete >= 10)
            {
                // Setting 1 marks the ball as owned but not equipped; Equipaggia can equip a ball
                // only from this value.
                Salvataggio.control.pallinaSeconda = 1;
                Salvataggio.control.monete -= 10;
                // Saving here stores the new flag and the reduced balance together, before any UI
                // changes.
                Salvataggio.control.Save();
                // Buttons are toggled directly instead of through BottoniEquip, so check marks are
                // left as they are after a purchase.
                bottoneBuy[0].SetActive(false);
                bottoneEquip[1].SetActive(true);

                ManageGame.manageGame.compraSound.Play();
            }
            else
            {
                // The refused path changes no coins or flags; only the sound plays and the popup
                // opens.
                failed.Play();
                popUpNoMoney.gameObject.SetActive(true);

            }
        }

        if (i == 3)
        {
            if(Salvataggio.control.monete >= 30)
            {
                Salvataggio.control.pallinaTerza = 1;
                Salvataggio.control.monete -= 30;
                Salvataggio.control.Save();
                bottoneBuy[1].SetActive(false);
                bottoneEquip[2].SetActive(true);

                ManageGame.manageGame.compraSound.Play();

            }
            else
            {
                failed.Play();
                popUpNoMoney.gameObject.SetActive(true);

            }
        }

        if (i == 4)
        {
            if (Salvataggio.control.monete >= 50)
            {
                Salvataggio.control.pallinaQuarta = 1;
                Salvataggio.control.monete -= 50;
                Salvataggio.control.Save();
                bottoneBuy[2].SetActive(false);
                bottoneEquip[3].SetActive(true);

                ManageGame.manageGame.compraSound.Play();
            }
            else
            {
                failed.Play();
                popUpNoMoney.gameObject.SetActive(true);

            }
        }

        if (i == 5)
        {
            if (Salvataggio.control.monete >= 150)
            {
                Salvataggio.control.pallinaQuinta = 1;
                Salvataggio.control.monete -= 150;
                Salvataggio.control.Save();
                bottoneBuy[3].SetActive(false);
                bottoneEquip[4].SetActive(true);

                ManageGame.manageGame.compraSound.Play();
            }
            else
            {
                failed.Play();
                popUpNoMoney.gameObject.SetActive(true);

            }
        }

        if (i == 6)
        {
            if (Salvataggio.control.monete >= 300)
            {
                Salvataggio.control.pallinaSesta = 1;
                Salvataggio.control.monete -= 300;
                Salvataggio.control.Save();
                bottoneBuy[4].SetActive(false);
                bottoneEquip[5].SetActive(true);

                ManageGame.manageGame.compraSound.Play();
            }
            else
            {
                failed.Play();
                popUpNoMoney.gameObject.SetActive(true);

            }
        }

        if (i == 7)
        {
            if (Salvataggio.control.monete >= 620)
            {
                Salvataggio.control.pallinaSettima = 1;
                Salvataggio.control.monete -= 620;
                Salvataggio.control.Save();
                bottoneBuy[5].SetActive(false);
                bottoneEquip[6].SetActive(true);

                ManageGame.manageGame.compraSound.Play();
            }
            else
            {
                failed.Play();
                popUpNoMoney.gameObject.SetActive(true);

            }
        }

        if (i == 8)
        {
            if (Salvataggio.control.monete >= 800)
            {
                Salvataggio.control.pallinaOttava = 1;
                Salvataggio.control.monete -= 800;
                Salvataggio.control.Save();
                bottoneBuy[6].SetActive(false);
                bottoneEquip[7].SetActive(true);

                ManageGame.manageGame.compraSound.Play();
            }
            else
            {
                failed.Play();
                popUpNoMoney.gameObject.SetActive(true);

            }
        }

        if (i == 9)
        {
            if (Salvataggio.control.monete >= 1000)
            {
                Salvataggio.control.pallinaNona = 1;
                Salvataggio.control.monete -= 1000;
                Salvataggio.control.Save();
                bottoneBuy[7].SetActive(false);
                bottoneEquip[8].SetActive(true);

                ManageGame.manageGame.compraSound.Play();
            }
            else
            {
                failed.Play();
                popUpNoMoney.gameObject.SetActive(true);

            }
        }

        if (i == 10)
        {
            if (Salvataggio.control.monete >= 1250)
            {
                Salvataggio.control.pallinaDecima = 1;
                Salvataggio.control.monete -= 1250;
                Salvataggio.control.Save();
                // Ball 10 uses buy slot 11 and equip slot 12, after the backgrounds' slots.
                bottoneBuy[11].SetActive(false);
                bottoneEquip[12].SetActive(true);

                ManageGame.manageGame.compraSound.Play();
            }
            else
            {
                failed.Play();
                popUpNoMoney.gameObject.SetActive(true);

            }
        }

        // Runs for every i, including refused and unmatched numbers, so each call ends by saving
        // the current state.
        Salvataggio.control.Save();
    }

    /// <summary>
    /// Same buy pattern for backgrounds: background 2 costs 220 and background 3 costs 550, while
    /// background 1 has no case. Unlike Compra, it does not play the click first. Example: with 600
    /// coins, CompraSfondi(3) passes 600 &gt;= 550 and leaves 50.
    /// </summary>
    public void CompraSfondi(int s)
    {
        if(s == 2)
        {
            // A refused background purchase behaves like a refused ball: no flag or coin changes,
            // only the failure sound and the popup.
            if(Salvataggio.control.monete >= 220)
            {
                Salvataggio.control.sfondoSecondo = 1;
                Salvataggio.control.monete -= 220;
                Salvataggio.control.Save();
                // Background 2's buttons sit in buy slot 9 and equip slot 10, background 3's in 10
                // and 11, matching BottoniEquip.
                bottoneBuy[9].SetActive(false);
                bottoneEquip[10].SetActive(true);

                ManageGame.manageGame.compraSound.Play();
            }
            else
            {
                failed.Play();
                popUpNoMoney.gameObject.SetActive(true);

            }
        }

        if (s == 3)
        {
            if (Salvataggio.control.monete >= 550)
            {
                Salvataggio.control.sfondoTerzo = 1;
                Salvataggio.control.monete -= 550;
                Salvataggio.control.Save();
                bottoneBuy[10].SetActive(false);
                bottoneEquip[11].SetActive(true);

                ManageGame.manageGame.compraSound.Play();
            }
            else
            {
                failed.Play();
                popUpNoMoney.gameObject.SetActive(true);

            }
        }

        // Saves on every call, whether or not s matched a case or the purchase went through.
        Salvataggio.control.Save();
    }



    /// <summary>
    /// Equips ball i by moving the value 2: the target goes from 1 to 2, and every other ball
    /// holding 2 drops to 1, so afterwards no other ball holds 2. The equip sound plays for any i
    /// from 1 to 10 even when the target is unowned or already equipped, in which case nothing
    /// changes. Example: ball 3 at 2 and ball 5 at 1; Equipaggia(5) sets ball 5 to 2 and ball 3 to
    /// 1. It then saves and calls BottoniEquip to redraw the check marks.
    /// </summary>
    public void Equipaggia(int i)
    {
        if (i == 1)
        {
            // The sound plays before the ownership test, so a click on an unowned ball still
            // sounds.
            ManageGame.manageGame.equipaggiaSound.Play();

            // Only an owned, unequipped ball (value 1) can be equipped; a value of 0 or 2 skips
            // the whole block, leaving every other flag unchanged too.
            if (Salvataggio.control.pallinaPrima == 1)
            {
                // Compra never sets this flag; within this class it reaches 1 only by being
                // demoted from 2, so otherwise it depends on the loaded save.
                Salvataggio.control.pallinaPrima = 2;
                // Each demotion tests for exactly 2, so balls below 1 are never turned into owned
                // ones by equipping another ball.
                if(Salvataggio.control.pallinaSeconda == 2)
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
                if (Salvataggio.control.pallinaDecima == 2)
                {
                    Salvataggio.control.pallinaDecima = 1;
                }
            }
        }

        if (i == 2)
        {
            ManageGame.manageGame.equipaggiaSound.Play();

            // Same pattern for ball 2 and every branch below: each one demotes the other nine
            // balls, checked flag by flag.
            if (Salvataggio.control.pallinaSeconda == 1)
            {
                Salvataggio.control.pallinaSeconda = 2;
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
                if (Salvataggio.control.pallinaDecima == 2)
                {
                    Salvataggio.control.pallinaDecima = 1;
                }
            }
        }

        if (i == 3)
        {
            ManageGame.manageGame.equipaggiaSound.Play();

            if (Salvataggio.control.pallinaTerza == 1)
            {
                Salvataggio.control.pallinaTerza = 2;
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
                if (Salvataggio.control.pallinaDecima == 2)
                {
                    Salvataggio.control.pallinaDecima = 1;
                }
            }
        }

        if (i == 4)
        {
            ManageGame.manageGame.equipaggiaSound.Play();

            if (Salvataggio.control.pallinaQuarta == 1)
            {
                Salvataggio.control.pallinaQuarta = 2;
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
                if (Salvataggio.control.pallinaDecima == 2)
                {
                    Salvataggio.control.pallinaDecima = 1;
                }
            }
        }

        if (i == 5)
        {
            ManageGame.manageGame.equipaggiaSound.Play();

            if (Salvataggio.control.pallinaQuinta == 1)
            {
                Salvataggio.control.pallinaQuinta = 2;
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
                if (Salvataggio.control.pallinaDecima == 2)
                {
                    Salvataggio.control.pallinaDecima = 1;
                }
            }
        }

        if (i == 6)
        {
            ManageGame.manageGame.equipaggiaSound.Play();

            if (Salvataggio.control.pallinaSesta == 1)
            {
                Salvataggio.control.pallinaSesta = 2;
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
                if (Salvataggio.control.pallinaDecima == 2)
                {
                    Salvataggio.control.pallinaDecima = 1;
                }
            }
        }

        if (i == 7)
        {
            ManageGame.manageGame.equipaggiaSound.Play();

            if (Salvataggio.control.pallinaSettima == 1)
            {
                Salvataggio.control.pallinaSettima = 2;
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
                if (Salvataggio.control.pallinaDecima == 2)
                {
                    Salvataggio.control.pallinaDecima = 1;
                }
            }
        }

        // Here Settima is listed before Sesta; order does not matter, because each test reads and
        // writes a different flag.
        if (i == 8)
        {
            ManageGame.manageGame.equipaggiaSound.Play();

            if (Salvataggio.control.pallinaOttava == 1)
            {
                Salvataggio.control.pallinaOttava = 2;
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
                if (Salvataggio.control.pallinaDecima == 2)
                {
                    Salvataggio.control.pallinaDecima = 1;
                }
            }
        }

        if (i == 9)
        {
            ManageGame.manageGame.equipaggiaSound.Play();

            if(Salvataggio.control.pallinaNona == 1)
            {
                Salvataggio.control.pallinaNona = 2;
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
                if (Salvataggio.control.pallinaDecima == 2)
                {
                    Salvataggio.control.pallinaDecima = 1;
                }
            }
        }

        if (i == 10)
        {
            ManageGame.manageGame.equipaggiaSound.Play();

            if (Salvataggio.control.pallinaDecima == 1)
            {
                Salvataggio.control.pallinaDecima = 2;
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
                if (Salvataggio.control.pallinaSesta == 2)
                {
                    Salvataggio.control.pallinaSesta = 1;
                }
            }
        }

            // Saved and redrawn even when nothing changed; the click heard here comes only from
            // BottoniEquip, since Equipaggia plays none itself.
            Salvataggio.control.Save();
            BottoniEquip();
        }

        /// <summary>
        /// Applies the same move-the-2 rule across the three backgrounds, separately from the
        /// balls, so one ball and one background can both hold 2. Example: sfondoPrimo 2 and
        /// sfondoTerzo 1; EquipaggiaSfondo(3) sets Terzo to 2 and Primo to 1. The click plays here
        /// and again inside BottoniEquip.
        /// </summary>
        public void EquipaggiaSfondo(int s)
    {
        ManageGame.manageGame.ClickPlay();
        if(s == 1)
        {
            ManageGame.manageGame.equipaggiaSound.Play();

            // No purchase case exists for background 1, so it can be equipped only if its saved
            // value is already 1.
            if (Salvataggio.control.sfondoPrimo == 1)
            {
                Salvataggio.control.sfondoPrimo = 2;
                if (Salvataggio.control.sfondoSecondo == 2)
                {
                    Salvataggio.control.sfondoSecondo = 1;
                }
                if (Salvataggio.control.sfondoTerzo == 2)
                {
                    Salvataggio.control.sfondoTerzo = 1;
                }
            }
        }

        if(s == 2)
        {
            ManageGame.manageGame.equipaggiaSound.Play();

            if (Salvataggio.control.sfondoSecondo == 1)
            {
                Salvataggio.control.sfondoSecondo = 2;
                if (Salvataggio.control.sfondoPrimo == 2)
                {
                    Salvataggio.control.sfondoPrimo = 1;
                }
                if (Salvataggio.control.sfondoTerzo == 2)
                {
                    Salvataggio.control.sfondoTerzo = 1;
                }
            }
        }

        if (s == 3)
        {
            ManageGame.manageGame.equipaggiaSound.Play();

            if (Salvataggio.control.sfondoTerzo == 1)
            {
                Salvataggio.control.sfondoTerzo = 2;
                if(Salvataggio.control.sfondoPrimo == 2)
                {
                    Salvataggio.control.sfondoPrimo = 1;
                }
                if(Salvataggio.control.sfondoSecondo == 2)
                {
                    Salvataggio.control.sfondoSecondo = 1;
                }
            }
        }

        // Save and redraw run for every s, including values outside 1 to 3.
        Salvataggio.control.Save();
        BottoniEquip();

    }

    /// <summary>
    /// Redraws the shop from the flags. For each item at 1 or more, it shows the equip button,
    /// hides the buy button, and turns the check mark on only when the flag is 2. Items below 1 are
    /// skipped entirely, so this method never brings back a buy button or hides an equip button;
    /// their first state comes from the scene. bottoneEquip and checkEquip need at least 13 entries
    /// and bottoneBuy at least 12.
    /// </summary>
    public void BottoniEquip()
    {
        // Plays the click on every call, including the one from Start and the redraws after each
        // equip.
        ManageGame.manageGame.ClickPlay();
        // Ball 1 has only an equip button and a check mark; no buy slot is touched for it.
        if (Salvataggio.control.pallinaPrima >= 1)
        {
            
            bottoneEquip[0].SetActive(true);

            if (Salvataggio.control.pallinaPrima == 2)
            {
                checkEquip[0].SetActive(true);
            }
            else { checkEquip[0].SetActive(false); }
        }

        if (Salvataggio.control.pallinaSeconda >= 1)
        {
            bottoneEquip[1].SetActive(true);
            bottoneBuy[0].SetActive(false);

            if (Salvataggio.control.pallinaSeconda == 2)
            {
                checkEquip[1].SetActive(true);
            }
            else { checkEquip[1].SetActive(false); }
        }

        if (Salvataggio.control.pallinaTerza >= 1)
        {
            bottoneEquip[2].SetActive(true);
            bottoneBuy[1].SetActive(false);

            if (Salvataggio.control.pallinaTerza == 2)
            {
                checkEquip[2].SetActive(true);
            }
            else { checkEquip[2].SetActive(false); }
        }

        if (Salvataggio.control.pallinaQuarta >= 1)
        {
            bottoneEquip[3].SetActive(true);
            bottoneBuy[2].SetActive(false);

            if (Salvataggio.control.pallinaQuarta == 2)
            {
                checkEquip[3].SetActive(true);
            }
            else { checkEquip[3].SetActive(false); }
        }

        if (Salvataggio.control.pallinaQuinta >= 1)
        {
            bottoneEquip[4].SetActive(true);
            bottoneBuy[3].SetActive(false);

            if (Salvataggio.control.pallinaQuinta == 2)
            {
                checkEquip[4].SetActive(true);
            }
            else { checkEquip[4].SetActive(false); }
        }

        if (Salvataggio.control.pallinaSesta >= 1)
        {
            bottoneEquip[5].SetActive(true);
            bottoneBuy[4].SetActive(false);

            if (Salvataggio.control.pallinaSesta == 2)
            {
                checkEquip[5].SetActive(true);
            }
            else { checkEquip[5].SetActive(false); }
        }

        if (Salvataggio.control.pallinaSettima >= 1)
        {
            bottoneEquip[6].SetActive(true);
            bottoneBuy[5].SetActive(false);

            if (Salvataggio.control.pallinaSettima == 2)
            {
                checkEquip[6].SetActive(true);
            }
            else { checkEquip[6].SetActive(false); }
        }

        if (Salvataggio.control.pallinaOttava >= 1)
        {                                           
            bottoneEquip[7].SetActive(true);
            bottoneBuy[6].SetActive(false);

            if (Salvataggio.control.pallinaOttava == 2)
            {
                checkEquip[7].SetActive(true);
            }
            else { checkEquip[7].SetActive(false); }
        }

        if (Salvataggio.control.pallinaNona >= 1)
        {                                           
            bottoneEquip[8].SetActive(true);
            bottoneBuy[7].SetActive(false);

            if (Salvataggio.control.pallinaNona == 2)
            {
                checkEquip[8].SetActive(true);
            }
            else { checkEquip[8].SetActive(false); }
        }

        // Backgrounds use equip and check slots 9 to 11 and buy slots 8 to 10.
        if (Salvataggio.control.sfondoPrimo >= 1)
        {
            bottoneEquip[9].SetActive(true);
            bottoneBuy[8].SetActive(false);
            if(Salvataggio.control.sfondoPrimo == 2)
            {
                checkEquip[9].SetActive(true);
            }
            else { checkEquip[9].SetActive(false); }
        }

        if (Salvataggio.control.sfondoSecondo >= 1)
        {
            bottoneEquip[10].SetActive(true);
            bottoneBuy[9].SetActive(false);
            if (Salvataggio.control.sfondoSecondo == 2)
            {
                checkEquip[10].SetActive(true);
            }
            else { checkEquip[10].SetActive(false); }

        }

        if (Salvataggio.control.sfondoTerzo >= 1)
        {
            bottoneEquip[11].SetActive(true);
            bottoneBuy[10].SetActive(false);
            if (Salvataggio.control.sfondoTerzo == 2)
            {
                checkEquip[11].SetActive(true);
            }
            else { checkEquip[11].SetActive(false);}
        }

        // Ball 10 is handled after the backgrounds because its slots come after theirs: buy 11,
        // equip and check 12.
        if (Salvataggio.control.pallinaDecima >= 1)
        {
            bottoneEquip[12].SetActive(true);
            bottoneBuy[11].SetActive(false);

            if (Salvataggio.control.pallinaDecima == 2)
            {
                checkEquip[12].SetActive(true);
            }
            else { checkEquip[12].SetActive(false); }
        }

        // Saving here writes whatever coins and flags are in memory, so every redraw also persists
        // the current state.
        Salvataggio.control.Save();

    }

    /// <summary>
    /// One-time write of the coin label; Update writes the same text on every frame.
    /// </summary>
    public void AggiornaMonete()
    {
        aggiornaMonete.text = Salvataggio.control.monete.ToString();
    }

    /// <summary>
    /// Writes each price onto the first Text found in a buy button or its children, so every listed
    /// button needs one. The numbers match Compra and CompraSfondi, but they are kept in sync by
    /// hand: changing a price in one place does not change the other. Slot 8 and ball 10's slot 11
    /// are not written.
    /// </summary>
    public void SettaBuyText()
    {
        bottoneBuy[0].GetComponentInChildren<Text>().text = "10";
        bottoneBuy[1].GetComponentInChildren<Text>().text = "30";
        bottoneBuy[2].GetComponentInChildren<Text>().text = "50";
        bottoneBuy[3].GetComponentInChildren<Text>().text = "150";
        bottoneBuy[4].GetComponentInChildren<Text>().text = "300";
        bottoneBuy[5].GetComponentInChildren<Text>().text = "620";
        bottoneBuy[6].GetComponentInChildren<Text>().text = "800";
        bottoneBuy[7].GetComponentInChildren<Text>().text = "1000";

        // Background prices go to buy slots 9 and 10, the same slots CompraSfondi hides after a
        // purchase.
        bottoneBuy[9].GetComponentInChildren<Text>().text = "220";
        bottoneBuy[10].GetComponentInChildren<Text>().text = "550";
    }

}
