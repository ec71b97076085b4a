/*
 * Renders a Zeichenmodell as an SVG tree inside the Blazor render tree and adds interactive legend
 * toggling, colour picking, zoom and range selection, and a pointer read-out on top of it.
 * OnParametersSet derives Bild, applying the Oberflaechenregel for Flaechen, and rebuilds the
 * SvgKnoten tree through SvgSchreiber.Baum. The view state (_versteckt, _fenster, _zeiger, _stufe,
 * _ausschnitt) is reset when the new Bild has a different structure and kept when SelbesBild finds
 * it equal. Zeichne walks the tree and overrides attributes from that shared state. After each
 * render the JavaScript module is imported and bound, and its JSInvokable callbacks report zoom,
 * window, pointer and size; a reported window triggers Nachladen, which redraws the series paths
 * for the zoomed range. Pointer-table data goes to the module only when a state key changes, and
 * DisposeAsync unsubscribes from Farbwahlkanal and releases the module.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

using EPOS.UI.Standards;

using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine
{
    public partial class DiagrammSvg : ComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// Invariant culture for every number written into SVG attributes or parsed back from them,
        /// so the decimal separator is always a point whatever culture the user has.
        /// </summary>
        private static readonly System.Globalization.CultureInfo INV = System.Globalization.CultureInfo.InvariantCulture;
        [Inject] private IJSRuntime Js { get; set; } = null!;

        /// <summary>
        /// Path of the JavaScript module that ModulBinden or NurMassBinden imports. All zoom,
        /// pointer and size observation calls go through it.
        /// </summary>
        private const string MODUL = "./_content/EPOS.UI/epos-diagramm.js";
        /// <summary>
        /// CSS class added to legend text nodes that react to click and keyboard input.
        /// </summary>
        private const string KLASSE_EINTRAG = "epos-legende-eintrag";
        /// <summary>
        /// CSS class added to legend colour swatches that open the colour picker.
        /// </summary>
        private const string KLASSE_FARBFELD = "epos-legende-farbfeld";
        /// <summary>
        /// CSS class added to any legend node whose series name is in _versteckt.
        /// </summary>
        private const string KLASSE_AUS = "epos-legende--aus";
        /// <summary>
        /// The Marke prefix that identifies legend nodes. The rest of the Marke is the series or
        /// band name, as in "legende:Last" giving "Last".
        /// </summary>
        private const string MARKE_LEGENDE = "legende:";
        /// <summary>
        /// The Marke prefix that identifies series nodes other than paths. Paths carry their series
        /// in a data-reihe attribute instead.
        /// </summary>
        private const string MARKE_REIHE = "reihe:";
        /// <summary>
        /// Marke of the X-axis group from SvgSchreiber. Attribute hides it whenever the component
        /// draws its own ticks.
        /// </summary>
        private const string MARKE_XACHSE = "xachse";
        /// <summary>
        /// Marke of the right Y axis. Attribute hides it when RechteAchseLeer holds.
        /// </summary>
        private const string MARKE_YACHSE2 = "yachse2";
        /// <summary>
        /// Nachladen redraws paths only when the full width divided by the window width is at least
        /// this value. For data 0..8760 a window of 5000 points gives 1.75 and is redrawn, while a
        /// window of 6000 gives 1.46 and keeps the full paths.
        /// </summary>
        private const double NACHLADEN_AB = 1.5;

        /// <summary>
        /// The static counter is shared by all instances. Interlocked.Increment hands each instance
        /// a distinct fallback id such as "dsvg1" or "dsvg2", even when instances are created
        /// concurrently.
        /// </summary>
        private static int _naechsteKennung;
        private readonly string _eigeneKennung = "dsvg" + Interlocked.Increment(ref _naechsteKennung).ToString(INV);
        /// <summary>
        /// Reference to the rendered data-surface element. A change of its Id tells ModulBinden and
        /// NurMassBinden that the element was rendered anew and must be bound again.
        /// </summary>
        private ElementReference _flaeche;
        private IJSObjectReference _modul;
        private DotNetObjectReference<DiagrammSvg> _hilfe;
        /// <summary>
        /// Set once binding has started. From then on later renders only rebind or update, and a
        /// failed import is not retried.
        /// </summary>
        private bool _gebunden;
        /// <summary>
        /// The Bild the module was last bound to or updated with. ModulBinden compares it to decide
        /// between reset and redraw.
        /// </summary>
        private Zeichenmodell _modellGebunden;
        private string _flaecheGebunden;
        /// <summary>
        /// The cached SVG tree together with the Bild, palette and id it was built from.
        /// BaumNachziehen rebuilds the tree only when one of these three differs.
        /// </summary>
        private SvgKnoten _baum;
        private Zeichenmodell _baumModell;
        private Farbpalette _baumPalette;
        private string _baumKennung = "";
        /// <summary>
        /// Range-selection mode. BereichUmschalten toggles it and sends it to the module.
        /// </summary>
        private bool _bereich;
        /// <summary>
        /// Visible window as whole support-point indices, or null for the full axis.
        /// FensterGemeldet sets it and Zuruecksetzen or a structural change clears it.
        /// </summary>
        private (int Von, int Bis)? _fenster;
        /// <summary>
        /// Pointer position in support points as reported by the module, or null when no pointer is
        /// over the surface.
        /// </summary>
        private double? _zeiger;
        /// <summary>
        /// Zoom factor last reported by the module. It is 1 for the full view.
        /// </summary>
        private double _stufe = 1d;
        /// <summary>
        /// What was last handed to the module for the pointer table. ZeigertafelGeben compares
        /// against it to skip calls that would send the same data.
        /// </summary>
        private Zeichenmodell _tafelModell;
        private string _tafelFlaeche;
        private string _tafelSchluessel;
        /// <summary>
        /// Name of the legend entry whose colour picker is open, or null when the picker is closed.
        /// _farbstand counts each time a picker is opened.
        /// </summary>
        private string _farbwahl;
        private int _farbstand;
        /// <summary>
        /// Set when saving or resetting a colour did not succeed, and cleared by the next
        /// successful attempt.
        /// </summary>
        private bool _farbeNichtGespeichert;
        /// <summary>
        /// True when no own palette is given or the given one is Farbpalette.Aktuell. The component
        /// then draws with the live palette, so changes announced through Farbwahlkanal take
        /// effect.
        /// </summary>
        private bool _folgtAktuell = true;
        /// <summary>
        /// Names of series and bands that are switched off. Hidden series paths get display none,
        /// and their legend entries get KLASSE_AUS.
        /// </summary>
        private readonly HashSet<string> _versteckt = new HashSet<string>(StringComparer.Ordinal);
        /// <summary>
        /// Maps a series name to the replacement "d" path for the current zoom window. Band paths
        /// are stored under their name plus BANDSCHLUESSEL. The map is empty whenever the full
        /// paths are in use.
        /// </summary>
        private readonly Dictionary<string, string> _ausschnitt = new Dictionary<string, string>(StringComparer.Ordinal);

        /// <summary>
        /// Das Zeichenmodell, das gezeichnet werden soll.
        /// </summary>
        [Parameter] public Zeichenmodell Modell { get; set; }

        /// <summary>
        /// Wie das Modell dargestellt wird; bei Flaechen wird vor dem Zeichnen die Oberflaechenregel angewandt.
        /// </summary>
        [Parameter] public Darstellung Darstellung { get; set; } = Darstellung.Flaechen;

        [Parameter] public string Bezeichnung { get; set; } = "";
        [Parameter] public string Kennung { get; set; } = "";
        [Parameter] public string Vorlagenfeld { get; set; } = "";
        [Parameter] public string VorlagenfeldHinweis { get; set; } = "";
        /// <summary>
        /// Only when true do legend text nodes get click and key handlers, the button role and a
        /// tab stop.
        /// </summary>
        [Parameter] public bool LegendeSchaltbar { get; set; } = true;
        [Parameter] public string PlatzhalterText { get; set; } = "Kein Diagramm vorhanden";
        [Parameter] public string Einheit { get; set; } = "";
        [Parameter] public string EinheitRechts { get; set; } = "";
        [Parameter] public string XEinheit { get; set; } = "";
        [Parameter] public string XTitelText { get; set; } = "";
        /// <summary>
        /// Label and tooltip of the reset button. The reset returns to zoom 1 and the full axis.
        /// </summary>
        [Parameter] public string ZurueckText { get; set; } = "1:1";
        [Parameter] public string ZurueckHilfe { get; set; } = "Zurück zur vollen Ansicht (Doppelklick oder Taste 0)";
        [Parameter] public string BereichText { get; set; } = "Bereich";
        [Parameter] public string BereichHilfe { get; set; } = "Einen Zeitbereich aufziehen (mit der Maus auch Umschalt + Ziehen)";
        /// <summary>
        /// Defaults come from the resource table in the current UI culture.
        /// </summary>
        [Parameter] public string HausfarbeText { get; set; } = MyResource.Resource.DIAGRAMM_HAUSFARBE;
        [Parameter] public string FarbeNichtGespeichertText { get; set; } = MyResource.Resource.DIAGRAMM_FARBE_NICHT_GESPEICHERT;

        /// <summary>
        /// Das gerechnete Bild, aus Modell und Darstellung.
        /// </summary>
        public Zeichenmodell Bild => _bild;
        /// <summary>
        /// Caches the computed Bild. _bildQuelle and _bildDarstellung hold the inputs, so the
        /// Oberflaechenregel runs again only when the Modell reference or the Darstellung changes.
        /// </summary>
        private Zeichenmodell _bild;
        private Zeichenmodell _bildQuelle;
        private Darstellung _bildDarstellung;

        [Parameter] public Vorlagenfeldstufe VorlagenfeldStufe { get; set; }

        [Parameter] public RenderFragment Leistenwahl { get; set; }
        [Parameter] public RenderFragment Leistenzeile { get; set; }

        /// <summary>
        /// When this has a delegate it takes precedence over a cascaded Ganglinienexport.
        /// </summary>
        [Parameter] public EventCallback CsvExport { get; set; }

        [Microsoft.AspNetCore.Components.CascadingParameter]
        public Ganglinienexport Ganglinienexport { get; set; }

        /// <summary>
        /// Ob CSV angeboten wird: ein eigener Empfänger oder ein passender Ganglinienexport.
        /// </summary>
        public bool CsvDa =>
            CsvExport.HasDelegate || (Ganglinienexport != null && Ganglinienexport.Passt(Modell));

        /// <summary>
        /// Calls the own CSV callback if it has one. Otherwise it saves through the cascaded
        /// Ganglinienexport when that and Modell are present. In every other case nothing happens.
        /// </summary>
        private Task CsvGewaehlt() => CsvExport.HasDelegate ? CsvExport.InvokeAsync() : Ganglinienexport != null && Modell != null ? Ganglinienexport.Speichern(Modell, Bezeichnung) : Task.CompletedTask;

        /// <summary>
        /// When set and different from Farbpalette.Aktuell, AktivePalette draws with this palette
        /// instead of the live one.
        /// </summary>
        [Parameter] public Farbpalette Palette { get; set; }

        /// <summary>
        /// Turns off every zoom interaction. Bedienbar becomes false, and after render only size
        /// observation is bound.
        /// </summary>
        [Parameter] public bool OhneZoom { get; set; }

        /// <summary>
        /// Die Bänder, die ausgeschaltet sind; wird vor jedem Zeichnen abgeglichen.
        /// </summary>
        [Parameter] public System.Collections.Generic.IReadOnlyCollection<string> BaenderAus { get; set; }

        /// <summary>
        /// Raised by ReiheUmschalten with the band name and whether it is now shown, but only for
        /// bands and only when BaenderAus is given.
        /// </summary>
        [Parameter] public Microsoft.AspNetCore.Components.EventCallback<(string Reihe, bool An)> BandGeschaltet { get; set; }

        [Parameter] public bool FarbwahlErlaubt { get; set; }

        [Parameter] public bool OhneFarbwahl { get; set; }

        [Parameter] public EventCallback<(Farbrolle Rolle, Farbe Farbe)> FarbeGewaehlt { get; set; }

        [Parameter] public EventCallback<Farbrolle> FarbeZurueckgesetzt { get; set; }

        /// <summary>
        /// Receives the new window with an exclusive end, so bis plus one, or null when the full
        /// view is shown again.
        /// </summary>
        [Parameter] public EventCallback<ChartRenderer.Achsenfenster> FensterGeaendert { get; set; }

        [Parameter] public bool OhneLeiste { get; set; }

        /// <summary>
        /// Passed to the module as the ck flag in the pointer-table state.
        /// </summary>
        [Parameter] public bool ZeigerAlsChips { get; set; }

        /// <summary>
        /// Schaltet den Bereichsmodus ein oder aus.
        /// </summary>
        public async Task BereichSetzen(bool an)
        {
            // BereichUmschalten toggles the mode, so the call is skipped when the mode is already
            // the requested one.
            if (_bereich == an) return;
            await BereichUmschalten();
        }

        /// <summary>Die Zeiteinheit in der Zeitachse, stundenweise oder datumsweise</summary>
        public void ZeiteinheitSetzen(Zeitachseneinheit einheit)
        {
            // Skipped when unchanged, which spares a re-render.
            if (_einheit == einheit) return;
            EinheitWaehlen(einheit);
            StateHasChanged();
        }

        /// <summary>
        /// Falls back to the date unit until a unit has been chosen.
        /// </summary>
        public Zeitachseneinheit Zeiteinheit => _einheit ?? VorgabeEinheit;
        private Zeitachseneinheit? _einheit;

        /// <summary>
        /// A time unit can only be chosen with a zoomable data surface whose axis has a positive
        /// number of hours per support point.
        /// </summary>
        public bool MitZeiteinheit => Bedienbar && StundenJeStelle > 0d;

        /// <summary>
        /// When true the component draws its own X ticks in Ticks, and Attribute hides the tree's X
        /// axis.
        /// </summary>
        public bool AchseNachgezeichnet => _fenster.HasValue || MitZeiteinheit;

        [Parameter] public EventCallback<Flaechenmass> MassGeaendert { get; set; }

        [Parameter] public EventCallback<string> WertAmZeigerGeaendert { get; set; }

        /// <summary>
        /// Der Zoomfaktor, 1 ist die volle Ansicht.
        /// </summary>
        public double Stufe => _stufe;

        /// <summary>
        /// Ob ein Bereich aufgezogen werden kann, ohne die Umschalttaste.
        /// </summary>
        public bool Bereichsmodus => _bereich;

        /// <summary>
        /// Ob die Reihe mit diesem Namen gerade weggelassen ist.
        /// </summary>
        public bool IstAus(string reihe) => _versteckt.Contains(reihe ?? "");

        /// <summary>Der sichtbare Ausschnitt in Stuetzstellen, null bedeutet die ganze Achse</summary>
        public (int Von, int Bis)? Fenster => _fenster;

        /// <summary>
        /// Die je Reihe nachgezogenen Pfade, nur vorhanden, solange gezoomt ist.
        /// </summary>
        public IReadOnlyDictionary<string, string> Ausschnittpfade => _ausschnitt;

        /// <summary>Die rechte Achse ist leer: jede Reihe daran ist weggeschaltet.</summary>
        public bool ZweiteAchseAus => RechteAchseLeer;

        /// <summary>
        /// Uses the own palette only when it is not following the live one. Otherwise it reads
        /// Farbpalette.Aktuell at each use, so live changes show at once.
        /// </summary>
        private Farbpalette AktivePalette => !_folgtAktuell && Palette != null ? Palette : Farbpalette.Aktuell;

        /// <summary>
        /// A non-blank Kennung is trimmed and sanitised, otherwise the counter-based id is used.
        /// The result prefixes the ids inside the SVG tree and the colour-picker id.
        /// </summary>
        private string KennungOderZaehler => !string.IsNullOrWhiteSpace(Kennung) ? Gesaeubert(Kennung.Trim()) : _eigeneKennung;

        /// <summary>
        /// Keeps ASCII letters, digits, '-' and '_' and turns every other character into '-'. If no
        /// letter or digit remains, the fallback id is used instead. For example "Last 1" becomes
        /// "Last-1", "Wärme" becomes "W-rme", and "--" becomes "dsvgN".
        /// </summary>
        private string Gesaeubert(string roh)
        {
            var sb = new StringBuilder(roh.Length);
            var zeichenDa = false;
            foreach (var z in roh)
            {
                // char.IsLetterOrDigit also accepts non-ASCII letters such as umlauts, so the
                // check below 128 limits the kept characters to ASCII.
                if (char.IsLetterOrDigit(z) && z < 128)
                {
                    sb.Append(z);
                    zeichenDa = true;
                }
                else if (z == '-' || z == '_')
                {
                    sb.Append(z);
                }
                else
                {
                    sb.Append('-');
                }
            }
            // An id made only of separators would not be usable, so any input without a letter or
            // digit falls back to the instance id.
            return zeichenDa ? sb.ToString() : _eigeneKennung;
        }

        /// <summary>
        /// A data surface counts only when it exists and Bild has at least one series.
        /// </summary>
        private bool HatFlaeche => Bild?.Flaeche != null && Bild.Reihen.Count > 0;

        private bool Bedienbar => !OhneZoom && HatFlaeche;

        /// <summary>
        /// For axes with at most one hour per support point, gives the number of support points per
        /// day as text. For example 0.25 h per point gives "96" and hourly data gives "24". Coarser
        /// or unknown steps give null.
        /// </summary>
        private string FensterMin
        {
            get
            {
                var stunden = Zeitachse.StundenJeStuetzstelle(Bild?.Flaeche);
                if (stunden <= 0d || stunden > 1d) return null;
                return (24d / stunden).ToString("0.###", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The toolbar is shown unless suppressed, as long as there is zoom, CSV export or an own
        /// selection fragment to show.
        /// </summary>
        private bool LeisteDa => !OhneLeiste && (Bedienbar || CsvDa || Leistenwahl != null);

        private Achsenart XAchsenart => Bild?.Flaeche?.X ?? default;

        /// <summary>
        /// The X unit is taken first from the surface, then from the XEinheit parameter, and
        /// finally "h" for a time axis. Any other axis gets no unit.
        /// </summary>
        private string XMass
        {
            get
            {
                var mass = Bild?.Flaeche?.XEinheit ?? "";
                if (mass.Length > 0) return mass;
                if (XEinheit.Length > 0) return XEinheit;
                return XAchsenart != Achsenart.Zeit ? "" : "h";
            }
        }

        /// <summary>
        /// Colour picking needs either an own receiver that is explicitly allowed or a registered
        /// Farbwahlkanal.
        /// </summary>
        private bool FarbwahlMoeglich => !OhneFarbwahl && (EigenerEmpfaenger || Farbwahlkanal.Angemeldet);

        private bool EigenerEmpfaenger => FarbwahlErlaubt && FarbeGewaehlt.HasDelegate;

        /// <summary>
        /// CSS custom property holding the image's aspect ratio. For example 800 by 400 gives
        /// "--epos-bild-verhaeltnis: 800 / 400". It is null while either size is not positive.
        /// </summary>
        private string Seitenverhaeltnis =>
            Bild != null && Bild.Breite > 0 && Bild.Hoehe > 0
                ? "--epos-bild-verhaeltnis: " + Bild.Breite.ToString(CultureInfo.InvariantCulture) + " / " + Bild.Hoehe.ToString(CultureInfo.InvariantCulture)
                : null;

        private string Flaechenklassen => _farbwahl != null ? "epos-diagramm-svg-flaeche epos-diagramm-svg-flaeche--waehler" : "epos-diagramm-svg-flaeche";

        /// <summary>
        /// For example a zoom of 2.5 shows as "×2,5" in a German culture and "×2.5" in an English
        /// one.
        /// </summary>
        private string Stufentext => "×" + _stufe.ToString("0.#", CultureInfo.CurrentCulture);

        private string StufeName => string.Format(CultureInfo.CurrentCulture, MyResource.Resource.CHART_ZOOM_STUFE_HILFE, Stufentext);

        private static string BereichName => MyResource.Resource.CHART_ZOOM_BEREICH_NAME;

        private static string ZurueckName => MyResource.Resource.CHART_ZOOM_ZURUECK_NAME;

        /// <summary>
        /// Subscribes to palette changes. DisposeAsync removes the same handler.
        /// </summary>
        protected override void OnInitialized()
        {
            Farbwahlkanal.Geaendert += PaletteGeaendert;
        }

        /// <summary>
        /// The order matters. _folgtAktuell must be set before BaumNachziehen because AktivePalette
        /// reads it. BaenderAbgleichen must run after it because it reads the new Bild.
        /// </summary>
        protected override void OnParametersSet()
        {
            _folgtAktuell = Palette == null || ReferenceEquals(Palette, Farbpalette.Aktuell);
            BaumNachziehen();
            BaenderAbgleichen();
        }

        /// <summary>
        /// Synchronises _versteckt for band names only: names in BaenderAus are hidden and all
        /// other bands are shown. Ordinary series are left untouched, and with BaenderAus null
        /// nothing changes.
        /// </summary>
        private void BaenderAbgleichen()
        {
            if (BaenderAus == null || Bild == null) return;
            foreach (var band in Spannenband.Baender(Bild))
            {
                if (BaenderAus.Contains(band)) _versteckt.Add(band);
                else _versteckt.Remove(band);
            }
        }

        /// <summary>
        /// Works in two stages: it derives Bild from Modell and Darstellung, then decides whether
        /// the SVG tree and the view state must be rebuilt.
        /// </summary>
        private void BaumNachziehen()
        {
            if (Modell == null)
            {
                _bild = null;
                _bildQuelle = null;
            }
            else if (!ReferenceEquals(_bildQuelle, Modell) || _bildDarstellung != Darstellung)
            {
                _bildQuelle = Modell;
                _bildDarstellung = Darstellung;
                // Only the Flaechen view runs the Oberflaechenregel; every other Darstellung draws
                // Modell as it is.
                _bild = Darstellung == Darstellung.Flaechen ? Oberflaechenregel.Anwenden(Modell) : Modell;
            }

            if (Bild == null)
            {
                _baum = null;
                _baumModell = null;
                return;
            }

            // Same Bild reference, same palette and same id means the cached tree is still valid.
            if (ReferenceEquals(_baumModell, Bild) && ReferenceEquals(_baumPalette, AktivePalette) && string.Equals(_baumKennung, KennungOderZaehler, StringComparison.Ordinal)) return;

            var neuesModell = !ReferenceEquals(_baumModell, Bild);
            // A Bild of a different structure, or the first Bild, resets zoom, window, pointer,
            // picker, element value, hidden series and redrawn paths. A structurally equal Bild
            // keeps the view the user had.
            if (neuesModell && (_baumModell == null || !SelbesBild(_baumModell, Bild)))
            {
                _versteckt.Clear();
                _fenster = null;
                _zeiger = null;
                _stufe = 1d;
                _farbwahl = null;
                _elementwert = null;
                _ausschnitt.Clear();
            }
            else if (neuesModell)
            {
                // Same structure with new data. Without a window the full paths are kept; with a
                // window the paths are recomputed for the existing window from the new values.
                if (_fenster == null) _ausschnitt.Clear();
                else Nachladen(_fenster.Value.Von, _fenster.Value.Bis, false);
            }

            _baumModell = Bild;
            _baumPalette = AktivePalette;
            _baumKennung = KennungOderZaehler;
            _baum = SvgSchreiber.Baum(Bild, _baumPalette, _baumKennung);
            // Element mode depends on this flag: any node carrying a Wert allows per-element value
            // display in images without a data surface.
            _baumHatWerte = _baum.Alle().Any(k => !string.IsNullOrEmpty(k.Wert));
        }

        /// <summary>
        /// Two images count as the same when they match in size, X data range, axis kind, X unit,
        /// and the name, kind, axis side and value count of every series in order. The values
        /// themselves are not compared, so a refresh with new numbers keeps the zoom.
        /// </summary>
        private static bool SelbesBild(Zeichenmodell a, Zeichenmodell b)
        {
            if (a == null || b == null) return false;
            if (a.Breite != b.Breite || a.Hoehe != b.Hoehe) return false;
            var fa = a.Flaeche;
            var fb = b.Flaeche;
            if ((fa == null) != (fb == null)) return false;
            if (fa != null && fb != null)
            {
                if (fa.Daten.XVon != fb.Daten.XVon || fa.Daten.XBis != fb.Daten.XBis) return false;
                if (fa.X != fb.X) return false;
                if (!string.Equals(fa.XEinheit ?? "", fb.XEinheit ?? "", StringComparison.Ordinal)) return false;
            }
            if (a.Reihen.Count != b.Reihen.Count) return false;
            for (var i = 0; i < a.Reihen.Count; i++)
            {
                var ra = a.Reihen[i];
                var rb = b.Reihen[i];
                if (!string.Equals(ra.Name ?? "", rb.Name ?? "", StringComparison.Ordinal)) return false;
                if (ra.Art != rb.Art || ra.Achsenseite != rb.Achsenseite) return false;
                if ((ra.Werte?.Length ?? 0) != (rb.Werte?.Length ?? 0)) return false;
            }
            return true;
        }

        private RenderFragment Bildfragment => builder =>
        {
            if (_baum != null) Zeichne(builder, _baum);
        };

        /// <summary>
        /// Emits one SvgKnoten and recurses into its children. Sequence numbers are fixed per role,
        /// and each child gets its own region so its numbers are scoped and diffing stays stable
        /// across renders.
        /// </summary>
        private void Zeichne(RenderTreeBuilder builder, SvgKnoten knoten)
        {
            var legende = Legendenname(knoten.Marke);
            // Legend text becomes a toggle only when LegendeSchaltbar is set. A legend rect
            // becomes a colour swatch only when colour picking is possible and the series has a
            // colour role.
            var eintragText = legende != null && knoten.Name == "text" && LegendeSchaltbar;
            var eintragFeld = legende != null && knoten.Name == "rect" && FarbwahlMoeglich && RolleDerReihe(legende) != null;

            builder.OpenElement(0, knoten.Name);
            builder.AddMultipleAttributes(1, Attribute(knoten, legende, eintragText, eintragFeld));
            if (eintragText)
            {
                builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(() => ReiheUmschalten(legende))));
                builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, new Func<KeyboardEventArgs, Task>(e => BeiLegendentaste(e, legende))));
            }
            if (eintragFeld)
            {
                builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(() => FarbwahlOeffnen(legende))));
                // Stops the click from reaching handlers on enclosing elements, so opening the
                // picker is not undone by a surface click.
                builder.AddEventStopPropagationAttribute(13, "onclick", true);
            }
            // Hover values are attached per element only in element mode and only to nodes that
            // carry a Wert.
            if (ZeigtWertAmElement && !string.IsNullOrEmpty(knoten.Wert))
            {
                // Copied into a local so each handler captures the value of its own node.
                var wert = knoten.Wert;
                builder.AddAttribute(10, "onpointerenter", EventCallback.Factory.Create<PointerEventArgs>(this, new Func<PointerEventArgs, Task>(_ => WertZeigen(wert))));
                builder.AddAttribute(11, "onpointerleave", EventCallback.Factory.Create<PointerEventArgs>(this, new Func<PointerEventArgs, Task>(BeiZeigerWeg)));
                // Pointer down also shows the value, because touch input gives no hover.
                builder.AddAttribute(12, "onpointerdown", EventCallback.Factory.Create<PointerEventArgs>(this, new Func<PointerEventArgs, Task>(_ => WertZeigen(wert))));
            }

            // Legend text of a step series may be replaced with the step description for the
            // zoomed window.
            var inhalt = legende != null && knoten.Name == "text" ? Legendeninhalt(knoten.Inhalt, legende) : knoten.Inhalt;
            if (!string.IsNullOrEmpty(inhalt)) builder.AddContent(5, inhalt);

            var nummer = 0;
            foreach (var kind in knoten.Kinder)
            {
                builder.OpenRegion(6 + nummer);
                Zeichne(builder, kind);
                builder.CloseRegion();
                nummer++;
            }

            // Blazor draws the pointer line itself only while the module has not taken over the
            // pointer display.
            if (IstDatenflaeche(knoten) && _zeiger.HasValue && !_zeigerImModul)
            {
                // Uses large region numbers so these extras stay clear of the numbers 6 and up
                // that the child regions use.
                builder.OpenRegion(1000000);
                Zeigerlinie(builder, _zeiger.Value);
                builder.CloseRegion();
            }

            // Ticks are drawn once, at the root node, whenever the component owns the X axis.
            if (ReferenceEquals(knoten, _baum) && AchseNachgezeichnet && Bild?.Flaeche != null)
            {
                builder.OpenRegion(1000001);
                var daten = Bild.Flaeche.Daten;
                // Without a window the range is the data range rounded inward to whole support
                // points. For example XVon 0 and XBis 8759.5 give ticks from 0 to 8759.
                Ticks(builder, _fenster?.Von ?? (int)Math.Ceiling(daten.XVon), _fenster?.Bis ?? (int)Math.Floor(daten.XBis));
                builder.CloseRegion();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Combines the node's own attributes with overrides from the view state: extra classes,
        /// hiding, a replacement path while zoomed, a replacement stroke width, and the data
        /// attributes and roles the module and legend need.
        /// </summary>
        private IEnumerable<KeyValuePair<string, object>> Attribute(SvgKnoten knoten, string legende, bool eintragText, bool eintragFeld)
        {
            var klassen = new List<string>(3);
            if (eintragText) klassen.Add(KLASSE_EINTRAG);
            if (eintragFeld) klassen.Add(KLASSE_FARBFELD);
            if (legende != null && _versteckt.Contains(legende)) klassen.Add(KLASSE_AUS);

            var verborgen = false;
            // A node is hidden when its series is switched off, when it is the X axis and the
            // component draws its own ticks, or when it is the right Y axis and every series on
            // that axis is off.
            var reihe = Reihenname(knoten);
            if (reihe != null && _versteckt.Contains(reihe)) verborgen = true;
            if (AchseNachgezeichnet && knoten.Marke == MARKE_XACHSE) verborgen = true;
            if (knoten.Marke == MARKE_YACHSE2 && RechteAchseLeer) verborgen = true;

            var liste = new List<KeyValuePair<string, object>>(knoten.Attribute.Count + 6);
            var klasseGesetzt = false;
            string pfad = null;
            // The lookup key for a band path is its data-linie name, or failing that the series
            // name, followed by BANDSCHLUESSEL. Line paths use the series name alone. pfad stays
            // null when there is no entry, and the original d is kept.
            if (reihe != null) _ausschnitt.TryGetValue(IstBand(knoten) ? (Bandlinie(knoten) ?? reihe) + BANDSCHLUESSEL : reihe, out pfad);

            // A path with data-volle-staerke gets that stroke width and loses its stroke opacity,
            // but only while no stack layer is visible.
            var staerke = VolleStaerke(knoten);
            if (staerke != null && StapelSichtbar) staerke = null;

            foreach (var attribut in knoten.Attribute)
            {
                if (staerke != null && string.Equals(attribut.Key, "stroke-width", StringComparison.Ordinal))
                {
                    liste.Add(new KeyValuePair<string, object>("stroke-width", staerke));
                }
                else if (staerke != null && string.Equals(attribut.Key, "stroke-opacity", StringComparison.Ordinal))
                {
                    continue;
                }
                else if (string.Equals(attribut.Key, "class", StringComparison.Ordinal) && klassen.Count > 0)
                {
                    // Extra classes are appended to the node's existing class rather than
                    // replacing it.
                    liste.Add(new KeyValuePair<string, object>("class", attribut.Value + " " + string.Join(" ", klassen)));
                    klasseGesetzt = true;
                }
                else if (pfad != null && string.Equals(attribut.Key, "d", StringComparison.Ordinal))
                {
                    liste.Add(new KeyValuePair<string, object>("d", pfad));
                }
                else
                {
                    liste.Add(new KeyValuePair<string, object>(attribut.Key, attribut.Value));
                }
            }

            // xml:space preserve keeps leading, trailing and repeated spaces in SVG text.
            if (knoten.Name == "text") liste.Add(new KeyValuePair<string, object>("xml:space", "preserve"));
            // A node that had no class attribute of its own still gets the extra classes.
            if (!klasseGesetzt && klassen.Count > 0) liste.Add(new KeyValuePair<string, object>("class", string.Join(" ", klassen)));
            if (verborgen) liste.Add(new KeyValuePair<string, object>("display", "none"));
            // The data-legende attribute tells script code which series a legend element belongs
            // to.
            if (eintragText || eintragFeld) liste.Add(new KeyValuePair<string, object>("data-legende", legende));
            if (eintragText)
            {
                liste.Add(new KeyValuePair<string, object>("role", "button"));
                liste.Add(new KeyValuePair<string, object>("tabindex", "0"));
            }
            if (IstDatenflaeche(knoten) && Bild?.Flaeche != null)
            {
                var daten = Bild.Flaeche.Daten;
                // Gives the module the full data extent as "x 0 width height". For example XVon 0,
                // XBis 8760 and a height of 300 give "0 0 8760 300".
                liste.Add(new KeyValuePair<string, object>("data-voll", Wert(daten.XVon) + " 0 " + Wert(Breite(daten)) + " " + Px(Flaechenhoehe())));
            }
            return liste;
        }

        /// <summary>
        /// The line is drawn inside the data surface in data coordinates: x is the support point
        /// and y runs from 0 to the surface height. Non-scaling stroke keeps its width constant
        /// however the surface is stretched.
        /// </summary>
        private void Zeigerlinie(RenderTreeBuilder builder, double stunde)
        {
            if (Bild?.Flaeche == null) return;
            builder.OpenElement(0, "line");
            builder.AddAttribute(1, "class", "epos-diagramm-zeiger");
            builder.AddAttribute(2, "x1", Wert(stunde));
            builder.AddAttribute(3, "y1", "0");
            builder.AddAttribute(4, "x2", Wert(stunde));
            builder.AddAttribute(5, "y2", Px(Flaechenhoehe()));
            builder.AddAttribute(6, "vector-effect", "non-scaling-stroke");
            builder.CloseElement();
        }

        /// <summary>
        /// Draws the grid lines, labels, optional date lines, axis title and step hint below the
        /// frame in pixel coordinates. Each mark is placed at rahmen.X + (stelle − von) / spanne ×
        /// rahmen.Breite. For example von 0, bis 100, stelle 25, X 60 and width 400 put the mark at
        /// 160.
        /// </summary>
        private void Ticks(RenderTreeBuilder builder, int von, int bis)
        {
            if (Bild?.Flaeche == null) return;
            var rahmen = Bild.Flaeche.Bild;
            double spanne = bis - von;
            // An empty or reversed range draws nothing, which also avoids dividing by zero.
            if (spanne <= 0d) return;

            var raster = Hex(Farbrolle.RASTER);
            var achse = Hex(Farbrolle.ACHSE);
            var unten = rahmen.Unten;
            var massstab = Bild.Schriftmassstab > 0f ? Bild.Schriftmassstab : 1f;
            // At scale 1 each text keeps the size it is given. At any other scale every text gets
            // 20 × scale. For example scale 1.5 gives 30px for labels, dates and hint alike.
            string Schrift(float bestand) => Px(massstab == 1f ? bestand : 20f * massstab) + "px";

            builder.OpenElement(0, "g");
            builder.AddAttribute(1, "class", "epos-diagramm-ticks");
            var nummer = 0;
            var mitDatum = false;
            foreach (var (stelle, text, datum) in Teilung(von, bis))
            {
                var x = rahmen.X + (float)((stelle - von) / spanne) * rahmen.Breite;
                builder.OpenRegion(2 + nummer);
                builder.OpenElement(0, "line");
                builder.AddAttribute(1, "x1", Px(x));
                builder.AddAttribute(2, "y1", Px(rahmen.Y));
                builder.AddAttribute(3, "x2", Px(x));
                builder.AddAttribute(4, "y2", Px(unten));
                builder.AddAttribute(5, "stroke", raster);
                builder.AddAttribute(6, "stroke-width", "1");
                builder.AddAttribute(7, "stroke-dasharray", "2 4");
                builder.CloseElement();
                builder.OpenElement(10, "text");
                builder.AddAttribute(11, "x", Px(x));
                builder.AddAttribute(12, "y", Px(unten + 8f * massstab));
                builder.AddAttribute(13, "font-size", Schrift(20f));
                builder.AddAttribute(14, "text-anchor", "middle");
                builder.AddAttribute(15, "dominant-baseline", "text-before-edge");
                builder.AddAttribute(16, "fill", achse);
                builder.AddAttribute(18, "xml:space", "preserve");
                builder.AddContent(19, text);
                builder.CloseElement();
                if (datum.Length > 0)
                {
                    mitDatum = true;
                    builder.OpenElement(20, "text");
                    builder.AddAttribute(21, "class", "epos-diagramm-datum");
                    builder.AddAttribute(22, "x", Px(x));
                    builder.AddAttribute(23, "y", Px(unten + 26f * massstab));
                    builder.AddAttribute(24, "font-size", Schrift(17f));
                    builder.AddAttribute(25, "text-anchor", "middle");
                    builder.AddAttribute(26, "dominant-baseline", "text-before-edge");
                    builder.AddAttribute(27, "fill", achse);
                    builder.AddAttribute(29, "xml:space", "preserve");
                    builder.AddContent(30, datum);
                    builder.CloseElement();
                }
                builder.CloseRegion();
                nummer++;
            }

            // When any mark has a date line, the title and step hint move down by 18 × scale so
            // they do not overlap it.
            var versatz = mitDatum ? 18f * massstab : 0f;
            // An own title text always wins. Without one, a selectable time unit gives its own
            // title; otherwise a date line gives the date variant of the hours title, and the last
            // fallback is Achsentitel.
            var titel = XTitelText.Length == 0 && MitZeiteinheit
                ? Zeitachse.Achsentitel(Zeiteinheit)
                : mitDatum && XTitelText.Length == 0 ? MyResource.Resource.CHART_ACHSE_JAHRESSTUNDEN_DATUM : Achsentitel;
            if (titel.Length > 0)
            {
                builder.OpenRegion(1000000);
                builder.OpenElement(0, "text");
                builder.AddAttribute(1, "class", "epos-diagramm-achsentitel");
                builder.AddAttribute(2, "x", Px(rahmen.X + rahmen.Breite / 2f));
                builder.AddAttribute(3, "y", Px(unten + 30f * massstab + versatz));
                builder.AddAttribute(4, "font-size", Schrift(20f));
                builder.AddAttribute(5, "text-anchor", "middle");
                builder.AddAttribute(6, "dominant-baseline", "text-before-edge");
                builder.AddAttribute(7, "fill", achse);
                builder.AddAttribute(9, "xml:space", "preserve");
                builder.AddContent(10, titel);
                builder.CloseElement();
                builder.CloseRegion();
            }

            // The step hint goes below the title and is omitted when no series is shown in steps.
            var hinweis = Stufenhinweis;
            if (hinweis.Length > 0)
            {
                builder.OpenRegion(1000001);
                builder.OpenElement(0, "text");
                builder.AddAttribute(1, "class", "epos-diagramm-stufenhinweis");
                builder.AddAttribute(2, "x", Px(rahmen.X + rahmen.Breite / 2f));
                builder.AddAttribute(3, "y", Px(unten + 56f * massstab + versatz));
                builder.AddAttribute(4, "font-size", Schrift(16f));
                builder.AddAttribute(5, "text-anchor", "middle");
                builder.AddAttribute(6, "dominant-baseline", "text-before-edge");
                builder.AddAttribute(7, "fill", achse);
                builder.AddAttribute(9, "xml:space", "preserve");
                builder.AddContent(10, hinweis);
                builder.CloseElement();
                builder.CloseRegion();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Yields each tick as position, label and date line. With a time unit, support points are
        /// turned into hours for Zeitachse and the marks turned back. For example at 0.25 h per
        /// point, von 0 and bis 96 become hours 0 to 24, and a mark at 6 h lands at point 24.
        /// </summary>
        private IEnumerable<(double Stelle, string Text, string Datum)> Teilung(int von, int bis)
        {
            if (Bild?.Flaeche == null) yield break;
            var jeStelle = StundenJeStelle;
            if (MitZeiteinheit && jeStelle > 0d)
            {
                foreach (var marke in Zeitachse.Teilung(Zeiteinheit, von * jeStelle, bis * jeStelle, (double)Bild.Flaeche.Bild.Breite))
                {
                    yield return (marke.Stunde / jeStelle, marke.Text, marke.Zweitzeile ?? "");
                }
            }
            else
            {
                foreach (var (stelle, text) in ChartRenderer.Achsenteilung(Bild.Flaeche, (double)von, (double)bis))
                {
                    yield return (stelle, text, ChartRenderer.Datumszeile(Bild.Flaeche, stelle, (double)von, (double)bis));
                }
            }
        }

        /// <summary>
        /// Zero without a data surface, which turns off the time-unit path in MitZeiteinheit and
        /// Teilung.
        /// </summary>
        private double StundenJeStelle => Bild?.Flaeche != null ? Zeitachse.StundenJeStuetzstelle(Bild.Flaeche) : 0d;

        private int WerteJeStunde => Bild?.Flaeche != null ? Zeitachse.WerteJeStunde(Bild.Flaeche) : 0;

        private void EinheitWaehlen(Zeitachseneinheit einheit)
        {
            _einheit = einheit;
        }

        private const Zeitachseneinheit VorgabeEinheit = Zeitachseneinheit.Datum;

        /// <summary>
        /// The own title text wins; a time axis gets the hours title and any other axis gets none.
        /// </summary>
        private string Achsentitel
        {
            get
            {
                if (XTitelText.Length > 0) return XTitelText;
                return XAchsenart != Achsenart.Zeit ? "" : MyResource.Resource.CHART_ACHSE_JAHRESSTUNDEN;
            }
        }

        /// <summary>Der Schlüsselzusatz für die nachgezogenen Bandpfade</summary>
        public const string BANDSCHLUESSEL = "\u001Fband";

        /// <summary>
        /// Returns the name after "legende:", as in "legende:Last" giving "Last", or null for any
        /// other Marke.
        /// </summary>
        private static string Legendenname(string marke)
        {
            if (marke == null || !marke.StartsWith(MARKE_LEGENDE, StringComparison.Ordinal)) return null;
            return marke.Substring(MARKE_LEGENDE.Length);
        }

        /// <summary>
        /// A band is a path carrying a data-band attribute. Its value is not read.
        /// </summary>
        private static bool IstBand(SvgKnoten knoten)
        {
            if (knoten.Name != "path") return false;
            foreach (var attribut in knoten.Attribute)
            {
                if (string.Equals(attribut.Key, "data-band", StringComparison.Ordinal)) return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the line name a band belongs to, or null when the attribute is absent.
        /// </summary>
        private static string Bandlinie(SvgKnoten knoten)
        {
            foreach (var attribut in knoten.Attribute)
            {
                if (string.Equals(attribut.Key, "data-linie", StringComparison.Ordinal)) return attribut.Value;
            }
            return null;
        }

        /// <summary>
        /// A data-reihe attribute on a path is checked first, then a Marke starting with "reihe:".
        /// Null means the node belongs to no series.
        /// </summary>
        private static string Reihenname(SvgKnoten knoten)
        {
            if (knoten.Name == "path")
            {
                foreach (var attribut in knoten.Attribute)
                {
                    if (string.Equals(attribut.Key, "data-reihe", StringComparison.Ordinal)) return attribut.Value;
                }
            }
            var marke = knoten.Marke;
            if (marke == null || !marke.StartsWith(MARKE_REIHE, StringComparison.Ordinal)) return null;
            return marke.Substring(MARKE_REIHE.Length);
        }

        /// <summary>
        /// The data surface is the nested svg whose class is exactly "epos-flaeche". A class list
        /// with more names does not match.
        /// </summary>
        private bool IstDatenflaeche(SvgKnoten knoten)
        {
            if (knoten.Name != "svg") return false;
            foreach (var attribut in knoten.Attribute)
            {
                if (string.Equals(attribut.Key, "class", StringComparison.Ordinal) && attribut.Value == "epos-flaeche") return true;
            }
            return false;
        }

        /// <summary>
        /// Toggles the name: Remove returns false when the name was absent, and then it is added.
        /// For bands, when BaenderAus is given, the parent is told the new state so it can feed it
        /// back through BaenderAus.
        /// </summary>
        private Task ReiheUmschalten(string reihe)
        {
            if (!_versteckt.Remove(reihe)) _versteckt.Add(reihe);
            if (BaenderAus != null && BandGeschaltet.HasDelegate && Bild != null && Spannenband.Baender(Bild).Contains(reihe, StringComparer.Ordinal))
            {
                return BandGeschaltet.InvokeAsync((reihe, !_versteckt.Contains(reihe)));
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// A series may carry its own data window; otherwise the surface's window applies.
        /// </summary>
        private Datenfenster Reihenfenster(Datenreihe reihe) => reihe?.Fenster ?? Bild?.Flaeche?.Daten;

        private static bool AufRechterAchse(Datenreihe reihe) => reihe != null && reihe.Achsenseite == Achsenseite.Rechts;

        /// <summary>
        /// True only when at least one series is on the right axis and all of them are switched
        /// off. Without any right series it is false, so an unused right axis is not hidden here.
        /// </summary>
        private bool RechteAchseLeer
        {
            get
            {
                if (Bild == null) return false;
                var rechts = false;
                foreach (var r in Bild.Reihen)
                {
                    if (!AufRechterAchse(r)) continue;
                    rechts = true;
                    if (!_versteckt.Contains(r.Name ?? "")) return false;
                }
                return rechts;
            }
        }

        /// <summary>
        /// True when at least one stacked series, or one with a lower edge, is switched on and
        /// actually draws an area.
        /// </summary>
        private bool StapelSichtbar
        {
            get
            {
                if (Bild == null) return false;
                foreach (var r in Bild.Reihen)
                {
                    if ((r.Art == Reihenart.Stapeln || r.Unten != null) && !_versteckt.Contains(r.Name ?? "") && SchichtZeichnet(r)) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// A layer draws when at least one point has finite values that differ from its lower edge;
        /// a missing lower edge counts as 0. For example values {2, 3} over lower edges {2, 3} draw
        /// nothing.
        /// </summary>
        private static bool SchichtZeichnet(Datenreihe r)
        {
            var werte = r.Werte;
            var unten = r.Unten;
            if (werte == null) return false;
            for (var i = 0; i < werte.Length; i++)
            {
                var u = unten != null && i < unten.Length ? unten[i] : 0d;
                if (double.IsFinite(werte[i]) && double.IsFinite(u) && werte[i] != u) return true;
            }
            return false;
        }

        private static string VolleStaerke(SvgKnoten knoten)
        {
            if (knoten.Name != "path") return null;
            foreach (var attribut in knoten.Attribute)
            {
                if (string.Equals(attribut.Key, "data-volle-staerke", StringComparison.Ordinal)) return attribut.Value;
            }
            return null;
        }

        /// <summary>
        /// Enter or Space toggles the series; with Shift held, they open the colour picker instead.
        /// Other keys are ignored.
        /// </summary>
        private Task BeiLegendentaste(KeyboardEventArgs e, string reihe)
        {
            if (e.Key == "Enter" || e.Key == " " || e.Key == "Spacebar")
            {
                if (e.ShiftKey) FarbwahlOeffnen(reihe);
                else return ReiheUmschalten(reihe);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Looks for a series by name first, then for a band by band name. The first match decides,
        /// and a match without a colour gives null. A name found nowhere also gives null.
        /// </summary>
        private Farbrolle RolleDerReihe(string reihe)
        {
            if (Bild == null) return null;
            foreach (var r in Bild.Reihen)
            {
                if (string.Equals(r.Name ?? "", reihe, StringComparison.Ordinal))
                {
                    return r.Ton == null ? null : Diagrammfarben.Rolle(r.Ton.Rolle?.Name ?? "");
                }
            }
            foreach (var r in Bild.Reihen)
            {
                if (r.Band && string.Equals(r.Bandname, reihe, StringComparison.Ordinal))
                {
                    return r.Bandton == null ? null : Diagrammfarben.Rolle(r.Bandton.Rolle?.Name ?? "");
                }
            }
            return null;
        }

        /// <summary>
        /// Does nothing unless picking is possible and the series has a role. Choosing the open
        /// entry again closes the picker. Each opening increments _farbstand.
        /// </summary>
        private void FarbwahlOeffnen(string reihe)
        {
            if (!FarbwahlMoeglich || RolleDerReihe(reihe) == null) return;
            if (string.Equals(_farbwahl, reihe, StringComparison.Ordinal))
            {
                FarbwahlSchliessen();
                return;
            }
            _farbwahl = reihe;
            _farbstand++;
        }

        private void FarbwahlSchliessen()
        {
            _farbwahl = null;
        }

        /// <summary>
        /// A click on the surface closes an open picker and is otherwise ignored.
        /// </summary>
        private void BeiFlaechenklick()
        {
            if (_farbwahl == null) return;
            FarbwahlSchliessen();
        }

        private void BeiWaehlerklick()
        {
        }

        private void BeiFarbwahlTaste(KeyboardEventArgs e)
        {
            if (e.Key == "Escape") FarbwahlSchliessen();
        }

        private Farbrolle OffeneRolle => _farbwahl != null ? RolleDerReihe(_farbwahl) : null;

        private string FarbwahlName => OffeneRolle != null ? Diagrammfarben.Anzeigename(OffeneRolle) : "";

        private string FarbwahlKennung => KennungOderZaehler + "-farbe-" + OffeneRolle?.Name;

        private string FarbwahlWert => OffeneRolle != null ? Diagrammfarben.Hex(AktivePalette[OffeneRolle]) : "#000000";

        private string FarbwahlVorgabe => OffeneRolle != null ? Diagrammfarben.Hex(Farbpalette.Vorgabe[OffeneRolle]) : "#000000";

        /// <summary>
        /// Places the picker just below the swatch, in percent of the image size. A swatch in the
        /// right half is anchored from the right so the picker stays inside. For example in a
        /// 1000×500 image a swatch at x 700, width 20, y 40, height 10 gives "right: 28%; top:
        /// 10.8%;".
        /// </summary>
        private string FarbwahlLage
        {
            get
            {
                if (_baum == null || Bild == null || _farbwahl == null) return "";
                var marke = MARKE_LEGENDE + _farbwahl;
                foreach (var k in _baum.Alle())
                {
                    if (k.Name != "rect" || k.Marke != marke) continue;
                    var x = Zahl(k, "x");
                    var y = Zahl(k, "y");
                    var breite = Zahl(k, "width");
                    var hoehe = Zahl(k, "height");
                    var oben = "top: " + Px((y + hoehe + 4d) / Bild.Hoehe * 100d) + "%;";
                    return x > Bild.Breite / 2d
                        ? "right: " + Px((Bild.Breite - x - breite) / Bild.Breite * 100d) + "%; " + oben
                        : "left: " + Px(x / Bild.Breite * 100d) + "%; " + oben;
                }
                return "";
            }
        }

        /// <summary>
        /// Reads a numeric attribute with the invariant culture; a missing or unparsable value
        /// counts as 0.
        /// </summary>
        private static double Zahl(SvgKnoten knoten, string name)
        {
            foreach (var attribut in knoten.Attribute)
            {
                if (string.Equals(attribut.Key, name, StringComparison.Ordinal))
                {
                    return double.TryParse(attribut.Value, NumberStyles.Float, INV, out var zahl) ? zahl : 0d;
                }
            }
            return 0d;
        }

        /// <summary>
        /// Parses the chosen hex colour using the alpha of the role's default colour. Unparsable
        /// input leaves the picker open. Otherwise the picker closes before the save is awaited,
        /// the colour goes to the own receiver or to Farbwahlkanal, and the outcome sets the
        /// not-saved flag.
        /// </summary>
        private async Task BeiFarbe(string hex)
        {
            var rolle = OffeneRolle;
            if (rolle == null)
            {
                FarbwahlSchliessen();
                return;
            }
            Farbe farbe = default;
            // The picker input gives no alpha, so the default colour's alpha keeps the role's
            // transparency.
            if (!Diagrammfarben.Lies(hex, Farbpalette.Vorgabe[rolle].A, out farbe)) return;
            FarbwahlSchliessen();
            bool gespeichert;
            if (EigenerEmpfaenger)
            {
                var gewaehlt = farbe;
                gespeichert = await EmpfaengerRufen(() => FarbeGewaehlt.InvokeAsync((rolle, gewaehlt)));
            }
            else
            {
                gespeichert = await Farbwahlkanal.Setze(rolle, farbe);
            }
            _farbeNichtGespeichert = !gespeichert;
        }

        /// <summary>
        /// Resets the open role to the house colour. The picker closes first, so the role is read
        /// before closing. With an own receiver but no reset callback nothing is sent and the
        /// not-saved flag is left as it was.
        /// </summary>
        private async Task BeiHausfarbe()
        {
            var rolle = OffeneRolle;
            FarbwahlSchliessen();
            if (rolle == null) return;
            if (EigenerEmpfaenger)
            {
                if (!FarbeZurueckgesetzt.HasDelegate) return;
                _farbeNichtGespeichert = !await EmpfaengerRufen(() => FarbeZurueckgesetzt.InvokeAsync(rolle));
            }
            else
            {
                _farbeNichtGespeichert = !await Farbwahlkanal.Zuruecksetzen(rolle);
            }
        }

        /// <summary>
        /// Any exception from the callback counts as not saved. Farbwahlkanal.Melden is called in
        /// both cases after the attempt.
        /// </summary>
        private static async Task<bool> EmpfaengerRufen(Func<Task> rufen)
        {
            bool erfolgreich;
            try
            {
                await rufen();
                erfolgreich = true;
            }
            catch (Exception)
            {
                erfolgreich = false;
            }
            Farbwahlkanal.Melden();
            return erfolgreich;
        }

        /// <summary>
        /// The palette event can be raised from outside the renderer's context, so InvokeAsync
        /// moves the tree rebuild and re-render onto it. The returned task is discarded.
        /// </summary>
        private void PaletteGeaendert()
        {
            _ = InvokeAsync(() =>
            {
                BaumNachziehen();
                StateHasChanged();
            });
        }

        /// <summary>
        /// The read-out line keeps its place for data surfaces and for element mode even while it
        /// is empty.
        /// </summary>
        private bool ZeigerzeileSteht => HatFlaeche || _baumHatWerte;

        /// <summary>
        /// Die Zeile unter dem Diagramm: die Stelle oder der Stufenzeitraum, dann je sichtbare Reihe Name, Wert und Einheit.
        /// </summary>
        private string Zeigerzeile
        {
            get
            {
                if (ZeigtWertAmElement) return _elementwert ?? "";
                if (_zeiger == null || Bild?.Flaeche == null) return "";

                var stufe = Stufenstelle(_zeiger.Value);
                // Inside a step period values are read at the step's middle, not at the raw
                // pointer position.
                var stelle = stufe == null ? _zeiger.Value : Stellenmitte(stufe.Value.Reihe, stufe.Value.Von, stufe.Value.Bis);
                var zeilen = new List<string>(Bild.Reihen.Count + 1)
                {
                    stufe == null ? Zeigerstelle(_zeiger.Value) : Zeitraumtext(stufe.Value.Reihe, stufe.Value.Von, stufe.Value.Bis)
                };
                var gesehen = new HashSet<string>(StringComparer.Ordinal);
                foreach (var r in Bild.Reihen)
                {
                    var name = r.Name ?? "";
                    // Hidden series are skipped, and a name that occurs twice is shown only for
                    // its first series.
                    if (_versteckt.Contains(name) || !gesehen.Add(name)) continue;
                    var einheit = Reiheneinheit(r);
                    string text;
                    // Series sharing the reference steps show the step mean; a null text means the
                    // step has no finite values and the series is left out.
                    if (stufe != null && InStufen(r, stufe.Value.Reihe))
                    {
                        text = Stufenwerttext(r, stufe.Value.Von, stufe.Value.Bis);
                        if (text == null) continue;
                    }
                    else
                    {
                        var index = Reihenindex(r, stelle);
                        // Positions outside the series or non-finite values leave the series out
                        // of the line.
                        if (index < 0 || !double.IsFinite(r.Werte[index])) continue;
                        var v = r.Werte[index];

                        // bei gestapelten Reihen zählt der Abstand zur Unterkante
                        if ((r.Art == Reihenart.Stapeln || r.Art == Reihenart.AchsenUmkehrung) && r.Unten != null && index < r.Unten.Length && double.IsFinite(r.Unten[index]))
                        {
                            v -= r.Unten[index];
                        }
                        text = v.ToString("0.###", CultureInfo.CurrentCulture);
                    }
                    zeilen.Add(string.IsNullOrEmpty(einheit) ? name + ": " + text : name + ": " + text + " " + einheit);
                }
                return string.Join(" · ", zeilen);
            }
        }

        /// <summary>
        /// Wo der Zeigertext steht: unter dem Zeiger, als left in Prozent der Bildbreite.
        /// </summary>
        private string Zeigertextlage
        {
            get
            {
                if (ZeigtWertAmElement) return null;
                if (_zeiger == null || Bild?.Flaeche == null || Bild.Breite <= 0) return null;
                var daten = Bild.Flaeche.Daten;
                var von = _fenster?.Von ?? daten.XVon;
                var bis = _fenster?.Bis ?? daten.XBis;
                if (bis <= von) return null;
                var rahmen = Bild.Flaeche.Bild;
                // The inner clamp keeps a pointer outside the window at the frame edge, and the
                // outer clamp keeps the result within 0 to 100 percent.
                var prozent = Math.Clamp((rahmen.X + Math.Clamp((_zeiger.Value - von) / (bis - von), 0d, 1d) * rahmen.Breite) / Bild.Breite * 100d, 0d, 100d);
                var px = prozent.ToString("0.##", CultureInfo.InvariantCulture);
                return $"left: {px}%; translate: -{px}% 0";
            }
        }

        /// <summary>Die Anzeigeeinheit einer Reihe</summary>
        private string Reiheneinheit(Datenreihe reihe)
        {
            if (!string.IsNullOrEmpty(reihe?.Einheit)) return reihe.Einheit;

            return AufRechterAchse(reihe)
                ? EinheitRechts
                : Einheit;
        }

        /// <summary>Die Reihe gehört in die Zeitstufen: Stapelschicht, Hülle oder Band</summary>
        private static bool Stufenreihe(Datenreihe r) => Pfadregel.IstStapelschicht(r) || r.Huelle || r.Band;

        /// <summary>
        /// Die Stelle unter dem Zeiger als Stufenbereich, wenn sie in einem Stufenzeitraum liegt.
        /// </summary>
        private (int Von, int Bis, Datenreihe Reihe)? Stufenstelle(double x)
        {
            if (Bild?.Flaeche == null) return null;
            foreach (var r in Bild.Reihen)
            {
                if (!Stufenreihe(r) || r.Werte == null || r.Werte.Length < 2) continue;
                var treffer = _fenster != null && _ausschnitt.ContainsKey(r.Name ?? "") ? SvgSchreiber.Stufenbereich(r, Bild.Flaeche, _fenster.Value.Von, _fenster.Value.Bis, x) : SvgSchreiber.Stufenbereich(r, Bild.Flaeche, x);
                if (treffer != null) return (treffer.Value.Item1, treffer.Value.Item2, r);
            }
            return null;
        }

        /// <summary>Die Stelle, an der die Stufenreihe ihren Wert zeigen soll</summary>
        private double Stellenmitte(Datenreihe reihe, int von, int bis)
        {
            var daten = Reihenfenster(reihe);
            if (daten == null || reihe.Werte == null || reihe.Werte.Length < 2) return von;
            var schritt = (daten.XBis - daten.XVon) / (reihe.Werte.Length - 1);
            return daten.XVon + ((von + bis) / 2d) * schritt;
        }

        /// <summary>Mittelwert, kleinster und größter Wert der Reihe im Stufenzeitraum; die Spanne nur bei einem Band</summary>
        private static (double? Mittel, double? Kleinster, double? Groesster) Stufenwerte(Datenreihe r, int von, int bis)
        {
            double summe = 0;
            var groesster = double.NegativeInfinity;
            var kleinster = double.PositiveInfinity;
            var anzahl = 0;

            // Bei gestapelten Reihen zählt je Stütze der Zuwachs, nicht der gestapelte Wert
            var entnommen = (r.Art == Reihenart.Stapeln || r.Art == Reihenart.AchsenUmkehrung) && r.Unten != null;
            for (var i = Math.Max(0, von); i <= bis && i < r.Werte.Length; i++)
            {
                var v = r.Werte[i];
                if (!double.IsFinite(v)) continue;
                if (entnommen && i < r.Unten.Length && double.IsFinite(r.Unten[i])) v -= r.Unten[i];
                summe += v;
                if (v > groesster) groesster = v;
                if (v < kleinster) kleinster = v;
                anzahl++;
            }

            // A period without any finite value gives all nulls, and the caller then leaves the
            // series out.
            if (anzahl == 0) return (null, null, null);
            var band = r.Band && Spannenband.TraegtBand(r);
            return (summe / anzahl, band ? kleinster : null, band ? groesster : null);
        }

        /// <summary>Der Wert der Reihe im Stufenzeitraum als Text, mit Spanne, wenn die Reihe ein Band trägt</summary>
        private static string Stufenwerttext(Datenreihe r, int von, int bis)
        {
            var (mittel, kleinster, groesster) = Stufenwerte(r, von, bis);
            if (mittel == null) return null;
            var text = mittel.Value.ToString("0.###", CultureInfo.CurrentCulture);
            if (kleinster == null || groesster == null) return text;
            return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.CHART_ZEIGER_SPANNE, text,
                kleinster.Value.ToString("0.###", CultureInfo.CurrentCulture),
                groesster.Value.ToString("0.###", CultureInfo.CurrentCulture));
        }

        /// <summary>Ob die Reihe dieselben Stufen hat wie der Bezug</summary>
        private bool InStufen(Datenreihe r, Datenreihe bezug)
        {
            if (!Stufenreihe(r) || r.XWerte != null || r.Werte == null || bezug.Werte == null || r.Werte.Length != bezug.Werte.Length) return false;
            var a = Reihenfenster(r);
            var zu = Reihenfenster(bezug);
            return a != null && zu != null && Math.Abs(a.XVon - zu.XVon) < 1e-9 && Math.Abs(a.XBis - zu.XBis) < 1e-9;
        }

        /// <summary>
        /// Der Stufenzeitraum als Datum und Uhrzeit, oder die Stelle der Mitte, wenn die Achse keine Zeitachse ist.
        /// </summary>
        private string Zeitraumtext(Datenreihe reihe, int von, int bis)
        {
            var daten = Reihenfenster(reihe);
            var werte = reihe.Werte?.Length ?? 0;
            var je = Pfadregel.WerteJeTag(werte);
            System.DateTime? anfang = daten != null && Math.Abs(daten.XVon) < 1e-9 && XAchsenart == Achsenart.Zeit && je > 0 ? Pfadregel.Zeitpunkt(von, werte) : null;
            var zeit = anfang == null ? null : Pfadregel.Zeitpunkt(bis, werte);
            if (anfang == null || zeit == null) return Zeigerstelle(Stellenmitte(reihe, von, bis));

            // innerhalb eines Kalendertages nur das Datum
            if (von / je == bis / je && (bis - von + 1) > je / 2) return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.CHART_ZEIGER_TAG, anfang.Value.ToString("M", CultureInfo.CurrentCulture));
            // The end is the start of the last value plus one value's length; the integer division
            // makes 96 values per day give 15 minutes.
            var ende = zeit.Value.AddMinutes(1440 / je);

            var anfangTeil = anfang.Value.ToString("M", CultureInfo.CurrentCulture) + " " + anfang.Value.ToString("t", CultureInfo.CurrentCulture);
            string endeTeil;
            if (ende.Date != anfang.Value.Date)
            {
                // A period ending exactly at the next midnight shows "24:00" rather than the next
                // date.
                endeTeil = ende.Date == anfang.Value.Date.AddDays(1) && ende.TimeOfDay == TimeSpan.Zero
                    ? "24:00"
                    : ende.ToString("M", CultureInfo.CurrentCulture) + " " + ende.ToString("t", CultureInfo.CurrentCulture);
            }
            else
            {
                endeTeil = ende.ToString("t", CultureInfo.CurrentCulture);
            }

            return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.CHART_ZEIGER_ZEITRAUM, anfangTeil, endeTeil);
        }

        /// <summary>Der Text am Legendeneintrag einer Stufenreihe, angepasst an die Stufen im gezoomten Ausschnitt</summary>
        private string Legendeninhalt(string inhalt, string legende)
        {
            if (string.IsNullOrEmpty(inhalt) || _fenster == null || Bild?.Flaeche == null || !_ausschnitt.ContainsKey(legende)) return inhalt;
            var r = Bild.Reihen?.FirstOrDefault(x => x.Name == legende && Stufenreihe(x));
            if (r == null) return inhalt;

            var volle = SvgSchreiber.Stufenansicht(r, Bild.Flaeche);
            if (volle == Stufenart.Keine || inhalt != ChartRenderer.StufenlegendeText(volle, legende)) return inhalt;
            var zu = SvgSchreiber.Stufenansicht(r, Bild.Flaeche, _fenster.Value.Von, _fenster.Value.Bis);
            return zu == Stufenart.Keine ? legende : ChartRenderer.StufenlegendeText(zu, legende);
        }

        /// <summary>
        /// Der Hinweis unter der Achse, wenn eine Reihe in Zeitstufen zusammengefasst ist.
        /// </summary>
        private string Stufenhinweis
        {
            get
            {
                if (Bild?.Flaeche == null) return "";
                foreach (var r in Bild.Reihen)
                {
                    if (!Stufenreihe(r)) continue;
                    var art = _fenster != null && _ausschnitt.ContainsKey(r.Name ?? "") ? SvgSchreiber.Stufenansicht(r, Bild.Flaeche, _fenster.Value.Von, _fenster.Value.Bis) : SvgSchreiber.Stufenansicht(r, Bild.Flaeche);
                    if (art != Stufenart.Keine) return ChartRenderer.StufenhinweisText(art);
                }
                return "";
            }
        }

        /// <summary>Die Stelle, wie sie die Achse beschriftet</summary>
        private string Zeigerstelle(double x)
        {
            var einheit = XMass;
            var wertjeStunde = XAchsenart == Achsenart.Zeit && Bild?.Flaeche != null ? Zeitachse.WerteJeStunde(Bild.Flaeche) : 0;
            if (wertjeStunde > 0)
            {
                return Zeitachse.Zeigertext(Math.Round(x) / wertjeStunde, einheit, System.Globalization.CultureInfo.CurrentCulture);
            }
            var stelle = XAchsenart == Achsenart.Radiant
                ? x.ToString("0.###", CultureInfo.CurrentCulture)
                : Math.Round(x).ToString("N0", CultureInfo.CurrentCulture);
            return einheit.Length > 0 ? stelle + " " + einheit : stelle;
        }

        /// <summary>Der Reihenindex an einer x-Stelle, oder -1 außerhalb der Reihe</summary>
        private int Reihenindex(Datenreihe reihe, double x)
        {
            if (reihe?.Werte == null || reihe.Werte.Length == 0) return -1;
            var daten = Reihenfenster(reihe);
            if (daten == null) return -1;
            if (x < daten.XVon - 0.5 || x > daten.XBis + 0.5) return -1;
            var n = reihe.Werte.Length;
            if (reihe.XWerte != null && reihe.XWerte.Length > 0)
            {
                var beste = -1;
                var bestDistanz = double.MaxValue;
                var m = Math.Min(n, reihe.XWerte.Length);
                for (var i = 0; i < m; i++)
                {
                    var d = Math.Abs(reihe.XWerte[i] - x);
                    if (!(d >= bestDistanz)) { bestDistanz = d; beste = i; }
                }
                return beste;
            }
            var schritt = n > 1 ? (daten.XBis - daten.XVon) / (n - 1) : 0;
            // Math.Round rounds halves to even by default, so 2.5 gives 2 and 3.5 gives 4.
            var index = schritt > 0 ? (int)Math.Round((x - daten.XVon) / schritt) : 0;
            return index < 0 ? 0 : index >= n ? n - 1 : index;
        }

        /// <summary>
        /// Set from the module's answer in ZeigertafelGeben. While true, the module draws the
        /// pointer and Blazor does not re-render on pointer reports.
        /// </summary>
        private bool _zeigerImModul;
        private string _elementwert;
        private bool _baumHatWerte;

        /// <summary>Der angezeigte Wert an einem gezeichneten Element</summary>
        public string WertAmZeiger => _elementwert ?? "";

        /// <summary>Elementgenaue Treffer gelten für Bilder ohne Datenfläche, deren Elemente Werte tragen.</summary>
        public bool ZeigtWertAmElement => !HatFlaeche && _baumHatWerte;
        /// <summary>
        /// Set when an element reports its value. BeiFlaechenzeiger keeps the value once while the
        /// flag is set, then clears the flag.
        /// </summary>
        private bool _wertGemeldet;

        private Task WertZeigen(string wert)
        {
            _wertGemeldet = true;
            return WertSetzen(wert);
        }

        /// <summary>Verlässt die Maus das Element, ist kein Wert mehr angezeigt; bei Berührung bleibt er stehen</summary>
        private Task BeiZeigerWeg(PointerEventArgs e)
        {
            // Only a mouse leaving clears the value; touch and pen keep it shown until something
            // else is touched.
            return string.Equals(e.PointerType, "mouse", StringComparison.Ordinal) ? WertSetzen(null) : Task.CompletedTask;
        }

        private Task BeiFlaechenzeiger()
        {
            // ein Element hat seinen Wert schon gemeldet; sonst wird der Wert geleert
            var gehalten = _wertGemeldet;
            _wertGemeldet = false;
            return gehalten ? Task.CompletedTask : WertSetzen(null);
        }

        /// <summary>
        /// Does nothing when the value is unchanged. A null value is passed to the callback as an
        /// empty string.
        /// </summary>
        private Task WertSetzen(string wert)
        {
            if (string.Equals(_elementwert, wert, StringComparison.Ordinal)) return Task.CompletedTask;
            _elementwert = wert;
            return WertAmZeigerGeaendert.HasDelegate ? WertAmZeigerGeaendert.InvokeAsync(wert ?? "") : Task.CompletedTask;
        }

        /// <summary>
        /// Runs after every render. Without zoom only size observation is set up; otherwise the
        /// module is bound or updated first and then given the pointer-table data, which needs
        /// _modul set.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (!Bedienbar) { await NurMassBinden(); return; }
            await ModulBinden();
            await ZeigertafelGeben();
        }

        /// <summary>
        /// Binds size observation only when someone listens for size changes. It runs again
        /// whenever the element Id changes and imports the module only the first time. A failure
        /// clears _modul, and because _gebunden stays set there is no new import.
        /// </summary>
        private async Task NurMassBinden()
        {
            if (!MassGeaendert.HasDelegate) return;
            if (_gebunden && string.Equals(_flaeche.Id, _flaecheGebunden, StringComparison.Ordinal)) return;
            var neu = !_gebunden;
            _gebunden = true;
            _flaecheGebunden = _flaeche.Id;
            try
            {
                if (neu)
                {
                    _modul = await Js.InvokeAsync<IJSObjectReference>("import", MODUL);
                    _hilfe = DotNetObjectReference.Create(this);
                }
                if (_modul != null) await _modul.InvokeVoidAsync("massBeobachten", _flaeche, _hilfe);
            }
            catch (Exception) { _modul = null; }
        }

        /// <summary>
        /// Handles three cases: the first binding, rebinding after the surface element was rendered
        /// anew, and an update after Bild changed on the same element.
        /// </summary>
        private async Task ModulBinden()
        {
            if (!_gebunden)
            {
                _gebunden = true;
                _modellGebunden = Bild;
                _flaecheGebunden = _flaeche.Id;
                try
                {
                    // JavaScript modules are loaded through the "import" identifier on IJSRuntime.
                    _modul = await Js.InvokeAsync<IJSObjectReference>("import", MODUL);
                    _hilfe = DotNetObjectReference.Create(this);
                    await _modul.InvokeVoidAsync("binden", _flaeche, _hilfe);
                    if (MassGeaendert.HasDelegate) await _modul.InvokeVoidAsync("massBeobachten", _flaeche, _hilfe);
                }
                catch (Exception) { _modul = null; }
                return;
            }
            if (_modul != null && !string.Equals(_flaeche.Id, _flaecheGebunden, StringComparison.Ordinal))
            {
                // die Fläche ist neu gerendert worden: neu binden und die volle Ansicht herstellen
                _flaecheGebunden = _flaeche.Id;
                _modellGebunden = Bild;
                try
                {
                    await _modul.InvokeVoidAsync("binden", _flaeche, _hilfe);
                    if (MassGeaendert.HasDelegate) await _modul.InvokeVoidAsync("massBeobachten", _flaeche, _hilfe);
                }
                catch (Exception) { }
                // A newly rendered element starts unzoomed in the module, so the component's state
                // is reset to the full view as well.
                await ZurueckGewaehlt();
                return;
            }
            // Ein anderes Bild setzt die Ansicht zurück; ein gleich aufgebautes wird nur nachgezogen
            if (ReferenceEquals(_modellGebunden, Bild)) return;
            // A Bild of a different structure resets the view. A structurally equal Bild asks the
            // module to refresh the current view.
            var datenfenster = _modellGebunden == null || Bild == null || !SelbesBild(_modellGebunden, Bild);
            _modellGebunden = Bild;
            if (datenfenster)
            {
                await Zuruecksetzen();
                return;
            }
            if (_modul == null) return;
            try { await _modul.InvokeVoidAsync("nachziehen", _flaeche); }
            catch (Exception) { }
        }

        /// <summary>Das gemeldete Flächenmaß, Rückruf aus dem Modul</summary>
        [JSInvokable]
        public Task MassGemeldet(int breite, int hoehe)
        {
            return MassGeaendert.HasDelegate && breite > 0 && hoehe > 0 ? MassGeaendert.InvokeAsync(new Flaechenmass(breite, hoehe)) : Task.CompletedTask;
        }

        /// <summary>Der Zoomfaktor aus dem Modul</summary>
        [JSInvokable]
        public Task ZoomGemeldet(double stufe)
        {
            _stufe = stufe;
            StateHasChanged();
            return Task.CompletedTask;
        }

        /// <summary>Ein neu gesetzter Ausschnitt aus dem Modul, in Stuetzstellen</summary>
        [JSInvokable]
        public async Task FensterGemeldet(int von, int bis)
        {
            if (Bild?.Flaeche == null) return;
            var daten = Bild.Flaeche.Daten;
            var voll = von <= (int)Math.Ceiling(daten.XVon) && bis >= (int)Math.Floor(daten.XBis);

            _fenster = voll ? null : (von, bis);
            _farbwahl = null;

            Nachladen(voll ? 0 : von, voll ? 0 : bis, voll);
            StateHasChanged();
            // The callback gets an exclusive end, bis plus one.
            if (FensterGeaendert.HasDelegate) await FensterGeaendert.InvokeAsync(voll ? null : new ChartRenderer.Achsenfenster(von, bis + 1, 0d));
        }

        /// <summary>
        /// Zeichnet die Pfade der Reihen für den Ausschnitt neu, sobald er enger als NACHLADEN_AB der vollen Breite ist.
        /// </summary>
        private void Nachladen(int von, int bis, bool voll)
        {
            if (Bild?.Flaeche == null) { _ausschnitt.Clear(); return; }
            var daten = Bild.Flaeche.Daten;
            var bereich = bis - von;
            var erhalten = voll || bereich <= 0 ? 1d : Breite(daten) / bereich;
            if (voll || erhalten < NACHLADEN_AB) { _ausschnitt.Clear(); return; }

            // The frame width in pixels, at least 1, is the resolution passed to
            // Pfadregel.VollpfadRoh.
            var n = (int)Math.Max(1, Math.Round((double)Bild.Flaeche.Bild.Breite));
            var neu = new Dictionary<string, string>(StringComparer.Ordinal);
            foreach (var r in Bild.Reihen)
            {
                if ((r.Werte?.Length ?? 0) < 2 || Pfadregel.VollpfadRoh(r, n)) continue;
                neu[r.Name ?? ""] = SvgSchreiber.Reihenpfad(r, Bild.Flaeche, von, bis, true);
                if (r.Band) neu[r.Name + BANDSCHLUESSEL] = SvgSchreiber.Bandpfad(r, Bild.Flaeche, von, bis);
            }
            // The new map is built completely before it replaces the old one, so a call that
            // throws partway leaves the previous paths in place.
            _ausschnitt.Clear();
            foreach (var kv in neu) _ausschnitt[kv.Key] = kv.Value;
        }

        /// <summary>Der Zeiger aus dem Modul, in Stuetzstellen, oder null</summary>
        [JSInvokable]
        public Task ZeigerGemeldet(double? stelle)
        {
            _zeiger = stelle;
            if (!_zeigerImModul) StateHasChanged();
            return Task.CompletedTask;
        }

        /// <summary>Gibt dem Modul die Daten für die Zeigertafel, wenn sich Reihen oder Zustand geändert haben</summary>
        private async Task ZeigertafelGeben()
        {
            if (_modul == null || Bild?.Flaeche == null || ZeigtWertAmElement) return;

            var neu = !ReferenceEquals(_tafelModell, Bild) || !string.Equals(_tafelFlaeche, _flaeche.Id, StringComparison.Ordinal);
            // Sorting the hidden names makes the key independent of the set's enumeration order.
            var schluessel = string.Join("\u001f", _versteckt.OrderBy(n => n, StringComparer.Ordinal)) + "|" + _fenster?.ToString() + "|" + string.Join(",", _ausschnitt.Keys)
                + "|" + CultureInfo.CurrentCulture.Name + "|" + CultureInfo.CurrentUICulture.Name + "|" + Einheit + "|" + EinheitRechts + "|" + XMass;
            if (!neu && string.Equals(schluessel, _tafelSchluessel, StringComparison.Ordinal)) return;
            _tafelModell = Bild;
            _tafelFlaeche = _flaeche.Id;
            _tafelSchluessel = schluessel;

            bool umgezogen;
            // A failed call counts as not taken over, so Blazor keeps drawing the pointer line.
            try { umgezogen = await _modul.InvokeAsync<bool>("zeigertafel", _flaeche, neu ? Tafelreihen() : null, Tafelzustand()); }
            catch (Exception) { umgezogen = false; }
            if (umgezogen == _zeigerImModul) return;
            _zeigerImModul = umgezogen;

            // Re-renders so the Blazor pointer line is added or removed according to the new
            // owner.
            StateHasChanged();
        }

        /// <summary>Die Reihen, wie das Modul sie für die Zeigertafel braucht</summary>
        private object[] Tafelreihen() =>
            Bild.Reihen.Select(r =>
            {
                var f = Reihenfenster(r);
                var entnommen = (r.Art == Reihenart.Stapeln || r.Art == Reihenart.AchsenUmkehrung) && r.Unten != null;
                return (object)new { n = r.Name ?? "", f = r.Ton?.Fest is Farbe fest ? Diagrammfarben.Hex(fest) : Hex(r.Ton?.Rolle ?? Farbrolle.UNBENANNT), d = f == null ? null : new[] { f.XVon, f.XBis }, w = Luecken(r.Werte), u = entnommen ? Luecken(r.Unten) : null, x = Luecken(r.XWerte) };
            }).ToArray();
        /// <summary>
        /// Non-finite values become null, which JSON serialisation can carry, while NaN and
        /// infinities cannot be written as JSON numbers.
        /// </summary>
        private static double?[] Luecken(double[] werte) => werte == null ? null : werte.Select(v => double.IsFinite(v) ? (double?)v : null).ToArray();

        /// <summary>Der Zustand der Zeigertafel</summary>
        private object Tafelzustand()
        {
            int jeStunde = XAchsenart == Achsenart.Zeit ? Zeitachse.WerteJeStunde(Bild.Flaeche) : 0;

            return new
            {
                v = _versteckt.ToArray(),
                e = Bild.Reihen.Select(Reiheneinheit).ToArray(),
                c = CultureInfo.CurrentCulture.Name,
                z = XAchsenart == Achsenart.Radiant,
                m = XMass,
                j = jeStunde,
                mn = (MyResource.Resource.CHART_ACHSE_MONATSKUERZEL ?? "").Split('|'),
                dm = MyResource.Resource.CHART_ACHSE_DATUM_MUSTER ?? "{0}. {1}",
                s = Tafelstufen(),
                ck = ZeigerAlsChips
            };
        }

        /// <summary>Die Stufen der ersten Stufenreihe mit den Werten aller Reihen in denselben Stufen</summary>
        private object Tafelstufen()
        {
            foreach (var r in Bild.Reihen)
            {
                if (!(Stufenreihe(r) && r.Werte != null && r.Werte.Length >= 2)) continue;
                var stufen = _fenster != null && _ausschnitt.ContainsKey(r.Name ?? "") ? SvgSchreiber.Stufentafel(r, Bild.Flaeche, _fenster.Value.Von, _fenster.Value.Bis) : SvgSchreiber.Stufentafel(r, Bild.Flaeche);
                if (stufen == null || stufen.Count == 0) continue;

                var grenzen = new double[stufen.Count];
                var mitten = new double[stufen.Count];
                var zeiten = new string[stufen.Count];
                for (var i = 0; i < stufen.Count; i++) { grenzen[i] = stufen[i].Item1; mitten[i] = Stellenmitte(r, stufen[i].Item2, stufen[i].Item3); zeiten[i] = Zeitraumtext(r, stufen[i].Item2, stufen[i].Item3); }

                // die Werte je Reihe, die in denselben Stufen stehen, in der Reihenfolge der Reihen
                var werte = new string[Bild.Reihen.Count][];
                for (var j = 0; j < Bild.Reihen.Count; j++)
                {
                    var w = Bild.Reihen[j];
                    if (InStufen(w, r))
                    {
                        var t = new string[stufen.Count];
                        for (var i = 0; i < stufen.Count; i++) t[i] = Stufenwerttext(w, stufen[i].Item2, stufen[i].Item3);
                        werte[j] = t;
                    }
                }

                return new { g = grenzen, w = mitten, r = zeiten, v = werte };
            }
            return null;
        }

        /// <summary>Der Knopf „Zurück“: die volle Ansicht</summary>
        private Task ZurueckGewaehlt() => Zuruecksetzen();

        /// <summary>Setzt Zoom, Ausschnitt, Zeiger und Farbwahl zurück und meldet es dem Modul</summary>
        private async Task Zuruecksetzen()
        {
            _stufe = 1; _fenster = null; _zeiger = null; _farbwahl = null; _ausschnitt.Clear();
            StateHasChanged();
            if (_modul == null) return;
            try { await _modul.InvokeVoidAsync("zuruecksetzen", _flaeche); } catch (Exception) { }
        }

        /// <summary>Setzt den Ausschnitt von außen; ohne gültigen Bereich gilt die volle Ansicht</summary>
        public async Task FensterSetzen(int? von, int? bis)
        {
            if (von == null || bis == null || bis <= von) { await ZurueckGewaehlt(); return; }
            if (_modul == null) return;
            try { await _modul.InvokeVoidAsync("fensterSetzen", _flaeche, von.Value, bis.Value - von.Value); }
            catch (Exception) { }
        }

        /// <summary>Die Bereichsauswahl ein- oder ausschalten</summary>
        private async Task BereichUmschalten()
        {
            _bereich = !_bereich;
            if (_modul == null) return;
            try { await _modul.InvokeVoidAsync("bereichsmodus", _flaeche, _bereich); }
            catch (Exception) { }
        }

        /// <summary>
        /// Unsubscribes first so no palette change reaches a disposed component. It then asks the
        /// module to release the element and disposes the module reference, ignoring any exception,
        /// and finally releases the .NET reference handed to the module.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            Farbwahlkanal.Geaendert -= PaletteGeaendert;
            if (_modul != null)
            {
                try
                {
                    await _modul.InvokeVoidAsync("loesen", _flaeche);
                    await _modul.DisposeAsync();
                }
                catch (Exception) { }
            }
            _hilfe?.Dispose();
        }

        /// <summary>
        /// A non-positive width counts as 1, so callers can divide by it safely.
        /// </summary>
        private static double Breite(Datenfenster d)
        {
            var b = d.XBis - d.XVon;
            return b > 0 ? b : 1;
        }

        /// <summary>
        /// The same rule for the surface height: 0 or a missing surface gives 1.
        /// </summary>
        private double Flaechenhoehe()
        {
            var h = Bild?.Flaeche == null ? 0f : Bild.Flaeche.Bild.Hoehe;
            return h > 0 ? h : 1;
        }

        /// <summary>
        /// Px gives at most two decimals and Wert at most three, both with a decimal point.
        /// </summary>
        private static string Px(double wert) => wert.ToString("0.##", INV);
        private static string Wert(double wert) => wert.ToString("0.###", INV);

        /// <summary>Die Farbe einer Farbrolle in der aktiven Palette, als Hex</summary>
        private string Hex(Farbrolle rolle) => Diagrammfarben.Hex(AktivePalette[rolle]);
    }
}
