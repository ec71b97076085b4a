using System.Data;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1;

/// <summary>
/// Aufbereitete Rohdaten für den Simulationsbericht (Simulationsbericht_Spec.md §0.2/§0.3),
/// gesammelt aus der Ergebnisdatenbank — die Anzeige aus Bibliothek-Sicht.
/// Stamm und Varianten liegen aus demselben Projekt vor und werden nebeneinander berichtet.
/// </summary>
public class BerichtsDaten
{
    public int IdStamm;
    public Normlauf4108Ergebnis? Normlauf4108;
    /// <summary>Nachricht, falls die Wirtschaftlichkeit des Stands nicht gerechnet werden
    /// konnte (Roh-Endstand-Regel verletzt).</summary>
    public string WirtschaftlichkeitFehler;
    /// <summary>Sicht der Ergebnisse (WirtschaftBerechnungSpec §2.3): Kosten + CO2 je Anlage und
    /// Träger.</summary>
    public Vergleichssicht Sicht;
    /// <summary>
    /// IdProjekt des Gruppenreferenz-Stands (<see cref="Projekte.GruppenreferenzId"/>), gegen den
    /// die Wirtschaftlichkeit gerechnet wird. <c>0</c> heißt: der Bezug fällt auf den Stamm zurück.
    /// </summary>
    public int IdGruppenreferenz;
    /// <summary>Bewertungsfälle je Strom- und Wirkungsgruppe; einheitlich für beide Ketten, damit
    /// der Kosten- und der Emissionsbericht dieselbe Grundlage zitieren (WirtschaftBerechnungSpec
    /// §4.1.3, §4.4.2).</summary>
    public WirtschaftlichkeitBewertung? Bewertung;
    /// <summary>
    /// Energieträger- und Betriebskosten, im Projektbezug einmal geladen und von
    /// <see cref="Wirtschaftlichkeit"/> nur noch herausgerechnet.
    /// </summary>
    public WirtschaftsBerichtswerte? Wirtschaft;
    public string Stammprojektname = "";
    public DateTime ErstelltAm = DateTime.Now;
    public List<VariantenDaten> Varianten = [];
    /// <summary>Vom Report gesammelte Warnungen (fehlende Ergebnisse, fehlende Preise u.Ä.).</summary>
    public List<string> Warnungen = [];
    /// <summary>Berichtshinweise in strukturierter Form (§4.4.2): je Vor- und Fließtext einer, je
    /// Satz des Bedienhinweises ein eigener. Die Anwendung faltet gleiche Sätze über mehrere
    /// Stände zusammen.</summary>
    public List<Berichtshinweis> Hinweisliste = [];
    public List<WirtschaftlichkeitErgebnis> Wirtschaftlichkeit = [];

    /// <summary>
    /// Meldet einen Berichtshinweis (§4.4.2). Trägt er einen Stand, leitet er den nach ihm
    /// ausgewiesenen Vorsatz aus diesem Stand ab (<see cref="Berichtshinweis.Vorsatz"/>).
    /// Meldungen ohne Stand (Wirtschaftlichkeit zwischen zwei Ständen) betreffen den Titel.
    /// <p>Ist <paramref name="teile"/> angegeben, zerlegt der Aufrufer den Text selbst; jeder
    /// nicht leere Teil wird ein eigener Hinweis.</p></summary>
    public void Melde(VariantenDaten? v, Berichtshinweisstufe stufe, string text,
        IEnumerable<string>? teile = null)
    {
        // Blank or whitespace-only text is dropped before anything is recorded, so Warnungen and
        // Hinweisliste always stay in step: a message lands in both or in neither.
        if (string.IsNullOrWhiteSpace(text)) return;
        // The flat warning list carries the stand prefix in the text itself, whereas the
        // structured note keeps stand and Stamm flag as separate fields so the application can
        // fold equal sentences across stands.
        Warnungen.Add(v == null ? text : Berichtshinweis.Vorsatz(v) + ": " + text);
        // A message without a stand gets an empty stand name and is never marked as Stamm; it
        // refers to the title.
        string stand = v == null ? "" : v.Anzeige;
        bool stamm = v != null && v.IstStamm;
        if (teile == null)
        {
            Hinweisliste.Add(new Berichtshinweis(stand, stamm, stufe, text));
            return;
        }
        // When parts are given, the full text itself is only used for the warning; each non-blank
        // part becomes its own trimmed note, so an all-blank list yields a warning but no note.
        foreach (string teil in teile)
            if (!string.IsNullOrWhiteSpace(teil))
                Hinweisliste.Add(new Berichtshinweis(stand, stamm, stufe, teil.Trim()));
    }

