/*
 * Grants a continue after game over, either after a finished rewarded video or straight away when
 * Salvataggio.control.bloccaAds is 1, paying 5 coins and calling ManageGame.manageGame.Continue in
 * both cases. DisattivaContinua hides the continue button and shows a loading text while the ad
 * runs; the reward or skip paths clear it again.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdsContinue : MonoBehaviour {

    public GameObject continueAds;
    public Text wait;

    void Start () {

        wait.text = string.Empty;
        // Load runs here so bloccaAds and linguaScelta hold their saved values before any button
        // reaches this component.
        Salvataggio.control.Load();
    }

    public void ShowRewardedAd()
    {
        if (Salvataggio.control.bloccaAds == 0) {
            if (Advertisement.IsReady("rewardedVideo")) {
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);
                Debug.Log("SHOW");
            }
        }

        // With ads blocked no video is shown; the same reward as a finished ad is given directly,
        // and the coin label is refreshed too.
        if (Salvataggio.control.bloccaAds == 1) {
            Salvataggio.control.monete += 5;
            Salvataggio.control.continueAds = 1;
            ManageGame.manageGame.Continue();
            Salvataggio.control.Save();
            wait.text = string.Empty;
            ManageGameplay.manageGamePlay.textMonete.text = Salvataggio.control.monete.ToString();
        }

    }

    void HandleShowResult(ShowResult result)
    {
        switch (result) {
                case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                Salvataggio.control.monete += 5;
                Salvataggio.control.continueAds = 1;
                ManageGame.manageGame.Continue();
                Salvataggio.control.Save();
                wait.text = string.Empty;
                break;
                case ShowResult.Skipped:
                wait.text = string.Empty;
                Salvataggio.control.Save();
                break;
            // A failed ad grants nothing and leaves the loading text showing.
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    public void DisattivaContinua(){
        continueAds.SetActive(false);
        // Only language indices 0 to 3 set a text; any other value leaves wait empty.
        if (Salvataggio.control.linguaScelta == 0) {
            wait.text = "Loading...";
        }
        if (Salvataggio.control.linguaScelta == 1) {
            wait.text = "Caricamento...";
        }
        if (Salvataggio.control.linguaScelta == 2) {
            wait.text = "Cargando...";
        }
        if (Salvataggio.control.linguaScelta == 3) {
            wait.text = "装载...";
        }

    }
}
