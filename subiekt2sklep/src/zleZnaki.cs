using System.Text;
using System.Xml;

namespace subiekt2sklep
{
    /// <summary>
    /// Usuwa z tekstu znaki niedozwolone w XML (np. znaki sterujące), zanim trafi do komórki arkusza.
    /// </summary>
    internal static class zleZnaki
    {
        public static string XmlString(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            var sb = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (XmlConvert.IsXmlChar(c))
                    sb.Append(c);
                else if (i + 1 < text.Length && XmlConvert.IsXmlSurrogatePair(text[i + 1], c))
                {
                    sb.Append(c).Append(text[i + 1]);
                    i++;
                }
            }
            return sb.ToString();
        }
    }
}
