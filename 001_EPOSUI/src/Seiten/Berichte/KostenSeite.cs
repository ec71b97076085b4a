/*
 * Renders the cost page as a Blazor component and starts every change through delegates supplied
 * by the host. Each visible value comes from a KostenStand that Laden returns. Auffrischen
 * replaces that snapshot after a dialog closes, a comparison changes, a deletion or catalogue
 * reconciliation finishes, or a calculation run succeeds. The page itself keeps only the view
 * state: the selected plant and the carrier mark, which dialog or confirmation is open, the status
 * line, and the progress of a run. A recalculation is an awaited task whose progress reports
 * arrive through InvokeAsync. After Dispose, the _entsorgt flag stops any late result or report
 * from touching the page.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Seiten.Berichte
{
    /// <summary>
    /// Kostenseite: Investitions- und Betriebskosten je Anlage, Kosten der Energieträger, Variantenvergleich und
    /// Kennzahlkacheln. Von hier aus werden die Neuberechnung, die Kostenverwaltung, die Energieträgerverwaltung,
    /// das Löschen von Positionen ohne Anlagenzuordnung und der Abgleich mit dem Kostenkatalog angestoßen.
    /// </summary>
    public class KostenSeite : ComponentBase, IDisposable
    {
        /// <summary>Projekt-Stand holen (null = leerer Stand).</summary>
        [Parameter] public Func<KostenStand> Laden { get; set; }

        /// <summary>Eine Berechnung beginnen; den Fortschritt bekommt die Seite über den Rückruf gemeldet.</summary>
        [Parameter] public Func<IReadOnlyList<int>, Action<Laufschritt>, Task<LaufErgebnis>> Berechnen { get; set; }

        /// <summary>Einen laufenden Rechenweg abbrechen.</summary>
        [Parameter] public Action Abbrechen { get; set; }

        /// <summary>Die Vergleichswahl hat sich geändert.</summary>
        [Parameter] public Action<IReadOnlyList<int>> VergleichGewaehlt { get; set; }

        /// <summary>Rückfrage vor dem Löschen der Positionen ohne Anlagenzuordnung (leer = nichts zu löschen).</summary>
        [Parameter] public Func<KostenZeile, string> LoeschFrage { get; set; }

        /// <summary>Meldung, wenn es nichts zu löschen gibt.</summary>
        [Parameter] public Func<KostenZeile, string> LoeschNichts { get; set; }

        /// <summary>Löscht die Positionen ohne Anlagenzuordnung und liefert eine Statusmeldung.</summary>
        [Parameter] public Func<KostenZeile, string> Loeschen { get; set; }

        /// <summary>Rückfrage vor dem Abgleich mit dem Kostenkatalog (leer = kein Abgleich).</summary>
        [Parameter] public Func<KostenZeile, string> AbgleichFrage { get; set; }

        /// <summary>Gleicht mit dem Kostenkatalog ab und liefert eine Statusmeldung.</summary>
        [Parameter] public Func<KostenZeile, string> Abgleichen { get; set; }

        /// <summary>Beschriftung der Vergleichswahl.</summary>
        [Parameter] public string LabelVergleich { get; set; } = "Im Vergleich:";

        /// <summary>Festtipp-Text der Wahl für das Stammprojekt.</summary>
        [Parameter] public string StammFestTipp { get; set; } = "Das Stammprojekt ist die Referenz und immer enthalten.";

        /// <summary>Kurztext der Abgleichs-Taste und Titel ihrer Rückfrage.</summary>
        [Parameter] public string AbgleichKurztext { get; set; } = "Mit dem Kostenkatalog abgleichen…";

        /// <summary>Hilfeschlüssel der Seite.</summary>
        [Parameter] public string HilfeSchluessel { get; set; } = "UcBkKosten.btn_Help";

        /// <summary>Überschrift der Anlagentabelle.</summary>
        [Parameter] public string LabelKomponenten { get; set; } = "Investitionskosten je Anlage:";

        /// <summary>Überschrift der Träger-Kosten-Tabelle.</summary>
        [Parameter] public string LabelTraeger { get; set; } = "Energieträger des Projekts:";

        /// <summary>Kopf der Aktionsspalte.</summary>
        [Parameter] public string SpalteAktionen { get; set; } = "Aktionen";

        /// <summary>Kopf der Anlagen-Spalte.</summary>
        [Parameter] public string SpalteAnlage { get; set; } = "Anlage / Komponente";

        /// <summary>Kopf der Summenspalte.</summary>
        [Parameter] public string SpalteSumme { get; set; } = "Summe [€]";

        /// <summary>Kopf der Betriebskosten-Spalte.</summary>
        [Parameter] public string SpalteBetrieb { get; set; } = "Betrieb [€/a]";

        /// <summary>Beschriftung der Taste zur Kostenverwaltung.</summary>
        [Parameter] public string VerwaltungText { get; set; } = "Kostenverwaltung öffnen…";

        /// <summary>Beschriftung der Taste zur Energieträgerverwaltung und Titel ihres Fensters.</summary>
        [Parameter] public string TraegerText { get; set; } = "Energieträgerverwaltung…";

        /// <summary>Titelzeile des Verwaltungsfensters.</summary>
        [Parameter] public string VerwaltungTitel { get; set; } = "Kostenverwaltung";

        /// <summary>Kurztext der Anlagenwahl je Zeile.</summary>
        [Parameter] public string WahlKurztext { get; set; } = "Anlage wählen";

        /// <summary>Kurztext des Löschens der Positionen ohne Anlagenzuordnung.</summary>
        [Parameter] public string LoeschenKurztext { get; set; } = "Positionen ohne Anlagenzuordnung löschen";

        /// <summary>Titel der Rückfrage zum Löschen.</summary>
        [Parameter] public string LoeschenTitel { get; set; } = "Positionen ohne Anlagenzuordnung";

        /// <summary>Bejahungstaste der Rückfragen.</summary>
        [Parameter] public string JaText { get; set; } = "Ja";

        /// <summary>Verneinungstaste der Rückfragen.</summary>
        [Parameter] public string NeinText { get; set; } = "Nein";

        /// <summary>Beschriftung der Taste „Neu berechnen".</summary>
        [Parameter] public string NeuBerechnenText { get; set; } = WindowsFormsApplication1.MyResource.Resource.WIRT_BTN_NEU_BERECHNEN;

        /// <summary>Kurztext der Neuberechnungstaste.</summary>
        [Parameter] public string NeuBerechnenKurztext { get; set; } = WindowsFormsApplication1.MyResource.Resource.BK_KOSTEN_NEU_BERECHNEN_TIPP;

        /// <summary>Text des Nachrechnen-Bands ohne besonderen Grund.</summary>
        [Parameter] public string NachrechnenText { get; set; } = WindowsFormsApplication1.MyResource.Resource.WIRT_BAND_NACHRECHNEN;

        /// <summary>Text des Nachrechnen-Bands, wenn sich die Projektkosten geändert haben.</summary>
        [Parameter] public string NachrechnenKostenText { get; set; } = WindowsFormsApplication1.MyResource.Resource.WIRT_BAND_NACHRECHNEN_KOSTEN;

        /// <summary>Text des Nachrechnen-Bands, wenn sich der Kostenkatalog geändert hat.</summary>
        [Parameter] public string NachrechnenKatalogText { get; set; } = WindowsFormsApplication1.MyResource.Resource.WIRT_BAND_NACHRECHNEN_KATALOG;

        /// <summary>Beschriftung des Fortschrittsbalkens.</summary>
        [Parameter] public string LabelFortschritt { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKS_LBL_FORTSCHRITT;

        /// <summary>Beschriftung der Abbrechen-Taste während eines Rechenlaufs.</summary>
        [Parameter] public string AbbrechenText { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_ABBRECHEN;

        /// <summary>Statusmeldung nach einem abgebrochenen Rechenlauf.</summary>
        [Parameter] public string StatusAbgebrochen { get; set; } = WindowsFormsApplication1.MyResource.Resource.BK_BER_STATUS_ABGEBROCHEN;

        /// <summary>Formatvorlage der Statusmeldung, wenn ein Rechenlauf mit einem Fehler endet.</summary>
        [Parameter] public string RechenfehlerText { get; set; } = WindowsFormsApplication1.MyResource.Resource.WIRT_MSG_RECHENFEHLER;

        /// <summary>Der Brennpunkt wird nur beim ersten Aufbau gesetzt.</summary>
        private bool _ersterAufbau = true;

        /// <summary>
        /// Filled by AddElementReferenceCapture while rendering, so it only points at the root div
        /// after the first render; that is why focusing happens in OnAfterRenderAsync and not in
        /// OnInitialized.
        /// </summary>
        private ElementReference _wurzel;
        /// <summary>
        /// Starts as an empty KostenStand so the render tree always has a snapshot to read.
        /// Auffrischen replaces it with a new empty instance when Laden is missing or returns null.
        /// </summary>
        private KostenStand _stand = new KostenStand();
        /// <summary>
        /// The status paragraph is rendered only when this string is non-empty. Auffrischen
        /// overwrites it with the snapshot's Statuszeile, so handlers set their own message after
        /// refreshing.
        /// </summary>
        private string _status = "";
        /// <summary>
        /// Adds the error class to the status paragraph. Every Auffrischen resets it, and only the
        /// end of a failed run sets it to true.
        /// </summary>
        private bool _statusFehler;
        /// <summary>
        /// True while NeuBerechnen awaits Berechnen. It disables the toolbar and the comparison
        /// picker, shows the progress block, and makes the question, dialog and comparison handlers
        /// return early.
        /// </summary>
        private bool _laeuft;
        /// <summary>
        /// Value of the progress bar. Melden clamps it so it does not exceed _gesamt.
        /// </summary>
        private int _aktuell;
        /// <summary>
        /// Maximum of the progress bar. It starts at 1, and NeuBerechnen resets it to 1, so the bar
        /// has a positive maximum until the first report with Gesamt &gt; 0 arrives.
        /// </summary>
        private int _gesamt = 1;
        /// <summary>
        /// Text shown beside the progress bar, built by Melden.
        /// </summary>
        private string _laufText = "";
        /// <summary>
        /// Set once by Dispose. NeuBerechnen checks it after its await, and each queued progress
        /// update checks it before writing state or calling StateHasChanged.
        /// </summary>
        private bool _entsorgt;
        /// <summary>
        /// Registration handle created in OnInitialized and disposed in Dispose.
        /// </summary>
        private KiMaskenanmeldung _kiMaske;
        /// <summary>
        /// Built once by KiSicht and then reused. Its delegates read the fields each time they are
        /// called, so the cached object keeps reporting the current selection and lines.
        /// </summary>
        private KostenSeiteKiSicht _kiSicht;

        /// <summary>Die aktuelle Statuszeile.</summary>
        public string Status => _status;

        /// <summary>Läuft gerade eine Berechnung?</summary>
        public bool Beschaeftigt => _laeuft;

        /// <summary>Das gerade offene Fenster.</summary>
        public Unterdialog OffenerUnterdialog => _offen;

        /// <summary>Schlüssel der gewählten Anlage (-1 = keine).</summary>
        public int GewaehlteAnlage => _anlage;

        /// <summary>Text des Nachrechnen-Bands je nach Grund.</summary>
        private string NachrechnenBandText
        {
            // The banner text depends on why the snapshot says the results are stale.
            get
            {
                // Catalogue changes and project cost changes each have their own text. Every other
                // reason falls through to the general text.
                switch (_stand.NachrechnenGrund)
                {
                    // Case for a changed cost catalogue.
                    case WindowsFormsApplication1.Ergebnisveraltung.Katalog: return NachrechnenKatalogText;
                    // Case for changed project costs.
                    case WindowsFormsApplication1.Ergebnisveraltung.Kosten: return NachrechnenKostenText;
                    // Any other value of NachrechnenGrund uses the general text.
                    default: return NachrechnenText;
                }
            }
        }

        /// <inheritdoc />
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Root container of the whole page; every other section is rendered inside it.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-seite");
            // tabindex -1 lets script focus the root element while keeping it out of the Tab
            // order.
            builder.AddAttribute(2, "tabindex", "-1");
            // Stores the rendered element so that OnAfterRenderAsync can focus it.
            builder.AddElementReferenceCapture(3, r => _wurzel = r);

            // The header holds only the snapshot's project line.
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "epos-seite-kopf");
            builder.OpenElement(6, "span");
            builder.AddAttribute(7, "class", "epos-seite-titel");
            // Projektzeile is written as text content, so Blazor escapes it.
            builder.AddContent(8, _stand.Projektzeile);
            builder.CloseElement();
            builder.CloseElement();

            // The toolbar comes before the progress block, so the running indicator appears below
            // the buttons.
            ZeichneTasten(builder);
            // Renders nothing unless a run is in progress.
            ZeichneLauf(builder);

            // The warning banner appears only while the snapshot flags results as needing
            // recalculation.
            if (_stand.Nachrechnen)
            {
                // Shown at the warning level.
                builder.OpenComponent<Warnbanner>(48);
                builder.AddComponentParameter(49, "Stufe", WarnStufe.Warnung);
                // Text picked by NachrechnenBandText according to the stale reason.
                builder.AddComponentParameter(50, "Text", NachrechnenBandText);
                builder.CloseComponent();
            }

            // The picker needs a host handler and at least two versions. With a single version
            // there is nothing to compare against.
            if (VergleichGewaehlt != null && _stand.Versionen.Count > 1)
            {
                // Variant comparison picker.
                builder.OpenComponent<Vergleichswahl>(51);
                builder.AddComponentParameter(52, "Bezeichnung", LabelVergleich);
                // The list of entries is rebuilt from _stand.Versionen on every render.
                builder.AddComponentParameter(53, "Eintraege", Vergleichseintraege);
                // The current selection comes from the snapshot, not from the page, so it changes
                // only after BeiVergleich reloads.
                builder.AddComponentParameter(54, "Gewaehlt", _stand.GewaehlteVarianten);
                builder.AddComponentParameter(55, "FestTipp", StammFestTipp);
                // Disabled during a run; BeiVergleich also ignores changes while a run is in
                // progress.
                builder.AddComponentParameter(56, "Aktiv", !_laeuft);
                // The handler reports the new selection to the host and then reloads the snapshot.
                builder.AddComponentParameter(57, "GewaehltChanged",
                    EventCallback.Factory.Create<IReadOnlyList<int>>(this, BeiVergleich));
                builder.CloseComponent();
            }

            // The comparison table and the tiles sit above the two-column area.
            ZeichneVergleich(builder);
            ZeichneKacheln(builder);

            // Wraps the plant table on the left and the carrier table on the right.
            builder.OpenElement(102, "div");
            builder.AddAttribute(103, "class", "epos-seite-spalten");
            // Left column with the plant table.
            ZeichneKomponenten(builder);
            // Right column with the carrier table.
            ZeichneTraeger(builder);
            builder.CloseElement();

            // The status paragraph is left out completely while the status string is empty.
            if (!string.IsNullOrEmpty(_status))
            {
                // Status line below the two columns.
                builder.OpenElement(196, "p");
                // Uses the error style only while _statusFehler is set.
                builder.AddAttribute(197, "class", _statusFehler ? "epos-status epos-status--fehler" : "epos-status");
                // The status text is written as escaped content.
                builder.AddContent(198, _status);
                builder.CloseElement();
            }

            // The overlay dialogs are always part of the tree; their Offen parameter decides
            // whether they show.
            ZeichneFenster(builder);
            // The confirmations are also always part of the tree; each opens while its pending row
            // is set.
            ZeichneRueckfragen(builder);

            // Closes the root div opened at the top of the method.
            builder.CloseElement();
        }

        /// <summary>Die Tastenleiste über der Seite.</summary>
        private void ZeichneTasten(RenderTreeBuilder builder)
        {
            // One lock flag covers all three buttons. The click handlers check the same conditions
            // again before acting.
            bool gesperrt = !_stand.Bedienbar || _laeuft;

            // Toolbar container for the three buttons.
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "epos-leiste epos-kostenkopf");
            // The button exists only when the host supplies TraegerGaben. Even then,
            // TraegerOeffnen opens nothing if that delegate returns null.
            if (TraegerGaben != null)
            {
                builder.OpenElement(12, "button");
                builder.AddAttribute(13, "type", "button");
                builder.AddAttribute(14, "class", "epos-knopf");
                // Disabled while the snapshot is not operable or a run is in progress.
                builder.AddAttribute(15, "disabled", gesperrt);
                // The click opens the carrier dialog for the currently selected row.
                builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TraegerOeffnen));
                builder.AddContent(17, TraegerText);
                builder.CloseElement();
            }
            // The cost management button follows the same rule, using VerwaltungGaben.
            if (VerwaltungGaben != null)
            {
                builder.OpenElement(18, "button");
                builder.AddAttribute(19, "type", "button");
                builder.AddAttribute(20, "class", "epos-knopf");
                builder.AddAttribute(21, "disabled", gesperrt);
                // The click opens the cost management dialog for the currently selected row.
                builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VerwaltungOeffnen));
                builder.AddContent(23, VerwaltungText);
                builder.CloseElement();
            }
            // The recalculation button is rendered only when the host can calculate.
            if (Berechnen != null)
            {
                builder.OpenElement(24, "button");
                builder.AddAttribute(25, "type", "button");
                builder.AddAttribute(26, "class", "epos-knopf epos-kosten-neuberechnen");
                builder.AddAttribute(27, "disabled", gesperrt);
                // The tooltip text comes from the NeuBerechnenKurztext parameter.
                builder.AddAttribute(28, "title", NeuBerechnenKurztext);
                // NeuBerechnen returns a Task. The EventCallback awaits it and renders again when
                // it completes, in addition to the renders the method asks for itself.
                builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NeuBerechnen));
                builder.AddContent(30, NeuBerechnenText);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>Fortschrittsanzeige während eines Rechenlaufs.</summary>
        private void ZeichneLauf(RenderTreeBuilder builder)
        {
            // Nothing is rendered between runs.
            if (!_laeuft) return;

            // Progress container, marked with role status.
            builder.OpenElement(31, "div");
            builder.AddAttribute(32, "class", "epos-fortschritt epos-kosten-fortschritt");
            builder.AddAttribute(33, "role", "status");

            // The progress bar is driven by _gesamt and _aktuell.
            builder.OpenElement(34, "progress");
            builder.AddAttribute(35, "class", "epos-fortschritt-balken");
            // The maximum is never zero: it starts at 1 and Melden only replaces it with a
            // positive Gesamt.
            builder.AddAttribute(36, "max", _gesamt);
            // Current value, clamped by Melden.
            builder.AddAttribute(37, "value", _aktuell);
            builder.AddAttribute(38, "aria-label", LabelFortschritt);
            builder.CloseElement();

            // Text built by Melden, with a counter prefix when the total is known.
            builder.OpenElement(40, "span");
            builder.AddAttribute(41, "class", "epos-fortschritt-text");
            builder.AddContent(42, _laufText);
            builder.CloseElement();

            // The cancel button appears only if the host can cancel. LaufAbbrechen only passes the
            // request on, and the run ends when the Berechnen task completes.
            if (Abbrechen != null)
            {
                builder.OpenElement(43, "button");
                builder.AddAttribute(44, "type", "button");
                builder.AddAttribute(45, "class", "epos-knopf epos-fortschritt-abbruch");
                // Forwards the cancel request to the host.
                builder.AddAttribute(46, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LaufAbbrechen));
                builder.AddContent(47, AbbrechenText);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>Die Vergleichstabelle der Varianten.</summary>
        private void ZeichneVergleich(RenderTreeBuilder builder)
        {
            // Without comparison rows there is no title, template field button or table.
            if (_stand.Vergleich.Count == 0) return;

            // Title line of the comparison, with its template field button.
            builder.OpenElement(58, "div");
            builder.AddAttribute(59, "class", "epos-vorlagenfeld-zeile");
            builder.OpenElement(60, "p");
            builder.AddAttribute(61, "class", "epos-untergruppe");
            // Title text from the snapshot.
            builder.AddContent(62, _stand.VergleichTitel);
            builder.CloseElement();
            // Template field button next to the comparison title; its field key, level and hint
            // are fixed here.
            builder.OpenComponent<Vorlagenfeldknopf>(64);
            builder.AddComponentParameter(65, "Vorlagenfeld", "tabelle.vergleich.liste");
            builder.AddComponentParameter(66, "Stufe", Vorlagenfeldstufe.Aehnlich);
            builder.AddComponentParameter(67, "StufenHinweis", WindowsFormsApplication1.MyResource.Resource.VF_ORT_NUR_EXCEL_VERGLEICH);
            builder.CloseComponent();
            builder.CloseElement();

            // Table wrapper for the comparison.
            builder.OpenElement(69, "div");
            builder.AddAttribute(70, "class", "epos-raster-huelle");
            builder.OpenElement(71, "table");
            builder.AddAttribute(72, "class", "epos-raster epos-matrix epos-kostenvergleich");

            // Header row for the comparison table.
            builder.OpenElement(73, "thead");
            builder.OpenElement(74, "tr");
            // One header cell per entry of VergleichSpalten. Each body row has a title cell
            // followed by its Zellen, so the columns line up only as far as the snapshot's counts
            // match.
            foreach (var spalte in _stand.VergleichSpalten)
            {
                builder.OpenElement(75, "th");
                builder.AddAttribute(76, "scope", "col");
                builder.AddContent(77, spalte);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            // Body of the comparison table.
            builder.OpenElement(79, "tbody");
            // The loop reuses the same sequence numbers on every pass. Without keys, Blazor's diff
            // matches the rows by position.
            foreach (var zeile in _stand.Vergleich)
            {
                builder.OpenElement(80, "tr");
                // The row title is a header cell scoped to the row.
                builder.OpenElement(81, "th");
                builder.AddAttribute(82, "scope", "row");
                builder.AddAttribute(83, "class", "epos-matrix-titel");
                builder.AddContent(84, zeile.Titel);
                builder.CloseElement();
                // One data cell per entry in the row's Zellen.
                foreach (var zelle in zeile.Zellen)
                {
                    builder.OpenElement(85, "td");
                    builder.AddAttribute(86, "class", "epos-matrix-zelle");
                    builder.AddContent(87, zelle);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>Die Kennzahlkacheln; die Vorlagenfeldposition geht als kaskadierender Wert mit.</summary>
        private void ZeichneKacheln(RenderTreeBuilder builder)
        {
            // The CascadingValue makes the snapshot's Vorlagenfeldposition available to every
            // descendant that asks for it, including the tiles inside Kachelraster.
            builder.OpenComponent<CascadingValue<Vorlagenfeldposition>>(88);
            // The cascaded value is the snapshot's Vorlagenfeldposition.
            builder.AddComponentParameter(89, "Value", _stand.Vorlagenfeldposition);
            // Each nested RenderFragment writes to the builder it is given (inhalt, then kacheln),
            // not to the outer builder.
            builder.AddComponentParameter(90, "ChildContent", (RenderFragment)(inhalt =>
            {
                // Grid that holds the tiles.
                inhalt.OpenComponent<Kachelraster>(91);
                inhalt.AddComponentParameter(92, "Mindestbreite", 240);
                inhalt.AddComponentParameter(93, "KindInhalt", (RenderFragment)(kacheln =>
                {
                    // One tile per snapshot entry, each with its own template field key, level and
                    // hint.
                    foreach (var kachel in _stand.Kacheln)
                    {
                        kacheln.OpenComponent<Kennzahlkachel>(94);
                        kacheln.AddComponentParameter(95, "Titel", kachel.Titel);
                        kacheln.AddComponentParameter(96, "Wert", kachel.Wert);
                        kacheln.AddComponentParameter(97, "Quelle", kachel.Quelle);
                        kacheln.AddComponentParameter(98, "Vorlagenfeld", kachel.Vorlagenfeld);
                        kacheln.AddComponentParameter(99, "VorlagenfeldStufe", kachel.VorlagenfeldStufe);
                        kacheln.AddComponentParameter(100, "VorlagenfeldHinweis", kachel.VorlagenfeldHinweis);
                        kacheln.CloseComponent();
                    }
                }));
                inhalt.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>Die linke Spalte: Investitions- und Betriebskosten je Anlage.</summary>
        private void ZeichneKomponenten(RenderTreeBuilder builder)
        {
            // Left column: heading and the plant table.
            builder.OpenElement(104, "section");
            builder.AddAttribute(105, "class", "epos-seite-spalte");
            builder.OpenElement(106, "p");
            builder.AddAttribute(107, "class", "epos-untergruppe");
            builder.AddContent(108, LabelKomponenten);
            builder.CloseElement();

            // Table wrapper for the plant table.
            builder.OpenElement(110, "div");
            builder.AddAttribute(111, "class", "epos-raster-huelle");
            builder.OpenElement(112, "table");
            builder.AddAttribute(113, "class", "epos-raster epos-kostentabelle");

            // Fixed header with actions, plant, sum and operating cost.
            builder.OpenElement(114, "thead");
            builder.OpenElement(115, "tr");
            builder.OpenElement(116, "th");
            builder.AddAttribute(117, "scope", "col");
            // The actions header shares its class with the action cells of the rows.
            builder.AddAttribute(118, "class", "epos-zellenaktionen");
            builder.AddContent(119, SpalteAktionen);
            builder.CloseElement();
            builder.OpenElement(121, "th");
            builder.AddAttribute(122, "scope", "col");
            builder.AddContent(123, SpalteAnlage);
            builder.CloseElement();
            builder.OpenElement(125, "th");
            builder.AddAttribute(126, "scope", "col");
            builder.AddAttribute(127, "class", "epos-zahl");
            builder.AddContent(128, SpalteSumme);
            builder.CloseElement();
            builder.OpenElement(130, "th");
            builder.AddAttribute(131, "scope", "col");
            builder.AddAttribute(132, "class", "epos-zahl");
            builder.AddContent(133, SpalteBetrieb);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Body of the plant table.
            builder.OpenElement(135, "tbody");
            // One row per entry in the snapshot's Komponenten.
            foreach (var z in _stand.Komponenten)
            {
                // The lambdas below capture this local, so each row's handlers work on their own
                // row.
                var zeile = z;
                builder.OpenElement(136, "tr");
                // The row style comes from the row kind, for example epos-zeile--lose for a
                // position without a plant.
                builder.AddAttribute(137, "class", Zeilenklasse(zeile.Art));
                // The row's short text is shown as a tooltip on the whole row.
                builder.AddAttribute(138, "title", zeile.Kurztext);
                // A double-click on any row goes to LoeschenFragen. That method ignores rows that
                // are not deletable and returns when there is no LoeschFrage, so the double-click
                // does what the trash button does.
                builder.AddAttribute(139, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => LoeschenFragen(zeile)));

                // The first cell holds the row's action controls.
                builder.OpenElement(140, "td");
                builder.AddAttribute(141, "class", "epos-zellenaktionen");
                builder.OpenElement(142, "div");
                builder.AddAttribute(143, "class", "epos-zellenaktionen-inhalt");
                // Sum and hint rows get no selection control. Waehlbare uses the same filter for
                // the AI view.
                if (zeile.Art != ZeilenArt.Summe && zeile.Art != ZeilenArt.Hinweis)
                {
                    builder.OpenComponent<Zeilenwahl>(144);
                    // Shows the row as selected when its key equals _anlage; -1 means nothing is
                    // selected.
                    builder.AddComponentParameter(145, "Gewaehlt", _anlage == zeile.Schluessel);
                    builder.AddComponentParameter(146, "Kurztext", WahlKurztext);
                    // Selecting a row stores its key and its carrier id. The EventCallback then
                    // renders again, which updates the highlight in the carrier table.
                    builder.AddComponentParameter(147, "Gewaehltwerden", EventCallback.Factory.Create(this, () => AnlageWaehlen(zeile)));
                    builder.CloseComponent();
                }
                // The trash button appears only on deletable rows and only when the host can ask
                // the question.
                if (zeile.Loeschbar && LoeschFrage != null)
                {
                    builder.OpenElement(148, "button");
                    builder.AddAttribute(149, "type", "button");
                    builder.AddAttribute(150, "class", "epos-knopf epos-zr-knopf");
                    builder.AddAttribute(151, "title", LoeschenKurztext);
                    // The trash button opens the same question as the double-click.
                    builder.AddAttribute(152, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => LoeschenFragen(zeile)));
                    // The icon is added as markup content.
                    builder.AddMarkupContent(153, "🗑\uFE0F");
                    builder.CloseElement();
                }
                // The reconcile button appears only on rows that can be reconciled and only when
                // the host supplies AbgleichFrage.
                if (zeile.Abgleichbar && AbgleichFrage != null)
                {
                    builder.OpenElement(154, "button");
                    builder.AddAttribute(155, "type", "button");
                    builder.AddAttribute(156, "class", "epos-knopf epos-zr-knopf");
                    builder.AddAttribute(157, "title", AbgleichKurztext);
                    // Opens the reconciliation question for this row.
                    builder.AddAttribute(158, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AbgleichenFragen(zeile)));
                    builder.AddMarkupContent(159, "⇄");
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(161, "td");
                // Display name of the plant or component.
                builder.AddContent(162, zeile.Anzeige);
                builder.CloseElement();
                builder.OpenElement(164, "td");
                builder.AddAttribute(165, "class", "epos-zahl");
                // The Summe cell is right-aligned through epos-zahl.
                builder.AddContent(166, zeile.Summe);
                builder.CloseElement();
                builder.OpenElement(168, "td");
                builder.AddAttribute(169, "class", "epos-zahl");
                // The Betrieb cell is right-aligned through epos-zahl.
                builder.AddContent(170, zeile.Betrieb);
                builder.CloseElement();

                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>Die rechte Spalte: Kosten der Energieträger.</summary>
        private void ZeichneTraeger(RenderTreeBuilder builder)
        {
            // Right column: heading and the carrier table.
            builder.OpenElement(172, "section");
            builder.AddAttribute(173, "class", "epos-seite-spalte");
            builder.OpenElement(174, "p");
            builder.AddAttribute(175, "class", "epos-untergruppe");
            builder.AddContent(176, LabelTraeger);
            builder.CloseElement();

            // Table wrapper for the carrier table.
            builder.OpenElement(178, "div");
            builder.AddAttribute(179, "class", "epos-raster-huelle");
            builder.OpenElement(180, "table");
            builder.AddAttribute(181, "class", "epos-raster epos-traegertabelle");

            // Header row of the carrier table.
            builder.OpenElement(182, "thead");
            builder.OpenElement(183, "tr");
            // The header cells come from the snapshot, so the number of columns is not fixed on
            // this page.
            foreach (var spalte in _stand.TraegerSpalten)
            {
                builder.OpenElement(184, "th");
                builder.AddAttribute(185, "scope", "col");
                builder.AddContent(186, spalte);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            // Body of the carrier table.
            builder.OpenElement(188, "tbody");
            // One row per entry in the snapshot's Traeger.
            foreach (var t in _stand.Traeger)
            {
                builder.OpenElement(189, "tr");
                // The kind class gets the highlight class appended when the row's carrier is the
                // one marked by the plant selection.
                builder.AddAttribute(190, "class", Zeilenklasse(t.Art) + (Markiert(t) ? " epos-zeile--markiert" : ""));
                // The row's short text is the tooltip for the whole row.
                builder.AddAttribute(191, "title", t.Kurztext);
                // The loop index decides the styling and the tooltip of each cell.
                for (int i = 0; i < t.Zellen.Count; i++)
                {
                    builder.OpenElement(192, "td");
                    // Only the first cell is text; every later cell is styled as a number.
                    builder.AddAttribute(193, "class", i == 0 ? "" : "epos-zahl");
                    // ab der achten Spalte stehen die Emissionswerte
                    builder.AddAttribute(194, "title", i >= 7 ? t.EmissionKurztext : t.Kurztext);
                    // Cell value as given in the row's Zellen.
                    builder.AddContent(195, t.Zellen[i]);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>Die Fenster der Kostenverwaltung und der Energieträgerverwaltung.</summary>
        private void ZeichneFenster(RenderTreeBuilder builder)
        {
            // The overlay opens when _offen is Verwaltung. Closing the overlay itself counts as
            // Fertig(false).
            builder.OpenComponent<Ueberlagerung>(199);
            builder.AddComponentParameter(200, "Offen", _offen == Unterdialog.Verwaltung);
            builder.AddComponentParameter(201, "Titel", VerwaltungTitel);
            // Closing the overlay reports false to Fertig.
            builder.AddComponentParameter(202, "Geschlossen", EventCallback.Factory.Create(this, () => Fertig(false)));
            builder.AddComponentParameter(203, "KindInhalt", (RenderFragment)(inhalt =>
            {
                // Both overlays share the single _gaben dictionary. Only one can be open because
                // _offen holds one value, and while _gaben is null the overlay has no content.
                if (_gaben == null) return;
                inhalt.OpenComponent<KostenKomponenteDialog>(204);
                // AddMultipleAttributes spreads the dictionary entries as component parameters, so
                // the host's keys must match the dialog's parameter names.
                inhalt.AddMultipleAttributes(205, _gaben);
                inhalt.AddComponentParameter(206, "TitelAnzeigen", false);
                // The dialog passes its own ok flag, but Fertig refreshes whatever that flag is.
                inhalt.AddComponentParameter(207, "Geschlossen", EventCallback.Factory.Create<bool>(this, ok => Fertig(ok)));
                inhalt.CloseComponent();
            }));
            builder.CloseComponent();

            // The carrier overlay mirrors the cost management overlay and opens when _offen is
            // Traeger.
            builder.OpenComponent<Ueberlagerung>(209);
            builder.AddComponentParameter(210, "Offen", _offen == Unterdialog.Traeger);
            builder.AddComponentParameter(211, "Titel", TraegerText);
            builder.AddComponentParameter(212, "Geschlossen", EventCallback.Factory.Create(this, () => Fertig(false)));
            builder.AddComponentParameter(213, "KindInhalt", (RenderFragment)(inhalt =>
            {
                // Without parameters the carrier overlay has no content.
                if (_gaben == null) return;
                inhalt.OpenComponent<EnergietraegerDialog>(214);
                // The dictionary entries become the EnergietraegerDialog's parameters.
                inhalt.AddMultipleAttributes(215, _gaben);
                inhalt.AddComponentParameter(216, "TitelAnzeigen", false);
                // The dialog's own close also ends in Fertig.
                inhalt.AddComponentParameter(217, "Geschlossen", EventCallback.Factory.Create<bool>(this, ok => Fertig(ok)));
                inhalt.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>Die Rückfragen zum Löschen und zum Abgleich.</summary>
        private void ZeichneRueckfragen(RenderTreeBuilder builder)
        {
            // The delete confirmation is open exactly while _loeschzeile is set, and shows the
            // question stored with it.
            builder.OpenComponent<Rueckfrage>(219);
            builder.AddComponentParameter(220, "Offen", _loeschzeile != null);
            builder.AddComponentParameter(221, "Frage", _loeschfrage);
            builder.AddComponentParameter(222, "TitelText", LoeschenTitel);
            // The answer is a nullable bool. LoeschenBeantwortet goes ahead only on true.
            builder.AddComponentParameter(223, "Beantwortet", EventCallback.Factory.Create<bool?>(this, LoeschenBeantwortet));
            builder.AddComponentParameter(224, "JaText", JaText);
            builder.AddComponentParameter(225, "NeinText", NeinText);
            builder.CloseComponent();

            // The reconciliation confirmation follows the same pattern, using _abgleichzeile and
            // _abgleichfrage.
            builder.OpenComponent<Rueckfrage>(227);
            builder.AddComponentParameter(228, "Offen", _abgleichzeile != null);
            builder.AddComponentParameter(229, "Frage", _abgleichfrage);
            builder.AddComponentParameter(230, "TitelText", AbgleichKurztext);
            // AbgleichBeantwortet reconciles only on a true answer.
            builder.AddComponentParameter(231, "Beantwortet", EventCallback.Factory.Create<bool?>(this, AbgleichBeantwortet));
            builder.AddComponentParameter(232, "JaText", JaText);
            builder.AddComponentParameter(233, "NeinText", NeinText);
            builder.CloseComponent();
        }

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            // The snapshot is loaded before the first render so that it already shows data.
            Auffrischen();
            // Registers the page under the name Kostenseite, with a lazily built view and a hook
            // that only requests a new render.
            _kiMaske = KiMaskenanmeldung.Fuer("Kostenseite", () => KiSicht(), KiHaken());
        }

        /// <summary>Die KI-Sicht der Seite: gewählte Anlage, wählbare Anlagen, Projekt- und Statuszeile.</summary>
        private KostenSeiteKiSicht KiSicht()
        {
            // Builds the view object on first use and returns the same instance afterwards.
            return _kiSicht ?? (_kiSicht = new KostenSeiteKiSicht
            {
                AnlageLesen = () => _anlage < 0 ? (int?)null : _anlage,
                AnlageSetzen = KiAnlage,
                AnlagenEintraege = () => KiMaskenanmeldung.Eintraege(Waehlbare(), z => z.Schluessel, z => z.Anzeige),
                ProjektzeileLesen = () => _stand.Projektzeile,
                StatuszeileLesen = () => _status
            });
        }

        /// <summary>Die wählbaren Anlagenzeilen der jetzigen Seite (Hinweis- und Summenzeilen sind nur Text im Raster).</summary>
        private IReadOnlyList<KostenZeile> Waehlbare()
        {
            // Collects the rows that can be selected.
            var liste = new List<KostenZeile>();
            // Sum and hint rows are left out, matching the render filter for the selection
            // control.
            foreach (var z in _stand.Komponenten)
                if (z.Art != ZeilenArt.Summe && z.Art != ZeilenArt.Hinweis) liste.Add(z);
            return liste;
        }

        /// <summary>Die KI wählt eine Anlage über ihren Schlüssel.</summary>
        private void KiAnlage(int? schluessel)
        {
            // A null key and a key not found among the selectable rows are both ignored. The first
            // match wins.
            if (!schluessel.HasValue) return;
            foreach (var z in Waehlbare())
                if (z.Schluessel == schluessel.Value) { AnlageWaehlen(z); return; }
        }

        /// <summary>Anmelden an der KI-Maske: Zustandsänderungen frischen die Seite auf.</summary>
        private WindowsFormsApplication1.KiMaskenhaken KiHaken()
        {
            // This hook only requests a new render through InvokeAsync. It does not reload _stand;
            // only Auffrischen does that.
            return new WindowsFormsApplication1.KiMaskenhaken
            {
                Auffrischen = () =>
                {
                    // Der Neuaufbau muss im Render-Kreislauf der Seite laufen.
                    InvokeAsync(StateHasChanged);
                }
            };
        }

        // ---- Abmelden beim Abbau der Seite ----

        public void Dispose()
        {
            // The flag is set before the registration is released.
            _entsorgt = true; // ein noch laufender Rechenweg darf danach nichts mehr an der Seite ändern
            // Ends the registration made in OnInitialized.
            _kiMaske?.Dispose();
        }

        // ---- Die Seite am ersten Aufbau in den Griff nehmen ----

        /// <inheritdoc />
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs once: only on the first render, and only while _ersterAufbau is still true.
            if (!firstRender || !_ersterAufbau) return;
            _ersterAufbau = false;
            // _wurzel was captured during the render that just finished.
            await _wurzel.FocusAsync(preventScroll: true); // die Seite bekommt den Brennpunkt, ohne zu scrollen
        }

        // ---- Auffrischung ----

        /// <summary>Zustand neu holen (nach einem Rechenlauf, einem Vergleichswechsel oder einem Fenster).
        /// Die gewählte Anlage bleibt, wo sie noch da ist.</summary>
        public void Auffrischen()
        {
            // Missing Laden and a null result both lead to an empty snapshot.
            _stand = Laden?.Invoke() ?? new KostenStand();
            // Replaces whatever status was showing with the snapshot's own line; null becomes
            // empty.
            _status = _stand.Statuszeile ?? "";
            // A refresh always clears the error style.
            _statusFehler = false;
            // The selection survives only if its key still exists among the new rows.
            bool vorhanden = false;
            // Looks for the selected key among the new plant rows.
            foreach (var z in _stand.Komponenten)
                if (z.Schluessel == _anlage) { vorhanden = true; break; }
            // Example: with plant 7 selected and new rows keyed 3 and 5, _anlage becomes -1 and
            // the carrier mark becomes 0. If the key still exists, the old carrier mark stays; it
            // is not read again from the row.
            if (!vorhanden) _anlage = -1;
            // The carrier mark is cleared together with the selection.
            if (!vorhanden) _traegerMarke = 0;
            // Requests a render for the new state.
            StateHasChanged();
        }

        /// <summary>Die Einträge der Vergleichswahl.</summary>
        private IReadOnlyList<Vergleichswahl.Eintrag> Vergleichseintraege
        {
            // Builds one picker entry per version.
            get
            {
                var liste = new List<Vergleichswahl.Eintrag>();
                // The base project is labelled with its Art. Any other version uses its
                // Bezeichner, or its Projektname when Bezeichner is empty. The last argument flags
                // the base project.
                foreach (var v in _stand.Versionen)
                    liste.Add(new Vergleichswahl.Eintrag(v.IdProjekt,
                        v.IstStamm ? v.Art : (string.IsNullOrEmpty(v.Bezeichner) ? v.Projektname : v.Bezeichner), v.IstStamm));
                return liste;
            }
        }

        /// <summary>
        /// Forwards the picker's new selection.
        /// </summary>
        private void BeiVergleich(IReadOnlyList<int> ids)
        {
            // Changes that arrive during a run are dropped and the host is not told.
            if (_laeuft) return;
            // The host stores the selection first; the refresh then reads it back through the new
            // snapshot.
            VergleichGewaehlt?.Invoke(ids);
            Auffrischen();
        }

        // ---- Wahl und Markierung ----

        private int _anlage = -1;
        /// <summary>
        /// Carrier id to highlight in the carrier table; 0 means none.
        /// </summary>
        private int _traegerMarke;

        /// <summary>Die Anlagenwahl; sie markiert auch den Träger der gewählten Zeile.</summary>
        private void AnlageWaehlen(KostenZeile z)
        {
            // Stores the row's key, which the plant table compares against to show the selection.
            _anlage = z.Schluessel;
            // Stores the row's carrier id for highlighting.
            _traegerMarke = z.TraegerId;
        }

        /// <summary>Die Träger-Kosten-Tafel hebt die Zeile hervor, zu der die Anlagenwahl führt.</summary>
        private bool Markiert(TraegerZeile t)
        {
            // Example: with mark 4, every carrier row whose TraegerId is 4 is highlighted; with
            // mark 0 none is.
            return _traegerMarke > 0 && t.TraegerId == _traegerMarke;
        }

        /// <summary>
        /// Maps the row kind to a CSS class.
        /// </summary>
        private static string Zeilenklasse(ZeilenArt art)
        {
            switch (art)
            {
                // Row kinds without a case below get no extra class.
                case ZeilenArt.OhnePosition:   return "epos-zeile--fehlt";
                case ZeilenArt.OhneZuordnung:  return "epos-zeile--lose";
                case ZeilenArt.Summe:          return "epos-zeile--summe";
                case ZeilenArt.Hinweis:        return "epos-zeile--hinweis";
                default:                        return "";
            }
        }

        /// <summary>Die gewählte Anlagenzeile (null = keine).</summary>
        private KostenZeile GewaehlteZeile()
        {
            // Returns the first row whose key matches _anlage, or null when none matches. The host
            // delegates receive this value and so may get null.
            foreach (var z in _stand.Komponenten)
                if (z.Schluessel == _anlage) return z;
            return null;
        }

        // ---- Die Fenster der Kostenverwaltung und der Energieträgerverwaltung ----

        /// <summary>Die Parameter des offenen Fensters.</summary>
        private IReadOnlyDictionary<string, object> _gaben;

        /// <summary>Liefert die Parameter des Kostenverwaltungsfensters zur gewählten Zeile (null = nicht öffnen).</summary>
        [Parameter] public Func<KostenZeile, IReadOnlyDictionary<string, object>> VerwaltungGaben { get; set; }

        /// <summary>Liefert die Parameter des Energieträgerfensters zur gewählten Zeile (null = nicht öffnen).</summary>
        [Parameter] public Func<KostenZeile, IReadOnlyDictionary<string, object>> TraegerGaben { get; set; }

        /// <summary>
        /// Which overlay is open; Keins means none.
        /// </summary>
        private Unterdialog _offen = Unterdialog.Keins;
        /// <summary>
        /// Exposed publicly through OffenerUnterdialog.
        /// </summary>
        public enum Unterdialog { Keins, Verwaltung, Traeger }

        /// <summary>
        /// Opens the cost management dialog.
        /// </summary>
        private void VerwaltungOeffnen()
        {
            // Repeats the toolbar's lock conditions, since the handler does not rely on the
            // button's disabled attribute.
            if (!_stand.Bedienbar || _laeuft || VerwaltungGaben == null) return;
            // The host receives the selected row, which is null when nothing is selected.
            var gab = VerwaltungGaben(GewaehlteZeile());
            // A null result leaves the dialog closed.
            if (gab == null) return;
            // The parameters are stored before the overlay opens.
            _gaben = gab;
            // The next render shows the cost management overlay.
            _offen = Unterdialog.Verwaltung;
        }

        /// <summary>Das offene Fenster ist zu: der Stand wird neu geholt.</summary>
        private void Fertig(bool ok)
        {
            // The ok flag is ignored: any way of closing clears the dialog and reloads the
            // snapshot.
            _offen = Unterdialog.Keins;
            // Clearing the parameters empties both overlays.
            _gaben = null;
            // Reloads the snapshot so the page shows any changes made in the dialog.
            Auffrischen();
        }

        /// <summary>
        /// Same steps as VerwaltungOeffnen, using TraegerGaben and the Traeger overlay.
        /// </summary>
        private void TraegerOeffnen()
        {
            // Same lock conditions as the toolbar.
            if (!_stand.Bedienbar || _laeuft || TraegerGaben == null) return;
            // The host receives the selected row, possibly null.
            var gab = TraegerGaben(GewaehlteZeile());
            // A null result leaves the dialog closed.
            if (gab == null) return;
            _gaben = gab;
            // The next render shows the carrier overlay.
            _offen = Unterdialog.Traeger;
        }

        // ---- Positionen ohne Anlagenzuordnung löschen und mit dem Kostenkatalog abgleichen ----

        private string _loeschfrage = "";

        /// <summary>
        /// A non-null value means the delete confirmation is open for this row.
        /// </summary>
        private KostenZeile _loeschzeile;

        /// <summary>
        /// Question text for the reconciliation confirmation.
        /// </summary>
        private string _abgleichfrage = "";

        /// <summary>
        /// A non-null value means the reconciliation confirmation is open for this row.
        /// </summary>
        private KostenZeile _abgleichzeile;

        /// <summary>Stellt die Rückfrage zum Löschen; gibt es nichts zu löschen, kommt die Meldung in die Statuszeile.</summary>
        private void LoeschenFragen(KostenZeile z)
        {
            // Ignores rows that are not deletable, a missing question delegate, and any call
            // during a run.
            if (!z.Loeschbar || LoeschFrage == null || _laeuft) return;
            // The host builds the question for this row.
            var frage = LoeschFrage(z);
            // An empty question means there is nothing to delete. LoeschNichts may then put a
            // plain, non-error message in the status line, and no confirmation opens.
            if (string.IsNullOrEmpty(frage))
            {
                var keine = LoeschNichts?.Invoke(z);
                if (!string.IsNullOrEmpty(keine)) { _status = keine; _statusFehler = false; }
                return;
            }
            // Storing the row opens the confirmation on the next render.
            _loeschzeile = z;
            _loeschfrage = frage;
        }

        /// <summary>Stellt die Rückfrage zum Abgleich mit dem Kostenkatalog.</summary>
        private void AbgleichenFragen(KostenZeile z)
        {
            // Same guards as LoeschenFragen, using the reconciliation flag and delegate.
            if (!z.Abgleichbar || AbgleichFrage == null || _laeuft) return;
            var frage = AbgleichFrage(z);
            // Unlike deletion, an empty question returns without any message.
            if (string.IsNullOrEmpty(frage)) return;
            // Storing the row opens the reconciliation confirmation on the next render.
            _abgleichzeile = z;
            _abgleichfrage = frage;
        }

        private void AbgleichBeantwortet(bool? antwort)
        {
            // The row is taken and cleared before anything else, so the confirmation closes
            // whatever the answer. Only an explicit true goes on.
            var z = _abgleichzeile;
            _abgleichzeile = null;
            // A false or null answer, a missing row, or a missing Abgleichen delegate ends here.
            if (antwort != true || z == null || Abgleichen == null) return;
            // The host reconciles first. Auffrischen then resets the status to the snapshot line,
            // and a non-empty host message replaces it, without the error style.
            var status = Abgleichen(z);
            // Reloads so the table shows the reconciled costs.
            Auffrischen();
            // The host's message wins over the snapshot's line.
            if (!string.IsNullOrEmpty(status)) _status = status;
        }

        /// <summary>
        /// Mirrors AbgleichBeantwortet for deletion.
        /// </summary>
        private void LoeschenBeantwortet(bool? antwort)
        {
            // Takes the pending row, and clearing it closes the confirmation.
            var z = _loeschzeile;
            _loeschzeile = null;
            // Only an explicit true with a row and a Loeschen delegate continues.
            if (antwort != true || z == null || Loeschen == null) return;
            // Deletes first, then reloads, then shows the host's message if there is one.
            var status = Loeschen(z);
            Auffrischen();
            // A non-empty message replaces the status line set by Auffrischen.
            if (!string.IsNullOrEmpty(status)) _status = status;
        }

        // ---- Neu berechnen ----

        /// <summary>Die gewählten Varianten ohne die Stammvariante, jede nur einmal.</summary>
        private List<int> GewaehlteVariantenOhneStamm()
        {
            // Collects the ids of every version marked as the base project.
            var stamm = new HashSet<int>();
            // Any version flagged IstStamm counts.
            foreach (var v in _stand.Versionen)
                if (v.IstStamm) stamm.Add(v.IdProjekt);
            // Keeps the selection order and skips repeats.
            var liste = new List<int>();
            // Example: base project id 1 and a selection of [1, 3, 3, 5] give [3, 5].
            foreach (var id in _stand.GewaehlteVarianten)
                if (!stamm.Contains(id) && !liste.Contains(id)) liste.Add(id);
            return liste;
        }

        /// <summary>
        /// Runs a calculation. This is the only place where _laeuft becomes true.
        /// </summary>
        private async Task NeuBerechnen()
        {
            // A run already in progress, a snapshot that is not operable, or a missing delegate
            // stops it.
            if (_laeuft || !_stand.Bedienbar || Berechnen == null) return;
            // The variant ids are taken before the run starts.
            var ids = GewaehlteVariantenOhneStamm();
            // Locks the page before anything else.
            _laeuft = true;
            // Resets the progress state so nothing from a previous run shows. _gesamt goes back to
            // 1.
            _aktuell = 0; _gesamt = 1; _laufText = "";
            // Renders once before the await, so the progress block and the disabled controls show
            // while the run is pending.
            StateHasChanged();
            try
            {
                // Melden is passed in as the progress callback.
                var ergebnis = await Berechnen(ids, Melden);
                if (_entsorgt) return; // die Seite ist inzwischen abgebaut
                // On a cancelled run only the status line changes; the snapshot is not reloaded.
                if (ergebnis.Abgebrochen) { _status = StatusAbgebrochen; _statusFehler = false; return; }
                // Erst den neuen Stand zeigen, dann einen Fehler des Laufs in die Statuszeile schreiben.
                Auffrischen();
                // An error text from the run marks the status line as an error.
                if (!string.IsNullOrEmpty(ergebnis.Fehler)) { _status = ergebnis.Fehler; _statusFehler = true; }
            }
            catch (Exception ex)
            {
                // Nothing is written to a page that has already been disposed.
                if (_entsorgt) return;
                // The message of the exception is passed as the first format argument to
                // RechenfehlerText, using the current culture.
                _status = string.Format(System.Globalization.CultureInfo.CurrentCulture, RechenfehlerText, ex.Message);
                _statusFehler = true;
            }
            finally
            {
                // The finally block runs on every return path, so the lock is always lifted. A
                // disposed page does not render.
                _laeuft = false;
                // A final render shows the unlocked controls.
                if (!_entsorgt) StateHasChanged();
            }
        }

        /// <summary>
        /// Progress callback used by NeuBerechnen.
        /// </summary>
        private void Melden(Laufschritt s)
        {
            // InvokeAsync moves the update onto the component's dispatcher, whichever thread calls
            // Melden.
            InvokeAsync(() =>
            {
                // A report that arrives after disposal is dropped.
                if (_entsorgt) return;
                // Only a positive total updates the bar. Example: Aktuell 12 with Gesamt 10 sets
                // the value to 10, while the text still reads (12/10). With Gesamt 0 the bar keeps
                // its previous values.
                if (s.Gesamt > 0) { _gesamt = s.Gesamt; _aktuell = Math.Min(s.Aktuell, s.Gesamt); }
                // The counter prefix is added only when the total is known.
                _laufText = s.Gesamt > 0 ? $"({s.Aktuell}/{s.Gesamt}) {s.Text}" : s.Text;
                // Renders the new progress.
                StateHasChanged();
            });
        }

        /// <summary>Bittet den laufenden Rechenweg um Abbruch.</summary>
        private void LaufAbbrechen()
        {
            // Only forwards the request. The page leaves its running state when the Berechnen task
            // completes.
            Abbrechen?.Invoke();
        }
    }
}
