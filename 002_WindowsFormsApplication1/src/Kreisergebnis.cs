namespace WindowsFormsApplication1;

/// <summary>
/// Die Stundenreihen eines Heiz- oder Kühlkreises eines Gebäudes: Vor- und Rücklauf (NaN in
/// Stunden ohne Betrieb) und der Anteil der Stunde, in dem die Übergabe begrenzt war (0..1).
/// </summary>
internal sealed class Kreisergebnis
{
    /// <summary>Vorlauftemperatur je Stunde in °C.</summary>
    internal double[] VorlaufC { get; init; } = new double[8760];

    /// <summary>Rücklauftemperatur je Stunde in °C.</summary>
    internal double[] RuecklaufC { get; init; } = new double[8760];

    /// <summary>Anteil der Stunde, in dem die Übergabe die Leistung begrenzte (0..1).</summary>
    internal double[] UebergabeBegrenztAnteil { get; init; } = new double[8760];
}
