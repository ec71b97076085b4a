using System.Globalization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Eine Speicherkachel: Name, Verwendung, Schichtung, Volumen, Temperaturen, Warnung und Bilanz der Lader
/// und Abnehmer; aufgeklappt die Detailzeilen und ein Band mit den Schwellen ein, aus und aus für
/// nachrangige Einbindungen.
/// </summary>
/// <remarks>
/// Die Detailzeilen kommen fertig von der Seite. Der Hinweis an der Kachel setzt sich aus ihnen und dem
/// Schwellentext zusammen - kein zweites Prosastück zum Auseinanderlaufen.
/// </remarks>
public class SpeicherKachel : ComponentBase
{
	/// <summary>
	/// Shared fallback used when Inhalt is null, so every member access below needs no null checks;
	/// it must not be mutated.
	/// </summary>
	private static readonly SpeicherKachelDaten LEER = new();

	/// <summary>Nur prüfen: bei null zeichnet der Baustein die leere Kachel (die des Vorgabesatzes).</summary>
	[Parameter] public SpeicherKachelDaten? Inhalt { get; set; }

	private SpeicherKachelDaten Daten => Inhalt ?? LEER;

	/// <summary>Ob die Kachel aufgeklappt ist - die Seite hält je Anlage die offene, die Kachel zeigt sie nur.</summary>
	[Parameter] public bool Aufgeklappt { get; set; }

	/// <summary>Mit dem Pfeil und dem Klick auf die Kachel - meldet die Nummer des Speichers.</summary>
	[Parameter] public EventCallback<int> Umschalten { get; set; }

	/// <summary>Mit dem Doppelklick und dem Stift - die Seite öffnet den Satz zum Bearbeiten.</summary>
	[Parameter] public EventCallback<int> Bearbeiten { get; set; }

	/// <summary>Mit jedem Klick auf die Kachel - die Anlage bleibt auch im Katalog ausgewählt.</summary>
	[Parameter] public EventCallback<int> Ausgewaehlt { get; set; }

	/// <summary>Die Vorlage der Bilanz, "{0} Lader · {1} Abnehmer"; die Zahlen besitzt die Seite.</summary>
	[Parameter] public string BilanzText { get; set; } = "{0} Lader · {1} Abnehmer";

	[Parameter] public string TipBearbeiten { get; set; } = "Pufferspeicher bearbeiten";

	[Parameter] public string TipAufklappen { get; set; } = "Einzelheiten anzeigen";

	/// <summary>
	/// The page supplies the template; it needs placeholders {0} and {1}, e.g. "3 Lader · 2
	/// Abnehmer". Format uses the current culture.
	/// </summary>
	private string Bilanz => string.Format(BilanzText, Daten.LaderAnzahl, Daten.AbnehmerAnzahl);

	private string Kachelklasse =>
		"epos-speicherkachel" +
		(Daten.Verbundmitglied ? " epos-speicherkachel--verbund" : "") +
		(Daten.Hervorgehoben ? " epos-speicherkachel--hervor" : "");

	// Die Fakten als Hinweis an der Kachel.
	private string Kurzhinweis
	{
		get
		{
			// Empty detail lines are kept here, unlike in the detail view, so a tooltip may
			// contain blank lines.
			string fakten = string.Join("\n", Daten.Detailzeilen);
			if (string.IsNullOrEmpty(Daten.Schwellentext)) return fakten;
			// Avoids a leading newline when there are no detail lines: only the threshold text is
			// then shown.
			return fakten.Length > 0 ? fakten + "\n" + Daten.Schwellentext : Daten.Schwellentext;
		}
	}

	/// <summary>
	/// Clamps to 0..100 so marks and the reserve stay inside the 100-unit viewBox; e.g. -5 becomes
	/// 0 and 120 becomes 100.
	/// </summary>
	private static double XWert(double prozent) => prozent < 0 ? 0 : prozent > 100 ? 100 : prozent;

