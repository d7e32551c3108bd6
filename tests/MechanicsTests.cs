/*
 * Checks the shared mechanics through Host input on single objects built with Play.Obj. A small
 * OnlyMove subclass counts the calls to End and EndMove. Listener counts EventDelegate calls to
 * Done, which the eraser reports through. Stroke, Tex, Eraser and MaxAlpha set up a 100x40 sprite,
 * sweep a pointer across it and read the pixels back. The last test shows that the sound setting
 * is read on each call, not only at start-up.
 */
using UnityEngine;
using Xunit;

/// <summary>The shared mechanics (drag, tool strip, erase and fill, sprite choice) and AudioManager's sound switch.</summary>
public class MechanicsTests {
	public MechanicsTests() { Host.Reset(); }

	// A draggable item as the levels make them, counting the ends it is told of.
	class Item : OnlyMove {
		public int endMoves, ends;
		public override void EndMove() { endMoves++; }
		public override void End() { base.End(); ends++; }
	}

	// What a level's EventDelegate names: counts the calls.
	class Listener : MonoBehaviour {
		public int calls;
		/// <summary>
		/// This method is private and is reached only by its name through EventDelegate.
		/// </summary>
		void Done() { calls++; }
	}

	[Fact]
	public void Dragged_item_follows_the_pointer_and_returns_when_let_go() {
		Play.Camera();
		Level.Audio();
		var item = Play.Obj("Item", new Vector3(1, 1, 0), typeof(BoxCollider2D)).AddComponent<Item>();
		item.particle = Play.Obj("Spark");
		item.particle.SetActive(false);
		Host.Frame();

		Host.MouseDown(new Vector3(1, 1, 0));
		Host.Frame();
		// While the item is held, its particle shows.
		Assert.True(item.particle.activeSelf);
		Host.MouseMove(new Vector3(3, -1, 0));
		Host.Run(0.2f);
		Assert.Equal(new Vector3(3, -1, 0), item.transform.position);
		Host.MouseUp();
		Host.Frame();
		Assert.False(item.particle.activeSelf);
		// On release the item starts back but has not arrived yet, and EndMove has not fired.
		Assert.NotEqual(new Vector3(3, -1, 0), item.transform.position);
		Assert.Equal(0, item.endMoves);
		Host.Run(0.3f);
		Assert.Equal(new Vector3(1, 1, 0), item.transform.position);
		Host.Run(0.5f);
		// The item is home after 0.3 s, and EndMove fires once after a further 0.5 s.
		Assert.Equal(1, item.endMoves);

		// A level ends the hold from code (the item reached its target): it tweens back, End once.
		Host.MouseDown(new Vector3(1, 1, 0));
		Host.Frame();
		Host.MouseMove(new Vector3(-2, 0, 0));
		Host.Run(0.2f);
		// releaseHold ends the hold before MouseUp. The test expects End once, no second EndMove
		// and the particle off.
		item.releaseHold();
		Host.MouseUp();
		Host.Run(1.1f);
		Assert.Equal(new Vector3(1, 1, 0), item.transform.position);
		Assert.Equal(1, item.ends);
		Assert.Equal(1, item.endMoves);
		Assert.False(item.particle.activeSelf);
		// Back at its origin it can be picked up again.
		Host.MouseDown(new Vector3(1, 1, 0));
		Host.Frame();
		Assert.True(item.particle.activeSelf);
	}

