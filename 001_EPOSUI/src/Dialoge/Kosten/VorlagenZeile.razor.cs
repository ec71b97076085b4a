namespace EPOS.UI.Dialoge.Kosten;

using System.Collections.Generic;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

/// <summary>
/// Eine Zeile der Kostenvorlagen-Tabelle: Aktionen, Bezeichnung, Bemessung, Satz, Betrag,
/// Nutzungsdauer und Worst/Best. <see cref="VorlagenHinweis"/> blendet unter dem Betrag eine
/// Zeile ein, samt Knopf zur Übernahme des Vorlagenwertes.
/// </summary>
public class VorlagenZeile : ComponentBase
{
	#region //--- Parameter: Wert und Bearbeitung ---//

	/// <summary>Bezeichnung der Zeile.</summary>
	[Parameter]
	public string Bezeichnung { get; set; } = "";

	/// <summary>Rückruf bei Änderung der Bezeichnung.</summary>
	[Parameter]
	public EventCallback<string> BezeichnungChanged { get; set; }

	#endregion


	#region //--- Parameter: Bemessung ---//

	/// <summary>Bemessungsarten, <c>(Id, Bezeichnung)</c>.</summary>
	[Parameter]
	public IReadOnlyList<(int Id, string Bezeichnung)> Bemessungen { get; set; } = [];

	/// <summary>Gewählte Bemessungsart.</summary>
	[Parameter]
	public int? BemessungId { get; set; }

	/// <summary>Rückruf bei Auswahl einer Bemessungsart.</summary>
	[Parameter]
	public EventCallback<int?> BemessungIdChanged { get; set; }

	#endregion


	#region //--- Parameter: Satz-Betrag-Kette ---//

	/// <summary>Satz netto der Zeile.</summary>
	[Parameter]
	public double? Satz { get; set; }

	/// <summary>Rückruf bei Änderung des Satzes.</summary>
	[Parameter]
	public EventCallback<double?> SatzChanged { get; set; }

	/// <summary>Satz ist gesperrt; das Wertfeld nimmt keine Eingabe an.</summary>
	[Parameter]
	public bool SatzGesperrt { get; set; }

	/// <summary>Satz und Betrag sind verknüpft; am Betrag steht dann ein Kettensymbol.</summary>
	[Parameter]
	public bool Kette { get; set; }

	#endregion


	#region //--- Parameter: Nutzungsdauer ---//

	/// <summary>Nutzungsdauer netto der Zeile.</summary>
	[Parameter]
	public double? Nutzungsdauer { get; set; }

	/// <summary>Rückruf bei Änderung der Nutzungsdauer.</summary>
	[Parameter]
	public EventCallback<double?> NutzungsdauerChanged { get; set; }

	/// <summary>Nutzungsdauer vorhanden; die Zelle bleibt sonst leer.</summary>
	[Parameter]
	public bool MitNutzungsdauer { get; set; }

	#endregion


	#region //--- Parameter: Neuzeile und Aktionen ---//

	/// <summary>Neuzeile des Editors: nur der Anlegen-Knopf, Platzhalter im Bezeichnungsfeld.</summary>
	[Parameter]
	public bool Neuzeile { get; set; }


	/// <summary>Worst/Best vorhanden; die Zelle bleibt sonst leer.</summary>
	[Parameter]
	public bool MitWorstBest { get; set; }


	/// <summary>Position ist Pflicht; statt des Löschen-Knopfes steht ein Schloss.</summary>
	[Parameter]
	public bool IstPflicht { get; set; }


	/// <summary>Bearbeiten der Position angefordert.</summary>
	[Parameter]
	public EventCallback EditorAngefordert { get; set; }

	/// <summary>Löschen der Position angefordert.</summary>
	[Parameter]
	public EventCallback LoeschenAngefordert { get; set; }

	/// <summary>Worst/Best der Position angefordert.</summary>
	[Parameter]
	public EventCallback WorstBestAngefordert { get; set; }

	/// <summary>Worst/Best angefordert, obwohl ein Sperrgrund vorliegt.</summary>
	[Parameter]
	public EventCallback WorstBestGesperrtVersucht { get; set; }

