/*
 * Collects an hourly heat balance for one zone over a 365-day year of 8760 hours, split into 18
 * posts and five solar orientations. The public constructor derives conductances and areas from
 * the model input. Aufnehmen is then called once per hour to book each post, and Abschliessen
 * fills the undertemperature series and recomputes the peak figures. The monthly and annual sums,
 * the export block, the multi-zone Summe and the scaled copy Skaliert all read the same shared
 * hour arrays.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Stündliche Wärmebilanz einer Zone, aufgeteilt nach Posten und Orientierungen, mit Monats-
    /// und Jahressummen, Untertemperaturkennzahlen und Exportblock.
    /// </summary>
    sealed class GebaeudeBilanz
    {
        /// <summary>
        /// The order is load-bearing: the first five posts count as gains in IstGewinn, the five
        /// transmission posts follow Transmissionsart order so that TransAussenwand + a addresses
        /// them, and NAMEN is indexed in parallel.
        /// </summary>
        internal enum Posten
        {
            Solar, Personen, Geraete, InnereKonstant, Heizung, TransAussenwand, TransDach, TransFensterTueren,
            TransErdreichUnbeheizt, TransSonstiges, AustauschNachbarzonen, Waermebruecken, LueftungGrund,
            LueftungKalender, LueftungSommerNacht, LueftungZonen, Kuehlung, Speicher
        }

        /// <summary>
        /// Must equal the member count of Transmissionsart, because the per-type arrays and the
        /// transmission loop are sized with it.
        /// </summary>
        internal const int TRANSMISSIONSARTEN = 5;

        internal enum Orientierung { Nord, Ost, Sued, West, Horizontal }

        internal enum Transmissionsart { Aussenwand, Dach, FensterTueren, ErdreichUnbeheizt, Sonstiges }

        /// <summary>
        /// Must equal the member count of Posten; NeueReihen allocates this many hour rows.
        /// </summary>
        internal const int POSTEN = 18;

        /// <summary>Orientierungen im Exportblock: Nord, Ost, Süd, West, Horizontal.</summary>
        internal const int ORIENTIERUNGEN = 5;

        /// <summary>
        /// Export and display names, one per Posten value at the same index.
        /// </summary>
        internal static readonly string[] NAMEN = new string[]
        {
            "Solar", "Personen", "Geraete", "InnereKonstant", "Heizung",
            "TransAussenwand", "TransDach", "TransFensterTueren", "TransErdreichUnbeheizt", "TransSonstiges",
            "AustauschNachbarzonen", "Waermebruecken", "LueftungGrund", "LueftungKalender",
            "LueftungSommerNacht", "LueftungZonen", "Kuehlung", "Speicher"
        };

        internal static readonly string[] ORIENTIERUNGSNAMEN = new string[]
        {
            "SolarNord", "SolarOst", "SolarSued", "SolarWest", "SolarHorizontal"
        };

        internal static readonly string[] ARTNAMEN = new string[]
        { "Aussenwand", "Dach", "FensterTueren", "ErdreichUnbeheizt", "Sonstiges" };

        /// <summary>
        /// A fixed non-leap year whose days times 24 give STUNDEN; February always has 28 days.
        /// </summary>
        internal static readonly int[] TAGE_JE_MONAT = new int[] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

        /// <summary>Exportwerte je Reihe: Monatswerte und Tagesprofil des Auslegungstags.</summary>
        internal const int EXPORT_JE_POSTEN = 12 + 24;

        /// <summary>
        /// Exportwerte je Abschnitt: Posten, Über- und Untertemperatur je Monat, Orientierungen.
        /// </summary>
        internal const int EXPORT_JE_ABSCHNITT = 852;

        private const int STUNDEN = 8760;

        /// <summary>
        /// Tilts below 30° or above 150°, and non-finite input, count as horizontal. The azimuth is
        /// measured from north and normalised into [0, 360), for example -90 becomes 270, which is
        /// West. The sectors are: north from 315 through 45, east up to 135, and south up to and
        /// including 225.
        /// </summary>
        internal static Orientierung OrientierungVon(double azimutGrad, double neigungGrad)
        {
            double neigungsschwelle = 30.0;
            if (double.IsNaN(azimutGrad) || double.IsInfinity(azimutGrad)
                || double.IsNaN(neigungGrad) || neigungGrad < neigungsschwelle
                || neigungGrad > 180.0 - neigungsschwelle)
            {
                return Orientierung.Horizontal;
            }
            double az = azimutGrad % 360.0;
            if (az < 0) az += 360.0;
            if (az < 45.0 || az >= 315.0) return Orientierung.Nord;
            if (az < 135.0) return Orientierung.Ost;
            if (az <= 225.0) return Orientierung.Sued;
            return Orientierung.West;
        }

        internal static double[][] NeueOrientierungsreihen()
        {
            double[][] r = new double[ORIENTIERUNGEN][];
            for (int i = 0; i < r.Length; i++) r[i] = new double[STUNDEN];
            return r;
        }

        /// <summary>
        /// True for Solar, Personen, Geraete, InnereKonstant and Heizung, the five posts with index
        /// up to 4; every other post is treated as a loss.
        /// </summary>
        internal static bool IstGewinn(Posten p)
        {
            return (int)p <= 4;
        }

        /// <summary>
        /// Transmissionsnahe Art eines Bauteils.
        /// </summary>
        internal static Transmissionsart ArtVon(BauteilEingang b)
        {
            // A ground or unheated boundary, or a floor slab, wins over the component type. An
            // outer wall against the ground therefore books as ErdreichUnbeheizt before the switch
            // is reached.
            if (b == null) throw new ArgumentNullException("b");
            if (b.Rand == Bauteilrand.Erdreich || b.Rand == Bauteilrand.Unbeheizt || b.Art == Bauteilart.Bodenplatte)
                return Transmissionsart.ErdreichUnbeheizt;
            switch (b.Art)
            {
                case Bauteilart.Aussenwand:
                    return Transmissionsart.Aussenwand;
                case Bauteilart.Dach:
                case Bauteilart.Decke:
                    return Transmissionsart.Dach;
                case Bauteilart.Fenster:
                case Bauteilart.Tuer:
                case Bauteilart.Vorhangfassade:
                    return Transmissionsart.FensterTueren;
                default:
                    // Types not listed are sorted by transparency alone.
                    return b.IstTransparent ? Transmissionsart.FensterTueren : Transmissionsart.Sonstiges;
            }
        }

        internal static double[][] NeueArtreihen()
        {
            double[][] r = new double[TRANSMISSIONSARTEN][];
            for (int i = 0; i < r.Length; i++) r[i] = new double[STUNDEN];
            return r;
        }

        internal double Nutzflaeche_M2 { get; private set; }
        internal double[] UaJeArt_WK { get; private set; }
        internal double[] FlaecheJeArt_M2 { get; private set; }
        internal double UaNachbarzonen_WK { get; private set; }
        internal double UntertemperaturKh { get; private set; }
        internal double UnterschreitungMaxK { get; private set; }
        /// <summary>
        /// -1 until Kennzahlen runs or when no hour has positive heating power; the design-day
        /// properties depend on this marker.
        /// </summary>
        internal int SpitzeHeizenStunde { get; private set; } = -1;
        internal int SpitzeKuehlenStunde { get; private set; } = -1;

        /// <summary>Tag der höchsten stündlichen Heizleistung; -1 ohne Heizbedarf.</summary>
        internal int AuslegungstagHeizen { get { return SpitzeHeizenStunde >= 0 ? SpitzeHeizenStunde / 24 : -1; } }
        /// <summary>
        /// Hour divided by 24 gives the day of the year, for example hour 500 gives day 20.
        /// </summary>
        internal int AuslegungstagKuehlen { get { return SpitzeKuehlenStunde >= 0 ? SpitzeKuehlenStunde / 24 : -1; } }

        /// <summary>Operative Übertemperaturkennzahlen je Monat.</summary>
        internal Uebertemperaturkennzahlen[] UebertemperaturMonate { get; set; }

        /// <summary>
        /// Hour rows per post in W, indexed [post][hour].
        /// </summary>
        private readonly double[][] _w;
        /// <summary>
        /// Hour rows of solar gain per orientation in W.
        /// </summary>
        private readonly double[][] _solar;
        /// <summary>
        /// Undertemperature per hour in K, filled by Abschliessen or by Summe.
        /// </summary>
        private readonly double[] _unter;
        /// <summary>
        /// Null for the instance built by Summe; Aufnehmen refuses to work without it, and Summe
        /// and Abschliessen treat null as heated.
        /// </summary>
        private readonly GebaeudeModellEingang _e;
        /// <summary>
        /// The conductances below split the hourly transmission and ventilation losses into posts
        /// in Aufnehmen.
        /// </summary>
        private readonly double _gRest;
        private readonly double _gExt;
        private readonly double _gZonen;
        private readonly double _gWb;
        private readonly double _gFenster;

        /// <summary>
        /// The chained private constructor runs first and allocates all hour rows, so the body only
        /// derives the conductances and the area figures.
        /// </summary>
        internal GebaeudeBilanz(GebaeudeModellEingang e, ErsatzparameterRC p) : this(e ?? throw new ArgumentNullException("e"), NeueReihen(), new double[STUNDEN], NeueOrientierungsreihen())
        {
            if (p == null) throw new ArgumentNullException("p");
            _gRest = 1.0 / p.R_Rest_AWGruppe_KW;
            // An infinite external resistance means no external coupling, so its conductance is 0
            // instead of 1/∞.
            _gExt = double.IsPositiveInfinity(p.R_ext_KW) ? 0 : 1.0 / p.R_ext_KW;
            // Zone air exchange takes part in the ventilation split only when the multi-zone path
            // is active.
            _gZonen = e.Mehrzonenweg ? e.LuftaustauschLeitwert_WK : 0;
            _gWb = e.WaermebrueckenLeitwert_WK;
            _gFenster = e.FensterLeitwert_WK;
            Nutzflaeche_M2 = e.Nutzflaeche_M2;
            // Cloned so that later changes to the input array do not alter this balance; missing
            // input gives zeros.
            UaJeArt_WK = (double[])(e.UaJeArt_WK ?? new double[TRANSMISSIONSARTEN]).Clone();
            FlaecheJeArt_M2 = FlaechenJeArt(e);
            UaNachbarzonen_WK = 0;
            if (e.Nachbarglieder != null)
                foreach (Nachbarglied g in e.Nachbarglieder)
                    UaNachbarzonen_WK += g.UA_WK;
        }

        /// <summary>
        /// Shares the given arrays without copying them; Summe and Skaliert pass in freshly filled
        /// rows.
        /// </summary>
        private GebaeudeBilanz(GebaeudeModellEingang e, double[][] w, double[] unter, double[][] solar)
        {
            _e = e;
            _w = w;
            _unter = unter;
            _solar = solar;
        }

        private static double[][] NeueReihen()
        {
            double[][] w = new double[POSTEN][];
            for (int i = 0; i < POSTEN; i++) w[i] = new double[STUNDEN];
            return w;
        }

        private static double[] FlaechenJeArt(GebaeudeModellEingang e)
        {
            // Je Art die Fläche der wirksamen Grenzflächen über alle Bauteile; Bauteile im
            // Innern tragen nichts zur Transmission bei.
            double[] flaechen = new double[TRANSMISSIONSARTEN];
            // Real components take priority. The fallback area fields below are used only when the
            // zone or its component list is missing.
            if (e.Zone != null && e.Bauteile != null)
            {
                foreach (BauteilEingang b in e.Bauteile)
                {
                    // Interior components and components bordering another zone are skipped, so
                    // only the outer envelope is summed per type.
                    if (b.Gruppe == Bauteilgruppe.Innen || b.Rand == Bauteilrand.Zone) continue;
                    flaechen[(int)ArtVon(b)] += b.Flaeche_M2;
                }
                return flaechen;
            }
            // Ohne Bauteile: geführte Flächenfelder.
            flaechen[(int)Transmissionsart.Aussenwand] = e.A_Aussenwand_M2;
            flaechen[(int)Transmissionsart.Dach] = e.A_Dach_M2;
            flaechen[(int)Transmissionsart.FensterTueren] = e.Parameter != null ? e.Parameter.A_Fenster_M2 : 0;
            flaechen[(int)Transmissionsart.ErdreichUnbeheizt] = e.A_Grund_M2;
            flaechen[(int)Transmissionsart.Sonstiges] = e.A_Sonstige_M2;
            return flaechen;
        }

        internal double[] Reihe(Posten p)
        {
            return _w[(int)p];
        }

        internal double[] Reihe(Orientierung o)
        {
            return _solar[(int)o];
        }

        /// <summary>
        /// Books hour h into every post from the model's result for that hour. The nacht flag is
        /// not read here.
        /// </summary>
        internal void Aufnehmen(int h, bool sommer, bool nacht, in Stundenergebnis s)
        {
            if (_e == null) throw new InvalidOperationException("Die Summe nimmt keine Stunde auf.");
            GebaeudeModellEingang e = _e;
            double[][] w = _w;
            if (!s.MitBilanz)
            {
                // Ohne Bilanz bleiben die Reihen dieser Stunde ungültig.
                for (int p = 0; p < POSTEN; p++) w[p][h] = double.NaN;
                for (int o = 0; o < ORIENTIERUNGEN; o++) _solar[o][h] = double.NaN;
                return;
            }
            double[] innereGewinne = e.InnereGewinneReihe_W;
            // Uses the hourly internal-gain series when it exists, otherwise the constant value.
            // Personen and Geraete are split only in the series case; otherwise everything goes to
            // InnereKonstant.
            double gewinn = innereGewinne != null ? innereGewinne[h] : e.InnereGewinne_W;
            double person = innereGewinne != null && e.PersonenReihe_W != null ? e.PersonenReihe_W[h] : 0;
            // Der Zustrom aus Nachbarzonen geht in die Lastseite ein; die Bilanz bucht ihn unter Lüftung Zonen.
            double zonenluft = e.LuftaustauschW?[h] ?? 0;
            // Solar is what remains of the gain side after internal gains and inflow from
            // neighbour zones. For example, 1500 W of gains minus 400 W internal minus 100 W
            // inflow gives 1000 W solar.
            w[(int)Posten.Solar][h] = s.LastenGewinnW - gewinn - zonenluft;
            double[][] orientierteSolar = e.SolarJeOrientierung_W;
            for (int o = 0; o < ORIENTIERUNGEN; o++)
            {
                _solar[o][h] = orientierteSolar != null ? orientierteSolar[o][h] : 0;
            }
            w[(int)Posten.Personen][h] = person;
            w[(int)Posten.Geraete][h] = innereGewinne != null ? gewinn - person : 0;
            w[(int)Posten.InnereKonstant][h] = innereGewinne != null ? 0 : gewinn;
            w[(int)Posten.Heizung][h] = s.HeizleistungW;
            w[(int)Posten.Kuehlung][h] = s.KuehlleistungW;
            w[(int)Posten.Speicher][h] = s.SpeicherW;

            // Transmission je Art; der Rest geht an den Austausch mit Nachbarzonen.
            double transmission = s.TransmissionVerlustW;
            double uaSumme = e.UaSummeBilanz_WK;
            double[][] teqJeArt = e.ThetaEqZaehlerJeArt;
            double transmissionSeaG = 0;
            for (int a = 0; a < TRANSMISSIONSARTEN; a++)
            {
                // Each type's share of the transmission loss scales its UA times the mean wall
                // temperature, less its equivalent-temperature term, by _gRest over the UA sum.
                // With no UA sum or no per-type terms, every share is 0.
                double anteil = uaSumme > 0 && teqJeArt != null
                    ? _gRest / uaSumme * (UaJeArt_WK[a] * s.ThetaMAwMittel - teqJeArt[a][h])
                    : 0;
                w[(int)Posten.TransAussenwand + a][h] = anteil;
                transmissionSeaG += anteil;
            }
            // Whatever the five types do not explain goes to neighbour-zone exchange, so the six
            // posts always add up to the transmission loss.
            w[(int)Posten.AustauschNachbarzonen][h] = transmission - transmissionSeaG;

            // Lüftung nach Leitwertanteilen
            double lueftung = s.LueftungVerlustW;
            double randZusatz = s.RandZusatzleitwertWK;
            double gSumme = _gExt + randZusatz;
            // The ventilation loss divided by the total conductance gives a temperature difference
            // in K. Each conductance share times it gives that share in W. For example, 600 W over
            // 20 + 10 W/K gives 20 K.
            double anteilVerluste = gSumme > 0 ? lueftung / gSumme : 0;
            double sommerMax = sommer ? e.SommerlueftungZusatzleitwertWK : 0;
            double luftungNutzung = e.LueftungZusatzleitwertWK != null ? e.LueftungZusatzleitwertWK[h] : 0;
            // Die Aufteilung des Zusatzterms darf nicht negativ werden. Deckt die Sommerlüftung
            // den Zusatzterm, ersetzt sie ihn.
            double luftungZusatz;
            double luftungReststrom;
            // When the summer allowance covers the additional boundary conductance, the whole term
            // goes to the summer-night post. With sommerMax 15 and randZusatz 10, all 10 W/K count
            // as summer night, which is 200 W at 20 K.
            if (sommerMax > 0 && sommerMax >= randZusatz)
            {
                luftungZusatz = 0;
                luftungReststrom = randZusatz;
            }
            else
            {
                // Otherwise the scheduled part is clamped to [0, randZusatz] and the rest goes to
                // summer night. With a use value of 4 and randZusatz 10, that gives 80 W calendar
                // and 120 W summer night at 20 K.
                luftungZusatz = Math.Max(Math.Min(luftungNutzung, randZusatz), 0);
                luftungReststrom = randZusatz - luftungZusatz;
            }
            double aussenluftanteil = _gWb * anteilVerluste;
            // Die Fenster hängen am äußeren Leitwert wie die Wärmebrücken; ihr Anteil ist Transmission.
            double fensteranteil = _gFenster * anteilVerluste;
            // Added with += because the transmission loop above has already written this hour's
            // TransFensterTueren share. Moving this line before that loop would let the loop
            // overwrite it.
            w[(int)Posten.TransFensterTueren][h] += fensteranteil;
            double innenluftanteil = _gZonen * anteilVerluste;
            double luftungNutzungW = luftungZusatz * anteilVerluste;
            double luftungReststromW = luftungReststrom * anteilVerluste;
            w[(int)Posten.Waermebruecken][h] = aussenluftanteil;
            // The neighbour inflow taken out of Solar is booked here with a negative sign, so the
            // overall balance is unchanged.
            w[(int)Posten.LueftungZonen][h] = innenluftanteil - zonenluft;
            w[(int)Posten.LueftungKalender][h] = luftungNutzungW;
            w[(int)Posten.LueftungSommerNacht][h] = luftungReststromW;
            // The base post takes the remainder, so the five ventilation posts and the windows always
            // add up to the total ventilation loss.
            w[(int)Posten.LueftungGrund][h] = lueftung - aussenluftanteil - fensteranteil - innenluftanteil - luftungNutzungW - luftungReststromW;
        }

        /// <summary>
        /// Call after all hours have been booked. Each hour's undertemperature is the heating
        /// setpoint minus the room temperature, kept only when positive and finite: a setpoint of
        /// 20 °C and 18.5 °C in the room give 1.5 K.
        /// </summary>
        internal void Abschliessen(GebaeudeModellErgebnis ergebnis)
        {
            if (ergebnis == null) throw new ArgumentNullException("ergebnis");
            double[] innentemperatur = ergebnis.Raumtemperatur;
            double[] heizsollwert = ergebnis.Heizsollwert;
            // Untertemperatur nur in Nutzungsstunden beheizter Zonen.
            bool beheizt = _e == null || _e.IstBeheizt;
            for (int h = 0; h < STUNDEN; h++)
            {
                double u = 0;
                // Unheated zones, missing series and hours outside use all leave 0 for that hour.
                if (beheizt && heizsollwert != null && innentemperatur != null && ergebnis.NutzungBei(h))
                {
                    double bedarf = heizsollwert[h] - innentemperatur[h];
                    if (!double.IsNaN(bedarf) && !double.IsInfinity(bedarf) && bedarf > 0)
                        u = bedarf;
                }
                _unter[h] = u;
            }
            Kennzahlen();
        }

        /// <summary>
        /// Rebuilds the undertemperature sum and peak and the heating and cooling peak hours from
        /// the current rows. Summe and Skaliert call it on their new instances too.
        /// </summary>
        private void Kennzahlen()
        {
            double summe = 0;
            double spitze = 0;
            for (int h = 0; h < STUNDEN; h++)
            {
                summe += _unter[h];
                if (_unter[h] > spitze) spitze = _unter[h];
            }
            UntertemperaturKh = summe;
            UnterschreitungMaxK = spitze;
            SpitzeHeizenStunde = Hoechste(_w[(int)Posten.Heizung]);
            SpitzeKuehlenStunde = Hoechste(_w[(int)Posten.Kuehlung]);
        }

        /// <summary>
        /// Returns the first hour with the largest strictly positive value, or -1 when no value
        /// exceeds 0; a NaN hour never wins a comparison.
        /// </summary>
        private static int Hoechste(double[] r)
        {
            int spitze = -1;
            double w = 0;
            for (int h = 0; h < r.Length; h++)
            {
                if (r[h] > w)
                {
                    w = r[h];
                    spitze = h;
                }
            }
            return spitze;
        }

        internal double MonatKwh(Posten p, int monat)
        {
            // Month 0 is January; the half-open hour range [a, e) covers the month, and W summed
            // over hours divided by 1000 gives kWh.
            int a = Monatsbeginn(monat), e = a + TAGE_JE_MONAT[monat] * 24;
            double summe = 0;
            double[] r = _w[(int)p];
            for (int h = a; h < e; h++) summe += r[h];
            return summe / 1000.0;
        }

        internal double MonatKwh(Orientierung o, int monat)
        {
            int a = Monatsbeginn(monat), e = a + TAGE_JE_MONAT[monat] * 24;
            double summe = 0;
            double[] r = _solar[(int)o];
            for (int h = a; h < e; h++) summe += r[h];
            return summe / 1000.0;
        }

        internal double JahrKwh(Orientierung o)
        {
            double summe = 0;
            foreach (double w in _solar[(int)o]) summe += w;
            return summe / 1000.0;
        }

        internal double JahrKwh(Posten p)
        {
            double summe = 0;
            foreach (double w in _w[(int)p]) summe += w;
            return summe / 1000.0;
        }

        internal double JeM2(double kwh)
        {
            // NaN instead of division by zero when the usable area is 0 or negative.
            return Nutzflaeche_M2 > 0 ? kwh / Nutzflaeche_M2 : double.NaN;
        }

        /// <summary>Geführte Monatssumme: Gewinne positiv, Verluste negativ.</summary>
        internal double ResiduumMonatKwh(int monat)
        {
            double summe = 0;
            // Heating is counted as a gain and cooling as a loss, so a fully closed balance gives
            // a residual near 0.
            for (int p = 0; p < POSTEN; p++) summe += IstGewinn((Posten)p) ? MonatKwh((Posten)p, monat) : -MonatKwh((Posten)p, monat);
            return summe;
        }

        /// <summary>
        /// Sum of absolute monthly post values, usable as the scale against which the residual is
        /// judged.
        /// </summary>
        internal double BruttoMonatKwh(int monat)
        {
            double summe = 0;
            for (int p = 0; p < POSTEN; p++) summe += Math.Abs(MonatKwh((Posten)p, monat));
            return summe;
        }

        internal double UntertemperaturMonatKh(int monat)
        {
            int a = Monatsbeginn(monat), e = a + TAGE_JE_MONAT[monat] * 24;
            double summe = 0;
            for (int h = a; h < e; h++) summe += _unter[h];
            return summe;
        }

        /// <summary>
        /// Hour offset at which a month starts: for March (2), (31 + 28) × 24 = 1416.
        /// </summary>
        internal static int Monatsbeginn(int monat)
        {
            int sum = 0;
            for (int i = 0; i < monat; i++) sum += TAGE_JE_MONAT[i];
            return sum * 24;
        }

        /// <summary>
        /// Returns a mask of the same length that copies only the given month's hours; all other
        /// hours stay false. The end is clamped to the mask length.
        /// </summary>
        internal static bool[] Monatsmaske(bool[] maske, int monat)
        {
            bool[] r = new bool[maske.Length];
            int a = Monatsbeginn(monat), e = Math.Min(a + TAGE_JE_MONAT[monat] * 24, maske.Length);
            for (int h = a; h < e; h++) r[h] = maske[h];
            return r;
        }

        /// <summary>
        /// Operative Übertemperaturkennzahlen je Monat aus Stundenreihen und Gewichten. Null-Ergebnis,
        /// wenn keine Operativreihen oder keine Nutzungsmaske vorliegen.
        /// </summary>
        internal static Uebertemperaturkennzahlen[] UebertemperaturJeMonat(IReadOnlyList<double[]> operativ,
            IReadOnlyList<double> gewichte, bool[] maske, double bezugC, double grenzwertKh)
        {
            // Every month receives its own masked use, so a month's key figures see only that
            // month's occupied hours.
            if (operativ == null || operativ.Count == 0 || maske == null) return null;
            Uebertemperaturkennzahlen[] je = new Uebertemperaturkennzahlen[12];
            for (int m = 0; m < 12; m++)
                je[m] = Uebertemperaturkennzahlen.AusReihen(operativ, gewichte, Monatsmaske(maske, m), bezugC, grenzwertKh);
            return je;
        }

        /// <summary>
        /// Writes EXPORT_JE_ABSCHNITT values from index ab onward, and the target must have that
        /// much room. The count is 18 × 36 + 12 + 12 + 5 × 36 = 852. The daily profile of every
        /// row, cooling included, is taken from the heating design day.
        /// </summary>
        internal void Exportieren(double[] ziel, int ab)
        {
            int uhr = AuslegungstagHeizen;
            int i = ab;
            for (int r = 0; r < POSTEN; r++)
            {
                for (int m = 0; m < 12; m++) ziel[i++] = MonatKwh((Posten)r, m);
                // Without a heating peak there is no design day, so the profile is filled with
                // NaN.
                for (int u = 0; u < 24; u++) ziel[i++] = uhr < 0 ? double.NaN : _w[r][uhr * 24 + u];
            }
            for (int m = 0; m < 12; m++)
                ziel[i++] = UebertemperaturMonate?[m]?.Kelvinstunden ?? double.NaN;
            for (int m = 0; m < 12; m++) ziel[i++] = UntertemperaturMonatKh(m);
            for (int r = 0; r < ORIENTIERUNGEN; r++)
            {
                for (int m = 0; m < 12; m++) ziel[i++] = MonatKwh((Orientierung)r, m);
                for (int u = 0; u < 24; u++) ziel[i++] = uhr < 0 ? double.NaN : _solar[r][uhr * 24 + u];
            }
        }

        /// <summary>
        /// Summe mehrerer Zonen; die Untertemperatur wird über die beheizten Zonen
        /// flächengewichtet gebildet.
        /// </summary>
        internal static GebaeudeBilanz Summe(IReadOnlyList<GebaeudeBilanz> zonen)
        {
            // A null, an empty list or any null zone gives null rather than a partial sum.
            if (zonen == null || zonen.Count == 0) return null;
            foreach (GebaeudeBilanz z in zonen) if (z == null) return null;
            double[][] w = NeueReihen();
            double[] unter = new double[STUNDEN];
            double[][] solar = NeueOrientierungsreihen();
            // Built without model input, so it can be read and exported but never passed to
            // Aufnehmen.
            GebaeudeBilanz s = new GebaeudeBilanz(null, w, unter, solar)
            {
                UaJeArt_WK = new double[TRANSMISSIONSARTEN],
                FlaecheJeArt_M2 = new double[TRANSMISSIONSARTEN]
            };
            double nutz = 0;
            foreach (GebaeudeBilanz z in zonen)
            {
                for (int p = 0; p < POSTEN; p++)
                {
                    double[] q = z._w[p];
                    double[] r = w[p];
                    for (int h = 0; h < STUNDEN; h++) r[h] += q[h];
                }
                for (int o = 0; o < ORIENTIERUNGEN; o++)
                {
                    double[] q = z._solar[o];
                    double[] r = solar[o];
                    for (int h = 0; h < STUNDEN; h++) r[h] += q[h];
                }
                for (int a = 0; a < TRANSMISSIONSARTEN; a++)
                {
                    s.UaJeArt_WK[a] += z.UaJeArt_WK[a];
                    s.FlaecheJeArt_M2[a] += z.FlaecheJeArt_M2[a];
                }
                s.UaNachbarzonen_WK += z.UaNachbarzonen_WK;
                s.Nutzflaeche_M2 += z.Nutzflaeche_M2;
                // Zones without input count as heated, so already summed balances can be nested.
                if (z._e == null || z._e.IstBeheizt) nutz += z.Nutzflaeche_M2;
            }
            // Untertemperatur als flächengewichtete Summe der beheizten Zonen
            foreach (GebaeudeBilanz z in zonen)
                if (z._e == null || z._e.IstBeheizt)
                {
                    // Each heated zone is weighted by its share of heated area: 100 m² of 400 m²
                    // contributes a quarter of its hourly undertemperature.
                    double gewicht = nutz > 0 ? z.Nutzflaeche_M2 / nutz : 0;
                    for (int h = 0; h < STUNDEN; h++) unter[h] += gewicht * z._unter[h];
                }
            s.Kennzahlen();
            double maxZone = 0;
            foreach (GebaeudeBilanz z in zonen)
                if (z.UnterschreitungMaxK > maxZone) maxZone = z.UnterschreitungMaxK;
            // The peak of the weighted series would understate the worst zone, so the largest zone
            // peak replaces it.
            s.UnterschreitungMaxK = maxZone;
            return s;
        }

        /// <summary>Stunden- und Monatsreihen mit einem Faktor skaliert.</summary>
        internal GebaeudeBilanz Skaliert(double faktor)
        {
            double[][] w = NeueReihen();
            for (int p = 0; p < POSTEN; p++)
                for (int h = 0; h < STUNDEN; h++) w[p][h] = _w[p][h] * faktor;
            double[][] solar = NeueOrientierungsreihen();
            for (int o = 0; o < ORIENTIERUNGEN; o++)
                for (int h = 0; h < STUNDEN; h++) solar[o][h] = _solar[o][h] * faktor;
            // Energies, areas and UA values are scaled; the undertemperature in K is copied
            // unscaled, and the overtemperature array is shared, not copied.
            GebaeudeBilanz s = new GebaeudeBilanz(_e, w, (double[])_unter.Clone(), solar)
            {
                Nutzflaeche_M2 = Nutzflaeche_M2 * faktor,
                UaJeArt_WK = Mal(UaJeArt_WK, faktor),
                FlaecheJeArt_M2 = Mal(FlaecheJeArt_M2, faktor),
                UaNachbarzonen_WK = UaNachbarzonen_WK * faktor,
                UebertemperaturMonate = UebertemperaturMonate
            };
            s.Kennzahlen();
            // Kept from the original, since scaling does not change a temperature difference.
            s.UnterschreitungMaxK = UnterschreitungMaxK;
            return s;
        }

        private static double[] Mal(double[] a, double f)
        {
            double[] r = new double[a.Length];
            for (int i = 0; i < a.Length; i++) r[i] = a[i] * f;
            return r;
        }
    }
}
