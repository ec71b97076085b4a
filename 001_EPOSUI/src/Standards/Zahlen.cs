using System.Globalization;

namespace EPOS.UI.Standards;

/// <summary>
/// Zahlen in Eingabefeldern: wie sie angezeigt und wie eingegebene Texte gelesen werden. Die
/// Anzeige folgt der eingestellten Kultur ohne Tausendertrennung, damit sie sich unverändert
/// wieder lesen lässt; beim Lesen gilt auch der Punkt als Dezimalzeichen.
/// </summary>
public static class Zahlen
{
    /// <summary>So viele Nachkommastellen zeigt ein Feld ohne eigene Angabe höchstens.</summary>
    private const string OHNE_STELLEN = "0.##########";

    /// <summary>
    /// Der Text zu einem Wert: mit festen Nachkommastellen, sonst so viele, wie der Wert hat;
    /// leer ohne Wert oder für einen Wert, der keine Zahl ist.
    /// </summary>
    public static string Anzeigetext(double? wert, int? nachkommastellen = null)
    {
        if (wert is not double w || !double.IsFinite(w)) return "";
        var stellen = nachkommastellen is int s ? Math.Clamp(s, 0, 15) : 10;
        var gerundet = Math.Round(w, stellen, MidpointRounding.AwayFromZero);
        // A value that rounds to zero is shown as 0, never as -0.
        if (gerundet == 0) gerundet = 0;
        return gerundet.ToString(nachkommastellen is null ? OHNE_STELLEN : "F" + stellen.ToString(CultureInfo.InvariantCulture),
            CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Liest eine Dezimalzahl in der eingestellten Kultur oder mit Punkt als Dezimalzeichen;
    /// Tausendertrennung, leerer Text und Unendlich gelten nicht.
    /// </summary>
    public static bool ZahlParsen(string? text, out double zahl)
    {
        zahl = 0;
        var t = (text ?? "").Trim();
        if (t.Length == 0) return false;
        if ((double.TryParse(t, NumberStyles.Float, CultureInfo.CurrentCulture, out var z)
             || double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out z))
            && double.IsFinite(z))
        {
            zahl = z;
            return true;
        }
        return false;
    }

    /// <summary>Liest eine ganze Zahl; ohne Nachkommateil, ohne Tausendertrennung.</summary>
    public static bool GanzzahlParsen(string? text, out int zahl)
    {
        zahl = 0;
        var t = (text ?? "").Trim();
        return t.Length > 0
            && (int.TryParse(t, NumberStyles.Integer, CultureInfo.CurrentCulture, out zahl)
                || int.TryParse(t, NumberStyles.Integer, CultureInfo.InvariantCulture, out zahl));
    }

    /// <summary>
    /// Die Meldung zu einer abgewiesenen Eingabe eines Zahlenfelds: der Text ist keine (ganze)
    /// Zahl oder liegt außerhalb der Grenzen, die das Feld nennt.
    /// </summary>
    public static string Abweisung(string? text, double? min, double? max, bool ganzzahlig)
    {
        var art = ganzzahlig ? "ganze Zahl" : "Zahl";
        var grenzen = (min, max) switch
        {
            (double a, double b) => " von " + Anzeigetext(a) + " bis " + Anzeigetext(b),
            (double a, null) => " ab " + Anzeigetext(a),
            (null, double b) => " bis " + Anzeigetext(b),
            _ => ""
        };
        return "„" + (text ?? "").Trim() + "“ gilt nicht: bitte eine " + art + grenzen + " eingeben.";
    }

    /// <summary>Eine Leistung in ganzen Watt mit Einheit; „–“ ohne Wert.</summary>
    public static string Watt(double? wert)
        => wert is double w && double.IsFinite(w)
            ? Math.Round(w, MidpointRounding.AwayFromZero).ToString("N0", CultureInfo.CurrentCulture) + " W"
            : "–";
}
