using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Allgemein;

/// <summary>
/// Fragt einen Namen ab, etwa für ein Duplikat oder einen neuen Satz: die Frage mit dem
/// Eingabefeld, vorbelegt mit <see cref="Vorbelegung"/>. OK meldet den Namen ohne Leerraum am
/// Rand über <see cref="Geschlossen"/>, Abbrechen und Escape melden <c>null</c>. Ein leerer Name
/// bringt <see cref="MeldungLeer"/>, eine Beanstandung der <see cref="Pruefung"/> deren Text;
/// in beiden Fällen bleibt der Dialog offen.
/// </summary>
public partial class NamensDialog
{
    /// <summary>Der Titel über der Frage; leer == kein Titel (die Überlagerung trägt ihn).</summary>
    [Parameter] public string TitelText { get; set; } = "";

    /// <summary>Die Frage, zugleich die Bezeichnung des Eingabefeldes.</summary>
    [Parameter] public string FrageText { get; set; } = "";

    /// <summary>Eine erklärende Zeile über dem Feld; leer == keine.</summary>
    [Parameter] public string HinweisText { get; set; } = "";

    /// <summary>Der Name, mit dem das Feld öffnet.</summary>
    [Parameter] public string Vorbelegung { get; set; } = "";

    /// <summary>Die Meldung, wenn OK mit leerem Namen gedrückt wird.</summary>
    [Parameter] public string MeldungLeer { get; set; } = "";

    /// <summary>Sperrt OK, solange das Feld leer ist.</summary>
    [Parameter] public bool OkNurMitText { get; set; }

    /// <summary>
    /// Prüft den Namen (ohne Leerraum am Rand) und gibt die Beanstandung zurück; <c>null</c> oder
    /// leer heißt: der Name ist recht.
    /// </summary>
    [Parameter] public Func<string, string?>? Pruefung { get; set; }

    [Parameter] public string OkText { get; set; } = "OK";

    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";

    /// <summary>Der bestätigte Name; <c>null</c> beim Abbrechen.</summary>
    [Parameter] public EventCallback<string?> Geschlossen { get; set; }

    private ElementReference _feld;
    private string _name = "";
    private string _meldung = "";
    private string? _letzteVorbelegung;

    /// <summary>Ob OK gedrückt werden darf.</summary>
    private bool OkErlaubt => !OkNurMitText || !string.IsNullOrWhiteSpace(_name);

    protected override void OnParametersSet()
    {
        // Eine neue Vorbelegung ersetzt die Eingabe; dieselbe noch einmal lässt das Getippte stehen.
        var vorbelegung = Vorbelegung ?? "";
        if (_letzteVorbelegung is null || !string.Equals(vorbelegung, _letzteVorbelegung, StringComparison.Ordinal))
        {
            _name = vorbelegung;
            _meldung = "";
        }
        _letzteVorbelegung = vorbelegung;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Nur beim ersten Aufbau kommt der Fokus ins Feld, mit markiertem Vorschlag.
        if (firstRender) await _feld.FocusAsync(true);
    }

    private void BeiEingabe(ChangeEventArgs e)
    {
        _name = e.Value?.ToString() ?? "";
        // Jede Eingabe nimmt die alte Meldung weg.
        _meldung = "";
    }

    private async Task BeiErgebnis(bool ok)
    {
        if (!ok)
        {
            await Geschlossen.InvokeAsync(null);
            return;
        }
        var name = _name.Trim();
        if (name.Length == 0)
        {
            _meldung = MeldungLeer ?? "";
            return;
        }
        var beanstandung = Pruefung?.Invoke(name);
        if (!string.IsNullOrEmpty(beanstandung))
        {
            _meldung = beanstandung;
            return;
        }
        await Geschlossen.InvokeAsync(name);
    }

    /// <summary>Enter bestätigt, Escape bricht ab.</summary>
    private Task BeiTaste(KeyboardEventArgs e) => e.Key switch
    {
        "Enter" when OkErlaubt => BeiErgebnis(true),
        "Escape" => BeiErgebnis(false),
        _ => Task.CompletedTask,
    };
}
