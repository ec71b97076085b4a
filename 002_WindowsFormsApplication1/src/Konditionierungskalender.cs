using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Kalender einer Konditionierungsgröße: die Grundangabe für das ganze Jahr, wahlweise ihr
    /// Nennwert (etwa die Leistung, mit der ein Anteilsverlauf gilt) und die Regeln, die an
    /// Zeiträumen und Feiertagen anderes angeben. Jeder Rang kommt nur einmal vor.
    /// </summary>
    public sealed partial class Konditionierungskalender
    {
        public Konditionierungskalender(Konditionierungsgroesse groesse, Kalenderangabe grundangabe,
            double? nennwert = null, IEnumerable<Kalenderregel> perioden = null)
        {
            Groesse = groesse;
            Grundangabe = grundangabe ?? throw new ArgumentNullException(nameof(grundangabe));
            Nennwert = nennwert;
            var liste = (perioden ?? Enumerable.Empty<Kalenderregel>()).ToList();
            if (liste.Any(r => r == null))
                throw new ArgumentException("Eine Regel fehlt.", nameof(perioden));
            var doppelt = liste.GroupBy(r => r.Rang).FirstOrDefault(g => g.Count() > 1);
            if (doppelt != null)
                throw new ArgumentException("Der Rang " + doppelt.Key + " kommt mehrfach vor.", nameof(perioden));
            Perioden = liste;
        }

        public Konditionierungsgroesse Groesse { get; }
        public Kalenderangabe Grundangabe { get; }
        public double? Nennwert { get; }
        public IReadOnlyList<Kalenderregel> Perioden { get; }

        /// <summary>
        /// Die Standardwoche des Kalenders: die 168 Stundenwerte seiner Grundangabe (NaN, wo sie
        /// keinen Wert trägt). Ein Wochentagsverlauf als Grundangabe hat keine eigene Woche.
        /// </summary>
        public IReadOnlyList<double> Standardwoche
        {
            get
            {
                var woche = new double[Kalenderwoche.LAENGE];
                for (int t = 0; t < Kalenderwoche.TAGE; t++)
                    for (int h = 0; h < Kalenderwoche.STUNDEN; h++)
                        woche[Kalenderwoche.Stelle(t, h)] = Grundangabe.Art == Angabeart.WieWochentag
                            ? double.NaN : Grundangabe.Stundenwert(t, h, null);
                return woche;
            }
        }
    }
}
