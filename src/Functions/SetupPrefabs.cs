using System.IO;
using System.Reflection;
using UnityEngine;

namespace SeedBed.Functions
{
	/// <summary>
	/// Loads the seed bed prefab from the asset bundle embedded in the assembly, and registers it when the
	/// game's ZNetScene wakes.
	/// </summary>
	public static class SetupPrefabs
	{
		private static GameObject s_seedBed = null!;

		public static void Init()
		{
			using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SeedBed.assets.seedbed")!)
			{
				AssetBundle assetBundle = AssetBundle.LoadFromStream(stream);
				s_seedBed = assetBundle.LoadAsset<GameObject>("BSB_SeedBed");
			}
		}

		/// <summary>
		/// The ZNetScene.Awake postfix: the prefab joins the scene's prefabs and the Hammer's pieces, and
		/// takes the germination duration and harvest delay from the config.
		/// </summary>
		public static void SetCollector(ZNetScene zNetScene)
		{
			zNetScene.m_prefabs.Add(s_seedBed);
			zNetScene.m_namedPrefabs[s_seedBed.name.GetStableHashCode()] = s_seedBed;

			PieceTable hammerPieces = ObjectDB.instance.GetItemPrefab("Hammer").GetComponent<ItemDrop>().m_itemData.m_shared.m_buildPieces;
			if (!hammerPieces.m_pieces.Contains(s_seedBed))
			{
				hammerPieces.m_pieces.Add(s_seedBed);
			}

			Germination germination = s_seedBed.GetComponent<Germination>();
			germination.m_germinationDuration = Plugin._germinationDuration.Value;
			germination.m_harvestDelay = Plugin._harvestDelay.Value;
		}
	}
}
