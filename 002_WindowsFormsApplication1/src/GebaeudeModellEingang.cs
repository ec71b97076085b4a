namespace WindowsFormsApplication1;

/// <summary>
/// Die Eingänge des Gebäudemodells für eine Zone: die RC-Ersatzparameter, die Stundenreihen von
/// Klima, Lasten, Lüftung und Sollwerten und die Leitwerte und Flächen, nach denen die
/// <see cref="GebaeudeBilanz"/> die Verluste aufteilt. Reihen haben 8760 Stunden.
/// </summary>
internal sealed partial class GebaeudeModellEingang
{
    /// <summary>Die RC-Ersatzparameter der Zone.</summary>
    internal ErsatzparameterRC Parameter { get; init; } = new();

    /// <summary>Die Zone, aus der der Eingang gebaut ist; <c>null</c> für das ganze Gebäude.</summary>
    internal GebaeudeZonensatz? Zone { get; init; }

    /// <summary>Die Bauteile der Zone.</summary>
    internal IReadOnlyList<BauteilEingang>? Bauteile { get; init; }

    /// <summary>Ob die Zone beheizt ist.</summary>
    internal bool IstBeheizt { get; init; } = true;

    /// <summary>Ob der Eingang zu einem Mehrzonenlauf gehört.</summary>
    internal bool Mehrzonenweg { get; init; }

    /// <summary>Nutzfläche in m².</summary>
    internal double Nutzflaeche_M2 { get; init; }

    /// <summary>Geführte Flächen, wenn keine Bauteile vorliegen, in m².</summary>
    internal double A_Aussenwand_M2 { get; init; }
    internal double A_Dach_M2 { get; init; }
    internal double A_Grund_M2 { get; init; }
    internal double A_Sonstige_M2 { get; init; }

    /// <summary>UA je Transmissionsart (<see cref="GebaeudeBilanz.Transmissionsart"/>) in W/K.</summary>
    internal double[]? UaJeArt_WK { get; init; }

    /// <summary>Summe der UA-Werte, auf die die Bilanz die Transmission aufteilt, in W/K.</summary>
    internal double UaSummeBilanz_WK { get; init; }

    /// <summary>Je Transmissionsart und Stunde: Σ UA·θ_eq der Bauteile der Art in W.</summary>
    internal double[][]? ThetaEqZaehlerJeArt { get; init; }

    /// <summary>Die Nachbarzonen mit ihrem Leitwert.</summary>
    internal IReadOnlyList<Nachbarglied>? Nachbarglieder { get; init; }

    /// <summary>Leitwert des Luftaustauschs mit Nachbarzonen in W/K.</summary>
    internal double LuftaustauschLeitwert_WK { get; init; }

    /// <summary>Leitwert der Wärmebrücken in W/K.</summary>
    internal double WaermebrueckenLeitwert_WK { get; init; }

    /// <summary>Leitwert der Fenster (U·A) in W/K; er hängt am äußeren Leitwert, die Bilanz bucht ihn als Fenster.</summary>
    internal double FensterLeitwert_WK { get; init; }

    /// <summary>Außentemperatur je Stunde in °C.</summary>
    internal double[]? Aussentemperatur_C { get; init; }

    /// <summary>Innere Gewinne je Stunde in W; <c>null</c>: der feste Wert <see cref="InnereGewinne_W"/>.</summary>
    internal double[]? InnereGewinneReihe_W { get; init; }

    /// <summary>Feste innere Gewinne in W.</summary>
    internal double InnereGewinne_W { get; init; }

    /// <summary>Der Anteil der Personen an den inneren Gewinnen je Stunde in W.</summary>
    internal double[]? PersonenReihe_W { get; init; }

    /// <summary>Solare Gewinne je Orientierung (<see cref="GebaeudeBilanz.Orientierung"/>) und Stunde in W.</summary>
    internal double[][]? SolarJeOrientierung_W { get; init; }

    /// <summary>Zusatzleitwert der Lüftung nach Kalender je Stunde in W/K.</summary>
    internal double[]? LueftungZusatzleitwertWK { get; init; }

    /// <summary>Zusatzleitwert der Sommerlüftung in W/K; 0 ohne Sommerlüftung.</summary>
    internal double SommerlueftungZusatzleitwertWK { get; init; }

    /// <summary>Die Sommerlüftung läuft, wenn die Raumluft den Heizsollwert um so viel K übersteigt.</summary>
    internal double SommerlueftungAbstandK { get; init; }

    /// <summary>Heizsollwert je Stunde in °C.</summary>
    internal double[]? Heizsollwert_C { get; set; }

    /// <summary>Kühlsollwert in °C; <c>null</c> ohne Kühlung.</summary>
    internal double? KuehlSollwert_C { get; init; }

