/*
 * Builds the drive form of a sorption chiller by hand with RenderTreeBuilder. The drive group is
 * always shown. A sources group, and sometimes a buffer group, follow when the path is coupled,
 * and a profile group follows when the path is external. An overlay with a profile dialog appears
 * while one is open. Option lists and messages come from Gaben collections and delegates, and
 * every data edit goes through Feld, which writes into Daten and then raises Geaendert. The only
 * local state is the pending source choice, the open dialog's parameters with their direction, and
 * the cached profile lists per direction.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Simulation;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Gruppe "Antrieb" einer Sorptionskältemaschine: Weg, Wärmeträger, Leistung,
/// Vorlauf, Führung, Freigabe und Bindung. Bei gekoppeltem Weg kommen die
/// Quellen und ein Puffer hinzu, bei externem Weg die Abwärme- und
/// Temperaturprofile.
/// </summary>
public class SorptionAntriebGruppe : ComponentBase
{
    /// <summary>Wert des Wegs "extern" in <c>SorptionWeg</c>.</summary>
    private const int WegExtern = 0;

    /// <summary>Wert des Wegs "gekoppelt" in <c>SorptionWeg</c>.</summary>
    private const int WegGekoppelt = 1;

    /// <summary>Die Hinzunahme, bevor die Auswahl sie bestätigt hat.</summary>
    private int? _neueQuelle;

    /// <summary>
    /// Die Parameter des offenen Profildialogs, die Richtung dazu in
    /// <see cref="_profilKw"/>: Abwärmeprofil oder Temperaturprofil.
    /// </summary>
    private IReadOnlyDictionary<string, object>? _profilGaben;
    /// <summary>
    /// Selects the dialog title and decides which profile id ProfilFertig writes: true belongs to
    /// the waste-heat row (ProfilEintraege(true)), false to the temperature row.
    /// </summary>
    private bool _profilKw;

    /// <summary>
    /// Die zur Auswahl liegenden Profile, je Richtung einmal geholt.
    /// Beim Schließen des Profildialogs werden sie verworfen.
    /// </summary>
    private readonly Dictionary<bool, IReadOnlyList<(int Id, string Text)>> _profile = [];

    /// <summary>Meldet jede Änderung an den Daten.</summary>
    [Parameter]
    public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Edited in place: handlers assign properties of this instance rather than replacing it, so
    /// the parent's own reference sees the changes and Geaendert tells it when they happen.
    /// </summary>
    [Parameter]
    public KaeltemaschineAnlageDaten Daten { get; set; } = new KaeltemaschineAnlageDaten();

    /// <summary>
    /// Any delegate on it left null suppresses the matching messages, profile lists or profile
    /// buttons; the default is built from two empty collections.
    /// </summary>
    [Parameter]
    public SorptionAnlageGaben Gaben { get; set; } = new SorptionAnlageGaben([], []);

    [Parameter]
    public KaeltemaschineSorptionTexte Texte { get; set; } = new KaeltemaschineSorptionTexte();

    /// <summary>
    /// When false, the value fields and pickers are passed as inactive, and the remove, add and
    /// profile buttons are not rendered at all.
    /// </summary>
    [Parameter]
    public bool Aktiv { get; set; } = true;

    /// <summary>
    /// Sequence numbers are fixed per source position and rise through the whole class, so the
    /// renderer's diff can match frames between renders; reusing or shuffling them would make it
    /// rebuild or mismatch parts of the tree.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Formulargruppe>(0);
        builder.AddComponentParameter(1, "Titel", Texte.GruppeAntrieb);
        builder.AddAttribute(2, "KindInhalt", (RenderFragment)AntriebInhalt);
        builder.CloseComponent();
        // Only path 1 gets the sources group; with no path chosen (null) both Extern and Gekoppelt
        // are false, so neither this group nor the profile group appears.
        if (Gekoppelt)
        {
            builder.OpenComponent<Formulargruppe>(86);
            builder.AddComponentParameter(87, "Titel", Texte.Quellen);
            builder.AddAttribute(88, "KindInhalt", (RenderFragment)QuellenInhalt);
            builder.CloseComponent();
            // The buffer group also shows when no buffers are offered but an id is still stored,
            // so a stale selection stays visible and can be cleared.
            if (Gaben.Puffer.Count > 0 || Daten.SorptionPufferId.HasValue)
            {
                builder.OpenComponent<Formulargruppe>(126);
                builder.AddComponentParameter(127, "Titel", Texte.GruppePuffer);
                builder.AddAttribute(128, "KindInhalt", (RenderFragment)PufferInhalt);
                builder.CloseComponent();
            }
        }
        // In direct mode the profile group is hidden unless a profile is already set, so existing
        // choices remain editable; without a Profile delegate it never shows.
        if (Extern && Gaben.Profile is not null
            && (!Daten.SorptionDirekt || Daten.SorptionAbwaermeProfilId.HasValue || Daten.SorptionTemperaturProfilId.HasValue))
        {
            builder.OpenComponent<Formulargruppe>(155);
            builder.AddComponentParameter(156, "Titel", Texte.GruppeAbwaerme);
            builder.AddAttribute(157, "KindInhalt", (RenderFragment)AbwaermeInhalt);
            builder.CloseComponent();
        }
        // The overlay exists only while _profilGaben holds parameters; ProfilOeffnen fills them,
        // ProfilSchliessen clears them, and the next render removes the overlay.
        if (_profilGaben is not null)
        {
            builder.OpenComponent<Ueberlagerung>(213);
            builder.AddComponentParameter(214, "Offen", true);
            builder.AddComponentParameter(215, "Titel", _profilKw ? Texte.TitelProfilKw : Texte.TitelProfilTemp);
            builder.AddComponentParameter(216, "Geschlossen", EventCallback.Factory.Create(this, ProfilSchliessen));
            builder.AddAttribute(217, "KindInhalt", (RenderFragment)ProfilInhalt);
            builder.CloseComponent();
        }
    }

    /// <summary>Die Felder des Antriebs mit den Meldungen darunter.</summary>
    private void AntriebInhalt(RenderTreeBuilder builder)
    {
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "epos-sorption-antrieb");
        // The device line appears only for a non-empty device text.
        if (!string.IsNullOrEmpty(Daten.SorptionGeraet))
        {
            builder.OpenComponent<Herleitungszeile>(5);
            builder.AddComponentParameter(6, "Text", Daten.SorptionGeraet);
            builder.CloseComponent();
        }
        if (Daten.SorptionDirekt)
        {
            builder.OpenComponent<Herleitungszeile>(7);
            builder.AddComponentParameter(8, "Text", Texte.HinweisDirektAntrieb);
            builder.CloseComponent();
        }

        builder.OpenComponent<Auswahlfeld>(9);
        builder.AddComponentParameter(10, "Bezeichnung", Texte.LabelWeg);
        // Entries take their Id from their position in Texte.Wege, so that list's order must match
        // WegExtern 0 and WegGekoppelt 1.
        builder.AddComponentParameter(11, "Eintraege", Eintraege(Texte.Wege));
        builder.AddComponentParameter(12, "Platzhalter", Texte.WegWaehlen);
        // WegGesperrt blocks the coupled entry in direct mode unless it is already the stored
        // path, so a current choice is never made unselectable.
        builder.AddComponentParameter(13, "GesperrteEintraege", WegGesperrt);
        builder.AddComponentParameter(14, "GesperrtHinweis", Resource.SOK_MSG_DIREKT_NUR_EXTERN);
        builder.AddComponentParameter(15, "Auswahl", Daten.SorptionWeg);
        builder.AddComponentParameter(16, "Aktiv", Aktiv);
        // The path change goes through Feld, and on the next render Extern and Gekoppelt decide
        // which fields and groups appear.
        builder.AddComponentParameter(17, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, w => Feld(() => Daten.SorptionWeg = w)));
        builder.CloseComponent();

        // Carrier and maximum output are only offered on the external path.
        if (Extern)
        {
            builder.OpenComponent<Auswahlfeld>(18);
            builder.AddComponentParameter(19, "Bezeichnung", Texte.LabelTraeger);
            builder.AddComponentParameter(20, "Eintraege", TraegerEintraege);
            builder.AddComponentParameter(21, "Platzhalter", Texte.TraegerKeiner);
            // TraegerGesperrt in direct mode blocks every listed carrier not in BrennstoffTraeger
            // except the stored one; offered 1, 2, 3 with fuel carriers {2} and stored 3 blocks
            // only 1.
            builder.AddComponentParameter(22, "GesperrteEintraege", TraegerGesperrt);
            builder.AddComponentParameter(23, "GesperrtHinweis", Resource.SOK_MSG_DIREKT_BRENNSTOFF);
            builder.AddComponentParameter(24, "Auswahl", Daten.SorptionTraegerId);
            builder.AddComponentParameter(25, "Aktiv", Aktiv);
            builder.AddComponentParameter(26, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, w => Feld(() => Daten.SorptionTraegerId = w)));
            builder.CloseComponent();
            // Literal whitespace between two components; it only affects spacing in the markup.
            builder.AddMarkupContent(27, "\r\n                ");
            builder.OpenComponent<Zahlenfeld>(28);
            builder.AddComponentParameter(29, "Bezeichnung", Texte.LabelLeistungMax);
            builder.AddComponentParameter(30, "Feldname", Texte.LabelLeistungMax);
            builder.AddComponentParameter(31, "Einheit", Texte.EinheitKw);
            // In direct mode the field is disabled and its placeholder switches to the
            // GiltNichtDirekt text; otherwise an empty value shows the other placeholder.
            builder.AddComponentParameter(32, "Platzhalter", Daten.SorptionDirekt ? Texte.GiltNichtDirekt : Texte.Unbegrenzt);
            builder.AddComponentParameter(33, "Wert", Daten.SorptionLeistungMax);
            builder.AddComponentParameter(34, "Aktiv", Aktiv && !Daten.SorptionDirekt);
            builder.AddComponentParameter(35, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Feld(() => Daten.SorptionLeistungMax = w)));
            builder.CloseComponent();
        }

        builder.OpenComponent<Zahlenfeld>(36);
        builder.AddComponentParameter(37, "Bezeichnung", Texte.LabelVorlauf);
        builder.AddComponentParameter(38, "Feldname", Texte.LabelVorlauf);
        builder.AddComponentParameter(39, "Einheit", Texte.EinheitGradC);
        builder.AddComponentParameter(40, "Platzhalter", Daten.SorptionDirekt ? Texte.GiltNichtDirekt : Texte.Nennpunkt);
        builder.AddComponentParameter(41, "Wert", Daten.SorptionVorlauf);
        // Like the maximum output, the flow value is disabled in direct mode, but this field is
        // shown on every path.
        builder.AddComponentParameter(42, "Aktiv", Aktiv && !Daten.SorptionDirekt);
        builder.AddComponentParameter(43, "WertChanged",
            EventCallback.Factory.Create<double?>(this, w => Feld(() => Daten.SorptionVorlauf = w)));
        builder.CloseComponent();
        builder.AddMarkupContent(44, "\r\n            ");

        builder.OpenComponent<Auswahlfeld>(45);
        builder.AddComponentParameter(46, "Bezeichnung", Texte.LabelFuehrung);
        builder.AddComponentParameter(47, "Eintraege", Eintraege(Texte.Fuehrungen));
        // FuehrungGesperrt reads as (coupled and no boiler chosen) or flag already true, then
        // nothing is blocked, otherwise entry 1 is. An external path with the flag false blocks 1,
        // and so does a coupled path with a chosen boiler; FuehrungSperrgrund then picks the
        // boiler message.
        builder.AddComponentParameter(48, "GesperrteEintraege", FuehrungGesperrt);
        builder.AddComponentParameter(49, "GesperrtHinweis", FuehrungSperrgrund);
        // true maps to entry 1 and false to entry 0; on change only 1 gives true, so clearing the
        // picker (null) also stores false.
        builder.AddComponentParameter(50, "Auswahl", (int?)(Daten.SorptionWaermegefuehrt ? 1 : 0));
        builder.AddComponentParameter(51, "Aktiv", Aktiv);
        builder.AddComponentParameter(52, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, w => Feld(() => Daten.SorptionWaermegefuehrt = w == 1)));
        builder.CloseComponent();
        if (Daten.SorptionWaermegefuehrt)
        {
            builder.OpenComponent<Herleitungszeile>(53);
            builder.AddComponentParameter(54, "Text", Texte.HinweisMitnahme);
            builder.CloseComponent();
        }

        builder.OpenComponent<Zahlenfeld>(55);
        builder.AddComponentParameter(56, "Bezeichnung", Texte.LabelFreigabe);
        builder.AddComponentParameter(57, "Feldname", Texte.LabelFreigabe);
        builder.AddComponentParameter(58, "Einheit", Texte.EinheitGradC);
        builder.AddComponentParameter(59, "Platzhalter", Texte.Immer);
        builder.AddComponentParameter(60, "Wert", Daten.SorptionFreigabe);
        builder.AddComponentParameter(61, "Aktiv", Aktiv);
        builder.AddComponentParameter(62, "WertChanged",
            EventCallback.Factory.Create<double?>(this, w => Feld(() => Daten.SorptionFreigabe = w)));
        builder.CloseComponent();
        builder.AddMarkupContent(63, "\r\n            ");

        builder.OpenComponent<Auswahlfeld>(64);
        builder.AddComponentParameter(65, "Bezeichnung", Texte.LabelBindung);
        builder.AddComponentParameter(66, "Eintraege", Eintraege(Texte.Bindungen));
        // Bindung stays nullable: null shows the placeholder text rather than entry 0.
        builder.AddComponentParameter(67, "Platzhalter", Texte.BindungBeide);
        builder.AddComponentParameter(68, "Auswahl", Daten.SorptionBindung);
        builder.AddComponentParameter(69, "Aktiv", Aktiv);
        builder.AddComponentParameter(70, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, w => Feld(() => Daten.SorptionBindung = w)));
        builder.CloseComponent();

        // DirektMeldung is empty outside direct mode; error and hint banners appear independently
        // of each other.
        if (DirektMeldung.Fehler is { } fehler)
        {
            builder.OpenElement(71, "div");
            builder.AddAttribute(72, "class", "epos-sorption-direkt-meldung");
            builder.OpenComponent<Warnbanner>(73);
            builder.AddComponentParameter(74, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(75, "Text", fehler);
            builder.CloseComponent();
            builder.CloseElement();
        }
        if (DirektMeldung.Hinweis is { } hinweis)
        {
            builder.OpenElement(76, "div");
            builder.AddAttribute(77, "class", "epos-sorption-direkt-hinweis");
            builder.OpenComponent<Warnbanner>(78);
            builder.AddComponentParameter(79, "Stufe", WarnStufe.Hinweis);
            builder.AddComponentParameter(80, "Text", hinweis);
            builder.CloseComponent();
            builder.CloseElement();
        }
        // The Nh3Meldung delegate runs on every render with the current data; a null delegate or
        // null result yields no banners.
        foreach (string meldung in Gaben.Nh3Meldung?.Invoke(Daten) ?? Array.Empty<string>())
        {
            builder.OpenElement(81, "div");
            builder.AddAttribute(82, "class", "epos-sorption-nh3-hinweis");
            builder.OpenComponent<Warnbanner>(83);
            builder.AddComponentParameter(84, "Stufe", WarnStufe.Hinweis);
            builder.AddComponentParameter(85, "Text", meldung);
            builder.CloseComponent();
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>Die gewählten Quellen mit Entfernen und Hinzunahme.</summary>
    private void QuellenInhalt(RenderTreeBuilder builder)
    {
        builder.OpenElement(89, "div");
        builder.AddAttribute(90, "class", "epos-sorption-quellen");
        // An empty source list shows a quiet text line, and the loop below then renders no rows.
        if (Daten.SorptionQuellen.Count == 0)
        {
            builder.OpenElement(91, "p");
            builder.AddAttribute(92, "class", "epos-leisezeile");
            builder.AddContent(93, Texte.QuellenLeer);
            builder.CloseElement();
        }
        // Walks a snapshot of the chosen sources; each row's remove handler captures its own
        // quelle because the foreach variable is fresh per iteration.
        foreach (int quelle in Daten.SorptionQuellen.ToList())
        {
            builder.OpenElement(94, "div");
            builder.AddAttribute(95, "class", "epos-leiste epos-sorption-quelle");
            builder.AddAttribute(96, "data-quelle", quelle);
            builder.OpenElement(97, "span");
            builder.AddAttribute(98, "class", "epos-sorption-quellname");
            // Quellname falls back to "#" plus the id for sources no longer among the candidates.
            builder.AddContent(99, Quellname(quelle));
            builder.CloseElement();
            builder.AddMarkupContent(100, "\r\n                        <span class=\"epos-leiste-fueller\"></span>");
            if (Aktiv)
            {
                builder.OpenElement(101, "button");
                builder.AddAttribute(102, "type", "button");
                builder.AddAttribute(103, "class", "epos-knopf epos-sorption-quelle-entfernen");
                // The remove button goes through QuelleEntfernen, which also drops the source from
                // the buffer loaders.
                builder.AddAttribute(104, "title", Texte.QuelleEntfernen);
                builder.AddAttribute(105, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => QuelleEntfernen(quelle)));
                builder.AddContent(106, Texte.QuelleEntfernen);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        // The add row appears only while editing is allowed and at least one candidate is not yet
        // chosen.
        if (Aktiv && FreieKandidaten.Count > 0)
        {
            builder.OpenElement(107, "div");
            builder.AddAttribute(108, "class", "epos-leiste");
            builder.OpenComponent<Auswahlfeld>(109);
            builder.AddComponentParameter(110, "Bezeichnung", Texte.Quelle);
            builder.AddComponentParameter(111, "Eintraege", FreieKandidaten);
            builder.AddComponentParameter(112, "Platzhalter", Texte.QuelleHinzu);
            builder.AddComponentParameter(113, "Auswahl", _neueQuelle);
            // The pending choice is kept locally without Feld, so picking alone does not touch
            // Daten or raise Geaendert; the event callback still re-renders this component and
            // enables the add button.
            builder.AddComponentParameter(114, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, w => _neueQuelle = w));
            builder.CloseComponent();
            builder.AddMarkupContent(115, "\r\n                        ");
            builder.OpenElement(116, "button");
            builder.AddAttribute(117, "type", "button");
            builder.AddAttribute(118, "class", "epos-knopf epos-sorption-quelle-hinzu");
            // Disabled until a candidate is picked; QuelleHinzu checks the pending value again
            // anyway.
            builder.AddAttribute(119, "disabled", !_neueQuelle.HasValue);
            builder.AddAttribute(120, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, QuelleHinzu));
            builder.AddContent(121, Texte.QuelleHinzu);
            builder.CloseElement();
            builder.CloseElement();
        }
        // One line per chosen boiler, formatted with the current culture; the candidate name is
        // the only format argument to HinweisKessel.
        foreach (SorptionQuellwahl kessel in GewaehlteKessel)
        {
            builder.OpenComponent<Herleitungszeile>(122);
            builder.AddComponentParameter(123, "Text",
                string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.HinweisKessel, kessel.Name));
            builder.CloseComponent();
        }
        builder.OpenComponent<Herleitungszeile>(124);
        builder.AddComponentParameter(125, "Text", Texte.HinweisQuellen);
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>Der Puffer mit seinen Einladern.</summary>
    private void PufferInhalt(RenderTreeBuilder builder)
    {
        builder.OpenElement(129, "div");
        builder.AddAttribute(130, "class", "epos-sorption-puffer");
        builder.OpenComponent<Auswahlfeld>(131);
        builder.AddComponentParameter(132, "Bezeichnung", Texte.LabelPuffer);
        builder.AddComponentParameter(133, "Eintraege", PufferEintraege);
        builder.AddComponentParameter(134, "Platzhalter", Texte.PufferKeiner);
        builder.AddComponentParameter(135, "Auswahl", Daten.SorptionPufferId);
        builder.AddComponentParameter(136, "Aktiv", Aktiv);
        // Buffer changes use PufferSetzen rather than a plain assignment, so the loader list is
        // reset or preselected together with the id.
        builder.AddComponentParameter(137, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, PufferSetzen));
        builder.CloseComponent();
        if (Daten.SorptionPufferId.HasValue)
        {
            // Loaders are offered only for a chosen buffer; with no non-boiler source selected, a
            // quiet line replaces the multi-select.
            if (LaderEintraege.Count == 0)
            {
                builder.OpenElement(138, "p");
                builder.AddAttribute(139, "class", "epos-leisezeile epos-sorption-lader-leer");
                builder.AddContent(140, Texte.LaderLeer);
                builder.CloseElement();
            }
            else
            {
                builder.OpenComponent<Mehrfachauswahl>(141);
                builder.AddComponentParameter(142, "Bezeichnung", Texte.LabelLader);
                builder.AddComponentParameter(143, "Eintraege", LaderEintraege);
                builder.AddComponentParameter(144, "Gewaehlt", Daten.SorptionPufferLader);
                builder.AddComponentParameter(145, "Aktiv", Aktiv);
                builder.AddComponentParameter(146, "MitSammelknoepfen", false);
                // The selection is copied into a new list before it is stored, so Daten keeps its
                // own list rather than the component's instance.
                builder.AddComponentParameter(147, "GewaehltChanged",
                    EventCallback.Factory.Create<IReadOnlyList<int>>(this, w => Feld(() => Daten.SorptionPufferLader = w.ToList())));
                builder.CloseComponent();
            }
        }
        // PufferMeldung only runs when a check delegate exists and a buffer id is stored.
        if (PufferMeldung is { } meldung)
        {
            builder.OpenComponent<Warnbanner>(148);
            builder.AddComponentParameter(149, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(150, "Text", meldung);
            builder.CloseComponent();
        }
        // PufferHinweise is enumerated directly, so it has to be a non-null collection.
        foreach (string hinweis in Gaben.PufferHinweise)
        {
            builder.OpenComponent<Herleitungszeile>(151);
            builder.AddComponentParameter(152, "Text", hinweis);
            builder.CloseComponent();
        }
        builder.OpenComponent<Herleitungszeile>(153);
        builder.AddComponentParameter(154, "Text", Texte.HinweisPuffer);
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>Abwärme- und Temperaturprofil, je mit Neuanlage und Bearbeiten.</summary>
    private void AbwaermeInhalt(RenderTreeBuilder builder)
    {
        builder.OpenElement(158, "div");
        builder.AddAttribute(159, "class", "epos-sorption-abwaerme");

        builder.OpenElement(160, "div");
        builder.AddAttribute(161, "class", "epos-leiste epos-sorption-profil");
        // The data-profil markers kw and temp tell apart two rows that otherwise have the same
        // shape.
        builder.AddAttribute(162, "data-profil", "kw");
        builder.OpenComponent<Auswahlfeld>(163);
        builder.AddComponentParameter(164, "Bezeichnung", Texte.LabelAbwaermeProfil);
        builder.AddComponentParameter(165, "Eintraege", ProfilEintraege(true));
        builder.AddComponentParameter(166, "Platzhalter", Texte.ProfilKeinesKw);
        builder.AddComponentParameter(167, "Auswahl", Daten.SorptionAbwaermeProfilId);
        builder.AddComponentParameter(168, "Aktiv", Aktiv);
        builder.AddComponentParameter(169, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, w => Feld(() => Daten.SorptionAbwaermeProfilId = w)));
        builder.CloseComponent();
        // New and edit buttons need the QuellprofilGaben delegate, since ProfilOeffnen builds the
        // dialog parameters from it.
        if (Aktiv && Gaben.QuellprofilGaben is not null)
        {
            builder.OpenElement(170, "button");
            builder.AddAttribute(171, "type", "button");
            builder.AddAttribute(172, "class", "epos-knopf epos-sorption-profil-neu");
            // Id 0 opens the dialog for a profile that does not exist yet.
            builder.AddAttribute(173, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ProfilOeffnen(true, 0)));
            builder.AddContent(174, Texte.ProfilNeu);
            builder.CloseElement();
            builder.AddMarkupContent(175, "\r\n                        ");
            builder.OpenElement(176, "button");
            builder.AddAttribute(177, "type", "button");
            builder.AddAttribute(178, "class", "epos-knopf epos-sorption-profil-bearbeiten");
            // Edit is disabled without a selection, so the GetValueOrDefault fallback of 0 is not
            // reached through a click.
            builder.AddAttribute(179, "disabled", !Daten.SorptionAbwaermeProfilId.HasValue);
            builder.AddAttribute(180, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                () => ProfilOeffnen(true, Daten.SorptionAbwaermeProfilId.GetValueOrDefault())));
            builder.AddContent(181, Texte.ProfilBearbeiten);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.AddMarkupContent(182, "\r\n                ");

        builder.OpenElement(183, "div");
        builder.AddAttribute(184, "class", "epos-leiste epos-sorption-profil");
        builder.AddAttribute(185, "data-profil", "temp");
        builder.OpenComponent<Auswahlfeld>(186);
        builder.AddComponentParameter(187, "Bezeichnung", Texte.LabelTemperaturProfil);
        builder.AddComponentParameter(188, "Eintraege", ProfilEintraege(false));
        builder.AddComponentParameter(189, "Platzhalter", Texte.ProfilKeinesTemp);
        builder.AddComponentParameter(190, "Auswahl", Daten.SorptionTemperaturProfilId);
        builder.AddComponentParameter(191, "Aktiv", Aktiv);
        builder.AddComponentParameter(192, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, w => Feld(() => Daten.SorptionTemperaturProfilId = w)));
        builder.CloseComponent();
        if (Aktiv && Gaben.QuellprofilGaben is not null)
        {
            builder.OpenElement(193, "button");
            builder.AddAttribute(194, "type", "button");
            builder.AddAttribute(195, "class", "epos-knopf epos-sorption-profil-neu");
            builder.AddAttribute(196, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ProfilOeffnen(false, 0)));
            builder.AddContent(197, Texte.ProfilNeu);
            builder.CloseElement();
            builder.AddMarkupContent(198, "\r\n                        ");
            builder.OpenElement(199, "button");
            builder.AddAttribute(200, "type", "button");
            builder.AddAttribute(201, "class", "epos-knopf epos-sorption-profil-bearbeiten");
            builder.AddAttribute(202, "disabled", !Daten.SorptionTemperaturProfilId.HasValue);
            builder.AddAttribute(203, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                () => ProfilOeffnen(false, Daten.SorptionTemperaturProfilId.GetValueOrDefault())));
            builder.AddContent(204, Texte.ProfilBearbeiten);
            builder.CloseElement();
        }
        builder.CloseElement();

        // Unlike DirektMeldung, AbwaermeMeldung is evaluated whatever the direct flag says,
        // whenever this group is rendered.
        if (AbwaermeMeldung.Fehler is { } fehler)
        {
            builder.OpenComponent<Warnbanner>(205);
            builder.AddComponentParameter(206, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(207, "Text", fehler);
            builder.CloseComponent();
        }
        if (AbwaermeMeldung.Hinweis is { } hinweis)
        {
            builder.OpenComponent<Warnbanner>(208);
            builder.AddComponentParameter(209, "Stufe", WarnStufe.Hinweis);
            builder.AddComponentParameter(210, "Text", hinweis);
            builder.CloseComponent();
        }
        builder.OpenComponent<Herleitungszeile>(211);
        builder.AddComponentParameter(212, "Text", Texte.HinweisAbwaerme);
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>Der Profildialog in der Überlagerung.</summary>
    private void ProfilInhalt(RenderTreeBuilder builder)
    {
        builder.OpenComponent<QuellprofilDialog>(218);
        // Spreads the parameter dictionary from QuellprofilGaben onto the dialog; the overlay
        // carries the title, and closing hands the resulting profile id to ProfilFertig.
        builder.AddMultipleAttributes(219, _profilGaben);
        builder.AddComponentParameter(220, "TitelAnzeigen", false);
        builder.AddComponentParameter(221, "Geschlossen", EventCallback.Factory.Create<int?>(this, ProfilFertig));
        builder.CloseComponent();
    }

    /// <summary>Ob die Quelle an der eigenen Anlage gespannt wird.</summary>
    private bool Extern => Daten.SorptionWeg == WegExtern;

    /// <summary>Ob sie einen vorhandenen Erzeuger mit nutzt.</summary>
    private bool Gekoppelt => Daten.SorptionWeg == WegGekoppelt;

    /// <summary>
    /// Turns a text list into entries whose Id is the position: ["a", "b"] gives (0, "a") and (1,
    /// "b").
    /// </summary>
    private static IReadOnlyList<(int Id, string Text)> Eintraege(IReadOnlyList<string> texte) =>
        [.. texte.Select((t, i) => (i, t))];

    /// <summary>Die Träger, mit einem nicht mehr vorhandenen der Kennung nach.</summary>
    private IReadOnlyList<(int Id, string Text)> TraegerEintraege
    {
        get
        {
            // Copies the offered carriers so the fallback never alters Gaben; a stored id 7
            // missing from the list is appended as (7, "#7") so the picker can still show it.
            var traeger = Gaben.Traeger.ToList();
            if (Daten.SorptionTraegerId is int weg && !traeger.Any(e => e.Id == weg))
            {
                traeger.Add((weg, "#" + weg.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            }
            return traeger;
        }
    }

    /// <summary>Der Weg bei Direktbetrieb: gekoppelt scheidet aus — die Quelle liefert den Wärmeträger.</summary>
    private IReadOnlyCollection<int> WegGesperrt =>
        Daten.SorptionDirekt && !Gekoppelt ? [WegGekoppelt] : [];

    /// <summary>Der Träger bei Direktbetrieb: alles außer einem Brennstoff scheidet aus.</summary>
    private IReadOnlyCollection<int> TraegerGesperrt => Daten.SorptionDirekt
        ? TraegerEintraege.Select(e => e.Id).Where(id => !Gaben.BrennstoffTraeger.Contains(id) && id != Daten.SorptionTraegerId).ToList()
        : [];

    /// <summary>Was der Direktbetrieb unter dem Wegfeld sagt: ein Befund und ein Anstoß.</summary>
    private (string? Fehler, string? Hinweis) DirektMeldung =>
        Daten.SorptionDirekt ? Gaben.DirektMeldung?.Invoke(Daten) ?? (null, null) : (null, null);

    /// <summary>
    /// Die Wärmeführung ist frei, solange die gekoppelte Quelle ohne Kessel
    /// auskommt oder sie schon gewählt ist; sonst bleibt sie gesperrt.
    /// </summary>
    private IReadOnlyCollection<int> FuehrungGesperrt =>
        Gekoppelt && GewaehlteKessel.Count == 0 || Daten.SorptionWaermegefuehrt
            ? []
            : [1];

    /// <summary>
    /// Picks the blocked-entry message by whether any chosen source is a boiler; every other
    /// blocked case, including no path chosen, gets the second message.
    /// </summary>
    private string FuehrungSperrgrund => GewaehlteKessel.Count > 0
        ? Resource.SOK_MSG_FUEHRUNG_WAERME_KESSEL
        : Resource.SOK_MSG_FUEHRUNG_WAERME_EXTERN;

    /// <summary>Die gewählten Kessel, in der Reihenfolge der Kandidaten.</summary>
    private IReadOnlyList<SorptionQuellwahl> GewaehlteKessel =>
        Gaben.Kandidaten.Where(k => k.Kessel && Daten.SorptionQuellen.Contains(k.AnlagenId)).ToList();

    /// <summary>Die noch nicht gewählten Anlagen der Liste, für die Hinzunahme.</summary>
    private IReadOnlyList<(int Id, string Name)> FreieKandidaten =>
        Gaben.Kandidaten.Where(k => !Daten.SorptionQuellen.Contains(k.AnlagenId))
            .Select(k => (k.AnlagenId, k.Name)).ToList();

    private string Quellname(int id) =>
        Gaben.Kandidaten.FirstOrDefault(k => k.AnlagenId == id)?.Name
        ?? "#" + id.ToString(System.Globalization.CultureInfo.InvariantCulture);

    private Task QuelleHinzu()
    {
        // Ignores the click with nothing pending or with the source already listed; in the
        // duplicate case the pending choice stays set.
        if (_neueQuelle is not int id || Daten.SorptionQuellen.Contains(id))
        {
            return Task.CompletedTask;
        }
        // Clears the pending choice before writing, so the picker returns to its placeholder once
        // the source is listed and leaves FreieKandidaten.
        _neueQuelle = null;
        return Feld(() => Daten.SorptionQuellen.Add(id));
    }

    /// <summary>Die Puffer, mit einem nicht mehr vorhandenen der Kennung nach.</summary>
    private IReadOnlyList<(int Id, string Text)> PufferEintraege
    {
        get
        {
            // Same fallback as the carriers: a stored buffer id no longer offered is appended as
            // "#" plus the id, on a copy of Gaben.Puffer.
            var puffer = Gaben.Puffer.ToList();
            if (Daten.SorptionPufferId is int weg && !puffer.Any(e => e.Id == weg))
            {
                puffer.Add((weg, "#" + weg.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            }
            return puffer;
        }
    }

    /// <summary>
    /// Die gewählten Quellen, die keine Kessel sind: sie stehen als Einlader
    /// des Puffers zur Wahl.
    /// </summary>
    private IReadOnlyList<(int Id, string Text)> LaderEintraege =>
        Gaben.Kandidaten.Where(k => !k.Kessel && Daten.SorptionQuellen.Contains(k.AnlagenId))
            .Select(k => (k.AnlagenId, k.Name)).ToList();

    /// <summary>Der Hinweis, ob Puffer und Einlader noch zusammenpassen.</summary>
    private string? PufferMeldung =>
        Gaben.PufferPruefung is { } pruefung && Daten.SorptionPufferId is not null ? pruefung(Daten) : null;

    /// <summary>
    /// Null empties the loaders. A buffer with no loaders yet preselects every chosen non-boiler
    /// source. Existing loaders are kept when switching from one buffer to another.
    /// </summary>
    private Task PufferSetzen(int? id) => Feld(() =>
    {
        Daten.SorptionPufferId = id;
        if (id is null)
        {
            Daten.SorptionPufferLader = [];
            return;
        }
        if (Daten.SorptionPufferLader.Count == 0)
        {
            // LaderEintraege depends only on the chosen sources and candidates, not on the buffer
            // id just set.
            Daten.SorptionPufferLader = LaderEintraege.Select(e => e.Id).ToList();
        }
    });

    /// <summary>Nimmt die Quelle aus der Liste und aus den Einladern des Puffers.</summary>
    private Task QuelleEntfernen(int quelle) => Feld(() =>
    {
        // Removing from both lists keeps a removed source from lingering as a buffer loader.
        Daten.SorptionQuellen.Remove(quelle);
        Daten.SorptionPufferLader.Remove(quelle);
    });

    /// <summary>Was die Abwärme an den Profilen prüft: ein Befund und ein Anstoß.</summary>
    private (string? Fehler, string? Hinweis) AbwaermeMeldung =>
        Gaben.AbwaermeMeldung?.Invoke(Daten) ?? (null, null);

    /// <summary>
    /// Die für die Richtung ladbaren Profile, mit der eingespannten Wahl, auch
    /// wenn sie nicht mehr unter ihnen ist.
    /// </summary>
    private IReadOnlyList<(int Id, string Text)> ProfilEintraege(bool kw)
    {
        // Fetches each direction's list at most once until ProfilSchliessen clears the cache; a
        // null delegate or result caches an empty list.
        if (!_profile.TryGetValue(kw, out var profile))
        {
            _profile[kw] = profile = Gaben.Profile?.Invoke(kw) ?? [];
        }
        // A stored id absent from the list is appended as "#id" to a new list, leaving the cached
        // one unchanged; stored 12 with cached ids 3 and 5 yields 3, 5, 12.
        if (((kw ? Daten.SorptionAbwaermeProfilId : Daten.SorptionTemperaturProfilId) is int id) && !profile.Any(e => e.Id == id))
        {
            return [.. profile, (id, "#" + id.ToString(System.Globalization.CultureInfo.InvariantCulture))];
        }
        return profile;
    }

    /// <summary>Öffnet den Profildialog, <c>0</c> für ein noch nicht vorhandenes Profil.</summary>
    private void ProfilOeffnen(bool kw, int idProfil)
    {
        _profilKw = kw;
        // A null delegate or null result leaves _profilGaben null, so no overlay opens.
        _profilGaben = Gaben.QuellprofilGaben?.Invoke(kw, idProfil);
    }

    private void ProfilSchliessen()
    {
        _profilGaben = null;
        // Dropping the cached lists makes the next render fetch them again, so a profile created
        // or changed in the dialog shows up in the pickers.
        _profile.Clear();
    }

    /// <summary>
    /// Übernimmt das im Dialog gepflegte Profil und spannt es in die Anlage.
    /// </summary>
    private Task ProfilFertig(int? idProfil)
    {
        // Reads the direction first, then closes the overlay whether or not a profile came back.
        bool kw = _profilKw;
        ProfilSchliessen();
        // Null or non-positive ids assign nothing, as for a dialog closed without a result; an id
        // of 12 on the kw side becomes SorptionAbwaermeProfilId 12.
        if (idProfil is not { } id || id <= 0)
        {
            return Task.CompletedTask;
        }
        return Feld(() =>
        {
            if (kw)
            {
                Daten.SorptionAbwaermeProfilId = id;
            }
            else
            {
                Daten.SorptionTemperaturProfilId = id;
            }
        });
    }

    /// <summary>
    /// Single write path for Daten: the write runs synchronously, then the returned Geaendert task
    /// is awaited by the event dispatch; with no delegate bound, InvokeAsync completes at once.
    /// </summary>
    private Task Feld(Action schreiben)
    {
        schreiben();
        return Geaendert.InvokeAsync();
    }
}
