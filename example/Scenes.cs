using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Spine.Unity;

/// <summary>
/// The game's two scenes, built in code as the engine would load them from scene files: the
/// objects, their child order, names and tags, and the values of the scripts' fields. Art is blank.
/// </summary>
public static class Scenes {
	// Game data a scene would hold.
	static readonly int[] capacity = { 8, 12, 16, 20, 24 };
	static readonly int[] barnPrice = { 20, 40, 80, 160 };
	static readonly string[] countries = {
		"VIET NAM", "JAPAN", "KOREA", "CHINA", "THAILAND", "LAOS", "INDIA", "NEPAL", "MONGOLIA",
		"RUSSIA", "FINLAND", "SWEDEN", "NORWAY", "ICELAND", "IRELAND", "SCOTLAND", "ENGLAND",
		"FRANCE", "SPAIN", "PORTUGAL", "ITALY", "GREECE", "TURKEY", "EGYPT", "KENYA", "MOROCCO",
		"BRAZIL", "PERU", "CHILE", "MEXICO", "CANADA", "USA", "AUSTRALIA", "NEW ZEALAND", "POLAND"
	};

	public static void Register () {
		SceneManager.AddScene ("Loading", Loading);
		SceneManager.AddScene ("GamePlay", GamePlay);
	}

	static void Loading () {
		GameObject screen = Obj ("loading");
		loadingcontroller loading = screen.AddComponent<loadingcontroller> ();
		loading.status = Label ("status", screen, "Loading...");
		loading.process = Picture ("progress", screen);
	}