    /// <summary>
    /// Fußnoten zur Gruppenregel des Stromverwenders (§9.1.1, §9.1.4f) über alle Stände des
    /// Berichts, in der Reihenfolge der Stände; doppelte Sätze entfallen.
    /// </summary>
    public List<string> StromGruppenregelFussnoten(CultureInfo kultur, string gruppe)
    {
        List<string> fuss = [];
        if (Varianten == null) return fuss;
        foreach (VariantenDaten v in Varianten)
        {
            // Null entries in the list are skipped through the null-conditional call.
            string? f = v?.StromGruppenregelFussnote(kultur, gruppe);
            // Duplicates are dropped by exact string comparison, so two stands produce one
            // footnote only if stand name, users, amounts and formatting all match; the first
            // occurrence fixes the order.
            if (!string.IsNullOrEmpty(f) && !fuss.Contains(f)) fuss.Add(f);
        }
        return fuss;
    }
}

/// <summary>Ergebnisse eines einzelnen Projekts (Stamm oder Variante), für Umrechnung und Anzeige.</summary>
public class VariantenDaten
{
    public int IdProjekt;
    public bool IstStamm;
    public ProjektModel Projekt = null!;
    public ErgebnisModel Ergebnis = null!;
    /// <summary>
    /// Die Kaskade, welche die Simulation dieses Stands lesen darf; der Simulationsbericht
    /// reicht sie durch (<see cref="VariantenDatenFabrik.Lade"/>).
    /// </summary>
    public System.Collections.Generic.IReadOnlyList<string> Kaskade;
    /// <summary>BHKW-Einspeisung (MWh) aus der Strommatrix — null, falls nicht ermittelbar.</summary>
    public double? BhkwEinspeisungStrommatrixMwh;
    /// <summary>Zeitstempel des letzten erfolgreichen Simulationslaufs zu diesem Stand; null,
    /// falls der Stand nie simuliert wurde.</summary>
    public DateTime? SimulationsStand;
    /// <summary>
    /// Wurde der Stand in <em>diesem</em> Berichtslauf gerechnet (<c>true</c>) oder gelesen,
    /// weil ein früherer Lauf das Ergebnis schon lieferte (<c>false</c>).
    /// </summary>
    public bool FrischSimuliert;
    /// <summary>Das Ergebnis des Stands fehlte beim Lesen — der Bericht führt den Stand in der
    /// Zeile des Standes, nicht nur unten in den Bemerkungen.</summary>
    public bool ErgebnisFehlte;
    /// <summary>Das vorliegende Ergebnis gilt nicht als frisch gerechnet.</summary>
    public bool ErgebnisVeraltet;
    public string Fehler;

