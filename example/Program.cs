// The host: it does the engine's part.
using System.Linq;
using System.Reflection;
using MainCharacter;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.ThirdPerson;

public class Program
{
	/// <summary>
	/// Scene sets these to two fresh objects each time it runs, and Play and the tests read their
	/// active state to tell which form button is offered.
	/// </summary>
	public static GameObject normalButton, superButton;
	/// <summary>
	/// Null until the word lottery runs, so reload and back do nothing before that.
	/// </summary>
	public static SOLDEDEXWebView lottery;

	public static void Main(string[] args)
	{
		Scene();
		foreach (string word in args)
		{
			Play(word);
		}
	}

	public static void Scene()
	{
		Screen.width = 1280;
		Screen.height = 720;
		Application.bundleIdentifier = "com.example.hero";
		GameObject normal = Hero("Normal");
		// The stub's copy of the inactive prefab is active, so its components wake now and Start
		// in the frame played at the end of Scene, which sets CharParameters_Kostil.inst for Play.
		Object.Instantiate(normal, new Vector3(3, 0, 5), new Quaternion(0, 0, 0, 1));
		normalButton = new GameObject("NormalButton");
		superButton = new GameObject("SuperButton");
		GameObject ui = new GameObject("UI");
		// Kept inactive while components are added, so none wakes before its private prefab and
		// button fields are filled by reflection; activating it afterwards runs Awake and OnEnable
		// on all of them.
		ui.SetActive(false);
		ui.AddComponent<UIManager>().bannerHeight = 50;
		ui.AddComponent<AppInfo>().AppUrl = "https://hero.example";
		ui.AddComponent<SuperSuitChangerActivator>();
		SuperHeroChanger changer = ui.AddComponent<SuperHeroChanger>();
		void Set(string field, object value) =>
			typeof(SuperHeroChanger).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(changer, value);
		Set("_buttonNormalForm", normalButton);
		Set("_buttonSuperForm", superButton);
		Set("_normalFormPrefab", normal);
		Set("_superFormPrefab", Hero("Super"));
		ui.SetActive(true);
		PlayerLoop.PlayFrame(0.1f);
	}

	static GameObject Hero(string name)
	{
		GameObject hero = new GameObject(name);
		hero.SetActive(false);
		hero.AddComponent<CharParameters_Kostil>();
		hero.AddComponent<CharLife>().currentHealth = 100;
		hero.AddComponent<GTAThirdPersonCharacter>().staminaParam = 100;
		return hero;
	}

	public static void Play(string word)
	{
		// Splitting on both = and x turns screen=800x600 into screen, 800 and 600, while a word
		// with no value leaves only the key.
		string[] pair = word.Split('=', 'x');
		CharLife life = CharParameters_Kostil.inst.GetComponent<CharLife>();
		switch (pair[0])
		{
			case "quest": GTAQuestSystem.CompleteQuest(bool.Parse(pair[1])); break;
			case "super": if (superButton.activeSelf) SuperHeroChanger.Inst.ChangeFormToSuper(); break;
			case "normal": if (normalButton.activeSelf) SuperHeroChanger.Inst.ChangeFormToNormal(); break;
			case "hp": life.currentHealth = float.Parse(pair[1]); break;
			case "stamina": life.GetComponent<GTAThirdPersonCharacter>().staminaParam = float.Parse(pair[1]); break;
			case "window": new GameObject("Window").AddComponent<BaseWindow>(); break;
			case "lottery": lottery = new GameObject("Lottery").AddComponent<SOLDEDEXWebView>();
				lottery.wvo = lottery.gameObject.AddComponent<WebViewObject>(); break;
			case "reload": lottery?.reload(); break;
			case "back": lottery?.BackButton_OnClick(); break;
			case "screen": Screen.width = int.Parse(pair[1]); Screen.height = int.Parse(pair[2]); break;
			// An unknown word returns before any frame is played or any state is printed.
			default: System.Console.WriteLine("unknown word: " + word); return;
		}
		// The first frame runs Start for components the word added and resumes due coroutines, and
		// anything those start with a wait of 0.1 or less comes due in the second frame.
		PlayerLoop.PlayFrame(0.1f);
		PlayerLoop.PlayFrame(0.1f);
		// Fetched again because inst may now point at a different hero whose Start ran in these
		// frames.
		life = CharParameters_Kostil.inst.GetComponent<CharLife>();
		System.Console.WriteLine($"{word}: {life.gameObject.name} hp {life.CurrentHealth}"
			+ $" stamina {life.GetComponent<GTAThirdPersonCharacter>().staminaParam} form {StaticParams.CharID}"
			+ $" button {(superButton.activeSelf ? "super" : normalButton.activeSelf ? "normal" : "none")} windows "
			+ string.Join(",", Object.FindObjectsOfType<Canvas>().Select(c => c.sortingOrder))
			+ (lottery?.wvo.url == null ? "" : $" url {lottery.wvo.url} margins {string.Join(",", lottery.wvo.margins)}")
			+ (SceneManager.loadedScene == null ? "" : " scene " + SceneManager.loadedScene));
	}
}
