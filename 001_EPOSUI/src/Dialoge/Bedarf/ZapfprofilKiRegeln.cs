using System.Globalization;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Absagen, mit denen die Masken des Zapfprofils einen Schritt der KI ablehnen: ein gesperrtes
/// Feld, ein Feld, das erst nach einem Knopf bearbeitbar ist, und ein Wert außerhalb seines
/// Bereichs. Ohne Einwand ist das Ergebnis null.
/// </summary>
public static class ZapfprofilKiRegeln
{
    /// <summary>Das Feld ist gesperrt und nimmt keinen Wert an.</summary>
    public static string Gesperrt(string feld) =>
        string.Format(CultureInfo.CurrentCulture, R.KI_DLG_ZPG_GESPERRT, feld ?? "");

    /// <summary>Das Feld wird erst bearbeitbar, nachdem der Knopf betätigt ist.</summary>
    /// <summary>Die angesprochene Zeile gibt es nicht (mehr).</summary>
    public static string ZeileFehlt => R.KI_DLG_ZPG_ZEILE_FEHLT;

    public static string NurMit(string feld, string knopf) =>
        string.Format(CultureInfo.CurrentCulture, R.KI_DLG_ZPG_NUR_MIT, feld ?? "", knopf ?? "");

    /// <summary>
    /// Prüft einen Wert auf seinen Bereich <paramref name="min"/> bis <paramref name="max"/>
    /// (beide einschließlich, eine fehlende Grenze gilt als offen). Ein leerer Wert bleibt ohne
    /// Einwand; ein Wert, der keine endliche Zahl ist, wird stets abgelehnt.
    /// </summary>
    public static string? Bereich(string feld, double? wert, double? min, double? max = null)
    {
        if (wert is not double w)
            return null;
        bool gueltig = !double.IsNaN(w) && !double.IsInfinity(w)
            && (min is not double untergrenze || w >= untergrenze)
            && (max is not double obergrenze || w <= obergrenze);
        if (gueltig)
            return null;

        var k = CultureInfo.CurrentCulture;
        return (min, max) switch
        {
            (double unten, double oben) => string.Format(k, R.KI_FELD_BEREICH_VON_BIS, feld, unten, oben),
            (double unten, null) => string.Format(k, R.KI_FELD_BEREICH_AB, feld, unten),
            (null, double oben) => string.Format(k, R.KI_FELD_BEREICH_BIS, feld, oben),
            _ => string.Format(k, R.KI_FELD_BEREICH, feld),
        };
    }
}
