/*
 * Builds the whole scene inside the callback given to Host.Load. Prefab templates come first, then
 * the object that holds every manager script, then the sounds and cameras, then the UI tree under
 * one Canvas, and last the assignment of the prefab arrays to ManageGame. Every panel goes through
 * Pannello, which records it in visibili; Program.Vista reports each active entry there as shown
 * and builds paths from the parent links set up here. Most managers are added disabled, and their
 * references are filled in here rather than looked up.
 */
using System.Collections.Generic;
using SciFiArsenal;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene that Unity would load, made of blank placeholders: every panel, text, sound and
/// prefab that the scripts read, wired as the scripts look them up.
/// </summary>
public class Scena
{
    /// <summary>
    /// The holder of every manager component; it is also handed to ManageGame.scripts at the end of
    /// Costruisci.
    /// </summary>
    public GameObject scripts;
    /// <summary>
    /// Every panel, plus the AumentaVelocita object and the video and continue buttons; order is
    /// the order of creation.
    /// </summary>
    public readonly List<GameObject> visibili = new List<GameObject>();

    /// <summary>
    /// The root of the UI, so Program.Percorso leaves its name out of every UI path.
    /// </summary>
    Transform canvas;

    public static Scena Carica()
    {
        Scena scena = new Scena();
        // Costruisci is passed as a delegate bound to the new instance, so the fields and list it
        // fills belong to the scene that is returned.
        Host.Load(scena.Costruisci);
        return scena;
    }

