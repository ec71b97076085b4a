namespace WindowsFormsApplication1;

/// <summary>Eine Zeile der Soll-Tabelle: ein Lufteintritt mit dem Soll seiner Ladung.</summary>
public sealed record R744Vorschauzeile(
    double LufteintrittC, bool Transkritisch, double HochdruckBar,
    double Eer, double KaelteKw, double EerVariante = double.NaN)
{
    /// <summary>
    /// NaN is the default meaning "no variant EER" in this row.
    /// </summary>
    public double EerVariante { get; init; } = EerVariante;
}