    /// <summary>Brennstoffmengen (MWh); von <see cref="VariantenDatenFabrik"/> mit Kaskadenauswertung gefüllt.</summary>
    public DataTable? Brennstoffmengen;
    /// <summary>Bilanzwerte je Kältemittel (01065–01150).</summary>
    public List<KaeltemittelBerichtszeile> Kaeltemittel;
    /// <summary>Bilanz je gerechnetem Rückkühlwerk (01160–01210).</summary>
    public List<RueckkuehlwerkBerichtszeile> Rueckkuehlwerke;
    /// <summary>Bilanzwerte je gerechnetem Sorptionskältesatz (01250–01270).</summary>
    public List<SorptionBerichtszeile> Sorptionen;
    /// <summary>Anschlussleistung, Volllaststunden und Jahresvolllaststunden aus den Anlagen-Dialogen.</summary>
    public ProjektDetails Details;
    /// <summary>Bivalenter Wärmeanteil und Bilanzrand. Der Anteil enthält auch die
    /// brennstofffreien Erzeuger (Wärmepumpe, BHKW).</summary>
    public BivalenzBerichtswerte Bivalenz;
    /// <summary>Die BHKW-Kopplungsanteile und die Absolutbeträge der Energieflussbilanz als
    /// benannte Kennzahlen (aus der Tabelle <c>Programmgenerisch</c>).</summary>
    public EnergieflussBilanz Energieflussbilanz;
    public double? FreikuehlungIntegriertGrenzeC;
    public double? Energiekosten;                // €/a — Wirtschaftlichkeitsrechnung (Energiekosten-1-Programm)
    /// <summary>Leistungsanteil der Energiekosten, damit der Bericht ihn in der
    /// Energiekosten-Tafel gesondert ausweisen kann.</summary>
    public double? EnergieLeistungsanteil;
    /// <summary>3036 (Abnehmer, E-Zelle F54) aus Misc_Daten; Basis für den Leistungspreis.</summary>
    public double? BezugsspitzeKW;
    /// <summary>„ohne Leistungspreis“, wenn dieselbe Leistung ohne Leistungspreis günstiger ist;
    /// sonst leer.</summary>
    public string LeistungspreisOhneSpitze;
    public string LeistungspreisNichtAngesetzt;
    public string LeistungspreisNichtAngesetztSatz;
    public string LeistungspreisNichtAngesetztTraeger;
    public double? LeistungspreisNichtAngesetztMonatssatz;
    /// <summary>Ist der Vergleichsstrompreis des Szenarios gepflegt.</summary>
    public bool SzenarioStrompreisGepflegt;
    public double? CO2Gesamt;                    // t/a
    public double? CO2Spezifisch;                // t/MWh Nutzwärme
    public double? CO2Brennstoff;               // t/a
    public bool CO2StrommixRueckfall;
    /// <summary><b>Verwendete</b> Energiemenge — Strombezug samt Eigenstrom-Anteil des
    /// Gruppenvergleichs.</summary>
    public double HilfsstromMWh;
    /// <summary>CO2 der Hilfsstrommenge.</summary>
    public double HilfsstromCO2t;
    /// <summary>Stromsteuer gesondert (nur der tatsächliche Hilfsstrom) und gesamt.</summary>
    public double? HilfsstromStromsteuerGesondert;
    public double? HilfsstromStromsteuerGesamt;

    /// <summary>
    /// Wasserkosten des Rückkühlwerks. Der Bericht weist sie unter Hilfs- und
    /// Betriebsstoffkosten aus.
    /// </summary>
    public double? WasserkostenRueckkuehlwerk;
    public double StromkostenKuehltraeger;
    public double NetzbezugKuehltraegerMWh;
    public double KuehlzaehlerMWh;
    public double BiogenMengeMWh;
    public double BiogenBehgMengeMWh;

    /// <summary>
    /// Energieträger-Kosten (Zeile 13050) je geführtem Anlagen-Großschlüssel, vor der
    /// Stromkosten-Inversion. Schlüssel = erster Anlagenteil des Zeilen-Großschlüssels; die Tafel
    /// zitiert sie je Wärmeerzeuger.
    /// </summary>
    public List<EnergieAnlageNachweis> EnergiekostenJeAnlage = [];

    /// <summary>
    /// Kopplungsausgleich je Kopplungsanlage (Zeilen 13081/13082/13083 je Elektro-Aggregat),
    /// vor der Stromkosten-Inversion. Schlüssel = der Anlagenteil der Kopplungsanlage.
    /// </summary>
    public List<KopplungKostenNachweis> KopplungJeAnlage = [];

    /// <summary>
    /// PV-Strom je Erzeuger (01001–01130).
    /// </summary>
    public List<ErzeugerPvStrom> StromPvJeErzeuger = [];

    /// <summary>
    /// Energieträger-Kosten (Zeile 13050) je bewertetem Stromträger, vor der
    /// Stromkosten-Inversion — der Tarifanhang zitiert die Rohsätze neben den effektiven.
    /// </summary>
    public List<EnergieTraegerNachweis> EnergiekostenJeTraeger = [];

