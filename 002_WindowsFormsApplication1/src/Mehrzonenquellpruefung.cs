namespace WindowsFormsApplication1;

/// <summary>Wie die zuletzt übernommene Datei eines Gebäudes zur erneut gewählten steht.</summary>
internal enum MehrzonenquellZustand
{
    /// <summary>Das Gebäude hat keine übernommene Quelle.</summary>
    KeineQuelle,
    /// <summary>Die gewählte Datei hat ein anderes Format als die Quelle.</summary>
    FormatAbweichend,
    /// <summary>Die gewählte Datei lässt sich nicht lesen.</summary>
    DateiFehlt,
    /// <summary>Die Prüfsumme der Datei weicht von der gespeicherten ab.</summary>
    PruefsummeAbweichend,
    /// <summary>Dieselbe Datei wie die Quelle.</summary>
    Passend,
}

/// <summary>
/// Ergebnis der Prüfung einer erneut gewählten Datei (<see cref="MehrzonenuebernahmeCtrl.QuellePruefen"/>):
/// Zustand, Meldung (leer, wenn passend) und die Prüfsumme der gelesenen Datei, sofern gelesen.
/// </summary>
internal sealed record Mehrzonenquellpruefung(MehrzonenquellZustand Zustand, string Meldung, string? Pruefsumme = null);
