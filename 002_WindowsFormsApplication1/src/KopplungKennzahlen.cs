using WindowsFormsApplication1;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Kopplungskennzahlen je Gerät und gesamt.
    /// Alle Größen in MWh (bzw. dimensionslos bei der Leistungszahl).
    /// </summary>
    public static class KopplungKennzahlen
    {
        /// <summary>Die Kennzahlen, die je Gerät erwartet werden.</summary>
        public sealed class Geraet
        {
            /// <summary>
            /// Decides whether GeraeteDerArt puts the device in the heat pump group or the chiller
            /// group.
            /// </summary>
            public bool IstWaermepumpe;             // WP; sonst Kältemaschine
            public double Kaelte;                   // MWh
            public double Waerme;                   // MWh
            public double WaermeHeizung;
            public double WaermeBrauchwasser;
            public double WaermeProzess;
            public double Strom;                    // MWh
            /// <summary>
            /// Only this part, plus a share of Hilfsstrom, counts as cooling electricity in
            /// KaelteanteilDerKopplung.
            /// </summary>
            public double StromKaelte;              // auf den Zweig Kälte entfallender Anteil
            public double Hilfsstrom;               // MWh
            public double UeberschussWaerme;        // MWh
            public double UeberschussKaelte;        // MWh
            public int Stunden;                     // Kopplungsstunden
            public int Hubstunden;
            /// <summary>
            /// Takes precedence over the computed value in GesamtleistungszahlGeraet, even when
            /// electricity is zero.
            /// </summary>
            public double? GeraetewertGespeichert;  // gespeicherter Gerätewert

            /// Wärme und Kälte je Strom einschließlich Hilfsstrom
            public double? Gesamtleistungszahl =>
                Quotient(Waerme + Kaelte, Strom + Hilfsstrom);

            /// Der gespeicherte Gerätewert, sonst Wärme und Kälte je Strom
            /// ohne Hilfsstrom.
            public double? GesamtleistungszahlGeraet =>
                GeraetewertGespeichert ?? Quotient(Waerme + Kaelte, Strom);

            /// Anteil der Wärme gegenüber dem Wärmeüberschuss in Prozent
            public double? KopplungsanteilProzent =>
                Anteil(Waerme, UeberschussWaerme);

            /// <summary>
            /// Never null, since missing names are replaced by the empty string.
            /// </summary>
            public string Bezeichner = "";
        }

        /// <summary>Die Kennzahlen aller Geräte, für die Kopplungswerte vorliegen.</summary>
        public static List<Geraet> Geraete(ErgebnisModel e)
        {
            // Chillers are added before heat pump modules, so the list keeps that order.
            var liste = new List<Geraet>();
            // A missing result yields an empty list, so callers can always sum over it.
            if (e == null) return liste;

            // Kältemaschinen
            foreach (var k in e.Kaeltemaschinen ?? new List<ErgebnisKaeltemaschineModel>())
            {
                // Only entries with coupling hours are taken; a null entry or one without hours is
                // skipped, while hours of zero still count. All other missing figures become 0.
                if (k == null || !k.Kopplung_Stunden.HasValue) continue;
                liste.Add(new Geraet
                {
                    Bezeichner = k.Bezeichner ?? "",
                    IstWaermepumpe = false,
                    Kaelte = k.Kopplung_Kaelte_MWh ?? 0, Waerme = k.Kopplung_Waerme_MWh ?? 0,
                    WaermeHeizung = k.Kopplung_Waerme_Heizung_MWh ?? 0,
                    WaermeBrauchwasser = k.Kopplung_Waerme_Brauchwasser_MWh ?? 0,
                    WaermeProzess = k.Kopplung_Waerme_Prozess_MWh ?? 0,
                    Strom = k.Kopplung_Strom_MWh ?? 0, StromKaelte = k.Kopplung_Strom_Kaelte_MWh ?? 0,
                    Hilfsstrom = k.Kopplung_Hilfsstrom_MWh ?? 0,
                    UeberschussWaerme = k.Kopplung_Ueberschuss_Waerme_MWh ?? 0,
                    UeberschussKaelte = k.Kopplung_Ueberschuss_Kaelte_MWh ?? 0,
                    Stunden = k.Kopplung_Stunden ?? 0, Hubstunden = k.Kopplung_Hub_Stunden ?? 0,
                    GeraetewertGespeichert = k.Kopplung_Gesamtleistungszahl_Geraet
                });
            }

            // Wärmepumpen-Module
            foreach (var m in e.Waermepumpe?.Module ?? new List<ErgebnisWaermepumpeModulModel>())
            {
                // Same rule as for chillers: heat pump modules without coupling hours are left out
                // of every figure.
                if (m == null || !m.Kopplung_Stunden.HasValue) continue;
                liste.Add(new Geraet
                {
                    Bezeichner = m.Modul ?? "",
                    IstWaermepumpe = true,
                    Kaelte = m.Kopplung_Kaelte_MWh ?? 0, Waerme = m.Kopplung_Waerme_MWh ?? 0,
                    WaermeHeizung = m.Kopplung_Waerme_Heizung_MWh ?? 0,
                    WaermeBrauchwasser = m.Kopplung_Waerme_Brauchwasser_MWh ?? 0,
                    WaermeProzess = m.Kopplung_Waerme_Prozess_MWh ?? 0,
                    Strom = m.Kopplung_Strom_MWh ?? 0, StromKaelte = m.Kopplung_Strom_Kaelte_MWh ?? 0,
                    Hilfsstrom = m.Kopplung_Hilfsstrom_MWh ?? 0,
                    UeberschussWaerme = m.Kopplung_Ueberschuss_Waerme_MWh ?? 0,
                    UeberschussKaelte = m.Kopplung_Ueberschuss_Kaelte_MWh ?? 0,
                    Stunden = m.Kopplung_Stunden ?? 0, Hubstunden = m.Kopplung_Hub_Stunden ?? 0,
                    GeraetewertGespeichert = m.Kopplung_Gesamtleistungszahl_Geraet
                });
            }

            return liste;
        }

        /// <summary>Nur die Geräte einer Art — wo es sie gibt.</summary>
        public static List<Geraet> GeraeteDerArt(ErgebnisModel e, bool waermepumpe)
        {
            // Each call rebuilds the device list from the result model, so the result reflects the
            // model at the time of the call.
            var l = Geraete(e).Where(g => g.IstWaermepumpe == waermepumpe).ToList();
            // An empty list becomes null on purpose: Summe, Gesamtleistungszahl and the other list
            // helpers pass null through, so a missing device type shows as "no value" instead of
            // zero.
            return l.Count == 0 ? null : l;
        }

        /// <summary>Summe einer Größe über alle Geräte; null, wenn es keine Geräte gibt.</summary>
        public static double? Summe(List<Geraet> l, System.Func<Geraet, double> wert)
            => l == null ? (double?)null : l.Sum(wert);

        /// <summary>Summe einer Größe; null, wenn sie fehlt oder nicht positiv ist.</summary>
        public static double? SummePositiv(List<Geraet> l, System.Func<Geraet, double> wert)
        {
            double? s = Summe(l, wert);
            // Zero and negative sums both become null, so a total that cancels out shows as "no
            // value".
            return s.HasValue && s.Value > 0 ? s : (double?)null;
        }

        /// <summary>Gesamtleistungszahl der Geräte einschließlich Hilfsstrom; null, wenn
        /// kein Strom vorliegt.</summary>
        public static double? Gesamtleistungszahl(List<Geraet> l)
            => l == null ? (double?)null
                         : Quotient(l.Sum(g => g.Waerme + g.Kaelte), l.Sum(g => g.Strom + g.Hilfsstrom));

        /// <summary>Der Gerätewert: bei genau einem Gerät mit gespeichertem Wert dieser,
        /// sonst Wärme und Kälte je Strom ohne Hilfsstrom.</summary>
        public static double? GesamtleistungszahlGeraet(List<Geraet> l)
        {
            if (l == null) return null;
            // The stored device value is used only when the list holds exactly one device; with
            // two or more, stored values are ignored and the ratio is recomputed from the sums,
            // e.g. heat 30 + cold 10 over electricity 8 gives 5.
            return l.Count == 1 && l[0].GeraetewertGespeichert.HasValue
                ? l[0].GeraetewertGespeichert
                : Quotient(l.Sum(g => g.Waerme + g.Kaelte), l.Sum(g => g.Strom));
        }

        /// <summary>Kopplungsanteil gesamt: Wärme gegenüber dem Wärmeüberschuss in Prozent.
        /// null, wenn weder Wärme noch Überschuss.</summary>
        public static double? KopplungsanteilProzent(List<Geraet> l)
            => l == null ? (double?)null
                         : Anteil(l.Sum(g => g.Waerme), l.Sum(g => g.UeberschussWaerme));

        /// <summary>Kälteanteil der Kopplung in MWh: die Kälte aller Geräte und der auf
        /// die Kälte entfallende Strom samt Hilfsstromanteil. null, wenn es keine Geräte
        /// oder keine Kälte gibt.</summary>
        public static (double Kaelte, double Strom)? KaelteanteilDerKopplung(ErgebnisModel e)
        {
            var l = Geraete(e);
            double kaelte = l.Sum(g => g.Kaelte);
            // Checked after summing, so an empty list and a list with zero or negative total cold
            // both return null; no electricity share is reported without cold.
            if (l.Count == 0 || kaelte <= 0) return null;
            // The auxiliary electricity is split per device in proportion to cold against heat
            // plus cold, e.g. heat 30, cold 10, auxiliary 2 gives 2 * 10 / 40 = 0.5 MWh for cold,
            // added to that device's StromKaelte.
            return (kaelte, l.Sum(g => g.StromKaelte + HilfsstromKaelteanteil(g)));
        }

        /// <summary>Hilfsstromanteil des Kälte-Zweigs: der Hilfsstrom im Verhältnis der
        /// Kälte zu Wärme und Kälte.</summary>
        private static double HilfsstromKaelteanteil(Geraet g)
            => g.Waerme + g.Kaelte > 0 ? g.Hilfsstrom * g.Kaelte / (g.Waerme + g.Kaelte) : 0;

        /// <summary>
        /// Returns null instead of dividing when the denominator is zero or negative, so a device
        /// or list without electricity yields no ratio rather than infinity or NaN.
        /// </summary>
        private static double? Quotient(double zaehler, double nenner)
            => nenner > 0 ? zaehler / nenner : (double?)null;

        /// <summary>Genutzt gegen Überschuss, je in Prozent.</summary>
        private static double? Anteil(double genutzt, double ueberschuss)
            => genutzt + ueberschuss > 0 ? genutzt / (genutzt + ueberschuss) * 100d
                                         : (double?)null;
    }
}
