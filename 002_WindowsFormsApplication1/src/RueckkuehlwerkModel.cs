namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Rückkühlwerk (Stamm oder Projekt): Bauart, Nennleistung, Annäherung, Ventilator,
    /// Befeuchtung, Wasserverbrauch und die Schaltung der Freikühlung. Die Steuerwerte (Bauart,
    /// Wege, Regelung, Schaltung) stehen als Schlüssel in Großbuchstaben.
    /// </summary>
    public sealed class RueckkuehlwerkModel
    {
        public int Id { get; set; }
        public string Bezeichner { get; set; } = "";
        public string Beschreibung { get; set; }
        /// <summary>KUEHLTURM_OFFEN, TROCKEN, HYBRID, …</summary>
        public string Bauart { get; set; }
        public double? Nennleistung_kW { get; set; }
        /// <summary>Annäherung an die Kühlgrenze im Nennpunkt in K.</summary>
        public double? Annaeherung_Nenn_K { get; set; }
        /// <summary>FEST oder LASTABHAENGIG.</summary>
        public string Annaeherung_Weg { get; set; }
        public double? Ventilator_Nenn_kW { get; set; }
        /// <summary>DREHZAHL, STUFEN, …</summary>
        public string Ventilator_Regelung { get; set; }
        public int? Ventilator_Stufen { get; set; }
        /// <summary>Kleinste Drehzahl als Anteil (0 … 1).</summary>
        public double? Ventilator_Drehzahl_Min { get; set; }
        public double? Befeuchtung_Wirkungsgrad { get; set; }
        public double? Befeuchtung_Ab_C { get; set; }
        public double? Verdunstung_Faktor { get; set; }
        public double? Eindickung { get; set; }
        public double? Drift_Anteil { get; set; }
        /// <summary>PARALLEL, SERIELL, …</summary>
        public string Freikuehlung_Schaltung { get; set; }
    }
}
