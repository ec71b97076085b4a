using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    /// <summary>Die Zahlen eines Kälteprofils.</summary>
    public sealed record Kaelteprofilkennzahlen(
        double JahressummeMwh,
        double SpitzeKw,
        double VollbenutzungsstundenH,
        double GrundlastKw,
        double GrundlastAnteilProzent);

    /// <summary>
    /// Das vollständige Material eines Kälteprofils — der Jahresgang, die Monate, die
    /// Dauerlinie und das Wochenbild — zusammen mit dem Stundenvektor und der
    /// Tagesklassifikation, die dafür aufgebaut wurden.
    /// </summary>
    public sealed record Kaelteprofilbilder(
        Kaelteprofilkennzahlen Kennzahlen,
        Zeichenmodell Jahresgang,
        Zeichenmodell Monate,
        Zeichenmodell Woche,
        Zeichenmodell Dauerlinie)
    {
        /// <summary>
        /// Cache of week charts keyed by the clamped calendar week; filled lazily by Wochenbild and
        /// also by Vormerken, which can overwrite an entry.
        /// </summary>
        private readonly Dictionary<int, Kaeltewochenbild> _wochen = new Dictionary<int, Kaeltewochenbild>();
        private IReadOnlyList<(int Woche, string Text)>? _wocheneintraege;

        /// <summary>Kopie ohne die gemerkten Wochenbilder und Wocheneinträge.</summary>
        private Kaelteprofilbilder(Kaelteprofilbilder original)
        {
            Kennzahlen = original.Kennzahlen;
            Jahresgang = original.Jahresgang;
            Monate = original.Monate;
            Woche = original.Woche;
            Dauerlinie = original.Dauerlinie;
            StundeKwh = original.StundeKwh;
            Nutzungstage = original.Nutzungstage;
            Tagesklassen = original.Tagesklassen;
            WochentagJan1 = original.WochentagJan1;
            Vorgabewoche = original.Vorgabewoche;
            _wochen = new Dictionary<int, Kaeltewochenbild>();
            _wocheneintraege = null;
        }

        /// <summary>Das Wochenbild der Kalenderwoche; die Woche wird auf 1 bis
        /// <see cref="Wochenzahl"/> begrenzt, ein einmal gebildetes Bild wird behalten.</summary>
        public Kaeltewochenbild Wochenbild(int kalenderwoche)
        {
            // Clamping means out-of-range weeks such as 0 or 60 map to week 1 or the last week, so
            // they share a cached chart instead of failing.
            int woche = Math.Clamp(kalenderwoche, 1, Wochenzahl);
            if (!_wochen.TryGetValue(woche, out var bild))
            {
                // Built from the init-only hourly values and day classes; since these are not
                // expected to change, a cached chart stays valid.
                bild = Kaelteprofilgrafik.Wochenbild(StundeKwh, Tagesklassen, WochentagJan1, woche);
                _wochen[woche] = bild;
            }
            return bild;
        }

        /// <summary>Merkt ein Wochenbild vor, das außerhalb der eigenen Bildung entstand.</summary>
        internal void Vormerken(Kaeltewochenbild bild)
        {
            // Keyed by the chart's own Kalenderwoche without clamping, so a week outside 1 to
            // Wochenzahl is stored but never returned by Wochenbild; null is ignored.
            if (bild != null) _wochen[bild.Kalenderwoche] = bild;
        }

        /// <summary>Die Stundenwerte des Jahres in kWh.</summary>
        public double[] StundeKwh { get; init; }

        /// <summary>Die Anzahl der Nutzungstage, null wenn unbekannt.</summary>
        public int? Nutzungstage { get; init; }

        /// <summary>Die Tagesklassen je Kalendertag.</summary>
        public byte[]? Tagesklassen { get; init; }

        /// <summary>Der Wochentag des 1. Januar (0 = Montag … 6 = Sonntag).</summary>
        public int WochentagJan1 { get; init; }

        /// <summary>Die Wochennummer, die die Wochenansicht vorgibt.</summary>
        public int Vorgabewoche { get; init; } = 1;

        /// <summary>Die Listeneinträge der Wochennummer: Kalenderwoche und Datumsbereich.</summary>
        public IReadOnlyList<(int Woche, string Text)> Wocheneintraege
            => _wocheneintraege ??= Enumerable.Range(1, Wochenzahl)
                .Select(kw => (kw, Kaelteprofilgrafik.Wochentext(kw, WochentagJan1)))
                .ToList();

        /// <summary>Die Anzahl der Wochen im Jahr (52 oder 53).</summary>
        public int Wochenzahl => Kaelteprofilgrafik.Wochenzahl(WochentagJan1);
    }
}
