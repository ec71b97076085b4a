using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Arbeitsstand der Konditionierung eines Gebäudes: der Stand des Gebäudes, die Zonen mit
    /// ihren Ständen, die Wochenendtage und das Kalenderraster, in dem gerechnet wird.
    /// </summary>
    public sealed partial class Konditionierungsarbeitsstand
    {
        /// <summary>Die Wochenendtage ohne eigene Angabe: Samstag und Sonntag (Montag = 0).</summary>
        public static readonly IReadOnlyList<int> WOCHENENDE_VORGABE = new[] { 5, 6 };

        /// <param name="gebaeude">Der Stand des Gebäudes (oder der Vorlage); ohne ihn ein leerer.</param>
        /// <param name="zonen">Die Zonen; ohne sie keine. Eine Zonennummer darf nur einmal vorkommen.</param>
        /// <param name="wochenendtage">Die Wochenendtage (0 = Montag … 6 = Sonntag); ohne sie Samstag und Sonntag.</param>
        /// <param name="raster">Das Kalenderraster; ohne es das des Bezugsjahrs <see cref="Konditionierungdatenweg.BEZUGSJAHR_VORGABE"/>.</param>
        public Konditionierungsarbeitsstand(Konditionierungsstand gebaeude, IEnumerable<Konditionierungszone> zonen,
            IEnumerable<int> wochenendtage, Gemeinjahrkalender raster)
        {
            Gebaeude = gebaeude ?? Konditionierungsstand.Leer(Kalendereigentuemer.Vorlage, null);
            var liste = (zonen ?? Enumerable.Empty<Konditionierungszone>()).ToList();
            if (liste.Any(z => z == null))
                throw new ArgumentException("Eine Zone fehlt.", nameof(zonen));
            if (liste.GroupBy(z => z.Id).FirstOrDefault(g => g.Count() > 1) is { } doppelt)
                throw new ArgumentException("Die Zone " + doppelt.Key + " kommt mehrfach vor.", nameof(zonen));
            Zonen = liste;
            var tage = (wochenendtage ?? WOCHENENDE_VORGABE).Distinct().OrderBy(t => t).ToArray();
            if (tage.Any(t => t < 0 || t > 6))
                throw new ArgumentOutOfRangeException(nameof(wochenendtage), "Ein Wochentag liegt nicht zwischen 0 und 6.");
            Wochenendtage = tage;
            Kalender = raster ?? Gemeinjahrkalender.AusJahr(Konditionierungdatenweg.BEZUGSJAHR_VORGABE);
        }

        public Konditionierungsstand Gebaeude { get; }
        public IReadOnlyList<Konditionierungszone> Zonen { get; }
        public IReadOnlyList<int> Wochenendtage { get; }

        /// <summary>Das Kalenderraster, in dem der Arbeitsstand rechnet.</summary>
        public Gemeinjahrkalender Kalender { get; }

        /// <summary>Die Zone mit der Nummer; <c>null</c>, wo es sie nicht gibt.</summary>
        public Konditionierungszone Zone(long id) => Zonen.FirstOrDefault(z => z.Id == id);

        /// <summary>
        /// Der Stand einer Ebene: ohne Zone der des Gebäudes, sonst der der Zone; <c>null</c>, wo
        /// es die Zone nicht gibt.
        /// </summary>
        public Konditionierungsstand Ebene(long? zone) => zone is long id ? Zone(id)?.Stand : Gebaeude;

        /// <summary>
        /// Die Vorgabematrix einer Ebene: ohne Zone die des Gebäudes, sonst die der Zone, zellweise
        /// ergänzt um die des Gebäudes; eine unbekannte Zone hat nur die des Gebäudes.
        /// </summary>
        public Vorgabematrix Matrix(long? zone) =>
            zone is long id && Zone(id)?.Stand is { } stand ? new Vorgabematrix(stand, Gebaeude) : new Vorgabematrix(Gebaeude, null);
    }
}
