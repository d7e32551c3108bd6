using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The Loading scene: Loadings' three cases, Loading's bar, Button_NextScene.</summary>
public class LoadingTests {
	// Each test is a fresh run of the game, so no interstitial has been shown yet.
	public LoadingTests() {
		Host.Reset();
		typeof(MyAdsManager).GetField("numAdsShow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
	}

	int adsBefore;

	// Home held the persistent "LoadAdsApp" (RemotePolicyTests cover its fetch; here its values are set) and
	// MyAdsManager; Play then loads "Loading", whose scene holds "ImageLoad" and Loadings.
	void PlayToLoading(int useCase, int loadTime, int showTime) {
		var policy = Play.Obj("LoadAdsApp").AddComponent<LoadRemotePolicy>();
		policy.enabled = false;
		policy.caseToUse = useCase;
		policy.loadTime = loadTime;
		policy.showTime = showTime;
		Play.Obj("MyAdsManager", typeof(MyAdsManager));
		SceneManager.sceneLoaded += (scene, mode) => {
			if (scene.name == "Loading") {
				Play.Obj("ImageLoad", typeof(Animator));
				Play.Obj("Loadings", typeof(Loadings));
			}
		};
		adsBefore = InterstitialAd.shownCount;
		Host.Tap(Play.Obj("Play", typeof(BoxCollider2D), typeof(Home_Button_Play)));
	}

	// Loadings started in the Tap's second frame: the animated bar shows until just before `at`
	// seconds, then the map is loaded, with one interstitial shown.
	void AssertLeavesAt(float at) {
		if (at > 0) {
			Host.Run(at - 0.1f);
			Assert.Equal("Loading", Application.loadedLevelName);
			Assert.True(GameObject.Find("ImageLoad").GetComponent<Animator>().enabled);
		}
		Host.Run(0.2f);
		Assert.Equal("Map", Application.loadedLevelName);
		Assert.Equal(adsBefore + 1, InterstitialAd.shownCount);
	}

	[Theory]
	[InlineData(1, 3.5f)] // the ad, then the count starts half a second later
	[InlineData(2, 1f)]   // counts, and at showTime the loaded ad cuts the wait short
	[InlineData(3, 0f)]   // the ad and the next scene at once
	public void Loadings_reaches_the_level_to_load(int useCase, float at) {
		PlayToLoading(useCase, 3, 1);
		AssertLeavesAt(at);
	}

	[Theory]
	[InlineData(1, 1.5f)] // loadTime 0 still waits for the first tick
	[InlineData(2, 0f)]
	public void Loadings_with_load_time_0(int useCase, float at) {
		PlayToLoading(useCase, 0, 2);
		AssertLeavesAt(at);
	}

	[Fact]
	public void After_four_interstitials_a_loading_shows_none_and_still_loads_its_level() {
		Play.Obj("MyAdsManager", typeof(MyAdsManager));
		int shown = InterstitialAd.shownCount;
		for (int i = 0; i < 4; i++) MyAdsManager.ShowInterStitial();
		Assert.Equal(shown + 4, InterstitialAd.shownCount);
		PlayToLoading(3, 3, 1);
		Host.Run(0.2f);
		Assert.Equal("Map", Application.loadedLevelName);
		Assert.Equal(adsBefore, InterstitialAd.shownCount);
	}

	[Fact]
	public void Loading_fills_its_bar_then_loads_its_scene_once() {
		var loading = Play.Obj("Loading").AddComponent<Loading>();
		loading.loadingPanel = Play.Obj("Panel");
		loading.loadingPanel.SetActive(false);
		loading.cooldown = Play.Obj("Bar").AddComponent<Image>();
		loading.cooldown.fillAmount = 0;
		loading.star = Play.Obj("Star").AddComponent<Image>();
		loading.waitTime = 2;
		Object.DontDestroyOnLoad(loading.gameObject);
		int loads = 0;
		SceneManager.sceneLoaded += (scene, mode) => loads++;
		Host.Frame();

		loading.NextScene("Map");
		Host.Run(1);
		Assert.True(loading.loadingPanel.activeSelf);
		Assert.Equal(0.5f, loading.cooldown.fillAmount, 1);
		Assert.Equal(1f, loading.star.transform.position.x, 1);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(2);
		Assert.Equal("Map", Application.loadedLevelName);
		Assert.Equal(1, loads);
	}

	[Fact]
	public void Next_scene_button_plays_hides_shows_then_loads_after_the_clip() {
		var button = Play.Obj("Start", typeof(BoxCollider2D), typeof(Animation)).AddComponent<Button_NextScene>();
		button.hideObj = new[] { Play.Obj("Title") };
		button.showObj = Play.Obj("Intro", typeof(AudioSource));
		button.showObj.GetComponent<AudioSource>().clip = Play.Clip("intro", 1);
		button.showObj.SetActive(false);
		button.scene = "Home";
		Host.Tap(button.gameObject);
		Assert.True(button.GetComponent<Animation>().isPlaying);
		Host.Run(0.5f);
		Assert.False(button.hideObj[0].activeSelf);
		Assert.True(button.showObj.activeSelf);
		Assert.True(button.showObj.GetComponent<AudioSource>().isPlaying);
		Host.Run(0.9f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Home", Application.loadedLevelName);
	}
}
