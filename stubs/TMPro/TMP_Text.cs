// Stand-in for TextMesh Pro's text classes (TMP_Text, TextMeshProUGUI, TMP_FontAsset, FontStyles, TMP_TextInfo, TMP_LinkInfo; TextMesh Pro is not available here): text state and a plain monospace layout.
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    [System.Flags]
    public enum FontStyles { Normal = 0, Underline = 4, Strikethrough = 64 }

    public class TMP_FontAsset : ScriptableObject { }

    // ClickableText keeps one as a field; src reads none of its members.
    public struct TMP_LinkInfo { }

    public class TMP_TextInfo
    {
        public int lineCount;
    }

    public abstract class TMP_Text : MaskableGraphic
    {
        // Layout metrics of the stand-in's monospace font, in multiples of fontSize.
        internal const float CharAdvance = 0.5f;

        internal static readonly Regex RichTextTag = new Regex(@"</?[A-Za-z#][^<>]*>");

        [SerializeField] string m_text = "";
        [SerializeField] float m_fontSize = 36;
        [SerializeField] FontStyles m_fontStyle = FontStyles.Normal;
        [SerializeField] TMP_FontAsset m_fontAsset;
        [System.NonSerialized] TMP_TextInfo m_textInfo;

        public string text
        {
            get => m_text;
            set => m_text = value ?? "";
        }

        public float fontSize { get => m_fontSize; set => m_fontSize = value; }
        public FontStyles fontStyle { get => m_fontStyle; set => m_fontStyle = value; }
        public TMP_FontAsset font { get => m_fontAsset; set => m_fontAsset = value; }

        public float alpha
        {
            get => color.a;
            set { Color c = color; color = new Color(c.r, c.g, c.b, value); }
        }

        // Always up to date: every read lays the current text out again in the current rect.
        public TMP_TextInfo textInfo
        {
            get { ForceMeshUpdate(); return m_textInfo; }
        }

        public void ForceMeshUpdate()
        {
            if (m_textInfo == null) m_textInfo = new TMP_TextInfo();
            RectTransform rt = GetComponent<RectTransform>();
            float width = rt != null ? rt.rect.width : 0;
            m_textInfo.lineCount = CountLines(RichTextTag.Replace(m_text, "").Replace("\r", ""), width, m_fontSize * CharAdvance);
        }

        // Each character is `advance` wide; lines break on '\n' and, when width > 0, greedily at
        // the last space before the rect's width (a word longer than a line is split). A line with
        // no characters after a final '\n' is not counted; empty text has no lines.
        static int CountLines(string s, float width, float advance)
        {
            if (s.Length == 0) return 0;
            int perLine = width > 0 && advance > 0 ? Mathf.Max(1, Mathf.FloorToInt(width / advance + 1e-4f)) : int.MaxValue;
            string[] paragraphs = s.Split('\n');
            int lines = 0;
            for (int p = 0; p < paragraphs.Length; p++)
            {
                if (p == paragraphs.Length - 1 && paragraphs[p].Length == 0 && p > 0) break;
                lines++;
                int used = 0;
                foreach (string word in paragraphs[p].Split(' '))
                {
                    if (word.Length == 0 && used > 0) { used = Mathf.Min(used + 1, perLine); continue; } // extra spaces hang at the line end
                    int need = used > 0 ? used + 1 + word.Length : word.Length;
                    if (need <= perLine) { used = need; continue; }
                    if (used > 0) { lines++; used = 0; }
                    int len = word.Length;
                    while (len > perLine) { lines++; len -= perLine; }
                    used = len;
                }
            }
            return lines;
        }
    }

    // Its preferred height is what a ContentSizeFitter (UnityEngine.UI) fits the rect to: the wrapped
    // line count times fontSize * LineSpacing.
    public class TextMeshProUGUI : TMP_Text, ILayoutElement
    {
        internal const float LineSpacing = 1.2f;

        public float preferredHeight => textInfo.lineCount * fontSize * LineSpacing;
    }
}
