namespace WindowsFormsApplication1
{
    /// <summary>Die Gruppen der Zeitreihen eines Gebäudeergebnisses, in der Reihenfolge der Ansicht.</summary>
    public enum GebaeudeReihengruppe
    {
        /// <summary>Raum-, Außen- und Solltemperaturen.</summary>
        Temperaturen,
        /// <summary>Heiz- und Kühlleistungen.</summary>
        HeizungKuehlung,
        /// <summary>Lasten der Bilanz (Transmission, Lüftung, Solar, intern, ...).</summary>
        Lasten,
        /// <summary>Zustände im Jahreslauf (Heizzeit, Sommerlüftung, Komfortausfall).</summary>
        Zustand,
        /// <summary>Kurzname der Temperaturgruppe (Zeitreihenkarte), derselbe Wert wie <see cref="Temperaturen"/>.</summary>
        Temperatur = Temperaturen,
        /// <summary>Kurzname der Heiz-/Kühlgruppe (Zeitreihenkarte), derselbe Wert wie <see cref="HeizungKuehlung"/>.</summary>
        Heizkuehl = HeizungKuehlung,
    }

    /// <summary>Wie eine Zeitreihe angezeigt und ausgegeben wird.</summary>
    public enum GebaeudeReihenart
    {
        /// <summary>Temperatur in °C.</summary>
        Temperatur,
        /// <summary>Leistung in kW.</summary>
        Leistung,
        /// <summary>Ein-/Aus-Zustand.</summary>
        Zustand,
    }

    /// <summary>Die Zustände im Jahreslauf eines Gebäudes.</summary>
    public enum GebaeudeZustandsart
    {
        /// <summary>Die Heizung ist in Betrieb.</summary>
        Heizzeit,
        /// <summary>Die Sommerlüftung ist offen.</summary>
        Sommerlueftung,
        /// <summary>Der Fahrplan begrenzt Heizung oder Kühlung (Komfortausfall).</summary>
        Komfortausfall,
        /// <summary>Kurzname der Heizzeit (Zeitreihenkarte), derselbe Wert wie <see cref="Heizzeit"/>.</summary>
        Heiz = Heizzeit,
        /// <summary>Kurzname der Sommerlüftung (Zeitreihenkarte), derselbe Wert wie <see cref="Sommerlueftung"/>.</summary>
        Sommer = Sommerlueftung,
    }
}
