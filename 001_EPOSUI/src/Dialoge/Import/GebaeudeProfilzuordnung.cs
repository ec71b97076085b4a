/*
 * Draws the profile-assignment step of the building import as one Blazor component: a header with
 * filters and bulk buttons, a selection bar, a filterable table of bundle rows with expandable
 * room rows, file zones and leftover rooms on the left, and the profile catalogue on the right
 * behind a width splitter. The component keeps the user's selection itself: whole bundles in one
 * set and single rooms in another. OnParametersSet trims both sets against each new Daten and
 * applies a preselected room. Every assignment or undo is only reported through the EventCallback
 * parameters as room lists plus a profile key. The parent applies it and passes back new Daten,
 * and selection-based actions then clear the selection. A profile reaches the selection in one of
 * three ways: a click in the catalogue, the catalogue's target button, or dragging a profile onto
 * a row.
 */
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Import;

/// <summary>Die Profilzuordnung aus dem Gebäudeimport: gewählte Bündelzeilen und einzeln gewählte Räume kommen unter ein
/// Profil im Katalog, Vorschläge lassen sich je Zeile übernehmen und Handzuordnungen zurücknehmen.</summary>
/// <remarks>
/// Das Formular ist zweigeteilt; der Katalog rechts ist der Baustein <see cref="Profilwahl"/>, seine Breite stellt ein
/// <see cref="Spaltentrenner"/> ein und merkt sie sich.
/// </remarks>
public class GebaeudeProfilzuordnung : ComponentBase
{
    /// <summary>
    /// Storage key for the catalogue width. The field initializer reads it through
    /// Spaltentrenner.Gemerkt, and the same key is handed to the splitter, so both use one stored
    /// value.
    /// </summary>
    public const string SCHLUESSEL_KATALOGBREITE = "Gebaeudeimport.Profilzuordnung.Katalogbreite";
    /// <summary>
    /// Default catalogue width handed to the splitter as Vorgabebreite. The width ends up as a
    /// pixel value in the column style.
    /// </summary>
    public const int KATALOG_VORGABE = 340;
    /// <summary>
    /// Smallest width of the right-hand catalogue column, passed to the splitter as MinRechts and
    /// also as the second argument of Gemerkt.
    /// </summary>
    public const int KATALOG_MIN = 240;
    /// <summary>
    /// Smallest width the left-hand bundle column keeps when the splitter is dragged, passed as
    /// MinLinks.
    /// </summary>
    public const int BUENDEL_MIN = 420;

    /// <summary>
    /// The initializer keeps Daten non-null until the parent supplies its own instance. Every
    /// drawing method and OnParametersSet reads from it.
    /// </summary>
    [Parameter, EditorRequired] public GebaeudeProfilzuordnungDaten Daten { get; set; } = new();
    [Parameter] public GebaeudeProfilzuordnungTexte Texte { get; set; } = new();
    /// <summary>
    /// Passed to the InfoKnopf in the header as its Schluessel.
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_GebaeudeImport.dlg_Profilzuordnung";

    /// <summary>
    /// State of the remember checkbox. It becomes the third argument of GebaeudeProfilwahl only for
    /// selection-based assignments and catalogue drops, and only with a non-empty profile. Row,
    /// zone and leftover-room adoptions always send false.
    /// </summary>
    private bool _merken = true;
    /// <summary>
    /// Keys of bundles selected as a whole. Ordinal comparison matches the comparers used for rooms
    /// and candidate keys elsewhere in the component.
    /// </summary>
    private readonly HashSet<string> _wahl = new(StringComparer.Ordinal);
    /// <summary>
    /// Identifiers of rooms selected one by one inside expanded bundles. It is kept apart from the
    /// bundle set and only merged when rooms are collected.
    /// </summary>
    private readonly HashSet<string> _raumwahl = new(StringComparer.Ordinal);
    /// <summary>
    /// Bundles whose expanded state differs from their default. Aufgeklappt combines this set with
    /// Gemischt, so the set records deviations rather than an open/closed flag.
    /// </summary>
    private readonly HashSet<string> _umgeschaltet = new(StringComparer.Ordinal);
    /// <summary>
    /// The three filter flags only narrow which bundle rows are drawn. Selections of rows they hide
    /// stay in the sets and still take part in assignments and counts.
    /// </summary>
    private bool _nurOffene;
    private bool _nurVorschlaege;
    private bool _nurBeheizte;
    /// <summary>
    /// Profile picked in the catalogue while nothing could take it. It stays stored until the
    /// target button assigns it to a later selection; null means none.
    /// </summary>
    private string? _profilwahl;
    /// <summary>
    /// The initial width comes from the stored value for the key. BreiteChanged from the splitter
    /// overwrites it afterwards.
    /// </summary>
    private int _katalogBreite = Spaltentrenner.Gemerkt(SCHLUESSEL_KATALOGBREITE, KATALOG_MIN);

    /// <summary>
    /// Disables the action buttons and checkboxes. AlleWaehlen, BeiAblage, ZuordnenGewaehlt,
    /// Aufheben and BeiProfil check it again, but the filter checkboxes and expand buttons stay
    /// usable.
    /// </summary>
    [Parameter] public bool Gesperrt { get; set; }
    /// <summary>Der Raum, der beim Öffnen gewählt ist.</summary>
    /// <remarks>Ein Wechsel zieht den Raum in die Auswahl; danach bleibt die Wahl dem Anwender.</remarks>
    [Parameter] public string? VorwahlRaum { get; set; }

    /// <summary>
    /// Receives the rooms, the profile key and the remember flag for every assignment. An empty
    /// profile key comes from the "none" button.
    /// </summary>
    [Parameter] public EventCallback<GebaeudeProfilwahl> Zuordnen { get; set; }
    /// <summary>
    /// Receives the room list to undo, either from one hand-assigned row or from the whole current
    /// selection.
    /// </summary>
    [Parameter] public EventCallback<IReadOnlyList<string>> Zuruecknehmen { get; set; }
    /// <summary>
    /// Used only by the leftover-room buttons, with the leftover's rooms and the proposed or
    /// candidate profile.
    /// </summary>
    [Parameter] public EventCallback<GebaeudeProfilwahl> InZoneZuordnen { get; set; }
    /// <summary>
    /// The three bulk callbacks carry no data; the parent decides which rooms they affect.
    /// </summary>
    [Parameter] public EventCallback AlleUebernehmen { get; set; }
    [Parameter] public EventCallback GemerkteUebernehmen { get; set; }
    [Parameter] public EventCallback AlleZuruecknehmen { get; set; }

