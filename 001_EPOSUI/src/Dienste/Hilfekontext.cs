namespace EPOS.UI.Dienste;

/// <summary>
/// Der Hilfekontext der angezeigten Maske: der Hilfeschlüssel und die Namen von Ansicht, Schritt
/// oder Reiter und Blatt. Zwei Kontexte mit gleichen Angaben sind gleich, darum melden die Seiten
/// nur bei einer Änderung neu.
/// </summary>
/// <param name="Schluessel">Der Hilfeschlüssel der Maske, etwa "Form_Simulation_Config.btn_Help".</param>
/// <param name="Titel">Der Name der Ansicht oder des Dialogs.</param>
/// <param name="Schritt">Der Schritt oder Reiter darin; leer, wenn es keinen gibt.</param>
/// <param name="Blatt">Das aktive Blatt im Reiter; <c>null</c> ohne Blatt.</param>
public sealed record Hilfekontext(string Schluessel, string Titel, string Schritt, string? Blatt = null)
{
    /// <summary>Kein Kontext gemeldet: das Hauptfenster nimmt dann seinen eigenen Schlüssel.</summary>
    public static Hilfekontext Keiner { get; } = new("", "", "", null);

    /// <summary>Ob ein Schlüssel gemeldet ist.</summary>
    public bool Da => !string.IsNullOrWhiteSpace(Schluessel);

    /// <summary>
    /// Der Name, unter dem der Hilfe-Assistent die Maske nennt: Titel, Schritt und Blatt, soweit
    /// vorhanden, mit " › " verbunden.
    /// </summary>
    public string Dialogname => string.Join(" › ",
        new[] { Titel, Schritt, Blatt }.Where(t => !string.IsNullOrWhiteSpace(t)).Select(t => t!.Trim()));
}
