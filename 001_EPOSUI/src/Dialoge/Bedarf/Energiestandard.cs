using System.Text.RegularExpressions;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Schreibweise der Energiestandards zum Lesen: Die Kennungen der Referenzgebäude
/// (GEG, GEG2020, ENEV2014 …, auch mit Leer- oder Trennzeichen) werden zu „GEG 2020“ bzw. „EnEV 2014“.
/// </summary>
public static partial class Energiestandard
{
    private static readonly Regex KENNUNG = new(@"^(GEG|ENEV)[\s\-_]*(\d{4})?$",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

    /// <summary>
    /// Das Wort zur Kennung eines Energiestandards; eine Kennung, die kein GEG- oder EnEV-Stand ist,
    /// bleibt, wie sie ist (ohne Ränder).
    /// </summary>
    public static string Text(string? kennung)
    {
        string s = (kennung ?? "").Trim();
        var m = KENNUNG.Match(s);
        if (!m.Success) return s;
        string name = m.Groups[1].Value.Equals("ENEV", StringComparison.OrdinalIgnoreCase) ? "EnEV" : "GEG";
        return m.Groups[2].Success ? name + " " + m.Groups[2].Value : name;
    }
}
