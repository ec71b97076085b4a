namespace WindowsFormsApplication1;

/// <summary>
/// Stundenreihen, die ein Lauf neben den Temperaturen führt: die Strahlungstemperatur (der
/// Speicherknoten) und je Heizen und Kühlen die angeforderte und die verfügbare Leistung.
/// </summary>
internal sealed class GebaeudeZusatzreihen
{
    /// <summary>Strahlungstemperatur je Stunde in °C.</summary>
    internal double[]? StrahlungstemperaturC { get; init; }

    /// <summary>Heizleistung, die den Sollwert erreicht hätte, je Stunde in W.</summary>
    internal double[]? AnforderungHeizenW { get; init; }

    /// <summary>Höchste verfügbare Heizleistung je Stunde in W.</summary>
    internal double[]? VerfuegbarkeitHeizenW { get; init; }

    /// <summary>Kühlleistung, die den Sollwert erreicht hätte, je Stunde in W.</summary>
    internal double[]? AnforderungKuehlenW { get; init; }

    /// <summary>Höchste verfügbare Kühlleistung je Stunde in W.</summary>
    internal double[]? VerfuegbarkeitKuehlenW { get; init; }
}
