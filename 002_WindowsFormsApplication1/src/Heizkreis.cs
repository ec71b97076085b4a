using System.Collections.Generic;
using static WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>Ein Kreislauf-Projekt: die zusammen gefahrenen Gebäude. Sein Vorlauf und sein
    /// Rücklauf sind je Stunde die nach dem Bedarf gewichteten Mittel der angeschlossenen Gebäude,
    /// die in dieser Stunde Bedarf haben.</summary>
    internal abstract class Kreisprojekt
    {
        /// <summary>
        /// Only the derived classes can create a project, and only through their Bilden methods.
        /// </summary>
        private protected Kreisprojekt() { }

        /// <summary>
        /// Combines the hourly series of the coupled circuits. Every circuit series and every
        /// demand array must hold at least 8760 entries.
        /// </summary>
        private protected void ReihenBilden(IReadOnlyList<KeyValuePair<Kreisergebnis, double[]>> gekoppelt)
        {
            double[] vl = new double[8760];
            double[] rl = new double[vl.Length];
            double summeVl = 0, summeRl = 0, summeUL = 0;
            int gesamt = 0;
            for (int h = 0; h < 8760; h++)
            {
                double wBelegt = 0, summeVlW = 0, summeRlW = 0, ulB = 0;
                int belegt = 0;
                Kreisergebnis nurEiner = null;
                foreach (var (kreis, bedarf) in gekoppelt)
                {
                    // This is taken before the demand check. The hour's limited share is therefore
                    // the highest over all coupled buildings, including those without demand in
                    // this hour.
                    if (kreis.UebergabeBegrenztAnteil[h] > ulB)
                        ulB = kreis.UebergabeBegrenztAnteil[h];
                    double w = bedarf[h];
                    // The negated test also drops NaN demand. Zero or negative demand, or a NaN
                    // flow temperature, leaves the building out of this hour's mean.
                    if (!(w > 0) || double.IsNaN(kreis.VorlaufC[h]))
                        continue;
                    belegt++;
                    nurEiner = kreis;
                    wBelegt += w;
                    summeVlW += w * kreis.VorlaufC[h];
                    summeRlW += w * kreis.RuecklaufC[h];
                }
                summeUL += ulB;
                // If no building contributes, the hour is NaN and counts neither in Stunden nor in
                // the mean temperatures.
                if (belegt == 0)
                {
                    vl[h] = double.NaN;
                    rl[h] = double.NaN;
                    continue;
                }
                // Weighted by demand: weights 2 and 6 at 70 °C and 50 °C give (140 + 300) / 8 = 55
                // °C. A single building's value is taken as it stands.
                vl[h] = belegt == 1 ? nurEiner.VorlaufC[h] : summeVlW / wBelegt;
                rl[h] = belegt == 1 ? nurEiner.RuecklaufC[h] : summeRlW / wBelegt;
                summeVl += vl[h];
                summeRl += rl[h];
                gesamt++;
            }
            VorlaufC = vl;
            RuecklaufC = rl;
            Stunden = gesamt;
            // Averaged over active hours only; NaN when there is none.
            VorlaufMittelC = gesamt > 0 ? summeVl / gesamt : double.NaN;
            RuecklaufMittelC = gesamt > 0 ? summeRl / gesamt : double.NaN;
            UebergabeBegrenztStundenH = summeUL;
            // Counts every coupled building, including ones that were never active.
            GekoppelteGebaeude = gekoppelt.Count;
        }

        /// <summary>Vorlauftemperatur am Einspeisepunkt des Kreislaufs, je Stunde.</summary>
        internal double[] VorlaufC { get; private set; }

        /// <summary>Rücklauftemperatur am Einspeisepunkt, je Stunde.</summary>
        internal double[] RuecklaufC { get; private set; }

        /// <summary>In wie vielen Stunden war der Kreislauf aktiv.</summary>
        internal int Stunden { get; private set; }

        /// <summary>Mittlerer Vorlauf über die aktiven Stunden.</summary>
        internal double VorlaufMittelC { get; private set; }

        /// <summary>Mittlerer Rücklauf über die aktiven Stunden.</summary>
        internal double RuecklaufMittelC { get; private set; }

        /// <summary>Summe über alle Stunden des höchsten Anteils, zu dem ein Gebäude in der Stunde
        /// von der Übergabe begrenzt war.</summary>
        internal double UebergabeBegrenztStundenH { get; private set; }

        /// <summary>Wie viele Gebäude an diesem Kreislauf hängen.</summary>
        internal int GekoppelteGebaeude { get; private set; }
    }

    /// <summary>Der Heizkreis, gewichtet nach der Heizlast der Gebäude.</summary>
    internal sealed class HeizkreisProjekt : Kreisprojekt
    {
        private HeizkreisProjekt() { }

        internal static HeizkreisProjekt Bilden(IReadOnlyList<GebaeudeModellErgebnis> ergebnisse)
        {
            var gekoppelt = new List<KeyValuePair<Kreisergebnis, double[]>>();
            if (ergebnisse != null)
            {
                // Null results and buildings without a heating circuit are not coupled.
                foreach (var e in ergebnisse)
                    if (e != null && e.Heizkreis != null)
                        gekoppelt.Add(new KeyValuePair<Kreisergebnis, double[]>(e.Heizkreis, e.HeizlastW));
            }
            // With no coupled building there is no project, so callers get null.
            if (gekoppelt.Count == 0)
                return null;
            var k = new HeizkreisProjekt();
            k.ReihenBilden(gekoppelt);
            return k;
        }
    }

    /// <summary>Der Kühlkreislauf, gewichtet nach dem Kühlbedarf der Gebäude.</summary>
    internal sealed class KuehlkreisProjekt : Kreisprojekt
    {
        private KuehlkreisProjekt() { }

        internal static KuehlkreisProjekt Bilden(IReadOnlyList<GebaeudeModellErgebnis> ergebnisse)
        {
            var gekoppelt = new List<KeyValuePair<Kreisergebnis, double[]>>();
            if (ergebnisse != null)
            {
                // A building is coupled only if it has both a cooling circuit and a cooling demand
                // series.
                foreach (var e in ergebnisse)
                    if (e != null && e.Kuehlkreis != null && e.KuehlbedarfKwh != null)
                        gekoppelt.Add(new KeyValuePair<Kreisergebnis, double[]>(e.Kuehlkreis, e.KuehlbedarfKwh));
            }
            if (gekoppelt.Count == 0)
                return null;
            var k = new KuehlkreisProjekt();
            k.ReihenBilden(gekoppelt);
            return k;
        }
    }
}
