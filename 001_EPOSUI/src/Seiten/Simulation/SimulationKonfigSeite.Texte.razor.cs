/*
 * Holds the configurable texts of the simulation configuration page and a set of string-returning
 * commands that change the selected generator's heat source, source temperature, heat-pump
 * priority and operating mode. Each command first runs KiVorpruefung, which refuses when the data
 * is locked, an overlay editor is open on either level, no row is selected, or a heat-pump-only
 * change targets another plant. A command that passes then validates its argument and, in most
 * cases, writes through the matching delegate on Dienste, reloads with Neuladen and requests a
 * re-render with KiZeichnen. Every command returns null on success and a user-facing message
 * otherwise, so callers can tell success from failure only by null. The [Parameter] strings serve
 * as format templates and, for the Steuerwert properties, as the control values the commands
 * compare against.
 */
using System;
using System.Collections.Generic;
using EPOS.UI.Bausteine;
using static EPOS.UI.Bausteine.EnergietraegerWahl;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Simulation konfigurieren: Erzeuger der Simulation mit Betriebsmodus,
/// Priorität und Wärmequelle sowie die Pufferspeicher des Projekts.
/// </summary>
public partial class SimulationKonfigSeite : ComponentBase, IDisposable
{
    /// <summary>Hinweiszeile im Kopf.</summary>
    [Parameter] public string KopfText { get; set; } = "Erzeuger definieren, Pufferspeicher zuordnen:";
    /// <summary>Hilfe — ID des Hilfetexts.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_Simulation_Config.btn_Help";
    [Parameter] public string HilfeSchluesselBerechnung { get; set; } = "Form_Simulation_Config.Berechnung";
    [Parameter] public string HilfeKurztextBerechnung { get; set; } = "Berechnungsweg: Simulationsablauf";

    /// <summary>Ansicht — Bezeichnungen der beiden Schaltflächen.</summary>
    [Parameter] public string AnsichtLabel { get; set; } = "Ansicht:";
    [Parameter] public string AnsichtListe { get; set; } = "Liste";
    [Parameter] public string AnsichtSchema { get; set; } = "Schema";
    [Parameter] public string KopfErzeuger { get; set; } = "Komponenten der Simulation";
    [Parameter] public string KopfSpeicher { get; set; } = "Speicher im Projekt";
    /// <summary>Hinweis zu den Stromspeichern des Projekts.</summary>
    [Parameter] public string StromspeicherHinweis { get; set; }
        = "Stromspeicher des Projekts — Betriebsführung links unter „Energiespeicher“.";
    /// <summary>„Anlagen im Projekt…" öffnet dieselbe Anlagenauswahl wie auf der Startseite.</summary>
    [Parameter] public string AnlageHinzuText { get; set; } = "„Anlagen im Projekt…“ öffnet denselben Dialog wie die Kachel der Startseite; dort werden Anlagen angelegt und geändert, danach liest die Seite neu.";
    /// <summary>Einblendung — {0} wird durch die Anzahl nicht gewählter ersetzt.</summary>
    [Parameter] public string VerfuegbarEinblenden { get; set; } = "+ Nicht gewählte Komponenten anzeigen ({0}) …";
    /// <summary>
    /// Counterpart to VerfuegbarEinblenden; it has no placeholder, so it takes no format argument.
    /// </summary>
    [Parameter] public string VerfuegbarAusblenden { get; set; } = "− Nicht gewählte Komponenten ausblenden";
    /// <summary>Meldung über Erzeuger, die nicht in der Simulation sind.</summary>
    [Parameter] public string NichtAufgenommenEiner { get; set; } = "Ein Erzeuger ist im Projekt angelegt, aber nicht in der Simulation — er rechnet nicht.";
    /// <summary>
    /// Plural form of the message above: {0} takes the number of generators that are not in the
    /// simulation, while the singular text has no placeholder.
    /// </summary>
    [Parameter] public string NichtAufgenommenMehrere { get; set; } = "{0} Erzeuger sind im Projekt angelegt, aber nicht in der Simulation — sie rechnen nicht.";
    [Parameter] public string NichtAufgenommenKnopf { get; set; } = "einblenden";
    /// <summary>Von Hand gepflegte Reihenfolge: eine Meldung mit Wiederherstellung.</summary>
    [Parameter] public string GepflegtText { get; set; } = "Die Reihenfolge dieses Projekts ist von Hand gepflegt; neue Erzeuger kommen nicht mehr von selbst hinein.";
    [Parameter] public string GepflegtKnopf { get; set; } = "Automatik wieder übernehmen";
    /// <summary>Knopf zum Aufnehmen eines nicht gewählten Erzeugers.</summary>
    [Parameter] public string AufnehmenText { get; set; } = "+ aufnehmen";
    /// <summary>Tooltips der Kopflinie (Kaskade umsortieren / aufnehmen / herausnehmen).</summary>
    [Parameter] public string TipHoch { get; set; } = "In der Kaskade nach vorn";
    [Parameter] public string TipRunter { get; set; } = "In der Kaskade nach hinten";
    [Parameter] public string TipBearbeiten { get; set; } = "Wärmesenken bearbeiten";
    [Parameter] public string TipEntfernen { get; set; } = "Aus der Simulation nehmen";
    [Parameter] public string TipAufnehmen { get; set; } = "In die Simulation aufnehmen";
    [Parameter] public string TipAufklappen { get; set; } = "Gerätedaten anzeigen";
    /// <summary>{0} Lader, {1} Abnehmer.</summary>
    [Parameter] public string BilanzText { get; set; } = "{0} Lader · {1} Abnehmer";
    /// <summary>Tooltips der Speicherzeilen.</summary>
    [Parameter] public string TipSpeicherBearbeiten { get; set; } = "Pufferspeicher bearbeiten";
    [Parameter] public string TipSpeicherAufklappen { get; set; } = "Einzelheiten anzeigen";

