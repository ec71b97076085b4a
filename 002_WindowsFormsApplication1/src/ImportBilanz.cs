namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Bilanz eines Katalogimports: wie viele der markierten Sätze gespeichert, überschrieben,
    /// umbenannt, als Duplikat übersprungen wurden oder fehlschlugen.
    /// </summary>
    public sealed class ImportBilanz
    {
        /// <summary>Zahl der zum Schreiben markierten Sätze.</summary>
        public int Markiert { get; set; }

        /// <summary>Neu angelegte Sätze (auch unter neuem Namen).</summary>
        public int Gespeichert { get; set; }

        /// <summary>Vorhandene Sätze, die der Kandidat überschrieben hat.</summary>
        public int Ueberschrieben { get; set; }

        /// <summary>Bestandssätze, die statt einer Neuanlage die neue Bezeichnung erhielten.</summary>
        public int Umbenannt { get; set; }

        /// <summary>Übersprungene Sätze (gleicher Satz vorhanden oder ausgelassen).</summary>
        public int Duplikat { get; set; }

        /// <summary>Sätze, deren Schreiben fehlschlug.</summary>
        public int Fehler { get; set; }

        /// <summary>Ob der Lauf etwas in den Katalog geschrieben hat.</summary>
        public bool EtwasGeschrieben => Gespeichert + Ueberschrieben + Umbenannt > 0;
    }
}
