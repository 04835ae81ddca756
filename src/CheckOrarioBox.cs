/*
 * Tracks the chest cooldown. Clicking while the chest is available stores an opening hour four
 * hours ahead with its day, hides the shop or online panel, and spawns the chest. Clicking during
 * the cooldown instead offers a rewarded video, and a finished video spawns a chest without
 * touching the timer. Update shows the remaining hours on a child label of textTempoMancante.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CheckOrarioBox : MonoBehaviour {

    public int scegliPallina;

    public GameObject pallaDaInstanziare;

    public int orarioApri;

    public Text textTempoMancante;

    public GameObject apriBaule;

    public GameObject baule;

    /// <summary>
    /// Panel the chest returns to: 0 for the shop, 1 for online; Baule reads it through check.
    /// </summary>
    public int i;

    public GameObject[] palline;
    public static CheckOrarioBox check;
    private void Awake()
    {
        // Only the first instance becomes check; later instances keep running but cannot be
        // reached through it.
        if (check == null) {
            check = this;
        }

    }

    void Update () {
      

        if (Salvataggio.control.orarioBox > System.DateTime.Now.Hour) {
            if ((System.DateTime.Now.Day == Salvataggio.control.giorno)) {
                textTempoMancante.gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = "" + (Salvataggio.control.orarioBox - System.DateTime.Now.Hour) + "H";      
            }
        }

        // Case for a deadline past midnight: at 22 with orarioBox already reduced to 2, it shows
        // 24 - 22 + 2 = 4H.
        if (Salvataggio.control.giorno == System.DateTime.Now.AddDays(1).Day) {
            textTempoMancante.gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = "" + (24 - System.DateTime.Now.Hour + Salvataggio.control.orarioBox) + "H";
        }
    }

    public void ClickBottoneShop(){

        if (!apriBaule.activeInHierarchy) {
            if (ManageGame.manageGame.shop.activeInHierarchy) {
                Salvataggio.control.orarioBox = System.DateTime.Now.Hour + 4;
                Salvataggio.control.giorno = System.DateTime.Now.Day;
                Salvataggio.control.orarioBoxMinuti = System.DateTime.Now.Minute;
                Salvataggio.control.giornoUltimaApertura = System.DateTime.Now.Day;
                apriBaule.gameObject.SetActive(true);
                textTempoMancante.gameObject.SetActive(true);
                orarioApri = Salvataggio.control.orarioBox;
                ManageGame.manageGame.shop.SetActive(false);
                i = 0;
            } else if(ManageGame.manageGame.online.activeInHierarchy) {
                ManageGame.manageGame.online.SetActive(false);
                i = 1;
            }
            // The chest's Start has not run yet, so orarioBox can still be 24 or more here, and
            // that is what moves giorno to tomorrow.
            Instantiate(baule);
            if (Salvataggio.control.orarioBox >= 24) {
                Salvataggio.control.giorno = System.DateTime.Now.AddDays(1).Day;
            }
        }else {
            ShowRewardedAd();
        }

    }

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo")) {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
            Debug.Log("SHOW");
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result) {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                Instantiate(baule);
                ManageGame.manageGame.shop.SetActive(false);
                i = 0;
                break;
            case ShowResult.Skipped:
          
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
