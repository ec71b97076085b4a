using System.Collections.Generic;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Ein Energieflussbild zu einer Darstellung und einem Filter, in beiden Abmessungen. Was nicht
/// gesetzt ist, nimmt die Seite aus dem Stand der Version.
/// </summary>
public sealed class ErgebnisFlussBild
{
    /// <summary>Das Bild in breiter Form.</summary>
    public Zeichenmodell? Breit { get; init; }

    /// <summary>Das Bild in schmaler Form.</summary>
    public Zeichenmodell? Schmal { get; init; }

    /// <summary>Ein Hinweis zum Filter (etwa gebündelte Flüsse); leer ohne.</summary>
    public string? Hinweis { get; init; }

    /// <summary>Die Kanten für das Skript des Bildes; <c>null</c> nimmt die des Stands.</summary>
    public string? KantenJson { get; init; }

    /// <summary>Die Sammelschienen für das Skript; <c>null</c> nimmt die des Stands.</summary>
    public string? BusseJson { get; init; }

    /// <summary>Die Flüsse als Text; <c>null</c> nimmt die des Stands.</summary>
    public IReadOnlyList<ErgebnisFlussZeile>? Fluesse { get; init; }

    /// <summary>Die Knoten als Text; <c>null</c> nimmt die des Stands.</summary>
    public IReadOnlyList<ErgebnisFlussKnotenzeile>? Knoten { get; init; }
}