	/// <summary>Anlegen der Neuzeile angefordert.</summary>
	[Parameter]
	public EventCallback AnlegenAngefordert { get; set; }

	/// <summary>Der Betrag steht ohne Einheitsbasis; am Betrag erscheint ein Warnzeichen.</summary>
	[Parameter]
	public bool OhneBasis { get; set; }

	/// <summary>Hinweis am Betrag: Kurztext und Herleitung der Basis, zeilenweise.</summary>
	private string BetragTitel => string.IsNullOrEmpty(BasisHerleitung)
		? BetragKurztext
		: string.IsNullOrEmpty(BetragKurztext)
			? BasisHerleitung
				: $"{BetragKurztext}\n{BasisHerleitung}";

	#endregion


	#region //--- Parameter: Vorlagenwert ---//

	/// <summary>Beschreibung unter dem Betrag.</summary>
	[Parameter]
	public string Herleitung { get; set; } = "";


	/// <summary>Hinweis an der Satzzelle.</summary>
	[Parameter]
	public string EmpfehlungKurztext { get; set; } = "";


	/// <summary>Zeile unter dem Satz; leer, wo nichts anzuzeigen ist.</summary>
	[Parameter]
	public string EmpfehlungZeile { get; set; } = "";

	/// <summary>Herkunft des Satzes, als Zeile unter dem Satzfeld.</summary>
	[Parameter]
	public string SatzHerleitung { get; set; } = "";

	/// <summary>Zeile unter dem Betrag für den abweichenden Vorlagenwert; leer, wo nichts abweicht.</summary>
	[Parameter]
	public string VorlagenHinweis { get; set; } = "";

	/// <summary>Übernahme des Vorlagenwertes; ohne Rückruf entfällt der Knopf.</summary>
	[Parameter]
	public EventCallback VorlagenUebernahme { get; set; }


	/// <summary>Beschriftung des Übernahmeknopfes.</summary>
	[Parameter]
	public string VorlagenUebernehmenText { get; set; } = "übernehmen";


	/// <summary>Knopf-Hinweis am Übernahmeknopf.</summary>
	[Parameter]
	public string VorlagenUebernehmenKurztext { get; set; } = "";

	#endregion


	#region //--- Parameter: Anzeige ---//

	/// <summary>Eintrag in der Bezeichnung einer Neuzeile.</summary>
	[Parameter]
	public string Platzhalter { get; set; } = "+ Neue Position…";

	/// <summary>Knopf-Hinweis: Position bearbeiten.</summary>
	[Parameter]
	public string EditorKurztext { get; set; } = "Position bearbeiten";

	/// <summary>Knopf-Hinweis: Position löschen.</summary>
	[Parameter]
	public string LoeschenKurztext { get; set; } = "Position löschen";

	/// <summary>Knopf-Hinweis: Position anlegen.</summary>
	[Parameter]
	public string AnlegenKurztext { get; set; } = "Position anlegen";

	/// <summary>Knopf-Hinweis am Schloss: Pflichtposition.</summary>
	[Parameter]
	public string PflichtKurztext { get; set; } = "Pflichtposition, kann nicht gelöscht werden";

	/// <summary>Knopf-Hinweis: Worst/Best wird je Projektposition gepflegt.</summary>
	[Parameter]
	public string WorstBestKurztext { get; set; } = "Worst/Best wird je Projektposition gepflegt, nicht in der Stammvorlage.";

	/// <summary>Hinweis am Kettensymbol: Satz und Betrag sind verknüpft.</summary>
	[Parameter]
	public string KetteKurztext { get; set; } = "Satz und Betrag netto sind verknüpft und werden bei Eingabe umgerechnet.";

	/// <summary>Einheit hinter dem Satz.</summary>
	[Parameter]
	public string Einheit { get; set; } = "";

	/// <summary>Betrag der Zeile.</summary>
	[Parameter]
	public string BetragText { get; set; } = "";

	/// <summary>Hinweis am Betrag.</summary>
	[Parameter]
	public string BetragKurztext { get; set; } = "";

	/// <summary>Herleitung der Basis des Betrags; ergänzt den Hinweis am Betrag.</summary>
	[Parameter]
	public string BasisHerleitung { get; set; } = "";

