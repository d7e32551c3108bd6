using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 6, song writing: the paper, six lyric strips written by the pen, then nine notes into three groups.</summary>
public class Level6Tests {
	public Level6Tests() { Host.Reset(); }

	internal class Scene {
		public Lv6_Button_ToGiay paper;
		public GameObject ui, notesUi, tick;
		public Lv6_KeoLoiBaiHat[] strips;
		public Lv6_VaChamLoiBaiHat[] lines;
		public Image[] ink;
		public Lv6_KeoNotNhac[] notes;   // by stt: 0-2 in the tray, 3-8 spare
		public Lv6_VaChamNotNhac[] slots; // by stt; group = stt / 3 + 1
		public Lv6_ChuyenCanh scenes;
	}

	/// <summary>Strips drop into a column on the left with their lines beside them; the notes' tray is at the
	/// bottom right, the nine slots in three rows above it.</summary>
	internal static Scene Build() {
		Play.Camera();
		Level.Audio();
		var s = new Scene();
		float Y(int i) => 2.75f - 1.1f * i;
		var drop = Enumerable.Range(0, 6).Select(i => Play.At(-4, Y(i))).ToArray();
		s.strips = Enumerable.Range(0, 6).Select(i => Lb.Make<Lv6_KeoLoiBaiHat>(-4, 5, k => {
			k.stt = i; k.tag = "lv6_loi_bai_hat"; k.originPos = drop[i]; k.enabled = false;
		}, false, true, typeof(Animation))).ToArray();
		s.lines = Enumerable.Range(0, 6).Select(i => Lb.Make<Lv6_VaChamLoiBaiHat>(-1.5f, Y(i), v => v.stt = i, true)).ToArray();
		s.ui = Lb.Make<Lv6_UI_LoiBaiHat>(0, 0, u => { u.loi_bai_hat = Lb.Gos(s.strips); u.trans = drop; }, on: false).gameObject;
		s.ink = Enumerable.Range(0, 6).Select(i => Play.Obj("ink").AddComponent<Image>()).ToArray();
		foreach (var im in s.ink) im.fillAmount = 0;
		Lb.Make<Lv6_ButViet>(0, 3.3f, b => {
			b.Obj_loi_bai_hat = Lb.Gos(s.strips);
			b.loi_bat_hat = s.ink;
			b.trans_loi_bai_hat = Enumerable.Range(0, 12).Select(i => Play.At(-2 + i % 2, Y(i / 2))).ToArray();
			b.move_time = Enumerable.Repeat(0.5f, 6).ToArray();
		});
		s.paper = Lb.Make<Lv6_Button_ToGiay>(0, -5, p => { p.trans = Play.At(0, 0); p.UI = s.ui; }, false);

		var tray = Enumerable.Range(0, 3).Select(t => Play.At(1.5f + 1.2f * t, -2.5f)).ToArray();
		var icons = tray.Select(t => Lb.Make<Lv6_AnimationNotNhac>(t.position.x, -1.6f, a => a.enabled = false, null, true, typeof(SpriteRenderer)).gameObject).ToArray();
		s.slots = Enumerable.Range(0, 9).Select(k => Lb.Make<Lv6_VaChamNotNhac>(1.5f + 1.2f * (k % 3), 2.5f - 1.2f * (k / 3), v => {
			v.stt = k; v.group = k / 3 + 1;
		}, true, true, typeof(SpriteRenderer))).ToArray();
		s.notes = Enumerable.Range(0, 9).Select(k => Lb.Make<Lv6_KeoNotNhac>(k < 3 ? tray[k].position.x : -8, -6, n => {
			n.stt = k; n.vt = k % 3; n.tag = "lv6_not_nhac"; n.va_cham = s.slots; n.enabled = false;
			if (k < 3) { n.originPos = tray[k]; n.icon = icons[k]; }
		}, k >= 3, true, typeof(SpriteRenderer))).ToArray();
		Lb.Make<Lv6_ChuyenNotNhac>(0, 0, c => {
			c.sp = Enumerable.Range(0, 9).Select(i => Play.Sprite("note" + i)).ToArray();
			c.icon = icons;
			c.not_nhac = Lb.Gos(s.notes.Skip(3).ToArray());
			c.trans_start = tray.Select(t => Play.At(t.position.x, -5)).ToArray();
			c.trans_end = tray;
		});
		s.notesUi = Lb.Make<Lv6_UI_NotNhac>(0, 0, u => { u.icon = icons; u.item = Lb.Gos(s.notes.Take(3).ToArray()); u.trans_item = tray; }, on: false).gameObject;
		s.scenes = Lb.Make<Lv6_ChuyenCanh>(0, 0, c => { c.tick = s.tick = Lb.Tick(); c.UiChonNhac = s.notesUi; c.parDoneCN = Lb.Hids(3); });
		return s;
	}

	/// <summary>Song stage done, as it leaves the scene: the notes stage shown and its tray filled.</summary>
	internal static Scene AtNotes() {
		var s = Build();
		s.notesUi.SetActive(true);
		Host.Run(2f);
		return s;
	}

	[Fact]
	public void Paper_lyrics_and_notes_end_with_tick_and_lv7() {
		var s = Build();
		s.paper.Move();
		Host.Run(1.6f);
		Host.Tap(s.paper.gameObject);
		Assert.True(s.ui.activeSelf);
		Assert.False(s.paper.gameObject.activeSelf);

		Host.Run(2.5f);
		for (int i = 0; i < 6; i++) {
			Host.Drag(s.strips[i].gameObject, Lb.Pos(s.lines[i]));
			Assert.False(s.strips[i].gameObject.activeSelf);
			Host.Run(3.5f);
		}
		Assert.All(s.ink, im => Assert.True(im.fillAmount > 0));
		Host.Run(2f);
		Assert.True(s.notesUi.activeSelf);

		for (int k = 0; k < 9; k++) {
			Host.Drag(s.notes[k].gameObject, Lb.Pos(s.slots[k]));
			Assert.False(s.notes[k].gameObject.activeSelf);
			// The second note follows the first at once: each new note still comes to its own place.
			if (k > 0) Host.Run(1f);
		}
		Assert.True(s.tick.activeSelf);
		Assert.Equal(7, PlayerPrefs.GetInt("lv"));
	}
}
