namespace WindowsFormsApplication1
{
    /// <summary>
    /// Was die Prüfung eines Importkandidaten gegen den Katalogbestand ergab.
    /// </summary>
    public enum ImportBefund
    {
        /// <summary>Kein Bestandssatz gleichen Namens: der Kandidat kommt neu hinzu.</summary>
        Neu,
        /// <summary>Der Bestandssatz wurde über die alte Bezeichnung des Kandidaten gefunden (Umbenennung).</summary>
        BezeichnungAlt,
    }
}
