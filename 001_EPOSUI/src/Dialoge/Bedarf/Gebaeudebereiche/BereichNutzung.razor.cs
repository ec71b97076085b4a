/*
 * Renders the conditioning workspace of one building: either the hot-water page alone, or a header
 * with a target picker (building, all zones, one zone), a step bar, the KonditionierungReiter form
 * for the shown editing object and entry cards for calendar and hot water. Target, step, calendar
 * flag and pending anchor live in the NutzungAnsichtsmerker obtained for the current Stand, with a
 * private fallback when there is none. OnParametersSet applies size hints, runs a new jump once,
 * rebuilds the all-zones order and recomputes the temperature finding. After each render, the
 * marker and the field-error messages go to the parent only when they have changed.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche
{
    /// <summary>
    /// Der Arbeitsplatz der Konditionierung (VDI 6007 Blatt 1). Oben wählt der Kopf das Ziel
    /// (Gebäude, alle Zonen oder eine Zone), darunter führen die Schrittleiste und die
    /// Konditionierungs-Reiter durch die Eingabe. Die Karte 3 ist die Einstiegskarte zum Kalender
    /// (<see cref="KonditionierungReiter"/>), die Karte 4 öffnet die Brauchwasser-Seite.
    /// </summary>
    public class BereichNutzung : ComponentBase
    {
        /// <summary>Der Anker des Kalender-Einstiegs in der Karte 3.</summary>
        private const string EINSTIEG_ANKER = "nutzung.kalendereinstieg";

        /// <summary>Worunter (Ziel) diese Maske ihre Feldfehler zuletzt hielt.</summary>
        private string _fehlerOrt;

        /// <summary>Womit der Bereich zuletzt gemeldet hat — damit bleibt es still, solange sich nichts ändert.</summary>
        private IReadOnlyList<GebaeudeMeldung> _meldungenGemeldet;

        /// <summary>Die zuletzt verarbeitete Sprungnummer.</summary>
        private int? _sprungNummer;

        /// <summary>Die Bearbeitung der Ansicht ohne fremde Bearbeitung: angelegt je Stand.</summary>
        private KonditionierungBearbeitung _eigene;

        /// <summary>Der Arbeitsstand, zu dem <see cref="_eigene"/> gebildet ist.</summary>
        private GebaeudeArbeitsstand _eigeneUeber;

        /// <summary>
        /// The marker last handed to MarkeGeaendert. MarkeMelden compares it with _marke and calls
        /// out only when they differ. It stays at its default until the first report.
        /// </summary>
        private GebaeudebereichMarke _gemeldet;
        /// <summary>
        /// The last check finding, kept only when it concerns temperatures (see Pruefen). While it
        /// is set, step 2 stays open, its message joins the step subtitle and the marker becomes a
        /// hint.
        /// </summary>
        private GebaeudePruefbefund _befund;

        /// <summary>Die Plätze der Zielwahl: Gebäude, alle Zonen, dann die Zonen der Reihe nach.</summary>
        private const int PLATZ_GEBAEUDE = 1;
        /// <summary>
        /// Place of «all zones» in the picker; Zielwahl offers it only from two zones upward.
        /// </summary>
        private const int PLATZ_ALLE = 2;
        /// <summary>
        /// The zone at list index i sits on place 3 + i. With zones A, B and C, zone B is place 4
        /// and zone C is place 5.
        /// </summary>
        private const int PLATZ_ERSTE_ZONE = 3;

        /// <summary>
        /// Builds one of two layouts. The header always renders; picker, step bar, form and cards
        /// appear only with a Stand. While the calendar is open, the step bar and both cards are
        /// left out, but the form stays.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Set by AnkerOeffnen for the anchor «nutzung.brauchwasser» and cleared again by
            // BrauchwasserSchritt when a step is picked on that page.
            if (M.Brauchwasser)
            {
                // Die Brauchwasser-Seite ersetzt die ganze Bereichsansicht — «Zurück» und «Weiter»
                // kehren in den Arbeitsplatz heim.
                __builder.OpenComponent<BereichBrauchwasser>(0);
                // The hot-water page gets the Brauchwasserseite parameter as it stands; this
                // component only decides when the page is shown.
                __builder.AddComponentParameter(1, "Gaben", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<BrauchwasserSeitengaben>((Brauchwasserseite)));
                __builder.AddComponentParameter(2, "Lesemodus", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>((Lesemodus)));
                // Step clicks on the hot-water page go to BrauchwasserSchritt rather than
                // SchrittGewaehlt, so any step leaves the page and step 3 lands straight in the
                // calendar.
                __builder.AddComponentParameter(3, "SchrittGewaehlt", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<int>>((Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, BrauchwasserSchritt))));
                // The same step summaries as in the workspace. The Stand check comes first because
                // Gezeigt can reach Eigene(), which dereferences Stand.
                __builder.AddComponentParameter(4, "Schritte", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<EPOS.UI.Bausteine.SchrittleisteSchritt>>((Stand != null ? Schritte(Gezeigt) : null)));
                // «Weiter» on the hot-water page raises the same WeiterZuAnlage callback as the
                // step bar.
                __builder.AddComponentParameter(5, "WeiterZuAnlage", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>((Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, WeiterZuAnlage))));
                __builder.CloseComponent();
            }
            else
            {
                // Root of the workspace; it is closed only after the header, form and cards.
                __builder.OpenElement(6, "section");
                __builder.AddAttribute(7, "class", "epos-gbb epos-gbb--nutzung");
                __builder.AddAttribute(8, "data-bereich", "nutzung");
                __builder.AddAttribute(9, "aria-label", Texte.TitelNutzung);
                __builder.OpenElement(10, "div");
                __builder.AddAttribute(11, "class", "epos-gbb-kopf epos-gbb-kopf--nutzung");
                __builder.OpenElement(12, "h2");
                __builder.AddAttribute(13, "class", "epos-gbb-titel");
                __builder.AddContent(14, Texte.TitelNutzung);
                __builder.CloseElement();
                // The picker needs a Stand. Zielwahl also returns null for a building without
                // zones, so such a building shows no picker at all.
                if (Stand != null)
                {
                    // Zielwahl builds new lists on every read. Reading it once keeps entries,
                    // selection and locks consistent within this block.
                    var zielwahl = Zielwahl;
                    if (zielwahl is not null)
                    {
                        __builder.OpenElement(15, "span");
                        __builder.AddAttribute(16, "class", "epos-gbb-giltfuer");
                        __builder.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(17);
                        __builder.AddComponentParameter(18, "Bezeichnung", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((Texte.ProfilGiltFuer)));
                        __builder.AddComponentParameter(19, "Eintraege", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<(int, string)>>((zielwahl.Eintraege)));
                        __builder.AddComponentParameter(20, "Auswahl", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>((zielwahl.Auswahl)));
                        // The locked places go in twice: as a key list to disable the entries, and
                        // as the dictionary that carries the reason text for each place.
                        __builder.AddComponentParameter(21, "GesperrteEintraege", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyCollection<int>>((zielwahl.Gesperrt.Keys.ToList())));
                        __builder.AddComponentParameter(22, "GesperrtHinweise", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyDictionary<int, string>>((zielwahl.Gesperrt)));
                        __builder.AddComponentParameter(23, "Titel", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((Texte.GiltFuerHinweis)));
                        __builder.AddComponentParameter(24, "Pruefanker", (object)"nutzung.profil.giltfuer");
                        // The change callback is the one Zielwahl created from ZielWaehlen, so a
                        // pick runs the same lock checks as a jump.
                        __builder.AddComponentParameter(25, "AuswahlChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<int?>>((Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int?>(this, zielwahl.Gewaehlt))));
                        __builder.CloseComponent();
                        __builder.CloseElement();
                    }
                }
                __builder.AddMarkupContent(26, "<span class=\"epos-gbb-kopf-luecke\"></span>\r\n        ");
                __builder.OpenElement(27, "span");
                __builder.AddAttribute(28, "class", "epos-gbb-kopfzusatz epos-kond-nurbreit");
                __builder.AddContent(29, Texte.KopfZusatz);
                __builder.CloseElement();
                __builder.CloseElement();
                // Everything below needs a Stand: the step bar, the form and both cards.
                if (Stand != null)
                {
                    // ZielZone and Gezeigt are recomputed on every access (zone lookup, and
                    // possibly creation of an editing object). Reading them once ties the step
                    // bar, the form and the cards to the same object for this render.
                    var ziel = ZielZone;
                    var gezeigt = Gezeigt;
                    // Die Schrittleiste steht nur, solange der Kalender nicht aufgeklappt ist.
                    if (!M.Kalender)
                    {
                        // The step bar shows the four steps from Schritte. The active step comes
                        // from AktiverSchritt, and clicks go to SchrittGewaehlt.
                        __builder.OpenComponent<EPOS.UI.Bausteine.Schrittleiste>(30);
                        __builder.AddComponentParameter(31, "Schritte", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<EPOS.UI.Bausteine.SchrittleisteSchritt>>((Schritte(gezeigt))));
                        __builder.AddComponentParameter(32, "Aktiv", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>((AktiverSchritt(gezeigt))));
                        __builder.AddComponentParameter(33, "AktivChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<int>>((Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, this.SchrittGewaehlt))));
                        __builder.AddComponentParameter(34, "Bezeichnung", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((Texte.Schrittleiste)));
                        __builder.AddComponentParameter(35, "Klasse", (object)"epos-gbb-schritte");
                        __builder.AddComponentParameter(36, "WeiterText", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((Texte.WeiterAnlage)));
                        // «Weiter» leaves the conditioning area through the parent's
                        // WeiterZuAnlage callback.
                        __builder.AddComponentParameter(37, "Weiter", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>((Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, WeiterZuAnlage))));
                        __builder.CloseComponent();
                    }
                    // The form always edits Gezeigt: the chosen zone's editing object, or the
                    // building's B for both the building and «all zones».
                    __builder.OpenComponent<EPOS.UI.Dialoge.Bedarf.KonditionierungReiter>(38);
                    __builder.AddComponentParameter(39, "Bearbeitung", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Bedarf.KonditionierungBearbeitung>((gezeigt)));
                    __builder.AddComponentParameter(40, "Texte", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Bedarf.KonditionierungTexte>((this.KonditionierungTexte)));
                    __builder.AddComponentParameter(41, "HuelleTexte", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Bedarf.GebaeudeHuelleTexte>((HuelleTexte)));
                    __builder.AddComponentParameter(42, "ProfilTexte", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Bedarf.RaumnutzungTexte>((this.RaumnutzungTexte)));
                    __builder.AddComponentParameter(43, "Projekt", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>((this.Projekt)));
                    __builder.AddComponentParameter(44, "Lesemodus", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>((Lesemodus)));
                    // Altweg is true whenever the Stand is not on the VDI 6007 path.
                    __builder.AddComponentParameter(45, "Altweg", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>((!Stand.IstVdi6007)));
                    // At a zone, the lock comes from its heating and its own cooling switch; at
                    // the building, from the global cooling switch (see KuehlsperreFuer).
                    __builder.AddComponentParameter(46, "Kuehlsperre", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((KuehlsperreFuer(ziel, gezeigt))));
                    // Die Sollwert-Herleitung gilt nur am Gebäude; an einer Zone schweigt die Zeile.
                    __builder.AddComponentParameter(47, "Sollwertzeile", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((ziel == null ? Stand.Sollwertzeile : "")));
                    // A fresh Zielwahl instance goes to the form as well, next to the
                    // GiltFuerImKopf flag.
                    __builder.AddComponentParameter(48, "Zielwahl", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.NutzungZielwahl>((Zielwahl)));
                    __builder.AddComponentParameter(49, "Vorgabenzeile", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((Vorgabenzeile)));
                    // Only at a zone does the form get the extra preheat-time row; at the building
                    // and «all zones» it gets nothing.
                    __builder.AddComponentParameter(50, "VorgabenZusatz", (object)(ziel == null ? null : Vorheizzeit(ziel)));
                    __builder.AddComponentParameter(51, "LabelMaxTemperatur", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((LabelMaxTemperatur)));
                    __builder.AddComponentParameter(52, "GruppeFerienAnfang", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((GruppeFerienAnfang)));
                    __builder.AddComponentParameter(53, "GruppeFerienEnde", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((GruppeFerienEnde)));
                    __builder.AddComponentParameter(54, "Ferienzeitraeume", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<string>>((Ferienzeitraeume)));
                    __builder.AddComponentParameter(55, "LabelTag", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((LabelTag)));
                    __builder.AddComponentParameter(56, "LabelMonat", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((LabelMonat)));
                    __builder.AddComponentParameter(57, "JaText", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((JaText)));
                    __builder.AddComponentParameter(58, "NeinText", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((NeinText)));
                    __builder.AddComponentParameter(59, "EntprellungMs", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>((EntprellungMs)));
                    __builder.AddComponentParameter(60, "VorlagenVerwalten", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<EPOS.UI.Dialoge.Bedarf.KonditionierungGroesse>>((Microsoft.AspNetCore.Components.EventCallback.Factory.Create<EPOS.UI.Dialoge.Bedarf.KonditionierungGroesse>(this, VorlagenVerwalten))));
                    __builder.AddComponentParameter(61, "Vorn", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Bedarf.KonditionierungGroesse>((Vorn)));
                    __builder.AddComponentParameter(62, "AufgeklappteGroesse", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Bedarf.KonditionierungGroesse?>((AufgeklappteGroesse)));
                    __builder.AddComponentParameter(63, "UebertragenTexte", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Bedarf.KalenderUebertragenTexte>((UebertragenTexte)));
                    // Die Ansichten leben am Gebäude: der Merker des Arbeitsstands hält sie über Ortswechsel hinweg.
                    __builder.AddComponentParameter(64, "Ansicht", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.NutzungAnsichtsmerker>((M)));
                    // At a zone, the building's editing object is passed as the transfer partner;
                    // at the building itself there is none.
                    __builder.AddComponentParameter(65, "UebertragenBearbeitung", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Bedarf.KonditionierungBearbeitung>((ziel == null ? null : B)));
                    __builder.AddComponentParameter(66, "FerienKlappTitel", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((Texte.Ferien)));
                    __builder.AddComponentParameter(67, "FerienKlappSumme", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((Texte.FerienSumme)));
                    // FerienZusatz is null outside a project or without a Stand, so the holiday
                    // card then gets no extra field.
                    __builder.AddComponentParameter(68, "FerienZusatz", (object)FerienZusatz);
                    __builder.AddComponentParameter(69, "Bereichstexte", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudebereichTexte>((Texte)));
                    // A formatted zone name at a zone, otherwise the building text; «all zones»
                    // also shows the building name.
                    __builder.AddComponentParameter(70, "Ortname", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((Ortname)));
                    // The picker already sits in this component's header, so the form is told not
                    // to draw its own.
                    __builder.AddComponentParameter(71, "GiltFuerImKopf", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                    __builder.AddComponentParameter(72, "ProfileVerwalten", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>((Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, NutzungsprofileVerwalten))));
                    __builder.AddComponentParameter(73, "AnsichtGewechselt", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>((Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, (System.Action) (() => {} ))))));
                    // The inner callback is built only when MitKalender holds; otherwise a default
                    // EventCallback without a delegate is used.
                    __builder.AddComponentParameter(74, "KalenderAnsehen", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>((Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, MitKalender(gezeigt) ? Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => KalenderZeigen(gezeigt)) : default(EventCallback)))));
                    // Changes from the form first recompute the finding in BeiAenderung, then
                    // reach the parent.
                    __builder.AddComponentParameter(75, "Geaendert", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>((Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, BeiAenderung))));
                    // Every field error state from the form runs through BeiFehlerzustand, which
                    // keeps the per-target error set.
                    __builder.AddComponentParameter(76, "FehlerZustand", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<(string, bool)>>((Microsoft.AspNetCore.Components.EventCallback.Factory.Create<(string, bool)>(this, BeiFehlerzustand))));
                    // Der Schlüssel hängt den Formblatt-Baum je Ziel neu an.
                    __builder.SetKey(Zielschluessel);
                    // Because the key changes from «gebaeude» to «alle» or «zone7», switching the
                    // target discards the form's component instance and its internal state.
                    __builder.CloseComponent();
                    // Both entry cards show only while the calendar is closed, like the step bar.
                    if (!M.Kalender)
                    {
                        __builder.OpenElement(77, "section");
                        __builder.AddAttribute(78, "class", "epos-gebg-karte epos-kond-bkarte epos-kond-bkarte--hell epos-gbb-karte3");
                        __builder.AddAttribute(79, "data-karte", "kalender");
                        __builder.AddAttribute(80, "aria-label", Texte.Karte3Titel);
                        __builder.OpenElement(81, "div");
                        __builder.AddAttribute(82, "class", "epos-kond-bkarte-kopf");
                        __builder.OpenElement(83, "h3");
                        __builder.AddAttribute(84, "class", "epos-gebg-untertitel epos-kond-bkarte-titel");
                        __builder.AddContent(85, Texte.Karte3Titel);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(86, "\r\n                    ");
                        __builder.OpenElement(87, "span");
                        __builder.AddAttribute(88, "class", "epos-kond-bkarte-hinweis epos-kond-nurbreit");
                        __builder.AddContent(89, Texte.Karte3Leise);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(90, "\r\n                    <span class=\"epos-kond-bkarte-luecke\"></span>\r\n                    ");
                        __builder.OpenElement(91, "button");
                        __builder.AddAttribute(92, "type", "button");
                        __builder.AddAttribute(93, "class", "epos-knopf epos-knopf--primaer epos-kond-kalender-einstieg");
                        // The check anchor is formed by the shown editing object, so it differs
                        // between the building and each zone.
                        __builder.AddAttribute(94, "data-pruefanker", gezeigt.Anker(EINSTIEG_ANKER));
                        // The button stays clickable even when it is marked disabled;
                        // KalenderZeigen then posts the lock hint instead of opening the calendar.
                        __builder.AddAttribute(95, "aria-disabled", MitKalender(gezeigt) ? null : "true");
                        // The tooltip gives the lock reason only when there is no calendar;
                        // otherwise no title is set.
                        __builder.AddAttribute(96, "title", MitKalender(gezeigt) ? null : Texte.Karte3Gesperrt);
                        // Captures the gezeigt of this render, so a click opens the calendar of
                        // the object that was displayed.
                        __builder.AddAttribute(97, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => KalenderZeigen(gezeigt)));
                        __builder.AddContent(98, Texte.Karte3Knopf);
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(99, "\r\n                ");
                        __builder.OpenElement(100, "p");
                        __builder.AddAttribute(101, "class", "epos-leisezeile epos-gbb-karte-text");
                        __builder.AddContent(102, Texte.Karte3Text);
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(103, "\r\n            ");
                        __builder.OpenElement(104, "section");
                        __builder.AddAttribute(105, "class", "epos-gebg-karte epos-kond-bkarte epos-kond-bkarte--hell epos-gbb-karte4");
                        __builder.AddAttribute(106, "data-karte", "brauchwasser");
                        __builder.AddAttribute(107, "aria-label", Texte.Karte4Titel);
                        __builder.OpenElement(108, "div");
                        __builder.AddAttribute(109, "class", "epos-kond-bkarte-kopf");
                        __builder.OpenElement(110, "h3");
                        __builder.AddAttribute(111, "class", "epos-gebg-untertitel epos-kond-bkarte-titel");
                        __builder.AddContent(112, Texte.Karte4Titel);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(113, "\r\n                    ");
                        __builder.OpenElement(114, "span");
                        __builder.AddAttribute(115, "class", "epos-kond-bkarte-hinweis epos-kond-nurbreit");
                        __builder.AddContent(116, Texte.Karte4Leise);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(117, "\r\n                    <span class=\"epos-kond-bkarte-luecke\"></span>\r\n                    ");
                        __builder.OpenElement(118, "button");
                        __builder.AddAttribute(119, "type", "button");
                        __builder.AddAttribute(120, "class", "epos-knopf epos-knopf--primaer epos-gbb-brauchwasser");
                        __builder.AddAttribute(121, "data-pruefanker", "nutzung.brauchwasser");
                        // Opens the hot-water page through AnkerOeffnen, like a jump to
                        // «nutzung.brauchwasser».
                        __builder.AddAttribute(122, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BrauchwasserOeffnen));
                        __builder.AddContent(123, Texte.Karte4Knopf);
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(124, "\r\n                ");
                        __builder.OpenElement(125, "p");
                        __builder.AddAttribute(126, "class", "epos-leisezeile epos-gbb-karte-text");
                        __builder.AddAttribute(127, "data-kurzzeile", "brauchwasser");
                        // The hot-water card's text line is the short summary from
                        // BereichBrauchwasser.Kurzzeile for the same page data.
                        __builder.AddContent(128, BereichBrauchwasser.Kurzzeile(Brauchwasserseite));
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                }
                // Closes the root section opened for the workspace.
                __builder.CloseElement();
            }
        }

        /// <summary>
        /// «Weiter» der Schrittleiste führt zur Anlage.
        /// </summary>
        [Parameter] public EventCallback WeiterZuAnlage { get; set; }

        /// <summary>Ob die Bearbeitung den Kalender zeigen kann: nur mit Weg und nach VDI 6007.</summary>
        private bool MitKalender(KonditionierungBearbeitung b) => b.MitWeg && (Stand?.IstVdi6007 ?? false);

        /// <summary>Der aktive Schritt: der gemerkte, sonst «Abweichungen», sobald eine Vorlage gesetzt ist.</summary>
        private int AktiverSchritt(KonditionierungBearbeitung b)
        {
            // A stored step above zero wins. SchrittGewaehlt stores 1 or 2; 0 means nothing has
            // been picked yet.
            if (M.Schritt > 0)
            {
                return M.Schritt;
            }
            // Without a stored step: 2 once a template origin is set, otherwise 1.
            return b.Herkunftsstand is not null ? 2 : 1;
        }

        /// <summary>
        /// Die Schrittleiste der Seite: Vorlage, Abweichungen, Kalender und Brauchwasser.
        /// </summary>
        private IReadOnlyList<SchrittleisteSchritt> Schritte(KonditionierungBearbeitung b)
        {
            // All counts and texts in the subtitles are formatted with the current UI culture.
            CultureInfo c = CultureInfo.CurrentCulture;
            bool gesetzt = b.Herkunftsstand is not null;
            // Errors count only if they were recorded for the current target key. Errors held for
            // «zone3» while the building is shown count as 0.
            int fehler = _fehlerOrt == Zielschluessel ? _feldfehler.Count : 0;
            int vonHand = b.HerkunftVonHand;
            // The template step's subtitle names the applied template when one is set, otherwise
            // the «no template» text.
            string vorlage = gesetzt
                ? string.Format(c, Texte.SchrittVorlageGesetzt, b.HerkunftGesetzt)
                : Texte.SchrittVorlageOhne;
            // The first part appears only with a template: 0 hand changes gives the no-deviation
            // text, 1 the singular text, and 3 gives SchrittHand formatted with 3. The second part
            // is the error count; with no errors it is the «no errors» text, but only once a
            // template is set.
            var teile = new List<string>
            {
                !gesetzt ? "" : vonHand switch
                {
                    0 => Texte.SchrittKeineAbweichung,
                    1 => Texte.SchrittHandEins,
                    _ => string.Format(c, Texte.SchrittHand, vonHand),
                },
                fehler > 0 ? string.Format(c, Texte.SchrittFehler, fehler) : gesetzt ? Texte.SchrittOhneFehler : "",
            };
            // A temperature finding adds its message as a further part of the deviations subtitle.
            if (_befund is not null)
            {
                teile.Add(_befund.Meldung);
            }
            // Empty parts are dropped before joining with « · ». Without a template, errors or
            // finding, the subtitle is empty.
            string abweichungen = string.Join(" · ", teile.Where(s => s.Length > 0));
            // The calendar step counts as done as soon as any conditioning variable in
            // KonditionierungDaten.Alle is created on this editing object.
            bool angelegt = KonditionierungDaten.Alle.Any(g => b.Angelegt(g));
            // Step 2 is done only with a template, zero errors and no finding, and only it carries
            // an error count. Step 4 is always open.
            return new[]
            {
                new SchrittleisteSchritt(1, Texte.SchrittVorlage, Texte.SchrittVorlageKurz, vorlage,
                    gesetzt ? SchrittZustand.Erledigt : SchrittZustand.Offen, 0),
                new SchrittleisteSchritt(2, Texte.SchrittAbweichungen, Texte.SchrittAbweichungenKurz, abweichungen,
                    gesetzt && fehler == 0 && _befund is null ? SchrittZustand.Erledigt : SchrittZustand.Offen, fehler),
                new SchrittleisteSchritt(3, Texte.SchrittKalender, Texte.SchrittKalender, Texte.SchrittKalenderUnter,
                    angelegt ? SchrittZustand.Erledigt : SchrittZustand.Offen, 0),
                new SchrittleisteSchritt(4, Texte.SchrittBrauchwasser, Texte.SchrittBrauchwasserKurz, Texte.SchrittBrauchwasserUnter,
                    SchrittZustand.Offen, 0),
            };
        }

        /// <summary>Ein Schritt der Leiste wurde gewählt: 3 öffnet den Kalender, 4 das Brauchwasser,
        /// sonst springt die Ansicht auf die Karte des Schritts.</summary>
        private async Task SchrittGewaehlt(int nr)
        {
            // Read once, so the calendar and the anchor work on the object shown when the click
            // happened.
            var bearbeitung = Gezeigt;
            switch (nr)
            {
                // Step 3 opens the calendar (or posts its lock hint), and step 4 opens the
                // hot-water page. Steps 1 and 2 fall to the default branch.
                case 3:
                    await KalenderZeigen(bearbeitung);
                    return;
                case 4:
                    BrauchwasserOeffnen();
                    return;
                default:
                    // Any other number is stored as the active step. 1 points the pending anchor
                    // at the profile card; every other number points it at the defaults card.
                    M.Schritt = nr;
                    M.Anstehend = bearbeitung.Anker(nr == 1 ? "nutzung.karte.profil" : "nutzung.karte.vorgaben");
                    StateHasChanged();
                    return;
            }
        }

        /// <summary>Öffnet den Kalender der Bearbeitung — oder meldet, warum er gesperrt ist.</summary>
        private async Task KalenderZeigen(KonditionierungBearbeitung b)
        {
            // When the calendar is locked, the lock reason goes through the object's Melden hook,
            // if there is one, and Geaendert is raised so the parent learns of it.
            if (!MitKalender(b))
            {
                b.Melden?.Invoke(Texte.Karte3Gesperrt, WarnStufe.Hinweis);
                await Geaendert.InvokeAsync();
                return;
            }
            // Otherwise the calendar opens through AnkerOeffnen on the remembered size M.Groesse,
            // which also sets M.Kalender.
            AnkerOeffnen(b.Anker(KonditionierungBearbeitung.KalenderPruefanker(M.Groesse)));
        }

        [Parameter] public int IdProjekt { get; set; }
        [Parameter] public int IdGebaeude { get; set; }
        /// <summary>
        /// Null means no building. Most members then return early, and M falls back to _ohneStand.
        /// </summary>
        [Parameter] public GebaeudeArbeitsstand Stand { get; set; }
        [Parameter] public EventCallback Geaendert { get; set; }
        /// <summary>
        /// Receives the area marker after a render, only when it differs from the last one
        /// reported.
        /// </summary>
        [Parameter] public EventCallback<GebaeudebereichMarke> MarkeGeaendert { get; set; }
        /// <summary>
        /// When given, B uses this object instead of the one built in Eigene().
        /// </summary>
        [Parameter] public KonditionierungBearbeitung Bearbeitung { get; set; }
        /// <summary>
        /// Source of the way for the own editing object. Zone editing objects fall back to
        /// Bearbeitung?.Weg when this is null.
        /// </summary>
        [Parameter] public KonditionierungWeg Konditionierung { get; set; }
        [Parameter] public bool Projekt { get; set; }
        [Parameter] public bool Lesemodus { get; set; }
        /// <summary>
        /// Without a delegate, field error states go to Stand.FehlerMelden instead.
        /// </summary>
        [Parameter] public EventCallback<(string, bool)> FehlerZustand { get; set; }
        [Parameter] public EventCallback<KonditionierungGroesse> VorlagenVerwalten { get; set; }
        /// <summary>
        /// A change compared with the merker's last seen value opens the calendar on this size
        /// (GeruesthinweiseAnwenden).
        /// </summary>
        [Parameter] public KonditionierungGroesse Vorn { get; set; }
        /// <summary>
        /// A new value, or a repeated one after a new setpoint-profile call, opens the calendar on
        /// that size.
        /// </summary>
        [Parameter] public KonditionierungGroesse? AufgeklappteGroesse { get; set; }
        [Parameter] public AufheizzeitManuellDaten Aufheizzeit { get; set; }
        [Parameter] public EventCallback NutzungsprofileVerwalten { get; set; }
        /// <summary>
        /// Any non-null text locks every zone and «all zones», with this text as the reason, ahead
        /// of the unheated check.
        /// </summary>
        [Parameter] public string ZonenSperre { get; set; }
        /// <summary>
        /// Receives the field-error messages after a render, only when the sequence has changed.
        /// </summary>
        [Parameter] public EventCallback<IReadOnlyList<GebaeudeMeldung>> MeldungenGeaendert { get; set; }
        /// <summary>
        /// Each jump is run once, keyed by its Nummer.
        /// </summary>
        [Parameter] public GebaeudeSprung Sprung { get; set; }

        /// <summary>Die Bildfelder, die gerade einen Fehler melden.</summary>
        private readonly HashSet<string> _feldfehler = new(StringComparer.Ordinal);

        /// <summary>Die Marke nach innen.</summary>
        private GebaeudebereichMarke _marke = GebaeudebereichMarke.Keine;

        /// <summary>Der Merker ohne Arbeitsstand — damit die Maske ohne Gebäude still bleibt.</summary>
        private readonly NutzungAnsichtsmerker _ohneStand = new();

        /// <summary>Die Bearbeitungen je Zone.</summary>
        private readonly Dictionary<ZoneDaten, KonditionierungBearbeitung> _zonen = new(ReferenceEqualityComparer.Instance);

        /// <summary>Die Texte der Zonen-Felder.</summary>
        private readonly ZonenDialogTexte _zonenTexte = new();

        /// <summary>Die Texte des Formblatts «Aufheizzeit manuell».</summary>
        private readonly AufheizzeitManuellTexte _aufheizTexte = new();

        /// <summary>
        /// With a Stand, the merker comes from NutzungAnsichtsmerker.Zu for that Stand; without
        /// one, the private _ohneStand takes reads and writes, so no work state is touched.
        /// </summary>
        private NutzungAnsichtsmerker M => Stand is null ? _ohneStand : NutzungAnsichtsmerker.Zu(Stand);

        /// <summary>Der Merker der Ansicht.</summary>
        public NutzungAnsichtsmerker Ansichtsmerker => M;

        // Das Ziel lebt im Merker des Arbeitsstands: Zonen-Kennung oder «Alle Zonen».
        private int? _zielId { get => M.ZoneId; set => M.ZoneId = value; }

        /// <summary>
        /// Only meaningful together with an empty _zielId; ZielAlle checks both, plus zone count,
        /// lock and heating.
        /// </summary>
        private bool _alle { get => M.Alle; set => M.Alle = value; }

        /// <summary>
        /// Öffnet den Anker: wählt bei Bedarf das Ziel, klappt den Kalender auf oder zu und merkt den
        /// anstehenden Anker. <c>true</c>, wenn dieses Formblatt zuständig ist.
        /// </summary>
        public bool AnkerOeffnen(string anker)
        {
            // False tells the caller that this component did not take the anchor: there is no
            // Stand, or the anchor is empty.
            if (Stand is null || string.IsNullOrEmpty(anker))
            {
                return false;
            }
            // Die Brauchwasser-Seite gehört dem Gebäude und kommt immer hierher.
            M.Brauchwasser = anker == "nutzung.brauchwasser";
            if (M.Brauchwasser)
            {
                StateHasChanged();
                return true;
            }
            // «nutzung.zoneN» wählt die Zone N; ein Anker ohne Zone wirft die Zielwahl auf das Gebäude zurück.
            if (anker.StartsWith("nutzung.zone", StringComparison.Ordinal))
            {
                // After the prefix, an optional '-' and then digits are taken.
                // «nutzung.zone12.kalender.x» gives 12; «nutzung.zone-3» gives -3. With no digits,
                // TryParse sees an empty span and the call returns false.
                int ziffern = "nutzung.zone".Length;
                if (ziffern < anker.Length && anker[ziffern] == '-') ziffern++;
                while (ziffern < anker.Length && char.IsDigit(anker[ziffern])) ziffern++;
                // An unknown or locked zone also returns false. The calendar flag and the pending
                // anchor then stay as they were, though the hot-water flag has already been
                // cleared.
                if (!int.TryParse(anker.AsSpan("nutzung.zone".Length, ziffern - "nutzung.zone".Length), NumberStyles.Integer, CultureInfo.InvariantCulture, out int nummer) || !ZoneWaehlen(nummer))
                {
                    return false;
                }
            }
            else if (ZielZone is not null)
            {
                // An anchor without a zone while a zone is shown resets the target to the building
                // (place 1).
                ZielWaehlen(1);
            }
            // The part of the anchor reduced by OhneZone decides between calendar and form.
            string bereich = KonditionierungReiter.OhneZone(anker);
            if (bereich.StartsWith("nutzung.kalender.", StringComparison.Ordinal))
            {
                // KalenderOben is set only when the calendar was closed. An already open calendar
                // keeps its flag.
                if (!M.Kalender)
                {
                    M.KalenderOben = true; // von selbst aufgeklappt
                }
                M.Kalender = true;
                // When the anchor names a size, it becomes the shown size; otherwise M.Groesse
                // stays.
                if (KonditionierungReiter.GroesseAusAnker(bereich) is { } zeigt)
                {
                    M.Groesse = zeigt;
                }
            }
            else
            {
                // Every anchor outside the calendar closes it.
                M.Kalender = false;
            }
            // The anchor is kept as pending in M, which the form receives as its Ansicht.
            M.Anstehend = anker;
            StateHasChanged();
            return true;
        }

        /// <summary>Übernimmt die Hinweise des Gerüsts: eine neu aufgeklappte Größe oder ein neues «Vorn»
        /// klappt den Kalender auf dieser Größe auf.</summary>
        private void GeruesthinweiseAnwenden()
        {
            // Without a Stand there is no merker of the work state to update.
            if (Stand is null)
            {
                return;
            }
            var merker = M;
            // The setpoint-profile call counter lets the same AufgeklappteGroesse open the
            // calendar again. If it stays Heizen and the counter goes from 4 to 5, the branch runs
            // and the calendar reopens on Heizen.
            int aufrufe = B.Sollwertprofilaufrufe;
            bool neuerAufruf = aufrufe != merker.GesehenSollwertaufrufe;
            merker.GesehenSollwertaufrufe = aufrufe;
            // Runs on a changed size, or on a new call while a size is set. If the size changes to
            // null, only the seen value is updated and the calendar is left as it is.
            if (AufgeklappteGroesse != merker.GesehenAufgeklappt || (neuerAufruf && AufgeklappteGroesse.HasValue))
            {
                merker.GesehenAufgeklappt = AufgeklappteGroesse;
                if (AufgeklappteGroesse is { } groesse)
                {
                    // The |= sets KalenderOben only when the calendar was closed, and never clears
                    // an existing flag.
                    merker.KalenderOben |= !merker.Kalender;
                    merker.Kalender = true;
                    merker.Groesse = groesse;
                }
            }
            // Runs after the size block. When both change in one pass, Vorn wins for M.Groesse.
            if (Vorn != merker.GesehenVorn)
            {
                merker.GesehenVorn = Vorn;
                merker.KalenderOben |= !merker.Kalender;
                merker.Kalender = true;
                merker.Groesse = Vorn;
            }
        }

        /// <summary>Die gewählte Zone des Arbeitsstands — nur, wenn sie nicht gesperrt ist.</summary>
        public ZoneDaten ZielZone => _zielId is { } id && Stand?.ZoneMitId(id) is { } z && Zielgrund(z) is null ? z : null;

        /// <summary>«Alle Zonen» gilt erst ab zwei Zonen, ohne Sperre und mit mindestens einer beheizten Zone.</summary>
        public bool ZielAlle => _alle && _zielId is null && Stand is { Zonen.Count: >= 2 } && ZonenSperre is null
            && BeheizteZonen.Any();

        /// <summary>Die gezeigte Bearbeitung: die der Zone am Ziel, sonst die des Gebäudes.</summary>
        private KonditionierungBearbeitung Gezeigt => ZielZone is { } z ? ZonenBearbeitung(z) : B;

        /// <summary>Der Karten-Schlüssel je Ziel.</summary>
        private string Zielschluessel => ZielZone is { } z
            ? "zone" + z.Id.ToString()
            : ZielAlle ? "alle" : "gebaeude";

        /// <summary>
        /// Formats ZielZone's label with Texte.ZielZone; at the building and «all zones», the
        /// building text is used.
        /// </summary>
        private string Ortname => ZielZone is { } z
            ? string.Format(CultureInfo.CurrentCulture, Texte.ZielZone, z.Bezeichner)
            : Texte.OrtGebaeude;

        /// <summary>Der Sperrgrund einer Zone: die Sperre der Maske vor «unbeheizt».</summary>
        private string Zielgrund(ZoneDaten z) => ZonenSperre ?? (z.IstBeheizt ? null : Texte.GrundUnbeheizt);

        /// <summary>Die beheizten Zonen des Gebäudes.</summary>
        private IEnumerable<ZoneDaten> BeheizteZonen => Stand?.Zonen.Where(z => z.IstBeheizt) ?? Enumerable.Empty<ZoneDaten>();

        /// <summary>
        /// Die Bearbeitung einer Zone: angelegt je Zone; Zonen, die nicht mehr im Arbeitsstand
        /// stehen, fallen heraus.
        /// </summary>
        public KonditionierungBearbeitung ZonenBearbeitung(ZoneDaten zone)
        {
            // The cache compares zones by reference, so a zone object replaced by an equal copy
            // gets a new editing object.
            if (_zonen.TryGetValue(zone, out var bearbeitung))
            {
                return bearbeitung;
            }
            // Pruning runs only on a cache miss and removes zones that Stand.Zonen no longer
            // contains. Without a Stand, the test is null != true, so every entry is removed.
            foreach (ZoneDaten alt in _zonen.Keys.Where(k => Stand?.Zonen.Contains(k) != true).ToList())
            {
                _zonen.Remove(alt);
            }
            // The suppliers are lambdas, so later parameter values are read at call time. The way
            // comes from Konditionierung, and otherwise from the outer Bearbeitung.
            bearbeitung = new KonditionierungBearbeitung(Stand, zone,
                () => Konditionierung ?? Bearbeitung?.Weg,
                () => KonditionierungTexte,
                () => KonditionierungFragen)
            {
                Melden = (t, s) => B.Melden?.Invoke(t, s),
                Bestandserbe = (g, z) => Bestandserbe(zone, g, z),
            };
            // Stored after pruning, so the new zone is never removed by that pass.
            _zonen[zone] = bearbeitung;
            return bearbeitung;
        }

        /// <summary>
        /// Der Bestandswert eines Zonenfeldes aus den Vorgaben der Zone
        /// (<see cref="WindowsFormsApplication1.Zonenvorgaben"/>).
        /// </summary>
        private double? Bestandserbe(ZoneDaten zone, KonditionierungGroesse g, KonditionierungZeile z)
        {
            // Without a Stand there are no defaults to derive from.
            if (Stand is null) return null;
            // Math.Max keeps the zone count passed to Bilden at least 1; with no zones, 1 is
            // passed.
            var v = WindowsFormsApplication1.Zonenvorgaben.Bilden(zone.Eingaben(), Stand.Vorgaben, Math.Max(1, Stand.Zonen.Count));
            // Maps each pair of variable and row to one derived default. Any other pair, such as
            // (Kuehlen, Wochenende), yields null.
            return (g, z) switch
            {
                (KonditionierungGroesse.Heizen, KonditionierungZeile.Tag) => v.SollTag.Wert,
                (KonditionierungGroesse.Heizen, KonditionierungZeile.Nacht) => v.SollNacht.Wert,
                (KonditionierungGroesse.Heizen, KonditionierungZeile.Wochenende) => v.SollWochenende.Wert,
                (KonditionierungGroesse.Heizen, KonditionierungZeile.Ferien) => v.SollFerien.Wert,
                (KonditionierungGroesse.Kuehlen, KonditionierungZeile.Tag) => v.KuehlSollwert.Wert,
                (KonditionierungGroesse.Kuehlen, KonditionierungZeile.Nacht) => v.KuehlSollwertNacht.Wert,
                (KonditionierungGroesse.Lueftung, KonditionierungZeile.Nennwert) => v.LuftwechselInfiltration.Wert,
                (KonditionierungGroesse.Lueftung, KonditionierungZeile.Tag) => v.LuftwechselNutzer.Wert,
                (KonditionierungGroesse.Geraete, KonditionierungZeile.Nennwert) => v.InterneWaermegewinne.Wert,
                _ => null,
            };
        }

        /// <summary>
        /// Die Zielwahl als Auswahlfeld: Gebäude = 1, Alle Zonen = 2, Zonen ab 3. Gesperrte Einträge
        /// tragen ihren Sperrgrund.
        /// </summary>
        private NutzungZielwahl Zielwahl
        {
            get
            {
                // No Stand, or a building without zones, gives null, and the header then shows no
                // picker.
                if (Stand is null || Stand.Zonen.Count == 0)
                {
                    return null;
                }
                System.Globalization.CultureInfo c = CultureInfo.CurrentCulture;
                // The building is always place 1 and is never locked.
                var eintraege = new List<(int Anzahl, string Bezeichnung)> { (1, Texte.OrtGebaeude) };
                var gesperrt = new Dictionary<int, string>();
                // Alle Zonen erst ab zwei Zonen — siehe ZielAlle.
                if (Stand.Zonen.Count >= 2)
                {
                    // The «all zones» label is formatted with the zone count, for example 3 for
                    // three zones.
                    eintraege.Add((2, string.Format(c, Texte.ZielAlle, Stand.Zonen.Count)));
                    // The whole-mask lock wins; otherwise «all zones» is locked only when no zone
                    // is heated.
                    var grund = ZonenSperre ?? (BeheizteZonen.Any() ? null : Texte.GrundUnbeheizt);
                    if (grund is not null)
                    {
                        gesperrt[2] = grund;
                    }
                }
                for (int i = 0; i < Stand.Zonen.Count; i++)
                {
                    var z = Stand.Zonen[i];
                    // Each zone takes place 3 + i. Unheated zones get the ZielUnbeheizt label, and
                    // Zielgrund adds their lock reason.
                    eintraege.Add((3 + i, string.Format(c, z.IstBeheizt ? Texte.ZielZone : Texte.ZielUnbeheizt, z.Bezeichner)));
                    if (Zielgrund(z) is { } g)
                    {
                        gesperrt[3 + i] = g;
                    }
                }
                // ZielZone is null for a remembered but locked zone, so the selection falls back
                // to 2 under ZielAlle, otherwise to 1. A zone at index 1 shows place 4.
                var gewaehlt = ZielZone is { } geb ? 3 + Stand.Zonen.IndexOf(geb) : (ZielAlle ? 2 : 1);
                // Each instance carries its own callback, built from ZielWaehlen.
                return new NutzungZielwahl(eintraege, gewaehlt, gesperrt, EventCallback.Factory.Create<int?>(this, ZielWaehlen));
            }
        }

        /// <summary>Das Ziel wechselt — zum Gebäude, zu «Alle Zonen» oder zu einer nicht gesperrten Zone.</summary>
        public Task ZielWaehlen(int? platz)
        {
            // Without a Stand, the target is left untouched.
            if (Stand is null)
            {
                return Task.CompletedTask;
            }
            // A null selection counts as the building.
            int p = platz ?? 1;
            // Only places within the zone list pick a zone. With 3 zones, place 7 falls through to
            // the building, as do 0 and negative places.
            if (p >= 3 && p - 3 < Stand.Zonen.Count)
            {
                var z = Stand.Zonen[p - 3];
                if (Zielgrund(z) is { } grund)
                {
                    // A locked zone only gets its reason posted. The target stays, and
                    // SammelSetzen is skipped.
                    B.Melden?.Invoke(grund, WarnStufe.Hinweis);
                    return Task.CompletedTask;
                }
                else
                {
                    _zielId = z.Id;
                    _alle = false;
                }
            }
            else
            {
                _zielId = null;
                // _alle is true only for place 2; ZielAlle still requires two zones, no lock and a
                // heated zone.
                _alle = p == 2;
            }
            // Brings B.Sammel in line with the new target right away, rather than waiting for the
            // next OnParametersSet.
            SammelSetzen();
            return Task.CompletedTask;
        }

        /// <summary>Wählt die Zone mit der Kennung. Unbekannte Kennungen und gesperrte Zonen
        /// halten den Stand.</summary>
        public bool ZoneWaehlen(int id)
        {
            // -1 without a Stand or for an unknown id.
            int i = Stand?.Zonen.FindIndex(z => z.Id == id) ?? -1;
            // Unknown and locked zones return false without changing the target.
            if (i < 0 || Zielgrund(Stand.Zonen[i]) is not null)
            {
                return false;
            }
            // The id is turned into its place, so the same path as a picker click is taken.
            ZielWaehlen(3 + i);
            return true;
        }

        /// <summary>Setzt den Sammelauftrag, solange «Alle Zonen» gewählt ist; sonst wird er gelöscht.</summary>
        private void SammelSetzen()
        {
            // Without a Stand, B would build against a missing work state, so nothing is done.
            if (Stand is null)
            {
                return;
            }
            if (!ZielAlle)
            {
                // Any target other than «all zones» clears the collective order on the building
                // editing object.
                B.Sammel = null;
                return;
            }
            // Each heated zone becomes a target with its editing object, created on demand. A new
            // order object is set on every call, including each OnParametersSet.
            var ziele = BeheizteZonen.Select(z => new KonditionierungBearbeitung.Sammelziel(z.Bezeichner, ZonenBearbeitung(z))).ToList();
            B.Sammel = new KonditionierungBearbeitung.Sammelauftrag(
                ziele,
                Texte.SammelFrage, Texte.SammelZiel, Texte.SammelUebernommen, Texte.SammelHerkunft);
        }

        /// <summary>Die Erläuterung am Formblatt: an einer Zone der Matrix-Hinweis, bei «Alle Zonen» die
        /// Liste der beheizten Zonen, am Gebäude keine.</summary>
        private string Vorgabenzeile => ZielZone is not null
            ? KonditionierungTexte.HinweisZoneMatrix
            : ZielAlle
                ? string.Format(CultureInfo.CurrentCulture, Texte.VorgabenAlle, string.Join(", ", BeheizteZonen.Select(z => z.Bezeichner)))
                : null;

        /// <summary>
        /// Die Kühlsperre am Ziel: an einer Zone gesperrt, wenn sie unbeheizt ist oder dort nicht
        /// gekühlt wird; am Gebäude der Gesamtschalter.
        /// </summary>
        private string KuehlsperreFuer(ZoneDaten zone, KonditionierungBearbeitung b)
        {
            // A zone is locked for cooling when it is unheated or when cooling is not active
            // there; otherwise there is no reason.
            if (zone is not null)
            {
                return !zone.IstBeheizt || !b.KuehlungAktivHier
                    ? KonditionierungTexte.GrundKuehlenGesperrt
                    : null;
            }
            // At the building, and for «all zones», the global switch in Kuehlsperre decides.
            return Kuehlsperre;
        }

        /// <summary>Die Vorheizzeit-Zeile einer Zone (Stunden, 1 bis 47).</summary>
        private RenderFragment Vorheizzeit(ZoneDaten zone) => __builder2 =>
        {
            // The data-zone attribute carries the zone id of the row.
            __builder2.OpenElement(129, "div");
            __builder2.AddAttribute(130, "class", "epos-kond-zonenfelder");
            __builder2.AddAttribute(131, "data-zone", zone.Id);
            __builder2.OpenComponent<EPOS.UI.Bausteine.Formularraster>(132);
            __builder2.AddAttribute(133, "KindInhalt", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<EPOS.UI.Standards.Ganzzahlfeld>(134);
                __builder3.AddComponentParameter(135, "Bezeichnung", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelVorheizzeit));
                // The range 1 to 47 hours is handed to Ganzzahlfeld, which applies it.
                __builder3.AddComponentParameter(136, "Min", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(1));
                __builder3.AddComponentParameter(137, "Max", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(47));
                __builder3.AddComponentParameter(138, "Platzhalter", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.PlatzhalterVorheizzeit));
                __builder3.AddComponentParameter(139, "Aktiv", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(!Lesemodus));
                // The same anchor that AnkerFuerFeld returns for this zone's preheat label, so an
                // error from this field leads back to it.
                __builder3.AddComponentParameter(140, "Pruefanker", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(KonditionierungBearbeitung.VorheizzeitPruefanker(zone.Id)));
                // The field name is «<zone> · <label>». For a zone named «EG» it begins «EG · »,
                // which is the prefix Feldmeldungen and AnkerFuerFeld test.
                __builder3.AddComponentParameter(141, "Feldname", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(zone.Bezeichner + " · " + Texte.LabelVorheizzeit));
                __builder3.AddComponentParameter(142, "FehlerZustand", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<(string, bool)>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<(string, bool)>(this, BeiFehlerzustand)));
                __builder3.AddComponentParameter(143, "Wert", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(zone.VorheizzeitH));
                // Each zone row writes only into its own zone.
                __builder3.AddComponentParameter(144, "WertChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<int?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int?>(this, w => VorheizzeitSetzen(zone, w))));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(145, "\r\n        ");
            __builder2.OpenComponent<EPOS.UI.Bausteine.Herleitungszeile>(146);
            __builder2.AddComponentParameter(147, "Text", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.ZeileVorheizzeit));
            __builder2.CloseComponent();
            __builder2.CloseElement();
        };

        /// <summary>Die Vorheizzeit einer Zone setzen und die Änderung melden.</summary>
        private async Task VorheizzeitSetzen(ZoneDaten zone, int? wert)
        {
            // Written straight into the zone data; BeiAenderung then recomputes the finding and
            // notifies the parent.
            zone.VorheizzeitH = wert;
            await BeiAenderung();
        }

        /// <summary>Die eigene Bearbeitung — neu gebildet, sobald sich der Arbeitsstand ändert.</summary>
        private KonditionierungBearbeitung Eigene()
        {
            // Rebuilt only when there is none yet or the Stand reference has changed; the same
            // Stand instance keeps its editing object.
            if (_eigene is null || !ReferenceEquals(_eigeneUeber, Stand))
            {
                _eigeneUeber = Stand;
                // The way, texts and questions are read through lambdas at call time.
                _eigene = new KonditionierungBearbeitung(Stand, () => Konditionierung, () => KonditionierungTexte,
                    () => KonditionierungFragen);
                // Maske und Arbeitsstand unterscheiden die Felder nach demselben Katalog.
                Stand.IstKonditionierungsfeld ??= feld => _eigene.IstMatrixfeld(feld);
                // Die Erklärung am Speichersatz sagt, was falsch ist — im Format der Maske.
                Stand.Feldmeldung ??= feld => _eigene.Feldmeldung(feld);
            }
            // Callers reach this through B, which prefers the outer Bearbeitung.
            return _eigene;
        }

        /// <summary>Das Feld «Aufheizzeit manuell» unter der Ferien-Karte — nur im Projekt.</summary>
        private RenderFragment FerienZusatz
        {
            get
            {
                // Only in a project and with a Stand; otherwise null, and the holiday card gets no
                // extra.
                if (Projekt && Stand != null)
                {
                    return __builder2 =>
                    {
                        __builder2.OpenElement(148, "div");
                        __builder2.AddAttribute(149, "class", "epos-kond-aufheizanker");
                        __builder2.AddAttribute(150, "data-pruefanker", "nutzung.aufheizzeit");
                        __builder2.OpenComponent<AufheizzeitManuellFeld>(151);
                        // The value is read from and written to Stand.Stand.AufheizzeitManuellH.
                        __builder2.AddComponentParameter(152, "Wert", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(Stand.Stand.AufheizzeitManuellH));
                        __builder2.AddComponentParameter(153, "WertChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<int?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int?>(this, AufheizzeitSetzen)));
                        // The Aufheizzeit parameter is passed as the suggestion.
                        __builder2.AddComponentParameter(154, "Vorschlag", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<AufheizzeitManuellDaten>(Aufheizzeit));
                        // The field gets the names of all zones, heated or not.
                        __builder2.AddComponentParameter(155, "Zonen", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<string>>(Stand.Zonen.Select(z => z.Bezeichner).ToList()));
                        // Read mode locks the field.
                        __builder2.AddComponentParameter(156, "Gesperrt", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Lesemodus));
                        __builder2.AddComponentParameter(157, "FehlerZustand", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<(string, bool)>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<(string, bool)>(this, BeiFehlerzustand)));
                        __builder2.CloseComponent();
                        __builder2.CloseElement();
                    };
                }
                return null;
            }
        }

        /// <summary>Die eigene Bearbeitung, sonst die von außen gegebene.</summary>
        private KonditionierungBearbeitung B => Bearbeitung ?? Eigene();

        /// <summary>Die Marke des Bereichs.</summary>
        public GebaeudebereichMarke Marke => _marke;

        /// <summary>Die Bearbeitung des Gebäudes.</summary>
        public KonditionierungBearbeitung Konditionierungsbearbeitung => B;

        /// <summary>Der Sperrgrund fürs Kühlen, wenn die Kühlung am Gebäude aus ist.</summary>
        private string Kuehlsperre => Stand is null || Stand.Stand.KuehlungAktiv
            ? null
            : KonditionierungTexte.GrundKuehlenGesperrt;

        /// <summary>Die gerade gezeigte Bearbeitung.</summary>
        public KonditionierungBearbeitung GezeigteBearbeitung => Gezeigt;

        /// <summary>Öffnet die Brauchwasser-Seite.</summary>
        public void BrauchwasserOeffnen() => AnkerOeffnen("nutzung.brauchwasser");

        /// <summary>Die Gaben der Brauchwasser-Seite.</summary>
        [Parameter] public BrauchwasserSeitengaben Brauchwasserseite { get; set; }

        /// <summary>Die zuletzt gemeldeten Feldmeldungen.</summary>
        public IReadOnlyList<GebaeudeMeldung> Meldungen => _meldungenGemeldet ?? Array.Empty<GebaeudeMeldung>();

        /// <summary>
        /// Any step leaves the hot-water page.
        /// </summary>
        private void BrauchwasserSchritt(int schritt)
        {
            M.Brauchwasser = false;
            // Schritt 3 = Kalender; die übrigen Schritte kehren in den Arbeitsplatz zurück.
            M.Kalender = schritt == 3;
            StateHasChanged();
        }

        /// <inheritdoc />
        protected override void OnParametersSet()
        {
            // The order matters: hints may open the calendar, then a jump may change target and
            // calendar, SammelSetzen follows the final target, and Pruefen comes last.
            GeruesthinweiseAnwenden();
            SprungAnwenden();
            SammelSetzen();
            Pruefen();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs after every render: the marker first, then the messages, each reported only on
            // change.
            await MarkeMelden();
            await MeldungenMelden();
        }

        /// <summary>Führt einen neuen Sprung aus — jeder Sprung nur einmal.</summary>
        private void SprungAnwenden()
        {
            // _sprungNummer starts empty, so the first jump always runs; the same Nummer is never
            // run twice.
            if (Sprung is null || Sprung.Nummer == _sprungNummer)
            {
                return;
            }
            _sprungNummer = Sprung.Nummer;
            // The return value is ignored; an anchor that does not belong here changes nothing.
            AnkerOeffnen(Sprung.Anker);
        }

        /// <summary>Meldet die Feldmeldungen nach außen — nur bei einer Änderung.</summary>
        private async Task MeldungenMelden()
        {
            // Built from the current error set and target on every render.
            var meldungen = Feldmeldungen();
            // SequenceEqual uses the equality of GebaeudeMeldung. The first pass always stores and
            // reports, even an empty list.
            if (_meldungenGemeldet is not null && _meldungenGemeldet.SequenceEqual(meldungen))
            {
                return;
            }
            _meldungenGemeldet = meldungen;
            // The list is stored even without a delegate, so Meldungen stays current.
            if (MeldungenGeaendert.HasDelegate)
            {
                await MeldungenGeaendert.InvokeAsync(meldungen);
            }
        }

        /// <summary>Die Meldungen der Feldfehler am aktuellen Ziel.</summary>
        private IReadOnlyList<GebaeudeMeldung> Feldmeldungen()
        {
            // Empty when there is no Stand, no errors, or when the errors belong to another
            // target.
            if (Stand is null || _feldfehler.Count == 0 || _fehlerOrt != Zielschluessel)
            {
                return Array.Empty<GebaeudeMeldung>();
            }
            var zone = ZielZone;
            var bearbeitung = Gezeigt;
            var meldungen = new List<GebaeudeMeldung>();
            // Ordinal sortiert — die Meldungsfolge hängt nicht von der Kultur ab.
            foreach (var feld in _feldfehler.OrderBy(f => f, StringComparer.Ordinal))
            {
                string okFormel = AnkerFuerFeld(bearbeitung, zone, feld);
                // At the building, the field name is used as it is. At zone «EG», «Tag» becomes
                // «EG · Tag», while «EG · Tag» stays unchanged.
                string wohin = zone is null || feld.StartsWith(zone.Bezeichner + " · ", StringComparison.Ordinal)
                    ? feld
                    : zone.Bezeichner + " · " + feld;
                // The source is the template only when an anchor was found and the editing object
                // says the field comes from the template.
                bool kalenderfrei = okFormel.Length > 0 && bearbeitung.AusVorlage(okFormel);
                // The key uses the anchor, or the field name when the anchor is empty; the parent
                // can use it to tell messages apart.
                meldungen.Add(new GebaeudeMeldung("nutzung:feld:" + (okFormel.Length > 0 ? okFormel : feld),
                    "nutzung", Markenart.Fehler,
                    bearbeitung.Feldmeldung(feld) ?? string.Format(CultureInfo.CurrentCulture, Texte.FehlerUngueltig, feld),
                    wohin, kalenderfrei ? Meldungsquelle.Vorlage : Meldungsquelle.Bildfeld, Texte.FehlerErwartet, okFormel,
                    false));
            }
            return meldungen;
        }

        /// <summary>
        /// Der Anker zum Bildfeld der Maske; unbekannte Felder ergeben einen leeren Anker.
        /// </summary>
        private string AnkerFuerFeld(KonditionierungBearbeitung b, ZoneDaten zone, string feld)
        {
            // The editing object's own mapping comes first, and only its first item is used as the
            // anchor.
            if (b.AnkerZumFeld(feld) is { } grund && grund.Item1 is { } gwo)
            {
                return gwo;
            }
            if (zone is not null && feld.StartsWith(zone.Bezeichner + " · ", StringComparison.Ordinal))
            {
                // Skips the zone name plus « · » (3 characters). «EG · X» with the name «EG»
                // leaves «X» from index 5.
                string rest = feld[(zone.Bezeichner.Length + 3)..], wegweiser = b.Ankeranfang + ".regelung.";
                // Preheat time leads to the zone anchor; the other labels lead under the object's
                // anchor start plus «.regelung.».
                if (rest == Texte.LabelVorheizzeit) return KonditionierungBearbeitung.VorheizzeitPruefanker(zone.Id);
                if (rest == _zonenTexte.LabelMaxTemperatur) return wegweiser + "maxtemperatur";
                if (rest == _zonenTexte.LabelWaermerueckgewinnung) return wegweiser + "waermerueckgewinnung";
                if (rest == _zonenTexte.LabelStrahlungsanteil) return wegweiser + "strahlungsanteil";
            }
            // Building fields are compared in the form produced by GebaeudeArbeitsstand.Feld from
            // the labels.
            if (feld == GebaeudeArbeitsstand.Feld(LabelMaxTemperatur)) return "nutzung.regelung.maxtemperatur";
            if (feld == GebaeudeArbeitsstand.Feld(HuelleTexte.LabelWaermerueckgewinnung)) return "nutzung.regelung.waermerueckgewinnung";
            if (feld == GebaeudeArbeitsstand.Feld(HuelleTexte.LabelKonvektivEigen)) return "nutzung.regelung.konvektiveigen";
            // The manual heat-up field is matched by its bare label.
            if (feld == _aufheizTexte.Label) return "nutzung.aufheizzeit";
            // Unknown fields give an empty anchor, so Feldmeldungen keys by field name and marks
            // the source as a screen field.
            return "";
        }

        /// <summary>
        /// Checks the Stand and keeps only a finding with Temperaturen set; anything else, and no
        /// Stand, gives the empty marker.
        /// </summary>
        private void Pruefen()
        {
            var befund = Stand?.Pruefen(false, Prueftexte, HuelleTexte);
            _befund = befund is { Temperaturen: true } ? befund : null;
            _marke = _befund is null
                ? GebaeudebereichMarke.Keine
                : new GebaeudebereichMarke(Markenart.Hinweis, Texte.MarkeHinweis);
        }

        /// <summary>Meldet die Marke — nur bei einer Änderung.</summary>
        private async Task MarkeMelden()
        {
            // The marker is reported only when it differs from the last one.
            if (_gemeldet == _marke)
            {
                return;
            }
            _gemeldet = _marke;
            if (MarkeGeaendert.HasDelegate)
            {
                await MarkeGeaendert.InvokeAsync(_marke);
            }
        }

        /// <summary>Eine Änderung: Befund neu, dann melden.</summary>
        private async Task BeiAenderung()
        {
            // The finding is recomputed before the parent hears of the change, so its next render
            // sees the new marker.
            Pruefen();
            if (Geaendert.HasDelegate)
            {
                await Geaendert.InvokeAsync();
            }
        }

        private async Task BeiFehlerzustand((string Bildfeld, bool Fehler) e)
        {
            // Feldfehler eines anderen Ziels verfallen beim Ortswechsel.
            if (_fehlerOrt != Zielschluessel)
            {
                // Clearing happens on the next error event after a target change; until then
                // Schritte and Feldmeldungen ignore the set through their own key check.
                _feldfehler.Clear();
                _fehlerOrt = Zielschluessel;
            }
            // The set ignores duplicates, and removing a field that is not there does nothing.
            if (e.Fehler)
            {
                _feldfehler.Add(e.Bildfeld);
            }
            else
            {
                _feldfehler.Remove(e.Bildfeld);
            }
            // Forwarded to the parent when it listens, otherwise to the Stand, but never to both.
            if (FehlerZustand.HasDelegate)
            {
                await FehlerZustand.InvokeAsync(e);
            }
            else
            {
                Stand?.FehlerMelden(e);
            }
            // Pruefen runs again after every error state.
            Pruefen();
        }

        /// <summary>Die manuelle Aufheizzeit setzen und die Änderung melden.</summary>
        private async Task AufheizzeitSetzen(int? wert)
        {
            // Without a Stand there is nothing to write to.
            if (Stand is null)
            {
                return;
            }
            // Same path as the zone preheat time: write, then BeiAenderung.
            Stand.Stand.AufheizzeitManuellH = wert;
            await BeiAenderung();
        }

        /// <summary>
        /// Each text set defaults to a new instance, so the component also renders when the parent
        /// supplies none.
        /// </summary>
        [Parameter] public KonditionierungTexte KonditionierungTexte { get; set; } = new KonditionierungTexte();
        [Parameter] public KonditionierungFragetexte KonditionierungFragen { get; set; } = new KonditionierungFragetexte();
        [Parameter] public KalenderUebertragenTexte UebertragenTexte { get; set; } = new KalenderUebertragenTexte();
        [Parameter] public GebaeudeHuelleTexte HuelleTexte { get; set; } = new GebaeudeHuelleTexte();
        [Parameter] public RaumnutzungTexte RaumnutzungTexte { get; set; } = new RaumnutzungTexte();
        [Parameter] public GebaeudePrueftexte Prueftexte { get; set; } = new GebaeudePrueftexte();
        [Parameter] public GebaeudebereichTexte Texte { get; set; } = new GebaeudebereichTexte();

        /// <summary>Beschriftung der Maximalraumtemperatur.</summary>
        [Parameter] public string LabelMaxTemperatur { get; set; } = "Maximalraumtemperatur :";

        /// <summary>Gruppen-Etiketten der Ferien-Karte.</summary>
        [Parameter] public string GruppeFerienAnfang { get; set; } = "Ferien Anfang";
        /// <summary>
        /// Passed with GruppeFerienAnfang to the form's holiday card.
        /// </summary>
        [Parameter] public string GruppeFerienEnde { get; set; } = "Ferien Ende";

        /// <summary>Die Beschriftungen der Ferienzeiträume.</summary>
        [Parameter] public System.Collections.Generic.IReadOnlyList<string> Ferienzeitraeume { get; set; }
            = new[] { "Winter :", "Ostern :", "Sommer :", "Herbst :" };
        /// <summary>
        /// Passed with LabelMonat to the form for day and month fields.
        /// </summary>
        [Parameter] public string LabelTag { get; set; } = "Tag :";
        [Parameter] public string LabelMonat { get; set; } = "Monat :";

        /// <summary>Ja/Nein-Beschriftungen.</summary>
        [Parameter] public string JaText { get; set; } = "Ja";
        /// <summary>
        /// Passed with JaText to the form for yes/no choices.
        /// </summary>
        [Parameter] public string NeinText { get; set; } = "Nein";

        /// <summary>Die Entprellzeit der Eingaben in Millisekunden.</summary>
        [Parameter] public int EntprellungMs { get; set; } = 400;

        [Parameter] public string GruppeSonstiges { get; set; } = "Sonstiges";
        [Parameter] public string LabelBrauchwasserprofile { get; set; } = "Brauchwasserprofile :";
        [Parameter] public string BtnBrauchwasserText { get; set; } = "Brauchwasser...";
    }
}
