/*
 * Computes a monthly condensation and drying balance for a layered build-up. Rechnen first splits
 * the layers into a grid of nodes with cumulative sd and thermal resistance, and picks as start
 * month the first month in which a dry component collects condensate. It then steps through twelve
 * months from there, carrying the condensate mass per interior node from each Monat call into the
 * next. Monat gets node temperatures and saturation pressures from Zustand and condensation or
 * drying rates from Dampfdruckpolygon, and may split the month where a wet plane dries out. The
 * year-end residue decides the verdict, and Grenzen4108 adds limit comparisons as hints.
 */
namespace WindowsFormsApplication1;

/// <summary>
/// Monatsbilanz-Verfahren nach DIN EN ISO 13788:2013-05 Abschnitt 6.4.
/// </summary>
public static class Monatsbilanz13788
{
    /// <summary>Größter Wärmedurchlasswiderstand einer Rechenschicht in m²·K/W (DIN 4108-3:2024-03 Bild A.5).</summary>
    public const double TEILSCHICHT_R_MAX = 0.25;
    /// <summary>Äußerer Wärmeübergangswiderstand ohne Hinterlüftung in m²·K/W.</summary>
    public const double RSE_M2KW = 0.04;
    /// <summary>Ablaufgefahr: größte Monatsmasse in kg/m² (DIN 4108-3:2024-03, B.2.2.2 c).</summary>
    public const double ABLAUF_KGM2 = 0.20;

    /// <summary>Masse in kg/m², bis zu der eine Ebene als trocken gilt.</summary>
    private const double TROCKEN_KGM2 = 1.0e-12;

    /// <summary>Nachweisstelle der Bilanz (DIN EN ISO 13788:2013-05, 6.5 a).</summary>
    internal const string NS_FREI = "DIN EN ISO 13788:2013-05, 6.5 a) (S. 22)";
    internal const string NS_AUSTROCKNUNG = "DIN EN ISO 13788:2013-05, 6.5 b) (S. 22)";
    internal const string NS_REST = "DIN EN ISO 13788:2013-05, 6.5 c) (S. 22)";
    internal const string NS_KLIMA = "DIN EN ISO 13788:2013-05, 4.2 (S. 13); DIN 4108-3:2024-03, A.2.4 (S. 49)";
    internal const string NS_DATEN = "DIN EN ISO 13788:2013-05, 6.4.1 (S. 16)";

    /// <summary>Monatsdauer in Tagen.</summary>
    public static readonly IReadOnlyList<int> TAGE = [31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31];

    /// <summary>
    /// Node k sits after k slices; X holds cumulative sd from the inside (X[0] = 0), and RKum holds
    /// cumulative thermal resistance starting at Rsi. Teil marks nodes inside one layer. Innen and
    /// Aussen give the layer index on each side, with −1 beyond a surface.
    /// </summary>
    private sealed class Gitter
    {
        public double[] X = [];
        public double[] RKum = [];
        public bool[] Teil = [];
        /// <summary>Schichtindex des Gitterknotens innen (−1 an der Raumseite).</summary>
        public int[] Innen = [];
        public int[] Aussen = [];
        public double Rse;

        /// <summary>
        /// Number of slices; nodes run 0 to N, and only nodes 1 to N−1 can hold condensate.
        /// </summary>
        public int N => X.Length - 1;
    }

