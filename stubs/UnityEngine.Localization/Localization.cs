// Stand-in for UnityEngine.Localization (Localization package, not available here): the project's locales and string-table
// assets from Resources/Localization (English the default locale), the selected locale, and lookups in the live tables.
using System;
using System.Collections.Generic;
using UnityEngine.Localization.Settings;
using UnityEngine.Localization.Tables;

namespace UnityEngine.Localization
{
    [Serializable]
    public struct LocaleIdentifier : IEquatable<LocaleIdentifier>
    {
        [SerializeField] private string m_Code;

        public LocaleIdentifier(string code) => m_Code = code ?? "";

        public string Code => m_Code ?? "";
        public static implicit operator LocaleIdentifier(string code) => new LocaleIdentifier(code);
        public static bool operator ==(LocaleIdentifier a, LocaleIdentifier b) => a.Equals(b);
        public static bool operator !=(LocaleIdentifier a, LocaleIdentifier b) => !a.Equals(b);
        public bool Equals(LocaleIdentifier other) => Code == other.Code;
        public override bool Equals(object obj) => obj is LocaleIdentifier other && Equals(other);
        public override int GetHashCode() => Code.GetHashCode();
        public override string ToString() => Code;
    }

    public class Locale : ScriptableObject
    {
        [SerializeField] private LocaleIdentifier m_Identifier;
        [SerializeField] private string m_LocaleName;

        public LocaleIdentifier Identifier => m_Identifier;
        public string LocaleName => m_LocaleName;

        public override string ToString() => LocaleName;
    }
}

namespace UnityEngine.Localization.Settings
{
    public class LocalesProvider
    {
        public List<Locale> Locales { get; } = new List<Locale>();

        public Locale GetLocale(LocaleIdentifier id) => Locales.Find(l => l != null && l.Identifier == id);
    }

    public class LocalizedStringDatabase
    {
        private bool _assetsLoaded;

        // The live table of that collection for the selected locale, or null. The project's table assets are loaded on
        // the first lookup (Resources keeps them).
        public StringTable GetTable(string tableReference)
        {
            if (!_assetsLoaded)
            {
                // Loading enables each table asset, and its OnEnable adds it to StringTable.Live,
                // which the search below reads; the package instead loads its tables through
                // Addressables.
                Resources.LoadAll<StringTable>("Localization");
                _assetsLoaded = true;
            }
            var code = LocalizationSettings.SelectedLocale.Identifier;
            // This stub looks only at the selected locale and at tables that are enabled now,
            // matching collection name and locale code, and returns null when none matches.
            return StringTable.Live.Find(t => t != null && t.TableCollectionName == tableReference && t.LocaleIdentifier == code);
        }
    }

    public static class LocalizationSettings
    {
        public static LocalizedStringDatabase StringDatabase { get; } = new LocalizedStringDatabase();

        private static LocalesProvider _available;
        private static Locale _selected;

        public static event Action<Locale> SelectedLocaleChanged;

        // The project's locales, the assets in Resources/Localization.
        public static LocalesProvider AvailableLocales
        {
            get
            {
                if (_available == null)
                {
                    _available = new LocalesProvider();
                    _available.Locales.AddRange(Resources.LoadAll<Locale>("Localization"));
                }
                return _available;
            }
        }

        // A fresh start: the locales are read again and English is selected.
        internal static void Reset()
        {
            _available = null;
            _selected = null;
        }

        public static Locale SelectedLocale
        {
            get
            {
                if (_selected == null)
                {
                    // The package picks a startup locale through its locale selectors; this stub
                    // takes the locale coded "en", else the first one found, and Locales[0] throws
                    // when there are no locale assets.
                    _selected = AvailableLocales.GetLocale("en") ?? AvailableLocales.Locales[0];
                }
                return _selected;
            }
            set
            {
                if (value == _selected)
                {
                    return;
                }
                _selected = value;
                SelectedLocaleChanged?.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.Localization.Tables
{
    [Serializable]
    public class StringTableEntry
    {
        [SerializeField] private string m_Key;
        [SerializeField] private string m_Localized;

        public string Key { get => m_Key; internal set => m_Key = value; }
        public string Value { get => m_Localized; set => m_Localized = value; }
        public string LocalizedValue => Value;
    }

    // A table takes part in lookups while it is alive.
    public class StringTable : ScriptableObject
    {
        internal static readonly List<StringTable> Live = new List<StringTable>();
        [SerializeField] private string m_TableCollectionName;
        [SerializeField] private LocaleIdentifier m_LocaleId;
        [SerializeField] private List<StringTableEntry> m_TableData = new List<StringTableEntry>();

        public string TableCollectionName { get => m_TableCollectionName; set => m_TableCollectionName = value; }
        public LocaleIdentifier LocaleIdentifier { get => m_LocaleId; set => m_LocaleId = value; }

        public StringTableEntry AddEntry(string key, string localized)
        {
            var entry = GetEntry(key);
            if (entry == null) m_TableData.Add(entry = new StringTableEntry { Key = key });
            entry.Value = localized;
            return entry;
        }

        public StringTableEntry GetEntry(string key) => m_TableData.Find(e => e.Key == key);

        private void OnEnable() => Live.Add(this);
        private void OnDisable() => Live.Remove(this);
    }
}