    // ── Schaltflächen der Speicher: Verwaltung → Auslegung → Konfiguration.
    [Parameter] public string BtnPufferVerwalten { get; set; } = "Pufferspeicher anlegen / verwalten…";
    [Parameter] public string BtnStromspeicherAuslegen { get; set; } = "Stromspeicher auslegen…";
    [Parameter] public string BtnPufferAuslegen { get; set; } = "Pufferspeicher auslegen…";
    [Parameter] public string BtnKonfigurationText { get; set; } = "Konfiguration…";
    /// <summary>{0} = Anlage, deren Konfiguration angezeigt wird.</summary>
    [Parameter] public string KonfigTitelText { get; set; } = "Konfiguration · {0}";
    /// <summary>Die Wahl des Booster-Lesepunkts.</summary>
    [Parameter] public string LesepunktText { get; set; } = "Booster liest Speicherzustand vom Stundenanfang (konservativ)";
    [Parameter] public string BtnSpeichern { get; set; } = "Konfiguration speichern";
    [Parameter] public string StatusGespeichert { get; set; } = "Konfiguration erfolgreich gespeichert";
    /// <summary>Die beiden Lesezeitpunkte der Booster-WP als Meldung.</summary>
    [Parameter] public string StatusLesepunktDavor { get; set; } = "Der Booster liest den Speicherzustand vom Stundenanfang.";
    [Parameter] public string StatusLesepunktDanach { get; set; } = "Der Booster liest den Speicherzustand nach der vorrangigen Anlage.";
    [Parameter] public string StatusEinstellungFehler { get; set; } = "Die Einstellung konnte nicht gespeichert werden.";
    [Parameter] public string StatusKonfigFehler { get; set; } = "Die Konfiguration der Wärmepumpe konnte nicht gespeichert werden.";

    [Parameter] public string SchemaLeerText { get; set; } = "Für dieses Projekt ist noch keine Hydraulik konfiguriert.";
    [Parameter] public string SchemaWarnungText { get; set; } = "Vorlauf unter dem Puffer-Sollwert";
    [Parameter] public string SchemaAbnehmerWarnungText { get; set; } = "Kein Versorger";
    [Parameter] public string SchemaKetteKopfText { get; set; } = "Kaskadenkette";
    [Parameter] public string SchemaKeineKetteText { get; set; } = "Dieses Projekt führt keine Kaskade.";

    /// <summary>Betriebsmodus: Titel und Meldungstexte.</summary>
    [Parameter] public string ModusTitel { get; set; } = "Betriebsmodus";
    /// <summary>{0} — die gewählte Anlage.</summary>
    [Parameter] public string MsgModusNurWp { get; set; } =
        "Der Betriebsmodus ist heute nur für Wärmepumpen wirksam.\n\nAnlage: {0}";
    /// <summary>
    /// KiBetriebsmodusSetzen shows this as a Hinweis after a PV mode was written while the project
    /// has no photovoltaics selected; the write is kept and the command still returns null.
    /// </summary>
    [Parameter] public string MsgPvAuswahl { get; set; } =
        "Hinweis: Für den PV-optimierten Betrieb muss die Photovoltaik ausgewählt sein.";
    /// <summary>Steuerwert des PV-optimierten Betriebs.</summary>
    [Parameter] public string SteuerwertPv { get; set; } = "PV";

