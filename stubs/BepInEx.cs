// Small working replacement for BepInEx 5, the plug-in loader: the plug-in attributes, BaseUnityPlugin with its
// config file, the config file itself (read, bound, reloaded and saved for real), the log sources, the
// main-thread queue and the list of loaded plug-ins. The host (example/ or the tests) does the loader's part.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using BepInEx.Configuration;
using UnityEngine;

namespace BepInEx
{
	[AttributeUsage(AttributeTargets.Class)]
	public class BepInPlugin : Attribute
	{
		public BepInPlugin(string GUID, string Name, string Version)
		{
			this.GUID = GUID;
			this.Name = Name;
			this.Version = Version;
		}

		public string GUID { get; }

		public string Name { get; }

		public string Version { get; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class BepInDependency : Attribute
	{
		public enum DependencyFlags
		{
			HardDependency = 1,
			SoftDependency = 2
		}

		/// <summary>
		/// Both arguments are ignored in this stub, while BepInEx keeps the GUID and flags and its
		/// chainloader acts on them.
		/// </summary>
		public BepInDependency(string DependencyGUID, DependencyFlags Flags = DependencyFlags.HardDependency)
		{
		}
	}

	/// <summary>
	/// Empty in this stub; BepInEx's PluginInfo carries the plug-in's metadata, instance and
	/// location.
	/// </summary>
	public class PluginInfo
	{
	}

	public static class Paths
	{
		private static string s_configPath;

		/// <summary>
		/// Set by the host; its folder is created.
		/// </summary>
		public static string ConfigPath
		{
			get => s_configPath;
			set
			{
				s_configPath = value;
				Directory.CreateDirectory(value);
			}
		}
	}

	public abstract class BaseUnityPlugin : MonoBehaviour
	{
		protected BaseUnityPlugin()
		{
			BepInPlugin metadata = GetType().GetCustomAttribute<BepInPlugin>();
			Config = new ConfigFile(Path.Combine(Paths.ConfigPath, metadata.GUID + ".cfg"), metadata);
		}

		public ConfigFile Config { get; }
	}

	/// <summary>
	/// Calls made from other threads wait in a queue until the host runs it on its main loop.
	/// </summary>
	public static class ThreadingHelper
	{
		private sealed class MainThreadQueue : ISynchronizeInvoke
		{
			private sealed class Done : IAsyncResult
			{
				public object AsyncState => null;

				public WaitHandle AsyncWaitHandle => new ManualResetEvent(true);

				public bool CompletedSynchronously => false;

				public bool IsCompleted => true;
			}

			private readonly Thread m_mainThread = Thread.CurrentThread;
			internal readonly ConcurrentQueue<(Delegate method, object[] args)> m_calls = new ConcurrentQueue<(Delegate method, object[] args)>();

			public bool InvokeRequired => Thread.CurrentThread != m_mainThread;

			/// <summary>
			/// The result reports completion at once, though the call still waits in the queue
			/// until RunQueue; EndInvoke returns null without waiting.
			/// </summary>
			public IAsyncResult BeginInvoke(Delegate method, object[] args)
			{
				m_calls.Enqueue((method, args));
				return new Done();
			}

			public object EndInvoke(IAsyncResult result) => null;

			public object Invoke(Delegate method, object[] args) => method.DynamicInvoke(args);
		}

		private static readonly MainThreadQueue s_queue = new MainThreadQueue();

		public static ISynchronizeInvoke SynchronizingObject => s_queue;

		/// <summary>
		/// The host's main loop: runs the calls queued so far.
		/// </summary>
		public static void RunQueue()
		{
			while (s_queue.m_calls.TryDequeue(out (Delegate method, object[] args) call))
			{
				call.method.DynamicInvoke(call.args);
			}
		}
	}
}

namespace BepInEx.Bootstrap
{
	public static class Chainloader
	{
		/// <summary>
		/// The loaded plug-ins by GUID, filled by the host.
		/// </summary>
		public static Dictionary<string, PluginInfo> PluginInfos { get; } = new Dictionary<string, PluginInfo>();
	}
}

namespace BepInEx.Logging
{
	public enum LogLevel
	{
		Error = 2,
		Debug = 32
	}

	public class ManualLogSource
	{
		public ManualLogSource(string sourceName) => SourceName = sourceName;

		public string SourceName { get; }

		/// <summary>
		/// Lines go straight to the console here; BepInEx hands them to its registered log
		/// listeners.
		/// </summary>
		public void Log(LogLevel level, object data) => Console.WriteLine($"[{level}:{SourceName}] {data}");

		public void LogDebug(object data) => Log(LogLevel.Debug, data);

		public void LogError(object data) => Log(LogLevel.Error, data);
	}