    void Costruisci()
    {
        GameObject scia = Host.Prefab("Scia");
        // Tagged Particles, a tag that Vista counts, but Vista skips names starting with "Scia",
        // so trail clones never appear in the object counts.
        scia.tag = "Particles";
        GameObject[] palline = new GameObject[9];
        GameObject[] livelli = new GameObject[9];
        GameObject[] livelliOnline = new GameObject[9];
        GameObject[] pallineBaule = new GameObject[9];
        // Numbering starts at 1: i = 0 gives "Palla1", "Livello1", "LivelloOnline1" and
        // "PallaBaule1", up to 9 for each.
        for (int i = 0; i < palline.Length; i++)
        {
            palline[i] = Pallina(i + 1);
            livelli[i] = Livello(i + 1);
            livelliOnline[i] = LivelloOnline(i + 1);
            pallineBaule[i] = Host.Prefab("PallaBaule" + (i + 1));
        }
        GameObject[] sfondi = new GameObject[3];
        GameObject[] portali = new GameObject[3];
        for (int i = 0; i < sfondi.Length; i++)
        {
            sfondi[i] = Host.Prefab("Sfondo" + (i + 1));
            sfondi[i].tag = "Sfondo";
            sfondi[i].AddComponent<InstanziaNuovoSfondo>();
            portali[i] = Host.Prefab("Portale" + (i + 1));
            portali[i].tag = "Portale";
            // At the same place as the PortaleOnline object made further down.
            portali[i].transform.position = new Vector3(0f, 1f, -6f);
        }
        GameObject doppia = Host.Prefab("DoppiaPallina");
        doppia.AddComponent<DoublePallina>();
        GameObject immunita = Host.Prefab("Immunita");
        immunita.AddComponent<Immunita>();
        GameObject moneta = Host.Prefab("Moneta");
        moneta.AddComponent<Moneta>();
        GameObject baule = Host.Prefab("Baule");
        baule.tag = "Baule";
        baule.AddComponent<Baule>();
        GameObject moneteBaule = Host.Prefab("MoneteBaule");
        Testo("Monete", moneteBaule.transform);
        GameObject mano = Host.Prefab("Mano");
        GameObject esplosione = Esplosione("Esplosione");
        GameObject esplosioneOnline = Esplosione("EsplosioneOnline");
        // Connection passes only a prefab's name to PhotonNetwork.Instantiate, as it does for
        // PallinaOnline below.
        esplosioneOnline.AddComponent<PhotonView>();

        GameObject pallinaOnline = Host.Prefab("PallinaOnline");
        ManageBallOnline ballOnline = pallinaOnline.AddComponent<ManageBallOnline>();
        pallinaOnline.AddComponent<PhotonView>();
        // The "ID" child is active and holds the Canvas stored as the online ball's pallinaID.
        ballOnline.pallinaID = Figlio("ID", pallinaOnline.transform, true).AddComponent<Canvas>();
        Figlio("BlueGooMuzzleFlash", pallinaOnline.transform, false).AddComponent<ParticleSystem>();
        GameObject sfondoOnline = Host.Prefab("SfondoOnline");
        sfondoOnline.tag = "Sfondo";
        sfondoOnline.AddComponent<InstanziaNuovoSfondoOnline>();
        GameObject bot = Host.Prefab("Bot");
        // The bot's ball below is tagged PallinaClone, which Vista adds to the ball count, so each
        // bot that Connection spawns for a match against bots raises "balls" by one.
        bot.tag = "PivotClone";
        bot.AddComponent<PallinaMovementClone>();
        GameObject pallinaBot = Figlio("PallinaBot", bot.transform, true);
        pallinaBot.tag = "PallinaClone";
        pallinaBot.transform.position = new Vector3(0f, -0.55f, 0f);
        pallinaBot.AddComponent<ManageBallFake>();
        pallinaBot.AddComponent<CollideFakeBall>();

        scripts = new GameObject("Scripts");
        // Salvataggio, ManageGame, SincronizzazioneOnline, GameCenterVortex and PhotonView stay
        // enabled; the five components switched off below are ManageScore, ManageGameplay,
        // ManageShop, Connection and ManageScoreOnline.
        Salvataggio salvataggio = scripts.AddComponent<Salvataggio>();
        ManageGame game = scripts.AddComponent<ManageGame>();
        ManageScore score = scripts.AddComponent<ManageScore>();
        score.enabled = false;
        ManageGameplay gameplay = scripts.AddComponent<ManageGameplay>();
        gameplay.enabled = false;
        ManageShop shop = scripts.AddComponent<ManageShop>();
        shop.enabled = false;
        Connection connection = scripts.AddComponent<Connection>();
        connection.enabled = false;
        ManageScoreOnline scoreOnline = scripts.AddComponent<ManageScoreOnline>();
        scoreOnline.enabled = false;
        SincronizzazioneOnline sync = scripts.AddComponent<SincronizzazioneOnline>();
        scripts.AddComponent<GameCenterVortex>();
        scripts.AddComponent<PhotonView>();

        // Each sound is an active child of "Audio" named after the field it fills.
        GameObject audio = new GameObject("Audio");
        game.click = Suono("click", audio);
        game.gameOverSound = Suono("gameOverSound", audio);
        game.suonoPassa = Suono("suonoPassa", audio);
        game.compraSound = Suono("compraSound", audio);
        game.equipaggiaSound = Suono("equipaggiaSound", audio);
        game.PowerUpSound = Suono("PowerUpSound", audio);
        game.velocity = Suono("velocity", audio);
        shop.compra = Suono("compra", audio);
        shop.failed = Suono("failed", audio);

        GameObject camera = new GameObject("Main Camera");
        // The MainCamera tag is how Unity's Camera.main finds a camera.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<FollowBall>();
        camera.transform.position = new Vector3(0f, 1f, -7.2f);
        game.pivot = new GameObject("Pivot");
        game.pivot.transform.position = new Vector3(0f, 1f, 0f);
        game.pivotCloni = new GameObject("PivotCloni");
        game.pivotCloni.transform.position = new Vector3(0f, 1f, 0f);
        GameObject velocita = new GameObject("AumentaVelocita");
        velocita.AddComponent<AumentaVelocita>();
        // Listed in visibili, and as a root object its path is just "AumentaVelocita".
        velocita.transform.position = new Vector3(0f, 1f, 60f);
        visibili.Add(velocita);
        new GameObject("PortaleOnline").AddComponent<Portale>().transform.position = new Vector3(0f, 1f, -6f);

        GameObject cerchio = Host.Prefab("Cerchio");
        cerchio.AddComponent<ManageCerchioVortex>();
        // Starts at zero scale.
        cerchio.transform.localScale = new Vector3(0f, 0f, 0f);
        ManageSpawnVortex vortex = new GameObject("SpawnVortex").AddComponent<ManageSpawnVortex>();
        vortex.vortexSprite = new GameObject[] { cerchio };
        vortex.targetTime = 2f;
        new GameObject("Logo").AddComponent<RotateObject>().speedRotation = 1f;
        GameObject sfera = new GameObject("Sfera");
        sfera.AddComponent<SciFiRotation>().rotateVector = new Vector3(0f, 90f, 0f);
        sfera.transform.position = new Vector3(0f, 1f, 11f);
        // Vista skips clones whose names start with "Effetto", so this looping effect stays out of
        // the object counts.
        new GameObject("Loop").AddComponent<SciFiLoopScript>().chosenEffect = Host.Prefab("Effetto");
        GameObject cameraMenu = new GameObject("CameraMenu");
        cameraMenu.AddComponent<Camera>();
        cameraMenu.AddComponent<SIG_demo_FollowAgent>().agent = sfera.transform;
        cameraMenu.transform.position = new Vector3(0f, 3f, -10f);

        canvas = new GameObject("Canvas").AddComponent<Canvas>().transform;
        // As built, only Menu, its video button, AumentaVelocita and GameOverOnlineContainer are
        // active in the hierarchy among visibili; every other panel starts hidden.
        game.menu = Pannello("Menu", canvas, true);
        game.highScoreText = Testo("TopOffline", game.menu.transform);
        game.highScoreOnlineText = Testo("TopOnline", game.menu.transform);
        game.canvasPrimaVolta = Pannello("PrimaVolta", canvas, false);
        game.impostazioni = Pannello("Impostazioni", canvas, false);
        game.musicOn = Pannello("MusicOn", game.impostazioni.transform, true);
        game.musicOff = Pannello("MusicOff", game.impostazioni.transform, false);
        game.restorePurchase = Pannello("RestorePurchase", game.impostazioni.transform, false);
        game.info = Pannello("Info", canvas, false);
        game.app = Pannello("App", canvas, false);

        game.shop = Pannello("Shop", canvas, false);
        game.shopText = Testo("ShopText", game.shop.transform);
        shop.aggiornaMonete = Testo("MoneteShop", game.shop.transform);
        shop.bottoneBuy = new GameObject[12];
        shop.bottoneEquip = new GameObject[13];
        shop.checkEquip = new GameObject[13];
        // The loop runs 13 times (i = 0 to 12), and the buy button is made only for i below 12,
        // giving Compra0 to Compra11, Equipaggia0 to Equipaggia12 and Check0 to Check12.
        for (int i = 0; i < shop.bottoneEquip.Length; i++)
        {
            if (i < shop.bottoneBuy.Length)
            {
                shop.bottoneBuy[i] = Bottone("Compra" + i, game.shop.transform);
            }
            shop.bottoneEquip[i] = Bottone("Equipaggia" + i, game.shop.transform);
            shop.checkEquip[i] = Pannello("Check" + i, game.shop.transform, false);
        }
        shop.popUpNoMoney = Pannello("PopUpNoMoney", game.shop.transform, false);
        game.infoNoMoney = Testo("InfoNoMoney", shop.popUpNoMoney.transform);
        game.manoShop = Pannello("ManoShop", game.shop.transform, false);
        // A root object, while its countdown text lives under Shop and so shows only with the
        // shop.
        CheckOrarioBox orario = new GameObject("OrarioBaule").AddComponent<CheckOrarioBox>();
        orario.baule = baule;
        orario.textTempoMancante = Testo("TempoMancante", game.shop.transform);
        // The Ore text is made under TempoMancante and kept in no field.
        Testo("Ore", orario.textTempoMancante.transform);
        orario.apriBaule = Pannello("ApriBaule", game.shop.transform, false);

        VideoAds video = new GameObject("VideoAds").AddComponent<VideoAds>();
        video.adsVideo = Bottone("BottoneVideo", game.menu.transform);
        visibili.Add(video.adsVideo);
        video.wait = Testo("AttesaVideo", game.menu.transform);
        // The same Text instance is referenced by VideoAds and by ManageGame, so a change through
        // either shows once.
        game.textAdsHome = video.wait;

        game.gamePlay = Pannello("GamePlay", canvas, false);
        score.textScore = Testo("Score", game.gamePlay.transform);
        gameplay.textMonete = Testo("Monete", game.gamePlay.transform);
        score.speed = Testo("Speed", game.gamePlay.transform);
        // Made and then switched off, so Vista lists the speed text only once a script activates
        // it; the same holds for Oro and SpeedOnline.
        score.speed.gameObject.SetActive(false);
        score.oro = Testo("Oro", game.gamePlay.transform);
        score.oro.gameObject.SetActive(false);
        game.gameOver = Pannello("GameOver", game.gamePlay.transform, false);
        score.scoreGameover = Testo("ScoreGameover", game.gameOver.transform);
        score.gameOverHighScore = Testo("GameOverHighScore", game.gameOver.transform);
        AdsContinue continua = new GameObject("AdsContinue").AddComponent<AdsContinue>();
        continua.continueAds = Bottone("Continua", game.gameOver.transform);
        visibili.Add(continua.continueAds);
        // The wait text sits under GamePlay, not under the GameOver panel that holds the button,
        // so hiding GameOver alone leaves it in place.
        continua.wait = Testo("AttesaContinua", game.gamePlay.transform);
        game.adsContinue = continua.continueAds;
        game.textAdsContinue = continua.wait;

        game.online = Pannello("Online", canvas, false);
        connection.stelle = Testo("Stelle", game.online.transform);
        connection.trofei = Testo("Trofei", game.online.transform);
        game.connection = Pannello("Connessione", game.online.transform, false);
        game.closeInfoOnline = Pannello("InfoOnline", game.online.transform, false);
        game.infoOnlineText = Testo("InfoOnlineText", game.closeInfoOnline.transform);

        game.gameplayOnline = Pannello("GameplayOnline", canvas, false);
        Transform online = game.gameplayOnline.transform;
        scoreOnline.textScore = Testo("ScoreOnline", online);
        scoreOnline.speed = Testo("SpeedOnline", online);
        scoreOnline.speed.gameObject.SetActive(false);
        sync.player1Bot = Testo("P1Bot", online);
        sync.player2Bot = Testo("P2Bot", online);
        sync.player3Bot = Testo("P3Bot", online);
        sync.player4Bot = Testo("P4Bot", online);
        sync.youArePlayerNBot = Testo("YouAreBot", online);
        sync.player1VS = Testo("P1VS", online);
        sync.player2VS = Testo("P2VS", online);
        sync.youArePlayerNVS = Testo("YouAreVS", online);
        connection.canvasGameplay = game.gameplayOnline;
        connection.leaveOption = Pannello("LeaveOption", online, false);
        connection.pallinaOnline = pallinaOnline;
        connection.bot = bot;
        // Connection instantiates livelli[0] at the start of a match, which is LivelloOnline1.
        connection.livelli = livelliOnline;
        connection.sfondi = new GameObject[] { sfondoOnline };

        // The container itself is active from the start and is shown, while the panel inside it
        // starts hidden.
        GameObject contenitore = Pannello("GameOverOnlineContainer", canvas, true);
        game.gameOverOnline = Pannello("GameOverOnline", contenitore.transform, false);
        // These texts are kept in no field; scripts can reach them only by their place under
        // GameOverOnline.
        string[] finale = { "Titolo", "Home", "Riprova", "ScoreFinale", "Posizione", "TrofeiPresi", "Stelle", "Record", "TopOnlineFinale" };
        foreach (string nome in finale)
        {
            Testo(nome, game.gameOverOnline.transform);
        }

        game.scripts = scripts;
        game.scia = scia;
        game.mano = mano;
        game.palline = palline;
        game.livelli = livelli;
        game.sfondi = sfondi;
        game.portali = portali;
        // Index order is double ball, immunity, coin.
        game.powerUpeMonete = new GameObject[] { doppia, immunita, moneta };
        game.particles = new GameObject[] { esplosione };
        game.particlesOnline = new GameObject[] { esplosioneOnline };
        game.pallineBaule = pallineBaule;
        game.moneteBaule = moneteBaule;
    }

