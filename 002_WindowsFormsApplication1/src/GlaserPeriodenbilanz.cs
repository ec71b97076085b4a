/*
 * Runs the Glaser check for one build-up. Kritisch tries Sd variants of thin inner layers and μ
 * choices through Rechnung and keeps the run with the worst condensation. Rechnen then turns that
 * run's planes into Tauwasserebene entries, checks the bordering layers via Ebenengrenzen and lets
 * Verdunsten fill the evaporation masses in place. It finally compares the totals with the limits,
 * adding one reason for each failed requirement. Because the mass limit is init-only, Mit rebuilds
 * the result once the limit is known.
 */
namespace WindowsFormsApplication1;

/// <summary>
/// Tauwasser-/Verdunstungsbilanz nach DIN 4108-3:2024-03, A.2.4.
/// Randbedingungen der Tauperiode: innen 20 °C/1168 Pa, außen -5 °C/321 Pa;
/// Verdunstung mit 1200 Pa und dem Sättigungsdampfdruck pc je Bauteillage.
/// Tg = 90 Tage = 7 776 000 s.
/// </summary>
public static class GlaserPeriodenbilanz
{
    /// <summary>
    /// Reference texts attached to each Feuchtegrund, one for each kind of outcome.
    /// </summary>
    internal const string NS_FREI =
        "DIN 4108-3:2024-03, A.2.4 und 5.2.4 a) (S. 50, 19)";
    internal const string NS_VERDUNSTUNG =
        "DIN 4108-3:2024-03, 5.2.2 b) (S. 19)";
    internal const string NS_GRENZE =
        "DIN 4108-3:2024-03, 5.2.2 c) (S. 19)";
    internal const string NS_HOLZ =
        "DIN 4108-3:2024-03, 5.2.2 d) (S. 19)";
    internal const string NS_ERFUELLT =
        "DIN 4108-3:2024-03, 5.2.4 (S. 19/20)";
    internal const string NS_DATEN =
        "DIN 4108-3:2024-03, A.2.3 (S. 48)";

    /// <summary>Periode A.2.4 (S. 50) Tg = 90 Tage.</summary>
    public const double PERIODE_S = 90.0 * 24 * 3600; // 7 776 000 s
    /// <summary>Randbedingung innen A.2.4.1 (S. 50).</summary>
    public const double THETA_I_C = 20.0;
    public const double P_I_TAU_PA = 1168.0;
    /// <summary>Randbedingung außen A.2.4.1 (S. 50).</summary>
    public const double THETA_E_C = -5.0;
    public const double P_E_TAU_PA = 321.0;
    /// <summary>Randbedingung der Verdunstung A.2.4.2: p = 1 200 Pa.</summary>
    public const double P_VERDUNSTUNG_PA = 1200.0;
    /// <summary>pc = 1 700 Pa bei Wänden und Decken.</summary>
    public const double PC_WAND_PA = 1700.0;
    /// <summary>pc = 2 000 Pa bei nicht verschatteten dunklen
    /// geneigten Dachflächen.</summary>
    public const double PC_DACH_PA = 2000.0;
    /// <summary>
    /// Rechnung starts the cumulated thermal resistance with RSI and adds RSE at the end to get RT.
    /// </summary>
    public const double RSI_M2KW = 0.25;
    public const double RSE_M2KW = 0.04;
    /// <summary>Mindestwert der wasserdampfdiffusionsäquivalenten
    /// Luftschichtdicke einer Schicht: 0,1 m.</summary>
    public const double SD_MIN_M = 0.1;
    /// <summary>Grenze der Tauwassermasse Mc ≤ 1 kg/m² (S. 19, 5.2.2 c)).</summary>
    public const double GRENZE_ALLGEMEIN_KGM2 = 1.0;
    /// <summary>Grenzwert bei nicht saugend angrenzenden
    /// Schichten (S. 19, 5.2.2 c)).</summary>
    public const double GRENZE_NICHT_SAUGEND_KGM2 = 0.5;
    /// <summary>Zulässige Holzfeuchtezunahme Holz 5 % (S. 19, 5.2.2 d)).</summary>
    public const double HOLZ_PROZENT = 5.0;
    /// <summary>Zulässige Holzfeuchtezunahme Holzwerkstoff 3 % (S. 19, 5.2.2 d)).</summary>
    public const double HOLZWERKSTOFF_PROZENT = 3.0;
    /// <summary>Ablaufgefahr bei 0,2 kg/m² flüssigem Tauwasser, 6.4 (S. 25).</summary>
    public const double ABLAUF_KGM2 = 0.2;
    /// <summary>Höchstzahl der inneren Schichten mit Sd unter SD_MIN_M,
    /// deren Varianten (2^n) durchgerechnet werden.</summary>
    public const int VARIANTEN_MAX = 6;

