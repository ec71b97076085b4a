namespace WindowsFormsApplication1;

/// <summary>
/// Das Ergebnis eines Stundenschritts des Gebäudemodells (<see cref="GebaeudeStepper"/>): die
/// Temperaturen am Ende der Stunde und die Wärmeströme der Stunde in W. Die Ströme schließen die
/// Bilanz des Luftknotens: <c>LastenGewinnW + HeizleistungW - KuehlleistungW =
/// TransmissionVerlustW + LueftungVerlustW + SpeicherW</c>.
/// </summary>
internal readonly record struct Stundenergebnis
{
    /// <summary>Ob die Stunde gerechnet ist und in die Bilanz eingeht.</summary>
    internal bool MitBilanz { get; init; }

    /// <summary>Raumlufttemperatur am Ende der Stunde in °C.</summary>
    internal double RaumtemperaturC { get; init; }

    /// <summary>Temperatur des Speicherknotens (Außenwandgruppe) am Ende der Stunde in °C.</summary>
    internal double ThetaMAwMittel { get; init; }

    /// <summary>Operative Temperatur: Mittel aus Luft- und Speichertemperatur in °C.</summary>
    internal double OperativC => 0.5 * (RaumtemperaturC + ThetaMAwMittel);

    /// <summary>Innere und solare Gewinne der Stunde in W.</summary>
    internal double LastenGewinnW { get; init; }

    /// <summary>Zugeführte Heizleistung in W (nie negativ).</summary>
    internal double HeizleistungW { get; init; }

    /// <summary>Abgeführte Kühlleistung in W (nie negativ).</summary>
    internal double KuehlleistungW { get; init; }

    /// <summary>Heizleistung, die den Sollwert ohne Grenze erreicht hätte, in W.</summary>
    internal double HeizanforderungW { get; init; }

    /// <summary>Kühlleistung, die den Sollwert ohne Grenze erreicht hätte, in W.</summary>
    internal double KuehlanforderungW { get; init; }

    /// <summary>Wärmestrom von der Raumluft in die Außenwandgruppe in W.</summary>
    internal double TransmissionVerlustW { get; init; }

    /// <summary>Wärmestrom der Lüftung an die Außenluft in W.</summary>
    internal double LueftungVerlustW { get; init; }

    /// <summary>In der Raumluft gespeicherte Wärme der Stunde in W.</summary>
    internal double SpeicherW { get; init; }

    /// <summary>Der Zusatzleitwert der Lüftung über den Grundleitwert hinaus in W/K.</summary>
    internal double RandZusatzleitwertWK { get; init; }

    /// <summary>Ob die Heiz- oder Kühlleistung an ihrer Grenze lag.</summary>
    internal bool Begrenzt { get; init; }
}
