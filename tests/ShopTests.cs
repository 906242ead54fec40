/*
 * Buys items in the tile shop and the store and checks coins, turns, the current spawn item and
 * the Qty labels. Starting coins are 1000, so each price follows from the change in coins. Shop
 * opens the tile shop before its commands, as a purchase closes it.
 */
using Xunit;

public class ShopTests
{
    static string Shop(params string[] commands) => Play.Run("HUD ShowTileShop true") + Play.Run(commands);

    [Fact]
    public void BuyingATileTakesCoinsGivesTheItemAndLowersItsCount()
    {
        Play.Start();
        Shop("Bush Buy");
        // A bush costs 300 (1000 to 700) and becomes the current item.
        Assert.Equal(700, Play.Game.stats.coins);
        Assert.Equal(2, Play.Game.currentSpawn.level);
        Assert.Equal("", Play.Run("show TileShop"));
        Scene.Build();
        // After a rebuild the bush count reads 4 and the coins stay at 700, so both are kept.
        Assert.Contains("Qty \"4\"", Shop("show Bush"));
        Assert.Equal(700, Play.Game.stats.coins);
    }

    [Fact]
    public void ShopTilesRefuseSoldOutOrUnaffordableAndRestock()
    {
        Play.Start();
        Play.Game.stats.coins = 100;
        Assert.Contains("Need more coins!", Shop("Tree Buy", "show Message"));
        Shop("Grass Buy");
        // Grass costs exactly the 100 coins left, and its count reads "~".
        Assert.Contains("Qty \"~\"", Shop("show Grass"));
        Assert.Equal(0, Play.Game.stats.coins);

        Play.Game.stats.coins = 10000;
        for (int i = 0; i < 5; i++) Shop("Tree Buy");
        Assert.Contains("There is none left!", Shop("Tree Buy", "show Message"));
        // Five trees cost 4500 from 10000, 900 each; the sixth is refused as sold out and costs
        // nothing.
        Assert.Equal(5500, Play.Game.stats.coins);

        Shop("Restock Buy");
        Assert.Contains("Qty \"10\"", Shop("show Tree"));
        // Restock brings trees back to 10 and uses one of its own 5.
        Assert.Contains("Qty \"4\"", Shop("show Restock"));
        Play.Run("Store ResetStoreInventory");
        Assert.Contains("Qty \"5\"", Shop("show Restock"));
    }

    [Fact]
    public void AdTilesPayCoinsStartDoubleIncomeAndRefillDaily()
    {
        Play.Start();
        Assert.Contains("ad: rewardedVideo", Shop("AdCoins Buy"));
        // A rewarded video pays 400 coins and uses one of 5.
        Assert.Equal(1400, Play.Game.stats.coins);
        Assert.Contains("Qty \"4\"", Shop("show AdCoins"));

        Shop("DoubleIncome Buy");
        Assert.Contains("BuffCounter \"50\"", Play.Run("show HUD"));

        // Setting LastRunDay to 0 makes the rebuild count as a new day, refilling the ad tile.
        Play.Game.stats.LastRunDay = 0;
        Scene.Build();
        Assert.Contains("Qty \"5\"", Shop("show AdCoins"));
    }

    [Fact]
    public void InAppTilesShowPricesAndGrantOnlyWhenPaid()
    {
        Play.Start();
        string pack = Shop("show Pack2");
        Assert.Contains("Cost \"$1.99\"", pack);
        Assert.Contains("ValueText \"2500\"", pack);
        string output = Shop("Pack2 Buy", "show Message");
        Assert.Contains("store: buy coinpack2", output);
        // Unpaid, the purchase is requested, then fails and grants nothing.
        Assert.Contains("Purchase failed!", output);
        Assert.Equal(1000, Play.Game.stats.coins);

        Billing.testPaid = true;
        Shop("Pack2 Buy");
        // The flag is reset right away, since it is static and would carry into later tests.
        Billing.testPaid = false;
        Assert.Equal(3500, Play.Game.stats.coins);
    }

    [Fact]
    public void StoreButtonsTradeCoinsAndAdsForTurns()
    {
        Play.Start();
        Play.Run("Store TurnsForCoin");
        // With 1000 coins, 250 turns are not bought; the turns stay at 250.
        Assert.Equal(250, Play.Game.stats.turns);
        Play.Game.stats.coins = 1250;
        Play.Run("HUD ShowNoTurns true", "Store TurnsForCoin");
        // With 1250 coins, 250 turns are bought for all of them, and the NoTurns panel closes.
        Assert.Equal(500, Play.Game.stats.turns);
        Assert.Equal(0, Play.Game.stats.coins);
        Assert.Equal("", Play.Run("show NoTurns"));

        Play.Run("Store TurnsForAd", "Store CoinForAds");
        // An ad gives 50 turns and another gives 400 coins.
        Assert.Equal(550, Play.Game.stats.turns);
        Assert.Equal(400, Play.Game.stats.coins);
        Assert.Contains("analytics: Buy Turns", Play.Run("Store BuyUnlimitedTurns"));
    }

    [Fact]
    public void SpinTakes200CoinsForOneOfItsItems()
    {
        Play.Start();
        Play.Run("Spin SpinForItem");
        Assert.Equal(800, Play.Game.stats.coins);
        // A spin costs 200 and sets the current item to one of these levels.
        Assert.Contains(Play.Game.currentSpawn.level, new[] { 1, 2, 3, 99, 100 });
    }

    [Fact]
    public void DoubleIncomeDoublesEachTurnUntilTheCounterEnds()
    {
        Play.Start();
        // The level-4 item is placed first so each turn pays one coin of income.
        Play.Place(4, "Cell00");
        Shop("DoubleIncome Buy");
        int coins = Play.Game.stats.coins;
        // Alternating the level-40 item and the level-99 clearer keeps Cell55 usable for every
        // turn.
        for (int turn = 0; turn < 51; turn++) Play.Place(turn % 2 == 0 ? 40 : 99, "Cell55");
        Assert.Equal(coins + 2 * 51, Play.Game.stats.coins);
        Assert.DoesNotContain("BuffCounter", Play.Run("show HUD"));
        Play.Place(99, "Cell55");
        // 51 turns pay 2 each, then the counter is gone and the next turn pays 1.
        Assert.Equal(coins + 2 * 51 + 1, Play.Game.stats.coins);
    }
}
