/*
 * Stores a character's health, which CurrentHealth exposes read-only.
 */
using UnityEngine;

public class CharLife : MonoBehaviour
{
	public float currentHealth;

	public float CurrentHealth
	{
		get { return currentHealth; }
	}
}