    GameObject Pallina(int n)
    {
        GameObject pallina = Host.Prefab("Palla" + n);
        pallina.tag = "Pallina";
        ManageBall ball = pallina.AddComponent<ManageBall>();
        // Every offline ball prefab gets the same speed 0.3 and rotation speed 18.
        ball.velocity = 0.3f;
        ball.velocityRotation = 18;
        Figlio("BlueGooMuzzleFlash", pallina.transform, false).AddComponent<ParticleSystem>();
        // Each ball carries an inactive Scudo child.
        Figlio("Scudo", pallina.transform, false);
        return pallina;
    }

    GameObject Livello(int n)
    {
        GameObject livello = Host.Prefab("Livello" + n);
        livello.tag = "Livelli";
        livello.AddComponent<ManageLivelli>();
        // Even levels (2, 4, 6, 8) get true and odd levels get false; every online level below
        // gets true.
        livello.AddComponent<LivelloRotation>().chooseModeRotation = n % 2 == 0;
        Figlio("Ostacolo", livello.transform, true).tag = "Ostacoli";
        Figlio("Traguardo", livello.transform, true).AddComponent<CollideTriggerLevel>();
        return livello;
    }

    GameObject LivelloOnline(int n)
    {
        GameObject livello = Host.Prefab("LivelloOnline" + n);
        livello.tag = "Livelli";
        livello.AddComponent<ManageLivelliOnline>();
        livello.AddComponent<LivelloRotationOnline>().chooseModeRotation = true;
        Figlio("Ostacolo", livello.transform, true).tag = "Ostacoli";
        GameObject nuovo = Figlio("NuovoLivello", livello.transform, true);
        nuovo.tag = "NuovoLivello";
        nuovo.AddComponent<CollideTriggerLevelOnline>();
        Figlio("PassaFakeBall", livello.transform, true).tag = "PassaFakeBall";
        return livello;
    }

