namespace WindowsFormsApplication1
{
    /// <summary>Ergebnis eines Schreibvorgangs der R744-Daten: gelungen oder die Meldung.</summary>
    public sealed record R744Ergebnis(bool Ok, string Meldung);
}
