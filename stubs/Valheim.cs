// Stand-in for the game's own assembly (assembly_valheim). Not the game: only the members that SeedBed,
// the example and the tests call, enough for the plug-in's code to run on one peer that owns every object.
// The world's data (items, words, the player) is started by World.Start, in World.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class StringExtensionMethods
{
	/// <summary>
	/// A hash that stays the same from run to run (32-bit FNV-1a).
	/// </summary>
	public static int GetStableHashCode(this string str)
	{
		unchecked
		{
			uint hash = 2166136261;
			foreach (char c in str)
			{
				hash = (hash ^ c) * 16777619;
			}
			return (int)hash;
		}
	}
}

public static class ZLog
{
	public static void DevLog(object o) => Console.WriteLine(o);
}

public interface Hoverable
{
	string GetHoverText();

	string GetHoverName();
}

public interface Interactable
{
	bool Interact(Humanoid user, bool hold, bool alt);

	bool UseItem(Humanoid user, ItemDrop.ItemData item);
}

public static class ZDOVars
{
	public static readonly int s_content = "content".GetStableHashCode();
	public static readonly int s_startTime = "startTime".GetStableHashCode();
}

public class ZDO
{
	private readonly Dictionary<int, object> m_values = new Dictionary<int, object>();

	public void Set(int hash, string value) => m_values[hash] = value;

	public void Set(int hash, long value) => m_values[hash] = value;

	public string GetString(int hash, string defaultValue = "") => m_values.TryGetValue(hash, out object value) && value is string text ? text : defaultValue;

	public long GetLong(int hash, long defaultValue = 0) => m_values.TryGetValue(hash, out object value) && value is long number ? number : defaultValue;
}

/// <summary>
/// One peer, which owns every object: an RPC calls its handler at once, with this peer as the sender.
/// </summary>
public class ZNetView : MonoBehaviour
{
	private ZDO m_zdo;
	private Dictionary<string, Delegate> m_rpcs;

	/// <summary>
	/// Each instance gets its own ZDO and RPC table; a clone would otherwise share the prefab's.
	/// </summary>
	private void Awake()
	{
		m_zdo = new ZDO();
		m_rpcs = new Dictionary<string, Delegate>();
	}

	public ZDO GetZDO() => m_zdo;

	public bool IsOwner() => true;

	public void Register(string name, Action<long> f) => m_rpcs[name] = f;

	public void Register<T>(string name, Action<long, T> f) => m_rpcs[name] = f;

	public void InvokeRPC(string method, params object[] parameters)
	{
		if (m_rpcs.TryGetValue(method, out Delegate handler))
		{
			handler.DynamicInvoke(new object[] { ZNet.GetUID() }.Concat(parameters).ToArray());
		}
	}
}

/// <summary>
/// World time is the engine clock counted from the day the world started.
/// </summary>
public class ZNet : MonoBehaviour
{
	private static readonly DateTime s_worldStart = new DateTime(2000, 1, 1);

	public static ZNet instance { get; private set; }

	private void Awake() => instance = this;

	public static long GetUID() => 1;

	public DateTime GetTime() => s_worldStart.AddSeconds(Time.timeAsDouble);
}

public class ZNetScene : MonoBehaviour
{
	public static ZNetScene instance { get; private set; }

	public List<GameObject> m_prefabs = new List<GameObject>();
	public Dictionary<int, GameObject> m_namedPrefabs = new Dictionary<int, GameObject>();

	private void Awake()
	{
		instance = this;
		foreach (GameObject prefab in m_prefabs)
		{
			m_namedPrefabs[prefab.name.GetStableHashCode()] = prefab;
		}
	}

	public GameObject GetPrefab(string name) => m_namedPrefabs.TryGetValue(name.GetStableHashCode(), out GameObject prefab) ? prefab : null;
}

public class ObjectDB : MonoBehaviour
{
	public static ObjectDB instance { get; private set; }

	public List<GameObject> m_items = new List<GameObject>();

	private void Awake() => instance = this;

	public GameObject GetItemPrefab(string name) => m_items.FirstOrDefault(item => item.name == name);
}

public class PieceTable : MonoBehaviour
{
	public List<GameObject> m_pieces = new List<GameObject>();
}

public class ItemDrop : MonoBehaviour
{
	/// <summary>
	/// The item drops lying in the world.
	/// </summary>
	public static readonly List<ItemDrop> s_instances = new List<ItemDrop>();

	public ItemData m_itemData = new ItemData();

	[Serializable]
	public class SharedData
	{
		public string m_name = "";
		public PieceTable m_buildPieces;
	}

	[Serializable]
	public class ItemData
	{
		public int m_stack = 1;
		public SharedData m_shared = new SharedData();
		public GameObject m_dropPrefab;

		public ItemData Clone() => (ItemData)MemberwiseClone();
	}