	[Fact]
	public void Tool_strip_swipes_slot_by_slot_and_stops_at_the_ends() {
		Play.Camera();
		// The strip starts at x 6 with a 2x2 collider, and its three tools are 2 apart (x 6, 8,
		// 10).
		var strip = Play.Obj("Tools", new Vector3(6, 0, 0), typeof(BoxCollider2D));
		strip.GetComponent<BoxCollider2D>().size = new Vector2(2, 2);
		for (int i = 0; i < 3; i++) Play.Obj("Tool" + i, new Vector3(6 + 2 * i, 0, 0)).transform.SetParent(strip.transform);
		strip.AddComponent<ToolController>();
		// A touch while the strip slides in waits for it instead of breaking the strip.
		Host.Frame();
		// A drag while the strip slides in is absorbed. The strip still ends at x 0.
		Host.Drag(strip, strip.transform.position, 0.2f);
		Host.Run(0.9f);
		Assert.Equal(0, strip.transform.position.x, 3);

		// Each swipe drags by dx over 0.2 s, waits 0.6 s and checks the resting x.
		void Swipe(float dx, float slotX) {
			Host.Drag(strip, strip.transform.position + new Vector3(dx, 0, 0), 0.2f);
			Host.Run(0.6f);
			Assert.Equal(slotX, strip.transform.position.x, 3);
		}
		// Slot n rests at x -2n. A -1.5 drag moves one slot, and a -0.5 drag is too short to move.
		// At slot 2 (x -4) a further left swipe stays put. Swiping right comes back to slot 0 and
		// stops there.
		Swipe(-1.5f, -2);
		Swipe(-0.5f, -2);
		Swipe(-1.5f, -4);
		Swipe(-1.5f, -4);
		Swipe(1.5f, -2);
		Swipe(1.5f, 0);
		Swipe(1.5f, 0);
	}

	// A 100x40 sprite and a stroke along its middle row, left to right, checked halfway.
	static void Stroke(CanErase erase, bool fill, System.Action halfway) {
		Host.MouseDown(new Vector3(-0.4f, 0.15f, 0));
		// The mode is switched on after MouseDown, as a level would do once the tool is picked up.
		if (fill) erase.setCanFill(true); else erase.setCanClear(true);
		// The pointer steps by about 0.1 from -0.4 up to about 0.7, and halfway runs at the step
		// near 0.1. Because of the 0.05 to 0.15 window, only one step qualifies.
		for (float x = -0.4f; x < 0.75f; x += 0.1f) {
			Host.MouseMove(new Vector3(x, 0.15f, 0));
			Host.Frame();
			if (x > 0.05f && x < 0.15f) halfway();
		}
		Host.MouseUp();
		Host.Run(0.5f);
	}

	static readonly Color Red = new Color(1, 0, 0, 1), Blue = new Color(0, 0, 1, 1);

	static Texture2D Tex(Color c) {
		var t = new Texture2D(100, 40);
		for (int y = 0; y < 40; y++) for (int x = 0; x < 100; x++) t.SetPixel(x, y, c);
		return t;
	}

	static CanErase Eraser(Sprite sprite, out Listener listener) {
		var go = Play.Obj("Stain", typeof(SpriteRenderer));
		go.GetComponent<SpriteRenderer>().sprite = sprite;
		listener = go.AddComponent<Listener>();
		var erase = go.AddComponent<CanErase>();
		// Both finish events call the same Done, so one count covers either mode.
		erase.OnClearFinish = new EventDelegate(listener, "Done");
		erase.OnFillFinish = new EventDelegate(listener, "Done");
		return erase;
	}

	static float MaxAlpha(Texture2D t, int x0, int x1) {
		float a = 0;
		for (int y = 0; y < t.height; y++) for (int x = x0; x < x1; x++) a = Mathf.Max(a, t.GetPixel(x, y).a);
		return a;
	}

	[Fact]
	public void Eraser_clears_along_the_stroke_and_reports_once() {
		Play.Camera();
		var dirt = Tex(Red);
		var erase = Eraser(Sprite.Create(dirt, new Rect(0, 0, 100, 40), new Vector2(0.5f, 0.5f)), out var listener);
		Host.Frame();
		// The test reads the texture that the renderer shows after the first frame, not the one it
		// created.
		var shown = erase.GetComponent<SpriteRenderer>().sprite.texture;
		Stroke(erase, false, () => {
			Assert.True(MaxAlpha(shown, 0, 10) <= 0.01f);
			// Halfway through, the left edge is cleared, the right edge is still opaque, and
			// nothing has been reported yet.
			Assert.Equal(1f, MaxAlpha(shown, 90, 100));
			Assert.Equal(0, listener.calls);
		});
		Assert.True(MaxAlpha(shown, 0, 100) <= 0.01f);
		Assert.Equal(1, listener.calls);
		// The source texture keeps its colour, so the erasing works on the texture that is shown.
		Assert.Equal(Red, dirt.GetPixel(50, 20));
	}