    /// <summary>Kühlsollwert je Stunde in °C (NaN: die Stunde kühlt nicht); <c>null</c> ohne Kühlung.</summary>
    internal double[]? Kuehlsollwertreihe_C { get; init; }

    /// <summary>Höchste Raumtemperatur der Zone, sonst des Gebäudes, in °C; NaN ohne.</summary>
    internal double ThetaMax_C { get; init; } = double.NaN;

    /// <summary>Höchste Heizleistung in W; unendlich ohne Grenze.</summary>
    internal double HeizleistungMax_W { get; init; } = double.PositiveInfinity;

    /// <summary>
    /// Die Heizkurve des Heizkreises (<see cref="HeizkurveBauen"/>); <c>null</c> ohne rechnenden Heizkreis.
    /// </summary>
    internal Heizkurve? Heizkurve { get; init; }

    /// <summary>
    /// Die Nennkennwerte der Wärmeübergabe des Heizkreises (<see cref="UebergabeBauen"/>), mit oder
    /// ohne Heizkurve; <c>null</c> ohne rechnenden Heizkreis. Ohne Heizkurve fährt der Kreis mit
    /// Auslegungsvorlauf und -rücklauf.
    /// </summary>
    internal Uebergabekennwerte? Uebergabe { get; init; }

    /// <summary>
    /// Das Proportionalband des Raumreglers in K (<see cref="GebaeudeStepper.Schritt"/>); 0 ohne
    /// rechnenden Heizkreis (der Regler hält dann das Soll).
    /// </summary>
    internal double ProportionalbandK { get; init; }

    /// <summary>Höchste Kühlleistung in W; unendlich ohne Grenze.</summary>
    internal double KuehlleistungMax_W { get; init; } = double.PositiveInfinity;

    /// <summary>Der Kühlkreis (<see cref="Kuehlkreisvorgabe.Bauen"/>); <c>null</c> ohne rechnenden Kühlkreis.</summary>
    internal Kuehlkreisvorgabe? Kuehlkreis { get; init; }

    /// <summary>Nutzungsstunden; <c>null</c>: jede Stunde.</summary>
    internal bool[]? Nutzung { get; set; }

    /// <summary>Die Nachtauskühlung; <c>null</c> ohne.</summary>
    internal Nachtauskuehlvorgabe? Nachtauskuehlung { get; init; }

    /// <summary>Zusatzleitwert des Grundluftwechsels der Nachtauskühlung in W/K.</summary>
    internal double NachtauskuehlungGrundleitwertWK { get; init; }

    /// <summary>
    /// Die Vorgaben des Normlaufs: die Aufenthaltszeit wird die Nutzung; geheizt wird nur an den
    /// Tagen der Heizperiode <paramref name="heizperiodeTage"/> (<c>null</c>: an allen), an den
    /// übrigen gilt kein Heizsollwert.
    /// </summary>
    internal void NormlaufSetzen(bool[] aufenthalt, bool[]? heizperiodeTage)
    {
        Nutzung = aufenthalt;
        if (heizperiodeTage == null || Heizsollwert_C == null) return;
        var soll = (double[])Heizsollwert_C.Clone();
        for (int h = 0; h < soll.Length; h++)
            if (h / 24 < heizperiodeTage.Length && !heizperiodeTage[h / 24]) soll[h] = double.NaN;
        Heizsollwert_C = soll;
    }

    /// <summary>
    /// Der Wärmestrom je Stunde in W, den die Luftströme aus den Nachbarzonen bringen (0,34 · V̇ · (θ_Nachbar − θ_Zone),
    /// <see cref="Zonenlauf.Laufen"/>); <c>null</c> ohne.
    /// </summary>
    internal double[]? LuftaustauschW { get; set; }

    /// <summary>Der Strahlungsanteil der Heizleistung (0 … 1), der an den Speicher geht.</summary>
    internal double HeizungStrahlungsanteil { get; init; }

    /// <summary>Der konvektive Anteil der inneren Lasten (0 … 1); der Rest geht an den Speicher.</summary>
    internal double InnereLastenKonvektiv { get; init; } = 1;

    /// <summary>Ob Heizung und Kühlung auf die operative Temperatur regeln (sonst auf die Raumluft).</summary>
    internal bool RegelungOperativ { get; init; }

    /// <summary>Die inneren Gewinne der Stunde in W.</summary>
    internal double InnereW(int h) => InnereGewinneReihe_W != null ? InnereGewinneReihe_W[h] : InnereGewinne_W;

