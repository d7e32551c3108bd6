/*
 * Tests that a LoadRemotePolicy on the "LoadAdsApp" object reads two configs made of key=value
 * pairs split by '|', written to temp files and passed as file URIs, and copies their values into
 * itself and its sibling LoadXmlImage and LoadAdsInApp components. RemoteControlPolicy objects
 * then show or hide their privacy button and policy popup from those settings and the connection
 * state. Each test builds the app first, then its RemoteControlPolicy copies, then advances time
 * with Host.Run so the fetch can land.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The persistent "LoadAdsApp" object fetches the two configs and the privacy button and policy popup follow them.</summary>
public class RemotePolicyTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so this reset runs before every test.
	/// </summary>
	public RemotePolicyTests() { Host.Reset(); }

	/// <summary>
	/// Play.Obj adds the three siblings first; the links are set only after AddComponent returns,
	/// so LoadRemotePolicy's Awake runs before they hold a value.
	/// </summary>
	static LoadRemotePolicy App(string link, string linkEnd) {
		var app = Play.Obj("LoadAdsApp", typeof(TestConnect), typeof(LoadXmlImage), typeof(LoadAdsInApp));
		var policy = app.AddComponent<LoadRemotePolicy>();
		policy.LinkServer = link;
		policy.LinkServerForEnd = linkEnd;
		return policy;
	}

	/// <summary>
	/// A fresh GUID-named directory per call keeps files from different tests and calls apart; the
	/// returned file URI is the form LinkServer takes here.
	/// </summary>
	static string Config(string name, string text) {
		string dir = Path.Combine(Path.GetTempPath(), "remote-policy-" + System.Guid.NewGuid());
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, name), text);
		return new System.Uri(Path.Combine(dir, name)).AbsoluteUri;
	}

	/// <summary>A scene's RemoteControlPolicy, woken (Awake) once its fields are set, as the scene would.</summary>
	static RemoteControlPolicy Policy(out GameObject button, out GameObject popup) {
		var go = new GameObject("RemoteControlPolicy");
		go.SetActive(false);
		var rc = go.AddComponent<RemoteControlPolicy>();
		// Button and popup both start active, so an inactive one afterwards means the component
		// turned it off.
		rc.BtPrivacy = button = Play.Obj("BtPrivacy");
		rc.PopUpPolicy_destroy = popup = Play.Obj("PopUpPolicy");
		go.SetActive(true);
		return rc;
	}

	[Fact]
	public void Configs_set_the_values_and_the_flags() {
		// privacy=on lets the button show once connected, policy=off hides the popup, and case,
		// loadtime and showtime become 3, 7 and 4.
		string link = Config("policy.txt", "privacy=on|policy=off|case=3|loadtime=7|showtime=4|adsshow=yes|adsnoti=hello|link=http://example.com/app|image=http://example.com/img.png");
		var policy = App(link, Config("end.txt", "adsshow=no|adsnoti=bye|banner=http://example.com/banner|image=http://example.com/end.png"));
		Policy(out var button, out var popup);
		// No time has passed yet, so nothing is fetched and the defaults apply.
		Assert.False(button.activeSelf);   // defaults: privacy off, policy on
		Assert.True(popup.activeSelf);

		Host.Run(3.5f);
		Assert.Equal(3, policy.caseToUse);
		Assert.Equal(7, policy.loadTime);
		Assert.Equal(4, policy.showTime);
		var image = policy.GetComponent<LoadXmlImage>();
		// image= goes to linkImage and link= to linkBanner; in the end config, image= and banner=
		// fill the End fields.
		Assert.Equal(("http://example.com/img.png", "http://example.com/app"), (image.linkImage, image.linkBanner));
		Assert.Equal(("http://example.com/end.png", "http://example.com/banner"), (image.linkImageEnd, image.linkBannerEnd));
		var ads = policy.GetComponent<LoadAdsInApp>();
		Assert.Equal(("yes", "hello", "no", "bye"), (ads.adsShow, ads.adsNoti, ads.adsShowEnd, ads.adsNotiEnd));
		Assert.True(button.activeSelf);    // connected and privacy on

		// A copy made after the fetch gets the fetched settings as soon as it wakes.
		Policy(out var button2, out var popup2);   // the next scene's copy
		Assert.True(button2.activeSelf);
		Assert.False(popup2.activeSelf);   // policy off

		// Reachability and the file are both removed, so after 5 s TestConnect reports no
		// connection and the first button hides again: the button follows the connection, not just
		// the config.
		Application.internetReachability = NetworkReachability.NotReachable;   // offline: the server no longer answers
		File.Delete(new System.Uri(link).LocalPath);
		Host.Run(5);
		Assert.False(policy.GetComponent<TestConnect>().Connected);
		Assert.False(button.activeSelf);
	}

	[Fact]
	public void Unreadable_LinkServer_leaves_the_defaults() {
		// The directory is never created, so reading this URI fails.
		string missing = new System.Uri(Path.Combine(Path.GetTempPath(), "no-such-dir-" + System.Guid.NewGuid(), "policy.txt")).AbsoluteUri;
		var policy = App(missing, missing);
		Policy(out var button, out var popup);

		Host.Run(3.5f);
		// The defaults are case 2, load time 5 and show time 2.
		Assert.Equal((2, 5, 2), (policy.caseToUse, policy.loadTime, policy.showTime));
		Assert.Equal(LoadRemotePolicy.ParentsControl.Off, policy.BtPrivacyShow);
		Assert.Equal(LoadRemotePolicy.PolicyControl.On, policy.PolicyShow);
		Assert.Null(policy.GetComponent<LoadXmlImage>().linkImage);
		Assert.False(policy.GetComponent<TestConnect>().Connected);
		Assert.False(button.activeSelf);
		Assert.True(popup.activeSelf);
	}
}