	/// <summary>Zeile unter der Nutzungsdauer; leer, wo nichts anzuzeigen ist.</summary>
	[Parameter]
	public string NutzungsdauerHerleitung { get; set; } = "";


	/// <summary>Bearbeitung erlaubt; sonst sind Felder und Knöpfe gesperrt.</summary>
	[Parameter]
	public bool Schreibbar { get; set; } = true;


	/// <summary>Grund der Sperre für Worst/Best; am Knopf sichtbar.</summary>
	[Parameter]
	public string WorstBestSperrgrund { get; set; } = "";

	#endregion


	#region //--- Darstellung ---//

	/// <summary>
	/// Whitespace text between the cell elements. It keeps the spacing that inline cells get from
	/// whitespace between tags; removing it can shift the layout.
	/// </summary>
	private const string Abstand = "\r\n\r\n    ";

	/// <summary>
	/// Every cell writes into its own fixed block of sequence numbers: actions 2–31, name 33–39,
	/// measure 41–47, rate 49–62, amount 64–91, service life 93–101, worst/best 103–119. The
	/// spacers take 32, 40, 48, 63, 92 and 102. Blazor diffs by these numbers, so a new element
	/// must take unused numbers inside its cell's block. Reusing a number for a different element
	/// makes the diff mismatch nodes.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "epos-zr-zeile");

		ZelleAktionen(builder);
		builder.AddMarkupContent(32, Abstand);
		ZelleBezeichnung(builder);
		builder.AddMarkupContent(40, Abstand);
		ZelleBemessung(builder);
		builder.AddMarkupContent(48, Abstand);
		ZelleSatz(builder);
		builder.AddMarkupContent(63, Abstand);
		ZelleBetrag(builder);
		builder.AddMarkupContent(92, Abstand);
		ZelleNutzungsdauer(builder);
		builder.AddMarkupContent(102, Abstand);
		ZelleWorstBest(builder);