    /// <summary>
    /// Turns the width into a CSS custom property, formatted with the invariant culture so the
    /// number does not depend on the user's locale. With 0 or less the result is null, and the
    /// style attribute is left out.
    /// </summary>
    private string? Katalogstil => _katalogBreite > 0
        ? FormattableString.Invariant($"--epos-pz-katalog-breite: {_katalogBreite}px")
        : null;

    /// <summary>
    /// Drawing order is fixed: header, selection bar, instructions, then the two-column area with
    /// the bundle side, the splitter and the catalogue. Each helper uses its own range of sequence
    /// numbers, and a new element needs a fresh number inside its helper's range so Blazor's diff
    /// stays stable.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-gebimport-pz");
        // Exposes the data's status value to the stylesheet as an attribute on the outer
        // container.
        builder.AddAttribute(2, "data-ampel", Daten.Ampel);
        KopfZeichnen(builder);
        WahlleisteZeichnen(builder);
        // The single-space markup pieces keep the whitespace between inline elements, as it would
        // be in written markup.
        builder.AddMarkupContent(108, " ");
        builder.OpenElement(109, "p");
        builder.AddAttribute(110, "class", "epos-leisezeile epos-gebimport-pz-anleitung");
        builder.AddContent(111, Texte.Anleitung);
        builder.CloseElement();
        builder.AddMarkupContent(112, " ");

        builder.OpenElement(113, "div");
        builder.AddAttribute(114, "class", "epos-gebimport-pz-spalten");
        // Marks the column container that the splitter resizes. The width is also written as a
        // data attribute, which is omitted when the width is 0 or less.
        builder.AddAttribute(115, "data-spaltentrenner-ziel");
        builder.AddAttribute(116, "data-inspbreite", _katalogBreite > 0 ? (object?)_katalogBreite : null);
        builder.AddAttribute(117, "style", Katalogstil);

