namespace WindowsFormsApplication1;

/// <summary>
/// Die RC-Ersatzparameter einer Zone: ein Luftknoten und ein Speicherknoten der
/// Außenwandgruppe. <see cref="R_Rest_AWGruppe_KW"/> verbindet Luft und Speicher,
/// <see cref="R_AW_KW"/> den Speicher mit der Außenluft, <see cref="R_ext_KW"/> die Luft mit der
/// Außenluft (Grundlüftung, Fenster, Wärmebrücken).
/// </summary>
internal sealed class ErsatzparameterRC
{
    /// <summary>Widerstand Raumluft – Speicher der Außenwandgruppe in K/W.</summary>
    internal double R_Rest_AWGruppe_KW { get; init; } = double.PositiveInfinity;

    /// <summary>Widerstand Raumluft – Außenluft in K/W; unendlich ohne Verbindung.</summary>
    internal double R_ext_KW { get; init; } = double.PositiveInfinity;

    /// <summary>Widerstand Speicher – Außenluft in K/W; unendlich ohne Verbindung.</summary>
    internal double R_AW_KW { get; init; } = double.PositiveInfinity;

    /// <summary>Wärmekapazität des Speicherknotens in Wh/K.</summary>
    internal double C_AW_WhK { get; init; }

    /// <summary>Wärmekapazität der Raumluft in Wh/K.</summary>
    internal double C_Luft_WhK { get; init; }

    /// <summary>Fensterfläche der Zone in m².</summary>
    internal double A_Fenster_M2 { get; init; }

    /// <summary>Leitwert eines Widerstands in W/K: 0 bei unendlichem oder fehlendem Widerstand.</summary>
    internal static double Leitwert(double rKW) => rKW > 0 && !double.IsPositiveInfinity(rKW) ? 1.0 / rKW : 0.0;
}
