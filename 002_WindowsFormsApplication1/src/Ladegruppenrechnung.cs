namespace WindowsFormsApplication1;

/// <summary>
/// Die Ladevorschau eines Jahres mit Ladegruppen.
///
/// Die Gruppen laufen nach dem Rang, bei gleichem Rang in ihrer Reihenfolge. Pro Gruppe gibt es zwei Läufe:
///   1. Der eigentliche Lauf im Modus der Gruppe, mit Reihen.
///   2. Ein Sofort-Lauf ohne Netzplan und ohne Reihen für den Preisvergleich (Handbuch 5.3).
/// Was eine Gruppe aus PV und BHKW geladen hat, steht den folgenden Gruppen nicht mehr zur Verfügung.
/// Die Leistungen aller Gruppen werden zum Gesamtergebnis aufsummiert.
/// </summary>
public static class Ladegruppenrechnung
{
    private const int SchritteProJahr = 35040;
    private const double SchrittH = 0.25;

    public static LadeErgebnis Rechnen(
        IReadOnlyList<Ladegruppe> gruppen,
        IReadOnlyList<Ladefahrplan> fahrplaene,
        double[] pvKw, double[] lastKw,
        Netzplan? netzplan = null)
    {
        if (gruppen is null) throw new ArgumentNullException(nameof(gruppen));
        if (fahrplaene is null || fahrplaene.Count != gruppen.Count)
            throw new ArgumentException("Je Gruppe ein Fahrplan.", nameof(fahrplaene));

        var n = SchritteProJahr;

        var band = new double[n];    // PV-Überschuss über der Last
        var laden = new double[n];   // Überschuss aus negativer Last (BHKW)
        for (int k = 0; k < n; k++)
        {
            double l = Endlich(lastKw, k), p = Endlich(pvKw, k);
            if (p < 0) p = 0;
            // PV surplus is only what exceeds positive load; negative load is not set against PV
            // but counted as CHP surplus.
            band[k] = Math.Max(0, p - Math.Max(0, l));
            laden[k] = Math.Max(0, -l);
        }

        var ergebnis = new LadeErgebnis
        {
            LeistungKw = new double[n],
            PvKw = new double[n],
            BhkwKw = new double[n],
            NetzKw = new double[n],
        };
        var reihen = new List<LadegruppenErgebnis>();

        // Groups run by ascending Rang, and by list position for equal Rang.
        foreach (var g in Enumerable.Range(0, gruppen.Count).OrderBy(i => gruppen[i].Rang).ThenBy(i => i))
        {
            var gruppe = gruppen[g];
            var plan = fahrplaene[g];

            // Each group gets a copy limited to its allowed sources, so the shared bands only
            // change through the subtraction below.
            var bandSicht = new double[n];
            var ladenSicht = new double[n];
            for (int k = 0; k < n; k++)
            {
                bandSicht[k] = gruppe.NutztPv ? band[k] : 0;
                ladenSicht[k] = gruppe.NutztBhkw ? laden[k] : 0;        // NUR_PV nutzt kein BHKW
            }

            var d = Gruppenlauf(gruppe, plan, bandSicht, ladenSicht, gruppe.Modus, netzplan, mitReihen: true);
            // Die Sofortkosten des Preisvergleichs (Handbuch 5.3) aus einem eigenen Lauf,
            // ohne Netzplan und ohne Reihen.
            var sofort = Gruppenlauf(gruppe, plan, bandSicht, ladenSicht, Lademodus.SOFORT, null, mitReihen: false);
            d.SofortLadungNetzKwh = sofort.LadungNetzKwh;
            d.SofortPvAnteilProzent = sofort.PvAnteilProzent;

            // Was die Gruppe aus PV und BHKW genommen hat, fehlt den folgenden Gruppen.
            for (int k = 0; k < n; k++)
            {
                // Taking this group's PV and CHP out of the shared bands means lower-priority
                // groups only see what is left; clamping at zero absorbs rounding.
                band[k] -= d.PvKw[k];
                if (band[k] < 0) band[k] = 0;
                laden[k] -= d.BhkwKw[k];
                if (laden[k] < 0) laden[k] = 0;

                ergebnis.LeistungKw[k] += d.LeistungKw[k];
                ergebnis.PvKw[k] += d.PvKw[k];
                ergebnis.BhkwKw[k] += d.BhkwKw[k];
                ergebnis.NetzKw[k] += d.NetzKw[k];
            }

            reihen.Add(d);
        }

        ergebnis.Gruppen = reihen;
        return ergebnis;
    }