	public static class Logger
	{
		public static ManualLogSource CreateLogSource(string sourceName) => new ManualLogSource(sourceName);
	}
}

namespace BepInEx.Configuration
{
	public class ConfigDefinition : IEquatable<ConfigDefinition>
	{
		public ConfigDefinition(string section, string key)
		{
			Section = section;
			Key = key;
		}

		public string Section { get; }

		public string Key { get; }

		public bool Equals(ConfigDefinition other) => other != null && Section == other.Section && Key == other.Key;

		public override bool Equals(object obj) => Equals(obj as ConfigDefinition);

		public override int GetHashCode() => (Section, Key).GetHashCode();
	}

	public class ConfigDescription
	{
		public ConfigDescription(string description, AcceptableValueBase acceptableValues = null, params object[] tags)
		{
			Description = description;
			AcceptableValues = acceptableValues;
			Tags = tags ?? new object[0];
		}

		public string Description { get; }

		public AcceptableValueBase AcceptableValues { get; }

		public object[] Tags { get; }
	}

	public abstract class AcceptableValueBase
	{
		public abstract object Clamp(object value);

		public abstract string ToDescriptionString();
	}

	public class AcceptableValueRange<T> : AcceptableValueBase where T : IComparable
	{
		/// <summary>
		/// There is no check here that the minimum is at most the maximum, unlike BepInEx, which
		/// throws on a reversed range.
		/// </summary>
		public AcceptableValueRange(T minValue, T maxValue)
		{
			MinValue = minValue;
			MaxValue = maxValue;
		}

		public T MinValue { get; }

		public T MaxValue { get; }

		public override object Clamp(object value)
		{
			if (MinValue.CompareTo(value) > 0)
			{
				return MinValue;
			}
			if (MaxValue.CompareTo(value) < 0)
			{
				return MaxValue;
			}
			return value;
		}

		public override string ToDescriptionString() => $"# Acceptable value range: From {ConfigFile.Write(MinValue)} to {ConfigFile.Write(MaxValue)}";
	}

	public abstract class ConfigEntryBase
	{
		protected ConfigEntryBase(ConfigFile configFile, ConfigDefinition definition, Type settingType, object defaultValue, ConfigDescription description)
		{
			ConfigFile = configFile;
			Definition = definition;
			SettingType = settingType;
			DefaultValue = defaultValue;
			Description = description ?? new ConfigDescription("");
		}

		public ConfigFile ConfigFile { get; }

		public ConfigDefinition Definition { get; }

		public Type SettingType { get; }

		public object DefaultValue { get; }

		public ConfigDescription Description { get; }

		public abstract object BoxedValue { get; set; }

		public string GetSerializedValue() => ConfigFile.Write(BoxedValue);

		/// <summary>
		/// Throws when the text cannot be converted to the setting's type.
		/// </summary>
		public void SetSerializedValue(string value) => BoxedValue = ConfigFile.Read(value, SettingType);
	}

	public sealed class ConfigEntry<T> : ConfigEntryBase
	{
		private T m_value;

		internal ConfigEntry(ConfigFile configFile, ConfigDefinition definition, T defaultValue, ConfigDescription description) : base(configFile, definition, typeof(T), defaultValue, description)
		{
			m_value = (T)(Description.AcceptableValues?.Clamp(defaultValue) ?? defaultValue);
		}

		/// <summary>
		/// Raised only when the value really changes.
		/// </summary>
		public event EventHandler SettingChanged;

		/// <summary>
		/// Clamped by the entry's acceptable range.
		/// </summary>
		public T Value
		{
			get => m_value;
			set
			{
				T clamped = (T)(Description.AcceptableValues?.Clamp(value) ?? value);
				if (EqualityComparer<T>.Default.Equals(m_value, clamped))
				{
					return;
				}
				m_value = clamped;
				SettingChanged?.Invoke(this, EventArgs.Empty);
				ConfigFile.OnSettingChanged();
			}
		}

		public override object BoxedValue
		{
			get => Value;
			set => Value = (T)value;
		}
	}

	/// <summary>
	/// A config file in BepInEx's format: [Section] headers, ## descriptions, # notes and Key = Value lines.
	/// </summary>
	public class ConfigFile
	{
		private readonly object m_ioLock = new object();
		private readonly List<ConfigEntryBase> m_entries = new List<ConfigEntryBase>();
		private readonly BepInPlugin m_owner;
		private Dictionary<ConfigDefinition, string> m_orphans = new Dictionary<ConfigDefinition, string>();
		private bool m_loading;
		private bool m_changedWhileLoading;

		public ConfigFile(string configPath, BepInPlugin ownerMetadata)
		{
			ConfigFilePath = configPath;
			m_owner = ownerMetadata;
			if (File.Exists(configPath))
			{
				Reload();
			}
		}

		public string ConfigFilePath { get; }

		public bool SaveOnConfigSet { get; set; } = true;

