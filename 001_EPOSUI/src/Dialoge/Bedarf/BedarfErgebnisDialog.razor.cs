/*
 * Renders the result of a demand calculation as a Blazor component, either as a standalone dialog
 * with header, key handling and an OK bar or, when a subclass reports Eingebettet, as an embedded
 * block without them. The parameter Daten supplies key figures, monthly views and an optional
 * chart source. OnInitialized derives the starting tab, table view, chart series and unit from it,
 * and after that the private fields change only through UI callbacks and, for standalone use, the
 * delegates of the KI view. Figures that carry a numeric value and a source unit are converted
 * into the chosen unit at render time, while all others show their raw text. Chart models are
 * requested from the chart source for each combination of series, grid and unit, and kept in a
 * dictionary until the source object changes.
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
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Ergebnisdialog der Bedarfsrechnung mit drei Reitern: Kennzahlen, monatliche Übersicht und Grafik.
    /// </summary>
    public class BedarfErgebnisDialog : Farbwahlwirt, IDisposable
    {
        /// <summary>
        /// Tab keys in display order. OnInitialized maps Daten.StartReiter onto this array, and
        /// Reiterblaetter uses the same three strings as the Schluessel of its sheets, so both
        /// places must stay in step.
        /// </summary>
        private static readonly string[] REITER = { "KENNZAHLEN", "MONATE", "GRAFIK" };

        /// <summary>
        /// Captured root div, focused once after the first render of a standalone dialog so that
        /// key presses reach BeiTaste.
        /// </summary>
        private ElementReference _wurzel;
        /// <summary>
        /// Makes sure the focus in OnAfterRenderAsync happens only once.
        /// </summary>
        private bool _ersterAufbau = true;
        /// <summary>
        /// Index into Daten.Sichten for the monthly table. It is not range-checked when set, so
        /// AktuelleTabellensicht returns null for an index outside the list.
        /// </summary>
        private int _sichtTabelle;
        /// <summary>
        /// Key of the active tab, taken from REITER in OnInitialized and then updated through the
        /// AktivChanged callback of Reiter.
        /// </summary>
        private string _reiter = "";

        /// <summary>Die in der Grafik eingeblendeten Sichten.</summary>
        private readonly SortedSet<int> _reihen = new();

        /// <summary>Zeitraster der Ganglinie.</summary>
        private Bedarfsraster _raster = Bedarfsraster.Jahr;

        /// <summary>Anzuzeigende Einheit. Voreingestellt auf MWh.</summary>
        private Energieeinheit _einheit = Energieeinheit.MWh;

        /// <summary>
        /// Chart source that the cached models in _bilder belong to; when Daten.Grafik is a
        /// different object, the cache is emptied.
        /// </summary>
        private Bedarfsgrafikquelle? _bildquelle;
        /// <summary>
        /// Export handler created on first access while CsvSpeichern is set, then reused.
        /// </summary>
        private Ganglinienexport? _exportnaht;
        /// <summary>
        /// Chart models keyed by Bildschluessel, compared ordinally.
        /// </summary>
        private readonly Dictionary<string, Zeichenmodell> _bilder = new(StringComparer.Ordinal);

        /// <summary>Die anzuzeigenden Ergebnisdaten.</summary>
        [Parameter] public BedarfErgebnisDaten Daten { get; set; } = new();

        /// <summary>Voreingestellte Einheit; darf <c>null</c> sein, dann gilt die Vorgabeeinheit.</summary>
        [Parameter] public Energieeinheit? Einheit { get; set; } = Energieeinheit.MWh;

        /// <summary>Überschrift des Dialogs.</summary>
        [Parameter] public string TitelText { get; set; } = "Simulation Ergebnisse";

        /// <summary>Titelzeile samt Schließknopf anzeigen.</summary>
        [Parameter] public bool TitelAnzeigen { get; set; } = true;

        /// <summary>Titel des Reiters mit den Kennzahlen.</summary>
        [Parameter] public string ReiterKennzahlen { get; set; } = "Wärmebedarf Ergebnisse";

        /// <summary>Titel des Reiters mit den Monatszahlen.</summary>
        [Parameter] public string ReiterMonate { get; set; } = "Übersicht monatlich";

        /// <summary>Titel des Reiters mit der Grafik.</summary>
        [Parameter] public string ReiterGrafik { get; set; } = "Grafik";

        /// <summary>Überschrift des Monatsblocks.</summary>
        [Parameter] public string GruppeMonate { get; set; } = "monatlicher Verlauf:";

        /// <summary>Einheit der Monatszahlen, wenn sie nicht umrechenbar vorliegen.</summary>
        [Parameter] public string EinheitMonat { get; set; } = "MWh";

        /// <summary>Bezeichnung des Auswahlfelds.</summary>
        [Parameter] public string LabelEinheit { get; set; } = "Einheit:";

        /// <summary>Platzhalter, wenn kein Diagramm vorliegt.</summary>
        [Parameter] public string PlatzhalterBild { get; set; } = "Kein Diagramm vorhanden";

        /// <summary>Beschriftung von OK.</summary>
        [Parameter] public string OkText { get; set; } = "OK";

        /// <summary>Überschrift der Leistungskennzahlen.</summary>
        [Parameter] public string GruppeLeistung { get; set; } = "Leistung";

        /// <summary>Überschrift der Energiekennzahlen.</summary>
        [Parameter] public string GruppeEnergie { get; set; } = "Energie";

        /// <summary>Beschriftung des Jahresrasters.</summary>
        [Parameter] public string RasterJahrText { get; set; } = "Jahr";

        /// <summary>Beschriftung des Monatsrasters.</summary>
        [Parameter] public string RasterMonatText { get; set; } = "Monat";

        /// <summary>Beschriftung des Wochenrasters.</summary>
        [Parameter] public string RasterWocheText { get; set; } = "Woche";

        /// <summary>Bezeichnung der Sichtwahl in der Grafik.</summary>
        [Parameter] public string GruppeReihenText { get; set; } = "Bedarfsart";

        /// <summary>Bezeichnung der Zeitraster-Schalter.</summary>
        [Parameter] public string GruppeRasterText { get; set; } = "Zeitraster";

        /// <summary>Die Monatsnamen der Tabelle in Kalenderfolge.</summary>
        [Parameter] public IReadOnlyList<string> Monatsnamen { get; set; } = new[]
        {
            "Januar:", "Februar:", "März:", "April:", "Mai:", "Juni:",
            "Juli:", "August:", "September:", "Oktober:", "November:", "Dezember:",
        };

        /// <summary>Text für leere Zellen.</summary>
        [Parameter] public string LeerText { get; set; } = "—";

        /// <summary>Hilfekennung des Infoknopfs.</summary>
        [Parameter] public string HilfeSchluessel { get; set; } = "Form_ErgProzesswaerme.btn_Help";

        /// <summary>Wird beim Schließen des Dialogs ausgelöst.</summary>
        [Parameter] public EventCallback<bool> Geschlossen { get; set; }

        /// <summary>Meldet eine geänderte Einheit; eingebettet unterbleibt die Meldung.</summary>
        [Parameter] public Action<Energieeinheit>? EinheitGewaehlt { get; set; }

        /// <summary>Speichert Zeitreihen als CSV; ohne Rückruf entfällt der Export.</summary>
        [Parameter] public Func<string, IReadOnlyList<ZeitreihenSpalte>, Task>? CsvSpeichern { get; set; }

        /// <summary>Ob der Dialog eingebettet dargestellt wird.</summary>
        protected virtual bool Eingebettet => false;

        /// <summary>Titel mit dem Zusatz, wenn er gesetzt ist.</summary>
        public string Titel =>
            string.IsNullOrEmpty(Daten.TitelZusatz) ? TitelText : $"{TitelText} - {Daten.TitelZusatz}";

        /// <summary>Schlüssel des angezeigten Reiters.</summary>
        public string Reiterblattschluessel => _reiter;

        /// <summary>Gezeigte Sicht der Tabelle.</summary>
        public int Tabellensicht => _sichtTabelle;

        /// <summary>Erste eingeblendete Sicht der Grafik.</summary>
        public int Grafiksicht => _reihen.Count > 0 ? _reihen.Min : 0;

        /// <summary>Alle eingeblendeten Sichten, aufsteigend.</summary>
        public IReadOnlyList<int> Grafikreihen => _reihen.ToList();

        /// <summary>Eingestelltes Zeitraster.</summary>
        public Bedarfsraster Raster => _raster;

        /// <summary>Die anzuzeigende Einheit.</summary>
        public Energieeinheit Anzeigeeinheit => _einheit;

        /// <summary>Die Leistungskennzahlen.</summary>
        public IReadOnlyList<ErgebnisKennzahl> Leistungen => Block(Kennzahlart.Leistung);

        /// <summary>Die Energiekennzahlen.</summary>
        public IReadOnlyList<ErgebnisKennzahl> Posten => Block(Kennzahlart.Energie);

        /// <summary>Die Summenkennzahlen.</summary>
        public IReadOnlyList<ErgebnisKennzahl> Summen => Block(Kennzahlart.Summe);

        /// <summary>
        /// Filters Daten.Kennzahlen by kind and keeps the input order. Each call builds a new list,
        /// so the three properties above rescan the figures on every access, and Kennzahlenblatt
        /// reads Leistungen several times per render.
        /// </summary>
        private List<ErgebnisKennzahl> Block(Kennzahlart art)
        {
            List<ErgebnisKennzahl> r = new();
            foreach (ErgebnisKennzahl k in Daten.Kennzahlen)
                if (k.Art == art) r.Add(k);
            return r;
        }

        /// <summary>Die Einheitenwahl erscheint, sobald irgendeine Zahl umrechenbar vorliegt.</summary>
        private bool EinheitWaehlbar =>
            Daten.Kennzahlen.Any(k => k.Energie != null && k.QuelleEinheit != null)
            || Daten.Sichten.Any(s => s.Zahlen != null && s.QuelleEinheit != null) ;

        /// <summary>
        /// Unit choices as (index, text) pairs in the order of Energieeinheit.Alle. The index is
        /// the id that EinheitWaehlen and EinheitIndex use.
        /// </summary>
        private IReadOnlyList<(int, string)> Einheitenwahl
        {
            get
            {
                List<(int, string)> e = new();
                for (int i = 0; i < Energieeinheit.Alle.Count; i++)
                    e.Add((i, Energieeinheit.Alle[i].Text));
                return e;
            }
        }

        /// <summary>
        /// Finds the position of _einheit in Energieeinheit.Alle by reference identity, not value
        /// equality. If the current unit is not in the list, 0 is returned.
        /// </summary>
        private int EinheitIndex
        {
            get
            {
                for (int i = 0; i < Energieeinheit.Alle.Count; i++)
                    if (ReferenceEquals(Energieeinheit.Alle[i], _einheit)) return i;
                return 0;
            }
        }

        /// <summary>
        /// Handles a unit chosen in the select box or through the KI view. A null id counts as 0,
        /// and an id outside Alle is ignored. Choosing the current unit again changes nothing and
        /// raises no callback. Example: if Alle holds three entries, id 3 returns early, while id 1
        /// stores Alle[1] and, when not embedded, passes it to EinheitGewaehlt.
        /// </summary>
        private void EinheitWaehlen(int? id)
        {
            int i = id ?? 0;
            if (i < 0 || i >= Energieeinheit.Alle.Count) return;
            Energieeinheit e = Energieeinheit.Alle[i];
            if (ReferenceEquals(e, _einheit)) return;
            _einheit = e;
            if (!Eingebettet) EinheitGewaehlt?.Invoke(e);
        }

        /// <summary>Einheit der Monatszahlen: die gewählte Einheit bei umrechenbaren Werten.</summary>
        private string MonatEinheit
        {
            get
            {
                // The chosen unit applies only when the current table view has both numbers and a
                // source unit, because only then does Monatswert convert. Otherwise, including
                // when no view is selected, the fixed EinheitMonat text is shown.
                Monatssicht? s = AktuelleTabellensicht;
                return s?.Zahlen == null || s.QuelleEinheit == null ? EinheitMonat : _einheit.Text;
            }
        }

        /// <summary>
        /// Null when _sichtTabelle is out of range, for example with an empty Sichten list or an
        /// index set by the KI view beyond its end.
        /// </summary>
        private Monatssicht? AktuelleTabellensicht =>
            _sichtTabelle >= 0 && _sichtTabelle < Daten.Sichten.Count ? Daten.Sichten[_sichtTabelle] : null;

        /// <summary>
        /// View choices as (index, Bezeichnung) pairs, used by the table option group and the KI
        /// view.
        /// </summary>
        private IReadOnlyList<(int, string)> Sichtwahl
        {
            get
            {
                List<(int, string)> s = new();
                for (int i = 0; i < Daten.Sichten.Count; i++)
                    s.Add((i, Daten.Sichten[i].Bezeichnung));
                return s;
            }
        }

        /// <summary>Reihenfolge: Jahr, Monat, Woche.</summary>
        private IEnumerable<(Bedarfsraster, string)> Rasterwahl =>
        [
            (Bedarfsraster.Jahr, RasterJahrText),
            (Bedarfsraster.Monat, RasterMonatText),
            (Bedarfsraster.Woche, RasterWocheText),
        ];

        /// <summary>
        /// Unit used for chart models and as part of the cache key; it is the same object as
        /// _einheit.
        /// </summary>
        private Energieeinheit Grafikeinheitwahl => _einheit;
        /// <summary>
        /// Cache key combining the shown series, the grid and the unit text. Example: series 0 and
        /// 2 with a grid whose numeric value is 1 and unit text MWh give "0,2|1|MWh". Because
        /// SortedSet enumerates in ascending order, the same selection always yields the same key.
        /// </summary>
        private string Bildschluessel =>
            string.Join(",", _reihen) + "|" + ((int)_raster) + "|" + Grafikeinheitwahl.Text;

        /// <summary>
        /// Das Bild der aktuellen Auswahl; je Kombination gerechnet und behalten.
        /// </summary>
        private Zeichenmodell? Grafikmodell
        {
            get
            {
                // Returns null when there is no chart source or it offers no model function.
                Bedarfsgrafikquelle? q = Daten.Grafik;
                if (q?.Modell == null) return null;
                // The comparison is by reference, so a new Grafik object clears every cached model
                // even if its content is equal. This keeps models from an older source from being
                // shown.
                if (!ReferenceEquals(q, _bildquelle)) { _bildquelle = q; _bilder.Clear(); }
                string s = Bildschluessel;
                if (_bilder.TryGetValue(s, out Zeichenmodell? m)) return m;
                // Computed only on a cache miss. ToList hands the source a new list, so later
                // toggles of _reihen do not alter what it received.
                Zeichenmodell mm = q.Modell(_reihen.ToList(), _raster, Grafikeinheitwahl);
                _bilder[s] = mm;
                return mm;
            }
        }

        /// <summary>
        /// Element id built from the grid name in lower case, giving each grid its own id.
        /// </summary>
        private string Grafikkennung => "bedarf-grafik-" + _raster.ToString().ToLowerInvariant();

        /// <summary>Leistung beim Jahresraster, sonst Energie.</summary>
        private string Grafikeinheit => _raster == Bedarfsraster.Jahr ? _einheit.Leistungstext : _einheit.Text;

        /// <summary>
        /// Uses the chart source's Titel function when present. If that function is absent or
        /// returns null, the name of the first shown view is used.
        /// </summary>
        private string Grafiktitel =>
            Daten.Grafik?.Titel?.Invoke(_reihen.ToList(), _raster) ?? Bildtext;

        /// <summary>Export der gezeigten Grafik als CSV; ohne <see cref="CsvSpeichern"/> keiner.</summary>
        private Ganglinienexport? Exportnaht =>
            CsvSpeichern == null
                ? null
                : _exportnaht ??= new Ganglinienexport(
                    (Zeichenmodell m, string t) => CsvSpeichern(t, ZeitreihenCsv.AusModell(m)));

        /// <summary>Der CSV-Export der Zeitreihen besteht nur bei einem feineren Raster als dem Jahr.</summary>
        private bool SummenCsvDa =>
            _raster != Bedarfsraster.Jahr && CsvSpeichern != null && Daten.Grafik?.Spalten != null;

        /// <summary>
        /// The chart receives a working export callback only while SummenCsvDa holds; otherwise it
        /// gets the default, empty EventCallback.
        /// </summary>
        private EventCallback SummenExport =>
            SummenCsvDa ? EventCallback.Factory.Create(this, SummenSpeichern) : default;

        /// <summary>
        /// Asks the chart source for columns of the current series, grid and unit, then passes them
        /// with the chart title to CsvSpeichern. If either callback is absent, it returns a
        /// completed task and does nothing.
        /// </summary>
        private Task SummenSpeichern()
        {
            if (CsvSpeichern == null || Daten.Grafik?.Spalten == null) return Task.CompletedTask;
            IReadOnlyList<ZeitreihenSpalte> z =
                Daten.Grafik.Spalten(_reihen.ToList(), _raster, _einheit);
            return CsvSpeichern(Grafiktitel, z);
        }

        /// <summary>
        /// Toggles one view in the chart. Numbers out of range are ignored, and the last remaining
        /// series cannot be removed, so this path never empties the set. Example: with {0} shown,
        /// clicking 0 keeps {0}, clicking 1 gives {0,1}, and clicking 0 after that gives {1}.
        /// </summary>
        private void ReiheUmschalten(int nr)
        {
            if (nr < 0 || nr >= Daten.Sichten.Count) return;
            if (_reihen.Contains(nr)) { if (_reihen.Count > 1) _reihen.Remove(nr); }
            else _reihen.Add(nr);
        }

        /// <summary>
        /// Sets the grid without checks; the buttons only offer the three values listed in
        /// Rasterwahl.
        /// </summary>
        private void RasterWaehlen(Bedarfsraster raster) => _raster = raster;

        /// <summary>
        /// Grid setter for the KI view. Without a chart source it throws with the same resource
        /// text that Sperrgrund reports. A null id means the grid with value 0, and an id that is
        /// not a defined Bedarfsraster throws ArgumentOutOfRangeException rather than being
        /// ignored.
        /// </summary>
        private void ZeitrasterSetzen(int? id)
        {
            if (Daten.Grafik == null)
                throw new InvalidOperationException(Resource.KI_BERG_ZEITSTUFE_NUR_GRAFIK);
            Bedarfsraster r = (Bedarfsraster)(id ?? 0);
            if (!Enum.IsDefined(r)) throw new ArgumentOutOfRangeException(nameof(id));
            RasterWaehlen(r);
        }

        /// <summary>Das Monatsschaubild der ersten eingeblendeten Sicht.</summary>
        private Zeichenmodell? Monatsmodell
        {
            get
            {
                // Uses the smallest shown series, which is 0 when the set is empty. An index
                // outside Sichten, including 0 with no views, yields null, and DiagrammSvg then
                // receives no model.
                int s = Grafiksicht;
                if (s < 0 || s >= Daten.Sichten.Count) return null;
                Monatssicht sicht = Daten.Sichten[s];
                // Bei gewählten kWh das eigene kWh-Bild, sofern vorhanden.
                return ReferenceEquals(_einheit, Energieeinheit.KWh) && sicht.ModellKWh != null
                    ? sicht.ModellKWh
                    : sicht.Modell;
            }
        }

        /// <summary>Überschrift des Bildes: die Bezeichnung der gerade gezeigten Sicht.</summary>
        private string Bildtext =>
            Grafiksicht >= 0 && Grafiksicht < Daten.Sichten.Count ? Daten.Sichten[Grafiksicht].Bezeichnung : "";

        /// <summary>
        /// Builds the outer markup by hand. A standalone dialog gets the header, unit choice, tabs
        /// and OK bar; embedded, only the unit choice and tabs remain. Sequence numbers are fixed
        /// per source position so that the Blazor diff can match frames across renders, so they
        /// must stay unique and constant when this method is edited.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", Eingebettet ? "epos-bedarfdetails" : "epos-dialog");
            // In Blazor a null string value omits the attribute, so only the standalone dialog is
            // focusable through tabindex -1.
            builder.AddAttribute(2, "tabindex", Eingebettet ? null : "-1");
            // The key handler is attached even when embedded; in that case BeiTaste returns at
            // once.
            builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
            builder.AddElementReferenceCapture(4, r => _wurzel = r);
            if (!Eingebettet)
            {
                builder.OpenElement(5, "div");
                // Without a title the header keeps the help button but gets a modifier class and
                // no close cross.
                builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
                if (TitelAnzeigen)
                {
                    builder.OpenElement(7, "h1");
                    builder.AddAttribute(8, "class", "epos-dialog-titel");
                    builder.AddContent(9, Titel);
                    builder.CloseElement();
                }
                builder.OpenComponent<InfoKnopf>(10);
                builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
                builder.CloseComponent();
                if (TitelAnzeigen)
                {
                    builder.OpenComponent<Schliesskreuz>(12);
                    builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, Schliessen));
                    builder.CloseComponent();
                }
                builder.CloseElement();
            }
            // The unit select box appears only when at least one figure or view can be converted.
            if (EinheitWaehlbar)
            {
                builder.OpenComponent<Auswahlfeld>(14);
                builder.AddComponentParameter(15, "Bezeichnung", LabelEinheit);
                builder.AddComponentParameter(16, "Eintraege", Einheitenwahl);
                // The current selection is passed as a position in Alle, and changes come back as
                // such a position.
                builder.AddComponentParameter(17, "Auswahl", (int?)EinheitIndex);
                builder.AddComponentParameter(18, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, EinheitWaehlen));
                builder.CloseComponent();
            }
            builder.OpenComponent<Reiter>(19);
            builder.AddComponentParameter(20, "Bezeichnung", TitelText);
            builder.AddComponentParameter(21, "Aktiv", _reiter);
            // Two-way binding of the active tab: the child reports the new key and the lambda
            // stores it.
            builder.AddComponentParameter(22, "AktivChanged", EventCallback.Factory.Create<string>(this, v => _reiter = v));
            // The three sheets are passed as a render fragment, so Reiter renders them inside its
            // own markup.
            builder.AddAttribute(23, "KindInhalt", (RenderFragment)Reiterblaetter);
            builder.CloseComponent();
            if (!Eingebettet)
            {
                // A single OK button with no cancel option; its result goes to BeiErgebnis.
                builder.OpenComponent<SpeichernLeiste>(161);
                builder.AddComponentParameter(162, "OkText", OkText);
                builder.AddComponentParameter(163, "MitAbbrechen", false);
                builder.AddComponentParameter(164, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Three sheets whose keys are the strings that _reiter holds from REITER, in the same
        /// order.
        /// </summary>
        private void Reiterblaetter(RenderTreeBuilder b)
        {
            b.OpenComponent<Reiterblatt>(24);
            b.AddComponentParameter(25, "Schluessel", "KENNZAHLEN");
            b.AddComponentParameter(26, "Titel", ReiterKennzahlen);
            b.AddAttribute(27, "KindInhalt", (RenderFragment)Kennzahlenblatt);
            b.CloseComponent();

            b.OpenComponent<Reiterblatt>(85);
            b.AddComponentParameter(86, "Schluessel", "MONATE");
            b.AddComponentParameter(87, "Titel", ReiterMonate);
            b.AddAttribute(88, "KindInhalt", (RenderFragment)Monatsblatt);
            b.CloseComponent();

            b.OpenComponent<Reiterblatt>(112);
            b.AddComponentParameter(113, "Schluessel", "GRAFIK");
            b.AddComponentParameter(114, "Titel", ReiterGrafik);
            b.AddAttribute(115, "KindInhalt", (RenderFragment)Grafikblatt);
            b.CloseComponent();
        }

        /// <summary>
        /// Renders all key figures as one table: an optional block of power figures with a heading,
        /// the energy block, and summary rows in a tfoot. Each row shows the name, the value from
        /// Kennzahlwert and the unit from Kennzahleinheit.
        /// </summary>
        private void Kennzahlenblatt(RenderTreeBuilder b)
        {
            b.OpenElement(28, "div");
            b.AddAttribute(29, "class", "epos-raster-huelle");
            b.OpenElement(30, "table");
            b.AddAttribute(31, "class", "epos-raster epos-kennzahlen");
            if (Leistungen.Count > 0)
            {
                b.OpenElement(32, "tbody");
                b.AddAttribute(33, "class", "epos-kennzahlen-block");
                b.OpenElement(34, "tr");
                b.AddAttribute(35, "class", "epos-kennzahlen-kopf");
                b.OpenElement(36, "th");
                b.AddAttribute(37, "colspan", "3");
                b.AddAttribute(38, "scope", "colgroup");
                b.AddContent(39, GruppeLeistung);
                b.CloseElement();
                b.CloseElement();
                foreach (ErgebnisKennzahl k in Leistungen)
                {
                    b.OpenElement(40, "tr");
                    b.OpenElement(41, "td");
                    b.AddContent(42, k.Bezeichnung);
                    b.CloseElement();
                    b.OpenElement(44, "td");
                    b.AddAttribute(45, "class", "epos-zahl");
                    b.AddContent(46, Kennzahlwert(k));
                    b.CloseElement();
                    b.OpenElement(48, "td");
                    b.AddAttribute(49, "class", "epos-einheit");
                    b.AddContent(50, Kennzahleinheit(k));
                    b.CloseElement();
                    b.CloseElement();
                }
                b.CloseElement();
            }
            // This tbody is emitted even when Posten is empty.
            b.OpenElement(51, "tbody");
            b.AddAttribute(52, "class", "epos-kennzahlen-block");
            // The Energie heading is written only when a power block comes before it, so a table
            // that holds energy figures alone has no group headings.
            if (Leistungen.Count > 0)
            {
                b.OpenElement(53, "tr");
                b.AddAttribute(54, "class", "epos-kennzahlen-kopf");
                b.OpenElement(55, "th");
                b.AddAttribute(56, "colspan", "3");
                b.AddAttribute(57, "scope", "colgroup");
                b.AddContent(58, GruppeEnergie);
                b.CloseElement();
                b.CloseElement();
            }
            foreach (ErgebnisKennzahl k in Posten)
            {
                b.OpenElement(59, "tr");
                b.OpenElement(60, "td");
                b.AddContent(61, k.Bezeichnung);
                b.CloseElement();
                b.OpenElement(63, "td");
                b.AddAttribute(64, "class", "epos-zahl");
                b.AddContent(65, Kennzahlwert(k));
                b.CloseElement();
                b.OpenElement(67, "td");
                b.AddAttribute(68, "class", "epos-einheit");
                b.AddContent(69, Kennzahleinheit(k));
                b.CloseElement();
                b.CloseElement();
            }
            b.CloseElement();
            // Summary rows use th with scope row, marking their labels as row headers.
            if (Summen.Count > 0)
            {
                b.OpenElement(70, "tfoot");
                b.AddAttribute(71, "class", "epos-kennzahlen-summe");
                foreach (ErgebnisKennzahl k in Summen)
                {
                    b.OpenElement(72, "tr");
                    b.OpenElement(73, "th");
                    b.AddAttribute(74, "scope", "row");
                    b.AddContent(75, k.Bezeichnung);
                    b.CloseElement();
                    b.OpenElement(77, "td");
                    b.AddAttribute(78, "class", "epos-zahl");
                    b.AddContent(79, Kennzahlwert(k));
                    b.CloseElement();
                    b.OpenElement(81, "td");
                    b.AddAttribute(82, "class", "epos-einheit");
                    b.AddContent(83, Kennzahleinheit(k));
                    b.CloseElement();
                    b.CloseElement();
                }
                b.CloseElement();
            }
            b.CloseElement();
            b.CloseElement();
        }

        /// <summary>
        /// The view option group appears only with more than one view. With a single view the table
        /// keeps the _sichtTabelle value set in OnInitialized.
        /// </summary>
        private void Monatsblatt(RenderTreeBuilder b)
        {
            if (Daten.Sichten.Count > 1)
            {
                b.OpenComponent<Optionsgruppe>(89);
                b.AddComponentParameter(90, "Eintraege", Sichtwahl);
                b.AddComponentParameter(91, "Auswahl", (int?)_sichtTabelle);
                b.AddComponentParameter(92, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, TabellensichtWaehlen));
                b.CloseComponent();
            }
            b.OpenComponent<Gruppenkopf>(93);
            b.AddComponentParameter(94, "Titel", GruppeMonate);
            b.AddAttribute(95, "KindInhalt", (RenderFragment)Monatstabelle);
            b.CloseComponent();
        }

        /// <summary>
        /// Always writes twelve rows, one per month starting with January. Short name or value
        /// lists produce empty names or LeerText instead of errors, because Monatsname and
        /// Monatswert check the bounds.
        /// </summary>
        private void Monatstabelle(RenderTreeBuilder b)
        {
            b.OpenElement(96, "div");
            b.AddAttribute(97, "class", "epos-raster-huelle");
            b.OpenElement(98, "table");
            b.AddAttribute(99, "class", "epos-raster");
            b.OpenElement(100, "tbody");
            for (int m = 0; m < 12; m++)
            {
                b.OpenElement(101, "tr");
                b.OpenElement(102, "td");
                b.AddContent(103, Monatsname(m));
                b.CloseElement();
                b.OpenElement(105, "td");
                b.AddAttribute(106, "class", "epos-zahl");
                b.AddContent(107, Monatswert(m));
                b.CloseElement();
                b.OpenElement(109, "td");
                b.AddContent(110, MonatEinheit);
                b.CloseElement();
                b.CloseElement();
            }
            b.CloseElement();
            b.CloseElement();
            b.CloseElement();
        }

        /// <summary>
        /// A toolbar holds series toggles (only with more than one view) and grid buttons (only
        /// with a chart source). Below it comes either the time-series chart wrapped in a cascading
        /// export handler or, without a chart source, the monthly picture of the first shown view.
        /// </summary>
        private void Grafikblatt(RenderTreeBuilder b)
        {
            b.OpenElement(116, "div");
            b.AddAttribute(117, "class", "epos-bedarfgrafik");
            b.OpenElement(118, "div");
            b.AddAttribute(119, "class", "epos-bedarfgrafik-leiste");
            if (Daten.Sichten.Count > 1)
            {
                b.OpenElement(120, "div");
                b.AddAttribute(121, "class", "epos-bedarfgrafik-gruppe epos-bedarfgrafik-reihen");
                b.AddAttribute(122, "role", "group");
                b.AddAttribute(123, "aria-label", GruppeReihenText);
                for (int i = 0; i < Daten.Sichten.Count; i++)
                {
                    // Copies the loop variable, because a for loop shares one variable across
                    // iterations and each click handler needs its own index.
                    int nr = i;
                    bool an = _reihen.Contains(nr);
                    b.OpenElement(124, "button");
                    b.AddAttribute(125, "type", "button");
                    b.AddAttribute(126, "data-sicht", nr);
                    b.AddAttribute(127, "class", "epos-knopf epos-bedarfgrafik-knopf " + (an ? "epos-knopf--gewaehlt" : ""));
                    b.AddAttribute(128, "aria-pressed", an ? "true" : "false");
                    b.AddAttribute(129, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ReiheUmschalten(nr)));
                    b.AddContent(130, Daten.Sichten[nr].Bezeichnung);
                    b.CloseElement();
                }
                b.CloseElement();
            }
            if (Daten.Grafik != null)
            {
                b.OpenElement(131, "div");
                b.AddAttribute(132, "class", "epos-bedarfgrafik-gruppe epos-bedarfgrafik-raster");
                b.AddAttribute(133, "role", "group");
                b.AddAttribute(134, "aria-label", GruppeRasterText);
                foreach ((Bedarfsraster raster, string text) in Rasterwahl)
                {
                    Bedarfsraster rr = raster;
                    bool an = _raster == rr;
                    b.OpenElement(135, "button");
                    b.AddAttribute(136, "type", "button");
                    b.AddAttribute(137, "data-raster", rr);
                    b.AddAttribute(138, "class", "epos-knopf epos-bedarfgrafik-knopf " + (an ? "epos-knopf--gewaehlt" : ""));
                    b.AddAttribute(139, "aria-pressed", an ? "true" : "false");
                    b.AddAttribute(140, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RasterWaehlen(rr)));
                    b.AddContent(141, text);
                    b.CloseElement();
                }
                b.CloseElement();
            }
            b.CloseElement();
            if (Daten.Grafik != null)
            {
                // Supplies Exportnaht to the chart subtree as a cascading value. That value is
                // null when CsvSpeichern is not set.
                b.OpenComponent<CascadingValue<Ganglinienexport>>(142);
                b.AddComponentParameter(143, "Value", Exportnaht);
                b.AddComponentParameter(144, "ChildContent", (RenderFragment)Ganglinie);
                b.CloseComponent();
            }
            else
            {
                b.OpenComponent<DiagrammSvg>(156);
                b.AddComponentParameter(157, "Modell", Monatsmodell);
                b.AddComponentParameter(158, "Kennung", "bedarf-monate");
                b.AddComponentParameter(159, "Bezeichnung", Bildtext);
                b.AddComponentParameter(160, "PlatzhalterText", PlatzhalterBild);
                b.CloseComponent();
            }
            b.CloseElement();
        }

        /// <summary>
        /// Chart with the cached model, an id per grid, the CSV callback from SummenExport, the
        /// title and the unit. Farbwahl, FarbeUebernehmen and FarbeVerwerfen are inherited members,
        /// since this class does not declare them.
        /// </summary>
        private void Ganglinie(RenderTreeBuilder b)
        {
            b.OpenComponent<DiagrammSvg>(145);
            b.AddComponentParameter(146, "Modell", Grafikmodell);
            b.AddComponentParameter(147, "Kennung", Grafikkennung);
            b.AddComponentParameter(148, "CsvExport", EventCallback.Factory.Create(this, SummenExport));
            b.AddComponentParameter(149, "Bezeichnung", Grafiktitel);
            // Grafikeinheit gives the unit's power text for the year grid and its energy text for
            // finer grids.
            b.AddComponentParameter(150, "Einheit", Grafikeinheit);
            b.AddComponentParameter(151, "PlatzhalterText", PlatzhalterBild);
            b.AddComponentParameter(152, "Palette", Farbpalette.Aktuell);
            b.AddComponentParameter(153, "FarbwahlErlaubt", Farbwahl);
            b.AddComponentParameter(154, "FarbeGewaehlt", EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
            b.AddComponentParameter(155, "FarbeZurueckgesetzt", EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
            b.CloseComponent();
        }

        /// <summary>
        /// Runs once per component instance before the first render, so parameter values that
        /// change later do not reset this state. The unit comes from Einheit or the default, and a
        /// Daten.StartReiter outside REITER falls back to 0. Example: StartReiter 1, with
        /// Brauchwasser and at least two views, opens MONATE and shows table view 1. The chart
        /// starts with series 1, unless the chart source's MitReihe list is non-empty and lacks 1,
        /// in which case its first entry is used.
        /// </summary>
        protected override void OnInitialized()
        {
            _einheit = Einheit ?? Energieeinheit.Vorgabe;
            int start = Daten.StartReiter;
            if (start < 0 || start >= REITER.Length) start = 0;
            _reiter = REITER[start];
            int erste = 0;
            // Mit Brauchwasser wählt der Startreiter zugleich die Sicht der Tabelle.
            if (Daten.MitBrauchwasser && start < Daten.Sichten.Count)
            {
                _sichtTabelle = start;
                erste = start;
            }
            System.Collections.Generic.IReadOnlyList<int>? reihen = Daten.Grafik?.MitReihe;
            if (reihen != null && reihen.Count > 0 && !reihen.Contains(erste)) erste = reihen[0];
            // The chart always starts with exactly one series.
            _reihen.Add(erste);

            // Only the standalone dialog creates the KI mask object under its form key, passing
            // the view factory and the hooks. Dispose disposes this object again.
            if (!Eingebettet)
            {
                _kiMaske = KiMaskenanmeldung.Fuer("Form_ErgStromverbraucher",
                                                  KiSicht, KiHaken());
            }
        }

        // --- KI-Maskenschicht ---

        private BedarfErgebnisKiSicht? _kiSicht;

        /// <summary>
        /// Stays null when embedded; Dispose allows for that.
        /// </summary>
        private KiMaskenanmeldung? _kiMaske;

        /// <summary>
        /// Built once and reused. It exposes read, write and list delegates for unit, table view,
        /// chart view and grid. Writes mostly go through the same methods as the UI. However,
        /// TabellensichtWaehlen stores any id as given, and JahresverlaufSetzen sets the grid
        /// directly, switching to Monat when the year grid is turned off. ZeitstufeLesen reports
        /// null when there is no chart source.
        /// </summary>
        private BedarfErgebnisKiSicht KiSicht() => _kiSicht ??= new BedarfErgebnisKiSicht
        {
            EinheitLesen = () => EinheitIndex,
            EinheitSetzen = EinheitWaehlen,
            EinheitEintraege = () => KiMaskenanmeldung.Eintraege(Einheitenwahl, e => e.Item1, e => e.Item2),
            TabellensichtLesen = () => _sichtTabelle,
            TabellensichtSetzen = TabellensichtWaehlen,
            GrafiksichtLesen = () => Grafiksicht,
            GrafiksichtSetzen = GrafiksichtWaehlen,
            SichtEintraege = () => KiMaskenanmeldung.Eintraege(Sichtwahl, e => e.Item1, e => e.Item2),
            JahresverlaufLesen = () => Daten.Grafik != null && _raster == Bedarfsraster.Jahr,
            JahresverlaufSetzen = an => _raster = an ? Bedarfsraster.Jahr : Bedarfsraster.Monat,
            ZeitstufeLesen = () => Daten.Grafik != null ? (int)_raster : null,
            ZeitstufeSetzen = ZeitrasterSetzen,
            ZeitstufeEintraege = () => KiMaskenanmeldung.Eintraege(Rasterwahl, e => (int)e.Item1, e => e.Item2),
        };

        /// <summary>
        /// Auffrischen re-renders through InvokeAsync, so it can be called from outside the
        /// renderer's synchronization context. Sperrgrund gives a reason only for the field key
        /// zeitstufe when there is no chart source, which matches the exception in
        /// ZeitrasterSetzen.
        /// </summary>
        private KiMaskenhaken KiHaken() => new()
        {
            Auffrischen = () => InvokeAsync(StateHasChanged),
            // Die Zeitstufe ist nur mit Grafik einstellbar.
            Sperrgrund = f => f == "zeitstufe" && Daten.Grafik == null
                ? Resource.KI_BERG_ZEITSTUFE_NUR_GRAFIK : null,
        };

        /// <summary>
        /// Disposes the KI mask object if one was created.
        /// </summary>
        public void Dispose() => _kiMaske?.Dispose();

        /// <summary>
        /// Focuses the root once after the first render of a standalone dialog, so that Escape and
        /// Enter reach BeiTaste. The true argument asks the browser not to scroll to the element.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (!firstRender || !_ersterAufbau || Eingebettet) return;
            _ersterAufbau = false;
            await _wurzel.FocusAsync(true);
        }

        /// <summary>Die Tabelle folgt der gewählten Sicht.</summary>
        private void TabellensichtWaehlen(int? id) => _sichtTabelle = id ?? 0;

        /// <summary>Die Wahl ersetzt die eingeblendeten Sichten der Grafik.</summary>
        private void GrafiksichtWaehlen(int? id)
        {
            // Replaces the selection with a single view, and ids out of range leave it unchanged.
            // Example: {0,2} with id 1 gives {1}.
            int i = id ?? 0;
            if (i < 0 || i >= Daten.Sichten.Count) return;
            _reihen.Clear();
            _reihen.Add(i);
        }

        /// <summary>Leere Werte zeigen den Leertext.</summary>
        private string Anzeige(string? wert) =>
            string.IsNullOrEmpty(wert) ? LeerText : wert;

        /// <summary>
        /// Returns an empty name when the list is null or shorter than the month index.
        /// </summary>
        private string Monatsname(int m) => Monatsnamen == null || Monatsnamen.Count <= m ? "" : Monatsnamen[m];

        /// <summary>Rechenwerte bevorzugt, sonst der Rohbericht.</summary>
        private string Monatswert(int m)
        {
            // Prefers converting the month's number from the view's source unit into _einheit. If
            // the numbers or the source unit are absent, or the list is too short for month m, it
            // uses the raw string list. It falls back to LeerText when that list also lacks the
            // entry or the entry is empty.
            Monatssicht? s = AktuelleTabellensicht;
            if (s == null) return LeerText;
            if (s.Zahlen != null && s.QuelleEinheit != null && s.Zahlen.Count > m)
                return _einheit.Formatiere(_einheit.Aus(s.QuelleEinheit, s.Zahlen[m]));
            IReadOnlyList<string>? w = s.Werte;
            return w == null || w.Count <= m ? LeerText : Anzeige(w[m]);
        }

        /// <summary>Kennzahl: Rechenwert in der gewählten Einheit, sonst der Rohbericht.</summary>
        private string Kennzahlwert(ErgebnisKennzahl k) =>
            k.Energie != null && k.QuelleEinheit != null
                ? _einheit.Formatiere(_einheit.Aus(k.QuelleEinheit, k.Energie.Value))
                : Anzeige(k.Wert);

        /// <summary>
        /// Uses the same condition as Kennzahlwert, so converted values show the chosen unit text
        /// and raw values keep their own Einheit.
        /// </summary>
        private string Kennzahleinheit(ErgebnisKennzahl k) =>
            k.Energie != null && k.QuelleEinheit != null ? _einheit.Text : k.Einheit ;

        /// <summary>
        /// Reports true to Geschlossen for the OK bar's result, whatever value the bar sends.
        /// </summary>
        private Task BeiErgebnis(bool ok) => Geschlossen.InvokeAsync(true);

        /// <summary>
        /// Used by the close cross and by the Escape and Enter keys, so each of them reports true.
        /// </summary>
        private Task Schliessen() => Geschlossen.InvokeAsync(true);

        /// <summary>
        /// In a standalone dialog, Escape and Enter both close it; embedded, or for any other key,
        /// nothing happens. Since &amp;&amp; binds tighter than ||, the condition reads as
        /// Eingebettet || (not Escape and not Enter).
        /// </summary>
        private Task BeiTaste(KeyboardEventArgs e) =>
            Eingebettet
            || e.Key != "Escape" && e.Key != "Enter" ? Task.CompletedTask : Schliessen();
    }
}
