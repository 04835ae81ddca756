/*
 * Checks the menu flow on the shared scene. First launch asks for a language and marks the first
 * ball and background as equipped, and the language buttons set the saved language and the
 * best-score labels. The settings, info and app-list panels swap places with the menu. The store
 * link buttons print one line each on phone platforms and nothing elsewhere.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Partita
{
    [Fact]
    public void FirstLaunchAsksTheLanguageAndEquipsTheFirstBallAndBackground()
    {
        Assert.True(game.canvasPrimaVolta.activeInHierarchy);
        Assert.False(game.menu.activeInHierarchy);
        // 2 marks an equipped item here, as in the run tests.
        Assert.Equal(2, Salvato(s => s.pallinaPrima));
        Assert.Equal(2, Salvato(s => s.sfondoPrimo));

        game.Italiano();

        Assert.Equal(1, Salvato(s => s.linguaScelta));
        Assert.True(game.menu.activeInHierarchy);
        Assert.False(game.canvasPrimaVolta.activeInHierarchy);
        // Italian keeps the TOP label; only Chinese has its own, as the next test shows.
        Assert.Equal("TOP:0", game.highScoreText.text);
    }

    [Fact]
    public void ChineseHasItsOwnTopLabel()
    {
        control.highScore = 5;

        game.Cinese();

        Assert.Equal("高分:5", game.highScoreText.text);
    }

    [Fact]
    public void AReturningPlayerGetsTheMenuWithBothBestScores()
    {
        // A play count above zero with a saved language marks a returning player, so after Carica
        // the language canvas must stay hidden.
        control.countPlay = 3;
        control.linguaScelta = 3;
        control.highScore = 12;
        control.highScoreOnline = 7;
        control.Save();

        Carica();

        Assert.True(game.menu.activeInHierarchy);
        Assert.False(game.canvasPrimaVolta.activeInHierarchy);
        Assert.Equal("高分:12", game.highScoreText.text);
        Assert.Equal("高分:7", game.highScoreOnlineText.text);
    }

    [Fact]
    public void SettingsInfoAppListMusicAndRestorePanelOpenAndClose()
    {
        game.English();
        game.Impostazioni();
        Assert.True(game.impostazioni.activeInHierarchy);
        Assert.False(game.menu.activeInHierarchy);

        // Music toggles the global volume between 0 and 1 and swaps the two icons.
        game.Music();
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(game.musicOff.activeInHierarchy);
        Assert.False(game.musicOn.activeInHierarchy);
        game.Music();
        Assert.Equal(1f, AudioListener.volume);
        Assert.True(game.musicOn.activeInHierarchy);

        game.RestorePurchases();
        Assert.True(game.restorePurchase.activeInHierarchy);
        game.RestorePurchases();
        Assert.False(game.restorePurchase.activeInHierarchy);

        // Closing settings saves, so the coins set here reach the saved copy.
        control.monete = 3;
        game.ChiudiImpostazioni();
        Assert.True(game.menu.activeInHierarchy);
        Assert.False(game.impostazioni.activeInHierarchy);
        Assert.Equal(3, Salvato(s => s.monete));

        game.OpenInfo();
        Assert.True(game.info.activeInHierarchy);
        Assert.False(game.menu.activeInHierarchy);
        game.CloseInfo();
        game.OpenAppList();
        Assert.True(game.app.activeInHierarchy);
        game.CLoseAppList();
        Assert.False(game.app.activeInHierarchy);
        Assert.False(game.info.activeInHierarchy);
        Assert.True(game.menu.activeInHierarchy);
    }

    /// <summary>
    /// The two phone rows expect every line to begin with that store's prefix; any other platform
    /// expects no output.
    /// </summary>
    [Theory]
    [InlineData(RuntimePlatform.Android, "(opens https://play.google.com/store/apps/details?id=")]
    [InlineData(RuntimePlatform.IPhonePlayer, "(opens https://itunes.apple.com/")]
    [InlineData(RuntimePlatform.LinuxPlayer, "")]
    public void StoreLinksOpenTheStoreOfThePhone(RuntimePlatform platform, string inizio)
    {
        Application.platform = platform;

        string uscita = Uscita(() =>
        {
            game.OpenLinkSnakeBalls();
            game.OpenLinkUpsideDown();
            game.OpenLinkColorBall();
            game.OpenLinkGloballs();
            game.OpenLinkCircleTris();
            game.OpenLinkSpaceTwist();
        });

        string[] righe = uscita.Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
        // Six buttons give one line each when the platform has a store.
        Assert.Equal(inizio == "" ? 0 : 6, righe.Length);
        Assert.All(righe, riga => Assert.StartsWith(inizio, riga));
    }
}
