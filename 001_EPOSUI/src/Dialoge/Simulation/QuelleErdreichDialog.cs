using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Dialog <b>Wärmequelle Erdreich</b> — Erdkollektor <b>oder</b> Erdsonde: sie
/// stehen in einem Ausschlussverhältnis, der nicht gewählte Zweig ist
/// ausgegraut.
/// <para>
/// Unten zeigt die <b>Auslegungsprüfung nach VDI 4640 Blatt 2</b> das Ergebnis
/// des letzten Simulationslaufs bzw. ohne Lauf eine Vorprüfung aus den
/// Auslegungswerten.
/// </para>
/// <para>
/// Der Jahresgang der Quelltemperatur steht als Jahreskurve im Diagramm
/// (<see cref="DiagrammSvg"/>): für die Sonde die ungestörte Erdreichtemperatur,
/// für den Kollektor der gedämpfte Jahreslauf in Verlegetiefe.
/// </para>
/// </summary>
public class QuelleErdreichDialog : Farbwahlwirt, IDisposable
{
    /// <summary>Index des Erdsystems „Erdkollektor" im Auswahlfeld.</summary>
    public const int KOLLEKTOR = 0;

    /// <summary>Index des Erdsystems „Erdsonde" im Auswahlfeld.</summary>
    public const int SONDE = 1;

    /// <summary>
    /// Reference to the root div, captured during rendering and focused after the first render so
    /// that key presses such as Escape reach BeiTaste.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Selects the active branch: true means probe, false means collector. Switching never clears
    /// the other branch's values; they stay in their fields and are only greyed out.
    /// </summary>
    private bool _sonde;
    /// <summary>
    /// Collector laying depth in metres. Null means the field is empty, and Eingabesatz rejects
    /// null only while the collector branch is active.
    /// </summary>
    private double? _tiefe;
    private double? _flaeche;
    /// <summary>
    /// Probe length in metres. It is stored back into Daten.Tiefe when the probe is chosen, because
    /// the record keeps one depth field for both systems.
    /// </summary>
    private double? _laenge;
    /// <summary>
    /// Number of probes. It must be at least 1 for the probe branch. If it is null, the check in
    /// PruefungAktualisieren still counts one probe.
    /// </summary>
    private int? _anzahl;
    /// <summary>
    /// Usable spread in kelvin. It is required and must be positive for both branches, or
    /// Eingabesatz returns MsgSpreizung.
    /// </summary>
    private double? _spreizung;
    /// <summary>
    /// Probe-field sizes. Null leaves the field empty while its placeholder shows the value from
    /// Sondenfeldgeometrie.Norm; these values are checked together through Sondenfeld().Zulaessig()
    /// only when the probe is chosen.
    /// </summary>
    private double? _sondenabstand;
    private double? _bohrlochdurchmesser;
    private double? _bohrlochwiderstand;
    private double? _kopfueberdeckung;
    private int? _betrachtungsjahr;
    /// <summary>
    /// Probe arrangement stored as the Sondenanordnung value cast to int, with null for no choice.
    /// Anordnungen lists 0 and 1 as indexes, and the casts back to Sondenanordnung rely on those
    /// numbers matching the enum values.
    /// </summary>
    private int? _anordnung;
    /// <summary>
    /// Position in ErdreichTemperatur.Katalog. Null or out-of-range values resolve to the
    /// SAND_FEUCHT key through Schluessel.
    /// </summary>
    private int? _bodenIndex;
    /// <summary>
    /// Climate zone from 0 to 15, where 0 means not assigned. OnInitialized and ZoneWaehlen never
    /// leave it null, but the map overlay and the mask can still pass values straight through.
    /// </summary>
    private int? _zone;
    private bool _karteOffen;
    /// <summary>
    /// True only while Simulieren is awaited. During that time it hides the close cross, disables
    /// OK and the simulation button, ignores Escape, opens the wait overlay and makes a second
    /// start return early.
    /// </summary>
    private bool _laeuft;
    /// <summary>
    /// Both flags are recomputed on every PruefungAktualisieren call and decide whether the check
    /// renders as a warning banner and whether the pre-check header appears.
    /// </summary>
    private bool _pruefungWarnt;
    private bool _vorpruefung;
    /// <summary>
    /// Chart model returned by Jahresgangmodell. It stays null until the first drawing completes,
    /// and DiagrammSvg then receives null and the placeholder text.
    /// </summary>
    private Zeichenmodell? _modell;
    /// <summary>
    /// The view object and its mask registration, both created once in OnInitialized. The
    /// registration reads the view through a closure over _kiSicht and is released in Dispose.
    /// </summary>
    private QuelleErdreichKiSicht? _kiSicht;
    private KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// Makes sure the focus and first drawing in OnAfterRenderAsync happen only once.
    /// </summary>
    private bool _ersterAufbau = true;
    /// <summary>
    /// Radio group name that is unique per dialog instance. The two Optionsgruppe components in the
    /// collector and probe boxes share it, so their radios act as one group, and a second open
    /// dialog cannot share it.
    /// </summary>
    private readonly string _quellsystemGruppe = "erdreich-quellsystem-" + Guid.NewGuid().ToString("N");
    /// <summary>
    /// Last run result, never null. Keines stands for no run; it is replaced only by a successful
    /// SimulationStarten.
    /// </summary>
    private ErdreichLaufErgebnis _lauf = ErdreichLaufErgebnis.Keines;
    /// <summary>
    /// Snapshot of the inputs as opened, built by Eingabestand.
    /// </summary>
    private string _standGeladen = "";
    /// <summary>
    /// Snapshot of the inputs the current _lauf was computed for. AenderungshinweisAktualisieren
    /// compares it with the live Eingabestand to decide whether the check is out of date.
    /// </summary>
    private string _standLauf = "";
    /// <summary>
    /// Display strings rebuilt by Aktualisieren. An empty _kennwertzeileLauf, _aenderungshinweis or
    /// _meldung suppresses the matching block in BuildRenderTree.
    /// </summary>
    private string _bodenkennwerte = "";
    private string _kennwertzeile = "";
    private string _kennwertzeileLauf = "";
    private string _pruefung = "";
    private string _aenderungshinweis = "";
    private string _meldung = "";
    /// <summary>
    /// Level of the banner for _meldung. Melden always sets it together with the text.
    /// </summary>
    private WarnStufe _meldungStufe = WarnStufe.Warnung;

    /// <summary>
    /// CSV-Speicherung der Jahresgang-Quelle, injiziert von der Anlage
    /// (<see cref="Ganglinienexport"/>).
    /// </summary>
    [Parameter]
    public Func<Zeichenmodell, string, Zeitraster, Task>? CsvSpeichern { get; set; }

    /// <summary>
    /// Kaskadenzugriff auf den Export — null ohne injizierten
    /// <see cref="CsvSpeichern"/>.
    /// </summary>
    private Ganglinienexport? CsvNaht => CsvSpeichern == null
        ? null : _csvNaht ??= new Ganglinienexport(CsvSpeichern, null);
    /// <summary>
    /// Export object created on the first access to CsvNaht after CsvSpeichern has been set, then
    /// reused for later renders.
    /// </summary>
    private Ganglinienexport? _csvNaht;

    /// <summary>
    /// Startet den Simulationslauf mit den aktuellen Eingaben; liefert das
    /// Laufergebnis oder eine Fehlermeldung.
    /// </summary>
    [Parameter]
    public Func<QuelleErdreichDaten, Task<(ErdreichLaufErgebnis? erg, string fehler)>>?
        Simulieren { get; set; }

    /// <summary>
    /// Baut aus Quellreihe, Außentemperatur und gerechneter Soletemperatur das
    /// Zeichenmodell des Jahresgangs — injiziert von der Anlageseite.
    /// </summary>
    [Parameter]
    public Func<double[]?, double[]?, double[]?, Task<Zeichenmodell?>>? Jahresgangmodell
    { get; set; }

    /// <summary>
    /// Rückgabe an den Dialogaufrufer. <see cref="QuelleErdreichDaten"/> mit den
    /// bestätigten Eingaben bei OK, sonst <c>null</c>.
    /// </summary>
    [Parameter]
    public EventCallback<QuelleErdreichDaten?> Geschlossen { get; set; }

    /// <summary>
    /// Incoming record. It supplies the start values and outdoor temperatures. In Eingabesatz it is
    /// the base of the with-copy, so members the dialog does not edit, such as WPName,
    /// Aussentemperatur, Auslegung and IdProjekt, pass through unchanged.
    /// </summary>
    [Parameter]
    public QuelleErdreichDaten Daten { get; set; } = new QuelleErdreichDaten();

    /// <summary>
    /// Result of an earlier run. It is read only once, in OnInitialized; null is treated as Keines.
    /// </summary>
    [Parameter]
    public ErdreichLaufErgebnis? Lauf { get; set; } = ErdreichLaufErgebnis.Keines;

    [Parameter]
    public string TitelText { get; set; } = "Wärmequelle Erdreich";

    /// <summary>
    /// Format string whose {0} receives Daten.WPName. Titel uses it only when that name is not
    /// empty.
    /// </summary>
    [Parameter]
    public string TitelMitWp { get; set; } = "Wärmequelle Erdreich — {0}";

    /// <summary>
    /// When false, the h1 title and the close cross are left out and the header div gets the
    /// --ohnetitel class; the help button stays.
    /// </summary>
    [Parameter]
    public bool TitelAnzeigen { get; set; } = true;

    [Parameter]
    public string GbQuellsystem { get; set; } = "Quellsystem";

    [Parameter]
    public string GbStandort { get; set; } = "Standort und Boden";

    [Parameter]
    public string GbVorschau { get; set; } = "Jahresgang der Quelltemperatur";

    [Parameter]
    public string GbPruefung { get; set; } = "Auslegungsprüfung nach VDI 4640 Blatt 2";

    [Parameter]
    public string VorpruefungKopf { get; set; } = "Vorprüfung aus Auslegungswerten (noch kein Simulationslauf)";

