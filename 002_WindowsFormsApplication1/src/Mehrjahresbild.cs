namespace WindowsFormsApplication1;

/// <summary>
/// Spalte des Mehrjahresbildes: eine Kostenart mit ihren Beträgen über die Jahre.
/// </summary>
public sealed class MehrjahresSpalte
{
    /// <summary>Nominalbetrag je Jahr; Index = Jahresnummer, [0]=Anfangsjahr.</summary>
    public double[] JeJahr;

    public string Schluessel = "";

    public string Titel = "";

    public bool IstSumme;

    /// <summary>Wert im Jahr t (0, wenn t außerhalb).</summary>
    public double Wert(int t)
    {
        if (JeJahr == null || t < 0 || t >= JeJahr.Length)
        {
            return 0.0;
        }
        return JeJahr[t];
    }

    /// <summary>Wahr, wenn wenigstens ein Jahr von null abweicht.</summary>
    public bool Belegt
    {
        get
        {
            if (JeJahr == null)
            {
                return false;
            }
            for (int i = 0; i < JeJahr.Length; i++)
            {
                if (JeJahr[i] != 0.0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}

/// <summary>
/// Mehrjahresbild: je Jahr eine Zahlungszeile, je Kostenart eine Spalte, dazu die
/// Summenspalten Netto, Barwert und kumuliert.
/// </summary>
public sealed class Mehrjahresbild
{
    public int Jahre; // T
    public System.Collections.Generic.List<MehrjahresSpalte> Spalten = new System.Collections.Generic.List<MehrjahresSpalte>();

    /// <summary>Barwert des Restwerts am Ende des Untersuchungszeitraums.</summary>
    public double RestwertBarwert;
    /// <summary>Kumulierter Wert im letzten Jahr (ohne Restwert).</summary>
    public double KumuliertT;

    /// <summary>
    /// Net present value: cumulative value in year T plus the discounted residual value, which
    /// KumuliertT leaves out.
    /// </summary>
    public double Kapitalwert => KumuliertT + RestwertBarwert;

    public const string RISIKO = "RISIKO";

    /// <summary>
    /// Baut das Mehrjahresbild aus einer Verlaufsserie; null, wenn die nötigen Reihen fehlen.
    /// </summary>
    public static Mehrjahresbild Baue(VerlaufSerie serie)
    {
        if (serie == null || serie.Bild == null || serie.Kumuliert == null)
        {
            return null;
        }
        KapitalwertRechner.Zahlungsbild z = serie.Bild;
        if (z.NominalReihe == null || z.BarwertReihe == null)
        {
            return null;
        }

        // Index 0 is the start year, so a nominal row of 21 entries gives T = 20. Fewer than two
        // entries leave no year to show, and the result is null.
        int T = z.NominalReihe.Length - 1;
        if (T < 1)
        {
            return null;
        }

        // When the cumulative row ends before year T, KumuliertT takes its last entry.
        Mehrjahresbild b = new Mehrjahresbild
        {
            Jahre = T,
            RestwertBarwert = serie.RestwertBarwert,
            KumuliertT = serie.Kumuliert[System.Math.Min(T, serie.Kumuliert.Length - 1)],
        };

        // Investition: Jahr 0 (Anschaffungswert) + Ersatzinvestitionen in ihren Jahren.
        double[] inv = new double[T + 1];
        // Costs enter with a negative sign. Year 0 holds only the purchase; replacements are read
        // from year 1 on, so ErsatzJeJahr[0] is never used.
        inv[0] = -z.Investition;
        for (int t = 1; t <= T; t++)
        {
            // A missing or too short replacement row counts as zero.
            inv[t] = z.ErsatzJeJahr != null && t < z.ErsatzJeJahr.Length ? -z.ErsatzJeJahr[t] : 0.0;
        }
        b.Nimm("INVEST_ERSATZ", MyResource.Resource.WIRT_MJ_INVEST_ERSATZ, inv);
        b.Nimm("BETRIEB", MyResource.Resource.WIRT_MJ_BETRIEB, Negativ(z.BetriebJeJahr, T));
        b.Nimm("ENERGIE", MyResource.Resource.WIRT_MJ_ENERGIE, Negativ(z.EnergieJeJahr, T));
        b.Nimm("BEHG", MyResource.Resource.WIRT_MJ_BEHG, Negativ(z.BehgJeJahr, T));
        b.Nimm("EINSPEISUNG", MyResource.Resource.WIRT_MJ_EINSPEISUNG, Positiv(z.EinspeiseerloesJeJahr, T));
        // Anlagentechnische Sonderreihen (eine Spalte je gefüllter Reihe).
        b.Reihe(z, "KWKG_ZUSCHLAG", MyResource.Resource.WIRT_REIHE_KWKG, T);
        b.Reihe(z, "ENERGIESTEUER_GUTSCHRIFT", MyResource.Resource.WIRT_REIHE_ENERGIESTEUER, T);
        b.Reihe(z, "STROMSTEUER_BEFREIUNG", MyResource.Resource.WIRT_REIHE_STROMSTEUER_BEFREIUNG, T);
        b.Reihe(z, "STROMSTEUER_ENTLASTUNG", MyResource.Resource.WIRT_REIHE_STROMSTEUER_ENTLASTUNG, T);
        b.Reihe(z, "PV_VERGUETUNG", MyResource.Resource.WIRT_REIHE_PV, T);
        // Pauschale kann bereits im Anfangsjahr fließen → ab Jahr 0.
        b.ReiheAbJahr0(z, "KWKG_PAUSCHALE", MyResource.Resource.WIRT_REIHE_KWKG_PAUSCHALE, T);

        // Nimm still drops a risk row that is zero in every year.
        if (z.RisikoJeJahr != null)
        {
            b.Nimm(Mehrjahresbild.RISIKO, MyResource.Resource.WIRT_MJ_RISIKO, Negativ(z.RisikoJeJahr, T));
        }

        // Summenzeilen: Netto (nominal), Barwert, kumuliert.
        b.Summe("NETTO", MyResource.Resource.WIRT_MJ_NETTO, Kopie(z.NominalReihe, T));
        b.Summe("BARWERT", MyResource.Resource.WIRT_MJ_BARWERT, Kopie(z.BarwertReihe, T));
        b.Summe("KUMULIERT", MyResource.Resource.WIRT_MJ_KUMULIERT, Kopie(serie.Kumuliert, T));
        return b;
    }

    /// <summary>
    /// Drops columns that are zero in every year, so unused cost types add no column.
    /// </summary>
    private void Nimm(string schluessel, string titel, double[] werte)
    {
        MehrjahresSpalte sp = new MehrjahresSpalte { Schluessel = schluessel, Titel = titel, JeJahr = werte };
        if (sp.Belegt)
        {
            this.Spalten.Add(sp);
        }
    }

    private void Summe(string schluessel, string titel, double[] werte)
    {
        // Sum columns are always added, even when all zero, and are marked IstSumme.
        this.Spalten.Add(new MehrjahresSpalte { Schluessel = schluessel, Titel = titel, JeJahr = werte, IstSumme = true });
    }

    /// <summary>Anlagentechnische Sonderreihe nach Name — nur bei gefüllter Reihe eine Spalte.</summary>
    private void Reihe(KapitalwertRechner.Zahlungsbild b, string name, string titel, int T)
    {
        // Year 0 stays zero here; only ReiheAbJahr0 fills the start year.
        if (!b.HatReihe(name))
        {
            return;
        }

        double[] werte = new double[T + 1];
        for (int t = 1; t <= T; t++)
        {
            werte[t] = b.ReihenWert(name, t);
        }
        this.Nimm(name, titel, werte);
    }

    /// <summary>Wie <see cref="Reihe"/>, beginnt aber im Anfangsjahr (Jahr 0).</summary>
    private void ReiheAbJahr0(KapitalwertRechner.Zahlungsbild b, string name, string titel, int T)
    {
        // Unlike Reihe, there is no HatReihe check; the column appears only if some year holds a
        // nonzero value.
        double[] werte = new double[T + 1];
        for (int t = 0; t <= T; t++)
        {
            werte[t] = b.ReihenWert(name, t);
        }
        this.Nimm(name, titel, werte);
    }

    /// <summary>
    /// Turns a cost row into outflows for years 1..T. Year 0 stays zero, and years past the source
    /// end are zero. Example: {0, 100, 120} with T = 3 gives {0, -100, -120, 0}.
    /// </summary>
    private static double[] Negativ(double[] quelle, int T)
    {
        double[] z = new double[T + 1];
        if (quelle != null)
        {
            for (int t = 1; t <= T && t < quelle.Length; t++)
            {
                z[t] = -quelle[t];
            }
        }
        return z;
    }

    /// <summary>
    /// Same as Negativ but keeps the sign, for revenues.
    /// </summary>
    private static double[] Positiv(double[] quelle, int T)
    {
        double[] z = new double[T + 1];
        if (quelle != null)
        {
            for (int t = 1; t <= T && t < quelle.Length; t++)
            {
                z[t] = quelle[t];
            }
        }
        return z;
    }

    /// <summary>
    /// Unlike Negativ and Positiv, this includes year 0. It writes into a new array of length T +
    /// 1, padding short sources with zeros and cutting off longer ones.
    /// </summary>
    private static double[] Kopie(double[] quelle, int T)
    {
        double[] z = new double[T + 1];
        if (quelle != null)
        {
            for (int t = 0; t <= T && t < quelle.Length; t++)
            {
                z[t] = quelle[t];
            }
        }
        return z;
    }
}
