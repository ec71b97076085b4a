/*
 * Code-behind for a Blazor component that records, in the shared Wege object, Puffer's Verwendung
 * and which WErzeugerModel entries are connected to it. Each handler changes Wege, keeps any text
 * returned by Verbinden in _meldung, and ends by invoking Geaendert so the parent can react.
 */
namespace EPOS.UI.Seiten.Assistent;

using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;

// `_stand` setzt die Schlüssel der Verbindungszeilen zurück, wenn eine Verbindung abgelehnt wurde.
public partial class Pufferverbindung
{
    [Parameter]
    [EditorRequired]
    public WErzeugerModel Puffer { get; set; } = new();

    [Parameter]
    [EditorRequired]
    public AssistentPufferwege Wege { get; set; } = new();

    [Parameter]
    public EventCallback Geaendert { get; set; }

    string _meldung = "";
    int _stand;

    /// <summary>
    /// Uses the stored Verwendung when it is non-empty, otherwise the first Ziel in
    /// Wege.Verwendungen, and "" when that list is empty.
    /// </summary>
    string VerwendungJetzt => Wege.Verwendung(Puffer) is { Length: > 0 } jetzt ? jetzt : Wege.Verwendungen.FirstOrDefault()?.Ziel ?? "";

    async Task BeiVerwendung(ChangeEventArgs a)
    {
        Wege.VerwendungSetzen(Puffer, a.Value?.ToString() ?? "");
        _meldung = "";
        await Geaendert.InvokeAsync();
    }

    async Task BeiKasten(WErzeugerModel e, ChangeEventArgs a)
    {
        // A bool value is used directly; otherwise only the string "true", in any letter case,
        // counts as checked, so null means unchecked.
        bool an = a.Value is bool b ? b : string.Equals(a.Value?.ToString(), "true", StringComparison.OrdinalIgnoreCase);

        if (an)
        {
            _meldung = Wege.Verbinden(e, Puffer, null) ?? "";

            if (_meldung.Length > 0) _stand++;
        }
        else
        {
            Wege.Trennen(e, Puffer);
            _meldung = "";
        }

        await Geaendert.InvokeAsync();
    }

    async Task BeiKanal(WErzeugerModel e, ChangeEventArgs a)
    {
        // Passes the selected value as a string, unlike the checkbox handler, which passes null.
        _meldung = Wege.Verbinden(e, Puffer, a.Value?.ToString()) ?? "";

        if (_meldung.Length > 0) _stand++;

        await Geaendert.InvokeAsync();
    }
}