    /// <summary>Innere und solare Gewinne der Stunde in W, mit dem Zustrom aus Nachbarzonen.</summary>
    internal double GewinnW(int h)
    {
        double g = InnereW(h) + (LuftaustauschW?[h] ?? 0);
        if (SolarJeOrientierung_W != null)
            foreach (double[] o in SolarJeOrientierung_W)
                g += o[h];
        return g;
    }

    /// <summary>
    /// Der Wochentag des ersten Tags des Jahres (0 = Montag … 6 = Sonntag) aus einer
    /// Wochenendmaske je Tag: die Lage, bei der die meisten Tage der Maske auf Samstag und Sonntag
    /// fallen; Feiertage in der Maske stören so nicht. -1 ohne Maske oder ohne ein Wochenende.
    /// </summary>
    internal static int WochentagDesErstenTags(bool[]? wochenende)
    {
        if (wochenende == null || !wochenende.Any(x => x)) return -1;
        int besterTag = -1, besteTreffer = -1;
        for (int tag0 = 0; tag0 < 7; tag0++)
        {
            int treffer = 0;
            for (int d = 0; d < wochenende.Length; d++)
                if (wochenende[d] == ((tag0 + d) % 7 >= 5)) treffer++;
            // Strict comparison keeps the earliest weekday on a tie.
            if (treffer > besteTreffer)
            {
                besteTreffer = treffer;
                besterTag = tag0;
            }
        }
        return besterTag;
    }

    private const int STUNDEN = 8760;

    /// <summary>Wärmekapazität der Luft je m³ in Wh/(m³K).</summary>
    private const double LUFT_WH_M3K = 0.34;

