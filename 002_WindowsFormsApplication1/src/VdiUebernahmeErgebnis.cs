namespace WindowsFormsApplication1
{
    /// <summary>Was die Übernahme eines Katalogsatzes aus einer Importdatei bewirkt hat.</summary>
    public enum VdiUebernahmeErgebnis
    {
        /// <summary>Als neuer Satz gespeichert.</summary>
        Gespeichert,
        /// <summary>Einen bestehenden Satz überschrieben.</summary>
        Ueberschrieben,
        /// <summary>Ein Satz dieses Namens besteht schon; nichts geschrieben.</summary>
        Duplikat,
        /// <summary>Das Schreiben schlug fehl.</summary>
        Fehler,
    }
}
