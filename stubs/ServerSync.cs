// Stand-in for ServerSync, which sends a server's config to its clients. No game server runs here: it keeps
// the registered entries and which one is the lock, and syncs nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using BepInEx.Configuration;

namespace ServerSync
{
	public abstract class OwnConfigEntryBase
	{
		public abstract ConfigEntryBase BaseConfig { get; }

		public bool SynchronizedConfig = true;
	}

	public class SyncedConfigEntry<T> : OwnConfigEntryBase
	{
		public SyncedConfigEntry(ConfigEntry<T> sourceConfig) => SourceConfig = sourceConfig;

		public readonly ConfigEntry<T> SourceConfig;

		public override ConfigEntryBase BaseConfig => SourceConfig;
	}

	public class ConfigSync
	{
		public ConfigSync(string name) => Name = name;

		public string Name { get; }

		public string DisplayName;
		public string CurrentVersion;
		public string MinimumRequiredVersion;

		/// <summary>
		/// The entries registered, in order.
		/// </summary>
		public readonly List<OwnConfigEntryBase> Entries = new List<OwnConfigEntryBase>();

		/// <summary>
		/// The entry that, when on, lets only server admins change the config.
		/// </summary>
		public OwnConfigEntryBase LockingEntry { get; private set; }

		public SyncedConfigEntry<T> AddConfigEntry<T>(ConfigEntry<T> configEntry)
		{
			if (Entries.FirstOrDefault(e => e.BaseConfig == configEntry) is SyncedConfigEntry<T> existing)
			{
				return existing;
			}
			SyncedConfigEntry<T> syncedEntry = new SyncedConfigEntry<T>(configEntry);
			Entries.Add(syncedEntry);
			return syncedEntry;
		}

		public SyncedConfigEntry<T> AddLockingConfigEntry<T>(ConfigEntry<T> lockingConfig) where T : IConvertible
		{
			SyncedConfigEntry<T> lockingEntry = AddConfigEntry(lockingConfig);
			LockingEntry = lockingEntry;
			return lockingEntry;
		}
	}
}
