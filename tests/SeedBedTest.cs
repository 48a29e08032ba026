using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using BepInEx;
using BepInEx.Bootstrap;
using SeedBed.Functions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SeedBed.Tests
{
	/// <summary>
	/// One plug-in load for every test, as the example does it: all three add-ons loaded, a config file that
	/// already holds a kept value and one out of range, the plug-in added to a GameObject, then the world
	/// started and its ZNetScene woken.
	/// </summary>
	public sealed class PluginFixture : IDisposable
	{
		public PluginFixture()
		{
			foreach (string guid in new[] { "org.bepinex.plugins.farming", "seltetor.CookingAdditions", "seltetor.Herbalist" })
			{
				Chainloader.PluginInfos[guid] = new PluginInfo();
			}
			Paths.ConfigPath = Path.Combine(Path.GetTempPath(), "seedbed-tests-" + Guid.NewGuid().ToString("N"), "config");
			ConfigFile = Path.Combine(Paths.ConfigPath, "seltetor.SeedBed.cfg");
			File.WriteAllText(ConfigFile, "[2- General]\nSeed Amount = 100\nHarvest Delay = 2\n");
			Load();
		}

		public string ConfigFile { get; }

		public void Dispose() => Directory.Delete(Path.GetDirectoryName(Paths.ConfigPath)!, true);

		public string LoadedFile { get; private set; } = "";

		public GameObject PluginObject { get; private set; } = null!;

		public Plugin Plugin { get; private set; } = null!;

		// Kept apart from the constructor, so that Plugin's static paths are read only after the config
		// path is set.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Load()
		{
			PluginObject = new GameObject("BepInEx_Manager");
			Plugin = PluginObject.AddComponent<Plugin>();
			LoadedFile = File.ReadAllText(ConfigFile);
			Plugin._seedAmount.Value = 5;
			World.Start(true, true, true).SetActive(true);
		}
	}

	[CollectionDefinition("plugin")]
	public class PluginCollection : ICollectionFixture<PluginFixture>
	{
	}

	[Collection("plugin")]
	public abstract class SeedBedTest : IDisposable
	{
		private readonly TextWriter m_console = Console.Out;
		private readonly StringWriter m_output = new StringWriter();
		private readonly List<GameObject> m_objects = new List<GameObject>();

		protected SeedBedTest(PluginFixture fixture)
		{
			Fixture = fixture;
			Console.SetOut(m_output);
			ItemDrop.s_instances.Clear();
			Player.GetInventory().GetAllItems().Clear();
			foreach (Skills.Skill skill in Player.GetSkills().m_skillData.Values)
			{
				skill.m_accumulator = 0f;
			}
		}

		protected PluginFixture Fixture { get; }

		protected static Humanoid Player => World.Player;

		protected string Output => m_output.ToString();

		protected static float Farming => Skill("Farming");

		protected static float Herbalist => Skill("Herbalist");

		public void Dispose()
		{
			Console.SetOut(m_console);
			m_objects.ForEach(UnityEngine.Object.Destroy);
			Plugin._seedAmount.Value = 5;
			Plugin._producedItems.Value = 15;
			Plugin._hasFarmingMod = Plugin._hasCookingAddMod = Plugin._hasHerbalistMod = true;
			if (!File.Exists(Fixture.ConfigFile))
			{
				Fixture.Plugin.Config.Save();
			}
		}

		/// <summary>
		/// A seed bed placed from the prefab that the ZNetScene.Awake postfix registered.
		/// </summary>
		protected Germination Build()
		{
			GameObject bed = UnityEngine.Object.Instantiate(ZNetScene.instance.GetPrefab("BSB_SeedBed"), Vector3.zero, Quaternion.identity);
			m_objects.Add(bed);
			return bed.GetComponent<Germination>();
		}

		protected Germination Planted(string prefab)
		{
			Germination bed = Build();
			Assert.True(bed.UseItem(Player, Give(prefab, 5)));
			return bed;
		}

		protected void PlaceWard()
		{
			GameObject ward = new GameObject("guard_stone");
			ward.AddComponent<PrivateArea>();
			m_objects.Add(ward);
		}

		protected static ItemDrop.ItemData Give(string prefab, int amount) => Player.GetInventory().AddItem(ObjectDB.instance.GetItemPrefab(prefab), amount);

		protected static int Stack(string prefab) => Player.GetInventory().GetAllItems().Where(i => i.m_dropPrefab.name == prefab).Sum(i => i.m_stack);

		protected static void Wait(float seconds) => Time.Advance(seconds);

		/// <summary>
		/// Puts the start time back, so that the given seconds of world time have passed since planting.
		/// </summary>
		protected static void Age(Germination bed, TimeSpan elapsed) => bed.m_nview.GetZDO().Set(ZDOVars.s_startTime, (ZNet.instance.GetTime() - elapsed).Ticks);

		protected static string[] Drops() => ItemDrop.s_instances.Select(d => d.m_itemData.m_shared.m_name).ToArray();

		protected static string[] ActiveModels(Germination bed)
		{
			return Enumerable.Range(0, bed.transform.childCount).Select(bed.transform.GetChild).Where(c => c.name.StartsWith("_") && c.gameObject.activeSelf).Select(c => c.name).ToArray();
		}

		/// <summary>
		/// Writes one setting into the config file, as a player editing it would.
		/// </summary>
		protected void EditConfig(string key, string value)
		{
			string[] lines = File.ReadAllLines(Fixture.ConfigFile).Select(l => l.StartsWith(key + " =") ? $"{key} = {value}" : l).ToArray();
			File.WriteAllLines(Fixture.ConfigFile, lines);
		}

		/// <summary>
		/// Runs BepInEx's main-thread queue, where the file watcher's calls wait, until the condition holds.
		/// </summary>
		protected static bool RunQueueUntil(Func<bool> condition)
		{
			for (DateTime end = DateTime.UtcNow.AddSeconds(10); DateTime.UtcNow < end; Thread.Sleep(20))
			{
				ThreadingHelper.RunQueue();
				if (condition())
				{
					return true;
				}
			}
			return false;
		}

		private static float Skill(string name) => Player.GetSkills().m_skillData[(Skills.SkillType)Mathf.Abs(name.GetStableHashCode())].m_accumulator;
	}
}
