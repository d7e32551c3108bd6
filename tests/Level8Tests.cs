/*
 * Builds the level 8 scene from Lb.Make and plays the whole level through Host input. Build links
 * the nine items to three boxes by index (group i / 3, stt i % 3), then chains the find button,
 * four flickable things, two keys and the lock box through nextAction fields. The test therefore
 * has to run the stages in that order. LevelRulesB reuses Build and Flick to check single rules.
 * Host.Reset in the constructor gives each test a fresh world.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI.Extensions;
using Xunit;

/// <summary>Level 8, tidy up and find the key: three groups of three items, four things to flick away, two keys.</summary>
public class Level8Tests {
	public Level8Tests() { Host.Reset(); }

	internal class Scene {
		public Lv8_ShowUI show;
		public Lv8_KeoDoVat[] items;      // group g, stt k at 3g + k, in a row at the bottom
		public Lv8_VaChamNhatDo[] boxes;  // one per group at the top
		public Lv8_GM_NhatDo gm;
		public GameObject find, hand, tick;
		public Lv7_VutDoVat[] junk;
		public Lv8_GMVutDo flick;
		public Lv8_KeoChiaKhoa[] keys;
		public Lv8_VaChamChiaKhoa lockBox;
	}

	internal static Scene Build() {
		Play.Camera();
		Level.Audio();
		var s = new Scene();
		// The boxes sit at x -3, 0 and 3 (-3 + 3g), with their colliders on from the start.
		s.boxes = Enumerable.Range(0, 3).Select(g => Lb.Make<Lv8_VaChamNhatDo>(-3 + 3 * g, 2.5f, v => {
			v.group = (GroupItem)g; v.scroll = Play.Obj("scroll", typeof(ScrollSnap));
		}, true)).ToArray();
		// Items run from x -4.8 to 4.8 in steps of 1.2. For example, i = 5 gives x 1.2, group 1,
		// stt 2, and the target box 1. Their colliders start off.
		s.items = Enumerable.Range(0, 9).Select(i => Lb.Make<Lv8_KeoDoVat>(-4.8f + 1.2f * i, -3, d => {
			d.va_cham = s.boxes[i / 3]; d.group = (GroupItem)(i / 3); d.stt = i % 3; d.tag = "lv8_nhat_do";
		}, false, true, typeof(Animation))).ToArray();
		// Each box's item list is exactly its own three items, so it matches the va_cham
		// assignment above.
		for (int g = 0; g < 3; g++) s.boxes[g].item = Lb.Gos(s.items.Skip(3 * g).Take(3).ToArray());
		// enableIcon holds all nine items, so ShowIcon acts on the whole bottom row.
		s.show = Lb.Make<Lv8_ShowUI>(0, 0, u => { u.UI = Lb.Hids(3); u.icon = Lb.Hids(3); u.enableIcon = Lb.Gos(s.items); });
		var popup = Play.Obj("popup", typeof(Animator));
		// The popup's only clip lasts 0.5 s, which sets how long the find button's popup takes.
		Lb.Clip(popup, 0.5f);
		s.find = Lb.Make<Lv8_Button_TimChiaKhoa>(0, -1, b => b.popup = popup, false, true, typeof(Animation)).gameObject;
		s.gm = Lb.Make<Lv8_GM_NhatDo>(0, 0, g => { g.nextAction = s.find; g.particle = Lb.Hids(3); });
		// The keys sit at x -4 and 4, and their colliders are created disabled. Only the flick
		// stage's nextAction, or a test that enables them directly, makes them draggable.
		s.keys = Enumerable.Range(0, 2).Select(i => Lb.Make<Lv8_KeoChiaKhoa>(-4 + 8 * i, -1, k => { k.stt = i; k.tag = "lv8_chia_khoa"; }, false)).ToArray();
		s.tick = Lb.Tick();
		// The lock box has two landing spots (x -0.3 and 0.3) and two help items, one for each
		// key.
		s.lockBox = Lb.Make<Lv8_VaChamChiaKhoa>(0, -2, l => { l.tick = s.tick; l.transDone = new[] { Play.At(-0.3f, -2), Play.At(0.3f, -2) }; l.helpItem = Lb.Hids(2); }, true);
		// The four things stand at x -1.5, -0.5, 0.5 and 1.5, at y 0.8, with their colliders on.
		s.junk = Enumerable.Range(0, 4).Select(i => Lb.Make<Lv7_VutDoVat>(-1.5f + i, 0.8f, f => f.stt = i, true)).ToArray();
		s.hand = Play.Obj("hand", typeof(SpriteRenderer));
		// The flick stage's nextAction is the pair of keys, and its hint is the hand object.
		s.flick = Lb.Make<Lv8_GMVutDo>(0, 0, v => { v.helpItem = s.hand; v.item = Lb.Gos(s.junk); v.nextAction = Lb.Gos(s.keys); });
		return s;
	}

	/// <summary>Flicks a thing down past the bottom edge (y -0.7).</summary>
	internal static void Flick(Lv7_VutDoVat f) {
		// A drag of 2.3 down takes a thing from y 0.8 to -1.5, past the -0.7 edge. The 0.6 s run
		// lets it fly off.
		Host.Drag(f.gameObject, Lb.Pos(f) + new Vector3(0, -2.3f, 0));
		Host.Run(0.6f);
	}

	[Fact]
	public void Tidy_up_flick_away_and_two_keys_end_with_tick_and_lv9() {
		var s = Build();
		s.show.ShowIcon();
		Host.Run(1.6f);
		for (int i = 0; i < 9; i++) {
			Host.Drag(s.items[i].gameObject, Lb.Pos(s.boxes[i / 3]));
			Host.Frame();
			// A dropped item is destroyed by the next frame, so Unity's null comparison is true.
			Assert.True(s.items[i] == null);
		}
		Host.Run(2.2f);
		Assert.True(s.gm.popup_nv.activeSelf);

		// NextAction is called directly here rather than through the popup.
		s.gm.NextAction();
		Host.Tap(s.find);
		Host.Run(0.6f);
		Assert.False(s.find.activeSelf);
		foreach (var f in s.junk) Flick(f);
		// Each flicked thing ends at y -6 or lower.
		Assert.All(s.junk, f => Assert.True(f.transform.position.y <= -6f));

		foreach (var k in s.keys) Host.Drag(k.gameObject, Lb.Pos(s.lockBox));
		Host.Run(1.9f);
		Assert.True(s.tick.activeSelf);
		// Finishing level 8 stores 9 as the unlocked level.
		Assert.Equal(9, PlayerPrefs.GetInt("lv"));
	}
}
