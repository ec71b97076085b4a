/*
 * Loads simulation results through the Dienste bundle, shows them as a tab strip and runs the
 * static simulation pass with a progress bar. Data comes in through Neuladen, which empties the
 * drawing-model cache and asks Dienste.Laden for a new data object. It runs on init, on every
 * Geaendert event of the page state, after a run and after the heat pump dialog or a variant
 * switch. After the first render a run starts once by itself, unless the results are locked.
 * Progress callbacks reach the renderer through InvokeAsync, and the parameterless Melden tells
 * the host after each change of state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;
using Zeichenmodelle = WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Simulation
{
    /// <summary>
    /// Ergebnisseite der Simulation: Hülle mit Übersicht, Bedarf, den
    /// Erzeugerreitern und dem Endergebnis.
    /// </summary>
    public class SimulationErgebnisSeite : ComponentBase, IDisposable
    {
        /// <summary>
        /// Reference to the rendered tab strip, captured in ReiterBauen. It stays null until that
        /// component exists, and AktivesBlatt then falls back to _blatt.
        /// </summary>
        private Reiter? _reiter;

        /// <summary>
        /// Die Dienste — die Naht zur Datenschicht: Laden, Laufen,
        /// Abbrechen, Speichern.
        /// </summary>
        [Parameter] public SimulationErgebnisDienste? Dienste { get; set; }

        /// <summary>
        /// Der Zustand der Aufgabe. Ändert er sich, werden die Ergebnisse
        /// neu geladen.
        /// </summary>
        [Parameter] public SeitenZustand? Zustand { get; set; }

        /// <summary>Das Projekt, solange kein Zustand gegeben ist.</summary>
        [Parameter] public int StartProjekt { get; set; }

        /// <summary>Meldet einen Wechsel des Abschnittsstands.</summary>
        [Parameter] public EventCallback StandGeaendert { get; set; }

        /// <summary>Nimmt einen Erzeuger auf (aus der Übersicht).</summary>
        [Parameter] public EventCallback<int> ErzeugerAufnehmen { get; set; }

        /// <summary>Der Reiter, der geöffnet wird.</summary>
        [Parameter] public string StartBlatt { get; set; } = "";

        /// <summary>
        /// Ob der statische Durchlauf nach dem Laden von sich aus startet.
        /// </summary>
        [Parameter] public bool Automatikstart { get; set; } = true;

        /// <summary>
        /// Ob der Fortschrittsbalken während des Laufs gezeigt wird.
        /// </summary>
        [Parameter] public bool FortschrittZeigen { get; set; } = true;

        /// <summary>Die Ergebnisanzeige, die an die Reiter weitergereicht wird.</summary>
        public Ergebnisanzeige Anzeige { get; } = new Ergebnisanzeige();

        /// <summary>
        /// Current result data, replaced as a whole by Neuladen. It is never null, because an empty
        /// object takes its place when there is no loader or the loader returns null.
        /// </summary>
        private SimulationErgebnisDaten _daten = new SimulationErgebnisDaten();
        /// <summary>
        /// Drawing models cached by Bildauftrag.Schluessel and shared by every tab through
        /// ModellHolen. Neuladen clears it, so models built from old data are never reused.
        /// </summary>
        private readonly Dictionary<string, Zeichenmodelle.Zeichenmodell> _modelle =
            new Dictionary<string, Zeichenmodelle.Zeichenmodell>();
        /// <summary>
        /// Selected tab key, bound both ways to the Reiter's Aktiv parameter. It starts on the
        /// overview unless OnInitialized takes a non-empty StartBlatt.
        /// </summary>
        private string _blatt = Blatt.Uebersicht;
        /// <summary>
        /// True while a run is awaited. It blocks a second LaufStarten and drives the progress
        /// bar's visibility, and the finally block clears it even when the run throws.
        /// </summary>
        private bool _laeuft;
        /// <summary>
        /// Run share in 0…1, or null for an indeterminate bar. Melden(double?, string) writes it
        /// from the run's callbacks.
        /// </summary>
        private double? _anteil;
        private string _fortschrittText = "";
        /// <summary>
        /// Text of the message banner above the tabs. An empty string hides the banner, and
        /// _meldungStufe picks its level.
        /// </summary>
        private string _meldung = "";
        private WarnStufe _meldungStufe = WarnStufe.Warnung;
        /// <summary>
        /// Whether the overlay with the full run log is open. The Hinweisklappe's Oeffnen sets it,
        /// and closing the overlay clears it.
        /// </summary>
        private bool _volltext;
        /// <summary>
        /// Parameter set for the demand dialog. Non-null means its overlay is shown, and setting it
        /// back to null closes it.
        /// </summary>
        private IReadOnlyDictionary<string, object>? _bedarf;
        /// <summary>
        /// Parameter set for the heat pump dialog. It opens and closes its overlay in the same way
        /// as _bedarf.
        /// </summary>
        private IReadOnlyDictionary<string, object>? _waermepumpe;
        /// <summary>
        /// State of the storage variant comparison: overlay open, computation running, progress
        /// share and text, and the result once it is computed.
        /// </summary>
        private bool _vergleichOffen;
        private bool _vergleichLaeuft;
        private double? _anteilVergleich;
        private string _vergleichText = "";
        private VergleichDaten _vergleich = new VergleichDaten();
        /// <summary>
        /// Makes the automatic start in OnAfterRenderAsync run at most once per component instance.
        /// </summary>
        private bool _startGelaufen;
        /// <summary>
        /// Export object created on first use and then reused, so every CSV tab gets the same
        /// cascaded instance.
        /// </summary>
        private Ganglinienexport? _ganglinienexport;

        // ---- Öffentliche Sicht (Prüfung, Ribbon) ----

        /// <summary>Das Projekt der Ergebnisse.</summary>
        public int IdProjekt => Zustand?.ProjektId ?? StartProjekt;

        /// <summary>Der Schlüssel des aktiven Blatts.</summary>
        public string AktivesBlatt => _reiter?.AktiverSchluessel ?? _blatt;

        /// <summary>
        /// Die Blätter in der Reihenfolge der Reiter — nur die Erzeuger, die
        /// einen Reiter haben, gefolgt von <b>ERGEBNIS</b> — mit ihren Texten.
        /// </summary>
        public IReadOnlyList<(string Schluessel, string Text)> Blaetter
        {
            get
            {
                // Overview and demand always come first and ERGEBNIS always comes last, with only
                // the generators flagged in _daten in between. The keys and their order must match
                // Reiterblaetter, or the tab order and the rendered sheets drift apart.
                var schluessel = new List<string> { "UEBERSICHT", "BEDARF" };
                if (_daten.ReiterWaermepumpe) schluessel.Add("WAERMEPUMPE");
                if (_daten.ReiterHeizkessel) schluessel.Add("HEIZKESSEL");
                if (_daten.ReiterSolarthermie) schluessel.Add("SOLARTHERMIE");
                if (_daten.ReiterBhkw) schluessel.Add("BHKW");
                if (_daten.ReiterKaelteanlage) schluessel.Add("KAELTEANLAGE");
                if (_daten.ReiterPhotovoltaik) schluessel.Add("PHOTOVOLTAIK");
                if (_daten.ReiterStromspeicher) schluessel.Add("STROMSPEICHER");
                schluessel.Add("ERGEBNIS");
                // Each key is paired with its display text from SimulationBlattnamen, so callers
                // get key and label together.
                return schluessel.Select(s => (s, SimulationBlattnamen.Text(s))).ToList();
            }
        }

        /// <summary>
        /// Only the keys, passed to the Reiter as Reihenfolge. The list is rebuilt on each access,
        /// so it follows the current _daten flags.
        /// </summary>
        private IReadOnlyList<string> Blattfolge => Blaetter.Select(b => b.Schluessel).ToList();
        /// <summary>Läuft der Durchlauf?</summary>
        public bool Laeuft => _laeuft;
        /// <summary>Der Laufanteil in 0…1, oder <c>null</c> (dann kreist der
        /// Balken).</summary>
        public double? Anteil => _anteil;
        /// <summary>Die Fortschritts-Unterschrift.</summary>
        public string Fortschrittstext => _fortschrittText;
        /// <summary>Ob der Dienst den Abbruch anbietet.</summary>
        public bool AbbruchMoeglich => Dienste?.Abbrechen != null;

        // ---- Dienste-Naht ----

        /// <summary>
        /// Ob die Gaben für den Bedarfsdialog gegeben sind.
        /// </summary>
        private bool BedarfGabenDa => Dienste?.BedarfGaben != null;

        /// <summary>
        /// Ob die Gaben für den Wärmepumpen-Dialog gegeben sind.
        /// </summary>
        private bool WpGabenDa => Dienste?.WaermepumpenGaben != null;

        /// <summary>
        /// Lays out, in order: the lock banner, the progress bar, the message row, the tab area
        /// inside a fieldset, and then any open overlays. Sequence numbers are fixed literals per
        /// position, so Blazor's diff stays stable when conditional blocks come and go. Nested
        /// fragments restart at 0 because each fragment has its own sequence space.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "pellabex-simerg");
            // The lock banner appears only when the data is locked. The same flag disables the
            // fieldset that holds all tabs.
            if (_daten.Gesperrt)
            {
                builder.OpenComponent<Warnbanner>(2);
                builder.AddComponentParameter(3, "Stufe", WarnStufe.Warnung);
                builder.AddComponentParameter(4, "Text", _daten.Sperrgrund);
                builder.CloseComponent();
            }

            builder.OpenComponent<Fortschritt>(5);
            // The bar is visible only while a run is awaited and the host has not turned progress
            // display off.
            builder.AddComponentParameter(6, "Sichtbar", _laeuft && FortschrittZeigen);
            builder.AddComponentParameter(7, "Anteil", _anteil);
            builder.AddComponentParameter(8, "Text", _fortschrittText);
            // The abort action is passed only when the service provides Abbrechen. Otherwise the
            // parameter is null and the bar gets no cancel callback.
            builder.AddComponentParameter(9, "Abbrechen",
                Dienste?.Abbrechen != null
                    ? EventCallback.Factory.Create(this, Abbrechen)
                    : (EventCallback?)null);
            builder.AddComponentParameter(10, "AbbrechenText", MyResource.Resource.OPT_BTN_ABBRUCH);
            builder.CloseComponent();

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "pellabex-simerg-meldezeile");
            // The banner shows only a non-empty message. LaufStarten clears the text when a new
            // run begins.
            if (!string.IsNullOrEmpty(_meldung))
            {
                builder.OpenComponent<Warnbanner>(13);
                builder.AddComponentParameter(14, "Stufe", _meldungStufe);
                builder.AddComponentParameter(15, "Text", _meldung);
                builder.CloseComponent();
            }
            // Collapsible notice with the run message count. Its Oeffnen callback sets _volltext,
            // and since the callback is bound to this component the page re-renders and the log
            // overlay below appears.
            builder.OpenComponent<Hinweisklappe>(16);
            builder.AddComponentParameter(17, "Anzahl", _daten.LaufmeldungenAnzahl);
            builder.AddComponentParameter(18, "Stufe", (WarnStufe?)WarnStufe.Warnung);
            builder.AddComponentParameter(19, "TextEiner", MyResource.Resource.SIM_LAUFMELDUNG_EINER);
            builder.AddComponentParameter(20, "TextMehrere", MyResource.Resource.SIM_LAUFMELDUNG_MEHRERE);
            builder.AddComponentParameter(21, "AnzeigenText", MyResource.Resource.SIM_LAUFMELDUNG_ANZEIGEN);
            builder.AddComponentParameter(22, "Oeffnen",
                EventCallback.Factory.Create(this, () => { _volltext = true; }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(23, "fieldset");
            builder.AddAttribute(24, "class", "pellabex-simerg-bereich");
            // A disabled fieldset disables every form control inside it, so while the results are
            // locked the tabs cannot be used.
            builder.AddAttribute(25, "disabled", _daten.Gesperrt);
            // Three cascading values are nested: the display, the template field position and the
            // curve export, with the tab strip innermost. Every sheet can therefore take all
            // three. IsFixed fits the display because the property is get-only and keeps one
            // instance.
            builder.OpenComponent<CascadingValue<Ergebnisanzeige>>(26);
            builder.AddComponentParameter(27, "Value", Anzeige);
            builder.AddComponentParameter(28, "IsFixed", true);
            builder.AddComponentParameter(29, "ChildContent", (RenderFragment)(vorlagen =>
            {
                vorlagen.OpenComponent<CascadingValue<Vorlagenfeldposition>>(0);
                vorlagen.AddComponentParameter(1, "Value", _daten.Vorlagenfeldposition);
                vorlagen.AddComponentParameter(2, "ChildContent", (RenderFragment)(export =>
                {
                    export.OpenComponent<CascadingValue<Ganglinienexport>>(0);
                    // This is null when the service has no CsvGanglinie. The tabs then get no
                    // export object.
                    export.AddComponentParameter(1, "Value", GanglinienexportNaht);
                    export.AddComponentParameter(2, "ChildContent", (RenderFragment)ReiterBauen);
                    export.CloseComponent();
                }));
                vorlagen.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();

            // Read-only, fixed-width, multi-line view of the run messages. Closing the overlay
            // clears _volltext.
            if (_volltext)
            {
                builder.OpenComponent<Ueberlagerung>(30);
                builder.AddComponentParameter(31, "Offen", true);
                builder.AddComponentParameter(32, "Titel", MyResource.Resource.SIM_TITEL_MELDUNGEN_LAUF);
                builder.AddComponentParameter(33, "Geschlossen",
                    EventCallback.Factory.Create(this, () => { _volltext = false; }));
                builder.AddComponentParameter(34, "KindInhalt", (RenderFragment)(inhalt =>
                {
                    inhalt.OpenComponent<Textfeld>(0);
                    inhalt.AddComponentParameter(1, "Wert", _daten.Laufmeldungen);
                    inhalt.AddComponentParameter(2, "Mehrzeilig", true);
                    inhalt.AddComponentParameter(3, "Zeilen", 12);
                    inhalt.AddComponentParameter(4, "NurLesen", true);
                    inhalt.AddComponentParameter(5, "Festbreite", true);
                    inhalt.CloseComponent();
                }));
                builder.CloseComponent();
            }

            // The dictionary is copied to a local before the child fragment captures it. The
            // fragment runs only when the overlay renders its content, and by then the field may
            // already be null.
            if (_bedarf != null)
            {
                var gaben = _bedarf;
                builder.OpenComponent<Ueberlagerung>(35);
                builder.AddComponentParameter(36, "Offen", true);
                builder.AddComponentParameter(37, "Titel", MyResource.Resource.SIMERG_TAB_BEDARF);
                builder.AddComponentParameter(38, "Geschlossen",
                    EventCallback.Factory.Create(this, () => { _bedarf = null; }));
                builder.AddComponentParameter(39, "KindInhalt", (RenderFragment)(inhalt =>
                {
                    inhalt.OpenComponent<BedarfErgebnisDialog>(0);
                    // The dictionary's entries become the dialog's parameters. The keys must be
                    // parameter names of BedarfErgebnisDialog.
                    inhalt.AddMultipleAttributes(1, gaben!);
                    inhalt.AddComponentParameter(2, "TitelAnzeigen", false);
                    // The dialog's own close and the overlay's close both just drop the parameter
                    // set. Nothing is reloaded.
                    inhalt.AddComponentParameter(3, "Geschlossen",
                        EventCallback.Factory.Create<bool>(this, () => { _bedarf = null; }));
                    inhalt.CloseComponent();
                }));
                builder.CloseComponent();
            }

            if (_waermepumpe != null)
            {
                // Captured locally for the same reason as the demand parameters above.
                var gaben = _waermepumpe;
                builder.OpenComponent<Ueberlagerung>(40);
                builder.AddComponentParameter(41, "Offen", true);
                builder.AddComponentParameter(42, "Titel", MyResource.Resource.SIM_ERZEUGERNAME_WAERMEPUMPE);
                // The overlay's close only clears the field. Unlike the dialog's close below, it
                // neither tells the service nor reloads.
                builder.AddComponentParameter(43, "Geschlossen",
                    EventCallback.Factory.Create(this, () => { _waermepumpe = null; }));
                builder.AddComponentParameter(44, "KindInhalt", (RenderFragment)(inhalt =>
                {
                    inhalt.OpenComponent<WaermepumpenDialog>(0);
                    inhalt.AddMultipleAttributes(1, gaben!);
                    inhalt.AddComponentParameter(2, "TitelText", "");
                    // The dialog's close goes through WaermepumpeFertig. That passes on whether
                    // the changes were taken over and then reloads the results.
                    inhalt.AddComponentParameter(3, "Geschlossen",
                        EventCallback.Factory.Create<bool>(this, WaermepumpeFertig));
                    inhalt.CloseComponent();
                }));
                builder.CloseComponent();
            }

            // The comparison overlay shows _vergleich, with its own progress fields while
            // VergleichOpen is computing. Both close paths end in VergleichSchliessen.
            if (_vergleichOffen)
            {
                builder.OpenComponent<Ueberlagerung>(45);
                builder.AddComponentParameter(46, "Offen", true);
                builder.AddComponentParameter(47, "Titel", MyResource.Resource.VAR_VGL_TITEL);
                builder.AddComponentParameter(48, "Geschlossen",
                    EventCallback.Factory.Create(this, VergleichSchliessen));
                builder.AddComponentParameter(49, "KindInhalt", (RenderFragment)(inhalt =>
                {
                    inhalt.OpenComponent<SpeicherVariantenVergleich>(0);
                    inhalt.AddComponentParameter(1, "Daten", _vergleich);
                    inhalt.AddComponentParameter(2, "Laeuft", _vergleichLaeuft);
                    inhalt.AddComponentParameter(3, "Anteil", _anteilVergleich);
                    inhalt.AddComponentParameter(4, "FortschrittText", _vergleichText);
                    inhalt.AddComponentParameter(5, "AktivSetzen",
                        EventCallback.Factory.Create<int>(this, VarianteAktivSetzen));
                    // The CSV action exists only when the service provides VergleichCsv. A default
                    // EventCallback has no delegate.
                    inhalt.AddComponentParameter(6, "Csv",
                        Dienste?.VergleichCsv != null
                            ? EventCallback.Factory.Create(this, VergleichCsv)
                            : default);
                    inhalt.AddComponentParameter(7, "Geschlossen",
                        EventCallback.Factory.Create(this, VergleichSchliessen));
                    inhalt.CloseComponent();
                }));
                builder.CloseComponent();
            }

            builder.CloseElement();
        }

        /// <summary>Der Reiter mit allen Blättern.</summary>
        private void ReiterBauen(RenderTreeBuilder builder)
        {
            // Builds the tab strip. Aktiv and AktivChanged bind the selection to _blatt both ways,
            // and the captured reference fills _reiter for AktivesBlatt.
            builder.OpenComponent<Reiter>(0);
            builder.AddComponentParameter(1, "Bezeichnung", MyResource.Resource.SIMERG_TITEL);
            builder.AddComponentParameter(2, "Reihenfolge", Blattfolge);
            builder.AddComponentParameter(3, "Aktiv", _blatt);
            builder.AddComponentParameter(4, "AktivChanged",
                EventCallback.Factory.Create<string>(this, wert => { _blatt = wert; }));
            builder.AddComponentParameter(5, "KindInhalt", Reiterblaetter);
            builder.AddComponentReferenceCapture(6, wert => _reiter = (Reiter)wert);
            builder.CloseComponent();
        }

        /// <summary>
        /// The base sequence numbers are spaced by 10, and each BlattBauen call uses base to
        /// base+3. For example, Heizkessel takes 30 to 33. A missing generator tab therefore never
        /// shifts the numbers of the tabs after it.
        /// </summary>
        private RenderFragment Reiterblaetter => builder =>
        {
            BlattBauen(builder, 0, Blatt.Uebersicht, MyResource.Resource.SIMERG_TAB_UEBERSICHT, UebersichtInhalt);
            BlattBauen(builder, 10, Blatt.Bedarf, MyResource.Resource.SIMERG_TAB_BEDARF, BedarfInhalt);
            if (_daten.ReiterWaermepumpe)
                BlattBauen(builder, 20, Blatt.Waermepumpe, MyResource.Resource.SIM_ERZEUGERNAME_WAERMEPUMPE, WaermepumpeInhalt);
            if (_daten.ReiterHeizkessel)
                BlattBauen(builder, 30, Blatt.Heizkessel, MyResource.Resource.SIM_ERZEUGERNAME_HEIZKESSEL, HeizkesselInhalt);
            if (_daten.ReiterSolarthermie)
                BlattBauen(builder, 40, Blatt.Solarthermie, MyResource.Resource.SIM_ERZEUGERNAME_SOLARTHERMIE, SolarthermieInhalt);
            if (_daten.ReiterBhkw)
                BlattBauen(builder, 50, Blatt.Bhkw, MyResource.Resource.SIM_ERZEUGERNAME_BHKW, BhkwInhalt);
            if (_daten.ReiterKaelteanlage)
                BlattBauen(builder, 60, Blatt.Kaelteanlage, MyResource.Resource.SIMERG_TAB_KAELTEANLAGE, KaelteanlageInhalt);
            if (_daten.ReiterPhotovoltaik)
                BlattBauen(builder, 70, Blatt.Photovoltaik, MyResource.Resource.SIM_PHOTOVOLTAIK, PhotovoltaikInhalt);
            if (_daten.ReiterStromspeicher)
                BlattBauen(builder, 80, Blatt.Stromspeicher, MyResource.Resource.SIM_STROMSPEICHER, StromspeicherInhalt);
            BlattBauen(builder, 90, Blatt.Ergebnis, MyResource.Resource.SIM_ERGEBNIS, ErgebnisInhalt);
        };

        /// <summary>Ein Reiterblatt mit Schlüssel, Titel und Inhalt.</summary>
        private static void BlattBauen(RenderTreeBuilder builder, int sequenz, string schluessel, string titel, RenderFragment inhalt)
        {
            // All four sequence numbers come from the caller's base. Two sheets given bases less
            // than 4 apart would share numbers.
            builder.OpenComponent<Reiterblatt>(sequenz);
            builder.AddComponentParameter(sequenz + 1, "Schluessel", schluessel);
            builder.AddComponentParameter(sequenz + 2, "Titel", titel);
            builder.AddComponentParameter(sequenz + 3, "KindInhalt", inhalt);
            builder.CloseComponent();
        }

        /// <summary>
        /// A delegate handed to every tab, so charts are fetched lazily and share the cache. A new
        /// delegate object is made on each access.
        /// </summary>
        private Func<Bildauftrag, Zeichenmodelle.Zeichenmodell?> Modellgeber =>
            new Func<Bildauftrag, Zeichenmodelle.Zeichenmodell?>(ModellHolen);

        private RenderFragment UebersichtInhalt => builder =>
        {
            builder.OpenComponent<UebersichtReiter>(0);
            builder.AddComponentParameter(1, "Kennzahlen", _daten.Kennzahlen);
            builder.AddComponentParameter(2, "Daten", _daten.Uebersicht);
            builder.AddComponentParameter(3, "Zustand", _daten.Zustand);
            builder.AddComponentParameter(4, "Zustandstext", Zustandstext);
            builder.AddComponentParameter(5, "Bedarf", _daten.Bedarf);
            builder.AddComponentParameter(6, "Modell", Modellgeber);
            // The heat and power rings are requested only when the result is valid. The cold ring
            // also needs Bedarf.Kaelte.RechnetKaelte, and any null along that chain counts as
            // false.
            builder.AddComponentParameter(7, "RingWaerme", ErgebnisSteht ? Modell("RING_WAERME") : null);
            builder.AddComponentParameter(8, "RingStrom", ErgebnisSteht ? Modell("RING_STROM") : null);
            builder.AddComponentParameter(9, "RingKaelte",
                ErgebnisSteht && (_daten.Bedarf?.Kaelte?.RechnetKaelte ?? false)
                    ? Modell("RING_KAELTE")
                    : null);
            // The same dialog opens with true for heat details and false for electricity details.
            // Without BedarfGaben both callbacks stay default, so there is no delegate.
            builder.AddComponentParameter(10, "BedarfDetails",
                BedarfGabenDa ? EventCallback.Factory.Create(this, () => BedarfOeffnen(true)) : default);
            builder.AddComponentParameter(11, "StromDetails",
                BedarfGabenDa ? EventCallback.Factory.Create(this, () => BedarfOeffnen(false)) : default);
            builder.AddComponentParameter(12, "Aufnehmen", ErzeugerAufnehmen);
            builder.CloseComponent();
        };

        private RenderFragment BedarfInhalt => builder =>
        {
            builder.OpenComponent<BedarfReiter>(0);
            builder.AddComponentParameter(1, "Daten", _daten.Bedarf);
            builder.AddComponentParameter(2, "Modell", Modellgeber);
            // Charging figures are requested only when _daten.Laden is present.
            builder.AddComponentParameter(3, "MitLadung", _daten.Laden != null);
            builder.AddComponentParameter(4, "FarbeSetzen", Dienste?.FarbeSetzen);
            builder.AddComponentParameter(5, "FarbeZuruecksetzen", Dienste?.FarbeZuruecksetzen);
            // The tab gets a function rather than a dictionary, so it can fetch the heat or power
            // parameters only when it needs them.
            builder.AddComponentParameter(6, "DetailsGaben",
                BedarfGabenDa ? new Func<bool, IReadOnlyDictionary<string, object>?>(DetailsGaben) : null);
            // Rueckruf turns a missing service action into a default callback, so the tab can test
            // HasDelegate.
            builder.AddComponentParameter(7, "Csv", Rueckruf(Dienste?.CsvBedarf));
            builder.AddComponentParameter(8, "CsvKaelte", Rueckruf(Dienste?.CsvKaelte));
            builder.CloseComponent();
        };

        private RenderFragment WaermepumpeInhalt => builder =>
        {
            builder.OpenComponent<WaermepumpeReiter>(0);
            builder.AddComponentParameter(1, "Daten", _daten.Waermepumpe);
            // The null-conditional makes the comparison true only when Kaelteanlage exists and its
            // Kuehlbetrieb list has at least one entry. With no Kaelteanlage the lifted comparison
            // null > 0 yields false.
            builder.AddComponentParameter(2, "Kuehlbetrieb", _daten.Kaelteanlage?.Kuehlbetrieb.Count > 0);
            builder.AddComponentParameter(3, "BivalenzGrund", _daten.BivalenzGrund);
            builder.AddComponentParameter(4, "Modell", Modellgeber);
            builder.AddComponentParameter(5, "FarbeSetzen", Dienste?.FarbeSetzen);
            builder.AddComponentParameter(6, "FarbeZuruecksetzen", Dienste?.FarbeZuruecksetzen);
            builder.AddComponentParameter(7, "Speichertemperaturen", _daten.Speichertemperaturen);
            builder.AddComponentParameter(8, "Speicherwahl", _daten.Speicherwahl);
            builder.AddComponentParameter(9, "Quelltemperaturen", _daten.Quelltemperaturen);
            builder.AddComponentParameter(10, "SpeichertemperaturFeld", _daten.SpeichertemperaturFeld);
            // Opening the heat pump module is offered only when the service supplies
            // WaermepumpenGaben.
            builder.AddComponentParameter(11, "ModulOeffnen",
                WpGabenDa ? EventCallback.Factory.Create(this, WaermepumpeOeffnen) : default);
            builder.AddComponentParameter(12, "Csv", Rueckruf(Dienste?.CsvWaermepumpe));
            builder.CloseComponent();
        };

        private RenderFragment HeizkesselInhalt => builder =>
        {
            builder.OpenComponent<HeizkesselReiter>(0);
            builder.AddComponentParameter(1, "Daten", _daten.Heizkessel);
            builder.AddComponentParameter(2, "Modell", Modellgeber);
            builder.AddComponentParameter(3, "FarbeSetzen", Dienste?.FarbeSetzen);
            builder.AddComponentParameter(4, "FarbeZuruecksetzen", Dienste?.FarbeZuruecksetzen);
            builder.AddComponentParameter(5, "Brennstoffe", _daten.KesselBrennstoffe);
            builder.AddComponentParameter(6, "BrennstoffDefiniert", _daten.KesselBrennstoffDefiniert);
            // With no overview data, the heating demand counts as absent.
            builder.AddComponentParameter(7, "BedarfVorhanden", _daten.Uebersicht?.WaermebedarfVorhanden ?? false);
            builder.AddComponentParameter(8, "Csv", Rueckruf(Dienste?.CsvHeizkessel));
            builder.CloseComponent();
        };

        private RenderFragment SolarthermieInhalt => builder =>
        {
            builder.OpenComponent<SolarthermieReiter>(0);
            builder.AddComponentParameter(1, "Daten", _daten.Solarthermie);
            builder.AddComponentParameter(2, "Modell", Modellgeber);
            builder.AddComponentParameter(3, "FarbeSetzen", Dienste?.FarbeSetzen);
            builder.AddComponentParameter(4, "FarbeZuruecksetzen", Dienste?.FarbeZuruecksetzen);
            builder.CloseComponent();
        };

        private RenderFragment BhkwInhalt => builder =>
        {
            builder.OpenComponent<BhkwReiter>(0);
            builder.AddComponentParameter(1, "Daten", _daten.Bhkw);
            builder.AddComponentParameter(2, "Modell", Modellgeber);
            builder.AddComponentParameter(3, "FarbeSetzen", Dienste?.FarbeSetzen);
            builder.AddComponentParameter(4, "FarbeZuruecksetzen", Dienste?.FarbeZuruecksetzen);
            builder.AddComponentParameter(5, "Brennstoffe", _daten.BhkwBrennstoffe);
            builder.AddComponentParameter(6, "BrennstoffDefiniert", _daten.BhkwBrennstoffDefiniert);
            // The presence and demand flags come from the overview and default to false when there
            // is none.
            builder.AddComponentParameter(7, "Praesent", _daten.Uebersicht?.Bhkw ?? false);
            builder.AddComponentParameter(8, "WaermebedarfVorhanden", _daten.Uebersicht?.WaermebedarfVorhanden ?? false);
            builder.AddComponentParameter(9, "StrombedarfVorhanden", _daten.Uebersicht?.StrombedarfVorhanden ?? false);
            builder.CloseComponent();
        };

        private RenderFragment KaelteanlageInhalt => builder =>
        {
            builder.OpenComponent<KaelteanlageReiter>(0);
            builder.AddComponentParameter(1, "Daten", _daten.Kaelteanlage);
            builder.AddComponentParameter(2, "Kaelte", _daten.Bedarf?.Kaelte);
            builder.AddComponentParameter(3, "Modell", Modellgeber);
            builder.AddComponentParameter(4, "FarbeSetzen", Dienste?.FarbeSetzen);
            builder.AddComponentParameter(5, "FarbeZuruecksetzen", Dienste?.FarbeZuruecksetzen);
            builder.CloseComponent();
        };

        private RenderFragment PhotovoltaikInhalt => builder =>
        {
            builder.OpenComponent<PhotovoltaikReiter>(0);
            builder.AddComponentParameter(1, "Daten", _daten.Photovoltaik);
            builder.AddComponentParameter(2, "Modell", Modellgeber);
            builder.AddComponentParameter(3, "MitSpeicher", _daten.Speicher != null);
            builder.AddComponentParameter(4, "Laden", _daten.Laden);
            builder.AddComponentParameter(5, "FarbeSetzen", Dienste?.FarbeSetzen);
            builder.AddComponentParameter(6, "FarbeZuruecksetzen", Dienste?.FarbeZuruecksetzen);
            builder.CloseComponent();
        };

        private RenderFragment StromspeicherInhalt => builder =>
        {
            builder.OpenComponent<StromspeicherReiter>(0);
            builder.AddComponentParameter(1, "Daten", _daten.Speicher);
            builder.AddComponentParameter(2, "Modell", Modellgeber);
            builder.AddComponentParameter(3, "FarbeSetzen", Dienste?.FarbeSetzen);
            builder.AddComponentParameter(4, "FarbeZuruecksetzen", Dienste?.FarbeZuruecksetzen);
            // Storage settings from the loaded parameters. The whole Dienste bundle is passed on,
            // so the tab can reach the services itself.
            builder.AddComponentParameter(5, "Parameter", _daten.Parameter.Speicher);
            builder.AddComponentParameter(6, "Dienste", Dienste);
            builder.AddComponentParameter(7, "Gesperrt", _daten.Gesperrt);
            builder.AddComponentParameter(8, "KonfigurationOeffnen", Rueckruf(Dienste?.KonfigurationOeffnen));
            builder.AddComponentParameter(9, "Csv", Rueckruf(Dienste?.CsvSpeicher));
            // The comparison is offered only when the service can compute it. Opening it starts
            // the computation at once in VergleichOeffnen.
            builder.AddComponentParameter(10, "Vergleich",
                Dienste?.VergleichRechnen != null
                    ? EventCallback.Factory.Create(this, VergleichOeffnen)
                    : default);
            builder.CloseComponent();
        };

        private RenderFragment ErgebnisInhalt => builder =>
        {
            builder.OpenComponent<ErgebnisReiter>(0);
            builder.AddComponentParameter(1, "Autarkie", _daten.Autarkie);
            builder.AddComponentParameter(2, "Modell", Modellgeber);
            // Capacity changes typed into the result tab go to the same routine as
            // SpeicherkapazitaetSetzen, so autarky is recomputed either way.
            builder.AddComponentParameter(3, "KapazitaetGeaendert",
                EventCallback.Factory.Create<double>(this, KapazitaetGeaendert));
            builder.AddComponentParameter(4, "WaermegangInhalt", Waermegang);
            builder.AddComponentParameter(5, "StromgangInhalt", Stromgang);
            // The cold-curve content is passed only when cold is computed. With null the tab has
            // no cold part.
            builder.AddComponentParameter(6, "KaeltegangInhalt",
                (_daten.Bedarf?.Kaelte?.RechnetKaelte ?? false) ? Kaeltegang : null);
            builder.CloseComponent();
        };

        /// <summary>
        /// Subscribes to page state changes and loads the data before the first render, so Blaetter
        /// and the sheets already reflect it. A non-empty StartBlatt replaces the default overview.
        /// </summary>
        protected override void OnInitialized()
        {
            if (Zustand != null) Zustand.Geaendert += BeiZustand;
            if (!string.IsNullOrEmpty(StartBlatt)) _blatt = StartBlatt;
            Neuladen();
        }

        public void Dispose()
        {
            // Removes the handler added in OnInitialized, so later state changes no longer reach
            // this disposed page.
            if (Zustand != null) Zustand.Geaendert -= BeiZustand;
        }

        /// <summary>
        /// The state event may come from outside the renderer's context, so reloading and
        /// re-rendering are handed to InvokeAsync. The returned task is discarded.
        /// </summary>
        private void BeiZustand()
        {
            _ = InvokeAsync(() =>
            {
                Neuladen();
                StateHasChanged();
            });
        }

        /// <summary>Lädt die Ergebnisse neu (Dienste).</summary>
        private void Neuladen()
        {
            // The cache is cleared before the new data arrives, so a chart from the old data is
            // never served under the same key.
            _modelle.Clear();
            // If Dienste or Laden is missing, or Laden returns null, an empty data object is used.
            // The page then shows only the fixed tabs.
            _daten = Dienste?.Laden?.Invoke(IdProjekt) ?? new SimulationErgebnisDaten();
        }

        /// <summary>
        /// Runs once, after the first render only. It first notifies the host, then either stays on
        /// the overview when locked or starts the automatic run.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Both checks are needed: firstRender can be true again for a new instance, and the
            // flag stops a repeat within this instance.
            if (!firstRender || _startGelaufen) return;
            _startGelaufen = true;
            Melden();
            if (_daten.Gesperrt)
            {
                // Gesperrt — die Sperrmeldung steht oben, die Reiter bleiben
                // stumm.
                Blattwahl(Blatt.Uebersicht);
                StateHasChanged();
            }
            else if (Automatikstart && Dienste?.Laufen != null)
            {
                // The await keeps this method open until the run ends. Progress renders happen
                // meanwhile through Melden and InvokeAsync.
                await LaufStarten();   // statischer Durchlauf beim Öffnen
                // After the automatic run the overview is selected again, whatever tab was picked
                // during the run.
                Blattwahl(Blatt.Uebersicht);
                StateHasChanged();
            }
        }

        /// <summary>
        /// Only sets the field. Callers re-render themselves.
        /// </summary>
        private void Blattwahl(string schluessel) => _blatt = schluessel;

        /// <summary>
        /// Schaltet von außen auf ein Blatt.
        /// </summary>
        public void BlattWaehlen(string schluessel)
        {
            // An empty key is ignored. Any other key is stored as given, without checking it
            // against Blaetter.
            if (string.IsNullOrEmpty(schluessel)) return;
            Blattwahl(schluessel);
            StateHasChanged();
        }

        /// <summary>
        /// Starts a run unless one is running or the service cannot run. Progress goes back to
        /// indeterminate and the old message is cleared, then a render shows the bar before the
        /// await. After the run the data is reloaded and any returned message is shown as success
        /// or error.
        /// </summary>
        public async Task LaufStarten()
        {
            if (_laeuft || Dienste?.Laufen == null) return;
            _laeuft = true;
            _anteil = null;
            _fortschrittText = MyResource.Resource.SIMERG_LAUF_LAEUFT;
            _meldung = "";
            // Renders before the await, so the bar shows while the service works.
            StateHasChanged();
            Melden();

            Rueckmeldung meldung;
            try
            {
                // The method group picks the two-parameter Melden as the progress callback for the
                // service.
                meldung = await Dienste!.Laufen!(Melden);
            }
            finally
            {
                // Clearing in finally keeps the page runnable after a failed run. The exception
                // still propagates, though, so the reload and message below are skipped.
                _laeuft = false;
            }
            Neuladen();
            // A run that returns no text leaves the banner empty, because the message was cleared
            // at the start.
            if (!string.IsNullOrEmpty(meldung.Text))
            {
                _meldung = meldung.Text;
                _meldungStufe = meldung.Erfolg ? WarnStufe.Erfolg : WarnStufe.Fehler;
            }
            StateHasChanged();
            Melden();
        }

        /// <summary>Fortschritt des Laufs: Anteil und Aktivitätsmeldung.
        /// Von der Dienste-Seite aufgerufen.</summary>
        private void Melden(double? anteil, string text)
        {
            // The fields are written at once on the calling thread. Only the render and the host
            // notice wait for the dispatcher. An empty text falls back to the generic "running"
            // caption.
            _anteil = anteil;
            _fortschrittText = string.IsNullOrEmpty(text)
                ? MyResource.Resource.SIMERG_LAUF_LAEUFT
                : text;
            // Called from the run's thread, so the re-render and the report to the host page are
            // passed to the dispatcher rather than called directly.
            _ = InvokeAsync(() =>
            {
                StateHasChanged();
                Melden();
            });
        }

        /// <summary>
        /// Target of the progress bar's cancel button. It forwards to the public LaufAbbrechen,
        /// which does nothing without Abbrechen.
        /// </summary>
        private void Abbrechen()
        {
            LaufAbbrechen();
        }

        /// <summary>Bricht den laufenden Durchlauf ab.</summary>
        public void LaufAbbrechen() => Dienste?.Abbrechen?.Invoke();

        /// <summary>
        /// Saves through the service and shows its answer. With no save service, Rueckmeldung.Still
        /// stands in.
        /// </summary>
        public void ErgebnisSpeichern()
        {
            // Das Speichern der ermittelten Ergebnisse.
            var meldung = Dienste?.Speichern?.Invoke() ?? Rueckmeldung.Still;
            // Unlike after a run, the text is taken even when empty, so an empty answer hides an
            // earlier banner.
            _meldung = meldung.Text;
            _meldungStufe = meldung.Erfolg ? WarnStufe.Erfolg : WarnStufe.Fehler;
            StateHasChanged();
            Melden();
        }

        /// <summary>Ob der Ergebnisstand speicherbar ist: kein Lauf und ein
        /// gültiges Ergebnis.</summary>
        public bool SpeichernMoeglich => !_laeuft && _daten.ErgebnisGueltig;

        /// <summary>Der Zustand des Ergebnisses.</summary>
        public ErgebnisZustand Ergebniszustand => _daten.Zustand;

        /// <summary>Ob ein gültiges Ergebnis vorhanden ist.</summary>
        public bool ErgebnisSteht => _daten.Zustand == ErgebnisZustand.Gueltig;

        /// <summary>
        /// Der Zustand des Ergebnisses als Text, mit seinem Grund.
        /// </summary>
        public string Zustandstext
        {
            // Builds the status line for the overview. A valid result gives an empty string.
            get
            {
                // A null reason is treated as empty, so the branches below only test its length.
                var grund = _daten.Zustandsgrund ?? "";
                // Veraltet and Abgebrochen use the formatted text only when a reason exists.
                // Abgebrochen also checks whether the reason equals the banner text: if both are
                // "X", the _MELDUNG text is used instead of "X" again. Any other state shows the
                // reason, or the "not computed" text when there is none.
                return _daten.Zustand switch
                {
                    ErgebnisZustand.Gueltig => "",
                    ErgebnisZustand.Veraltet =>
                        grund.Length > 0
                            ? string.Format(MyResource.Resource.SIMERG_ZUSTAND_VERALTET, grund)
                            : MyResource.Resource.SIMERG_ZUSTAND_VERALTET_KURZ,
                    ErgebnisZustand.Abgebrochen =>
                        grund.Length == 0
                            ? MyResource.Resource.SIMERG_ZUSTAND_ABGEBROCHEN_KURZ
                            : _meldung == grund
                                ? MyResource.Resource.SIMERG_ZUSTAND_ABGEBROCHEN_MELDUNG
                                : string.Format(MyResource.Resource.SIMERG_ZUSTAND_ABGEBROCHEN, grund),
                    _ => grund.Length > 0 ? grund : MyResource.Resource.SIMERG_ZUSTAND_NICHT_GERECHNET,
                };
            }
        }

        /// <summary>Meldet einen Wechsel des Abschnittsstands.</summary>
        private void Melden()
        {
            // Tells the host only when a handler is bound. The task is not awaited, so host errors
            // do not reach this call.
            if (StandGeaendert.HasDelegate) _ = StandGeaendert.InvokeAsync();
        }

        /// <summary>
        /// Holt ein Modell für den Auftrag, je Schlüssel zwischengespeichert.
        /// </summary>
        private Zeichenmodelle.Zeichenmodell? ModellHolen(Bildauftrag auftrag)
        {
            // Without a model service nothing is fetched and nothing is cached.
            if (Dienste?.Modell == null) return null;
            var schluessel = auftrag.Schluessel;
            // Lookup is by key alone. A second request with the same key but other Bildauftrag
            // fields gets the first model. A stored null also counts as a hit, so a failed fetch
            // is not retried before the next reload.
            if (_modelle.TryGetValue(schluessel, out var vorhanden)) return vorhanden;

            var modell = Dienste.Modell(auftrag);
            _modelle[schluessel] = modell;
            return modell;
        }

        /// <summary>
        /// Shortcut for the rings: a Bildauftrag with only the image key and fixed default values
        /// for the rest, cached like any other request.
        /// </summary>
        private Zeichenmodelle.Zeichenmodell? Modell(string bild) =>
            ModellHolen(new Bildauftrag(bild, false, -1, null, 0, false, ""));

        private void BedarfOeffnen(bool waerme)
        {
            // If BedarfGaben returns null, the overlay simply does not open.
            _bedarf = Dienste?.BedarfGaben?.Invoke(waerme);
        }

        /// <summary>
        /// The same parameter source as BedarfOeffnen, handed to the demand tab as a function.
        /// </summary>
        private IReadOnlyDictionary<string, object>? DetailsGaben(bool waerme) =>
            Dienste?.BedarfGaben?.Invoke(waerme);

        private void WaermepumpeOeffnen()
        {
            // If WaermepumpenGaben returns null, the heat pump overlay stays closed.
            _waermepumpe = Dienste?.WaermepumpenGaben?.Invoke();
        }

        /// <summary>
        /// Closes the overlay first, then tells the service whether the dialog's changes were taken
        /// over, and reloads so all tabs show the result.
        /// </summary>
        private void WaermepumpeFertig(bool uebernommen)
        {
            _waermepumpe = null;
            Dienste?.WaermepumpenFertig?.Invoke(uebernommen);
            Neuladen();
        }

        /// <summary>
        /// Opens the overlay in its running state and renders it before the await, then stores the
        /// computed comparison. The finally block ends the running state, but an exception leaves
        /// the overlay open with the previous empty data.
        /// </summary>
        private async Task VergleichOeffnen()
        {
            if (Dienste?.VergleichRechnen == null) return;
            _vergleichOffen = true;
            _vergleichLaeuft = true;
            _anteilVergleich = null;
            _vergleichText = "";
            StateHasChanged();
            try
            {
                // Progress during the computation goes to VergleichMelden, not to the main bar.
                _vergleich = await Dienste.VergleichRechnen(VergleichMelden);
            }
            finally
            {
                _vergleichLaeuft = false;
            }
            StateHasChanged();
        }

        /// <summary>
        /// The text is stored as given, without the fallback Melden uses. The render is marshalled
        /// because the call may come from the computation's thread.
        /// </summary>
        private void VergleichMelden(double? anteil, string text)
        {
            _anteilVergleich = anteil;
            _vergleichText = text;
            _ = InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Dropping the data means the next opening starts empty until the new computation returns.
        /// </summary>
        private void VergleichSchliessen()
        {
            _vergleichOffen = false;
            _vergleich = new VergleichDaten();
        }

        /// <summary>
        /// A failed switch shows its text as an error and keeps the current data. A successful one
        /// reloads the results for the new variant, and the comparison overlay stays open.
        /// </summary>
        private void VarianteAktivSetzen(int idAnlage)
        {
            var meldung = Dienste?.VarianteAktivSetzen?.Invoke(idAnlage) ?? Rueckmeldung.Still;
            if (!meldung.Erfolg)
            {
                _meldung = meldung.Text;
                _meldungStufe = WarnStufe.Fehler;
                return;
            }
            Neuladen();   // die Simulation läuft mit der neuen Variante
        }

        /// <summary>
        /// Only a non-empty answer replaces the banner message. The level follows Erfolg.
        /// </summary>
        private async Task VergleichCsv()
        {
            if (Dienste?.VergleichCsv == null) return;
            var meldung = await Dienste.VergleichCsv();
            if (!string.IsNullOrEmpty(meldung.Text))
            {
                _meldung = meldung.Text;
                _meldungStufe = meldung.Erfolg ? WarnStufe.Erfolg : WarnStufe.Fehler;
            }
        }

        /// <summary>
        /// Setzt die Speicherkapazität von außen; die Autarkie wird neu
        /// gerechnet und angezeigt.
        /// </summary>
        /// <param name="kwh">Die neue Speicherkapazität in kWh.</param>
        public void SpeicherkapazitaetSetzen(double kwh)
        {
            // Callable from outside the renderer, so the work is dispatched through InvokeAsync.
            // The task is discarded.
            _ = InvokeAsync(() => KapazitaetGeaendert(kwh));
        }

        // Rechnet die Autarkie zur neuen Speicherkapazität und frischt den Reiter auf.
        private void KapazitaetGeaendert(double kwh)
        {
            // A missing service or a null result leaves the current autarky untouched. A new value
            // is written into _daten, so the next Neuladen replaces it with the loader's value.
            var autarkie = Dienste?.AutarkieRechnen?.Invoke(kwh);
            if (autarkie == null) return;
            _daten.Autarkie = autarkie;
            StateHasChanged();
        }

        /// <summary>
        /// The heat-curve tiles are recomputed from overview, demand and result state on every
        /// render of this content.
        /// </summary>
        private RenderFragment Waermegang => builder =>
        {
            builder.OpenComponent<WaermegangReiter>(0);
            builder.AddComponentParameter(1, "Daten", _daten.Waermegang);
            builder.AddComponentParameter(2, "Modell", Modellgeber);
            builder.AddComponentParameter(3, "Kacheln",
                Deckungskacheln.Waerme(_daten.Uebersicht, _daten.Bedarf, _daten.Zustand));
            builder.AddComponentParameter(4, "Anteilkacheln",
                Deckungskacheln.WaermeAnteile(_daten.Uebersicht, _daten.Zustand));
            builder.AddComponentParameter(5, "FarbeSetzen", Dienste?.FarbeSetzen);
            builder.AddComponentParameter(6, "FarbeZuruecksetzen", Dienste?.FarbeZuruecksetzen);
            // The tab's three-part tuple is unpacked and passed to CsvWaermegang as separate
            // arguments.
            builder.AddComponentParameter(7, "Csv",
                Dienste?.CsvWaermegang != null
                    ? EventCallback.Factory.Create<(int, IReadOnlyList<string>, IReadOnlyList<string>)>(
                        this, w => Dienste.CsvWaermegang(w.Item1, w.Item2, w.Item3))
                    : default);
            builder.CloseComponent();
        };

        /// <summary>
        /// Power curve with three tile groups, all built from the overview and result state like
        /// the heat curve.
        /// </summary>
        private RenderFragment Stromgang => builder =>
        {
            builder.OpenComponent<StromgangReiter>(0);
            builder.AddComponentParameter(1, "Daten", _daten.Stromgang);
            builder.AddComponentParameter(2, "Modell", Modellgeber);
            builder.AddComponentParameter(3, "Kacheln",
                Deckungskacheln.Strom(_daten.Uebersicht, _daten.Bedarf, _daten.Zustand));
            builder.AddComponentParameter(4, "Anteilkacheln",
                Deckungskacheln.StromAnteile(_daten.Uebersicht, _daten.Zustand));
            builder.AddComponentParameter(5, "Eigenerzeugungskacheln",
                Deckungskacheln.StromEigenerzeugung(_daten.Uebersicht, _daten.Zustand));
            builder.AddComponentParameter(6, "FarbeSetzen", Dienste?.FarbeSetzen);
            builder.AddComponentParameter(7, "FarbeZuruecksetzen", Dienste?.FarbeZuruecksetzen);
            // CSV export gets the tab's list of strings as given. It is offered only when
            // CsvStromgang exists.
            builder.AddComponentParameter(8, "Csv",
                Dienste?.CsvStromgang != null
                    ? EventCallback.Factory.Create<IReadOnlyList<string>>(this, r => Dienste.CsvStromgang(r))
                    : default);
            builder.CloseComponent();
        };

        /// <summary>
        /// Cold curve built from the data's reference items, coverage items and coverage names.
        /// ErgebnisInhalt includes it only when cold is computed.
        /// </summary>
        private RenderFragment Kaeltegang => builder =>
        {
            builder.OpenComponent<KaeltegangReiter>(0);
            builder.AddComponentParameter(1, "Modell", Modellgeber);
            builder.AddComponentParameter(2, "Bezugsposten", _daten.KaeltegangBezugsposten);
            builder.AddComponentParameter(3, "Deckungsposten", _daten.KaeltegangDeckungsposten);
            builder.AddComponentParameter(4, "Deckungsnamen", _daten.KaeltegangDeckungsnamen);
            builder.AddComponentParameter(5, "FarbeSetzen", Dienste?.FarbeSetzen);
            builder.AddComponentParameter(6, "FarbeZuruecksetzen", Dienste?.FarbeZuruecksetzen);
            builder.CloseComponent();
        };

        /// <summary>Der Punktwertexport, geteilt von den CSV-Reitern.</summary>
        private Ganglinienexport? GanglinienexportNaht =>
            Dienste?.CsvGanglinie != null
                ? (_ganglinienexport ??= new Ganglinienexport(
                    (m, t) => Dienste.CsvGanglinie(m, t)))
                : null;

        /// <summary>Ein Rückruf ohne Nutzdaten; ohne Aktion bleibt er leer.</summary>
        private EventCallback Rueckruf(Action? aktion) =>
            aktion != null ? EventCallback.Factory.Create(this, aktion) : default;

        /// <summary>Die Blattschlüssel.</summary>
        public static class Blatt
        {
            /// <summary>
            /// These values must equal the literal keys in Blaetter, since the Reiter orders sheets
            /// by Reihenfolge and selects them by Schluessel.
            /// </summary>
            public const string Uebersicht = "UEBERSICHT";
            public const string Bedarf = "BEDARF";
            public const string Waermepumpe = "WAERMEPUMPE";
            public const string Heizkessel = "HEIZKESSEL";
            public const string Solarthermie = "SOLARTHERMIE";
            public const string Bhkw = "BHKW";
            public const string Kaelteanlage = "KAELTEANLAGE";
            public const string Photovoltaik = "PHOTOVOLTAIK";
            public const string Stromspeicher = "STROMSPEICHER";
            public const string Ergebnis = "ERGEBNIS";
        }
    }
}
