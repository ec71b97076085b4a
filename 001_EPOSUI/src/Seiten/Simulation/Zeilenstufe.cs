namespace EPOS.UI.Seiten.Simulation;

/// <summary>Die Stufe einer Zeile in den Ergebnistabellen der Simulation.</summary>
public enum Zeilenstufe
{
    /// <summary>Eine gewöhnliche Wertzeile.</summary>
    Normal,

    /// <summary>Eine Zeile der Herleitung, unter ihrem Ergebnis eingerückt.</summary>
    Herleitung,

    /// <summary>Ein Zwischenergebnis.</summary>
    Ergebnis
}
