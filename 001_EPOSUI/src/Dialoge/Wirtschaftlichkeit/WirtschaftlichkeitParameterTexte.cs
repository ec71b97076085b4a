/*
 * Supplies the texts of the economic parameter dialog and the choice lists for emission method,
 * biomass convention and risk type. It also defines the dialog's result record and an assistant
 * view over the parameter set and its best and worst scenario sets. Each text comes from
 * BhwTexte.T with a WPAR_ key and a German text and can be overwritten afterwards. The view writes
 * straight into the objects its delegates return, except the company type, which goes through a
 * dialog delegate. Values in the main set are mostly plain numbers, while every scenario value is
 * nullable.
 */
using EPOS.UI.Seiten.Simulation;
using KiKern;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

/// <summary>
/// Texte des Parameterdialogs (<see cref="WirtschaftlichkeitParameterDialog"/>); Vorgabe sind die
/// Ressourcentexte <c>WPAR_*</c>, ohne sie die deutschen Rückfalltexte.
/// </summary>
public sealed class WirtschaftlichkeitParameterTexte
{
    /// <summary>
    /// Same pattern as the other text classes: one BhwTexte.T call per property at construction,
    /// replaceable through the setter.
    /// </summary>
    public string Titel { get; set; } = BhwTexte.T("WPAR_TITEL", "Wirtschaftlichkeitsparameter");
    public string GAllgemein { get; set; } = BhwTexte.T("WPAR_G_ALLGEMEIN", "Allgemein");
    public string Zins { get; set; } = BhwTexte.T("WPAR_ZINS", "Kalkulationszins:");
    public string Jahre { get; set; } = BhwTexte.T("WPAR_JAHRE", "Betrachtungszeitraum:");
    public string PreisEnergie { get; set; } = BhwTexte.T("WPAR_PREIS_E", "Preissteigerung Energie:");
    public string PreisBetrieb { get; set; } = BhwTexte.T("WPAR_PREIS_B", "Preissteigerung Betrieb:");
    public string PreisInvest { get; set; } = BhwTexte.T("WPAR_PREIS_I", "Preissteigerung Investition:");
    /// <summary>Mit den Platzhaltern {0} wirksamer Satz und {1} Herkunft.</summary>
    public string PreisInvestZeile { get; set; } = BhwTexte.T("WPAR_PREIS_I_ZEILE", "Preissteigerung Investition wirksam: {0} %/a ({1})");
    public string PreisInvestGepflegt { get; set; } = BhwTexte.T("WPAR_PREIS_I_GEPFLEGT", "gepflegt");
    public string PreisInvestWieB { get; set; } = BhwTexte.T("WPAR_PREIS_I_WIE_B", "wie Betrieb");
    public string GSzenarien { get; set; } = BhwTexte.T("WPAR_G_SZENARIEN", "Szenarien");
    /// <summary>
    /// The four column captions use keys with the shared WPAR_SZ_SPALTE_ prefix, apart from the
    /// other WPAR_SZ_ keys.
    /// </summary>
    public string SzGroesse { get; set; } = BhwTexte.T("WPAR_SZ_SPALTE_GROESSE", "Größe");
    public string SzErwartet { get; set; } = BhwTexte.T("WPAR_SZ_SPALTE_ERWARTET", "Erwartet");
    public string SzBest { get; set; } = BhwTexte.T("WPAR_SZ_SPALTE_BEST", "Best Case");
    public string SzWorst { get; set; } = BhwTexte.T("WPAR_SZ_SPALTE_WORST", "Worst Case");
    public string SzZins { get; set; } = BhwTexte.T("WPAR_SZ_ZINS", "Zins");
    public string SzPreisE { get; set; } = BhwTexte.T("WPAR_SZ_PREIS_E", "Preissteigerung Energie");
    public string SzPreisB { get; set; } = BhwTexte.T("WPAR_SZ_PREIS_B", "Preissteigerung Betrieb");
    public string SzPreisI { get; set; } = BhwTexte.T("WPAR_SZ_PREIS_I", "Preissteigerung Investition");
    public string SzInvest { get; set; } = BhwTexte.T("WPAR_SZ_INVEST", "Investition");
    public string SzErtrag { get; set; } = BhwTexte.T("WPAR_SZ_ERTRAG", "Ertrag");
    public string SzDauer { get; set; } = BhwTexte.T("WPAR_SZ_DAUER", "Nutzungsdauer");
    public string SzZeitraum { get; set; } = BhwTexte.T("WPAR_SZ_ZEITRAUM", "Betrachtungszeitraum");
    public string SzMenge { get; set; } = BhwTexte.T("WPAR_SZ_MENGE", "Energiemenge");
    public string SzVorgaben { get; set; } = BhwTexte.T("WPAR_SZ_VORGABEN", "Vorgaben");
    public string SzHinweis { get; set; } = BhwTexte.T("WPAR_SZ_HINWEIS", "Ein leeres Feld übernimmt den erwarteten Wert.");
    /// <summary>Mit den Platzhaltern {0} Szenario und {1} Nachweis.</summary>
    public string SzHerkunftVorgabe { get; set; } = BhwTexte.T("WPAR_SZ_HERKUNFT_VORGABE", "{0}: Vorgaben ({1})");
    /// <summary>Mit den Platzhaltern {0} Szenario und {1} Nachweis.</summary>
    public string SzHerkunftGepflegt { get; set; } = BhwTexte.T("WPAR_SZ_HERKUNFT_GEPFLEGT", "{0}: gepflegt ({1})");
    /// <summary>
    /// SzEinspeisung and EinspeisungPv both use the key WPAR_EINSP_PV but pass different German
    /// texts, one with a unit and a colon, one without.
    /// </summary>
    public string SzEinspeisung { get; set; } = BhwTexte.T("WPAR_EINSP_PV", "Einspeisevergütung PV");
    public string GRisiko { get; set; } = BhwTexte.T("WPAR_G_RISIKO", "Risiko");
    public string RisikoArt { get; set; } = BhwTexte.T("WPAR_RISIKO_ART", "Risikoart:");
    /// <summary>
    /// RisikoAus labels the empty stored value in WirtParameterWahlen.Risiko, while RisikoZins and
    /// RisikoAbzug label Risikoart.ZINS and Risikoart.ABZUG.
    /// </summary>
    public string RisikoAus { get; set; } = BhwTexte.T("WPAR_RISIKO_AUS", "kein Risiko");
    public string RisikoZins { get; set; } = BhwTexte.T("WPAR_RISIKO_ZINS", "Zinszuschlag");
    public string RisikoAbzug { get; set; } = BhwTexte.T("WPAR_RISIKO_ABZUG", "Erwarteter Verlust");
    public string RisikoZuschlag { get; set; } = BhwTexte.T("WPAR_RISIKO_ZUSCHLAG", "Zuschlag:");
    public string RisikoVerlust { get; set; } = BhwTexte.T("WPAR_RISIKO_VERLUST", "Verlust:");
    public string RisikoP { get; set; } = BhwTexte.T("WPAR_RISIKO_P", "Wahrscheinlichkeit:");
    public string GStrom { get; set; } = BhwTexte.T("WPAR_G_STROM", "Strom");
    public string EinspeisungPv { get; set; } = BhwTexte.T("WPAR_EINSP_PV", "Einspeisevergütung PV [€/kWh]:");
    public string EinspeisungHinweis { get; set; } = BhwTexte.T("WPAR_EINSP_HINWEIS", "Gilt ohne gepflegte PV-Vergütung.");
    public string Unternehmensart9b { get; set; } = BhwTexte.T("WPAR_UA_9B_HINWEIS", "Das produzierende Gewerbe zahlt die ermäßigte Stromsteuer (§ 9b StromStG).");
    public string GBhkw { get; set; } = BhwTexte.T("WPAR_G_BHKW", "BHKW");
    public string BhkwVerweis { get; set; } = BhwTexte.T("WPAR_BHKW_VERWEIS", "Mit BHKW wird die Unternehmensart in der BHKW-Wirtschaftlichkeit gepflegt.");
    public string GBrennstoff { get; set; } = BhwTexte.T("WPAR_G_BRENNSTOFF", "Brennstoff und Emissionen");
    /// <summary>
    /// The {0} in Co2Konstant and in Co2Pfad carries no format specifier, so the argument is
    /// printed in its default text form.
    /// </summary>
    public string Co2 { get; set; } = BhwTexte.T("WPAR_CO2", "CO₂-Preis:");
    /// <summary>Mit dem Platzhalter {0} für den festen Preis in €/t.</summary>
    public string Co2Konstant { get; set; } = BhwTexte.T("WPAR_CO2_KONSTANT", "Fester CO₂-Preis {0} €/t über den Zeitraum.");
    /// <summary>Mit dem Platzhalter {0} für das erste Prognosejahr.</summary>
    public string Co2Pfad { get; set; } = BhwTexte.T("WPAR_CO2_PFAD", "CO₂-Preis nach dem Preispfad des Katalogs, ab {0} als Prognose.");
    public string Co2Katalog { get; set; } = BhwTexte.T("WPAR_CO2_KATALOG", "Gesetzeskatalog …");
    public string Park { get; set; } = BhwTexte.T("WPAR_PARK", "Kraftwerkspark:");
    public string GBilanz { get; set; } = BhwTexte.T("WPAR_G_BILANZ", "Bilanz");
    public string BilanzJahr { get; set; } = BhwTexte.T("WPAR_BILANZJAHR", "Bilanzjahr:");
    public string Methode { get; set; } = BhwTexte.T("WPAR_METHODE", "Methode:");
    /// <summary>
    /// These two label the stored values KATALOG and KRAFTWERKSPARK in WirtParameterWahlen.Methode.
    /// </summary>
    public string MethodeKatalog { get; set; } = BhwTexte.T("WPAR_METHODE_KATALOG", "Emissionsfaktoren des Katalogs");
    public string MethodePark { get; set; } = BhwTexte.T("WPAR_METHODE_PARK", "Kraftwerkspark");
    public string Biomasse { get; set; } = BhwTexte.T("WPAR_BIOMASSE", "Biomasse:");
    /// <summary>
    /// BiomasseNull and BiomasseVorkette label NULLANSATZ and VORKETTE in
    /// WirtParameterWahlen.Biomasse.
    /// </summary>
    public string BiomasseNull { get; set; } = BhwTexte.T("WPAR_BIOMASSE_NULLANSATZ", "Nullansatz");
    public string BiomasseVorkette { get; set; } = BhwTexte.T("WPAR_BIOMASSE_VORKETTE", "mit Vorkette");
    public string Nachweis { get; set; } = BhwTexte.T("WPAR_NACHWEIS", "Nachhaltigkeitsnachweis der Biomasse");
    public string Hinweis { get; set; } = BhwTexte.T("WPAR_HINWEIS", "Die Parameter gelten für alle Varianten des Vorhabens.");
    public string HinweisKwkg { get; set; } = BhwTexte.T("WPAR_HINWEIS_KWKG", "Die KWKG-Angaben stehen in der BHKW-Wirtschaftlichkeit.");
    /// <summary>
    /// HinweisKwkgKatalog, HinweisSteuerformulare and HinweisBilanz pass an empty string as their
    /// German text, unlike the other hints.
    /// </summary>
    public string HinweisKwkgKatalog { get; set; } = BhwTexte.T("WPAR_HINWEIS_KWKG_KATALOG", "");
    public string HinweisSteuerformulare { get; set; } = BhwTexte.T("WPAR_HINWEIS_STEUERFORMULARE", "");
    public string HinweisBilanz { get; set; } = BhwTexte.T("WPAR_HINWEIS_BILANZ", "");
    public string MsgSpeicherfehler { get; set; } = BhwTexte.T("WPAR_MSG_SPEICHERFEHLER", "Der Parametersatz konnte nicht gespeichert werden.");
    /// <summary>
    /// The button texts have their own WPAR_ keys rather than shared general ones.
    /// </summary>
    public string BtnSpeichern { get; set; } = BhwTexte.T("WPAR_BTN_SPEICHERN", "Speichern");
    public string BtnAbbrechen { get; set; } = BhwTexte.T("WPAR_BTN_ABBRECHEN", "Abbrechen");
}

