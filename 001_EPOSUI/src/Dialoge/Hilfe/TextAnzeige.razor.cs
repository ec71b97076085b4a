namespace EPOS.UI.Dialoge.Hilfe;

using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;

/// <summary>
/// Reine Textausgabe: ein mehrzeiliges, schreibgeschütztes Textfeld in fester
/// Breite mit optionalem Kopf und einem Schließen-Knopf.
/// </summary>
public partial class TextAnzeige
{
    /// <summary>Die Zeilenzahl des Textfeldes.</summary>
    [Parameter]
    public int Zeilen { get; set; } = 22;

    /// <summary>Der Kopf über der Ausgabe; leer == keine Kopfzeile.</summary>
    [Parameter]
    public string Kopf { get; set; } = "";

    /// <summary>Der ausgegebene Text; Zeilenumbrüche bleiben erhalten.</summary>
    [Parameter]
    public string Inhalt { get; set; } = "";

    /// <summary>Text des Schließen-Knopfes.</summary>
    [Parameter]
    public string SchliessenText { get; set; } = "";

    /// <summary>Schließen-Ruf.</summary>
    [Parameter]
    public EventCallback Geschlossen { get; set; }

    /// <summary>
    /// Raising an unset EventCallback completes without effect, so a host that does not bind
    /// Geschlossen leaves the close button inert.
    /// </summary>
    private Task Schliessen() => Geschlossen.InvokeAsync();
}