    /// <summary>WP-Priorität: Titel und Frage; {0} ist die Anlagen-Bezeichnung.</summary>
    [Parameter] public string PrioTitel { get; set; } = "WP-Priorität";
    /// <summary>
    /// {0} is the plant designation in the priority prompt.
    /// </summary>
    [Parameter] public string PrioFrage { get; set; } = "Einsatzreihenfolge von „{0}“:";
    /// <summary>{0} — Anlagen-Bezeichnung.</summary>
    [Parameter] public string MsgWpPrioNurWp { get; set; } =
        "Die WP-Priorität regelt die Reihenfolge der Wärmepumpen untereinander.\nFür {0} ist sie ohne Bedeutung.";

    /// <summary>Quellenwahl: Titel und Meldungstexte.</summary>
    [Parameter] public string QuellenwahlTitel { get; set; } = "Wärmequelle";
    [Parameter] public string MsgQuelleArt { get; set; } =
        "Eine Wärmequelle wählen können nur die Wärmepumpe und der Heizkessel.";
    /// <summary>{0} — Bauarttext der gewählten WP.</summary>
    [Parameter] public string MsgLuftWasser { get; set; } =
        "Die Bauart „{0}“ bezieht ihre Wärme aus der Außenluft; eine andere Quelle ist nicht wählbar.";
    [Parameter] public string KonstantTitel { get; set; } = "Konstante Quelltemperatur";
    /// <summary>{0} — Anlagen-Bezeichnung.</summary>
    [Parameter] public string KonstantFrage { get; set; } = "Quelltemperatur von „{0}“ [°C]:";
    [Parameter] public string CsvTitel { get; set; } = "Quellprofil aus Datei";
    [Parameter] public string CsvFrage { get; set; } = "{0}\n\nJetzt Datei auswählen?";
    [Parameter] public string CsvFormatHinweis { get; set; } = "";
    [Parameter] public string CsvJaText { get; set; } = "OK";
    [Parameter] public string CsvNeinText { get; set; } = "Abbrechen";

    /// <summary>Steuerwerte der Quellentypen.</summary>
    [Parameter] public string SteuerwertQuelleKonstant { get; set; } = "Konstant";
    /// <summary>
    /// These source control values are compared with Quellentyp.Wert in KiQuelleSetzen and decide
    /// its branch. CSV only returns a file prompt, while Pufferspeicher, Profil and Erdreich go
    /// through QuelleGewaehlt. Every other type is written directly, so changing a value here
    /// changes which branch a request takes.
    /// </summary>
    [Parameter] public string SteuerwertQuellePuffer { get; set; } = "Pufferspeicher";
    [Parameter] public string SteuerwertQuellprofil { get; set; } = "Profil";
    [Parameter] public string SteuerwertQuelleCsv { get; set; } = "CSV";
    [Parameter] public string SteuerwertQuelleErdreich { get; set; } = "Erdreich";
    /// <summary>Titel der Dialoge zu den Quellentypen.</summary>
    [Parameter] public string QuellePufferTitel { get; set; } = "Wärmequelle Pufferspeicher";
    [Parameter] public string QuellprofilTitel { get; set; } = "Quellprofil";
    [Parameter] public string ErdreichTitel { get; set; } = "Wärmequelle Erdreich";
    [Parameter] public string SenkeTitel { get; set; } = "Wärmesenken";

    [Parameter] public string VerwaltungTitel { get; set; } = "Verwaltung Pufferspeicher";

