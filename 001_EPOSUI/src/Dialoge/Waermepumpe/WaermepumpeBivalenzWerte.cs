namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Die Bivalenz-Kennzahlen einer Wärmepumpenanlage, wie sie die Konfiguration zeigt: die
/// Gerätegrenzen des gewählten Kältemittels, der Abschaltpunkt und die Befunde der Prüfung.
/// </summary>
public sealed class WaermepumpeBivalenzWerte
{
    /// <summary>
    /// Die Gerätegrenzen; fehlende Werte sind NaN (Spreizungen, Mindestvolumenstrom, Rücklauf) oder
    /// <c>null</c> (R744-Werte).
    /// </summary>
    public sealed record Grenzwerte(
        double SpreizungAuslegungK, double SpreizungMaxK, double SpreizungMinK,
        GrenzwertHerkunft SpreizungHerkunft,
        double MindestvolumenstromAnteil, GrenzwertHerkunft MindestvolumenstromHerkunft,
        double RuecklaufMaxC, GrenzwertHerkunft RuecklaufHerkunft,
        double? BezugsruecklaufC, double? AbwertungProzentJeK,
        double? RuecklaufGrenzeR744C);

    /// <summary>Die Gerätegrenzen; <c>null</c> ohne Kältemittel mit Vorgaben.</summary>
    public Grenzwerte? Grenzen { get; init; }

    /// <summary>Der Abschaltpunkt [°C] im Bivalenzbetrieb; sonst <c>null</c>.</summary>
    public double? AbschaltpunktC { get; init; }

    /// <summary>Die Anlage läuft bivalent.</summary>
    public bool Bivalent { get; init; }

    /// <summary>Die Befunde der Prüfung in ihrer Abfolge.</summary>
    public IReadOnlyList<Bivalenzbefund> Befunde { get; init; } = Array.Empty<Bivalenzbefund>();
}
