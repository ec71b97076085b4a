using EPOS.UI.Dialoge.Erzeuger;

namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Die Beschriftungen des Wärmepumpen-Steckbriefs: die des Satzsteckbriefs und die Zeilen des
/// Arbeitspunkts.
/// </summary>
public sealed class WaermepumpeSteckbriefTexte : SatzsteckbriefTexte
{
    public string LabelHeizleistung { get; set; } = T("WPA_STB_HEIZLEISTUNG", "Heizleistung");
    public string LabelCop { get; set; } = T("WPA_STB_COP", "COP");
    /// <summary>Herleitung ohne Heizleistung im Arbeitspunkt.</summary>
    public string HeizleistungOhne { get; set; } = T("WPA_STB_HEIZLEISTUNG_OHNE", "Keine Kennlinie für diesen Vorlauf");
    /// <summary>Herleitung ohne COP im Arbeitspunkt.</summary>
    public string CopOhne { get; set; } = T("WPA_STB_COP_OHNE", "Keine Kennlinie für diesen Vorlauf");
    /// <summary>Herleitung des Arbeitspunkts; {0} der Vorlauf [°C].</summary>
    public string ArbeitspunktHerleitung { get; set; } = T("WPA_STB_ARBEITSPUNKT_HERLEITUNG", "Bei Vorlauf {0} °C");
    public string EinheitKw { get; set; } = "kW";
}

/// <summary>
/// Das Banner mit den Merkmalen der Wärmepumpenanlage: Gerät, Auslegung, Arbeitspunkt und Kosten.
/// </summary>
public static class WaermepumpeSteckbrief
{
    /// <summary>
    /// Die Zeilen des Steckbriefs: Name, Hersteller, Typ, Nennleistung, Vorlauf und Rücklauf, dann
    /// Heizleistung und COP im Arbeitspunkt (ohne Arbeitspunkt leer, mit Herleitung) und, mit
    /// <paramref name="kosten"/>, Invest und Betrieb.
    /// </summary>
    public static IReadOnlyList<Steckbriefzeile> Zeilen(
        WaermepumpeAnlageDaten daten,
        WaermepumpeStammFelderTexte stamm,
        WaermepumpeKonfigurationTexte konfig,
        WaermepumpeSteckbriefTexte texte,
        WaermepumpeArbeitspunkt? punkt,
        (double Invest, double BetriebJ)? kosten)
    {
        var kultur = CultureInfo.CurrentCulture;
        var zeilen = new List<Steckbriefzeile>
        {
            new(Satzsteckbrief.Beschriftung(stamm.LabelName), daten.Bezeichner, "", "", Satzsteckbrief.KENNUNG_NAME),
            new(Satzsteckbrief.Beschriftung(stamm.LabelHersteller), daten.Firma, "", "", "hersteller"),
            new(Satzsteckbrief.Beschriftung(stamm.LabelTyp), daten.Typ, "", "", "typ"),
            new(Satzsteckbrief.Beschriftung(stamm.LabelNennleistung), daten.Nennleistung?.ToString(kultur), texte.EinheitKw, "", "nennleistung"),
            new(Satzsteckbrief.Beschriftung(texte.LabelVorlauf), daten.Vorlauf?.ToString(kultur), texte.EinheitGrad, "", "vorlauf"),
            new(Satzsteckbrief.Beschriftung(texte.LabelRuecklauf), daten.Ruecklauf?.ToString(kultur), texte.EinheitGrad, daten.RuecklaufHerleitung ?? "", "ruecklauf"),
            // Die Betriebsart gilt nur im Bivalenzbetrieb; monovalent steht der Strich.
            new(Satzsteckbrief.Beschriftung(konfig.LabelBetriebsart), daten.BivalenterBetrieb ? daten.Betriebsart : null, "", "", "betriebsart"),
        };

        // Ohne Arbeitspunkt bleiben beide Werte leer; die Herleitung sagt dann nichts Erfundenes.
        string herleitung = punkt is null ? "" : string.Format(kultur, texte.ArbeitspunktHerleitung, punkt.VorlaufC);
        zeilen.Add(new(Satzsteckbrief.Beschriftung(texte.LabelHeizleistung), punkt?.HeizleistungKw?.ToString("0.#", kultur), texte.EinheitKw,
            punkt is { HeizleistungKw: not null } ? herleitung : (punkt is null ? "" : texte.HeizleistungOhne), "heizleistung"));
        zeilen.Add(new(Satzsteckbrief.Beschriftung(texte.LabelCop), punkt?.Cop?.ToString("0.00", kultur), "",
            punkt is { Cop: not null } ? herleitung : (punkt is null ? "" : texte.CopOhne), "cop"));

        if (kosten is { } k)
        {
            zeilen.Add(new(Satzsteckbrief.Beschriftung(texte.LabelInvest), k.Invest.ToString("N0", kultur), texte.EinheitEuro, "", Satzsteckbrief.KENNUNG_INVEST));
            zeilen.Add(new(Satzsteckbrief.Beschriftung(texte.LabelBetrieb), k.BetriebJ.ToString("N0", kultur), texte.EinheitEuroJahr, "", "betrieb"));
        }
        return zeilen;
    }
}
