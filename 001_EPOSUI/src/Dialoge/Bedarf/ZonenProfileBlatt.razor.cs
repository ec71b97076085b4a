using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Dialoge.Import;
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Blatt A: die Zonen und die Regel, die zu ihnen führt. Hier wählt
/// der Mensch Regel, Rest und Trennzeichen; die Profilzuordnung steht
/// unter der Tabelle.
/// </summary>
public partial class ZonenProfileBlatt : ComponentBase
{
    /// <summary>Offene Rückfrage; Ja führt den gemerkten Schritt
    /// aus.</summary>
    private Frage? _frage;

    /// <summary>Fassung der Regelwahl: steigt, wenn eine Wahl
    /// zurückgewiesen oder verneint wird, damit die Kästen über ihren
    /// Schlüssel neu aufgebaut werden und die gültige Wahl zeigen.</summary>
    private int _regelfassung;

    [Parameter] public GebaeudeArbeitsstand? Stand { get; set; }
    [Parameter] public GebaeudeZonenProfilWeg? Weg { get; set; }
    [Parameter] public EventCallback<int> ZoneWaehlen { get; set; }
    [Parameter] public EventCallback Profilkatalog { get; set; }
    [Parameter] public EventCallback<string> Abgelehnt { get; set; }
    [Parameter] public EventCallback Geaendert { get; set; }
    [Parameter] public ZonenebeneTexte Texte { get; set; } = new ZonenebeneTexte();
    [Parameter] public GebaeudeProfilzuordnungTexte ProfilzuordnungTexte { get; set; } = new GebaeudeProfilzuordnungTexte();
    [Parameter] public GebaeudeImportTexte ImportTexte { get; set; } = new GebaeudeImportTexte();

    private sealed record Frage(
        string Titel, string Text, Func<string?> Ja);

    public bool FrageOffen => _frage != null;

    private Task BeiTrennzeichen(ChangeEventArgs e)
    {
        var waehlen = Weg?.TrennzeichenWaehlen;
        if (waehlen is null || e.Value?.ToString() is not string wert)
            return Task.CompletedTask;
        // The option for the space character is sent as "leer", so it is mapped back here. Any
        // other value longer than one character is ignored.
        char? zeichen = wert == "leer" ? ' '
                      : wert.Length == 1 ? wert[0] : null;
        if (zeichen is not { } z) return Task.CompletedTask;
        return Ausfuehren(() => waehlen(z));
    }

    private Task BeiRegel(ChangeEventArgs e)
    {
        var weg = Weg;
        // Option values are rendered as plain integers, so they are parsed with the invariant
        // culture.
        if (weg is null || !int.TryParse(e.Value?.ToString(),
                System.Globalization.NumberStyles.Integer,
                System.Globalization.CultureInfo.InvariantCulture,
                out var stelle))
            return Task.CompletedTask;
        // The count of profiles that would be overwritten. When it is above zero, the change waits
        // for confirmation, and the closure keeps this weg and stelle.
        var gefaehrdet = weg.RegelGefaehrdet();
        if (gefaehrdet > 0)
        {
            _frage = new Frage(ImportTexte.RegelFrageTitel,
                string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    ImportTexte.RegelFrage, gefaehrdet),
                () => weg.RegelWaehlen(stelle));
            return Task.CompletedTask;
        }
        return Ausfuehren(() => weg.RegelWaehlen(stelle));
    }

    /// <summary>Ein Schritt aus der Profilzuordnung kommt aufs Blatt.
    /// Bildet er Profile neu, wird gefragt, bevor schon hinterlegte
    /// Profile erneuert werden.</summary>
    private Task Planschritt(GebaeudePlanschritt schritt, bool bildetNeu)
    {
        var weg = Weg;
        if (weg is null) return Task.CompletedTask;
        // Only steps that rebuild profiles are confirmed. RESTPROFIL passes false and always runs
        // at once.
        var gefaehrdet = bildetNeu ? weg.ProfilGefaehrdet() : 0;
        if (gefaehrdet > 0)
        {
            _frage = new Frage(ProfilzuordnungTexte.FrageTitel,
                string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    ProfilzuordnungTexte.Frage, gefaehrdet),
                () => weg.Schritt(schritt));
            return Task.CompletedTask;
        }
        return Ausfuehren(() => weg.Schritt(schritt));
    }

    private async Task Beantwortet(bool? antwort)
    {
        var frage = _frage;
        // The question is cleared before the step runs, so the dialog closes whatever the answer.
        _frage = null;
        // Both No and a dismissed dialog (null) land in the else branch and bump the version. This
        // also happens when a declined question came from a profile step, not a rule change.
        if (antwort == true && frage is not null) await Ausfuehren(frage.Ja);
        // Nein: die Wahl im Kasten geht zurück; der Kasten wird darum
        // neu aufgebaut.
        else _regelfassung++;
    }

    private async Task Ausfuehren(Func<string?> weg)
    {
        // A null result means the step was taken. A string carries the reasons it was refused, and
        // the version is bumped so the select boxes rebuild and drop the refused choice.
        if (weg() is { } gruende)
        {
            _regelfassung++;
            if (Abgelehnt.HasDelegate) await Abgelehnt.InvokeAsync(gruende);
        }
        else if (Geaendert.HasDelegate) await Geaendert.InvokeAsync();
    }
}
