/*
 * Renders a list of catalog field values as form inputs, picking for each field a switch, a
 * dropdown, a decimal field, an integer field or a text field from its kind and whether it may be
 * set. Every input writes edits straight back into the same BrowserFeldwert object it was rendered
 * from and then raises Geaendert, so the caller's list is changed in place. When Abweichend is
 * given, each field is wrapped in a div whose class marks whether it differs. Setzbar decides both
 * how inputs render and whether every setter may write.
 */
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;

namespace EPOS.UI.Bausteine;

public class Katalogfelder : ComponentBase
{
    /// <summary>Die darzustellenden Felder in Menuepositionen-Reihenfolge.</summary>
    [Parameter] public IReadOnlyList<BrowserFeldwert> Felder { get; set; } = Array.Empty<BrowserFeldwert>();

    /// <summary>Schreibschutz fuer den gesamten Katalog.</summary>
    [Parameter] public bool NurLesen { get; set; }

    /// <summary>Optionaler Zusatz hinter einem einzelnen Feld (z.B. Feld loeschen).</summary>
    [Parameter] public RenderFragment<BrowserFeldwert>? Feldzusatz { get; set; }

    /// <summary>Wird nach jeder Aenderung eines Feldwerts ausgeloest.</summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>Feldweise Fehlermarkierung nach dem Pruefen (Feldname, fehlerhaft).</summary>
    [Parameter] public EventCallback<(string Name, bool Fehlerhaft)> FehlerZustand { get; set; }

