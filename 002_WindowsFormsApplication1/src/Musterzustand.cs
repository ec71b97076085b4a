namespace WindowsFormsApplication1
{
    /// <summary>Wie es einer Musterdatei des Sicherungsdienstprogramms erging (<see cref="Musterdatei"/>).</summary>
    public enum Musterzustand
    {
        /// <summary>Neu erzeugt.</summary>
        Erzeugt,
        /// <summary>Stand schon gleich da; nichts geschrieben.</summary>
        Unveraendert,
        /// <summary>Eine vorhandene Datei wurde überschrieben.</summary>
        Geschrieben,
        /// <summary>Schreiben schlug fehl.</summary>
        Fehler,
    }
}