		/// <summary>
		/// Returns the entry, holding the value already in the file if there is one, else the default, and
		/// saves the file.
		/// </summary>
		public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, ConfigDescription configDescription = null)
		{
			lock (m_ioLock)
			{
				ConfigDefinition definition = new ConfigDefinition(section, key);
				ConfigEntry<T> entry = new ConfigEntry<T>(this, definition, defaultValue, configDescription);
				// Binding the same section and key a second time adds another entry here, while
				// BepInEx returns the entry already bound.
				m_entries.Add(entry);
				if (m_orphans.TryGetValue(definition, out string text))
				{
					m_orphans.Remove(definition);
					m_loading = true;
					try
					{
						entry.SetSerializedValue(text);
					}
					catch (Exception)
					{
						// A value that cannot be read keeps the default, as BepInEx does on bind.
					}
					finally
					{
						m_loading = false;
					}
				}
				if (SaveOnConfigSet)
				{
					Save();
				}
				return entry;
			}
		}

		/// <summary>
		/// Re-reads the file and sets each value that changed, then saves if any did. Throws on a value that
		/// cannot be converted.
		/// </summary>
		public void Reload()
		{
			lock (m_ioLock)
			{
				Dictionary<ConfigDefinition, string> values = ReadFile();
				m_orphans = values.Where(v => !m_entries.Any(e => e.Definition.Equals(v.Key))).ToDictionary(v => v.Key, v => v.Value);
				m_loading = true;
				m_changedWhileLoading = false;
				try
				{
					foreach (ConfigEntryBase entry in m_entries)
					{
						if (values.TryGetValue(entry.Definition, out string text))
						{
							// An unreadable value throws out of the reload here and leaves later
							// entries unread; BepInEx's SetSerializedValue logs a warning and
							// ignores the value.
							entry.SetSerializedValue(text);
						}
					}
				}
				finally
				{
					m_loading = false;
				}
				if (m_changedWhileLoading && SaveOnConfigSet)
				{
					Save();
				}
			}
		}

		public void Save()
		{
			lock (m_ioLock)
			{
				StringBuilder text = new StringBuilder();
				text.AppendLine($"## Settings file was created by plugin {m_owner.Name} v{m_owner.Version}");
				text.AppendLine($"## Plugin GUID: {m_owner.GUID}");
				text.AppendLine();
				IEnumerable<string> sections = m_entries.Select(e => e.Definition.Section).Concat(m_orphans.Keys.Select(d => d.Section)).Distinct().OrderBy(s => s, StringComparer.Ordinal);
				foreach (string section in sections)
				{
					text.AppendLine($"[{section}]");
					text.AppendLine();
					foreach (ConfigEntryBase entry in m_entries.Where(e => e.Definition.Section == section))
					{
						text.AppendLine($"## {entry.Description.Description}");
						text.AppendLine($"# Setting type: {entry.SettingType.Name}");
						text.AppendLine($"# Default value: {Write(entry.DefaultValue)}");
						if (entry.Description.AcceptableValues != null)
						{
							text.AppendLine(entry.Description.AcceptableValues.ToDescriptionString());
						}
						else if (entry.SettingType.IsEnum)
						{
							text.AppendLine($"# Acceptable values: {string.Join(", ", Enum.GetNames(entry.SettingType))}");
						}
						text.AppendLine($"{entry.Definition.Key} = {entry.GetSerializedValue()}");
						text.AppendLine();
					}
					foreach (KeyValuePair<ConfigDefinition, string> orphan in m_orphans.Where(o => o.Key.Section == section))
					{
						text.AppendLine($"{orphan.Key.Key} = {orphan.Value}");
						text.AppendLine();
					}
				}
				Directory.CreateDirectory(Path.GetDirectoryName(ConfigFilePath));
				File.WriteAllText(ConfigFilePath, text.ToString());
			}
		}

		internal void OnSettingChanged()
		{
			if (m_loading)
			{
				m_changedWhileLoading = true;
			}
			else if (SaveOnConfigSet)
			{
				Save();
			}
		}

		private Dictionary<ConfigDefinition, string> ReadFile()
		{
			Dictionary<ConfigDefinition, string> values = new Dictionary<ConfigDefinition, string>();
			string section = "";
			foreach (string rawLine in File.ReadAllLines(ConfigFilePath))
			{
				string line = rawLine.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					section = line.Substring(1, line.Length - 2).Trim();
					continue;
				}
				int equals = line.IndexOf('=');
				if (equals > 0)
				{
					values[new ConfigDefinition(section, line.Substring(0, equals).Trim())] = line.Substring(equals + 1).Trim();
				}
			}
			return values;
		}

		internal static string Write(object value) => value is IFormattable formattable ? formattable.ToString(null, CultureInfo.InvariantCulture) : value?.ToString() ?? "";

		internal static object Read(string text, Type type)
		{
			if (type.IsEnum)
			{
				return Enum.Parse(type, text, true);
			}
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
	}
}
