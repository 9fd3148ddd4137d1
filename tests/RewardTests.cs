/*
 * Each test builds a Game, usually as a returning player with chosen saved keys, loads GamePlay
 * and drives it with host commands: waits, clicks, taps and drags. The results are then read
 * through Game's helpers and the lists recorded by GooglePlayManager and
 * AndroidNotificationManager. Waits let the game's timed work run before the asserts. Disposing
 * the Game deletes the test's PlayerPrefs file and fails the test if the engine logged any error.
 */
using System;
using Object = UnityEngine.Object;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

// Achievements, Google Play, saving, notifications, the wolf and the bonus pets.
public class RewardTests {
	[Fact]
	public void AchievementRowsPayOnceTheirConditionHolds () {
		using Game game = new Game ().Returning (("maxlv", 4), ("tony", 1)).Load ().Do ("wait 0.1", "click showachie", "wait 0.1");
		Assert.True (On ("claim1"));
		Assert.False (On ("claim2"));
		Assert.True (On ("claim3"));
		Assert.False (On ("claim4"));
		Assert.True (On ("claim5"));
		Assert.False (On ("claim6"));
		// The panel is closed and reopened so the rows are read again; 40 gems is the starting 10
		// plus 30 from the three claims.
		game.Do ("click claim1", "click claim3", "click claim5", "click closeachie", "click showachie", "wait 0.1");
		Assert.Equal (40, gc.gem);
		Assert.False (On ("claim1") || On ("claim3") || On ("claim5"));
	}

	[Fact]
	public void ReachingLevelSixReportsThePenStageOnceAndItsRowPaysFifteenOnce () {
		using Game game = new Game ().Returning (("sheep5", 2), ("maxlv", 5)).Load ().Do ("wait 0.5");
		// Drags a level-5 sheep onto the second level-5 sheep in pen one, and the 5 s wait lets
		// the resulting level 6 be reported.
		game.DragOnto ("pet5", Sheep (gc.listcote1, 5) [1]).Do ("wait 5");
		GooglePlayManager play = GooglePlayManager.instance;
		// This overload of Assert.Single passes only if the ID occurs exactly once, so the stage
		// report must not repeat.
		Assert.Single (play.reports, "ACHIEVEMENT_ID_BAR2");
		Assert.Contains ("ACHIEVEMENT_ID_TUTORIAL", play.reports);
		// claim2 is clicked twice with no wait between; 25 gems is 10 plus a single 15, so the
		// second click pays nothing.
		game.Do ("click showachie", "wait 0.1", "click claim2", "click claim2", "wait 0.1");
		Assert.Equal (25, gc.gem);
		Assert.Equal ("3", Text ("stage2"));
		Assert.False (On ("claim2"));
	}

	[Fact]
	public void ACpsAbove1KIsReportedAndItsRowMovesOnToTheNextTier () {
		// The claim pays 25 (35 minus the starting 10) and moves the row's label on to the next
		// tier, 1M CPS.
		using (Game game = new Game ().Returning (("sheep11", 1), ("maxlv", 11)).Load ().Do ("wait 3", "click showachie", "wait 0.1")) {
			Assert.Contains ("ACHIEVEMENT_ID_1K", GooglePlayManager.instance.reports);
			game.Do ("click claim4");
			Assert.Equal (35, gc.gem);
			Assert.Equal ("1M CPS", Text ("stage4"));
			Assert.False (On ("claim4"));
		}
		// A level-38 sheep earns 2^37, about 1.4e11 a second: 1B, not yet 1T.
		using (new Game ().Returning (("sheep38", 1), ("maxlv", 38)).Load ().Do ("wait 3")) {
			Assert.Contains ("ACHIEVEMENT_ID_1B", GooglePlayManager.instance.reports);
			Assert.DoesNotContain ("ACHIEVEMENT_ID_1T", GooglePlayManager.instance.reports);
		}
	}

	[Fact]
	public void AchievementsWaitWhileOfflineAndAreReportedOnMobileData () {
		using Game game = new Game ().Returning (("maxlv", 4));
		// Reachability is set before Load, so nothing is reported for 3 s; after switching to
		// carrier data both held reports go out, compared in order.
		Application.internetReachability = NetworkReachability.NotReachable;
		game.Load ().Do ("wait 3");
		Assert.Empty (GooglePlayManager.instance.reports);
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		game.Do ("wait 3");
		Assert.Equal (new[] { "ACHIEVEMENT_ID_TUTORIAL", "ACHIEVEMENT_ID_LEVEL4" }, GooglePlayManager.instance.reports);
	}

	[Fact]
	public void TheLeaderboardButtonSubmitsMaxLevel () {
		using Game game = new Game ().Returning (("maxlv", 9)).Load ().Do ("wait 0.1", "click leaderboard");
		Assert.Equal (9, GooglePlayManager.instance.scores ["LEADERBOARD_ID"]);
	}

