/*
 * Marks the current hero: the last instance whose Start has run becomes inst.
 */
using UnityEngine;

public class CharParameters_Kostil : MonoBehaviour
{
	public static CharParameters_Kostil inst;

	void Start()
	{
		inst = this;
	}
}
