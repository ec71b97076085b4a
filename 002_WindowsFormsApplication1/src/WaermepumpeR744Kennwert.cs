namespace WindowsFormsApplication1;

/// <summary>
/// Ergebnis der Kennwertberechnung einer R744-Wärmepumpe.
/// </summary>
/// <param name="Cop">wirksame Heizzahl</param>
/// <param name="Leistungsfaktor">Leistungsfaktor</param>
/// <param name="HochdruckBar">Hochdruck in bar</param>
/// <param name="Betriebsart">Betriebsart</param>
/// <param name="Grenzen">erreichte Grenzen</param>
public readonly record struct WaermepumpeR744Kennwert(
    double Cop,
    double Leistungsfaktor,
    double HochdruckBar,
    R744Betriebsart Betriebsart,
    R744Grenze Grenzen)
{
    /// <summary>Wirkung der in <see cref="WaermepumpeR744Geraet.Variantenfaktor"/> gewählten Variante.</summary>
    public R744Variantenwirkung Wirkung { get; init; } = R744Variantenwirkung.Keine;

    /// <summary>
    /// Mitteldruck der zweistufigen Anlage in bar; null bei der einstufigen.
    /// </summary>
    public double? MitteldruckBar { get; init; }

    /// <summary>
    /// Flashgasanteil der zweistufigen Anlage; null andernfalls.
    /// </summary>
    public double? Flashgasanteil { get; init; }

    /// <summary>
    /// Druckhub des Ejektors in bar; nur beim Ejektor.
    /// </summary>
    public double? EjektorhubBar { get; init; }
}