    public static Feuchteergebnis Rechnen(Diffusionsaufbau a, Monatsklima klima, Innenklima13788 innen,
                                          Monatsbilanzoptionen? optionen = null)
    {
        // Without an indoor climate, humidity class 3 is used.
        innen ??= Innenklima13788.Feuchteklasse(3);
        optionen ??= new();

        if (a == null || !a.Rechenbar || klima == null)
        {
            var luecke = new Feuchteergebnis
            {
                Verfahren = Feuchteverfahren.Monatsbilanz13788,
                Urteil = Feuchteurteil.NichtBerechnet,
                Datenluecke = a?.Datenluecke ?? "",
                Abschnitt = a?.Abschnitt
            };
            if (a != null) luecke.SchichtenOhneMue.AddRange(a.SchichtenOhneMue);
            // The reason separates a missing monthly climate from incomplete layer data.
            luecke.Gruende.Add(klima != null
                ? new Feuchtegrund(Feuchtegrundart.DatenFehlen, NS_DATEN)
                : new Feuchtegrund(Feuchtegrundart.MonatsklimaFehlt, NS_KLIMA));
            luecke.Hinweis(Feuchtehinweis.NationaleKlimawerteFehlen);
            return luecke;
        }

        // Dach: Klimaabschlag 2 K (DIN 4108-3:2024-03, A.2.4).
        if (a.Dach)
            klima = klima.Abgesenkt(2);

        // Per-layer flags that select the μ and sd variant; the grid and the per-layer output use
        // the same flags.
        var gross = GlaserPeriodenbilanz.UnguenstigeMue(a);
        var rsi = optionen.RSi_M2KW ?? a.RSi13788_M2KW;
        // Rse is the explicit option if set, otherwise Rsi for a ventilated build-up, otherwise
        // 0.04.
        var g = Teilen(a, gross, optionen.Teilschichten, rsi,
                       optionen.RSe_M2KW ?? (a.Hinterlueftet ? rsi : RSE_M2KW));
        var n = g.N;
        var teilen = optionen.MonatTeilen;

        // Startmonat: erster Monat der Tauwasserperiode; fällt schon im Januar Tauwasser aus,
        // wird vom Dezember an rückwärts nach dem letzten tauwasserfreien Monat gesucht.
        int? start = null;
        // Each test starts from a dry component. Example: if January, February, November and
        // December condense, the backward search stops at October (m = 9), so start = 10,
        // November. If every month condenses, start stays 0.
        if (Überwintert(0, g, klima, innen, n, teilen))
        {
            start = 0;
            for (var m = 11; m >= 1; m--)
                if (!Überwintert(m, g, klima, innen, n, teilen)) { start = (m + 1) % 12; break; }
        }
        else
        {
            // If January is dry, the first condensing month from February on starts the cycle; if
            // none condenses, start stays null.
            for (var m = 1; m < 12; m++)
                if (Überwintert(m, g, klima, innen, n, teilen)) { start = m; break; }
        }

        // Startmonat is null when start is null. RT adds Rse to RKum[n], which already includes
        // Rsi.
        var e = new Feuchteergebnis
        {
            Verfahren = Feuchteverfahren.Monatsbilanz13788,
            Startmonat = start + 1,
            SdT_M = g.X[n],
            RT_M2KW = g.RKum[n] + g.Rse,
            MueJeSchicht = a.Schichten.Select((s, i) => s.Mue(gross.Length > i && gross[i])).ToArray(),
            SdJeSchicht_M = a.Schichten.Select((s, i) => s.Sd(gross.Length > i && gross[i], false)).ToArray(),
            Abschnitt = a.Abschnitt,
            MaxMa_KgM2 = new double[n + 1],
            MaxMonat = new int[n + 1],
            Rest_KgM2 = new double[n + 1],
            Grenzpunkte = Anfangsverlauf(g, klima, innen, start ?? 0)
        };
        e.Hinweis(Feuchtehinweis.NationaleKlimawerteFehlen);
        foreach (var h in a.Hinweise)
            e.Hinweis(h);
        if (a.Abschnitt != null)
            e.Hinweis(Feuchtehinweis.NurHomogeneSchichten);
        if (a.Dach)
            e.Hinweis(Feuchtehinweis.Dachabschlag);

        // No month collects condensate from a dry state, so the annual loop is skipped.
        if (start == null)
        {
            e.Urteil = Feuchteurteil.Tauwasserfrei;
            e.Gruende.Add(new Feuchtegrund(Feuchtegrundart.KeinTauwasser, NS_FREI));
            return e;
        }

        // Jahresgang ab dem Startmonat, stationär.
        var ma = new double[n + 1];
        // Largest total mass over all nodes at any month end, used for the DIN 4108-3 total limit.
        var summeMax = 0.0;
        for (var s = 0; s < 12; s++)
        {
            var m = (start.Value + s) % 12;
            // ma carries the mass left at the end of one month into the next.
            Monat(g, klima, innen, m, ma, teilen, out var maNeu, out var zeile);
            ma = maNeu;
            summeMax = Math.Max(summeMax, ma.Sum());
            e.Monate.Add(zeile);

            // Only interior nodes can hold condensate; MaxMonat stores 1-based months.
            for (var i = 1; i < n; i++)
                if (ma[i] > e.MaxMa_KgM2[i])
                {
                    e.MaxMa_KgM2[i] = ma[i];
                    e.MaxMonat[i] = m + 1;
                }
        }

        // Austrocknung (DIN EN ISO 13788:2013-05, 6.5 b): Restmasse am Jahresende, kg/m².
        Array.Copy(ma, e.Rest_KgM2, n + 1);
        var mMax = e.MaxMa_KgM2.DefaultIfEmpty(0).Max();
        // Any node above the 1e-12 kg/m² threshold counts as not dried out, and the largest
        // residue is reported.
        if (e.Rest_KgM2.Any(r => r > TROCKEN_KGM2))
        {
            e.Urteil = Feuchteurteil.NichtZulaessig;
            e.Gruende.Add(new Feuchtegrund(Feuchtegrundart.UnvollstaendigeAustrocknung, NS_REST,
                                           e.Rest_KgM2.Max(), 0));
        }
        else
        {
            e.Urteil = Feuchteurteil.Zulaessig;
            e.Gruende.Add(new Feuchtegrund(Feuchtegrundart.AustrocknungImJahr, NS_AUSTROCKNUNG, mMax));
        }

        // Compares the largest single-node peak, not the sum over nodes.
        if (mMax > ABLAUF_KGM2)
            e.Hinweis(Feuchtehinweis.Ablaufgefahr);
        Grenzen4108(a, g, e, summeMax);
        return e;
    }

