namespace WindowsFormsApplication1
{
    /// <summary>
    /// Art einer Risiko-Position (Syntax v3.3 „Machbarkeit“, tabelle-1.csv,
    /// VarianteMachbarkeit.Risiken[].Art): "Zins" preist mit (i*, N*) (f_R = 1),
    /// "Abzug" zieht den eingetragenen Betrag ab (f_R = -1).
    /// </summary>
    public static class Risikoart
    {
        public const string ZINS = "ZINS";
        public const string ABZUG = "ABZUG";

        /// <summary>
        /// Kanonische Form (ZINS/ABZUG, ohne Raender) oder null bei leerer oder
        /// unbekannter Art — die Forderungsklasse der Operationalitaetslinse
        /// stuft eine unbekannte Art kontrolliert herab (Operationalisierung.cs).
        /// </summary>
        public static string Normiert(string roh)
        {
            if (string.IsNullOrWhiteSpace(roh))
            {
                return null;
            }
            // Trimming and invariant upper-casing map inputs such as " zins " or "Zins" to ZINS,
            // and the ordinal comparison then applies no culture rules.
            string u = roh.Trim().ToUpperInvariant();
            if (string.Equals(u, ZINS, System.StringComparison.Ordinal))
            {
                return ZINS;
            }
            if (string.Equals(u, ABZUG, System.StringComparison.Ordinal))
            {
                return ABZUG;
            }
            // Any other text gives null, exactly as blank input does.
            return null;
        }
    }
}