    /// <summary>
    /// Shown below the chart only while the probe is chosen. An empty string suppresses the line.
    /// </summary>
    [Parameter]
    public string HinweisSondeKonstant { get; set; } = "Vor einem Simulationslauf zeigt die Vorschau die ungestörte Erdreichtemperatur der Sonde aus mittlerer Erdreichtemperatur und Tiefenzuschlag — eine Konstante. In der Simulation sinkt die Soletemperatur mit dem Entzug des Sondenfelds; nach dem Lauf steht ihr gerechneter Verlauf am Quelleintritt daneben („gerechnet (letzter Lauf)“).";

    /// <summary>
    /// Counterpart of HinweisSondeKonstant for the collector branch, also suppressed when empty.
    /// </summary>
    [Parameter]
    public string HinweisKollektorLauf { get; set; } = "Vor einem Simulationslauf zeigt die Vorschau die ungestörte Erdreichtemperatur in Verlegetiefe; nach dem Lauf steht daneben die gerechnete Soletemperatur am Quelleintritt („gerechnet (letzter Lauf)“).";

    /// <summary>
    /// {0} receives LaufKennwerte(...).Zeile() of the computed hourly series.
    /// </summary>
    [Parameter]
    public string KennwerteLaufZeile { get; set; } = "gerechnet (letzter Lauf): {0}";

    [Parameter]
    public string RbKollektor { get; set; } = "Erdkollektor";

    [Parameter]
    public string RbSonde { get; set; } = "Erdsonde";

    [Parameter]
    public string RbKollektorWahl { get; set; } = "Erdkollektor als Quellsystem";

    [Parameter]
    public string RbSondeWahl { get; set; } = "Erdsonde als Quellsystem";

    [Parameter]
    public string LblVerlegetiefe { get; set; } = "Verlegetiefe:";

    [Parameter]
    public string LblFlaeche { get; set; } = "Fläche:";

    [Parameter]
    public string LblLaengeSonde { get; set; } = "Länge je Sonde:";

    [Parameter]
    public string LblAnzahlSonden { get; set; } = "Anzahl Sonden:";

    [Parameter]
    public string LblBodentyp { get; set; } = "Bodentyp:";

    [Parameter]
    public string LblBodentypHinweis { get; set; } = "";

    [Parameter]
    public string LblKlimazone { get; set; } = "Klimazone:";

    [Parameter]
    public string LblKlimazoneHinweis { get; set; } = "";

    [Parameter]
    public string LblSpreizung { get; set; } = "Nutzbare Spreizung:";

    [Parameter]
    public string LblSpreizungHinweis { get; set; } = "";

    [Parameter]
    public string LblSondenabstand { get; set; } = "Sondenabstand:";

    [Parameter]
    public string LblBohrlochdurchmesser { get; set; } = "Bohrlochdurchmesser:";

    [Parameter]
    public string LblBohrlochwiderstand { get; set; } = "Bohrlochwiderstand:";

    [Parameter]
    public string LblKopfueberdeckung { get; set; } = "Kopfüberdeckung:";

    [Parameter]
    public string LblBetrachtungsjahr { get; set; } = "Betrachtungsjahr:";

    [Parameter]
    public string LblSondenanordnung { get; set; } = "Anordnung:";

    [Parameter]
    public string LblAnordnungQuadratisch { get; set; } = "Quadratisch";

    [Parameter]
    public string LblAnordnungReihe { get; set; } = "Reihe";

    /// <summary>
    /// {0} receives either a number formatted "0.###" or an arrangement name through the two
    /// Vorgabetext overloads.
    /// </summary>
    [Parameter]
    public string LblVorgabe { get; set; } = "Vorgabe {0}";

    [Parameter]
    public string LblSondenfeldHinweis { get; set; } = "";

    [Parameter]
    public string BtnKarte { get; set; } = "…";

    [Parameter]
    public string KarteKnopfTip { get; set; } = "Klimazonenkarte anzeigen und Zone auf der Karte wählen";

    [Parameter]
    public string KarteTitel { get; set; } = "Klimazonen nach DIN 4710";

    [Parameter]
    public string BtnSimulation { get; set; } = "Simulation starten";

    [Parameter]
    public string OkText { get; set; } = "OK";

    [Parameter]
    public string AbbrechenText { get; set; } = "Abbrechen";

    [Parameter]
    public string BildAlt { get; set; } = "Jahresgang der Quelltemperatur über 8760 Stunden";

    [Parameter]
    public string PlatzhalterText { get; set; } = "Noch kein Diagramm";

    /// <summary>
    /// Text of entry 0 in Klimazonen, the entry for a zone that is not assigned.
    /// </summary>
    [Parameter]
    public string ZoneNichtZugeordnet { get; set; } = "0 — nicht zugeordnet";

    /// <summary>
    /// {0} is λ with one decimal; {1} to {3} are ρ·c_p, a and the damping depth with two decimals,
    /// all in the current culture; {4} is the soil class that VDI4640Pruefung derives from the soil
    /// key.
    /// </summary>
    [Parameter]
    public string BodenkennwerteText { get; set; } = "λ = {0} W/(m·K)   ρ·c_p = {1} MJ/(m³·K)   a = {2} mm²/s   Dämpfungstiefe d = {3} m   Bodenart nach Tabelle A1: {4}";

    /// <summary>
    /// Appended to the preview parameter line whenever AnalysiereJahresgang reports that the
    /// outdoor temperature did not come from climate data.
    /// </summary>
    [Parameter]
    public string OhneKlimadaten { get; set; } = "   (ohne Klimadaten — Ersatzwerte 9,5 °C / 8,5 K)";

    /// <summary>
    /// Used alone when a run exists without results and carries no hint of its own. It also serves
    /// as a prefix when no check source is available and the result is not marked Unwirksam.
    /// </summary>
    [Parameter]
    public string PruefungKeinLauf { get; set; } = "(noch kein Simulationslauf)\n\nOhne Lauf rechnet die Prüfung aus Auslegungswerten; nach einem Simulationslauf\nprüft sie dessen Entzugsleistung, Jahresentzugsarbeit und Volllaststunden.";

    /// <summary>
    /// {0} receives the run's Laufstempel. It is shown only when a run exists and the stamp is not
    /// empty.
    /// </summary>
    [Parameter]
    public string StandDesLaufs { get; set; } = "Stand des Laufs vom {0}.";

    /// <summary>
    /// Appended when the check was possible and reports a solid-rock approximation.
    /// </summary>
    [Parameter]
    public string HinweisFestgestein { get; set; } = "\n  Hinweis: Festgestein wird auf die höchste Bodenart der Tabelle A1 abgebildet — nur Orientierung.";

    /// <summary>
    /// {0} receives the run's HinweisVorbehalt.
    /// </summary>
    [Parameter]
    public string HinweisVorbehalt { get; set; } = "\n  Hinweis: {0}";

    [Parameter]
    public string AenderungHinweis { get; set; } = "Eingaben geändert — die Auslegungsprüfung zeigt noch den letzten Simulationslauf. Bitte die Simulation neu starten.";

    [Parameter]
    public string WarteTitel { get; set; } = "Simulation";

    [Parameter]
    public string WarteText { get; set; } = "Simulation läuft …";

    /// <summary>
    /// The validation messages below are returned by Eingabesatz in the order its checks run; only
    /// the first failing check is reported.
    /// </summary>
    [Parameter]
    public string MsgZahlKollektor { get; set; } = "Bitte gültige Zahlenwerte für Verlegetiefe und Fläche eintragen!";

    [Parameter]
    public string MsgTiefeNull { get; set; } = "Die Verlegetiefe muss größer als 0 m sein!";

    [Parameter]
    public string MsgTiefeMax { get; set; } = "Ein Erdkollektor wird nicht tiefer als 10 m verlegt.\nFür größere Tiefen das Quellsystem 'Erdsonde' wählen.";

    [Parameter]
    public string MsgFlaeche { get; set; } = "Bitte die Kollektorfläche eintragen — sie ist Eingangsgröße\nder Auslegungsprüfung nach VDI 4640 Blatt 2.";

    [Parameter]
    public string MsgZahlSonde { get; set; } = "Bitte gültige Zahlenwerte für Sondenlänge und Anzahl eintragen!";

    [Parameter]
    public string MsgLaengeNull { get; set; } = "Die Sondenlänge muss größer als 0 m sein!";

    [Parameter]
    public string MsgAnzahlMin { get; set; } = "Es muss mindestens eine Sonde vorhanden sein!";

    [Parameter]
    public string MsgSondenfeld { get; set; } = "Sondenabstand, Bohrlochdurchmesser und Bohrlochwiderstand müssen größer als 0 sein, die Kopfüberdeckung mindestens 0 und das Betrachtungsjahr mindestens 1.";

    [Parameter]
    public string MsgSpreizung { get; set; } = "Bitte eine nutzbare Spreizung größer als 0 K eintragen!\nSie ist Eingangsgröße der Frostprüfung der Quelle.";

    /// <summary>
    /// Shown as a notice, not a warning, when Daten.IdProjekt is 0 or negative.
    /// </summary>
    [Parameter]
    public string MsgSimOhneProjekt { get; set; } = "Das Projekt dieses Dialogs ließ sich nicht bestimmen — ohne Projektbezug kann kein Simulationslauf gestartet werden.";

    /// <summary>
    /// {0} receives the error text returned by Simulieren.
    /// </summary>
    [Parameter]
    public string MsgSimFehler { get; set; } = "Der Simulationslauf ist abgebrochen — die Auslegungsprüfung bleibt unverändert:\n\n{0}";

    [Parameter]
    public string MsgSimOhneErgebnis { get; set; } = "Der Lauf hat für diese Anlage kein Erdreich-Ergebnis geliefert.";

    /// <summary>
    /// Help keys passed to the two InfoKnopf components in the header and the derivation line.
    /// </summary>
    [Parameter]
    public string HilfeSchluessel { get; set; } = "Form_QuelleErdreich.btn_Help";

    [Parameter]
    public string HilfeSchluesselBerechnung { get; set; } = "Form_QuelleErdreich.Berechnung";

    [Parameter]
    public string HilfeKurztextBerechnung { get; set; } = "Berechnungsweg: Wärmequelle Erdreich";

    /// <summary><c>true</c>, wenn die Erdsonde gewählt ist.</summary>
    public bool IstSonde => _sonde;

    /// <summary>Der Katalogschlüssel des gewählten Bodentyps.</summary>
    public string Bodentyp => Schluessel(_bodenIndex);

