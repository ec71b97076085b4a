using System.Globalization;
using System.Text;

namespace WindowsFormsApplication1;

/// <summary>
/// Gemeinsame Lesehilfen der Importe von Kältemaschinen- und Wärmepumpendaten aus Textdateien:
/// das Trennzeichen der Datei, die Form der Schlüssel und die Zahlen mit Dezimalpunkt oder -komma.
/// </summary>
public static class KaeltemaschineCsvLeser
{
    /// <summary>
    /// Das Trennzeichen der Datei aus ihren Zeilen ohne Leer- und Kommentarzeilen: das Semikolon,
    /// wenn eine Zeile es führt, sonst der Tabulator, sonst das Komma.
    /// </summary>
    public static char TrennzeichenErkennen(IEnumerable<string> zeilen)
    {
        bool tab = false;
        foreach (string zeile in zeilen ?? Array.Empty<string>())
        {
            string t = (zeile ?? "").Trim();
            if (t.Length == 0 || t.StartsWith("#", StringComparison.Ordinal)) continue;
            if (t.Contains(';')) return ';';
            tab |= t.Contains('\t');
        }
        return tab ? '\t' : ',';
    }

    /// <summary>
    /// Ein Schlüssel oder Kennwort in seiner festen Form: ohne Rand, in Großbuchstaben, Umlaute
    /// ausgeschrieben, Leerzeichen und Bindestriche als Unterstrich; leer bleibt leer.
    /// </summary>
    public static string Schluessel(string wert)
    {
        var text = new StringBuilder();
        foreach (char z in (wert ?? "").Trim().Trim('"').Trim().ToUpperInvariant())
        {
            switch (z)
            {
                case 'Ä': text.Append("AE"); break;
                case 'Ö': text.Append("OE"); break;
                case 'Ü': text.Append("UE"); break;
                case 'ß': case 'ẞ': text.Append("SS"); break;
                case ' ': case '-': case '\t': text.Append('_'); break;
                default: text.Append(z); break;
            }
        }
        return text.ToString();
    }

    /// <summary>
    /// Eine Zahl der Datei; <c>null</c> für einen leeren, nicht lesbaren oder nicht endlichen Wert.
    /// Ist das Komma nicht das Trennzeichen, gilt es als Dezimalkomma.
    /// </summary>
    public static double? Zahl(string wert, char trenn)
    {
        string t = (wert ?? "").Trim().Trim('"').Trim();
        if (t.Length == 0) return null;
        if (trenn != ',') t = t.Replace(',', '.');
        return double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out double z) && double.IsFinite(z)
            ? z : null;
    }
}
