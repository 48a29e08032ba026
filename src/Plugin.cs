/*
 * Registers the plug-in's settings, records whether three optional plug-ins are present, builds
 * prefabs and applies the Harmony patches, all in Awake. Each setting is bound to the BepInEx
 * config file and to ServerSync. A file watcher reloads the config whenever the file changes on
 * disk, and OnDestroy saves it. Two nested patches connect game state to the rest of the mod. One
 * passes the ZNetScene to SetupPrefabs once the scene wakes. The other overwrites the produced
 * count of each conversion that Germination.GetItemConversion returns with the current Produced
 * Amount, and keeps it updated as that setting changes.
 */
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using LocalizationManager;
using ServerSync;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System;
using UnityEngine;
using SeedBed.Functions;
using Logging = SeedBed.Functions.Logging;

namespace SeedBed {
  [BepInPlugin(modGUID, modName, modVersion)]
  [BepInDependency("org.bepinex.plugins.farming", BepInDependency.DependencyFlags.SoftDependency)]
  [BepInDependency("seltetor.CookingAdditions", BepInDependency.DependencyFlags.SoftDependency)]
  [BepInDependency("seltetor.Herbalist", BepInDependency.DependencyFlags.SoftDependency)]
  public class Plugin : BaseUnityPlugin {
    private const string modGUID = "seltetor.SeedBed";
    public const string modName = "SeedBed";
    public const string modAuthor = "seltetor";
    public const string modVersion = "1.1.1";
    public const string modLink = "https://valheim.thunderstore.io/package/seltetor/SeedBed/";

    private static string configFileName = modGUID + ".cfg";
    private static string configFileFullPath = Paths.ConfigPath + Path.DirectorySeparatorChar + configFileName;

    private static readonly Harmony _harmony = new(modGUID);
    /// <summary>
    /// ConfigSync uses the GUID as its id and sets its minimum required version equal to the
    /// current version.
    /// </summary>
    private static readonly ConfigSync _configSync = new(modGUID) { DisplayName = modName, CurrentVersion = modVersion, MinimumRequiredVersion = modVersion };

    #region CONFIG
    /// <summary>
    /// Awake registers this toggle as ServerSync's locking entry, which decides whether local edits
    /// or server values govern the synced settings.
    /// </summary>
    private static ConfigEntry<SeedBed.Functions.Toggle> _serverConfigLocked = null!;

    /// <summary>
    /// These fields stay null until Awake binds them, so other code should read .Value only after
    /// the plug-in has woken.
    /// </summary>
    public static ConfigEntry<int> _seedAmount = null!;
    public static ConfigEntry<int> _producedItems = null!;
    public static ConfigEntry<float> _germinationDuration = null!;
    public static ConfigEntry<float> _harvestDelay = null!;

    /// <summary>
    /// Each of these two entries is bound only when its matching plug-in check passes; otherwise it
    /// stays null, so readers must test _hasFarmingMod or _hasHerbalistMod first.
    /// </summary>
    public static ConfigEntry<float> _expAmountFarming = null!;
    public static ConfigEntry<float> _expAmountHerbalist = null!;
    #endregion CONFIG

    #region MOD_CHECK
    /// <summary>
    /// Set once in Awake from the Helper checks and public for other code to branch on.
    /// </summary>
    public static bool _hasFarmingMod;
    public static bool _hasCookingAddMod;
    public static bool _hasHerbalistMod;
    #endregion MOD_CHECK

    /// <summary>
    /// Holds localization tokens; the capacity equals the eight entries listed.
    /// </summary>
    public static readonly List<string> _herbalPlants = new(capacity: 8) {
      {"$bh_boswellia"},
      {"$bh_chamomile"},
      {"$bh_chicory"},
      {"$bh_daisy"},
      {"$bh_echinacea"},
      {"$bh_lavender"},
      {"$item_dandelion"},
      {"$item_thistle"}
    };

    /// <summary>
    /// Every setting goes through this helper. It appends a sync suffix to the description while
    /// keeping its range and tags, binds the entry in the BepInEx config, and registers it with
    /// ConfigSync. Awake never passes the last argument, so every entry here is synced. For
    /// example, "Amount of seed needed for germination." becomes "Amount of seed needed for
    /// germination. [Synced with Server]".
    /// </summary>
    private ConfigEntry<T> config<T>(string group, string name, T value, ConfigDescription description, bool synchronizedConfig = true) {
      var fullDescription = new ConfigDescription(description.Description + (synchronizedConfig ? " [Synced with Server]" : " [Not Synced with Server]"), description.AcceptableValues, description.Tags);

      var configEntry = Config.Bind(group, name, value, fullDescription);
      SyncedConfigEntry<T> syncedConfigEntry = _configSync.AddConfigEntry(configEntry);
      syncedConfigEntry.SynchronizedConfig = synchronizedConfig;

      return configEntry;
    }

    // .NET holds a running FileSystemWatcher only weakly, so the plug-in keeps it: once collected, it
    // would stop raising the reloads.
    private FileSystemWatcher _configWatcher = null!;