    private SimulationKonfigDaten _daten = new SimulationKonfigDaten();
    private ParameterDaten _parameter = new ParameterDaten();
    private string _ansicht = "LISTE";
    private string _auswahl = "";
    private int _lueckeGeprueft = -1;
    private string _status = "";
    private WarnStufe _statusStufe = WarnStufe.Erfolg;
    private string _gebaeudeMeldung = "";
    private string _anlagenMeldung = "";
    private WarnStufe _anlagenMeldungStufe = WarnStufe.Fehler;
    [Parameter] public string StartBlatt { get; set; } = "";
    private string _startBlattAngewandt = "";
    private WarnStufe _gebaeudeMeldungStufe = WarnStufe.Warnung;
    private int _kaelteAnlagenJeKopie = 1;
    private string _kaelteTitel = "";
    private string _kaelteMeldung = "";
    private BrauchwasserKarte _bwKarte = BrauchwasserKarte.OhneGaben(Resource.GBW_BLATT_SPERRE_OHNE_GABEN);
    private string _bwMeldung = string.Empty;
    /// <summary>
    /// Cache of WpKonfigStand records keyed by int; the field is readonly, so the dictionary object
    /// stays the same and only its contents change. _wpKurz below holds the same record type
    /// separately.
    /// </summary>
    private readonly Dictionary<int, WpKonfigStand> _erzKurz = new Dictionary<int, WpKonfigStand>();
    private readonly Dictionary<int, WpKonfigStand> _wpKurz = new Dictionary<int, WpKonfigStand>();
    private string _statusOrt = "komponenten";
    /// <summary>
    /// Built once per instance from the first eight hex digits of a fresh GUID, e.g.
    /// "simkonf-speichern-3f2a9c1b", so separate instances get different ids.
    /// </summary>
    private readonly string _erklaerungId = "simkonf-speichern-" + Guid.NewGuid().ToString("N").Substring(0, 8);
    /// <summary>
    /// Starts as an empty array rather than null, so it can be enumerated before any data is
    /// loaded; _konfigKatalog below follows the same pattern.
    /// </summary>
    private IReadOnlyList<Quellentyp> _quellentypen = Array.Empty<Quellentyp>();
    private string _quelleTypJetzt = "";
    private string _quelleTypNeu = "";
    private string _wertFrage = "";
    private string _csvFrage = "";
    private string _konfigTitel = "";
    private IReadOnlyList<EnergietraegerWahl.Eintrag> _konfigKatalog = Array.Empty<EnergietraegerWahl.Eintrag>();

    /// <summary>
    /// Static pairs of index and unit label shared by all instances: index 0 is percent and index 1
    /// is kWh per year.
    /// </summary>
    private static readonly IReadOnlyList<(int Index, string Label)> KanalEinheiten = new (int, string)[]
    {
        (0, "%"),
        (1, "kWh/a"),
    };

    /// <summary>Setzt den Quellentyp der gewählten Anlage; liefert eine Meldung oder null bei Erfolg.</summary>
    public string KiQuelleSetzen(string typ)
    {
        // Runs without the heat-pump restriction, so any plant may be given a source here. On
        // failure fehler is returned, and it is null only when zeile is set.
        var fehler = KiVorpruefung(false, out var zeile);
        if (fehler != null || zeile == null)
            return fehler;

        // Plants bound to one source by their design are refused before the requested type is
        // looked up, so even a valid type yields MsgLuftWasser with the plant's type text.
        if (zeile.IstWaermepumpe && zeile.BauartGebunden)
            return string.Format(MsgLuftWasser, zeile.WpTypAnzeige);

        Quellentyp gefunden = null;
        // The loop has no break, so when several entries share the same Wert the last match wins.
        // Matching is ordinal, so "csv" would not match "CSV".
        foreach (var quellentyp in KiQuellentypen())
        {
            if (string.Equals(quellentyp.Wert, typ, StringComparison.Ordinal))
                gefunden = quellentyp;
        }
        if (gefunden == null)
            return string.Format(Resource.KI_SIM_WERT_UNBEKANNT, typ);

        // A file source is not written here; the caller only receives a message naming the entry's
        // display text.
        if (typ == SteuerwertQuelleCsv)
            return string.Format(Resource.KI_SIM_QUELLE_DATEI, gefunden.Text);

        if (typ == SteuerwertQuellePuffer || typ == SteuerwertQuellprofil || typ == SteuerwertQuelleErdreich)
        {
            // The selected row is stored in _zeile before QuelleGewaehlt runs, because that call
            // receives only the type. The returned message names the entry and the dialog title
            // chosen by type.
            _zeile = zeile;
            QuelleGewaehlt(typ);
            KiZeichnen();
            var titel = typ == SteuerwertQuellePuffer ? QuellePufferTitel
                : typ == SteuerwertQuellprofil ? QuellprofilTitel
                : ErdreichTitel;
            return string.Format(Resource.KI_SIM_QUELLE_DIALOG, gefunden.Text, titel);
        }

        // Only the constant source carries a temperature. It is the current value from
        // QuelleTemperatur for this plant, or 10 when Dienste or that delegate is null. All other
        // types write 0.
        double temperatur = typ == SteuerwertQuelleKonstant
            ? Dienste?.QuelleTemperatur?.Invoke(zeile.IdAnlage) ?? 10d
            : 0d;

        // Checked after the CSV and dialog branches, so Pufferspeicher, Profil, Erdreich and CSV
        // requests never reach this delegate.
        if (Dienste?.QuelleEinfachSchreiben == null)
            return Resource.KI_SIM_KEIN_SCHREIBWEG;

        Dienste.QuelleEinfachSchreiben(zeile.IdAnlage, typ, temperatur);
        // Neuladen runs before the re-render so that the redrawn page reflects the value just
        // written.
        Neuladen();
        KiZeichnen();
        return null;
    }

