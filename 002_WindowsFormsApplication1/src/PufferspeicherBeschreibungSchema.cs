namespace WindowsFormsApplication1
{
    /// <summary>Die Spalte <c>Beschreibung</c> der Pufferspeicher-Tabellen.</summary>
    public static class PufferspeicherBeschreibungSchema
    {
        /// <summary>Die Spalte der Beschreibung.</summary>
        public const string SPALTE = "Beschreibung";

        /// <summary>Führt die Tabelle die Spalte der Beschreibung? <c>false</c> auch ohne Tabelle.</summary>
        public static bool SpalteVorhanden(string tabelle)
            => !string.IsNullOrEmpty(tabelle)
               && DataRepository.TabelleVorhanden(tabelle)
               && DataRepository.SpalteVorhanden(tabelle, SPALTE);
    }
}
