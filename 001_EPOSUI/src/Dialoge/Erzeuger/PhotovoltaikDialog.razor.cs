/*
 * Runs the photovoltaic picker as a Blazor component, with a filtered module catalogue on one side
 * and the project's module rows on the other. All data reads and writes go through delegate
 * parameters. The component itself keeps only selection, detail, field, cost and message state.
 * Picking a row on one side clears the other side's pick, then reloads `_detail`, costs and the
 * all-data fields. Writes run through `Bausteine.Katalogladung` wrappers, and their failure text
 * reaches `_meldung` via `Melden`. `OnInitialized` loads the filter state, temperatures,
 * catalogue, power sum and first project row in that order, and registers a KI mask that `Dispose`
 * releases.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge;
using EPOS.UI.Standards;
using WindowsFormsApplication1.MyResource;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Photovoltaik-Auswahl in der Browser-Oberfläche: gefilterter Modulkatalog und Projektmodule
/// nebeneinander; der Satz zeigt den gewählten Eintrag mit Standort, Strängen und Wechselrichtern.
/// </summary>
public partial class PhotovoltaikDialog : ComponentBase, System.IDisposable
{
    /// <summary>
    /// `BeiHinzu` and `BeiEntfernen` call `Add` and `Remove` on this list object itself, so
    /// whatever list instance the parent passes is changed in place while the dialog is open.
    /// </summary>
    [Parameter] public List<ErzeugerZeile> Zeilen { get; set; } = new();
    /// <summary>
    /// The profile's `Art` picks the remembered filter state in `OnInitialized`, with
    /// `Anlagenart.Photovoltaik` as the fallback. The profile also feeds the catalogue summary in
    /// `Zusammenfassung` and the column-based comparison in `VergleichKatalogsatz`.
    /// </summary>
    [Parameter] public Katalogfilterprofil? Katalogprofil { get; set; }

    /// <summary>Die Parameterwerte je Katalogsatz, für den Vergleich; ohne Quelle kein Vergleich.</summary>
    [Parameter] public System.Func<string, System.Collections.Generic.IReadOnlyList<Parameterwert>>? Vergleichsparameter { get; set; }
    /// <summary>
    /// Holds the last `Vergleichsparameter` delegate seen, so `OnParametersSet` can compare by
    /// reference and rebuild `_vergleichsgabe` only when the parent hands in a different delegate
    /// instance.
    /// </summary>
    private System.Func<string, System.Collections.Generic.IReadOnlyList<Parameterwert>>? _vergleichsgabeQuelle;
    /// <summary>Die Vergleichsgabe mit Meldung eines fehlgeschlagenen Katalogzugriffs.</summary>
    private System.Func<string, System.Collections.Generic.IReadOnlyList<Parameterwert>>? _vergleichsgabe;

    /// <summary>Die Vergleichsgabe für Projektsätze, je Geräte-ID.</summary>
    [Parameter] public System.Func<int, System.Collections.Generic.IReadOnlyList<Parameterwert>>? VergleichsparameterProjekt { get; set; }

    /// <summary>
    /// Read in `KatalogNeuLaden` through `Katalogladung.Lesen`; a read failure is written into
    /// `_listeFehler` instead of interrupting the dialog.
    /// </summary>
    [Parameter] public System.Func<System.Collections.Generic.IReadOnlyList<Katalogfilterzeile>>? Katalogzeilen { get; set; }
    /// <summary>
    /// Besides the heading, this text is the context name for catalogue reads, and it replaces
    /// "{0}" in the KI refusal text when no save path exists.
    /// </summary>
    [Parameter] public string TitelText { get; set; } = "Verwaltung Photovoltaik Module";
    [Parameter] public string KopfbandText { get; set; } = "Eingabe der Photovoltaik Anlagendaten";
    [Parameter] public string LabelProjektliste { get; set; } = "ausgewählte Module";
    [Parameter] public string LabelKatalogliste { get; set; } = "Module aus Datenbank";
    [Parameter] public string SpalteWahl { get; set; } = "Wahl";
    [Parameter] public string LabelHinzu { get; set; } = "In das Projekt übernehmen";
    [Parameter] public string LabelEntfernen { get; set; } = "Aus dem Projekt entfernen";
    [Parameter] public string LabelSumme { get; set; } = "Summe aller ausgewählten Module [kWp]:";
    [Parameter] public string BtnBearbeitenText { get; set; } = "Bearbeiten...";
    [Parameter] public string BtnLoeschenText { get; set; } = "Löschen";
    [Parameter] public string BtnStraengeText { get; set; } = "Stränge und Wechselrichter…";
    /// <summary>
    /// `{0}` is filled with the selected project row's `Bezeichner` in `StraengeTitel`; without a
    /// selected row the title is empty.
    /// </summary>
    [Parameter] public string TitelStraenge { get; set; } = "Stränge und Wechselrichter – {0}";
    /// <summary>
    /// `{0}` receives the strand count, and `StraengeStand` shows this text only when the selected
    /// row has at least one strand.
    /// </summary>
    [Parameter] public string StraengeStandText { get; set; } = "{0} Stränge";
    [Parameter] public string LabelNeigung { get; set; } = "Neigung [°]:";
    [Parameter] public string LabelAzimut { get; set; } = "Azimut [°]:";
    [Parameter] public string LabelAnzahl { get; set; } = "Anzahl Module:";
    [Parameter] public string LabelName { get; set; } = "Name:";
    [Parameter] public string LabelBeschreibung { get; set; } = "Beschreibung:";
    [Parameter] public string LabelAlleParameter { get; set; } = "Alle Daten anzeigen";
    [Parameter] public string LabelAnzahlAbgeleitet { get; set; } = "aus der Strangtabelle";
    /// <summary>
    /// Used only when one row is to be deleted, with `{0}` as its name; two or more targets switch
    /// to the resource text that lists every name.
    /// </summary>
    [Parameter] public string FrageLoeschen { get; set; } = "Der Katalogeintrag \"{0}\" wird für ALLE Projekte gelöscht. Fortfahren?";
    [Parameter] public string TitelLoeschen { get; set; } = "Löschen";

    /// <summary>Der Schlüssel des Hilfe-Knopfes.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_PV.btn_Help";

    /// <summary>Die Einträge der Energieträgerwahl (<see cref="EPOS.UI.Bausteine.EnergietraegerWahl"/>);
    /// leer blendet die Wahl aus.</summary>
    [Parameter] public IReadOnlyList<EPOS.UI.Bausteine.EnergietraegerWahl.Eintrag> Traegerkatalog { get; set; }
        = System.Array.Empty<EPOS.UI.Bausteine.EnergietraegerWahl.Eintrag>();
    [Parameter] public string LabelTraegerGruppe { get; set; } = "Energieträger:";
    [Parameter] public string LabelTraegerArt { get; set; } = "Art:";

    [Parameter] public string RueckwegBleibtText { get; set; } = "";

    /// <summary>
    /// `OnParametersSet` writes `SpalteWahl` into this object on every parameter pass, so the
    /// instance given by the parent is modified.
    /// </summary>
    [Parameter] public Katalogfiltertexte Filtertexte { get; set; } = new();

    /// <summary>Filterstand zu Beginn; ohne ihn gilt der gemerkte Stand der Anlagenart.</summary>
    [Parameter] public Katalogfilterstand? Filterstandvorgabe { get; set; }

    /// <summary>Kennwerte zum angezeigten Katalogeintrag.</summary>
    [Parameter] public Func<string, ErzeugerDetail>? Detail { get; set; }

    /// <summary>
    /// Der Kennwerte-Satz zu einer Projektzeile — mit den Werten der Anlage, nicht nur denen des
    /// Katalogsatzes. Fehlt er, gilt <see cref="Detail"/> mit dem Bezeichner.
    /// </summary>
    [Parameter] public Func<ErzeugerZeile, ErzeugerDetail>? ProjektDetail { get; set; }

    /// <summary>
    /// When set, `ProjektmoduleFuerStraenge` keeps a project row only if this name exactly matches
    /// an entry in `Strangmodule`; rows without a match are left out entirely.
    /// </summary>
    [Parameter] public Func<ErzeugerZeile, string>? Modulname { get; set; }

    /// <summary>Nimmt einen Katalogeintrag (ID) ins Projekt auf; Meldung mit Warnpunkt, wenn die Anlage scheitert.</summary>
    [Parameter] public Func<int, AufnahmeErgebnis>? Aufnehmen { get; set; }

    /// <summary>Entfernt ein Element aus dem Projekt.</summary>
    [Parameter] public Action<ErzeugerZeile>? Entfernen { get; set; }

    /// <summary>Schreibt die geänderte Projektzeile zurück.</summary>
    [Parameter] public Action<ErzeugerZeile>? Uebernehmen { get; set; }

    /// <summary>Ordnet dem Element einen anderen Energieträger zu. Ohne ihn ändert sich nur die Zeile.</summary>
    [Parameter] public Action<ErzeugerZeile, int>? TraegerWechseln { get; set; }

    /// <summary>Gesamtleistung aller Module als Text.</summary>
    [Parameter] public Func<string>? Gesamtleistung { get; set; }

    /// <summary>Die Leistung der Anlage in kWp.</summary>
    [Parameter] public Func<ErzeugerZeile, double>? AnlagenKwp { get; set; }

    /// <summary>Entfernt einen Katalogeintrag für <i>alle</i> Projekte; liefert eine Fehlermeldung oder nichts.</summary>
    [Parameter] public Func<int, string?>? KatalogLoeschen { get; set; }

    /// <summary>
    /// Die Parameter des Editors eines Katalogeintrags (<see cref="ModulKatalogDialog"/>).
    /// </summary>
    [Parameter] public Func<string, System.Collections.Generic.IReadOnlyDictionary<string, object?>>? EditorGaben { get; set; }

    /// <summary>Bearbeitung des Projektsatzes.</summary>
    [Parameter] public Satzbearbeitungswege? ProjektsatzWege { get; set; }

    /// <summary>Bearbeitung des Katalogsatzes.</summary>
    [Parameter] public Satzbearbeitungswege? KatalogsatzWege { get; set; }

    /// <summary>Rückweg aus dem Projektfeld in den Katalog.</summary>
    [Parameter] public Rueckwegwege? RueckwegWege { get; set; }

    /// <summary>Macht einen Wechselrichter aus der Datenbank zum Geräteeintrag.</summary>
    [Parameter] public Func<int, GeraetWahl>? WechselrichterUebernehmen { get; set; }

    /// <summary>Die Wechselrichter nach Filtertext.</summary>
    [Parameter]
    public Func<string, System.Collections.Generic.IReadOnlyList<(int Id, string Bezeichner)>>? WechselrichterFiltern { get; set; }

    /// <summary>Modulhersteller eines Elements für die Strangliste.</summary>
    [Parameter] public Func<ErzeugerZeile, string>? Modulhersteller { get; set; }

    /// <summary>Die Wechselrichter, bewertet für die Anlage.</summary>
    [Parameter]
    public Func<ErzeugerZeile, string, System.Collections.Generic.IReadOnlyList<(int Id, string Bezeichner)>>? WechselrichterBewerten { get; set; }

    /// <summary>Schlägt anhand der Leistung eine Strangauslegung vor.</summary>
    [Parameter] public Func<ErzeugerZeile, int, StrangVorschlag>? AuslegungVorschlagen { get; set; }

    /// <summary>Schlägt Wechselrichter für die Strangkonfiguration vor.</summary>
    [Parameter] public Func<ErzeugerZeile, string, System.Collections.Generic.IReadOnlyList<WechselrichterVorschlagZeile>>? WechselrichterVorschlagen { get; set; }

    /// <summary>
    /// Anzahl der MPP-Tracker eines Geräteeintrags; null ohne Angabe.
    /// </summary>
    [Parameter] public Func<int, int?>? Trackerzahl { get; set; }

    /// <summary>Die Module des Projekts für die Strangliste — je Modul einmal, gegen
    /// <see cref="Strangmodule"/> aufgelöst.</summary>
    public IReadOnlyList<(int Id, string Bezeichner)> ProjektmoduleFuerStraenge()
    {
        // Collects (ID, name) pairs for the strand list; `gesehen` and `gesehenN` drop a row whose
        // ID or whose name has already been taken.
        var ergebnis = new List<(int, string)>();
        var gesehen = new HashSet<int>();
        // Ordinal comparison makes names that differ only in case two separate modules. Example:
        // rows resolving to (7, "A") and (8, "A") yield only (7, "A"), because the name repeats.
        var gesehenN = new HashSet<string>(System.StringComparer.Ordinal);
        foreach (var zeile in Zeilen)
        {
            // Start from the row's own device ID and display name; both may be replaced below by
            // the matching `Strangmodule` entry.
            int id = zeile.GeraetId;
            string name = zeile.Bezeichner ?? "";
            // Katalog-Modulname → Projekt-ID auflösen.
            if (Modulname is not null)
            {
                // A null name from the delegate becomes "", which only matches an empty
                // `Strangmodule` name and is then dropped by the length check at the end.
                string modName = Modulname(zeile) ?? "";
                bool passtZuKatalog = false;
                // The first exact name match wins and supplies both the ID and the name from
                // `Strangmodule`, so the result refers to strand-list IDs rather than project
                // device IDs.
                foreach (var (mod, modBez) in Strangmodule)
                    if (string.Equals(modBez, modName, System.StringComparison.Ordinal)) { id = mod; name = modBez; passtZuKatalog = true; break; }
                // With the name path wired, a row with no catalogue match contributes nothing,
                // even if its own `GeraetId` is valid.
                if (!passtZuKatalog) continue; // ohne Projekteintrag kein Modul
            }
            else
            {
                // Ohne Namensweg: über die Geräte-ID, ohne sie über den Anzeigenamen.
                foreach (var (mod, modBez) in Strangmodule)
                    if (id > 0 ? mod == id : string.Equals(modBez, name, System.StringComparison.Ordinal)) { id = mod; name = modBez; break; }
            }
            // Rows without a positive ID or with an empty name are skipped. Example: a row with
            // `GeraetId` 0 and name "X" and no entry named "X" in `Strangmodule` keeps ID 0 and is
            // dropped here.
            if (id <= 0 || name.Length == 0 || !gesehen.Add(id) || !gesehenN.Add(name)) continue;
            ergebnis.Add((id, name));
        }
        return ergebnis;
    }
    /// <summary>Ein Modul als Geräteeintrag für die Stränge übernehmen.</summary>
    [Parameter] public Func<int, GeraetWahl>? ModulUebernehmen { get; set; }

    /// <summary>
    /// Prüflauf für die Stränge einer Anlage.
    /// </summary>
    [Parameter] public Func<ErzeugerZeile, System.Collections.Generic.IReadOnlyList<StrangZeile>, StrangBefund>? StraengePruefen { get; set; }
    [Parameter] public double? AuslegungKalt { get; set; }
    [Parameter] public double? AuslegungHeiss { get; set; }

    /// <summary>
    /// The default empty lists leave the strand editor with nothing to choose from until the parent
    /// supplies entries.
    /// </summary>
    [Parameter] public IReadOnlyList<(int Id, string Bezeichner)> Wechselrichter { get; set; } = Array.Empty<(int, string)>();
    [Parameter] public IReadOnlyList<string> WechselrichterHersteller { get; set; } = Array.Empty<string>();
    [Parameter] public IReadOnlyList<(int Id, string Bezeichner)> Strangmodule { get; set; } = Array.Empty<(int, string)>();

    [Parameter] public double AuslegungKaltVorgabe { get; set; } = -10.0;
    [Parameter] public double AuslegungHeissVorgabe { get; set; } = 70.0;

    /// <summary>Schreibt die Auslegungstemperaturen ins Projekt.</summary>
    [Parameter] public Action<double?, double?>? AuslegungstemperaturenSetzen { get; set; }

    /// <summary>
    /// Auslegungsvorschlag der Temperaturen je Anlage für die Strangauslegung. Ohne ihn gelten die
    /// lokalen Vorgaben.
    /// </summary>
    [Parameter] public Func<ErzeugerZeile, Temperaturvorschlag>? Temperaturvorschlag { get; set; }

    /// <summary>
    /// Assistentmodus: ohne Kostenknöpfe und Kostensummen.
    /// </summary>
    [Parameter] public bool Wizard { get; set; }

    /// <summary>Ergebnis des Dialogs.</summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }
    [Parameter] public string OkText { get; set; } = "OK";
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";

    /// <summary>Kostenfenster am gewählten Element: Investitions- oder Betriebskosten. Ohne Verdrahtung
    /// zeigt der Dialog die Knöpfe nicht.</summary>
    [Parameter] public Func<ErzeugerZeile, bool, Task>? KostenOeffnen { get; set; }
    /// <summary>Die geschätzten Summen des Elements — Investkosten und Betriebskosten.</summary>
    [Parameter] public Func<ErzeugerZeile, (double, double)>? Kostensumme { get; set; }
    [Parameter] public string KostenInvestText { get; set; } = "Investitionskosten…";
    [Parameter] public string KostenBetriebText { get; set; } = "Betriebskosten…";
    [Parameter] public Func<ErzeugerZeile, Task>? EnergiekostenOeffnen { get; set; }
    [Parameter] public string KostenEnergieText { get; set; } = "Energiekosten…";

    /// <summary>
    /// Die Felder des gewählten Katalogsatzes; <b>ohne</b> sie bleibt es bei der Anzeige.
    /// </summary>
    [Parameter] public Func<string, System.Collections.Generic.IReadOnlyList<BrowserFeldwert>>? Katalogfelder { get; set; }
    /// <summary>
    /// Together with an unlocked catalogue row, this delegate makes `FelderSpeicherbar` true for
    /// catalogue records. Its result's `Ok` flag and `Meldung` decide between the error message and
    /// the success text in `FelderSpeichern`.
    /// </summary>
    [Parameter] public Func<string, System.Collections.Generic.IReadOnlyList<BrowserFeldwert>, KatalogSpeicherErgebnis>? KatalogfelderSpeichern { get; set; }

    [Parameter] public PhotovoltaikSteckbriefTexte SteckbriefTexte { get; set; } = new();

    /// <summary>
    /// `_parameterOffen` starts true, so the very first selection in `OnInitialized` already loads
    /// the all-data fields through `FelderNachziehen`.
    /// </summary>
    public bool ParameterOffen => _parameterOffen;
    private bool _parameterOffen = true;
    /// <summary>
    /// Ensures the root element is focused only once, even though `OnAfterRenderAsync` runs after
    /// every render.
    /// </summary>
    private bool _ersterAufbau = true;
    private ElementReference _wurzel;

    /// <summary>Die Auswahl in Projekt- und Katalogfeld.</summary>
    private Bereichswahl _projektWahl = new();
    /// <summary>
    /// The checkbox selection of the project side; when it holds entries, `ProjektZiele` acts on
    /// those instead of the single clicked row.
    /// </summary>
    public Bereichswahl ProjektWahl => _projektWahl;
    private Bereichswahl _katalogWahl = new();
    public Bereichswahl KatalogWahl => _katalogWahl;
    /// <summary>
    /// When set, `KatalogSichtbar` reads the rows currently displayed (after filtering) from this
    /// list; otherwise it falls back to the full `_katalog`.
    /// </summary>
    private Bausteine.Katalogliste? _katalogliste;
    /// <summary>
    /// Null until the child component exists, so every handler that opens the overlay or forwards
    /// keys checks it first and does nothing otherwise.
    /// </summary>
    private Bausteine.Zweispaltenauswahl? _zweispalten;
    /// <summary>Der Satz ist vergrößert — zweispaltiger Aufbau.</summary>
    private bool _satzGross;
    /// <summary>Fehlermeldung am vergrößerten Satz.</summary>
    private string? _satzUeberlagerungFehler;
    /// <summary>Der Stand der Anlage beim Vergrößern, für das Verwerfen.</summary>
    private PvAnlagenmerker? _anlagenmerker;
    /// <summary>
    /// Das Fenster der Stränge und Wechselrichter ist offen.
    /// </summary>
    private bool _straengeOffen;
    /// <summary>
    /// Die Auslegungstemperaturen der Stränge.
    /// </summary>
    private double? _tKalt;
    private double? _tHeiss;
    /// <summary>
    /// The (investment, operating) cost pair of the selected project row; null in the wizard,
    /// without `Kostensumme`, without a project row or after a failed read.
    /// </summary>
    private (double, double)? _kosten;

    /// <summary>
    /// The catalogue editor counts as open exactly while `_editorGaben` holds the parameters built
    /// by `EditorGaben`; `EditorFertig` sets it back to null.
    /// </summary>
    public bool EditorOffen => _editorGaben is not null;
    private IReadOnlyDictionary<string, object?>? _editorGaben;
    /// <summary>
    /// The catalogue selection is kept by name; "" means no catalogue row, and `KatalogNeuLaden`
    /// resets it when the name no longer exists after a reload.
    /// </summary>
    private string _katalogGewaehlt = "";
    private IReadOnlyList<Katalogfilterzeile> _katalog = Array.Empty<Katalogfilterzeile>();
    private Katalogfilterstand _filterstand = new();
    /// <summary>
    /// Starts as an empty detail with no name, so the record area has something to show before
    /// anything is selected.
    /// </summary>
    private ErzeugerDetail _detail = new("", "", Array.Empty<(string, string)>(), null, null);
    /// <summary>
    /// Null whenever the all-data panel is closed, nothing is selected, or no read path exists;
    /// `FelderSpeichern` does nothing while it is null.
    /// </summary>
    private IReadOnlyList<BrowserFeldwert>? _felder;
    private string _felderErfolg = "";
    private string _gesamtleistung = "0";
    private string _meldung = "";
    private string _listeFehler = "";
    private string _satzFehler = "";
    /// <summary>
    /// Set by `FelderSpeichern` on a failed save and cleared at its start, so `BeiSatzUebernommen`
    /// can tell whether the save it just triggered failed.
    /// </summary>
    private string? _letzterSpeicherfehler;
    private PhotovoltaikKiSicht? _kiSicht;
    private Dienste.KiMaskenanmeldung? _kiMaske;
    private IReadOnlyList<string> _katalogKaestchen = new List<string>();
    /// <summary>Die gewählten Projektzeilen, in Listenfolge; ohne Kästchenwahl die eine gewählte Zeile.</summary>
    private List<ErzeugerZeile> ProjektZiele()
    {
        // The checkbox keys are mapped back to rows in the order of `Gewaehlte`; `OfType` drops
        // keys whose row has meanwhile left `Zeilen`.
        if (_projektWahl.Anzahl > 0)
            return _projektWahl.Gewaehlte
                .Select(s => Zeilen.FirstOrDefault(z => Projektschluessel(z) == s))
                .OfType<ErzeugerZeile>().ToList();
        // Without checkboxes, the single clicked row is the target; with neither, an empty list
        // makes every caller return early.
        return _projektZeile != null ? new() { _projektZeile } : new();
    }

    /// <summary>Die gewählten Katalogzeilen — für Aufnehmen, Bearbeiten und Löschen.</summary>
    private List<Katalogfilterzeile> KatalogZiele()
    {
        // Same mapping as on the project side, against `_catalog` keys; keys filtered out of
        // `_katalog` by a reload vanish here.
        if (_katalogWahl.Anzahl > 0)
            return _katalogWahl.Gewaehlte
                .Select(s => _katalog.FirstOrDefault(z => z.Schluessel == s))
                .OfType<Katalogfilterzeile>().ToList();
        // Falls back to the one clicked catalogue row, or to an empty list.
        return _katalogZeile != null ? new() { _katalogZeile } : new();
    }
    /// <summary>
    /// The rows awaiting delete confirmation and the locked rows left out of a multi-delete; both
    /// feed `LoeschfrageText` while `_loeschfrage` shows the question.
    /// </summary>
    private List<Katalogfilterzeile> _loeschziele = new();
    private List<Katalogfilterzeile> _loeschUebersprungen = new();
    private bool _loeschfrage;
    /// <summary>Warnstufe der Meldung an der Leiste.</summary>
    private WarnStufe _meldungStufe;
    /// <summary>Gewählte Projektzeile.</summary>
    private ErzeugerZeile? _projektZeile;
    /// <summary>
    /// `ProjektZeileWaehlen` and `KatalogZeileWaehlen` each clear the other selection, so after
    /// either call at most one of `_projektZeile` and `_katalogZeile` is set.
    /// </summary>
    private Katalogfilterzeile? _katalogZeile;
    /// <summary>Die offene Satzbearbeitung: Art und Sätze.</summary>
    private (Satzmarke Art, IReadOnlyList<Bearbeitungssatz> Saetze)? _bearbeitung;
    private IReadOnlyList<Rueckwegvorschlag>? _rueckweg;

    /// <summary>
    /// Exposes the open record edit so the markup can show the editor for that record kind;
    /// `BearbeitungFertig` sets it back to null.
    /// </summary>
    public (Satzmarke Art, IReadOnlyList<Bearbeitungssatz> Saetze)? Bearbeitung => _bearbeitung;
    public IReadOnlyList<Rueckwegvorschlag>? Rueckweg => _rueckweg;

    /// <summary>
    /// The numeric row key is formatted with the invariant culture, so keys compare identically
    /// under every UI culture.
    /// </summary>
    private static string Projektschluessel(ErzeugerZeile z) => z.Schluessel.ToString(CultureInfo.InvariantCulture);
    private IReadOnlyList<string> ProjektSchluessel() => Zeilen.Select(Projektschluessel).ToList();
    private IReadOnlyList<string> KatalogSichtbar() =>
        (_katalogliste?.Angezeigt ?? _katalog).Select(z => z.Schluessel).ToList();
    /// <summary>Die Tabelle, aus der der gewählte Satz gelesen wird.</summary>
    private Satzmarke SatzArt => _projektZeile is not null ? Satzmarke.Projektsatz
        : _katalogZeile is not null ? Satzmarke.Katalogsatz : Satzmarke.Keiner;
    /// <summary>
    /// The project row's name takes precedence; the catalogue name is used only when no project row
    /// is selected.
    /// </summary>
    private string? SatzName => _projektZeile?.Bezeichner ?? _katalogZeile?.Bezeichner;
    private string? SatzKenndaten
    {
        get
        {
            // With neither row selected there is no key-data line at all, not merely an empty one.
            if (SatzArt == Satzmarke.Keiner) return null;
            // Takes the first three non-blank fields and trims a trailing colon and spaces from
            // each label. Example: label "Leistung:" with value "400 W" gives "Leistung 400 W".
            var teile = _detail.Felder.Where(f => !string.IsNullOrWhiteSpace(f.Wert))
                .Take(3).Select(f => f.Bezeichnung.TrimEnd(':', ' ') + " " + f.Wert).ToList();
            // A locked catalogue row gets the read-only note appended as a fourth part, and the
            // parts are joined with " · ".
            if (KatalogsatzGesperrt) teile.Add(Resource.AUSWAHL_SATZ_NUR_LESEN);
            return string.Join(" · ", teile);
        }
    }
    /// <summary>
    /// Builds a small badge span by hand; the sequence numbers 0–2 are fixed so Blazor can diff the
    /// fragment between renders.
    /// </summary>
    private RenderFragment MarkeProjektsatz => b =>
    {
        b.OpenElement(0, "span");
        b.AddAttribute(1, "class", "epos-zweispalten-marke epos-zweispalten-marke--satz");
        b.AddContent(2, Resource.AUSWAHL_MARKE_PROJEKTSATZ);
        b.CloseElement();
    };
    private RenderFragment MarkeKatalogsatz => b =>
    {
        b.OpenElement(0, "span");
        b.AddAttribute(1, "class", "epos-zweispalten-marke epos-zweispalten-marke--satz");
        b.AddContent(2, Resource.AUSWAHL_MARKE_KATALOGSATZ);
        b.CloseElement();
    };
    /// <summary>Alle Daten sind abrufbar: am Projektsatz mit Projektweg, am Katalogsatz mit Katalogfeldern.</summary>
    private bool AlleDatenDa => _projektZeile is not null ? ProjektsatzWege is not null : _katalogZeile is not null && Katalogfelder is not null;

    /// <summary>Der Katalogsatz wird nur angezeigt.</summary>
    private bool SatzNurLesen => !FelderSpeicherbar && _projektZeile is null;

    /// <summary>Ob die Felder beschreibbar sind: am Projektsatz mit Speicherweg, am Katalogsatz mit
    /// Speicherweg und ohne Schloss.</summary>
    private bool FelderSpeicherbar => _projektZeile is not null
        ? ProjektsatzWege?.Speichern is not null
        : KatalogfelderSpeichern is not null && !KatalogsatzGesperrt;
    /// <summary>Gesamtleistung neu holen.</summary>
    private void SummeNachziehen()
    {
        // Without a `Gesamtleistung` delegate the previous text stays, which is "0" from the field
        // initializer.
        if (Gesamtleistung is not null) _gesamtleistung = Gesamtleistung();
    }

    /// <summary>Ein Klick auf die Zeile macht <b>nur</b> sie zur Wahl.</summary>
    private void ProjektZeileKlick(ErzeugerZeile zeile)
    {
        // A second click on the already selected row does nothing, so its detail and fields are
        // not reloaded and unsaved field edits stay in place.
        if (!ReferenceEquals(_projektZeile, zeile)) ProjektZeileWaehlen(zeile);
    }
    /// <summary>Die Klasse der gewählten Zeile am Raster.</summary>
    private string? ProjektZeilenklasse(ErzeugerZeile zeile) =>
        ReferenceEquals(zeile, _projektZeile) ? "epos-zeile--gewaehlt" : null;
    /// <summary>Tasten am Projektfeld: die Bereichsbedienung der Zweispaltenauswahl.</summary>
    private Task BeiProjektTaste(KeyboardEventArgs e) =>
        _zweispalten is null ? Task.CompletedTask : _zweispalten.ProjektTasteAsync(e.Key);
    /// <summary>Die Tastenwahl folgt der Zeilenwahl.</summary>
    private void BeiProjektTastenwahl(string schluessel)
    {
        // Maps a key chosen by keyboard back to its row and then behaves like a click; an unknown
        // key is ignored.
        var zeile = Zeilen.FirstOrDefault(z => Projektschluessel(z) == schluessel);
        if (zeile is not null) ProjektZeileKlick(zeile);
    }
    /// <summary>Der Sperrgrund am Katalogfeld, solange ein Projektsatz gewählt ist.</summary>
    private string? KatalogSperrgrund => SatzArt == Satzmarke.Projektsatz ? Resource.AUSWAHL_SPERRE_KATALOGSATZ : null;
    private void BeiWahlGeaendert(Auswahlbereich bereich) { }
    /// <summary>Die Kästchenwahl des Katalogfeldes.</summary>
    private void BeiKatalogKaestchen(IReadOnlyList<string> gewaehlt)
    {
        // Keeps the checkbox list for the markup and writes the same keys into `_katalogWahl`,
        // which `KatalogZiele` reads.
        _katalogKaestchen = gewaehlt;
        _katalogWahl.Setzen(gewaehlt);
    }
    private void BeiGefiltert() { }
    private void KatalogKaestchenLeeren()
    {
        // Clears both the selection model and the checkbox list, so the two stay consistent.
        _katalogWahl.Leeren();
        _katalogKaestchen = new List<string>();
    }
    /// <summary>Die gewählte Projektzeile.</summary>
    public ErzeugerZeile? Projektzeile => _projektZeile;
    public Katalogfilterzeile? Katalogzeile => _katalogZeile;
    public IReadOnlyList<Katalogfilterzeile> Katalog => _katalog;
    public Katalogfilterstand Filterstand => _filterstand;
    public string Summe => _gesamtleistung;
    /// <summary>
    /// `Summe` and `Gesamt` return the same cached text; `SummeNachziehen` refreshes it.
    /// </summary>
    public string Gesamt => _gesamtleistung;
    public string Meldung => _meldung;
    /// <summary>Die Öffnungsanrufe der Kostenknöpfe am gewählten Element.</summary>
    private Func<bool, Task>? KostenLeiste => KostenOeffnen is null ? null : BeiKosten;
    /// <summary>
    /// A null result hides the corresponding button; a delegate is returned only when the parent
    /// wired that cost window.
    /// </summary>
    private Func<Task>? EnergieLeiste => EnergiekostenOeffnen is null ? null : BeiEnergiekosten;
    /// <summary>
    /// The currently selected project row is passed when the button is clicked. The call runs
    /// inside `KostenwegGefangen`, so a thrown error becomes a message instead of escaping the
    /// handler.
    /// </summary>
    private Task BeiKosten(bool betrieb) => KostenwegGefangen(KostenOeffnen is null ? null : () => KostenOeffnen(_projektZeile!, betrieb));
    private Task BeiEnergiekosten() => KostenwegGefangen(EnergiekostenOeffnen is null ? null : () => EnergiekostenOeffnen(_projektZeile!));
    // ---- Vergleichsfehler melden, damit der Vergleich nicht stumm bleibt.
    private void VergleichsfehlerMelden(string grund)
    {
        // Comparison failures are reported as errors in the message bar.
        Melden(grund, fehler: true);
        // Schedules a re-render through `InvokeAsync` and discards the task, so the message also
        // appears when the comparison delegate reports outside a UI event.
        _ = InvokeAsync(StateHasChanged);
    }
    protected override void OnParametersSet()
    {
        // Reference comparison: a new delegate instance is wrapped again even if it behaves the
        // same, while the same instance keeps the existing wrapper across renders.
        if (!ReferenceEquals(_vergleichsgabeQuelle, Vergleichsparameter))
        {
            _vergleichsgabeQuelle = Vergleichsparameter;
            // The wrapped delegate reports a failed catalogue read through
            // `VergleichsfehlerMelden` instead of staying silent.
            _vergleichsgabe = Bausteine.Katalogladung.Vergleichsgabe(Vergleichsparameter, VergleichsfehlerMelden);
        }
        Filtertexte.SpalteWahl = SpalteWahl;
    }

    protected override void OnInitialized()
    {
        // An explicit starting filter wins; otherwise the register's remembered state for the
        // profile's kind is used, falling back to photovoltaic.
        _filterstand = Filterstandvorgabe ?? Katalogfilterregister.Stand(Katalogprofil?.Art ?? Anlagenart.Photovoltaik);
        // The temperatures are copied only here, so later changes to `AuslegungKalt` or
        // `AuslegungHeiss` are not picked up while the dialog stays open.
        _tKalt = AuslegungKalt;
        _tHeiss = AuslegungHeiss;
        // The catalogue is loaded before the first project row is selected, so usage stamps exist
        // and selecting the row can safely clear the catalogue selection.
        KatalogNeuLaden();
        SummeNachziehen();
        // Preselects the first project row, which also loads its detail, costs and fields; with no
        // rows nothing is selected.
        if (Zeilen.Count > 0) ProjektZeileWaehlen(Zeilen[0]);
        // Registers this mask as "Form_PV" with its view factory, hooks and the energy-carrier
        // choices; the returned registration is released in `Dispose`.
        _kiMaske = Dienste.KiMaskenanmeldung.Fuer("Form_PV", KiSicht, KiHaken(),
            ("energietraeger", Traegereintraege));
    }
    private IReadOnlyList<KiKern.KiWahleintrag> Traegereintraege() =>
        Dienste.KiMaskenanmeldung.Eintraege(Traegerkatalog, e => e.Id, e => e.Name);
    /// <summary>Die KI-Sicht der Maske — nur mit gewählter Projekt- oder Katalogzeile.</summary>
    private PhotovoltaikKiSicht? KiSicht()
    {
        // Returns null while nothing is selected. Otherwise the view is created once and cached;
        // its closures read the live fields, so the cached instance follows later selections.
        return _projektZeile is null && _katalogZeile is null ? null : _kiSicht ??= new PhotovoltaikKiSicht
        {
            Zeilenquelle = () => _projektZeile,
            Zeilenzahl = () => Zeilen.Count,
            Einzelwahl = () =>
            {
                // Lets the KI act without an explicit pick when the project has exactly one row,
                // by selecting that row first.
                if (_projektZeile is null && Zeilen.Count == 1) ProjektZeileWaehlen(Zeilen[0]);
                return _projektZeile;
            },
            Uebernommen = Uebernehmen is null ? null : z => { UebernahmeWegKi(z); SummeNachziehen(); },
            ModellEintraege = Modelleintraege,
            AlleDaten = new()
            {
                Felder = () => _parameterOffen ? _felder : null,
                Sperrgrund = () => AlleDatenTafel.Grund(
                    _parameterOffen ? _felder : null,
                    _projektZeile is not null ? ProjektsatzWege?.Speichern is not null : KatalogfelderSpeichern is not null,
                    _katalogZeile?.Geschuetzt == true),
                Gesetzt = () => _felderGeaendert = true,
            },
            Strangwahl = () => _straenge,
            // Die lebenden Werte des Stranggitters, sonst die eigenen.
            KaltLesen = () => _straenge?.TKaltLebend ?? _tKalt,
            HeissLesen = () => _straenge?.THeissLebend ?? _tHeiss,
            KaltSetzen = wert =>
            {
                // While the strand grid is open, its live value is changed. Otherwise the value
                // goes through `TemperaturenWeg`, which does nothing when
                // `AuslegungstemperaturenSetzen` is not wired.
                if (_straenge is not null) _straenge.TKaltSetzen(wert);
                else TemperaturenWeg?.Invoke(wert, _tHeiss);
            },
            HeissSetzen = wert =>
            {
                if (_straenge is not null) _straenge.THeissSetzen(wert);
                else TemperaturenWeg?.Invoke(_tKalt, wert);
            },
        };
    }
    /// <summary>
    /// The KI chooses the yield model by these fixed IDs: "0" for the simple model, "1" for the
    /// extended one.
    /// </summary>
    private IReadOnlyList<KiKern.KiWahleintrag> Modelleintraege() => new KiKern.KiWahleintrag[]
    {
        new("0", _modellTexte.ModellEinfach),
        new("1", _modellTexte.ModellErweitert),
    };
    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => _ = InvokeAsync(StateHasChanged),
        Schreibgeschuetzt = () => _projektZeile?.NurLesen == true,
        Sperrgrund = f => KiSicht() is { } sicht ? sicht.Sperrgrund(f) : ErzeugerSperre.Grund(f, false, () => 0, true, null),
        Speichern = () => Task.FromResult(KiSpeichern()),
    };
    /// <summary>Der KI-Speichervertrag der Maske: offene Feldänderung zuerst, sonst die Zeilenübernahme;
    /// der Rückschreibfehler trägt seinen Grund.</summary>
    private KiKern.KiErgebnis KiSpeichern()
    {
        // Without pending field edits, saving means taking over the project row.
        if (!_felderGeaendert) return KiUebernehmen();
        // Saves the pending field edits instead.
        FelderSpeichern();
        // A successful save clears `_felderGeaendert`, so a flag still set means the save failed
        // or had no path. The refusal carries the error message, or the no-path text with
        // `TitelText` in place of "{0}".
        return _felderGeaendert
            ? KiKern.KiErgebnis.Abgelehnt(_meldung.Length > 0 ? _meldung : Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText))
            : KiKern.KiErgebnis.Ok(_felderErfolg, zaehler: 1);
    }
    /// <summary>Der KI-Übernahmevertrag des Projektweges — nur am Projektsatz erreichbar.</summary>
    private KiKern.KiErgebnis KiUebernehmen()
    {
        // Taking over a row needs both a selected project row and the `Uebernehmen` delegate; a
        // catalogue selection is always refused here.
        if (_projektZeile is null || Uebernehmen is null)
            return KiKern.KiErgebnis.Abgelehnt(Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText));
        var grund = ZeileUebernehmen(_projektZeile);
        // A non-empty reason is a refusal; otherwise success is reported with the row name and a
        // count of 1.
        return grund.Length > 0 ? KiKern.KiErgebnis.Abgelehnt(grund) : KiKern.KiErgebnis.Ok(_projektZeile.Bezeichner, zaehler: 1);
    }
    /// <summary>Die Übernahme der Zeile — ein Fehler wird gemeldet und zurückgegeben.</summary>
    private string ZeileUebernehmen(ErzeugerZeile zeile)
    {
        // Without the delegate, "" is returned, which every caller treats as success.
        if (Uebernehmen is null) return "";
        // The write goes through `Katalogladung.Schreiben`; the action returns "" on success, and
        // the fallback passes the failure text through unchanged.
        var ergebnis = Bausteine.Katalogladung.Schreiben<string>(() => { Uebernehmen(zeile); return ""; }, zeile.Bezeichner, g => g);
        if (ergebnis.Length > 0) Melden(ergebnis, fehler: true);
        return ergebnis;
    }
    /// <summary>
    /// Used by the discard path; the message has already been set inside `ZeileUebernehmen`, so the
    /// returned reason is dropped here.
    /// </summary>
    private Action<ErzeugerZeile>? UebernahmeWeg => Uebernehmen is null ? null : z => ZeileUebernehmen(z);
    /// <summary>Der KI-Speicherpfad scheitert mit einer Ausnahme.</summary>
    private Action<ErzeugerZeile>? UebernahmeWegKi => Uebernehmen is null ? null : z =>
    {
        var grund = ZeileUebernehmen(z);
        // The KI path needs failures as exceptions, so a non-empty reason is thrown as
        // `InvalidOperationException`.
        if (grund.Length > 0) throw new InvalidOperationException(grund);
    };

    public void Dispose()
    {
        _kiMaske?.Dispose();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender && _ersterAufbau)
        {
            _ersterAufbau = false;
            // Focuses the dialog root with scrolling suppressed, so keys such as Escape reach
            // `BeiTaste` without a click first.
            await _wurzel.FocusAsync(true);
        }
    }

    // ---- Katalogseite ----
    private void KatalogNeuLaden()
    {
        // Rereads all catalogue rows; any read error replaces `_listeFehler`.
        _katalog = Bausteine.Katalogladung.Lesen(Katalogzeilen, TitelText, out _listeFehler);
        // Stamps are recomputed after every reload, because the new row objects carry no usage
        // marks from the old ones.
        VerwendungStempeln();
        // The selection is restored by name, because reloaded rows are new objects; a deleted or
        // renamed entry leaves the catalogue side unselected.
        _katalogZeile = Katalogsatz(_katalogGewaehlt);
        if (_katalogZeile is null) _katalogGewaehlt = "";
        // Die Auswahl folgt der neuen Sicht.
        _katalogWahl.Bereinigen(_katalog.Select(z => z.Schluessel));
    }

    /// <summary>Stempelt die im Projekt belegten Katalogzeilen.</summary>
    private void VerwendungStempeln() =>
        WindowsFormsApplication1.Katalogverwendung.Stempeln(_katalog, Zeilen.Select(z => z.Bezeichner));

    private Katalogfilterzeile? Katalogsatz(string bezeichner)
    {
        // An empty name never matches; otherwise the first row whose `Bezeichner` is equal is
        // returned.
        if (string.IsNullOrEmpty(bezeichner)) return null;
        foreach (var z in _katalog)
            if (z.Bezeichner == bezeichner) return z;
        return null;
    }

    /// <summary>Wahl in der Projektseite — leert die Katalogwahl.</summary>
    private void ProjektZeileWaehlen(ErzeugerZeile zeile)
    {
        // Selecting a project row clears the catalogue side, including its remembered name.
        _projektZeile = zeile;
        _katalogZeile = null;
        _katalogGewaehlt = "";
        // Die Projektseite zieht den Satz mit den Werten der Anlage.
        _detail = Bausteine.Katalogladung.Satz(() => ProjektDetail is null ? Detail?.Invoke(zeile.Bezeichner) : ProjektDetail(zeile),
                              zeile.Bezeichner, out _satzFehler) ?? Leer(zeile.Bezeichner);
        // Costs are fetched only for project rows, so `KatalogZeileWaehlen` does not call this.
        KostenNachziehen();
        // Reloads the all-data fields only while their panel is open; otherwise it clears them and
        // the change flags.
        FelderNachziehen();
    }

    /// <summary>Wahl in der Katalogseite — leert die Projektwahl.</summary>
    private void KatalogZeileWaehlen(string bezeichner)
    {
        // A null name becomes "", which `Katalogsatz` maps to no row, so the catalogue side then
        // shows an empty detail under that name.
        _katalogGewaehlt = bezeichner ?? "";
        _katalogZeile = Katalogsatz(_katalogGewaehlt);
        _projektZeile = null;
        // The catalogue record's detail always comes from `Detail` by name, never from
        // `ProjektDetail`; a failed read yields `Leer` with the same name.
        _detail = Bausteine.Katalogladung.Satz(() => Detail?.Invoke(_katalogGewaehlt), _katalogGewaehlt,
                                               out _satzFehler) ?? Leer(_katalogGewaehlt);
        FelderNachziehen();
    }

    /// <summary>
    /// An empty detail with the given name, no fields and null for the last two parts.
    /// </summary>
    private static ErzeugerDetail Leer(string name) => new(name, "", Array.Empty<(string, string)>(), null, null);

    // ---- Anlegen und Entfernen ----
    private void BeiHinzu()
    {
        // Adding needs the `Aufnehmen` delegate and at least one target; otherwise nothing
        // happens.
        if (Aufnehmen is null) return;
        var ziele = KatalogZiele();
        if (ziele.Count == 0) return;
        foreach (var z in ziele)
        {
            // Each row is added separately. The fallback given to `Schreiben` builds a result with
            // no row, the given text and the error flag set.
            var ergebnis = Bausteine.Katalogladung.Schreiben(() => Aufnehmen(z.Id), z.Bezeichner,
                g => new AufnahmeErgebnis(null, g, true));
            // Each non-empty message overwrites the previous one, so after several targets only
            // the last one is shown.
            if (!string.IsNullOrEmpty(ergebnis.Meldung)) Melden(ergebnis.Meldung, ergebnis.Fehler);
            if (ergebnis.Zeile is { } zeile)
            {
                // Each new row is appended and selected, so after a multi-add the last added row
                // is the selected one.
                Zeilen.Add(zeile);
                ProjektZeileWaehlen(zeile);
            }
        }
        VerwendungStempeln();                              // neue Projektzeilen zeigen den Punkt
        SummeNachziehen();
        // Only a checkbox-based add clears the checkboxes; a single clicked catalogue row keeps
        // its highlight.
        if (_katalogWahl.Anzahl > 0) KatalogKaestchenLeeren();   // Sammelhandlung — die Kästchen räumen nach sich
    }

    private void BeiEntfernen()
    {
        // Takes the checkbox selection, or else the single clicked row.
        var ziele = ProjektZiele();
        if (ziele.Count == 0) return;
        // Closes the strand window first, since it may belong to a row that is about to be
        // removed.
        _straengeOffen = false;
        foreach (var z in ziele)
        {
            // The row leaves the local list before the parent is told through `Entfernen`; without
            // that delegate only the local list changes.
            Zeilen.Remove(z);
            Entfernen?.Invoke(z);
        }
        VerwendungStempeln();
        _projektWahl.Leeren();
        // Clears the selection explicitly, because `ProjektZeileWaehlen` below may not run if no
        // rows remain.
        _projektZeile = null;
        _detail = Leer("");
        SummeNachziehen();
        // Falls back to the first remaining project row, else to the first catalogue row, else
        // leaves nothing selected.
        if (Zeilen.Count > 0) ProjektZeileWaehlen(Zeilen[0]);
        else if (_katalog.Count > 0) KatalogZeileWaehlen(_katalog[0].Bezeichner);
    }

    /// <summary>Der Energieträger des gewählten Elements wechselt; ein abgelehnter Wechsel ändert die Zeile nicht.</summary>
    private void BeiTraegerwechsel(int? neu)
    {
        // Ignores a cleared choice and a choice without a selected row.
        if (_projektZeile is null || neu is null) return;
        // Choosing the carrier the row already has does not call the parent again.
        if (neu.Value == _projektZeile.CarrierId) return;
        // The row keeps its old `CarrierId` when the change is refused; only a successful or
        // unwired change updates it on the next line.
        if (!TraegerUebernehmen(_projektZeile, neu.Value)) return;
        _projektZeile.CarrierId = neu.Value;
    }

    private void ParameterUmschalten()
    {
        // Toggling the panel open reloads the fields fresh; toggling it closed keeps the old
        // `_felder` object in memory.
        _parameterOffen = !_parameterOffen;
        if (_parameterOffen) FelderHolen();
    }

    private void FelderHolen()
    {
        // A project row reads through `ProjektsatzWege.Lesen` by device ID, and a catalogue row
        // through `Katalogfelder` by name. A read error goes into `_satzFehler`; with neither
        // source the result is null.
        _felder = _projektZeile is not null
            ? Bausteine.Katalogladung.SatzDazu(() => ProjektsatzWege?.Lesen(_projektZeile.GeraetId), _projektZeile.Bezeichner, ref _satzFehler)
            : Katalogfelder is not null && _katalogZeile is not null
                ? Bausteine.Katalogladung.SatzDazu(() => Katalogfelder(_katalogZeile.Bezeichner), _katalogZeile.Bezeichner, ref _satzFehler)
                : null;
        // A fresh read discards any pending edit state, so reloading fields after a selection
        // change drops unsaved edits.
        _felderGeaendert = false;
        _feldFehler = false;
    }

    /// <summary>Die Felder neu ziehen, wenn der Umschalter offen steht.</summary>
    private void FelderNachziehen()
    {
        // Only an open panel with a selected row reloads; every other case clears the fields and
        // both flags.
        if (_parameterOffen && (_katalogZeile is not null || _projektZeile is not null)) FelderHolen();
        else { _felder = null; _felderGeaendert = false; _feldFehler = false; }
    }
    private bool _felderGeaendert;
    private bool _feldFehler;
    /// <summary>
    /// Records only whether the field panel reported an error; the message text is not kept.
    /// </summary>
    private void BeiFeldFehler((string Meldung, bool Fehler) meldung) => _feldFehler = meldung.Fehler;
    private void FeldGeaendert() => _felderGeaendert = true;

    private void FelderSpeichern()
    {
        // The error marker is cleared first, so `BeiSatzUebernommen` sees only the outcome of this
        // call.
        _letzterSpeicherfehler = null;
        if (_felder is null) return;
        KatalogSpeicherErgebnis ergebnis;
        if (_projektZeile is not null)
        {
            // A project row without a save path returns without any message, leaving
            // `_felderGeaendert` set.
            if (ProjektsatzWege?.Speichern is null) return;
            // Saves one record, keyed by device ID. The fallback builds a failed result carrying
            // the given text and the row name.
            ergebnis = Bausteine.Katalogladung.Schreiben(
                () => ProjektsatzWege.Speichern(new[] { (_projektZeile.GeraetId, (IReadOnlyList<BrowserFeldwert>)_felder) }),
                _projektZeile.Bezeichner, g => new KatalogSpeicherErgebnis(false, g, _projektZeile.Bezeichner));
        }
        else
        {
            // A catalogue save needs both the save delegate and a selected catalogue row;
            // otherwise it returns silently.
            if (KatalogfelderSpeichern is null || _katalogZeile is null) return;
            ergebnis = Bausteine.Katalogladung.Schreiben(
                () => KatalogfelderSpeichern(_katalogZeile.Bezeichner, _felder),
                _katalogZeile.Bezeichner, g => new KatalogSpeicherErgebnis(false, g, _katalogZeile.Bezeichner));
        }
        // On failure the edits stay marked as changed and are not reread, so the user can correct
        // them and save again.
        if (!ergebnis.Ok) { Melden(ergebnis.Meldung, fehler: true); _letzterSpeicherfehler = ergebnis.Meldung; return; }
        _felderGeaendert = false;
        _meldung = "";
        // The success text is kept for the KI contract in `KiSpeichern`, which reports it as the
        // result.
        _felderErfolg = ergebnis.Meldung;
        // Der Satz wird nach dem Speichern frisch gelesen.
        if (_projektZeile is not null)
        {
            // The project detail is reread so the shown record matches what was just written.
            ProjektNeuLesen();
        }
        else
        if (_katalogZeile is not null)
        {
            // The catalogue is reloaded so list columns and lock state follow the saved values;
            // the row is then found again by name.
            KatalogNeuLaden();
            // Checked again because the reload can drop the selection; a failed detail read keeps
            // the previous detail.
            if (_katalogZeile is not null)
                _detail = Bausteine.Katalogladung.SatzDazu(() => Detail?.Invoke(_katalogZeile.Bezeichner),
                                                           _katalogZeile.Bezeichner, ref _satzFehler) ?? _detail;
        }
    }

    // ---- Vergrößerter Satz: übernehmen speichert, verwerfen stellt die Anlage zurück ----
    public bool SatzUeberlagerungOffen => _satzGross;
    private void BeiSatzVergroessert()
    {
        // Enlarging the record clears any old overlay error.
        _satzGross = true; _satzUeberlagerungFehler = null;
        // Only project rows get a snapshot to restore on discard; catalogue rows have none.
        _anlagenmerker = _projektZeile is null ? null : PvAnlagenmerker.Von(_projektZeile);
        // Die Parameter werden mit geöffnet.
        if (AlleDatenDa && (!_parameterOffen || _felder is null)) { _parameterOffen = true; FelderHolen(); }
    }
    /// <summary>Der Satz ist fertig geführt: geänderte Felder werden gespeichert; scheitert das,
    /// bleibt der Satz offen.</summary>
    private void BeiSatzUebernommen()
    {
        // Only an editable panel with pending edits is saved; otherwise taking over just closes
        // the overlay.
        if (FelderSpeicherbar && _felder is not null && _felderGeaendert)
        {
            // Saves the pending field edits of the enlarged record.
            FelderSpeichern();
            if (_letzterSpeicherfehler is not null)
            {
                _satzUeberlagerungFehler = _letzterSpeicherfehler;
                // A failed save keeps the overlay open with the error shown, and the snapshot
                // stays in place, so a later discard can still restore it.
                _zweispalten?.SatzOffenHalten();
                return;
            }
        }
        _satzGross = false; _satzUeberlagerungFehler = null;
        _anlagenmerker = null;
        // Costs are refetched after closing, since saved values may change them.
        KostenNachziehen();
    }
    /// <summary>Verwerfen schreibt den gemerkten Stand der Anlage zurück
    /// (<see cref="PvAnlagenmerker"/>) und liest die Felder neu.</summary>
    private void BeiSatzVerworfen()
    {
        _satzGross = false; _satzUeberlagerungFehler = null;
        // Restores the snapshot through the carrier and takeover paths. The power sum is refreshed
        // only when `Zurueckschreiben` returns true.
        if (_anlagenmerker is { } merker && _projektZeile is not null && merker.Zurueckschreiben(_projektZeile, TraegerWeg, UebernahmeWeg))
            SummeNachziehen();
        _anlagenmerker = null;
        // Rereads open fields so the panel no longer shows the discarded edits.
        if (_felder is not null) FelderHolen();
        KostenNachziehen();
    }

    // ---- Der Anlagensatz gegen den Katalogsatz ----
    [Parameter] public Katalogabweichungswege? KatalogabweichungWege { get; set; }

    /// <summary>
    /// A single tracker instance lives for the whole dialog and caches differences until
    /// `Vergessen` is called.
    /// </summary>
    private readonly Katalogabweichungsmerker _abweichung = new();

    private Katalogabweichungsmerker Abw
    {
        // The current parameter is assigned on every access, so a changed `KatalogabweichungWege`
        // takes effect without recreating the tracker.
        get { _abweichung.Wege = KatalogabweichungWege; return _abweichung; }
    }

    /// <summary>
    /// Only project rows can differ from their catalogue template, so a catalogue selection shows
    /// no hint.
    /// </summary>
    private string? SatzAbweichungstext => _projektZeile is null ? null : Abw.Hinweis(_projektZeile.GeraetId);
    /// <summary>Je Feld, ob es vom Katalogsatz abweicht.</summary>
    private Func<string, bool>? FeldAbweichend => _projektZeile is not null && KatalogabweichungWege is not null
        ? s => _projektZeile is not null && Abw.Betrifft(_projektZeile.GeraetId, s) : null;

    /// <summary>
    /// Renews the selected project row from its template.
    /// </summary>
    private void BeiKatalogErneuern()
    {
        if (_projektZeile is null) return;
        // Keeps the renewal outcome for the message shown at the end.
        var erfolg = Abw.Erneuern(_projektZeile.GeraetId);
        // Rereads the open panel first, because it still shows the values from before the renewal.
        if (_felder is not null) FelderHolen();   // die Tafel stand auf dem alten Stand
        ProjektNeuLesen();                        // die Zeile trägt jetzt die Werte der Vorlage

        // The message reports success as a note and failure as an error.
        Melden(erfolg ? Resource.KATAB_MSG_ERNEUERT_GERAET : Resource.KATAB_MSG_ERNEUERN_FEHLER, fehler: !erfolg);
    }

    /// <summary>Der Anlagensatz neu aus dem Kennwerte-Weg — der gezeigte Satz steht sonst auf dem alten Stand.</summary>
    private void ProjektNeuLesen()
    {
        // Nach dem Schreiben ist die Fassung neu: der Merker wird geleert.
        _abweichung.Vergessen();
        // The tracker is cleared even when no project row is selected; only the detail reread
        // needs a row.
        if (_projektZeile is null) return;
        // A failed read keeps the previous detail instead of blanking it, and the power sum is
        // refreshed afterwards.
        _detail = Bausteine.Katalogladung.SatzDazu(
            () => ProjektDetail is null ? Detail?.Invoke(_projektZeile.Bezeichner) : ProjektDetail(_projektZeile),
            _projektZeile.Bezeichner, ref _satzFehler) ?? _detail;
        SummeNachziehen();
    }

    /// <summary>
    /// Each change of tilt or azimuth is written back at once; write failures show up in the
    /// message bar.
    /// </summary>
    private void BeiNeigung(int? wert) { if (_projektZeile is null) return; _projektZeile.Neigung = wert; ZeileUebernehmen(_projektZeile); }
    private void BeiAzimut(int? wert) { if (_projektZeile is null) return; _projektZeile.Azimut = wert; ZeileUebernehmen(_projektZeile); }
    private void BeiAnzahl(double? wert)
    {
        if (_projektZeile is null) return;
        // The module count changes the plant power, so the sum is refreshed after the write.
        _projektZeile.AnzahlModule = wert;
        ZeileUebernehmen(_projektZeile);
        SummeNachziehen();
    }

    /// <summary>Die Modulzahl aus der Strangtabelle der gewählten Anlage.</summary>
    public int Modulzahl
    {
        get
        {
            // Without a selected project row the count is 0.
            if (_projektZeile is null) return 0;
            int s = 0;
            // Adds up each strand's module count. Example: strands with 12, 12 and 10 modules give
            // 34.
            foreach (var st in _projektZeile.Straenge) s += st.Modulzahl;
            return s;
        }
    }
    private string ModulzahlText => Modulzahl.ToString(System.Globalization.CultureInfo.CurrentCulture);
    /// <summary>Die Leistung der Anlage in kWp; 0 ohne Weg.</summary>
    private double KwpDer(ErzeugerZeile? zeile) => zeile is null || AnlagenKwp is null ? 0 : AnlagenKwp(zeile);

    /// <summary>Modulhersteller des Elements für die Strangliste; leer ohne Weg.</summary>
    private string ModulherstellerDer(ErzeugerZeile? zeile) =>
        zeile is not null && Modulhersteller is not null ? Modulhersteller(zeile) ?? "" : "";

    /// <summary>
    /// Whether the strand and inverter window is shown.
    /// </summary>
    public bool StraengeOffen => _straengeOffen;

    /// <summary>
    /// Formats the window title with the selected row's name; empty without a row.
    /// </summary>
    private string StraengeTitel => _projektZeile is null ? "" : string.Format(TitelStraenge, _projektZeile.Bezeichner);
    private string StraengeStand => _projektZeile is not null && _projektZeile.Straenge.Count > 0
        ? string.Format(StraengeStandText, _projektZeile.Straenge.Count) : "";
    /// <summary>
    /// The window opens only for a selected project row; closing it also drops the reference to the
    /// strand grid.
    /// </summary>
    private void BeiStraengeOeffnen() { if (_projektZeile is not null) _straengeOffen = true; }
    private void BeiStraengeSchliessen() { _straengeOffen = false; _straenge = null; }

    /// <summary>
    /// The open strand grid, if any. The KI view reads and sets live temperatures through it, and
    /// it is null after `BeiStraengeSchliessen`.
    /// </summary>
    private PvStraengeFelder? _straenge;

    /// <summary>Die Temperaturen merken und ins Projekt zurückschreiben.</summary>
    private Action<double?, double?>? TemperaturenWeg =>
        AuslegungstemperaturenSetzen is null ? null : (kalt, heiss) => { _tKalt = kalt; _tHeiss = heiss; AuslegungstemperaturenSetzen(kalt, heiss); };
    /// <summary>Nach einer Strangänderung: die Modulzahl der Anlage aus der Strangtabelle, wenn Stränge
    /// vorhanden sind.</summary>
    private void BeiStrangaenderung()
    {
        // Runs after the strand table has changed.
        if (_projektZeile is null) return;
        // With strands, the module count follows the table. Example: two strands of 9 modules set
        // `AnzahlModule` to 18. Without strands the entered count stays.
        if (_projektZeile.Straenge.Count > 0) _projektZeile.AnzahlModule = Modulzahl;
        // The row is written back and the power sum refreshed even when the count was not changed.
        ZeileUebernehmen(_projektZeile);
        SummeNachziehen();
    }

    // ============ Bearbeiten, Löschen, Rückweg ============
    private async Task BeiKatalogBearbeiten()
    {
        // Editing catalogue rows works on the checked rows, or else on the single clicked row.
        var ziele = KatalogZiele();
        if (ziele.Count == 0) return;
        // Ein offener Eintrag geht in den Editor.
        if (ziele.Count == 1 && !ziele[0].Geschuetzt && EditorGaben is not null)
        {
            // Setting the editor parameters opens the editor; the following branches are not
            // tried.
            _editorGaben = EditorGaben(ziele[0].Bezeichner);
            return;
        }
        // Ein gesperrter Eintrag geht in den vergrößerten Satz.
        if (ziele.Count == 1 && ziele[0].Geschuetzt && Katalogfelder is not null && _zweispalten is not null)
        {
            if (_katalogZeile?.Bezeichner != ziele[0].Bezeichner) KatalogZeileWaehlen(ziele[0].Bezeichner);
            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }
        // With a record-edit path, all targets go into one batch edit, locked ones included, with
        // their lock flag passed on.
        if (KatalogsatzWege is not null)
            _bearbeitung = (Satzmarke.Katalogsatz, ziele.Select(z => new Bearbeitungssatz(z.Id, z.Bezeichner, z.Geschuetzt)).ToList());
        else if (ziele.Count == 1 && _zweispalten is not null)
        {
            if (_katalogZeile?.Bezeichner != ziele[0].Bezeichner) KatalogZeileWaehlen(ziele[0].Bezeichner);
            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }
        else if (ziele.All(z => z.Geschuetzt))
            BeiSchlossAbgelehnt(Resource.ADM_SCHLOSS_ERST_AUFHEBEN);
    }
    /// <summary>Bearbeitung des Projektsatzes: je Gerät der gewählten Zeilen ein Satz.</summary>
    private async Task BeiProjektBearbeiten()
    {
        // Without a project edit path, a selected row opens only in the enlarged record view.
        if (ProjektsatzWege is null)
        {
            if (_projektZeile is not null && _zweispalten is not null)
                await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }
        // Je Gerät ein Satz — Geräte-ID und Anzeigename nicht vermengen.
        var ziele = ProjektZiele();
        // Rows are grouped by device ID, so several rows of one device give one record, named
        // after the first row.
        var saetze = ziele.GroupBy(z => z.GeraetId).Select(g => new Bearbeitungssatz(g.Key, g.First().Bezeichner, false)).ToList();
        if (saetze.Count == 0) return;
        // Ein einzelner Satz geht in den vergrößerten Satz.
        if (saetze.Count == 1 && _zweispalten is not null)
        {
            // Selects a row of that device first if another is selected, so the overlay shows the
            // right record.
            if (_projektZeile?.GeraetId != saetze[0].Id)
                ProjektZeileWaehlen(ziele.First(z => z.GeraetId == saetze[0].Id));
            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }
        // Two or more devices go into the batch edit of project records.
        _bearbeitung = (Satzmarke.Projektsatz, saetze);
    }

    /// <summary>Der Stift der Projektzeile: wählt die Zeile und öffnet ihren Satz.</summary>
    private async Task BeiProjektStift(ErzeugerZeile zeile)
    {
        // The pencil does nothing unless a project edit path and the two-column component exist.
        if (ProjektsatzWege is null || _zweispalten is null) return;
        // Selects the row only if it differs, so the pencil on the current row keeps unsaved field
        // edits.
        if (!ReferenceEquals(_projektZeile, zeile)) ProjektZeileWaehlen(zeile);
        await _zweispalten.SatzUeberlagerungOeffnen();
    }

    /// <summary>Der Stift der Katalogzeile: offene Einträge gehen in den Editor, sonst in den
    /// vergrößerten Satz.</summary>
    private async Task BeiKatalogStift(Katalogfilterzeile zeile)
    {
        // The pencil always selects its row first, even if neither the editor nor the overlay can
        // open afterwards.
        if (_katalogZeile?.Bezeichner != zeile.Bezeichner) KatalogZeileWaehlen(zeile.Bezeichner);
        // An unlocked entry goes to the editor when one is wired; locked entries skip this.
        if (!zeile.Geschuetzt && EditorGaben is not null) { _editorGaben = EditorGaben(zeile.Bezeichner); return; }
        if (Katalogfelder is not null && _zweispalten is not null)
        {
            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }
        // Shows the lock warning only for a locked row; an unlocked row without editor or fields
        // does nothing.
        if (zeile.Geschuetzt) BeiSchlossAbgelehnt(Resource.ADM_SCHLOSS_ERST_AUFHEBEN);
    }

    /// <summary>Die geschätzten Kosten des gewählten Elements neu holen; nicht im Assistenten.</summary>
    private void KostenNachziehen()
    {
        // Clears the costs first, so a skipped or failed fetch never leaves the previous row's
        // costs visible.
        _kosten = null;
        if (Wizard || Kostensumme is null || _projektZeile is null) return;
        var summe = Kostensumme;
        // Reads the cost pair through `Katalogladung.Wert` with null as the fallback value; the
        // read error is returned in `fehler`.
        _kosten = Bausteine.Katalogladung.Wert<(double, double)?>(() => summe(_projektZeile), _projektZeile?.Bezeichner, null, out var fehler);
        // A failed read is shown as an error while `_kosten` stays null.
        if (fehler.Length > 0) Melden(fehler, fehler: true);
    }

    /// <summary>Die Kurzangaben zum gewählten Satz.</summary>
    internal IReadOnlyList<Satzangabe> Zusammenfassung()
    {
        var angaben = new List<Satzangabe>();
        var kultur = CultureInfo.CurrentCulture;
        var zeile = _projektZeile;
        // The project summary gives count, power, orientation, albedo, yield model and costs; a
        // catalogue row gets the profile-based short data instead.
        if (zeile is not null)
        {
            // With strands, the count comes from the strand table; otherwise from the entered
            // count, with 0 when none is set.
            double anzahl = zeile.Straenge.Count > 0 ? Modulzahl : zeile.AnzahlModule.GetValueOrDefault();
            angaben.Add(new Satzangabe(Resource.AUSWAHL_ZF_ANZAHL, anzahl.ToString("0", kultur)));
            double kwp = KwpDer(zeile);
            // Without a plant-power path, power is estimated from module wattage. Example: 400 W ×
            // 20 modules / 1000 = 8 kWp. Zero or negative power is left out.
            if (kwp <= 0 && _detail.Kennwerte?.ModulleistungW is double watt)
                kwp = watt * anzahl / 1000.0;
            if (kwp > 0)
                angaben.Add(new Satzangabe(Resource.AUSWAHL_ZF_LEISTUNG_GESAMT, Satzangaben.Zahl(kwp, "kWp")));
            // Missing tilt or azimuth is shown as 0, so "0° / 0°" can also mean "not set".
            angaben.Add(new Satzangabe(Resource.AUSWAHL_ZF_AUSRICHTUNG,
                zeile.Neigung.GetValueOrDefault().ToString(kultur) + "° / " + zeile.Azimut.GetValueOrDefault().ToString(kultur) + "°"));
            // A missing albedo is shown as 0.2, formatted with at most two decimals.
            angaben.Add(new Satzangabe(Resource.AUSWAHL_ZF_ALBEDO, zeile.Albedo.GetValueOrDefault(0.2).ToString("0.##", kultur)));
            angaben.Add(new Satzangabe(Resource.AUSWAHL_ZF_ERTRAGSMODELL,
                zeile.ModellErweitert ? _modellTexte.ModellErweitert : _modellTexte.ModellEinfach));
            // The cost lines are added from `_kosten`, which may be null.
            Satzangaben.Kosten(angaben, _kosten);
        }
        else if (_katalogZeile is { } katalogZeile && Katalogprofil is not null)
        {
            // The catalogue summary uses these four profile columns in this order.
            Satzangaben.Katalog(angaben, katalogZeile, Katalogprofil, new[] { "HERSTELLER", "PSTC", "ETA", "MODULFLAECHE" });
        }
        return angaben;
    }

    /// <summary>Die Satzbearbeitung ist geschlossen; gespeichert wird der Satz neu gelesen.</summary>
    private void BearbeitungFertig(bool gespeichert)
    {
        // The record kind is read before clearing, since it decides which side is reloaded.
        var art = _bearbeitung?.Art;
        _bearbeitung = null;
        // A cancelled edit only closes the editor; nothing is reread.
        if (!gespeichert) return;
        if (art == Satzmarke.Katalogsatz)
        {
            // After a catalogue edit the list is reloaded and the selected row is re-picked by
            // name, so its detail and fields are fresh.
            KatalogNeuLaden();
            if (_katalogZeile is not null) KatalogZeileWaehlen(_katalogZeile.Bezeichner);
        }
        else if (_projektZeile is not null)
        {
            // After a project edit the current row is selected again, which rereads its detail,
            // costs and fields.
            ProjektZeileWaehlen(_projektZeile);
        }
        SummeNachziehen();
    }

    /// <summary>Rückweg der gewählten Projektgeräte in den Katalog: erst die Vorschau.</summary>
    private void BeiRueckweg()
    {
        // The return path sends device IDs of the targets to the catalogue; IDs of 0 or less are
        // left out and duplicates are merged.
        if (RueckwegWege is null) return;
        var ids = ProjektZiele().Select(z => z.GeraetId).Where(id => id > 0).Distinct().ToList();
        if (ids.Count == 0) return;
        var vorschlaege = RueckwegWege.Vorschau(ids);
        // An empty preview opens nothing, so the user sees no return-path dialog.
        if (vorschlaege.Count == 0) return;
        _rueckweg = vorschlaege;
    }

    private void RueckwegFertig(string? meldung)
    {
        _rueckweg = null;
        // A null message means cancel and leaves the catalogue untouched; any message counts as
        // done and reloads the catalogue so returned entries appear.
        if (meldung is null) return;
        Melden(meldung, fehler: false);
        KatalogNeuLaden();
    }

    /// <summary>Der Vergleichssatz einer Projektzeile.</summary>
    private Vergleichssatz? VergleichProjektsatz(string schluessel)
    {
        // Finds the project row by its invariant key; an unknown key yields no comparison record.
        var zeile = Zeilen.FirstOrDefault(r => Projektschluessel(r) == schluessel);
        if (zeile is null) return null;
        // A dedicated comparison source for project records takes precedence over reading fields.
        if (VergleichsparameterProjekt is not null)
        {
            string fehler = "";
            var werte = Bausteine.Katalogladung.SatzDazu(() => VergleichsparameterProjekt(zeile.GeraetId), zeile.Bezeichner, ref fehler);
            // A read error is reported, but a comparison record is still built from whatever
            // values the read returned.
            if (fehler.Length > 0) VergleichsfehlerMelden(fehler);
            return Vergleichssatz.AusParametern(Satzmarke.Projektsatz, zeile.Bezeichner, werte);
        }
        if (ProjektsatzWege is null) return null;
        var felder = Bausteine.Katalogladung.Satz(() => ProjektsatzWege.Lesen(zeile.GeraetId), zeile.Bezeichner, out var lesefehler);
        if (!string.IsNullOrEmpty(lesefehler)) VergleichsfehlerMelden(lesefehler);
        if (felder is null) return null;
        // Field labels get their unit in brackets when there is one. Example: "Pmpp" with unit "W"
        // becomes "Pmpp [W]".
        return new Vergleichssatz(Satzmarke.Projektsatz, zeile.Bezeichner,
            felder.Select(f => (f.Einheit.Length > 0 ? f.Feldname + " [" + f.Einheit + "]" : f.Feldname, f.Wert)).ToList());
    }

    /// <summary>Der Vergleichssatz einer Katalogzeile — über die Vergleichsgabe, sonst aus den Spalten.</summary>
    private Vergleichssatz? VergleichKatalogsatz(string schluessel)
    {
        var zeile = _katalog.FirstOrDefault(z => z.Schluessel == schluessel);
        if (zeile is null) return null;
        // Takes the current wrapper once, so the check and the call use the same delegate.
        var gabe = _vergleichsgabe;
        // Without a comparison source, the record is built from the catalogue columns of the
        // profile.
        return gabe is null
            ? Vergleichssatz.AusSpalten(Satzmarke.Katalogsatz, Katalogprofil, zeile)
            : Vergleichssatz.AusParametern(Satzmarke.Katalogsatz, zeile.Bezeichner, gabe(zeile.Bezeichner));
    }

    /// <summary>Der Editor ist geschlossen: Katalog neu laden und den bearbeiteten Eintrag wählen.</summary>
    private void EditorFertig(ModulErgebnis? ergebnis)
    {
        // Closes the editor before reloading, so `EditorOpen` is false on the next render.
        _editorGaben = null;
        KatalogNeuLaden();
        var name = ergebnis?.Bezeichner ?? "";
        // Selects the edited entry by its returned name when it exists after the reload, which
        // also covers a renamed or new entry.
        if (name.Length > 0 && Katalogsatz(name) is not null)
        {
            KatalogZeileWaehlen(name);
            return;
        }
        // Otherwise the previous selection, still present after the reload, is selected again to
        // refresh its detail.
        if (_katalogZeile is not null) KatalogZeileWaehlen(_katalogZeile.Bezeichner);
    }

    /// <summary>Löschen; bei mehreren Zielen werden gesperrte Zeilen übersprungen.</summary>
    private void BeiLoeschenGefragt()
    {
        var ziele = KatalogZiele();
        if (ziele.Count == 0) return;
        // A single target is queued even when locked; only multi-deletes filter locked rows.
        if (ziele.Count == 1)
        {
            _loeschziele = ziele;
            _loeschUebersprungen = new();
        }
        else
        {
            // Locked rows are left out of a multi-delete and named as skipped in the question
            // text.
            _loeschziele = ziele.Where(z => !z.Geschuetzt).ToList();
            _loeschUebersprungen = ziele.Where(z => z.Geschuetzt).ToList();
            // When every target is locked, no question is asked and the lock warning is shown
            // instead.
            if (_loeschziele.Count == 0)
            {
                BeiSchlossAbgelehnt(Resource.ADM_SCHLOSS_ERST_AUFHEBEN);
                return;
            }
        }
        _loeschfrage = true;
    }

    private string LoeschfrageText
    {
        get
        {
            // One target uses `FrageLoeschen`. More targets use the resource text with their count
            // and quoted names, joined by ", ".
            var text = _loeschziele.Count <= 1
                ? string.Format(FrageLoeschen, _loeschziele.FirstOrDefault()?.Bezeichner ?? "")
                : string.Format(Resource.Culture, Resource.AUSWAHL_FRAGE_LOESCHEN_N, _loeschziele.Count,
                    string.Join(", ", _loeschziele.Select(z => "„" + z.Bezeichner + "“")));
            // Skipped locked rows are appended as one extra sentence.
            if (_loeschUebersprungen.Count > 0)
                text += " " + string.Format(Resource.Culture, Resource.SATZBEARB_UEBERSPRUNGEN,
                    string.Join(", ", _loeschUebersprungen.Select(z => "„" + z.Bezeichner + "“")));
            return text;
        }
    }

    private void BeiLoeschfrage(bool? antwort)
    {
        // Closes the question and takes the queued targets, so a second answer cannot delete them
        // again.
        _loeschfrage = false;
        var ziele = _loeschziele;
        _loeschziele = new();
        // Only an explicit yes deletes; no, a dismissed question (null), a missing delete path or
        // no targets stop here.
        if (antwort != true || KatalogLoeschen is null || ziele.Count == 0) return;
        string meldung = "";
        bool geleert = false;
        int geloescht = 0;
        foreach (var z in ziele)
        {
            // Each entry is deleted separately; a null result from the parent counts as success.
            var fehler = Bausteine.Katalogladung.Loeschen(() => KatalogLoeschen(z.Id) ?? "", z.Bezeichner, g => g);
            // After several failures only the last error text remains for the message bar.
            if (fehler.Length > 0) meldung = fehler;
            else
            {
                geloescht++;
                // Notes whether the selected catalogue row was among the deleted entries.
                if (z.Bezeichner == _katalogGewaehlt) geleert = true;
            }
        }
        if (meldung.Length > 0) Melden(meldung, fehler: true);
        // When nothing was deleted, the catalogue and checkboxes stay as they were.
        if (geloescht == 0) return;
        KatalogKaestchenLeeren();
        // A deleted selection is cleared before the reload, so the record area no longer shows the
        // removed entry.
        if (geleert) { _katalogZeile = null; _katalogGewaehlt = ""; _detail = Leer(""); }
        KatalogNeuLaden();
        return;
    }

    /// <summary>Den Energieträger über den Anschluss wechseln; false, wenn er scheitert.</summary>
    private bool TraegerUebernehmen(ErzeugerZeile zeile, int traeger)
    {
        // Without the parent hook, the change counts as successful and only the row's own carrier
        // ID changes.
        if (TraegerWechseln is null) return true;
        // The hook runs through `Schreiben`; its failure text comes back unchanged and is shown as
        // an error.
        var ergebnis = Bausteine.Katalogladung.Schreiben(() => { TraegerWechseln(zeile, traeger); return ""; },
            zeile.Bezeichner, g => g);
        if (ergebnis.Length > 0) Melden(ergebnis, fehler: true);
        return ergebnis.Length == 0;
    }
    /// <summary>
    /// Lets the snapshot restore change the carrier through the same checked path; null when no
    /// hook exists.
    /// </summary>
    private Action<ErzeugerZeile, int>? TraegerWeg => TraegerWechseln is null ? null : (z, t) => TraegerUebernehmen(z, t);

    /// <summary>Öffnet ein Kostenfenster und meldet einen Fehler dabei.</summary>
    private async Task KostenwegGefangen(Func<Task>? weg)
    {
        // No wired cost window means nothing to open.
        if (weg is null) return;
        // Runs the window call through the async write wrapper; the row name, or null without a
        // row, is the context.
        var ergebnis = await Bausteine.Katalogladung.SchreibenAsync(async () => { await weg(); return ""; }, _projektZeile?.Bezeichner, g => g);
        // The error appears after an await, outside the usual render pass of the handler, so a
        // re-render is requested explicitly.
        if (ergebnis.Length > 0) { Melden(ergebnis, fehler: true); StateHasChanged(); }
    }

    private void Melden(string text, bool fehler)
    {
        // Each message replaces the previous one; there is no queue.
        _meldung = text;
        _meldungStufe = fehler ? WarnStufe.Fehler : WarnStufe.Hinweis;
    }

    /// <summary>
    /// Reports the result to the parent: true for OK, false for cancel or Escape.
    /// </summary>
    private Task BeiErgebnis(bool ok) => Geschlossen.InvokeAsync(ok);
    private Task Abbrechen() => BeiErgebnis(false);

    /// <summary>
    /// Escape schließt den Dialog — nicht, solange eine Schlossfrage, ein Unterfenster oder eine
    /// Löschfrage offen ist.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        // While a lock question is open, Escape belongs to that question.
        if (e.Key == "Escape" && Schlossfrage) return Task.CompletedTask;
        if (e.Key != "Escape") return Task.CompletedTask;
        // Escape closes the dialog only when no strand window, editor, record edit, return path,
        // delete question or enlarged record is open.
        return _straengeOffen || _editorGaben is not null || _bearbeitung is not null || _rueckweg is not null || _loeschfrage || _satzGross
            ? Task.CompletedTask
            : Abbrechen();
    }

    // ---- Schlösser: das Schloss hängt am Katalogsatz.
    [Parameter] public Schlossweg? Schloss { get; set; }
    [Parameter] public string JaText { get; set; } = "Ja";
    [Parameter] public string NeinText { get; set; } = "Nein";

    /// <summary>
    /// Texts for the yield-model fields, built once from resources; `Modelleintraege` and
    /// `Zusammenfassung` reuse the two model names.
    /// </summary>
    private readonly PvModellTexte _modellTexte = new()
    {
        ModellEinfach = Resource.PVM_MODELL_EINFACH, ModellErweitert = Resource.PVM_MODELL_ERWEITERT, LabelModell = Resource.PVM_ANLAGE_LABEL_MODELL,
        TipModell = Resource.PVM_ANLAGE_TIP_MODELL, LabelWrWirkungsgrad = Resource.PV_ANLAGE_LABEL_WRWIRKUNGSGRAD, TipWrWirkungsgrad = Resource.PV_ANLAGE_TIP_WRWIRKUNGSGRAD,
        LabelSystemverluste = Resource.PV_ANLAGE_LABEL_SYSTEMVERLUSTE, TipSystemverluste = Resource.PV_ANLAGE_TIP_SYSTEMVERLUSTE, LabelAlbedo = Resource.ANLAGE_LABEL_ALBEDO,
        TipAlbedo = Resource.ANLAGE_TIP_ALBEDO, HinweisAlbedo = Resource.ANLAGE_HINWEIS_ALBEDO, ZeileEinfach = Resource.PVM_DLG_KOPF_EINFACH, ZeileErweitert = Resource.PVM_DLG_KOPF_ERWEITERT,
    };
    /// <summary>
    /// Only a locked catalogue row counts here; project rows are never considered locked by this
    /// check.
    /// </summary>
    private bool KatalogsatzGesperrt => _katalogZeile?.Geschuetzt == true;
    /// <summary>Eine Schlossfrage ist offen — Escape schließt dann nicht den Dialog.</summary>
    public bool Schlossfrage => _katalogschloss?.FrageOffen == true;
    /// <summary>
    /// The lock child component, whose open question blocks Escape.
    /// </summary>
    private Katalogschloss? _katalogschloss;

    private void BeiSchlossGeschaltet(string status)
    {
        // The catalogue is reloaded so rows show the new lock state, then the fields are redrawn
        // because their editability may have changed.
        KatalogNeuLaden();                         // das neue Schloss zeichnet die Karte
        FelderNachziehen();
        // The lock status becomes a plain note; null shows nothing.
        _meldung = status ?? "";
        _meldungStufe = WarnStufe.Hinweis;
    }

    private void BeiSchlossAbgelehnt(string grund)
    {
        _meldung = grund ?? "";
        // A refusal caused by a lock is shown as a warning, not as an error.
        _meldungStufe = WarnStufe.Warnung;
    }
    /// <summary>Aufbau zweispaltig, sobald der Satz vergrößert ist.</summary>
    private string SatzAufbauKlasse => _satzGross ? "epos-satz-zweispaltig" : "epos-satz-einspaltig";

    /// <summary>Die Steckbriefzeilen des Satzes — mit den Kosten am Projektsatz.</summary>
    internal IReadOnlyList<Steckbriefzeile> Steckbriefzeilen =>
        PhotovoltaikSteckbrief.Zeilen(_felder, _detail, SteckbriefTexte, _projektZeile is null ? null : _kosten, null);
    /// <summary>Der Anlagenblock der Projektzeile: Standort, Energieträger, Anzahl, Ertragsmodell
    /// und der Knopf der Stränge.</summary>
    private RenderFragment Projektblock => b =>
    {
        // Without a project row the fragment renders nothing, so catalogue selections show no
        // plant block.
        if (_projektZeile is null) return;
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-anlagenblock");
        b.OpenComponent<Bausteine.Formularraster>(2);
        // The nested fragment continues the sequence numbers from 4 while the outer builder
        // resumes at 29, so numbers stay unique within each builder.
        b.AddAttribute(3, "KindInhalt", (RenderFragment)(rb =>
        {
            rb.OpenComponent<Ganzzahlfeld>(4);
            rb.AddComponentParameter(5, nameof(Ganzzahlfeld.Bezeichnung), LabelNeigung);
            rb.AddComponentParameter(6, nameof(Ganzzahlfeld.Wert), _projektZeile.Neigung);
            // A tilt or azimuth change is written back at once by its handler.
            rb.AddComponentParameter(7, nameof(Ganzzahlfeld.WertChanged), EventCallback.Factory.Create<int?>(this, BeiNeigung));
            rb.CloseComponent();
            rb.AddMarkupContent(8, "\r\n                ");
            rb.OpenComponent<Ganzzahlfeld>(9);
            rb.AddComponentParameter(10, nameof(Ganzzahlfeld.Bezeichnung), LabelAzimut);
            rb.AddComponentParameter(11, nameof(Ganzzahlfeld.Wert), _projektZeile.Azimut);
            rb.AddComponentParameter(12, nameof(Ganzzahlfeld.WertChanged), EventCallback.Factory.Create<int?>(this, BeiAzimut));
            rb.CloseComponent();
            // Die Energieträgerwahl nur mit Einträgen.
            if (Traegerkatalog.Count > 0)
            {
                rb.OpenComponent<EPOS.UI.Bausteine.EnergietraegerWahl>(13);
                rb.AddComponentParameter(14, nameof(EPOS.UI.Bausteine.EnergietraegerWahl.Eintraege), Traegerkatalog);
                rb.AddComponentParameter(15, nameof(EPOS.UI.Bausteine.EnergietraegerWahl.LabelGruppe), LabelTraegerGruppe);
                rb.AddComponentParameter(16, nameof(EPOS.UI.Bausteine.EnergietraegerWahl.LabelArt), LabelTraegerArt);
                // A carrier ID of 0 or less is passed as null, so the choice shows nothing
                // selected instead of an ID that does not exist.
                rb.AddComponentParameter(17, nameof(EPOS.UI.Bausteine.EnergietraegerWahl.Auswahl),
                    (int?)(_projektZeile.CarrierId > 0 ? _projektZeile.CarrierId : null));
                rb.AddComponentParameter(18, nameof(EPOS.UI.Bausteine.EnergietraegerWahl.AuswahlChanged),
                    EventCallback.Factory.Create<int?>(this, BeiTraegerwechsel));
                rb.CloseComponent();
            }
            // Stränge vorhanden → Anzahl aus der Strangtabelle, nur zur Ansicht.
            if (_projektZeile.Straenge.Count > 0)
            {
                // With strands, the count is shown read-only as the total from the strand table,
                // because `BeiStrangaenderung` sets it from there.
                rb.OpenComponent<Textfeld>(19);
                rb.AddComponentParameter(20, nameof(Textfeld.Bezeichnung), LabelAnzahl);
                rb.AddComponentParameter(21, nameof(Textfeld.Wert), ModulzahlText);
                rb.AddComponentParameter(22, nameof(Textfeld.NurLesen), true);
                rb.AddComponentParameter(23, nameof(Textfeld.Kurz), true);
                rb.AddComponentParameter(24, nameof(Textfeld.Einheit), LabelAnzahlAbgeleitet);
                rb.CloseComponent();
            }
            else
            {
                // Without strands, the count can be edited, and each change is written back and
                // updates the sum in `BeiAnzahl`.
                rb.OpenComponent<Zahlenfeld>(25);
                rb.AddComponentParameter(26, nameof(Zahlenfeld.Bezeichnung), LabelAnzahl);
                rb.AddComponentParameter(27, nameof(Zahlenfeld.Wert), _projektZeile.AnzahlModule);
                rb.AddComponentParameter(28, nameof(Zahlenfeld.WertChanged), EventCallback.Factory.Create<double?>(this, BeiAnzahl));
                rb.CloseComponent();
            }
        }));
        b.CloseComponent();
        b.CloseElement();
        b.AddMarkupContent(29, "\r\n            ");
        b.OpenComponent<PvModellFelder>(30);
        b.AddComponentParameter(31, nameof(PvModellFelder.Zeile), _projektZeile);
        // Any change in the model fields writes the whole row back; the returned reason is
        // dropped, and the message is already set.
        b.AddComponentParameter(32, nameof(PvModellFelder.Geaendert), EventCallback.Factory.Create(this, () => ZeileUebernehmen(_projektZeile)));
        b.CloseComponent();
        b.AddMarkupContent(33, "\r\n            ");
        b.OpenElement(34, "div");
        b.AddAttribute(35, "class", "epos-leiste epos-pv-straengeleiste");
        b.OpenElement(36, "button");
        b.AddAttribute(37, "type", "button");
        b.AddAttribute(38, "class", "epos-knopf epos-knopf--straenge");
        // The button opens the strand window; the text next to it shows the strand count, or
        // nothing when there are no strands.
        b.AddAttribute(39, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiStraengeOeffnen));
        b.AddContent(40, BtnStraengeText);
        b.CloseElement();
        b.AddMarkupContent(41, "\r\n                ");
        b.OpenElement(42, "span");
        b.AddAttribute(43, "class", "epos-pv-straengestand");
        b.AddContent(44, StraengeStand);
        b.CloseElement();
        b.CloseElement();
    };
}