    /// <summary>
    /// Returns NichtBerechnet for null or non-computable input, and Tauwasserfrei when the worst
    /// case has no plane. Otherwise it returns Eingehalten only if evaporation covers condensation,
    /// the mass limit holds and no wood layer exceeds its increase limit.
    /// </summary>
    public static Feuchteergebnis Rechnen(
        Diffusionsaufbau? a,
        GlaserBauteillage lage = GlaserBauteillage.WandOderDecke)
    {
        if (a == null || !a.Rechenbar)
        {
            Feuchteergebnis l = new()
            {
                Verfahren = Feuchteverfahren.Glaser,
                Urteil = Feuchteurteil.NichtBerechnet,
                Datenluecke = a?.Datenluecke ?? "",
                Abschnitt = a?.Abschnitt
            };
            if (a != null)
            {
                l.SchichtenOhneMue.AddRange(a.SchichtenOhneMue);
            }
            l.Gruende.Add(new Feuchtegrund(
                Feuchtegrundart.DatenFehlen, NS_DATEN));

            return l;
        }

        Lauf limit = Kritisch(a, out bool[] grossBest);

        // X holds the cumulated Sd at each boundary, so its entry at the layer count is the total
        // Sd of the build-up.
        Feuchteergebnis e = new()
        {
            Verfahren = Feuchteverfahren.Glaser,
            Grenzpunkte = Punkte(
                limit.X, limit.Theta, limit.PSat, limit.Verlauf.P_Pa, null,
                null, null),
            SdT_M = limit.X[a.Schichten.Count],
            RT_M2KW = limit.RT,
            MueJeSchicht = limit.Mue,
            SdJeSchicht_M = limit.Sd,
            Abschnitt = a.Abschnitt,
            GrenzeMc_KgM2 = GRENZE_ALLGEMEIN_KGM2
        };
        foreach (Feuchtehinweis h in a.Hinweise)
        {
            e.Hinweis(h);
        }

        // Index 0 is the inner surface. An interior pressure above the saturation pressure there
        // is only reported as a hint.
        if (P_I_TAU_PA > limit.PSat[0])
        {
            e.Hinweis(Feuchtehinweis.Oberflaechentauwasser);
        }

        if (limit.Ebenen.Count == 0)
        {
            e.Urteil = Feuchteurteil.Tauwasserfrei;
            e.Gruende.Add(new Feuchtegrund(
                Feuchtegrundart.KeinTauwasser, NS_FREI));
            return e;
        }

        // Evaporation uses 2000 Pa for the unshaded dark roof position and 1700 Pa for every other
        // position.
        double pc = lage == GlaserBauteillage.DachUnverschattetDunkel
            ? PC_DACH_PA : PC_WAND_PA;

        // As soon as one plane borders a non-absorbent layer, the 0.5 kg/m² limit applies to the
        // whole section.
        bool nichtSaugendAngrenzend = false;
        // A plane covering boundaries p..qeb lies between layer p-1 and layer qeb, so those layers
        // are checked. For a range, the plane sits at the midpoint of its Sd positions: X of 1.0
        // and 3.0 m gives 2.0 m, and Verdunsten measures its distances from there.
        foreach (var (p, qeb, mcEbene) in limit.Ebenen)
        {
            (bool ns, double? zunahme, double? hg) =
                Ebenengrenzen(a, p - 1, qeb, mcEbene, e);
            nichtSaugendAngrenzend |= ns;
            e.Ebenen.Add(new Tauwasserebene
            {
                GrenzeVon = p,
                GrenzeBis = qeb,
                Sd_M = qeb > p
                    ? (limit.X[p] + limit.X[qeb]) / 2.0 : limit.X[p],
                Mc_KgM2 = mcEbene,
                NichtSaugendAngrenzend = ns,
                Holzfeuchtezunahme_Prozent = zunahme,
                HolzGrenze_Prozent = hg
            });
        }

        // Sets Mev_KgM2 on each plane in place; the totals read below come from these values.
        Verdunsten(e.Ebenen, limit.X[a.Schichten.Count], pc);

        double grenze = GrenzeMc(nichtSaugendAngrenzend);
        // GrenzeMc_KgM2 is init-only, so the result is rebuilt with the chosen limit. Gruende is
        // still empty at this point.
        e = Mit(e, grenze);
        bool einhaltung = true;
        // The checks do not stop at the first failure; each violated requirement adds its own
        // reason.
        if (e.Mc_KgM2 > e.Mev_KgM2)
        {
            einhaltung = false;
            e.Gruende.Add(new Feuchtegrund(
                Feuchtegrundart.VerdunstungReichtNicht, NS_VERDUNSTUNG,
                e.Mc_KgM2, e.Mev_KgM2));
        }

        if (e.Mc_KgM2 > grenze)
        {
            einhaltung = false;
            e.Gruende.Add(new Feuchtegrund(
                Feuchtegrundart.TauwassermasseUeberGrenze, NS_GRENZE,
                e.Mc_KgM2, grenze));
        }

        // Only planes for which both the wood increase and its limit could be determined take part
        // here.
        foreach (Tauwasserebene v in e.Ebenen)
        {
            if (v.Holzfeuchtezunahme_Prozent is double z &&
                v.HolzGrenze_Prozent is double g &&
                z > g)
            {
                einhaltung = false;
                e.Gruende.Add(new Feuchtegrund(
                    Feuchtegrundart.HolzfeuchteUeberGrenze, NS_HOLZ, z, g));
            }
        }

        // This is only a hint; 0.2 kg/m² or more does not change the verdict.
        if (e.Mc_KgM2 >= ABLAUF_KGM2)
        {
            e.Hinweis(Feuchtehinweis.Ablaufgefahr);
        }

        e.Urteil = einhaltung
            ? Feuchteurteil.Eingehalten
            : Feuchteurteil.NichtEingehalten;
        // The success reason carries the total mass and the limit that was met.
        if (einhaltung)
        {
            e.Gruende.Add(new Feuchtegrund(
                Feuchtegrundart.AnforderungenErfuellt, NS_ERFUELLT,
                e.Mc_KgM2, grenze));
        }

        return e;
    }

