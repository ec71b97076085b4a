namespace WindowsFormsApplication1
{
    /// <summary>Der Grund einer <see cref="GebaeudeModellException"/>.</summary>
    internal enum GebaeudeModellFehler
    {
        /// <summary>Eine Schicht eines Aufbaus ist für die Rechnung nicht brauchbar.</summary>
        SchichtUngueltig,
        /// <summary>Die Außentemperatur fehlt oder deckt das Jahr nicht.</summary>
        KlimaFehlt,
    }
}
