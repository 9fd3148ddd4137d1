/*
 * Opens the store as a returning player and checks the item rows, purchase results and free-gem
 * button through button states, labels, gems, coins and PlayerPrefs.
 * AndroidInAppPurchaseManager.paid decides whether a purchase goes through; it is a static that
 * each new Game resets. Its owned list, cleared by the Game constructor but not by Restart,
 * records what was bought.
 */
using System;
using UnityEngine;
using Xunit;
using static Game;

// Items and helpers, in-app purchases, the free gem ad.
public class ShopTests {
	[Fact]
	public void ItemsSpendGemsOrCoinsAndTheirRowsFollowTheirLevels () {
		using Game game = new Game ().Returning (("item2", 1), ("gem", 30)).Load ().Do ("wait 0.1", "click gostore", "wait 0.1");
		Assert.Equal ("5K", Text ("item2coin"));
		Assert.Equal ("7s", Text ("item2note"));
		// buyitem1 costs 5 gems and stores 7200 s, shown as 2h0m0s; item 2 at level 1 costs 5000
		// of the starting 200000 coins, and its next price is 50K coins or 15 gems.
		game.Do ("click buyitem1");
		Assert.Equal (25, gc.gem);
		Assert.Equal (7200, PlayerPrefs.GetInt ("item1house"));
		game.Do ("wait 0.1");
		Assert.Equal ("-5 GEMS", Text ("moneyeff"));
		Assert.Equal ("Time: 2h0m0s", Text ("item1time"));
		game.Do ("click buyitem2coin", "wait 0.1");
		Assert.Equal (200000 - 5000, gc.coin);
		Assert.Equal ("-5K COINS", Text ("moneyeff"));
		Assert.Equal ("50K", Text ("item2coin"));
		Assert.Equal ("15", Text ("item2gem"));
		// Gems fall from 25 to 20 for item 3 by gems, and coins fall 500 more for item 4, 5500
		// spent in all.
		game.Do ("click buyitem3gem", "click buyitem4coin", "wait 0.1");
		Assert.Equal (20, gc.gem);
		Assert.Equal (1, PlayerPrefs.GetInt ("tony"));
		Assert.Equal (1, PlayerPrefs.GetInt ("mark"));
		Assert.Equal (200000 - 5500, gc.coin);
		Assert.Equal ("5K", Text ("item3coin"));
		Assert.Equal ("4", Text ("item4note"));
	}

	[Fact]
	public void ItemButtonsTurnOffAtTheTopLevelOrWhenUnaffordable () {
		using Game game = new Game ().Returning (("item2", 5), ("tony", 5), ("gem", 4)).Load ().Do ("click gostore", "wait 0.1");
		Assert.False (On ("buyitem2coin"));
		Assert.Equal ("", Text ("item2coin"));
		Assert.False (On ("buyitem3coin"));
		Assert.Equal ("", Text ("item3coin"));
		Assert.True (On ("buyitem4coin"));
		Assert.False (On ("buyitem4gem"));
		Assert.False (On ("buyitem1"));
	}

	[Fact]
	public void UnpaidPurchasesGrantNothing () {
		using Game game = new Game ().Returning ().Load ().Do ("wait 0.1", "click gostore", "click buy60gem", "click removeads", "click doublecoin", "wait 0.1");
		Assert.Equal (10, gc.gem);
		Assert.False (PlayerPrefs.HasKey ("isnoadsdata"));
		Assert.False (PlayerPrefs.HasKey ("isdoublecoin"));
		Assert.Empty (AndroidInAppPurchaseManager.owned);
	}

	[Fact]
	public void PaidGemPacksAddTheirGemsAndRemoveAdsLocksItsButton () {
		using Game game = new Game ().Returning ().Load ().Do ("wait 0.1", "click gostore");
		AndroidInAppPurchaseManager.paid = true;
		game.Do ("click buy60gem", "click buy3500gem", "click removeads", "wait 0.1");
		// 3570 is the starting 10 plus 60 plus 3500, and owned holds only the remove-ads product.
		Assert.Equal (3570, gc.gem);
		Assert.True (PlayerPrefs.HasKey ("isnoadsdata"));
		Assert.False (On ("removeads"));
		Assert.Equal (new[] { GameBillingManager.sheepevo_removeads }, AndroidInAppPurchaseManager.owned);
	}

	[Fact]
	public void AnOwnedDoubleCoinIsRestoredWhenTheStoreConnects () {
		using Game game = new Game ().Returning ().Load ().Do ("wait 0.1", "click gostore");
		AndroidInAppPurchaseManager.paid = true;
		game.Do ("click doublecoin", "wait 0.1");
		Assert.False (On ("doublecoin"));
		// DeleteAll wipes the saved flag, so the isdoublecoin found after Restart comes from the
		// owned list, which survives Restart.
		PlayerPrefs.DeleteAll ();
		game.Restart ().Do ("wait 0.1");
		Assert.Equal (1, PlayerPrefs.GetInt ("isdoublecoin"));
	}

	[Fact]
	public void AWatchedAdGivesAGemAndTurnsTheButtonOff () {
		using Game game = new Game ().Returning ().Load ().Do ("wait 5.1", "click gostore", "click freegem", "wait 0.1");
		Assert.Equal (11, gc.gem);
		Assert.False (On ("freegem"));
		Assert.True (PlayerPrefs.HasKey ("checkpointEarGemday"));
	}

	[Theory]
	[InlineData (5, false)]
	[InlineData (6, true)]
	[InlineData (62, true)]
	public void TheFreeGemButtonComesBackSixMinutesAfterTheLastWatchEvenAcrossARestart (int minutes, bool on) {
		using Game game = new Game ().Returning ().Load ().Do ("wait 5.1", "click gostore", "click freegem");
		// Moves the stored watch time back as DateTime.ToBinary text; 5 minutes keeps the button
		// off, while 6 or 62 turn it on, both now and after Restart.
		PlayerPrefs.SetString ("checkpointEarGemday", DateTime.Now.AddMinutes (-minutes).ToBinary ().ToString ());
		game.Do ("wait 0.1");
		Assert.Equal (on, On ("freegem"));
		game.Restart ().Do ("wait 5.1", "click gostore", "wait 0.1");
		Assert.Equal (on, On ("freegem"));
	}
}
