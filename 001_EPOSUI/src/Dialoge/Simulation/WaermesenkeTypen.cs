namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Eine Zeile der Wärmesenken eines Erzeugers: das Ziel (Heizkreis, Pufferspeicher oder
/// Sorptionsanlage) mit dem gewählten Speicher bzw. der Zielanlage, der Bedarfsart des
/// Heizkreises, den Ladeprioritäten (0 = Vorgabe), der Ladegrenze [%] und der Anschlusshöhe
/// (Anteil 0 bis 1). Die erste Zeile hat Rang 1.
/// </summary>
public sealed record SenkenzeileDaten
{
    /// <summary>Kennung des Ziels.</summary>
    public string Ziel { get; init; } = "";

    /// <summary>Id des Pufferspeichers; 0 ohne.</summary>
    public int IdPuffer { get; init; }

    /// <summary>Id der Sorptionsanlage; 0 ohne.</summary>
    public int IdZielanlage { get; init; }

    /// <summary>Bedarfsart des Heizkreises.</summary>
    public string Bedarfsart { get; init; } = "";

    /// <summary>Ladepriorität; 0 = nach Vorgabe.</summary>
    public int Ladeprio { get; init; }

    /// <summary>Ladepriorität bei PV-Überschuss; 0 = nach Vorgabe.</summary>
    public int LadeprioPv { get; init; }

    /// <summary>Ladegrenze [%]; <c>null</c> ohne Grenze.</summary>
    public double? Ladegrenze { get; init; }

    /// <summary>Anschlusshöhe als Anteil der Speicherhöhe; <c>null</c> ohne Angabe.</summary>
    public double? Anschlusshoehe { get; init; }

    /// <summary>Bestätigte Abweichung vom Leitspeicher; <c>null</c> ohne.</summary>
    public int? LeitspeicherAbweichung { get; init; }
}

/// <summary>
/// Ein Pufferspeicher des Projekts als Ziel einer Wärmesenke; <see cref="Maske"/> und
/// <see cref="SetAnzeige"/> bezeichnen die Gruppe (Maske), aus der er stammt.
/// </summary>
public sealed record SenkenPuffer(int Id, string Anzeige, int Maske, string SetAnzeige);

/// <summary>Eine Sorptionsanlage als Ziel; <see cref="Mitnahme"/> markiert eine Mitnahme.</summary>
public sealed record SenkenZielanlage(int Id, string Name, bool Mitnahme);

/// <summary>
/// Die Rückfrage, ob der Rang 1 vom Leitspeicher abweichen soll: der Fragetext und die
/// Kombination, die bei Ja als Abweichung übernommen wird.
/// </summary>
public sealed record SenkenLeitZielFrage(string Text, int? Kombination);
