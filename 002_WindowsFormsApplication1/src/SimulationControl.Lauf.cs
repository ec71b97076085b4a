using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using WindowsFormsApplication1.Classes.Simulation;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>Die Stunden des Simulationsjahres.</summary>
        private const int STUNDEN_JAHR = 8760;

        /// <summary>Die Anlagenarten der Heizkessel und BHKW in <c>Tab_Energieanlagen.ID_Type</c>.</summary>
        private const int ANLAGENART_KESSEL = 10, ANLAGENART_BHKW = 11;

        /// <summary>Die Kanäle des Wärmebedarfs: Heizung, Brauchwasser, Prozess.</summary>
        public const int KANAL_HEIZUNG = 0, KANAL_BRAUCHWASSER = 1, KANAL_PROZESS = 2;

        /// <summary>
        /// Rechnet die Wärmeseite des Projekts in den 8760 Stunden des Jahres: der stündliche
        /// Wärmebedarf (Lastgänge, Gebäude, Brauchwasser, Prozesswärme) wird in der Folge von
        /// <see cref="Deckungsfolge.Waerme"/> von den Wärmeerzeugern gedeckt, deren Art einen Platz
        /// in der Kaskade hat (Wärmepumpe mit Heizstab, Heizkessel, BHKW); was bleibt, ist
        /// ungedeckt. Der Bedarf trägt die Netzverluste des Einstellungssatzes, über seiner Heizgrenze
        /// deckt der Kessel nur Brauchwasser und Prozesswärme, seine Bereitschaft kostet Brennstoff, das
        /// BHKW folgt seiner Betriebsart, und die Einspeisung hat ihre Grenze (<see cref="LaufparameterLesen"/>); die
        /// Desinfektion kommt zum Brauchwasser und wird zuerst nachgeheizt (<see cref="DesinfektionRechnen"/>).
        /// Seine Meldungen sammelt <see cref="MeldungenSammeln"/>, dazu die Hinweise der Antriebspuffer, die der Lauf nicht nutzen kann
        /// (<see cref="KaeltemaschineSorptionCtrl.AntriebspufferHinweise"/>). Danach die Stromseite: der Strom der Verbraucher und der Wärmeerzeuger wird
        /// je Stunde von BHKW, PV, Speicher und Netz gedeckt (<see cref="StromBilanzieren"/>; PV und Speicher nur,
        /// wenn ihr Platz der Stromfolge belegt ist, <see cref="SimulationFolgen.StromplatzBelegt"/>).
        /// Das Ergebnis steht danach in <c>Tab_Ergebnis</c> mit seinen Kindtabellen.
        /// Der Fortschritt kommt je Monat; ein Abbruch über <paramref name="abbruch"/> wirft
        /// <see cref="OperationCanceledException"/> und schreibt nichts.
        /// </summary>
        /// <returns>Die Id des neuen Ergebnisses; 0 ohne gültiges Projekt.</returns>
        public int Rechnen(int idProjekt, Action<double?, string> fortschritt, CancellationToken abbruch)
        {
            if (idProjekt <= 0) return 0;
            Laufergebnis e = Laufen(idProjekt, fortschritt, abbruch);
            ladestufe = e.Ladestufe;
            return ErgebnisSchreiben(idProjekt, e);
        }

        /// <summary>Rechnet das Jahr wie <see cref="Rechnen"/>, ohne etwas zu schreiben.</summary>
        internal static Laufergebnis Laufen(int idProjekt, Action<double?, string> fortschritt, CancellationToken abbruch)
        {
            abbruch.ThrowIfCancellationRequested();
            fortschritt?.Invoke(null, MyResource.Resource.SIMERG_LAUF_LAEUFT);

            var klima = GebaeudeBedarfCtrl.Klimastunden(KlimaregionLesen(idProjekt));
            var meldungen = new List<string>();
            List<GebaeudeBedarfErgebnis> gebaeude = Gebaeudelaeufe(idProjekt, klima, meldungen);
            double[][] bedarf = WaermebedarfLesen(idProjekt, klima, gebaeude, meldungen);
            Laufparameter parameter = LaufparameterLesen(idProjekt);
            if (parameter.BhkwBetriebsart != 0) parameter.Strombedarf = StrombedarfLesen(idProjekt);
            NetzverlusteZuschlagen(parameter, bedarf);
            Desinfektionsdeckung desinfektion = DesinfektionRechnen(idProjekt, parameter.Desinfektion, meldungen);
            for (int h = 0; h < STUNDEN_JAHR; h++) bedarf[KANAL_BRAUCHWASSER][h] += desinfektion.Bedarf[h];
            var kaskade = KonfigurationCtrl.KaskadeLesen(idProjekt);
            // Der Heizkreis des Projekts: Vor- und Rücklauf der Gebäude mit Heizkurve, nach ihrer Heizlast gewichtet.
            HeizkreisProjekt heizkreis = HeizkreisProjekt.Bilden(gebaeude.Select(g => g.Lauf).ToList());
            List<Laufanlage> folge = Deckungsreihe(AnlagenLesen(idProjekt, heizkreis), kaskade);

            var e = new Laufergebnis { Kaskade = kaskade, Anlagen = folge, Gebaeudelaeufe = gebaeude, Meldungen = meldungen };
            for (int k = 0; k < 3; k++) e.Bedarf[k] = bedarf[k];
            // Strombedarf der Verbraucher und PV-Ertrag vor der Kaskade: eine Stunde mit PV-Überschuss lädt die Puffer nach der PV-Priorität.
            e.Ladestufe = Ladestufe.Fuer(idProjekt);
            e.Stromverbraucher = StrombedarfLesen(idProjekt, e.Ladestufe?.Gruppen.Select(g => g.Gruppe.Id).ToHashSet());
            e.Pv = SimulationFolgen.StromplatzBelegt(idProjekt, "PV") ? PvAnlagenLesen(idProjekt, klima) : new List<PvAnlage>();
            // Die Kälte-Wärme-Kopplung vor der Kaskade: ihre Wärme geht vom Bedarf der Kanäle ab.
            KopplungRechnen(idProjekt, klima, e);
            VorrangLesen(idProjekt, klima, e);
            AntriebVorrangLesen(idProjekt, klima, e);

            double prozessC = ProzessvorlaufLesen(idProjekt);
            int[] anfang = new int[12], ende = new int[12];
            new Monatsgrenzen().Monatswerte_berechnen(anfang, ende);
            for (int m = 0; m < 12; m++)
            {
                abbruch.ThrowIfCancellationRequested();
                fortschritt?.Invoke(m / 12.0, string.Format(CultureInfo.CurrentCulture, "{0} {1}/12",
                    MyResource.Resource.SIMERG_LAUF_LAEUFT, m + 1));
                for (int h = anfang[m]; h <= ende[m]; h++)
                {
                    double rest = bedarf[0][h] + bedarf[1][h] + bedarf[2][h] - desinfektion.Bedarf[h];
                    double aussen = h < klima.Count ? klima[h].Außen_Temp : double.NaN;
                    KaeltequellenStunde(folge, h, false);
                    WaermequellenStunde(e, h, false);
                    VorrangDecken(e, h, aussen, ref rest);
                    // Die Prozesswärme bleibt den Erzeugern, die ihren Vorlauf erreichen; diese decken sie zuerst.
                    double prozessOffen = Math.Min(bedarf[KANAL_PROZESS][h], rest);
                    foreach (Laufanlage a in folge)
                    {
                        if (!(rest > 0) && !(desinfektion.Offen[h] > 0)) break;
                        double vor = rest;
                        rest -= DesinfektionDecken(desinfektion, a, h, rest, r => a.Decken(h, Deckbar(a, parameter, bedarf, h, Prozessfrei(a, prozessC, prozessOffen, r), aussen), aussen, a.Vorbehalt?[h] ?? 0));
                        if (Math.Abs(rest) <= Rechenrand.Zu(vor)) rest = 0;
                        if (!(a.VorlaufMaxC < prozessC)) prozessOffen = Math.Max(0, prozessOffen - (vor - rest));
                    }
                    KaskadeLaden(e, h, aussen, ref rest);
                    NachrangLaden(e, h, ref rest);
                    KaeltequellenStunde(folge, h, true);
                    WaermequellenStunde(e, h, true);
                    e.Ungedeckt[h] = (rest > 0 ? rest : 0) + desinfektion.Offen[h];
                }
            }
            abbruch.ThrowIfCancellationRequested();
            // Die Kälteseite vor Bereitschaft und Stromführung: der gekoppelte Sorptionsantrieb lässt seine Quellen laufen.
            KaelteRechnen(idProjekt, klima, e);
            KesselbetriebRechnen(folge);
            WaermepumpentaktRechnen(folge);
            BereitschaftZuschlagen(folge, parameter.Bereitschaft);
            if (parameter.BhkwBetriebsart == 1) Stromfuehren(folge, parameter.Strombedarf, klima);
            BhkwbetriebRechnen(folge);
            // Die Leistung jedes Erzeugers: die größte, die sein Arbeitspunkt in einer Stunde mit
            // Wärmebedarf hergibt, ob die Kaskade ihn erreichte oder nicht.
            foreach (Laufanlage a in folge)
                for (int h = 0; h < STUNDEN_JAHR; h++)
                {
                    if (!(bedarf[0][h] + bedarf[1][h] + bedarf[2][h] > 0)) continue;
                    double p = a.Arbeitspunkt(h, h < klima.Count ? klima[h].Außen_Temp : double.NaN).LeistungKw;
                    if (p > a.LeistungKw) a.LeistungKw = p;
                }
            DesinfektionMelden(desinfektion, meldungen);
            meldungen.AddRange(KaeltemaschineSorptionCtrl.AntriebspufferHinweise(idProjekt));
            MeldungenSammeln(e, klima.Count);
            // Die Stromseite: die Verbraucher und der Strom der Wärmeerzeuger, gedeckt von BHKW,
            // PV, Speicher und Netz.
            double[] strom = (double[])e.Stromverbraucher.Clone(), bhkwStrom = new double[STUNDEN_JAHR];
            foreach (Laufanlage a in folge)
                for (int h = 0; h < STUNDEN_JAHR; h++)
                    if (a.Schluessel == "BHKW_WAERME") bhkwStrom[h] += a.Strom[h];
                    else strom[h] += a.Strom[h];
            StrombedarfErgaenzen(e, strom);
            double[] pv = new double[STUNDEN_JAHR];
            foreach (PvAnlage a in e.Pv)
                for (int h = 0; h < STUNDEN_JAHR; h++) pv[h] += a.Ertrag[h];
            LadestufeRechnen(e, strom, pv, bhkwStrom);
            StromspeicherVarianteModel variante = ProjektDatenquelle.LaufVariante(idProjekt);
            e.Strom = StromBilanzieren(strom, pv, bhkwStrom, SimulationFolgen.StromplatzBelegt(idProjekt, "SPEICHER") ? SpeicherLesen(idProjekt) : new List<SpeicherEngine.FlottenEinheit>(), EinspeisegrenzeKw(parameter.Einspeisung, e.Pv),
                variante, variante == null ? null : ProjektDatenquelle.Bezugspreise(idProjekt, variante, STUNDEN_JAHR));
            abbruch.ThrowIfCancellationRequested();
            fortschritt?.Invoke(1.0, MyResource.Resource.SIMERG_LAUF_LAEUFT);
            return e;
        }

        /// <summary>
        /// Die Nahtstellen des Laufs, je Teil in seiner eigenen Datei: was vor der Kaskade deckt
        /// (Solarthermie, Pufferentladung), was nach ihr die Puffer lädt, die Kälteseite,
        /// der Strom weiterer Verbraucher und das Schreiben ihrer Ergebnisse und Stundenreihen.
        /// </summary>
        static partial void KopplungRechnen(int idProjekt, IReadOnlyList<SolardatenModel> klima, Laufergebnis e);
        static partial void VorrangLesen(int idProjekt, IReadOnlyList<SolardatenModel> klima, Laufergebnis e);
        static partial void AntriebVorrangLesen(int idProjekt, IReadOnlyList<SolardatenModel> klima, Laufergebnis e);
        static partial void VorrangDecken(Laufergebnis e, int h, double aussen, ref double rest);
        static partial void KaskadeLaden(Laufergebnis e, int h, double aussen, ref double rest);
        static partial void NachrangLaden(Laufergebnis e, int h, ref double rest);
        static partial void KaelteRechnen(int idProjekt, IReadOnlyList<SolardatenModel> klima, Laufergebnis e);
        static partial void StrombedarfErgaenzen(Laufergebnis e, double[] strom);
        static partial void VorrangErgebnisSchreiben(DbVorgang v, int id, Laufergebnis e);
        static partial void KaelteErgebnisSchreiben(DbVorgang v, int id, Laufergebnis e);
        static partial void ReihenSchreiben(DbVorgang v, int id, Laufergebnis e);

        /// <summary>Die Stundenreihen eines Laufs [kWh je Stunde].</summary>
        internal sealed partial class Laufergebnis
        {
            /// <summary>Der Bedarf je Kanal (<see cref="KANAL_HEIZUNG"/> …).</summary>
            public double[][] Bedarf = new double[3][];
            public double[] Ungedeckt = new double[STUNDEN_JAHR];
            public IReadOnlyList<string> Kaskade = Array.Empty<string>();
            /// <summary>Die Gebäudeläufe des Projekts; Wärme- und Kälteseite lesen ihre Reihen daraus.</summary>
            public List<GebaeudeBedarfErgebnis> Gebaeudelaeufe;
            /// <summary>Die Erzeuger in ihrer Deckungsfolge.</summary>
            public List<Laufanlage> Anlagen = new List<Laufanlage>();
            /// <summary>Der Strombedarf der Verbraucher ohne die Wärmeerzeuger.</summary>
            public double[] Stromverbraucher = new double[STUNDEN_JAHR];
            public List<PvAnlage> Pv = new List<PvAnlage>();
            public Strombilanz Strom;
        }

        /// <summary>
        /// Ein Erzeuger im Lauf: sein Schlüssel der Deckungsfolge, seine Grenzleistung und wie er
        /// eine Stunde deckt; dazu die Stundenreihen seiner Wärme, seines Stroms und Brennstoffs
        /// [kWh].
        /// </summary>
        internal sealed partial class Laufanlage
        {
            public int IdAnlage;
            public string Bezeichner = "";
            /// <summary>Der Schlüssel in <see cref="Deckungsfolge.Waerme"/> (etwa „WAERMEPUMPE“).</summary>
            public string Schluessel = "";
            /// <summary>Die Erzeugerart der Kaskade („Wärmepumpe“, „Heizkessel“, „BHKW“).</summary>
            public string Art = "";
            /// <summary>Die Heizleistung der Stunde [kW] bei der Außentemperatur; NaN ohne Angabe.</summary>
            public Func<int, double, (double LeistungKw, double Cop)> Arbeitspunkt;
            /// <summary>Der Nutzungsgrad als Faktor (Kessel, BHKW gesamt); 1 ohne Angabe.</summary>
            public double Nutzungsgrad = 1;
            /// <summary>Strom je Wärme des BHKW (Pel/Ptherm); 0 sonst.</summary>
            public double Stromkennzahl;
            /// <summary>Der Kessel heizt mit Strom (Elektrokessel).</summary>
            public bool Elektro;
            public string Brennstoff = "";
            public double[] Waerme = new double[STUNDEN_JAHR];
            public double[] Strom = new double[STUNDEN_JAHR];
            public double[] Brennstoffeinsatz = new double[STUNDEN_JAHR];
            /// <summary>Die größte Leistung, die der Erzeuger in einer Stunde mit Wärmebedarf anbot [kW].</summary>
            public double LeistungKw;

            /// <summary>
            /// Deckt in Stunde <paramref name="h"/> von <paramref name="rest"/> [kWh] so viel, wie
            /// die Leistung der Stunde (mal dem <see cref="Fahrfaktor"/> des Zeitprogramms) hergibt, und gibt die gedeckte Wärme zurück. Die Wärmepumpe
            /// braucht Wärme/COP Strom, der Heizstab und der Elektrokessel Wärme/Nutzungsgrad Strom,
            /// Kessel und BHKW Wärme/Nutzungsgrad Brennstoff (das BHKW für Wärme und Strom). Was der Erzeuger
            /// dem Antrieb vorbehält (<paramref name="vorbehalt"/>), gibt die Leistung nicht her.
            /// </summary>
            public double Decken(int h, double rest, double aussen, double vorbehalt = 0)
            {
                if (Gesperrt(h)) return 0;
                if (Vorwaermanteil != null) rest *= Vorwaermanteil(h);
                var (p, cop) = Arbeitspunkt(h, aussen);
                p *= Fahrfaktor(h);
                if (!(p > vorbehalt) || !(rest > 0)) return 0;
                double q = Math.Min(rest, p - vorbehalt);
                if (Waerme[h] + q < MindestlastKw && Bhkw is not { MitTakten: true }) return 0;
                Waerme[h] += q;
                switch (Schluessel)
                {
                    case "WAERMEPUMPE":
                        if (cop > 0) Strom[h] += q / cop;
                        R744Merken(h, aussen, q, cop > 0 ? q / cop : 0);
                        break;
                    case "BHKW_WAERME":
                        double el = q * Stromkennzahl;
                        Strom[h] += el;
                        Brennstoffeinsatz[h] += (q + el) / Nutzungsgrad;
                        break;
                    default:
                        if (Schluessel == "HEIZSTAB" || Elektro) Strom[h] += q / Nutzungsgrad;
                        else Brennstoffeinsatz[h] += q / Nutzungsgrad;
                        break;
                }
                return q;
            }
        }

        /// <summary>
        /// Die Erzeuger in der Folge von <see cref="Deckungsfolge.Waerme"/>; nur die, deren Art
        /// einen Platz in der Kaskade hat (ohne Platz deckt ein Erzeuger nichts), je Schlüssel nach
        /// Anlagen-Id.
        /// </summary>
        internal static List<Laufanlage> Deckungsreihe(IEnumerable<Laufanlage> anlagen, IReadOnlyList<string> kaskade)
        {
            var plaetze = new HashSet<string>((kaskade ?? Array.Empty<string>()).Take(4).Select(k => k?.Trim() ?? ""));
            var mitPlatz = anlagen.Where(a => plaetze.Contains(a.Art)).OrderBy(a => a.IdAnlage).ToList();
            return Deckungsfolge.Ordnen(mitPlatz, a => a.Schluessel, Deckungsfolge.Waerme(kaskade));
        }

        /// <summary>Die Klimaregion des Projekts (<c>Tab_Projekt.ID_Klimaregion</c>); 0 ohne.</summary>
        private static int KlimaregionLesen(int idProjekt)
            => StilleDb.Zahl(StilleDb.Scalar("SELECT \"ID_Klimaregion\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?",
                new DbParam("@p", idProjekt)));

        // ------------------------------------------------------------------ Bedarf

        /// <summary>
        /// Der stündliche Wärmebedarf des Projekts je Kanal [kWh]: Heizung aus den Wärmelastgängen
        /// (<c>Z_ProjektWaermebedarf</c> ohne Kälteart, Stundenwerte aus <c>Tab_WaermebedarfDaten</c>
        /// mal Faktor) und dem Gebäudelauf jedes Gebäudes; Brauchwasser und Prozesswärme aus ihren
        /// Jahressummen [MWh], nach Monats- und Wochenprofil verteilt, dazu die Trinkwarmwasser-Zonen
        /// des Zapfprofils (<see cref="TwwZonenbedarf"/>) und, außer auf dessen Weg (dort zählt seine Zirkulation, das
        /// Brauchwasserblatt nennt seine als nicht wirksam), die Zirkulation des Brauchwasserblatts. Ohne <paramref name="gebaeude"/>
        /// rechnet es die Gebäudeläufe selbst.
        /// </summary>
        internal static double[][] WaermebedarfLesen(int idProjekt, IReadOnlyList<SolardatenModel> klima, List<GebaeudeBedarfErgebnis> gebaeude = null, List<string> meldungen = null)
        {
            var bedarf = new[] { new double[STUNDEN_JAHR], new double[STUNDEN_JAHR], new double[STUNDEN_JAHR] };
            LastgaengeAddieren(idProjekt, bedarf[KANAL_HEIZUNG]);
            GebaeudeAddieren(gebaeude ?? Gebaeudelaeufe(idProjekt, klima), g => g.Stundenwerte, bedarf[KANAL_HEIZUNG]);
            ProfileAddieren(idProjekt, "Z_Projekt_Brauchwasser", "ID_Brauchwasser", Bedarfsprofilkopie.Brauchwasser, bedarf[KANAL_BRAUCHWASSER]);
            TwwZonenbedarf.Addieren(idProjekt, bedarf[KANAL_BRAUCHWASSER], meldungen);
            if (!TwwZonenbedarf.Zapfprofilweg(idProjekt)) ZirkulationAddieren(ProjektDatenquelle.BrauchwasserKonfig(idProjekt), bedarf[KANAL_BRAUCHWASSER]);
            ProfileAddieren(idProjekt, "Z_Projekt_Prozesswaerme", "ID_Prozesswaerme", Bedarfsprofilkopie.Prozesswaerme, bedarf[KANAL_PROZESS]);
            return bedarf;
        }

        /// <summary>
        /// Die Zirkulation des Brauchwasserblatts: ihre Leistung [kW] jeden Tag ab 6 Uhr für ihre Laufzeit [h/d]
        /// (die letzte angefangene Stunde anteilig), ohne Leistung oder Laufzeit nichts.
        /// </summary>
        internal static void ZirkulationAddieren(EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.BrauchwasserKonfigDaten k, double[] reihe)
        {
            if (!(k.ZirkulationLeistungKw > 0) || !(k.ZirkulationLaufzeitHd > 0)) return;
            double laufzeit = Math.Min(24, k.ZirkulationLaufzeitHd.Value);
            for (int h = 0; h < STUNDEN_JAHR; h++)
                reihe[h] += k.ZirkulationLeistungKw.Value * Math.Clamp(laufzeit - (h % 24 + 18) % 24, 0, 1);
        }

        private static void LastgaengeAddieren(int idProjekt, double[] reihe)
        {
            if (!DataRepository.TabelleVorhanden("Z_ProjektWaermebedarf") || !DataRepository.TabelleVorhanden("Tab_WaermebedarfDaten")) return;
            string ohneKaelte = DataRepository.SpalteVorhanden("Z_ProjektWaermebedarf", "Kaelte_Art")
                ? " AND IFNULL(\"Kaelte_Art\", '') = ''" : "";
            DataTable z = DataRepository.GetDataTable(
                "SELECT \"ID_Z\", \"Faktor\" FROM \"Z_ProjektWaermebedarf\" WHERE \"ID_Projekt\" = ?" + ohneKaelte + " ORDER BY \"ID\"",
                new DbParam("@p", idProjekt));
            foreach (DataRow r in z.Rows)
            {
                double faktor = StilleDb.Kommazahl(r["Faktor"], 1.0);
                DataTable d = DataRepository.GetDataTable(
                    "SELECT \"Stunde\", \"Wert\" FROM \"Tab_WaermebedarfDaten\" WHERE \"ID_Ganglinie\" = ? ORDER BY \"Stunde\", \"ID\"",
                    new DbParam("@g", StilleDb.Zahl(r["ID_Z"])));
                // Stunde zählt ab 1 (GanglinienStamm).
                foreach (DataRow w in d.Rows)
                {
                    int h = StilleDb.Zahl(w["Stunde"]) - 1;
                    double wert = StilleDb.Kommazahl(w["Wert"]);
                    if (h >= 0 && h < STUNDEN_JAHR && wert > 0) reihe[h] += wert * faktor;
                }
            }
        }

        /// <summary>
        /// Die gelungenen Gebäudeläufe (<see cref="GebaeudeBedarfCtrl.Rechnen"/>) jedes Gebäudes des
        /// Projekts, mit der Aufheizrampe der Aufheizoptimierung (<see cref="ProjektDatenquelle.Aufheizrampe(int, IReadOnlyList{SolardatenModel}, List{string})"/>);
        /// ohne Klima des ganzen Jahres keine.
        /// </summary>
        internal static List<GebaeudeBedarfErgebnis> Gebaeudelaeufe(int idProjekt, IReadOnlyList<SolardatenModel> klima, List<string> meldungen = null)
        {
            var laeufe = new List<GebaeudeBedarfErgebnis>();
            if (!DataRepository.TabelleVorhanden("Tab_Gebaeude") || klima == null || klima.Count < STUNDEN_JAHR) return laeufe;
            var pg = new ProjektGebaeudeCtrl();
            pg.ReadAll(idProjekt);
            var rampe = ProjektDatenquelle.Aufheizrampe(idProjekt, klima, meldungen);
            for (int i = 0; i < pg.rows; i++)
            {
                GebaeudeBedarfErgebnis g = GebaeudeBedarfCtrl.Rechnen(idProjekt, klima[0].ID_Klimaregion, pg.items[i], klima, rampe);
                if (g != null && g.Erfolgreich) laeufe.Add(g);
                else if (g != null) meldungen?.Add(g.Name + ": " + g.Grund);
            }
            return laeufe;
        }

        /// <summary>Addiert die positiven Stundenwerte der Reihe <paramref name="wert"/> jedes Gebäudelaufs.</summary>
        private static void GebaeudeAddieren(List<GebaeudeBedarfErgebnis> laeufe, Func<GebaeudeBedarfErgebnis, double[]> wert, double[] reihe)
        {
            foreach (GebaeudeBedarfErgebnis g in laeufe)
            {
                double[] werte = wert(g);
                if (werte == null) continue;
                for (int h = 0; h < STUNDEN_JAHR && h < werte.Length; h++)
                    if (werte[h] > 0) reihe[h] += werte[h];
            }
        }

        private static void ProfileAddieren(int idProjekt, string zuordnung, string bezug, Bedarfsprofilkopie.Tabellen t, double[] reihe, ISet<int> ohne = null)
        {
            if (!DataRepository.TabelleVorhanden(zuordnung)) return;
            DataTable z = DataRepository.GetDataTable(
                "SELECT * FROM \"" + zuordnung + "\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
                new DbParam("@p", idProjekt));
            foreach (DataRow r in z.Rows)
            {
                int idKopie = StilleDb.Zahl(r[bezug]);
                if (ohne != null && ohne.Contains(idKopie)) continue;
                double summeKwh = StilleDb.Kommazahl(r["Summe"]) * 1000.0;
                // Mit Betriebskalender verteilt die Zeile wie eine Kältezeile: Feiertage und Ferien nach dem Kalender (und den Gebäude-Ferien), die Wochentage im Raster des Projekts.
                int idKalender = z.Columns.Contains(BetriebskalenderCtrl.SPALTE_KALENDER) ? StilleDb.Zahl(r[BetriebskalenderCtrl.SPALTE_KALENDER]) : 0;
                Betriebskalender kal = idKalender > 0 ? BetriebskalenderCtrl.Lies(idKalender) : null;
                double[] jahr = kal == null || !(summeKwh > 0) ? null : BedarfsVorschauCtrl.Kalenderprofil(idProjekt, summeKwh / 1000.0, Bedarfsprofilkopie.Monate(t, idKopie),
                    Bedarfsprofilkopie.Woche(t, idKopie), BetriebskalenderCtrl.WirksamerKalender(kal, idProjekt,
                        z.Columns.Contains(BetriebskalenderGebaeudeferienSchema.SPALTE) ? StilleDb.Zahl(r[BetriebskalenderGebaeudeferienSchema.SPALTE]) : null, out _));
                if (jahr != null) for (int h = 0; h < STUNDEN_JAHR; h++) reihe[h] += jahr[h];
                else Profilverteilen(summeKwh, Bedarfsprofilkopie.Monate(t, idKopie), Bedarfsprofilkopie.Woche(t, idKopie), reihe, Konditionierungdatenweg.Raster(idProjekt).W0);
            }
        }

        /// <summary>
        /// Verteilt eine Jahressumme [kWh] auf die Stunden: je Monat nach seinem Anteil an der
        /// Summe der zwölf Monatswerte, im Monat nach dem Wochenprofil (168 Werte ab Montag, der 1. Januar
        /// ist der Wochentag <paramref name="wochentag0"/>, 0 = Montag, im Raster des Projekts
        /// <see cref="Konditionierungdatenweg.Raster"/>) im Verhältnis der Stundenwerte. Fehlen Monate oder
        /// Woche, gelten sie gleich verteilt.
        /// </summary>
        internal static void Profilverteilen(double summeKwh, double[] monate, double[] woche, double[] reihe, int wochentag0)
        {
            if (!(summeKwh > 0)) return;
            if (monate == null || monate.Length != 12 || !(monate.Sum() > 0)) monate = Enumerable.Repeat(1.0, 12).ToArray();
            if (woche == null || woche.Length != 168 || !(woche.Sum() > 0)) woche = Enumerable.Repeat(1.0, 168).ToArray();
            double monatssumme = monate.Sum();
            int[] anfang = new int[12], ende = new int[12];
            new Monatsgrenzen().Monatswerte_berechnen(anfang, ende);
            for (int m = 0; m < 12; m++)
            {
                double gewichte = 0;
                for (int h = anfang[m]; h <= ende[m]; h++) gewichte += Math.Max(0, woche[(h + 24 * wochentag0) % 168]);
                if (!(gewichte > 0)) continue;
                double monatKwh = summeKwh * Math.Max(0, monate[m]) / monatssumme;
                for (int h = anfang[m]; h <= ende[m]; h++) reihe[h] += monatKwh * Math.Max(0, woche[(h + 24 * wochentag0) % 168]) / gewichte;
            }
        }

        // ------------------------------------------------------------------ Erzeuger

        /// <summary>
        /// Die Wärmeerzeuger des Projekts aus <c>Tab_Energieanlagen</c> mit ihren Gerätetabellen:
        /// je Wärmepumpe ihr Kennlinienbetrieb und, mit Heizstableistung, ihr Heizstab; je
        /// Heizkessel und BHKW ihre Nennleistung mal Anzahl.
        /// </summary>
        private static List<Laufanlage> AnlagenLesen(int idProjekt, HeizkreisProjekt kreis = null)
        {
            var liste = new List<Laufanlage>();
            DataTable t = DataRepository.GetDataTable(
                "SELECT * FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"ID_Type\" IN (?, ?, ?) ORDER BY \"ID\"",
                new DbParam("@p", idProjekt), new DbParam("@wp", ANLAGENART_WP), new DbParam("@k", ANLAGENART_KESSEL),
                new DbParam("@b", ANLAGENART_BHKW));
            foreach (DataRow r in t.Rows)
            {
                int id = StilleDb.Zahl(r["ID"]);
                string name = StilleDb.Text(r["Bezeichner"]) ?? "";
                int anzahl = Math.Max(1, StilleDb.Zahl(r["Anzahl"], 1));
                switch (StilleDb.Zahl(r["ID_Type"]))
                {
                    case ANLAGENART_WP: WaermepumpeLesen(r, id, name, anzahl, liste, kreis); break;
                    case ANLAGENART_KESSEL: KesselLesen(r, id, name, anzahl, liste, kreis); break;
                    case ANLAGENART_BHKW: BhkwLesen(r, id, name, anzahl, liste); break;
                }
                SperreLesen(r, id, liste);
            }
            return liste;
        }

        private static DataRow Geraet(string tabelle, object id)
        {
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"" + tabelle + "\" WHERE \"ID\" = ?",
                new DbParam("@id", StilleDb.Zahl(id)));
            return t.Rows.Count > 0 ? t.Rows[0] : null;
        }

        /// <summary>
        /// Die Wärmepumpe deckt je Stunde höchstens die Heizleistung ihrer Kennlinie beim Vorlauf
        /// der Anlage und der Quellentemperatur (Luft: Außentemperatur der Stunde, Sole/Erdreich
        /// und Wasser: die gespeicherte Quelle nach <see cref="Quellreihe"/>, sonst der Normpunkt der Quelle), mal Anzahl, mit dem COP der Kennlinie. Ohne
        /// Vorlauf oder passende Kennlinie deckt sie nichts. Ihr Heizstab (Leistung in
        /// <c>Tab_WP.Heizstab</c>, abschaltbar über <c>Tab_Energieanlagen.Heizstab</c>, wo die
        /// Spalten geführt werden) deckt mit Nutzungsgrad 1. In Stunden, in denen der Heizkreis des
        /// Projekts einen Vorlauf hat (<paramref name="kreis"/>), arbeitet sie bei diesem Vorlauf, sonst beim Vorlauf der Anlage, über ihrem Höchstvorlauf (<c>Tab_WP.Vorlauf_Max</c>) nicht; eine
        /// R744-Wärmepumpe mit Kreisprozess rechnet auf ihm (<see cref="R744Einrichten"/>).
        /// </summary>
        private static void WaermepumpeLesen(DataRow r, int id, string name, int anzahl, List<Laufanlage> liste, HeizkreisProjekt kreis = null)
        {
            double[] kreisVorlauf = kreis?.VorlaufC;
            DataRow wp = Geraet("Tab_WP", r["ID_WP"]);
            if (wp == null) return;
            double vorlauf = StilleDb.Kommazahl(StilleDb.Feld(r, "Vorlauf"), double.NaN);
            string typ = StilleDb.Text(StilleDb.Feld(wp, "Typ"));
            var normpunkt = Kennlinienarbeitspunkt.Normpunkt(typ) ?? Kennlinienarbeitspunkt.Normpunkt(StilleDb.Text(StilleDb.Feld(wp, "Bauart")));
            double[]? quellreihe = normpunkt.HasValue ? Quellreihe(r, normpunkt.Value.Kennung) : null;
            var wahl = SimulationWaermepumpe.KennlinienwahlLaden(StilleDb.Zahl(r["ID_WP"]), null);
            var rechner = new SimulationWaermepumpe();
            int iA = -1, iB = -1;
            double q = 0;
            bool extrapolieren = KonfigurationCtrl.WpExtrapolationLesen(StilleDb.Zahl(r["ID_Projekt"]));
            bool geboten = vorlauf > 0 && normpunkt.HasValue
                && wahl.Abfragen(vorlauf, extrapolieren, out iA, out iB, out q) == SimulationWaermepumpe.WaehlAbruf.Geboten;
            double vorlaufMax = WaermepumpeVorlaufMaxWerte.AusZeile(wp) ?? double.MaxValue;
            var anlage = new Laufanlage
            {
                IdAnlage = id, Bezeichner = name, Schluessel = "WAERMEPUMPE", Art = "Wärmepumpe", Quelle = quellreihe,
                VorlaufMaxC = wahl.Kurven.Length > 0 ? wahl.Kurven[^1].Vorlauf : double.NaN,
                Arbeitspunkt = (h, aussen) =>
                {
                    int a = iA, b = iB;
                    double anteil = q;
                    bool imKreis = kreisVorlauf != null && h < kreisVorlauf.Length && !double.IsNaN(kreisVorlauf[h]);
                    if (imKreis ? !normpunkt.HasValue || kreisVorlauf[h] > vorlaufMax || wahl.Abfragen(kreisVorlauf[h], extrapolieren, out a, out b, out anteil) != SimulationWaermepumpe.WaehlAbruf.Geboten : !geboten || vorlauf > vorlaufMax)
                        return (double.NaN, double.NaN);
                    double quelle = quellreihe != null ? quellreihe[h] : normpunkt.Value.Kennung == 'A' ? aussen : normpunkt.Value.Quelle;
                    double[] dat = b >= 0
                        ? rechner.KennlinieInterpoliertAuswerten(quelle, null, wahl.Kurven[b], wahl.Kurven[b + 1], anteil, h)
                        : rechner.berechne_wptherm(quelle, null, wahl.Kurven[a], h);
                    return dat[0] == 0 ? (double.NaN, double.NaN) : (dat[2] * anzahl, dat[1]);
                },
            };
            R744Einrichten(anlage, StilleDb.Zahl(r["ID_WP"]), anzahl, vorlauf, kreis,
                (h, aussen) => quellreihe != null ? quellreihe[h] : normpunkt is { Kennung: not 'A' } n ? n.Quelle : aussen);
            KaeltequelleEinrichten(anlage, r, quellreihe);
            TaktEinrichten(anlage, wp);
            WaermequelleEinrichten(anlage, r);
            BivalenzEinrichten(anlage, r, wahl, kreis, (h, aussen) => quellreihe != null ? quellreihe[h] : normpunkt is { Kennung: not 'A' } n ? n.Quelle : aussen, anzahl);
            liste.Add(anlage);
            double stab = StilleDb.Kommazahl(StilleDb.Feld(wp, "Heizstab"));
            bool stabAn = !r.Table.Columns.Contains("Heizstab") || StilleDb.Zahl(r["Heizstab"], 1) != 0;
            if (stab > 0 && stabAn)
                liste.Add(new Laufanlage
                {
                    IdAnlage = id, Bezeichner = name, Schluessel = "HEIZSTAB", Art = "Wärmepumpe", VorlaufMaxC = anlage.VorlaufMaxC,
                    Arbeitspunkt = (h, aussen) => (stab * anzahl, double.NaN),
                });
        }

        /// <summary>
        /// Der Kessel deckt bis zu seiner Nennleistung mal Anzahl; sein Nutzungsgrad ist der
        /// Nennwirkungsgrad zu seinem Brennstoff (<see cref="Kesselkennlinie.Nennwirkungsgrad"/>),
        /// ohne Angabe 1. Ein Kessel mit dem Brennstoff Strom ist ein Elektrokessel; jeder andere
        /// führt seine Kennlinie (<see cref="Kessellauf"/>) mit dem Rücklauf des Heizkreises <paramref name="kreis"/>.
        /// </summary>
        private static void KesselLesen(DataRow r, int id, string name, int anzahl, List<Laufanlage> liste, HeizkreisProjekt kreis = null)
        {
            DataRow k = Geraet("Tab_Heizkessel", r["ID_Kessel"]);
            if (k == null) return;
            double p = StilleDb.Kommazahl(StilleDb.Feld(k, "Ptherm")) * anzahl;
            int brennstoff = StilleDb.Zahl(StilleDb.Feld(k, "Brennstoff"));
            double eta = Kesselkennlinie.Nennwirkungsgrad(
                Kesselkennlinie.WirkungsgradAlsFaktor(StilleDb.Kommazahl(StilleDb.Feld(k, "Wirkungsgrad_Gas"))),
                Kesselkennlinie.WirkungsgradAlsFaktor(StilleDb.Kommazahl(StilleDb.Feld(k, "Wirkungsgrad_Öl"))), brennstoff);
            liste.Add(new Laufanlage
            {
                IdAnlage = id, Bezeichner = name, Schluessel = "HEIZKESSEL", Art = "Heizkessel",
                Nutzungsgrad = eta > 0 ? eta : 1,
                Elektro = SimulationSPK.IstStromkesselBrennstoff(brennstoff),
                Brennstoff = StilleDb.Text(StilleDb.Feld(k, "Brennstoff")) ?? "",
                BereitschaftKw = KesselBereitschaftKw(k, p, anzahl),
                Arbeitspunkt = (h, aussen) => (p, double.NaN),
                Kessel = SimulationSPK.IstStromkesselBrennstoff(brennstoff) ? null : Kessellauf.Lesen(k, p, kreis?.RuecklaufC, r),
            });
            // Ein Wärmespeicher als Quelle (Kaskade) gibt ihm Wärme, soweit er sie hat.
            WaermequelleEinrichten(liste[^1], r);
        }

        /// <summary>
        /// Das BHKW läuft (wärmegeführt, sonst nach <see cref="Deckbar"/> und <see cref="Stromfuehren"/>) bis zu seiner thermischen Leistung mal Anzahl,
        /// in einer Stunde nur ab seiner unteren Leistungsgrenze (<see cref="Laufanlage.MindestlastKw"/>, mit Anfahrverlust oder
        /// Mindestlaufzeit taktet es darunter); sein Strom
        /// folgt der Wärme im Verhältnis Pel/Ptherm, sein Brennstoff ist Wärme plus Strom durch
        /// den Wirkungsgrad, mit elektrischer Leistung nach seiner Kennlinie (<see cref="Bhkwlauf"/>). Ohne thermische Leistung deckt es nichts.
        /// </summary>
        private static void BhkwLesen(DataRow r, int id, string name, int anzahl, List<Laufanlage> liste)
        {
            DataRow b = Geraet("Tab_BHKW", r["ID_BHKW"]);
            if (b == null) return;
            double pth = StilleDb.Kommazahl(StilleDb.Feld(b, "Ptherm"));
            double pel = StilleDb.Kommazahl(StilleDb.Feld(b, "Pel"));
            double eta = Kesselkennlinie.WirkungsgradAlsFaktor(StilleDb.Kommazahl(StilleDb.Feld(b, "Wirkungsgrad")));
            liste.Add(new Laufanlage
            {
                IdAnlage = id, Bezeichner = name, Schluessel = "BHKW_WAERME", Art = "BHKW",
                Nutzungsgrad = eta > 0 ? eta : 1,
                Stromkennzahl = pth > 0 && pel > 0 ? pel / pth : 0,
                Brennstoff = StilleDb.Text(StilleDb.Feld(b, "Brennstoff")) ?? "",
                Arbeitspunkt = (h, aussen) => (pth * anzahl, double.NaN),
                Bhkw = pth > 0 && pel > 0 ? Bhkwlauf.Lesen(b, pel * anzahl) : null,
                MindestlastKw = pth * anzahl * BhkwGrenzeProzent(b, r["ID_Projekt"]) / 100,
            });
        }

        // ------------------------------------------------------------------ Schreiben

        private static double Mwh(double[] kwh) => kwh.Sum() / 1000.0;

        /// <summary>
        /// Die Betriebsstunden einer Stundenreihe (Stunden mit Wärme) und ihre Starts (Stunden mit
        /// Wärme nach einer ohne, die erste Stunde des Jahres mit Wärme zählt als Start).
        /// </summary>
        internal static (int Stunden, int Starts) Betrieb(double[] waerme)
        {
            int stunden = 0, starts = 0;
            for (int h = 0; h < waerme.Length; h++)
            {
                if (!(waerme[h] > 0)) continue;
                stunden++;
                if (h == 0 || !(waerme[h - 1] > 0)) starts++;
            }
            return (stunden, starts);
        }

        /// <summary>
        /// Schreibt den Lauf in einem Vorgang: den Kopf in <c>Tab_Ergebnis</c>, den Bedarf je Kanal
        /// mit Spitzenlast und Rest in <c>Tab_ErgebnisEnergiebedarf</c>, je Wärmepumpe ihre Wärme,
        /// ihren Strom und ihren Heizstab, je Kessel Wärme (als Wärme aus Gas bzw. Öl nach seinem
        /// Brennstoff) und Brennstoff, dazu je Wärmepumpe und Kessel Leistung, Betriebsstunden und
        /// beim Kessel die Starts (mit Kennlinie die samt Takten, <see cref="Kessellauf.Starts"/>, sonst <see cref="Betrieb"/>), je BHKW Wärme und Strom; je Wärmepumpe, Heizstab
        /// und Elektrokessel der Teil seines Stroms, den die PV direkt deckt (<see cref="PvAnteilMwh"/>, Schritt 490),
        /// bei der Wärmepumpe auch von ihrem Kältestrom.
        /// </summary>
        private static int ErgebnisSchreiben(int idProjekt, Laufergebnis e)
        {
            using DbVorgang v = DataRepository.Vorgang();
            int id = v.EinfuegenUndId(
                "INSERT INTO \"Tab_Ergebnis\" (\"ID_Projekt\", \"Zeitstempel\", \"Bezeichner\") VALUES (?, ?, ?)",
                new DbParam("@p", idProjekt), new DbParam("@z", DateTime.Now.ToString("s", CultureInfo.InvariantCulture)),
                new DbParam("@b", MyResource.Resource.SIM_ERGEBNIS));
            double[] gesamt = new double[STUNDEN_JAHR];
            // Der Bedarf vor der Kälte-Wärme-Kopplung; ohne Kopplung ist es der der Kaskade.
            double[][] bedarf = { e.BedarfVorKopplung(0), e.BedarfVorKopplung(1), e.BedarfVorKopplung(2) };
            for (int h = 0; h < STUNDEN_JAHR; h++) gesamt[h] = bedarf[0][h] + bedarf[1][h] + bedarf[2][h];
            v.Ausfuehren(
                "INSERT INTO \"Tab_ErgebnisEnergiebedarf\" (\"ID_Ergebnis\", \"Waermebedarf_Heizung\", \"Waermebedarf_Brauchwasser\", "
                + "\"Waermebedarf_Prozess\", \"Waermebedarf_Gesamt\", \"Waermelast_Max\", \"Waermerestbedarf\") VALUES (?, ?, ?, ?, ?, ?, ?)",
                new DbParam("@e", id), new DbParam("@h", Mwh(bedarf[0])), new DbParam("@b", Mwh(bedarf[1])),
                new DbParam("@pr", Mwh(bedarf[2])), new DbParam("@g", Mwh(gesamt)), new DbParam("@max", gesamt.Max()),
                new DbParam("@r", Mwh(e.Ungedeckt)));

            foreach (var wp in e.Anlagen.Where(a => a.Schluessel == "WAERMEPUMPE"))
            {
                Laufanlage stab = e.Anlagen.FirstOrDefault(a => a.Schluessel == "HEIZSTAB" && a.IdAnlage == wp.IdAnlage);
                int idModul = v.EinfuegenUndId(
                    "INSERT INTO \"Tab_ErgebnisWaermepumpeModul\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Modul\", \"Waermeproduktion\", "
                    + "\"Strom\", \"Stromverbrauch\", \"Heizstab\", \"Leistung\", \"Laufstunden\") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    new DbParam("@e", id), new DbParam("@a", wp.IdAnlage), new DbParam("@m", wp.Bezeichner),
                    new DbParam("@w", Mwh(wp.Waerme)), new DbParam("@s", Mwh(wp.Strom)), new DbParam("@sv", Mwh(wp.Strom)),
                    new DbParam("@hs", stab == null ? 0.0 : Mwh(stab.Strom)), new DbParam("@l", wp.LeistungKw),
                    new DbParam("@lh", Betrieb(wp.Waerme).Stunden));
                // Kühlt sie auch (Kältefolge), ihr Kältestrom mit Hilfsstrom und dessen PV-Anteil; sonst NULL.
                Kaeltelauf kuehl = e.Kaeltemaschinen.FirstOrDefault(k => k.Waermepumpe && k.IdAnlage == wp.IdAnlage);
                double[] kuehlstrom = kuehl?.Strom.Zip(kuehl.Hilfsstrom, (s, h) => s + h).ToArray();
                if (ErgebnisPvAnteilSchema.Vollstaendig())
                    v.Ausfuehren("UPDATE \"Tab_ErgebnisWaermepumpeModul\" SET \"Heizstrom_PV_MWh\" = ?, \"Heizstab_PV_MWh\" = ?, "
                        + "\"Stromverbrauch_Kuehlung\" = ?, \"Kaeltestrom_PV_MWh\" = ? WHERE \"ID\" = ?",
                        new DbParam("@p", PvAnteilMwh(e.Strom, wp.Strom)), new DbParam("@ps", stab == null ? 0.0 : PvAnteilMwh(e.Strom, stab.Strom)),
                        new DbParam("@k", kuehl == null ? DBNull.Value : Mwh(kuehlstrom)), new DbParam("@kp", kuehl == null ? DBNull.Value : PvAnteilMwh(e.Strom, kuehlstrom)),
                        new DbParam("@id", idModul));
                R744Schreiben(v, idModul, wp);
                KaeltequelleSchreiben(v, id, idModul, wp);
                WaermepumpentaktSchreiben(v, idModul, wp);
                WaermequelleSchreiben(v, idModul, wp);
            }
            foreach (var k in e.Anlagen.Where(a => a.Schluessel == "HEIZKESSEL"))
            {
                // Die Wärme, die er selbst feuert: ohne die aus einem Wärmespeicher als Quelle (sie zählt in seiner Reihe REIHE_QUELLWAERME).
                double[] eigen = k.Waerme.Zip(k.Quellwaerme, (w, q) => w - q).ToArray();
                double einsatz = Mwh(k.Elektro ? k.Strom : k.Brennstoffeinsatz);
                double waerme = Mwh(eigen);
                bool oel = Kesselkennlinie.IstOel(StilleDb.Zahl(k.Brennstoff));
                var (stunden, starts) = Betrieb(eigen);
                v.Ausfuehren(
                    "INSERT INTO \"Tab_ErgebnisHeizkesselModul\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Modul\", \"Brennstoff\", "
                    + "\"Brennstoffverbrauch\", \"Verbrauch\", \"Waermeproduktion\", \"Jahresnutzungsgrad\", \"Waerme_Gas\", \"Waerme_Oel\", "
                    + "\"Leistung\", \"Laufstunden\", \"Starts\") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    new DbParam("@e", id), new DbParam("@a", k.IdAnlage), new DbParam("@m", k.Bezeichner),
                    new DbParam("@b", k.Brennstoff), new DbParam("@bv", einsatz), new DbParam("@v", einsatz),
                    new DbParam("@w", waerme), new DbParam("@n", einsatz > 0 ? waerme / einsatz : k.Nutzungsgrad),
                    new DbParam("@g", oel ? 0.0 : waerme), new DbParam("@o", oel ? waerme : 0.0), new DbParam("@l", k.LeistungKw),
                    new DbParam("@lh", stunden), new DbParam("@st", k.Kessel?.Starts ?? starts));
                if (k.Elektro && ErgebnisPvAnteilSchema.Vollstaendig())
                    v.Ausfuehren("UPDATE \"Tab_ErgebnisHeizkesselModul\" SET \"Strom_PV_MWh\" = ? WHERE \"ID_Ergebnis\" = ? AND \"ID_Anlage\" = ?",
                        new DbParam("@p", PvAnteilMwh(e.Strom, k.Strom)), new DbParam("@e", id), new DbParam("@a", k.IdAnlage));
            }
            var bhkw = e.Anlagen.Where(a => a.Schluessel == "BHKW_WAERME").ToList();
            if (bhkw.Count > 0)
            {
                v.Ausfuehren(
                    "INSERT INTO \"Tab_ErgebnisBHKW\" (\"ID_Ergebnis\", \"Waermeproduktion\", \"Stromproduktion\", \"Gasverbrauch\") VALUES (?, ?, ?, ?)",
                    new DbParam("@e", id), new DbParam("@w", bhkw.Sum(b => Mwh(b.Waerme))),
                    new DbParam("@s", bhkw.Sum(b => Mwh(b.Strom))), new DbParam("@g", bhkw.Sum(b => Mwh(b.Brennstoffeinsatz))));
                foreach (var b in bhkw)
                    v.Ausfuehren(
                        "INSERT INTO \"Tab_ErgebnisBHKWModul\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Waermeproduktion\", \"Stromproduktion\") VALUES (?, ?, ?, ?)",
                        new DbParam("@e", id), new DbParam("@a", b.IdAnlage), new DbParam("@w", Mwh(b.Waerme)), new DbParam("@s", Mwh(b.Strom)));
            }
            if (e.Strom != null) StromErgebnisSchreiben(v, id, e.Strom, e.Stromverbraucher, e.Pv);
            LadegruppenSchreiben(v, id, idProjekt, e);
            VorrangErgebnisSchreiben(v, id, e);
            KaelteErgebnisSchreiben(v, id, e);
            ReihenSchreiben(v, id, e);
            MeldungenSchreiben(v, id, e);
            KesselbetriebSchreiben(v, id, e);
            BhkwbetriebSchreiben(v, id, e);
            v.Commit();
            return id;
        }
    }
}
