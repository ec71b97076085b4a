namespace WindowsFormsApplication1
{
    /// <summary>Die Tabellen der Konditionierung (Kalender und Vorgaben je Gebäude und Zone).</summary>
    public static class KonditionierungSchema
    {
        /// <summary>
        /// Ob die Konditionierung gelesen werden kann: die aktive Datenbank trägt den Kalender mit
        /// Gebäude, Zone, Größe und Nutzung sowie die Vorgaben mit Gebäude, Zone und Zeile.
        /// </summary>
        public static bool Lesbar() =>
            DataRepository.TabelleVorhanden("Tab_Konditionierungskalender")
            && DataRepository.TabelleVorhanden("Tab_Konditionierungsvorgabe")
            && new[] { "ID_Gebaeude", "ID_Zone", "Groesse", "Nutzung" }.All(s => DataRepository.SpalteVorhanden("Tab_Konditionierungskalender", s))
            && new[] { "ID_Gebaeude", "ID_Zone", "Zeile" }.All(s => DataRepository.SpalteVorhanden("Tab_Konditionierungsvorgabe", s));
    }
}