    /// <summary>Liefert, ob im Monat m ausgehend von einem trockenen Bauteil Tauwasser ausfällt.</summary>
    private static bool Überwintert(int m, Gitter g, Monatsklima klima, Innenklima13788 innen, int n, bool teilen)
        => Monat(g, klima, innen, m, new double[n + 1], teilen, out _, out _).Any(x => x > 0);

    /// <summary>
    /// Grenzwertvergleich der größten Tauwassermassen nach DIN 4108-3:2024-03, 5.2.2, als Hinweis neben der Bilanz.
    /// </summary>
    private static void Grenzen4108(Diffusionsaufbau a, Gitter g, Feuchteergebnis e, double summeMax)
    {
        // Set if any plane's limit check returns the flag; it then selects the total limit from
        // GrenzeMc.
        var abgsd = false;
        var worst = new List<Feuchtegrund>();
        for (var i = 1; i < g.N; i++)
        {
            if (e.MaxMa_KgM2[i] <= 0) continue;

            // At a surface node, the missing side is −1, so the other side's layer stands for
            // both.
            var vorn = g.Innen[i] >= 0 ? g.Innen[i] : g.Aussen[i];   // raumseitige Nachbarschicht
            var hinten = g.Aussen[i] >= 0 ? g.Aussen[i] : g.Innen[i]; // außenseitige Nachbarschicht
            var (abg, g1, g2) = GlaserPeriodenbilanz.Ebenengrenzen(
                a, Math.Min(vorn, hinten), Math.Max(vorn, hinten), e.MaxMa_KgM2[i], e);
            abgsd |= abg;
            // Added only when both values exist and the first exceeds the second.
            if (g1 is double m1 && g2 is double m2 && m1 > m2)
            {
                worst.Add(new Feuchtegrund(Feuchtegrundart.HolzfeuchteUeberGrenze, "DIN 4108-3:2024-03, 5.2.2 d) (S. 19)", m1, m2));
            }
        }

        var grenze = GlaserPeriodenbilanz.GrenzeMc(abgsd);
        if (summeMax > grenze)
            e.Hinweiswerte.Add(new Feuchtegrund(Feuchtegrundart.TauwassermasseUeberGrenze,
                                                "DIN 4108-3:2024-03, 5.2.2 c) (S. 19)", summeMax, grenze));
        if (worst.Count > 0)
            e.Hinweiswerte.Add(worst.OrderByDescending(x => x.Wert!.Value / x.Grenze!.Value).First());
        if (e.Hinweiswerte.Count > 0)
            e.Hinweis(Feuchtehinweis.GrenzenDin4108Ueberschritten);
    }

