namespace EPOS.UI.Seiten.Start;

using System;
using System.Collections.Generic;
using System.Globalization;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using EPOS.UI.Bausteine;

using MyResource = WindowsFormsApplication1.MyResource;

/// <summary>
/// Der Reiter „Kältebedarf" der Startseite: Kacheln der Kälteverbraucher. Die Kachel der Gebäudekühlung
/// nennt ihren Stand; fehlt der Kühlbetrieb, weist ein Hinweis auf die Konfiguration.
/// </summary>
public class KaeltebedarfReiter : ComponentBase
{
    /// <summary>Die Kacheln des Kältebedarfs.</summary>
    [Parameter]
    public IReadOnlyList<StartKachel> Kacheln { get; set; } = Array.Empty<StartKachel>();

    /// <summary>Meldet den Schlüssel der angeklickten Kachel.</summary>
    [Parameter]
    public EventCallback<string> Geklickt { get; set; }

    /// <summary>Der Stand der Gebäudekühlung.</summary>
    private GebaeudekuehlungDaten? _stand;

    /// <summary>Die Überschrift.</summary>
    [Parameter]
    public string KopfText { get; set; } = MyResource.Resource.START_KB_KOPF;

    /// <summary>Der Anleitungstext.</summary>
    [Parameter]
    public string Text { get; set; } = MyResource.Resource.START_KB_TEXT;

    /// <summary>Die Überschrift des Tipps-Hinweises.</summary>
    [Parameter]
    public string TippTitelText { get; set; } = MyResource.Resource.START_KB_TIPP_TITEL;

    /// <summary>Der Tipps-Hinweis unter den Kacheln.</summary>
    [Parameter]
    public string TippText { get; set; } = MyResource.Resource.START_KB_TIPP;

    /// <summary>Der Hinweis, wenn kein Kühlbetrieb besteht.</summary>
    [Parameter]
    public string OhneKuehlbetriebText { get; set; } = MyResource.Resource.START_KB_OHNE_KUEHLBETRIEB;

    /// <summary>Der Text des Verweises zur Konfiguration.</summary>
    [Parameter]
    public string ZurKonfigText { get; set; } = MyResource.Resource.START_KB_ZUR_KONFIG;

    /// <summary>Der Stand der Gebäudekühlung: {0} gekühlt, {1} im Bestand.</summary>
    [Parameter]
    public string GebaeudeStandText { get; set; } = MyResource.Resource.START_K_GEBKUEHL_STAND;

    /// <summary>Der Zusatz, wenn kein Kühlbetrieb besteht.</summary>
    [Parameter]
    public string GebaeudeOhneKaelteText { get; set; } = MyResource.Resource.START_K_GEBKUEHL_AUS;

    /// <summary>Das Zeichen vor dem Hinweis ohne Kühlbetrieb.</summary>
    [Parameter]
    public string HinweisZeichen { get; set; } = "⚠";

    /// <summary>Der Name des Hilfetextes des Reiters.</summary>
    [Parameter]
    public string HilfeSchluessel { get; set; } = "Form_Start.btn_Help_Kaeltebedarf";

    /// <summary>Liefert die Angaben zur Gebäudekühlung.</summary>
    [Parameter]
    public Func<GebaeudekuehlungDaten>? Gebaeudekuehlung { get; set; }

    /// <summary>Öffnet die Konfiguration.</summary>
    [Parameter]
    public EventCallback KonfigurationOeffnen { get; set; }

    /// <summary>
    /// Liest den Stand der Gebäudekühlung bei jeder Parameterübergabe neu.
    /// </summary>
    protected override void OnParametersSet()
    {
        // The data is read only here. Re-renders between parameter passes reuse this snapshot.
        // Without a delegate it is null, which means no status line and no hint.
        this._stand = Gebaeudekuehlung?.Invoke();
    }

