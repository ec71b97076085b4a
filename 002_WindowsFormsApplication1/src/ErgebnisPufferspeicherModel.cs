namespace WindowsFormsApplication1
{
    /// <summary>DB-Modell zu den Ergebnissen eines Pufferspeichers; Mengen in kWh.</summary>
    public class ErgebnisPufferspeicherModel
    {
        public int ID_Pufferspeicher;
        public int ID_Anlage;
        public string Bezeichner;
        /// <summary>Verwendung des Speichers (z. B. Waerme, Kaelte, Quelle).</summary>
        public string Verwendung;
        /// <summary>Der Speicher dient als Wärmequelle einer Wärmepumpe.</summary>
        public bool IstQuellrolle;
        /// <summary>Die Kapazität des Speichers.</summary>
        public double Kapazitaet;
        public double Ladung_gesamt;
        public double Entladung_gesamt;
        /// <summary>Entladung je Deckungskanal.</summary>
        public double[] Entladung_Kanal = new double[4];
        public double Verluste_gesamt;
        /// <summary>Füllstand am Ende des Jahres.</summary>
        public double SOC_Ende;
        /// <summary>Stunden an der Ladegrenze.</summary>
        public int? Ladegrenze_Stunden;
        /// <summary>Trinkwasserspeicher: Stunden und Energie der Sperre.</summary>
        public int? Tws_Sperrstunden;
        public double? Tws_Sperrenergie_kWh;
        /// <summary>Ladung aus der Kopplung [MWh].</summary>
        public double? Ladung_Kopplung_MWh;
        /// <summary>Kälte, die der Kältespeicher als Quelle nicht aufnahm (Überlauf an die Kältefolge) [MWh].</summary>
        public double? Kaelteueberlauf_MWh;
    }
}
