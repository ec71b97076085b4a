using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// <para>
    /// Der Planwert einer Gruppe: wie viel Leistung sie aus dem Netz zusätzlich
    /// zum prognostizierten Überschuss braucht, um bis zu ihrer Frist ihr Ziel
    /// zu erreichen. Was davon in den Fahrzeugakku kommt, trennt der Wirkungsgrad.
    /// </para>
    /// </summary>
    public sealed class Ladeplan
    {
        /// <summary>
        /// Die Vorausschau, die der Plan nutzt. Ist sie leer, gilt die
        /// Überschussleistung des Durchgangs selbst als Prognose.
        /// </summary>
        private readonly Prognosequelle _prognose;

        public Ladeplan(Prognosequelle prognose = null)
        {
            _prognose = prognose;
        }

        /// <summary>
        /// Der Plan so, wie der Durchgang ihn nutzt: als Netzplan mit dem Netzanteil.
        /// </summary>
        public Netzplan AlsNetzplan()
        {
            return new Netzplan(Netzanteil);
        }

        /// <summary>
        /// Der Planwert (kW) der Gruppe in Viertelstunde <c>k</c> — der Planwert
        /// aus <see cref="Planen"/>.
        /// </summary>
        public double Netzanteil(
            Ladegruppe gruppe,
            Ladefahrplan fahrplan,
            double[] ueberschussKw,
            int      k,
            double   standKwh,
            double   pUebKw)
        {
            return Planen(gruppe, fahrplan, ueberschussKw, k, standKwh, pUebKw).PlanKw;
        }

        /// <summary>
        /// Was der Plan der Gruppe in Viertelstunde <c>k</c> vorsieht: ihre <b>Frist</b>,
        /// was sie bis dahin <b>voraussichtlich</b> aus dem Überschuss nutzt, wie viel
        /// Energie bis zum Ziel noch <b>offen</b> ist, und den <b>Planwert</b>, der daraus folgt.
        /// </summary>
        public Planwerte Planen(
            Ladegruppe   gruppe,
            Ladefahrplan fahrplan,
            double[]     ueberschussKw,
            int          k,
            double       standKwh,
            double       pUebKw)
        {
            if (gruppe == null) throw new ArgumentNullException(nameof(gruppe));
            if (fahrplan == null) throw new ArgumentNullException(nameof(fahrplan));

            var kAb = fahrplan.AbfahrtIndex[k];
            if (kAb < 0 || !fahrplan.Anwesend[k])
            {
                // Ohne Abfahrt oder ohne anwesendes Fahrzeug gibt es nichts zu planen.
                return new Planwerte(-1, 0, 0, 0);
            }

            var z = Kenngroessen.Aus(gruppe);
            var kFrist = Frist(k, kAb, gruppe.SicherheitszeitH);
            var pUeb = pUebKw > 0 ? pUebKw : 0;

            // Bis zur Frist nutzt die Gruppe voraussichtlich den prognostizierten
            // Überschuss, soweit er ihre Mindestleistung erreicht, gekappt auf ihre
            // Gruppenleistung (<see cref="Nutzbar"/>).
            double eZustand = 0;
            // Energy the forecast surplus is expected to deliver in the quarter-hours strictly
            // between now and the deadline; the current quarter-hour is counted separately through
            // pUeb.
            for (var j = k + 1; j < kFrist; j++)
                eZustand += Nutzbar(Prognose(ueberschussKw, j, z), z, fahrplan.Gruppenleistung(z.PHut, j)) * z.EtaDt;

            // Was bis zum Ziel noch offen ist.
            var eOffen = Math.Max(0, z.EZiel - standKwh - z.EtaDt * pUeb - eZustand);
            // Goal already covered: the deadline and the expected surplus use are still reported,
            // but the need and the plan value are zero.
            if (eOffen <= 0) return new Planwerte(kFrist, eZustand, 0, 0);

            var pNow   = Prognose(ueberschussKw, k, z);
            var eFrueh = 0.0;

            // Only quarter-hours with less forecast than now count as cheaper, and only the
            // capacity left above their usable surplus; the loop stops once that capacity covers
            // what is open.
            for (var j = k + 1; j < kFrist && eFrueh < eOffen; j++)
            {
                var pf = Prognose(ueberschussKw, j, z);
                var pf2 = fahrplan.Gruppenleistung(z.PHut, j);
                if (pf < pNow) eFrueh += Math.Max(0, pf2 - Nutzbar(pf, z, pf2)) * z.EtaDt;
            }

            // The grid need now is capped by the group's free capacity this quarter-hour and by
            // what the cheaper later quarter-hours cannot absorb.
            var eNoetig = Math.Min(
                Math.Max(0, fahrplan.Gruppenleistung(z.PHut, k) - pUeb) * z.EtaDt,
                Math.Max(0, eOffen - eFrueh));

            // Dividing by EtaDt turns stored energy back into grid power; EtaDt is never zero
            // because the efficiency falls back to 1.
            return new Planwerte(kFrist, eZustand, eOffen, eNoetig / z.EtaDt);
        }

        /// <summary>
        /// Der Netzbedarf des Plans, verteilt auf die Viertelstunden <c>k</c> … Frist−1
        /// als Leistung (kW): zuerst in die Viertelstunden mit der geringsten
        /// Überschussprognose, jeweils so viel, wie die Gruppe dort noch aufnehmen kann.
        /// </summary>
        public double[] Verteilen(
            Ladegruppe   gruppe,
            Ladefahrplan fahrplan,
            double[]     ueberschussKw,
            int          k,
            double       standKwh,
            double       pUebKw)
        {
            var w = Planen(gruppe, fahrplan, ueberschussKw, k, standKwh, pUebKw);
            // A negative deadline means no departure or no vehicle present, so there is nothing to
            // spread.
            if (w.Frist < 0) return Array.Empty<double>();

            var z = Kenngroessen.Aus(gruppe);
            // Planen always returns a deadline of at least k+1 when it plans, so n is at least 1.
            var n = w.Frist - k;   // k … kFrist−1

            var k_   = new double[n];
            var pr   = new double[n];
            var idx  = new int[n];
            for (var i = 0; i < n; i++)
            {
                pr[i]  = Prognose(ueberschussKw, k + i, z);
                idx[i] = i;
            }
            // geringste Prognose zuerst, bei Gleichstand die frühere Viertelstunde
            Array.Sort(idx, (a, b) => pr[a] != pr[b] ? pr[a].CompareTo(pr[b]) : a.CompareTo(b));

            var rest   = w.NetzbedarfKwh;
            var pUeb   = pUebKw > 0 ? pUebKw : 0;

            foreach (var i in idx)
            {
                // Once the need is fully placed, later quarter-hours keep zero.
                if (rest <= 0) break;

                var j  = k + i;
                var f  = fahrplan.Gruppenleistung(z.PHut, j);

                // Jetzt (i=0) zählt der laufende Überschuss; später der nutzbare
                // prognostizierte Überschuss.
                var p = i == 0 ? pUeb : Nutzbar(pr[i], z, f);

                // At slot 0 the running surplus is used without the minimum-power test, unlike the
                // forecast slots.
                var aufnimmt = Math.Max(0, f - p) * z.EtaDt;   // was diese Viertelstunde noch an den Akku geht
                var v        = Math.Min(aufnimmt, rest);       // was hiervon noch zu tragen ist

                k_[i] = v / z.EtaDt;
                rest -= v;
            }

            return k_;
        }

        /// <summary>
        /// Die <b>Frist</b> einer Gruppe: der Abfahrtindex, um die Sicherheitszeit
        /// (in Viertelstunden, gerundet) vorgezogen, mindestens aber <c>k+1</c>.
        /// </summary>
        public static int Frist(int k, int kAb, double sicherheitszeitH)
        {
            // NaN, zero or negative safety time gives no shift; 0.6 h is 2.4 steps and rounds to
            // 2, while 0.625 h is 2.5 steps and rounds away to 3.
            var schritte = double.IsNaN(sicherheitszeitH) || sicherheitszeitH <= 0
                ? 0 : (int)Math.Round(sicherheitszeitH / 0.25, MidpointRounding.AwayFromZero);

            // The deadline never falls on or before the current quarter-hour, even when the
            // departure is that close.
            return Math.Max(k + 1, kAb - schritte);
        }

        /// <summary>
        /// Die <b>Vorgabe</b> — der Plan ohne eigene Vorausschau.
        /// </summary>
        public static Ladeplan Vorgabe { get; } = new Ladeplan(null);

        /// <summary>
        /// Die Prognose für Viertelstunde <c>j</c> einer Gruppe.
        ///
        /// <b>Jenseits des Planungsjahres umgeschlagen</b>: das Planungsjahr ist
        /// 35040 Viertelstunden lang; die Frist einer Gruppe kann aber noch im
        /// folgenden stehen. Die Prognose wird um den Prognoseabschlag gemindert.
        /// </summary>
        private double Prognose(double[] ueberschussKw, int j, in Kenngroessen z)
        {
            // 35040 is 365 days of 96 quarter-hours; indices past the year wrap to its start, and
            // indices below 35040 pass through unchanged.
            var i = j >= 35040 ? j % 35040 : j;   // PLANUNGSJAHR_VIERTELSTUNDEN

            var pRoh = _prognose != null
                ? _prognose(ueberschussKw, i)
                : ueberschussKw != null && i < ueberschussKw.Length ? ueberschussKw[i] : 0;

            // Ungültige oder negative Werte zählen als Null.
            if (double.IsNaN(pRoh) || double.IsInfinity(pRoh) || pRoh < 0) pRoh = 0;

            // The reduction applies after cleaning, so the result is never negative.
            return z.Faktor * pRoh;
        }

        /// <summary>
        /// Was die Gruppe vom Überschuss <c>u</c> nutzen kann: nichts unter ihrer
        /// Mindestleistung, sonst höchstens die Gruppenleistung <c>pHutJ</c>.
        /// </summary>
        private static double Nutzbar(double u, in Kenngroessen z, double pHutJ)
            => u > 0 && u >= z.PMin ? Math.Min(u, pHutJ) : 0;

        /// <summary>
        /// Die Kenngrößen, die die Rechnung aus einer Gruppe nimmt: Energie in
        /// Kilowattstunden, Leistung in Kilowatt, der Wirkungsgrad mit der
        /// Schrittdauer vereint.
        /// </summary>
        private readonly struct Kenngroessen
        {
            public static Kenngroessen Aus(Ladegruppe g)
            {
                // Zero or negative efficiency is replaced by 1 so EtaDt stays positive and the
                // divisions by it are defined.
                var eta = g.Wirkungsgrad > 0 ? g.Wirkungsgrad : 1.0;

                // NaN reduction counts as none; values are clamped, so Faktor lies between 0 and
                // 1.
                var malus = double.IsNaN(g.PrognoseAbschlag)
                    ? 0 : Math.Clamp(g.PrognoseAbschlag, 0, 100) / 100;

                return new Kenngroessen
                {
                    PHut  = g.GruppenleistungKw,
                    PMin  = Math.Max(0, g.LeistungMinKw),
                    EtaDt = eta * 0.25,
                    EZiel = g.EnergieKwh(g.ZielProzent),
                    Faktor = 1.0 - malus,
                };
            }

            public double PHut { get; init; }

            /// <summary>Die Mindestleistung — unter ihr fließt nichts.</summary>
            public double PMin { get; init; }

            /// <summary>Wirkungsgrad, vereint mit der Schritt-Dauer (0,25 h).</summary>
            public double EtaDt { get; init; }

            /// <summary>Die Energie beim Zielstand der Gruppe.</summary>
            public double EZiel { get; init; }

            /// <summary>
            /// Der Faktor auf die Prognose: eins minus der Prognoseabschlag
            /// (in Prozent, auf 0 … 100 begrenzt).
            /// </summary>
            public double Faktor { get; init; }
        }
    }
}
