// The start: does the Unity player's part for the game's opening. It builds the Home scene's
// objects, fetches the remote policy, taps Play, builds the Loading scene when it loads and runs
// frames until the Map is loaded.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program {
	static int Main(string[] args) {
		if (args.Length < 2) {
			Console.WriteLine("usage: dotnet run --project host -- LINK_SERVER LINK_SERVER_END (file paths or localhost URLs)");
			return 2;
		}
		// Progress ("lv", "sound") is kept between runs in the user's local data folder.
		PlayerPrefs.folder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "kids-jobs-game");
		SceneManager.sceneLoaded += (scene, mode) => {
			Console.WriteLine("Scene loaded: " + scene.name);
			if (scene.name == "Loading") {
				new GameObject("ImageLoad").AddComponent<Animator>();
				new GameObject("Loadings").AddComponent<Loadings>();
			}
		};

		GameObject app = new GameObject("LoadAdsApp");
		LoadRemotePolicy policy = app.AddComponent<LoadRemotePolicy>();
		policy.LinkServer = args[0];
		policy.LinkServerForEnd = args[1];
		app.AddComponent<TestConnect>();
		app.AddComponent<LoadXmlImage>();
		app.AddComponent<LoadAdsInApp>();
		new GameObject("MyAdsManager").AddComponent<MyAdsManager>();
		GameObject audio = new GameObject("AudioManager");
		AudioManager audioManager = audio.AddComponent<AudioManager>();
		audioManager.musicSource = audio.AddComponent<AudioSource>();
		audioManager.effectSource = audio.AddComponent<AudioSource>();

		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioListener>();
		GameObject sound = new GameObject("Button_Sound");
		sound.transform.position = new Vector3(4, 2, 0);
		sound.AddComponent<SpriteRenderer>();
		sound.AddComponent<BoxCollider2D>();
		Button_Sound buttonSound = sound.AddComponent<Button_Sound>();
		buttonSound.bg_sound = sound.AddComponent<AudioSource>();
		buttonSound.sp = new Sprite[] { new Sprite(), new Sprite() };
		GameObject play = new GameObject("Home_Button_Play");
		play.AddComponent<BoxCollider2D>();
		play.AddComponent<Home_Button_Play>();

		RunRealTime(3.5f);
		Console.WriteLine("Policy: caseToUse=" + policy.caseToUse + " loadTime=" + policy.loadTime + " showTime=" + policy.showTime
			+ " privacy=" + policy.BtPrivacyShow + " policy=" + policy.PolicyShow);

		Host.Tap(play);
		for (int i = 0; i < 60 && Application.loadedLevelName != "Map"; i++) {
			RunRealTime(1);
		}
		return Application.loadedLevelName == "Map" ? 0 : 1;
	}

	/// <summary>Runs frames at the player's pace, so that a fetch over the network has the time it takes.</summary>
	static void RunRealTime(float seconds) {
		for (float t = 0; t < seconds; t += 1f / 30f) {
			Host.Frame();
			System.Threading.Thread.Sleep(33);
		}
	}
}
