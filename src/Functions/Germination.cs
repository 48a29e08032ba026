/*
 * A networked seed bed that takes a stack of one input item from a player, waits a fixed span of
 * network time, then yields a larger stack of a mapped output item. All lasting state lives in the
 * ZDO as two keys: the input prefab name (s_content) and the tick at which growing began
 * (s_startTime). GetStatus derives Empty, Germinating or Ready from those two keys on every call,
 * so peers sharing the ZDO agree without a cached status. Interact and UseItem remove the input
 * from the user and send AddItem, a ready bed is harvested by sending Tap, and the RPC handlers
 * write the ZDO only on its owner. SlowUpdate shows the matching sapling or grown child model
 * every two seconds, and WearNTear destruction drops the produce or the seeds back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HarmonyLib;
using SeedBed;
using UnityEngine;

namespace SeedBed.Functions
{
	/// <summary>
	/// Hoverable gives the game GetHoverName and GetHoverText, and Interactable gives it Interact
	/// and UseItem. The game calls these on whichever peer the player is on, so each of them reads
	/// the shared ZDO through m_nview rather than local fields.
	/// </summary>
	public class Germination : MonoBehaviour, Hoverable, Interactable
	{
		/// <summary>
		/// Fifty child models: a sapling and a grown object for each of 25 plants. SetGameObjects
		/// fills them by child name and SlowUpdate switches them. They stay null when Awake finds
		/// no ZDO, because SetGameObjects returns early in that case.
		/// </summary>
		public GameObject m_saplingCarrot = null!;
		public GameObject m_grownCarrot = null!;
		public GameObject m_saplingOnion = null!;
		public GameObject m_grownOnion = null!;
		public GameObject m_saplingTurnip = null!;
		public GameObject m_grownTurnip = null!;
		public GameObject m_saplingFlax = null!;
		public GameObject m_grownFlax = null!;
		public GameObject m_saplingBarley = null!;
		public GameObject m_grownBarley = null!;
		public GameObject m_saplingJotun = null!;
		public GameObject m_grownJotun = null!;
		public GameObject m_saplingMageCap = null!;
		public GameObject m_grownMageCap = null!;
		/// <summary>
		/// The Seed* pairs are not the models for seed inputs. They are shown by SlowUpdate's plain
		/// carrot, onion and turnip branches, while the Carrot, Onion and Turnip pairs belong to
		/// its carrotseeds, onionseeds and turnipseeds branches.
		/// </summary>
		public GameObject m_saplingSeedCarrot = null!;
		public GameObject m_grownSeedCarrot = null!;
		public GameObject m_saplingSeedOnion = null!;
		public GameObject m_grownSeedOnion = null!;
		public GameObject m_saplingSeedTurnip = null!;
		public GameObject m_grownSeedTurnip = null!;
		public GameObject m_saplingMushroom = null!;
		public GameObject m_grownMushroom = null!;
		public GameObject m_saplingYellowMushroom = null!;
		public GameObject m_grownYellowMushroom = null!;
		public GameObject m_saplingCloudBerry = null!;
		public GameObject m_grownCloudBerry = null!;
		public GameObject m_saplingBlueBerry = null!;
		public GameObject m_grownBlueBerry = null!;
		public GameObject m_saplingRaspberries = null!;
		public GameObject m_grownRaspberries = null!;
		/// <summary>
		/// Chili pepper and tomato models can only become visible when the cooking flag added their
		/// rules, since RPC_AddItem refuses content that has no entry in m_conversion.
		/// </summary>
		public GameObject m_saplingChiliPepper = null!;
		public GameObject m_grownChiliPepper = null!;
		public GameObject m_saplingTomato = null!;
		public GameObject m_grownTomato = null!;
		/// <summary>
		/// The six herbal model pairs depend in the same way on the herbalist flag having added
		/// their rules in SetConversion.
		/// </summary>
		public GameObject m_saplingBoswellia = null!;
		public GameObject m_grownBoswellia = null!;
		public GameObject m_saplingChamomile = null!;
		public GameObject m_grownChamomile = null!;
		public GameObject m_saplingChicory = null!;
		public GameObject m_grownChicory = null!;
		public GameObject m_saplingDaisy = null!;
		public GameObject m_grownDaisy = null!;
		public GameObject m_saplingEchinacea = null!;
		public GameObject m_grownEchinacea = null!;
		public GameObject m_saplingLavender = null!;
		public GameObject m_grownLavender = null!;
		public GameObject m_saplingDandelion = null!;
		public GameObject m_grownDandelion = null!;
		public GameObject m_saplingThistle = null!;
		public GameObject m_grownThistle = null!;

		/// <summary>
		/// Used as the hover name and as the start of every hover line. GetHoverText passes it
		/// through Localize together with the rest of the text, so a $ token placed here would be
		/// translated too.
		/// </summary>
		public string m_name = "Seed Bed";
		/// <summary>
		/// Seconds of network time a planting needs. GetStatus reports Ready only when elapsed time
		/// is strictly greater, so at exactly 2400 seconds the bed still counts as germinating.
		/// </summary>
		public float m_germinationDuration = 2400f;
		/// <summary>
		/// Played by the owner in RPC_AddItem once content is stored. The harvest effects play in
		/// RPC_Tap when a tap is accepted, and the spawn effects play in DelayedTap when the
		/// produce appears.
		/// </summary>
		public EffectList m_addEffects = new EffectList();
		public EffectList m_harvestEffects = new EffectList();
		public EffectList m_spawnEffects = new EffectList();

		/// <summary>
		/// Filled from the add_seeds and collect_produce children in SetGameObjects. GetComponent
		/// leaves them null if either child has no Switch.
		/// </summary>
		public Switch m_addSwitch = null!;
		public Switch m_harvestSwitch = null!;
		/// <summary>
		/// Point above which DelayedTap stacks harvested items. DropAllItems scatters around the
		/// bed's own position instead.
		/// </summary>
		public Transform m_spawnPoint = null!;

		/// <summary>
		/// Seconds between an accepted tap and DelayedTap spawning the produce. The ZDO is already
		/// emptied at the start of this delay, not at its end.
		/// </summary>
		public float m_harvestDelay = 1.5f;

		/// <summary>
		/// Rebuilt in Awake by SetConversion, so anything set on the prefab is replaced. List order
		/// decides which input FindPlantableSeed picks first, and which rule GetItemConversion
		/// returns if two share an input name.
		/// </summary>
		public List<ItemConversion> m_conversion = new List<ItemConversion>();

		/// <summary>
		/// Cached in Awake. Every state read and write goes through its ZDO, which can be null on
		/// an instance that is not networked.
		/// </summary>
		public ZNetView m_nview = null!;

		/// <summary>
		/// Content captured by RPC_Tap just before it empties the ZDO, because DelayedTap runs
		/// later and can no longer read the content from there. It is written only on the owner.
		/// </summary>
		public string m_delayedTapItem = "";

		/// <summary>
		/// One input-to-output rule. It is keyed by the input prefab's GameObject name, which is
		/// the string stored in s_content.
		/// </summary>
		[Serializable]
		public class ItemConversion
		{
			/// <summary>
			/// The input; its GameObject name is compared with content in IsItemAllowed and
			/// GetItemConversion, and its shared name is what FindPlantableSeed asks the inventory
			/// for.
			/// </summary>
			public ItemDrop m_from = null!;
			public ItemDrop m_to = null!;
			/// <summary>
			/// Items spawned per harvest. SetConversion overwrites the 15 with
			/// Plugin._producedItems. Zero or a negative value spawns nothing, since both spawn
			/// loops run only while the counter is below it.
			/// </summary>
			public int m_producedItems = 15;
		}
		/// <summary>
		/// Never stored: GetStatus computes it fresh from content and elapsed time on each call.
		/// </summary>
		public enum Status
		{
			/// <summary>
			/// The content string is null or empty.
			/// </summary>
			Empty,
			/// <summary>
			/// Content is set and elapsed time is not above the duration. This includes a bed with
			/// no start time, which GetGerminationTime reports as -1 seconds.
			/// </summary>
			Germinating,
			/// <summary>
			/// Content is set and more than m_germinationDuration seconds have passed.
			/// </summary>
			Ready
		}

		/// <summary>
		/// Unity calls this once when the object wakes. The steps are ordered because each later
		/// step reads fields that an earlier one assigns.
		/// </summary>
		public void Awake()
		{
			// Must come first: SetGameObjects tests m_nview, and without this assignment it would
			// return without finding any child.
			m_nview = GetComponent<ZNetView>();
			// Binds the model fields and switches, but only when a ZDO exists.
			SetGameObjects();
			// Runs even without a ZDO. It needs ObjectDB.instance loaded, because every rule looks
			// up its prefabs by name.
			SetConversion();
			// Without a ZDO the model fields were left null. Returning here keeps
			// DisableGameObjects from touching them, and it also skips RPC registration and the
			// refresh timer.
			if (m_nview == null || m_nview.GetZDO() == null)
			{
				return;
			}
			
			// Starts with every model hidden, so nothing shows until SlowUpdate picks one.
			DisableGameObjects();
			
			// Both handlers are registered on every peer, but each one acts only where this peer
			// owns the ZDO.
			m_nview.Register<string>("AddItem", RPC_AddItem);
			m_nview.Register("Tap", RPC_Tap);
			// A germinating bed waits two seconds for its first refresh, while an empty or ready
			// bed refreshes at once. After that SlowUpdate repeats every two seconds. Status is
			// read only once here, so a bed that turns ready later is simply picked up by the next
			// tick.
			InvokeRepeating("SlowUpdate", GetStatus() == Status.Germinating ? 2f : 0f, 2f);

			// A bed without a WearNTear component drops nothing when it is removed.
			if (GetComponent<WearNTear>() is { } wnt)
			{
				// Destroying the piece returns its produce, or its input, through DropAllItems.
				wnt.m_onDestroyed += OnDestroyed;
			}
		}

		/// <summary>
		/// Switches off every sapling and grown model. Awake calls it, and SlowUpdate calls it for
		/// an empty bed. It expects SetGameObjects to have filled every field; a null field makes
		/// the call throw at that line.
		/// </summary>
		public void DisableGameObjects()
		{
			m_saplingCarrot.SetActive(false);
			m_grownCarrot.SetActive(false);
			m_saplingOnion.SetActive(false);
			m_grownOnion.SetActive(false);
			m_saplingTurnip.SetActive(false);
			m_grownTurnip.SetActive(false);
			m_saplingFlax.SetActive(false);
			m_grownFlax.SetActive(false);
			m_saplingBarley.SetActive(false);
			m_grownBarley.SetActive(false);
			m_saplingJotun.SetActive(false);
			m_grownJotun.SetActive(false);
			m_saplingMageCap.SetActive(false);
			m_grownMageCap.SetActive(false);
			m_saplingSeedCarrot.SetActive(false);
			m_grownSeedCarrot.SetActive(false);
			m_saplingSeedOnion.SetActive(false);
			m_grownSeedOnion.SetActive(false);
			m_saplingSeedTurnip.SetActive(false);
			m_grownSeedTurnip.SetActive(false);
			m_saplingMushroom.SetActive(false);
			m_grownMushroom.SetActive(false);
			m_saplingYellowMushroom.SetActive(false);
			m_grownYellowMushroom.SetActive(false);
			m_saplingCloudBerry.SetActive(false);
			m_grownCloudBerry.SetActive(false);
			m_saplingBlueBerry.SetActive(false);
			m_grownBlueBerry.SetActive(false);
			m_saplingRaspberries.SetActive(false);
			m_grownRaspberries.SetActive(false);
			m_saplingChiliPepper.SetActive(false);
			m_grownChiliPepper.SetActive(false);
			m_saplingTomato.SetActive(false);
			m_grownTomato.SetActive(false);
			m_saplingBoswellia.SetActive(false);
			m_grownBoswellia.SetActive(false);
			m_saplingChamomile.SetActive(false);
			m_grownChamomile.SetActive(false);
			m_saplingChicory.SetActive(false);
			m_grownChicory.SetActive(false);
			m_saplingDaisy.SetActive(false);
			m_grownDaisy.SetActive(false);
			m_saplingEchinacea.SetActive(false);
			m_grownEchinacea.SetActive(false);
			m_saplingLavender.SetActive(false);
			m_grownLavender.SetActive(false);
			m_saplingDandelion.SetActive(false);
			m_grownDandelion.SetActive(false);
			m_saplingThistle.SetActive(false);
			m_grownThistle.SetActive(false);
		}
		
		/// <summary>
		/// Binds each model field to the direct child with the given name. transform.Find returns
		/// null for a missing child, and .gameObject on that null throws, so every listed child
		/// must exist on the prefab.
		/// </summary>
		public void SetGameObjects()
		{
			// Repeats Awake's ZDO check, leaving every field null on a non-networked instance.
			if (m_nview == null || m_nview.GetZDO() == null)
			{
				return;
			}
			// Child names follow the _sapling_<plant> and _grown_<plant> pattern. Renaming a child
			// in the prefab without changing it here makes Awake throw at this point.
			m_saplingCarrot = transform.Find("_sapling_carrot").gameObject;
			m_grownCarrot = transform.Find("_grown_carrot").gameObject;
			m_saplingOnion = transform.Find("_sapling_onion").gameObject;
			m_grownOnion = transform.Find("_grown_onion").gameObject;
			m_saplingTurnip = transform.Find("_sapling_turnip").gameObject;
			m_grownTurnip = transform.Find("_grown_turnip").gameObject;
			m_saplingFlax = transform.Find("_sapling_flax").gameObject;
			m_grownFlax = transform.Find("_grown_flax").gameObject;
			m_saplingBarley = transform.Find("_sapling_barley").gameObject;
			m_grownBarley = transform.Find("_grown_barley").gameObject;
			m_saplingJotun = transform.Find("_sapling_jotun").gameObject;
			m_grownJotun = transform.Find("_grown_jotun").gameObject;
			m_saplingMageCap = transform.Find("_sapling_magecap").gameObject;
			m_grownMageCap = transform.Find("_grown_magecap").gameObject;
			// The seedcarrot, seedonion and seedturnip children feed the Seed* fields, which
			// SlowUpdate's plain carrot, onion and turnip branches switch.
			m_saplingSeedCarrot = transform.Find("_sapling_seedcarrot").gameObject;
			m_grownSeedCarrot = transform.Find("_grown_seedcarrot").gameObject;
			m_saplingSeedOnion = transform.Find("_sapling_seedonion").gameObject;
			m_grownSeedOnion = transform.Find("_grown_seedonion").gameObject;
			m_saplingSeedTurnip = transform.Find("_sapling_seedturnip").gameObject;
			m_grownSeedTurnip = transform.Find("_grown_seedturnip").gameObject;
			m_saplingMushroom = transform.Find("_sapling_mushroom").gameObject;
			m_grownMushroom = transform.Find("_grown_mushroom").gameObject;
			m_saplingYellowMushroom = transform.Find("_sapling_yellowmushroom").gameObject;
			m_grownYellowMushroom = transform.Find("_grown_yellowmushroom").gameObject;
			m_saplingCloudBerry = transform.Find("_sapling_cloudberry").gameObject;
			m_grownCloudBerry = transform.Find("_grown_cloudberry").gameObject;
			m_saplingBlueBerry = transform.Find("_sapling_blueberry").gameObject;
			m_grownBlueBerry = transform.Find("_grown_blueberry").gameObject;
			m_saplingRaspberries = transform.Find("_sapling_raspberries").gameObject;
			m_grownRaspberries = transform.Find("_grown_raspberries").gameObject;
			// The chili pepper, tomato and herbal children are looked up even when the mod flags
			// are off, so the prefab has to carry them regardless.
			m_saplingChiliPepper = transform.Find("_sapling_chilipepper").gameObject;
			m_grownChiliPepper = transform.Find("_grown_chilipepper").gameObject;
			m_saplingTomato = transform.Find("_sapling_tomato").gameObject;
			m_grownTomato = transform.Find("_grown_tomato").gameObject;
			m_saplingBoswellia = transform.Find("_sapling_boswellia").gameObject;
			m_grownBoswellia = transform.Find("_grown_boswellia").gameObject;
			m_saplingChamomile = transform.Find("_sapling_chamomile").gameObject;
			m_grownChamomile = transform.Find("_grown_chamomile").gameObject;
			m_saplingChicory = transform.Find("_sapling_chicory").gameObject;
			m_grownChicory = transform.Find("_grown_chicory").gameObject;
			m_saplingDaisy = transform.Find("_sapling_daisy").gameObject;
			m_grownDaisy = transform.Find("_grown_daisy").gameObject;
			m_saplingEchinacea = transform.Find("_sapling_echinacea").gameObject;
			m_grownEchinacea = transform.Find("_grown_echinacea").gameObject;
			m_saplingLavender = transform.Find("_sapling_lavender").gameObject;
			m_grownLavender = transform.Find("_grown_lavender").gameObject;
			m_saplingDandelion = transform.Find("_sapling_dandelion").gameObject;
			m_grownDandelion = transform.Find("_grown_dandelion").gameObject;
			m_saplingThistle = transform.Find("_sapling_thistle").gameObject;
			m_grownThistle = transform.Find("_grown_thistle").gameObject;
			
			// The Switch components sit on separate children from the models.
			m_addSwitch = transform.Find("add_seeds").GetComponent<Switch>();
			m_harvestSwitch = transform.Find("collect_produce").GetComponent<Switch>();
			// Kept as a Transform because only its position is used, in DelayedTap.
			m_spawnPoint = transform.Find("spawnpoint");
		}
		
		/// <summary>
		/// Replaces m_conversion with 17 base rules, two more when the cooking flag is set and six
		/// more when the herbalist flag is set. Each entry reads Plugin._producedItems at this
		/// moment, so a later change to that setting does not reach this list until SetConversion
		/// runs again.
		/// </summary>
		public void SetConversion()
		{
			// Carrot, onion and turnip seeds turn into their crops, those three crops turn back
			// into their seeds, and every other base input maps to itself. Example with a produced
			// amount of 15 and a seed amount of 5: five Flax go in and fifteen Flax come out.
			m_conversion = new List<ItemConversion>()
			{
				new ItemConversion()
				{
					// Each m_from prefab's GameObject name is the string RPC_AddItem stores and
					// that IsItemAllowed and GetItemConversion compare against.
					m_from = ObjectDB.instance.GetItemPrefab("CarrotSeeds").GetComponent<ItemDrop>(),
					m_to = ObjectDB.instance.GetItemPrefab("Carrot").GetComponent<ItemDrop>(),
					m_producedItems = Plugin._producedItems.Value
				},
				new ItemConversion()
				{
					m_from = ObjectDB.instance.GetItemPrefab("OnionSeeds").GetComponent<ItemDrop>(),
					m_to = ObjectDB.instance.GetItemPrefab("Onion").GetComponent<ItemDrop>(),
					m_producedItems = Plugin._producedItems.Value
				},
				new ItemConversion()
				{
					m_from = ObjectDB.instance.GetItemPrefab("TurnipSeeds").GetComponent<ItemDrop>(),
					m_to = ObjectDB.instance.GetItemPrefab("Turnip").GetComponent<ItemDrop>(),
					m_producedItems = Plugin._producedItems.Value
				},
				new ItemConversion()
				{
					m_from = ObjectDB.instance.GetItemPrefab("Flax").GetComponent<ItemDrop>(),
					m_to = ObjectDB.instance.GetItemPrefab("Flax").GetComponent<ItemDrop>(),
					m_producedItems = Plugin._producedItems.Value
				},
				new ItemConversion()
				{
					m_from = ObjectDB.instance.GetItemPrefab("Barley").GetComponent<ItemDrop>(),
					m_to = ObjectDB.instance.GetItemPrefab("Barley").GetComponent<ItemDrop>(),
					m_producedItems = Plugin._producedItems.Value
				},
				new ItemConversion()
				{
					m_from = ObjectDB.instance.GetItemPrefab("MushroomJotunPuffs").GetComponent<ItemDrop>(),
					m_to = ObjectDB.instance.GetItemPrefab("MushroomJotunPuffs").GetComponent<ItemDrop>(),
					m_producedItems = Plugin._producedItems.Value
				},
				new ItemConversion()
				{
					m_from = ObjectDB.instance.GetItemPrefab("MushroomMagecap").GetComponent<ItemDrop>(),
					m_to = ObjectDB.instance.GetItemPrefab("MushroomMagecap").GetComponent<ItemDrop>(),
					m_producedItems = Plugin._producedItems.Value
				},
				new ItemConversion()
				{
					m_from = ObjectDB.instance.GetItemPrefab("Carrot").GetComponent<ItemDrop>(),
					m_to = ObjectDB.instance.GetItemPrefab("CarrotSeeds").GetComponent<ItemDrop>(),
					m_producedItems = Plugin._producedItems.Value
				},
				new ItemConversion()
				{
					m_from = ObjectDB.instance.GetItemPrefab("Onion").GetComponent<ItemDrop>(),
					m_to = ObjectDB.instance.GetItemPrefab("OnionSeeds").GetComponent<ItemDrop>(),
					m_producedItems = Plugin._producedItems.Value
				},
				new ItemConversion()
				{
					m_from = ObjectDB.instance.GetItemPrefab("Turnip").GetComponent<ItemDrop>(),
					m_to = ObjectDB.instance.GetItemPrefab("TurnipSeeds").GetComponent<ItemDrop>(),
					m_producedItems = Plugin._producedItems.Value
				},
				new ItemConversion()
				{
					m_from = ObjectDB.instance.GetItemPrefab("Mushroom").GetComponent<ItemDrop>(),
					m_to = ObjectDB.instance.GetItemPrefab("Mushroom").GetComponent<ItemDrop>(),
					m_producedItems = Plugin._producedItems.Value
				},
				new ItemConversion()
				{
					m_from = ObjectDB.instance.GetItemPrefab("MushroomYellow").GetComponent<ItemDrop>(),
					m_to = ObjectDB.instance.GetItemPrefab("MushroomYellow").GetComponent<ItemDrop>(),
					m_producedItems = Plugin._producedItems.Value
				},
				new ItemConversion()
				{
					m_from = ObjectDB.instance.GetItemPrefab("Cloudberry").GetComponent<ItemDrop>(),
					m_to = ObjectDB.instance.GetItemPrefab("Cloudberry").GetComponent<ItemDrop>(),
					m_producedItems = Plugin._producedItems.Value
				},
				new ItemConversion()
				{
					m_from = ObjectDB.instance.GetItemPrefab("Blueberries").GetComponent<ItemDrop>(),
					m_to = ObjectDB.instance.GetItemPrefab("Blueberries").GetComponent<ItemDrop>(),
					m_producedItems = Plugin._producedItems.Value
				},
				new ItemConversion()
				{
					m_from = ObjectDB.instance.GetItemPrefab("Raspberry").GetComponent<ItemDrop>(),
					m_to = ObjectDB.instance.GetItemPrefab("Raspberry").GetComponent<ItemDrop>(),
					m_producedItems = Plugin._producedItems.Value
				},
				new ItemConversion()
				{
					m_from = ObjectDB.instance.GetItemPrefab("Dandelion").GetComponent<ItemDrop>(),
					m_to = ObjectDB.instance.GetItemPrefab("Dandelion").GetComponent<ItemDrop>(),
					m_producedItems = Plugin._producedItems.Value
				},
				new ItemConversion()
				{
					m_from = ObjectDB.instance.GetItemPrefab("Thistle").GetComponent<ItemDrop>(),
					m_to = ObjectDB.instance.GetItemPrefab("Thistle").GetComponent<ItemDrop>(),
					m_producedItems = Plugin._producedItems.Value
				},
			};
			
			// The cooking rules exist only under this flag, so without it IsItemAllowed refuses
			// the BCA_ items and their prefabs are never looked up.
			if (Plugin._hasCookingAddMod)
			{
				// Appended after the base rules, so FindPlantableSeed tries these only after every
				// base input.
				m_conversion.AddRange(new List<ItemConversion>()
				{
					new ItemConversion()
					{
						// These two map seeds to crops, unlike the herbal entries below, which map
						// each plant to itself.
						m_from = ObjectDB.instance.GetItemPrefab("BCA_ChiliPepperSeeds").GetComponent<ItemDrop>(),
						m_to = ObjectDB.instance.GetItemPrefab("BCA_ChiliPepper").GetComponent<ItemDrop>(),
						m_producedItems = Plugin._producedItems.Value
					},
					new ItemConversion()
					{
						m_from = ObjectDB.instance.GetItemPrefab("BCA_TomatoSeeds").GetComponent<ItemDrop>(),
						m_to = ObjectDB.instance.GetItemPrefab("BCA_Tomato").GetComponent<ItemDrop>(),
						m_producedItems = Plugin._producedItems.Value
					},
				});
			}

			// The herbal rules are likewise added only under their flag, after the base and
			// cooking rules.
			if (Plugin._hasHerbalistMod)
			{
				m_conversion.AddRange(new List<ItemConversion>()
				{
					new ItemConversion()
					{
						// Each herbal rule maps a plant to itself. The input name that Interact
						// checks at planting and the output name it checks at harvest are
						// therefore the same for these entries.
						m_from = ObjectDB.instance.GetItemPrefab("BH_Boswellia").GetComponent<ItemDrop>(),
						m_to = ObjectDB.instance.GetItemPrefab("BH_Boswellia").GetComponent<ItemDrop>(),
						m_producedItems = Plugin._producedItems.Value
					},
					new ItemConversion()
					{
						m_from = ObjectDB.instance.GetItemPrefab("BH_Chamomile").GetComponent<ItemDrop>(),
						m_to = ObjectDB.instance.GetItemPrefab("BH_Chamomile").GetComponent<ItemDrop>(),
						m_producedItems = Plugin._producedItems.Value
					},
					new ItemConversion()
					{
						m_from = ObjectDB.instance.GetItemPrefab("BH_Chicory").GetComponent<ItemDrop>(),
						m_to = ObjectDB.instance.GetItemPrefab("BH_Chicory").GetComponent<ItemDrop>(),
						m_producedItems = Plugin._producedItems.Value
					},
					new ItemConversion()
					{
						m_from = ObjectDB.instance.GetItemPrefab("BH_Daisy").GetComponent<ItemDrop>(),
						m_to = ObjectDB.instance.GetItemPrefab("BH_Daisy").GetComponent<ItemDrop>(),
						m_producedItems = Plugin._producedItems.Value
					},
					new ItemConversion()
					{
						m_from = ObjectDB.instance.GetItemPrefab("BH_Echinacea").GetComponent<ItemDrop>(),
						m_to = ObjectDB.instance.GetItemPrefab("BH_Echinacea").GetComponent<ItemDrop>(),
						m_producedItems = Plugin._producedItems.Value
					},
					new ItemConversion()
					{
						m_from = ObjectDB.instance.GetItemPrefab("BH_Lavender").GetComponent<ItemDrop>(),
						m_to = ObjectDB.instance.GetItemPrefab("BH_Lavender").GetComponent<ItemDrop>(),
						m_producedItems = Plugin._producedItems.Value
					},
				});
			}

		}

		/// <summary>
		/// Puts the bed's content back on the ground and empties the ZDO. A ready bed gives the
		/// full harvest, and a germinating one gives Plugin._seedAmount of the input back. An empty
		/// bed returns before writing anything.
		/// </summary>
		public void DropAllItems()
		{
			// A local helper, so each dropped item gets its own scatter and rotation.
			void drop(ItemDrop item)
			{
				// One unit above the bed's pivot plus a random offset within 0.3 units, so a stack
				// of drops does not spawn at one spot.
				Vector3 droppos = transform.position + Vector3.up + UnityEngine.Random.insideUnitSphere * 0.3f;
				// The integer overload of Range excludes its upper bound, so the yaw is a whole
				// degree from 0 to 359.
				Quaternion droprot = Quaternion.Euler(0.0f, UnityEngine.Random.Range(0, 360), 0.0f);
				// Clones the item's prefab and passes the new instance to the game's handler for
				// newly created drops.
				ItemDrop.OnCreateNew(Instantiate(item.gameObject, droppos, droprot));
			}

			// Both values are read before any change, because the ZDO is cleared at the end.
			Status status = GetStatus();
			string content = GetContent();
			
			// Nothing is stored, so there is nothing to drop and nothing to clear.
			if (string.IsNullOrEmpty(content))
			{
				return;
			}
			
			// Ready content drops m_producedItems copies of the output, the same count a harvest
			// spawns, but scattered around the bed with no delay and no effects.
			if (status is Status.Ready)
			{
				ItemConversion? conversion = GetItemConversion(content);
				if (conversion != null)
				{
					// With a produced amount of 15 this loop creates 15 separate drops.
					for (int i = 0; i < conversion.m_producedItems; i++)
					{
						drop(conversion.m_to);
					}
				}
			}
			else
			{
				// Any other non-empty status here is Germinating, and it refunds the input. The
				// count is the current Plugin._seedAmount, read now rather than at planting time.
				ItemConversion? conversion = GetItemConversion(content);
				// Content with no matching rule drops nothing, but it is still cleared below.
				if (conversion != null)
				{
					for (int i = 0; i < Plugin._seedAmount.Value; i++)
					{
						drop(conversion.m_from);
					}
				}
			}

			// Clearing both keys makes GetStatus return Empty, so a repeated call finds nothing to
			// drop.
			m_nview.GetZDO().Set(ZDOVars.s_content, "");
			// Zero is the no-start-time value that GetGerminationTime turns into -1.
			m_nview.GetZDO().Set(ZDOVars.s_startTime, 0);
		}


		/// <summary>
		/// Subscribed in Awake to WearNTear.m_onDestroyed.
		/// </summary>
		public void OnDestroyed()
		{
			DropAllItems();
		}
		
		/// <summary>
		/// The plain name, without any status.
		/// </summary>
		public string GetHoverName()
		{
			return m_name;
		}
		
		/// <summary>
		/// Rebuilt from the current status on every call, so the remaining time counts down while
		/// the player looks at the bed.
		/// </summary>
		public string GetHoverText()
		{
			// Ward check with false as the third argument, where Interact passes true. Players
			// without access see only the name and a no-access line.
			if (!PrivateArea.CheckAccess(transform.position, 0f, false, false))
			{
				return Localization.instance.Localize(m_name + "\n$bsb_noaccess");
			}

			// Each case returns a string whose $ tokens, including $KEY_Use, are replaced by
			// Localize.
			switch (GetStatus())
			{
				case Status.Ready:
				{
					// The output item's shared name from GetContentName, localized together with
					// the rest of the line.
					string name = GetContentName();
					return Localization.instance.Localize(m_name + "\n( " + name + ", $bsb_germentation_ready )\n[<color=yellow><b>$KEY_Use</b></color>] $bsb_seedbed_harvest");
				}
				case Status.Germinating:
				{
					string name = GetContentName();
					// TimeLeft formats what remains as (mm:ss). For example, 1000 seconds elapsed
					// of 2400 shows (23:20).
					return Localization.instance.Localize(m_name + " <color=orange><b>" + TimeLeft(this) + "</b></color>\n( " + name + ", $bsb_seedbed_germinating )");
				}
				case Status.Empty:
				{
					// An empty bed prompts for adding seeds on the use key.
					return Localization.instance.Localize(m_name + " ( $bsb_seedbed_empty )\n[<color=yellow><b>$KEY_Use</b></color>] $bsb_seedbed_add");
				}
			}

			// Reached only if GetStatus returned something outside its three cases, which the
			// method below never does.
			return m_name;
		}
		
		/// <summary>
		/// Handles the use key. An empty bed takes an input from the user's inventory, a ready bed
		/// asks the owner to harvest, and a germinating bed falls through to return false.
		/// </summary>
		public bool Interact(Humanoid user, bool hold, bool alt)
		{
			// Holding the key calls Interact repeatedly. Ignoring held calls means one press
			// plants or harvests only once.
			if (hold)
			{
				return false;
			}
			
			// Passes true as the third argument, unlike the hover check. It returns true so that a
			// denied press still counts as handled.
			if (!PrivateArea.CheckAccess(transform.position, 0f, true, false))
			{
				return true;
			}

			Status status = GetStatus();
			switch (status)
			{
				case Status.Empty:
				{
					// Takes the first rule in list order whose input the user holds at least
					// Plugin._seedAmount of. With both carrot seeds and turnip seeds on hand,
					// carrot seeds are planted because their rule comes first.
					ItemDrop.ItemData? item = FindPlantableSeed(user.GetInventory());
					if (item == null)
					{
						// Also shown when the user holds inputs only in stacks smaller than the
						// seed amount.
						user.Message(MessageHud.MessageType.Center, "$bsb_notenoughseeds");
						return false;
					}

					// Removes Plugin._seedAmount of the chosen item and asks the owner to store
					// its prefab name.
					AddItem(user, item, Plugin._seedAmount.Value);
					if (Plugin._hasFarmingMod)
					{
						// Finds the skill by casting the absolute stable hash of its name to
						// SkillType and looking it up in the user's skill data. A user without
						// that entry gets no experience.
						user.GetSkills().m_skillData.TryGetValue((Skills.SkillType)Mathf.Abs("Farming".GetStableHashCode()), out Skills.Skill farming);
						if (farming != null)
						{
							// The amount comes from config and is applied through the skill's own
							// type.
							user.RaiseSkill(farming.m_info.m_skill, Plugin._expAmountFarming.Value);
						}
					}

					// Herbalist experience needs the flag and needs the planted item's shared name
					// to appear in Plugin._herbalPlants.
					if (Plugin._hasHerbalistMod && Plugin._herbalPlants.Contains(item.m_shared.m_name))
					{
						user.GetSkills().m_skillData.TryGetValue((Skills.SkillType)Mathf.Abs("Herbalist".GetStableHashCode()), out Skills.Skill herbalist);
						if (herbalist != null)
						{
							user.RaiseSkill(herbalist.m_info.m_skill, Plugin._expAmountHerbalist.Value);
						}
					}
					// Returned once an input was found and passed to AddItem.
					return true;
				}
				case Status.Ready:
				{
					// The harvest itself happens in RPC_Tap on the owner and, after
					// m_harvestDelay, in DelayedTap. The skill steps below run on this peer at
					// once, so the content is read here, before the tap clears it.
					string tappedItem = GetContent();
					// Tap carries no arguments. The owner checks Ready again before acting, so a
					// press that races another player's harvest spawns nothing a second time.
					m_nview.InvokeRPC("Tap");
					// Farming experience is granted on this peer at the moment of the press,
					// without waiting for the owner to accept the tap.
					if (Plugin._hasFarmingMod)
					{
						user.GetSkills().m_skillData.TryGetValue((Skills.SkillType)Mathf.Abs("Farming".GetStableHashCode()), out Skills.Skill farming);
						if (farming != null)
						{
							user.RaiseSkill(farming.m_info.m_skill, Plugin._expAmountFarming.Value);
						}
					}

					if (Plugin._hasHerbalistMod)
					{
						// An empty or unknown name yields no conversion and no herbalist
						// experience.
						ItemConversion? conversion = GetItemConversion(tappedItem);
						// Unlike planting, this check uses the output's shared name. The content
						// was read before Tap was sent, so it is still available here.
						if (conversion != null && Plugin._herbalPlants.Contains(conversion.m_to.m_itemData.m_shared.m_name))
						{
							user.GetSkills().m_skillData.TryGetValue((Skills.SkillType)Mathf.Abs("Herbalist".GetStableHashCode()), out Skills.Skill herbalist);
							if (herbalist != null)
							{
								user.RaiseSkill(herbalist.m_info.m_skill, Plugin._expAmountHerbalist.Value);
							}
						}
					}
					// A ready bed always reports the press as handled.
					return true;
				}
			}

			// Germinating beds land here, and the press is reported as not handled.
			return false;
		}

		/// <summary>
		/// Called when the user uses a specific inventory item on the bed. Unlike Interact, it
		/// plants exactly that item, and it returns false on each failure path.
		/// </summary>
		public bool UseItem(Humanoid user, ItemDrop.ItemData item)
		{
			// Denied access returns false here, whereas Interact returns true in the same case.
			if (!PrivateArea.CheckAccess(transform.position, 0f, true, false))
			{
				return false;
			}
			
			// Only this one stack is counted. With a seed amount of 5, a stack of 4 is refused
			// even when the inventory holds another stack of the same item.
			if (item.m_stack < Plugin._seedAmount.Value)
			{
				user.Message(MessageHud.MessageType.Center, "$bsb_notenoughseeds");
				return false;
			}
			
			// False covers a bed that is not empty, an item with no rule, and a failed removal; no
			// experience is granted in any of those cases.
			if (!AddItem(user, item, Plugin._seedAmount.Value))
			{
				return false;
			}
			
			// Same skill lookup as in Interact, reached only after a successful AddItem.
			if (Plugin._hasFarmingMod)
			{
				user.GetSkills().m_skillData.TryGetValue((Skills.SkillType)Mathf.Abs("Farming".GetStableHashCode()), out Skills.Skill farming);
				if (farming != null)
				{
					user.RaiseSkill(farming.m_info.m_skill, Plugin._expAmountFarming.Value);
				}
			}

			// This herbalist check uses the used item's own shared name.
			if (Plugin._hasHerbalistMod && Plugin._herbalPlants.Contains(item.m_shared.m_name))
			{
				user.GetSkills().m_skillData.TryGetValue((Skills.SkillType)Mathf.Abs("Herbalist".GetStableHashCode()), out Skills.Skill herbalist);
				if (herbalist != null)
				{
					user.RaiseSkill(herbalist.m_info.m_skill, Plugin._expAmountHerbalist.Value);
				}
			}

			// Reported as handled only after the item was removed and the RPC was sent.
			return true;
		}
		
		/// <summary>
		/// Runs every two seconds on each instance whose Awake found a ZDO. It shows the model that
		/// matches status and content: Empty hides all, Germinating picks a sapling, and Ready
		/// picks the matching grown model. The text tested is GetContentName's output-item name,
		/// and the first branch whose substring it contains wins.
		/// </summary>
		public void SlowUpdate()
		{
			// Read once per tick. An empty bed yields "" and content without a rule yields
			// "Invalid", which contains none of the substrings tested below.
			string name = GetContentName();

			switch (GetStatus())
			{
				case Status.Empty:
				{
					// Hides everything. This is how a harvested or dropped bed loses its plant
					// within one tick.
					DisableGameObjects();
					break;
				}

				case Status.Germinating:
				{
					// The comparison is case-sensitive and uses the output's shared name. This
					// test must stay above the plain carrot test, since any name containing
					// carrotseeds also contains carrot.
					if (name.Contains("carrotseeds"))
					{
						// The Carrot sapling is the one model switched on; the other 49 are
						// switched off, so a model left over from a previous planting disappears.
						m_saplingCarrot.SetActive(true);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
						
					}
					else if (name.Contains("onionseeds"))
					{
						// Placed ahead of the plain onion test for the same substring reason as
						// carrotseeds: a name containing onionseeds also contains onion.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(true);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);

					}
					else if (name.Contains("turnipseeds"))
					{
						// turnipseeds is tested before turnip, otherwise the Turnip sapling could
						// never be chosen.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(true);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("flax"))
					{
						// The flax test shares no text with the seed tests above it, so its place
						// in the chain has no effect on which branch wins.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(true);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("barley"))
					{
						// The barley branch works the same way: one sapling on and every other
						// model off.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(true);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("jotunpuffs"))
					{
						// The branch for names containing jotunpuffs, which shares no text with
						// the tests before it.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(true);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("magecap"))
					{
						// The magecap branch, tested after jotunpuffs. The two substrings do not
						// overlap, so either order picks the same branch.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(true);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("carrot"))
					{
						// The plain carrot test shows the SeedCarrot sapling, not the Carrot one.
						// It is reached only by names that contain carrot but not carrotseeds.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(true);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);

					}
					else if (name.Contains("onion"))
					{
						// Reached only by names with onion but not onionseeds, and it shows the
						// SeedOnion sapling.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(true);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);

					}
					else if (name.Contains("turnip"))
					{
						// Reached only by names with turnip but not turnipseeds, and it shows the
						// SeedTurnip sapling.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(true);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);

					}
					else if (name.Contains("mushroomcommon"))
					{
						// mushroomcommon and mushroomyellow share no substring, so these two
						// branches could be swapped without changing the result.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(true);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);

					}
					else if (name.Contains("mushroomyellow"))
					{
						// Shows the yellow mushroom sapling when the name contains mushroomyellow.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(true);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);

					}
					else if (name.Contains("cloudberries"))
					{
						// Each berry test needs the full plural word in the name. A singular form
						// matches none of the three berry branches.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(true);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("blueberries"))
					{
						// The blueberries branch, independent of the cloudberries test above it.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(true);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("raspberries"))
					{
						// The raspberries test. Because it needs the plural, a name containing
						// only raspberry leaves the models as they were.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(true);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("chilipepper"))
					{
						// Chili pepper content can exist only when the cooking flag added its
						// rule, because RPC_AddItem refuses any input that lacks one.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(true);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("tomato"))
					{
						// The tomato branch, which depends on the cooking rules in the same way.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(true);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("boswellia"))
					{
						// From here on, each branch can match only content that the herbalist flag
						// let in through SetConversion.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(true);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("chamomile"))
					{
						// The chamomile sapling, switched on the same way as the other herbal
						// ones.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(true);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("chicory"))
					{
						// The chicory sapling.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(true);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("daisy"))
					{
						// The daisy sapling.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(true);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("echinacea"))
					{
						// The echinacea sapling.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(true);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("lavender"))
					{
						// The lavender sapling, the last herbal branch in this chain.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(true);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("dandelion"))
					{
						// The dandelion and thistle rules are in the base list, so these two
						// branches work without any mod flag.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(true);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("thistle"))
					{
						// The last test in the chain, for thistle.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(true);
						m_grownThistle.SetActive(false);
					}

					// If no branch matched, nothing is switched, so whatever models were active
					// before stay visible.
					break;
				}
				case Status.Ready:
				{
					// The ready chain repeats the germinating chain's tests in the same order,
					// switching the grown model instead of the sapling. When a plant is added,
					// both chains need the new branch.
					if (name.Contains("carrotseeds"))
					{
						// The grown Carrot model is the one switched on. The sapling is switched
						// off, so the change from Germinating to Ready swaps the models on the
						// next tick.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(true);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);

					}
					else if (name.Contains("onionseeds"))
					{
						// onionseeds again comes before the plain onion test, for the substring
						// reason given in the germinating chain.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(true);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);

					}
					else if (name.Contains("turnipseeds"))
					{
						// turnipseeds before turnip, as in the germinating chain.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(true);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);

					}
					else if (name.Contains("flax"))
					{
						// Grown flax. The bed stays like this until a harvest or a drop empties
						// the ZDO and the Empty case hides it.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(true);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);

					}
					else if (name.Contains("barley"))
					{
						// Grown barley. Its placement in the chain is free, as in the germinating
						// chain.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(true);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);

					}
					else if (name.Contains("jotunpuffs"))
					{
						// The grown jotunpuffs model.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(true);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);

					}
					else if (name.Contains("magecap"))
					{
						// The grown magecap model.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(true);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);

					}
					else if (name.Contains("carrot"))
					{
						// The plain carrot case shows the grown SeedCarrot model, matching the
						// SeedCarrot sapling shown while it was growing.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(true);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);

					}
					else if (name.Contains("onion"))
					{
						// The grown SeedOnion model, for names with onion but not onionseeds.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(true);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);

					}
					else if (name.Contains("turnip"))
					{
						// The grown SeedTurnip model, for names with turnip but not turnipseeds.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(true);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);

					}
					else if (name.Contains("mushroomcommon"))
					{
						// The grown model for the common mushroom test.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(true);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);

					}
					else if (name.Contains("mushroomyellow"))
					{
						// The grown yellow mushroom model.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(true);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);

					}
					else if (name.Contains("cloudberries"))
					{
						// Grown cloudberries. The plural spelling is required here just as in the
						// sapling test.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(true);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("blueberries"))
					{
						// Grown blueberries.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(true);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("raspberries"))
					{
						// Grown raspberries.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(true);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("chilipepper"))
					{
						// Grown chili pepper, possible only under the cooking flag.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(true);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("tomato"))
					{
						// Grown tomato, under the same flag.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(true);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("boswellia"))
					{
						// The grown herbal models follow. Each is reachable only when the
						// herbalist flag added its rule.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(true);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("chamomile"))
					{
						// Grown chamomile.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(true);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("chicory"))
					{
						// Grown chicory.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(true);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("daisy"))
					{
						// Grown daisy.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(true);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("echinacea"))
					{
						// Grown echinacea.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(true);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("lavender"))
					{
						// Grown lavender.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(true);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("dandelion"))
					{
						// Grown dandelion, from a base rule.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(true);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(false);
					}
					else if (name.Contains("thistle"))
					{
						// Grown thistle. An unmatched ready name falls through to the break with
						// no change.
						m_saplingCarrot.SetActive(false);
						m_grownCarrot.SetActive(false);
						m_saplingOnion.SetActive(false);
						m_grownOnion.SetActive(false);
						m_saplingTurnip.SetActive(false);
						m_grownTurnip.SetActive(false);
						m_saplingFlax.SetActive(false);
						m_grownFlax.SetActive(false);
						m_saplingBarley.SetActive(false);
						m_grownBarley.SetActive(false);
						m_saplingJotun.SetActive(false);
						m_grownJotun.SetActive(false);
						m_saplingMageCap.SetActive(false);
						m_grownMageCap.SetActive(false);
						m_saplingSeedCarrot.SetActive(false);
						m_grownSeedCarrot.SetActive(false);
						m_saplingSeedOnion.SetActive(false);
						m_grownSeedOnion.SetActive(false);
						m_saplingSeedTurnip.SetActive(false);
						m_grownSeedTurnip.SetActive(false);
						m_saplingMushroom.SetActive(false);
						m_grownMushroom.SetActive(false);
						m_saplingYellowMushroom.SetActive(false);
						m_grownYellowMushroom.SetActive(false);
						m_saplingCloudBerry.SetActive(false);
						m_grownCloudBerry.SetActive(false);
						m_saplingBlueBerry.SetActive(false);
						m_grownBlueBerry.SetActive(false);
						m_saplingRaspberries.SetActive(false);
						m_grownRaspberries.SetActive(false);
						m_saplingChiliPepper.SetActive(false);
						m_grownChiliPepper.SetActive(false);
						m_saplingTomato.SetActive(false);
						m_grownTomato.SetActive(false);
						m_saplingBoswellia.SetActive(false);
						m_grownBoswellia.SetActive(false);
						m_saplingChamomile.SetActive(false);
						m_grownChamomile.SetActive(false);
						m_saplingChicory.SetActive(false);
						m_grownChicory.SetActive(false);
						m_saplingDaisy.SetActive(false);
						m_grownDaisy.SetActive(false);
						m_saplingEchinacea.SetActive(false);
						m_grownEchinacea.SetActive(false);
						m_saplingLavender.SetActive(false);
						m_grownLavender.SetActive(false);
						m_saplingDandelion.SetActive(false);
						m_grownDandelion.SetActive(false);
						m_saplingThistle.SetActive(false);
						m_grownThistle.SetActive(true);
					}

					break;
				}
			}
		}
		/// <summary>
		/// Computes status from the ZDO on each call. No content means Empty; otherwise, elapsed
		/// time strictly above m_germinationDuration means Ready. With the default 2400, 2399.9
		/// seconds elapsed is Germinating and 2400.1 seconds is Ready.
		/// </summary>
		public Status GetStatus()
		{
			if (string.IsNullOrEmpty(GetContent()))
			{
				return Status.Empty;
			}

			// GetGerminationTime gives -1 when no start time is stored, and -1 never exceeds a
			// non-negative duration, so such a bed stays Germinating.
			if (GetGerminationTime() > m_germinationDuration)
			{
				return Status.Ready;
			}

			return Status.Germinating;
		}

		/// <summary>
		/// The caller's side of planting. It checks status and the rule list locally, removes the
		/// items from the user's inventory, and then sends the prefab name to the owner. The owner
		/// only records the name; removal happens here on the calling peer.
		/// </summary>
		public bool AddItem(Humanoid user, ItemDrop.ItemData item, int amount)
		{
			// Local check. The owner repeats it in RPC_AddItem because another player may have
			// planted in the meantime.
			if (GetStatus() is not Status.Empty) { return false; }
			// Items with no rule in m_conversion are refused before anything is removed.
			if (!IsItemAllowed(item)) { return false; }
			
			// Nothing is sent if the inventory reports that the removal failed.
			if (!user.GetInventory().RemoveItem(item, amount))
			{
				return false;
			}

			// The drop prefab's name becomes the content key that GetItemConversion later matches.
			m_nview.InvokeRPC("AddItem", item.m_dropPrefab.name);
			return true;
		}
		
		/// <summary>
		/// The owner's side of planting: it stores content and start time.
		/// </summary>
		public void RPC_AddItem(long sender, string name)
		{
			// Non-owners ignore the call, so only one peer writes the ZDO.
			if (!m_nview.IsOwner()) { return; }
			// A bed filled since the sender checked it is left as it is.
			if (GetStatus() is not Status.Empty) { return; }
			// The name arrives from another peer, so it is checked against the rule list again.
			if (!IsItemAllowed(name))
			{
				ZLog.DevLog("Item not allowed");
				return;
			}

			// Played only after the checks pass, so a refused planting shows no effect.
			m_addEffects.Create(transform.position, transform.rotation);

			// Content and start time are written together. The start time is network time in
			// ticks, which GetGerminationTime turns back into a DateTime.
			m_nview.GetZDO().Set(ZDOVars.s_content, name);
			m_nview.GetZDO().Set(ZDOVars.s_startTime, ZNet.instance.GetTime().Ticks);
		}
		
		/// <summary>
		/// The owner's side of harvesting. It accepts only a ready bed, captures the content,
		/// empties the ZDO at once, and leaves the spawning to DelayedTap after m_harvestDelay.
		/// </summary>
		public void RPC_Tap(long sender)
		{
			// Non-owners ignore the tap, so the produce is spawned by one peer only.
			if (!m_nview.IsOwner()) { return; }


			// Because the ZDO is emptied below, a second tap during the delay finds the bed Empty
			// and returns here, so one planting is harvested once.
			if (GetStatus() is not Status.Ready) { return; }
			// Must come before the clear below, since DelayedTap reads only this field.
			m_delayedTapItem = GetContent();
			  
			// Invoke looks the method up by name. nameof keeps the string in step if DelayedTap is
			// renamed.
			Invoke(nameof(DelayedTap), m_harvestDelay);
		
			// Played at the moment the tap is accepted; the spawn effects follow later in
			// DelayedTap.
			m_harvestEffects.Create(transform.position, transform.rotation);

			// Emptying right away lets every peer's next SlowUpdate hide the grown model, and lets
			// the bed be replanted during the delay.
			m_nview.GetZDO().Set(ZDOVars.s_content, "");
			m_nview.GetZDO().Set(ZDOVars.s_startTime, 0);
		}
		
		/// <summary>
		/// Runs on the owner m_harvestDelay seconds after an accepted tap. It spawns
		/// m_producedItems copies of the output above m_spawnPoint.
		/// </summary>
		public void DelayedTap()
		{
			// Runs before the lookup, so the effects play even when the captured name has no rule.
			m_spawnEffects.Create(transform.position, Quaternion.identity);
			// Uses the name captured in RPC_Tap, not the ZDO, which is already empty by now.
			ItemConversion? conversion = GetItemConversion(m_delayedTapItem);
			if (conversion == null)
			{
				return;
			}
			// With a produced amount of 15, this creates 15 separate drops.
			for (int i = 0; i < conversion.m_producedItems; i++)
			{
				// Every item uses the same point, 0.3 units above the spawn point, with no
				// rotation, unlike the random scatter in DropAllItems.
				Vector3 droppos = m_spawnPoint.position + Vector3.up * 0.3f;
				// Instantiating the ItemDrop component clones its whole GameObject, and the copy
				// is passed to the game's handler for new drops.
				ItemDrop.OnCreateNew(Instantiate(conversion.m_to, droppos, Quaternion.identity));
			}
		}
		
		/// <summary>
		/// Restarts a germinating bed's wait from now, which gives it the full
		/// m_germinationDuration again. Empty and ready beds are left untouched, so a finished
		/// harvest is never pushed back.
		/// </summary>
		public void ResetGerminationTimer()
		{
			if (GetStatus() is Status.Germinating)
			{
				// Overwrites only the start time; the content stays, so the bed keeps germinating
				// the same item.
				m_nview.GetZDO().Set(ZDOVars.s_startTime, ZNet.instance.GetTime().Ticks);
			}
		}
		
		/// <summary>
		/// Returns the seconds of network time since planting, or -1 when no start time is stored.
		/// For example, a start 600 seconds before the current ZNet time returns 600.
		/// </summary>
		public double GetGerminationTime()
		{
			// The stored long is read back as ticks. Zero is also GetLong's default when the key
			// was never set.
			DateTime startTime = new DateTime(m_nview.GetZDO().GetLong(ZDOVars.s_startTime, 0));
			// Zero ticks is what RPC_Tap and DropAllItems write after emptying the bed, and the -1
			// result keeps such a bed from counting as ready.
			if (startTime.Ticks == 0) { return -1; }
			// Fractional seconds are kept. TimeLeft truncates them later.
			return (ZNet.instance.GetTime() - startTime).TotalSeconds;
		}
		
		/// <summary>
		/// Returns "" for an empty bed, "Invalid" for content with no rule, and otherwise the
		/// output item's shared name. SlowUpdate matches its substrings, and the hover text
		/// displays it.
		/// </summary>
		public string GetContentName()
		{
			string name = GetContent();
			if (string.IsNullOrEmpty(name)) { return ""; }
			ItemConversion? conversion = GetItemConversion(name);
			if (conversion == null) { return "Invalid"; }
			return conversion.m_to.m_itemData.m_shared.m_name;
		}
		
		/// <summary>
		/// The stored input prefab name, or "" when there is no ZDO, so callers can test for
		/// emptiness without checking the ZDO themselves.
		/// </summary>
		public string GetContent()
		{
			if (m_nview.GetZDO() != null)
			{
				return m_nview.GetZDO().GetString(ZDOVars.s_content, "");
			}

			return "";
		}
		
		/// <summary>
		/// Compares by the item's drop prefab name, the same key AddItem sends.
		/// </summary>
		public bool IsItemAllowed(ItemDrop.ItemData item) => IsItemAllowed(item.m_dropPrefab.name);
		/// <summary>
		/// An exact, case-sensitive match against any rule's input GameObject name. An empty list
		/// allows nothing.
		/// </summary>
		public bool IsItemAllowed(string itemName) => m_conversion.Any(conversion => conversion.m_from.gameObject.name == itemName);
		
		/// <summary>
		/// Walks the rules in list order, asks the inventory for an item with each input's shared
		/// name, and returns the first whose stack holds at least Plugin._seedAmount, or null when
		/// none does. Only the single item GetItem returns is checked, so several smaller stacks of
		/// the same input are not added together.
		/// </summary>
		public ItemDrop.ItemData? FindPlantableSeed(Inventory inventory)
		{
			return m_conversion.Select(conversion => inventory.GetItem(conversion.m_from.m_itemData.m_shared.m_name)).Where(item => item != null).Where(item => item.m_stack >= Plugin._seedAmount.Value).FirstOrDefault();
		}

		/// <summary>
		/// Returns the first rule whose input GameObject name equals itemName, or null. Both "" and
		/// unknown names give null, which callers treat as nothing to spawn or drop.
		/// </summary>
		public ItemConversion? GetItemConversion(string itemName)
		{
			return m_conversion.FirstOrDefault(conversion => conversion.m_from.gameObject.name == itemName);
		}
		
		/// <summary>
		/// Formats the remaining time as (mm:ss). Casting to int drops the fraction first, so
		/// 1399.7 seconds becomes 1399, which is 23 minutes and 19 seconds, shown as (23:19). A bed
		/// with content but no start time has -1 seconds elapsed, so with a 2400 duration it shows
		/// (40:01).
		/// </summary>
		public static string TimeLeft(Germination germination)
		{
			double time = germination.m_germinationDuration - germination.GetGerminationTime();
			// Integer division by 60 gives whole minutes, with no cap at 59: a remainder of 4000
			// seconds shows as (66:40).
			float minutes = Mathf.FloorToInt((int)time / 60);
			float seconds = Mathf.FloorToInt((int)time % 60);
			// The 00 format pads single digits, so 5 minutes and 7 seconds reads (05:07).
			return string.Format("({0:00}:{1:00})", minutes, seconds);
		}
	}
}
