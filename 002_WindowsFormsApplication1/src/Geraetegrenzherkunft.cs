namespace WindowsFormsApplication1
{
    /// <summary>
    /// Woher ein Grenzwert eines Geräts stammt (<see cref="Geraetegrenzwerte"/>). Kein
    /// Aufrufer unterscheidet bisher eine Herkunft.
    /// </summary>
    internal enum Geraetegrenzherkunft
    {
        /// <summary>Der Wert fehlt (NaN).</summary>
        Fehlt,
        /// <summary>Aus den Spalten des Geräts.</summary>
        Geraet,
        /// <summary>Aus anderen Grenzwerten abgeleitet (Rücklauf aus Höchstvorlauf und kleinster Spreizung).</summary>
        Abgeleitet,
    }
}
