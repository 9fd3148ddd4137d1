/*
 * Drives the game as the other test classes do and checks the social, settings and panel features
 * through UI text, active objects, PlayerPrefs and console output. Output captures what is written
 * to the console while commands run, so tests can look for the OpenURL lines and the pause and
 * resume lines.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;
using Object = UnityEngine.Object;

// Facebook, settings, panels and links, the screenshot, the other pieces.
public class ServiceTests {
	/// <summary>
	/// Swaps Console.Out for a StringWriter while act runs; the finally puts the previous writer
	/// back even if act throws, so later output does not keep going to this buffer.
	/// </summary>
	static string Output (Action act) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			act ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	[Fact]
	public void ConnectingToFacebookGivesFiveGemsOnceAndLoadsTheUser () {
		using Game game = new Game ().Returning ().Load ().Do ("wait 0.1", "click fbconnect");
		// 15 gems is the starting 10 plus 5 for connecting; it is still 15 after logout and a
		// second connect, so the bonus is paid once.
		Assert.Equal (15, gc.gem);
		Assert.Equal ("user Login -> true", Text ("fbstatus"));
		game.Do ("wait 0.1");
		FacebookUserInfo user = SPFacebook.instance.localUser;
		Assert.Equal (user.name + "  " + user.username, Text ("fbname"));
		Assert.Equal (user.location, Text ("fblocation"));
		Assert.Equal (user.email, Text ("fbmail"));
		Sprite avatar = Find<Image> ("fbavatar").sprite;
		Assert.NotNull (avatar.texture);
		game.Do ("wait 0.1");
		// Assert.Same after another wait shows that the avatar sprite is not replaced on later
		// frames.
		Assert.Same (avatar, Find<Image> ("fbavatar").sprite);
		game.Do ("click fblogout", "click fbconnect");
		Assert.Equal (15, gc.gem);
	}

	[Fact]
	public void AnInviteStoresItsRecipientsAndPaysGemsButAFailedOneChangesNothing () {
		using Game game = new Game ().Returning ().Load ().Do ("wait 0.1", "click fbconnect", "click fbinvite", "wait 0.1");
		// Starting gems, the connect bonus and 2 for the invite; the two recipients are stored
		// under a0 and a1, with their count in listrange.
		Assert.Equal (10 + 5 + 2, gc.gem);
		Assert.Equal ("friend-1", PlayerPrefs.GetString ("a0"));
		Assert.Equal ("friend-2", PlayerPrefs.GetString ("a1"));
		Assert.Equal (2, PlayerPrefs.GetInt ("listrange"));
		// Emptying the friend list makes the next invite fail, so gems stay at 17 and listrange
		// stays at 2.
		SPFacebook.instance.friends.Clear ();
		game.Do ("click fbinvite", "wait 0.1");
		Assert.Equal (17, gc.gem);
		Assert.Equal (2, PlayerPrefs.GetInt ("listrange"));
	}

	[Fact]
	public void SoundTogglesAreSavedAndRestored () {
		using Game game = new Game ().Returning ().Load ().Do ("wait 0.1", "click gosetting", "click musicbtn", "click soundbtn");
		Assert.Equal (0, PlayerPrefs.GetInt ("BGSound"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		// After Restart the sound objects are off and the imageban objects on, which shows the
		// saved 0 values are read back at start.
		game.Restart ().Do ("wait 0.1");
		Soundconntrol sound = Find<Soundconntrol> ("Services");
		Assert.False (sound.soundlist [0].activeSelf || sound.soundlist [1].activeSelf);
		Assert.True (sound.imageban [0].activeSelf && sound.imageban [1].activeSelf);
		game.Do ("click gosetting", "click musicbtn");
		Assert.True (sound.soundlist [0].activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("BGSound"));
	}

	[Fact]
	public void TheSettingsPanelHidesTheTutorialHintWhileOpen () {
		using Game game = new Game ().Load ().Do ("wait 0.1", "click gosetting");
		Assert.True (uic.setting.activeSelf);
		Assert.False (Find<SpriteRenderer> ("hand").enabled);
		game.Do ("click closesetting");
		Assert.True (Find<SpriteRenderer> ("hand").enabled);
	}

	[Fact]
	public void PanelsOpenAndCloseAndLinksOpenTheirPages () {
		using Game game = new Game ().Returning ().Load ().Do ("wait 0.1", "click gostore", "click gohome");
		Assert.False (uic.store.activeSelf);
		game.Do ("click quit");
		Assert.True (uic.quitgame.activeSelf);
		game.Do ("click cancelquit", "click gosetting");
		Assert.False (uic.quitgame.activeSelf);
		Assert.Contains ("OpenURL https://twitter.com/", Output (() => game.Do ("click twitter")));
		game.Do ("click owngame", "wait 0.1");
		Assert.Null (GameObject.Find ("owngame"));
		Assert.NotNull (GameObject.Find ("tomcat"));
		game.Do ("click quit", "click exit");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void TheRatingPromptComesAfter160SecondsUntilRated () {
		using Game game = new Game ().Returning ().Load ().Do ("wait 159");
		Assert.False (uic.rating.activeSelf);
		game.Do ("wait 2");
		Assert.True (uic.rating.activeSelf);
		Assert.Contains ("OpenURL https://play.google.com/", Output (() => game.Do ("click rateyes")));
		Assert.False (uic.rating.activeSelf);
		game.Restart ().Do ("wait 161");
		Assert.False (uic.rating.activeSelf);
	}

	[Theory]
	[InlineData ("click share")]
	[InlineData ("click gosetting", "click sharefb")]
	public void TheShareButtonIsOffWhileTheScreenIsCaptured (params string[] clicks) {
		using Game game = new Game ().Returning ().Load ().Do ("wait 0.1").Do (clicks);
		Assert.False (On ("share"));
		game.Do ("wait 0.02");
		Assert.True (On ("share"));
	}

	[Fact]
	public void TappingTheEnemyDropsFiftyCoinsAndItRemovesWhatIsTaggedTwo () {
		using Game game = new Game ().Returning ().Load ().Do ("wait 0.1", "tap enemy");
		Egg egg = Assert.Single (Object.FindObjectsOfType<Egg> ());
		Assert.Equal (50, egg.money);
		long coins = gc.coin;
		game.Do ("wait 1.1");
		Assert.Equal (coins + 50, gc.coin);
		// A trigger collider tagged 2 at (6, 6) is destroyed within 0.1 s; the == null check
		// relies on Unity's equality for destroyed objects, and currentPet ends at -1.
		GameObject stray = new GameObject ("stray");
		stray.tag = "2";
		stray.transform.position = new Vector3 (6, 6, 0);
		stray.AddComponent<CircleCollider2D> ().isTrigger = true;
		game.Do ("wait 0.1");
		Assert.True (stray == null);
		Assert.Equal (-1, GameController.currentPet);
	}

	[Fact]
	public void TheDropItemDropsAnEggWorthTenTimesItsTagEverySixSeconds () {
		using Game game = new Game ().Returning ().Load ().Do ("wait 3.1");
		Egg egg = Assert.Single (Object.FindObjectsOfType<Egg> ());
		Assert.Equal (10, egg.money);
		Assert.Equal (5, egg.transform.position.x);
		Assert.True (egg.transform.position.y >= 6);
		game.Do ("wait 6");
		Assert.Single (Object.FindObjectsOfType<Egg> ());
	}

	[Fact]
	public void TheMoneyEffectHidesItselfAndPauseAndResumeAreLogged () {
		using Game game = new Game ().Returning (("item2", 1)).Load ().Do ("wait 0.1", "click gostore", "click buyitem1", "wait 0.1");
		Assert.NotNull (GameObject.Find ("moneyeff"));
		game.Do ("wait 1.2");
		Assert.Null (GameObject.Find ("moneyeff"));
		// Each logged line is checked with its trailing newline, so both words must appear as
		// whole lines.
		string log = Output (() => game.Do ("pause", "resume"));
		Assert.Contains ("pause\n", log);
		Assert.Contains ("resume\n", log);
	}
}
