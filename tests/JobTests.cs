/*
 * Drives the plug-in end to end through one shared fixture. The config is bound and synced, the
 * seed bed is registered on the Hammer, and a bed is planted, timed, harvested and destroyed. The
 * tests use the fixture's world, where all three add-ons are loaded, the seed amount is 5, the
 * produced amount is 15, the duration is 4000 seconds and the harvest delay is 2 seconds. The
 * seconds passed to Wait or Age are chosen just past or short of these limits.
 */
using System;
using System.IO;
using System.Linq;
using BepInEx;
using HarmonyLib;
using ServerSync;
using SeedBed.Functions;
using UnityEngine;
using Xunit;

namespace SeedBed.Tests
{
	/// <summary>
	/// One test for each job of the plug-in, through Plugin and Germination as the plug-in joins them.
	/// </summary>
	public class JobTests : SeedBedTest
	{
		private const string Use = "[<color=yellow><b>E</b></color>]";

		public JobTests(PluginFixture fixture) : base(fixture)
		{
		}

		[Fact]
		public void Load_BindsTheConfigAndRegistersEachEntryWithServerSync()
		{
			// The fixture's file held Seed Amount = 100. The plug-in saved it back as 25 before
			// the fixture lowered the value to 5.
			foreach (string line in new[] { "[1- ServerSync]", "Lock Configuration = On", "[2- General]", "Seed Amount = 25", "Produced Amount = 15", "Germination Duration = 4000", "Harvest Delay = 2", "[3- Farming]", "[4- Herbalist]" })
			{
				Assert.Contains(line, Fixture.LoadedFile);
			}
			Assert.Contains("# Acceptable value range: From 60 to 5000", Fixture.LoadedFile);

			ConfigSync configSync = (ConfigSync)AccessTools.Field(typeof(Plugin), "_configSync").GetValue(null)!;
			// Exp Amount appears twice because both the Farming and the Herbalist sections bind an
			// entry with that key.
			Assert.Equal(new[] { "Lock Configuration", "Seed Amount", "Produced Amount", "Germination Duration", "Harvest Delay", "Exp Amount", "Exp Amount" }, configSync.Entries.Select(e => e.BaseConfig.Definition.Key));
			Assert.Equal("Lock Configuration", configSync.LockingEntry.BaseConfig.Definition.Key);
			Assert.Equal("Not enough seeds", Localization.instance.Localize("$bsb_notenoughseeds"));
		}

		[Fact]
		public void ZNetSceneAwake_RegistersTheSeedBedOnTheHammer()
		{
			GameObject prefab = ZNetScene.instance.GetPrefab("BSB_SeedBed");
			Assert.Contains(prefab, ObjectDB.instance.GetItemPrefab("Hammer").GetComponent<ItemDrop>().m_itemData.m_shared.m_buildPieces.m_pieces);

			Germination bed = Build();
			Assert.Equal(4000f, bed.m_germinationDuration);
			Assert.Equal(2f, bed.m_harvestDelay);
			Assert.Empty(ActiveModels(bed));
		}

		[Fact]
		public void HoverText_ShowsEachStatusInEnglish()
		{
			Germination bed = Build();
			Assert.Equal($"Seed Bed ( empty )\n{Use} Add seeds", bed.GetHoverText());

			Assert.True(bed.UseItem(Player, Give("CarrotSeeds", 5)));
			Wait(60f);
			// Sixty seconds into a 4000-second germination leaves 3940 seconds, which reads as 65
			// minutes and 40 seconds.
			Assert.Equal("Seed Bed <color=orange><b>(65:40)</b></color>\n( Carrot, germinating )", bed.GetHoverText());

			// 60 + 3941 = 4001 seconds, which is past the 4000-second duration, so the bed reads
			// ready.
			Wait(3941f);
			Assert.Equal($"Seed Bed\n( Carrot, ready )\n{Use} Harvest", bed.GetHoverText());
		}

		[Fact]
		public void Interact_PlantsFromTheInventory_OrSaysThereAreNotEnoughSeeds()
		{
			Germination bed = Build();
			Give("CarrotSeeds", 7);
			Assert.True(bed.Interact(Player, false, false));
			Assert.Equal("CarrotSeeds", bed.GetContent());
			// Planting takes the seed amount, 5, from the stack of 7, which leaves 2.
			Assert.Equal(2, Stack("CarrotSeeds"));

			Germination other = Build();
			// The player now holds only the 2 leftover seeds, fewer than 5, so this bed stays
			// empty.
			Assert.False(other.Interact(Player, false, false));
			Assert.Equal("Not enough seeds", Output.Trim());
			Assert.Equal(Germination.Status.Empty, other.GetStatus());
		}

