namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Betriebsbereiche einer bivalenten Wärmepumpe im Jahreslauf: je Bereich (0 Wärmepumpe allein,
    /// 1 parallel, 2 Vorwärmung, 3 nur Kessel) die Stunden und die Wärme, dazu die beiden
    /// Bivalenzpunkte, die größte Übergabeleistung und die Stunden außerhalb der Gerätegrenzen.
    /// </summary>
    public class Bereichskennzahlen
    {
        /// <summary>Die Zahl der Betriebsbereiche.</summary>
        public const int BEREICHE = 4;

        /// <summary>Je Bereich die Stunden [h]; null, wenn nicht ermittelt.</summary>
        public int?[] Stunden = new int?[BEREICHE];
        /// <summary>Je Bereich die Wärme [MWh]; null, wenn nicht ermittelt.</summary>
        public double?[] Mwh = new double?[BEREICHE];
        /// <summary>Erster Bivalenzpunkt [°C].</summary>
        public double? Bivalenzpunkt_1;
        /// <summary>Zweiter Bivalenzpunkt [°C].</summary>
        public double? Bivalenzpunkt_2;
        /// <summary>Größte Übergabeleistung [kW].</summary>
        public double? Uebergabe_Max_kW;
        /// <summary>Stunden, in denen die Mindestspreizung unterschritten war.</summary>
        public int? Spreizung_Unterschritten_h;
        /// <summary>Stunden, in denen der höchste Rücklauf überschritten war.</summary>
        public int? Ruecklauf_Ueberschritten_h;
    }
}
