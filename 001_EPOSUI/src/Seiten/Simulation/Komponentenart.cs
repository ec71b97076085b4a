namespace EPOS.UI.Seiten.Simulation;

/// <summary>Die Komponente, deren Konfiguration der Komponentendialog der Simulation zeigt.</summary>
public enum Komponentenart
{
    /// <summary>Keine.</summary>
    Keine,

    /// <summary>Eine Wärmepumpe.</summary>
    Waermepumpe,

    /// <summary>Ein Heizkessel.</summary>
    Heizkessel,

    /// <summary>Ein BHKW.</summary>
    Bhkw
}
