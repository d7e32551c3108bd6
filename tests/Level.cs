using UnityEngine;

/// <summary>The scaffolding every level's scene holds: the AudioManager and EffectComplete.</summary>
public static class Level {
	/// <summary>AudioManager (ins set in its Awake) with its three sources and 12 clips in each array.</summary>
	public static AudioManager Audio() {
		var go = Play.Obj("AudioManager");
		var audio = go.AddComponent<AudioManager>();
		audio.effectSource = go.AddComponent<AudioSource>();
		audio.musicSource = go.AddComponent<AudioSource>();
		audio.khendepSource = go.AddComponent<AudioSource>();
		audio.action_complete = Clips("complete");
		audio.audio_ui = Clips("ui");
		audio.action_nho = Clips("done");
		audio.effect = Clips("effect");
		audio.khen_dep = Clips("khen");
		return audio;
	}

	static AudioClip[] Clips(string name) {
		var clips = new AudioClip[12];
		for (int i = 0; i < clips.Length; i++) clips[i] = Play.Clip(name + i, 1);
		return clips;
	}

	/// <summary>EffectComplete with no effects (ins set at the first frame's Start).</summary>
	public static EffectComplete Effects() {
		var effects = Play.Obj("EffectComplete").AddComponent<EffectComplete>();
		effects.eff = new GameObject[0];
		return effects;
	}
}
