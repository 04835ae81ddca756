/*
 * Runs the menus and the start, continue and teardown of single-player and online runs, sharing
 * state through the static manageGame reference and the saved fields of Salvataggio.control. Start
 * loads the saved data and shows either the first-run canvas or the menu. Play builds a random
 * level and calls InstanziaPallinaComprata, which reads saved flags where the value 2 marks the
 * selection and spawns one ball, one background and its portal. Home and HomeOnline destroy the
 * spawned objects by tag and reset the counters and the speed flags on ManageScore. Update runs
 * the immunity shield, the ball's particle burst and the shop hint timer each frame. Most UI text
 * depends on the saved language index, 0 to 3.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ManageGame : Photon.MonoBehaviour
{
    /// <summary>
    /// Static handle that other scripts use. Awake sets it only while it is empty, so the first
    /// instance to wake keeps it and later instances leave it unchanged.
    /// </summary>
    public static ManageGame manageGame;
    /// <summary>
    /// Cleared by Start, Play, Continue and Home. No code in this file sets it to true.
    /// </summary>
    public bool isDie;
    public float countdownAumentaVelocità;
    public bool startAumentaVelocita;
    /// <summary>
    /// Seconds of immunity left. Update subtracts frame time while attivaimmunita is set and hides
    /// the shield once this reaches zero or below.
    /// </summary>
    public float countdowmImmunita;
    /// <summary>
    /// While true, Update shows scudo every frame. It is set outside this file and cleared here
    /// when the countdown runs out.
    /// </summary>
    public bool attivaimmunita;
    public bool check2ball;
    public bool checkTutorial;
    /// <summary>
    /// Reset to 0 at the start of each run in Play.
    /// </summary>
    public int countOro;

    public AudioSource click;
    public AudioSource gameOverSound;
    public AudioSource suonoPassa;
    public AudioSource compraSound;
    public AudioSource equipaggiaSound;
    public AudioSource PowerUpSound;
    public AudioSource velocity;

    public GameObject scripts;
    public GameObject particlespalla;
    public GameObject menu;
    public GameObject gamePlay;
    public GameObject gameOver;
    public GameObject canvasPrimaVolta;
    public GameObject impostazioni;
    public GameObject shop;
    public GameObject app;
    public GameObject info;
    public GameObject mano;
    public GameObject online;
    public GameObject gameplayOnline;
    public GameObject connection;
    public GameObject scia;


    public GameObject[] particles;

    /// <summary>
    /// Indexed in step with sfondi: InstanziaPallinaComprata spawns portali[k] together with
    /// sfondi[k], so both arrays need at least three entries.
    /// </summary>
    public GameObject[] portali;
    public GameObject adsContinue;
    public Text textAdsContinue;
    public Text textAdsHome;

    public Transform scudo;

    /// <summary>
    /// Play indexes entries 0 to 8 and Continue only entries 0 to 3.
    /// </summary>
    public GameObject[] livelli;

    public GameObject[] powerUpeMonete;

    public GameObject musicOn, musicOff;

    /// <summary>
    /// The current ball instance. InstanziaPallinaComprata replaces it on each spawn, and Update
    /// fills it from Connection.connection.pallina when it is null inside an online room.
    /// </summary>
    public GameObject pallina;
    /// <summary>
    /// Indexed 0 to 8 by the nine saved ball flags in InstanziaPallinaComprata.
    /// </summary>
    public GameObject[] palline;
    /// <summary>
    /// Holds the last background spawned by InstanziaPallinaComprata.
    /// </summary>
    public GameObject sfondo;
    public GameObject[] sfondi;

    /// <summary>
    /// Parent of each spawned ball, so rotating the pivot moves the ball. Play, Home and
    /// InstanziaPallinaComprata set its rotation back to zero.
    /// </summary>
    public GameObject pivot;
    public GameObject pivotCloni;

    //UI
    public Text highScoreText;
    public Text highScoreOnlineText;
    public Text shopText;
    public Text infoNoMoney;

    /// <summary>
    /// Reset to 0 by Play, Home and HomeOnline.
    /// </summary>
    public int countExtraBall;

    public GameObject restorePurchase;

    public GameObject closeInfoOnline;

    //Online
    public GameObject gameOverOnline;
    public GameObject[] particlesOnline;

    /// <summary>
    /// Within this file it is only reset to 0, by HomeOnline.
    /// </summary>
    public int variabilePosizione;

    public bool isDieOnline;

    public GameObject pallaOnlineDaDistruggere;

    public Text infoOnlineText;
    public Text trofeiPresi;

    /// <summary>
    /// Receives the remote copy's position when OnPhotonSerializeView reads the stream.
    /// </summary>
    private Vector3 realPos;

    public GameObject[] pallineBaule;
    public GameObject moneteBaule;
    public GameObject manoShop;
    /// <summary>
    /// Set by Shop during the first few plays. While it is set, Update adds frame time to timerMano
    /// and hides manoShop once the total reaches 3 seconds.
    /// </summary>
    bool attivaTimer;
    float timerMano;
    /// <summary>
    /// Seconds that the ball's particle child has been visible. Update resets it to 0 when it hides
    /// the child after 3 seconds.
    /// </summary>
    public float countdownParticles;
    public float countdownMano;

    public GameObject scrollview;
    /// <summary>
    /// RestorePurchases toggles this between 0 and 1 to track whether restorePurchase is shown.
    /// </summary>
    public int i;
    void Awake()
    {
        if (manageGame == null){manageGame = this;}
    }
    void Start()
    {
        // Saved data must be loaded before the branches below read countPlay, linguaScelta and the
        // high scores.
        Salvataggio.control.Load();
        isDie = false;
        // Removes the object tagged "Baule" when the scene starts.
        GameObject baule = GameObject.FindGameObjectWithTag("Baule");
        Destroy(baule);
        // Play increments countPlay, so it is 0 only before the first Play. This branch shows
        // canvasPrimaVolta instead of the menu and marks the first ball and the first background
        // as selected with 2, so InstanziaPallinaComprata has something to spawn. It then saves.
        if (Salvataggio.control.countPlay == 0)
        {
            impostazioni.gameObject.SetActive(false);
            canvasPrimaVolta.gameObject.SetActive(true);
            menu.SetActive(false);
            Salvataggio.control.tutorial = true;
            Salvataggio.control.isAccelerometerEnable = false;
            Salvataggio.control.pallinaPrima = 2;
            Salvataggio.control.sfondoPrimo = 2;
            Salvataggio.control.Save();
        }

        // Languages 0, 1 and 2 share the "TOP:" prefix; only index 3 uses a different one. A
        // negative countPlay matches neither branch and leaves the three panels as the scene set
        // them.
        if (Salvataggio.control.countPlay >= 1)
        {
            impostazioni.gameObject.SetActive(false);
            canvasPrimaVolta.gameObject.SetActive(false);
            menu.SetActive(true);
        if (Salvataggio.control.linguaScelta == 0)
        {
            highScoreText.text = "TOP:" + Salvataggio.control.highScore.ToString();
        }
        if (Salvataggio.control.linguaScelta == 1)
        {
            highScoreText.text = "TOP:" + Salvataggio.control.highScore.ToString();
        }
        if (Salvataggio.control.linguaScelta == 2)
        {
            highScoreText.text = "TOP:" + Salvataggio.control.highScore.ToString();
        }
        if (Salvataggio.control.linguaScelta == 3)
        {
            highScoreText.text = "高分:" + Salvataggio.control.highScore.ToString();
        }
        if (Salvataggio.control.linguaScelta == 0)
        {
            highScoreOnlineText.text = "TOP:" + Salvataggio.control.highScoreOnline.ToString();
        }
        if (Salvataggio.control.linguaScelta == 1)
        {
            highScoreOnlineText.text = "TOP:" + Salvataggio.control.highScoreOnline.ToString();
        }
        if (Salvataggio.control.linguaScelta == 2)
        {
            highScoreOnlineText.text = "TOP:" + Salvataggio.control.highScoreOnline.ToString();
        }
        if (Salvataggio.control.linguaScelta == 3)
        {
            highScoreOnlineText.text = "高分:" + Salvataggio.control.highScoreOnline.ToString();
        }
        }

        // Sound starts switched on at every launch: volume 1 with the music-on icon shown.
        AudioListener.volume = 1;
        musicOn.SetActive(true);
        musicOff.SetActive(false);
        // Play and Home repeat this reset of the two ad texts, so each run starts with both empty.
        adsContinue.gameObject.SetActive(true);
        textAdsContinue.text = string.Empty;
        textAdsHome.text = string.Empty;
    }

    void Update()
    {
        if (attivaimmunita)
        {
            // With countdowmImmunita at 5 and 60 frames per second, the shield stays up for about
            // 300 frames before the check below turns it off.
            countdowmImmunita -= Time.deltaTime;
            scudo.gameObject.SetActive(true);
            if (countdowmImmunita <= 0.0f)
            {
                attivaimmunita = false;
                Debug.Log("H");
                scudo.gameObject.SetActive(false);
            }
        }
        if(pallina != null)
        {
            if (particlespalla == null)
            {
                // Found by child name on the current ball. Unity treats a destroyed object as
                // null, so once the old ball is gone this lookup runs again on the new pallina.
                particlespalla = pallina.transform.Find("BlueGooMuzzleFlash").gameObject;
            }
            // The counter advances only while the particle child is active. After 3 seconds it
            // clears the live particles, hides the child and restarts from 0 for the next burst.
            if(particlespalla.gameObject.activeInHierarchy)
            {
                countdownParticles += Time.deltaTime;
                if (countdownParticles >= 3.0f)
                {
                    particlespalla.GetComponent<ParticleSystem>().Clear();
                    particlespalla.gameObject.SetActive(false);
                    countdownParticles = 0.0f;
                }
            }
        }
        if (attivaTimer)
        {
            timerMano += Time.deltaTime;
        }
        // timerMano is not reset here, so once it passes 3 this block runs every frame and keeps
        // manoShop hidden until Shop sets the timer back to 0.
        if (timerMano >= 3)
        {
            manoShop.SetActive(false);
            attivaTimer = false;
        }
        // Inside an online room the ball reference comes from Connection rather than from
        // InstanziaPallinaComprata.
        if(pallina == null && PhotonNetwork.inRoom)
        {
            pallina = Connection.connection.pallina;
        }
    }

    /// <summary>
    /// Starts a fresh run. It clears the scores, the ad texts and leftover particles, enables
    /// ManageGameplay and ManageScore, spawns one random level and the selected ball, resets the
    /// pivots and speed flags, shows a short-lived hand and counts the play in the saved data.
    /// </summary>
    public void Play()
    {
        adsContinue.gameObject.SetActive(true);
        textAdsContinue.text = string.Empty;
        textAdsHome.text = string.Empty;
        countOro = 0;
        Camera.main.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        isDie = false;
        check2ball = false;
        // Score is zeroed both before and after the score script is enabled. scoreAtGameover is
        // the value that Continue later restores.
        ManageScore.manageScore.score = 0;
        ManageScore.manageScore.scoreAtGameover = 0;
        gameOver.SetActive(false);
        gamePlay.SetActive(true);
        menu.SetActive(false);
        scripts.GetComponent<ManageGameplay>().enabled = true;
        scripts.GetComponent<ManageScore>().enabled = true;
        ManageScore.manageScore.score = 0;
        ManageScore.manageScore.scoreAtGameover = 0;
        ManageScore.manageScore.textScore.text = "0";
        Salvataggio.control.continueAds = 0;
        GameObject[] particlesPalline = GameObject.FindGameObjectsWithTag("Particles");
        foreach (GameObject part in particlesPalline)
        {
            Destroy(part);
        }
        ManageScore.manageScore.oro.gameObject.SetActive(false);
        // Random.Range with ints excludes the upper bound, so livelloRandom is 0 to 8 and livelli
        // needs at least nine entries.
        int livelloRandom = UnityEngine.Random.Range(0, 9);
        // Indices 0 to 7 are placed at height 1 and turned about the z axis by a random whole
        // number from -90 to 89 degrees; index 8 is placed at 0.45 with no turn. For example,
        // livelloRandom 3 with a roll of -12 gives livelli[3] at (0, 1, 25) tilted -12 degrees.
        if (livelloRandom <= 7)
        {
            GameObject livello = Instantiate(livelli[livelloRandom], new Vector3(0f, 1f, 25f), Quaternion.identity);
            livello.transform.rotation = Quaternion.Euler(new Vector3(0, 0, UnityEngine.Random.Range(-90, 90)));
        }
        if(livelloRandom == 8)
        {
            Instantiate(livelli[livelloRandom], new Vector3(0f, 0.45f, 25f), Quaternion.identity);
        }
        // Spawned after the level. It also resets the pivot rotation and moves the camera; the two
        // lines below repeat the pivot reset and add the one for pivotCloni.
        InstanziaPallinaComprata();
        pivot.transform.rotation = Quaternion.Euler(0, 0, 0);
        pivotCloni.transform.rotation = Quaternion.Euler(0, 0, 0);

        countExtraBall = 0;

        ManageScore.manageScore.speedx2 = false;
        ManageScore.manageScore.speedx3 = false;
        ManageScore.manageScore.speedx4 = false;

        checkTutorial = true;
        // A copy of mano is placed at the prefab's position and destroyed after one second.
        GameObject manoGiu = Instantiate(mano, mano.transform.position, Quaternion.identity);
        Destroy(manoGiu, 1.0f);
        // Incremented and saved at the end of each Play. After the first run, Start takes the menu
        // branch, and Shop stops showing the hand once five plays have been counted.
        Salvataggio.control.countPlay++;
        Salvataggio.control.Save();

    }

    /// <summary>
    /// Hides gameplay, menu and shop and shows settings. ChiudiImpostazioni reverses this and
    /// saves.
    /// </summary>
    public void Impostazioni()
    {
        gamePlay.SetActive(false);
        menu.SetActive(false);
        shop.SetActive(false);
        impostazioni.SetActive(true);
    }

    /// <summary>
    /// Opens the shop and enables ManageShop. It then decides whether the hand hint and the chest
    /// timer UI are shown, refreshes the buy labels and writes the shop texts in the saved
    /// language.
    /// </summary>
    public void Shop()
    {
        shop.SetActive(true);
        menu.SetActive(false);
        scripts.GetComponent<ManageShop>().enabled = true;
        // A countPlay of 0 to 4 shows the hand and starts Update's 3-second timer from 0. Any
        // higher count hides the hand at once.
        if (Salvataggio.control.countPlay < 5)
        {
            manoShop.SetActive(true);
            attivaTimer = true;
            timerMano = 0;
        }
        else
        {
            manoShop.SetActive(false);
        }
        // Compares only the day of month and the hour of the local clock with saved values. A day
        // later than giornoUltimaApertura hides both the countdown text and the open button. On
        // the day stored in giorno, an hour at or past orarioBox hides them and an earlier hour
        // shows them; an hour equal to orarioBox meets the first test, so they are hidden. On any
        // other day neither inner branch runs and both keep their current state. A stored 30 with
        // today's 1 lands in the else branch.
        if (System.DateTime.Now.Day > Salvataggio.control.giornoUltimaApertura)
        {
            CheckOrarioBox.check.textTempoMancante.gameObject.SetActive(false);
            CheckOrarioBox.check.apriBaule.gameObject.SetActive(false);
        }
        else
        {
            if ((System.DateTime.Now.Hour) >= Salvataggio.control.orarioBox && System.DateTime.Now.Day == Salvataggio.control.giorno)
            {
                CheckOrarioBox.check.textTempoMancante.gameObject.SetActive(false);
                CheckOrarioBox.check.apriBaule.gameObject.SetActive(false);
            }
            else if ((System.DateTime.Now.Hour) <= Salvataggio.control.orarioBox)
            {
                if (System.DateTime.Now.Day == Salvataggio.control.giorno)
                {
                    CheckOrarioBox.check.textTempoMancante.gameObject.SetActive(true);
                    CheckOrarioBox.check.apriBaule.gameObject.SetActive(true);
                }
            }
        }
        // Buy labels are refreshed before the language block rewrites the equip buttons and the
        // no-money text.
        ManageShop.manageShop.SettaBuyText();
        if (Salvataggio.control.linguaScelta == 0)
        {
            shopText.text = "SHOP";
            // Each equip button gets its label and a font size: 34 for languages 0 and 3, and 27
            // for 1 and 2. An index outside 0 to 3 leaves the previous labels in place.
            foreach (GameObject bottone in ManageShop.manageShop.bottoneEquip)
            {
                bottone.GetComponentInChildren<Text>().text = "EQUIP";
                bottone.GetComponentInChildren<Button>().GetComponentInChildren<Text>().fontSize = 34;
            }
            infoNoMoney.text = "YOU DON'T HAVE ENOUGH COINS";
        }
        if (Salvataggio.control.linguaScelta == 1)
        {
            shopText.text = "NEGOZIO";
            foreach (GameObject bottone in ManageShop.manageShop.bottoneEquip)
            {
                bottone.GetComponentInChildren<Text>().text = "EQUIPAGGIA";
                bottone.GetComponentInChildren<Button>().GetComponentInChildren<Text>().fontSize = 27;
            }
            infoNoMoney.text = "NON HAI ABBASTANZA MONETE";
        }
        if (Salvataggio.control.linguaScelta == 2)
        {
            shopText.text = "TIENDA";
            foreach (GameObject bottone in ManageShop.manageShop.bottoneEquip)
            {
                bottone.GetComponentInChildren<Text>().text = "EQUIPAR";
                bottone.GetComponentInChildren<Button>().GetComponentInChildren<Text>().fontSize = 27;
            }
            infoNoMoney.text = "USTED NO TIENE SUFICIETES MONEDAS";
        }
        if (Salvataggio.control.linguaScelta == 3)
        {
            shopText.text = "店";
            foreach (GameObject bottone in ManageShop.manageShop.bottoneEquip)
            {
                bottone.GetComponentInChildren<Text>().text = "装备";
                bottone.GetComponentInChildren<Button>().GetComponentInChildren<Text>().fontSize = 34;
            }
            infoNoMoney.text = "你没有足够的硬币";
        }

        // Saved data is read again as the last step, after the labels above used the values
        // already in memory.
        Salvataggio.control.Load();
    }

    /// <summary>
    /// Returns from the shop to the menu, disables ManageShop so it stops running, and saves
    /// Salvataggio.control.
    /// </summary>
    public void ChiudiShop()
    {
        shop.SetActive(false);
        menu.SetActive(true);
        gamePlay.SetActive(false);
        scripts.GetComponent<ManageShop>().enabled = false;
        Salvataggio.control.Save();
    }

    public void ChiudiImpostazioni()
    {
        shop.SetActive(false);
        menu.SetActive(true);
        gamePlay.SetActive(false);
        impostazioni.SetActive(false);
        Salvataggio.control.Save();
    }

    /// <summary>
    /// Toggles the global listener volume between 0 and 1 and swaps the two icons. Any positive
    /// volume counts as on and goes to 0.
    /// </summary>
    public void Music()
    {
        if (AudioListener.volume > 0)
        {
            AudioListener.volume = 0;
            musicOn.SetActive(false);
            musicOff.SetActive(true);
        }
        else if (AudioListener.volume <= 0)
        {
            AudioListener.volume = 1;
            musicOn.SetActive(true);
            musicOff.SetActive(false);
        }
    }

    /// <summary>
    /// Resumes after game over. It clears particles, levels and backgrounds, respawns the ball,
    /// background and portal, adds one level from livelli 0 to 3, re-enables ManageGameplay and
    /// restores score from scoreAtGameover. Unlike Play it does not increment countPlay, reset the
    /// speed flags or call Save.
    /// </summary>
    public void Continue()
    {
        isDie = false;
        check2ball = false;
        GameObject[] particlesPalline = GameObject.FindGameObjectsWithTag("Particles");
        foreach (GameObject part in particlesPalline)
        {
            Destroy(part);
        }

        Camera.main.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        GameObject[] livelliSecondari = GameObject.FindGameObjectsWithTag("Livelli");
        foreach (GameObject liv in livelliSecondari)
        {
            Destroy(liv);
        }
        gameOver.SetActive(false);
        // The local sfondi hides the field of the same name. Only tagged scene objects are
        // destroyed here; the prefab array is untouched.
        GameObject[] sfondi = GameObject.FindGameObjectsWithTag("Sfondo");
        foreach (GameObject sf in sfondi)
        {
            Destroy(sf);
        }
        InstanziaPallinaComprata();
        // Random.Range(0, 4) gives 0 to 3. The level goes to (0, 1, 25) with no rotation, unlike
        // Play's tilt.
        Instantiate(livelli[UnityEngine.Random.Range(0, 4)], new Vector3(0f, 1f, 25f), Quaternion.identity);
        scripts.GetComponent<ManageGameplay>().enabled = true;
        ManageScore.manageScore.score = ManageScore.manageScore.scoreAtGameover;
        gameOver.SetActive(false);
    }

    /// <summary>
    /// Home destroys the previous run's tagged objects and saves before Play spawns anything.
    /// Swapping the order would let Home's tag searches catch objects Play had just created.
    /// </summary>
    public void Retry()
    {
        Home();
        Play();
    }

    /// <summary>
    /// Returns from a single-player run to the menu. It resets the camera, disables ManageGameplay
    /// and ManageScore, destroys objects tagged Portale, Livelli, Sfondo, PallinaClone and
    /// Particles, and resets the pivots, counters and speed flags. It then updates the high score
    /// text and saves.
    /// </summary>
    public void Home()
    {
        Camera.main.transform.position = new Vector3(0, 1, -7.2f);
        scripts.GetComponent<ManageGameplay>().enabled = false;
        scripts.GetComponent<ManageScore>().enabled = false;
        // One Portale is destroyed here and every remaining one again in the loop further down.
        // The local portali hides the prefab array field.
        GameObject portali = GameObject.FindGameObjectWithTag("Portale");
        Destroy(portali);
        isDie = false;
        menu.SetActive(true);
        gamePlay.SetActive(false);
        adsContinue.gameObject.SetActive(true);
        textAdsContinue.text = string.Empty;
        textAdsHome.text = string.Empty;
        GameObject[] livelliSecondari = GameObject.FindGameObjectsWithTag("Livelli");
        foreach (GameObject liv in livelliSecondari)
        {
            Destroy(liv);
        }
        GameObject[] sfondi = GameObject.FindGameObjectsWithTag("Sfondo");
        foreach (GameObject sf in sfondi)
        {
            Destroy(sf);
        }
        GameObject[] pallin = GameObject.FindGameObjectsWithTag("PallinaClone");
        foreach (GameObject pal in pallin)
        {
            Destroy(pal);
        }

        pivot.transform.rotation = Quaternion.Euler(0, 0, 0);
        pivotCloni.transform.rotation = Quaternion.Euler(0, 0, 0);

        GameObject[] particlesPalline = GameObject.FindGameObjectsWithTag("Particles");
        foreach (GameObject part in particlesPalline)
        {
            Destroy(part);
        }
        GameObject[] por = GameObject.FindGameObjectsWithTag("Portale");
        foreach (GameObject p in por)
        {
            Destroy(p);
        }
        countExtraBall = 0;

        // Languages 0 to 2 share the "TOP:" prefix and index 3 uses a different one; any other
        // index leaves the text unchanged.
        if (Salvataggio.control.linguaScelta == 0)
        {
            highScoreText.text = "TOP:" + Salvataggio.control.highScore.ToString();
        }
        if (Salvataggio.control.linguaScelta == 1)
        {
            highScoreText.text = "TOP:" + Salvataggio.control.highScore.ToString();
        }
        if (Salvataggio.control.linguaScelta == 2)
        {
            highScoreText.text = "TOP:" + Salvataggio.control.highScore.ToString();
        }
        if (Salvataggio.control.linguaScelta == 3)
        {
            highScoreText.text = "高分:" + Salvataggio.control.highScore.ToString();
        }

        Salvataggio.control.continueAds = 0;
        ManageScore.manageScore.speedx2 = false;
        ManageScore.manageScore.speedx3 = false;
        ManageScore.manageScore.speedx4 = false;
        // Within this file checkTutorial is true only from Play until Home or HomeOnline.
        checkTutorial = false;

        Salvataggio.control.Save();
    }

    /// <summary>
    /// Stores language index 0 and saves. It then closes settings and the first-run canvas, shows
    /// the menu and rewrites the high score text. The online high score text keeps its old prefix
    /// until Start or HomeOnline writes it again.
    /// </summary>
    public void English()
    {
        Salvataggio.control.linguaScelta = 0;
        Salvataggio.control.Save();

        impostazioni.gameObject.SetActive(false);
        canvasPrimaVolta.gameObject.SetActive(false);
        menu.SetActive(true);
        if (Salvataggio.control.linguaScelta == 0)
        {
            highScoreText.text = "TOP:" + Salvataggio.control.highScore.ToString();
        }
    }

    /// <summary>
    /// Same steps as English with index 1.
    /// </summary>
    public void Italiano()
    {
        Salvataggio.control.linguaScelta = 1;
        Salvataggio.control.Save();

        impostazioni.gameObject.SetActive(false);
        canvasPrimaVolta.gameObject.SetActive(false);
        menu.SetActive(true);
        if (Salvataggio.control.linguaScelta == 1)
        {
            highScoreText.text = "TOP:" + Salvataggio.control.highScore.ToString();
        }
    }

    /// <summary>
    /// Same steps as English with index 2.
    /// </summary>
    public void Spagnolo()
    {
        Salvataggio.control.linguaScelta = 2;
        Salvataggio.control.Save();

        impostazioni.gameObject.SetActive(false);
        canvasPrimaVolta.gameObject.SetActive(false);
        menu.SetActive(true);
        if (Salvataggio.control.linguaScelta == 2)
        {
            highScoreText.text = "TOP:" + Salvataggio.control.highScore.ToString();
        }
    }
    /// <summary>
    /// Same steps as English with index 3, whose high score prefix differs from the other three.
    /// </summary>
    public void Cinese()
    {
        Salvataggio.control.linguaScelta = 3;
        Salvataggio.control.Save();

        impostazioni.gameObject.SetActive(false);
        canvasPrimaVolta.gameObject.SetActive(false);
        menu.SetActive(true);
        if (Salvataggio.control.linguaScelta == 3)
        {
            highScoreText.text = "高分:" + Salvataggio.control.highScore.ToString();
        }
    }

    /// <summary>
    /// Opens a store page chosen by platform. On any platform other than Android and iOS, nothing
    /// happens.
    /// </summary>
    public void OpenLinkSnakeBalls()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.CYVEVIA.SnakeBalls");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("https://itunes.apple.com/it/app/snake-balls/id1299423505?mt=8");
        }
    }

    /// <summary>
    /// Same platform switch as above with a different pair of pages.
    /// </summary>
    public void OpenLinkUpsideDown()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.CYVEVIA.UpsideDown");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("https://itunes.apple.com/it/app/upside-down/id1280906867?mt=8");
        }
    }

    /// <summary>
    /// Same platform switch as above with a different pair of pages.
    /// </summary>
    public void OpenLinkColorBall()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.CYVEVIA.ColorBall");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("https://itunes.apple.com/us/app/color-ball/id1293997303?l=it&ls=1&mt=8");
        }
    }

    /// <summary>
    /// Same platform switch as above with a different pair of pages.
    /// </summary>
    public void OpenLinkGloballs()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.CYVEVIA.Globalls");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("https://itunes.apple.com/us/app/globalls/id1236537612?l=it&ls=1&mt=8");
        }
    }

    /// <summary>
    /// Same platform switch as above with a different pair of pages.
    /// </summary>
    public void OpenLinkCircleTris()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.CYVEVIA.GravityTris");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("https://itunes.apple.com/us/app/circle-tris/id1313490138?l=it&ls=1&mt=8");
        }
    }

    /// <summary>
    /// Same platform switch as above with a different pair of pages.
    /// </summary>
    public void OpenLinkSpaceTwist()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.CYVEVIA.SpaceTwist");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("https://itunes.apple.com/us/app/space-twist/id1317635010?l=it&ls=1&mt=8");
        }
    }

    /// <summary>
    /// This method and the three after it swap a panel with the menu: opening hides the menu,
    /// closing shows it again.
    /// </summary>
    public void OpenAppList()
    {
        app.SetActive(true);
        menu.SetActive(false);
    }

    public void CLoseAppList()
    {
        app.SetActive(false);
        menu.SetActive(true);
    }

    public void OpenInfo()
    {
        info.SetActive(true);
        menu.SetActive(false);
    }

    public void CloseInfo()
    {
        info.SetActive(false);
        menu.SetActive(true);
    }

    /// <summary>
    /// Hides the no-money popup held by ManageShop.
    /// </summary>
    public void ClosePopUpNoMoney()
    {
        ManageShop.manageShop.popUpNoMoney.SetActive(false);
    }

    /// <summary>
    /// Spawns the selected ball, background and portal from saved flags, where 2 marks the
    /// selection. Nine ball flags map to palline[0] to palline[8], and three background flags map
    /// to sfondi and portali 0 to 2. Each block that spawns lowers every other flag still at 2 to
    /// 1, so the flags end with at most one 2 per group. Flags are changed only in memory; Play
    /// saves afterwards and Continue does not.
    /// </summary>
    public void InstanziaPallinaComprata()
    {
        // Blocks run in order and each clears the later flags, so the first flag at 2 wins. With
        // pallinaPrima and pallinaQuarta both at 2, this block spawns palline[0] and sets
        // pallinaQuarta to 1, so the fourth block is skipped. If no flag is 2, no ball is spawned
        // and pallina keeps its previous reference.
        if (Salvataggio.control.pallinaPrima == 2)
        {
            // Every ball spawns at (0, 0.45, -5) and is parented under pivot.
            pallina = Instantiate(palline[0], new Vector3(0f, 0.45f, -5.0f), Quaternion.identity);
            pallina.transform.parent = pivot.transform;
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
        // Each of the eight blocks from here on repeats the pattern for its own flag, with palline
        // indices 1 to 8, lowering all eight other flags from 2 to 1.
        if (Salvataggio.control.pallinaSeconda == 2)
        {
            pallina = Instantiate(palline[1], new Vector3(0f, 0.45f, -5.0f), Quaternion.identity);
            pallina.transform.parent = pivot.transform;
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
        if (Salvataggio.control.pallinaTerza == 2)
        {
            pallina = Instantiate(palline[2], new Vector3(0f, 0.45f, -5.0f), Quaternion.identity);
            pallina.transform.parent = pivot.transform;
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
        if (Salvataggio.control.pallinaQuarta == 2)
        {
            pallina = Instantiate(palline[3], new Vector3(0f, 0.45f, -5.0f), Quaternion.identity);
            pallina.transform.parent = pivot.transform;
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
        if (Salvataggio.control.pallinaQuinta == 2)
        {
            pallina = Instantiate(palline[4], new Vector3(0f, 0.45f, -5.0f), Quaternion.identity);
            pallina.transform.parent = pivot.transform;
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
        if (Salvataggio.control.pallinaSesta == 2)
        {
            pallina = Instantiate(palline[5], new Vector3(0f, 0.45f, -5.0f), Quaternion.identity);
            pallina.transform.parent = pivot.transform;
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
        if (Salvataggio.control.pallinaSettima == 2)
        {
            pallina = Instantiate(palline[6], new Vector3(0f, 0.45f, -5.0f), Quaternion.identity);
            pallina.transform.parent = pivot.transform;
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
        if (Salvataggio.control.pallinaOttava == 2)
        {
            pallina = Instantiate(palline[7], new Vector3(0f, 0.45f, -5.0f), Quaternion.identity);
            pallina.transform.parent = pivot.transform;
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
        if (Salvataggio.control.pallinaNona == 2)
        {
            pallina = Instantiate(palline[8], new Vector3(0f, 0.45f, -5.0f), Quaternion.identity);
            pallina.transform.parent = pivot.transform;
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
        // The pivot rotation and the camera position are reset after the ball is parented and
        // before the background spawns.
        pivot.transform.rotation = Quaternion.Euler(0, 0, 0);
        Camera.main.transform.position = new Vector3(0, 1, -7.2f);
        // Backgrounds follow the same first-wins rule over three flags and spawn at (0, 1, -2.3).
        if (Salvataggio.control.sfondoPrimo == 2)
        {
            sfondo = Instantiate(sfondi[0], new Vector3(0f, 1f, -2.3f), Quaternion.identity);
            // Instantiate with only the prefab keeps the prefab's own position and rotation. The
            // portal index matches the background index.
            Instantiate(portali[0]);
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
            sfondo = Instantiate(sfondi[1], new Vector3(0f, 1f, -2.3f), Quaternion.identity);
            Instantiate(portali[1]);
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
            sfondo = Instantiate(sfondi[2], new Vector3(0f, 1f, -2.3f), Quaternion.identity);
            Instantiate(portali[2]);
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

    public void ClickPlay()
    {
        click.Play();
    }

    /// <summary>
    /// Each call flips i and shows or hides restorePurchase to match. A value of i other than 0 or
    /// 1 makes the call do nothing.
    /// </summary>
    public void RestorePurchases()
    {
        if (i == 0)
        {
            i = 1;
            restorePurchase.gameObject.SetActive(true);
        }
        else if (i == 1)
        {
            i = 0;
            restorePurchase.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Enters the online mode from the menu. It enables Connection and ManageScoreOnline, shows the
    /// online panel, resets the online score and its text, hides the gameplay, connection and
    /// game-over panels, and hands control to Connection.
    /// </summary>
    public void OnlineButton()
    {
        Connection.connection.checknocreateroom = 0;
        menu.SetActive(false);
        scripts.GetComponent<Connection>().enabled = true;
        scripts.GetComponent<ManageScoreOnline>().enabled = true;
        online.SetActive(true);
        // Start is called by hand because Unity runs a component's Start only once, so this reruns
        // its setup on every entry.
        scripts.GetComponent<Connection>().Start();
        Connection.connection.ChiudiLeaveOption();
        gameplayOnline.SetActive(false);
        connection.SetActive(false);
        ManageScoreOnline.manageScoreOnline.score = 0;
        ManageScoreOnline.manageScoreOnline.textScore.text = ManageScoreOnline.manageScoreOnline.score.ToString();
        gameOverOnline.SetActive(false);
        Connection.connection.ManageStars();
        // Saved data is reloaded before Connection.Attiva runs.
        Salvataggio.control.Load();
        Connection.connection.Attiva();
    }

    /// <summary>
    /// Leaves online mode for the menu. It disables Connection and ManageScoreOnline, destroys
    /// tagged level, background, particle, portal and PivotClone objects, and resets counters and
    /// flags. It then leaves the room, rewrites both high score texts, disconnects from Photon and
    /// saves.
    /// </summary>
    public void HomeOnline()
    {
        Connection.connection.checknocreateroom = 0;
        Salvataggio.control.uscitoDallaPartita = false;
        scripts.GetComponent<Connection>().enabled = false;
        online.SetActive(false);
        menu.SetActive(true);
        Connection.connection.ManageStars();
        Connection.connection.ChiudiLeaveOption();
        Camera.main.transform.position = new Vector3(0, 1, -7.2f);
        scripts.GetComponent<ManageScoreOnline>().enabled = false;
        // The locals portali, sfondi and pivot in this method hide the fields of the same names,
        // so only tagged scene objects are destroyed.
        GameObject portali = GameObject.FindGameObjectWithTag("Portale");
        Destroy(portali);
        isDieOnline = false;
        menu.SetActive(true);
        online.SetActive(false);
        textAdsHome.text = string.Empty;
        GameObject[] livelliSecondari = GameObject.FindGameObjectsWithTag("Livelli");
        foreach (GameObject liv in livelliSecondari)
        {
            Destroy(liv);
        }
        GameObject[] sfondi = GameObject.FindGameObjectsWithTag("Sfondo");
        foreach (GameObject sf in sfondi)
        {
            Destroy(sf);
        }
        GameObject[] particlesPalline = GameObject.FindGameObjectsWithTag("Particles");
        foreach (GameObject part in particlesPalline)
        {
            Destroy(part);
        }
        GameObject[] por = GameObject.FindGameObjectsWithTag("Portale");
        foreach (GameObject p in por)
        {
            Destroy(p);
        }
        countExtraBall = 0;

        if (Salvataggio.control.linguaScelta == 0)
        {
            highScoreText.text = "TOP:" + Salvataggio.control.highScore.ToString();
        }
        if (Salvataggio.control.linguaScelta == 1)
        {
            highScoreText.text = "TOP:" + Salvataggio.control.highScore.ToString();
        }
        if (Salvataggio.control.linguaScelta == 2)
        {
            highScoreText.text = "TOP:" + Salvataggio.control.highScore.ToString();
        }
        if (Salvataggio.control.linguaScelta == 3)
        {
            highScoreText.text = "高分:" + Salvataggio.control.highScore.ToString();
        }

        Salvataggio.control.continueAds = 0;
        ManageScore.manageScore.speedx2 = false;
        ManageScore.manageScore.speedx3 = false;
        ManageScore.manageScore.speedx4 = false;
        checkTutorial = false;

        variabilePosizione = 0;

        // The room is left through Connection before PhotonNetwork.Disconnect runs at the end.
        Connection.connection.AccessoLeaveRoom();
        gameOverOnline.SetActive(false);

        GameObject[] pivot = GameObject.FindGameObjectsWithTag("PivotClone");
        foreach (GameObject p in pivot)
        {
            Destroy(p);
        }
        Salvataggio.control.fakePlayer = 0;

        // Data is saved here and again after the disconnect, so the state set above is stored
        // before the network call.
        Salvataggio.control.Save();
        if (Salvataggio.control.linguaScelta == 0)
        {
            highScoreOnlineText.text = "TOP:" + Salvataggio.control.highScoreOnline.ToString();
        }
        if (Salvataggio.control.linguaScelta == 1)
        {
            highScoreOnlineText.text = "TOP:" + Salvataggio.control.highScoreOnline.ToString();
        }
        if (Salvataggio.control.linguaScelta == 2)
        {
            highScoreOnlineText.text = "TOP:" + Salvataggio.control.highScoreOnline.ToString();
        }
        if (Salvataggio.control.linguaScelta == 3)
        {
            highScoreOnlineText.text = "高分:" + Salvataggio.control.highScoreOnline.ToString();
        }
        PhotonNetwork.Disconnect();
        Salvataggio.control.Save();
    }

    /// <summary>
    /// The parameter i hides the field i, so RestorePurchases' toggle is unaffected. Mode 0 and
    /// mode 1 each have text in four languages. Any other value still shows the panel but leaves
    /// the previous text.
    /// </summary>
    public void InfoOnline(int i)
    {
        closeInfoOnline.SetActive(true);
        if (i == 0)
        {
            if (Salvataggio.control.linguaScelta == 0)
            {
                infoOnlineText.text = "Play  online  with  random  player,  it  passes  more  obstacles  than  everyone  to  win";
            }
            if (Salvataggio.control.linguaScelta == 1)
            {
                infoOnlineText.text = "Gioca  online  con  un  giocatore  casuale,  passa  più  ostacoli  di  tutti  per  vincere";
            }
            if (Salvataggio.control.linguaScelta == 2)
            {
                infoOnlineText.text = "Juega  en  línea  con  un  jugador  aleatorio,  pasa  más  obstáculos  que  todos  para  ganar";
            }
            if (Salvataggio.control.linguaScelta == 3)
            {
                infoOnlineText.text = "玩随机播放器，它比每个人都赢得更多的障碍";
            }
        }
        if (i == 1)
        {
            if (Salvataggio.control.linguaScelta == 0)
            {
                infoOnlineText.text = "Play  online  with  your  friends,  enter  the  room  name  and  challenge  yourself  to  get  there  first";
            }
            if (Salvataggio.control.linguaScelta == 1)
            {
                infoOnlineText.text = "Gioca  online  con  i  tuoi  amici,  inserisci  il  nome  della  stanza  e  sfidatevi  ad  arrivare  primi";
            }
            if (Salvataggio.control.linguaScelta == 2)
            {
                infoOnlineText.text = "Juega  en  línea  con  tus  amigos,  ingresa  el  nombre  de  la  sala  y  desafíate  a  ti  mismo  para  llegar  primero";
            }
            if (Salvataggio.control.linguaScelta == 3)
            {
                infoOnlineText.text = "和朋友玩在线游戏，输入房间名称，挑战自己先到达那里";
            }
        }
    }

    public void CloseInfoOnline()
    {
        closeInfoOnline.SetActive(false);
    }

    /// <summary>
    /// Photon calls this to sync the object. The owner writes its position, and every other copy
    /// reads one Vector3 into realPos. Writes and reads must stay in the same order and count.
    /// </summary>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
            stream.SendNext(gameObject.transform.position);
        else
            realPos = (Vector3)stream.ReceiveNext();
    }
}
