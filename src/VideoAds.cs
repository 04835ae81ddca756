/*
 * Runs the rewarded-video flow for coins. Start loads saved data and hides the ad button.
 * ProntoAds shows the button only when the current hour differs from the hour of the last reward.
 * ShowRewardedAd either plays a Unity Ads rewarded video, whose result callback grants 20 coins,
 * or grants them at once. Both paths store the hour and save.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System;

public class VideoAds : MonoBehaviour {

    public string ora;
    public GameObject adsVideo;
    public Text wait;

    public int partite;
    // Use this for initialization
    void Start ()
    {
        // Load runs first, so countPlay and the ad fields come from the saved file when one
        // exists.
        Salvataggio.control.Load();
        wait.text = string.Empty;
        // "HH" is the 24-hour clock, so the value is 0 to 23. ProntoAds reads it again.
        ora = DateTime.Now.ToString("HH");
        partite = Salvataggio.control.countPlay;
        adsVideo.SetActive(false);
    }

    public void ProntoAds()
    {
        // A reward at 3:40 stores 3. The button then reappears once the clock reads another hour.
        ora = DateTime.Now.ToString("HH");
        // The hours compare as numbers, so a stored 3 matches "03".
        if(Salvataggio.control.oraAds != int.Parse(ora))
        {
            adsVideo.SetActive(true);
        }
        else
        {
            adsVideo.SetActive(false);
        }
            
    }

    public void ShowRewardedAd()
    {
        // With bloccaAds 0, a video plays only if one is ready; otherwise nothing happens and no
        // reward is given. With 1, the reward is granted directly. Other values do neither.
        if (Salvataggio.control.bloccaAds == 0)
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                // The reward waits for this callback, which reports how the video ended.
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);
                Debug.Log("video ads inizia");
            }
        }

        if(Salvataggio.control.bloccaAds == 1)
        {
            Salvataggio.control.monete = Salvataggio.control.monete + 20;
            ora = DateTime.Now.ToString("HH");
            Salvataggio.control.oraAds = int.Parse(ora);
            Debug.Log("Orario pubblicità: " + Salvataggio.control.oraAds);
            Salvataggio.control.Save();

            adsVideo.SetActive(false);
            wait.text = string.Empty;
        }


    }


    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("video ads finito");
                Debug.Log("The ad was successfully shown.");
                Salvataggio.control.monete = Salvataggio.control.monete + 20;
                ora = DateTime.Now.ToString("HH");
                Salvataggio.control.oraAds = int.Parse(ora);
                Debug.Log("Orario pubblicità: " + Salvataggio.control.oraAds);
                Salvataggio.control.Save();

                adsVideo.SetActive(false);
                wait.text = string.Empty;
               
                break;
            // A skipped video gives no coins and keeps oraAds, so the button can still be offered
            // this hour.
            case ShowResult.Skipped:
                wait.text = string.Empty;
                Salvataggio.control.Save();
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    public void DisattivaVideo()
    {
        adsVideo.SetActive(false);
        // The loading text appears only while a video may play. linguaScelta 0 to 3 picks which
        // text is shown, and other values leave wait unchanged.
        if (Salvataggio.control.bloccaAds == 0)
        {
            if (Salvataggio.control.linguaScelta == 0)
            {
                wait.text = "Loading...";
            }

            if (Salvataggio.control.linguaScelta == 1)
            {
                wait.text = "Caricamento...";
            }

            if (Salvataggio.control.linguaScelta == 2)
            {
                wait.text = "Cargando...";
            }

            if (Salvataggio.control.linguaScelta == 3)
            {
                wait.text = "装载...";
            }
        }
    }

    public void DisattivaWait()
    {
        wait.text = string.Empty;
    }
}
