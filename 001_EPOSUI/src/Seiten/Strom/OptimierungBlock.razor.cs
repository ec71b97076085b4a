/*
 * Draws a fleet design-search panel by hand in a Blazor render tree. The user picks an evaluate,
 * size or count search, sees how many candidates the current search space would produce, starts
 * the calculation and edits one card per axis. The method lives with the parent: a choice is only
 * raised through MethodeChanged, and the parent passes it back as Methode. Field edits write
 * straight into the axis objects under Flotte.Auslegung and then raise Geaendert. In the size
 * search, OnParametersSet switches every axis on and reloads the device stock through
 * Geraetebestand, but only when some axis changed its source.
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
using SpeicherEngine;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Strom;

/// <summary>Der Block Auslegungssuche im Flottenstatus.</summary>
public class OptimierungBlock : ComponentBase
{
    /// <summary>
    /// Read on every use, so numbers and formatted resource texts follow the culture of the current
    /// thread at render time.
    /// </summary>
    private static CultureInfo Kultur => CultureInfo.CurrentCulture;

    /// <summary>Die Studie, deren Auslegung hier eingestellt wird.</summary>
    [Parameter] public FlottenStudieKonfiguration Flotte { get; set; } = new FlottenStudieKonfiguration();

    /// <summary>Ob der Block bedienbar ist.</summary>
    [Parameter] public bool Aktiv { get; set; } = true;

    /// <summary>Welche Suche ausgeführt wird. Der Anwender wählt sie selbst.</summary>
    [Parameter] public FlottenSuchmethode Methode { get; set; }

    /// <summary>
    /// The component never assigns Methode itself. A choice in the option group only reaches this
    /// callback, so the parent must store it and pass it back in before the new method shows.
    /// </summary>
    [Parameter] public EventCallback<FlottenSuchmethode> MethodeChanged { get; set; }
    /// <summary>
    /// Raised by Setzen after every edited field, toggle or source change, once the axis object
    /// already holds the new value.
    /// </summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>Die Berechnung selbst, vom Strompfad geliefert.</summary>
    [Parameter] public EventCallback Rechnen { get; set; }

    /// <summary>Ob gerade gerechnet werden kann.</summary>
    [Parameter] public bool RechnenFrei { get; set; } = true;

    /// <summary>Warum gerade nicht gerechnet werden kann. Ein Hinweis, keine Warnung.</summary>
    [Parameter] public string RechnenGrund { get; set; } = "";

    /// <summary>Die Beschriftung des Rechenknopfs, vom Strompfad geliefert.</summary>
    [Parameter] public string RechnenText { get; set; } = "";

    /// <summary>Die Fortschrittsanzeige beim Rechnen.</summary>
    [Parameter] public bool Laeuft { get; set; }
    /// <summary>
    /// Passed unchanged to Fortschritt; null is forwarded as null.
    /// </summary>
    [Parameter] public double? Anteil { get; set; }
    [Parameter] public string Fortschrittstext { get; set; } = "";
    /// <summary>
    /// Nullable, and forwarded as it is to Fortschritt.
    /// </summary>
    [Parameter] public EventCallback? Abbrechen { get; set; }
    [Parameter] public string AbbrechenText { get; set; } = "";

    /// <summary>Lädt den Gerätebestand zur gewählten Quelle je Achse nach.</summary>
    [Parameter] public Action<FlottenAuslegungEingang>? Geraetebestand { get; set; }

    /// <summary>Die Wurzel aller Felder der Auslegungssuche.</summary>
    private FlottenAuslegungEingang Auslegung => Flotte.Auslegung ??= new FlottenAuslegungEingang();

    /// <summary>Der Suchraum, eine Zeile je Einheit.</summary>
    private List<FlottenAuslegungsAchse> Achsen => Auslegung.Achsen ??= new List<FlottenAuslegungsAchse>();

    /// <summary>Bei der Größensuche ist der Ablauf zwingend: jede Einheit wird variiert.</summary>
    private bool Groessensuche => Methode == FlottenSuchmethode.Groesse;

    /// <summary>
    /// The sequence numbers are fixed literals at each call site, so Blazor's diff can pair old and
    /// new frames. Helper methods that take a sequence open a region, and their inner numbers may
    /// restart at zero there.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-flotte-optimierung");
        builder.OpenComponent<Gruppenkopf>(2);
        builder.AddComponentParameter(3, "Titel", MyResource.Resource.FLOTTE_OPT_TITEL);
        builder.CloseComponent();

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "epos-flotte-optimierung-kopf");
        SuchwahlZeichnen(builder);
        BedienblockZeichnen(builder);
        builder.CloseElement();

        // Evaluating alone needs no search space, so the axis cards are only built for the size
        // and count searches.
        if (Methode != FlottenSuchmethode.Bewerten)
            SuchraumZeichnen(builder);

        builder.CloseElement();
    }

    /// <summary>
    /// The option values are ints, not the enum, which is why Methode is cast to int and then to
    /// int?.
    /// </summary>
    private void SuchwahlZeichnen(RenderTreeBuilder builder)
    {
        builder.OpenElement(7, "fieldset");
        builder.AddAttribute(8, "class", "epos-flotte-suche");
        builder.OpenComponent<Optionsgruppe>(9);
        builder.AddComponentParameter(10, "Bezeichnung", MyResource.Resource.FLOTTE_OPT_SUCHE);
        builder.AddComponentParameter(11, "Eintraege", Suchwahl);
        builder.AddComponentParameter(12, "Beschreibungen", Erklaersaetze);
        builder.AddComponentParameter(13, "WeichGesperrt", Gesperrte);
        builder.AddComponentParameter(14, "Auswahl", (int?)(int)Methode);
        builder.AddComponentParameter(15, "Aktiv", Aktiv);
        // A null selection is ignored by MethodeGesetzt and leaves the method unchanged.
        builder.AddComponentParameter(16, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, MethodeGesetzt));
        // Clicking a soft-locked option comes here with the option's value. Verweigert looks up
        // the reason in Gesperrte and passes it on through MethodeVerweigert.
        builder.AddComponentParameter(17, "Verweigert", EventCallback.Factory.Create<int>(this, Verweigert));
        builder.CloseComponent();

        // Shown whenever there is no axis or no active axis, even while neither locked search is
        // selected.
        if (AbhilfeNoetig)
        {
            builder.OpenElement(18, "p");
            builder.AddAttribute(19, "class", "epos-flotte-abhilfe");
            // The arrow is decorative and hidden from screen readers; only the text in the next
            // span is read out.
            builder.AddMarkupContent(20, "<span aria-hidden=\"true\">→</span>\r\n                    ");
            builder.OpenElement(21, "span");
            builder.AddContent(22, Abhilfetext);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    private void BedienblockZeichnen(RenderTreeBuilder builder)
    {
        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "epos-flotte-bedienblock");

        builder.OpenElement(26, "p");
        builder.AddAttribute(27, "class", "epos-flotte-optimierung-ziel");
        builder.OpenElement(28, "span");
        builder.AddAttribute(29, "class", "epos-flotte-optimierung-ziel__name");
        builder.AddContent(30, MyResource.Resource.FLOTTE_OPT_ZIEL);
        builder.CloseElement();
        builder.OpenElement(32, "strong");
        builder.AddContent(33, MyResource.Resource.FLOTTE_OPT_ZIEL_TEXT);
        builder.CloseElement();
        builder.CloseElement();

        // Evaluating shows a fixed hint in place of the candidate count and grid verdict, because
        // no search space is counted.
        if (Methode == FlottenSuchmethode.Bewerten)
        {
            HerleitungZeichnen(builder, 34, MyResource.Resource.FLOTTE_OPT_BEWERTEN_HINWEIS);
        }
        else
        {
            builder.OpenElement(36, "p");
            // The red variant is used unless the count is allowed and the finding is Ok (see
            // Kandidatenklasse).
            builder.AddAttribute(37, "class", Kandidatenklasse);
            // The status role makes screen readers announce the changed count and verdict when the
            // user edits the search space.
            builder.AddAttribute(38, "role", "status");
            builder.OpenElement(39, "span");
            builder.AddContent(40, Kandidatentext);
            builder.CloseElement();
            builder.OpenElement(42, "strong");
            builder.AddContent(43, Rasterurteil);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(44, "div");
        builder.AddAttribute(45, "class", "epos-leiste epos-flotte-optimierung-lauf");
        builder.OpenElement(46, "button");
        builder.AddAttribute(47, "type", "button");
        builder.AddAttribute(48, "class", "epos-knopf epos-knopf--primaer");
        // Blazor leaves out a boolean attribute that is false, so the button is only disabled
        // while RechnenFrei is false.
        builder.AddAttribute(49, "disabled", !RechnenFrei);
        // A null value removes the attribute, so a blank reason shows no tooltip at all.
        builder.AddAttribute(50, "title", string.IsNullOrWhiteSpace(RechnenGrund) ? null : RechnenGrund);
        // Starten checks RechnenFrei again before calling Rechnen.
        builder.AddAttribute(51, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Starten));
        builder.AddContent(52, RechnenText);
        builder.CloseElement();
        builder.CloseElement();

        // Progress display, cancel callback and its label all come from the parent; this block
        // only passes them on.
        builder.OpenComponent<Fortschritt>(54);
        builder.AddComponentParameter(55, "Sichtbar", Laeuft);
        builder.AddComponentParameter(56, "Anteil", Anteil);
        builder.AddComponentParameter(57, "Text", Fortschrittstext);
        builder.AddComponentParameter(58, "Abbrechen", Abbrechen);
        builder.AddComponentParameter(59, "AbbrechenText", AbbrechenText);
        builder.CloseComponent();

        builder.CloseElement();
    }

    private void SuchraumZeichnen(RenderTreeBuilder builder)
    {
        builder.OpenElement(60, "section");
        builder.AddAttribute(61, "class", "epos-flotte-abschnitt");
        builder.AddAttribute(62, "aria-labelledby", "flotte-suchraum-titel");
        builder.OpenElement(63, "h3");
        builder.AddAttribute(64, "id", "flotte-suchraum-titel");
        builder.AddContent(65, MyResource.Resource.FLOTTE_OPT_SUCHRAUM);
        builder.CloseElement();

        if (Groessensuche)
            HerleitungZeichnen(builder, 66, MyResource.Resource.FLOTTE_OPT_GROESSE_UNABHAENGIG);

        // With no axis a single empty-state line takes the place of the card grid.
        if (Achsen.Count == 0)
        {
            builder.OpenElement(68, "p");
            builder.AddAttribute(69, "class", "epos-flotte-leer");
            builder.AddContent(70, MyResource.Resource.FLOTTE_OPT_KEINE_EINHEIT);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(71, "div");
            builder.AddAttribute(72, "class", "epos-flotte-einheitskarten");
            // Cards are drawn by index, because KarteZeichnen needs the row number both for the
            // key and for the numbered heading in the size search.
            for (var zeile = 0; zeile < Achsen.Count; zeile++)
                KarteZeichnen(builder, zeile);
            builder.CloseElement();

            // The count hint only applies to the count search, so the size search leaves it out.
            if (!Groessensuche)
            {
                // These sequences come after all sequences used by the cards, so they cannot
                // collide with those frames.
                builder.OpenElement(250, "p");
                builder.AddAttribute(251, "class", "epos-flotte-hinweis");
                builder.AddContent(252, MyResource.Resource.FLOTTE_ED_ANZAHL_HINWEIS);
                builder.CloseElement();
            }
        }
        builder.CloseElement();
    }

    /// <summary>
    /// A card is varied in every size search, and in the count search only if its axis is switched
    /// on; it is editable only if the whole block is active as well. Example: count search with
    /// achse.Aktiv false gives a dimmed fixed card; Aktiv false on the block with achse.Aktiv true
    /// gives a varied card whose fields are disabled.
    /// </summary>
    private void KarteZeichnen(RenderTreeBuilder builder, int zeile)
    {
        var achse = Achsen[zeile];
        var variiert = Groessensuche || achse.Aktiv;
        var frei = Aktiv && variiert;

        builder.OpenElement(73, "article");
        builder.AddAttribute(74, "class", Kartenklasse(variiert));
        // The key keeps each card's component state tied to its axis when rows are added, removed
        // or reordered (see Zeilenschluessel).
        builder.SetKey(Zeilenschluessel(zeile));

        // Only the count search has a header, holding the name, the key data and the toggle that
        // decides whether this axis is varied.
        if (!Groessensuche)
        {
            builder.OpenElement(75, "div");
            builder.AddAttribute(76, "class", "epos-flotte-einheitskarte__kopf");
            builder.OpenElement(77, "span");
            builder.AddAttribute(78, "class", "epos-flotte-einheitskarte__name");
            builder.AddContent(79, Achsenname(achse));
            builder.CloseElement();
            builder.OpenElement(81, "span");
            builder.AddAttribute(82, "class", "epos-flotte-einheitskarte__kenndaten");
            builder.AddContent(83, Kenndaten(achse));
            builder.CloseElement();
            builder.AddMarkupContent(84, "<span class=\"epos-flotte-einheitskarte__fueller\"></span>");
            builder.OpenComponent<Schalter>(85);
            builder.AddComponentParameter(86, "Bezeichnung", MyResource.Resource.FLOTTE_OPT_SP_VARIIEREN);
            builder.AddComponentParameter(87, "Wert", achse.Aktiv);
            builder.AddComponentParameter(88, "Aktiv", Aktiv);
            // The lambda captures this axis object, so the toggle changes that axis directly. On
            // the next render KeineAktiveAchse, Gesperrte and the hint are worked out again from
            // the new value.
            builder.AddComponentParameter(89, "WertChanged", EventCallback.Factory.Create<bool>(this, v => Setzen(() => achse.Aktiv = v)));
            builder.CloseComponent();
            builder.CloseElement();
        }
        else if (Achsen.Count > 1)
        {
            builder.OpenElement(90, "div");
            builder.AddAttribute(91, "class", "epos-flotte-einheitskarte__kopf");
            builder.OpenElement(92, "span");
            builder.AddAttribute(93, "class", "epos-flotte-einheitskarte__name");
            builder.AddContent(94, string.Format(Kultur, MyResource.Resource.FLOTTE_GROESSEN_EINHEIT, zeile + 1));
            builder.CloseElement();
            builder.CloseElement();
        }

        if (variiert)
        {
            builder.OpenElement(95, "div");
            builder.AddAttribute(96, "class", "epos-flotte-einheitskarte__rumpf");
            if (Methode == FlottenSuchmethode.Groesse)
                GroessenrumpfZeichnen(builder, achse, frei);
            else
                StueckrumpfZeichnen(builder, achse, frei);
            builder.CloseElement();

            builder.OpenElement(233, "p");
            builder.AddAttribute(234, "class", "epos-flotte-einheitskarte__fuss");
            builder.OpenElement(235, "span");
            builder.AddContent(236, MyResource.Resource.FLOTTE_OPT_KARTE_KANDIDATEN);
            builder.CloseElement();
            builder.OpenElement(238, "b");
            // The per-unit count comes from KandidatenDerEinheit, worked out for this axis on its
            // own, and is shown with group separators.
            builder.AddContent(239, KandidatenDerEinheit(achse).ToString("N0", Kultur));
            builder.CloseElement();
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(240, "p");
            builder.AddAttribute(241, "class", "epos-flotte-fest");
            builder.OpenElement(242, "span");
            builder.AddContent(243, MyResource.Resource.FLOTTE_OPT_KARTE_FEST);
            builder.CloseElement();
            builder.OpenElement(245, "b");
            builder.AddContent(246, Kenndaten(achse));
            builder.CloseElement();
            builder.OpenElement(248, "span");
            builder.AddContent(249, MyResource.Resource.FLOTTE_OPT_KARTE_AUS);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Size card body: source choice and capacity and power ranges, then the devices that match the
    /// axis. The form grid gets a child RenderFragment that runs on its own builder, so its
    /// sequences (100 to 138) are separate from the outer ones.
    /// </summary>
    private void GroessenrumpfZeichnen(RenderTreeBuilder builder, FlottenAuslegungsAchse achse, bool frei)
    {
        builder.OpenComponent<Formularraster>(97);
        builder.AddComponentParameter(98, "Einspaltig", false);
        builder.AddAttribute(99, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Auswahlfeld>(100);
            inhalt.AddComponentParameter(101, "Bezeichnung", MyResource.Resource.FLOTTE_OPT_QUELLE);
            inhalt.AddComponentParameter(102, "Eintraege", Quellen);
            inhalt.AddComponentParameter(103, "Auswahl", (int?)(int)achse.Quelle);
            inhalt.AddComponentParameter(104, "Aktiv", frei);
            // QuelleGesetzt stores the new source, clears the stock stamp and reloads at once, so
            // the device table below reflects the new source.
            inhalt.AddComponentParameter(105, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, v => QuelleGesetzt(achse, v)));
            inhalt.CloseComponent();

            // The outer sequences step by 8 because each field opens a region that uses its own
            // inner numbers 0 to 6.
            ZahlenfeldZeichnen(inhalt, 107, MyResource.Resource.FLOTTE_ED_KAPAZITAET_VON, "kWh", achse.KapazitaetVonKWh, frei, x => achse.KapazitaetVonKWh = x);
            ZahlenfeldZeichnen(inhalt, 115, MyResource.Resource.FLOTTE_ED_KAPAZITAET_BIS, "kWh", achse.KapazitaetBisKWh, frei, x => achse.KapazitaetBisKWh = x);
            ZahlenfeldZeichnen(inhalt, 123, MyResource.Resource.FLOTTE_ED_LEISTUNG_VON, "kW", achse.LeistungVonKw, frei, x => achse.LeistungVonKw = x);
            ZahlenfeldZeichnen(inhalt, 131, MyResource.Resource.FLOTTE_ED_LEISTUNG_BIS, "kW", achse.LeistungBisKw, frei, x => achse.LeistungBisKw = x);
        }));
        builder.CloseComponent();

        HerleitungZeichnen(builder, 139, MyResource.Resource.FLOTTE_OPT_QUELLE_HINWEIS);
        HerleitungZeichnen(builder, 142, MyResource.Resource.FLOTTE_OPT_KARTE_FEST_STUECK);

        builder.OpenElement(144, "h4");
        builder.AddAttribute(145, "class", "epos-flotte-geraete__titel");
        builder.AddContent(146, MyResource.Resource.FLOTTE_OPT_GERAETE_TITEL);
        builder.CloseElement();

        // Worked out again on each render from the axis's current ranges and source.
        var gefunden = Geraete(achse);
        if (gefunden.Count == 0)
        {
            builder.OpenElement(147, "p");
            builder.AddAttribute(148, "class", "epos-flotte-leer");
            builder.AddContent(149, MyResource.Resource.FLOTTE_OPT_GERAETE_LEER);
            builder.CloseElement();
            // An empty result ends the card here, so neither the table nor the neutral-values hint
            // appears.
            return;
        }

        // The sentence depends on whether the first candidate is an exact hit (see Naehesatz).
        HerleitungZeichnen(builder, 150, Naehesatz(gefunden));

        builder.OpenElement(153, "table");
        builder.AddAttribute(154, "class", "epos-tabelle epos-flotte-geraete");
        builder.OpenElement(155, "thead");
        builder.OpenElement(156, "tr");
        SpaltenkopfZeichnen(builder, 157, MyResource.Resource.FLOTTE_OPT_GER_SP_NAME, false);
        SpaltenkopfZeichnen(builder, 161, MyResource.Resource.FLOTTE_GROESSEN_SP_KAPAZITAET, true);
        SpaltenkopfZeichnen(builder, 166, MyResource.Resource.FLOTTE_GROESSEN_SP_ENTLADEN, true);
        SpaltenkopfZeichnen(builder, 171, MyResource.Resource.FLOTTE_GROESSEN_SP_CRATE, true);
        SpaltenkopfZeichnen(builder, 176, MyResource.Resource.FLOTTE_OPT_GER_SP_ABWEICHUNG, true);
        SpaltenkopfZeichnen(builder, 181, MyResource.Resource.FLOTTE_OPT_GER_SP_NEUTRAL, false);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(185, "tbody");
        foreach (var kandidat in gefunden)
        {
            builder.OpenElement(186, "tr");
            builder.OpenElement(187, "td");
            builder.AddContent(188, kandidat.Geraet.Name);
            builder.CloseElement();
            builder.OpenElement(190, "td");
            builder.AddAttribute(191, "class", "epos-zahl");
            builder.AddContent(192, Zahl(kandidat.KapazitaetKWh, "0.#"));
            builder.CloseElement();
            builder.OpenElement(194, "td");
            builder.AddAttribute(195, "class", "epos-zahl");
            builder.AddContent(196, Zahl(kandidat.LeistungKw, "0.#"));
            builder.CloseElement();
            builder.OpenElement(198, "td");
            builder.AddAttribute(199, "class", "epos-zahl");
            // Example: 100 kW at 200 kWh gives 0.5. A zero capacity gives 0 rather than a division
            // by zero.
            builder.AddContent(200, Zahl(CRate(kandidat), "0.##"));
            builder.CloseElement();
            builder.OpenElement(202, "td");
            builder.AddAttribute(203, "class", "epos-zahl");
            // The text comes from FlottenGeraetewahl with the current culture; only the percent
            // sign is added here.
            builder.AddContent(204, FlottenGeraetewahl.Abweichungstext(kandidat.Abweichung, Kultur));
            builder.AddContent(205, " %");
            builder.CloseElement();
            builder.OpenElement(207, "td");
            builder.AddContent(208, kandidat.NeutraleKennwerte ? MyResource.Resource.PEAK_JA : MyResource.Resource.PEAK_NEIN);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        // The explanation of neutral values is only added when at least one listed device has
        // them.
        if (gefunden.Any(x => x.NeutraleKennwerte))
            HerleitungZeichnen(builder, 209, MyResource.Resource.FLOTTE_OPT_GERAETE_NEUTRAL);
    }

    /// <summary>
    /// Count card body: the range of device counts, then the totals derived from that range and a
    /// note on what stays fixed.
    /// </summary>
    private void StueckrumpfZeichnen(RenderTreeBuilder builder, FlottenAuslegungsAchse achse, bool frei)
    {
        builder.OpenComponent<Formularraster>(211);
        builder.AddComponentParameter(212, "Einspaltig", false);
        builder.AddAttribute(213, "KindInhalt", (RenderFragment)(inhalt =>
        {
            GanzzahlfeldZeichnen(inhalt, 214, MyResource.Resource.FLOTTE_ED_ANZAHL_VON, achse.AnzahlVon, frei, x => achse.AnzahlVon = x);
            GanzzahlfeldZeichnen(inhalt, 221, MyResource.Resource.FLOTTE_ED_ANZAHL_BIS, achse.AnzahlBis, frei, x => achse.AnzahlBis = x);
        }));
        builder.CloseComponent();

        // Stueckherleitung multiplies the template's capacity and power by both ends of the count
        // range.
        HerleitungZeichnen(builder, 228, Stueckherleitung(achse));
        HerleitungZeichnen(builder, 231, MyResource.Resource.FLOTTE_OPT_KARTE_FEST_GROESSE);
    }

    /// <summary>
    /// The region gives the helper its own sequence space, so each caller passes only one outer
    /// sequence and the inner numbers 0 to 1 can be reused.
    /// </summary>
    private static void HerleitungZeichnen(RenderTreeBuilder builder, int sequenz, string text)
    {
        builder.OpenRegion(sequenz);
        builder.OpenComponent<Herleitungszeile>(0);
        builder.AddComponentParameter(1, "Text", text);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Numeric columns get the same number class as their cells, so header and values line up
    /// alike.
    /// </summary>
    private static void SpaltenkopfZeichnen(RenderTreeBuilder builder, int sequenz, string text, bool zahl)
    {
        builder.OpenRegion(sequenz);
        builder.OpenElement(0, "th");
        builder.AddAttribute(1, "scope", "col");
        // Sequence 2 is missing from the frames when zahl is false, which the diff accepts because
        // the region keeps these numbers local.
        if (zahl)
            builder.AddAttribute(2, "class", "epos-zahl");
        builder.AddContent(3, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Minimum 0 is passed to the field. A cleared field (null) is written back as 0 through
    /// ZahlSetzen, so the axis never holds a missing value.
    /// </summary>
    private void ZahlenfeldZeichnen(RenderTreeBuilder builder, int sequenz, string bezeichnung, string einheit, double wert, bool frei, Action<double> setzen)
    {
        builder.OpenRegion(sequenz);
        builder.OpenComponent<Zahlenfeld>(0);
        builder.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        builder.AddComponentParameter(2, "Einheit", einheit);
        builder.AddComponentParameter(3, "Wert", (double?)wert);
        builder.AddComponentParameter(4, "Min", (double?)0d);
        builder.AddComponentParameter(5, "Aktiv", frei);
        builder.AddComponentParameter(6, "WertChanged", EventCallback.Factory.Create<double?>(this, v => ZahlSetzen(setzen, v)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Works like ZahlenfeldZeichnen for whole counts: minimum 0, and a cleared field becomes 0
    /// through GanzSetzen.
    /// </summary>
    private void GanzzahlfeldZeichnen(RenderTreeBuilder builder, int sequenz, string bezeichnung, int wert, bool frei, Action<int> setzen)
    {
        builder.OpenRegion(sequenz);
        builder.OpenComponent<Ganzzahlfeld>(0);
        builder.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        builder.AddComponentParameter(2, "Wert", (int?)wert);
        builder.AddComponentParameter(3, "Min", (int?)0);
        builder.AddComponentParameter(4, "Aktiv", frei);
        builder.AddComponentParameter(5, "WertChanged", EventCallback.Factory.Create<int?>(this, v => GanzSetzen(setzen, v)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Runs each time the parent passes parameters. Outside the size search it changes nothing and
    /// loads no stock.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (!Groessensuche) return;
        // Every axis is forced on before the stock is reloaded, so in the size search no card can
        // show as fixed and every axis enters the candidate count. The card's capacity and power
        // ranges are what the search varies.
        foreach (var achse in Achsen) (achse.Aktiv, achse.Modus) = (true, FlottenAuslegungsmodus.KapazitaetUndLeistung);
        // Reloads only when the joined per-axis source signature differs from the last one loaded.
        BestandNachziehen();
    }

    /// <summary>Der zuletzt nachgeladene Stand der Quellen je Achse. Nachgeladen wird nur,
    /// wenn er sich ändert.</summary>
    private string _bestandStand = "";

    /// <summary>
    /// Builds a signature from each axis's source as an invariant-culture integer, joined with "|".
    /// Example: three axes whose sources cast to 1, 1 and 0 give "1|1|0", and the next call with
    /// the same sources returns early. With no axes the signature is empty and matches the initial
    /// stamp, so nothing is loaded.
    /// </summary>
    private void BestandNachziehen()
    {
        if (Geraetebestand == null) return;
        var stand = string.Join("|", Achsen.Select(a => ((int)a.Quelle).ToString(CultureInfo.InvariantCulture)));
        // Ordinal comparison, because the signature is a machine string and not text for display.
        if (string.Equals(stand, _bestandStand, StringComparison.Ordinal)) return;

        Geraetebestand(Auslegung);
        // The stamp is only stored after the callback returns. A callback that throws leaves the
        // old stamp, so the next call tries again.
        _bestandStand = stand;
    }

    /// <summary>Ein stabiler Schlüssel je Zeile. Eine leere oder bereits vergebene Kennung
    /// fällt auf die Zeilennummer zurück, damit kein Schlüssel doppelt vorkommt.</summary>
    private string Zeilenschluessel(int zeile)
    {
        // Only earlier rows are checked, so the first row with an identifier keeps it and later
        // duplicates fall back to their row number.
        var kennung = Achsenkennung(Achsen[zeile]);
        if (kennung.Length > 0)
            for (var i = 0; i < zeile; i++)
                if (string.Equals(Achsenkennung(Achsen[i]), kennung, StringComparison.Ordinal))
                {
                    kennung = ""; // die erste Zeile gewinnt, sonst existiert der Schlüssel doppelt
                    break;
                }
        // The two prefixes keep both kinds of key apart. Example: identifiers "A", "A" and blank
        // give "id:A", "#1" and "#2".
        return kennung.Length > 0 ? $"id:{kennung}" : $"#{zeile.ToString(CultureInfo.InvariantCulture)}";
    }

    /// <summary>
    /// The identifier of the replaced unit takes precedence over the template id. Trimming turns an
    /// identifier of only whitespace into an empty one, which then counts as missing.
    /// </summary>
    private static string Achsenkennung(FlottenAuslegungsAchse a) => (a.ErsetztEinheitId ?? a.Vorlage?.Id ?? "").Trim();

    /// <summary>Die Herkunft der Gerätekandidaten (Projekt oder Stammdaten) als Optionsgruppe.</summary>
    public static IReadOnlyList<(int Wert, string Text)> Quellen => new (int, string)[]
    {
        ((int)FlottenKandidatenquelle.Projekt, MyResource.Resource.FLOTTE_OPT_QUELLE_PROJEKT),
        ((int)FlottenKandidatenquelle.Stamm, MyResource.Resource.FLOTTE_OPT_QUELLE_STAMM),
    };

    /// <summary>Die zur Achse passenden Geräte.</summary>
    public IReadOnlyList<FlottenGeraetekandidat> Geraete(FlottenAuslegungsAchse achse)
        => FlottenGeraetewahl.Waehle(achse);

    /// <summary>Die C-Rate, also wie viel Leistung ein kWh der Kapazität bereithält.
    ///  Sie zeigt, ob ein Gerät als Kurzzeit- oder als Langzeitspeicher auftritt.</summary>
    private static double CRate(FlottenGeraetekandidat g)
        => g.KapazitaetKWh > 0 ? g.LeistungKw / g.KapazitaetKWh : 0;

    /// <summary>Meldet ehrlich, dass eine Kapazität kein Gerät trifft, statt mit einer ferneren zu arbeiten.</summary>
    public string Naehesatz(IReadOnlyList<FlottenGeraetekandidat> gefunden)
        => gefunden.Count > 0 && gefunden[0].Treffer
            ? MyResource.Resource.FLOTTE_OPT_GERAETE_TREFFER
            : string.Format(Kultur, MyResource.Resource.FLOTTE_OPT_GERAETE_NAEHE, gefunden.Count);

    /// <summary>
    /// A new array is built on each access. Value 0 is the first option, and the other two use the
    /// enum values.
    /// </summary>
    private static IReadOnlyList<(int, string)> Suchwahl => new (int, string)[]
    {
        (0, MyResource.Resource.FLOTTE_OPT_SUCHE_AUS),
        ((int)FlottenSuchmethode.Groesse, MyResource.Resource.FLOTTE_OPT_METHODE_GROESSE),
        ((int)FlottenSuchmethode.Stueckzahl, MyResource.Resource.FLOTTE_OPT_METHODE_STUECKZAHL),
    };

    /// <summary>
    /// Keyed by the same int values the option group reports, so the group can show the matching
    /// sentence for each option.
    /// </summary>
    private static IReadOnlyDictionary<int, string> Erklaersaetze => new Dictionary<int, string>
    {
        [0] = MyResource.Resource.FLOTTE_OPT_METHODE_BEWERTEN_ERL,
        [1] = MyResource.Resource.FLOTTE_OPT_METHODE_GROESSE_ERL,
        [2] = MyResource.Resource.FLOTTE_OPT_METHODE_STUECKZAHL_ERL,
    };

    /// <summary>Ohne eingetragene Einheit sind beide Suchen gesperrt, ohne aktive Achse die
    /// Stückzahlsuche. Eine ausgeschaltete Vorlage geht in keinen Kandidaten ein.</summary>
    private IReadOnlyDictionary<int, string>? Gesperrte
    {
        // A missing unit locks both searches and wins over the missing active axis, which locks
        // only the count search. The result is null when nothing is locked, so the group gets no
        // lock map at all.
        get
        {
            var gesperrt = new Dictionary<int, string>();
            if (KeineEinheit)
            {
                gesperrt[(int)FlottenSuchmethode.Groesse] = MyResource.Resource.FLOTTE_OPT_KEINE_EINHEIT;
                gesperrt[(int)FlottenSuchmethode.Stueckzahl] = MyResource.Resource.FLOTTE_OPT_KEINE_EINHEIT;
            }
            else if (KeineAktiveAchse)
            {
                gesperrt[(int)FlottenSuchmethode.Stueckzahl] = MyResource.Resource.FLOTTE_OPT_ABHILFE;
            }
            return gesperrt.Count > 0 ? gesperrt : null;
        }
    }

    /// <summary>Ohne Einheit oder ohne aktive Achse braucht der Anwender einen Hinweis.</summary>
    public bool AbhilfeNoetig => KeineEinheit || KeineAktiveAchse;

    /// <summary>Der Hinweis nennt zuerst die fehlende Einheit, sonst die fehlende aktive Achse.</summary>
    public string Abhilfetext => KeineEinheit
        ? MyResource.Resource.FLOTTE_OPT_KEINE_EINHEIT
        : MyResource.Resource.FLOTTE_OPT_ABHILFE;

    /// <summary>
    /// True for an empty axis list; reading Achsen also creates that list if it was null.
    /// </summary>
    public bool KeineEinheit => Achsen.Count == 0;
    /// <summary>
    /// Null entries are skipped by the pattern. An empty list also counts as having no active axis,
    /// so KeineEinheit implies this.
    /// </summary>
    public bool KeineAktiveAchse => !Achsen.Any(a => a is { Aktiv: true });

    /// <summary>Wie viele Kandidaten der eingestellte Suchraum ergäbe.</summary>
    public FlottenKandidatenzahl Kandidatenzahl => FlottenOptimierer.Kandidatenzahl(Flotte);

    /// <summary>Die Rechenmenge einer einzigen Einheit für sich genommen: derselbe Wert, den der
    /// Suchraum für diese Zeile nennte, wäre sie allein eingestellt.</summary>
    public long KandidatenDerEinheit(FlottenAuslegungsAchse achse)
    {
        // Counts a throwaway configuration holding only this axis, with the coarse grid and the
        // limit set to int.MaxValue, so no limit check of the real settings plays into the
        // per-unit figure. The list holds the same axis object, not a copy.
        var zahl = FlottenOptimierer.Kandidatenzahl(new FlottenStudieKonfiguration
        {
            Auslegung = new FlottenAuslegungEingang
            {
                Suchmethode = Methode,
                Feinraster = false,
                MaximaleKandidaten = int.MaxValue,
                Achsen = new List<FlottenAuslegungsAchse> { achse },
            },
        });
        // An invalid count shows as 0 on the card, not as an error.
        return zahl.Gueltig ? zahl.Grob : 0;
    }

    /// <summary>
    /// Kandidatenzahl is a fresh calculation on each access, so this text, Rasterurteil and
    /// Kandidatenklasse each compute it again during a render.
    /// </summary>
    private string Kandidatentext
    {
        get
        {
            // Read once into a local so the coarse count and the limit in the sentence come from
            // the same result.
            var zahl = Kandidatenzahl;
            return zahl.Gueltig
                ? string.Format(Kultur, MyResource.Resource.FLOTTE_OPT_KANDIDATEN_OHNE, zahl.Grob, zahl.Grenze)
                : "";
        }
    }

    /// <summary>
    /// The order of checks sets the priority: no devices first, then an invalid grid, then no unit,
    /// and only then allowed or too many.
    /// </summary>
    private string Rasterurteil
    {
        get
        {
            var zahl = Kandidatenzahl;
            if (zahl.Befund == FlottenSuchbefund.KeineGeraete)
                return MyResource.Resource.FLOTTE_OPT_KEINE_GERAETE;
            if (!zahl.Gueltig)
                return MyResource.Resource.FLOTTE_OPT_RASTER_UNGUELTIG;
            if (zahl.Befund == FlottenSuchbefund.KeineEinheit)
                return Abhilfetext;
            return zahl.Zulaessig
                ? MyResource.Resource.FLOTTE_OPT_RASTER_OK
                : MyResource.Resource.FLOTTE_OPT_RASTER_ZUVIEL;
        }
    }

    /// <summary>
    /// Reads Kandidatenzahl twice, and each read calculates it again.
    /// </summary>
    private string Kandidatenklasse =>
        Kandidatenzahl.Zulaessig && Kandidatenzahl.Befund == FlottenSuchbefund.Ok
            ? "epos-flotte-kandidatenzeile"
            : "epos-flotte-kandidatenzeile epos-flotte-kandidatenzeile--rot";

    /// <summary>Die Achsenkarte der Auslegungsmatrix; eine nicht variierte Karte erscheint gedimmt.</summary>
    private static string Kartenklasse(bool variiert) => variiert
        ? "epos-flotte-einheitskarte"
        : "epos-flotte-einheitskarte epos-flotte-einheitskarte--gedimmt";

    /// <summary>Die drei Kennzahlen einer Einheit: Kapazität, Leistung und Anzahl.</summary>
    public string Kenndaten(FlottenAuslegungsAchse a)
    {
        // The power shown is the larger of charge and discharge power; a missing template gives 0
        // for both. Example: 50 kW charge and 60 kW discharge show 60. The count is AnzahlVon,
        // raised to 0 if negative.
        var v = a.Vorlage;
        return string.Format(Kultur,
            MyResource.Resource.FLOTTE_OPT_KARTE_KENNDATEN,
            Zahl(v?.KapazitaetKWh ?? 0, "0.##"),
            Zahl(Math.Max(v?.LadeleistungKw ?? 0, v?.EntladeleistungKw ?? 0), "0.##"),
            Math.Max(a.AnzahlVon, 0).ToString("N0", Kultur));
    }

    /// <summary>Im Stückzahlmodus trägt jede Zeile die Gesamtkennzahlen über die Spanne der
    /// Geräteanzahl.</summary>
    public string Stueckherleitung(FlottenAuslegungsAchse a)
    {
        // The upper count is raised to at least the lower one. Example: 100 kWh, 50 kW, counts 2
        // to 5 give 200 to 500 kWh and 100 to 250 kW; counts 3 to 1 give 300 to 300 kWh.
        var v = a.Vorlage;
        var kapazitaet = v?.KapazitaetKWh ?? 0;
        var leistung = Math.Max(v?.LadeleistungKw ?? 0, v?.EntladeleistungKw ?? 0);
        var von = Math.Max(a.AnzahlVon, 0);
        var bis = Math.Max(a.AnzahlBis, von);
        return string.Format(Kultur,
            MyResource.Resource.FLOTTE_OPT_KARTE_HERLEITUNG,
            Zahl(kapazitaet * von, "N0"),
            Zahl(kapazitaet * bis, "N0"),
            Zahl(leistung * von, "N0"),
            Zahl(leistung * bis, "N0"));
    }

    /// <summary>Eine Zahl für die Anzeige, ohne dass sie je als Rechenwert zurückläuft.
    /// Ein nicht endlicher Wert ist nicht bekannt und erscheint als Strich.</summary>
    private static string Zahl(double wert, string format)
    {
        // NaN and both infinities show as a dash instead of a number text.
        if (!double.IsFinite(wert))
            return "—";

        return wert.ToString(format, Kultur);
    }

    /// <summary>
    /// Falls back from the template name to the template id and then to the resource text for
    /// unnamed units; blank values count as missing at each step.
    /// </summary>
    private string Achsenname(FlottenAuslegungsAchse a)
    {
        var name = a.Vorlage?.Name ?? "";
        if (!string.IsNullOrWhiteSpace(name))
            return name;

        var kennung = a.Vorlage?.Id;
        return !string.IsNullOrWhiteSpace(kennung)
            ? kennung!
            : MyResource.Resource.FLOTTE_ED_UNBENANNT;
    }

    /// <summary>
    /// Checks RechnenFrei again, so a click that still arrives while calculation is not allowed
    /// does nothing.
    /// </summary>
    private Task Starten() => RechnenFrei ? Rechnen.InvokeAsync() : Task.CompletedTask;

    /// <summary>
    /// Casts the int straight to the enum; null produces no event.
    /// </summary>
    private Task MethodeGesetzt(int? wert) => wert is { } v
        ? MethodeChanged.InvokeAsync((FlottenSuchmethode)v)
        : Task.CompletedTask;

    /// <summary>Meldet, warum eine Suchmethode gesperrt ist.</summary>
    private Task Verweigert(int wert) => MethodeVerweigert.InvokeAsync(
        Gesperrte is { } gesperrt && gesperrt.TryGetValue(wert, out var grund) ? grund : Abhilfetext);

    /// <summary>
    /// Gets the lock reason, or Abhilfetext when the clicked value is not in the lock map or
    /// nothing is locked.
    /// </summary>
    [Parameter] public EventCallback<string> MethodeVerweigert { get; set; }

    /// <summary>Setzt einen Wert und meldet die Änderung.</summary>
    private Task Setzen(Action setzen)
    {
        // The value is written before the event, so the parent already sees the change when
        // Geaendert runs. Because the callbacks are created with this component, it also renders
        // again after the event.
        setzen();
        return Geaendert.InvokeAsync();
    }

    /// <summary>
    /// A cleared field (null) stores 0 in the axis; GanzSetzen does the same for whole numbers.
    /// </summary>
    private Task ZahlSetzen(Action<double> setzen, double? wert) => Setzen(() => setzen(wert ?? 0));
    private Task GanzSetzen(Action<int> setzen, int? wert) => Setzen(() => setzen(wert ?? 0));

    /// <summary>Setzt die Quelle einer Achse und lädt den Gerätebestand neu.</summary>
    private Task QuelleGesetzt(FlottenAuslegungsAchse a, int? wert) => wert is { } v
        ? Setzen(() => { a.Quelle = (FlottenKandidatenquelle)v; _bestandStand = ""; BestandNachziehen(); })
        : Task.CompletedTask;
}
