/*
 * Builds a shop screen with a chosen coin balance and checks the coin display, buying coins, the
 * two upgrades, unlocking all levels, the free-coin links, offers, rewarded video and the debug
 * reset. The Shop helper writes the balance before Bare builds the scene, then runs one frame so
 * the digit displays are drawn before asserts. Service objects keep what they were asked for in
 * their asked lists, which the tests compare.
 */
using UnityEngine;
using Xunit;

// Jobs 17-23: coins, purchases, upgrades and the service stand-ins.
public class ShopTests : GameTest
{
    /// <summary>
    /// Calling Shop again rebuilds the scene with a new balance, so a test can check what stays in
    /// preferences between builds.
    /// </summary>
    private static void Shop(int coins)
    {
        EncryptedPlayerPrefs.SetInt("_ZEDS_", coins);
        Bare(() =>
        {
            Find("Managers").AddComponent<dialogUpgrades>();
            Scenes.SpriteDigits("DigitsYouHave1", 0, 4);
            Scenes.SpriteDigits("DigitsYouHave2", 2, 4);
            Scenes.SpriteDigits("coins", 4, 4).AddComponent<drawCoins>();
            Scenes.Button<onClick_Upgrade1>("upgrade1", -6, 0);
            Scenes.Button<onClick_Upgrade2>("upgrade2", -4, 0);
            Scenes.Button<onClick_Upgrade3>("unlockAll", -2, 0);
            Scenes.Button<freeCoins>("like", 0, 0).GetComponent<freeCoins>().Like = true;
            Scenes.Button<freeCoins>("review", 2, 0).GetComponent<freeCoins>().LeaveReview = true;
            Scenes.Button<onClick_buyZeds>("buy5", 4, 0).GetComponent<onClick_buyZeds>().num = 5;
            Scenes.Button<onClickTapJoyOffers>("offers", 6, 0);
            Scenes.Button<onClick_FreeAdColony>("video", 6, -2);
            Scenes.Obj("OpenIABEventManager").AddComponent<OpenIABEventManager>();
            Scenes.Obj("TapjoyPlugin").AddComponent<TapjoyPlugin>();
            Scenes.Obj("MyAds").AddComponent<MyAds>();
        });
        Host.Frame();
    }

    [Fact]
    public void Coin_display_redraws_the_balance_within_a_second()
    {
        Shop(5);
        Assert.Equal("5", Scenes.Drawn(Find("coins")));
        // The display picks up a balance changed behind its back within one second.
        EncryptedPlayerPrefs.SetInt("_ZEDS_", 12);
        Host.Play(1);
        Assert.Equal("12", Scenes.Drawn(Find("coins")));
    }

    [Fact]
    public void Buying_coins_asks_billing_for_the_product()
    {
        Shop(4);
        Tap("buy5");
        Assert.Equal(new[] { "com.welraria.dummyescapelite.zeds5" }, Find("OpenIABEventManager").GetComponent<OpenIABEventManager>().asked);
    }

    /// <summary>
    /// 7 coins buy one upgrade of each kind at 3 apiece, leaving 1. A third purchase with 1 coin
    /// opens sBuyCoins and changes neither the count nor the balance.
    /// </summary>
    [Fact]
    public void Upgrades_cost_3_coins_each_and_redraw_their_counts()
    {
        Shop(7);
        Assert.Equal(("0", "0"), (Scenes.Drawn(Find("DigitsYouHave1")), Scenes.Drawn(Find("DigitsYouHave2"))));
        Tap("upgrade1");
        Tap("upgrade2");
        Host.Frame();
        Assert.Equal((1, 1, 1), (EncryptedPlayerPrefs.GetInt("_UPGRADE1_"), EncryptedPlayerPrefs.GetInt("_UPGRADE2_"), Coins));
        Assert.Equal(("1", "1"), (Scenes.Drawn(Find("DigitsYouHave1")), Scenes.Drawn(Find("DigitsYouHave2"))));
        Tap("upgrade1");
        Assert.Equal(("sBuyCoins", 1, 1), (Scene, EncryptedPlayerPrefs.GetInt("_UPGRADE1_"), Coins));
    }

    /// <summary>
    /// 99 coins is not enough: the tap opens sBuyCoins and the flag stays 0. With 100, the flag
    /// becomes 1 and the balance 0. The button dims to 0.2 one frame later and is still dimmed
    /// after a rebuild, where a tap spends nothing.
    /// </summary>
    [Fact]
    public void Unlock_all_costs_100_dims_its_button_and_stays_dimmed()
    {
        Shop(99);
        Tap("unlockAll");
        Assert.Equal(("sBuyCoins", 0), (Scene, EncryptedPlayerPrefs.GetInt("_UNLOCKED_")));
        Shop(100);
        Tap("unlockAll");
        Assert.Equal((1, 0, 1f), (EncryptedPlayerPrefs.GetInt("_UNLOCKED_"), Coins, Alpha("unlockAll")));
        Host.Frame();
        Assert.Equal(0.2f, Alpha("unlockAll"));
        Shop(100);
        Assert.Equal(0.2f, Alpha("unlockAll"));
        Tap("unlockAll");
        Assert.Equal(100, Coins);
    }

    /// <summary>
    /// Each link opens its page at once, but the coins arrive between 0.9 and 1.1 seconds later:
    /// both links together take the balance from 0 to 8. A second like pays nothing, and after a
    /// rebuild both buttons show alpha 0.2.
    /// </summary>
    [Fact]
    public void Free_coins_open_the_page_pay_a_second_later_and_only_once()
    {
        Shop(0);
        Tap("like");
        Tap("review");
        Assert.Equal(2, Host.OpenedUrls.Count);
        Host.Play(0.9f);
        Assert.Equal(0, Coins);
        Host.Play(0.2f);
        Assert.Equal(8, Coins);
        Tap("like");
        Host.Play(1.1f);
        Assert.Equal(8, Coins);
        Shop(8);
        Assert.Equal((0.2f, 0.2f), (Alpha("like"), Alpha("review")));
    }

    [Fact]
    public void Offers_and_free_video_reach_their_services()
    {
        Shop(0);
        Tap("offers");
        Tap("video");
        Assert.Equal(new[] { "showTapJoyOffers" }, Find("TapjoyPlugin").GetComponent<TapjoyPlugin>().asked);
        Assert.Equal(new[] { "ShowRewardedVideo" }, Find("MyAds").GetComponent<MyAds>().asked);
    }

    /// <summary>
    /// With a level result and the unlock flag stored, the reset leaves a single preference, the
    /// balance of 50.
    /// </summary>
    [Fact]
    public void Debug_reset_leaves_only_50_coins()
    {
        PlayerPrefs.SetInt("s3", 2);
        EncryptedPlayerPrefs.SetInt("_UNLOCKED_", 1);
        Bare(() => Scenes.Obj("reset").AddComponent<clearPrefabs>());
        Assert.Equal((1, 50), (Host.Prefs.Count, Coins));
    }
}
