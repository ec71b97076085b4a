namespace WindowsFormsApplication1
{
    /// <summary>Eine Zeile der Bedarfstagvorlage: Zeitfenster, Zapfregel, Anzahl und Verbraucher.</summary>
    internal sealed record BedarfstagVorlagenzeile(
        int Reihenfolge, double BeginnH, double EndeH,
        int IdZapfregel, string Regel, double Anzahl, string Verbraucher);
}
