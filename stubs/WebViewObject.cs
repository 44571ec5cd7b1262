// Stand-in for the web view plug-in: it keeps what it is given and shows no page.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public int[] margins;
	public bool visible;
	public string url;

	public void Init(Action<string> callback, bool transparent)
	{
	}

	public void SetMargins(int left, int top, int right, int bottom) => margins = new[] { left, top, right, bottom };

	public void SetVisibility(bool visibility) => visible = visibility;

	public void LoadURL(string url) => Console.WriteLine("LoadURL " + (this.url = url));
}
