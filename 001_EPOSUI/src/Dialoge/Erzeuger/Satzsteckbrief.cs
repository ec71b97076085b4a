/*
 * Turns a record's field values, or failing those a detail object, into an ordered list of label,
 * value and unit rows for display. SatzsteckbriefTexte supplies the captions, each looked up in
 * the resource manager with a built-in fallback. Zeilen walks the selection list and builds each
 * matched field's row through Zeile, whose labels go through Beschriftung; extra rows and then two
 * cost rows are appended last.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Beschriftungen des Satzsteckbriefs.
/// </summary>
public class SatzsteckbriefTexte
{
    /// <summary>
    /// Eine Textmarke; gibt's die Sprachmarke nicht, bleibt der Rückgriff.
    /// </summary>
    protected static string T(string schluessel, string rueckfall)
    {
        string? text = null;
        // Any exception from the resource lookup is swallowed, so a failing lookup falls back just
        // like a missing or empty text.
        try { text = WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(schluessel); } catch { }
        return !string.IsNullOrEmpty(text) ? text : rueckfall;
    }

    /// <summary>
    /// Each initializer runs T when an instance is created, and callers may overwrite any caption
    /// afterwards.
    /// </summary>
    public string GruppeGeraet { get; set; } = T("WPA_GRP_GERAET", "Gewähltes Gerät");
    public string GruppeProjekt { get; set; } = T("SST_GRP_PROJEKT", "Anlage im Projekt");
    public string LabelName { get; set; } = T("KBROW_LBL_NAME", "Name:");
    public string LabelVorlauf { get; set; } = T("KBROW_LBL_VORLAUF", "Vorlauf:");
    public string LabelRuecklauf { get; set; } = T("KBROW_LBL_RUECKLAUF", "Rücklauf:");
    public string LabelInvest { get; set; } = T("WPA_STB_INVEST", "Invest");
    public string LabelBetrieb { get; set; } = T("WPA_STB_BETRIEB", "Betrieb");
    public string Ja { get; set; } = T("PVW_JA", "Ja");
    public string Nein { get; set; } = T("PVW_NEIN", "Nein");
    public string EinheitEuro { get; set; } = "€";
    public string EinheitGrad { get; set; } = "°C";
    public string EinheitEuroJahr { get; set; } = "€/a";
}

/// <summary>
/// Den Satzsteckbrief auswerten — zeilenweise Beschriftungen und Werte.
/// </summary>
public static class Satzsteckbrief
{
    /// <summary>
    /// The investment row carries this identification; when costs are passed, the selected field
    /// with it is skipped and the cost row takes its place at the end.
    /// </summary>
    public const string KENNUNG_INVEST = "invest";
    public const string KENNUNG_NAME = "name";
    /// <summary>Höchstens so viele Detailzeilen, wenn keine Felder vorliegen.</summary>
    public const int HOECHSTE_DETAILZEILEN = 12;

    /// <summary>
    /// Die Zeilen des Steckbriefs: mit Feldern die gewählten Merkmale in der Abfolge von <paramref name="auswahl"/>,
    /// sonst Name und Details aus <paramref name="detail"/>; danach Zusatzzeilen und Kosten.
    /// </summary>
    public static IReadOnlyList<Steckbriefzeile> Zeilen(
        IReadOnlyList<BrowserFeldwert>? felder, ErzeugerDetail? detail,
        IReadOnlyList<(string Schluessel, string Kennung)> auswahl,
        SatzsteckbriefTexte texte,
        (double Investkosten, double Betriebskosten)? kosten = null,
        IEnumerable<Steckbriefzeile>? zusatz = null)
    {
        var zeilen = new List<Steckbriefzeile>();
        // A null list and an empty list both take the detail branch.
        if (felder is { Count: > 0 })
        {
            // The selection's order sets the row order; a key with no matching field adds no row
            // unless it is the name and a detail exists.
            for (var hm = 0; hm < auswahl.Count; hm++)
            {
                var (schluessel, kennung) = auswahl[hm];
                // Mit Kosten steht die Investzeile unten.
                if (kosten != null && kennung == KENNUNG_INVEST) continue;
                // Keys match without regard to case, and with duplicate keys the first field wins.
                var feld = felder.FirstOrDefault(x => string.Equals(x.Schluessel, schluessel, StringComparison.OrdinalIgnoreCase));
                if (feld != null) zeilen.Add(Zeile(feld, kennung, texte));
                else if (kennung == KENNUNG_NAME && detail != null)
                    zeilen.Add(new Steckbriefzeile(Beschriftung(texte.LabelName), detail.Bezeichner, "", "", KENNUNG_NAME));
            }
        }
        else if (detail != null)
        {
            zeilen.Add(new Steckbriefzeile(Beschriftung(texte.LabelName), detail.Bezeichner, "", "", KENNUNG_NAME));
            // With 20 detail fields this yields the name row plus 12 detail rows, 13 in all.
            foreach (var (beschriftung, wert) in detail.Felder.Take(HOECHSTE_DETAILZEILEN))
                zeilen.Add(new Steckbriefzeile(Beschriftung(beschriftung), wert, "", "", ""));
        }
        // Extra rows come after the selected rows but before the cost rows.
        if (zusatz != null) zeilen.AddRange(zusatz);
        if (kosten is { } kv)
        {
            var kk = CultureInfo.CurrentCulture;
            // "N0" rounds to whole numbers with group separators of the current culture, so
            // 12345.6 shows as "12,346" under en-US.
            zeilen.Add(new Steckbriefzeile(texte.LabelInvest, kv.Investkosten.ToString("N0", kk), texte.EinheitEuro, "", KENNUNG_INVEST));
            zeilen.Add(new Steckbriefzeile(texte.LabelBetrieb, kv.Betriebskosten.ToString("N0", kk), texte.EinheitEuroJahr, "", "betrieb"));
        }
        return zeilen;
    }

    /// <summary>
    /// Eine Steckbriefzeile aus einem Feldwert.
    /// </summary>
    public static Steckbriefzeile Zeile(BrowserFeldwert f, string kennung, SatzsteckbriefTexte texte)
    {
        string wert;
        switch (f.Art)
        {
            case BrowserFeldArt.Schalter: wert = f.Schalterwert ? texte.Ja : texte.Nein; break;
            // If the text does not parse as a number, the raw text is shown unchanged.
            case BrowserFeldArt.Zahl: wert = Zahlen.ZahlParsen(f.Wert, out var z) ? Zahlen.Anzeigetext(z) : f.Wert; break;
            case BrowserFeldArt.Ganzzahl: wert = Zahlen.GanzzahlParsen(f.Wert, out var gz) ? Zahlen.Anzeigetext(gz) : f.Wert; break;
            default: wert = f.Anzeigetext; break;
        }
        // The unit appears only beside a non-blank value, and a null unit becomes an empty string.
        return new Steckbriefzeile(Beschriftung(f.Bezeichnung), wert,
            string.IsNullOrWhiteSpace(wert) ? "" : f.Einheit ?? "", "", kennung);
    }

    /// <summary>
    /// Die Beschriftung ohne Leerraum und abschließenden Doppelpunkt.
    /// </summary>
    public static string Beschriftung(string? text) =>
        (text ?? "").Trim().TrimEnd(':').TrimEnd();
}
