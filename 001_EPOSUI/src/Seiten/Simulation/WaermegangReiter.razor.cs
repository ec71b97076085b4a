/*
 * Renders the heat chart page as a Blazor component with two views, coverage of heat demand and
 * energy supply, each shown as a year curve or by month. The page state covers the demand channel,
 * year or month, the shown view, the chosen producer and storage positions, and the sorted,
 * surplus and demand-line flags. It also holds the band selection and the supply series that are
 * switched off. Every change goes through Merken into a Ganglinienstand, taken from Gedaechtnis or
 * the registry entry "WAERMEGANG". OnInitialized restores the view flags first, and
 * OnParametersSet restores the selections once data arrives. Chart models come from the Modell
 * callback, either directly through ModellGang or through Bilanzbild.Wahlmodell, which calls back
 * into Wahl. Blattschalter exposes the same settings again as a flat list of switches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;
using Zeichnung = WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Reiter mit dem Jahres- und Monatsgang der Wärmebedarfsdeckung und des Energiebezugs.
/// </summary>
public class WaermegangReiter : Ergebnisblattwirt
{
    /// <summary>Schlüssel der Summenreihe unter den Erzeugern.</summary>
    private const string SUMME = "GESAMT";

    /// <summary>
    /// Builds a chart model from a Bildauftrag; when it is null, ModellGang and Wahl both yield
    /// null and the chart gets no model.
    /// </summary>
    [Parameter] public System.Func<Bildauftrag, Zeichnung.Zeichenmodell?>? Modell { get; set; }

    /// <summary>
    /// Receives the demand channel and the chosen producer and storage keys; the year coverage
    /// chart offers CSV export only when a handler is bound.
    /// </summary>
    [Parameter] public EventCallback<(int Bedarf, IReadOnlyList<string> Erzeuger, IReadOnlyList<string> Speicher)> Csv { get; set; }

    /// <summary>
    /// Read only in OnInitialized; when null, the shared registry state for "WAERMEGANG" is used
    /// instead.
    /// </summary>
    [Parameter] public Ganglinienstand? Gedaechtnis { get; set; }

    [Parameter] public WaermegangDaten Daten { get; set; } = new WaermegangDaten();

    [Parameter] public IReadOnlyList<Kennzahlkachelwert> Kacheln { get; set; } = Array.Empty<Kennzahlkachelwert>();

    [Parameter] public IReadOnlyList<Kennzahlkachelwert> Anteilkacheln { get; set; } = Array.Empty<Kennzahlkachelwert>();

    /// <summary>
    /// Null and -1 both count as no channel, because Bedarfsart and the switch list map null to -1.
    /// </summary>
    private int? _bedarfsart = -1;
    private bool _jahr = true;
    /// <summary>
    /// May still hold "BEZUG" when the data has no supply name; Bezug then reads false and the
    /// coverage view is shown.
    /// </summary>
    private string _anzeige = "DECKUNG";
    /// <summary>
    /// Positions in the filtered list of available producers, not indexes into Daten.Erzeuger;
    /// Schluessel turns them into keys.
    /// </summary>
    private IReadOnlyList<int> _erzeuger = Array.Empty<int>();
    private IReadOnlyList<int> _speicher = Array.Empty<int>();
    private bool _sortiert;
    private bool _ueberschuss;
    private bool _bedarfslinie;
    /// <summary>
    /// Set the first time parameters bring at least one available series; after that
    /// OnParametersSet no longer touches the selections.
    /// </summary>
    private bool _erstBelegt;
    /// <summary>
    /// Replaced in OnInitialized; Merken writes every change into it.
    /// </summary>
    private Ganglinienstand _stand = new();
    /// <summary>
    /// Built without a state here and rebuilt from _stand in OnInitialized.
    /// </summary>
    private Bandwahl _baender = new Bandwahl(null);
    /// <summary>Die am Bezug ausgeschalteten Reihen.</summary>
    private HashSet<string> _bezugAus = new();

    public int Bedarfsart => _bedarfsart ?? -1;

    /// <summary>
    /// Example: available keys [GESAMT, A, B] and _erzeuger [0, 2, 5] give [GESAMT, B]; position 5
    /// is out of range and dropped.
    /// </summary>
    public IReadOnlyList<string> GewaehlteErzeuger => Schluessel(Vorhandene(Daten.Erzeuger), _erzeuger);

    public IReadOnlyList<string> GewaehlteSpeicher => Schluessel(Vorhandene(Daten.Speicher), _speicher);

    public bool Bedarfslinie => _bedarfslinie;

    public bool Sortiert => _sortiert;

    /// <summary>Hinter einer führenden Summenreihe beginnt ein neuer Absatz.</summary>
    private int AbsatzNach
    {
        get
        {
            List<Ganglinienreihe> liste = Vorhandene(Daten.Erzeuger);
            // Example: available producers [GESAMT, A] give 1, so the selection list breaks after
            // the sum entry; [A, GESAMT] gives 0.
            return liste.Count > 0 && liste[0].Schluessel == SUMME ? 1 : 0;
        }
    }

    public bool Jahr => _jahr;

    /// <summary>›DECKUNG‹ oder ›BEZUG‹.</summary>
    public string Anzeige => Bezug ? "BEZUG" : "DECKUNG";

    public bool Ueberschuss => _ueberschuss;

    /// <summary>›Daten.Bezugsname‹ ist leer, wenn es keinen Bezug gibt.</summary>
    private bool MitBezug => !string.IsNullOrEmpty(Daten.Bezugsname);

    /// <summary>
    /// The supply view needs both a supply name in the data and the stored choice "BEZUG".
    /// </summary>
    private bool Bezug => MitBezug && _anzeige == "BEZUG";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-simerg-block");
        builder.AddAttribute(2, "data-ansicht", _jahr ? "jahr" : "monat");
        builder.AddAttribute(3, "data-groesse", Anzeige);
        // Year coverage asks Modell directly; month views and supply go through
        // Bildangebot.Wahlmodell, which lands in Wahl. The same model goes to _baender and to the
        // chart.
        Zeichnung.Zeichenmodell? modell = _jahr && !Bezug ? ModellGang : ModellAnsicht;
        _baender.Bild(modell);

        builder.OpenComponent<Kennzahlkachelzeile>(4);
        builder.AddComponentParameter(5, "Kacheln", Kacheln);
        builder.AddComponentParameter(6, "Bezeichnung", MyResource.Resource.SIM_NAV_WAERMEPRODUKTION_CHART);
        builder.CloseComponent();

        builder.OpenComponent<Kennzahlkachelzeile>(7);
        builder.AddComponentParameter(8, "Kacheln", Anteilkacheln);
        builder.AddComponentParameter(9, "Bezeichnung", MyResource.Resource.SIMERG_KACHELN_ANTEILE);
        builder.CloseComponent();

        // The switches and selection lists belong to the coverage view only; the supply view gets
        // its series row through the chart's Leistenzeile instead.
        if (!Bezug)
        {
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "epos-simerg-schalter");

            builder.OpenComponent<Auswahlfeld>(12);
            builder.AddComponentParameter(13, "Bezeichnung", MyResource.Resource.SIM_LABEL_BEDARFSART);
            builder.AddComponentParameter(14, "Eintraege", Bedarfsarten);
            builder.AddComponentParameter(15, "Auswahl", _bedarfsart);
            builder.AddComponentParameter(16, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BedarfsartGesetzt));
            builder.CloseComponent();

            builder.OpenComponent<Schalter>(17);
            builder.AddComponentParameter(18, "Bezeichnung", MyResource.Resource.SIM_CHK_WAERMEBEDARF_EINBLENDEN);
            builder.AddComponentParameter(19, "Wert", _bedarfslinie);
            builder.AddComponentParameter(20, "WertChanged", EventCallback.Factory.Create<bool>(this, w =>
            {
                _bedarfslinie = w;
                Merken();
            }));
            builder.CloseComponent();

            builder.OpenComponent<Bandschalter>(21);
            builder.AddComponentParameter(22, "Wahl", _baender);
            builder.AddComponentParameter(23, "Linie", MyResource.Resource.CHART_LEGENDE_WAERMEBEDARF);
            builder.AddComponentParameter(24, "Geaendert", EventCallback.Factory.Create(this, BandGeaendert));
            builder.CloseComponent();

            // The surplus switch appears only when the data carries surplus, matching the check in
            // Reihen.
            if (Daten.MitUeberschuss)
            {
                builder.OpenComponent<Schalter>(25);
                builder.AddComponentParameter(26, "Bezeichnung", MyResource.Resource.SIMERG_GANG_UEBERSCHUSS_SPEICHERLADUNG);
                builder.AddComponentParameter(27, "Wert", _ueberschuss);
                builder.AddComponentParameter(28, "WertChanged", EventCallback.Factory.Create<bool>(this, w =>
                {
                    _ueberschuss = w;
                    Merken();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();

            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "epos-simerg-block");

            builder.OpenComponent<Mehrfachauswahl>(31);
            builder.AddComponentParameter(32, "Bezeichnung", MyResource.Resource.SIMERG_LBL_ERZEUGERAUSWAHL);
            builder.AddComponentParameter(33, "Waagerecht", true);
            builder.AddComponentParameter(34, "Eintraege", Eintraege(Vorhandene(Daten.Erzeuger)));
            builder.AddComponentParameter(35, "AbsatzNach", AbsatzNach);
            builder.AddComponentParameter(36, "Nachsatz",
                (RenderFragment<int>)(id => Bandnachsatz(Vorhandene(Daten.Erzeuger), id)));
            builder.AddComponentParameter(37, "Gewaehlt", _erzeuger);
            builder.AddComponentParameter(38, "GewaehltChanged", EventCallback.Factory.Create<IReadOnlyList<int>>(this, w =>
            {
                _erzeuger = w;
                Merken();
            }));
            builder.CloseComponent();

            // In month view the storage list is hidden, but _speicher keeps its value and still
            // flows into Reihen and Merken.
            if (_jahr && Vorhandene(Daten.Speicher).Count > 0)
            {
                builder.OpenComponent<Mehrfachauswahl>(39);
                builder.AddComponentParameter(40, "Bezeichnung", MyResource.Resource.SIMERG_LBL_SPEICHERAUSWAHL);
                builder.AddComponentParameter(41, "Waagerecht", true);
                builder.AddComponentParameter(42, "Eintraege", Eintraege(Vorhandene(Daten.Speicher)));
                builder.AddComponentParameter(43, "Nachsatz",
                    (RenderFragment<int>)(id => Bandnachsatz(Vorhandene(Daten.Speicher), id)));
                builder.AddComponentParameter(44, "Gewaehlt", _speicher);
                builder.AddComponentParameter(45, "GewaehltChanged", EventCallback.Factory.Create<IReadOnlyList<int>>(this, w =>
                {
                    _speicher = w;
                    Merken();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        // The two branches use different sequence numbers and keys, so switching view or display
        // builds a new chart component instead of reusing the old one.
        if (_jahr && !Bezug)
        {
            builder.OpenComponent<DiagrammSvg>(46);
            builder.AddComponentParameter(47, "Modell", modell);
            builder.AddComponentParameter(48, "Kennung", "simerg-waermegang");
            builder.AddComponentParameter(49, "CsvExport",
                Csv.HasDelegate ? EventCallback.Factory.Create(this, CsvGewuenscht) : default(EventCallback));
            // Groessen[0] is always the coverage entry, so this index cannot fail.
            builder.AddComponentParameter(50, "Vorlagenfeld", Bildangebot.Groessen[0].Jahresfeld);
            builder.AddComponentParameter(51, "VorlagenfeldStufe", Vorlagenfeldstufe.Aehnlich);
            builder.AddComponentParameter(52, "VorlagenfeldHinweis", MyResource.Resource.VF_ORT_WAERMEGANG);
            builder.AddComponentParameter(53, "Bezeichnung", MyResource.Resource.CHART_TITEL_WAERMELAST_JAHRESGANGLINIE);
            builder.AddComponentParameter(54, "Einheit", "kW");
            builder.AddComponentParameter(55, "EinheitRechts", "kWh");
            builder.AddComponentParameter(56, "Leistenwahl", Leiste);
            builder.AddComponentParameter(57, "Palette", Farbpalette.Aktuell);
            builder.AddComponentParameter(58, "BaenderAus", _baender.Aus);
            builder.AddComponentParameter(59, "BandGeschaltet", EventCallback.Factory.Create<(string, bool)>(this, BandAmBild));
            builder.AddComponentParameter(60, "FarbwahlErlaubt", Farbwahl);
            builder.AddComponentParameter(61, "FarbeGewaehlt", EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
            builder.AddComponentParameter(62, "FarbeZurueckgesetzt", EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
            builder.SetKey("deckung|jahr");
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<DiagrammSvg>(63);
            builder.AddComponentParameter(64, "Modell", modell);
            builder.AddComponentParameter(65, "Kennung", "simerg-waermegang");
            builder.AddComponentParameter(66, "Bezeichnung", MyResource.Resource.CHART_TITEL_WAERMELAST_JAHRESGANGLINIE);
            // The year curve shows power in kW; the month bars show energy in MWh.
            builder.AddComponentParameter(67, "Einheit", _jahr ? "kW" : "MWh");
            builder.AddComponentParameter(68, "Leistenwahl", Leiste);
            // The supply series row is shown only for supply in year view; month supply gets no
            // series row.
            builder.AddComponentParameter(69, "Leistenzeile", Bezug && _jahr ? Bezugsreihen : null);
            builder.AddComponentParameter(70, "Palette", Farbpalette.Aktuell);
            builder.AddComponentParameter(71, "BaenderAus", _baender.Aus);
            builder.AddComponentParameter(72, "BandGeschaltet", EventCallback.Factory.Create<(string, bool)>(this, BandAmBild));
            builder.AddComponentParameter(73, "FarbwahlErlaubt", Farbwahl);
            builder.AddComponentParameter(74, "FarbeGewaehlt", EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
            builder.AddComponentParameter(75, "FarbeZurueckgesetzt", EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
            builder.SetKey(Anzeige + (_jahr ? "|jahr" : "|monat"));
            builder.CloseComponent();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Only the view flags, band state and switched-off supply series are restored here. The
    /// channel and selections wait for OnParametersSet because they depend on which series exist.
    /// BezugAus is copied so that toggles change a local set that reaches the state only through
    /// Merken.
    /// </summary>
    protected override void OnInitialized()
    {
        _stand = Gedaechtnis ?? Ganglinienregister.Stand("WAERMEGANG");
        _jahr = _stand.Jahr;
        _anzeige = _stand.Anzeige;
        _bezugAus = new HashSet<string>(_stand.BezugAus);
        _baender = new Bandwahl(_stand);
        base.OnInitialized();
    }

    /// <summary>
    /// Runs its body once, on the first parameter set that has an available producer or storage.
    /// Empty data returns without setting _erstBelegt, so a later call tries again. Stored state
    /// restores the selections; without it, everything is selected and the demand line is turned
    /// on. Both branches call Merken so the state holds the resolved selection.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (_erstBelegt)
        {
            return;
        }
        List<Ganglinienreihe> erzeuger = Vorhandene(Daten.Erzeuger);
        List<Ganglinienreihe> speicher = Vorhandene(Daten.Speicher);
        if (erzeuger.Count == 0 && speicher.Count == 0)
        {
            return;
        }
        _erstBelegt = true;
        if (_stand.Belegt)
        {
            _bedarfsart = _stand.Bedarfsart;
            _sortiert = _stand.Sortiert;
            _bedarfslinie = _stand.Bedarfslinie;
            // Maps the stored keys to positions within the current available keys; the predicate
            // accepts every key.
            _erzeuger = _stand.Auswahl(erzeuger.Select(r => r.Schluessel).ToList(), _ => true);
            _speicher = _stand.Auswahl(speicher.Select(r => r.Schluessel).ToList(), _ => true);
            // The surplus flag is stored as the pseudo-series "UEBERSCHUSS" in the series list,
            // the same way Merken writes it.
            _ueberschuss = _stand.Reihen.Contains("UEBERSCHUSS");
            Merken();
            return;
        }
        _erzeuger = Alle(erzeuger.Count);
        _speicher = Alle(speicher.Count);
        _bedarfslinie = true;
        Merken();
    }

    /// <summary>
    /// Returns the positions 0 to anzahl-1, for example 3 gives [0, 1, 2] and 0 gives an empty
    /// list.
    /// </summary>
    private static IReadOnlyList<int> Alle(int anzahl)
    {
        var liste = new List<int>(anzahl);
        for (var i = 0; i < anzahl; i++)
        {
            liste.Add(i);
        }
        return liste;
    }

    /// <summary>
    /// Writes the full page state after each change. The stored series are the chosen producer and
    /// storage keys plus "UEBERSCHUSS" when on. The offer holds all available keys. The view and
    /// switched-off supply series are stored too. The demand line is stored as a flag, not as a
    /// series, unlike in Reihen.
    /// </summary>
    private void Merken()
    {
        var reihen = new List<string>(GewaehlteErzeuger);
        reihen.AddRange(GewaehlteSpeicher);
        if (_ueberschuss)
        {
            reihen.Add("UEBERSCHUSS");
        }
        _stand.Merken(Bedarfsart, _sortiert, _bedarfslinie, reihen);
        _stand.AngebotMerken(Vorhandene(Daten.Erzeuger).Concat(Vorhandene(Daten.Speicher)).Select(r => r.Schluessel));
        _stand.AnsichtMerken(_jahr, _anzeige);
        _stand.BezugMerken(_bezugAus);
    }

    /// <summary>
    /// Builds a new list from Daten.Bedarfsarten on each access.
    /// </summary>
    private IReadOnlyList<(int Kanal, string Name)> Bedarfsarten
    {
        get
        {
            var liste = new List<(int, string)>();
            foreach ((int kanal, string name) in Daten.Bedarfsarten)
            {
                liste.Add((kanal, name));
            }
            return liste;
        }
    }

    private void BedarfsartGesetzt(int? wert)
    {
        // A cleared selection becomes -1, which the switch list and Bedarfsart treat as no
        // channel.
        _bedarfsart = wert ?? -1;
        Merken();
    }

    /// <summary>
    /// Keeps the order of the input and drops series that are not available. All stored positions
    /// refer to this filtered list, so positions shift when availability changes.
    /// </summary>
    private static List<Ganglinienreihe> Vorhandene(IReadOnlyList<Ganglinienreihe> alle)
    {
        var ergebnis = new List<Ganglinienreihe>();
        foreach (Ganglinienreihe reihe in alle)
        {
            if (reihe.Vorhanden)
            {
                ergebnis.Add(reihe);
            }
        }
        return ergebnis;
    }

    public Bandwahl Baender => _baender;

    /// <summary>
    /// The chart reports a band it toggled, and the choice goes into the shared band selection.
    /// </summary>
    private void BandAmBild((string Band, bool An) wahl) => _baender.Setzen(wahl.Band, wahl.An);

    private void BandGeaendert()
    {
    }

    /// <summary>
    /// id is a position in reihen; an out-of-range id gives an empty line name.
    /// </summary>
    private RenderFragment Bandnachsatz(IReadOnlyList<Ganglinienreihe> reihen, int id) => builder =>
    {
        builder.OpenComponent<Bandschalter>(0);
        builder.AddComponentParameter(1, "Wahl", _baender);
        builder.AddComponentParameter(2, "Linie", id >= 0 && id < reihen.Count ? reihen[id].Text : "");
        builder.AddComponentParameter(3, "Geaendert", EventCallback.Factory.Create(this, BandGeaendert));
        builder.CloseComponent();
    };

    /// <summary>
    /// Each position equals the list index, which is the same value kept in _erzeuger and
    /// _speicher.
    /// </summary>
    private static IReadOnlyList<(int Platz, string Bezeichnung)> Eintraege(
        IReadOnlyList<Ganglinienreihe> reihen)
    {
        var liste = new List<(int, string)>(reihen.Count);
        for (var platz = 0; platz < reihen.Count; platz++)
        {
            liste.Add((platz, reihen[platz].Text));
        }
        return liste;
    }

    /// <summary>
    /// Keeps the order of gewaehlt, including duplicates, and silently skips positions outside
    /// reihen.
    /// </summary>
    private static IReadOnlyList<string> Schluessel(
        IReadOnlyList<Ganglinienreihe> reihen, IReadOnlyList<int> gewaehlt)
    {
        var ergebnis = new List<string>();
        foreach (int platz in gewaehlt)
        {
            if (platz >= 0 && platz < reihen.Count)
            {
                ergebnis.Add(reihen[platz].Schluessel);
            }
        }
        return ergebnis;
    }

    /// <summary>
    /// Series for the coverage request: the demand line adds "WAERMEBEDARF", and surplus counts
    /// only when the data has it.
    /// </summary>
    private IReadOnlyList<string> Reihen()
    {
        var reihen = new List<string>(GewaehlteErzeuger);
        reihen.AddRange(GewaehlteSpeicher);
        if (_bedarfslinie)
        {
            reihen.Add("WAERMEBEDARF");
        }
        if (_ueberschuss && Daten.MitUeberschuss)
        {
            reihen.Add("UEBERSCHUSS");
        }
        return reihen;
    }

    /// <summary>
    /// The remaining Bildauftrag arguments stay fixed here; Wahl uses the same request shape for
    /// the month and supply models.
    /// </summary>
    private Zeichnung.Zeichenmodell? ModellGang =>
        Modell?.Invoke(new Bildauftrag("WAERMEGANG", _sortiert, Bedarfsart, Reihen(), 0, false, ""));

    /// <summary>
    /// A new Bilanzbild is built on each access, with Wahl as the callback that produces its
    /// models.
    /// </summary>
    private Bilanzbild Bildangebot => Bilanzbild.Mit(
        "simerg-waermegang", "WAERMEGANG_MONATE", null, MyResource.Resource.SIM_NAV_WAERMEPRODUKTION_CHART,
        false, null, Groessen, Wahl, default);

    /// <summary>
    /// Coverage is always first, and supply is second only with a supply name, which is why callers
    /// index [1] only under MitBezug.
    /// </summary>
    private IReadOnlyList<Bildgroesse> Groessen
    {
        get
        {
            var liste = new List<Bildgroesse>
            {
                new("DECKUNG", MyResource.Resource.SIMERG_GROESSE_WAERMEBEDARFSDECKUNG, Array.Empty<Bildreihe>(),
                    "stand.bild.waerme_jahresverlauf",
                    Vorlagenfeldstufe.Aehnlich, MyResource.Resource.VF_ORT_WAERMEGANG)
            };
            if (MitBezug)
            {
                liste.Add(new Bildgroesse(
                    "BEZUG", Daten.Bezugsname, Array.Empty<Bildreihe>(), "", Vorlagenfeldstufe.Aehnlich, ""));
            }
            return liste;
        }
    }

    /// <summary>
    /// Year coverage reuses ModellGang. Supply asks for "WAERMEGANG_MONATE" with channel -1,
    /// sorting only in year, and the chosen supply series only in year. Month coverage asks for the
    /// same source unsorted, with the current channel and Reihen.
    /// </summary>
    private Zeichnung.Zeichenmodell? Wahl(Bildwahl w)
    {
        if (w.Jahr && w.Groesse != "BEZUG")
        {
            return ModellGang;
        }
        return Modell?.Invoke(w.Groesse == "BEZUG"
            ? new Bildauftrag(
                "WAERMEGANG_MONATE", w.Jahr && w.Sortiert, -1, w.Jahr ? GewaehlteBezugsreihen : null, 0, w.Jahr, "BEZUG")
            : new Bildauftrag("WAERMEGANG_MONATE", false, Bedarfsart, Reihen(), 0, false, "DECKUNG"));
    }

    /// <summary>
    /// Sorting is passed only in year view, so a stored sort flag has no effect by month.
    /// </summary>
    private Zeichnung.Zeichenmodell? ModellAnsicht =>
        Bildangebot.Wahlmodell(new Bildwahl(Anzeige, _jahr, _jahr && _sortiert, null));

    private void AnsichtSetzen(bool jahr)
    {
        _jahr = jahr;
        Merken();
    }

    /// <summary>Die Posten des Bezugs, ab zwei Posten mit ihrer Summe.</summary>
    private IReadOnlyList<(string Schlüssel, string Bezeichnung)> Bezugsreihenwahl
    {
        get
        {
            var liste = new List<(string, string)>();
            IReadOnlyList<string> posten = Daten.Bezugsposten;
            for (var i = 0; i < posten.Count; i++)
            {
                liste.Add(("POSTEN:" + i, posten[i]));
            }
            if (posten.Count >= 2)
            {
                liste.Add(("SUMME", MyResource.Resource.SIMERG_REIHE_ENERGIEBEZUG_GESAMT));
            }
            return liste;
        }
    }

    /// <summary>
    /// The set holds switched-off keys, so a new post or the sum is shown by default.
    /// </summary>
    public IReadOnlyList<string> GewaehlteBezugsreihen =>
        Bezugsreihenwahl.Select(r => r.Schlüssel).Where(s => !_bezugAus.Contains(s)).ToList();

    private void BezugsreiheSetzen(string schluessel, bool an)
    {
        if (an)
        {
            _bezugAus.Remove(schluessel);
        }
        else
        {
            _bezugAus.Add(schluessel);
        }
        Merken();
    }

    /// <summary>
    /// Each switch captures its own key and reads the live set, so it reflects later toggles.
    /// </summary>
    private IEnumerable<Anzeigeschalter> Bezugsschalter()
    {
        foreach ((string schluessel, string bezeichnung) in Bezugsreihenwahl)
        {
            yield return Umschalter(bezeichnung, () => !_bezugAus.Contains(schluessel), an => BezugsreiheSetzen(schluessel, an));
        }
    }

    /// <summary>
    /// Null when there are no posts, so the chart gets no empty series row. Each row is keyed by
    /// its series key so that toggles keep their switch.
    /// </summary>
    private RenderFragment? Bezugsreihen => Bezugsreihenwahl.Count == 0
        ? null
        : builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-diagramm-reihen");
            builder.AddAttribute(2, "role", "group");
            builder.AddAttribute(3, "aria-label", MyResource.Resource.DIAGRAMM_LBL_REIHEN);
            builder.AddAttribute(4, "data-groesse", "BEZUG");
            builder.OpenElement(5, "span");
            builder.AddAttribute(6, "class", "epos-diagramm-reihen-titel");
            builder.AddContent(7, MyResource.Resource.DIAGRAMM_LBL_REIHEN);
            builder.CloseElement();
            foreach ((string schluessel, string bezeichnung) in Bezugsreihenwahl)
            {
                builder.OpenElement(8, "span");
                builder.AddAttribute(9, "class", "epos-diagramm-reihe");
                builder.AddAttribute(10, "data-reihe", schluessel);
                builder.SetKey(schluessel);
                builder.OpenComponent<Schalter>(11);
                builder.AddComponentParameter(12, "Bezeichnung", bezeichnung);
                builder.AddComponentParameter(13, "Wert", !_bezugAus.Contains(schluessel));
                builder.AddComponentParameter(14, "WertChanged",
                    EventCallback.Factory.Create<bool>(this, w => BezugsreiheSetzen(schluessel, w)));
                builder.CloseComponent();
                builder.CloseElement();
                builder.OpenComponent<Bandschalter>(15);
                builder.AddComponentParameter(16, "Wahl", _baender);
                builder.AddComponentParameter(17, "Linie", bezeichnung);
                builder.AddComponentParameter(18, "Geaendert", EventCallback.Factory.Create(this, BandGeaendert));
                builder.CloseComponent();
            }
            builder.CloseElement();
        };

    private void AnzeigeSetzen(bool bezug)
    {
        _anzeige = bezug ? "BEZUG" : "DECKUNG";
        Merken();
    }

    /// <summary>
    /// Toolbar under the chart. Index 1 of the first switch means year. The sort switch is locked
    /// by month and shows false there, while _sortiert keeps its value.
    /// </summary>
    private RenderFragment Leiste => builder =>
    {
        builder.OpenComponent<Leistenschalter>(0);
        builder.AddComponentParameter(1, "Hinweis", MyResource.Resource.DIAGRAMM_TIP_ANSICHT);
        builder.AddComponentParameter(2, "Merkmal", "data-ansicht");
        builder.AddComponentParameter(3, "ErsterWert", "monat");
        builder.AddComponentParameter(4, "ZweiterWert", "jahr");
        builder.AddComponentParameter(5, "ErsterText", MyResource.Resource.DIAGRAMM_BTN_MONAT);
        builder.AddComponentParameter(6, "ZweiterText", MyResource.Resource.DIAGRAMM_BTN_JAHR);
        builder.AddComponentParameter(7, "Gewaehlt", _jahr ? 1 : 0);
        builder.AddComponentParameter(8, "GewaehltGeaendert",
            EventCallback.Factory.Create<int>(this, i => AnsichtSetzen(i == 1)));
        builder.CloseComponent();

        builder.OpenElement(9, "span");
        builder.AddAttribute(10, "class", "epos-diagramm-sortiert");
        builder.AddAttribute(11, "data-sortiert", _jahr && _sortiert ? "1" : "0");
        builder.AddAttribute(12, "data-gesperrt", _jahr ? null : "1");
        builder.AddAttribute(13, "title", _jahr ? MyResource.Resource.DIAGRAMM_TIP_SORTIERT_JAHR : null);
        builder.OpenComponent<Schalter>(14);
        builder.AddComponentParameter(15, "Bezeichnung", MyResource.Resource.SIM_CHK_SORTIERT);
        builder.AddComponentParameter(16, "Wert", _jahr && _sortiert);
        builder.AddComponentParameter(17, "Aktiv", _jahr);
        builder.AddComponentParameter(18, "Grund", _jahr ? null : MyResource.Resource.DIAGRAMM_GRUND_SORTIERT_MONAT);
        builder.AddComponentParameter(19, "WertChanged", EventCallback.Factory.Create<bool>(this, w =>
        {
            _sortiert = w;
            Merken();
        }));
        builder.CloseComponent();
        builder.CloseElement();

        // The display switch needs Groessen[1], which exists only when there is a supply name.
        if (MitBezug)
        {
            builder.OpenComponent<Leistenschalter>(20);
            builder.AddComponentParameter(21, "Hinweis", MyResource.Resource.DIAGRAMM_TIP_GROESSE);
            builder.AddComponentParameter(22, "Merkmal", "data-groesse");
            builder.AddComponentParameter(23, "ErsterWert", "DECKUNG");
            builder.AddComponentParameter(24, "ZweiterWert", "BEZUG");
            builder.AddComponentParameter(25, "ErsterText", Groessen[0].Name);
            builder.AddComponentParameter(26, "ZweiterText", Groessen[1].Name);
            builder.AddComponentParameter(27, "Gewaehlt", Bezug ? 1 : 0);
            builder.AddComponentParameter(28, "GewaehltGeaendert",
                EventCallback.Factory.Create<int>(this, i => AnzeigeSetzen(i == 1)));
            builder.CloseComponent();
        }
    };

    /// <summary>
    /// Passes the current channel and the chosen keys to the Csv handler; storage is included even
    /// when its list is hidden in month view.
    /// </summary>
    private System.Threading.Tasks.Task CsvGewuenscht() =>
        Csv.InvokeAsync((Bedarfsart, GewaehlteErzeuger, GewaehlteSpeicher));

    /// <summary>
    /// Flat list of the page's settings, each reading live state through its getter. It covers the
    /// channel, view and display, flags, producer and storage positions, supply series and bands.
    /// </summary>
    protected override IReadOnlyList<Anzeigeschalter> Blattschalter()
    {
        var liste = new List<Anzeigeschalter>();
        foreach ((int kanal, string name) in Bedarfsarten)
        {
            liste.Add(Wahloption(MyResource.Resource.SIM_LABEL_BEDARFSART + " " + name,
                () => (_bedarfsart ?? -1) == kanal, () => BedarfsartGesetzt(kanal)));
        }
        liste.Add(Wahloption(MyResource.Resource.DIAGRAMM_BTN_MONAT, () => !_jahr, () => AnsichtSetzen(false)));
        liste.Add(Wahloption(MyResource.Resource.DIAGRAMM_BTN_JAHR, () => _jahr, () => AnsichtSetzen(true)));
        if (MitBezug)
        {
            liste.Add(Wahloption(Groessen[0].Name, () => !Bezug, () => AnzeigeSetzen(false)));
            liste.Add(Wahloption(Groessen[1].Name, () => Bezug, () => AnzeigeSetzen(true)));
        }
        // Unlike the toolbar, this switch shows _sortiert itself, so it can read as on in month
        // view.
        liste.Add(Umschalter(MyResource.Resource.SIM_CHK_SORTIERT, () => _sortiert, w =>
        {
            _sortiert = w;
            Merken();
        }));
        if (Daten.MitUeberschuss)
        {
            liste.Add(Umschalter(MyResource.Resource.SIMERG_GANG_UEBERSCHUSS_SPEICHERLADUNG, () => _ueberschuss,
                w =>
                {
                    _ueberschuss = w;
                    Merken();
                }));
        }
        liste.Add(Umschalter(MyResource.Resource.SIM_CHK_WAERMEBEDARF_EINBLENDEN, () => _bedarfslinie,
            w =>
            {
                _bedarfslinie = w;
                Merken();
            }));
        foreach ((int platz, string text) in Eintraege(Vorhandene(Daten.Erzeuger)))
        {
            // Toggles this position within the available producers and stores the result; the
            // storage loop below does the same for _speicher.
            liste.Add(Umschalter(text, () => _erzeuger.Contains(platz),
                an => { _erzeuger = MitPlatz(_erzeuger, platz, an); Merken(); }));
        }
        foreach ((int platz, string text) in Eintraege(Vorhandene(Daten.Speicher)))
        {
            liste.Add(Umschalter(text, () => _speicher.Contains(platz),
                an => { _speicher = MitPlatz(_speicher, platz, an); Merken(); }));
        }
        liste.AddRange(Bezugsschalter());
        liste.AddRange(Bandumschalter(_baender));
        return liste;
    }
}
