using System;
using System.Collections;
using System.Globalization;
using System.Text;
using UnityEngine.Localization.Settings;

/// <summary>
/// Translated text by table and key, for the selected locale. The English passed in is the fallback
/// when the table has no entry, and templates fill {0}-style placeholders, including the list form
/// {0:list:{}|, } described in UiTemplates.
/// </summary>
public static class LocalizedContent
{
    public static string Get(string table, string key, string fallback)
    {
        var text = LocalizationSettings.StringDatabase.GetTable(table)?.GetEntry(key)?.LocalizedValue;
        return string.IsNullOrEmpty(text) ? fallback : text;
    }

    public static string Format(UiTemplate template, params object[] args) =>
        Format(UiTemplates.Table, template.key, template.english, args);

    public static string Format(string table, string key, string fallback, params object[] args) =>
        Fill(Get(table, key, fallback), args);

    public static string ToLocalized(this ColorType color) => Get("Content", "ColorType/" + color, color.ToString());

    /// <summary>
    /// A placeholder whose index has no argument is left as written; "{{" and "}}" give single
    /// braces.
    /// </summary>
    private static string Fill(string text, object[] args)
    {
        if (string.IsNullOrEmpty(text) || text.IndexOf('{') < 0 && text.IndexOf('}') < 0) return text;
        var sb = new StringBuilder(text.Length);
        for (var i = 0; i < text.Length; i++)
        {
            var c = text[i];
            if ((c == '{' || c == '}') && i + 1 < text.Length && text[i + 1] == c)
            {
                sb.Append(c);
                i++;
                continue;
            }
            if (c != '{')
            {
                sb.Append(c);
                continue;
            }
            // The placeholder runs to its matching brace, so a list template's inner "{}" stays
            // inside it.
            var end = i + 1;
            for (var depth = 1; end < text.Length; end++)
            {
                if (text[end] == '{') depth++;
                else if (text[end] == '}' && --depth == 0) break;
            }
            var body = text.Substring(i + 1, Math.Max(0, end - i - 1));
            var colon = body.IndexOf(':');
            if (end >= text.Length || !int.TryParse(colon < 0 ? body : body.Substring(0, colon), out var index) ||
                args == null || index < 0 || index >= args.Length)
            {
                sb.Append(text, i, Math.Min(end, text.Length - 1) - i + 1);
            }
            else
            {
                sb.Append(FormatValue(args[index], colon < 0 ? null : body.Substring(colon + 1)));
            }
            i = end;
        }
        return sb.ToString();
    }

    private static string FormatValue(object value, string format)
    {
        var culture = CultureInfo.CurrentCulture;
        if (format != null && format.StartsWith("list:", StringComparison.Ordinal) && value is IEnumerable items && !(value is string))
        {
            var spec = format.Substring(5);
            var bar = spec.LastIndexOf('|');
            var item = bar < 0 ? spec : spec.Substring(0, spec.IndexOf('|'));
            var separator = bar < 0 ? "" : spec.Substring(bar + 1);
            var sb = new StringBuilder();
            var first = true;
            foreach (var entry in items)
            {
                if (!first) sb.Append(separator);
                first = false;
                sb.Append(item.Replace("{}", Convert.ToString(entry, culture)));
            }
            return sb.ToString();
        }
        return format != null && value is IFormattable formattable ? formattable.ToString(format, culture) : Convert.ToString(value, culture);
    }
}
