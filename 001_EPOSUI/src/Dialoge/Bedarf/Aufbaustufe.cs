namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Aufbaustufe eines Bauteils: wie vollständig sein Aufbau beschrieben ist. Die ersten fünf
/// Werte (A bis OhneBauteil) sind die Stufen der Legende und werden als Gruppennummer 0 bis 4 an
/// die Szene der Gebäudeansicht gegeben; die Reihenfolge ist deshalb fest.
/// </summary>
public enum Aufbaustufe : byte
{
    /// <summary>Aufbau mit Schichten und Kennwerten vollständig.</summary>
    A = 0,
    /// <summary>Aufbau zugeordnet, aber nur mit Vorgabewerten.</summary>
    B = 1,
    /// <summary>Nur ein U-Wert ohne Aufbau.</summary>
    C = 2,
    /// <summary>Transparentes Bauteil (Fenster, Tür mit Verglasung).</summary>
    Transparent = 3,
    /// <summary>Fläche ohne zugeordnetes Bauteil.</summary>
    OhneBauteil = 4,
    /// <summary>Pauschal angesetzter Aufbau.</summary>
    Pauschal = 5,
    /// <summary>Nur teilweise beschriebener Aufbau.</summary>
    Teilweise = 6,
    /// <summary>Wie B, der Aufbau stammt aus der Vorbelegung nach Baualter.</summary>
    B4 = 7,
}

/// <summary>
/// Farben und Schlüssel der Aufbaustufen für Legende, Tabellen und Szene der Gebäudeansicht.
/// </summary>
public static class GebaeudeAnsichtAufbaustufen
{
    /// <summary>Die Farbe je Stufe, in der Reihenfolge der Werte von <see cref="Aufbaustufe"/>.</summary>
    public static readonly IReadOnlyList<string> FARBEN =
    [
        "#2ca02c", // A
        "#e5c100", // B
        "#ff7f0e", // C
        "#6baed6", // Transparent
        "#b00020", // OhneBauteil
        "#9467bd", // Pauschal
        "#e5c100", // Teilweise
        "#d4a017", // B4
    ];

    /// <summary>Die Farbe einer Stufe; eine unbekannte Stufe wird wie eine ohne Bauteil gefärbt.</summary>
    public static string Farbe(Aufbaustufe stufe) =>
        (int)stufe < FARBEN.Count ? FARBEN[(int)stufe] : FARBEN[(int)Aufbaustufe.OhneBauteil];

    /// <summary>Der Schlüssel einer Stufe für Datenattribute.</summary>
    public static string Schluessel(Aufbaustufe stufe) => stufe switch
    {
        Aufbaustufe.A => "a",
        Aufbaustufe.B => "b",
        Aufbaustufe.C => "c",
        Aufbaustufe.Transparent => "transparent",
        Aufbaustufe.Pauschal => "pauschal",
        Aufbaustufe.Teilweise => "teilweise",
        Aufbaustufe.B4 => "b4",
        _ => "ohne",
    };

    /// <summary>
    /// Ob die Stufe noch zu beheben ist: alles außer einem vollständigen (A) und einem
    /// transparenten Bauteil.
    /// </summary>
    public static bool Unvollstaendig(Aufbaustufe stufe) =>
        stufe is not (Aufbaustufe.A or Aufbaustufe.Transparent);
}
