namespace WindowsFormsApplication1;

/// <summary>
/// Der Eingang, aus dem <see cref="Zonengeometrie.AusRaumgrenzen"/> die Raumumrisse bildet: die
/// Zonen, die Geschosse und die Räume mit ihren Grundrissen oder Raumgrenzen.
/// </summary>
internal sealed class Umrisseingang
{
    internal List<Umrisszone> Zonen { get; } = new();

    internal List<Umrissgeschoss> Geschosse { get; } = new();

    internal List<Umrissraum> Raeume { get; } = new();
}

/// <summary>Eine Zone des Eingangs; die Räume verweisen auf ihre Stelle in <see cref="Umrisseingang.Zonen"/>.</summary>
internal sealed record Umrisszone(string Schluessel, string Name, bool IstBeheizt, double? FlaecheM2, double? VolumenM3, double? HoeheM);

/// <summary>Ein Geschoss des Eingangs mit seiner Höhenlage [m].</summary>
internal sealed record Umrissgeschoss(string Kennung, string Name, double? LageM);

/// <summary>Ein Raum des Eingangs.</summary>
internal sealed class Umrissraum
{
    internal string Kennung { get; init; } = "";

    internal string Name { get; init; } = "";

    /// <summary>Die Kennung des Geschosses; leer ohne Geschoss.</summary>
    internal string GeschossKennung { get; init; } = "";

    /// <summary>Die Stelle der Zone in <see cref="Umrisseingang.Zonen"/>; -1 ohne Zone.</summary>
    internal int Zone { get; init; } = -1;

    internal bool Beheizt { get; init; }

    internal double? FlaecheM2 { get; init; }

    internal double? VolumenM3 { get; init; }

    /// <summary>Lichte Höhe [m]; 0, wo sie nicht bekannt ist.</summary>
    internal double HoeheM { get; init; }

    /// <summary>Die Grundrisse des Raumes; sie gehen den Raumgrenzen vor.</summary>
    internal IReadOnlyList<Raumgrundriss> Grundrisse { get; init; } = Array.Empty<Raumgrundriss>();

    /// <summary>Die Raumgrenzen des Raumes aus der Datei.</summary>
    internal IReadOnlyList<AbbildGrenze> Grenzen { get; init; } = Array.Empty<AbbildGrenze>();

    internal Dateikoerper? Koerper { get; init; }
}