    public double? StromkostenNetz;          // €/a
    /// <summary>
    /// <c>true</c>, wenn Großschlüssel oder Zeile für den Kesselverbrauch fehlen; der Bericht
    /// behandelt den Eurobetrag dann als nicht ausgewiesen.
    /// </summary>
    public bool KesselVerbrauchFehlt = false;
    public string EnergiekostenGrund;
    /// <summary>
    /// Ist der Stromträger-Rückfall aufgetreten, nennt der Bericht den Träger, für den der Wert
    /// stand.
    /// </summary>
    public string StromTraegerRueckfall;
    /// <summary>
    /// Träger, für den der CO2-Wert im Rückfall stand.
    /// </summary>
    public string CO2TraegerRueckfall;
    /// <summary>
    /// Netzbezug ohne Verwendung (MWh/a) für die Gruppenregel (§9.1.4f).
    /// </summary>
    public double? StrombedarfOhneVerwendungMWh;
    /// <summary>
    /// Im Stand überschreitet der Netzbezug ohne Verwendung den Schwellwert der Gruppenregel
    /// (§9.1.4f) nicht; er wird im Vergleich bepreist.
    /// </summary>
    public bool StromImVergleichBepreisen;
    /// <summary>
    /// Den Stand betrifft die Gruppenregel (§9.1.4f). Dann nennen die Tafeln die Fußnote unter
    /// die Zeile und rezitieren den umgelegten Wert mit den Summanden
    /// (<see cref="StromGruppenzahl"/>, §4.1.3).
    /// </summary>
    public StromGruppenzahl? Gruppenzahl;
    /// <summary>
    /// Der im Gruppenvergleich bepreiste Netzbezug; <c>null</c> bedeutet: nicht umgelegt.
    /// </summary>
    public double? StromGruppenregelMWh;
    /// <summary>
    /// Die Stände, deren Kostensätze in die Umlegung eingehen.
    /// </summary>
    public List<string>? StromGruppenregelVerwender;

    /// <summary>
    /// Resource keys for the localised footnotes; the German constants below are used when a key is
    /// missing or empty in the requested culture.
    /// </summary>
    internal const string SCHLUESSEL_FUSSNOTE_KOSTEN = "BV_FUSSNOTE_GRUPPENREGEL_KOSTEN";
    internal const string SCHLUESSEL_FUSSNOTE_EMISSION = "BV_FUSSNOTE_GRUPPENREGEL_EMISSION";
    internal const string SCHLUESSEL_FUSSNOTE_LEISTUNGSPREIS = "BV_FUSSNOTE_GRUPPENREGEL_LEISTUNGSPREIS";
    internal const string SCHLUESSEL_FUSSNOTE_LEISTUNGSPREIS_TARIF = "BV_FUSSNOTE_GRUPPENREGEL_LEISTUNGSPREIS_TARIF";
    internal const string SCHLUESSEL_FUSSNOTE_LEISTUNGSPREIS_TARIF_MONAT = "BV_FUSSNOTE_GRUPPENREGEL_LEISTUNGSPREIS_TARIF_MONAT";
    internal const string FUSSNOTE_KOSTEN = "Strombedarf ohne Verwendung im Stand „{0}“: Im Vergleich mit {1} wird der Netzbezug von {2} MWh/a bepreist und bewertet (Gruppenregel) — die Energiekosten betragen dann {3} €/a. Die Tafel weist die Einzelbetrachtung des Standes aus.";
    internal const string FUSSNOTE_EMISSION = "Strombedarf ohne Verwendung im Stand „{0}“: Im Vergleich mit {1} wird der Netzbezug von {2} MWh/a bepreist und bewertet (Gruppenregel) — die CO₂-Emissionen betragen dann {3} t/a. Die Tafel weist die Einzelbetrachtung des Standes aus.";
    internal const string FUSSNOTE_LEISTUNGSPREIS = "Den Leistungspreis {0} des Stromträgers „{1}“ setzt die Gruppenregel nicht an.";
    internal const string FUSSNOTE_LEISTUNGSPREIS_TARIF = "Den Leistungspreis des Reststromtarifs nach dem Modell „{0}“ setzt die Gruppenregel nicht an.";
    internal const string FUSSNOTE_LEISTUNGSPREIS_TARIF_MONAT = "Den Leistungspreis des Reststromtarifs von {0} €/(kW·Monat) setzt die Gruppenregel nicht an.";

