namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

/// <summary>Wohin die BHKW-Maske nach dem Schließen springt.</summary>
public enum BhkwSprung
{
    /// <summary>Kein Sprung; zurück zur aufrufenden Maske.</summary>
    Keiner,
    /// <summary>Weiter in die Tarifstruktur des BHKW.</summary>
    BhkwTarif
}

/// <summary>Was die BHKW-Maske beim Schließen meldet: ob gespeichert wurde und der gewünschte Sprung.</summary>
public sealed record BhkwWirtschaftlichkeitErgebnis(bool Gespeichert, BhkwSprung Sprung);
