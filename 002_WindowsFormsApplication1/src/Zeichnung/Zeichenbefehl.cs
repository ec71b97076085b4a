namespace WindowsFormsApplication1.Zeichnung;

/// <summary>Ein Befehl der Zeichenschicht, in Weltkoordinaten; die Marke benennt, wozu er gehört
/// (etwa „legende:Name“ oder „reihe:Name“).</summary>
public abstract record Zeichenbefehl
{
    public string? Marke { get; init; }
}

/// <summary>Ein Rechteck mit Füllung und Rand; fehlt eines, wird es nicht gezeichnet.</summary>
public sealed record Rechteck(float X, float Y, float Breite, float Hoehe, Fuellung? Fuellung, Stift? Rand) : Zeichenbefehl;
