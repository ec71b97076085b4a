namespace WindowsFormsApplication1;

/// <summary>
/// Das Ergebnis eines Laufs des Gebäudemodells: die Stundenreihen der Raumtemperatur und des
/// Heizsollwerts, der Kühlsollwert, die Obergrenze der Raumtemperatur und die Nutzungsstunden.
/// </summary>
internal sealed partial class GebaeudeModellErgebnis
{
    /// <summary>Raumtemperatur je Stunde in °C.</summary>
    internal double[]? Raumtemperatur { get; init; }

    /// <summary>Heizsollwert je Stunde in °C.</summary>
    internal double[]? Heizsollwert { get; init; }

    /// <summary>Kühlsollwert in °C; <c>null</c> ohne Kühlung.</summary>
    internal double? KuehlSollwert { get; init; }

    /// <summary>Höchste zulässige Raumtemperatur in °C; NaN, wenn keine gilt.</summary>
    internal double ThetaMax { get; init; } = double.NaN;

    /// <summary>Je Stunde, ob sie eine Nutzungsstunde ist; <c>null</c>: jede Stunde.</summary>
    internal bool[]? Nutzung { get; init; }

    /// <summary>
    /// Ob die Stunde eine Nutzungsstunde ist. Ohne Nutzungsreihe zählt jede Stunde, eine Stunde
    /// außerhalb der Reihe keine.
    /// </summary>
    internal bool NutzungBei(int stunde) =>
        Nutzung is null || (stunde >= 0 && stunde < Nutzung.Length && Nutzung[stunde]);
}