		[Fact]
		public void UseItem_PlantsTheChosenStack_AndRefusesTheRest()
		{
			Germination bed = Build();
			// Four turnips are one short of the seed amount. The Hammer is refused because it has
			// no conversion, and its stack is left untouched.
			Assert.False(bed.UseItem(Player, Give("Turnip", 4)));
			Assert.Equal("Not enough seeds", Output.Trim());
			Assert.False(bed.UseItem(Player, Give("Hammer", 5)));
			Assert.Equal(5, Stack("Hammer"));

			// The extra turnip brings the stack to 5, so all of it is used.
			Assert.True(bed.UseItem(Player, Give("Turnip", 1)));
			Assert.Equal("Turnip", bed.GetContent());
			Assert.Equal(0, Stack("Turnip"));

			// The bed is no longer empty, so the onions are refused even though there are enough
			// of them.
			Assert.False(bed.UseItem(Player, Give("Onion", 5)));
			Assert.Equal(5, Stack("Onion"));
			Assert.Equal("Turnip", bed.GetContent());
		}

		[Fact]
		public void SlowUpdate_ShowsTheSaplingThenTheGrownModel()
		{
			Germination bed = Planted("CarrotSeeds");
			// A planted seed reports the crop it grows into, not the seed itself.
			Assert.Equal("$item_carrot", bed.GetContentName());
			Wait(2f);
			Assert.Equal(new[] { "_sapling_seedcarrot" }, ActiveModels(bed));

			// 2 + 4000 seconds is past the duration, so the bed switches from the sapling model to
			// the grown model.
			Wait(4000f);
			Assert.Equal(new[] { "_grown_seedcarrot" }, ActiveModels(bed));

			bed.Interact(Player, false, false);
			Wait(2f);
			Assert.Empty(ActiveModels(bed));
		}

		[Fact]
		public void Interact_OnAReadyBed_EmptiesItAndDropsTheHarvestAfterTheDelay()
		{
			Germination bed = Planted("CarrotSeeds");
			Wait(1000f);
			Assert.False(bed.Interact(Player, false, false));
			Assert.Equal(Germination.Status.Germinating, bed.GetStatus());

			// 1000 + 3001 = 4001 seconds, just past the duration.
			Wait(3001f);
			Assert.True(bed.Interact(Player, false, false));
			Assert.Equal(Germination.Status.Empty, bed.GetStatus());
			// The harvest delay is 2 seconds, so nothing has dropped at 1.9 seconds and all 15
			// items have dropped at 2.1 seconds.
			Wait(1.9f);
			Assert.Empty(Drops());

			Wait(0.2f);
			Assert.Equal(Enumerable.Repeat("$item_carrot", 15), Drops());
			// Each drop is placed 0.3 above the bed's spawn point, compared to three decimals.
			Assert.All(ItemDrop.s_instances, d => Assert.Equal(bed.m_spawnPoint.position.y + 0.3f, d.transform.position.y, 3));
		}

		[Fact]
		public void DestroyingTheBed_GivesBackTheSeedsOrDropsTheHarvest()
		{
			Germination germinating = Planted("CarrotSeeds");
			Germination ready = Planted("Onion");
			Germination empty = Build();
			Age(ready, TimeSpan.FromSeconds(4001));

			germinating.GetComponent<WearNTear>().Destroy();
			// Drops keeps accumulating across the three destructions. The germinating bed gives
			// back its 5 seeds, and the ready onion bed adds 15 onion seeds. The empty bed adds
			// nothing, which leaves 20 in all.
			Assert.Equal(Enumerable.Repeat("$item_carrotseeds", 5), Drops());
			ready.GetComponent<WearNTear>().Destroy();
			Assert.Equal(15, Drops().Count(d => d == "$item_onionseeds"));
			empty.GetComponent<WearNTear>().Destroy();
			Assert.Equal(20, Drops().Length);

			Assert.Equal("", germinating.GetContent());
			Assert.Equal(Germination.Status.Empty, ready.GetStatus());
		}

		[Fact]
		public void GetItemConversion_CarriesTheProducedAmountAndFollowsItsChanges()
		{
			Germination bed = Build();
			Plugin._producedItems.Value = 30;
			// The conversion reads the produced amount live, so later config changes reach a
			// conversion that was already looked up.
			Germination.ItemConversion conversion = bed.GetItemConversion("Carrot")!;
			Assert.Equal(30, conversion.m_producedItems);

			Plugin._producedItems.Value = 40;
			Assert.Equal(40, conversion.m_producedItems);
			Assert.Equal(40, bed.GetItemConversion("Flax")!.m_producedItems);

			// Looking the same conversion up again adds no further handler.
			Func<int> handlers = () => ((Delegate)AccessTools.Field(typeof(BepInEx.Configuration.ConfigEntry<int>), "SettingChanged").GetValue(Plugin._producedItems)!).GetInvocationList().Length;
			// The handler count is read from the entry's private SettingChanged event through
			// reflection.
			int before = handlers();
			bed.GetItemConversion("Carrot");
			bed.GetItemConversion("Flax");
			Assert.Equal(before, handlers());
		}

