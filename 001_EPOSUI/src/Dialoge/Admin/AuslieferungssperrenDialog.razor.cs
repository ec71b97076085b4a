/*
 * A Blazor dialog lets the user mark which keyed rows are blocked, starting from the rows that
 * `Daten` flags as blocked, and hands the chosen keys to the `Speichern` callback. The working
 * selection lives in `_gesperrt`. `Umschalten` edits it and `IstGesperrt` reads it. On OK, `BeiOk`
 * sends the selection in row order, then either shows the returned error or reports `true` through
 * `Geschlossen`. Escape and cancel report `false`.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Admin;

public partial class AuslieferungssperrenDialog
{
    [Parameter] public AuslieferungssperrenDaten? Daten { get; set; }
    [Parameter] public AuslieferungssperrenTexte? Texte { get; set; }
    /// <summary>Schreibt die Auswahl fort; liefert den Fehlertext, bei Erfolg "".</summary>
    [Parameter] public Func<IReadOnlyList<string>, string>? Speichern { get; set; }
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>Die aktuelle Auswahl — ausgegangen von <see cref="Daten"/>.</summary>
    private HashSet<string>? _gesperrt;
    private string _fehler = "";
    private readonly AuslieferungssperrenTexte _vorgabeTexte = new();

    private AuslieferungssperrenDaten D => Daten ?? AuslieferungssperrenDaten.Leer;
    private AuslieferungssperrenTexte T => Texte ?? _vorgabeTexte;

    protected override void OnParametersSet()
    {
        // The selection is seeded only on the first parameter pass, so later parameter updates
        // from the parent do not discard the user's toggles.
        if (_gesperrt is null)
            _gesperrt = new HashSet<string>(
                D.Zeilen.Where(z => z.Gesperrt).Select(z => z.Schluessel), StringComparer.Ordinal);
    }

    private bool IstGesperrt(string schluessel) => _gesperrt?.Contains(schluessel) ?? false;

    private void Umschalten(string schluessel, bool gesperrt)
    {
        _gesperrt ??= new HashSet<string>(StringComparer.Ordinal);
        if (gesperrt) _gesperrt.Add(schluessel);
        else _gesperrt.Remove(schluessel);
    }

    /// <summary>
    /// This walks `D.Zeilen` rather than the set, so the result follows row order and drops keys
    /// that are not in the current rows. For example, rows A, B, C with C and A toggled on yield
    /// [A, C].
    /// </summary>
    private IReadOnlyList<string> Auswahl() =>
        D.Zeilen.Select(z => z.Schluessel).Where(IstGesperrt).ToList();

    private async Task BeiOk()
    {
        // Nothing happens when the data is not savable or no callback is set, and the dialog stays
        // open.
        if (!D.Speicherbar || Speichern is null) return;
        string fehler;
        // A null return counts as success, and an exception's message is shown just like a
        // returned error text.
        try { fehler = Speichern(Auswahl()) ?? ""; }
        catch (Exception ex) { fehler = ex.Message; }
        // A non-empty error keeps the dialog open and displays the text. Only success clears it
        // and closes with `true`.
        if (fehler.Length > 0) { _fehler = fehler; return; }
        _fehler = "";
        await Geschlossen.InvokeAsync(true);
    }

    private async Task Abbrechen() => await Geschlossen.InvokeAsync(false);

    private async Task BeiTaste(KeyboardEventArgs e)
    {
        if (e.Key == "Escape") await Abbrechen();
    }
}
