namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Was <see cref="Pufferverwaltung"/> nach einer Rückkehr meldet: ob abgebrochen wurde,
/// ob etwas geschrieben wurde, ob die Liste zu verwerfen ist, welche Meldungen zu
/// zeigen sind und welcher Puffer zuletzt angelegt wurde.
/// </summary>
public sealed record PufferverwaltungErgebnis(
    bool Ok,
    bool Geschrieben,
    bool Neulesen,
    IReadOnlyList<string> Meldungen,
    int? IdNeu)
{
    /// <summary>Abbruch: nichts zu melden.</summary>
    public static PufferverwaltungErgebnis Abgebrochen { get; } = new(false, false, false, [], null);

    /// <summary>Schließen ohne Schritt: nichts zu melden.</summary>
    public static PufferverwaltungErgebnis OhneSchritte { get; } = new(true, false, false, [], null);
}
