using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Grenzwerte eines Wärmepumpengeräts (<see cref="Geraetegrenzwerte"/>) aus seinen Kühlrechnungs-Spalten
    /// (<see cref="Geraetespalten"/>). Was das Gerät nicht führt, bleibt NaN (Herkunft
    /// <see cref="Geraetegrenzherkunft.Fehlt"/>); es werden keine Werte erfunden.
    /// </summary>
    internal static class Geraetegrenzen
    {
        /// <summary>
        /// Bildet die Grenzwerte. Der höchste Rücklauf ist der des Geräts, sonst abgeleitet aus
        /// <paramref name="hoechstvorlaufC"/> minus kleinster Spreizung; die R744-Rücklaufgrenze gilt nur mit
        /// <paramref name="r744"/>.
        /// </summary>
        internal static Geraetegrenzwerte Bilden(Geraetespalten geraet, double hoechstvorlaufC, bool r744)
        {
            double Wert(double? w) => w is double d && !double.IsNaN(d) ? d : double.NaN;
            Geraetegrenzherkunft Herkunft(double w) => double.IsNaN(w) ? Geraetegrenzherkunft.Fehlt : Geraetegrenzherkunft.Geraet;

            double auslegung = Wert(geraet?.SpreizungAuslegungK);
            double max = Wert(geraet?.SpreizungMaxK);
            double min = Wert(geraet?.SpreizungMinK);
            // The spread's origin is the device only when all three spreads are present.
            var spreizungHerkunft = double.IsNaN(auslegung) || double.IsNaN(max) || double.IsNaN(min)
                ? Geraetegrenzherkunft.Fehlt : Geraetegrenzherkunft.Geraet;
            // Percent in the column, share in the result: 30 % gives 0.3.
            double mindestvolumenstrom = Wert(geraet?.MindestvolumenstromProzent) / 100.0;
            double ruecklauf = Wert(geraet?.RuecklaufMax);
            var ruecklaufHerkunft = Geraetegrenzherkunft.Geraet;
            if (double.IsNaN(ruecklauf))
            {
                // E.g. highest flow 70 °C, smallest spread 5 K give 65 °C; if either is missing, NaN.
                ruecklauf = hoechstvorlaufC - min;
                ruecklaufHerkunft = double.IsNaN(ruecklauf) ? Geraetegrenzherkunft.Fehlt : Geraetegrenzherkunft.Abgeleitet;
            }
            return new Geraetegrenzwerte(auslegung, max, min, spreizungHerkunft,
                mindestvolumenstrom, Herkunft(mindestvolumenstrom),
                ruecklauf, ruecklaufHerkunft,
                geraet?.RuecklaufBezug, geraet?.RuecklaufAbwertungProzentJeK,
                r744 ? geraet?.RuecklaufMax : null);
        }
    }
}
