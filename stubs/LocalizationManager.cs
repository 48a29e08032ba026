// Small working replacement for LocalizationManager: loads the calling plug-in's embedded
// translations/English.yml (read with YamlDotNet) into the game's Localization.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using YamlDotNet.Serialization;

namespace LocalizationManager
{
	public static class Localizer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Load()
		{
			Assembly assembly = Assembly.GetCallingAssembly();
			// Only the embedded English file is loaded; LocalizationManager also loads the
			// player's chosen language.
			string resource = assembly.GetManifestResourceNames().First(name => name.EndsWith("translations.English.yml"));
			using (StreamReader reader = new StreamReader(assembly.GetManifestResourceStream(resource)))
			{
				Dictionary<string, string> words = new DeserializerBuilder().Build().Deserialize<Dictionary<string, string>>(reader);
				foreach (KeyValuePair<string, string> word in words)
				{
					Localization.instance.AddWord(word.Key, word.Value);
				}
			}
		}
	}
}
