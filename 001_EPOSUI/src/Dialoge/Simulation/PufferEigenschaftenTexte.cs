/*
 * Holds the German default wording for a buffer-storage properties dialog: group captions, field
 * labels, option and button texts, hints, and validation and confirmation messages. Every property
 * has a public setter, so any text can be replaced after construction without touching the
 * defaults. Entries containing {0} to {3} are composite-format templates, and the caller must fill
 * those slots in the order given by their summaries or by the notes below. The class holds only
 * strings and runs no logic.
 */
namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Texte der Eigenschaften eines Pufferspeichers.
/// </summary>
public sealed class PufferEigenschaftenTexte
{
    // --- Gruppen ---
    public string GruppeEigenschaften { get; set; } = "Eigenschaften";
    /// <summary>
    /// None of the group captions has a placeholder, so they can be shown as they are, without
    /// formatting.
    /// </summary>
    public string GruppeSchichtung { get; set; } = "Schichtung und Leistungsgrenzen";
    public string GruppeLadereihenfolge { get; set; } = "Ladereihenfolge dieses Speichers";
    public string GruppeVolumen { get; set; } = "Volumen und Verluste";
    public string GruppeTemperaturen { get; set; } = "Temperaturen";
    public string GruppeSchwellen { get; set; } = "Schwellen";
    public string GruppeLeistungsgrenzen { get; set; } = "Leistungsgrenzen";
    public string GruppeSchichtmodell { get; set; } = "Schichtmodell";
    /// <summary>Optionen — Bereitschaft und Frischwassermodul.</summary>
    public string GruppeOptionen { get; set; } = "Bereitschaft und Frischwassermodul";

