namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Satz eines Gebäudetyps, wie ihn der <see cref="GebaeudetypDialog"/> liest: Zeilennummer, Name,
/// Beschreibung und die Stundenverteilung, je Kurve eine Zeile mit 24 Stundenwerten.
/// </summary>
public sealed class GebaeudetypDaten
{
    /// <summary>Die Zeilennummer des Satzes; unter ihr werden Verteilung und Beschreibung geschrieben.</summary>
    public int Id { get; set; }

    /// <summary>Der Name des Typs, zugleich der Schlüssel, unter dem der Satz gelesen wird.</summary>
    public string Name { get; set; } = "";

    public string Beschreibung { get; set; } = "";

    /// <summary>Die Stundenverteilung: je Kurve eine Zeile, je Tagesstunde eine Spalte (24).</summary>
    public double[,] Verteilung { get; set; } = new double[0, 24];

    /// <summary>Die Namen der Kurven in der Reihenfolge der Zeilen der Verteilung.</summary>
    public IReadOnlyList<string> Kurvennamen { get; set; } = Array.Empty<string>();

    /// <summary>Ob der Satz geändert werden darf; ein ausgelieferter Satz ist es nicht.</summary>
    public bool Aenderbar { get; set; } = true;

    /// <summary>Die Zahl der Kurven: die Zeilen der Verteilung.</summary>
    public int Kurven => Verteilung.GetLength(0);

    /// <summary>
    /// Die 24 Stundenwerte der Kurve <paramref name="n"/>; <c>null</c>, wenn der Typ diese Kurve nicht hat.
    /// </summary>
    public double[]? Kurve(int n)
    {
        if (n < 0 || n >= Kurven)
            return null;
        double[] werte = new double[24];
        for (int stunde = 0; stunde < 24 && stunde < Verteilung.GetLength(1); stunde++)
            werte[stunde] = Verteilung[n, stunde];
        return werte;
    }
}