    GameObject Esplosione(string nome)
    {
        GameObject esplosione = Host.Prefab(nome);
        esplosione.tag = "Particles";
        GameObject luce = Figlio("Luce", esplosione.transform, true);
        // The light is a child of the explosion, with intensity 2.
        luce.AddComponent<Light>().intensity = 2f;
        luce.AddComponent<SciFiLightFade>();
        return esplosione;
    }

    static GameObject Figlio(string nome, Transform padre, bool attivo)
    {
        GameObject figlio = new GameObject(nome);
        // The parent is set before SetActive, so an active child under an inactive panel is still
        // inactive in the hierarchy until the panel is shown.
        figlio.transform.parent = padre;
        figlio.SetActive(attivo);
        return figlio;
    }

    GameObject Pannello(string nome, Transform padre, bool attivo)
    {
        // Recorded in visibili whether it starts active or not, so panels hidden at build time
        // appear in Vista later when shown.
        GameObject pannello = Figlio(nome, padre, attivo);
        visibili.Add(pannello);
        return pannello;
    }

    static Text Testo(string nome, Transform padre)
    {
        // The text starts empty, so Vista lists it only after a script writes to it.
        return Figlio(nome, padre, true).AddComponent<Text>();
    }

    static GameObject Bottone(string nome, Transform padre)
    {
        GameObject bottone = Figlio(nome, padre, true);
        bottone.AddComponent<Button>();
        // Each button carries a child text named "Testo", giving paths such as
        // "Menu/BottoneVideo/Testo".
        Testo("Testo", bottone.transform);
        return bottone;
    }

    static AudioSource Suono(string nome, GameObject padre)
    {
        return Figlio(nome, padre.transform, true).AddComponent<AudioSource>();
    }
}
