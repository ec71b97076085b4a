namespace EPOS.UI.Bausteine;

using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using static System.StringComparison;

/// <summary>
/// Die Anzeige der Schritte eines Gebäude-Reiters als senkrechte Bereichsleiste.
/// <para>
/// Jeder Eintrag zeigt ein Symbol oder einen Punkt, den Titel und gegebenenfalls die Marke des
/// Bereichs. Eine Fehlermarke springt, wo ein Empfänger gesetzt ist, zur Ursache. Unter den
/// Einträgen steht die Legende der Punkte.
/// </para>
/// </summary>
public class Bereichsleiste : ComponentBase
{
    /// <summary>Die angezeigten Bereiche in ihrer Reihenfolge.</summary>
    [Parameter]
    public IReadOnlyList<Gebaeudebereich> Bereiche { get; set; } = [];

    /// <summary>Der gewählte Bereich; leer ist keiner gewählt.</summary>
    [Parameter]
    public string Aktiv { get; set; } = "";

    /// <summary>Wer die Wahl behält: <c>@bind-Aktiv</c> genügt.</summary>
    [Parameter]
    public EventCallback<string> AktivChanged { get; set; }

    /// <summary>Vor welchem Bereich der Trenner liegt.</summary>
    [Parameter]
    public string TrennerVor { get; set; } = "pruefen";

    /// <summary>Die Bezeichnung der Leiste für Bildschirmleser.</summary>
    [Parameter]
    public string Bezeichnung { get; set; } = "";

    /// <summary>Der Legendentext zum Punkt „vollständig".</summary>
    [Parameter]
    public string LegendeVollstaendig { get; set; } = "";

    /// <summary>Der Legendentext zum Punkt „Hinweis".</summary>
    [Parameter]
    public string LegendeHinweis { get; set; } = "";

    /// <summary>Der Legendentext zum Punkt „Fehler".</summary>
    [Parameter]
    public string LegendeFehler { get; set; } = "";

    /// <summary>Die Ursache je Bereich, als Tooltip des Eintrags angezeigt, oder <c>null</c>.</summary>
    [Parameter]
    public IReadOnlyDictionary<string, string> Ursachen { get; set; }

    /// <summary>Die Marke je Bereich — nach den Schlüsseln, die <see cref="Bereiche" /> trägt.</summary>
    [Parameter]
    public IReadOnlyDictionary<string, GebaeudebereichMarke> Marken { get; set; }

    /// <summary>
    /// Was passiert, wenn man eine Fehlermarke anklickt. Nur wenn gesetzt, ist die Fehlermarke ein Sprung.
    /// </summary>
    [Parameter]
    public EventCallback<string> MarkeGewaehlt { get; set; }