    // --- Bezeichnungen ---
    public string LabelBereitschaftWeg { get; set; } = "Bereitschaftsverlust:";
    /// <summary>
    /// These option texts have no trailing colon, unlike the Label* entries. They read as the
    /// choices offered after LabelBereitschaftWeg.
    /// </summary>
    public string BereitschaftTag { get; set; } = "Tageswert anteilig zum Füllstand";
    public string BereitschaftTemperatur { get; set; } = "nach Temperatur je Zone";
    public string LabelAufstellraum { get; set; } = "Aufstellraum:";
    public string HinweisAufstellraum { get; set; } = "";
    public string LabelSchichtAnteile { get; set; } = "Zonenanteile von oben:";
    public string BtnVorschlagKombi { get; set; } = "Vorschlag Kombispeicher";
    /// <summary>
    /// Takes one number in {0}. For example, the value 1.8 gives "… Energieeffizienzklasse C: 1.8
    /// kWh/24 h", and the decimal separator depends on the culture the caller formats with. The
    /// unit is part of the text, so the value passed must already be in kWh per 24 h.
    /// </summary>
    public string HinweisBereitschaftFehlt { get; set; } = "Bereitschaftsverlust fehlt — Vorgabe nach Energieeffizienzklasse C: {0} kWh/24 h";
    public string BtnBereitschaftVorgabe { get; set; } = "Vorgabe übernehmen";
    public string HinweisAnteile { get; set; } = "";
    public string LabelFrischwassermodul { get; set; } = "Frischwassermodul";
    public string LabelFwmGraedigkeit { get; set; } = "Grädigkeit Frischwassermodul:";
    public string HinweisFwm { get; set; } = "";
    public string HinweisUebertrager { get; set; } = "Übertrager: Leistung als Entladegrenze eintragen.";
    /// <summary>
    /// The limits 0–35 °C here and 0–20 K in the next line are written into the text, not passed as
    /// placeholders. If the checked ranges change, these strings must be edited to match.
    /// </summary>
    public string FehlerAufstellraum { get; set; } = "Der Aufstellraum muss zwischen 0 und 35 °C liegen.";
    public string FehlerFwmGraedigkeit { get; set; } = "Die Grädigkeit des Frischwassermoduls muss zwischen 0 und 20 K liegen.";
    /// <summary>
    /// {0} receives the detail text of whatever is wrong with the zone shares, appended after the
    /// fixed prefix.
    /// </summary>
    public string FehlerAnteile { get; set; } = "Zonenanteile: {0}";
    public string LabelBezeichner { get; set; } = "Bezeichner:";
    /// <summary>
    /// {0} receives the catalog entry's designation; with "PS 800" the text reads "aus Katalog: PS
    /// 800".
    /// </summary>
    public string HerkunftKatalog { get; set; } = "aus Katalog: {0}";
    public string LabelVerwendung { get; set; } = "Nutzung:";
    public string LabelGesamtvolumen { get; set; } = "Gesamtvolumen:";
    public string LabelBereitschaftsverluste { get; set; } = "Bereitschaftsverluste:";
    public string LabelVorlauf { get; set; } = "Vorlauf:";
    public string LabelRuecklauf { get; set; } = "Rücklauf:";
    public string LabelEinschaltschwelle { get; set; } = "Einschaltschwelle:";
    public string LabelAbschaltschwelle { get; set; } = "Abschaltschwelle:";
    public string LabelSchwelleNachrangig { get; set; } = "Abschaltschwelle nachrangig:";
    public string LabelMindestfuellstand { get; set; } = "Mindestfüllstand:";
    public string LabelSchichten { get; set; } = "Schichten:";
    public string LabelHoehe { get; set; } = "Höhe:";
    public string LabelLambda { get; set; } = "λ effektiv:";
    public string LabelTNutzBW { get; set; } = "Nutztemperatur Brauchwasser:";
    /// <summary>
    /// Defines the scale for the three draw-off heights that follow: 0 is the bottom and 1 is the
    /// top. FehlerEntnahmehoehe enforces the same 0–1 range.
    /// </summary>
    public string LabelEntnahmeKopf { get; set; } = "Entnahmehöhen (0 = unten, 1 = oben):";
    public string LabelEntnahmeHeizung { get; set; } = "Heizung:";
    public string LabelEntnahmeBW { get; set; } = "Brauchwasser:";
    public string LabelEntnahmeProzess { get; set; } = "Prozesswärme:";
    public string LabelLadeleistung { get; set; } = "Ladeleistung max.:";
    public string LabelEntladeleistung { get; set; } = "Entladeleistung max.:";
    public string LabelEntladeprioritaet { get; set; } = "Entladepriorität:";
    /// <summary>
    /// Shown in place of a number when no explicit discharge priority is set.
    /// </summary>
    public string PrioAutomatisch { get; set; } = "automatisch";
    /// <summary>
    /// Column headers of the charging-order table in GruppeLadereihenfolge: plant, generator, sink,
    /// charging priority and the level it charges to.
    /// </summary>
    public string SpalteAnlage { get; set; } = "Anlage";
    public string SpalteErzeuger { get; set; } = "Erzeuger";
    public string SpalteSenke { get; set; } = "Senke";
    public string SpalteLadeprio { get; set; } = "Ladeprio";
    public string SpalteLaedtBis { get; set; } = "lädt bis";
    /// <summary>
    /// The next three texts take no placeholders and replace the table contents: one when the
    /// storage does not exist yet, one when no plant charges it, and one when another storage is
    /// the lead storage.
    /// </summary>
    public string LadenNochNichtAngelegt { get; set; } = "(der Speicher ist noch nicht angelegt)";
    public string LadenKeineAnlage { get; set; } = "(keine Anlage lädt diesen Speicher)";
    public string LadenAmLeitspeicher { get; set; } = "Die Ladereihenfolge wird am Leitspeicher gepflegt.";
    /// <summary>
    /// The four usage names. Kälte stands apart from the other three, which FehlerKlassenSetLeer
    /// lists as the usages to tick.
    /// </summary>
    public string NutzungHeizung { get; set; } = "Heizung";
    public string NutzungBrauchwasser { get; set; } = "Brauchwasser";
    public string NutzungProzess { get; set; } = "Prozesswärme";
    public string NutzungKaelte { get; set; } = "Kälte";
    /// <summary>
    /// {0} is the derived legacy value, shown between German „ “ quotation marks. The next line
    /// quotes the lead storage's designation in the same way.
    /// </summary>
    public string HerleitungVerwendung { get; set; } = "Gespeichert wird zusätzlich der abgeleitete Altwert „{0}“.";
    public string NutzungFolgtLeitspeicher { get; set; } = "Folgt dem Leitspeicher „{0}“: Im Parallelverbund tragen alle Speicher dessen Nutzung.";
    public string LabelKaltVorlauf { get; set; } = "Kaltwasser-Vorlauf:";
    public string LabelKaltRuecklauf { get; set; } = "Kaltwasser-Rücklauf:";
    public string HinweisKaeltespeicher { get; set; } = "";
    /// <summary>
    /// Carries no values: it only states that in cold storage the flow temperature is below the
    /// return temperature.
    /// </summary>
    public string FehlerKaeltepaar { get; set; } = "Beim Kältespeicher liegt der Vorlauf unter dem Rücklauf.";
    public string LabelHaltetemperatur { get; set; } = "Haltetemperatur:";
    public string LabelKaltwasserProjekt { get; set; } = "Kaltwasser (aus dem Projekt):";
    public string LabelZapftemperatur { get; set; } = "Zapftemperatur:";
    /// <summary>
    /// Label for the heat-exchanger output. HinweisUebertrager explains that this output is entered
    /// as a discharge limit.
    /// </summary>
    public string LabelLadeleistungWt { get; set; } = "Leistung des Wärmetauschers:";
    /// <summary>{0} Vorgabe in °C.</summary>
    public string VorgabeHaltetemperatur { get; set; } = "Vorgabe: {0} °C";
    /// <summary>{0} Vorgabe in °C.</summary>
    public string HinweisHaltetemperaturGewaehlt { get; set; } = "Gewählt — leer gilt die Vorgabe {0} °C (Speichertemperatur des Projekts).";
    /// <summary>
    /// Button text that goes with VorgabeHaltetemperatur and HinweisHaltetemperaturGewaehlt, which
    /// both show the default holding temperature in {0}.
    /// </summary>
    public string BtnHaltetemperaturVorgabe { get; set; } = "Vorgabe verwenden";
    /// <summary>{0} Katalogleistung in kW.</summary>
    public string HinweisKatalogLeistung { get; set; } = "Der Katalogsatz führt {0} kW — maßgeblich ist der Wert dieses Feldes; leer heißt unbegrenzt.";
    /// <summary>{0} Nutzbare Kapazität.</summary>
    public string AnzeigeQmax { get; set; } = "Nutzbare Kapazität: {0} kWh";
    /// <summary>{0} Nutzbare Kapazität dieses Speichers mit den Temperaturen des Leitspeichers; {1} dessen Bezeichner.</summary>
    public string AnzeigeQmaxVerbund { get; set; } = "→  Q_max {0} kWh im Verbund: Volumen dieses Speichers mit den Temperaturen des Leitspeichers „{1}“";
    /// <summary>{0} Herleitung Verbund.</summary>
    public string AnzeigeNichtMitgerechnet { get; set; } = "→  Nicht mitgerechnet: {0}";
    /// <summary>{0} Bezeichner des Leitspeichers.</summary>
    public string WirktNichtImVerbund { get; set; } = "Wirkt nicht: Im Parallelverbund gilt der Wert des Leitspeichers „{0}“.";
    /// <summary>{0} Bezeichner des Leitspeichers.</summary>
    public string WirktNichtImVerbundSchichtung { get; set; } = "Wirkt nicht: Im Parallelverbund rechnet der Speicher ohne Schichtung im Vorrat des Leitspeichers „{0}“.";
    /// <summary>{0} Bezeichner des Leitspeichers.</summary>
    public string WirktNichtImVerbundGruppe { get; set; } = "Wirkt nicht: Im Parallelverbund gelten die Einstellungen dieser Gruppe am Leitspeicher „{0}“.";
    /// <summary>{0} Bezeichner des Leitspeichers.</summary>
    public string WirktNichtImVerbundTemperatur { get; set; } = "Wirkt nicht: Im Parallelverbund gilt das Temperaturpaar des Leitspeichers „{0}“.";
    /// <summary>{0} Bezeichner des Leitspeichers.</summary>
    public string WirktNichtImVerbundHaltetemperatur { get; set; } = "Wirkt nicht: Im Parallelverbund gilt die Haltetemperatur des Leitspeichers „{0}“ über dem Kaltwasser des Projekts.";