    /// <summary>Gewählte Klimazone; 0 = nicht zugeordnet.</summary>
    public int Klimazone => _zone ?? 0;

    /// <summary>Text der Auslegungsprüfung nach VDI 4640.</summary>
    public string Pruefungstext => _pruefung;

    /// <summary><c>true</c>, wenn die Auslegungsprüfung eine Warnung meldet.</summary>
    public bool PruefungWarnt => _pruefungWarnt;

    /// <summary>
    /// <c>true</c>, wenn die angezeigte Prüfung nur aus den Auslegungswerten
    /// rechnet (noch kein Simulationslauf).
    /// </summary>
    public bool IstVorpruefung => _vorpruefung;

    /// <summary>
    /// Kennzeichnung der nach dem letzten Lauf geänderten Eingaben; leer,
    /// solange Eingaben und Laufstand übereinstimmen.
    /// </summary>
    public string Aenderungshinweis => _aenderungshinweis;

    /// <summary>Abbruch-/Fehlermeldung des Dialogs; leer = keine.</summary>
    public string Meldung => _meldung;

    /// <summary><c>true</c> während der Simulationslauf läuft.</summary>
    public bool Laeuft => _laeuft;

    /// <summary>Klimazonenkarte offen.</summary>
    public bool KarteOffen => _karteOffen;

    /// <summary>Die aktuelle Kennwertzeile der Vorschau.</summary>
    public string Kennwertzeile => _kennwertzeile;

    /// <summary>Die Kennwertzeile des letzten Laufs; leer, solange kein Lauf vorliegt.</summary>
    public string KennwertzeileLauf => _kennwertzeileLauf;

    /// <summary>Der Boden-Kennwertsatz (λ, ρc_p, a, d, Bodenart).</summary>
    public string Bodenkennwerte => _bodenkennwerte;

    /// <summary>Das Jahresgang-Zeichenmodell.</summary>
    public Zeichenmodell? Bild => _modell;

    /// <summary>Die Zweigfelder (Tiefe, Fläche, Länge, Anzahl).</summary>
    public (double? Tiefe, double? Flaeche, double? Laenge, int? Anzahl) Zweigfelder =>
        (_tiefe, _flaeche, _laenge, _anzahl);

    /// <summary>Fensterüberschrift — mit gewählter Wärmepumpe um deren Namen ergänzt.</summary>
    public string Titel =>
        string.IsNullOrEmpty(Daten.WPName) ? TitelText : string.Format(TitelMitWp, Daten.WPName);

    /// <summary>Die beiden Erdsysteme in Positionsreihenfolge (0/1).</summary>
    private IReadOnlyList<(int Index, string Text)> Quellsysteme => new[]
    {
        (KOLLEKTOR, RbKollektorWahl),
        (SONDE, RbSondeWahl),
    };

    /// <summary>Die Anzeigetexte der Bodentyp-Katalogtabelle.</summary>
    private IReadOnlyList<(int Index, string Text)> Bodentypen
    {
        // Built fresh on every access. The selected position is later used as an index into
        // ErdreichTemperatur.Katalog by Schluessel, so the display array and the catalogue are
        // taken to be in the same order.
        get
        {
            var a = ErdreichTemperatur.KatalogAnzeige();
            var liste = new List<(int, string)>(a.Length);
            for (int i = 0; i < a.Length; i++)
                liste.Add((i, a[i]));
            return liste;
        }
    }

    /// <summary>Klimazonen 1–15 mit der nicht zugeordneten Zone 0 vorweg.</summary>
    private IReadOnlyList<(int Index, string Text)> Klimazonen
    {
        // Sixteen entries, where the index equals the zone number. For example, zone 3 becomes "3
        // — " followed by its full-load hours formatted with group separators and " h/a".
        get
        {
            var liste = new List<(int, string)> { (0, ZoneNichtZugeordnet) };
            for (int z = 1; z <= 15; z++)
                liste.Add((z, Zonentext(z)));
            return liste;
        }
    }

    /// <summary>Die 15 Klimazonen der Karte mit Pfad und Volllaststunden.</summary>
    private IReadOnlyList<KlimazonenkarteDialog.Zone> Kartenzonen =>
        WindowsFormsApplication1.KlimazonenPfade.Alle()
            .Select(z => new KlimazonenkarteDialog.Zone(
                z.Item1, z.Item2, WindowsFormsApplication1.VDI4640Pruefung.VolllaststundenZone(z.Item1)))
            .ToList();

    /// <summary>Klimazone im Klartext: Nummer und Volllaststunden.</summary>
    private static string Zonentext(int z) =>
        z.ToString(CultureInfo.CurrentCulture) + " — "
        + WindowsFormsApplication1.VDI4640Pruefung.VolllaststundenZone(z).ToString("N0", CultureInfo.CurrentCulture)
        + " h/a";

    /// <summary>Katalogschlüssel zum Index (leer/ungültig → SAND_FEUCHT).</summary>
    private static string Schluessel(int? index)
    {
        // Null, negative or too large indexes fall back to the SAND_FEUCHT key, so Bodentyp always
        // returns a key.
        if (!index.HasValue || index.Value < 0 || index.Value >= ErdreichTemperatur.Katalog.Length)
            return "SAND_FEUCHT";
        return ErdreichTemperatur.Katalog[index.Value].Schluessel;
    }

