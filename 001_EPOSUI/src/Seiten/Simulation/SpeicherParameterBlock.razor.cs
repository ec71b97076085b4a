/*
 * A Blazor component that renders one storage unit's settings as grouped form fields and writes
 * each edit back through a service callback. BuildRenderTree reads every displayed value from the
 * Daten object. Each change handler first updates Daten through a setter delegate, then Schreiben
 * sends a field key and a text value to Dienste.SpeicherfeldSchreiben and keeps the returned text
 * and success flag for a status line. Some setters also recompute derived values: the SoC kWh
 * texts after SoC or capacity edits, which options are available after the calculation type
 * changes, and the price series list after the price source changes.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Simulation;

// Alle Parameter eines Speichers an einer Stelle:
// Variantenstatus, Ladestand-Grenzen und ihre kWh-Gegenrechnung, Ladeleistung,
// Kapazität, Ladeschwellwert, Betriebsart, Berechnungsart, PeakZiel, die drei
// Quellenschalter, die Wirtschaftsparameter sowie die Preisquelle.
public class SpeicherParameterBlock : ComponentBase
{
    /// <summary>
    /// Supplies the write callback and the price series lookup. When it is null or has no
    /// SpeicherfeldSchreiben, Schreibbar is false, which turns Aktiv off and disables every
    /// editable field.
    /// </summary>
    [Parameter]
    public SimulationErgebnisDienste? Dienste { get; set; }

    /// <summary>
    /// True disables all editable fields through Aktiv, whatever the other conditions are.
    /// </summary>
    [Parameter]
    public bool Gesperrt { get; set; }

    // Text aus dem letzten Schreiben eines Speicherfelds.
    public string? Meldung => _meldung;

    /// <summary>
    /// Change handlers assign to this instance's properties in place rather than raising a change
    /// event, so it must be a reference type shared with whoever reads the values back.
    /// </summary>
    [Parameter]
    public SpeicherParameterDaten Daten { get; set; } = new();

    /// <summary>
    /// Holds the negated Erfolg of the last write and picks the warning class for the message
    /// paragraph.
    /// </summary>
    private bool _meldungWarnung;

    /// <summary>
    /// All three conditions must hold; if any one fails, every field that uses Aktiv is shown
    /// read-only.
    /// </summary>
    private bool Aktiv => !Gesperrt && Daten.VarianteVorhanden && Schreibbar;

    /// <summary>
    /// Power and capacity also need GeraetegroesseAenderbar. When that is false, a hint paragraph
    /// is rendered below the device group.
    /// </summary>
    private bool GeraetAktiv => Aktiv && Daten.GeraetegroesseAenderbar;

    private bool Schreibbar => Dienste?.SpeicherfeldSchreiben != null;

    /// <summary>
    /// Starts empty, so no message paragraph appears until a write has returned non-empty text.
    /// </summary>
    private string? _meldung = "";

    /// <summary>
    /// Sequence numbers are fixed literals, including those inside conditional blocks, so Blazor's
    /// diff can match elements across renders when blocks appear or vanish. Each group is built the
    /// same way: a Gruppenkopf title, a div, and a single-column Formularraster whose KindInhalt
    /// fragment holds the fields.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-simerg-speicherparameter");

        builder.OpenElement(2, "p");
        // The status line gets the warning class when there is no variant. In that case Aktiv is
        // also false.
        builder.AddAttribute(3, "class", Daten.VarianteVorhanden ? "epos-simerg-status" : "epos-simerg-status epos-simerg-warn");
        builder.AddContent(4, Daten.Variantenstatus);
        builder.CloseElement();

        if (!string.IsNullOrEmpty(_meldung))
        {
            builder.OpenElement(5, "p");
            builder.AddAttribute(6, "class", _meldungWarnung ? "epos-simerg-status epos-simerg-warn" : "epos-simerg-status");
            builder.AddContent(7, _meldung);
            builder.CloseElement();
        }

        // Gerät
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "epos-simerg-felder");
        builder.OpenComponent<Formularraster>(10);
        builder.AddComponentParameter(11, "Einspaltig", true);
        // The fragment runs when Formularraster renders it, so it reads Daten as it is at that
        // moment and not as it was when BuildRenderTree started.
        builder.AddAttribute(12, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Zahlenfeld>(13);
            inhalt.AddComponentParameter(14, "Bezeichnung", MyResource.Resource.SP_PARAM_LABEL_SOC_MIN);
            // Zahlenfeld takes a nullable value. A cleared field comes back as null, and Zahl
            // turns that into 0 before storing and writing.
            inhalt.AddComponentParameter(15, "Wert", (double?)Daten.SoCMinProzent);
            inhalt.AddComponentParameter(16, "Einheit", "%");
            inhalt.AddComponentParameter(17, "Aktiv", Aktiv);
            inhalt.AddComponentParameter(18, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Zahl("SOC_MIN", w, SoCMinGesetzt)));
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(19, "\r\n                ");
            inhalt.OpenElement(20, "span");
            inhalt.AddAttribute(21, "class", "epos-simerg-aequivalent");
            // Empty while the capacity is 0 or below, because SoCText then returns an empty
            // string.
            inhalt.AddContent(22, Daten.SoCMinKwh);
            inhalt.CloseElement();
            inhalt.AddMarkupContent(23, "\r\n\r\n                ");

            inhalt.OpenComponent<Zahlenfeld>(24);
            inhalt.AddComponentParameter(25, "Bezeichnung", MyResource.Resource.SP_PARAM_LABEL_SOC_MAX);
            inhalt.AddComponentParameter(26, "Wert", (double?)Daten.SoCMaxProzent);
            inhalt.AddComponentParameter(27, "Einheit", "%");
            inhalt.AddComponentParameter(28, "Aktiv", Aktiv);
            inhalt.AddComponentParameter(29, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Zahl("SOC_MAX", w, SoCMaxGesetzt)));
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(30, "\r\n                ");
            inhalt.OpenElement(31, "span");
            inhalt.AddAttribute(32, "class", "epos-simerg-aequivalent");
            inhalt.AddContent(33, Daten.SoCMaxKwh);
            inhalt.CloseElement();
            inhalt.AddMarkupContent(34, "\r\n\r\n                ");

            inhalt.OpenComponent<Zahlenfeld>(35);
            inhalt.AddComponentParameter(36, "Bezeichnung", MyResource.Resource.SP_PARAM_LABEL_LADELEISTUNG);
            inhalt.AddComponentParameter(37, "Wert", (double?)Daten.LadeleistungKw);
            inhalt.AddComponentParameter(38, "Einheit", "kW");
            // Uses GeraetAktiv, so this field stays locked when the device size may not change,
            // even while the other fields are editable.
            inhalt.AddComponentParameter(39, "Aktiv", GeraetAktiv);
            inhalt.AddComponentParameter(40, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Zahl("LEISTUNG", w, v => Daten.LadeleistungKw = v)));
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(41, "\r\n                ");

            inhalt.OpenComponent<Zahlenfeld>(42);
            inhalt.AddComponentParameter(43, "Bezeichnung", MyResource.Resource.SP_PARAM_LABEL_KAPAZITAET);
            inhalt.AddComponentParameter(44, "Wert", (double?)Daten.KapazitaetKwh);
            inhalt.AddComponentParameter(45, "Einheit", "kWh");
            inhalt.AddComponentParameter(46, "Aktiv", GeraetAktiv);
            inhalt.AddComponentParameter(47, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Zahl("KAPAZITAET", w, KapazitaetGesetzt)));
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(48, "\r\n\r\n                ");

            inhalt.OpenComponent<Zahlenfeld>(49);
            inhalt.AddComponentParameter(50, "Bezeichnung", MyResource.Resource.SP_PARAM_LABEL_LADESCHWELLE);
            inhalt.AddComponentParameter(51, "Wert", (double?)Daten.Ladeschwellwert);
            inhalt.AddComponentParameter(52, "Einheit", "ct/kWh");
            inhalt.AddComponentParameter(53, "Aktiv", Aktiv);
            inhalt.AddComponentParameter(54, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Zahl("LADESCHWELLE", w, v => Daten.Ladeschwellwert = v)));
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();

        if (!Daten.GeraetegroesseAenderbar)
        {
            builder.OpenElement(55, "p");
            builder.AddAttribute(56, "class", "epos-simerg-hinweis");
            builder.AddContent(57, MyResource.Resource.SP_PARAM_HINWEIS_LADELEISTUNG);
            builder.CloseElement();
        }

        // Betriebsführung
        builder.OpenComponent<Gruppenkopf>(58);
        builder.AddComponentParameter(59, "Titel", MyResource.Resource.SP_PARAM_GRUPPE_BETRIEBSFUEHRUNG);
        builder.CloseComponent();
        builder.AddMarkupContent(60, "\r\n    ");
        builder.OpenElement(61, "div");
        builder.AddAttribute(62, "class", "epos-simerg-felder");
        builder.OpenComponent<Formularraster>(63);
        builder.AddComponentParameter(64, "Einspaltig", true);
        builder.AddAttribute(65, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Auswahlfeld>(66);
            inhalt.AddComponentParameter(67, "Bezeichnung", MyResource.Resource.SP_PARAM_LABEL_BETRIEBSART);
            // The entries are (index, text) pairs built from the list. The selection is the index
            // of the stored Betriebsart, or null when that value is not in the list.
            inhalt.AddComponentParameter(68, "Eintraege", Eintraege(Daten.Betriebsarten));
            inhalt.AddComponentParameter(69, "Auswahl", Index(Daten.Betriebsarten, Daten.Betriebsart));
            inhalt.AddComponentParameter(70, "Aktiv", Aktiv);
            inhalt.AddComponentParameter(71, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, i => Wahl("BETRIEBSART", Daten.Betriebsarten, i, v => Daten.Betriebsart = v)));
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(72, "\r\n\r\n                ");

            inhalt.OpenComponent<Auswahlfeld>(73);
            inhalt.AddComponentParameter(74, "Bezeichnung", MyResource.Resource.SP_PARAM_LABEL_BERECHNUNGSART);
            inhalt.AddComponentParameter(75, "Eintraege", Eintraege(Daten.Berechnungsarten));
            inhalt.AddComponentParameter(76, "Auswahl", Index(Daten.Berechnungsarten, Daten.Berechnungsart));
            inhalt.AddComponentParameter(77, "Aktiv", Aktiv);
            inhalt.AddComponentParameter(78, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, i => Wahl("BERECHNUNGSART", Daten.Berechnungsarten, i, BerechnungsartGesetzt)));
            inhalt.CloseComponent();

            if (Daten.PeakZielMoeglich)
            {
                inhalt.OpenComponent<Zahlenfeld>(79);
                inhalt.AddComponentParameter(80, "Bezeichnung", MyResource.Resource.SP_PARAM_LABEL_PEAKZIEL);
                inhalt.AddComponentParameter(81, "Wert", (double?)Daten.PeakZiel);
                inhalt.AddComponentParameter(82, "Einheit", "kW");
                // While the adaptive switch is on, the manual peak target stays visible but cannot
                // be edited.
                inhalt.AddComponentParameter(83, "Aktiv", Aktiv && !Daten.PeakZielAdaptiv);
                inhalt.AddComponentParameter(84, "WertChanged",
                    EventCallback.Factory.Create<double?>(this, w => Zahl("PEAKZIEL", w, v => Daten.PeakZiel = v)));
                inhalt.CloseComponent();

                inhalt.OpenComponent<Schalter>(85);
                inhalt.AddComponentParameter(86, "Bezeichnung", MyResource.Resource.SP_PARAM_LABEL_PEAKZIEL_ADAPTIV);
                inhalt.AddComponentParameter(87, "Wert", Daten.PeakZielAdaptiv);
                inhalt.AddComponentParameter(88, "Aktiv", Aktiv);
                inhalt.AddComponentParameter(89, "WertChanged",
                    EventCallback.Factory.Create<bool>(this, w => Schalten("PEAKZIEL_ADAPTIV", w, v => Daten.PeakZielAdaptiv = v)));
                inhalt.CloseComponent();
            }

            inhalt.OpenComponent<Schalter>(90);
            inhalt.AddComponentParameter(91, "Bezeichnung", MyResource.Resource.SP_PARAM_LABEL_KOMPATIBILITAET);
            inhalt.AddComponentParameter(92, "Wert", Daten.Kompatibilitaet);
            // When compatibility is not possible, the switch is disabled, but its stored value is
            // kept and still shown.
            inhalt.AddComponentParameter(93, "Aktiv", Aktiv && Daten.KompatibilitaetMoeglich);
            inhalt.AddComponentParameter(94, "WertChanged",
                EventCallback.Factory.Create<bool>(this, w => Schalten("KOMPATIBILITAET", w, v => Daten.Kompatibilitaet = v)));
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();

        // The derivation text only appears together with the PeakZiel fields and only when it is
        // non-empty.
        if (Daten.PeakZielMoeglich && !string.IsNullOrEmpty(Daten.PeakHerleitung))
        {
            builder.OpenElement(95, "p");
            builder.AddAttribute(96, "class", "epos-simerg-hinweis");
            builder.AddContent(97, Daten.PeakHerleitung);
            builder.CloseElement();
        }

        builder.OpenElement(98, "p");
        builder.AddAttribute(99, "class", "epos-simerg-hinweis");
        builder.AddContent(100, MyResource.Resource.SP_PARAM_HINWEIS_KOMPATIBILITAET);
        builder.CloseElement();
        builder.AddMarkupContent(101, "\r\n\r\n    ");

        // Quellen
        builder.OpenComponent<Gruppenkopf>(102);
        builder.AddComponentParameter(103, "Titel", MyResource.Resource.SP_PARAM_GRUPPE_QUELLEN);
        builder.CloseComponent();
        builder.AddMarkupContent(104, "\r\n    ");
        builder.OpenElement(105, "div");
        builder.AddAttribute(106, "class", "epos-simerg-felder");
        builder.OpenComponent<Formularraster>(107);
        builder.AddComponentParameter(108, "Einspaltig", true);
        builder.AddAttribute(109, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Schalter>(110);
            inhalt.AddComponentParameter(111, "Bezeichnung", MyResource.Resource.SP_PARAM_CHK_PV);
            inhalt.AddComponentParameter(112, "Wert", Daten.LadenAusPv);
            inhalt.AddComponentParameter(113, "Aktiv", Aktiv);
            inhalt.AddComponentParameter(114, "WertChanged",
                EventCallback.Factory.Create<bool>(this, w => Schalten("LADEN_PV", w, v => Daten.LadenAusPv = v)));
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(115, "\r\n                ");

            inhalt.OpenComponent<Schalter>(116);
            inhalt.AddComponentParameter(117, "Bezeichnung", MyResource.Resource.SP_PARAM_CHK_BHKW);
            inhalt.AddComponentParameter(118, "Wert", Daten.LadenAusBhkw);
            inhalt.AddComponentParameter(119, "Aktiv", Aktiv);
            inhalt.AddComponentParameter(120, "WertChanged",
                EventCallback.Factory.Create<bool>(this, w => Schalten("LADEN_BHKW", w, v => Daten.LadenAusBhkw = v)));
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(121, "\r\n                ");

            inhalt.OpenComponent<Schalter>(122);
            inhalt.AddComponentParameter(123, "Bezeichnung", MyResource.Resource.SP_PARAM_CHK_NETZENTLADUNG);
            inhalt.AddComponentParameter(124, "Wert", Daten.Netzentladung);
            inhalt.AddComponentParameter(125, "Aktiv", Aktiv);
            inhalt.AddComponentParameter(126, "WertChanged",
                EventCallback.Factory.Create<bool>(this, w => Schalten("NETZENTLADUNG", w, v => Daten.Netzentladung = v)));
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(127, "\r\n                ");

            inhalt.OpenComponent<Schalter>(128);
            inhalt.AddComponentParameter(129, "Bezeichnung", MyResource.Resource.SP_PARAM_CHK_BHKW_STROMGEFUEHRT);
            inhalt.AddComponentParameter(130, "Wert", Daten.BhkwStromgefuehrt);
            // Always disabled and given no change callback, so this switch only displays
            // Daten.BhkwStromgefuehrt and can never write it.
            inhalt.AddComponentParameter(131, "Aktiv", false);
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(132, "\r\n    ");

        builder.OpenElement(133, "p");
        builder.AddAttribute(134, "class", "epos-simerg-hinweis");
        builder.AddContent(135, MyResource.Resource.SP_PARAM_HINWEIS_AUSBAUSTUFE);
        builder.CloseElement();
        builder.AddMarkupContent(136, "\r\n\r\n    ");

        // Wirtschaftlichkeit
        builder.OpenComponent<Gruppenkopf>(137);
        builder.AddComponentParameter(138, "Titel", MyResource.Resource.SP_PARAM_GRUPPE_WIRTSCHAFT);
        builder.CloseComponent();
        builder.AddMarkupContent(139, "\r\n    ");
        builder.OpenElement(140, "div");
        builder.AddAttribute(141, "class", "epos-simerg-felder");
        builder.OpenComponent<Formularraster>(142);
        builder.AddComponentParameter(143, "Einspaltig", true);
        builder.AddAttribute(144, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Zahlenfeld>(145);
            inhalt.AddComponentParameter(146, "Bezeichnung", MyResource.Resource.SP_PARAM_LABEL_KAPITALZINS);
            inhalt.AddComponentParameter(147, "Wert", (double?)Daten.Kapitalzins);
            inhalt.AddComponentParameter(148, "Einheit", "%");
            inhalt.AddComponentParameter(149, "Aktiv", Aktiv);
            inhalt.AddComponentParameter(150, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Zahl("KAPITALZINS", w, v => Daten.Kapitalzins = v)));
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(151, "\r\n                ");

            inhalt.OpenComponent<Zahlenfeld>(152);
            inhalt.AddComponentParameter(153, "Bezeichnung", MyResource.Resource.SP_PARAM_LABEL_NUTZUNGSDAUER);
            inhalt.AddComponentParameter(154, "Wert", (double?)Daten.Nutzungsdauer);
            inhalt.AddComponentParameter(155, "Einheit", "a");
            inhalt.AddComponentParameter(156, "Aktiv", Aktiv);
            inhalt.AddComponentParameter(157, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Zahl("NUTZUNGSDAUER", w, v => Daten.Nutzungsdauer = v)));
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(158, "\r\n                ");

            inhalt.OpenComponent<Zahlenfeld>(159);
            inhalt.AddComponentParameter(160, "Bezeichnung", MyResource.Resource.SP_PARAM_LABEL_LEISTUNGSPREIS);
            inhalt.AddComponentParameter(161, "Wert", (double?)Daten.Leistungspreis);
            inhalt.AddComponentParameter(162, "Einheit", "€/(kW·a)");
            inhalt.AddComponentParameter(163, "Aktiv", Aktiv);
            inhalt.AddComponentParameter(164, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Zahl("LEISTUNGSPREIS", w, v => Daten.Leistungspreis = v)));
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(165, "\r\n                ");

            inhalt.OpenComponent<Zahlenfeld>(166);
            inhalt.AddComponentParameter(167, "Bezeichnung", MyResource.Resource.SP_PARAM_LABEL_NETZLADEAUFSCHLAG);
            inhalt.AddComponentParameter(168, "Wert", (double?)Daten.Netzladeaufschlag);
            inhalt.AddComponentParameter(169, "Einheit", "ct/kWh");
            inhalt.AddComponentParameter(170, "Aktiv", Aktiv);
            inhalt.AddComponentParameter(171, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Zahl("NETZLADEAUFSCHLAG", w, v => Daten.Netzladeaufschlag = v)));
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(172, "\r\n\r\n    ");

        // Preisquelle
        builder.OpenComponent<Gruppenkopf>(173);
        builder.AddComponentParameter(174, "Titel", MyResource.Resource.PREIS_PARAM_GRUPPE_PREISQUELLE);
        builder.CloseComponent();
        builder.AddMarkupContent(175, "\r\n    ");
        builder.OpenElement(176, "div");
        builder.AddAttribute(177, "class", "epos-simerg-felder");
        builder.OpenComponent<Formularraster>(178);
        builder.AddComponentParameter(179, "Einspaltig", true);
        builder.AddAttribute(180, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Auswahlfeld>(181);
            inhalt.AddComponentParameter(182, "Bezeichnung", MyResource.Resource.PREIS_PARAM_LABEL_PREISQUELLE);
            inhalt.AddComponentParameter(183, "Eintraege", Eintraege(Daten.Preisquellen));
            inhalt.AddComponentParameter(184, "Auswahl", Index(Daten.Preisquellen, Daten.Preisquelle));
            inhalt.AddComponentParameter(185, "Aktiv", Aktiv);
            inhalt.AddComponentParameter(186, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, i => Wahl("PREISQUELLE", Daten.Preisquellen, i, PreisquelleGesetzt)));
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(187, "\r\n\r\n                ");

            inhalt.OpenComponent<Auswahlfeld>(188);
            inhalt.AddComponentParameter(189, "Bezeichnung", Daten.PreisreiheLabel);
            // Unlike the other selection fields, these entries are passed through unchanged and
            // keyed by series id, not by list index. The selection is null for ids of 0 or below.
            inhalt.AddComponentParameter(190, "Eintraege", Daten.Preisreihen);
            inhalt.AddComponentParameter(191, "Auswahl", Daten.PreisreiheId <= 0 ? null : (int?)Daten.PreisreiheId);
            inhalt.AddComponentParameter(192, "Aktiv", Aktiv && Daten.PreisreiheMoeglich);
            inhalt.AddComponentParameter(193, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, new Action<int?>(PreisreiheGesetzt)));
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(194, "\r\n\r\n                ");

            inhalt.OpenComponent<Schalter>(195);
            inhalt.AddComponentParameter(196, "Bezeichnung", MyResource.Resource.PREIS_PARAM_CHK_AUFSCHLAG);
            inhalt.AddComponentParameter(197, "Wert", Daten.Aufschlag);
            inhalt.AddComponentParameter(198, "Aktiv", Aktiv);
            inhalt.AddComponentParameter(199, "WertChanged",
                EventCallback.Factory.Create<bool>(this, w => Schalten("AUFSCHLAG", w, v => Daten.Aufschlag = v)));
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();

        if (!string.IsNullOrEmpty(Daten.Preisinfo))
        {
            builder.OpenElement(200, "p");
            // The price info is shown only when non-empty, with the warning class when
            // PreisinfoWarnung is set.
            builder.AddAttribute(201, "class", Daten.PreisinfoWarnung ? "epos-simerg-hinweis epos-simerg-warn" : "epos-simerg-hinweis");
            builder.AddContent(202, Daten.Preisinfo);
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Does nothing when there is no write callback, and then the message state stays as it was.
    /// Otherwise the callback's result replaces both the text and the warning flag. The
    /// EventCallback receiver is this component, so it re-renders after the handler and shows the
    /// new message.
    /// </summary>
    private void Schreiben(string feld, string wert)
    {
        if (Dienste?.SpeicherfeldSchreiben == null)
        {
            return;
        }
        // Daten has already been updated by the caller at this point, so a failed write leaves the
        // local value changed and only the warning message signals the failure.
        var rueckmeldung = Dienste.SpeicherfeldSchreiben(feld, wert);
        _meldung = rueckmeldung.Text;
        _meldungWarnung = !rueckmeldung.Erfolg;
    }

    /// <summary>
    /// Example: an input of 12.5 is stored as 12.5 and sent as "12.5" whatever the UI culture is.
    /// An emptied field (null) is stored and sent as 0.
    /// </summary>
    private void Zahl(string feld, double? wert, Action<double> merken)
    {
        var v = wert ?? 0d;
        merken(v);
        Schreiben(feld, v.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Switch states are sent as "1" for on and "0" for off.
    /// </summary>
    private void Schalten(string feld, bool wert, Action<bool> merken)
    {
        merken(wert);
        Schreiben(feld, wert ? "1" : "0");
    }

    /// <summary>
    /// Maps a selected index back to the same list that Eintraege was built from. A null or
    /// out-of-range index is ignored: nothing is stored or written.
    /// </summary>
    private void Wahl(string feld, IReadOnlyList<Steuerwahl> liste, int? index,
        Action<string> merken)
    {
        if (index is not { } i || i < 0 || i >= liste.Count)
        {
            return;
        }
        // The internal Wert is stored and sent, not the displayed Text.
        var wert = liste[i].Wert;
        merken(wert);
        Schreiben(feld, wert);
    }

    // Die Berechnungsart schaltet die Optionen: Kompatibilität gilt nur bei
    // Dauernutzung, das PeakZiel nur bei Peak-Shaving.
    private void BerechnungsartGesetzt(string wert)
    {
        Daten.Berechnungsart = wert;
        // The comparisons are ordinal and case-sensitive. Any other value disables both options,
        // but the stored Kompatibilitaet and PeakZiel values are not reset.
        Daten.KompatibilitaetMoeglich = string.Equals(wert, "Dauernutzung", StringComparison.Ordinal);
        Daten.PeakZielMoeglich = string.Equals(wert, "Peak-Shaving", StringComparison.Ordinal);
    }

    private void SoCMinGesetzt(double wert)
    {
        // Store first, because AequivalenteNachziehen reads the percentage from Daten.
        Daten.SoCMinProzent = wert;
        AequivalenteNachziehen();
    }

    private void SoCMaxGesetzt(double wert)
    {
        Daten.SoCMaxProzent = wert;
        AequivalenteNachziehen();
    }

    // Mit der Preisquelle die Preisreihen nachziehen.
    private void PreisquelleGesetzt(string wert)
    {
        // The new source goes into Daten before the lookup. The Wahl that called this method
        // writes PREISQUELLE afterwards.
        Daten.Preisquelle = wert;
        var nachgezogen = Dienste?.SpeicherPreisreihen?.Invoke(wert);
        // With no lookup service, or a null result, the previous label, list and id stay as they
        // were.
        if (nachgezogen is null)
        {
            return;
        }
        Daten.PreisreiheLabel = nachgezogen.Label;
        Daten.PreisreiheMoeglich = nachgezogen.Moeglich;
        Daten.Preisreihen = nachgezogen.Reihen;
        // The series id from the lookup is only kept in Daten. No PREISREIHE write happens here.
        Daten.PreisreiheId = nachgezogen.Id;
    }

    // Die Auswahl geht gleich an das Speicherfeld.
    private void PreisreiheGesetzt(int? id)
    {
        // A cleared selection becomes 0, which is written as "0" and shown as no selection because
        // Auswahl maps ids of 0 or below to null.
        Daten.PreisreiheId = id ?? 0;
        Schreiben("PREISREIHE", Daten.PreisreiheId.ToString(CultureInfo.InvariantCulture));
    }

    private void KapazitaetGesetzt(double wert)
    {
        Daten.KapazitaetKwh = wert;
        AequivalenteNachziehen();
    }

    // SoC-Prozent * Kapazität / 100.
    private void AequivalenteNachziehen()
    {
        // Example: with a capacity of 200 kWh and a SoC minimum of 10 %, 200 * 10 / 100 = 20,
        // formatted as "20.0" (N1 in the current culture) and placed into the SP_PARAM_SOC_KWH
        // format string.
        Daten.SoCMinKwh = SoCText(Daten.SoCMinProzent);
        Daten.SoCMaxKwh = SoCText(Daten.SoCMaxProzent);
    }

    /// <summary>
    /// A capacity of 0 or below gives an empty text, which also avoids showing a 0 kWh equivalent
    /// for a missing capacity.
    /// </summary>
    private string SoCText(double prozent) =>
        Daten.KapazitaetKwh <= 0d
            ? ""
            : string.Format(
                MyResource.Resource.SP_PARAM_SOC_KWH,
                (Daten.KapazitaetKwh * prozent / 100d).ToString("N1", CultureInfo.CurrentCulture));

    /// <summary>
    /// Keys are positions in the list, so a selection only means something when it is looked up
    /// against the same list in the same order, which is what Wahl does.
    /// </summary>
    private static IReadOnlyList<(int, string)> Eintraege(IReadOnlyList<Steuerwahl> liste)
    {
        var eintraege = new List<(int, string)>(liste.Count);
        for (var i = 0; i < liste.Count; i++)
        {
            eintraege.Add((i, liste[i].Text));
        }
        return eintraege;
    }

    // Fehlt der gemerkte Wert in der Liste, bleibt das Feld leer statt die
    // erste Zeile still zu unterstellen.
    private static int? Index(IReadOnlyList<Steuerwahl> liste, string wert)
    {
        // Comparison is ordinal, and when a value appears twice the first match wins.
        for (var i = 0; i < liste.Count; i++)
        {
            if (string.Equals(liste[i].Wert, wert, StringComparison.Ordinal))
            {
                return i;
            }
        }
        return null;
    }
}
