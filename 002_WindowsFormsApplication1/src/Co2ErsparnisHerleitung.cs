namespace WindowsFormsApplication1
{
    /// <summary>
    /// Herleitung der kg-Zahl für die durchgängige Herleitung im Werkzeug: je
    /// Energieträger der maßgebliche Faktor (Ebene, Herkunft) und die
    /// Berechnungszeile. Die kg-Summierung läuft in fester Reihenfolge
    /// (Strom zuerst, dann Wärme).
    /// </summary>
    public sealed class Co2ErsparnisHerleitung
    {
        internal Co2ErsparnisHerleitung(string modus, Co2ErsparnisSeite strom, Co2ErsparnisSeite waerme)
        {
            Modus = modus;
            Strom = strom;
            Waerme = waerme;
            // The total is fixed at construction and cannot change afterwards, because both sides
            // have private setters.
            SummeKg = strom.Kg + waerme.Kg;
        }
        public string Modus { get; }
        public Co2ErsparnisSeite Strom { get; }
        public Co2ErsparnisSeite Waerme { get; }
        public double SummeKg { get; }
    }

    /// <summary>Eine Energiegattung (Strom oder Wärme) der Herleitung.</summary>
    public sealed class Co2ErsparnisSeite
    {
        /// <summary>Der in Rechnung gestellte Faktor in g/kWh.</summary>
        public double FaktorGKwh { get; private set; }
        /// <summary>Ebene des maßgeblichen Faktors.</summary>
        public string Ebene { get; private set; }
        /// <summary>Herkunft des maßgeblichen Faktors.</summary>
        public string Herkunft { get; private set; }
        /// <summary>Ob der Faktor gepflegt ist.</summary>
        public bool Gepflegt { get; private set; }
        /// <summary>Id des carriergebundenen Faktors, 0 wenn der Faktor nicht gepflegt ist.</summary>
        public int CarrierId { get; private set; }
        /// <summary>Rückfall: Id des Trägers der Quelle, 0 = kein Rückfall.</summary>
        public int RueckfallTraegerId { get; private set; }
        /// <summary>Rückfall: Name des Trägers der Quelle.</summary>
        public string RueckfallTraegerName { get; private set; }
        /// <summary>Bezogener Verbrauch in kWh.</summary>
        public double MengeKwh { get; private set; }
        /// <summary>Ersparnis dieser Gattung in kg CO₂e = Menge × Faktor je kWh.</summary>
        public double Kg { get; private set; }

        /// <summary>Rückfall-Zeile für die Ansicht.</summary>
        public bool Geliehen => RueckfallTraegerId > 0;

        /// <summary>
        /// Zero or negative quantities are not checked and yield zero or negative kg.
        /// </summary>
        internal static Co2ErsparnisSeite Aus(Emissionsfaktoren f, double mengeKwh)
        {
            // Factors are kept in g/kWh, and dividing by 1000 gives kg. Example: 435 g/kWh over
            // 2000 kWh gives 870 kg.
            double faktorKgJeKwh = f.Co2GKwh / 1000.0;
            // CarrierId is forced to 0 for unmaintained factors, and Herkunft never stays null.
            // The carrier name is looked up only for a positive fallback id and is null otherwise.
            return new Co2ErsparnisSeite
            {
                MengeKwh = mengeKwh,
                FaktorGKwh = f.Co2GKwh,
                Kg = mengeKwh * faktorKgJeKwh,
                Gepflegt = f.Co2Gepflegt,
                Ebene = f.Ebene,
                Herkunft = f.Herkunft ?? "",
                CarrierId = f.Co2Gepflegt ? f.CarrierId : 0,
                RueckfallTraegerId = f.RueckfallTraegerId,
                RueckfallTraegerName = f.RueckfallTraegerId > 0
                    ? Emissionsquelle.TraegerName(f.RueckfallTraegerId) : null,
            };
        }
    }
}