    /// <summary>
    /// Baut den Eingang einer Zone des Gebäudes <paramref name="g"/> (ohne Angabe die erste seiner
    /// Zonen; ohne Zonen das Gebäude allein mit seinen Vorgaben und seiner Hülle) im Klima <paramref name="klima"/>.
    /// Zonenwerte gehen den Gebäudewerten vor. Opake Bauteile hängen über den Speicherknoten an
    /// der Außenluft (ohne Masseanteil außen des Gebäudes liegt der Knoten in der Mitte ihres Leitwerts: Luft–Speicher und
    /// Speicher–Außen je doppelter UA-Wert); Fenster, Wärmebrücken und Lüftung hängen unmittelbar
    /// an der Raumluft. Bauteile nach innen oder zu einer anderen Zone leiten keine Wärme ab,
    /// Bauteile zu Erdreich oder unbeheiztem Raum mit ihrem Temperaturfaktor (ohne ihn voll).
    /// Ein Konditionierungssatz <paramref name="satz"/> gibt, wo er Reihen trägt, den Heizsollwert,
    /// die inneren Lasten (Geräte und Personen) und den ganzen Luftwechsel (dann ohne den
    /// Luftwechsel des Gebäudes) vor, dazu die Nachtauskühlung. An den Tagen der Gebäudeferien
    /// <paramref name="ferien"/> (Jahrestage ab 1) gilt ohne Kalender der Feriensollwert, wo er wirkt.
    /// </summary>
    internal static GebaeudeModellEingang Bauen(ProjektGebaeudeModel g, GebaeudeKlima klima, GebaeudeZonensatz? zone = null,
        Konditionierungssatz? satz = null, IReadOnlyList<Ferienzeitraum>? ferien = null)
    {
        if (g == null) throw new ArgumentNullException(nameof(g));
        if (klima == null) throw new ArgumentNullException(nameof(klima));
        zone ??= g.Zonen is { Count: > 0 } alle ? alle[0] : null;
        Zoneneingaben? ein = zone?.Eingaben;
        double flaeche = ein?.Nutzflaeche
            ?? (zone != null && !double.IsNaN(zone.Nutzflaeche_M2) ? zone.Nutzflaeche_M2 : g.Nutzflaeche);
        double volumen = ein?.Volumen ?? flaeche * (ein?.Raumhoehe ?? g.Raumhoehe ?? 0);
        bool beheizt = ein?.IstBeheizt ?? true;

        // A short climate year leaves a short series, which the zone run reports as KlimaFehlt.
        int n = Math.Min(klima.Stunden.Count, STUNDEN);
        double[] aussen = new double[n];
        for (int h = 0; h < n; h++) aussen[h] = klima.Stunden[h].Außen_Temp;

        var uaJeArt = new double[GebaeudeBilanz.TRANSMISSIONSARTEN];
        double uaFenster = 0, aFenster = 0, waermebruecken = 0, cSpeicher = 0;
        double[][] solar = new double[GebaeudeBilanz.ORIENTIERUNGEN][];
        var geschlossen = new int[n];
        for (int o = 0; o < solar.Length; o++) solar[o] = new double[n];
        IReadOnlyList<BauteilEingang> bauteile = zone?.Bauteile ?? Array.Empty<BauteilEingang>();
        foreach (BauteilEingang b in bauteile)
        {
            if (b.Gruppe == Bauteilgruppe.Innen || b.Rand == Bauteilrand.Innen || b.Rand == Bauteilrand.Zone) continue;
            double faktor = b.Rand is Bauteilrand.Erdreich or Bauteilrand.Unbeheizt ? b.Temperaturfaktor ?? 1.0 : 1.0;
            double ua = (b.U_WM2K ?? 0) * b.Flaeche_M2 * faktor;
            waermebruecken += b.PsiL_WK ?? 0;
            if (b.IstTransparent)
            {
                uaFenster += ua;
                aFenster += b.Flaeche_M2;
                double wirksam = b.Flaeche_M2 * (1 - (b.Rahmenanteil ?? g.Rahmenanteil ?? Gebaeudemodellvorgaben.Rahmenanteil))
                    * (b.GWert ?? g.Fensterdurchlassgrad) * (b.Verschattungsfaktor ?? g.Verschattungsfaktor ?? Gebaeudemodellvorgaben.Verschattungsfaktor);
                int o = (int)Ausrichtung(b);
                FensterSonnenschutz? schutz = Schutz(g, b);
                for (int h = 0; h < n; h++) solar[o][h] += wirksam * Besonnt(klima, h, (GebaeudeBilanz.Orientierung)o, schutz, geschlossen);
            }
            else
            {
                uaJeArt[(int)GebaeudeBilanz.ArtVon(b)] += ua;
                // ρ·c·d in J/(m²K), over 3600 in Wh/(m²K); a layer without ρ or c (still air) adds nothing.
                foreach (Schicht s in b.Schichten)
                    cSpeicher += Bauteilreduktion.FlaechenbezogeneKapazitaet(s) * b.Flaeche_M2 / 3600.0;
            }
        }
        // Ohne Zonen trägt das Gebäude seine Hülle selbst (Einzonenmodell): U·A je Fläche wie ein
        // Bauteil ohne Temperaturfaktor, die Grundfläche am Keller (Randbedingung KELLER) aber gegen die
        // Kellertemperatur (ohne Angabe die Vorgabe), am Erdreich (ERDREICH oder ohne Angabe, wie der Editor sie
        // liest) mit dem wirksamen U-Wert gegen Erdreich, wo einer angegeben ist; ψ·l als Wärmebrücke, die Fenster
        // je Richtung mit dem g-Wert des Gebäudes und seinem Rahmenanteil und seiner Verschattung (ohne Angabe den Vorgaben).
        double uaKeller = 0, kellerC = 0;
        if (zone == null)
        {
            uaJeArt[(int)GebaeudeBilanz.Transmissionsart.Aussenwand] += (g.k_Wert_Außenwand ?? 0) * (g.Flaeche_Außenwand ?? 0);
            uaJeArt[(int)GebaeudeBilanz.Transmissionsart.Dach] += (g.k_Wert_Dachflaeche ?? 0) * (g.Dachflaeche ?? 0);
            double uBoden = (g.Grundflaeche_Randbedingung is TemperaturfaktorVorgaben.ART_KELLER or "AUSSENLUFT" ? null : g.Erdreich_U_Wirksam)
                ?? g.k_Wert_Grundflaeche ?? 0;
            uaJeArt[(int)GebaeudeBilanz.Transmissionsart.ErdreichUnbeheizt] += uBoden * (g.Grundflaeche ?? 0);
            if (g.Grundflaeche_Randbedingung == TemperaturfaktorVorgaben.ART_KELLER)
                (uaKeller, kellerC) = ((g.k_Wert_Grundflaeche ?? 0) * (g.Grundflaeche ?? 0), g.Kellertemperatur ?? Gebaeudemodellvorgaben.Kellertemperatur);
            uaJeArt[(int)GebaeudeBilanz.Transmissionsart.Sonstiges] += (g.k_Wert_Sonstiges ?? 0) * (g.Sonstige_Flaechen ?? 0);
            waermebruecken += (g.WBVK_Fenster_Wand ?? 0) * (g.Abmessung_Anschluß_Fenster_Wand ?? 0)
                + (g.WBVK_Außenwand_Kellerdecke ?? 0) * g.Abmessung_Anschluß_Außenwand_Kellerdecke
                + (g.WBVK_Wand_Dach ?? 0) * (g.Abmessung_Anschluß_Wand_Dach ?? 0);
            foreach (var (o, a) in new[] { (GebaeudeBilanz.Orientierung.Nord, g.Fensterflaeche_Nord), (GebaeudeBilanz.Orientierung.Ost, g.Fensterflaeche_Ost),
                         (GebaeudeBilanz.Orientierung.Sued, g.Fensterflaeche_Sued), (GebaeudeBilanz.Orientierung.West, g.Fensterflaeche_West) })
            {
                double fl = a ?? 0;
                uaFenster += (g.k_Wert_Fenster ?? 0) * fl;
                aFenster += fl;
                double wirksam = fl * (1 - (g.Rahmenanteil ?? Gebaeudemodellvorgaben.Rahmenanteil)) * g.Fensterdurchlassgrad
                    * (g.Verschattungsfaktor ?? Gebaeudemodellvorgaben.Verschattungsfaktor);
                for (int h = 0; h < n; h++) solar[(int)o][h] += wirksam * Einstrahlung(klima.Stunden[h], o);
            }
        }
        double uaOpak = uaJeArt.Sum();
        var teq = new double[uaJeArt.Length][];
        for (int a = 0; a < teq.Length; a++)
        {
            teq[a] = new double[n];
            double keller = a == (int)GebaeudeBilanz.Transmissionsart.ErdreichUnbeheizt ? uaKeller : 0;
            for (int h = 0; h < n; h++) teq[a][h] = (uaJeArt[a] - keller) * aussen[h] + keller * kellerC;
        }

        double luftwechsel = Gebaeudemodellvorgaben.WirksamerLuftwechsel(g.Luftwechselrate,
            ein?.LuftwechselInfiltration ?? g.Luftwechsel_Infiltration, ein?.LuftwechselNutzer ?? g.Luftwechsel_Nutzer);
        int wochentag0 = Math.Max(WochentagDesErstenTags(klima.Wochenende), 0);
        double[]? lueftungSatz = satz?.Jahresreihe(Konditionierungsgroesse.Lueftung, wochentag0, n);
        double[]? geraete = satz?.Jahresreihe(Konditionierungsgroesse.Geraete, wochentag0, n);
        double[]? personen = satz?.Jahresreihe(Konditionierungsgroesse.Personen, wochentag0, n);
        double[]? heizSatz = satz?.Jahresreihe(Konditionierungsgroesse.Heizsoll, wochentag0, n);
        bool kuehlAn = ein?.KuehlungAktiv ?? g.Kuehlung_Aktiv;
        double? kuehlTag = kuehlAn ? ein?.KuehlSollwert ?? g.Kuehl_Sollwert : null;
        double[]? innere = null;
        if (geraete != null || personen != null)
        {
            innere = new double[n];
            for (int h = 0; h < n; h++) innere[h] = (geraete?[h] ?? 0) + (personen?[h] ?? 0);
        }
        // Die Wärmerückgewinnung der Zone, sonst des Gebäudes, mindert den Lüftungsverlust des mechanischen
        // Luftwechsels (des Nutzerluftwechsels, ohne Angabe seiner Vorgabe; des Kalenders ganz), die Infiltration nicht.
        double wrg = Math.Clamp(ein?.Waermerueckgewinnung ?? g.Waermerueckgewinnung ?? 0, 0, 1);
        luftwechsel -= wrg * Math.Min(ein?.LuftwechselNutzer ?? g.Luftwechsel_Nutzer ?? Gebaeudemodellvorgaben.LuftwechselNutzer, luftwechsel);
        double gExt = uaFenster + waermebruecken + (lueftungSatz != null ? 0 : LUFT_WH_M3K * luftwechsel * volumen);
        // Der Leitwert des Beharrungszustands: Luft–Speicher und Speicher–Außen je 2·UA geben UA.
        Uebergabekennwerte? uebergabe = beheizt ? UebergabeBauen(g, ein, aussen, gExt + uaOpak) : null;
        // Der Masseanteil außen des Gebäudes legt den Speicherknoten: Speicher–Außen (1 − m)/UA, Luft–Speicher m/UA (ohne Angabe die Mitte).
        double masseAussen = g.Masseanteil_Aussen ?? 0.5;

        return new GebaeudeModellEingang
        {
            Parameter = new ErsatzparameterRC
            {
                R_ext_KW = gExt > 0 ? 1.0 / gExt : double.PositiveInfinity,
                R_Rest_AWGruppe_KW = uaOpak > 0 ? masseAussen / uaOpak : double.PositiveInfinity,
                R_AW_KW = uaOpak > 0 ? (1 - masseAussen) / uaOpak : double.PositiveInfinity,
                C_AW_WhK = cSpeicher,
                C_Luft_WhK = LUFT_WH_M3K * volumen,
                A_Fenster_M2 = aFenster,
            },
            Zone = zone,
            Bauteile = bauteile,
            IstBeheizt = beheizt,
            Mehrzonenweg = g.Zonen is { Count: > 1 },
            Nutzflaeche_M2 = flaeche,
            A_Aussenwand_M2 = zone == null ? g.Flaeche_Außenwand ?? 0 : 0,
            A_Dach_M2 = zone == null ? g.Dachflaeche ?? 0 : 0,
            A_Grund_M2 = zone == null ? g.Grundflaeche ?? 0 : 0,
            A_Sonstige_M2 = zone == null ? g.Sonstige_Flaechen ?? 0 : 0,
            UaJeArt_WK = uaJeArt,
            UaSummeBilanz_WK = uaOpak,
            ThetaEqZaehlerJeArt = teq,
            WaermebrueckenLeitwert_WK = waermebruecken,
            FensterLeitwert_WK = uaFenster,
            Aussentemperatur_C = aussen,
            // Eine Zone ohne eigene innere Gewinne trägt die Personen aus der Fläche je Nutzer des Gebäudes.
            InnereGewinne_W = ein == null ? 0 : ein.InterneWaermegewinne ?? (g.Flaeche_Nutzer > 0 ? flaeche / g.Flaeche_Nutzer.Value * ZonenplanCtrl.PERSONEN_WAERME_VORGABE_W : 0),
            InnereGewinneReihe_W = innere,
            PersonenReihe_W = innere != null ? personen ?? new double[n] : null,
            LueftungZusatzleitwertWK = lueftungSatz?.Select(x => LUFT_WH_M3K * x * volumen * (1 - wrg)).ToArray(),
            Nachtauskuehlung = satz?.Nachtauskuehlung,
            NachtauskuehlungGrundleitwertWK = satz?.Nachtauskuehlung is { } na ? LUFT_WH_M3K * na.GrundluftwechselH * volumen : 0,
            SolarJeOrientierung_W = solar,
            SonnenschutzGeschlossen = geschlossen,
            SommerlueftungZusatzleitwertWK = g.Sommerlueftung ? LUFT_WH_M3K * g.Sommerlueftung_Luftwechsel * volumen : 0,
            SommerlueftungAbstandK = g.Sommerlueftung_Abstand_K,
            Heizsollwert_C = beheizt ? heizSatz ?? Sollwerte(g, ein, klima.Wochenende, n, ferien) : null,
            KuehlSollwert_C = kuehlTag,
            ThetaMax_C = ein?.Maximaleraumtemperatur ?? g.Maximaleraumtemperatur ?? double.NaN,
            // Der Kalender „Kühlen“ gibt das Soll auch ohne Kühlsollwert vor (wie der Heizkalender das Heizsoll).
            Kuehlsollwertreihe_C = kuehlAn ? satz?.Jahresreihe(Konditionierungsgroesse.Kuehlsoll, wochentag0, n)
                ?? (kuehlTag is double kt ? Nachtreihe(g, kt, ein?.KuehlSollwertNacht ?? g.Kuehl_Sollwert_Nacht ?? kt, n) : null) : null,
            HeizleistungMax_W = (ein?.HeizleistungMaxKw ?? g.Heizleistung_Max) is double hk ? hk * 1000.0 : double.PositiveInfinity,
            Heizkurve = beheizt ? HeizkurveBauen(g, uebergabe, aussen) : null,
            Uebergabe = uebergabe,
            ProportionalbandK = uebergabe != null ? ein?.ReglerProportionalbandK ?? g.Regler_Proportionalband ?? Waermeuebergabevorgaben.Proportionalband : 0,
            KuehlleistungMax_W = (ein?.KuehlleistungMaxKw ?? g.Kuehlleistung_Max) is double kk ? kk * 1000.0 : double.PositiveInfinity,
            Kuehlkreis = Kuehlkreisvorgabe.Bauen(g, ein, aussen),
            HeizungStrahlungsanteil = ein?.HeizungStrahlungsanteil ?? g.Heizung_Strahlungsanteil ?? 0,
            InnereLastenKonvektiv = g.Innere_Lasten_Konvektiv ?? 1,
            RegelungOperativ = GebaeudeRegelungSchema.IstOperativ(g.Regelgroesse) == true,
        };
    }