    /// <summary>Der Untertitel der Kachel: nur die Gebäudekühlung nennt ihren Stand.</summary>
    private string StatusVon(StartKachel k)
    {
        // Only the GEBAEUDEKUEHLUNG tile carries a status line, and only when data exists. Every
        // other tile gets an empty string.
        if (k.Schluessel != "GEBAEUDEKUEHLUNG" || this._stand == null)
        {
            return "";
        }
        // {0} is the cooled count and {1} the total. For example, 3 and 12 fill "{0} gekühlt, {1}
        // im Bestand" with those numbers.
        string zeile = string.Format(CultureInfo.CurrentCulture, this.GebaeudeStandText, this._stand.Gekuehlt, this._stand.Gebaeude);
        // Without cooling operation the "no cooling" note is appended after " · ".
        return this._stand.Kuehlbetrieb ? zeile : $"{zeile} · {this.GebaeudeOhneKaelteText}";
    }

    /// <summary>Zeichnet Kopf mit Hinweis, Kachelraster und Tipp.</summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-startreiter");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "epos-startreiter-kopf");
        builder.OpenElement(4, "div");
        builder.OpenElement(5, "h2");
        builder.AddAttribute(6, "class", "epos-startreiter-titel");
        builder.AddContent(7, this.KopfText);
        builder.CloseElement();
        builder.OpenElement(8, "p");
        builder.AddAttribute(9, "class", "epos-startreiter-text");
        builder.AddContent(10, this.Text);
        builder.CloseElement();

        GebaeudekuehlungDaten? stand = this._stand;
        // The hint appears only when data exists and cooling operation is off. Missing data shows
        // neither hint nor status.
        if (stand != null && !stand.Kuehlbetrieb)
        {
            builder.OpenElement(11, "p");
            builder.AddAttribute(12, "class", "epos-startreiter-hinweis epos-kaeltereiter-ohne");
            builder.OpenElement(13, "span");
            builder.AddAttribute(14, "class", "epos-startseite-status epos-startseite-status--keins");
            // The sign is decorative; screen readers skip it and read the text that follows.
            builder.AddAttribute(15, "aria-hidden", "true");
            builder.AddContent(16, this.HinweisZeichen);
            builder.CloseElement();
            builder.OpenElement(17, "span");
            builder.AddContent(18, this.OhneKuehlbetriebText);
            builder.CloseElement();
            builder.OpenElement(19, "button");
            // type="button" keeps the link from submitting an enclosing form.
            builder.AddAttribute(20, "type", "button");
            builder.AddAttribute(21, "class", "epos-startreiter-verweis");
            builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.KonfigurationOeffnen.InvokeAsync()));
            builder.AddContent(23, this.ZurKonfigText);
            builder.CloseElement();
            builder.CloseElement();
        }

        // This closes the text column, so the hint sits under the title and text, left of the help
        // button.
        builder.CloseElement();
        builder.OpenComponent<InfoKnopf>(24);
        builder.AddComponentParameter(25, "Schluessel", this.HilfeSchluessel);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenComponent<Kachelraster>(26);
        builder.AddComponentParameter(27, "Hoechstbreite", 404);
        builder.AddComponentParameter(28, "KindInhalt", (RenderFragment)this.KachelnZeichnen);
        builder.CloseComponent();

        builder.OpenComponent<Warnbanner>(29);
        builder.AddComponentParameter(30, "Stufe", WarnStufe.Hinweis);
        builder.AddComponentParameter(31, "Text", this.TippTitelText + ": " + this.TippText);
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>Die Kacheln des Kältebedarfs, jede mit ihrem Stand.</summary>
    private void KachelnZeichnen(RenderTreeBuilder inhalt)
    {
        foreach (StartKachel k in this.Kacheln)
        {
            inhalt.OpenComponent<Kachel>(0);
            inhalt.AddComponentParameter(1, "Titel", k.Titel);
            inhalt.AddComponentParameter(2, "Beschreibung", k.Beschreibung);
            inhalt.AddComponentParameter(3, "Status", this.StatusVon(k));
            inhalt.AddComponentParameter(4, "Zustand", k.Zustand);
            inhalt.AddComponentParameter(5, "Bild", Kachelbilder.Quelle(k.Schluessel));
            inhalt.AddComponentParameter(6, "Bildklasse", Kachelbilder.Klasse(k.Schluessel));
            // The foreach variable is fresh per iteration, so each tile reports its own key.
            inhalt.AddComponentParameter(7, "Geklickt", EventCallback.Factory.Create(this, () => this.Geklickt.InvokeAsync(k.Schluessel)));
            inhalt.CloseComponent();
        }
    }
}