	internal override Component CloneComponent()
	{
		ItemDrop copy = (ItemDrop)base.CloneComponent();
		copy.m_itemData = m_itemData.Clone();
		return copy;
	}

	public static void OnCreateNew(GameObject go) => OnCreateNew(go.GetComponent<ItemDrop>());

	public static void OnCreateNew(ItemDrop item) => s_instances.Add(item);
}

public class Inventory
{
	private readonly List<ItemDrop.ItemData> m_inventory = new List<ItemDrop.ItemData>();

	public List<ItemDrop.ItemData> GetAllItems() => m_inventory;

	/// <summary>
	/// Adds to the stack of that item, or starts one.
	/// </summary>
	public ItemDrop.ItemData AddItem(GameObject prefab, int amount)
	{
		ItemDrop.ItemData item = m_inventory.FirstOrDefault(i => i.m_dropPrefab == prefab);
		if (item == null)
		{
			item = prefab.GetComponent<ItemDrop>().m_itemData.Clone();
			item.m_dropPrefab = prefab;
			item.m_stack = 0;
			m_inventory.Add(item);
		}
		item.m_stack += amount;
		return item;
	}

	public ItemDrop.ItemData GetItem(string name) => m_inventory.FirstOrDefault(item => item.m_shared.m_name == name);

	public bool RemoveItem(ItemDrop.ItemData item, int amount)
	{
		if (!m_inventory.Contains(item))
		{
			return false;
		}
		item.m_stack -= Math.Min(amount, item.m_stack);
		if (item.m_stack == 0)
		{
			m_inventory.Remove(item);
		}
		return true;
	}
}

public class Skills
{
	public enum SkillType
	{
		None = 0
	}

	public class SkillDef
	{
		public SkillType m_skill;
	}

	public class Skill
	{
		public SkillDef m_info;
		public float m_accumulator;

		public Skill(SkillDef info) => m_info = info;
	}

	public Dictionary<SkillType, Skill> m_skillData = new Dictionary<SkillType, Skill>();
}

public class MessageHud
{
	public enum MessageType
	{
		Center = 2
	}
}

public class Humanoid : MonoBehaviour
{
	private readonly Inventory m_inventory = new Inventory();
	private readonly Skills m_skills = new Skills();

	public Inventory GetInventory() => m_inventory;

	public Skills GetSkills() => m_skills;

	/// <summary>
	/// Shows the message to the player: here, its localized text on the console.
	/// </summary>
	public void Message(MessageHud.MessageType type, string msg) => Console.WriteLine(Localization.instance.Localize(msg));

	/// <summary>
	/// Adds to that skill's progress, when the player has it.
	/// </summary>
	public void RaiseSkill(Skills.SkillType skill, float value = 1f)
	{
		if (m_skills.m_skillData.TryGetValue(skill, out Skills.Skill data))
		{
			data.m_accumulator += value;
		}
	}
}

/// <summary>
/// A ward. Every ward that the host places is one the player has no access to.
/// </summary>
public class PrivateArea : MonoBehaviour
{
	private static readonly List<PrivateArea> s_allAreas = new List<PrivateArea>();

	public float m_radius = 32f;

	private void Awake() => s_allAreas.Add(this);

	private void OnDestroy() => s_allAreas.Remove(this);

	public static bool CheckAccess(Vector3 point, float radius = 0f, bool flash = true, bool wardCheck = false)
	{
		return !s_allAreas.Any(area => Vector3.Distance(area.transform.position, point) <= area.m_radius + radius);
	}
}

public class Localization
{
	private static readonly Regex s_token = new Regex(@"\$(\w+)");
	private readonly Dictionary<string, string> m_words = new Dictionary<string, string>();

	public static Localization instance { get; } = new Localization();

	public void AddWord(string key, string value) => m_words[key] = value;

	/// <summary>
	/// Replaces each $token with its word; a token with no word stays as it is.
	/// </summary>
	public string Localize(string text) => s_token.Replace(text, match => m_words.TryGetValue(match.Groups[1].Value, out string word) ? word : match.Value);
}

[Serializable]
public class EffectList
{
	[Serializable]
	public class EffectData
	{
		public GameObject m_prefab;
		public bool m_enabled = true;
	}

	public EffectData[] m_effectPrefabs = new EffectData[0];

	public GameObject[] Create(Vector3 basePos, Quaternion baseRot)
	{
		return m_effectPrefabs.Where(effect => effect.m_enabled && effect.m_prefab != null).Select(effect => UnityEngine.Object.Instantiate(effect.m_prefab, basePos, baseRot)).ToArray();
	}
}

public class Switch : MonoBehaviour
{
}

public class WearNTear : MonoBehaviour
{
	public Action m_onDestroyed;

	/// <summary>
	/// The piece breaks: its handlers run, then the object is destroyed.
	/// </summary>
	public void Destroy()
	{
		m_onDestroyed?.Invoke();
		Destroy(gameObject);
	}
}
