/*
 * Renders the fields for one WaermebedarfExternZeile as a two-column Blazor layout. The left
 * column holds the Stamm block, a Deckung block for Kuehlung rows and the Steckbrief; the right
 * column holds the caller's Ganglinie content. The selection fields work on list positions:
 * Kanaele and KaelteArten become entries keyed by their index, and a chosen index is turned back
 * into its Wert and written straight into Zeile. Every accepted change then raises Geaendert.
 * IdKaeltespeicher is kept only while the row is both Kuehlung and PROZESS, and a Kanal or
 * KaelteArt change that ends that state clears it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

public class WaermebedarfExternFelder : ComponentBase
{
	/// <summary>
	/// When null, the catalog CSS variant is used and only the read-only Bezeichner plus the
	/// HinweisNurImProjekt note are rendered; when set, the handlers below change this object in
	/// place.
	/// </summary>
	[Parameter]
	public WaermebedarfExternZeile? Zeile { get; set; }

	// true: die Felder bleiben lesbar, ohne Bearbeitung.
	[Parameter]
	public bool NurLesen { get; set; }

	/// <summary>
	/// Only Katalog shows the Kanal selector, and it also switches the Kuehlung hint text and adds
	/// the op2 hint class.
	/// </summary>
	[Parameter]
	public WaermebedarfExternModus Modus { get; set; }

	[Parameter]
	public KaelteVersorgungDaten? KaelteVersorgung { get; set; }

	[Parameter]
	public int ProjektStromtraeger { get; set; }

	[Parameter]
	public RenderFragment? Ganglinienknoepfe { get; set; }

	[Parameter]
	public RenderFragment? Ganglinie { get; set; }

	/// <summary>
	/// Raised after the Zeile has already been changed, so the parent sees the new values when it
	/// handles it.
	/// </summary>
	[Parameter]
	public EventCallback Geaendert { get; set; }

	[Parameter]
	public string Bezeichner { get; set; } = "";

	/// <summary>
	/// Order matters: the selector reports positions, and Wert is compared case-insensitively with
	/// Zeile.Kanal.
	/// </summary>
	[Parameter]
	public IReadOnlyList<(string Wert, string Name)> Kanaele { get; set; } = Array.Empty<(string, string)>();

	[Parameter]
	public IReadOnlyList<(string Wert, string Name)> KaelteArten { get; set; } = Array.Empty<(string, string)>();

	/// <summary>
	/// Ids go to the selector unchanged, and an empty list disables the selector and shows
	/// PlatzhalterKeinKaeltespeicher.
	/// </summary>
	[Parameter]
	public IReadOnlyList<(int Id, string Name)> Kaeltespeicher { get; set; } = Array.Empty<(int, string)>();

	[Parameter]
	public IReadOnlyList<(int Id, string Name)> Stromtraeger { get; set; } = Array.Empty<(int, string)>();

	[Parameter]
	public string KanalBezeichnung { get; set; } = Resource.KANAL_LABEL;

	[Parameter]
	public string KaelteArtBezeichnung { get; set; } = Resource.KAELTE_ART_LABEL;

	[Parameter]
	public string HinweisKaelteArt { get; set; } = Resource.KAELTE_ART_HINWEIS;

	[Parameter]
	public string KaeltespeicherBezeichnung { get; set; } = Resource.KAELTE_SPEICHERBINDUNG_LABEL;

	[Parameter]
	public string HinweisKaeltespeicher { get; set; } = Resource.KAELTE_SPEICHERBINDUNG_HINWEIS;

	[Parameter]
	public string PlatzhalterKaeltespeicher { get; set; } = Resource.KAELTE_SPEICHERBINDUNG_ALLGEMEIN;

	[Parameter]
	public string PlatzhalterKeinKaeltespeicher { get; set; } = Resource.KAELTE_SPEICHERBINDUNG_KEINER;

	// Hinweiszeilen unter den Feldern - das Einblenden entscheidet diese Komponente.
	[Parameter]
	public string HinweisKanalKuehlung { get; set; } = Resource.WBX_HRL_KANAL_KUEHLUNG;

	[Parameter]
	public string HinweisKaelteExtern { get; set; } = Resource.WBX_HRL_KAELTE_EXTERN;

	[Parameter]
	public string HinweisNurImProjekt { get; set; } = Resource.WBX_HRL_NUR_IM_PROJEKT;

	// Steckbrief: Kennwerte der Zeile.
	[Parameter]
	public IReadOnlyList<Steckbriefzeile> Steckbriefzeilen { get; set; } = Array.Empty<Steckbriefzeile>();

	/// <summary>
	/// Serves as the group heading and as the Geraetesteckbrief title, whose own heading is
	/// switched off.
	/// </summary>
	[Parameter]
	public string SteckbriefTitel { get; set; } = new WaermebedarfExternSteckbriefTexte().GruppeLastgang;

	// Block "Last" sitzt links in einer Spalte, Block "Ganglinie" rechts; die Absätze in beiden
	// Spalten kommen untereinander.
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		// The CSS variant follows only whether a Zeile is bound, not Modus.
		builder.AddAttribute(1, "class", "epos-wbx-felder " + (Zeile is null ? "epos-wbx-felder--katalog" : "epos-wbx-felder--projekt"));
		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "epos-satz-zweispaltig");
		builder.OpenElement(4, "section");
		builder.AddAttribute(5, "class", "epos-satz-zweispaltig-links");
		builder.OpenElement(6, "section");
		builder.AddAttribute(7, "class", "epos-wbx-abschnitt epos-wbx-abschnitt--stamm");
		builder.OpenComponent<Gruppenkopf>(8);
		builder.AddComponentParameter(9, "Titel", Resource.WBX_GRP_STAMM);
		builder.AddAttribute(10, "KindInhalt", (RenderFragment)delegate(RenderTreeBuilder builder2)
		{
			builder2.OpenComponent<Formularraster>(11);
			builder2.AddAttribute(12, "KindInhalt", (RenderFragment)delegate(RenderTreeBuilder builder3)
			{
				builder3.OpenComponent<Textfeld>(13);
				builder3.AddComponentParameter(14, "Bezeichnung", Resource.WBX_LBL_BEZEICHNER);
				builder3.AddComponentParameter(15, "Wert", Bezeichner);
				// Read-only whatever NurLesen says; the Bezeichner is never edited here.
				builder3.AddComponentParameter(16, "NurLesen", value: true);
				builder3.CloseComponent();
				if (Zeile is { } zeile)
				{
					if (Modus == WaermebedarfExternModus.Katalog)
					{
						builder3.OpenComponent<Auswahlfeld>(17);
						builder3.AddComponentParameter(18, "Bezeichnung", KanalBezeichnung);
						builder3.AddComponentParameter(19, "Eintraege", Kanaleintraege);
						// Kanalindex falls back to 0, so a Kanal not found in Kanaele displays as
						// the first entry while Zeile keeps its value until the user picks one.
						builder3.AddComponentParameter(20, "Auswahl", Kanalindex(zeile));
						builder3.AddComponentParameter(21, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, KanalWaehlen));
						builder3.AddComponentParameter(22, "Aktiv", !NurLesen);
						builder3.CloseComponent();
					}
					if (IstKuehlzeile(zeile))
					{
						builder3.OpenComponent<Auswahlfeld>(23);
						builder3.AddComponentParameter(24, "Bezeichnung", KaelteArtBezeichnung);
						builder3.AddComponentParameter(25, "Eintraege", KaelteArteintraege);
						builder3.AddComponentParameter(26, "Auswahl", KaelteArtindex(zeile));
						builder3.AddComponentParameter(27, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, KaelteArtWaehlen));
						builder3.AddComponentParameter(28, "Aktiv", !NurLesen);
						builder3.CloseComponent();
						// The storage binding only makes sense for process cooling, the same test
						// KaeltespeicherWaehlen applies before accepting a value.
						if (IstProzesszeile(zeile))
						{
							builder3.OpenComponent<Auswahlfeld>(29);
							builder3.AddComponentParameter(30, "Bezeichnung", KaeltespeicherBezeichnung);
							builder3.AddComponentParameter(31, "Titel", HinweisKaeltespeicher);
							builder3.AddComponentParameter(32, "Eintraege", Kaeltespeicher);
							builder3.AddComponentParameter(33, "Auswahl", zeile.IdKaeltespeicher);
							builder3.AddComponentParameter(34, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, KaeltespeicherWaehlen));
							// With an empty list the placeholder explains that no storage exists,
							// and the field stays inactive even when editing is allowed.
							builder3.AddComponentParameter(35, "Platzhalter", Kaeltespeicher.Count > 0 ? PlatzhalterKaeltespeicher : PlatzhalterKeinKaeltespeicher);
							builder3.AddComponentParameter(36, "Aktiv", !NurLesen && Kaeltespeicher.Count > 0);
							builder3.CloseComponent();
						}
					}
				}
			});
			builder2.CloseComponent();
			// These hints sit below the form grid, inside the Stamm group.
			if (Zeile is { } zeileHinweis && IstKuehlzeile(zeileHinweis))
			{
				builder2.OpenElement(37, "p");
				builder2.AddAttribute(38, "class", "epos-wbx-hinweis" + (Modus == WaermebedarfExternModus.Katalog ? " epos-wbx-hinweis--op2" : ""));
				builder2.AddAttribute(39, "role", "note");
				// The tooltip always combines both texts, while the visible text depends on Modus.
				builder2.AddAttribute(40, "title", HinweisKaelteArt + " " + HinweisKanalKuehlung);
				builder2.AddContent(41, Modus == WaermebedarfExternModus.Katalog ? HinweisKaelteExtern : HinweisKanalKuehlung);
				builder2.CloseElement();
				// The extra line appears only when KaelteVersorgung is set and its Text returns
				// non-null for this row's KaelteArt, storage and Deckungsart.
				string? textVersorgung = KaelteVersorgung?.Text(zeileHinweis.KaelteArt, zeileHinweis.IdKaeltespeicher, zeileHinweis.Deckung?.Deckungsart);
				if (textVersorgung is not null)
				{
					builder2.OpenElement(42, "p");
					builder2.AddAttribute(43, "class", "epos-wbx-hinweis epos-wbx-versorgt");
					builder2.AddAttribute(44, "role", "note");
					builder2.AddContent(45, textVersorgung);
					builder2.CloseElement();
				}
			}
			else if (Zeile is null)
			{
				builder2.OpenElement(46, "p");
				builder2.AddAttribute(47, "class", "epos-nurprojekt-hinweis");
				builder2.AddAttribute(48, "role", "note");
				builder2.AddContent(49, HinweisNurImProjekt);
				builder2.CloseElement();
			}
		});
		builder.CloseComponent();
		builder.CloseElement();
		// The Deckung block exists only for Kuehlung rows; the same check gates the cooling
		// selectors above.
		if (Zeile is { } zeileAnlz && IstKuehlzeile(zeileAnlz))
		{
			builder.OpenElement(50, "section");
			builder.AddAttribute(51, "class", "epos-wbx-abschnitt epos-wbx-abschnitt--deckung");
			builder.OpenComponent<Gruppenkopf>(52);
			builder.AddComponentParameter(53, "Titel", Resource.DECK_GRUPPE);
			builder.AddAttribute(54, "KindInhalt", (RenderFragment)delegate(RenderTreeBuilder builder2)
			{
				builder2.OpenComponent<DeckungsartFelder>(55);
				builder2.AddComponentParameter(56, "Daten", zeileAnlz.Deckung);
				builder2.AddComponentParameter(57, "Stromtraeger", Stromtraeger);
				builder2.AddComponentParameter(58, "ProjektStromtraeger", ProjektStromtraeger);
				builder2.AddComponentParameter(59, "Gesperrt", NurLesen);
				// Der Gruppenkopf trägt den Namen schon - der Feldblock zeigt keinen zweiten.
				builder2.AddComponentParameter(60, "TitelAnzeigen", value: false);
				// Changes made inside DeckungsartFelder are passed on through the same Geaendert
				// callback.
				builder2.AddComponentParameter(61, "Geaendert", EventCallback.Factory.Create(this, BeiGeaendert));
				builder2.CloseComponent();
			});
			builder.CloseComponent();
			builder.CloseElement();
		}
		builder.OpenElement(62, "section");
		builder.AddAttribute(63, "class", "epos-wbx-abschnitt epos-wbx-abschnitt--steckbrief");
		builder.OpenComponent<Gruppenkopf>(64);
		builder.AddComponentParameter(65, "Titel", SteckbriefTitel);
		builder.AddAttribute(66, "KindInhalt", (RenderFragment)delegate(RenderTreeBuilder builder2)
		{
			builder2.OpenComponent<Geraetesteckbrief>(67);
			builder2.AddComponentParameter(68, "Titel", SteckbriefTitel);
			builder2.AddComponentParameter(69, "TitelAnzeigen", value: false);
			builder2.AddComponentParameter(70, "Klasse", "epos-satz-steckbrief epos-wbx-steckbrief");
			builder2.AddComponentParameter(71, "Zeilen", Steckbriefzeilen);
			builder2.CloseComponent();
		});
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseElement();
		// Whitespace between the two column sections.
		builder.AddMarkupContent(72, "\r\n        ");
		builder.OpenElement(73, "section");
		builder.AddAttribute(74, "class", "epos-satz-zweispaltig-rechts");
		builder.OpenElement(75, "section");
		builder.AddAttribute(76, "class", "epos-wbx-abschnitt epos-wbx-abschnitt--ganglinie");
		builder.OpenComponent<Gruppenkopf>(77);
		builder.AddComponentParameter(78, "Titel", Resource.WBX_GRP_GANGLINIE);
		builder.AddAttribute(79, "KindInhalt", (RenderFragment)delegate(RenderTreeBuilder builder2)
		{
			// The button bar wrapper is left out entirely when no buttons are supplied.
			if (Ganglinienknoepfe is not null)
			{
				builder2.OpenElement(80, "div");
				builder2.AddAttribute(81, "class", "epos-leiste epos-wbx-ganglinienleiste");
				builder2.AddContent(82, Ganglinienknoepfe);
				builder2.CloseElement();
			}
			builder2.AddContent(83, Ganglinie);
		});
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Case-insensitive; a null Kanal yields false.
	/// </summary>
	internal static bool IstKuehlzeile(WaermebedarfExternZeile z) => string.Equals(z.Kanal, "Kuehlung", StringComparison.OrdinalIgnoreCase);

	/// <summary>
	/// Rebuilt on each access. Example: Kanaele [("A","x"),("B","y")] gives [(0,"x"),(1,"y")], so
	/// the selected Id is the position in Kanaele.
	/// </summary>
	private IReadOnlyList<(int Id, string Name)> Kanaleintraege =>
		Kanaele.Select((k, i) => (i, k.Name)).ToList();

	private IReadOnlyList<(int Id, string Name)> KaelteArteintraege =>
		KaelteArten.Select((a, i) => (i, a.Name)).ToList();

	/// <summary>
	/// Linear case-insensitive search; an unmatched value or an empty list returns 0, which with an
	/// empty list points at no entry.
	/// </summary>
	private int? Kanalindex(WaermebedarfExternZeile z)
	{
		for (int i = 0; i < Kanaele.Count; i++)
			if (string.Equals(Kanaele[i].Wert, z.Kanal, StringComparison.OrdinalIgnoreCase))
				return i;
		return 0;
	}

	private int? KaelteArtindex(WaermebedarfExternZeile z)
	{
		for (int i = 0; i < KaelteArten.Count; i++)
			if (string.Equals(KaelteArten[i].Wert, z.KaelteArt, StringComparison.OrdinalIgnoreCase))
				return i;
		return 0;
	}

	/// <summary>
	/// Ignores the pick when read-only, unbound, null or outside Kanaele. It raises Geaendert even
	/// if the same Kanal is picked again. Example: switching from Kuehlung to another Kanal makes
	/// IstProzesszeile false and clears IdKaeltespeicher.
	/// </summary>
	private Task KanalWaehlen(int? index)
	{
		if (NurLesen || Zeile is null || index is not int i || i < 0 || i >= Kanaele.Count)
			return Task.CompletedTask;
		Zeile.Kanal = Kanaele[i].Wert;
		if (!IstProzesszeile(Zeile))
			Zeile.IdKaeltespeicher = null;
		return BeiGeaendert();
	}

	/// <summary>
	/// Same guards as KanalWaehlen, so choosing a KaelteArt other than PROZESS drops the storage
	/// binding.
	/// </summary>
	private Task KaelteArtWaehlen(int? index)
	{
		if (NurLesen || Zeile is null || index is not int i || i < 0 || i >= KaelteArten.Count)
			return Task.CompletedTask;
		Zeile.KaelteArt = KaelteArten[i].Wert;
		if (!IstProzesszeile(Zeile))
			Zeile.IdKaeltespeicher = null;
		return BeiGeaendert();
	}

	/// <summary>
	/// Requires Kuehlung as Kanal and PROZESS as KaelteArt, both compared case-insensitively.
	/// </summary>
	internal static bool IstProzesszeile(WaermebedarfExternZeile z) => IstKuehlzeile(z) && string.Equals(z.KaelteArt, "PROZESS", StringComparison.OrdinalIgnoreCase);

	/// <summary>
	/// Rejected unless the row is a process row, so a stale selector event cannot bind storage to
	/// another row type.
	/// </summary>
	private Task KaeltespeicherWaehlen(int? id)
	{
		if (NurLesen || Zeile is null || !IstProzesszeile(Zeile))
			return Task.CompletedTask;
		// A null, zero or negative id means no storage. Example: id 0 becomes null, and if
		// IdKaeltespeicher is already null nothing is raised.
		int? wert = id is > 0 ? id : null;
		if (Zeile.IdKaeltespeicher == wert)
			return Task.CompletedTask;
		Zeile.IdKaeltespeicher = wert;
		return BeiGeaendert();
	}

	/// <summary>
	/// Single exit for all change notifications; DeckungsartFelder is wired to it too.
	/// </summary>
	private Task BeiGeaendert() => Geaendert.InvokeAsync();
}
