/*
 * Handles the selection side of the building dialog. One record is current at a time: either a
 * project row from Zeilen or a row of the loaded catalog, and its values are copied into the
 * detail fields. Initialization does the following in order: read the filter state, subscribe to
 * project context changes, load the catalog, reconcile the project selection, then optionally run
 * the "KUEHLUNG" jump. Dispose removes the subscription. Adding copies marked catalog rows into
 * the project through caller-supplied delegates, and removing asks first when a target already has
 * zones. Each editor counts as open exactly while its argument dictionary is non-null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf
{
    public partial class GebaeudeDialog : ComponentBase, IDisposable
    {
        [Parameter] public Func<Zeichenmodell, string, Zeitraster, Task>? CsvSpeichern { get; set; }
        /// <summary>
        /// Creates the export helper once from CsvSpeichern and caches it in _csvNaht, so a later
        /// replacement of the parameter is not picked up. Without the delegate the property yields
        /// null despite its non-nullable type, so it should only be used while CsvSpeichern is set.
        /// </summary>
        private Bausteine.Ganglinienexport CsvNaht => CsvSpeichern is null
            ? null!
            : _csvNaht ??= new Bausteine.Ganglinienexport(CsvSpeichern, null);
        /// <summary>Die Katalogzeilen; ausbleibend kommt der Standardkatalog.</summary>
        [Parameter] public Func<IReadOnlyList<Katalogfilterzeile>>? Katalogzeilen { get; set; }
        /// <summary>Das Filterprofil; ausbleibend kommt das Gebäude-Profil.</summary>
        [Parameter] public Katalogfilterprofil? Katalogprofil { get; set; }
        /// <summary>Der Ausgangs-Filterstand; ausbleibend der gemerkte.</summary>
        [Parameter] public Katalogfilterstand? Filterstandvorgabe { get; set; }
        /// <summary>
        /// Receives a catalog Bezeichner in KatalogzeileWaehlen. A null result makes the details
        /// fall back to the catalog row's own columns.
        /// </summary>
        [Parameter] public Func<string, GebaeudeStammDetail?>? StammDetail { get; set; }
        /// <summary>
        /// Turns a catalog Bezeichner into a new project row in BeiHinzu. Without it, adding does
        /// nothing at all.
        /// </summary>
        [Parameter] public Func<string, GebaeudeProjektZeile?>? StammSatz { get; set; }
        [Parameter] public Func<string, bool>? KatalogLoeschen { get; set; }
        [Parameter] public Func<string, string>? KatalogLoeschsperre { get; set; }
        [Parameter] public Func<string, string>? KatalogLoeschhinweis { get; set; }
        [Parameter] public Func<string>? ListeSpeichern { get; set; }
        [Parameter] public Action? Geaendert { get; set; }
        [Parameter] public Func<string, IReadOnlyDictionary<string, object>?>? KatalogGaben { get; set; }
        [Parameter] public Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>? WohnflaecheGaben { get; set; }
        [Parameter] public Func<IReadOnlyDictionary<string, object>?>? GebaeudetypGaben { get; set; }
        [Parameter] public Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>? BedarfGaben { get; set; }
        [Parameter] public Func<GebaeudeProjektZeile, ModellpruefungWeg?>? ModellpruefungGaben { get; set; }
        [Parameter] public Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>? ProjektGaben { get; set; }
        [Parameter] public Action<GebaeudeProjektZeile>? ZeileAuffrischen { get; set; }
        [Parameter] public Func<GebaeudeImportweg?>? ImportGaben { get; set; }
        [Parameter] public Func<GebaeudeProjektZeile, GebaeudeImportquelleAngabe?>? Importquelle { get; set; }
        [Parameter] public Func<GebaeudeProjektZeile, Task<GebaeudeNeulesestand?>>? DateiNeuLesen { get; set; }
        [Parameter] public Func<GebaeudeProjektZeile, bool, IReadOnlyDictionary<string, object>?>? ExportGaben { get; set; }
        [Parameter] public Func<IReadOnlyDictionary<string, object>?>? BaustoffzuordnungenGaben { get; set; }
        [Parameter] public Func<GebaeudeProjektZeile, string?>? InDbVorschlag { get; set; }
        [Parameter] public Func<GebaeudeProjektZeile, string?, GebaeudeDbUebernahme?>? InDbUebernehmen { get; set; }
        [Parameter] public Func<GebaeudeProjektZeile, GebaeudeRueckwegVorschau?>? RueckwegVorschau { get; set; }
        [Parameter] public Func<GebaeudeProjektZeile, bool, string?, GebaeudeDbUebernahme?>? Rueckweg { get; set; }
        [Parameter] public Func<string, bool>? RueckwegNameBelegt { get; set; }
        /// <summary>
        /// Returns an error text for the new row. Null or empty counts as success in
        /// ProjektkopieAnlegen.
        /// </summary>
        [Parameter] public Func<GebaeudeProjektZeile, string?>? ZeileAnlegen { get; set; }
        [Parameter] public Action? Abgebrochen { get; set; }
        /// <summary>
        /// In wizard mode the jump in SprungAusfuehren is skipped entirely.
        /// </summary>
        [Parameter] public bool Wizard { get; set; }
        /// <summary>
        /// Supplies the IdZ remembered by GewaehltMerken; SprungAusfuehren uses it as its second
        /// preference.
        /// </summary>
        [Parameter] public Func<int?>? ZuletztGewaehlt { get; set; }
        [Parameter] public Action<int>? GewaehltMerken { get; set; }
        /// <summary>
        /// A null result for a row means no annual heat demand is known, and JahreswaermebedarfText
        /// shows the open text.
        /// </summary>
        [Parameter] public Func<GebaeudeProjektZeile, GebaeudeJahreswaermebedarf?>? Jahreswaermebedarf { get; set; }

        /// <summary>
        /// Picks one of three resource texts: the open text when no value exists, otherwise the
        /// project or value format. The format gets the MWh at one decimal and the date in short
        /// form, or a dash when there is no date. Example: 12.34 MWh under de-DE becomes "12,3".
        /// </summary>
        private string JahreswaermebedarfText(GebaeudeProjektZeile z)
        {
            CultureInfo k = CultureInfo.CurrentCulture;
            GebaeudeJahreswaermebedarf? j = Jahreswaermebedarf?.Invoke(z);
            return j is null
                ? MyResource.Resource.GEB_ZF_JWB_OFFEN
                : string.Format(k, j.Projektwert ? MyResource.Resource.GEB_ZF_JWB_PROJEKT : MyResource.Resource.GEB_ZF_JWB_WERT,
                    j.Mwh.ToString("N1", k), j.Zeitpunkt?.ToString("d", k) ?? "—");
        }

        /// <summary>Führt die Sprung-Anweisung "KUEHLUNG" aus: wählt ein passendes
        ///          Gebäude und öffnet dessen Projektdaten mit dem Sprungziel.</summary>
        private void SprungAusfuehren()
        {
            // The target must match "KUEHLUNG" exactly and case-sensitively; any other or empty
            // Sprungziel does nothing.
            if (Wizard || !string.Equals(Sprungziel, "KUEHLUNG", StringComparison.Ordinal)) return;
            if (Zeilen.Count == 0)
            {
                Melden(MyResource.Resource.GEB_SPRUNG_KEIN_GEBAEUDE, WarnStufe.Hinweis, false);
                return;
            }
            // Preference order: first row with active cooling and a project copy, then the row
            // with the remembered IdZ, then the current selection, then the first row. Example: if
            // no row is cooled and the remembered IdZ 7 exists, row 7 wins.
            GebaeudeProjektZeile? gekuehlt = Zeilen.FirstOrDefault(x => x.KuehlungAktiv && x.HatProjektkopie);
            int? zuletzt = ZuletztGewaehlt?.Invoke();
            GebaeudeProjektZeile? gemerkt = zuletzt is null ? null : Zeilen.FirstOrDefault(x => x.IdZ == zuletzt);
            GebaeudeProjektZeile gering = gekuehlt ?? gemerkt ?? _gewaehlt ?? Zeilen[0];
            // Reselects only on a real change; ProjektzeileWaehlen also reports the IdZ to
            // GewaehltMerken.
            if (!ReferenceEquals(_gewaehlt, gering)) ProjektzeileWaehlen(gering);
            if (ProjektGaben is null || !gering.HatProjektkopie) return;   // ohne Projektkopie keine Projektdaten
            IReadOnlyDictionary<string, object>? gaben = ProjektGaben(gering);
            if (gaben is null) return;
            // Copies the caller's dictionary so it stays untouched and adds the jump target.
            // Setting _projektGaben is what makes ProjekteditorOffen true.
            _projektGaben = new Dictionary<string, object>(gaben) { ["Sprungziel"] = Sprungziel };
            _projektZeile = gering;
        }

        [Parameter] public EventCallback<bool> Geschlossen { get; set; }
        [Parameter] public Func<string>? BedarfBefund { get; set; }
        /// <summary>Ob der Projekteditor offen ist.</summary>
        public bool ProjekteditorOffen => _projektGaben is not null;
        /// <summary>Ob die Simulationsliste offen ist.</summary>
        public bool SimulationslisteOffen => _simulationsliste is not null;
        /// <summary>
        /// Returns an empty list while the simulation list is closed, so readers never get null.
        /// </summary>
        public IReadOnlyList<GebaeudeSimulationseintrag> Simulationsliste => _simulationsliste ?? [];
        /// <summary>Ob der Export offen ist.</summary>
        public bool ExportOffen => _exportGaben is not null;
        /// <summary>Offene Nachfrage vor dem Entfernen von Projektsätzen mit Zonen.</summary>
        public bool AusProjektFrageOffen => _ausProjektFrage;
        /// <summary>Der Nachfragetext, je zu entfernendem Satz mit Zonen.</summary>
        public string AusProjektFrage => string.Join(" ",
            (_entfernziele.Count > 0 ? _entfernziele : ProjektZiele()).Where(z => z.Zonenzahl > 0)
                .Select(z => string.Format(CultureInfo.CurrentCulture, FrageAusProjekt, z.Name, z.Zonenzahl, z.Bauteilzahl)));
        public bool MeldungAmKatalog => _meldungAmKatalog;
        /// <summary>Der gewählte Projektsatz bzw. <c>null</c>.</summary>
        public GebaeudeProjektZeile? Gewaehlt => _gewaehlt;

        /// <summary>Die gewählte Katalogzeile.</summary>
        public Katalogfilterzeile? Katalogzeile => _katalogzeile;
        public IReadOnlyList<Katalogfilterzeile> Katalog => _katalog;
        public Katalogfilterstand Filterstand => _filterstand;
        /// <summary>Das Filterprofil: vom Aufrufer gesetzt, sonst das Gebäude-Profil.</summary>
        private Katalogfilterprofil Profil => Katalogprofil ?? (_vorgabeprofil
            ??= Katalogfilterprofil.FuerGebaeude(s => MyResource.Resource.ResourceManager.GetString(s) ?? s));
        public string? Meldung => _meldung;
        /// <summary>Ob der Katalogeditor offen ist.</summary>
        public bool KatalogeditorOffen => _katalogGaben is not null;
        /// <summary>Ob der Import-Dialog offen ist.</summary>
        public bool ImportOffen => _importGaben is not null;
        /// <summary>Ob gerade importiert wird.</summary>
        public bool ImportLaeuft => _importweg is not null;
        /// <summary>Ob der Wohnflächen-Editor offen ist.</summary>
        public bool WohnflaecheOffen => _wohnflaecheGaben is not null;
        /// <summary>Ob der Gebäudetyp-Editor offen ist.</summary>
        public bool GebaeudetypOffen => _gebaeudetypOffen;
        /// <summary>Ob der Bedarfs-Editor offen ist.</summary>
        public bool BedarfOffen => _bedarfGaben is not null;
        /// <summary>Der Text der Löschfrage.</summary>
        public string Loeschfrage =>
            (_loeschziele.Count > 1
                ? string.Format(MyResource.Resource.Culture, MyResource.Resource.AUSWAHL_FRAGE_LOESCHEN_N,
                    _loeschziele.Count, string.Join(", ", _loeschziele.Select(z => "„" + z.Bezeichner + "“")))
                : string.Format(MeldungLoeschfrage, _loeschziele.FirstOrDefault()?.Bezeichner ?? _katalogzeile?.Bezeichner ?? ""))
            + (_loeschhinweis.Length > 0 ? " " + _loeschhinweis : "")
            + (_loeschUebersprungen.Count > 0
                ? " " + string.Format(MyResource.Resource.Culture, MyResource.Resource.SATZBEARB_UEBERSPRUNGEN,
                    string.Join(", ", _loeschUebersprungen.Select(z => "„" + z.Bezeichner + "“")))
                : "");

        protected override void OnInitialized()
        {
            // The caller's starting state wins; otherwise the state registered under the profile
            // key is used.
            _filterstand = Filterstandvorgabe ?? Katalogfilterregister.Stand(Profil.Schluessel);
            _kontext = WindowsFormsApplication1.Dienste.Projekt;
            // Paired with the unsubscription in Dispose.
            if (_kontext is not null) _kontext.Gewechselt += BeiKontextwechsel;
            KatalogLaden();
            // Runs before the jump, so the fallback to _gewaehlt in SprungAusfuehren refers to a
            // row that is still in Zeilen.
            ProjektauswahlNachziehen();
            SprungAusfuehren();
            // Registers the KI view for the mask "Form_Gebaeude" and adds the entry source for the
            // field "np_luft_einheit".
            _kiMaske = KiMaskenanmeldung.Fuer<GebaeudeKiSicht>("Form_Gebaeude", KiSicht, KiHaken(),
                ("np_luft_einheit", () => KiNutzungsprofilfelder.Lufteinheiten));
        }

        /// <summary>
        /// Built once and cached. Every lambda reads the fields at call time, so it sees the
        /// current filter state and detail values rather than those at creation.
        /// </summary>
        private GebaeudeKiSicht KiSicht() => _kiSicht ??= new GebaeudeKiSicht
        {
            Nutzungsprofile = _raumnutzungKi,
            VerwendungLesen = () => _filterstand.Ausdruck("VERWENDUNG"),
            VerwendungSetzen = w => _filterstand.Setzen("VERWENDUNG", w),
            VerwendungEintraege = () => Spaltenwahl("VERWENDUNG"),
            FilterGebaeudeartLesen = () => _filterstand.Ausdruck("GEBAEUDEART"),
            FilterGebaeudeartSetzen = w => _filterstand.Setzen("GEBAEUDEART", w),
            GebaeudeartEintraege = () => Spaltenwahl("GEBAEUDEART"),
            FilterBaujahrLesen = () => _filterstand.Ausdruck("BAUALTERSKLASSE"),
            FilterBaujahrSetzen = w => _filterstand.Setzen("BAUALTERSKLASSE", w),
            BaujahrEintraege = () => Spaltenwahl("BAUALTERSKLASSE"),
            SucheLesen = () => _filterstand.Suche,
            SucheSetzen = muster => _filterstand.Suche = muster ?? "",
            NameLesen = () => _detailName,
            GebaeudeartLesen = () => _detailArt,
            BeschreibungLesen = () => _detailBeschreibung,
            WohnflaecheLesen = () => _detailWohnflaeche,
            AngabeartLesen = () => Flaechenangabe.Anzeige(_detailEinheit),
        };

        /// <summary>
        /// The refresh goes through InvokeAsync so StateHasChanged runs on the component's
        /// dispatcher, even when the KI side calls from elsewhere.
        /// </summary>
        private KiMaskenhaken KiHaken() => new()
        {
            Auffrischen = () => InvokeAsync(StateHasChanged),
        };

        public void Dispose()
        {
            _kiMaske?.Dispose();
            // Detaching the handler keeps the context from calling into a disposed dialog.
            if (_kontext is not null) _kontext.Gewechselt -= BeiKontextwechsel;
            _kontext = null;
        }

        protected override void OnParametersSet()
        {
            // Runs on every parameter update, so the selection keeps following the current row
            // list.
            Filtertexte.SpalteWahl = SpalteWahl;
            ProjektauswahlNachziehen();
        }

        /// <summary>Zieht die Auswahl der aktuellen Zeilenliste nach.</summary>
        private void ProjektauswahlNachziehen()
        {
            // Keeps the current project selection when the same object is still listed. A row with
            // the same IdZ counts as the same record and is reselected, which refreshes the
            // details from the new object. Otherwise the selection is dropped.
            if (_gewaehlt is not null)
            {
                foreach (GebaeudeProjektZeile ziel in Zeilen)
                    if (ReferenceEquals(ziel, _gewaehlt))
                        return;                                    // noch da
                foreach (GebaeudeProjektZeile ziel in Zeilen)
                    if (ziel.IdZ == _gewaehlt.IdZ)
                    {
                        ProjektzeileWaehlen(ziel);
                        return;
                    }
                _gewaehlt = null;
            }
            // A selected catalog row is left alone; only with nothing selected is the first
            // project row chosen.
            if (_katalogzeile is not null) return;
            // Passes merken false so an automatic choice is not reported to GewaehltMerken as the
            // user's own.
            if (Zeilen.Count > 0) ProjektzeileWaehlen(Zeilen[0], false);
        }

        /// <summary>
        /// Matches by instance or by IdZ, consistent with the reconciliation in
        /// ProjektauswahlNachziehen.
        /// </summary>
        private bool IstGewaehlt(GebaeudeProjektZeile z) =>
            _gewaehlt is not null && (ReferenceEquals(z, _gewaehlt) || z.IdZ == _gewaehlt.IdZ);

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Opens the record overlay deferred, only once the demand editor is closed and the
            // two-column component exists.
            if (_satzNachBlatt && _bedarfGaben is null && _zweispalten is not null)
            {
                // The flag is cleared before awaiting so a render during the await does not open
                // the overlay a second time.
                _satzNachBlatt = false;
                await _zweispalten.SatzUeberlagerungOeffnen();
                StateHasChanged();
            }
            // Focus is set only on the very first render.
            if (!firstRender || !_ersterAufbau) return;
            _ersterAufbau = false;
            await _wurzel.FocusAsync(preventScroll: true);
        }

        private void KatalogLaden()
        {
            // A load error is kept in _listeFehler instead of being thrown.
            _katalog = Katalogladung.Lesen(Katalogzeilen, TitelText, out _listeFehler);
            VerwendungStempeln();
            // Restores the previous catalog selection by key; if the key vanished, the key is
            // cleared too.
            _katalogzeile = Katalogsatz(_katalogGewaehlt);
            if (_katalogzeile is null) _katalogGewaehlt = "";
            LoeschsperreLesen();
        }

        /// <summary>
        /// Searches by key; an empty key or no match yields null, and with duplicate keys the first
        /// row wins.
        /// </summary>
        private Katalogfilterzeile? Katalogsatz(string schluessel)
        {
            if (string.IsNullOrEmpty(schluessel)) return null;
            foreach (var z in _katalog)
                if (z.Schluessel == schluessel) return z;
            return null;
        }

        /// <summary>Die nach Profil und Filterstand sichtbaren Katalogzeilen.</summary>
        private IReadOnlyList<Katalogfilterzeile> Sichtbar =>
            Katalogfilter.Anwenden(Profil, _katalog, _filterstand);

        /// <summary>Die Werte einer Spalte, sortiert; leere Werte und "–" fallen weg.</summary>
        private IReadOnlyList<KiKern.KiWahleintrag> Spaltenwahl(string spalte)
        {
            // The culture-aware sorted set drops duplicates and orders the entries. Example: "B",
            // "A", "B", "–", "" gives A, B.
            var sortiert = new SortedSet<string>(StringComparer.CurrentCulture);
            foreach (Katalogfilterzeile z in _katalog)
            {
                string wort = z.Text(spalte);
                if (!string.IsNullOrWhiteSpace(wort) && wort != "–") sortiert.Add(wort);
            }
            return KiMaskenanmeldung.Eintraege<string>(sortiert, w => w);
        }

        /// <summary>
        /// The selection methods always clear the other kind, and a project selection takes
        /// precedence should both be set.
        /// </summary>
        private Satzmarke SatzArt => _gewaehlt is not null ? Satzmarke.Projektsatz
            : _katalogzeile is not null ? Satzmarke.Katalogsatz
            : Satzmarke.Keiner;

        private string? SatzName => SatzArt == Satzmarke.Keiner ? null : _detailName;

        /// <summary>
        /// Clears any catalog selection and its delete lock, then fills the details from the row.
        /// </summary>
        private void ProjektzeileWaehlen(GebaeudeProjektZeile z, bool merken = true)
        {
            _gewaehlt = z;
            if (merken) GewaehltMerken?.Invoke(z.IdZ);
            _katalogzeile = null;
            _katalogGewaehlt = "";
            _loeschsperre = "";
            _detailName = z.Name; _detailArt = z.Art; _detailBeschreibung = z.Beschreibung;
            // F2 uses the current culture. Example: 85.5 becomes "85,50" under de-DE.
            _detailWohnflaeche = z.Wohnflaeche.ToString("F2");
            _detailEinheit = z.Einheit; _detailHges = Leitwert(z.HgesWK);
            _detailRechenweg = z.Rechenweg;
            // Only catalog details supply U-values, so they are emptied for project rows.
            _detailUWerte = "";
            _detailZonen = z.Zonenzahl;
        }

        /// <summary>
        /// Example: 1234.56 gives "1,234.6 W/K" under en-US, and null gives "—".
        /// </summary>
        private static string Leitwert(double? wk) =>
            wk is null ? "—" : wk.Value.ToString("N1", CultureInfo.CurrentCulture) + " W/K";

        private void KatalogzeileWaehlen(string schluessel)
        {
            // An unknown key leaves the whole selection unchanged.
            Katalogfilterzeile? ziel = Katalogsatz(schluessel ?? "");
            if (ziel is null) return;
            _katalogGewaehlt = ziel.Schluessel;
            _katalogzeile = ziel;
            _gewaehlt = null;
            LoeschsperreLesen();
            // A failing detail lookup is recorded in _satzFehler. Each missing detail then falls
            // back to a catalog column or to an empty value.
            GebaeudeStammDetail? d = Katalogladung.Satz(() => StammDetail?.Invoke(ziel.Bezeichner), ziel.Bezeichner, out _satzFehler);
            _detailName = d?.Name ?? ziel.Bezeichner;
            _detailArt = d?.Art ?? ziel.Text("GEBAEUDEART");
            _detailBeschreibung = d?.Beschreibung ?? "";
            _detailWohnflaeche = d?.Wohnflaeche ?? ziel.Text("FLAECHE");
            // Catalog rows always use this fixed area unit.
            _detailEinheit = "Wohnfläche [m²]";
            _detailHges = Leitwert(d?.HgesWK);
            _detailRechenweg = d?.Rechenweg ?? "";
            _detailUWerte = d?.UWerte ?? "";
            _detailZonen = d?.Zonenzahl ?? 0;
        }

        /// <summary>
        /// Adds the targeted catalog rows as project rows, keeping any rows added before a failure.
        /// </summary>
        private void BeiHinzu()
        {
            if (StammSatz is null) return;
            GebaeudeProjektZeile? neu = null;
            foreach (Katalogfilterzeile ziel in KatalogZiele())
            {
                string bezeichner = ziel.Bezeichner;
                string grund = "";
                GebaeudeProjektZeile? zeile = Katalogladung.Schreiben(
                    () => StammSatz(bezeichner), bezeichner, g => { grund = g; return null; });
                if (grund.Length > 0) { Melden(grund, WarnStufe.Warnung, true); break; }
                if (zeile is not null)
                {
                    // If the project copy fails, the loop stops and this row is not added.
                    if (!ProjektkopieAnlegen(zeile)) break;
                    Zeilen.Add(zeile);
                    neu = zeile;
                }
            }
            // With nothing added, selection, stamping and the change notice are all skipped.
            if (neu is null) return;
            KatalogKaestchenLeeren();
            ProjektzeileWaehlen(neu);
            VerwendungStempeln();
            Geaendert?.Invoke();
            // The message is cleared unless it is a warning marked as belonging to the catalog.
            if (!_meldungAmKatalog || _meldungStufe != WarnStufe.Warnung) _meldung = "";
        }

        /// <summary>Legt die Projektkopie eines neuen Satzes an; bei einem Fehler
        ///          wird gemeldet und <c>false</c> zurückgegeben.</summary>
        private bool ProjektkopieAnlegen(GebaeudeProjektZeile neu)
        {
            // Nothing to do without the delegate or when the row already has its copy.
            if (ZeileAnlegen is null || neu.HatProjektkopie) return true;
            // A null delegate result becomes "", meaning success; the handler passes the error
            // reason through as the result.
            string grund = Katalogladung.Schreiben(
                () => ZeileAnlegen(neu) ?? "", TitelText, g => g);
            if (grund.Length == 0) return true;
            Melden(grund, WarnStufe.Warnung, true);
            return false;
        }

        private void BeiEntfernen()
        {
            // Targets are the marked project rows, or else the selected one.
            _entfernziele = ProjektZiele();
            if (_entfernziele.Count == 0) return;
            // Nachgefragt wird nur, wenn ein Satz schon Zonen hat.
            if (_entfernziele.Any(z => z.Zonenzahl > 0)) { _ausProjektFrage = true; return; }
            Entfernen();
        }

        /// <summary>
        /// Only an explicit true removes rows; false or a dismissed question (null) discards the
        /// pending targets.
        /// </summary>
        private void AusProjektBeantwortet(bool? antwort)
        {
            _ausProjektFrage = false;
            if (antwort == true) Entfernen();
            else _entfernziele = [];
        }

        private void Entfernen()
        {
            // Takes the targets and clears the field first, so the question text falls back to the
            // live targets and a repeated call finds nothing to remove.
            List<GebaeudeProjektZeile> ziele = _entfernziele;
            _entfernziele = [];
            if (ziele.Count == 0) return;
            foreach (GebaeudeProjektZeile z in ziele) Zeilen.Remove(z);
            // Clears the marks, since they may name rows that no longer exist.
            _projektWahl.Setzen([]);
            _gewaehlt = null;
            // Selects the first remaining row without remembering it; with an empty project,
            // selects the first visible catalog row instead.
            if (Zeilen.Count > 0) ProjektzeileWaehlen(Zeilen[0], merken: false);
            else
            {
                IReadOnlyList<Katalogfilterzeile> sicht = Sichtbar;
                if (sicht.Count > 0) KatalogzeileWaehlen(sicht[0].Schluessel);
            }
            VerwendungStempeln();
            Geaendert?.Invoke();
            _meldung = "";
        }

        public Bausteine.Bereichswahl ProjektWahl => _projektWahl;
        public Bausteine.Bereichswahl KatalogWahl => _katalogWahl;
        public Bausteine.Zweispaltenauswahl? Zweispalten => _zweispalten;

        /// <summary>Der Schlüssel einer Projektzeile: ihre IdZ.</summary>
        private static string Projektschluessel(GebaeudeProjektZeile z) =>
            z.IdZ.ToString(System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// Keys are IdZ values in invariant form. Example: 42 becomes "42".
        /// </summary>
        private IReadOnlyList<string> ProjektSchluessel() =>
            Zeilen.Select(Projektschluessel).ToList();

        /// <summary>Die Schlüssel der angezeigten Katalogzeilen.</summary>
        private IReadOnlyList<string> KatalogSichtbar() =>
            (_katalogliste?.Angezeigt ?? _katalog).Select(z => z.Schluessel).ToList();

        /// <summary>Die markierten Projektzeilen, sonst die gewählte.</summary>
        private List<GebaeudeProjektZeile> ProjektZiele()
        {
            // Maps the marked keys back to rows, and keys without a current row are dropped.
            // Example: marks "3" and "9" with only IdZ 3 present give one row.
            if (_projektWahl.Anzahl > 0)
                return _projektWahl.Gewaehlte.Select(s => Zeilen.FirstOrDefault(z => Projektschluessel(z) == s))
                    .OfType<GebaeudeProjektZeile>().ToList();
            // With nothing marked and nothing selected, the result is an empty list.
            return _gewaehlt is null ? [] : [_gewaehlt];
        }
    }
}
