namespace EPOS.UI.Bausteine;

/// <summary>
/// Eine Zeile des Stammblatts im Lesemodus: der Name des Felds, sein Wert und die Einheit; oder
/// eine Abschnittsüberschrift (<see cref="Abschnitt"/>).
/// </summary>
public sealed record Stammblattwert(string Name, string Wert, string Einheit = "")
{
    /// <summary>Die leere Liste: eine Gruppe ohne Werte.</summary>
    public static IReadOnlyList<Stammblattwert> Keine { get; } = Array.Empty<Stammblattwert>();

    /// <summary>Steht die Zeile als Überschrift zwischen den Werten?</summary>
    public bool IstAbschnitt { get; private init; }

    /// <summary>Der Wert mit seiner Einheit, durch ein Leerzeichen getrennt.</summary>
    public string Anzeige => string.IsNullOrEmpty(Einheit) ? Wert ?? "" : (Wert ?? "") + " " + Einheit;

    /// <summary>Eine Abschnittsüberschrift.</summary>
    public static Stammblattwert Abschnitt(string titel) => new(titel ?? "", "") { IstAbschnitt = true };

    /// <summary>Der Name ohne einen Doppelpunkt am Ende (samt Leerraum davor und danach).</summary>
    public static string OhneDoppelpunkt(string name)
    {
        if (string.IsNullOrEmpty(name)) return "";
        var ohne = name.TrimEnd();
        return ohne.EndsWith(':') ? ohne[..^1].TrimEnd() : ohne;
    }
}
