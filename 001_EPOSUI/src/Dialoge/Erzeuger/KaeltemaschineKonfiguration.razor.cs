/*
 * Builds a form for one plant record by hand through RenderTreeBuilder: a fixed operation group
 * first, then optional groups that appear only when the matching parameters and device properties
 * are present. Every input handler writes straight into the Daten object supplied by the parent
 * and then raises Geaendert through Melden, so the parent owns the record and can recheck it after
 * each edit. Helper properties derive display values on each render, such as a percentage from a
 * 0..1 share, the carrier list with a stale selection kept, and the return-cooling list with a
 * project copy under id -1. Each call site passes literal sequence numbers, which Blazor's diffing
 * relies on.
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
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>Konfiguration einer Kaeltemaschinenanlage (Backlog 146).</summary>
public class KaeltemaschineKonfiguration : ComponentBase
{
    /// <summary>
    /// The record is edited in place: handlers and child groups assign its properties directly and
    /// no copy is made, so the parent sees each change as soon as Geaendert fires.
    /// </summary>
    [Parameter] public KaeltemaschineAnlageDaten Daten { get; set; } = new();
    [Parameter] public KaeltemaschineAnlageTexte Texte { get; set; } = new();
    /// <summary>
    /// Offered carriers as (Id, Bezeichnung) pairs; TraegerEintraege copies this list before adding
    /// anything, so the parent's list is never modified here.
    /// </summary>
    [Parameter] public IReadOnlyList<(int Id, string Bezeichnung)> Stromtraeger { get; set; } = Array.Empty<(int, string)>();
    /// <summary>
    /// Only a value above 1 has an effect: it adds a hint that formats this count into a resource
    /// text.
    /// </summary>
    [Parameter] public int AnlagenJeKopie { get; set; } = 1;
    /// <summary>
    /// When false, the fields become read-only or inactive and the action buttons are not rendered
    /// at all.
    /// </summary>
    [Parameter] public bool Aktiv { get; set; } = true;

    /// <summary>Der Stromtraeger des Projekts, mit dem die Wahl der Anlage verglichen wird.</summary>
    [Parameter] public int ProjektStromtraeger { get; set; }

    /// <summary>Gibt an, ob die Geraetekennzeile in der Konfiguration zu zeigen ist (Backlog 146 PUNKT 23).</summary>
    [Parameter] public bool GeraetZeigen { get; set; }

    /// <summary>Meldet eine Aenderung, damit das Dialogfenster ihre Gueltigkeit erneut prueft.</summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Created once per component instance and handed unchanged to BetriebszeitenGruppe on every
    /// render.
    /// </summary>
    private readonly BetriebszeitenTexte _bzTexte = BetriebszeitenTexte.FuerKaeltemaschine();

    /// <summary>
    /// Groups render in a fixed order: operation, Kaeltesenken, return cooling, Kopplung, Sorption,
    /// Betriebszeiten. Only the first is unconditional. Sequence numbers 0 to 35 are unique within
    /// this method, so the diff can match each group across renders even when earlier ones
    /// disappear.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Formulargruppe>(0);
        builder.AddComponentParameter(1, "Titel", Texte.GruppeBetrieb);
        builder.AddAttribute(2, "KindInhalt", (RenderFragment)BetriebInhalt);
        builder.CloseComponent();

        // The Kaeltesenken group needs a non-null Kaeltesenken state; without it the whole group
        // is skipped.
        if (Daten.Kaeltesenken is { } stand)
        {
            builder.OpenComponent<KaeltesenkenGruppe>(3);
            builder.AddComponentParameter(4, "Stand", stand);
            builder.AddComponentParameter(5, "Kopplungskaelteziel", Daten.KopplungKaelteziel);
            builder.AddComponentParameter(6, "Aktiv", Aktiv);
            builder.AddComponentParameter(7, "Geaendert", EventCallback.Factory.Create(this, Melden));
            // SorptionWeg is passed only when a sorption device is set; otherwise the child
            // receives null instead of a stale path value.
            builder.AddComponentParameter(8, "SorptionWeg", Daten.SorptionGeraet != null ? Daten.SorptionWeg : (int?)null);
            builder.AddComponentParameter(9, "Sorption", Daten.SorptionGeraet != null);
            builder.AddComponentParameter(10, "SorptionBindung", Daten.SorptionBindung);
            builder.CloseComponent();
        }

        // Needs both the Rueckkuehlung input and a device that exists and is not air-cooled. A
        // null Geraet fails the property pattern, so the group stays hidden. For an air-cooled
        // device, BetriebInhalt shows HinweisRkwLuft instead.
        if (Rueckkuehlung is { } rk && Daten.Geraet is { Luftgekuehlt: false })
        {
            builder.OpenComponent<Formulargruppe>(11);
            builder.AddComponentParameter(12, "Titel", Texte.GruppeRueckkuehlung);
            builder.AddAttribute(13, "KindInhalt", RueckkuehlungInhalt(rk));
            builder.CloseComponent();
        }

        // Excluded for sorption machines. Otherwise it requires a non-air-cooled device or the
        // R744 process, and R744 alone suffices even when Geraet is null. The air-cooled and
        // sorption cases get hints in BetriebInhalt instead.
        if (Kopplung is { } kg && !IstSorption && (Daten.Geraet is { Luftgekuehlt: false } || Daten.KreisprozessR744))
        {
            // The AnlagenId suffix keeps the group names of several plants on one page apart; the
            // invariant culture makes the name culture-independent, e.g. id 7 gives
            // "epos-kopplung-fuehrung-7".
            var gruppenname = "epos-kopplung-fuehrung-" + Daten.AnlagenId.ToString(CultureInfo.InvariantCulture);
            builder.OpenComponent<KopplungGruppe>(14);
            builder.AddComponentParameter(15, "Daten", Daten);
            builder.AddComponentParameter(16, "Gaben", kg);
            builder.AddComponentParameter(17, "Texte", Texte.Kopplung);
            builder.AddComponentParameter(18, "Hinweise", KopplungHinweise(kg));
            builder.AddComponentParameter(19, "Klasse", "epos-kaeltemaschine-kopplung");
            builder.AddComponentParameter(20, "Gruppenname", gruppenname);
            builder.AddComponentParameter(21, "Aktiv", Aktiv);
            builder.AddComponentParameter(22, "Geaendert", EventCallback.Factory.Create(this, Melden));
            // The additional WRG fields are rendered inside the Kopplung group only for the R744
            // process; otherwise Zusatz is null.
            builder.AddComponentParameter(23, "Zusatz", Daten.KreisprozessR744 ? WrgFelder(kg, gruppenname) : null);
            builder.CloseComponent();
        }

        // Both the Sorption input and a sorption device on the record are required.
        if (Sorption is { } sorption && Daten.SorptionGeraet != null)
        {
            builder.OpenComponent<SorptionAntriebGruppe>(24);
            builder.AddComponentParameter(25, "Daten", Daten);
            builder.AddComponentParameter(26, "Gaben", sorption);
            builder.AddComponentParameter(27, "Texte", Texte.Sorption);
            builder.AddComponentParameter(28, "Aktiv", Aktiv);
            builder.AddComponentParameter(29, "Geaendert", EventCallback.Factory.Create(this, Melden));
            builder.CloseComponent();
        }

        // The Betriebszeiten flag on the record alone decides whether the schedule group appears.
        if (Daten.Betriebszeiten)
        {
            builder.OpenComponent<BetriebszeitenGruppe>(30);
            builder.AddComponentParameter(31, "Satz", Daten);
            builder.AddComponentParameter(32, "Texte", _bzTexte);
            builder.AddComponentParameter(33, "Aktiv", Aktiv);
            builder.AddComponentParameter(34, "Kennung", "km-zeitprogramm");
            builder.AddComponentParameter(35, "Geaendert", EventCallback.Factory.Create(this, Melden));
            // Keying on the record makes Blazor discard and rebuild the schedule group when a
            // different Daten object arrives, so its internal state never carries over to another
            // plant.
            builder.SetKey(Daten);
            builder.CloseComponent();
        }
    }

    /// <summary>Der Inhalt der Betriebsgruppe.</summary>
    private void BetriebInhalt(RenderTreeBuilder b)
    {
        // Everything in the operation group sits in one div. Each optional hint uses its own fixed
        // sequence number, so inputs after it keep their numbers whether or not it renders.
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-kaeltemaschine-konfiguration");

        // The device line appears only when the parent asks for it and GeraetZeile yields text,
        // which is null without a device or without any device details.
        if (GeraetZeigen && GeraetZeile is { } zeile)
        {
            Hinweiszeile(b, 2, zeile);
        }

        b.OpenComponent<Textfeld>(3);
        b.AddComponentParameter(4, "Bezeichnung", Texte.LabelName);
        b.AddComponentParameter(5, "Wert", Daten.Bezeichner);
        b.AddComponentParameter(6, "NurLesen", !Aktiv);
        // Each WertChanged callback is created with this component as receiver, so Blazor
        // re-renders this component after the handler's task completes.
        b.AddComponentParameter(7, "WertChanged", EventCallback.Factory.Create<string>(this, BeiName));
        b.CloseComponent();

        b.OpenComponent<Ganzzahlfeld>(8);
        b.AddComponentParameter(9, "Bezeichnung", Texte.LabelAnzahl);
        b.AddComponentParameter(10, "Feldname", Texte.LabelAnzahl);
        b.AddComponentParameter(11, "Wert", Daten.Anzahl);
        b.AddComponentParameter(12, "Aktiv", Aktiv);
        b.AddComponentParameter(13, "WertChanged", EventCallback.Factory.Create<int?>(this, BeiAnzahl));
        b.CloseComponent();

        // Folgeschaltung is non-null only when Anzahl exceeds 1 and the device has
        // TeillastGesetzt, e.g. Anzahl 3 with partial load set formats 3 into
        // HinweisFolgeschaltung.
        if (Folgeschaltung is { } folge)
        {
            Hinweiszeile(b, 14, folge);
        }

        b.OpenComponent<Zahlenfeld>(15);
        b.AddComponentParameter(16, "Bezeichnung", Texte.LabelVorlauf);
        b.AddComponentParameter(17, "Feldname", Texte.LabelVorlauf);
        b.AddComponentParameter(18, "Einheit", Texte.EinheitGradC);
        b.AddComponentParameter(19, "Wert", Daten.KuehlVorlauf);
        // The placeholder shows the smallest of the device's Kaltwasserstuetzstellen to one
        // decimal place, or a dash when there is no device or the list is empty.
        b.AddComponentParameter(20, "Platzhalter", PlatzhalterVorlauf);
        b.AddComponentParameter(21, "Aktiv", Aktiv);
        b.AddComponentParameter(22, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiVorlauf));
        b.CloseComponent();

        // The minimum chilled-water hint appears only when the device defines KaltwasserMin,
        // rounded to one decimal place.
        if (Daten.Geraet?.KaltwasserMin is { } minimum)
        {
            Hinweiszeile(b, 23, string.Format(CultureInfo.CurrentCulture, Texte.HinweisVorlaufMin, Zahl(minimum, 1)));
        }

        b.OpenComponent<Zahlenfeld>(24);
        b.AddComponentParameter(25, "Bezeichnung", Texte.LabelHilfsstrom);
        b.AddComponentParameter(26, "Feldname", Texte.LabelHilfsstrom);
        b.AddComponentParameter(27, "Einheit", Texte.EinheitProzent);
        // The record stores a share from 0 to 1 and the field shows percent; rounding to six
        // places removes floating noise, e.g. 0.07 * 100 = 7.000000000000001 displays as 7.
        b.AddComponentParameter(28, "Wert", AnteilAlsProzent(Daten.KuehlHilfsstromanteil));
        b.AddComponentParameter(29, "Platzhalter", "0");
        // The lower bound of 0 is passed to the field; no upper bound is set here.
        b.AddComponentParameter(30, "Min", (double?)0d);
        b.AddComponentParameter(31, "Aktiv", Aktiv);
        b.AddComponentParameter(32, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiHilfsstrom));
        b.CloseComponent();

        Hinweiszeile(b, 33, Texte.HinweisHilfsstrom);

        // The resource text receives the count as its only format argument, e.g. 4 when one copy
        // stands for four plants.
        if (AnlagenJeKopie > 1)
        {
            Hinweiszeile(b, 34, string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.SIMKONF_KAELTE_GILT_FUER, AnlagenJeKopie));
        }

        b.OpenComponent<Auswahlfeld>(35);
        b.AddComponentParameter(36, "Bezeichnung", Texte.LabelTraeger);
        // Uses TraegerEintraege, so a stored carrier id missing from the offered list still
        // appears as a "#id" entry instead of clearing the selection.
        b.AddComponentParameter(37, "Eintraege", TraegerEintraege);
        b.AddComponentParameter(38, "Auswahl", Daten.KuehlCarrierId);
        b.AddComponentParameter(39, "Platzhalter", Texte.PlatzhalterTraeger);
        b.AddComponentParameter(40, "Aktiv", Aktiv);
        b.AddComponentParameter(41, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiTraeger));
        b.CloseComponent();

        b.OpenComponent<Schalter>(42);
        b.AddComponentParameter(43, "Bezeichnung", Texte.LabelZaehler);
        b.AddComponentParameter(44, "Wert", Daten.KuehlEigenerZaehler);
        b.AddComponentParameter(45, "Aktiv", Aktiv);
        b.AddComponentParameter(46, "WertChanged", EventCallback.Factory.Create<bool>(this, BeiZaehler));
        b.CloseComponent();

        // TraegerAbweichend is true only for a positive carrier id that differs from
        // ProjektStromtraeger; the meter hint shows in every other case, including no selection.
        if (!TraegerAbweichend)
        {
            Hinweiszeile(b, 47, Texte.HinweisZaehler);
        }

        Hinweiszeile(b, 48, Texte.HinweisReihenfolge);

        // Any validity text the record carries is shown as-is; blank or whitespace-only text is
        // skipped.
        if (!string.IsNullOrWhiteSpace(Daten.Zulaessigkeit))
        {
            Hinweiszeile(b, 49, Daten.Zulaessigkeit);
        }

        // This is the air-cooled counterpart to the return-cooling group rendered in
        // BuildRenderTree.
        if (Rueckkuehlung != null && Daten.Geraet is { Luftgekuehlt: true })
        {
            Hinweiszeile(b, 50, Texte.HinweisRkwLuft);
        }

        // Air-cooled devices without R744 do not get the Kopplung group, so this hint explains its
        // absence; sorption machines get their own hint below.
        if (Kopplung != null && Daten.Geraet is { Luftgekuehlt: true } && !Daten.KreisprozessR744 && !IstSorption)
        {
            Hinweiszeile(b, 51, Texte.HinweisKwnLuft);
        }

        // For sorption machines the Kopplung group is never rendered. If Kopplung is still marked
        // active, a second hint and, while editing is allowed, a button to switch it off appear.
        if (Kopplung != null && IstSorption)
        {
            Hinweiszeile(b, 52, Texte.HinweisKwnSorption);
            if (Daten.KopplungAktiv)
            {
                Hinweiszeile(b, 53, Texte.HinweisKwnSorptionAktiv);
                if (Aktiv)
                {
                    b.OpenElement(54, "button");
                    b.AddAttribute(55, "type", "button");
                    b.AddAttribute(56, "class", "epos-knopf epos-kaeltemaschine-kopplung-abschalten");
                    // The button handler sets KopplungAktiv to false and reports the change; after
                    // re-rendering, the active hint and the button disappear.
                    b.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiKopplungAbschalten));
                    b.AddContent(58, Texte.KnopfKwnAbschalten);
                    b.CloseElement();
                }
            }
        }

        b.CloseElement();
    }

    /// <summary>Der Inhalt der Rueckkuehlungsgruppe (Backlog 150 PUNKT 27).</summary>
    private RenderFragment RueckkuehlungInhalt(RueckkuehlungGaben rk) => b =>
    {
        // Return-cooling content: selection box, then either the chosen reading with its hints or
        // a "none" hint, then the empty-catalog note, the changed-selection hint and the optional
        // buttons.
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-kaeltemaschine-rueckkuehlung");

        b.OpenComponent<Auswahlfeld>(2);
        b.AddComponentParameter(3, "Bezeichnung", Texte.LabelRueckkuehlwerk);
        // Entries are rebuilt on each render from the catalog and the record's stored copy.
        b.AddComponentParameter(4, "Eintraege", RueckkuehlwerkEintraege(rk));
        b.AddComponentParameter(5, "Auswahl", Daten.RueckkuehlwerkWahl);
        b.AddComponentParameter(6, "Platzhalter", Texte.RueckkuehlwerkKeins);
        b.AddComponentParameter(7, "Aktiv", Aktiv);
        b.AddComponentParameter(8, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiRueckkuehlwerk));
        b.CloseComponent();

        // Null when nothing is selected or the selected id is found neither as the copy nor in the
        // catalog; both cases fall into the "none" branch.
        var lesung = GewaehlteLesung(rk);
        if (lesung != null)
        {
            b.OpenComponent<Formularraster>(9);
            b.AddAttribute(10, "KindInhalt", LesungZeilen(lesung));
            b.CloseComponent();

            // Evaporative plants get a humidity hint only when the climate data lacks humidity,
            // and always a second hint of their own.
            if (lesung.Verdunstungskuehlanlage && !rk.KlimaMitFeuchte)
            {
                Hinweiszeile(b, 11, Texte.HinweisRkwFeuchte);
            }
            if (lesung.Verdunstungskuehlanlage)
            {
                Hinweiszeile(b, 12, Texte.HinweisRkwBimschv);
            }
            // The fan power hint formats VentilatorKw to two decimal places.
            if (lesung.VentilatorKw is { } ventilator)
            {
                Hinweiszeile(b, 13, string.Format(CultureInfo.CurrentCulture, Texte.HinweisRkwVentilator, Zahl(ventilator, 2)));
            }
        }
        else
        {
            Hinweiszeile(b, 14, Texte.HinweisRkwKeins);
            // Without a reading, R744Herleitung(null) adds a hint only for the R744 process.
            if (R744Herleitung(null) is { } herleitung)
            {
                Hinweiszeile(b, 15, herleitung);
            }
        }

        // An empty catalog adds a note with role "note", independently of whether something is
        // selected.
        if (rk.Katalog.Count == 0)
        {
            b.OpenElement(16, "p");
            b.AddAttribute(17, "class", "epos-leisezeile epos-kaeltemaschine-rueckkuehlung-leer");
            b.AddAttribute(18, "role", "note");
            b.AddContent(19, Texte.RueckkuehlwerkKatalogLeer);
            b.CloseElement();
        }

        // Shown when the current selection differs from the stored return-cooling unit.
        if (RueckkuehlwerkGeaendert)
        {
            Hinweiszeile(b, 20, Texte.HinweisRkwWahl);
        }

        // The button row exists only when the parent handles RueckkuehlwerkeOeffnen; the "new"
        // button also needs an empty catalog, a RueckkuehlwerkNeu handler and editing enabled.
        if (RueckkuehlwerkeOeffnen.HasDelegate)
        {
            b.OpenElement(21, "div");
            b.AddAttribute(22, "class", "epos-kaeltemaschine-rueckkuehlung-knoepfe");
            if (rk.Katalog.Count == 0 && RueckkuehlwerkNeu.HasDelegate && Aktiv)
            {
                b.OpenElement(23, "button");
                b.AddAttribute(24, "type", "button");
                b.AddAttribute(25, "class", "epos-knopf epos-kaeltemaschine-rueckkuehlwerk-neu");
                // Both buttons only forward to parent callbacks; neither changes Daten nor calls
                // Melden.
                b.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RueckkuehlwerkNeu.InvokeAsync()));
                b.AddContent(27, Texte.KnopfRueckkuehlwerkNeu);
                b.CloseElement();
            }
            b.OpenElement(28, "button");
            b.AddAttribute(29, "type", "button");
            b.AddAttribute(30, "class", "epos-knopf epos-kaeltemaschine-rueckkuehlwerke");
            b.AddAttribute(31, "title", Texte.KnopfRueckkuehlwerke);
            b.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RueckkuehlwerkeOeffnen.InvokeAsync()));
            b.AddContent(33, Texte.KnopfRueckkuehlwerke);
            b.CloseElement();
            b.CloseElement();
        }

        b.CloseElement();
    };

    /// <summary>Die Zeilen der gewaehlten Lesung, nach der Annaeherung die R744-Herleitung.</summary>
    private RenderFragment LesungZeilen(RueckkuehlwerkLesung lesung) => b =>
    {
        // Each label and value pair of the reading becomes a read-only text field, in the order
        // the reading lists them.
        foreach (var (bezeichnung, wert) in lesung.Zeilen)
        {
            b.OpenComponent<Textfeld>(0);
            b.AddComponentParameter(1, "Bezeichnung", bezeichnung);
            b.AddComponentParameter(2, "Wert", wert);
            b.AddComponentParameter(3, "NurLesen", true);
            // Keys must be unique among siblings, so labels within one reading must not repeat,
            // because Blazor rejects duplicate keys.
            b.SetKey(bezeichnung);
            b.CloseComponent();
            // The R744 derivation is inserted right after the row whose label equals the approach
            // resource text; for other processes R744Herleitung returns null and nothing is
            // inserted.
            if (bezeichnung == WindowsFormsApplication1.MyResource.Resource.RKW_GRUPPE_ANNAEHERUNG
                && R744Herleitung(lesung) is { } herleitung)
            {
                Hinweiszeile(b, 4, herleitung);
            }
        }
    };

    /// <summary>Eine Herleitungszeile mit dem gegebenen Text.</summary>
    private static void Hinweiszeile(RenderTreeBuilder b, int sequenz, string text)
    {
        // The region gives each hint its own sequence space, so the inner numbers 0 and 1 never
        // clash with the caller's numbers, and the loop in LesungZeilen can reuse sequence 4 on
        // every pass.
        b.OpenRegion(sequenz);
        b.OpenComponent<Herleitungszeile>(0);
        b.AddComponentParameter(1, "Text", text);
        b.CloseComponent();
        b.CloseRegion();
    }

    /// <summary>Die Hinweiszeile zur Folgeschaltung der gleichen Leistungsstufe (Backlog 155 PUNKT 8 U.A.).</summary>
    internal string Folgeschaltung => Daten.Anzahl is { } anzahl && anzahl > 1 && (Daten.Geraet?.TeillastGesetzt ?? false) ? string.Format(CultureInfo.CurrentCulture, Texte.HinweisFolgeschaltung, anzahl) : null;

    private Task BeiName(string wert)
    {
        // A null name from the field is stored as an empty string, so Bezeichner is never set to
        // null here.
        Daten.Bezeichner = wert ?? "";
        return Melden();
    }

    private Task BeiAnzahl(int? wert)
    {
        Daten.Anzahl = wert;
        return Melden();
    }

    private Task BeiVorlauf(double? wert)
    {
        Daten.KuehlVorlauf = wert;
        return Melden();
    }

    /// <summary>Hilfsstrom in Prozent(SIMKONF.DAT abweichend: Eingabe %, Zahlenblatt Anteil 0..1; Backlog 146 PUNKT 24).</summary>
    private Task BeiHilfsstrom(double? prozent)
    {
        // Converts back from percent, e.g. an input of 25 stores 0.25; clearing the field stores
        // null.
        Daten.KuehlHilfsstromanteil = ProzentAlsAnteil(prozent);
        return Melden();
    }

    private Task BeiTraeger(int? id)
    {
        Daten.KuehlCarrierId = id;
        return Melden();
    }

    private Task BeiZaehler(bool wert)
    {
        Daten.KuehlEigenerZaehler = wert;
        return Melden();
    }

    /// <summary>Hebt die nach R744 zusammengezogene Annaeherung ebenfalls hervor (Backlog 147 PUNKT 19).</summary>
    internal string R744Herleitung(RueckkuehlwerkLesung lesung)
    {
        // Returns null for every plant that does not use the R744 process, which suppresses all
        // R744 hints.
        if (!Daten.KreisprozessR744)
        {
            return null;
        }
        if (lesung == null)
        {
            // Without a reading, the fixed value 10 is formatted to one decimal place, giving
            // "10".
            return string.Format(CultureInfo.CurrentCulture, Texte.HinweisRkwR744Keins, Zahl(10d, 1));
        }
        // Wet readings take precedence over humidifying ones, and anything else counts as dry; the
        // chosen text receives AnnaeherungK to one decimal place.
        var tafel = lesung.Nass ? Texte.HinweisRkwR744Kuehlturm
            : lesung.Befeuchtend ? Texte.HinweisRkwR744Adiabat : Texte.HinweisRkwR744Trocken;
        return string.Format(CultureInfo.CurrentCulture, tafel, Zahl(lesung.AnnaeherungK, 1));
    }

    private Task Melden()
    {
        // The single path by which edits reach the parent; child groups receive callbacks to this
        // same method.
        return Geaendert.InvokeAsync();
    }

    /// <summary>Gibt an, ob es eine Absorptionsmaschine ist — am Antrieb (SIMKONF.DAT, abweichend 138) oder am Geraet.</summary>
    private bool IstSorption => Daten.SorptionGeraet != null || (Daten.Geraet?.Sorption ?? false);

    /// <summary>Meldet die Hinweiszeilen der Kopplung (Backlog 147 PUNKT 15).</summary>
    public IReadOnlyList<string> KopplungHinweise(KopplungGaben kg)
    {
        // Hints are collected in a fixed order, so the list can hold zero to three entries.
        var liste = new List<string>();
        if (KopplungHinweisregeln.ZieleUnvollstaendig(Daten))
        {
            liste.Add(Texte.HinweisKwnZiele);
        }
        if (KopplungHinweisregeln.AusMitZielen(Daten))
        {
            liste.Add(Texte.HinweisKwnAus);
        }
        // When the Ak3 condition applies, its hint replaces the temperature-pair hint, so at most
        // one of the two is added.
        var bindet = kg.Ak3 && KopplungszielWahl.Gebaeudeziel(Daten);
        if (bindet)
        {
            liste.Add(Texte.HinweisKwnAk3);
        }
        if (!bindet && KopplungHinweisregeln.OhneTemperaturquelle(Daten, kg))
        {
            liste.Add(Texte.HinweisKwnTemperaturpaar);
        }
        return liste;
    }

    /// <summary>Die Wasser-Rueckkuehl-Felder nach R744 (Backlog 157 PUNKT 29).</summary>
    private RenderFragment WrgFelder(KopplungGaben kg, string gruppenname) => __builder =>
    {
        // Renders the WRG fields with the same group name as the surrounding Kopplung group, so
        // their inputs join that named group.
        __builder.OpenComponent<KopplungWrgFelder>(0);
        __builder.AddComponentParameter(1, "Daten", Daten);
        __builder.AddComponentParameter(2, "Gaben", kg);
        __builder.AddComponentParameter(3, "Texte", Texte.Wrg);
        __builder.AddComponentParameter(4, "Gruppenname", gruppenname);
        __builder.AddComponentParameter(5, "Aktiv", Aktiv);
        __builder.AddComponentParameter(6, "Geaendert", EventCallback.Factory.Create(this, Melden));
        __builder.CloseComponent();
    };

    /// <summary>Der Anteil 0..1, den Datei und Zahlenblatt ausweisen, in die Prozentzahl, die die Eingabe zeigt (Backlog 147 PUNKT 18).</summary>
    public static double? AnteilAlsProzent(double? anteil) =>
        anteil is { } a ? Math.Round(a * 100, 6) : null;

    /// <summary>Die Prozentzahl der Eingabe in den Anteil 0..1 (Backlog 147 PUNKT 18).</summary>
    public static double? ProzentAlsAnteil(double? prozent) =>
        prozent is { } p ? p / 100 : null;

    /// <summary>Abweichend vom Projektstromtraeger (Backlog 146 PUNKT 25).</summary>
    private bool TraegerAbweichend => Daten.KuehlCarrierId is { } t and > 0 && t != ProjektStromtraeger;

    /// <summary>Der Vorrat zuzueglich einer veralteten, im Auswahlfeld gehaltenen Bindung (TUI1 dlgkmkonf.cpp).</summary>
    private IReadOnlyList<(int Id, string Bezeichnung)> TraegerEintraege
    {
        get
        {
            // Copies the offered carriers; a stored id that is missing is added at the end as "#"
            // plus the id, e.g. id 12 gives "#12", so the box can still show it.
            var liste = new List<(int Id, string Bezeichnung)>(Stromtraeger);
            if (Daten.KuehlCarrierId is { } id && !liste.Any(e => e.Id == id))
            {
                liste.Add((id, "#" + id.ToString(CultureInfo.InvariantCulture)));
            }
            return liste;
        }
    }

    /// <summary>Der kleinste Vorlauf als Richtwert (Backlog 148 PUNKT 24).</summary>
    private string PlatzhalterVorlauf =>
        string.Format(CultureInfo.CurrentCulture, Texte.PlatzhalterVorlauf,
            Daten.Geraet?.Kaltwasserstuetzstellen is { Count: > 0 } s ? Zahl(s.Min(), 1) : "—");

    /// <summary>Das Kennzeichen in der Sprache der SIMKONF.DAT (Backlog 146 PUNKT 23).</summary>
    public string GeraetZeile
    {
        get
        {
            // Builds the device line from up to four parts, skipping each missing or blank one.
            var geraet = Daten.Geraet;
            if (geraet == null)
            {
                return null;
            }
            var anteile = new List<string>();
            if (!string.IsNullOrWhiteSpace(geraet.Bezeichner))
            {
                anteile.Add(geraet.Bezeichner);
            }
            if (geraet.Nennkaelteleistung is { } nk)
            {
                anteile.Add(Zahl(nk, 1) + " " + Texte.EinheitKw);
            }
            if (geraet.NennEer is { } eer)
            {
                anteile.Add(Texte.LabelNennEer + " " + Zahl(eer, 2));
            }
            if (!string.IsNullOrWhiteSpace(geraet.Rueckkuehlart))
            {
                anteile.Add(geraet.Rueckkuehlart);
            }
            // Parts are joined with " · " and placed into the resource template, e.g. name, "50
            // kW" and the EER label with "3.25" become one line; with no parts the result is null.
            return anteile.Count == 0 ? null
                : string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.KMK_GERAET_ZEILE,
                    string.Join(" · ", anteile));
        }
    }

    /// <summary>Meldet die Liste des Rueckkuehlwerke-Kastens (Backlog 148 PUNKT 25).</summary>
    internal IReadOnlyList<(int Id, string Bezeichner)> RueckkuehlwerkEintraege(RueckkuehlungGaben rk)
    {
        // Catalog entries come first, in catalog order, as (Id, Text).
        var eintraege = rk.Katalog.Select(e => (e.Id, e.Text)).ToList();
        // Eine Wahl, die keines der Projektdateien-Werke ist: die «Kopie aus …» (Backlog 150 PUNKT 27).
        if (Daten.Rueckkuehlwerk is { } kopie
            && (Daten.RueckkuehlwerkWahl == -1 || !(kopie.StammId.HasValue && eintraege.Any(e => e.Id == kopie.StammId))))
        {
            // The stored copy is offered under id -1 at the top when -1 is selected or when its
            // StammId is missing or absent from the catalog; otherwise its catalog entry already
            // represents it.
            eintraege.Insert(0, (-1, string.Format(CultureInfo.CurrentCulture, Texte.RueckkuehlwerkProjektkopie, kopie.Bezeichner)));
        }
        // A selection that still has no entry is added at the end as "#" plus the id, so the box
        // keeps displaying it.
        if (Daten.RueckkuehlwerkWahl is { } id && !eintraege.Any(e => e.Id == id))
        {
            eintraege.Add((id, "#" + id.ToString(CultureInfo.InvariantCulture)));
        }
        return eintraege;
    }

    /// <summary>Die Lesung zur Wahl, die Kopie ueber der Projektdatei (Backlog 150 PUNKT 27).</summary>
    internal RueckkuehlwerkLesung GewaehlteLesung(RueckkuehlungGaben rk)
    {
        // No selection means no reading.
        if (Daten.RueckkuehlwerkWahl is not { } id)
        {
            return null;
        }
        // The stored copy wins over the catalog when -1 is selected or the selected id equals the
        // copy's StammId, so edits in the copy are shown instead of the catalog version.
        if (Daten.Rueckkuehlwerk is { } kopie && (id == -1 || kopie.StammId == id))
        {
            return kopie;
        }
        // Otherwise the reading comes from the first catalog entry with that id, or null if there
        // is none.
        return rk.Katalog.FirstOrDefault(e => e.Id == id)?.Lesung;
    }

    /// <summary>Gibt an, ob die Wahl vom gespeicherten Rueckkuehlwerk abweicht (Backlog 150 PUNKT 27).</summary>
    private bool RueckkuehlwerkGeaendert
    {
        get
        {
            var kopie = Daten.Rueckkuehlwerk;
            // A copy without StammId counts as -1, matching the id under which
            // RueckkuehlwerkEintraege offers it; without a copy the baseline is null.
            int? stamm = kopie != null ? kopie.StammId ?? -1 : null;
            var wahl = Daten.RueckkuehlwerkWahl;
            // Selecting the copy itself never counts as a change. Otherwise the selection is
            // compared with the baseline: copy with StammId 5 and selection 5 gives false,
            // selection 8 gives true, and no copy with no selection gives false.
            if (kopie != null && wahl == -1)
                return false;
            return wahl != stamm;
        }
    }

    /// <summary>Lieferung an die Modellbildung (Backlog 147 PUNKT 15).</summary>
    [Parameter] public KopplungGaben Kopplung { get; set; }

    /// <summary>Lieferung des Sorptionsantriebs (Backlog 156 PUNKT 28).</summary>
    [Parameter] public SorptionAnlageGaben Sorption { get; set; }

    /// <summary>Liefert die Rueckkuehlung, sobald ein Wasser-Rueckkuehlkreis vorhanden ist (Backlog 147 PUNKT 19).</summary>
    [Parameter] public RueckkuehlungGaben Rueckkuehlung { get; set; }

    /// <summary>Ruft die geteilte Rueckkuehlwerke-Tabelle auf (Backlog 150 PUNKT 27).</summary>
    [Parameter] public EventCallback RueckkuehlwerkeOeffnen { get; set; }

    /// <summary>Legt ein leeres Rueckkuehlwerk in den Wahlvorrat (Backlog 150 PUNKT 27).</summary>
    [Parameter] public EventCallback RueckkuehlwerkNeu { get; set; }

    private Task BeiRueckkuehlwerk(int? id)
    {
        // Only the selection is stored; the copy in Daten.Rueckkuehlwerk is left as it is.
        Daten.RueckkuehlwerkWahl = id;
        return Melden();
    }

    /// <summary>Beendet die Kopplung einer Sorptionsanlage (Backlog 162 PUNKT 31).</summary>
    private Task BeiKopplungAbschalten()
    {
        // Only the flag is cleared; the Kopplung targets stored on the record stay untouched.
        Daten.KopplungAktiv = false;
        return Melden();
    }

    /// <summary>Die Zahl mit der angegebenen Stellenzahl (Backlog 141 PUNKT 20).</summary>
    internal static string Zahl(double? wert, int stellen)
    {
        // A missing value formats as an empty string.
        if (wert is null)
        {
            return "";
        }
        // Rounds first and then formats with optional decimals, so trailing zeros vanish: 3.14159
        // with 2 places gives "3.14", 2.0 gives "2". Math.Round rounds midpoints to even, so 2.5
        // with 0 places gives "2".
        var g = Math.Round(wert.Value, stellen);
        return g.ToString("0." + new string('#', Math.Max(stellen, 1)), CultureInfo.CurrentCulture);
    }
}
