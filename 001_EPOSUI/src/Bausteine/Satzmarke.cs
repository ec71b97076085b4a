namespace EPOS.UI.Bausteine;

/// <summary>Woher ein Satz der Zweispaltenauswahl kommt: aus dem Projekt oder aus dem Katalog.</summary>
public enum Satzmarke
{
    /// <summary>Kein Satz oder ohne Herkunft.</summary>
    Keiner,

    /// <summary>Ein Satz des Projekts.</summary>
    Projektsatz,

    /// <summary>Ein Satz des Katalogs.</summary>
    Katalogsatz,

    /// <summary>Andere Schreibweise von <see cref="Keiner"/>.</summary>
    Nichts = Keiner,
}
