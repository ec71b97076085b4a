namespace WindowsFormsApplication1
{
    /// <summary>Das Ergebnis beim Schreiben eines Kältemaschinen-Katalogsatzes: gelungen, Meldung, ID des Satzes.</summary>
    public sealed record KaeltemaschineSpeicherErgebnis(bool Ok, string Meldung, int Id);
}
