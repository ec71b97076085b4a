namespace WindowsFormsApplication1
{
    /// <summary>Das Ergebnis der Übernahme einer Kostenvorlage: wie viele Positionen angelegt wurden und ob eine scheiterte.</summary>
    public sealed class UebernahmeErgebnis
    {
        public int Angelegt;
        public bool Fehler;
    }
}