    /// <summary>
    /// Returns 0.5 kg/m² when a non-absorbent layer borders a plane, otherwise 1.0 kg/m².
    /// </summary>
    internal static double GrenzeMc(bool nichtSaugend)
        => nichtSaugend
            ? GRENZE_NICHT_SAUGEND_KGM2
            : GRENZE_ALLGEMEIN_KGM2;

    /// <summary>
    /// Die an eine Tauwasserebene angrenzenden Schichten: Ist eine davon nicht
    /// saugend, gilt die kleinere Grenze der Tauwassermasse (5.2.2 c)). Bei Holz
    /// und Holzwerkstoffen wird die Holzfeuchtezunahme aus Tauwassermasse,
    /// Rohdichte und Dicke bestimmt; geliefert wird die im Verhältnis zu ihrer
    /// Grenze ungünstigste (5.2.2 d)).
    /// </summary>
    internal static (bool nichtSaugend, double? zunahme, double? grenze) Ebenengrenzen(
        Diffusionsaufbau a, int ersteSchicht, int letzteSchicht, double mc,
        Feuchteergebnis e)
    {
        bool nichtSaugend = false;
        double? zunahme = null;
        double? grenze = null;
        // Starts below any possible ratio, so the first wood layer with usable data is always
        // taken.
        double schlechtest = -1.0;
        // Clamps the range to existing layers; the layers from ersteSchicht through letzteSchicht,
        // both included, count as bordering.
        for (int j = Math.Max(0, ersteSchicht);
             j <= letzteSchicht && j < a.Schichten.Count; j++)
        {
            Diffusionsschicht s = a.Schichten[j];
            // An unknown absorbency also counts as non-absorbent, so it leads to the stricter mass
            // limit.
            if (s.Saugfaehigkeit != Saugfaehigkeit.Saugend)
            {
                nichtSaugend = true;
            }

            if (s.Saugfaehigkeit == Saugfaehigkeit.Unbekannt)
            {
                e.Hinweis(Feuchtehinweis.SaugfaehigkeitUnbekannt);
            }

            if (s.Holzart != Holzart.Keine)
            {
                double hg = s.Holzart == Holzart.Holz
                    ? HOLZ_PROZENT : HOLZWERKSTOFF_PROZENT;
                if (s.Rho is double rho && rho > 0.0 && s.Dicke_M > 0.0)
                {
                    // Gives the increase in percent of the layer's mass per area. For example, mc
                    // 0.5 kg/m², rho 500 kg/m³ and a thickness of 0.02 m give 0.5 / 10 * 100 = 5
                    // %.
                    double z = mc / (rho * s.Dicke_M) * 100.0;
                    // Ranking by z / hg compares each layer against its own limit. A 4 % increase
                    // in a wood-based board (4/3) outranks 5 % in solid wood (5/5).
                    if (z / hg > schlechtest)
                    {
                        schlechtest = z / hg;
                        zunahme = z;
                        grenze = hg;
                    }
                    // A layer whose increase was computed skips the hint below.
                    continue;
                }

                // Reached only for wood layers without a positive density or thickness.
                e.Hinweis(Feuchtehinweis.HolzfeuchteNichtBestimmbar);
            }
        }

        return (nichtSaugend, zunahme, grenze);
    }

