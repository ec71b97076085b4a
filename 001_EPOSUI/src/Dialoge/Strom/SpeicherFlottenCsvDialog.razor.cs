/*
 * Lets the user map the columns of a CSV file that has already been loaded, then imports it as
 * either yearly fleet data or forecast snapshots, depending on Prognosen. On the first parameter
 * set, the working options come either from the passed options or from a default derived from the
 * file content, and a preview is read. Changing the CSV format (separator, decimal mark, encoding,
 * header, skipped rows) re-reads the preview. All other mapping changes only clear the last error.
 * The form is built by hand with RenderTreeBuilder. The AI registration drives the same setters
 * through KiSetzen. On Übernehmen, the file is parsed and the result goes to the callback for the
 * current mode, and any failure is shown as a banner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using SpeicherEngine;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Strom
{
    /// <summary>
    /// Zuordnung und Vorschau einer `.csv`-Datei für den Import der Flottenzeitreihen: einmal der
    /// Jahresdaten und einmal der Prognosen je Projektjahr. Zugeordnet werden die Spalten für Last,
    /// PV, BHKW, Bezug und die Preise, je mit ihrer Einheit, wobei optionale Spalten wegfallen
    /// können; dazu bei den Prognosen die Spalten der Prognose-ID, des Bekannt-seit-Zeitpunkts und
    /// der Entscheidung.
    ///
    /// Die Datei liegt bereits an (<see cref="Datei"/>); der Dialog liest den Inhalt nicht selbst.
    /// Die Zeitbasis ist das gemeinsame Teil der CSV-Importe (<see cref="SpeicherZeitreihenOptionen"/>).
    /// </summary>
    public class SpeicherFlottenCsvDialog : ComponentBase, IDisposable
    {
        /// <summary>Die bereits vom Teiler aufgelöste Datei</summary>
        [Parameter, EditorRequired]
        public SpeicherImportDatei Datei { get; set; } = new SpeicherImportDatei();

        /// <summary>Der Status: Jahresdaten und Prognosen haben eine eigene Spaltenzuordnung</summary>
        [Parameter]
        public bool Prognosen { get; set; }

        /// <summary>
        /// Die von der Aufrufstelle mitgegebene bisherige Zuordnung zu genau dieser Datei. Fehlt sie,
        /// kommt nur die aus der `.csv` hergeleitete Voreinstellung.
        /// </summary>
        [Parameter]
        public SpeicherFlottenCsvOptionen Optionen { get; set; }

        /// <summary>
        /// Die Übernahme der Jahresdaten: die Projektjahre mit einer Kopie der Zuordnung. Fehlt der
        /// Aufruf, ist die Übernahme nicht zu bedienen.
        /// </summary>
        [Parameter]
        public Func<List<FlottenProjektjahr>, SpeicherFlottenCsvOptionen, Task> JahresdatenUebernommen { get; set; }

        /// <summary>
        /// Die Übernahme der Prognosen: die Snapshots mit einer Kopie der Zuordnung. Fehlt der
        /// Aufruf, ist die Übernahme nicht zu bedienen.
        /// </summary>
        [Parameter]
        public Func<List<FlottenPrognoseSnapshot>, SpeicherFlottenCsvOptionen, Task> PrognosenUebernommen { get; set; }

        /// <summary>Der Abbruch: Dialog zu, die Datei wird nicht importiert.</summary>
        [Parameter]
        public EventCallback Geschlossen { get; set; }

        /// <summary>Die Texte des Dialogs</summary>
        [Parameter]
        public SpeicherFlottenCsvTexte Texte { get; set; } = new SpeicherFlottenCsvTexte();

        /// <summary>Die Texte des Dialogs, vorbelegt aus den Ressourcen.</summary>
        public sealed class SpeicherFlottenCsvTexte
        {
            /// <summary>Der Titel in der Prognose-Wahl</summary>
            public string PrognosenTitel { get; set; } = Resource.FLOTTE_CSV_TITEL_PROGNOSEN;
            /// <summary>Der Titel in der Jahres-Wahl</summary>
            public string JahresdatenTitel { get; set; } = Resource.FLOTTE_CSV_TITEL_JAHRE;
            /// <summary>Die Herleitung unter dem Titel</summary>
            public string Hinweis { get; set; } = Resource.FLOTTE_CSV_HINWEIS;
            /// <summary>Der CSV-Aufbau</summary>
            public string CsvFormat { get; set; } = Resource.FLOTTE_CSV_FORMAT;
            /// <summary>
            /// Labels for the five CSV format controls drawn by CsvFormatInhalt, in the same order
            /// they appear there.
            /// </summary>
            public string Trennzeichen { get; set; } = Resource.FLOTTE_CSV_TRENNZEICHEN;
            public string Dezimaltrenner { get; set; } = Resource.FLOTTE_CSV_DEZIMALTRENNER;
            public string Kodierung { get; set; } = Resource.FLOTTE_CSV_KODIERUNG;
            public string Kopfzeile { get; set; } = Resource.FLOTTE_CSV_KOPFZEILE;
            public string Ueberspringen { get; set; } = Resource.FLOTTE_CSV_UEBERSPRINGEN;
            /// <summary>Die Zeitangabe und ihre Format-Vokabel</summary>
            public string Zeit { get; set; } = Resource.FLOTTE_CSV_ZEIT;
            /// <summary>
            /// Zeitangabe labels the choice between one and two time columns. The labels that
            /// follow belong to fields of ZeitInhalt, where only the single-column or the
            /// two-column set is drawn at a time.
            /// </summary>
            public string Zeitangabe { get; set; } = Resource.FLOTTE_CSV_ZEITANGABE;
            public string Zeitstempelspalte { get; set; } = Resource.FLOTTE_CSV_ZEITSTEMPELSPALTE;
            public string Datumsspalte { get; set; } = Resource.FLOTTE_CSV_DATUMSSPALTE;
            public string Uhrzeitspalte { get; set; } = Resource.FLOTTE_CSV_UHRZEITSPALTE;
            public string Zeitstempelformat { get; set; } = Resource.FLOTTE_CSV_ZEITSTEMPELFORMAT;
            public string Datumsformat { get; set; } = Resource.FLOTTE_CSV_DATUMSFORMAT;
            public string Uhrzeitformat { get; set; } = Resource.FLOTTE_CSV_UHRZEITFORMAT;
            public string Zeitzone { get; set; } = Resource.FLOTTE_CSV_ZEITZONE;
            public string Intervalllage { get; set; } = Resource.FLOTTE_CSV_INTERVALLLAGE;
            /// <summary>Die Wertespalten mit Einheit und Preisen</summary>
            public string Wertspalten { get; set; } = Resource.FLOTTE_CSV_WERTSPALTEN;
            /// <summary>
            /// Labels for the value column choices. Last and Bezug offer only real columns, while
            /// Pv, Bhkw and the three price columns also offer the NichtVorhanden entry. The two
            /// unit labels head the unit choices.
            /// </summary>
            public string Last { get; set; } = Resource.FLOTTE_CSV_LAST;
            public string Pv { get; set; } = Resource.FLOTTE_CSV_PV;
            public string Bhkw { get; set; } = Resource.FLOTTE_CSV_BHKW;
            public string Bezug { get; set; } = Resource.FLOTTE_CSV_BEZUG;
            public string PvPreis { get; set; } = Resource.FLOTTE_CSV_PVPREIS;
            public string BhkwPreis { get; set; } = Resource.FLOTTE_CSV_BHKWPREIS;
            public string BatteriePreis { get; set; } = Resource.FLOTTE_CSV_BATTERIEPREIS;
            public string LeistungEinheit { get; set; } = Resource.FLOTTE_CSV_LEISTUNGSEINHEIT;
            public string PreisEinheit { get; set; } = Resource.FLOTTE_CSV_PREISEINHEIT;
            /// <summary>Die Prognose-Spalten der Prognose-Wahl</summary>
            public string Prognosezuordnung { get; set; } = Resource.FLOTTE_CSV_PROGNOSEZUORDNUNG;
            /// <summary>
            /// The three prognosis column labels are only drawn in forecast mode. NichtVorhanden is
            /// the display text for the value -1 in OptionaleSpalten. Vorschau is used both as the
            /// preview heading and as its aria-label.
            /// </summary>
            public string SnapshotId { get; set; } = Resource.FLOTTE_CSV_SNAPSHOT_ID;
            public string BekanntSeit { get; set; } = Resource.FLOTTE_CSV_BEKANNT_SEIT;
            public string Entscheidung { get; set; } = Resource.FLOTTE_CSV_ENTSCHEIDUNG;
            public string NichtVorhanden { get; set; } = Resource.FLOTTE_CSV_NICHT_VORHANDEN;
            public string Vorschau { get; set; } = Resource.FLOTTE_CSV_VORSCHAU;
            public string Abbrechen { get; set; } = Resource.FLOTTE_CSV_ABBRECHEN;
            public string Uebernehmen { get; set; } = Resource.FLOTTE_CSV_UEBERNEHMEN;
        }

        /// <summary>Die bearbeiteten Optionen</summary>
        private SpeicherFlottenCsvOptionen _optionen = new SpeicherFlottenCsvOptionen();

        /// <summary>Die letzte Vorschau</summary>
        private SpeicherZeitreihenVorschau _vorschau;

        /// <summary>Ob der Zeitstempel in zwei Spalten getrennt ist (sonst eine Spalte)</summary>
        private bool _getrennteZeit;

        /// <summary>Die letzte Fehlermeldung</summary>
        private string _fehler = "";

        /// <summary>Der Titel der Wahl, je nach Status</summary>
        private string Titel => Prognosen ? Texte.PrognosenTitel : Texte.JahresdatenTitel;

        /// <summary>Ob die Zuordnung aus der vorbelegten Auflösung aufgebaut ist</summary>
        private bool _initialisiert;

        /// <summary>Die Anmeldung der Maske bei der KI</summary>
        private EPOS.UI.Dienste.KiMaskenanmeldung _kiMaske;

        /// <summary>Die Sicht der KI auf die Masken-Einstellungen</summary>
        private SpeicherFlottenCsvKiSicht _kiSicht;

        /// <summary>
        /// Runs once, before the first OnParametersSet. The view receives getters rather than
        /// values, so it always reads the current _optionen, even after OnParametersSet replaces
        /// that object.
        /// </summary>
        protected override void OnInitialized()
        {
            // KiSetzen and KiWahl are handed over, so the AI writes and lists choices through the
            // same paths as the form.
            _kiSicht = new SpeicherFlottenCsvKiSicht(() => _optionen, () => _getrennteZeit, () => Prognosen, KiSetzen, KiWahl);
            // The registration is kept so that Dispose can remove it again. Its hooks re-render
            // via InvokeAsync, report the current error text as the check result, and delegate the
            // lock reason to the view, returning null while no view exists.
            _kiMaske = KiMaskenanmeldung.Fuer<SpeicherFlottenCsvKiSicht>("SpeicherFlottenCsv", () => _kiSicht, KiHaken());
        }

        /// <summary>Die Haken der Maske für die KI</summary>
        private KiMaskenhaken KiHaken() => new KiMaskenhaken
        {
            Auffrischen = () => InvokeAsync(StateHasChanged),
            Pruefen = () => _fehler,
            Sperrgrund = feld => _kiSicht?.Sperrgrund(feld),
        };

        /// <summary>Die Auswahleinträge eines Felds für die KI</summary>
        private IReadOnlyList<KiWahleintrag> KiWahl(string feld)
        {
            // Returns the same entry lists the form draws, so AI values and UI values agree. The
            // five optional columns include -1 for "not present". Any other field name falls
            // through to the real columns, including Last, Bezug, the time columns and the
            // snapshot columns.
            IReadOnlyList<(int Wert, string Anzeige)> werte = feld switch
            {
                nameof(SpeicherFlottenCsvKiSicht.Trennzeichen) => Trennzeichen,
                nameof(SpeicherFlottenCsvKiSicht.Dezimaltrenner) => Dezimaltrenner,
                nameof(SpeicherFlottenCsvKiSicht.Kodierung) => Kodierungen,
                nameof(SpeicherFlottenCsvKiSicht.Zeitangabe) => Zeitarten,
                nameof(SpeicherFlottenCsvKiSicht.Intervall) => Konventionen,
                nameof(SpeicherFlottenCsvKiSicht.LeistungEinheit) => LeistungEinheiten,
                nameof(SpeicherFlottenCsvKiSicht.PreisEinheit) => PreisEinheiten,
                nameof(SpeicherFlottenCsvKiSicht.BhkwPreis) or nameof(SpeicherFlottenCsvKiSicht.Pv)
                    or nameof(SpeicherFlottenCsvKiSicht.Bhkw) or nameof(SpeicherFlottenCsvKiSicht.PvPreis) or nameof(SpeicherFlottenCsvKiSicht.BatteriePreis) => OptionaleSpalten,
                _ => Pflichtspalten,
            };
            // Turns the tuples into AI entries, with Wert as the value and Anzeige as the display
            // text.
            return KiMaskenanmeldung.Eintraege(werte, z => z.Wert, z => z.Anzeige);
        }

        /// <summary>Ein von der KI gesetzter Feldwert</summary>
        private void KiSetzen(string feld, object wert)
        {
            // The as-cast yields null for anything that is not a boxed int. The setters then apply
            // their own defaults, for example column 0 for the timestamp or -1 ("not present") for
            // value columns.
            int? i = wert as int?;
            // Text fields receive an empty string when the value is not a string, including when
            // it is null.
            string t = wert as string ?? "";
            switch (feld)
            {
                case nameof(SpeicherFlottenCsvKiSicht.Trennzeichen): TrennzeichenSetzen(i); break;
                case nameof(SpeicherFlottenCsvKiSicht.Dezimaltrenner): DezimalSetzen(i); break;
                case nameof(SpeicherFlottenCsvKiSicht.Kodierung): KodierungSetzen(i); break;
                // Only a boxed bool true switches the header on. Null, false or a string such as
                // "true" all turn it off.
                case nameof(SpeicherFlottenCsvKiSicht.Kopfzeile): KopfzeileSetzen(wert is true); break;
                case nameof(SpeicherFlottenCsvKiSicht.ZeilenUeberspringen): UeberspringenSetzen(i); break;
                case nameof(SpeicherFlottenCsvKiSicht.Zeitangabe): ZeitartSetzen(i); break;
                case nameof(SpeicherFlottenCsvKiSicht.Zeitstempelspalte): ZeitstempelSpalteSetzen(i); break;
                case nameof(SpeicherFlottenCsvKiSicht.Datumsspalte): DatumSpalteSetzen(i); break;
                case nameof(SpeicherFlottenCsvKiSicht.Uhrzeitspalte): UhrzeitSpalteSetzen(i); break;
                case nameof(SpeicherFlottenCsvKiSicht.Zeitstempelformat): ZeitstempelFormatSetzen(t); break;
                case nameof(SpeicherFlottenCsvKiSicht.Datumsformat): DatumFormatSetzen(t); break;
                case nameof(SpeicherFlottenCsvKiSicht.Uhrzeitformat): UhrzeitFormatSetzen(t); break;
                case nameof(SpeicherFlottenCsvKiSicht.Zeitzone): ZeitzoneSetzen(t); break;
                case nameof(SpeicherFlottenCsvKiSicht.Intervall): KonventionSetzen(i); break;
                case nameof(SpeicherFlottenCsvKiSicht.LeistungEinheit): LeistungEinheitSetzen(i); break;
                case nameof(SpeicherFlottenCsvKiSicht.PreisEinheit): PreisEinheitSetzen(i); break;
                case nameof(SpeicherFlottenCsvKiSicht.Last): SpalteSetzen(x => _optionen.LastSpalte = x, i); break;
                case nameof(SpeicherFlottenCsvKiSicht.Pv): SpalteSetzen(x => _optionen.PvSpalte = x, i); break;
                case nameof(SpeicherFlottenCsvKiSicht.Bhkw): SpalteSetzen(x => _optionen.BhkwSpalte = x, i); break;
                case nameof(SpeicherFlottenCsvKiSicht.Bezug): SpalteSetzen(x => _optionen.BezugSpalte = x, i); break;
                case nameof(SpeicherFlottenCsvKiSicht.PvPreis): SpalteSetzen(x => _optionen.PvPreisSpalte = x, i); break;
                case nameof(SpeicherFlottenCsvKiSicht.BhkwPreis): SpalteSetzen(x => _optionen.BhkwPreisSpalte = x, i); break;
                case nameof(SpeicherFlottenCsvKiSicht.BatteriePreis): SpalteSetzen(x => _optionen.BatteriePreisSpalte = x, i); break;
                case nameof(SpeicherFlottenCsvKiSicht.SnapshotId): SpalteSetzen(x => _optionen.SnapshotIdSpalte = x, i); break;
                case nameof(SpeicherFlottenCsvKiSicht.BekanntSeit): SpalteSetzen(x => _optionen.BekanntSeitSpalte = x, i); break;
                case nameof(SpeicherFlottenCsvKiSicht.Entscheidung): SpalteSetzen(x => _optionen.EntscheidungSpalte = x, i); break;
                // An unknown field name throws, so a view field without a matching case fails
                // loudly instead of being silently dropped.
                default: throw new InvalidOperationException(feld);
            }
            // Changes from the form arrive as EventCallbacks, which re-render the component
            // automatically. This path is called directly, so it has to request the render itself,
            // and InvokeAsync moves that request onto the renderer's dispatcher.
            InvokeAsync(StateHasChanged);
        }

        // Beim ersten Setzen die mitgegebene bisherige Zuordnung übernehmen;
        // ohne sie die Voreinstellung aus der Datei
        protected override void OnParametersSet()
        {
            // OnParametersSet runs again every time the parent re-renders. Without this guard, the
            // user's edits would be overwritten by Optionen or by a fresh default.
            if (_initialisiert)
            {
                return;
            }
            // The flag is set before the try, so a failed initialisation is not retried on the
            // next parameter set.
            _initialisiert = true;
            try
            {
                // The default receives the raw file content and the mode, so the derived mapping
                // can differ between yearly and forecast import.
                _optionen = Optionen is null
                    ? SpeicherFlottenCsvImport.Vorbelegung(Datei.Inhalt, Prognosen)
                    : SpeicherAuslegungKopie.Von(Optionen);
                // A negative timestamp column means date and time come from two columns. For
                // example, ZeitstempelSpalte -1 gives _getrennteZeit true, which matches what
                // ZeitartSetzen writes for the two-column mode.
                _getrennteZeit = _optionen.Zeitbasis.ZeitstempelSpalte < 0;
                // The preview is read immediately, so the column choices and the Übernehmen button
                // reflect the file on the first render. VorschauLesen catches its own errors, so
                // this outer catch mainly covers failures while building the options.
                VorschauLesen();
            }
            catch (Exception ex)
            {
                // After a failure, the dialog stays open with the message shown and without a
                // preview, which keeps Übernehmen disabled.
                _fehler = ex.Message;
                _vorschau = null;
            }
        }

        /// <summary>
        /// Sequence numbers are fixed literals per source position, so Blazor's diff can match
        /// elements between renders. Inside the loops, every iteration reuses the same numbers. The
        /// order is: file name line, hint, form, optional error banner, optional preview table,
        /// then the buttons.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-dialog");
            builder.AddAttribute(2, "role", "dialog");
            builder.AddAttribute(3, "aria-modal", "true");
            builder.OpenComponent<Herleitungszeile>(4);
            builder.AddComponentParameter(5, "Text", Datei.Dateiname);
            builder.CloseComponent();
            builder.OpenElement(6, "p");
            builder.AddAttribute(7, "class", "epos-herleitung");
            builder.AddContent(8, Texte.Hinweis);
            builder.CloseElement();

            builder.OpenComponent<Formularraster>(9);
            // The form grid receives its content as a fragment drawn by FormularInhalt, which adds
            // the groups in turn.
            builder.AddAttribute(10, "KindInhalt", new RenderFragment(FormularInhalt));
            builder.CloseComponent();

            // The banner appears whenever _fehler is non-empty. A successful preview read or any
            // mapping change clears it again.
            if (!string.IsNullOrEmpty(_fehler))
            {
                builder.OpenComponent<Warnbanner>(11);
                builder.AddComponentParameter(12, "Stufe", WarnStufe.Fehler);
                builder.AddComponentParameter(13, "Text", _fehler);
                builder.CloseComponent();
            }

            // The preview table only exists while the last read succeeded.
            if (_vorschau is not null)
            {
                builder.OpenElement(14, "section");
                builder.AddAttribute(15, "aria-label", Texte.Vorschau);
                builder.OpenComponent<Gruppenkopf>(16);
                builder.AddComponentParameter(17, "Titel", Texte.Vorschau);
                builder.CloseComponent();
                builder.OpenElement(18, "div");
                builder.AddAttribute(19, "class", "epos-raster-huelle");
                builder.OpenElement(20, "table");
                builder.AddAttribute(21, "class", "epos-tabelle");
                builder.OpenElement(22, "thead");
                builder.OpenElement(23, "tr");
                // The header has Spaltenzahl cells, labelled from one upwards, so column index 0
                // shows as "Spalte 1".
                for (int spalte = 0; spalte < _vorschau.Spaltenzahl; spalte++)
                {
                    builder.OpenElement(24, "th");
                    builder.AddContent(25, "Spalte ");
                    builder.AddContent(26, spalte + 1);
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.OpenElement(27, "tbody");
                // Each row is drawn with exactly the cells it holds. Rows are not padded or cut to
                // match the header's column count.
                foreach (string[] zeile in _vorschau.Zeilen)
                {
                    builder.OpenElement(28, "tr");
                    foreach (string zelle in zeile)
                    {
                        builder.OpenElement(29, "td");
                        builder.AddContent(30, zelle);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(31, "div");
            builder.AddAttribute(32, "class", "epos-leiste");
            builder.OpenElement(33, "button");
            builder.AddAttribute(34, "type", "button");
            builder.AddAttribute(35, "class", "epos-knopf");
            // Cancel only forwards to Geschlossen. Nothing is imported and no state is reset here.
            builder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Geschlossen));
            builder.AddContent(37, Texte.Abbrechen);
            builder.CloseElement();
            builder.OpenElement(38, "button");
            builder.AddAttribute(39, "type", "button");
            builder.AddAttribute(40, "class", "epos-knopf epos-knopf--primaer");
            // The button is disabled only while there is no preview. An error left over from a
            // mapping change does not disable it.
            builder.AddAttribute(41, "disabled", _vorschau is null);
            // Wrapping Uebernehmen as a Func<Task> lets the EventCallback await it and re-render
            // afterwards, so an error set during import becomes visible.
            builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(Uebernehmen)));
            builder.AddContent(43, Texte.Uebernehmen);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>Die Gruppen des Formulars</summary>
        private void FormularInhalt(RenderTreeBuilder builder)
        {
            // Groups use region sequences 0 to 3. The prognosis group is only added in forecast
            // mode.
            GruppeZeichnen(builder, 0, Texte.CsvFormat, CsvFormatInhalt);
            GruppeZeichnen(builder, 1, Texte.Zeit, ZeitInhalt);
            GruppeZeichnen(builder, 2, Texte.Wertspalten, WertspaltenInhalt);
            if (Prognosen)
            {
                GruppeZeichnen(builder, 3, Texte.Prognosezuordnung, PrognosezuordnungInhalt);
            }
        }

        /// <summary>Der CSV-Aufbau: Trennzeichen, Dezimaltrenner, Kodierung, Kopfzeile, zu überspringende Zeilen</summary>
        private void CsvFormatInhalt(RenderTreeBuilder builder)
        {
            // The encoding enum's integer value is used as the selected entry, and KodierungSetzen
            // casts the choice back. Entries 0 and 1 therefore line up with enum values 0 and 1.
            AuswahlfeldZeichnen(builder, 0, Texte.Trennzeichen, Trennzeichen, TrennzeichenIndex, TrennzeichenSetzen);
            AuswahlfeldZeichnen(builder, 1, Texte.Dezimaltrenner, Dezimaltrenner, DezimalIndex, DezimalSetzen);
            AuswahlfeldZeichnen(builder, 2, Texte.Kodierung, Kodierungen, (int)_optionen.Zeitbasis.Encoding, KodierungSetzen);
            builder.OpenComponent<Schalter>(3);
            builder.AddComponentParameter(4, "Bezeichnung", Texte.Kopfzeile);
            builder.AddComponentParameter(5, "Wert", _optionen.Zeitbasis.Kopfzeile);
            builder.AddComponentParameter(6, "WertChanged", EventCallback.Factory.Create<bool>(this, KopfzeileSetzen));
            builder.CloseComponent();
            builder.OpenComponent<Ganzzahlfeld>(7);
            builder.AddComponentParameter(8, "Bezeichnung", Texte.Ueberspringen);
            builder.AddComponentParameter(9, "Wert", _optionen.Zeitbasis.ZuUeberspringendeZeilen);
            // Min 0 limits the input. UeberspringenSetzen ignores an empty (null) value, keeping
            // the previous count, but still re-reads the preview.
            builder.AddComponentParameter(10, "Min", 0);
            builder.AddComponentParameter(11, "WertChanged", EventCallback.Factory.Create<int?>(this, UeberspringenSetzen));
            builder.CloseComponent();
        }

        /// <summary>Die Zeitangabe: eine oder zwei Spalten, ihre Formate, Zeitzone und Intervalllage</summary>
        private void ZeitInhalt(RenderTreeBuilder builder)
        {
            // Index 1 means separate date and time columns. The two field sets use different
            // sequence numbers (1–2 versus 3–6), so switching modes replaces the fields instead of
            // reusing them.
            AuswahlfeldZeichnen(builder, 0, Texte.Zeitangabe, Zeitarten, _getrennteZeit ? 1 : 0, ZeitartSetzen);
            if (!_getrennteZeit)
            {
                AuswahlfeldZeichnen(builder, 1, Texte.Zeitstempelspalte, Pflichtspalten, _optionen.Zeitbasis.ZeitstempelSpalte, ZeitstempelSpalteSetzen);
                TextfeldZeichnen(builder, 2, Texte.Zeitstempelformat, _optionen.Zeitbasis.ZeitstempelFormat, ZeitstempelFormatSetzen);
            }
            else
            {
                AuswahlfeldZeichnen(builder, 3, Texte.Datumsspalte, Pflichtspalten, _optionen.Zeitbasis.DatumSpalte, DatumSpalteSetzen);
                AuswahlfeldZeichnen(builder, 4, Texte.Uhrzeitspalte, Pflichtspalten, _optionen.Zeitbasis.UhrzeitSpalte, UhrzeitSpalteSetzen);
                TextfeldZeichnen(builder, 5, Texte.Datumsformat, _optionen.Zeitbasis.DatumFormat, DatumFormatSetzen);
                TextfeldZeichnen(builder, 6, Texte.Uhrzeitformat, _optionen.Zeitbasis.UhrzeitFormat, UhrzeitFormatSetzen);
            }
            // Time zone and interval position are shown in both modes.
            TextfeldZeichnen(builder, 7, Texte.Zeitzone, _optionen.Zeitbasis.ZeitzoneId, ZeitzoneSetzen);
            AuswahlfeldZeichnen(builder, 8, Texte.Intervalllage, Konventionen, KonventionIndex, KonventionSetzen);
        }

        /// <summary>Die Wertespalten mit Einheiten</summary>
        private void WertspaltenInhalt(RenderTreeBuilder builder)
        {
            // Each lambda binds SpalteSetzen to the property it writes. Last and Bezug choose only
            // from real columns, while the others can also pick -1.
            AuswahlfeldZeichnen(builder, 0, Texte.Last, Pflichtspalten, _optionen.LastSpalte, v => SpalteSetzen(x => _optionen.LastSpalte = x, v));
            AuswahlfeldZeichnen(builder, 1, Texte.Pv, OptionaleSpalten, _optionen.PvSpalte, v => SpalteSetzen(x => _optionen.PvSpalte = x, v));
            AuswahlfeldZeichnen(builder, 2, Texte.Bhkw, OptionaleSpalten, _optionen.BhkwSpalte, v => SpalteSetzen(x => _optionen.BhkwSpalte = x, v));
            AuswahlfeldZeichnen(builder, 3, Texte.Bezug, Pflichtspalten, _optionen.BezugSpalte, v => SpalteSetzen(x => _optionen.BezugSpalte = x, v));
            AuswahlfeldZeichnen(builder, 4, Texte.PvPreis, OptionaleSpalten, _optionen.PvPreisSpalte, v => SpalteSetzen(x => _optionen.PvPreisSpalte = x, v));
            AuswahlfeldZeichnen(builder, 5, Texte.BhkwPreis, OptionaleSpalten, _optionen.BhkwPreisSpalte, v => SpalteSetzen(x => _optionen.BhkwPreisSpalte = x, v));
            AuswahlfeldZeichnen(builder, 6, Texte.BatteriePreis, OptionaleSpalten, _optionen.BatteriePreisSpalte, v => SpalteSetzen(x => _optionen.BatteriePreisSpalte = x, v));
            // Units are passed as their enum integers. Power units use values 0 to 2 and price
            // units 3 to 5, which is why PreisEinheitSetzen falls back to 3.
            AuswahlfeldZeichnen(builder, 7, Texte.LeistungEinheit, LeistungEinheiten, (int)_optionen.LeistungEinheit, LeistungEinheitSetzen);
            AuswahlfeldZeichnen(builder, 8, Texte.PreisEinheit, PreisEinheiten, (int)_optionen.PreisEinheit, PreisEinheitSetzen);
        }

        /// <summary>Die Prognose-Spalten</summary>
        private void PrognosezuordnungInhalt(RenderTreeBuilder builder)
        {
            // In forecast mode, all three prognosis columns choose only from real columns, with no
            // "not present" entry.
            AuswahlfeldZeichnen(builder, 0, Texte.SnapshotId, Pflichtspalten, _optionen.SnapshotIdSpalte, v => SpalteSetzen(x => _optionen.SnapshotIdSpalte = x, v));
            AuswahlfeldZeichnen(builder, 1, Texte.BekanntSeit, Pflichtspalten, _optionen.BekanntSeitSpalte, v => SpalteSetzen(x => _optionen.BekanntSeitSpalte = x, v));
            AuswahlfeldZeichnen(builder, 2, Texte.Entscheidung, Pflichtspalten, _optionen.EntscheidungSpalte, v => SpalteSetzen(x => _optionen.EntscheidungSpalte = x, v));
        }

        /// <summary>Eine Formulargruppe mit Titel und Inhalt</summary>
        private static void GruppeZeichnen(RenderTreeBuilder builder, int sequenz, string titel, RenderFragment inhalt)
        {
            // The region gives each group its own sequence space, so the inner numbers 0 to 2 can
            // repeat across groups.
            builder.OpenRegion(sequenz);
            builder.OpenComponent<Formulargruppe>(0);
            builder.AddComponentParameter(1, "Titel", titel);
            builder.AddAttribute(2, "KindInhalt", inhalt);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>Ein Auswahlfeld mit Einträgen, Auswahl und Änderung</summary>
        private void AuswahlfeldZeichnen(RenderTreeBuilder builder, int sequenz, string bezeichnung,
            IReadOnlyList<(int Wert, string Anzeige)> eintraege, int? auswahl, Action<int?> setzen)
        {
            // As with groups, the region lets every field restart its inner sequence at 0, so the
            // caller's numbers only need to be unique within one fragment.
            builder.OpenRegion(sequenz);
            builder.OpenComponent<Auswahlfeld>(0);
            builder.AddComponentParameter(1, "Bezeichnung", bezeichnung);
            builder.AddComponentParameter(2, "Eintraege", eintraege);
            builder.AddComponentParameter(3, "Auswahl", auswahl);
            // The callback receiver is this dialog, so every selection change re-renders it.
            builder.AddComponentParameter(4, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, setzen));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>Ein Textfeld mit Wert und Änderung</summary>
        private void TextfeldZeichnen(RenderTreeBuilder builder, int sequenz, string bezeichnung, string wert, Action<string> setzen)
        {
            builder.OpenRegion(sequenz);
            builder.OpenComponent<Textfeld>(0);
            builder.AddComponentParameter(1, "Bezeichnung", bezeichnung);
            builder.AddComponentParameter(2, "Wert", wert);
            // A new text value is stored as typed. There is no validation here, so a bad format
            // only shows up when the file is read.
            builder.AddComponentParameter(3, "WertChanged", EventCallback.Factory.Create<string>(this, setzen));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>Das Format wurde geändert</summary>
        private void FormatGeaendert() => VorschauLesen();

        /// <summary>Die Vorschau neu lesen; ein Misserfolg wird dem Nutzer gemeldet</summary>
        private void VorschauLesen()
        {
            try
            {
                // The preview uses only the time basis and the raw content. Value columns and
                // units do not affect it.
                _vorschau = SpeicherZeitreihenImport.Vorschau(Datei.Inhalt, _optionen.Zeitbasis);
                _fehler = "";
            }
            catch (Exception ex)
            {
                // Clearing the preview on failure disables Übernehmen and makes the column lists
                // fall back to two entries.
                _vorschau = null;
                _fehler = ex.Message;
            }
        }

        private void TrennzeichenSetzen(int? v)
        {
            // Index 1 maps to comma and 2 to tab. Any other value, including 0 and null, maps to
            // semicolon. TrennzeichenIndex is the reverse mapping.
            _optionen.Zeitbasis.Trennzeichen = v switch { 1 => ',', 2 => '\t', _ => ';' };
            FormatGeaendert();
        }

        private void DezimalSetzen(int? v)
        {
            // Index 1 means a dot. Everything else, including null, means a comma.
            _optionen.Zeitbasis.Dezimaltrenner = v == 1 ? '.' : ',';
            FormatGeaendert();
        }

        private void KodierungSetzen(int? v)
        {
            // Null falls back to 0, the first encoding entry.
            _optionen.Zeitbasis.Encoding = (SpeicherZeitreihenEncoding)(v ?? 0);
            FormatGeaendert();
        }

        private void KopfzeileSetzen(bool v)
        {
            _optionen.Zeitbasis.Kopfzeile = v;
            FormatGeaendert();
        }

        private void UeberspringenSetzen(int? v)
        {
            // An empty field leaves the previous count unchanged instead of resetting it to 0.
            if (v is { } anzahl)
            {
                _optionen.Zeitbasis.ZuUeberspringendeZeilen = anzahl;
            }
            FormatGeaendert();
        }

        private void ZeitartSetzen(int? v)
        {
            // Switching mode discards the previous time columns. Two-column mode sets timestamp
            // -1, date 0 and time 1. Single-column mode sets timestamp 0 and both date and time to
            // -1. This only clears the error and does not re-read the preview.
            _getrennteZeit = v == 1;
            if (_getrennteZeit)
            {
                _optionen.Zeitbasis.ZeitstempelSpalte = -1;
                _optionen.Zeitbasis.DatumSpalte = 0;
                _optionen.Zeitbasis.UhrzeitSpalte = 1;
            }
            else
            {
                _optionen.Zeitbasis.ZeitstempelSpalte = 0;
                _optionen.Zeitbasis.DatumSpalte = -1;
                _optionen.Zeitbasis.UhrzeitSpalte = -1;
            }
            EingabeGeaendert();
        }

        private void ZeitstempelSpalteSetzen(int? v)
        {
            // Null falls back to column 0.
            _optionen.Zeitbasis.ZeitstempelSpalte = v ?? 0;
            EingabeGeaendert();
        }

        private void DatumSpalteSetzen(int? v)
        {
            _optionen.Zeitbasis.DatumSpalte = v ?? 0;
            EingabeGeaendert();
        }

        private void UhrzeitSpalteSetzen(int? v)
        {
            // Null falls back to column 1, the same time column that ZeitartSetzen assigns.
            _optionen.Zeitbasis.UhrzeitSpalte = v ?? 1;
            EingabeGeaendert();
        }

        private void ZeitstempelFormatSetzen(string v)
        {
            // Format strings are stored as typed. Whether they parse only becomes clear when the
            // file is read in Uebernehmen.
            _optionen.Zeitbasis.ZeitstempelFormat = v;
            EingabeGeaendert();
        }

        private void DatumFormatSetzen(string v)
        {
            _optionen.Zeitbasis.DatumFormat = v;
            EingabeGeaendert();
        }

        private void UhrzeitFormatSetzen(string v)
        {
            _optionen.Zeitbasis.UhrzeitFormat = v;
            EingabeGeaendert();
        }

        private void ZeitzoneSetzen(string v)
        {
            // The zone ID is stored as typed. Any error surfaces during the import.
            _optionen.Zeitbasis.ZeitzoneId = v;
            EingabeGeaendert();
        }

        private void KonventionSetzen(int? v)
        {
            // Index 1 means the interval end. Everything else, including null, means the interval
            // start. KonventionIndex is the reverse mapping.
            _optionen.Zeitbasis.Konvention = v == 1 ? IntervallKonvention.Ende : IntervallKonvention.Anfang;
            EingabeGeaendert();
        }

        private void LeistungEinheitSetzen(int? v)
        {
            // Null falls back to 0, the first power unit entry (kW).
            _optionen.LeistungEinheit = (SpeicherZeitreihenEinheit)(v ?? 0);
            EingabeGeaendert();
        }

        private void PreisEinheitSetzen(int? v)
        {
            // Null falls back to 3, the first price unit entry (€/kWh), because price units start
            // at 3 rather than 0.
            _optionen.PreisEinheit = (SpeicherZeitreihenEinheit)(v ?? 3);
            EingabeGeaendert();
        }

        /// <summary>Eine Spalte: -1 ist »nicht vorhanden«</summary>
        private void SpalteSetzen(Action<int> setzen, int? v)
        {
            // Null is stored as -1, meaning "not present". This also applies to the required
            // columns, even though their lists contain no -1 entry.
            setzen(v ?? -1);
            EingabeGeaendert();
        }

        /// <summary>Die Zuordnung wurde geändert — die letzte Fehlermeldung verfällt.</summary>
        private void EingabeGeaendert() => _fehler = "";

        private async Task Uebernehmen()
        {
            try
            {
                // The mode decides which reader and which callback are used. A missing callback
                // throws into the catch below, so its message appears in the banner.
                if (Prognosen)
                {
                    if (PrognosenUebernommen is null)
                    {
                        throw new InvalidOperationException("Die Übernahme der Prognosen ist nicht verfügbar.");
                    }
                    // Parsing receives the whole file object and the full mapping, not only the
                    // time basis used by the preview. Awaiting the callback means its failures
                    // also end up in _fehler.
                    await PrognosenUebernommen(SpeicherFlottenCsvImport.PrognosenLesen(Datei, _optionen), SpeicherAuslegungKopie.Von(_optionen));
                }
                else
                {
                    if (JahresdatenUebernommen is null)
                    {
                        throw new InvalidOperationException("Die Übernahme der Projektjahre ist nicht verfügbar.");
                    }
                    await JahresdatenUebernommen(SpeicherFlottenCsvImport.JahresdatenLesen(Datei, _optionen), SpeicherAuslegungKopie.Von(_optionen));
                }
                // After success only the error is cleared. The dialog does not close itself here,
                // so that is left to the callback.
                _fehler = "";
            }
            // Die Fehlermeldung des Lesens soll der Nutzer sehen
            catch (Exception ex)
            {
                // The preview stays as it was, so Übernehmen remains enabled and the user can
                // correct the mapping and try again.
                _fehler = ex.Message;
            }
        }

        /// <summary>Meldet die Maske bei der KI ab</summary>
        public void Dispose() => _kiMaske?.Dispose();

        /// <summary>Die Trennzeichen</summary>
        private static IReadOnlyList<(int Wert, string Anzeige)> Trennzeichen =>
        [
            (0, Resource.FLOTTE_CSV_SEP_SEMIKOLON), (1, Resource.FLOTTE_CSV_SEP_KOMMA), (2, Resource.FLOTTE_CSV_SEP_TABULATOR),
        ];

        /// <summary>Die Dezimaltrenner</summary>
        private static IReadOnlyList<(int Wert, string Anzeige)> Dezimaltrenner =>
        [
            (0, Resource.FLOTTE_CSV_DEZ_KOMMA), (1, Resource.FLOTTE_CSV_DEZ_PUNKT),
        ];

        /// <summary>Die Kodierungen</summary>
        private static readonly IReadOnlyList<(int Wert, string Anzeige)> Kodierungen =
        [
            (0, "UTF-8"), (1, "Windows-1252"),
        ];

        /// <summary>Die zwei Zeitarten</summary>
        private static IReadOnlyList<(int Wert, string Anzeige)> Zeitarten =>
        [
            (0, Resource.FLOTTE_CSV_ZEIT_EINE_SPALTE), (1, Resource.FLOTTE_CSV_ZEIT_GETRENNT),
        ];

        /// <summary>Die Intervalllagen als Auswahlindex</summary>
        private static IReadOnlyList<(int Wert, string Anzeige)> Konventionen =>
        [
            (0, Resource.FLOTTE_CSV_KONV_ANFANG),
            (1, Resource.FLOTTE_CSV_KONV_ENDE),
        ];

        /// <summary>Die Leistungs-Einheiten</summary>
        private static IReadOnlyList<(int Wert, string Anzeige)> LeistungEinheiten =>
        [
            (0, "kW"), (1, "MW"), (2, Resource.FLOTTE_CSV_LEISTUNG_KWH),
        ];

        /// <summary>Die Preis-Einheiten</summary>
        private static readonly IReadOnlyList<(int Wert, string Anzeige)> PreisEinheiten =
        [
            (3, "€/kWh"), (4, "ct/kWh"), (5, "€/MWh"),
        ];

        /// <summary>Die vorhandenen Spalten — immer erhältlich</summary>
        private IReadOnlyList<(int Wert, string Anzeige)> Pflichtspalten => Enumerable.Range(0, Math.Max(1, _vorschau?.Spaltenzahl ?? 2))
            .Select(i => (i, string.Format(System.Globalization.CultureInfo.CurrentCulture, Resource.FLOTTE_CSV_SPALTE, i + 1))).ToArray();

        /// <summary>Die Spalten zuzüglich -1 als »nicht vorhanden«</summary>
        private IReadOnlyList<(int Wert, string Anzeige)> OptionaleSpalten
            => [(-1, Texte.NichtVorhanden), ..Pflichtspalten];

        /// <summary>Das Spaltentrennzeichen als Index</summary>
        private int TrennzeichenIndex => _optionen.Zeitbasis.Trennzeichen switch { ';' => 0, ',' => 1, '\t' => 2, _ => 0 };

        /// <summary>Der Dezimaltrenner als Index</summary>
        private int DezimalIndex => _optionen.Zeitbasis.Dezimaltrenner == '.' ? 1 : 0;

        /// <summary>Die Intervalllage als Index</summary>
        private int KonventionIndex => _optionen.Zeitbasis.Konvention == IntervallKonvention.Ende ? 1 : 0;
    }
}
