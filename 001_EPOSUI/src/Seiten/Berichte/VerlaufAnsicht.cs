using System;
using System.Collections.Generic;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Der gezeichnete Kapitalwertverlauf: das Bild, die angebotenen und gewählten Stände und
/// Szenarien, der Zeitraum und die Zeilen unter dem Bild.
/// </summary>
public sealed class VerlaufAnsicht
{
    /// <summary>Das Bild; <c>null</c>, solange nichts zu zeichnen ist.</summary>
    public Zeichenmodell? Modell { get; init; }

    /// <summary>Der gezeichnete Zeitraum in Jahren; 0, wenn er nicht feststeht.</summary>
    public int Jahre { get; init; }

    /// <summary>Die angebotenen Stände (Versionen).</summary>
    public IReadOnlyList<(int Id, string Bezeichnung)> Staende { get; init; } = Array.Empty<(int, string)>();

    /// <summary>Die gezeichneten Stände.</summary>
    public IReadOnlyList<int> GewaehlteStaende { get; init; } = Array.Empty<int>();

    /// <summary>Die angebotenen Szenarien.</summary>
    public IReadOnlyList<(int Id, string Bezeichnung)> Szenarien { get; init; } = Array.Empty<(int, string)>();

    /// <summary>Die gezeichneten Szenarien.</summary>
    public IReadOnlyList<int> GewaehlteSzenarien { get; init; } = Array.Empty<int>();

    /// <summary>Wann der Kapitalwert die Null kreuzt; leer ohne.</summary>
    public string Nulldurchgangszeile { get; init; } = "";

    /// <summary>Der Restwert am Ende des Zeitraums; leer ohne.</summary>
    public string Restwertzeile { get; init; } = "";

    public string Hinweis { get; init; } = "";

    /// <summary>Die Statuszeile nach einer Rechnung.</summary>
    public string? Statuszeile { get; init; }

    /// <summary>Ob die Rechnung dafür neu simuliert hat (die Seite lädt dann ihren Stand neu).</summary>
    public bool NeuSimuliert { get; set; }

    /// <summary>Die Meldung der Rechnung; leer ohne.</summary>
    public string? Meldung { get; set; }
}
