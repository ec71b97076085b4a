/*
 * Renders the zone tab of the building dialog as a hand-built render tree. It shows a header with
 * a counter and host buttons, an optional rule row, and a zone table with nested room rows and a
 * toolbar. Below that are collapsible groups for building figures, model parameters and air flows
 * between zones. Field edits run through Setze, which applies the change to the
 * GebaeudeArbeitsstand, raises Geaendert and then recomputes the findings, which are re-reported
 * only when they change. Structural gestures are checked against the lock parameters and then
 * handed to host callbacks, while zone and room data come from a Zonenebenenzustand that is
 * rebound on every parameter set.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Import;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using WindowsFormsApplication1;
namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
/// <summary>
/// Der Zonenreiter des Gebäudedialogs — Zonentabelle, Werkzeugleiste, Gebäudekennwerte,
/// Modellparameter und Luftströme. <b>Rechnet nichts</b>: jede Änderung läuft über den
/// <see cref="GebaeudeArbeitsstand"/>, danach werden die Befunde neu bestimmt.</summary>
public class HuelleZonen : ComponentBase
{
    /// <summary>
    /// When null, BuildRenderTree draws only the header and rule row, and BefundeMelden sets the
    /// findings to an empty array instead of computing them.
    /// </summary>
    [Parameter] public GebaeudeArbeitsstand? Stand { get; set; }
    /// <summary>
    /// Every text bundle starts as a fresh instance, so a host that sets none still renders without
    /// null references; BefundTexte later packs five of these bundles together for the findings.
    /// </summary>
    [Parameter] public ZonenebeneTexte Texte { get; set; } = new();
    [Parameter] public GebaeudeHuelleTexte HuelleTexte { get; set; } = new();
    [Parameter] public GebaeudeStammblattTexte Beschriftungen { get; set; } = new();
    [Parameter] public GeometrieAnlageTexte GeoTexte { get; set; } = new();
    [Parameter] public GebaeudePrueftexte Prueftexte { get; set; } = new();
    [Parameter] public GebaeudeZonenTexte ZonenTexte { get; set; } = new();
    [Parameter] public ZonenDialogTexte ZonendialogTexte { get; set; } = new();
    [Parameter] public LuftaustauschTexte LuftTexte { get; set; } = new();

    /// <summary>Die Wurzel, in der ein Sprung zum Feld den Anker sucht.</summary>
    [Parameter] public string Sprungwurzel { get; set; } = ".epos-gebg-huelle";

    /// <summary>
    /// Used only after a render, to load the scroll script that brings the anchor stored by ZumFeld
    /// into view.
    /// </summary>
    [Inject] private IJSRuntime Js { get; set; } = default!;

    /// <summary>Öffnet ein Sammelblatt beim Host.
    /// "r" = Räume · "a" = Profile.</summary>
    [Parameter] public EventCallback<string> SammelblattOeffnen { get; set; }

    /// <summary>
    /// Only tested for null: a non-null value, together with a SammelblattOeffnen receiver, shows
    /// the gather button for profiles.
    /// </summary>
    [Parameter] public KonditionierungWeg? Konditionierung { get; set; }

    /// <summary>
    /// Handed unchanged to E.Binden on every parameter set; this file never calls it itself.
    /// </summary>
    [Parameter] public Func<IReadOnlyDictionary<int, ZonenRaumsumme.Raumsumme>>? Raumsummen { get; set; }

    /// <summary>
    /// Like Raumsummen, only passed on to E.Binden.
    /// </summary>
    [Parameter] public Func<string, string?>? Vorgabeprofil { get; set; }

    /// <summary>Statt der eigenen Ebene: ein Zustand, den der Host hält.</summary>
    [Parameter] public Zonenebenenzustand? Ebene { get; set; }

    /// <summary>
    /// The selection belongs to the host: the component never assigns it, it only asks for a new
    /// one through WahlChanged, and a changed ZonenId resets the lock message and zone errors in
    /// OnParametersSetAsync.
    /// </summary>
    [Parameter] public Zonenebenenwahl? Wahl { get; set; }
    [Parameter] public EventCallback<Zonenebenenwahl> WahlChanged { get; set; }
    /// <summary>
    /// When true, TabellenZonen skips every zone for which Lueckenart returns null, so only zones
    /// with a gap are listed.
    /// </summary>
    [Parameter] public bool NurFehlende { get; set; }
    /// <summary>
    /// Needed for the rooms gather button and for Umhaengen; without a receiver Umhaengen shows
    /// Texte.SperreUmh instead of moving the room.
    /// </summary>
    [Parameter] public EventCallback<(string, int)> RaumZuordnen { get; set; }
    /// <summary>
    /// Its presence alone shows the new-zone button; NeueZoneSperre only marks that button as
    /// locked.
    /// </summary>
    [Parameter] public EventCallback ZoneNeu { get; set; }
    /// <summary>
    /// A non-null reason keeps the new-zone button clickable but marked aria-disabled, and
    /// BeiNeueZone then shows the reason instead of raising ZoneNeu; it also blocks duplication
    /// when StrukturSperre is null.
    /// </summary>
    [Parameter] public string? NeueZoneSperre { get; set; }
    /// <summary>
    /// Null hides the whole rule row; otherwise it is shown as text or, with a list and a receiver,
    /// preselects the option whose text equals it.
    /// </summary>
    [Parameter] public string? Zonenregel { get; set; }
    [Parameter] public IReadOnlyList<(int, string)>? Zonenregeln { get; set; }
    /// <summary>
    /// Receives the numeric id parsed from the selected option value in BeiRegel.
    /// </summary>
    [Parameter] public EventCallback<int> ZonenregelGewaehlt { get; set; }
    [Parameter] public EventCallback RestNachRegel { get; set; }
    /// <summary>
    /// Raised after a render, and only when the signature of the gap list differs from the last
    /// reported one.
    /// </summary>
    [Parameter] public EventCallback<IReadOnlyList<Luecke>> LueckenGeaendert { get; set; }
    /// <summary>
    /// Raised after every field edit and before the findings are recomputed, so the host sees the
    /// change first.
    /// </summary>
    [Parameter] public EventCallback Geaendert { get; set; }
    /// <summary>
    /// Switches on the derivation lines, the building figure fields, the error rows under the table
    /// and the air flow group.
    /// </summary>
    [Parameter] public bool MitWeiterenFeldern { get; set; }
    /// <summary>
    /// The presence of these four receivers decides which toolbar buttons appear; any one of them
    /// is enough to show the toolbar.
    /// </summary>
    [Parameter] public EventCallback<int> ZoneDuplizieren { get; set; }
    [Parameter] public EventCallback<int> ZoneEntfernen { get; set; }
    [Parameter] public EventCallback<(int, int)> ZoneVerschieben { get; set; }
    [Parameter] public EventCallback ZonenUebernehmen { get; set; }
    /// <summary>
    /// Blocks only the adopt button; when null, adopting is still refused once at least one zone
    /// exists.
    /// </summary>
    [Parameter] public string? UebernahmeSperre { get; set; }
    /// <summary>
    /// Blocks only removing a zone.
    /// </summary>
    [Parameter] public string? ZonenSperre { get; set; }
    /// <summary>
    /// A non-null value replaces the air flow editor with this text and is passed as a flag to
    /// Zonenebenebefunde.Bestimmen.
    /// </summary>
    [Parameter] public string? LuftstromSperre { get; set; }
    /// <summary>
    /// Blocks duplicating and moving; for duplication it is checked before NeueZoneSperre.
    /// </summary>
    [Parameter] public string? StrukturSperre { get; set; }
    /// <summary>
    /// Its button is shown only when at least one zone exists.
    /// </summary>
    [Parameter] public EventCallback<GebaeudeBereichssprung> Springen { get; set; }
    /// <summary>
    /// Read once, on the first parameter set; later values are ignored because _gebaeudeGestellt
    /// stays true.
    /// </summary>
    [Parameter] public bool GebaeudeOffen { get; set; }

    /// <summary>
    /// The host's Ebene wins whenever it is set; otherwise a private state is created on first
    /// access and kept for the component's lifetime, so a host that drops its Ebene falls back to
    /// that same private instance.
    /// </summary>
    public Zonenebenenzustand E => Ebene ?? (_eigene ??= new Zonenebenenzustand());

    private Zonenebenenzustand? _eigene;
    /// <summary>
    /// The zone id seen at the last parameter set; it starts null, so a first Wahl with a zone also
    /// runs the reset.
    /// </summary>
    private int? _letzteZone;
    private bool _gebaeudeOffen;
    /// <summary>
    /// Guards the one-time copy of GebaeudeOffen into _gebaeudeOffen.
    /// </summary>
    private bool _gebaeudeGestellt;
    /// <summary>
    /// The model group starts closed and the air flow group open; ZumFeld forces the matching group
    /// open when it jumps to a field there.
    /// </summary>
    private bool _modellOffen;
    private bool _luftOffen = true;
    /// <summary>
    /// Shown under the table; cleared by a change of the selected zone, by any gesture that passes
    /// through Frei, by a successful BeiNeueZone and by Umhaengen.
    /// </summary>
    private string? _sperrmeldung;

    /// <summary>
    /// Lets the host read whether the model group is currently open.
    /// </summary>
    public bool ModellOffen => _modellOffen;

    /// <summary>
    /// Runs on every parameter set: binds the state first, hands it the two callbacks, resets
    /// zone-bound messages and then recomputes the findings.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        if (!_gebaeudeGestellt)
        {
            // The flag is set before the copy, so a later GebaeudeOffen value can never reopen or
            // close the group.
            _gebaeudeGestellt = true;
            _gebaeudeOffen = GebaeudeOffen;
        }
        // Rebinding on every parameter set keeps E in step with a host that swaps Stand, Ansicht
        // or the two lookup functions.
        E.Binden(Stand, Ansicht, Raumsummen, Vorgabeprofil);
        // Nach ``Binden``, weil der Zustand erst hier den Arbeitsstand bekommt.
        E.ZumFeld = ZumFeld;
        E.ZonenfehlerMelden = ZonenfehlerMelden;
        // Wechselt die gewählte Zone, vergisst die Karte Sperrmeldung und Zonenfehler.
        if (Wahl?.ZonenId != _letzteZone)
        {
            _letzteZone = Wahl?.ZonenId;
            _sperrmeldung = null;
            ZonenfehlerVerwerfen();
        }
        // Recomputing here means host-side changes to Stand also refresh the findings; the message
        // event is still suppressed when nothing changed.
        await BefundeMelden();
    }

    public const string BLATT_R = "r", BLATT_A = "a";
    /// <summary>
    /// Builds a new bundle on each access from the current text parameters; BefundeMelden and
    /// ZumFeld both read it.
    /// </summary>
    private Zonenebenebefunde.Texte BefundTexte => new(HuelleTexte, Prueftexte, ZonendialogTexte, LuftTexte, GeoTexte);

    [Parameter] public EventCallback<IReadOnlyList<GebaeudeMeldung>> MeldungenGeaendert { get; set; }
    /// <summary>
    /// Exposes the findings of the last computation to the host.
    /// </summary>
    public IReadOnlyList<AnlageFeldbefund> Befunde => _befunde;

    /// <summary>
    /// Starts as an empty array rather than null, so Count, Any and Where work before the first
    /// computation.
    /// </summary>
    private IReadOnlyList<AnlageFeldbefund> _befunde = Array.Empty<AnlageFeldbefund>();
    /// <summary>
    /// The same set instance goes to both Bestimmen and Meldungen, so anything one of them records
    /// in it the other sees; ordinal comparison keeps anchor keys case-sensitive.
    /// </summary>
    private readonly HashSet<string> _ausPruefung = new(StringComparer.Ordinal);
    /// <summary>
    /// Holds only the field names reported through ZonenfehlerMelden with Gesetzt true, so
    /// ZonenfehlerVerwerfen clears exactly those errors.
    /// </summary>
    private readonly HashSet<string> _zonenFehlerfelder = new(StringComparer.Ordinal);
    /// <summary>
    /// Null until the first report, so the first computation always raises MeldungenGeaendert, even
    /// with an empty list.
    /// </summary>
    private IReadOnlyList<GebaeudeMeldung>? _meldungenGemeldet;
    /// <summary>
    /// Set by ZumFeld and consumed once by the next OnAfterRenderAsync.
    /// </summary>
    private string? _ankerZiel;

    // ------------------------------ Aufbau ------------------------------------

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        // The section carries the check anchor used to find the zone tab; each helper below runs
        // in its own region, so its sequence numbers can restart at 0 without clashing with these.
        b.OpenElement(0, "section");
        b.AddAttribute(1, "class", "epos-gbb-zne");
        b.AddAttribute(2, "data-pruefanker", "huelle.zonen");
        b.AddAttribute(3, "aria-label", Texte.Titel);
        // The style block exists only while there are findings; Fehlerregeln builds its rules from
        // those findings, scoped to the section's class.
        if (_befunde.Count > 0)
        {
            b.OpenElement(4, "style");
            b.AddContent(5, Zonenebenebefunde.Fehlerregeln(_befunde, ".epos-gbb-zne"));
            b.CloseElement();
        }
        b.OpenElement(6, "div");
        b.AddAttribute(7, "class", "epos-gbb-zne-karte");
        b.OpenRegion(8);
        Kopfleiste(b);
        b.CloseRegion();
        b.OpenRegion(9);
        Regelzeile(b);
        b.CloseRegion();
        // Without a working state the table and the collapsible groups are left out, leaving just
        // header and rule row.
        if (Stand is not null)
        {
            b.OpenRegion(10);
            Zonentabelle(b, Stand);
            b.CloseRegion();
        }
        b.CloseElement();
        if (Stand is not null)
        {
            b.OpenRegion(11);
            Klappen(b, Stand);
            b.CloseRegion();
        }
        b.CloseElement();
    }

    /// <summary>
    /// Builds the header line: title, optional counter, and up to three host buttons, each shown
    /// only when its receivers or data are present.
    /// </summary>
    private void Kopfleiste(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-gbb-zne-kopf");
        b.OpenElement(2, "h3");
        b.AddAttribute(3, "class", "epos-gbb-zne-titel");
        b.AddContent(4, Texte.Titel);
        b.CloseElement();
        // The counter needs Stand and can be hidden by OhneZaehler; its text doubles as tooltip.
        if (Stand is not null && !OhneZaehler)
        {
            var zaehler = Zaehler();
            b.OpenElement(5, "span");
            b.AddAttribute(6, "class", "epos-gbb-zne-zaehler");
            b.AddAttribute(7, "title", zaehler);
            b.AddContent(8, zaehler);
            b.CloseElement();
        }
        b.AddMarkupContent(9, "<span class=\"epos-gbb-zne-fueller\"></span>");
        if (ZoneNeu.HasDelegate)
        {
            b.OpenElement(10, "button");
            b.AddAttribute(11, "type", "button");
            b.AddAttribute(12, "class", "epos-knopf epos-gbb-zne-neu");
            // Blazor omits an attribute whose value is null, so aria-disabled and the title appear
            // only while a lock reason is set; the button itself stays clickable.
            b.AddAttribute(13, "aria-disabled", NeueZoneSperre is null ? null : "true");
            b.AddAttribute(14, "title", NeueZoneSperre);
            b.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiNeueZone));
            b.AddContent(16, Texte.ZoneNeu);
            b.CloseElement();
        }
        // Gathering rooms needs both the sheet receiver and the room assignment receiver, plus a
        // view that provides the rooms.
        if (SammelblattOeffnen.HasDelegate && RaumZuordnen.HasDelegate && Ansicht is not null)
        {
            b.OpenElement(17, "button");
            b.AddAttribute(18, "type", "button");
            b.AddAttribute(19, "class", "epos-knopf epos-gbb-zne-sammeln");
            b.AddAttribute(20, "data-test", "zne-raeume-sammeln");
            b.AddAttribute(21, "title", WindowsFormsApplication1.MyResource.Resource.GEBG_ZNE_KN_RAEUME_SAMMELN_TITEL);
            // Asks the host to open the room sheet by passing BLATT_R.
            b.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SammelblattOeffnen.InvokeAsync(BLATT_R)));
            b.AddContent(23, WindowsFormsApplication1.MyResource.Resource.GEBG_ZNE_KN_RAEUME_SAMMELN);
            b.CloseElement();
        }
        if (SammelblattOeffnen.HasDelegate && Konditionierung is not null)
        {
            b.OpenElement(24, "button");
            b.AddAttribute(25, "type", "button");
            b.AddAttribute(26, "class", "epos-knopf epos-gbb-zne-sammeln");
            b.AddAttribute(27, "data-test", "zne-profile-sammeln");
            b.AddAttribute(28, "title", WindowsFormsApplication1.MyResource.Resource.GEBG_ZNE_KN_PROFILE_SAMMELN_TITEL);
            b.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SammelblattOeffnen.InvokeAsync(BLATT_A)));
            b.AddContent(30, WindowsFormsApplication1.MyResource.Resource.GEBG_ZNE_KN_PROFILE_SAMMELN);
            b.CloseElement();
        }
        b.CloseElement();
    }

    /// <summary>
    /// Draws the rule line with a label, either a drop-down of rules or the rule as plain text, and
    /// an optional button for the remaining rooms.
    /// </summary>
    private void Regelzeile(RenderTreeBuilder b)
    {
        if (Zonenregel is null) return;
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-gbb-zne-regel");
        b.AddAttribute(2, "data-pruefanker", "huelle.zonen.regel");
        b.OpenElement(3, "span");
        b.AddAttribute(4, "class", "epos-leisezeile");
        b.AddContent(5, Texte.Zonenregel);
        b.CloseElement();
        // A drop-down only makes sense with at least one rule and someone to receive the choice;
        // otherwise the current rule is printed as text.
        if (Zonenregeln is { Count: > 0 } regeln && ZonenregelGewaehlt.HasDelegate)
        {
            b.OpenElement(6, "select");
            b.AddAttribute(7, "class", "epos-gbb-zne-regelwahl");
            b.AddAttribute(8, "aria-label", Texte.Zonenregel);
            b.AddAttribute(9, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiRegel));
            foreach (var (id, text) in regeln)
            {
                b.OpenElement(10, "option");
                // The value carries the rule id that BeiRegel parses back; the preselected option
                // is matched by text, so when no text equals Zonenregel none is marked and the
                // browser shows the first one.
                b.AddAttribute(11, "value", id);
                b.AddAttribute(12, "selected", text == Zonenregel);
                b.AddContent(13, text);
                b.CloseElement();
            }
            b.CloseElement();
        }
        else
        {
            b.OpenElement(14, "span");
            b.AddAttribute(15, "class", "epos-gbb-zne-regeltext");
            b.AddContent(16, Zonenregel);
            b.CloseElement();
        }
        if (RestNachRegel.HasDelegate)
        {
            b.OpenElement(17, "button");
            b.AddAttribute(18, "type", "button");
            b.AddAttribute(19, "class", "epos-knopf epos-gbb-zne-rest");
            b.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RestNachRegel.InvokeAsync()));
            b.AddContent(21, Texte.RestNachRegel);
            b.CloseElement();
        }
        b.CloseElement();
    }

    /// <summary>
    /// Draws the table of zones with their rooms, a summary row for rooms without zone, then the
    /// toolbar, hints, derivations, findings and status lines.
    /// </summary>
    private void Zonentabelle(RenderTreeBuilder b, GebaeudeArbeitsstand a)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-raster-huelle epos-raster-huelle--frei epos-gbb-zne-huelle");
        b.OpenElement(2, "table");
        b.AddAttribute(3, "class", "epos-raster epos-gbb-zne-tabelle");
        // Seven columns, matching the seven headers below and the seven cells every zone and room
        // row produces.
        b.AddMarkupContent(4, "<colgroup><col class=\"epos-gbb-zne-sp-name\">"
            + "<col class=\"epos-gbb-zne-sp-flaeche\">"
            + "<col class=\"epos-gbb-zne-sp-hoehe\">"
            + "<col class=\"epos-gbb-zne-sp-volumen\">"
            + "<col class=\"epos-gbb-zne-sp-beheizt\">"
            + "<col class=\"epos-gbb-zne-sp-profil\">"
            + "<col class=\"epos-gbb-zne-sp-bauteile\"></colgroup>");
        b.OpenElement(5, "thead");
        b.OpenElement(6, "tr");
        // The Zahl flag marks numeric columns, which get the numeric class on their header cell.
        var spalten = new (string Text, bool Zahl)[]
        {
            (Texte.SpZone, false), (Texte.SpFlaeche, true), (Texte.SpHoehe, true), (Texte.SpVolumen, true),
            (Texte.SpBeheizt, false), (Texte.SpProfil, false), (Texte.SpBauteile, true),
        };
        foreach (var (text, zahl) in spalten)
        {
            b.OpenElement(7, "th");
            b.AddAttribute(8, "scope", "col");
            if (zahl) b.AddAttribute(9, "class", "epos-gbb-zne-zahl");
            b.AddContent(10, text);
            b.CloseElement();
        }
        b.CloseElement();
        b.CloseElement();
        b.OpenElement(11, "tbody");
        // Each zone row gets its own region because Zonenzeile restarts its sequence numbers at 0
        // for every zone.
        foreach (var (z, stelle) in TabellenZonen())
        {
            b.OpenRegion(12);
            Zonenzeile(b, z, stelle);
            b.CloseRegion();
        }
        // Read once here and reused for the count, the area and the room rows, since each access
        // asks E again.
        var ohne = OhneZone;
        if (ohne is { Count: > 0 })
        {
            b.OpenElement(13, "tr");
            b.AddAttribute(14, "class", "epos-gbb-zne-ohne");
            b.AddAttribute(15, "data-luecke", "raum");
            b.OpenElement(16, "td");
            b.AddAttribute(17, "class", "epos-gbb-zne-name");
            b.OpenElement(18, "span");
            b.AddAttribute(19, "class", "epos-gbb-zne-ohnename");
            b.AddContent(20, Texte.OhneZone);
            b.CloseElement();
            b.OpenElement(21, "span");
            b.AddAttribute(22, "class", "epos-gbb-zne-fehlt");
            b.AddContent(23, Texte.Fehlt);
            b.CloseElement();
            b.CloseElement();
            b.OpenElement(24, "td");
            b.AddAttribute(25, "class", "epos-gbb-zne-zahl epos-gbb-zne-ohneflaeche");
            // The area cell's tooltip gives the number of unassigned rooms through the Raeume
            // format text.
            b.AddAttribute(26, "title", string.Format(CultureInfo.CurrentCulture, Texte.Raeume, ohne.Count));
            b.AddContent(27, OhneFlaeche(ohne));
            b.CloseElement();
            b.OpenElement(28, "td");
            // Spans the remaining five columns: seven in all, minus the name and area cells.
            b.AddAttribute(29, "colspan", "5");
            b.AddAttribute(30, "class", "epos-gbb-zne-leise");
            b.AddContent(31, Texte.OhneZoneZeile);
            b.CloseElement();
            b.CloseElement();
            // The unassigned rooms follow the summary row and are drawn with the ohneZone marker.
            foreach (var r in ohne)
                b.AddContent(32, Raumzeile(r, true));
        }
        b.CloseElement();
        b.CloseElement();
        b.CloseElement();

        // The toolbar is drawn only when at least one of its buttons would be shown, as
        // MitWerkzeug tests.
        if (MitWerkzeug)
        {
            b.OpenElement(33, "div");
            b.AddAttribute(34, "class", "epos-gbb-zne-werkzeug");
            b.AddAttribute(35, "role", "toolbar");
            b.AddAttribute(36, "aria-label", ZonenTexte.Gruppe);
            b.AddContent(37, Werkzeugleiste);
            b.CloseElement();
        }
        b.OpenElement(38, "p");
        b.AddAttribute(39, "class", "epos-leisezeile epos-gbb-zne-hinweis");
        b.AddContent(40, Texte.TabHinweis);
        b.CloseElement();
        if (MitWeiterenFeldern)
        {
            b.OpenElement(41, "div");
            b.AddAttribute(42, "class", "epos-gbb-zne-herleitungen");
            // The first line explains the envelope path, followed by one line for each zone hint
            // of the working state.
            Herleitung(b, 43, a.Huellwegzeile(ZonenTexte));
            foreach (var hinweis in a.ZonenHinweise)
                Herleitung(b, 44, hinweis);
            b.CloseElement();
            // Error rows for findings whose Ort is "zonen".
            b.AddContent(45, Fehlerzeilen("zonen"));
        }
        // A status line for the message held by the zone state, shown only when one is set.
        if (E.Meldung is { } meldung)
        {
            b.OpenElement(46, "p");
            b.AddAttribute(47, "class", "epos-leisezeile epos-gbb-zne-umgehaengt");
            b.AddAttribute(48, "role", "status");
            b.AddContent(49, meldung);
            b.CloseElement();
        }
        // One note per deviation reported by the zone state.
        foreach (var abweichung in E.Abweichungen)
        {
            b.OpenElement(50, "p");
            b.AddAttribute(51, "class", "epos-gbb-zne-abweichung");
            b.AddAttribute(52, "role", "note");
            b.AddContent(53, abweichung);
            b.CloseElement();
        }
        // The lock message comes last, so it appears under all other notes.
        if (_sperrmeldung is not null)
        {
            b.OpenElement(54, "p");
            b.AddAttribute(55, "class", "epos-leisezeile epos-gbb-zne-sperre epos-gbb-sperrmeldung");
            b.AddAttribute(56, "role", "status");
            b.AddContent(57, _sperrmeldung);
            b.CloseElement();
        }
    }

    /// <summary>Eine Zonenzeile der Tabelle, gefolgt von ihren Räumen.</summary>
    private void Zonenzeile(RenderTreeBuilder b, ZoneDaten z, int stelle)
    {
        // Draws one zone row and then its rooms; clicking the row asks the host to select the
        // zone.
        var raeume = E.RaeumeVon(z.Id);
        var zid = z.Id;
        var gewaehlt = Wahl?.ZonenId == zid;
        b.OpenElement(0, "tr");
        b.AddAttribute(1, "class", "epos-gbb-zne-zone");
        b.AddAttribute(2, "data-zone", zid);
        b.AddAttribute(3, "aria-selected", gewaehlt ? "true" : "false");
        // Carries "leer", "kond" or no attribute at all, as chosen by Lueckenart.
        b.AddAttribute(4, "data-luecke", Lueckenart(z));
        // The id is copied into a local first, so the click handler does not depend on the row
        // object.
        b.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Waehle(Zonenebenenwahl.Zone(zid))));
        // Zone rows use the prefix "z" and room rows "r", so a zone id and a room code with the
        // same text never share a key.
        b.SetKey("z" + zid);
        b.OpenElement(6, "td");
        b.AddAttribute(7, "class", "epos-gbb-zne-name");
        b.AddAttribute(8, "title", z.Bezeichner);
        b.OpenElement(9, "span");
        // The colour class cycles through ten variants by position: position 13 gives the suffix
        // "3", position 7 gives "7".
        b.AddAttribute(10, "class", "epos-gebansicht-farbfeld epos-gebansicht-zone--"
            + (stelle % 10).ToString(CultureInfo.InvariantCulture));
        b.AddAttribute(11, "aria-hidden", "true");
        b.CloseElement();
        b.OpenElement(12, "span");
        b.AddAttribute(13, "class", "epos-gbb-zne-zonenname");
        b.AddContent(14, z.Bezeichner);
        b.CloseElement();
        b.OpenElement(15, "span");
        b.AddAttribute(16, "class", "epos-gbb-zne-leise epos-gbb-zne-raumzahl");
        b.AddMarkupContent(17, "· ");
        b.AddContent(18, string.Format(CultureInfo.CurrentCulture, Texte.Raeume, raeume.Count));
        b.CloseElement();
        b.CloseElement();

        // The origin marker of the zone's usable area decides the cell's data-herkunft, its
        // tooltip and the small badge.
        var marke = GeometrieZonen.Marke(z, "Nutzflaeche", HuelleTexte, GeoTexte);
        var flaeche = Flaechentext(z);
        b.OpenElement(19, "td");
        b.AddAttribute(20, "class", "epos-gbb-zne-zahl epos-gbb-zne-flaeche");
        // Only the three keys "datei", "hand" and "vorgabe" go into data-herkunft; any other key
        // leaves the attribute off.
        b.AddAttribute(21, "data-herkunft", marke.Schluessel is "datei" or "hand" or "vorgabe" ? marke.Schluessel : null);
        b.AddAttribute(22, "title", marke.Schluessel.Length > 0 ? marke.Text : null);
        b.AddContent(23, flaeche);
        // The badge appears only when there is an origin and a real area; "—" means neither the
        // zone nor its rooms provide one.
        if (marke.Schluessel.Length > 0 && flaeche != "—")
        {
            b.OpenElement(24, "span");
            b.AddAttribute(25, "class", "epos-gebk-marke epos-gbb-zne-zellmarke epos-gebk-marke--"
                + (marke.Schluessel == "hergeleitet" ? "geerbt" : marke.Schluessel));
            b.AddAttribute(26, "data-herkunft", marke.Schluessel);
            b.AddContent(27, marke.Text);
            b.CloseElement();
        }
        b.CloseElement();
        b.OpenElement(28, "td");
        b.AddAttribute(29, "class", "epos-gbb-zne-zahl");
        b.AddContent(30, Hoehentext(z));
        b.CloseElement();
        b.OpenElement(31, "td");
        b.AddAttribute(32, "class", "epos-gbb-zne-zahl");
        b.AddContent(33, Volumentext(z));
        b.CloseElement();
        b.OpenElement(34, "td");
        b.OpenElement(35, "span");
        b.AddAttribute(36, "class", "epos-gbb-zne-beheizt");
        b.AddAttribute(37, "data-beheizt", z.IstBeheizt ? "1" : "0");
        b.AddContent(38, z.IstBeheizt ? Texte.Beheizt : Texte.Unbeheizt);
        b.CloseElement();
        b.CloseElement();
        b.OpenElement(39, "td");
        b.AddAttribute(40, "class", "epos-gbb-zne-profil");
        b.AddContent(41, Profiltext(z));
        b.CloseElement();
        b.OpenElement(42, "td");
        b.AddAttribute(43, "class", "epos-gbb-zne-zahl");
        // Shows how many components are assigned to the zone.
        b.AddContent(44, z.Bauteile.Count);
        b.CloseElement();
        b.CloseElement();
        // Rooms of the zone are listed right under its row.
        foreach (var r in raeume)
            b.AddContent(45, Raumzeile(r, false));
    }

    /// <summary>
    /// Draws the collapsible groups; each keeps its open state in a field of this component,
    /// updated through OffenChanged.
    /// </summary>
    private void Klappen(RenderTreeBuilder b, GebaeudeArbeitsstand a)
    {
        var s = a.Stand;
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-gbb-zne-klappen");

        b.OpenComponent<Klappgruppe>(2);
        b.AddComponentParameter(3, "Titel", GeoTexte.GruppeGebaeude);
        b.AddComponentParameter(4, "Zusatz", Texte.GebUnter);
        b.AddComponentParameter(5, "Ebene", 4);
        b.AddComponentParameter(6, "Klasse", "epos-gbb-zne-gebaeude");
        b.AddComponentParameter(7, "Offen", _gebaeudeOffen);
        // A callback created with this as receiver makes Blazor re-render this component
        // afterwards, so the stored open state takes effect.
        b.AddComponentParameter(8, "OffenChanged", EventCallback.Factory.Create<bool>(this, (bool v) => _gebaeudeOffen = v));
        b.AddComponentParameter(9, "ChildContent", (RenderFragment)(b2 => Gebaeudekarte(b2, a, s)));
        b.CloseComponent();

        b.OpenComponent<Klappgruppe>(10);
        b.AddComponentParameter(11, "Titel", HuelleTexte.GruppeModellparameter);
        b.AddComponentParameter(12, "Zusatz", Modellzusatz(s));
        b.AddComponentParameter(13, "Ebene", 4);
        // Adds the error class when any finding belongs to the model group.
        b.AddComponentParameter(14, "Klasse", "epos-gbb-zne-modell" + (Modellfehler > 0 ? " epos-gbb-zne-klappe--fehler" : ""));
        b.AddComponentParameter(15, "Offen", _modellOffen);
        b.AddComponentParameter(16, "OffenChanged", EventCallback.Factory.Create<bool>(this, (bool v) => _modellOffen = v));
        b.AddComponentParameter(17, "ChildContent", (RenderFragment)(b2 => Modellkarte(b2, a, s)));
        b.CloseComponent();

        // Shown with at least two zones, or with existing flows; with one zone and one flow the
        // group stays, so that flow can still be edited or removed.
        if (MitWeiterenFeldern && (a.Zonen.Count >= 2 || a.Luftstroeme.Count > 0))
        {
            b.OpenComponent<Klappgruppe>(18);
            b.AddComponentParameter(19, "Titel", GeoTexte.KarteLuft);
            b.AddComponentParameter(20, "Zusatz", LuftTexte.Pflichtsatz);
            b.AddComponentParameter(21, "Ebene", 4);
            // The air flow group gets the error class when any finding has Ort "luft".
            b.AddComponentParameter(22, "Klasse", "epos-gbb-zne-luft" + (_befunde.Any(x => x.Ort == "luft") ? " epos-gbb-zne-klappe--fehler" : ""));
            b.AddComponentParameter(23, "Offen", _luftOffen);
            b.AddComponentParameter(24, "OffenChanged", EventCallback.Factory.Create<bool>(this, (bool v) => _luftOffen = v));
            b.AddComponentParameter(25, "ChildContent", Luftstroeme(a));
            b.CloseComponent();
        }
        b.CloseElement();
    }

    /// <summary>
    /// Fills the building group: calculation method and construction type as choices, the effective
    /// usable area read-only, then the optional further fields and errors.
    /// </summary>
    private void Gebaeudekarte(RenderTreeBuilder b, GebaeudeArbeitsstand a, GebaeudeKatalogDaten s)
    {
        b.OpenComponent<Formularraster>(0);
        b.AddComponentParameter(1, "KindInhalt", (RenderFragment)(b3 =>
        {
            b3.OpenComponent<Auswahlfeld>(0);
            b3.AddComponentParameter(1, "Bezeichnung", HuelleTexte.LabelRechenweg);
            b3.AddComponentParameter(2, "Eintraege", Rechenwegeintraege);
            b3.AddComponentParameter(3, "Pruefanker", "huelle.zonen.rechenweg");
            // Index 0 stands for the VDI 6007 method and 1 for the daily balance, matching the
            // order of Rechenwegeintraege.
            b3.AddComponentParameter(4, "Auswahl", (int?)(a.IstVdi6007 ? 0 : 1));
            // Goes through Setze, so the switch is followed by Geaendert and new findings.
            b3.AddComponentParameter(5, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, (int? i) => Setze(() => a.RechenwegWaehlen(i))));
            b3.CloseComponent();
            b3.OpenComponent<Auswahlfeld>(6);
            b3.AddComponentParameter(7, "Bezeichnung", Beschriftungen.LabelBauart);
            b3.AddComponentParameter(8, "Eintraege", Bauarteintraege);
            b3.AddComponentParameter(9, "Pruefanker", "huelle.zonen.bauart");
            // The construction type is stored as a number used directly as index into
            // Bauarteintraege.
            b3.AddComponentParameter(10, "Auswahl", (int?)s.Bauart);
            b3.AddComponentParameter(11, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, (int? i) => Setze(() => a.BauartWaehlen(i))));
            b3.CloseComponent();
            b3.OpenComponent<Textfeld>(12);
            b3.AddComponentParameter(13, "Bezeichnung", Texte.SpFlaeche);
            b3.AddComponentParameter(14, "Einheit", "m²");
            b3.AddComponentParameter(15, "NurLesen", true);
            b3.AddComponentParameter(16, "Wert", Zonenebenenzustand.Zahl(a.NutzflaecheWirksam, 0));
            b3.CloseComponent();
            b3.OpenElement(17, "p");
            b3.AddAttribute(18, "class", "epos-herleitung epos-gbb-zne-summe");
            // The sum line is always marked with the file origin.
            b3.AddAttribute(19, "data-herkunft", "datei");
            b3.OpenElement(20, "span");
            b3.AddAttribute(21, "class", "epos-gebk-marke epos-gebk-marke--datei");
            b3.AddContent(22, Texte.SummeZonen);
            b3.CloseElement();
            b3.CloseElement();
        }));
        b.CloseComponent();
        if (MitWeiterenFeldern)
        {
            // Only with MitWeiterenFeldern do the extra building figures and the building errors
            // follow.
            b.AddContent(2, WeitereGebaeudefelder(a));
            b.AddContent(3, Fehlerzeilen("gebaeude"));
        }
    }

    /// <summary>
    /// Fills the model group with six number fields and one switch; outside VDI 6007 a hint about
    /// the daily balance comes first.
    /// </summary>
    private void Modellkarte(RenderTreeBuilder b, GebaeudeArbeitsstand a, GebaeudeKatalogDaten s)
    {
        if (!a.IstVdi6007)
        {
            b.OpenElement(0, "p");
            b.AddAttribute(1, "class", "epos-leisezeile");
            b.AddContent(2, GeoTexte.ModellTagesbilanz);
            b.CloseElement();
        }
        b.OpenComponent<Formularraster>(3);
        b.AddComponentParameter(4, "KindInhalt", (RenderFragment)(b3 =>
        {
            // Ranges per field: frame share 0 to 0.99, shading 0.01 to 1, outer mass share 0.05 to
            // 0.95, inner surface factor 0.5 to 10, radiant share 0 to 1; each placeholder shows
            // the program default.
            Modellfeld(b3, 0, HuelleTexte.LabelRahmenanteil, null, 0, 0.99, "huelle.zonen.modell.rahmenanteil",
                Vorgabe(Gebaeudemodellvorgaben.Rahmenanteil), s.Rahmenanteil, w => a.Stand.Rahmenanteil = w);
            Modellfeld(b3, 1, HuelleTexte.LabelVerschattung, null, 0.01, 1, "huelle.zonen.modell.verschattung",
                Vorgabe(Gebaeudemodellvorgaben.Verschattungsfaktor), s.Verschattungsfaktor, w => a.Stand.Verschattungsfaktor = w);
            Modellfeld(b3, 2, HuelleTexte.LabelMasseanteil, null, 0.05, 0.95, "huelle.zonen.modell.masseanteil",
                Vorgabe(Gebaeudemodellvorgaben.MasseanteilAussen), s.MasseanteilAussen, w => a.Stand.MasseanteilAussen = w);
            Modellfeld(b3, 3, HuelleTexte.LabelInnenflaechenfaktor, null, 0.5, 10, "huelle.zonen.modell.innenflaechenfaktor",
                Vorgabe(Gebaeudemodellvorgaben.Innenflaechenfaktor), s.Innenflaechenfaktor, w => a.Stand.Innenflaechenfaktor = w);
            Modellfeld(b3, 4, HuelleTexte.LabelHeizungStrahlung, null, 0, 1, "huelle.zonen.modell.strahlungsanteil",
                Vorgabe(Gebaeudemodellvorgaben.HeizungStrahlungsanteil), s.HeizungStrahlungsanteil, w => a.Stand.HeizungStrahlungsanteil = w);
            // The maximum heating power has a lower bound of 0.01 kW but no upper bound, and its
            // placeholder says unlimited instead of a default number.
            Modellfeld(b3, 5, HuelleTexte.LabelHeizleistungMax, "kW", 0.01, null, "huelle.zonen.modell.heizleistung_max",
                HuelleTexte.VorgabeUnbegrenzt, s.HeizleistungMax, w => a.Stand.HeizleistungMax = w);
            // The switch goes through Setze, not ModellSetzen, so toggling it does not clear any
            // field error.
            b3.OpenComponent<Schalter>(6);
            b3.AddComponentParameter(7, "Bezeichnung", HuelleTexte.LabelAussenStrahlung);
            b3.AddComponentParameter(8, "Pruefanker", "huelle.zonen.modell.aussen_strahlung");
            b3.AddComponentParameter(9, "Wert", s.AussenbauteileStrahlung);
            b3.AddComponentParameter(10, "WertChanged", EventCallback.Factory.Create<bool>(this, (bool w) => Setze(() => a.Stand.AussenbauteileStrahlung = w)));
            b3.CloseComponent();
        }));
        b.CloseComponent();
        // Error rows for findings whose Ort is "model" ("modell").
        b.AddContent(5, Fehlerzeilen("modell"));
    }

    /// <summary>Ein Zahlenfeld der Modellparameter; eine Änderung nimmt den Fehler des Felds zurück.</summary>
    private void Modellfeld(RenderTreeBuilder b, int stelle, string label, string? einheit, double min, double? max,
        string anker, string platzhalter, double? wert, Action<double?> setzen)
    {
        // The region isolates the field's sequence numbers; the stelle passed in must differ
        // between calls in the same parent.
        b.OpenRegion(stelle);
        b.OpenComponent<Zahlenfeld>(0);
        b.AddComponentParameter(1, "Bezeichnung", label);
        if (einheit is not null) b.AddComponentParameter(2, "Einheit", einheit);
        b.AddComponentParameter(3, "Min", (double?)min);
        if (max is not null) b.AddComponentParameter(4, "Max", max);
        b.AddComponentParameter(5, "Pruefanker", anker);
        // The field name is derived from the label with Feld, the same key ModellSetzen uses when
        // it clears the field's error.
        b.AddComponentParameter(6, "Feldname", Feld(label));
        b.AddComponentParameter(7, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
        b.AddComponentParameter(8, "Platzhalter", platzhalter);
        b.AddComponentParameter(9, "Wert", wert);
        // A change first withdraws the field's error and only then applies the value and
        // recomputes.
        b.AddComponentParameter(10, "WertChanged", EventCallback.Factory.Create<double?>(this, (double? w) => ModellSetzen(label, () => setzen(w))));
        b.CloseComponent();
        b.CloseRegion();
    }

    /// <summary>Ein Zahlenfeld ab null mit Fehlermeldung und Nachziehen.</summary>
    private void Kennwertfeld(RenderTreeBuilder b, int stelle, string bezeichnung, string? einheit, double? max,
        string anker, string feldname, double? wert, Action<double?> setzen)
    {
        // Same pattern as Modellfeld but with a fixed minimum of 0, an explicit field name and a
        // plain Setze that leaves any reported error in place.
        b.OpenRegion(stelle);
        b.OpenComponent<Zahlenfeld>(0);
        b.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        if (einheit is not null) b.AddComponentParameter(2, "Einheit", einheit);
        b.AddComponentParameter(3, "Min", (double?)0d);
        if (max is not null) b.AddComponentParameter(4, "Max", max);
        b.AddComponentParameter(5, "Pruefanker", anker);
        b.AddComponentParameter(6, "Feldname", feldname);
        b.AddComponentParameter(7, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
        b.AddComponentParameter(8, "Wert", wert);
        b.AddComponentParameter(9, "WertChanged", EventCallback.Factory.Create<double?>(this, (double? w) => Setze(() => setzen(w))));
        b.CloseComponent();
        b.CloseRegion();
    }

    /// <summary>
    /// Wraps the origin badge of one building figure in its own region.
    /// </summary>
    private void Herkunftsmarke(RenderTreeBuilder b, int stelle, Feldauskunft auskunft)
    {
        b.OpenRegion(stelle);
        b.OpenComponent<Feldherkunftsmarke>(0);
        b.AddComponentParameter(1, "Auskunft", auskunft);
        b.AddComponentParameter(2, "Texte", HuelleTexte);
        b.CloseComponent();
        b.CloseRegion();
    }

    /// <summary>
    /// Static because it needs no component state; the region lets a loop reuse the same stelle.
    /// </summary>
    private static void Herleitung(RenderTreeBuilder b, int stelle, string text)
    {
        b.OpenRegion(stelle);
        b.OpenComponent<Herleitungszeile>(0);
        b.AddComponentParameter(1, "Text", text);
        b.CloseComponent();
        b.CloseRegion();
    }

    // ------------------------------ Befunde -----------------------------------

    private async Task BefundeMelden()
    {
        // Recomputes the findings from the working state and shares the result with the zone
        // state, so both use the same list.
        _befunde = Stand is null ? Array.Empty<AnlageFeldbefund>() : Zonenebenebefunde.Bestimmen(Stand, BefundTexte, LuftstromSperre is not null, _ausPruefung);
        E.Befunde = _befunde;
        var meldungen = Meldungen();
        // Compares with the default equality of GebaeudeMeldung; an equal sequence is not reported
        // again.
        if (_meldungenGemeldet is not null && _meldungenGemeldet.SequenceEqual(meldungen)) return;
        _meldungenGemeldet = meldungen;
        if (MeldungenGeaendert.HasDelegate) await MeldungenGeaendert.InvokeAsync(meldungen);
    }

    /// <summary>
    /// Builds the messages from the current findings; BefundeMelden calls it on every computation,
    /// and it is public, so the host can ask too.
    /// </summary>
    public IReadOnlyList<GebaeudeMeldung> Meldungen()
        => Zonenebenebefunde.Meldungen(_befunde, _ausPruefung, Stand, ZonenTexte, GeoTexte);

    /// <summary>
    /// Notifies the host first, then recomputes, so findings reflect whatever the host did on
    /// Geaendert.
    /// </summary>
    private async Task Nachgezogen()
    {
        await Geaendert.InvokeAsync();
        await BefundeMelden();
    }

    /// <summary>
    /// Records the field's error state in the working state, if there is one, and then runs the
    /// usual follow-up.
    /// </summary>
    private async Task FehlerMelden((string Anlagefeld, bool Gesetzt) e)
    {
        Stand?.FehlerMelden(e);
        await Nachgezogen();
    }

    /// <summary>Wie ``FehlerMelden``, merkt sich aber das Feld, damit es beim
    /// Wechsel der Zone verworfen wird.</summary>
    public async Task ZonenfehlerMelden((string Anlagefeld, bool Gesetzt) e)
    {
        // Tracks which zone fields currently have an error: a set error is added, a cleared one
        // removed.
        if (e.Gesetzt) _zonenFehlerfelder.Add(e.Anlagefeld);
        else _zonenFehlerfelder.Remove(e.Anlagefeld);
        await FehlerMelden(e);
    }

    private void ZonenfehlerVerwerfen()
    {
        // Removes from Stand only the errors recorded here; the local set is cleared even without
        // a working state.
        if (Stand is not null) foreach (var f in _zonenFehlerfelder) Stand.Fehlerfelder.Remove(f);
        _zonenFehlerfelder.Clear();
    }

    /// <summary>
    /// Jumps to a field: translates the anchor, opens the group holding it, selects its zone if
    /// needed and scrolls after the next render.
    /// </summary>
    public async Task ZumFeld(string anker)
    {
        const string feldpraefix = "geometrie.feld.";
        // Anchors of the form "geometrie.feld.<name>" are looked up by name in the anchor map; on
        // a hit the first item of the match replaces the anchor, otherwise it stays unchanged.
        if (Stand is not null && anker.StartsWith(feldpraefix, StringComparison.Ordinal))
        {
            var feld = anker[feldpraefix.Length..];
            if (Zonenebenebefunde.Feldanker(Stand, BefundTexte).TryGetValue(feld, out var ziel))
                anker = ziel.Item1;
        }
        // The group comes from the finding with this anchor, or, without such a finding, from the
        // model prefix; other anchors open nothing.
        var ort = _befunde.FirstOrDefault(b => b.Anker == anker)?.Ort
            ?? (anker.StartsWith("huelle.zonen.modell.", StringComparison.Ordinal) ? "modell" : null);
        switch (ort)
        {
            case "modell": _modellOffen = true; break;
            case "gebaeude": _gebaeudeOffen = true; break;
            case "luft": _luftOffen = true; break;
        }
        // Changes the selection only when the anchor names a zone that still exists and the host
        // can receive the change.
        if (GeometrieZonen.ZoneAusAnker(anker) is { } zoneId && Stand?.ZoneMitId(zoneId) is not null
            && WahlChanged.HasDelegate)
            await WahlChanged.InvokeAsync(Zonenebenenwahl.Zone(zoneId));
        // Stored for OnAfterRenderAsync; the explicit re-render is needed because ZumFeld may run
        // outside an event handler.
        _ankerZiel = anker;
        StateHasChanged();
    }

    // ------------------------------ Werkzeug ----------------------------------

    private bool MitWerkzeug => ZoneDuplizieren.HasDelegate || ZoneEntfernen.HasDelegate
        || ZoneVerschieben.HasDelegate || ZonenUebernehmen.HasDelegate
        || (Springen.HasDelegate && (Stand?.Zonen.Count ?? 0) > 0);

    /// <summary>
    /// Null when nothing or a room is selected, or when the selected zone id no longer exists in
    /// Stand.
    /// </summary>
    private ZoneDaten? GewaehlteZone()
        => Wahl?.ZonenId is { } id ? Stand?.ZoneMitId(id) : null;

    /// <summary>
    /// Same lock order as the button title: structure lock, then the new-zone lock, then a missing
    /// selection.
    /// </summary>
    private Task BeiDuplizieren()
    {
        if ((StrukturSperre ?? NeueZoneSperre) is { } sperre)
            return SperreMelden(sperre);
        if (GewaehlteZone() is not { } z)
            return SperreMelden(GeoTexte.WerkzeugKeineZone);
        // The id is taken before Frei runs, so the callback receives the zone chosen at click
        // time.
        var id = z.Id;
        return Frei(() => ZoneDuplizieren.InvokeAsync(id));
    }

    /// <summary>
    /// Removing is blocked only by ZonenSperre and by a missing selection.
    /// </summary>
    private Task BeiEntfernen()
    {
        if (ZonenSperre is { } sperre)
            return SperreMelden(sperre);
        if (GewaehlteZone() is not { } z)
            return SperreMelden(GeoTexte.WerkzeugKeineZone);
        var id = z.Id;
        return Frei(() => ZoneEntfernen.InvokeAsync(id));
    }

    /// <summary>
    /// The direction is -1 for up and 1 for down; only the structure lock and a missing selection
    /// stop it here.
    /// </summary>
    private Task BeiVerschieben(int richtung)
    {
        if (StrukturSperre is { } sperre)
            return SperreMelden(sperre);
        if (GewaehlteZone() is not { } z)
            return SperreMelden(GeoTexte.WerkzeugKeineZone);
        var id = z.Id;
        return Frei(() => ZoneVerschieben.InvokeAsync((id, richtung)));
    }

    /// <summary>
    /// Adopting zones is refused once any zone exists, even when UebernahmeSperre is null.
    /// </summary>
    private Task BeiUebernehmen()
    {
        if (UebernahmeSperre is { } grund)
            return SperreMelden(grund);
        if ((Stand?.Zonen.Count ?? 0) > 0)
            return SperreMelden(GeoTexte.SperreUebernehmen);
        return Frei(ZonenUebernehmen.InvokeAsync);
    }

    /// <summary>
    /// Jumps to the usage area; with zone 7 selected the target is "nutzung.zone7", without a zone
    /// selection it is empty. No lock applies.
    /// </summary>
    private Task BeiZonenNutzung()
        => Frei(() => Springen.InvokeAsync(new GebaeudeBereichssprung(
            "nutzung",
            GewaehlteZone() is { } z ? "nutzung.zone" + z.Id.ToString(CultureInfo.InvariantCulture) : "")));

    /// <summary>Eine freigegebene Geste räumt die alte Sperrmeldung.</summary>
    private Task Frei(Func<Task> weg)
    {
        // Clearing before the call means a passed gesture never leaves an old lock message on
        // screen.
        _sperrmeldung = null;
        return weg();
    }

    /// <summary>Sperrgründe der Werkzeugleiste; ohne Empfänger zeigt die Karte sie selbst.</summary>
    [Parameter] public EventCallback<string?> Gesperrt { get; set; }

    /// <summary>
    /// A host receiver takes precedence; the card then keeps its own message unchanged.
    /// </summary>
    private Task SperreMelden(string? grund)
    {
        if (Gesperrt.HasDelegate)
            return Gesperrt.InvokeAsync(grund);
        _sperrmeldung = grund;
        return Task.CompletedTask;
    }

    /// <summary>Die Werkzeugleiste: jede Schaltfläche nennt ihren Sperrgrund im Titel.</summary>
    private RenderFragment Werkzeugleiste => b =>
    {
        // The index is -1 without a selected zone, which disables both move buttons below.
        var z = GewaehlteZone();
        var index = z is not null && Stand is not null ? Stand.Zonen.IndexOf(z) : -1;
        var anzahl = Stand?.Zonen.Count ?? 0;
        if (ZoneDuplizieren.HasDelegate)
        {
            // Built in the same order as BeiDuplizieren, so the title names the reason a click
            // would report.
            var sperre = StrukturSperre ?? NeueZoneSperre ?? (z is null ? GeoTexte.WerkzeugKeineZone : null);
            b.OpenElement(0, "button");
            b.AddAttribute(1, "type", "button");
            b.AddAttribute(2, "class", "epos-knopf epos-zone-duplizieren");
            b.AddAttribute(3, "aria-disabled", sperre is null ? null : "true");
            b.AddAttribute(4, "title", sperre);
            b.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiDuplizieren));
            b.AddContent(6, ZonenTexte.KnopfDuplizieren);
            b.CloseElement();
        }
        if (ZoneEntfernen.HasDelegate)
        {
            var sperre = ZonenSperre ?? (z is null ? GeoTexte.WerkzeugKeineZone : null);
            b.OpenElement(7, "button");
            b.AddAttribute(8, "type", "button");
            b.AddAttribute(9, "class", "epos-knopf epos-zone-entfernen");
            b.AddAttribute(10, "aria-disabled", sperre is null ? null : "true");
            b.AddAttribute(11, "title", sperre);
            b.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiEntfernen));
            b.AddContent(13, ZonenTexte.KnopfEntfernen);
            b.CloseElement();
        }
        if (ZoneVerschieben.HasDelegate)
        {
            var sperre = StrukturSperre;
            b.OpenElement(14, "button");
            b.AddAttribute(15, "type", "button");
            b.AddAttribute(16, "class", "epos-knopf epos-zone-hoch");
            // Without a lock, up is natively disabled at index 0 or -1; with a lock only
            // aria-disabled is set, so the click still reaches BeiVerschieben and shows the lock.
            b.AddAttribute(17, "disabled", sperre is null && index <= 0);
            b.AddAttribute(18, "aria-disabled", sperre is null ? null : "true");
            b.AddAttribute(19, "title", sperre ?? ZonenTexte.KnopfHoch);
            b.AddAttribute(20, "aria-label", ZonenTexte.KnopfHoch);
            b.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiVerschieben(-1)));
            b.AddMarkupContent(22, "<span aria-hidden=\"true\">▲</span>");
            b.CloseElement();
            b.OpenElement(23, "button");
            b.AddAttribute(24, "type", "button");
            b.AddAttribute(25, "class", "epos-knopf epos-zone-runter");
            // With three zones, index 2 disables down because 2 is not below 3 - 1; index -1
            // disables it too.
            b.AddAttribute(26, "disabled", sperre is null && (index < 0 || index >= anzahl - 1));
            b.AddAttribute(27, "aria-disabled", sperre is null ? null : "true");
            b.AddAttribute(28, "title", sperre ?? ZonenTexte.KnopfRunter);
            b.AddAttribute(29, "aria-label", ZonenTexte.KnopfRunter);
            b.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiVerschieben(1)));
            b.AddMarkupContent(31, "<span aria-hidden=\"true\">▼</span>");
            b.CloseElement();
        }
        // The usage button needs at least one zone; it has no lock and no disabled state.
        if (Springen.HasDelegate && anzahl > 0)
        {
            b.OpenElement(32, "button");
            b.AddAttribute(33, "type", "button");
            b.AddAttribute(34, "class", "epos-knopf epos-gebaeude-zonennutzung");
            b.AddAttribute(35, "title", WindowsFormsApplication1.MyResource.Resource.GEB_BTN_ZONENNUTZUNG_HINWEIS);
            b.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiZonenNutzung));
            b.AddContent(37, WindowsFormsApplication1.MyResource.Resource.GEB_BTN_ZONENNUTZUNG);
            b.CloseElement();
        }
        if (ZonenUebernehmen.HasDelegate)
        {
            // The title gives the host's reason or, with zones present, the adopt refusal text.
            var sperre = UebernahmeSperre
                ?? (anzahl > 0 ? GeoTexte.SperreUebernehmen : null);
            b.OpenElement(38, "button");
            b.AddAttribute(39, "type", "button");
            b.AddAttribute(40, "class", "epos-knopf epos-gbb-zonen-uebernehmen epos-zonenuebernahme-knopf");
            b.AddAttribute(41, "aria-disabled", sperre is null ? null : "true");
            b.AddAttribute(42, "title", sperre);
            b.AddAttribute(43, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiUebernehmen));
            b.AddContent(44, ZonenTexte.KnopfUebernehmen);
            b.CloseElement();
        }
    };

    /// <summary>Die Gebäudekennwerte: Wohnfläche, Fläche Nutzer, Fensterdurchlassgrad,
    /// Raumhöhe und das beheizte Volumen.</summary>
    private RenderFragment WeitereGebaeudefelder(GebaeudeArbeitsstand a) => b =>
    {
        // Origins of all building figures come from one call and are indexed per field below.
        var s = a.Stand;
        var herkunft = a.Feldherkunft();
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-gbb-zne-gebaeudefelder");
        b.AddAttribute(2, "data-karte", "gebaeude");
        b.OpenElement(3, "p");
        b.AddAttribute(4, "class", "epos-leisezeile epos-gbb-zne-gebaeudefelder-titel");
        b.AddContent(5, GeoTexte.KarteGebaeudeUntertitel);
        b.CloseElement();
        b.OpenComponent<Formularraster>(6);
        b.AddComponentParameter(7, "KindInhalt", (RenderFragment)(b2 =>
        {
            Herkunftsmarke(b2, 0, herkunft[Gebaeudefeld.Nutzflaeche]);
            // The usable area is written through NutzflaecheSetzen on the working state, not
            // directly into the catalog data like the other figures.
            Kennwertfeld(b2, 1, Feld(WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_WOHNFLAECHE), "m²", null,
                "geometrie.kenngroessen.nutzflaeche", Prueftexte.FeldWohnflaeche, s.WohnflaecheGesamt,
                w => a.NutzflaecheSetzen(w));
            // One zone with a known area explains the value by that zone; several zones show the
            // effective total and the zone count; with no zones no line is drawn.
            if (a.Zonen.Count == 1 && a.Zonen[0].Nutzflaeche is { } nf)
                Herleitung(b2, 2, string.Format(CultureInfo.CurrentCulture, ZonenTexte.ZeileNutzflaeche, Zahl(nf, 2)));
            else if (a.Zonen.Count > 1)
                Herleitung(b2, 3, string.Format(CultureInfo.CurrentCulture, ZonenTexte.ZeileNutzflaecheZonen, Zahl(a.NutzflaecheWirksam, 2), a.Zonen.Count));
            Herkunftsmarke(b2, 4, herkunft[Gebaeudefeld.FlaecheJeNutzer]);
            Kennwertfeld(b2, 5, Beschriftungen.LabelFlaecheNutzer, "m²", null,
                "geometrie.kenngroessen.flaeche_nutzer", Prueftexte.FeldFlaecheNutzer, s.FlaecheNutzer,
                w => a.Stand.FlaecheNutzer = w);
            Herkunftsmarke(b2, 6, herkunft[Gebaeudefeld.Fensterdurchlassgrad]);
            // The window transmittance is the only figure here with an upper bound, 1.
            Kennwertfeld(b2, 7, Beschriftungen.LabelFensterdurchlassgrad, null, 1,
                "geometrie.kenngroessen.fensterdurchlassgrad", Prueftexte.FeldFensterdurchlassgrad, s.Fensterdurchlassgrad,
                w => a.Stand.Fensterdurchlassgrad = w);
            Herleitung(b2, 8, Beschriftungen.HinweisFensterdurchlassgrad);
            Herkunftsmarke(b2, 9, herkunft[Gebaeudefeld.Raumhoehe]);
            // When the room height is kept per zone, a note replaces the input field.
            if (herkunft[Gebaeudefeld.Raumhoehe].Anzeige == Feldanzeige.JeZone)
            {
                b2.OpenElement(10, "p");
                b2.AddAttribute(11, "class", "epos-herleitung epos-gebk-jezone");
                b2.AddAttribute(12, "data-feld", "Raumhoehe");
                b2.OpenElement(13, "span");
                b2.AddAttribute(14, "class", "epos-herleitung-text");
                b2.AddContent(15, HuelleTexte.JeZoneRaumhoehe);
                b2.CloseElement();
                b2.CloseElement();
            }
            else
            {
                Kennwertfeld(b2, 16, Beschriftungen.LabelRaumhoehe, "m", null,
                    "geometrie.kenngroessen.raumhoehe", Prueftexte.FeldRaumhoehe, s.Raumhoehe,
                    w => a.Stand.Raumhoehe = w);
                Herkunftsmarke(b2, 17, herkunft[Gebaeudefeld.Raumhoehe]);
            }
            // The heated volume is shown only when zones exist; it may still be empty when no
            // heated zone has a volume.
            if (a.Zonen.Count > 0)
            {
                b2.OpenComponent<Textfeld>(18);
                b2.AddComponentParameter(19, "Bezeichnung", GeoTexte.LabelVolumen);
                b2.AddComponentParameter(20, "Einheit", "m³");
                b2.AddComponentParameter(21, "Wert", Zahl(VolumenBeheizt, 0));
                b2.AddComponentParameter(22, "NurLesen", true);
                b2.CloseComponent();
                Herleitung(b2, 23, GeoTexte.VolumenHerleitung);
            }
        }));
        b.CloseComponent();
        b.CloseElement();
    };

    /// <summary>Die Luftströme zwischen Zonen: je Zeile zwei Zonen und ein Volumenstrom.</summary>
    private RenderFragment Luftstroeme(GebaeudeArbeitsstand a) => b =>
    {
        // Draws one row per air flow with two zone choices, a volume flow and a remove button,
        // then the add button; a lock replaces all of that with its text.
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-gbb-zne-luftstroeme");
        b.AddAttribute(2, "data-karte", "luft");
        b.AddAttribute(3, "data-pruefanker", "geometrie.zonen.luftstroeme");
        if (LuftstromSperre is not null)
        {
            b.OpenElement(4, "p");
            b.AddAttribute(5, "class", "epos-leisezeile epos-gbb-geo-luft-sperre");
            b.AddContent(6, LuftstromSperre);
            b.CloseElement();
        }
        else
        {
            if (a.Luftstroeme.Count == 0)
            {
                b.OpenElement(7, "p");
                b.AddAttribute(8, "class", "epos-leisezeile epos-gbb-geo-luft-leer");
                b.AddContent(9, GeoTexte.LuftLeer);
                b.CloseElement();
            }

            for (int i = 0; i < a.Luftstroeme.Count; i++)
            {
                var zeile = a.Luftstroeme[i];
                var lid = zeile.Id;
                // Rows are numbered from 1: the first flow, index 0, gets the label formatted with
                // 1.
                var kurz = string.Format(CultureInfo.CurrentCulture, LuftTexte.ZeileNr, i + 1);
                b.OpenElement(10, "div");
                b.AddAttribute(11, "class", "epos-gbb-geo-luft-zeile");
                b.AddAttribute(12, "data-luftstrom", lid);
                // Keyed by flow id, so removing a middle row does not shift the inputs of the rows
                // after it.
                b.SetKey(lid);
                // The setter writes straight into the flow row; Zonenauswahl wraps it in Setze.
                Zonenauswahl(b, 13, a, LuftTexte.SpalteZoneA, kurz, GeometrieZonen.Luftanker(lid, "zone_a"),
                    zeile.IdZoneA, w => zeile.IdZoneA = w);
                Zonenauswahl(b, 14, a, LuftTexte.SpalteZoneB, kurz, GeometrieZonen.Luftanker(lid, "zone_b"),
                    zeile.IdZoneB, w => zeile.IdZoneB = w);
                // The field name depends on the row index, so findings can refer to the row by its
                // number.
                Kennwertfeld(b, 15, LuftTexte.SpalteVolumenstrom, null, null,
                    GeometrieZonen.Luftanker(lid, "volumenstrom"), Zonenebenebefunde.Luftfeldname(LuftTexte, i),
                    zeile.Volumenstrom, w => zeile.Volumenstrom = w);
                b.OpenElement(16, "button");
                b.AddAttribute(17, "type", "button");
                b.AddAttribute(18, "class", "epos-knopf epos-gbb-geo-luft-entfernen");
                b.AddAttribute(19, "title", LuftTexte.KnopfEntfernen);
                b.AddAttribute(20, "aria-label", kurz + " – " + LuftTexte.KnopfEntfernen);
                // Both removing and adding change the working state through GeometrieZonen and
                // then recompute via Setze.
                b.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Setze(() => GeometrieZonen.LuftstromEntfernen(a, lid))));
                b.AddMarkupContent(22, "<span aria-hidden=\"true\">✕</span>");
                b.CloseElement();
                b.CloseElement();
            }
            b.OpenElement(23, "div");
            b.AddAttribute(24, "class", "epos-zeilenknoepfe");
            b.OpenElement(25, "button");
            b.AddAttribute(26, "type", "button");
            b.AddAttribute(27, "class", "epos-knopf epos-gbb-geo-luft-neu");
            b.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Setze(() => GeometrieZonen.LuftstromAnlegen(a))));
            b.AddContent(29, LuftTexte.NeuerLuftstrom);
            b.CloseElement();
            b.CloseElement();
        }
        // Errors for the air flows are shown even while the editor is locked.
        b.AddContent(30, Fehlerzeilen("luft"));
        b.CloseElement();
    };

    /// <summary>
    /// A zone drop-down for one side of a flow; the short name combines the row label and the
    /// column, for example "Row 2 – Zone A".
    /// </summary>
    private void Zonenauswahl(RenderTreeBuilder b, int stelle, GebaeudeArbeitsstand a, string spalte, string kurz,
        string anker, int? auswahl, Action<int?> setzen)
    {
        b.OpenRegion(stelle);
        b.OpenComponent<Auswahlfeld>(0);
        b.AddComponentParameter(1, "Bezeichnung", spalte);
        b.AddComponentParameter(2, "Kurzname", kurz + " – " + spalte);
        b.AddComponentParameter(3, "Eintraege", Zoneneintraege(a));
        b.AddComponentParameter(4, "Platzhalter", LuftTexte.ZoneWahl);
        b.AddComponentParameter(5, "Pruefanker", anker);
        b.AddComponentParameter(6, "Auswahl", auswahl);
        b.AddComponentParameter(7, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, (int? w) => Setze(() => setzen(w))));
        b.CloseComponent();
        b.CloseRegion();
    }

    /// <summary>Die wählbaren Zonen; eine Zone, auf die ein Luftstrom zeigt, die aber
    /// nicht in der Wahl steht, erscheint als eigene Zeile mit ihrer Nummer.</summary>
    private static IReadOnlyList<(int, string)> Zoneneintraege(GebaeudeArbeitsstand a)
    {
        // Starts from the selectable zones and adds each zone id referenced by a flow that is
        // missing there: with selectable zones 1 and 2 and a flow pointing to 5, the list ends
        // with (5, "#5").
        var eintraege = a.Zonenwahl.Select(z => (z.Id, z.Bezeichner)).ToList();
        foreach (var id in a.Luftstroeme.SelectMany(s => new[] { s.IdZoneA, s.IdZoneB })
            .OfType<int>().Distinct())
            if (eintraege.All(e => e.Item1 != id))
                eintraege.Add((id, "#" + id.ToString(CultureInfo.InvariantCulture)));
        return eintraege;
    }

    /// <summary>
    /// One alert row per finding of the given Ort, keyed by anchor, with a button that jumps to the
    /// field.
    /// </summary>
    private RenderFragment Fehlerzeilen(string ort) => b =>
    {
        foreach (var befund in _befunde.Where(x => x.Ort == ort))
        {
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "epos-gbb-anl-fehlerzeile");
            b.AddAttribute(2, "role", "alert");
            b.AddAttribute(3, "data-anker", befund.Anker);
            b.SetKey(befund.Anker);
            b.OpenElement(4, "span");
            b.AddAttribute(5, "class", "epos-gbb-anl-fehlerzeile-text");
            b.AddContent(6, befund.Meldung);
            b.CloseElement();
            b.OpenElement(7, "span");
            b.AddAttribute(8, "class", "epos-gbb-anl-fehlerzeile-woher");
            b.AddContent(9, befund.Woher);
            b.CloseElement();
            b.OpenElement(10, "button");
            b.AddAttribute(11, "type", "button");
            b.AddAttribute(12, "class", "epos-knopf epos-gbb-anl-zumfeld");
            b.AddAttribute(13, "data-anker", befund.Anker);
            b.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZumFeld(befund.Anker)));
            b.AddContent(15, GeoTexte.ZumFeld);
            b.CloseElement();
            b.CloseElement();
        }
    };

    // ------------------------------ Helfer ------------------------------------

    /// <summary>
    /// Beheiztes Volumen = Summe der Volumina der beheizten Zonen.
    /// </summary>
    private double? VolumenBeheizt
    {
        // Pairs zones and their figures by index and stops at the shorter list. Heated flags yes,
        // no, yes with volumes 100, 50 and none give 100; without any heated zone with a volume
        // the result is null.
        get
        {
            if (Stand is null) return null;
            var kv = Stand.Kennwerte;
            double? v = null;
            for (int i = 0; i < Stand.Zonen.Count && i < kv.Count; i++)
                if (Stand.Zonen[i].IstBeheizt && kv[i].Volumen is double d) v = (v ?? 0) + d;
            return v;
        }
    }

    /// <summary>
    /// Die Fläche der Räume ohne Zone; ohne bekannte Fläche ein Strich.
    /// </summary>
    private static string OhneFlaeche(IReadOnlyList<GebaeudeAnsichtRaum> ohne)
        => ohne.Any(r => r.FlaecheM2 is not null)
            ? Zonenebenenzustand.Zahl(ohne.Sum(r => r.FlaecheM2 ?? 0), 0) + " m²"
            : "—";

    private static string Zahl(double? wert, int stellen)
        => GebaeudeArbeitsstand.Zahl(wert, stellen);

    private static string Feld(string beschriftung) => GebaeudeArbeitsstand.Feld(beschriftung);

    /// <summary>
    /// Withdraws the error of the field named by the label before applying the change, so a
    /// corrected value does not keep its old error.
    /// </summary>
    private Task ModellSetzen(string label, Action weg)
    {
        Stand?.FehlerMelden((Feld(label), false));
        return Setze(weg);
    }

    /// <summary>Blendet den Zähler im Kopf der Karte aus.</summary>
    [Parameter] public bool OhneZaehler { get; set; }

    /// <summary>
    /// The order must match the mapping in Gebaeudekarte, where VDI 6007 is 0 and the daily balance
    /// 1.
    /// </summary>
    private IReadOnlyList<(int, string)> Rechenwegeintraege =>
    [
        (0, HuelleTexte.RechenwegVdi6007),
        (1, HuelleTexte.RechenwegTagesbilanz),
    ];

    /// <summary>
    /// Counts the model values the user set: null means default, and the switch counts only when
    /// true. Frame share and shading set, switch off, gives 2.
    /// </summary>
    private static int EigeneModellwerte(GebaeudeKatalogDaten s)
        => new object?[] { s.Rahmenanteil, s.Verschattungsfaktor, s.MasseanteilAussen, s.Innenflaechenfaktor,
            s.HeizungStrahlungsanteil, s.HeizleistungMax, s.AussenbauteileStrahlung ? true : null }
            .Count(w => w is not null);

    /// <summary>Der Zusatz der Modellkarte: Befunde vor eigenen Werten vor der Programmvorgabe.</summary>
    private string Modellzusatz(GebaeudeKatalogDaten s)
        => Modellfehler is > 0
            ? string.Format(CultureInfo.CurrentCulture, GeoTexte.MarkeFehler, Modellfehler)
            : EigeneModellwerte(s) is var eigen and > 0
                ? string.Format(CultureInfo.CurrentCulture, GeoTexte.ModellEigen, eigen)
                : GeoTexte.ModellVorgabe;

    /// <summary>
    /// The number of findings in the model group; it drives both the error class and the group's
    /// caption.
    /// </summary>
    private int Modellfehler => _befunde.Count(x => x.Ort == "modell");

    /// <summary>
    /// Formats a program default as the placeholder text of a model field.
    /// </summary>
    private string Vorgabe(double wert) => GebaeudeArbeitsstand.Vorgabe(wert, HuelleTexte);

    /// <summary>
    /// Without a view, rooms cannot be gathered, empty zones are not marked as "leer", and table
    /// positions fall back to the zone index.
    /// </summary>
    [Parameter] public GebaeudeAnsichtDaten? Ansicht { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The anchor is cleared before the await, so later renders do not scroll again; the module
        // is imported for each jump, disposed by await using, and any failure is dropped.
        if (_ankerZiel is { } anker) { _ankerZiel = null; try { await using var js = await Js.InvokeAsync<IJSObjectReference>("import", "./_content/EPOS.UI/epos-sprung.js"); await js.InvokeAsync<bool>("ankerInSicht", Sprungwurzel, anker); } catch (Exception) { } }
        if (!LueckenGeaendert.HasDelegate) return;
        // The signature joins anchor and count, for example "a:2|b:0"; since it starts null, even
        // an empty first list is reported once.
        var satz = Luecken();
        // Nur bei geänderter Signatur melden.
        var signatur = string.Join("|", satz.Select(x => x.Anker + ":" + x.Anzahl.ToString(CultureInfo.InvariantCulture)));
        if (signatur == _lueckensignatur) return;
        _lueckensignatur = signatur;
        await LueckenGeaendert.InvokeAsync(satz);
    }

    private string? _lueckensignatur;

    /// <summary>
    /// The gap list comes straight from the zone state; OnAfterRenderAsync reports it, and it is
    /// public, so the host can ask too.
    /// </summary>
    public IReadOnlyList<Luecke> Luecken() => E.Luecken();

    /// <summary>
    /// Asks the zone state anew on each access.
    /// </summary>
    private IReadOnlyList<GebaeudeAnsichtRaum> OhneZone => E.RaeumeOhneZone();

    /// <summary>Die Zonen der Tabelle mit ihrer Stelle in der Ansicht.</summary>
    private IEnumerable<(ZoneDaten Z, int Stelle)> TabellenZonen()
    {
        // Yields each zone with its colour position: the view's position when the view knows the
        // zone, otherwise its index in Stand.
        if (Stand is null) yield break;
        for (int i = 0; i < Stand.Zonen.Count; i++)
        {
            var z = Stand.Zonen[i];
            // With NurFehlende only zones that have a gap are yielded.
            if (NurFehlende && Lueckenart(z) is null) continue;
            yield return (z, Ansicht?.Zone(GebaeudeAnsichtweg.Zonenschluessel(z.Id))?.Stelle ?? i);
        }
    }

    /// <summary>Die Lücke der Zeile: "leer" ohne Räume (nur mit Ansicht), "kond" ohne Konditionierung.</summary>
    private string? Lueckenart(ZoneDaten z)
    {
        // "leer" takes precedence over "kond", and needs a view, because without one the room
        // lists cannot be trusted to be complete.
        if (Ansicht is not null && E.RaeumeVon(z.Id).Count == 0) return "leer";
        return E.OhneKonditionierung(z) ? "kond" : null;
    }

    /// <summary>Eine auswählbare Raumzeile unter ihrer Zone.</summary>
    private RenderFragment Raumzeile(GebaeudeAnsichtRaum r, bool ohneZone) => b =>
    {
        // A room row under its zone or in the unassigned group; clicking selects the room by its
        // code.
        var kennung = r.Kennung;
        var ausgewaehlt = Wahl?.Raumkennung == kennung;
        // Rooms without a storey or with an empty storey name show the fallback text.
        var geschoss = E.GeschossVon(kennung)?.Name is { Length: > 0 } n ? n
            : Texte.GeschossOhne;

        b.OpenElement(0, "tr");
        b.AddAttribute(1, "class", "epos-gbb-zne-raum" + (ohneZone ? " epos-gbb-zne-raum--ohne" : ""));
        b.AddAttribute(2, "data-raum", kennung);
        b.AddAttribute(3, "aria-selected", ausgewaehlt ? "true" : "false");
        b.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Waehle(Zonenebenenwahl.Raum(kennung))));
        b.SetKey("r" + kennung);
        b.OpenElement(5, "td");
        b.AddAttribute(6, "class", "epos-gbb-zne-name epos-gbb-zne-raumname");
        b.OpenElement(7, "span");
        b.AddContent(8, r.Name);
        b.CloseElement();
        b.AddContent(9, " ");
        b.OpenElement(10, "span");
        b.AddAttribute(11, "class", "epos-gbb-zne-leise");
        b.AddMarkupContent(12, "· ");
        b.AddContent(13, geschoss);
        b.CloseElement();
        b.CloseElement();
        b.OpenElement(14, "td");
        b.AddAttribute(15, "class", "epos-gbb-zne-zahl");
        b.AddContent(16, r.Flaeche);
        b.CloseElement();
        // The empty cells keep the seven columns: name, area, three empty, profile note, one
        // empty.
        b.AddMarkupContent(17, "<td></td><td></td><td></td>");
        b.OpenElement(18, "td");
        b.AddAttribute(19, "class", "epos-gbb-zne-leise");
        // Rooms of a zone show that they inherit the zone's profile; unassigned rooms leave the
        // cell empty.
        b.AddContent(20, ohneZone ? "" : Texte.Erbt);
        b.CloseElement();
        b.AddMarkupContent(21, "<td></td>");
        b.CloseElement();
    };

    // ----------------------------- Zustand ------------------------------------

    private string Zaehler() => string.Format(CultureInfo.CurrentCulture, Texte.Zaehler,
        Stand?.Zonen.Count ?? 0, Stand?.Zonen.Count(z => z.IstBeheizt) ?? 0,
        E.Raeume().Count(), OhneZone.Count);

    /// <summary>
    /// The zone's own area wins; otherwise the area summed from its rooms, else the dash.
    /// </summary>
    private string Flaechentext(ZoneDaten z)
        => (z.Nutzflaeche ?? E.Summe(z.Id)?.FlaecheM2) is { } f
            ? Zonenebenenzustand.Zahl(f, 0) + " m²" : "—";

    /// <summary>
    /// The zone's height wins over the building height; two decimals, as against none for area and
    /// volume.
    /// </summary>
    private string Hoehentext(ZoneDaten z)
        => (z.Raumhoehe ?? Stand?.Stand.Raumhoehe) is { } h ? Zonenebenenzustand.Zahl(h, 2) + " m" : "—";

    /// <summary>
    /// Without an own volume, area times height: 80 m² and 2.5 m give 200 m³; if either is missing
    /// the product is null and the dash appears.
    /// </summary>
    private string Volumentext(ZoneDaten z)
        => (z.Volumen ?? (z.Nutzflaeche ?? E.Summe(z.Id)?.FlaecheM2) *
            (z.Raumhoehe ?? Stand?.Stand.Raumhoehe)) is { } vol ? Zonenebenenzustand.Zahl(vol, 0) + " m³" : "—";

    /// <summary>Das Nutzungsprofil der Zone, sonst ihre Kalendernutzung.</summary>
    private string Profiltext(ZoneDaten z)
        => !string.IsNullOrWhiteSpace(z.Nutzungsprofil)
            ? z.Nutzungsprofil
            : !string.IsNullOrWhiteSpace(z.Kalendernutzung)
                ? z.Kalendernutzung
                : Texte.ProfilKeins;

    // ----------------------------- Gesten --------------------------------------

    private Task Waehle(Zonenebenenwahl w) => WahlChanged.InvokeAsync(w);

    /// <summary>
    /// A lock shows its reason in the card instead of raising ZoneNeu; without a lock any old
    /// message is cleared first.
    /// </summary>
    private Task BeiNeueZone()
    {
        if (NeueZoneSperre is { } sperre)
        {
            _sperrmeldung = sperre;
            return Task.CompletedTask;
        }
        _sperrmeldung = null;
        return ZoneNeu.InvokeAsync();
    }

    /// <summary>
    /// The option value is parsed with the invariant culture; a value that is not an integer is
    /// ignored.
    /// </summary>
    private Task BeiRegel(ChangeEventArgs e)
        => int.TryParse(e.Value?.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int id)
            ? ZonenregelGewaehlt.InvokeAsync(id)
            : Task.CompletedTask;

    /// <summary>
    /// Adapter passed to the zone state, which decides when to assign a room to a zone.
    /// </summary>
    private Task Zuordnen(string raum, int zone) => RaumZuordnen.InvokeAsync((raum, zone));

    /// <summary>Hängt einen Raum in eine andere Zone um; ohne Empfänger meldet die Karte die Sperre.</summary>
    public async Task Umhaengen(string raum, int zielId)
    {
        // Public methods are not event handlers, so the re-render is requested here explicitly in
        // every branch.
        if (!RaumZuordnen.HasDelegate)
        {
            _sperrmeldung = Texte.SperreUmh;
            StateHasChanged();
            return;
        }
        _sperrmeldung = null;
        // The host hears of a change only when the zone state reports that a room was actually
        // moved.
        if (await E.Umhaengen(raum, zielId, Zuordnen))
            await Geaendert.InvokeAsync();
        StateHasChanged();
    }

    /// <summary>Eine Umhängung aus der Ansicht; Ziele, die keine Zone sind, bleiben ohne Wirkung.</summary>
    public Task AusAnsicht(GebaeudeRaumumhaengung u)
        => GebaeudeAnsichtweg.ZoneAus(u.Zielzone) is { } zone
            ? Umhaengen(u.Raum, zone)
            : Task.CompletedTask;

    /// <summary>
    /// Undoes through the zone state, which again reports through Zuordnen; Geaendert follows only
    /// when it returns true.
    /// </summary>
    public async Task Zuruecknehmen()
    {
        if (await E.Zuruecknehmen(Zuordnen))
            await Geaendert.InvokeAsync();
        StateHasChanged();
    }

    /// <summary>
    /// The common path for every edit: apply the change synchronously, then notify the host and
    /// recompute the findings.
    /// </summary>
    private async Task Setze(Action weg)
    {
        weg();
        await Nachgezogen();
    }

    /// <summary>Die Bauartvorgaben — Ziffern wandern nicht, die Wörter ordnet der
    /// Aufrufer.</summary>
    private IReadOnlyList<(int, string)> Bauarteintraege
        => Beschriftungen.Bauarten.Select((t, i) => (i, t)).ToList();
}
