// Stand-in for the game's world and data: the items that the seed bed converts (in ObjectDB and ZNetScene,
// as in the game), the Hammer with its pieces, the game's own words, and a player. The add-ons' items and
// skills are there only when the host says that the add-on is loaded. The example and the tests start it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class World
{
	private static readonly (string prefab, string name, string word)[] s_items =
	{
		("CarrotSeeds", "$item_carrotseeds", "Carrot seeds"),
		("Carrot", "$item_carrot", "Carrot"),
		("OnionSeeds", "$item_onionseeds", "Onion seeds"),
		("Onion", "$item_onion", "Onion"),
		("TurnipSeeds", "$item_turnipseeds", "Turnip seeds"),
		("Turnip", "$item_turnip", "Turnip"),
		("Flax", "$item_flax", "Flax"),
		("Barley", "$item_barley", "Barley"),
		("MushroomJotunPuffs", "$item_jotunpuffs", "Jotun puffs"),
		("MushroomMagecap", "$item_magecap", "Magecap"),
		("Mushroom", "$item_mushroomcommon", "Mushroom"),
		("MushroomYellow", "$item_mushroomyellow", "Yellow mushroom"),
		("Cloudberry", "$item_cloudberries", "Cloudberries"),
		("Blueberries", "$item_blueberries", "Blueberries"),
		("Raspberry", "$item_raspberries", "Raspberries"),
		("Dandelion", "$item_dandelion", "Dandelion"),
		("Thistle", "$item_thistle", "Thistle"),
		("Hammer", "$item_hammer", "Hammer"),
	};

	private static readonly (string prefab, string name, string word)[] s_cookingAdditionsItems =
	{
		("BCA_ChiliPepperSeeds", "$bca_chilipepperseeds", "Chili pepper seeds"),
		("BCA_ChiliPepper", "$bca_chilipepper", "Chili pepper"),
		("BCA_TomatoSeeds", "$bca_tomatoseeds", "Tomato seeds"),
		("BCA_Tomato", "$bca_tomato", "Tomato"),
	};

	private static readonly (string prefab, string name, string word)[] s_herbalistItems =
	{
		("BH_Boswellia", "$bh_boswellia", "Boswellia"),
		("BH_Chamomile", "$bh_chamomile", "Chamomile"),
		("BH_Chicory", "$bh_chicory", "Chicory"),
		("BH_Daisy", "$bh_daisy", "Daisy"),
		("BH_Echinacea", "$bh_echinacea", "Echinacea"),
		("BH_Lavender", "$bh_lavender", "Lavender"),
	};

	public static Humanoid Player { get; private set; }

	/// <summary>
	/// Starts the world. Its ZNetScene is returned asleep: the host wakes it with SetActive(true).
	/// </summary>
	public static GameObject Start(bool farming, bool cookingAdditions, bool herbalist)
	{
		new GameObject("_ZNet").AddComponent<ZNet>();
		Localization.instance.AddWord("KEY_Use", "E");

		IEnumerable<(string prefab, string name, string word)> items = s_items;
		if (cookingAdditions)
		{
			items = items.Concat(s_cookingAdditionsItems);
		}
		if (herbalist)
		{
			items = items.Concat(s_herbalistItems);
		}

		ObjectDB objectDB = new GameObject("_GameMain").AddComponent<ObjectDB>();
		foreach ((string prefab, string name, string word) in items)
		{
			GameObject gameObject = new GameObject(prefab);
			ItemDrop itemDrop = gameObject.AddComponent<ItemDrop>();
			itemDrop.m_itemData.m_shared.m_name = name;
			itemDrop.m_itemData.m_dropPrefab = gameObject;
			objectDB.m_items.Add(gameObject);
			Localization.instance.AddWord(name.Substring(1), word);
		}
		objectDB.GetItemPrefab("Hammer").GetComponent<ItemDrop>().m_itemData.m_shared.m_buildPieces = new GameObject("_HammerPieceTable").AddComponent<PieceTable>();

		GameObject netScene = new GameObject("_NetScene");
		netScene.SetActive(false);
		netScene.AddComponent<ZNetScene>().m_prefabs.AddRange(objectDB.m_items);

		Player = new GameObject("Player").AddComponent<Humanoid>();
		foreach ((bool loaded, string skill) in new[] { (farming, "Farming"), (herbalist, "Herbalist") })
		{
			if (loaded)
			{
				Skills.SkillType type = (Skills.SkillType)Mathf.Abs(skill.GetStableHashCode());
				Player.GetSkills().m_skillData[type] = new Skills.Skill(new Skills.SkillDef { m_skill = type });
			}
		}
		return netScene;
	}
}
