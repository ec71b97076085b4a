using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Zentrale, projektübergreifende Emissions-Vorgaben (gehört zur Kernanlage).
    /// </summary>
    public static class EmissionsVorgaben
    {
        /// <summary>CO₂-Vorgabe für Netzstrom in kg je kWh.</summary>
        public const double CO2_NETZSTROM_KG_JE_KWH = 0.435;

        /// <summary>CO₂-Vorgabe für Wärme in kg je kWh.</summary>
        public const double CO2_WAERME_KG_JE_KWH = 0.20;

        /// <summary>
        /// Zentrale Ermittlung der CO₂-Ersparnis in kg aus Strom und Wärme über die
        /// maßgeblichen Faktoren des Projekts (g/kWh). Summierung in fester
        /// Reihenfolge Strom, dann Wärme.
        /// </summary>
        public static double Co2ErsparnisKg(int idProjekt, double stromKwh, double waermeKwh)
        {
            // Routing through the derivation keeps this kg figure identical to the SummeKg the
            // tool shows.
            Co2ErsparnisHerleitung h = Co2ErsparnisHerleiten(idProjekt, stromKwh, waermeKwh);
            return h.SummeKg;
        }

        /// <summary>
        /// Dieselbe Ermittlung wie <see cref="Co2ErsparnisKg(int,double,double)"/>,
        /// zusätzlich mit der Herleitung, aus welchen maßgeblichen Faktoren die
        /// kg-Zahl kommt – für die durchgängige Herleitung im Werkzeug.
        /// </summary>
        public static Co2ErsparnisHerleitung Co2ErsparnisHerleiten(int idProjekt,
            double stromKwh, double waermeKwh)
        {
            // The mode is read once and handed to both lookups, so electricity and heat always use
            // factors from the same mode.
            string modus = Emissionsquelle.Modus(idProjekt);
            Co2ErsparnisSeite s = Co2ErsparnisSeite.Aus(
                Emissionsquelle.Netzstrom(idProjekt, modus), stromKwh);
            Co2ErsparnisSeite w = Co2ErsparnisSeite.Aus(
                Emissionsquelle.Waerme(idProjekt, modus), waermeKwh);
            return new Co2ErsparnisHerleitung(modus, s, w);
        }

        /// <summary>
        /// CO₂-Ersparnis in kg für Strom und Wärme aus den festen Vorgabewerten
        /// (Netzstrom 0,435 kg/kWh, Wärme 0,2 kg/kWh). Die projektweite Ermittlung
        /// läuft über <see cref="Co2ErsparnisKg(int,double,double)"/>.
        /// </summary>
        public static double Co2ErsparnisKg(double stromKwh, double waermeKwh)
        {
            // Example: 1000 kWh electricity and 500 kWh heat give 435 + 100 = 535 kg.
            return stromKwh * CO2_NETZSTROM_KG_JE_KWH
                 + waermeKwh * CO2_WAERME_KG_JE_KWH;
        }

        /// <summary>
        /// CO₂-Emissionen eines Heizkessels in g/h aus dem Brennstoff.
        /// Heizöl 290880, Erdgas (nicht Flüssiggas) 201600, Flüssiggas 238680, sonst 0.
        /// </summary>
        public static double HeizkesselCo2(string brennstoff)
        {
            string b = brennstoff ?? "";
            // Oil is tested first, so a name containing both ÖL and GAS counts as oil.
            if (b.ToUpper().Contains("ÖL")) return 290880;
            // The Flüssiggas exclusion compares the original casing, so only that exact spelling
            // falls through to the next test.
            if (b.ToUpper().Contains("GAS") && !b.Contains("Flüssiggas")) return 201600;
            if (b.Contains("Flüssiggas")) return 238680;
            return 0;
        }

        /// <summary>
        /// CO₂-Emissionen eines BHKW aus dem Brennstoff: Heizöl 290880, Gas 201600,
        /// Flüssiggas 238680, sonst null.
        /// </summary>
        public static double? BhkwCo2(string brennstoff)
        {
            string u = (brennstoff ?? "").ToUpper();
            double? zahl = null;
            // Later matches overwrite earlier ones: FLÜSSIGGAS also contains GAS, so its test must
            // stay last. No match leaves null.
            if (u.Contains("HEIZÖL")) zahl = 290880;
            if (u.Contains("GAS")) zahl = 201600;
            if (u.Contains("FLÜSSIGGAS")) zahl = 238680;
            return zahl;
        }

        /// <summary>Rückgabe von <see cref="Bhkw"/>: die fünf Emissionszahlen (SO₂, CO₂, NOx, CO, Staub).</summary>
        public sealed record BhkwSatz(double? SO2, double? CO2, double? NOx,
                                      double? CO, double? Staub);

        /// <summary>
        /// Emissionssatz eines BHKW aus Brennstoff, SCR-Annahme und thermischer
        /// Leistung. Heizöl: SO₂ 270, CO₂ 265000, NOx 450 und CO 280 (mit SCR) bzw.
        /// NOx 4400 und CO 140 (ohne SCR), Staub 80. Erdgas/Stadtgas/Biogas: SO₂ 0,
        /// CO₂ 200000, NOx 250 falls ptherm &gt; 1000 sonst 285, CO 250 falls
        /// ptherm &gt; 1000 sonst 370, Staub 0.
        /// </summary>
        public static BhkwSatz Bhkw(string brennstoff, bool scr, double ptherm)
        {
            string u = (brennstoff ?? "").ToUpper();
            double? so2 = null, co2 = null, nox = null, co = null, staub = null;
            if (u.Contains("HEIZÖL"))
            {
                so2 = 270;
                co2 = 265000;
                if (scr) { nox = 450; co = 280; }
                else { nox = 4400; co = 140; }
                staub = 80;
            }

            // This block runs after the oil block and replaces all five values if both match. A
            // ptherm of exactly 1000 takes the lower-output figures, and other fuels leave
            // everything null.
            if (u.Contains("STADTGAS") || u.Contains("ERDGAS") || u.Contains("BIOGAS"))
            {
                so2 = 0;
                co2 = 200000;
                if (ptherm > 1000) { nox = 250; co = 250; }
                else { nox = 285; co = 370; }
                staub = 0;
            }

            return new BhkwSatz(so2, co2, nox, co, staub);
        }
    }
}
