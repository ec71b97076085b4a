namespace WindowsFormsApplication1.Zeichnung;

/// <summary>Die Farbe je <see cref="Farbrolle"/>: die eingebaute Vorgabe und die aktuell geltende.</summary>
public sealed class Farbpalette
{
    private readonly Dictionary<Farbrolle, Farbe> _farben;

    private Farbpalette(Dictionary<Farbrolle, Farbe> farben)
    {
        _farben = farben;
    }

    /// <summary>Die eingebauten Farben (Hausfarben) aller Rollen.</summary>
    public static Farbpalette Vorgabe { get; } = new(Eingebaut());

    /// <summary>Die geltende Palette; ohne eigene Farben die Vorgabe.</summary>
    public static Farbpalette Aktuell { get; set; } = Vorgabe;

    /// <summary>
    /// Die Palette aus den gespeicherten Diagrammfarben der Einstellungen („NAME=#RRGGBB;…“,
    /// <see cref="Diagrammfarben.Werte"/>): je genannte Rolle ihre Farbe mit der Deckung der Vorgabe,
    /// sonst die Vorgabe; ohne eine gültige eigene Farbe die Vorgabe selbst.
    /// </summary>
    public static Farbpalette AusText(string? text)
    {
        var farben = Eingebaut();
        bool eigen = false;
        foreach (var eintrag in Diagrammfarben.Werte(text))
        {
            Farbrolle? rolle = Diagrammfarben.Rolle(eintrag.Key);
            if (rolle == null || !Diagrammfarben.Lies(eintrag.Value, rolle.Vorgabe.A, out var farbe)) continue;
            farben[rolle] = farbe;
            eigen = true;
        }
        return eigen ? new Farbpalette(farben) : Vorgabe;
    }

    /// <summary>Die Farbe der Rolle; eine unbekannte Rolle (oder keine) malt in der Farbe von UNBENANNT.</summary>
    public Farbe this[Farbrolle? rolle] =>
        rolle != null && _farben.TryGetValue(rolle, out var farbe) ? farbe : _farben[Farbrolle.UNBENANNT];

    /// <summary>Ob die Palette für die Rolle eine Farbe führt.</summary>
    public bool Kennt(Farbrolle? rolle) => rolle != null && _farben.ContainsKey(rolle);

    /// <summary>Ein fester, deckender Ton aus einer Farbe, ohne Rolle.</summary>
    public static Farbton Ton(Farbe farbe) => new(null, farbe, 255);

    private static Dictionary<Farbrolle, Farbe> Eingebaut()
    {
        var farben = new Dictionary<Farbrolle, Farbe> { [Farbrolle.UNBENANNT] = Farbrolle.UNBENANNT.Vorgabe };
        foreach (Rollengruppe gruppe in Farbrolle.GRUPPEN)
            foreach (Farbrolle rolle in gruppe.Rollen)
                farben[rolle] = rolle.Vorgabe;
        return farben;
    }
}
