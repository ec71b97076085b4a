namespace WindowsFormsApplication1;

/// <summary>
/// Der Jahreslauf des Gebäudemodells: je Zone 8760 Stundenschritte des
/// <see cref="GebaeudeStepper"/>, jede Stunde in die <see cref="GebaeudeBilanz"/> der Zone
/// aufgenommen. Mehrere Zonen werden je für sich gerechnet und zum Gebäude zusammengefasst.
/// </summary>
internal static class Zonenlauf
{
    private const int STUNDEN = 8760;

    /// <summary>Startwert der Knoten ohne Heizsollwert in °C.</summary>
    internal const double START_C = 20.0;

    /// <summary>
    /// Rechnet alle Zonen. Vorab laufen die letzten <paramref name="einschwingtage"/> Tage des
    /// Jahres ohne Aufzeichnung, damit der Speicher zu Jahresbeginn eingeschwungen ist. Wirft
    /// <see cref="GebaeudeModellException"/>, wenn einer Zone die Außentemperatur des Jahres fehlt.
    /// Mit Luftströmen zwischen Zonen rechnet ein zweiter Durchgang jede Zone mit dem Zustrom
    /// 0,34 · V̇ · (θ_Nachbar − θ_Zone) aus den Raumlufttemperaturen des ersten.
    /// </summary>
    internal static GebaeudeModellErgebnis Laufen(ZonenEingang zonen, int einschwingtage, int idGebaeude)
    {
        if (zonen == null) throw new ArgumentNullException(nameof(zonen));
        var ergebnisse = new List<GebaeudeModellErgebnis>();
        foreach (GebaeudeModellEingang e in zonen.Zonen)
            ergebnisse.Add(Zone(e, einschwingtage, idGebaeude));
        var index = new Dictionary<int, int>();
        for (int i = 0; i < zonen.Zonen.Count; i++)
            if (zonen.Zonen[i].Zone is { } zs) index.TryAdd(zs.ZonenId, i);
        var strom = new double[zonen.Zonen.Count][];
        foreach (var (a, b, leitwert) in zonen.Luftstroeme ?? Array.Empty<(int, int, double)>())
            if (index.TryGetValue(a, out int ia) && index.TryGetValue(b, out int ib) && ia != ib)
                for (int h = 0; h < STUNDEN; h++)
                {
                    double w = leitwert * (ergebnisse[ib].Raumtemperatur![h] - ergebnisse[ia].Raumtemperatur![h]);
                    (strom[ia] ??= new double[STUNDEN])[h] += w;
                    (strom[ib] ??= new double[STUNDEN])[h] -= w;
                }
        for (int z = 0; z < strom.Length; z++)
            if (strom[z] != null)
            {
                zonen.Zonen[z].LuftaustauschW = strom[z];
                ergebnisse[z] = Zone(zonen.Zonen[z], einschwingtage, idGebaeude);
            }
        if (ergebnisse.Count == 1) return ergebnisse[0];
        return Gebaeude(zonen.Zonen, ergebnisse);
    }

