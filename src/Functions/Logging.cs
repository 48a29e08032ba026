using BepInEx.Logging;

namespace SeedBed.Functions
{
	/// <summary>
	/// Writes the plug-in's log lines through a BepInEx log source named after the plug-in.
	/// </summary>
	public static class Logging
	{
		private static readonly ManualLogSource s_logSource = Logger.CreateLogSource(Plugin.modName);

		public static void LogDebug(string message)
		{
			s_logSource.LogDebug(message);
		}

		public static void LogError(string message)
		{
			s_logSource.LogError(message);
		}
	}
}