	[Fact]
	public void Eraser_held_still_clears_a_round_spot() {
		Play.Camera();
		var erase = Eraser(Sprite.Create(Tex(Red), new Rect(0, 0, 100, 40), new Vector2(0.5f, 0.5f)), out _);
		Host.Frame();
		var shown = erase.GetComponent<SpriteRenderer>().sprite.texture;
		Host.MouseDown(Vector3.zero);
		erase.setCanClear(true);
		Host.Frame();
		// The spot is centred on pixel (35, 5); the corner of the box around it stays.
		Assert.True(shown.GetPixel(35, 5).a <= 0.01f);
		// Only a round spot is cleared, so a pixel far from its centre keeps full alpha.
		Assert.Equal(1f, shown.GetPixel(6, 34).a);
	}

	[Fact]
	public void Brush_fills_from_the_cover_along_the_stroke_and_reports_once() {
		Play.Camera();
		// With no sprite, the eraser is expected to make a fully transparent texture the size of
		// coverTex.
		var erase = Eraser(null, out var listener);
		erase.coverTex = Tex(Blue);
		Host.Frame();
		var shown = erase.GetComponent<SpriteRenderer>().sprite.texture;
		Assert.True(MaxAlpha(shown, 0, 100) <= 0.01f);
		Stroke(erase, true, () => {
			// Behind the stroke the cover colour is copied in, while the right edge is still
			// empty.
			Assert.Equal(Blue, shown.GetPixel(5, 20));
			Assert.True(MaxAlpha(shown, 90, 100) <= 0.01f);
			Assert.Equal(0, listener.calls);
		});
		// At the end every pixel is blue, and Done has run once.
		Assert.All(shown.GetPixels(), c => Assert.Equal(Blue, c));
		Assert.Equal(1, listener.calls);
	}

	[Fact]
	public void Chose_sprite_tap_swaps_the_sprite_and_flashes_particles() {
		var target = Play.Obj("Hat", typeof(SpriteRenderer)).AddComponent<ChangeSprite>();
		target.Sprite = new[] { Play.Sprite("hat0"), Play.Sprite("hat1") };
		target.particle = new[] { Play.Obj("Sparkle") };
		target.particle[0].SetActive(false);
		// With is_Start set, the target shows Sprite[0] after the first frame.
		target.is_Start = true;
		var choice = Play.Obj("Choice", new Vector3(3, 0, 0), typeof(BoxCollider2D)).AddComponent<ChoseSprite>();
		choice.chan_sp = target;
		choice.id = 1;
		Host.Frame();
		var shown = target.GetComponent<SpriteRenderer>();
		Assert.Same(target.Sprite[0], shown.sprite);
		Assert.False(target.particle[0].activeSelf);

		Host.Tap(choice.gameObject);
		// Tapping the choice with id 1 shows Sprite[1] and flashes the particle for less than 0.5
		// s.
		Assert.Same(target.Sprite[1], shown.sprite);
		Assert.True(target.particle[0].activeSelf);
		Host.Run(0.5f);
		Assert.False(target.particle[0].activeSelf);
	}

	[Fact]
	public void Audio_plays_nothing_when_sound_is_off() {
		PlayerPrefs.SetInt("sound", 0);
		var audio = Level.Audio();
		Host.Frame();
		audio.PlayMusic("ui", 1);
		audio.PlayMusicLoop("effect", 2);
		audio.PlaySingle("done", 0);
		audio.PlaySingleLoop("complete", 3);
		audio.HoanThanhAction();
		audio.KhenDepAction();
		audio.AddPlayMusic("ui", 4);
		var sources = audio.GetComponents<AudioSource>();
		// The manager is expected to own three AudioSources, and none plays while sound is 0.
		Assert.Equal(3, sources.Length);
		Assert.All(sources, s => Assert.False(s.isPlaying));

		// Sound is switched on after start-up, and the next call plays at once.
		PlayerPrefs.SetInt("sound", 1);
		audio.PlayMusic("ui", 1);
		Assert.True(audio.musicSource.isPlaying);
	}
}
