/*
 * Builds a day-by-day picture of one calendar year for a place. It takes the year grid from
 * Kalenderbedienung, turns each grid day's kind into a Tagtyp and copies its other data into a
 * Tagtyptag. Bridge days are then marked in a second pass over the finished array. The template
 * overload wraps a template into a working state and a place, then calls the first overload.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Beschreibt ein Kalenderjahr Tag für Tag: Datum, Wochentag, Art.
    /// </summary>
    public sealed class Tagtypbild
    {
        private Tagtypbild(Konditionierungsgroesse groesse, long? zone,
            Gemeinjahrkalender raster, IReadOnlyList<int> wochenendtage, IReadOnlyList<Tagtyptag> tage)
        {
            Groesse = groesse;
            Zone = zone;
            Raster = raster;
            Wochenendtage = wochenendtage;
            Tage = tage;
        }

        public Konditionierungsgroesse Groesse { get; }
        public long? Zone { get; }
        public Gemeinjahrkalender Raster { get; }
        public int WochentagErsterJanuar => Raster.W0;
        public IReadOnlyList<int> Wochenendtage { get; }
        public IReadOnlyList<Tagtyptag> Tage { get; }

        /// <summary>Der Tag eines Jahrestags (1-basiert) — O(1).</summary>
        public Tagtyptag Tag(int jahrestag) => Tage[jahrestag - 1];

        /// <summary>
        /// Bildet das Kalenderjahr dieses Arbeitsstands an diesem Ort, mit den Wochenendtagen
        /// des Arbeitsstands und vorgeschlagenen Brückentagen.
        /// </summary>
        public static Tagtypbild Bilden(Konditionierungsarbeitsstand stand, Konditionierungsort ort)
        {
            if (stand == null) throw new ArgumentNullException(nameof(stand));
            if (ort == null)   throw new ArgumentNullException(nameof(ort));

            var raster    = Kalenderbedienung.Jahresraster(stand, ort);
            var wochenend = Kalenderbedienung.Wochenendtage(stand);

            // The array follows the grid order, so Tag(jahrestag) reads index jahrestag - 1: day 1
            // is index 0.
            var tage = new Tagtyptag[raster.Count];
            for (int k = 0; k < raster.Count; k++)
            {
                var t = raster[k];
                // Brueckentag starts false here. It can only be set after the whole array exists,
                // because the check looks at both neighbours k-1 and k+1.
                tage[k] = new Tagtyptag(t.Tag, t.Monat, t.TagImMonat, t.Wochentag,
                    TagtypAus(t.Art), t.Quelle, t.Rang, t.Regel?.Feiertagsregel, t.Regel?.Angabe,
                    t.Schluessel, t.Wirksam, false);
            }
            BrueckentageVorschlagen(tage, wochenend);
            // The calendar raster stored on the picture is stand.Kalender, not the grid list
            // computed above. Size and zone come from the place.
            return new Tagtypbild(ort.Groesse, ort.Zone, stand.Kalender, wochenend, tage);
        }

        /// <summary>
        /// Dasselbe Bild aus einer Vorlage: deren Inhalt und Größe, optional mit einem Kalenderraster.
        /// </summary>
        public static Tagtypbild Bilden(Konditionierungsvorlage vorlage, Gemeinjahrkalender? raster = null)
        {
            if (vorlage == null) throw new ArgumentNullException(nameof(vorlage));
            // The template's content goes into a fresh working state with both middle arguments
            // null. The place carries only the template's size.
            return Bilden(new Konditionierungsarbeitsstand(vorlage.Inhalt, null, null, raster), new Konditionierungsort(vorlage.Groesse));
        }

        /// <summary>Rastertagart → Tagtyp.</summary>
        public static Tagtyp TagtypAus(Rastertagart art) => art switch
        {
            Rastertagart.Grundwoche  => Tagtyp.Werktag,
            Rastertagart.Wochenende  => Tagtyp.Wochenendtag,
            Rastertagart.Feiertag    => Tagtyp.Feiertag,
            Rastertagart.Ferien      => Tagtyp.Ferien,
            Rastertagart.Saison      => Tagtyp.AusserhalbSaison,
            _                        => Tagtyp.Ausnahme,
        };

        /// <summary>
        /// Ein Werktag zwischen einem Feiertag und dem Wochenende ist ein Brückentag.
        /// </summary>
        private static void BrueckentageVorschlagen(Tagtyptag[] tage, IReadOnlyList<int> wochenende)
        {
            // The bounds checks treat days outside the array as neither holiday nor weekend. So
            // the first and last day can only become bridge days through their inner neighbour.
            bool Feiertag(int i) => i >= 0 && i < tage.Length && tage[i].Art == Tagtyp.Feiertag;
            // A holiday that falls on a weekend weekday counts only as a holiday, never as
            // weekend.
            bool Wochenende(int i) => i >= 0 && i < tage.Length
                && tage[i].Art != Tagtyp.Feiertag && Enthaelt(wochenende, tage[i].Wochentag);

            for (int k = 0; k < tage.Length; k++)
            {
                if (tage[k].Art != Tagtyp.Werktag) continue;
                // Only direct neighbours count. Example: holiday at index 119 and a weekend day at
                // 121 mark the working day at 120. The marking leaves Art unchanged, so the result
                // does not depend on loop order.
                if ((Feiertag(k - 1) && Wochenende(k + 1)) || (Wochenende(k - 1) && Feiertag(k + 1)))
                    tage[k] = tage[k] with { Brueckentag = true };
            }
        }

        private static bool Enthaelt(IReadOnlyList<int> liste, int wert)
        {
            for (int k = 0; k < liste.Count; k++) if (liste[k] == wert) return true;
            return false;
        }
    }
}