    /// <summary>
    /// Fußnote zur Gruppenregel für die Gruppe „Kosten“ oder „Emissionen“; <c>null</c>, wenn die
    /// Regel den Stand nicht betrifft oder der Wert fehlt.
    /// </summary>
    public string? StromGruppenregelFussnote(CultureInfo? kultur, string gruppe)
    {
        // Without a group figure the rule does not concern this stand, so no footnote is written.
        if (Gruppenzahl == null) return null;
        bool kosten = gruppe == "Kosten";
        // Only the exact group names "Kosten" and "Emissionen" are recognised; any other name,
        // including a different case, yields null.
        if (!kosten && gruppe != "Emissionen") return null;
        double? wert = kosten ? Gruppenzahl.EnergiekostenEuroJahr : Gruppenzahl.CO2TonnenJahr;
        if (!wert.HasValue) return null;

        // A null culture falls back to the report's culture, so resource lookup and number
        // formatting use the same culture.
        CultureInfo k = kultur ?? BerichtTexte.Kultur;
        string? vorlage;
        try
        {
            vorlage = Resource.ResourceManager.GetString(
                kosten ? SCHLUESSEL_FUSSNOTE_KOSTEN : SCHLUESSEL_FUSSNOTE_EMISSION, k);
        }
        catch (Exception)
        {
            vorlage = null;
        }
        // An empty resource string also falls back to the built-in template.
        if (string.IsNullOrEmpty(vorlage)) vorlage = kosten ? FUSSNOTE_KOSTEN : FUSSNOTE_EMISSION;

        string text;
        try
        {
            // Placeholders: {0} stand name, {1} quoted list of users, {2} grid draw with one
            // decimal, {3} costs without decimals or CO₂ with one decimal. For example 1234.56 MWh
            // and 98765.4 €/a give "1,234.6" and "98,765" in an English culture.
            text = string.Format(k, vorlage,
                Anzeige,
                WirtschaftlichkeitCtrl.Zitiert(Gruppenzahl.Verwender, vorlage),
                Gruppenzahl.NetzbezugMWh.ToString("N1", k),
                wert.Value.ToString(kosten ? "N0" : "N1", k));
        }
        catch (FormatException)
        {
            text = vorlage;
        }
        // The demand-charge sentences are appended only to the cost footnote, never to the
        // emission footnote.
        if (kosten && !string.IsNullOrEmpty(Gruppenzahl.LeistungspreisSatz))
            text = text + " " + LeistungspreisFussnote(k);
        // The tariff sentence is added independently, so a footnote may carry both demand-charge
        // sentences.
        if (kosten && !string.IsNullOrEmpty(Gruppenzahl.LeistungspreisTarifModell))
            text = text + " " + LeistungspreisTarifFussnote(k);
        return text;
    }

    private string LeistungspreisFussnote(CultureInfo k)
    {
        string? vorlage;
        try
        {
            vorlage = Resource.ResourceManager.GetString(SCHLUESSEL_FUSSNOTE_LEISTUNGSPREIS, k);
        }
        catch (Exception)
        {
            vorlage = null;
        }
        if (string.IsNullOrEmpty(vorlage)) vorlage = FUSSNOTE_LEISTUNGSPREIS;
        try
        {
            // Only called once the rate is known to be non-empty; a missing carrier shows as "?".
            return string.Format(k, vorlage, Gruppenzahl!.LeistungspreisSatz,
                Gruppenzahl.LeistungspreisTraeger ?? "?");
        }
        catch (FormatException)
        {
            return vorlage;
        }
    }