    /// <summary>Setzt die konstante Quelltemperatur der gewählten Anlage.</summary>
    public string KiQuelltemperaturSetzen(double temperatur)
    {
        var fehler = KiVorpruefung(false, out var zeile);
        if (fehler != null || zeile == null)
            return fehler;

        // Only allowed while the current source from KiQuelle is the constant one. Otherwise the
        // message names that type by its display text, and falls back to the raw control value
        // when no entry has that Wert.
        if (!string.Equals(KiQuelle(), SteuerwertQuelleKonstant, StringComparison.Ordinal))
        {
            var anzeige = SteuerwertQuelleKonstant;
            foreach (var quellentyp in KiQuellentypen())
            {
                if (quellentyp.Wert == SteuerwertQuelleKonstant)
                    anzeige = quellentyp.Text;
            }
            return string.Format(Resource.KI_SIM_QUELLTEMP_NUR_KONSTANT, anzeige);
        }

        if (Dienste?.QuelleEinfachSchreiben == null)
            return Resource.KI_SIM_KEIN_SCHREIBWEG;

        // The type is written again as Konstant together with the new temperature, through the
        // same write path as KiQuelleSetzen.
        Dienste.QuelleEinfachSchreiben(zeile.IdAnlage, SteuerwertQuelleKonstant, temperatur);
        Neuladen();
        KiZeichnen();
        return null;
    }

    /// <summary>Setzt die WP-Priorität der gewählten Wärmepumpe.</summary>
    public string KiPrioritaetSetzen(int prioritaet)
    {
        // Passes true, so plants that are not heat pumps are refused with KI_SIM_NUR_WP.
        var fehler = KiVorpruefung(true, out var zeile);
        if (fehler != null || zeile == null)
            return fehler;

        // The priority must be at least 1; 0 and negative values are rejected before any write.
        if (prioritaet <= 0)
            return Resource.KI_SIM_PRIORITAET_POSITIV;

        if (Dienste?.PrioritaetSchreiben == null)
            return Resource.KI_SIM_KEIN_SCHREIBWEG;

        Dienste.PrioritaetSchreiben(zeile.IdAnlage, prioritaet);
        Neuladen();
        KiZeichnen();
        return null;
    }

    /// <summary>Die wählbaren Betriebsmodi (Steuerwert, Anzeige) und der aktuelle Modus der gewählten Wärmepumpe.</summary>
    public (IReadOnlyList<(string, string)>, string) KiBetriebsmodi()
    {
        // A read-only query: unlike the setters, it makes no lock or overlay check.
        var zeile = KiAnlage;
        // No row, a row that is not a heat pump, or no data from BetriebsmodusGaben each give an
        // empty list and an empty current mode.
        if (zeile == null || !zeile.IstWaermepumpe)
            return (Array.Empty<(string, string)>(), "");

        var gaben = Dienste?.BetriebsmodusGaben?.Invoke(zeile.IdAnlage);
        if (gaben == null)
            return (Array.Empty<(string, string)>(), "");

        // Missing keys and values that are not strings both read as an empty string.
        string Text(string schluessel) =>
            gaben.TryGetValue(schluessel, out var wert) ? wert as string ?? "" : "";

        // Fixed order of runtime, output and PV; each tuple is (control value, display text), read
        // from the returned dictionary.
        var modi = new List<(string, string)>
        {
            (Text("SteuerwertLaufzeit"), Text("RbLaufzeit")),
            (Text("SteuerwertLeistung"), Text("RbLeistung")),
            (Text("SteuerwertPv"), Text("RbPv")),
        };

        var aktuell = Text("AktuellerModus");
        // Any current mode other than the output or PV value is reported as the runtime value. For
        // example, an AktuellerModus of "" or an unknown string yields Text("SteuerwertLaufzeit").
        if (aktuell != Text("SteuerwertLeistung") && aktuell != Text("SteuerwertPv"))
            aktuell = Text("SteuerwertLaufzeit");

        return (modi, aktuell);
    }