    /// <summary>Je Schicht, ob für die ungünstigste Rechnung der große Wert der
    /// Wasserdampf-Diffusionswiderstandszahl angesetzt wird.</summary>
    public static bool[] UnguenstigeMue(Diffusionsaufbau? a)
    {
        // Returns an empty array for null input or no layers; otherwise it returns one flag per
        // layer from the worst-case search.
        if (a == null || a.Schichten.Count == 0)
        {
            return Array.Empty<bool>();
        }

        Kritisch(a, out bool[] gross);
        return gross;
    }

    /// <summary>
    /// Copies only the listed values, planes and hints, and sets the new limit.
    /// </summary>
    private static Feuchteergebnis Mit(Feuchteergebnis e, double grenze)
    {
        Feuchteergebnis n = new()
        {
            Verfahren = e.Verfahren,
            Grenzpunkte = e.Grenzpunkte,
            SdT_M = e.SdT_M,
            RT_M2KW = e.RT_M2KW,
            MueJeSchicht = e.MueJeSchicht,
            SdJeSchicht_M = e.SdJeSchicht_M,
            Abschnitt = e.Abschnitt,
            GrenzeMc_KgM2 = grenze
        };
        n.Ebenen.AddRange(e.Ebenen);
        n.Hinweise.AddRange(e.Hinweise);
        return n;
    }

