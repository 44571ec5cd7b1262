/*
 * Sets up a web view when the scene starts, sizes its margins to the screen and banner, and loads
 * a page carrying the bundle identifier and app URL.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class SOLDEDEXWebView : MonoBehaviour {
	public WebViewObject wvo;
	static Action<string> ki;

	// Use this for initialization
	void Start () {

		int h = (int)(Screen.width * 0.01f);
		// The top margin scales 70 pixels per 720 of screen height, so a 1280-pixel-tall screen
		// gets 124; side margins are 1% of width.
		int y = Screen.height * 70 / 720;

		wvo.Init(
			(string msg) => {
				Debug.Log(string.Format("CallFromJS[{0}]", msg));
			}
			,false
		);
		// The bottom margin leaves room for the banner, converted by ScreenSizeDelta.
		wvo.SetMargins(h, y, h, h + (int)(UIManager.Instance.bannerHeight / UIManager.Instance.ScreenSizeDelta));
		wvo.SetVisibility(true);
		// This runs after Init, so the page loads into an initialized view.
		reload ();
	}

	// Update is called once per frame
	void Update () {

	}
	
	public void reload() {
		wvo.LoadURL("http://lottery-portal.example/lottery?app_key=" + Application.bundleIdentifier + "&self_url=" + GetAppUrl());
	}

	string GetAppUrl(){
		return AppInfo.Instance.AppUrl;
	}

	public void BackButton_OnClick() {
		SceneManager.LoadScene("Menu");
	}
}
