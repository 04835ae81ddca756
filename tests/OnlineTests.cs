/*
 * Checks online play through PhotonNetwork and the Connection, sync and online-score singletons.
 * Going online waits for players and, if the player is still alone, fills the match with three
 * bots. The run moves faster than offline and spawns levels in turn, and the score sets speed and
 * spin. Bots swerve and explode on obstacles past a score. Dying ranks the player, changes
 * trophies and stars, and leaves the room. Online builds a running match for most tests, and
 * Finale reads the game-over texts by child index.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OnlineTests : Partita
{
    /// <summary>
    /// The online ball has its own tag; the lookup by it returns null once the ball is destroyed.
    /// </summary>
    static GameObject Pallina { get { return GameObject.FindGameObjectWithTag("Pallina1"); } }

    static ManageBallOnline Palla { get { return Pallina.GetComponent<ManageBallOnline>(); } }

    [Fact]
    public void GoingOnlineShowsTheStarsAndAloneStartsAMatchAgainstThreeBots()
    {
        game.English();
        control.starsOnline = 3;
        control.trophies = 40;

        game.OnlineButton();

        Assert.True(game.online.activeInHierarchy);
        Assert.False(game.menu.activeInHierarchy);
        Assert.Equal("3", Connection.connection.stelle.text);
        Assert.Equal("40", Connection.connection.trofei.text);
        // The room holds four: the player plus three others.
        Assert.Equal(4, PhotonNetwork.room.MaxPlayers);
        // Still alone after 320 frames, the match starts with three bots, each tagged PivotClone,
        // and fakePlayer 1 is saved to mark a bot match.
        Frames(320);
        Assert.False(game.online.activeInHierarchy);
        Assert.True(Connection.connection.canvasGameplay.activeInHierarchy);
        Assert.Equal("PallinaOnline(Clone)", Pallina.name);
        Assert.Same(Connection.connection.pallina, Pallina);
        Assert.Equal(3, Quanti("PivotClone"));
        Assert.Equal(25f, Assert.Single(GameObject.FindGameObjectsWithTag("Livelli")).transform.position.z);
        Assert.Equal("SfondoOnline(Clone)", Assert.Single(GameObject.FindGameObjectsWithTag("Sfondo")).name);
        Assert.Equal("P1: ", SincronizzazioneOnline.syncOnline.player1Bot.text);
        Assert.Equal("You are P:1", SincronizzazioneOnline.syncOnline.youArePlayerNBot.text);
        Assert.Equal(1, Salvato(s => s.fakePlayer));
    }

    [Fact]
    public void ASecondPlayerStartsAMatchAgainstPlayers()
    {
        game.English();
        game.OnlineButton();
        Frames(1);

        // A second player joining before the wait ends starts a match against players: no bots,
        // the VS labels shown and fakePlayer 0. Another 320 frames add no bots.
        PhotonNetwork.room.AddPlayer();
        Frames(1);

        Assert.Equal(0, Quanti("PivotClone"));
        Assert.NotNull(Pallina);
        Assert.True(SincronizzazioneOnline.syncOnline.player1VS.gameObject.activeInHierarchy);
        Assert.False(SincronizzazioneOnline.syncOnline.player1Bot.gameObject.activeInHierarchy);
        Assert.Equal(0, Salvato(s => s.fakePlayer));
        Frames(320);
        Assert.Equal(0, Quanti("PivotClone"));
    }

    [Fact]
    public void AFailedRandomJoinMakesARoomOnlyOnce()
    {
        PhotonNetwork.ConnectUsingSettings("1.0");
        // With this flag at 1, the failed random join must not leave the player in a room.
        Connection.connection.checknocreateroom = 1;

        Connection.connection.Attiva();

        Assert.False(PhotonNetwork.inRoom);
    }

    [Fact]
    public void TheOnlineRunMovesCameraAndPortalAndPlacesLevelsAndBackgrounds()
    {
        Online();
        float z = Pallina.transform.position.z;
        float camera = Camera.main.transform.position.z;
        float portale = GameObject.Find("PortaleOnline").transform.position.z;

        Frames(10);

        // Online speed is 0.4 per frame (4 over ten frames), and the camera and portal move with
        // the ball.
        Assert.Equal(z + 4f, Pallina.transform.position.z, 3);
        Assert.Equal(camera + 4f, Camera.main.transform.position.z, 3);
        Assert.Equal(portale + 4f, GameObject.Find("PortaleOnline").transform.position.z, 3);
        z = Pallina.transform.position.z;
        GameObject nuovo = GameObject.Find("NuovoLivello");
        Contatto("OnTriggerEnter", "Pallina1", "NuovoLivello");
        Contatto("OnTriggerEnter", "Pallina1", "SfondoOnline(Clone)");
        Frames(1);
        Assert.True(nuovo == null);
        // Online levels come 23 ahead of the ball, and the next background 40 ahead of the first
        // one at -2.3.
        Assert.Contains(GameObject.FindGameObjectsWithTag("Livelli"), l => l.transform.position.z == z + 23);
        Assert.Contains(GameObject.FindGameObjectsWithTag("Sfondo"), s => s.transform.position.z == -2.3f + 40);
        Contatto("OnTriggerEnter", "Pallina1", "PassaFakeBall");
        Assert.Equal(1, ManageScoreOnline.manageScoreOnline.score);
        Assert.Equal("1", ManageScoreOnline.manageScoreOnline.textScore.text);
        Frames(1);
        // The online best score updates on the following frame.
        Assert.Equal(1, control.highScoreOnline);
    }

    /// <summary>
    /// Rows give the level counter, the level expected next and its y. The counter picks level
    /// counter + 1, then advances mod 9, so 8 gives LivelloOnline1 and wraps to 0.
    /// </summary>
    [Theory]
    [InlineData(0, "LivelloOnline2(Clone)", 1f)]
    [InlineData(7, "LivelloOnline9(Clone)", 0.45f)]
    [InlineData(8, "LivelloOnline1(Clone)", 1f)]
    public void AgainstPlayersTheLevelsComeInTurn(int livello, string prossimo, float y)
    {
        Online();
        control.fakePlayer = 0;
        Connection.connection.livello = livello;
        float z = Pallina.transform.position.z;

        Contatto("OnTriggerEnter", "Pallina1", "NuovoLivello");

        GameObject nuovo = GameObject.FindGameObjectsWithTag("Livelli").Last();
        Assert.Equal(prossimo, nuovo.name);
        Posizione(0f, y, z + 23, nuovo);
        Assert.Equal((livello + 1) % 9, Connection.connection.livello);
    }

    /// <summary>
    /// Rows give the score, speed, spin and banner. Score 9 stays at the base 0.4 and 10 is the
    /// first step; the banners are English and the spin has no added offset.
    /// </summary>
    [Theory]
    [InlineData(9, 0.4f, 18, null)]
    [InlineData(10, 0.5f, 21, "SPEED X2")]
    [InlineData(25, 0.6f, 24, "SPEED X3")]
    [InlineData(40, 0.7f, 30, "SPEED X4")]
    [InlineData(55, 0.75f, 35, "SPEED X5")]
    [InlineData(70, 0.8f, 45, "SPEED X6")]
    [InlineData(85, 0.85f, 65, "SPEED MAX")]
    public void TheOnlineScoreSetsSpeedAndSpin(int score, float velocita, int giri, string avviso)
    {
        Online();

        ManageScoreOnline.manageScoreOnline.score = score;
        Frames(1);

        Assert.Equal(velocita, Palla.velocity);
        Assert.Equal(giri, Palla.velocityRotation);
        Assert.Equal(avviso != null, ManageScoreOnline.manageScoreOnline.speed.gameObject.activeInHierarchy);
        Assert.Equal(avviso ?? "", ManageScoreOnline.manageScoreOnline.speed.text);
    }

    [Fact]
    public void BotsSwerveKeepUpAndStopSwervingPastTheirMarker()
    {
        Online();
        GameObject bot = GameObject.FindGameObjectWithTag("PivotClone");
        float z = bot.transform.position.z;
        Quaternion giro = bot.transform.rotation;

        // Five frames move a bot 2 units, the same 0.4 per frame as the ball, while it turns.
        Frames(5);

        Assert.Equal(z + 2f, bot.transform.position.z, 3);
        Assert.NotEqual(giro, bot.transform.rotation);
        GameObject marcatore = GameObject.Find("PassaFakeBall");
        // A bot reaching the marker sets its flag and stops the level from choosing a rotation.
        // The player's ball passing the same marker clears the flag.
        Program.Tocca("OnTriggerEnter", bot.transform.GetChild(0).gameObject, marcatore);
        Assert.True(bot.GetComponent<PallinaMovementClone>().trovatoCollider);
        Assert.False(marcatore.transform.parent.GetComponent<LivelloRotationOnline>().chooseModeRotation);
        Contatto("OnTriggerEnter", "Pallina1", "PassaFakeBall");
        Assert.False(bot.GetComponent<PallinaMovementClone>().trovatoCollider);
    }

    /// <summary>
    /// At score 0 all three bots survive the obstacle; at 200 one explodes, leaving two bots and
    /// one explosion.
    /// </summary>
    [Theory]
    [InlineData(0, 3)]
    [InlineData(200, 2)]
    public void ABotExplodesOnAnObstacleOnlyPastItsScore(int score, int bot)
    {
        Online();
        ManageScoreOnline.manageScoreOnline.score = score;

        Contatto("OnCollisionEnter", "PallinaBot", "Ostacolo");
        Frames(1);

        Assert.Equal(bot, Quanti("PivotClone"));
        Assert.Equal(3 - bot, GameObject.FindGameObjectsWithTag("Particles").Count(p => p.name == "EsplosioneOnline(Clone)"));
    }

    [Fact]
    public void DyingOnlineRanksShowsTheGameOverLeavesTheRoomAndSaves()
    {
        Online();

        Contatto("OnCollisionEnter", "Pallina1", "Ostacolo");
        Frames(1);

        Assert.True(game.gameOverOnline.activeInHierarchy);
        // Children 3, 4 and 5 hold the score, rank and trophies. Coming last of four loses 10 to
        // 14 trophies.
        Assert.Equal("#4", Finale(4));
        Assert.InRange(control.trophies, -14, -10);
        Assert.Equal(control.trophies.ToString(), Finale(5));
        Assert.Equal("SCORE: 0", Finale(3));
        Assert.Null(Pallina);
        Assert.False(PhotonNetwork.inRoom);
        Assert.Equal(control.trophies, Salvato(s => s.trophies));
    }

    static string Finale(int figlio)
    {
        return game.gameOverOnline.transform.GetChild(figlio).GetComponent<UnityEngine.UI.Text>().text;
    }

    /// <summary>
    /// Rows give fakePlayer, bots kept, rank, trophy range and stars. Against bots the rank is the
    /// bots left plus one. With fakePlayer 0 the bots do not count, so the lone player in the room
    /// ranks first.
    /// </summary>
    [Theory]
    [InlineData(1, 2, "#3", -9, -5, 0)]
    [InlineData(1, 1, "#2", 10, 19, 1)]
    [InlineData(1, 0, "#1", 20, 31, 2)]
    [InlineData(0, 3, "#1", 20, 31, 1)]
    public void TheRankComesFromTheBotsLeftOrThePlayersInTheRoom(int fakePlayer, int rimasti, string posizione, int min, int max, int stelle)
    {
        Online();
        control.fakePlayer = fakePlayer;
        foreach (GameObject bot in GameObject.FindGameObjectsWithTag("PivotClone").Skip(rimasti))
        {
            UnityEngine.Object.Destroy(bot);
        }
        Frames(1);

        Contatto("OnCollisionEnter", "Pallina1", "Ostacolo");

        Assert.Equal(posizione, Finale(4));
        Assert.InRange(control.trophies, min, max);
        Assert.Equal(stelle, control.starsOnline);
    }

    [Fact]
    public void AgainstAnotherPlayerTheSecondLosesTrophies()
    {
        game.English();
        game.OnlineButton();
        PhotonNetwork.room.AddPlayer();
        Frames(2);

        Contatto("OnCollisionEnter", "Pallina1", "Ostacolo");

        // Second of two players ranks #2, loses 20 to 31 trophies and gets no stars.
        Assert.Equal("#2", Finale(4));
        Assert.InRange(control.trophies, -31, -20);
        Assert.Equal(0, control.starsOnline);
    }

    [Fact]
    public void AChatMessageShowsOnTheSendersLabel()
    {
        Online();

        // The index picks a fixed message (2 gives ops, 1 gives hi), written on the label matching
        // the sending player's number.
        SincronizzazioneOnline.syncOnline.MandaMessage(2);

        Assert.Equal("P1: ops ", SincronizzazioneOnline.syncOnline.player1Bot.text);
        // With the local player switched to number 3, the message lands on P3 and P2 stays blank.
        PhotonNetwork.player = new PhotonPlayer(3);
        SincronizzazioneOnline.syncOnline.MandaMessage(1);
        Assert.Equal("P3: hi ", SincronizzazioneOnline.syncOnline.player3Bot.text);
        Assert.Equal("P2: ", SincronizzazioneOnline.syncOnline.player2Bot.text);
    }

    [Fact]
    public void LeavingOnlineClearsTheMatchAndSaves()
    {
        Online();

        // Leaving disconnects, removes every online object and resets fakePlayer in the save.
        game.HomeOnline();
        Frames(1);

        Assert.False(PhotonNetwork.inRoom);
        Assert.False(PhotonNetwork.connected);
        Assert.True(game.menu.activeInHierarchy);
        Assert.False(game.online.activeInHierarchy);
        Assert.False(Connection.connection.canvasGameplay.activeInHierarchy);
        Assert.False(Connection.connection.enabled);
        Assert.Equal(0, Quanti("PivotClone") + Quanti("Livelli") + Quanti("Sfondo") + Quanti("Pallina1"));
        Assert.Equal(0, Salvato(s => s.fakePlayer));
    }

    [Fact]
    public void OnlineInfoFollowsModeAndLanguage()
    {
        game.Italiano();
        game.OnlineButton();

        // The argument picks the info text, 1 for friends and 0 for a random player, in the chosen
        // language.
        game.InfoOnline(1);

        Assert.True(game.closeInfoOnline.activeInHierarchy);
        Assert.StartsWith("Gioca  online  con  i  tuoi  amici", game.infoOnlineText.text);
        game.InfoOnline(0);
        Assert.StartsWith("Gioca  online  con  un  giocatore  casuale", game.infoOnlineText.text);
        game.CloseInfoOnline();
        Assert.False(game.closeInfoOnline.activeInHierarchy);
    }
}
