namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Bericht der Prüfung einer Messreihendatei vor dem Einspielen: eine Zusammenfassung, die
/// geprüften Angaben als Paare, die Hinweise und, falls die Prüfung scheiterte, der Abbruchsatz.
/// </summary>
public sealed class TwwMessreihenpruefungDaten
{
    /// <summary>Die Prüfung ist gescheitert; dann gilt <see cref="Abbruch"/>.</summary>
    public bool Abgebrochen { get; init; }

    /// <summary>Der Abbruchsatz; <c>null</c>, solange die Prüfung nicht gescheitert ist.</summary>
    public string? Abbruch { get; init; }

    public string Zusammenfassung { get; init; } = "";

    /// <summary>Die Bezeichnung, unter der die Reihe eingespielt würde.</summary>
    public string Bezeichnung { get; init; } = "";

    /// <summary>Unter <see cref="Bezeichnung"/> steht schon eine Reihe, die das Einspielen ersetzt.</summary>
    public bool ErsetztVorhandene { get; init; }

    /// <summary>Die geprüften Angaben (Größe, Auflösung, Beginn, Tage …) in ihrer Abfolge.</summary>
    public List<(string Bezeichnung, string Wert)> Angaben { get; init; } = new();

    public List<string> Hinweise { get; } = new();
}

/// <summary>
/// Das Ergebnis des Einspielens oder Löschens einer Messreihe: ob es gelang, die Meldung, die
/// betroffene Reihe, Hinweise und der neue Stand der Liste.
/// </summary>
public sealed class TwwMessreihenergebnisDaten
{
    public bool Ok { get; init; }

    public string Meldung { get; init; } = "";

    public string Bezeichnung { get; init; } = "";

    public IReadOnlyList<string> Hinweise { get; init; } = [];

    /// <summary>Der Stand nach dem Schritt; <c>null</c> leert die Liste.</summary>
    public TwwMessreihenstandDaten? Stand { get; init; }
}