    /// <summary>
    /// Wird im Katalogvergleich gesetzt: Fuer einen Feldschluessel gibt sie an,
    /// ob der Wert in mindestens einer verglichenen Sitzung vom gerenderten
    /// Wert abweicht. Abweichende Felder erhalten eine Kennzeichnung.
    /// </summary>
    [Parameter] public Func<string, bool>? Abweichend { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // All fields go into Formularraster as one child fragment. The sequence numbers inside the
        // loop belong to code positions and repeat for each field, which is how Blazor expects
        // loops to be written.
        builder.OpenComponent<Formularraster>(0);
        builder.AddAttribute(1, "KindInhalt", (RenderFragment)(inhalt =>
        {
            foreach (var feld in Felder)
            {
                // Without a comparison function fields render bare. With one, every field gets a
                // wrapper div, and only fields for which the function returns true get the extra
                // modifier class.
                if (Abweichend is null)
                {
                    inhalt.AddContent(2, Feldkoerper(feld));
                }
                else
                {
                    inhalt.OpenElement(3, "div");
                    inhalt.AddAttribute(4, "class", Abweichend(feld.Schluessel)
                        ? "epos-katalogabweichung-feld epos-katalogabweichung-feld--abweichend"
                        : "epos-katalogabweichung-feld");
                    inhalt.AddContent(5, Feldkoerper(feld));
                    inhalt.CloseElement();
                }

                // The per-field extra content is shown only for settable fields, so a read-only
                // catalog or a non-editable field never shows it.
                if (Feldzusatz is not null && Setzbar(feld))
                    inhalt.AddContent(6, Feldzusatz(feld));
            }
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The order of checks decides the editor. Switches come first, dropdowns only when options
    /// exist, and numeric editors only when the field is settable. Everything else falls back to a
    /// text field, which is read-only when the field is not settable. Example: a Zahl field in a
    /// NurLesen catalog renders as a read-only Textfeld showing the raw stored string.
    /// </summary>
    private RenderFragment Feldkoerper(BrowserFeldwert feld) => koerper =>
    {
        if (feld.Art == BrowserFeldArt.Schalter)
        {
            koerper.OpenComponent<Schalter>(7);
            koerper.AddComponentParameter(8, "Bezeichnung", feld.Bezeichnung);
            koerper.AddComponentParameter(9, "Wert", feld.Schalterwert);
            koerper.AddComponentParameter(10, "WertChanged",
                EventCallback.Factory.Create<bool>(this, w => SchalterSetzen(feld, w)));
            koerper.AddComponentParameter(11, "Aktiv", Setzbar(feld));
            koerper.CloseComponent();
            return;
        }

        if (feld.Art == BrowserFeldArt.Auswahl && feld.Optionen.Count > 0)
        {
            koerper.OpenComponent<Auswahlfeld>(12);
            koerper.AddComponentParameter(13, "Bezeichnung", feld.Bezeichnung);
            koerper.AddComponentParameter(14, "Titel", feld.Hinweis);
            koerper.AddComponentParameter(15, "Eintraege", AuswahlEintraege(feld));
            koerper.AddComponentParameter(16, "Auswahl", AuswahlIndex(feld));
            koerper.AddComponentParameter(17, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, i => AuswahlSetzen(feld, i)));
            // The placeholder is "" only when the field has no value, which matches AuswahlIndex
            // returning null in that same case.
            koerper.AddComponentParameter(18, "Platzhalter", string.IsNullOrEmpty(feld.Wert) ? "" : null);
            koerper.AddComponentParameter(19, "Aktiv", Setzbar(feld));
            koerper.CloseComponent();
            return;
        }

        if (feld.Art == BrowserFeldArt.Zahl && Setzbar(feld))
        {
            koerper.OpenComponent<Zahlenfeld>(20);
            koerper.AddComponentParameter(21, "Bezeichnung", feld.Bezeichnung);
            koerper.AddComponentParameter(22, "Einheit", feld.Einheit);
            koerper.AddComponentParameter(23, "Titel", feld.Hinweis);
            koerper.AddComponentParameter(24, "Feldname", feld.Feldname);
            koerper.AddComponentParameter(25, "Wert", Zahl(feld));
            koerper.AddComponentParameter(26, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => ZahlSetzen(feld, w)));
            // The parent's FehlerZustand callback is passed through unchanged, so validation
            // results from the numeric editor reach the parent as (field name, faulty) pairs.
            koerper.AddComponentParameter(27, "FehlerZustand",
                EventCallback.Factory.Create<(string, bool)>(this, FehlerZustand));
            koerper.CloseComponent();
            return;
        }

        if (feld.Art == BrowserFeldArt.Ganzzahl && Setzbar(feld))
        {
            koerper.OpenComponent<Ganzzahlfeld>(28);
            koerper.AddComponentParameter(29, "Bezeichnung", feld.Bezeichnung);
            koerper.AddComponentParameter(30, "Einheit", feld.Einheit);
            koerper.AddComponentParameter(31, "Titel", feld.Hinweis);
            koerper.AddComponentParameter(32, "Feldname", feld.Feldname);
            koerper.AddComponentParameter(33, "Wert", Ganzzahl(feld));
            koerper.AddComponentParameter(34, "WertChanged",
                EventCallback.Factory.Create<int?>(this, w => GanzzahlSetzen(feld, w)));
            koerper.AddComponentParameter(35, "FehlerZustand",
                EventCallback.Factory.Create<(string, bool)>(this, FehlerZustand));
            koerper.CloseComponent();
            return;
        }

        koerper.OpenComponent<Textfeld>(36);
        koerper.AddComponentParameter(37, "Bezeichnung", feld.Bezeichnung);
        koerper.AddComponentParameter(38, "Wert", feld.Wert);
        koerper.AddComponentParameter(39, "Titel", feld.Hinweis);
        koerper.AddComponentParameter(40, "WertChanged",
            EventCallback.Factory.Create<string>(this, w => TextSetzen(feld, w)));
        koerper.AddComponentParameter(41, "NurLesen", !Setzbar(feld));
        koerper.AddComponentParameter(42, "Mehrzeilig", feld.Art == BrowserFeldArt.Mehrzeilig);
        koerper.AddComponentParameter(43, "Zeilen", 2);
        koerper.CloseComponent();
    };

    /// <summary>
    /// Ein Feld ist nur setzbar, wenn es editierbar und der Katalog nicht
    /// schreibgeschuetzt ist. Der Feldwert bleibt unangetastet, wenn ein Feld
    /// nicht setzbar ist.
    /// </summary>
    private bool Setzbar(BrowserFeldwert feld) => feld.Editierbar && !NurLesen;

    /// <summary>
    /// Empty or unparsable text yields null, so the numeric editor starts empty instead of failing.
    /// The parsing rules live in Zahlen.
    /// </summary>
    private static double? Zahl(BrowserFeldwert feld) => Zahlen.ZahlParsen(feld.Wert, out var zahl) ? zahl : (double?)null;

    private static int? Ganzzahl(BrowserFeldwert feld) => Zahlen.GanzzahlParsen(feld.Wert, out var zahl) ? zahl : (int?)null;

    private Task TextSetzen(BrowserFeldwert feld, string wert)
    {
        // The setter checks Setzbar again at the moment of the change, so a callback that arrives
        // after the field stopped being settable leaves the value untouched.
        if (!Setzbar(feld)) return Task.CompletedTask;
        feld.Wert = wert;
        return Geaendert.InvokeAsync();
    }

    private Task ZahlSetzen(BrowserFeldwert feld, double? wert)
    {
        if (!Setzbar(feld)) return Task.CompletedTask;
        // Null clears the field to an empty string. Formatting uses the current culture, so 2.5 is
        // stored as "2,5" under a German culture.
        feld.Wert = wert?.ToString(System.Globalization.CultureInfo.CurrentCulture) ?? "";
        return Geaendert.InvokeAsync();
    }

    private Task GanzzahlSetzen(BrowserFeldwert feld, int? wert)
    {
        if (!Setzbar(feld)) return Task.CompletedTask;
        // As with decimals, null becomes an empty string and the number is formatted with the
        // current culture.
        feld.Wert = wert?.ToString(System.Globalization.CultureInfo.CurrentCulture) ?? "";
        return Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Index des aktuellen Feldwerts in den Optionen, unabhaengig von der
    /// Gross-/Kleinschreibung.
    /// </summary>
    private static int OptionIndex(BrowserFeldwert feld)
    {
        // This is a linear search in which the first case-insensitive match wins, so options that
        // differ only in case resolve to the lower index. A null value is compared as "".
        for (var i = 0; i < feld.Optionen.Count; i++)
        {
            if (string.Equals(feld.Optionen[i].Wert, feld.Wert ?? "", StringComparison.OrdinalIgnoreCase))
                return i;
        }
        return -1;
    }

    /// <summary>
    /// Entry indices are the option positions. Example: with options A and B and the value "C", the
    /// entries are (0,A), (1,B), (2,C), and AuswahlIndex returns 2.
    /// </summary>
    private static IReadOnlyList<(int Index, string Titel)> AuswahlEintraege(BrowserFeldwert feld)
    {
        var eintraege = new List<(int, string)>(feld.Optionen.Count + 1);
        for (var i = 0; i < feld.Optionen.Count; i++)
            eintraege.Add((i, feld.Optionen[i].Anzeige));
        // Ein aktuell referenzierter Wert, der in keiner Option steht, bleibt als letzter Eintrag sichtbar.
        if (OptionIndex(feld) < 0 && !string.IsNullOrEmpty(feld.Wert))
            eintraege.Add((feld.Optionen.Count, feld.Wert));
        return eintraege;
    }

    private static int? AuswahlIndex(BrowserFeldwert feld)
    {
        var index = OptionIndex(feld);
        // There are three results: the index of the matched option, null for an empty value, or
        // Optionen.Count, which points at the extra entry for a value that has no option.
        return index >= 0 ? index : string.IsNullOrEmpty(feld.Wert) ? null : feld.Optionen.Count;
    }

    private Task AuswahlSetzen(BrowserFeldwert feld, int? index)
    {
        if (!Setzbar(feld)) return Task.CompletedTask;
        // Null and the extra entry at index Optionen.Count are both rejected, so picking the
        // unknown value never writes anything.
        if (index is not int i || i < 0 || i >= feld.Optionen.Count) return Task.CompletedTask;
        // This comparison is ordinal, unlike OptionIndex. A value that differs from the option
        // only in case is therefore still overwritten with the option's own spelling and raises
        // Geaendert, while an exact match raises no event.
        if (string.Equals(feld.Wert, feld.Optionen[i].Wert, StringComparison.Ordinal)) return Task.CompletedTask;
        feld.Wert = feld.Optionen[i].Wert;
        return Geaendert.InvokeAsync();
    }

    private Task SchalterSetzen(BrowserFeldwert feld, bool wert)
    {
        if (!Setzbar(feld)) return Task.CompletedTask;
        // Switches keep their state in Schalterwert and leave Wert unchanged.
        feld.Schalterwert = wert;
        return Geaendert.InvokeAsync();
    }
}
