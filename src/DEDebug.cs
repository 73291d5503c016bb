/// <summary>
/// Forwards log and error messages to Unity's Debug log unchanged.
/// </summary>
public static class DEDebug
{
	public static void Log(object message)
	{
		UnityEngine.Debug.Log(message);
	}

	public static void LogError(object message)
	{
		UnityEngine.Debug.LogError(message);
	}
}
