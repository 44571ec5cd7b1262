/*
 * Passes a quest's outcome to every OnQuestCompleted subscriber, and does nothing when there are
 * none.
 */
using System;

public static class GTAQuestSystem
{
	public static event Action<bool> OnQuestCompleted;

	public static void CompleteQuest(bool success)
	{
		OnQuestCompleted?.Invoke(success);
	}
}
