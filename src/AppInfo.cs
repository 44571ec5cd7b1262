/*
 * Holds the app's URL and publishes the last instance to wake as Instance.
 */
using UnityEngine;

public class AppInfo : MonoBehaviour
{
	public static AppInfo Instance;
	public string AppUrl;

	void Awake()
	{
		Instance = this;
	}
}
