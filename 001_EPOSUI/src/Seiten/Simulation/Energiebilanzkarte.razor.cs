using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using WindowsFormsApplication1;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using WindowsFormsApplication1.Zeichnung;
using MyResource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>Teilt die Werteliste der Energiebilanz neben der Grafikspalte
/// mit einem ziehbaren Bildschirmteiler auf.
///
/// <para>
/// Die beiden Spalten stehen in einem CSS-Raster ``epos-energiebilanz-spalten``,
/// dessen erste Spalte die Breite aus der CSS-Variablen
/// ``--epos-energiebilanz-zahlenanteil`` erhält. Pfeiltasten verschieben den Teiler,
/// Doppelklick stellt die Vorgabe wieder her und die letzte Teilung wird
/// als Schalterstand gespeichert.
/// </para>
/// </summary>
public class Energiebilanzkarte : Farbwahlwirt, IAsyncDisposable
{
    /// <summary>Der Schlüssel des Schalterstandes im Arbeitsstandplatz.</summary>
    public const string SCHLUESSEL = "Simulation.Energiebilanz.Zahlenbreite";

    /// <summary>Das Begleit-Modul für die Teiler-Ziehung.</summary>
    public const string MODUL = "./_content/EPOS.UI/epos-bilanzteiler.js";

    /// <summary>Die Vorgabebreite der Zahlenspalte, in Promille der Inhaltsbreite.</summary>
    public const int VORGABE = 350;

    /// <summary>Die kleinste Zahlenbreite, in Promille.</summary>
    public const int ANTEIL_MIN = 150;

    /// <summary>Die größte Zahlenbreite, in Promille – das Bilderfeld behält seinen Anteil.</summary>
    public const int ANTEIL_MAX = 850;

    /// <summary>Die kleinste Zahlenbreite, in Schirmeinheiten.</summary>
    public const int ZAHLEN_MIN = 300;

    /// <summary>Die kleinste Bildbreite, in Schirmeinheiten.</summary>
    public const int GRAFIK_MIN = 300;

    /// <summary>Die Schrittweite der Tastenbewegung, in Schirmeinheiten.</summary>
    public const int SCHRITT = 16;

    /// <summary>Die Promilleteilung.</summary>
    public const int PROMILLE = 1000;

    /// <summary>Die angenommene Rahmenbreite ohne Messung, als Promille-Anteil.</summary>
    public const int RAHMEN_OHNE_MASS = 1000;

    /// <summary>Der Titel der Klappgruppe.</summary>
    [Parameter] public string Titel { get; set; } = "";

    /// <summary>Die Summe der Klappgruppe.</summary>
    [Parameter] public string Summe { get; set; } = "";

    /// <summary>Der Schlüssel des Klappstandes im Arbeitsstandplatz.</summary>
    [Parameter] public string Merkschluessel { get; set; } = "";

    /// <summary>Die Bilder der Grafikspalte.</summary>
    [Parameter] public IReadOnlyList<Bilanzbild> Bilder { get; set; } = System.Array.Empty<Bilanzbild>();

    /// <summary>Zusätzliche Klasse neben ``epos-energiebilanz``.</summary>
    [Parameter] public string Klasse { get; set; } = "";

    /// <summary>Die Werte- und Zahlenausgabe der Energiebilanz an der ersten Spalte.</summary>
    [Parameter] public RenderFragment? Werte { get; set; }
    [Inject] IJSRuntime Js { get; set; } = default!;

    /// <summary>Der Inhalt der Grafikspalte vor den Bildern.</summary>
    [Parameter] public RenderFragment? Vorspann { get; set; }

    /// <summary>Der Inhalt der Grafikspalte nach den Bildern.</summary>
    [Parameter] public RenderFragment? Zusatz { get; set; }

    /// <summary>Der Fuß unter beiden Spalten.</summary>
    [Parameter] public RenderFragment? Fuss { get; set; }

