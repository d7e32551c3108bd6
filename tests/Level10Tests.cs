/*
 * Drives level 10's scripts on scenes built by hand. The first test sets up the trophy popup, the
 * basket popup, the judges and the camera buttons. It then places the last trophy piece, taps the
 * done tick, the judges and the camera, and checks at timed points that each step unlocks the next
 * and that the tick and popup appear at the end. The second test checks that tapping a second
 * basket category while the first is still rising sends the first group back down.
 */
using UnityEngine;
using Xunit;

/// <summary>Level 10, the contest: the trophy's last piece and the basket's done tick unlock the judges, the judges the camera, the photo ends the level.</summary>
public class Level10Tests {
	/// <summary>
	/// xUnit makes a new instance of the class for each fact, so Host.Reset runs before every test.
	/// </summary>
	public Level10Tests() { Host.Reset(); }

	/// <summary>
	/// Setting the object's own active flag here lets a caller pass false for objects that the
	/// scripts are expected to show later.
	/// </summary>
	static GameObject N(string name, bool active = true) {
		var go = Play.Obj(name);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The tests read the collider's enabled flag as whether a button is unlocked, so on=false
	/// makes a button that starts locked.
	/// </summary>
	static GameObject Button(string name, Vector3 at, bool on) {
		var go = Play.Obj(name, at, typeof(SpriteRenderer), typeof(BoxCollider2D));
		go.GetComponent<Collider2D>().enabled = on;
		return go;
	}

	static Animator Character(string name) => Play.Obj(name, typeof(Animator)).GetComponent<Animator>();

	[Fact]
	public void Trophy_and_basket_then_judges_then_photo_then_tick() {
		var cam = Play.Camera();
		Level.Audio();
		Level.Effects();
		Play.Obj("GM_ClosePopup").AddComponent<Lv10_GM_ClosePopup>();

		// The judges and the camera both start locked; the test expects each earlier task to
		// unlock the next.
		var judges = Button("GiamKhao", new Vector3(-3, 2, 0), false);
		var judgesHelp = N("help_giam_khao", false);
		judges.AddComponent<Lv10_Button_GiamKhao>().helpItem = judgesHelp;
		var camera = Button("ChupAnh", new Vector3(3, 2, 0), false);
		var shot = camera.AddComponent<Lv10_Button_ChupAnh>();
		shot.activeCamera = cam;
		// The photo check later compares the sprite's texture width with this 128.
		shot.rt = new RenderTexture(128, 72, 24);
		shot.objectToShow = N("AnhChup");
		var photo = Play.Obj("Anh", typeof(SpriteRenderer));
		// The photo sits under objectToShow but starts inactive, so its activeSelf after the
		// camera tap shows that the camera button turned it on.
		photo.transform.SetParent(shot.objectToShow.transform);
		photo.SetActive(false);
		shot.Frame = N("Frame");
		// Judges is the only entry in listbutton, and the test expects it hidden after the photo.
		shot.listbutton = new[] { judges };
		var game = Play.Obj("Lv10_StartGame").AddComponent<Lv10_StartGame>();
		game.giam_khao = judges;
		game.ani_giam_khao = new[] { Character("GiamKhao1"), Character("GiamKhao2") };
		game.chup_anh = camera;
		game.bg_popup = N("bg_popup", false);
		game.tick = N("tick", false);

		// The trophy popup: four pieces placed, the fifth still to drag onto its slot.
		var cup = Play.Obj("GM_GhepCup").AddComponent<Lv10_GM_GhepCup>();
		cup.helpItem = new[] { N("help_cup0", false), N("help_cup1", false) };
		cup.ObjManhGhep = N("ManhGhep");
		cup.cup_done = N("cup_done", false);
		cup.bg_popup = N("bg_cup");
		cup.bar = N("bar_cup");
		cup.hideObj = new GameObject[0];
		cup.vong_sang = N("vong_sang_cup", false);
		cup.nhan_vat = Character("NhanVat");
		cup.cup_nv = N("cup_nv", false);
		cup.trans_nv = N("trans_nv").transform;
		cup.particle = new GameObject[0];
		cup.nextAction = Button("HoaTrenBan", new Vector3(-5, -2, 0), false);
		// The slot's collider is a trigger at (0, 1), and the piece at (0, -3) is dragged onto
		// that position.
		var slot = Play.Obj("ManhVo4", new Vector3(0, 1, 0), typeof(SpriteRenderer), typeof(Animation), typeof(BoxCollider2D));
		slot.GetComponent<Collider2D>().isTrigger = true;
		var place = slot.AddComponent<Lv10_VaChamManhVoCup>();
		place.stt = 4;
		place.particle = N("particle4", false);
		place.sp = Play.Sprite("manh4");
		var piece = Play.Obj("Manh4", new Vector3(0, -3, 0), typeof(BoxCollider2D));
		piece.tag = "lv10_manh_vo_cup";
		var drag = piece.AddComponent<Lv10_KeoManhVoCup>();
		drag.stt = 4;
		drag.helpItem = N("help_manh4", false);

		// The basket popup, its four categories chosen: the tick is the done button.
		var done = Button("tickDone", new Vector3(5, -2, 0), true);
		var basket = done.AddComponent<Lv10_Button_LH_Done>();
		basket.bg_popup = N("bg_lh");
		basket.bar = N("bar_lh");
		basket.bar_left = N("bar_left");
		basket.bar_down = N("bar_down");
		basket.UI_LEFT = N("UI_LEFT");
		basket.UI_DOWN = N("UI_DOWN");
		basket.vong_sang = N("vong_sang_lh", false);
		basket.LangHoa = N("LangHoa");
		basket.trans_lh_done = N("trans_lh_done").transform;
		basket.nhan_vat = cup.nhan_vat;
		basket.particle = new GameObject[0];
		basket.nextAction = Button("CupTrenBan", new Vector3(-5, 3, 0), false);

		Host.Frame();
		// Marking pieces 0 to 3 as done leaves only piece 4, so the drag below is the step that
		// completes the trophy.
		for (int i = 0; i < 4; i++) cup.CheckDone(i);
		Host.Drag(piece, slot.transform.position);
		Host.Run(3.5f);
		Assert.True(cup.cup_nv.activeSelf);
		Assert.False(judges.GetComponent<Collider2D>().enabled);   // one task of two

		Host.Tap(done);
		Host.Run(2.5f);
		// Only after both the trophy and the basket are done are the judges unlocked, with their
		// help hint shown, while the camera stays locked.
		Assert.True(judges.GetComponent<Collider2D>().enabled);
		Assert.True(judgesHelp.activeSelf);
		Assert.False(camera.GetComponent<Collider2D>().enabled);

		Host.Tap(judges);
		// A tap on the judges must set the second judge's animator to "success" and unlock the
		// camera.
		Assert.True(game.ani_giam_khao[1].GetCurrentAnimatorStateInfo(0).IsName("success"));
		Assert.True(camera.GetComponent<Collider2D>().enabled);

		Host.Tap(camera);
		Assert.True(photo.activeSelf);
		Assert.Equal(128, photo.GetComponent<SpriteRenderer>().sprite.texture.width);
		Assert.True(shot.Frame.activeSelf);
		Assert.False(judges.activeSelf);
		// The tick must still be hidden 3.8 s after the photo and shown by 4.1 s, which brackets
		// the delay before it appears.
		Host.Run(3.8f);
		Assert.False(game.tick.activeSelf);
		Host.Run(0.3f);
		Assert.True(game.tick.activeSelf);
		Assert.True(game.bg_popup.activeSelf);
	}

	[Fact]
	public void A_basket_category_tapped_while_another_rises_lowers_that_one() {
		Play.Camera();
		Level.Audio();
		var gm = Play.Obj("LangHoa_GM").AddComponent<Lv10_LangHoa_GM>();
		// The bottom box starts at y = -6 and has its target at y = -4.
		gm.hop_duoi = Play.Obj("hop_duoi", 0, -6);
		gm.trans_hop_duoi = Play.At(0, -4);
		gm.arrIcon = new Lv10_ArrIcon[2];
		var left = new GameObject[2];
		for (int g = 0; g < 2; g++) {
			gm.arrIcon[g] = Play.Obj("group" + g).AddComponent<Lv10_ArrIcon>();
			// Group g's icons start at x = 2g and 2g+1, y = -3, and their targets are at y = -1,
			// so a raised icon ends at -1 and a lowered one at -3.
			gm.arrIcon[g].icon = new[] { Play.Obj("icon", 2 * g, -3), Play.Obj("icon", 2 * g + 1, -3) };
			gm.arrIcon[g].trans = new[] { Play.At(2 * g, -1), Play.At(2 * g + 1, -1) };
			left[g] = Button("left" + g, new Vector3(-6, 2 * g, 0), true);
			left[g].AddComponent<Animation>();
			left[g].AddComponent<Lv10_Button_LH_LeftIcon>().stt = g;
		}
		Host.Frame();
		Host.Tap(left[0]);
		// Only 0.2 s after the first tap, group 0 is still rising when group 1 is tapped.
		Host.Run(0.2f);
		Host.Tap(left[1]);
		Host.Run(2);
		// After 2 s, group 0 must be back at y = -3 and group 1 up at y = -1, to three decimal
		// places.
		Assert.All(gm.arrIcon[0].icon, icon => Assert.Equal(-3, icon.transform.position.y, 3));
		Assert.All(gm.arrIcon[1].icon, icon => Assert.Equal(-1, icon.transform.position.y, 3));
	}
}
