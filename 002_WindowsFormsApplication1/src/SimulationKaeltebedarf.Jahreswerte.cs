using System.Collections.Generic;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    public sealed partial class SimulationKaeltebedarf
    {
        /// <summary>Der stündliche Strom der dezentralen Kältegeräte [kWh]; <c>null</c> ohne.</summary>
        public double[] Strom_Dezentral;

        /// <summary>Der stündliche Kältebedarf aus den Kältebedarfsprofilen [kWh]; <c>null</c> ohne Profil.</summary>
        public double[] Kaeltebedarf_Profil;

        /// <summary>Die Temperatur des Prozesskühlkreises; <c>null</c> ohne Prozesskälte.</summary>
        public Kaeltetemperatur ProzessTemperatur;

        /// <summary>Die dezentral versorgten Zuordnungen, je eine Zeile.</summary>
        public List<DezentraleZeile> DezentraleZeilen = new List<DezentraleZeile>();

        /// <summary>Ob Kältebedarfsprofile zum Bedarf gehören.</summary>
        public bool MitProfil => Kaeltebedarf_Profil != null;

        /// <summary>Der Jahresbedarf der Profile [MWh].</summary>
        public double Kaeltebedarf_Profil_Gesamt => SummeMwh(Kaeltebedarf_Profil);

        /// <summary>Der Jahresbedarf der dezentral versorgten Zonen [MWh].</summary>
        public double Kaeltebedarf_Dezentral_Gesamt => SummeMwh(Kaeltebedarf_Dezentral);

        /// <summary>Die höchste Stunde des dezentralen Bedarfs [kW]; 0 ohne Reihe.</summary>
        public double Kaelte_Dezentral_Max
        {
            get
            {
                double max = 0.0;
                if (Kaeltebedarf_Dezentral != null)
                    foreach (double w in Kaeltebedarf_Dezentral)
                        if (w > max) max = w;
                return max;
            }
        }

        /// <summary>Der Jahresstrom der dezentralen Kältegeräte [MWh].</summary>
        public double Strom_Dezentral_Gesamt => SummeMwh(Strom_Dezentral);

        /// <summary>Die Jahresarbeitszahl der dezentralen Geräte: Kälte durch Strom; 0 ohne Strom.</summary>
        public double Jahres_EER_Dezentral
        {
            get
            {
                double strom = Strom_Dezentral_Gesamt;
                return strom > 0.0 ? Kaeltebedarf_Dezentral_Gesamt / strom : 0.0;
            }
        }

        /// <summary>Die Kälte der Kälte-Wärme-Kopplung im Jahr [MWh].</summary>
        public double KaelteKopplungMwh => SummeMwh(Kaeltebedarf_Kopplung);

        /// <summary>Die Kälte der Sorptionsvorstufen im Jahr [MWh].</summary>
        public double KaelteSorptionMwh => SummeMwh(Kaeltebedarf_Sorption);

        /// <summary>Der Hinweis, dass die Kälterechnung die Luftfeuchte nicht behandelt.</summary>
        public static string GrenzeFeuchte => Resource.KAELTE_GRENZE_FEUCHTE;

        /// <summary>Die Summe der Stundenwerte in kWh durch 1000; negative und NaN-Stunden zählen 0, ohne Reihe 0.</summary>
        private static double SummeMwh(double[] reihe)
        {
            if (reihe == null) return 0.0;
            double summe = 0.0;
            foreach (double w in reihe)
                if (w > 0.0) summe += w;
            return summe / 1000.0;
        }

        /// <summary>Eine dezentral versorgte Zuordnung: ihr Strom, der Netzbezug, der PV-Anteil und der Kühlträger.</summary>
        public sealed class DezentraleZeile
        {
            /// <summary>Der Strom der Geräte im Jahr [kWh].</summary>
            public double StromKwh;

            /// <summary>Der Teil des Stroms aus dem Netz [kWh].</summary>
            public double NetzbezugKwh;

            /// <summary>Der Teil des Stroms aus PV [kWh]; <c>null</c> ohne PV.</summary>
            public double? PvKwh;

            /// <summary>Der Energieträger des Kältestroms; 0 ohne eigenen.</summary>
            public int Kuehltraeger;

            /// <summary>Ob der Kältestrom einen eigenen Zähler hat.</summary>
            public bool EigenerZaehler;

            /// <summary>Mit eigenem Träger und Zähler läuft der Strom neben der Stufenrechnung.</summary>
            public bool NebenDerStufenrechnung => Kuehltraeger > 0 && EigenerZaehler;
        }
    }
}