    /// <summary>
    /// Verdunstungsmasse mev je Tauwasserebene in der Verdunstungsperiode:
    /// Die innerste aktive Ebene verdunstet nach innen, die äußerste nach
    /// außen. Bei mehreren Ebenen endet ein Schritt, sobald die erste leer ist;
    /// ihre Verdunstungsmasse ist dann ihre Tauwassermasse, und die übrigen
    /// Ebenen rechnen weiter.
    /// </summary>
    private static void Verdunsten(
        List<Tauwasserebene> ebenen, double sdT, double pc)
    {
        // Simulates the evaporation period in steps. In each step, only the innermost and
        // outermost active planes lose water. A step ends either when one of several active planes
        // runs empty or when the period is used up.
        int hn = ebenen.Count;
        double[] v0 = ebenen.Select(x => x.Mc_KgM2).ToArray();
        double[] rest = (double[])v0.Clone();
        bool[] aktiv = Enumerable.Repeat(true, hn).ToArray();
        double verstrichen = 0.0;
        // The cap of 4n+4 steps bounds the loop; each step either empties a plane or consumes the
        // rest of the period.
        for (int schritt = 0; schritt < 4 * hn + 4 && verstrichen < PERIODE_S;
             schritt++)
        {
            // With a single active plane, erste equals letzte and both rates add up on that plane.
            int erste = Array.IndexOf(aktiv, true);
            int letzte = Array.LastIndexOf(aktiv, true);
            if (erste < 0)
            {
                break;
            }

            const double BF = 2e-10;
            double[] faktor = new double[hn];
            // Each rate is proportional to pc - 1200 Pa over the Sd distance to the inside, or for
            // the last plane to the outside. Max keeps a zero distance from dividing by zero. For
            // example, pc 1700 Pa and Sd 2 m give 2e-10 * 500 / 2 = 5e-8, which over 7 776 000 s
            // adds about 0.39.
            faktor[erste] += BF * (pc - P_VERDUNSTUNG_PA)
                             / Math.Max(ebenen[erste].Sd_M, 1e-6);
            faktor[letzte] += BF * (pc - P_VERDUNSTUNG_PA)
                              / Math.Max(sdT - ebenen[letzte].Sd_M, 1e-6);

            int aktive = aktiv.Count(x => x);
            double schrittS = PERIODE_S - verstrichen;
            int zuerst = -1;
            // With one active plane, the step runs through the whole remaining period, so that
            // plane's Mev can exceed its Mc.
            if (aktive > 1)
            {
                // Shortens the step to the time the first plane needs to empty, which is rest /
                // rate.
                for (int ei = 0; ei < hn; ei++)
                {
                    if (aktiv[ei] && faktor[ei] > 0
                        && rest[ei] / faktor[ei] < schrittS)
                    {
                        schrittS = rest[ei] / faktor[ei];
                        zuerst = ei;
                    }
                }
            }

            for (int ei = 0; ei < hn; ei++)
            {
                if (aktiv[ei])
                {
                    ebenen[ei].Mev_KgM2 += faktor[ei] * schrittS;
                    rest[ei] -= faktor[ei] * schrittS;
                }
            }
            // The emptied plane gets exactly its Mc as Mev, removing rounding, and drops out. The
            // next active plane then becomes innermost or outermost.
            if (zuerst >= 0)
            {
                aktiv[zuerst] = false;
                ebenen[zuerst].Mev_KgM2 = v0[zuerst];
                rest[zuerst] = 0;
            }
            verstrichen += schrittS;
        }
    }

    /// <summary>
    /// Holds one trial of the worst-case search. Sd and Mue have one entry per layer, while X,
    /// Theta and PSat have one entry per boundary, one more than the layers. The planes are stored
    /// as boundary ranges with their mass.
    /// </summary>
    private sealed class Lauf
    {
        public double[] Sd = null!;
        public double[] Mue = null!;
        public double[] X = null!;
        public double[] Theta = null!;
        public double[] PSat = null!;
        public double RT;
        public Dampfdruckpolygon.Verlauf Verlauf = null!;
        /// <summary>
        /// The smallest margin PSat - p at inner boundaries, used to rank runs that have no
        /// condensation.
        /// </summary>
        public double Abstand;
        public List<(int p, int q, double mc)> Ebenen = new();
        public double Mc => Ebenen.Sum(e => e.mc);
    }

