// Stand-in for UnityEngine.Localization (Localization package, not available here): the selected locale (English by default), the available locales, and string tables (none ship, so lookups find none).
using System;
using System.Collections.Generic;
using System.Globalization;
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
        public CultureInfo CultureInfo
        {
            get
            {
                try
                {
                    return string.IsNullOrEmpty(Code) ? null : CultureInfo.GetCultureInfo(Code);
                }
                catch (CultureNotFoundException)
                {
                    return null;
                }
            }
        }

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

        public LocaleIdentifier Identifier { get => m_Identifier; set => m_Identifier = value; }
        public string LocaleName { get => m_LocaleName; set => m_LocaleName = value; }

        public static Locale CreateLocale(string code)
        {
            var locale = CreateInstance<Locale>();
            locale.Identifier = code;
            var culture = locale.Identifier.CultureInfo;
            locale.LocaleName = culture != null ? culture.EnglishName : code;
            locale.name = locale.LocaleName;
            return locale;
        }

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
        // The live table of that collection for the selected locale, or null.
        public StringTable GetTable(string tableReference)
        {
            var code = LocalizationSettings.SelectedLocale.Identifier;
            return StringTable.Live.Find(t => t != null && t.TableCollectionName == tableReference && t.LocaleIdentifier == code);
        }
    }

    public static class LocalizationSettings
    {
        public static LocalizedStringDatabase StringDatabase { get; } = new LocalizedStringDatabase();

        private static LocalesProvider _available;
        private static Locale _selected;

        public static event Action<Locale> SelectedLocaleChanged;

        // The project's locales: English only, as there are no string tables here; a test may add more.
        public static LocalesProvider AvailableLocales
        {
            get
            {
                if (_available == null || _available.Locales.Exists(l => l == null))
                {
                    _available = new LocalesProvider();
                    _available.Locales.Add(Locale.CreateLocale("en"));
                }
                return _available;
            }
        }

        public static Locale SelectedLocale
        {
            get
            {
                if (_selected == null)
                {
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
    public class StringTableEntry
    {
        public string Key { get; internal set; }
        public string Value { get; set; }
        public string LocalizedValue => Value;
    }

    // A table takes part in lookups while it is alive.
    public class StringTable : ScriptableObject
    {
        internal static readonly List<StringTable> Live = new List<StringTable>();
        private readonly Dictionary<string, StringTableEntry> _entries = new Dictionary<string, StringTableEntry>();

        public string TableCollectionName { get; set; }
        public LocaleIdentifier LocaleIdentifier { get; set; }

        public StringTableEntry AddEntry(string key, string localized)
        {
            var entry = new StringTableEntry { Key = key, Value = localized };
            _entries[key] = entry;
            return entry;
        }

        public StringTableEntry GetEntry(string key) => key != null && _entries.TryGetValue(key, out var entry) ? entry : null;

        private void OnEnable() => Live.Add(this);
        private void OnDisable() => Live.Remove(this);
    }
}