    /// <summary>
    /// Die Nennkennwerte der Wärmeübergabe, wenn der Heizkreis eingeschaltet ist und die
    /// Übergabeart einen Kreis rechnet: Nennleistung (die eigene, sonst die Auslegungsheizlast
    /// Leitwert <paramref name="leitwertWK"/> mal Auslegungsraum- minus Auslegungsaußentemperatur,
    /// wie die Herleitung des Editors), Exponent, Auslegung Vorlauf/Rücklauf (eigene Werte, sonst
    /// die der Übergabeart, <see cref="Waermeuebergabevorgaben"/>), Auslegungsraumtemperatur (sonst
    /// das Soll am Tag). Eine Zone mit eigener Übergabeart nimmt ihre Werte, sonst die Vorgaben ihrer Art; ohne eigene
    /// Art gehen ihre Werte denen des Gebäudes vor. Sonst <c>null</c>.
    /// </summary>
    private static Uebergabekennwerte? UebergabeBauen(ProjektGebaeudeModel g, Zoneneingaben? ein, double[] aussen, double leitwertWK)
    {
        bool eigen = ein?.UebergabeArt != null;
        string art = eigen ? ein!.UebergabeArt! : g.Uebergabe_Art;
        if (!g.Heizkreis_Aktiv || !Waermeuebergabevorgaben.ArtRechnet(art) || aussen.Length == 0) return null;
        double raum = ein?.AuslegungRaumtemperaturC ?? g.Auslegung_Raumtemperatur ?? ein?.SollTag ?? g.Raumsolltemperatur_Tag
            ?? GebaeudeRegelungSchema.HeizsollwertNeu(g.Wohngebaeude_Nicht_Wohngebaeude);
        double nenn = (ein?.UebergabeLeistungNennKw ?? (eigen ? null : g.Uebergabe_Leistung_Nenn)) is double kw ? kw * 1000.0 : leitwertWK * (raum - AuslegungAussenC(g, aussen));
        return new Uebergabekennwerte(nenn > 0 ? nenn : double.PositiveInfinity,
            ein?.UebergabeExponent ?? (eigen ? null : g.Uebergabe_Exponent) ?? Waermeuebergabevorgaben.Exponent(art)!.Value,
            ein?.AuslegungVorlaufC ?? (eigen ? null : g.Auslegung_Vorlauf) ?? Waermeuebergabevorgaben.Vorlauf(art)!.Value,
            ein?.AuslegungRuecklaufC ?? (eigen ? null : g.Auslegung_Ruecklauf) ?? Waermeuebergabevorgaben.Ruecklauf(art)!.Value, raum);
    }

