using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Die Schaltsäule der Kataloge: ein leises Rechteck mit einer feinen Säule. Geöffnet wird ein flacher
/// Kasten mit Kästchen - kein Listenfeld; eine Ansicht hält in der Regel weniger als zehn Spalten, die
/// offene native Liste zeigte zudem nur zwei Zeilen.
/// </summary>
/// <remarks>
/// Offen/geschlossen besitzt die Seite - der Baustein setzt was offen ist selbst nie zurück. Die Seite
/// belegt die Parameter (Angezeigt beim Zeichnen, Umgeschaltet beim Ankreuzen) und hält die Anzeige
/// selber. Drei Handgriffe - Umschalten, Schließen, Standard.
/// </remarks>
public class Spaltenwahl : ComponentBase
{
	/// <summary>
	/// Ab so vielen Spalten zieht die Liste in zwei Spalten aus (Stil epos-spaltenwahl-liste--zwei) - sonst
	/// bleibt sie einspaltig.
	/// </summary>
	public const int ZWEI_SPALTEN_AB = 6;

	/// <summary>
	/// Static markup for the column icon; aria-hidden and focusable=false keep it out of screen
	/// reading and tab order, so the button's label comes only from its aria-label.
	/// </summary>
	private const string SPALTENBILD =
		"<svg class=\"epos-katalog-spaltenbild\" viewBox=\"0 0 16 16\" width=\"14\" height=\"14\" aria-hidden=\"true\" focusable=\"false\">" +
		"<rect x=\"1.5\" y=\"2.5\" width=\"13\" height=\"11\" rx=\"1\" fill=\"none\" stroke=\"currentColor\" stroke-width=\"1.3\"></rect>\n" +
		"<path d=\"M6 2.5 v11 M10 2.5 v11\" stroke=\"currentColor\" stroke-width=\"1.3\"></path></svg>\n";

	/// <summary>
	/// Captured at render time and used only by the Escape handler to put focus back on the button;
	/// it is unset until the button has rendered.
	/// </summary>
	private ElementReference _knopf;

	/// <summary>Alle wählbaren Spalten in gelesener Reihenfolge.</summary>
	[Parameter] public IReadOnlyList<Katalogspalte> Spalten { get; set; } = [];

	/// <summary>Die Texte von Knopf, Titel und Hinweisen.</summary>
	[Parameter] public Katalogfiltertexte Texte { get; set; } = new();

	/// <summary>Ob eine Spalte angezeigt wird - Parameter, nicht Inneres: die Seite entscheidet es selber.</summary>
	[Parameter] public System.Func<Katalogspalte, bool>? Angezeigt { get; set; }

	/// <summary>Die Stufe einer Spalte (0 = gilt in jeder Breite).</summary>
	[Parameter] public System.Func<Katalogspalte, int>? Stufe { get; set; }

	/// <summary>Die Stufe einer Spalte - fehlt sie, gilt sie in jeder Breite.</summary>
	private int StufeVon(Katalogspalte spalte) => Stufe?.Invoke(spalte) ?? 0;

	/// <summary>Wahr, wenn die Spalten vom Standard abweichen - erst dann ist der Knopf Standard frei.</summary>
	[Parameter] public bool Gemerkt { get; set; }

	/// <summary>Ob die Auswahl offen ist - die Seite schaltet nach einem Ereignis um.</summary>
	[Parameter] public bool Offen { get; set; }

	/// <summary>Mit dem Öffnen oder Schließen - die Seite setzt was offen ist.</summary>
	[Parameter] public EventCallback<bool> OffenChanged { get; set; }

	/// <summary>Mit dem Schlüssel einer Spalte, die der Baustein ein- oder ausschaltet - die Seite liest Angezeigt neu.</summary>
	[Parameter] public EventCallback<string> Umgeschaltet { get; set; }

	/// <summary>Mit dem Knopf Standard.</summary>
	[Parameter] public EventCallback Standard { get; set; }

	/// <summary>
	/// With ZWEI_SPALTEN_AB at 6, five columns stay in one list column and six or more get the
	/// two-column style; an empty list yields the plain class.
	/// </summary>
	private string Listenklasse => Spalten.Count >= ZWEI_SPALTEN_AB
		? "epos-spaltenwahl-liste epos-spaltenwahl-liste--zwei"
		: "epos-spaltenwahl-liste";

