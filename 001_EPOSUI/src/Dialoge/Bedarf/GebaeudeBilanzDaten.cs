/*
 * Defines the data shapes for the building balance view: balance items keyed by dot-separated
 * identifier strings with optional yearly and monthly kWh values (absolute and per m2), chart
 * selections, envelope items and climate figures. GebaeudeKomfortband keeps the comfort band
 * limits in Einstellungen. Values are clamped by Grenze on both read and write and stored as
 * invariant-culture round-trip text. An entry is written only when the value differs from the
 * default. Read and write errors never escape; reads fall back to the default.
 */
using System;
using System.Collections.Generic;
using WindowsFormsApplication1;
using static WindowsFormsApplication1.Dienste;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>Ein Posten der Gebaeudebilanz mit Jahres- und
    /// Monatswerten, absolut und je m2.</summary>
    public sealed record GebaeudeBilanzposten(string Schluessel,
        Bilanzgruppe Gruppe,
        Bilanzstand Stand,
        double? Kwh = null,
        IReadOnlyList<double> MonateKwh = null,
        double? KwhM2 = null,
        IReadOnlyList<double> MonateKwhM2 = null);

    /// <summary>
    /// Bilanzkennung je Simulationssummand.</summary>
    public static class GebaeudeBilanzschluessel
    {
        /// <summary>
        /// Identifiers below are grouped into the arrays further down. SOLAR, KUEHLUNG, HEIZWAERME
        /// and SPEICHER appear in none of those arrays.
        /// </summary>
        public const string TRANSMISSION_WAND = "transmission.wand";
        public const string TRANSMISSION_DACH = "transmission.dach";
        public const string TRANSMISSION_FENSTER = "transmission.fenster";
        public const string TRANSMISSION_BODEN = "transmission.boden";
        public const string LUEFTUNG = "lueftung";
        public const string KUEHLUNG = "kuehlung";
        public const string NACHTAUSKUEHLUNG = "nachtauskuehlung";
        public const string SOLAR = "solar";
        public const string INNERE_PERSONEN = "innere.personen";
        public const string INNERE_GERAETE = "innere.geraete";
        public const string HEIZWAERME = "heizwaerme";
        public const string SPEICHER = "speicher";
        public const string TRANSMISSION_SONSTIGES = "transmission.sonstiges";
        public const string WAERMEBRUECKEN = "waermebruecken";
        public const string AUSTAUSCH_NACHBARZONEN = "austausch.nachbarzonen";
        public const string LUEFTUNG_KALENDER = "lueftung.kalender";
        public const string LUEFTUNG_ZONEN = "lueftung.zonen";
        public const string INNERE_KONSTANT = "innere.konstant";
        public const string SOLAR_NORD = "solar.nord";
        public const string SOLAR_OST = "solar.ost";
        public const string SOLAR_SUED = "solar.sued";
        public const string SOLAR_WEST = "solar.west";
        public const string SOLAR_HORIZONTAL = "solar.horizontal";

        /// <summary>Transmissionssummanden einer Zone.</summary>
        public static readonly string[] TRANSMISSION = new[]
        {
            TRANSMISSION_WAND,
            TRANSMISSION_DACH,
            TRANSMISSION_FENSTER,
            TRANSMISSION_BODEN,
            TRANSMISSION_SONSTIGES,
            WAERMEBRUECKEN,
            AUSTAUSCH_NACHBARZONEN
        };

        /// <summary>Lueftungssummanden einer Zone.</summary>
        public static readonly string[] LUEFTUNG_ALLE = new[]
        {
            LUEFTUNG,
            LUEFTUNG_KALENDER,
            LUEFTUNG_ZONEN,
            NACHTAUSKUEHLUNG
        };

        /// <summary>Innere Waermequellen.</summary>
        public static readonly string[] INNERE = new[]
        {
            INNERE_PERSONEN,
            INNERE_GERAETE,
            INNERE_KONSTANT
        };

        /// <summary>Solarwaerme nach Orientierung.</summary>
        public static readonly string[] SOLAR_ORIENTIERUNGEN = new[]
        {
            SOLAR_NORD,
            SOLAR_OST,
            SOLAR_SUED,
            SOLAR_WEST,
            SOLAR_HORIZONTAL
        };
    }

    /// <summary>
    /// Grenzen des Komfortbands [K], in den Einstellungen gespeichert.</summary>
    public static class GebaeudeKomfortband
    {
        /// <summary>Vorgabewert [K].</summary>
        public const double VORGABE_K = 1.0;
        /// <summary>Obergrenze [K].</summary>
        public const double MAX_K = 10.0;

        /// <summary>Einstellung der unteren Grenze.</summary>
        public const string SCHLUESSEL_UNTEN = "Gebaeudesimulation.Komfortband.Unten_K";
        /// <summary>Einstellung der oberen Grenze.</summary>
        public const string SCHLUESSEL_OBEN = "Gebaeudesimulation.Komfortband.Oben_K";

        /// <summary>Aktuelle Grenzen aus den Einstellungen.</summary>
        public static (double Unten, double Oben) Lies()
        {
            // Each limit is read on its own, so a missing or unreadable entry resets only that
            // limit to the default.
            return (Wert(SCHLUESSEL_UNTEN), Wert(SCHLUESSEL_OBEN));
        }

        /// <summary>Schreibt die Grenzen; der Vorgabewert entfernt den
        /// Eintrag.</summary>
        public static void Schreib(double unten, double oben)
        {
            // Both limits pass through Setze, which clamps them first. A value that clamps to
            // exactly 1.0 removes its entry instead of storing it.
            Setze(SCHLUESSEL_UNTEN, unten);
            Setze(SCHLUESSEL_OBEN, oben);
        }

        /// <summary>Auf 0 bis MAX_K begrenzt; NaN und Unendlich ergeben den
        /// Vorgabewert.</summary>
        public static double Grenze(double k)
        {
            // Examples: -3 gives 0, 12.5 gives 10, and NaN or infinity gives 1.0. Values already
            // inside 0 to 10 are returned unchanged.
            return double.IsNaN(k) || double.IsInfinity(k)
                ? VORGABE_K : Math.Min(Math.Max(k, 0.0), MAX_K);
        }

        /// <summary>
        /// Never throws. Any exception from the settings access yields VORGABE_K.
        /// </summary>
        private static double Wert(string schluessel)
        {
            try
            {
                // If this yields null or text that does not parse, TryParse returns false and the
                // default applies.
                string wert = Einstellungen.Lies(schluessel, null);
                // Invariant culture matches the "R" text written by Setze, so a value like 2.5
                // round-trips regardless of the UI locale. The parsed value is clamped again
                // because stored text may lie outside 0 to 10.
                return double.TryParse(wert, System.Globalization.NumberStyles.Float,
                    System.Globalization.CultureInfo.InvariantCulture, out double k)
                    ? Grenze(k) : VORGABE_K;
            }
            catch (Exception) { return VORGABE_K; }
        }

        private static void Setze(string schluessel, double k)
        {
            // Clamping happens before the default check, so NaN or 1.0 both end up deleting the
            // entry.
            k = Grenze(k);
            try
            {
                // The exact comparison works because Grenze returns VORGABE_K unchanged for NaN,
                // infinity and 1.0 itself.
                if (k == VORGABE_K)
                    Einstellungen.Loesche(schluessel);
                else
                    Einstellungen.Schreib(schluessel,
                        k.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception) { /* Einstellung nicht beschreibbar */ }
        }
    }

    /// <summary>Auswahl eines Gebaeudediagramms.</summary>
    public sealed record GebaeudeGrafikwahl(GebaeudeGrafikart Art,
        bool JeM2,
        int Zone,
        bool Kuehllast,
        Energieeinheit Einheit = null,
        bool OhneTitel = false);

    #region ..Gebaeude-Bilanzdaten..
    /// <summary>
    /// Numeric fields are optional. Null means the value was not supplied.
    /// </summary>
    public sealed record GebaeudeHuellposten(string Art,
        double? FlaecheM2 = null,
        double? UMittel = null,
        double? HtWk = null);

    public static class GebaeudeHuellart
    {
        public const string FENSTER = "fenster";
        public const string DACH = "dach";
        public const string WAND = "wand";
        public const string ERDREICH = "erdreich";
        public const string SONSTIGES = "sonstiges";

        /// <summary>
        /// Lists four kinds; SONSTIGES is defined above but not part of this array.
        /// </summary>
        public static readonly string[] ALLE = new[]
        {
            FENSTER,
            DACH,
            WAND,
            ERDREICH
        };
    }

    /// <summary>
    /// Temperatures are given as minimum, mean and maximum. Irradiation is optional, and Region
    /// defaults to an empty string.
    /// </summary>
    public sealed record GebaeudeKlimakennwerte(double MinC,
        double MittelC,
        double MaxC,
        double? EinstrahlungKwhM2 = null,
        string Region = "");
    #endregion
}
