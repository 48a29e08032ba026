/*
 * Tests the edge rules beneath the jobs: content with no conversion, the strict end of
 * germination, countdown formatting, the order in which stacks are chosen, and repeated or refused
 * RPCs. It also covers refunds at the current seed amount, seed-to-crop matching, config clamping
 * and parse errors, and herbalist experience. It shares the fixture's settings with the job tests.
 */
using System;
using System.Linq;
using SeedBed.Functions;
using Xunit;

namespace SeedBed.Tests
{
	/// <summary>
	/// The rules, branches and error paths that the jobs rest on.
	/// </summary>
	public class RuleTests : SeedBedTest
	{
		public RuleTests(PluginFixture fixture) : base(fixture)
		{
		}

		[Fact]
		public void ContentWithNoConversion_ReadsInvalid_AndIsClearedWithoutDrops()
		{
			Germination bed = Build();
			Assert.Null(bed.GetItemConversion(""));
			// Content written straight into the ZDO bypasses the planting checks, so an unknown
			// prefab can be stored.
			bed.m_nview.GetZDO().Set(ZDOVars.s_content, "BH_Unknown");
			Age(bed, TimeSpan.FromSeconds(10));

			Assert.Equal("Invalid", bed.GetContentName());
			Wait(2f);
			Assert.Contains("Invalid", bed.GetHoverText());
			bed.GetComponent<WearNTear>().Destroy();
			Assert.Empty(Drops());
			Assert.Equal("", bed.GetContent());
		}

		[Fact]
		public void Status_TurnsReadyOnlyAfterMoreThanTheDuration_AndTimeLeftCountsDown()
		{
			Germination bed = Build();
			bed.m_nview.GetZDO().Set(ZDOVars.s_content, "CarrotSeeds");
			Assert.Equal(Germination.Status.Germinating, bed.GetStatus());
			Assert.Equal("(66:41)", Germination.TimeLeft(bed));

			Age(bed, TimeSpan.FromSeconds(4000));
			// At exactly 4000 elapsed seconds the bed is still germinating, and one tick more
			// makes it ready.
			Assert.Equal(Germination.Status.Germinating, bed.GetStatus());
			Age(bed, TimeSpan.FromSeconds(4000) + TimeSpan.FromTicks(1));
			Assert.Equal(Germination.Status.Ready, bed.GetStatus());

			Age(bed, TimeSpan.FromSeconds(1234.7));
			// 4000 - 1234.7 = 2765.3 seconds, which is 46 minutes and 5.3 seconds, so the fraction
			// is dropped.
			Assert.Equal("(46:05)", Germination.TimeLeft(bed));
			bed.m_germinationDuration = 7200f;
			Age(bed, TimeSpan.Zero);
			// Minutes are not rolled into hours: 7200 seconds reads as 120:00.
			Assert.Equal("(120:00)", Germination.TimeLeft(bed));
		}

		[Fact]
		public void Interact_PlantsTheFirstQualifyingStackInTableOrder()
		{
			Give("Carrot", 9);
			Give("CarrotSeeds", 4);
			Give("OnionSeeds", 5);
			Germination bed = Build();

			// The bed plants the onion seeds even though the 9 carrots also meet the amount. The
			// choice therefore follows the conversion table, not the order of the inventory.
			Assert.True(bed.Interact(Player, false, false));
			Assert.Equal("OnionSeeds", bed.GetContent());
			Assert.Equal(4, Stack("CarrotSeeds"));
			Assert.Equal(9, Stack("Carrot"));
		}

		[Fact]
		public void RPC_AddItem_RefusesAnItemWithNoConversionAndABedThatIsNotEmpty()
		{
			Germination bed = Build();
			bed.RPC_AddItem(1, "Hammer");
			Assert.Equal(Germination.Status.Empty, bed.GetStatus());
			Assert.Equal("Item not allowed", Output.Trim());

			bed.RPC_AddItem(1, "Flax");
			// The second add is ignored because the bed already holds Flax.
			bed.RPC_AddItem(1, "Barley");
			Assert.Equal("Flax", bed.GetContent());
			Assert.False(bed.AddItem(Player, Give("Barley", 5), 5));
			Assert.Equal(5, Stack("Barley"));
		}

		[Fact]
		public void RPC_Tap_HarvestsOnlyAReadyBed_AndOnlyOnce()
		{
			Germination bed = Planted("Raspberry");
			bed.RPC_Tap(1);
			Wait(3f);
			Assert.Equal("Raspberry", bed.GetContent());
			Assert.Empty(Drops());

			Age(bed, TimeSpan.FromSeconds(4001));
			bed.RPC_Tap(1);
			// The second tap finds the bed already emptied, so only one harvest of 15 drops.
			bed.RPC_Tap(1);
			Wait(3f);
			Assert.Equal(Enumerable.Repeat("$item_raspberries", 15), Drops());
		}

		[Fact]
		public void DestroyingAGerminatingBed_RefundsTheSeedAmountInForceThen()
		{
			Germination bed = Planted("TurnipSeeds");
			// The seed amount is lowered after planting, and the refund uses the new value of 3.
			Plugin._seedAmount.Value = 3;
			bed.GetComponent<WearNTear>().Destroy();
			Assert.Equal(Enumerable.Repeat("$item_turnipseeds", 3), Drops());
		}

		[Fact]
		public void SlowUpdate_MatchesSeedsAheadOfTheirCrop_AndTheRestGrowThemselves()
		{
			Germination carrot = Planted("Carrot");
			Germination flax = Planted("Flax");
			Wait(2f);
			// A crop with matching seeds grows them. Flax has no seed item, so it grows into
			// itself.
			Assert.Equal("$item_carrotseeds", carrot.GetContentName());
			Assert.Equal(new[] { "_sapling_carrot" }, ActiveModels(carrot));
			Assert.Equal("$item_flax", flax.GetContentName());
			Assert.Equal(new[] { "_sapling_flax" }, ActiveModels(flax));
		}

		[Fact]
		public void ConfigReload_ClampsAValueOutOfRange_AndLogsAValueThatCannotBeRead()
		{
			EditConfig("Seed Amount", "100");
			// 100 is above the allowed range and is clamped to 25.
			Assert.True(RunQueueUntil(() => Plugin._seedAmount.Value == 25));

			EditConfig("Seed Amount", "lots");
			Assert.True(RunQueueUntil(() => Output.Contains("[Error:SeedBed] Please check your config entries for spelling and format!")));
			Assert.Contains("[Error:SeedBed] There was an issue loading your seltetor.SeedBed.cfg", Output);
			Assert.Equal(25, Plugin._seedAmount.Value);
			// The file is rewritten so that the unreadable value does not remain for later tests.
			Fixture.Plugin.Config.Save();
		}

		[Fact]
		public void HerbalistExperience_IsGivenOnlyForHerbalPlants()
		{
			Planted("CarrotSeeds");
			Assert.Equal(0f, Herbalist);
			Germination dandelion = Planted("Dandelion");
			Assert.Equal(1f, Herbalist);
			Age(dandelion, TimeSpan.FromSeconds(4001));
			dandelion.Interact(Player, false, false);
			Assert.Equal(2f, Herbalist);
			// Farming counts both plantings and the harvest, while Herbalist counts only the
			// dandelion's two steps.
			Assert.Equal(3f, Farming);
		}
	}
}
