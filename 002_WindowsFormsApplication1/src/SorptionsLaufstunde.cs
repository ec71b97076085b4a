namespace WindowsFormsApplication1;

/// <summary>
/// Eine Stunde Lauf der Anlage, über alle ihre Maschinen.
/// </summary>
public sealed record SorptionsLaufstunde
{
    public double LastKwh { get; init; }

    /// <summary>
    /// Delivered cold over all machines, at most LastKwh where the check holds.
    /// </summary>
    public double KaelteKwh { get; init; }

    /// <summary>
    /// Cold the machines could have delivered in this hour.
    /// </summary>
    public double KaelteMoeglichKwh { get; init; }

    /// <summary>Der Antrieb, den diese Stunde kostet.</summary>
    public double AntriebKwh { get; init; }

    /// <summary>Der Antrieb, den die Stunde hätte kosten sollen.</summary>
    public double AntriebPlanKwh { get; init; }

    public double HilfsstromKwh { get; init; }

    /// <summary>
    /// Never filled by Sorptionsantrieb, so it stays 0.
    /// </summary>
    public double HilfsstromGesamtKwh { get; init; }

    public double RueckkuehlKwh { get; init; }

    /// <summary>
    /// Share of the hour per single machine, not scaled by the machine count.
    /// </summary>
    public double Laufanteil { get; init; }

    public double Lastgrad { get; init; }

    public bool Takt { get; init; }
    /// <summary>
    /// Starts already multiplied by the machine count.
    /// </summary>
    public int Starts { get; init; }

    /// <summary>
    /// Null when no reason was reported.
    /// </summary>
    public SorptionsGrund? Grund { get; init; }

    public bool KuehlwasserAngehoben { get; init; }

    public bool AntriebAbgemischt { get; init; }

    public bool KaltwasserGeklemmt { get; init; }

    public bool AnAnschlussgrenze { get; init; }

    public bool AnAbwaermegrenze { get; init; }

    /// <summary>
    /// NaN until set, so an unfilled record can be recognised.
    /// </summary>
    public double KuehlwasserC { get; init; } = double.NaN;

    // ── Gekoppelt ───────────────────────────────────────────────────────────────────
    // Gefüllt, wo die Anlage der Senke nachsieht. Null sonst.

    /// <summary>Die Wärme, die angeboten wurde.</summary>
    public double AngebotKwh { get; init; }

    /// <summary>Die Wärme, die am Ende verloren ging.</summary>
    public double VerlustKwh { get; init; }

    // ── Direkt-thermisch ────────────────────────────────────────────────────────────
    // Bei einer indirekten Anlage bleibt der Brennstoff Null.

    /// <summary>Der Brennstoff, den die Stunde verbraucht hat.</summary>
    public double BrennstoffKwh { get; init; }
}
