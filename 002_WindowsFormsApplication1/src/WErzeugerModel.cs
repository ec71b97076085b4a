namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Wärmeerzeuger eines Projekts (eine Zeile der Energieanlagen): Art, Gerät, Puffer,
    /// Energieträger, Sperrzeiten und Zeitprogramm sowie die Gerätedaten der Wärmepumpe.
    /// </summary>
    public partial class WErzeugerModel
    {
        public int ID { get; set; }
        public int ID_Projekt { get; set; }

        /// <summary>Die Art der Anlage (1 und 7: Wärmepumpe).</summary>
        public int ID_Type { get; set; }

        public string Bezeichner { get; set; } = "";

        /// <summary>Das Wärmepumpengerät.</summary>
        public int ID_WP { get; set; }

        /// <summary>Der Pufferspeicher, den die Anlage als Speicher führt.</summary>
        public int ID_PUFFER { get; set; }

        /// <summary>Der Energieträger.</summary>
        public int ID_Carrier { get; set; }

        /// <summary>Die Art der Wärmequelle (etwa „Pufferspeicher“) und ihr Puffer.</summary>
        public string WQ_Typ { get; set; }
        public int WQ_ID_Puffer { get; set; }

        /// <summary>Die Albedo des Bodens am Aufstellort; leer gilt die Vorgabe.</summary>
        public double? Albedo { get; set; }

        /// <summary>Die alte Sperrzeit: an, von und bis (Stunden).</summary>
        public bool Sperrung { get; set; }
        public int Sperrzeit_von { get; set; }
        public int Sperrzeit_bis { get; set; }

        /// <summary>Das datierte Zeitprogramm als Text; leer ohne Zeitprogramm.</summary>
        public string Zeitprogramm { get; set; }

        // Gerätedaten der Wärmepumpe
        public string Firma { get; set; }
        public string Typ { get; set; }
        public string Beschreibung { get; set; }
        public string Regelung { get; set; }
        public string Aufstellung { get; set; }
        public int Baujahr { get; set; }
        public double Nennleistung { get; set; }
        public double Heizung { get; set; }
        public double Kuehlleistung { get; set; }

        // Kühlkonfiguration; KuehlfelderGeladen vermerkt, dass sie aus dem Gerät gelesen ist.
        public bool Kuehlbetrieb { get; set; }
        public int? KuehlVorlauf { get; set; }
        public double? KuehlHilfsstromanteil { get; set; }
        public bool KuehlfelderGeladen { get; set; }

        /// <summary>Ob das Gerät mehrere Leiter (Kanäle) gleichzeitig bedient; null: nicht gesetzt.</summary>
        public bool? Mehrleiter { get; set; }
    }
}
