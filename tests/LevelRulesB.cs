/*
 * Holds Lb, the object builder for levels 6 to 9, and LevelRulesB, which checks rules shared
 * across those levels on the same scenes the level tests build. Each rule test builds a scene
 * through a level's Build helper and makes a wrong move first. It then checks that nothing
 * advanced, and finally makes the right move. The rules fall into three families: a target
 * accepting only its own piece, the hint moving to the next pending item, and a step counting each
 * part once.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Builds the objects of levels 6 to 9: one script on its own object, its inspector fields set by `set`;
/// every public field still unset gets a plain hidden object (a GameObject with SpriteRenderer, Animation and
/// ParticleSystem; a Transform at the origin; an Animator; an AudioSource; a sprite) or an empty array.
/// Holdable's own fields (originPos) stay as set.</summary>
static class Lb {
	public static T Make<T>(float x, float y, Action<T> set = null, bool? coll = null, bool on = true, params Type[] extra) where T : MonoBehaviour {
		var go = new GameObject(typeof(T).Name);
		// The object stays inactive while the script and its fields are filled in. Because Unity
		// delays Awake and OnEnable on an inactive object, the script's start-up code sees the
		// finished fields only when it is activated at the end.
		go.SetActive(false);
		go.transform.position = new Vector3(x, y, 0);
		// null adds no collider; true or false adds a BoxCollider2D that starts enabled or
		// disabled.
		if (coll != null) go.AddComponent<BoxCollider2D>().enabled = coll.Value;
		foreach (var t in extra) go.AddComponent(t);
		var s = go.AddComponent<T>();
		set?.Invoke(s);
		foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			// Value-type fields box to a non-null object, so ints and floats are always skipped.
			// Fields already set by set are kept as well.
			if (f.DeclaringType == typeof(Holdable) || f.GetValue(s) != null) continue;
			Type t = f.FieldType;
			// A string or any type not listed here falls through to null and stays unset.
			object v = t == typeof(GameObject) ? Hid()
				: t == typeof(Transform) ? Hid().transform
				: t == typeof(Animator) ? Hid().AddComponent<Animator>()
				: t == typeof(AudioSource) ? Hid().AddComponent<AudioSource>()
				: t == typeof(Sprite) ? Play.Sprite(f.Name)
				: t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : null;
			if (v != null) f.SetValue(s, v);
		}
		// Activation happens last, so with on false the script has not started yet when it is
		// returned.
		go.SetActive(on);
		return s;
	}

	/// <summary>
	/// Hidden filler carries a renderer, an animation and a particle system, so code that looks for
	/// any of them finds one.
	/// </summary>
	public static GameObject Hid() {
		var g = Play.Obj("hidden", typeof(SpriteRenderer), typeof(Animation), typeof(ParticleSystem));
		g.SetActive(false);
		return g;
	}
	public static GameObject[] Hids(int n) => Enumerable.Range(0, n).Select(_ => Hid()).ToArray();
	public static GameObject[] Gos<T>(T[] s) where T : Component => s.Select(c => c.gameObject).ToArray();
	/// <summary>The level's tick: hidden, with PopupTick and three tick marks (it hides itself 1.7 s after showing).</summary>
	public static GameObject Tick() => Make<PopupTick>(0, 0, p => p.tick = Hids(3), on: false).gameObject;
	/// <summary>An Animator whose controller's first clip lasts `seconds`.</summary>
	public static void Clip(GameObject g, float seconds) =>
		g.GetComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { new AnimationClip { length = seconds } } };
	public static Vector3 Pos(Component c) => c.transform.position;
	/// <summary>
	/// This reads whether the object is currently tappable. It needs a Collider2D on the object.
	/// </summary>
	public static bool On(Component c) => c.GetComponent<Collider2D>().enabled;
}

/// <summary>Rules levels 6 to 9 rest on: a target takes only its own piece, the hint goes to the next pending
/// item, a step counts each part once.</summary>
public class LevelRulesB {
	public LevelRulesB() { Host.Reset(); }


	// ---- a target takes only its own piece (stt, group or tag) ----

	[Fact]
	public void Lv6_line_and_slot_take_only_their_own_strip_and_note() {
		// Opens both panels directly and waits for them to settle before dragging.
		var s = Level6Tests.Build();
		s.ui.SetActive(true);
		s.notesUi.SetActive(true);
		Host.Run(2.5f);
		Host.Drag(s.strips[0].gameObject, Lb.Pos(s.lines[2]));
		Host.Drag(s.notes[1].gameObject, Lb.Pos(s.slots[4]));
		Host.Run(1f);
		Assert.True(s.strips[0].gameObject.activeSelf);
		// A rejected strip goes back to its origin and stays active.
		Assert.Equal(Lb.Pos(s.strips[0].originPos), Lb.Pos(s.strips[0]));
		Assert.True(s.notes[1].gameObject.activeSelf);
		// Slot 4 still takes input after the wrong note, and so does slot 7.
		Assert.True(Lb.On(s.slots[4]) && Lb.On(s.slots[7]));

		Host.Drag(s.strips[0].gameObject, Lb.Pos(s.lines[0]));
		Host.Drag(s.notes[0].gameObject, Lb.Pos(s.slots[0]));
		Assert.False(s.strips[0].gameObject.activeSelf);
		Assert.False(s.notes[0].gameObject.activeSelf);
		Assert.False(Lb.On(s.slots[0]));
		// An accepted note turns its slot off and shows the slot's sp sprite.
		Assert.Same(s.slots[0].sp, s.slots[0].GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void Lv7_sweat_dries_only_under_the_towel_and_the_hand_moves_on() {
		var e = Level7Tests.BuildEarly();
		e.show.ShowUI();
		Host.Run(1.9f);
		// The thermometer held over the sweat leaves the drop fully opaque; only the towel dries
		// it.
		Hold(e.thermo.gameObject, Lb.Pos(e.sweat), 1f);
		Assert.Equal(1f, e.drop.material.color.a);

		Host.Drag(e.thermo.gameObject, Lb.Pos(e.forehead));
		Host.Run(5.6f);
		Assert.True(Lb.On(e.towel));
		Host.Run(2f);
		// Once the towel is unlocked, the hand moves to the first point in pos_move.
		Assert.Equal(e.hand.pos_move[0].transform.position.y, Lb.Pos(e.hand).y);

		Hold(e.towel.gameObject, Lb.Pos(e.sweat), 5f);
		Assert.True(e.drop.material.color.a <= 0f);
		// The drop becomes fully transparent, and the pack becomes tappable.
		Assert.True(Lb.On(e.pack.transform));
		Host.Run(2f);
		Assert.Equal(e.hand.pos_move[1].transform.position.y, Lb.Pos(e.hand).y);
	}

	[Fact]
	public void Lv7_arm_takes_only_the_cuff_and_unlocks_the_next_tool() {
		// This scene is built by hand: the arm, the towel, the cuff and a single bar icon.
		Play.Camera();
		Level.Audio();
		var icon = Play.Obj("bar icon", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		Lb.Make<Lv1_GameManage>(0, 0, g => g.icon = new[] { icon.gameObject });
		var next = Play.Obj("next", typeof(BoxCollider2D), typeof(Animation));
		next.GetComponent<Collider2D>().enabled = false;
		var arm = Lb.Make<Lv7_VaChamMayHuyetAp>(2, 0, v => v.nextAction = next, true, true, typeof(SpriteRenderer));
		arm.GetComponent<SpriteRenderer>().enabled = false;
		var towel = Lb.Make<Lv7_KeoKhanLau>(-4, 2, k => k.tag = "lv7_khan_lau", true);
		var cuff = Lb.Make<Lv7_KeoMayHuyetAp>(-4, 0, k => k.tag = "lv7_may_huyet_ap", true);
		Hold(towel.gameObject, Lb.Pos(arm), 0.5f);
		// The towel is held over the arm for 0.5 s but is not the cuff, so the arm's renderer
		// stays off.
		Assert.False(arm.GetComponent<SpriteRenderer>().enabled);

		Host.Drag(cuff.gameObject, Lb.Pos(arm));
		Assert.False(cuff.gameObject.activeSelf);
		Assert.True(arm.GetComponent<SpriteRenderer>().enabled);
		Host.Run(3.3f);
		Assert.Same(arm.sp, arm.animation.GetComponent<SpriteRenderer>().sprite);
		// After 3.3 s the bar icon is dimmed to half alpha and the next tool's collider is on.
		Assert.Equal(0.5f, icon.color.a);
		Assert.True(Lb.On(next.transform));
	}

	[Fact]
	public void Lv8_box_takes_only_its_group_in_order() {
		var s = Level8Tests.Build();
		s.show.ShowIcon();
		Host.Run(1.6f);
		var home = Lb.Pos(s.items[1]);
		// Item 1 is group 0 but out of order (stt 1 before stt 0). Item 3 is group 1 in group 0's
		// box. Both are refused.
		Host.Drag(s.items[1].gameObject, Lb.Pos(s.boxes[0]));
		Host.Drag(s.items[3].gameObject, Lb.Pos(s.boxes[0]));
		Host.Run(1f);
		Assert.True(s.items[1] != null && s.items[3] != null);
		Assert.Equal(home, Lb.Pos(s.items[1]));

		// Item 0, group 0 stt 0, is accepted and destroyed.
		Host.Drag(s.items[0].gameObject, Lb.Pos(s.boxes[0]));
		Host.Frame();
		Assert.True(s.items[0] == null);
	}

	[Fact]
	public void Lv9_slot_takes_only_its_own_frame() {
		var s = Level9Tests.Build();
		s.gm.StartGame();
		Host.Run(1.1f);
		// Frame 0 dropped on slot 1 returns to its origin, and frame 1 stays disabled.
		Host.Drag(s.frames[0].gameObject, Lb.Pos(s.slots[1]));
		Host.Run(1.1f);
		Assert.Equal(Lb.Pos(s.frames[0].originPos), Lb.Pos(s.frames[0]));
		Assert.False(s.frames[1].enabled);

		Host.Drag(s.frames[0].gameObject, Lb.Pos(s.slots[0]));
		Host.Run(1.1f);
		Assert.Equal(Lb.Pos(s.slots[0]), Lb.Pos(s.frames[0]));
		// sortingOrder 1 comes from order = stt + 1 for frame 0, and frame 1 is enabled only now.
		Assert.Equal(1, s.frames[0].GetComponent<SpriteRenderer>().sortingOrder);
		Assert.True(s.frames[1].enabled);
	}

	// ---- the hint goes to the next pending item ----

	[Fact]
	public void Lv7_medicine_hints_show_only_unused_items() {
		var l = Level7Tests.BuildLate();
		// The icon's collider is enabled here so the tap opens the medicine stage without the
		// earlier steps.
		l.medIcon.GetComponent<Collider2D>().enabled = true;
		Host.Tap(l.medIcon);
		Host.Run(1.6f);
		Host.Drag(l.items[1].gameObject, Lb.Pos(l.bottle));
		// During the drop, every hint is hidden.
		Assert.All(l.hints, h => Assert.False(h.activeSelf));
		Host.Run(1f);
		Assert.False(l.hints[1].activeSelf);
		// After 1 s only the unused items' hints come back: 0 and 2, not 1.
		Assert.True(l.hints[0].activeSelf && l.hints[2].activeSelf);
	}

	[Fact]
	public void Lv8_hints_point_at_the_next_item_junk_and_key() {
		var s = Level8Tests.Build();
		s.show.ShowIcon();
		Host.Run(1.6f);
		// Item 1 is held before item 0 is done, so its help item stays hidden.
		Host.MouseDown(Lb.Pos(s.items[1]));
		Host.Frame();
		Assert.False(s.items[1].helpItem.activeSelf);
		Host.MouseUp();
		Host.Run(1f);
		Host.Drag(s.items[0].gameObject, Lb.Pos(s.boxes[0]));
		// Once item 0 is boxed, item 1 is next: it animates, and holding it shows its help.
		Assert.True(s.items[1].GetComponent<Animation>().isPlaying);
		Host.MouseDown(Lb.Pos(s.items[1]));
		Host.Frame();
		Assert.True(s.items[1].helpItem.activeSelf);
		Host.MouseUp();
		Host.Frame();

		s.gm.NextAction();
		Host.Tap(s.find);
		Host.Run(1.2f);
		// The hand points at the first thing still standing. After 0 and 2 are gone, it moves to
		// 1.
		Assert.Equal(Lb.Pos(s.junk[0]).x, Lb.Pos(s.hand.transform).x);
		Level8Tests.Flick(s.junk[0]);
		Level8Tests.Flick(s.junk[2]);
		Host.Run(1.2f);
		Assert.Equal(Lb.Pos(s.junk[1]).x, Lb.Pos(s.hand.transform).x);

		Level8Tests.Flick(s.junk[1]);
		Level8Tests.Flick(s.junk[3]);
		Host.Drag(s.keys[0].gameObject, Lb.Pos(s.lockBox));
		// After key 0 is placed, the hint moves from the first help item to the second.
		Assert.False(s.lockBox.helpItem[0].activeSelf);
		Assert.True(s.lockBox.helpItem[1].activeSelf);
	}

	// ---- a step counts each part once ----

	[Fact]
	public void Lv6_each_group_of_notes_completes_at_its_third_note() {
		// AtNotes drops eight notes, slots 0 to 7. Group g completes when k reaches 3g + 2. So
		// group 0 completes at k 2 and group 1 at k 5, while group 2 would need k 8 and stays
		// open, which keeps the tick hidden.
		var s = Level6Tests.AtNotes();
		for (int k = 0; k < 8; k++) {
			Host.Drag(s.notes[k].gameObject, Lb.Pos(s.slots[k]));
			Host.Run(1f);
			for (int g = 0; g < 3; g++) Assert.Equal(k >= 3 * g + 2, s.scenes.parDoneCN[g].activeSelf);
		}
		Assert.False(s.tick.activeSelf);
	}

	[Fact]
	public void Lv7_bottle_takes_one_item_at_a_time_and_shakes_after_three() {
		var l = Level7Tests.BuildLate();
		Host.Frame();
		// The second drop comes while the bottle is still busy with item 0. The test expects item
		// 1 to end at (-2.5, 2.5) rather than in the bottle.
		Host.Drag(l.items[0].gameObject, Lb.Pos(l.bottle));
		Host.Drag(l.items[1].gameObject, Lb.Pos(l.bottle));
		Host.Run(1f);
		Assert.Equal(new Vector3(-2.5f, 2.5f, 0), Lb.Pos(l.items[1]));
		Host.Run(2f);
		Host.Drag(l.items[1].gameObject, Lb.Pos(l.bottle));
		Host.Run(1f);
		// The shake hint waits for the third item.
		Assert.False(l.bottle.help_lac_binh.activeSelf);
		Host.Drag(l.items[2].gameObject, Lb.Pos(l.bottle));
		Host.Run(1f);
		Assert.True(l.bottle.help_lac_binh.activeSelf);
	}

	[Fact]
	public void Lv8_groups_and_keys_each_count_once() {
		var s = Level8Tests.Build();
		s.show.ShowIcon();
		Host.Run(1.6f);
		// Items 0 to 5 fill groups 0 and 1; group 2 is left empty.
		for (int i = 0; i < 6; i++) Host.Drag(s.items[i].gameObject, Lb.Pos(s.boxes[i / 3]));
		Host.Run(3f);
		Assert.False(Lb.On(s.boxes[0]));
		// Two full groups switch box 0 off, but the popup needs all three.
		Assert.False(s.gm.popup_nv.activeSelf);

		// The keys are made tappable by hand, skipping the flick stage.
		foreach (var k in s.keys) k.GetComponent<Collider2D>().enabled = true;
		Host.Drag(s.keys[0].gameObject, Lb.Pos(s.lockBox));
		// Key 0 is dropped, pulled away and dropped again. It counts once, so the tick stays
		// hidden until key 1 arrives.
		Host.Drag(s.keys[0].gameObject, new Vector3(-4, 1, 0));
		Host.Drag(s.keys[0].gameObject, Lb.Pos(s.lockBox));
		Host.Run(2f);
		Assert.False(s.tick.activeSelf);
		Host.Drag(s.keys[1].gameObject, Lb.Pos(s.lockBox));
		Host.Run(1.9f);
		Assert.True(s.tick.activeSelf);
	}
}
