/*
 * Holds the settable texts of the building dialog and its working state, plus the handlers for
 * re-reading a project building from its import source, the envelope view, securing project
 * copies, saving the list, messages, the delete lock and closing. A re-read goes through the
 * DateiNeuLesen delegate: NeuLesenFuer stores the result in _neulesenStand and opens the overview,
 * while HuelleAusDatei stores it in _huellenStand, which HuelleAufbau then changes, so
 * HuelleAufbau has an effect only after a successful HuelleAusDatei. Before a sub-window opens,
 * VorherSpeichern goes through KopienAnlegen, which uses ZeileAnlegen when it is set and otherwise
 * falls back to StillSpeichern and ListeSpeichern. Every error and hint passes through Melden into
 * one shared message slot, and BeiErgebnis and BeiTaste decide when Geschlossen is raised.
 */
using System;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Import;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Blazor‑Dialog „Eingabe der Gebäudedaten“: links die Gebäude im Projekt, rechts „Gebäude in DB“
    /// mit den Schaltern „In das Projekt übernehmen“/„Aus dem Projekt entfernen“.
    /// </summary>
    public partial class GebaeudeDialog : ComponentBase, IDisposable
    {
        /// <summary>
        /// Project rows shown in the left list; AssistentLoeschsperre scans them by IdKatalog and
        /// HatProjektkopie to decide on the delete lock.
        /// </summary>
        [Parameter] public List<GebaeudeProjektZeile> Zeilen { get; set; } = new();

        [Parameter] public Katalogfiltertexte Filtertexte { get; set; } = new();
        /// <summary>
        /// These defaults come from Resource, so they follow the resource culture unless the parent
        /// passes its own text.
        /// </summary>
        [Parameter] public string BtnNeuLesenText { get; set; } = Resource.GEB_BTN_NEU_LESEN;
        [Parameter] public string BtnNeuLesenHinweis { get; set; } = Resource.GEB_BTN_NEU_LESEN_HINWEIS;

        [Parameter] public string TitelNeuLesen { get; set; } = Resource.GEB_NL_TITEL;
        [Parameter] public string BtnAndereDateiText { get; set; } = Resource.GEB_NL_ANDERE_DATEI;

        [Parameter] public string BtnGrundrissText { get; set; } = Resource.GEB_NL_GRUNDRISS_KNOPF;
        [Parameter] public string TextGrundrissAngebot { get; set; } = Resource.GEB_NL_GRUNDRISS_ANGEBOT;
        [Parameter] public string TextNeuLesenLaeuft { get; set; } = Resource.GEB_NL_LAEUFT;

        [Parameter] public string BtnInDbText { get; set; } = Resource.GEB_BTN_IN_DB;
        [Parameter] public string BtnInDbHinweis { get; set; } = Resource.GEB_BTN_IN_DB_HINWEIS;
        [Parameter] public string TitelInDb { get; set; } = Resource.GEB_TITEL_IN_DB;
        [Parameter] public string LabelInDbName { get; set; } = Resource.GEB_LBL_IN_DB_NAME;
        [Parameter] public string TextInDbRegel { get; set; } = Resource.GEB_TEXT_IN_DB_REGEL;
        [Parameter] public string SperreInDb { get; set; } = Resource.GEB_SPERRE_IN_DB_ASSISTENT;
        [Parameter] public string MeldungProjektkopieFehlt { get; set; } = Resource.GEB_MSG_PROJEKTKOPIE_FEHLT;
        [Parameter] public string SperreLoeschenAssistent { get; set; } = Resource.GEB_SPERRE_LOESCHEN_ASSISTENT;

        [Parameter] public string Sprungziel { get; set; } = "";

        [Parameter] public string BtnProjektText { get; set; } = Resource.AUSWAHL_BTN_BEARBEITEN;
        [Parameter] public string BtnProjektHinweis { get; set; } = Resource.GEBZ_BTN_PROJEKT_HINWEIS;
        [Parameter] public string BtnExportText { get; set; } = Resource.GEXP_BTN_EXPORT;
        [Parameter] public string BtnExportHinweis { get; set; } = Resource.GEXP_BTN_EXPORT_HINWEIS;
        [Parameter] public string SperreExport { get; set; } = Resource.GEXP_SPERRE_ASSISTENT;
        [Parameter] public string TitelExport { get; set; } = Resource.GEXP_TITEL_FORMATWAHL;
        [Parameter] public string SperreNeueZeile { get; set; } = Resource.GEBZ_SPERRE_PROJEKT_ASSISTENT;
        [Parameter] public string SperreWahlFlaeche { get; set; } = Resource.GEB_SPERRE_WAHL_FLAECHE;
        [Parameter] public string SperreWahlProjekt { get; set; } = Resource.GEB_SPERRE_WAHL_PROJEKT;
        [Parameter] public string SperreWahlExport { get; set; } = Resource.GEB_SPERRE_WAHL_EXPORT;
        [Parameter] public string SperreWahlSimulation { get; set; } = Resource.GEB_SPERRE_WAHL_SIMULATION;
        [Parameter] public string TitelProjekteditor { get; set; } = Resource.GEBZ_TITEL_PROJEKT;
        /// <summary>
        /// Unlike the texts above, these defaults are fixed German literals rather than resource
        /// entries.
        /// </summary>
        [Parameter] public string TitelText { get; set; } = "Eingabe der Gebäudedaten";
        [Parameter] public string KopfbandText { get; set; } = "Eingabe der Energiedaten";
        [Parameter] public string LabelProjektliste { get; set; } = "ausgewählte Gebäude im Projekt:";
        [Parameter] public string LabelKatalog { get; set; } = "Gebäude in DB:";
        [Parameter] public string GruppeVerbrauch { get; set; } = "Gebäude: Verbrauch";
        [Parameter] public string LabelGebaeudeart { get; set; } = "Gebäudeart";
        [Parameter] public string LabelGebaeudename { get; set; } = "Gebäudename:";
        [Parameter] public string LabelBeschreibung { get; set; } = "Beschreibung:";
        [Parameter] public string LabelWohnflaeche { get; set; } = "Nutzfläche:";
        [Parameter] public string LabelEinheit { get; set; } = "Art der Angabe:";
        [Parameter] public string SpalteRechenweg { get; set; } = "Rechenweg";
        [Parameter] public string LabelHges { get; set; } = "Wärmeleitwert H_ges:";
        [Parameter] public string LabelRechenweg { get; set; } = "Rechenweg:";
        [Parameter] public string SpalteWahl { get; set; } = "Wahl";
        [Parameter] public string SpalteName { get; set; } = "Name";
        [Parameter] public string BtnHinzuText { get; set; } = "In das Projekt übernehmen";
        [Parameter] public string BtnHinzuHinweis { get; set; } = "Das in „Gebäude in DB“ markierte Gebäude in die Projektliste übernehmen";

        [Parameter] public string BtnEntfernenText { get; set; } = "Aus dem Projekt entfernen";

        /// <summary>
        /// Format text with three placeholders: {0} the building name, {1} the zone count and {2}
        /// the component count.
        /// </summary>
        [Parameter] public string FrageAusProjekt { get; set; } = "„{0}“ trägt {1} Zonen mit {2} Bauteilen. Mit dem Speichern der Liste werden sie samt dem Gebäude aus dem Projekt gelöscht. Trotzdem aus dem Projekt entfernen?";
        [Parameter] public string BtnEntfernenHinweis { get; set; } = "Das in der Projektliste markierte Gebäude aus dem Projekt entfernen";
        [Parameter] public string BtnAendernText { get; set; } = "Fläche und Verbrauch…";

        [Parameter] public string BtnSimulationText { get; set; } = "Simulation...";
        [Parameter] public string BtnSimulationHinweis { get; set; } = "Den Wärmebedarf des in der Projektliste markierten Gebäudes berechnen und anzeigen";

        [Parameter] public string BtnDbAendernText { get; set; } = "Gebäude in DB ändern...";

        [Parameter] public string BtnGebTypText { get; set; } = "Gebäudetyp in DB ändern...";

        [Parameter] public string BtnDbNeuText { get; set; } = "Gebäude in DB neu...";

        [Parameter] public string BtnDbLoeschenText { get; set; } = "Gebäude in DB löschen";
        [Parameter] public string BtnImportText { get; set; } = "Importieren (gbXML, IFC)…";
        [Parameter] public string BtnImportHinweis { get; set; } = "Ein Gebäude aus einer gbXML- oder IFC-Datei als neuen Katalogsatz anlegen und in die Projektliste übernehmen";
        /// <summary>{0} = Gebäudebezeichnung.</summary>
        [Parameter] public string MeldungImportAufgenommen { get; set; } = "Das Gebäude „{0}“ steht jetzt im Katalog und in der Projektliste.";
        [Parameter] public string OkText { get; set; } = "OK";
        [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
        [Parameter] public string JaText { get; set; } = "Ja";
        [Parameter] public string NeinText { get; set; } = "Nein";
        /// <summary>{0} = Bezeichner des gewählten Gebäudes.</summary>
        [Parameter] public string MeldungLoeschfrage { get; set; } = "Soll {0} wirklich gelöscht werden ?";
        [Parameter] public string MeldungGeloescht { get; set; } = "Gebäude gelöscht!";
        [Parameter] public string MeldungLoeschFehler { get; set; } = "Der Datensatz konnte nicht aus der Datenbank gelöscht werden.";
        [Parameter] public string MeldungKeineWahl { get; set; } = "Gebäude in DB auswählen!";

        [Parameter] public string MeldungKeinBedarf { get; set; } = "Für dieses Gebäude lässt sich kein Wärmebedarf berechnen.";

        /// <summary>{0} = Grund.</summary>
        [Parameter] public string MeldungKeinBedarfGrund { get; set; } = "Für dieses Gebäude lässt sich kein Wärmebedarf berechnen: {0}";
        /// <summary>
        /// Help keys are plain strings handed on as given; they are not checked here.
        /// </summary>
        [Parameter] public string HilfeSchluessel { get; set; } = "Form_Gebaeude.btn_Help";

        [Parameter] public string HilfeSchluesselBerechnung { get; set; } = "Form_Gebaeude.Berechnung";

        [Parameter] public string HilfeKurztextBerechnung { get; set; } = "Berechnungsweg: Wärmebedarf";

        private bool _ersterAufbau = true;
        private Katalogfilterstand _filterstand = new();
        private IReadOnlyList<Katalogfilterzeile> _katalog = Array.Empty<Katalogfilterzeile>();
        private string _katalogGewaehlt = "";
        /// <summary>
        /// All detail fields start empty, so the detail panel shows blanks until a row is chosen.
        /// </summary>
        private string _detailName = "", _detailArt = "", _detailBeschreibung = "", _detailWohnflaeche = "", _detailEinheit = "",
            _detailHges = "", _detailRechenweg = "", _detailUWerte = "";

        /// <summary>
        /// Tracks rows by object identity rather than by Equals, so two rows with equal values stay
        /// separate entries; StillSpeichern clears the set only after a successful save.
        /// </summary>
        private readonly HashSet<GebaeudeProjektZeile> _geaenderteZeilen = new(ReferenceEqualityComparer.Instance);

        /// <summary>
        /// Together with _meldungStufe and _meldungAmKatalog, this forms the single message slot
        /// that Melden overwrites.
        /// </summary>
        private string _meldung = "";
        private string _listeFehler = "";
        private string _satzFehler = "";
        private WarnStufe _meldungStufe = WarnStufe.Warnung;
        private string _loeschsperre = "";
        private string _loeschhinweis = "";

        private readonly RaumnutzungKiZugang _raumnutzungKi = new();

        /// <summary>Ziele der gerade offenen Lockfragen.</summary>
        private List<GebaeudeProjektZeile> _entfernziele = new();

        private readonly Bereichswahl _projektWahl = new(), _katalogWahl = new();
        private IReadOnlyList<string> _katalogKaestchen = new List<string>();
        private string _klimaMeldung = "";
        private int _klimaHerkunftFuer = -1;
        private string _klimaHerkunftZeile = "";
        private List<Katalogfilterzeile> _loeschziele = new();
        private List<Katalogfilterzeile> _loeschUebersprungen = new();
        /// <summary>
        /// Cache of import sources keyed by IdZ and filled lazily by QuelleVon; a null answer from
        /// Importquelle is cached as well, so the delegate runs at most once per row id.
        /// </summary>
        private readonly Dictionary<int, GebaeudeImportquelleAngabe> _quellen = new();
        private readonly GebaeudeAnsichtTexte _ansichtTexte = new();

        /// <summary>
        /// True only when _katalogschloss exists and its question is open; a null lock gives null,
        /// which is not equal to true.
        /// </summary>
        public bool Schlossfrage => _katalogschloss?.FrageOffen == true;
        /// <summary>
        /// After the lock is switched, the catalog is reloaded first so the status hint appears
        /// over current data; a null status is shown as empty text.
        /// </summary>
        private void BeiSchlossGeschaltet(string status)
        {
            KatalogLaden();
            Melden(status ?? "", WarnStufe.Hinweis, true);
        }
        /// <summary>
        /// A rejection is shown as a warning at the catalog side; a null reason becomes empty text.
        /// </summary>
        private void BeiSchlossAbgelehnt(string grund) => Melden(grund ?? "", WarnStufe.Warnung, true);
        [Parameter] public Schlossweg Schloss { get; set; }

        [Parameter] public string BtnAusrichtungText { get; set; } = Resource.GEB_AUSRICHTUNG_AENDERN;
        [Parameter] public string BtnAusrichtungHinweis { get; set; } = Resource.GEB_AUSRICHTUNG_AENDERN_HINWEIS;
        [Parameter] public string AusrichtungFrageText { get; set; } = Resource.GEB_AUSRICHTUNG_FRAGE;
        [Parameter] public string AusrichtungUnveraendertText { get; set; } = Resource.GEB_AUSRICHTUNG_UNVERAENDERT;
        /// <summary>Ausrichtung je Gebäudesatz.</summary>
        private readonly Dictionary<int, GebaeudeAusrichtungDaten> _ausrichtungen = new();

        /// <summary>Neu einlesen aus dem Editor — nur bei einer Projektzeile mit lesbarer Quelle.</summary>
        private EventCallback NeuLesenAusEditor =>
            DateiNeuLesen != null && QuelleVon(_projektZeile) != null
                ? EventCallback.Factory.Create(this, () => NeuLesenFuer(_projektZeile)) : default;

        /// <summary>
        /// Set by a successful NeuLesenFuer and cleared only by NeuLesenSchliessen.
        /// </summary>
        public bool NeuLesenOffen => _neulesenOffen;

        /// <summary>
        /// Die Hülle: nur bei einem Quellendatensatz. Die gelesene Datei wird als <see cref="_huellenStand"/> gemerkt,
        /// der Aufbauknopf arbeitet auf diesem Stand.
        /// </summary>
        private System.Func<Task<GebaeudeAnsichtDaten>> HuelleAusDateiWirt =>
            DateiNeuLesen != null && QuelleVon(_projektZeile) != null
                ? HuelleAusDatei : null;

        /// <summary>
        /// Returns null when there is no row or no read delegate, when reading throws, when the
        /// delegate returns null, or when the result has no view; only a result with a view is kept
        /// as _huellenStand for HuelleAufbau.
        /// </summary>
        private async Task<GebaeudeAnsichtDaten> HuelleAusDatei()
        {
            // Captured before the await, so the row that was read stays the target even if
            // _projektZeile changes during the read.
            var zeile = _projektZeile;
            if (zeile == null || DateiNeuLesen == null) return null;
            GebaeudeNeulesestand stand;
            // The exception filter lets OutOfMemoryException propagate; every other exception
            // becomes a warning and yields null.
            try { stand = await DateiNeuLesen(zeile); }
            catch (Exception ex) when (ex is not OutOfMemoryException)
            {
                Melden(ex.Message, WarnStufe.Warnung);
                StateHasChanged();
                return null;
            }
            if (stand == null) return null;
            if (stand.Ansicht == null)
            {
                // Ein gelesener Bestand ohne Ansicht wird gemeldet; der alte Bestand bleibt.
                Melden(stand.Hinweis, WarnStufe.Warnung);
                StateHasChanged();
                return null;
            }
            // Stored only on success, so a failed read leaves the previous envelope state in
            // place.
            _huellenStand = stand;
            return stand.Ansicht;
        }

        /// <summary>Der Aufbauknopf geht nur bei einem Quellendatensatz auf — sonst null.</summary>
        private System.Func<Aufbauzuordnungsauftrag, Task<GebaeudeAnsichtDaten>> HuelleAufbauWirt =>
            DateiNeuLesen != null && QuelleVon(_projektZeile) != null
                ? HuelleAufbau : null;

        /// <summary>
        /// Works synchronously on _huellenStand and wraps the result in a completed task; if
        /// _huellenStand is null, both views are null and the result is null.
        /// </summary>
        private Task<GebaeudeAnsichtDaten> HuelleAufbau(Aufbauzuordnungsauftrag auftrag)
        {
            // Ansicht vor dem Zuordnen merken: nur eine neue Ansicht wird zurückgegeben.
            var vorher = _huellenStand?.Ansicht;
            AufbauZuordnenIn(_huellenStand, auftrag);
            StateHasChanged();
            var nachher = _huellenStand?.Ansicht;
            // Reference comparison: if AufbauZuordnenIn left the same view object in place, null
            // signals that there is no new view; only a replaced object is returned.
            return Task.FromResult(ReferenceEquals(vorher, nachher) ? null : nachher);
        }

        /// <summary>
        /// Returns null for a missing row, a missing Importquelle delegate or a row without a
        /// project copy; otherwise it returns the cached or freshly fetched source for the row's
        /// IdZ.
        /// </summary>
        private GebaeudeImportquelleAngabe QuelleVon(GebaeudeProjektZeile z)
        {
            if (z == null || Importquelle == null || !z.HatProjektkopie) return null;
            if (!_quellen.TryGetValue(z.IdZ, out var q))
            {
                q = Importquelle(z);
                _quellen[z.IdZ] = q;
            }
            return q;
        }

        /// <summary>
        /// Re-reads the row that is selected in the project list.
        /// </summary>
        private async Task BeiNeuLesen()
        {
            await NeuLesenFuer(_gewaehlt);
        }

        /// <summary>
        /// The _neulesenLaeuft flag blocks overlapping reads; it is reset in finally, so an
        /// exception from DateiNeuLesen still propagates without leaving the flag stuck.
        /// </summary>
        private async Task NeuLesenFuer(GebaeudeProjektZeile z)
        {
            if (z == null || DateiNeuLesen == null || _neulesenLaeuft) return;
            // Source and row are recorded before the await, so they describe the read in progress.
            _neulesenQuelle = QuelleVon(z);
            _neulesenZeile = z;
            _neulesenLaeuft = true;
            GebaeudeNeulesestand stand;
            try { stand = await DateiNeuLesen(z); }
            finally { _neulesenLaeuft = false; }
            // A null result leaves the overview closed state and the previous stand unchanged.
            if (stand == null) return;
            // Nur bei einer neuen Ansicht das Geschoss zurücksetzen.
            if (!ReferenceEquals(stand.Ansicht, _neulesenStand?.Ansicht))
            {
                _neulesenGeschoss = null;
            }
            _neulesenStand = stand;
            // The floor-plan hint belongs to the previous stand and is cleared before the overview
            // opens.
            _neulesenGrundrissHinweis = null;
            _neulesenOffen = true;
        }

        /// <summary>
        /// Grundriss für das sichtbare Geschoss der offenen Übersicht nachtragen; der Hinweis des Nachtrags
        /// wird angezeigt.
        /// </summary>
        private async Task BeiGrundrissNachtragen()
        {
            var nachtragen = _neulesenStand?.GrundrissNachtragen;
            if (nachtragen == null || _neulesenGrundrissLaeuft) return;
            _neulesenGrundrissLaeuft = true;
            try
            {
                _neulesenGrundrissHinweis = await nachtragen();
            }
            finally { _neulesenGrundrissLaeuft = false; }
        }

        /// <summary>
        /// Clears the overview state, but _neulesenZeile and _neulesenQuelle keep the values from
        /// the last read.
        /// </summary>
        private void NeuLesenSchliessen()
        {
            _neulesenOffen = false;
            _neulesenStand = null;
            _neulesenGeschoss = null;
            _neulesenGrundrissHinweis = null;
            _neulesenBaustoffe = null;
        }

        /// <summary>
        /// Sicherung vor dem Öffnen eines Unterfensters: die Zeile braucht eine Projektkopie.
        /// </summary>
        private bool VorherSpeichern(GebaeudeProjektZeile zeile, string sperre)
        {
            // Ohne Speicherweg entfällt die Sicherung; die Sperre wird als Hinweis gemeldet.
            if (ListeSpeichern == null) { Melden(sperre, WarnStufe.Hinweis); return false; }
            // The single row is handled as a list; errors are shown at the project side, not at
            // the catalog.
            if (!KopienAnlegen(new[] { zeile }, false)) return false;
            // Checked again because the save fallback in KopienAnlegen can succeed without this
            // row gaining a copy.
            if (zeile.HatProjektkopie) return true;
            Melden(MeldungProjektkopieFehlt, WarnStufe.Warnung);
            return false;
        }

        /// <summary>
        /// Für jede Projektzeile ohne Kopie die Projektkopie anlegen; ohne <see cref="ZeileAnlegen"/> wird die
        /// Liste gespeichert.
        /// </summary>
        private bool KopienAnlegen(IReadOnlyList<GebaeudeProjektZeile> zeilen, bool amKatalog)
        {
            if (zeilen.All(z => z.HatProjektkopie)) return true;
            if (ZeileAnlegen == null) return StillSpeichern(amKatalog);
            foreach (var z in zeilen.Where(z => !z.HatProjektkopie))
            {
                // A null answer from ZeileAnlegen counts as success; any non-empty text is an
                // error that stops the loop, and rows created before it keep their copies.
                string fehler = Katalogladung.Schreiben(() => ZeileAnlegen(z) ?? "", TitelText, g => g);
                if (fehler.Length > 0) { Melden(fehler, WarnStufe.Warnung, amKatalog); return false; }
            }
            // The selected project row is chosen again so its details reflect the new copy, but
            // only while no catalog row is selected.
            if (_gewaehlt != null && _katalogzeile == null) ProjektzeileWaehlen(_gewaehlt, true);
            return true;
        }

        /// <summary>Änderungen der Liste speichern.</summary>
        private bool StillSpeichern(bool amKatalog)
        {
            if (ListeSpeichern == null) return false;
            string fehler = Katalogladung.Schreiben(() => ListeSpeichern() ?? "", TitelText, g => g);
            if (fehler.Length > 0) { Melden(fehler, WarnStufe.Warnung, amKatalog); return false; }
            // The change set is cleared only after a successful save, so a failed save keeps the
            // marks.
            _geaenderteZeilen.Clear();
            if (_gewaehlt != null && _katalogzeile == null) ProjektzeileWaehlen(_gewaehlt, true);
            return true;
        }

        /// <summary>
        /// Each call overwrites the previous message; amKatalog picks which side of the dialog
        /// shows it, and a null text becomes empty.
        /// </summary>
        private void Melden(string text, WarnStufe stufe, bool amKatalog = false)
        {
            _meldung = text ?? "";
            _meldungStufe = stufe;
            _meldungAmKatalog = amKatalog;
        }

        /// <summary>Sichtbare Löschsperre: die gelesene, sonst die des Assistenten.</summary>
        private string LoeschsperreAnzeige => _loeschsperre.Length > 0 ? _loeschsperre : AssistentLoeschsperre(_katalogzeile);

        /// <summary>
        /// Gives a lock only when no ListeSpeichern is set. For example, a catalog record with Id 7
        /// is locked while a project row with IdKatalog 7 has no project copy.
        /// </summary>
        private string AssistentLoeschsperre(Katalogfilterzeile k)
        {
            if (ListeSpeichern != null || k == null) return "";
            int satz = k.Id;
            return Zeilen.Any(z => !z.HatProjektkopie && z.IdKatalog == satz) ? SperreLoeschenAssistent : "";
        }

        /// <summary>
        /// A missing delegate, a null answer or no selected catalog row all give an empty lock.
        /// </summary>
        private void LoeschsperreLesen()
        {
            _loeschsperre = _katalogzeile != null
                ? KatalogLoeschsperre?.Invoke(_katalogzeile.Bezeichner) ?? ""
                : "";
        }

        /// <summary>
        /// With OK and a save path, a failed save returns before Geschlossen, so the dialog stays
        /// open. OK without ListeSpeichern closes without saving. Cancel raises Abgebrochen first
        /// and then Geschlossen with false.
        /// </summary>
        private Task BeiErgebnis(bool ok)
        {
            // OK speichert die Liste: erst dann gehen aus dem Projekt entfernte Gebäude samt Zonen
            // aus der Datenbank; scheitert es, bleibt der Dialog mit der Meldung offen.
            if (ok && ListeSpeichern != null && !StillSpeichern(false)) return Task.CompletedTask;
            if (!ok) Abgebrochen?.Invoke();
            return Geschlossen.InvokeAsync(ok);
        }

        private Task Abbrechen() => BeiErgebnis(false);

        /// <summary>
        /// Escape bricht den Dialog ab, solange kein Unterfenster und keine Rückfrage offen ist.
        /// </summary>
        private Task BeiTaste(KeyboardEventArgs e)
        {
            // Bei offener Schlossfrage bleibt der Dialog offen.
            if (e.Key == "Escape" && _katalogschloss?.FrageOffen == true) return Task.CompletedTask;
            // Escape cancels only when every sub-window state listed here is closed or null and no
            // question is open; any single open one makes the key do nothing.
            return e.Key == "Escape" && _katalogGaben == null
                && _importGaben == null && _wohnflaecheGaben == null && _bedarfGaben == null && !_gebaeudetypOffen
                && !_loeschfrage && !_ausProjektFrage
                && _projektGaben == null && _exportGaben == null && _simulationsliste == null && _rueckweg == null && !_neulesenOffen
                && !((_zweispalten?.SatzUeberlagerungOffen == true) || _ausrichtungFrage != null)
                ? Abbrechen() : Task.CompletedTask;
        }

        private sealed partial record Satzmerker(
            GebaeudeProjektZeile Zeile,
            double Wohnflaeche,
            string Einheit,
            double Jahresnutzungsgrad,
            bool DezentralWarmwasser,
            string Rechenweg,
            bool WarGeaendert,
            double? Planoberseite);
    }
}