    /// <summary>
    /// Die Heizkurve des Gebäudes, wenn die Heizkurve eingeschaltet ist und der Heizkreis rechnet
    /// (<paramref name="k"/>): Auslegungsaußentemperatur (<see cref="AuslegungAussenC(ProjektGebaeudeModel, IReadOnlyList{double})"/>),
    /// Niveau und Steilheit (sonst die Vorgaben) und Raumeinfluss (sonst 0). Sonst <c>null</c>.
    /// </summary>
    private static Heizkurve? HeizkurveBauen(ProjektGebaeudeModel g, Uebergabekennwerte? k, double[] aussen)
    {
        if (k == null || !g.Heizkurve_Aktiv) return null;
        return new Heizkurve(k, AuslegungAussenC(g, aussen),
            g.Heizkurve_Niveau ?? Waermeuebergabevorgaben.HeizkurveNiveau,
            g.Heizkurve_Steilheit ?? Waermeuebergabevorgaben.HeizkurveSteilheit) { RaumeinflussKK = g.Heizkurve_Raumeinfluss ?? 0 };
    }

    /// <summary>Die Auslegungsaußentemperatur: die eigene, sonst die hergeleitete des Klimajahrs.</summary>
    private static double AuslegungAussenC(ProjektGebaeudeModel g, IReadOnlyList<double> aussen) =>
        g.Auslegung_Aussentemperatur ?? AuslegungAussenC(aussen) ?? aussen.Min();