    // --- Prüfmeldungen ---
    public string FehlerBezeichnerFehlt { get; set; } = "Bitte einen Bezeichner eintragen oder einen Katalogeintrag wählen.";
    /// <summary>
    /// Names Heizung, Brauchwasser and Prozesswärme literally instead of using the Nutzung*
    /// properties. Replacing those properties therefore does not change this message, and it needs
    /// its own edit.
    /// </summary>
    public string FehlerKlassenSetLeer { get; set; } = "Mindestens eine Nutzung muss angehakt sein: Heizung, Brauchwasser oder Prozesswärme. Einen Speicher ohne Nutzung entlädt keine Anlage (Konzept 6.1).";
    public string FehlerVolumen { get; set; } = "Bitte ein Gesamtvolumen in Litern eintragen (ganze Zahl größer 0).";
    public string FehlerVerluste { get; set; } = "Die Bereitschaftsverluste müssen eine Zahl ≥ 0 sein [kWh/24h].";
    /// <summary>
    /// In this line and the next, {0} is filled with one of the Name* texts below. For example,
    /// NameEinschaltschwelle gives "Die Einschaltschwelle muss zwischen 0 und 100 % liegen."
    /// </summary>
    public string FehlerSchwelleZahl { get; set; } = "Die {0} muss eine Zahl sein [%].";
    public string FehlerSchwelleBereich { get; set; } = "Die {0} muss zwischen 0 und 100 % liegen.";
    /// <summary>
    /// The next four messages together describe the required threshold order: switch-on &lt;
    /// lower-priority switch-off ≤ switch-off, and minimum level &lt; switch-off. For example, 20
    /// %, 60 % and 80 % with a minimum level of 10 % meets all four.
    /// </summary>
    public string FehlerEinKleinerAus { get; set; } = "Die Einschaltschwelle muss kleiner als die Abschaltschwelle sein.";
    public string FehlerNachrangUeberAus { get; set; } = "Die Abschaltschwelle für nachrangige Erzeuger darf die Abschaltschwelle nicht überschreiten - sie ist die Reservezone für den Vorrang (Konzept 3.4).";
    public string FehlerNachrangUnterEin { get; set; } = "Die Abschaltschwelle für nachrangige Erzeuger muss über der Einschaltschwelle liegen.";
    public string FehlerReserveUeberAus { get; set; } = "Der Mindestfüllstand muss unter der Abschaltschwelle liegen - sonst könnte der Speicher keinen Bedarf mehr decken.";
    /// <summary>
    /// Height, effective conductivity and domestic-water use temperature must each be strictly
    /// greater than 0. Powers and standby losses only need to be ≥ 0.
    /// </summary>
    public string FehlerHoehe { get; set; } = "Die Schichthöhe muss eine Zahl größer 0 sein [m].";
    public string FehlerLambdaEff { get; set; } = "Der effektive Wärmeleitwert muss eine Zahl größer 0 sein [W/(m·K)].";
    public string FehlerTNutzBW { get; set; } = "Die Nutztemperatur Brauchwasser muss eine Zahl größer 0 sein [°C].";
    /// <summary>
    /// {0} names which draw-off height is out of range. The text expects a value from 0 to 1
    /// inclusive.
    /// </summary>
    public string FehlerEntnahmehoehe { get; set; } = "Die Entnahmehöhe {0} muss zwischen 0 und 1 liegen.";
    /// <summary>
    /// Used with NameLadeleistungMax or NameEntladeleistungMax. For example: "Die maximale
    /// Ladeleistung muss eine Zahl ≥ 0 sein [kW]."
    /// </summary>
    public string FehlerLeistung { get; set; } = "Die {0} muss eine Zahl ≥ 0 sein [kW].";
    /// <summary>
    /// {0} is the designation of the storage that leads a parallel group and therefore may not use
    /// stratification.
    /// </summary>
    public string FehlerSchichtungAmVerbund { get; set; } = "Der Speicher „{0}“ ist Leitspeicher eines Parallelverbunds und kann deshalb keine Schichtung führen.";
    /// <summary>
    /// These nouns are only inserted into the {0} slots of FehlerSchwelleZahl,
    /// FehlerSchwelleBereich and FehlerLeistung. Each template begins with "Die" in front of the
    /// slot.
    /// </summary>
    public string NameEinschaltschwelle { get; set; } = "Einschaltschwelle";
    public string NameAbschaltschwelle { get; set; } = "Abschaltschwelle";
    public string NameAbschaltschwelleNachrang { get; set; } = "Abschaltschwelle für nachrangige Erzeuger";
    public string NameMindestfuellstand { get; set; } = "Mindestfüllstand";
    public string NameLadeleistungMax { get; set; } = "maximale Ladeleistung";
    public string NameEntladeleistungMax { get; set; } = "maximale Entladeleistung";

    /// <summary>{0} Speichername, {1} alte Nutzung, {2} neue Nutzung, {3} betroffene Anlagen.</summary>
    public string MeldungKlassensetwechsel { get; set; } = "Der Pufferspeicher „{0}“ wechselt die Nutzung von {1} auf {2}.\n\nBetroffen sind:\n\n  • {3}\n\nTrotzdem fortfahren?";
}
