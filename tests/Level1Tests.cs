/*
 * Plays level 1 with simulated input and checks that each repair step unlocks the next one. Small
 * builders create the scene objects: Box gives a sprite a 1x1 collider whose enabled flag is what
 * Unlocked reads, and Anim gives an Animation that Hinted queries. Hold presses on a tool, keeps
 * it over a target for a set number of frames, releases it, and then waits for the tool to return.
 * Fresh wraps each test in a reset world and also fails the test if captured console output
 * mentions an exception. The first test wires every step before its first Host.Frame and then
 * plays the level from start to finish. The other two tests isolate counting and hint movement.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Level 1, car repair: the whole level by player moves, then the rules its step
/// keepers rest on.</summary>
public class Level1Tests {
	// ---- what the scene would hold ----

	static GameObject[] Offs(string name, int n) {
		// Builds n objects with Off, named by appending the index; Offs("no", 3) yields no0, no1
		// and no2.
		var a = new GameObject[n];
		for (int i = 0; i < n; i++) a[i] = Off(name + i);
		return a;
	}

	/// <summary>
	/// Tests need an Animation on these objects because Hinted and the isPlaying checks query it.
	/// </summary>
	static GameObject Anim(string name) => Play.Obj(name, typeof(SpriteRenderer), typeof(Animation));

	/// <summary>A sprite with a 1x1 collider (a tool or a target), then its scripts; the collider on or off.</summary>
	static GameObject Box(string name, float x, float y, string tag, bool on, params Type[] scripts) {
		// The enabled flag is the lock state that Unlocked reads, so tools built with on=false
		// should be enabled later by the step before them; a null tag leaves the default tag.
		var g = Obj(name, x, y, typeof(SpriteRenderer), typeof(BoxCollider2D));
		foreach (var t in scripts) g.AddComponent(t);
		if (tag != null) g.tag = tag;
		g.GetComponent<Collider2D>().enabled = on;
		return g;
	}

	static ControlHelp Pointer(GameObject[] posMove, GameObject[] posVetHan) {
		// The pointer starts at (0,-2), on top of pos_start; pos_vethan holds the crack points it
		// visits, and pos_move holds the bar points it falls back to once the cracks are welded.
		var c = Obj("ControlHelp", 0, -2, typeof(SpriteRenderer)).AddComponent<ControlHelp>();
		c.pos_start = Obj("pos_start", 0, -2);
		c.pos_move = posMove;
		c.pos_vethan = posVetHan;
		return c;
	}

	static Lv1_NhanVat NhanVat(float x, float y) {
		// Tagged "Lv1_NhanVat" and given an Animator, because the first test reads its "success"
		// state after the spray step.
		var nv = Box("NhanVat", x, y, "Lv1_NhanVat", true, typeof(Animator), typeof(Lv1_NhanVat));
		return nv.GetComponent<Lv1_NhanVat>();
	}

	// ---- player moves ----
	/// <summary>Picks the tool up, holds it over `at` for `frames` frames, lets go, lets it fly back.</summary>
	static void Hold(GameObject tool, GameObject at, int frames) {
		// One frame after the press picks the tool up; the loop keeps it over the target for the
		// given count, and the 1.5 s run lets it return before the next move. The counts matter:
		// the third test holds a crack for 10 frames and expects it to stay open, while 75 frames
		// welds it.
		Host.MouseDown(tool.transform.position);
		Host.Frame();
		Host.MouseMove(at.transform.position);
		for (int i = 0; i < frames; i++) Host.Frame();
		Host.MouseUp();
		Host.Frame();
		Host.Run(1.5f);
	}

	/// <summary>
	/// A part counts as unlocked exactly when its first Collider2D is enabled.
	/// </summary>
	static bool Unlocked(GameObject g) => g.GetComponent<Collider2D>().enabled;
	/// <summary>
	/// A hint is a playing "HelpScale" clip, so an icon without an Animation would throw here.
	/// </summary>
	static bool Hinted(GameObject icon) => icon.GetComponent<Animation>().IsPlaying("HelpScale");

	/// <summary>Runs a test on a fresh world and fails it if a script threw (the stand-in logs it).</summary>
	static void Fresh(Action test) {
		// Console.Out is swapped so that script errors written to the console land in log; the
		// finally block restores it even when the test throws, which keeps later tests writing to
		// the real console.
		var log = new StringWriter();
		var was = Console.Out;
		Console.SetOut(log);
		try {
			// Reset comes before Camera and Audio so each test starts from an empty world with
			// only those two set up.
			Host.Reset();
			Play.Camera();
			Level.Audio();
			test();
		} finally {
			Console.SetOut(was);
		}
		// This check runs only when the test itself passed, and any logged text containing
		// "Exception" fails it.
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void CarIsRepairedFromTheArrivalToTheTick() => Fresh(() => {
		// Every step's objects are built and linked below, and only then does the single
		// Host.Frame at the end of setup run; the assertions after it walk the steps in play
		// order.
		Level.Effects();
		var nv = NhanVat(12, 3);
		Box("VaChamNhanVat", 10, 3, null, true, typeof(Lv1_VaChamNhanVat));
		var boiCanh = Obj("BoiCanh", 0, 0, typeof(Animator)).AddComponent<Lv1_BoiCanh>();
		boiCanh.GetComponent<Animator>().enabled = false;
		boiCanh.khoi = Off("khoi");
		boiCanh.vet_ban = Off("vet_ban");
		boiCanh.particle = Offs("no", 3);
		boiCanh.banh_xe_hong = Offs("hong", 2);
		// The broken tyres start off and the sound ones start on; the arrival check expects
		// banh_xe_hong[1] to be active.
		boiCanh.banh_xe_done = new[] { Play.Obj("lanh0"), Play.Obj("lanh1") };

		// The bar's icons: spray, soap, pump, torch, paint, glass.
		var icons = new GameObject[6];
		for (int i = 0; i < 6; i++) icons[i] = Anim("icon" + i);
		var menu = Play.Obj("Menu").AddComponent<Lv1_ShowItemMenu>();
		menu.bar = Obj("bar", 0, -5);
		menu.trans_bar = Obj("trans_bar", 0, -3).transform;
		menu.icon = icons;
		menu.helpConTrol = Off("helpConTrol");
		Play.Obj("GameManage").AddComponent<Lv1_GameManage>().icon = new[] { icons[0], icons[1] };
		var pointer = Pointer(new[] { Obj("ui0", 0, -4), Obj("ui1", 2, -4), Obj("ui2", 4, -4) },
			new[] { Obj("vh0", -6, 3), Obj("vh1", -4, 3) });
		var curHelp = Play.Obj("CurHelp").AddComponent<CurHelp>();
		// Only slots 2 and 4 are filled; the other three entries stay null.
		curHelp.pHelp = new PosHelp[5];
		curHelp.pHelp[2] = Play.Obj("kinh_help").AddComponent<PosHelp>();
		curHelp.pHelp[2].pos = Offs("kh", 6);
		curHelp.pHelp[4] = Play.Obj("den_help").AddComponent<PosHelp>();
		curHelp.pHelp[4].pos = Offs("dh", 1);

		// 1. Spray: the bottle over two dusty spots.
		var xit = Box("BinhXit", -6, -3, "Lv1_BinhXit", false, typeof(Lv1_XitNuoc));
		var xitNuoc = xit.GetComponent<Lv1_XitNuoc>();
		menu.nextAction = xit;
		xitNuoc.icon = icons[0];
		xitNuoc.particle = Off("xit_particle");
		xitNuoc.hideObj = Off("xit_hide");
		xitNuoc.ConTrolHelp = Off("xit_ctl");
		xitNuoc.BinhXit = new GameObject[0];
		var helpXit = Obj("helpXitNuoc", -5, 0, typeof(SpriteRenderer));
		helpXit.SetActive(false);
		var hx = helpXit.AddComponent<Lv4_HelpXitNuoc>();
		hx.pos_move_1 = new[] { Obj("p10", -6, 0).transform, Obj("p11", -5, 0).transform };
		hx.pos_move_2 = new[] { Obj("p20", -4, 0).transform, Obj("p21", -3, 0).transform };
		xitNuoc.helpXitNuoc = helpXit;
		var bui = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			// The two spots sit at (-6,1) and (-4,1), and stt carries each spot's index.
			bui[i] = Box("bui" + i, -6 + 2 * i, 1, null, true, typeof(Lv1_VaChamXitNuoc));
			var v = bui[i].GetComponent<Lv1_VaChamXitNuoc>();
			v.stt = i;
			v.particle = Off("bui_particle" + i);
			v.giot_nuoc = new[] { Anim("giot" + i) };
		}

		// 2. Soap: the bar over three spots (a circle collider, as Lv1_XaBong expects).
		var xb = Obj("XaBong", -4, -3, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Lv1_XaBong));
		xb.tag = "Lv1_XaBong";
		xb.GetComponent<Collider2D>().enabled = false;
		var xaBong = xb.GetComponent<Lv1_XaBong>();
		xaBong.particle = Off("xb_particle");
		xaBong.hideObj = Anim("xb_hide");
		xaBong.help = Off("xb_help");
		xaBong.xa_bong = Play.Obj("xa_bong_icon");
		var bot = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			bot[i] = Box("bot" + i, -2 + 2 * i, 1, null, true, typeof(Lv1_VaChamXaBong));
			var v = bot[i].GetComponent<Lv1_VaChamXaBong>();
			v.particle = Off("bot_particle" + i);
			v.objHihe = new[] { bot[i] };
		}

		// 3. Pump: a tap, then the pump goes from tyre to tyre.
		var bomBT = Box("BomXeBT", -2, -3, null, false, typeof(Lv1_BomXeBT));
		xaBong.bom_xe = bomBT;
		var bt = bomBT.GetComponent<Lv1_BomXeBT>();
		bt.help = Off("bom_help");
		bt.icon = icons[2];
		bt.next_icon = icons[3];
		bt.bx_Done = new GameObject[0];
		bt.bx_Hong = new GameObject[0];
		// pos0 and pos1 sit above the two tyres, at (4,-1) and (6,-1), and pos2 is at (8,-3); the
		// 8 s run after the tap covers the pump's trip through them.
		Box("BomXe", 6, -3, "Lv1_BomXe", true, typeof(Lv1_BomXe)).GetComponent<Lv1_BomXe>().pos =
			new[] { Obj("pos0", 4, -1), Obj("pos1", 6, -1), Obj("pos2", 8, -3) };
		for (int i = 0; i < 2; i++) {
			var v = Box("banh" + i, 4 + 2 * i, -1, null, true, typeof(Lv1_VaChamBomXe)).GetComponent<Lv1_VaChamBomXe>();
			v.banhxe = Anim("banhxe" + i);
			v.trucxe = Anim("trucxe" + i);
			v.banhxehong = Anim("banhxehong" + i);
			v.particle = Off("banh_particle" + i);
		}

		// 4. Weld: the torch over two cracks.
		var han = Box("BinhHan", 0, -3, "Lv1_BinhHan", false, typeof(Lv1_HanXe));
		var hanXe = han.GetComponent<Lv1_HanXe>();
		hanXe.fire = Off("fire");
		hanXe.icon = icons[3];
		hanXe.nextIcon = icons[4];
		hanXe.vet_nut = new Lv1_VetNut[2];
		for (int i = 0; i < 2; i++) {
			// The cracks at (-6,3) and (-4,3) line up with the pointer points vh0 and vh1 given to
			// Pointer above.
			var v = Box("vet_nut" + i, -6 + 2 * i, 3, null, true, typeof(Lv1_VetNut)).GetComponent<Lv1_VetNut>();
			v.stt = i;
			v.particle = Off("vn_particle" + i);
			v.help = Play.Obj("vn_help" + i);
			hanXe.vet_nut[i] = v;
		}

		// 5. Paint: the brush over two patches.
		var sonGo = Box("Son", 2, -3, "Lv1_Son", false, typeof(Lv1_Son));
		var son = sonGo.GetComponent<Lv1_Son>();
		son.help = Play.Obj("son_help");
		son.icon = icons[4];
		son.nextIcon = icons[5];
		son.vet_son = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			son.vet_son[i] = Box("vet_son" + i, -2 + 2 * i, 3, null, true, typeof(Lv1_VaChamSon));
			var v = son.vet_son[i].GetComponent<Lv1_VaChamSon>();
			v.stt = i;
			v.particle = Off("son_particle" + i);
			// Each patch's particle gets a ParticleSystem component.
			v.particle.AddComponent<ParticleSystem>();
			v.help = Play.Obj("vs_help" + i);
		}

		// 6. Glass: four new panes onto their frames; then the headlight can be opened.
		var thay = Box("ThayKinh", 8, 3, null, false, typeof(Lv1_ThayKinhDone)).GetComponent<Lv1_ThayKinhDone>();
		thay.kinh = new[] { Play.Obj("k0"), Play.Obj("k1"), Play.Obj("k2"), Play.Obj("k3") };
		thay.help = Off("kinh_help");
		thay.UI = Off("kinh_ui");
		thay.iconKinh = icons[5];
		var denPha = Box("DenPha", 8, 5, null, false, typeof(Lv1_SuaDenBT));
		thay.nextAction = denPha;
		var kinh = new GameObject[4];
		var khung = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			kinh[i] = Box("kinh" + i, 10 + 2 * i, -3, "Lv1_kinh", true, typeof(STT), typeof(OnlyMove));
			kinh[i].GetComponent<STT>().stt = i;
			khung[i] = Box("khung" + i, 10 + 2 * i, 1, null, true, typeof(Lv1_VaChamKinhVo));
			var v = khung[i].GetComponent<Lv1_VaChamKinhVo>();
			v.stt = i;
			v.particle = Off("kinh_particle" + i);
			v.kinh_vo = Play.Obj("kinh_vo" + i);
		}

		// 7. The headlight's popup, hidden until the headlight is tapped: shards, weld, wipe, paint.
		var popup = Off("popup");
		var den = Play.Obj("DenPhaVo").AddComponent<Lv1_DenPhaVo>();
		den.icon = new[] { Anim("icon_han"), Anim("icon_khan"), Anim("icon_son") };
		// These counts match the parts built below: two shards, one spot to wipe and one to paint.
		den.numManh = 2;
		den.numVetBan = 1;
		den.numSon = 1;
		var manh = new GameObject[2];
		var choManh = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			manh[i] = Box("manh" + i, 20 + 2 * i, -3, "lv1_manh_den_pha", true, typeof(Lv1_KeoDenPhaVo));
			manh[i].GetComponent<Lv1_KeoDenPhaVo>().stt = i;
			choManh[i] = Box("cho_manh" + i, 20 + 2 * i, 1, null, true, typeof(Lv1_VaChamManhVoDenPha));
			var v = choManh[i].GetComponent<Lv1_VaChamManhVoDenPha>();
			v.stt = i;
			v.trans = choManh[i].transform;
			v.particle = Off("manh_particle" + i);
			// Every shard slot points at the weld icon.
			v.nextAction = den.icon[0];
		}
		var hanPopup = Box("BinhHanPopup", 24, -3, "lv1_binh_han_popup", false, typeof(Lv1_HanXePopup));
		hanPopup.GetComponent<Lv1_HanXePopup>().fire = Off("fire_popup");
		hanPopup.GetComponent<Lv1_HanXePopup>().help = Play.Obj("han_popup_help");
		var moiHan = Box("moi_han", 24, 1, null, true, typeof(Lv1_VaChamHanXePopup));
		// The weld spot shares the popup torch's help object.
		moiHan.GetComponent<Lv1_VaChamHanXePopup>().help = hanPopup.GetComponent<Lv1_HanXePopup>().help;
		moiHan.GetComponent<Lv1_VaChamHanXePopup>().hideObj = new[] { moiHan };
		den.moi_han = new[] { moiHan.GetComponent<Lv1_VaChamHanXePopup>() };
		var khan = Box("KhanLau", 26, -3, "lv1_khan_lau_popup", false, typeof(Lv1_PopupKhanLau));
		khan.GetComponent<Lv1_PopupKhanLau>().particle = Off("khan_particle");
		var vetBan = Box("vet_ban_den", 26, 1, null, true, typeof(Lv1_VaChamKhanLauPopup));
		vetBan.GetComponent<Lv1_VaChamKhanLauPopup>().particle = Off("lau_particle");
		var sonPopup = Box("SonPopup", 28, -3, "lv1_son_popup", false, typeof(OnlyMove));
		var denSon = Box("den_son", 28, 1, null, true, typeof(Lv1_VanChamSonPopup));
		denSon.GetComponent<Lv1_VanChamSonPopup>().particle = Off("den_son_particle");
		den.han_xe = hanPopup;
		den.khan_lau = khan;
		den.son = sonPopup;

		// 8. The wires, and the finish they lead to.
		var sua = denPha.GetComponent<Lv1_SuaDenBT>();
		// Two matches the two wires built further down.
		sua.numDayDien = 2;
		sua.bg_popup = Off("bg_popup");
		sua.bar = Off("popup_bar");
		sua.popup = popup;
		sua.UI = Off("popup_ui");
		sua.helpItem = thay.help;
		var close = Box("Close", 34, 4, null, true, typeof(Lv1_Button_Close));
		var c = close.GetComponent<Lv1_Button_Close>();
		(c.bg_popup, c.bar, c.popup, c.UI, c.action, c.helpItem) = (sua.bg_popup, sua.bar, popup, sua.UI, denPha, thay.help);
		sua.tick = Off("tick");
		var finish = Off("PanelFinish");
		// The tick's finish panel is expected active 0.5 s after the tick appears.
		sua.tick.AddComponent<PopupTick>().finishObj = finish;
		sua.tick.GetComponent<PopupTick>().tick = new GameObject[0];
		den.day_dien = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			den.day_dien[i] = Box("day" + i, 30 + 2 * i, 1, null, false, typeof(Animation), typeof(Lv1_suaDayDien));
			var d = den.day_dien[i].GetComponent<Lv1_suaDayDien>();
			d.stt = i;
			d.complete = Anim("day_done" + i);
			d.particle = new GameObject[0];
		}
		// Parenting every popup part under popup means that while popup is inactive, its parts are
		// inactive in the hierarchy.
		foreach (var g in new[] { hanPopup, moiHan, khan, vetBan, sonPopup, denSon, close }.Concat(manh).Concat(choManh).Concat(den.day_dien))
			g.transform.parent = popup.transform;
		Host.Frame();

		// 0. The character walks up: the tyres burst, then the tool bar comes and the spray is offered.
		nv.transform.position = new Vector3(10, 3, 0);
		Host.Run(5f);
		Assert.True(boiCanh.khoi.activeSelf && boiCanh.banh_xe_hong[1].activeSelf);
		// The bar has reached trans_bar's y of -3, up from -5.
		Assert.Equal(-3f, menu.bar.transform.position.y, 3);
		Assert.True(Unlocked(xit) && Hinted(icons[0]) && menu.helpConTrol.activeSelf);
		Assert.False(Unlocked(xb));

		Hold(xit, bui[0], 80);
		Hold(xit, bui[1], 80);
		Assert.True(Unlocked(xb) && Hinted(icons[1]));
		// A finished tool's icon is left at alpha 0.5.
		Assert.Equal(0.5f, icons[0].GetComponent<SpriteRenderer>().color.a, 3);
		Assert.True(nv.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("success"));

		foreach (var b in bot) Hold(xb, b, 120);
		Assert.True(Unlocked(bomBT) && Hinted(icons[2]));
		Assert.Equal(0.5f, icons[1].GetComponent<SpriteRenderer>().color.a, 3);

		Host.Tap(bomBT);
		Host.Run(8f);
		Assert.True(Unlocked(han) && icons[3].GetComponent<Animation>().isPlaying);

		// After one crack the paint stays locked; the second crack unlocks it and relocks the
		// torch.
		Hold(han, hanXe.vet_nut[0].gameObject, 75);
		Assert.False(Unlocked(sonGo));
		Hold(han, hanXe.vet_nut[1].gameObject, 75);
		Assert.True(Unlocked(sonGo) && Hinted(icons[4]));
		Assert.False(Unlocked(han));

		Hold(sonGo, son.vet_son[0], 75);
		Assert.False(Unlocked(thay.gameObject));
		Hold(sonGo, son.vet_son[1], 75);
		Assert.True(Unlocked(thay.gameObject) && Hinted(icons[5]));

		// Each pane goes onto the frame with the same index.
		for (int i = 0; i < 4; i++) Host.Drag(kinh[i], khung[i].transform.position);
		Assert.True(Unlocked(denPha) && thay.help.activeSelf);

		// The headlight opens its popup; closed, it can be opened again.
		Host.Tap(denPha);
		Assert.True(popup.activeSelf && sua.bar.activeSelf && sua.UI.activeSelf && sua.bg_popup.activeSelf);
		// Opening the popup hides the glass help and locks the headlight, so it cannot be opened
		// twice.
		Assert.False(thay.help.activeSelf || Unlocked(denPha));
		Host.Tap(close);
		Assert.False(popup.activeSelf || sua.bg_popup.activeSelf);
		Assert.True(Unlocked(denPha) && thay.help.activeSelf);
		Host.Tap(denPha);
		Assert.True(popup.activeSelf && !Unlocked(denPha));

		for (int i = 0; i < 2; i++) Host.Drag(manh[i], choManh[i].transform.position);
		// A placed shard ends exactly on its slot's position.
		Assert.Equal(choManh[1].transform.position, manh[1].transform.position);
		Assert.True(Unlocked(hanPopup) && !Unlocked(khan));
		Hold(hanPopup, moiHan, 120);
		Assert.True(Unlocked(khan) && !Unlocked(sonPopup));
		Hold(khan, vetBan, 120);
		Assert.True(Unlocked(sonPopup) && !Unlocked(den.day_dien[0]));
		// Three frames are enough for the popup paint, where the torch and cloth took 120.
		Hold(sonPopup, denSon, 3);
		Assert.True(Unlocked(den.day_dien[0]) && Unlocked(den.day_dien[1]));

		Host.Tap(den.day_dien[0]);
		Host.Tap(den.day_dien[1]);
		// After 1.9 s the tick shows and "lv" is stored as 2; the finish panel follows after the
		// further 0.5 s run.
		Host.Run(1.9f);
		Assert.True(sua.tick.activeSelf && sua.bg_popup.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("lv"));
		Host.Run(0.5f);
		Assert.True(finish.activeSelf);
	});

	[Fact]
	public void AStepCountsEachPartOnce() => Fresh(() => {
		// Only the wires and the popup weld are built here, each with two parts, to show that a
		// repeated report does not complete a step.
		NhanVat(-10, 0);
		Level.Effects();

		// Wires: tapping the same wire again does not count it again.
		var sua = Play.Obj("SuaDenBT").AddComponent<Lv1_SuaDenBT>();
		sua.numDayDien = 2;
		sua.bg_popup = Off("bg_popup");
		sua.tick = Off("tick");
		var day = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			day[i] = Box("day" + i, 2 * i, 2, null, true, typeof(Animation), typeof(Lv1_suaDayDien));
			day[i].GetComponent<Lv1_suaDayDien>().stt = i;
			day[i].GetComponent<Lv1_suaDayDien>().complete = Anim("day_done" + i);
			day[i].GetComponent<Lv1_suaDayDien>().particle = new GameObject[0];
		}

		// Popup weld with two spots; the first fades two pieces out together and reports twice.
		var den = Play.Obj("DenPhaVo").AddComponent<Lv1_DenPhaVo>();
		den.icon = new[] { Anim("icon_han"), Anim("icon_khan"), Anim("icon_son") };
		var torch = Box("BinhHanPopup", 0, -3, "lv1_binh_han_popup", true, typeof(Lv1_HanXePopup));
		torch.GetComponent<Lv1_HanXePopup>().fire = Off("fire");
		torch.GetComponent<Lv1_HanXePopup>().help = Play.Obj("help");
		den.moi_han = new Lv1_VaChamHanXePopup[2];
		var spots = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			spots[i] = Box("moi_han" + i, -3 + 6 * i, 0, null, true, typeof(Lv1_VaChamHanXePopup));
			den.moi_han[i] = spots[i].GetComponent<Lv1_VaChamHanXePopup>();
			den.moi_han[i].help = torch.GetComponent<Lv1_HanXePopup>().help;
			// Spot 0 fades two objects together, so it reports twice; if counting were by reports,
			// it alone would finish the two-spot weld.
			den.moi_han[i].hideObj = i == 0 ? new[] { spots[i], Play.Obj("piece", typeof(SpriteRenderer)) } : new[] { spots[i] };
		}
		// The cloth starts locked, so its collider shows whether the weld step has been counted as
		// done.
		den.khan_lau = Box("KhanLau", 3, -3, "lv1_khan_lau_popup", false, typeof(Lv1_PopupKhanLau));
		Host.Frame();

		Host.Tap(day[0]);
		// The second tap on the same wire must not count, so after 2.5 s the tick is still hidden
		// and "lv" reads 0.
		Host.Tap(day[0]);
		Host.Run(2.5f);
		Assert.False(sua.tick.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("lv"));
		Host.Tap(day[1]);
		Host.Run(2f);
		Assert.True(sua.tick.activeSelf && sua.bg_popup.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("lv"));

		Hold(torch, spots[0], 120);
		// Spot 0 has faded fully, and the weld sound has stopped, yet the cloth stays locked until
		// the second spot is welded.
		Assert.True(spots[0].GetComponent<Renderer>().material.color.a <= 0f);
		Assert.False(AudioManager.ins.effectSource.isPlaying);
		Assert.False(Unlocked(den.khan_lau));
		Hold(torch, spots[1], 120);
		Assert.True(Unlocked(den.khan_lau) && Hinted(den.icon[1]));
	});

	[Fact]
	public void TheHintMovesToTheNextPendingPart() => Fresh(() => {
		NhanVat(-10, 0);
		// The glass starts locked; it becomes unlocked only once every patch has been painted.
		var thay = Box("ThayKinh", -10, 3, null, false, typeof(Lv1_ThayKinhDone));

		// Torch: three cracks; the pointer goes to the first crack still open.
		var vh = new[] { Obj("vh0", -3, 2), Obj("vh1", 0, 2), Obj("vh2", 3, 2) };
		var pointer = Pointer(new[] { Obj("ui0", -2, -4), Obj("ui1", 2, -4), Obj("ui2", 4, -4) }, vh);
		var han = Box("BinhHan", 0, -3, "Lv1_BinhHan", true, typeof(Lv1_HanXe));
		var hanXe = han.GetComponent<Lv1_HanXe>();
		hanXe.fire = Off("fire");
		hanXe.icon = Anim("icon_han");
		hanXe.nextIcon = Anim("icon_son");
		hanXe.vet_nut = new Lv1_VetNut[3];
		for (int i = 0; i < 3; i++) {
			var v = Box("vet_nut" + i, vh[i].transform.position.x, 2, null, true, typeof(Lv1_VetNut)).GetComponent<Lv1_VetNut>();
			v.stt = i;
			v.particle = Off("vn_particle" + i);
			v.help = Play.Obj("vn_help" + i);
			hanXe.vet_nut[i] = v;
		}

		// Brush: three patches; its hint goes to the first patch still bare.
		var sonGo = Box("Son", 10, -3, "Lv1_Son", false, typeof(Lv1_Son));
		var son = sonGo.GetComponent<Lv1_Son>();
		son.help = Play.Obj("son_help");
		son.icon = Anim("icon_son2");
		son.nextIcon = Anim("icon_kinh");
		son.vet_son = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			son.vet_son[i] = Box("vet_son" + i, 7 + 3 * i, 2, null, true, typeof(Lv1_VaChamSon));
			var v = son.vet_son[i].GetComponent<Lv1_VaChamSon>();
			v.stt = i;
			v.particle = Off("son_particle" + i);
			v.particle.AddComponent<ParticleSystem>();
			v.help = Play.Obj("vs_help" + i);
		}
		Host.Frame();

		// After 1 s the pointer must share the target's y and sit between 0.001 left and 0.221
		// right of its x.
		Action<GameObject> pointsAt = at => {
			Host.Run(1f);
			Vector3 p = pointer.transform.position, q = at.transform.position;
			Assert.Equal(q.y, p.y, 3);
			Assert.InRange(p.x, q.x - 0.001f, q.x + 0.221f);
		};
		// Welding the middle crack first sends the pointer to vh[0], the first crack still open;
		// welding crack 0 next sends it to vh[2].
		Hold(han, hanXe.vet_nut[1].gameObject, 75);
		// A crack welded while the torch stays on it silences the weld's loop.
		Assert.False(AudioManager.ins.effectSource.isPlaying);
		pointsAt(vh[0]);
		Hold(han, hanXe.vet_nut[0].gameObject, 75);
		pointsAt(vh[2]);
		// Leaving an open crack early: the flame goes out and its hint comes back.
		Hold(han, hanXe.vet_nut[2].gameObject, 10);
		Assert.False(hanXe.fire.activeSelf);
		Assert.True(hanXe.vet_nut[2].help.activeSelf);
		Assert.False(Unlocked(sonGo));
		Hold(han, hanXe.vet_nut[2].gameObject, 75);
		Assert.True(Unlocked(sonGo));
		// With every crack welded, the pointer moves to pos_move[1], at (2,-4).
		pointsAt(pointer.pos_move[1]);

		// While the brush paints, its hint hides; it comes back when the brush leaves.
		Host.MouseDown(sonGo.transform.position);
		Host.Frame();
		Host.MouseMove(son.vet_son[2].transform.position);
		Host.Run(0.3f);
		Assert.False(son.help.activeSelf);
		Host.MouseUp();
		Host.Run(1.5f);
		Assert.True(son.help.activeSelf);
		// Painting patch 2 moves the hint to patch 0, and painting patch 0 moves it to patch 1;
		// the last patch hides it and unlocks the glass.
		Hold(sonGo, son.vet_son[2], 75);
		Assert.Equal(son.vet_son[0].transform.position, son.help.transform.position);
		Hold(sonGo, son.vet_son[0], 75);
		Assert.Equal(son.vet_son[1].transform.position, son.help.transform.position);
		Assert.False(Unlocked(thay));
		Hold(sonGo, son.vet_son[1], 75);
		Assert.True(Unlocked(thay));
		Assert.False(son.help.activeSelf);
	});
}
