using BepInEx.Bootstrap;

namespace SeedBed.Functions
{
	/// <summary>
	/// Each check is true when BepInEx loaded the add-on that Plugin's BepInDependency attributes name.
	/// </summary>
	public static class Helper
	{
		public static bool CheckFarmingMod()
		{
			return Chainloader.PluginInfos.ContainsKey("org.bepinex.plugins.farming");
		}

		public static bool CheckCookingAdditionsMod()
		{
			return Chainloader.PluginInfos.ContainsKey("seltetor.CookingAdditions");
		}

		public static bool CheckHerbalistMod()
		{
			return Chainloader.PluginInfos.ContainsKey("seltetor.Herbalist");
		}
	}
}
