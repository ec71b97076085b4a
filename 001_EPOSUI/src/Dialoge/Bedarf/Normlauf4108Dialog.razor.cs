/*
 * Blazor dialog for checking a zone against DIN 4108-2: the user picks a zone, edits its inputs,
 * runs the calculation, then saves, prints a sheet or exports CSV. All data access goes through
 * the callbacks on Weg. Start-up loads the zone list and one zone's stand. Every field edit
 * replaces the stand with a with-copy and reruns the plausibility check. A calculation result
 * stays tied to the stand it was computed for through _gerechnetFuer, and sheet and CSV output run
 * only while the two still match. Closing tells the parent whether a save succeeded.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Renders by hand in BuildRenderTree; the sequence numbers are fixed per source position and
    /// must stay unique and unchanged so the renderer can match frames between renders.
    /// </summary>
    public class Normlauf4108Dialog : ComponentBase
    {
        /// <summary>
        /// Stored values of the stand's Verwendung; the select maps them to option numbers at the
        /// Auswahl parameter.
        /// </summary>
        private const string WOHNEN = "WOHNEN";
        private const string NICHTWOHNEN = "NICHTWOHNEN";

        /// <summary>
        /// The order fixes the option numbers: A is 1, B is 2, C is 3. Number 0 stays free, so an
        /// empty or unknown region shows the placeholder.
        /// </summary>
        private static readonly string[] REGIONEN = { "A", "B", "C" };
        /// <summary>
        /// Each index equals the option number in Nachtklassen. Index 0, the empty string, means no
        /// entry, and null or an unknown class also maps to it.
        /// </summary>
        private static readonly string[] NACHTKLASSEN = { "", "KEINE", "ERHOEHT", "HOCH" };

        // ------------------------------------------------------------ Parameter

        [Parameter] public string TitelText { get; set; } = "Nachweis DIN 4108-2";

        [Parameter] public string HilfeSchluessel { get; set; } = "Normlauf4108.btn_Help";

        /// <summary>
        /// Bundle of callbacks that supply and store all data. Every optional member that is null
        /// hides its feature (calculate, sheet, CSV, save) instead of failing, which is why it is
        /// read through ?. throughout.
        /// </summary>
        [Parameter] public Normlauf4108Weg Weg { get; set; } = default!;

        /// <summary>
        /// Receives true only if a save through Weg.Speichern succeeded earlier. Cancel, Escape,
        /// the close cross and closing without a saver all report the current _geschrieben value.
        /// </summary>
        [Parameter] public EventCallback<bool> Geschlossen { get; set; }
        // ---------------------------------------------- Stand, Sicht, Hinweise

        private IReadOnlyList<Normlauf4108Zonenzeile> _zonen = Array.Empty<Normlauf4108Zonenzeile>();
        /// <summary>
        /// Current check messages: from Weg.Pruefen after each change, or the calculation's own
        /// messages when it returned any.
        /// </summary>
        private IReadOnlyList<Normlauf4108Meldung> _meldungen = Array.Empty<Normlauf4108Meldung>();

        /// <summary>
        /// Stand being edited. It is null when there are no zones or the loader gave nothing, which
        /// hides the input, check and result sections.
        /// </summary>
        private Normlauf4108Stand? _stand;
        /// <summary>
        /// Last calculation result. It is cleared on a zone change but kept across field edits, so
        /// it may belong to an older stand; Gerechnet tells whether it still matches.
        /// </summary>
        private Normlauf4108Anzeige? _anzeige;
        /// <summary>Der Stand, zu dem die Anzeige gehoert.</summary>
        private Normlauf4108Stand? _gerechnetFuer;

        /// <summary>
        /// True while Weg.Rechnen runs; it disables the calculate button and blocks zone switches.
        /// </summary>
        private bool _rechnet;
        /// <summary>
        /// Set only after a successful save, then passed on through Geschlossen.
        /// </summary>
        private bool _geschrieben;

        /// <summary>
        /// Chooses error or hint level for the banner text in _meldung.
        /// </summary>
        private bool _meldungFehler;
        /// <summary>
        /// Banner text under the header; null or empty hides the banner.
        /// </summary>
        private string? _meldung;

        /// <summary>Der bearbeitete Stand.</summary>
        public Normlauf4108Stand? Stand => _stand;

        /// <summary>Ist die Anzeige aktuell — Voraussetzung fuer Blatt und CSV.</summary>
        private bool Gerechnet => _anzeige is { Erfolgreich: true } && _gerechnetFuer == _stand;

        // ------------------------------------------------------------- Ansicht

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Without a title, the header gets a modifier class and the close cross is left out,
            // so Escape and the action bar remain the ways to close.
            bool mitTitel = !string.IsNullOrEmpty(TitelText);

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-dialog epos-nl4108");
            builder.AddAttribute(2, "tabindex", "-1");
            // Keydown is bound on the whole dialog so Escape works from any focused child;
            // tabindex -1 lets the div itself take focus.
            builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));

            // Kopf
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "epos-dialog-kopf " + (mitTitel ? "" : "epos-dialog-kopf--ohnetitel"));
            if (mitTitel)
            {
                builder.OpenElement(6, "h1");
                builder.AddAttribute(7, "class", "epos-dialog-titel");
                builder.AddContent(8, TitelText);
                builder.CloseElement();
            }
            builder.OpenComponent<InfoKnopf>(9);
            builder.AddComponentParameter(10, "Schluessel", HilfeSchluessel);
            builder.AddComponentParameter(11, "Dialogname", MyResource.Resource.NLD_TITEL);
            builder.CloseComponent();
            if (mitTitel)
            {
                builder.OpenComponent<Schliesskreuz>(12);
                builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, Schliessen));
                builder.CloseComponent();
            }
            builder.CloseElement();

            if (!string.IsNullOrEmpty(_meldung))
            {
                builder.OpenComponent<Warnbanner>(14);
                builder.AddComponentParameter(15, "Stufe", _meldungFehler ? WarnStufe.Fehler : WarnStufe.Hinweis);
                builder.AddComponentParameter(16, "Text", _meldung);
                builder.CloseComponent();
            }

            // Inhalt
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "epos-dialog-inhalt epos-nl4108-inhalt");

            builder.OpenElement(19, "p");
            builder.AddAttribute(20, "class", "epos-leisezeile epos-nl4108-hinweis");
            builder.AddContent(21, MyResource.Resource.NLD_HINWEIS_LAUF);
            builder.CloseElement();

            // Zonenliste
            builder.OpenElement(23, "section");
            builder.AddAttribute(24, "class", "epos-nl4108-zonen");
            builder.AddAttribute(25, "aria-label", MyResource.Resource.NLD_GRUPPE_ZONE);
            builder.OpenElement(26, "h2");
            builder.AddAttribute(27, "class", "epos-abschnitt-titel");
            builder.AddContent(28, MyResource.Resource.NLD_GRUPPE_ZONE);
            builder.CloseElement();
            // Empty zone list: only this hint is shown. OnInitialized then loaded no stand, so the
            // sections below stay hidden too.
            if (_zonen.Count == 0)
            {
                builder.OpenElement(29, "p");
                builder.AddAttribute(30, "class", "epos-leisezeile epos-nl4108-ohnezone");
                builder.AddContent(31, MyResource.Resource.NLD_OHNE_ZONE);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(32, "div");
                builder.AddAttribute(33, "class", "epos-raster-huelle epos-nl4108-zonenliste");
                builder.AddAttribute(34, "data-pruefanker", "nl4108-zone");
                builder.OpenElement(35, "table");
                builder.AddAttribute(36, "class", "epos-raster");

                builder.OpenElement(37, "thead");
                builder.OpenElement(38, "tr");
                builder.OpenElement(39, "th");
                builder.AddAttribute(40, "scope", "col");
                builder.AddContent(41, MyResource.Resource.NLD_SP_ZONE);
                builder.CloseElement();
                builder.OpenElement(43, "th");
                builder.AddAttribute(44, "scope", "col");
                builder.AddContent(45, MyResource.Resource.NLD_SP_GEBAEUDE);
                builder.CloseElement();
                builder.OpenElement(47, "th");
                builder.AddAttribute(48, "scope", "col");
                builder.AddContent(49, MyResource.Resource.NLD_SP_LETZTER);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(51, "tbody");
                foreach (var z in _zonen)
                {
                    // A row counts as selected when its id equals the current stand's zone; with
                    // no stand, no row is selected.
                    bool gewaehlt = z.IdZone == _stand?.IdZone;
                    builder.OpenElement(52, "tr");
                    builder.AddAttribute(53, "class", "epos-nl4108-zone " + (gewaehlt ? "epos-raster-zeile--gewaehlt" : ""));
                    builder.AddAttribute(54, "data-zone", z.IdZone);
                    builder.AddAttribute(55, "aria-selected", gewaehlt ? "true" : "false");
                    // The lambda captures this iteration's z, so each row's click passes its own
                    // zone id.
                    builder.AddAttribute(56, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZoneWaehlen(z.IdZone)));
                    // All rows share the same sequence numbers inside the loop, so keying by zone
                    // id lets the diff match rows by identity when the list changes.
                    builder.SetKey(z.IdZone);
                    builder.OpenElement(57, "td");
                    builder.AddContent(58, z.Zone);
                    builder.CloseElement();
                    builder.OpenElement(60, "td");
                    builder.AddContent(61, z.Gebaeude);
                    builder.CloseElement();
                    builder.OpenElement(63, "td");
                    builder.AddAttribute(64, "class", "epos-leisezeile");
                    // Zones without an earlier proof show a dash.
                    builder.AddContent(65, z.LetzterNachweis ?? "—");
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            if (_stand is { } stand)
            {
                // Eingabe
                builder.OpenElement(66, "section");
                builder.AddAttribute(67, "class", "epos-nl4108-eingabe");
                builder.AddAttribute(68, "aria-label", MyResource.Resource.NLD_GRUPPE_EINGABE);
                builder.OpenElement(69, "h2");
                builder.AddAttribute(70, "class", "epos-abschnitt-titel");
                builder.AddContent(71, MyResource.Resource.NLD_GRUPPE_EINGABE);
                builder.CloseElement();

                builder.OpenElement(73, "div");
                builder.AddAttribute(74, "class", "epos-formularraster epos-nl4108-felder");

                builder.OpenComponent<Auswahlfeld>(75);
                builder.AddComponentParameter(76, "Bezeichnung", MyResource.Resource.NLD_LBL_VERWENDUNG);
                builder.AddComponentParameter(77, "Pruefanker", "nl4108-verwendung");
                builder.AddComponentParameter(78, "Eintraege", Verwendungen);
                // NICHTWOHNEN gives option 1; any other stored text, including an unknown one,
                // shows as option 0.
                builder.AddComponentParameter(79, "Auswahl", (int?)(stand.Verwendung == NICHTWOHNEN ? 1 : 0));
                builder.AddComponentParameter(80, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, VerwendungGewaehlt));
                builder.CloseComponent();
                if (stand.VerwendungAbweichend)
                {
                    builder.OpenElement(81, "p");
                    builder.AddAttribute(82, "class", "epos-leisezeile epos-nl4108-hinweis-verwendung");
                    builder.AddContent(83, MyResource.Resource.NLD_HINWEIS_VERWENDUNG);
                    builder.CloseElement();
                }

                builder.OpenComponent<Auswahlfeld>(84);
                builder.AddComponentParameter(85, "Bezeichnung", MyResource.Resource.NLD_LBL_REGION);
                builder.AddComponentParameter(86, "Pruefanker", "nl4108-region");
                builder.AddComponentParameter(87, "Eintraege", Regionen);
                // RegionIndex gives null for an empty or unknown region, and Auswahlfeld then
                // shows the placeholder.
                builder.AddComponentParameter(88, "Auswahl", RegionIndex(stand.Region));
                builder.AddComponentParameter(89, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, RegionGewaehlt));
                builder.AddComponentParameter(90, "Platzhalter", MyResource.Resource.NLD_KEINE_ANGABE);
                builder.CloseComponent();
                if (stand.RegionAbweichend)
                {
                    builder.OpenElement(91, "p");
                    builder.AddAttribute(92, "class", "epos-leisezeile epos-nl4108-hinweis-region");
                    builder.AddContent(93, MyResource.Resource.NLD_HINWEIS_REGION);
                    builder.CloseElement();
                }

                builder.OpenComponent<Auswahlfeld>(94);
                builder.AddComponentParameter(95, "Bezeichnung", MyResource.Resource.NLD_LBL_NACHTLUEFTUNG);
                builder.AddComponentParameter(96, "Pruefanker", "nl4108-nachtlueftung");
                builder.AddComponentParameter(97, "Eintraege", Nachtklassen);
                builder.AddComponentParameter(98, "Auswahl", (int?)NachtIndex(stand.Nachtlueftung));
                builder.AddComponentParameter(99, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, NachtGewaehlt));
                builder.CloseComponent();

                builder.OpenComponent<Zahlenfeld>(101);
                builder.AddComponentParameter(102, "Bezeichnung", MyResource.Resource.NLD_LBL_ANLAGE);
                builder.AddComponentParameter(103, "Feldname", MyResource.Resource.NLD_LBL_ANLAGE);
                builder.AddComponentParameter(104, "Pruefanker", "nl4108-anlage");
                builder.AddComponentParameter(105, "Wert", stand.AnlageH);
                builder.AddComponentParameter(106, "WertChanged", EventCallback.Factory.Create<double?>(this, AnlageGeaendert));
                // Zahlenfeld receives 0 as lower bound; the stand stores whatever WertChanged
                // delivers, including null.
                builder.AddComponentParameter(107, "Min", (double?)0d);
                builder.AddComponentParameter(108, "Einheit", "1/h");
                builder.CloseComponent();

                builder.OpenComponent<Auswahlfeld>(110);
                builder.AddComponentParameter(111, "Bezeichnung", MyResource.Resource.NLD_LBL_NORMKLIMA);
                builder.AddComponentParameter(112, "Pruefanker", "nl4108-normklima");
                builder.AddComponentParameter(113, "Eintraege", Normklimaeintraege);
                // A null IdNormklima shows as option 0, the automatic entry.
                builder.AddComponentParameter(114, "Auswahl", (int?)(stand.IdNormklima ?? 0));
                builder.AddComponentParameter(115, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, NormklimaGewaehlt));
                builder.CloseComponent();
                // If no climate is chosen and a suggestion exists, the suggestion is shown by its
                // text. Without a suggestion, a note embeds the text TryZoneText gives for the
                // region.
                if (stand.IdNormklima is null && stand.NormklimaVorschlag is { } vorschlag)
                {
                    builder.OpenElement(116, "p");
                    builder.AddAttribute(117, "class", "epos-leisezeile epos-nl4108-vorschlag");
                    builder.AddContent(118, string.Format(CultureInfo.CurrentCulture, MyResource.Resource.NLD_NORMKLIMA_VORSCHLAG, Klimatext(vorschlag)));
                    builder.CloseElement();
                }
                else if (stand.IdNormklima is null)
                {
                    builder.OpenElement(119, "p");
                    builder.AddAttribute(120, "class", "epos-hinweis epos-nl4108-normklima-fehlt");
                    builder.AddAttribute(121, "role", "note");
                    builder.AddContent(122, string.Format(CultureInfo.CurrentCulture, MyResource.Resource.NLD_HINWEIS_NORMKLIMA_FEHLT, TryZoneText(stand.Region)));
                    builder.CloseElement();
                }

                builder.OpenComponent<Textfeld>(123);
                builder.AddComponentParameter(124, "Bezeichnung", MyResource.Resource.NLD_LBL_BEMERKUNG);
                builder.AddComponentParameter(125, "Pruefanker", "nl4108-bemerkung");
                builder.AddComponentParameter(126, "Wert", stand.Bemerkung);
                builder.AddComponentParameter(127, "WertChanged", EventCallback.Factory.Create<string>(this, BemerkungGeaendert));
                builder.CloseComponent();

                builder.CloseElement();
                builder.CloseElement();

                // Pruefung
                builder.OpenElement(128, "section");
                builder.AddAttribute(129, "class", "epos-nl4108-pruefung");
                builder.AddAttribute(130, "aria-label", MyResource.Resource.NLD_GRUPPE_PRUEFUNG);
                builder.OpenElement(131, "h2");
                builder.AddAttribute(132, "class", "epos-abschnitt-titel");
                builder.AddContent(133, MyResource.Resource.NLD_GRUPPE_PRUEFUNG);
                builder.CloseElement();
                // No messages reads as a passed check; this also happens when Weg.Pruefen is null.
                if (_meldungen.Count == 0)
                {
                    builder.OpenElement(134, "p");
                    builder.AddAttribute(135, "class", "epos-leisezeile epos-nl4108-pruefung-ok");
                    builder.AddContent(136, MyResource.Resource.NLD_PRUEFUNG_OK);
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(137, "ul");
                    builder.AddAttribute(138, "class", "epos-nl4108-meldungen");
                    foreach (var m in _meldungen)
                    {
                        builder.OpenElement(139, "li");
                        builder.AddAttribute(140, "class", "epos-nl4108-meldung");
                        builder.AddAttribute(141, "data-code", m.Code);
                        builder.AddAttribute(142, "data-pruefanker", m.Pruefanker);
                        builder.AddContent(143, m.Text);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }
                builder.CloseElement();

                // Ergebnis
                builder.OpenElement(144, "section");
                builder.AddAttribute(145, "class", "epos-nl4108-ergebnis");
                builder.AddAttribute(146, "aria-label", MyResource.Resource.NLD_GRUPPE_ERGEBNIS);
                builder.AddAttribute(147, "aria-live", "polite");
                builder.OpenElement(148, "h2");
                builder.AddAttribute(149, "class", "epos-abschnitt-titel");
                builder.AddContent(150, MyResource.Resource.NLD_GRUPPE_ERGEBNIS);
                builder.CloseElement();
                // The result area has four states, checked in order: running, successful result,
                // aborted result with its Abbruch text, and nothing calculated. The shown result
                // is not checked against Gerechnet, so after an edit the old figures stay visible.
                if (_rechnet)
                {
                    builder.OpenElement(151, "p");
                    builder.AddAttribute(152, "class", "epos-leisezeile epos-nl4108-rechnet");
                    builder.AddAttribute(153, "role", "status");
                    builder.AddContent(154, MyResource.Resource.NLD_RECHNET);
                    builder.CloseElement();
                }
                else if (_anzeige is { Erfolgreich: true } anzeige)
                {
                    builder.OpenElement(155, "table");
                    builder.AddAttribute(156, "class", "epos-nl4108-kennzahlen");
                    builder.OpenElement(157, "tbody");

                    builder.OpenElement(158, "tr");
                    builder.AddAttribute(159, "class", "epos-nl4108-kh");
                    builder.OpenElement(160, "th");
                    builder.AddAttribute(161, "scope", "row");
                    builder.AddContent(162, MyResource.Resource.NLD_LBL_KH);
                    builder.CloseElement();
                    builder.OpenElement(164, "td");
                    builder.AddAttribute(165, "class", "epos-zahl");
                    builder.AddContent(166, Zahl(anzeige.UebertemperaturKh, "N0"));
                    builder.AddContent(167, " Kh/a");
                    builder.CloseElement();
                    builder.OpenElement(169, "td");
                    builder.OpenElement(170, "span");
                    builder.AddAttribute(171, "class", "epos-nl4108-ampel");
                    // The pass flag picks both the colour attribute and the label.
                    builder.AddAttribute(172, "data-ampel", anzeige.Bestanden ? "gruen" : "rot");
                    builder.AddContent(173, anzeige.Bestanden ? MyResource.Resource.NLD_AMPEL_OK : MyResource.Resource.NLD_AMPEL_UEBER);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();

                    builder.OpenElement(175, "tr");
                    builder.OpenElement(176, "th");
                    builder.AddAttribute(177, "scope", "row");
                    builder.AddContent(178, MyResource.Resource.NLD_LBL_GRENZWERT);
                    builder.CloseElement();
                    builder.OpenElement(179, "td");
                    builder.AddAttribute(180, "class", "epos-zahl");
                    builder.AddContent(181, Zahl(anzeige.GrenzwertKh, "N0"));
                    builder.AddContent(182, " Kh/a");
                    builder.CloseElement();
                    builder.AddMarkupContent(183, "<td></td>");
                    builder.CloseElement();

                    builder.OpenElement(185, "tr");
                    builder.OpenElement(186, "th");
                    builder.AddAttribute(187, "scope", "row");
                    builder.AddContent(188, MyResource.Resource.NLD_LBL_STUNDEN);
                    builder.CloseElement();
                    builder.OpenElement(189, "td");
                    builder.AddAttribute(190, "class", "epos-zahl");
                    // The three hour counts are interpolated directly rather than through Zahl, so
                    // no dash substitution applies to them.
                    builder.AddContent(191, $"{anzeige.Stunden0H} / {anzeige.Stunden2H} / {anzeige.Stunden4H}");
                    builder.AddContent(192, " h/a");
                    builder.CloseElement();
                    builder.AddMarkupContent(193, "<td></td>");
                    builder.CloseElement();

                    builder.OpenElement(195, "tr");
                    builder.OpenElement(196, "th");
                    builder.AddAttribute(197, "scope", "row");
                    builder.AddContent(198, MyResource.Resource.NLD_LBL_GRUNDLUFTWECHSEL);
                    builder.CloseElement();
                    builder.OpenElement(199, "td");
                    builder.AddAttribute(200, "class", "epos-zahl");
                    builder.AddContent(201, Zahl(anzeige.GrundluftwechselH, "N2"));
                    builder.AddContent(202, " 1/h");
                    builder.CloseElement();
                    builder.AddMarkupContent(203, "<td></td>");
                    builder.CloseElement();

                    builder.CloseElement();
                    builder.CloseElement();
                }
                else if (_anzeige is { } abgebrochen)
                {
                    builder.OpenElement(204, "p");
                    builder.AddAttribute(205, "class", "epos-hinweis epos-nl4108-abbruch");
                    builder.AddAttribute(206, "role", "alert");
                    // An aborted run shows its Abbruch text inside the error format as an alert.
                    builder.AddContent(207, string.Format(CultureInfo.CurrentCulture, MyResource.Resource.NLD_FEHLER, abgebrochen.Abbruch));
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(208, "p");
                    builder.AddAttribute(209, "class", "epos-leisezeile epos-nl4108-leer");
                    builder.AddContent(210, MyResource.Resource.NLD_ERGEBNIS_LEER);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();

            // Leiste
            RenderFragment aktionen = leiste =>
            {
                // Calculate needs both a calculator and a stand, and uses the real disabled
                // attribute while a run is in progress.
                if (Weg?.Rechnen is not null && _stand is not null)
                {
                    leiste.OpenElement(216, "button");
                    leiste.AddAttribute(217, "type", "button");
                    leiste.AddAttribute(218, "class", "epos-knopf epos-knopf--primaer epos-nl4108-rechnen");
                    leiste.AddAttribute(219, "disabled", _rechnet);
                    leiste.AddAttribute(220, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Rechnen));
                    leiste.AddContent(221, MyResource.Resource.NLD_BTN_RECHNEN);
                    leiste.CloseElement();
                }
                if (Weg?.BlattErzeugen is not null)
                {
                    leiste.OpenElement(222, "button");
                    leiste.AddAttribute(223, "type", "button");
                    leiste.AddAttribute(224, "class", "epos-knopf epos-nl4108-blatt");
                    // Sheet and CSV use aria-disabled instead of disabled, so the click still
                    // arrives; Ausgabe then shows the tooltip text as a banner instead of
                    // producing output.
                    leiste.AddAttribute(225, "aria-disabled", Gerechnet ? null : "true");
                    leiste.AddAttribute(226, "title", Gerechnet ? "" : MyResource.Resource.NLD_TIP_OHNE_ERGEBNIS);
                    leiste.AddAttribute(227, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BlattErzeugen));
                    leiste.AddContent(228, MyResource.Resource.NLD_BTN_BLATT);
                    leiste.CloseElement();
                }
                if (Weg?.CsvSpeichern is not null)
                {
                    leiste.OpenElement(229, "button");
                    leiste.AddAttribute(230, "type", "button");
                    leiste.AddAttribute(231, "class", "epos-knopf epos-nl4108-csv");
                    leiste.AddAttribute(232, "aria-disabled", Gerechnet ? null : "true");
                    leiste.AddAttribute(233, "title", Gerechnet ? "" : MyResource.Resource.NLD_TIP_OHNE_ERGEBNIS);
                    leiste.AddAttribute(234, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CsvSpeichern));
                    leiste.AddContent(235, MyResource.Resource.NLD_BTN_CSV);
                    leiste.CloseElement();
                }
            };

            builder.OpenComponent<SpeichernLeiste>(212);
            // OK is offered only with a saver and a stand, yet BeiLeiste still handles an OK when
            // either is missing.
            builder.AddComponentParameter(213, "OkErlaubt", Weg?.Speichern is not null && _stand is not null);
            builder.AddComponentParameter(214, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiLeiste));
            builder.AddComponentParameter(215, "Aktionen", aktionen);
            builder.CloseComponent();

            builder.CloseElement();
        }

        protected override void OnInitialized()
        {
            // Zone list from Weg.Zonen, or empty when Weg or the delegate is missing.
            _zonen = Weg?.Zonen?.Invoke() ?? Array.Empty<Normlauf4108Zonenzeile>();
            var vorwahl = Weg?.Vorwahl;
            // Vorwahl is used only if it is in the list, otherwise the first zone; e.g. Vorwahl 7
            // with zones 3 and 5 loads zone 3. An empty list leaves zone null, and nothing is
            // loaded.
            var zone = vorwahl is { } v && _zonen.Any(z => z.IdZone == v)
                ? v
                : _zonen.FirstOrDefault()?.IdZone;
            if (zone is { } z0)
                Laden(z0);
        }

        /// <summary>
        /// Loads one zone's stand and drops any result, since it belongs to another zone. Rerunning
        /// the check on the new stand empties the messages when the loader returned null.
        /// </summary>
        private void Laden(int idZone)
        {
            _stand = Weg?.StandLesen?.Invoke(idZone);
            _anzeige = null;
            _gerechnetFuer = null;
            Pruefen();
        }

        /// <summary>Nach jeder Aenderung.</summary>
        private void Pruefen()
            => _meldungen = _stand is { } s && Weg?.Pruefen is not null
                ? Weg.Pruefen(s)
                : Array.Empty<Normlauf4108Meldung>();

        /// <summary>
        /// The single path for field edits: replacing the stand and rechecking together keeps the
        /// messages in step with the input. The result is left alone, so Gerechnet turns false once
        /// the new stand no longer equals _gerechnetFuer.
        /// </summary>
        private void Setzen(Normlauf4108Stand neu)
        {
            _stand = neu;
            Pruefen();
        }

        private void ZoneWaehlen(int idZone)
        {
            // Ignored during a calculation, so a pending result cannot land on a freshly loaded
            // zone. A click on the current zone keeps its result instead of reloading.
            if (_rechnet || idZone == _stand?.IdZone)
                return;
            // Clears the banner so an old message does not carry over to the new zone.
            _meldung = null;
            Laden(idZone);
        }

        // --------------------------------------------- Optionsfelder (Auswahlfeld)

        private IReadOnlyList<(int Nummer, string Bezeichnung)> Verwendungen =>
        [
            (0, MyResource.Resource.GEBK_VERWENDUNG_WOHN),
            (1, MyResource.Resource.GEBK_VERWENDUNG_NICHTWOHN),
        ];

        /// <summary>
        /// Built on each access with numbers starting at 1, so B becomes (2, "B").
        /// </summary>
        private static IReadOnlyList<(int Nummer, string Bezeichnung)> Regionen =>
            REGIONEN.Select((r, i) => (i + 1, r)).ToList();

        /// <summary>
        /// Inverse of Regionen: "C" gives 3, while an empty or unknown region gives null.
        /// </summary>
        private static int? RegionIndex(string region)
        {
            int i = Array.IndexOf(REGIONEN, region);
            return i < 0 ? null : i + 1;
        }

        /// <summary>
        /// Entry numbers line up with the NACHTKLASSEN indexes; entry 0 is the no-entry label.
        /// </summary>
        private IReadOnlyList<(int Nummer, string Bezeichnung)> Nachtklassen =>
        [
            (0, MyResource.Resource.NLD_KEINE_ANGABE),
            (1, MyResource.Resource.GBB_GEO_NACHTLUEFTUNG_KEINE),
            (2, MyResource.Resource.GBB_GEO_NACHTLUEFTUNG_ERHOEHT),
            (3, MyResource.Resource.GBB_GEO_NACHTLUEFTUNG_HOCH),
        ];

        /// <summary>
        /// Null maps to "" and so to 0. An unknown class gets -1 from IndexOf, which is raised to
        /// 0; "HOCH" gives 3.
        /// </summary>
        private static int NachtIndex(string? klasse)
            => Math.Max(0, Array.IndexOf(NACHTKLASSEN, klasse ?? ""));

        // ------------------------------------------------------ Klimazonen

        private IReadOnlyList<(int Nummer, string Bezeichnung)> Normklimaeintraege =>
            new[] { (0, MyResource.Resource.NLD_NORMKLIMA_AUTOMATISCH) }
                .Concat((Weg?.Klimaregionen ?? Array.Empty<Normlauf4108Klimawahl>())
                        .Select(k => (k.Id, k.Text)))
                .ToList();

        /// <summary>
        /// Finds the climate text by id. If no region has that id, it falls back to the id itself,
        /// formatted in the current culture.
        /// </summary>
        private string Klimatext(int id)
            => Weg?.Klimaregionen.FirstOrDefault(k => k.Id == id)?.Text
               ?? id.ToString(CultureInfo.CurrentCulture);

        /// <summary>
        /// Maps a region letter to a fixed text for the missing-climate note; an empty or unknown
        /// region gives a dash.
        /// </summary>
        private static string TryZoneText(string region) => region switch
        {
            "A" => "2",
            "B" => "4",
            "C" => "12",
            _ => "—",
        };

        /// <summary>
        /// Formats a nullable number in the current culture, with a dash for null; e.g. 1234.4 with
        /// N0 gives 1,234 in en-US and 1.234 in de-DE.
        /// </summary>
        private static string Zahl(double? d, string format)
            => d is { } v ? v.ToString(format, CultureInfo.CurrentCulture) : "—";

        // -------------------------------------------------- Felder

        private void VerwendungGewaehlt(int? id)
        {
            // Option 1 stores NICHTWOHNEN; any other id, including null, stores WOHNEN.
            if (_stand is not null)
                Setzen(_stand with { Verwendung = id == 1 ? NICHTWOHNEN : WOHNEN });
        }

        private void RegionGewaehlt(int? id)
        {
            if (_stand is null)
                return;
            // Ids outside 1 to 3, or null, clear the region to the empty string; e.g. id 2 stores
            // "B".
            string region = id is { } i && i >= 1 && i <= REGIONEN.Length ? REGIONEN[i - 1] : "";
            // The climate suggestion is recomputed for the new region in the same copy, so it
            // never refers to the old region. It becomes null when Weg has no Vorschlag delegate.
            Setzen(_stand with { Region = region, NormklimaVorschlag = Weg?.Vorschlag?.Invoke(region) });
        }

        private void NachtGewaehlt(int? id)
        {
            // Clamp keeps the index inside NACHTKLASSEN: null gives "", 7 gives "HOCH" and -1
            // gives "".
            if (_stand is not null)
                Setzen(_stand with { Nachtlueftung = NACHTKLASSEN[Math.Clamp(id ?? 0, 0, 3)] });
        }

        private void AnlageGeaendert(double? wert)
        {
            if (_stand is not null)
                Setzen(_stand with { AnlageH = wert });
        }

        private void NormklimaGewaehlt(int? id)
        {
            // Both 0 (automatic) and null store null, so the suggestion or the missing-climate
            // note shows again.
            if (_stand is not null)
                Setzen(_stand with { IdNormklima = id is > 0 ? id : null });
        }

        private void BemerkungGeaendert(string? text)
        {
            // Null is stored as empty text.
            if (_stand is not null)
                Setzen(_stand with { Bemerkung = text ?? "" });
        }

        // ------------------------------------------------------------- Aktionen

        private async Task Rechnen()
        {
            // Returns without work if there is no stand, no calculator, or a run already in
            // progress.
            if (_stand is not { } stand || Weg?.Rechnen is null || _rechnet)
                return;
            _rechnet = true;
            _meldung = null;
            // Renders at once so the running status and the disabled button show during the await.
            StateHasChanged();
            try
            {
                // The result is bound to the captured stand, not to _stand, so edits made during
                // the await leave Gerechnet false.
                _anzeige = await Weg.Rechnen(stand);
                _gerechnetFuer = stand;
                // The calculation's messages replace the check messages only when it returned
                // some; the next edit reruns Pruefen and replaces them again.
                if (_anzeige.Meldungen.Count > 0)
                    _meldungen = _anzeige.Meldungen;
            }
            finally
            {
                // The finally block re-enables calculating even when Weg.Rechnen throws. The
                // exception still propagates, and _anzeige keeps its previous value.
                _rechnet = false;
            }
        }

        /// <summary>
        /// Both outputs share Ausgabe; a null delegate turns the click into a no-op.
        /// </summary>
        private async Task BlattErzeugen() => await Ausgabe(Weg?.BlattErzeugen);
        private async Task CsvSpeichern() => await Ausgabe(Weg?.CsvSpeichern);

        /// <summary>
        /// Runs an output step only when the result is current; otherwise it shows the
        /// missing-result hint as a non-error banner. An empty hint from the step leaves the banner
        /// unchanged; a non-empty one is shown, as an error when the step reports failure.
        /// </summary>
        private async Task Ausgabe(Func<Task<(bool, string)>>? schritt)
        {
            if (schritt is null)
                return;
            if (!Gerechnet)
            {
                _meldung = MyResource.Resource.NLD_TIP_OHNE_ERGEBNIS;
                _meldungFehler = false;
                return;
            }
            var (ok, hinweis) = await schritt();
            if (string.IsNullOrEmpty(hinweis))
                return;
            _meldung = hinweis;
            _meldungFehler = !ok;
        }

        /// <summary>
        /// Cancel closes at once, and OK without a stand or saver also just closes. Speichern
        /// returns null on success or an error text; on error the dialog stays open with the error
        /// banner so the input can be corrected.
        /// </summary>
        private async Task BeiLeiste(bool ok)
        {
            if (!ok)
            {
                await Schliessen();
                return;
            }
            if (_stand is not { } stand || Weg?.Speichern is null)
            {
                await Schliessen();
                return;
            }
            if (Weg.Speichern(stand) is { } fehler)
            {
                _meldung = fehler;
                _meldungFehler = true;
                return;
            }
            _geschrieben = true;
            await Schliessen();
        }

        /// <summary>
        /// Every close path goes through here and reports whether a save succeeded.
        /// </summary>
        private Task Schliessen() => Geschlossen.InvokeAsync(_geschrieben);

        /// <summary>
        /// Only Escape reacts; all other keys are ignored.
        /// </summary>
        private async Task BeiTaste(KeyboardEventArgs e)
        {
            if (e.Key == "Escape")
                await Schliessen();
        }
    }
}