	static void GamePlay () {
		// GameController wakes first: SaveData and the shop rows read it in their Awake.
		GameObject control = Obj ("GameController");
		GameController gc = control.AddComponent<GameController> ();
		SaveData save = Obj ("SaveData").AddComponent<SaveData> ();
		GameObject services = Obj ("Services");
		Store shop = services.AddComponent<Store> ();
		services.AddComponent<GameBillingManager> ();
		gamecentercontroller center = services.AddComponent<gamecentercontroller> ();
		services.AddComponent<Admob> ();
		Soundconntrol sound = services.AddComponent<Soundconntrol> ();
		facebookcontroller facebook = services.AddComponent<facebookcontroller> ();
		disablebtn locks = services.AddComponent<disablebtn> ();

		// Prefabs.
		GameObject coin = Engine.Prefab (Egg ("Coin", 0));
		GameObject diamond = Engine.Prefab (Egg ("Diamond", 1));
		GameObject hit = Effect ("hiteff");
		GameObject congrateParticle = Effect ("congrateparticle");
		congrateParticle.AddComponent<ParticleSystem> ();
		congrateParticle.AddComponent<Renderer> ();
		congrateParticle.AddComponent<ParticleLayer> ();
		gc.Eff = new GameObject[] { Effect ("effbuy"), Effect ("effmerge"), Effect ("effnextroom"), congrateParticle };
		gc.Petlist = new GameObject[] { Engine.Prefab (Box (null, coin)), Engine.Prefab (Sheep (coin)) };
		GameObject wolf = Engine.Prefab (Obj ("WolfPet"));
		Wolf hunter = Obj ("Wolf", wolf).AddComponent<Wolf> ();
		hunter.coin = coin;
		hunter.gem = diamond;
		hunter.efftap = Effect ("efftap");
		hunter.effattack = Effect ("effattack");
		Obj ("wolfspine", hunter.gameObject).AddComponent<SkeletonAnimation> ();
		gc.BonusPet = new GameObject[] { wolf, BonusPet ("GoldPet", coin, hit), BonusPet ("DiamondPet", diamond, hit) };

		// The pens; one box already lies in pen 1.
		GameObject[] pens = new GameObject[6];
		for (int i = 0; i < 6; i++) pens [i] = Obj ("cote" + (i + 1), null, i == 0);
		gc.cote1 = pens [0];
		gc.cote2 = pens [1];
		gc.cote3 = pens [2];
		gc.cote4 = pens [3];
		gc.cote5 = pens [4];
		gc.cote6 = pens [5];
		gc.listcote1 = new List<GameObject> { Box (pens [0], coin) };
		gc.listcote2 = new List<GameObject> ();
		gc.listcote3 = new List<GameObject> ();
		gc.listcote4 = new List<GameObject> ();
		gc.listcote5 = new List<GameObject> ();
		gc.listcote6 = new List<GameObject> ();
		gc.numbarn = capacity;
		gc.gembarn = barnPrice;
		gc.Fusion_Sound = Sound ("Fusion_Sound", control);
		gc.Sheep_Sound = Sound ("Sheep_Sound", control);
		gc.BreakBox_Sound = Sound ("BreakBox_Sound", control);
		gc.congcula_sound = Sound ("congcula_sound", control);
		gc.hit_sound = Sound ("hit_sound", control);
		gc.click_sound = Sound ("click_sound", control);
		gc.changeground_sound = Sound ("changeground_sound", control);
		gc.tapwolf = Sound ("tapwolf", control);
		gc.wolfattack = Sound ("wolfattack", control);
		gc.wolfwarning = Sound ("wolfwarning", control);

		save.texture = new List<Sprite> ();
		for (int i = 0; i < 5 + countries.Length; i++) save.texture.Add (new Sprite { name = "sheep" + i });
		save.country = new List<string> (countries);
		save.savecountry = new List<string> ();
		save.price = new int[0];

		// The interface.
		GameObject canvas = Obj ("Canvas");
		UIcontroller ui = canvas.AddComponent<UIcontroller> ();
		GameObject home = ui.home = Obj ("home", canvas);
		ui.cps = Label ("cps", home);
		Text coinText = Label ("coin", home), gemText = Label ("gem", home);
		Label ("cpslabel", home).gameObject.AddComponent<ui> ();
		Btn ("gostore", home, ui.Gostore);
		Btn ("gosetting", home, ui.Setting);
		Btn ("quit", home, ui.Quitgame);
		Btn ("showachie", home, center.showachie);
		Btn ("leaderboard", home, center.showleaderbroad);
		Button share = Btn ("share", home, null);
		screenshot shot = share.gameObject.AddComponent<screenshot> ();
		shot.sharebtn = share;
		share.onClick.AddListener (shot.ButtonShare);
		ui.leftButton = Btn ("left", home, ui.clickLeftButton).gameObject;
		ui.rightButton = Btn ("right", home, ui.clickRightButton).gameObject;
		ui.rightButton.SetActive (false);
		ui.uicote1 = Obj ("uicote1", home);
		ui.uicote2 = Obj ("uicote2", home);
		ui.uicote3 = Obj ("uicote3", home);
		ui.uicote4 = Obj ("uicote4", home);
		ui.uicote5 = Obj ("uicote5", home);
		ui.uicote6 = Obj ("uicote6", home);
		ui.nextcotehand = Obj ("nexthand", home, false);

		GameObject barn = Obj ("barn", home);
		Obj ("barnicon", barn);
		Label ("barnname", barn);
		Label ("barncount", barn);
		Label ("barnlabel", barn, "Upgrade");
		Button upgrade = Btn ("upgrade", barn, null);
		Label ("upgradeprice", upgrade.gameObject);
		upgrade.onClick.AddListener (barn.AddComponent<Barn> ().Upgrade);

		GameObject sheepList = Obj ("sheeplist", home);
		sheepList.AddComponent<ScrollRect> ();
		Sprite locked = new Sprite { name = "locked" };
		for (int lv = 1; lv <= 30; lv++) {
			int level = lv;
			GameObject row = Obj ("sheep" + lv, sheepList);
			Button byCoin = Btn ("buycoin" + lv, row, () => ui.Buysheepbycoin (level));
			Label ("cps" + lv, byCoin.gameObject);
			Label ("coinprice" + lv, byCoin.gameObject);
			Picture ("icon" + lv, byCoin.gameObject);
			Label ("gemprice" + lv, Btn ("buygem" + lv, row, () => ui.Buysheepbygem (level)).gameObject);
			Updatepurchase purchase = row.AddComponent<Updatepurchase> ();
			purchase.lv = lv;
			purchase.spriteForcus = locked;
			// The row's labels are only refreshed by Resetpurchase, so a coin buy shows the next price.
			byCoin.onClick.AddListener (purchase.Resetpurchase);
		}

		GameObject fb = Obj ("facebook", home);
		GameObject loggedIn = Obj ("fbloggedin", fb, false), loggedOut = Obj ("fbloggedout", fb);
		facebook.fb_objArray = new GameObject[] { loggedIn, loggedOut };
		facebook.connectButton = Btn ("fbconnect", loggedOut, facebook.Connect).gameObject.AddComponent<DefaultPreviewButton> ();
		Btn ("fblogout", loggedIn, facebook.LogOut);
		Btn ("fbinvite", loggedIn, facebook.SendInv);
		Btn ("fbrequest", loggedIn, facebook.AppRequest);
		facebook.status = Label ("fbstatus", fb);
		facebook.avatar = Picture ("fbavatar", fb);
		facebook.Name = Label ("fbname", fb);
		facebook.Location = Label ("fblocation", fb);
		facebook.Language = Label ("fblanguage", fb);
		facebook.Mail = Label ("fbmail", fb);

		GameObject store = ui.store = Obj ("store", canvas, false);
		ui.coin = new Text[] { coinText, Label ("storecoin", store) };
		ui.gem = new Text[] { gemText, Label ("storegem", store) };
		Btn ("gohome", store, ui.Gohome);
		shop.freegembtn = Btn ("freegem", store, shop.ClickFreeGemBtn).gameObject;
		Btn ("buy60gem", store, shop.ClickBuy60Gem);
		Btn ("buy200gem", store, shop.ClickBuy200Gem);
		Btn ("buy500gem", store, shop.ClickBuy500Gem);
		Btn ("buy1200gem", store, shop.ClickBuy1200Gem);
		Btn ("buy3500gem", store, shop.ClickBuy3500Gem);
		locks.btnlist = new GameObject[] {
			Btn ("removeads", store, shop.ClickRemoveAds).gameObject, Btn ("doublecoin", store, shop.ClickDoubleCoin).gameObject, sheepList
		};
		Sprite pipOn = new Sprite { name = "on" }, pipOff = new Sprite { name = "off" };
		// Each row's children stand at the indices Updateitem reads.
		Updateitem item1 = Item (store, 1, pipOn, pipOff);
		Picture ("item1icon", item1.gameObject);
		Label ("item1title", item1.gameObject, "Double income");
		Label ("item1desc", item1.gameObject, "2 hours");
		item1.gem = Label ("item1price", item1.gameObject, "5");
		item1.note = Label ("item1note", item1.gameObject);
		Btn ("buyitem1", item1.gameObject, shop.ClickItem1);
		Label ("item1time", item1.gameObject);
		Updateitem item2 = Item (store, 2, pipOn, pipOff);
		item2.childobject = new Image[5];
		for (int i = 0; i < 5; i++) item2.childobject [i] = Picture ("item2pip" + (i + 1), item2.gameObject);
		Label ("item2title", item2.gameObject, "Speed");
		item2.coin = Label ("item2coin", item2.gameObject, "500");
		item2.gem = Label ("item2gem", item2.gameObject, "5");
		item2.note = Label ("item2note", item2.gameObject, "8s");
		Picture ("item2icon", item2.gameObject);
		Btn ("buyitem2coin", item2.gameObject, shop.ClickItem2coin);
		Btn ("buyitem2gem", item2.gameObject, shop.ClickItem2);
		Updateitem item3 = Item (store, 3, pipOn, pipOff);
		Picture ("item3icon", item3.gameObject);
		Label ("item3title", item3.gameObject, "Mike");
		item3.coin = Label ("item3coin", item3.gameObject, "500");
		item3.gem = Label ("item3gem", item3.gameObject, "5");
		Btn ("buyitem3coin", item3.gameObject, shop.ClickItem3coin);
		Btn ("buyitem3gem", item3.gameObject, shop.ClickItem3gem);
		item3.note = Label ("item3note", item3.gameObject, "2");
		Updateitem item4 = Item (store, 4, pipOn, pipOff);
		Picture ("item4icon", item4.gameObject);
		Label ("item4title", item4.gameObject, "Greg");
		item4.coin = Label ("item4coin", item4.gameObject, "500");
		item4.gem = Label ("item4gem", item4.gameObject, "5");
		item4.note = Label ("item4note", item4.gameObject, "2");
		Picture ("item4frame", item4.gameObject);
		Btn ("buyitem4coin", item4.gameObject, shop.ClickItem4coin);
		Btn ("buyitem4gem", item4.gameObject, shop.ClickItem4gem);

		GameObject congrate = ui.congrate = gc.congrate = Obj ("congrate", canvas, false);
		congrate.AddComponent<congrate> ();
		Obj ("congratebg", congrate);
		Label ("congratetitle", congrate, "NEW SHEEP");
		Picture ("congrateimage", congrate);
		Btn ("closecongrate", congrate, ui.Close_congra);
		Obj ("congrateglow", congrate);
		Label ("congratename", congrate);
		Label ("congraterate", congrate);

		ui.paneltony = gc.tony = Panel ("tonypanel", canvas, "Mike", ui);
		ui.panelmark = gc.mark = Panel ("markpanel", canvas, "Greg", ui);
		ui.maxsheep = Panel ("maxsheep", canvas, "Full", ui);
		GameObject quit = ui.quitgame = Obj ("quitgame", canvas, false);
		Btn ("exit", quit, ui.Exitgame);
		Btn ("cancelquit", quit, () => ui.Disable (quit));
		GameObject rating = ui.rating = Obj ("rating", canvas, false);
		Btn ("rateyes", rating, ui.Rating);
		Btn ("ratelater", rating, () => ui.Disable (rating));
		ui.tutorial = Obj ("tutorial", canvas, false);
		Btn ("closetutorial", ui.tutorial, ui.closetutorial);

		GameObject setting = ui.setting = Obj ("setting", canvas, false);
		Btn ("closesetting", setting, ui.Setting);
		Btn ("musicbtn", setting, sound.ClickBgBTN);
		Btn ("soundbtn", setting, sound.ClickSoundBTN);
		sound.soundlist = new GameObject[] { Sound ("music", null).gameObject, Sound ("sound", null).gameObject };
		sound.imageban = new GameObject[] { Obj ("musicoff", setting), Obj ("soundoff", setting) };
		Btn ("rate", setting, ui.Rating);
		Btn ("fbpage", setting, ui.Fbcomunities);
		Btn ("googleplus", setting, ui.googleplus);
		Btn ("twitter", setting, ui.twitter);
		Btn ("sharefb", setting, ui.ShareFacebookBTN);
		Btn ("spiderjump", setting, ui.Spjumpgame);
		Btn ("fathero", setting, ui.FatHerogame);
		Btn ("fantasyfight", setting, ui.Fantasygame);
		Btn ("slybird", setting, ui.Shootmegame);
		GameObject more = Obj ("moregames", setting);
		MoreGame (more, "ninjajump", game => game.ninjaJump);
		MoreGame (more, "deadslash", game => game.DeadSlash);
		MoreGame (more, "tomcat", game => game.TomCat);
		MoreGame (more, "owngame", game => game.SheepEvo);

		GameObject achievements = center.achie_obj = Obj ("achievements", canvas, false);
		for (int id = 1; id <= 6; id++) Achievement (achievements, id);
		Btn ("closeachie", achievements, center.closeachie);
		center.moneyeff_obj = Label ("moneyeff", canvas).gameObject;
		center.moneyeff_obj.SetActive (false);
		center.moneyeff_obj.AddComponent<flyeff> ();

		// The tutorial hand and its overlay.
		GameObject hand = ui.tutorialdesktop = Obj ("hand");
		hand.AddComponent<SpriteRenderer> ();
		hand.AddComponent<Animator> ();
		hand.AddComponent<tutorialcontroller> ();
		GameObject overlay = Obj ("overlay");
		overlay.AddComponent<SpriteRenderer> ();
		overlay.AddComponent<closetutorial> ();

		// The other pieces.
		GameObject enemy = Obj ("enemy");
		enemy.transform.position = new Vector3 (6, 6, 0);
		enemy.AddComponent<CircleCollider2D> ();
		enemy.AddComponent<enemy> ().itemdrop = coin;
		GameObject drop = Obj ("dropitem");
		drop.tag = "1";
		drop.transform.position = new Vector3 (5, 6, 0);
		drop.AddComponent<DropItem> ().ItemDroplist = new GameObject[] { coin };
		Obj ("exampleclass").AddComponent<ExampleClass> ();
		Obj ("Tony").AddComponent<Tony> ();
	}

