/*
 * Keeps the current form's ID in one process-wide static field.
 */
namespace MainCharacter;

public static class StaticParams
{
	public static int CharID;

	public static void SetCharID(int id)
	{
		CharID = id;
	}
}
