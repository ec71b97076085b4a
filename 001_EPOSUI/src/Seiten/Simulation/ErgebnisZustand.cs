namespace EPOS.UI.Seiten.Simulation;

/// <summary>Der Stand des Simulationsergebnisses eines Projekts.</summary>
public enum ErgebnisZustand
{
    /// <summary>Noch nicht gerechnet.</summary>
    NichtGerechnet,

    /// <summary>Gerechnet und gültig.</summary>
    Gueltig,

    /// <summary>Gerechnet, aber seither hat sich eine Eingabe geändert.</summary>
    Veraltet,

    /// <summary>Der letzte Lauf wurde abgebrochen.</summary>
    Abgebrochen
}
