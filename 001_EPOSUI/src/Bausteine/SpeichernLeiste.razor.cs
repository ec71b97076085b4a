using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Die Leiste unter einem Eingabebogen: links die Aktionen der Maske, dann die Statuszeile - ein
/// role=status-Bereich, den die Bildschirmlesung mitliest -, rechts Speichern, OK und Abbrechen.
/// </summary>
/// <remarks>
/// Das Speichern ist ein Knopf mit Text. Die Statuszeile zeigt, was der Baustein selbst gemeldet hat;
/// solange er nichts meldet, den Hinweis der Seite.
/// </remarks>
public class SpeichernLeiste : ComponentBase
{
	private string _statusText = "";

	private bool _statusFehler;

	[Parameter] public RenderFragment? Aktionen { get; set; }

	[Parameter] public string OkText { get; set; } = "OK";

	[Parameter] public string AbbrechenText { get; set; } = "Abbrechen";

	/// <summary>Wahr: OK steht vor Abbrechen; sonst Abbrechen vor OK. Das Speichern steht immer davor.</summary>
	[Parameter] public bool OkVorAbbrechen { get; set; }

	/// <summary>Der Text des Knopfes Speichern.</summary>
	[Parameter] public string SpeichernText { get; set; } = MyResource.ADM_BTN_SPEICHERN;

	/// <summary>Die Statuszeile links neben den Knöpfen - gilt, solange der Baustein selbst nichts meldet.</summary>
	[Parameter] public string? Hinweis { get; set; }

	[Parameter] public bool HinweisFehler { get; set; }

	[Parameter] public bool OkErlaubt { get; set; } = true;

	[Parameter] public string? OkTestkennung { get; set; }

	[Parameter] public string? AbbrechenTestkennung { get; set; }

	/// <summary>Ob der Knopf Abbrechen gezeigt wird.</summary>
	[Parameter] public bool MitAbbrechen { get; set; } = true;

	[Parameter] public bool AbbrechenErlaubt { get; set; } = true;

	/// <summary>Der Grund, der den OK-Knopf sperrt - als Hinweis am Knopf, der dann aria-disabled trägt.</summary>
	[Parameter] public string? OkSperrgrund { get; set; }

	/// <summary>Wahr nur auf den Masken, die Sätze speichern - sonst fehlt der Knopf.</summary>
	[Parameter] public bool MitSpeichern { get; set; }

	/// <summary>Der Hinweis am Knopf Abbrechen.</summary>
	[Parameter] public string? AbbrechenKurztext { get; set; }

	/// <summary>Die Maske hat einen Satz gewählt - erst dann kann das Speichern schreiben.</summary>
	[Parameter] public bool SatzMarkiert { get; set; }

	[Parameter] public bool Geaendert { get; set; }

	/// <summary>Mit OK (wahr) oder Abbrechen (falsch).</summary>
	[Parameter] public EventCallback<bool> Ergebnis { get; set; }

	[Parameter] public EventCallback Gespeichertwerden { get; set; }

	private string StatusGezeigt => _statusText.Length > 0 ? _statusText : Hinweis ?? "";

	private bool StatusFehlerGezeigt => _statusText.Length > 0
		? _statusFehler
		: HinweisFehler && !string.IsNullOrEmpty(Hinweis);

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "epos-leiste");
		builder.AddContent(2, Aktionen);
		builder.AddMarkupContent(3, "\n");

		builder.OpenElement(4, "span");
		builder.AddAttribute(5, "class", "epos-status " + (StatusFehlerGezeigt ? "epos-status--fehler" : ""));
		builder.AddAttribute(6, "role", "status");
		builder.AddContent(7, StatusGezeigt);
		builder.CloseElement();

		if (MitSpeichern)
		{
			builder.OpenElement(8, "button");
			builder.AddAttribute(9, "type", "button");
			builder.AddAttribute(10, "class", "epos-knopf");
			builder.AddAttribute(11, "title", SpeichernKurztext);
			builder.AddAttribute(12, "aria-disabled", SpeichernErlaubt ? null : "true");
			builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeimSpeichern));
			builder.AddContent(14, SpeichernText);
			builder.CloseElement();
		}

		if (MitAbbrechen && !OkVorAbbrechen)
			builder.AddContent(15, AbbrechenKnopf);

		builder.OpenElement(16, "button");
		builder.AddAttribute(17, "type", "button");
		builder.AddAttribute(18, "class", "epos-knopf epos-knopf--primaer");
		builder.AddAttribute(19, "data-test", OkTestkennung);
		builder.AddAttribute(20, "disabled", !OkErlaubt);
		builder.AddAttribute(21, "aria-disabled", OkSperrgrund == null ? null : "true");
		builder.AddAttribute(22, "title", OkSperrgrund);
		builder.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Ergebnis.InvokeAsync(true)));
		builder.AddContent(24, OkText);
		builder.CloseElement();

		if (MitAbbrechen && OkVorAbbrechen)
			builder.AddContent(25, AbbrechenKnopf);

		builder.CloseElement();
	}

	private RenderFragment AbbrechenKnopf => builder =>
	{
		builder.OpenElement(26, "button");
		builder.AddAttribute(27, "type", "button");
		builder.AddAttribute(28, "class", "epos-knopf");
		builder.AddAttribute(29, "title", AbbrechenKurztext);
		builder.AddAttribute(30, "data-test", AbbrechenTestkennung);
		builder.AddAttribute(31, "disabled", !AbbrechenErlaubt);
		builder.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Ergebnis.InvokeAsync(false)));
		builder.AddContent(33, AbbrechenText);
		builder.CloseElement();
	};

	/// <summary>Wahr, wenn das Speichern den Satz schreibt.</summary>
	public bool SpeichernErlaubt => SatzMarkiert && Geaendert;

	/// <summary>Die Statuszeile, wie der Baustein sie zuletzt gemeldet hat.</summary>
	public string StatusText => _statusText;

	/// <summary>Wahr, wenn der ausgegebene Hinweis ein Fehler ist.</summary>
	public bool StatusIstFehler => _statusFehler;

	// Der Hinweis am Knopf Speichern: ohne gewählten Satz, mit geändertem oder mit unverändertem Satz.
	private string SpeichernKurztext => !SatzMarkiert
		? MyResource.ADM_TIP_SPEICHERN_LEER
		: Geaendert ? MyResource.ADM_TIP_SPEICHERN : Speichervermerk.KurztextUnveraendert;

	/// <summary>Meldet den Vollzug - die Zeile liest den Text vor.</summary>
	public void Gespeichert() => Melden(Speichervermerk.TextGespeichert(), bFehler: false);

	/// <summary>Meldet einen Fehlschlag als Fehler in der Statuszeile.</summary>
	public void Fehler() => Melden(MyResource.ADM_STATUS_FEHLER, bFehler: true);

	/// <summary>Leert die Statuszeile.</summary>
	public void Leeren() => Melden("", bFehler: false);

	/// <summary>Zeigt einen Text in der Statuszeile, auf Wunsch als Fehler.</summary>
	public void Zeigen(string szText, bool bFehler = false) => Melden(szText, bFehler);

	private void Melden(string szText, bool bFehler)
	{
		_statusText = szText;
		_statusFehler = bFehler;
		StateHasChanged();
	}

	// Ohne gewählten oder geänderten Satz meldet der Knopf nur den Grund - gespeichert wird nichts.
	private Task BeimSpeichern()
	{
		if (!SpeichernErlaubt)
		{
			Melden(SpeichernKurztext, bFehler: false);
			return Task.CompletedTask;
		}
		return Gespeichertwerden.InvokeAsync();
	}
}
