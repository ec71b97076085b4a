/*
 * A Blazor inspector panel that shows one selected zone or one selected room of the building
 * envelope. It does not hold the edited data itself. On each parameter set it binds the level
 * state E to the working state, and the render path then picks a branch from the selection. A zone
 * is shown with numeric fields that write straight onto the ZoneDaten object, a profile choice
 * with its follow-up question, and jump buttons. A room is shown with a gap notice, read-only
 * values, a reassignment dropdown and an undo button. Every edit is reported upward through
 * Geaendert or a more specific callback, so the parent rereads its view. The panel keeps a cached
 * KonditionierungBearbeitung for the selected zone and the message of the last blocked action.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Der Inspektor der Gebäudehüllen-Ebene: eine Raumzeile – ihre Zonenangehörigkeit
/// wechseln oder zurücknehmen – oder eine Zonenzeile – ihre Werte ändern.
/// </summary>
public class ZonenInspektorHuelle : ComponentBase, IDisposable
{
    /// <summary>Die Hilfe-Seite des Reiters.</summary>
    public const string HILFESCHLUESSEL = "ZonenInspektor.btn_Help";

    /// <summary>Die Anmeldung des Inspektors bei der KI-Maske.</summary>
    private KiMaskenanmeldung _kiMaske;

    /// <summary>Die Konditionierungsbearbeitung der gewählten Zone und die Zone, zu der sie gehört.</summary>
    private KonditionierungBearbeitung _kond;
    /// <summary>
    /// The zone object that _kond was built for. The getter compares it by reference, so any
    /// different ZoneDaten instance causes a rebuild, even one that carries the same id.
    /// </summary>
    private ZoneDaten _kondZone;

    /// <summary>
    /// Registers the inspector with the KI mask under the key "ZonenInspektor". The view reads
    /// Konditionierungsbearbeitung through a delegate, so it sees the current selection at read
    /// time rather than the one at registration. The refresh hook runs Geaendert on the component's
    /// dispatcher through InvokeAsync and discards the returned task.
    /// </summary>
    protected override void OnInitialized() =>
        _kiMaske = KiMaskenanmeldung.Fuer("ZonenInspektor", () => new ZonenKiSicht
        {
            KonditionierungLesen = () => Konditionierungsbearbeitung
        }, new KiMaskenhaken { Auffrischen = () => _ = InvokeAsync(() => Geaendert.InvokeAsync()) });

    /// <summary>
    /// Ends the KI mask registration. The null-conditional covers a Dispose that runs before
    /// OnInitialized has set the field.
    /// </summary>
    public void Dispose() => _kiMaske?.Dispose();

    /// <summary>Die Texte des Zonendialogs.</summary>
    [Parameter] public ZonenDialogTexte ZonendialogTexte { get; set; } = new();

    /// <summary>Die Hüllentexte des Reiters.</summary>
    [Parameter] public GebaeudeHuelleTexte HuelleTexte { get; set; } = new();

    /// <summary>Die Texte der Ebene.</summary>
    [Parameter] public ZonenebeneTexte Texte { get; set; } = new();

    /// <summary>Die Texte der Geometrie-Bahn.</summary>
    [Parameter] public GeometrieAnlageTexte GeoTexte { get; set; } = new();

    /// <summary>Der Konditionierungsweg der Ebene.</summary>
    [Parameter] public KonditionierungWeg Konditionierung { get; set; }

    /// <summary>
    /// Handed to KonditionierungBearbeitung as a delegate, so a later change of this parameter is
    /// seen without rebuilding the cached instance.
    /// </summary>
    [Parameter] public KonditionierungTexte KonditionierungTexte { get; set; } = new();

    /// <summary>Die Texte zur Übernahme eines Nutzungsprofils.</summary>
    [Parameter] public RaumnutzungTexte ProfilTexte { get; set; } = new();

    /// <summary>Ob unter einer Zonenzeile die weiteren Werte erscheinen.</summary>
    [Parameter] public bool MitWeiterenWerten { get; set; }

    /// <summary>Die Zonentexte des Gebäudes.</summary>
    [Parameter] public GebaeudeZonenTexte ZonenTexte { get; set; } = new();

    /// <summary>
    /// Fallback level state that E creates on first access, and only while no shared Ebene is
    /// passed. It lives as long as the component, so its undo count and messages survive
    /// re-renders.
    /// </summary>
    private Zonenebenenzustand _eigene;

    /// <summary>Der Eintrag für eine NEUE Zone im Umhaengen-Wahlfeld.</summary>
    public const int NEUE_ZONE = -1;

    /// <summary>Die Ebene des Reiters: von List.razor geteilt, sonst eine eigene.</summary>
    [Parameter] public Zonenebenenzustand Ebene { get; set; }

    /// <summary>
    /// Stand, Ansicht, Raumsummen and Vorgabeprofil go to E.Binden on every parameter set. Stand
    /// also resolves zone ids to ZoneDaten throughout the panel, and most branches treat a null
    /// Stand as "no zone".
    /// </summary>
    [Parameter] public GebaeudeArbeitsstand Stand { get; set; }
    [Parameter] public GebaeudeAnsichtDaten Ansicht { get; set; }
    [Parameter] public Func<IReadOnlyDictionary<int, ZonenRaumsumme.Raumsumme>> Raumsummen { get; set; }
    [Parameter] public Func<string, string> Vorgabeprofil { get; set; }
    /// <summary>
    /// The current selection. A ZonenId that Stand can resolve wins over Raumkennung in the render
    /// path, in Titel and in Unterzeile.
    /// </summary>
    [Parameter] public Zonenebenenwahl Wahl { get; set; }
    /// <summary>Regel-Startzonenvorschlag: Raumkennung -> Zonen-Id|null.</summary>
    [Parameter] public Func<string, int?> Regelvorschlag { get; set; }
    /// <summary>Raum umhaengen (Raumkennung, Zielzonen-Id).</summary>
    [Parameter] public EventCallback<(string Raum, int ZonenId)> RaumZuordnen { get; set; }
    /// <summary>Die Ansicht muss neu gelesen werden.</summary>
    [Parameter] public EventCallback Geaendert { get; set; }
    /// <summary>
    /// Receives a GebaeudeBereichssprung built by Springe. Whether a delegate is bound decides if
    /// the two jump buttons of the zone row are rendered.
    /// </summary>
    [Parameter] public EventCallback<GebaeudeBereichssprung> Springen { get; set; }
    /// <summary>
    /// Rendered as a button in the zone row and in the gap notice of the room row, in each case
    /// only when a delegate is bound.
    /// </summary>
    [Parameter] public EventCallback ZonenProfile { get; set; }
    /// <summary>
    /// Receives the id of the shown zone. Without a bound delegate the button is left out.
    /// </summary>
    [Parameter] public EventCallback<int> BauteilAnlegen { get; set; }

    /// <summary>Eine NEUE ZONE als Umhaengen-Ziel: die Einrichtung legt sie an.</summary>
    [Parameter] public EventCallback ZoneNeu { get; set; }

    /// <summary>Ein Nutzungsprofil für die Zone gewählt: die Einrichtung übernimmt es.</summary>
    [Parameter] public EventCallback<(int ZonenId, long Profil)> ProfilGewaehlt { get; set; }

    /// <summary>Eine offene Profilfrage wurde mit Ja beantwortet; gemeldet wird die Zonen-Id.</summary>
    [Parameter] public EventCallback<int> KonditionierungGeaendert { get; set; }

    /// <summary>
    /// Der Sperrgrund der Zone: ist er gesetzt, ändern die weiteren Werte eine Kopie
    /// und melden den Grund über <see cref="Gesperrt"/>.
    /// </summary>
    [Parameter] public string ZonenSperre { get; set; }
    /// <summary>
    /// Receives the ZonenSperre text when the geometry component reports a change while the zone is
    /// locked. In that case Geaendert is not raised.
    /// </summary>
    [Parameter] public EventCallback<string> Gesperrt { get; set; }

    /// <summary>Die Pflege der Anteile einer Zone.</summary>
    [Parameter] public EventCallback AnteilePflegen { get; set; }

    /// <summary>
    /// Short alias for the zone dialog texts used as field labels in Zonenwerte.
    /// </summary>
    private ZonenDialogTexte ZT => ZonendialogTexte;

    /// <summary>Der Zustand der Ebene – der geteilte, oder die eigene Instanz.</summary>
    public Zonenebenenzustand E => Ebene ?? (_eigene ??= new Zonenebenenzustand());

    /// <summary>Die Konditionierungsbearbeitung der gewählten Zone, neu angelegt, sobald die Zone wechselt.</summary>
    public KonditionierungBearbeitung Konditionierungsbearbeitung
    {
        // Returns null without Stand, without a selected zone id, or when Stand does not know that
        // id. Otherwise it hands out the cached instance as long as the same zone object stays
        // selected. Because of this, repeated reads within one render, such as the question check
        // and the profile dropdown, work on one object.
        get
        {
            if (Stand is null || Wahl?.ZonenId is not int id || Stand.ZoneMitId(id) is not { } zone) return null;
            // A switch to another zone object replaces the cached instance. Example: selecting
            // zone 3, then 5, then 3 again builds three separate instances, and whatever was
            // pending on the first is not kept.
            if (_kond is null || !ReferenceEquals(_kondZone, zone))
            {
                _kondZone = zone;
                // Konditionierung and KonditionierungTexte are passed as lambdas, so parameter
                // values set after construction are read at each use.
                _kond = new KonditionierungBearbeitung(Stand, zone, () => Konditionierung, () => KonditionierungTexte, null);
            }
            return _kond;
        }
    }

    /// <summary>
    /// Runs before every render that follows a parameter change. As a result E.Raum, E.ZoneVonRaum
    /// and the other lookups in the render methods work on the current Stand and Ansicht.
    /// </summary>
    protected override void OnParametersSet() => E.Binden(Stand, Ansicht, Raumsummen, Vorgabeprofil);

    /// <summary>
    /// Renders a single wrapper div whose data-art carries Wahl.Art, or an empty string when
    /// nothing is selected. Inside it comes exactly one of three contents.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-gbb-zne-insp");
        __builder.AddAttribute(2, "data-art", Wahl?.Art ?? "");
        // The zone branch needs Stand and a zone id that Stand resolves. A stale id falls through
        // to the room branch. Example: ZonenId 7 of a deleted zone together with Raumkennung "R1"
        // shows room R1.
        if (Stand is not null && Wahl?.ZonenId is int zid && Stand.ZoneMitId(zid) is { } zone)
            Zonenzeile(__builder, zid, zone);
        else if (Wahl?.Raumkennung is { } kennung && E.Raum(kennung) is { } raum)
            Raumzeile(__builder, kennung, raum);
        else
        {
            // Shown when the selection resolves neither to a zone nor to a room known to E.
            __builder.OpenElement(247, "p");
            __builder.AddAttribute(248, "class", "epos-leisezeile epos-gbb-zne-insp-leer");
            __builder.AddContent(249, Texte.InspKeine);
            __builder.CloseElement();
        }
        __builder.CloseElement();
    }

    /// <summary>Die Zonenzeile: Werte, Profilfrage, Konditionierung und Knöpfe.</summary>
    private void Zonenzeile(RenderTreeBuilder __builder, int zid, ZoneDaten zone)
    {
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "epos-gbb-zne-insp-zone");
        __builder.AddAttribute(5, "data-zone", zid);
        // Keyed per zone, prefixed "z" where rooms use "r". A switch to another zone therefore
        // replaces the subtree and its child fields instead of reusing their state.
        __builder.SetKey("z" + zid.ToString());
        __builder.OpenComponent<Formularraster>(6);
        // The four value cells are passed as child content of the form grid. The lambda captures
        // zid and zone of this render.
        __builder.AddAttribute(7, "KindInhalt", (RenderFragment)(b => Zonenwerte(b, zid, zone)));
        __builder.CloseComponent();

        // Reading the property may create the bearbeitung. The question dialog appears only while
        // that instance reports an open question.
        if (Konditionierungsbearbeitung?.OffeneFrage is { } frage)
        {
            __builder.OpenComponent<Rueckfrage>(72);
            __builder.AddComponentParameter(73, "Offen", true);
            __builder.AddComponentParameter(74, "TitelText", frage.Titel);
            __builder.AddComponentParameter(75, "Frage", frage.Text);
            __builder.AddComponentParameter(76, "VorgabeNein", frage.VorgabeNein);
            __builder.AddComponentParameter(77, "JaText", Texte.Ja);
            __builder.AddComponentParameter(78, "NeinText", Texte.Nein);
            // The callback type admits null as well as true and false. ProfilfrageBeantwortet
            // handles all three.
            __builder.AddComponentParameter(79, "Beantwortet", EventCallback.Factory.Create<bool?>(this, ProfilfrageBeantwortet));
            __builder.CloseComponent();
        }

        // Computed once per render. It drives the data-kond attribute, the status text, and the
        // primary style of the usage jump button.
        var ohneKond = E.OhneKonditionierung(zone);
        __builder.OpenElement(80, "p");
        __builder.AddAttribute(81, "class", "epos-gbb-zne-kond");
        __builder.AddAttribute(82, "data-kond", ohneKond ? "fehlt" : "ok");
        __builder.OpenElement(83, "span");
        __builder.AddAttribute(84, "class", "epos-gbb-zne-kond-name");
        __builder.AddContent(85, Texte.LblKond);
        __builder.AddContent(86, ":");
        __builder.CloseElement();
        __builder.AddMarkupContent(87, " ");
        __builder.OpenElement(88, "span");
        __builder.AddAttribute(89, "class", "epos-gbb-zne-kond-wert");
        __builder.AddContent(90, ohneKond ? Texte.KondFehlt : Texte.KondOk);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(91, " ");
        __builder.OpenElement(92, "p");
        __builder.AddAttribute(93, "class", "epos-leisezeile epos-gbb-zne-erklaer");
        __builder.AddContent(94, Texte.ErklZone);
        __builder.CloseElement();
        __builder.AddMarkupContent(95, " ");

        __builder.OpenElement(96, "div");
        __builder.AddAttribute(97, "class", "epos-zeilenknoepfe epos-gbb-zne-aktionen");
        // Each button group below depends on its callback being bound, so a host can leave out any
        // of them.
        if (ZonenProfile.HasDelegate)
        {
            __builder.OpenElement(98, "button");
            __builder.AddAttribute(99, "type", "button");
            __builder.AddAttribute(100, "class", "epos-knopf epos-gbb-zne-blatt-a");
            __builder.AddAttribute(101, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZonenProfile.InvokeAsync()));
            __builder.AddContent(102, Texte.KnZonenProfile);
            __builder.CloseElement();
        }
        if (Springen.HasDelegate)
        {
            __builder.OpenElement(103, "button");
            __builder.AddAttribute(104, "type", "button");
            // The usage button is styled as primary only while the zone lacks conditioning, which
            // points the user to where that is set.
            __builder.AddAttribute(105, "class", "epos-knopf epos-gbb-zne-zur-nutzung" + (ohneKond ? " epos-knopf--primaer" : ""));
            // Example: Ziel("nutzung", 4) gives "nutzung.zone4". The same string goes into the
            // jump that Springe sends.
            __builder.AddAttribute(106, "data-ziel", Ziel("nutzung", zid));
            __builder.AddAttribute(107, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Springe("nutzung", zid)));
            __builder.AddContent(108, Texte.KnNutzung);
            __builder.CloseElement();
            __builder.AddMarkupContent(109, " ");
            __builder.OpenElement(110, "button");
            __builder.AddAttribute(111, "type", "button");
            __builder.AddAttribute(112, "class", "epos-knopf epos-gbb-zne-zur-anlage");
            __builder.AddAttribute(113, "data-ziel", Ziel("anlage", zid));
            __builder.AddAttribute(114, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Springe("anlage", zid)));
            __builder.AddContent(115, Texte.KnUebergabe);
            __builder.CloseElement();
        }
        if (BauteilAnlegen.HasDelegate)
        {
            __builder.OpenElement(116, "button");
            __builder.AddAttribute(117, "type", "button");
            __builder.AddAttribute(118, "class", "epos-knopf epos-gbb-zne-bauteil-neu");
            // The label joins the zone name and the button text, so assistive tools can tell the
            // buttons of different zones apart.
            __builder.AddAttribute(119, "aria-label", zone.Bezeichner + " – " + Texte.KnBauteil);
            __builder.AddAttribute(120, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BauteilAnlegen.InvokeAsync(zid)));
            __builder.AddContent(121, Texte.KnBauteil);
            __builder.CloseElement();
        }
        __builder.CloseElement();

        // WeitereWerte reads Stand directly, so it is only built when Stand is present and the
        // host asked for the extra values.
        if (MitWeiterenWerten && Stand is not null)
            __builder.AddContent(122, WeitereWerte(Stand, zone));
        __builder.CloseElement();
    }

    /// <summary>Die Werte der Zone im Formularraster.</summary>
    private void Zonenwerte(RenderTreeBuilder __builder, int zid, ZoneDaten zone)
    {
        // Each of the four cells pairs an input, a check anchor built by A, and an origin mark
        // from Marke that uses the same column name as the write.
        __builder.OpenElement(8, "div");
        __builder.AddAttribute(9, "class", "epos-gbb-zne-insp-zelle");
        __builder.AddAttribute(10, "data-feld", "flaeche");
        __builder.OpenComponent<Zahlenfeld>(11);
        __builder.AddComponentParameter(12, "Bezeichnung", ZT.LabelNutzflaeche);
        __builder.AddComponentParameter(13, "Einheit", "m²");
        // The cast gives the minimum the nullable type instead of a plain double.
        __builder.AddComponentParameter(14, "Min", (double?)0d);
        // Example: zone id 12 gives the anchor "huelle.zone12.flaeche".
        __builder.AddComponentParameter(15, "Pruefanker", A(zid, "flaeche"));
        __builder.AddComponentParameter(16, "Wert", zone.Nutzflaeche);
        // A cleared field arrives as null. The null is written to the zone, and leer is passed as
        // true, so the origin record knows the value was emptied.
        __builder.AddComponentParameter(17, "WertChanged", EventCallback.Factory.Create<double?>(this,
            w => Herkunftswert(zone, "Nutzflaeche", w is null, () => zone.Nutzflaeche = w)));
        __builder.CloseComponent();
        __builder.AddMarkupContent(18, " ");
        __builder.AddContent(19, Marke(zone, "Nutzflaeche", "flaeche"));
        __builder.CloseElement();
        __builder.AddMarkupContent(20, " ");

        __builder.OpenElement(21, "div");
        __builder.AddAttribute(22, "class", "epos-gbb-zne-insp-zelle");
        __builder.AddAttribute(23, "data-feld", "raumhoehe");
        __builder.OpenComponent<Zahlenfeld>(24);
        __builder.AddComponentParameter(25, "Bezeichnung", ZT.LabelRaumhoehe);
        __builder.AddComponentParameter(26, "Einheit", "m");
        __builder.AddComponentParameter(27, "Min", (double?)0d);
        __builder.AddComponentParameter(28, "Pruefanker", A(zid, "raumhoehe"));
        __builder.AddComponentParameter(29, "Wert", zone.Raumhoehe);
        __builder.AddComponentParameter(30, "WertChanged", EventCallback.Factory.Create<double?>(this,
            w => Herkunftswert(zone, "Raumhoehe", w is null, () => zone.Raumhoehe = w)));
        __builder.CloseComponent();
        __builder.AddMarkupContent(31, " ");
        __builder.AddContent(32, Marke(zone, "Raumhoehe", "raumhoehe"));
        __builder.CloseElement();
        __builder.AddMarkupContent(33, " ");

        __builder.OpenElement(34, "div");
        __builder.AddAttribute(35, "class", "epos-gbb-zne-insp-zelle");
        __builder.AddAttribute(36, "data-feld", "volumen");
        __builder.OpenComponent<Zahlenfeld>(37);
        __builder.AddComponentParameter(38, "Bezeichnung", ZT.LabelVolumen);
        __builder.AddComponentParameter(39, "Einheit", "m³");
        __builder.AddComponentParameter(40, "Min", (double?)0d);
        __builder.AddComponentParameter(41, "Pruefanker", A(zid, "volumen"));
        __builder.AddComponentParameter(42, "Wert", zone.Volumen);
        __builder.AddComponentParameter(43, "WertChanged", EventCallback.Factory.Create<double?>(this,
            w => Herkunftswert(zone, "Volumen", w is null, () => zone.Volumen = w)));
        __builder.CloseComponent();
        __builder.AddMarkupContent(44, " ");
        __builder.AddContent(45, Marke(zone, "Volumen", "volumen"));
        __builder.CloseElement();
        __builder.AddMarkupContent(46, " ");

        __builder.OpenElement(47, "div");
        __builder.AddAttribute(48, "class", "epos-gbb-zne-insp-zelle");
        __builder.AddAttribute(49, "data-feld", "beheizt");
        __builder.OpenComponent<Schalter>(50);
        __builder.AddComponentParameter(51, "Bezeichnung", ZT.LabelBeheizt);
        __builder.AddComponentParameter(52, "Pruefanker", A(zid, "beheizt"));
        __builder.AddComponentParameter(53, "Wert", zone.IstBeheizt);
        // A switch always carries a value, so it is never reported as emptied.
        __builder.AddComponentParameter(54, "WertChanged", EventCallback.Factory.Create<bool>(this,
            w => Herkunftswert(zone, "IstBeheizt", false, () => zone.IstBeheizt = w)));
        __builder.CloseComponent();
        __builder.AddMarkupContent(55, " ");
        __builder.AddContent(56, Marke(zone, "IstBeheizt", "beheizt"));
        __builder.CloseElement();

        // The dropdown needs a bearbeitung that supports profiles and an unlocked zone. Otherwise
        // a read-only field shows the stored profile text, or ProfilKeins when it is blank.
        var kb = Konditionierungsbearbeitung;
        if (kb is not null && kb.MitProfilen && ZonenSperre is null)
        {
            __builder.OpenElement(57, "div");
            __builder.AddAttribute(58, "class", "epos-gbb-zne-insp-breit");
            __builder.OpenComponent<Auswahlfeld>(59);
            __builder.AddComponentParameter(60, "Bezeichnung", Texte.LblProfil);
            __builder.AddComponentParameter(61, "Pruefanker", A(zid, "profil"));
            // The entries are positions in kb.Profile(). The selection and the change handler use
            // those same positions, not profile ids.
            __builder.AddComponentParameter(62, "Eintraege", Profileintraege(kb));
            __builder.AddComponentParameter(63, "Auswahl", Profilstelle(kb, zone));
            // When the stored profile text matches no entry, the placeholder still shows that text
            // instead of the generic prompt.
            __builder.AddComponentParameter(64, "Platzhalter", ProfilPlatzhalter(zone));
            __builder.AddComponentParameter(65, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, w => ProfilWahlGeaendert(kb, w)));
            __builder.CloseComponent();
            __builder.CloseElement();
            // Leaves the method so the read-only fallback below is not rendered as well.
            return;
        }
        __builder.OpenElement(66, "div");
        __builder.AddAttribute(67, "class", "epos-gbb-zne-insp-breit");
        __builder.OpenComponent<Textfeld>(68);
        __builder.AddComponentParameter(69, "Bezeichnung", Texte.LblProfil);
        __builder.AddComponentParameter(70, "NurLesen", true);
        __builder.AddComponentParameter(71, "Wert", string.IsNullOrWhiteSpace(zone.Nutzungsprofil) ? Texte.ProfilKeins : zone.Nutzungsprofil);
        __builder.CloseComponent();
        __builder.CloseElement();
    }

    /// <summary>Die Raumzeile: Lücke, Werte, Umhaengen und Zurücknehmen.</summary>
    private void Raumzeile(RenderTreeBuilder __builder, string kennung, GebaeudeAnsichtRaum raum)
    {
        // zoneId comes from the level state. zone stays null when the room has no zone or when
        // Stand lacks that id, and both cases count as a gap. A floor whose name is null or empty
        // is shown with the GeschossOhne text.
        var zoneId = E.ZoneVonRaum(kennung);
        var zone = zoneId is int zid ? Stand?.ZoneMitId(zid) : null;
        var geschoss = E.GeschossVon(kennung) is { Name.Length: > 0 } g ? g.Name : Texte.GeschossOhne;

        __builder.OpenElement(123, "div");
        __builder.AddAttribute(124, "class", "epos-gbb-zne-insp-raum");
        __builder.AddAttribute(125, "data-raum", kennung);
        // Keyed per room with an "r" prefix, which keeps it apart from the zone keys.
        __builder.SetKey("r" + kennung);

        // The gap notice appears only for a room without a resolvable zone. The alert role makes
        // it announced.
        if (zone is null)
        {
            __builder.OpenElement(126, "div");
            __builder.AddAttribute(127, "class", "epos-gbb-zne-luecke");
            __builder.AddAttribute(128, "role", "alert");
            __builder.OpenElement(129, "p");
            __builder.AddAttribute(130, "class", "epos-gbb-zne-luecke-titel");
            __builder.AddContent(131, Texte.LueckeTitel);
            __builder.CloseElement();
            __builder.AddMarkupContent(132, " ");
            __builder.OpenElement(133, "p");
            __builder.AddAttribute(134, "class", "epos-gbb-zne-luecke-text");
            // The room name, the floor text and the area fill the three placeholders of
            // LueckeText, formatted in the current culture.
            __builder.AddContent(135, string.Format(CultureInfo.CurrentCulture, Texte.LueckeText, raum.Name, geschoss, raum.Flaeche));
            __builder.CloseElement();
            __builder.AddMarkupContent(136, " ");
            __builder.OpenElement(137, "div");
            __builder.AddAttribute(138, "class", "epos-gbb-zne-behebung");
            __builder.OpenElement(139, "p");
            __builder.AddAttribute(140, "class", "epos-gbb-zne-behebung-text");
            __builder.AddContent(141, Texte.Beheben);
            __builder.CloseElement();
            __builder.AddMarkupContent(142, " ");
            __builder.OpenElement(143, "div");
            __builder.AddAttribute(144, "class", "epos-zeilenknoepfe");
            // The rule button appears only when the suggestion gives an id that Stand also
            // resolves. A click goes through Umhaengen, so it takes the same checks as the
            // dropdown.
            if (Regelvorschlag?.Invoke(kennung) is int regel && Stand?.ZoneMitId(regel) is { } regelzone)
            {
                __builder.OpenElement(145, "button");
                __builder.AddAttribute(146, "type", "button");
                __builder.AddAttribute(147, "class", "epos-knopf epos-knopf--primaer epos-gbb-zne-nach-regel");
                __builder.AddAttribute(148, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Umhaengen(kennung, regel)));
                __builder.AddContent(149, string.Format(CultureInfo.CurrentCulture, Texte.NachRegel, regelzone.Bezeichner));
                __builder.CloseElement();
            }
            if (ZonenProfile.HasDelegate)
            {
                __builder.OpenElement(150, "button");
                __builder.AddAttribute(151, "type", "button");
                __builder.AddAttribute(152, "class", "epos-knopf epos-gbb-zne-blatt-a");
                __builder.AddAttribute(153, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZonenProfile.InvokeAsync()));
                __builder.AddContent(154, Texte.KnZonenProfile);
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }

        __builder.OpenElement(155, "dl");
        __builder.AddAttribute(156, "class", "epos-gbb-zne-werte");
        __builder.OpenElement(157, "div");
        __builder.AddAttribute(158, "class", "epos-gbb-zne-wert");
        __builder.AddAttribute(159, "data-feld", "flaeche");
        __builder.OpenElement(160, "dt");
        __builder.AddContent(161, Texte.LblFlaeche);
        __builder.CloseElement();
        __builder.AddMarkupContent(162, " ");
        __builder.OpenElement(163, "dd");
        // The room area is always marked as coming from the file, since this panel offers no way
        // to edit it.
        __builder.AddContent(164, raum.Flaeche);
        __builder.AddContent(165, " ");
        __builder.OpenElement(166, "span");
        __builder.AddAttribute(167, "class", "epos-gebk-marke epos-gebk-marke--datei epos-gbb-zne-raummarke");
        __builder.AddAttribute(168, "data-herkunft", "datei");
        __builder.AddContent(169, HuelleTexte.MarkeDatei);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(170, " ");

        __builder.OpenElement(171, "div");
        __builder.AddAttribute(172, "class", "epos-gbb-zne-wert");
        __builder.AddAttribute(173, "data-feld", "geschoss");
        __builder.OpenElement(174, "dt");
        __builder.AddContent(175, Texte.LblGeschoss);
        __builder.CloseElement();
        __builder.OpenElement(176, "dd");
        __builder.AddContent(177, geschoss);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(178, " ");

        __builder.OpenElement(179, "div");
        __builder.AddAttribute(180, "class", "epos-gbb-zne-wert");
        __builder.AddAttribute(181, "data-feld", "zone");
        __builder.OpenElement(182, "dt");
        __builder.AddContent(183, Texte.LblZone);
        __builder.CloseElement();
        __builder.AddMarkupContent(184, " ");
        __builder.OpenElement(185, "dd");
        __builder.AddAttribute(186, "class", zone is null ? "epos-gbb-zne-keine" : null);
        __builder.AddContent(187, zone?.Bezeichner ?? Texte.ZoneKeine);
        __builder.CloseElement();
        __builder.CloseElement();

        // Uses the zone's height, or the building's default when there is no zone or its height is
        // null. The result can still be null.
        var zonenhoehe = zone?.Raumhoehe ?? Stand?.Stand.Raumhoehe;
        __builder.OpenElement(188, "div");
        __builder.AddAttribute(189, "class", "epos-gbb-zne-wert");
        __builder.AddAttribute(190, "data-feld", "hoehe");
        __builder.OpenElement(191, "dt");
        __builder.AddContent(192, Texte.LblHoehe);
        __builder.CloseElement();
        // A room's own height is shown with the file mark. Otherwise the inherited zone height is
        // shown with the inherited mark, or a dash when there is none.
        if (raum.HoeheM is double eigeneHoehe)
        {
            __builder.OpenElement(193, "dd");
            __builder.AddContent(194, Zonenebenenzustand.Zahl(eigeneHoehe, 2) + " m");
            __builder.AddMarkupContent(195, " ");
            __builder.OpenElement(196, "span");
            __builder.AddAttribute(197, "class", "epos-gebk-marke epos-gebk-marke--datei epos-gbb-zne-raummarke");
            __builder.AddAttribute(198, "data-herkunft", "datei");
            __builder.AddContent(199, HuelleTexte.MarkeDatei);
            __builder.CloseElement();
            __builder.CloseElement();
        }
        else
        {
            __builder.OpenElement(200, "dd");
            __builder.AddContent(201, zonenhoehe is double h ? Zonenebenenzustand.Zahl(h, 2) + " m" : "—");
            __builder.AddMarkupContent(202, " ");
            __builder.OpenElement(203, "span");
            __builder.AddAttribute(204, "class", "epos-gebk-marke epos-gebk-marke--geerbt epos-gbb-zne-raummarke");
            __builder.AddAttribute(205, "data-herkunft", "geerbt");
            __builder.AddContent(206, Texte.MarkeZone);
            __builder.CloseElement();
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.CloseElement();

        // The note needs both heights and a gap of at least 0.005 m. Example: room 2.75 and zone
        // 2.60 give a note, while room 2.753 and zone 2.75 do not.
        if (raum.HoeheM is double raumhoehe && zonenhoehe is double zh && Math.Abs(raumhoehe - zh) >= 0.005)
        {
            __builder.OpenElement(207, "p");
            __builder.AddAttribute(208, "class", "epos-gbb-zne-abweichung epos-gbb-zne-hoehenhinweis");
            __builder.AddAttribute(209, "role", "note");
            __builder.AddContent(210, string.Format(CultureInfo.CurrentCulture, Texte.HoeheAbweichung,
                Zonenebenenzustand.Zahl(raumhoehe, 2), Zonenebenenzustand.Zahl(zh, 2)));
            __builder.CloseElement();
        }

        __builder.OpenComponent<Formularraster>(211);
        // The reassignment dropdown is rendered as child content of its own form grid. It receives
        // the current zone id so it can lock that entry.
        __builder.AddAttribute(212, "KindInhalt", (RenderFragment)(b => Umhaengefeld(b, kennung, zoneId)));
        __builder.CloseComponent();
        __builder.AddMarkupContent(222, " ");

        __builder.OpenElement(223, "div");
        __builder.AddAttribute(224, "class", "epos-zeilenknoepfe epos-gbb-zne-aktionen");
        __builder.OpenElement(225, "button");
        __builder.AddAttribute(226, "type", "button");
        __builder.AddAttribute(227, "class", "epos-knopf epos-gbb-zne-zurueck");
        // The button is never truly disabled. It only carries aria-disabled and a title, so a
        // click still reaches Zuruecknehmen, which then shows ZurueckKeins.
        __builder.AddAttribute(228, "aria-disabled", E.KannZuruecknehmen ? null : "true");
        __builder.AddAttribute(229, "title", E.KannZuruecknehmen ? null : Texte.ZurueckKeins);
        __builder.AddAttribute(230, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Zuruecknehmen));
        // When undo is possible the label includes the count from E.Zuruecknehmbar, formatted into
        // ZurueckN.
        __builder.AddContent(231, E.KannZuruecknehmen
            ? string.Format(CultureInfo.CurrentCulture, Texte.ZurueckN, E.Zuruecknehmbar)
            : Texte.Zurueck);
        __builder.CloseElement();
        __builder.CloseElement();

        // The messages and deviations come from the level state and are shown below the actions.
        if (E.Meldung is { } meldung)
        {
            __builder.OpenElement(232, "p");
            __builder.AddAttribute(233, "class", "epos-leisezeile epos-gbb-zne-umgehaengt");
            __builder.AddAttribute(234, "role", "status");
            __builder.AddContent(235, meldung);
            __builder.CloseElement();
        }
        foreach (var abweichung in E.Abweichungen)
        {
            __builder.OpenElement(236, "p");
            __builder.AddAttribute(237, "class", "epos-gbb-zne-abweichung");
            __builder.AddAttribute(238, "role", "note");
            __builder.AddContent(239, abweichung);
            __builder.CloseElement();
        }
        // Set by a blocked Umhaengen or Zuruecknehmen. Only the room row shows it.
        if (_sperrmeldung is not null)
        {
            __builder.OpenElement(240, "p");
            __builder.AddAttribute(241, "class", "epos-leisezeile epos-gbb-zne-sperre");
            __builder.AddAttribute(242, "role", "status");
            __builder.AddContent(243, _sperrmeldung);
            __builder.CloseElement();
        }
        __builder.OpenElement(244, "p");
        __builder.AddAttribute(245, "class", "epos-leisezeile epos-gbb-zne-erklaer");
        __builder.AddContent(246, Texte.ErklRaum);
        __builder.CloseElement();
        __builder.CloseElement();
    }

    /// <summary>Das Umhaengen-Wahlfeld eines Raums; die eigene Zone ist gesperrt.</summary>
    private void Umhaengefeld(RenderTreeBuilder __builder, string kennung, int? zoneId)
    {
        __builder.OpenComponent<Auswahlfeld>(213);
        __builder.AddComponentParameter(214, "Bezeichnung", Texte.Umh);
        __builder.AddComponentParameter(215, "Pruefanker", "huelle.raum.umhaengen");
        __builder.AddComponentParameter(216, "Eintraege", Umhaengeziele());
        // The selection is always passed as null, so the field falls back to its placeholder. Each
        // pick acts as a one-off command.
        __builder.AddComponentParameter(217, "Auswahl", (int?)null);
        __builder.AddComponentParameter(218, "Platzhalter", Texte.UmhWahl);
        // The room's current zone is locked as a target. A room without a zone locks nothing.
        __builder.AddComponentParameter(219, "GesperrteEintraege",
            (IReadOnlyCollection<int>)(zoneId is int eigene ? new[] { eigene } : Array.Empty<int>()));
        __builder.AddComponentParameter(220, "GesperrtHinweis", Texte.UmhEigene);
        __builder.AddComponentParameter(221, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, w => BeiUmhaengen(kennung, w)));
        __builder.CloseComponent();
    }

    /// <summary>Die Überschrift des Inspektors.</summary>
    public string Titel()
    {
        // Returns the formatted zone title, otherwise the room name, otherwise an empty string, in
        // the same precedence as the render path.
        if (Wahl?.ZonenId is int id && Stand?.ZoneMitId(id) is { } zone)
            return string.Format(CultureInfo.CurrentCulture, Texte.InspZone, zone.Bezeichner);
        if (Wahl?.Raumkennung is { } kennung && E.Raum(kennung) is { } r) return r.Name;
        return "";
    }

    /// <summary>Die Unterzeile des Inspektors (Anzahlen je Modus).</summary>
    public string Unterzeile()
    {
        // Despite its name, this variable holds the current culture used for formatting.
        var texte = CultureInfo.CurrentCulture;
        // For a zone it counts the rooms the level state assigns to it and the components stored
        // on the zone.
        if (Wahl?.ZonenId is int id && Stand?.ZoneMitId(id) is { } zone)
            return string.Format(texte, Texte.InspZoneUnter, E.RaeumeVon(id).Count, zone.Bauteile.Count);
        if (Wahl?.Raumkennung is { } kennung && E.Raum(kennung) is not null)
        {
            var geschoss = E.GeschossVon(kennung) is { Name.Length: > 0 } g ? g.Name : Texte.GeschossOhne;
            // For a room it names the floor, plus the zone when one resolves.
            return E.ZoneVonRaum(kennung) is int z && Stand?.ZoneMitId(z) is { } zone2
                ? string.Format(texte, Texte.InspRaumUnterZone, geschoss, zone2.Bezeichner)
                : string.Format(texte, Texte.InspRaumUnter, geschoss);
        }
        return "";
    }

    // ------------------------------------------------------ Arbeitsbereiche -

    /// <summary>Der Prüfanker eines Wertes der Zone.</summary>
    private static string A(int zone, string feld) =>
        "huelle.zone" + zone.ToString(CultureInfo.InvariantCulture) + "." + feld;

    /// <summary>Der Zielanker einer Zone in einem Bereich.</summary>
    public static string Ziel(string bereich, int zone) =>
        bereich + ".zone" + zone.ToString(CultureInfo.InvariantCulture);

    /// <summary>In einen Bereich zur Zone springen.</summary>
    private Task Springe(string bereich, int zone) =>
        Springen.InvokeAsync(new GebaeudeBereichssprung(bereich, Ziel(bereich, zone)));

    // ------------------------------------------------------------- Herkunft -

    /// <summary>Einen Wert der Zone von Hand setzen und seine Herkunft vermerken.</summary>
    private Task Herkunftswert(ZoneDaten z, string spalte, bool leer, Action weg)
    {
        // The value is written first, then its manual origin is recorded, and only then is the
        // parent told to reread. Without this order the reread would see the old value or the old
        // origin.
        weg();
        GeometrieZonen.VonHandGesetzt(z, spalte, leer);
        return Geaendert.InvokeAsync();
    }

    /// <summary>Die Herkunftsmarke eines Wertes der Zone.</summary>
    private RenderFragment Marke(ZoneDaten zone, string spalte, string feld) => __b =>
    {
        // An empty key means no mark, and then nothing is rendered. The key "hergeleitet" uses the
        // inherited style modifier, while every other key is used as its own modifier.
        var marke = GeometrieZonen.Marke(zone, spalte, HuelleTexte, GeoTexte);
        if (marke.Schluessel.Length > 0)
        {
            __b.OpenElement(250, "p");
            __b.AddAttribute(251, "class", "epos-herleitung epos-gbb-zne-marke");
            __b.AddAttribute(252, "data-feld", feld);
            __b.AddAttribute(253, "data-herkunft", marke.Schluessel);
            __b.OpenElement(254, "span");
            __b.AddAttribute(255, "class", "epos-gebk-marke epos-gebk-marke--" + (marke.Schluessel == "hergeleitet" ? "geerbt" : marke.Schluessel));
            __b.AddContent(256, marke.Text);
            __b.CloseElement();
            __b.CloseElement();
        }
    };

    // ----------------------------------------------- KI-Brücke Konditionierung -

    /// <summary>Die wählbaren Nutzungsprofile mit ihrer Stelle.</summary>
    private static IReadOnlyList<(int Stelle, string Text)> Profileintraege(KonditionierungBearbeitung kb) =>
        kb.Profile().Select((p, i) => (i, p.Anzeige)).ToList();

    /// <summary>
    /// Returns the position of the first profile whose Name or Anzeige equals the stored text
    /// exactly, using ordinal comparison. It returns null for blank text or when nothing matches.
    /// Example: stored "Büro" matching the entry at position 2 gives 2.
    /// </summary>
    private static int? Profilstelle(KonditionierungBearbeitung kb, ZoneDaten zone)
    {
        if (string.IsNullOrWhiteSpace(zone.Nutzungsprofil)) return null;
        var profile = kb.Profile();
        for (var i = 0; i < profile.Count; i++)
            if (string.Equals(profile[i].Name, zone.Nutzungsprofil, StringComparison.Ordinal)
                || string.Equals(profile[i].Anzeige, zone.Nutzungsprofil, StringComparison.Ordinal))
                return i;
        return null;
    }

    /// <summary>
    /// Shows the stored profile text as the placeholder, or the prompt ProfilWahl when none is
    /// stored.
    /// </summary>
    private string ProfilPlatzhalter(ZoneDaten zone) =>
        string.IsNullOrWhiteSpace(zone.Nutzungsprofil)
            ? Texte.ProfilWahl
            : zone.Nutzungsprofil;

    /// <summary>
    /// Ein Nutzungsprofil gewählt: im Gebäude-Modus übernimmt es die Einrichtung,
    /// sonst wird es auf die Zone gewählt und die Übernahme erfragt.
    /// </summary>
    private async Task ProfilWahlGeaendert(KonditionierungBearbeitung kb, int? stelle)
    {
        // Out-of-range or null positions are ignored. When ProfilGewaehlt is bound, the zone id
        // and profile id are passed upward and the zone is not touched here. Without a zone id
        // nothing is sent.
        var profile = kb.Profile();
        if (stelle is not int s || s < 0 || s >= profile.Count) return;
        if (ProfilGewaehlt.HasDelegate) // Gebäude-Modus
        {
            if (Wahl?.ZonenId is int zid) await ProfilGewaehlt.InvokeAsync((zid, profile[s].Id));
            return;
        }
        // Outside that mode the profile is chosen on the bearbeitung. A choice it rejects ends the
        // method. Otherwise a takeover question is prepared, and the following reread renders it
        // through the question dialog.
        if (!kb.ProfilWaehlen(profile[s].Id)) return;
        kb.ProfilUebernehmenFragen(ProfilTexte);
        await Geaendert.InvokeAsync();
    }

    /// <summary>Die Profilfrage beantwortet.</summary>
    private async Task ProfilfrageBeantwortet(bool? antwort)
    {
        // Recorded before answering, so the check below refers to the question that was shown. The
        // pending profile choice is then cleared whatever the answer.
        var offen = Konditionierungsbearbeitung?.OffeneFrage is not null;
        Konditionierungsbearbeitung?.Beantworten(antwort);
        Konditionierungsbearbeitung?.ProfilWaehlen(null);
        await Geaendert.InvokeAsync();
        // Eine mit Ja beantwortete offene Frage meldet die Zone weiter.
        if (offen && antwort == true && Wahl?.ZonenId is int zid) await KonditionierungGeaendert.InvokeAsync(zid);
    }

    // --------------------------------------------------------- Weitere Werte -

    /// <summary>Die weiteren Werte einer Zone: Nutzungsherkunft und Geometrie.</summary>
    private RenderFragment WeitereWerte(GebaeudeArbeitsstand stand, ZoneDaten zone) => __b =>
    {
        // Kennwerte is indexed by the position of the zone in Stand.Zonen. A zone not found, or an
        // index past the end, passes null. When a lock is set, the geometry component edits a
        // copy, so the stored zone stays unchanged.
        var zonenIndex = stand.Zonen.IndexOf(zone);
        var kennwerte = stand.Kennwerte;
        var bearbeitet = ZonenSperre is null ? zone : zone.Kopie();
        var vorgabeprofil = Vorgabeprofil?.Invoke(stand.Stand.Gebaeudeart);
        __b.OpenElement(257, "section");
        __b.AddAttribute(258, "class", "epos-gbb-zne-weitere-werte");
        __b.AddAttribute(259, "aria-label", Texte.WeitereWerte);
        __b.OpenElement(260, "p");
        __b.AddAttribute(261, "class", "epos-herleitung epos-gbb-zne-nutzungsherkunft");
        __b.OpenElement(262, "span");
        __b.AddAttribute(263, "class", "epos-zonennutzung");
        __b.AddAttribute(264, "data-geerbt", Zonennutzung.GanzGeerbt(zone) ? "ganz" : Zonennutzung.Geerbt(zone).Count > 0 ? "teil" : "nein");
        __b.AddContent(265, Zonennutzung.Text(zone, vorgabeprofil, ZonenTexte, KonditionierungTexte));
        __b.CloseElement();
        __b.CloseElement();
        __b.AddMarkupContent(266, " ");
        __b.OpenComponent<ZonenInspektorGeometrie>(267);
        __b.AddComponentParameter(268, "Zone", bearbeitet);
        __b.AddComponentParameter(269, "Arbeit", stand);
        __b.AddComponentParameter(270, "Texte", GeoTexte);
        __b.AddComponentParameter(271, "ZonendialogTexte", ZonendialogTexte);
        __b.AddComponentParameter(272, "HuelleTexte", HuelleTexte);
        __b.AddComponentParameter(273, "Kennwerte", zonenIndex >= 0 && zonenIndex < kennwerte.Count ? kennwerte[zonenIndex] : null);
        // Only findings whose ZoneId equals this zone's id are passed.
        __b.AddComponentParameter(274, "Befunde", (IReadOnlyList<AnlageFeldbefund>)E.Befunde.Where(b => b.ZoneId == zone.Id).ToList());
        __b.AddComponentParameter(275, "OhneKernwerte", true);
        var grund = ZonenSperre;
        // The lock reason is copied into a local at render time. While it is set, changes report
        // Gesperrt with that reason instead of Geaendert.
        __b.AddComponentParameter(276, "Geaendert", EventCallback.Factory.Create(this,
            grund is not null ? EventCallback.Factory.Create(this, () => Gesperrt.InvokeAsync(grund)) : Geaendert));
        __b.AddComponentParameter(277, "FehlerGemeldet", EventCallback.Factory.Create<(string, bool)>(this, WeitererFehler));
        __b.AddComponentParameter(278, "ZumFeld", EventCallback.Factory.Create<string>(this, WeiterZumFeld));
        __b.AddComponentParameter(279, "Springen", EventCallback.Factory.Create(this, Springen));
        __b.AddComponentParameter(280, "AnteilePflegen", EventCallback.Factory.Create(this, AnteilePflegen));
        // Keyed by zone id, so the geometry component is recreated per zone.
        __b.SetKey(zone.Id);
        __b.CloseComponent();
        __b.CloseElement();
    };

    /// <summary>Ein Fehler der weiteren Werte: an die Ebene, sonst an den Arbeitsstand gemeldet.</summary>
    private Task WeitererFehler((string Feld, bool WertWar) e)
    {
        // A handler on the level state takes precedence. Otherwise the error goes to the working
        // state, if any, and the parent is told to reread.
        if (E.ZonenfehlerMelden is { } uebernehmen) return uebernehmen(e);
        Stand?.FehlerMelden(e);
        return Geaendert.InvokeAsync();
    }

    /// <summary>Zu einem Feld springen, wenn die Ebene einen Weg dafür hat.</summary>
    private Task WeiterZumFeld(string anker) => E.ZumFeld?.Invoke(anker) ?? Task.CompletedTask;

    /// <summary>
    /// Die Ziele des Umhaengen-Wahlfeldes: jede Zone und, wo die Einrichtung den
    /// Weg gibt, eine NEUE Zone.
    /// </summary>
    private IReadOnlyList<(int Id, string Anzeige)> Umhaengeziele()
    {
        // Lists every zone of Stand in stored order, or nothing when there is no Stand. The
        // NEUE_ZONE entry is appended only when ZoneNeu is bound, and BeiUmhaengen routes that
        // entry to ZoneNeu instead of Umhaengen.
        var ziele = Stand?.Zonen.Select(z => (z.Id, z.Bezeichner)).ToList() ?? new List<(int, string)>();
        if (ZoneNeu.HasDelegate) ziele.Add((NEUE_ZONE, Texte.UmhNeu));
        return ziele;
    }

    /// <summary>Das Ziel-Wahlfeld: eine neue Zone anlegen oder in eine bestehende umhaengen.</summary>
    private Task BeiUmhaengen(string raum, int? ziel) =>
        ziel is not int z ? Task.CompletedTask : z == NEUE_ZONE ? ZoneNeu.InvokeAsync() : Umhaengen(raum, z);

    /// <summary>Die Zuordnung an den Aufrufer weitergeben.</summary>
    private Task Zuordnen(string raum, int zone) => RaumZuordnen.InvokeAsync((raum, zone));

    /// <summary>Die Meldung einer gesperrten Aktion.</summary>
    private string _sperrmeldung;

    /// <summary>Einen Raum in eine Zone umhaengen, mit Meldung statt still, wenn kein Weg dafür da ist.</summary>
    public async Task Umhaengen(string raum, int zielId)
    {
        // Without RaumZuordnen the move is refused with a visible message instead of silently.
        // Otherwise the message is cleared and the level state does the move, using Zuordnen to
        // pass the result to RaumZuordnen. Geaendert runs only when the level state reports
        // success, and StateHasChanged runs either way so its messages appear.
        if (!RaumZuordnen.HasDelegate)
        {
            _sperrmeldung = Texte.SperreUmh;
            StateHasChanged();
            return;
        }
        _sperrmeldung = null;
        if (await E.Umhaengen(raum, zielId, Zuordnen))
            await Geaendert.InvokeAsync();
        StateHasChanged();
    }

    /// <summary>Zuordnung zurücknehmen mit Meldung statt still.</summary>
    public async Task Zuruecknehmen()
    {
        // With nothing to undo, the method shows ZurueckKeins and stops. Otherwise the level state
        // undoes the move through Zuordnen, and the parent is told to reread only on success.
        if (!E.KannZuruecknehmen)
        {
            _sperrmeldung = Texte.ZurueckKeins;
            StateHasChanged();
            return;
        }
        if (await E.Zuruecknehmen(Zuordnen))
            await Geaendert.InvokeAsync();
        StateHasChanged();
    }
}
