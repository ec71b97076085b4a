/*
 * Code-behind for a Blazor dialog that manages boilers in two lists: the rows already in the
 * project and the catalogue entries, with a record panel underneath. Picking a row in either list
 * makes it the single current record, because each selection method clears the other side's
 * selection. It then loads the row's detail, costs and, when the panel is open, its full field
 * set, all through delegates the host passes as parameters. Adding catalogue entries runs through
 * a queue that asks for an energy-carrier variant once per carrier group. Editor, batch-edit,
 * revert, delete and overlay states are nullable fields, and Escape closes the dialog only while
 * none of them is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using EPOS.UI.Dialoge.Kosten;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger
{
    /// <summary>Die Liste einer Rastertafel: mehrere sichtbar und wählbar, das Satzfenster darunter.</summary>
    public partial class HeizkesselDialog : ComponentBase, IDisposable
    {
        /// <summary>
        /// Root element of the dialog; it is focused once, after the first render.
        /// </summary>
        private ElementReference _wurzel;
        /// <summary>
        /// Current project row; the selection methods keep at most one of this and _katalogZeile
        /// set.
        /// </summary>
        private ErzeugerZeile? _projektZeile;
        private Katalogfilterzeile? _katalogZeile;
        /// <summary>
        /// Full field set of the current record for the "all data" panel; null when the panel is
        /// closed, nothing is selected or no reading delegate exists.
        /// </summary>
        private IReadOnlyList<BrowserFeldwert>? _felder;
        /// <summary>
        /// Dirty flag for _felder, set by FeldGeaendert or the AI view, and cleared on every reload
        /// and on a successful save.
        /// </summary>
        private bool _felderGeaendert;
        private bool _feldFehler;
        /// <summary>
        /// Reference to the two-column child component, used to open the record overlay and to keep
        /// it open after a failed save.
        /// </summary>
        private Zweispaltenauswahl? _zweispalten;
        /// <summary>
        /// True while the enlarged record overlay is open; it also blocks Escape from closing the
        /// dialog.
        /// </summary>
        private bool _satzGross;
        private string? _satzUeberlagerungFehler;
        /// <summary>
        /// Snapshot of the project row taken when the overlay opens, written back if the overlay is
        /// discarded.
        /// </summary>
        private Anlagenmerker? _anlagenmerker;
        /// <summary>
        /// Non-null while the energy-carrier sub-dialog is open for the catalogue entry in
        /// _aufnahmeId.
        /// </summary>
        private IReadOnlyDictionary<string, object?>? _traegerGaben;
        private IReadOnlyDictionary<string, object?>? _editorGaben;
        private Katalogliste? _katalogliste;
        /// <summary>
        /// Pending batch edit: the record kind plus the records to edit; null when no batch editor
        /// is shown.
        /// </summary>
        private (Satzmarke Art, IReadOnlyList<Bearbeitungssatz> Saetze)? _bearbeitung;
        private IReadOnlyList<Rueckwegvorschlag>? _rueckweg;
        private bool _loeschfrage;
        private WarnStufe _meldungStufe;
        /// <summary>
        /// Last Vergleichsparameter delegate seen, so the wrapped version in _vergleichsgabe is
        /// rebuilt only when the host passes a different delegate instance.
        /// </summary>
        private Func<string, IReadOnlyList<Parameterwert>>? _vergleichsgabeQuelle;
        private Func<string, IReadOnlyList<Parameterwert>>? _vergleichsgabe;
        /// <summary>
        /// Created lazily by KiSicht and then reused, so every AI callback sees the same view
        /// object.
        /// </summary>
        private ErzeugerProjektKiSicht? _kiSicht;
        private Dienste.KiMaskenanmeldung? _kiMaske;
        /// <summary>
        /// Catalogue id whose carrier choice is awaited; TraegerFertig uses it when the sub-dialog
        /// returns.
        /// </summary>
        private int _aufnahmeId;
        private (double Invest, double Betrieb)? _kosten;

        /// <summary>
        /// Guards the one-time focus call in OnAfterRenderAsync.
        /// </summary>
        private bool _ersterAufbau = true;
        private IReadOnlyList<Katalogfilterzeile> _katalog = Array.Empty<Katalogfilterzeile>();
        /// <summary>
        /// Name of the chosen catalogue row, or "" for none, kept as a name so the selection can be
        /// resolved again after the catalogue is reloaded.
        /// </summary>
        private string _katalogGewaehlt = "";
        private Katalogfilterstand _filterstand = new Katalogfilterstand();
        /// <summary>
        /// Carrier variants offered for the current project row; empty while a catalogue row is
        /// selected.
        /// </summary>
        private IReadOnlyList<(int Id, string Name)> _varianten = Array.Empty<(int, string)>();
        /// <summary>
        /// Empty placeholder so markup can read _detail before anything is selected.
        /// </summary>
        private ErzeugerDetail _detail = new ErzeugerDetail("", "", Array.Empty<(string, string)>(), null, null);
        /// <summary>
        /// The "all data" panel starts open, so fields are loaded with the first selection.
        /// </summary>
        private bool _parameterOffen = true;
        private string _felderErfolg = "";
        private readonly Bereichswahl _projektWahl = new Bereichswahl();
        private readonly Bereichswahl _katalogWahl = new Bereichswahl();
        private IReadOnlyList<string> _katalogKaestchen = new List<string>();
        private string _summeText = "";
        /// <summary>
        /// Catalogue entries the pending delete question refers to; _loeschUebersprungen lists the
        /// protected entries left out of it.
        /// </summary>
        private List<Katalogfilterzeile> _loeschziele = new List<Katalogfilterzeile>();
        private List<Katalogfilterzeile> _loeschUebersprungen = new List<Katalogfilterzeile>();
        private string _meldung = "";
        private string _listeFehler = "";
        private string _satzFehler = "";
        /// <summary>
        /// Catalogue ids still waiting to be added to the project, processed one at a time by
        /// NaechsteAufnahme.
        /// </summary>
        private readonly Queue<int> _aufnahmen = new Queue<int>();
        /// <summary>
        /// Carrier answer per carrier group key (comma-joined carrier ids), so entries with the
        /// same carriers are asked only once; cleared at the start of each add.
        /// </summary>
        private readonly Dictionary<string, EnergietraegerVarianteErgebnis> _traegerJeGruppe = new Dictionary<string, EnergietraegerVarianteErgebnis>(StringComparer.Ordinal);
        private string _aufnahmeGruppe = "";
        private readonly BetriebszeitenTexte _bzTexte = BetriebszeitenTexte.FuerErzeuger();

        /// <summary>
        /// Project rows; this dialog adds and removes entries in this list directly and also
        /// informs the host through Aufnehmen and Entfernen.
        /// </summary>
        [Parameter] public List<ErzeugerZeile> Zeilen { get; set; } = new List<ErzeugerZeile>();
        [Parameter] public Katalogfilterprofil? Katalogprofil { get; set; }
        /// <summary>ALLE Daten: Die wählbaren Vergleichsparameter eines Katalogsatzes.</summary>
        [Parameter] public Func<string, IReadOnlyList<Parameterwert>>? Vergleichsparameter { get; set; }
        /// <summary>ALLE Daten: Die Parameter eines PROJEKTSATZES.</summary>
        [Parameter] public Func<int, IReadOnlyList<Parameterwert>>? VergleichsparameterProjekt { get; set; }
        [Parameter] public Func<IReadOnlyList<Katalogfilterzeile>>? Katalogzeilen { get; set; }
        [Parameter] public Katalogfilterstand? Filterstandvorgabe { get; set; }
        [Parameter] public Katalogfiltertexte Filtertexte { get; set; } = new Katalogfiltertexte();
        [Parameter] public string RueckwegBleibtText { get; set; } = "";
        [Parameter] public string LabelSumme { get; set; } = "Summe [kWth]:";
        [Parameter] public string KostenInvestText { get; set; } = "Investitionskosten…";
        [Parameter] public string KostenBetriebText { get; set; } = "Betriebskosten…";
        [Parameter] public string KostenEnergieText { get; set; } = "Energiekosten…";
        [Parameter] public string TitelText { get; set; } = "Verwaltung Heizkessel";
        [Parameter] public string KopfbandText { get; set; } = "Geben Sie Daten des Spitzenlastkessels ein";
        [Parameter] public string LabelProjektliste { get; set; } = "ausgewählt im Projekt";
        [Parameter] public string LabelKatalogliste { get; set; } = "Kessel aus Datenbank";
        [Parameter] public string SpalteWahl { get; set; } = "Wahl";
        [Parameter] public string LabelHinzu { get; set; } = "In das Projekt übernehmen";
        [Parameter] public string LabelEntfernen { get; set; } = "Aus dem Projekt entfernen";
        [Parameter] public string BtnBearbeitenText { get; set; } = "Bearbeiten...";
        [Parameter] public string BtnLoeschenText { get; set; } = "Löschen";
        [Parameter] public string GruppeModul { get; set; } = "Modul";
        [Parameter] public string LabelAlleParameter { get; set; } = "Alle Daten anzeigen";
        [Parameter] public string LabelName { get; set; } = "Name:";
        [Parameter] public string LabelBeschreibung { get; set; } = "Beschreibung:";
        [Parameter] public string LabelBrennstofftyp { get; set; } = "Brennstoff Typ:";
        [Parameter] public string LabelTraeger { get; set; } = "Brennstoff Variante:";
        [Parameter] public string LabelVorlauf { get; set; } = "Vorlauf:";
        [Parameter] public string LabelRuecklauf { get; set; } = "Rücklauf:";
        [Parameter] public string GruppeAuslegung { get; set; } = "Auslegung für Verteilung";
        [Parameter] public string TraegerTitel { get; set; } = "Energieträger Variante";
        [Parameter] public string EditorTitel { get; set; } = "Administration Heizkessel";
        [Parameter] public string OkText { get; set; } = "OK";
        [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
        [Parameter] public string JaText { get; set; } = "Ja";
        [Parameter] public string NeinText { get; set; } = "Nein";
        [Parameter] public string FrageLoeschen { get; set; } = "Der Katalogeintrag \"{0}\" wird für ALLE Projekte gelöscht. Fortfahren?";
        [Parameter] public string TitelLoeschen { get; set; } = "Löschen";
        [Parameter] public string MeldungLoeschFehler { get; set; } = "Der Katalogeintrag konnte nicht gelöscht werden.";
        [Parameter] public string HilfeSchluessel { get; set; } = "Form_Heizkessel.btn_Help";
        [Parameter] public Func<string, ErzeugerDetail?>? KatalogDetail { get; set; }
        [Parameter] public Func<int, ErzeugerDetail?>? ProjektDetail { get; set; }
        /// <summary>Steckbrief, Begriffe und Anzeigen.</summary>
        [Parameter] public HeizkesselSteckbriefTexte SteckbriefTexte { get; set; } = new HeizkesselSteckbriefTexte();
        [Parameter] public Func<int, IReadOnlyList<(int Id, string Name)>>? Varianten { get; set; }
        /// <summary>
        /// Prepares a catalogue id for adding: yields its carriers, or a message that makes the
        /// entry be skipped.
        /// </summary>
        [Parameter] public Func<int, TraegerVorbereitung>? Vorbereiten { get; set; }
        /// <summary>
        /// Adds a catalogue id with the chosen carrier variant and returns the new row, if any, and
        /// a message.
        /// </summary>
        [Parameter] public Func<int, EnergietraegerVarianteErgebnis, AufnahmeErgebnis>? Aufnehmen { get; set; }
        [Parameter] public Action<ErzeugerZeile>? Entfernen { get; set; }
        [Parameter] public Action<ErzeugerZeile, int>? TraegerWechseln { get; set; }
        [Parameter] public Action<ErzeugerZeile>? Uebernehmen { get; set; }
        [Parameter] public Func<string, IReadOnlyDictionary<string, object?>>? EditorGaben { get; set; }
        [Parameter] public Func<TraegerVorbereitung, IReadOnlyDictionary<string, object?>>? TraegerGaben { get; set; }
        [Parameter] public Func<int, bool>? KatalogLoeschen { get; set; }
        [Parameter] public Satzbearbeitungswege? ProjektsatzWege { get; set; }
        [Parameter] public Satzbearbeitungswege? KatalogsatzWege { get; set; }
        [Parameter] public Func<IReadOnlyDictionary<string, object?>>? NeuGaben { get; set; }
        [Parameter] public Rueckwegwege? RueckwegWege { get; set; }

        [Parameter] public Func<string>? SummePtherm { get; set; }
        [Parameter] public Zusatzspalte? Zusatzspalte { get; set; }
        /// <summary>
        /// In wizard mode no costs are computed for the current row.
        /// </summary>
        [Parameter] public bool Wizard { get; set; }
        /// <summary>
        /// Raised with true for OK and false for cancel.
        /// </summary>
        [Parameter] public EventCallback<bool> Geschlossen { get; set; }
        [Parameter] public Func<ErzeugerZeile, bool, Task>? KostenOeffnen { get; set; }
        [Parameter] public Func<ErzeugerZeile, Task>? EnergiekostenOeffnen { get; set; }
        [Parameter] public Func<ErzeugerZeile, (double Invest, double Betrieb)>? Kostensumme { get; set; }
        [Parameter] public Func<string, IReadOnlyList<BrowserFeldwert>?>? Katalogfelder { get; set; }
        [Parameter] public Func<string, IReadOnlyList<BrowserFeldwert>, KatalogSpeicherErgebnis>? KatalogfelderSpeichern { get; set; }

        public bool ParameterOffen => _parameterOffen;

        /// <summary>
        /// Only opening the panel re-reads the fields; closing it leaves _felder unchanged.
        /// </summary>
        private void ParameterUmschalten()
        {
            _parameterOffen = !_parameterOffen;
            if (_parameterOffen)
                FelderHolen();
        }

        /// <summary>
        /// A project row takes precedence and is read through ProjektsatzWege.Lesen by device id;
        /// otherwise a catalogue row is read through Katalogfelder by name. With neither, the
        /// result is null. Read problems go to _satzFehler. Both flags are reset, so any unsaved
        /// field edits are dropped.
        /// </summary>
        private void FelderHolen()
        {
            _felder = _projektZeile != null
                ? Katalogladung.SatzDazu(
                    () => ProjektsatzWege?.Lesen.Invoke(_projektZeile.GeraetId),
                    _projektZeile.Bezeichner, ref _satzFehler)
                : (Katalogfelder != null && _katalogZeile != null)
                    ? Katalogladung.SatzDazu(
                        () => Katalogfelder(_katalogZeile.Bezeichner), _katalogZeile.Bezeichner, ref _satzFehler)
                    : null;
            _felderGeaendert = false;
            _feldFehler = false;
        }

        /// <summary>
        /// Called after the selection changes: reloads the fields when the panel is open and
        /// something is selected, otherwise clears them together with both flags.
        /// </summary>
        private void FelderNachziehen()
        {
            if (_parameterOffen && (_katalogZeile != null || _projektZeile != null))
            {
                FelderHolen();
                return;
            }
            _felder = null;
            _felderGeaendert = false;
            _feldFehler = false;
        }

        private void BeiFeldFehler((string Text, bool Fehler) meldung) => _feldFehler = meldung.Fehler;

        private void FeldGeaendert() => _felderGeaendert = true;

        private string? _letzterSpeicherfehler;

        /// <summary>
        /// Saves _felder for the current record. Each early return leaves _felderGeaendert set, and
        /// KiSpeichern relies on that to detect a save that did not happen. The last argument of
        /// Katalogladung.Schreiben builds the result used when the write yields a text g in place
        /// of its own result.
        /// </summary>
        private void FelderSpeichern()
        {
            // Cleared first so BeiSatzUebernommen can tell from this field alone whether this call
            // failed.
            _letzterSpeicherfehler = null;
            if (_felder == null) return;
            KatalogSpeicherErgebnis erg;
            if (_projektZeile != null)
            {
                if (ProjektsatzWege?.Speichern == null) return;
                erg = Katalogladung.Schreiben(
                    () => ProjektsatzWege.Speichern!(new[] { (_projektZeile.GeraetId, _felder) }),
                    _projektZeile.Bezeichner,
                    g => new KatalogSpeicherErgebnis(false, g, _projektZeile.Bezeichner));
            }
            else
            {
                if (KatalogfelderSpeichern == null || _katalogZeile == null) return;
                erg = Katalogladung.Schreiben(() => KatalogfelderSpeichern(_katalogZeile.Bezeichner, _felder),
                    _katalogZeile.Bezeichner,
                    g => new KatalogSpeicherErgebnis(false, g, _katalogZeile.Bezeichner));
            }
            // On failure the error is shown and kept for the overlay, and the dirty flag stays set
            // so the edits are not lost.
            if (!erg.Ok)
            {
                Melden(erg.Meldung, true);
                _letzterSpeicherfehler = erg.Meldung;
                return;
            }
            _felderGeaendert = false;
            _meldung = "";
            _felderErfolg = erg.Meldung;
            // After a successful save the record is read back: the project detail and sum, or the
            // catalogue plus the same row again, so the lists show the stored values.
            if (_projektZeile != null) ProjektNeuLesen();
            else
            {
                KatalogNeuLaden();
                if (_katalogZeile != null) KatalogZeileWaehlen(_katalogZeile.Bezeichner);
            }
        }

        public bool SatzUeberlagerungOffen => _satzGross;

        /// <summary>
        /// Takes the rollback snapshot for project rows and, when a reading path exists, forces the
        /// panel open and loads the fields so the overlay has data to show.
        /// </summary>
        private void BeiSatzVergroessert()
        {
            _satzGross = true;
            _satzUeberlagerungFehler = null;
            _anlagenmerker = _projektZeile != null ? Anlagenmerker.Von(_projektZeile) : null;
            if (AlleDatenDa && (!_parameterOffen || _felder == null))
            {
                _parameterOffen = true;
                FelderHolen();
            }
        }

        /// <summary>
        /// Saves only when fields are saveable and were changed. A failed save keeps the overlay
        /// open and shows the error instead of closing.
        /// </summary>
        private void BeiSatzUebernommen()
        {
            if (FelderSpeicherbar && _felder != null && _felderGeaendert)
            {
                FelderSpeichern();
                if (_letzterSpeicherfehler != null)
                {
                    _satzUeberlagerungFehler = _letzterSpeicherfehler;
                    _zweispalten?.SatzOffenHalten();
                    return;
                }
            }
            _satzGross = false;
            _satzUeberlagerungFehler = null;
            _anlagenmerker = null;
            KostenNachziehen();
        }

        /// <summary>
        /// Discarding writes the snapshot back through the same carrier and commit paths the host
        /// uses, so the host sees the restored values. The fields are then re-read to drop the
        /// edits.
        /// </summary>
        private void BeiSatzVerworfen()
        {
            _satzGross = false;
            _satzUeberlagerungFehler = null;
            if (_anlagenmerker is { } merker && _projektZeile != null)
                merker.Zurueckschreiben(_projektZeile, TraegerWeg, UebernahmeWeg);
            _anlagenmerker = null;
            if (_felder != null) FelderHolen();
            KostenNachziehen();
        }

        [Parameter] public Katalogabweichungswege? KatalogabweichungWege { get; set; }
        private readonly Katalogabweichungsmerker _abweichung = new Katalogabweichungsmerker();

        /// <summary>
        /// The paths are assigned on every access, so the marker always uses the current parameter
        /// value.
        /// </summary>
        private Katalogabweichungsmerker Abw
        {
            get { _abweichung.Wege = KatalogabweichungWege; return _abweichung; }
        }

        private string? SatzAbweichungstext => _projektZeile != null ? Abw.Hinweis(_projektZeile.GeraetId) : null;

        /// <summary>
        /// Null when there is no project row or no deviation paths, so no field is marked. Inside
        /// the lambda the row is checked again because it may be called after the selection has
        /// changed.
        /// </summary>
        private Func<string, bool>? FeldAbweichend => _projektZeile != null && KatalogabweichungWege != null
            ? s => _projektZeile != null && Abw.Betrifft(_projektZeile.GeraetId, s)
            : null;

        /// <summary>
        /// Refreshes the project record from the catalogue, then reloads fields and detail and
        /// reports success or failure.
        /// </summary>
        private void BeiKatalogErneuern()
        {
            if (_projektZeile == null) return;
            bool ok = Abw.Erneuern(_projektZeile.GeraetId);
            if (_felder != null) FelderHolen();
            ProjektNeuLesen();
            Melden(ok ? MyResource.Resource.KATAB_MSG_ERNEUERT_GERAET : MyResource.Resource.KATAB_MSG_ERNEUERN_FEHLER, !ok);
        }

        /// <summary>
        /// Vergessen comes first, so deviation hints are worked out again for the re-read record.
        /// If the read yields null, the previous detail is kept.
        /// </summary>
        private void ProjektNeuLesen()
        {
            _abweichung.Vergessen();
            if (_projektZeile == null) return;
            _detail = Katalogladung.SatzDazu(
                () => ProjektDetail == null ? null : ProjektDetail(_projektZeile.GeraetId), _projektZeile.Bezeichner, ref _satzFehler) ?? _detail;
            SummeNachziehen();
        }

        public Bereichswahl ProjektWahl => _projektWahl;
        public Bereichswahl KatalogWahl => _katalogWahl;

        public (Satzmarke Art, IReadOnlyList<Bearbeitungssatz> Saetze)? Bearbeitung => _bearbeitung;
        public bool EditorOffen => _editorGaben != null;
        public IReadOnlyList<Rueckwegvorschlag>? Rueckweg => _rueckweg;

        /// <summary>
        /// Project keys are the numeric Schluessel in invariant culture, so they compare stably
        /// with the string keys used by the selection objects.
        /// </summary>
        private static string Projektschluessel(ErzeugerZeile z) => z.Schluessel.ToString(CultureInfo.InvariantCulture);

        private IReadOnlyList<string> ProjektSchluessel() => Zeilen.Select(Projektschluessel).ToList();
        private IReadOnlyList<string> KatalogSichtbar() => (_katalogliste?.Angezeigt ?? _katalog).Select(z => z.Schluessel).ToList();
        /// <summary>
        /// Checked rows win over the current row. Keys with no matching row in Zeilen are dropped
        /// by OfType, and with no checks and no current row the list is empty.
        /// </summary>
        private List<ErzeugerZeile> ProjektZiele() => _projektWahl.Anzahl > 0
            ? _projektWahl.Gewaehlte.Select(s => Zeilen.FirstOrDefault(z => Projektschluessel(z) == s)).OfType<ErzeugerZeile>().ToList()
            : _projektZeile != null ? new List<ErzeugerZeile> { _projektZeile } : new List<ErzeugerZeile>();
        /// <summary>
        /// Same rule for the catalogue: checked keys are looked up in _katalog, otherwise the
        /// current catalogue row, otherwise an empty list.
        /// </summary>
        private List<Katalogfilterzeile> KatalogZiele() => _katalogWahl.Anzahl > 0
            ? _katalogWahl.Gewaehlte.Select(s => _katalog.FirstOrDefault(z => z.Schluessel == s)).OfType<Katalogfilterzeile>().ToList()
            : _katalogZeile != null ? new List<Katalogfilterzeile> { _katalogZeile } : new List<Katalogfilterzeile>();

        private Satzmarke SatzArt => _projektZeile != null ? Satzmarke.Projektsatz
            : _katalogZeile != null ? Satzmarke.Katalogsatz : Satzmarke.Keiner;

        private string? SatzName => _projektZeile?.Bezeichner ?? _katalogZeile?.Bezeichner;

        /// <summary>
        /// Short line of key data: the first three detail fields with a non-blank value, with
        /// trailing colons and spaces removed from each label. For example, ("Leistung:", "120")
        /// becomes "Leistung 120", and the parts are joined with " · ". A protected catalogue row
        /// adds a read-only note.
        /// </summary>
        private string? SatzKenndaten
        {
            get
            {
                if (SatzArt == Satzmarke.Keiner) return null;
                var teile = _detail.Felder.Where(f => !string.IsNullOrWhiteSpace(f.Wert))
                                   .Take(3).Select(f => $"{f.Bezeichnung.TrimEnd(':', ' ')} {f.Wert}").ToList();
                if (KatalogsatzGesperrt) teile.Add(MyResource.Resource.AUSWAHL_SATZ_NUR_LESEN);
                return string.Join(" · ", teile);
            }
        }

        /// <summary>
        /// Small span badge for project records; the sequence numbers are fixed because the builder
        /// relies on them to match elements between renders.
        /// </summary>
        private Microsoft.AspNetCore.Components.RenderFragment MarkeProjektsatz => __builder2 =>
        {
            __builder2.OpenElement(0, "span");
            __builder2.AddAttribute(1, "class", "epos-zweispalten-marke epos-zweispalten-marke--satz");
            __builder2.AddContent(2, MyResource.Resource.AUSWAHL_MARKE_PROJEKTSATZ);
            __builder2.CloseElement();
        };

        private Microsoft.AspNetCore.Components.RenderFragment MarkeKatalogsatz => __builder2 =>
        {
            __builder2.OpenElement(0, "span");
            __builder2.AddAttribute(1, "class", "epos-zweispalten-marke epos-zweispalten-marke--satz");
            __builder2.AddContent(2, MyResource.Resource.AUSWAHL_MARKE_KATALOGSATZ);
            __builder2.CloseElement();
        };

        /// <summary>
        /// True when the current record has a source for the full field set: the project paths for
        /// a project row, or Katalogfelder for a catalogue row.
        /// </summary>
        private bool AlleDatenDa => _projektZeile != null
            ? ProjektsatzWege != null
            : _katalogZeile != null && Katalogfelder != null;

        /// <summary>
        /// Protected catalogue rows are never saveable here; project rows need only a save path.
        /// </summary>
        private bool FelderSpeicherbar => _projektZeile != null
            ? ProjektsatzWege?.Speichern != null
            : KatalogfelderSpeichern != null && !KatalogsatzGesperrt;

        private void SummeNachziehen() => _summeText = SummePtherm?.Invoke() ?? "";

        /// <summary>
        /// Clicking the row that is already current does nothing, so its fields are not reloaded
        /// and unsaved edits survive.
        /// </summary>
        private void ProjektZeileKlick(ErzeugerZeile zeile)
        {
            if (!ReferenceEquals(_projektZeile, zeile)) ProjektZeileWaehlen(zeile);
        }

        private string ProjektZeilenklasse(ErzeugerZeile zeile)
            => ReferenceEquals(zeile, _projektZeile) ? "epos-zeile--gewaehlt" : null!;

        private Task BeiProjektTaste(KeyboardEventArgs e)
            => _zweispalten?.ProjektTasteAsync(e.Key) ?? Task.CompletedTask;

        /// <summary>
        /// Resolves a key from keyboard navigation back to its row; unknown keys are ignored.
        /// </summary>
        private void BeiProjektTastenwahl(string schluessel)
        {
            var ziel = Zeilen.FirstOrDefault(z => Projektschluessel(z) == schluessel);
            if (ziel != null) ProjektZeileKlick(ziel);
        }

        /// <summary>
        /// While a project record is shown, the catalogue side gets a lock reason.
        /// </summary>
        private string? KatalogSperrgrund => SatzArt == Satzmarke.Projektsatz
            ? MyResource.Resource.AUSWAHL_SPERRE_KATALOGSATZ : null;

        private void BeiWahlGeaendert(Auswahlbereich bereich)
        {
        }

        /// <summary>
        /// Keeps the visible checkbox state and the selection object in step.
        /// </summary>
        private void BeiKatalogKaestchen(IReadOnlyList<string> gewaehlt)
        {
            _katalogKaestchen = gewaehlt;
            _katalogWahl.Setzen(gewaehlt);
        }

        private void BeiGefiltert()
        {
        }

        private void KatalogKaestchenLeeren()
        {
            _katalogWahl.Leeren();
            _katalogKaestchen = new List<string>();
        }

        /// <summary>
        /// Matches on the label text, so a different LabelBrennstofftyp also changes which field is
        /// found.
        /// </summary>
        private bool BrennstofftypImDetail
            => _detail.Felder.Any(f => f.Bezeichnung == LabelBrennstofftyp);

        /// <summary>
        /// Carrier dropdown built by hand; a CarrierId of 0 or less is passed as no selection.
        /// </summary>
        private RenderFragment TraegerwahlFeld => __builder2 =>
        {
            __builder2.OpenComponent<Auswahlfeld>(0);
            __builder2.AddComponentParameter(1, "Bezeichnung", LabelTraeger);
            __builder2.AddComponentParameter(2, "Eintraege", _varianten);
            __builder2.AddComponentParameter(3, "Auswahl", _projektZeile != null && _projektZeile.CarrierId > 0 ? (int?)_projektZeile.CarrierId : (int?)null);
            __builder2.AddComponentParameter(4, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiTraegerwechsel));
            __builder2.CloseComponent();
        };

        public ErzeugerZeile? Projektzeile => _projektZeile;
        public Katalogfilterzeile? Katalogzeile => _katalogZeile;
        public IReadOnlyList<Katalogfilterzeile> Katalog => _katalog;
        public Katalogfilterstand Filterstand => _filterstand;
        public bool Traegerwahl => _traegerGaben != null;
        public string Meldung => _meldung;

        /// <summary>
        /// Null when the host gave no cost delegate, otherwise the handler that opens the cost
        /// dialog for the current row.
        /// </summary>
        private Func<bool, Task>? KostenLeiste =>
            KostenOeffnen != null ? BeiKosten : null;

        private Func<Task>? EnergieLeiste =>
            EnergiekostenOeffnen != null ? BeiEnergiekosten : null;

        /// <summary>
        /// Both cost handlers go through KostenwegGefangen, so an error from the host's dialog
        /// becomes a message instead of breaking the event.
        /// </summary>
        private Task BeiKosten(bool betrieb) =>
            KostenwegGefangen(KostenOeffnen == null ? null : () => KostenOeffnen(_projektZeile!, betrieb));

        private Task BeiEnergiekosten() =>
            KostenwegGefangen(EnergiekostenOeffnen == null ? null : () => EnergiekostenOeffnen(_projektZeile!));

        /// <summary>
        /// Uses InvokeAsync so the re-render is scheduled on the component's dispatcher, because
        /// this can be called from inside a delegate call rather than from an event handler.
        /// </summary>
        private void VergleichsfehlerMelden(string grund)
        {
            Melden(grund, true);
            _ = InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// The comparison wrapper is rebuilt only when the delegate reference changes. Filtertexte
        /// is written on every parameter update so its column title follows SpalteWahl.
        /// </summary>
        protected override void OnParametersSet()
        {
            if (!ReferenceEquals(_vergleichsgabeQuelle, Vergleichsparameter))
            {
                _vergleichsgabeQuelle = Vergleichsparameter;
                _vergleichsgabe = Katalogladung.Vergleichsgabe(Vergleichsparameter, VergleichsfehlerMelden);
            }
            Filtertexte.SpalteWahl = SpalteWahl;
        }

        /// <summary>
        /// Order matters: the filter state and catalogue must exist before the first project row is
        /// selected, because selecting loads detail, costs and fields. The AI registration comes
        /// last.
        /// </summary>
        protected override void OnInitialized()
        {
            _filterstand = Filterstandvorgabe ?? Katalogfilterregister.Stand(Katalogprofil?.Art ?? Anlagenart.Heizkessel);
            KatalogNeuLaden();
            SummeNachziehen();
            if (Zeilen.Count > 0) ProjektZeileWaehlen(Zeilen[0]);
            _kiMaske = Dienste.KiMaskenanmeldung.Fuer<ErzeugerProjektKiSicht>(
                "Form_Heizkessel", KiSicht, KiHaken(),
                ("energietraeger", Traegereintraege));
        }

        /// <summary>
        /// The view reads the live fields through lambdas, so it always reflects the current
        /// selection. Einzelwahl selects the only row when exactly one exists and nothing is
        /// chosen.
        /// </summary>
        private ErzeugerProjektKiSicht KiSicht() =>
            _kiSicht ??= new ErzeugerProjektKiSicht
            {
                Zeilenquelle = () => _projektZeile,
                Zeilenzahl = () => Zeilen.Count,
                Einzelwahl = () =>
                {
                    if (_projektZeile == null && Zeilen.Count == 1) ProjektZeileWaehlen(Zeilen[0]);
                    return _projektZeile;
                },
                Uebernommen = UebernahmeWegKi,
                AlleDaten = new AlleDatenTafel
                {
                    Felder = () => _parameterOffen ? _felder : null,
                    Sperrgrund = () => AlleDatenTafel.Grund(_parameterOffen ? _felder : null,
                        _projektZeile != null ? ProjektsatzWege?.Speichern != null : KatalogfelderSpeichern != null,
                        _katalogZeile?.Geschuetzt ?? false),
                    Gesetzt = () => _felderGeaendert = true,
                },
            };

        private IReadOnlyList<KiKern.KiWahleintrag> Traegereintraege() =>
            Dienste.KiMaskenanmeldung.Eintraege(_varianten, v => v.Item1, v => v.Item2);

        private KiMaskenhaken KiHaken() => new KiMaskenhaken
        {
            Auffrischen = () => InvokeAsync(StateHasChanged),
            Schreibgeschuetzt = () => _projektZeile?.NurLesen == true,
            Sperrgrund = f => KiSicht().Sperrgrund(f),
            Speichern = () => System.Threading.Tasks.Task.FromResult(KiSpeichern()),
        };

        /// <summary>
        /// Without edits the AI save just commits the current row. Otherwise it saves the fields,
        /// and because FelderSpeichern clears the dirty flag only on success, a flag that is still
        /// set means failure. The result is then the shown message, or a generic text with the
        /// dialog title put in for {0}.
        /// </summary>
        private KiKern.KiErgebnis KiSpeichern()
        {
            if (!_felderGeaendert) return KiUebernehmen();
            FelderSpeichern();
            if (!_felderGeaendert) return KiKern.KiErgebnis.Ok(_felderErfolg, null, 1);
            return KiKern.KiErgebnis.Abgelehnt(_meldung.Length > 0 ? _meldung
                : MyResource.Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText));
        }

        /// <summary>
        /// Rejected when there is no row or no commit delegate, or when the commit returns an error
        /// text.
        /// </summary>
        private KiKern.KiErgebnis KiUebernehmen()
        {
            if (_projektZeile == null || Uebernehmen == null)
                return KiKern.KiErgebnis.Abgelehnt(MyResource.Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText));
            string fehler = ZeileUebernehmen(_projektZeile);
            if (fehler.Length > 0) return KiKern.KiErgebnis.Abgelehnt(fehler);
            return KiKern.KiErgebnis.Ok(_projektZeile.Bezeichner, null, 1);
        }

        public void Dispose() => _kiMaske?.Dispose();

        /// <summary>
        /// Focuses the root once, on the first render, so keyboard handling such as Escape works
        /// without a click.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (!firstRender || !_ersterAufbau) return;
            _ersterAufbau = false;
            await _wurzel.FocusAsync(preventScroll: true);
        }

        /// <summary>
        /// After reloading, usage marks are stamped again, the remembered name is resolved again
        /// (and cleared if the entry is gone) and checked keys that no longer exist are removed.
        /// </summary>
        private void KatalogNeuLaden()
        {
            _katalog = Katalogladung.Lesen(Katalogzeilen, TitelText, out _listeFehler);
            VerwendungStempeln();
            _katalogZeile = Katalogsatz(_katalogGewaehlt);
            if (_katalogZeile == null) _katalogGewaehlt = "";
            _katalogWahl.Bereinigen(_katalog.Select(z => z.Schluessel));
        }

        private void VerwendungStempeln() => Katalogverwendung.Stempeln(_katalog, Zeilen.Select(z => z.Bezeichner));

        /// <summary>
        /// First catalogue row with this exact name, or null for an empty name or no match.
        /// </summary>
        private Katalogfilterzeile? Katalogsatz(string bezeichner)
        {
            if (string.IsNullOrEmpty(bezeichner)) return null;
            foreach (var z in _katalog) if (z.Bezeichner == bezeichner) return z;
            return null;
        }

        /// <summary>
        /// Makes a project row current and clears the catalogue choice. It loads the variants for
        /// the row's carrier and the detail, falling back to an empty detail carrying the row name,
        /// then refreshes costs and fields. Through out, _satzFehler is overwritten with this
        /// read's outcome.
        /// </summary>
        private void ProjektZeileWaehlen(ErzeugerZeile zeile)
        {
            _projektZeile = zeile;
            _katalogZeile = null;
            _katalogGewaehlt = "";
            _varianten = Varianten?.Invoke(zeile.CarrierId) ?? Array.Empty<(int, string)>();
            _detail = Katalogladung.Satz(
                () => ProjektDetail == null ? null : ProjektDetail(zeile.GeraetId), zeile.Bezeichner, out _satzFehler) ?? Leer(zeile.Bezeichner);
            KostenNachziehen();
            FelderNachziehen();
        }

        /// <summary>
        /// Counterpart for the catalogue: clears the project row and the variants, loads the detail
        /// by name, then refreshes the fields. Costs are not touched here.
        /// </summary>
        private void KatalogZeileWaehlen(string bezeichner)
        {
            _katalogGewaehlt = bezeichner ?? "";
            _katalogZeile = Katalogsatz(_katalogGewaehlt);
            _projektZeile = null;
            _varianten = Array.Empty<(int, string)>();
            _detail = Katalogladung.Satz(
                () => KatalogDetail == null ? null : KatalogDetail(_katalogGewaehlt), _katalogGewaehlt, out _satzFehler) ?? Leer(_katalogGewaehlt);
            FelderNachziehen();
        }

        private static ErzeugerDetail Leer(string name) => new ErzeugerDetail(name, "",
            System.Array.Empty<(string, string)>(), null, null);

        /// <summary>
        /// Both the preparation and the carrier-dialog delegates are required. Each add starts with
        /// an empty queue and an empty group cache, then processes the checked or current catalogue
        /// rows in order.
        /// </summary>
        private void BeiHinzu()
        {
            if (Vorbereiten == null || TraegerGaben == null) return;
            var ziele = KatalogZiele();
            if (ziele.Count == 0) return;
            _aufnahmen.Clear();
            _traegerJeGruppe.Clear();
            foreach (var z in ziele) _aufnahmen.Enqueue(z.Id);
            NaechsteAufnahme();
        }

        /// <summary>
        /// Works through the queue until it needs user input. An entry with a preparation message
        /// is reported and skipped. The group key joins carrier ids, e.g. carriers 3 and 7 give
        /// "3,7"; if that group was already answered, the entry is added with the same answer.
        /// Otherwise the carrier sub-dialog opens and the loop returns, and TraegerFertig continues
        /// it.
        /// </summary>
        private void NaechsteAufnahme()
        {
            while (_aufnahmen.Count > 0)
            {
                int stammId = _aufnahmen.Dequeue();
                var vorbereitung = Vorbereiten!(stammId);
                if (!string.IsNullOrEmpty(vorbereitung.Meldung)) { Melden(vorbereitung.Meldung, true); continue; }

                string gruppe = string.Join(",", vorbereitung.Energietraeger.Select(e => e.Id));
                if (_traegerJeGruppe.TryGetValue(gruppe, out var vorher))
                {
                    Aufnahme(stammId, vorher);
                    continue;
                }

                _aufnahmeId = stammId;
                _aufnahmeGruppe = gruppe;
                _traegerGaben = TraegerGaben!(vorbereitung);
                return;
            }

            // Reached only once the queue is empty; the catalogue checkboxes are then cleared.
            if (_katalogWahl.Anzahl > 0) KatalogKaestchenLeeren();
        }

        /// <summary>
        /// Cancelling the sub-dialog (null) or having no add delegate drops all remaining entries.
        /// Otherwise the answer is cached for its group, the entry is added and the queue
        /// continues.
        /// </summary>
        private void TraegerFertig(EnergietraegerVarianteErgebnis? ergebnis)
        {
            _traegerGaben = null;
            if (ergebnis == null || Aufnehmen == null) { _aufnahmen.Clear(); return; }

            _traegerJeGruppe[_aufnahmeGruppe] = ergebnis;
            Aufnahme(_aufnahmeId, ergebnis);
            NaechsteAufnahme();
        }

        /// <summary>
        /// Messages name the catalogue entry, or the dialog title if the id is no longer in the
        /// catalogue. A failing call becomes an error result with no row. A new row is appended,
        /// usage is stamped and the row becomes current.
        /// </summary>
        private void Aufnahme(int stammId, EnergietraegerVarianteErgebnis ergebnis)
        {
            if (Aufnehmen == null) return;
            var aktPath = _katalog.FirstOrDefault(k => k.Id == stammId)?.Bezeichner ?? TitelText;
            var erg = Katalogladung.Schreiben(() => Aufnehmen!(stammId, ergebnis), aktPath,
                g => new AufnahmeErgebnis(null, g, Fehler: true));
            if (!string.IsNullOrEmpty(erg.Meldung)) Melden(erg.Meldung, erg.Fehler);
            if (erg.Zeile == null) return;

            Zeilen.Add(erg.Zeile);
            VerwendungStempeln();
            ProjektZeileWaehlen(erg.Zeile);
            SummeNachziehen();
        }

        /// <summary>
        /// Rows are removed from the local list before the host is told, one by one. Afterwards the
        /// selection is reset and the first remaining row, if any, is selected.
        /// </summary>
        private void BeiEntfernen()
        {
            var ziele = ProjektZiele();
            if (ziele.Count == 0) return;
            foreach (var z in ziele)
            {
                Zeilen.Remove(z);
                Entfernen?.Invoke(z);
            }
            VerwendungStempeln();
            _projektWahl.Leeren();
            _projektZeile = null;
            _detail = Leer("");
            _varianten = Array.Empty<(int, string)>();
            if (Zeilen.Count > 0) ProjektZeileWaehlen(Zeilen[0]);
            SummeNachziehen();
        }

        /// <summary>
        /// Null or an unchanged value does nothing. The row's carrier changes only after the host
        /// accepted the change.
        /// </summary>
        private void BeiTraegerwechsel(int? neu)
        {
            if (_projektZeile == null || neu == null || neu == _projektZeile.CarrierId) return;
            if (!TraegerUebernehmen(_projektZeile, neu.Value)) return;
            _projektZeile.CarrierId = neu.Value;
        }

        /// <summary>
        /// A manual temperature clears the derivation text and is committed to the host at once.
        /// </summary>
        private void BeiVorlauf(int? wert)
        {
            if (_projektZeile == null) return;
            _projektZeile.Vorlauf = wert;
            _projektZeile.TemperaturHerleitung = "";  // eine manuelle Änderung hebt die Herleitung auf
            ZeileUebernehmen(_projektZeile);
        }

        private void BeiRuecklauf(int? wert)
        {
            if (_projektZeile == null) return;
            _projektZeile.Ruecklauf = wert;
            _projektZeile.TemperaturHerleitung = "";
            ZeileUebernehmen(_projektZeile);
        }

        /// <summary>
        /// Returns "" on success or when there is no commit delegate, otherwise the error text,
        /// which is also shown.
        /// </summary>
        private string ZeileUebernehmen(ErzeugerZeile zeile)
        {
            if (Uebernehmen == null) return "";
            string meldung = Katalogladung.Schreiben(() => { Uebernehmen(zeile); return ""; },
                zeile.Bezeichner, g => g);
            if (meldung.Length > 0) Melden(meldung, true);
            return meldung;
        }

        private Action<ErzeugerZeile>? UebernahmeWeg => Uebernehmen != null
            ? z => ZeileUebernehmen(z) : null;

        /// <summary>
        /// AI variant: turns an error text into an exception so the AI caller sees the failure.
        /// </summary>
        private Action<ErzeugerZeile>? UebernahmeWegKi => Uebernehmen != null
            ? z => { string f = ZeileUebernehmen(z); if (f.Length > 0) throw new InvalidOperationException(f); } : null;

        /// <summary>
        /// Cases are checked in order. A single unprotected entry opens the full editor. A single
        /// protected entry opens the read-only overlay. With batch paths, all targets go to batch
        /// edit and protected ones are flagged. A single entry falls back to the overlay. Only if
        /// all targets are protected is the lock notice shown.
        /// </summary>
        private async Task BeiKatalogBearbeiten()
        {
            var ziele = KatalogZiele();
            if (ziele.Count == 0) return;

            if (ziele.Count == 1 && !ziele[0].Geschuetzt && EditorGaben != null)
            {
                _editorGaben = EditorGaben(ziele[0].Bezeichner);
                return;
            }

            if (ziele.Count == 1 && ziele[0].Geschuetzt && Katalogfelder != null && _zweispalten != null)
            {
                if (_katalogZeile?.Bezeichner != ziele[0].Bezeichner) KatalogZeileWaehlen(ziele[0].Bezeichner);
                await _zweispalten.SatzUeberlagerungOeffnen();
                return;
            }

            if (KatalogsatzWege != null)
            {
                _bearbeitung = (Satzmarke.Katalogsatz, ziele.Select(z =>
                    new Bearbeitungssatz(z.Id, z.Bezeichner, z.Geschuetzt)).ToList());
                return;
            }

            if (ziele.Count == 1 && _zweispalten != null)
            {
                if (_katalogZeile?.Bezeichner != ziele[0].Bezeichner) KatalogZeileWaehlen(ziele[0].Bezeichner);
                await _zweispalten.SatzUeberlagerungOeffnen();
                return;
            }

            if (ziele.All(z => z.Geschuetzt)) BeiSchlossAbgelehnt(MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN);
        }

        /// <summary>
        /// Without project paths only the overlay of the current row can open. Otherwise targets
        /// are grouped by device id, so rows sharing one device give one record. One record opens
        /// the overlay, after selecting a matching row if needed; more start a batch edit.
        /// </summary>
        private async Task BeiProjektBearbeiten()
        {
            if (ProjektsatzWege == null)
            {
                if (_projektZeile != null && _zweispalten != null) await _zweispalten.SatzUeberlagerungOeffnen();
                return;
            }
            var ziele = ProjektZiele();
            var saetze = ziele.GroupBy(z => z.GeraetId)
                              .Select(g => new Bearbeitungssatz(g.Key, g.First().Bezeichner, false))
                              .ToList();
            if (saetze.Count == 0) return;
            if (saetze.Count == 1 && _zweispalten != null)
            {
                if (_projektZeile?.GeraetId != saetze[0].Id)
                    ProjektZeileWaehlen(ziele.First(z => z.GeraetId == saetze[0].Id));
                await _zweispalten.SatzUeberlagerungOeffnen();
                return;
            }
            _bearbeitung = (Satzmarke.Projektsatz, saetze);
        }

        private async Task BeiProjektStift(ErzeugerZeile zeile)
        {
            if (ProjektsatzWege == null || _zweispalten == null) return;
            if (!ReferenceEquals(_projektZeile, zeile)) ProjektZeileWaehlen(zeile);
            await _zweispalten.SatzUeberlagerungOeffnen();
        }

        /// <summary>
        /// The entry is selected first. Unprotected entries go to the editor, others to the overlay
        /// if possible; only a protected entry with neither option gets the lock notice.
        /// </summary>
        private async Task BeiKatalogStift(Katalogfilterzeile zeile)
        {
            if (_katalogZeile?.Schluessel != zeile.Schluessel) KatalogZeileWaehlen(zeile.Bezeichner);
            if (!zeile.Geschuetzt && EditorGaben != null)
            {
                _editorGaben = EditorGaben(zeile.Bezeichner);
                return;
            }
            if (Katalogfelder != null && _zweispalten != null)
            {
                await _zweispalten.SatzUeberlagerungOeffnen();
                return;
            }
            if (zeile.Geschuetzt) BeiSchlossAbgelehnt(MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN);
        }

        /// <summary>
        /// Costs are reset first and stay null in wizard mode or without a row or delegate. A
        /// failing cost call leaves them at the fallback null and shows the error.
        /// </summary>
        private void KostenNachziehen()
        {
            _kosten = null;
            if (Wizard || Kostensumme == null || _projektZeile == null) return;
            var summe = Kostensumme;
            _kosten = Katalogladung.Wert<(double Invest, double Betrieb)?>(() => summe(_projektZeile), _projektZeile?.Bezeichner, null, out string fehler);
            if (fehler.Length > 0) Melden(fehler, true);
        }

        /// <summary>
        /// Summary lines for the current record. A project row gives power, fuel, carrier name,
        /// flow/return temperatures with "–" for a missing side, condensing flag, costs and sinks,
        /// each only when present. A catalogue row gives one line per profile column.
        /// </summary>
        internal IReadOnlyList<Satzangabe> Zusammenfassung()
        {
            var zeilen = new List<Satzangabe>();
            var kultur = CultureInfo.CurrentCulture;

            if (_projektZeile is { } zeile)
            {
                if (_detail.Kennwerte?.PthermKw is { } kw) zeilen.Add(new Satzangabe(MyResource.Resource.AUSWAHL_ZF_LEISTUNG, $"{Satzangaben.Zahl(kw, "kWth")}"));
                var brennstoff = _detail.Felder.Where(f => f.Bezeichnung == LabelBrennstofftyp)
                                      .Select(f => f.Wert).FirstOrDefault() ?? "";
                if (!string.IsNullOrWhiteSpace(brennstoff)) zeilen.Add(new Satzangabe(MyResource.Resource.AUSWAHL_ZF_BRENNSTOFF, brennstoff));
                var traeger = _varianten.Where(v => v.Id == zeile.CarrierId)
                                      .Select(v => v.Name).FirstOrDefault() ?? "";
                if (traeger.Length > 0) zeilen.Add(new Satzangabe(MyResource.Resource.AUSWAHL_ZF_TRAEGER, traeger));
                if (zeile.Vorlauf != null || zeile.Ruecklauf != null)
                    zeilen.Add(new Satzangabe(MyResource.Resource.AUSWAHL_ZF_VORLAUF_RUECKLAUF, $"{zeile.Vorlauf?.ToString(kultur) ?? "–"}/{zeile.Ruecklauf?.ToString(kultur) ?? "–"} °C"));
                if (_detail.Schalter is { } schalter) zeilen.Add(new Satzangabe(MyResource.Resource.AUSWAHL_ZF_BRENNWERT, schalter.Item2 ? MyResource.Resource.ALLG_BTN_JA : MyResource.Resource.ALLG_BTN_NEIN));
                if (_kosten is { } kosten)
                {
                    zeilen.Add(new Satzangabe(MyResource.Resource.AUSWAHL_ZF_INVEST, string.Format(kultur, MyResource.Resource.AUSWAHL_ZF_EURO, kosten.Invest)));
                    zeilen.Add(new Satzangabe(MyResource.Resource.AUSWAHL_ZF_BETRIEB, string.Format(kultur, MyResource.Resource.AUSWAHL_ZF_EURO_JAHR, kosten.Betrieb)));
                }
                if (Senkenwert(zeile.Senken) is { Length: > 0 } senken) zeilen.Add(new Satzangabe(MyResource.Resource.AUSWAHL_ZF_SENKEN, senken));
            }
            else if (_katalogZeile is { } k && Katalogprofil != null)
            {
                foreach (var spalte in Katalogprofil.Spalten)
                {
                    // The name and usage columns are skipped, as are blank or "–" values; a unit
                    // is appended after a space.
                    if (spalte.Schluessel is "BEZEICHNER" or "VERWENDET") continue;
                    string wert = k.Text(spalte.Schluessel);
                    if (string.IsNullOrWhiteSpace(wert) || wert == "–") continue;
                    zeilen.Add(new Satzangabe(spalte.Kopftext, spalte.Einheit.Length > 0 ? $"{wert} {spalte.Einheit}" : wert));
                }
            }
            return zeilen;
        }

        /// <summary>
        /// Removes the part of the sinks template before "{0}" when the row text starts with it.
        /// For example, a template "Prefix {0}" turns "Prefix A, B" into "A, B". Otherwise the text
        /// is only trimmed.
        /// </summary>
        private static string Senkenwert(string zeile)
        {
            if (string.IsNullOrWhiteSpace(zeile)) return "";
            string kopf = MyResource.Resource.ANL_SENKEN_ZEILE.Split("{0}")[0];
            return kopf.Length > 0 && zeile.StartsWith(kopf, StringComparison.Ordinal) ? zeile[kopf.Length..].Trim() : zeile.Trim();
        }

        /// <summary>
        /// The edit kind is read before the state is cleared. Nothing is reloaded when the batch
        /// edit was cancelled. Catalogue edits reload and reselect the catalogue row; project edits
        /// reselect the current row so its detail, costs and fields are read again.
        /// </summary>
        private void BearbeitungFertig(bool gespeichert)
        {
            var art = _bearbeitung?.Art;
            _bearbeitung = null;
            if (!gespeichert) return;
            if (art == Satzmarke.Katalogsatz)
            {
                KatalogNeuLaden();
                if (_katalogZeile != null) KatalogZeileWaehlen(_katalogZeile.Bezeichner);
            }
            else if (_projektZeile != null)
            {
                ProjektZeileWaehlen(_projektZeile);
            }
            SummeNachziehen();
        }

        /// <summary>
        /// Only positive device ids, without duplicates, are sent for a preview. No ids or no
        /// suggestions leave the revert dialog closed.
        /// </summary>
        private void BeiRueckweg()
        {
            if (RueckwegWege == null) return;
            var ids = ProjektZiele().Select(z => z.GeraetId).Where(id => id > 0).Distinct().ToList();
            if (ids.Count == 0) return;
            var vorschlaege = RueckwegWege.Vorschau(ids);
            if (vorschlaege.Count == 0) return;
            _rueckweg = vorschlaege;
        }

        /// <summary>
        /// A null message means cancelled; otherwise it is shown as a notice and the catalogue is
        /// reloaded.
        /// </summary>
        private void RueckwegFertig(string? meldung)
        {
            _rueckweg = null;
            if (meldung == null) return;
            Melden(meldung, false);
            KatalogNeuLaden();
        }

        private void BeiNeu()
        {
            if (NeuGaben != null) _editorGaben = NeuGaben();
        }

        /// <summary>
        /// Prefers the host's parameter delegate for project rows. Otherwise it reads the full
        /// fields and labels each with its unit in brackets, e.g. "Leistung [kW]". Read problems
        /// are shown but do not stop the comparison.
        /// </summary>
        private Vergleichssatz? VergleichProjektsatz(string schluessel)
        {
            var zeile = Zeilen.FirstOrDefault(z => Projektschluessel(z) == schluessel);
            if (zeile == null) return null;
            if (VergleichsparameterProjekt != null)
            {
                string fehler = "";
                var gabe = Katalogladung.SatzDazu(
                    () => VergleichsparameterProjekt(zeile.GeraetId), zeile.Bezeichner, ref fehler);
                if (fehler.Length > 0) VergleichsfehlerMelden(fehler);
                return Vergleichssatz.AusParametern(Satzmarke.Projektsatz, zeile.Bezeichner, gabe);
            }
            if (ProjektsatzWege == null) return null;
            var felder = Katalogladung.Satz(
                () => ProjektsatzWege.Lesen(zeile.GeraetId), zeile.Bezeichner, out string lesefehler);
            if (lesefehler.Length > 0) VergleichsfehlerMelden(lesefehler);
            if (felder == null) return null;
            return new Vergleichssatz(Satzmarke.Projektsatz, zeile.Bezeichner,
                felder.Select(f => (f.Einheit.Length > 0 ? f.Feldname + " [" + f.Einheit + "]" : f.Feldname, f.Wert)).ToList());
        }

        /// <summary>
        /// Uses the wrapped parameter delegate when one exists, otherwise the visible catalogue
        /// columns.
        /// </summary>
        private Vergleichssatz? VergleichKatalogsatz(string schluessel)
        {
            var zeile = _katalog.FirstOrDefault(z => z.Schluessel == schluessel);
            if (zeile == null) return null;
            return _vergleichsgabe != null
                ? Vergleichssatz.AusParametern(Satzmarke.Katalogsatz, zeile.Bezeichner, _vergleichsgabe(zeile.Bezeichner))
                : Vergleichssatz.AusSpalten(Satzmarke.Katalogsatz, Katalogprofil, zeile);
        }

        /// <summary>
        /// A null name means the editor was cancelled. After a save the catalogue is reloaded and
        /// the saved entry is selected if it is found by name.
        /// </summary>
        private void EditorFertig(string? name)
        {
            _editorGaben = null;
            if (name == null) return;
            KatalogNeuLaden();
            Melden(string.Format(CultureInfo.CurrentCulture, MyResource.Resource.KAT_MSG_KATALOGSATZ_GESPEICHERT, name), false);
            // Der gerade eingezogene Eintrag bleibt der gewählte.
            foreach (var z in _katalog)
                if (z.Bezeichner == name) { KatalogZeileWaehlen(z.Bezeichner); return; }
        }

        /// <summary>
        /// A single target is asked about even if protected. With several targets, protected ones
        /// are set aside and listed in the question, and if all are protected only the lock notice
        /// appears.
        /// </summary>
        private void BeiLoeschenGefragt()
        {
            var ziele = KatalogZiele();
            if (ziele.Count == 0) return;
            if (ziele.Count == 1) { _loeschziele = ziele; _loeschUebersprungen = new List<Katalogfilterzeile>(); }
            else
            {
                _loeschziele = ziele.Where(z => !z.Geschuetzt).ToList();
                _loeschUebersprungen = ziele.Where(z => z.Geschuetzt).ToList();
                if (_loeschziele.Count == 0) { BeiSchlossAbgelehnt(MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN); return; }
            }
            _loeschfrage = true;
        }

        /// <summary>
        /// One target uses the FrageLoeschen pattern with its name for {0}; several use a count and
        /// a quoted name list, plus a note listing the skipped entries.
        /// </summary>
        private string LoeschfrageText
        {
            get
            {
                string text = _loeschziele.Count <= 1
                    ? string.Format(FrageLoeschen, _loeschziele.FirstOrDefault()?.Bezeichner ?? "")
                    : string.Format(MyResource.Resource.Culture, MyResource.Resource.AUSWAHL_FRAGE_LOESCHEN_N,
                        _loeschziele.Count, string.Join(", ", _loeschziele.Select(z => "„" + z.Bezeichner + "“")));
                if (_loeschUebersprungen.Count > 0)
                    text += " " + string.Format(MyResource.Resource.Culture, MyResource.Resource.SATZBEARB_UEBERSPRUNGEN,
                        string.Join(", ", _loeschUebersprungen.Select(z => "„" + z.Bezeichner + "“")));
                return text;
            }
        }

        /// <summary>
        /// Targets are taken and cleared before acting, so the question cannot run twice. Each
        /// entry is deleted separately, and only the last non-empty error text is kept for the
        /// message. A failed single delete stops there. Otherwise the checkboxes are cleared, the
        /// selection is dropped if the chosen entry was deleted, and the catalogue is reloaded.
        /// </summary>
        private void BeiLoeschfrage(bool? antwort)
        {
            _loeschfrage = false;
            var ziele = _loeschziele;
            _loeschziele = new List<Katalogfilterzeile>();
            if (antwort != true || KatalogLoeschen == null || ziele.Count == 0) return;

            bool fehler = false, waehlte = false;
            string fehlen = "";
            foreach (var z in ziele)
            {
                if (!Katalogladung.Loeschen(() => KatalogLoeschen(z.Id), z.Bezeichner, out string? g))
                {
                    fehler = true;
                    if (g.Length > 0) fehlen = g;
                    continue;
                }
                if (z.Bezeichner == _katalogGewaehlt) waehlte = true;
            }
            if (fehler) Melden(fehlen.Length > 0 ? fehlen : MeldungLoeschFehler, true);
            if (fehler && ziele.Count == 1) return;   // warum es nicht ging, stand hier schon

            KatalogKaestchenLeeren();
            if (waehlte) { _katalogZeile = null; _katalogGewaehlt = ""; _detail = Leer(""); }
            KatalogNeuLaden();
        }

        /// <summary>
        /// Returns true without a delegate, so the carrier change is then applied locally only.
        /// </summary>
        private bool TraegerUebernehmen(ErzeugerZeile zeile, int traeger)
        {
            if (TraegerWechseln == null) return true;
            string meldung = Katalogladung.Schreiben(
                () => { TraegerWechseln(zeile, traeger); return ""; }, zeile.Bezeichner, m => m);
            if (meldung.Length > 0) Melden(meldung, true);
            return meldung.Length == 0;
        }

        private Action<ErzeugerZeile, int>? TraegerWeg => TraegerWechseln != null
            ? (z, t) => TraegerUebernehmen(z, t) : null;

        /// <summary>
        /// Runs a host dialog and turns its failure into a message. StateHasChanged is called
        /// because the message is set after an await, outside the normal event re-render.
        /// </summary>
        private async Task KostenwegGefangen(Func<Task>? weg)
        {
            if (weg == null) return;
            string meldung = await Katalogladung.SchreibenAsync(
                async () => { await weg(); return ""; }, _projektZeile?.Bezeichner, g => g);
            if (meldung.Length > 0)
            {
                Melden(meldung, true);
                StateHasChanged();
            }
        }

        /// <summary>
        /// The single message line: the latest call overwrites the earlier text and level.
        /// </summary>
        private void Melden(string text, bool fehler)
        {
            _meldung = text;
            _meldungStufe = fehler ? WarnStufe.Fehler : WarnStufe.Hinweis;
        }

        /// <summary>
        /// OK is refused while any row has an operating-hours error; the first error is shown and
        /// the dialog stays open. Cancel always closes.
        /// </summary>
        private Task BeiErgebnis(bool ok)
        {
            if (ok)
            {
                string? fehler = Betriebszeitenfehler(Zeilen, _bzTexte);
                if (fehler != null)
                {
                    Melden(fehler, true);
                    return Task.CompletedTask;     // der Dialog bleibt offen
                }
            }
            return Geschlossen.InvokeAsync(ok);
        }

        /// <summary>
        /// Checks only rows with operating hours enabled and returns the first error text, or null.
        /// </summary>
        internal static string? Betriebszeitenfehler(System.Collections.Generic.IEnumerable<ErzeugerZeile> zeilen, BetriebszeitenTexte texte)
            => zeilen.Where(z => z.Betriebszeiten).Select(z => Betriebszeitenregeln.Fehler(z, texte))
                     .FirstOrDefault(f => f != null);

        private void BeiBetriebszeiten()
        {
            if (_projektZeile != null) ZeileUebernehmen(_projektZeile);
        }

        private Task Abbrechen() => BeiErgebnis(false);

        /// <summary>
        /// Escape is ignored while the lock question or any overlay, sub-dialog or delete question
        /// is open, so it closes only the topmost layer.
        /// </summary>
        private Task BeiTaste(KeyboardEventArgs e)
        {
            if (e.Key == "Escape" && (_katalogschloss?.FrageOffen ?? false)) return Task.CompletedTask;
            if (e.Key == "Escape" && _traegerGaben == null && _editorGaben == null
                && _bearbeitung == null && _rueckweg == null && !_loeschfrage && !_satzGross) return Abbrechen();
            return Task.CompletedTask;
        }

        [Parameter] public Schlossweg? Schloss { get; set; }
        private Katalogschloss? _katalogschloss;

        private bool KatalogsatzGesperrt => _katalogZeile?.Geschuetzt ?? false;

        public bool Schlossfrage => _katalogschloss?.FrageOffen ?? false;
        /// <summary>
        /// After a lock change the catalogue and fields are reloaded, because protection decides
        /// whether fields are saveable.
        /// </summary>
        private void BeiSchlossGeschaltet(string? status)
        {
            KatalogNeuLaden();
            FelderNachziehen();
            _meldung = status ?? "";
            _meldungStufe = WarnStufe.Hinweis;
        }
        private void BeiSchlossAbgelehnt(string? grund)
        {
            _meldung = grund ?? "";
            _meldungStufe = WarnStufe.Warnung;
        }

        private string SatzAufbauKlasse => _satzGross ? "epos-satz-zweispaltig" : "epos-satz-einspaltig";

        /// <summary>
        /// Costs go into the profile only for project rows.
        /// </summary>
        internal IReadOnlyList<Steckbriefzeile> Steckbriefzeilen => HeizkesselSteckbrief.Zeilen(
            _felder, _detail, SteckbriefTexte, _projektZeile != null ? _kosten : null, null);

        /// <summary>
        /// Nothing is rendered without a project row. The temperature fields commit on each change,
        /// and the derivation and sinks lines appear only when they have text.
        /// </summary>
        private RenderFragment Projektfelder => __builder =>
        {
            if (_projektZeile == null) return;
            __builder.OpenComponent<Formulargruppe>(0);
            __builder.AddComponentParameter(1, "Titel", GruppeAuslegung);
            __builder.AddAttribute(2, "KindInhalt", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<Ganzzahlfeld>(3);
                __builder2.AddComponentParameter(4, "Bezeichnung", LabelVorlauf);
                __builder2.AddComponentParameter(5, "Einheit", "°C");
                __builder2.AddComponentParameter(6, "Wert", _projektZeile.Vorlauf);
                __builder2.AddComponentParameter(7, "WertChanged", EventCallback.Factory.Create<int?>(this, BeiVorlauf));
                __builder2.CloseComponent();
                __builder2.OpenComponent<Ganzzahlfeld>(8);
                __builder2.AddComponentParameter(9, "Bezeichnung", LabelRuecklauf);
                __builder2.AddComponentParameter(10, "Einheit", "°C");
                __builder2.AddComponentParameter(11, "Wert", _projektZeile.Ruecklauf);
                __builder2.AddComponentParameter(12, "WertChanged", EventCallback.Factory.Create<int?>(this, BeiRuecklauf));
                __builder2.CloseComponent();
                if (!string.IsNullOrEmpty(_projektZeile.TemperaturHerleitung))
                {
                    __builder2.OpenComponent<Herleitungszeile>(13);
                    __builder2.AddComponentParameter(14, "Text", _projektZeile.TemperaturHerleitung);
                    __builder2.CloseComponent();
                }
                if (!string.IsNullOrEmpty(_projektZeile.Senken))
                {
                    __builder2.OpenComponent<Herleitungszeile>(15);
                    __builder2.AddComponentParameter(16, "Text", _projektZeile.Senken);
                    __builder2.CloseComponent();
                }
            }));
            __builder.CloseComponent();
            if (_projektZeile.Betriebszeiten)
            {
                __builder.OpenComponent<BetriebszeitenGruppe>(17);
                __builder.AddComponentParameter(18, "Satz", (IBetriebszeitenSatz)_projektZeile);
                __builder.AddComponentParameter(19, "Texte", _bzTexte);
                __builder.AddComponentParameter(20, "Kennung", "kessel-zeitprogramm");
                __builder.AddComponentParameter(21, "Geaendert", EventCallback.Factory.Create(this, BeiBetriebszeiten));
                // Keyed by the row, so switching rows creates a new operating-hours component
                // instead of reusing one with the old row's state.
                __builder.SetKey(_projektZeile);
                __builder.CloseComponent();
            }
        };
    }
}
