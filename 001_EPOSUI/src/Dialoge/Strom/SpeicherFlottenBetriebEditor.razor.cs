/*
 * Edits the operating options of a storage-fleet run in a component whose markup is built by hand
 * in BuildRenderTree. It offers select fields for operating target, distribution and generator
 * priority, a peak mode and kW target shown only for the peak-related targets, and two switches
 * for grid charging and battery export. OnParametersSet takes a private working copy of the
 * incoming Wert. Each setter changes that copy and then calls Melden, which hands a further copy
 * to WertChanged. Planner availability, taken from PlanerVerfuegbar or else the static
 * FlottenPlanerLage, decides which targets are locked and which banner appears.
 */
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Strom;

/// <summary>
/// Betrieb des Speicher-Flottenlaufs: Betriebsziel, Verteilung, Erzeuger-Priorität,
/// Peakmodus mit Zielleistung, Netzladung und Batterieexport. Planende Ziele sind gesperrt,
/// solange der Planer nicht zur Verfügung steht. Jede Änderung geht als eigene Kopie über
/// <see cref="WertChanged"/> nach oben.
/// </summary>
public class SpeicherFlottenBetriebEditor : ComponentBase
{
    /// <summary>Zugrunde liegende Daten; Änderungen werden als eigene Kopie zurückgemeldet.</summary>
    [Parameter] public SpeicherEngine.FlottenSimulationOptionen Wert { get; set; } = new SpeicherEngine.FlottenSimulationOptionen();
    /// <summary>Meldet die bearbeitete Kopie – einmal je Feldänderung.</summary>
    [Parameter] public EventCallback<SpeicherEngine.FlottenSimulationOptionen> WertChanged { get; set; }
    /// <summary>Ob der Editor Eingaben annimmt.</summary>
    [Parameter] public bool Aktiv { get; set; } = true;

    /// <summary>Ob die Verteilungsauswahl angezeigt wird. Sie ist nur bei mehreren Speichern
    /// sinnvoll, entfällt also in der Einzelspeicher-Fahrt.</summary>
    [Parameter] public bool VerteilungZeigen { get; set; } = true;

    /// <summary>Ob der Planer zur Verfügung steht. Ohne ihn lassen sich keine planenden Ziele
    /// wählen; <c>null</c> übernimmt die Lage aus <see cref="WindowsFormsApplication1.FlottenPlanerLage"/>.</summary>
    [Parameter] public bool? PlanerVerfuegbar { get; set; }

    /// <summary>Fassung des extern bereitgestellten Parameterstands. Der Editor kopiert nur
    /// dann erneut, wenn Objekt oder Fassung wechseln – damit übersteht eine lokale Auswahl
    /// den Rückfluss der angewendeten Aufbereitung, ohne still verloren zu gehen.</summary>
    [Parameter] public int Fassung { get; set; }

    /// <summary>
    /// Last Wert object seen. It is compared by reference, not by content, to decide whether the
    /// incoming value must be copied again.
    /// </summary>
    private SpeicherEngine.FlottenSimulationOptionen _eingangReferenz;
    /// <summary>
    /// Fassung read together with _eingangReferenz, so a parent can force a fresh copy of the very
    /// same object by raising this number.
    /// </summary>
    private int _gelesenFassung;
    /// <summary>
    /// Working copy that every field renders from and every setter writes to. It is never the
    /// parent's object, so edits here reach Wert only through the copy the parent receives from
    /// WertChanged.
    /// </summary>
    private SpeicherEngine.FlottenSimulationOptionen _wert = new SpeicherEngine.FlottenSimulationOptionen();

