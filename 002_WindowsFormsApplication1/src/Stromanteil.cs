/*
 * Splits electricity consumption into grid, PV and CHP kWh by quarter-hour, and traces which
 * source filled a storage. Aufteilen scales each quarter's source power by the share of
 * consumption that a given load takes, using AnteilDesViertels. Ladequellen and Mischung attribute
 * charging and stored content to sources, and EntladungNachHerkunft applies those shares to
 * discharge. BhkwEigenstromKw, Minderung, Summe and Viertelreihe build the series these need.
 * Bilanzprobe counts the quarters whose source shares fail to add up.
 */
using System;
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Mutable kWh accumulator. Aufteilen adds to its fields in place, while Plus and Mal return
    /// new objects.
    /// </summary>
    public sealed class Stromanteil
    {
        public double NetzKwh;
        public double PvKwh;
        public double BhkwKwh;
        public double StromKwh;
        public double NetzMwh
        {
            get { return NetzKwh / 1000.0; }
        }
        public double PvMwh
        {
            get { return PvKwh / 1000.0; }
        }

        /// <summary>
        /// Everything is counted as grid power.
        /// </summary>
        public static Stromanteil EigenerZaehler(double stromKwh)
        {
            return new Stromanteil
            {
                NetzKwh = stromKwh,
                StromKwh = stromKwh
            };
        }

        /// <summary>
        /// A null argument returns this same instance, not a copy.
        /// </summary>
        public Stromanteil Plus(Stromanteil b)
        {
            if (b == null)
            {
                return this;
            }

            return new Stromanteil
            {
                NetzKwh = NetzKwh + b.NetzKwh,
                PvKwh = PvKwh + b.PvKwh,
                BhkwKwh = BhkwKwh + b.BhkwKwh,
                StromKwh = StromKwh + b.StromKwh
            };
        }

        /// <summary>
        /// A zero, negative, NaN or infinite factor yields a new all-zero object.
        /// </summary>
        public Stromanteil Mal(double faktor)
        {
            if (!(faktor > 0) || double.IsInfinity(faktor))
            {
                return new Stromanteil();
            }
            return new Stromanteil
            {
                NetzKwh = NetzKwh * faktor,
                PvKwh = PvKwh * faktor,
                BhkwKwh = BhkwKwh * faktor,
                StromKwh = StromKwh * faktor
            };
        }

        /// <summary>
        /// The load's share of consumption, clamped to 0..1. Example: 3/4 gives 0.75 and 5/4 gives
        /// 1. Values at or below 1e-9 give 0.
        /// </summary>
        public static double AnteilDesViertels(double lastKw, double verbrauchKw)
        {
            if (!(lastKw > 1e-9) || !(verbrauchKw > 1e-9)
                || double.IsInfinity(lastKw) || double.IsInfinity(verbrauchKw))
            {
                return 0.0;
            }

            double roh = lastKw / verbrauchKw;
            return roh > 1.0 ? 1.0 : roh;
        }

        /// <summary>
        /// An index beyond the series, a null series, or a negative, NaN or infinite value
        /// contributes 0.
        /// </summary>
        private static double Beitrag(double[] reihe, int q)
        {
            if (reihe == null || q >= reihe.Length)
            {
                return 0.0;
            }
            double x = reihe[q];
            return (x > 0 && !double.IsInfinity(x)) ? x : 0.0;
        }

        /// <summary>
        /// Quarter i belongs to hour i/4, and kW over a quarter becomes kWh by dividing by 4.
        /// Example: load 8, consumption 10 and grid 6 give share 0.8 and grid 6 × 0.8 / 4 = 1.2
        /// kWh. StromKwh grows by 8 / 4 = 2.
        /// </summary>
        public static Stromanteil Aufteilen(double[] netzKw, double[] pvKw, double[] bhkwKw,
                                            double[] verbrauchKw, double[] lastKwhStuendlich)
        {
            Stromanteil erg = new Stromanteil();
            if (netzKw == null || verbrauchKw == null || lastKwhStuendlich == null)
            {
                return erg;
            }

            // pvKw and bhkwKw may be shorter or null, because Beitrag returns 0 for them.
            int q = Math.Min(netzKw.Length, verbrauchKw.Length);
            for (int i = 0; i < q; i++)
            {
                int stunde = i / 4;
                // Stops at the first quarter beyond the hourly series.
                if (stunde >= lastKwhStuendlich.Length)
                {
                    break;
                }

                double lastKw = lastKwhStuendlich[stunde];
                double anteil = AnteilDesViertels(lastKw, verbrauchKw[i]);
                // A skipped quarter adds nothing, not even to StromKwh.
                if (anteil <= 0)
                {
                    continue;
                }

                erg.StromKwh += lastKw / 4.0;
                erg.NetzKwh += Beitrag(netzKw, i) * anteil / 4.0;
                erg.PvKwh += Beitrag(pvKw, i) * anteil / 4.0;
                erg.BhkwKwh += Beitrag(bhkwKw, i) * anteil / 4.0;
            }
            return erg;
        }

        /// <summary>
        /// Violation counters from Bilanzprobe. Ok requires every counter to be 0, and the two
        /// maxima do not affect it.
        /// </summary>
        public sealed class Probe
        {
            public int NetzVerletzt;
            public int PvVerletzt;
            public int NegativVerletzt;
            public int SummeVerletzt;
            public int VerbrauchVerletzt;
            public int DeckungVerletzt;
            public double MaxAbweichung;
            public double MaxDeckungsabweichung;
            public bool Ok
            {
                get
                {
                    return NetzVerletzt == 0 && PvVerletzt == 0 && NegativVerletzt == 0
                        && SummeVerletzt == 0 && VerbrauchVerletzt == 0
                        && DeckungVerletzt == 0;
                }
            }
        }

        /// <summary>
        /// Own CHP power is consumption minus the positive remainder. Example: 10 with remainder 4
        /// gives 6, and remainder −2 counts as 0, giving 10. Positions beyond the shorter input
        /// stay 0.
        /// </summary>
        public static double[] BhkwEigenstromKw(double[] verbrauchKw, double[] restNachKaskadeKw)
        {
            if (verbrauchKw == null || restNachKaskadeKw == null)
            {
                return null;
            }

            int q = Math.Min(verbrauchKw.Length, restNachKaskadeKw.Length);
            double[] erg = new double[verbrauchKw.Length];
            for (int i = 0; i < q; i++)
            {
                double rest = restNachKaskadeKw[i] > 0 ? restNachKaskadeKw[i] : 0.0;
                double eigen = verbrauchKw[i] - rest;
                erg[i] = eigen > 0 ? eigen : 0.0;
            }
            return erg;
        }

        /// <summary>
        /// Only decreases count. Example: 5 → 3 gives 2, and an increase gives 0. Negative inputs
        /// are treated as 0.
        /// </summary>
        public static double[] Minderung(double[] vorherKw, double[] nachherKw)
        {
            if (vorherKw == null || nachherKw == null)
            {
                return null;
            }

            int q = Math.Min(vorherKw.Length, nachherKw.Length);
            double[] erg = new double[vorherKw.Length];
            for (int i = 0; i < q; i++)
            {
                double vorher = vorherKw[i] > 0 ? vorherKw[i] : 0.0;
                double nachher = nachherKw[i] > 0 ? nachherKw[i] : 0.0;
                erg[i] = vorher > nachher ? vorher - nachher : 0.0;
            }
            return erg;
        }

        /// <summary>
        /// Missing positions count as 0. A null input returns a copy of the other, and both null
        /// return null.
        /// </summary>
        public static double[] Summe(double[] a, double[] b)
        {
            if (a == null)
            {
                return b == null ? null : (double[])b.Clone();
            }
            if (b == null)
            {
                return (double[])a.Clone();
            }

            double[] erg = new double[Math.Max(a.Length, b.Length)];
            for (int i = 0; i < erg.Length; i++)
            {
                erg[i] = (i < a.Length ? a[i] : 0.0) + (i < b.Length ? b[i] : 0.0);
            }
            return erg;
        }

        /// <summary>
        /// Repeats each hourly value for its four quarters.
        /// </summary>
        public static double[] Viertelreihe(double[] stuendlich)
        {
            if (stuendlich == null)
            {
                return null;
            }
            double[] erg = new double[stuendlich.Length * 4];
            for (int i = 0; i < erg.Length; i++)
            {
                erg[i] = stuendlich[i / 4];
            }
            return erg;
        }

        private static double Positiv(double[] reihe, int q)
        {
            return Beitrag(reihe, q);
        }

        /// <summary>
        /// Charging is credited first to PV, then CHP, then grid. Example: charge 10, PV 6, CHP 3
        /// gives 6, 3, 1. The grid remainder is kept only above the Rechenrand.Zu(10) tolerance,
        /// and explicit grid charging is always added.
        /// </summary>
        public static (double[] pv, double[] bhkw, double[] netz) Ladequellen(
            double[] ladungAcKwh, double[] pvQuelleKwh, double[] bhkwQuelleKwh, double[] netzladungAcKwh)
        {
            // The length comes from ladungAcKwh, else from netzladungAcKwh, else 0.
            int q = ladungAcKwh != null ? ladungAcKwh.Length
                                        : (netzladungAcKwh != null ? netzladungAcKwh.Length : 0);
            double[] pv = new double[q];
            double[] bhkw = new double[q];
            double[] netz = new double[q];
            for (int i = 0; i < q; i++)
            {
                double laden = Positiv(ladungAcKwh, i);
                double ausPv = Math.Min(laden, Positiv(pvQuelleKwh, i));
                double ausBhkw = Math.Min(laden - ausPv, Positiv(bhkwQuelleKwh, i));
                double ausNetz = laden - ausPv - ausBhkw;
                pv[i] = ausPv;
                bhkw[i] = ausBhkw;
                netz[i] = (ausNetz > Rechenrand.Zu(laden) ? ausNetz : 0.0)
                          + Positiv(netzladungAcKwh, i);
            }
            return (pv, bhkw, netz);
        }

        public sealed class Speicherherkunft
        {
            public double[] Pv;
            public double[] Bhkw;
            public double[] Netz;
        }

        /// <summary>
        /// Gives, for each step, the source shares of the content at the start of that step. The
        /// start content is split by the total charged per source over the whole series. socKwh[i]
        /// is taken as the content after step i's charging. Example: soc 10 with an effective 4
        /// from PV leaves 6 old content, mixed at the previous shares.
        /// </summary>
        public static Speicherherkunft Mischung(double[] socKwh, double startSocKwh,
            double[] ladungPvKwh, double[] ladungBhkwKwh, double[] ladungNetzKwh, double etaLaden)
        {
            if (socKwh == null)
            {
                return null;
            }

            int q = socKwh.Length;
            Speicherherkunft erg = new Speicherherkunft
            {
                Pv = new double[q],
                Bhkw = new double[q],
                Netz = new double[q]
            };

            // A non-positive, NaN or infinite efficiency becomes 1.
            double eta = etaLaden > 0 && !double.IsInfinity(etaLaden) ? etaLaden : 1.0;
            double inhaltPvKwh = 0.0;
            double inhaltBhkwKwh = 0.0;
            double inhaltNetzKwh = 0.0;
            for (int i = 0; i < q; i++)
            {
                inhaltPvKwh += Positiv(ladungPvKwh, i);
                inhaltBhkwKwh += Positiv(ladungBhkwKwh, i);
                inhaltNetzKwh += Positiv(ladungNetzKwh, i);
            }
            double summe = inhaltPvKwh + inhaltBhkwKwh + inhaltNetzKwh;
            double anteilPv = 1.0;
            double anteilBhkw = 0.0;
            double anteilNetz = 0.0;
            // If nothing is ever charged, the start content counts wholly as PV.
            if (summe > 1e-9)
            {
                anteilPv = inhaltPvKwh / summe;
                anteilBhkw = inhaltBhkwKwh / summe;
                anteilNetz = inhaltNetzKwh / summe;
            }
            double start = startSocKwh > 0 && !double.IsInfinity(startSocKwh) ? startSocKwh : 0.0;
            double pvKwh = start * anteilPv;
            double bhkwKwh = start * anteilBhkw;
            double netzKwh = start * anteilNetz;

            for (int i = 0; i < q; i++)
            {
                double summeAktuell = pvKwh + bhkwKwh + netzKwh;
                // A nearly empty store keeps the previous shares instead of dividing by about 0.
                if (summeAktuell > 1e-9)
                {
                    anteilPv = pvKwh / summeAktuell;
                    anteilBhkw = bhkwKwh / summeAktuell;
                    anteilNetz = netzKwh / summeAktuell;
                }
                // Recorded before this step's charge is mixed in.
                erg.Pv[i] = anteilPv;
                erg.Bhkw[i] = anteilBhkw;
                erg.Netz[i] = anteilNetz;

                double laedPv = Positiv(ladungPvKwh, i) * eta;
                double laedBhkw = Positiv(ladungBhkwKwh, i) * eta;
                double laedNetz = Positiv(ladungNetzKwh, i) * eta;
                double alterInhalt =
                    (socKwh[i] > 0 && !double.IsInfinity(socKwh[i]) ? socKwh[i] : 0.0)
                    - (laedPv + laedBhkw + laedNetz);
                // Charges larger than the stored content leave only fresh energy.
                if (alterInhalt < 0)
                {
                    alterInhalt = 0.0;
                }

                pvKwh = alterInhalt * anteilPv + laedPv;
                bhkwKwh = alterInhalt * anteilBhkw + laedBhkw;
                netzKwh = alterInhalt * anteilNetz + laedNetz;
            }
            return erg;
        }

        /// <summary>
        /// Splits discharge by the stored shares. Without shares, everything goes to PV and the
        /// other two arrays are null. Steps beyond the shares also go fully to PV.
        /// </summary>
        public static (double[] pv, double[] bhkw, double[] netz) EntladungNachHerkunft(
            double[] entladungKw, Speicherherkunft herkunft)
        {
            if (entladungKw == null)
            {
                return (null, null, null);
            }
            if (herkunft == null)
            {
                return ((double[])entladungKw.Clone(), null, null);
            }

            int q = entladungKw.Length;
            double[] pv = new double[q];
            double[] bhkw = new double[q];
            double[] netz = new double[q];
            for (int i = 0; i < q; i++)
            {
                double leistung = entladungKw[i];
                if (i >= herkunft.Pv.Length)
                {
                    pv[i] = leistung;
                    continue;
                }
                pv[i] = leistung * herkunft.Pv[i];
                bhkw[i] = leistung * herkunft.Bhkw[i];
                netz[i] = leistung * herkunft.Netz[i];
            }
            return (pv, bhkw, netz);
        }

        /// <summary>
        /// For each quarter, it checks four things: that grid + PV + CHP covers consumption, that
        /// each load's source shares sum to that load, that the loads sum to consumption, and that
        /// the per-load grid and PV parts sum back to their totals.
        /// </summary>
        public static Probe Bilanzprobe(double[] netzKw, double[] pvKw, double[] bhkwKw,
                                        double[] verbrauchKw, System.Collections.Generic.IList<double[]> lastenKw)
        {
            Probe erg = new Probe();
            if (netzKw == null || verbrauchKw == null || lastenKw == null)
            {
                return erg;
            }

            int q = Math.Min(netzKw.Length, verbrauchKw.Length);
            for (int i = 0; i < q; i++)
            {
                double verbrauch = verbrauchKw[i];
                // Quarters without consumption are neither checked nor counted.
                if (verbrauch <= 1e-9)
                {
                    continue;
                }

                double netz = Beitrag(netzKw, i);
                double pv = Beitrag(pvKw, i);
                double bhkw = Beitrag(bhkwKw, i);
                double summeAnteile = 0.0;
                double direkteLast = 0.0;
                double summeSubviertel = 0.0;

                double deckungsabweichung = netz + pv + bhkw - verbrauch;
                bool deckung = Math.Abs(deckungsabweichung) <= Rechenrand.Zu(verbrauch);
                if (!deckung)
                {
                    erg.DeckungVerletzt++;
                }
                // Keeps the sign of the largest coverage deviation.
                if (Math.Abs(deckungsabweichung) > Math.Abs(erg.MaxDeckungsabweichung))
                {
                    erg.MaxDeckungsabweichung = deckungsabweichung;
                }

                foreach (double[] lastWerte in lastenKw)
                {
                    if (lastWerte == null || i >= lastWerte.Length)
                    {
                        continue;
                    }
                    double last = lastWerte[i];
                    double anteil = AnteilDesViertels(last, verbrauch);
                    double zNetz = netz * anteil;
                    double zPv = pv * anteil;
                    double zBhkw = bhkw * anteil;

                    if (zNetz < 0 || zPv < 0 || zBhkw < 0)
                    {
                        erg.NegativVerletzt++;
                    }

                    summeAnteile += zNetz;
                    summeSubviertel += zPv;
                    direkteLast += anteil > 0 ? last : 0.0;

                    // Per-load sums are checked only in quarters whose coverage holds.
                    if (deckung && anteil > 0)
                    {
                        double summe = Math.Abs(zNetz + zPv + zBhkw - last);
                        if (summe > Rechenrand.Zu(last) + 1e-12 * verbrauch)
                        {
                            erg.SummeVerletzt++;
                        }
                        if (summe > erg.MaxAbweichung)
                        {
                            erg.MaxAbweichung = summe;
                        }
                    }
                }

                // A mismatch in total load skips the grid and PV checks for that quarter.
                if (Math.Abs(direkteLast - verbrauch) > Rechenrand.Zu(verbrauch))
                {
                    erg.VerbrauchVerletzt++;
                    continue;
                }
                double ueberNetz = Math.Abs(summeAnteile - netz);
                double ueberPv = Math.Abs(summeSubviertel - pv);
                if (ueberNetz > Rechenrand.Zu(netz) + 1e-12 * verbrauch)
                {
                    erg.NetzVerletzt++;
                }
                if (ueberPv > Rechenrand.Zu(pv) + 1e-12 * verbrauch)
                {
                    erg.PvVerletzt++;
                }
                // MaxAbweichung mixes per-load and per-source deviations.
                erg.MaxAbweichung = Math.Max(erg.MaxAbweichung, Math.Max(ueberNetz, ueberPv));
            }
            return erg;
        }
    }
}