/// <summary>Die Auswahllisten des Parameterdialogs mit den gespeicherten Werten.</summary>
public static class WirtParameterWahlen
{
    /// <summary>Die Methoden der Emissionsbewertung (<c>EmissionsMethode</c>, Vorgabe KATALOG).</summary>
    public static IReadOnlyList<Steuerwahl> Methode(WirtschaftlichkeitParameterTexte t) =>
    [
        new Steuerwahl("KATALOG", t.MethodeKatalog),
        new Steuerwahl("KRAFTWERKSPARK", t.MethodePark)
    ];

    /// <summary>Die Konventionen der Biomasse (<c>BiomasseKonvention</c>, Vorgabe NULLANSATZ).</summary>
    public static IReadOnlyList<Steuerwahl> Biomasse(WirtschaftlichkeitParameterTexte t) =>
    [
        new Steuerwahl("NULLANSATZ", t.BiomasseNull),
        new Steuerwahl("VORKETTE", t.BiomasseVorkette)
    ];

    /// <summary>Die Risikoarten: keine (leer), Zinszuschlag, erwarteter Verlust.</summary>
    public static IReadOnlyList<Steuerwahl> Risiko(WirtschaftlichkeitParameterTexte t) =>
    [
        new Steuerwahl("", t.RisikoAus),
        new Steuerwahl(Risikoart.ZINS, t.RisikoZins),
        new Steuerwahl(Risikoart.ABZUG, t.RisikoAbzug)
    ];
}

