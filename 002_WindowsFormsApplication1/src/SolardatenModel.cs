namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Stunde der Klimadaten einer Region (<c>Tab_Solar</c>): die Außentemperatur, die
    /// Einstrahlung auf die vier Himmelsrichtungen und die Horizontale, der Sonnenwinkel, die
    /// Gegenstrahlung, die Luftfeuchte und der Bedeckungsgrad.
    /// </summary>
    public class SolardatenModel
    {
        public int ID;
        public int ID_Klimaregion;
        /// <summary>Die Außentemperatur in °C (Spalte <c>Temperatur</c>).</summary>
        public double Außen_Temp;
        /// <summary>Die Einstrahlung auf die senkrechte Nordfläche in W/m².</summary>
        public double Sol_Nord;
        public double Sol_Ost;
        public double Sol_Sued;
        public double Sol_West;
        /// <summary>Die Globalstrahlung auf die Horizontale in W/m².</summary>
        public double Globalstrahlung;
        public double Direktstrahlung;
        public double Diffusstrahlung;
        /// <summary>Die Sonnenhöhe in Grad.</summary>
        public double Sonnenwinkel;
        public double Gegenstrahlung;
        /// <summary>Die relative Luftfeuchte in %.</summary>
        public double Luftfeuchte;
        public double Bedeckungsgrad;
    }
}