    /// <summary>Gitter: Teilung der Schichten (fein, höchstens 0,25 m²·K/W je Teilschicht).</summary>
    private static Gitter Teilen(Diffusionsaufbau a, bool[] gross, bool teilen,
                                 double rsi, double rse)
    {
        // Node 0 is the inner surface: sd 0, resistance Rsi, no layer on its inner side.
        var x = new List<double> { 0 };
        var rk = new List<double> { rsi };
        var tl = new List<bool> { false };
        var innen = new List<int> { -1 };
        var aussen = new List<int>();

        for (var s = 0; s < a.Schichten.Count; s++)
        {
            var sch = a.Schichten[s];
            var sd = sch.Sd(gross.Length > s && gross[s], false);
            // Example: R = 0.6 gives ceil(2.4) = 3 slices of 0.2 each. The 1e-9 keeps an exact
            // multiple such as 0.5 at 2 slices despite rounding noise.
            var nTeil = teilen && sch.R_M2KW > TEILSCHICHT_R_MAX
                ? (int)Math.Ceiling(sch.R_M2KW / TEILSCHICHT_R_MAX - 1e-9) : 1;
            for (var j = 0; j < nTeil; j++)
            {
                aussen.Add(s);
                x.Add(x[^1] + sd / nTeil);
                rk.Add(rk[^1] + sch.R_M2KW / nTeil);
                tl.Add(j < nTeil - 1);
                innen.Add(s);
            }
        }
        // Gives the outer surface node its −1, so Aussen has N+1 entries like the other arrays.
        aussen.Add(-1);

        return new Gitter { X = [.. x], RKum = [.. rk], Teil = [.. tl], Innen = [.. innen], Aussen = [.. aussen], Rse = rse };
    }

    private static (double[] thetaI, double[] p, double thetaE, double pE, double thetaIi, double pI) Zustand(
        Gitter g, Monatsklima klima, Innenklima13788 innen, int m)
    {
        var n = g.N;
        var te = klima.ThetaE_C[m];
        var pE = klima.PE_Pa(m);
        // Indoor values depend on the month's outdoor temperature and vapour pressure in class
        // mode.
        var (ti, pInnen) = innen.Fuer(m, te, pE);

        var rGes = g.RKum[n] + g.Rse;
        var thetaI = new double[n + 1];
        var p = new double[n + 1];
        for (var i = 0; i <= n; i++)
        {
            // Temperature falls linearly with cumulative resistance; for example, ti = 20, te = 0
            // and half of rGes give 10 °C.
            thetaI[i] = ti - (ti - te) * g.RKum[i] / rGes;
            p[i] = Saettigungsdampfdruck.Pa(thetaI[i]);
        }

        return (thetaI, p, te, pE, ti, pInnen);
    }

    private static IReadOnlyList<Grenzpunkt> Anfangsverlauf(Gitter g, Monatsklima klima,
                                                            Innenklima13788 innen, int m)
    {
        var (thetaI, p, _, pE, _, pI) = Zustand(g, klima, innen, m);
        // No active planes here; this is the profile of the dry component in that month.
        var verlauf = Dampfdruckpolygon.Rechnen(g.X, p, pI, pE, null);
        return GlaserPeriodenbilanz.Punkte(g.X, thetaI, p, verlauf.P_Pa, g.Teil, g.Innen, g.Aussen);
    }

