/*
 * Plays offline runs in the shared scene and checks them through found objects and saved data.
 * Play spawns the equipped ball, background, portal and first level, and each finish passed spawns
 * one level ahead, sometimes with a pickup. Pickups change coins, shield, clones and speed, the
 * score sets speed and spin, and an obstacle ends the run. Collisions are sent straight to the
 * handlers and time advances with Frames, so every assertion depends on the frame count. Ads, Home
 * and Retry are checked for what they clear, pay and restart.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class CorsaTests : Partita
{
    /// <summary>
    /// Looked up by tag on every read, so it follows whichever object holds the tag and is null
    /// once the ball is destroyed.
    /// </summary>
    static GameObject Pallina { get { return GameObject.FindGameObjectWithTag("Pallina"); } }

    /// <summary>
    /// The frame after Play lets objects spawned at start exist before a test searches for them.
    /// </summary>
    void Gioca()
    {
        game.English();
        game.Play();
        Frames(1);
    }

    [Fact]
    public void PlaySpawnsTheEquippedBallOnThePivotAndALevelAhead()
    {
        game.English();

        game.Play();

        Assert.Equal("Palla1(Clone)", game.pallina.name);
        Assert.Same(game.pivot.transform, game.pallina.transform.parent);
        // The ball sits 5 units behind the pivot in z, and the single first level is placed at z
        // 25.
        Posizione(0f, 0.45f, -5f, game.pallina);
        GameObject livello = Assert.Single(GameObject.FindGameObjectsWithTag("Livelli"));
        Assert.Equal(25f, livello.transform.position.z);
        Posizione(0f, 1f, -2.3f, Assert.Single(GameObject.FindGameObjectsWithTag("Sfondo")));
        Assert.Equal("Portale1(Clone)", Assert.Single(GameObject.FindGameObjectsWithTag("Portale")).name);
        Assert.True(game.gamePlay.activeInHierarchy);
        Assert.False(game.menu.activeInHierarchy);
        // Salvato reads the saved copy, so a count of 1 shows Play saved the field and did not
        // only change it.
        Assert.Equal(1, Salvato(s => s.countPlay));
    }

    [Fact]
    public void PlayKeepsOneEquippedBallAndTakesTheEquippedBackground()
    {
        game.English();
        // In these fields 2 marks the equipped skin and 1 an owned one, as the asserts below show.
        // Two skins are marked 2 on purpose.
        control.pallinaPrima = 1;
        control.pallinaTerza = 2;
        control.pallinaSesta = 2;
        control.sfondoPrimo = 1;
        control.sfondoTerzo = 2;

        game.Play();

        // Of the two balls marked 2, the third is spawned and the sixth is saved back as 1. The
        // portal follows the background number.
        Assert.Equal("Palla3(Clone)", Assert.Single(GameObject.FindGameObjectsWithTag("Pallina")).name);
        Assert.Equal(1, Salvato(s => s.pallinaSesta));
        Assert.Equal("Sfondo3(Clone)", Assert.Single(GameObject.FindGameObjectsWithTag("Sfondo")).name);
        Assert.Equal("Portale3(Clone)", Assert.Single(GameObject.FindGameObjectsWithTag("Portale")).name);
    }

    [Fact]
    public void TheRunGoesOnWithTheCameraTheTrailAndTurningLevelsThatExpire()
    {
        Gioca();
        float z = Pallina.transform.position.z;
        float camera = Camera.main.transform.position.z;
        GameObject livello = GameObject.FindGameObjectWithTag("Livelli");
        Quaternion giro = livello.transform.rotation;

        Frames(10);

        // Ten frames move ball and camera 3 units, which is 0.3 per frame at score zero, the
        // lowest speed in the score rows below.
        Assert.Equal(z + 3f, Pallina.transform.position.z, 3);
        Assert.Equal(camera + 3f, Camera.main.transform.position.z, 3);
        Assert.Contains(GameObject.FindGameObjectsWithTag("Particles"), p => p.name == "Scia(Clone)");
        Assert.NotEqual(giro.z, livello.transform.rotation.z);
        // After 600 more frames the first level, far behind the ball, must have been destroyed.
        Frames(600);
        Assert.True(livello == null);
    }

    [Fact]
    public void PassingALevelSpawnsTheNextOnce()
    {
        Gioca();
        GameObject traguardo = GameObject.Find("Traguardo");
        float z = Pallina.transform.position.z;

        // The same finish trigger reaches the ball twice, once through Contatto and once directly.
        // Only one new level may appear, for two in all.
        Contatto("OnTriggerEnter", "Pallina", "Traguardo");
        Program.Tocca("OnTriggerEnter", Pallina, traguardo);

        Assert.False(traguardo.activeInHierarchy);
        Assert.Equal(2, Quanti("Livelli"));
        // The new level is placed 14 ahead of the ball's z at the moment of passing.
        Assert.Contains(GameObject.FindGameObjectsWithTag("Livelli"), l => l.transform.position.z == z + 14);
        Assert.True(Salvato(s => s.isLevelFinisched));
    }

    [Fact]
    public void PickupsComeEighteenAheadAndNoSecondBallWhileOneIsThere()
    {
        Gioca();
        // With check2ball set a second ball counts as already in play, so no double-ball pickup
        // may spawn.
        game.check2ball = true;
        int visti = 0;

        for (int i = 0; i < 40; i++)
        {
            Frames(1);
            float z = Pallina.transform.position.z;
            Contatto("OnTriggerEnter", "Pallina", "Traguardo");
            // Pickups are picked out from the untagged objects by their components.
            GameObject[] pickup = GameObject.FindGameObjectsWithTag("Untagged").Where(o => o.GetComponent<Moneta>() || o.GetComponent<Immunita>() || o.GetComponent<DoublePallina>()).ToArray();
            // Only pickups new since the previous pass are checked, and each must be 18 ahead of
            // the ball at this pass.
            Assert.All(pickup.Skip(visti), p => Assert.Equal(z + 18, p.transform.position.z));
            Assert.DoesNotContain(pickup, p => p.GetComponent<DoublePallina>());
            visti = pickup.Length;
        }

        // 40 passes plus the starting level; none is old enough to expire within 40 frames.
        Assert.Equal(41, Quanti("Livelli"));
        Assert.InRange(visti, 5, 40);
    }

    [Fact]
    public void TheBallEnteringABackgroundSpawnsTheEquippedOneFortyAhead()
    {
        Gioca();
        // The first background is still marked 2 from first launch, so this gives two equipped
        // ones. At spawn time the first wins and the second is demoted to 1.
        control.sfondoSecondo = 2;
        control.Save();
        Frames(1);

        Contatto("OnTriggerEnter", "Pallina", "Sfondo1(Clone)");

        GameObject nuovo = Assert.Single(GameObject.FindGameObjectsWithTag("Sfondo"), s => s.transform.position.z > 0);
        Assert.Equal("Sfondo1(Clone)", nuovo.name);
        // 37.7 is the starting background's z of -2.3 plus 40.
        Posizione(0f, 1f, 37.7f, nuovo);
        Assert.Equal(1, control.sfondoSecondo);
    }

    [Fact]
    public void OnlyTheBallTakesACoinWhichIsSaved()
    {
        Gioca();
        GameObject moneta = UnityEngine.Object.Instantiate(game.powerUpeMonete[2], new Vector3(0f, 1f, 10f), Quaternion.identity);
        Frames(1);
        // Retagging makes the collision come from something that is not the ball, which must not
        // pay a coin.
        Pallina.tag = "PallinaClone";
        Program.Tocca("OnCollisionEnter", game.pallina, moneta);
        Assert.Equal(0, control.monete);
        game.pallina.tag = "Pallina";

        Program.Tocca("OnCollisionEnter", game.pallina, moneta);
        // The frame lets the coin's destruction take effect before it is checked for null.
        Frames(1);

        Assert.Equal(1, control.monete);
        Assert.Equal("1", ManageGameplay.manageGamePlay.textMonete.text);
        Assert.Equal(1, Salvato(s => s.monete));
        Assert.True(moneta == null);
    }

    [Fact]
    public void TheShieldIsOnForFourSeconds()
    {
        Gioca();
        GameObject immunita = UnityEngine.Object.Instantiate(game.powerUpeMonete[1], new Vector3(0f, 1f, 10f), Quaternion.identity);

        Program.Tocca("OnCollisionEnter", Pallina, immunita);
        Frames(1);

        Assert.True(game.scudo.gameObject.activeInHierarchy);
        Assert.True(immunita == null);
        // The shield is still on after 236 frames and off by 246, so the four seconds in the
        // test's name end between the two.
        Frames(235);
        Assert.True(game.scudo.gameObject.activeInHierarchy);
        Frames(10);
        Assert.False(game.scudo.gameObject.activeInHierarchy);
    }

    [Fact]
    public void TheDoubleBallPickupAddsABallOfTheEquippedSkinOnTheClonePivot()
    {
        control.pallinaPrima = 1;
        control.pallinaTerza = 2;
        control.Save();
        Gioca();
        GameObject doppia = UnityEngine.Object.Instantiate(game.powerUpeMonete[0], new Vector3(0f, 1f, 10f), Quaternion.identity);
        Frames(1);
        // Turning the pivot moves the ball off the vertical, so the mirrored clone position
        // checked below is not trivial.
        game.pivot.transform.rotation = Quaternion.Euler(0f, 0f, 90f);

        Program.Tocca("OnCollisionEnter", Pallina, doppia);

        GameObject clone = Assert.Single(GameObject.FindGameObjectsWithTag("PallinaClone"));
        Assert.Equal("Palla3(Clone)", clone.name);
        Assert.Same(game.pivotCloni.transform, clone.transform.parent);
        Vector3 centro = game.pivot.transform.position;
        Vector3 palla = Pallina.transform.position;
        // The clone is the ball reflected through the pivot centre in x and y, at the same z.
        Posizione(2 * centro.x - palla.x, 2 * centro.y - palla.y, palla.z, clone);
        Assert.True(game.check2ball);
    }

    [Fact]
    public void TheDoubleBallTakesTheFirstEquippedSkinAndDemotesTheOthers()
    {
        Gioca();
        GameObject doppia = UnityEngine.Object.Instantiate(game.powerUpeMonete[0], new Vector3(0f, 1f, 10f), Quaternion.identity);
        Frames(1);
        // These are set after the pickup spawned, so the skin is chosen when it is collected. The
        // second ball is the first one marked 2, and the fifth is demoted to 1.
        control.pallinaPrima = 1;
        control.pallinaSeconda = 2;
        control.pallinaQuinta = 2;

        Program.Tocca("OnCollisionEnter", Pallina, doppia);

        Assert.Equal("Palla2(Clone)", Assert.Single(GameObject.FindGameObjectsWithTag("PallinaClone")).name);
        Assert.Equal(1, control.pallinaQuinta);
    }

    [Fact]
    public void TheSpeedPickupSetsItsCountdownAndGoes()
    {
        Gioca();

        Contatto("OnCollisionEnter", "Pallina", "AumentaVelocita");
        Frames(1);

        Assert.True(game.startAumentaVelocita);
        Assert.Equal(3f, game.countdownAumentaVelocità);
        Assert.Null(GameObject.Find("AumentaVelocita"));
    }

    /// <summary>
    /// Rows give the score, language index, expected speed, expected spin before the 2 added below,
    /// and the banner text, or null for none. Score 19 stays at base speed, while 20 is the first
    /// step.
    /// </summary>
    [Theory]
    [InlineData(19, 0, 0.3f, 18, null)]
    [InlineData(20, 0, 0.4f, 21, "SPEED X2")]
    [InlineData(20, 1, 0.4f, 21, "VELOCITA X2")]
    [InlineData(50, 2, 0.5f, 24, "VELOCIDAD X3")]
    [InlineData(80, 3, 0.6f, 27, "速度 X4")]
    [InlineData(100, 0, 0.625f, 35, "SPEED X5")]
    [InlineData(120, 0, 0.65f, 45, "SPEED X6")]
    [InlineData(150, 0, 0.7f, 55, "SPEED MAX")]
    public void TheScoreSetsSpeedAndSpinOfBallAndClonesAndTheBestScore(int score, int lingua, float velocita, int giri, string avviso)
    {
        Gioca();
        Contatto("OnTriggerEnter", "Pallina", "Traguardo");
        Assert.Equal(1, ManageScore.manageScore.score);
        Assert.Equal("1", ManageScore.manageScore.textScore.text);
        Assert.True(game.suonoPassa.isPlaying);
        control.linguaScelta = lingua;
        // With countOro at 2, every expected spin is 2 above the row's value.
        game.countOro = 2;
        GameObject clone = UnityEngine.Object.Instantiate(game.palline[0]);
        // Retagged as a clone, so the same speed and spin must reach it too.
        clone.tag = "PallinaClone";
        Frames(1);

        // Setting the score directly skips playing up to it. One frame lets the ball, the clone
        // and the banner react.
        ManageScore.manageScore.score = score;
        Frames(1);

        Assert.Equal(velocita, ManageBall.manageBall.velocity);
        Assert.Equal(giri + 2, ManageBall.manageBall.velocityRotation);
        Assert.Equal(velocita, clone.GetComponent<ManageBall>().velocity);
        Assert.Equal(giri + 2, clone.GetComponent<ManageBall>().velocityRotation);
        Assert.Equal(avviso != null, ManageScore.manageScore.speed.gameObject.activeInHierarchy);
        Assert.Equal(avviso ?? "", ManageScore.manageScore.speed.text);
        Assert.Equal(avviso != null, game.velocity.isPlaying);
        // The best score follows the current score within the same frame.
        Assert.Equal(score, control.highScore);
    }

    [Fact]
    public void AnObstacleEndsTheRunUnlessShieldedAndACloneDiesAlone()
    {
        Gioca();
        Contatto("OnTriggerEnter", "Pallina", "Traguardo");
        GameObject ostacolo = GameObject.Find("Ostacolo");
        GameObject clone = UnityEngine.Object.Instantiate(game.palline[0]);
        clone.tag = "PallinaClone";
        // Collecting the shield first lets the ball survive the obstacle hit that comes right
        // after.
        Program.Tocca("OnCollisionEnter", Pallina, UnityEngine.Object.Instantiate(game.powerUpeMonete[1]));
        Program.Tocca("OnCollisionEnter", Pallina, ostacolo);
        Assert.NotNull(Pallina);
        // 241 frames outlast the shield, so later hits count.
        Frames(241);

        Program.Tocca("OnCollisionEnter", clone, ostacolo);
        Frames(1);
        // A clone hitting the obstacle is destroyed without ending the run.
        Assert.True(clone == null);
        Assert.False(game.isDie);
        Assert.False(game.gameOver.activeInHierarchy);
        GameObject pallina = Pallina;
        Program.Tocca("OnCollisionEnter", pallina, ostacolo);
        Frames(1);

        Assert.True(pallina == null);
        Assert.True(game.isDie);
        Assert.Equal(1, ManageScore.manageScore.scoreAtGameover);
        Assert.True(game.gameOver.activeInHierarchy);
        Assert.True(game.gameOverSound.isPlaying);
        GameObject[] esplosioni = GameObject.FindGameObjectsWithTag("Particles").Where(p => p.name == "Esplosione(Clone)").ToArray();
        // One explosion comes from the clone and one from the ball, both at the obstacle's
        // position.
        Assert.Equal(2, esplosioni.Length);
        Assert.All(esplosioni, e => Assert.Equal(ostacolo.transform.position, e.transform.position));
        Assert.Equal("1", ManageScore.manageScore.scoreGameover.text);
        Assert.Equal("1", ManageScore.manageScore.gameOverHighScore.text);

        game.Retry();
        Frames(1);
        // After Retry the ball dies at once, so the score shown is 0 while the best stays 1.
        Program.Tocca("OnCollisionEnter", Pallina, GameObject.Find("Ostacolo"));

        Assert.Equal("0", ManageScore.manageScore.scoreGameover.text);
        Assert.Equal("1", ManageScore.manageScore.gameOverHighScore.text);
    }

    [Fact]
    public void AFinishedAdGivesFiveCoinsAndTheRunGoesOnFromItsScore()
    {
        Gioca();
        AdsContinue ads = GameObject.Find("AdsContinue").GetComponent<AdsContinue>();
        // The continued run resumes from the score at game over.
        ManageScore.manageScore.scoreAtGameover = 33;
        GameObject livello = GameObject.FindGameObjectWithTag("Livelli");

        // The continue button is hidden and the loading text shown before the ad plays.
        ads.DisattivaContinua();
        Assert.False(ads.continueAds.activeInHierarchy);
        Assert.Equal("Loading...", ads.wait.text);
        ads.ShowRewardedAd();
        Frames(1);

        Assert.Equal(5, Salvato(s => s.monete));
        Assert.Equal(1, control.continueAds);
        Assert.Equal("", ads.wait.text);
        Assert.Equal(33, ManageScore.manageScore.score);
        // Continuing replaces the old level with a fresh one at 25.
        Assert.True(livello == null);
        Assert.Equal(25f, Assert.Single(GameObject.FindGameObjectsWithTag("Livelli")).transform.position.z);
        Assert.False(game.gameOver.activeInHierarchy);
    }

    /// <summary>
    /// Rows give whether an ad is ready, its result, the bloccaAds flag, and the expected coins and
    /// Italian wait text. A skipped ad clears the text without paying, while a failed or unready ad
    /// leaves it. With bloccaAds at 1, the 5 coins come even when no ad is ready.
    /// </summary>
    [Theory]
    [InlineData(true, ShowResult.Skipped, 0, 0, "")]
    [InlineData(true, ShowResult.Failed, 0, 0, "Caricamento...")]
    [InlineData(false, ShowResult.Finished, 0, 0, "Caricamento...")]
    [InlineData(false, ShowResult.Finished, 1, 5, "")]
    public void WithoutAFinishedAdThereIsNoRewardUnlessAdsAreBlocked(bool pronto, ShowResult risultato, int bloccaAds, int monete, string attesa)
    {
        Gioca();
        AdsContinue ads = GameObject.Find("AdsContinue").GetComponent<AdsContinue>();
        control.linguaScelta = 1;
        control.bloccaAds = bloccaAds;
        // These Advertisement fields set the readiness and outcome that ShowRewardedAd sees.
        Advertisement.ready = pronto;
        Advertisement.result = risultato;

        ads.DisattivaContinua();
        ads.ShowRewardedAd();

        Assert.Equal(monete, control.monete);
        Assert.Equal(attesa, ads.wait.text);
        Assert.Equal(monete.ToString(), ManageGameplay.manageGamePlay.textMonete.text);
    }

    [Fact]
    public void HomeClearsTheRunAndRetryStartsAnother()
    {
        Gioca();
        Contatto("OnTriggerEnter", "Pallina", "Traguardo");

        game.Home();
        Frames(1);

        // Home removes every level, background and portal and disables scoring, without counting a
        // new play.
        Assert.Equal(0, Quanti("Livelli"));
        Assert.Equal(0, Quanti("Sfondo"));
        Assert.Equal(0, Quanti("Portale"));
        Assert.True(game.menu.activeInHierarchy);
        Assert.False(game.gamePlay.activeInHierarchy);
        Assert.False(game.GetComponent<ManageScore>().enabled);
        Assert.Equal(1, Salvato(s => s.countPlay));

        game.Retry();
        Frames(1);

        Assert.Equal(25f, Assert.Single(GameObject.FindGameObjectsWithTag("Livelli")).transform.position.z);
        Assert.True(game.gamePlay.activeInHierarchy);
        Assert.True(game.GetComponent<ManageScore>().enabled);
        // Retry counts as a new play, and the count is saved.
        Assert.Equal(2, Salvato(s => s.countPlay));
    }
}