    /// <summary>
    /// Without explicit layer maps, boundary j lies between layer j-1 and layer j. Both outer ends
    /// get -1 on their open side.
    /// </summary>
    internal static IReadOnlyList<Grenzpunkt> Punkte(
        double[] x, double[] theta, double[] pSat, double[] p, bool[]? teil,
        int[]? schichtInnen = null, int[]? schichtAussen = null)
    {
        int hn = x.Length - 1;
        List<Grenzpunkt> ps = new(hn + 1);
        for (int j = 0; j <= hn; j++)
        {
            ps.Add(new Grenzpunkt(j, x[j], theta[j], pSat[j], p[j])
            {
                SchichtInnen = schichtInnen == null
                    ? j - 1 : schichtInnen[j],
                SchichtAussen = schichtAussen == null
                    ? (j < hn ? j : -1) : schichtAussen[j],
                Teilgrenze = teil != null && teil[j]
            });
        }
        return ps;
    }

    /// <summary>
    /// Ungünstigste Rechnung: Für jede Variante der inneren Schichten mit Sd
    /// unter SD_MIN_M (0 oder SD_MIN_M) wird je Schicht mit μ-Spanne in zwei
    /// Runden der große bzw. kleine Wert gewählt, der die Tauwasserverteilung
    /// verschlechtert.
    /// </summary>
    private static Lauf Kritisch(Diffusionsaufbau a, out bool[] grossBest)
    {
        int hn = a.Schichten.Count;
        List<int> variabel = new();
        // Only inner layers can vary; the first and last layer always get SD_MIN_M in Rechnung.
        for (int j = 1; j < hn - 1; j++)
        {
            if (!a.Schichten[j].IstLuftschicht &&
                a.Schichten[j].Sd(true, true) < SD_MIN_M)
            {
                variabel.Add(j);
            }
        }

        // Caps the search at 2^6 = 64 variants. Thin layers beyond the cap keep SD_MIN_M.
        if (variabel.Count > VARIANTEN_MAX)
        {
            variabel = variabel.Take(VARIANTEN_MAX).ToList();
        }

        Lauf? limit = null;
        grossBest = null!;
        // Bit k of bm selects 0 instead of SD_MIN_M for variabel[k]. With no thin layers the loop
        // still runs once, so limit is never null.
        for (int bm = 0; bm < (1 << variabel.Count); bm++)
        {
            bool[] nv = new bool[hn];
            for (int k = 0; k < variabel.Count; k++)
            {
                nv[variabel[k]] = (bm & (1 << k)) != 0;
            }

            // Greedy search starting from the large μ for every layer. A flip is kept only if it
            // makes the run worse, and the second round revisits the layers after later flips have
            // changed the outcome.
            bool[] gross = Enumerable.Repeat(true, hn).ToArray();
            Lauf l = Rechnung(a, gross, nv);
            for (int runde = 0; runde < 2; runde++)
            {
                for (int qb = 0; qb < hn; qb++)
                {
                    if (!a.Schichten[qb].HatMueSpanne)
                    {
                        continue;
                    }

                    gross[qb] = !gross[qb];
                    Lauf v = Rechnung(a, gross, nv);
                    if (Schlechter(v, l))
                    {
                        l = v;
                    }
                    else
                    {
                        gross[qb] = !gross[qb];
                    }
                }
            }

            // Keeps the worst variant together with a copy of its μ flags.
            if (limit == null || Schlechter(l, limit))
            {
                limit = l;
                grossBest = (bool[])gross.Clone();
            }
        }

        return limit!;
    }

    /// <summary>Schlechtere Tauwasserverteilung: größere Tauwassermasse; ohne
    /// Tauwasser der geringere Abstand zum Sättigungsdampfdruck.</summary>
    private static bool Schlechter(Lauf v, Lauf l)
        => v.Mc > l.Mc + 1e-12 ||
           (v.Mc <= 1e-12 && l.Mc <= 1e-12 &&
            v.Abstand < l.Abstand - 1e-9);