    /// <summary>Der Lauf einer Zone.</summary>
    internal static GebaeudeModellErgebnis Zone(GebaeudeModellEingang e, int einschwingtage, int idGebaeude)
    {
        if (e.Aussentemperatur_C == null || e.Aussentemperatur_C.Length < STUNDEN)
            throw new GebaeudeModellException(GebaeudeModellFehler.KlimaFehlt,
                "Gebäude " + idGebaeude + (e.Zone != null ? ", Zone " + e.Zone.Bezeichnung : "") + ": die Außentemperatur deckt das Jahr nicht.");
        double start = e.Heizsollwert_C is { Length: > 0 } hs && !double.IsNaN(hs[0]) ? hs[0] : START_C;
        var stepper = new GebaeudeStepper(e.Parameter, start);
        int vorlauf = Math.Clamp(einschwingtage, 0, 365) * 24;
        for (int h = STUNDEN - vorlauf; h < STUNDEN; h++)
            Schritt(e, stepper, h, out _, out _);

        var bilanz = new GebaeudeBilanz(e, e.Parameter);
        double[] raum = new double[STUNDEN], operativ = new double[STUNDEN], strahlung = new double[STUNDEN];
        double[] heiz = new double[STUNDEN], kuehlKwh = new double[STUNDEN], soll = new double[STUNDEN];
        double[] anfH = new double[STUNDEN], anfK = new double[STUNDEN], verfH = new double[STUNDEN], verfK = new double[STUNDEN];
        bool[] begrenztH = new bool[STUNDEN], begrenztK = new bool[STUNDEN];
        int sommerstunden = 0, nachtstunden = 0;
        for (int h = 0; h < STUNDEN; h++)
        {
            Stundenergebnis s = Schritt(e, stepper, h, out bool sommer, out bool nacht);
            bilanz.Aufnehmen(h, sommer, nacht, s);
            if (sommer) sommerstunden++;
            if (nacht) nachtstunden++;
            raum[h] = s.RaumtemperaturC;
            strahlung[h] = s.ThetaMAwMittel;
            operativ[h] = s.OperativC;
            heiz[h] = s.HeizleistungW;
            kuehlKwh[h] = s.KuehlleistungW / 1000.0;
            soll[h] = Heizsoll(e, h);
            anfH[h] = s.HeizanforderungW;
            anfK[h] = s.KuehlanforderungW;
            verfH[h] = e.IstBeheizt ? e.HeizleistungMax_W : 0;
            verfK[h] = e.KuehlleistungMax_W;
            begrenztH[h] = s.Begrenzt && s.HeizanforderungW > 0;
            begrenztK[h] = s.Begrenzt && s.KuehlanforderungW > 0;
        }
        bool kuehlung = e.KuehlSollwert_C.HasValue || e.Kuehlsollwertreihe_C != null;
        // Der Heizkreis: in Stunden mit Heizleistung Vor- und Rücklauf auf der Heizkurve beim Soll der
        // Stunde, ohne Heizkurve Auslegungsvorlauf und -rücklauf der Übergabe.
        Kreisergebnis? heizkreis = null;
        if (e.Uebergabe is { } k)
        {
            heizkreis = new Kreisergebnis();
            Heizkurve? kurve = e.Heizkurve;
            for (int h = 0; h < STUNDEN; h++)
            {
                bool an = heiz[h] > 0 && !double.IsNaN(soll[h]);
                // Der Raumeinfluss hebt die Kurve um so viel, wie der Raum unter dem Soll bleibt (höchstens auf den Auslegungsvorlauf).
                double hub = kurve == null ? 0 : kurve.RaumeinflussKK * Math.Max(soll[h] - raum[h], 0);
                heizkreis.VorlaufC[h] = !an ? double.NaN : kurve != null ? Math.Min(kurve.VorlaufC(soll[h], e.Aussentemperatur_C![h]) + hub, k.AuslegungVorlaufC) : k.AuslegungVorlaufC;
                heizkreis.RuecklaufC[h] = !an ? double.NaN : kurve != null ? kurve.RuecklaufSollC(soll[h], e.Aussentemperatur_C![h]) + hub : k.AuslegungRuecklaufC;
                heizkreis.UebergabeBegrenztAnteil[h] = begrenztH[h] ? 1 : 0;
            }
        }
        // Der Kühlkreis ebenso: in Stunden mit Kühlleistung Vorlauf nach Auslegung oder Kühlkurve (an der
        // Vorlaufgrenze gehalten), Rücklauf nach der gelieferten Leistung.
        Kreisergebnis? kuehlkreis = null;
        if (kuehlung && e.Kuehlkreis is { } kk)
        {
            kuehlkreis = new Kreisergebnis();
            for (int h = 0; h < STUNDEN; h++)
            {
                bool an = kuehlKwh[h] > 0;
                kuehlkreis.VorlaufC[h] = an ? kk.VorlaufC(e.Aussentemperatur_C![h], raum[h], e.Kuehlsollwertreihe_C?[h] ?? e.KuehlSollwert_C!.Value) : double.NaN;
                kuehlkreis.RuecklaufC[h] = an ? kk.RuecklaufC(kuehlkreis.VorlaufC[h], kuehlKwh[h] * 1000.0) : double.NaN;
                kuehlkreis.UebergabeBegrenztAnteil[h] = begrenztK[h] ? 1 : 0;
            }
        }
        var ergebnis = new GebaeudeModellErgebnis
        {
            Raumtemperatur = raum,
            OperativeTemperatur = operativ,
            Heizsollwert = soll,
            KuehlSollwert = e.KuehlSollwert_C,
            ThetaMax = e.ThetaMax_C,
            Kuehlsollwertreihe = kuehlung ? e.Kuehlsollwertreihe_C ?? Enumerable.Repeat(e.KuehlSollwert_C!.Value, STUNDEN).ToArray() : null,
            Nutzung = e.Nutzung,
            HeizlastW = heiz,
            Heizkreis = heizkreis,
            Kuehlkreis = kuehlkreis,
            KuehlbedarfKwh = kuehlung ? kuehlKwh : null,
            FahrplanBegrenzt = begrenztH,
            KuehlFahrplanBegrenzt = kuehlung ? begrenztK : null,
            StundenMitSommerlueftung = sommerstunden,
            StundenMitNachtauskuehlung = e.Nachtauskuehlung != null ? nachtstunden : null,
            Zusatzreihen = new GebaeudeZusatzreihen
            {
                StrahlungstemperaturC = strahlung,
                AnforderungHeizenW = anfH,
                // Without a power limit there is no availability series.
                VerfuegbarkeitHeizenW = double.IsPositiveInfinity(e.HeizleistungMax_W) ? null : verfH,
                AnforderungKuehlenW = kuehlung ? anfK : null,
                VerfuegbarkeitKuehlenW = kuehlung && !double.IsPositiveInfinity(e.KuehlleistungMax_W) ? verfK : null,
            },
            Bilanz = bilanz,
        };
        bilanz.Abschliessen(ergebnis);
        return ergebnis;
    }