    /// <summary>
    /// Sequence numbers are fixed per source position so Blazor's diff can match elements between
    /// renders. Gaps such as 6 or 35 are harmless, but each call site, including those inside
    /// conditional branches, keeps its own number.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The section is labelled by the heading through aria-labelledby, so the id given to the
        // h3 below must stay equal to this value.
        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", "epos-flotte-abschnitt epos-flotte-betrieb");
        builder.AddAttribute(2, "aria-labelledby", "flotte-betrieb-titel");
        builder.OpenElement(3, "h3");
        builder.AddAttribute(4, "id", "flotte-betrieb-titel");
        builder.AddContent(5, Resource.FLOTTE_BETRIEB_TITEL);
        builder.CloseElement();

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "epos-flotte-feldraster epos-flotte-feldraster--kompakt");

        builder.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(9);
        builder.AddComponentParameter(10, "Bezeichnung", Resource.FLOTTE_BETRIEB_LBL_ZIEL);
        builder.AddComponentParameter(11, "Eintraege", Betriebsziele);
        builder.AddComponentParameter(12, "Auswahl", (int?)(int)_wert.Betriebsziel);
        builder.AddComponentParameter(13, "Aktiv", Aktiv);
        // Locked entries are passed down to the field, and BetriebszielSetzen repeats the check,
        // so a locked target that is still reported is dropped there.
        builder.AddComponentParameter(14, "GesperrteEintraege", GesperrteZiele);
        // An empty string means no locking hint is shown while the planner is available.
        builder.AddComponentParameter(15, "GesperrtHinweis", PlanerFehlt ? Resource.FLOTTE_PLANER_ZIEL_GESPERRT : "");
        builder.AddComponentParameter(16, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BetriebszielSetzen));
        builder.CloseComponent();

        // Only the picker is hidden; _wert.Verteilung is kept and still copied on every report.
        if (VerteilungZeigen)
        {
            builder.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(17);
            builder.AddComponentParameter(18, "Bezeichnung", Resource.FLOTTE_BETRIEB_LBL_VERTEILUNG);
            builder.AddComponentParameter(19, "Eintraege", Verteilungen);
            builder.AddComponentParameter(20, "Auswahl", (int?)(int)_wert.Verteilung);
            builder.AddComponentParameter(21, "Aktiv", Aktiv);
            builder.AddComponentParameter(22, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, VerteilungSetzen));
            builder.CloseComponent();
        }

        builder.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(23);
        builder.AddComponentParameter(24, "Bezeichnung", Resource.FLOTTE_BETRIEB_LBL_PRIORITAET);
        builder.AddComponentParameter(25, "Eintraege", ErzeugerPrioritaeten);
        builder.AddComponentParameter(26, "Auswahl", (int?)(int)_wert.ErzeugerPrioritaet);
        builder.AddComponentParameter(27, "Aktiv", Aktiv);
        builder.AddComponentParameter(28, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, ErzeugerPrioritaetSetzen));
        builder.CloseComponent();

        // Peak mode and peak target appear only for Peakshaving and MultiUse. Switching to another
        // target hides them but leaves their values in _wert, so they come back unchanged when
        // switching back.
        if (HatPeakZiel)
        {
            builder.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(29);
            builder.AddComponentParameter(30, "Bezeichnung", Resource.FLOTTE_BETRIEB_LBL_PEAKMODUS);
            builder.AddComponentParameter(31, "Eintraege", Peakmodi);
            // The boolean is mapped onto the Peakmodi entries: true selects entry 1 (adaptive),
            // false selects entry 0 (fixed).
            builder.AddComponentParameter(32, "Auswahl", (int?)(_wert.PeakZielAdaptiv ? 1 : 0));
            builder.AddComponentParameter(33, "Aktiv", Aktiv);
            builder.AddComponentParameter(34, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, PeakModusSetzen));
            builder.CloseComponent();

            builder.OpenComponent<EPOS.UI.Standards.Zahlenfeld>(36);
            builder.AddComponentParameter(37, "Bezeichnung", PeakZielBezeichnung);
            builder.AddComponentParameter(38, "Einheit", "kW");
            builder.AddComponentParameter(39, "Wert", _wert.WirtschaftlicherPeakZielwertKw);
            // The number field is given a lower bound of 0 kW; PeakZielSetzen itself stores
            // whatever arrives, including null.
            builder.AddComponentParameter(40, "Min", (double?)0d);
            builder.AddComponentParameter(41, "Aktiv", Aktiv);
            builder.AddComponentParameter(42, "WertChanged", EventCallback.Factory.Create<double?>(this, PeakZielSetzen));
            builder.CloseComponent();
        }

        builder.OpenComponent<EPOS.UI.Standards.Schalter>(43);
        builder.AddComponentParameter(44, "Bezeichnung", Resource.FLOTTE_BETRIEB_CHK_NETZLADUNG);
        builder.AddComponentParameter(45, "Wert", _wert.NetzladungErlaubt);
        builder.AddComponentParameter(46, "Aktiv", Aktiv);
        builder.AddComponentParameter(47, "WertChanged", EventCallback.Factory.Create<bool>(this, NetzladungSetzen));
        builder.CloseComponent();

        builder.OpenComponent<EPOS.UI.Standards.Schalter>(49);
        builder.AddComponentParameter(50, "Bezeichnung", Resource.FLOTTE_BETRIEB_CHK_EXPORT);
        builder.AddComponentParameter(51, "Wert", _wert.BatterieexportErlaubt);
        builder.AddComponentParameter(52, "Aktiv", Aktiv);
        builder.AddComponentParameter(53, "WertChanged", EventCallback.Factory.Create<bool>(this, BatterieexportSetzen));
        builder.CloseComponent();

        // Closes the field grid, so the banners and hint paragraphs below sit outside it but
        // inside the section.
        builder.CloseElement();

        // BetriebszielSetzen rejects planning targets while the planner is missing. Such a target
        // can therefore only be in _wert through the incoming Wert, or through the planner
        // becoming unavailable after it was chosen. The warning names it via Zielname.
        if (PlanerFehlt && WindowsFormsApplication1.FlottenPlanerLage.IstPlanend(_wert.Betriebsziel))
        {
            builder.OpenComponent<EPOS.UI.Bausteine.Warnbanner>(54);
            builder.AddComponentParameter(55, "Stufe", EPOS.UI.Bausteine.WarnStufe.Warnung);
            builder.AddComponentParameter(56, "Text", string.Format(CultureInfo.CurrentCulture, Resource.FLOTTE_PLANER_PROFIL, Zielname(_wert.Betriebsziel)));
            builder.CloseComponent();
        }
        else if (PlanerFehlt)
        {
            builder.OpenComponent<EPOS.UI.Bausteine.Warnbanner>(57);
            builder.AddComponentParameter(58, "Stufe", EPOS.UI.Bausteine.WarnStufe.Hinweis);
            builder.AddComponentParameter(59, "Text", Resource.FLOTTE_PLANER_FEHLT);
            builder.CloseComponent();
        }

        // Replaces the hidden distribution picker with a line explaining why it is absent.
        if (!VerteilungZeigen)
        {
            builder.OpenElement(60, "p");
            builder.AddAttribute(61, "class", "epos-flotte-hinweis");
            builder.AddContent(62, Resource.FLOTTE_BETRIEB_VERTEILUNG_EINE);
            builder.CloseElement();
        }

        if (HatPeakZiel)
        {
            builder.OpenElement(63, "p");
            builder.AddAttribute(64, "class", "epos-flotte-hinweis");
            builder.AddContent(65, PeakModusHinweis);
            builder.CloseElement();
        }

        // The target explanation is shown for every target; ZielHinweis falls back to the reactive
        // text for PvGreedy and any unlisted value.
        builder.OpenElement(66, "p");
        builder.AddAttribute(67, "class", "epos-flotte-hinweis");
        builder.AddContent(68, ZielHinweis);
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Copying only when the object or Fassung changes means a re-render of the parent with the old
    /// Wert does not wipe a local choice. Example: the parent renders with object A and Fassung 3,
    /// and the user changes the target, so Melden sends copy B. If the parent keeps passing A with
    /// Fassung 3, this check returns early and the local target stays. Passing B, or A with Fassung
    /// 4, copies again.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (ReferenceEquals(_eingangReferenz, Wert) && _gelesenFassung == Fassung)
            return;

        _eingangReferenz = Wert;
        _gelesenFassung = Fassung;
        // A null Wert yields a default-constructed options object, so _wert is never null
        // afterwards. _eingangReferenz then holds null, so a further null Wert with the same
        // Fassung returns early above.
        _wert = Kopie(Wert ?? new SpeicherEngine.FlottenSimulationOptionen());
    }

    /// <summary>Ob der Planer nicht zur Verfügung steht: die explizit gemeldete Lage, sonst
    /// die von <see cref="WindowsFormsApplication1.FlottenPlanerLage"/>.</summary>
    private bool PlanerFehlt => !(PlanerVerfuegbar ?? WindowsFormsApplication1.FlottenPlanerLage.Verfuegbar);

    /// <summary>Gesperrte Ziele angesichts der <see cref="PlanerFehlt">Lage</see>: ohne Planer die
    /// drei vorausschauenden, sonst keine.</summary>
    private System.Collections.Generic.IReadOnlyCollection<int> GesperrteZiele =>
        PlanerFehlt ? PlanendeIds : System.Array.Empty<int>();

    /// <summary>Anzeigetext eines Ziels.</summary>
    private static string Zielname(SpeicherEngine.FlottenBetriebsziel ziel) =>
        Betriebsziele.FirstOrDefault(x => x.Wert == (int)ziel).Text ?? ziel.ToString();

    /// <summary>
    /// A null selection reports the unchanged copy instead of clearing the target.
    /// </summary>
    private async System.Threading.Tasks.Task BetriebszielSetzen(int? wert)
    {
        if (wert == null)
        {
            await Melden();
            return;
        }

        var ziel = (SpeicherEngine.FlottenBetriebsziel)wert.Value;
        // A rejected planning target returns without calling Melden: the parent hears nothing and
        // _wert keeps its previous target.
        if (PlanerFehlt && WindowsFormsApplication1.FlottenPlanerLage.IstPlanend(ziel))
            return;

        _wert.Betriebsziel = ziel;
        await Melden();
    }

    /// <summary>
    /// Null keeps the previous distribution but still reports a copy.
    /// </summary>
    private async System.Threading.Tasks.Task VerteilungSetzen(int? wert)
    {
        if (wert != null)
            _wert.Verteilung = (SpeicherEngine.FlottenVerteilung)wert.Value;
        await Melden();
    }

    private async System.Threading.Tasks.Task ErzeugerPrioritaetSetzen(int? wert)
    {
        if (wert != null)
            _wert.ErzeugerPrioritaet = (SpeicherEngine.FlottenErzeugerPrioritaet)wert.Value;
        await Melden();
    }

    /// <summary>
    /// Unlike the select setters, null is stored as it is, so emptying the number field clears the
    /// peak target.
    /// </summary>
    private async System.Threading.Tasks.Task PeakZielSetzen(double? wert)
    {
        _wert.WirtschaftlicherPeakZielwertKw = wert;
        await Melden();
    }

    /// <summary>
    /// Only 1 means adaptive; 0 or any other integer sets fixed mode.
    /// </summary>
    private async System.Threading.Tasks.Task PeakModusSetzen(int? wert)
    {
        if (wert != null)
            _wert.PeakZielAdaptiv = wert.Value == 1;
        await Melden();
    }

    /// <summary>
    /// Switches deliver a plain bool, so there is no null case here or in BatterieexportSetzen.
    /// </summary>
    private async System.Threading.Tasks.Task NetzladungSetzen(bool wert)
    {
        _wert.NetzladungErlaubt = wert;
        await Melden();
    }

    private async System.Threading.Tasks.Task BatterieexportSetzen(bool wert)
    {
        _wert.BatterieexportErlaubt = wert;
        await Melden();
    }

    /// <summary>
    /// Every report hands over a new object from Kopie, so the parent may keep or change it without
    /// reaching into _wert. The list of end-energy targets is duplicated, and all other members are
    /// assigned as they are.
    /// </summary>
    private System.Threading.Tasks.Task Melden() => WertChanged.InvokeAsync(Kopie(_wert));

    /// <summary>Flache Kopie; die Liste der Endenergieziele wird mitkopiert.</summary>
    private static SpeicherEngine.FlottenSimulationOptionen Kopie(SpeicherEngine.FlottenSimulationOptionen q) =>
        new SpeicherEngine.FlottenSimulationOptionen
        {
            Betriebsziel = q.Betriebsziel,
            Verteilung = q.Verteilung,
            NetzbezugGrenzeKw = q.NetzbezugGrenzeKw,
            NetzeinspeisungGrenzeKw = q.NetzeinspeisungGrenzeKw,
            NetzladungErlaubt = q.NetzladungErlaubt,
            BatterieexportErlaubt = q.BatterieexportErlaubt,
            WirtschaftlicherPeakZielwertKw = q.WirtschaftlicherPeakZielwertKw,
            PeakZielAdaptiv = q.PeakZielAdaptiv,
            ArbitrageLadepreisSchwelle = q.ArbitrageLadepreisSchwelle,
            ArbitrageEntladepreisSchwelle = q.ArbitrageEntladepreisSchwelle,
            PrognoseArt = q.PrognoseArt,
            ErzeugerPrioritaet = q.ErzeugerPrioritaet,
            PlanungshorizontIntervalle = q.PlanungshorizontIntervalle,
            NeuplanungAlleIntervalle = q.NeuplanungAlleIntervalle,
            Endbedingung = q.Endbedingung,
            EndenergieZielKWh = new System.Collections.Generic.List<double>(q.EndenergieZielKWh ?? new System.Collections.Generic.List<double>()),
            EnergieAusgleichEuroProKWh = q.EnergieAusgleichEuroProKWh,
            PrognoseFallbackErlaubt = q.PrognoseFallbackErlaubt
        };

    /// <summary>Wertelisten je Auswahl.</summary>
    public static System.Collections.Generic.IReadOnlyList<(int Wert, string Text)> Betriebsziele =>
    new[]
    {
        ((int)SpeicherEngine.FlottenBetriebsziel.PvGreedy, Resource.FLOTTE_ZIEL_PVGREEDY),
        ((int)SpeicherEngine.FlottenBetriebsziel.Peakshaving, Resource.FLOTTE_ZIEL_PEAKSHAVING),
        ((int)SpeicherEngine.FlottenBetriebsziel.PvPlanung, Resource.FLOTTE_ZIEL_PVPLANUNG),
        ((int)SpeicherEngine.FlottenBetriebsziel.Arbitrage, Resource.FLOTTE_ZIEL_ARBITRAGE),
        ((int)SpeicherEngine.FlottenBetriebsziel.MultiUse, Resource.FLOTTE_ZIEL_MULTIUSE)
    };

    /// <summary>
    /// Like Betriebsziele, this is an expression-bodied property. It builds a new array with
    /// freshly read resource texts on every access, so the select field gets a new list object on
    /// each render.
    /// </summary>
    public static System.Collections.Generic.IReadOnlyList<(int Wert, string Text)> Verteilungen =>
    new[]
    {
        ((int)SpeicherEngine.FlottenVerteilung.Kapazitaet, Resource.FLOTTE_VERT_KAPAZITAET),
        ((int)SpeicherEngine.FlottenVerteilung.Kaskade, Resource.FLOTTE_VERT_KASKADE),
        ((int)SpeicherEngine.FlottenVerteilung.Grenzkosten, Resource.FLOTTE_VERT_GRENZKOSTEN)
    };

    /// <summary>
    /// Enum values go out as ints here, and ErzeugerPrioritaetSetzen casts the selected int
    /// straight back to the enum.
    /// </summary>
    public static System.Collections.Generic.IReadOnlyList<(int Wert, string Text)> ErzeugerPrioritaeten =>
    new[]
    {
        ((int)SpeicherEngine.FlottenErzeugerPrioritaet.PvVorBhkw, Resource.FLOTTE_PRIO_PV_VOR_BHKW),
        ((int)SpeicherEngine.FlottenErzeugerPrioritaet.BhkwVorPv, Resource.FLOTTE_PRIO_BHKW_VOR_PV)
    };

    /// <summary>
    /// No enum stands behind these entries: 0 and 1 are the encoding written in BuildRenderTree and
    /// read in PeakModusSetzen, so all three places must change together.
    /// </summary>
    private static System.Collections.Generic.IReadOnlyList<(int Wert, string Text)> Peakmodi =>
    new[]
    {
        (0, Resource.FLOTTE_PEAKMODUS_FEST),
        (1, Resource.FLOTTE_PEAKMODUS_ADAPTIV)
    };

    /// <summary>Ob der gewählte Betrieb überhaupt eine Peaklast-Zielleistung anbietet.</summary>
    private bool HatPeakZiel =>
        _wert.Betriebsziel is SpeicherEngine.FlottenBetriebsziel.Peakshaving
            or SpeicherEngine.FlottenBetriebsziel.MultiUse;

    /// <summary>Beschriftung der Peaklast-Zielleistung – ein fester Wert heißt Zielwert,
    /// ein mitlernender Startwert.</summary>
    public string PeakZielBezeichnung => _wert.PeakZielAdaptiv
        ? Resource.FLOTTE_BETRIEB_LBL_PEAKSTART
        : Resource.FLOTTE_BETRIEB_LBL_PEAKZIEL;

    /// <summary>Erklärung zum gewählten Peakmodus.</summary>
    public string PeakModusHinweis => _wert.PeakZielAdaptiv
        ? Resource.FLOTTE_PEAK_RATSCHE_JA
        : Resource.FLOTTE_PEAK_RATSCHE_NEIN;

    /// <summary>Eine Zeile Erklärung zum gewählten Betrieb.</summary>
    private string ZielHinweis => _wert.Betriebsziel switch
    {
        SpeicherEngine.FlottenBetriebsziel.Peakshaving => Resource.FLOTTE_BETRIEB_HINWEIS_PEAK,
        SpeicherEngine.FlottenBetriebsziel.PvPlanung => Resource.FLOTTE_BETRIEB_HINWEIS_PVPLANUNG,
        SpeicherEngine.FlottenBetriebsziel.Arbitrage => Resource.FLOTTE_BETRIEB_HINWEIS_ARBITRAGE,
        SpeicherEngine.FlottenBetriebsziel.MultiUse => Resource.FLOTTE_BETRIEB_HINWEIS_MULTIUSE,
        _ => Resource.FLOTTE_BETRIEB_HINWEIS_REAKTIV
    };

    /// <summary>Die Ziele, die den Planer benötigen.</summary>
    private static readonly int[] PlanendeIds = { 2, 3, 4 }; // PvPlanung, Arbitrage, MultiUse
}
