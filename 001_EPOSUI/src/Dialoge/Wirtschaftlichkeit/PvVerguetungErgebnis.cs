namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

/// <summary>Wohin der Aufrufer nach dem Schließen der Photovoltaik-Vergütung springt.</summary>
public enum PvSprung
{
    /// <summary>Kein Sprung: zurück zum Aufrufer.</summary>
    Keiner,
    /// <summary>Weiter zur Tarifstruktur.</summary>
    Tarif,
}

/// <summary>
/// Das Ergebnis des Photovoltaik-Vergütungsdialogs: ob gespeichert wurde und wohin es weitergeht.
/// </summary>
public sealed record PvVerguetungErgebnis(bool Gespeichert, PvSprung Sprung);
