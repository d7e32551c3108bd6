/*
 * Builds each Level 3 scene in code, runs it with the Host's frames, taps, drags and timed waits,
 * and checks the results through colliders, active flags, sprites, the hand hint's position and
 * the saved "lv" value. xUnit creates a new instance for each test, and the constructor resets the
 * Host, so every test starts from a reset Host. Shut and Lit use a Collider2D's enabled flag to
 * mean that an object can take input: Shut closes it during setup, and Lit reads it back in the
 * asserts. Hand builds the marks that the positional asserts compare against.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>Level 3, cooking: from the smoothie recipe to the six dishes and two drinks; the food popup's rules; the peeling hint.</summary>
public class Level3Tests {
	public Level3Tests() { Host.Reset(); }

	/// <summary>
	/// Returns its argument so it can wrap a creation call inline. The object must carry a
	/// Collider2D, because the flag is set on whatever GetComponent finds.
	/// </summary>
	static GameObject Shut(GameObject g) { g.GetComponent<Collider2D>().enabled = false; return g; }
	/// <summary>
	/// Names run from n0 to n(k-1). For example, Offs("p", 2) gives p0 and p1.
	/// </summary>
	static GameObject[] Offs(string n, int k) => Enumerable.Range(0, k).Select(i => Off(n + i)).ToArray();
	static Sprite[] Sps(string n, int k) => Enumerable.Range(0, k).Select(i => Play.Sprite(n + i)).ToArray();
	static bool Lit(GameObject g) => g.GetComponent<Collider2D>().enabled;

	/// <summary>The hand hint (CurHelp) with nine sets of six marks, set s mark i at (10 + s, i).</summary>
	static CurHelp Hand() {
		var h = Obj("hand").AddComponent<CurHelp>();
		h.pHelp = Enumerable.Range(0, 9).Select(s => {
			var p = Obj("set" + s).AddComponent<PosHelp>();
			p.pos = Enumerable.Range(0, 6).Select(i => Obj("pos", 10 + s, i)).ToArray();
			return p;
		}).ToArray();
		return h;
	}
	static Vector3 HintAt(CurHelp h, int s, int i) => h.pHelp[s].pos[i].transform.position;

	[Fact]
	public void Smoothie_dishes_and_drinks_end_with_the_tick_and_level_4() {
		Level.Audio();
		Level.Effects();
		Play.Camera();
		var hand = Hand();
		// The blender, its lid and button, and the five fruits of which the recipe takes three.
		var blender = Obj("blender", 0, 0, typeof(BoxCollider2D));
		blender.AddComponent<Lv3_VanChamMayXay>().pos_icon = new[] { At(0, 0), At(0, 0), At(0, 0) };
		blender.GetComponent<Lv3_VanChamMayXay>().particle = Off("p");
		// The lid and the button start closed to input. The script taps them only after the step
		// before has had its wait.
		var lid = Shut(Obj("lid", 0, 1.2f, typeof(BoxCollider2D)));
		var button = Shut(Obj("button", 2, 0, typeof(BoxCollider2D)));
		button.AddComponent<Lv3_AnNutBT>().HelpItem = Obj("h");
		var lidBt = lid.AddComponent<Lv3_NapMayXayBT>();
		lidBt.helpItem = Obj("h");
		lidBt.nextAction = button;
		lidBt.pos = new[] { At(0, 2), At(-2, 2) };
		var pour = Off("pour", typeof(BoxCollider2D));
		pour.transform.position = new Vector3(-2, -0.5f, 0);
		pour.AddComponent<Lv3_RotXinhToRaCoc>();
		// The recipe object ties the whole chain together: the fruits, the blender, the lid, the
		// pour point and the end tick all hang off its fields.
		var g = Obj("recipe").AddComponent<Lv3_GoiYCongThuc>();
		g.HelpItem = Obj("h");
		g.nap_may_xay = lid;
		g.may_xay = blender;
		g.particle_may_xay = Off("p");
		g.nuoc_sinh_to = Obj("juice", typeof(SpriteRenderer));
		g.popup = Obj("popup");
		g.particle_rot_day_coc = Off("p");
		g.Ani_xay_sinh_to = new[] { Off("blend0", typeof(Animator)), Off("blend1", typeof(Animator)) };
		g.particle_dd_xinh_to = Offs("p", 2);
		g.sp_dd_sinh_to = Sps("juice", 2);
		g.sinh_to_done = Offs("glass", 1);
		g.render_sinh_to_trong_coc = new[] { Obj("glass_juice", typeof(SpriteRenderer), typeof(Animation)).GetComponent<SpriteRenderer>() };
		g.sp_sinh_to_done = Sps("glass", 2);
		g.render_icon_dialog = Obj("dialog_icon", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		g.sp_coc_sinh_to_dialog = Sps("ask", 2);
		g.particle_hien_coc_nuoc = Offs("p", 1);
		g.rot_sinh_to_ra_coc = pour;
		g.hoa_qua_sp = Sps("fruit", 5);
		g.icon = Enumerable.Range(0, 3).Select(i => Obj("recipe" + i, typeof(SpriteRenderer))).ToArray();
		g.item_hoa_qua = Enumerable.Range(0, 5).Select(i => {
			var f = Shut(Obj("fruit" + i, new[] { -5.5f, -4, -2.5f, 2.5f, 4 }[i], -3.2f, typeof(BoxCollider2D)));
			f.tag = "lv3_hoa_qua";
			f.AddComponent<Lv3_KeoHoaQua>().helpItem = Obj("h");
			return f;
		}).ToArray();
		g.pos_may_xay = new[] { At(0, 0), At(-1, 1), At(-1.5f, 1.5f), At(-2, 1.5f) };
		g.bg_popup = Obj("bg_popup");
		g.tick_done = Off("tick_done");
		g.UI = Obj("ui");
		// Four guests and six dishes; then two drinks.
		var guests = Enumerable.Range(0, 4).Select(i => Obj("guest" + i, -4.8f + 3.2f * i, 2.5f, typeof(BoxCollider2D), typeof(Animator))).ToArray();
		foreach (var c in guests) c.AddComponent<Lv3_VaChamAn>().particle = Off("p");
		var posDialog = guests.Select(c => Obj("ask_at", c.transform.position.x, 3.5f)).ToArray();
		var anims = guests.Select(c => c.GetComponent<Animator>()).ToArray();
		var food = Obj("dishes").AddComponent<Lv3_MonAn>();
		food.helpItem = Obj("h");
		food.Dialog = Off("dialog");
		food.icon = Obj("dish_icon", typeof(SpriteRenderer), typeof(Animation));
		food.icon_sp = Sps("dish", 6);
		food.posDialog = posDialog;
		food.nhan_vat = guests;
		food.ani_nhanvat = anims;
		food.mon_an = Enumerable.Range(0, 6).Select(i => {
			var d = Shut(Obj("dish" + i, -5 + 2 * i, -1.8f, typeof(BoxCollider2D)));
			d.tag = "lv3_doan";
			d.AddComponent<Lv3_ChonMonAn>().helpItem = Obj("h");
			return d;
		}).ToArray();
		var drink = Obj("drinks").AddComponent<Lv3_ChonDoUong>();
		// The drinks share the food's dialog object, so the drink loop below can check that the
		// guest is asking again.
		drink.Dialog = food.Dialog;
		drink.icon = Obj("drink_icon", typeof(Animation));
		drink.posDialog = posDialog;
		drink.ani_nhanvat = anims;
		drink.bg_popup = Off("bg_end");
		drink.tick = Off("tick");
		// A drink: a circle tapped when asked for, a box that meets the guest.
		drink.nuoc_uong = Enumerable.Range(0, 2).Select(i => {
			var d = Shut(Obj("drink" + i, -0.6f + 1.2f * i, -3.3f, typeof(CircleCollider2D), typeof(BoxCollider2D)));
			d.tag = "lv3_do_uong";
			var u = d.AddComponent<Lv3_UongNuoc>();
			u.stt = i;
			u.particle = Off("p");
			u.nuoc_trong_coc = Obj("juice_in" + i, typeof(SpriteRenderer));
			u.HelpItem = Obj("h");
			u.Dialog = food.Dialog;
			u.trans = guests.Select(c => c.transform).ToArray();
			u.my_pos = d.transform.position;
			return d;
		}).ToArray();

		Host.Frame();
		g.ShowHelp();   // the peeling's end
		// Maps a recipe slot to a fruit index by finding the slot icon's sprite in hoa_qua_sp. For
		// example, if icon[2] shows fruit3, then Fruit(2) = 3. A sprite outside that list gives
		// -1, and the drag below would then index out of range.
		int Fruit(int slot) => Array.IndexOf(g.hoa_qua_sp, g.icon[slot].GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(3, g.item_hoa_qua.Count(Lit));
		// The recipe's last fruit first: the hint stays on the first missing one.
		Host.Drag(g.item_hoa_qua[Fruit(2)], blender.transform.position);
		Host.Run(1);
		// The hint waits on set 3 at the first recipe fruit's mark, that is, at (13, Fruit(0)).
		Assert.Equal(HintAt(hand, 3, Fruit(0)), hand.transform.position);
		// The other two dropped in quick succession: each is counted for its own slot.
		Host.Drag(g.item_hoa_qua[Fruit(0)], blender.transform.position, 0.2f);
		Host.Drag(g.item_hoa_qua[Fruit(1)], blender.transform.position, 0.2f);
		Host.Run(1);
		// The waits between the taps give each step's timed work room to end before the next
		// target is tapped.
		Host.Tap(lid);
		Host.Run(2.2f);
		Host.Tap(button);
		Host.Run(2.2f);
		Host.Tap(pour);
		Host.Run(8);
		// The smoothie stage ends only when its tick is active.
		Assert.True(g.tick_done.activeSelf);

		for (int n = 0; n < 6; n++) {
			// Picks the first dish that is both active and open to input. That is the dish the
			// code has offered at this point.
			var dish = food.mon_an.First(d => d.activeSelf && Lit(d));
			// Finds the asking guest by matching the dialog's position to a mark. Unity's Vector3
			// == allows a tiny tolerance, but a dialog placed away from every mark gives -1, and
			// guests[-1] throws.
			int guest = Array.FindIndex(posDialog, p => p.transform.position == food.Dialog.transform.position);
			Host.Drag(dish, guests[guest].transform.position);
			Host.Run(2.5f);
			// A served dish must be deactivated. Otherwise the next pass of the loop could pick it
			// again.
			Assert.False(dish.activeSelf);
		}
		Host.Run(2);
		for (int n = 0; n < 2; n++) {
			// Each drink round starts only once the dialog is showing again.
			Assert.True(drink.Dialog.activeSelf);
			Host.Tap(drink.nuoc_uong.First(d => d.GetComponent<CircleCollider2D>().enabled));
			Host.Run(7.5f);
		}
		Assert.True(drink.tick.activeSelf);
		// Finishing both drinks saves level 4 under "lv".
		Assert.Equal(4, PlayerPrefs.GetInt("lv"));
	}

	[Fact]
	public void A_plate_takes_only_its_food_and_the_next_food_opens() {
		Level.Audio();
		Play.Camera();
		var hand = Hand();
		var lf = Obj("menu").AddComponent<Lv3_Food>();
		lf.helpUI = Off("h");
		lf.helpItem = Obj("h");
		lf.popup = Obj("popup");
		lf.nextIcon = Enumerable.Range(0, 6).Select(i => Obj("icon" + i, typeof(Animation))).ToArray();
		lf.nextItem = Enumerable.Range(0, 6).Select(i => {
			var f = Obj("food" + i, -5 + 2 * i, -2.5f, typeof(BoxCollider2D), typeof(STT));
			// Only food 0 starts open to input. Each later food must be unlocked by serving the
			// one before it.
			if (i > 0) Shut(f);
			f.tag = "lv3_food";
			// The index goes both into STT and into the drag component. These two values and the
			// plate's stt are what the match is checked against.
			f.GetComponent<STT>().stt = i;
			var k = f.AddComponent<Lv3_ChonDoAn>();
			k.stt = i;
			k.helpItem = Obj("h");
			k.iconObj = lf.nextIcon[i];
			return f;
		}).ToArray();
		var plates = Enumerable.Range(0, 6).Select(i => {
			var p = Obj("plate" + i, -5 + 2 * i, 2, typeof(BoxCollider2D)).AddComponent<Lv3_VaChamFood>();
			p.stt = i;
			p.food = Obj("on_plate" + i, typeof(SpriteRenderer));
			p.sp = Play.Sprite("served" + i);
			p.particle = Off("p");
			p.foodItem = Obj("menu_item" + i);
			return p;
		}).ToArray();
		Host.Frame();

		// Food 0 is first; its plate is the only one that takes it.
		Host.Drag(lf.nextItem[0], plates[1].transform.position);
		Host.Run(1);
		Assert.Null(plates[1].food.GetComponent<SpriteRenderer>().sprite);
		Assert.False(Lit(lf.nextItem[1]));
		Host.Drag(lf.nextItem[0], plates[0].transform.position);
		// These asserts run with no wait after the correct drop, so the plate sprite, the unlock
		// of food 1 and the hint move all take effect during the drop itself.
		Assert.Same(plates[0].sp, plates[0].food.GetComponent<SpriteRenderer>().sprite);
		Assert.True(Lit(lf.nextItem[1]));
		Assert.False(Lit(lf.nextItem[2]));
		// The hand moves to set 0, mark 1, which is (10, 1): the next food's mark.
		Assert.Equal(HintAt(hand, 0, 1), hand.transform.position);
		Assert.True(lf.nextIcon[1].GetComponent<Animation>().IsPlaying("HelpItem_1"));
	}

	/// <summary>The peeling hint (Lv1_HelpGotHoaQua) runs between its two markers' heights, not their x.</summary>
	[Fact]
	public void The_peeling_hint_runs_between_its_markers_heights() {
		var hint = Obj("peel_hint", 3, 0, typeof(SpriteRenderer));
		var h = hint.AddComponent<Lv1_HelpGotHoaQua>();
		h.pos_move_1 = new[] { At(5, -1), At(5, 2) };
		h.pos_move_2 = new[] { At(-4, 0.5f), At(-4, 3) };
		var sr = hint.GetComponent<SpriteRenderer>();
		(float lo, float hi) Span(float seconds) {
			float lo = 99, hi = -99;
			for (int i = 0; i < seconds * 30; i++) {
				Host.Frame();
				if (sr.enabled) { lo = Math.Min(lo, hint.transform.position.y); hi = Math.Max(hi, hint.transform.position.y); }
			}
			return (lo, hi);
		}
		var (lo, hi) = Span(2.2f);
		// The span must match the first pair's heights, -1 and 2, to three decimal places.
		Assert.Equal(-1, lo, 3);
		Assert.Equal(2, hi, 3);
		h.Move(1);   // applies from the next round
		// The wait lets the current round end, so the next span measures the second pair's
		// heights, 0.5 and 3.
		Host.Run(1.3f);
		(lo, hi) = Span(2.2f);
		Assert.Equal(0.5, lo, 3);
		Assert.Equal(3, hi, 3);
		// The x stays at 3 throughout, even though the markers sit at x = 5 and x = -4.
		Assert.Equal(3, hint.transform.position.x, 3);
	}
}
