/*
 * Blazor component that renders the edit form for a buffer storage's properties from a mutable
 * PufferEigenschaftenStand, writes user input straight back into it, and checks it into
 * PspEingaben. Field changes go through Setzen or Merken. Both run the mutation and raise
 * Beruehrt, and Setzen also calls AnzeigenAktualisieren, which rebuilds the cached hint strings
 * (capacity, network hints, loading order, discharge texts) from the optional
 * PufferSpProjektDienste callbacks. The render methods read those cached strings together with
 * live properties, so a cached hint changes only after a refresh. Pruefen, and the static
 * PruefenFuer and WechselfrageFuer that build a throwaway instance, validate the state without
 * rendering it, and the first failing check supplies the error text.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Globalization;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Simulation;

public class PufferEigenschaften : ComponentBase
{
    /// <summary>
    /// The edited state object. Inputs write into it directly, and OnParametersSet compares it by
    /// reference to decide whether the cached display strings must be rebuilt.
    /// </summary>
    [Parameter, EditorRequired]
    public PufferEigenschaftenStand Stand { get; set; } = new();

    /// <summary>
    /// Optional service callbacks. When null, the component still renders, but the capacity,
    /// loading-order, automatic and network texts stay empty or fall back to placeholders, and
    /// service-based checks are skipped.
    /// </summary>
    [Parameter]
    public PufferSpProjektDienste? Dienste { get; set; }

    /// <summary>Der Katalogwahl-Block OBERHALB der Gruppen. Wo der Aufrufer keinen hat, fehlt er.</summary>
    [Parameter]
    public RenderFragment? Katalogwahl { get; set; }

    [Parameter]
    public PufferEigenschaftenTexte Texte { get; set; } = new();

    /// <summary>
    /// Lower bound of the numbered discharge priorities offered next to the automatic entry (value
    /// 0). See Prioritaetenliste.
    /// </summary>
    [Parameter]
    public int PrioMin { get; set; } = 1;

    [Parameter]
    public int PrioMax { get; set; } = 9;

    /// <summary>Die Vorgabe der Abschaltschwelle, wenn das Feld leer ist.</summary>
    [Parameter]
    public double SchwelleAusVorgabe { get; set; } = 95.0;

    /// <summary>
    /// Raised through Melden after every field change, whether or not the change also triggers a
    /// refresh of the cached display strings.
    /// </summary>
    [Parameter]
    public EventCallback Beruehrt { get; set; }

    /// <summary>
    /// Short alias so the many label lookups in the render methods stay compact.
    /// </summary>
    private PufferEigenschaftenTexte T => Texte;

    /// <summary>
    /// Exposes the capacity text cached by QmaxAnzeigen. It is an empty string when no capacity can
    /// be shown.
    /// </summary>
    public string Qmax => _qmax;

    public string NachrangAutomatik => _nachrangAutomatik;

    public string Entladeposition => _entladeposition;

    public bool IstKaeltespeicher => Stand.IstKaeltespeicher;

    public bool IstTrinkwasserspeicher => Stand.IstTrinkwasserspeicher;
    /// <summary>
    /// Used as the placeholder of the temperature field. It stays empty unless the storage carries
    /// drinking-water data, in which case it shows the default holding temperature formatted by
    /// HaltevorgabeZahl.
    /// </summary>
    public string HaltevorgabeText => Stand.Trinkwasser is null ? "" : string.Format(CultureInfo.CurrentCulture, T.VorgabeHaltetemperatur, HaltevorgabeZahl);
    /// <summary>
    /// The same temperature field changes meaning by storage type. Cold storage takes precedence
    /// over drinking-water storage when choosing the caption.
    /// </summary>
    private string BeschriftungVorlauf => IstKaeltespeicher ? T.LabelKaltVorlauf
        : IstTrinkwasserspeicher ? T.LabelHaltetemperatur : T.LabelVorlauf;
    private string BeschriftungRuecklauf => IstKaeltespeicher ? T.LabelKaltRuecklauf : T.LabelRuecklauf;
    private string BeschriftungLadeleistung => IstTrinkwasserspeicher ? T.LabelLadeleistungWt : T.LabelLadeleistung;

    /// <summary>
    /// Shown only when the catalog supplies a charging power and the user has left Ladeleistung
    /// empty. For example, a catalog value of 12.34 kW is formatted with "0.#" as 12.3 in the
    /// current culture.
    /// </summary>
    private string? KatalogLeistungHinweis =>
        Stand.Trinkwasser?.KatalogLeistungKw is { } kw && Stand.Ladeleistung is null
            ? string.Format(CultureInfo.CurrentCulture, T.HinweisKatalogLeistung, kw.ToString("0.#", CultureInfo.CurrentCulture))
            : null;
    /// <summary>
    /// Holding-temperature default formatted with at most one decimal, or an empty string without
    /// drinking-water data.
    /// </summary>
    private string HaltevorgabeZahl
    {
        get
        {
            PspTrinkwasser? tws = Stand.Trinkwasser;
            return tws is null ? "" : tws.HaltevorgabeC.ToString("0.#", CultureInfo.CurrentCulture);
        }
    }
    private string HaltegewaehltText => string.Format(CultureInfo.CurrentCulture, T.HinweisHaltetemperaturGewaehlt, HaltevorgabeZahl);
    /// <summary>
    /// Clearing Vorlauf makes the default holding temperature apply again. It goes through Setzen
    /// because the capacity text in QmaxAnzeigen depends on Vorlauf.
    /// </summary>
    private void HaltevorgabeVerwenden() =>
        Setzen(() => Stand.Vorlauf = null);

    /// <summary>
    /// Fetched lazily and cached per storage Id, so repeated renders call the service once per Id.
    /// A throwing service yields null, which hides the line. An Id of zero or below, or a missing
    /// callback, returns null without touching the cache.
    /// </summary>
    private string? Sorptionsanzeige
    {
        get
        {
            if (Stand.Id <= 0 || Dienste?.Sorptionsantrieb == null) return null;
            // The result is refetched only when the Id changes, so a changed service answer for
            // the same Id is not picked up.
            if (_sorptionsanzeigeId != Stand.Id)
            {
                _sorptionsanzeigeId = Stand.Id;
                try { _sorptionsanzeige = Dienste.Sorptionsantrieb(Stand.Id); }
                catch { _sorptionsanzeige = null; }
            }
            return _sorptionsanzeige;
        }
    }

    /// <summary>
    /// The following fields are filled by AnzeigenAktualisieren and its helpers. An empty string
    /// means the corresponding line is not rendered.
    /// </summary>
    private string _wirktNichtImVerbund = "";
    private string _wirktNichtSchichtung = "";
    private string _wirktNichtGruppe = "";
    private string _wirktNichtTemperatur = "";
    private string _nutzungFolgt = "";
    private string _leitspeicher = "";
    private string _qmax = "";
    private string _nachrangAutomatik = "";
    private string _automatik = "";
    private string _entladeposition = "";
    private string? _sorptionsanzeige;
    /// <summary>
    /// Set only when this storage has no loading order of its own but the service reports network
    /// charging for it. LadereihenfolgeInhalt then shows its summary line.
    /// </summary>
    private PspVerbundladung? _verbundladung;

    /// <summary>
    /// The test anchor distinguishes the drinking-water variant (holding temperature) from the
    /// ordinary flow/return temperature hint.
    /// </summary>
    private RenderFragment WirktNichtTemperaturZeile =>
        WirktNichtZeile(_wirktNichtTemperatur,
            Stand.Trinkwasser is not null ? "psp-wirkt-nicht-verbund-haltetemperatur" : "psp-wirkt-nicht-verbund-temperatur");
    private RenderFragment WirktNichtImVerbundZeile => WirktNichtZeile(_wirktNichtImVerbund, "psp-wirkt-nicht-verbund");
    private RenderFragment WirktNichtSchichtungZeile => WirktNichtZeile(_wirktNichtSchichtung, "psp-wirkt-nicht-verbund-schichtung");
    /// <summary>
    /// The group hint uses one text for several groups, so the caller passes the anchor that
    /// identifies the particular group.
    /// </summary>
    private RenderFragment WirktNichtGruppeZeile(string anker) => WirktNichtZeile(_wirktNichtGruppe, anker);

    /// <summary>
    /// Returns a fragment that renders a paragraph only for non-empty text. The sequence numbers 0
    /// to 3 are local to this fragment's own frame range.
    /// </summary>
    private static RenderFragment WirktNichtZeile(string text, string anker) => ziel =>
    {
        if (text.Length > 0)
        {
            ziel.OpenElement(0, "p");
            ziel.AddAttribute(1, "class", "epos-herleitung epos-simkonfig-wirktnicht");
            ziel.AddAttribute(2, "data-pruefanker", anker);
            ziel.AddContent(3, text);
            ziel.CloseElement();
        }
    };

    /// <summary>
    /// Starts at -1 so that the first read for any positive Id misses the cache and queries the
    /// service.
    /// </summary>
    private int _sorptionsanzeigeId = -1;

    /// <summary>
    /// Rows of the loading-order table. After AnzeigenAktualisieren this holds the service rows,
    /// the network charger rows, or a single placeholder row.
    /// </summary>
    private IReadOnlyList<PspLadezeile> _laden = Array.Empty<PspLadezeile>();

    /// <summary>
    /// Value 1 is translated to "temperatur" in SchichtdatenLesen. Value 0 leaves that field null.
    /// </summary>
    private IReadOnlyList<(int Wert, string Text)> BereitschaftWege =>
        [(0, T.BereitschaftTag), (1, T.BereitschaftTemperatur)];

    private IReadOnlyList<string> Ladespalten =>
        ["#", T.SpalteAnlage, T.SpalteErzeuger, T.SpalteSenke, T.SpalteLadeprio, T.SpalteLaedtBis];

    /// <summary>
    /// Values 0 to 2 are the ones read back through Hat in EingabenLesen and the service calls.
    /// Cold storage is determined by Stand.IstKaeltespeicher instead.
    /// </summary>
    private IReadOnlyList<(int Wert, string Text)> Nutzungen =>
        [
            (0, T.NutzungHeizung),
            (1, T.NutzungBrauchwasser),
            (2, T.NutzungProzess),
            (3, T.NutzungKaelte),
        ];

    private IReadOnlyList<(int Wert, string Text)> Prioritaeten =>
        Prioritaetenliste(PrioMin, PrioMax, T.PrioAutomatisch);

    /// <summary>Die Liste der wählbaren Entladeprioritäten: „automatisch" (0), dann min bis max.</summary>
    public static IReadOnlyList<(int Wert, string Text)> Prioritaetenliste(int min, int max, string automatisch)
    {
        var ziel = new List<(int Wert, string Text)> { (0, automatisch) };
        for (int p = min; p <= max; p++)
            ziel.Add((p, p.ToString(CultureInfo.CurrentCulture)));
        return ziel;
    }

    // ----- Darstellung ---------------------------------------------------------------------------

    protected override void BuildRenderTree(RenderTreeBuilder ziel)
    {
        ziel.OpenComponent<Gruppenkopf>(0);
        ziel.AddComponentParameter(1, "Titel", T.GruppeEigenschaften);
        ziel.AddAttribute(2, "KindInhalt", (RenderFragment)EigenschaftenInhalt);
        ziel.CloseComponent();

        ziel.OpenComponent<Gruppenkopf>(156);
        ziel.AddComponentParameter(157, "Titel", T.GruppeOptionen);
        ziel.AddAttribute(158, "KindInhalt", (RenderFragment)OptionenInhalt);
        ziel.CloseComponent();

        ziel.OpenComponent<Gruppenkopf>(191);
        ziel.AddComponentParameter(192, "Titel", T.GruppeSchichtung);
        ziel.AddAttribute(193, "KindInhalt", (RenderFragment)SchichtungInhalt);
        ziel.CloseComponent();

        ziel.OpenComponent<Gruppenkopf>(283);
        ziel.AddComponentParameter(284, "Titel", T.GruppeLadereihenfolge);
        ziel.AddAttribute(285, "KindInhalt", (RenderFragment)LadereihenfolgeInhalt);
        ziel.CloseComponent();
    }

    /// <summary>
    /// Help buttons come first in their own container, followed by the field grid.
    /// </summary>
    private void EigenschaftenInhalt(RenderTreeBuilder ziel)
    {
        ziel.OpenElement(3, "div");
        ziel.AddAttribute(4, "class", "epos-berechnungshilfe");
        ziel.OpenComponent<InfoKnopf>(5);
        ziel.AddComponentParameter(6, "Schluessel", "Form_PufferSp_Projekt.Grundlagen");
        ziel.AddComponentParameter(7, "StandardKurztext", MyResource.Resource.HILFE_GRUNDLAGEN_KNOPF);
        ziel.AddComponentParameter(8, "MitAssistent", false);
        ziel.CloseComponent();
        ziel.OpenComponent<InfoKnopf>(10);
        ziel.AddComponentParameter(11, "Schluessel", "Form_PufferSp_Projekt.Berechnung");
        ziel.AddComponentParameter(12, "StandardKurztext", "Berechnungsweg Pufferspeicher");
        ziel.AddComponentParameter(13, "MitAssistent", false);
        ziel.CloseComponent();
        ziel.CloseElement();

        ziel.OpenComponent<Formularraster>(15);
        ziel.AddAttribute(16, "KindInhalt", (RenderFragment)EigenschaftenRaster);
        ziel.CloseComponent();
    }

    /// <summary>
    /// Core fields of the properties group. The catalog selection is placed first, before the name
    /// field.
    /// </summary>
    private void EigenschaftenRaster(RenderTreeBuilder ziel)
    {
        ziel.AddContent(17, Katalogwahl);

        ziel.OpenComponent<Textfeld>(19);
        ziel.AddComponentParameter(20, "Bezeichnung", T.LabelBezeichner);
        ziel.AddComponentParameter(21, "Wert", Stand.Bezeichner);
        // Merken is enough for the name because none of the cached display strings depend on it.
        ziel.AddComponentParameter(22, "WertChanged",
            EventCallback.Factory.Create<string>(this, w => Merken(() => Stand.Bezeichner = w)));
        ziel.CloseComponent();

        // The origin line appears only when the storage was taken from a catalog entry.
        if (Stand.Katalogherkunft.Length > 0)
        {
            ziel.OpenComponent<Herleitungszeile>(23);
            ziel.AddComponentParameter(24, "Text",
                string.Format(CultureInfo.CurrentCulture, T.HerkunftKatalog, Stand.Katalogherkunft));
            ziel.CloseComponent();
        }

        ziel.OpenComponent<Mehrfachauswahl>(25);
        ziel.AddComponentParameter(26, "Bezeichnung", T.LabelVerwendung);
        ziel.AddComponentParameter(27, "Eintraege", Nutzungen);
        ziel.AddComponentParameter(28, "Gewaehlt", Stand.KlassenSet);
        ziel.AddComponentParameter(29, "GewaehltChanged",
            EventCallback.Factory.Create<IReadOnlyList<int>>(this, KlassenSetSetzen));
        ziel.AddComponentParameter(30, "MitSammelknoepfen", false);
        ziel.CloseComponent();

        ziel.OpenComponent<Herleitungszeile>(32);
        ziel.AddComponentParameter(33, "Text", Nutzungsherleitung);
        ziel.CloseComponent();

        // Only set while a lead storage is known. The usage then follows that storage, and this
        // line says so.
        if (_nutzungFolgt.Length > 0)
        {
            ziel.OpenElement(34, "p");
            ziel.AddAttribute(35, "class", "epos-herleitung");
            ziel.AddAttribute(36, "data-pruefanker", "psp-nutzung-folgt-leitspeicher");
            ziel.AddContent(37, _nutzungFolgt);
            ziel.CloseElement();
        }

        if (Sorptionsanzeige is { } sorption)
        {
            ziel.OpenComponent<Herleitungszeile>(38);
            ziel.AddComponentParameter(39, "Text", sorption);
            ziel.CloseComponent();
        }

        ziel.OpenComponent<Formulargruppe>(40);
        ziel.AddComponentParameter(41, "Titel", T.GruppeVolumen);
        ziel.AddAttribute(42, "KindInhalt", (RenderFragment)VolumenGruppe);
        ziel.CloseComponent();

        ziel.OpenComponent<Formulargruppe>(65);
        ziel.AddComponentParameter(66, "Titel", T.GruppeTemperaturen);
        ziel.AddAttribute(67, "KindInhalt", (RenderFragment)TemperaturGruppe);
        ziel.CloseComponent();

        ziel.OpenComponent<Formulargruppe>(116);
        ziel.AddComponentParameter(117, "Titel", T.GruppeSchwellen);
        ziel.AddAttribute(118, "KindInhalt", (RenderFragment)SchwellenGruppe);
        ziel.CloseComponent();
    }

    /// <summary>
    /// Volume goes through Setzen because the capacity text depends on it. Standby losses use
    /// Merken because BereitschaftVorschlag is evaluated on each render anyway.
    /// </summary>
    private void VolumenGruppe(RenderTreeBuilder ziel)
    {
        ziel.OpenComponent<Ganzzahlfeld>(43);
        ziel.AddComponentParameter(44, "Bezeichnung", T.LabelGesamtvolumen);
        ziel.AddComponentParameter(45, "Einheit", "l");
        ziel.AddComponentParameter(46, "Feldname", T.LabelGesamtvolumen);
        ziel.AddComponentParameter(47, "Wert", Stand.Volumen);
        ziel.AddComponentParameter(48, "WertChanged",
            EventCallback.Factory.Create<int?>(this, w => Setzen(() => Stand.Volumen = w)));
        ziel.CloseComponent();

        ziel.OpenComponent<Zahlenfeld>(50);
        ziel.AddComponentParameter(51, "Bezeichnung", T.LabelBereitschaftsverluste);
        ziel.AddComponentParameter(52, "Einheit", "kWh/24h");
        ziel.AddComponentParameter(53, "Feldname", T.LabelBereitschaftsverluste);
        ziel.AddComponentParameter(54, "Wert", Stand.Verluste);
        ziel.AddComponentParameter(55, "WertChanged",
            EventCallback.Factory.Create<double?>(this, w => Merken(() => Stand.Verluste = w)));
        ziel.CloseComponent();

        // The suggestion and its adopt button appear only while the losses count as missing,
        // according to Bereitschaftsverlustvorgabe.Fehlt.
        if (BereitschaftVorschlag is { } vorschlag)
        {
            ziel.OpenComponent<Herleitungszeile>(56);
            ziel.AddComponentParameter(57, "Text", string.Format(CultureInfo.CurrentCulture, T.HinweisBereitschaftFehlt,
                vorschlag.ToString("0.00", CultureInfo.CurrentCulture)));
            ziel.CloseComponent();
            ziel.OpenElement(59, "button");
            ziel.AddAttribute(60, "type", "button");
            ziel.AddAttribute(61, "class", "epos-knopf epos-psp-bereitschaft-vorgabe");
            ziel.AddAttribute(62, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BereitschaftVorgabeUebernehmen));
            ziel.AddContent(63, T.BtnBereitschaftVorgabe);
            ziel.CloseElement();
        }
    }

    /// <summary>
    /// Temperature fields differ by storage type. Drinking-water storage shows the holding
    /// temperature, a read-only cold-water value and the tapping temperature. The other types show
    /// flow and return.
    /// </summary>
    private void TemperaturGruppe(RenderTreeBuilder ziel)
    {
        ziel.OpenComponent<Ganzzahlfeld>(68);
        ziel.AddComponentParameter(69, "Bezeichnung", BeschriftungVorlauf);
        ziel.AddComponentParameter(70, "Einheit", "°C");
        ziel.AddComponentParameter(71, "Feldname", BeschriftungVorlauf);
        ziel.AddComponentParameter(72, "Wert", Stand.Vorlauf);
        ziel.AddComponentParameter(73, "WertChanged",
            EventCallback.Factory.Create<int?>(this, w => Setzen(() => Stand.Vorlauf = w)));
        // With drinking-water data, the placeholder shows the default that applies while the field
        // is empty.
        ziel.AddComponentParameter(74, "Platzhalter", HaltevorgabeText);
        ziel.CloseComponent();
        ziel.AddContent(76, WirktNichtTemperaturZeile);

        if (Stand.Trinkwasser is { } tws)
        {
            // The chosen-temperature note and the reset button appear only once the user has
            // overridden the default. The button clears Vorlauf again.
            if (Stand.Vorlauf is not null)
            {
                ziel.OpenElement(77, "p");
                ziel.AddAttribute(78, "class", "epos-herleitung");
                ziel.AddAttribute(79, "data-pruefanker", "psp-tws-halte-gewaehlt");
                ziel.AddContent(80, HaltegewaehltText);
                ziel.CloseElement();
                ziel.OpenElement(82, "button");
                ziel.AddAttribute(83, "type", "button");
                ziel.AddAttribute(84, "class", "epos-knopf epos-psp-halte-vorgabe");
                ziel.AddAttribute(85, "data-pruefanker", "psp-tws-halte-vorgabe");
                ziel.AddAttribute(86, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HaltevorgabeVerwenden));
                ziel.AddContent(87, T.BtnHaltetemperaturVorgabe);
                ziel.CloseElement();
            }

            ziel.OpenComponent<Zahlenfeld>(88);
            ziel.AddComponentParameter(89, "Bezeichnung", T.LabelKaltwasserProjekt);
            ziel.AddComponentParameter(90, "Einheit", "°C");
            ziel.AddComponentParameter(91, "Feldname", T.LabelKaltwasserProjekt);
            ziel.AddComponentParameter(92, "Wert", (double?)tws.KaltwasserC);
            // Shown as inactive, since the cold-water temperature comes from the drinking-water
            // data and has no change callback here.
            ziel.AddComponentParameter(93, "Aktiv", false);
            ziel.AddComponentParameter(94, "Pruefanker", "psp-tws-kaltwasser");
            ziel.CloseComponent();

            ziel.OpenComponent<Zahlenfeld>(96);
            ziel.AddComponentParameter(97, "Bezeichnung", T.LabelZapftemperatur);
            ziel.AddComponentParameter(98, "Einheit", "°C");
            ziel.AddComponentParameter(99, "Feldname", T.LabelZapftemperatur);
            ziel.AddComponentParameter(100, "Wert", Stand.TNutzBW);
            // For drinking-water storage the tapping temperature is edited here.
            // SchichtmodellGruppe hides its own TNutzBW field for this type, so the value has one
            // editor.
            ziel.AddComponentParameter(101, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Merken(() => Stand.TNutzBW = w)));
            ziel.AddComponentParameter(102, "Pruefanker", "psp-tws-zapf");
            ziel.CloseComponent();
            ziel.AddContent(103, WirktNichtImVerbundZeile);
        }
        else
        {
            ziel.OpenComponent<Ganzzahlfeld>(104);
            ziel.AddComponentParameter(105, "Bezeichnung", BeschriftungRuecklauf);
            ziel.AddComponentParameter(106, "Einheit", "°C");
            ziel.AddComponentParameter(107, "Feldname", BeschriftungRuecklauf);
            ziel.AddComponentParameter(108, "Wert", Stand.Ruecklauf);
            ziel.AddComponentParameter(109, "WertChanged",
                EventCallback.Factory.Create<int?>(this, w => Setzen(() => Stand.Ruecklauf = w)));
            ziel.CloseComponent();
            ziel.AddContent(110, WirktNichtTemperaturZeile);
        }

        // Capacity line filled by QmaxAnzeigen. An empty string gives an empty derivation line.
        ziel.OpenComponent<Herleitungszeile>(111);
        ziel.AddComponentParameter(112, "Text", _qmax);
        ziel.CloseComponent();

        if (IstKaeltespeicher)
        {
            ziel.OpenComponent<Herleitungszeile>(113);
            ziel.AddComponentParameter(114, "Text", T.HinweisKaeltespeicher);
            ziel.CloseComponent();
        }
    }

    /// <summary>
    /// Charging thresholds in percent. Their ranges and their order relative to each other are
    /// enforced only in EingabenLesen, not while typing.
    /// </summary>
    private void SchwellenGruppe(RenderTreeBuilder ziel)
    {
        ziel.OpenComponent<Zahlenfeld>(119);
        ziel.AddComponentParameter(120, "Bezeichnung", T.LabelEinschaltschwelle);
        ziel.AddComponentParameter(121, "Einheit", "%");
        ziel.AddComponentParameter(122, "Feldname", T.LabelEinschaltschwelle);
        ziel.AddComponentParameter(123, "Wert", Stand.SchwelleEin);
        ziel.AddComponentParameter(124, "WertChanged",
            EventCallback.Factory.Create<double?>(this, w => Merken(() => Stand.SchwelleEin = w)));
        ziel.CloseComponent();
        ziel.AddContent(126, WirktNichtImVerbundZeile);

        ziel.OpenComponent<Zahlenfeld>(128);
        ziel.AddComponentParameter(129, "Bezeichnung", T.LabelAbschaltschwelle);
        ziel.AddComponentParameter(130, "Einheit", "%");
        ziel.AddComponentParameter(131, "Feldname", T.LabelAbschaltschwelle);
        ziel.AddComponentParameter(132, "Wert", Stand.SchwelleAus);
        ziel.AddComponentParameter(133, "WertChanged",
            EventCallback.Factory.Create<double?>(this, w => Merken(() =>
            {
                Stand.SchwelleAus = w;
                NachrangAutomatikAnzeigen();
            })));
        ziel.CloseComponent();
        ziel.AddContent(135, WirktNichtImVerbundZeile);

        ziel.OpenComponent<Zahlenfeld>(137);
        ziel.AddComponentParameter(138, "Bezeichnung", T.LabelSchwelleNachrangig);
        ziel.AddComponentParameter(139, "Einheit", "%");
        ziel.AddComponentParameter(140, "Feldname", T.LabelSchwelleNachrangig);
        ziel.AddComponentParameter(141, "Wert", Stand.SchwelleNachrang);
        ziel.AddComponentParameter(142, "WertChanged",
            EventCallback.Factory.Create<double?>(this, w => Merken(() => Stand.SchwelleNachrang = w)));
        ziel.CloseComponent();

        if (_nachrangAutomatik.Length > 0)
        {
            ziel.OpenComponent<Herleitungszeile>(143);
            ziel.AddComponentParameter(144, "Text", _nachrangAutomatik);
            ziel.CloseComponent();
        }
        ziel.AddContent(145, WirktNichtImVerbundZeile);

        ziel.OpenComponent<Zahlenfeld>(147);
        ziel.AddComponentParameter(148, "Bezeichnung", T.LabelMindestfuellstand);
        ziel.AddComponentParameter(149, "Einheit", "%");
        ziel.AddComponentParameter(150, "Feldname", T.LabelMindestfuellstand);
        ziel.AddComponentParameter(151, "Wert", Stand.SchwelleReserve);
        ziel.AddComponentParameter(152, "WertChanged",
            EventCallback.Factory.Create<double?>(this, w => Merken(() => Stand.SchwelleReserve = w)));
        ziel.CloseComponent();
        ziel.AddContent(154, WirktNichtImVerbundZeile);
    }

    /// <summary>
    /// Options group content wrapped in the shared form grid.
    /// </summary>
    private void OptionenInhalt(RenderTreeBuilder ziel)
    {
        ziel.OpenComponent<Formularraster>(159);
        ziel.AddAttribute(160, "KindInhalt", (RenderFragment)OptionenRaster);
        ziel.CloseComponent();
    }

    /// <summary>
    /// Standby method and fresh-water module settings are not offered for drinking-water storage.
    /// The installation room temperature is shown for every type.
    /// </summary>
    private void OptionenRaster(RenderTreeBuilder ziel)
    {
        ziel.AddContent(161, WirktNichtGruppeZeile("psp-wirkt-nicht-verbund-optionen"));

        if (!IstTrinkwasserspeicher)
        {
            ziel.OpenComponent<Auswahlfeld>(162);
            ziel.AddComponentParameter(163, "Bezeichnung", T.LabelBereitschaftWeg);
            ziel.AddComponentParameter(164, "Eintraege", BereitschaftWege);
            ziel.AddComponentParameter(165, "Auswahl", Stand.BereitschaftWeg);
            ziel.AddComponentParameter(166, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, w => Merken(() => Stand.BereitschaftWeg = w ?? 0)));
            ziel.CloseComponent();
        }

        ziel.OpenComponent<Zahlenfeld>(167);
        ziel.AddComponentParameter(168, "Bezeichnung", T.LabelAufstellraum);
        ziel.AddComponentParameter(169, "Einheit", "°C");
        ziel.AddComponentParameter(170, "Feldname", T.LabelAufstellraum);
        ziel.AddComponentParameter(171, "Wert", Stand.Aufstellraum);
        ziel.AddComponentParameter(172, "WertChanged",
            EventCallback.Factory.Create<double?>(this, w => Merken(() => Stand.Aufstellraum = w)));
        ziel.CloseComponent();

        ziel.OpenComponent<Herleitungszeile>(174);
        ziel.AddComponentParameter(175, "Text", T.HinweisAufstellraum);
        ziel.CloseComponent();

        if (!IstTrinkwasserspeicher)
        {
            ziel.OpenComponent<Schalter>(176);
            ziel.AddComponentParameter(177, "Bezeichnung", T.LabelFrischwassermodul);
            ziel.AddComponentParameter(178, "Wert", Stand.Fwm);
            ziel.AddComponentParameter(179, "WertChanged",
                EventCallback.Factory.Create<bool>(this, w => Merken(() => Stand.Fwm = w)));
            ziel.CloseComponent();

            ziel.OpenComponent<Zahlenfeld>(181);
            ziel.AddComponentParameter(182, "Bezeichnung", T.LabelFwmGraedigkeit);
            ziel.AddComponentParameter(183, "Einheit", "K");
            ziel.AddComponentParameter(184, "Feldname", T.LabelFwmGraedigkeit);
            ziel.AddComponentParameter(185, "Wert", Stand.FwmGraedigkeit);
            ziel.AddComponentParameter(186, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Merken(() => Stand.FwmGraedigkeit = w)));
            ziel.CloseComponent();

            ziel.OpenComponent<Herleitungszeile>(188);
            ziel.AddComponentParameter(189, "Text", T.HinweisFwm);
            ziel.CloseComponent();
        }
    }

    private void SchichtungInhalt(RenderTreeBuilder ziel)
    {
        ziel.OpenComponent<Formularraster>(194);
        ziel.AddAttribute(195, "KindInhalt", (RenderFragment)SchichtungRaster);
        ziel.CloseComponent();
    }

    /// <summary>
    /// Layer count with a minimum of 1 in the input. The model and tapping groups appear only when
    /// Stand.Erweitert is set.
    /// </summary>
    private void SchichtungRaster(RenderTreeBuilder ziel)
    {
        ziel.OpenComponent<Ganzzahlfeld>(196);
        ziel.AddComponentParameter(197, "Bezeichnung", T.LabelSchichten);
        ziel.AddComponentParameter(198, "Feldname", T.LabelSchichten);
        ziel.AddComponentParameter(199, "Min", (int?)1);
        ziel.AddComponentParameter(200, "Wert", Stand.Schichten);
        ziel.AddComponentParameter(201, "WertChanged",
            EventCallback.Factory.Create<int?>(this, w => Setzen(() => Stand.Schichten = w)));
        ziel.CloseComponent();
        ziel.AddContent(203, WirktNichtSchichtungZeile);

        ziel.OpenComponent<Formulargruppe>(205);
        ziel.AddComponentParameter(206, "Titel", T.GruppeLeistungsgrenzen);
        ziel.AddAttribute(207, "KindInhalt", (RenderFragment)LeistungsGruppe);
        ziel.CloseComponent();

        if (Stand.Erweitert)
        {
            ziel.OpenComponent<Formulargruppe>(227);
            ziel.AddComponentParameter(228, "Titel", T.GruppeSchichtmodell);
            ziel.AddAttribute(229, "KindInhalt", (RenderFragment)SchichtmodellGruppe);
            ziel.CloseComponent();

            ziel.OpenComponent<Formulargruppe>(262);
            ziel.AddComponentParameter(263, "Titel", T.LabelEntnahmeKopf);
            ziel.AddAttribute(264, "KindInhalt", (RenderFragment)EntnahmeGruppe);
            ziel.CloseComponent();
        }
    }

    /// <summary>
    /// Charging and discharging power limits. The group hint is shown when a lead storage governs
    /// this storage.
    /// </summary>
    private void LeistungsGruppe(RenderTreeBuilder ziel)
    {
        ziel.AddContent(208, WirktNichtGruppeZeile("psp-wirkt-nicht-verbund-leistung"));

        ziel.OpenComponent<Zahlenfeld>(210);
        ziel.AddComponentParameter(211, "Bezeichnung", BeschriftungLadeleistung);
        ziel.AddComponentParameter(212, "Einheit", "kW");
        ziel.AddComponentParameter(213, "Feldname", BeschriftungLadeleistung);
        ziel.AddComponentParameter(214, "Wert", Stand.Ladeleistung);
        ziel.AddComponentParameter(215, "WertChanged",
            EventCallback.Factory.Create<double?>(this, w => Merken(() => Stand.Ladeleistung = w)));
        ziel.CloseComponent();

        if (KatalogLeistungHinweis is { } katalogHinweis)
        {
            ziel.OpenComponent<Herleitungszeile>(216);
            ziel.AddComponentParameter(217, "Text", katalogHinweis);
            ziel.CloseComponent();
        }

        ziel.OpenComponent<Zahlenfeld>(218);
        ziel.AddComponentParameter(219, "Bezeichnung", T.LabelEntladeleistung);
        ziel.AddComponentParameter(220, "Einheit", "kW");
        ziel.AddComponentParameter(221, "Feldname", T.LabelEntladeleistung);
        ziel.AddComponentParameter(222, "Wert", Stand.Entladeleistung);
        ziel.AddComponentParameter(223, "WertChanged",
            EventCallback.Factory.Create<double?>(this, w => Merken(() => Stand.Entladeleistung = w)));
        ziel.CloseComponent();

        ziel.OpenComponent<Herleitungszeile>(225);
        ziel.AddComponentParameter(226, "Text", T.HinweisUebertrager);
        ziel.CloseComponent();
    }

    /// <summary>
    /// Detailed layer model inputs. Height, lambda and tapping temperature must be positive when
    /// filled, as SchichtdatenLesen enforces.
    /// </summary>
    private void SchichtmodellGruppe(RenderTreeBuilder ziel)
    {
        ziel.OpenComponent<Zahlenfeld>(230);
        ziel.AddComponentParameter(231, "Bezeichnung", T.LabelHoehe);
        ziel.AddComponentParameter(232, "Einheit", "m");
        ziel.AddComponentParameter(233, "Feldname", T.LabelHoehe);
        ziel.AddComponentParameter(234, "Wert", Stand.Hoehe);
        ziel.AddComponentParameter(235, "WertChanged",
            EventCallback.Factory.Create<double?>(this, w => Merken(() => Stand.Hoehe = w)));
        ziel.CloseComponent();

        ziel.OpenComponent<Zahlenfeld>(237);
        ziel.AddComponentParameter(238, "Bezeichnung", T.LabelLambda);
        ziel.AddComponentParameter(239, "Einheit", "W/(m·K)");
        ziel.AddComponentParameter(240, "Feldname", T.LabelLambda);
        ziel.AddComponentParameter(241, "Wert", Stand.Lambda);
        ziel.AddComponentParameter(242, "WertChanged",
            EventCallback.Factory.Create<double?>(this, w => Merken(() => Stand.Lambda = w)));
        ziel.CloseComponent();

        if (!IstTrinkwasserspeicher)
        {
            ziel.OpenComponent<Zahlenfeld>(243);
            ziel.AddComponentParameter(244, "Bezeichnung", T.LabelTNutzBW);
            ziel.AddComponentParameter(245, "Einheit", "°C");
            ziel.AddComponentParameter(246, "Feldname", T.LabelTNutzBW);
            ziel.AddComponentParameter(247, "Wert", Stand.TNutzBW);
            ziel.AddComponentParameter(248, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Merken(() => Stand.TNutzBW = w)));
            ziel.CloseComponent();
        }

        ziel.OpenComponent<Textfeld>(249);
        ziel.AddComponentParameter(250, "Bezeichnung", T.LabelSchichtAnteile);
        ziel.AddComponentParameter(251, "Wert", Stand.Anteile);
        ziel.AddComponentParameter(252, "WertChanged",
            EventCallback.Factory.Create<string>(this, w => Merken(() => Stand.Anteile = w ?? string.Empty)));
        ziel.CloseComponent();

        ziel.OpenElement(254, "button");
        ziel.AddAttribute(255, "type", "button");
        ziel.AddAttribute(256, "class", "epos-knopf");
        // Fills the layer count and the share text from the fixed combi-storage suggestion in one
        // step.
        ziel.AddAttribute(257, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VorschlagKombispeicher));
        ziel.AddContent(258, T.BtnVorschlagKombi);
        ziel.CloseElement();

        ziel.OpenComponent<Herleitungszeile>(260);
        ziel.AddComponentParameter(261, "Text", T.HinweisAnteile);
        ziel.CloseComponent();
    }

    /// <summary>
    /// Tapping heights per usage. SchichtdatenLesen accepts them only in the range 0 to 1.
    /// </summary>
    private void EntnahmeGruppe(RenderTreeBuilder ziel)
    {
        ziel.OpenComponent<Zahlenfeld>(265);
        ziel.AddComponentParameter(266, "Bezeichnung", T.LabelEntnahmeHeizung);
        ziel.AddComponentParameter(267, "Feldname", T.LabelEntnahmeHeizung);
        ziel.AddComponentParameter(268, "Wert", Stand.EntnahmeHeizung);
        ziel.AddComponentParameter(269, "WertChanged",
            EventCallback.Factory.Create<double?>(this, w => Merken(() => Stand.EntnahmeHeizung = w)));
        ziel.CloseComponent();

        ziel.OpenComponent<Zahlenfeld>(271);
        ziel.AddComponentParameter(272, "Bezeichnung", T.LabelEntnahmeBW);
        ziel.AddComponentParameter(273, "Feldname", T.LabelEntnahmeBW);
        ziel.AddComponentParameter(274, "Wert", Stand.EntnahmeBW);
        ziel.AddComponentParameter(275, "WertChanged",
            EventCallback.Factory.Create<double?>(this, w => Merken(() => Stand.EntnahmeBW = w)));
        ziel.CloseComponent();

        ziel.OpenComponent<Zahlenfeld>(277);
        ziel.AddComponentParameter(278, "Bezeichnung", T.LabelEntnahmeProzess);
        ziel.AddComponentParameter(279, "Feldname", T.LabelEntnahmeProzess);
        ziel.AddComponentParameter(280, "Wert", Stand.EntnahmeProzess);
        ziel.AddComponentParameter(281, "WertChanged",
            EventCallback.Factory.Create<double?>(this, w => Merken(() => Stand.EntnahmeProzess = w)));
        ziel.CloseComponent();
    }

    /// <summary>
    /// Shows the network charging summary when present, then the loading-order table, then the
    /// discharge priority fields.
    /// </summary>
    private void LadereihenfolgeInhalt(RenderTreeBuilder ziel)
    {
        if (_verbundladung is not null)
        {
            ziel.OpenElement(286, "p");
            ziel.AddAttribute(287, "class", "epos-leisezeile");
            ziel.AddAttribute(288, "data-pruefanker", "psp-verbundladung");
            ziel.OpenElement(289, "span");
            ziel.AddContent(290, _verbundladung.Zeile);
            ziel.CloseElement();
            ziel.AddMarkupContent(291, "<br>");
            ziel.OpenElement(292, "span");
            ziel.AddContent(293, T.LadenAmLeitspeicher);
            ziel.CloseElement();
            ziel.CloseElement();
        }

        // The table is skipped only while the list is empty, which happens before the first
        // refresh or when the network charger list is empty.
        if (_laden.Count > 0)
        {
            ziel.OpenComponent<Zeilenraster>(294);
            ziel.AddComponentParameter(295, "Bezeichnung", T.GruppeLadereihenfolge);
            ziel.AddComponentParameter(296, "Spaltenmass", "40px 2fr 2fr 1fr 1fr 1fr");
            ziel.AddComponentParameter(297, "Spalten", Ladespalten);
            ziel.AddAttribute(298, "KindInhalt", (RenderFragment)Ladezeilen);
            ziel.CloseComponent();
        }

        ziel.OpenComponent<Formularraster>(324);
        ziel.AddAttribute(325, "KindInhalt", (RenderFragment)EntladeRaster);
        ziel.CloseComponent();
    }

    /// <summary>
    /// Every row reuses the same sequence numbers. Without keys, Blazor diffs the rows by position.
    /// </summary>
    private void Ladezeilen(RenderTreeBuilder ziel)
    {
        foreach (PspLadezeile zeile in _laden)
        {
            ziel.OpenElement(299, "div");
            ziel.AddAttribute(300, "class", "epos-zr-zeile");
            ziel.OpenElement(301, "div");
            ziel.AddAttribute(302, "class", "epos-zr-zelle");
            ziel.AddContent(303, zeile.Nummer);
            ziel.CloseElement();
            ziel.OpenElement(305, "div");
            ziel.AddAttribute(306, "class", "epos-zr-zelle");
            ziel.AddContent(307, zeile.Bezeichner);
            ziel.CloseElement();
            ziel.OpenElement(309, "div");
            ziel.AddAttribute(310, "class", "epos-zr-zelle");
            ziel.AddContent(311, zeile.Erzeuger);
            ziel.CloseElement();
            ziel.OpenElement(313, "div");
            ziel.AddAttribute(314, "class", "epos-zr-zelle");
            ziel.AddContent(315, zeile.Rolle);
            ziel.CloseElement();
            ziel.OpenElement(317, "div");
            ziel.AddAttribute(318, "class", "epos-zr-zelle");
            ziel.AddContent(319, zeile.Ladeprio);
            ziel.CloseElement();
            ziel.OpenElement(321, "div");
            ziel.AddAttribute(322, "class", "epos-zr-zelle");
            ziel.AddContent(323, zeile.Obergrenze);
            ziel.CloseElement();
            ziel.CloseElement();
        }
    }

    /// <summary>
    /// Discharge priority picker followed by the automatic and position texts cached by
    /// AnzeigenAktualisieren.
    /// </summary>
    private void EntladeRaster(RenderTreeBuilder ziel)
    {
        ziel.OpenComponent<Auswahlfeld>(326);
        ziel.AddComponentParameter(327, "Bezeichnung", T.LabelEntladeprioritaet);
        ziel.AddComponentParameter(328, "Eintraege", Prioritaeten);
        ziel.AddComponentParameter(329, "Auswahl", Stand.Entladeprio);
        // PrioWaehlen stores the choice and refreshes, because the automatic and position texts
        // depend on it.
        ziel.AddComponentParameter(330, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, PrioWaehlen));
        ziel.CloseComponent();

        ziel.OpenComponent<Herleitungszeile>(332);
        ziel.AddComponentParameter(333, "Text", _automatik);
        ziel.CloseComponent();

        ziel.OpenComponent<Herleitungszeile>(335);
        ziel.AddComponentParameter(336, "Text", _entladeposition);
        ziel.CloseComponent();

        ziel.AddContent(338, WirktNichtImVerbundZeile);
    }

    // ----- Anzeige -------------------------------------------------------------------------------

    private bool Hat(int nutzung) => Stand.Hat(nutzung);

    /// <summary>
    /// Cold storage always names the cold usage. Otherwise the service describes the combination of
    /// the three usage flags. Without services the line is empty.
    /// </summary>
    private string Nutzungsherleitung => Dienste is null ? ""
        : string.Format(T.HerleitungVerwendung,
            IstKaeltespeicher ? T.NutzungKaelte : Dienste.KlassenSetAnzeige(Hat(0), Hat(1), Hat(2)));

    /// <summary>
    /// Recomputed on each render from the current losses and volume. A missing volume counts as 0
    /// litres when rounding the default.
    /// </summary>
    private double? BereitschaftVorschlag =>
        Bereitschaftsverlustvorgabe.Fehlt(Stand.Verluste)
            ? Bereitschaftsverlustvorgabe.Gerundet(Stand.Volumen ?? 0)
            : null;

    /// <summary>
    /// Re-evaluates the suggestion at click time, so nothing is written if the losses were filled
    /// in meanwhile.
    /// </summary>
    private void BereitschaftVorgabeUebernehmen()
    {
        if (BereitschaftVorschlag is { } vorschlag) Merken(() => Stand.Verluste = vorschlag);
    }

    private void VorschlagKombispeicher() =>
        Setzen(() =>
        {
            // The layer count is the length of the suggestion array, so the share text and the
            // layer count match for the validation in SchichtdatenLesen.
            Stand.Schichten = PufferOptionen.VORSCHLAG_KOMBISPEICHER.Length;
            Stand.Anteile = PufferOptionen.VorschlagKombispeicherText();
        });

    /// <summary>
    /// Rebuilds the cached display only for a new Stand instance. Changes made inside the same
    /// instance, or a new Dienste value, are not seen until AnzeigenAktualisieren is called.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (ReferenceEquals(_gesehen, Stand)) return;
        _gesehen = Stand;
        AnzeigenAktualisieren();
    }

    /// <summary>
    /// Starts as null so the first OnParametersSet never matches and always refreshes.
    /// </summary>
    private PufferEigenschaftenStand _gesehen = null!;

    /// <summary>
    /// The usage set affects the derivation and discharge position texts, hence the notification
    /// followed by a full refresh.
    /// </summary>
    private void KlassenSetSetzen(IReadOnlyList<int> set)
    {
        Stand.KlassenSetSetzen(set);
        Melden();
        AnzeigenAktualisieren();
    }

    private void PrioWaehlen(int? prio)
    {
        // A cleared selection is stored as 0, the automatic priority.
        Stand.Entladeprio = prio ?? 0;
        Melden();
        AnzeigenAktualisieren();
    }

    /// <summary>
    /// Use for fields that cached display strings depend on. The mutation runs first, so both the
    /// notification and the refresh see the new value.
    /// </summary>
    private void Setzen(Action was)
    {
        was();
        Melden();
        AnzeigenAktualisieren();
    }

    /// <summary>
    /// Use for fields no cached display string depends on. It notifies without recomputing.
    /// </summary>
    private void Merken(Action was)
    {
        was();
        Melden();
    }

    /// <summary>
    /// The returned task is not awaited, so the handler runs without blocking the input callback.
    /// </summary>
    private void Melden() => Beruehrt.InvokeAsync();

    /// <summary>
    /// Rebuilds every cached display string from Stand and the service callbacks. The order
    /// matters. _leitspeicher must be set before QmaxAnzeigen reads it, and _verbundladung must be
    /// decided from the service's own loading list before that list is replaced by charger or
    /// placeholder rows.
    /// </summary>
    public void AnzeigenAktualisieren()
    {
        NachrangAutomatikAnzeigen();
        int id = Stand.Id;
        // Storage not yet saved (Id of zero or below) or missing services give an empty list here.
        // The placeholder row is added further down.
        _laden = id <= 0 || Dienste is null ? Array.Empty<PspLadezeile>() : Dienste.Ladereihenfolge(id);
        var verbund = id > 0 ? Dienste?.Verbundladung?.Invoke(id) : null;
        // A network answer counts only when it names a lead storage. All network hints below
        // depend on this flag.
        bool amLeit = verbund is not null && !string.IsNullOrEmpty(verbund.Leitspeicher);
        _leitspeicher = amLeit ? verbund!.Leitspeicher! : "";
        _wirktNichtImVerbund = amLeit ? HinweisMitLeitspeicher(T.WirktNichtImVerbund, _leitspeicher) : "";
        _wirktNichtSchichtung = amLeit ? HinweisMitLeitspeicher(T.WirktNichtImVerbundSchichtung, _leitspeicher) : "";
        _wirktNichtGruppe = amLeit ? HinweisMitLeitspeicher(T.WirktNichtImVerbundGruppe, _leitspeicher) : "";
        _wirktNichtTemperatur = amLeit
            ? HinweisMitLeitspeicher(Stand.Trinkwasser is not null
                ? T.WirktNichtImVerbundHaltetemperatur : T.WirktNichtImVerbundTemperatur, _leitspeicher)
            : "";
        _nutzungFolgt = amLeit ? HinweisMitLeitspeicher(T.NutzungFolgtLeitspeicher, _leitspeicher) : "";
        // Network charging is shown only for a storage without its own loading order.
        _verbundladung = _laden.Count == 0 ? verbund : null;
        QmaxAnzeigen();
        if (_verbundladung is not null) _laden = _verbundladung.Lader;
        else if (_laden.Count == 0) _laden = [new PspLadezeile("", id <= 0 ? T.LadenNochNichtAngelegt : T.LadenKeineAnlage,
            "", "", "", "")];
        _automatik = id > 0 && Dienste is not null ? Dienste.Automatiktext(id) : "";
        // The discharge position is not computed for cold storage.
        _entladeposition = id > 0 && Dienste is not null && !IstKaeltespeicher
            ? Dienste.Entladeposition(id, Hat(0), Hat(1), Hat(2))
            : "";
    }

    /// <summary>
    /// Inserts the lead storage name into the template as argument {0}.
    /// </summary>
    private static string HinweisMitLeitspeicher(string vorlage, string leitspeicher) =>
        string.Format(CultureInfo.CurrentCulture, vorlage, leitspeicher);

    /// <summary>
    /// Picks the first applicable capacity text. First comes a "not counted" text when the storage
    /// is led by another storage, then the capacity within the network, then the drinking-water
    /// copy capacity, and finally volume times temperature spread via the service. Missing inputs
    /// count as 0.
    /// </summary>
    private void QmaxAnzeigen()
    {
        int volumen = Stand.Volumen ?? 0;
        int vorlauf = Stand.Vorlauf ?? 0;
        int ruecklauf = Stand.Ruecklauf ?? 0;
        if (_leitspeicher.Length > 0 && Dienste?.NichtMitgerechnet is { } nicht)
        {
            string? nichtText = nicht(Stand.Id);
            if (nichtText is { Length: > 0 })
            {
                _qmax = string.Format(CultureInfo.CurrentCulture, T.AnzeigeNichtMitgerechnet, nichtText);
                return;
            }
        }
        // A network capacity of zero or below clears the text and returns without falling through
        // to the standalone calculation.
        if (_leitspeicher.Length > 0 && Dienste?.KapazitaetImVerbund is { } im
            && im(Stand.Id, volumen) is { } kapIm)
        {
            _qmax = kapIm > 0 ? string.Format(CultureInfo.CurrentCulture, T.AnzeigeQmaxVerbund,
                kapIm.ToString("0.0", CultureInfo.CurrentCulture), _leitspeicher) : "";
            return;
        }
        if (Stand.Trinkwasser is { } tws)
        {
            // Drinking-water storage uses the holding default and cold-water temperature from its
            // data. A result of zero or below leaves the text empty.
            double unschaedlich = TrinkwasserspeicherFestwerte.KapazitaetDerKopie(volumen, vorlauf, tws.HaltevorgabeC, tws.KaltwasserC);
            _qmax = unschaedlich > 0 ? string.Format(CultureInfo.CurrentCulture, T.AnzeigeQmax,
                unschaedlich.ToString("0.0", CultureInfo.CurrentCulture)) : "";
            return;
        }
        // Cold storage has its return above its flow. For example, flow 70 and return 40 gives a
        // spread of 30, while cold flow 6 and return 12 gives 6. A spread of zero or below
        // produces no capacity.
        int spreizung = IstKaeltespeicher ? ruecklauf - vorlauf : vorlauf - ruecklauf;
        if (Dienste is null || volumen <= 0 || vorlauf <= 0 || spreizung <= 0)
        {
            _qmax = "";
            return;
        }
        double qmax = Dienste.Kapazitaet(volumen, spreizung);
        _qmax = string.Format(CultureInfo.CurrentCulture, T.AnzeigeQmax, qmax.ToString("0.0", CultureInfo.CurrentCulture));
    }

    /// <summary>
    /// Without the callback the text is cleared. Otherwise the service receives the Id, or 0 for a
    /// storage not yet saved, plus the effective switch-off threshold.
    /// </summary>
    private void NachrangAutomatikAnzeigen()
    {
        if (Dienste?.NachrangAutomatik is not { } nach)
        {
            _nachrangAutomatik = "";
            return;
        }
        // Uses the entered switch-off threshold only when it lies in the range above 0 up to 100.
        // Null, 0 or 120 all fall back to SchwelleAusVorgabe, 95 by default.
        double schwelle = Stand.SchwelleAus is { } a && a is > 0 and <= 100 ? a : SchwelleAusVorgabe;
        _nachrangAutomatik = nach(Stand.Id > 0 ? Stand.Id : 0, schwelle);
    }

    // ----- Prüfung -------------------------------------------------------------------------------

    public PufferEigenschaftenPruefung Pruefen()
    {
        var eingaben = EingabenLesen(out string? fehler);
        if (eingaben is null)
            return new PufferEigenschaftenPruefung(null, fehler ?? "", false);
        // More than one layer is rejected for a storage that the service reports as a lead
        // storage. This check runs only for saved storages.
        if (eingaben.Schicht.Schichten > 1 && Stand.Id > 0 && Dienste?.IstLeitspeicher(Stand.Id) is true)
            return new PufferEigenschaftenPruefung(null, string.Format(T.FehlerSchichtungAmVerbund, eingaben.Bezeichner), true);
        if (Stand.Id > 0 && Dienste?.VerbundPruefen?.Invoke(Stand.Id, eingaben) is { Length: > 0 } verbundfehler)
            return new PufferEigenschaftenPruefung(null, verbundfehler, true);
        return new PufferEigenschaftenPruefung(eingaben, "", false);
    }

    /// <summary>
    /// Builds a component instance outside any renderer just to run the same checks. No rendering
    /// or parameter lifecycle takes place on it.
    /// </summary>
    public static PufferEigenschaftenPruefung PruefenFuer(PufferEigenschaftenStand stand,
        PufferSpProjektDienste dienste, PufferEigenschaftenTexte texte)
        => new PufferEigenschaften { Stand = stand, Dienste = dienste, Texte = texte }.Pruefen();

    public static string? WechselfrageFuer(PufferEigenschaftenStand stand,
        PufferSpProjektDienste dienste, PufferEigenschaftenTexte texte, PspEingaben neu)
        => new PufferEigenschaften { Stand = stand, Dienste = dienste, Texte = texte }.Wechselfrage(neu);

    /// <summary>
    /// Rückfrage beim Wechsel des Klassensets eines Speichers, auf den noch verwiesen wird;
    /// <c>null</c>, wenn keine Rückfrage nötig ist.
    /// </summary>
    public string? Wechselfrage(PspEingaben neu)
    {
        if (Dienste is null || Stand.Id <= 0) return null;
        var vorher = Dienste.PufferLesen(Stand.Id);
        if (vorher is null) return null;
        if (vorher.Heizung == neu.Heizung && vorher.Brauchwasser == neu.Brauchwasser && vorher.Prozess == neu.Prozess)
            return null;
        IReadOnlyList<string> belegt = Dienste.Referenzen(Stand.Id);
        if (belegt.Count == 0) return null;
        // Referencing entries are joined with a line break and bullet as separator. The template
        // receives the name, the old set description, the new set description and that list.
        return string.Format(T.MeldungKlassensetwechsel, vorher.Bezeichner,
            Dienste.KlassenSetAnzeige(vorher.Heizung, vorher.Brauchwasser, vorher.Prozess),
            Dienste.KlassenSetAnzeige(neu.Heizung, neu.Brauchwasser, neu.Prozess), string.Join("\n  • ", belegt));
    }

    /// <summary>
    /// Checks fields in a fixed order and stops at the first error, which is returned through
    /// fehler. On success every value has been normalised, with missing losses as 0, missing
    /// priority as 0 and a missing catalog row as -1.
    /// </summary>
    private PspEingaben? EingabenLesen(out string? fehler)
    {
        fehler = null;
        string bez = (Stand.Bezeichner ?? "").Trim();
        if (bez.Length == 0)
        {
            fehler = T.FehlerBezeichnerFehlt;
            return null;
        }
        bool heizung = Hat(0);
        bool brauchwasser = Hat(1);
        bool prozess = Hat(2);
        bool kaelte = IstKaeltespeicher;
        // Cold storage counts as a usage on its own, so a cold storage passes even with no other
        // usage flag set.
        if (!heizung && !brauchwasser && !prozess && !kaelte)
        {
            fehler = T.FehlerKlassenSetLeer;
            return null;
        }
        // This pattern rejects both a null volume and a volume of zero or below.
        if (Stand.Volumen is not ( > 0))
        {
            fehler = T.FehlerVolumen;
            return null;
        }
        // Empty losses are treated as 0. Only negative values fail.
        double? verluste = Stand.Verluste;
        double verlust = verluste ?? 0;
        if (verlust < 0)
        {
            fehler = T.FehlerVerluste;
            return null;
        }
        int? vorlauf = null;
        int? ruecklauf = null;
        // For drinking-water storage an empty Vorlauf means the default holding temperature
        // applies, and flow and return stay null in the result.
        if (Stand.Trinkwasser is { } tws)
        {
            if (Stand.Vorlauf is null)
                fehler = null;
            else
            {
                // Cold water is rounded half away from zero for the integer check, so 10.5 becomes
                // 11. The entered return is kept only if it is positive and below the flow.
                // Otherwise it becomes the rounded cold-water value, so flow 60 with no return and
                // 10.5 °C cold water gives 60/11.
                int kalt = (int)Math.Round(tws.KaltwasserC, MidpointRounding.AwayFromZero);
                fehler = Dienste?.TemperaturenPruefen(Zahltext(Stand.Vorlauf), Zahltext(kalt));
                if (!string.IsNullOrEmpty(fehler)) return null;
                fehler = null;
                vorlauf = Stand.Vorlauf;
                ruecklauf = Stand.Ruecklauf is > 0 and var r && r < Stand.Vorlauf ? r : kalt;
            }
        }
        else if (Stand.Vorlauf is not null || Stand.Ruecklauf is not null)
        {
            string vorlaufText = Zahltext(Stand.Vorlauf), ruecklaufText = Zahltext(Stand.Ruecklauf);
            fehler = kaelte
                ? (Stand.Vorlauf is > 0 && Stand.Ruecklauf is > 0 && Stand.Vorlauf < Stand.Ruecklauf
                    ? null : T.FehlerKaeltepaar)
                : Dienste?.TemperaturenPruefen(vorlaufText, ruecklaufText);
            if (!string.IsNullOrEmpty(fehler)) return null;
            fehler = null;
            vorlauf = Stand.Vorlauf;
            ruecklauf = Stand.Ruecklauf;
        }

        // The switch-on and switch-off thresholds are mandatory and must lie above 0 up to 100.
        // The secondary threshold is optional.
        double einschalten, abschalten, reserve;
        double? nachrang = null;
        if (!SchwelleLesen(Stand.SchwelleEin, T.NameEinschaltschwelle, false, out einschalten, out fehler)) return null;
        if (!SchwelleLesen(Stand.SchwelleAus, T.NameAbschaltschwelle, false, out abschalten, out fehler)) return null;
        if (Stand.SchwelleNachrang is not null)
        {
            if (!SchwelleLesen(Stand.SchwelleNachrang, T.NameAbschaltschwelleNachrang, false, out double n, out fehler)) return null;
            nachrang = n;
        }
        // Comparisons with a null secondary threshold are false, so the two secondary checks are
        // skipped when it is empty. For example, switch-on 20 and switch-off 95 reject a secondary
        // of 20 or 96 and accept 50.
        if (einschalten >= abschalten) { fehler = T.FehlerEinKleinerAus; return null; }
        if (nachrang > abschalten) { fehler = T.FehlerNachrangUeberAus; return null; }
        if (nachrang <= einschalten) { fehler = T.FehlerNachrangUnterEin; return null; }
        // The reserve level may be 0 but must stay below the switch-off threshold.
        if (!SchwelleLesen(Stand.SchwelleReserve, T.NameMindestfuellstand, true, out reserve, out fehler)) return null;
        if (reserve >= abschalten) { fehler = T.FehlerReserveUeberAus; return null; }

        var schicht = SchichtdatenLesen(out fehler);
        if (schicht is null) return null;

        return new PspEingaben(bez, Stand.Volumen.Value, verlust, vorlauf, ruecklauf, einschalten, abschalten,
            nachrang, reserve, Stand.Entladeprio ?? 0, heizung, brauchwasser, prozess, schicht,
            Stand.Katalogzeile ?? -1, kaelte);
    }

    /// <summary>
    /// Invariant culture keeps the text culture-independent for the service check. Null becomes an
    /// empty string.
    /// </summary>
    private static string Zahltext(int? wert) => wert?.ToString(CultureInfo.InvariantCulture) ?? "";

    /// <summary>
    /// Returns false with a "number missing" text for null. It returns false with a range text for
    /// values below 0, above 100, or exactly 0 when zero is not allowed. For example, 0 fails for
    /// switch-on but passes for the reserve.
    /// </summary>
    private bool SchwelleLesen(double? feld, string name, bool nullErlaubt, out double wert, out string? fehler)
    {
        wert = 0;
        fehler = null;
        if (feld is not { } zahl)
        {
            fehler = string.Format(T.FehlerSchwelleZahl, name);
            return false;
        }
        if (zahl < 0 || (zahl == 0 && !nullErlaubt) || zahl > 100)
        {
            fehler = string.Format(T.FehlerSchwelleBereich, name);
            return false;
        }
        wert = zahl;
        return true;
    }

    /// <summary>
    /// Optional layer and option fields use ZahlOderLeer, so empty stays null. Height, lambda and
    /// tapping temperature must be positive. Tapping heights must lie from 0 to 1, powers at 0 or
    /// above, room temperature from 0 to 35 and approach from 0 to 20.
    /// </summary>
    private PspSchichtdaten? SchichtdatenLesen(out string? fehler)
    {
        fehler = null;
        if (!ZahlOderLeer(Stand.Hoehe, T.FehlerHoehe, 0, double.MaxValue, false, out double? hoehe, out fehler)) return null;
        if (!ZahlOderLeer(Stand.Lambda, T.FehlerLambdaEff, 0, double.MaxValue, false, out double? lambda, out fehler)) return null;
        if (!ZahlOderLeer(Stand.TNutzBW, T.FehlerTNutzBW, 0, double.MaxValue, false, out double? zapf, out fehler)) return null;
        if (!ZahlOderLeer(Stand.EntnahmeHeizung,
            string.Format(T.FehlerEntnahmehoehe, T.NutzungHeizung), 0, 1, true, out double? ent1, out fehler)) return null;
        if (!ZahlOderLeer(Stand.EntnahmeBW,
            string.Format(T.FehlerEntnahmehoehe, T.NutzungBrauchwasser), 0, 1, true, out double? ent2, out fehler)) return null;
        if (!ZahlOderLeer(Stand.EntnahmeProzess,
            string.Format(T.FehlerEntnahmehoehe, T.NutzungProzess), 0, 1, true, out double? ent3, out fehler)) return null;
        if (!ZahlOderLeer(Stand.Ladeleistung,
            string.Format(T.FehlerLeistung, T.NameLadeleistungMax), 0, double.MaxValue, true, out double? ladeleistung, out fehler)) return null;
        if (!ZahlOderLeer(Stand.Entladeleistung,
            string.Format(T.FehlerLeistung, T.NameEntladeleistungMax), 0, double.MaxValue, true, out double? entladeleistung, out fehler)) return null;
        if (!ZahlOderLeer(Stand.Aufstellraum, T.FehlerAufstellraum, 0, 35, true, out double? raum, out fehler)) return null;
        if (!ZahlOderLeer(Stand.FwmGraedigkeit, T.FehlerFwmGraedigkeit, 0, 20, true, out double? graed, out fehler)) return null;
        // Whitespace-only shares count as absent. Otherwise the trimmed text is validated against
        // the layer count, and a missing count is taken as 1.
        string? anteile = string.IsNullOrWhiteSpace(Stand.Anteile) ? null : Stand.Anteile.Trim();
        if (anteile is not null)
        {
            string? aFehler = PufferOptionen.AnteilePruefen(anteile, Stand.Schichten ?? 1, out _);
            if (aFehler is not null)
            {
                fehler = string.Format(T.FehlerAnteile, aFehler);
                return null;
            }
        }
        string? bereit = Stand.BereitschaftWeg == 1 ? "temperatur" : null;
        // Empty powers are passed on as 0, whereas the other optional values stay null.
        return new PspSchichtdaten(Stand.Schichten ?? 1, hoehe, lambda, zapf, ent1, ent2, ent3, ladeleistung ?? 0, entladeleistung ?? 0, bereit, raum, anteile, Stand.Fwm, graed);
    }

    /// <summary>
    /// An empty field passes and yields null. A filled field must lie within min and max inclusive,
    /// and 0 additionally needs nullErlaubt. A failure reports the given error text unchanged.
    /// </summary>
    private static bool ZahlOderLeer(double? feld, string fehlertext, double min, double max, bool nullErlaubt,
        out double? wert, out string? fehler)
    {
        wert = null;
        fehler = null;
        if (feld is not { } zahl) return true;          // leer = „nicht geführt"
        if (zahl < min || zahl > max || (zahl == 0 && !nullErlaubt))
        {
            fehler = fehlertext;
            return false;
        }
        wert = zahl;
        return true;
    }
}