	[Fact]
	public void QuittingSavesAndTheNextStartRecreatesTheSheep () {
		using Game game = new Game ().Returning (("sheep3", 2), ("sheep7", 1), ("maxlv", 7), ("gem", 12)).Load ().Do ("wait 0.5", "click buycoin1");
		long coins = gc.coin;
		game.Restart ().Do ("wait 0.5");
		Assert.Equal (coins + 64, gc.coin);
		Assert.Equal (12, gc.gem);
		Assert.Equal (7, gc.maxlevel);
		Assert.Equal (1, gc.purchase [0]);
		Assert.Equal (2, Sheep (gc.listcote1, 3).Count);
		// The single level-1 sheep in pen one is the one bought by buycoin1, which purchase[0]
		// also counts.
		Assert.Single (Sheep (gc.listcote1, 1));
		Assert.Single (Sheep (gc.listcote2, 7));
	}

	[Fact]
	public void NothingIsSavedDuringTheTutorial () {
		using Game game = new Game ().Load ().Do ("wait 0.1", "pause");
		Assert.False (PlayerPrefs.HasKey ("timeout"));
		Assert.False (PlayerPrefs.HasKey ("sheep1"));
	}

	[Fact]
	public void PauseSchedulesTheHelperNotificationAndResumeCancelsIt () {
		using Game game = new Game ().Returning (("tony", 4), ("mark", 3)).Load ().Do ("wait 0.1", "pause");
		var notification = Assert.Single (AndroidNotificationManager.instance.scheduled);
		Assert.Equal (21600, notification.seconds);
		Assert.StartsWith ("Greg beat 12 wolves", notification.message);
		game.Do ("resume");
		Assert.Empty (AndroidNotificationManager.instance.scheduled);
	}

	[Fact]
	public void WithoutATonyTheNotificationNagsInTenMinutes () {
		using Game game = new Game ().Returning ().Load ().Do ("wait 0.1", "pause");
		var notification = Assert.Single (AndroidNotificationManager.instance.scheduled);
		Assert.Equal (600, notification.seconds);
		Assert.Equal ("No one collects coins, don't waste money!!", notification.message);
	}

	[Fact]
	public void EveryThreeMinutesOutsideTheTutorialABonusPetAppears () {
		// 179.9 s stops just short of 180 s and the next 0.2 s crosses it; the spawn may be a
		// bonus pet or a wolf, so their count is summed.
		using (Game game = new Game ().Returning ().Load ().Do ("wait 179.9")) {
			Assert.Empty (Object.FindObjectsOfType<BonusPet> ());
			game.Do ("wait 0.2");
			Assert.Equal (1, Object.FindObjectsOfType<BonusPet> ().Length + Object.FindObjectsOfType<Wolf> ().Length);
		}
		using (Game game = new Game ().Load ().Do ("wait 181")) {
			Assert.Empty (Object.FindObjectsOfType<BonusPet> ());
			Assert.Empty (Object.FindObjectsOfType<Wolf> ());
		}
	}

	[Fact]
	public void AWolfEatsASheepInPenOneAndTwentyTapsKillIt () {
		using Game game = new Game ().Returning (("sheep3", 1), ("sheep4", 1)).Load ().Do ("wait 0.5");
		// The wolf is instantiated directly at (2, 3); the loop waits up to 30 s, one second at a
		// time, until pen one no longer holds 3 sheep.
		Object.Instantiate (gc.BonusPet [0], new Vector2 (2, 3), Quaternion.identity);
		for (int i = 0; i < 30 && gc.listcote1.Count == 3; i++) game.Do ("wait 1");
		Assert.Equal (2, gc.listcote1.Count);
		// Nineteen taps leave the wolf alive and the twentieth removes it, dropping a diamond or a
		// coin egg worth 40 or 80.
		for (int i = 0; i < 19; i++) game.Do ("tap Wolf");
		game.Do ("wait 0.1");
		Assert.NotNull (GameObject.Find ("WolfPet(Clone)"));
		game.Do ("tap Wolf", "wait 0.1");
		Assert.Null (GameObject.Find ("WolfPet(Clone)"));
		Assert.Contains (Object.FindObjectsOfType<Egg> (), e => e.name == "Diamond(Clone)" || (e.money == 40 || e.money == 80));
	}

	[Fact]
	public void GoldAndDiamondPetsDropOnTapsRunRightAndLeaveAfterFiveSeconds () {
		using Game game = new Game ().Returning (("maxlv", 4)).Load ();
		Object.Instantiate (gc.BonusPet [1], new Vector2 (0, 0), Quaternion.identity);
		Object.Instantiate (gc.BonusPet [2], new Vector2 (0, 2), Quaternion.identity);
		game.Do ("wait 1");
		Assert.True (GameObject.Find ("GoldPet(Clone)").transform.position.x > 2);
		// The gold pet drops an 80-coin egg on one tap, while the diamond pet drops only on its
		// third; after 4.1 s more, 5.1 s in all, both are gone.
		game.Do ("tap GoldPet", "tap DiamondPet", "tap DiamondPet");
		Assert.Contains (Object.FindObjectsOfType<Egg> (), e => e.name == "Coin(Clone)" && e.money == 80);
		Assert.Null (GameObject.Find ("Diamond(Clone)"));
		game.Do ("tap DiamondPet");
		Assert.NotNull (GameObject.Find ("Diamond(Clone)"));
		game.Do ("wait 4.1");
		Assert.Empty (Object.FindObjectsOfType<BonusPet> ());
	}
}