    /// <summary>Heizsollwert der Stunde; NaN in unbeheizten Zonen oder ohne Reihe.</summary>
    private static double Heizsoll(GebaeudeModellEingang e, int h) =>
        e.IstBeheizt && e.Heizsollwert_C != null ? e.Heizsollwert_C[h] : double.NaN;

    /// <summary>
    /// Eine Stunde. Die Sommerlüftung läuft, wenn die Raumluft zu Stundenbeginn den Heizsollwert
    /// (ohne ihn 20 °C) um den Abstand übersteigt und die Außenluft kühler ist; ihr Zusatzleitwert
    /// ersetzt dann den des Kalenders, wenn er größer ist. Im Nachtfenster einer Nachtauskühlung
    /// zählt der Kalender über dem Grundluftwechsel nur nach ihrer Bedingung (<see cref="Nachtauskuehlvorgabe"/>).
    /// Der nicht konvektive Teil der inneren Lasten und der Strahlungsanteil der Heizung gehen an den Speicher.
    /// </summary>
    private static Stundenergebnis Schritt(GebaeudeModellEingang e, GebaeudeStepper stepper, int h, out bool sommer, out bool nacht)
    {
        double aussen = e.Aussentemperatur_C![h];
        double heizSoll = Heizsoll(e, h);
        double schwelle = (double.IsNaN(heizSoll) ? START_C : heizSoll) + e.SommerlueftungAbstandK;
        sommer = e.SommerlueftungZusatzleitwertWK > 0 && stepper.LuftC > schwelle && aussen < stepper.LuftC;
        double kalender = e.LueftungZusatzleitwertWK != null ? e.LueftungZusatzleitwertWK[h] : 0;
        nacht = false;
        // Night cooling: above its base rate the calendar counts only when the room is warm enough
        // and, where required, the outside air is cooler.
        if (e.Nachtauskuehlung is { } na && na.Fenster.IstNacht(h % 24) && kalender > e.NachtauskuehlungGrundleitwertWK)
        {
            nacht = stepper.LuftC > (double.IsNaN(heizSoll) ? START_C : heizSoll) + na.AbstandK
                && (!na.NurWennAussenKuehler || aussen < stepper.LuftC);
            if (!nacht) kalender = e.NachtauskuehlungGrundleitwertWK;
        }
        double zusatz = Math.Max(kalender, sommer ? e.SommerlueftungZusatzleitwertWK : 0);
        // Der Speicher hängt an θ_eq = Σ UA·θ_eq / Σ UA (die Grundfläche am Keller an der Kellertemperatur).
        double eq = double.NaN;
        if (e.ThetaEqZaehlerJeArt != null && e.UaSummeBilanz_WK > 0)
            eq = e.ThetaEqZaehlerJeArt.Sum(t => t[h]) / e.UaSummeBilanz_WK;
        return stepper.Schritt(aussen, e.GewinnW(h), zusatz, heizSoll, e.Kuehlsollwertreihe_C?[h] ?? e.KuehlSollwert_C ?? double.NaN,
            e.HeizleistungMax_W, e.KuehlleistungMax_W, eq, e.ProportionalbandK, e.Uebergabe?.PhiNW ?? double.PositiveInfinity,
            e.InnereW(h) * (1 - e.InnereLastenKonvektiv), e.HeizungStrahlungsanteil, e.RegelungOperativ);
    }

