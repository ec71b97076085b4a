namespace WindowsFormsApplication1
{
    /// <summary>Was eine Spalte einer Tabellenansicht zeigt.</summary>
    public enum Spaltenart
    {
        Text,
        Zahl,
    }

    /// <summary>Die Rolle einer Tabellenzeile oder -zelle.</summary>
    public enum Tabellenrolle
    {
        Keine,
        /// <summary>Summen- oder Gruppenzeile.</summary>
        Gruppe,
    }

    /// <summary>Die waagrechte Ausrichtung einer Zelle.</summary>
    public enum Tabellenausrichtung
    {
        Links,
        Mitte,
        Rechts,
    }

    /// <summary>Die Hinterlegung (Hintergrund) einer Zelle.</summary>
    public enum Tabellenhinterlegung
    {
        Keine,
        /// <summary>Wie der Tabellenkopf.</summary>
        Kopf,
    }

    /// <summary>Bildet die Zellen einer Tabellenansicht: Kopf-, Text- und Zahlzellen.</summary>
    public static class Zellen
    {
        /// <summary>Eine Kopfzelle: fett und wie der Kopf hinterlegt.</summary>
        public static Tabellenzelle Kopf(string text, Tabellenausrichtung ausrichtung = Tabellenausrichtung.Links) =>
            new() { Text = text ?? "", Ausrichtung = ausrichtung, Fett = true, Hinterlegung = Tabellenhinterlegung.Kopf };

        /// <summary>Eine Textzelle.</summary>
        public static Tabellenzelle Text(string text, Tabellenausrichtung ausrichtung = Tabellenausrichtung.Links,
            Tabellenrolle rolle = Tabellenrolle.Keine, bool fett = false,
            Tabellenhinterlegung hinterlegung = Tabellenhinterlegung.Keine) =>
            new() { Text = text ?? "", Ausrichtung = ausrichtung, Rolle = rolle, Fett = fett, Hinterlegung = hinterlegung };

        /// <summary>Eine rechtsbündige Zahlzelle: der gezeigte Text, der Wert dahinter und sein Format.</summary>
        public static Tabellenzelle Zahl(string text, double? zahl, string format,
            Tabellenrolle rolle = Tabellenrolle.Keine, bool fett = false,
            Tabellenhinterlegung hinterlegung = Tabellenhinterlegung.Keine) =>
            new()
            {
                Text = text ?? "", Zahl = zahl, Format = format, Ausrichtung = Tabellenausrichtung.Rechts,
                Rolle = rolle, Fett = fett, Hinterlegung = hinterlegung,
            };
    }
}
