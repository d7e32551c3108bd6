/*
 * Builds the level 9 stage and plays it through: four frames, the show, then four buttons. The
 * frames start off screen at x -9 and are disabled; StartGame brings them to their landing spots.
 * Placing each frame unlocks the next, and the buttons unlock each other through nextAction. Build
 * creates the buttons from last to first, so each one can point at the one already made.
 * LevelRulesB reuses Build.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Level 9, the stage: four frames into their slots, the show, then the light, laser, spotlight and smoke buttons.</summary>
public class Level9Tests {
	public Level9Tests() { Host.Reset(); }

	internal class Scene {
		public Lv9_GM_GhepSanKhau gm;
		public Lv9_KeoKhungSanKhau[] frames; // slide in from the left to the bottom row
		public Lv9_VaChamKhungSanKhau[] slots;
		public GameObject[] buttons;         // lights, laser, spotlight, smoke, then the next action
		public GameObject[] lights;
		public AudioSource bgSound;
	}

	internal static Scene Build() {
		Play.Camera();
		Level.Audio();
		var s = new Scene();
		// The landing spots lie at x -3, -1, 1 and 3, at y -2.5. They are each frame's origin and
		// also the game manager's slide targets.
		var land = Enumerable.Range(0, 4).Select(i => Play.At(-3 + 2 * i, -2.5f)).ToArray();
		// order is i + 1, so frame 0 is expected to end with sortingOrder 1. Each frame script
		// starts disabled and is enabled only when its turn comes.
		s.frames = Enumerable.Range(0, 4).Select(i => Lb.Make<Lv9_KeoKhungSanKhau>(-9, -2.5f, k => {
			k.stt = i; k.order = i + 1; k.tag = "lv9_khung_san_khau"; k.originPos = land[i]; k.enabled = false;
		}, true, true, typeof(SpriteRenderer))).ToArray();
		// The slots sit straight above the landing spots, at y 2, with colliders on.
		s.slots = Enumerable.Range(0, 4).Select(i => Lb.Make<Lv9_VaChamKhungSanKhau>(-3 + 2 * i, 2, v => v.stt = i, true)).ToArray();
		s.gm = Lb.Make<Lv9_GM_GhepSanKhau>(0, 0, g => {
			g.khung_san_khau = Lb.Gos(s.frames); g.trans_khung = land; g.helpItemKhung = Lb.Hids(4);
			g.nhan_vat = Lb.Hids(2); g.trans_nhan_vat = new[] { Play.At(-1, 0), Play.At(1, 0) };
		});
		// The coll argument is null here, so this object gets no collider. The "show" clip lasts
		// 60 s, and the test later reads its name from bgSound.
		var bg = Lb.Make<ChangeBgSound>(0, 0, c => c.clip = Play.Clip("show", 60), null, true, typeof(AudioSource));
		s.bgSound = bg.GetComponent<AudioSource>();
		Lb.Make<Lv9_NhanVat>(0, 0, n => n.nhan_vat = new[] { Lb.Hid().AddComponent<Animator>() });
		var next = Play.Obj("next action", typeof(BoxCollider2D), typeof(Animation));
		// The last action starts untappable; only the smoke button's nextAction is expected to
		// turn its collider on.
		next.GetComponent<Collider2D>().enabled = false;
		s.lights = Lb.Hids(3);
		// Each button sits at x -3 + 2i, y -0.5, with its collider created off until the previous
		// step enables it.
		GameObject Button<T>(int i, System.Action<T> set) where T : MonoBehaviour => Lb.Make<T>(-3 + 2 * i, -0.5f, set, false, true, typeof(Animation)).gameObject;
		// The buttons are built in reverse so each nextAction already exists: stage, then laser,
		// then spotlight, then smoke, then next.
		var smoke = Button<Lv9_ButtonKhoi>(3, b => b.nextAction = next);
		var spot = Button<Lv9_Button_DenChieu>(2, b => b.nextAction = smoke);
		var laser = Button<Lv9_Button_DenLazer>(1, b => b.nextAction = spot);
		var stage = Button<Lv9_Button_DenSanKhau>(0, b => { b.nextAction = laser; b.den_san_khau = s.lights; });
		s.buttons = new[] { stage, laser, spot, smoke, next };
		// The show UI hands control to the stage-light button.
		Lb.Make<Lv9_ShowUI>(0, 0, u => { u.icon = Lb.Hids(4); u.nextAction = stage; });
		return s;
	}

	[Fact]
	public void Frames_show_and_buttons_end_with_smoke_unlocking_the_next_action() {
		var s = Build();
		s.gm.StartGame();
		Host.Run(1.1f);
		for (int i = 0; i < 4; i++) {
			Host.Drag(s.frames[i].gameObject, Lb.Pos(s.slots[i]));
			// A frame dropped on its own slot snaps there at once.
			Assert.Equal(Lb.Pos(s.slots[i]), Lb.Pos(s.frames[i]));
			Host.Run(1.1f);
		}
		Host.Run(3f);
		Assert.True(s.gm.khan_gia.activeSelf);
		Assert.Equal("show", s.bgSound.clip.name);

		for (int b = 0; b < 4; b++) {
			Assert.True(Lb.On(s.buttons[b].transform));
			Host.Tap(s.buttons[b]);
			Assert.False(Lb.On(s.buttons[b].transform));
			// The waits follow each button's effect: 2.1 s after the stage lights, 3.1 s after the
			// smoke, 1.1 s otherwise.
			Host.Run(b == 0 ? 2.1f : b == 3 ? 3.1f : 1.1f);
		}
		Assert.All(s.lights, l => Assert.True(l.activeSelf));
		// The final action ends tappable and playing its animation.
		Assert.True(Lb.On(s.buttons[4].transform));
		Assert.True(s.buttons[4].GetComponent<Animation>().isPlaying);
	}
}
