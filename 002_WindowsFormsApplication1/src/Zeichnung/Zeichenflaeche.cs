namespace WindowsFormsApplication1.Zeichnung;

/// <summary>Die Art der x-Achse.</summary>
public enum Achsenart
{
    /// <summary>Zahlenwerte.</summary>
    Wert,

    /// <summary>Stützstellen in der Zeit (Stunden oder feiner).</summary>
    Zeit,

    /// <summary>Winkel im Bogenmaß.</summary>
    Radiant,
}

/// <summary>Der Ausschnitt der Daten, der die Fläche füllt: von und bis in x.</summary>
public sealed record Datenfenster(double XVon, double XBis);

/// <summary>Die Zeichenfläche eines Diagramms: wo sie im Bild liegt, welcher Datenausschnitt sie füllt
/// und welche Art die x-Achse hat.</summary>
public sealed record Zeichenflaeche(Rahmen Bild, Datenfenster Daten, Achsenart X = Achsenart.Wert, string? XEinheit = null);