    /// <summary>
    /// Builds the whole dialog by hand. Sequence numbers are fixed per source position, which lets
    /// the renderer match elements across renders; each nested RenderFragment has its own builder
    /// but continues the same numbering.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Wraps the dialog in a cascading value so any descendant component can receive the
        // Ganglinienexport. Without CsvSpeichern, the value passed down is null.
        builder.OpenComponent<CascadingValue<Ganglinienexport>>(0);
        builder.AddComponentParameter(1, "Value", CsvNaht);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(dialog =>
        {
            dialog.OpenElement(3, "div");
            dialog.AddAttribute(4, "class", "epos-dialog");
            // A tabindex of -1 keeps the root out of tab order but lets OnAfterRenderAsync focus
            // it, so its onkeydown handler receives Escape.
            dialog.AddAttribute(5, "tabindex", "-1");
            dialog.AddAttribute(6, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
            dialog.AddElementReferenceCapture(7, r => _wurzel = r);

            dialog.OpenElement(8, "div");
            dialog.AddAttribute(9, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
            if (TitelAnzeigen)
            {
                dialog.OpenElement(10, "h1");
                dialog.AddAttribute(11, "class", "epos-dialog-titel");
                dialog.AddContent(12, Titel);
                dialog.CloseElement();
            }
            dialog.OpenComponent<InfoKnopf>(13);
            dialog.AddComponentParameter(14, "Schluessel", HilfeSchluessel);
            dialog.CloseComponent();
            // The close cross is hidden while a run is active, so the dialog cannot be closed in
            // the middle of a simulation.
            if (TitelAnzeigen && !_laeuft)
            {
                dialog.OpenComponent<Schliesskreuz>(15);
                // Closing with the cross returns null to the caller, the same as Abbrechen.
                dialog.AddComponentParameter(16, "Geschlossen",
                    EventCallback.Factory.Create(this, () => Geschlossen.InvokeAsync(null)));
                dialog.CloseComponent();
            }
            dialog.CloseElement();

            // The message banner appears only while _meldung holds text. Melden fills it, and a
            // successful OK or a successful run clears it.
            if (_meldung.Length > 0)
            {
                dialog.OpenComponent<Warnbanner>(17);
                dialog.AddComponentParameter(18, "Stufe", _meldungStufe);
                dialog.AddComponentParameter(19, "Text", _meldung);
                dialog.CloseComponent();
            }

            // Zweig Erdkollektor
            dialog.OpenComponent<Gruppenkopf>(20);
            // Collector box. It stays rendered while the probe is chosen and is only marked as
            // resting through its CSS class.
            dialog.AddComponentParameter(21, "Titel", RbKollektor);
            dialog.AddAttribute(22, "KindInhalt", (RenderFragment)(zweig =>
            {
                zweig.OpenElement(23, "div");
                // The --ruht class greys the collector box out whenever the probe is selected.
                zweig.AddAttribute(24, "class", "epos-erdreich-zweig" + (_sonde ? " epos-erdreich-zweig--ruht" : ""));
                zweig.OpenComponent<Formularraster>(25);
                zweig.AddAttribute(26, "KindInhalt", (RenderFragment)(felder =>
                {
                    // Both boxes get an Optionsgruppe with the same entries, group name and
                    // selection. NurEintrag passes this box's own system index, and a change in
                    // either box goes to SystemUmschalten.
                    felder.OpenComponent<Optionsgruppe>(27);
                    felder.AddComponentParameter(28, "Bezeichnung", GbQuellsystem);
                    felder.AddComponentParameter(29, "Eintraege", Quellsysteme);
                    felder.AddComponentParameter(30, "Gruppenname", _quellsystemGruppe);
                    felder.AddComponentParameter(31, "NurEintrag", (int?)KOLLEKTOR);
                    felder.AddComponentParameter(32, "Auswahl", (int?)(_sonde ? SONDE : KOLLEKTOR));
                    felder.AddComponentParameter(33, "AuswahlChanged",
                        EventCallback.Factory.Create<int?>(this, SystemUmschalten));
                    felder.CloseComponent();

                    felder.OpenComponent<Zahlenfeld>(35);
                    felder.AddComponentParameter(36, "Bezeichnung", LblVerlegetiefe);
                    felder.AddComponentParameter(37, "Einheit", "m");
                    // Collector fields are inactive while the probe is chosen, but their values
                    // are kept and still go into Eingabestand.
                    felder.AddComponentParameter(38, "Aktiv", !_sonde);
                    felder.AddComponentParameter(39, "Feldname", LblVerlegetiefe);
                    felder.AddComponentParameter(40, "Wert", _tiefe);
                    felder.AddComponentParameter(41, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, w => Setzen(() => _tiefe = w)));
                    felder.CloseComponent();

                    felder.OpenComponent<Zahlenfeld>(43);
                    felder.AddComponentParameter(44, "Bezeichnung", LblFlaeche);
                    felder.AddComponentParameter(45, "Einheit", "m²");
                    felder.AddComponentParameter(46, "Aktiv", !_sonde);
                    felder.AddComponentParameter(47, "Feldname", LblFlaeche);
                    felder.AddComponentParameter(48, "Wert", _flaeche);
                    felder.AddComponentParameter(49, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, w => Setzen(() => _flaeche = w)));
                    felder.CloseComponent();
                }));
                zweig.CloseComponent();
                zweig.CloseElement();
            }));
            dialog.CloseComponent();

            // Zweig Erdsonde
            dialog.OpenComponent<Gruppenkopf>(51);
            // Probe box, mirrored from the collector box with the opposite --ruht condition and
            // Aktiv flags.
            dialog.AddComponentParameter(52, "Titel", RbSonde);
            dialog.AddAttribute(53, "KindInhalt", (RenderFragment)(zweig =>
            {
                zweig.OpenElement(54, "div");
                zweig.AddAttribute(55, "class", "epos-erdreich-zweig" + (_sonde ? "" : " epos-erdreich-zweig--ruht"));
                zweig.OpenComponent<Formularraster>(56);
                zweig.AddAttribute(57, "KindInhalt", (RenderFragment)(felder =>
                {
                    felder.OpenComponent<Optionsgruppe>(58);
                    felder.AddComponentParameter(59, "Bezeichnung", GbQuellsystem);
                    felder.AddComponentParameter(60, "Eintraege", Quellsysteme);
                    felder.AddComponentParameter(61, "Gruppenname", _quellsystemGruppe);
                    felder.AddComponentParameter(62, "NurEintrag", (int?)SONDE);
                    felder.AddComponentParameter(63, "Auswahl", (int?)(_sonde ? SONDE : KOLLEKTOR));
                    felder.AddComponentParameter(64, "AuswahlChanged",
                        EventCallback.Factory.Create<int?>(this, SystemUmschalten));
                    felder.CloseComponent();

                    felder.OpenComponent<Zahlenfeld>(66);
                    felder.AddComponentParameter(67, "Bezeichnung", LblLaengeSonde);
                    felder.AddComponentParameter(68, "Einheit", "m");
                    felder.AddComponentParameter(69, "Aktiv", _sonde);
                    felder.AddComponentParameter(70, "Feldname", LblLaengeSonde);
                    felder.AddComponentParameter(71, "Wert", _laenge);
                    felder.AddComponentParameter(72, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, w => Setzen(() => _laenge = w)));
                    felder.CloseComponent();

                    felder.OpenComponent<Ganzzahlfeld>(74);
                    felder.AddComponentParameter(75, "Bezeichnung", LblAnzahlSonden);
                    felder.AddComponentParameter(76, "Aktiv", _sonde);
                    felder.AddComponentParameter(77, "Feldname", LblAnzahlSonden);
                    felder.AddComponentParameter(78, "Wert", _anzahl);
                    felder.AddComponentParameter(79, "WertChanged",
                        EventCallback.Factory.Create<int?>(this, w => Setzen(() => _anzahl = w)));
                    felder.CloseComponent();

                    felder.OpenComponent<Zahlenfeld>(81);
                    felder.AddComponentParameter(82, "Bezeichnung", LblSondenabstand);
                    felder.AddComponentParameter(83, "Einheit", "m");
                    felder.AddComponentParameter(84, "Aktiv", _sonde);
                    felder.AddComponentParameter(85, "Feldname", LblSondenabstand);
                    felder.AddComponentParameter(86, "Wert", _sondenabstand);
                    // Placeholder showing the norm spacing from Sondenfeldgeometrie.Norm. It is
                    // visible only while the field is empty.
                    felder.AddComponentParameter(87, "Platzhalter", Vorgabetext(Sondenfeldgeometrie.Norm.AbstandM));
                    felder.AddComponentParameter(88, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, w => Setzen(() => _sondenabstand = w)));
                    felder.CloseComponent();

                    // Arrangement selector. A null Auswahl shows the placeholder with the norm
                    // arrangement's name.
                    felder.OpenComponent<Auswahlfeld>(90);
                    felder.AddComponentParameter(91, "Bezeichnung", LblSondenanordnung);
                    felder.AddComponentParameter(92, "Eintraege", Anordnungen);
                    felder.AddComponentParameter(93, "Aktiv", _sonde);
                    felder.AddComponentParameter(94, "Platzhalter",
                        Vorgabetext(AnordnungText(Sondenfeldgeometrie.Norm.Anordnung)));
                    felder.AddComponentParameter(95, "Auswahl", _anordnung);
                    felder.AddComponentParameter(96, "AuswahlChanged",
                        EventCallback.Factory.Create<int?>(this, w => Setzen(() => _anordnung = w)));
                    felder.CloseComponent();

                    felder.OpenComponent<Zahlenfeld>(98);
                    felder.AddComponentParameter(99, "Bezeichnung", LblBohrlochdurchmesser);
                    felder.AddComponentParameter(100, "Einheit", "mm");
                    felder.AddComponentParameter(101, "Aktiv", _sonde);
                    felder.AddComponentParameter(102, "Feldname", LblBohrlochdurchmesser);
                    felder.AddComponentParameter(103, "Wert", _bohrlochdurchmesser);
                    felder.AddComponentParameter(104, "Platzhalter",
                        Vorgabetext(Sondenfeldgeometrie.NormBohrlochdurchmesserMm));
                    felder.AddComponentParameter(105, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, w => Setzen(() => _bohrlochdurchmesser = w)));
                    felder.CloseComponent();

                    felder.OpenComponent<Zahlenfeld>(107);
                    felder.AddComponentParameter(108, "Bezeichnung", LblBohrlochwiderstand);
                    felder.AddComponentParameter(109, "Einheit", "m·K/W");
                    felder.AddComponentParameter(110, "Aktiv", _sonde);
                    felder.AddComponentParameter(111, "Feldname", LblBohrlochwiderstand);
                    felder.AddComponentParameter(112, "Wert", _bohrlochwiderstand);
                    felder.AddComponentParameter(113, "Platzhalter",
                        Vorgabetext(Sondenfeldgeometrie.Norm.Bohrlochwiderstand));
                    felder.AddComponentParameter(114, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, w => Setzen(() => _bohrlochwiderstand = w)));
                    felder.CloseComponent();

                    felder.OpenComponent<Zahlenfeld>(116);
                    felder.AddComponentParameter(117, "Bezeichnung", LblKopfueberdeckung);
                    felder.AddComponentParameter(118, "Einheit", "m");
                    felder.AddComponentParameter(119, "Aktiv", _sonde);
                    felder.AddComponentParameter(120, "Feldname", LblKopfueberdeckung);
                    felder.AddComponentParameter(121, "Wert", _kopfueberdeckung);
                    felder.AddComponentParameter(122, "Platzhalter",
                        Vorgabetext(Sondenfeldgeometrie.Norm.KopfueberdeckungM));
                    felder.AddComponentParameter(123, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, w => Setzen(() => _kopfueberdeckung = w)));
                    felder.CloseComponent();

                    felder.OpenComponent<Ganzzahlfeld>(125);
                    felder.AddComponentParameter(126, "Bezeichnung", LblBetrachtungsjahr);
                    felder.AddComponentParameter(127, "Aktiv", _sonde);
                    felder.AddComponentParameter(128, "Feldname", LblBetrachtungsjahr);
                    felder.AddComponentParameter(129, "Wert", _betrachtungsjahr);
                    felder.AddComponentParameter(130, "Platzhalter",
                        Vorgabetext((double)Sondenfeldgeometrie.Norm.Betrachtungsjahr));
                    felder.AddComponentParameter(131, "WertChanged",
                        EventCallback.Factory.Create<int?>(this, w => Setzen(() => _betrachtungsjahr = w)));
                    felder.CloseComponent();

                    felder.OpenComponent<Herleitungszeile>(133);
                    felder.AddComponentParameter(134, "Text", LblSondenfeldHinweis);
                    felder.CloseComponent();
                }));
                zweig.CloseComponent();
                zweig.CloseElement();
            }));
            dialog.CloseComponent();

            dialog.OpenElement(136, "p");
            dialog.AddAttribute(137, "class", "epos-herleitung");
            dialog.OpenComponent<InfoKnopf>(138);
            // Fixed help key for the general background; the second InfoKnopf uses the overridable
            // HilfeSchluesselBerechnung.
            dialog.AddComponentParameter(139, "Schluessel", "Form_QuelleErdreich.Grundlagen");
            dialog.AddComponentParameter(140, "StandardKurztext", Resource.HILFE_GRUNDLAGEN_KNOPF);
            dialog.AddComponentParameter(141, "MitAssistent", false);
            dialog.CloseComponent();
            dialog.OpenComponent<InfoKnopf>(143);
            dialog.AddComponentParameter(144, "Schluessel", HilfeSchluesselBerechnung);
            dialog.AddComponentParameter(145, "StandardKurztext", HilfeKurztextBerechnung);
            dialog.AddComponentParameter(146, "MitAssistent", false);
            dialog.CloseComponent();
            dialog.CloseElement();

            // Standort und Boden
            dialog.OpenComponent<Gruppenkopf>(148);
            dialog.AddComponentParameter(149, "Titel", GbStandort);
            dialog.AddAttribute(150, "KindInhalt", (RenderFragment)(gruppe =>
            {
                gruppe.OpenComponent<Formularraster>(151);
                // Site and soil fields are laid out in a single column.
                gruppe.AddComponentParameter(152, "Einspaltig", true);
                gruppe.AddAttribute(153, "KindInhalt", (RenderFragment)(felder =>
                {
                    felder.OpenComponent<Auswahlfeld>(154);
                    felder.AddComponentParameter(155, "Bezeichnung", LblBodentyp);
                    felder.AddComponentParameter(156, "Eintraege", Bodentypen);
                    felder.AddComponentParameter(157, "Auswahl", _bodenIndex);
                    // A soil change also redraws the chart, because the collector profile depends
                    // on the soil type.
                    felder.AddComponentParameter(158, "AuswahlChanged",
                        EventCallback.Factory.Create<int?>(this, BodentypWaehlen));
                    felder.CloseComponent();

                    felder.OpenComponent<Herleitungszeile>(160);
                    felder.AddComponentParameter(161, "Text", LblBodentypHinweis);
                    felder.CloseComponent();

                    felder.OpenElement(163, "div");
                    felder.AddAttribute(164, "class", "epos-erdreich-zone");
                    felder.OpenComponent<Auswahlfeld>(165);
                    felder.AddComponentParameter(166, "Bezeichnung", LblKlimazone);
                    felder.AddComponentParameter(167, "Eintraege", Klimazonen);
                    felder.AddComponentParameter(168, "Auswahl", _zone);
                    // A zone change only recomputes the texts. Profil does not use the zone, so
                    // the chart stays as it is.
                    felder.AddComponentParameter(169, "AuswahlChanged",
                        EventCallback.Factory.Create<int?>(this, ZoneWaehlen));
                    felder.CloseComponent();
                    felder.OpenElement(171, "button");
                    felder.AddAttribute(172, "type", "button");
                    felder.AddAttribute(173, "class", "epos-knopf");
                    felder.AddAttribute(174, "title", KarteKnopfTip);
                    felder.AddAttribute(175, "aria-label", KarteKnopfTip);
                    felder.AddAttribute(176, "onclick",
                        EventCallback.Factory.Create<MouseEventArgs>(this, () => _karteOffen = true));
                    felder.AddContent(177, BtnKarte);
                    felder.CloseElement();
                    felder.CloseElement();

                    felder.OpenComponent<Herleitungszeile>(179);
                    felder.AddComponentParameter(180, "Text", LblKlimazoneHinweis);
                    felder.CloseComponent();

                    felder.OpenComponent<Zahlenfeld>(182);
                    felder.AddComponentParameter(183, "Bezeichnung", LblSpreizung);
                    felder.AddComponentParameter(184, "Einheit", "K");
                    felder.AddComponentParameter(185, "Feldname", LblSpreizung);
                    felder.AddComponentParameter(186, "Wert", _spreizung);
                    felder.AddComponentParameter(187, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, w => Setzen(() => _spreizung = w)));
                    felder.CloseComponent();

                    felder.OpenComponent<Herleitungszeile>(189);
                    felder.AddComponentParameter(190, "Text", LblSpreizungHinweis);
                    felder.CloseComponent();

                    felder.OpenComponent<Herleitungszeile>(192);
                    // Soil parameter line produced by Aktualisieren from the selected catalogue
                    // entry.
                    felder.AddComponentParameter(193, "Text", _bodenkennwerte);
                    felder.CloseComponent();
                }));
                gruppe.CloseComponent();
            }));
            dialog.CloseComponent();

            // Jahresgang der Quelltemperatur
            dialog.OpenComponent<Gruppenkopf>(195);
            dialog.AddComponentParameter(196, "Titel", GbVorschau);
            dialog.AddAttribute(197, "KindInhalt", (RenderFragment)(gruppe =>
            {
                gruppe.OpenComponent<DiagrammSvg>(198);
                // While _modell is null, DiagrammSvg receives the placeholder text instead of a
                // chart.
                gruppe.AddComponentParameter(199, "Modell", _modell);
                gruppe.AddComponentParameter(200, "Kennung", "quelle-erdreich");
                gruppe.AddComponentParameter(201, "Bezeichnung", BildAlt);
                gruppe.AddComponentParameter(202, "PlatzhalterText", PlatzhalterText);
                gruppe.AddComponentParameter(203, "Palette", Farbpalette.Aktuell);
                // Farbwahl, FarbeUebernehmen and FarbeVerwerfen are members of the Farbwahlwirt
                // base that this dialog inherits.
                gruppe.AddComponentParameter(204, "FarbwahlErlaubt", Farbwahl);
                gruppe.AddComponentParameter(205, "FarbeGewaehlt",
                    EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
                gruppe.AddComponentParameter(206, "FarbeZurueckgesetzt",
                    EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
                gruppe.CloseComponent();

                gruppe.OpenComponent<Herleitungszeile>(208);
                gruppe.AddComponentParameter(209, "Text", _kennwertzeile);
                gruppe.CloseComponent();

                // The run parameter line appears only after a run that supplied at least 8760
                // hourly source temperatures.
                if (_kennwertzeileLauf.Length > 0)
                {
                    gruppe.OpenElement(210, "div");
                    gruppe.AddAttribute(211, "data-zeile", "kennwerte-lauf");
                    gruppe.OpenComponent<Herleitungszeile>(212);
                    gruppe.AddComponentParameter(213, "Text", _kennwertzeileLauf);
                    gruppe.CloseComponent();
                    gruppe.CloseElement();
                }

                // Exactly one branch-specific hint line is shown, chosen by _sonde; an empty
                // parameter leaves that line out.
                if (_sonde && !string.IsNullOrEmpty(HinweisSondeKonstant))
                {
                    gruppe.OpenComponent<Herleitungszeile>(214);
                    gruppe.AddComponentParameter(215, "Text", HinweisSondeKonstant);
                    gruppe.CloseComponent();
                }
                else if (!_sonde && !string.IsNullOrEmpty(HinweisKollektorLauf))
                {
                    gruppe.OpenComponent<Herleitungszeile>(216);
                    gruppe.AddComponentParameter(217, "Text", HinweisKollektorLauf);
                    gruppe.CloseComponent();
                }
            }));
            dialog.CloseComponent();

            // Auslegungsprüfung
            dialog.OpenComponent<Gruppenkopf>(219);
            dialog.AddComponentParameter(220, "Titel", GbPruefung);
            dialog.AddAttribute(221, "KindInhalt", (RenderFragment)(gruppe =>
            {
                // Header marking that the check rests on design values, not on a run.
                if (_vorpruefung)
                {
                    gruppe.OpenElement(222, "p");
                    gruppe.AddAttribute(223, "class", "epos-erdreich-vorpruefung");
                    gruppe.OpenElement(224, "strong");
                    gruppe.AddContent(225, VorpruefungKopf);
                    gruppe.CloseElement();
                    gruppe.CloseElement();
                }

                // A warning wraps the whole check text in a warning banner; otherwise the same
                // text is shown as a plain paragraph.
                if (_pruefungWarnt)
                {
                    gruppe.OpenComponent<Warnbanner>(226);
                    gruppe.AddComponentParameter(227, "Stufe", WarnStufe.Warnung);
                    gruppe.AddComponentParameter(228, "Text", _pruefung);
                    gruppe.CloseComponent();
                }
                else
                {
                    gruppe.OpenElement(229, "p");
                    gruppe.AddAttribute(230, "class", "epos-erdreich-pruefung");
                    gruppe.AddContent(231, _pruefung);
                    gruppe.CloseElement();
                }

                // Run stamp line. It needs both a present run and a non-empty stamp.
                if (_lauf.Vorhanden && _lauf.Laufstempel.Length > 0)
                {
                    gruppe.OpenElement(232, "p");
                    gruppe.AddAttribute(233, "class", "epos-erdreich-laufstand");
                    gruppe.AddContent(234, string.Format(StandDesLaufs, _lauf.Laufstempel));
                    gruppe.CloseElement();
                }

                // Change notice shown as a hint-level banner while the inputs differ from those
                // the run was computed for.
                if (_aenderungshinweis.Length > 0)
                {
                    gruppe.OpenComponent<Warnbanner>(235);
                    gruppe.AddComponentParameter(236, "Stufe", WarnStufe.Hinweis);
                    gruppe.AddComponentParameter(237, "Text", _aenderungshinweis);
                    gruppe.CloseComponent();
                }

                // The simulation button exists only when a Simulieren delegate is injected, and it
                // is disabled during a run.
                if (Simulieren != null)
                {
                    gruppe.OpenElement(238, "button");
                    gruppe.AddAttribute(239, "type", "button");
                    gruppe.AddAttribute(240, "class", "epos-knopf");
                    gruppe.AddAttribute(241, "disabled", _laeuft);
                    gruppe.AddAttribute(242, "onclick",
                        EventCallback.Factory.Create<MouseEventArgs>(this, SimulationStarten));
                    gruppe.AddContent(243, BtnSimulation);
                    gruppe.CloseElement();
                }
            }));
            dialog.CloseComponent();

            dialog.OpenComponent<SpeichernLeiste>(245);
            dialog.AddComponentParameter(246, "OkText", OkText);
            dialog.AddComponentParameter(247, "AbbrechenText", AbbrechenText);
            // OK is blocked during a run; Abbrechen is still passed through to SpeichernLeiste.
            dialog.AddComponentParameter(248, "OkErlaubt", !_laeuft);
            dialog.AddComponentParameter(249, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
            dialog.CloseComponent();

            // Klimazonenkarte
            dialog.OpenComponent<Ueberlagerung>(251);
            // Map overlay. Closing the overlay itself only clears the flag and keeps the zone.
            dialog.AddComponentParameter(252, "Offen", _karteOffen);
            dialog.AddComponentParameter(253, "Titel", KarteTitel);
            dialog.AddComponentParameter(254, "Geschlossen",
                EventCallback.Factory.Create(this, () => _karteOffen = false));
            dialog.AddAttribute(255, "KindInhalt", (RenderFragment)(karte =>
            {
                karte.OpenComponent<KlimazonenkarteDialog>(256);
                // The map receives the current zone, using 0 when no zone is set.
                karte.AddComponentParameter(257, "AktuelleZone", _zone ?? 0);
                karte.AddComponentParameter(258, "Zonen", Kartenzonen);
                karte.AddComponentParameter(259, "ViewBox", "0 0 1303.65 1349.50");
                karte.AddComponentParameter(260, "TitelText", KarteTitel);
                karte.AddComponentParameter(261, "TitelAnzeigen", false);
                karte.AddComponentParameter(262, "Geschlossen",
                    EventCallback.Factory.Create<int?>(this, ZoneVonKarte));
                karte.CloseComponent();
            }));
            dialog.CloseComponent();

            // Wartezustand während des Simulationslaufs
            dialog.OpenComponent<Ueberlagerung>(264);
            // Wait overlay. It is open exactly while _laeuft is true and cannot be closed by the
            // user.
            dialog.AddComponentParameter(265, "Offen", _laeuft);
            dialog.AddComponentParameter(266, "Titel", WarteTitel);
            dialog.AddComponentParameter(267, "Schliessbar", false);
            dialog.AddAttribute(268, "KindInhalt", (RenderFragment)(warte =>
            {
                warte.OpenElement(269, "p");
                warte.AddAttribute(270, "class", "epos-wartezustand");
                // role="status" makes screen readers announce the wait text.
                warte.AddAttribute(271, "role", "status");
                warte.AddContent(272, WarteText);
                warte.CloseElement();
            }));
            dialog.CloseComponent();

            dialog.CloseElement();
        }));
        builder.CloseComponent();
    }

    /// <summary>Die Eingaben aus <see cref="Daten"/> und dem letzten Lauf vorbelegen.</summary>
    protected override void OnInitialized()
    {
        // Replaces a null Lauf with Keines so _lauf is never null in the rest of the component.
        _lauf = Lauf ?? ErdreichLaufErgebnis.Keines;

        // Case-insensitive match on "Sonde". Any other value, including null, selects the
        // collector.
        _sonde = string.Equals(Daten.Quellsystem, "Sonde", StringComparison.OrdinalIgnoreCase);

        // Beide Zweige tragen ihr Feld — das des ruhenden Zweigs ist ausgegraut,
        // bleibt aber sichtbar.
        if (_sonde)
        {
            // Daten.Tiefe holds the probe length for a probe and the laying depth for a collector,
            // matching how Eingabesatz writes it back. The inactive branch gets a default; for
            // example, Sonde with Tiefe 120 gives _laenge 120 and _tiefe 1.5, and a Tiefe of 0
            // gives 90.0.
            _laenge = Daten.Tiefe > 0 ? Daten.Tiefe : 90.0;
            _tiefe = 1.5;
        }
        else
        {
            _tiefe = Daten.Tiefe > 0 ? Daten.Tiefe : 1.5;
            _laenge = 90.0;
        }
        // Area is copied unchanged. Eingabesatz stores 0 for a probe, so switching such a record
        // to the collector leaves 0, which fails the area check until a value is entered.
        _flaeche = Daten.Flaeche;
        // Eingabesatz stores 0 probes for a collector, so a count that is not positive shows as 1
        // here.
        _anzahl = Daten.Anzahl > 0 ? Daten.Anzahl : 1;

        int idx = ErdreichTemperatur.KatalogIndex(Daten.Bodentyp);
        // An unknown soil key falls back to the SAND_FEUCHT index. Even if that lookup returned
        // -1, Schluessel would still resolve to SAND_FEUCHT.
        _bodenIndex = idx >= 0 ? idx : ErdreichTemperatur.KatalogIndex("SAND_FEUCHT");
        // Zones outside 0 to 15 are reset to 0, the entry for not assigned.
        _zone = Daten.Klimazone is >= 0 and <= 15 ? Daten.Klimazone : 0;

        // A spread that is not positive starts at 5.0.
        _spreizung = Daten.Spreizung > 0 ? Daten.Spreizung : 5.0;

        // Probe-field sizes are copied as they are, including null, so empty fields keep showing
        // their norm placeholders.
        _sondenabstand = Daten.Sondenabstand;
        _bohrlochdurchmesser = Daten.Bohrlochdurchmesser;
        _bohrlochwiderstand = Daten.Bohrlochwiderstand;
        _kopfueberdeckung = Daten.Kopfueberdeckung;
        _betrachtungsjahr = Daten.Betrachtungsjahr;
        // Unreadable or missing arrangement text becomes null, which means no arrangement is
        // chosen.
        _anordnung = Sondenfeldgeometrie.AnordnungAusText(Daten.Sondenanordnung) is Sondenanordnung an
            ? (int)an : null;

        // Referenzstand: die geladenen Eingaben entsprechen dem übergebenen
        // Lauf — kein Änderungshinweis beim Öffnen.
        _standGeladen = Eingabestand();
        // Both snapshots start equal, so opening the dialog with an earlier run never shows the
        // change notice.
        _standLauf = _standGeladen;

        // Texts are computed synchronously here. The chart is drawn later in OnAfterRenderAsync,
        // because Jahresgangmodell is asynchronous.
        Aktualisieren();

        _kiSicht = KiSicht();
        // Registers the mask under its form key. The closure returns the current _kiSicht, and
        // KiHaken supplies the refresh callback.
        _kiMaske = KiMaskenanmeldung.Fuer("Form_QuelleErdreich", () => _kiSicht, KiHaken());
    }

    /// <summary>Lese- und Setzzugriffe der Maske für die Sicht.</summary>
    private QuelleErdreichKiSicht KiSicht() => new()
    {
        ErdsondeLesen = () => _sonde,
        ErdsondeSetzen = w => SystemUmschalten(w ? SONDE : KOLLEKTOR),

        VerlegetiefeLesen = () => _tiefe,
        VerlegetiefeSetzen = w => Setzen(() => _tiefe = w),
        FlaecheLesen = () => _flaeche,
        FlaecheSetzen = w => Setzen(() => _flaeche = w),
        LaengeSondeLesen = () => _laenge,
        LaengeSondeSetzen = w => Setzen(() => _laenge = w),
        AnzahlSondenLesen = () => _anzahl,
        AnzahlSondenSetzen = w => Setzen(() => _anzahl = w),

        SpreizungLesen = () => _spreizung,
        SpreizungSetzen = w => Setzen(() => _spreizung = w),
        SondenabstandLesen = () => _sondenabstand,
        SondenabstandSetzen = w => Setzen(() => _sondenabstand = w),
        BohrlochdurchmesserLesen = () => _bohrlochdurchmesser,
        BohrlochdurchmesserSetzen = w => Setzen(() => _bohrlochdurchmesser = w),
        BohrlochwiderstandLesen = () => _bohrlochwiderstand,
        BohrlochwiderstandSetzen = w => Setzen(() => _bohrlochwiderstand = w),
        KopfueberdeckungLesen = () => _kopfueberdeckung,
        KopfueberdeckungSetzen = w => Setzen(() => _kopfueberdeckung = w),
        BetrachtungsjahrLesen = () => _betrachtungsjahr,
        BetrachtungsjahrSetzen = w => Setzen(() => _betrachtungsjahr = w),

        SondenanordnungLesen = () => AnordnungSchluessel(),
        SondenanordnungSetzen = KiAnordnungSetzen,
        SondenanordnungEintraege = () => KiMaskenanmeldung.Eintraege(
            Anordnungen, a => ((Sondenanordnung)a.Index).ToString(), a => a.Text),

        // Die Sicht spricht die Bodenart als Katalogschlüssel aus.
        BodentypLesen = () => Bodentyp,
        BodentypSetzen = KiBodentypSetzen,
        BodentypEintraege = Bodentypeintraege,

        KlimazoneLesen = () => _zone,
        KlimazoneSetzen = ZoneWaehlen,
        KlimazoneEintraege = Klimazoneneintraege,
    };

    /// <summary>Bodentyp-Einträge: Katalogschlüssel und Untergrund je Katalogzeile.</summary>
    private static IReadOnlyList<KiKern.KiWahleintrag> Bodentypeintraege() =>
        KiMaskenanmeldung.Eintraege(
            ErdreichTemperatur.Katalog, b => b.Schluessel, b => b.Untergrund);

    /// <summary>
    /// Klimazonen-Einträge: die Nummer und ihr Text (<see cref="Zonentext"/>).
    /// </summary>
    private IReadOnlyList<KiKern.KiWahleintrag> Klimazoneneintraege() => KiMaskenanmeldung.Eintraege(
        Klimazonen, z => z.Index, z => z.Text);

    /// <summary>
    /// Schlüssel → Index. Ein unbekannter Schlüssel bleibt ohne Wirkung.
    /// </summary>
    private void KiBodentypSetzen(string schluessel)
    {
        // A null key is treated as an empty string. A key the catalogue does not know gives a
        // negative index and leaves the selection unchanged.
        int idx = ErdreichTemperatur.KatalogIndex(schluessel ?? "");
        if (idx < 0)
            return;
        // Goes through BodentypWaehlen so a mask change recomputes and redraws exactly like a user
        // selection.
        BodentypWaehlen(idx);
    }

    /// <summary>
    /// Auffrischen posts StateHasChanged through InvokeAsync onto the component's dispatcher, so
    /// the mask can trigger a rerender from outside a UI event.
    /// </summary>
    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
    };

    public void Dispose()
    {
        // Ends the mask registration. The null-conditional call covers disposal before
        // OnInitialized has run.
        _kiMaske?.Dispose();
    }

    /// <summary>
    /// Nach dem ersten Aufbau den Fokus setzen und die Jahreskurve zeichnen.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs only on the first render. The extra flag keeps focus and drawing from repeating
        // even if firstRender is reported again.
        if (firstRender && _ersterAufbau)
        {
            _ersterAufbau = false;
            // Focuses the root without scrolling, so Escape works immediately without the user
            // clicking into the dialog.
            await _wurzel.FocusAsync(preventScroll: true);
            // The first chart is built here because _wurzel and async drawing are only usable
            // after the first render.
            await BildZeichnen();
        }
    }

    /// <summary>
    /// Eine Eingabe setzen und die Anzeige neu rechnen.
    /// </summary>
    private void Setzen(Action was)
    {
        // The change is applied first so Aktualisieren and Profil see the new value. BildZeichnen
        // is started without awaiting its task, and it calls StateHasChanged itself once the model
        // arrives.
        was();
        Aktualisieren();
        BildZeichnen();
    }

    /// <summary>
    /// Zweigschalter Erdkollektor (0) / Erdsonde (1).
    /// </summary>
    private void SystemUmschalten(int? welches)
    {
        // Any value other than SONDE, including null, selects the collector. The recompute also
        // refreshes the branch-specific check and the snapshot comparison.
        _sonde = welches == SONDE;
        Aktualisieren();
        BildZeichnen();
    }

    private void BodentypWaehlen(int? index)
    {
        _bodenIndex = index;
        Aktualisieren();
        BildZeichnen();    // die Vorschau hängt an den Bodenkennwerten
    }

    private void ZoneWaehlen(int? zone)
    {
        // Clearing the selection becomes zone 0. The texts are recomputed because the collector
        // check and the pre-check use the zone.
        _zone = zone ?? 0;
        Aktualisieren();
    }

    // Treffer auf der Klimazonenkarte: die Karte schließen und die Zone übernehmen.
    private void ZoneVonKarte(int? zone)
    {
        // The map closes in every case. A null result means it was left without a hit, so the
        // previous zone stays.
        _karteOffen = false;
        if (zone is null)
            return;
        _zone = zone;
        Aktualisieren();
    }

    /// <summary>
    /// Bodenkennwerte, Kennwertzeilen, Auslegungsprüfung und Änderungshinweis
    /// aus den aktuellen Eingaben neu rechnen.
    /// </summary>
    private void Aktualisieren()
    {
        // The soil key is resolved once and used for the parameter line, the soil class and the
        // design check.
        string boden = Bodentyp;
        var kenn = ErdreichTemperatur.Bodentyp(boden);
        var ci = CultureInfo.CurrentCulture;

        // λ uses one decimal and the other values two, so a λ of 2.4 shows as "2.4" or "2,4"
        // depending on the current culture.
        _bodenkennwerte = string.Format(ci, BodenkennwerteText,
            kenn.Lambda.ToString("0.0", ci), kenn.RhoCp.ToString("0.00", ci),
            kenn.A_mm2s.ToString("0.00", ci), kenn.Daempfungstiefe.ToString("0.00", ci),
            VDI4640Pruefung.BodenartAusBodentyp(boden));

        // The parameter line describes the curve that the current inputs produce for the chosen
        // branch.
        var kf = ErdreichTemperatur.ProfilKennwerte(Profil());
        // If the analysis reports no climate data, the preview line gets the OhneKlimadaten
        // suffix.
        var foq = ErdreichTemperatur.AnalysiereJahresgang(Daten.Aussentemperatur);
        _kennwertzeile = kf.Zeile() + (foq.AusKlimadaten ? "" : OhneKlimadaten);

        // nach einem Lauf: die Kennwertzeile der gerechneten Reihe
        var reihe = GerechneteReihe();
        // The run line is built only when GerechneteReihe supplies a full year. Otherwise the
        // string is empty and the block in BuildRenderTree is skipped.
        var laufkenn = reihe == null ? null : ErdreichTemperatur.LaufKennwerte(reihe);
        _kennwertzeileLauf = laufkenn == null ? "" : string.Format(ci, KennwerteLaufZeile, laufkenn.Zeile());

        PruefungAktualisieren(boden);

        // Runs last so the notice compares the snapshot with the inputs just used for the texts
        // above.
        AenderungshinweisAktualisieren();
    }

    /// <summary>
    /// Die stündliche Quelltemperatur des letzten Laufs — null ohne Lauf oder
    /// bei weniger als 8760 Werten.
    /// </summary>
    private double[]? GerechneteReihe()
    {
        // Arrays shorter than 8760 values are ignored. Longer ones are returned unchanged, and
        // BildZeichnen copies only their first 8760 values.
        if (!_lauf.Vorhanden)
            return null;
        var tsole = _lauf.QuelltemperaturStuendlich;
        return tsole is { Length: >= 8760 } ? tsole : null;
    }

    /// <summary>
    /// Die Jahreskurve der Quelle: das Sondenprofil über die Sondenlänge bzw.
    /// der Kollektor-Jahreslauf in Verlegetiefe für die gewählte Bodenart.
    /// </summary>
    private double[] Profil() => _sonde
        ? ErdreichTemperatur.JahresprofilSonde(Daten.Aussentemperatur, _laenge ?? 0.0)
        : ErdreichTemperatur.JahresprofilKollektor(
            Daten.Aussentemperatur, _tiefe ?? 0.0, Bodentyp);

    /// <summary>
    /// Die Auslegungsprüfung nach VDI 4640 Blatt 2 rechnen — aus dem letzten
    /// Lauf, ohne Lauf als Vorprüfung aus den Auslegungswerten.
    /// </summary>
    private void PruefungAktualisieren(string boden)
    {
        // Both flags are reset first, so every early return below leaves a non-warning final
        // check.
        _vorpruefung = false;
        _pruefungWarnt = false;
        // A run that exists but has no results shows its own hint, or PruefungKeinLauf when that
        // hint is empty, and no pre-check is attempted.
        if (_lauf.Vorhanden && !_lauf.ErgebnisseVorhanden)
        {
            _pruefung = _lauf.HinweisErgebnis.Length > 0 ? _lauf.HinweisErgebnis : PruefungKeinLauf;
            return;
        }

        // The source of the check is decided from the results flag, the run's extraction figures,
        // the design values and the zone; Quelle tells the code below whether no source, a
        // pre-check or run data applies.
        var pw = VDI4640Pruefung.Pruefgroessen(
            _lauf.ErgebnisseVorhanden, _lauf.MaxEntzugW, _lauf.JahresentzugKWh,
            _lauf.VolllastStunden, Auslegungswerte(), Klimazone);
        if (pw.Quelle == VDI4640Pruefung.Pruefquelle.Keine)
        {
            // Unwirksam shows only the missing-data text; otherwise that text follows
            // PruefungKeinLauf after a blank line.
            _pruefung = pw.Unwirksam ? pw.Fehlt : PruefungKeinLauf + "\n\n" + pw.Fehlt;
            return;
        }

        VDI4640Pruefung.Ergebnis erg;
        if (_sonde)
        {
            // A null count becomes 0. The probe check still receives at least one probe through
            // Math.Max, while Sondenmeter receives the raw count, for example Sondenmeter(length,
            // 0) with a count of 1.
            double anz = _anzahl ?? 0;
            erg = VDI4640Pruefung.PruefeSonde(
                ErdreichTemperatur.Bodentyp(boden).Lambda, (int)Math.Max(1, anz), pw.VolllastStunden,
                VDI4640Pruefung.Sondenmeter(_laenge ?? 0.0, anz), pw.MaxEntzugW, boden);
        }
        else
        {
            // The collector check uses zone, soil class and area, with an empty area counted as 0
            // m².
            erg = VDI4640Pruefung.PruefeKollektor(
                Klimazone, VDI4640Pruefung.BodenartAusBodentyp(boden),
                _flaeche ?? 0.0, pw.MaxEntzugW, pw.JahresentzugKWh, boden);
        }

        // Optional lines are appended in a fixed order: solid-rock note, run caveat, then the
        // run's frost note indented by two spaces.
        var anzeige = erg.Anzeigetext();
        if (erg.Moeglich && erg.FestgesteinNaeherung)
            anzeige += HinweisFestgestein;
        if (_lauf.HinweisVorbehalt.Length > 0)
            anzeige += string.Format(HinweisVorbehalt, _lauf.HinweisVorbehalt);
        if (_lauf.HinweisFrost.Length > 0)
            anzeige += "\n  " + _lauf.HinweisFrost;

        // For a pre-check, the derivation text comes first and the check result follows on the
        // next line.
        _vorpruefung = pw.Quelle == VDI4640Pruefung.Pruefquelle.Vorpruefung;
        _pruefung = _vorpruefung ? pw.Herleitung + "\n" + anzeige : anzeige;
        // A warning counts only when the check was possible.
        _pruefungWarnt = erg.Moeglich && erg.Warnung;
    }

    /// <summary>
    /// Die Auslegungswerte der Wärmepumpe aus <see cref="Daten"/>; leer, wenn
    /// keine vorliegen.
    /// </summary>
    private IEnumerable<VDI4640Pruefung.Auslegungswert> Auslegungswerte()
    {
        // Without design data the sequence is empty, and Pruefgroessen decides what that means.
        if (Daten.Auslegung == null)
            yield break;
        // Each item is mapped lazily. Null Modul and Normpunkt become empty strings.
        foreach (var z in Daten.Auslegung)
            yield return new VDI4640Pruefung.Auslegungswert
            {
                Modul = z.Modul ?? "",
                NennheizleistungKw = z.NennheizleistungKw,
                Cop = z.Cop,
                Normpunkt = z.Normpunkt ?? "",
                LuftWasser = z.LuftWasser,
            };
    }

    /// <summary>
    /// Stand aller Eingaben als Verkettung — Sonde/Kollektor, Zweigfelder,
    /// Bodentyp, Klimazone, Spreizung und die Sondenfeldgrößen.
    /// </summary>
    private string Eingabestand() =>
        (_sonde ? "S" : "K") + "\x1"
        + _tiefe + "\x1" + _flaeche + "\x1" + _laenge + "\x1" + _anzahl + "\x1"
        + _bodenIndex + "\x1" + _zone + "\x1" + _spreizung + "\x1"
        + _sondenabstand + "\x1" + _bohrlochdurchmesser + "\x1"
        + _bohrlochwiderstand + "\x1" + _kopfueberdeckung + "\x1"
        + _betrachtungsjahr + "\x1" + _anordnung;

    /// <summary>
    /// Kennzeichnung, wenn die Eingaben nach dem letzten Lauf geändert wurden —
    /// die Prüfung zeigt bis zum nächsten Lauf noch den alten Stand.
    /// </summary>
    private void AenderungshinweisAktualisieren()
    {
        // Eingabestand joins every input with U+0001 separators, with nulls as empty parts and
        // numbers in the current culture; a collector with depth 1.5 and no area starts with K,
        // 1.5 and an empty part. The comparison is ordinal, so equal strings mean equal inputs.
        bool geaendert = !string.Equals(Eingabestand(), _standLauf, StringComparison.Ordinal);
        // The notice needs a run with results and differing inputs. Changing depth from 1.5 to 2
        // after a run shows it, and changing back to 1.5 removes it again.
        _aenderungshinweis = _lauf.ErgebnisseVorhanden && geaendert ? AenderungHinweis : "";
    }

    /// <summary>
    /// Das Zeichenmodell aus Quellprofil, Außentemperatur und — sobald ein Lauf
    /// vorliegt — der gerechneten Soletemperatur über
    /// <see cref="Jahresgangmodell"/> bauen lassen.
    /// </summary>
    private async Task BildZeichnen()
    {
        // Without an injected model factory nothing is drawn and _modell stays as it is.
        if (Jahresgangmodell is not { } mach)
            return;

        // The profile is copied into a new array, so the factory gets its own array.
        var profil = Profil();
        var quelle = new double[profil.Length];
        for (int i = 0; i < profil.Length; i++)
            quelle[i] = profil[i];

        double[]? aussen = null;
        // Outdoor temperatures are passed only when there are at least 8760 values, and then
        // trimmed to exactly 8760.
        if (Daten.Aussentemperatur is { Length: >= 8760 } a)
        {
            aussen = new double[8760];
            for (int i = 0; i < aussen.Length; i++)
                aussen[i] = a[i];
        }

        double[]? gerechnet = null;
        // The computed series is included only after a run with a full year, again trimmed to 8760
        // values.
        if (GerechneteReihe() is { } raw)
        {
            gerechnet = new double[8760];
            for (int i = 0; i < gerechnet.Length; i++)
                gerechnet[i] = raw[i];
        }

        // StateHasChanged is needed because this method is also reached outside event handlers,
        // from OnAfterRenderAsync and from the unawaited calls in Setzen.
        _modell = await mach(quelle, aussen, gerechnet);
        StateHasChanged();
    }

    /// <summary>
    /// Die aktuellen Eingaben prüfen und den Simulationslauf starten; danach
    /// Anzeige und Auslegungsprüfung aus dem Laufergebnis neu rechnen.
    /// </summary>
    private async Task SimulationStarten()
    {
        // Without a delegate, or while a run is active, for example after a double click, nothing
        // happens.
        if (Simulieren == null)
            return;
        // läuft bereits ein Lauf (Doppelklick), keinen zweiten starten
        if (_laeuft)
            return;

        // Runs need a positive project id; otherwise a notice is shown and nothing starts.
        if (Daten.IdProjekt <= 0)
        {
            Melden(MsgSimOhneProjekt, WarnStufe.Hinweis);
            return;
        }

        // Uses the same validation as OK. On failure the message appears and _lauf stays
        // unchanged.
        string? fehler = Eingabesatz(out var neu);
        if (fehler != null)
        {
            Melden(fehler, WarnStufe.Warnung);
            return;
        }

        // Eingabestand vor dem Lauf — er wird zum Referenzstand des Laufs.
        string stand = Eingabestand();

        // Clears the old message, sets the running flag and renders once before awaiting, so the
        // wait overlay and the disabled buttons appear during the run.
        _meldung = "";
        _laeuft = true;
        StateHasChanged();

        (ErdreichLaufErgebnis? erg, string fehler) ergebnis;
        // The finally block resets _laeuft even if Simulieren throws. The exception then leaves
        // this method with _lauf and the snapshots unchanged.
        try
        {
            ergebnis = await Simulieren(neu);
        }
        finally
        {
            _laeuft = false;
        }
        // An error text keeps the previous run and check and shows MsgSimFehler with that text.
        if (!string.IsNullOrEmpty(ergebnis.fehler))
        {
            Melden(string.Format(MsgSimFehler, ergebnis.fehler), WarnStufe.Warnung);
            return;
        }
        // A null result or one without Vorhanden is reported as a notice and also keeps the
        // previous run.
        if (ergebnis.erg is not { Vorhanden: true })
        {
            Melden(MsgSimOhneErgebnis, WarnStufe.Hinweis);
            return;
        }

        // The snapshot taken before the await becomes the run reference, so edits made meanwhile
        // would show the change notice.
        _lauf = ergebnis.erg;
        _standLauf = stand;
        _meldung = "";

        // The texts are recomputed before drawing, so the run line and the check appear together
        // with the new chart.
        Aktualisieren();
        await BildZeichnen();
    }

    /// <summary>
    /// Eine Meldung mit ihrer Stufe anzeigen.
    /// </summary>
    private void Melden(string text, WarnStufe stufe)
    {
        // Only stores the text and level; the rerender after the calling event shows the banner.
        _meldung = text;
        _meldungStufe = stufe;
    }

    /// <summary>
    /// OK: die Eingaben prüfen und bei Erfolg zurückgeben; Abbrechen: <c>null</c>.
    /// </summary>
    private Task BeiErgebnis(bool ok)
    {
        // Cancel returns null without validating.
        if (!ok)
            return Geschlossen.InvokeAsync(null);

        // On a validation error the dialog stays open and shows the message as a warning.
        string? fehler = Eingabesatz(out var satz);
        if (fehler != null)
            return Meldet(fehler);

        _meldung = "";
        // The message is cleared before the validated record goes to the caller.
        return Geschlossen.InvokeAsync(satz);
    }

    /// <summary>
    /// Den eingegebenen Satz prüfen und in <paramref name="satz"/> ablegen.
    /// Null = gültig, sonst die Meldung.
    /// </summary>
    private string? Eingabesatz(out QuelleErdreichDaten satz)
    {
        // satz starts as the unchanged Daten, so the out parameter is assigned on every error
        // return.
        satz = Daten;
        double tiefe = 0.0, flaeche = 0.0, laenge = 0.0;
        int anzahl = 0;
        // Collector checks run in order: both fields present, depth above 0, depth at most 10,
        // area above 0. For example, depth 12 returns MsgTiefeMax, and depth 2 with area 0 returns
        // MsgFlaeche.
        if (!_sonde)
        {
            if (_tiefe == null || _flaeche == null)
                return MsgZahlKollektor;
            tiefe = _tiefe.Value;
            flaeche = _flaeche.Value;
            if (tiefe <= 0)
                return MsgTiefeNull;
            // ein Erdkollektor liegt flach — tiefer als 10 m ist eine Erdsonde
            if (tiefe > 10)
                return MsgTiefeMax;
            if (flaeche <= 0)
                return MsgFlaeche;
        }
        else
        {
            // Probe checks run in order: length and count present, length above 0, count at least
            // 1.
            if (_laenge == null || _anzahl == null)
                return MsgZahlSonde;
            laenge = _laenge.Value;
            anzahl = _anzahl.Value;
            if (laenge <= 0)
                return MsgLaengeNull;
            if (anzahl < 1)
                return MsgAnzahlMin;
        }

        // Sondenfeldgrößen gelten nur für die Erdsonde
        if (_sonde && !Sondenfeld().Zulaessig())
            return MsgSondenfeld;

        // The spread check comes last and applies to both branches.
        if (_spreizung == null || _spreizung.Value <= 0)
            return MsgSpreizung;

        // The inactive branch is zeroed: Flaeche 0 for a probe and Anzahl 0 for a collector. Tiefe
        // carries the length or the depth. The probe-field values are written whatever the branch,
        // and the arrangement is stored as its enum name or null.
        satz = Daten with
        {
            Quellsystem = _sonde ? "Sonde" : "Kollektor",
            Tiefe = _sonde ? laenge : tiefe,
            Flaeche = _sonde ? 0.0 : flaeche,
            Anzahl = _sonde ? anzahl : 0,
            Spreizung = _spreizung.Value,
            Sondenabstand = _sondenabstand,
            Bohrlochdurchmesser = _bohrlochdurchmesser,
            Bohrlochwiderstand = _bohrlochwiderstand,
            Kopfueberdeckung = _kopfueberdeckung,
            Betrachtungsjahr = _betrachtungsjahr,
            Sondenanordnung = _anordnung is { } an
                ? ((Sondenanordnung)an).ToString() : null,
            Bodentyp = Bodentyp,
            Klimazone = Klimazone,
        };
        // Null signals success to both callers, OK and the simulation start.
        return null;
    }

    /// <summary>Die Sondenfeldgrößen der Maskenfelder.</summary>
    private ErdsondenfeldEingabe Sondenfeld() => new()
    {
        AbstandM = _sondenabstand,
        BohrlochdurchmesserMm = _bohrlochdurchmesser,
        Bohrlochwiderstand = _bohrlochwiderstand,
        KopfueberdeckungM = _kopfueberdeckung,
        Betrachtungsjahr = _betrachtungsjahr,
        Anordnung = _anordnung is { } an ? (Sondenanordnung)an : null,
    };

    /// <summary>
    /// Die beiden Anordnungszeilen (quadratisch / Reihe).
    /// </summary>
    private IReadOnlyList<(int Index, string Text)> Anordnungen =>
    [
        (0, AnordnungText(Sondenanordnung.Quadratisch)),
        (1, AnordnungText(Sondenanordnung.Reihe)),
    ];

    /// <summary>Die Anzeigebezeichnung einer Anordnung.</summary>
    private string AnordnungText(Sondenanordnung a) =>
        a == Sondenanordnung.Reihe ? LblAnordnungReihe : LblAnordnungQuadratisch;

    /// <summary>
    /// Vorgabetext neben einem Sondenfeld-Feld mit dem Normwert.
    /// </summary>
    private string Vorgabetext(double wert) =>
        string.Format(CultureInfo.CurrentCulture, LblVorgabe,
            wert.ToString("0.###", CultureInfo.CurrentCulture));

    /// <summary>
    /// Vorgabetext aus einer Bezeichnung.
    /// </summary>
    private string Vorgabetext(string text) =>
        string.Format(CultureInfo.CurrentCulture, LblVorgabe, text);

    /// <summary>Die Anordnung als ihr im Datensatz geführter Schlüssel (leer = nicht gewählt).</summary>
    private string AnordnungSchluessel() =>
        _anordnung is { } an ? ((Sondenanordnung)an).ToString() : "";

    /// <summary>Der Anordnungsschlüssel von der Sicht her gesetzt (leer hebt auf,
    /// ein unbekannter Text bleibt ohne Wirkung).</summary>
    private void KiAnordnungSetzen(string schluessel)
    {
        // A blank key clears the arrangement. A recognised one is set through Setzen, and unknown
        // text changes nothing.
        if (string.IsNullOrWhiteSpace(schluessel))
            Setzen(() => _anordnung = null);
        else if (Sondenfeldgeometrie.AnordnungAusText(schluessel) is { } a)
            Setzen(() => _anordnung = (int)a);
    }

    /// <summary>Eine Meldung als Warnung anzeigen und offen bleiben.</summary>
    private Task Meldet(string text)
    {
        // Returns a completed task so it can stand in for Geschlossen.InvokeAsync in BeiErgebnis.
        Melden(text, WarnStufe.Warnung);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Escape is ignored during a run. Otherwise it first closes an open climate map, and only when
    /// no map is open does it close the dialog with null.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        // während des Laufs gibt es kein Abbrechen
        if (e.Key == "Escape" && !_laeuft)
        {
            // Escape schließt zuerst die offene Klimazonenkarte
            if (_karteOffen)
            { _karteOffen = false; return Task.CompletedTask; }
            return Geschlossen.InvokeAsync(null);
        }
        // All other keys are passed over without action.
        return Task.CompletedTask;
    }
}
