namespace WindowsFormsApplication1
{
    /// <summary>Das Zeitraster der CSV-Ausgabe der Gebäudezeitreihen (Zahlenwert = Index der Auswahl).</summary>
    public enum GebaeudeCsvRaster
    {
        /// <summary>Stundenwerte.</summary>
        Stunde = 0,
        /// <summary>Tageswerte.</summary>
        Tag = 1,
        /// <summary>Monatswerte.</summary>
        Monat = 2,
    }

    /// <summary>Der Zeitraum der CSV-Ausgabe der Gebäudezeitreihen (Zahlenwert = Index der Auswahl).</summary>
    public enum GebaeudeCsvZeitraum
    {
        /// <summary>Das ganze Jahr.</summary>
        Jahr = 0,
        /// <summary>Ein Monat.</summary>
        Monat = 1,
        /// <summary>Von einem Tag bis zu einem Tag.</summary>
        VonBis = 2,
    }
}