    /// <summary>
    /// Returns null when no cause is known, so the title, aria-description and data-ursache
    /// attributes are left off the entry rather than rendered empty; a whitespace-only text counts
    /// as no cause.
    /// </summary>
    private string? UrsacheVon(string schluessel)
    {
        if (Ursachen is null || !Ursachen.TryGetValue(schluessel, out string? text) || string.IsNullOrWhiteSpace(text))
        {
            return null;
        }
        return text;
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "nav");
        __builder.AddAttribute(1, "class", "epos-bereichsleiste");
        __builder.AddAttribute(2, "aria-label", Bezeichnung);
        // One keydown handler on the nav serves every entry; it only reacts to the up and down
        // arrows and changes the choice through Waehlen.
        __builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste)
            );
        foreach (Gebaeudebereich bereich in Bereiche)
        {
            bool aktiv = string.Equals(bereich.Schluessel, Aktiv, Ordinal);
            GebaeudebereichMarke marke = MarkeVon(bereich.Schluessel);
            // The separator is drawn before the matching entry and only if its key appears in
            // Bereiche. Otherwise no separator is shown at all.
            if (string.Equals(bereich.Schluessel, TrennerVor, Ordinal))
            {
                __builder.AddMarkupContent(4, "<div class=\"epos-bereichsleiste-trenner\" role=\"separator\"></div>");
            }
            string? ursache = UrsacheVon(bereich.Schluessel);
            __builder.OpenElement(5, "button");
            __builder.AddAttribute(6, "type", "button");
            __builder.AddAttribute(7, "class", "epos-bereichsleiste-eintrag" + (aktiv ? " epos-bereichsleiste-eintrag--aktiv" : ""));
            __builder.AddAttribute(8, "data-bereich", bereich.Schluessel);
            __builder.AddAttribute(9, "aria-current", aktiv ? "page" : null);
            __builder.AddAttribute(10, "title", ursache);
            __builder.AddAttribute(11, "aria-description", ursache);
            __builder.AddAttribute(12, "data-ursache", ursache is null ? null : "ja");
            __builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Waehlen(bereich.Schluessel)));
            // Prüfen zeigt ein Häkchen, die Simulation einen Verlauf, alle anderen den Punkt ihrer Marke
            if (bereich.Schluessel == "pruefen")
            {
                __builder.AddMarkupContent(14, "<svg class=\"epos-bereichsleiste-symbol\" aria-hidden=\"true\" width=\"12\" height=\"12\" viewBox=\"0 0 12 12\" fill=\"none\" stroke=\"currentColor\" stroke-width=\"1.6\"><path d=\"M2 6 L5 9 L10 3\"></path></svg>");
            }
            else if (bereich.Schluessel == "simulation")
            {
                __builder.AddMarkupContent(15, "<svg class=\"epos-bereichsleiste-symbol\" aria-hidden=\"true\" width=\"14\" height=\"14\" viewBox=\"0 0 14 14\" fill=\"none\" stroke=\"currentColor\" stroke-width=\"1.6\"><path d=\"M1 12 L4.5 7 L7.5 9.5 L13 2\"></path></svg>");
            }
            else
            {
                __builder.OpenElement(16, "span");
                __builder.AddAttribute(17, "class", "epos-bereichsleiste-punkt epos-bereichsleiste-punkt--" + Klasse(marke.Art));
                __builder.AddAttribute(18, "aria-hidden", "true");
                __builder.CloseElement();
            }
            __builder.OpenElement(19, "span");
            __builder.AddAttribute(20, "class", "epos-bereichsleiste-titel");
            __builder.AddContent(21, bereich.Titel);
            __builder.CloseElement();

            // A mark is shown only when it has a kind and non-empty text. A Fehler mark without
            // text stays hidden, and so does its jump.
            if (marke.Art != Markenart.Keine && marke.Text.Length > 0)
            {
                // The error mark only becomes clickable once a receiver is bound to MarkeGewaehlt.
                // Without one, it renders as the plain span below.
                if (marke.Art == Markenart.Fehler && MarkeGewaehlt.HasDelegate)
                {
                    // Der Fehler ist Sprung, nicht Anzeige: der Reiter zeigt seine Ursache
                    __builder.OpenElement(22, "span");
                    __builder.AddAttribute(23, "class", MarkenKlasse(bereich.Schluessel, marke) + " epos-bereichsleiste-marke--sprung");
                    __builder.AddAttribute(24, "data-sprung", "ja");
                    __builder.AddAttribute(25, "title", ursache);
                    __builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => MarkeGewaehlt.InvokeAsync(bereich.Schluessel)));
                    // Die Marke liegt im Eintrag: ihr Klick soll den Eintrag nicht zusätzlich wählen
                    __builder.AddEventStopPropagationAttribute(27, "onclick", true);
                    __builder.AddContent(28, marke.Text);
                    __builder.CloseElement();
                }
                else
                {
                    __builder.OpenElement(29, "span");
                    __builder.AddAttribute(30, "class", MarkenKlasse(bereich.Schluessel, marke));
                    __builder.AddContent(31, marke.Text);
                    __builder.CloseElement();
                }
            }
            __builder.CloseElement();
        }
        __builder.OpenElement(32, "div");
        __builder.AddAttribute(33, "class", "epos-bereichsleiste-legende");
        __builder.OpenElement(34, "span");
        __builder.AddAttribute(35, "class", "epos-bereichsleiste-legendezeile");
        __builder.AddMarkupContent(36, "<span class=\"epos-bereichsleiste-punkt epos-bereichsleiste-punkt--vollstaendig\" aria-hidden=\"true\"></span>");
        __builder.AddContent(37, LegendeVollstaendig);
        __builder.CloseElement();
        __builder.AddMarkupContent(38, "\r\n        ");
        __builder.OpenElement(39, "span");
        __builder.AddAttribute(40, "class", "epos-bereichsleiste-legendezeile");
        __builder.AddMarkupContent(41, "<span class=\"epos-bereichsleiste-punkt epos-bereichsleiste-punkt--hinweis\" aria-hidden=\"true\"></span>");
        __builder.AddContent(42, LegendeHinweis);
        __builder.CloseElement();
        __builder.AddMarkupContent(43, "\r\n        ");
        __builder.OpenElement(44, "span");
        __builder.AddAttribute(45, "class", "epos-bereichsleiste-legendezeile");
        __builder.AddMarkupContent(46, "<span class=\"epos-bereichsleiste-punkt epos-bereichsleiste-punkt--fehler\" aria-hidden=\"true\"></span>");
        __builder.AddContent(47, LegendeFehler);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
    }

    /// <summary>
    /// Die CSS-Klassen einer Marke; die Marke von Prüfen trägt zusätzlich die Zahlenklasse.
    /// Öffentlich, damit andere Leisten dieselben Klassen verwenden können.
    /// </summary>
    public static string MarkenKlasse(string schluessel, GebaeudebereichMarke marke)
        => "epos-bereichsleiste-marke epos-bereichsleiste-marke--" + Klasse(marke.Art) + (schluessel == "pruefen" ? " epos-bereichsleiste-marke--zahl" : "");

    /// <summary>
    /// A key without an entry in Marken, or a null dictionary, yields GebaeudebereichMarke.Keine,
    /// so the rendering code never has to deal with null.
    /// </summary>
    private GebaeudebereichMarke MarkeVon(string schluessel)
        => Marken is not null && Marken.TryGetValue(schluessel, out GebaeudebereichMarke? marke) ? marke : GebaeudebereichMarke.Keine;

    /// <summary>
    /// Maps each kind to its CSS modifier. Any kind not listed falls back to "ohne", so a new
    /// Markenart value renders without its own style until it is added here.
    /// </summary>
    public static string Klasse(Markenart art)
        => art switch
    {
        Markenart.Vollstaendig => "vollstaendig",
        Markenart.Hinweis => "hinweis",
        Markenart.Fehler => "fehler",
        Markenart.Gerechnet => "gerechnet",
        Markenart.Veraltet => "veraltet",
        _ => "ohne"
    };

    /// <summary>
    /// Choosing the entry that is already active raises no change, so the bound value is not
    /// written again and the parent sees no event.
    /// </summary>
    private Task Waehlen(string schluessel)
        => string.Equals(schluessel, Aktiv, Ordinal) ? Task.CompletedTask : AktivChanged.InvokeAsync(schluessel);

    /// <summary>Die Pfeiltasten der Tastatur wählen die nächste oder vorige Zeile — ohne Kreuzung des Endes.</summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        bool abwaerts = e.Key == "ArrowDown";
        bool auwaerts = e.Key == "ArrowUp";
        // Any other key, or an empty list, leaves the selection alone; this also guards the index
        // into Bereiche below.
        if (!abwaerts && !auwaerts || Bereiche.Count == 0)
        {
            return Task.CompletedTask;
        }

        // The loop does not break, so if a key appears twice, the last match counts as the current
        // position.
        int aktuell = -1;
        for (int i = 0; i < Bereiche.Count; i++)
        {
            if (string.Equals(Bereiche[i].Schluessel, Aktiv, Ordinal))
            {
                aktuell = i;
            }
        }
        // Without an active key, aktuell stays -1: ArrowDown then selects the first entry, and
        // ArrowUp selects it too, because Math.Max clamps -1 - 1 to 0. Both directions stop at the
        // ends and never wrap. With four entries and the third active (index 2), ArrowDown gives
        // min(3, 3) = 3 and ArrowUp gives max(0, 1) = 1.
        int naechster = e.Key == "ArrowDown"
            ? Math.Min(Bereiche.Count - 1, aktuell + 1)
            : Math.Max(0, aktuell - 1);
        return Waehlen(Bereiche[naechster].Schluessel);
    }
}
