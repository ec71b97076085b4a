using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Zählung der Wärmerückgewinnung am R744-Kreisprozess über einen Lauf.
    /// </summary>
    public sealed class R744WrgZaehlung
    {
        /// <summary>Nutzbare Wärme.</summary>
        public double WaermeKwh;
        /// <summary>Überschusswärme an den Speicher.</summary>
        public double UeberschussKwh;
        /// <summary>Über den Luftkühler verworfene Wärme.</summary>
        public double LuftKwh;
        /// <summary>Mehrstrom der Wärmerückgewinnung.</summary>
        public double MehrstromKwh;
        /// <summary>Stunden mit nutzbarer Wärme.</summary>
        public int Stunden;
        /// <summary>Stunden ohne Anhebung des Hochdrucks.</summary>
        public int StundenFrei;
        /// <summary>Stunden mit angehobenem Hochdruck.</summary>
        public int StundenAnhebung;
        /// <summary>Stunden am Hochdruckdeckel.</summary>
        public int StundenDeckel;
        /// <summary>Stunden, in denen die Senke die gesamte Wärme aufnimmt.</summary>
        public int StundenSenkeNimmtAlles;
        /// <summary>Summe der Hochdrücke der gezählten Stunden, bar.</summary>
        public double HochdruckSumme;
        /// <summary>Mit der Wärme gewichtete Summe der Grenzleistungszahl.</summary>
        public double GrenzleistungszahlWaermeSumme;

        /// <summary>Mittlerer Hochdruck je gezählter Stunde, bar.</summary>
        public double HochdruckMittelBar => Stunden <= 0 ? 0d : HochdruckSumme / Stunden;

        /// <summary>Wärmegewichtete Grenzleistungszahl über alle Stunden mit nutzbarer Wärme.</summary>
        public double GrenzleistungszahlMittel => !(WaermeKwh > 0d) ? 0d : GrenzleistungszahlWaermeSumme / WaermeKwh;

        /// <summary>Setzt die Zählung für einen neuen Lauf zurück.</summary>
        public void Nullen()
        {
            // Grenzen is replaced with a new object, so a reference read earlier keeps the old
            // count.
            WaermeKwh = UeberschussKwh = LuftKwh = MehrstromKwh = 0d;
            Stunden = StundenFrei = StundenAnhebung = StundenDeckel = StundenSenkeNimmtAlles = 0;
            HochdruckSumme = GrenzleistungszahlWaermeSumme = 0d;
            Grenzen = new R744Grenzzaehlung();
        }

        /// <summary>
        /// Bucht eine Stunde: die Grenzen werden immer gezählt, die übrigen Größen nur bei nutzbarer Wärme.
        /// </summary>
        internal void Buchen(R744WrgStunde s, R744Stunde r, double waermeKwh, double ueberschussKwh,
            double luftKwh, double mehrstromKwh, double grenzleistungszahl)
        {
            // Limits are counted before the heat check, so hours with no usable heat still appear
            // in the limit count.
            Grenzen.Zaehlen(r);
            if (!(waermeKwh > 0d)) return;
            WaermeKwh += waermeKwh;
            UeberschussKwh += ueberschussKwh;
            LuftKwh += luftKwh;
            MehrstromKwh += mehrstromKwh;
            Stunden += 1;
            // This is summed only over counted hours, matching the divisor used in
            // HochdruckMittelBar.
            HochdruckSumme += s.HochdruckBar;
            GrenzleistungszahlWaermeSumme += grenzleistungszahl * waermeKwh;
            switch (s.Kennzeichen)
            {
                case R744WrgKennzeichen.Frei: StundenFrei += 1; break;
                case R744WrgKennzeichen.Angehoben: StundenAnhebung += 1; break;
                // Hours at the cap are also counted as raised hours, so StundenDeckel is a subset
                // of StundenAnhebung.
                case R744WrgKennzeichen.AmDeckel: StundenAnhebung += 1; StundenDeckel += 1; break;
            }
            if (s.SenkeNimmtAlles) StundenSenkeNimmtAlles += 1;
        }

        /// <summary>Die Grenzzählung seit Laufbeginn oder dem letzten <see cref="Nullen"/>.</summary>
        public R744Grenzzaehlung Grenzen { get; private set; } = new R744Grenzzaehlung();
    }

    /// <summary>
    /// Die <b>Wärmerückgewinnung am R744-Kreisprozess</b> als Kopplungsgerät.
    ///
    /// <para>Je Kühlstunde bestimmt die Wärmerückgewinnung, wie viel Kälte und Gaskühlerwärme je Maschine
    /// anfallen; der Kreisprozess liefert dazu Kälte, Verdichterstrom, Takt und Laststufe. Die Wärme wird bis
    /// zum Bedarf genutzt, auf Wunsch geht Überschusswärme an den Speicher, der Rest wird über den Luftkühler
    /// abgegeben. Der Hilfsstrom der Rückkühlung wird auf Überschuss und Luftwärme umgelegt.</para>
    /// </summary>
    public sealed class KaelteWaermeKopplungR744 : IKopplungsgeraet
    {
        /// <summary>Leergrund, wenn die Wärmerückgewinnung keine Wärme liefert.</summary>
        public const string GRUND_WERT = "WERT";

        /// <summary>Die gekoppelte Kältemaschine.</summary>
        public Kaeltemaschine Maschine { get; }
        /// <summary>Die Wärmerückgewinnung der Maschine.</summary>
        public R744Waermerueckgewinnung Wrg { get; }
        /// <summary>Der Kreisprozess der Wärmerückgewinnung.</summary>
        public KreisprozessR744 Kreisprozess => Wrg.Kreisprozess;
        /// <summary>Geführte Schnittmenge.</summary>
        public KopplungsFuehrung Fuehrung { get; }
        /// <summary>Höchster Kondensatorvorlauf in °C (NaN = ohne Grenze).</summary>
        public double KondensatorVorlaufMaxC { get; }
        /// <summary>Grädigkeit des Wasserwärmeübertragers in K.</summary>
        public double PinchK { get; }
        /// <summary>Grenzleistungszahl der Wärmerückgewinnung.</summary>
        public double Grenzleistungszahl { get; init; } = 3d;
        /// <summary>Höchster zulässiger Hochdruck, bar.</summary>
        public double? HochdruckMaxBar { get; init; }
            = KaelteFestwerte.KOPPLUNG_WRG_HOCHDRUCK_MAX_BAR;
        /// <summary>Höchste Leistung der Wärmerückgewinnung, kW.</summary>
        public double? WrgLeistungMaxKw { get; init; }
            = KaelteFestwerte.KOPPLUNG_WRG_LEISTUNG_MAX_KW;
        /// <summary>
        /// Wahr, wenn Wärme über den Bedarf hinaus bis zum Angebot der Wärmerückgewinnung (gedeckelt durch
        /// <see cref="WrgLeistungMaxKw"/>) als Überschuss an den Speicher geht.
        /// </summary>
        public bool UeberschussAnSpeicher { get; init; }
        /// <summary>Grund, aus dem die Wärmerückgewinnung nicht verfügbar ist, oder <c>null</c>.</summary>
        public string NichtVerfuegbar => Wrg.NichtVerfuegbar;

        /// <summary>Der wirksame höchste Hochdruck, bar.</summary>
        public double HochdruckMaxWirksamBar
            => Math.Min(Kreisprozess.Geraet.HochdruckMaxBar, HochdruckMaxBar ?? Kreisprozess.Geraet.HochdruckMaxBar);
        /// <summary>Die Zählung der Wärmerückgewinnung über den Lauf.</summary>
        public R744WrgZaehlung Zaehlung { get; } = new R744WrgZaehlung();

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="maschine">Die Kältemaschine; sie muss einen R744-Kreisprozess tragen.</param>
        /// <param name="fuehrung">Die geführte Schnittmenge.</param>
        /// <param name="kondVorlaufMaxC">Höchster Kondensatorvorlauf in °C; leer oder NaN = ohne Grenze.</param>
        /// <param name="graedigkeitK">Grädigkeit des Wasserwärmeübertragers in K; leer oder negativ = 3 K.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        public KaelteWaermeKopplungR744(Kaeltemaschine maschine, KopplungsFuehrung fuehrung,
            double? kondVorlaufMaxC, double? graedigkeitK)
        {
            // The machine must carry an R744 cycle; otherwise the constructor throws instead of
            // failing later in every hour.
            Maschine = maschine ?? throw new ArgumentNullException(nameof(maschine));
            if (maschine.R744 == null)
                throw new ArgumentException("Die Kältemaschine trägt keinen R744-Kreisprozess.", nameof(maschine));
            Wrg = new R744Waermerueckgewinnung(maschine.R744);
            Fuehrung = fuehrung;
            // Unlike the chiller coupling, NaN here means no limit at all.
            KondensatorVorlaufMaxC = kondVorlaufMaxC is { } kvx && !double.IsNaN(kvx) ? kvx : double.NaN;
            PinchK = graedigkeitK is { } g && g >= 0d ? g : 3d;
        }

        /// <summary>
        /// Eine Kühlstunde.
        /// </summary>
        /// <param name="e">Der Stunden-Eingang: Kälte- und Wärmebedarf, die Temperaturen am Wärmeübertrager und die Außenluft.</param>
        public KopplungsStunde Stunde(in KopplungsEingabe e)
        {
            double kBed = Positiv(e.KaeltebedarfKwh);
            double wBed = Positiv(e.WaermebedarfKwh);
            double tVerd = e.KaltwasserVorlaufC;
            // The heat-recovery temperature uses the supply plus the pinch, not a separate
            // condenser inlet.
            double tEin = e.WaermeVorlaufC;
            double tWrg = tEin + PinchK;
            double hub = tWrg - tVerd;
            double tAussen = e.AussenluftC;

            // The heat-recovery model works per machine: the demands and the power ceiling are
            // divided by the unit count, and the results are multiplied back.
            int op = Math.Max(1, Maschine.Anzahl);
            string grund = Pruefen(kBed, wBed, tVerd, tWrg, tAussen);

            double kaeNutz = 0d, waeNutz = 0d, strNutz = 0d, hilfsUe = 0d, hilfsLuft = 0d;
            double uWae = 0d, zVerlust = 0d, kap = 0d, zKopplung = 0d;
            int starts = 0, laufend = 0;
            bool randwert = false, takt = false;
            double mehr = 0d, last = 0d;

            if (grund == null)
            {
                // Ohne brauchbaren Rücklauf oder bei Rücklauf über dem Vorlauf gilt Vorlauf − 5 K.
                double tRueck = e.WaermeRuecklaufC;
                // Math.Min(tEin, tEin − 5) always equals tEin − 5 for finite values.
                if (double.IsNaN(tRueck) || double.IsInfinity(tRueck) || tRueck > tEin) tRueck = Math.Min(tEin, tEin - 5d);

                R744WrgEingang ein = new()
                {
                    KaeltebedarfKw = kBed / op, WaermebedarfKw = wBed / op,
                    LufteintrittC = tAussen, KaltwasserC = tVerd, RuecklaufC = tRueck,
                    VorlaufC = tEin,
                    Grenzleistungszahl = Grenzleistungszahl,
                    HochdruckMaxBar = HochdruckMaxBar, WrgLeistungMaxKw = WrgLeistungMaxKw is { } l ? l / op : null,
                    PinchK = PinchK,
                };
                R744WrgStunde st = Wrg.Stunde(ein);

                // An air inlet above the range, an unavailable heat recovery or zero cold ends the
                // hour as GRENZE; zero heat alone is recorded as WERT.
                if (!st.Verfuegbar || (st.Grenzen & R744Grenze.LufteintrittOben) != 0 || !(st.KaelteKw > 0d))
                    grund = KaelteWaermeKopplung.GRUND_GRENZE;
                else if (!(st.WaermeKw > 0d))
                    grund = GRUND_WERT;
                else
                {
                    // The cycle may deliver less cold than the heat recovery asked for; that share
                    // scales all heat quantities below.
                    R744Stunde tak = Kreisprozess.StundeBeiKennwert(st.KaelteKw, st.Kennwert, Maschine.Teillast);

                    if (!(tak.KaelteKwh > 0d) || !(tak.VerdichterKwh > 0d))
                        grund = KaelteWaermeKopplung.GRUND_GRENZE;
                    else
                    {
                        // Anteil der vom Kreisprozess getragenen Kälte an der Kälte der Wärmerückgewinnung.
                        double anteil = tak.KaelteKwh / st.KaelteKw;
                        kaeNutz = tak.KaelteKwh * op;
                        strNutz = tak.VerdichterKwh * op;

                        double kaeStunde = kaeNutz + strNutz;
                        // Heat is capped by the cycle's own energy balance, cold plus compressor
                        // power.
                        double waermeStunde = Math.Min(st.WaermeKw * anteil * op, kaeStunde);
                        waeNutz = waermeStunde;

                        double reserv = st.WaermeAngebotKw * anteil * op;
                        if (UeberschussAnSpeicher)
                        {
                            // The ceiling is compared with the whole reserve, which is already
                            // multiplied by the unit count, while the per-machine ceiling is only
                            // used at line 512.
                            double angebot = WrgLeistungMaxKw is { } deckel ? Math.Min(reserv, deckel) : reserv;
                            // The surplus is capped by the offer and by the heat balance, and is
                            // never negative.
                            uWae = Math.Max(0d, Math.Min(angebot - waermeStunde, kaeStunde - waermeStunde));
                        }

                        // Die übrige Wärme geht über den Luftkühler.
                        zVerlust = kaeStunde - waermeStunde - uWae;
                        if (zVerlust < 0d) zVerlust = 0d;

                        // Der Hilfsstrom der Rückkühlung wird auf Luftwärme und Überschuss umgelegt.
                        double strMasch = st.StromKw > 0d ? strNutz * (st.MehrstromKw / st.StromKw) : 0d;
                        // This is the running fraction of the hour, cold divided by capacity; the
                        // auxiliary power runs only for that time.
                        double startKwh = tak.LeistungKw > 0d ? tak.KaelteKwh / tak.LeistungKw : 0d;
                        double hilfsBasis = Maschine.HilfsstromRueckkuehlungKw * op * startKwh;
                        if (kaeStunde > 0d && hilfsBasis > 0d)
                        {
                            hilfsLuft = hilfsBasis * zVerlust / kaeStunde;
                            hilfsUe = hilfsBasis * uWae / kaeStunde;
                        }

                        kap = tak.LeistungKw * op;
                        zKopplung = kap > 0d ? Math.Min(1d, kaeNutz / kap) : 0d;

                        takt = tak.Takt;
                        mehr = tak.MehrstromKwh * op;
                        starts = tak.Starts * op;
                        last = tak.Lastgrad;
                        // Running units are reported only when part-load operation is in effect.
                        laufend = Maschine.TeillastWirksam ? op : 0;
                        randwert = (st.Grenzen & (R744Grenze.LufteintrittUnten | R744Grenze.KaltwasserRand
                            | R744Grenze.DruckverhaeltnisRand)) != 0;

                        // Only hours with a working coupling are booked, so the count matches the
                        // hours reported as delivered.
                        Zaehlung.Buchen(st, tak, waermeStunde, uWae, zVerlust, strMasch, Grenzleistungszahl);
                    }
                }
            }

            // Der Strom wird im Verhältnis der genutzten Wärme zu Wärme und Kälte auf die Wärme umgelegt.
            double summe = waeNutz + kaeNutz;
            double strAnteil = summe > 0d ? strNutz * waeNutz / summe : 0d;

            return new KopplungsStunde()
            {
                KaelteGekoppeltKwh = kaeNutz, WaermeGenutztKwh = waeNutz,
                StromGekoppeltKwh = strNutz, WaermeverlustKwh = 0d,
                UeberschussWaermeKwh = uWae, UeberschussKaelteKwh = 0d,
                LuftwaermeKwh = zVerlust, HilfsstromUeberschussKwh = hilfsUe, HilfsstromLuftKwh = hilfsLuft, StromAnteilWaermeKwh = strAnteil,
                StromAnteilKaelteKwh = strNutz - strAnteil,
                RestkaelteKwh = Rest(kBed - kaeNutz), RestwaermeKwh = Rest(wBed - waeNutz),
                ZeitanteilKopplung = zKopplung, KapazitaetKw = kap,
                Eer = strNutz > 0d ? kaeNutz / strNutz : 0d,
                KondensatorC = tWrg, KondensatorEintrittC = double.NaN, HubK = hub,
                Grund = grund, Randwert = grund == null & randwert, Takt = grund == null & takt,
                MehrstromKwh = grund == null ? mehr : 0d,
                Starts = grund == null ? starts : 0, Lastgrad = grund == null ? last : 0d, Laufend = grund == null ? laufend : 0,
                AnGrenze = grund == null & Rechenrand.SchwelleErreicht(kBed, kap),
            };
        }

        /// <summary>Prüft die Bedingungen; liefert den Leergrund oder <c>null</c>.</summary>
        private string Pruefen(double kBed, double wBed, double tVerd, double tWrg, double luftC)
        {
            // Heat-led operation is never coupled; the surplus cold would have to be accounted
            // for.
            if (Fuehrung == KopplungsFuehrung.Waermegefuehrt) return KaelteWaermeKopplung.GRUND_FUEHRUNG;
            if (!(kBed > 1e-9) || !(wBed > 1e-9)) return KaelteWaermeKopplung.GRUND_KEIN_BEDARF;
            if (double.IsNaN(tVerd) || double.IsInfinity(tVerd) || double.IsNaN(tWrg) || double.IsInfinity(tWrg)) return KaelteWaermeKopplung.GRUND_HUB;
            if (!(tWrg > tVerd)) return KaelteWaermeKopplung.GRUND_HUB;
            if (!double.IsNaN(Maschine.KaltwasserVorlaufMinC)
                && !Rechenrand.SchwelleErreicht(tVerd, Maschine.KaltwasserVorlaufMinC)) return KaelteWaermeKopplung.GRUND_HUB;
            if (!double.IsNaN(KondensatorVorlaufMaxC)
                && !Rechenrand.SchwelleErreicht(KondensatorVorlaufMaxC, tWrg)) return KaelteWaermeKopplung.GRUND_HUB;
            if (NichtVerfuegbar != null) return KaelteWaermeKopplung.GRUND_GRENZE;
            // The heat-recovery model needs a finite outdoor air temperature.
            if (double.IsNaN(luftC) || double.IsInfinity(luftC)) return KaelteWaermeKopplung.GRUND_GRENZE;
            return null;
        }

        /// <summary>Nimmt nur echte, endliche Lastmaße auf.</summary>
        private static double Positiv(double x) => !(x > 0d) || double.IsInfinity(x) ? 0d : x;

        /// <summary>Setzt rechnerische Reste bis 1e-9 auf null.</summary>
        private static double Rest(double x) => !(x > 1e-9) ? 0d : x;

        /// <summary>Implementiert <see cref="IKopplungsgeraet.Stunde"/> gegen die reine Gerätelogik.</summary>
        KopplungsStunde IKopplungsgeraet.Stunde(in KopplungsEingabe e) => Stunde(in e);
    }
}