    /// <summary>
    /// Eine Rechnung: Sd-Werte, Temperatur- und Sättigungsdampfdruckverlauf,
    /// Dampfdruckpolygon und die Tauwasserebenen mit ihrer Tauwassermasse in
    /// der Tauperiode.
    /// </summary>
    private static Lauf Rechnung(
        Diffusionsaufbau a, bool[] gross, bool[] nullVariante)
    {
        int hn = a.Schichten.Count;
        Lauf l = new()
        {
            Sd = new double[hn],
            Mue = new double[hn],
            X = new double[hn + 1],
            Theta = new double[hn + 1],
            PSat = new double[hn + 1]
        };

        // Schichten außer Luftschichten mit Sd unter SD_MIN_M: am Rand
        // SD_MIN_M, innen je Variante 0 oder SD_MIN_M.
        double[] rIntegriert = new double[hn + 1];
        // Cumulated thermal resistance at each boundary, starting with the inner surface
        // resistance.
        rIntegriert[0] = RSI_M2KW;
        for (int j = 0; j < hn; j++)
        {
            Diffusionsschicht s = a.Schichten[j];
            double d = s.Sd(gross[j], true);
            // Air layers keep their own Sd even below SD_MIN_M.
            if (!s.IstLuftschicht && d < SD_MIN_M)
            {
                d = (j == 0 || j == hn - 1)
                    ? SD_MIN_M
                    : (nullVariante[j] ? 0 : SD_MIN_M);
            }

            l.Sd[j] = d;
            l.Mue[j] = s.Mue(gross[j]);
            l.X[j + 1] = l.X[j] + d;
            // A protective layer adds its Sd but no thermal resistance.
            rIntegriert[j + 1] = rIntegriert[j] +
                                 (s.IstSchutzschicht ? 0 : s.R_M2KW);
        }

        l.RT = rIntegriert[hn] + RSE_M2KW;

        double gesamteDT = THETA_I_C - THETA_E_C;
        // Temperature falls linearly with resistance. With RT = 2.5, the 25 K difference gives 10
        // K per m²K/W, so boundary 0 is at 20 - 10 * 0.25 = 17.5 °C.
        double thetas = gesamteDT / l.RT;
        for (int j = 0; j <= hn; j++)
        {
            l.Theta[j] = THETA_I_C - thetas * rIntegriert[j];
            l.PSat[j] = Saettigungsdampfdruck.Pa(l.Theta[j]);
        }

        l.Verlauf = Dampfdruckpolygon.Rechnen(
            l.X, l.PSat, P_I_TAU_PA, P_E_TAU_PA);
        l.Abstand = double.MaxValue;
        // The margin is taken only over inner boundaries; both surfaces are excluded.
        for (int j = 1; j < hn; j++)
        {
            l.Abstand = Math.Min(l.Abstand, l.PSat[j] - l.Verlauf.P_Pa[j]);
        }

        // Tauwasserebenen: zusammenhängende Ecken des Dampfdruckpolygons an
        // inneren Grenzen; die Tauwassermasse ist die Tauwasserrate über die
        // Tauperiode.
        for (int j = 1; j < hn; j++)
        {
            // Adjacent corners merge into one plane, and j jumps to its end so no corner is
            // counted twice.
            if (l.Verlauf.Ecke[j])
            {
                int qe = j;
                while (qe + 1 < hn && l.Verlauf.Ecke[qe + 1])
                {
                    qe++;
                }

                double mc = 0;
                for (int w = j; w <= qe; w++)
                {
                    // The condensation rate at each boundary, multiplied by the 90-day period,
                    // gives that boundary's mass.
                    mc += l.Verlauf.Rate_KgM2S[w] * PERIODE_S;
                }

                l.Ebenen.Add((j, qe, mc));
                j = qe;
            }
        }

        return l;
    }
}