    /// <summary>
    /// Die hergeleitete Auslegungsaußentemperatur: das tiefste Mittel zweier aufeinanderfolgender
    /// Tage der Klimastunden; <c>null</c> mit weniger als zwei Tagen.
    /// </summary>
    internal static double? AuslegungAussenC(IReadOnlyList<double> aussen)
    {
        double? tief = null;
        for (int tag = 0; (tag + 2) * 24 <= aussen.Count; tag++)
        {
            double mittel = aussen.Skip(tag * 24).Take(48).Average();
            if (tief is not double t || mittel < t) tief = mittel;
        }
        return tief;
    }

    /// <summary>
    /// Heizsollwert je Stunde: an Ferientagen (wenn sein Sollwert wirkt) der Ferienwert, am Wochenende (wenn sein Sollwert wirkt) der Wochenendwert, im
    /// gültigen Nachtfenster der Nachtwert, sonst der Tageswert. Ohne Beginn und Ende gilt das
    /// Fenster 22 bis 6 Uhr (<see cref="Nachtzeit.Vorgabe"/>), wie der Reiter Nutzung es für ein leeres Feld nennt.
    /// </summary>
    private static double[] Sollwerte(ProjektGebaeudeModel g, Zoneneingaben? ein, bool[] wochenende, int n, IReadOnlyList<Ferienzeitraum>? ferien)
    {
        // Ohne Tagessollwert gilt der Katalogwert der Verwendung, wie im Gebäudeeditor.
        double tag = ein?.SollTag ?? g.Raumsolltemperatur_Tag ?? GebaeudeRegelungSchema.HeizsollwertNeu(g.Wohngebaeude_Nicht_Wohngebaeude);
        double nacht = ein?.SollNacht ?? g.Raumsolltemperatur_Nachtabsenkung ?? tag;
        double we = ein?.SollWochenende ?? g.Raumsolltemperatur_Wochenende ?? 0;
        Nachtzeit? fenster = Nachtfenster(g);
        bool weWirkt = Gebaeudemodellvorgaben.WochenendsollwertWirksam(we);
        double fe = ein?.SollFerien ?? g.Raumsolltemperatur_Ferien ?? 0;
        bool feWirkt = Gebaeudemodellvorgaben.FeriensollwertWirksam(fe);
        var soll = new double[n];
        for (int h = 0; h < n; h++)
        {
            int tagDesJahres = h / 24;
            if (feWirkt && ferien != null && ferien.Any(z => Konditionierungdatenweg.ImZeitraum(tagDesJahres + 1, z.Beginn, z.Ende)))
                soll[h] = fe;
            else if (weWirkt && wochenende != null && tagDesJahres < wochenende.Length && wochenende[tagDesJahres])
                soll[h] = we;
            else if (fenster != null && fenster.IstNacht(h % 24))
                soll[h] = nacht;
            else
                soll[h] = tag;
        }
        return soll;
    }

