namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Firma in <c>Firma</c> nachtragen: aus dem Bezeichnerteil vor dem
    /// ersten Doppelpunkt. Einen eingetragenen Wert NIE überschreiben; der
    /// Bezeichner bleibt UNVERÄNDERT.
    /// </summary>
    public static class StromspeicherFirmaNachtrag
    {
        /// <summary>
        /// Example: Bezeichner "ABC : X1" gives instr 5, a substr of 4 characters "ABC ", trimmed
        /// to "ABC". A part made only of blanks trims to '' and still meets the condition, so
        /// Zaehlung keeps counting it afterwards.
        /// </summary>
        public const string TABELLE = "Tab_Stromspeicher_STAMM";
        public const string SPALTE = "Firma";

        /// <summary>Die Bedingung: <c>INSTR</c> ist SQLites Stellensucher — kein <c>:</c> bedeutet <c>0</c>, das erste <c>:</c> steht auf Stelle <c>1</c>; mindestens auf Stelle <c>2</c> heisst, davor steht mindestens ein Zeichen.</summary>
        private const string BEDINGUNG =
            "(Firma IS NULL OR Firma = '') AND instr(Bezeichner, ':') > 1";

        /// <summary>Wie viele Zeilen der Nachtrag erreicht.</summary>
        public static string Zaehlung() => "SELECT COUNT(*) FROM " + TABELLE + " WHERE " + BEDINGUNG;

        /// <summary>Die Firmenteile vor dem ersten Doppelpunkt, ohne Leerzeichen am Rand. Der Bezeichner bleibt unberührt.</summary>
        public static string Nachtrag() =>
            "UPDATE " + TABELLE + " SET " + SPALTE
            + " = trim(substr(Bezeichner, 1, instr(Bezeichner, ':') - 1)) WHERE " + BEDINGUNG;

        /// <summary>Alle Zeilen der Tabelle.</summary>
        public static string Gesamtzahl() => "SELECT COUNT(*) FROM " + TABELLE;
    }
}
