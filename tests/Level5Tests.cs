/*
 * Builds Level 5 scenes in code and checks that the ID card ends the level, whichever order its
 * four parts are finished in. It also checks that each outfit category is counted once. Card and
 * Write are shared by the first two tests. Card wires the card's parts, the pen writer and the pen
 * button to one pen object, and Write runs the pen's whole sequence. The third test builds the
 * dress-up manager with five categories and dresses the girl through the item buttons' Move calls.
 * The constructor resets the Host before every test.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>Level 5, dress-up and ID card: the card (portrait, design, background, pen) ends the level; outfits count once each.</summary>
public class Level5Tests {
	public Level5Tests() { Host.Reset(); }

	static GameObject[] Offs(string n, int k) => Enumerable.Range(0, k).Select(i => Off(n + i)).ToArray();
	static GameObject[] Ans(string n, int k) => Enumerable.Range(0, k).Select(i => Obj(n + i, typeof(Animation))).ToArray();
	static Sprite[] Sps(string n, int k) => Enumerable.Range(0, k).Select(i => Play.Sprite(n + i)).ToArray();
	static SpriteRenderer Sr(string n) => Obj(n, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
	/// <summary>
	/// Starts each fill at 0 so the writing can be seen growing. The flag sets whether the image
	/// starts active; the three name images start hidden.
	/// </summary>
	static Image Img(string n, bool on = true) {
		var i = Obj(n, typeof(Image)).GetComponent<Image>();
		i.fillAmount = 0;
		i.gameObject.SetActive(on);
		return i;
	}
	static Transform[] Ts(float y) => new[] { At(-1, y), At(1, y) };
	static bool Playing(GameObject g) => g.GetComponent<Animation>().isPlaying;

	/// <summary>The ID card: its four parts (portrait, design, background, pen), their ticks, the pen's button.</summary>
	static Lv5_GM_AnhThe Card(out Lv5_ButViet bv, out GameObject penBt) {
		var pen = Obj("pen", 6, 0, typeof(Animator));
		var at = Obj("card_gm").AddComponent<Lv5_GM_AnhThe>();
		at.UI_ACTIVE = Obj("card_tabs");
		at.Obj_HIDE = Off("tab_cover");
		at.UI_HIDE = Off("tab_list", typeof(ScrollRect));
		at.renChanDung = Sr("portrait");
		at.renAnhNen = Sr("background");
		at.renDesign = Sr("design");
		at.particle = Offs("p", 3);
		at.sp_chan_dung = Sps("portrait", 3);
		at.sp_anh_nen = Sps("background", 3);
		at.sp_design = Sps("design", 3);
		at.tick_done = Offs("tab_tick", 4);
		at.icon = Ans("tab", 4);
		at.icon_chan_dung = Offs("face", 3);
		at.list_icon = Offs("choice", 9);
		at.particleDone = Offs("p", 2);
		at.parComplete = Offs("p", 2);
		at.tick = Off("tick");
		at.UI_Anh_The = Obj("card_menu", 0, -6);
		at.NhanVat = Enumerable.Range(0, 3).Select(i => Obj("girl" + i, 8, 0)).ToArray();
		at.vong_sang = Off("glow");
		at.popup_anh_the = Off("card");
		at.ButViet = pen;
		at.pos_ui_anh_the = At(0, -6);
		at.pos_nhan_vat = At(-2, 0);
		at.pos_popup_anh_the_done1 = At(2, 1);
		at.pos_popup_anh_the_done2 = At(3, 2);
		at.bg_popup = Off("bg_popup");
		bv = pen.AddComponent<Lv5_ButViet>();
		bv.animator_but = pen.GetComponent<Animator>();
		bv.but = pen;
		// There is one name image per girl. The test below checks only the chosen girl's name,
		// number 1.
		bv.ten = Enumerable.Range(0, 3).Select(i => Img("name" + i, false)).ToArray();
		bv.ngay_sinh = Img("birthday");
		bv.tick = Img("signature");
		bv.obj_ten = Offs("name_done", 3);
		bv.obj_ngay_sinh = Off("birthday_done");
		bv.obj_tick = Off("signature_done");
		bv.pos_ten = Ts(1);
		bv.pos_ngay_sinh = Ts(0);
		bv.pos_tick = Ts(-1);
		bv.pos_show = At(4, 0);
		bv.icon_UI = Obj("pen_icon", typeof(Animation));
		penBt = Obj("pen_bt", 5, -3, typeof(BoxCollider2D));
		penBt.AddComponent<Lv5_Button_But>().but = pen;
		return at;
	}

	/// <summary>The pen comes out, is tapped, and writes the name, the birthday and the signature.</summary>
	static void Write(Lv5_ButViet bv, GameObject penBt) {
		bv.showButViet();
		Host.Run(1.2f);
		Host.Tap(penBt);
		Host.Run(12.5f);
	}

	[Fact]
	public void The_id_card_ends_with_the_tick_and_level_6() {
		Level.Audio();
		var at = Card(out var bv, out var penBt);
		var cc = Obj("scenes").AddComponent<Lv5_GM_ChuyenCanh>();
		cc.gamePlay = Obj("play");
		cc.UI_TrangPhuc = Obj("outfits", -8, 0);
		cc.UI_ITEM_TrangPhuc = Obj("outfit_items", -8, -2);
		cc.trans_ui_trangphuc = At(-4, 0);
		cc.trans_ui_item_trangphuc = At(-4, -2);
		cc.trans_b_trangphuc = At(-9, 0);
		cc.trans_b_item_trangphuc = At(-9, -2);
		cc.pos_nhan_vat = At(2, 0);
		cc.title = Obj("title");
		cc.trans_ui_the = At(0, -2.5f);
		cc.nhan_vat = at.NhanVat;
		cc.bg_popup = at.bg_popup;
		cc.UI_Anh_The = at.UI_Anh_The;
		cc.popup_Anh_the = at.popup_anh_the;
		var tabs = Obj("tabs").AddComponent<Lv5_Change_UI_Popup>();
		tabs.UI_ACTIVE = at.UI_ACTIVE;
		tabs.ObjHide = at.Obj_HIDE;
		tabs.UI_HIDE = at.UI_HIDE;
		tabs.trans = Enumerable.Range(0, 3).Select(i => (RectTransform)Obj("list" + i, typeof(RectTransform)).transform).ToArray();
		var lam = Obj("make_card", 5, 3, typeof(BoxCollider2D));
		lam.GetComponent<Collider2D>().enabled = false;
		var lb = lam.AddComponent<Lv5_Button_LamAnhThe>();
		lb.helpItem = Off("h");
		lb.tickDone = Obj("outfits_tick");
		lb.UiItem = Obj("ui_item");
		var help = Obj("outfit_hints").AddComponent<Lv5_HelpScale_UI>();
		help.icon = Ans("cat", 5);
		help.nextAction = lam;
		help.helpItem = lb.helpItem;

		Host.Frame();
		// What the pick and the five outfits leave behind: girl 1 chosen, the popup's button pressed.
		cc.showGamePlay(1);
		at.setNhanVat(1);
		Host.Run(1.5f);
		help.NextAction();
		Host.Tap(lam);
		Host.Run(1.6f);
		Assert.True(cc.popup_Anh_the.activeSelf);
		tabs.Change(0);
		Assert.False(at.UI_ACTIVE.activeSelf);
		at.SetChanDung(2);
		tabs.Change(1);
		at.SetDesign(1);
		tabs.Change(2);
		at.SetAnhNen(0);
		Assert.True(at.UI_ACTIVE.activeSelf);
		Assert.Same(at.sp_chan_dung[2], at.renChanDung.sprite);
		Assert.Same(at.sp_design[1], at.renDesign.sprite);
		Assert.Same(at.sp_anh_nen[0], at.renAnhNen.sprite);
		Write(bv, penBt);
		Assert.True(bv.obj_ten[1].activeSelf && bv.obj_ngay_sinh.activeSelf && bv.obj_tick.activeSelf);
		Assert.False(at.tick.activeSelf);
		Host.Run(5);
		Assert.True(at.tick.activeSelf);
		Assert.Equal(6, PlayerPrefs.GetInt("lv"));
	}

	[Fact]
	public void The_id_card_also_ends_when_the_pen_comes_first() {
		Level.Audio();
		var at = Card(out var bv, out var penBt);
		Host.Frame();
		Write(bv, penBt);
		// The pen part lights the fourth tab tick, so writing first counts as one of the four
		// parts.
		Assert.True(bv.obj_tick.activeSelf && at.tick_done[3].activeSelf);
		at.SetChanDung(0);
		at.SetDesign(0);
		Host.Run(5);
		// With three parts done and the background still missing, no tick appears even after 5
		// seconds.
		Assert.False(at.tick.activeSelf);
		at.SetAnhNen(0);
		Host.Run(5);
		Assert.True(at.tick.activeSelf);
		Assert.Equal(6, PlayerPrefs.GetInt("lv"));
	}

	[Fact]
	public void Each_outfit_category_counts_once_and_the_hint_goes_to_the_first_one_left() {
		Level.Audio();
		var gm = Obj("dress").AddComponent<Lv5_GameManage>();
		gm.popup_nv_2 = Off("popup");
		gm.nv_2 = Offs("girl_card", 3);
		gm.nhan_vat = Enumerable.Range(0, 3).Select(i => Obj("girl" + i, typeof(Animator))).ToArray();
		var done = Off("done", typeof(BoxCollider2D));
		done.transform.position = new Vector3(5, -3, 0);
		done.AddComponent<Lv5_Button_Done>();
		gm.bt_done = done;
		gm.particle = Enumerable.Range(0, 5).Select(i => Obj("spot" + i)).ToArray();
		gm.insParticle = Enumerable.Range(0, 5).Select(i => Obj("sparkle" + i)).ToArray();
		gm.tick_done = Offs("tick", 5);
		// Per category two outfits on the girl, and the copies that fly to her (Resources "Lv_5/...").
		gm.gmItem1 = gm.gmItem2 = gm.gmItem3 = Enumerable.Range(0, 5).Select(t => {
			var set = Obj("category" + t).AddComponent<Lv5_GM_Item>();
			set.item = Offs("worn" + t + "_", 2);
			set.prefab = new[] { "c" + t + "_0", "c" + t + "_1" };
			// Registers each outfit under "Lv_5/" plus its name, so that an outfit can be loaded
			// when chosen.
			foreach (var p in set.prefab) Resources.Register("Lv_5/" + p, Obj(p));
			return set;
		}).ToArray();
		var ui = Obj("change_ui").AddComponent<Lv5_Change_UI>();
		ui.UI_Item = Obj("items_panel");
		ui.UI_TrangPhuc = Obj("categories_panel");
		ui.transTrangPhuc = At(-4, 0);
		var help = Obj("outfit_hints").AddComponent<Lv5_HelpScale_UI>();
		help.icon = Ans("cat", 5);
		help.nextAction = Obj("next", typeof(BoxCollider2D));
		help.helpItem = Off("h");

		Host.Frame();
		gm.setNhanVat(0);   // the pick
		// A throwaway item button stands in for each choice: it sets a category and an outfit,
		// calls Move, waits, and taps Done.
		void Dress(int t, int k) {
			var b = Obj("choice", -4, -3).AddComponent<Lv5_Item>();
			b.type = (LV5_TYPE)t;
			b.stt = k;
			b.Move();   // the item button's OnClick
			Host.Run(0.5f);
			Host.Tap(done);
		}
		Dress(0, 0);
		Dress(0, 1);
		// A second outfit in the same category replaces the first on the girl.
		Assert.True(gm.gmItem1[0].item[1].activeSelf);
		Assert.False(gm.gmItem1[0].item[0].activeSelf);
		Dress(1, 0);
		Dress(2, 1);
		Dress(4, 0);
		// Five dressings have been made, but only four categories, 0, 1, 2 and 4, are covered. The
		// repeat in category 0 is not counted twice, so the popup stays closed.
		Assert.False(gm.popup_nv_2.activeSelf);
		// The hint animates the first category left, which is 3, and not 4.
		Assert.True(Playing(help.icon[3]));
		Assert.False(Playing(help.icon[4]));
		Assert.False(gm.tick_done[3].activeSelf);
		Dress(3, 1);
		Assert.True(gm.tick_done[3].activeSelf);
		Assert.True(gm.popup_nv_2.activeSelf);
		Assert.True(gm.nv_2[0].activeSelf);
	}
}
