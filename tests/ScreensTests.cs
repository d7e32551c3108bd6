/*
 * Tests the menu and map screens: banner and link buttons, Home's play and exit box, FullScreen's
 * Escape handling, the setting slide-out, level unlocking on the map, the finish panel, next-level
 * buttons and the effect sequence. Each test builds its scene objects by hand, drives input with
 * Host.Tap and Host.PressKey and time with Host.Frame and Host.Run. It then reads object activity,
 * Time.timeScale, AudioListener.pause, BannerView.current and the recorded loads and URLs. A level
 * change through loading shows as loadedLevelName "Loading" with MyAdsManager.levelToLoad holding
 * the target.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>Ads and links, Home, Map and the level finish.</summary>
public class ScreensTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so each one starts after a reset.
	/// </summary>
	public ScreensTests() { Host.Reset(); }

	/// <summary>
	/// Buttons carry a BoxCollider2D; the map's locked levels have it turned off.
	/// </summary>
	static GameObject Button(string name, float x, float y) => Play.Obj(name, new Vector3(x, y, 0), typeof(BoxCollider2D));

	static GameObject Hidden(string name) {
		var go = Play.Obj(name);
		go.SetActive(false);
		return go;
	}

	// A scene's FullScreen, with the camera it fixes and the MyAdsManager that made the ads.
	static void WithFullScreen(bool banner, GameObject dialog = null) {
		// The camera and MyAdsManager are made once per test, so a second call only adds another
		// FullScreen; the frame lets MyAdsManager run before any FullScreen exists.
		if (Camera.main == null) {
			Play.Camera();
			Play.Obj("MyAdsManager", typeof(MyAdsManager));
			Host.Frame();
		}
		// EnableBanner and DialogQuit are set after AddComponent, so they are in place only from
		// the following frame on.
		var fs = Play.Obj("FullScreen").AddComponent<FullScreen>();
		fs.EnableBanner = banner;
		fs.DialogQuit = dialog;
		Host.Frame();
	}

	[Fact]
	public void Banner_follows_the_scene_and_links_open_their_urls() {
		// Both FullScreens in this test drive the same BannerView.current: true shows it, the
		// later false hides it.
		WithFullScreen(true);
		Assert.True(BannerView.current.showing);
		WithFullScreen(false);
		Assert.False(BannerView.current.showing);

		// The More and Policy taps and ShowMoreGame each open one URL, recorded in call order in
		// Application.openedURLs.
		Button("More", -2, 0).AddComponent<Button_Moregame>();
		Button("Policy", 2, 0).AddComponent<Policy_Button_Url>();
		Host.Tap(GameObject.Find("More"));
		Host.Tap(GameObject.Find("Policy"));
		MyAdsManager.ShowMoreGame();
		Assert.Equal(new[] { "market://search?q=pub:veltenor+Studio", "market://search?q=pub:Sample+Games", MyAdsManager.myURL },
			Application.openedURLs);
	}

	[Fact]
	public void Play_goes_to_the_map_through_loading() {
		// Play does not load Map itself: it loads "Loading" and leaves "Map" in levelToLoad.
		Host.Tap(Button("Play", 0, 0).AddComponent<Home_Button_Play>().gameObject);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Map", MyAdsManager.levelToLoad);
	}

	[Fact]
	public void Escape_opens_the_exit_box_no_closes_it_yes_quits() {
		var box = Play.Obj("BoxExit");
		box.tag = "BoxExit";
		Button("No", -1, 0).transform.SetParent(box.transform);
		Button("Yes", 1, 0).transform.SetParent(box.transform);
		box.transform.Find("No").gameObject.AddComponent<Home_Button_No>().boxExit = box;
		box.transform.Find("Yes").gameObject.AddComponent<Home_Button_Yes>();
		// The box is tagged and registered under "BoxExit", and the test finds the shown box with
		// FindWithTag after Escape.
		Resources.Register("BoxExit", box);
		Play.Obj("Home", typeof(Home_BoxExit));
		Host.Frame();

		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		var shown = GameObject.FindWithTag("BoxExit");
		Assert.NotNull(shown);
		Assert.Equal(0, Time.timeScale);
		Host.Tap(shown.transform.Find("No").gameObject);
		// Unity's == reports a destroyed object as null, so this passes once No has destroyed the
		// box.
		Assert.True(shown == null);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Application.quitCalled);

		// Escape shows a box again, and Yes is looked up on that one, since the first was
		// destroyed.
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Host.Tap(GameObject.FindWithTag("BoxExit").transform.Find("Yes").gameObject);
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void Escape_closes_the_terms_first_then_toggles_the_quit_dialog() {
		var terms = Play.Obj("TermOfUse1", typeof(TermOfUse));
		var dialog = Hidden("DialogQuit");
		WithFullScreen(true, dialog);

		// The first Escape only closes the active TermOfUse; the second opens the dialog, pausing
		// time and audio and hiding the banner; the third undoes all of that.
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.False(terms.activeSelf);
		Assert.False(dialog.activeSelf);

		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.True(dialog.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.False(BannerView.current.showing);

		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.False(dialog.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.True(BannerView.current.showing);
	}

	[Fact]
	public void Setting_slides_its_buttons_in_and_back_out() {
		Level.Audio();
		// Setting sits at x 6 and its buttons at x -5; one tap slides them to x 6 within 0.5 s, a
		// second slides them back, each checked to two decimals.
		var setting = Button("Setting", 6, 3).AddComponent<Button_Setting>();
		setting.button = new[] { Play.Obj("Sound", new Vector3(-5, 2, 0)), Play.Obj("Rate", new Vector3(-5, 1, 0)) };
		Host.Frame();
		Host.Tap(setting.gameObject);
		Host.Run(0.5f);
		Assert.All(setting.button, b => Assert.Equal(6, b.transform.position.x, 2));
		Host.Tap(setting.gameObject);
		Host.Run(0.5f);
		Assert.All(setting.button, b => Assert.Equal(-5, b.transform.position.x, 2));
	}

	// The Map scene: four level buttons (locked: colliders off), their hints and done marks, the intro
	// with its close button and its two clips.
	static Map_Level Map(out Map_Button_Close close, out Map_Audio intro) {
		Level.Audio();
		var map = Play.Obj("Map").AddComponent<Map_Level>();
		map.level = new GameObject[4];
		map.help = new GameObject[4];
		map.particle_done = new GameObject[4];
		map.sp_complete = new Sprite[4];
		for (int i = 0; i < 4; i++) {
			// Levels sit at x -4, -2, 0 and 2 with scenes Lv1 to Lv4, and both colliders off so
			// they start locked.
			var lv = Button("Level" + i, 2 * i - 4, 0);
			lv.AddComponent<SpriteRenderer>();
			lv.AddComponent<CircleCollider2D>().enabled = false;
			lv.GetComponent<BoxCollider2D>().enabled = false;
			lv.AddComponent<Map_Button_Level>().scene = "Lv" + (i + 1);
			map.level[i] = lv;
			map.help[i] = Hidden("Help" + i);
			map.particle_done[i] = Hidden("Done" + i);
			map.sp_complete[i] = Play.Sprite("complete" + i);
		}
		close = Button("Close", 5, 3).AddComponent<Map_Button_Close>();
		close.hideObj = new[] { Play.Obj("IntroPanel") };
		close.nhan_vat = Play.Obj("NhanVat", new Vector3(0, -2, 0));
		close.bgSound = Play.Obj("Bg", typeof(AudioSource)).GetComponent<AudioSource>();
		close.bgSound.clip = Play.Clip("bg", 60);
		close.settingButton = Button("Setting", 6, -3);
		// The setting button stays untappable until the intro closes.
		close.settingButton.GetComponent<Collider2D>().enabled = false;
		intro = Play.Obj("MapAudio", typeof(AudioSource)).AddComponent<Map_Audio>();
		// The clips last 2 s and 1 s, so the intro plays for 3 s before ending by itself.
		intro.audioIntro = new[] { Play.Clip("intro0", 2), Play.Clip("intro1", 1) };
		intro.bgSound = close.bgSound;
		return map;
	}

	/// <summary>
	/// For n open levels, levels 0 to n-1 have their done mark, complete sprite and both colliders,
	/// and only level n-1 shows its hint; with n 3, help[2] alone is shown.
	/// </summary>
	static void AssertUnlocked(Map_Level map, int n) {
		for (int i = 0; i < 4; i++) {
			Assert.Equal(i < n, map.particle_done[i].activeSelf);
			Assert.Equal(i < n, map.level[i].GetComponent<SpriteRenderer>().sprite == map.sp_complete[i]);
			Assert.Equal(i < n, map.level[i].GetComponent<BoxCollider2D>().enabled);
			Assert.Equal(i < n, map.level[i].GetComponent<CircleCollider2D>().enabled);
			Assert.Equal(i == n - 1, map.help[i].activeSelf);
		}
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Map_opens_the_levels_below_lv_when_the_intro_closes(bool tapClose) {
		// A saved lv of 3 opens three levels.
		PlayerPrefs.SetInt("lv", 3);
		var map = Map(out var close, out var intro);
		Host.Frame();
		Assert.Equal("intro0", intro.GetComponent<AudioSource>().clip.name);
		Assert.False(map.level[0].GetComponent<BoxCollider2D>().enabled);
		if (tapClose)
			Host.Tap(close.gameObject);
		else {
			// At 2.1 s the second clip plays and the panel is still up; one more second passes the
			// 3 s intro, which then closes itself like a tap on Close.
			Host.Run(2.1f);
			Assert.Equal("intro1", intro.GetComponent<AudioSource>().clip.name);
			Assert.True(close.hideObj[0].activeSelf);
			Host.Run(1);
		}
		Assert.False(close.hideObj[0].activeSelf);
		Assert.True(close.bgSound.isPlaying);
		Assert.True(close.settingButton.GetComponent<Collider2D>().enabled);
		AssertUnlocked(map, 3);

		// level[2] holds scene Lv3, so tapping it loads that scene through "Loading".
		Host.Tap(map.level[2]);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Lv3", MyAdsManager.levelToLoad);
	}

	[Fact]
	public void Map_without_lv_opens_only_the_first_level() {
		PlayerPrefs.SetInt("sound", 0);
		var map = Map(out var close, out _);
		// With no lv saved, one level opens once the 3 s intro has passed.
		Host.Run(3.1f);
		AssertUnlocked(map, 1);
		// With the sound off the intro's end starts no music.
		Assert.False(close.bgSound.isPlaying);
	}

	[Fact]
	public void Finish_shows_ticks_then_stars_then_goes_through_loading() {
		Level.Audio();
		var panel = Hidden("PanelFinish").AddComponent<PanelFinish>();
		panel.sao1 = Hidden("Sao1");
		panel.sao2 = Hidden("Sao2");
		panel.sao3 = Hidden("Sao3");
		var tick = Play.Obj("Tick").AddComponent<PopupTick>();
		tick.finishObj = panel.gameObject;
		tick.tick = new[] { Hidden("Tick0"), Hidden("Tick1"), Hidden("Tick2") };
		// Ticks appear in turn: two by 0.5 s, the third by 0.9 s; by 1.85 s the panel opens and
		// the tick popup hides; stars follow at 2.4 s and 2.9 s.
		Host.Run(0.5f);
		Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(tick.tick, t => t.activeSelf));
		Host.Run(0.4f);
		Assert.True(tick.tick[2].activeSelf);
		Assert.False(panel.gameObject.activeSelf);
		Host.Run(0.95f);
		Assert.True(panel.gameObject.activeSelf);
		Assert.False(tick.gameObject.activeSelf);

		Host.Run(0.55f);
		Assert.True(panel.sao1.activeSelf);
		Assert.False(panel.sao2.activeSelf);
		Host.Run(0.5f);
		Assert.True(panel.sao2.activeSelf);
		// nextLevel is called directly; the load shows after one frame.
		panel.nextLevel("Lv4");
		Host.Frame();
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Lv4", MyAdsManager.levelToLoad);
	}

	[Fact]
	public void Next_level_buttons_load_the_next_level() {
		var next = Button("Next", 0, 0).AddComponent<Button_Next_Level>();
		next.gameObject.AddComponent<SpriteRenderer>();
		next.nextLevel = "Lv5";
		Host.Frame();
		Host.Tap(next.gameObject);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Lv5", MyAdsManager.levelToLoad);

		// NextLevel loads its scene directly, without the "Loading" step.
		Button("Home", 0, 0).AddComponent<NextLevel>().nextScene = "Home";
		Host.Tap(GameObject.Find("Home"));
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void Effects_play_in_turn_and_hide_after_their_duration() {
		var fx = Level.Effects();
		fx.eff = new[] { Hidden("Fx0"), Hidden("Fx1") };
		foreach (var e in fx.eff) e.AddComponent<ParticleSystem>().duration = 1;
		Host.Frame();
		// After Complete, Fx0 shows at once and Fx1 0.5 s later; with a duration of 1 s each, Fx0
		// is off by 1.1 s and Fx1 by 1.6 s.
		EffectComplete.ins.Complete();
		Host.Frame();
		Assert.True(fx.eff[0].activeSelf);
		Assert.False(fx.eff[1].activeSelf);
		Host.Run(0.5f);
		Assert.True(fx.eff[1].activeSelf);
		Host.Run(0.6f);
		Assert.False(fx.eff[0].activeSelf);
		Assert.True(fx.eff[1].activeSelf);
		Host.Run(0.5f);
		Assert.False(fx.eff[1].activeSelf);
	}
}