    private string LeistungspreisTarifFussnote(CultureInfo k)
    {
        // A monthly price takes precedence over the tariff model name; the model is only quoted
        // when no monthly price is set.
        bool monat = Gruppenzahl!.LeistungspreisTarifMonatspreis.HasValue;
        string? vorlage;
        try
        {
            vorlage = Resource.ResourceManager.GetString(
                monat ? SCHLUESSEL_FUSSNOTE_LEISTUNGSPREIS_TARIF_MONAT : SCHLUESSEL_FUSSNOTE_LEISTUNGSPREIS_TARIF, k);
        }
        catch (Exception)
        {
            vorlage = null;
        }
        if (string.IsNullOrEmpty(vorlage))
            vorlage = monat ? FUSSNOTE_LEISTUNGSPREIS_TARIF_MONAT : FUSSNOTE_LEISTUNGSPREIS_TARIF;
        try
        {
            return monat
                ? string.Format(k, vorlage, Gruppenzahl.LeistungspreisTarifMonatspreis!.Value.ToString("N2", k))
                : string.Format(k, vorlage, Gruppenzahl.LeistungspreisTarifModell);
        }
        catch (FormatException)
        {
            return vorlage;
        }
    }

    /// <summary>Projekt- bzw. Variantenname (vom Report aus Stamm/Variante/Datum zusammengesetzt).</summary>
    public string Anzeige => !IstStamm
        ? (!string.IsNullOrEmpty(Variantenname) ? Variantenname : Projektname)
        : "Stamm";

    /// <summary>
    /// Shallow copy: lists, dictionaries, tables and the group figure stay shared with the
    /// original, so changing them through the copy also changes the original.
    /// </summary>
    public VariantenDaten Kopie() => (VariantenDaten)MemberwiseClone();

    public string Projektname = "";
    public string Variantenname = "";

    /// <summary>Pufferauslegungen (TL-Speicherprogramm, Speicherliste T1).</summary>
    public List<PufferAuslegungGespeichert> Pufferauslegungen = [];
    public Dictionary<int, KaeltemaschineTeillastLesewerte> KaeltemaschineTeillast = [];

    /// <summary>
    /// Berichtskennzahlen des Standes (aus der Ergebnismatrix), indiziert anhand der
    /// Zeilen-Identzeichen (CatalogIndexSchema §12). Wert null = nicht gesetzt.
    /// </summary>
    public Dictionary<string, double?> Kennzahlen = [];

    /// <summary>CO₂-Bezugsgröße des Prozessenergie-Programms (08231): "CO2" = CO₂,
    /// "CO2e" = CO₂-Äquivalent.</summary>
    public string EmissionsModus = "CO2";

    /// <summary>
    /// Kessel-Index-Suffixe (<c>-1</c>, <c>-2</c>, …), deren Feuerungsbetrieb in der Simulation
    /// keinen Verbrauch erzeugt hat, obwohl sie in Betrieb waren.
    /// </summary>
    public List<string> KesselOhneVerbrauch = [];

    public double? KaeltestromNetzbezugMWh;          // MWh/a
    public double? KaeltestromKosten;                // €/a
    public double? KaeltestromCO2t;                  // t/a

    /// <summary>Monatszeitreihen (Jahreswert je Gewerkverzweigung); die Summe über die zwölf
    /// Spalten ist der Jahreswert.</summary>
    public ZeitreihenSatz? Zeitreihen;

    public List<Abweichung> Abweichungen = [];
    public List<string> SzenarioLeistungspreisOhneWirkung = [];
}

/// <summary>
/// Der im Gruppenvergleich umgelegte Wert eines Stands (§4.1.3, §9.1.4f): Kosten bzw. Emissionen,
/// bepreister Netzbezug, die beteiligten Stände und der nicht angesetzte Leistungspreis.
/// </summary>
public class StromGruppenzahl
{
    public double? EnergiekostenEuroJahr;
    public double? CO2TonnenJahr;
    public double NetzbezugMWh;
    public List<string>? Verwender;
    public string? LeistungspreisSatz;
    public string? LeistungspreisTraeger;
    public string? LeistungspreisTarifModell;
    public double? LeistungspreisTarifMonatspreis;
}
