using System;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    public static partial class Konditionierungdatenweg
    {
        /// <summary>Breite und Höhe einer Zelle des Teppichbilds (ein Tag, eine Stunde).</summary>
        private const float TEPPICH_TAG = 2, TEPPICH_STUNDE = 8;

        /// <summary>
        /// Die 365 × 24 Stundenwerte eines Kalenders im Raster des Jahres (Tag für Tag, Montag = 0):
        /// je Tag gilt die Periode mit dem höchsten Rang, deren Zeitraum (über den Jahreswechsel, wo
        /// das Ende vor dem Beginn liegt) oder Feiertag (<see cref="Feiertage.Jahrestag"/>) ihn trifft,
        /// sonst die Grundangabe. Ein Wert gilt den ganzen Tag, eine Woche (eigene oder benannte) je
        /// Stunde, „wie Wochentag“ die Grundwoche jenes Tags; „aus“ ist NaN.
        /// </summary>
        public static double[] Jahreswerte(KonditionierungKalender kalender, Gemeinjahrkalender raster)
        {
            var werte = new double[365 * 24];
            for (int tag = 1; tag <= 365; tag++)
            {
                int wochentag = (raster.W0 + tag - 1) % 7;
                KonditionierungPeriode? periode = kalender.Perioden
                    .Where(p => p.Feiertagsregel != null ? Feiertage.Jahrestag(p.Feiertagsregel, raster) == tag
                        : p.Von is int von && p.Bis is int bis && ImZeitraum(tag, von, bis))
                    .OrderByDescending(p => p.Rang).FirstOrDefault();
                for (int h = 0; h < 24; h++)
                    werte[(tag - 1) * 24 + h] = periode == null ? Grundwert(kalender, wochentag, h) : periode.Angabe switch
                    {
                        KonditionierungAngabe.Wert => periode.Wert ?? double.NaN,
                        KonditionierungAngabe.Woche => (periode.Woche ?? kalender.Wochen.FirstOrDefault(w => w.Id == periode.IdWoche)?.Werte)
                            is { Length: WOCHENSTUNDEN } woche ? woche[wochentag * 24 + h] : double.NaN,
                        KonditionierungAngabe.WieWochentag => Grundwert(kalender, (periode.WieWochentag ?? 1) - 1, h),
                        _ => double.NaN,
                    };
            }
            return werte;
        }

        /// <summary>Der Wert der Grundangabe am Wochentag (Montag = 0) zur Stunde.</summary>
        private static double Grundwert(KonditionierungKalender k, int wochentag, int stunde) => k.Angabe switch
        {
            KonditionierungAngabe.Wert => k.Wert ?? double.NaN,
            KonditionierungAngabe.Woche when k.Woche is { Length: WOCHENSTUNDEN } w => w[wochentag * 24 + stunde],
            _ => double.NaN,
        };

        /// <summary>
        /// Das Teppichbild eines Kalenders über das Jahr: je Tag eine Spalte, je Stunde eine Zeile
        /// (Mitternacht oben), die Deckung der Farbe nach dem Wert zwischen kleinstem und größtem;
        /// Stunden „aus“ bleiben leer. Gleiche Stunden eines Tages stehen als ein Feld. <c>null</c>, wenn
        /// keine Stunde einen Wert trägt.
        /// </summary>
        public static Zeichenmodell? Teppichbild(KonditionierungKalender kalender, Gemeinjahrkalender raster)
        {
            double[] werte = Jahreswerte(kalender, raster);
            double[] mit = werte.Where(w => !double.IsNaN(w)).ToArray();
            if (mit.Length == 0) return null;
            double min = mit.Min(), spanne = mit.Max() - min;
            var bild = new Zeichenmodell((int)(365 * TEPPICH_TAG), (int)(24 * TEPPICH_STUNDE), Farbton.Aus(Farbrolle.HINTERGRUND));
            for (int tag = 0; tag < 365; tag++)
                for (int h = 0, ende; h < 24; h = ende)
                {
                    double w = werte[tag * 24 + h];
                    for (ende = h + 1; ende < 24 && werte[tag * 24 + ende].Equals(w); ende++) { }
                    if (double.IsNaN(w)) continue;
                    byte deckung = (byte)(60 + (spanne > 0 ? 195 * (w - min) / spanne : 195));
                    bild.Fuege(new Rechteck(tag * TEPPICH_TAG, h * TEPPICH_STUNDE, TEPPICH_TAG, (ende - h) * TEPPICH_STUNDE,
                        new Fuellung(Farbton.Aus(Farbrolle.SERIE_1).MitDeckung(deckung)), null));
                }
            return bild;
        }
    }
}
