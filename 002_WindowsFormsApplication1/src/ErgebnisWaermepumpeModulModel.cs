namespace WindowsFormsApplication1
{
    /// <summary>
    /// DB-Modell zu den Ergebnissen eines Wärmepumpenmoduls: Wärme und Strom, die Kopplung mit
    /// der Kälte und die R744-Laufzählung.
    /// </summary>
    public class ErgebnisWaermepumpeModulModel
    {
        /// <summary>Bezeichnung des Moduls.</summary>
        public string Modul;
        /// <summary>Erzeugte Wärme [MWh].</summary>
        public double Waermeproduktion;
        /// <summary>Strom der Wärmepumpe [MWh].</summary>
        public double Stromverbrauch;
        /// <summary>Strom des Heizstabs [MWh].</summary>
        public double Heizstab;
        /// <summary>Die größte Heizleistung der Wärmepumpe im Lauf [kW].</summary>
        public double Leistung;
        /// <summary>Betriebsstunden [h].</summary>
        public int Laufstunden;
        /// <summary>Starts und Taktstrom [MWh] unter der Mindestleistung (Schritt 492); <c>null</c> ohne Mindestleistung.</summary>
        public int? Starts;
        public double? Taktstrom_MWh;
        /// <summary>Die Quellwärme aus einem Wärmespeicher als Quelle [MWh] (Schritt 492); <c>null</c> ohne ihn.</summary>
        public double? Quellwaerme_Kaskade_MWh;
        /// <summary>Anteil des Wärmepumpenstroms aus PV [MWh].</summary>
        public double? Heizstrom_PV_MWh;
        /// <summary>Anteil des Heizstabstroms aus PV [MWh].</summary>
        public double? Heizstab_PV_MWh;
        /// <summary>Strom für den Kühlbetrieb [MWh].</summary>
        public double? Stromverbrauch_Kuehlung;
        public double? Kaeltestrom_PV_MWh;
        public int? Kuehl_CarrierId;
        public bool? Kuehl_EigenerZaehler;
        /// <summary>Stunden, in denen die Quelle einen Ladewunsch des Speichers bediente.</summary>
        public int? Quelle_Ladewunsch_Stunden;

        // Kopplung: Ergebnisse der Kopplungsvorstufe.
        public string Kopplung_Quellart;
        public double? Kopplung_Kaelte_MWh;
        public double? Kopplung_Waerme_MWh;
        public double? Kopplung_Strom_MWh;
        public double? Kopplung_Strom_Kaelte_MWh;
        public double? Kopplung_Ueberschuss_Waerme_MWh;
        public double? Kopplung_Ueberschuss_Kaelte_MWh;
        public int? Kopplung_Stunden;
        public int? Kopplung_Hub_Stunden;
        public double? Kopplung_Waerme_Heizung_MWh;
        public double? Kopplung_Waerme_Brauchwasser_MWh;
        public double? Kopplung_Waerme_Prozess_MWh;
        public double? Kopplung_Hilfsstrom_MWh;
        public double? Kopplung_Gesamtleistungszahl_Geraet;
        /// <summary>Pufferwärme-Ladung [MWh]; nur im Modus „Eigene Speicherstufe".</summary>
        public double? Kopplung_Speicher_Waerme_MWh;
        public double? Kopplung_Speicher_Kaelte_MWh;

        /// <summary>Gesamter Kopplungsstrom in MWh: Strom plus Hilfsstrom.</summary>
        public double KopplungStromGesamtMwh => (Kopplung_Strom_MWh ?? 0.0) + (Kopplung_Hilfsstrom_MWh ?? 0.0);

        // R744-Laufzählung.
        public int? R744_Stunden_Subkritisch;
        public int? R744_Stunden_Transkritisch;
        public int? R744_Stunden_Hochdruckdeckel;
        public int? R744_Stunden_Vorlauf_Nicht_Erreichbar;
        public double? R744_Hochdruck_Mittel_bar;
        public double? R744_JAZ;
        public double? R744_JAZ_Heizung;
        public double? R744_JAZ_Brauchwasser;
        public double? R744_JAZ_Prozess;
        public double? R744_JAZ_Kombi;
        public double? R744_Ruecklauf_Mittel_C;

        /// <summary>Systemvariante der Anlage.</summary>
        public string R744_Systemvariante;
        public double? R744_Mitteldruck_Mittel_bar;
        public double? R744_Flashgasanteil_Mittel;
        public double? R744_Ejektorhub_Mittel_bar;
        public int? R744_Stunden_Parallelverdichter;
        public int? R744_Stunden_Ejektor;
        public int? R744_Stunden_Bypass;
    }
}
