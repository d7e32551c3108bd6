using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Level 7, the doctor: thermometer, towel, cold pack, medicine.</summary>
public class Level7Tests {
	public Level7Tests() { Host.Reset(); }

	internal class Early {
		public Lv7_ShowUI show;
		public Lv7_KeoNhietKe thermo;
		public Lv7_VaChamNhietKe forehead;
		public Lv7_KeoKhanLau towel;
		public Lv7_VaChamGiotNuoc sweat;
		public SpriteRenderer drop;
		public GameObject pack;
		public ControlHelp hand;
	}

	/// <summary>The first steps: the tool bar, the thermometer onto the forehead, the towel onto the sweat; the cold
	/// pack is the next step. The pointing hand (ControlHelp) goes to pos_move[0], [1] as each step ends.</summary>
	internal static Early BuildEarly() {
		Play.Camera();
		Level.Audio();
		var e = new Early();
		e.hand = Lb.Make<ControlHelp>(-5, 3, h => h.pos_move = new[] { Play.At(-4, 0), Play.At(-3, -2), Play.At(-2, -3) }.Select(t => t.gameObject).ToArray(), null, true, typeof(SpriteRenderer));
		e.pack = Lb.Make<Lv7_Button_TuiChuom>(-3, -2, null, false).gameObject;
		e.drop = Play.Obj("sweat drop", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		e.sweat = Lb.Make<Lv7_VaChamGiotNuoc>(2, 1, v => { v.objHihe = new[] { e.drop.gameObject }; v.nextAction = e.pack; }, true);
		e.towel = Lb.Make<Lv7_KeoKhanLau>(-4, 0, k => k.tag = "lv7_khan_lau", false);
		e.forehead = Lb.Make<Lv7_VaChamNhietKe>(0, 1, v => { v.nextAction = e.towel.gameObject; v.giot_nuoc = Lb.Hids(3); }, true);
		e.thermo = Lb.Make<Lv7_KeoNhietKe>(-4, -2, k => k.tag = "lv7_nhiet_ke", false, true, typeof(SpriteRenderer), typeof(Animator));
		e.show = Lb.Make<Lv7_ShowUI>(0, 0, u => { u.icon = Lb.Hids(4); u.nextAction = e.thermo.gameObject; });
		return e;
	}

	internal class Late {
		public GameObject pack, lid, ice, squeeze, medIcon, tick;
		public SpriteRenderer fever;
		public Lv7_KeoDoPhaChe[] items;
		public Lv7_VaChamDoPhaChe bottle;
		public Lv7_Button_UongThuoc cup;
		public GameObject[] hints;
	}

	/// <summary>From the cold pack on, as the towel step leaves it: the pack's button unlocked. Then the lid, the
	/// ice, the lid again, the pack on the forehead; the medicine popup with three items (the first poured), the
	/// bottle to shake and pour, the cup to drink.</summary>
	internal static Late BuildLate() {
		Play.Camera();
		Level.Audio();
		Level.Effects();
		var l = new Late();
		Lb.Make<ControlHelp>(-5, 3, h => h.pos_move = Lb.Hids(3), null, true, typeof(SpriteRenderer));
		l.tick = Lb.Tick();
		l.cup = Lb.Make<Lv7_Button_UongThuoc>(5, 0, c => { c.tick = l.tick; c.dd_siro = Lb.Hids(2); c.pos_uong_thuoc = Play.At(5, 1); }, false);
		var potion = Play.At(5, 0);
		l.bottle = Lb.Make<Lv7_VaChamDoPhaChe>(3, 2, b => {
			b.Objcoc = l.cup.gameObject; b.coc = Lb.Hids(3); b.trans_binh_done_1 = Play.At(1.5f, 2);
			b.trans_coc = potion; b.trans_coc_complete = potion; b.trans_rot_siro_ra_coc = Play.At(4, 1);
		}, null, true, typeof(PolygonCollider2D), typeof(Animator));
		l.items = Enumerable.Range(0, 3).Select(i => Lb.Make<Lv7_KeoDoPhaChe>(-4 + 1.5f * i, 2.5f, k => {
			k.stt = i; k.chose = i == 0 ? "rot" : "tha"; k.tag = "lv7_do_pha_che";
		}, true)).ToArray();
		l.hints = Lb.Hids(3);
		Lb.Make<Lv7_HelpKeoDoPhaChe>(0, 0, h => h.help_keo_do_pha_che = l.hints);
		l.medIcon = Lb.Make<Lv7_Button_UongThuoc_Icon>(5, -2.5f, null, false).gameObject;
		l.fever = Play.Obj("fever", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		l.squeeze = Lb.Make<Lv7_Button_Dap_Tui_Chuom>(3, -2.5f, d => { d.trans = Play.At(3, -1); d.sot = l.fever.gameObject; d.nextAction = l.medIcon; }, false).gameObject;
		var ice = Lb.Make<Lv7_Button_BatDa>(1, -2.5f, b => { b.helpItem = Lb.Hids(2); b.trans_do = Play.At(1, -1); b.trans_back = Play.At(1, -2.5f); }, false, true, typeof(Animator));
		Lb.Clip(l.ice = ice.gameObject, 1f);
		var lid = Lb.Make<Lv7_NapTuiChuom>(-1, -2.5f, n => {
			n.helpItem1 = Lb.Hids(2); n.helpItem2 = Lb.Hids(2); n.trans_nap_move = Play.At(-1, -1); n.trans_nap_done = Play.At(-1, -2.5f);
			n.nextAction1 = l.ice; n.nextAction2 = l.squeeze;
		}, false);
		ice.nextAction = l.lid = lid.gameObject;
		l.pack = Lb.Make<Lv7_Button_TuiChuom>(-3, -2.5f, b => b.nextAction = l.lid, true).gameObject;
		return l;
	}

	[Fact]
	public void Cold_pack_and_medicine_end_with_tick_and_lv8() {
		var l = BuildLate();
		Host.Tap(l.pack);
		Host.Run(0.6f);
		Host.Tap(l.lid);
		Host.Run(1.1f);
		Host.Tap(l.ice);
		Host.Run(3.6f);
		Host.Tap(l.lid);
		Host.Run(1.3f);
		Host.Tap(l.squeeze);
		Host.Run(0.5f);
		// A second tap while the pack works does not run it again.
		Host.Tap(l.squeeze);
		Host.Run(2.6f);
		Assert.Equal(0f, l.fever.color.a);

		Host.Tap(l.medIcon);
		Host.Run(1.6f);
		Assert.False(l.medIcon.GetComponent<Collider2D>().enabled);
		Assert.All(l.hints, h => Assert.True(h.activeSelf));
		foreach (var item in l.items) {
			Host.Drag(item.gameObject, Lb.Pos(l.bottle));
			Host.Run(3.2f);
		}
		Host.Tap(l.bottle.gameObject);
		Host.Run(3.1f);
		Host.Tap(l.bottle.gameObject);
		Host.Run(7.1f);
		Assert.True(Lb.On(l.cup));
		Host.Tap(l.cup.gameObject);
		Host.Run(7.6f);
		Assert.True(l.tick.activeSelf);
		Assert.Equal(8, PlayerPrefs.GetInt("lv"));
	}
}
