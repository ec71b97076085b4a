using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Kennzahlen einer Ladegruppe — oder der Zeile "Gesamt". Die
    /// Prozente sind hier bereits aus den Kwh-Summen berechnet, damit die
    /// Anzeige und der Export denselben Wert zeigen.
    /// </summary>
    public sealed class LadeKennzahlen
    {
        /// <summary>Bezeichner der Gruppe. Leer für die Summenzeile.</summary>
        public string Bezeichner { get; init; } = "";

        public double LadeenergieKwh { get; init; }
        /// <summary>
        /// Group rows copy the percentage from the group result. Only the total row recomputes it
        /// from kWh sums.
        /// </summary>
        public double PvAnteilProzent { get; init; }
        public double LadungPvKwh { get; init; }
        public double LadungBhkwKwh { get; init; }
        public double LadungNetzKwh { get; init; }
        public double LadungNetzSofortKwh { get; init; }
        public double LadungNetzPlanKwh { get; init; }
        public double LadungNetzRueckfallKwh { get; init; }

        /// <summary>
        /// Gewinn PV %-Punkte = Anteil PV (Verschub) − Anteil PV (Sofort).
        /// </summary>
        public double GewinnProzentpunkte { get; init; }

        public double FremdladungKwh { get; init; }
        public int Abfahrten { get; init; }
        public int AbfahrtenUnterZiel { get; init; }
    }

    /// <summary>
    /// Alles, was die Ladung-Ansicht anzeigt — aus dem fertigen
    /// <see cref="LadeErgebnis"/>, ohne neue Berechnung.
    ///
    /// <para>Die Zeitreihen (<see cref="LeistungKw"/>, <see cref="PvKw"/>,
    /// <see cref="BhkwKw"/>, <see cref="NetzKw"/>) werden unverändert aus
    /// dem Ergebnis übernommen.</para>
    /// </summary>
    public sealed class LadeAnsicht
    {
        /// <summary>Je Ladegruppe, in Reihenfolge des Ergebnisses.</summary>
        public IReadOnlyList<LadeKennzahlen> Gruppen { get; init; } = Array.Empty<LadeKennzahlen>();

        /// <summary>Summe über alle Ladegruppen.</summary>
        public LadeKennzahlen Gesamt { get; init; } = new LadeKennzahlen();

        /// <summary>
        /// These are the result's own array instances, not copies. Writing into an element changes
        /// the result as well.
        /// </summary>
        public double[] LeistungKw { get; init; }
        public double[] PvKw { get; init; }
        public double[] BhkwKw { get; init; }
        public double[] NetzKw { get; init; }

        /// <summary>
        /// Ob das BHKW in der Ansicht mitgeführt wird.
        /// </summary>
        public bool MitBhkw { get; init; }

        /// <summary>
        /// Stellt ein fertiges Ladergebnis als Ansicht zusammen. Leeres
        /// Ergebnis gibt <c>null</c> — so kann die Anzeige "noch nicht
        /// gerechnet" sagen, statt eine Tafel voller Nullen darzustellen.
        /// </summary>
        public static LadeAnsicht Aus(LadeErgebnis e, bool mitBhkw)
        {
            // No groups or no total power curve gives null. The other three curves are not checked
            // and may be null in a returned view.
            if (e?.Gruppen == null || e.Gruppen.Count == 0 || e.LeistungKw == null)
                return null;

            // Null entries are dropped and the rest keep the result's order. A group without a
            // Gruppe gets an empty label.
            var gruppen = e.Gruppen.Where(g => g != null).Select(Kennzahlen).ToList();

            // The total row uses the same filtered list as the group rows, so both cover exactly
            // the same groups.
            return new LadeAnsicht
            {
                Gruppen = gruppen,
                Gesamt = Summe(e.Gruppen.Where(g => g != null).ToList()),
                LeistungKw = e.LeistungKw,
                PvKw = e.PvKw,
                BhkwKw = e.BhkwKw,
                NetzKw = e.NetzKw,
                MitBhkw = mitBhkw,
            };
        }

        /// <summary>
        /// The gain is forced to 0 for a group that charged nothing, whatever its two shares say.
        /// </summary>
        private static LadeKennzahlen Kennzahlen(LadegruppenErgebnis g)
        {
            return new LadeKennzahlen
            {
                Bezeichner = g.Gruppe?.Bezeichner ?? "",
                LadeenergieKwh = g.LadeenergieKwh,
                PvAnteilProzent = g.PvAnteilProzent,
                LadungPvKwh = g.LadungPvKwh,
                LadungBhkwKwh = g.LadungBhkwKwh,
                LadungNetzKwh = g.LadungNetzKwh,
                LadungNetzSofortKwh = g.LadungNetzSofortKwh,
                LadungNetzPlanKwh = g.LadungNetzPlanKwh,
                LadungNetzRueckfallKwh = g.LadungNetzRueckfallKwh,
                GewinnProzentpunkte = g.LadeenergieKwh > 0
                    ? g.PvAnteilProzent - g.SofortPvAnteilProzent : 0d,
                FremdladungKwh = g.FremdladungKwh,
                Abfahrten = g.Abfahrten,
                AbfahrtenUnterZiel = g.AbfahrtenUnterZiel,
            };
        }

        /// <summary>
        /// Summenzeile. Energien werden addiert, der PV-Anteil neu aus
        /// den Summen gerechnet; der Sofort-Anteil geht nach Ladeenergie
        /// gewichtet in den Gewinn ein.
        /// </summary>
        private static LadeKennzahlen Summe(IReadOnlyList<LadegruppenErgebnis> l)
        {
            // Example: 40 kWh at 50 % PV (20 kWh) and 10 kWh at 100 % PV (10 kWh) give 30 / 50 =
            // 60 %. The plain mean of the shares, 75 %, would be wrong.
            double energie = l.Sum(g => g.LadeenergieKwh);
            double pv = l.Sum(g => g.LadungPvKwh);
            double anteil = energie > 0 ? pv / energie * 100d : 0d;

            // The immediate-run share is weighted by the charged energy of each group. Example: 30
            // % at 40 kWh and 80 % at 10 kWh give (1200 + 800) / 50 = 40 %, so against 60 % the
            // gain is 20 points.
            return new LadeKennzahlen
            {
                LadeenergieKwh = energie,
                PvAnteilProzent = anteil,
                LadungPvKwh = pv,
                LadungBhkwKwh = l.Sum(g => g.LadungBhkwKwh),
                LadungNetzKwh = l.Sum(g => g.LadungNetzKwh),
                LadungNetzSofortKwh = l.Sum(g => g.LadungNetzSofortKwh),
                LadungNetzPlanKwh = l.Sum(g => g.LadungNetzPlanKwh),
                LadungNetzRueckfallKwh = l.Sum(g => g.LadungNetzRueckfallKwh),
                GewinnProzentpunkte = energie > 0
                    ? anteil - l.Sum(g => g.SofortPvAnteilProzent * g.LadeenergieKwh) / energie
                    : 0d,
                FremdladungKwh = l.Sum(g => g.FremdladungKwh),
                Abfahrten = l.Sum(g => g.Abfahrten),
                AbfahrtenUnterZiel = l.Sum(g => g.AbfahrtenUnterZiel),
            };
        }
    }
}
