/*
 * Shows a template's check findings grouped by severity. Gruppen buckets the Meldungen lines in
 * the order of Pruefstufe.Reihenfolge and caches the result until a new list or text set arrives.
 * BuildRenderTree draws a header, an optional count line, either an empty-state line or one
 * section per group, and a close bar. The root div takes focus once after the first render so that
 * Escape reaches BeiTaste. Closing, by the cross, the button or Escape, always goes through
 * Schliessen to the Geschlossen callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using WindowsFormsApplication1;
namespace EPOS.UI.Dialoge.Berichte;
/// <summary>Die Prüfliste einer Vorlage: die gemeldeten Befunde, nach Stufen gruppiert
/// (Fehler vor Warnung vor Hinweis), jede Gruppe mit ihrem Kopf und ihren Zeilen.</summary>
public class PrueflisteDialog : ComponentBase
{
    /// <summary>
    /// Set by the element-reference capture during rendering, so it is only usable from
    /// OnAfterRenderAsync onward.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Guards the one-time focus, so later renders leave focus wherever the user moved it.
    /// </summary>
    private bool _ersterAufbau = true;
    /// <summary>Die Befunde, die angezeigt werden.</summary>
    [Parameter] public IReadOnlyList<Pruefmeldungszeile> Meldungen { get; set; } = Array.Empty<Pruefmeldungszeile>();
    /// <summary>Der Vorlagenname für die Kopfzeile; ist er leer, steht die Kopfzeile ohne Namen.</summary>
    [Parameter] public string Vorlagenname { get; set; } = "";
    /// <summary>Anzahl der Platzhalter der Vorlage; nur wenn sie angegeben ist, entsteht die Kopfzeile.</summary>
    [Parameter] public int? Platzhalterzahl { get; set; }
    /// <summary>Die Texte des Dialogs.</summary>
    [Parameter] public PrueflisteTexte Texte { get; set; } = new PrueflisteTexte();
    /// <summary>Der Schlüssel der Hilfe zum Dialog.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "UcBericht.btn_Help_Pruefliste";
    /// <summary>Wird beim Schließen des Dialogs ausgelöst.</summary>
    [Parameter] public EventCallback Geschlossen { get; set; }
    /// <summary>Ob der Titel samt Schließkreuz angezeigt wird.</summary>
    [Parameter] public bool TitelAnzeigen { get; set; } = true;
    /// <summary>
    /// Cache of the last grouping; valid only while _gruppiertAus and _gruppiertMit still point at
    /// the current parameter objects.
    /// </summary>
    private IReadOnlyList<Meldungsgruppe> _gruppen = Array.Empty<Meldungsgruppe>();
    private IReadOnlyList<Pruefmeldungszeile>? _gruppiertAus;
    private PrueflisteTexte? _gruppiertMit;
    /// <summary>Die Stufen in Stufenrang (Fehler vor Warnung vor Hinweis) mit je ihrem Kopf
    /// aus den Texten. Neu gebildet nur, sobald eine Eingabe neu gesetzt wird.</summary>
    private IReadOnlyList<Meldungsgruppe> Gruppen
    {
        get
        {
            // The comparison is by reference, so changing the same list in place does not regroup;
            // only assigning a new list or a new Texte instance rebuilds the groups.
            if (ReferenceEquals(_gruppiertAus, Meldungen) && ReferenceEquals(_gruppiertMit, Texte))
                return _gruppen;
            List<Meldungsgruppe> gruppen = new(3);
            // A null Meldungen is treated as an empty list, so the dialog shows the no-findings
            // line instead of throwing.
            IReadOnlyList<Pruefmeldungszeile> meldungen = Meldungen ?? Array.Empty<Pruefmeldungszeile>();
            // Groups come out in the order of Pruefstufe.Reihenfolge; a line whose normalized
            // stage is not in that sequence appears in no group and is not shown.
            foreach (string stufe in Pruefstufe.Reihenfolge)
            {
                List<Pruefmeldungszeile> zeilen = new();
                // Null entries are skipped, so each line in a group has a non-null Text to render.
                foreach (Pruefmeldungszeile? m in meldungen)
                    if (m is not null && Pruefstufe.Normalform(m.Stufe) == stufe)
                        zeilen.Add(m);
                // Empty stages are left out, so Zahlen has no key for them. For example, two
                // errors and one hint give two groups, with headings formatted with 2 and 1.
                if (zeilen.Count > 0)
                    gruppen.Add(new Meldungsgruppe(stufe, Format(Kopfmuster(stufe), zeilen.Count), zeilen));
            }
            // The cache records the raw Meldungen reference, not the null-coalesced one, so a null
            // stays comparable on the next call.
            _gruppen = gruppen;
            _gruppiertAus = Meldungen;
            _gruppiertMit = Texte;
            return _gruppen;
        }
    }
    /// <summary>Die Meldungsmengen je Stufe.</summary>
    public IReadOnlyDictionary<string, int> Zahlen =>
        Gruppen.ToDictionary(g => g.Stufe, g => g.Zeilen.Count, StringComparer.Ordinal);
    /// <summary>Die Kopfzeile mit der Platzhalterzahl und, falls vorhanden, dem Vorlagennamen.</summary>
    private string Kopfzeile
    {
        get
        {
            // Without a placeholder count the line is empty, and BuildRenderTree then omits the
            // paragraph entirely.
            if (Platzhalterzahl is null)
                return "";
            // The count is formatted in the current culture, the same as Format, so digit grouping
            // matches the surrounding text.
            string n = Platzhalterzahl.Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
            return string.IsNullOrWhiteSpace(Vorlagenname)
                ? Format(Texte.KopfOhneName, n)
                : Format(Texte.Kopf, n, Vorlagenname);
        }
    }
    /// <summary>
    /// Any stage other than the first two gets the hint heading, so an extra stage in Reihenfolge
    /// would show under the hint pattern.
    /// </summary>
    private string Kopfmuster(string stufe) => stufe switch
    {
        "fehler" => Texte.GruppeFehler,
        "warnung" => Texte.GruppeWarnung,
        _ => Texte.GruppeHinweis
    };
    /// <summary>
    /// The symbol is marked aria-hidden where it is used, so screen readers rely on the heading
    /// text alone.
    /// </summary>
    private static string Zeichen(string stufe) => stufe switch
    {
        "fehler" => "✖",
        "warnung" => "⚠",
        _ => "ℹ"
    };
    /// <summary>«Erklären» (KI-Assistent) wird nur angeboten, wo der KI-Pfad verfügbar ist.</summary>
    private static bool ErklaerenMoeglich => KiAssistentWeg.Moeglich;
    /// <summary>
    /// Sequence numbers are fixed per source position because Blazor's diff matches frames by them;
    /// inside the loops the same numbers repeat for each group and line.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-vorlage-pruefliste");
        // A tabindex of -1 makes the root focusable by script but not by Tab, which is what
        // FocusAsync in OnAfterRenderAsync relies on.
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, referenz => _wurzel = referenz);

        builder.OpenElement(5, "div");
        // When the title is hidden the close cross is hidden too, so the bottom button and Escape
        // are then the only ways to close.
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
        if (TitelAnzeigen)
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, Texte.Titel);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.AddComponentParameter(12, "StandardKurztext", Texte.Titel);
        builder.AddComponentParameter(13, "Dialogname", Texte.Titel);
        builder.CloseComponent();
        if (TitelAnzeigen)
        {
            builder.OpenComponent<Schliesskreuz>(14);
            builder.AddComponentParameter(15, "Geschlossen", EventCallback.Factory.Create(this, Schliessen));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // Kopfzeile is recomputed here and again below; it is cheap and has no side effects.
        if (Kopfzeile.Length > 0)
        {
            builder.OpenElement(16, "p");
            builder.AddAttribute(17, "class", "epos-leisezeile epos-vorlage-pruefkopf");
            builder.AddContent(18, Kopfzeile);
            builder.CloseElement();
        }

        if (Gruppen.Count == 0)
        {
            builder.OpenElement(19, "p");
            builder.AddAttribute(20, "class", "epos-leisezeile epos-vorlage-pruefleer");
            builder.AddContent(21, Texte.KeineBefunde);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "epos-raster-huelle epos-vorlage-meldungsrahmen");
            builder.AddAttribute(24, "role", "region");
            builder.AddAttribute(25, "aria-label", Texte.Liste);
            // The list region is tabbable on its own, so a long list can be scrolled with the
            // keyboard.
            builder.AddAttribute(26, "tabindex", "0");
            foreach (Meldungsgruppe gruppe in Gruppen)
            {
                builder.OpenElement(27, "section");
                builder.AddAttribute(28, "class", "epos-vorlage-meldungsgruppe epos-vorlage-meldungsgruppe--" + gruppe.Stufe);
                builder.OpenElement(29, "h3");
                builder.AddAttribute(30, "class", "epos-vorlage-meldungskopf");
                builder.OpenElement(31, "span");
                builder.AddAttribute(32, "class", "epos-vorlage-meldungszeichen");
                builder.AddAttribute(33, "aria-hidden", "true");
                builder.AddContent(34, Zeichen(gruppe.Stufe));
                builder.CloseElement();
                // Literal whitespace keeps a visible gap between the symbol and the heading text.
                builder.AddMarkupContent(35, "\r\n                        ");
                builder.OpenElement(36, "span");
                builder.AddContent(37, gruppe.Kopf);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(38, "\r\n                    ");
                builder.OpenElement(39, "ul");
                builder.AddAttribute(40, "class", "epos-vorlage-meldungen");
                foreach (Pruefmeldungszeile m in gruppe.Zeilen)
                {
                    builder.OpenElement(41, "li");
                    builder.AddAttribute(42, "class", "epos-vorlage-meldung");
                    builder.OpenElement(43, "span");
                    builder.AddAttribute(44, "class", "epos-vorlage-meldungszeichen");
                    builder.AddAttribute(45, "aria-hidden", "true");
                    builder.AddContent(46, Zeichen(gruppe.Stufe));
                    builder.CloseElement();
                    builder.AddMarkupContent(47, "\r\n                                ");
                    builder.OpenElement(48, "span");
                    builder.AddAttribute(49, "class", "epos-vorlage-meldungsrumpf");
                    builder.OpenElement(50, "span");
                    builder.AddAttribute(51, "class", "epos-vorlage-meldungstext");
                    builder.AddContent(52, m.Text);
                    builder.CloseElement();
                    // Location and action hint are each rendered only when they are non-blank,
                    // using the Fundort and WasTun patterns from Texte.
                    if (!string.IsNullOrWhiteSpace(m.Fundort))
                    {
                        builder.OpenElement(53, "span");
                        builder.AddAttribute(54, "class", "epos-vorlage-fundort");
                        builder.AddContent(55, Format(Texte.Fundort, m.Fundort));
                        builder.CloseElement();
                    }
                    if (!string.IsNullOrWhiteSpace(m.WasTun))
                    {
                        builder.OpenElement(56, "span");
                        builder.AddAttribute(57, "class", "epos-vorlage-wastun");
                        builder.AddContent(58, Format(Texte.WasTun, m.WasTun));
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    // The button needs both an available assistant path and an identifier;
                    // Erklaeren checks the identifier again after trimming.
                    if (ErklaerenMoeglich && !string.IsNullOrWhiteSpace(m.Kennung))
                    {
                        builder.OpenElement(59, "button");
                        builder.AddAttribute(60, "type", "button");
                        builder.AddAttribute(61, "class", "epos-warnbanner-erklaeren epos-vorlage-erklaeren");
                        builder.AddAttribute(62, "title", Texte.ErklaerenKurztext);
                        // The lambda captures this iteration's m, since C# gives each foreach pass
                        // its own variable.
                        builder.AddAttribute(63, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Erklaeren(m)));
                        builder.AddContent(64, Texte.Erklaeren);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        builder.OpenElement(65, "div");
        builder.AddAttribute(66, "class", "epos-leiste");
        // An empty status span with role status acts as a filler in the bar.
        builder.AddMarkupContent(67, "<span class=\"epos-leiste-fueller epos-status\" role=\"status\"></span>\r\n        ");
        builder.OpenElement(68, "button");
        builder.AddAttribute(69, "type", "button");
        builder.AddAttribute(70, "class", "epos-knopf epos-knopf--primaer epos-vorlage-schliessen");
        builder.AddAttribute(71, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Schliessen));
        builder.AddContent(72, Texte.Schliessen);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Both flags are checked, so even a repeated firstRender cannot move focus a second time.
        if (!firstRender || !_ersterAufbau)
            return;
        _ersterAufbau = false;
        await _wurzel.FocusAsync(preventScroll: true);
    }
    /// <summary>Öffnet die Erklärung zur gemeldeten <paramref name="m"/> im KI-Assistenten; ohne Kennung
    /// geschieht nichts.</summary>
    private void Erklaeren(Pruefmeldungszeile m)
    {
        // Trimming means an identifier of only spaces counts as missing.
        string? kennung = (m.Kennung ?? "").Trim();
        if (kennung.Length == 0)
            return;
        // The dialog's help key and title are handed along with the identifier and the question
        // built from it and the message text.
        KiAssistentWeg.AusMeldung(kennung, KiMeldungskennung.Frage(kennung, m.Text), HilfeSchluessel, Texte.Titel);
    }
    private Task Schliessen() => Geschlossen.InvokeAsync();
    /// <summary>
    /// Only Escape is handled; every other key completes at once without closing.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e) => e.Key == "Escape" ? Schliessen() : Task.CompletedTask;
    /// <summary>Setzt die Werte in das Muster ein; passt das Muster nicht zu den Werten, werden sie
    /// angehängt.</summary>
    private static string Format(string muster, params object?[] werte)
    {
        // A null pattern becomes empty. If the pattern names more slots than there are values, for
        // example "Fehler ({1})" with the single value 3, string.Format throws and the result is
        // "Fehler ({1}) 3".
        try { return string.Format(System.Globalization.CultureInfo.CurrentCulture, muster ?? "", werte); }
        catch (FormatException) { return muster + " " + string.Join(" ", werte); }
    }
    /// <summary>Eine Stufengruppe der Anzeige: die Stufe, ihr Kopf und ihre Zeilen.</summary>
    private sealed record Meldungsgruppe(string Stufe, string Kopf, IReadOnlyList<Pruefmeldungszeile> Zeilen);
}
