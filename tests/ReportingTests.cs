/*
 * Tests that the Tenjin and Facebook managers report sessions, games, ad clicks and purchases,
 * using the log lines they print. Events are raised by calling the static delegates of
 * GameBehaviour, MoPubManager and PurchaseManager directly.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Facebook.Unity;
using GameFramework;
using UniFacebook;
using UniPurchase;
using UniTenjin;
using Xunit;

public class ReportingTests : EngineTest
{
    const string signed = """{"Payload":"{\"signature\":\"S\"}"}""";

    static void Deliver(string receipt)
    {
        // The null check skips delivery when no handler is attached.
        if (PurchaseManager.onProductDelivery != null) PurchaseManager.onProductDelivery(new Product("gems", "EUR", 1.99m, receipt));
    }

    [Fact]
    public void Tenjin_ConnectsAtStartAndOnResume_WithTheTestKeyWhenAsked()
    {
        TenjinManager tenjin = Scene.Tenjin("KEY");
        EngineLoop.Frame();
        // Pausing must not connect, so only the connect from start-up is counted.
        EngineLoop.Pause(true);
        Assert.Equal(1, Count("Tenjin [KEY] connect"));

        tenjin.useTestKey = true;
        EngineLoop.Pause(false);
        Assert.Equal(1, Count("Tenjin [YOUR_TENJIN_TEST_API_KEY] connect"));
    }

    [Fact]
    public void Tenjin_CountsGamesPlayed_AndSendsTheTrackedOnes()
    {
        Scene.Tenjin("KEY");
        EngineLoop.Frame();
        // All ten game overs are saved, but only the 2nd and 10th send an event.
        for (int i = 0; i < 10; ++i) GameBehaviour.onGameOver();

        Assert.Equal(10, PlayerPrefs.GetInt("TenjinManager_GamePlayedCount", 0));
        Assert.Equal(2, Count("Tenjin [KEY] event"));
        Assert.Contains("Tenjin [KEY] event 2_games_played", Output);
        Assert.Contains("Tenjin [KEY] event 10_games_played", Output);
    }

    [Fact]
    public void Tenjin_SendsBannerAndInterstitialClicks()
    {
        Scene.Tenjin("KEY");
        EngineLoop.Frame();
        MoPubManager.onAdClickedEvent("banner");
        MoPubManager.onInterstitialClickedEvent("interstitial");

        Assert.Equal(2, Count("Tenjin [KEY] event ad_clicked"));
    }

    [Fact]
    public void Tenjin_SendsSignedPurchasesOnly_UntilDestroyed()
    {
        TenjinManager tenjin = Scene.Tenjin("KEY");
        EngineLoop.Frame();
        // Only this receipt has a signature in its Payload. The empty Payload, the non-JSON text
        // and the delivery after Destroy send nothing.
        Deliver(signed);
        Deliver("""{"Payload":"{}"}""");
        Deliver("not json");
        Object.Destroy(tenjin.gameObject);
        Deliver(signed);

        Assert.Equal(1, Count("] transaction"));
        // The line holds the id, currency, 1, price, an empty field, the whole receipt and the
        // extracted signature S.
        Assert.Contains("Tenjin [KEY] transaction gems|EUR|1|1.99||" + signed + "|S", Output);
    }

    [Fact]
    public void Facebook_ActivatesAtAwakeAndOnResume()
    {
        new GameObject("facebook").AddComponent<FacebookManager>();
        Assert.True(FB.IsInitialized);
        EngineLoop.Pause(true);
        EngineLoop.Pause(false);

        Assert.Equal(2, Count("FB activate app"));
    }
}
