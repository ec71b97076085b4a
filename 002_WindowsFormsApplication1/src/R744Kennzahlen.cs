using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// R744-Kennzahlen der simulierten Einheiten, aus den R744-Ergebnisfeldern.
    /// Alle Gesamtkennzahlen rechnen hier von den Einzelanlagen aus, nie von
    /// einer eigenen Summe daneben.
    /// </summary>
    public static class R744Kennzahlen
    {
        /// <summary>Eine R744-Einzelanlage.</summary>
        public sealed class Geraet
        {
            public string Bezeichner = "";
            /// <summary>Systemvariante der Einheit.</summary>
            public string Systemvariante;
            /// <summary>Faktor der Systemvariante.</summary>
            public double? Variantenfaktor;
            /// <summary>Woher die Kennlinie kommt; nur zur Einordnung, kein
            /// Qualitaetsurteil.</summary>
            public string Herkunft;

            /// <summary>Stunden im unterkritischen Betrieb.</summary>
            public int StundenSub;
            /// <summary>Stunden im transkritischen Betrieb.</summary>
            public int StundenTrans;
            /// <summary>Stunden am Hochdruckdeckel.</summary>
            public int StundenDeckel;
            /// <summary>Gesperrte Stunden.</summary>
            public int StundenGesperrt;
            /// <summary>Stunden an der Grenze.</summary>
            public int StundenGrenze;
            /// <summary>Mittlerer Hochdruck im Transkritischen (bar).</summary>
            public double? HochdruckMittel;

            /// <summary>Kaelte (MWh) im Unter- und im Transkritischen.</summary>
            public double KaelteSub, KaelteTrans;
            /// <summary>Strom (MWh) im Unter- und im Transkritischen.</summary>
            public double StromSub, StromTrans;

            public double Kaelte => KaelteSub + KaelteTrans;
            public double Strom => StromSub + StromTrans;
            /// <summary>
            /// Ratio of the summed cold to the summed power, so a unit without power yields null
            /// rather than dividing by zero.
            /// </summary>
            public double? Eer => Quotient(Kaelte, Strom);
            public double? EerSub => Quotient(KaelteSub, StromSub);
            public double? EerTrans => Quotient(KaelteTrans, StromTrans);
            /// <summary>Ob die Einheit in eine Variante einzuordnen ist.</summary>
            public bool MitVariante;

            /// <summary>Mittlerer Mitteldruck (bar).</summary>
            public double? MitteldruckMittel;
            /// <summary>Mittlerer Flashgasanteil.</summary>
            public double? FlashgasanteilMittel;
            /// <summary>Mittlerer Ejektorhub (bar).</summary>
            public double? EjektorhubMittel;
            /// <summary>Stunden mit Parallelverdichter.</summary>
            public int StundenParallel;
            /// <summary>Stunden mit Ejektor.</summary>
            public int StundenEjektor;
            /// <summary>Stunden im Bypass.</summary>
            public int StundenBypass;

            // WRG: Waermerueckgewinnung der Einheit.
            /// <summary>WRG-Waerme (MWh).</summary>
            public double? WrgWaerme;
            /// <summary>Mehrstrom der WRG (MWh).</summary>
            public double? WrgMehrstrom;
            /// <summary>Mittlerer Hochdruck der WRG (bar).</summary>
            public double? WrgHochdruckMittel;
            /// <summary>Mittlere Grenzleistungszahl der WRG.</summary>
            public double? WrgGrenzleistungszahl;
            /// <summary>Stunden mit Anhebung bzw. am Deckel.</summary>
            public int WrgStundenAnhebung, WrgStundenDeckel;
            /// <summary>Ob die Einheit eine WRG hat.</summary>
            public bool MitWrg;
        }

        /// <summary>
        /// A null variant passes a null result on, which yields an empty list.
        /// </summary>
        public static List<Geraet> Geraete(VariantenDaten v) => Geraete(v?.Ergebnis);

        public static List<Geraet> Geraete(ErgebnisModel e)
        {
            List<Geraet> liste = new List<Geraet>();
            // A missing result or a missing machine list gives an empty list instead of an
            // exception.
            foreach (var k in e?.Kaeltemaschinen ?? new List<ErgebnisKaeltemaschineModel>())
            {
                // Non-R744 machines are skipped, so every total below covers R744 units only.
                if (!ErgebnisR744Schema.HatR744(k)) // keine R744-Maschine
                    continue;
                liste.Add(
                    new Geraet
                    {
                        Bezeichner = k.Bezeichner ?? "",
                        Systemvariante = k.R744_Systemvariante,
                        Variantenfaktor = k.R744_Variantenfaktor,
                        Herkunft = k.R744_Kennlinie_Herkunft,
                        StundenSub = k.R744_Stunden_Subkritisch ?? 0,
                        StundenTrans = k.R744_Stunden_Transkritisch ?? 0,
                        StundenDeckel = k.R744_Stunden_Hochdruckdeckel ?? 0,
                        StundenGesperrt = k.R744_Stunden_Gesperrt ?? 0,
                        StundenGrenze = k.R744_Stunden_Grenze ?? 0,
                        HochdruckMittel = k.R744_Hochdruck_Mittel_bar,
                        KaelteSub = k.R744_Kaelte_Subkritisch_MWh ?? 0,
                        KaelteTrans = k.R744_Kaelte_Transkritisch_MWh ?? 0,
                        StromSub = k.R744_Strom_Subkritisch_MWh ?? 0,
                        StromTrans = k.R744_Strom_Transkritisch_MWh ?? 0,
                        MitVariante = ErgebnisR744SystemvariantenSchema.HatVariante(k),
                        MitteldruckMittel = k.R744_Mitteldruck_Mittel_bar,
                        FlashgasanteilMittel = k.R744_Flashgasanteil_Mittel,
                        EjektorhubMittel = k.R744_Ejektorhub_Mittel_bar,
                        StundenParallel = k.R744_Stunden_Parallelverdichter ?? 0,
                        StundenEjektor = k.R744_Stunden_Ejektor ?? 0,
                        StundenBypass = k.R744_Stunden_Bypass ?? 0,
                        MitWrg = KopplungWrgR744Schema.HatWrg(k),
                        WrgWaerme = k.R744_Wrg_Waerme_MWh,
                        WrgMehrstrom = k.R744_Wrg_Mehrstrom_MWh,
                        WrgHochdruckMittel = k.R744_Wrg_Hochdruck_Mittel_bar,
                        WrgGrenzleistungszahl = k.R744_Wrg_Grenzleistungszahl_Mittel,
                        WrgStundenAnhebung = k.R744_Wrg_Stunden_Anhebung ?? 0,
                        WrgStundenDeckel = k.R744_Wrg_Stunden_Deckel ?? 0,
                    }
                );
            }
            return liste;
        }

        /// <summary>Die R744-Einheiten einer Variante oder null ohne eine.</summary>
        static List<Geraet> G(VariantenDaten v)
        {
            List<Geraet> l = Geraete(v);
            // An empty list becomes null so callers can tell "no unit" (null) apart from a real
            // zero total.
            return l.Count > 0 ? l : null;
        }

        /// <summary>Die einer Systemvariante zuzuordnenden R744-Einheiten.</summary>
        static List<Geraet> GV(VariantenDaten v)
        {
            // Only units assigned to a variant count; if none remain, the result is null, never an
            // empty list.
            List<Geraet> l = G(v)?.Where(g => g.MitVariante).ToList();
            return l?.Count > 0 ? l : null;
        }

        /// <summary>Summe einer Groesse ueber die Varianten-Einheiten;
        /// null ohne eine.</summary>
        public static double? VarianteSumme(
            VariantenDaten v,
            Func<Geraet, double> wert
        )
        {
            List<Geraet> l = GV(v);
            return l == null ? (double?)null : l.Sum(wert);
        }

        /// <summary>Gewichtetes Mittel einer Groesse ueber die
        /// Varianten-Einheiten, die sie liefern; ohne Gewicht das einfache
        /// Mittel; null ohne eine.</summary>
        public static double? VarianteMittel(
            VariantenDaten v,
            Func<Geraet, double?> wert,
            Func<Geraet, double> gewicht
        )
        {
            // Units without a value are dropped before weighting, so they do not shift the average
            // and their weight is not counted.
            List<Geraet> a = GV(v)?.Where(g => wert(g).HasValue).ToList();
            if (a == null || a.Count == 0)
                return null;
            // A single unit returns its own value even when its weight is 0.
            if (a.Count == 1)
                return wert(a[0]);
            double n = a.Sum(gewicht);
            // If all weights are 0, the plain mean is used. Example: values 30 and 40 with weights
            // 1 and 3 give (30+120)/4 = 37.5; with weights 0 and 0 they give 35.
            return n > 0 ? a.Sum(g => gewicht(g) * wert(g).Value) / n : a.Average(g => wert(g).Value);
        }

        /// <summary>
        /// Intermediate pressure is weighted by each unit's cold, so units that deliver more count
        /// more.
        /// </summary>
        public static double? MitteldruckMittel(VariantenDaten v) =>
            VarianteMittel(v, g => g.MitteldruckMittel, g => g.Kaelte);

        /// <summary>Mittlerer Flashgasanteil der Varianten-Einheiten in
        /// Prozent, gewichtet mit der Kaelte.</summary>
        public static double? FlashgasanteilProzent(VariantenDaten v) =>
            VarianteMittel(v, g => g.FlashgasanteilMittel, g => g.Kaelte) is double x
                ? x * 100
                : (double?)null;

        /// <summary>
        /// Lift is weighted by ejector hours, so a unit that never ran its ejector only counts
        /// through the plain-mean fallback.
        /// </summary>
        public static double? EjektorhubMittel(VariantenDaten v) =>
            VarianteMittel(v, g => g.EjektorhubMittel, g => g.StundenEjektor);

        /// <summary>Summe einer Groesse ueber alle Einheiten; null ohne.</summary>
        public static double? Summe(VariantenDaten v, Func<Geraet, double> wert)
        {
            List<Geraet> l = G(v);
            return l == null ? (double?)null : l.Sum(wert);
        }

        /// <summary>Summe einer Groesse ueber die Einheiten MIT WRG;
        /// null ohne eine.</summary>
        public static double? WrgSumme(
            VariantenDaten v,
            Func<Geraet, double?> wert
        )
        {
            // A unit must both have heat recovery and supply the value; without any such unit the
            // result is null, not 0.
            List<Geraet> l = G(v)?.Where(g => g.MitWrg && wert(g).HasValue).ToList();
            return l == null || l.Count <= 0 ? (double?)null : l.Sum(g => wert(g).Value);
        }

        /// <summary>Mittelwert einer Groesse ueber die Einheiten MIT WRG,
        /// gewichtet mit <paramref name="gewicht"/>; null ohne eine.</summary>
        public static double? WrgMittel(
            VariantenDaten v,
            Func<Geraet, double?> wert,
            Func<Geraet, double> gewicht
        )
        {
            // Same selection as WrgSumme, so units without heat recovery never affect the average.
            List<Geraet> a = G(v)?.Where(g => g.MitWrg && wert(g).HasValue).ToList();
            if (a == null || a.Count == 0)
                return null;
            if (a.Count == 1)
                return wert(a[0]);
            double n = a.Sum(gewicht);
            return n > 0 ? a.Sum(g => gewicht(g) * wert(g).Value) / n : a.Average(g => wert(g).Value);
        }

        /// <summary>Mittlerer WRG-Hochdruck, gewichtet mit der WRG-Waerme
        /// je Einheit.</summary>
        public static double? WrgHochdruckMittel(VariantenDaten v) =>
            WrgMittel(v, g => g.WrgHochdruckMittel, g => g.WrgWaerme ?? 0);

        public static double? WrgGrenzleistungszahlMittel(VariantenDaten v) =>
            WrgMittel(v, g => g.WrgGrenzleistungszahl, g => g.WrgWaerme ?? 0);

        /// <summary>Mittlerer Hochdruck im Transkritischen, gewichtet mit
        /// den Transkritisch-Stunden je Einheit; null ohne eine.</summary>
        public static double? HochdruckMittel(VariantenDaten v)
        {
            // Only units with transcritical hours and a pressure value count, so the hours in the
            // denominator are always positive. Example: 80 bar over 100 h and 90 bar over 300 h
            // give 87.5 bar.
            List<Geraet> l = G(v)?.Where(g => g.StundenTrans > 0 && g.HochdruckMittel.HasValue).ToList();
            return l == null || l.Count == 0
                ? (double?)null
                : l.Sum(g => g.HochdruckMittel.Value * g.StundenTrans) / l.Sum(g => g.StundenTrans);
        }

        /// <summary>EER = Kaelte / Strom; null ohne eine R744-Einheit.</summary>
        public static double? Eer(VariantenDaten v)
        {
            List<Geraet> l = G(v);
            // The ratio of the sums, not the mean of each unit's ratio, so large units dominate;
            // if total power is 0, the result is null.
            return l == null ? (double?)null : Quotient(l.Sum(g => g.Kaelte), l.Sum(g => g.Strom));
        }

        public static double? EerSub(VariantenDaten v)
        {
            List<Geraet> l = G(v);
            return l == null
                ? (double?)null
                : Quotient(l.Sum(g => g.KaelteSub), l.Sum(g => g.StromSub));
        }

        public static double? EerTrans(VariantenDaten v)
        {
            List<Geraet> l = G(v);
            return l == null
                ? (double?)null
                : Quotient(l.Sum(g => g.KaelteTrans), l.Sum(g => g.StromTrans));
        }

        /// <summary>Anteil der Transkritisch-Stunden an den Unter- plus
        /// Transkritisch-Stunden, in Prozent.</summary>
        public static double? AnteilTranskritischProzent(VariantenDaten v)
        {
            List<Geraet> l = G(v);
            if (l == null)
                return null;
            int betrieb = l.Sum(g => g.StundenSub + g.StundenTrans);
            // Capped and locked hours are not in the denominator. Example: 300 transcritical of
            // 1000 sub- plus transcritical hours gives 30; if there are no operating hours, the
            // result is null.
            return betrieb <= 0 ? (double?)null : l.Sum(g => g.StundenTrans) * 100.0 / betrieb;
        }

        /// <summary>
        /// Null for a denominator of 0 or below.
        /// </summary>
        static double? Quotient(double z, double n) => n > 0 ? z / n : (double?)null;
    }
}
