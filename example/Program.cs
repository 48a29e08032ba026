// The host's part, which BepInEx and the game do for the plug-in in play: puts the add-ons named on the
// command line into the loaded plug-ins, loads SeedBed, starts the stand-in world, wakes its ZNetScene, and
// then reads one command a line and prints what the game would show.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BepInEx;
using BepInEx.Bootstrap;
using SeedBed.Functions;
using UnityEngine;

namespace SeedBed.Example
{
	public static class Program
	{
		/// <summary>
		/// Maps command-line names, matched after lower-casing, to the GUIDs that Helper checks, so
		/// "Farming" registers org.bepinex.plugins.farming.
		/// </summary>
		private static readonly Dictionary<string, string> s_addOns = new Dictionary<string, string>()
		{
			{ "farming", "org.bepinex.plugins.farming" },
			{ "cookingadditions", "seltetor.CookingAdditions" },
			{ "herbalist", "seltetor.Herbalist" },
		};

		private const string Commands = "give ITEM N, build, hover, use, useitem ITEM, wait SECONDS, models, drops, inventory, skills, ward, destroy, quit";

		/// <summary>
		/// Set in Run from World.Player before the first command is read.
		/// </summary>
		private static Humanoid s_player = null!;
		/// <summary>
		/// Null until build, and null again after destroy; HasBed guards the commands that need a
		/// bed.
		/// </summary>
		private static Germination? s_bed;
		private static GameObject? s_ward;

		public static void Main(string[] args)
		{
			foreach (string arg in args)
			{
				if (s_addOns.TryGetValue(arg.ToLowerInvariant(), out string? guid))
				{
					// An empty PluginInfo is enough because the checks only test that the GUID is
					// a key, and naming an add-on twice just overwrites it.
					Chainloader.PluginInfos[guid] = new PluginInfo();
				}
				else
				{
					Console.WriteLine($"Unknown add-on: {arg} (known: {string.Join(", ", s_addOns.Keys)})");
				}
			}

			// The config path is set before anything touches the plug-in, whose file path is read from it.
			Paths.ConfigPath = Path.Combine(Directory.GetCurrentDirectory(), "BepInEx", "config");
			Run();
		}

		private static void Run()
		{
			GameObject pluginObject = new GameObject("BepInEx_Manager");
			// World.Start below reads the plug-in's add-on flags, so the component must be added
			// first.
			pluginObject.AddComponent<Plugin>();

			// The world holds the add-ons' items and skills when the plug-in found those add-ons loaded.
			World.Start(Plugin._hasFarmingMod, Plugin._hasCookingAddMod, Plugin._hasHerbalistMod).SetActive(true);
			s_player = World.Player;
			Console.WriteLine($"SeedBed loaded. Commands: {Commands}");

			string? line;
			// End of input (null) stops the loop just as quit does, so piped commands still reach
			// the cleanup below.
			while ((line = Console.ReadLine()) != null)
			{
				// Runs of spaces collapse, so "give  Wood   3" gives three words, and a blank line
				// gives none and is skipped.
				string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
				{
					continue;
				}
				if (words[0] == "quit")
				{
					break;
				}
				Execute(words);
			}

			// Plugin.OnDestroy saves the config.
			UnityEngine.Object.Destroy(pluginObject);
		}

