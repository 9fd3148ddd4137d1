/*
 * Starts from the Loading scene or a fresh first run with no Returning keys, and follows the
 * tutorial through clicks, taps, drags and direct mouse moves via Host.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

// The loading screen, the first run and the tutorial.
public class StartTests {
	[Fact]
	public void LoadingFillsSignsInAndOpensGamePlaySevenSecondsAfterSignIn () {
		using Game game = new Game ().Load ("Loading");
		// The bar is partly filled at 0.3 s and reaches 0.9 with Connected! by 1.3 s; GamePlay has
		// not loaded at 7.5 s but has at 8 s.
		Image progress = Find<Image> ("progress");
		game.Do ("wait 0.3");
		Assert.InRange (progress.fillAmount, 0.1f, 0.89f);
		game.Do ("wait 1");
		Assert.Equal (0.9f, progress.fillAmount);
		Assert.Equal ("Connected!", Text ("status"));
		game.Do ("wait 6.2");
		Assert.Null (gc);
		game.Do ("wait 0.5");
		Assert.NotNull (gc);
		Assert.Null (Find<Text> ("status"));
	}

	[Fact]
	public void FirstRunWritesEveryDefaultAndStartsTheTutorial () {
		using Game game = new Game ().Load ();
		Assert.Equal (10, PlayerPrefs.GetInt ("gem"));
		foreach (string key in new[] { "tony", "mark", "barn1", "barn6", "purchase1", "purchase30" }) {
			Assert.True (PlayerPrefs.HasKey (key), key);
			Assert.Equal (0, PlayerPrefs.GetInt (key));
		}
		// Levels 6 to 40, 35 in all, each get a distinct non-empty country string, and none is
		// written for 41.
		string[] countries = Enumerable.Range (6, 35).Select (lv => PlayerPrefs.GetString ("country" + lv)).ToArray ();
		Assert.Equal (35, countries.Distinct ().Count ());
		Assert.DoesNotContain ("", countries);
		Assert.False (PlayerPrefs.HasKey ("country41"));
		Assert.Equal (200000, gc.coin);
		Assert.True (GameController.isTutorialmode);
	}

	[Fact]
	public void TutorialRunsFromTheBoxToTheStoreAndEnds () {
		using Game game = new Game ().Load ().Do ("wait 9");
		Assert.False (On ("buycoin1"));
		// Tapping the box closes the store, and buycoin1 turns on only after 0.9 s of waits, while
		// buycoin2 stays off.
		game.Do ("click gostore", "tap box", "wait 0.4");
		Assert.False (uic.store.activeSelf);
		Assert.False (On ("buycoin1"));
		game.Do ("wait 0.5");
		Assert.True (On ("buycoin1"));
		Assert.False (On ("buycoin2"));
		game.Do ("click buycoin1", "wait 1");
		GameObject bought = gc.listcote1 [1];
		Assert.Equal (new Vector3 (-2, 2, 0), bought.transform.position);
		// Moving the bought sheep with the mouse leaves it at (-2, 2); only the drag onto pet1
		// merges the two into one level-2 sheep.
		Host.Mouse (bought, new Vector3 (2, -1, 0));
		game.Do ("wait 1");
		Assert.Equal (new Vector3 (-2, 2, 0), bought.transform.position);
		game.DragOnto ("pet1", bought).Do ("wait 1");
		Assert.Single (Sheep (gc.listcote1, 2));
		Assert.Empty (Sheep (gc.listcote1, 1));
		Assert.True (uic.tutorial.activeSelf);
		game.Do ("click closetutorial", "click gohome", "click gostore", "wait 0.1");
		Assert.Equal (1, PlayerPrefs.GetInt ("tutorial"));
		Assert.True (uic.store.activeSelf);
		Assert.False (On ("buyitem3coin"));
		// Buying item 2 ends the tutorial: the sheep list scrolls, the hand and overlay are gone,
		// and item 3 can then be bought with coins.
		game.Do ("click buyitem2coin", "click gohome", "wait 0.1");
		Assert.False (GameController.isTutorialmode);
		Assert.True (Find<ScrollRect> ("sheeplist").enabled);
		Assert.Null (GameObject.Find ("hand"));
		Assert.Null (GameObject.Find ("overlay"));
		game.Do ("click gostore", "wait 0.1");
		Assert.True (On ("buyitem3coin"));
	}
}
