using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Ergebnis eines Gebäudebedarfslaufs für die Ausgabe: die Stundenreihen des Gebäudes,
    /// seine Zonen, die Kreise und die Wärmebilanz. Die Kennzahlen werden aus dem Lauf gebildet.
    /// </summary>
    internal sealed class GebaeudeBedarfErgebnis
    {
        /// <summary>Ob der Lauf gerechnet hat; sonst gilt keiner der Werte.</summary>
        public bool Erfolgreich;

        /// <summary>Warum der Lauf nicht gerechnet hat (die Meldung des Gebäudemodells); sonst leer.</summary>
        public string Grund = "";

        /// <summary>Der Name des Gebäudes.</summary>
        public string Name;

        /// <summary>Der Lauf des Gebäudemodells.</summary>
        public GebaeudeModellErgebnis Lauf;

        /// <summary>Die Zonen; bei einer Zone steht sie allein hier.</summary>
        public List<GebaeudeBedarfZone> Zonen = new();

        /// <summary>Außentemperatur je Stunde in °C.</summary>
        public double[] AussentemperaturC;

        /// <summary>Raumtemperatur je Stunde in °C.</summary>
        public double[] RaumtemperaturC;

        /// <summary>Operative Temperatur je Stunde in °C.</summary>
        public double[] OperativeTemperaturC;

        /// <summary>Heizsollwert je Stunde in °C.</summary>
        public double[] HeizsollwertC;

        /// <summary>Heizleistung je Stunde in kW nach dem gewählten Rechenweg.</summary>
        public double[] Stundenwerte;

        /// <summary>
        /// Heizleistung je Stunde in kW nach dem anderen Rechenweg (beim Rechenweg Tagesbilanz das Zweiknotenmodell,
        /// sonst die Tagesbilanz); <c>null</c>, wo die Tagesbilanz nicht rechnet (Gebäude mit Zonen).
        /// </summary>
        public double[] Vergleichswerte;

        /// <summary>Kühlbedarf je Stunde in kWh; <c>null</c> ohne Kühlung.</summary>
        public double[] KuehlbedarfKwh;

        /// <summary>Ob ein Heizkreis gekoppelt ist; dann tragen Vor- und Rücklauf Werte.</summary>
        public bool Gekoppelt;
        public double[] VorlaufC;
        public double[] RuecklaufC;

        /// <summary>Ob ein Kühlkreis gekoppelt ist.</summary>
        public bool KuehlGekoppelt;
        public double[] KuehlVorlaufC;
        public double[] KuehlRuecklaufC;

        /// <summary>Die Wärmebilanz des Gebäudes.</summary>
        public GebaeudeBilanz Bilanz;

        /// <summary>Anteil der Nutzungsstunden im Komfortband in %; <c>null</c> ohne Lauf.</summary>
        public double? KomfortProzent => GebaeudebilanzAuskunft.KomfortProzent(Lauf);

        /// <summary>Stunden mit Heizleistung über 0; <c>null</c> ohne Stundenwerte.</summary>
        public int? BetriebsstundenHeizungH
        {
            get
            {
                if (Stundenwerte == null) return null;
                int n = 0;
                foreach (double w in Stundenwerte)
                    if (w > 0) n++;
                return n;
            }
        }
    }

    /// <summary>Eine Zone im <see cref="GebaeudeBedarfErgebnis"/>.</summary>
    internal sealed class GebaeudeBedarfZone
    {
        public string Name;
        public double NutzflaecheM2;
        public GebaeudeModellErgebnis Lauf;
        public double[] RaumtemperaturC;
        public double[] OperativeTemperaturC;
        public double[] HeizsollwertC;

        /// <summary>Heizleistung je Stunde in kW.</summary>
        public double[] HeizlastKw;
        public GebaeudeBilanz Bilanz;
    }
}
