namespace WindowsFormsApplication1
{
    /// <summary>
    /// Warum eine Schicht eines Bauteils zählt: über ihren Anteil am Wärmedurchlasswiderstand (R),
    /// über ihren Anteil an der Wärmespeicherfähigkeit (C), über beide, oder gar nicht.
    /// </summary>
    internal enum Schichtrelevanzgrund
    {
        /// <summary>Die Schicht ist ohne Belang.</summary>
        Keiner,
        /// <summary>Ihr Anteil am Wärmedurchlasswiderstand zählt.</summary>
        Widerstand,
        /// <summary>Ihr Anteil an der Wärmespeicherfähigkeit zählt.</summary>
        Speicher,
        /// <summary>Beide Anteile zählen.</summary>
        WiderstandUndSpeicher,
    }
}
