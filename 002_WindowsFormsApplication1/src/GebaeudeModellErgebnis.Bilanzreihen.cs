namespace WindowsFormsApplication1;

internal sealed partial class GebaeudeModellErgebnis
{
    /// <summary>Die Ergebnisse der Zonen in der Reihenfolge des Laufs; leer beim Einzonenlauf.</summary>
    internal IReadOnlyList<GebaeudeZonenergebnis> Zonen { get; init; } = Array.Empty<GebaeudeZonenergebnis>();

    /// <summary>Die Wärmebilanz des Laufs (beim Mehrzonenlauf die Summe der Zonen).</summary>
    internal GebaeudeBilanz? Bilanz { get; init; }

    /// <summary>Operative Temperatur je Stunde in °C.</summary>
    internal double[]? OperativeTemperatur { get; init; }

    /// <summary>Der Heizkreis des Gebäudes; <c>null</c> ohne gekoppelten Heizkreis.</summary>
    internal Kreisergebnis? Heizkreis { get; init; }

    /// <summary>Der Kühlkreis des Gebäudes; <c>null</c> ohne gekoppelten Kühlkreis.</summary>
    internal Kreisergebnis? Kuehlkreis { get; init; }

    /// <summary>Heizleistung je Stunde in W.</summary>
    internal double[]? HeizlastW { get; init; }

    /// <summary>Kühlbedarf je Stunde in kWh; <c>null</c> ohne Kühlung.</summary>
    internal double[]? KuehlbedarfKwh { get; init; }

    /// <summary>Die Zusatzreihen des Laufs (Strahlung, Anforderung, Verfügbarkeit).</summary>
    internal GebaeudeZusatzreihen? Zusatzreihen { get; init; }

    /// <summary>Kühlsollwert je Stunde in °C; <c>null</c> ohne Kühlung.</summary>
    internal double[]? Kuehlsollwertreihe { get; init; }

    /// <summary>Je Stunde, ob die Aufheizrampe vor der Nutzung lief.</summary>
    internal bool[]? Rampenmaske { get; init; }

    /// <summary>Je Stunde, ob die Heizleistung an ihrer Grenze lag.</summary>
    internal bool[]? FahrplanBegrenzt { get; init; }

    /// <summary>Je Stunde, ob die Kühlleistung an ihrer Grenze lag.</summary>
    internal bool[]? KuehlFahrplanBegrenzt { get; init; }

    /// <summary>Stunden, in denen die Sommerlüftung zusätzlich lief.</summary>
    internal int StundenMitSommerlueftung { get; init; }

    /// <summary>Stunden mit Nachtauskühlung; <c>null</c> ohne Nachtauskühlung.</summary>
    internal int? StundenMitNachtauskuehlung { get; init; }
}
