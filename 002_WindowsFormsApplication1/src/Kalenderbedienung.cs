using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Bedienung der Konditionierungskalender: das Jahr eines Kalenders Tag für Tag im Raster
    /// des Arbeitsstands, mit der Regel, die an jedem Tag gilt.
    /// </summary>
    public static class Kalenderbedienung
    {
        /// <summary>Die Quelle eines Tags, an dem keine Regel gilt.</summary>
        public const string QUELLE_GRUNDWOCHE = "GRUNDWOCHE";

        /// <summary>Die Art der Ferienzeiträume.</summary>
        public const string ART_FERIEN = "FERIEN";

        /// <summary>Die Art der Zeiträume außerhalb der Saison.</summary>
        public const string ART_SAISON = "SAISON";

        /// <summary>Die Wochenendtage des Arbeitsstands (0 = Montag … 6 = Sonntag).</summary>
        public static IReadOnlyList<int> Wochenendtage(Konditionierungsarbeitsstand stand)
        {
            if (stand == null) throw new ArgumentNullException(nameof(stand));
            return stand.Wochenendtage;
        }

        /// <summary>
        /// Die 365 Tage des Jahres im Raster des Arbeitsstands für die Größe am Ort. Jeder Tag ist
        /// Grundwoche oder Wochenende nach seinem Wochentag; darüber legen sich die Ferien der
        /// Ebene und dann die Regeln des Kalenders, eine höher rangige über eine niedrigere. Eine
        /// Zone ohne eigenen Kalender der Größe nimmt den des Gebäudes, ebenso ohne eigene Ferien
        /// die des Gebäudes. Ein Tag unter einer Regel, deren Angabe nicht greift, ist nicht wirksam.
        /// </summary>
        public static IReadOnlyList<Rastertag> Jahresraster(Konditionierungsarbeitsstand stand, Konditionierungsort ort)
        {
            if (stand == null) throw new ArgumentNullException(nameof(stand));
            if (ort == null) throw new ArgumentNullException(nameof(ort));
            Konditionierungsstand ebene = stand.Ebene(ort.Zone)
                ?? throw new ArgumentException("Die Zone " + ort.Zone + " fehlt.", nameof(ort));
            Gemeinjahrkalender raster = stand.Kalender;
            Konditionierungskalender kalender = ebene.Kalender(ort.Groesse) ?? stand.Gebaeude.Kalender(ort.Groesse);
            IReadOnlyList<Kalenderregel> ferien = ebene.Ferienliste.Count > 0 ? ebene.Ferienliste : stand.Gebaeude.Ferienliste;

            var tage = new Rastertag[365];
            for (int k = 0; k < tage.Length; k++)
            {
                Feiertage.Datum(k + 1, out int monat, out int tagImMonat);
                int wochentag = (raster.W0 + k) % 7;
                tage[k] = new Rastertag(k + 1, monat, tagImMonat, wochentag,
                    stand.Wochenendtage.Contains(wochentag) ? Rastertagart.Wochenende : Rastertagart.Grundwoche,
                    QUELLE_GRUNDWOCHE, null, null);
            }

            // Holidays lie under every calendar rule, whatever their own rank.
            foreach (Kalenderregel f in ferien)
                Belegen(tage, f, raster, stand.Wochenendtage, null, true);
            if (kalender != null)
            {
                IReadOnlyList<double> standard = kalender.Standardwoche;
                foreach (Kalenderregel r in kalender.Perioden.OrderBy(r => r.Rang))
                    Belegen(tage, r, raster, stand.Wochenendtage, r.Rang, r.Angabe.Greift(standard));
            }
            return tage;
        }

        /// <summary>Legt die Regel auf ihre Tage: ein Feiertag auf seinen Tag, ein Zeitraum von Beginn bis Ende (über den Jahreswechsel, wo das Ende vor dem Beginn liegt).</summary>
        private static void Belegen(Rastertag[] tage, Kalenderregel regel, Gemeinjahrkalender raster,
            IReadOnlyList<int> wochenende, int? rang, bool wirksam)
        {
            IEnumerable<int> jahrestage;
            if (regel.IstFeiertag)
            {
                int t = Feiertage.Jahrestag(regel.Feiertagsregel, raster);
                jahrestage = t >= 1 && t <= 365 ? new[] { t } : Array.Empty<int>();
            }
            else
                jahrestage = regel.Beginn <= regel.Ende
                    ? Enumerable.Range(regel.Beginn, regel.Ende - regel.Beginn + 1)
                    : Enumerable.Range(regel.Beginn, 365 - regel.Beginn + 1).Concat(Enumerable.Range(1, regel.Ende));
            string quelle = string.IsNullOrWhiteSpace(regel.Bezeichner) ? regel.Art : regel.Bezeichner;
            foreach (int t in jahrestage)
            {
                Rastertag alt = tage[t - 1];
                tage[t - 1] = alt with
                {
                    Art = Art(regel, wochenende.Contains(alt.Wochentag)),
                    Quelle = quelle,
                    Rang = rang,
                    Regel = regel,
                    Wirksam = wirksam,
                };
            }
        }

        /// <summary>Die Tagart unter einer Regel: Feiertag, Ferien, außerhalb der Saison; ein anderer Zeitraum lässt die Art des Wochentags.</summary>
        private static Rastertagart Art(Kalenderregel regel, bool wochenende)
        {
            if (regel.IstFeiertag) return Rastertagart.Feiertag;
            if (string.Equals(regel.Art?.Trim(), ART_FERIEN, StringComparison.OrdinalIgnoreCase)) return Rastertagart.Ferien;
            if (string.Equals(regel.Art?.Trim(), ART_SAISON, StringComparison.OrdinalIgnoreCase)) return Rastertagart.Saison;
            return wochenende ? Rastertagart.Wochenende : Rastertagart.Grundwoche;
        }
    }
}
