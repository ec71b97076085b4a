/*
 * Holds the settings of an electricity tariff, a power-plant park row with emission factors and
 * the result of an emission balance, plus the resource lookup used for the tariff texts.
 * TarifParameter starts with three roles of four empty stages each. It counts as effective only
 * when it is active and in role mode. Its Nachweis turns those fields into one localized text line
 * through WirtschaftlichkeitDatenText.In. EmissionsBilanz derives the avoided CO₂ from its coupled
 * and separate totals.
 */
using System;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Stromtarif der Wirtschaftlichkeit.
    /// </summary>
    public class TarifParameter
    {
        public int IdStamm;
        public bool Aktiv;
        /// <summary>Jahreszeitgrenze Winter-von (1-12)</summary>
        public int WinterVonMonat = 10;
        /// <summary>Jahreszeitgrenze Winter-bis (1-12)</summary>
        public int WinterBisMonat = 3;

        /// <summary>
        /// Compared case-sensitively against "ROLLEN" below, so the default "ZONEN", "rollen" and
        /// any other value all count as non-role mode.
        /// </summary>
        public string Modus = "ZONEN";

        /// <summary>
        /// Each instance builds its own three roles through NeueRolle, so instances share no role
        /// or stage objects.
        /// </summary>
        public TarifRolle Bezug = NeueRolle("BEZUG");
        public TarifRolle Reststrom = NeueRolle("RESTSTROM");
        public TarifRolle Einspeisung = NeueRolle("EINSPEISUNG");
        public string Lesefehler;
        /// <summary>
        /// Preisstand des Rollentarifs - null = kein Stand.
        /// </summary>
        public DateTime? GueltigAb;

        public bool RollenModus => string.Equals(Modus, "ROLLEN", StringComparison.Ordinal);
        /// <summary>
        /// Both conditions must hold: an inactive tariff in role mode and an active one in "ZONEN"
        /// mode are both not effective.
        /// </summary>
        public bool Wirksam => Aktiv && RollenModus;

        /// <summary>Startbestand: vier leere Leistungsstufen je Rolle.</summary>
        private static TarifRolle NeueRolle(string rolle)
        {
            TarifRolle r = new TarifRolle { Rolle = rolle };
            for (int i = 0; i < 4; i++)
                r.Stufen.Add(new LeistungsStufe());
            return r;
        }

        /// <summary>Nachweiszeile des Stromtarifs.</summary>
        public string Nachweis(CultureInfo kultur)
        {
            // Checked first, so an inactive tariff returns the inactive text even when it is in
            // role mode.
            if (!Aktiv)
                return WirtschaftlichkeitDatenText.In("WD_TARIF_INAKTIV", kultur);
            if (RollenModus)
            {
                // A missing work price shows as zero with four decimals, such as 0.0000 or 0,0000
                // depending on the culture. The winter months go in as plain numbers, by default
                // 10 and 3, which span the year end.
                String text = string.Format(kultur, WirtschaftlichkeitDatenText.In("WD_TARIF_ROLLEN", kultur), Bezug.ArbeitspreisEurKWh.GetValueOrDefault().ToString("N4", kultur), Bezug.Leistungsmodell, Reststrom.ArbeitspreisEurKWh.GetValueOrDefault().ToString("N4", kultur), Reststrom.Leistungsmodell, Einspeisung.ArbeitspreisEurKWh.GetValueOrDefault().ToString("N4", kultur), WinterVonMonat, WinterBisMonat);
                // The price-date suffix is appended only when GueltigAb is set. The dd.MM.yyyy
                // pattern is fixed and does not follow the culture's date order.
                if (GueltigAb != null)
                    text += string.Format(kultur, WirtschaftlichkeitDatenText.In("WD_TARIF_PREISSTAND", kultur), GueltigAb.Value.ToString("dd.MM.yyyy", kultur));
                return text;
            }
            // Zone mode returns the generated resource property directly and does not look it up
            // under the kultur passed in.
            return global::WindowsFormsApplication1.MyResource.Resource.WIRT_TARIF_NACHWEIS_ZONEN;
        }
    }

    /// <summary>
    /// Kraftwerkspark-Zeile - Emissionsfaktoren und Wirkungsgrad in Prozent.
    /// </summary>
    public class Kraftwerkspark
    {
        public int Id;
        public string Bezeichner = "";
        public double CO2;
        public double SO2;
        public double NOx;
        public double WirkungsgradProzent = 100.0;
        public double NetzverlusteProzent;
    }

    /// <summary>
    /// Ergebnis der Emissionsbilanz (gekoppelt gegen getrennt).
    /// </summary>
    public class EmissionsBilanz
    {
        public int IdProjekt;
        public string ParkName = "";
        /// <summary>Anzeigemodus.</summary>
        public string Modus = "CO2";
        public double? CO2GekoppeltT, CO2GetrenntT;
        public double? SO2GekoppeltKg, SO2GetrenntKg;
        public double? NOxGekoppeltKg, NOxGetrenntKg;
        public string Hinweis;
        public BilanzKonvention Konvention;
        /// <summary>Biogener Anteil des CO₂.</summary>
        public double CO2BiogenT;
        /// <summary>CO₂-Gutschrift der Stromerzeugung.</summary>
        public double CO2GutschriftStromT;

        /// <summary>
        /// Separate minus coupled, e.g. 120 t − 90 t = 30 t. The result is null when either total
        /// is missing and negative when the coupled case emits more.
        /// </summary>
        public double? CO2VermeidungT =>
            CO2GekoppeltT == null || CO2GetrenntT == null ? null : (double?)(CO2GetrenntT.Value - CO2GekoppeltT.Value);
    }

    /// <summary>Ressourcentexte der Wirtschaftlichkeitsdaten; fehlt der Text, gilt der Schlüssel.</summary>
    internal static class WirtschaftlichkeitDatenText
    {
        internal static string In(string schluessel, CultureInfo kultur)
        {
            // Only a null result falls back to the key. An empty resource string is returned as it
            // is, and exceptions from the lookup are not caught here.
            return global::WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(schluessel, kultur) ?? schluessel;
        }
    }
}
