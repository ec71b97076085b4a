using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>Die Kälteseite eines Laufs [kWh je Stunde].</summary>
        internal sealed partial class Laufergebnis
        {
            /// <summary>Der Kältebedarf des Projekts (<see cref="KaeltebedarfLesen"/>), mit der Kälte der Split-Zeilen.</summary>
            public double[] Kaeltebedarf = new double[STUNDEN_JAHR];
            /// <summary>Der Kältebedarf, den keine Kältemaschine gedeckt hat.</summary>
            public double[] KaelteUngedeckt = new double[STUNDEN_JAHR];
            /// <summary>Die Kältemaschinen in der Kältefolge mit ihrem Lauf.</summary>
            public List<Kaeltelauf> Kaeltemaschinen = new List<Kaeltelauf>();
            /// <summary>Der Teil des Kältebedarfs aus dem Kühlbedarf der Gebäudeläufe.</summary>
            public double[] KaelteGebaeude = new double[STUNDEN_JAHR];
            /// <summary>Der Teil des Kältebedarfs aus den Kühllastgängen.</summary>
            public double[] KaelteLastgang = new double[STUNDEN_JAHR];
            /// <summary>Der Teil des Kältebedarfs der Prozesszeilen (Kälteart PROZESS); der Rest ist Raumkühlung.</summary>
            public double[] KaelteProzess = new double[STUNDEN_JAHR];
            /// <summary>Die Kältelieferungen der Erzeuger an Raum- und Prozesskälte; leer ohne Kälte-Lieferzeilen.</summary>
            public Kaeltelieferung Kaeltelieferung = new Kaeltelieferung();
            /// <summary>Die gekoppelt angetriebenen Sorptionsmaschinen als Vorstufen an ihren Quellen.</summary>
            public Antriebssenken Antrieb = new Antriebssenken();
        }

        /// <summary>
        /// Ein Kälteerzeuger im Lauf: eine Kältemaschinenanlage mit ihrer Maschine
        /// (<see cref="Kaeltemaschine"/>) oder eine Wärmepumpe im Kühlbetrieb mit ihrer
        /// Kühlkennlinienschar; ihr Kaltwasservorlauf und je Stunde die angebotene und die gedeckte
        /// Kälte, Verdichter-, Takt- und Hilfsstrom [kWh]; dazu die Zähler der Stunden.
        /// </summary>
        internal sealed class Kaeltelauf
        {
            public int IdAnlage;
            public string Bezeichner = "";
            public int Anzahl = 1;
            /// <summary>Die Kältemaschine; <c>null</c> bei einer Wärmepumpe im Kühlbetrieb.</summary>
            public Kaeltemaschine Maschine;
            /// <summary>
            /// Die Vorstufe einer gekoppelt angetriebenen Sorptionsmaschine; sie deckt vor der Folge
            /// (<see cref="AntriebDecken"/>), ihre Reihen sind Bedarf, Kälte und Hilfsstrom der Vorstufe.
            /// </summary>
            public Sorptionsvorstufe Vorstufe;
            /// <summary>Die Kühlkennlinien der Wärmepumpe (<c>Tab_Kenndaten_Kuehlung</c>).</summary>
            public KuehlkennlinienSchar Schar;
            /// <summary>Die Temperatur der Kennlinie je Stunde (Außenluft oder der Bezugspunkt der Quelle).</summary>
            public double[] QuelleC;
            /// <summary>Der Teil der Stunde, den das Heizen der Wärmepumpe und die Kopplung frei lassen; <c>null</c>: die ganze Stunde.</summary>
            public double[] Restzeit;
            /// <summary>Der Hilfsstrom als Anteil am Verdichterstrom (Wärmepumpe).</summary>
            public double Hilfsanteil;
            public bool Waermepumpe => Maschine == null;
            public double KaltwasserC;
            public double[] Angebot = new double[STUNDEN_JAHR];
            public double[] Kaelte = new double[STUNDEN_JAHR];
            /// <summary>Verdichterstrom mit dem Taktverlust.</summary>
            public double[] Strom = new double[STUNDEN_JAHR];
            public double[] Hilfsstrom = new double[STUNDEN_JAHR];
            public double Taktstrom;
            public int Starts, Taktstunden, Teillaststunden, Laufstunden, StundenGrenze, StundenExtrapoliert;
            public double Lastgradsumme;
            /// <summary>Die Kälte der integrierten Freikühlung [kWh] und ihre Stunden.</summary>
            public double FreiKwh;
            public int FreiStunden;
            /// <summary>Davon die Kälte und Stunden, in denen neben der Freikühlung der Verdichter lief (teilweise Freikühlung).</summary>
            public double TeilFreiKwh;
            public int TeilFreiStunden;
            /// <summary>Die Stunden des eigenen Rückkühlwerks, in denen die Maschine lief.</summary>
            public List<RueckkuehlwerkStunde> Rueckkuehlung = new List<RueckkuehlwerkStunde>();
            /// <summary>
            /// Der Kältespeicher, den die Anlage als Senke „PufferKaelte“ lädt (<see cref="KaelteversorgungCtrl.ZielspeicherSetzen"/>),
            /// und die Ladegrenze seiner Zeile [%, 0: bis voll]; ohne diese Senke <c>null</c>.
            /// </summary>
            public SimulationPufferspeicher Zielspeicher;
            public double Ladegrenze;
            /// <summary>Sperre und Wochenzeitprogramm der Anlage (<see cref="SperreLesen(Kaeltelauf)"/>); <c>null</c> ohne sie.</summary>
            public Sperrprofil Sperre;
            public Anlagenzeitprogramm Zeitprogramm;
            /// <summary>
            /// Die Quelltemperatur der freien Kühlung einer Wärmepumpe je Stunde, ihre Grädigkeit [K] und Leistung [kW, NaN: die
            /// der Kennlinie]; <c>null</c> ohne freie Kühlung.
            /// </summary>
            public double[] FreiQuelleC;
            public double FreiGraedigkeitK, FreiLeistungKw = double.NaN;

            /// <summary>
            /// Deckt in Stunde <paramref name="h"/> von <paramref name="rest"/> [kWh], was die
            /// Maschine im Kennfeldpunkt der Stunde hergibt (<see cref="Kaeltemaschine.Stunde"/>; mit
            /// <see cref="Restzeit"/> und Wochenzeitprogramm nur deren Teil ihrer Leistung, gesperrt nichts), und gibt die gedeckte Kälte zurück. Reicht ihre Leistung nicht, zählt die Stunde an
            /// der Leistungsgrenze.
            /// </summary>
            public double Decken(int h, double rest)
            {
                if (!(rest > 0) || Vorstufe != null || Sperre?.Gesperrt(h) == true) return 0;
                Angebot[h] = rest;
                double anteil = (Restzeit == null ? 1 : Restzeit[h]) * (Zeitprogramm?.Faktor(h) ?? 1);
                KaeltemaschinenStunde s = Waermepumpe ? KuehlStunde(h, rest, anteil) : Maschine.Stunde(h, Restzeit == null && Zeitprogramm == null ? rest
                    : Math.Min(rest, anteil * Maschine.Stunde(h, rest, KaltwasserC).KapazitaetKw), KaltwasserC);
                if (s.Sorption != null) Maschine.Sorption.Buchen(h, s.Sorption);
                double q = Math.Max(0, Math.Min(rest, s.KaelteKwh));
                Kaelte[h] = q;
                Strom[h] = s.VerdichterKwh + s.MehrstromKwh;
                Hilfsstrom[h] = s.HilfsstromKwh;
                Taktstrom += s.MehrstromKwh;
                Starts += s.Starts;
                if (s.Takt) Taktstunden++;
                if (s.Extrapoliert) StundenExtrapoliert++;
                if (rest - q > 1e-9) StundenGrenze++;
                if (s.TeilFreiKwh > 0)
                {
                    FreiKwh += s.TeilFreiKwh;
                    FreiStunden++;
                    if (s.VerdichterKaelteKwh > 1e-9)
                    {
                        TeilFreiKwh += s.TeilFreiKwh;
                        TeilFreiStunden++;
                    }
                }
                if (s.MitRueckkuehlwerk && q > 0) Rueckkuehlung.Add(s.Rueckkuehlung);
                // Eine Stunde ganz aus der Freikühlung läuft ohne Verdichter und zählt nicht als Lauf- oder Teillaststunde.
                if (q > 0 && s.VerdichterKaelteKwh > 0)
                {
                    Laufstunden++;
                    Lastgradsumme += s.Lastgrad;
                    if (s.Lastgrad < 1 - 1e-9) Teillaststunden++;
                }
                return q;
            }

            /// <summary>
            /// Die Stunde der Wärmepumpe im Kühlbetrieb: ihre Kälteleistung und ihr EER aus der
            /// Kennlinie beim Kaltwasservorlauf und der Temperatur der Stunde (außerhalb der
            /// Stützstellen der Randwert), mal Anzahl und mal dem <paramref name="anteil"/> der Stunde, den das Heizen
            /// und das Zeitprogramm frei lassen; Strom = Kälte/EER, der Hilfsstrom sein Anteil daran. Die freie Kühlung deckt
            /// vorab ohne Strom, solange die Quelle plus Grädigkeit den Kaltwasservorlauf erreicht, bis zu ihrer Leistung
            /// (ohne sie der der Kennlinie), der Verdichter den Rest.
            /// </summary>
            private KaeltemaschinenStunde KuehlStunde(int h, double rest, double anteil)
            {
                double t = QuelleC != null && h < QuelleC.Length ? QuelleC[h] : double.NaN;
                if (double.IsNaN(t) || Schar == null) return default;
                KennlinienPunkt p = Schar.Auswerten(KaltwasserC, t, false);
                double kapazitaet = p.Pkuehl * Anzahl * anteil;
                double frei = FreiQuelleC != null && h < FreiQuelleC.Length && FreiQuelleC[h] + FreiGraedigkeitK <= KaltwasserC
                    ? Math.Min(rest, FreiLeistungKw > 0 ? FreiLeistungKw * anteil : Math.Max(0, kapazitaet)) : 0;
                if (!(kapazitaet > 0) || !(p.Eer > 0)) kapazitaet = 0;
                double q = kapazitaet > 0 ? Math.Min(rest - frei, kapazitaet) : 0, strom = q > 0 ? q / p.Eer : 0;
                if (!(q + frei > 0)) return default;
                return KaeltemaschinenStunde.Integriertstunde(new KaeltemaschinenStunde(q, strom, strom * Hilfsanteil, kapazitaet, false, false, false,
                    0, 0, kapazitaet > 0 ? q / kapazitaet : 0, false, 1), q + frei, strom, strom * Hilfsanteil, kapazitaet, frei > 0, frei, 0, 0);
            }
        }

        /// <summary>
        /// Die Kälteseite: der Kältebedarf des Projekts wird je Stunde zuerst von den Kälte-Wärme-Kopplungen
        /// (<see cref="KopplungRechnen"/>, vor der Kaskade gerechnet), dann von den gekoppelt
        /// angetriebenen Sorptionsmaschinen gedeckt (<see cref="AntriebDecken"/>), was ihnen bleibt
        /// (<see cref="SimulationKaeltebedarf.BedarfDerKaskade"/>) von den Kältemaschinen in
        /// der Kältefolge, jede bis zu ihrer Leistung in der Stunde und nur die Senken, die ihr die
        /// Kälte-Lieferzeilen zuordnen (<see cref="KaelteversorgungCtrl.Zuordnung"/>); einen Kältespeicher (<see cref="KaeltespeicherLesen"/>)
        /// lädt nur die Anlage, die ihn als Senke führt (<see cref="Kaeltelauf.Zielspeicher"/>), und er gibt, was die Folge nicht deckt. Der Rest bleibt
        /// ungedeckt. Die Kälte der Split-Zeilen (<see cref="Kaeltesplit"/>) deckt ihr Gerät; sie
        /// zählt danach zum Kältebedarf.
        /// </summary>
        static partial void KaelteRechnen(int idProjekt, IReadOnlyList<SolardatenModel> klima, Laufergebnis e)
        {
            e.Kaeltebedarf = KaeltebedarfLesen(idProjekt, klima, e);
            KaeltequellenUeberlauf(e);
            e.Kaeltemaschinen = KaeltemaschinenLesen(idProjekt, klima, e.Anlagen, e.Antrieb);
            var kaelte = new SimulationKaeltebedarf
            {
                Kaeltebedarf = e.Kaeltebedarf, Kaeltebedarf_Sorption = new double[STUNDEN_JAHR], Sorptionsvorstufen = e.Antrieb.Vorstufen,
                Kaeltebedarf_Kopplung = e.KaelteKopplung,
            };
            KopplungAbziehen(e);
            List<Z_AnlageSenkeModel> zeilen = KaelteversorgungCtrl.Lieferzeilen(idProjekt);
            Kaeltezuordnung zuordnung = KaelteversorgungCtrl.Zuordnung(zeilen, e.Kaeltemaschinen.Select(k => k.IdAnlage).ToList());
            e.Kaeltespeicher = KaeltespeicherLesen(idProjekt);
            KaeltefolgeStand stand = Kaeltefolge.Lesen(idProjekt);
            foreach (Kaeltelauf k in e.Kaeltemaschinen)
            {
                // Der Zielspeicher der Anlage aus ihrer Zeile „PufferKaelte“, wie ihn die Sorptionsseite liest.
                var ziel = new KaelteversorgungCtrl.Sorptionsanlage { AnlagenId = k.IdAnlage };
                KaelteversorgungCtrl.ZielspeicherSetzen(idProjekt, ziel, zeilen, stand);
                k.Zielspeicher = e.Kaeltespeicher.FirstOrDefault(p => ziel.Zielspeicher > 0 && p.ID_Pufferspeicher == ziel.Zielspeicher);
                k.Ladegrenze = ziel.Ladegrenze;
                // Eine gekoppelte Sorptionsmaschine plant Antrieb für die Ladung, soweit ihr Speicher zu Beginn der Stunde
                // bis zur Ladegrenze Platz hat (LadeFrei); ihr Überschuss geht in KaelteDecken in den Speicher.
                if (k.Vorstufe != null && k.Zielspeicher != null)
                {
                    double grenze = BisLadegrenzeKwh(k.Zielspeicher, k.Ladegrenze);
                    SimulationPufferspeicher s = k.Zielspeicher;
                    (k.Vorstufe.Laedt, k.Vorstufe.LadeKapazitaetKwh, k.Vorstufe.LadeFrei, k.Vorstufe.ZielkaeltespeicherId, k.Vorstufe.Zielkaeltespeicher)
                        = (true, grenze, () => Math.Max(0, grenze - s.SOC), s.ID_Pufferspeicher, s.Bezeichner);
                }
            }
            // Ebenso der Kältespeicher einer Kopplung: ihre überschüssige Kälte geht in ihn (Kopplungsvorstufe.Zielkaeltespeicher).
            foreach (Kopplungsvorstufe v in e.Kopplungen)
            {
                var ziel = new KaelteversorgungCtrl.Sorptionsanlage { AnlagenId = v.AnlagenID };
                KaelteversorgungCtrl.ZielspeicherSetzen(idProjekt, ziel, zeilen, stand);
                v.Zielkaeltespeicher = e.Kaeltespeicher.FirstOrDefault(p => ziel.Zielspeicher > 0 && p.ID_Pufferspeicher == ziel.Zielspeicher);
                v.Zielladegrenze = ziel.Ladegrenze;
            }
            // Die Kältefolge rechnet jede Stunde gleich nach dem Antrieb, so steht der Füllstand der Speicher beim Plan der nächsten.
            double[] kaskade = kaelte.BedarfDerKaskade();
            e.KaelteUngedeckt = new double[STUNDEN_JAHR];
            for (int h = 0; h < STUNDEN_JAHR; h++)
            {
                double aussen = h < klima.Count ? klima[h].Außen_Temp : double.NaN;
                kaelte.Kaeltebedarf_Sorption[h] = AntriebDecken(e.Antrieb, e.Anlagen, h, Math.Max(0, e.Kaeltebedarf[h] - e.KaelteKopplung[h]), aussen, e.Solar);
                // Was eine Quelle ihrem Antrieb vorbehielt und er nicht nahm (etwa weil der Antriebspuffer deckte), heizt sie nach.
                foreach (Laufanlage a in e.Anlagen.Where(a => a.Vorbehalt != null && e.Ungedeckt[h] > 0 && !a.Gesperrt(h)))
                    e.Ungedeckt[h] -= a.Decken(h, Math.Min(e.Ungedeckt[h], a.Arbeitspunkt(h, aussen).LeistungKw - a.Waerme[h]), aussen);
                kaskade[h] = Math.Max(0, kaskade[h] - kaelte.Kaeltebedarf_Sorption[h]);
                KaelteDecken(kaskade, e.Kaeltemaschinen, e.KaelteProzess, zuordnung, zuordnung == null ? null : e.Kaeltelieferung, e.Kaeltespeicher, e.Kopplungen, h, e.KaelteUngedeckt);
            }
            e.Antrieb.Abschliessen();
            // Das eigene Rückkühlwerk einer gekoppelten Sorptionsmaschine lief in den Stunden ihrer Vorstufe.
            foreach (Kaeltelauf k in e.Kaeltemaschinen.Where(k => k.Vorstufe != null))
                k.Rueckkuehlung.AddRange(k.Vorstufe.Rueckkuehlung.Where(r => r.HasValue).Select(r => r.Value));
            // Die Ladung des Zielkältespeichers einer Kopplung bucht die Kältelieferung wie ihre Kälte: unter „PufferKaelte“ mit dem Speicher.
            foreach (Kopplungsvorstufe v in e.Kopplungen.Where(v => v.Zielkaeltespeicher != null))
                e.Kaeltelieferung.Buchen(KaeltelieferungSchluessel.LadungKopplung(v.AnlagenID, v.Zielkaeltespeicher.ID_Pufferspeicher), v.SpeicherKaelte_stuendlich);
            foreach (Kaeltesplit s in e.KaelteDezentral)
                for (int h = 0; h < STUNDEN_JAHR; h++) e.Kaeltebedarf[h] += s.Kaelte[h];
        }

        internal sealed partial class Laufanlage
        {
            /// <summary>
            /// Die Wärme je Stunde, die der Erzeuger vor dem Heizen dem Antrieb einer Sorptionsvorstufe
            /// vorbehält [kWh] (<see cref="AntriebVorrangLesen"/>); <c>null</c> ohne Vorrang.
            /// </summary>
            public double[] Vorbehalt;
        }

        /// <summary>
        /// Der Vorrang des Antriebs vor dem Heizen: steht die Zeile Sorptionsantrieb im Wärmesenkenblatt einer
        /// Quelle vor ihren Heizzeilen (<see cref="Sorptionsvorstufe.Vorrang"/>), behält die Quelle in jeder
        /// Stunde den Vorrangteil am Plan der kältegeführten Vorstufen (<see cref="Sorptionsvorstufe.VorrangteilKwh"/>)
        /// ihrem Antrieb vor (<see cref="Laufanlage.Vorbehalt"/>); die Kaskade heizt mit dem Rest ihrer Leistung,
        /// was der Antrieb vom Vorbehalt nicht nimmt, heizt die Quelle in <see cref="KaelteRechnen"/> nach.
        /// Der Plan hängt nur am Kältebedarf: eine eigene Lesung der Vorstufen rechnet ihn vor der Kaskade.
        /// </summary>
        static partial void AntriebVorrangLesen(int idProjekt, IReadOnlyList<SolardatenModel> klima, Laufergebnis e)
        {
            var antrieb = new Antriebssenken();
            KaeltemaschinenLesen(idProjekt, klima, null, antrieb);
            List<Laufanlage> vorrang = e.Anlagen.Where(a => antrieb.Vorrang(new[] { a.IdAnlage })).ToList();
            if (vorrang.Count == 0) return;
            double[] bedarf = KaeltebedarfLesen(idProjekt, klima, new Laufergebnis { Gebaeudelaeufe = e.Gebaeudelaeufe });
            foreach (Laufanlage a in vorrang) a.Vorbehalt = new double[STUNDEN_JAHR];
            for (int h = 0; h < STUNDEN_JAHR; h++)
            {
                double aussen = h < klima.Count ? klima[h].Außen_Temp : double.NaN;
                var vergeben = new Dictionary<int, double>();
                // Ohne Quellen plant die Stunde nur.
                AntriebDecken(antrieb, Array.Empty<Laufanlage>(), h, bedarf[h], aussen);
                foreach (Sorptionsvorstufe v in antrieb.Vorstufen.Where(v => !v.Mitnahme))
                    v.VorrangteilKwh(h, v.Plan[h], null, (q, _) => e.Anlagen.Where(a => a.IdAnlage == q && !a.Gesperrt(h)).Sum(a => a.Arbeitspunkt(h, aussen).LeistungKw), vergeben);
                foreach (Laufanlage a in vorrang) a.Vorbehalt[h] = vergeben.GetValueOrDefault(a.IdAnlage);
            }
        }

        /// <summary>
        /// Der Strom der Kältemaschinen (Verdichter, Takt, Hilfsstrom), der Kopplungen und der Split-Geräte geht in
        /// den Strombedarf; ein Split-Gerät mit eigenem Träger und Zähler läuft daneben
        /// (<see cref="Kaeltesplit.NebenDerStufenrechnung"/>).
        /// </summary>
        static partial void StrombedarfErgaenzen(Laufergebnis e, double[] strom)
        {
            foreach (Kaeltelauf k in e.Kaeltemaschinen)
                for (int h = 0; h < STUNDEN_JAHR; h++) strom[h] += k.Strom[h] + k.Hilfsstrom[h];
            foreach (Kaeltesplit s in e.KaelteDezentral.Where(s => !s.NebenDerStufenrechnung))
                for (int h = 0; h < STUNDEN_JAHR; h++) strom[h] += s.Strom[h];
            foreach (Kopplungsvorstufe v in e.Kopplungen.Where(v => !v.NebenDerStufenrechnung))
                for (int h = 0; h < STUNDEN_JAHR; h++) strom[h] += v.Stromverbrauch_Kopplung_stuendlich[h] + v.Hilfsstrom_Kopplung_stuendlich[h];
        }

        /// <summary>
        /// Die Stunde <paramref name="h"/> der gekoppelt angetriebenen Sorptionsmaschinen vor der
        /// Kältefolge: je Vorstufe ihr Plan am Bedarf, den die Vorstufen davor nicht einplanen; jede
        /// Solaranlage von <paramref name="solar"/> gibt ihrem Antrieb zuerst aus ihrem Teil am
        /// Überschuss der Stunde (nach ihrem Anteil am Ertrag), der Überschuss sinkt darum; dann gibt jede
        /// Quelle der Kaskade, die mit Vorrang (<see cref="Antriebssenken.Vorrang"/>) zuerst, ihrem Antrieb, was ihr
        /// in der Stunde nach dem Heizen an Leistung bleibt (mit Vorrang ließ das Heizen ihren <see cref="Laufanlage.Vorbehalt"/>)
        /// (einer kältegeführten Vorstufe <see cref="Antriebssenken.Liefern"/>, einer wärmegeführten
        /// nur, wenn die Quelle in der Stunde läuft, und nur, was sie verwerten kann,
        /// <see cref="Antriebssenken.MitnahmeVerwertbar"/>, <see cref="Antriebssenken.LiefernMitnahme"/>),
        /// und bucht es als ihre Wärme mit ihrem Brennstoff (<see cref="Laufanlage.Decken"/>); die
        /// Ist-Stufe rechnet die Kälte aus dem gelieferten Antrieb. Gibt die Kälte der Vorstufen
        /// zurück [kWh].
        /// </summary>
        internal static double AntriebDecken(Antriebssenken antrieb, IReadOnlyList<Laufanlage> anlagen, int h, double bedarf, double aussen, Solarlauf solar = null)
        {
            double rest = bedarf, kaelte = 0;
            foreach (Sorptionsvorstufe v in antrieb.Vorstufen)
            {
                Sorptionsplanstunde p = v.PlanStundeRechnen(h, rest, 0);
                v.PlanStundeUebernehmen(h, rest, 0, p);
                // Der Antriebspuffer gibt zu Beginn der Stunde aus seinem Vorrat, was der Plan verlangt.
                v.Puffer?.Stellen(h, v);
                rest -= p.KaelteRaumKwh + p.KaelteProzessKwh;
            }
            double ueberschuss = solar?.Ueberschuss[h] ?? 0;
            foreach (Solaranlage s in solar?.Anlagen ?? new List<Solaranlage>())
            {
                int[] quelle = { s.IdAnlage };
                if (!antrieb.Bedient(quelle) || !(solar.Ertrag[h] > 0)) continue;
                double frei = Math.Min(solar.Ueberschuss[h], ueberschuss * (s.Ertrag[h] / solar.Ertrag[h])), q = antrieb.Liefern(quelle, h, frei);
                solar.Ueberschuss[h] -= q + antrieb.LiefernMitnahme(quelle, h, antrieb.MitnahmeVerwertbar(quelle, h, frei - q));
            }
            foreach (Laufanlage a in anlagen.OrderBy(x => !antrieb.Vorrang(new[] { x.IdAnlage })))
            {
                int[] quelle = { a.IdAnlage };
                if (!antrieb.Bedient(quelle)) continue;
                double frei = a.Gesperrt(h) ? 0 : a.Arbeitspunkt(h, aussen).LeistungKw - a.Waerme[h];
                if (!(frei > 0)) continue;
                double q = antrieb.Liefern(quelle, h, frei);
                if (a.Waerme[h] + q > 0) q += antrieb.LiefernMitnahme(quelle, h, antrieb.MitnahmeVerwertbar(quelle, h, frei - q));
                a.Decken(h, q, aussen);
            }
            foreach (Sorptionsvorstufe v in antrieb.Vorstufen)
            {
                v.NachstufeStundeRechnen(h, v.BedarfRaum[h], 0);
                kaelte += v.KaelteRaum[h] + v.KaelteProzess[h];
            }
            return kaelte;
        }

        /// <summary>Die Füllung [kWh], bis zu der ein Kältespeicher mit der Ladegrenze [%] seiner Zeile „PufferKaelte“ lädt (0: bis voll).</summary>
        private static double BisLadegrenzeKwh(SimulationPufferspeicher s, double ladegrenze) => s.Q_max * (ladegrenze > 0 ? ladegrenze / 100 : 1);

        /// <summary>
        /// Deckt den Bedarf je Stunde in der Folge der Maschinen; gibt den ungedeckten Rest je
        /// Stunde zurück. Der Prozessteil der Stunde ist <paramref name="prozess"/> (höchstens der
        /// Bedarf), der Rest Raumkühlung; mit <paramref name="zuordnung"/> bekommt jede Maschine nur
        /// die Senken ihres Rechts angeboten und teilt, was sie deckt, nach dem Angebot auf die
        /// Senken; was ihr danach bleibt, lädt ihren <see cref="Kaeltelauf.Zielspeicher"/> bis zur Ladegrenze.
        /// Die Kältespeicher <paramref name="speicher"/> geben in ihrer Folge, was die Maschinen nicht deckten.
        /// <paramref name="lieferung"/> bucht je Anlage und Senke, die Ladung unter „PufferKaelte“ mit dem Speicher, die Entladung je Speicher.
        /// Zu Beginn jeder Stunde nimmt der Zielkältespeicher einer Kopplung (<paramref name="kopplungen"/>) auf, was von ihrer
        /// überschüssigen Kälte bis zur Ladegrenze (<see cref="Kopplungsvorstufe.Zielladegrenze"/>) in ihn passt (<see cref="Kopplungsvorstufe.SpeicherKaelteAufnehmen"/>), ebenso der einer gekoppelten
        /// Sorptionsmaschine aus ihrem Ladeangebot bis zur Ladegrenze (<see cref="Sorptionsvorstufe.SpeicherKaelteAufnehmen"/>).
        /// Mit <paramref name="nur"/> rechnet sie nur diese Stunde und trägt ihren Rest in <paramref name="ungedeckt"/> ein.
        /// </summary>
        internal static double[] KaelteDecken(double[] bedarf, IReadOnlyList<Kaeltelauf> folge, double[] prozess = null,
            Kaeltezuordnung zuordnung = null, Kaeltelieferung lieferung = null, IReadOnlyList<SimulationPufferspeicher> speicher = null,
            IReadOnlyList<Kopplungsvorstufe> kopplungen = null, int nur = -1, double[] ungedeckt = null)
        {
            ungedeckt ??= new double[STUNDEN_JAHR];
            for (int h = Math.Max(0, nur); h < (nur < 0 ? STUNDEN_JAHR : nur + 1); h++)
            {
                // Der Zielkältespeicher einer Kopplung nimmt ihre überschüssige Kälte bis zur Ladegrenze seiner Zeile „PufferKaelte“.
                foreach (Kopplungsvorstufe v in kopplungen ?? Array.Empty<Kopplungsvorstufe>())
                    if (v.Zielkaeltespeicher != null && v.KaelteAnDieQuelle(h) > 0)
                    {
                        SimulationPufferspeicher s = v.Zielkaeltespeicher;
                        double frei = Math.Max(0, BisLadegrenzeKwh(s, v.Zielladegrenze) - s.SOC);
                        v.SpeicherKaelteAufnehmen(h, s.Laden(Math.Min(v.KaelteAnDieQuelle(h), frei), h));
                    }
                // Ebenso der Zielspeicher einer gekoppelten Sorptionsmaschine: ihr Ladeangebot bis zur Ladegrenze.
                foreach (Kaeltelauf k in folge.Where(k => k.Vorstufe != null && k.Zielspeicher != null && k.Vorstufe.LadeangebotOffen(h) > 0))
                {
                    double frei = Math.Max(0, BisLadegrenzeKwh(k.Zielspeicher, k.Ladegrenze) - k.Zielspeicher.SOC);
                    double geladen = k.Vorstufe.SpeicherKaelteAufnehmen(h, k.Zielspeicher.Laden(Math.Min(k.Vorstufe.LadeangebotOffen(h), frei), h));
                    lieferung?.Buchen(KaeltelieferungSchluessel.Ladung(k.IdAnlage, k.Zielspeicher.ID_Pufferspeicher), h, geladen);
                }
                double rest = h < bedarf.Length ? Math.Max(0, bedarf[h]) : 0;
                double p = prozess != null && h < prozess.Length ? Math.Clamp(prozess[h], 0, rest) : 0, r = rest - p;
                for (int i = 0; i < folge.Count; i++)
                {
                    Kaeltezuordnung.Erzeugerrecht recht = zuordnung != null && i < zuordnung.Erzeuger.Length ? zuordnung.Erzeuger[i] : null;
                    double raum = recht == null || recht.Raum ? r : 0, proz = recht == null || recht.Prozess ? p : 0;
                    SimulationPufferspeicher s = folge[i].Zielspeicher;
                    double frei = s == null ? 0 : Math.Max(0, BisLadegrenzeKwh(s, folge[i].Ladegrenze) - s.SOC);
                    if (!(raum + proz + frei > 1e-12)) continue;
                    // Ohne Prozessteil ist alles Raum: der Bruch gäbe sonst Rundungsreste, die als Lieferung zählten.
                    double q = folge[i].Decken(h, raum + proz + frei), direkt = Math.Min(q, raum + proz), qRaum = proz > 0 ? direkt * raum / (raum + proz) : direkt;
                    r -= qRaum;
                    p -= direkt - qRaum;
                    lieferung?.Buchen(KaeltelieferungSchluessel.Lieferung(folge[i].IdAnlage, false), h, qRaum);
                    lieferung?.Buchen(KaeltelieferungSchluessel.Lieferung(folge[i].IdAnlage, true), h, direkt - qRaum);
                    double geladen = q > direkt ? s.Laden(q - direkt, h) : 0;
                    lieferung?.Buchen(KaeltelieferungSchluessel.Ladung(folge[i].IdAnlage, s?.ID_Pufferspeicher ?? 0), h, geladen);
                }
                foreach (SimulationPufferspeicher s in speicher ?? Array.Empty<SimulationPufferspeicher>())
                {
                    double d = s.Entladen(r + p, h, 3), dRaum = p > 0 ? d * r / (r + p) : d;
                    r -= dRaum;
                    p -= d - dRaum;
                    lieferung?.Buchen(KaeltelieferungSchluessel.Entladung(s.ID_Pufferspeicher, false), h, dRaum);
                    lieferung?.Buchen(KaeltelieferungSchluessel.Entladung(s.ID_Pufferspeicher, true), h, d - dRaum);
                    s.StundeAbschliessen(h);
                }
                ungedeckt[h] = r + p > 1e-12 ? r + p : 0;
            }
            return ungedeckt;
        }

        /// <summary>
        /// Der stündliche Kältebedarf des Projekts [kWh]: je Kältezeile (<c>Z_Projekt_Kaeltebedarf</c>
        /// mit ihrer Projektkopie) ihr Stundenprofil, wie die Kältevorschau es rechnet
        /// (<see cref="BedarfsVorschauCtrl.ProjektVorschau"/>); eine Zeile, deren Vorschau nicht
        /// rechnet, bleibt draußen, eine Zeile mit Deckung „split“ ebenso (mit <paramref name="e"/>
        /// steht sie in <see cref="Laufergebnis.KaelteDezentral"/>). Dazu die Kühllastgänge (<see cref="KuehllastgaengeAddieren"/>)
        /// und mit dem Klima der Kühlbedarf der Gebäudeläufe (<see cref="GebaeudeBedarfErgebnis.KuehlbedarfKwh"/>;
        /// die Läufe aus <paramref name="e"/>, wenn der Lauf sie schon gerechnet hat);
        /// beide Teile stehen, mit <paramref name="e"/>, auch einzeln im Laufergebnis, ebenso der Teil der
        /// Kältezeilen und Kühllastgänge der Kälteart PROZESS (<see cref="Laufergebnis.KaelteProzess"/>).
        /// </summary>
        internal static double[] KaeltebedarfLesen(int idProjekt, IReadOnlyList<SolardatenModel> klima = null, Laufergebnis e = null)
        {
            var reihe = new double[STUNDEN_JAHR];
            double[] lastgang = e?.KaelteLastgang ?? new double[STUNDEN_JAHR], gebaeude = e?.KaelteGebaeude ?? new double[STUNDEN_JAHR];
            KuehllastgaengeAddieren(idProjekt, lastgang, e?.KaelteProzess, e?.KaelteDezentral, klima);
            GebaeudeAddieren(e?.Gebaeudelaeufe ?? Gebaeudelaeufe(idProjekt, klima), g => g.KuehlbedarfKwh, gebaeude);
            for (int h = 0; h < STUNDEN_JAHR; h++) reihe[h] += lastgang[h] + gebaeude[h];
            // Die Kälte der Split-Lastgänge zählt zur Herkunft Lastgang, nicht zum Bedarf der Kältefolge.
            foreach (Kaeltesplit s in e?.KaelteDezentral.Where(s => s.Quelle == KaeltebedarfSplitAbrechnungSchema.QUELLE_LASTGANG) ?? Enumerable.Empty<Kaeltesplit>())
                for (int h = 0; h < STUNDEN_JAHR; h++) lastgang[h] += s.Kaelte[h];
            var (kopie, _, zuordnung, bezug) = BedarfStammCtrl.ProjektTabellen(BedarfsArt.Kaelte);
            if (!DataRepository.TabelleVorhanden(zuordnung) || !DataRepository.TabelleVorhanden(kopie)) return reihe;
            DataTable t = DataRepository.GetDataTable(
                "SELECT k.\"Bezeichner\", z.* FROM \"" + zuordnung + "\" z INNER JOIN \"" + kopie + "\" k ON k.\"ID\" = z.\"" + bezug + "\""
                + " WHERE z.\"ID_Projekt\" = ? ORDER BY z.\"ID\"", new DbParam("@p", idProjekt));
            // Die Prozesskälte, die ein Kältespeicher als Quelle einer Wärmepumpe aufnimmt, geht nicht an die Kältefolge.
            var gebunden = GebundeneKaeltezeilen(idProjekt).Select(z => z.Name).ToHashSet();
            var namen = t.Rows.Cast<DataRow>().Select(r => StilleDb.Text(r[0]) ?? "").Where(n => n.Length > 0 && !gebunden.Contains(n)).Distinct().ToList();
            foreach (string name in namen)
            {
                var v = BedarfsVorschauCtrl.ProjektVorschau(BedarfsArt.Kaelte, idProjekt, new[] { name }, null, null, null);
                if (!v.Erfolgreich || v.KaelteStunde == null) continue;
                DataRow erste = t.Rows.Cast<DataRow>().First(r => StilleDb.Text(r[0]) == name);
                Kaeltesplit split = Kaeltesplit.Aus(erste, name, v.KaelteStunde, klima);
                if (split != null) { e?.KaelteDezentral.Add(split); continue; }
                bool prozess = t.Columns.Contains(KaelteArtSchema.SPALTE) && KaelteArtSchema.IstProzess(StilleDb.Text(erste[KaelteArtSchema.SPALTE]));
                for (int h = 0; h < STUNDEN_JAHR && h < v.KaelteStunde.Length; h++)
                    if (v.KaelteStunde[h] > 0)
                    {
                        reihe[h] += v.KaelteStunde[h];
                        if (prozess && e != null) e.KaelteProzess[h] += v.KaelteStunde[h];
                    }
            }
            return reihe;
        }

        /// <summary>
        /// Die Lastgänge des Projekts mit Kühlung (<c>Z_ProjektWaermebedarf</c> mit gesetzter
        /// Kälteart): ihre Stundenwerte aus <c>Tab_WaermebedarfDaten</c> mal Faktor, wie die
        /// Wärmeseite ihre Heizlastgänge liest (<see cref="LastgaengeAddieren"/>); die der Kälteart
        /// PROZESS auch in <paramref name="prozess"/>. Ein Lastgang mit Deckung „split“, deren Prüfung
        /// besteht (<see cref="Kaeltedeckung.AusLastgang"/>), bleibt draußen; mit <paramref name="split"/>
        /// steht er dort als <see cref="Kaeltesplit"/>.
        /// </summary>
        private static void KuehllastgaengeAddieren(int idProjekt, double[] reihe, double[] prozess = null, List<Kaeltesplit> split = null,
            IReadOnlyList<SolardatenModel> klima = null)
        {
            if (!DataRepository.TabelleVorhanden("Z_ProjektWaermebedarf") || !DataRepository.TabelleVorhanden("Tab_WaermebedarfDaten")
                || !DataRepository.SpalteVorhanden("Z_ProjektWaermebedarf", "Kaelte_Art")) return;
            DataTable z = DataRepository.GetDataTable(
                "SELECT z.*, g.\"Bezeichner\" AS \"Lastgangname\" FROM \"Z_ProjektWaermebedarf\" z LEFT JOIN \"Tab_Waermebedarf\" g ON g.\"ID\" = z.\"ID_Z\" "
                + "WHERE z.\"ID_Projekt\" = ? AND IFNULL(z.\"Kaelte_Art\", '') <> '' ORDER BY z.\"ID\"",
                new DbParam("@p", idProjekt));
            foreach (DataRow r in z.Rows)
            {
                double faktor = StilleDb.Kommazahl(r["Faktor"], 1.0);
                bool istProzess = prozess != null && KaelteArtSchema.IstProzess(StilleDb.Text(r["Kaelte_Art"]));
                Z_ProjWaermebedarfModel lastgang = Z_ProjektKaeltebedarfCtrl.LastgangAusZeile(r, StilleDb.Text(r["Lastgangname"]));
                Kaeltedeckung deckung = Kaeltedeckung.AusLastgang(lastgang);
                bool dezentral = deckung.Split && deckung.Pruefgrund == null;
                var profil = new double[STUNDEN_JAHR];
                DataTable d = DataRepository.GetDataTable(
                    "SELECT \"Stunde\", \"Wert\" FROM \"Tab_WaermebedarfDaten\" WHERE \"ID_Ganglinie\" = ? ORDER BY \"Stunde\", \"ID\"",
                    new DbParam("@g", StilleDb.Zahl(r["ID_Z"])));
                foreach (DataRow w in d.Rows)
                {
                    int h = StilleDb.Zahl(w["Stunde"]) - 1;
                    double wert = StilleDb.Kommazahl(w["Wert"]);
                    if (h >= 0 && h < STUNDEN_JAHR && wert > 0)
                    {
                        profil[h] += wert * faktor;
                        if (dezentral) continue;
                        reihe[h] += wert * faktor;
                        if (istProzess) prozess[h] += wert * faktor;
                    }
                }
                if (dezentral)
                    split?.Add(Kaeltesplit.Aus(deckung, lastgang.m_ID_Z, deckung.Bezeichner, profil, klima, KaeltebedarfSplitAbrechnungSchema.QUELLE_LASTGANG));
            }
        }

        /// <summary>
        /// Die Kälteerzeuger des Projekts in der Kältefolge (<see cref="Kaeltefolge.Lesen"/>): die
        /// Kältemaschinenanlagen je mit ihrer Projekt-Kältemaschine, der Anzahl der Anlage und der
        /// Außentemperatur der Stunden als Rückkühlseite. Der Kaltwasservorlauf ist der Kühlvorlauf
        /// der Anlage, sonst der der Maschine. Ohne Kennlinie gilt die Nennkälteleistung mit dem
        /// Nenn-EER als einziger Punkt. Eine Sorptionsmaschine rechnet mit ihrem Antrieb
        /// (<see cref="KaeltemaschineSorptionCtrl.LaufBilden"/>: Gerät aus den Katalogdaten, Wärme aus
        /// dem Antriebsträger oder dem Abwärmeprofil der Anlage); eine gekoppelt angetriebene
        /// (<see cref="KaeltemaschineSorptionCtrl.LaufBildenGekoppelt"/>) kommt als
        /// <see cref="Sorptionsvorstufe"/> mit ihren Quellen und deren Vorlauf in <paramref name="antrieb"/>,
        /// wärmegeführt als Mitnahme. Dazu die Wärmepumpen im Kühlbetrieb
        /// (<see cref="WaermepumpeKuehlLesen"/>).
        /// </summary>
        private static List<Kaeltelauf> KaeltemaschinenLesen(int idProjekt, IReadOnlyList<SolardatenModel> klima, IReadOnlyList<Laufanlage> waerme, Antriebssenken antrieb)
        {
            var liste = new List<Kaeltelauf>();
            double[] aussen = klima == null ? null : klima.Take(STUNDEN_JAHR).Select(k => k.Außen_Temp).ToArray();
            foreach (KaelteerzeugerEintrag a in Kaeltefolge.Lesen(idProjekt).Erzeuger.OrderBy(x => x.Platz))
            {
                if (a.Art == KaeltefolgeStufe.Waermepumpe)
                {
                    Kaeltelauf wp = WaermepumpeKuehlLesen(a, aussen, waerme);
                    if (wp != null) liste.Add(wp);
                    continue;
                }
                if (a.Art != KaeltefolgeStufe.Kaeltemaschine) continue;
                KaeltemaschineModel m = a.IdGeraet > 0 ? KaeltemaschineCtrl.LadenStill(a.IdGeraet) : null;
                if (m == null) continue;
                Kaeltemaschine km = KaeltemaschineBilden(m, a.Anzahl, aussen, out bool sorption);
                if (KaeltemaschineAnlageCtrl.Laden(a.AnlagenId)?.IdRueckkuehlwerk is int werk && werk > 0)
                {
                    km.Rueckkuehlwerk = RueckkuehlwerkCtrl.LadenStill(werk);
                    km.FeuchteProzent = klima?.Take(STUNDEN_JAHR).Select(k => k.Luftfeuchte).ToArray();
                }
                Sorptionsvorstufe stufe = null;
                Sorptionsantrieb lauf = sorption ? KaeltemaschineSorptionCtrl.LaufBilden(m, a.AnlagenId) : null;
                if (sorption && lauf == null && KaeltemaschineSorptionCtrl.LaufBildenGekoppelt(m, a.AnlagenId, out bool waermegefuehrt) is { } gekoppelt)
                {
                    lauf = gekoppelt;
                    IReadOnlyList<SorptionsAntriebsquelle> quellen = KaeltemaschineSorptionCtrl.QuellenLesen(a.AnlagenId);
                    stufe = new Sorptionsvorstufe
                    {
                        AnlagenId = a.AnlagenId, Bezeichner = a.Bezeichner, Maschine = km, Mitnahme = waermegefuehrt, PlanVorlaufC = lauf.AntriebVorlaufC,
                        KaltwasserC = Enumerable.Repeat(a.KuehlVorlaufC ?? km.Kaltwassertemperatur, STUNDEN_JAHR).ToArray(),
                        Quellen = quellen.Select(q => q.QuellAnlageId).Distinct().ToList(),
                    };
                    foreach (int q in stufe.Quellen)
                        if (KaeltemaschineSorptionCtrl.QuellVorlauf(q) is double vorlauf) stufe.QuellVorlaufC[q] = vorlauf;
                    stufe.Puffer = KaeltemaschineSorptionCtrl.AntriebspufferBilden(a.AnlagenId, stufe.QuellVorlaufC);
                    stufe.Vorrang.UnionWith(quellen.Where(q => KaeltemaschineSorptionCtrl.AntriebVorrang(q.QuellAnlageId, q.Rang)).Select(q => q.QuellAnlageId));
                    antrieb.Vorstufen.Add(stufe);
                }
                if (lauf != null)
                {
                    lauf.AussenC = aussen;
                    km.Sorption = lauf;
                }
                liste.Add(new Kaeltelauf
                {
                    IdAnlage = a.AnlagenId,
                    Bezeichner = a.Bezeichner,
                    Anzahl = km.Anzahl,
                    Maschine = km,
                    KaltwasserC = a.KuehlVorlaufC ?? km.Kaltwassertemperatur,
                    Vorstufe = stufe,
                    Angebot = stufe?.BedarfRaum ?? new double[STUNDEN_JAHR],
                    Kaelte = stufe?.Antrieb.Kaelte_stuendlich ?? new double[STUNDEN_JAHR],
                    Hilfsstrom = stufe?.Strom ?? new double[STUNDEN_JAHR],
                });
            }
            foreach (Kaeltelauf k in liste) SperreLesen(k);
            return liste;
        }

        /// <summary>
        /// Die Maschine einer Kältemaschinenanlage im Lauf: ohne Kennlinie gilt die Nennkälteleistung mit dem
        /// Nenn-EER als einziger Punkt; die Anzahl der Anlage (mindestens eine) und die Außentemperatur der Stunden.
        /// </summary>
        private static Kaeltemaschine KaeltemaschineBilden(KaeltemaschineModel m, int anzahl, double[] aussen, out bool sorption)
        {
            if (KaeltemaschinenKennlinie.Aus(m.Kennlinie).Leer && m.Nennkaelteleistung_kW > 0 && m.Nenn_EER > 0)
                m.Kennlinie.Add(new KaeltemaschineKenndatenModel
                {
                    Kaltwassertemperatur = m.Kuehl_Vorlauf ?? Kaeltemaschine.KALTWASSER_VORGABE_C,
                    Kaelteleistung_kW = m.Nennkaelteleistung_kW,
                    EER = m.Nenn_EER,
                });
            Kaeltemaschine km = Kaeltemaschine.AusModell(m, out sorption);
            km.Anzahl = Math.Max(1, anzahl);
            km.AussenC = aussen;
            return km;
        }

        /// <summary>
        /// Eine Wärmepumpe der Kältefolge im Kühlbetrieb ohne Sperrgrund, mit ihren Kühlkenndaten
        /// (<see cref="KenndatenKuehlungCtrl.ZeilenProjekt"/>); ohne sie <c>null</c>. Die
        /// Kennlinie gilt über der Außentemperatur bei einer Luft-Wasser-Wärmepumpe, sonst beim
        /// Bezugspunkt der Quelle (<see cref="KuehlerzeugerKatalogCtrl.QuelleBezug"/>); der
        /// Kaltwasservorlauf ist ihr Kühlvorlauf (sonst der Bezugsvorlauf), nicht unter dem
        /// kleinsten der Kennlinien (<see cref="Kaelteerzeuger.VorlaufAmErzeuger"/>). Steht sie in
        /// der Wärmekaskade, kühlt sie nur im Teil der Stunde, den ihr Heizen frei lässt
        /// (<see cref="Kaelteerzeuger.Restzeitanteil_stuendlich"/>). Mit freier Kühlung (<c>Kuehl_Frei</c>) kühlt sie vorab über
        /// ihre Quelle (<see cref="Quellreihe"/> ihrer Anlage, eine Luft-Wasser-Wärmepumpe hat keine) mit Grädigkeit (ohne Angabe 0 K) und Leistung
        /// der Anlage (<see cref="WaermepumpeFreikuehlungSchema"/>).
        /// </summary>
        private static Kaeltelauf WaermepumpeKuehlLesen(KaelteerzeugerEintrag a, double[] aussen, IReadOnlyList<Laufanlage> waerme)
        {
            if (!a.Kuehlbetrieb || !string.IsNullOrEmpty(a.Sperrgrund) || a.IdGeraet <= 0) return null;
            var schar = new KuehlkennlinienSchar(KenndatenKuehlungCtrl.ZeilenProjekt(a.IdGeraet));
            if (schar.Leer) return null;
            string typ = StilleDb.Text(StilleDb.Scalar("SELECT \"Typ\" FROM \"Tab_WP\" WHERE \"ID\" = ?", new DbParam("@id", a.IdGeraet)));
            double bezug = KuehlerzeugerKatalogCtrl.QuelleBezug(typ);
            bool luft = bezug == KuehlerzeugerKatalogCtrl.BEZUG_QUELLE_LUFT_C;
            var quelle = new double[STUNDEN_JAHR];
            for (int h = 0; h < STUNDEN_JAHR; h++)
                quelle[h] = !luft ? bezug : aussen != null && h < aussen.Length ? aussen[h] : double.NaN;
            double[] restzeit = null, frei = null;
            DataTable anlage = DataRepository.GetDataTable("SELECT * FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ?", new DbParam("@id", a.AnlagenId));
            if (a.FreieKuehlung && anlage.Rows.Count > 0 && Kennlinienarbeitspunkt.Normpunkt(typ) is { } normpunkt)
                frei = Quellreihe(anlage.Rows[0], normpunkt.Kennung);
            foreach (Laufanlage w in (waerme ?? Array.Empty<Laufanlage>()).Where(x => x.IdAnlage == a.AnlagenId && x.Schluessel == "WAERMEPUMPE"))
            {
                restzeit = new double[STUNDEN_JAHR];
                for (int h = 0; h < STUNDEN_JAHR; h++)
                {
                    if (!(w.Waerme[h] > 0)) { restzeit[h] = 1; continue; }
                    double p = w.Arbeitspunkt(h, aussen != null && h < aussen.Length ? aussen[h] : double.NaN).LeistungKw;
                    restzeit[h] = p > 0 ? Math.Clamp(1 - w.Waerme[h] / p, 0, 1) : 0;
                }
            }
            double anteil = a.Hilfsstromanteil ?? 0;
            var (graedigkeit, leistung) = WaermepumpeFreikuehlungSchema.Lesen(a.AnlagenId);
            return new Kaeltelauf
            {
                FreiQuelleC = frei, FreiGraedigkeitK = graedigkeit ?? 0, FreiLeistungKw = leistung ?? double.NaN,
                IdAnlage = a.AnlagenId,
                Bezeichner = a.Bezeichner,
                Anzahl = Math.Max(1, a.Anzahl),
                Schar = schar,
                QuelleC = quelle,
                Restzeit = restzeit,
                Hilfsanteil = anteil >= 0 && anteil < 1 ? anteil : 0,
                KaltwasserC = new Kaelteerzeuger { Schar = schar }.VorlaufAmErzeuger(a.KuehlVorlaufC ?? KuehlerzeugerKatalogCtrl.BEZUG_KALTWASSER_C),
            };
        }

        /// <summary>
        /// Schreibt die Kälteseite: Kältebedarf, Spitze und ungedeckten Rest in
        /// <c>Tab_ErgebnisEnergiebedarf</c>, je Kältemaschinenanlage ihre Kälte, ihren Strom
        /// (Verdichter mit Taktverlust, Hilfsstrom), ihre Unterdeckung (was ihr angeboten war und
        /// sie nicht gedeckt hat) und die Zähler der Stunden in <c>Tab_ErgebnisKaeltemaschine</c>;
        /// eine Wärmepumpe im Kühlbetrieb ebenso, ohne Kältemaschine und ohne Takt, Starts und
        /// Extrapolation, die ihr Lauf nicht zählt; je Erzeuger dazu teilweise Freikühlung, Überlaststunden des Rückkühlwerks
        /// und Netzbezug (<see cref="KaelteReiterErgebnisSchema"/>), den Prozessteil des Bedarfs in <c>Kaeltebedarf_Prozess_MWh</c>.
        /// Die Lieferungen je Anlage und Senke stehen in
        /// <c>Tab_ErgebnisKaeltelieferung</c>. Die Split-Zeilen schreibt <see cref="KaelteDezentralSchreiben"/>.
        /// </summary>
        static partial void KaelteErgebnisSchreiben(DbVorgang v, int id, Laufergebnis e)
        {
            KaelteDezentralSchreiben(v, id, e);
            if (!(e.Kaeltebedarf.Sum() > 0) && e.Kaeltemaschinen.Count == 0) return;
            v.Ausfuehren(
                "UPDATE \"Tab_ErgebnisEnergiebedarf\" SET \"Kaeltebedarf_Gesamt\" = ?, \"Kaeltelast_Max\" = ?, \"Kaelterestbedarf\" = ? WHERE \"ID_Ergebnis\" = ?",
                new DbParam("@b", Mwh(e.Kaeltebedarf)), new DbParam("@m", e.Kaeltebedarf.Max()),
                new DbParam("@r", Mwh(e.KaelteUngedeckt)), new DbParam("@id", id));
            if (KaelteWaermeKopplungErgebnisSchema.ProzesskaelteVorhanden())
                v.Ausfuehren("UPDATE \"Tab_ErgebnisEnergiebedarf\" SET \"Kaeltebedarf_Prozess_MWh\" = ? WHERE \"ID_Ergebnis\" = ?",
                    new DbParam("@p", Mwh(e.KaelteProzess)), new DbParam("@id", id));
            object zeile = v.Skalar("SELECT \"ID\" FROM \"Tab_ErgebnisEnergiebedarf\" WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("@id", id));
            if (zeile != null && zeile != DBNull.Value)
                ErgebnisHerkunftPufferwegSchema.EnergieSchreiben(v, ErgebnisHerkunftPufferwegSchema.EnergieVorhanden(), Convert.ToInt32(zeile),
                    new ErgebnisEnergiebedarfModel { KaeltebedarfGebaeudeMwh = Mwh(e.KaelteGebaeude), KaeltebedarfLastgangMwh = Mwh(e.KaelteLastgang) });
            foreach (Kaeltelauf k in e.Kaeltemaschinen)
            {
                double kaelte = Mwh(k.Kaelte), strom = Mwh(k.Strom), hilfs = Mwh(k.Hilfsstrom);
                double spitze = Enumerable.Range(0, STUNDEN_JAHR).Max(h => k.Strom[h] + k.Hilfsstrom[h]);
                v.Ausfuehren(
                    "INSERT INTO \"Tab_ErgebnisKaeltemaschine\" (\"ID_Ergebnis\", \"ID_Anlage\", \"ID_Kaeltemaschine\", \"Bezeichner\", \"Anzahl\", "
                    + "\"Kaelte_MWh\", \"Strom_MWh\", \"Kaelteproduktion_MWh\", \"Stromverbrauch_MWh\", \"Hilfsstrom_MWh\", \"Taktstrom_MWh\", "
                    + "\"Unterdeckung_MWh\", \"Stunden_Leistungsgrenze\", \"Taktstunden\", \"Starts\", \"Teillaststunden\", \"Lastgrad_Mittel\", "
                    + "\"Stunden_Extrapoliert\", \"Stromspitze_kW\") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    new DbParam("@e", id), new DbParam("@a", k.IdAnlage), new DbParam("@km", k.Waermepumpe ? DBNull.Value : k.Maschine.Id),
                    new DbParam("@b", k.Bezeichner), new DbParam("@n", k.Anzahl),
                    new DbParam("@k", kaelte), new DbParam("@s", strom + hilfs), new DbParam("@kp", kaelte),
                    new DbParam("@sv", strom), new DbParam("@h", hilfs), new DbParam("@t", k.Waermepumpe ? DBNull.Value : k.Taktstrom / 1000.0),
                    new DbParam("@u", Math.Max(0, Mwh(k.Angebot) - kaelte)), new DbParam("@g", k.StundenGrenze),
                    new DbParam("@ts", k.Waermepumpe ? DBNull.Value : k.Taktstunden), new DbParam("@st", k.Waermepumpe ? DBNull.Value : k.Starts),
                    new DbParam("@tl", k.Teillaststunden),
                    new DbParam("@lg", k.Laufstunden > 0 ? k.Lastgradsumme / k.Laufstunden : (object)DBNull.Value),
                    new DbParam("@x", k.Waermepumpe ? DBNull.Value : k.StundenExtrapoliert), new DbParam("@sp", spitze));
                KaelteFreikuehlungErgebnisSchema.Schreiben(v, k.FreiKwh, k.FreiStunden, k.Rueckkuehlung);
                double netz = 0;
                for (int h = 0; h < STUNDEN_JAHR && e.Strom != null; h++)
                    if (e.Strom.Bedarf[h] > 0) netz += (k.Strom[h] + k.Hilfsstrom[h]) * Math.Min(1, e.Strom.Netzbezug[h] / e.Strom.Bedarf[h]);
                KaelteReiterErgebnisSchema.Schreiben(v, k.TeilFreiKwh, k.TeilFreiStunden, k.Rueckkuehlung.Count(r => r.Ueberlast), netz);
                if (k.Maschine?.Sorption != null)
                    SorptionsantriebSchema.KaeltemaschineSorptionSchreiben(v, SorptionsantriebSchema.ErgebnisspaltenVorhanden(), k.Vorstufe != null
                        ? ErgebnisKaeltemaschineModel.AusSorptionsvorstufe(k.Vorstufe) : new ErgebnisKaeltemaschineModel().MitSorption(k.Maschine.Sorption));
            }
            KopplungErgebnisSchreiben(v, id, e);
            KaeltespeicherSchreiben(v, id, e);
            if (!KaeltelieferungSchema.Vollstaendig()) return;
            foreach (KaeltelieferungPosten p in e.Kaeltelieferung.Posten)
            {
                ErgebnisKaeltelieferungModel l = ErgebnisKaeltelieferungModel.Aus(p);
                v.Ausfuehren(
                    "INSERT INTO \"" + KaeltelieferungSchema.TAB_ERGEBNIS + "\" (\"ID_Ergebnis\", \"Quellart\", \"ID_Anlage\", \"ID_Puffer_Quelle\", \"Kopplung\", "
                    + "\"Senke\", \"ID_Puffer_Senke\", \"Kaelte_MWh\", \"Stunden\") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    new DbParam("@e", id), new DbParam("@q", l.Quellart), new DbParam("@a", (object)l.ID_Anlage ?? DBNull.Value),
                    new DbParam("@pq", (object)l.ID_Puffer_Quelle ?? DBNull.Value), new DbParam("@k", l.Quellart == KaeltelieferungSchema.QUELLART_KOPPLUNG ? 1 : 0),
                    new DbParam("@s", l.Senke), new DbParam("@ps", (object)l.ID_Puffer_Senke ?? DBNull.Value),
                    new DbParam("@m", l.Kaelte_MWh), new DbParam("@h", l.Stunden));
            }
        }
    }
}
