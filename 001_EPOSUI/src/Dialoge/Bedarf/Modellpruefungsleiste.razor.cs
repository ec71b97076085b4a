using System.Globalization;
using System.Threading.Tasks;

using WindowsFormsApplication1.MyResource;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Kopf-Prüfleiste des Modellpflege-Panels: zeigt den Gesamtstatus mit Ampel und Statustext
/// sowie je Prüfgruppe eine Kachel mit Ampel, Name und Anzahl. Zustand, Zähler und Text kommen
/// fertig aus dem übergebenen <see cref="ModellpruefungStand"/>. Ein Klick auf eine Gruppe öffnet
/// sie; ist eine Sperre gesetzt, meldet der Klick stattdessen den Sperrsatz.
/// </summary>
public class Modellpruefungsleiste : ComponentBase
{
	/// <summary>
	///   Der Prüfstand, aus dem die Leiste rendert. Ohne Stand wird nichts gerendert.
	/// </summary>
	[Parameter] public ModellpruefungStand Stand { get; set; }

	/// <summary>
	///   Der Sperrsatz: Ist er gesetzt, wirken alle Gruppen gesperrt und ein Klick meldet diesen
	///   Satz über <see cref="Gesperrt"/>. Ohne Sperrsatz sind die Gruppen normal bedienbar.
	/// </summary>
	[Parameter] public string Sperre { get; set; }

	/// <summary>
	///   Die gewählte Prüfgruppe öffnen – der Aufrufer entscheidet, was er dazu zeigt.
	/// </summary>
	[Parameter] public EventCallback<Pruefgruppe> GruppeOeffnen { get; set; }

	/// <summary>
	///   Eine Gruppe wurde bei gesetzter Sperre gewählt; übergeben wird der Sperrsatz, damit der
	///   Aufrufer seinen Sperrhinweis öffnen kann.
	/// </summary>
	[Parameter] public EventCallback<string> Gesperrt { get; set; }

	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		// A missing Stand renders nothing at all, not even an empty strip, so the caller must
		// supply it before the header appears.
		if (Stand is { } stand)
		{
			// The sequence numbers are fixed literals, and Blazor's diff relies on them. Every
			// loop pass reuses 8 to 25, so keep them constant and never compute them.
			__builder.OpenElement(0, "div");
			__builder.AddAttribute(1, "class", "epos-pruefleiste");
			__builder.AddAttribute(2, "role", "group");
			__builder.AddAttribute(3, "aria-label", Resource.MPB_LEISTE_TITEL);

			__builder.OpenElement(4, "span");
			// The overall status is first mapped to a level and then to the same CSS suffix the
			// group lights use, so both kinds of light share one colour scheme.
			__builder.AddAttribute(5, "class",
				"epos-pruefleiste-status epos-ampel-" + Modellpruefungsblatt.AmpelKlasse(Modellpruefungsblatt.Stufe(stand.Status)));
			__builder.AddAttribute(6, "role", "status");
			__builder.AddContent(7, stand.Statustext);
			__builder.CloseElement();

			foreach (var gruppe in stand.Gruppen)
			{
				var g = gruppe;
				__builder.OpenElement(8, "button");
				__builder.AddAttribute(9, "type", "button");
				__builder.AddAttribute(10, "class", "epos-pruefleiste-gruppe");
				// The cast makes the attribute carry the numeric group value rather than the enum
				// member name.
				__builder.AddAttribute(11, "data-gruppe", (int)g.Gruppe);
				// Bei gesetzter Sperre trägt die Kachel die Kennung aria-disabled und den Sperrsatz als
				// Titel; der Klick meldet dann den Sperrsatz, statt die Gruppe zu öffnen.
				__builder.AddAttribute(12, "aria-disabled", Sperre is not null ? "true" : null);
				// A set lock reason replaces the normal group hint entirely, so the hint text is
				// only formatted when there is no lock.
				__builder.AddAttribute(13, "title", Sperre ?? Titel(g));
				__builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Klick(g.Gruppe)));

				__builder.OpenElement(15, "span");
				__builder.AddAttribute(16, "class", "epos-ampel epos-ampel-" + Modellpruefungsblatt.AmpelKlasse(g.Ampel));
				__builder.AddAttribute(17, "aria-hidden", "true");
				__builder.CloseElement();
				// This whitespace keeps a visible gap between the inline spans, as the markup
				// source would.
				__builder.AddMarkupContent(18, "\r\n                ");

				__builder.OpenElement(19, "span");
				__builder.AddAttribute(20, "class", "epos-pruefleiste-name");
				__builder.AddContent(21, g.Name);
				__builder.CloseElement();
				__builder.AddMarkupContent(22, "\r\n                ");

				__builder.OpenElement(23, "span");
				__builder.AddAttribute(24, "class", "epos-pruefleiste-zahl");
				// The count follows the user's current culture, for example with digit grouping.
				__builder.AddContent(25, g.Anzahl.ToString(CultureInfo.CurrentCulture));
				__builder.CloseElement();

				__builder.CloseElement();
			}

			__builder.CloseElement();
		}
	}

	private Task Klick(Pruefgruppe g)
	{
		// The lock is read at click time, not render time, so a lock set after the last render
		// still redirects the click.
		return Sperre is { } hinweis ? Gesperrt.InvokeAsync(hinweis) : GruppeOeffnen.InvokeAsync(g);
	}

	/// <summary>
	///   Der Hinweis an einer Gruppenkachel: Name, Anzahl, Vorschläge der Gruppe.
	/// </summary>
	private static string Titel(ModellpruefungGruppenzeile g)
	{
		return string.Format(CultureInfo.CurrentCulture, Resource.MPB_LEISTE_GRUPPE_HINWEIS, g.Name, g.Anzahl, g.Vorschlaege);
	}
}