    /// <summary>
    /// Das Gebäude aus seinen Zonen: Leistungen summiert, Temperaturen nach der Nutzfläche der
    /// beheizten Zonen gewichtet (ohne beheizte Zone aller Zonen), die Bilanz als Summe.
    /// </summary>
    private static GebaeudeModellErgebnis Gebaeude(IReadOnlyList<GebaeudeModellEingang> eingaenge, List<GebaeudeModellErgebnis> zonen)
    {
        bool irgendeineBeheizt = eingaenge.Any(x => x.IstBeheizt);
        double[] gewicht = eingaenge.Select(x => irgendeineBeheizt && !x.IstBeheizt ? 0 : Math.Max(x.Nutzflaeche_M2, 0)).ToArray();
        double summe = gewicht.Sum();
        // Without any area every zone counts the same.
        if (!(summe > 0))
        {
            gewicht = eingaenge.Select(x => irgendeineBeheizt && !x.IstBeheizt ? 0.0 : 1.0).ToArray();
            summe = gewicht.Sum();
        }
        // Das Mittel über die gewichteten Zonen, die die Reihe tragen; ohne eine solche null.
        double[]? Mittel(Func<GebaeudeModellErgebnis, double[]?> reihe)
        {
            double teil = Enumerable.Range(0, zonen.Count).Where(z => reihe(zonen[z]) != null).Sum(z => gewicht[z]);
            if (!(teil > 0)) return null;
            var r = new double[STUNDEN];
            for (int z = 0; z < zonen.Count; z++)
                if (gewicht[z] > 0 && reihe(zonen[z]) is { } q)
                    for (int h = 0; h < STUNDEN; h++) r[h] += gewicht[z] / teil * q[h];
            return r;
        }
        double[]? Summe(Func<GebaeudeModellErgebnis, double[]?> reihe)
        {
            double[]? r = null;
            foreach (GebaeudeModellErgebnis z in zonen)
                if (reihe(z) is { } q)
                {
                    r ??= new double[STUNDEN];
                    for (int h = 0; h < STUNDEN; h++) r[h] += q[h];
                }
            return r;
        }
        Kreisergebnis? Kreis(Kreisprojekt? kreis, Func<GebaeudeModellErgebnis, Kreisergebnis?> je) => kreis == null ? null : new Kreisergebnis
        {
            VorlaufC = kreis.VorlaufC, RuecklaufC = kreis.RuecklaufC,
            UebergabeBegrenztAnteil = Enumerable.Range(0, STUNDEN).Select(h => zonen.Max(x => je(x)?.UebergabeBegrenztAnteil[h] ?? 0)).ToArray(),
        };
        var liste = new List<GebaeudeZonenergebnis>();
        for (int z = 0; z < zonen.Count; z++)
            liste.Add(new GebaeudeZonenergebnis(eingaenge[z].Zone?.ZonenId ?? z, eingaenge[z].Zone?.Bezeichnung ?? "",
                eingaenge[z].IstBeheizt, eingaenge[z].Nutzflaeche_M2, zonen[z]));
        return new GebaeudeModellErgebnis
        {
            Raumtemperatur = Mittel(x => x.Raumtemperatur),
            OperativeTemperatur = Mittel(x => x.OperativeTemperatur),
            Heizsollwert = Mittel(x => x.Heizsollwert),
            // Der Kühlsollwert des Gebäudes ist der engste seiner Zonen, seine Reihe das Mittel der gekühlten Zonen.
            KuehlSollwert = zonen.Min(x => x.KuehlSollwert),
            Kuehlsollwertreihe = Mittel(x => x.Kuehlsollwertreihe),
            // Die Obergrenze des Gebäudes ist die engste seiner Zonen.
            ThetaMax = zonen.Select(x => x.ThetaMax).Where(t => !double.IsNaN(t)).DefaultIfEmpty(double.NaN).Min(),
            HeizlastW = Summe(x => x.HeizlastW),
            // Vor- und Rücklauf des Gebäudes: die Zonen mit Heizkreis nach ihrer Heizlast gewichtet (mit Kühlkreis nach
            // ihrem Kühlbedarf), der begrenzte Anteil der Stunde der höchste der Zonen.
            Heizkreis = Kreis(HeizkreisProjekt.Bilden(zonen), x => x.Heizkreis),
            Kuehlkreis = Kreis(KuehlkreisProjekt.Bilden(zonen), x => x.Kuehlkreis),
            KuehlbedarfKwh = Summe(x => x.KuehlbedarfKwh),
            StundenMitSommerlueftung = zonen.Max(x => x.StundenMitSommerlueftung),
            Bilanz = GebaeudeBilanz.Summe(zonen.Select(x => x.Bilanz!).ToList()),
            Zonen = liste,
        };
    }
}