        builder.OpenElement(118, "div");
        builder.AddAttribute(119, "class", "epos-gebimport-pz-buendel");
        builder.OpenElement(120, "div");
        builder.AddAttribute(121, "class", "epos-gebimport-pz-spaltenkopf");
        builder.OpenElement(122, "h3");
        builder.AddAttribute(123, "class", "epos-gebimport-pz-titel");
        builder.AddContent(124, Texte.BuendelTitel);
        builder.CloseElement();
        builder.AddMarkupContent(125, " ");
        builder.OpenElement(126, "span");
        builder.AddAttribute(127, "class", "epos-leisezeile epos-gebimport-pz-wahlzahl");
        // The badge shows WahlZahl and is announced politely by screen readers whenever the count
        // changes.
        builder.AddAttribute(128, "data-zahl", WahlZahl);
        builder.AddAttribute(129, "aria-live", "polite");
        builder.AddContent(130, Format(Texte.NGewaehlt, WahlZahl));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(131, " ");
        builder.OpenElement(132, "div");
        builder.AddAttribute(133, "class", "epos-gebimport-pz-rollbereich");
        builder.AddAttribute(134, "data-rollbereich", "buendel");
        // One scroll area holds the bundle table, the file zones and the leftover rooms, so all
        // three scroll together beside the catalogue.
        BuendelZeichnen(builder);
        DateizonenZeichnen(builder);
        RestraeumeZeichnen(builder);
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(347, " ");
        // The splitter is bound both ways. Its BreiteChanged writes _katalogBreite, which is then
        // rendered back into the style and data attributes of the column container.
        builder.OpenComponent<Spaltentrenner>(348);
        builder.AddComponentParameter(349, "Breite", _katalogBreite);
        builder.AddComponentParameter(350, "BreiteChanged", EventCallback.Factory.Create<int>(this, breite => _katalogBreite = breite));
        builder.AddComponentParameter(351, "Vorgabebreite", KATALOG_VORGABE);
        builder.AddComponentParameter(352, "MinRechts", KATALOG_MIN);
        builder.AddComponentParameter(353, "MinLinks", BUENDEL_MIN);
        builder.AddComponentParameter(354, "Variable", "--epos-pz-katalog-breite");
        builder.AddComponentParameter(355, "Schluessel", SCHLUESSEL_KATALOGBREITE);
        builder.AddComponentParameter(356, "Bezeichnung", Texte.Katalogbreite);
        builder.CloseComponent();
        builder.AddMarkupContent(357, " ");
        // The catalogue is drawn inside the column container after the splitter, making it the
        // right-hand column.
        KatalogZeichnen(builder);
        builder.CloseElement();
        builder.CloseElement();
    }

    private void KopfZeichnen(RenderTreeBuilder builder)
    {
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "epos-zeilenknoepfe epos-gebimport-pz-kopf");
        builder.OpenElement(5, "span");
        builder.AddAttribute(6, "class", "epos-leisezeile epos-gebimport-pz-zaehler");
        // Shows the summary text from Daten unchanged; this component does not count anything for
        // it.
        builder.AddContent(7, Daten.Zaehlertext);
        builder.CloseElement();
        builder.AddMarkupContent(8, " ");

        builder.OpenElement(9, "label");
        builder.AddAttribute(10, "class", "epos-gebimport-pz-filter");
        builder.OpenElement(11, "input");
        builder.AddAttribute(12, "type", "checkbox");
        builder.AddAttribute(13, "class", "epos-gebimport-pz-nuroffene");
        builder.AddAttribute(14, "checked", _nurOffene);
        // Each filter stores the checkbox state directly. e.Value is true treats anything other
        // than a boolean true as unchecked.
        builder.AddAttribute(15, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => _nurOffene = e.Value is true));
        builder.CloseElement();
        builder.AddMarkupContent(16, " ");
        builder.AddContent(17, Texte.NurOffene);
        builder.CloseElement();
        builder.AddMarkupContent(18, " ");

        builder.OpenElement(19, "label");
        builder.AddAttribute(20, "class", "epos-gebimport-pz-filter");
        builder.OpenElement(21, "input");
        builder.AddAttribute(22, "type", "checkbox");
        builder.AddAttribute(23, "class", "epos-gebimport-pz-nurvorschlaege");
        builder.AddAttribute(24, "checked", _nurVorschlaege);
        builder.AddAttribute(25, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => _nurVorschlaege = e.Value is true));
        builder.CloseElement();
        builder.AddMarkupContent(26, " ");
        builder.AddContent(27, Texte.NurVorschlaege);
        builder.CloseElement();
        builder.AddMarkupContent(28, " ");

        builder.OpenElement(29, "label");
        builder.AddAttribute(30, "class", "epos-gebimport-pz-filter");
        builder.OpenElement(31, "input");
        builder.AddAttribute(32, "type", "checkbox");
        builder.AddAttribute(33, "class", "epos-gebimport-pz-nurbeheizte");
        builder.AddAttribute(34, "checked", _nurBeheizte);
        builder.AddAttribute(35, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => _nurBeheizte = e.Value is true));
        builder.CloseElement();
        builder.AddMarkupContent(36, " ");
        builder.AddContent(37, Texte.NurBeheizte);
        builder.CloseElement();
        builder.AddMarkupContent(38, " ");

        // Number of rooms or rows that "accept all" would take, as the sum of proposal and
        // unambiguous counts in Daten. With 0 the button is disabled.
        var uebernehmbar = Daten.Vorschlag + Daten.Eindeutig;
        builder.OpenElement(39, "button");
        builder.AddAttribute(40, "type", "button");
        builder.AddAttribute(41, "class", "epos-knopf epos-gebimport-pz-alle");
        builder.AddAttribute(42, "disabled", Gesperrt || uebernehmbar == 0);
        builder.AddAttribute(43, "data-zahl", uebernehmbar);
        builder.AddAttribute(44, "title", Texte.AlleUebernehmen);
        // The header buttons only raise their callbacks. The local selection is left untouched;
        // OnParametersSet later drops keys that vanish from the new data.
        builder.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AlleUebernehmen.InvokeAsync()));
        builder.AddContent(46, Format(Texte.AlleUebernehmenZahl, uebernehmbar));
        builder.CloseElement();
        builder.AddMarkupContent(47, " ");

        builder.OpenElement(48, "button");
        builder.AddAttribute(49, "type", "button");
        builder.AddAttribute(50, "class", "epos-knopf epos-gebimport-pz-zurueck");
        // Undo-all is only enabled while Daten reports at least one hand assignment.
        builder.AddAttribute(51, "disabled", Gesperrt || Daten.Hand == 0);
        builder.AddAttribute(52, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AlleZuruecknehmen.InvokeAsync()));
        builder.AddContent(53, Texte.AlleZuruecknehmen);
        builder.CloseElement();
        builder.AddMarkupContent(54, " ");

        builder.OpenElement(55, "button");
        builder.AddAttribute(56, "type", "button");
        builder.AddAttribute(57, "class", "epos-knopf epos-gebimport-pz-gemerkte");
        builder.AddAttribute(58, "data-gemerkt", Daten.Gemerkt);
        // The remembered-assignments button depends only on Daten.Gemerkt, not on the local
        // remember checkbox.
        builder.AddAttribute(59, "disabled", Gesperrt || Daten.Gemerkt == 0);
        builder.AddAttribute(60, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => GemerkteUebernehmen.InvokeAsync()));
        builder.AddContent(61, Texte.GemerkteUebernehmen);
        builder.CloseElement();
        builder.AddMarkupContent(62, " ");

        builder.OpenComponent<InfoKnopf>(63);
        builder.AddComponentParameter(64, "Schluessel", HilfeSchluessel);
        builder.AddComponentParameter(65, "Dialogname", Texte.Titel);
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void WahlleisteZeichnen(RenderTreeBuilder builder)
    {
        // Both lists are computed once per render. The quick-pick candidates come from every
        // touched bundle, including bundles that only contain a single chosen room.
        var gewaehlte = Gewaehlte();
        var schnellwahl = Schnellwahl(Beruehrte());
        builder.OpenElement(66, "div");
        builder.AddAttribute(67, "class", "epos-zeilenknoepfe epos-gebimport-pz-wahl");
        // The hint appears only when neither a whole bundle nor a single room is selected;
        // otherwise the bar shows counts and actions.
        if (gewaehlte.Count == 0 && _raumwahl.Count == 0)
        {
            builder.OpenElement(68, "span");
            builder.AddAttribute(69, "class", "epos-leisezeile epos-gebimport-pz-hinweis");
            builder.AddContent(70, Texte.HinweisWahl);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(71, "span");
            builder.AddAttribute(72, "class", "epos-gebimport-pz-gewaehlt");
            // Fills the template with the number of selected bundles and the number of distinct
            // rooms that a click would affect. For example, two bundles with three rooms each plus
            // one extra room give 2 and 7.
            builder.AddContent(73, Format(Texte.Gewaehlt, gewaehlte.Count, GewaehlteRaeume().Count));
            builder.CloseElement();
            if (schnellwahl.Count > 0)
            {
                builder.OpenElement(74, "span");
                builder.AddAttribute(75, "class", "epos-gebimport-pz-schnellwahl-titel");
                builder.AddContent(76, Texte.Schnellwahl);
                builder.CloseElement();
                // One button per distinct candidate profile. A click sends the candidate's key
                // through ZuordnenGewaehlt, which also clears the selection.
                foreach (var kandidat in schnellwahl)
                {
                    builder.OpenElement(77, "button");
                    builder.AddAttribute(78, "type", "button");
                    builder.AddAttribute(79, "class", "epos-knopf epos-gebimport-pz-kandidat");
                    builder.AddAttribute(80, "data-profil", kandidat.Schluessel);
                    builder.AddAttribute(81, "disabled", Gesperrt);
                    builder.AddAttribute(82, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZuordnenGewaehlt(kandidat.Schluessel)));
                    builder.AddContent(83, kandidat.Text);
                    builder.CloseElement();
                }
            }

            builder.OpenElement(84, "button");
            builder.AddAttribute(85, "type", "button");
            builder.AddAttribute(86, "class", "epos-knopf epos-gebimport-pz-keine");
            builder.AddAttribute(87, "disabled", Gesperrt);
            // The "none" button assigns an empty profile key to the selection. Because the key is
            // empty, the remember flag is sent as false.
            builder.AddAttribute(88, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZuordnenGewaehlt("")));
            builder.AddContent(89, Texte.Keine);
            builder.CloseElement();

            builder.OpenElement(90, "label");
            builder.AddAttribute(91, "class", "epos-gebimport-pz-filter epos-gebimport-pz-merken");
            builder.AddAttribute(92, "title", Texte.MerkenTitel);
            builder.OpenElement(93, "input");
            builder.AddAttribute(94, "type", "checkbox");
            builder.AddAttribute(95, "class", "epos-gebimport-pz-merken-haken");
            builder.AddAttribute(96, "checked", _merken);
            builder.AddAttribute(97, "disabled", Gesperrt);
            builder.AddAttribute(98, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => _merken = e.Value is true));
            builder.CloseElement();
            builder.AddMarkupContent(99, " ");
            builder.AddContent(100, Texte.Merken);
            builder.CloseElement();
            builder.AddMarkupContent(101, " ");

            builder.OpenElement(102, "button");
            builder.AddAttribute(103, "type", "button");
            builder.AddAttribute(104, "class", "epos-knopf epos-gebimport-pz-aufheben");
            builder.AddAttribute(105, "disabled", Gesperrt);
            // Undoes the assignments of all selected rooms through Zuruecknehmen and then clears
            // the selection.
            builder.AddAttribute(106, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Aufheben));
            builder.AddContent(107, Texte.Aufheben);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    private void BuendelZeichnen(RenderTreeBuilder builder)
    {
        // Each filter narrows the list only when it is set. The proposal filter compares the
        // status text exactly with VORSCHLAG, so a bundle must match all active filters.
        var zeilen = Daten.Buendel
            .Where(b => (!_nurOffene || b.Offen)
                        && (!_nurVorschlaege || b.Stand == "VORSCHLAG")
                        && (!_nurBeheizte || b.Beheizt))
            .ToList();
        // When the filters leave no rows, a text replaces the whole table. The select-all checkbox
        // then disappears as well.
        if (zeilen.Count == 0)
        {
            builder.OpenElement(135, "p");
            builder.AddAttribute(136, "class", "epos-leisezeile epos-gebimport-pz-leer");
            builder.AddContent(137, Texte.KeinBuendel);
            builder.CloseElement();
            return;
        }

        builder.OpenElement(138, "div");
        builder.AddAttribute(139, "class", "epos-raster-huelle");
        builder.OpenElement(140, "table");
        builder.AddAttribute(141, "class", "epos-raster epos-gebimport-pz-tabelle");
        builder.OpenElement(142, "thead");
        builder.OpenElement(143, "tr");
        builder.OpenElement(144, "th");
        // The header checkbox reflects only the filtered rows. The click handler captures this
        // render's list, so toggling affects exactly the rows now shown.
        var allewahl = Allewahl(zeilen);
        builder.OpenElement(145, "button");
        builder.AddAttribute(146, "type", "button");
        builder.AddAttribute(147, "role", "checkbox");
        builder.AddAttribute(148, "class", "epos-gebimport-pz-allewahl");
        builder.AddAttribute(149, "aria-checked", allewahl);
        builder.AddAttribute(150, "data-zustand", allewahl);
        builder.AddAttribute(151, "aria-label", Texte.AlleWahl);
        builder.AddAttribute(152, "title", Texte.AlleWahl);
        builder.AddAttribute(153, "disabled", Gesperrt);
        builder.AddAttribute(154, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AlleWaehlen(zeilen)));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(155, " ");
        builder.OpenElement(156, "th");
        builder.AddContent(157, Texte.SpalteBuendel);
        builder.CloseElement();
        builder.AddMarkupContent(158, " ");
        builder.OpenElement(159, "th");
        builder.AddAttribute(160, "class", "epos-gebimport-zahl");
        builder.AddContent(161, Texte.SpalteRaeume);
        builder.CloseElement();
        builder.AddMarkupContent(162, " ");
        builder.OpenElement(163, "th");
        builder.AddAttribute(164, "class", "epos-gebimport-zahl");
        builder.AddContent(165, Texte.SpalteFlaeche);
        builder.CloseElement();
        builder.AddMarkupContent(166, " ");
        builder.OpenElement(167, "th");
        builder.AddContent(168, Texte.SpalteStand);
        builder.CloseElement();
        builder.AddMarkupContent(169, " ");
        builder.OpenElement(170, "th");
        builder.AddContent(171, Texte.SpalteVorschlag);
        builder.CloseElement();
        // An empty header cell stands above the action column, so that all seven columns line up.
        builder.AddMarkupContent(172, " <th></th>");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(173, " ");
        builder.OpenElement(174, "tbody");
        foreach (var b in zeilen)
        {
            BuendelzeileZeichnen(builder, b);
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    private void BuendelzeileZeichnen(RenderTreeBuilder builder, GebaeudeProfilbuendelDaten b)
    {
        builder.OpenElement(175, "tr");
        builder.AddAttribute(176, "class", "epos-gebimport-pz-zeile");
        builder.AddAttribute(177, "data-buendel", b.Schluessel);
        builder.AddAttribute(178, "data-stand", b.Stand);
        // aria-selected mirrors the row's checkbox so that assistive technology sees the selected
        // bundles.
        builder.AddAttribute(179, "aria-selected", _wahl.Contains(b.Schluessel) ? "true" : "false");
        builder.AddAttribute(180, "title", Texte.ZiehenHinweis);
        // HTML drag and drop only fires drop on an element whose dragover default is cancelled, so
        // every bundle row accepts catalogue drops.
        builder.AddEventPreventDefaultAttribute(181, "ondragover", true);
        // A drop passes the bundle's rooms and its key. The key lets BeiAblage decide whether the
        // drop targets the whole selection.
        builder.AddAttribute(182, "ondrop", EventCallback.Factory.Create<DragEventArgs>(this, () => BeiAblage(b.Raeume, b.Schluessel)));
        // Rows are keyed by bundle key, so Blazor keeps row elements matched when filters or data
        // reorder them.
        builder.SetKey(b.Schluessel);

        builder.OpenElement(183, "td");
        builder.OpenElement(184, "input");
        builder.AddAttribute(185, "type", "checkbox");
        builder.AddAttribute(186, "class", "epos-gebimport-pz-buendelwahl");
        builder.AddAttribute(187, "checked", _wahl.Contains(b.Schluessel));
        builder.AddAttribute(188, "aria-label", b.Anzeigename);
        builder.AddAttribute(189, "disabled", Gesperrt);
        // Selecting a whole bundle does not remove its rooms from the single-room set. Its room
        // checkboxes are disabled instead, and GewaehlteRaeume removes the duplicates.
        builder.AddAttribute(190, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => BeiWahl(b, e)));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(191, " ");

        builder.OpenElement(192, "td");
        // Expanding only makes sense with more than one room line. Single-room bundles get no
        // toggle and never show room rows.
        if (b.Raumzeilen.Count > 1)
        {
            builder.OpenElement(193, "button");
            builder.AddAttribute(194, "type", "button");
            builder.AddAttribute(195, "class", "epos-knopf epos-gebimport-pz-aufklappen");
            builder.AddAttribute(196, "aria-expanded", Aufgeklappt(b) ? "true" : "false");
            builder.AddAttribute(197, "title", Texte.Aufklappen);
            builder.AddAttribute(198, "aria-label", Texte.Aufklappen);
            builder.AddAttribute(199, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Umschalten(b)));
            // The arrow shows the current state as computed by Aufgeklappt, which depends on both
            // the mixed flag and the toggle set.
            builder.AddContent(200, Aufgeklappt(b) ? "▾" : "▸");
            builder.CloseElement();
        }
        builder.AddContent(201, b.Anzeigename);
        // The room type is appended only when it is non-empty.
        if (b.Raumart.Length > 0)
        {
            builder.OpenElement(202, "span");
            builder.AddAttribute(203, "class", "epos-leisezeile");
            builder.AddMarkupContent(204, " · ");
            builder.AddContent(205, b.Raumart);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.AddMarkupContent(206, " ");

        builder.OpenElement(207, "td");
        builder.AddAttribute(208, "class", "epos-gebimport-zahl");
        builder.AddContent(209, b.Raeume.Count);
        builder.CloseElement();
        builder.AddMarkupContent(210, " ");

        builder.OpenElement(211, "td");
        builder.AddAttribute(212, "class", "epos-gebimport-zahl");
        builder.AddContent(213, b.Flaeche);
        builder.CloseElement();
        builder.AddMarkupContent(214, " ");

        builder.OpenElement(215, "td");
        builder.OpenElement(216, "span");
        builder.AddAttribute(217, "class", "epos-gebimport-pz-stand");
        builder.AddAttribute(218, "data-stand", b.Stand);
        builder.AddContent(219, b.StandText);
        builder.CloseElement();
        if (b.Gemischt)
        {
            builder.OpenElement(220, "span");
            builder.AddAttribute(221, "class", "epos-leisezeile epos-gebimport-pz-gemischt");
            builder.AddMarkupContent(222, " · ");
            builder.AddContent(223, Texte.Gemischt);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.AddMarkupContent(224, " ");

        builder.OpenElement(225, "td");
        builder.OpenElement(226, "span");
        builder.AddAttribute(227, "class", "epos-gebimport-pz-profil");
        // An existing profile text wins. Otherwise the candidates are listed, for example "A / B"
        // for two candidates.
        builder.AddContent(228, b.ProfilText.Length > 0
            ? b.ProfilText
            : string.Join(" / ", b.Kandidaten.Select(k => k.Text)));
        builder.CloseElement();
        if (b.Begruendung.Length > 0)
        {
            builder.OpenComponent<Herleitungszeile>(229);
            builder.AddComponentParameter(230, "Text", b.Begruendung);
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.AddMarkupContent(231, " ");

        builder.OpenElement(232, "td");
        // Adopting a proposal needs both the VORSCHLAG status and a proposed profile. It sends
        // this row's rooms with the remember flag false and leaves the selection as it is.
        if (b.Stand == "VORSCHLAG" && b.Profil is { } vorschlag)
        {
            builder.OpenElement(233, "button");
            builder.AddAttribute(234, "type", "button");
            builder.AddAttribute(235, "class", "epos-knopf epos-gebimport-pz-uebernehmen");
            builder.AddAttribute(236, "disabled", Gesperrt);
            builder.AddAttribute(237, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                () => Zuordnen.InvokeAsync(new GebaeudeProfilwahl(b.Raeume, vorschlag, false))));
            builder.AddContent(238, Texte.Uebernehmen);
            builder.CloseElement();
        }
        else if (b.Stand == "HAND")
        {
            // Hand-assigned rows get a per-row undo for just their own rooms. Rows in any other
            // state have an empty action cell.
            builder.OpenElement(239, "button");
            builder.AddAttribute(240, "type", "button");
            builder.AddAttribute(241, "class", "epos-knopf epos-gebimport-pz-zeileaufheben");
            builder.AddAttribute(242, "disabled", Gesperrt);
            builder.AddAttribute(243, "title", Texte.Aufheben);
            builder.AddAttribute(244, "aria-label", b.Anzeigename + " – " + Texte.Aufheben);
            builder.AddAttribute(245, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Zuruecknehmen.InvokeAsync(b.Raeume)));
            builder.AddContent(246, Texte.AufhebenKurz);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        // Room rows follow their bundle row inside the same table body, and only while the bundle
        // is expanded.
        if (b.Raumzeilen.Count > 1 && Aufgeklappt(b))
        {
            foreach (var r in b.Raumzeilen)
            {
                RaumzeileZeichnen(builder, b, r);
            }
        }
    }

    private void RaumzeileZeichnen(RenderTreeBuilder builder, GebaeudeProfilbuendelDaten b, GebaeudeProfilraumDaten r)
    {
        builder.OpenElement(247, "tr");
        builder.AddAttribute(248, "class", "epos-gebimport-pz-raumzeile");
        builder.AddAttribute(249, "data-raum", r.Kennung);
        builder.AddAttribute(250, "data-stand", r.Stand);
        // Room rows also accept drops. The drop passes the single room with no bundle key, so
        // BeiAblage checks the room against the single-room selection.
        builder.AddEventPreventDefaultAttribute(251, "ondragover", true);
        builder.AddAttribute(252, "ondrop", EventCallback.Factory.Create<DragEventArgs>(this, () => BeiAblage(new[] { r.Kennung }, null)));
        // The "R:" prefix keeps room keys apart from bundle keys, which share the same table body
        // and therefore the same set of sibling keys.
        builder.SetKey("R:" + r.Kennung);
        // Empty cells fill the selection, room-count and action columns, so that room values sit
        // under the matching bundle columns.
        builder.AddMarkupContent(253, "<td></td> ");

        builder.OpenElement(254, "td");
        builder.OpenElement(255, "input");
        builder.AddAttribute(256, "type", "checkbox");
        builder.AddAttribute(257, "class", "epos-gebimport-pz-raumwahl");
        builder.AddAttribute(258, "checked", _raumwahl.Contains(r.Kennung));
        builder.AddAttribute(259, "aria-label", r.Name);
        // A room cannot be picked on its own while its whole bundle is selected, since the bundle
        // already brings all its rooms.
        builder.AddAttribute(260, "disabled", Gesperrt || _wahl.Contains(b.Schluessel));
        builder.AddAttribute(261, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => BeiRaumwahl(r.Kennung, e)));
        builder.CloseElement();
        builder.AddMarkupContent(262, " ");
        builder.AddContent(263, r.Name);
        builder.CloseElement();
        builder.AddMarkupContent(264, " <td></td> ");

        builder.OpenElement(265, "td");
        builder.AddAttribute(266, "class", "epos-gebimport-zahl");
        builder.AddContent(267, r.Flaeche);
        builder.CloseElement();
        builder.AddMarkupContent(268, " ");

        builder.OpenElement(269, "td");
        builder.OpenElement(270, "span");
        builder.AddAttribute(271, "class", "epos-gebimport-pz-stand");
        builder.AddAttribute(272, "data-stand", r.Stand);
        builder.AddContent(273, r.StandText);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(274, " ");

        builder.OpenElement(275, "td");
        builder.OpenElement(276, "span");
        builder.AddAttribute(277, "class", "epos-gebimport-pz-profil");
        builder.AddContent(278, r.ProfilText);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(279, " <td></td>");
        builder.CloseElement();
    }

    private void DateizonenZeichnen(RenderTreeBuilder builder)
    {
        // Without file zones neither the heading nor the list is drawn.
        if (Daten.Dateizonen.Count == 0) return;
        builder.OpenElement(280, "h3");
        builder.AddAttribute(281, "class", "epos-gebimport-pz-titel");
        builder.AddContent(282, Texte.DateizonenTitel);
        builder.CloseElement();
        builder.AddMarkupContent(283, " ");
        builder.OpenElement(284, "ul");
        builder.AddAttribute(285, "class", "epos-gebimport-pz-hinweisblock epos-gebimport-pz-dateizonen");
        foreach (var zone in Daten.Dateizonen)
        {
            builder.OpenElement(286, "li");
            builder.AddAttribute(287, "class", "epos-gebimport-pz-dateizone");
            builder.AddAttribute(288, "data-zone", zone.Schluessel);
            builder.SetKey(zone.Schluessel);
            builder.OpenElement(289, "span");
            builder.AddContent(290, zone.Name);
            builder.CloseElement();
            builder.AddMarkupContent(291, " ");
            builder.OpenElement(292, "span");
            builder.AddAttribute(293, "class", "epos-leisezeile");
            builder.AddMarkupContent(294, " · ");
            builder.AddContent(295, zone.Raeume.Count);
            builder.AddMarkupContent(296, " · ");
            builder.AddContent(297, zone.Flaeche);
            builder.CloseElement();
            builder.AddMarkupContent(298, " ");
            builder.OpenElement(299, "span");
            builder.AddAttribute(300, "class", "epos-gebimport-pz-profil");
            builder.AddMarkupContent(301, " → ");
            builder.AddContent(302, zone.ProfilText);
            builder.CloseElement();
            if (zone.Begruendung.Length > 0)
            {
                builder.OpenComponent<Herleitungszeile>(303);
                builder.AddComponentParameter(304, "Text", zone.Begruendung);
                builder.CloseComponent();
            }
            // Adopting is offered only for zones that have both a profile and at least one room.
            // Like row adoption, it sends the remember flag false and does not touch the
            // selection.
            if (zone.Profil is { } profil && zone.Raeume.Count > 0)
            {
                builder.OpenElement(305, "button");
                builder.AddAttribute(306, "type", "button");
                builder.AddAttribute(307, "class", "epos-knopf epos-gebimport-pz-dateizone-uebernehmen");
                builder.AddAttribute(308, "disabled", Gesperrt);
                builder.AddAttribute(309, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    () => Zuordnen.InvokeAsync(new GebaeudeProfilwahl(zone.Raeume, profil, false))));
                builder.AddContent(310, Texte.Uebernehmen);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    private void RestraeumeZeichnen(RenderTreeBuilder builder)
    {
        // Leftover rooms are drawn only when Daten lists some.
        if (Daten.Restraeume.Count == 0) return;
        builder.OpenElement(311, "h3");
        builder.AddAttribute(312, "class", "epos-gebimport-pz-titel");
        builder.AddContent(313, Texte.RestraeumeTitel);
        builder.CloseElement();
        builder.AddMarkupContent(314, " ");
        builder.OpenElement(315, "p");
        builder.AddAttribute(316, "class", "epos-leisezeile");
        builder.AddContent(317, Texte.RestraeumeHinweis);
        builder.CloseElement();
        builder.AddMarkupContent(318, " ");
        builder.OpenElement(319, "ul");
        builder.AddAttribute(320, "class", "epos-gebimport-pz-hinweisblock epos-gebimport-pz-restraeume");
        foreach (var rest in Daten.Restraeume)
        {
            builder.OpenElement(321, "li");
            builder.AddAttribute(322, "class", "epos-gebimport-pz-restraum");
            builder.AddAttribute(323, "data-raum", rest.Schluessel);
            builder.SetKey(rest.Schluessel);
            builder.OpenElement(324, "span");
            builder.AddContent(325, rest.Name);
            builder.CloseElement();
            builder.AddMarkupContent(326, " ");
            builder.OpenElement(327, "span");
            builder.AddAttribute(328, "class", "epos-leisezeile");
            builder.AddMarkupContent(329, " · ");
            builder.AddContent(330, rest.Flaeche);
            builder.CloseElement();
            // The proposed profile and each candidate get a button that assigns through
            // InZoneZuordnen, not Zuordnen. The button label fills the InZone template with the
            // profile text.
            if (rest.Profil is { } profil)
            {
                builder.OpenElement(331, "button");
                builder.AddAttribute(332, "type", "button");
                builder.AddAttribute(333, "class", "epos-knopf epos-gebimport-pz-restvorschlag");
                builder.AddAttribute(334, "data-profil", profil);
                builder.AddAttribute(335, "disabled", Gesperrt);
                builder.AddAttribute(336, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    () => InZoneZuordnen.InvokeAsync(new GebaeudeProfilwahl(rest.Raeume, profil, false))));
                builder.AddContent(337, Format(Texte.InZone, rest.ProfilText));
                builder.CloseElement();
            }
            // Candidates are drawn as given, even when one repeats the proposed profile.
            foreach (var kandidat in rest.Kandidaten)
            {
                builder.OpenElement(338, "button");
                builder.AddAttribute(339, "type", "button");
                builder.AddAttribute(340, "class", "epos-knopf epos-gebimport-pz-restkandidat");
                builder.AddAttribute(341, "data-profil", kandidat.Schluessel);
                builder.AddAttribute(342, "disabled", Gesperrt);
                builder.AddAttribute(343, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    () => InZoneZuordnen.InvokeAsync(new GebaeudeProfilwahl(rest.Raeume, kandidat.Schluessel, false))));
                builder.AddContent(344, Format(Texte.InZone, kandidat.Text));
                builder.CloseElement();
            }
            if (rest.Begruendung.Length > 0)
            {
                builder.OpenComponent<Herleitungszeile>(345);
                builder.AddComponentParameter(346, "Text", rest.Begruendung);
                builder.CloseComponent();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// The catalogue column has a header with the target button and a scroll area holding the
    /// Profilwahl component.
    /// </summary>
    private void KatalogZeichnen(RenderTreeBuilder builder)
    {
        builder.OpenElement(358, "div");
        builder.AddAttribute(359, "class", "epos-gebimport-pz-katalog");
        builder.OpenElement(360, "div");
        builder.AddAttribute(361, "class", "epos-gebimport-pz-spaltenkopf");
        builder.OpenElement(362, "h3");
        builder.AddAttribute(363, "class", "epos-gebimport-pz-titel");
        builder.AddContent(364, Texte.Katalog);
        builder.CloseElement();
        builder.AddMarkupContent(365, " ");
        builder.OpenElement(366, "button");
        builder.AddAttribute(367, "type", "button");
        builder.AddAttribute(368, "class", "epos-knopf epos-gebimport-pz-ziel");
        builder.AddAttribute(369, "data-aktion", "zuordnen-gewaehlt");
        builder.AddAttribute(370, "data-zahl", WahlZahl);
        builder.AddAttribute(371, "title", Texte.ZielHinweis);
        // The target button needs a stored catalogue profile and a non-empty selection. A profile
        // stored while nothing was selected can thus be assigned once rows are picked.
        builder.AddAttribute(372, "disabled", Gesperrt || WahlZahl == 0 || _profilwahl is null);
        builder.AddAttribute(373, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ZielZuordnen));
        builder.AddContent(374, Format(Texte.ZielGewaehlte, WahlZahl));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(375, " ");
        builder.OpenElement(376, "div");
        builder.AddAttribute(377, "class", "epos-gebimport-pz-rollbereich");
        builder.AddAttribute(378, "data-rollbereich", "katalog");
        // Profilwahl gets the stored profile as its value. Its changes go to BeiProfil, and the
        // start of a drag goes to ZiehenBeginnen.
        builder.OpenComponent<EPOS.UI.Bausteine.Profilwahl>(379);
        builder.AddComponentParameter(380, "Katalog", Daten.Katalog);
        builder.AddComponentParameter(381, "Wert", _profilwahl);
        builder.AddComponentParameter(382, "WertChanged", EventCallback.Factory.Create<string>(this, BeiProfil));
        builder.AddComponentParameter(383, "Bezeichnung", Texte.Katalog);
        builder.AddComponentParameter(384, "SuchText", Texte.Suche);
        builder.AddComponentParameter(385, "LeerText", Texte.KatalogLeer);
        builder.AddComponentParameter(386, "SucheKlasse", "epos-gebimport-pz-suche");
        builder.AddComponentParameter(387, "ProfilZiehen", EventCallback.Factory.Create<string>(this, ZiehenBeginnen));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>Gewählte Bündel und einzeln gewählte Räume zusammen; so zählen die Leiste über der Tabelle und der
    /// Zielknopf am Katalog.</summary>
    private int WahlZahl => _wahl.Count + _raumwahl.Count;

    /// <summary>Zustand des Kopfhakens: <c>false</c>, wenn keine Zeile gewählt ist, <c>true</c>, wenn alle, sonst
    /// <c>mixed</c>.</summary>
    private string Allewahl(IReadOnlyList<GebaeudeProfilbuendelDaten> zeilen)
    {
        // Only rows in the given list are counted. For example, one of three shown rows selected
        // gives mixed, and an empty list gives false.
        var gewaehlt = zeilen.Count(b => _wahl.Contains(b.Schluessel));
        return gewaehlt switch
        {
            0 => "false",
            var n when n == zeilen.Count => "true",
            _ => "mixed"
        };
    }

    /// <summary>Sind alle angezeigten Zeilen gewählt, fallen sie aus der Wahl; sonst werden alle gewählt.</summary>
    private void AlleWaehlen(IReadOnlyList<GebaeudeProfilbuendelDaten> zeilen)
    {
        // Decides from the shown rows alone. Mixed and none both lead to selecting all, and only a
        // fully selected list is cleared; selections in hidden rows stay.
        if (Gesperrt) return;
        var voll = Allewahl(zeilen) == "true";
        foreach (var b in zeilen)
        {
            if (voll) _wahl.Remove(b.Schluessel);
            else _wahl.Add(b.Schluessel);
        }
    }

    /// <summary>Ablage eines aus dem Katalog gezogenen Profils auf einer Zeile: gehört die Zeile zur Wahl, gilt die
    /// Zuordnung allen gewählten Bündeln und Räumen, sonst nur den Räumen der Zeile.</summary>
    private async Task BeiAblage(IReadOnlyList<string> raeume, string? buendel)
    {
        // The dragged profile is consumed before any check. A drop that returns early also forgets
        // it, so a later drop without a new drag does nothing.
        var profil = _gezogen;
        _gezogen = null;
        // Returns without effect when no drag is pending, the form is locked or the row has no
        // rooms.
        if (profil is null || Gesperrt || raeume.Count == 0) return;
        // A bundle row counts as part of the selection when its key is selected. A room row counts
        // when its room is selected on its own.
        if (buendel is not null ? _wahl.Contains(buendel) : raeume.All(_raumwahl.Contains))
        {
            // This path goes through ZuordnenGewaehlt, so the whole selection gets the profile and
            // is then cleared.
            await ZuordnenGewaehlt(profil);
            return;
        }
        // Otherwise only the dropped row's rooms get the profile and the selection is kept. The
        // remember flag still follows the checkbox for a non-empty profile.
        await Zuordnen.InvokeAsync(new GebaeudeProfilwahl(raeume, profil, _merken && profil.Length > 0));
    }

    private async Task ZielZuordnen()
    {
        // The stored profile is cleared before assigning, so the catalogue shows no value
        // afterwards even if the selection was empty and nothing was sent.
        var profil = _profilwahl;
        if (profil is null) return;
        _profilwahl = null;
        await ZuordnenGewaehlt(profil);
    }

    /// <summary>
    /// Profile key handed over by the catalogue when a drag starts; BeiAblage reads it once on
    /// drop.
    /// </summary>
    private string? _gezogen;

    /// <summary>
    /// Called by Profilwahl's ProfilZiehen callback. A new drag overwrites an earlier profile that
    /// was never dropped.
    /// </summary>
    internal void ZiehenBeginnen(string profil) => _gezogen = profil;

    /// <summary>Gewählte Bündel und einzeln gewählte Räume.</summary>
    public IReadOnlyCollection<string> Auswahl => _wahl;
    /// <summary>
    /// Both properties return the live sets, typed read-only, and reflect later changes.
    /// </summary>
    public IReadOnlyCollection<string> Raumauswahl => _raumwahl;

    /// <summary>
    /// Mixed bundles start expanded and others collapsed, and a toggle flips that. For example, a
    /// mixed bundle in the toggle set is collapsed.
    /// </summary>
    private bool Aufgeklappt(GebaeudeProfilbuendelDaten b) => b.Gemischt != _umgeschaltet.Contains(b.Schluessel);

    private void Umschalten(GebaeudeProfilbuendelDaten b)
    {
        // Remove returns false when the key is absent, so the key is added; each call therefore
        // flips membership.
        if (!_umgeschaltet.Remove(b.Schluessel)) _umgeschaltet.Add(b.Schluessel);
    }

    private void BeiRaumwahl(string raum, ChangeEventArgs e)
    {
        // A checked box adds the room, and anything else removes it. Adding twice has no effect
        // because the set ignores duplicates.
        if (e.Value is true) _raumwahl.Add(raum);
        else _raumwahl.Remove(raum);
    }

    /// <summary>Räume, auf die sich ein Klick bezieht: die Räume gewählter Bündel und die einzeln gewählten Räume, ohne
    /// Doppelzählung.</summary>
    private IReadOnlyList<string> GewaehlteRaeume() =>
        Gewaehlte().SelectMany(b => b.Raeume).Concat(_raumwahl).Distinct(StringComparer.Ordinal).ToList();

    /// <remarks>Der Wechsel des Vorwahlraums greift nur gegen den zuletzt gesehenen Wert: ein erneuter Lauf mit demselben
    /// Raum, nachdem der Anwender dessen Wahl verworfen hat, zieht sie nicht zurück.</remarks>
    private string? _vorwahlGesehen;

    protected override void OnParametersSet()
    {
        // On every parameter update, selected bundle keys that are missing from the new data are
        // dropped. Single rooms stay only while some bundle still lists them.
        _wahl.RemoveWhere(s => Daten.Buendel.All(b => b.Schluessel != s));
        _raumwahl.RemoveWhere(r => Daten.Buendel.All(b => !b.Raeume.Contains(r)));
        // Both pruning steps run even when the preselected room is unchanged; the rest runs only
        // on a change.
        if (VorwahlRaum == _vorwahlGesehen) return;
        _vorwahlGesehen = VorwahlRaum;
        // A null value is still recorded as seen, so passing the same room again after a null
        // applies it again.
        if (VorwahlRaum is null) return;
        // Ein Bündel mit nur diesem Raum wird als Ganzes gewählt; sonst kommt der Raum einzeln in die Auswahl und sein
        // Bündel wird aufgeklappt.
        var traeger = Daten.Buendel.FirstOrDefault(b => b.Raeume.Contains(VorwahlRaum));
        // A room that no bundle contains is ignored. The first bundle holding it is the one that
        // gets selected or expanded.
        if (traeger is null) return;
        // A single-room bundle is selected whole. With several rooms, the room joins the
        // single-room set and the bundle is expanded if it is closed, so the checked room row is
        // visible.
        if (traeger.Raeume.Count == 1) _wahl.Add(traeger.Schluessel);
        else
        {
            _raumwahl.Add(VorwahlRaum);
            if (!Aufgeklappt(traeger)) Umschalten(traeger);
        }
    }

    /// <summary>
    /// Fills the text templates from Texte with the current culture, so counts and values follow
    /// the user's locale.
    /// </summary>
    private static string Format(string vorlage, params object[] werte) =>
        string.Format(System.Globalization.CultureInfo.CurrentCulture, vorlage, werte);

    /// <summary>
    /// Keeps the order of Daten.Buendel and skips stored keys that no longer match a bundle.
    /// </summary>
    private IReadOnlyList<GebaeudeProfilbuendelDaten> Gewaehlte() =>
        Daten.Buendel.Where(b => _wahl.Contains(b.Schluessel)).ToList();

    /// <summary>Bündel, die gewählt sind oder einen einzeln gewählten Raum enthalten.</summary>
    private IReadOnlyList<GebaeudeProfilbuendelDaten> Beruehrte() =>
        Daten.Buendel.Where(b => _wahl.Contains(b.Schluessel) || b.Raeume.Any(_raumwahl.Contains)).ToList();

    /// <summary>Die Kandidaten offener Bündel, je Profil einmal.</summary>
    private static IReadOnlyList<GebaeudeZonenregelDaten> Schnellwahl(IReadOnlyList<GebaeudeProfilbuendelDaten> gewaehlt) =>
        gewaehlt.Where(b => b.Offen)
            .SelectMany(b => b.Kandidaten)
            .GroupBy(k => k.Schluessel, StringComparer.Ordinal)
            .Select(g => g.First())
            .ToList();

    private void BeiWahl(GebaeudeProfilbuendelDaten b, ChangeEventArgs e)
    {
        // Same set logic as the room checkbox, applied to bundle keys.
        if (e.Value is true) _wahl.Add(b.Schluessel);
        else _wahl.Remove(b.Schluessel);
    }

    /// <summary>
    /// Collects the distinct rooms of selected bundles and single rooms; with none, or when locked,
    /// nothing is sent. The remember flag is sent only for a non-empty profile, so the "none"
    /// button never sets it.
    /// </summary>
    private async Task ZuordnenGewaehlt(string profil)
    {
        var raeume = GewaehlteRaeume();
        if (raeume.Count == 0 || Gesperrt) return;
        await Zuordnen.InvokeAsync(new GebaeudeProfilwahl(raeume, profil, _merken && profil.Length > 0));
        // The selection is cleared only after the callback's task has completed. If the callback
        // throws, the selection stays.
        _wahl.Clear();
        _raumwahl.Clear();
    }

    private async Task Aufheben()
    {
        // Same collection and guards as assignment. Only the undo callback differs, and the
        // selection is again cleared after it completes.
        var raeume = GewaehlteRaeume();
        if (raeume.Count == 0 || Gesperrt) return;
        await Zuruecknehmen.InvokeAsync(raeume);
        _wahl.Clear();
        _raumwahl.Clear();
    }

    private async Task BeiProfil(string profil)
    {
        // With a non-empty profile and a selection on an unlocked form, a catalogue click assigns
        // at once and leaves no stored profile.
        if (profil.Length > 0 && (_wahl.Count > 0 || _raumwahl.Count > 0) && !Gesperrt)
        {
            _profilwahl = null;
            await ZuordnenGewaehlt(profil);
            return;
        }
        // Otherwise the pick is stored for the target button; an empty value clears it.
        _profilwahl = profil.Length == 0 ? null : profil;
    }
}