		builder.CloseElement();
	}

	private void ZelleAktionen(RenderTreeBuilder builder)
	{
		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "epos-zr-zelle epos-zr-aktionen");
		if (Neuzeile)
		{
			// Creating a row is refused while the name is empty or only whitespace. No other cell
			// of a new row accepts input, so the name is all that can be entered.
			Knopf(builder, 4, "epos-knopf epos-zr-knopf", AnlegenKurztext,
				!Schreibbar || string.IsNullOrWhiteSpace(Bezeichnung), AnlegenAngefordert, "＋");
		}
		else
		{
			Knopf(builder, 11, "epos-knopf epos-zr-knopf", EditorKurztext, !Schreibbar, EditorAngefordert, "✏\uFE0F");
			// The two branches need separate ranges (18–24 and 25–31) so the diff treats the lock
			// and the bin as different buttons. The lock raises the same LoeschenAngefordert as
			// the bin.
			if (IstPflicht)
				Knopf(builder, 18, "epos-knopf epos-zr-knopf epos-zr-schloss", PflichtKurztext, !Schreibbar, LoeschenAngefordert, "🔒");
			else
				Knopf(builder, 25, "epos-knopf epos-zr-knopf", LoeschenKurztext, !Schreibbar, LoeschenAngefordert, "🗑\uFE0F");
		}
		builder.CloseElement();
	}

	private void ZelleBezeichnung(RenderTreeBuilder builder)
	{
		builder.OpenElement(33, "div");
		builder.AddAttribute(34, "class", "epos-zr-zelle");
		builder.OpenComponent<Textfeld>(35);
		builder.AddComponentParameter(36, "Wert", Bezeichnung);
		// Creates a callback bound to this component and passes the parent's callback through. The
		// text field reports to the parent directly, and this component re-renders as well.
		builder.AddComponentParameter(37, "WertChanged", EventCallback.Factory.Create(this, BezeichnungChanged));
		// Only a new row shows the placeholder. Existing rows with an empty name stay blank.
		builder.AddComponentParameter(38, "Platzhalter", Neuzeile ? Platzhalter : "");
		builder.AddComponentParameter(39, "NurLesen", !Schreibbar);
		builder.CloseComponent();
		builder.CloseElement();
	}

	private void ZelleBemessung(RenderTreeBuilder builder)
	{
		builder.OpenElement(41, "div");
		builder.AddAttribute(42, "class", "epos-zr-zelle");
		builder.OpenComponent<Auswahlfeld>(43);
		builder.AddComponentParameter(44, "Eintraege", Bemessungen);
		builder.AddComponentParameter(45, "Auswahl", BemessungId);
		builder.AddComponentParameter(46, "AuswahlChanged", EventCallback.Factory.Create(this, BemessungIdChanged));
		// A new row has no measure, rate or service life yet. These fields stay inactive until the
		// row is created.
		builder.AddComponentParameter(47, "Aktiv", Schreibbar && !Neuzeile);
		builder.CloseComponent();
		builder.CloseElement();
	}

	private void ZelleSatz(RenderTreeBuilder builder)
	{
		builder.OpenElement(49, "div");
		builder.AddAttribute(50, "class", "epos-zr-zelle");
		builder.AddAttribute(51, "title", EmpfehlungKurztext);
		builder.OpenComponent<Zahlenfeld>(52);
		builder.AddComponentParameter(53, "Wert", Satz);
		builder.AddComponentParameter(54, "WertChanged", EventCallback.Factory.Create(this, SatzChanged));
		builder.AddComponentParameter(55, "Einheit", Einheit);
		// A locked rate stays visible but cannot be edited. The amount still shows and may still
		// change through its own logic.
		builder.AddComponentParameter(56, "Aktiv", Schreibbar && !Neuzeile && !SatzGesperrt);
		builder.CloseComponent();
		if (!string.IsNullOrEmpty(EmpfehlungZeile))
			Textzeile(builder, 57, "epos-herleitung epos-zr-herleitung epos-zr-empfehlung", EmpfehlungZeile);
		if (!string.IsNullOrEmpty(SatzHerleitung))
			Textzeile(builder, 60, "epos-herleitung epos-zr-herleitung epos-zr-satzherkunft", SatzHerleitung);
		builder.CloseElement();
	}

	private void ZelleBetrag(RenderTreeBuilder builder)
	{
		builder.OpenElement(64, "div");
		builder.AddAttribute(65, "class", "epos-zr-zelle epos-zr-text");
		// The whole amount cell carries the combined hint. For example, a short text "netto" and a
		// derivation "aus 12 m²" give a title of "netto", a line break, then "aus 12 m²".
		builder.AddAttribute(66, "title", BetragTitel);
		if (Kette)
		{
			builder.OpenElement(67, "span");
			builder.AddAttribute(68, "class", "epos-zr-kette");
			builder.AddAttribute(69, "title", KetteKurztext);
			builder.AddMarkupContent(70, "🔗");
			builder.CloseElement();
		}
		if (OhneBasis)
		{
			builder.OpenElement(71, "span");
			builder.AddAttribute(72, "class", "epos-zr-ohnebasis");
			builder.AddAttribute(73, "role", "img");
			// Screen readers get only the short text for the warning sign. The derivation stays in
			// the tooltip.
			builder.AddAttribute(74, "aria-label", BetragKurztext);
			builder.AddAttribute(75, "title", BetragTitel);
			builder.AddMarkupContent(76, "⚠");
			builder.CloseElement();
		}
		Textzeile(builder, 77, "epos-zr-betrag", BetragText);
		if (!string.IsNullOrEmpty(Herleitung))
			Textzeile(builder, 80, "epos-herleitung epos-zr-herleitung", Herleitung);
		if (!string.IsNullOrEmpty(VorlagenHinweis))
		{
			builder.OpenElement(83, "span");
			builder.AddAttribute(84, "class", "epos-herleitung epos-zr-herleitung epos-zr-vorlage");
			builder.AddContent(85, VorlagenHinweis);
			// The adopt button appears only when the row is writable and a callback is bound.
			// Otherwise the template note shows as plain text.
			if (Schreibbar && VorlagenUebernahme.HasDelegate)
			{
				builder.OpenElement(86, "button");
				builder.AddAttribute(87, "type", "button");
				builder.AddAttribute(88, "class", "epos-zr-vorlageknopf");
				builder.AddAttribute(89, "title", VorlagenUebernehmenKurztext);
				// The lambda reads the VorlagenUebernahme parameter when clicked, not when
				// rendered. A callback replaced between renders is therefore the one that runs.
				builder.AddAttribute(90, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => VorlagenUebernahme.InvokeAsync()));
				builder.AddContent(91, VorlagenUebernehmenText);
				builder.CloseElement();
			}
			builder.CloseElement();
		}
		builder.CloseElement();
	}

	private void ZelleNutzungsdauer(RenderTreeBuilder builder)
	{
		builder.OpenElement(93, "div");
		builder.AddAttribute(94, "class", "epos-zr-zelle");
		// Without a service life, the div is still rendered, empty, so the column grid keeps its
		// cell count.
		if (MitNutzungsdauer)
		{
			builder.OpenComponent<Zahlenfeld>(95);
			builder.AddComponentParameter(96, "Wert", Nutzungsdauer);
			builder.AddComponentParameter(97, "WertChanged", EventCallback.Factory.Create(this, NutzungsdauerChanged));
			builder.AddComponentParameter(98, "Aktiv", Schreibbar && !Neuzeile);
			builder.CloseComponent();
			if (!string.IsNullOrEmpty(NutzungsdauerHerleitung))
				Textzeile(builder, 99, "epos-herleitung epos-zr-herleitung", NutzungsdauerHerleitung);
		}
		builder.CloseElement();
	}

	private void ZelleWorstBest(RenderTreeBuilder builder)
	{
		builder.OpenElement(103, "div");
		builder.AddAttribute(104, "class", "epos-zr-zelle");
		// New rows never get a worst/best button. Without MitWorstBest, the cell stays as an empty
		// div so the columns stay aligned.
		if (!Neuzeile && MitWorstBest)
		{
			// A reason for the block replaces the normal button. The button stays clickable while
			// the row is writable: aria-disabled marks it as blocked for assistive technology, but
			// the real disabled attribute follows only Schreibbar. A click then raises
			// WorstBestGesperrtVersucht instead of WorstBestAngefordert, so the parent can explain
			// the block rather than the click being silently swallowed.
			if (!string.IsNullOrEmpty(WorstBestSperrgrund))
			{
				builder.OpenElement(105, "button");
				builder.AddAttribute(106, "type", "button");
				builder.AddAttribute(107, "class", "epos-knopf epos-zr-knopf");
				builder.AddAttribute(108, "title", WorstBestSperrgrund);
				builder.AddAttribute(109, "aria-disabled", "true");
				// Renders the disabled attribute only when the row is not writable. For a false
				// value, Blazor leaves the attribute out.
				builder.AddAttribute(110, "disabled", !Schreibbar);
				builder.AddAttribute(111, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => WorstBestGesperrtVersucht.InvokeAsync()));
				builder.AddMarkupContent(112, "±");
				builder.CloseElement();
			}
			else
			{
				Knopf(builder, 113, "epos-knopf epos-zr-knopf", WorstBestKurztext, !Schreibbar, WorstBestAngefordert, "±");
			}
		}
		builder.CloseElement();
	}

	/// <summary>Knopf mit Symbol; belegt sieben Folgenummern ab <paramref name="folge"/>.</summary>
	private void Knopf(RenderTreeBuilder builder, int folge, string klasse, string titel, bool gesperrt, EventCallback aktion, string symbol)
	{
		builder.OpenElement(folge, "button");
		builder.AddAttribute(folge + 1, "type", "button");
		builder.AddAttribute(folge + 2, "class", klasse);
		builder.AddAttribute(folge + 3, "title", titel);
		builder.AddAttribute(folge + 4, "disabled", gesperrt);
		// Unlike the adopt button, this closure holds the callback passed in at render time. It is
		// refreshed with every render.
		builder.AddAttribute(folge + 5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => aktion.InvokeAsync()));
		builder.AddMarkupContent(folge + 6, symbol);
		builder.CloseElement();
	}

	/// <summary>Textzeile als <c>span</c>; belegt drei Folgenummern ab <paramref name="folge"/>.</summary>
	private static void Textzeile(RenderTreeBuilder builder, int folge, string klasse, string text)
	{
		builder.OpenElement(folge, "span");
		builder.AddAttribute(folge + 1, "class", klasse);
		builder.AddContent(folge + 2, text);
		builder.CloseElement();
	}

	#endregion
}
