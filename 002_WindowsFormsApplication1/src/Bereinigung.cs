namespace WindowsFormsApplication1;

/// <summary>
/// Ein zu bereinigender Katalogsatz mit Ziel, Vorschlag und Herleitung.
/// </summary>
public sealed record Bereinigungssatz(
    Katalogsatzart Art,
    int Id,
    string Name,
    int? ZielId,
    string? ZielName,
    string? Vorschlag,
    Klassenherleitung? Herleitung = null);

/// <summary>Ausgrenzung je Gruppe, mit Herleitung der Fallklasse je Posten.</summary>
public sealed record Bereinigungsposten(
    Bereinigungsgruppe Gruppe,
    int Zahl,
    int Grundmenge,
    int Gruppen,
    bool Zaehlbar,
    IReadOnlyList<Bereinigungssatz> Saetze);

/// <summary>Auflistung aller gewählten Gruppen.</summary>
public sealed record Bereinigungsvorschau(IReadOnlyList<Bereinigungsposten> Posten)
{
    /// <summary>Der Posten der angegebenen Gruppe.</summary>
    public Bereinigungsposten this[Bereinigungsgruppe g] =>
        Posten.Single(p => p.Gruppe == g);

    /// <summary>Keine der gewählten Gruppen enthält etwas.</summary>
    public bool Leer => Posten.All(p => p.Zahl == 0);
}

/// <summary>
/// Ergebnis der Ausgrenzung: je Gruppe die Zahl, außerdem die nach der
/// Referenzbereinigung übrig gebliebenen Altnamen (REF-02).
/// </summary>
public sealed record Bereinigungsergebnis(
    bool Ok,
    string Meldung,
    IReadOnlyDictionary<Bereinigungsgruppe, int> Zahlen,
    int Altnamen,
    Bereinigungsvorschau Plan);
