/*
 * Plays level 2 with simulated input: the brushing routine, then packing six items into six slots,
 * ending with the tick and a stored "lv" of 3. Popup builds the packing popup so both tests can
 * share it. The first test runs the whole routine in order, and the second checks that slots match
 * items by index and that the hint moves to the first empty slot.
 */
using System;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Level 2, morning routine: paste, brush, rinse, then pack six items into their slots.</summary>
public class Level2Tests {
	/// <summary>
	/// xUnit creates a new instance for each test, so the host is reset before every test.
	/// </summary>
	public Level2Tests() { Host.Reset(); }

	/// <summary>
	/// Disables every Collider2D on the object and returns it, so a call can wrap a constructor.
	/// </summary>
	static GameObject Shut(GameObject g) { foreach (var c in g.GetComponents<Collider2D>()) c.enabled = false; return g; }
	static bool Playing(GameObject g) => g.GetComponent<Animation>().isPlaying;

	/// <summary>The packing popup (Lv2_GM_Popup): six items below, their six slots above, colliders off until it opens.</summary>
	static (Lv2_GM_Popup gm, GameObject[] items, GameObject[] slots) Popup() {
		// Item i sits at x -5+2i, y -2.5, under slot i at y 1.5, and the two share stt i; items
		// start with their colliders off, so a test opens the popup and waits 4.5 s before
		// dragging.
		var gm = Obj("popup").AddComponent<Lv2_GM_Popup>();
		gm.bg_popup = Off("bg_popup");
		gm.bar = Obj("bar", 0, 6);
		gm.bar_duoi = Obj("bar_duoi", 0, -6);
		gm.trans_bar = At(0, 2.5f);
		gm.trans_bar_duoi = At(0, -2.5f);
		gm.anh_sang = Off("anh_sang");
		gm.tick = Off("tick");
		gm.particle = new[] { Off("glow") };
		gm.hideObj = new[] { Off("shelf") };
		gm.icon = new GameObject[6];
		gm.trans_icon = new Transform[6];
		gm.item = new GameObject[6];
		var slots = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			float x = -5 + 2 * i;
			gm.icon[i] = Obj("icon" + i, x, 6, typeof(Animation));
			gm.trans_icon[i] = At(x, 3.2f);
			var item = Shut(Obj("item" + i, x, -2.5f, typeof(BoxCollider2D), typeof(SpriteRenderer)));
			item.tag = "lv2_do_dung";
			var k = item.AddComponent<Lv2_KeoDoDung>();
			k.stt = i;
			k.icon = Obj("item_icon" + i);
			gm.item[i] = item;
			slots[i] = Obj("slot" + i, x, 1.5f, typeof(BoxCollider2D), typeof(SpriteRenderer));
			var s = slots[i].AddComponent<Lv2_VaChamDoDung>();
			s.stt = i;
			s.sp = Play.Sprite("filled" + i);
			s.particle = Off("sparkle" + i);
		}
		return (gm, gm.item, slots);
	}


	[Fact]
	public void Morning_routine_ends_with_the_tick_and_level_3() {
		Level.Audio();
		Play.Camera();
		// The tool bar gets an empty icon array.
		Obj("tool_bar").AddComponent<Lv1_GameManage>().icon = new GameObject[0];
		// The toothpaste button the intro unlocks.
		var pasteBt = Shut(Obj("paste_bt", -5, -3, typeof(BoxCollider2D), typeof(SpriteRenderer), typeof(Animation)));
		pasteBt.AddComponent<Lv2_Button_TuypDanhRang>().helpUI = Obj("helpUI");
		var ui = Obj("ui").AddComponent<Lv2_Show_UI>();
		ui.iconNext = pasteBt;
		ui.helpUI = Off("help_ui");
		ui.bar = Obj("bar", 0, 5);
		ui.trans_bar = At(0, 3.4f);
		ui.icon = new[] { Obj("i0", -9, 3.4f), Obj("i1", -9, 3.4f) };
		// The brush: a circle to pick it up, a box that touches the mouth only while held.
		var brush = Obj("brush", -3, -2, typeof(CircleCollider2D), typeof(BoxCollider2D), typeof(SpriteRenderer));
		// Shut disables both the pick-up circle and the box, so the brush stays locked until the
		// paste step.
		Shut(brush).tag = "lv2_ban_chai";
		var kb = brush.AddComponent<Lv2_KeoBanChai>();
		kb.helpUI = Obj("h");
		kb.helpItem = Obj("h");
		kb.icon = Obj("brush_icon", typeof(Animation));
		// The tube, tapped once it has slid in.
		var tube = Shut(Obj("tube", 6, -2, typeof(BoxCollider2D), typeof(SpriteRenderer)));
		var bk = tube.AddComponent<Lv2_BoiKemDanhRang>();
		bk.helpUI = Off("h");
		bk.helpItem = Off("h");
		bk.hideIcon = Obj("h");
		bk.icon = Off("paste_icon", typeof(Animation));
		bk.nextAction = brush;
		bk.particle = Off("p");
		bk.ban_chai = Obj("prop_brush", 6, 0, typeof(SpriteRenderer));
		bk.kem_danh_rang = tube;
		bk.kem = Obj("paste", 1, -2, typeof(SpriteRenderer));
		bk.nap_kem_danh_rang = Obj("cap", 6, -2, typeof(SpriteRenderer));
		bk.pos_ban_chai = new[] { At(1, -2), At(6, 0) };
		bk.pos_kem = new[] { At(2, -2), At(1.5f, -1.6f), At(0.5f, -1.6f) };
		bk.trans_nap_kem_dr = At(2.5f, -1);
		// The cup, off screen until brushing is done, then dragged to the mouth.
		var cup = Obj("cup", 6, -1, typeof(BoxCollider2D), typeof(SpriteRenderer));
		cup.tag = "lv2_coc_nuoc";
		var kc = cup.AddComponent<Lv2_KeoCocNuoc>();
		kc.helpItem = Obj("h");
		kc.originPos = At(3, -2);
		// The cup's drag script stays disabled until brushing finishes.
		kc.enabled = false;
		var mouth = Obj("mouth", 0, 1, typeof(BoxCollider2D));
		var m = mouth.AddComponent<Lv2_VaChamBanChai>();
		m.icon_banchai = Obj("brush_done", typeof(SpriteRenderer));
		m.icon = Obj("brush_step");
		// The uniform starts shut; the test's last brushing check expects its circle collider to
		// be enabled.
		m.nextAction = Shut(Obj("uniform", -6, 3, typeof(CircleCollider2D)));
		m.nextIcon = Obj("uniform_icon", typeof(Animation));
		m.particle_done = Off("p");
		m.animator = Obj("girl", typeof(Animator)).GetComponent<Animator>();
		m.helpItem = Obj("h");
		m.particle = Off("p");
		m.helpItemCocNuoc = Off("h");
		m.coc_nuoc = cup;
		m.par_coc_nuoc = Off("p");
		m.coc_nuoc_done = Play.Sprite("empty_cup");
		m.trans_coc_nuoc = new[] { At(3, -2), At(0.3f, 0.6f) };
		var xepDo = Obj("xep_do", 5.5f, 3, typeof(BoxCollider2D));
		xepDo.AddComponent<Lv2_Button_XepDo>().UI = Obj("dress_ui");
		var (gm, items, slots) = Popup();

		Host.Frame();
		ui.StartGame();
		Host.Run(2);
		Host.Tap(pasteBt);
		Host.Run(1.5f);
		Host.Tap(tube);
		Host.Run(4.5f);
		Assert.True(bk.helpUI.activeSelf);
		Host.MouseDown(brush.transform.position);
		Host.Frame();
		Host.MouseMove(mouth.transform.position);
		// Brushing is waited on for at most 300 frames, ending early once particle_done shows.
		for (int i = 0; i < 300 && !m.particle_done.activeSelf; i++) Host.Frame();
		Assert.True(m.particle_done.activeSelf);
		// Brushed once, though the brush still touches the mouth as it flies off: the cup comes in once.
		Host.Run(1.35f);
		// The cup, which started at (6,-1), now rests on trans_coc_nuoc[0] at (3,-2).
		Assert.Equal(m.trans_coc_nuoc[0].position, cup.transform.position);
		Host.MouseUp();
		Host.Run(0.2f);
		Host.Drag(cup, mouth.transform.position);
		Host.Run(4);
		// After the rinse, the cup shows the empty-cup sprite.
		Assert.Same(m.coc_nuoc_done, cup.GetComponent<SpriteRenderer>().sprite);
		Assert.True(m.nextAction.GetComponent<CircleCollider2D>().enabled);

		Host.Tap(xepDo);
		Host.Run(4.5f);
		for (int i = 0; i < 6; i++) Host.Drag(items[i], slots[i].transform.position);
		// The tick does not appear at once; it shows after the 4.5 s run, and "lv" becomes 3.
		Assert.False(gm.tick.activeSelf);
		Host.Run(4.5f);
		Assert.True(gm.tick.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("lv"));
	}

	[Fact]
	public void A_slot_takes_only_its_item_and_the_hint_goes_to_the_first_empty_slot() {
		Level.Audio();
		Play.Camera();
		var (gm, items, slots) = Popup();
		Host.Frame();
		gm.ShowPopup();
		Host.Run(4.5f);
		Vector3 home = items[1].transform.position;
		// Dragging item 1 onto slot 0 is refused: the slot gets no sprite, and after 1 s the item
		// is back home.
		Host.Drag(items[1], slots[0].transform.position);
		Host.Run(1);
		Assert.Null(slots[0].GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(home, items[1].transform.position);

		Host.Drag(items[0], slots[0].transform.position);
		Host.Drag(items[2], slots[2].transform.position);
		Assert.NotNull(slots[0].GetComponent<SpriteRenderer>().sprite);
		// With slots 0 and 2 filled, slot 1's icon is hinted; filling slot 1 moves the hint to
		// slot 3.
		Assert.True(Playing(gm.icon[1]));
		Assert.False(Playing(gm.icon[3]));
		Host.Drag(items[1], slots[1].transform.position);
		Assert.True(Playing(gm.icon[3]));
		Assert.False(Playing(gm.icon[4]));
	}
}
