namespace WindowsFormsApplication1
{
    /// <summary>
    /// Woher ein Grenzwert eines Geräts stammt (<see cref="Geraetegrenzwerte"/>). Kein
    /// Aufrufer unterscheidet bisher eine Herkunft.
    /// </summary>
    internal enum Geraetegrenzherkunft
    {
    }
}
