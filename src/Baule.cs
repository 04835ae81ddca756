/*
 * Opens a chest: Start draws one of nine balls, unlocking it if still locked or paying 10 to 20
 * coins if already owned, and saves. Update runs a timer that spawns the ball prefab or a coin
 * popup at 3.8 seconds. At 8 seconds it reopens the shop or online panel chosen by
 * CheckOrarioBox.check.i and destroys both itself and the spawned object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Baule : MonoBehaviour {

    /// <summary>
    /// Index 0 to 8 into the nine pallina save fields and into ManageGame.manageGame.pallineBaule.
    /// </summary>
    private int scegliPallina;

    public bool instanzia;

    public bool instanziaMonete;

    public float timer;

    /// <summary>
    /// Coins paid when the drawn ball is already owned; integer Random.Range excludes the max, so
    /// 10 to 20.
    /// </summary>
    public int moneteRandom;

    public GameObject palla;

    private int timerPallaAvviato;

    private int timerMoneteAvviato;

	void Start () {
            // Integer Random.Range excludes 9, so each of the nine balls has a 1-in-9 chance.
            scegliPallina = Random.Range(0, 9);
	         moneteRandom = Random.Range(10, 21);

            // A field value of 1 or 2 counts as owned and pays coins; 0 unlocks the ball by
            // setting it to 1 and flags it to spawn. Any other value grants nothing, though Save
            // still runs.
            if (scegliPallina == 0) {
				if (Salvataggio.control.pallinaPrima == 1 || Salvataggio.control.pallinaPrima == 2) {
					Salvataggio.control.monete += moneteRandom;
					instanziaMonete = true;
				} else if (Salvataggio.control.pallinaPrima == 0) {
					instanzia = true;    
					Salvataggio.control.pallinaPrima = 1;           
				}
				Salvataggio.control.Save();
            }
            if (scegliPallina == 1) {
				if (Salvataggio.control.pallinaSeconda == 1 || Salvataggio.control.pallinaSeconda == 2) {
					Salvataggio.control.monete += moneteRandom;
                    instanziaMonete = true;
				} else if (Salvataggio.control.pallinaSeconda == 0) {
					instanzia = true;
					Salvataggio.control.pallinaSeconda = 1;
				}
				Salvataggio.control.Save();
            }
            if (scegliPallina == 2) {
				if (Salvataggio.control.pallinaTerza == 1 || Salvataggio.control.pallinaTerza == 2) {
                    Salvataggio.control.monete += moneteRandom;
                    instanziaMonete = true;
					} else if (Salvataggio.control.pallinaTerza == 0) {
						instanzia = true;
					Salvataggio.control.pallinaTerza = 1;
					}
					Salvataggio.control.Save();
            }
            if (scegliPallina == 3) {
				if (Salvataggio.control.pallinaQuarta == 1 || Salvataggio.control.pallinaQuarta == 2) {
                    Salvataggio.control.monete += moneteRandom;
                    instanziaMonete = true;
					} else if (Salvataggio.control.pallinaQuarta == 0) {
						instanzia = true;
					Salvataggio.control.pallinaQuarta = 1;
					}
					Salvataggio.control.Save();
            }
            if (scegliPallina == 4) {
				if (Salvataggio.control.pallinaQuinta == 1 || Salvataggio.control.pallinaQuinta == 2) {
                    Salvataggio.control.monete += moneteRandom;
                    instanziaMonete = true;
					} else if (Salvataggio.control.pallinaQuinta == 0) {
						instanzia = true;
					Salvataggio.control.pallinaQuinta = 1;
					}
					Salvataggio.control.Save();
            }
            if (scegliPallina == 5) {
				if (Salvataggio.control.pallinaSesta == 1 || Salvataggio.control.pallinaSesta == 2) {
                    Salvataggio.control.monete += moneteRandom;
                    instanziaMonete = true;
					} else if (Salvataggio.control.pallinaSesta == 0) {
						instanzia = true;
					Salvataggio.control.pallinaSesta = 1;
					}
					Salvataggio.control.Save();
            }
            if (scegliPallina == 6) {
				if (Salvataggio.control.pallinaSettima == 1 || Salvataggio.control.pallinaSettima == 2) {
                    Salvataggio.control.monete += moneteRandom;
                    instanziaMonete = true;
					} else if (Salvataggio.control.pallinaSettima == 0) {
						instanzia = true;
					Salvataggio.control.pallinaSettima = 1;
					}
					Salvataggio.control.Save();
            }
            if (scegliPallina == 7) {
				if (Salvataggio.control.pallinaOttava == 1 || Salvataggio.control.pallinaOttava == 2) {
                    Salvataggio.control.monete += moneteRandom;
                    instanziaMonete = true;
					} else if (Salvataggio.control.pallinaOttava == 0) {
						instanzia = true;
					Salvataggio.control.pallinaOttava = 1;
					}
					Salvataggio.control.Save();
            }
            if (scegliPallina == 8) {
				if (Salvataggio.control.pallinaNona == 1 || Salvataggio.control.pallinaNona == 2) {
                    Salvataggio.control.monete += moneteRandom;
                    instanziaMonete = true;
					} else if (Salvataggio.control.pallinaNona == 0) {
						instanzia = true;
					Salvataggio.control.pallinaNona = 1;
					}
					Salvataggio.control.Save();
            }

        // CheckOrarioBox stores the current hour plus 4, which can reach 24 to 27. Reducing it
        // here keeps it a clock hour: opening at 22 stores 26 and leaves 2, with giorno already
        // moved to tomorrow.
        if (Salvataggio.control.orarioBox >= 24) {  // se supero le 24  levo 24
            Salvataggio.control.orarioBox -= 24;
        }
        Salvataggio.control.Save();
    }

    void Update () {
                 
        // timerPallaAvviato and timerMoneteAvviato latch once the timer has started, so it keeps
        // running after instanzia or instanziaMonete is cleared at spawn time.
        if(instanzia){
            timerPallaAvviato = 1;
            timer += Time.deltaTime;
        }

        if (timerPallaAvviato == 1 && !instanzia) {
                timer += Time.deltaTime;
        }
        


        // The ball spawns once because instanzia is cleared right after, while the latch keeps the
        // timer running toward 8.
        if (timer >= 3.8f && instanzia) {
            palla = Instantiate(ManageGame.manageGame.pallineBaule[scegliPallina]);
            instanzia = false;
        }

        // CheckOrarioBox.check.i records which panel the chest was opened from, 0 for the shop and
        // 1 for online; only the shop path refreshes the equip buttons here.
        if (timer >= 8) {
            if (CheckOrarioBox.check.i == 0) {
                ManageGame.manageGame.shop.SetActive(true);
                ManageShop.manageShop.BottoniEquip();
            }
            if (CheckOrarioBox.check.i == 1) {
                ManageGame.manageGame.online.SetActive(true);
            }
            Destroy(this.gameObject);
            Destroy(palla);
        }


        if(instanziaMonete){
            timerMoneteAvviato = 1;
            timer += Time.deltaTime;
        }

        if (timerMoneteAvviato == 1 && !instanziaMonete)
        {
            timer += Time.deltaTime;
        }

        // This block covers the coin chest; its ball branch fires only if instanzia is still set
        // at this point.
        if (timer >= 3.8) {
            if (instanzia) {
                palla = Instantiate(ManageGame.manageGame.pallineBaule[scegliPallina]);
                instanzia = false;
            }
            // Coin chests spawn moneteBaule and write the amount on its child Text, for example
            // "+15". The coins themselves were already added and saved in Start.
            if (instanziaMonete) {
                instanziaMonete = false;
                palla = Instantiate(ManageGame.manageGame.moneteBaule);
                palla.GetComponentInChildren<Text>().text = "+" + moneteRandom.ToString();
            }
        }

        if (timer >= 8) {
            if (CheckOrarioBox.check.i == 0) {
                ManageGame.manageGame.shop.SetActive(true);
            }
            if (CheckOrarioBox.check.i == 1) {
                ManageGame.manageGame.online.SetActive(true);
            }
            Destroy(this.gameObject);
            Destroy(palla);

        }

    }

}
