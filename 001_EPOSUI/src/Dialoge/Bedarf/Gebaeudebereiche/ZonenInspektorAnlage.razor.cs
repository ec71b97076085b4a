/*
 * Renders the heating and cooling delivery inputs for one zone as a hand-built Blazor render tree,
 * writing every edit straight into the zone's own fields, where an empty value means the
 * building's value applies. OnParametersSet first applies a new jump from the host to pick the
 * heating or cooling panel, then rebuilds the zone limits that the limit placeholders read.
 * BuildRenderTree shows either the lock sentence, the unheated line, or the two-panel editor, and
 * lists the findings below in every case. The field helpers wrap input components in regions, and
 * each write passes through Setzen, which changes the zone first and then raises Geaendert.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using GeabML = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>Wärme- und Kälteübergabe je Zone: dieselben Felder wie am Gebäude, geschrieben an die Zone.
/// Ein leeres Feld erbt vom Gebäude; der Platzhalter zeigt, was dann gilt.
/// </summary>
public class ZonenInspektorAnlage : ComponentBase
{
    /// <summary>
    /// These two values name the panels; they serve both as the content of _teil and as the
    /// data-teil attribute, so comparisons and markup always agree.
    /// </summary>
    private const string HEIZEN = "heizen";
    private const string KUEHLEN = "kuehlen";

    /// <summary>Die Zone, die hier bearbeitet wird. "Wie Gebäude" leert ihre Übergabewerte wieder.</summary>
    [Parameter, EditorRequired] public ZoneDaten Zone { get; set; } = new ZoneDaten();

    /// <summary>Der gemeinsame Arbeitsstand der Anlage. Vom Gebäude kommen die Vorgaben, die Zonenliste und
    /// die Werte, die eine Zone ohne eigene Angabe erbt.</summary>
    [Parameter, EditorRequired] public GebaeudeArbeitsstand Arbeit { get; set; } = new GebaeudeArbeitsstand();

    [Parameter] public GeometrieAnlageTexte Texte { get; set; } = new GeometrieAnlageTexte();
    [Parameter] public ZonenDialogTexte ZonendialogTexte { get; set; } = new ZonenDialogTexte();
    [Parameter] public GebaeudeZonenTexte ZonenTexte { get; set; } = new GebaeudeZonenTexte();

    /// <summary>Ist das Projekt an die Anlage gekoppelt? Wird nur abgelesen; ist es ausdrücklich nicht
    /// gekoppelt, erklärt eine Zeile, dass die Werte der Zone ohne Wirkung bleiben.</summary>
    [Parameter] public bool? ProjektKoppelt { get; set; }

    /// <summary>
    /// Used as the fallback building nominal output when Arbeit.Stand holds none; the design heat
    /// load feeds the zone share in Auslegungszeile.
    /// </summary>
    [Parameter] public double? GebaeudeNennleistungKw { get; set; }
    [Parameter] public double? AuslegungsheizlastKw { get; set; }

    /// <summary>Die Fehlerbefunde zu dieser Zone; jeder steht als eigene Zeile mit Sprung zum Feld da.</summary>
    [Parameter] public IReadOnlyList<AnlageFeldbefund> Befunde { get; set; } = Array.Empty<AnlageFeldbefund>();

    /// <summary>Ist sie gesetzt, steht statt der Felder nur dieser Satz.</summary>
    [Parameter] public string UebergabeSperre { get; set; }
    /// <summary>
    /// Raised by Setzen after each write to the zone, including a reset and a choice in a selection
    /// list.
    /// </summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>Fehlerzustand eines Feldes, weitergereicht an den Rand: Anker des Feldes und ob es in Ordnung ist.</summary>
    [Parameter] public EventCallback<(string Feldanker, bool Ok)> FehlerGemeldet { get; set; }

    /// <summary>Feldsprung: der Anker des Feldes, das die Wirtsseite ansteuern soll, etwa
    /// "anlage.waerme.nennleistung" oder der Anker eines Befunds.</summary>
    [Parameter] public EventCallback<string> ZumFeld { get; set; }

    /// <summary>Aus dem Rand angesprungene Ausführung und ihre Zählung: bei jedem neuen Anlauf steht der Inspektor
    /// auf der meldenden Seite, auch wenn die vorige schon offen war.</summary>
    [Parameter] public string Sprunganker { get; set; }
    /// <summary>
    /// Only a change of this number against _sprungGesehen applies Sprunganker again, so a
    /// parameter update with the same number leaves a panel the user picked by hand alone.
    /// </summary>
    [Parameter] public int SprungNummer { get; set; }
    /// <summary>
    /// Starts on the heating panel; changed by the segment buttons, by TeilFuer, and by a new jump.
    /// </summary>
    private string _teil = HEIZEN;
    private int _sprungGesehen;

    public string Teil => _teil;
    /// <summary>
    /// A cooling anchor either contains ".kuehl" or ends in ".gekuehlt"; the second test is needed
    /// because ".gekuehlt" does not contain ".kuehl" (the dot comes before "ge"). For example
    /// "anlage.waerme.nennleistung" selects heating. This only sets the field and does not request
    /// a render itself.
    /// </summary>
    public void TeilFuer(string anker) => _teil = anker.Contains(".kuehl", StringComparison.Ordinal) || anker.EndsWith(".gekuehlt", StringComparison.Ordinal)
        ? KUEHLEN : HEIZEN;

    /// <summary>
    /// Zone limits rebuilt on every parameter set; read with ?. because it stays null until
    /// OnParametersSet has run.
    /// </summary>
    private WindowsFormsApplication1.Zonenvorgaben _vorgaben;

    /// <summary>
    /// Each branch uses its own sequence numbers, so the diff treats lock, unheated and editor
    /// output as different content instead of patching one into another.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "pellabex-gbb-anl-insp");
        builder.AddAttribute(2, "data-zone", Zone.Id);
        // The lock sentence wins over every other state, even over an unheated zone.
        if (UebergabeSperre != null)
        {
            builder.OpenComponent<Herleitungszeile>(3);
            builder.AddComponentParameter(4, "Text", UebergabeSperre);
            builder.CloseComponent();
        }
        else if (!Zone.IstBeheizt)
        {
            builder.OpenComponent<Herleitungszeile>(5);
            builder.AddComponentParameter(6, "Text", ZT.UebergabeZeileUnbeheizt);
            builder.CloseComponent();
        }
        else
        {
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "pellabex-gbb-anl-segment");
            builder.AddAttribute(9, "role", "group");
            builder.AddAttribute(10, "aria-label", GeabML.GBB_ANL_SEG_TITEL);
            Segmentknopf(builder, 11, HEIZEN, GeabML.GBB_ANL_SEG_HEIZEN);
            builder.AddMarkupContent(12, "\n");
            Segmentknopf(builder, 13, KUEHLEN, GeabML.GBB_ANL_SEG_KUEHLEN);
            builder.CloseElement();

            // The method group becomes a RenderFragment and is handed to Formularraster as its
            // child content, so the fields are built inside the grid.
            RenderFragment heizfelder = HeizfelderBauen;
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "pellabex-gbb-anl-insp-teil pellabex-felder--zwei");
            builder.AddAttribute(22, "data-teil", HEIZEN);
            // Both panels stay in the tree and the inactive one only gets the hidden attribute;
            // Blazor omits a boolean attribute that is false. Switching panels therefore keeps the
            // field components and their state.
            builder.AddAttribute(23, "hidden", _teil != HEIZEN);
            builder.OpenComponent<Formularraster>(24);
            builder.AddAttribute(25, "KindInhalt", heizfelder);
            builder.CloseComponent();
            // The design line belongs to the heating panel and is left out when it comes back
            // empty.
            var auslegung = Auslegungszeile;
            if (!string.IsNullOrEmpty(auslegung))
            {
                builder.OpenElement(26, "p");
                builder.AddAttribute(27, "class", "pellabex-leisezeile pellabex-gbb-anl-insp-auslegung");
                builder.AddContent(28, auslegung);
                builder.CloseElement();
            }
            builder.CloseElement();

            RenderFragment kuehlfelder = KuehlfelderBauen;
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "pellabex-gbb-anl-insp-teil pellabex-felder--zwei");
            builder.AddAttribute(32, "data-teil", KUEHLEN);
            builder.AddAttribute(33, "hidden", _teil != KUEHLEN);
            builder.OpenComponent<Formularraster>(34);
            builder.AddAttribute(35, "KindInhalt", kuehlfelder);
            builder.CloseComponent();
            // With cooling off, the cooling panel holds only the switch (see KuehlfelderBauen),
            // and this note says why.
            if (!Gekuehlt)
            {
                builder.OpenElement(36, "p");
                builder.AddAttribute(37, "class", "pellabex-leisezeile pellabex-gbb-anl-insp-zeile");
                builder.AddContent(38, Texte.InspektorNichtGekuehlt);
                builder.CloseElement();
            }
            builder.CloseElement();

            var herkunft = Herkunftszeile;
            if (!string.IsNullOrEmpty(herkunft))
            {
                builder.OpenElement(40, "p");
                builder.AddAttribute(41, "class", "pellabex-leisezeile pellabex-gbb-anl-herkunft");
                builder.AddContent(42, herkunft);
                builder.CloseElement();
            }
            builder.OpenElement(43, "p");
            builder.AddAttribute(44, "class", "pellabex-leisezeile pellabex-gbb-anl-insp-zeile");
            builder.AddContent(45, Texte.InspektorGemeinsam);
            builder.CloseElement();
            // Shown only when OhneWirkung finds a reason why the zone's values have no effect.
            if (OhneWirkung.Length > 0)
            {
                builder.OpenElement(46, "p");
                builder.AddAttribute(47, "class", "pellabex-leisezeile pellabex-gbb-anl-insp-zeile");
                builder.AddContent(48, OhneWirkung);
                builder.CloseElement();
            }

            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "pellabex-zeilenknoepfe pellabex-gbb-anl-insp-knoepfe");
            builder.OpenElement(52, "button");
            builder.AddAttribute(53, "type", "button");
            builder.AddAttribute(54, "class", "pellabex-knopf pellabex-gbb-anl-insp-zurueck");
            builder.AddAttribute(55, "title", GeabML.GBB_ANL_TIPP_WIEGEBAEUDE);
            builder.AddAttribute(56, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ZurueckSetzen));
            builder.AddContent(57, GeabML.GBB_ANL_INSP_ZURUECK);
            builder.CloseElement();
            builder.AddMarkupContent(58, "\n");
            builder.OpenElement(59, "button");
            builder.AddAttribute(60, "type", "button");
            builder.AddAttribute(61, "class", "pellabex-knopf pellabex-gbb-anl-insp-herleitung");
            builder.AddAttribute(62, "title", GeabML.GBB_ANL_INSP_HERLEITUNG_TIPP);
            // Jumps to the building's nominal output field, from which the zone's share is
            // derived.
            builder.AddAttribute(63, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZumFeld.InvokeAsync("anlage.waerme.nennleistung")));
            builder.AddContent(64, GeabML.GBB_ANL_INSP_HERLEITUNG);
            builder.CloseElement();
            builder.CloseElement();
        }

        // Findings are listed after whichever branch ran, so they also show when the fields are
        // locked or the zone is unheated.
        foreach (var befund in Befunde)
        {
            builder.OpenElement(70, "div");
            builder.AddAttribute(71, "class", "pellabex-gbb-anl-fehlerzeile");
            builder.AddAttribute(72, "role", "alert");
            builder.AddAttribute(73, "data-anker", befund.Anker);
            // The anchor is the element key, so each anchor may appear only once in Befunde;
            // Blazor rejects duplicate sibling keys.
            builder.SetKey(befund.Anker);
            builder.OpenElement(74, "span");
            builder.AddAttribute(75, "class", "pellabex-gbb-anl-fehlerzeile-text");
            builder.AddContent(76, befund.Meldung);
            builder.CloseElement();
            builder.AddMarkupContent(77, "\n");
            builder.OpenElement(78, "span");
            builder.AddAttribute(79, "class", "pellabex-gbb-anl-fehlerzeile-woher");
            builder.AddContent(80, befund.Woher);
            builder.CloseElement();
            builder.AddMarkupContent(81, "\n");
            builder.OpenElement(82, "button");
            builder.AddAttribute(83, "type", "button");
            builder.AddAttribute(84, "class", "pellabex-knopf pellabex-gbb-anl-zumfeld");
            builder.AddAttribute(85, "data-anker", befund.Anker);
            // foreach gives each iteration its own befund, so every button jumps to the anchor of
            // its own finding.
            builder.AddAttribute(86, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZumFeld.InvokeAsync(befund.Anker)));
            builder.AddContent(87, Texte.ZumFeld);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// The region gives the button its own sequence numbers, so both calls can reuse 0 to 6. The
    /// callback is bound to this component, so after _teil changes the component renders again and
    /// aria-pressed follows.
    /// </summary>
    private void Segmentknopf(RenderTreeBuilder b, int stelle, string teil, string text)
    {
        b.OpenRegion(stelle);
        b.OpenElement(0, "button");
        b.AddAttribute(1, "type", "button");
        b.AddAttribute(2, "class", "pellabex-gbb-anl-segknopf");
        b.AddAttribute(3, "data-teil", teil);
        b.AddAttribute(4, "aria-pressed", _teil == teil ? "true" : "false");
        b.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _teil = teil));
        b.AddContent(6, text);
        b.CloseElement();
        b.CloseRegion();
    }

    /// <summary>
    /// The type selection and the maximum heating output are always shown; the six calculation
    /// fields appear only when the effective type (own or inherited) is one that ArtRechnet
    /// accepts. Their placeholders show the building value first and the default for the effective
    /// type otherwise.
    /// </summary>
    private void HeizfelderBauen(RenderTreeBuilder b)
    {
        Auswahl(b, 0, ZT.UebergabeLabelArt, "art", Arteintraege, Artindex, ArtWaehlen);
        if (Waermeuebergabevorgaben.ArtRechnet(WirksameArt))
        {
            // Exponent limited to 1 to 1.6, with its placeholder shown to two decimals.
            Zahl(b, 1, ZT.UebergabeLabelExponent, "exponent", null, 1, 1.6,
                Platzhalter(G.UebergabeExponent, Waermeuebergabevorgaben.Exponent(WirksameArt), 2),
                Zone.UebergabeExponent, w => Zone.UebergabeExponent = w);
            Zahl(b, 2, ZT.UebergabeLabelVorlauf, "vorlauf", "°C", 25, 90,
                Platzhalter(G.AuslegungVorlauf, Waermeuebergabevorgaben.Vorlauf(WirksameArt), 0),
                Zone.AuslegungVorlauf, w => Zone.AuslegungVorlauf = w);
            Zahl(b, 3, ZT.UebergabeLabelRuecklauf, "ruecklauf", "°C", null, null,
                Platzhalter(G.AuslegungRuecklauf, Waermeuebergabevorgaben.Ruecklauf(WirksameArt), 0),
                Zone.AuslegungRuecklauf, w => Zone.AuslegungRuecklauf = w);
            // The room temperature placeholder falls back from the building's design value to the
            // zone's daytime setpoint and then to the building's.
            Zahl(b, 4, ZT.UebergabeLabelRaum, "raum", "°C", 15, 26,
                Platzhalter(G.AuslegungRaumtemperatur, Zone.SollTag ?? G.SollTag, 1),
                Zone.AuslegungRaumtemperatur, w => Zone.AuslegungRaumtemperatur = w);
            Zahl(b, 5, ZT.UebergabeLabelNennleistung, "nennleistung", "kW", 0.01, null,
                NennleistungPlatzhalter,
                Zone.UebergabeLeistungNennKw, w => Zone.UebergabeLeistungNennKw = w);
            Zahl(b, 6, ZT.UebergabeLabelBand, "band", "K", 0, 5,
                Platzhalter(G.ReglerProportionalband, Waermeuebergabevorgaben.Proportionalband, 1),
                Zone.ReglerProportionalband, w => Zone.ReglerProportionalband = w);
        }
        // The placeholder shows the limit from _vorgaben, or "unbounded" when none applies.
        Zahl(b, 7, ZT.LabelHeizleistungMax, "heizleistung", "kW", 0.01, null,
            Grenzplatzhalter(_vorgaben?.HeizleistungMaxKw),
            Zone.HeizleistungMaxKw, w => Zone.HeizleistungMaxKw = w);
    }

    /// <summary>
    /// Two early returns: with cooling off only the switch remains, and a zone-owned cooling type
    /// that KuehlArtRechnet rejects stops after the type selection. An inherited type (null) always
    /// goes on to the exponent and nominal output.
    /// </summary>
    private void KuehlfelderBauen(RenderTreeBuilder b)
    {
        Auswahl(b, 0, ZT.KuehlLabelAktiv, "gekuehlt", KuehlAktivEintraege, KuehlAktivIndex, KuehlAktivWaehlen);
        if (!Gekuehlt) return;
        Zahl(b, 1, ZT.KuehlLabelLeistungMax, "kuehlleistung_max", "kW", 0.01, null,
            Grenzplatzhalter(_vorgaben?.KuehlleistungMaxKw),
            Zone.KuehlleistungMaxKw, w => Zone.KuehlleistungMaxKw = w);
        Auswahl(b, 2, ZT.KuehlLabelUebergabeArt, "kuehlart", KuehlArteintraege, KuehlArtindex, KuehlArtWaehlen);
        if (Zone.KuehlUebergabeArt != null && !Waermeuebergabevorgaben.KuehlArtRechnet(Zone.KuehlUebergabeArt)) return;
        // The building exponent is offered only while the zone inherits the cooling type; with its
        // own type the placeholder falls through to the default of the effective cooling type.
        double? gebaeudeExponent = Zone.KuehlUebergabeArt is null ? G.KuehlUebergabeExponent : null;
        Zahl(b, 3, ZT.KuehlLabelUebergabeExponent, "kuehlexponent", null, 1, 1.6,
            Platzhalter(gebaeudeExponent, Waermeuebergabevorgaben.KuehlExponent(AnlageUebergabe.WirksameKuehlart(Zone, Arbeit)), 2),
            Zone.KuehlUebergabeExponent, w => Zone.KuehlUebergabeExponent = w);
        // The cooling nominal output has no derived placeholder, only the fixed text.
        Zahl(b, 4, ZT.KuehlLabelUebergabeNennleistung, "kuehlnennleistung", "kW", 0.01, null,
            ZT.UebergabePlatzhalterNennleistung,
            Zone.KuehlUebergabeLeistungNennKw, w => Zone.KuehlUebergabeLeistungNennKw = w);
    }

    /// <summary>
    /// The list works on entry values, not positions; the chosen value arrives as int? in waehlen,
    /// which checks its range itself.
    /// </summary>
    private void Auswahl(RenderTreeBuilder b, int stelle, string bezeichnung, string feld,
        IReadOnlyList<(int Wert, string Text)> eintraege, int index, Func<int?, Task> waehlen)
    {
        b.OpenRegion(stelle);
        b.OpenComponent<Auswahlfeld>(0);
        b.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        b.AddComponentParameter(2, "Pruefanker", A(feld));
        b.AddComponentParameter(3, "Eintraege", eintraege);
        b.AddComponentParameter(4, "Auswahl", index);
        b.AddComponentParameter(5, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, waehlen));
        b.CloseComponent();
        b.CloseRegion();
    }

    /// <summary>
    /// Unit, minimum and maximum are passed only when given, so the input keeps its own settings
    /// otherwise. The field name carries the zone name, and every new value goes through Setzen so
    /// Geaendert follows the write.
    /// </summary>
    private void Zahl(RenderTreeBuilder b, int stelle, string bezeichnung, string feld, string einheit,
        double? min, double? max, string platzhalter, double? wert, Action<double?> setzen)
    {
        b.OpenRegion(stelle);
        b.OpenComponent<Zahlenfeld>(0);
        b.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        if (einheit != null) b.AddComponentParameter(2, "Einheit", einheit);
        b.AddComponentParameter(3, "Pruefanker", A(feld));
        if (min.HasValue) b.AddComponentParameter(4, "Min", min);
        if (max.HasValue) b.AddComponentParameter(5, "Max", max);
        b.AddComponentParameter(6, "Platzhalter", platzhalter);
        b.AddComponentParameter(7, "Feldname", F(bezeichnung));
        b.AddComponentParameter(8, "FehlerZustand", EventCallback.Factory.Create<(string Feldanker, bool Ok)>(this, FehlerZustand));
        b.AddComponentParameter(9, "Wert", wert);
        b.AddComponentParameter(10, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Setzen(() => setzen(w))));
        b.CloseComponent();
        b.CloseRegion();
    }

    /// <summary>Darüber deutet sich an, was diese Zone trägt: ihr Anteil an der Auslegungsheizlast und, sobald
    /// eine Übergabeleistung bekannt ist, um wie viel Prozent diese den Anteil über- oder unterschreitet. Fehlt
    /// die Leistung, steht nur der Anteil da.</summary>
    private string Auslegungszeile
    {
        get
        {
            // Without a positive share of the design heat load the line is empty and is not
            // rendered.
            var anteil = AnlageUebergabe.Anteil(Zone, Arbeit.Zonen, AuslegungsheizlastKw);
            if (anteil is not { } w || w <= 0) return "";
            var warme = System.Globalization.CultureInfo.CurrentCulture;
            // The zone's own nominal output wins; otherwise the zone takes its share of the
            // building's nominal output; without either, only the share is shown.
            var eigene = Zone.UebergabeLeistungNennKw ?? AnlageUebergabe.Anteil(Zone, Arbeit.Zonen, Arbeit.Stand.UebergabeLeistungNennKw ?? GebaeudeNennleistungKw);
            var lastKw = w.ToString("0.0", warme);
            if (eigene is not { } leistung)
                return string.Format(warme, GeabML.GBB_ANL_INSP_AUSLEGUNG_OHNE, lastKw);
            // Example: share 4.0 kW and output 5.0 kW give (5/4 − 1)·100 = 25, shown as 25 %
            // above; 3.0 kW gives −25, shown as 25 % short. An exact match (0) takes the
            // non-negative text. Math.Round rounds halves to even, so 12.5 shows as 12.
            var prozent = (leistung / w - 1) * 100;
            return prozent < 0
                ? string.Format(warme, GeabML.GBB_ANL_INSP_AUSLEGUNG_KNAPP, lastKw, Math.Round(-prozent).ToString("0", warme))
                : string.Format(warme, GeabML.GBB_ANL_INSP_AUSLEGUNG, lastKw, Math.Round(prozent).ToString("0", warme));
        }
    }

    /// <summary>
    /// WieGebaeudeSetzen clears the zone's delivery values so they inherit again; Setzen then
    /// raises Geaendert.
    /// </summary>
    private Task ZurueckSetzen() => Setzen(() => AnlageUebergabe.WieGebaeudeSetzen(Zone));

    protected override void OnParametersSet()
    {
        // _sprungGesehen starts at 0, so a first SprungNummer of 0 applies no anchor, while any
        // other first number does.
        if (SprungNummer != _sprungGesehen)
        {
            _sprungGesehen = SprungNummer;
            if (!string.IsNullOrEmpty(Sprunganker)) TeilFuer(Sprunganker);
        }
        // Math.Max keeps the zone count passed to Bilden at least 1 when the zone list is empty.
        _vorgaben = Zonenvorgaben.Bilden(Zone.Eingaben(), Arbeit.Vorgaben, Math.Max(1, Arbeit.Zonen.Count));
    }

    /// <summary>Der Name der Zone steht vor der Feldbeschriftung.</summary>
    public static string Feldname(ZoneDaten zone, string beschriftung) => (zone.Bezeichner ?? "").Trim() + " · " + GebaeudeArbeitsstand.Feld(beschriftung);
    private string F(string beschriftung) => Feldname(Zone, beschriftung);
    private string A(string feld) => AnlageUebergabe.Feldanker(Zone.Id, feld);
    private string WirksameArt => AnlageUebergabe.WirksameArt(Zone, Arbeit);
    private bool Gekuehlt => AnlageUebergabe.Gekuehlt(Zone, Arbeit);
    private ZonenDialogTexte ZT => ZonendialogTexte;
    private GebaeudeKatalogDaten G => Arbeit.Stand;

    /// <summary>
    /// The write runs before the notice, so the host sees the new value; the returned task is that
    /// of Geaendert.
    /// </summary>
    private Task Setzen(Action weg) { weg(); return Geaendert.InvokeAsync(); }
    private Task FehlerZustand((string Feldanker, bool Ok) e) => FehlerGemeldet.InvokeAsync(e);

    /// <summary>
    /// Trailing zeros are dropped in the current culture: with 2 places 1.30 becomes "1.3" (or
    /// "1,3" under a German culture), with 0 places 2.6 becomes "3".
    /// </summary>
    private static string Kurz(double w, int stellen) => w.ToString(stellen <= 0 ? "0" : "0." + new string('#', stellen), System.Globalization.CultureInfo.CurrentCulture);

    /// <summary>
    /// The building value wins over the default; for example building null and default 55 with 0
    /// places gives the Vorgabe text with "55". With neither, the placeholder is empty.
    /// </summary>
    private string Platzhalter(double? gebaeude, double? vorgabe, int stellen)
    {
        var warme = System.Globalization.CultureInfo.CurrentCulture;
        if (gebaeude is { } g) return string.Format(warme, ZT.UebergabePlatzhalter, Kurz(g, stellen));
        if (vorgabe is { } v) return string.Format(warme, ZT.Vorgabe, Kurz(v, stellen));
        return "";
    }

    private string NennleistungPlatzhalter
    {
        get
        {
            // The zone's share is taken from the building's own nominal output, or else from the
            // passed one; without a share a fixed text stands.
            var gebaeude = G.UebergabeLeistungNennKw ?? GebaeudeNennleistungKw;
            return AnlageUebergabe.Anteil(Zone, Arbeit.Zonen, gebaeude) is not { } w
                ? ZT.UebergabePlatzhalterNennleistung
                : string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.Anteil, Kurz(w, 1));
        }
    }

    /// <summary>
    /// Unbounded when there is no limit, its origin is Offen, or it has no value. Otherwise the
    /// value goes in with one decimal and the area share as a percentage, e.g. share 0.25 gives
    /// "25"; string.Format ignores that second argument when the plain Vorgabe text does not use
    /// it.
    /// </summary>
    private string Grenzplatzhalter(Vorgabewert? v) => v is not { } vorgabe || vorgabe.Herkunft == Vorgabeherkunft.Offen || vorgabe.Wert is not { } w
        ? ZT.VorgabeUnbegrenzt
        : string.Format(System.Globalization.CultureInfo.CurrentCulture,
            vorgabe.Herkunft == Vorgabeherkunft.FlaechenAnteilig ? ZT.VorgabeAnteilig : ZT.Vorgabe,
            Kurz(w, 1),
            Kurz(100 * (_vorgaben?.Flaechenanteil ?? 1.0), 0));

    private IReadOnlyList<(int Wert, string Text)> Arteintraege
    {
        get
        {
            var eintraege = new List<(int, string)>();
            // A stored type missing from the list gets entry −1 with its raw name, so it stays
            // visible instead of being silently shown as another choice.
            if (Artindex < 0) eintraege.Add((-1, Zone.UebergabeArt ?? ""));
            // Entry 0 is "as building" and names the building's type only while its heating
            // circuit is active; otherwise null is passed for the name.
            eintraege.Add((0, string.Format(System.Globalization.CultureInfo.CurrentCulture, ZT.UebergabeWieGebaeude,
                ZT.UebergabeArtname(G.HeizkreisAktiv ? G.UebergabeArt : null))));
            for (var i = 0; i < Waermeuebergabevorgaben.Arten.Count; i++) eintraege.Add((i + 1, ZT.UebergabeArtname(Waermeuebergabevorgaben.Arten[i])));
            return eintraege;
        }
    }

    /// <summary>
    /// Maps the zone's type to its entry value: null gives 0, a listed type gives its position plus
    /// one, an unknown type gives −1.
    /// </summary>
    private int Artindex
    {
        get
        {
            if (Zone.UebergabeArt is null) return 0;
            for (var i = 0; i < Waermeuebergabevorgaben.Arten.Count; i++) if (Waermeuebergabevorgaben.Arten[i] == Zone.UebergabeArt) return i + 1;
            return -1;
        }
    }

    /// <summary>
    /// Null, negative values (the −1 entry too) and values past the list are ignored, so picking
    /// the unknown entry keeps the stored type; 0 clears the type so it is inherited.
    /// </summary>
    private Task ArtWaehlen(int? index) => index is not { } i || i < 0 || i > Waermeuebergabevorgaben.Arten.Count
        ? Task.CompletedTask
        : Setzen(() => Zone.UebergabeArt = i == 0 ? null : Waermeuebergabevorgaben.Arten[i - 1]);

    /// <summary>
    /// Entry 0 inherits and shows the building's current cooling state in its text.
    /// </summary>
    private IReadOnlyList<(int Wert, string Text)> KuehlAktivEintraege =>
    [
        (0, string.Format(System.Globalization.CultureInfo.CurrentCulture, ZT.UebergabeWieGebaeude, G.KuehlungAktiv ? ZonenTexte.Ja : ZonenTexte.Nein)),
        (1, ZonenTexte.Ja),
        (2, ZonenTexte.Nein)
    ];
    /// <summary>
    /// Three states: null inherits (0), true is yes (1), false is no (2).
    /// </summary>
    private int KuehlAktivIndex => Zone.KuehlungAktiv is null ? 0 : Zone.KuehlungAktiv.Value ? 1 : 2;
    private Task KuehlAktivWaehlen(int? index) => index is not { } i || i < 0 || i > 2
        ? Task.CompletedTask
        : Setzen(() => Zone.KuehlungAktiv = i == 0 ? null : i == 1);

    /// <summary>
    /// Same layout as Arteintraege, except that the "as building" entry names no type.
    /// </summary>
    private IReadOnlyList<(int Wert, string Text)> KuehlArteintraege
    {
        get
        {
            var eintraege = new List<(int, string)>();
            if (KuehlArtindex < 0) eintraege.Add((-1, Zone.KuehlUebergabeArt ?? ""));
            eintraege.Add((0, ZT.KuehlUebergabeWieGebaeude));
            for (var i = 0; i < Waermeuebergabevorgaben.KuehlArten.Count; i++)
                eintraege.Add((i + 1, Waermeuebergabevorgaben.KuehlAnzeigename(Waermeuebergabevorgaben.KuehlArten[i])));
            return eintraege;
        }
    }

    private int KuehlArtindex
    {
        get
        {
            if (Zone.KuehlUebergabeArt is null) return 0;
            for (var i = 0; i < Waermeuebergabevorgaben.KuehlArten.Count; i++) if (Waermeuebergabevorgaben.KuehlArten[i] == Zone.KuehlUebergabeArt) return i + 1;
            return -1;
        }
    }

    /// <summary>
    /// Same range rules as ArtWaehlen, applied to the cooling types.
    /// </summary>
    private Task KuehlArtWaehlen(int? index) => index is not { } i || i < 0 || i > Waermeuebergabevorgaben.KuehlArten.Count
        ? Task.CompletedTask
        : Setzen(() => Zone.KuehlUebergabeArt = i == 0 ? null : Waermeuebergabevorgaben.KuehlArten[i - 1]);

    /// <summary>Die Herkunft in einer Zeile: welche Felder von Hand gesetzt und welche vom Gebäude geerbt sind,
    /// mit den Namen der Oberfläche.</summary>
    private string Herkunftszeile
    {
        get
        {
            var hand = new List<string>();
            var geerbt = new List<string>();
            // A null nullable boxes to null, so the is-null test sorts unset double? and bool?
            // fields as inherited.
            void einordnen(object wert, string label) => (wert is null ? geerbt : hand).Add(GebaeudeArbeitsstand.Feld(label));
            einordnen(Zone.UebergabeArt, ZT.UebergabeLabelArt);
            // Only the calculation fields shown by HeizfelderBauen are counted, so the line names
            // only visible fields; of the cooling fields only the switch is listed.
            if (Waermeuebergabevorgaben.ArtRechnet(WirksameArt))
            {
                einordnen(Zone.UebergabeExponent, ZT.UebergabeLabelExponent);
                einordnen(Zone.AuslegungVorlauf, ZT.UebergabeLabelVorlauf);
                einordnen(Zone.AuslegungRuecklauf, ZT.UebergabeLabelRuecklauf);
                einordnen(Zone.AuslegungRaumtemperatur, ZT.UebergabeLabelRaum);
                einordnen(Zone.UebergabeLeistungNennKw, ZT.UebergabeLabelNennleistung);
                einordnen(Zone.ReglerProportionalband, ZT.UebergabeLabelBand);
            }
            einordnen(Zone.HeizleistungMaxKw, ZT.LabelHeizleistungMax);
            einordnen(Zone.KuehlungAktiv, ZT.KuehlLabelAktiv);
            var warme = System.Globalization.CultureInfo.CurrentCulture;
            var teile = new List<string>();
            if (hand.Count > 0) teile.Add(string.Format(warme, Texte.HerkunftHand, string.Join(", ", hand)));
            if (geerbt.Count > 0) teile.Add(string.Format(warme, Texte.HerkunftGeerbt, string.Join(", ", geerbt)));
            return string.Join(" · ", teile);
        }
    }

    /// <summary>Bleiben die Werte der Zone ohne Wirkung, sagt diese Zeile warum: es gibt keinen Heizkreis,
    /// oder das Projekt ist nicht gekoppelt.</summary>
    private string OhneWirkung =>
        Zone.UebergabeArt is not null || G.HeizkreisAktiv
            ? ProjektKoppelt is false ? ZT.UebergabeZeileProjektAus : ""
            : ZT.UebergabeZeileHeizkreisAus;
}