    /// <summary>Das Nachtfenster des Gebäudes; ohne Beginn und Ende 22 bis 6 Uhr, ungültig <c>null</c>.</summary>
    private static Nachtzeit? Nachtfenster(ProjektGebaeudeModel g)
    {
        int? beginn = g.Nachtabsenkung_Beginn is double b ? (int)b : null;
        int? ende = g.Nachtabsenkung_Ende is double e ? (int)e : null;
        NachtzeitBefund befund = Nachtzeit.Pruefen(beginn, ende);
        return befund == NachtzeitBefund.Gueltig ? Nachtzeit.Aus(beginn, ende)
            : befund == NachtzeitBefund.Leer ? Nachtzeit.Vorgabe : null;
    }

    /// <summary>Je Stunde im Nachtfenster des Gebäudes <paramref name="nacht"/>, sonst <paramref name="tag"/> (der Kühlsollwert ohne Kalender).</summary>
    private static double[] Nachtreihe(ProjektGebaeudeModel g, double tag, double nacht, int n)
    {
        Nachtzeit? fenster = Nachtfenster(g);
        var reihe = new double[n];
        for (int h = 0; h < n; h++) reihe[h] = fenster != null && fenster.IstNacht(h % 24) ? nacht : tag;
        return reihe;
    }

    /// <summary>
    /// Die Himmelsrichtung eines Bauteils: bis zur Neigung
    /// <see cref="TemperaturfaktorVorgaben.NEIGUNG_NACH_OBEN_BIS"/> waagerecht, sonst nach dem
    /// Azimut die nächste der vier Richtungen.
    /// </summary>
    internal static GebaeudeBilanz.Orientierung Ausrichtung(BauteilEingang b)
    {
        if (b.NeigungGrad <= TemperaturfaktorVorgaben.NEIGUNG_NACH_OBEN_BIS) return GebaeudeBilanz.Orientierung.Horizontal;
        double az = ((b.AzimutGrad % 360) + 360) % 360;
        return ((int)Math.Round(az / 90.0) % 4) switch
        {
            0 => GebaeudeBilanz.Orientierung.Nord,
            1 => GebaeudeBilanz.Orientierung.Ost,
            2 => GebaeudeBilanz.Orientierung.Sued,
            _ => GebaeudeBilanz.Orientierung.West,
        };
    }

    /// <summary>Die Einstrahlung der Stunde auf die Richtung in W/m².</summary>
    private static double Einstrahlung(SolardatenModel s, GebaeudeBilanz.Orientierung o) => o switch
    {
        GebaeudeBilanz.Orientierung.Nord => s.Sol_Nord,
        GebaeudeBilanz.Orientierung.Ost => s.Sol_Ost,
        GebaeudeBilanz.Orientierung.Sued => s.Sol_Sued,
        GebaeudeBilanz.Orientierung.West => s.Sol_West,
        _ => s.Globalstrahlung,
    };
}
