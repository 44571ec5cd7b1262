/*
 * Holds banner height and a screen size factor that defaults to 1, and publishes the last instance
 * to wake as Instance.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
	public static UIManager Instance;
	public float bannerHeight;
	public float ScreenSizeDelta = 1;

	void Awake()
	{
		Instance = this;
	}
}
