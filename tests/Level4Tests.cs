/*
 * Builds Level 4 scenes in code, drives them with Host taps, drags, holds and timed waits, and
 * checks collider flags, active flags, sprites, hint positions and the saved "lv" value. The first
 * test chains the third instrument's steps together: each step's nextAction is the collider that
 * opens the next step, from the screwdriver to the cang button, from the roll to the cloth, and
 * from the cloth's two spots to the mended sprite. The other two tests check single rules: a key
 * that fits only its own slot, and a spray spot that counts once. The constructor resets the Host
 * before every test.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Level 4, three instruments: the last one (screw, string, cloth) ends the level; keys and spray rules.</summary>
public class Level4Tests {
	public Level4Tests() { Host.Reset(); }

	static GameObject Shut(GameObject g) { g.GetComponent<Collider2D>().enabled = false; return g; }
	static bool Lit(GameObject g) => g.GetComponent<Collider2D>().enabled;
	static GameObject Sr(string n) => Obj(n, typeof(SpriteRenderer));
	static GameObject An(string n) => Obj(n, typeof(Animation));

	/// <summary>The hand hint (CurHelp), ten sets of six marks at (10 + s, i); the UI pointer (ControlHelp).</summary>
	static CurHelp Hints() {
		var h = Obj("hand").AddComponent<CurHelp>();
		h.pHelp = Enumerable.Range(0, 10).Select(s => {
			var p = Obj("set" + s).AddComponent<PosHelp>();
			p.pos = Enumerable.Range(0, 6).Select(i => Obj("pos", 10 + s, i)).ToArray();
			return p;
		}).ToArray();
		var c = Obj("pointer", typeof(SpriteRenderer)).AddComponent<ControlHelp>();
		c.pos_start = Obj("ui0", -6, 3);
		c.pos_move = new[] { Obj("ui1", -6, 2), Obj("ui2", -6, 1) };
		return h;
	}
	static Vector3 HintAt(CurHelp h, int s, int i) => h.pHelp[s].pos[i].transform.position;


	[Fact]
	public void Mending_the_guitar_last_ends_with_the_tick_and_level_5() {
		Level.Audio();
		Level.Effects();
		Play.Camera();
		Hints();
		var gm = Obj("gm").AddComponent<Lv4_NhacCuHong>();
		gm.bg_popup = Off("bg_popup");
		gm.helpItem = Obj("h");
		gm.tick = Off("tick");
		// Three instruments stand at x = -4, 0 and 4, all closed to input. Only instrument 2 gets
		// a pick component.
		gm.nhac_cu = Enumerable.Range(0, 3).Select(i => Shut(Obj("instrument" + i, -4 + 4 * i, 3.2f, typeof(SpriteRenderer), typeof(BoxCollider2D)))).ToArray();
		gm.sp_hong = Enumerable.Range(0, 3).Select(i => Play.Sprite("broken" + i)).ToArray();
		gm.sp_done = Enumerable.Range(0, 3).Select(i => Play.Sprite("mended" + i)).ToArray();
		gm.hieu_ung = Enumerable.Range(0, 3).Select(i => Off("smoke" + i)).ToArray();
		var helpUI = Obj("help_ui", typeof(SpriteRenderer));
		var popup = Off("popup");
		var ui = Off("menu");
		var pick = gm.nhac_cu[2].AddComponent<Lv4_ChonNhacCu>();
		pick.helpUI = helpUI;
		pick.helpItem = gm.helpItem;
		pick.bg_popup = gm.bg_popup;
		pick.popup = popup;
		pick.UI = ui;
		// Strings: screwdriver button, screwdriver, screw.
		var cang = Shut(Obj("cang_bt", -5, -1.5f, typeof(BoxCollider2D)));
		var tvBt = Obj("screwdriver_bt", -5, -3, typeof(BoxCollider2D)).AddComponent<Lv4_TuaVitBT>();
		tvBt.helpUI = helpUI;
		tvBt.helpItem = Obj("h");
		tvBt.icon = Obj("tv_icon", typeof(SpriteRenderer), typeof(Animation));
		tvBt.tua_vit = Obj("screwdriver", -3, -3, typeof(BoxCollider2D), typeof(SpriteRenderer), typeof(Animator));
		tvBt.tua_vit.tag = "Lv4_tuavit";
		var tv = tvBt.tua_vit.AddComponent<Lv4_TuaVit>();
		tv.helpUI = helpUI;
		tv.helpItem = Obj("h");
		tv.nextAction = cang;
		tv.nextIcon = An("cang_icon");
		tv.icon = Off("tv_done");
		var screw = Obj("screw", -1.5f, 0.35f, typeof(BoxCollider2D), typeof(Animation)).AddComponent<Lv4_VaChamTuaVit>();
		screw.particle = Off("p");
		// The broken string, thrown off; the roll that replaces it.
		var str = Obj("broken_string", 0.5f, 1, typeof(BoxCollider2D), typeof(Animator)).AddComponent<Lv4_VutDayDanHong>();
		// The roll starts inactive at (3, -1), the same place as pos_cuon_day_dan. It must be
		// active before it can be tapped.
		var roll = Off("roll", typeof(BoxCollider2D), typeof(SpriteRenderer));
		roll.transform.position = new Vector3(3, -1, 0);
		str.helpItemKeoDay = Obj("h");
		str.helpItem = Off("h");
		str.bg_popup = Sr("bg_strings");
		str.particle = Off("p");
		str.icon = Sr("roll_icon");
		str.cuon_day = roll;
		str.pos_cuon_day_dan = At(3, -1);
		var c = cang.AddComponent<Lv4_CangDayBT>();
		c.helpUI = helpUI;
		c.helpItem = Obj("h");
		// The cang button shares the string's popup background through the field spelled bg_pupop.
		c.bg_pupop = str.bg_popup;
		c.icon = An("cang_icon2");
		c.day_dan_hong = str.gameObject;
		// The cloth and its two spots.
		var cloth = Shut(Obj("cloth", 5, -3, typeof(BoxCollider2D), typeof(SpriteRenderer)));
		cloth.tag = "Lv4_KhanLau";
		var k = cloth.AddComponent<Lv4_KhanLau2>();
		k.icon = An("cloth_icon");
		k.helpUI = helpUI;
		k.helpItem = Obj("h");
		k.iconObj = Sr("cloth_tool");
		k.particle = Off("p");
		k.popup = popup;
		k.UI = ui;
		k.animator = Obj("player", typeof(Animator)).GetComponent<Animator>();
		k.pos_nhac_cu_done = At(4, 3.2f);
		k.pos_nhac_cu_truoc_done = At(0, 0);
		k.nhac_cu_done = Off("guitar_flying", typeof(SpriteRenderer));
		k.sp_nhac_cu_done = Play.Sprite("guitar");
		k.light = Off("light");
		k.particleDone = new[] { Off("p") };
		var cr = roll.AddComponent<Lv4_CuonDayDanBT>();
		cr.particle = new[] { Off("p"), Off("p") };
		cr.day_dan_done = Off("new_string");
		cr.helpItem = Obj("h");
		cr.helpUI = helpUI;
		cr.nextAction = cloth;
		cr.nextIcon = An("cloth_icon2");
		cr.icon = Sr("roll_done");
		cr.transIcon = At(-5, 0);
		// The two dirt spots sit at (1.5, 0) and (1.5, -2). Each is numbered by stt, so the cloth
		// can count them apart.
		var spots = Enumerable.Range(0, 2).Select(i => Obj("dirt" + i, 1.5f, -2f * i, typeof(BoxCollider2D), typeof(SpriteRenderer))).ToArray();
		for (int i = 0; i < 2; i++) {
			var s = spots[i].AddComponent<Lv4_VaChamKhanLau2>();
			s.stt = i;
			s.particle = Off("p");
		}

		Host.Frame();
		gm.StartGame();
		Host.Run(3.2f);
		// What mending the keyboard and the drum leaves behind: their cloths' reports.
		gm.checkSuccess(0);
		gm.checkSuccess(1);
		Host.Tap(gm.nhac_cu[2]);
		Assert.True(popup.activeSelf);
		Host.Tap(tvBt.gameObject);
		Host.Run(1.5f);
		// The screwdriver is held on the screw for 5 seconds. Afterwards tv compares equal to
		// null, because Unity's == reports destroyed objects as null.
		Hold(tv.gameObject, screw.transform.position, 5);
		Host.Run(1);
		Assert.True(tv == null);
		Assert.True(Lit(cang));
		Host.Tap(cang);
		// The string is dragged from y = 1 to y = -1, a straight two-unit throw down.
		Host.Drag(str.gameObject, new Vector3(0.5f, -1));
		Host.Run(2.5f);
		Assert.True(roll.activeSelf);
		Host.Tap(roll);
		Assert.True(Lit(cloth));
		Hold(cloth, spots[0].transform.position, 4.5f);
		Host.Run(1);
		Hold(cloth, spots[1].transform.position, 4.5f);
		Host.Run(4);
		// Once both spots are wiped, the popup closes and instrument 2 shows its mended sprite.
		// The tick appears only after a further wait.
		Assert.False(popup.activeSelf);
		Assert.Same(gm.sp_done[2], gm.nhac_cu[2].GetComponent<SpriteRenderer>().sprite);
		Host.Run(2.1f);
		Assert.True(gm.tick.activeSelf);
		// Finishing the last instrument saves level 5 under "lv".
		Assert.Equal(5, PlayerPrefs.GetInt("lv"));
	}

	[Fact]
	public void A_key_fits_only_its_slot_and_the_hint_goes_to_the_first_broken_key() {
		Level.Audio();
		Play.Camera();
		var hand = Hints();
		var chk = Obj("keys").AddComponent<Lv4_CheckDonePhimDan>();
		chk.helpUI = Obj("help_ui", typeof(SpriteRenderer));
		chk.helpItem = Obj("h");
		chk.nextAction = Shut(Obj("spray", 6, 3, typeof(BoxCollider2D)));
		chk.nextIcon = An("spray_icon");
		chk.icon = Sr("keys_icon");
		chk.phim_dan_done = Enumerable.Range(0, 5).Select(i => {
			var key = Obj("key" + i, -4 + 2 * i, -5, typeof(BoxCollider2D), typeof(Animation));
			key.tag = "lv4_phim_dan";
			var s = key.AddComponent<Lv4_SuaPhimDan>();
			// Keys and slots are numbered from 1, so key i matches slot i by stt = i + 1.
			s.stt = i + 1;
			s.helpItem = Obj("h");
			s.originPos = At(-4 + 2 * i, -2.5f);
			// The drag component starts disabled, and the show_keys drop runs first, bringing each
			// key to y = -2.5.
			s.enabled = false;
			return key;
		}).ToArray();
		chk.phim_dan_hong = Enumerable.Range(0, 5).Select(i => Obj("broken" + i)).ToArray();
		chk.pos_phim_dan = Enumerable.Range(0, 5).Select(i => At(-4 + 2 * i, 1)).ToArray();
		chk.particle = Enumerable.Range(0, 5).Select(i => Off("p")).ToArray();
		var slots = Enumerable.Range(0, 5).Select(i => Obj("slot" + i, -4 + 2 * i, 1, typeof(BoxCollider2D))).ToArray();
		for (int i = 0; i < 5; i++) slots[i].AddComponent<Lv4_VaChamPhimDan>().stt = i + 1;
		var drop = Obj("show_keys").AddComponent<Lv4_HienPhimDam>();
		drop.item = chk.phim_dan_done;
		drop.y = -2.5f;
		Host.Run(2.5f);   // the keys drop in
		var keys = chk.phim_dan_done;

		// Key 1 is dropped on slot 0. The broken key there stays, and key 1 returns to its origin
		// height of -2.5.
		Host.Drag(keys[1], slots[0].transform.position);
		Host.Run(1);
		Assert.True(chk.phim_dan_hong[0].activeSelf);
		Assert.Equal(-2.5f, keys[1].transform.position.y, 3);
		Host.Drag(keys[1], slots[1].transform.position);
		Assert.False(chk.phim_dan_hong[1].activeSelf);
		// With key 1 fitted, the hand goes to set 1, mark 0, which is (11, 0): key 0 is the first
		// one still broken.
		Assert.Equal(HintAt(hand, 1, 0), hand.transform.position);
		Host.Drag(keys[0], slots[0].transform.position);
		// After key 0 is fitted, the hint jumps to key 2. Only key 2's animation plays, and the
		// spray stays closed because three keys are still broken.
		Assert.Equal(HintAt(hand, 1, 2), hand.transform.position);
		Assert.True(keys[2].GetComponent<Animation>().isPlaying);
		Assert.False(keys[3].GetComponent<Animation>().isPlaying);
		Assert.False(Lit(chk.nextAction));
	}

	[Fact]
	public void Spraying_one_spot_long_counts_it_once() {
		Level.Audio();
		Play.Camera();
		Hints();
		var hint = Obj("spray_hint", 0, 2, typeof(SpriteRenderer)).AddComponent<Lv4_HelpXitNuoc>();
		hint.pos_move_1 = new[] { At(-2, 0), At(-1, 0) };
		hint.pos_move_2 = new[] { At(1, 0), At(2, 0) };
		var bottle = Obj("bottle", 5, -3, typeof(BoxCollider2D), typeof(SpriteRenderer));
		bottle.tag = "Lv4_BinhXit";
		var x = bottle.AddComponent<Lv4_XitNuoc>();
		x.icon = An("bottle_icon");
		x.nextAction = Shut(Obj("cloth", 6, 3, typeof(BoxCollider2D)));
		x.nextIcon = An("cloth_icon");
		x.helpUI = Obj("help_ui", typeof(SpriteRenderer));
		x.helpItem = Obj("h");
		x.iconObj = Sr("bottle_tool");
		x.particle = Off("p");
		var spots = Enumerable.Range(0, 2).Select(i => {
			var s = Obj("dust" + i, -2 + 3 * i, 0, typeof(BoxCollider2D)).AddComponent<Lv4_VaChamXitNuoc>();
			s.stt = i;
			s.particle = Off("p", typeof(ParticleSystem));
			s.giot_nuoc = new[] { An("drop" + i) };
			return s;
		}).ToArray();
		Host.Frame();

		// Spot 0 is held for 5 seconds. If a long hold counted twice, two counts would open the
		// cloth here, so it must stay closed.
		Hold(bottle, spots[0].transform.position, 5);
		Host.Run(2);
		Assert.False(Lit(x.nextAction));
		Hold(bottle, spots[1].transform.position, 2.5f);
		Host.Run(1.5f);
		// Only after the second, different spot does the cloth open.
		Assert.True(Lit(x.nextAction));
	}
}
