/*
 * Turns the heat pump modules of a result model into flat Geraet records and derives overall
 * figures for a variant from them. Geraete keeps only modules that
 * ErgebnisWaermepumpeR744Schema.HatR744 accepts, and sets missing hour counts to 0. G and GV turn
 * an empty list into null, so every figure is null when there is nothing to aggregate. Averages
 * are weighted by heat or by hours, with fallbacks for a single device or a total weight of zero.
 */
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Hilfsmodell zum Lesen neuer R744-Kennzahlen aus der Ergebnisstatistik.
    /// Alte Varianten ohne diese Felder bleiben dadurch automatisch abwärtskompatibel.
    /// </summary>
    public static class WaermepumpeR744Kennzahlen
    {
        /// <summary>
        /// One record per R744 module. Hour counts are 0 when the result has no value. The other
        /// optional values stay null.
        /// </summary>
        public sealed class Geraet
        {
            public string Bezeichner = "";
            public double Waerme;
            public int StundenSub;
            public int StundenTrans;
            public int StundenDeckel;
            public int StundenNichtErreichbar;
            public double? HochdruckMittel;
            public double? Jaz;
            public double? JazHeizung;
            public double? JazBrauchwasser;
            public double? JazProzess;
            public double? JazKombi;
            public double? RuecklaufMittel;
            public string Systemvariante;
            public bool MitVariante;
            public double? MitteldruckMittel;
            public double? FlashgasanteilMittel;
            public double? EjektorhubMittel;
            public int StundenParallel;
            public int StundenEjektor;
            public int StundenBypass;
        }

        public static System.Collections.Generic.List<Geraet> Geraete(VariantenDaten v)
        {
            // A null variant passes null on, which gives an empty list.
            return Geraete(v?.Ergebnis);
        }

        public static System.Collections.Generic.List<Geraet> Geraete(ErgebnisModel e)
        {
            var ergebnisse = new System.Collections.Generic.List<Geraet>();

            // A null result, a missing Waermepumpe or missing Module all lead to an empty list.
            foreach (var wp in e?.Waermepumpe?.Module ?? new System.Collections.Generic.List<ErgebnisWaermepumpeModulModel>())
            {
                if (!ErgebnisWaermepumpeR744Schema.HatR744(wp))
                    continue;

                ergebnisse.Add(new Geraet
                {
                    Bezeichner = wp.Modul ?? "",
                    Waerme = wp.Waermeproduktion,
                    StundenSub = wp.R744_Stunden_Subkritisch ?? 0,
                    StundenTrans = wp.R744_Stunden_Transkritisch ?? 0,
                    StundenDeckel = wp.R744_Stunden_Hochdruckdeckel ?? 0,
                    StundenNichtErreichbar = wp.R744_Stunden_Vorlauf_Nicht_Erreichbar ?? 0,
                    HochdruckMittel = wp.R744_Hochdruck_Mittel_bar,
                    Jaz = wp.R744_JAZ,
                    JazHeizung = wp.R744_JAZ_Heizung,
                    JazBrauchwasser = wp.R744_JAZ_Brauchwasser,
                    JazProzess = wp.R744_JAZ_Prozess,
                    JazKombi = wp.R744_JAZ_Kombi,
                    RuecklaufMittel = wp.R744_Ruecklauf_Mittel_C,
                    Systemvariante = wp.R744_Systemvariante,
                    MitVariante = ErgebnisR744SystemvariantenSchema.HatVariante(wp),
                    MitteldruckMittel = wp.R744_Mitteldruck_Mittel_bar,
                    FlashgasanteilMittel = wp.R744_Flashgasanteil_Mittel,
                    EjektorhubMittel = wp.R744_Ejektorhub_Mittel_bar,
                    StundenParallel = wp.R744_Stunden_Parallelverdichter ?? 0,
                    StundenEjektor = wp.R744_Stunden_Ejektor ?? 0,
                    StundenBypass = wp.R744_Stunden_Bypass ?? 0,
                });
            }

            return ergebnisse;
        }

        /// <summary>
        /// Returns null instead of an empty list, so callers can chain with ?. and return null
        /// themselves.
        /// </summary>
        private static System.Collections.Generic.List<Geraet> G(VariantenDaten v)
        {
            var geraete = Geraete(v);
            return geraete.Count > 0 ? geraete : null;
        }

        private static System.Collections.Generic.List<Geraet> GV(VariantenDaten v)
        {
            // Keeps only devices for which HatVariante was true. If none remain, the result is
            // null.
            var geraete = G(v)?.Where(g => g.MitVariante).ToList();
            return geraete != null && geraete.Count > 0 ? geraete : null;
        }

        public static double? VarianteSumme(VariantenDaten v, System.Func<Geraet, double> wert)
        {
            var geraete = GV(v);
            return geraete == null ? (double?)null : geraete.Sum(wert);
        }

        public static double? VarianteMittel(VariantenDaten v, System.Func<Geraet, double?> wert, System.Func<Geraet, double> gewicht)
        {
            // Devices without a value are dropped before weighting, so their weight does not
            // dilute the mean.
            var geraete = GV(v)?.Where(g => wert(g).HasValue).ToList();
            if (geraete == null || geraete.Count == 0)
                return null;
            // A single device returns its own value, even when its weight is 0.
            if (geraete.Count == 1)
                return wert(geraete[0]);

            double summeGewicht = geraete.Sum(gewicht);
            // Example: values 40 and 50 with Waerme 100 and 300 give (4000 + 15000) / 400 = 47.5.
            // If every weight is 0, the plain mean is 45.
            return summeGewicht > 0
                ? geraete.Sum(g => gewicht(g) * wert(g).Value) / summeGewicht
                : geraete.Average(g => wert(g).Value);
        }

        public static double? MitteldruckMittel(VariantenDaten v)
            => VarianteMittel(v, g => g.MitteldruckMittel, g => g.Waerme);

        /// <summary>
        /// If VarianteMittel returns null, the multiplication also gives null.
        /// </summary>
        public static double? FlashgasanteilProzent(VariantenDaten v)
            => VarianteMittel(v, g => g.FlashgasanteilMittel, g => g.Waerme) * 100.0;

        /// <summary>
        /// Weighted by ejector hours, not by heat.
        /// </summary>
        public static double? EjektorhubMittel(VariantenDaten v)
            => VarianteMittel(v, g => g.EjektorhubMittel, g => g.StundenEjektor);
        public static double? Summe(VariantenDaten v, System.Func<Geraet, double> wert)
        {
            var geraete = G(v);
            return geraete == null ? (double?)null : geraete.Sum(wert);
        }

        public static double? HochdruckMittel(VariantenDaten v)
        {
            // Only devices with transcritical hours count. Because each has StundenTrans > 0, the
            // divisor is positive.
            var geraete = G(v)?.Where(g => g.StundenTrans > 0 && g.HochdruckMittel.HasValue).ToList();
            if (geraete == null || geraete.Count == 0)
                return null;

            double stunden = geraete.Sum(g => g.StundenTrans);
            return geraete.Sum(g => g.HochdruckMittel.Value * g.StundenTrans) / stunden;
        }

        /// <summary>
        /// Gesamt-Jahresarbeitszahl, gewichtet über die Jahreswärmemengen der einzelnen Verdichter.
        /// </summary>
        public static double? Jaz(VariantenDaten v)
        {
            // Excluding a JAZ of 0 or less keeps the division Waerme / Jaz in the power sum valid.
            var geraete = G(v)?.Where(g => g.Jaz.HasValue && g.Jaz.Value > 0).ToList();
            if (geraete == null || geraete.Count == 0)
                return null;
            if (geraete.Count == 1)
                return geraete[0].Jaz;

            double waerme = geraete.Sum(g => g.Waerme);
            // Power per device is heat divided by JAZ, and the result is total heat over total
            // power. Example: 100 at JAZ 2 and 300 at JAZ 3 give power 50 + 100 = 150, so 400 /
            // 150 ≈ 2.67. If both are zero, the result is null.
            double strom = geraete.Sum(g => g.Waerme / g.Jaz.Value);
            return waerme > 0 && strom > 0 ? waerme / strom : (double?)null;
        }

        public static double? RuecklaufMittel(VariantenDaten v)
        {
            // Same weighting as VarianteMittel, but over all R744 devices, not only those with a
            // variant.
            var geraete = G(v)?.Where(g => g.RuecklaufMittel.HasValue).ToList();
            if (geraete == null || geraete.Count == 0)
                return null;
            if (geraete.Count == 1)
                return geraete[0].RuecklaufMittel;

            // Weighted by Waerme. If the total heat is 0, the plain mean of the return
            // temperatures is used.
            double gewicht = geraete.Sum(g => g.Waerme);
            return gewicht > 0
                ? geraete.Sum(g => g.Waerme * g.RuecklaufMittel.Value) / gewicht
                : geraete.Average(g => g.RuecklaufMittel.Value);
        }
    }
}
