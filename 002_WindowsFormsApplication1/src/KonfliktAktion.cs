namespace WindowsFormsApplication1
{
    /// <summary>
    /// Was mit einem Importkandidaten geschieht, dessen Prüfung gegen den Katalogbestand einen Konflikt ergab.
    /// </summary>
    public enum KonfliktAktion
    {
        /// <summary>Unter dem eigenen Namen neu anlegen (kein Konflikt).</summary>
        Anlegen,
        /// <summary>Nicht einlesen.</summary>
        Auslassen,
        /// <summary>Den vorhandenen Satz gleichen Namens mit dem Kandidaten überschreiben.</summary>
        Ueberschreiben,
        /// <summary>Unter einem neuen, noch freien Namen anlegen.</summary>
        AlsNeuAnlegen,
        /// <summary>Einen Bestandssatz mit der alten Bezeichnung umbenennen statt neu anzulegen.</summary>
        Ersetzen,
    }
}