	static GameObject Obj (string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject (name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive (active);
		return go;
	}

	static Text Label (string name, GameObject parent, string text = "") {
		Text label = Obj (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static Image Picture (string name, GameObject parent) {
		return Obj (name, parent).AddComponent<Image> ();
	}

	static Button Btn (string name, GameObject parent, UnityAction onClick) {
		Button button = Obj (name, parent).AddComponent<Button> ();
		if (onClick != null) button.onClick.AddListener (onClick);
		return button;
	}

	static AudioSource Sound (string name, GameObject parent) {
		return Obj (name, parent).AddComponent<AudioSource> ();
	}

	static GameObject Effect (string name) {
		return Engine.Prefab (Obj (name));
	}

	/// <summary>A panel whose child 2 is its message, with a close button.</summary>
	static GameObject Panel (string name, GameObject canvas, string title, UIcontroller ui) {
		GameObject panel = Obj (name, canvas, false);
		Obj (name + "bg", panel);
		Label (name + "title", panel, title);
		Label (name + "text", panel);
		Btn ("close" + name, panel, () => ui.Disable (panel));
		return panel;
	}

	/// <summary>A more-game button carries its own moregame, which the game's own one removes.</summary>
	static void MoreGame (GameObject parent, string name, System.Func<moregame, UnityAction> link) {
		Button button = Btn (name, parent, null);
		button.onClick.AddListener (link (button.gameObject.AddComponent<moregame> ()));
	}

	static Updateitem Item (GameObject store, int item, Sprite on, Sprite off) {
		Updateitem row = Obj ("item" + item + "row", store).AddComponent<Updateitem> ();
		row.item = item;
		row.enable = on;
		row.disable = off;
		row.notetext = new string[0];
		return row;
	}

	static void Achievement (GameObject panel, int id) {
		GameObject row = Obj ("item" + id, panel);
		achievermentcontroller achievement = row.AddComponent<achievermentcontroller> ();
		achievement.button = Btn ("claim" + id, row, () => achievement.Press_Btn (id));
		achievement.button.interactable = false;
		achievement.item_txt = Label ("reward" + id, row);
		achievement.item_barnum_txt = Label ("stage" + id, row);
		achievement.enable_img = new Sprite { name = "done" };
		achievement.imglist = new Image[4];
		for (int i = 0; i < 4; i++) achievement.imglist [i] = Picture ("item" + id + "pip" + (i + 1), row);
	}

	static GameObject Egg (string name, long money) {
		GameObject egg = Obj (name);
		egg.AddComponent<Egg> ().money = money;
		GameObject text = Obj (name + "text", egg);
		text.AddComponent<MeshRenderer> ();
		text.AddComponent<TextMesh> ();
		return egg;
	}

	/// <summary>A box: it breaks into a sheep when tapped, and its WalkRandom stays off (it earns nothing).</summary>
	static GameObject Box (GameObject pen, GameObject coin) {
		GameObject box = Obj ("box", pen);
		box.transform.position = new Vector3 (0, 3, 0);
		box.AddComponent<BreakOnlick> ();
		box.AddComponent<CircleCollider2D> ();
		WalkRandom walk = box.AddComponent<WalkRandom> ();
		walk.enabled = false;
		walk.coin_obj = coin;
		return box;
	}

	static GameObject Sheep (GameObject coin) {
		GameObject sheep = Obj ("pet");
		WalkRandom walk = sheep.AddComponent<WalkRandom> ();
		walk.coin_obj = coin;
		walk.scale = new float[40];
		for (int i = 0; i < 40; i++) walk.scale [i] = 0.5f + 0.02f * i;
		sheep.AddComponent<Drag> ().pressEff = Effect ("presseff");
		sheep.AddComponent<CircleCollider2D> ();
		Obj ("spine", sheep).AddComponent<SkeletonAnimation> ();
		return sheep;
	}

	static GameObject BonusPet (string name, GameObject drop, GameObject hit) {
		GameObject pet = Engine.Prefab (Obj (name));
		BonusPet bonus = pet.AddComponent<BonusPet> ();
		bonus.itemdrop = drop;
		bonus.hiteff = hit;
		Obj (name + "spine", pet).AddComponent<SkeletonAnimation> ();
		return pet;
	}
}
