/*
 * Drives the shared test scene through two side features. The first is the score submit, which
 * leaves the player signed in and makes both leaderboard calls print the saved values. The second
 * is the menu decorations, which over simulated frames turn the sphere and logo, replace effects,
 * grow and remove the circle, and keep the menu camera aimed at the sphere.
 */
using System;
using UnityEngine;
using Xunit;

public class AltroTests : Partita
{
    [Fact]
    public void GameCenterSignsInAndShowsTheReportedScores()
    {
        GameCenterVortex gameCenter = game.GetComponent<GameCenterVortex>();
        control.highScore = 40;
        control.trophies = 12;
        control.highScoreOnline = 9;

        gameCenter.ScoreSubmit();

        Assert.True(GameCenterManager.IsPlayerAuthenticated);
        // Each leaderboard call's captured output ends with the value set on control above: 40 for
        // the best score and 12 for trophies.
        Assert.EndsWith(": 40)", Uscita(gameCenter.ShowLeaderBoards).Trim());
        Assert.EndsWith(": 12)", Uscita(gameCenter.ShowLeaderBoardsTrofei).Trim());
    }

    [Fact]
    public void EffectsSpawnGrowTurnFadeLoopAndLook()
    {
        GameObject sfera = GameObject.Find("Sfera");
        GameObject logo = GameObject.Find("Logo");
        GameObject effetto = GameObject.Find("Effetto(Clone)");
        GameObject luce = UnityEngine.Object.Instantiate(game.particles[0]).transform.GetChild(0).gameObject;

        Vector3 prima = sfera.transform.rotation * new Vector3(0f, 0f, 1f);

        Frames(60);
        Vector3 dopo = sfera.transform.rotation * new Vector3(0f, 0f, 1f);
        // For unit forward vectors the xz dot product is the cosine of the turn, so a value near
        // zero means ninety degrees.
        Assert.True(Math.Abs(prima.x * dopo.x + prima.z * dopo.z) < 1e-3, "a quarter turn a second");
        Frames(61);

        Assert.NotEqual(Quaternion.identity, logo.transform.rotation);
        Assert.True(luce == null);
        Assert.True(effetto == null);
        Assert.NotNull(GameObject.Find("Effetto(Clone)"));
        GameObject cerchio = GameObject.Find("Cerchio(Clone)");
        Posizione(0f, 1f, 11f, cerchio);
        Assert.InRange(cerchio.transform.localScale.x, 0f, 0.01f);
        Frames(60);
        Assert.Equal(0.3f, cerchio.transform.localScale.x, 2);
        // One frame of growth (0.3 per 60 frames, about 0.005) lifts this scale past 21, where the
        // circle must be gone.
        cerchio.transform.localScale = new Vector3(20.999f, 1f, 1f);
        Frames(1);
        Assert.True(cerchio == null);
        Transform camera = GameObject.Find("CameraMenu").transform;
        Vector3 guarda = camera.rotation * new Vector3(0f, 0f, 1f);
        Vector3 verso = sfera.transform.position - camera.position;
        Assert.True(Math.Abs(guarda.y * verso.z - guarda.z * verso.y) < 1e-3 && Math.Abs(guarda.x) < 1e-3);
    }
}
