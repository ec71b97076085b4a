/*
 * Builds a Blazor inspector panel for one zone by filling the render tree by hand. It shows the
 * core geometry fields, the further zone inputs, a read-only summer solar-gain check, one row per
 * finding, and buttons that jump to other sections or create a component. Every edit writes
 * straight into the shared `Zone` object through `Setzen` or `Herkunftswert` and then raises
 * `Geaendert`. `_vorgaben` is rebuilt in `OnParametersSet` before each render, so every
 * placeholder reflects the current zone inputs, building defaults and zone count. Sequence numbers
 * are fixed literals, and each sub-fragment uses its own range.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Die Geometriefelder einer Zone im Inspektor: Bezeichner, Nutzfläche, Raumhöhe, Volumen, Beheizung, Bewohner, die weiteren
/// Zoneneingaben, die Prüfung des sommerlichen Sonneneintrags und die Sprünge in die anderen Bereiche. <see cref="OhneKernwerte"/>
/// lässt die Kernwerte aus.
/// </summary>
public class ZonenInspektorGeometrie : ComponentBase
{
	/// <summary>Die bearbeitete Zone.</summary>
	[Parameter, EditorRequired] public ZoneDaten Zone { get; set; } = new();

	/// <summary>Der Arbeitsstand des Gebäudes – dazu die Vorgaben.</summary>
	[Parameter, EditorRequired] public GebaeudeArbeitsstand Arbeit { get; set; } = new();

	/// <summary>Die berechneten Kennwerte der Zone; HT wird nur angezeigt.</summary>
	[Parameter] public Zonenkennwerte? Kennwerte { get; set; }

	/// <summary>S13-17: Die Ansicht hat die Inspektor-Eingabe verbucht.</summary>
	[Parameter] public EventCallback Geaendert { get; set; }

	/// <summary>M6: Der Fehlerzustand eines Feldes (Anker, falsch) geht hoch.</summary>
	[Parameter] public EventCallback<(string Anker, bool Falsch)> FehlerGemeldet { get; set; }

	/// <summary>Der Sprung zu einem Feld mit Befund (Anker).</summary>
	[Parameter] public EventCallback<string> ZumFeld { get; set; }

	/// <summary>Der Sprung in einen anderen Bereich des Gebäudes.</summary>
	[Parameter] public EventCallback<GebaeudeBereichssprung> Springen { get; set; }

	/// <summary>Ein neues Bauteil für die Zone (Id) anlegen.</summary>
	[Parameter] public EventCallback<int> BauteilAnlegen { get; set; }

	/// <summary>Die Kernwerte (Fläche, Höhe, Volumen, Beheizung) werden nicht gezeigt.</summary>
	[Parameter] public bool OhneKernwerte { get; set; }

	/// <summary>Die fehlenden Anteile für den Sonneneintrag pflegen.</summary>
	[Parameter] public EventCallback AnteilePflegen { get; set; }

	/// <summary>
	/// Labels, placeholders and format patterns for the geometry and solar-gain parts. Some are
	/// passed to `string.Format`, for example `KnopfBauteile` with the zone's component count.
	/// </summary>
	[Parameter] public GeometrieAnlageTexte Texte { get; set; } = new();

	[Parameter] public ZonenDialogTexte ZonendialogTexte { get; set; } = new();

	[Parameter] public GebaeudeHuelleTexte HuelleTexte { get; set; } = new();

	/// <summary>Die Befunde der Felder dieser Zone.</summary>
	[Parameter] public IReadOnlyList<AnlageFeldbefund> Befunde { get; set; } = Array.Empty<AnlageFeldbefund>();

	/// <summary>Das Sprungziel eines Bereichs für diese Zone.</summary>
	public string Ziel(string bereich) => bereich + ".zone" + Zone.Id.ToString(CultureInfo.InvariantCulture);

	/// <summary>
	/// `Ziel` prefixes the section to the zone id. For zone Id 7 and section "huelle", the jump
	/// carries ("huelle", "huelle.zone7"). Invariant culture keeps the id free of culture-specific
	/// digit formatting.
	/// </summary>
	private Task Springe(string bereich) => Springen.InvokeAsync(new GebaeudeBereichssprung(bereich, Ziel(bereich)));

	/// <summary>Kurzname der Zonendialogtexte.</summary>
	private ZonenDialogTexte ZT => ZonendialogTexte;

	/// <summary>Die Vorgaben der Zone für die Platzhalter.</summary>
	private Zonenvorgaben? _vorgaben;

	/// <summary>
	/// Runs before every render after parameters change, so the placeholders follow the latest zone
	/// and defaults. `Math.Max` passes a zone count of at least 1, so an empty zone list is treated
	/// as a single zone.
	/// </summary>
	protected override void OnParametersSet() => _vorgaben = Zonenvorgaben.Bilden(Zone.Eingaben(), Arbeit.Vorgaben, Math.Max(1, Arbeit.Zonen.Count));

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// The outer container carries the zone id as `data-zone`. All other blocks are its
		// children, and it is closed at the very end of the method.
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "epos-gbb-anl-insp epos-gbb-geo-insp");
		builder.AddAttribute(2, "data-zone", Zone.Id);

		// The core fields render inside the grid through the `Kernfelder` fragment, which uses
		// sequence numbers 5 to 66.
		builder.OpenComponent<Formularraster>(3);
		builder.AddAttribute(4, "KindInhalt", (RenderFragment)Kernfelder);
		builder.CloseComponent();

		builder.OpenElement(68, "h4");
		builder.AddAttribute(69, "class", "epos-gbb-geo-insp-gruppe");
		builder.AddContent(70, Texte.GeoInspektorWeitere);
		builder.CloseElement();

		builder.OpenComponent<Formularraster>(72);
		builder.AddAttribute(73, "KindInhalt", (RenderFragment)WeitereFelder);
		builder.CloseComponent();

		// The check is computed once per render, with null as the third argument. The values,
		// verdict, waiver text, hints and the shares button all read this one result, so they
		// cannot disagree within a render.
		var se = GeometrieZonen.Sonneneintrag(Zone, Arbeit, null);
		builder.OpenElement(130, "div");
		builder.AddAttribute(131, "class", "epos-gbb-geo-se");
		builder.AddAttribute(132, "data-pruefanker", A("sonneneintrag"));

		builder.OpenElement(133, "h4");
		builder.AddAttribute(134, "class", "epos-gbb-geo-insp-gruppe");
		builder.AddContent(135, Texte.SeGruppe);
		builder.CloseElement();

		builder.OpenComponent<Formularraster>(137);
		// The lambda captures `se`, so the grid shows the same result as the verdict below it.
		builder.AddAttribute(138, "KindInhalt", (RenderFragment)(b => Sonneneintragswerte(b, se)));
		builder.CloseComponent();

		builder.OpenElement(154, "p");
		builder.AddAttribute(155, "class", "epos-gbb-geo-se-urteil");
		// The verdict key is exposed as `data-urteil`. Any verdict other than met or exceeded
		// becomes "offen".
		builder.AddAttribute(156, "data-urteil", Urteilschluessel(se));
		builder.OpenElement(157, "span");
		builder.AddAttribute(158, "class", "epos-gbb-geo-se-name");
		builder.AddContent(159, Texte.SeUrteil);
		builder.AddContent(160, ": ");
		builder.CloseElement();
		builder.AddContent(161, GeometrieZonen.Urteiltext(se, Texte));
		builder.CloseElement();

		builder.OpenElement(163, "p");
		builder.AddAttribute(164, "class", "epos-leisezeile epos-gbb-geo-se-verzicht");
		builder.AddContent(165, Texte.SeVerzicht);
		builder.AddContent(166, ": ");
		builder.AddContent(167, GeometrieZonen.Verzichttext(se, Texte));
		builder.CloseElement();

		// Each hint gets its own paragraph carrying its key and a check anchor built from the zone
		// id and that key. No hints means no paragraphs.
		foreach (var (schluessel, text) in GeometrieZonen.Hinweise(se, Texte))
		{
			builder.OpenElement(168, "p");
			builder.AddAttribute(169, "class", "epos-leisezeile epos-gbb-geo-se-hinweis");
			builder.AddAttribute(170, "data-hinweis", schluessel);
			builder.AddAttribute(171, "data-pruefanker", GeometrieZonen.Hinweisanker(Zone.Id, schluessel));
			builder.AddContent(172, text);
			builder.CloseElement();
		}

		// The button to maintain missing shares appears only when the parent supplied a handler
		// and the result reports missing shares.
		if (AnteilePflegen.HasDelegate && GeometrieZonen.AnteileFehlen(se))
		{
			builder.OpenElement(173, "div");
			builder.AddAttribute(174, "class", "epos-zeilenknoepfe epos-gbb-geo-se-pflege");
			builder.OpenElement(175, "button");
			builder.AddAttribute(176, "type", "button");
			builder.AddAttribute(177, "class", "epos-knopf epos-gbb-geo-se-anteile");
			builder.AddAttribute(178, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AnteilePflegen.InvokeAsync()));
			builder.AddContent(179, Texte.SeAnteilePflegen);
			builder.CloseElement();
			builder.CloseElement();
		}
		// Closes the solar-gain container opened for `se`.
		builder.CloseElement();

		// Unheated zones get an extra note line. Heated zones skip it.
		if (!Zone.IstBeheizt)
		{
			builder.OpenElement(180, "p");
			builder.AddAttribute(181, "class", "epos-leisezeile epos-gbb-anl-insp-zeile");
			builder.AddContent(182, ZT.ZeileUnbeheizt);
			builder.CloseElement();
		}

		builder.OpenElement(183, "p");
		builder.AddAttribute(184, "class", "epos-leisezeile epos-gbb-anl-insp-zeile");
		builder.AddContent(185, Texte.GeoInspektorHinweis);
		builder.CloseElement();

		// One alert row per finding. `SetKey` makes Blazor match rows by anchor across renders, so
		// anchors must be unique within `Befunde`, because Blazor rejects duplicate keys among
		// siblings.
		foreach (var befund in Befunde)
		{
			builder.OpenElement(186, "div");
			builder.AddAttribute(187, "class", "epos-gbb-anl-fehlerzeile");
			builder.AddAttribute(188, "role", "alert");
			builder.AddAttribute(189, "data-anker", befund.Anker);
			builder.SetKey(befund.Anker);
			builder.OpenElement(190, "span");
			builder.AddAttribute(191, "class", "epos-gbb-anl-fehlerzeile-text");
			builder.AddContent(192, befund.Meldung);
			builder.CloseElement();
			builder.OpenElement(194, "span");
			builder.AddAttribute(195, "class", "epos-gbb-anl-fehlerzeile-woher");
			builder.AddContent(196, befund.Woher);
			builder.CloseElement();
			builder.OpenElement(198, "button");
			builder.AddAttribute(199, "type", "button");
			builder.AddAttribute(200, "class", "epos-knopf epos-gbb-anl-zumfeld");
			builder.AddAttribute(201, "data-anker", befund.Anker);
			// The lambda captures the `foreach` variable. In C# that variable is fresh per
			// iteration, so each button reports its own finding's anchor.
			builder.AddAttribute(202, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZumFeld.InvokeAsync(befund.Anker)));
			builder.AddContent(203, Texte.ZumFeld);
			builder.CloseElement();
			builder.CloseElement();
		}

		// Jump bar. Without a `Springen` handler it holds at most the create-component button.
		builder.OpenElement(204, "div");
		builder.AddAttribute(205, "class", "epos-zeilenknoepfe epos-gbb-geo-sprungleiste");
		// With core values shown, all three jumps appear: usage, hull and system. With
		// `OhneKernwerte` set, only the hull jump remains.
		if (Springen.HasDelegate && !OhneKernwerte)
		{
			builder.OpenElement(206, "button");
			builder.AddAttribute(207, "type", "button");
			builder.AddAttribute(208, "class", "epos-knopf epos-gbb-geo-zur-nutzung");
			builder.AddAttribute(209, "data-ziel", Ziel("nutzung"));
			builder.AddAttribute(210, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Springe("nutzung")));
			builder.AddContent(211, Texte.KnopfKonditionierung);
			builder.CloseElement();

			builder.OpenElement(213, "button");
			builder.AddAttribute(214, "type", "button");
			builder.AddAttribute(215, "class", "epos-knopf epos-gbb-geo-zur-huelle");
			builder.AddAttribute(216, "data-pruefanker", A("bauteile"));
			builder.AddAttribute(217, "data-ziel", Ziel("huelle"));
			builder.AddAttribute(218, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Springe("huelle")));
			// The component count is inserted into the `KnopfBauteile` pattern. For a pattern with
			// `{0}` and three components, the label shows "3".
			builder.AddContent(219, string.Format(CultureInfo.CurrentCulture, Texte.KnopfBauteile, Zone.Bauteile.Count));
			builder.CloseElement();

			builder.OpenElement(221, "button");
			builder.AddAttribute(222, "type", "button");
			builder.AddAttribute(223, "class", "epos-knopf epos-gbb-geo-zur-anlage");
			builder.AddAttribute(224, "data-ziel", Ziel("anlage"));
			builder.AddAttribute(225, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Springe("anlage")));
			builder.AddContent(226, Texte.KnopfUebergabe);
			builder.CloseElement();
		}
		else if (Springen.HasDelegate)
		{
			// The same hull button uses its own sequence numbers (227–233) in this branch, so the
			// differ treats it as a separate element from the one in the first branch.
			builder.OpenElement(227, "button");
			builder.AddAttribute(228, "type", "button");
			builder.AddAttribute(229, "class", "epos-knopf epos-gbb-geo-zur-huelle");
			builder.AddAttribute(230, "data-pruefanker", A("bauteile"));
			builder.AddAttribute(231, "data-ziel", Ziel("huelle"));
			builder.AddAttribute(232, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Springe("huelle")));
			builder.AddContent(233, string.Format(CultureInfo.CurrentCulture, Texte.KnopfBauteile, Zone.Bauteile.Count));
			builder.CloseElement();
		}

		if (BauteilAnlegen.HasDelegate)
		{
			// The id is copied to a local, so the click reports the zone shown at render time even
			// if the `Zone` parameter is replaced before the click.
			var id = Zone.Id;
			builder.OpenElement(234, "button");
			builder.AddAttribute(235, "type", "button");
			builder.AddAttribute(236, "class", "epos-knopf epos-gbb-geo-bauteil-neu");
			// The accessible label puts the zone name before the button text, so screen readers
			// can tell apart create buttons of different zones.
			builder.AddAttribute(237, "aria-label", Zone.Bezeichner + " – " + Texte.KnopfBauteilAnlegen);
			builder.AddAttribute(238, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BauteilAnlegen.InvokeAsync(id)));
			builder.AddContent(239, Texte.KnopfBauteilAnlegen);
			builder.CloseElement();
		}
		// Closes the jump bar. The next close ends the outer container.
		builder.CloseElement();

		builder.CloseElement();
	}

	/// <summary>Bezeichner, Kernwerte, Bewohner und das angezeigte HT der Zone.</summary>
	private void Kernfelder(RenderTreeBuilder b)
	{
		// The name field appears even when `OhneKernwerte` is set. Input is capped at 80
		// characters, and a null value from the field is stored as an empty string.
		b.OpenComponent<Textfeld>(5);
		b.AddComponentParameter(6, "Bezeichnung", ZT.LabelBezeichner);
		b.AddComponentParameter(7, "Pruefanker", A("bezeichner"));
		b.AddComponentParameter(8, "Wert", Zone.Bezeichner);
		b.AddComponentParameter(9, "Hoechstlaenge", (int?)80);
		// Goes through `Setzen`, not `Herkunftswert`, so the name gets no origin mark.
		b.AddComponentParameter(10, "WertChanged", EventCallback.Factory.Create<string>(this, w => Setzen(() => Zone.Bezeichner = w ?? string.Empty)));
		b.CloseComponent();

		// Area, room height, volume and the heated switch, each followed by its origin mark, are
		// left out entirely when `OhneKernwerte` is set.
		if (!OhneKernwerte)
		{
			b.OpenComponent<Zahlenfeld>(11);
			b.AddComponentParameter(12, "Bezeichnung", ZT.LabelNutzflaeche);
			b.AddComponentParameter(13, "Einheit", "m²");
			b.AddComponentParameter(14, "Min", (double?)0);
			b.AddComponentParameter(15, "Pruefanker", A("flaeche"));
			b.AddComponentParameter(16, "Platzhalter", NutzflaechePlatzhalter);
			b.AddComponentParameter(17, "Feldname", F(ZT.LabelNutzflaeche));
			b.AddComponentParameter(18, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustand));
			b.AddComponentParameter(19, "Wert", Zone.Nutzflaeche);
			// `leer` is true when the field was cleared, so `VonHandGesetzt` learns whether the
			// value was set or removed by hand. The column string "Nutzflaeche" is also passed to
			// `Marke` below, and the two must match for the mark to reflect the edit.
			b.AddComponentParameter(20, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Herkunftswert("Nutzflaeche", !w.HasValue, () => Zone.Nutzflaeche = w)));
			b.CloseComponent();
			// The origin mark renders directly after its field and shows nothing when
			// `GeometrieZonen.Marke` returns an empty key.
			b.AddContent(21, Marke("Nutzflaeche", "flaeche"));

			b.OpenComponent<Zahlenfeld>(22);
			b.AddComponentParameter(23, "Bezeichnung", ZT.LabelRaumhoehe);
			b.AddComponentParameter(24, "Einheit", "m");
			b.AddComponentParameter(25, "Min", (double?)0);
			b.AddComponentParameter(26, "Pruefanker", A("raumhoehe"));
			// The room-height default is shown with up to 2 decimals. The volume default below is
			// shown rounded to a whole number.
			b.AddComponentParameter(27, "Platzhalter", Vorgabe(_vorgaben?.Raumhoehe, 2));
			b.AddComponentParameter(28, "Feldname", F(ZT.LabelRaumhoehe));
			b.AddComponentParameter(29, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustand));
			b.AddComponentParameter(30, "Wert", Zone.Raumhoehe);
			b.AddComponentParameter(31, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Herkunftswert("Raumhoehe", !w.HasValue, () => Zone.Raumhoehe = w)));
			b.CloseComponent();
			b.AddContent(32, Marke("Raumhoehe", "raumhoehe"));

			b.OpenComponent<Zahlenfeld>(33);
			b.AddComponentParameter(34, "Bezeichnung", ZT.LabelVolumen);
			b.AddComponentParameter(35, "Einheit", "m³");
			b.AddComponentParameter(36, "Min", (double?)0);
			b.AddComponentParameter(37, "Pruefanker", A("volumen"));
			b.AddComponentParameter(38, "Platzhalter", Vorgabe(_vorgaben?.Volumen, 0));
			b.AddComponentParameter(39, "Feldname", F(ZT.LabelVolumen));
			b.AddComponentParameter(40, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustand));
			b.AddComponentParameter(41, "Wert", Zone.Volumen);
			b.AddComponentParameter(42, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Herkunftswert("Volumen", !w.HasValue, () => Zone.Volumen = w)));
			b.CloseComponent();
			b.AddContent(43, Marke("Volumen", "volumen"));

			b.OpenComponent<Schalter>(44);
			b.AddComponentParameter(45, "Bezeichnung", ZT.LabelBeheizt);
			b.AddComponentParameter(46, "Pruefanker", A("beheizt"));
			b.AddComponentParameter(47, "Wert", Zone.IstBeheizt);
			// A switch has no empty state, so `leer` is always false here.
			b.AddComponentParameter(48, "WertChanged", EventCallback.Factory.Create<bool>(this, w => Herkunftswert("IstBeheizt", false, () => Zone.IstBeheizt = w)));
			b.CloseComponent();
			b.AddContent(49, Marke("IstBeheizt", "beheizt"));
		}

		// The occupants field is shown regardless of `OhneKernwerte` and also tracks its origin.
		b.OpenComponent<Zahlenfeld>(50);
		b.AddComponentParameter(51, "Bezeichnung", ZT.LabelBewohner);
		b.AddComponentParameter(52, "Min", (double?)0);
		b.AddComponentParameter(53, "Pruefanker", A("bewohner"));
		b.AddComponentParameter(54, "Platzhalter", Vorgabe(_vorgaben?.Bewohner, 1));
		b.AddComponentParameter(55, "Feldname", F(ZT.LabelBewohner));
		b.AddComponentParameter(56, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustand));
		b.AddComponentParameter(57, "Wert", Zone.Bewohner);
		b.AddComponentParameter(58, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Herkunftswert("Bewohner", !w.HasValue, () => Zone.Bewohner = w)));
		b.CloseComponent();
		b.AddContent(60, Marke("Bewohner", "bewohner"));

		// HT is only displayed: one decimal, read-only, taken from `Kennwerte`, which may be null.
		b.OpenComponent<Textfeld>(62);
		b.AddComponentParameter(63, "Bezeichnung", Texte.LabelHT);
		b.AddComponentParameter(64, "Einheit", "W/K");
		b.AddComponentParameter(65, "Wert", Zahl(Kennwerte?.HT, 1));
		b.AddComponentParameter(66, "NurLesen", true);
		b.CloseComponent();
	}

	/// <summary>Die weiteren Eingaben der Zone: Temperatur, Wärmerückgewinnung, Nachtlüftung, Strahlungsanteil und Vorheizzeit.</summary>
	private void WeitereFelder(RenderTreeBuilder b)
	{
		// Maximum temperature is offered only for heated zones. The value is kept on the zone when
		// it becomes unheated.
		if (Zone.IstBeheizt)
		{
			b.OpenComponent<Zahlenfeld>(74);
			b.AddComponentParameter(75, "Bezeichnung", ZT.LabelMaxTemperatur);
			b.AddComponentParameter(76, "Einheit", "°C");
			b.AddComponentParameter(77, "Pruefanker", A("maxtemperatur"));
			b.AddComponentParameter(78, "Platzhalter", Vorgabe(_vorgaben?.Maximaleraumtemperatur, 1));
			b.AddComponentParameter(79, "Feldname", F(ZT.LabelMaxTemperatur));
			b.AddComponentParameter(80, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustand));
			b.AddComponentParameter(81, "Wert", Zone.Maximaleraumtemperatur);
			// The fields in this group use `Setzen`, so they carry no origin mark.
			b.AddComponentParameter(82, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Setzen(() => Zone.Maximaleraumtemperatur = w)));
			b.CloseComponent();
		}

		b.OpenComponent<Zahlenfeld>(83);
		b.AddComponentParameter(84, "Bezeichnung", ZT.LabelWaermerueckgewinnung);
		b.AddComponentParameter(85, "Einheit", "%");
		b.AddComponentParameter(86, "Min", (double?)0);
		b.AddComponentParameter(87, "Max", (double?)100);
		b.AddComponentParameter(88, "Pruefanker", A("waermerueckgewinnung"));
		b.AddComponentParameter(89, "Platzhalter", ZT.PlatzhalterWaermerueckgewinnung);
		b.AddComponentParameter(90, "Feldname", F(ZT.LabelWaermerueckgewinnung));
		b.AddComponentParameter(91, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustand));
		// The zone stores heat recovery as a fraction, and the field shows percent. Entering 75
		// stores 0.75, and clearing stores null, because null divided by 100 stays null. The
		// field's range of 0 to 100 therefore matches 0 to 1 stored.
		b.AddComponentParameter(92, "Wert", KonditionierungReiter.Prozent(Zone.Waermerueckgewinnung));
		b.AddComponentParameter(93, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Setzen(() => Zone.Waermerueckgewinnung = w / 100d)));
		b.CloseComponent();

		b.OpenComponent<Auswahlfeld>(95);
		b.AddComponentParameter(96, "Bezeichnung", Texte.LabelNachtlueftung);
		b.AddComponentParameter(97, "Pruefanker", A("nachtlueftung"));
		b.AddComponentParameter(98, "Eintraege", GeometrieZonen.Nachtlueftungseintraege(Texte));
		b.AddComponentParameter(99, "Platzhalter", Texte.PlatzhalterNachtlueftung);
		// Night ventilation maps to and from a list index through `GeometrieZonen`, so the entry
		// order and both conversions must stay consistent.
		b.AddComponentParameter(100, "Auswahl", GeometrieZonen.Nachtlueftungsindex(Zone.Nachtlueftung));
		b.AddComponentParameter(101, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => Setzen(() => Zone.Nachtlueftung = GeometrieZonen.NachtlueftungAusIndex(i))));
		b.CloseComponent();

		// When no night ventilation is chosen, the default mark is written here directly instead
		// of through `Marke`.
		if (Zone.Nachtlueftung is null)
		{
			b.OpenElement(102, "p");
			b.AddAttribute(103, "class", "epos-herleitung epos-gbb-geo-marke");
			b.AddAttribute(104, "data-feld", "nachtlueftung");
			b.AddAttribute(105, "data-herkunft", "vorgabe");
			b.OpenElement(106, "span");
			b.AddAttribute(107, "class", "epos-gebk-marke epos-gebk-marke--vorgabe");
			b.AddContent(108, HuelleTexte.MarkeVorgabe);
			b.CloseElement();
			b.CloseElement();
		}

		// Radiation share (0 to 1) and preheat time (1 to 47) are offered only for heated zones.
		if (Zone.IstBeheizt)
		{
			b.OpenComponent<Zahlenfeld>(109);
			b.AddComponentParameter(110, "Bezeichnung", ZT.LabelStrahlungsanteil);
			b.AddComponentParameter(111, "Min", (double?)0);
			b.AddComponentParameter(112, "Max", (double?)1);
			b.AddComponentParameter(113, "Pruefanker", A("strahlungsanteil"));
			// The model default is passed as the third argument. It is used only when the
			// default's origin is `Modell`.
			b.AddComponentParameter(114, "Platzhalter", Vorgabe(_vorgaben?.HeizungStrahlungsanteil, 2, Gebaeudemodellvorgaben.HeizungStrahlungsanteil));
			b.AddComponentParameter(115, "Feldname", F(ZT.LabelStrahlungsanteil));
			b.AddComponentParameter(116, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustand));
			b.AddComponentParameter(117, "Wert", Zone.HeizungStrahlungsanteil);
			b.AddComponentParameter(118, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Setzen(() => Zone.HeizungStrahlungsanteil = w)));
			b.CloseComponent();

			b.OpenComponent<Ganzzahlfeld>(120);
			b.AddComponentParameter(121, "Bezeichnung", ZT.LabelVorheizzeit);
			b.AddComponentParameter(122, "Pruefanker", A("vorheizzeit"));
			b.AddComponentParameter(123, "Min", (int?)1);
			b.AddComponentParameter(124, "Max", (int?)47);
			b.AddComponentParameter(125, "Platzhalter", ZT.PlatzhalterVorheizzeit);
			b.AddComponentParameter(126, "Feldname", F(ZT.LabelVorheizzeit));
			b.AddComponentParameter(127, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustand));
			b.AddComponentParameter(128, "Wert", Zone.VorheizzeitH);
			b.AddComponentParameter(129, "WertChanged", EventCallback.Factory.Create<int?>(this, w => Setzen(() => Zone.VorheizzeitH = w)));
			b.CloseComponent();
		}
	}

	/// <summary>Die Werte der Sonneneintragsprüfung, nur zum Lesen.</summary>
	private void Sonneneintragswerte(RenderTreeBuilder b, Sonneneintragsergebnis se)
	{
		// The three check values are shown read-only with up to 3 decimals.
		b.OpenComponent<Textfeld>(139);
		b.AddComponentParameter(140, "Bezeichnung", Texte.SeFwg);
		b.AddComponentParameter(141, "Wert", Zahl(se.Fwg, 3));
		b.AddComponentParameter(142, "NurLesen", true);
		b.CloseComponent();

		b.OpenComponent<Textfeld>(144);
		b.AddComponentParameter(145, "Bezeichnung", Texte.SeSVorh);
		b.AddComponentParameter(146, "Wert", Zahl(se.SVorh, 3));
		b.AddComponentParameter(147, "NurLesen", true);
		b.CloseComponent();

		b.OpenComponent<Textfeld>(149);
		b.AddComponentParameter(150, "Bezeichnung", Texte.SeSZul);
		b.AddComponentParameter(151, "Wert", Zahl(se.SZul, 3));
		b.AddComponentParameter(152, "NurLesen", true);
		b.CloseComponent();
	}

	/// <summary>
	/// Der Feldname eines Zonenfeldes: erst der Name der Zone, dann die Kennzeichnung des Feldes – dieselbe Regel wie im Anlagenteil.
	/// </summary>
	public static string Feldname(ZoneDaten zone, string beschriftung) => ZonenInspektorAnlage.Feldname(zone, beschriftung);

	/// <summary>
	/// Field names always combine the zone name and the label, using the same rule as the system
	/// part.
	/// </summary>
	private string F(string beschriftung) => Feldname(Zone, beschriftung);

	/// <summary>
	/// Builds the check anchor from the zone id and a field key. It serves as `Pruefanker` and
	/// `data-pruefanker`, and it is what the finding rows jump to.
	/// </summary>
	private string A(string feld) => GeometrieZonen.Feldanker(Zone.Id, feld);

	/// <summary>Die Eingabe verbuchen und die Änderung melden.</summary>
	private Task Setzen(Action weg)
	{
		// The value is written before `Geaendert` fires, so the parent already sees the new state
		// when it reacts.
		weg();
		return Geaendert.InvokeAsync();
	}

	/// <summary>
	/// Ein von Hand gesetzter oder geräumter Wert entscheidet seine Herkunft; danach wird die Änderung gemeldet.
	/// </summary>
	private Task Herkunftswert(string spalte, bool leer, Action weg)
	{
		// Order matters: write the value, record its origin, then notify. The parent and the next
		// render of `Marke` then see the updated origin.
		weg();
		GeometrieZonen.VonHandGesetzt(Zone, spalte, leer);
		return Geaendert.InvokeAsync();
	}

	/// <summary>
	/// Forwards a field's error state unchanged, with its anchor, to the parent.
	/// </summary>
	private Task FehlerZustand((string Anker, bool Falsch) e) => FehlerGemeldet.InvokeAsync(e);

	/// <summary>Die Herkunftsmarke eines Feldes.</summary>
	private RenderFragment Marke(string spalte, string feld) => builder =>
	{
		// The mark is computed when the fragment renders, not when it is created, so it reflects
		// the latest edit. An empty key renders nothing.
		var marke = GeometrieZonen.Marke(Zone, spalte, HuelleTexte, Texte);
		if (marke.Schluessel.Length > 0)
		{
			builder.OpenElement(240, "p");
			builder.AddAttribute(241, "class", "epos-herleitung epos-gbb-geo-marke");
			builder.AddAttribute(242, "data-feld", feld);
			builder.AddAttribute(243, "data-herkunft", marke.Schluessel);
			builder.OpenElement(244, "span");
			// The CSS suffix comes from `MarkenKlasse`. For example, "hergeleitet" yields
			// `epos-gebk-marke--geerbt`.
			builder.AddAttribute(245, "class", "epos-gebk-marke epos-gebk-marke--" + MarkenKlasse(marke.Schluessel));
			builder.AddContent(246, marke.Text);
			builder.CloseElement();
			builder.CloseElement();
		}
	};

	/// <summary>Die Marke <c>hergeleitet</c> trägt die Klasse <c>geerbt</c>; alle anderen ihren Schlüssel.</summary>
	private static string MarkenKlasse(string schluessel) =>
		schluessel == "hergeleitet" ? "geerbt" : schluessel;

	/// <summary>
	/// Uses a custom format with optional decimals. With 2 places, 2.5 shows as "2,5" in German
	/// culture and 2.456 as "2,46". With 0 places, 312.6 shows as "313".
	/// </summary>
	private static string Kurz(double w, int stellen) => w.ToString(stellen <= 0 ? "0" : "0." + new string('#', stellen), CultureInfo.CurrentCulture);

	// Die Feldzahl in der Ansichtssprache (GebaeudeArbeitsstand).
	private static string Zahl(double? wert, int stellen) => GebaeudeArbeitsstand.Zahl(wert, stellen);

	/// <summary>Der Schlüssel des Urteils für den Kasten.</summary>
	private static string Urteilschluessel(Sonneneintragsergebnis e) => e.Urteil switch
	{
		Sonneneintragsurteil.Eingehalten => "eingehalten",
		Sonneneintragsurteil.Ueberschritten => "ueberschritten",
		_ => "offen",
	};

	/// <summary>
	/// Die Vorgabe im Platzhalter der Nutzfläche: bei weniger als zwei Zonen die gesamte Wohnfläche des Gebäudes, sonst nichts.
	/// </summary>
	private string NutzflaechePlatzhalter =>
		Arbeit.Zonen.Count < 2 && Arbeit.Stand.WohnflaecheGesamt is { } gesamt
			? string.Format(CultureInfo.CurrentCulture, ZT.PlatzhalterNutzflaeche, Zahl(gesamt, 2))
			: "";

	/// <summary>
	/// Builds a default-value placeholder and returns "" when there is no default.
	/// </summary>
	private string Vorgabe(Vorgabewert? v, int stellen, double? modell = null)
	{
		if (v is not { } w) return "";
		var kultur = CultureInfo.CurrentCulture;
		// A construction-year default shows the plain value. A construction-age-class default also
		// shows the area share as a whole percent, for example a share of 0.4 gives "40", and a
		// missing share counts as 100. A roof-window default uses the derived pattern. A `Modell`
		// origin shows the `modell` argument instead of `w.Wert`. Any other case, including a
		// missing value, gives "".
		return w.Herkunft switch
		{
			Vorgabeherkunft.BauzeitBaujahr when w.Wert is { } x => string.Format(kultur, ZT.Vorgabe, Kurz(x, stellen)),
			Vorgabeherkunft.BauzeitBaualtersklasse when w.Wert is { } x => string.Format(kultur, ZT.VorgabeAnteilig, Kurz(x, stellen), Kurz(100 * (_vorgaben?.Flaechenanteil ?? 1), 0)),
			Vorgabeherkunft.Dachfenster when w.Wert is { } x => string.Format(kultur, ZT.VorgabeAbgeleitet, Kurz(x, stellen)),
			Vorgabeherkunft.Modell when modell is { } x => string.Format(kultur, ZT.Vorgabe, Kurz(x, stellen)),
			_ => "",
		};
	}
}
