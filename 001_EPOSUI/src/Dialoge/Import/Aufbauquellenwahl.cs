/*
 * Renders the choice of where the constructions come from, but only while the check has fired.
 * BuildRenderTree lays out a heading, a sentence with the share, an optional list of signs, up to
 * two tables built by Tabelle, and a row of buttons built by Knopf. The component keeps no state
 * of its own. The pressed button and the line naming the choice are derived from Wahl on every
 * render. Clicks only invoke Gewaehlt or NeuExportierenGewaehlt, so the shown choice changes only
 * when Wahl is passed in anew.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Die Wahl der Aufbauquelle beim Gebäudeimport mit Projektdatei: Schlägt die Prüfung des
/// Bauteilstands an (die Aufbauten der Projektdatei weichen von denen der Datei ab), zeigt die Wahl
/// den Befund (Anteil, Anzeichen, Vergleich je Bauteilart, Beispiele) und lässt wählen, ob die
/// Aufbauten aus der Datei (<c>DATEI</c>) oder aus der Projektdatei (<c>PROJEKTDATEI</c>) gelten,
/// oder die Datei neu exportieren. Ohne anschlagende Prüfung zeigt sie nichts.
/// </summary>
public sealed class Aufbauquellenwahl : ComponentBase
{
    /// <summary>Der Schlüssel der Aufbauten aus der geöffneten Datei.</summary>
    public const string DATEI = "DATEI";
    /// <summary>Der Schlüssel der Aufbauten aus der Projektdatei.</summary>
    public const string PROJEKTDATEI = "PROJEKTDATEI";

    /// <summary>Die Prüfung des Bauteilstands; <c>null</c> ohne.</summary>
    [Parameter] public GebaeudeStandpruefungDaten? Pruefung { get; set; }
    /// <summary>Die gewählte Quelle; <c>null</c>, solange nicht gewählt ist.</summary>
    [Parameter] public string? Wahl { get; set; }
    [Parameter] public GebaeudeImportTexte Texte { get; set; } = new();
    /// <summary>Ob gewählt werden kann.</summary>
    [Parameter] public bool Aktiv { get; set; } = true;
    /// <summary>Meldet die gewählte Quelle (<see cref="DATEI"/> oder <see cref="PROJEKTDATEI"/>).</summary>
    [Parameter] public EventCallback<string> Gewaehlt { get; set; }
    /// <summary>Meldet, dass der Nutzer die Datei neu exportieren will.</summary>
    [Parameter] public EventCallback NeuExportierenGewaehlt { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // A null Pruefung or one with Angeschlagen false renders nothing, not even the section.
        // The match also binds p for the rest of the method.
        if (Pruefung is not { Angeschlagen: true } p) return;
        // All numbers below are formatted with the user's current culture, so the decimal
        // separator follows the system setting.
        CultureInfo kultur = CultureInfo.CurrentCulture;
        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", "epos-gebimport-aufbauquelle");
        // With no choice yet the attribute is still written, as an empty string.
        builder.AddAttribute(2, "data-wahl", Wahl ?? "");
        builder.OpenElement(3, "h3");
        builder.AddContent(4, Resource.GIMP_DLG_AQ_TITEL);
        builder.CloseElement();
        builder.OpenElement(5, "p");
        // The share is rounded to one decimal before formatting, e.g. 12.345 becomes 12.3.
        builder.AddContent(6, string.Format(kultur, Resource.GIMP_DLG_AQ_SATZ, Math.Round(p.AnteilProzent, 1)));
        builder.CloseElement();

        // The signs list, with its lead-in line, appears only when at least one sign exists. Each
        // item carries its key in a data attribute.
        if (p.Anzeichen.Count > 0)
        {
            builder.OpenElement(7, "p");
            builder.AddContent(8, Resource.GIMP_DLG_AQ_ANZEICHEN);
            builder.CloseElement();
            builder.OpenElement(9, "ul");
            foreach (GebaeudeStandanzeichenDaten a in p.Anzeichen)
            {
                builder.OpenElement(10, "li");
                builder.AddAttribute(11, "data-anzeichen", a.Schluessel);
                builder.AddContent(12, a.Text);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        if (p.Arten.Count > 0)
        {
            // One row per construction kind: the kind, differing against compared parts via a
            // format text, and the two median U-values. "0.###" keeps at most three decimals and
            // drops trailing zeros, e.g. 0.2800 shows as 0.28.
            Tabelle(builder, 20, Resource.GIMP_DLG_AQ_TABELLE,
                [Resource.GIMP_DLG_AQ_SPALTE_ART, Resource.GIMP_DLG_AQ_SPALTE_ZAHL, Resource.GIMP_DLG_AQ_SPALTE_DATEI, Resource.GIMP_DLG_AQ_SPALTE_PROJEKTDATEI],
                p.Arten.Select(a => new[]
                {
                    a.Art,
                    string.Format(kultur, Resource.GIMP_DLG_AQ_ZAHL_WERT, a.Abweichend, a.Verglichen),
                    a.MedianUDatei.ToString("0.###", kultur),
                    a.MedianUProjektdatei.ToString("0.###", kultur),
                }));
        }

        if (p.Beispiele.Count > 0)
        {
            // The table sequence numbers start at 40, clear of the first table's 20 to 31. Each
            // U-value is shown with its construction name through the same format text. An area of
            // 12.5 shows as 12.5 under "0.##".
            Tabelle(builder, 40, Resource.GIMP_DLG_AQ_BEISPIELE,
                [Resource.GIMP_DLG_AQ_SPALTE_BAUTEIL, Resource.GIMP_DLG_AQ_SPALTE_ART, Resource.GIMP_DLG_AQ_SPALTE_FLAECHE, Resource.GIMP_DLG_AQ_SPALTE_DATEI, Resource.GIMP_DLG_AQ_SPALTE_PROJEKTDATEI],
                p.Beispiele.Select(b => new[]
                {
                    b.Bauteil,
                    b.Art,
                    b.FlaecheM2.ToString("0.##", kultur),
                    string.Format(kultur, Resource.GIMP_DLG_AQ_U_AUFBAU, b.UDatei.ToString("0.###", kultur), b.AufbauDatei),
                    string.Format(kultur, Resource.GIMP_DLG_AQ_U_AUFBAU, b.UProjektdatei.ToString("0.###", kultur), b.AufbauProjektdatei),
                }));
        }

        // The two source buttons use sequence numbers 62 to 68 and 69 to 75, so the re-export
        // button continues at 76 without overlap.
        builder.OpenElement(60, "div");
        builder.AddAttribute(61, "class", "epos-gebimport-aufbauquelle-wahl");
        Knopf(builder, 62, DATEI, Resource.GIMP_DLG_AQ_DATEI);
        Knopf(builder, 69, PROJEKTDATEI, Resource.GIMP_DLG_AQ_PROJEKTDATEI);
        builder.OpenElement(76, "button");
        builder.AddAttribute(77, "type", "button");
        builder.AddAttribute(78, "class", "epos-knopf");
        // Blazor leaves the disabled attribute out when the value is false, so buttons are only
        // disabled while Aktiv is false.
        builder.AddAttribute(79, "disabled", !Aktiv);
        builder.AddAttribute(80, "onclick", EventCallback.Factory.Create(this, () => NeuExportierenGewaehlt.InvokeAsync()));
        builder.AddContent(81, Resource.GIMP_DLG_AQ_NEU_EXPORT);
        builder.CloseElement();
        builder.CloseElement();

        // The current choice is named below the buttons; an unknown key shows nothing.
        string? gewaehlt = Wahl switch
        {
            DATEI => Resource.GIMP_DLG_AQ_GEWAEHLT_DATEI,
            PROJEKTDATEI => Resource.GIMP_DLG_AQ_GEWAEHLT_PROJEKTDATEI,
            _ => null,
        };
        // A null Wahl or any key other than the two constants skips this paragraph.
        if (gewaehlt != null)
        {
            builder.OpenElement(82, "p");
            builder.AddAttribute(83, "class", "epos-leisezeile");
            builder.AddContent(84, gewaehlt);
            builder.CloseElement();
        }
        // Closes the section opened at the start.
        builder.CloseElement();
    }

    /// <summary>Ein Knopf je Quelle; der gewählte ist als gedrückt markiert.</summary>
    private void Knopf(RenderTreeBuilder builder, int seq, string schluessel, string text)
    {
        builder.OpenElement(seq, "button");
        builder.AddAttribute(seq + 1, "type", "button");
        builder.AddAttribute(seq + 2, "class", "epos-knopf");
        // Ordinal comparison, so the match is case-sensitive. A null Wahl leaves both buttons
        // unpressed.
        builder.AddAttribute(seq + 3, "aria-pressed", string.Equals(Wahl, schluessel, StringComparison.Ordinal) ? "true" : "false");
        builder.AddAttribute(seq + 4, "disabled", !Aktiv);
        // The lambda captures schluessel, so each button reports its own key rather than the last
        // one rendered.
        builder.AddAttribute(seq + 5, "onclick", EventCallback.Factory.Create(this, () => Gewaehlt.InvokeAsync(schluessel)));
        builder.AddContent(seq + 6, text);
        builder.CloseElement();
    }

    /// <summary>
    /// Uses seq up to seq + 11, so callers must space their starting numbers at least 12 apart.
    /// Rows are written cell by cell without checking their length against spalten; the callers
    /// pass matching counts of four and five.
    /// </summary>
    private static void Tabelle(RenderTreeBuilder builder, int seq, string titel, IReadOnlyList<string> spalten, IEnumerable<string[]> zeilen)
    {
        builder.OpenElement(seq, "table");
        builder.AddAttribute(seq + 1, "class", "epos-tabelle epos-gebimport-aufbauquelle-tabelle");
        builder.OpenElement(seq + 2, "caption");
        builder.AddContent(seq + 3, titel);
        builder.CloseElement();
        builder.OpenElement(seq + 4, "thead");
        builder.OpenElement(seq + 5, "tr");
        // The same sequence numbers repeat for every header cell and, below, for every row and
        // cell, which Blazor accepts inside loops.
        foreach (string spalte in spalten)
        {
            builder.OpenElement(seq + 6, "th");
            builder.AddContent(seq + 7, spalte);
            builder.CloseElement();
        }
        // Closes the header row and then thead, in that order.
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(seq + 8, "tbody");
        foreach (string[] zeile in zeilen)
        {
            builder.OpenElement(seq + 9, "tr");
            foreach (string zelle in zeile)
            {
                builder.OpenElement(seq + 10, "td");
                builder.AddContent(seq + 11, zelle);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        // Closes tbody, then the table.
        builder.CloseElement();
        builder.CloseElement();
    }
}
