namespace WindowsFormsApplication1
{
    /// <summary>Protokollstand: Anzahl der Hinweise, Warnungen und Fehler.</summary>
    internal readonly record struct Protokollstand(int Hinweise, int Warnungen, int Fehler);
}