	/// <summary>
	/// Invariant culture forces a decimal point in SVG coordinates; a comma would make the
	/// attribute invalid. 12.345 becomes "12.35".
	/// </summary>
	private static string Zahl(double d) => d.ToString("0.##", CultureInfo.InvariantCulture);

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", Kachelklasse);
		// The click handler both toggles and selects; the arrow and pen stop propagation so they
		// do not trigger it too.
		builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KachelGeklickt));
		builder.AddAttribute(3, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, KachelDoppelklick));
		builder.AddAttribute(4, "title", Kurzhinweis);
		KopfZeichnen(builder);
		if (Aufgeklappt)
			DetailZeichnen(builder);
		builder.CloseElement();
	}

	// Pfeil und Stift lassen den Klick nicht zur Kachel durch.
	private void KopfZeichnen(RenderTreeBuilder builder)
	{
		builder.OpenElement(5, "div");
		builder.AddAttribute(6, "class", "epos-speicherkachel-kopf");

		builder.OpenElement(7, "button");
		builder.AddAttribute(8, "type", "button");
		builder.AddAttribute(9, "class", "epos-speicherkachel-pfeil");
		builder.AddAttribute(10, "title", TipAufklappen);
		builder.AddAttribute(11, "aria-expanded", Aufgeklappt ? "true" : "false");
		builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiUmschalten));
		// Without this, one arrow click would toggle twice: once here and once in the tile's click
		// handler.
		builder.AddEventStopPropagationAttribute(13, "onclick", true);
		builder.AddContent(14, Aufgeklappt ? "▾" : "▸");
		builder.CloseElement();
		builder.AddMarkupContent(15, "\n");

		builder.OpenElement(16, "span");
		builder.AddAttribute(17, "class", "epos-speicherkachel-name");
		builder.AddContent(18, Daten.Bezeichner);
		builder.CloseElement();

		// Each chip reserves three sequence numbers (seq, seq+1, seq+2), hence the steps 19, 22,
		// 25; the next free number is 28.
		Chip(builder, 19, "badge", Daten.Verwendung);
		Chip(builder, 22, "badge", Daten.Schichtung);
		Chip(builder, 25, "flaeche", Daten.Volumen);

		if (!string.IsNullOrEmpty(Daten.Temperaturpaar))
		{
			builder.OpenElement(28, "span");
			builder.AddAttribute(29, "class", "epos-chip epos-chip--flaeche");
			// A null value makes Blazor omit the attribute, so an empty hint leaves no empty
			// tooltip.
			builder.AddAttribute(30, "title", string.IsNullOrEmpty(Daten.TemperaturpaarHinweis) ? null : Daten.TemperaturpaarHinweis);
			builder.AddContent(31, Daten.Temperaturpaar);
			builder.CloseElement();
		}

		if (!string.IsNullOrEmpty(Daten.Warnchip))
		{
			builder.OpenElement(32, "span");
			builder.AddAttribute(33, "class", "epos-chip epos-chip--warnung");
			builder.AddAttribute(34, "title", Daten.Warnhinweis);
			builder.AddContent(35, Daten.Warnchip);
			builder.CloseElement();
		}

		builder.OpenElement(36, "span");
		builder.AddAttribute(37, "class", "epos-speicherkachel-bilanz");
		builder.AddContent(38, Bilanz);
		builder.CloseElement();
		builder.AddMarkupContent(39, "\n");

		builder.OpenElement(40, "button");
		builder.AddAttribute(41, "type", "button");
		builder.AddAttribute(42, "class", "epos-speicherkachel-glyphe");
		builder.AddAttribute(43, "title", TipBearbeiten);
		builder.AddAttribute(44, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KachelDoppelklick));
		// Stops the click from also toggling and selecting the tile when the pen opens editing.
		builder.AddEventStopPropagationAttribute(45, "onclick", true);
		builder.AddMarkupContent(46, "✎");
		builder.CloseElement();

		builder.CloseElement();
	}

	private static void Chip(RenderTreeBuilder builder, int seq, string art, string? text)
	{
		if (string.IsNullOrEmpty(text)) return;
		builder.OpenElement(seq, "span");
		builder.AddAttribute(seq + 1, "class", "epos-chip epos-chip--" + art);
		builder.AddContent(seq + 2, text);
		builder.CloseElement();
	}

	// Das Band zeigt die Schwellen in Prozent; zwischen nachrangigem Aus und Aus liegt die Reserve.
	private void DetailZeichnen(RenderTreeBuilder builder)
	{
		builder.OpenElement(47, "div");
		builder.AddAttribute(48, "class", "epos-speicherkachel-detail");

		foreach (string zeile in Daten.Detailzeilen)
		{
			if (string.IsNullOrEmpty(zeile)) continue;
			builder.OpenElement(49, "p");
			builder.AddAttribute(50, "class", "epos-speicherkachel-zeile");
			builder.AddContent(51, zeile);
			builder.CloseElement();
		}

		double aus = XWert(Daten.SchwelleAus);
		double ausNachrang = XWert(Daten.SchwelleAusNachrang);

		builder.OpenElement(52, "svg");
		builder.AddAttribute(53, "class", "epos-speicherkachel-band");
		builder.AddAttribute(54, "viewBox", "0 0 100 12");
		builder.AddAttribute(55, "preserveAspectRatio", "none");
		builder.AddAttribute(56, "role", "img");
		builder.AddAttribute(57, "aria-label", Daten.Schwellentext);
		builder.AddMarkupContent(58, "<rect class=\"epos-speicherkachel-bahn\" x=\"0\" y=\"2\" width=\"100\" height=\"7\"></rect>");
		// The reserve is drawn only when the clamped Aus lies above the secondary Aus; e.g. 30 and
		// 50 give a rect at x=30 with width 20.
		if (aus > ausNachrang)
		{
			builder.OpenElement(59, "rect");
			builder.AddAttribute(60, "class", "epos-speicherkachel-reserve");
			builder.AddAttribute(61, "x", Zahl(ausNachrang));
			builder.AddAttribute(62, "y", "2");
			builder.AddAttribute(63, "width", Zahl(aus - ausNachrang));
			builder.AddAttribute(64, "height", "7");
			builder.CloseElement();
		}
		// Drawn after the reserve so the edge lies above it; SVG order sets stacking.
		builder.AddMarkupContent(65, "<rect class=\"epos-speicherkachel-bahnrand\" x=\"0\" y=\"2\" width=\"100\" height=\"7\"></rect>\n");
		// Each mark takes six sequence numbers (seq to seq+5), so 66, 73, 80 leave room for the
		// separators at 72 and 79.
		Marke(builder, 66, "ein", Daten.SchwelleEin);
		builder.AddMarkupContent(72, "\n");
		Marke(builder, 73, "nachrang", Daten.SchwelleAusNachrang);
		builder.AddMarkupContent(79, "\n");
		Marke(builder, 80, "aus", Daten.SchwelleAus);
		builder.CloseElement();

		if (!string.IsNullOrEmpty(Daten.Schwellentext))
		{
			builder.OpenElement(86, "p");
			builder.AddAttribute(87, "class", "epos-speicherkachel-zeile");
			builder.AddContent(88, Daten.Schwellentext);
			builder.CloseElement();
		}

		builder.CloseElement();
	}

	private static void Marke(RenderTreeBuilder builder, int seq, string art, double prozent)
	{
		string x = Zahl(XWert(prozent));
		builder.OpenElement(seq, "line");
		builder.AddAttribute(seq + 1, "class", "epos-speicherkachel-marke epos-speicherkachel-marke--" + art);
		builder.AddAttribute(seq + 2, "x1", x);
		builder.AddAttribute(seq + 3, "y1", "1");
		builder.AddAttribute(seq + 4, "x2", x);
		builder.AddAttribute(seq + 5, "y2", "10");
		builder.CloseElement();
	}

	// Ein Klick klappt die Kachel um und wählt sie aus; ein Doppelklick öffnet sie zum Bearbeiten.
	private async Task KachelGeklickt()
	{
		// Toggle is reported before selection; both use the same storage number.
		await Umschalten.InvokeAsync(Daten.IdPuffer);
		await Ausgewaehlt.InvokeAsync(Daten.IdPuffer);
	}

	private Task KachelDoppelklick() => Bearbeiten.InvokeAsync(Daten.IdPuffer);

	private Task BeiUmschalten() => Umschalten.InvokeAsync(Daten.IdPuffer);
}
