using System.Globalization;
using System.Text;
using System.Xml;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Schreibregeln der gbXML-Ausgabe für Texte und Zahlen, die die Schreiber der Zeitpläne und
/// der Restdaten teilen.
/// </summary>
internal static class GbxmlSchreiber
{
    /// <summary>
    /// Der Text ohne die Zeichen, die XML 1.0 nicht tragen kann (Steuerzeichen außer Tabulator und
    /// Zeilenende, einzelne Ersatzzeichen-Hälften, U+FFFE/U+FFFF); ein gültiges Ersatzzeichenpaar bleibt.
    /// </summary>
    internal static string Klartext(string text)
    {
        if (string.IsNullOrEmpty(text)) return text ?? "";
        var sb = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (char.IsHighSurrogate(c) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
            {
                sb.Append(c).Append(text[++i]);
                continue;
            }
            if (XmlConvert.IsXmlChar(c)) sb.Append(c);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Die Zahl kulturunabhängig mit höchstens sechs Nachkommastellen, ohne Tausendertrennung; −0
    /// wird 0.
    /// </summary>
    internal static string Zahl(double wert)
    {
        string text = wert.ToString("0.######", CultureInfo.InvariantCulture);
        return text == "-0" ? "0" : text;
    }
}
