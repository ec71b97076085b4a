namespace WindowsFormsApplication1
{
    /// <summary>Warum die Bauteilflächen eines Gebäudes nicht nachgetragen werden können.</summary>
    internal enum Flaechennachtraggrund
    {
        /// <summary>Nichts hindert: der Nachtrag ist möglich.</summary>
        Keiner,
        /// <summary>Zum Gebäude gibt es keine eingelesene Quelldatei.</summary>
        KeineQuelle,
        /// <summary>Die Quelldatei hat sich seit dem Einlesen geändert.</summary>
        PruefsummeAbweichend,
        /// <summary>Die Quelldatei lässt sich nicht lesen.</summary>
        NichtLesbar,
        /// <summary>Der Datenbank fehlen die Spalten für die Flächen.</summary>
        OhneSchema,
        /// <summary>Die Flächen stehen bereits in der Datenbank.</summary>
        SchonGespeichert,
    }
}