		[Fact]
		public void EditingTheConfigFile_ChangesTheValuesInPlay_AndADeletedFileIsSkipped()
		{
			// The watcher outlives a full collection, with no queued call holding it.
			ThreadingHelper.RunQueue();
			// Forcing a collection before the edit shows that the config file watcher is still
			// alive and reacting afterwards.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			EditConfig("Produced Amount", "20");
			Assert.True(RunQueueUntil(() => Plugin._producedItems.Value == 20));

			File.Delete(Fixture.ConfigFile);
			int logged = Output.Length;
			// A deleted file is simulated by calling the change handler directly with a Deleted
			// event. The handler must log nothing and keep the value it already had.
			AccessTools.Method(typeof(Plugin), "OnConfigChanged").Invoke(Fixture.Plugin, new object[] { this, new FileSystemEventArgs(WatcherChangeTypes.Deleted, Path.GetDirectoryName(Fixture.ConfigFile)!, "seltetor.SeedBed.cfg") });
			Assert.Equal("", Output.Substring(logged));
			Assert.Equal(20, Plugin._producedItems.Value);
		}

		[Fact]
		public void DestroyingThePlugin_SavesTheConfig()
		{
			File.Delete(Fixture.ConfigFile);
			UnityEngine.Object.Destroy(Fixture.PluginObject);
			// The file was deleted first, so it can only hold the fixture's seed amount of 5 if
			// destroying the plug-in wrote it out again.
			Assert.Contains("Seed Amount = 5", File.ReadAllText(Fixture.ConfigFile));
		}

		[Fact]
		public void AddOns_AddTheirConversionsAndExperience_OnlyWhenLoaded()
		{
			Germination bed = Build();
			// The 17 base conversions plus 2 from cooking additions and 6 from herbalist make 25.
			Assert.Equal(25, bed.m_conversion.Count);
			Assert.Equal("BCA_ChiliPepper", bed.GetItemConversion("BCA_ChiliPepperSeeds")!.m_to.name);
			Assert.Equal("BCA_Tomato", bed.GetItemConversion("BCA_TomatoSeeds")!.m_to.name);

			Give("BH_Chamomile", 5);
			Assert.True(bed.Interact(Player, false, false));
			Age(bed, TimeSpan.FromSeconds(4001));
			Assert.True(bed.Interact(Player, false, false));
			// Planting and harvesting a herbal plant each add 1 to both skills.
			Assert.Equal(2f, Farming);
			Assert.Equal(2f, Herbalist);

			// With every add-on flag cleared, new beds get only the 17 base conversions, and
			// further planting adds no experience.
			Plugin._hasFarmingMod = Plugin._hasCookingAddMod = Plugin._hasHerbalistMod = false;
			Germination plain = Build();
			Assert.Equal(17, plain.m_conversion.Count);
			Assert.Null(plain.GetItemConversion("BH_Chamomile"));
			Assert.True(plain.UseItem(Player, Give("Dandelion", 5)));
			Assert.Equal(2f, Farming);
			Assert.Equal(2f, Herbalist);
		}

		[Fact]
		public void InsideAWard_NothingCanBeDone()
		{
			Germination bed = Build();
			ItemDrop.ItemData seeds = Give("CarrotSeeds", 5);
			PlaceWard();

			// Inside a ward, Interact still returns true, but the bed stays empty and the seeds
			// stay in the inventory.
			Assert.True(bed.Interact(Player, false, false));
			Assert.False(bed.UseItem(Player, seeds));
			Assert.Equal(Germination.Status.Empty, bed.GetStatus());
			Assert.Equal(5, Stack("CarrotSeeds"));
			Assert.Equal("Seed Bed\nYou have no access here", bed.GetHoverText());
		}

		[Fact]
		public void ResetGerminationTimer_RestartsOnlyAGerminatingBed()
		{
			Germination germinating = Planted("Flax");
			Germination ready = Planted("Barley");
			Germination empty = Build();
			Wait(1000f);
			Age(ready, TimeSpan.FromSeconds(4001));

			germinating.ResetGerminationTimer();
			ready.ResetGerminationTimer();
			empty.ResetGerminationTimer();
			// Resetting a germinating bed restarts the full 4000 seconds, shown as 66:40. The
			// ready bed stays ready, and the empty bed has no start time, shown as -1.
			Assert.Equal("(66:40)", Germination.TimeLeft(germinating));
			Assert.Equal(Germination.Status.Ready, ready.GetStatus());
			Assert.Equal(-1, empty.GetGerminationTime());
		}
	}
}