		private static void Execute(string[] words)
		{
			switch (words[0])
			{
				// Cases are tried in order, so "give Wood 0" or a missing count fails this guard
				// and reaches the usage case further down.
				case "give" when words.Length == 3 && int.TryParse(words[2], out int amount) && amount > 0:
				{
					if (FindItem(words[1]) is { } prefab)
					{
						s_player.GetInventory().AddItem(prefab, amount);
						Console.WriteLine($"Gave {amount} {words[1]}");
					}
					break;
				}
				case "build":
				{
					PieceTable hammerPieces = ObjectDB.instance.GetItemPrefab("Hammer").GetComponent<ItemDrop>().m_itemData.m_shared.m_buildPieces;
					// First throws unless the ZNetScene postfix has already added the piece to the
					// Hammer's table; a second build replaces s_bed without removing the earlier
					// bed.
					GameObject piece = hammerPieces.m_pieces.First(p => p.name == "BSB_SeedBed");
					s_bed = UnityEngine.Object.Instantiate(piece, Vector3.zero, Quaternion.identity).GetComponent<Germination>();
					Console.WriteLine("Placed a seed bed");
					break;
				}
				// When there is no bed, HasBed prints its message and the command falls through to
				// the silent case below.
				case "hover" when HasBed():
				{
					Console.WriteLine(s_bed!.GetHoverText());
					break;
				}
				case "use" when HasBed():
				{
					Console.WriteLine(s_bed!.Interact(s_player, false, false));
					break;
				}
				case "useitem" when words.Length == 2:
				{
					// The bed is checked before the item, so without a bed no item message is
					// printed.
					if (HasBed() && FindItem(words[1]) is { } prefab)
					{
						// Stacks are matched by drop prefab, which Inventory.AddItem sets, so a
						// stack added by give is found.
						ItemDrop.ItemData? stack = s_player.GetInventory().GetAllItems().FirstOrDefault(i => i.m_dropPrefab == prefab);
						Console.WriteLine(stack == null ? $"You have no {words[1]}" : s_bed!.UseItem(s_player, stack).ToString());
					}
					break;
				}
				// The invariant culture makes "1.5" mean one and a half on any locale; a negative
				// or unreadable time gets the usage line.
				case "wait" when words.Length == 2 && float.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds) && seconds >= 0f:
				{
					// BepInEx's main-thread queue runs the config reloads that the file watcher queued.
					ThreadingHelper.RunQueue();
					Time.Advance(seconds);
					Console.WriteLine($"Waited {seconds} s");
					break;
				}
				case "models" when HasBed():
				{
					List<string> active = new List<string>();
					for (int i = 0; i < s_bed!.transform.childCount; i++)
					{
						GameObject child = s_bed.transform.GetChild(i).gameObject;
						// Only active children whose names start with an underscore count as
						// models.
						if (child.activeSelf && child.name.StartsWith("_"))
						{
							active.Add(child.name);
						}
					}
					Console.WriteLine(active.Count == 0 ? "(no models)" : string.Join(", ", active));
					break;
				}
				case "drops":
				{
					// Drops are summed per shared name, so two drops of one item with stacks 3 and
					// 2 print as "5 name".
					PrintCounts(ItemDrop.s_instances.Select(drop => drop.m_itemData).GroupBy(item => item.m_shared.m_name).Select(group => (group.Key, group.Sum(item => item.m_stack))), "(no drops)");
					break;
				}
				case "inventory":
				{
					PrintCounts(s_player.GetInventory().GetAllItems().Select(item => (item.m_shared.m_name, item.m_stack)), "(empty)");
					break;
				}
				case "skills":
				{
					PrintSkills();
					break;
				}
				case "ward" when HasBed():
				{
					if (s_ward == null)
					{
						s_ward = new GameObject("guard_stone");
						s_ward.AddComponent<PrivateArea>();
						// The ward sits on the bed itself, at distance 0 and within its radius, so
						// access checks at the bed fail.
						s_ward.transform.position = s_bed!.transform.position;
						Console.WriteLine("Placed a ward that you have no access to");
					}
					else
					{
						UnityEngine.Object.Destroy(s_ward);
						s_ward = null;
						Console.WriteLine("Removed the ward");
					}
					break;
				}
				case "destroy" when HasBed():
				{
					// WearNTear.Destroy runs its m_onDestroyed handlers before it destroys the
					// object.
					s_bed!.GetComponent<WearNTear>().Destroy();
					s_bed = null;
					Console.WriteLine("The seed bed was destroyed");
					break;
				}
				// Reached only when a guard above failed, such as a wrong word count.
				case "give":
				case "useitem":
				case "wait":
				{
					Console.WriteLine($"Usage: {Commands}");
					break;
				}
				case "hover":
				case "use":
				case "models":
				case "ward":
				case "destroy":
				{
					break;
				}
				default:
				{
					Console.WriteLine($"Unknown command: {words[0]} (commands: {Commands})");
					break;
				}
			}
		}

		/// <summary>
		/// Prints as a side effect, and the when clauses call it, so a rejected command still says
		/// why.
		/// </summary>
		private static bool HasBed()
		{
			if (s_bed == null)
			{
				Console.WriteLine("There is no seed bed: build one first");
			}
			return s_bed != null;
		}

		private static GameObject? FindItem(string name)
		{
			GameObject? prefab = ObjectDB.instance.GetItemPrefab(name);
			if (prefab == null)
			{
				Console.WriteLine($"Unknown item: {name}");
			}
			return prefab;
		}

		private static void PrintCounts(IEnumerable<(string name, int count)> counts, string none)
		{
			List<string> lines = counts.Select(c => $"{c.count} {c.name}").ToList();
			Console.WriteLine(lines.Count == 0 ? none : string.Join(Environment.NewLine, lines));
		}

		private static void PrintSkills()
		{
			Dictionary<Skills.SkillType, Skills.Skill> skills = s_player.GetSkills().m_skillData;
			if (skills.Count == 0)
			{
				Console.WriteLine("(no skills)");
			}
			foreach (string skill in new[] { "Farming", "Herbalist" })
			{
				// The key is the absolute value of the name's stable hash, so it is never
				// negative.
				if (skills.TryGetValue((Skills.SkillType)Mathf.Abs(skill.GetStableHashCode()), out Skills.Skill? data))
				{
					Console.WriteLine($"{skill} {data.m_accumulator}");
				}
			}
		}
	}
}
