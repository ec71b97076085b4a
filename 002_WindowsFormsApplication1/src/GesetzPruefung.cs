namespace WindowsFormsApplication1
{
    /// <summary>Der Ausgang der Prüfung eines Gesetzesparameters (<see cref="GesetzPruefBefund"/>).</summary>
    public enum GesetzPruefung
    {
        /// <summary>Die Prüfung ist bestanden.</summary>
        Ok,
        /// <summary>Die Prüfung ist nicht bestanden; die Meldung nennt den Grund.</summary>
        Fehler,
    }

    /// <summary>Woher der Einheitenvorschlag eines Gesetzesparameters stammt (<see cref="GesetzEinheitVorschlag"/>).</summary>
    public enum GesetzEinheitHerkunft
    {
        /// <summary>Kein Vorschlag.</summary>
        Keine,
        /// <summary>Aus dem Schlüssel im Kerndatensatz.</summary>
        Schluessel,
        /// <summary>Aus der Klasse des Parameters.</summary>
        Klasse,
        /// <summary>Die Klasse verlangt beim Wechsel eine Einheit.</summary>
        Pflichtwechsel,
    }
}
