/*
 * Shows an annual load curve as a section with a context line, an optional header, three key
 * figures, a toolbar and an SVG chart. The chart model comes from the caller through one of two
 * delegates. It is cached per switch position, so toggling the sorted switch back reuses the
 * earlier model. A new Schluessel or a new drawing size empties that cache. The display unit is
 * reset from the Einheit parameter on every parameter pass, so a unit picked in the dropdown lasts
 * only if the caller passes it back after EinheitGewaehlt.
 */
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;
using static WindowsFormsApplication1.Zeichnung.ChartRenderer;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Bausteine;

/// <summary>Eine Jahresganglinie als Bild, mit ihren Kennzahlen (<see cref="GanglinienKennzahlen"/>)
/// und der Wahl der Anzeigeeinheit.</summary>
/// <remarks>Der Schalter <c>sortiert</c> fordert das Diagramm über <c>Bildauftrag(sortiert)</c> geordnet
/// oder in der Folge der Tabelle an. Die Anzeigeeinheit rechnet die Jahresarbeit vor der Darstellung um.</remarks>
public class GanglinienGrafik : Farbwahlwirt
{
    /// <summary>
    /// Used only when BildauftragMass is null; it receives the current sorted flag and returns the
    /// model to draw, or null.
    /// </summary>
    [Parameter] public Func<bool, Zeichenmodell?>? Bildauftrag { get; set; }

    /// <summary>Der Auftrag mit der Flächengrösse: bekommt Breite und Höhe der Zeichenfläche in Pixeln,
    /// damit das Diagramm die Fläche ausschöpft.</summary>
    [Parameter] public Func<bool, int, int, Zeichenmodell?>? BildauftragMass { get; set; }

    /// <summary>Nach der Wahl einer anderen Einheit — der Aufrufer gibt sie weiter.</summary>
    [Parameter] public Action<Energieeinheit>? EinheitGewaehlt { get; set; }

    /// <summary>Eine Zeile über den Kennzahlen.</summary>
    [Parameter] public RenderFragment? Kopfzeile { get; set; }

    /// <summary>Schaltflächen neben dem Schalter <c>sortiert</c> und der Einheitenwahl.</summary>
    [Parameter] public RenderFragment? Knoepfe { get; set; }

    /// <summary>Die Lage des Schalters <c>sortiert</c>.</summary>
    public bool Sortiert => _sortiert;

    /// <summary>Die Anzeigeeinheit.</summary>
    public Energieeinheit Anzeigeeinheit => _einheit;

    /// <summary>
    /// Local to this component and not a parameter, so the caller learns of a change only through
    /// SortiertGeaendert.
    /// </summary>
    private bool _sortiert;
    /// <summary>
    /// Overwritten in OnParametersSet from Einheit, falling back to Energieeinheit.Vorgabe when
    /// Einheit is null.
    /// </summary>
    private Energieeinheit _einheit = Energieeinheit.MWh;
    /// <summary>
    /// The Schluessel whose models are cached; it starts empty like the default Schluessel, so a
    /// first pass with an empty key clears nothing.
    /// </summary>
    private string _gezeigt = "";
    /// <summary>
    /// Set by the reference capture while rendering, so it stays null until the chart has rendered
    /// once.
    /// </summary>
    private DiagrammSvg? _bild;
    /// <summary>
    /// Starts as the default value and changes only through BeiMass.
    /// </summary>
    private Flaechenmass _mass;

    /// <summary>Das zuletzt gezeichnete Modell je Schalterlage (<c>sortiert</c>).</summary>
    private readonly Dictionary<bool, Zeichenmodell> _modelle = new();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", "epos-ganglinie-grafik");
        // The same Bildtext is passed to the chart as its Bezeichnung.
        builder.AddAttribute(2, "aria-label", Bildtext);

        builder.OpenElement(3, "p");
        builder.AddAttribute(4, "class", "epos-kontextzeile");
        builder.AddContent(5, Bezeichner);
        builder.CloseElement();

