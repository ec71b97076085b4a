using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Zusammenfassung des Zapfprofils (Baustein b4): die am Stundenraster ausgewerteten Größen des
    /// Baustein-3-Profils, gelegt in Summen, Mittel und Anteile.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Die Jahressumme ist die Summe der Monatssummen der Stundenwerte – sie ist also <b>aus dem Profil heraus</b>
    /// ermittelt. Die Spitzenstunde ist die Wochenstunde mit dem höchsten Mittel der Stundenwerte – nicht das Maximum
    /// der Stunden des Jahresprofils.
    /// </para>
    /// <para>
    /// Ein Wochenstunden-Mittelwert ist das arithmetische Mittel der Stundenwerte derselben Wochenstunde im Jahr, der
    /// Monatsanteil die Monatssumme geteilt durch die Jahressumme. Den Wochentag der Stunden <c>h = 0 … 8759</c> gibt
    /// <see cref="WochentagJan1"/> an (0 = Montag … 6 = Sonntag).
    /// </para>
    /// </remarks>
    internal sealed record ZapfprofilProfilsatz
    {
        /// <summary>
        /// Records the caller's flag as given, so it can be true even though no circulation series
        /// was present and none was added.
        /// </summary>
        public bool MitZirkulation { get; init; }

        /// <summary>
        /// Ranges 0 to 6 (0 = Monday); Abbilden rejects other values.
        /// </summary>
        public int WochentagJan1 { get; init; }

        public double JahressummeKwh { get; init; }

        public double JahressummeMwh { get; init; }

        public IReadOnlyList<double> MonatssummenKwh { get; init; } = Array.Empty<double>();

        public IReadOnlyList<double> MonatssummenMwh { get; init; } = Array.Empty<double>();

        public IReadOnlyList<double> MonatsanteileProzent { get; init; } = Array.Empty<double>();

        /// <summary>
        /// 168 entries, indexed as weekday * 24 + hour; for example Tuesday 08:00 is 1 * 24 + 8 =
        /// 32.
        /// </summary>
        public IReadOnlyList<double> WochenmittelKwh { get; init; } = Array.Empty<double>();

        /// <summary>
        /// These shares sum to 100 whenever the weekly means add up to a positive total; otherwise
        /// every share is 0.
        /// </summary>
        public IReadOnlyList<double> WochenanteileProzent { get; init; } = Array.Empty<double>();

        /// <summary>
        /// Stays 0 with index 0 when no weekly mean is above zero.
        /// </summary>
        public double SpitzenstundeWocheKw { get; init; }

        public int SpitzenstundeWocheIndex { get; init; }

        /// <summary>
        /// Wochenanteile in der Form <c>[Wochentag, Stunde]</c> (0 = Montag … 6 = Sonntag), während
        /// <see cref="WochenanteileProzent"/> sie als fortlaufende Wochenstunden führt.
        /// </summary>
        public double[,] WochenanteileFeld()
        {
            var feld = new double[7, 24];
            // Needs all 168 entries; the empty default list would fail here. Index 32 lands at [1,
            // 8].
            for (int index = 0; index < 168; index++)
                feld[index / 24, index % 24] = WochenanteileProzent[index];

            return feld;
        }
    }
}