    /// <summary>Ob der Grafikspalte jeder Inhalt fehlt; dann bleibt der Werte- und Zahlenausgabe die volle Breite.</summary>
    public bool OhneGrafik => Vorspann == null && Zusatz == null && !(Bilder.Any(b => b.Modell != null));

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Blattklappgruppe>(0);
        builder.AddComponentParameter(1, "Titel", Titel);
        builder.AddComponentParameter(2, "Summe", Summe);
        builder.AddComponentParameter(3, "Merkschluessel", Merkschluessel);
        builder.AddComponentParameter(4, "OffenGeaendert", EventCallback.Factory.Create<bool>(this, BeiGeklappt));
        builder.AddComponentParameter(5, "Klasse", "epos-energiebilanz" + (string.IsNullOrEmpty(Klasse) ? "" : " " + Klasse));
        // The grid is handed to the collapse group as its child content. It is therefore only
        // rendered while the group shows its body.
        builder.AddAttribute(6, "ChildContent", (RenderFragment)Spalten);
        builder.CloseComponent();
    }

    /// <summary>Das Raster aus Zahlenspalte, Teiler und Grafikspalte samt Fuß.</summary>
    private void Spalten(RenderTreeBuilder builder)
    {
        builder.OpenElement(7, "div");
        // The extra modifier class applies when the chart column has no content at all, so the
        // value column can take the full width.
        builder.AddAttribute(8, "class", OhneGrafik ? "epos-energiebilanz-spalten epos-energiebilanz-spalten--ohnegrafik" : "epos-energiebilanz-spalten");
        builder.AddAttribute(9, "style", Spaltenstil);
        builder.AddElementReferenceCapture(10, r => _spalten = r);

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "epos-energiebilanz-werte");
        builder.AddContent(13, Werte);
        builder.CloseElement();
        builder.AddMarkupContent(14, "\n");

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "epos-energiebilanz-teiler");
        builder.AddAttribute(17, "role", "separator");
        builder.AddAttribute(18, "aria-orientation", "vertical");
        builder.AddAttribute(19, "tabindex", "0");
        builder.AddAttribute(20, "aria-label", MyResource.ENERGIEBILANZ_TEILER);
        builder.AddAttribute(21, "title", MyResource.ENERGIEBILANZ_TEILER_HINWEIS);
        builder.AddAttribute(22, "aria-valuenow", Zahlenanteil / 10);
        // The ARIA values are whole percent from per mille by integer division: 355 becomes 35,
        // ANTEIL_MIN becomes 15 and ANTEIL_MAX becomes 85.
        builder.AddAttribute(23, "aria-valuemin", ANTEIL_MIN / 10);
        builder.AddAttribute(24, "aria-valuemax", ANTEIL_MAX / 10);
        builder.AddAttribute(25, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTeilerTaste));
        builder.AddAttribute(26, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiTeilerDoppelklick));
        builder.CloseElement();
        builder.AddMarkupContent(27, "\n");

        builder.OpenElement(28, "div");
        builder.AddAttribute(29, "class", "epos-energiebilanz-grafik");
        builder.AddContent(30, Vorspann);
        foreach (var b in Bilder)
        {
            // Images without a model are skipped completely, without even a collapse button.
            // `OhneGrafik` applies the same rule.
            if (b.Modell is null) continue;
            // `Bild` uses sequence numbers 31 to 97. These sit between the numbers before this
            // loop (30) and after it (98), so the sequence order of this method stays ascending.
            // New numbers in `Bild` must stay inside that gap.
            Bild(builder, b);
        }
        builder.AddContent(98, Zusatz);
        builder.CloseElement();

        builder.CloseElement();

        if (Fuss != null)
        {
            builder.OpenElement(99, "div");
            builder.AddAttribute(100, "class", "epos-energiebilanz-fuss");
            builder.AddContent(101, Fuss);
            builder.CloseElement();
        }
    }

    /// <summary>Ein Bild der Grafikspalte, bei Klapp mit seinem Klappknopf davor.</summary>
    /// <param name="builder">Der Baumbauer.</param>
    /// <param name="b">Das Bild.</param>
    private void Bild(RenderTreeBuilder builder, Bilanzbild b)
    {
        if (b.Klappbar)
        {
            var offen = KlappOffen(b);
            builder.OpenElement(31, "button");
            builder.AddAttribute(32, "type", "button");
            builder.AddAttribute(33, "class", "epos-energiebilanz-klapp");
            builder.AddAttribute(34, "data-klapp", b.Kennung);
            builder.AddAttribute(35, "aria-expanded", offen ? "true" : "false");
            builder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => KlappUmschalten(b)));
            builder.OpenElement(37, "span");
            builder.AddAttribute(38, "class", "epos-energiebilanz-klapp-pfeil");
            builder.AddAttribute(39, "aria-hidden", "true");
            builder.AddContent(40, offen ? "▾" : "▸");
            builder.CloseElement();
            builder.AddMarkupContent(41, " ");
            builder.OpenElement(42, "span");
            builder.AddContent(43, b.KlappTitel);
            builder.CloseElement();
            builder.CloseElement();
            // A closed image shows only its toggle button. Neither the chart nor the trailing
            // Nachsatz is rendered.
            if (!offen) return;
        }

        if (!b.MitJahresansicht)
        {
            builder.OpenElement(86, "div");
            builder.AddAttribute(87, "class", "epos-energiebilanz-bild");
            builder.AddAttribute(88, "data-kennung", b.Kennung);
            builder.OpenComponent<DiagrammSvg>(89);
            builder.AddComponentParameter(90, "Modell", b.Modell);
            builder.AddComponentParameter(91, "Kennung", b.Kennung);
            builder.AddComponentParameter(92, "Bezeichnung", b.Bezeichnung);
            builder.AddComponentParameter(93, "LegendeSchaltbar", b.LegendeSchaltbar);
            builder.AddComponentParameter(94, "Vorlagenfeld", b.Vorlagenfeld);
            builder.AddComponentParameter(95, "VorlagenfeldStufe", b.Stufe);
            builder.AddComponentParameter(96, "VorlagenfeldHinweis", b.StufenHinweis);
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddContent(97, b.Nachsatz);
            return;
        }

        // Sorting takes effect only in the year view. In the month view the stored sorting is kept
        // but ignored.
        var sortiert = Ansicht(b) == Bildansicht.Jahr && Bildansichtswahl.Sortiert(b.Kennung);
        var groesse = GewaehlteGroesse(b);
        // The size key becomes part of the render keys below. Switching size therefore recreates
        // the chart component instead of reusing its state.
        var groessenteil = groesse is null ? "" : "|" + groesse.Schluessel;
        var jahresbild = Ansicht(b) == Bildansicht.Jahr ? Jahresbild(b, sortiert) : null;
        // The month model is built only when no year model is shown, so only one of the two is
        // ever computed.
        var monatsbild = jahresbild is null ? Monatsbild(b) : null;
        // The key separates sorted and unsorted year charts, so toggling the sorting also
        // recreates the component.
        var jahresschluessel = b.Kennung + groessenteil + (sortiert ? "|jahr-s" : "|jahr");

        builder.OpenElement(44, "div");
        builder.AddAttribute(45, "class", "epos-energiebilanz-bild");
        builder.AddAttribute(46, "data-kennung", b.Kennung);
        builder.AddAttribute(47, "data-ansicht", jahresbild is null ? "monat" : "jahr");
        builder.AddAttribute(48, "data-groesse", groesse?.Schluessel);
        if (jahresbild is null)
        {
            builder.OpenComponent<DiagrammSvg>(49);
            builder.AddComponentParameter(50, "Modell", monatsbild);
            builder.AddComponentParameter(51, "Kennung", b.Kennung);
            builder.AddComponentParameter(52, "Bezeichnung", b.Bezeichnung);
            builder.AddComponentParameter(53, "LegendeSchaltbar", b.LegendeSchaltbar);
            // The template field belongs to the first size. The other sizes get an empty field.
            builder.AddComponentParameter(54, "Vorlagenfeld", ErsteGroesse(b) ? b.Vorlagenfeld : "");
            builder.AddComponentParameter(55, "VorlagenfeldStufe", b.Stufe);
            builder.AddComponentParameter(56, "VorlagenfeldHinweis", b.StufenHinweis);
            builder.AddComponentParameter(57, "Leistenwahl", Ansichtswahl(b, Bildansicht.Monat));
            builder.SetKey(b.Kennung + groessenteil + "|monat");
            builder.CloseComponent();
        }
        else if (!string.IsNullOrEmpty(groesse?.Jahresfeld))
        {
            builder.OpenComponent<DiagrammSvg>(58);
            builder.AddComponentParameter(59, "Modell", jahresbild);
            builder.AddComponentParameter(60, "Kennung", b.Kennung);
            builder.AddComponentParameter(61, "Bezeichnung", b.Bezeichnung);
            builder.AddComponentParameter(62, "LegendeSchaltbar", true);
            builder.AddComponentParameter(63, "Leistenwahl", Ansichtswahl(b, Bildansicht.Jahr));
            builder.AddComponentParameter(64, "Leistenzeile", Reihenwahl(b, sortiert));
            builder.AddComponentParameter(65, "CsvExport", EventCallback.Factory.Create(this, b.CsvJahr));
            builder.AddComponentParameter(66, "Palette", Farbpalette.Aktuell);
            builder.AddComponentParameter(67, "FarbwahlErlaubt", Farbwahl);
            builder.AddComponentParameter(68, "FarbeGewaehlt", EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
            builder.AddComponentParameter(69, "FarbeZurueckgesetzt", EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
            // The branch condition already ensures that `groesse` and its year field are present
            // here.
            builder.AddComponentParameter(70, "Vorlagenfeld", groesse!.Jahresfeld);
            builder.AddComponentParameter(71, "VorlagenfeldStufe", groesse.JahresfeldStufe);
            builder.AddComponentParameter(72, "VorlagenfeldHinweis", groesse.JahresfeldHinweis);
            builder.SetKey(jahresschluessel);
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<DiagrammSvg>(73);
            builder.AddComponentParameter(74, "Modell", jahresbild);
            builder.AddComponentParameter(75, "Kennung", b.Kennung);
            builder.AddComponentParameter(76, "Bezeichnung", b.Bezeichnung);
            builder.AddComponentParameter(77, "LegendeSchaltbar", true);
            builder.AddComponentParameter(78, "Leistenwahl", Ansichtswahl(b, Bildansicht.Jahr));
            builder.AddComponentParameter(79, "Leistenzeile", Reihenwahl(b, sortiert));
            builder.AddComponentParameter(80, "CsvExport", EventCallback.Factory.Create(this, b.CsvJahr));
            builder.AddComponentParameter(81, "Palette", Farbpalette.Aktuell);
            builder.AddComponentParameter(82, "FarbwahlErlaubt", Farbwahl);
            builder.AddComponentParameter(83, "FarbeGewaehlt", EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
            builder.AddComponentParameter(84, "FarbeZurueckgesetzt", EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
            builder.SetKey(jahresschluessel);
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.AddContent(85, b.Nachsatz);
    }

    /// <summary>Der Zeitmaßstab eines Bildes; ohne Jahresansicht immer der Monat.</summary>
    /// <param name="b">Das Bild.</param>
    public static Bildansicht Ansicht(Bilanzbild b) => b.MitJahresansicht ? Bildansichtswahl.Von(b.Kennung) : Bildansicht.Monat;

    /// <summary>Die Leistenwahl am Bild: Monat oder Jahr, die Jahressortierung und bei Wahl die Größe.</summary>
    /// <param name="b">Das Bild.</param>
    /// <param name="ansicht">Der stehende Zeitmaßstab.</param>
    private RenderFragment Ansichtswahl(Bilanzbild b, Bildansicht ansicht) => new(builder =>
    {
        var jahr = ansicht == Bildansicht.Jahr;
        var sortiert = jahr && Bildansichtswahl.Sortiert(b.Kennung);

        builder.OpenComponent<Leistenschalter>(102);
        builder.AddComponentParameter(103, "Hinweis", MyResource.DIAGRAMM_TIP_ANSICHT);
        builder.AddComponentParameter(104, "Merkmal", "data-ansicht");
        builder.AddComponentParameter(105, "ErsterWert", "monat");
        builder.AddComponentParameter(106, "ZweiterWert", "jahr");
        builder.AddComponentParameter(107, "ErsterText", MyResource.DIAGRAMM_BTN_MONAT);
        builder.AddComponentParameter(108, "ZweiterText", MyResource.DIAGRAMM_BTN_JAHR);
        builder.AddComponentParameter(109, "Gewaehlt", jahr ? 1 : 0);
        builder.AddComponentParameter(110, "GewaehltGeaendert", EventCallback.Factory.Create<int>(this, i => AnsichtWaehlen(b, i == 1 ? Bildansicht.Jahr : Bildansicht.Monat)));
        builder.CloseComponent();

        builder.OpenElement(111, "span");
        builder.AddAttribute(112, "class", "epos-diagramm-sortiert");
        builder.AddAttribute(113, "data-sortiert", sortiert ? "1" : "0");
        // A null value leaves the attribute off entirely, so `data-gesperrt` and `title` appear
        // only in the month view.
        builder.AddAttribute(114, "data-gesperrt", jahr ? null : "1");
        builder.AddAttribute(115, "title", jahr ? MyResource.DIAGRAMM_TIP_SORTIERT_JAHR : null);
        builder.OpenComponent<Schalter>(116);
        builder.AddComponentParameter(117, "Bezeichnung", MyResource.SIM_CHK_SORTIERT);
        builder.AddComponentParameter(118, "Wert", sortiert);
        builder.AddComponentParameter(119, "Aktiv", jahr);
        builder.AddComponentParameter(120, "Grund", jahr ? null : MyResource.DIAGRAMM_GRUND_SORTIERT_MONAT);
        builder.AddComponentParameter(121, "WertChanged", EventCallback.Factory.Create<bool>(this, w => SortiertWaehlen(b, w)));
        builder.CloseComponent();
        builder.CloseElement();

        // Only the first two sizes are offered. More entries in Groessen cannot be chosen here.
        if (b.MitWahl && b.Groessen.Count >= 2)
        {
            builder.OpenComponent<Leistenschalter>(122);
            builder.AddComponentParameter(123, "Hinweis", MyResource.DIAGRAMM_TIP_GROESSE);
            builder.AddComponentParameter(124, "Merkmal", "data-groesse");
            builder.AddComponentParameter(125, "ErsterWert", b.Groessen[0].Schluessel);
            builder.AddComponentParameter(126, "ZweiterWert", b.Groessen[1].Schluessel);
            builder.AddComponentParameter(127, "ErsterText", b.Groessen[0].Name);
            builder.AddComponentParameter(128, "ZweiterText", b.Groessen[1].Name);
            builder.AddComponentParameter(129, "Gewaehlt", (GewaehlteGroesse(b) == b.Groessen[1]) ? 1 : 0);
            // Every index other than 1 selects the first size.
            builder.AddComponentParameter(130, "GewaehltGeaendert", EventCallback.Factory.Create<int>(this, i => GroesseWaehlen(b, b.Groessen[i == 1 ? 1 : 0])));
            builder.CloseComponent();
        }
    });

    /// <summary>Stellt die Jahressortierung des Ausweises um; der Schalter selbst läuft am Monat ins Leere.</summary>
    private void SortiertWaehlen(Bilanzbild b, bool sortiert)
    {
        // In the month view the switch is inactive, and a stray change is dropped, so the stored
        // sorting is not touched.
        if (Ansicht(b) != Bildansicht.Jahr) return;
        Bildansichtswahl.SortiertSetzen(b.Kennung, sortiert);
        StateHasChanged();
    }

    /// <summary>Die gewählte Größe eines Bildes; ohne Wahl keine, sonst die gemerkte oder die erste.</summary>
    /// <param name="b">Das Bild.</param>
    public static Bildgroesse? GewaehlteGroesse(Bilanzbild b)
    {
        if (!b.MitWahl) return null;
        // The first size's key serves as the default. If a stored key no longer exists, the search
        // misses and the first size is used.
        var gemerkt = Bildansichtswahl.Groesse(b.Kennung, b.Groessen[0].Schluessel);
        return b.Groessen.FirstOrDefault(x => x.Schluessel == gemerkt) ?? b.Groessen[0];
    }

    /// <summary>Ob das Bild ohne Wahl ist oder die erste Größe gewählt steht.</summary>
    private static bool ErsteGroesse(Bilanzbild b) => !b.MitWahl || GewaehlteGroesse(b) == b.Groessen[0];

    /// <summary>Die Schlüssel der eingeschalteten Reihen der gewählten Größe, samt abgeschalteter Spannen.</summary>
    /// <param name="b">Das Bild.</param>
    /// <param name="sortiert">Ob am Jahr sortierte Abfolge steht.</param>
    public static IReadOnlyList<string> GewaehlteReihen(Bilanzbild b, bool sortiert)
    {
        var groesse = GewaehlteGroesse(b);
        if (groesse is null) return System.Array.Empty<string>();
        var reihen = new List<string>();
        foreach (var reihe in groesse.Reihen)
        {
            // Temperature series are left out of sorted order, both here and in the series
            // switches.
            if (sortiert && reihe.Temperatur) continue;
            if (!Bildansichtswahl.ReiheAn(b.Kennung, groesse.Schluessel, reihe.Schluessel, reihe.Vorgabe)) continue;
            reihen.Add(reihe.Schluessel);
            // The list holds the switched-on series. For each of those whose span can be switched,
            // the span key is added only when the span is switched off.
            if (SpanneSchaltbar(reihe, sortiert) && !SpanneAn(b, groesse, reihe)) reihen.Add(reihe.Spannenschluessel);
        }
        return reihen;
    }

    /// <summary>Ob die Spanne einer Reihe schaltbar ist – nur unsortiert.</summary>
    private static bool SpanneSchaltbar(Bildreihe reihe, bool sortiert) => reihe.MitSpanne && !sortiert;

    /// <summary>Ob die Spanne einer Reihe eingeschaltet ist; ohne Stand ist sie an.</summary>
    private static bool SpanneAn(Bilanzbild b, Bildgroesse groesse, Bildreihe reihe) =>
        Bildansichtswahl.ReiheAn(b.Kennung, groesse.Schluessel, reihe.Spannenschluessel, true);

    /// <summary>Das Monatsbild; bei einer anderen als der ersten Größe aus dem Wahlmodell.</summary>
    private static Zeichenmodell? Monatsbild(Bilanzbild b)
    {
        if (ErsteGroesse(b)) return b.Modell;
        // The `!` holds because a size other than the first implies that a choice exists.
        return b.Wahlmodell(new Bildwahl(GewaehlteGroesse(b)!.Schluessel, false, false, null));
    }

    /// <summary>Das Jahresbild, sortiert oder in der Zeitfolge.</summary>
    private static Zeichenmodell? Jahresbild(Bilanzbild b, bool sortiert)
    {
        if (b.MitWahl)
            return b.Wahlmodell(new Bildwahl(GewaehlteGroesse(b)!.Schluessel, true, sortiert, GewaehlteReihen(b, sortiert)));
        // Images without a choice and without their own year model build the year chart from the
        // choice model, with an empty size key.
        if (b.Jahresmodell == null)
            return b.Wahlmodell(new Bildwahl("", true, sortiert, null));
        return b.Jahresmodell(sortiert);
    }

    /// <summary>Merkt die gewählte Größe eines Bildes.</summary>
    private void GroesseWaehlen(Bilanzbild b, Bildgroesse groesse)
    {
        Bildansichtswahl.GroesseSetzen(b.Kennung, groesse.Schluessel);
        StateHasChanged();
    }

    /// <summary>Schaltet eine Reihe der gewählten Größe.</summary>
    private void ReiheWaehlen(Bilanzbild b, Bildgroesse groesse, Bildreihe reihe, bool an)
    {
        Bildansichtswahl.ReiheSetzen(b.Kennung, groesse.Schluessel, reihe.Schluessel, an);
        StateHasChanged();
    }

    /// <summary>Schaltet die Spanne einer Reihe.</summary>
    private void SpanneWaehlen(Bilanzbild b, Bildgroesse groesse, Bildreihe reihe, bool an)
    {
        Bildansichtswahl.ReiheSetzen(b.Kennung, groesse.Schluessel, reihe.Spannenschluessel, an);
        StateHasChanged();
    }

    /// <summary>Die Reihenschalter der gewählten Größe – am Ausweis selbst, unter den Größenknöpfen.
    /// Die Spanne einer eingeschalteten Reihe bietet sich unter ihrem Knopf mit dem eigenen Schlüssel an.</summary>
    /// <param name="b">Die Untervariante.</param>
    /// <param name="sortiert">Ob am Jahr sortierte Abfolge steht.</param>
    private RenderFragment? Reihenwahl(Bilanzbild b, bool sortiert)
    {
        var groesse = GewaehlteGroesse(b);
        // Without a chosen size or without series there is no series row at all.
        if (groesse == null || groesse.Reihen.Count == 0) return null;
        return builder =>
        {
            builder.OpenElement(131, "div");
            builder.AddAttribute(132, "class", "epos-diagramm-reihen");
            builder.AddAttribute(133, "role", "group");
            builder.AddAttribute(134, "aria-label", MyResource.DIAGRAMM_LBL_REIHEN);
            builder.AddAttribute(135, "data-groesse", groesse.Schluessel);
            builder.OpenElement(136, "span");
            builder.AddAttribute(137, "class", "epos-diagramm-reihen-titel");
            builder.AddContent(138, MyResource.DIAGRAMM_LBL_REIHEN);
            builder.CloseElement();
            foreach (var reihe in groesse.Reihen)
            {
                if (sortiert && reihe.Temperatur) continue;
                builder.OpenElement(139, "span");
                builder.AddAttribute(140, "class", "epos-diagramm-reihe");
                builder.AddAttribute(141, "data-reihe", reihe.Schluessel);
                // Keys combine size and series, so switches are not reused across sizes.
                builder.SetKey(groesse.Schluessel + "|" + reihe.Schluessel);
                builder.OpenComponent<Schalter>(142);
                builder.AddComponentParameter(143, "Bezeichnung", reihe.Name);
                builder.AddComponentParameter(144, "Wert", Bildansichtswahl.ReiheAn(b.Kennung, groesse.Schluessel, reihe.Schluessel, reihe.Vorgabe));
                builder.AddComponentParameter(145, "WertChanged", EventCallback.Factory.Create<bool>(this, w => ReiheWaehlen(b, groesse, reihe, w)));
                builder.CloseComponent();
                if (!string.IsNullOrEmpty(reihe.Vorlagenfeld))
                {
                    builder.OpenComponent<Vorlagenfeldknopf>(146);
                    builder.AddComponentParameter(147, "Vorlagenfeld", reihe.Vorlagenfeld);
                    builder.AddComponentParameter(148, "Stufe", reihe.Stufe);
                    builder.AddComponentParameter(149, "StufenHinweis", reihe.StufenHinweis);
                    builder.CloseComponent();
                }
                builder.CloseElement();
                // A span switch appears only under a series that is switched on.
                if (SpanneSchaltbar(reihe, sortiert) && Bildansichtswahl.ReiheAn(b.Kennung, groesse.Schluessel, reihe.Schluessel, reihe.Vorgabe))
                {
                    builder.OpenElement(150, "span");
                    builder.AddAttribute(151, "class", "epos-diagramm-reihe epos-diagramm-reihe--spanne");
                    builder.AddAttribute(152, "data-reihe", reihe.Spannenschluessel);
                    builder.SetKey(groesse.Schluessel + "|" + reihe.Spannenschluessel);
                    builder.OpenComponent<Schalter>(153);
                    builder.AddComponentParameter(154, "Bezeichnung", reihe.Spannenname);
                    builder.AddComponentParameter(155, "Wert", SpanneAn(b, groesse, reihe));
                    builder.AddComponentParameter(156, "WertChanged", EventCallback.Factory.Create<bool>(this, w => SpanneWaehlen(b, groesse, reihe, w)));
                    builder.CloseComponent();
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
        };
    }

    /// <summary>Die von dieser Karte gehaltenen Klappstände der Bilder.</summary>
    private readonly Dictionary<string, bool> _klappOffen = new(StringComparer.Ordinal);

    /// <summary>Ob das Bild aufgeklappt ist. Bilder ohne Klapp sind immer offen.
    /// Den Merkwert liest die Karte einmal aus dem Arbeitsstandplatz, danach hält
    /// ``_klappOffen`` den Stand bis zum Neuaufbau der Karte – ``KlappUmschalten`` schreibt beides.
    /// Der Merkschlüssel kommt aus ``Blattklappgruppe.Schluessel``.</summary>
    public bool KlappOffen(Bilanzbild b)
    {
        if (!b.Klappbar) return true;
        // After the first read, the cached state takes precedence over the stored one for as long
        // as this card exists.
        if (_klappOffen.TryGetValue(b.Klappmerk, out var gemerkt)) return gemerkt;
        var offen = !b.KlappVorgabeZu;
        try
        {
            var gelesen = WindowsFormsApplication1.Dienste.Einstellungen?.Lies(Blattklappgruppe.Schluessel(b.Klappmerk), b.KlappVorgabeZu ? "1" : "0");
            // Stored "1" means closed. Any other value read back counts as open.
            if (gelesen != null) offen = gelesen != "1"; // "1" = zu; alles andere = offen
        }
        catch (Exception) { /* der Arbeitsstandplatz ist nur Gepäck */ }
        // The result is cached even when reading fails. The store is therefore not read again for
        // this image.
        _klappOffen[b.Klappmerk] = offen;
        return offen;
    }
    private void KlappUmschalten(Bilanzbild b)
    {
        // Calling `KlappOffen` first fills the cache, so the toggle always inverts the current
        // state.
        var offen = !KlappOffen(b);
        _klappOffen[b.Klappmerk] = offen;
        // The stored value is inverted relative to `offen`: "0" for open and "1" for closed,
        // matching the read above.
        try { WindowsFormsApplication1.Dienste.Einstellungen?.Schreib(Blattklappgruppe.Schluessel(b.Klappmerk), offen ? "0" : "1"); }
        catch (Exception) { /* der Arbeitsstandplatz ist nur Gepäck */ }
        StateHasChanged();
    }
    /// <summary>Wählt den Zeitmaßstab am Ausweis: am Jahr steht die ganze Reihe, am Monat sein Fenster.</summary>
    /// <param name="b">Die Untervariante.</param>
    /// <param name="ansicht">Der gewählte Zeitmaßstab.</param>
    private void AnsichtWaehlen(Bilanzbild b, Bildansicht ansicht)
    {
        Bildansichtswahl.Setzen(b.Kennung, ansicht);
        StateHasChanged();
    }

    /// <summary>Der eingestellte Anteil der Zahlenspalte – ``null`` steht für die Vorgabebreite
    /// (VORGABE je 1.000).</summary>
    public int? Anteil => _anteil;
    int? _anteil;

    /// <summary>Der Anteil der Zahlenspalte; ohne gemerkten Stand die Vorgabe.</summary>
    public int Zahlenanteil => _anteil ?? VORGABE;

    /// <summary>Der genutzte Anteil, in Promille des Gesamtplatzes.</summary>
    /// <param name="breite">Die Spaltenbreite in Bildschirmeinheiten.</param>
    /// <param name="rahmen">Die Breite des gesamten Platzes in Bildschirmeinheiten.</param>
    public static int AnteilAus(int breite, int rahmen)
    {
        // A frame of zero or less is replaced by 1000, which avoids a division by zero. A normal
        // case: breite 480 in rahmen 1200 gives 480 * 1000 / 1200 = 400.
        int rahmensumme = (rahmen > 0) ? rahmen : 1000;
        // Halves round away from zero, so 412.5 becomes 413. The result is always clamped to
        // ANTEIL_MIN..ANTEIL_MAX (150..850).
        return Klemmen((int)Math.Round(breite * 1000.0 / rahmensumme, MidpointRounding.AwayFromZero));
    }

    /// <summary>Ob das Raster schon gerendert und an <see cref="_spalten"/> gebunden ist.</summary>
    private bool Gebunden => !string.IsNullOrEmpty(_spalten.Id);

    /// <summary>Der Steuerblock des Rasters; leerer Stil, wo noch nichts gemerkt steht.</summary>
    private string? Spaltenstil => _anteil is int a
        ? "--epos-energiebilanz-zahlenanteil: " + Prozent(a)
        : null;

    /// <summary>Einen Anteil als Rastermaß sagen, auf eine Zehntelstelle gekürzt.</summary>
    /// <param name="promille">Der Anteil; Promille des Gesamtplatzes.</param>
    public static string Prozent(int promille) => (promille / 10.0).ToString("0.#", CultureInfo.InvariantCulture) + "%";

    /// <summary>Ein Anteil in die zulässige Spanne gebracht.</summary>
    /// <param name="promille">Der gemessene Anteil, Promilleteilung des Platzes.</param>
    public static int Klemmen(int promille) => Math.Clamp(promille, ANTEIL_MIN, ANTEIL_MAX);

    /// <summary>Das Raster der beiden Spalten, an dem der Bildschirmteiler misst.</summary>
    private ElementReference _spalten;
    private IJSObjectReference? _modul;
    private DotNetObjectReference<Energiebilanzkarte>? _selbst;
    private bool _importiert;
    private string? _angemeldetId;

    protected override void OnInitialized()
    {
        try
        {
            // 0 is the default for "nothing stored", and it is not a valid share.
            var stand = WindowsFormsApplication1.Dienste.Einstellungen?.LiesZahl(SCHLUESSEL, 0);
            // Only positive stored values count. A stored value outside the range is clamped on
            // load rather than thrown away, so 900 becomes 850.
            if (stand is > 0) _anteil = Klemmen(stand.Value);
        }
        catch (Exception) { /* der Arbeitsstandplatz ist nur Gepäck */ }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Registration runs once per rendered grid element. While the grid has no Id it is not
        // bound yet, so nothing is sent. If Blazor replaces the element and it gets a new Id, the
        // new element is registered with the module again.
        if (!Gebunden || _spalten.Id == _angemeldetId) return;
        _angemeldetId = _spalten.Id;
        try
        {
            if (!_importiert)
            {
                // The flag is set before the first await. A second render that arrives while the
                // import is still running then cannot start another import. If the import fails,
                // `_modul` stays null, no retry is made, and `anmelden` is skipped from then on.
                _importiert = true;
                _modul = await Js.InvokeAsync<IJSObjectReference>("import", MODUL);
                _selbst = DotNetObjectReference.Create(this);
            }
            // The JS side receives the grid element and the .NET reference. It can then call
            // `TeilerGezogen` while the user drags.
            if (_modul != null) await _modul.InvokeVoidAsync("anmelden", _spalten, _selbst);
        }
        catch (Exception)
        {
            // Ohne Modul bleibt die Vorgabespalte stehen; der Inhalt rechnet sich unverändert.
        }
    }

    /// <summary>Der Schirmplatz der Karte als gerechnete Masse; ohne Modul rechnet die Vorgabe.</summary>
    private async Task<Teilermasse> MasseAsync()
    {
        try
        {
            if (_modul != null && Gebunden)
            {
                var m = await _modul.InvokeAsync<Teilermasse>("masse", _spalten);
                // A measurement without a positive frame width counts as failed and falls through
                // to the fallback below.
                if (m != null && m.Rahmen > 0) return m;
            }
        }
        catch (Exception) { /* der Inhalt rechnet sich ohne Modul mit der Vorgabe */ }
        // Without a measurement the frame counts as 1000 units, so the width in units equals the
        // share in per mille: 350 * 1000 / 1000 = 350. Because Rahmen is 0, `AnteilAus` also falls
        // back to 1000, and because Max is 0, the arrow handler skips its clamp. An arrow press
        // then moves the share by exactly 16 per mille: 350 → 366.
        return new Teilermasse(Zahlenanteil * RAHMEN_OHNE_MASS / PROMILLE, 0, 0, 0);
    }

    /// <summary>Größe, Messbereich und Inhaltsspanne der Teilung, an einem Satz gemessen
    /// und nach jeder Änderung neu gerechnet.</summary>
    /// <param name="Breite">Die Spaltenbreite in Bildschirmeinheiten.</param>
    /// <param name="Rahmen">Die Breite des gesamten Platzes in Bildschirmeinheiten.</param>
    /// <param name="Min">Die kleinste Spaltenbreite in Bildschirmeinheiten.</param>
    /// <param name="Max">Die größte Spaltenbreite in Bildschirmeinheiten.</param>
    public sealed record Teilermasse(int Breite, int Rahmen, int Min, int Max);

    /// <summary>Die Pfeiltasten am Teiler verschieben ihn um <see cref="SCHRITT"/>.</summary>
    /// <param name="e">Die Tastendaten.</param>
    private async Task BeiTeilerTaste(KeyboardEventArgs e)
    {
        // Only left and right arrow react. Every other key, including up and down, is ignored and
        // leaves the share untouched.
        if (e.Key is not ("ArrowLeft" or "ArrowRight")) return;
        var m = await MasseAsync();
        // The step is taken in screen units on the measured width, not in per mille. How far 16
        // units move the share depends on the frame width.
        var schritt = (e.Key == "ArrowRight") ? m.Breite + SCHRITT : m.Breite - SCHRITT;
        // This clamp runs only when the module returned a real maximum. Math.Max keeps the upper
        // bound at or above Min, because Math.Clamp throws when min exceeds max. This happens on
        // narrow screens where both column minimums do not fit.
        if (m.Max > 0) schritt = Math.Clamp(schritt, m.Min, Math.Max(m.Min, m.Max));
        // `AnteilAus` clamps again in per mille, so the result stays inside 150..850 even with the
        // screen-unit clamp applied.
        Setzen(AnteilAus(schritt, m.Rahmen));
    }

    /// <summary>Die Klappgruppe meldet ihren Stand; die Karte braucht ihn nicht.</summary>
    /// <param name="offen">Der gemeldete Zustand.</param>
    private void BeiGeklappt(bool offen)
    {
    }

    /// <summary>Doppelklick stellt die Vorgabebreite wieder her und räumt den Standplatz.</summary>
    /// <param name="e">Die Mausdaten des Doppelklicks.</param>
    private void BeiTeilerDoppelklick(MouseEventArgs e)
    {
        // With null the share falls back to VORGABE. `Spaltenstil` then returns no style, and the
        // grid uses its CSS default for the first column.
        _anteil = null;
        try { WindowsFormsApplication1.Dienste.Einstellungen?.Loesche(SCHLUESSEL); }
        catch (Exception) { /* der Arbeitsstandplatz ist nur Gepäck */ }
    }

    /// <summary>Der Rückruf der Ziehung: der gezogene Bildschirmplatz als Promille-Anteil.</summary>
    /// <param name="breite">Die Spaltenbreite nach der Ziehung, in Bildschirmeinheiten.</param>
    /// <param name="rahmen">Die Breite des gesamten Platzes, in Bildschirmeinheiten.</param>
    [JSInvokable]
    public Task<int> TeilerGezogen(int breite, int rahmen)
    {
        // The drag callback comes from JS and not from a Blazor UI event. That is why the render
        // is requested explicitly on the next line.
        Setzen(AnteilAus(breite, rahmen));
        StateHasChanged();
        // The clamped share goes back to the caller, so the script can snap the column to the
        // width that was actually accepted.
        return Task.FromResult(Zahlenanteil);
    }

    /// <summary>Setzt den Anteil, in die zulässige Spanne geklemmt, und sichert ihn als Schalterstand.</summary>
    /// <param name="promille">Der Anteil; Promilleteilung der genutzten Breite schirmseitig.</param>
    private void Setzen(int promille)
    {
        // The stored field always holds a value inside 150..850, whatever the caller measured.
        _anteil = Klemmen(promille);
        try { WindowsFormsApplication1.Dienste.Einstellungen?.SchreibZahl(SCHLUESSEL, promille); }
        catch (Exception) { /* der Arbeitsstandplatz ist nur Gepäck */ }
    }

    public async ValueTask DisposeAsync()
    {
        if (_modul != null)
        {
            try
            {
                // The module is told to unregister only when the grid was bound. If the circuit is
                // already gone, any error is swallowed.
                if (Gebunden) await _modul.InvokeVoidAsync("abmelden", _spalten);
                await _modul.DisposeAsync();
            }
            catch (Exception) { /* der Ring ist mit der Ziehung ohnehin abgeräumt */ }
        }
        // The .NET reference is released after the module, so the script no longer holds a live
        // callback target.
        _selbst?.Dispose();
    }
}
