namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Kostenprofil: je Monat und je Wochentag ein Faktor auf den Preis, gespeichert als
    /// Liste von Zahlen mit Semikolon (invariant geschrieben).
    /// </summary>
    public class KostenprofilModel
    {
        public int ID { get; set; }
        public string Bezeichner { get; set; } = "";
        /// <summary>Zwölf Monatsfaktoren, z.B. „1;1;0.9;…“.</summary>
        public string Monatswerte { get; set; } = "";
        /// <summary>Sieben Wochentagsfaktoren, Montag zuerst.</summary>
        public string Wochenwerte { get; set; } = "";
    }
}
