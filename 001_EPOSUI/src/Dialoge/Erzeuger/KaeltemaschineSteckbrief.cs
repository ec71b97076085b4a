/*
 * Turns a chiller's device values, optional plant data and an optional cost pair into ordered
 * label, value and unit rows for a profile display. Without device values the result is empty.
 * Plant data only changes the flow temperature row, and the cost pair only adds one last row.
 */
using EPOS.UI.Bausteine;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Steckbriefzeilen einer Kältemaschine — Bezeichnung, Hersteller,
/// Geräte- und Rückkühlart, Nennleistung, EER samt Saisonkennzahl,
/// Kältemittel, Mindestteillast, Regelung, Vorlauf, Gerätekosten und,
/// falls übergeben, Invest- und Betriebskosten.
/// </summary>
public static class KaeltemaschineSteckbrief
{
    /// <summary>Die Zeilen — leer bei fehlendem Gerät.</summary>
    public static IReadOnlyList<Steckbriefzeile> Zeilen(
        KaeltemaschineGeraetwerte? g, KaeltemaschineAnlageDaten? anlage,
        (double investKosten, double betriebsKosten)? kosten,
        KaeltemaschineAnlageTexte t)
    {
        if (g is null)
            return Array.Empty<Steckbriefzeile>();
        // Null or whitespace parts are dropped, so when only one part is present it appears alone,
        // without a slash.
        string art = string.Join(" / ", new[] { g.Geraeteart, g.Rueckkuehlart }
            .Where(s => !string.IsNullOrWhiteSpace(s)));
        // In de-DE, NennEer 3.456 and Saisonkennzahl 5.12 with no SaisonkennzahlArt give "3,46 /
        // SEER 5,1"; when NennEer is null, the row's Trim removes the leading space.
        string eer = Zahltext(g.NennEer, 2)
                   + (g.Saisonkennzahl is { } ks
                       ? " / " + (string.IsNullOrWhiteSpace(g.SaisonkennzahlArt)
                           ? "SEER" : g.SaisonkennzahlArt) + " " + Zahltext(ks, 1)
                       : "");
        // A null Kaeltemittel with a GWP leaves a leading space, which Trim removes in the row.
        string mittel = g.Kaeltemittel
                      + (g.Gwp is { } gwp ? " (GWP " + Zahltext(gwp, 0) + ")" : "");
        // When the plant data or its KuehlVorlauf is null, the row shows KaltwasserMin under the
        // LabelKaltwasserMin caption instead.
        double? vorlauf = anlage?.KuehlVorlauf;
        // The € unit on the device cost row is set only when Geraetekosten has a value, so an
        // empty cost row carries no unit.
        var zeilen = new List<Steckbriefzeile>
        {
            new(t.LabelBezeichner, g.Bezeichner, "", "", "name"),
            new(t.LabelFirma, g.Firma, "", "", "hersteller"),
            new(WindowsFormsApplication1.MyResource.Resource.KM_LBL_GERAETEART + " / " + t.LabelRueckkuehlart, art,
                "", "", "bauart"),
            new(t.LabelNennkaelteleistung, Zahltext(g.Nennkaelteleistung, 1), t.EinheitKw, "", "leistung"),
            new(t.SpalteEer, eer.Trim(), "", "", "eer"),
            new(WindowsFormsApplication1.MyResource.Resource.KM_LBL_KAELTEMITTEL, mittel.Trim(), "", "", "kaeltemittel"),
            new(t.LabelMindestteillast, Zahltext(g.Mindestteillast, 0), t.EinheitProzent, "", "mindestteillast"),
            new(t.LabelVerdichterregelung, g.Verdichterregelung, "", "", "regelung"),
            new(vorlauf is null ? t.LabelKaltwasserMin : t.LabelVorlauf,
                Zahltext(vorlauf ?? g.KaltwasserMin, 1), t.EinheitGradC, "", "vorlauf"),
            new(WindowsFormsApplication1.MyResource.Resource.KBROW_LBL_GERAETEKOSTEN.TrimEnd(':', ' '), Zahltext(g.Geraetekosten, 0),
                g.Geraetekosten is not null ? "€" : "", "", "geraetekosten"),
        };
        // The cost row appears only when the pair is given, and both figures share one € unit.
        if (kosten is { } k)
            zeilen.Add(new(WindowsFormsApplication1.MyResource.Resource.KMA_LBL_INVEST_BETRIEB,
                Zahltext(k.investKosten, 0) + " / " + Zahltext(k.betriebsKosten, 0), "€", "", "kosten"));
        return zeilen;
    }

    /// <summary>
    /// Null yields an empty string; the N format adds group separators, so 12345.6 with 0 places
    /// reads "12.346" in de-DE.
    /// </summary>
    internal static string Zahltext(double? w, int stellen) =>
        !w.HasValue ? "" : w.Value.ToString("N" + stellen, CultureInfo.CurrentCulture);
}
