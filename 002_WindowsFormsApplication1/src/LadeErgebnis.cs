using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Wie eine Ladegruppe den Tag verlassen hat: Energien nach Quelle,
    /// Abfahrten, Ladestände und die Stundenkurven.
    /// </summary>
    public sealed class LadegruppenErgebnis
    {
        /// <summary>
        /// May be null. The view gives such entries an empty label, while the export and
        /// GesperrteNetzladungKw skip them.
        /// </summary>
        public Ladegruppe Gruppe { get; internal set; }

        /// <summary>Energie, die in die Batterie ging. kWh.</summary>
        public double LadeenergieKwh { get; internal set; }

        /// <summary>Davon aus PV. kWh.</summary>
        public double LadungPvKwh { get; internal set; }

        /// <summary>Davon aus dem BHKW. kWh.</summary>
        public double LadungBhkwKwh { get; internal set; }

        /// <summary>Davon aus dem Netz. kWh.</summary>
        public double LadungNetzKwh { get; internal set; }

        /// <summary>
        /// Netzladung aus dem Sofortlauf. kWh.
        /// </summary>
        public double LadungNetzSofortKwh { get; internal set; }

        /// <summary>
        /// Netzladung nach Plan. kWh.
        /// </summary>
        public double LadungNetzPlanKwh { get; internal set; }

        /// <summary>
        /// Netzladung aus dem <b>Rückfall</b>. kWh.
        /// </summary>
        public double LadungNetzRueckfallKwh { get; internal set; }

        /// <summary>PV-Anteil der Energie. Prozent.</summary>
        public double PvAnteilProzent { get; internal set; }

        /// <summary>Fahrenergie der Autos. kWh.</summary>
        public double FahrenergieKwh { get; internal set; }

        /// <summary>Ladeverluste. kWh.</summary>
        public double LadeverlusteKwh { get; internal set; }

        /// <summary>
        /// Fremdladung. kWh.
        /// </summary>
        public double FremdladungKwh { get; internal set; }

        public int Abfahrten { get; internal set; }

        /// <summary>Wie viele Abfahrten blieben unter dem Ziel.</summary>
        public int AbfahrtenUnterZiel { get; internal set; }

        /// <summary>Was im Schnitt zum Ziel fehlte. kWh je Abfahrt.</summary>
        public double FehlendeEnergieAbfahrtKwh { get; internal set; }

        /// <summary>Ladestand bei Abfahrt, Mittel über die Abfahrten. Prozent.</summary>
        public double LadestandAbfahrtMittelProzent { get; internal set; }

        public double LadestandAbfahrtMinProzent { get; internal set; }

        /// <summary>Höchste Ladeleistung. kW.</summary>
        public double SpitzenleistungKw { get; internal set; }

        /// <summary>
        /// Wie viel Anteil PV hätte die Ladung im Sofortlauf. Daran
        /// misst sich der Gewinn durch den Verschub.
        /// </summary>
        public double SofortPvAnteilProzent { get; internal set; }

        /// <summary>
        /// Was die Ladung aus dem Netz im Sofortlauf verlangt hätte. kWh.
        /// </summary>
        public double SofortLadungNetzKwh { get; internal set; }

        /// <summary>
        /// Was die Ladegruppe zum Tagesanfang gespeichert hatte. kWh.
        /// </summary>
        public double StandAnfangKwh { get; internal set; }

        /// <summary>Was sie zum Tagesende gespeichert hatte. kWh.</summary>
        public double StandEndeKwh { get; internal set; }

        /// <summary>
        /// Ladeleistung je Stunde. kW.
        /// </summary>
        public double[] LeistungKw { get; internal set; }

        /// <summary>
        /// Aus PV genommener Anteil je Stunde. kW.
        /// </summary>
        public double[] PvKw { get; internal set; }

        /// <summary>Aus dem BHKW genommener. Siehe <see cref="PvKw"/>.</summary>
        public double[] BhkwKw { get; internal set; }

        /// <summary>Aus dem Netz genommener. Siehe <see cref="PvKw"/>.</summary>
        public double[] NetzKw { get; internal set; }

        /// <summary>
        /// Ladestand je Stunde. kWh.
        /// </summary>
        public double[] LadestandKwh { get; internal set; }
    }

    /// <summary>
    /// Ausgang einer Tagesrechnung: die Ladeleistung je Stunde und darüber,
    /// aus welcher Quelle sie kam — <b>PV, BHKW, Netz</b> —, dazu die
    /// Ergebnisse je Ladegruppe.
    /// </summary>
    public sealed class LadeErgebnis
    {
        public double[] LeistungKw { get; internal set; }
        public double[] PvKw { get; internal set; }
        public double[] BhkwKw { get; internal set; }
        public double[] NetzKw { get; internal set; }

        public IReadOnlyList<LadegruppenErgebnis> Gruppen { get; internal set; } = Array.Empty<LadegruppenErgebnis>();

        // Summen der Netzladung über alle Ladegruppen.
        public double LadungNetzKwh => Summe(g => g.LadungNetzKwh);
        public double LadungNetzSofortKwh => Summe(g => g.LadungNetzSofortKwh);
        public double LadungNetzPlanKwh => Summe(g => g.LadungNetzPlanKwh);
        public double LadungNetzRueckfallKwh => Summe(g => g.LadungNetzRueckfallKwh);

        /// <summary>
        /// Netzladung je Stunde aller Ladegruppen, deren Speicher nicht
        /// erlaubt ist. <c>null</c>, wenn es keine solche Gruppe gibt.
        /// </summary>
        public double[] GesperrteNetzladungKw()
        {
            // Stays null until the first blocked group is found, so a null return means "no such
            // group" and not "zero load".
            double[] sum = null;
            foreach (var g in Gruppen)
            {
                // Skips entries without a group definition, groups whose storage is allowed, and
                // groups without a grid curve.
                if (g?.Gruppe == null || g.Gruppe.SpeicherErlaubt || g.NetzKw == null) continue;
                // The length comes from the first blocked group. Later curves that are longer are
                // cut to it, and shorter ones add only their own hours. Example: first curve 24
                // values, next one 25, so hour 24 of the second is dropped.
                if (sum == null) sum = new double[g.NetzKw.Length];
                for (int h = 0; h < sum.Length && h < g.NetzKw.Length; h++)
                    sum[h] += g.NetzKw[h];
            }
            return sum;
        }

        /// <summary>
        /// <see cref="LeistungKw"/> abzüglich <see cref="GesperrteNetzladungKw"/>,
        /// je Stunde nicht unter null.
        /// </summary>
        public double[] SpeicherlastKw()
        {
            // No total curve means no storage load, so the result is null and not an empty array.
            if (LeistungKw == null) return null;

            // Works on a copy so that subtracting does not change LeistungKw in this result.
            var leistung = (double[])LeistungKw.Clone();
            var sperre = GesperrteNetzladungKw();
            // Without blocked groups the copy is returned unchanged. Hours beyond the end of the
            // blocked curve keep their full power.
            if (sperre != null)
                for (int h = 0; h < leistung.Length && h < sperre.Length; h++)
                {
                    leistung[h] -= sperre[h];
                    // Clamped at zero. Example: 5 kW total against 7 kW blocked grid load gives 0,
                    // not −2.
                    if (leistung[h] < 0) leistung[h] = 0;
                }
            return leistung;
        }

        /// <summary>
        /// Adds over every non-null entry in list order. An empty list gives 0.
        /// </summary>
        private double Summe(Func<LadegruppenErgebnis, double> wert)
        {
            double s = 0;
            foreach (var g in Gruppen) if (g != null) s += wert(g);
            return s;
        }
    }
}