	/// <summary>
	/// Sequence numbers are fixed per source position and unique across all helper methods (0-14
	/// button, 15-31 box, 32-44 entry, 45-52 footer); reusing one would confuse diffing.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "span");
		builder.AddAttribute(1, "class", "epos-spaltenwahl");
		KnopfZeichnen(builder);
		// The box is only in the tree while the page passes Offen true; closing happens solely
		// through OffenChanged, never by changing Offen here.
		if (Offen)
			AuswahlZeichnen(builder);
		builder.CloseElement();
	}

	private void KnopfZeichnen(RenderTreeBuilder builder)
	{
		builder.OpenElement(2, "button");
		builder.AddAttribute(3, "type", "button");
		builder.AddAttribute(4, "class", "epos-knopf epos-katalog-spaltenknopf");
		builder.AddAttribute(5, "aria-haspopup", "true");
		builder.AddAttribute(6, "aria-expanded", Offen ? "true" : "false");
		builder.AddAttribute(7, "title", Texte.SpaltenHinweis);
		builder.AddAttribute(8, "aria-label", Texte.SpaltenHinweis);
		builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Umschalten));
		// The reference must be captured on the always-present button, not inside the box, so it
		// stays valid after the box is removed.
		builder.AddElementReferenceCapture(10, wert => _knopf = wert);
		builder.AddMarkupContent(11, SPALTENBILD);
		builder.OpenElement(12, "span");
		builder.AddAttribute(13, "class", "epos-katalog-spaltenknopftext");
		builder.AddContent(14, Texte.Spalten);
		builder.CloseElement();
		builder.CloseElement();
	}

	// Der Hintergrund fängt den Klick daneben ab und schließt; Tasten bleiben im Kasten.
	private void AuswahlZeichnen(RenderTreeBuilder builder)
	{
		builder.OpenElement(15, "span");
		builder.AddAttribute(16, "class", "epos-spaltenwahl-hintergrund");
		builder.AddAttribute(17, "aria-hidden", "true");
		// Clicking the backdrop reports false rather than toggling, so a stray click can never
		// reopen the box.
		builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Schliessen));
		builder.CloseElement();
		builder.AddMarkupContent(19, "\n");

		builder.OpenElement(20, "span");
		builder.AddAttribute(21, "class", "epos-spaltenwahl-auswahl");
		builder.AddAttribute(22, "role", "group");
		builder.AddAttribute(23, "aria-label", Texte.SpaltenTitel);
		builder.AddAttribute(24, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
		// Stopping propagation keeps keys, Escape included, from reaching page-level handlers
		// outside the box.
		builder.AddEventStopPropagationAttribute(25, "onkeydown", true);

		builder.OpenElement(26, "span");
		builder.AddAttribute(27, "class", "epos-spaltenwahl-titel");
		builder.AddContent(28, Texte.SpaltenTitel);
		builder.CloseElement();
		builder.AddMarkupContent(29, "\n");

		builder.OpenElement(30, "span");
		builder.AddAttribute(31, "class", Listenklasse);
		// Every entry reuses sequences 32-44 in the loop; Blazor accepts this, but entries are
		// matched by position since no key is set.
		foreach (Katalogspalte spalte in Spalten)
			EintragZeichnen(builder, spalte);
		builder.CloseElement();
		// Sequence 45 follows the highest entry number (44) so the footer does not collide with
		// the loop's numbers.
		builder.AddMarkupContent(45, "\n");

		builder.OpenElement(46, "button");
		builder.AddAttribute(47, "type", "button");
		builder.AddAttribute(48, "class", "epos-knopf epos-spaltenwahl-standard");
		builder.AddAttribute(49, "title", Texte.SpaltenStandardHinweis);
		// The Standard button is disabled while Gemerkt is false, i.e. when the columns already
		// match the default.
		builder.AddAttribute(50, "disabled", !Gemerkt);
		builder.AddAttribute(51, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Standard.InvokeAsync()));
		builder.AddContent(52, Texte.SpaltenStandard);
		builder.CloseElement();

		builder.CloseElement();
	}

	// Eine angezeigte Spalte mit Stufe trägt den Hinweis, dass sie in schmalen Breiten wegfällt.
	private void EintragZeichnen(RenderTreeBuilder builder, Katalogspalte spalte)
	{
		string schluessel = spalte.Schluessel;
		// Without an Angezeigt callback every box renders unchecked.
		bool angezeigt = Angezeigt?.Invoke(spalte) ?? false;

		builder.OpenElement(32, "label");
		builder.AddAttribute(33, "class", "epos-spaltenwahl-eintrag");
		builder.AddAttribute(34, "data-spalte", schluessel);
		builder.OpenElement(35, "input");
		builder.AddAttribute(36, "type", "checkbox");
		builder.AddAttribute(37, "checked", angezeigt);
		// The key is captured per entry, so each checkbox reports its own column; the checked
		// state is not kept here and is re-read from Angezeigt on the next render.
		builder.AddAttribute(38, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => Umgeschaltet.InvokeAsync(schluessel)));
		builder.CloseElement();
		builder.AddMarkupContent(39, "\n");
		builder.OpenElement(40, "span");
		builder.AddContent(41, spalte.Kopftext);
		builder.CloseElement();

		int stufe = StufeVon(spalte);
		// Stage 0 (also the value when Stufe is absent) means shown in every width, so no note;
		// hidden columns get none either, e.g. stage 2 and shown gives class epos-weicht-ab-2.
		if (stufe > 0 && angezeigt)
		{
			builder.OpenElement(42, "span");
			// Invariant culture keeps the class suffix in plain digits regardless of the server
			// culture.
			builder.AddAttribute(43, "class", "epos-spaltenwahl-weicht epos-weicht-ab-" + stufe.ToString(CultureInfo.InvariantCulture));
			builder.AddContent(44, Texte.SpalteAusgeblendet);
			builder.CloseElement();
		}
		builder.CloseElement();
	}

	private Task Umschalten() => OffenChanged.InvokeAsync(!Offen);

	private Task Schliessen() => OffenChanged.InvokeAsync(false);

	// Escape schließt und stellt den Knopf davor wieder scharf - anders nimmt eine Tastaturfolge den
	// Baustein mit in die nächste Spalte.
	private async Task BeiTaste(KeyboardEventArgs e)
	{
		if (e.Key != "Escape") return;
		await OffenChanged.InvokeAsync(false);
		// Focus can fail when the element is gone or the JS runtime is unavailable (e.g. during
		// prerendering); both are swallowed because closing already succeeded.
		try { await _knopf.FocusAsync(preventScroll: true); }
		catch (System.InvalidOperationException) { } catch (Microsoft.JSInterop.JSException) { }
	}
}
