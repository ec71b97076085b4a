using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Was eine Ebene der Konditionierung neben ihrer Vorgabematrix angibt: die vier
    /// Ferienzeiträume (Jahrestag 1 … 365; 0 ist nicht gesetzt), ob das Gebäude gekühlt wird, und
    /// die Lüftung als Gesamtangabe (eine Luftwechselrate, die noch nicht in Infiltration und
    /// Nutzerlüftung aufgeteilt ist; NaN ohne).
    /// </summary>
    public sealed class Matrixeingang
    {
        /// <summary>Die Zahl der Ferienzeiträume.</summary>
        public const int FERIENZEITRAEUME = 4;

        /// <summary>Der erste Tag je Ferienzeitraum; 0: nicht gesetzt.</summary>
        public double[] Ferienbeginn { get; } = new double[FERIENZEITRAEUME];

        /// <summary>Der letzte Tag je Ferienzeitraum; 0: nicht gesetzt.</summary>
        public double[] Ferienende { get; } = new double[FERIENZEITRAEUME];

        /// <summary>Ob das Gebäude gekühlt wird („Gebäude wird gekühlt“); ohne nur ohne Kühlsoll.</summary>
        public bool KuehlungWirksam { get; set; }

        /// <summary>Die Lüftung als Gesamtangabe in 1/h; NaN ohne.</summary>
        public double Luftwechselrate { get; set; } = double.NaN;

        /// <summary>Eine unabhängige Kopie.</summary>
        public Matrixeingang Kopie()
        {
            var k = new Matrixeingang { KuehlungWirksam = KuehlungWirksam, Luftwechselrate = Luftwechselrate };
            Array.Copy(Ferienbeginn, k.Ferienbeginn, FERIENZEITRAEUME);
            Array.Copy(Ferienende, k.Ferienende, FERIENZEITRAEUME);
            return k;
        }
    }
}
