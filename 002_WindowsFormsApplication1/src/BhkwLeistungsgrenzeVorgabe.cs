namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Vorgabewert fuer die Leistungsgrenze in den Einstellungen, fuer Zeilen,
    /// deren Spalte noch keinen Wert traegt.
    /// </summary>
    public static class BhkwLeistungsgrenzeVorgabe
    {
        /// <summary>Die Tabelle der Einstellungen.</summary>
        public const string TABELLE = "Tab_Einstellungen";

        /// <summary>Die Spalte der Leistungsgrenze.</summary>
        public const string SPALTE = "Leistungsgrenze";

        /// <summary>Der Vorgabewert, 30 Prozent.</summary>
        public const int VORGABE_PROZENT = 30;

        /// <summary>
        /// Die Zaehlung der Zeilen ohne Leistungsgrenze.
        /// </summary>
        public static string Zaehlung() => "SELECT COUNT(*) FROM " + TABELLE + " WHERE " + SPALTE + " IS NULL";

        /// <summary>Setzt in Zeilen ohne Leistungsgrenze den Vorgabewert.</summary>
        public static string Anhebung() => "UPDATE " + TABELLE + " SET " + SPALTE + " = "
            + VORGABE_PROZENT.ToString() + " WHERE " + SPALTE + " IS NULL";
    }
}
