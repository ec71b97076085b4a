/*
 * Renders the system section of a building as a hand-built Blazor component. It shows project
 * coupling and heat-up settings, a zone list with an inspector, and collapsible cards for heat
 * transfer, cooling, ventilation, heat-up and the time program, all drawn from the shared
 * GebaeudeArbeitsstand passed in as Stand. Edits from child fields run through Setze or
 * Nachgezogen, which first invoke Geaendert and then MarkeMelden. MarkeMelden rebuilds the
 * findings with BefundeBestimmen, derives the section mark and the message set, and reports each
 * to the parent only when it changed. The findings feed the error style rules, the error rows
 * under each card, the row marks and the zone inspector. A jump to a field, whether it comes from
 * the Sprung parameter, an error row or the inspector, goes through ZumFeld, which selects the
 * zone, opens the matching card and leaves the anchor for OnAfterRenderAsync to scroll to through
 * a JavaScript module.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche
{
    /// <summary>
    /// Der Bereich Anlage als Komponente: Kopplung und Aufheizen des Projekts,
    /// die Zonenliste mit Inspektor und die Klappen für Wärme, Kühlung,
    /// Lüftung, Aufheizen und Zeitprogramm.
    /// </summary>
    public class BereichAnlage : ComponentBase
    {
        /// <summary>
        /// Element reference to the wrapper around the cooling card, refreshed by
        /// AddElementReferenceCapture on every render that draws the card. The card is drawn only
        /// while Stand is set, so KuehlungInSicht and the public KuehlungAnker hold a usable
        /// reference only after such a render.
        /// </summary>
        private ElementReference _kuehlungAnker;
        /// <summary>
        /// Block reason shown under the air exchange button when no Gesperrt receiver is attached.
        /// SperreMelden and BeiLuftaustausch set it, and a successful start of the air exchange
        /// clears it again.
        /// </summary>
        private string _sperrmeldung;
        /// <summary>
        /// Status text next to the zone toolbar buttons. Werkzeug sets it when no eligible zone is
        /// selected, a successful tool run clears it, and so does every selection change through
        /// AuswahlSetzen.
        /// </summary>
        private string _werkzeugmeldung;
        /// <summary>
        /// Open flags of the cooling, ventilation and heat-up cards. A click on the card's summary
        /// toggles its flag, and KlappeFuer and AufheizenOeffnen set a flag to true when a jump
        /// targets that card. The cooling flag starts from whether cooling is active;
        /// OnParametersSetAsync sets it once.
        /// </summary>
        private bool _kuehlungOffen;
        private bool _lueftungOffen;
        private bool _aufheizenOffen;
        /// <summary>
        /// Reference to the wrapper of the heat-up card, which AufheizenOeffnen scrolls into view.
        /// It is captured only while Projekt is set, because the card exists only then.
        /// </summary>
        private ElementReference _aufheizenAnker;
        /// <summary>
        /// Open flag of the time program group. It is bound both ways to the Klappgruppe through
        /// OffenChanged, set once from whether profile values exist, and set to true by ZumFeld for
        /// anchors under anlage.zeitprogramm.
        /// </summary>
        private bool _zeitprogrammOffen;
        /// <summary>
        /// Anchor waiting to be scrolled to after the next render. ZumFeld sets it, and
        /// OnAfterRenderAsync reads it, clears it and scrolls to it.
        /// </summary>
        private string _ankerZiel;
        /// <summary>
        /// Last jump anchor and a counter, both handed to the zone inspector. ZumFeld raises the
        /// counter on every call, so a second jump to the same anchor still arrives as a new
        /// request. Only the inspector of the zone that the anchor names receives them.
        /// </summary>
        private string _inspAnker;
        private int _inspNummer;
        /// <summary>
        /// Derivation data last reported by the heat transfer fields through HerleitungGeaendert.
        /// It is the Vorgerechnet input of the heating curve part, and its AuslegungsheizlastKw
        /// feeds the nominal power column and the inspector. It stays null until the fields first
        /// report.
        /// </summary>
        private UebergabeHerleitungDaten _herleitung;
        /// <summary>
        /// Last mark handed to MarkeGeaendert. MarkeMelden compares the new mark against it and
        /// raises the event only when the two differ.
        /// </summary>
        private GebaeudebereichMarke _gemeldet;
        /// <summary>
        /// Guard so that the initial open states of cooling and the time program are taken from
        /// Stand once only. After that, later parameter sets do not undo what the user opened or
        /// closed.
        /// </summary>
        private bool _klappeGestellt;
        /// <summary>
        /// Last message set sent to MeldungenGeaendert. It is null until the first report, so the
        /// first MeldungenMelden call always reports, even when the set is empty.
        /// </summary>
        private IReadOnlyList<GebaeudeMeldung> _meldungenGemeldet;

        /// <summary>
        /// Builds the whole section in a fixed order: the header, the transfer line, the note for a
        /// missing project, and then, only with Stand, the coupling section, the zone list and the
        /// cards. The literal sequence numbers are positions that the renderer diffs by. New markup
        /// needs its own unused numbers in source order, and nested fragments such as Fehlerzeilen
        /// and the column cells use their own number ranges.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The class epos-gbb--anlage also scopes the CSS selectors built by Fehlerregeln and
            // the selector passed to ankerInSicht in OnAfterRenderAsync. Renaming it breaks both
            // the error highlighting and the scrolling.
            builder.OpenElement(0, "section");
            builder.AddAttribute(1, "class", "epos-gbb epos-gbb--anlage");
            builder.AddAttribute(2, "data-bereich", "anlage");
            builder.AddAttribute(3, "aria-label", Texte.TitelAnlage);
            // The style element is emitted only while findings exist. Fehlerregeln writes one rule
            // per distinct finding anchor. For example, the anchor anlage.lueftung.luftwechsel
            // yields a rule that colours input or select elements carrying
            // data-pruefanker="anlage.lueftung.luftwechsel" inside this section. It reads _befunde
            // as MarkeMelden last computed it.
            if (_befunde.Count > 0)
            {
                builder.OpenElement(4, "style");
                builder.AddContent(5, Fehlerregeln);
                builder.CloseElement();
            }
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "epos-gbb-kopf epos-gbb-anl-kopf");
            builder.OpenElement(8, "h2");
            builder.AddAttribute(9, "class", "epos-gbb-titel");
            builder.AddContent(10, Texte.TitelAnlage);
            builder.CloseElement();
            // The mark badge is left out while the mark's kind equals the default Markenart value.
            // data-art carries the kind's name in lower case as a hook for styling.
            if (_marke.Art != default(Markenart))
            {
                builder.OpenElement(11, "span");
                builder.AddAttribute(12, "class", "epos-gbb-marke");
                builder.AddAttribute(13, "data-art", _marke.Art.ToString().ToLowerInvariant());
                builder.AddContent(14, _marke.Text);
                builder.CloseElement();
            }
            // The summary from Kopfzusatz reads the building values, so it needs Stand. With a
            // loaded project it is prefixed by the coupling stage and whether the coupling acts.
            if (Stand != null)
            {
                builder.OpenElement(15, "span");
                builder.AddAttribute(16, "class", "epos-gbb-stand epos-leisezeile epos-gbb-anl-kurz epos-gbb-anl-nurbreit");
                builder.AddContent(17, Kopfzusatz(Stand));
                builder.CloseElement();
            }
            // The transfer button appears only when a parent handles Uebertragen.
            if (Uebertragen.HasDelegate)
            {
                builder.OpenElement(18, "button");
                builder.AddAttribute(19, "type", "button");
                builder.AddAttribute(20, "class", "epos-knopf epos-gbb-anl-uebertragen");
                builder.AddAttribute(21, "data-pruefanker", "anlage.uebertragen");
                // The button is marked only with aria-disabled, not with the disabled attribute,
                // so it stays clickable. UebertragenGeklickt can then forward the block reason
                // through Gesperrt, while the title shows the reason in place of the normal tip.
                builder.AddAttribute(22, "aria-disabled", UebertragenSperre == null ? null : "true");
                builder.AddAttribute(23, "title", UebertragenSperre ?? MyResource.Resource.GBB_ANL_KOPIE_TIPP);
                builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, UebertragenGeklickt));
                builder.AddContent(25, MyResource.Resource.GBB_ANL_KOPIE_BTN);
                builder.CloseElement();
            }
            if (WeiterPruefen.HasDelegate)
            {
                builder.OpenElement(26, "button");
                builder.AddAttribute(27, "type", "button");
                builder.AddAttribute(28, "class", "epos-knopf epos-gbb-anl-weiter");
                builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => WeiterPruefen.InvokeAsync()));
                builder.AddContent(30, MyResource.Resource.GBB_ANL_WEITER_PRUEFEN);
                builder.CloseElement();
            }
            builder.CloseElement();
            // The pattern needs a non-null, non-empty string, so an empty UebertragenZeile draws
            // no paragraph.
            if (UebertragenZeile is { Length: > 0 } zeile)
            {
                builder.OpenElement(31, "p");
                builder.AddAttribute(32, "class", "epos-leisezeile epos-gbb-anl-uebertragen-zeile");
                builder.AddAttribute(33, "data-pruefanker", "anlage.uebertragen.vorgemerkt");
                builder.AddContent(34, zeile);
                builder.CloseElement();
            }
            // This note appears only when both Projekt and ProjektKoppelt are null. A
            // ProjektKoppelt of false instead changes the explanation text at the bottom of the
            // heat card.
            if (Projekt == null && ProjektKoppelt == null)
            {
                builder.OpenElement(35, "p");
                builder.AddAttribute(36, "class", "epos-leisezeile epos-gbb-anl-stand");
                builder.AddContent(37, Texte.StandOhneProjekt);
                builder.CloseElement();
            }
            // Everything below needs Stand. Here a is the shared working state, s its building
            // data, and herkunft the per-field origin info. All three are read once per render and
            // captured by the child-content lambdas and callbacks further down, so those write
            // into the state that was present when this render ran.
            if (Stand != null)
            {
                var a = Stand;
                var s = a.Stand;
                var herkunft = a.Feldherkunft();
                // The coupling section exists only with a Projekt. While projekt.Sperre holds a
                // reason, the stage field and the heat-up switch are inactive, the reason appears
                // as their title and as a separate paragraph, and data-gesperrt is set for
                // styling; a null value leaves that attribute out.
                if (Projekt is { } projekt)
                {
                    var konfig = projekt.Arbeit.Konfig;
                    var sperre = projekt.Sperre;
                    builder.OpenElement(38, "section");
                    builder.AddAttribute(39, "class", "epos-gbb-anl-kopplung");
                    builder.AddAttribute(40, "data-pruefanker", "anlage.kopplung");
                    builder.AddAttribute(41, "data-gesperrt", sperre == null ? null : "1");
                    builder.AddAttribute(42, "aria-label", MyResource.Resource.GBB_ANL_KOPPLUNG_TITEL);
                    builder.OpenElement(43, "div");
                    builder.AddAttribute(44, "class", "epos-gbb-anl-kopplung-kopf");
                    builder.OpenElement(45, "h3");
                    builder.AddAttribute(46, "class", "epos-gbb-anl-kopplung-titel");
                    builder.AddContent(47, MyResource.Resource.GBB_ANL_KOPPLUNG_TITEL);
                    builder.CloseElement();
                    builder.AddMarkupContent(48, "\r\n                    ");
                    builder.OpenElement(49, "span");
                    builder.AddAttribute(50, "class", "epos-gbb-anl-kopplung-marke");
                    builder.AddContent(51, MyResource.Resource.GBB_ANL_KOPPLUNG_MARKE);
                    builder.CloseElement();
                    builder.AddMarkupContent(52, "\r\n                    ");
                    builder.OpenComponent<InfoKnopf>(53);
                    builder.AddComponentParameter(54, "Schluessel", "Form_Simulation_Config_Regelung.btn_Help");
                    builder.AddComponentParameter(55, "StandardKurztext", MyResource.Resource.SIMKONF_PE_HILFE_REGELUNG);
                    builder.AddComponentParameter(56, "MitAssistent", false);
                    builder.CloseComponent();
                    builder.AddMarkupContent(57, "\r\n                    ");
                    builder.OpenElement(58, "span");
                    builder.AddAttribute(59, "class", "epos-leisezeile epos-gbb-anl-kopplung-leise epos-gbb-anl-nurbreit");
                    builder.AddContent(60, MyResource.Resource.GBB_ANL_KOPPLUNG_LEISE);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(61, "\r\n                ");
                    builder.OpenElement(62, "div");
                    builder.AddAttribute(63, "class", "epos-gbb-anl-kopplung-rumpf");
                    builder.AddAttribute(64, "title", sperre);
                    builder.OpenElement(65, "div");
                    builder.AddAttribute(66, "class", "epos-gbb-anl-kopplung-stufe");
                    builder.OpenComponent<Auswahlfeld>(67);
                    builder.AddComponentParameter(68, "Bezeichnung", MyResource.Resource.SIMKONF_LBL_ANLAGENKOPPLUNG);
                    builder.AddComponentParameter(69, "Pruefanker", "anlage.kopplung.stufe");
                    builder.AddComponentParameter(70, "Eintraege", AnlageKopplungsstufen.Eintraege);
                    // The current stage string is turned into a list index with
                    // AnlageKopplungsstufen.Index. Entries listed in Gesperrt stay visible but
                    // carry GesperrtHinweis. StufeGewaehlt repeats the block check and also
                    // rejects stages that Waermeuebergabevorgaben reports as not built.
                    builder.AddComponentParameter(71, "Auswahl", (int?)AnlageKopplungsstufen.Index(konfig.Stufe));
                    builder.AddComponentParameter(72, "GesperrteEintraege", AnlageKopplungsstufen.Gesperrt);
                    builder.AddComponentParameter(73, "GesperrtHinweis", MyResource.Resource.SIMKONF_ANLAGENKOPPLUNG_NICHT_VERFUEGBAR);
                    builder.AddComponentParameter(74, "Titel", sperre ?? "");
                    builder.AddComponentParameter(75, "Aktiv", sperre == null);
                    builder.AddComponentParameter(76, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, StufeGewaehlt));
                    builder.CloseComponent();
                    builder.AddMarkupContent(77, "\r\n                        ");
                    builder.OpenComponent<Herleitungszeile>(78);
                    builder.AddComponentParameter(79, "Text", AnlageKopplungsstufen.Herleitung(konfig.Stufe));
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.AddMarkupContent(80, "\r\n                    ");
                    builder.OpenElement(81, "div");
                    builder.AddAttribute(82, "class", "epos-gbb-anl-aufheizen");
                    // The heat-up switch writes through AufheizenGeschaltet, which ignores the
                    // change while the project is blocked or missing.
                    builder.OpenComponent<Schalter>(83);
                    builder.AddComponentParameter(84, "Bezeichnung", MyResource.Resource.GBB_ANL_AUFH_SCHALTER);
                    builder.AddComponentParameter(85, "Pruefanker", "anlage.kopplung.aufheizen");
                    builder.AddComponentParameter(86, "Wert", konfig.Aufheizen.An);
                    builder.AddComponentParameter(87, "Aktiv", sperre == null);
                    builder.AddComponentParameter(88, "Grund", sperre);
                    builder.AddComponentParameter(89, "WertChanged", EventCallback.Factory.Create<bool>(this, AufheizenGeschaltet));
                    builder.CloseComponent();
                    builder.AddMarkupContent(90, "\r\n                        ");
                    builder.OpenElement(91, "span");
                    builder.AddAttribute(92, "class", "epos-leisezeile epos-gbb-anl-aufh-kurz");
                    // Short line describing the current heat-up settings. The heat-up card further
                    // down shows the same text.
                    builder.AddContent(93, AnlageKopplungsstufen.Aufheizzeile(konfig.Aufheizen));
                    builder.CloseElement();
                    builder.AddMarkupContent(94, "\r\n                        ");
                    builder.OpenElement(95, "button");
                    builder.AddAttribute(96, "type", "button");
                    builder.AddAttribute(97, "class", "epos-knopf epos-gbb-anl-aufh-einstellungen");
                    builder.AddAttribute(98, "title", MyResource.Resource.GBB_ANL_AUFH_EINSTELLUNGEN_TIPP);
                    // Settings button. AufheizenOeffnen hands the click to the parent's
                    // AufheizEinstellungen when there is one, and otherwise opens and scrolls to
                    // this component's own heat-up card.
                    builder.AddAttribute(99, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AufheizenOeffnen));
                    builder.AddContent(100, MyResource.Resource.GBB_ANL_AUFH_EINSTELLUNGEN);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                    if (sperre != null)
                    {
                        builder.OpenElement(101, "p");
                        builder.AddAttribute(102, "class", "epos-leisezeile epos-gbb-anl-kopplung-sperre");
                        builder.AddContent(103, sperre);
                        builder.CloseElement();
                    }
                    builder.OpenElement(104, "p");
                    builder.AddAttribute(105, "class", "epos-leisezeile epos-gbb-anl-kopplung-erklaer");
                    builder.AddContent(106, MyResource.Resource.GBB_ANL_KOPPLUNG_ERKLAER);
                    builder.CloseElement();
                    builder.CloseElement();
                    // The timetable card is added only when the configured stage is exactly the
                    // string AK2. Its block events are forwarded through the Gesperrt parameter.
                    if (konfig.Stufe == "AK2")
                    {
                        builder.OpenComponent<AnlageFahrplanKarte>(107);
                        builder.AddComponentParameter(108, "Daten", projekt.Fahrplan);
                        builder.AddComponentParameter(109, "ErzeugerOeffnen", projekt.ErzeugerOeffnen);
                        builder.AddComponentParameter(110, "Gesperrt", EventCallback.Factory.Create<string>(this, Gesperrt));
                        builder.CloseComponent();
                    }
                }
                // The zone list is drawn only when the working state has at least one zone. It is
                // a multi-select list with an inspector; the selected row keys live in _auswahl
                // and come back through AuswahlGeaendert.
                if (a.Zonen.Count > 0)
                {
                    builder.OpenElement(111, "div");
                    builder.AddAttribute(112, "class", "epos-gbb-anl-zonen");
                    builder.AddAttribute(113, "data-pruefanker", "anlage.zonen.liste");
                    builder.OpenComponent<Listeninspektor<AnlageZeile>>(114);
                    // Rows come from AnlageUebergabe.Zeilen. The column, status and inspector code
                    // in this class treats a row whose Zone is null as the building row.
                    builder.AddComponentParameter(115, "Elemente", AnlageUebergabe.Zeilen(a.Zonen));
                    // The row key is the value stored in _auswahl. GewaehlteZonen matches zones
                    // against it through AnlageUebergabe.Schluessel, and ZumFeld selects a zone
                    // through the same function.
                    builder.AddComponentParameter(116, "Schluessel", new Func<AnlageZeile, string>(z => z.Schluessel));
                    // Six columns. The Spalten property builds a new list on each access, so on
                    // each render. The design and cooling columns are marked SchmalAusblenden.
                    builder.AddComponentParameter(117, "Spalten", Spalten);
                    builder.AddComponentParameter(118, "Titel", Texte.GruppeZonen);
                    builder.AddComponentParameter(119, "Untertitel", Zaehlzeile(a));
                    builder.AddComponentParameter(120, "Mehrfach", true);
                    builder.AddComponentParameter(121, "Auswahl", _auswahl);
                    builder.AddComponentParameter(122, "AuswahlChanged", EventCallback.Factory.Create<IReadOnlyList<string>>(this, AuswahlGeaendert));
                    builder.AddComponentParameter(123, "Marke", new Func<AnlageZeile, Zeilenmarke>(MarkeDerZeile));
                    builder.AddComponentParameter(124, "Pruefanker", new Func<AnlageZeile, string>(Zeilenanker));
                    // A row is locked when its zone is unheated. The building row has a null Zone
                    // and does not match the pattern, so it is never locked.
                    builder.AddComponentParameter(125, "ZeileGesperrt", new Func<AnlageZeile, bool>(z => z.Zone is { IstBeheizt: false }));
                    builder.AddComponentParameter(126, "Werkzeugleiste", Werkzeugleiste);
                    builder.AddComponentParameter(127, "Inspektor", Inspektor);
                    builder.AddComponentParameter(128, "InspektorTitel", new Func<IReadOnlyList<AnlageZeile>, string>(Inspektortitel));
                    builder.AddComponentParameter(129, "InspektorUntertitel", new Func<IReadOnlyList<AnlageZeile>, string>(Inspektoruntertitel));
                    builder.AddComponentParameter(130, "Zusatzklasse", "epos-gbb-anl-liste");
                    builder.CloseComponent();
                    builder.AddMarkupContent(131, "\r\n                ");
                    builder.OpenElement(132, "p");
                    builder.AddAttribute(133, "class", "epos-leisezeile epos-gbb-anl-tabelle-erklaer");
                    builder.AddContent(134, MyResource.Resource.GBB_ANL_TABELLE_ERKLAER);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.OpenElement(135, "div");
                builder.AddAttribute(136, "class", "epos-gbb-anl-karten epos-gbb-anl-klappen");

                // Each card is a details element whose open attribute is bound to a field; a false
                // value leaves the attribute out. The summary click flips the field and prevents
                // the browser's own toggle, so the field stays the single source of the open state
                // and re-renders do not fight the browser. The heat card starts open.
                builder.OpenElement(137, "details");
                builder.AddAttribute(138, "class", "epos-gbb-anl-klapp epos-gbb-anl-karte");
                builder.AddAttribute(139, "data-karte", "waerme");
                builder.AddAttribute(140, "open", _waermeOffen);
                builder.AddAttribute(141, "aria-label", MyResource.Resource.GBB_ANL_KLAPPE_WAERME);
                builder.OpenElement(142, "summary");
                builder.AddAttribute(143, "class", "epos-gbb-anl-klapp-kopf");
                builder.AddAttribute(144, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _waermeOffen = !_waermeOffen; }));
                builder.AddEventPreventDefaultAttribute(145, "onclick", true);
                builder.OpenElement(146, "span");
                builder.AddAttribute(147, "class", "epos-gbb-anl-klapp-titel epos-gbb-anl-kartentitel");
                builder.AddContent(148, MyResource.Resource.GBB_ANL_KLAPPE_WAERME);
                builder.CloseElement();
                builder.AddMarkupContent(149, "\r\n                    ");
                builder.OpenElement(150, "span");
                builder.AddAttribute(151, "class", "epos-leisezeile epos-gbb-anl-klapp-summe epos-gbb-anl-nurbreit");
                builder.AddContent(152, Waermesumme(a));
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(153, "\r\n                ");
                builder.OpenElement(154, "div");
                builder.AddAttribute(155, "class", "epos-gbb-anl-klapp-inhalt");
                // The first heat transfer field set shows the design part. Its HerleitungGeaendert
                // stores derivation data in _herleitung, which the heating curve part and the zone
                // columns then use.
                builder.OpenComponent<GebaeudeWaermeuebergabeFelder>(156);
                builder.AddComponentParameter(157, "Arbeit", a);
                builder.AddComponentParameter(158, "Texte", HuelleTexte);
                builder.AddComponentParameter(159, "Teil", UebergabeTeil.Auslegung);
                builder.AddComponentParameter(160, "Ankerpraefix", "anlage");
                builder.AddComponentParameter(161, "Geaendert", EventCallback.Factory.Create(this, Nachgezogen));
                builder.AddComponentParameter(162, "Herleitung", UebergabeHerleitung);
                builder.AddComponentParameter(163, "HerleitungGeaendert", EventCallback.Factory.Create<UebergabeHerleitungDaten>(this, HerleitungUebernehmen));
                builder.AddComponentParameter(164, "WochenVorschau", WochenVorschau);
                builder.AddComponentParameter(165, "EntprellungMs", EntprellungMs);
                builder.CloseComponent();
                // The origin line is written only when GebaeudeHerkunft returns text, which
                // requires an active transfer.
                if (GebaeudeHerkunft(a) is { Length: > 0 } herkunftszeile)
                {
                    builder.OpenElement(166, "p");
                    builder.AddAttribute(167, "class", "epos-leisezeile epos-gbb-anl-herkunft");
                    builder.AddContent(168, herkunftszeile);
                    builder.CloseElement();
                }
                // Error rows for findings whose Ort is waerme. Heating curve findings appear in
                // their own part below.
                builder.AddContent(169, Fehlerzeilen("waerme"));
                // The heating curve part exists only while the transfer is active. It receives
                // _herleitung as Vorgerechnet, which is null until the design part has reported.
                if (a.UebergabeAktiv)
                {
                    builder.OpenElement(170, "div");
                    builder.AddAttribute(171, "class", "epos-gbb-anl-teil");
                    builder.AddAttribute(172, "data-karte", "heizkurve");
                    builder.AddAttribute(173, "aria-label", Texte.KarteHeizkurve);
                    builder.OpenElement(174, "h4");
                    builder.AddAttribute(175, "class", "epos-gbb-anl-teiltitel");
                    builder.AddContent(176, Texte.KarteHeizkurve);
                    builder.CloseElement();
                    builder.AddMarkupContent(177, "\r\n                            ");
                    builder.OpenComponent<GebaeudeWaermeuebergabeFelder>(178);
                    builder.AddComponentParameter(179, "Arbeit", a);
                    builder.AddComponentParameter(180, "Texte", HuelleTexte);
                    builder.AddComponentParameter(181, "Teil", UebergabeTeil.Heizkurve);
                    builder.AddComponentParameter(182, "Ankerpraefix", "anlage");
                    builder.AddComponentParameter(183, "Geaendert", EventCallback.Factory.Create(this, Nachgezogen));
                    builder.AddComponentParameter(184, "Vorgerechnet", _herleitung);
                    builder.AddComponentParameter(185, "EntprellungMs", EntprellungMs);
                    builder.CloseComponent();
                    builder.AddMarkupContent(186, "\r\n                            ");
                    builder.AddContent(187, Fehlerzeilen("heizkurve"));
                    builder.CloseElement();
                }
                builder.OpenElement(188, "p");
                builder.AddAttribute(189, "class", "epos-leisezeile epos-gbb-anl-klapp-erklaer");
                // Only an explicit false for ProjektKoppelt switches to the text for missing
                // coupling; null and true both show the normal subtitle.
                builder.AddContent(190, ProjektKoppelt == false ? Texte.StandOhneKopplung : Texte.KarteWaermeUntertitel);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(191, "\r\n\r\n            ");

                // The wrapper carries the jump target name KUEHLUNG and the element reference used
                // by KuehlungInSicht.
                builder.OpenElement(192, "div");
                builder.AddAttribute(193, "class", "gebk-sprungziel epos-gbb-anl-klapphuelle");
                builder.AddAttribute(194, "data-sprungziel", "KUEHLUNG");
                builder.AddElementReferenceCapture(195, r => _kuehlungAnker = r);
                builder.OpenElement(196, "details");
                builder.AddAttribute(197, "class", "epos-gbb-anl-klapp epos-gbb-anl-karte");
                builder.AddAttribute(198, "data-karte", "kuehlung");
                builder.AddAttribute(199, "open", _kuehlungOffen);
                builder.AddAttribute(200, "aria-label", MyResource.Resource.GBB_ANL_KLAPPE_KUEHLUNG);
                builder.OpenElement(201, "summary");
                builder.AddAttribute(202, "class", "epos-gbb-anl-klapp-kopf");
                builder.AddAttribute(203, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _kuehlungOffen = !_kuehlungOffen; }));
                builder.AddEventPreventDefaultAttribute(204, "onclick", true);
                builder.OpenElement(205, "span");
                builder.AddAttribute(206, "class", "epos-gbb-anl-klapp-titel");
                builder.AddContent(207, MyResource.Resource.GBB_ANL_KLAPPE_KUEHLUNG);
                builder.CloseElement();
                builder.AddMarkupContent(208, "\r\n                    ");
                builder.OpenElement(209, "span");
                builder.AddAttribute(210, "class", "epos-leisezeile epos-gbb-anl-klapp-summe epos-gbb-anl-nurbreit");
                builder.AddContent(211, Kuehlsumme(a));
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(212, "\r\n                ");
                builder.OpenElement(213, "div");
                builder.AddAttribute(214, "class", "epos-gbb-anl-klapp-inhalt gebk-kuehlung");
                builder.OpenElement(215, "div");
                builder.AddAttribute(216, "class", "epos-berechnungshilfe");
                builder.OpenComponent<InfoKnopf>(217);
                builder.AddComponentParameter(218, "Schluessel", "Form_Gebaeude_Kuehlung.btn_Help");
                builder.AddComponentParameter(219, "StandardKurztext", MyResource.Resource.HILFE_KUEHLUNG_KNOPF);
                builder.AddComponentParameter(220, "MitAssistent", false);
                builder.CloseComponent();
                builder.AddMarkupContent(221, "\r\n                        ");
                builder.OpenComponent<InfoKnopf>(222);
                builder.AddComponentParameter(223, "Schluessel", "Form_Gebaeude_Kuehlung.Grundlagen");
                builder.AddComponentParameter(224, "StandardKurztext", MyResource.Resource.HILFE_GRUNDLAGEN_KNOPF);
                builder.AddComponentParameter(225, "MitAssistent", false);
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(226, "\r\n                    ");
                builder.OpenComponent<Formularraster>(227);
                // The grid's child content is a lambda run by the Formularraster. It reads s and a
                // as captured above, so it shows the values from the last render of this
                // component.
                builder.AddAttribute(228, "KindInhalt", (RenderFragment)(inhalt =>
                {
                    inhalt.OpenComponent<Schalter>(229);
                    inhalt.AddComponentParameter(230, "Bezeichnung", HuelleTexte.LabelKuehlungAktiv);
                    inhalt.AddComponentParameter(231, "Pruefanker", "anlage.kuehlung.aktiv");
                    inhalt.AddComponentParameter(232, "Wert", s.KuehlungAktiv);
                    inhalt.AddComponentParameter(233, "WertChanged", EventCallback.Factory.Create<bool>(this,
                        w => Setze(() => a.KuehlungSetzen(w, HuelleTexte))));
                    inhalt.CloseComponent();
                    // The maximum cooling power field exists only while cooling is on, with a
                    // lower bound of 0.01 kW and the unlimited text as placeholder. Its label and
                    // field name both come from Feld, the same key form that Feldanker maps to
                    // anlage.kuehlung.kuehlleistung_max.
                    if (s.KuehlungAktiv)
                    {
                        inhalt.OpenComponent<Zahlenfeld>(234);
                        inhalt.AddComponentParameter(235, "Bezeichnung", Feld(HuelleTexte.LabelKuehlleistungMax));
                        inhalt.AddComponentParameter(236, "Einheit", "kW");
                        inhalt.AddComponentParameter(237, "Min", (double?)0.01);
                        inhalt.AddComponentParameter(238, "Pruefanker", "anlage.kuehlung.kuehlleistung_max");
                        inhalt.AddComponentParameter(239, "Platzhalter", HuelleTexte.VorgabeUnbegrenzt);
                        inhalt.AddComponentParameter(240, "Feldname", Feld(HuelleTexte.LabelKuehlleistungMax));
                        // Field validity reports go to FehlerMelden, which keeps
                        // Stand.Fehlerfelder in step. BefundeBestimmen turns those keys back into
                        // findings with this field's anchor.
                        inhalt.AddComponentParameter(241, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
                        inhalt.AddComponentParameter(242, "Wert", s.KuehlleistungMax);
                        inhalt.AddComponentParameter(243, "WertChanged", EventCallback.Factory.Create<double?>(this,
                            w => Setze(() => a.Stand.KuehlleistungMax = w)));
                        inhalt.CloseComponent();
                    }
                }));
                builder.CloseComponent();
                // The cooling setpoint line is shown only while cooling is on. Kuehlsollzeile
                // falls back to an empty-value text when no setpoint is known.
                if (s.KuehlungAktiv)
                {
                    builder.OpenElement(244, "p");
                    builder.AddAttribute(245, "class", "epos-leisezeile epos-gbb-anl-kuehlsoll");
                    builder.AddAttribute(246, "data-pruefanker", "anlage.kuehlung.kuehlsollwert");
                    builder.AddContent(247, Kuehlsollzeile(s));
                    builder.CloseElement();
                }
                builder.OpenComponent<Herleitungszeile>(248);
                builder.AddComponentParameter(249, "Text", a.Kuehlungszeile(HuelleTexte));
                builder.CloseComponent();
                builder.AddMarkupContent(250, "\r\n                    ");
                builder.OpenComponent<Herleitungszeile>(251);
                builder.AddComponentParameter(252, "Text", HuelleTexte.ZeileKuehlungProjekt);
                builder.CloseComponent();
                // The extra explanation line appears only when IstVdi6007 is false.
                if (!a.IstVdi6007)
                {
                    builder.OpenComponent<Herleitungszeile>(253);
                    builder.AddComponentParameter(254, "Text", HuelleTexte.ZeileKuehlungBestandsweg);
                    builder.CloseComponent();
                }
                // Cooling transfer fields. Their changes run through Nachgezogen like the heat
                // fields do.
                builder.OpenComponent<GebaeudeKuehluebergabeFelder>(255);
                builder.AddComponentParameter(256, "Arbeit", a);
                builder.AddComponentParameter(257, "Texte", HuelleTexte);
                builder.AddComponentParameter(258, "Geaendert", EventCallback.Factory.Create(this, Nachgezogen));
                builder.AddComponentParameter(259, "Ankerpraefix", "anlage");
                builder.AddComponentParameter(260, "Herleitung", UebergabeHerleitung);
                builder.AddComponentParameter(261, "EntprellungMs", EntprellungMs);
                builder.CloseComponent();
                builder.AddMarkupContent(262, "\r\n                    ");
                // Error rows for findings whose Ort is kuehlung. This covers the cooling check
                // result from BefundeBestimmen and cooling field errors.
                builder.AddContent(263, Fehlerzeilen("kuehlung"));
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(264, "\r\n\r\n            ");

                // The ventilation card has no wrapper, so there is no element reference or jump
                // target name. A jump to it only opens the card through KlappeFuer and relies on
                // the anchor scroll.
                builder.OpenElement(265, "details");
                builder.AddAttribute(266, "class", "epos-gbb-anl-klapp epos-gbb-anl-karte");
                builder.AddAttribute(267, "data-karte", "lueftung");
                builder.AddAttribute(268, "open", _lueftungOffen);
                builder.AddAttribute(269, "aria-label", Texte.GruppeLueftung);
                builder.OpenElement(270, "summary");
                builder.AddAttribute(271, "class", "epos-gbb-anl-klapp-kopf");
                builder.AddAttribute(272, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _lueftungOffen = !_lueftungOffen; }));
                builder.AddEventPreventDefaultAttribute(273, "onclick", true);
                builder.OpenElement(274, "span");
                builder.AddAttribute(275, "class", "epos-gbb-anl-klapp-titel");
                builder.AddContent(276, Texte.GruppeLueftung);
                builder.CloseElement();
                builder.AddMarkupContent(277, "\r\n                    ");
                builder.OpenElement(278, "span");
                builder.AddAttribute(279, "class", "epos-leisezeile epos-gbb-anl-klapp-summe epos-gbb-anl-nurbreit");
                builder.AddContent(280, Lueftungssumme(a));
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(281, "\r\n                ");
                builder.OpenElement(282, "div");
                builder.AddAttribute(283, "class", "epos-gbb-anl-klapp-inhalt");
                builder.OpenComponent<Formularraster>(284);
                builder.AddAttribute(285, "KindInhalt", (RenderFragment)(inhalt =>
                {
                    // When the air change rate is kept per zone, only a text is shown and the
                    // fragment returns early, so neither the number field nor its origin mark is
                    // drawn. BefundeBestimmen skips its building-level air change check in the
                    // same case.
                    if (herkunft[Gebaeudefeld.Luftwechselrate].Anzeige == Feldanzeige.JeZone)
                    {
                        inhalt.OpenElement(286, "p");
                        inhalt.AddAttribute(287, "class", "epos-herleitung epos-gebk-jezone");
                        inhalt.AddAttribute(288, "data-feld", "Luftwechselrate");
                        inhalt.AddAttribute(289, "data-pruefanker", "anlage.lueftung.luftwechsel");
                        inhalt.OpenElement(290, "span");
                        inhalt.AddAttribute(291, "class", "epos-herleitung-text");
                        inhalt.AddContent(292, HuelleTexte.JeZoneLuftwechsel);
                        inhalt.CloseElement();
                        inhalt.CloseElement();
                        return;
                    }
                    inhalt.OpenComponent<Zahlenfeld>(293);
                    inhalt.AddComponentParameter(294, "Bezeichnung", Beschriftungen.LabelLuftwechsel);
                    inhalt.AddComponentParameter(295, "Einheit", "1/h");
                    // The field itself accepts 0, while BefundeBestimmen still reports any value
                    // that is not greater than zero.
                    inhalt.AddComponentParameter(296, "Min", (double?)0d);
                    inhalt.AddComponentParameter(297, "Pruefanker", "anlage.lueftung.luftwechsel");
                    inhalt.AddComponentParameter(298, "Feldname", Prueftexte.FeldLuftwechsel);
                    // Validity reports use Prueftexte.FeldLuftwechsel as the key. Feldanker maps
                    // that key to anlage.lueftung.luftwechsel.
                    inhalt.AddComponentParameter(299, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
                    inhalt.AddComponentParameter(300, "Wert", s.Luftwechselrate);
                    inhalt.AddComponentParameter(301, "WertChanged", EventCallback.Factory.Create<double?>(this,
                        w => Setze(() => a.Stand.Luftwechselrate = w)));
                    inhalt.CloseComponent();
                    inhalt.AddMarkupContent(302, "\r\n                                ");
                    inhalt.OpenComponent<Feldherkunftsmarke>(303);
                    inhalt.AddComponentParameter(304, "Auskunft", herkunft[Gebaeudefeld.Luftwechselrate]);
                    inhalt.AddComponentParameter(305, "Texte", HuelleTexte);
                    inhalt.CloseComponent();
                }));
                builder.CloseComponent();
                // The derivation line is shown only when the origin info counts no zones for the
                // air change rate.
                if (herkunft[Gebaeudefeld.Luftwechselrate].Zonenzahl == 0)
                {
                    builder.OpenComponent<Herleitungszeile>(306);
                    builder.AddComponentParameter(307, "Text", a.Luftwechselzeile(HuelleTexte));
                    builder.CloseComponent();
                }
                builder.OpenComponent<Herleitungszeile>(308);
                builder.AddComponentParameter(309, "Text", Texte.HinweisLueftung);
                builder.CloseComponent();
                // The air exchange button needs a receiver and at least two zones. When
                // LuftaustauschSperre is set it is marked only with aria-disabled, so the click
                // still reaches BeiLuftaustausch, which reports the reason.
                if (Luftaustausch.HasDelegate && a.Zonen.Count >= 2)
                {
                    builder.OpenElement(310, "div");
                    builder.AddAttribute(311, "class", "epos-zeilenknoepfe epos-gbb-lueftungsknoepfe");
                    builder.OpenElement(312, "button");
                    builder.AddAttribute(313, "type", "button");
                    builder.AddAttribute(314, "class", "epos-knopf epos-zonen-luft-knopf");
                    builder.AddAttribute(315, "aria-disabled", LuftaustauschSperre == null ? null : "true");
                    builder.AddAttribute(316, "title", LuftaustauschSperre);
                    builder.AddAttribute(317, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiLuftaustausch));
                    builder.AddContent(318, ZonenTexte.KnopfLuftaustausch);
                    builder.CloseElement();
                    builder.CloseElement();
                    // The local block message appears only when no Gesperrt receiver took the
                    // reason.
                    if (_sperrmeldung != null)
                    {
                        builder.OpenElement(319, "p");
                        builder.AddAttribute(320, "class", "epos-leisezeile epos-gbb-sperrmeldung");
                        builder.AddAttribute(321, "role", "status");
                        builder.AddContent(322, _sperrmeldung);
                        builder.CloseElement();
                    }
                }
                // The air flow line appears only when the working state lists air flows; its text
                // is the count formatted with the current culture.
                if (a.Luftstroeme.Count > 0)
                {
                    builder.OpenComponent<Herleitungszeile>(323);
                    builder.AddComponentParameter(324, "Text",
                        string.Format(CultureInfo.CurrentCulture, ZonenTexte.ZeileLuftstroeme, a.Luftstroeme.Count));
                    builder.CloseComponent();
                }
                builder.AddContent(325, Fehlerzeilen("lueftung"));
                builder.CloseElement();
                builder.CloseElement();

                // The heat-up card exists only with a project. The wrapper captures the reference
                // that AufheizenOeffnen scrolls to.
                if (Projekt is { } aufheizProjekt)
                {
                    builder.OpenElement(326, "div");
                    builder.AddAttribute(327, "class", "epos-gbb-anl-klapphuelle");
                    builder.AddElementReferenceCapture(328, r => _aufheizenAnker = r);
                    builder.OpenElement(329, "details");
                    builder.AddAttribute(330, "class", "epos-gbb-anl-klapp epos-gbb-anl-karte");
                    builder.AddAttribute(331, "data-karte", "aufheizen");
                    builder.AddAttribute(332, "open", _aufheizenOffen);
                    builder.AddAttribute(333, "aria-label", MyResource.Resource.GBB_ANL_KLAPPE_AUFHEIZEN);
                    builder.OpenElement(334, "summary");
                    builder.AddAttribute(335, "class", "epos-gbb-anl-klapp-kopf");
                    builder.AddAttribute(336, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _aufheizenOffen = !_aufheizenOffen; }));
                    builder.AddEventPreventDefaultAttribute(337, "onclick", true);
                    builder.OpenElement(338, "span");
                    builder.AddAttribute(339, "class", "epos-gbb-anl-klapp-titel");
                    builder.AddContent(340, MyResource.Resource.GBB_ANL_KLAPPE_AUFHEIZEN);
                    builder.CloseElement();
                    builder.AddMarkupContent(341, "\r\n                        ");
                    builder.OpenElement(342, "span");
                    builder.AddAttribute(343, "class", "epos-leisezeile epos-gbb-anl-klapp-summe epos-gbb-anl-nurbreit");
                    // The summary shows the switch label while heat-up is on and the off text
                    // otherwise.
                    builder.AddContent(344, aufheizProjekt.Arbeit.Konfig.Aufheizen.An
                        ? MyResource.Resource.SIMKONF_AUFH_LBL_SCHALTER
                        : MyResource.Resource.GBB_ANL_AUFH_AUS);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(345, "\r\n                    ");
                    builder.OpenElement(346, "div");
                    builder.AddAttribute(347, "class", "epos-gbb-anl-klapp-inhalt");
                    builder.OpenElement(348, "p");
                    builder.AddAttribute(349, "class", "epos-gbb-anl-aufh-zeile");
                    builder.AddAttribute(350, "data-pruefanker", "anlage.aufheizen.vorgabe");
                    builder.AddContent(351, AnlageKopplungsstufen.Aufheizzeile(aufheizProjekt.Arbeit.Konfig.Aufheizen));
                    builder.CloseElement();
                    builder.AddMarkupContent(352, "\r\n                        ");
                    builder.OpenElement(353, "p");
                    builder.AddAttribute(354, "class", "epos-leisezeile epos-gbb-anl-klapp-erklaer");
                    builder.AddContent(355, MyResource.Resource.GBB_ANL_KLAPPE_AUFH_ERKLAER);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }

                // The time program group exists only while the transfer is active. Its open state
                // is bound two ways through Offen and OffenChanged, not through a details element.
                if (a.UebergabeAktiv)
                {
                    builder.OpenElement(356, "div");
                    builder.AddAttribute(357, "class", "epos-gbb-anl-karte epos-gbb-anl-karte--breit");
                    builder.AddAttribute(358, "data-karte", "zeitprogramm");
                    builder.OpenComponent<Klappgruppe>(359);
                    builder.AddComponentParameter(360, "Titel", Texte.KarteZeitprogramm);
                    // The extra text distinguishes whether the working state carries its own
                    // profile values or none.
                    builder.AddComponentParameter(361, "Zusatz", a.ProfilWerte == null ? Texte.ZeitprogrammKeines : Texte.ZeitprogrammEigen);
                    builder.AddComponentParameter(362, "Ebene", 3);
                    builder.AddComponentParameter(363, "Klasse", "epos-gbb-anl-klappe");
                    builder.AddComponentParameter(364, "Offen", _zeitprogrammOffen);
                    builder.AddComponentParameter(365, "OffenChanged", EventCallback.Factory.Create<bool>(this, offen => { _zeitprogrammOffen = offen; }));
                    builder.AddAttribute(366, "ChildContent", (RenderFragment)(inhalt =>
                    {
                        inhalt.OpenComponent<GebaeudeWaermeuebergabeFelder>(367);
                        inhalt.AddComponentParameter(368, "Arbeit", a);
                        inhalt.AddComponentParameter(369, "Texte", HuelleTexte);
                        inhalt.AddComponentParameter(370, "Teil", UebergabeTeil.Zeitprogramm);
                        inhalt.AddComponentParameter(371, "Ankerpraefix", "anlage");
                        inhalt.AddComponentParameter(372, "Geaendert", EventCallback.Factory.Create(this, Nachgezogen));
                        inhalt.AddComponentParameter(373, "WochenVorschau", WochenVorschau);
                        // The calendar button is passed on to the time program part together with
                        // its label and hint, both of which default to resource texts.
                        inhalt.AddComponentParameter(374, "InDenKalender", EventCallback.Factory.Create(this, InDenKalender));
                        inhalt.AddComponentParameter(375, "KalenderKnopf", KalenderKnopf);
                        inhalt.AddComponentParameter(376, "KalenderHinweis", KalenderHinweis);
                        inhalt.AddComponentParameter(377, "EntprellungMs", EntprellungMs);
                        inhalt.CloseComponent();
                    }));
                    builder.CloseComponent();
                    builder.AddMarkupContent(378, "\r\n                    ");
                    // Error rows for findings whose Ort is zeitprogramm. MarkeDerZeile also counts
                    // them against the building row.
                    builder.AddContent(379, Fehlerzeilen("zeitprogramm"));
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        [Parameter] public int IdProjekt { get; set; }
        [Parameter] public int IdGebaeude { get; set; }

        /// <summary>Der gemeinsame Arbeitsstand des Bereichsverbunds.</summary>
        [Parameter] public GebaeudeArbeitsstand Stand { get; set; }

        /// <summary>Ruft nach jeder Änderung.</summary>
        [Parameter] public EventCallback Geaendert { get; set; }

        /// <summary>
        /// MarkeMelden invokes this callback only when the newly derived mark differs from the last
        /// one it sent.
        /// </summary>
        [Parameter] public EventCallback<GebaeudebereichMarke> MarkeGeaendert { get; set; }

        /// <summary>
        /// Three states matter. False means the transfer has no effect, which gives the Hinweis
        /// mark when a transfer is wanted and the status ohne for rows that compute. Null together
        /// with a null Projekt shows the no-project note, and true behaves like null for marks and
        /// status.
        /// </summary>
        [Parameter] public bool? ProjektKoppelt { get; set; }

        /// <summary>
        /// While set, GewaehlteZonen returns no zones, so the tools report this reason, and
        /// BefundeBestimmen skips the per-zone checks. The inspector also receives it.
        /// </summary>
        [Parameter] public string UebergabeSperre { get; set; }

        /// <summary>
        /// Derivation function handed on to the heat and cooling transfer fields.
        /// </summary>
        [Parameter] public Func<GebaeudeKatalogDaten, UebergabeHerleitungDaten?> UebergabeHerleitung { get; set; }

        [Parameter] public Func<double[], Zeichenmodell> WochenVorschau { get; set; }

        [Parameter] public EventCallback InDenKalender { get; set; }

        [Parameter] public EventCallback Luftaustausch { get; set; }

        /// <summary>Die Begründung der Boost-Sperre; der Knopf bleibt sichtbar, ausgeschaltet und mit dem Grund als Titel.</summary>
        [Parameter] public string LuftaustauschSperre { get; set; }

        /// <summary>
        /// Receives the message set whenever MeldungenMelden finds it changed.
        /// </summary>
        [Parameter] public EventCallback<IReadOnlyList<GebaeudeMeldung>> MeldungenGeaendert { get; set; }

        /// <summary>
        /// While set, the inspector works on zone.Kopie() instead of the stored zone, and its
        /// Geaendert reports this reason through SperreMelden instead of recomputing.
        /// </summary>
        [Parameter] public string ZonenSperre { get; set; }

        /// <summary>
        /// Jump request from the parent. OnParametersSetAsync acts on it once per Nummer value.
        /// </summary>
        [Parameter] public GebaeudeSprung Sprung { get; set; }

        /// <summary>
        /// Receiver of block reasons from the transfer button, the air exchange button,
        /// SperreMelden and the timetable card. Without it, the air exchange reasons are shown
        /// inside the section.
        /// </summary>
        [Parameter] public EventCallback<string> Gesperrt { get; set; }

        /// <summary>
        /// Without a project, the coupling section and the heat-up card are not drawn, and
        /// StufeGewaehlt and AufheizenGeschaltet return without doing anything.
        /// </summary>
        [Parameter] public AnlageProjektgaben Projekt { get; set; }

        [Parameter] public EventCallback WeiterPruefen { get; set; }

        /// <summary>Öffnet die gemeinsamen Aufheiz-Einstellungen; ohne Ruf schlägt der Bereich die eigene Klappe auf.</summary>
        [Parameter] public EventCallback AufheizEinstellungen { get; set; }

        [Parameter] public EventCallback Uebertragen { get; set; }

        [Parameter] public string UebertragenSperre { get; set; }

        /// <summary>
        /// A set block reason turns the click into a Gesperrt event carrying that reason, and
        /// Uebertragen is not called. Without a reason the transfer callback runs.
        /// </summary>
        private async Task UebertragenGeklickt()
        {
            if (UebertragenSperre is { } grund)
            {
                await Gesperrt.InvokeAsync(grund);
                return;
            }

            await Uebertragen.InvokeAsync();
        }

        [Parameter] public string UebertragenZeile { get; set; }

        /// <summary>
        /// Valid only after the cooling card has rendered; before that it holds the default
        /// reference.
        /// </summary>
        public ElementReference KuehlungAnker => _kuehlungAnker;
        /// <summary>
        /// Findings as last computed by MarkeMelden, not recomputed on read.
        /// </summary>
        public IReadOnlyList<AnlageFeldbefund> Befunde => _befunde;

        /// <summary>Die Auswahl der Zonenliste.</summary>
        public IReadOnlyList<string> Auswahl => _auswahl;

        /// <summary>Schlägt die Kühlung in der Klappe auf und rückt sie in Sicht.</summary>
        public async Task KuehlungInSicht()
        {
            // The flag only takes effect in the card's open attribute on a later render. The
            // scroll call uses the reference captured by the last render.
            _kuehlungOffen = true;
            try
            {
                // The module is imported on each call and disposed again through await using. Any
                // failure of the import or the call is swallowed, so scrolling is best effort and
                // never breaks the caller.
                await using var modul = await Js.InvokeAsync<IJSObjectReference>(
                    "import", "./_content/EPOS.UI/epos-sprung.js");
                await modul.InvokeVoidAsync("inSicht", _kuehlungAnker);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Geht zu einem Anker und wählt die Zone, zu der er gehört; die Klappe
        /// des Ankers wird aufgeschlagen.
        /// </summary>
        public Task ZumFeld(string anker)
        {
            // When AnlageUebergabe.ZoneAusAnker yields an id and Stand holds a zone with that id,
            // the selection is replaced by that zone's key alone. AuswahlSetzen then also discards
            // the field errors of the previously inspected zone.
            if (AnlageUebergabe.ZoneAusAnker(anker) is { } zId
                && Stand?.ZoneMitId(zId) is { } zone)
                AuswahlSetzen(new[] { AnlageUebergabe.Schluessel(zone) });
            // Time program anchors open the Klappgruppe. All other anchors go to KlappeFuer, which
            // opens the cooling, ventilation or heat card by prefix or opens nothing.
            if (anker.StartsWith("anlage.zeitprogramm", StringComparison.Ordinal))
                _zeitprogrammOffen = true;
            else
                KlappeFuer(anker);
            // The anchor and the raised counter reach the inspector of the matching zone on the
            // next render, and _ankerZiel leaves the scroll to OnAfterRenderAsync, which runs once
            // the opened cards exist in the page.
            _inspAnker = anker;
            _inspNummer++;
            _ankerZiel = anker;
            StateHasChanged();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Consumes a pending jump target after rendering, when the opened card and the selected
        /// zone's inspector are in the page.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            var anker = _ankerZiel;
            if (anker == null)
                return;
            // The target is cleared before the first await, so a render that happens while the
            // script call is still running does not start the same jump a second time.
            _ankerZiel = null;
            try
            {
                await using var modul = await Js.InvokeAsync<IJSObjectReference>(
                    "import", "./_content/EPOS.UI/epos-sprung.js");
                // The search for the anchor is limited to this section through its class selector.
                // The returned flag is not used, and failures are swallowed as in KuehlungInSicht.
                await modul.InvokeAsync<bool>("ankerInSicht", ".epos-gbb--anlage", anker);
            }
            catch (Exception)
            {
            }
        }

        public GebaeudebereichMarke Marke => _marke;

        /// <summary>
        /// Runs on every parameter set. It takes the initial card states once, handles a new jump
        /// request, and recomputes the findings and the mark.
        /// </summary>
        protected override Task OnParametersSetAsync()
        {
            // Only the first parameter set that carries a Stand sets the initial states: the time
            // program opens when profile values exist, and cooling opens when cooling is active.
            if (!_klappeGestellt && Stand != null)
            {
                _klappeGestellt = true;
                _zeitprogrammOffen = Stand.ProfilWerte != null;
                _kuehlungOffen = Stand.Stand.KuehlungAktiv;
            }
            // _sprungNummer starts at -1, so a first request numbered 0 still counts. A request
            // repeated with the same number is ignored, while one with the same anchor but a new
            // number jumps again.
            if (Sprung is { } sprung && sprung.Nummer != _sprungNummer)
            {
                _sprungNummer = sprung.Nummer;
                // An empty anchor only records the number. ZumFeld finishes synchronously, so
                // discarding its task loses nothing.
                if (sprung.Anker.Length > 0)
                    _ = ZumFeld(sprung.Anker);
            }
            // The task of MarkeMelden is returned, so the findings, the mark and the messages
            // follow every new set of parameters.
            return MarkeMelden();
        }

        /// <summary>
        /// Runs the edit first and then Nachgezogen, so the parent and the mark see the changed
        /// state. The edits passed in from BuildRenderTree write into the captured a or a.Stand.
        /// </summary>
        private async Task Setze(Action weg)
        {
            weg();
            await Nachgezogen();
        }

        /// <summary>
        /// Geaendert comes first and MarkeMelden second, so the parent has taken in the change
        /// before the mark and message events arrive. Callbacks created with this as receiver
        /// re-render this component after they finish.
        /// </summary>
        private async Task Nachgezogen()
        {
            await Geaendert.InvokeAsync();
            await MarkeMelden();
        }

        /// <summary>
        /// Stand.FehlerMelden records or clears the field key. Without a Stand the report changes
        /// nothing, and Nachgezogen then yields the empty mark.
        /// </summary>
        private async Task FehlerMelden((string Schluessel, bool Gesetzt) e)
        {
            Stand?.FehlerMelden(e);
            await Nachgezogen();
        }

        /// <summary>
        /// Keys from the zone inspector are also remembered here, so AuswahlSetzen can withdraw
        /// them from Stand.Fehlerfelder once another zone is selected. The HashSet ignores repeated
        /// reports of the same key.
        /// </summary>
        private async Task ZonenfehlerMelden((string Schluessel, bool Gesetzt) e)
        {
            if (e.Gesetzt)
                _zonenFehlerfelder.Add(e.Schluessel);
            else
                _zonenFehlerfelder.Remove(e.Schluessel);
            await FehlerMelden(e);
        }

        /// <summary>
        /// Only stores the data. The EventCallback created with this re-renders the component,
        /// which passes the new values on to the heating curve part and the columns.
        /// </summary>
        private void HerleitungUebernehmen(UebergabeHerleitungDaten h)
            => _herleitung = h;

        /// <summary>Setzt die Auswahl; die Fehlerfelder der bisherigen Zone werden verworfen.</summary>
        private void AuswahlSetzen(IReadOnlyList<string> neu)
        {
            // Discarding the previous zone's error keys matters because its inspector is no longer
            // shown. Without this, those keys would stay in Stand.Fehlerfelder and keep producing
            // findings that the user cannot reach.
            _auswahl = neu;
            _werkzeugmeldung = null;
            if (Stand != null)
                foreach (var s in _zonenFehlerfelder)
                    Stand.Fehlerfelder.Remove(s);
            _zonenFehlerfelder.Clear();
        }

        private async Task AuswahlGeaendert(IReadOnlyList<string> neu)
        {
            // Only the mark and the messages are recomputed, because removing the old zone's error
            // keys can change the findings. Geaendert is not raised, since no value changed.
            AuswahlSetzen(neu);
            await MarkeMelden();
        }

        /// <summary>Die ausgewählten beheizten Zonen; bei gesperrter Übergabe keine.</summary>
        private List<ZoneDaten> GewaehlteZonen()
            => Stand != null && UebergabeSperre == null
                ? Stand.Zonen.Where(z => z.IstBeheizt && _auswahl.Contains(AnlageUebergabe.Schluessel(z))).ToList()
                : new List<ZoneDaten>();

        /// <summary>
        /// Applies a tool to each selected heated zone. A selection holding zone A (heated), zone B
        /// (unheated) and the building row runs the tool on A only. With no eligible zone, which is
        /// also the case while UebergabeSperre is set, it shows that reason or WerkzeugKeine and
        /// returns without notifying the parent.
        /// </summary>
        private async Task Werkzeug(Action<ZoneDaten> weg)
        {
            var ausgewaehlt = GewaehlteZonen();
            if (ausgewaehlt.Count == 0)
            {
                _werkzeugmeldung = UebergabeSperre ?? Texte.WerkzeugKeine;
                return;
            }
            _werkzeugmeldung = null;
            foreach (var z in ausgewaehlt)
                weg(z);
            await Nachgezogen();
        }

        /// <summary>Gibt eine Sperre an die gemeinsame Sperrzeile weiter; ohne Empfänger steht sie im Bereich.</summary>
        private Task SperreMelden(string grund)
        {
            // A receiver takes the reason. Otherwise it goes into _sperrmeldung, which is drawn
            // only in the ventilation card while the air exchange button is visible.
            if (Gesperrt.HasDelegate)
                return Gesperrt.InvokeAsync(grund);
            _sperrmeldung = grund;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Follows the same routing as SperreMelden while a block reason is set. Without a reason,
        /// an old local message is cleared before the parent's air exchange callback runs.
        /// </summary>
        private Task BeiLuftaustausch()
        {
            if (LuftaustauschSperre is { } grund)
            {
                if (Gesperrt.HasDelegate)
                    return Gesperrt.InvokeAsync(grund);
                _sperrmeldung = grund;
                return Task.CompletedTask;
            }
            _sperrmeldung = null;
            return Luftaustausch.InvokeAsync();
        }

        /// <summary>
        /// A transfer counts as wanted when the building's heat or cooling transfer is active or
        /// any zone names its own heat or cooling transfer type. Only then can a false
        /// ProjektKoppelt turn the mark into a hint.
        /// </summary>
        private bool UebergabeGewuenscht(GebaeudeArbeitsstand a)
            => a.UebergabeAktiv || a.KuehlUebergabeAktiv
                || a.Zonen.Any(z => !string.IsNullOrEmpty(z.UebergabeArt) || !string.IsNullOrEmpty(z.KuehlUebergabeArt));

        /// <summary>
        /// The findings come first, because the mark, the message set, the style rules and the row
        /// marks all read _befunde.
        /// </summary>
        private async Task MarkeMelden()
        {
            _befunde = Stand != null ? BefundeBestimmen(Stand) : [];
            // Without Stand the mark is Keine. With findings it is Fehler. Otherwise, with a
            // wanted transfer and ProjektKoppelt exactly false, it is Hinweis, and in every other
            // case Vollstaendig. Example: no findings, one zone with its own transfer type and
            // ProjektKoppelt false gives Hinweis, while ProjektKoppelt null gives Vollstaendig.
            _marke = Stand != null
                ? _befunde.Count > 0
                    ? new GebaeudebereichMarke(Markenart.Fehler, Texte.MarkeFehlerAnlage)
                    : UebergabeGewuenscht(Stand) && ProjektKoppelt == false
                        ? new GebaeudebereichMarke(Markenart.Hinweis, Texte.MarkeOhneWirkung)
                        : new GebaeudebereichMarke(Markenart.Vollstaendig, Texte.MarkeVollstaendigAnlage)
                : GebaeudebereichMarke.Keine;
            // Messages are reported before the mark comparison, so a changed message set still
            // reaches the parent when the mark stays the same.
            await MeldungenMelden();
            if (_marke == _gemeldet)
                return;
            _gemeldet = _marke;
            await MarkeGeaendert.InvokeAsync(_marke);
        }

        /// <summary>Meldet den Meldungssatz, sobald er sich ändert.</summary>
        private async Task MeldungenMelden()
        {
            // Meldungen turns each finding whose anchor is not in _ausPruefung into a message with
            // the id anlage:feld: plus the anchor, the zone's name or the section title as
            // location, and the anchor as target. The air change and cooling check findings are
            // therefore left out, together with any other finding on the same anchor.
            var sammlung = Meldungen();
            // SequenceEqual compares the sets element by element, in order, so a set equal to the
            // last one is not reported again.
            if (_meldungenGemeldet is not null
                && _meldungenGemeldet.SequenceEqual(sammlung))
                return;
            _meldungenGemeldet = sammlung;
            if (MeldungenGeaendert.HasDelegate)
                await MeldungenGeaendert.InvokeAsync(sammlung);
        }

        /// <summary>
        /// Die stehenden Befunde als Meldungssatz des Gebäudes, ohne die aus der
        /// Prüfung des Arbeitsstands; der Verweis führt wieder ins Feld.
        /// </summary>
        public IReadOnlyList<GebaeudeMeldung> Meldungen()
            => _befunde.Where(b => !_ausPruefung.Contains(b.Anker))
                .Select(b => new GebaeudeMeldung(
                    "anlage:feld:" + b.Anker, "anlage", Markenart.Fehler, b.Meldung,
                    (b.ZoneId is { } zId ? Stand?.ZoneMitId(zId) : null) is { } zone
                        ? zone.Bezeichner : Texte.TitelAnlage,
                    Meldungsquelle.Eingabe,
                    MyResource.Resource.GBB_NUTZ_FEHLER_ERWARTET, b.Anker, false)).ToList();

        /// <summary>
        /// Prüft den ganzen Arbeitsstand und liefert jeden Missstand aufgelöst auf
        /// Anker, Meldung, Herkunft, Ort und Zone: die gemeldeten Fehlerfelder,
        /// die Luftwechselrate, die Prüfung der Kühlung und die Zonenangaben.
        /// </summary>
        private IReadOnlyList<AnlageFeldbefund> BefundeBestimmen(GebaeudeArbeitsstand a)
        {
            // Collects findings in three groups and in this order: field errors reported by
            // inputs, the air change and cooling checks, and the per-zone checks. The middle
            // group's anchors are also recorded in _ausPruefung. The list is rebuilt completely on
            // every call.
            var befunde = new List<AnlageFeldbefund>();
            // _ausPruefung is emptied here and refilled below, so it always describes the current
            // result.
            _ausPruefung.Clear();
            var anker = Feldanker(a);
            // Only error keys that Feldanker knows become findings. Keys without an anchor are
            // skipped silently.
            foreach (var schluessel in a.Fehlerfelder)
                if (anker.TryGetValue(schluessel, out var a1))
                    befunde.Add(new AnlageFeldbefund(a1.Anker,
                        a.Feldmeldung?.Invoke(schluessel) ?? HuelleTexte.MeldungUngueltig.Replace("{0}", schluessel),
                        Texte.WoherHand, a1.Ort, a1.ZoneId));
            // Remembers where the check findings start, so only those are marked as coming from
            // the check further down.
            var von = befunde.Count;
            if (a.Feldherkunft()[Gebaeudefeld.Luftwechselrate].Anzeige != Feldanzeige.JeZone)
            {
                // No second air change finding is added when the field has already reported an
                // error for the ventilation card.
                if (befunde.All(b => b.Ort != "lueftung"))
                {
                    // A missing value gives the number-missing text. The test !(w > 0) catches 0,
                    // negative values and NaN, so a rate of 0 gives the air change message.
                    if (a.Stand.Luftwechselrate is not { } w)
                        befunde.Add(new AnlageFeldbefund("anlage.lueftung.luftwechsel",
                            string.Format(CultureInfo.CurrentCulture, Prueftexte.MeldungZahlFehlt, Prueftexte.FeldLuftwechsel),
                            Texte.WoherHand, "lueftung"));
                    else if (!(w > 0))
                        befunde.Add(new AnlageFeldbefund("anlage.lueftung.luftwechsel",
                            HuelleTexte.MeldungLuftwechsel, Texte.WoherHand, "lueftung"));
                }
            }

            // The working state's check is used here only when it concerns cooling. A null result
            // does not match the pattern and adds nothing.
            var kuehl = a.Pruefen(mitName: false, Prueftexte, HuelleTexte);
            if (kuehl is { Bereich: GebaeudePruefbereich.KuehlungGanz or GebaeudePruefbereich.Kuehlung })
            {
                // The two general transfer anchors count as anlage. For them, or for an empty
                // anchor, the check's own field key is used; otherwise the key is derived from the
                // anchor.
                var anlage = kuehl.Anker is "anlage.waermeuebergabe" or "anlage.kuehluebergabe";
                var feldschluessel = anlage || kuehl.Anker.Length == 0
                    ? kuehl.Feldschluessel : AnlageUebergabe.FeldschluesselDesAnkers(kuehl.Anker);
                // AnkerDesBefunds maps the field key to a field anchor and a card. The second
                // argument is whether BandIndex equals 3.
                var (feldAnker, ort) = AnlageUebergabe.AnkerDesBefunds(feldschluessel,
                    a.BandIndex == 3);
                // A field anchor outside the anlage.feld. prefix counts as theoretisch.
                var theoretisch = !feldAnker.StartsWith("anlage.feld.", StringComparison.Ordinal);
                // The field anchor is shown when the check gave no anchor, when it pointed at a
                // general transfer anchor whose field anchor is theoretisch, or when the band key
                // maps to a different anchor. In all other cases the check's own anchor is kept.
                var anzeige = kuehl.Anker.Length == 0 || (anlage && theoretisch)
                    || (feldschluessel == "band" && feldAnker != kuehl.Anker)
                    ? feldAnker : kuehl.Anker;
                befunde.Add(new AnlageFeldbefund(anzeige, kuehl.Meldung,
                    GebaeudeWoher(a, feldschluessel), ort));
            }

            // Marks the air change and cooling check findings, so Meldungen leaves them out of the
            // message set.
            foreach (var befund in befunde.Skip(von))
                _ausPruefung.Add(befund.Anker);
            // Per-zone checks run only while no transfer block is set. Each finding gets the
            // zone's field anchor, the card zone and the zone id, which MarkeDerZeile and the
            // inspector filter by.
            if (UebergabeSperre == null)
                foreach (var z in a.Zonen)
                    foreach (var (schluessel, meldung) in AnlageUebergabe.ZonePruefen(z, ZonendialogTexte, Texte.MeldungNennleistung))
                        befunde.Add(new AnlageFeldbefund(AnlageUebergabe.Feldanker(z.Id, schluessel), meldung,
                            Texte.WoherHand, "zone", z.Id));
            return befunde;
        }

        /// <summary>
        /// Maps each field error key to its anchor, card and zone id. Building fields are keyed by
        /// Feld(label) and zone fields by ZonenInspektorAnlage.Feldname. TryAdd keeps the first
        /// entry, so when two labels produce the same key, the earlier field's anchor wins, for
        /// example a heat label over an equal cooling label.
        /// </summary>
        private Dictionary<string, (string Anker, string Ort, int? ZoneId)> Feldanker(GebaeudeArbeitsstand a)
        {
            var e = new Dictionary<string, (string Anker, string Ort, int? ZoneId)>(StringComparer.Ordinal);
            void F(string label, string anker, string ort)
                => e.TryAdd(Feld(label), (anker, ort, null));
            var u = HuelleTexte.Uebergabe;
            var k = HuelleTexte.Kuehluebergabe;
            F(u.LabelExponent, "anlage.waerme.exponent", "waerme");
            F(u.LabelAuslegungVorlauf, "anlage.waerme.vorlauf", "waerme");
            F(u.LabelAuslegungRuecklauf, "anlage.waerme.ruecklauf", "waerme");
            F(u.LabelAuslegungRaum, "anlage.waerme.raum", "waerme");
            F(u.LabelAuslegungAussen, "anlage.waerme.aussen", "waerme");
            F(u.LabelNennleistung, "anlage.waerme.nennleistung", "waerme");
            F(u.LabelHeizkurveNiveau, "anlage.heizkurve.niveau", "heizkurve");
            F(u.LabelHeizkurveSteilheit, "anlage.heizkurve.steilheit", "heizkurve");
            F(u.LabelHeizkurveRaumeinfluss, "anlage.heizkurve.raumeinfluss", "heizkurve");
            F(u.LabelBandFrei, "anlage.regler.band_frei", "heizkurve");
            F(HuelleTexte.LabelKuehlleistungMax, "anlage.kuehlung.kuehlleistung_max", "kuehlung");
            F(k.LabelExponent, "anlage.kuehluebergabe.exponent", "kuehlung");
            F(k.LabelNennleistung, "anlage.kuehluebergabe.nennleistung", "kuehlung");
            F(k.LabelAuslegungVorlauf, "anlage.kuehluebergabe.vorlauf", "kuehlung");
            F(k.LabelAuslegungRuecklauf, "anlage.kuehluebergabe.ruecklauf", "kuehlung");
            F(k.LabelAuslegungRaum, "anlage.kuehluebergabe.raum", "kuehlung");
            F(k.LabelVorlaufgrenze, "anlage.kuehluebergabe.vorlaufgrenze", "kuehlung");
            F(k.LabelKuehlkurveFusspunkt, "anlage.kuehluebergabe.fusspunkt", "kuehlung");
            F(k.LabelKuehlkurveRaumeinfluss, "anlage.kuehluebergabe.raumeinfluss", "kuehlung");
            F(k.LabelKuehlkurveAussen, "anlage.kuehluebergabe.aussen", "kuehlung");
            // The air change field reports under Prueftexte.FeldLuftwechsel, not under a Feld
            // label, so it is added with that key.
            e.TryAdd(Prueftexte.FeldLuftwechsel, ("anlage.lueftung.luftwechsel", "lueftung", null));
            var zt = ZonendialogTexte;
            // Every zone adds ten keys pointing to anchors built from its id, with card zone, so
            // zone field errors lead back to that zone.
            foreach (var z in a.Zonen)
            {
                void Z(string label, string feld)
                    => e.TryAdd(ZonenInspektorAnlage.Feldname(z, label),
                        (AnlageUebergabe.Feldanker(z.Id, feld), "zone", z.Id));
                Z(zt.UebergabeLabelExponent, "exponent");
                Z(zt.UebergabeLabelVorlauf, "vorlauf");
                Z(zt.UebergabeLabelRuecklauf, "ruecklauf");
                Z(zt.UebergabeLabelRaum, "raum");
                Z(zt.UebergabeLabelNennleistung, "nennleistung");
                Z(zt.UebergabeLabelBand, "band");
                Z(zt.LabelHeizleistungMax, "heizleistung");
                Z(zt.KuehlLabelLeistungMax, "kuehlleistung_max");
                Z(zt.KuehlLabelUebergabeExponent, "kuehlexponent");
                Z(zt.KuehlLabelUebergabeNennleistung, "kuehlnennleistung");
            }
            return e;
        }

        /// <summary>
        /// Woher der Wert eines Übergabefeldes stammt: von Hand eingegeben, wenn
        /// am Gebäude gesetzt, sonst aus der Vorgabe.
        /// </summary>
        private string GebaeudeWoher(GebaeudeArbeitsstand a, string feld)
        {
            // The building value for the field key is boxed as object so that the nullable numbers
            // compare against null. A set value gives WoherHand and a null value gives
            // WoherVorgabe.
            var s = a.Stand;
            return (feld switch
            {
                "exponent" => (object)s.UebergabeExponent,
                "vorlauf" => s.AuslegungVorlauf,
                "ruecklauf" => s.AuslegungRuecklauf,
                "raum" => s.AuslegungRaumtemperatur,
                "kuehl.exponent" => s.KuehlUebergabeExponent,
                "kuehl.vorlauf" => s.KuehlAuslegungVorlauf,
                "kuehl.ruecklauf" => s.KuehlAuslegungRuecklauf,
                "kuehl.raum" => s.KuehlAuslegungRaumtemperatur,
                _ => "",
            }) != null
                ? Texte.WoherHand
                : Texte.WoherVorgabe;
        }

        /// <summary>Die Stilregeln, die die Eingaben der Befunde als fehlerhaft hervorheben.</summary>
        private string Fehlerregeln
            => string.Join('\n', _befunde.Select(b => b.Anker).Distinct()
                .Select(anker => ".epos-gbb--anlage [data-pruefanker=\"" + anker
                    + "\"]:is(input, select) { background: var(--epos-fehleingabe); border-color: var(--epos-gbb-anl-fehler); }"));

        /// <summary>Die Fehlerzeilen eines Orts, je mit Sprung zum Feld.</summary>
        private RenderFragment Fehlerzeilen(string ort) => builder =>
        {
            // One row per finding whose Ort equals the given card, each with its message, its
            // source and a button that jumps to the field.
            foreach (var b in _befunde.Where(x => x.Ort == ort))
            {
                // The local copy keeps the jump lambda bound to this row's finding.
                var a = b;
                builder.OpenElement(380, "div");
                builder.AddAttribute(381, "class", "epos-gbb-anl-fehlerzeile");
                builder.AddAttribute(382, "role", "alert");
                builder.AddAttribute(383, "data-anker", a.Anker);
                // Keying by anchor lets the renderer keep each row's identity when findings appear
                // or disappear around it.
                builder.SetKey(a.Anker);
                builder.OpenElement(384, "span");
                builder.AddAttribute(385, "class", "epos-gbb-anl-fehlerzeile-text");
                builder.AddContent(386, a.Meldung);
                builder.CloseElement();
                builder.AddMarkupContent(387, "\r\n                ");
                builder.OpenElement(388, "span");
                builder.AddAttribute(389, "class", "epos-gbb-anl-fehlerzeile-woher");
                builder.AddContent(390, a.Woher);
                builder.CloseElement();
                builder.AddMarkupContent(391, "\r\n                ");
                builder.OpenElement(392, "button");
                builder.AddAttribute(393, "type", "button");
                builder.AddAttribute(394, "class", "epos-knopf epos-gbb-anl-zumfeld");
                builder.AddAttribute(395, "data-anker", a.Anker);
                // The button runs ZumFeld with the finding's anchor, which selects the zone, opens
                // the card and scrolls to the field after the render.
                builder.AddAttribute(396, "onclick", EventCallback.Factory.Create(this, () => ZumFeld(a.Anker)));
                builder.AddContent(397, Texte.ZumFeld);
                builder.CloseElement();
                builder.CloseElement();
            }
        };

        /// <summary>Die Spalten der Zonenliste: Zone, Wärme, Auslegung, Nennleistung, Kühlung und Status.</summary>
        private IReadOnlyList<Listeninspektorspalte<AnlageZeile>> Spalten =>
        [
            new Listeninspektorspalte<AnlageZeile>("zone", ZonenTexte.SpalteZone, ZoneZelle)
                { Breite = "28%" },
            new Listeninspektorspalte<AnlageZeile>("waerme", Texte.SpalteWaerme, WaermeZelle),
            new Listeninspektorspalte<AnlageZeile>("auslegung", Texte.SpalteAuslegung,
                z => builder => { builder.OpenElement(398, "span"); builder.AddContent(399, Auslegungstext(z)); builder.CloseElement(); })
                { Ausrichtung = Spaltenausrichtung.Rechts, SchmalAusblenden = true },
            new Listeninspektorspalte<AnlageZeile>("nennleistung", Texte.SpalteNennleistung,
                z => builder => { builder.OpenElement(400, "span"); builder.AddContent(401, Nennleistungstext(z)); builder.CloseElement(); })
                { Ausrichtung = Spaltenausrichtung.Rechts },
            new Listeninspektorspalte<AnlageZeile>("kuehlung", Texte.SpalteKuehlung,
                z => builder => { builder.OpenElement(402, "span"); builder.AddContent(403, Kuehltext(z)); builder.CloseElement(); })
                { SchmalAusblenden = true },
            new Listeninspektorspalte<AnlageZeile>("status", MyResource.Resource.GBB_ANL_SP_STATUS, StatusZelle) { Breite = "110px" },
        ];

        /// <summary>Der Status einer Zeile: unbeheizt, fehler, ohne (Wirkung) oder ok.</summary>
        public string StatusVon(AnlageZeile z)
        {
            // The status is decided in a fixed order: unheated first, then an error mark, then the
            // case where the coupling has no effect. Example: a heated zone without findings whose
            // effective transfer type computes, with ProjektKoppelt false, gets ohne; the same
            // zone with ProjektKoppelt null gets ok.
            if (z.Zone is { IstBeheizt: false })
                return "unbeheizt";
            // MarkeDerZeile flags a zone row when any finding carries its id, and the building row
            // when any finding without a zone sits in the waerme, heizkurve or zeitprogramm card.
            if (MarkeDerZeile(z) == Zeilenmarke.Fehler)
                return "fehler";
            // For zones, the effective transfer type from AnlageUebergabe.WirksameArt decides
            // whether it computes. For the building row, the working state's UebergabeAktiv
            // decides.
            var rechnet = z.Zone is { } zz
                ? Waermeuebergabevorgaben.ArtRechnet(AnlageUebergabe.WirksameArt(zz, Stand))
                : Stand.UebergabeAktiv;
            return ProjektKoppelt == false && rechnet ? "ohne" : "ok";
        }

        /// <summary>
        /// Unknown status strings fall back to the ok text.
        /// </summary>
        private static string Statustext(string status) => status switch
        {
            "unbeheizt" => MyResource.Resource.GBB_ANL_STATUS_UNBEHEIZT,
            "fehler" => MyResource.Resource.GBB_ANL_STATUS_FEHLER,
            "ohne" => MyResource.Resource.GBB_ANL_STATUS_OHNE_WIRKUNG,
            _ => MyResource.Resource.GBB_ANL_STATUS_OK,
        };

        /// <summary>
        /// The data-status attribute carries the raw status string as a styling hook next to its
        /// display text.
        /// </summary>
        private RenderFragment<AnlageZeile> StatusZelle => z => builder =>
        {
            var status = StatusVon(z);
            builder.OpenElement(404, "span");
            builder.AddAttribute(405, "class", "epos-gbb-anl-status");
            builder.AddAttribute(406, "data-status", status);
            builder.AddContent(407, Statustext(status));
            builder.CloseElement();
        };

        /// <summary>
        /// The dot is decorative and hidden from assistive technology, because the status column
        /// carries the same information as text.
        /// </summary>
        private RenderFragment Statuspunkt(AnlageZeile z) => builder =>
        {
            builder.OpenElement(408, "span");
            builder.AddAttribute(409, "class", "epos-gbb-anl-punkt");
            builder.AddAttribute(410, "data-status", StatusVon(z));
            builder.AddAttribute(411, "aria-hidden", "true");
            builder.CloseElement();
        };

        /// <summary>Die Zonenzelle: Statuspunkt, Name und bei beheizten Zonen die Herkunftsmarke.</summary>
        private RenderFragment<AnlageZeile> ZoneZelle => z => builder =>
        {
            // The building row shows the dot and a bold label only, with no origin chip.
            if (z.Zone is not { } zone)
            {
                builder.AddContent(412, Statuspunkt(z));
                builder.OpenElement(413, "strong");
                builder.AddAttribute(414, "class", "epos-gbb-anl-gebaeude");
                builder.AddContent(415, Texte.ZeileGebaeude);
                builder.CloseElement();
                return;
            }
            builder.AddContent(416, Statuspunkt(z));
            builder.OpenElement(417, "span");
            builder.AddAttribute(418, "class", "epos-gbb-anl-zonenname");
            builder.AddContent(419, zone.Bezeichner);
            builder.CloseElement();
            // Only heated zones get an origin chip, saying whether they carry their own values or
            // inherit the building's.
            if (zone.IstBeheizt)
            {
                var eigen = AnlageUebergabe.HatEigeneWerte(zone);
                builder.OpenElement(420, "span");
                builder.AddAttribute(421, "class", "epos-gbb-anl-chip");
                builder.AddAttribute(422, "data-herkunft", eigen ? "eigen" : "gebaeude");
                builder.AddContent(423, eigen ? Texte.Eigen : Texte.WieGebaeude);
                builder.CloseElement();
            }
        };

        /// <summary>
        /// Unheated zones show a chip instead of a transfer type.
        /// </summary>
        private RenderFragment<AnlageZeile> WaermeZelle => z => builder =>
        {
            if (z.Zone is { IstBeheizt: false })
            {
                builder.OpenElement(424, "span");
                builder.AddAttribute(425, "class", "epos-gbb-anl-chip");
                builder.AddAttribute(426, "data-herkunft", "unbeheizt");
                builder.AddContent(427, Texte.UnbeheiztKurz);
                builder.CloseElement();
                return;
            }
            builder.OpenElement(428, "span");
            builder.AddContent(429, Waermetext(z));
            builder.CloseElement();
        };

        /// <summary>
        /// The building row names its transfer type only while the heating circuit is active. A
        /// zone with an empty type shows that it inherits from the building.
        /// </summary>
        private string Waermetext(AnlageZeile z)
        {
            var s = Stand.Stand;
            if (z.Zone is not { } zone)
                return s.HeizkreisAktiv ? HuelleTexte.Uebergabe.Artname(s.UebergabeArt) : Texte.Keine;
            return string.IsNullOrEmpty(zone.UebergabeArt) ? Texte.WieGebaeude : HuelleTexte.Uebergabe.Artname(zone.UebergabeArt);
        }

        /// <summary>Vor- und Rücklauf der wirksamen Art; erbt die Zone, gelten die Gebäudewerte.</summary>
        private string Auslegungstext(AnlageZeile z)
        {
            // Returns the flow and return design temperatures of the effective type, or a dash for
            // unheated zones, types that do not compute, or missing values.
            var a = Stand;
            var s = a.Stand;
            if (z.Zone is { IstBeheizt: false })
                return "—";
            // The effective type comes from WirksameArt for zones. For the building row it is the
            // building type while the heating circuit is active, and null otherwise, which is then
            // tested with ArtRechnet.
            var art = z.Zone is { } zAnlage
                ? AnlageUebergabe.WirksameArt(zAnlage, a)
                : s.HeizkreisAktiv ? s.UebergabeArt : null;
            if (!Waermeuebergabevorgaben.ArtRechnet(art))
                return "—";
            // A zone inherits when it names no type of its own. Only then do the building's design
            // values come before the type's defaults.
            var erbt = z.Zone == null || string.IsNullOrEmpty(z.Zone.UebergabeArt);
            // Precedence: the zone's own value, then the building value if the zone inherits, then
            // the type's default. Example: an inheriting zone without its own values, in a
            // building set to 55 and 45, shows 55/45 °C, while a zone with its own type and no
            // values shows that type's defaults.
            var vorlauf = z.Zone?.AuslegungVorlauf
                ?? (erbt ? s.AuslegungVorlauf : null)
                ?? Waermeuebergabevorgaben.Vorlauf(art);
            var ruecklauf = z.Zone?.AuslegungRuecklauf
                ?? (erbt ? s.AuslegungRuecklauf : null)
                ?? Waermeuebergabevorgaben.Ruecklauf(art);
            return vorlauf is { } v && ruecklauf is { } r
                ? Zahl(v, 0) + "/" + Zahl(r, 0) + " °C"
                : "—";
        }

        /// <summary>
        /// Die Nennleistung: der eigene Wert, sonst der Anteil am Gesamtwert bzw.
        /// an der hergeleiteten Auslegungsheizlast.
        /// </summary>
        private string Nennleistungstext(AnlageZeile z)
        {
            // gesamt is the building's own nominal power, or the derived design heat load when
            // that is missing. Zones without their own value show their share of it.
            var a = Stand;
            var gesamt = a.Stand.UebergabeLeistungNennKw ?? _herleitung?.AuslegungsheizlastKw;
            // The building row shows its own value in kW, then the derived load as derived text,
            // then a dash. An unheated zone shows a dash. A heated zone shows its own value or the
            // share from AnlageUebergabe.Anteil, and falls back to a text without a number when no
            // share results.
            return z.Zone switch
            {
                null => a.Stand.UebergabeLeistungNennKw is { } eigen
                    ? Zahl(eigen, 1) + " kW"
                    : _herleitung?.AuslegungsheizlastKw is { } herl
                        ? string.Format(CultureInfo.CurrentCulture, Texte.HergeleitetKw, Zahl(herl, 1))
                        : "—",
                var zone when !zone.IstBeheizt => "—",
                var zone => zone.UebergabeLeistungNennKw is { } eigenZ
                    ? Zahl(eigenZ, 1) + " kW"
                    : AnlageUebergabe.Anteil(zone, a.Zonen, gesamt) is { } anteil
                        ? string.Format(CultureInfo.CurrentCulture, Texte.Anteil, Zahl(anteil, 1))
                        : Texte.AnteilOhneZahl,
            };
        }

        /// <summary>
        /// The cases are checked in order. For the building row, a hidden or inactive cooling
        /// transfer gives none, otherwise the type plus design values. A zone that is not cooled
        /// gives none. A zone with its own type names it. Any other zone shows that it inherits,
        /// but only while the building's cooling transfer is active.
        /// </summary>
        private string Kuehltext(AnlageZeile z)
        {
            var a = Stand;
            switch (z.Zone)
            {
                case null:
                    return !a.KuehluebergabeSichtbar || !a.Stand.KuehluebergabeAktiv
                        ? Texte.Keine
                        : HuelleTexte.Kuehluebergabe.Artname(a.Stand.KuehlUebergabeArt)
                            + KuehlAuslegung(a);
                case { } zone when !AnlageUebergabe.Gekuehlt(zone, a):
                    return Texte.Keine;
                case { KuehlUebergabeArt: { Length: > 0 } zArt }:
                    return HuelleTexte.Kuehluebergabe.Artname(zArt);
                default:
                    return a.KuehlUebergabeAktiv ? Texte.WieGebaeude : Texte.Keine;
            }
        }

        /// <summary>
        /// The result starts with a space so it can be appended straight to a type name. It is
        /// empty when the cooling transfer is inactive or when either temperature is missing both
        /// as a set value and as a default.
        /// </summary>
        private static string KuehlAuslegung(GebaeudeArbeitsstand a)
        {
            var s = a.Stand;
            if (!a.KuehlUebergabeAktiv)
                return "";
            var vor = s.KuehlAuslegungVorlauf ?? Waermeuebergabevorgaben.KuehlVorlauf(s.KuehlUebergabeArt);
            var rueck = s.KuehlAuslegungRuecklauf ?? Waermeuebergabevorgaben.KuehlRuecklauf(s.KuehlUebergabeArt);
            return vor is { } v && rueck is { } r ? " " + Zahl(v, 0) + "/" + Zahl(r, 0) + " °C" : "";
        }

        /// <summary>
        /// Eine Zone ist fehlerhaft, wenn ein Befund an ihr hängt; die Gebäudezeile,
        /// wenn ein Befund ohne Zone an Wärme, Heizkurve oder Zeitprogramm steht.
        /// </summary>
        private Zeilenmarke MarkeDerZeile(AnlageZeile z)
            => z.Zone is { } zone && _befunde.Any(b => b.ZoneId == zone.Id)
                || z.Zone is null && _befunde.Any(b => b.ZoneId is null
                    && b.Ort is "waerme" or "heizkurve" or "zeitprogramm")
                    ? Zeilenmarke.Fehler
                    : Zeilenmarke.Keine;

        /// <summary>
        /// The building row uses a fixed anchor; zone rows use their id-based anchor.
        /// </summary>
        private static string Zeilenanker(AnlageZeile z)
            => z.Zone is { } zone ? AnlageUebergabe.Zeilenanker(zone.Id) : "anlage.zonen.gebaeude";

        /// <summary>
        /// Heated zones are split into those with their own values and those inheriting from the
        /// building. Example: five zones, one unheated and one heated with its own values, give the
        /// counts 1, 3 and 1.
        /// </summary>
        private string Zaehlzeile(GebaeudeArbeitsstand a)
        {
            var eigen = a.Zonen.Count(z => z.IstBeheizt && AnlageUebergabe.HatEigeneWerte(z));
            var gebaeude = a.Zonen.Count(z => z.IstBeheizt) - eigen;
            var nichtBeheizt = a.Zonen.Count(z => !z.IstBeheizt);
            return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GBB_ANL_ZAEHLER, eigen, gebaeude, nichtBeheizt);
        }

        /// <summary>
        /// One row gives the zone's title or the building row label, several rows give a count
        /// title, and an empty selection gives the default subtitle.
        /// </summary>
        private string Inspektortitel(IReadOnlyList<AnlageZeile> auswahl) => auswahl.Count switch
        {
            1 => auswahl[0].Zone is { } zone
                ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GBB_ANL_INSP_TITEL, zone.Bezeichner)
                : Texte.ZeileGebaeude,
            > 1 => string.Format(CultureInfo.CurrentCulture, Texte.InspektorMehrere, auswahl.Count),
            _ => Texte.InspektorUntertitel,
        };

        private string Inspektoruntertitel(IReadOnlyList<AnlageZeile> auswahl)
        {
            // Only a single heated zone gets a subtitle saying whether it has its own values;
            // every other selection gets the default subtitle.
            if (auswahl.Count != 1 || auswahl[0].Zone is not { IstBeheizt: true } zone)
                return Texte.InspektorUntertitel;
            return AnlageUebergabe.HatEigeneWerte(zone) ? MyResource.Resource.GBB_ANL_INSP_EIGEN : MyResource.Resource.GBB_ANL_INSP_WIEGEBAEUDE;
        }

        /// <summary>
        /// Both tools act on the heated selected zones through Werkzeug. The first resets them to
        /// the building values, the second copies the building values into them.
        /// </summary>
        private RenderFragment Werkzeugleiste => builder =>
        {
            // aria-disabled follows whether any eligible zone is selected, but the buttons stay
            // clickable, so a click without one shows the reason in the tool message.
            var gewaehlt = GewaehlteZonen().Count > 0;
            builder.OpenElement(430, "button");
            builder.AddAttribute(431, "type", "button");
            builder.AddAttribute(432, "class", "epos-knopf epos-gbb-anl-wiegebaeude");
            builder.AddAttribute(433, "aria-disabled", gewaehlt ? null : "true");
            builder.AddAttribute(434, "title", MyResource.Resource.GBB_ANL_TIPP_WIEGEBAEUDE);
            builder.AddAttribute(435, "onclick", EventCallback.Factory.Create(this, () => Werkzeug(AnlageUebergabe.WieGebaeudeSetzen)));
            builder.AddContent(436, Texte.KnopfWieGebaeude);
            builder.CloseElement();
            builder.AddMarkupContent(437, "\r\n        ");
            builder.OpenElement(438, "button");
            builder.AddAttribute(439, "type", "button");
            builder.AddAttribute(440, "class", "epos-knopf epos-gbb-anl-uebernehmen");
            builder.AddAttribute(441, "aria-disabled", gewaehlt ? null : "true");
            builder.AddAttribute(442, "title", MyResource.Resource.GBB_ANL_TIPP_UEBERNEHMEN);
            builder.AddAttribute(443, "onclick", EventCallback.Factory.Create(this, () => Werkzeug(z => AnlageUebergabe.WerteUebernehmen(z, Stand))));
            builder.AddContent(444, Texte.KnopfWerteUebernehmen);
            builder.CloseElement();
            if (_werkzeugmeldung != null)
            {
                builder.OpenElement(445, "span");
                builder.AddAttribute(446, "class", "epos-leisezeile epos-gbb-anl-werkzeugmeldung");
                builder.AddAttribute(447, "role", "status");
                builder.AddContent(448, _werkzeugmeldung);
                builder.CloseElement();
            }
        };

        /// <summary>Der Inspektor je Auswahl: leer, mehrere Zeilen, die Gebäudezeile oder eine Zone.</summary>
        private RenderFragment<IReadOnlyList<AnlageZeile>> Inspektor => auswahl => builder =>
        {
            // Four cases: an empty selection, several rows, the building row (a text and a button
            // back to the heat card), or a single zone with its own inspector.
            if (auswahl.Count == 0)
            {
                builder.OpenElement(449, "p");
                builder.AddAttribute(450, "class", "epos-leisezeile epos-gbb-anl-insp-leer");
                builder.AddContent(451, Texte.InspektorLeer);
                builder.CloseElement();
                return;
            }
            if (auswahl.Count > 1)
            {
                builder.OpenElement(452, "p");
                builder.AddAttribute(453, "class", "epos-leisezeile epos-gbb-anl-insp-mehrere");
                builder.AddContent(454, Texte.InspektorMehrereText);
                builder.CloseElement();
                return;
            }
            if (auswahl[0].Zone is not { } zone)
            {
                builder.OpenElement(455, "p");
                builder.AddAttribute(456, "class", "epos-leisezeile epos-gbb-anl-insp-gebaeude");
                builder.AddContent(457, Texte.InspektorGebaeude);
                builder.CloseElement();
                builder.AddMarkupContent(458, "\r\n            ");
                builder.OpenElement(459, "div");
                builder.AddAttribute(460, "class", "epos-zeilenknoepfe");
                builder.OpenElement(461, "button");
                builder.AddAttribute(462, "type", "button");
                builder.AddAttribute(463, "class", "epos-knopf epos-gbb-anl-zurkarte");
                // The back button targets the transfer type while the heating circuit is active
                // and the on switch otherwise. ZumFeld opens the heat card for both anchors.
                builder.AddAttribute(464, "onclick", EventCallback.Factory.Create(this,
                    () => ZumFeld(Stand.Stand.HeizkreisAktiv ? "anlage.waerme.art" : "anlage.waerme.aktiv")));
                builder.AddContent(465, Texte.KnopfZurKarte);
                builder.CloseElement();
                builder.CloseElement();
                return;
            }
            // While zones are blocked, the inspector gets the result of Kopie instead of the
            // stored zone.
            var angezeigt = ZonenSperre == null ? zone : zone.Kopie();
            builder.OpenComponent<ZonenInspektorAnlage>(466);
            builder.AddComponentParameter(467, "Zone", angezeigt);
            builder.AddComponentParameter(468, "Arbeit", Stand);
            builder.AddComponentParameter(469, "Texte", Texte);
            builder.AddComponentParameter(470, "ZonendialogTexte", ZonendialogTexte);
            builder.AddComponentParameter(471, "ZonenTexte", ZonenTexte);
            builder.AddComponentParameter(472, "UebergabeSperre", UebergabeSperre);
            builder.AddComponentParameter(473, "ProjektKoppelt", ProjektKoppelt);
            builder.AddComponentParameter(474, "GebaeudeNennleistungKw", _herleitung?.AuslegungsheizlastKw);
            // The inspector receives only the findings that carry this zone's id.
            builder.AddComponentParameter(475, "Befunde", _befunde.Where(b => b.ZoneId == zone.Id).ToList());
            // A blocked zone turns every inspector change into a block report through
            // SperreMelden. Otherwise a change runs Nachgezogen like any other edit.
            builder.AddComponentParameter(476, "Geaendert", EventCallback.Factory.Create(this,
                ZonenSperre is { } grund ? () => SperreMelden(grund) : (Func<Task>)(async () => await Nachgezogen())));
            builder.AddComponentParameter(477, "AuslegungsheizlastKw", _herleitung?.AuslegungsheizlastKw);
            builder.AddComponentParameter(478, "FehlerGemeldet", EventCallback.Factory.Create<(string, bool)>(this, ZonenfehlerMelden));
            builder.AddComponentParameter(479, "ZumFeld", EventCallback.Factory.Create<string>(this, ZumFeld));
            // The jump anchor and its counter are passed only when the anchor belongs to this
            // zone. Otherwise the inspector gets null and 0. A null anchor is looked up as an
            // empty string.
            builder.AddComponentParameter(480, "Sprunganker",
                AnlageUebergabe.ZoneAusAnker(_inspAnker ?? "") == zone.Id ? _inspAnker : null);
            builder.AddComponentParameter(481, "SprungNummer",
                AnlageUebergabe.ZoneAusAnker(_inspAnker ?? "") == zone.Id ? _inspNummer : 0);
            // Keyed by zone id, so selecting another zone creates a fresh inspector instead of
            // reusing the previous zone's state.
            builder.SetKey(zone.Id);
            builder.CloseComponent();
        };

        /// <summary>Die eine Zeile mit dem, was die Anlage rechnen lässt: Heizkreis, Kühlung und Luftwechsel.</summary>
        private string Kurzfassung(GebaeudeArbeitsstand a)
        {
            // Joins the parts with a middle dot. Heating type with design temperatures, or the
            // no-heating text. Cooling only when both cooling and the cooling transfer are on. Air
            // change as per zone, or as the building value if set, and otherwise left out.
            var s = a.Stand;
            var teile = new List<string>();
            if (s.HeizkreisAktiv)
            {
                teile.Add(Texte.KopfHeizkreis);
                var art = HuelleTexte.Uebergabe.Artname(s.UebergabeArt);
                // The temperatures are appended only with an active transfer and when both values
                // are known, set or from the type's defaults. Example: type default 55/45 with no
                // set values gives the type name followed by 55/45 °C.
                if (a.UebergabeAktiv
                    && (s.AuslegungVorlauf ?? Waermeuebergabevorgaben.Vorlauf(s.UebergabeArt)) is { } vor
                    && (s.AuslegungRuecklauf ?? Waermeuebergabevorgaben.Ruecklauf(s.UebergabeArt)) is { } rueck)
                    art += " " + Zahl(vor, 0) + "/" + Zahl(rueck, 0) + " °C";
                teile.Add(art);
            }
            else
            {
                teile.Add(Texte.KopfOhneHeizkreis);
            }
            if (s.KuehlungAktiv && a.KuehlUebergabeAktiv)
                teile.Add(HuelleTexte.Kuehluebergabe.Artname(s.KuehlUebergabeArt) + KuehlAuslegung(a));
            if (a.Feldherkunft()[Gebaeudefeld.Luftwechselrate] is { Anzeige: Feldanzeige.JeZone })
                teile.Add(Texte.KopfLuftJeZone);
            else if (s.Luftwechselrate is { } w)
                teile.Add(string.Format(CultureInfo.CurrentCulture, Texte.KopfLuft, Zahl(w, 2)));
            return string.Join(" · ", teile);
        }

        /// <summary>Welche Auslegungswerte von Hand, aus der Vorgabe oder hergeleitet stammen.</summary>
        private string GebaeudeHerkunft(GebaeudeArbeitsstand a)
        {
            // Sorts the six design fields by origin. A set value counts as by hand. An unset
            // exponent, flow, return or room temperature counts as default, and an unset outdoor
            // temperature or nominal power counts as derived. With no active transfer the line is
            // empty.
            if (!a.UebergabeAktiv)
                return "";
            var s = a.Stand;
            var u = HuelleTexte.Uebergabe;
            var hand = new List<string>();
            var vorgabe = new List<string>();
            var hergeleitet = new List<string>();
            // Puts the field's label into the hand list when a value is set, and into the list
            // passed in otherwise.
            void W(double? wert, string label, List<string> leer)
                => (wert.HasValue ? hand : leer).Add(Feld(label));
            // Example: only flow set gives hand Vorlauf, default exponent, return and room
            // temperature, and derived outdoor temperature and nominal power, joined in that
            // order.
            W(s.UebergabeExponent, u.LabelExponent, vorgabe);
            W(s.AuslegungVorlauf, u.LabelAuslegungVorlauf, vorgabe);
            W(s.AuslegungRuecklauf, u.LabelAuslegungRuecklauf, vorgabe);
            W(s.AuslegungRaumtemperatur, u.LabelAuslegungRaum, vorgabe);
            W(s.AuslegungAussentemperatur, u.LabelAuslegungAussen, hergeleitet);
            W(s.UebergabeLeistungNennKw, u.LabelNennleistung, hergeleitet);
            var kultur = CultureInfo.CurrentCulture;
            var teile = new List<string>();
            if (hand.Count > 0)
                teile.Add(string.Format(kultur, Texte.HerkunftHand, string.Join(", ", hand)));
            if (vorgabe.Count > 0)
                teile.Add(string.Format(kultur, Texte.HerkunftVorgabe, string.Join(", ", vorgabe)));
            if (hergeleitet.Count > 0)
                teile.Add(string.Format(kultur, Texte.HerkunftHergeleitet, string.Join(", ", hergeleitet)));
            return string.Join(" · ", teile);
        }

        /// <summary>
        /// Ignores the choice without a project, while the project is blocked, for an index that
        /// maps to no stage, or for a stage that is not built. Otherwise it sets the stage and runs
        /// Nachgezogen.
        /// </summary>
        private async Task StufeGewaehlt(int? index)
        {
            var projekt = Projekt;
            if (projekt == null || projekt.Sperre != null)
                return;
            var stufe = AnlageKopplungsstufen.AusIndex(index);
            if (stufe == null || !Waermeuebergabevorgaben.StufeGebaut(stufe))
                return;
            projekt.Arbeit.StufeSetzen(stufe);
            await Nachgezogen();
        }

        /// <summary>
        /// Follows the same block checks as StufeGewaehlt before switching heat-up and notifying.
        /// </summary>
        private async Task AufheizenGeschaltet(bool an)
        {
            var projekt = Projekt;
            if (projekt == null || projekt.Sperre != null)
                return;
            projekt.Arbeit.AufheizenSchalten(an);
            await Nachgezogen();
        }

        /// <summary>
        /// A parent handler takes precedence, and the section's own card stays as it is.
        /// </summary>
        private async Task AufheizenOeffnen()
        {
            if (AufheizEinstellungen.HasDelegate)
            {
                await AufheizEinstellungen.InvokeAsync();
                return;
            }
            // StateHasChanged is called before the scroll so that the card renders opened. The
            // scroll uses the reference from the last render, and failures are swallowed.
            _aufheizenOffen = true;
            StateHasChanged();
            try
            {
                await using var modul = await Js.InvokeAsync<IJSObjectReference>(
                    "import", "./_content/EPOS.UI/epos-sprung.js");
                await modul.InvokeVoidAsync("inSicht", _aufheizenAnker);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the card that an anchor belongs to, by its prefix. The anlage.kuehl prefix covers
        /// both the cooling and the cooling transfer anchors. Heat and heating curve anchors open
        /// the heat card, and any other anchor opens nothing.
        /// </summary>
        private void KlappeFuer(string anker)
        {
            if (anker.StartsWith("anlage.kuehl", StringComparison.Ordinal))
            {
                _kuehlungOffen = true;
                return;
            }
            if (anker.StartsWith("anlage.lueftung", StringComparison.Ordinal))
            {
                _lueftungOffen = true;
                return;
            }
            if (anker.StartsWith("anlage.waerme", StringComparison.Ordinal)
                || anker.StartsWith("anlage.heizkurve", StringComparison.Ordinal))
                _waermeOffen = true;
        }

        /// <summary>
        /// Without a loaded project the short summary stands alone. With one, the stage name and
        /// whether the coupling acts come first.
        /// </summary>
        private string Kopfzusatz(GebaeudeArbeitsstand a)
        {
            var kurz = Kurzfassung(a);
            if (Projekt?.Arbeit.Geladen is null)
                return kurz;
            var konfig = Projekt.Arbeit.Konfig;
            return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GBB_ANL_ZUSATZ, AnlageKopplungsstufen.Name(konfig.Stufe))
                + " – " + (konfig.Koppelt ? MyResource.Resource.GBB_ANL_ZUSATZ_WIRKT : MyResource.Resource.GBB_ANL_ZUSATZ_OHNE)
                + " · " + kurz;
        }

        /// <summary>
        /// The same heating text as in Kurzfassung, used as the heat card's summary.
        /// </summary>
        private string Waermesumme(GebaeudeArbeitsstand a)
        {
            var s = a.Stand;
            if (!s.HeizkreisAktiv)
                return Texte.KopfOhneHeizkreis;
            var art = HuelleTexte.Uebergabe.Artname(s.UebergabeArt);
            if (a.UebergabeAktiv
                && (s.AuslegungVorlauf ?? Waermeuebergabevorgaben.Vorlauf(s.UebergabeArt)) is { } vor
                && (s.AuslegungRuecklauf ?? Waermeuebergabevorgaben.Ruecklauf(s.UebergabeArt)) is { } rueck)
                art += " " + Zahl(vor, 0) + "/" + Zahl(rueck, 0) + " °C";
            return art;
        }

        /// <summary>
        /// Cooling off gives none. Cooling on without a transfer gives the cooling-active label.
        /// Both on give the type with design values.
        /// </summary>
        private string Kuehlsumme(GebaeudeArbeitsstand a)
        {
            if (!a.Stand.KuehlungAktiv || !a.KuehlUebergabeAktiv)
                return !a.Stand.KuehlungAktiv ? Texte.Keine : HuelleTexte.LabelKuehlungAktiv;
            return HuelleTexte.Kuehluebergabe.Artname(a.Stand.KuehlUebergabeArt) + KuehlAuslegung(a);
        }

        /// <summary>
        /// Per-zone air change gives its text; a missing building value gives an empty summary.
        /// </summary>
        private string Lueftungssumme(GebaeudeArbeitsstand a)
        {
            if (a.Feldherkunft()[Gebaeudefeld.Luftwechselrate].Anzeige == Feldanzeige.JeZone)
                return Texte.KopfLuftJeZone;
            return a.Stand.Luftwechselrate is { } w
                ? string.Format(CultureInfo.CurrentCulture, Texte.KopfLuft, Zahl(w, 2))
                : "";
        }

        /// <summary>
        /// The setpoint is formatted through Zahl with one place, or replaced by the empty-value
        /// text.
        /// </summary>
        private string Kuehlsollzeile(GebaeudeKatalogDaten s)
            => s.KuehlSollwert is { } soll
                ? string.Format(CultureInfo.CurrentCulture, Texte.Kuehlsollwert, Zahl(soll, 1))
                : Texte.KuehlsollwertLeer;

        /// <summary>
        /// Zahl and Feld hand on to GebaeudeArbeitsstand, so numbers and field keys here match the
        /// working state's own formatting. The error-key matching in Feldanker depends on this.
        /// </summary>
        private static string Zahl(double? wert, int stellen)
            => GebaeudeArbeitsstand.Zahl(wert, stellen);

        private static string Feld(string beschriftung)
            => GebaeudeArbeitsstand.Feld(beschriftung);

        /// <summary>
        /// The text sets default to fresh instances, so the component renders before a parent
        /// supplies them.
        /// </summary>
        [Parameter] public GebaeudeHuelleTexte HuelleTexte { get; set; } = new();
        [Parameter] public GebaeudeStammblattTexte Beschriftungen { get; set; } = new();

        [Parameter] public GebaeudePrueftexte Prueftexte { get; set; } = new();

        [Parameter] public GebaeudeZonenTexte ZonenTexte { get; set; } = new();

        [Parameter] public ZonenDialogTexte ZonendialogTexte { get; set; } = new();

        [Parameter] public GeometrieAnlageTexte Texte { get; set; } = new();

        /// <summary>Die Zeit bis zum Nachrechnen, nachdem die Eingabe ruht.</summary>
        [Parameter] public int EntprellungMs { get; set; } = 400;

        /// <summary>
        /// The calendar label and hint default to resource texts and are passed on to the time
        /// program part.
        /// </summary>
        [Parameter] public string KalenderKnopf { get; set; } = MyResource.Resource.KOND_BTN_IN_DEN_KALENDER;
        [Parameter] public string KalenderHinweis { get; set; } = MyResource.Resource.KOND_TXT_HINWEIS_IN_DEN_KALENDER;

        /// <summary>
        /// JavaScript runtime used to import the scroll module; calls made through it are wrapped
        /// in try blocks that ignore failures.
        /// </summary>
        [Inject] private IJSRuntime Js { get; set; } = default!;

        /// <summary>
        /// The heat card starts open; its flag is otherwise changed only by clicks and jumps.
        /// </summary>
        private bool _waermeOffen = true;
        /// <summary>
        /// Selected row keys. They start empty and are replaced as a whole by AuswahlSetzen, never
        /// changed in place.
        /// </summary>
        private IReadOnlyList<string> _auswahl = [];
        /// <summary>
        /// Error keys reported by the current zone's inspector. They are withdrawn from
        /// Stand.Fehlerfelder when the selection changes.
        /// </summary>
        private readonly HashSet<string> _zonenFehlerfelder = new();
        /// <summary>
        /// Findings from the last MarkeMelden, empty before the first run and whenever Stand is
        /// missing.
        /// </summary>
        private IReadOnlyList<AnlageFeldbefund> _befunde = [];
        /// <summary>
        /// Mark of the section, recomputed by MarkeMelden and exposed through Marke.
        /// </summary>
        private GebaeudebereichMarke _marke = GebaeudebereichMarke.Keine;
        /// <summary>
        /// Starts at -1 so that a first jump request with number 0 is still handled.
        /// </summary>
        private int _sprungNummer = -1;
        /// <summary>
        /// Anchors of the findings from the air change and cooling checks, filled by
        /// BefundeBestimmen and compared by ordinal string match when Meldungen leaves them out.
        /// </summary>
        private readonly HashSet<string> _ausPruefung = new(StringComparer.Ordinal);
    }
}