    private static LadegruppenErgebnis Gruppenlauf(
        Ladegruppe g, Ladefahrplan f, double[] pvSicht, double[] bhkwSicht,
        Lademodus modus, Netzplan? netzplan, bool mitReihen)
    {
        // A non-positive efficiency counts as 1, which avoids division by zero in the power
        // limits.
        var eta = g.Wirkungsgrad > 0 ? g.Wirkungsgrad : 1.0;
        var kapazitaet = g.GesamtkapazitaetKwh;
        var fahrreserve = g.EnergieKwh(g.ReserveProzent);
        var fester = g.EnergieKwh(g.SofortProzent);
        var ziel = g.EnergieKwh(g.ZielProzent);
        var hoechst = g.EnergieKwh(g.HoechstProzent);
        var maxLeistung = g.GruppenleistungKw;
        var minLeistung = Math.Max(0, g.LeistungMinKw);

        // Die Summe der verfügbaren Überschüsse für den Netzplan.
        double[]? summe = null;
        if (netzplan is not null && modus == Lademodus.AUTOMATISCH)
        {
            summe = new double[SchritteProJahr];
            for (int k = 0; k < SchritteProJahr; k++) summe[k] = pvSicht[k] + bhkwSicht[k];
        }

        var reihen = new LadegruppenErgebnis { Gruppe = g };
        if (mitReihen)
        {
            reihen.LeistungKw = new double[SchritteProJahr];
            reihen.PvKw = new double[SchritteProJahr];
            reihen.BhkwKw = new double[SchritteProJahr];
            reihen.NetzKw = new double[SchritteProJahr];
            reihen.LadestandKwh = new double[SchritteProJahr];
        }

        // The warm-up pass starts at the target charge; the evaluated pass then starts from where
        // the warm-up ended.
        double std = ziel;                                  // Anfangsladestand: das Ladeziel
        double abfSumme = 0, abfMin = double.PositiveInfinity;
        for (int durchlauf = 0; durchlauf < 2; durchlauf++)
        {
            bool wertend = durchlauf == 1;
            // The first pass runs only the last week of the year (672 steps) to settle the charge
            // state, so the evaluated pass starts from a state that wraps around from year end;
            // nothing is counted in that pass.
            int start = wertend ? 0 : SchritteProJahr - 7 * 24 * 4;   // eine Woche Anlauf
            if (wertend) reihen.StandAnfangKwh = std;
            for (int k = start; k < SchritteProJahr; k++)
            {
                bool ok = f.Anwesend[k];
                // A departure is the step where the previous step was present and this one is not;
                // step 0 looks back to the last step of the year.
                if (f.Anwesend[(k - 1 + SchritteProJahr) % SchritteProJahr] && !ok && wertend)
                {
                    // Wie weit das Fahrzeug bei der Abfahrt voll war, und ob das Ziel stand.
                    reihen.Abfahrten++;
                    double proz = kapazitaet > 0 ? std / kapazitaet * 100 : 0;
                    abfSumme += proz;
                    if (proz < abfMin) abfMin = proz;
                    // Only the AUTOMATISCH and MIN_PV modes count departures under the target,
                    // with a tolerance of 0.01 kWh.
                    if ((modus == Lademodus.AUTOMATISCH || modus == Lademodus.MIN_PV) && std < ziel - 0.01)
                    {
                        reihen.AbfahrtenUnterZiel++;
                        reihen.FehlendeEnergieAbfahrtKwh += ziel - std;
                    }
                }
                if (!ok)
                {
                    if (wertend && mitReihen) reihen.LadestandKwh![k] = std;
                    continue;
                }

                if (f.Ankunft[k])
                {
                    // Driving energy is subtracted on arrival; anything below the reserve is
                    // counted as external charging and the state is set to the reserve.
                    double kost = f.FahrenergieBeiAnkunftKwh[k];                    // die letzte Fahrt
                    std -= kost;
                    if (wertend) reihen.FahrenergieKwh += kost;
                    if (std < fahrreserve)
                    {
                        if (wertend) reihen.FremdladungKwh += fahrreserve - std;    // unterwegs nachgeladen
                        std = fahrreserve;
                    }
                }

                double verfueg = pvSicht[k] + bhkwSicht[k];
                double gp = f.Gruppenleistung(maxLeistung, k);
                // Die Leistung, die bis zur Obergrenze noch aufgenommen werden kann.
                double bankDach = Math.Min(gp, Math.Max(0, hoechst - std) / (eta * SchrittH));
                // Surplus below the minimum power is not used, except in MIN_PV, which charges
                // from any surplus.
                double imFall = verfueg > 0 && (modus == Lademodus.MIN_PV || verfueg >= minLeistung)
                    ? Math.Min(verfueg, bankDach) : 0;  // Ladung aus dem Überschuss

                double erwart = 0, netzbed = 0;
                double kw;

                switch (modus)
                {
                    case Lademodus.SOFORT: kw = bankDach; break;                    // Handbuch 5.2 Sofort
                    case Lademodus.NUR_PV: kw = imFall; break;                      // Handbuch 5.2 nur PV

                    default:
                        netzbed = Math.Min(gp, Math.Max(0, fester - std) / (eta * SchrittH)); // Sofort-Limit (Handbuch 5.2)

                        if (modus == Lademodus.MIN_PV)
                            netzbed = Math.Max(netzbed, Math.Min(gp, minLeistung));     // mindestens die Mindestleistung

                        else if (netzplan is not null)
                        {
                            var a = netzplan(g, f, summe!, k, std, imFall);
                            erwart = double.IsNaN(a) || a < 0 ? 0 : a;
                        }

                        // Was bis zur Abfahrt noch ohne Netz geladen werden kann, und was
                        // darüber hinaus zum Ziel fehlt.
                        double plan = f.AbfahrtIndex[k] < 0
                            ? double.PositiveInfinity
                            : f.Leistungssumme(maxLeistung, k + 1, f.AbfahrtIndex[k]) * eta * SchrittH;

                        // The shortfall is what the target still lacks after this step's surplus
                        // and after the full group power planned until departure; with no known
                        // departure that plan is infinite and the shortfall is zero.
                        double fehlend = Math.Min(gp - imFall,
                            Math.Max(0, ziel - std - eta * SchrittH * imFall - plan) / (eta * SchrittH));
                        // Takes the larger of surplus plus the planned or missing grid share and
                        // the immediate-charging limit, never above the group power.
                        kw = Math.Min(gp, Math.Max(imFall + Math.Max(erwart, fehlend), netzbed));
                        break;
                }

                // Every mode is clamped to the upper-limit headroom; the NaN check below also
                // turns a non-numeric result into zero.
                if (kw > bankDach) kw = bankDach;
                if (!(kw > 0)) kw = 0;

                // Surplus is used before the grid, and PV before CHP; the rest of the power comes
                // from the grid.
                var ps = Math.Min(verfueg, kw);
                var anPv = Math.Min(ps, pvSicht[k]);
                var anBhkw = ps - anPv;
                var anNetz = kw - ps;

                std += eta * SchrittH * kw;

                if (!wertend) continue;

                // Die Netzladung nach Sofort-Anteil, Plan-Anteil und Rückfall.
                var netzSofort = modus == Lademodus.SOFORT ? anNetz : Math.Min(anNetz, netzbed);
                var netzPlan = Math.Min(anNetz - netzSofort, erwart);

                reihen.LadeenergieKwh += kw * SchrittH;
                reihen.LadungPvKwh += anPv * SchrittH;
                reihen.LadungBhkwKwh += anBhkw * SchrittH;
                reihen.LadungNetzKwh += anNetz * SchrittH;
                reihen.LadungNetzSofortKwh += netzSofort * SchrittH;
                reihen.LadungNetzPlanKwh += netzPlan * SchrittH;
                reihen.LadungNetzRueckfallKwh += (anNetz - netzSofort - netzPlan) * SchrittH;
                if (kw > reihen.SpitzenleistungKw) reihen.SpitzenleistungKw = kw;
                if (mitReihen)
                {
                    reihen.LeistungKw![k] = kw;
                    reihen.PvKw![k] = anPv;
                    reihen.BhkwKw![k] = anBhkw;
                    reihen.NetzKw![k] = anNetz;
                    reihen.LadestandKwh![k] = std;
                }
            }
        }

        reihen.StandEndeKwh = std;
        // Losses are taken on the energy drawn, so with eta 0.9 and 100 kWh drawn the loss is 10
        // kWh.
        reihen.LadeverlusteKwh = (1 - eta) * reihen.LadeenergieKwh;
        reihen.PvAnteilProzent = reihen.LadeenergieKwh > 0 ? reihen.LadungPvKwh / reihen.LadeenergieKwh * 100 : 0;
        reihen.LadestandAbfahrtMittelProzent = reihen.Abfahrten > 0 ? abfSumme / reihen.Abfahrten : 0;
        // With no departures both departure values are 0 instead of infinity.
        reihen.LadestandAbfahrtMinProzent = reihen.Abfahrten > 0 ? abfMin : 0;
        return reihen;
    }

    /// <summary>
    /// Missing arrays, steps past the end, NaN and infinity all read as 0.
    /// </summary>
    private static double Endlich(double[]? reihe, int k) => reihe is null || k >= reihe.Length
        ? 0 : !double.IsNaN(reihe[k]) && !double.IsInfinity(reihe[k]) ? reihe[k] : 0;
}

/// <summary>
/// Werte einer Vorplanung: Frist, erwartete Energie, Netzbedarf und Planleistung.
/// </summary>
public readonly record struct Planwerte(int Frist, double ErwartetKwh, double NetzbedarfKwh, double PlanKw);
