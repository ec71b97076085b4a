namespace WindowsFormsApplication1
{
    /// <summary>Worauf die Bezugsmenge eines Bedarfstags bezogen ist (Werte 1 bis 8 der Tabellen).</summary>
    public enum ZapfBezugsart
    {
        Personen = 1,
        Wohneinheiten = 2,
        Betten = 3,
        Zimmer = 4,
        Beschaeftigte = 5,
        Sitzplaetze = 6,
        Duschplaetze = 7,
        Flaeche = 8,
    }

    /// <summary>
    /// Die Kalenderart einer Nutzungsart (Spalte <c>Kalenderart</c>), benannt mit den Texten
    /// <c>ZPG_KALENDER_*</c>; die Nummern setzt diese Aufzählung in der Reihe der Texte.
    /// </summary>
    public enum ZapfKalenderart
    {
        Arbeitstage = 1,
        Auslastungsgang = 2,
        Betrieb = 3,
        Schulferien = 4,
        Wohnen = 5,
    }

    /// <summary>Die Art des Wärmeerzeugers der Trinkwassererwärmung (Werte 1 bis 7 der Projekttabelle).</summary>
    public enum ZapfErzeugerart
    {
        Standkessel = 1,
        Waermepumpe = 2,
        WandgeraetAlu = 3,
        Pelletkessel = 4,
        Holzkessel = 5,
        Hackschnitzelkessel = 6,
        Bhkw = 7,
    }

    /// <summary>Die gemessene Größe einer Trinkwasser-Messreihe.</summary>
    public enum ZapfMessgroesse
    {
        Energie,
        Volumen,
    }

    /// <summary>Die Bauart eines Trinkwasserspeichers.</summary>
    public enum ZapfSpeicherart
    {
        /// <summary>Speicher mit innenliegendem Wärmeübertrager.</summary>
        Speicher,
        /// <summary>Speicherladesystem mit außenliegendem Übertrager.</summary>
        Ladespeicher,
    }

    /// <summary>Woher ein Bedarfstag stammt.</summary>
    public enum ZapfBedarfstagquelle
    {
        Eigen,
        Ecodesign,
    }
}
