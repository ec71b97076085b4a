/*
 * Only while the shared template-field view stands at Schluessel, shows a status line with the
 * view's Markenzahl and a button that opens a placeholder catalog in an overlay. Like the switch,
 * it takes its Vorlagenfeldansicht from the service provider. It redraws on both Geaendert and
 * MarkenGeaendert and drops both subscriptions in Dispose. Opening the catalog first copies
 * Vorlagenfeldhalter.Alle into Katalogzeile rows and then sets _katalogOffen. The overlay is
 * always rendered and its content builds the dialog only while that flag is set. Closing from the
 * overlay or from the dialog clears the flag.
 */
using EPOS.UI.Dialoge.Berichte;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Die Zeile, die in der Stellung Schlüssel die Zahl der Marken aus der Vorlage nennt
/// und den Zugang zum Platzhalterkatalog bietet.
/// </summary>
public class Vorlagenfeldzeile : ComponentBase, IDisposable
{
    [Inject] private IServiceProvider Dienstverzeichnis { get; set; } = default!;

    [Parameter] public VorlagenfeldTexte Texte { get; set; } = new();

    private Vorlagenfeldansicht _ansicht = Vorlagenfeldansicht.Rueckfall;
    private bool _verworfen;
    /// <summary>
    /// Read both by the overlay's Offen parameter and by its child content.
    /// </summary>
    private bool _katalogOffen;
    /// <summary>
    /// Stays empty until the first opening. It is rebuilt on every KatalogOeffnen, so the catalog
    /// lists what Vorlagenfeldhalter.Alle holds at that moment.
    /// </summary>
    private IReadOnlyList<Katalogzeile> _eintraege = Array.Empty<Katalogzeile>();
    /// <summary>
    /// One instance per component; it supplies the overlay title and the dialog's texts.
    /// </summary>
    private readonly PlatzhalterkatalogTexte _katalogTexte = new();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (_ansicht.Stellung == Vorlagenfeldstellung.Schluessel)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-vorlagenfeld-zeile");
            builder.OpenElement(2, "span");
            builder.AddAttribute(3, "class", "epos-vorlagenfeld-zeile-text");
            builder.AddAttribute(4, "role", "status");
            builder.AddMarkupContent(5, "<span class=\"epos-vorlagenfeld-zeile-symbol\" aria-hidden=\"true\">{ }</span>\r\n            ");
            // Texte.Zeile is used as a composite format pattern with Markenzahl as {0}. A pattern
            // "{0} Marken" with 3 gives "3 Marken".
            builder.AddContent(6, Format(Texte.Zeile, _ansicht.Markenzahl));
            builder.CloseElement();
            builder.AddMarkupContent(7, "\r\n        ");
            builder.OpenElement(8, "button");
            builder.AddAttribute(9, "type", "button");
            builder.AddAttribute(10, "class", "epos-knopf epos-vorlagenfeld-katalog");
            builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KatalogOeffnen));
            builder.AddContent(12, Texte.Katalog);
            builder.CloseElement();
            builder.CloseElement();
        }

        // Built outside the Schluessel branch, so an open catalog stays open even if the view
        // switches away meanwhile.
        builder.OpenComponent<Ueberlagerung>(13);
        builder.AddComponentParameter(14, "Offen", _katalogOffen);
        builder.AddComponentParameter(15, "Titel", _katalogTexte.Titel);
        builder.AddComponentParameter(16, "Geschlossen", EventCallback.Factory.Create(this, KatalogSchliessen));
        builder.AddAttribute(17, "KindInhalt", (RenderFragment)(inhalt =>
        {
            // Returning early when closed keeps the dialog out of the tree, so it is created fresh
            // with the current entries on each opening.
            if (!_katalogOffen) return;
            inhalt.OpenComponent<PlatzhalterkatalogDialog>(18);
            inhalt.AddComponentParameter(19, "Eintraege", _eintraege);
            inhalt.AddComponentParameter(20, "Texte", _katalogTexte);
            inhalt.AddComponentParameter(21, "TitelAnzeigen", false);
            inhalt.AddComponentParameter(22, "BaukastenSpeichern", Vorlagenfeldhalter.Baukasten);
            inhalt.AddComponentParameter(23, "Geschlossen", EventCallback.Factory.Create(this, KatalogSchliessen));
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        _ansicht = Vorlagenfeldansicht.Aus(Dienstverzeichnis);
        _ansicht.Geaendert += BeiAenderung;
        // Both events lead to the same redraw, so the line follows a change of position as well as
        // a change of the count.
        _ansicht.MarkenGeaendert += BeiAenderung;
    }

    public void Dispose()
    {
        _verworfen = true;
        _ansicht.Geaendert -= BeiAenderung;
        _ansicht.MarkenGeaendert -= BeiAenderung;
    }

    private void BeiAenderung()
    {
        if (_verworfen) return;
        try { InvokeAsync(() => { if (!_verworfen) StateHasChanged(); }); }
        catch { }
    }

    private void KatalogOeffnen()
    {
        _eintraege = Vorlagenfeldhalter.Alle
            .Select(a => new Katalogzeile(a.Schluessel, a.Art, a.Kontext, a.Beschreibung, a.BeispielMitEinheit))
            .ToList();
        _katalogOffen = true;
    }

    private void KatalogSchliessen() => _katalogOffen = false;

    private static string Format(string muster, params object[] werte)
    {
        // A null pattern counts as empty. A FormatException falls back to the pattern plus the
        // values joined by spaces. For example, "Marken: {x" with 3 gives "Marken: {x 3".
        try { return string.Format(System.Globalization.CultureInfo.CurrentCulture, muster ?? "", werte); }
        catch (FormatException) { return muster + " " + string.Join(" ", werte); }
    }
}