    // For Config File changes
    private void ConfigWatcher() {
      // Filters on the config file name inside the BepInEx config folder; SynchronizingObject
      // makes the events run through ThreadingHelper rather than on the watcher's own thread.
      var fileSystemWatcher = new FileSystemWatcher(Paths.ConfigPath, configFileName);
      fileSystemWatcher.Changed += OnConfigChanged;
      fileSystemWatcher.Created += OnConfigChanged;
      fileSystemWatcher.Renamed += OnConfigChanged;
      fileSystemWatcher.IncludeSubdirectories = true;
      fileSystemWatcher.SynchronizingObject = ThreadingHelper.SynchronizingObject;
      fileSystemWatcher.EnableRaisingEvents = true;
      _configWatcher = fileSystemWatcher;
    }

    private void OnConfigChanged(object sender, FileSystemEventArgs e) {
      // Ignores events where the file no longer exists, and catches reload errors so a malformed
      // file is logged instead of throwing out of the watcher callback.
      if (!File.Exists(configFileFullPath)) return;

      try {
        Logging.LogDebug($"OnConfigChanged called..");
        Config.Reload();
      } catch {
        Logging.LogError($"There was an issue loading your {configFileName}");
        Logging.LogError("Please check your config entries for spelling and format!");
      }
    }

    /// <summary>
    /// Settings are bound before SetupPrefabs.Init and PatchAll run, and the watcher starts last,
    /// once every entry it could reload exists.
    /// </summary>
    public void Awake() {
      Localizer.Load();

      _serverConfigLocked = config("1- ServerSync", "Lock Configuration", SeedBed.Functions.Toggle.On, new ConfigDescription("If On, the configuration is locked and can be changed by server admins only."));
      _configSync.AddLockingConfigEntry(_serverConfigLocked);

      _seedAmount = config("2- General", "Seed Amount", value: 5, new ConfigDescription("Amount of seed needed for germination.", new AcceptableValueRange<int>(1, 25)));
      _producedItems = config("2- General", "Produced Amount", value: 15, new ConfigDescription("Amount of items to produced per germination.", new AcceptableValueRange<int>(1, 75)));
      // The default is 2 * 2000 = 4000 seconds, inside the allowed range of 60 to 2 * 2500 = 5000
      // seconds.
      _germinationDuration = config("2- General", "Germination Duration", value: 2 * 2000f, new ConfigDescription("How many seconds would it take to finished germination.", new AcceptableValueRange<float>(60f, 2 * 2500f)));
      _harvestDelay = config("2- General", "Harvest Delay", value: 1.5f, new ConfigDescription("Delay in seconds before the produced items spawns.", new AcceptableValueRange<float>(0.1f, 3f)));

      _hasFarmingMod = Helper.CheckFarmingMod();
      if (_hasFarmingMod) {
        _expAmountFarming = config("3- Farming", "Exp Amount", value: 1f, new ConfigDescription("Exp amount given to Farming skill when harvesting from seedbed.", new AcceptableValueRange<float>(0.01f, 1f)));
      }

      _hasCookingAddMod = Helper.CheckCookingAdditionsMod();

      _hasHerbalistMod = Helper.CheckHerbalistMod();
      if (_hasHerbalistMod) {
        _expAmountHerbalist = config("4- Herbalist", "Exp Amount", value: 1f, new ConfigDescription("Exp amount given to Herbalist skill when harvesting herbal plants from the seedbed.", new AcceptableValueRange<float>(0.01f, 5f)));
      }

      SetupPrefabs.Init();
      Assembly assembly = Assembly.GetExecutingAssembly();
      _harmony.PatchAll(assembly);
      ConfigWatcher();
    }

    /// <summary>
    /// Writes the current values back to the file on shutdown.
    /// </summary>
    private void OnDestroy() => Config.Save();

    #region HARMONY_EDITS
    [HarmonyPatch]
    private static class Patches {
      // The conversions that already have a Produced Amount handler, held weakly.
      private static readonly ConditionalWeakTable<SeedBed.Functions.Germination.ItemConversion, EventHandler> _followedConversions = new();

      [HarmonyPostfix]
      [HarmonyPatch(typeof(ZNetScene), "Awake")]
      private static void Awake_Postfix(ZNetScene __instance) => SetupPrefabs.SetCollector(__instance);

      // Prod count
      [HarmonyPostfix]
      [HarmonyPatch(typeof(SeedBed.Functions.Germination), "GetItemConversion")]
      private static void GetItemConversion_Postfix(SeedBed.Functions.Germination.ItemConversion __result) {
        // GetItemConversion returns null for an empty or unknown name, and its callers handle that.
        if (__result == null) return;

        // The first call for a conversion adds one handler, so changing Produced Amount updates every
        // ItemConversion this method has returned. It holds the conversion weakly and removes itself
        // at the first change after the conversion is gone.
        if (!_followedConversions.TryGetValue(__result, out _)) {
          var followed = new WeakReference<SeedBed.Functions.Germination.ItemConversion>(__result);
          // The handler is declared before it is assigned so the lambda can refer to itself when
          // unsubscribing.
          EventHandler handler = null!;
          handler = (object _, EventArgs _) => {
            if (followed.TryGetTarget(out var conversion)) conversion.m_producedItems = _producedItems.Value;
            else _producedItems.SettingChanged -= handler;
          };
          // Keying the table on the conversion stops a second call for the same object from adding
          // another handler, and the weak key still lets the conversion be collected.
          _followedConversions.Add(__result, handler);
          _producedItems.SettingChanged += handler;
        }

        // Applied on every call, so each returned conversion carries the current value even before
        // any setting change.
        __result.m_producedItems = _producedItems.Value;
      }
    }
    #endregion HARMONY_EDITS
  }
}