/// <summary>Das Ergebnis des Parameterdialogs: ob gespeichert wurde.</summary>
public sealed record WirtParameterErgebnis(bool Gespeichert);

/// <summary>
/// Die Sicht des Assistenten auf den Parameterdialog: gelesen und geschrieben wird das Vorhaben
/// und seine beiden Szenariosätze; die Unternehmensart geht über den Weg des Dialogs.
/// </summary>
public sealed class WirtschaftlichkeitParameterKiSicht
{
    /// <summary>
    /// Each access to P, B or W calls its delegate anew. Consecutive sets only accumulate if the
    /// delegate returns the same object each time.
    /// </summary>
    public Func<WirtschaftlichkeitParameter>? ParameterLesen { get; init; }
    public Func<SzenarioSatz>? BestLesen { get; init; }
    public Func<SzenarioSatz>? WorstLesen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? ParkEintraege { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? MethodeEintraege { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? BiomasseEintraege { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? RisikoEintraege { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? UnternehmensartEintraege { get; init; }
    /// <summary>Setzt die Unternehmensart; zurück kommt leer oder der Grund der Ablehnung.</summary>
    public Func<string, string>? UnternehmensartSetzen { get; init; }
    public Func<Task>? Nachziehen { get; init; }

    /// <summary>
    /// Without ParameterLesen, every access builds a new WirtschaftlichkeitParameter. A value set
    /// then lands on an object that is dropped at once, and the next get sees that type's initial
    /// values.
    /// </summary>
    private WirtschaftlichkeitParameter P => ParameterLesen?.Invoke() ?? new WirtschaftlichkeitParameter();
    /// <summary>
    /// Without a delegate, B and W fall back to SzenarioSatz.Vorgabe with the names "Best" and
    /// "Worst".
    /// </summary>
    private SzenarioSatz B => BestLesen?.Invoke() ?? SzenarioSatz.Vorgabe("Best");
    private SzenarioSatz W => WorstLesen?.Invoke() ?? SzenarioSatz.Vorgabe("Worst");

    /// <summary>
    /// Main-set values are stored as given, with no range check in these setters; a zero rate or a
    /// negative period is kept.
    /// </summary>
    public double Zinssatz { get => P.Zinssatz; set => P.Zinssatz = value; }
    public int Betrachtungszeitraum { get => P.Betrachtungszeitraum; set => P.Betrachtungszeitraum = value; }
    public double PreissteigerungEnergie { get => P.PreissteigerungEnergie; set => P.PreissteigerungEnergie = value; }
    public double PreissteigerungBetrieb { get => P.PreissteigerungBetrieb; set => P.PreissteigerungBetrieb = value; }
    /// <summary>
    /// PreissteigerungInvestition is the only nullable rate in the main set, and null is stored as
    /// is.
    /// </summary>
    public double? PreissteigerungInvestition { get => P.PreissteigerungInvestition; set => P.PreissteigerungInvestition = value; }
    public double Einspeiseverguetung { get => P.Einspeiseverguetung; set => P.Einspeiseverguetung = value; }
    /// <summary>
    /// Reads the stored company type, null as empty, but writes through UnternehmensartSetzen with
    /// null turned into an empty string. This setter does not use the text the delegate returns,
    /// and without the delegate the set has no effect.
    /// </summary>
    public string Unternehmensart { get => P.Unternehmensart ?? ""; set => UnternehmensartSetzen?.Invoke(value ?? ""); }
    public double Co2Preis { get => P.CO2Preis; set => P.CO2Preis = value; }
    /// <summary>Der Kraftwerkspark als Kennung (Text der Id).</summary>
    public string Kraftwerkspark
    {
        // The id is formatted with the invariant culture, so 12 reads "12" in any UI language.
        get => P.IdKraftwerkspark.ToString(System.Globalization.CultureInfo.InvariantCulture);
        // Parsed with NumberStyles.Integer and the invariant culture: "7" and " 7 " give 7, and
        // "-3" gives -3. Text such as "7.0", "abc", "" or null fails and stores 0.
        set => P.IdKraftwerkspark = int.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int id) ? id : 0;
    }
    public int Bilanzjahr { get => P.BilanzJahr; set => P.BilanzJahr = value; }
    /// <summary>
    /// Emissionsmethode and Biomassekonvention store the text unchanged, without a check against
    /// the values in WirtParameterWahlen; null reads back as empty.
    /// </summary>
    public string Emissionsmethode { get => P.EmissionsMethode ?? ""; set => P.EmissionsMethode = value; }
    public string Biomassekonvention { get => P.BiomasseKonvention ?? ""; set => P.BiomasseKonvention = value; }
    public bool Nachhaltigkeitsnachweis { get => P.NachhaltigkeitsnachweisBiomasse; set => P.NachhaltigkeitsnachweisBiomasse = value; }
    /// <summary>
    /// Unlike the other texts, RisikoArt passes through Risikoart.Normiert before it is stored, so
    /// reading it back can differ from what was set.
    /// </summary>
    public string RisikoArt { get => P.RisikoArt ?? ""; set => P.RisikoArt = WindowsFormsApplication1.Risikoart.Normiert(value); }
    /// <summary>
    /// The three risk figures are stored unchanged, null included.
    /// </summary>
    public double? RisikoZinszuschlag { get => P.RisikoZinszuschlag; set => P.RisikoZinszuschlag = value; }
    public double? RisikoVerlust { get => P.RisikoVerlust; set => P.RisikoVerlust = value; }
    public double? RisikoWahrscheinlichkeit { get => P.RisikoWahrscheinlichkeit; set => P.RisikoWahrscheinlichkeit = value; }

    /// <summary>
    /// Scenario values are stored as given, and setting null clears the field in the set that B
    /// returns.
    /// </summary>
    public double? BestZinssatz { get => B.Zinssatz; set => B.Zinssatz = value; }
    public double? BestPreissteigerungEnergie { get => B.PreissteigerungEnergie; set => B.PreissteigerungEnergie = value; }
    public double? BestPreissteigerungBetrieb { get => B.PreissteigerungBetrieb; set => B.PreissteigerungBetrieb = value; }
    public double? BestPreissteigerungInvestition { get => B.PreissteigerungInvestition; set => B.PreissteigerungInvestition = value; }
    public double? BestInvestitionAenderung { get => B.InvestitionAenderung; set => B.InvestitionAenderung = value; }
    public double? BestErtragAenderung { get => B.ErtragAenderung; set => B.ErtragAenderung = value; }
    public double? BestNutzungsdauerAenderung { get => B.NutzungsdauerAenderung; set => B.NutzungsdauerAenderung = value; }
    public int? BestZeitraum { get => B.Zeitraum; set => B.Zeitraum = value; }
    public double? BestMenge { get => B.Menge; set => B.Menge = value; }
    /// <summary>
    /// The Worst block mirrors the Best block field for field, through W instead of B.
    /// </summary>
    public double? WorstZinssatz { get => W.Zinssatz; set => W.Zinssatz = value; }
    public double? WorstPreissteigerungEnergie { get => W.PreissteigerungEnergie; set => W.PreissteigerungEnergie = value; }
    public double? WorstPreissteigerungBetrieb { get => W.PreissteigerungBetrieb; set => W.PreissteigerungBetrieb = value; }
    public double? WorstPreissteigerungInvestition { get => W.PreissteigerungInvestition; set => W.PreissteigerungInvestition = value; }
    public double? WorstInvestitionAenderung { get => W.InvestitionAenderung; set => W.InvestitionAenderung = value; }
    public double? WorstErtragAenderung { get => W.ErtragAenderung; set => W.ErtragAenderung = value; }
    public double? WorstNutzungsdauerAenderung { get => W.NutzungsdauerAenderung; set => W.NutzungsdauerAenderung = value; }
    public int? WorstZeitraum { get => W.Zeitraum; set => W.Zeitraum = value; }
    public double? WorstMenge { get => W.Menge; set => W.Menge = value; }
}
