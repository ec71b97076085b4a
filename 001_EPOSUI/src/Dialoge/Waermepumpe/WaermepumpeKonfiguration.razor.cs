/*
 * Renders a Blazor component that edits one heat pump's settings: operating times, flow limit and
 * refrigerant, bivalence and hydraulic integration, energy carrier, cooling, coupling and blocking
 * times. It builds its render tree by hand inside a single-column form grid. Each input handler
 * writes straight into the shared Daten object and then calls Melden, which raises Geaendert so
 * the hosting page can react; the carrier handler writes only for a non-null id. The cooling,
 * coupling and blocking-time child groups receive the same Daten reference and the same Melden
 * callback. Public static helpers derive display lines, quick-select buttons, blocking reasons and
 * pre-save validation messages from Daten and the passed-in delegate bundles, mostly through
 * Betriebszeitenregeln and WaermepumpeBivalenzText, so callers can use them without an instance.
 * Besides its parameters, an instance holds three collapse flags, a cached BetriebszeitenTexte
 * with its source and a coupling group name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BivalenzBefundArt = WindowsFormsApplication1.Bivalenzbefundart;

namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>Konfiguration der Wärmepumpe: Betriebszeiten, Vorlauf und Kältemittel, Bivalenz und
/// Übergabe, Energieträger, Kühlbetrieb, Kopplung und Sperrzeiten in einer Spalte.
/// <see cref="Kuehlung"/> bleibt <c>null</c> ohne Kühlbetrieb; <see cref="Kopplung"/> fehlt,
/// solange keine Kopplung geladen ist.</summary>
public class WaermepumpeKonfiguration : ComponentBase
{
    /// <summary>Die Betriebsarten.</summary>
    public static readonly string[] BETRIEBSARTEN =
        ["Alternativbetrieb", "Parallelbetrieb", "Teilparallelbetrieb"];

    /// <summary>Einbindungsarten; <c>DIREKT</c>, <c>PUFFER</c>, <c>WEICHE</c>.</summary>
    public static readonly string[] EINBINDUNGEN = [EINBINDUNG_DIREKT, EINBINDUNG_PUFFER, EINBINDUNG_WEICHE];

    /// <summary>
    /// These codes are what gets stored in Daten.Einbindung. Their order in EINBINDUNGEN must match
    /// ids 0, 1 and 2 of Einbindungswahl, because both EinbindungIndex and BeiEinbindung translate
    /// between dropdown id and stored code by array position.
    /// </summary>
    public const string EINBINDUNG_DIREKT = "DIREKT";
    public const string EINBINDUNG_PUFFER = "PUFFER";
    public const string EINBINDUNG_WEICHE = "WEICHE";

    /// <summary>Feldname der Höchstvorlauf-Grenze.</summary>
    public const string FELD_VORLAUF_MAX = "wp-vorlauf-max";
    /// <summary>
    /// Lower and upper bound in °C handed to the flow-limit number field as its Min and Max
    /// parameters.
    /// </summary>
    public const double VORLAUF_MAX_MIN = 20d;
    public const double VORLAUF_MAX_MAX = 120d;

    /// <summary>
    /// Choice levels of the billing selector. AbrechnungWahl maps KuehlEigenerZaehler == true to
    /// ABRECHNUNG_ZAEHLER and everything else, including null, to ABRECHNUNG_ANTEILIG.
    /// AbrechnungSetzen stores null rather than false for the proportional choice.
    /// </summary>
    public const int ABRECHNUNG_ANTEILIG = 0;
    public const int ABRECHNUNG_ZAEHLER = 1;

    /// <summary>Kältemittel der Schnellwahlknöpfe; die Vorlaufgrenzen kommen mit dem Katalog.</summary>
    public static readonly IReadOnlyList<string> SCHNELLWAHL_CODES = ["R410A", "R290", "R744", "R1234ze(E)"];

    /// <summary>
    /// Static counter shared by all instances in the process. Each new instance increments it
    /// atomically through Interlocked, so the first instance gets the suffix "1", the second "2",
    /// and so on, and no two instances share a coupling group name.
    /// </summary>
    private static int _kopplungZaehler;

    /// <summary>
    /// Collapse state of the schedule grid (_rasterOffen) and of the explanation panel
    /// (_erklaerungOffen). The children report changes through their OffenChanged callbacks, which
    /// only set these fields and do not call Melden, because they are view state and not data. The
    /// fields are lost when the component instance is recreated.
    /// </summary>
    private bool _rasterOffen;
    private bool _erklaerungOffen;

    /// <summary>
    /// Runs once per instance as a field initializer. The resulting name is passed as Gruppenname
    /// to KopplungGruppe.
    /// </summary>
    private readonly string _kopplungGruppenname = "epos-wp-kopplung-fuehrung-"
        + Interlocked.Increment(ref _kopplungZaehler).ToString(CultureInfo.InvariantCulture);

    /// <summary>Gibt die Eingaben frei.</summary>
    [Parameter] public bool Aktiv { get; set; } = true;

    /// <summary>Meldung an die Seite, wenn sich ein Wert geändert hat;
    /// <see cref="WaermepumpeKonfigurationTexte"/>-Parameter <see cref="Texte"/> trägt die Beschriftungen.</summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>
    /// The shared, mutable record of the heat pump. Handlers in this component and in the child
    /// groups write into this same object. The default new() gives the render code an object to
    /// read when no Daten is supplied.
    /// </summary>
    [Parameter]
    public WaermepumpeAnlageDaten Daten { get; set; } = new();

    /// <summary>
    /// An empty catalog, the default, suppresses the whole energy-carrier group in RasterInhalt.
    /// </summary>
    [Parameter]
    public IReadOnlyList<EnergietraegerWahl.Eintrag> Traegerkatalog { get; set; } = Array.Empty<EnergietraegerWahl.Eintrag>();

    /// <summary>
    /// Label and message texts. BzTexte is derived from this and rebuilt whenever a different
    /// instance is assigned.
    /// </summary>
    [Parameter]
    public WaermepumpeKonfigurationTexte Texte { get; set; } = new();

    /// <summary>
    /// Sequence numbers in all builder methods are literal constants. Blazor's diffing matches
    /// frames by these numbers, so each source position keeps its number, and new frames need fresh
    /// unused numbers rather than shifted ones.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-wp-konfiguration");
        builder.OpenComponent<Formularraster>(2);
        builder.AddComponentParameter(3, "Einspaltig", true);
        // The grid's content is supplied as a RenderFragment, so RasterInhalt runs when the grid
        // renders its child content, not here.
        builder.AddAttribute(4, "KindInhalt", (RenderFragment)RasterInhalt);
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// Group order is fixed: operating times, bivalence, energy carrier (only with a catalog),
    /// cooling (only with Kuehlung), coupling (only with Kopplung and loaded data) and blocking
    /// times, which are always rendered.
    /// </summary>
    private void RasterInhalt(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Formulargruppe>(5);
        builder.AddAttribute(6, "KindInhalt", (RenderFragment)BetriebszeitenInhalt);
        builder.CloseComponent();

        // The bivalence group's content comes from BivalenzInhalt, which re-reads BivalenzWerte
        // several times per render; each read calls WaermepumpeBivalenzText.Werte anew.
        builder.OpenComponent<Formulargruppe>(72);
        builder.AddComponentParameter(73, "Titel", Texte.GruppeBivalenzUebergabe);
        builder.AddAttribute(74, "KindInhalt", (RenderFragment)BivalenzInhalt);
        builder.CloseComponent();

        // Without catalog entries there is nothing to choose from, so the carrier group is not
        // rendered at all.
        if (Traegerkatalog.Count > 0)
        {
            builder.OpenComponent<Formulargruppe>(171);
            builder.AddComponentParameter(172, "Titel", Texte.GruppeEnergietraeger);
            builder.AddAttribute(173, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<EnergietraegerWahl>(174);
                inhalt.AddComponentParameter(175, "Eintraege", Traegerkatalog);
                inhalt.AddComponentParameter(176, "LabelGruppe", Texte.LabelTraegerGruppe);
                inhalt.AddComponentParameter(177, "LabelArt", Texte.LabelTraegerArt);
                // A stored CarrierId of zero or below is passed as null, so the selector shows no
                // selection instead of a nonexistent id.
                inhalt.AddComponentParameter(178, "Auswahl", Daten.CarrierId > 0 ? Daten.CarrierId : (int?)null);
                inhalt.AddComponentParameter(179, "Aktiv", Aktiv);
                // BeiTraeger ignores a null selection, so clearing the selector leaves the
                // previous CarrierId in Daten.
                inhalt.AddComponentParameter(180, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiTraeger));
                inhalt.CloseComponent();
            }));
            builder.CloseComponent();
        }

        // A null Kuehlung parameter hides the cooling group.
        if (Kuehlung is not null)
        {
            // The cooling group receives the same Daten reference, so its edits land directly in
            // this component's data. Its Geaendert is wired to Melden so those edits are reported
            // upward the same way as local ones.
            builder.OpenComponent<WaermepumpeKuehlbetriebGruppe>(181);
            builder.AddComponentParameter(182, "Daten", Daten);
            builder.AddComponentParameter(183, "Kuehlung", Kuehlung);
            builder.AddComponentParameter(184, "Texte", Texte);
            builder.AddComponentParameter(185, "Aktiv", Aktiv);
            builder.AddComponentParameter(186, "Geaendert", EventCallback.Factory.Create(this, Melden));
            builder.CloseComponent();
        }

        // Both conditions are required: the coupling gifts must be present and Daten must report
        // the coupling as loaded. The property pattern also captures the non-null gifts into gaben
        // for the calls below.
        if (Kopplung is { } gaben && Daten.KopplungGeladen)
        {
            builder.OpenComponent<KopplungGruppe>(187);
            builder.AddComponentParameter(188, "Daten", Daten);
            builder.AddComponentParameter(189, "Gaben", gaben);
            builder.AddComponentParameter(190, "Texte", Texte.Kopplung);
            builder.AddComponentParameter(191, "MitWaermegefuehrt", true);
            builder.AddComponentParameter(192, "Ueberschuss", Daten);
            // The three source flags, the blocking reason and the hint lines are recomputed from
            // the static helpers on every render, so they follow the current Daten without extra
            // state.
            builder.AddComponentParameter(193, "QuelleUeberschussMoeglich", KopplungQuelleMoeglich(Daten, gaben));
            builder.AddComponentParameter(194, "QuelleErdreich", KopplungQuelleErdreich(Daten, gaben));
            builder.AddComponentParameter(195, "QuelleAussenluft", KopplungQuelleAussenluft(Daten, gaben));
            builder.AddComponentParameter(196, "Sperrgrund", KopplungSperrgrund(Daten, gaben, Texte));
            builder.AddComponentParameter(197, "Hinweise", KopplungHinweise(Daten, gaben, Texte));
            builder.AddComponentParameter(198, "Klasse", "epos-wp-kopplung");
            builder.AddComponentParameter(199, "Gruppenname", _kopplungGruppenname);
            builder.AddComponentParameter(200, "Aktiv", Aktiv);
            builder.AddComponentParameter(201, "Geaendert", EventCallback.Factory.Create(this, Melden));
            builder.CloseComponent();
        }

        // The blocking-time group is always shown and edits the same Daten object, passed as Satz.
        // BzTexte supplies the cached derived texts.
        builder.OpenComponent<SperrzeitenGruppe>(202);
        builder.AddComponentParameter(203, "Satz", Daten);
        builder.AddComponentParameter(204, "Texte", BzTexte);
        builder.AddComponentParameter(205, "Aktiv", Aktiv);
        builder.AddComponentParameter(206, "MitHeizstab", true);
        builder.AddComponentParameter(207, "Geaendert", EventCallback.Factory.Create(this, Melden));
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds the operating-times block: a collapsible schedule editor whose header carries a
    /// summary, a warning banner when the schedule has an error, and the flow-limit and refrigerant
    /// subgroup nested inside the same div.
    /// </summary>
    private void BetriebszeitenInhalt(RenderTreeBuilder builder)
    {
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "epos-wp-betriebszeiten");
        builder.AddAttribute(9, "data-gruppe", "betriebszeiten");

        // The Klappgruppe's open state is two-way bound to _betriebszeitenOffen, which the public
        // BetriebszeitenOffen property exposes.
        builder.OpenComponent<Klappgruppe>(10);
        builder.AddComponentParameter(11, "Klasse", "epos-wp-betriebszeiten-klapp");
        builder.AddComponentParameter(12, "TitelKlasse", "epos-formulargruppe-titel");
        builder.AddComponentParameter(13, "Titel", Texte.GruppeBetriebszeiten);
        builder.AddComponentParameter(14, "Zusatz", BetriebszeitenKopf(Daten, Texte));
        builder.AddComponentParameter(15, "Offen", _betriebszeitenOffen);
        builder.AddComponentParameter(16, "OffenChanged",
            EventCallback.Factory.Create<bool>(this, (bool offen) => { _betriebszeitenOffen = offen; }));
        builder.AddAttribute(17, "ChildContent", (RenderFragment)(inhalt =>
        {
            // ZeitprogrammFelder edits the schedule in Daten and reports through Melden. Its grid
            // open state is kept in _rasterOffen so it survives re-renders of this component.
            inhalt.OpenComponent<ZeitprogrammFelder>(18);
            inhalt.AddComponentParameter(19, "Satz", Daten);
            inhalt.AddComponentParameter(20, "Texte", BzTexte);
            inhalt.AddComponentParameter(21, "Aktiv", Aktiv);
            inhalt.AddComponentParameter(22, "Kennung", "wp-zeitprogramm");
            inhalt.AddComponentParameter(23, "Geaendert", EventCallback.Factory.Create(this, Melden));
            inhalt.AddComponentParameter(24, "RasterOffen", _rasterOffen);
            inhalt.AddComponentParameter(25, "RasterOffenChanged",
                EventCallback.Factory.Create<bool>(this, (bool offen) => { _rasterOffen = offen; }));
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();

        // Evaluated on every render, so the banner appears and disappears as the schedule text
        // changes. A null result means no error, and then no banner is rendered.
        string? zeitprogrammFehler = ZeitprogrammFehler(Daten);
        if (zeitprogrammFehler is not null)
        {
            builder.OpenComponent<Warnbanner>(26);
            builder.AddComponentParameter(27, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(28, "Text", zeitprogrammFehler);
            builder.CloseComponent();
        }

        builder.OpenComponent<Formulargruppe>(29);
        builder.AddComponentParameter(30, "Titel", Texte.GruppeVorlaufKaeltemittel);
        builder.AddAttribute(31, "KindInhalt", (RenderFragment)VorlaufKaeltemittelInhalt);
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Renders the flow-limit field with its derivation line, then the refrigerant dropdown, the
    /// quick-select buttons and the deviation line. The refrigerant part is skipped entirely when
    /// Daten has no refrigerant list.
    /// </summary>
    private void VorlaufKaeltemittelInhalt(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Zahlenfeld>(32);
        builder.AddComponentParameter(33, "Bezeichnung", Texte.LabelVorlaufMax);
        builder.AddComponentParameter(34, "Feldname", FELD_VORLAUF_MAX);
        builder.AddComponentParameter(35, "Einheit", "°C");
        builder.AddComponentParameter(36, "Titel", Texte.ZeileBetriebszeitenWirkung);
        builder.AddComponentParameter(37, "Wert", Daten.VorlaufMax);
        builder.AddComponentParameter(38, "Min", VORLAUF_MAX_MIN);
        builder.AddComponentParameter(39, "Max", VORLAUF_MAX_MAX);
        // The placeholder shows the plain flow temperature only when it is positive. For example,
        // Vorlauf 55 gives the placeholder "55" in the current culture, while null or 0 gives an
        // empty placeholder.
        builder.AddComponentParameter(40, "Platzhalter",
            Daten.Vorlauf is > 0 ? Daten.Vorlauf!.Value.ToString(CultureInfo.CurrentCulture) : "");
        builder.AddComponentParameter(41, "Aktiv", Aktiv);
        builder.AddComponentParameter(42, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiVorlaufMax));
        builder.CloseComponent();

        builder.OpenComponent<Herleitungszeile>(44);
        builder.AddComponentParameter(45, "Text", VorlaufMaxZeile(Daten, Texte));
        builder.CloseComponent();

        // Without catalog refrigerants there is nothing to select, and Schnellwahlknoepfe would
        // return no buttons, so the method stops after the flow-limit line.
        if (Daten.Kaeltemittelliste.Count == 0)
            return;

        builder.OpenComponent<Auswahlfeld>(46);
        builder.AddComponentParameter(47, "Bezeichnung", Texte.LabelKaeltemittel);
        builder.AddComponentParameter(48, "Eintraege", Kaeltemittelwahl);
        builder.AddComponentParameter(49, "Auswahl", KaeltemittelIndex);
        builder.AddComponentParameter(50, "Aktiv", Aktiv);
        builder.AddComponentParameter(51, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiKaeltemittel));
        builder.AddComponentParameter(52, "Platzhalter", Texte.KaeltemittelLeer);
        builder.CloseComponent();

        builder.OpenElement(54, "div");
        builder.AddAttribute(55, "class", "epos-zeilenknoepfe epos-wp-schnellwahl");
        builder.AddAttribute(56, "role", "group");
        builder.AddAttribute(57, "aria-label", Texte.LabelSchnellwahl);
        builder.AddAttribute(58, "title", Texte.ZeileSchnellwahl);
        builder.AddAttribute(59, "data-gruppe", "schnellwahl");
        // Only quick-select codes that appear in Daten.Kaeltemittelliste with a maximum flow
        // temperature produce a button, in SCHNELLWAHL_CODES order.
        foreach (var (code, text) in Schnellwahlknoepfe(Daten, Texte))
        {
            string knopftitel = SchnellwahlKnopftitel(Daten, Texte, code);
            builder.OpenElement(60, "button");
            builder.AddAttribute(61, "type", "button");
            builder.AddAttribute(62, "class", "epos-knopf");
            builder.AddAttribute(63, "data-kaeltemittel", code);
            builder.AddAttribute(64, "disabled", !Aktiv);
            // The comparison ignores case, so a stored "r290" still marks the R290 button as
            // pressed.
            builder.AddAttribute(65, "aria-pressed",
                string.Equals(Daten.Kaeltemittel, code, StringComparison.OrdinalIgnoreCase) ? "true" : "false");
            // Passing null instead of an empty string makes Blazor omit the title attribute, which
            // is the case for every button except R744 with catalog limits.
            builder.AddAttribute(66, "title", string.IsNullOrEmpty(knopftitel) ? null : knopftitel);
            // The lambda captures the foreach variable, which is fresh per iteration in C#, so
            // each button selects its own code.
            builder.AddAttribute(67, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => KaeltemittelWaehlen(code)));
            builder.AddContent(68, text);
            builder.CloseElement();
        }
        builder.CloseElement();

        // SchnellwahlStandzeile returns an empty string when there is no deviation, and then the
        // line is skipped.
        string? standzeile = SchnellwahlStandzeile(Daten, Texte);
        if (!string.IsNullOrEmpty(standzeile))
        {
            builder.OpenComponent<Herleitungszeile>(69);
            builder.AddComponentParameter(70, "Text", standzeile);
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Builds the bivalence block in this order: heating-rod switch and hint, bivalent switch,
    /// operating mode and cut-off temperature (only when bivalent), integration type with its
    /// finding, pre-heating (only when bivalent), read-only values, derivation line, remaining
    /// findings and the collapsible mode explanations.
    /// </summary>
    private void BivalenzInhalt(RenderTreeBuilder builder)
    {
        builder.OpenElement(75, "div");
        builder.AddAttribute(76, "class", "epos-wp-heizstab");
        builder.AddAttribute(77, "title", Texte.HinweisHeizstab);
        builder.OpenComponent<Schalter>(78);
        builder.AddComponentParameter(79, "Bezeichnung", Texte.LabelHeizstab);
        builder.AddComponentParameter(80, "Wert", Daten.Heizstab);
        builder.AddComponentParameter(81, "WertChanged", EventCallback.Factory.Create<bool>(this, BeiHeizstab));
        builder.AddComponentParameter(82, "Aktiv", Aktiv);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenComponent<Herleitungszeile>(84);
        // With a positive stored rod power the line repeats the heating-rod hint already used as
        // the tooltip above. Otherwise it explains that no rod power is stored.
        builder.AddComponentParameter(85, "Text",
            HeizstableistungHinterlegt ? Texte.HinweisHeizstab : Texte.HinweisOhneHeizstableistung);
        builder.CloseComponent();

        builder.OpenComponent<Schalter>(87);
        builder.AddComponentParameter(88, "Bezeichnung", Texte.LabelBivalent);
        builder.AddComponentParameter(89, "Wert", Daten.BivalenterBetrieb);
        builder.AddComponentParameter(90, "WertChanged", EventCallback.Factory.Create<bool>(this, BeiBivalent));
        builder.AddComponentParameter(91, "Aktiv", Aktiv);
        builder.CloseComponent();

        // Mode selection and cut-off temperature only make sense for bivalent operation, so they
        // are hidden otherwise.
        if (Daten.BivalenterBetrieb)
        {
            builder.OpenComponent<Auswahlfeld>(92);
            builder.AddComponentParameter(93, "Bezeichnung", Texte.LabelBetriebsart);
            builder.AddComponentParameter(94, "Eintraege", Betriebsarten);
            builder.AddComponentParameter(95, "Auswahl", BetriebsartIndex);
            builder.AddComponentParameter(96, "Aktiv", Aktiv);
            builder.AddComponentParameter(97, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiBetriebsart));
            builder.AddComponentParameter(98, "Platzhalter", "");
            builder.CloseComponent();

            // BivalenztemperaturSichtbar is true only for bivalent operation with
            // Teilparallelbetrieb or Alternativbetrieb, so Parallelbetrieb shows no cut-off field.
            if (BivalenztemperaturSichtbar)
            {
                builder.OpenComponent<Zahlenfeld>(99);
                builder.AddComponentParameter(100, "Bezeichnung", Texte.LabelAbschalttemp);
                builder.AddComponentParameter(101, "Einheit", Texte.EinheitGrad);
                builder.AddComponentParameter(102, "Feldname", Texte.LabelAbschalttempKurz);
                builder.AddComponentParameter(103, "Wert", Daten.Abschaltpunkt);
                builder.AddComponentParameter(104, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiAbschaltpunkt));
                builder.AddComponentParameter(105, "Aktiv", Aktiv);
                builder.CloseComponent();

                // An empty or null derivation for the cut-off point renders nothing.
                string? abschaltzeile = WaermepumpeBivalenzText.AbschaltpunktZeile(BivalenzWerte, Texte);
                if (!string.IsNullOrEmpty(abschaltzeile))
                {
                    builder.OpenElement(106, "div");
                    builder.AddAttribute(107, "data-gruppe", "bivalenz-abschaltpunkt");
                    builder.OpenComponent<Herleitungszeile>(108);
                    builder.AddComponentParameter(109, "Text", abschaltzeile);
                    builder.CloseComponent();
                    builder.CloseElement();
                }
            }
        }

        builder.OpenElement(110, "div");
        builder.AddAttribute(111, "data-gruppe", "bivalenz-einbindung");
        builder.OpenComponent<Auswahlfeld>(112);
        builder.AddComponentParameter(113, "Bezeichnung", Texte.LabelEinbindung);
        builder.AddComponentParameter(114, "Eintraege", Einbindungswahl);
        builder.AddComponentParameter(115, "Auswahl", EinbindungIndex);
        builder.AddComponentParameter(116, "Aktiv", Aktiv);
        builder.AddComponentParameter(117, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiEinbindung));
        builder.AddComponentParameter(118, "Platzhalter", Texte.EinbindungLeer);
        builder.CloseComponent();
        // The buffer hint appears when the stored integration is PUFFER, matched regardless of
        // case.
        if (string.Equals(Daten.Einbindung, EINBINDUNG_PUFFER, StringComparison.OrdinalIgnoreCase))
        {
            builder.OpenComponent<Herleitungszeile>(119);
            builder.AddComponentParameter(120, "Text", Texte.HinweisEinbindungPuffer);
            builder.CloseComponent();
        }
        // The EinbindungOhnePuffer finding is shown here, next to the integration field. The list
        // built further down excludes that kind so it is not shown twice. If BivalenzWerte or its
        // Befunde is null, the null-conditional chain yields null and no banner appears.
        var einbindungBefund = BivalenzWerte?.Befunde?
            .FirstOrDefault(b => b.Art == BivalenzBefundArt.EinbindungOhnePuffer);
        if (einbindungBefund is not null)
        {
            builder.OpenElement(121, "div");
            builder.AddAttribute(122, "data-gruppe", "bivalenz-einbindung-befund");
            builder.OpenComponent<Warnbanner>(123);
            builder.AddComponentParameter(124, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(125, "Text", WaermepumpeBivalenzText.Befundtext(einbindungBefund, Texte));
            builder.CloseComponent();
            builder.CloseElement();
        }
        builder.CloseElement();

        if (Daten.BivalenterBetrieb)
        {
            builder.OpenElement(126, "div");
            builder.AddAttribute(127, "data-gruppe", "bivalenz-vorwaermbetrieb");
            builder.OpenComponent<Schalter>(128);
            builder.AddComponentParameter(129, "Bezeichnung", Texte.LabelVorwaermbetrieb);
            // The switch shows off whenever pre-heating is not selectable, even if
            // Daten.Vorwaermbetrieb is still true; the stored value itself is left unchanged.
            builder.AddComponentParameter(130, "Wert", Daten.Vorwaermbetrieb && VorwaermbetriebWaehlbar);
            builder.AddComponentParameter(131, "WertChanged", EventCallback.Factory.Create<bool>(this, BeiVorwaermbetrieb));
            // Disabled either because the component is inactive or because Alternativbetrieb is
            // set. In the second case the Alternativbetrieb hint is passed as the reason, and the
            // hint line below shows the same text.
            builder.AddComponentParameter(132, "Aktiv", Aktiv && VorwaermbetriebWaehlbar);
            builder.AddComponentParameter(133, "Grund", VorwaermbetriebWaehlbar ? null : Texte.HinweisVorwaermbetriebAlternativ);
            builder.CloseComponent();
            builder.OpenComponent<Herleitungszeile>(135);
            builder.AddComponentParameter(136, "Text",
                VorwaermbetriebWaehlbar ? Texte.HinweisVorwaermbetrieb : Texte.HinweisVorwaermbetriebAlternativ);
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.OpenElement(137, "div");
        builder.AddAttribute(138, "class", "epos-wp-bivalenz-lesewerte");
        builder.AddAttribute(139, "data-gruppe", "bivalenz-lesewerte");
        // Lesewertzeilen always yields at least the flow-limit line, so this container is never
        // empty.
        foreach (string zeile in Lesewertzeilen(Daten, BivalenzWerte, Texte))
        {
            builder.OpenComponent<Herleitungszeile>(140);
            builder.AddComponentParameter(141, "Text", zeile);
            builder.CloseComponent();
        }
        builder.CloseElement();

        string? herleitung = WaermepumpeBivalenzText.Zeile(BivalenzWerte, Texte);
        if (!string.IsNullOrEmpty(herleitung))
        {
            builder.OpenElement(142, "div");
            builder.AddAttribute(143, "class", "epos-wp-bivalenz");
            builder.AddAttribute(144, "data-gruppe", "bivalenz-herleitung");
            builder.OpenComponent<Herleitungszeile>(145);
            builder.AddComponentParameter(146, "Text", herleitung);
            builder.CloseComponent();
            builder.CloseElement();
        }

        // All findings except EinbindungOhnePuffer, which was already shown under the integration
        // field. Findings flagged NurHinweis get the Hinweis level; the rest are warnings.
        var befunde = BivalenzWerte?.Befunde?
            .Where(b => b.Art != BivalenzBefundArt.EinbindungOhnePuffer)
            .ToList();
        if (befunde is { Count: > 0 })
        {
            builder.OpenElement(147, "div");
            builder.AddAttribute(148, "data-gruppe", "bivalenz-befunde");
            foreach (var befund in befunde)
            {
                builder.OpenComponent<Warnbanner>(149);
                builder.AddComponentParameter(150, "Stufe", befund.NurHinweis ? WarnStufe.Hinweis : WarnStufe.Warnung);
                builder.AddComponentParameter(151, "Text", WaermepumpeBivalenzText.Befundtext(befund, Texte));
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        // The panel title comes from ErklaerungKopf: for bivalent operation with a known mode it
        // names that mode, otherwise it is the generic title.
        builder.OpenComponent<Klappgruppe>(152);
        builder.AddComponentParameter(153, "Klasse", "epos-wp-erklaerung-klapp");
        builder.AddComponentParameter(154, "Titel", ErklaerungKopf(Daten, Texte));
        builder.AddComponentParameter(155, "Offen", _erklaerungOffen);
        builder.AddComponentParameter(156, "OffenChanged",
            EventCallback.Factory.Create<bool>(this, (bool offen) => { _erklaerungOffen = offen; }));
        builder.AddAttribute(157, "ChildContent", (RenderFragment)Erklaerungen);
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders one paragraph per operating mode. Kastenstand adds the active class to the paragraph
    /// matching the current mode, and only during bivalent operation.
    /// </summary>
    private void Erklaerungen(RenderTreeBuilder builder)
    {
        builder.OpenElement(158, "div");
        builder.AddAttribute(159, "class", "epos-wp-erklaerungen");
        builder.OpenElement(160, "p");
        builder.AddAttribute(161, "class", "epos-wp-erklaerung epos-wp-erklaerung--gruen " + Kastenstand("Alternativbetrieb"));
        builder.AddContent(162, Texte.ErlaeuterungAlternativ);
        builder.CloseElement();
        builder.OpenElement(164, "p");
        builder.AddAttribute(165, "class", "epos-wp-erklaerung epos-wp-erklaerung--gelb " + Kastenstand("Parallelbetrieb"));
        builder.AddContent(166, Texte.ErlaeuterungParallel);
        builder.CloseElement();
        builder.OpenElement(168, "p");
        builder.AddAttribute(169, "class", "epos-wp-erklaerung epos-wp-erklaerung--tuerkis " + Kastenstand("Teilparallelbetrieb"));
        builder.AddContent(170, Texte.ErlaeuterungTeilparallel);
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Uses each mode's array position as its id, for example (0, "Alternativbetrieb"), so
    /// BeiBetriebsart can index BETRIEBSARTEN with the chosen id.
    /// </summary>
    private IReadOnlyList<(int Id, string Text)> Betriebsarten =>
        BETRIEBSARTEN.Select((a, i) => (i, a)).ToList();

    private int? BetriebsartIndex
    {
        get
        {
            // The stored mode first goes through DbWerte.BetriebsartOderDefault, and the result is
            // then matched ordinally against BETRIEBSARTEN. The dropdown therefore shows that
            // method's result rather than the raw stored text, and it gets null when the result is
            // none of the three modes.
            var d = WindowsFormsApplication1.DbWerte.BetriebsartOderDefault(Daten.Betriebsart);
            for (int i = 0; i < BETRIEBSARTEN.Length; i++)
            {
                if (string.Equals(BETRIEBSARTEN[i], d, StringComparison.Ordinal))
                    return i;
            }
            return null;
        }
    }

    /// <summary>Die Abschalttemperatur ist nur im Bivalenzbetrieb bei Teilparallel- oder
    /// Alternativbetrieb sichtbar.</summary>
    public bool BivalenztemperaturSichtbar =>
        Daten.BivalenterBetrieb &&
        (Daten.Betriebsart == BETRIEBSARTEN[2] || Daten.Betriebsart == BETRIEBSARTEN[0]); // Teilparallel/Alternativ

    /// <summary>
    /// The ids are the positions in EINBINDUNGEN, so id 1 stands for PUFFER and the labels come
    /// from Texte.
    /// </summary>
    private IReadOnlyList<(int Id, string Text)> Einbindungswahl =>
    [
        (0, Texte.EinbindungDirekt),
        (1, Texte.EinbindungPuffer),
        (2, Texte.EinbindungWeiche),
    ];

    /// <summary>
    /// Matches ignoring case, so a stored "puffer" selects id 1. A null or unknown stored value
    /// gives null, and the dropdown then shows its placeholder.
    /// </summary>
    private int? EinbindungIndex
    {
        get
        {
            for (int i = 0; i < EINBINDUNGEN.Length; i++)
            {
                if (string.Equals(EINBINDUNGEN[i], Daten.Einbindung, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return null;
        }
    }

    private Task BeiEinbindung(int? index)
    {
        // A valid id stores the canonical upper-case code, for example 2 → "WEICHE". A null or
        // out-of-range id clears the integration to null.
        Daten.Einbindung = index is >= 0 && index < EINBINDUNGEN.Length ? EINBINDUNGEN[index!.Value] : null;
        return Melden();
    }

    /// <summary>Vorwärmbetrieb ist bei Alternativbetrieb nicht wählbar.</summary>
    public bool VorwaermbetriebWaehlbar =>
        Daten.Betriebsart != "Alternativbetrieb";

    /// <summary>
    /// Stores the raw switch value. The switch is disabled for Alternativbetrieb, so this is
    /// reached only while pre-heating is selectable.
    /// </summary>
    private Task BeiVorwaermbetrieb(bool wert)
    {
        Daten.Vorwaermbetrieb = wert;
        return Melden();
    }

    /// <summary>Bivalenz-Kennzahlen der Anlage.</summary>
    private WaermepumpeBivalenzWerte? BivalenzWerte => WaermepumpeBivalenzText.Werte(Daten);

    /// <summary>Lesezeilen mit Höchstvorlauf und Gerätegrenzen samt Herkunft.</summary>
    public static IReadOnlyList<string> Lesewertzeilen(
        WaermepumpeAnlageDaten daten, WaermepumpeBivalenzWerte? werte, WaermepumpeKonfigurationTexte texte)
    {
        // Builds the read-only lines. The flow-limit line always comes first; the device-limit
        // lines follow only when the bivalence values carry Grenzen. The general device-limit hint
        // always comes last among those.
        var kultur = CultureInfo.CurrentCulture;
        var zeilen = new List<string>();
        // Falls back from VorlaufMax to a positive Vorlauf, else NaN. For example, VorlaufMax null
        // with Vorlauf 55 shows "55 °C", VorlaufMax 57.24 shows "57.2 °C" through the "0.#"
        // format, and both missing show "—".
        double vorlaufMax = daten.VorlaufMax
                           ?? (daten.Vorlauf is > 0 ? daten.Vorlauf!.Value : double.NaN);
        zeilen.Add($"{texte.LabelHoechstvorlaufLesen}: {(double.IsNaN(vorlaufMax) ? "—" : (vorlaufMax.ToString("0.#", kultur) + " °C"))} · {texte.GruppeBetriebszeiten}");

        // Without limits there is nothing further to show, so only the flow-limit line is
        // returned.
        var g = werte?.Grenzen;
        if (g is null)
            return zeilen;

        zeilen.Add($"{texte.LabelSpreizungAuslegung} / {texte.LabelSpreizungMax} / {texte.LabelSpreizungMin}: "
                  + WaermepumpeBivalenzText.Spreizungen(g) + " K · "
                  + WaermepumpeBivalenzText.Herkunft(g.SpreizungHerkunft, texte));
        // The share is stored as a fraction and shown as a whole percentage, for example 0.35 →
        // "35 %".
        zeilen.Add($"{texte.LabelMindestvolumenstrom}: {g.MindestvolumenstromAnteil * 100:0} % · "
                  + WaermepumpeBivalenzText.Herkunft(g.MindestvolumenstromHerkunft, texte));
        // A NaN return limit is shown as "—" instead of "NaN".
        zeilen.Add($"{texte.LabelRuecklaufMax}: {(double.IsNaN(g.RuecklaufMaxC) ? "—" : g.RuecklaufMaxC.ToString("0.#", kultur) + " °C")} · "
                  + WaermepumpeBivalenzText.Herkunft(g.RuecklaufHerkunft, texte));
        // The derivation line is added only when the return limit's origin is Abgeleitet, so
        // limits from other origins show no derivation.
        string? ableitung = WaermepumpeBivalenzText.RuecklaufZeile(g, texte);
        if (!string.IsNullOrEmpty(ableitung) && g.RuecklaufHerkunft == GrenzwertHerkunft.Abgeleitet)
            zeilen.Add(ableitung);

        // When no R744 return limit exists, the origin part says the values apply to R744 only.
        // Otherwise it repeats the origin of the general return limit.
        zeilen.Add($"{texte.LabelRuecklaufR744}: {WaermepumpeBivalenzText.R744Werte(g)} °C · %/K · °C"
                  + (g.RuecklaufGrenzeR744C is null
                      ? " · " + texte.HerkunftNurR744
                      : " · " + WaermepumpeBivalenzText.Herkunft(g.RuecklaufHerkunft, texte)));
        if (g.RuecklaufGrenzeR744C is not null)
        {
            // RuecklaufZeile is called again with the same arguments as above. The Contains check
            // keeps the line from appearing twice when it was already added for a derived limit.
            string? r744Zeile = WaermepumpeBivalenzText.RuecklaufZeile(g, texte);
            if (!string.IsNullOrEmpty(r744Zeile) && !zeilen.Contains(r744Zeile))
                zeilen.Add(r744Zeile);
        }

        zeilen.Add(texte.HinweisGeraetegrenzen);
        return zeilen;
    }

    /// <summary>Eine Heizstableistung größer null ist hinterlegt.</summary>
    public bool HeizstableistungHinterlegt =>
        Daten.HeizstabLeistung is > 0;

    /// <summary>Titel der Erläuterung; im Bivalenzbetrieb je nach Betriebsart.</summary>
    public static string ErklaerungKopf(WaermepumpeAnlageDaten? daten, WaermepumpeKonfigurationTexte texte) =>
        daten?.BivalenterBetrieb != true
            ? texte.KurzErlaeuterungKopf
            : daten.Betriebsart == BETRIEBSARTEN[0] ? texte.KurzErlaeuterungAlternativ
            : daten.Betriebsart == BETRIEBSARTEN[1] ? texte.KurzErlaeuterungParallel
            : daten.Betriebsart == BETRIEBSARTEN[2] ? texte.KurzErlaeuterungTeilparallel
            : texte.KurzErlaeuterungKopf;

    /// <summary>
    /// Returns the active CSS class only for the mode currently stored, and only during bivalent
    /// operation. In every other case it returns an empty string, which leaves just the base
    /// classes.
    /// </summary>
    private string Kastenstand(string betriebsart) =>
        Daten.BivalenterBetrieb && Daten.Betriebsart == betriebsart ? "epos-wp-erklaerung--aktiv" : "";

    /// <summary>
    /// Only toggles the heating rod. The hint line depends separately on the stored rod power.
    /// </summary>
    private Task BeiHeizstab(bool wert)
    {
        Daten.Heizstab = wert;
        return Melden();
    }

    /// <summary>Zeile zum Zeitprogramm nach den Regeln des Erzeugers.</summary>
    public static string? ZeitprogrammZeile(WaermepumpeAnlageDaten daten, WaermepumpeKonfigurationTexte texte) =>
        Betriebszeitenregeln.ZeitprogrammZeile(daten, BetriebszeitenTexte.Aus(texte));
    /// <summary>
    /// Cache of the texts derived for the operating-time helpers, together with the Texte instance
    /// they were built from.
    /// </summary>
    private EPOS.UI.Dialoge.Erzeuger.BetriebszeitenTexte? _bzTexte;
    private WaermepumpeKonfigurationTexte? _bzQuelle;

    /// <summary>
    /// The cache is reused only while Texte is the very same instance (reference comparison). A new
    /// Texte object from the parent triggers a rebuild; changes to the properties of the same
    /// instance do not.
    /// </summary>
    private BetriebszeitenTexte BzTexte =>
        _bzTexte is { } t && ReferenceEquals(_bzQuelle, Texte) ? t : BzTexteBauen();

    /// <summary>
    /// Records the source before building, so the next BzTexte read sees a matching reference and
    /// returns the cached object.
    /// </summary>
    private BetriebszeitenTexte BzTexteBauen()
    {
        _bzQuelle = Texte;
        return _bzTexte = BetriebszeitenTexte.Aus(Texte);
    }

    /// <summary>
    /// Open state of the operating-times group, set only through the Klappgruppe's OffenChanged
    /// callback.
    /// </summary>
    private bool _betriebszeitenOffen;

    /// <summary>Aufgeklappt-Zustand der Betriebszeitengruppe.</summary>
    public bool BetriebszeitenOffen => _betriebszeitenOffen;

    /// <summary>Zusatztext im Kopf der Betriebszeitengruppe.</summary>
    public static string BetriebszeitenKopf(WaermepumpeAnlageDaten? daten, WaermepumpeKonfigurationTexte texte) =>
        Betriebszeitenregeln.GruppenKopf(daten, BetriebszeitenTexte.Aus(texte));

    /// <summary>
    /// A null value clears the flow limit. SchnellwahlAnwenden can then prefill it again on the
    /// next refrigerant choice.
    /// </summary>
    private Task BeiVorlaufMax(double? wert)
    {
        Daten.VorlaufMax = wert;
        return Melden();
    }

    /// <summary>Kältemittelliste als Auswahlquelle.</summary>
    private IReadOnlyList<(int Id, string Text)> Kaeltemittelwahl =>
        Daten.Kaeltemittelliste
            .Select((e, i) => (Id: i, Text: Texte.KaeltemittelText(e.Code)))
            .ToList();

    /// <summary>
    /// Position of the first list entry whose code matches the stored refrigerant, ignoring case.
    /// It is null when no entry matches, and the dropdown then shows the empty text.
    /// </summary>
    private int? KaeltemittelIndex
    {
        get
        {
            for (int i = 0; i < Daten.Kaeltemittelliste.Count; i++)
                if (string.Equals(Daten.Kaeltemittelliste[i].Code, Daten.Kaeltemittel, StringComparison.OrdinalIgnoreCase))
                    return i;
            return null;
        }
    }

    /// <summary>
    /// Turns the dropdown id into a catalog code, or null when out of range, and routes it through
    /// KaeltemittelWaehlen, so dropdown and quick-select buttons share one path.
    /// </summary>
    private Task BeiKaeltemittel(int? index) =>
        KaeltemittelWaehlen(index is >= 0 && index < Daten.Kaeltemittelliste.Count ? Daten.Kaeltemittelliste[index!.Value].Code : null);

    /// <summary>
    /// All refrigerant changes go through SchnellwahlAnwenden before reporting, so the flow-limit
    /// prefill rule applies to both entry points.
    /// </summary>
    private Task KaeltemittelWaehlen(string? code)
    {
        SchnellwahlAnwenden(Daten, code);
        return Melden();
    }

    /// <summary>Code übernehmen; den Vorlauf bloß vorsetzen, solange der Wert noch fehlt.</summary>
    public static void SchnellwahlAnwenden(WaermepumpeAnlageDaten? daten, string? code)
    {
        // A null Daten is ignored silently.
        if (daten is null)
            return;
        // Blank or whitespace codes clear the refrigerant instead of storing an empty string.
        daten.Kaeltemittel = string.IsNullOrWhiteSpace(code) ? null : code;
        // The flow limit is only prefilled, never overwritten. Say the catalog gives R290 a
        // maximum of 70: with VorlaufMax null, choosing R290 sets 70, but a later switch to R744
        // keeps 70. Clearing the refrigerant changes nothing.
        if (daten.VorlaufMax.HasValue || daten.Kaeltemittel is null)
            return;
        // Looks up the first catalog entry matching the new code, ignoring case. No entry, or an
        // entry without a maximum, leaves VorlaufMax empty.
        var hoechstvorlauf = daten.Kaeltemittelliste
            .FirstOrDefault(k => string.Equals(k.Code, daten.Kaeltemittel, StringComparison.OrdinalIgnoreCase))
            ?.HoechstvorlaufC;
        if (hoechstvorlauf.HasValue)
            daten.VorlaufMax = hoechstvorlauf.Value;
    }

    /// <summary>Schnellwahlknöpfe aus den Grenzen des Katalogs; die Prosa je Kältemittel ist eigen.</summary>
    public static IReadOnlyList<(string Code, string Text)> Schnellwahlknoepfe(
        WaermepumpeAnlageDaten daten, WaermepumpeKonfigurationTexte texte)
    {
        // Builds one button per quick-select code present in the catalog with a maximum flow
        // temperature, in SCHNELLWAHL_CODES order. Each label is a culture-formatted template
        // filled with the maximum, the return limit and the reference return.
        var kultur = CultureInfo.CurrentCulture;
        var knoepfe = new List<(string Code, string Text)>();
        foreach (string code in SCHNELLWAHL_CODES)
        {
            var eintrag = daten.Kaeltemittelliste
                .FirstOrDefault(x => string.Equals(x.Code, code, StringComparison.OrdinalIgnoreCase));
            if (eintrag?.HoechstvorlaufC is not double hoechstvorlauf)
                continue;
            // Picks the label template per code. R410A has no arm of its own and falls under the
            // default arm.
            string vorlage = code switch
            {
                "R290" => texte.KnopfSchnellwahlR290,
                "R744" => texte.KnopfSchnellwahlR744,
                "R1234ze(E)" => texte.KnopfSchnellwahlR1234ze,
                _ => texte.KnopfSchnellwahlR410a,
            };
            // The button carries the catalog's spelling of the code. The placeholders are {0}
            // maximum, {1} return limit and {2} reference return, each as "0.#", with "—" for a
            // missing optional value.
            knoepfe.Add((eintrag.Code, string.Format(kultur, vorlage,
                hoechstvorlauf.ToString("0.#", kultur),
                eintrag.RuecklaufGrenzeC?.ToString("0.#", kultur) ?? "—",
                eintrag.BezugsruecklaufC?.ToString("0.#", kultur) ?? "—")));
        }
        return knoepfe;
    }

    /// <summary>Titel des R744-Knopfs mit den Grenzen des Katalogs; sonst leer.</summary>
    public static string SchnellwahlKnopftitel(WaermepumpeAnlageDaten daten, WaermepumpeKonfigurationTexte texte, string code)
    {
        // Only R744 gets a tooltip. Any other code returns an empty string, which the render code
        // turns into an omitted title attribute.
        if (!string.Equals(code, "R744", StringComparison.OrdinalIgnoreCase))
            return "";
        // The same catalog lookup as for the button label. Without an entry or a maximum the title
        // stays empty.
        var eintrag = daten.Kaeltemittelliste
            .FirstOrDefault(x => string.Equals(x.Code, code, StringComparison.OrdinalIgnoreCase));
        if (eintrag?.HoechstvorlaufC is not double hoechstvorlauf)
            return "";
        var kultur = CultureInfo.CurrentCulture;
        return string.Format(kultur, texte.TitelSchnellwahlR744,
            hoechstvorlauf.ToString("0.#", kultur),
            eintrag.RuecklaufGrenzeC?.ToString("0.#", kultur) ?? "—",
            eintrag.BezugsruecklaufC?.ToString("0.#", kultur) ?? "—");
    }

    /// <summary>Hinweiszeile zur Schnellwahl; nennt den Vorlauf, wenn er vom Katalogwert abweicht.</summary>
    public static string SchnellwahlZeile(WaermepumpeAnlageDaten daten, WaermepumpeKonfigurationTexte texte)
    {
        // Appends the deviation note, if any, to the general quick-select line, separated by a
        // space.
        string? stand = SchnellwahlAbweichung(daten, texte);
        return stand is null ? texte.ZeileSchnellwahl : texte.ZeileSchnellwahl + " " + stand;
    }

    /// <summary>Zeile zum gesetzten Vorlauf, wenn er vom Katalogwert des Kältemittels abweicht; sonst leer.</summary>
    public static string? SchnellwahlStandzeile(WaermepumpeAnlageDaten daten, WaermepumpeKonfigurationTexte texte)
        => SchnellwahlAbweichung(daten, texte) ?? "";

    private static string? SchnellwahlAbweichung(WaermepumpeAnlageDaten daten, WaermepumpeKonfigurationTexte texte)
    {
        // Compares the set flow limit with the catalog maximum of the stored refrigerant. A
        // difference above 1e-09 counts as a deviation: a catalog 70 with VorlaufMax 65 yields the
        // formatted note with 65, while VorlaufMax 70 or an unset VorlaufMax yields null.
        var eintrag = daten.Kaeltemittelliste
            .FirstOrDefault(k => string.Equals(k.Code, daten.Kaeltemittel, StringComparison.OrdinalIgnoreCase));
        if (daten.VorlaufMax is double vorlaufMax
            && eintrag?.HoechstvorlaufC is double hoechstvorlauf
            && Math.Abs(vorlaufMax - hoechstvorlauf) > 1e-09)
        {
            // The double is passed to the template unformatted, so any number format comes from
            // the template under the current culture.
            return string.Format(CultureInfo.CurrentCulture, texte.ZeileSchnellwahlGefuellt, vorlaufMax);
        }
        return null;
    }

    /// <summary>Wochentage, an denen zwei eingetragene Sperrzeiten einander überschneiden.</summary>
    public static int UeberschneidungSperrzeit(WaermepumpeAnlageDaten daten) =>
        Betriebszeitenregeln.UeberschneidungSperrzeit(daten);

    /// <summary>Sperrvorlage nach Namen.</summary>
    public static List<SperrfensterZeile> SperrVorlage(string? name) =>
        Betriebszeitenregeln.SperrVorlage(name);

    /// <summary>
    /// Switching bivalence off keeps the stored mode, cut-off point and pre-heating. The dependent
    /// controls are only hidden.
    /// </summary>
    private Task BeiBivalent(bool wert)
    {
        Daten.BivalenterBetrieb = wert;
        return Melden();
    }

    /// <summary>
    /// A null value clears the cut-off temperature.
    /// </summary>
    private Task BeiAbschaltpunkt(double? w)
    {
        Daten.Abschaltpunkt = w;
        return Melden();
    }

    private Task BeiBetriebsart(int? index)
    {
        // A valid id stores the mode text, for example 1 → "Parallelbetrieb". An invalid id stores
        // an empty string, not null, unlike BeiEinbindung.
        Daten.Betriebsart = index is >= 0 && index < BETRIEBSARTEN.Length ? BETRIEBSARTEN[index!.Value] : "";
        return Melden();
    }

    private Task BeiTraeger(int? id)
    {
        // A null id keeps the previous carrier but still reports a change.
        if (id.HasValue)
            Daten.CarrierId = id.Value;
        return Melden();
    }

    /// <summary>
    /// Common exit of every handler. With no delegate bound, EventCallback.InvokeAsync completes
    /// without doing anything.
    /// </summary>
    private Task Melden() => Geaendert.InvokeAsync();

    /// <summary>Gaben zum Kühlbetrieb; ohne sie bleibt die Kühlgruppe aus.</summary>
    [Parameter] public WaermepumpeKuehlGaben? Kuehlung { get; set; }

    /// <summary>Sperrgrund des Kühlbetriebs aus den Gaben; leer gilt als kein Grund.</summary>
    public static string? KuehlbetriebSperrgrund(WaermepumpeAnlageDaten? daten, WaermepumpeKuehlGaben? gaben)
    {
        // The gift delegate is asked with the heat pump's IdWp. A null Daten, null gifts or null
        // delegate give null, and an empty answer is normalized to null, so callers only test for
        // null.
        string? grund = daten is null ? null : gaben?.Sperrgrund?.Invoke(daten.IdWp);
        return !string.IsNullOrEmpty(grund) ? grund : null;
    }

    /// <summary>Sperrgrund der freien Kühlung aus den Gaben; leer gilt als kein Grund.</summary>
    public static string? FreieKuehlungSperrgrund(WaermepumpeAnlageDaten? daten, WaermepumpeKuehlGaben? gaben)
    {
        // Same scheme as KuehlbetriebSperrgrund, but for the free-cooling delegate.
        string? grund = daten is null ? null : gaben?.FreiSperrgrund?.Invoke(daten.IdWp);
        return !string.IsNullOrEmpty(grund) ? grund : null;
    }

    /// <summary>Freie Kühlung verlangt eine Sole-Wasser- oder Wasser-Wasser-Bauart und eine Quelle
    /// Erdreich, Konstant, Profil oder CSV. Ohne Bauart bzw. Quelle entsteht kein Grund.</summary>
    public static string? FreieKuehlungSperrgrundAus(string? bauart, string? wqTyp,
        WaermepumpeKonfigurationTexte? texte)
    {
        // A missing text set falls back to default texts. The type check runs before the source
        // check, and both comparisons are exact and case-sensitive. For example, "Luft-Wasser"
        // returns the type reason; "Sole-Wasser" with source "Luft" returns the source reason;
        // both null return null.
        texte ??= new WaermepumpeKonfigurationTexte();
        if (bauart is not null && bauart != "Sole-Wasser" && bauart != "Wasser-Wasser")
            return texte.SperrgrundFreiBauart;
        if (wqTyp is not null
            && wqTyp != "Erdreich" && wqTyp != "Konstant" && wqTyp != "Profil" && wqTyp != "CSV")
        {
            return texte.SperrgrundFreiQuelle;
        }
        return null;
    }

    /// <summary>Der Kühlträger ist gesetzt und weicht vom Stromträger des Projekts ab.</summary>
    public static bool KuehltraegerWeichtAb(WaermepumpeAnlageDaten? daten, WaermepumpeKuehlGaben? gaben) =>
        daten?.KuehlCarrierId is int id && id > 0 && gaben is not null && id != gaben.ProjektStromtraeger;

    /// <summary>
    /// Coupling gifts. The coupling group is rendered only when this is set and
    /// Daten.KopplungGeladen is true.
    /// </summary>
    [Parameter] public EPOS.UI.Dialoge.Erzeuger.KopplungGaben? Kopplung { get; set; }

    /// <summary>Luft-Wasser-Geräte brauchen Mehrleiterbetrieb, sonst gilt der Sperrgrund der Gaben;
    /// ohne Kühlvorlauf ist die Kopplung ebenfalls gesperrt.</summary>
    public static string? KopplungSperrgrund(WaermepumpeAnlageDaten? daten,
        EPOS.UI.Dialoge.Erzeuger.KopplungGaben? gaben, WaermepumpeKonfigurationTexte? texte)
    {
        // Checks are ordered. Air-water devices without multi-conductor operation are blocked
        // first; other devices use the gifts' own reason. Only after that does a missing cooling
        // flow temperature block. For example, an air-water device with Mehrleiter but no
        // KuehlVorlauf returns the cooling-flow hint.
        if (daten is null || gaben is null)
            return null;
        if (KopplungLuftWasser(daten, gaben))
        {
            if (!daten.Mehrleiter)
                return (texte ?? new WaermepumpeKonfigurationTexte()).HinweisKwnLuft;
        }
        else
        {
            // The gifts' delegate is consulted only for devices that are not air-water. An empty
            // answer falls through to the cooling-flow check.
            string? grund = gaben.Sperrgrund?.Invoke(daten.IdWp);
            if (!string.IsNullOrEmpty(grund))
                return grund;
        }
        // A set KuehlVorlauf clears the block. Otherwise the fallback text instance supplies the
        // hint when texte is null.
        return daten.KuehlVorlauf.HasValue
            ? null
            : (texte ?? new WaermepumpeKonfigurationTexte()).HinweisKwnKuehlvorlauf;
    }

    public static bool KopplungQuelleMoeglich(WaermepumpeAnlageDaten? daten,
        EPOS.UI.Dialoge.Erzeuger.KopplungGaben? gaben)
    {
        // With no data the source is treated as possible. Air-water devices depend only on
        // Mehrleiter, and other devices use the gifts' delegate; true holds when gifts or delegate
        // are absent.
        if (daten is null)
            return true;
        if (KopplungLuftWasser(daten, gaben))
            return daten.Mehrleiter;
        var moeglich = gaben?.QuelleUeberschussMoeglich;
        return moeglich is null || moeglich(daten.IdWp);
    }

    /// <summary>
    /// True only when data exist, the LuftWasser delegate is present and that delegate returns true
    /// for IdWp. Any missing part counts as not air-water.
    /// </summary>
    public static bool KopplungLuftWasser(WaermepumpeAnlageDaten? daten,
        EPOS.UI.Dialoge.Erzeuger.KopplungGaben? gaben) =>
        daten is not null && gaben?.LuftWasser is { } luftWasser && luftWasser(daten.IdWp);

    /// <summary>
    /// The null-forgiving operator holds because KopplungLuftWasser is false for a null Daten, and
    /// &amp;&amp; stops before daten is read.
    /// </summary>
    public static bool KopplungQuelleAussenluft(WaermepumpeAnlageDaten? daten,
        EPOS.UI.Dialoge.Erzeuger.KopplungGaben? gaben) =>
        KopplungLuftWasser(daten, gaben) && daten!.Mehrleiter;

    /// <summary>
    /// True only when the QuelleErdreich delegate exists and affirms IdWp. Without gifts or
    /// delegate, ground is not offered as a source.
    /// </summary>
    public static bool KopplungQuelleErdreich(WaermepumpeAnlageDaten? daten,
        EPOS.UI.Dialoge.Erzeuger.KopplungGaben? gaben) =>
        daten is not null && gaben?.QuelleErdreich is { } erdreich && erdreich(daten.IdWp);

    /// <summary>
    /// Die Hinweiszeilen der Kopplung: Wärme- und Kälteziel nur gemeinsam, und bei AK3 die Bindung
    /// an ein Gebäudeziel.
    /// </summary>
    public static IReadOnlyList<string> KopplungHinweise(WaermepumpeAnlageDaten? daten,
        EPOS.UI.Dialoge.Erzeuger.KopplungGaben? gaben, WaermepumpeKonfigurationTexte? texte)
    {
        // Returns an empty list when data or gifts are missing. Otherwise at most two hints, in
        // this order: incomplete targets, then the AK3 building-target hint taken from the
        // resource text.
        var liste = new List<string>();
        if (daten is null || gaben is null)
            return liste;
        texte ??= new WaermepumpeKonfigurationTexte();
        if (KopplungHinweisregeln.ZieleUnvollstaendig(daten))
            liste.Add(texte.MeldungKwnZiele);
        // The AK3 hint needs both the Ak3 flag of the gifts and a building target chosen in Daten.
        if (gaben.Ak3 && KopplungszielWahl.Gebaeudeziel(daten))
            liste.Add(WindowsFormsApplication1.MyResource.Resource.WPK_KWN_HINWEIS_AK3);
        return liste;
    }

    private static bool MitSperrzeiten(WaermepumpeAnlageDaten d) =>
        d.Sperrfenster is { } fenster ? fenster.Count > 0 : d.Sperrung;

    /// <summary>Wärme- und Kälteziel müssen gemeinsam gesetzt sein; danach prüfen die Gaben.</summary>
    public static string? KopplungFehler(WaermepumpeAnlageDaten? daten,
        EPOS.UI.Dialoge.Erzeuger.KopplungGaben? gaben, WaermepumpeKonfigurationTexte? texte)
    {
        // Nothing is checked before coupling data are loaded or without gifts, so an unloaded
        // coupling never blocks saving.
        if (daten is null || gaben is null || !daten.KopplungGeladen)
            return null;
        // Heat and cold targets must be either both set or both unset. A heat target without a
        // cold target returns the targets message before the gifts are consulted.
        if (KopplungszielWahl.Waerme(daten).HasValue != KopplungszielWahl.Kaelte(daten).HasValue)
            return (texte ?? new WaermepumpeKonfigurationTexte()).MeldungKwnZiele;
        // An empty answer from the gifts' check counts as no error, just like a missing Pruefen
        // delegate.
        string? fehler = gaben.Pruefen?.Invoke(daten, daten.IdWp);
        return !string.IsNullOrEmpty(fehler) ? fehler : null;
    }

    /// <summary>Kühlträger setzen; ohne Abweichung vom Projektstromträger entfällt der eigene Zähler.</summary>
    public static void KuehltraegerSetzen(WaermepumpeAnlageDaten daten, int? id, WaermepumpeKuehlGaben? gaben)
    {
        // Zero, negative and null ids clear the cooling carrier to null.
        daten.KuehlCarrierId = id is > 0 ? id : null;
        // With no deviation from the project's power carrier, including a cleared id or missing
        // gifts, the separate-meter flag is reset to null. For example, with project carrier 3, id
        // 3 clears the flag and id 5 keeps it.
        if (!KuehltraegerWeichtAb(daten, gaben))
            daten.KuehlEigenerZaehler = null;
    }

    /// <summary>Wahlstufe der Abrechnungsart: eigener Zähler oder anteilig.</summary>
    public static int AbrechnungWahl(WaermepumpeAnlageDaten? daten) =>
        daten?.KuehlEigenerZaehler == true ? ABRECHNUNG_ZAEHLER : ABRECHNUNG_ANTEILIG;

    /// <summary>Maskenwert der Abrechnungsart je Wahlstufe.</summary>
    public static void AbrechnungSetzen(WaermepumpeAnlageDaten daten, int? wahl)
        => daten.KuehlEigenerZaehler = wahl == ABRECHNUNG_ZAEHLER ? true : null;

    /// <summary>Maskenanzeige in Prozent; die gespeicherte Größe bleibt der Anteil zwischen
    /// null und eins.</summary>
    public static double? AnteilAlsProzent(double? anteil) =>
        anteil is double a ? Math.Round(a * 100d, 6) : null;

    /// <summary>Gegenstück zu <see cref="AnteilAlsProzent"/>.</summary>
    public static double? ProzentAlsAnteil(double? prozent) =>
        prozent is double p ? p / 100d : null;

    /// <summary>Prüfung vor dem Speichern: Hilfsstromanteil, Sperrgrund, freie Kühlung und
    /// Kältesenken-Zeilen.</summary>
    public static string? KuehlFehler(WaermepumpeAnlageDaten? daten, WaermepumpeKuehlGaben? gaben,
        WaermepumpeKonfigurationTexte? texte)
    {
        // The first failing check wins: auxiliary share, cooling block reason, free-cooling
        // limits, then the heat-sink rows. Everything after the share check applies only while
        // Kuehlbetrieb is on.
        if (daten is null || gaben is null)
            return null;
        // The auxiliary share must be a fraction in [0, 1): 0 passes, while 1.0 and NaN fail. A
        // null share is not checked.
        if (daten.KuehlHilfsstromanteil is double anteil && (double.IsNaN(anteil) || anteil < 0d || anteil >= 1d))
            return (texte ?? new WaermepumpeKonfigurationTexte()).MeldungHilfsstromBereich;
        if (daten.Kuehlbetrieb && KuehlbetriebSperrgrund(daten, gaben) is { } sperrgrund)
            return sperrgrund;
        if (daten.Kuehlbetrieb && daten.KuehlFrei)
        {
            // The free-cooling temperature difference must lie within 0 to 20 K, inclusive on both
            // ends. The free-cooling power must be strictly positive. Null values pass both
            // checks.
            if (daten.KuehlFreiGraedigkeitK is double graedigkeit
                && (double.IsNaN(graedigkeit) || graedigkeit < 0d || graedigkeit > 20d))
                return (texte ?? new WaermepumpeKonfigurationTexte()).MeldungKuehlFreiGraedigkeit;
            if (daten.KuehlFreiLeistungKw is double leistung && (double.IsNaN(leistung) || leistung <= 0d))
                return (texte ?? new WaermepumpeKonfigurationTexte()).MeldungKuehlFreiLeistung;
        }
        // The heat-sink rows are validated last, and only for active cooling.
        if (daten.Kuehlbetrieb && LieferzeilenFehler(daten) is { } lieferfehler)
            return lieferfehler;
        return null;
    }

    /// <summary>Schlussprüfung geänderter Kältesenken-Zeilen über die Gaben.</summary>
    public static string? LieferzeilenFehler(WaermepumpeAnlageDaten? daten)
    {
        // Checks only when sink rows exist, have been changed and come with a Pruefen delegate;
        // otherwise it returns null. daten! holds here because a non-null stand can only come from
        // a non-null Daten.
        var stand = daten?.Kaeltesenken;
        if (stand is null || !stand.Geaendert || stand.Gaben?.Pruefen is null) return null;
        var meldungen = stand.Gaben.Pruefen(stand.IdAnlage, stand.Zeilen, daten!.KopplungKaelteziel);
        // All error messages are joined into one space-separated string. Warnings or other parts
        // of the result are not reported here.
        return meldungen.Fehler.Count > 0 ? string.Join(" ", meldungen.Fehler) : null;
    }

    /// <summary>Werte des Zeitprogramms aus dem Freitext.</summary>
    public static double[]? ZeitprogrammWerte(string? text) =>
        Betriebszeitenregeln.ZeitprogrammWerte(text);

    /// <summary>Fehler im Zeitprogramm.</summary>
    public static string? ZeitprogrammFehler(WaermepumpeAnlageDaten daten) =>
        Betriebszeitenregeln.ZeitprogrammFehler(daten);

    /// <summary>Fehler der Betriebszeiten nach den Regeln des Erzeugers.</summary>
    public static string? BetriebszeitenFehler(WaermepumpeAnlageDaten? daten, WaermepumpeKonfigurationTexte? texte) =>
        Betriebszeitenregeln.Fehler(daten, BetriebszeitenTexte.Aus(texte ?? new()));

    /// <summary>Zeile zum Vorlaufhöchstwert.</summary>
    public static string? VorlaufMaxZeile(WaermepumpeAnlageDaten daten, WaermepumpeKonfigurationTexte texte) =>
        Betriebszeitenregeln.VorlaufMaxZeile(daten, BetriebszeitenTexte.Aus(texte));
}
