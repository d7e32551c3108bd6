/*
 * Checks the home screen's sound button: after the first frame the looping music plays, the
 * camera's AudioListener is enabled and the button shows sp[0], and each tap flips the saved
 * "sound" value, the music, the listener and the sprite together.
 */
using UnityEngine;
using Xunit;

/// <summary>Home: the sound button toggles "sound" (saved), the music, the AudioListener and its sprite.</summary>
public class HomeSoundTests : PlayTest {

	[Fact]
	public void Tap_turns_sound_off_then_on() {
		var cam = Play.Camera();
		var music = Play.Obj("Music", typeof(AudioSource)).GetComponent<AudioSource>();
		// Looping a 60-second clip keeps isPlaying true however long the test runs, so a false
		// after the tap can only come from the button stopping it.
		music.clip = Play.Clip("bg", 60);
		music.loop = true;
		var button = Play.Obj("Button_Sound", new Vector3(3, 2, 0), typeof(SpriteRenderer), typeof(BoxCollider2D));
		var sound = button.AddComponent<Button_Sound>();
		sound.bg_sound = music;
		sound.sp = new[] { Play.Sprite("on"), Play.Sprite("off") };
		var icon = button.GetComponent<SpriteRenderer>();

		Host.Frame();
		Assert.True(music.isPlaying);
		Assert.True(cam.GetComponent<AudioListener>().enabled);
		Assert.Same(sound.sp[0], icon.sprite);

		Host.Tap(button);
		// A default of 1 means this passes only if the tap actually stored 0, not merely because
		// nothing was saved.
		Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
		Assert.False(music.isPlaying);
		Assert.False(cam.GetComponent<AudioListener>().enabled);
		Assert.Same(sound.sp[1], icon.sprite);

		Host.Tap(button);
		Assert.Equal(1, PlayerPrefs.GetInt("sound", 1));
		Assert.True(music.isPlaying);
		Assert.True(cam.GetComponent<AudioListener>().enabled);
		Assert.Same(sound.sp[0], icon.sprite);
	}
}