        if (Kopfzeile is not null)
        {
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "epos-ganglinie-kopf");
            builder.AddContent(8, Kopfzeile);
            builder.CloseElement();
        }

        builder.OpenElement(9, "dl");
        builder.AddAttribute(10, "class", "epos-ganglinie-kennzahlen");
        // Each KennzahlZeigen call uses one outer sequence number (11, 13, 15), and the separators
        // between them use 12 and 14.
        KennzahlZeigen(builder, 11, LabelJahresarbeit, Jahresarbeit, _einheit.Text);
        builder.AddMarkupContent(12, "\n");
        // Only the annual energy follows the chosen unit; the peak is always shown with the
        // EinheitKw text.
        KennzahlZeigen(builder, 13, LabelSpitze, Zahl(Kennzahlen.SpitzeKw), EinheitKw);
        builder.AddMarkupContent(14, "\n");
        KennzahlZeigen(builder, 15, LabelVollbenutzung, Vollbenutzung, EinheitStunden);
        builder.CloseElement();
        builder.AddMarkupContent(16, "\n");

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "epos-ganglinie-leiste");
        builder.OpenComponent<Schalter>(19);
        builder.AddComponentParameter(20, "Bezeichnung", LabelSortiert);
        builder.AddComponentParameter(21, "Wert", _sortiert);
        builder.AddComponentParameter(22, "WertChanged", EventCallback.Factory.Create<bool>(this, SortiertGesetzt));
        builder.CloseComponent();
        builder.AddMarkupContent(23, "\n");
        builder.OpenComponent<Auswahlfeld>(24);
        builder.AddComponentParameter(25, "Bezeichnung", LabelEinheit);
        builder.AddComponentParameter(26, "Eintraege", Einheitenwahl);
        builder.AddComponentParameter(27, "Auswahl", (int?)EinheitIndex);
        builder.AddComponentParameter(28, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, EinheitWaehlen));
        builder.CloseComponent();
        if (Knoepfe is not null)
        {
            builder.OpenElement(29, "span");
            builder.AddAttribute(30, "class", "epos-ganglinie-knoepfe");
            builder.AddContent(31, Knoepfe);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.AddMarkupContent(32, "\n");

        builder.OpenComponent<DiagrammSvg>(33);
        // Reading Modell may call the caller's delegate during rendering, at most once per switch
        // position until the cache is cleared.
        builder.AddComponentParameter(34, "Modell", Modell);
        builder.AddComponentParameter(35, "Kennung", Bildkennung);
        builder.AddComponentParameter(36, "Bezeichnung", Bildtext);
        builder.AddComponentParameter(37, "PlatzhalterText", PlatzhalterBild);
        builder.AddComponentParameter(38, "Einheit", EinheitKw);
        builder.AddComponentParameter(39, "Palette", Farbpalette.Aktuell);
        builder.AddComponentParameter(40, "BaenderAus", BaenderAus);
        builder.AddComponentParameter(41, "BandGeschaltet", EventCallback.Factory.Create<(string, bool)>(this, BandGeschaltet));
        builder.AddComponentParameter(42, "FensterGeaendert", EventCallback.Factory.Create<Achsenfenster>(this, FensterGeaendert));
        builder.AddComponentParameter(43, "FarbwahlErlaubt", Farbwahl);
        builder.AddComponentParameter(44, "FarbeGewaehlt", EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
        builder.AddComponentParameter(45, "FarbeZurueckgesetzt", EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
        // Massrueckruf is an empty callback when BildauftragMass is null, so size reports then
        // leave the cache untouched.
        builder.AddComponentParameter(46, "MassGeaendert", EventCallback.Factory.Create<Flaechenmass>(this, Massrueckruf));
        // Keeps the chart instance so that FensterSetzen can forward to it.
        builder.AddComponentReferenceCapture(47, bild => _bild = (DiagrammSvg)bild);
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>Eine Kennzahl als Zeile der Liste: Bezeichnung, Wert und Einheit.</summary>
    private static void KennzahlZeigen(RenderTreeBuilder builder, int stelle, string bezeichnung, string wert, string einheit)
    {
        // The region gives the inner elements their own sequence numbers 0 to 10, so all three
        // calls can reuse them without colliding with the outer numbers.
        builder.OpenRegion(stelle);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-ganglinie-kennzahl");
        builder.OpenElement(2, "dt");
        builder.AddContent(3, bezeichnung);
        builder.CloseElement();
        builder.AddMarkupContent(4, "\n");
        builder.OpenElement(5, "dd");
        builder.OpenElement(6, "span");
        builder.AddAttribute(7, "class", "epos-ganglinie-wert");
        builder.AddContent(8, wert);
        builder.CloseElement();
        builder.AddContent(9, " ");
        builder.AddContent(10, einheit);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    protected override void OnParametersSet()
    {
        // Runs before the key check, so a new unit from the caller applies even when Schluessel is
        // unchanged.
        _einheit = Einheit ?? Energieeinheit.Vorgabe;
        if (_gezeigt == Schluessel) return;
        _gezeigt = Schluessel;
        _modelle.Clear();                                                    // ein anderer Gegenstand — anderes Bild
    }

    /// <summary>Die Einheitenwahl als Liste — der Index ist die Stelle in <c>Energieeinheit.Alle</c>
    /// (<see cref="EinheitWaehlen"/>).</summary>
    private IReadOnlyList<(int Id, string Text)> Einheitenwahl
    {
        get
        {
            var liste = new List<(int, string)>();
            for (int i = 0; i < Energieeinheit.Alle.Count; i++)
                liste.Add((i, Energieeinheit.Alle[i].Text));
            return liste;
        }
    }

    private int EinheitIndex
    {
        get
        {
            // Compares by reference, so a unit that is not one of the Alle instances falls back to
            // index 0.
            for (int i = 0; i < Energieeinheit.Alle.Count; i++) if (ReferenceEquals(Energieeinheit.Alle[i], _einheit)) return i;
            return 0;
        }
    }

    private void EinheitWaehlen(int? id)
    {
        // A null id becomes index 0 and selects the first unit.
        var index = id.GetValueOrDefault();
        if (index < 0 || index >= Energieeinheit.Alle.Count) return;
        var gewaehlt = Energieeinheit.Alle[index];
        // Picking the current unit again raises no EinheitGewaehlt.
        if (ReferenceEquals(gewaehlt, _einheit)) return;
        _einheit = gewaehlt;
        // Only the local field changes here; the next OnParametersSet resets it from Einheit, so
        // the caller must pass the choice back.
        EinheitGewaehlt?.Invoke(gewaehlt);
    }

    /// <summary>
    /// Converts the MWh value into the display unit first, then formats it with that unit's own
    /// formatting.
    /// </summary>
    private string Jahresarbeit => _einheit.Formatiere(_einheit.AusMWh(Kennzahlen.JahresarbeitMwh));

    /// <summary>
    /// For example, 1234.5 becomes "1234.50" under an English culture and "1234,50" under German;
    /// F2 adds no group separators.
    /// </summary>
    private string Zahl(double wert) => wert.ToString("F2", System.Globalization.CultureInfo.CurrentCulture);

    /// <summary>
    /// Missing full-load hours show LeerText, by default a dash.
    /// </summary>
    private string Vollbenutzung => Kennzahlen.VollbenutzungsstundenH is { } h ? Zahl(h) : LeerText;

    private Zeichenmodell? Modell
    {
        get
        {
            // With neither delegate set, the chart gets a null model.
            if (Bildauftrag is null && BildauftragMass is null) return null;
            if (_modelle.TryGetValue(_sortiert, out var zuvor)) return zuvor;
            // BildauftragMass wins when both delegates are set; before the first size report it
            // receives the width and height of the default _mass.
            var modell = BildauftragMass is not null
                ? BildauftragMass(_sortiert, _mass.Breite, _mass.Hoehe)
                : Bildauftrag!(_sortiert);
            // The result is stored even when null, so a null model is not requested again for that
            // switch position until the cache is cleared.
            _modelle[_sortiert] = modell!;
            return modell;
        }
    }

    /// <summary>
    /// For example, Schluessel "A1" when sorted gives "ganglinie-A1-s", and an empty Schluessel
    /// when unsorted gives "ganglinie-0".
    /// </summary>
    private string Bildkennung => "ganglinie-" + (Schluessel.Length > 0 ? Schluessel : "0") + (_sortiert ? "-s" : "");

    private Task SortiertGesetzt(bool wert)
    {
        // The field is set before the callback, so the rerender after the event reads the model
        // for the new position.
        _sortiert = wert;
        return SortiertGeaendert.InvokeAsync(wert);
    }

    /// <summary>Abgeschaltete Bänder, an das Diagramm weitergereicht.</summary>
    [Parameter] public IReadOnlyCollection<string>? BaenderAus { get; set; }
    [Parameter] public EventCallback<(string Schluessel, bool Aus)> BandGeschaltet { get; set; }
    [Parameter] public EventCallback<Achsenfenster> FensterGeaendert { get; set; }
    [Parameter] public EventCallback<bool> SortiertGeaendert { get; set; }

    /// <summary>Gibt von aussen ein Zeit-Fenster vor — <see cref="DiagrammSvg.FensterSetzen"/>.</summary>
    public Task FensterSetzen(int? von, int? bis) => _bild?.FensterSetzen(von, bis) ?? Task.CompletedTask;

    /// <summary>Das aktuelle Zeichenmass, mit dem <see cref="BildauftragMass"/> aufgerufen wird.</summary>
    public Flaechenmass Zeichenmass => _mass;

    private EventCallback<Flaechenmass> Massrueckruf => BildauftragMass is null
        ? default
        : EventCallback.Factory.Create<Flaechenmass>(this, BeiMass);

    public void BeiMass(Flaechenmass mass)
    {
        // An unchanged size keeps the cached models, so repeated identical reports cause no new
        // delegate calls.
        if (mass == _mass) return;
        _mass = mass;
        _modelle.Clear();                                                    // neues Mass — neues Bild
    }

    [Parameter] public string Schluessel { get; set; } = "";
    [Parameter] public string Bezeichner { get; set; } = "";
    [Parameter] public GanglinienKennzahlen Kennzahlen { get; set; } = new GanglinienKennzahlen(0d, 0d, null);
    [Parameter] public Energieeinheit? Einheit { get; set; } = Energieeinheit.MWh;
    [Parameter] public string LabelJahresarbeit { get; set; } = "Jahresarbeit:";
    [Parameter] public string LabelSpitze { get; set; } = "Spitzenlast:";
    [Parameter] public string LabelVollbenutzung { get; set; } = "Vollbenutzungsstunden:";
    [Parameter] public string LabelSortiert { get; set; } = "sortiert";
    [Parameter] public string LabelEinheit { get; set; } = "Einheit:";
    [Parameter] public string EinheitKw { get; set; } = "kW";
    [Parameter] public string EinheitStunden { get; set; } = "h/a";
    [Parameter] public string Bildtext { get; set; } = "Strombedarf Jahresganglinie";
    [Parameter] public string PlatzhalterBild { get; set; } = "Kein Diagramm vorhanden";
    [Parameter] public string LeerText { get; set; } = "—";
}
