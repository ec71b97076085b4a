/*
 * Renders a searchable catalog of placeholder rows as an accessible grid, shows the notation of
 * the chosen row in a read-only field, and lets the user jump to where that placeholder appears in
 * the app. The search text arrives through the Suche parameter or the search field, lives in
 * _suche, and drives the cached Treffer list that both the count line and the table read. Choosing
 * a row stores it in _gewaehlt and sets _markieren, so OnAfterRenderAsync selects the notation
 * through JS once the field exists in the DOM. The show-in-app button resolves a location through
 * OrteFinden or Vorlagenfeldorte.Finde and Vorlagenfeldzeige and closes the dialog only on
 * success. Its failure reasons and the optional Baukasten save result share one status line,
 * _baukastenMeldung.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;

namespace EPOS.UI.Dialoge.Berichte
{
    /// <summary>
    /// Der Platzhalterkatalog im Vorlageneditor: das durchsuchbare Verzeichnis aller Platzhalter. Eine gewählte
    /// Zeile zeigt die Schreibweise des Platzhalters zum Markieren und Kopieren und bietet an, den Platzhalter
    /// in der App zu zeigen. Optional lässt sich ein Baukasten speichern.
    /// </summary>
    public class PlatzhalterkatalogDialog : ComponentBase
    {
        /// <summary>Besitzt der Dialog seinen sichtbaren Titel und Schließen-Knopf?</summary>
        [Parameter]
        public bool TitelAnzeigen { get; set; } = true;

        /// <summary>
        /// The catalog rows. A null value is tolerated because every read goes through Alle, which
        /// substitutes an empty array.
        /// </summary>
        [Parameter]
        public IReadOnlyList<Katalogzeile> Eintraege { get; set; } = System.Array.Empty<Katalogzeile>();

        /// <summary>
        /// The search text from the parent. OnParametersSet copies it into _suche only when it
        /// differs from the last value it saw, so a parent re-render with an unchanged value does
        /// not overwrite what the user has typed since.
        /// </summary>
        [Parameter]
        public string Suche { get; set; } = "";

        [Parameter]
        public PlatzhalterkatalogTexte Texte { get; set; } = new PlatzhalterkatalogTexte();

        /// <summary>
        /// Raised with every text typed into the search field, which lets the parent bind Suche
        /// two-way.
        /// </summary>
        [Parameter]
        public EventCallback<string> SucheChanged { get; set; }

        /// <summary>Der Hilfeschlüssel des Infoknopfs.</summary>
        [Parameter]
        public string HilfeSchluessel { get; set; } = "UcBericht.btn_Help_Platzhalterkatalog";

        /// <summary>
        /// Invoked by the close cross, the close button, Escape, and a successful show-in-app. The
        /// dialog never hides itself; the parent must react.
        /// </summary>
        [Parameter]
        public EventCallback Geschlossen { get; set; }

        /// <summary>
        /// „Baukasten speichern": ohne diesen Parameter erscheint der Knopf nicht. Das Ergebnis des Aufrufs ist die
        /// Meldung des Dialogs; ein fehlgeschlagener Aufruf meldet die Nachricht der Ausnahme.
        /// </summary>
        [Parameter]
        public System.Func<Task<string>>? BaukastenSpeichern { get; set; }

        /// <summary>
        /// Findet die Orte eines Katalogschlüssels in der App — sonst <c>Vorlagenfeldorte.Finde</c>.
        /// </summary>
        [Parameter]
        public System.Func<string, IReadOnlyList<Vorlagenfeldort>>? OrteFinden { get; set; }

        /// <summary>
        /// Handed to Vorlagenfeldansicht.Aus when a placeholder is shown in the app.
        /// </summary>
        [Inject]
        private System.IServiceProvider? Dienstverzeichnis { get; set; }

        /// <summary>
        /// Used only by Markieren. There its null-forgiving use is covered by catching
        /// InvalidOperationException among others.
        /// </summary>
        [Inject]
        private IJSRuntime? Js { get; set; }

        /// <summary>
        /// The root div, captured so the first render can focus it and Escape reaches BeiTaste
        /// without a click first.
        /// </summary>
        private ElementReference _wurzel;

        /// <summary>Der Aufbau-Fokus.</summary>
        private bool _ersterAufbau = true;

        /// <summary>Das Feld der Schreibweise.</summary>
        private readonly string _schreibweiseId =
            "epos-vorlage-schreibweise-" + System.Guid.NewGuid().ToString("N");

        /// <summary>
        /// _suche is the working search text. _sucheGesehen is the last Suche parameter value
        /// adopted; it starts as null, so the default "" differs and is adopted on the first
        /// parameter pass.
        /// </summary>
        private string _suche = "";
        private string? _sucheGesehen;
        /// <summary>
        /// Status text shared by the Baukasten save and by show-in-app failures; whichever ran last
        /// overwrites it.
        /// </summary>
        private string _baukastenMeldung = "";

        /// <summary>Der Suchtext des Dialogs.</summary>
        public string? Suchtext => _suche;

        /// <summary>Die Meldung des Dialogs zum letzten Aufruf; leer, solange nichts gemeldet wurde.</summary>
        public string Baukastenmeldung => _baukastenMeldung;

        /// <summary>Der gewählte Katalogschlüssel; null ohne Wahl.</summary>
        public string? GewaehlterSchluessel => _gewaehlt?.Schluessel;

        /// <summary>Die gewählte Katalogzeile, deren Schreibweise angezeigt wird.</summary>
        private Katalogzeile? _gewaehlt;

        /// <summary>Das Markieren nach dem Rendern (die Schreibweise-Zelle ist erst nach dem Rendern im DOM).</summary>
        private bool _markieren;

        /// <summary>Sperrt den Baukasten-Knopf, solange der Aufruf läuft.</summary>
        private bool _baukastenLaeuft;

        /// <summary>
        /// Null-safe view of Eintraege that every count, filter and lookup uses.
        /// </summary>
        private System.Collections.Generic.IReadOnlyList<Katalogzeile> Alle => Eintraege ?? System.Array.Empty<Katalogzeile>();

        /// <summary>
        /// Die gefilterten Zeilen, gemerkt: bei gleichem Katalog und gleichem Suchtext nur ein Durchlauf.
        /// </summary>
        private System.Collections.Generic.IReadOnlyList<Katalogzeile> _treffer = System.Array.Empty<Katalogzeile>();
        /// <summary>
        /// Cache keys for _treffer: the list reference, its count, and the search text it was
        /// filtered with. The count starts at -1, which no list can have, so the first read always
        /// filters.
        /// </summary>
        private System.Collections.Generic.IReadOnlyList<Katalogzeile>? _trefferAus;
        private int _trefferZahl = -1;
        private string? _trefferSuche;

        /// <summary>
        /// Filters lazily and reuses the result. BuildRenderTree reads Treffer through Zahlzeile,
        /// the empty check and the table, but filtering runs at most once per render.
        /// </summary>
        private System.Collections.Generic.IReadOnlyList<Katalogzeile> Treffer
        {
            get
            {
                // Recomputes when Eintraege is a different object, when its count changed, or when
                // the search text differs by ordinal comparison. A list changed in place with the
                // same count keeps the old result.
                if (!ReferenceEquals(_trefferAus, Alle) || _trefferZahl != Alle.Count
                    || !string.Equals(_trefferSuche, _suche, System.StringComparison.Ordinal))
                {
                    // Platzhalterkatalogsuche.Filtern receives the raw text, including
                    // whitespace-only text, which Zahlzeile treats as no search.
                    _treffer = Platzhalterkatalogsuche.Filtern(Alle, _suche);
                    _trefferAus = Alle;
                    _trefferZahl = Alle.Count;
                    _trefferSuche = _suche;
                }
                return _treffer;
            }
        }

        /// <summary>
        /// With a blank search this shows the total, for example Format(Anzahl, 120). Otherwise it
        /// shows hits and total, for example Format(AnzahlGefiltert, 7, 120) when 7 of 120 rows
        /// match.
        /// </summary>
        private string Zahlzeile => string.IsNullOrWhiteSpace(_suche)
            ? Format(Texte.Anzahl, Alle.Count)
            : Format(Texte.AnzahlGefiltert, Treffer.Count, Alle.Count);

        /// <summary>
        /// Compares keys rather than references, so a row stays highlighted after OnParametersSet
        /// re-binds _gewaehlt to a new catalog object with the same key.
        /// </summary>
        private bool IstGewaehlt(Katalogzeile z) => _gewaehlt != null
            && string.Equals(_gewaehlt.Schluessel, z.Schluessel, System.StringComparison.Ordinal);

        /// <summary>
        /// Builds the dialog by hand with literal sequence numbers. Each helper and branch uses its
        /// own number range, so the renderer's diff can match frames across renders; new frames
        /// need unused numbers.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-dialog epos-vorlage-katalog");
            // tabindex -1 makes the div focusable by script without adding it to the tab order,
            // which the first-render focus relies on.
            builder.AddAttribute(2, "tabindex", "-1");
            // Sits on the root, so Escape pressed anywhere inside the dialog bubbles up to
            // BeiTaste.
            builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
            builder.AddElementReferenceCapture(4, referenz => _wurzel = referenz);

            KopfAufbauen(builder);

            builder.OpenElement(17, "p");
            builder.AddAttribute(18, "class", "epos-leisezeile epos-vorlage-kataloghinweis");
            builder.AddContent(19, Texte.Hinweis);
            builder.CloseElement();

            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "epos-vorlage-katalogsuche");
            builder.OpenComponent<Textfeld>(23);
            builder.AddComponentParameter(24, "Bezeichnung", Texte.LabelSuche);
            builder.AddComponentParameter(25, "Wert", _suche);
            builder.AddComponentParameter(26, "WertChanged", EventCallback.Factory.Create<string>(this, BeiSuche));
            builder.AddComponentParameter(27, "Platzhalter", Texte.SuchePlatzhalter);
            builder.CloseComponent();
            builder.CloseElement();

            // Tells an empty catalog (Leer) apart from a search without hits (KeinTreffer). With
            // no rows, the count line is not shown either.
            if (Alle.Count == 0)
            {
                builder.OpenElement(28, "p");
                builder.AddAttribute(29, "class", "epos-leisezeile epos-vorlage-katalogleer");
                builder.AddContent(30, Texte.Leer);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(31, "p");
                builder.AddAttribute(32, "class", "epos-leisezeile epos-vorlage-katalogzahl");
                builder.AddAttribute(33, "role", "status");
                builder.AddContent(34, Zahlzeile);
                builder.CloseElement();
                if (Treffer.Count == 0)
                {
                    builder.OpenElement(35, "p");
                    builder.AddAttribute(36, "class", "epos-leisezeile epos-vorlage-katalogleer");
                    builder.AddContent(37, Texte.KeinTreffer);
                    builder.CloseElement();
                }
                else
                {
                    TabelleAufbauen(builder);
                }
            }

            // The notation panel appears only while a row is chosen. Clearing the search or
            // filtering the row out keeps it, because _gewaehlt is independent of Treffer.
            if (_gewaehlt != null)
            {
                SchreibweiseAufbauen(builder, _gewaehlt);
            }

            LeisteAufbauen(builder);

            builder.CloseElement();
        }

        private void KopfAufbauen(RenderTreeBuilder builder)
        {
            builder.OpenElement(5, "div");
            // Without a title, the modifier class is added and the close cross is omitted. Escape
            // and the close button in the bar still raise Geschlossen.
            builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
            if (TitelAnzeigen)
            {
                builder.OpenElement(7, "h1");
                builder.AddAttribute(8, "class", "epos-dialog-titel");
                builder.AddContent(9, Texte.Titel);
                builder.CloseElement();
            }
            // The info button is rendered whether or not the title is shown, with the title text
            // as its fallback short text and dialog name.
            builder.OpenComponent<InfoKnopf>(10);
            builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
            builder.AddComponentParameter(12, "StandardKurztext", Texte.Titel);
            builder.AddComponentParameter(13, "Dialogname", Texte.Titel);
            builder.CloseComponent();
            if (TitelAnzeigen)
            {
                builder.OpenComponent<Schliesskreuz>(14);
                builder.AddComponentParameter(15, "Geschlossen", EventCallback.Factory.Create(this, Schliessen));
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        private void TabelleAufbauen(RenderTreeBuilder builder)
        {
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "epos-raster-huelle epos-vorlage-kataloghuelle");
            builder.OpenElement(40, "table");
            builder.AddAttribute(41, "class", "epos-raster epos-vorlage-katalogtabelle");
            builder.AddAttribute(42, "role", "grid");
            builder.AddAttribute(43, "aria-readonly", "true");
            builder.AddAttribute(44, "aria-multiselectable", "false");
            builder.AddAttribute(45, "aria-label", Texte.Liste);

            builder.OpenElement(46, "thead");
            builder.AddAttribute(47, "role", "rowgroup");
            builder.OpenElement(48, "tr");
            builder.AddAttribute(49, "role", "row");
            builder.OpenElement(50, "th");
            builder.AddAttribute(51, "scope", "col");
            builder.AddAttribute(52, "role", "columnheader");
            builder.AddContent(53, Texte.SpalteSchluessel);
            builder.CloseElement();
            builder.OpenElement(55, "th");
            builder.AddAttribute(56, "scope", "col");
            builder.AddAttribute(57, "role", "columnheader");
            builder.AddContent(58, Texte.SpalteArt);
            builder.CloseElement();
            builder.OpenElement(60, "th");
            builder.AddAttribute(61, "scope", "col");
            builder.AddAttribute(62, "role", "columnheader");
            builder.AddContent(63, Texte.SpalteKontext);
            builder.CloseElement();
            builder.OpenElement(65, "th");
            builder.AddAttribute(66, "scope", "col");
            builder.AddAttribute(67, "role", "columnheader");
            builder.AddContent(68, Texte.SpalteBeschreibung);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(70, "tbody");
            builder.AddAttribute(71, "role", "rowgroup");
            // One row per hit. Each row captures its own zeile for the click handlers, so the
            // handlers select the row that was rendered.
            foreach (var zeile in Treffer)
            {
                var gewaehlt = IstGewaehlt(zeile);
                builder.OpenElement(72, "tr");
                builder.AddAttribute(73, "class", gewaehlt
                    ? "epos-vorlage-katalogzeile epos-vorlage-katalogzeile--gewaehlt"
                    : "epos-vorlage-katalogzeile");
                builder.AddAttribute(74, "role", "row");
                builder.AddAttribute(75, "aria-selected", gewaehlt ? "true" : "false");
                // The whole row is clickable for the mouse. The button in the first cell gives
                // keyboard users the same action.
                builder.AddAttribute(76, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Waehlen(zeile)));

                builder.OpenElement(77, "td");
                builder.AddAttribute(78, "class", "epos-vorlage-katalogschluessel");
                builder.AddAttribute(79, "role", "gridcell");
                builder.OpenElement(80, "button");
                builder.AddAttribute(81, "type", "button");
                builder.AddAttribute(82, "class", "epos-vorlage-katalogwahl");
                builder.AddAttribute(83, "aria-pressed", gewaehlt ? "true" : "false");
                builder.AddAttribute(84, "aria-label", Format(Texte.ZeileWaehlen, zeile.Schluessel));
                builder.AddAttribute(85, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Waehlen(zeile)));
                // Stops the click on the button from also reaching the row's onclick, so Waehlen
                // runs once per click.
                builder.AddEventStopPropagationAttribute(86, "onclick", true);
                builder.AddContent(87, zeile.Schluessel);
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(89, "td");
                builder.AddAttribute(90, "role", "gridcell");
                builder.AddContent(91, zeile.Art);
                builder.CloseElement();

                builder.OpenElement(93, "td");
                builder.AddAttribute(94, "role", "gridcell");
                builder.AddContent(95, zeile.Kontext);
                builder.CloseElement();

                builder.OpenElement(97, "td");
                builder.AddAttribute(98, "class", "epos-vorlage-katalogbeschreibung");
                builder.AddAttribute(99, "role", "gridcell");
                builder.AddContent(100, zeile.Beschreibung);
                builder.CloseElement();

                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        private void SchreibweiseAufbauen(RenderTreeBuilder builder, Katalogzeile gewaehlt)
        {
            builder.OpenElement(101, "div");
            builder.AddAttribute(102, "class", "epos-vorlage-schreibweise");
            builder.AddAttribute(103, "id", _schreibweiseId);
            builder.OpenComponent<Textfeld>(104);
            builder.AddComponentParameter(105, "Bezeichnung", Texte.LabelSchreibweise);
            builder.AddComponentParameter(106, "NurLesen", true);
            // The displayed notation is derived from the key by
            // Platzhalterkatalogsuche.Schreibweise, not stored on the row.
            builder.AddComponentParameter(107, "Wert", Platzhalterkatalogsuche.Schreibweise(gewaehlt.Schluessel));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenComponent<Herleitungszeile>(109);
            builder.AddComponentParameter(110, "Text", Texte.HinweisSchreibweise);
            builder.CloseComponent();
            // The example line appears only when the row carries a non-blank Beispiel.
            if (!string.IsNullOrWhiteSpace(gewaehlt.Beispiel))
            {
                builder.OpenComponent<Herleitungszeile>(111);
                builder.AddComponentParameter(112, "Text", Format(Texte.Beispiel, gewaehlt.Beispiel));
                builder.CloseComponent();
            }

            // The location is resolved on every render of the panel, so OrteFinden runs each time
            // the dialog re-renders while a row is chosen.
            var (ort, grund) = Zielort(gewaehlt);
            var zeigeText = ort == null ? Grundtext(grund) : Format(Texte.ZeigenOrt, ort.Element);

            builder.OpenElement(113, "div");
            builder.AddAttribute(114, "class", "epos-vorlage-katalogzeigen");
            builder.OpenElement(115, "button");
            builder.AddAttribute(116, "type", "button");
            builder.AddAttribute(117, "class", "epos-knopf epos-vorlage-katalogzeigen-knopf");
            // Uses aria-disabled instead of disabled, so the button stays clickable and
            // InDerAppZeigen can report the reason. A null value drops the attribute when a
            // location exists.
            builder.AddAttribute(118, "aria-disabled", ort == null ? "true" : null);
            builder.AddAttribute(119, "title", zeigeText);
            // Reads _gewaehlt at click time rather than the row passed to this method.
            builder.AddAttribute(120, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => InDerAppZeigen(_gewaehlt!)));
            builder.AddContent(121, Texte.InDerAppZeigen);
            builder.CloseElement();
            builder.OpenComponent<Herleitungszeile>(123);
            builder.AddComponentParameter(124, "Text", zeigeText);
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void LeisteAufbauen(RenderTreeBuilder builder)
        {
            builder.OpenElement(125, "div");
            builder.AddAttribute(126, "class", "epos-leiste");
            // The save button exists only when a BaukastenSpeichern delegate is set, and it is
            // disabled while a save runs.
            if (BaukastenSpeichern != null)
            {
                builder.OpenElement(127, "button");
                builder.AddAttribute(128, "type", "button");
                builder.AddAttribute(129, "class", "epos-knopf epos-vorlage-baukasten");
                builder.AddAttribute(130, "disabled", _baukastenLaeuft);
                builder.AddAttribute(131, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BaukastenAusloesen));
                builder.AddContent(132, Texte.BaukastenSpeichern);
                builder.CloseElement();
            }
            // role=status lets assistive technology announce changes to the message.
            builder.OpenElement(133, "span");
            builder.AddAttribute(134, "class", "epos-leiste-fueller epos-status");
            builder.AddAttribute(135, "role", "status");
            builder.AddContent(136, _baukastenMeldung);
            builder.CloseElement();
            builder.OpenElement(138, "button");
            builder.AddAttribute(139, "type", "button");
            builder.AddAttribute(140, "class", "epos-knopf epos-knopf--primaer epos-vorlage-schliessen");
            builder.AddAttribute(141, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Schliessen));
            builder.AddContent(142, Texte.Schliessen);
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Adopts a new Suche value, with null becoming "". It then re-binds the selection to the
        /// row with the same key in the current Eintraege; if that key is gone, _gewaehlt becomes
        /// null and the panel disappears.
        /// </summary>
        protected override void OnParametersSet()
        {
            if (!string.Equals(_sucheGesehen, Suche, System.StringComparison.Ordinal))
            {
                _sucheGesehen = Suche;
                _suche = Suche ?? "";
            }
            if (_gewaehlt != null)
            {
                // die Wahl auf die Zeile des aktuellen Katalogs nachführen
                _gewaehlt = Alle.FirstOrDefault(z => z != null
                    && string.Equals(z.Schluessel, _gewaehlt.Schluessel, System.StringComparison.Ordinal));
            }
        }

        /// <summary>
        /// Focuses the root once on the first render, without scrolling, and performs any pending
        /// notation selection after later renders.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender && _ersterAufbau)
            {
                _ersterAufbau = false;
                await _wurzel.FocusAsync(true);
            }
            if (_markieren && _gewaehlt != null)
            {
                // The flag is cleared before the awaited JS call, so a render that finishes during
                // the call does not start a second selection.
                _markieren = false;
                await Markieren();
            }
        }

        /// <summary>
        /// Keeps the text locally first, so filtering reacts even if the parent ignores
        /// SucheChanged.
        /// </summary>
        private async Task BeiSuche(string text)
        {
            _suche = text ?? "";
            await SucheChanged.InvokeAsync(_suche);
        }

        /// <summary>
        /// Only sets state. The event callback re-renders afterwards, which puts the field in the
        /// DOM, and the flag defers selecting its text to OnAfterRenderAsync.
        /// </summary>
        private void Waehlen(Katalogzeile z)
        {
            _gewaehlt = z;
            _markieren = true;
        }

        /// <summary>
        /// Markiert die Schreibweise im Feld (JS <c>select()</c>).
        /// </summary>
        private async Task Markieren()
        {
            // Looks up the first input inside the element carrying _schreibweiseId and calls
            // select() on it. JS errors, a lost circuit, cancellation and a missing JS runtime are
            // all caught, so a failed selection leaves the dialog unchanged.
            try
            {
                var feld = await Js!.InvokeAsync<IJSObjectReference?>(
                    "document.querySelector", "#" + _schreibweiseId + " input");
                // querySelector yields null when nothing matches, for example if the panel was
                // removed before this ran.
                if (feld == null) return;
                // The JS object reference is released in finally, even when select() throws.
                try { await feld.InvokeVoidAsync("select"); }
                finally { await feld.DisposeAsync(); }
            }
            catch (JSException) { }
            catch (JSDisconnectedException) { }
            catch (System.Threading.Tasks.TaskCanceledException) { }
            catch (System.InvalidOperationException) { }
        }

        private Task Schliessen() => Geschlossen.InvokeAsync();

        /// <summary>
        /// Returns at once when no delegate is set or a save is still running, so repeated clicks
        /// cannot start overlapping saves. A null result becomes an empty message.
        /// </summary>
        private async Task BaukastenAusloesen()
        {
            if (BaukastenSpeichern == null || _baukastenLaeuft) return;
            _baukastenLaeuft = true;
            try
            {
                // Awaiting inside an event callback lets the component render the disabled button
                // before the save finishes, and render again afterwards.
                _baukastenMeldung = (await BaukastenSpeichern()) ?? "";
            }
            catch (System.Exception xex)
            {
                // Ausnahme zeigen statt still schlucken
                _baukastenMeldung = xex.Message;
            }
            finally
            {
                // Re-enables the button after success and after failure alike.
                _baukastenLaeuft = false;
            }
        }

        /// <summary>
        /// Der Ort, an dem der Platzhalter in der App gezeigt wird, oder der Grund, warum es keinen gibt.
        /// </summary>
        private System.ValueTuple<Vorlagenfeldort?, Zeigegrund> Zielort(Katalogzeile z)
        {
            System.Collections.Generic.IReadOnlyList<Vorlagenfeldort>? orte;
            // Uses the injected finder or falls back to Vorlagenfeldorte.Finde. A throwing finder
            // is treated like no result, so Vorlagenfeldzeige.Waehle receives null and picks the
            // reason.
            try { orte = (OrteFinden ?? Vorlagenfeldorte.Finde)(z.Schluessel); }
            catch (System.Exception) { orte = null; }
            return Vorlagenfeldzeige.Waehle(orte);
        }

        /// <summary>Der Grundtext des Grunds.</summary>
        private string Grundtext(Zeigegrund grund) => grund switch
        {
            Zeigegrund.NichtLesend => Texte.ZeigenNichtLesend,
            Zeigegrund.Assistent => Texte.ZeigenAssistent,
            _ => Texte.ZeigenKeinOrt,
        };

        /// <summary>
        /// Zeigt den Platzhalter an seinem Ort in der App und schließt den Dialog; ohne Ort oder bei einem
        /// Fehlschlag bleibt der Dialog offen und meldet den Grund.
        /// </summary>
        private async Task InDerAppZeigen(Katalogzeile z)
        {
            // Resolves the location again at click time, so the outcome matches the current finder
            // rather than the last render.
            var (ort, grund) = Zielort(z);
            if (ort == null)
            {
                _baukastenMeldung = Grundtext(grund);
                return;
            }
            // Builds the app view from the injected service provider.
            var ansicht = Vorlagenfeldansicht.Aus(Dienstverzeichnis);
            // Zeigen reports failure through its return value; the dialog then stays open and
            // shows ZeigenFehler.
            if (!Vorlagenfeldzeige.Zeigen(ansicht, ort, z.Schluessel))
            {
                _baukastenMeldung = Texte.ZeigenFehler;
                return;
            }
            // Closes only after a successful show.
            await Geschlossen.InvokeAsync();
        }

        /// <summary>
        /// Esc schließt.
        /// </summary>
        private Task BeiTaste(KeyboardEventArgs e) => e.Key == "Escape" ? Schliessen() : Task.CompletedTask;

        /// <summary>
        /// Formatiert das Muster mit den Werten; bei einem fehlerhaften Muster werden die Werte angehängt.
        /// </summary>
        private static string Format(string muster, params object?[] werte)
        {
            // Uses the current culture for numbers. A pattern that throws, such as "{0} of {1}"
            // given only 7, yields "{0} of {1} 7". A null pattern formats as "".
            try { return string.Format(CultureInfo.CurrentCulture, muster ?? "", werte); }
            catch (System.FormatException) { return muster + " " + string.Join(" ", werte); }
        }
    }
}
