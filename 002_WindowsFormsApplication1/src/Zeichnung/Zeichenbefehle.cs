namespace WindowsFormsApplication1.Zeichnung;

/// <summary>Wo ein Schriftzug an seinem Punkt steht: mit seinem Anfang, seiner Mitte oder seinem Ende.</summary>
public enum Textanker
{
    Anfang,
    Mitte,
    Ende,
}

/// <summary>Eine gerade Strecke von (X1, Y1) nach (X2, Y2).</summary>
public sealed record Strecke(float X1, float Y1, float X2, float Y2, Stift Stift) : Zeichenbefehl;

/// <summary>Ein offener Linienzug durch die Punkte.</summary>
public sealed record Linienzug(Wertliste<Punkt> Punkte, Stift Stift) : Zeichenbefehl;

/// <summary>Ein Kreis um (X, Y); fehlt Füllung oder Rand, wird das Fehlende nicht gezeichnet.</summary>
public sealed record Kreis(float X, float Y, float Radius, Fuellung? Fuellung, Stift? Rand) : Zeichenbefehl;

/// <summary>Ein Text an (X, Y), um <paramref name="Drehung"/> Grad um diesen Punkt gedreht; Y ist die Mitte der Zeile.</summary>
public sealed record Schriftzug(float X, float Y, string Inhalt, Schrift Schrift, Farbton Ton, Textanker Anker = Textanker.Anfang, float Drehung = 0) : Zeichenbefehl;

/// <summary>
/// Ein Balken, der für einen Wert steht: ein Rechteck mit Füllung und dem Wert als Text, den die
/// Anzeige beim Zeigen auf den Balken nennt.
/// </summary>
public sealed record Balken(float X, float Y, float Breite, float Hoehe, Fuellung Fuellung, Stift? Rand, string? Wert) : Zeichenbefehl;

/// <summary>
/// Der Wertebereich einer y-Achse: <paramref name="Von"/> liegt an der Unterkante der Zeichenfläche,
/// <paramref name="Bis"/> an der Oberkante (umgekehrt, wenn <paramref name="Umgekehrt"/>). Die Reihen an
/// dieser Achsenseite werden danach in die Fläche gelegt.
/// </summary>
public sealed record Wertachse(Achsenseite Seite, double Von, double Bis, bool Umgekehrt = false) : Zeichenbefehl;
