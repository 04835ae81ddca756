/*
 * Checks the shop on the shared scene. It covers buying at the exact price, equipping only owned
 * items with the check marks following, and the no-money pop-up. It also covers the timed chest,
 * which gives a ball or coins and counts the hours left across midnight, and the hourly video
 * reward.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class NegozioTests : Partita
{
    static ManageShop shop { get { return ManageShop.manageShop; } }

    /// <summary>
    /// Saves the coins before opening so the shop reads them, then lets one frame pass for it to
    /// set up its buttons.
    /// </summary>
    void Negozio(int monete)
    {
        game.English();
        control.monete = monete;
        control.Save();
        game.Shop();
        Frames(1);
    }

    [Fact]
    public void TheShopSellsAtTheExactPriceEquipsAndCloses()
    {
        Negozio(10);
        Assert.True(game.shop.activeInHierarchy);
        Assert.False(game.menu.activeInHierarchy);
        Assert.Equal("SHOP", game.shopText.text);
        Assert.Equal("10", shop.bottoneBuy[0].GetComponentInChildren<Text>().text);
        Assert.Equal("EQUIP", shop.bottoneEquip[1].GetComponentInChildren<Text>().text);
        Assert.True(shop.checkEquip[0].activeInHierarchy);

        // Exact fit: 10 coins buy item 2 and leave 0.
        shop.Compra(2);
        Assert.Equal(0, control.monete);
        Assert.Equal(1, control.pallinaSeconda);
        Assert.False(shop.bottoneBuy[0].activeInHierarchy);
        Assert.True(game.compraSound.isPlaying);

        // Equipping item 2 marks it 2 and demotes the first ball to 1, moving the check mark from
        // index 0 to 1.
        shop.Equipaggia(2);
        Assert.Equal(2, control.pallinaSeconda);
        Assert.Equal(1, control.pallinaPrima);
        Assert.True(shop.checkEquip[1].activeInHierarchy);
        Assert.False(shop.checkEquip[0].activeInHierarchy);

        control.monete = 220;
        // 220 coins exactly buy background 2, whose check mark is at 10, next to the first
        // background's at 9.
        shop.CompraSfondi(2);
        shop.EquipaggiaSfondo(2);
        Assert.Equal(0, control.monete);
        Assert.Equal(2, control.sfondoSecondo);
        Assert.Equal(1, control.sfondoPrimo);
        Assert.True(shop.checkEquip[10].activeInHierarchy);
        Assert.False(shop.checkEquip[9].activeInHierarchy);

        control.monete = 1250;
        // Buy and check indexes do not follow one offset: item 2 uses buy 0 and check 1, item 10
        // uses buy 11 and check 12.
        shop.Compra(10);
        Assert.False(shop.bottoneBuy[11].activeInHierarchy);
        shop.Equipaggia(10);
        Assert.True(shop.checkEquip[12].activeInHierarchy);
        Assert.False(shop.checkEquip[1].activeInHierarchy);
        // Equipping item 2 again clears item 10's mark.
        shop.Equipaggia(2);
        Assert.False(shop.checkEquip[12].activeInHierarchy);

        game.ChiudiShop();
        Assert.False(game.shop.activeInHierarchy);
        Assert.True(game.menu.activeInHierarchy);
        Assert.False(shop.enabled);
        Assert.Equal(2, Salvato(s => s.pallinaSeconda));
    }

    [Fact]
    public void OneCoinShortShowsTheNoMoneyPopUpAndChangesNothing()
    {
        Negozio(29);

        // Item 3 costs one coin more than the 29 held, so nothing changes apart from the pop-up
        // and the failure sound.
        shop.Compra(3);

        Assert.Equal(29, control.monete);
        Assert.Equal(0, control.pallinaTerza);
        Assert.True(shop.popUpNoMoney.activeInHierarchy);
        Assert.True(shop.failed.isPlaying);
        game.ClosePopUpNoMoney();
        Assert.False(shop.popUpNoMoney.activeInHierarchy);
    }

    [Fact]
    public void ABallNotOwnedCannotBeEquipped()
    {
        Negozio(0);

        // Neither item is owned, so the first ball and background stay equipped at 2.
        shop.Equipaggia(4);
        shop.EquipaggiaSfondo(3);

        Assert.Equal(2, control.pallinaPrima);
        Assert.Equal(0, control.pallinaQuarta);
        Assert.Equal(2, control.sfondoPrimo);
        Assert.Equal(0, control.sfondoTerzo);
    }

    [Fact]
    public void TheChestStartsItsWaitAndGivesABallOrCoins()
    {
        Negozio(0);
        int ora = DateTime.Now.Hour;

        CheckOrarioBox.check.ClickBottoneShop();
        Frames(1);

        // The wait ends four hours from now on a 24-hour clock; for example, hour 22 becomes 2.
        Assert.Equal((ora + 4) % 24, control.orarioBox);
        Assert.False(game.shop.activeInHierarchy);
        Assert.Equal(1, Quanti("Baule"));
        int sbloccate = new[] { control.pallinaSeconda, control.pallinaTerza, control.pallinaQuarta, control.pallinaQuinta, control.pallinaSesta, control.pallinaSettima, control.pallinaOttava, control.pallinaNona }.Sum();
        // Exactly one outcome: a single new ball or some coins, never both and never neither.
        Assert.True(sbloccate == 1 ^ control.monete > 0);
        // After 480 frames the chest is gone, the shop is back, and the open button shows with 4H
        // left.
        Frames(480);
        Assert.Equal(0, Quanti("Baule"));
        Assert.True(game.shop.activeInHierarchy);
        Assert.True(CheckOrarioBox.check.apriBaule.activeInHierarchy);
        Assert.Equal("4H", CheckOrarioBox.check.textTempoMancante.transform.GetChild(0).GetComponent<Text>().text);
    }

    [Fact]
    public void AnOwnedBallInTheChestBecomesTenToTwentyCoins()
    {
        // Every ball is owned, so the chest can only pay coins, 10 to 20.
        control.pallinaSeconda = control.pallinaTerza = control.pallinaQuarta = control.pallinaQuinta = 1;
        control.pallinaSesta = control.pallinaSettima = control.pallinaOttava = control.pallinaNona = 1;
        Negozio(0);

        CheckOrarioBox.check.ClickBottoneShop();
        Frames(230);

        Assert.InRange(control.monete, 10, 20);
        Text premio = GameObject.Find("MoneteBaule(Clone)").GetComponentInChildren<Text>();
        Assert.Equal("+" + control.monete, premio.text);
    }

    [Fact]
    public void AnOpeningPastMidnightWrapsTheHourAndCountsPastMidnight()
    {
        Negozio(0);
        // An hour of 26 on tomorrow's day is wrapped to 2, and the hours left count through
        // midnight. At hour 22 that is 24 - 22 + 2 = 4H.
        control.orarioBox = 26;
        control.giorno = DateTime.Now.AddDays(1).Day;

        UnityEngine.Object.Instantiate(CheckOrarioBox.check.baule);
        Frames(1);

        Assert.Equal(2, control.orarioBox);
        Assert.Equal(24 - DateTime.Now.Hour + 2 + "H", CheckOrarioBox.check.textTempoMancante.transform.GetChild(0).GetComponent<Text>().text);
    }

    [Fact]
    public void DuringTheWaitAFinishedAdOpensAChestAndKeepsTheWait()
    {
        Negozio(0);
        CheckOrarioBox.check.ClickBottoneShop();
        Frames(500);
        int orario = control.orarioBox;

        // A second click during the wait opens a chest again but leaves the saved wait hour alone.
        CheckOrarioBox.check.ClickBottoneShop();

        Assert.Equal(1, Quanti("Baule"));
        Assert.False(game.shop.activeInHierarchy);
        Assert.Equal(orario, control.orarioBox);
        Assert.Equal(0, CheckOrarioBox.check.i);
    }

    [Fact]
    public void TheVideoPaysTwentyCoinsOnceAnHour()
    {
        game.English();
        VideoAds video = GameObject.Find("VideoAds").GetComponent<VideoAds>();
        // Set twelve hours away from now, so the once-an-hour check passes.
        control.oraAds = (DateTime.Now.Hour + 12) % 24;

        video.ProntoAds();
        Assert.True(video.adsVideo.activeInHierarchy);
        video.DisattivaVideo();
        Assert.False(video.adsVideo.activeInHierarchy);
        Assert.Equal("Loading...", video.wait.text);
        video.ShowRewardedAd();

        // 20 coins are saved together with the current hour, which makes the next ProntoAds call
        // hide the button.
        Assert.Equal(20, Salvato(s => s.monete));
        Assert.Equal(DateTime.Now.Hour, Salvato(s => s.oraAds));
        Assert.Equal("", video.wait.text);
        video.ProntoAds();
        Assert.False(video.adsVideo.activeInHierarchy);
    }

    [Fact]
    public void ASkippedVideoPaysNothingAndTheWaitTextFollowsTheLanguage()
    {
        game.Spagnolo();
        VideoAds video = GameObject.Find("VideoAds").GetComponent<VideoAds>();
        // A skipped result pays nothing, yet the wait text is still cleared afterward.
        Advertisement.result = ShowResult.Skipped;

        video.DisattivaVideo();
        Assert.Equal("Cargando...", video.wait.text);
        video.ShowRewardedAd();

        Assert.Equal(0, control.monete);
        Assert.Equal("", video.wait.text);
    }
}
