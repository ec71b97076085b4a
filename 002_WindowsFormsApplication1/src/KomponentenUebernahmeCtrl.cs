namespace WindowsFormsApplication1
{
    /// <summary>
    /// Übernahme von Komponenten (Geräten) zwischen Projekten: wie die Komponenten eines Gewerks
    /// an den Energieanlagen hängen.
    /// </summary>
    public static class KomponentenUebernahmeCtrl
    {
        /// <summary>
        /// Wie die Anlagenzeilen eines Gewerks zu lesen sind: die Spalte in
        /// <c>Tab_Energieanlagen</c>, die auf die Komponente zeigt, und die Anlagenarten
        /// (<c>ID_Type</c>) des Gewerks.
        /// </summary>
        public sealed record Plan(string AnlagenFk, int[] AnlagenTypen);

        /// <summary>Der Leseplan eines Gewerks; <c>null</c> für ein unbekanntes Gewerk.</summary>
        public static Plan Leseplan(string gewerk) => (gewerk ?? "").Trim() switch
        {
            "Wärmepumpe" => new Plan("ID_WP", new[] { 1 }),
            "Solarthermie" => new Plan("ID_Solar", new[] { 2 }),
            "Photovoltaik" => new Plan("ID_PV", new[] { 3 }),
            "Stromspeicher" => new Plan("ID_SP", new[] { 4 }),
            "Spitzenkessel" => new Plan("ID_Kessel", new[] { 10 }),
            "BHKW" => new Plan("ID_BHKW", new[] { 11 }),
            "Pufferspeicher" => new Plan("ID_PUFFER", new[] { 12 }),
            "Kältemaschine" => new Plan("ID_Kaeltemaschine", new[] { 13 }),
            _ => null
        };
    }
}
