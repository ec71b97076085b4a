/*
 * Renders a Blazor field for a manually entered heating-up time, placed inside a group header,
 * with explanatory lines beneath it. BuildRenderTree hands the Inhalt fragment to Gruppenkopf as
 * its child content. Inhalt builds the integer input, an optional system suggestion with an adopt
 * button, and hint lines chosen from the state of Vorschlag, Wert and Zonen. Both the input and
 * the adopt button route changes through Setzen, which stores the value and raises WertChanged for
 * two-way binding.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Aufheizzeit nach eigener Angabe im Heizungsfenster: ein Zahlenfeld
/// mit dem bemessenen Vorschlag des Systems darunter.
/// </summary>
public class AufheizzeitManuellFeld : ComponentBase
{
    /// <summary>
    /// Lower and upper bound in hours, passed to Ganzzahlfeld as Min and Max; the adopt button also
    /// clamps to this range.
    /// </summary>
    const int MIN = 1;
    const int MAX = 47;

    [Parameter] public int? Wert { get; set; }
    [Parameter] public EventCallback<int?> WertChanged { get; set; }
    [Parameter] public AufheizzeitManuellDaten? Vorschlag { get; set; }
    [Parameter] public bool Gesperrt { get; set; }

    /// <summary>Meldet, ob das Feld fehlerhaft ist.</summary>
    [Parameter] public EventCallback<(string Feldname, bool Fehlerhaft)> FehlerZustand { get; set; }

    /// <summary>Die Kopfzeilen der Zonen, deren Eintrag der Wert ist.</summary>
    [Parameter] public IReadOnlyList<string> Zonen { get; set; } = Array.Empty<string>();

    [Parameter] public AufheizzeitManuellTexte Texte { get; set; } = new();

    /// <summary>Der eingetragene Wert mit Einheit, sonst das Platzhalterwort.</summary>
    string Geerbt => Wert is int w
        ? w.ToString(CultureInfo.CurrentCulture) + " " + Texte.EinheitH
        : Texte.Platzhalter;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Gruppenkopf>(0);
        builder.AddComponentParameter(1, "Titel", Texte.Gruppe);
        builder.AddComponentParameter(2, "KindInhalt", (RenderFragment)Inhalt);
        builder.CloseComponent();
    }

    void Inhalt(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-aufheizzeit-manuell");
        // Invariant culture keeps the attribute independent of the user's locale; an empty value
        // is written as an empty string.
        b.AddAttribute(2, "data-wert", Wert?.ToString(CultureInfo.InvariantCulture) ?? "");

        b.OpenComponent<Ganzzahlfeld>(3);
        b.AddComponentParameter(4, "Bezeichnung", Texte.Label);
        b.AddComponentParameter(5, "Einheit", Texte.EinheitH);
        b.AddComponentParameter(6, "Platzhalter", Texte.Platzhalter);
        b.AddComponentParameter(7, "Min", (int?)MIN);
        b.AddComponentParameter(8, "Max", (int?)MAX);
        b.AddComponentParameter(9, "Aktiv", !Gesperrt);
        b.AddComponentParameter(10, "Feldname", Texte.Label);
        b.AddComponentParameter(11, "FehlerZustand",
            EventCallback.Factory.Create<(string, bool)>(this, FehlerZustand));
        b.AddComponentParameter(12, "Wert", Wert);
        // Input changes go through Setzen rather than straight to WertChanged, so the local Wert
        // is updated as well.
        b.AddComponentParameter(13, "WertChanged",
            EventCallback.Factory.Create<int?>(this, Setzen));
        b.CloseComponent();

        Zeile(b, 14, Texte.HinweisVerfahren);

        // The suggestion row appears only when the suggestion carries a computed value.
        if (Vorschlag?.BemessenH is int bemessen)
        {
            b.OpenElement(15, "div");
            b.AddAttribute(16, "class", "epos-zeilenknoepfe epos-aufheizzeit-vorschlag");
            b.OpenElement(17, "span");
            b.AddAttribute(18, "class", "epos-aufheizzeit-bemessen");
            b.AddContent(19, string.Format(CultureInfo.CurrentCulture, Texte.VorschlagBemessen, bemessen));
            b.CloseElement();
            // When Gesperrt is set, the computed value is shown without a button to adopt it.
            if (!Gesperrt)
            {
                b.OpenElement(20, "button");
                b.AddAttribute(21, "type", "button");
                b.AddAttribute(22, "class", "epos-knopf epos-aufheizzeit-uebernehmen");
                b.AddAttribute(23, "title", Texte.KnopfTitel);
                b.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(
                    this, () => Setzen(Math.Clamp(bemessen, 1, MAX))));
                b.AddContent(25, Texte.KnopfUebernehmen);
                b.CloseElement();
            }
            b.CloseElement();
        }

        // With a span, the span line is shown; without one, only the no-suggestion hint appears.
        if (Vorschlag is { HatSpanne: true } v)
        {
            Zeile(b, 26, string.Format(CultureInfo.CurrentCulture, Texte.Spanne,
                v.VonH, v.BisH, Tau2Text(v.Tau2H)));
            // For example, Wert 10 with a span of 4 to 8 adds the out-of-range status line.
            if (Wert is int w && (w < v.VonH || w > v.BisH))
            {
                b.OpenElement(27, "p");
                b.AddAttribute(28, "class", "epos-aufheizzeit-ausserhalb");
                b.AddAttribute(29, "role", "status");
                b.AddContent(30, string.Format(CultureInfo.CurrentCulture, Texte.HinweisAusserhalb,
                    w, v.VonH, v.BisH));
                b.CloseElement();
            }
        }
        else if (Vorschlag is not null)
        {
            Zeile(b, 31, Texte.HinweisOhneVorschlag);
        }

        if (Vorschlag is { Unerreichbar: true })
            Zeile(b, 32, Texte.HinweisUnerreichbar);

        if (Wert is null)
            Zeile(b, 33, Texte.HinweisLeer);

        if (Vorschlag is { SchalterAn: false })
            Zeile(b, 34, Texte.HinweisOhneSchalter);

        // Shows how many zones take this value, using the entered hours or the placeholder.
        if (Zonen.Count > 0)
            Zeile(b, 35, string.Format(CultureInfo.CurrentCulture,
                Texte.HinweisZonen, Zonen.Count, Geerbt));

        b.CloseElement();
    }

    static void Zeile(RenderTreeBuilder b, int sequenz, string text)
    {
        // The region gives each hint line its own sequence space, so the inner numbers 0 and 1
        // never collide with the caller's numbers.
        b.OpenRegion(sequenz);
        b.OpenComponent<Herleitungszeile>(0);
        b.AddComponentParameter(1, "Text", text);
        b.CloseComponent();
        b.CloseRegion();
    }

    static string Tau2Text(double? tau2)
        => tau2 is double t ? t.ToString("N1", CultureInfo.CurrentCulture) : "—";

    async Task Setzen(int? wert)
    {
        // Wert is set before the callback so this component already holds the new value when it
        // re-renders after the event.
        Wert = wert;
        await WertChanged.InvokeAsync(wert);
    }
}
