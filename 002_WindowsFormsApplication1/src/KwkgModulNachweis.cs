namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Strommengenkette eines BHKW-Moduls im Lauf: brutto, Hilfsstrom, netto und die
    /// Aufteilung in Eigenverbrauch und Einspeisung, mit der Herleitung des KWK-Stroms.
    /// </summary>
    public class KwkgModulNachweis
    {
        public string Bezeichner = "";
        public double StromBruttoMWh;
        public double HilfsstromMWh;
        public double StromNettoMWh;
        public double EigenMWh;
        public double EinspeisungMWh;
        /// <summary>Die elektrischen Vollbenutzungsstunden des Moduls im Jahr.</summary>
        public double VbhElektrisch;
        public string HerleitungKwkStrom = "";
    }
}