    /// <summary>Setzt den Betriebsmodus der gewählten Wärmepumpe.</summary>
    public string KiBetriebsmodusSetzen(string modus)
    {
        var fehler = KiVorpruefung(true, out var zeile);
        if (fehler != null || zeile == null)
            return fehler;

        bool bekannt = false;
        // Checks against the same list that KiBetriebsmodi offers, comparing control values
        // ordinally; a mode not in that list returns KI_SIM_WERT_UNBEKANNT.
        foreach (var eintrag in KiBetriebsmodi().Item1)
        {
            if (string.Equals(eintrag.Item1, modus, StringComparison.Ordinal))
                bekannt = true;
        }
        if (!bekannt)
            return string.Format(Resource.KI_SIM_WERT_UNBEKANNT, modus);

        if (Dienste?.BetriebsmodusSchreiben == null)
            return Resource.KI_SIM_KEIN_SCHREIBWEG;

        Dienste.BetriebsmodusSchreiben(zeile.IdAnlage, modus);
        // Compares with the SteuerwertPv parameter, not with the PV value from the dictionary. The
        // notice is only a hint, and the command still counts as a success.
        if (string.Equals(modus, SteuerwertPv, StringComparison.Ordinal) && !_daten.PvGewaehlt)
            Melden(MsgPvAuswahl, WarnStufe.Hinweis);

        Neuladen();
        KiZeichnen();
        return null;
    }

    /// <summary>
    /// Shared guard of the setters. zeile is assigned first, so the out value is KiAnlage even when
    /// an error is returned. The order of checks sets which message wins: lock first, then open
    /// overlays, then the selection, then the plant type.
    /// </summary>
    private string KiVorpruefung(bool nurWaermepumpe, out ErzeugerZeile zeile)
    {
        zeile = KiAnlage;
        if (_daten.Gesperrt)
            return KiSperrgrund();
        // Any editor other than Keine on _ebene1 or _ebene2 blocks changes.
        if (_ebene1 != Editor.Keine || _ebene2 != Editor.Keine)
            return Resource.KI_SIM_UEBERLAGERUNG_OFFEN;
        if (zeile == null)
            return Resource.KI_SIM_ANLAGE_FEHLT;
        if (nurWaermepumpe && !zeile.IstWaermepumpe)
            return string.Format(Resource.KI_SIM_NUR_WP, zeile.Bezeichner);
        return null;
    }

    private void KiZeichnen()
    {
        // InvokeAsync queues StateHasChanged on the component's dispatcher, so this works when
        // called from outside the render context. The task is discarded and not awaited.
        _ = InvokeAsync(StateHasChanged);
    }

    private string KiSperrgrund()
    {
        // A blank lock reason falls back to the generic no-write-path message.
        return string.IsNullOrWhiteSpace(_daten.Sperrgrund)
            ? Resource.KI_SIM_KEIN_SCHREIBWEG
            : _daten.Sperrgrund;
    }

    /// <summary>
    /// Value type of _erzKurz and _wpKurz: an identification line, its list of warnings, and an
    /// optional warning text that defaults to null.
    /// </summary>
    private sealed record WpKonfigStand(string Kennzeile, IReadOnlyList<string> Warnungen, string Warntext = null);

    /// <summary>
    /// Overlay editors: _ebene1 and _ebene2 each hold one, and KiVorpruefung requires Keine on both
    /// before any change.
    /// </summary>
    private enum Editor
    {
        Keine = 0,
        Betriebsmodus = 1,
        WpPrioritaet = 2,
        Quellenwahl = 3,
        QuelleKonstant = 4,
        QuelleCsvFrage = 5,
        Waermesenke = 6,
        Pufferverwaltung = 7,
        QuellePuffer = 8,
        Quellprofil = 9,
        QuelleErdreich = 10,
        Komponentenkonfig = 11,
    }

    /// <summary>
    /// Keiner is 0 and is therefore the default value of an unassigned Schemaweg field.
    /// </summary>
    private enum Schemaweg
    {
        Keiner = 0,
        Pufferverwaltung = 1,
        Waermesenke = 2,
        Waermequelle = 3,
        Kaeltemaschinen = 4,
    }
}
