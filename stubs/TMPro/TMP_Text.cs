// Stand-in for TMPro TMP_Text, TextMeshProUGUI and TextMeshPro (TextMesh Pro package, not available here): rich text parsed and laid out with a plain per-character estimate, nothing drawn.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public struct TMP_CharacterInfo
    {
        public char character;
        public int index;
        public int lineNumber;
        public bool isVisible;
        public Vector3 bottomLeft;
        public Vector3 topRight;
    }

    public struct TMP_LineInfo
    {
        public int characterCount;
        public int firstCharacterIndex;
        public int lastCharacterIndex;
    }

    public struct TMP_LinkInfo
    {
        public TMP_Text textComponent;
        public int linkTextfirstCharacterIndex;
        public int linkTextLength;
        internal string id;

        public string GetLink() => id;
    }

    public class TMP_TextInfo
    {
        public TMP_Text textComponent;
        public int characterCount;
        public int lineCount;
        public int linkCount;
        public TMP_CharacterInfo[] characterInfo = new TMP_CharacterInfo[0];
        public TMP_LineInfo[] lineInfo = new TMP_LineInfo[0];
        public TMP_LinkInfo[] linkInfo = new TMP_LinkInfo[0];
    }

    public abstract class TMP_Text : MaskableGraphic, ILayoutElement
    {
        private const float AdvancePerSize = 0.5f;
        private const float LineHeightPerSize = 1.2f;

        /// <summary>
        /// &lt;noparse&gt; is not in this set, so here it shows as plain text and any tags inside
        /// it are still parsed, whereas TextMesh Pro shows the tags it encloses literally.
        /// </summary>
        private static readonly HashSet<string> Tags = new HashSet<string>
        {
            "b", "i", "u", "s", "color", "size", "link", "style", "sprite", "br", "alpha", "mark", "font", "align", "voffset",
            "nobr", "lowercase", "uppercase", "allcaps", "smallcaps", "sup", "sub", "line-height", "indent", "margin", "cspace",
            "mspace", "pos", "space", "width", "rotate", "material", "gradient", "font-weight", "line-indent", "page",
        };

        [SerializeField] protected string m_text = "";
        [SerializeField] protected float m_fontSize = 36f;
        private TMP_TextInfo _textInfo;
        private bool _overflowing;
        private Vector2 _laidOutSize;

        public virtual string text { get => m_text; set { m_text = value ?? ""; _textInfo = null; } }
        public float fontSize { get => m_fontSize; set { m_fontSize = value; _textInfo = null; } }
        /// <summary>
        /// Both values are only stored and never change isVisible or layout here, whereas TextMesh
        /// Pro hides the characters outside the range they set.
        /// </summary>
        public int maxVisibleCharacters { get; set; } = 99999;
        public int firstVisibleCharacter { get; set; }
        /// <summary>
        /// Reading this lays the text out again whenever the text, font size or rect size changed
        /// since the last layout; TextMesh Pro instead returns the info from the last mesh update
        /// and needs ForceMeshUpdate to refresh it.
        /// </summary>
        public TMP_TextInfo textInfo { get { Generate(false); return _textInfo; } }
        public bool isTextOverflowing { get { Generate(false); return _overflowing; } }

        public float minWidth => 0f;
        public float minHeight => 0f;
        // The widest line when lines break only at line feeds.
        public float preferredWidth
        {
            get
            {
                var chars = Parse(m_text, null);
                int longest = 0, run = 0;
                foreach (var c in chars)
                {
                    run = c.character == '\n' ? 0 : run + 1;
                    longest = Mathf.Max(longest, run);
                }
                return longest * m_fontSize * AdvancePerSize;
            }
        }
        public float preferredHeight => textInfo.lineCount * m_fontSize * LineHeightPerSize;

        public void SetText(string sourceText) => text = sourceText;

        /// <summary>
        /// Both arguments are ignored and only the layout info is rebuilt, since nothing is drawn;
        /// TextMesh Pro also regenerates the mesh.
        /// </summary>
        public void ForceMeshUpdate(bool ignoreActiveState = false, bool forceTextReparsing = false) => Generate(true);

        // Parses the rich text and lays the characters out from the rect's top-left corner, wrapping words at its width.
        private void Generate(bool force)
        {
            var rt = rectTransform;
            var rect = rt != null ? rt.rect : new Rect(0f, 0f, 0f, 0f);
            if (!force && _textInfo != null && _laidOutSize == rect.size)
            {
                return;
            }
            _laidOutSize = rect.size;
            var info = new TMP_TextInfo { textComponent = this };
            var links = new List<TMP_LinkInfo>();
            var chars = Parse(m_text, links);
            float advance = m_fontSize * AdvancePerSize, lineHeight = m_fontSize * LineHeightPerSize;
            // Wrapping always applies at the rect's width, and only a zero or negative width turns
            // it off, whereas TextMesh Pro wraps only when word wrapping is enabled on the
            // component.
            int perLine = rect.width > 0f ? Mathf.Max(1, Mathf.FloorToInt(rect.width / advance + 0.001f)) : int.MaxValue;
            var lines = new List<TMP_LineInfo>();
            int lineStart = 0, lastSpace = -1;
            for (int i = 0; i < chars.Count; i++)
            {
                char c = chars[i].character;
                if (c == '\n')
                {
                    lines.Add(Line(lineStart, i));
                    lineStart = i + 1;
                    lastSpace = -1;
                    continue;
                }
                if (i - lineStart >= perLine && !char.IsWhiteSpace(c))
                {
                    int breakAt = lastSpace >= lineStart ? lastSpace + 1 : i;
                    lines.Add(Line(lineStart, breakAt - 1));
                    lineStart = breakAt;
                    lastSpace = -1;
                }
                if (char.IsWhiteSpace(c))
                {
                    lastSpace = i;
                }
            }
            if (lineStart < chars.Count)
            {
                lines.Add(Line(lineStart, chars.Count - 1));
            }
            for (int l = 0; l < lines.Count; l++)
            {
                for (int i = lines[l].firstCharacterIndex; i <= lines[l].lastCharacterIndex; i++)
                {
                    var ci = chars[i];
                    float x = rect.xMin + (i - lines[l].firstCharacterIndex) * advance, top = rect.yMax - l * lineHeight;
                    ci.lineNumber = l;
                    ci.isVisible = !char.IsWhiteSpace(ci.character);
                    ci.bottomLeft = new Vector3(x, top - lineHeight, 0f);
                    ci.topRight = new Vector3(x + advance, top, 0f);
                    chars[i] = ci;
                }
            }
            info.characterInfo = chars.ToArray();
            info.characterCount = chars.Count;
            info.lineInfo = lines.ToArray();
            info.lineCount = lines.Count;
            for (int i = 0; i < links.Count; i++)
            {
                var link = links[i];
                link.textComponent = this;
                links[i] = link;
            }
            info.linkInfo = links.ToArray();
            info.linkCount = links.Count;
            _textInfo = info;
            _overflowing = rect.height > 0f && lines.Count * lineHeight > rect.height + 0.001f;
        }

        private static TMP_LineInfo Line(int first, int last) => new TMP_LineInfo { firstCharacterIndex = first, lastCharacterIndex = last, characterCount = last - first + 1 };

        // The characters that show, each with its index in the source; tags are dropped, <br> is a line feed, a sprite one character.
        private static List<TMP_CharacterInfo> Parse(string source, List<TMP_LinkInfo> links)
        {
            var chars = new List<TMP_CharacterInfo>();
            int openLink = -1;
            for (int i = 0; i < source.Length; i++)
            {
                if (source[i] == '<')
                {
                    int end = source.IndexOf('>', i + 1);
                    if (end > i)
                    {
                        string tag = source.Substring(i + 1, end - i - 1);
                        bool closing = tag.StartsWith("/");
                        string body = closing ? tag.Substring(1) : tag;
                        int nameEnd = body.IndexOfAny(new[] { '=', ' ' });
                        string name = (nameEnd < 0 ? body : body.Substring(0, nameEnd)).ToLowerInvariant();
                        if (Tags.Contains(name) || (name.StartsWith("#") && !closing))
                        {
                            if (name == "br" || name == "sprite")
                            {
                                chars.Add(new TMP_CharacterInfo { character = name == "br" ? '\n' : '\uFFFC', index = i });
                            }
                            else if (name == "link" && links != null)
                            {
                                if (closing && openLink >= 0)
                                {
                                    var link = links[openLink];
                                    link.linkTextLength = chars.Count - link.linkTextfirstCharacterIndex;
                                    links[openLink] = link;
                                    openLink = -1;
                                }
                                else if (!closing)
                                {
                                    string id = nameEnd < 0 ? "" : body.Substring(nameEnd + 1).Trim().Trim('"', '\'');
                                    links.Add(new TMP_LinkInfo { id = id, linkTextfirstCharacterIndex = chars.Count });
                                    openLink = links.Count - 1;
                                }
                            }
                            i = end;
                            continue;
                        }
                    }
                }
                chars.Add(new TMP_CharacterInfo { character = source[i], index = i });
            }
            if (openLink >= 0)
            {
                var link = links[openLink];
                link.linkTextLength = chars.Count - link.linkTextfirstCharacterIndex;
                links[openLink] = link;
            }
            return chars;
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TextMeshPro : TMP_Text
    {
    }

    public static class TMP_TextUtilities
    {
        // The index of the link whose characters hold the point (screen space; a null camera means an overlay canvas), or -1.
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera)
        {
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(text.rectTransform, position, camera, out var local))
            {
                return -1;
            }
            var info = text.textInfo;
            for (int l = 0; l < info.linkCount; l++)
            {
                var link = info.linkInfo[l];
                for (int i = link.linkTextfirstCharacterIndex; i < link.linkTextfirstCharacterIndex + link.linkTextLength; i++)
                {
                    var c = info.characterInfo[i];
                    if (local.x >= c.bottomLeft.x && local.x <= c.topRight.x && local.y >= c.bottomLeft.y && local.y <= c.topRight.y)
                    {
                        return l;
                    }
                }
            }
            return -1;
        }
    }
}