    /// <summary>
    /// Monat m mit Startmasse je Knoten; mit Teilung wird der Monat an den Austrocknungszeitpunkten der
    /// Tauwasserebenen unterteilt (6.4.2.6). Liefert die Monatsmenge je Knoten.
    /// </summary>
    private static double[] Monat(Gitter g, Monatsklima klima, Innenklima13788 innen, int m, double[] maAlt,
                                  bool teilen, out double[] maNeu, out Feuchtemonat zeile)
    {
        var n = g.N;
        var (thetaI, p, te, pE, ti, pInnen) = Zustand(g, klima, innen, m);
        // Month length in seconds; February always has 28 days.
        var dauer = TAGE[m] * 86400.0;

        // Works on a copy, so the caller's array, such as the fresh zeros from Überwintert, stays
        // unchanged.
        var ma = (double[])maAlt.Clone();
        double[]? menge = null;
        double[]? pStart = null;

        // Without splitting, verbleibt = 0 skips the stepping loop below.
        var verbleibt = teilen ? dauer : 0.0;
        if (!teilen)
        {
            // Ohne Teilung: eine Bilanz über den ganzen Monat (6.4.2.5).
            var aktiv0 = ma.Select((x, j) => j > 0 && j < n && x > TROCKEN_KGM2).ToArray();
            var polygon0 = Dampfdruckpolygon.Rechnen(g.X, p, pInnen, pE, aktiv0);
            var ueber = new bool[n + 1];
            // Marks wet planes whose stock would fall below zero within the full month; the
            // profile is then recomputed without them. Example: 0.01 kg/m² and a month rate of
            // −0.02 kg/m² give ueber.
            for (var j = 1; j < n; j++)
                ueber[j] = aktiv0[j] && ma[j] + polygon0.Rate_KgM2S[j] * dauer < 0;
            var verlauf = ueber.Any(x => x)
                ? Dampfdruckpolygon.Rechnen(g.X, p, pInnen, pE,
                                            aktiv0.Select((x, j) => x && !ueber[j]).ToArray())
                : polygon0;

            menge = new double[n + 1];
            for (var j = 1; j < n; j++)
            {
                // An over-drained plane loses exactly its stock, an active plane keeps its own
                // rate, and a dry plane can only gain from the recomputed profile.
                if (ueber[j]) menge[j] = -ma[j];
                else if (aktiv0[j]) menge[j] = polygon0.Rate_KgM2S[j] * dauer;
                else menge[j] = Math.Max(0, verlauf.Rate_KgM2S[j]) * dauer;
                ma[j] = Math.Max(0, ma[j] + menge[j]);
            }
            pStart = polygon0.P_Pa;
        }

        // Each pass ends at the next drying time or at the month end. The pass count is capped at
        // 4N+8, and a remainder of at most 1e-6 s counts as done.
        for (var durchlauf = 0; durchlauf < 4 * n + 8 && verbleibt > 1e-6; durchlauf++)
        {
            var aktiv = ma.Select((x, j) => j > 0 && j < n && x > TROCKEN_KGM2).ToArray();
            var polygon = Dampfdruckpolygon.Rechnen(g.X, p, pInnen, pE, aktiv);
            if (menge == null)
            {
                // The reported month amount is the start-of-month rate times the full month
                // length.
                menge = polygon.Rate_KgM2S.Select(x => x * dauer).ToArray();
                pStart = polygon.P_Pa;
            }

            // Kleinste Zeit, in der eine Tauwasserschicht austrocknet (höchstens die verbleibende Monatszeit).
            var bleibt = verbleibt;
            var ausgetrocknet = -1;
            for (var j = 1; j < n && teilen; j++)
                if (aktiv[j] && polygon.Rate_KgM2S[j] < 0 && ma[j] > 0
                    && ma[j] / -polygon.Rate_KgM2S[j] is var t && t < bleibt)
                {
                    bleibt = t;
                    ausgetrocknet = j;
                }

            for (var j = 1; j < n; j++)
                ma[j] = Math.Max(0, ma[j] + polygon.Rate_KgM2S[j] * bleibt);

            // Die ausgetrocknete Ebene gilt ab hier als trocken (6.4.2.6).
            if (ausgetrocknet is > 0)
                ma[ausgetrocknet] = 0;

            verbleibt -= bleibt;
        }
        maNeu = ma;

        // The pressure profile shown is the one at the start of the month, the masses those at its
        // end.
        zeile = new Feuchtemonat
        {
            Monat = m + 1,
            ThetaE_C = te,
            PE_Pa = pE,
            ThetaI_C = ti,
            PI_Pa = pInnen,
            Grenzpunkte = GlaserPeriodenbilanz.Punkte(g.X, thetaI, p, pStart, g.Teil, g.Innen, g.Aussen),
            Menge_KgM2 = menge,
            Ma_KgM2 = (double[])ma.Clone()
        };
        // Überwintert only checks these amounts for any positive entry.
        return menge ?? new double[n + 1];
    }
}
