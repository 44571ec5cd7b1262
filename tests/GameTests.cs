/*
 * Runs the example host's scene and words against the stub engine, checking window ordering, the
 * lottery web view, the suit unlock and form swaps. xUnit builds a new instance per test, so the
 * constructor resets the suit flag and rebuilds the scene before each one.
 */
using MainCharacter;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

// One class, so that its tests never run in parallel.
public class GameTests
{
	/// <summary>
	/// Lets the test call BaseWindow's Show and Close from outside the class.
	/// </summary>
	class TestWindow : BaseWindow
	{
		public void Raise() => Show();

		public void Shut() => Close();
	}

	public GameTests()
	{
		PlayerPrefs.SetInt("SuitEnable", 0);
		Program.Scene();
	}

	static bool Shows(bool normal, bool super) =>
		Program.normalButton.activeSelf == normal && Program.superButton.activeSelf == super;

	[Fact]
	public void WindowToFront()
	{
		foreach (int order in new[] { 0, 5, 3 })
		{
			new GameObject("Canvas").AddComponent<Canvas>().sortingOrder = order;
		}
		TestWindow window = new GameObject("Window").AddComponent<TestWindow>();
		Canvas canvas = window.GetComponent<Canvas>();
		// Expects the new window's canvas to sit one above the highest existing order, so 5 gives
		// 6, and Raise to lift it again to 7.
		Assert.Equal(6, canvas.sortingOrder);
		window.Raise();
		Assert.Equal(7, canvas.sortingOrder);
		window.Shut();
		// A frame is played because the stub removes destroyed objects only at the end of one.
		PlayerLoop.PlayFrame(0);
		Assert.DoesNotContain(canvas, Object.FindObjectsOfType<Canvas>());
	}

	[Fact]
	public void LotteryScreen()
	{
		Program.Play("lottery");
		WebViewObject view = Program.lottery.wvo;
		string url = "http://lottery-portal.example/lottery?app_key=com.example.hero&self_url=https://hero.example";
		Assert.True(view.visible);
		Assert.Equal(url, view.url);
		Assert.Equal(new[] { 12, 70, 12, 62 }, view.margins);
		// Clearing the url shows that reload loads the same address again.
		view.url = null;
		Program.Play("reload");
		Assert.Equal(url, view.url);
		Program.Play("back");
		Assert.Equal("Menu", SceneManager.loadedScene);
	}

	[Fact]
	public void SuitUnlock()
	{
		Program.Play("quest=false");
		Assert.Equal(0, PlayerPrefs.GetInt("SuitEnable"));
		Assert.True(Shows(false, false));
		Program.Play("quest=true");
		Assert.Equal(1, PlayerPrefs.GetInt("SuitEnable"));
		Assert.True(Shows(false, true));
		StaticParams.SetCharID(1);
		// The unlock must outlast a rebuild while CharID returns to 0.
		Program.Scene();
		Assert.True(Shows(false, true));
		Assert.Equal(0, StaticParams.CharID);
	}

	[Fact]
	public void FormChange()
	{
		Program.Play("quest=true");
		Program.Play("hp=40");
		Program.Play("stamina=7");
		// Health and stamina set before each swap must carry into the new hero, which must take
		// the old one's position and rotation and replace its Transform in the scene.
		foreach (string form in new[] { "Super", "Normal" })
		{
			GameObject old = CharParameters_Kostil.inst.gameObject;
			Program.Play(form.ToLower());
			GameObject hero = CharParameters_Kostil.inst.gameObject;
			Assert.Equal(form, hero.name);
			Assert.Equal(old.transform.position, hero.transform.position);
			Assert.Equal(old.transform.rotation, hero.transform.rotation);
			Assert.Equal(40, hero.GetComponent<CharLife>().CurrentHealth);
			Assert.Equal(7, hero.GetComponent<GTAThirdPersonCharacter>().staminaParam);
			Assert.Equal(form == "Super" ? 1 : 0, StaticParams.CharID);
			Assert.True(Shows(form == "Super", form == "Normal"));
			Assert.DoesNotContain(old.transform, Object.FindObjectsOfType<Transform>());
		}
	}
}
