/*
 * Renders the electricity tab of a simulation result sheet as a Blazor component. It shows three
 * rows of key-figure tiles, a series picker and one chart. The chart is the yearly line chart for
 * the DECKUNG and VERBRAUCHER views, and the month-based or BEZUG picture for everything else. The
 * series selection is kept as positions in the list of present rows. It is translated to keys
 * whenever the chart model, the CSV export or the remembered state needs it. Every user change
 * ends in Merken, which writes the view, sorting, selection and deselected BEZUG rows back into
 * the shared Ganglinienstand, so the state survives re-creation of the tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EPOS.UI.Bausteine;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Ganglinien · <b>Strom</b>: die Strom-Reihen an einem Reiter.
/// </summary>
public class StromgangReiter : Ergebnisblattwirt
{
    /// <summary>
    /// Key of the total row. It is visible in every view and is always preselected by VorgabeAn.
    /// </summary>
    private const string SUMME = "GESAMT";

    /// <summary>
    /// Consumer keys used only when the run delivers no consumer list of its own. They decide which
    /// rows belong to the VERBRAUCHER view.
    /// </summary>
    private static readonly string[] VERBRAUCHER_VORGABE =
    {
        "PROFIL_LASTGANG", "WAERMEPUMPE", "HEIZSTAB", "ELEKTROKESSEL", "KESSEL_HILFSSTROM",
        "KUEHLUNG_DEZENTRAL", "KAELTE_ZENTRAL", "laden", "UEBRIGE_VERBRAUCHER",
    };

    /// <summary>
    /// Non-consumer keys that are ticked on first fill when no remembered selection exists.
    /// </summary>
    private static readonly string[] VORGABE_AN = { "PV", "BHKW_STROM", "STROMSPEICHER", "NETZBEZUG" };

    private bool _sortiert;
    /// <summary>
    /// Guards OnParametersSet so the initial selection is built once, and only after the first
    /// parameter set that has present rows.
    /// </summary>
    private bool _erstBelegt;
    private bool _jahr = true;
    /// <summary>
    /// Raw view name. Any value other than BEZUG or VERBRAUCHER behaves as DECKUNG, because Bezug
    /// and Verbraucher compare against exact strings.
    /// </summary>
    private string _anzeige = "DECKUNG";
    /// <summary>
    /// Indices into Vorhandene, not keys, kept in selection order. Entries can point past the end
    /// when the row set shrinks, so every reader range-checks them.
    /// </summary>
    private IReadOnlyList<int> _gewaehlt = Array.Empty<int>();
    /// <summary>
    /// Replaced in OnInitialized by the remembered state. This instance only covers access before
    /// initialisation.
    /// </summary>
    private Ganglinienstand _stand = new Ganglinienstand();
    /// <summary>
    /// Placeholder without state. OnInitialized rebuilds it on the remembered stand so band
    /// switches are stored there.
    /// </summary>
    private Bandwahl _baender = new Bandwahl(null);
    /// <summary>
    /// BEZUG row keys the user switched off. An empty set means every BEZUG row is shown.
    /// </summary>
    private HashSet<string> _bezugAus = new HashSet<string>();

    /// <summary>
    /// Liefert zu einem Bildauftrag die Zeichenanweisung.
    /// </summary>
    [Parameter]
    public Func<Bildauftrag, WindowsFormsApplication1.Zeichnung.Zeichenmodell>? Modell { get; set; }

    /// <summary>
    /// CSV-Export: der Aufrufer erhaelt die sichtbaren gewaehlten Reihen.
    /// </summary>
    [Parameter]
    public EventCallback<IReadOnlyList<string>> Csv { get; set; }

    /// <summary>Der gemerkte Zustand der Ansicht und der Reihenwahl.</summary>
    [Parameter]
    public Ganglinienstand? Gedaechtnis { get; set; }

    /// <summary>
    /// Source of the present rows, the consumer keys and the BEZUG items.
    /// </summary>
    [Parameter]
    public StromgangDaten Daten { get; set; } = new StromgangDaten();

    [Parameter]
    public IReadOnlyList<Kennzahlkachelwert> Kacheln { get; set; } = Array.Empty<Kennzahlkachelwert>();

    [Parameter]
    public IReadOnlyList<Kennzahlkachelwert> Anteilkacheln { get; set; } = Array.Empty<Kennzahlkachelwert>();

    [Parameter]
    public IReadOnlyList<Kennzahlkachelwert> Eigenerzeugungskacheln { get; set; } = Array.Empty<Kennzahlkachelwert>();

    /// <summary>Die gewaehlten sichtbaren Reihenschluessel.</summary>
    public IReadOnlyList<string> GewaehlteReihen => SichtbareSchluessel();

    /// <summary>
    /// Die vollstaendige Wahl, ueber die sichtbaren Reihen hinaus.
    /// </summary>
    public IReadOnlyList<string> AlleGewaehltenReihen => Schluessel();

    /// <summary>
    /// Jahr-Ganglinien nach absteigender Hoehe sortiert.
    /// </summary>
    public bool Sortiert => _sortiert;

    /// <summary>
    /// Die gehaltene Ganglinien-Ansicht: true Jahr, false Monat.
    /// </summary>
    public bool Jahr => _jahr;

    /// <summary>
    /// Die gewaehlte Bildgroesse (DECKUNG, BEZUG oder VERBRAUCHER).
    /// </summary>
    public string Anzeige => Bezug ? "BEZUG" : (Verbraucher ? "VERBRAUCHER" : "DECKUNG");

    /// <summary>
    /// Exact comparison. Together with Verbraucher this drives every view decision in the
    /// component.
    /// </summary>
    private bool Bezug => _anzeige == "BEZUG";

    private bool Verbraucher => _anzeige == "VERBRAUCHER";

    /// <summary>
    /// Liefert der Lauf keine Verbraucher-Reihen, greift die Vorgabeliste.
    /// </summary>
    private IReadOnlyList<string> VerbraucherSchluessel =>
        Daten.Verbraucher.Count > 0 ? Daten.Verbraucher : VERBRAUCHER_VORGABE;

    /// <summary>
    /// Linear search over the consumer list. The lists are short, so the search is repeated freely
    /// inside loops.
    /// </summary>
    private bool IstVerbraucher(string schluessel) => VerbraucherSchluessel.Contains(schluessel);

    /// <summary>
    /// Die Summe ist immer sichtbar; sonst zeigt die Verbraucheransicht nur Verbraucher-Reihen
    /// und die uebrigen Ansichten nur die anderen Reihen.
    /// </summary>
    private bool Sichtbar(string schluessel) => schluessel == SUMME
        || (Verbraucher ? IstVerbraucher(schluessel) : !IstVerbraucher(schluessel));

    /// <summary>
    /// Lays out three tile rows, the series picker for the non-BEZUG views, and exactly one
    /// DiagrammSvg chosen by view and period.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-simerg-block");
        builder.AddAttribute(2, "data-ansicht", _jahr ? "jahr" : "monat");
        builder.AddAttribute(3, "data-groesse", Anzeige);

        // The model is computed once per render and handed to the band selection before any chart
        // parameter uses it. The year chart takes the direct line model; month views and every
        // BEZUG view go through the picture offer.
        var modell = _jahr && !Bezug ? ModellGang : ModellAnsicht;
        _baender.Bild(modell);

        builder.OpenComponent<Kennzahlkachelzeile>(4);
        builder.AddComponentParameter(5, "Kacheln", Kacheln);
        builder.AddComponentParameter(6, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.SIM_NAV_STROMPRODUKTION_CHART);
        builder.CloseComponent();

        builder.OpenComponent<Kennzahlkachelzeile>(7);
        builder.AddComponentParameter(8, "Kacheln", Eigenerzeugungskacheln);
        builder.AddComponentParameter(9, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.SIMERG_KACHELN_EIGENERZEUGUNG);
        builder.CloseComponent();

        builder.OpenComponent<Kennzahlkachelzeile>(10);
        builder.AddComponentParameter(11, "Kacheln", Anteilkacheln);
        builder.AddComponentParameter(12, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.SIMERG_KACHELN_ANTEILE);
        builder.CloseComponent();

        // BEZUG has its own series row below the chart, so the general row picker is left out
        // there.
        if (!Bezug)
        {
            builder.OpenComponent<Mehrfachauswahl>(13);
            builder.AddComponentParameter(14, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.SIMERG_LBL_SERIENAUSWAHL);
            builder.AddComponentParameter(15, "Waagerecht", true);
            builder.AddComponentParameter(16, "Eintraege", Eintraege);
            builder.AddComponentParameter(17, "AbsatzNach", AbsatzNach);
            builder.AddComponentParameter(18, "Gewaehlt", SichtbarGewaehlt);
            builder.AddComponentParameter(19, "Nachsatz", new RenderFragment<int>(Bandnachsatz));
            builder.AddComponentParameter(20, "GewaehltChanged",
                EventCallback.Factory.Create<IReadOnlyList<int>>(this, SichtbareWahlSetzen));
            // Keying by view makes Blazor discard and rebuild the picker when the view changes,
            // instead of reusing an instance that still shows the old entries.
            builder.SetKey(Anzeige);
            builder.CloseComponent();
        }

        // Only DECKUNG and VERBRAUCHER in year mode reach this branch. BEZUG in year mode and
        // every month view fall to the else branch.
        if (_jahr && !Bezug)
        {
            builder.OpenComponent<DiagrammSvg>(21);
            builder.AddComponentParameter(22, "Modell", modell);
            builder.AddComponentParameter(23, "Kennung", "simerg-stromgang");
            builder.AddComponentParameter(24, "CsvExport",
                Csv.HasDelegate ? EventCallback.Factory.Create(this, CsvGewuenscht) : default(EventCallback));
            // The template field belongs to the DECKUNG size at position 0. The consumer chart
            // passes empty strings for field and hint.
            builder.AddComponentParameter(25, "Vorlagenfeld", Verbraucher ? "" : Groessen[0].Jahresfeld);
            builder.AddComponentParameter(26, "VorlagenfeldStufe", Vorlagenfeldstufe.Aehnlich);
            builder.AddComponentParameter(27, "VorlagenfeldHinweis",
                Verbraucher ? "" : WindowsFormsApplication1.MyResource.Resource.VF_ORT_STROMGANG);
            builder.AddComponentParameter(28, "Bezeichnung", Verbraucher
                ? WindowsFormsApplication1.MyResource.Resource.SIMERG_GANG_STROMVERBRAUCHER_JAHR
                : WindowsFormsApplication1.MyResource.Resource.CHART_TITEL_STROMBEDARF_STROMVERBRAUCH_JAHRESGANGLINIE);
            builder.AddComponentParameter(29, "Einheit", "kW");
            builder.AddComponentParameter(30, "Leistenwahl", Leiste);
            Diagrammfarben(builder, 31);
            builder.SetKey(Anzeige + "|jahr");
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<DiagrammSvg>(40);
            builder.AddComponentParameter(41, "Modell", modell);
            builder.AddComponentParameter(42, "Kennung", "simerg-stromgang");
            builder.AddComponentParameter(43, "Bezeichnung", Verbraucher
                ? WindowsFormsApplication1.MyResource.Resource.SIMERG_GANG_STROMVERBRAUCHER_MONATE
                : Groessen[GroessenStelle].Name);
            // Year pictures are in kW, month pictures in MWh.
            builder.AddComponentParameter(44, "Einheit", _jahr ? "kW" : "MWh");
            builder.AddComponentParameter(45, "Leistenwahl", Leiste);
            // The BEZUG switch row sits under the chart only in year mode. In month mode null
            // leaves it out.
            builder.AddComponentParameter(46, "Leistenzeile", Bezug && _jahr ? Bezugsreihen : null);
            Diagrammfarben(builder, 47);
            // The key includes the period, so switching month and year rebuilds the chart.
            builder.SetKey(Anzeige + (_jahr ? "|jahr" : "|monat"));
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Palette, Baender und Farbwahl, gleich fuer beide Diagrammansichten.
    /// </summary>
    private void Diagrammfarben(RenderTreeBuilder builder, int stelle)
    {
        builder.AddComponentParameter(stelle, "Palette", Farbpalette.Aktuell);
        builder.AddComponentParameter(stelle + 1, "BaenderAus", _baender.Aus);
        builder.AddComponentParameter(stelle + 2, "BandGeschaltet",
            EventCallback.Factory.Create<(string, bool)>(this, BandAmBild));
        builder.AddComponentParameter(stelle + 3, "FarbwahlErlaubt", Farbwahl);
        builder.AddComponentParameter(stelle + 4, "FarbeGewaehlt",
            EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
        builder.AddComponentParameter(stelle + 5, "FarbeZurueckgesetzt",
            EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
    }

    protected override void OnInitialized()
    {
        // A state passed by the parent takes precedence. Otherwise the shared register entry for
        // STROMGANG is used.
        _stand = Gedaechtnis ?? Ganglinienregister.Stand("STROMGANG");
        _jahr = _stand.Jahr;
        _anzeige = _stand.Anzeige;
        _baender = new Bandwahl(_stand);
        // A copy, so switching BEZUG rows changes the stand only through BezugMerken in Merken.
        _bezugAus = new HashSet<string>(_stand.BezugAus);
        base.OnInitialized();
    }

    /// <summary>
    /// Die im Lauf vorhandenen Reihen.
    /// </summary>
    private List<Ganglinienreihe> Vorhandene
    {
        // A new filtered list on every access. Selection positions refer to this list, so they
        // shift when rows appear or disappear between runs.
        get
        {
            var liste = new List<Ganglinienreihe>();
            foreach (var r in Daten.Reihen)
                if (r.Vorhanden) liste.Add(r);
            return liste;
        }
    }

    /// <summary>
    /// Steht die Summe vorn, folgt nach ihr ein Absatz.
    /// </summary>
    private int AbsatzNach => Vorhandene is { Count: > 0 } d && d[0].Schluessel == SUMME ? 1 : 0;

    /// <summary>
    /// Die sichtbaren Eintraege der Auswahl: Platz und Bezeichnung je Reihe.
    /// </summary>
    private IReadOnlyList<(int Platz, string Text)> Eintraege
    {
        // Platz is the index in the full present list, not in this filtered list. Selections made
        // in one view therefore stay valid in the other.
        get
        {
            var d = Vorhandene;
            var l = new List<(int, string)>(d.Count);
            for (int i = 0; i < d.Count; i++)
                if (Sichtbar(d[i].Schluessel))
                    l.Add((i, d[i].Text));

            return l;
        }
    }

    /// <summary>
    /// Die geschalteten Baender, aufgebaut in <see cref="OnInitialized"/>.
    /// </summary>
    public Bandwahl Baender => _baender;

    /// <summary>
    /// The chart legend reports a band switch with the row name and the new state.
    /// </summary>
    private void BandAmBild((string Reihe, bool An) wahl) => _baender.Setzen(wahl.Reihe, wahl.An);

    /// <summary>
    /// Der Zustand liegt in der <see cref="Bandwahl"/>; der <see cref="EventCallback"/> rendert neu.
    /// </summary>
    private void BandGeaendert()
    {
    }

    /// <summary>
    /// Der Bandschalter hinter einer Absatzzeile.
    /// </summary>
    private RenderFragment Bandnachsatz(int reihe) => builder =>
    {
        // reihe is a Platz from Eintraege. An index outside the present list yields an empty line
        // name instead of throwing.
        var d = Vorhandene;
        builder.OpenComponent<Bandschalter>(0);
        builder.AddComponentParameter(1, "Wahl", _baender);
        builder.AddComponentParameter(2, "Linie", reihe >= 0 && reihe < d.Count ? d[reihe].Text : "");
        builder.AddComponentParameter(3, "Geaendert", EventCallback.Factory.Create(this, BandGeaendert));
        builder.CloseComponent();
    };

    /// <summary>
    /// Alle Eintraege: Platz und Bezeichnung je vorhandener Reihe.
    /// </summary>
    private IReadOnlyList<(int Platz, string Text)> AlleEintraege
    {
        // Every present row regardless of the view. This feeds the sheet switches, which reach
        // rows hidden in the current view.
        get
        {
            var d = Vorhandene;
            var l = new List<(int, string)>(d.Count);
            for (int i = 0; i < d.Count; i++)
                l.Add((i, d[i].Text));

            return l;
        }
    }

    /// <summary>
    /// Die gewaehlten Plaetze der sichtbaren Reihen; verborgene Reihen bleiben in der Wahl erhalten.
    /// </summary>
    private IReadOnlyList<int> SichtbarGewaehlt
    {
        // Drops indices that are out of range or belong to rows hidden in the current view.
        get
        {
            var da = Vorhandene;
            return _gewaehlt.Where(i => i >= 0 && i < da.Count && Sichtbar(da[i].Schluessel)).ToList();
        }
    }

    /// <summary>
    /// Replaces only the visible part of the selection. For example, with present rows GESAMT, PV,
    /// WAERMEPUMPE and selection [0,1,2], unticking PV in DECKUNG sends [0]. The hidden consumer
    /// pick 2 is kept and the result is [2,0]. Out-of-range indices are dropped along the way.
    /// </summary>
    private void SichtbareWahlSetzen(IReadOnlyList<int> wahl)
    {
        var da = Vorhandene;
        _gewaehlt = _gewaehlt.Where(i => i >= 0 && i < da.Count && !Sichtbar(da[i].Schluessel))
            .Concat(wahl).ToList();

        Merken();
    }

    /// <summary>
    /// Gespeicherte Auswahl, sonst die erste Reihe und die Vorgabe-Reihen angekreuzt.
    /// Ohne vorhandene Reihen bleibt die Vorwahl fuer den naechsten Aufruf offen.
    /// </summary>
    protected override void OnParametersSet()
    {
        // Returns early until rows exist, so a first call with empty data does not lock in an
        // empty selection.
        if (_erstBelegt || Vorhandene.Count == 0) return;
        _erstBelegt = true;
        if (_stand.Belegt)
        {
            _sortiert = _stand.Sortiert;
            // The remembered keys are resolved against the present keys. VorgabeAn is passed for
            // the decisions the stand makes itself.
            _gewaehlt = _stand.Auswahl(Vorhandene.Select(r => r.Schluessel).ToList(), VorgabeAn);
            Merken();
        }
        else
        {
            // Default pick: position 0 and every row VorgabeAn accepts. For rows GESAMT, PV and a
            // row X outside all default lists, the result is [0,1].
            var vor = new List<int>();
            var d0 = Vorhandene;
            for (int i = 0; i < d0.Count; i++)
                if (i == 0 || VorgabeAn(d0[i].Schluessel))
                    vor.Add(i);

            _gewaehlt = vor;
            Merken();
        }
    }

    /// <summary>
    /// Called after every state change. It stores the selection as keys, so a later run with a
    /// different row order restores the same rows.
    /// </summary>
    private void Merken()
    {
        _stand.Merken(-1, _sortiert, false, Schluessel());
        // The offered keys are stored next to the selection.
        _stand.AngebotMerken(Vorhandene.Select(r => r.Schluessel));
        _stand.AnsichtMerken(_jahr, _anzeige);
        _stand.BezugMerken(_bezugAus);
    }

    /// <summary>
    /// Vorgewaehlt: die Summe, die Vorgabe-Reihen und die Verbraucher-Reihen.
    /// </summary>
    private bool VorgabeAn(string schluessel) =>
        schluessel == SUMME || VORGABE_AN.Contains(schluessel) || IstVerbraucher(schluessel);

    /// <summary>
    /// Die Schluessel der gewaehlten Reihen in Wahlfolge.
    /// </summary>
    private IReadOnlyList<string> Schluessel()
    {
        // Maps positions to keys in selection order. Positions outside the present list are
        // skipped, so stale indices never throw.
        var d = Vorhandene;
        var k = new List<string>();
        foreach (int s in _gewaehlt)
            if (s >= 0 && s < d.Count) k.Add(d[s].Schluessel);

        return k;
    }

    /// <summary>
    /// Die in der Ansicht sichtbaren gewaehlten Reihen.
    /// </summary>
    private IReadOnlyList<string> SichtbareSchluessel() => Schluessel().Where(Sichtbar).ToList();

    /// <summary>
    /// Returns null when no Modell callback is bound. The requested rows are only the visible ones,
    /// and VERBRAUCHER is passed as the variant in consumer view.
    /// </summary>
    private Zeichenmodell? ModellGang => Modell?.Invoke(new Bildauftrag(
        "STROMGANG",
        _sortiert,
        -1,
        SichtbareSchluessel(),
        0,
        false,
        Verbraucher ? "VERBRAUCHER" : ""));

    /// <summary>
    /// Das Bildangebot der Monatsansicht mit seinen Bildgroessen.
    /// </summary>
    private Bilanzbild Bildangebot => Bilanzbild.Mit(
        "simerg-stromgang",
        "STROMGANG_MONATE",
        null,
        WindowsFormsApplication1.MyResource.Resource.SIM_NAV_STROMPRODUKTION_CHART,
        false,
        null,
        Groessen,
        Wahl,
        default(EventCallback));

    /// <summary>
    /// A static property that returns a new list each call. Positions 0, 1 and 2 must stay DECKUNG,
    /// BEZUG and VERBRAUCHER, since GroessenStelle and both toolbars index into it.
    /// </summary>
    private static IReadOnlyList<Bildgroesse> Groessen => new List<Bildgroesse>
    {
        new Bildgroesse("DECKUNG", WindowsFormsApplication1.MyResource.Resource.SIMERG_GROESSE_STROMBEDARFSDECKUNG, Array.Empty<Bildreihe>(), "stand.bild.strombilanz_monate", Vorlagenfeldstufe.Aehnlich, WindowsFormsApplication1.MyResource.Resource.VF_ORT_STROMGANG),
        new Bildgroesse("BEZUG", WindowsFormsApplication1.MyResource.Resource.SIMERG_GROESSE_ENERGIEBEZUG_STROM, Array.Empty<Bildreihe>(), "", Vorlagenfeldstufe.Aehnlich, ""),
        new Bildgroesse("VERBRAUCHER", WindowsFormsApplication1.MyResource.Resource.SIMERG_GROESSE_STROMBEDARF_VERBRAUCHER, Array.Empty<Bildreihe>(), "", Vorlagenfeldstufe.Aehnlich, ""),
    };

    /// <summary>
    /// Three cases. A year picture that is not BEZUG reuses the line model. BEZUG asks for the
    /// monthly picture, with sorting and the chosen BEZUG rows only in year mode and null rows in
    /// month mode. Everything else asks for the monthly picture of the visible rows as DECKUNG or
    /// VERBRAUCHER.
    /// </summary>
    private Zeichenmodell? Wahl(Bildwahl w)
    {
        if (w.Jahr && w.Groesse != "BEZUG") return ModellGang;
        if (w.Groesse == "BEZUG")
            return Modell?.Invoke(new Bildauftrag(
                "STROMGANG_MONATE",
                w.Jahr && w.Sortiert,
                -1,
                w.Jahr ? GewaehlteBezugsreihen : null,
                0,
                w.Jahr,
                "BEZUG"));
        return Modell?.Invoke(new Bildauftrag(
            "STROMGANG_MONATE",
            false,
            -1,
            SichtbareSchluessel(),
            0,
            false,
            w.Groesse == "VERBRAUCHER" ? "VERBRAUCHER" : "DECKUNG"));
    }

    /// <summary>
    /// Die Zeichenanweisung der gewaehlten Bildansicht aus dem Angebot (<see cref="Bildangebot"/>).
    /// </summary>
    private Zeichenmodell? ModellAnsicht =>
        Bildangebot.Wahlmodell(new Bildwahl(Anzeige, _jahr, _jahr && _sortiert, null));

    /// <summary>
    /// Stores the new period right away. The next render picks the chart branch from _jahr.
    /// </summary>
    private void AnsichtSetzen(bool jahr)
    {
        _jahr = jahr;
        Merken();
    }

    // ---- Bezug: Reihenwahl ----

    /// <summary>
    /// Die Bezugsreihen: je Posten ein Schluessel mit Posten-Index, ab zwei Posten zusaetzlich die Summe.
    /// </summary>
    private IReadOnlyList<(string Schluessel, string Text)> Bezugsreihenwahl
    {
        // Keys are built from the item index. With three items the result is POSTEN:0, POSTEN:1,
        // POSTEN:2 and SUMME. With a single item there is no SUMME row, and with none the list is
        // empty.
        get
        {
            var liste = new List<(string, string)>();
            var posten = Daten.Bezugsposten;
            for (int i = 0; i < posten.Count; i++)
                liste.Add(("POSTEN:" + i, posten[i]));

            // This key is the literal SUMME, distinct from the GESAMT total key of the line rows.
            if (posten.Count >= 2)
                liste.Add(("SUMME", WindowsFormsApplication1.MyResource.Resource.SIMERG_REIHE_STROMBEZUG_GESAMT));

            return liste;
        }
    }

    /// <summary>
    /// Die gewaehlten Bezugsreihen: alle ausser den abgewaehlten.
    /// </summary>
    public IReadOnlyList<string> GewaehlteBezugsreihen =>
        Bezugsreihenwahl.Select(r => r.Schluessel).Where(s => !_bezugAus.Contains(s)).ToList();

    /// <summary>
    /// Adding or removing is idempotent, so repeated events with the same state leave the set
    /// unchanged.
    /// </summary>
    private void BezugsreiheSetzen(string schluessel, bool an)
    {
        if (an) _bezugAus.Remove(schluessel); else _bezugAus.Add(schluessel);
        Merken();
    }

    /// <summary>
    /// Each switch closes over its own key from the deconstructed loop variable, so every toggle
    /// reads and writes the right row.
    /// </summary>
    private IEnumerable<Anzeigeschalter> Bezugsschalter()
    {
        foreach (var (schluessel, bezeichnung) in Bezugsreihenwahl)
            yield return Umschalter(
                bezeichnung,
                () => !_bezugAus.Contains(schluessel),
                an => BezugsreiheSetzen(schluessel, an));
    }

    /// <summary>
    /// Die Reihenzeile unter dem Bezugsdiagramm: je Bezugsreihe ein Schalter und ihr Bandschalter.
    /// </summary>
    private RenderFragment? Bezugsreihen => Bezugsreihenwahl.Count == 0 ? null : builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-diagramm-reihen");
        builder.AddAttribute(2, "role", "group");
        builder.AddAttribute(3, "aria-label", WindowsFormsApplication1.MyResource.Resource.DIAGRAMM_LBL_REIHEN);
        builder.AddAttribute(4, "data-groesse", "BEZUG");
        builder.OpenElement(5, "span");
        builder.AddAttribute(6, "class", "epos-diagramm-reihen-titel");
        builder.AddContent(7, WindowsFormsApplication1.MyResource.Resource.DIAGRAMM_LBL_REIHEN);
        builder.CloseElement();

        foreach (var (schluessel, bezeichnung) in Bezugsreihenwahl)
        {
            builder.OpenElement(8, "span");
            builder.AddAttribute(9, "class", "epos-diagramm-reihe");
            builder.AddAttribute(10, "data-reihe", schluessel);
            // Keyed by row key, so switching rows on and off keeps each switch bound to its own
            // row across renders.
            builder.SetKey(schluessel);
            builder.OpenComponent<EPOS.UI.Standards.Schalter>(11);
            builder.AddComponentParameter(12, "Bezeichnung", bezeichnung);
            builder.AddComponentParameter(13, "Wert", !_bezugAus.Contains(schluessel));
            builder.AddComponentParameter(14, "WertChanged",
                EventCallback.Factory.Create<bool>(this, (bool w) => BezugsreiheSetzen(schluessel, w)));
            builder.CloseComponent();
            builder.CloseElement();

            // Each BEZUG row also gets a band switch, addressed by its display text instead of its
            // key.
            builder.OpenComponent<Bandschalter>(15);
            builder.AddComponentParameter(16, "Wahl", _baender);
            builder.AddComponentParameter(17, "Linie", bezeichnung);
            builder.AddComponentParameter(18, "Geaendert", EventCallback.Factory.Create(this, BandGeaendert));
            builder.CloseComponent();
        }

        builder.CloseElement();
    };

    /// <summary>
    /// Stores the size key from Groessen. BuildRenderTree then switches chart branch, picker
    /// visibility and component keys.
    /// </summary>
    private void AnzeigeSetzen(string groesse)
    {
        _anzeige = groesse;
        Merken();
    }

    /// <summary>
    /// Index into Groessen, derived from the view. Anything that is neither BEZUG nor VERBRAUCHER
    /// maps to 0, DECKUNG.
    /// </summary>
    private int GroessenStelle => Bezug ? 1 : (Verbraucher ? 2 : 0);

    /// <summary>
    /// Die Leiste am Diagramm: Monat/Jahr, Sortierung und Bildgroesse
    /// (<b>DECKUNG | BEZUG | VERBRAUCHER</b>).
    /// </summary>
    private RenderFragment Leiste => builder =>
    {
        builder.OpenComponent<Leistenschalter>(0);
        builder.AddComponentParameter(1, "Hinweis", WindowsFormsApplication1.MyResource.Resource.DIAGRAMM_TIP_ANSICHT);
        builder.AddComponentParameter(2, "Merkmal", "data-ansicht");
        builder.AddComponentParameter(3, "ErsterWert", "monat");
        builder.AddComponentParameter(4, "ZweiterWert", "jahr");
        builder.AddComponentParameter(5, "ErsterText", WindowsFormsApplication1.MyResource.Resource.DIAGRAMM_BTN_MONAT);
        builder.AddComponentParameter(6, "ZweiterText", WindowsFormsApplication1.MyResource.Resource.DIAGRAMM_BTN_JAHR);
        // Index 1 is the second value, jahr.
        builder.AddComponentParameter(7, "Gewaehlt", _jahr ? 1 : 0);
        builder.AddComponentParameter(8, "GewaehltGeaendert",
            EventCallback.Factory.Create<int>(this, (int i) => AnsichtSetzen(i == 1)));
        builder.CloseComponent();

        builder.OpenElement(9, "span");
        builder.AddAttribute(10, "class", "epos-diagramm-sortiert");
        // In month view the sort switch shows off and is marked locked. _sortiert itself is kept,
        // so sorting returns when going back to year.
        builder.AddAttribute(11, "data-sortiert", _jahr && _sortiert ? "1" : "0");
        builder.AddAttribute(12, "data-gesperrt", _jahr ? null : "1");
        builder.AddAttribute(13, "title", _jahr ? WindowsFormsApplication1.MyResource.Resource.DIAGRAMM_TIP_SORTIERT_JAHR : null);
        builder.OpenComponent<EPOS.UI.Standards.Schalter>(14);
        builder.AddComponentParameter(15, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.SIM_CHK_SORTIERT);
        builder.AddComponentParameter(16, "Wert", _jahr && _sortiert);
        builder.AddComponentParameter(17, "Aktiv", _jahr);
        builder.AddComponentParameter(18, "Grund", _jahr ? null : WindowsFormsApplication1.MyResource.Resource.DIAGRAMM_GRUND_SORTIERT_MONAT);
        builder.AddComponentParameter(19, "WertChanged",
            EventCallback.Factory.Create<bool>(this, (bool w) => { _sortiert = w; Merken(); }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenComponent<Leistenschalter>(20);
        builder.AddComponentParameter(21, "Hinweis", WindowsFormsApplication1.MyResource.Resource.DIAGRAMM_TIP_GROESSE);
        builder.AddComponentParameter(22, "Merkmal", "data-groesse");
        builder.AddComponentParameter(23, "ErsterWert", "DECKUNG");
        builder.AddComponentParameter(24, "ZweiterWert", "BEZUG");
        builder.AddComponentParameter(25, "DritterWert", "VERBRAUCHER");
        builder.AddComponentParameter(26, "ErsterText", Groessen[0].Name);
        builder.AddComponentParameter(27, "ZweiterText", Groessen[1].Name);
        builder.AddComponentParameter(28, "DritterText", Groessen[2].Name);
        builder.AddComponentParameter(29, "Gewaehlt", GroessenStelle);
        builder.AddComponentParameter(30, "GewaehltGeaendert",
            EventCallback.Factory.Create<int>(this, (int i) => AnzeigeSetzen(Groessen[i].Schluessel)));
        builder.CloseComponent();
    };

    /// <summary>
    /// Exports the visible selected keys, the same rows the chart shows.
    /// </summary>
    private Task CsvGewuenscht() => Csv.InvokeAsync(SichtbareSchluessel());

    /// <summary>
    /// Die Schalter des Blatts: Ansicht, Bildgroesse, Sortierung, je Reihe ein Schalter,
    /// die Bezugsreihen und die Baender.
    /// </summary>
    protected override IReadOnlyList<Anzeigeschalter> Blattschalter()
    {
        var schalter = new List<Anzeigeschalter>
        {
            Wahloption(WindowsFormsApplication1.MyResource.Resource.DIAGRAMM_BTN_MONAT, () => !_jahr, () => AnsichtSetzen(false)),
            Wahloption(WindowsFormsApplication1.MyResource.Resource.DIAGRAMM_BTN_JAHR, () => _jahr, () => AnsichtSetzen(true)),
            Wahloption(Groessen[0].Name, () => GroessenStelle == 0,
                () => AnzeigeSetzen(Groessen[0].Schluessel)),
            Wahloption(Groessen[1].Name, () => Bezug,
                () => AnzeigeSetzen(Groessen[1].Schluessel)),
            Wahloption(Groessen[2].Name, () => Verbraucher,
                () => AnzeigeSetzen(Groessen[2].Schluessel)),
            Umschalter(WindowsFormsApplication1.MyResource.Resource.SIM_CHK_SORTIERT, () => _sortiert,
                w => { _sortiert = w; Merken(); }),
        };

        // Row switches use the Platz over all present rows, so rows hidden in the current view can
        // still be ticked from the sheet.
        foreach (var (platz, text) in AlleEintraege)
            schalter.Add(Umschalter(text,
                () => _gewaehlt.Contains(platz),
                an =>
                {
                    // MitPlatz returns the new position list for this Platz and state. Merken then
                    // persists it as keys.
                    _gewaehlt = MitPlatz(_gewaehlt, platz, an);
                    Merken();
                }));

        schalter.AddRange(Bezugsschalter());

        schalter.AddRange(Bandumschalter(_baender));

        return schalter;
    }
}
