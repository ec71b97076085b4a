using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die stochastischen Rechnungen des Zapfprofils (<see cref="TwwZapfstochastik"/>): die Jahresreihe
    /// des Zapfprofildialogs (<see cref="ZapfprofilDialog.Jahresreihe"/>, Jahre mit festem Seed, ihr Mittel
    /// gegen die deterministische Rechnung) und das Ensemble der Auslegung
    /// (<see cref="ZapfprofilAuslegungDialog.StochastischRechnen"/>, gezogene Auslegungstage, das Perzentil
    /// des Speichervolumens nach der Summenlinie).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die wählbaren Perzentile der Auslegung und die Vorgabe.</summary>
        private static readonly int[] ZAPF_PERZENTILE = { 50, 90, 95, 99 };
        private const int ZAPF_PERZENTIL_VORGABE = 95;

        /// <summary>
        /// Die Mindestzahl der Realisierungen für ein belastbares Perzentil p: so viele, dass über dem
        /// Perzentil wenigstens eine liegt, ⌈100 / (100 − p)⌉ (P95: 20).
        /// </summary>
        internal static int ZapfMindestzahl(int perzentil) => (int)Math.Ceiling(100.0 / Math.Max(1, 100 - perzentil));

        /// <summary>Die Vorgabe der Realisierungen je Perzentil: das Fünffache der Mindestzahl.</summary>
        private static int ZapfRealisierungenVorgabe(int perzentil) => 5 * ZapfMindestzahl(perzentil);

        /// <summary>
        /// Ergänzt die Gaben des Zapfprofils um die stochastische Jahresreihe (mit Seed- und Jahresvorgabe
        /// in den Daten) und die Auslegung um ihr Ensemble; gibt sie zurück.
        /// </summary>
        private static Dictionary<string, object> ZapfprofilStochastikGaben(Dictionary<string, object> gaben, int idProjekt)
        {
            if (gaben.TryGetValue(nameof(ZapfprofilDialog.Daten), out object d) && d is ZapfprofilDaten daten)
            {
                daten.SeedVorgabe ??= TwwZapfstochastik.SEED_VORGABE;
                daten.RealisierungenVorgabe ??= TwwZapfstochastik.JAHRE_VORGABE;
                daten.RealisierungenMindestens ??= TwwZapfstochastik.REALISIERUNGEN_MINDESTENS;
                daten.RealisierungenHoechstens ??= TwwZapfstochastik.REALISIERUNGEN_HOECHSTENS;
            }
            gaben[nameof(ZapfprofilDialog.Jahresreihe)] = (Func<ZapfprofilEingabeDaten, CancellationToken, Task<ZapfprofilVorschauDaten>>)((e, abbruch) =>
                Task.Run(() => ZapfprofilJahresreihe(e, Konditionierungdatenweg.Raster(idProjekt).W0, abbruch), abbruch));
            if (gaben.TryGetValue(nameof(ZapfprofilDialog.AuslegungGaben), out object a)
                && a is Func<ZapfprofilEingabeDaten, bool, IReadOnlyDictionary<string, object>> auslegung)
                gaben[nameof(ZapfprofilDialog.AuslegungGaben)] = (Func<ZapfprofilEingabeDaten, bool, IReadOnlyDictionary<string, object>>)((e, stochastisch) =>
                    AuslegungMitEnsemble(auslegung(e, stochastisch), idProjekt, e.Kopie(), stochastisch));
            return gaben;
        }

        /// <summary>
        /// Die Gaben der Auslegung mit Perzentilen und Realisierungen und dem Ensemble; stochastisch
        /// geöffnet beginnt sie stochastisch und ohne gespeichertes Ergebnis, so dass sie beim Öffnen rechnet.
        /// </summary>
        private static IReadOnlyDictionary<string, object> AuslegungMitEnsemble(IReadOnlyDictionary<string, object> alt, int idProjekt,
            ZapfprofilEingabeDaten eingabe, bool stochastisch)
        {
            var gaben = new Dictionary<string, object>(alt);
            if (alt.TryGetValue(nameof(ZapfprofilAuslegungDialog.Daten), out object d) && d is ZapfprofilAuslegungStartDaten start)
            {
                ZapfprofilAuslegungEingabeDaten anfang = (start.Eingabe ?? new ZapfprofilAuslegungEingabeDaten()).Kopie();
                if (stochastisch) anfang.Stochastisch = true;
                gaben[nameof(ZapfprofilAuslegungDialog.Daten)] = new ZapfprofilAuslegungStartDaten
                {
                    Eingabe = anfang,
                    Ergebnis = stochastisch ? null : start.Ergebnis,
                    Kontext = start.Kontext,
                    KaltwasserAuslegungC = start.KaltwasserAuslegungC,
                    Regeln = start.Regeln, RegelnGrund = start.RegelnGrund, Bezugsarten = start.Bezugsarten, Vorlagen = start.Vorlagen,
                    Vorlagenkategorien = start.Vorlagenkategorien, Regelkategorien = start.Regelkategorien, NameVorschlag = start.NameVorschlag,
                    Perzentile = ZAPF_PERZENTILE.ToList(),
                    PerzentilVorgabe = ZAPF_PERZENTIL_VORGABE,
                    RealisierungenMindestens = TwwZapfstochastik.REALISIERUNGEN_MINDESTENS,
                    RealisierungenHoechstens = TwwZapfstochastik.REALISIERUNGEN_HOECHSTENS,
                    RealisierungenVorgabe = ZAPF_PERZENTILE.ToDictionary(p => p, ZapfRealisierungenVorgabe),
                    Mindestzahl = ZAPF_PERZENTILE.ToDictionary(p => p, ZapfMindestzahl),
                };
            }
            gaben[nameof(ZapfprofilAuslegungDialog.StochastischRechnen)] = (Func<ZapfprofilAuslegungEingabeDaten, CancellationToken, Task<ZapfprofilAuslegungDaten>>)((a, abbruch) =>
                Task.Run(() => ZapfprofilEnsemble(idProjekt, eingabe, a, abbruch), abbruch));
            return gaben;
        }

        /// <summary>Eine Zone mit Bedarf: ihre Position, ihr Name, ihre deterministische Stundenreihe und ihre Zapfart.</summary>
        private sealed record StochastikZone(int Position, string Name, double[] Reihe, TwwZapfstochastik.Zapfart Art);

        /// <summary>
        /// Die Zonen mit Bedarf und Zapfart; <paramref name="grund"/> nennt die erste Zone mit Bedarf, aber
        /// ohne Zapfkategorien oder Temperaturen, oder dass keine Zone Bedarf trägt (dann leer zurück).
        /// </summary>
        private static List<StochastikZone> StochastikZonen(ZapfprofilEingabeDaten eingabe, int wochentag0, out string grund)
        {
            grund = "";
            var zonen = new List<StochastikZone>();
            for (int i = 0; i < eingabe.Zonen.Count; i++)
            {
                ZapfprofilZoneDaten z = eingabe.Zonen[i];
                double[]? reihe = z.Bezugsmenge is double m ? TwwZonenbedarf.Zonenreihe(z.IdNutzungsart, m, (int)z.Niveau, wochentag0) : null;
                if (reihe == null) continue;
                TwwZapfstochastik.Zapfart? art = TwwZapfstochastik.ZapfartLesen(z.IdNutzungsart, z.Angaben?.ZapftemperaturC, z.Angaben?.KaltwasserMittelC);
                if (art == null)
                {
                    grund = (z.Name ?? "") + ": " + Resource.ZPG_AUSHINW_STOCHASTIK_NICHT_RECHENBAR;
                    return new List<StochastikZone>();
                }
                zonen.Add(new StochastikZone(i, z.Name ?? "", reihe, art));
            }
            if (zonen.Count == 0) grund = Resource.ZPG_ZONE_UNVOLLSTAENDIG;
            return zonen;
        }

        /// <summary>
        /// Die stochastische Jahresreihe: so viele Jahre wie die Eingabe nennt (sonst die Vorgabe), gezogen
        /// mit ihrem Seed (sonst der Vorgabe) Zone für Zone. Je Zone und fürs Gebäude das Mittel der
        /// Jahressummen, die mittlere größte Stunde und der Abgleich mit der deterministischen Rechnung:
        /// Standardabweichung der Jahressummen, Toleranz drei Standardfehler (3·σ/√n), erfüllt, wenn das
        /// Mittel höchstens um die Toleranz abweicht (ab zwei Jahren).
        /// </summary>
        internal static ZapfprofilVorschauDaten ZapfprofilJahresreihe(ZapfprofilEingabeDaten eingabe, int wochentag0, CancellationToken abbruch)
        {
            int seed = eingabe.Seed ?? TwwZapfstochastik.SEED_VORGABE;
            int jahre = Math.Clamp(eingabe.Realisierungen ?? TwwZapfstochastik.JAHRE_VORGABE,
                TwwZapfstochastik.REALISIERUNGEN_MINDESTENS, TwwZapfstochastik.REALISIERUNGEN_HOECHSTENS);
            List<StochastikZone> zonen = StochastikZonen(eingabe, wochentag0, out string grund);
            if (zonen.Count == 0)
                return new ZapfprofilVorschauDaten { Zustand = ZapfprofilVorschauZustand.Offen, Stochastisch = true, Seed = seed, Realisierungen = jahre, Grund = grund };

            var zufall = new Random(seed);
            // Je Jahr: Summe und größte Stunde je Zone (ab Index 1) und fürs Gebäude (Index 0).
            var summen = new double[jahre, zonen.Count + 1];
            var spitzen = new double[jahre, zonen.Count + 1];
            for (int j = 0; j < jahre; j++)
            {
                abbruch.ThrowIfCancellationRequested();
                var gebaeude = new double[zonen[0].Reihe.Length];
                for (int i = 0; i < zonen.Count; i++)
                {
                    double[] jahr = TwwZapfstochastik.Jahr(zonen[i].Reihe, zonen[i].Art, zufall);
                    summen[j, i + 1] = jahr.Sum();
                    spitzen[j, i + 1] = jahr.Max();
                    for (int h = 0; h < jahr.Length && h < gebaeude.Length; h++) gebaeude[h] += jahr[h];
                }
                summen[j, 0] = gebaeude.Sum();
                spitzen[j, 0] = gebaeude.Max();
            }

            ZapfprofilAnsichtDaten Ansicht(int spalte, string titel, int idZone, double deterministisch)
            {
                double[] werte = Enumerable.Range(0, jahre).Select(j => summen[j, spalte]).ToArray();
                double mittel = werte.Average();
                double sigma = jahre > 1 ? Math.Sqrt(werte.Sum(w => (w - mittel) * (w - mittel)) / (jahre - 1)) : 0;
                double toleranz = 3 * sigma / Math.Sqrt(jahre);
                var konsistenzen = new List<ZapfprofilKonsistenzDaten>();
                if (jahre > 1)
                    konsistenzen.Add(new ZapfprofilKonsistenzDaten
                    {
                        Realisierungen = jahre, MittelKwh = mittel, DeterministischKwh = deterministisch, StandardabweichungKwh = sigma, ToleranzKwh = toleranz,
                        Abweichung = deterministisch > 0 ? (mittel - deterministisch) / deterministisch : null,
                        Erfuellt = Math.Abs(mittel - deterministisch) <= toleranz,
                    });
                return new ZapfprofilAnsichtDaten
                {
                    Titel = titel, IdZone = idZone,
                    Kennzahlen = new ZapfprofilKennzahlenDaten
                    {
                        JahresbedarfZapfungKwh = mittel, JahresbedarfGesamtKwh = mittel, TagesmittelZapfungKwh = mittel / 365,
                        GroessterStundenwertKw = Enumerable.Range(0, jahre).Average(j => spitzen[j, spalte]),
                    },
                    Konsistenzen = konsistenzen,
                };
            }

            double[] det = zonen.Select(z => z.Reihe.Sum()).ToArray();
            var ansichten = new List<ZapfprofilAnsichtDaten> { Ansicht(0, "", 0, det.Sum()) };
            for (int i = 0; i < zonen.Count; i++)
                ansichten.Add(Ansicht(i + 1, zonen[i].Name, eingabe.Zonen[zonen[i].Position].Id, det[i]));
            double gesamt = ansichten[0].Kennzahlen.JahresbedarfZapfungKwh;
            return new ZapfprofilVorschauDaten
            {
                Zustand = ZapfprofilVorschauZustand.Gerechnet,
                Stochastisch = true, Seed = seed, Realisierungen = jahre,
                Zonen = zonen.Select((z, i) => new ZapfprofilZonenwertDaten
                {
                    Position = z.Position, JahresbedarfZapfungKwh = ansichten[i + 1].Kennzahlen.JahresbedarfZapfungKwh,
                    Anteil = gesamt > 0 ? ansichten[i + 1].Kennzahlen.JahresbedarfZapfungKwh / gesamt : null, Rechenweg = ZapfprofilZonenrechenweg.Katalog,
                }).ToList(),
                Ansichten = ansichten,
                Summe = ansichten[0],
            };
        }

        /// <summary>
        /// Das Ensemble der Auslegung: die deterministische Summenlinie (<see cref="ZapfprofilSummenlinie"/>)
        /// und dazu so viele gezogene Auslegungstage wie die Eingabe nennt (sonst die Vorgabe zum Perzentil),
        /// mit dem Vorgabe-Seed. Je gezogenem Tag das Speichervolumen der Summenlinie mit derselben Ladung (ohne
        /// eigene Ladeleistung der Tagesbedarf des gezogenen Tags durch das Fenster); deckt eine eigene Leistung
        /// den Tag nicht, ist er ohne Nachweis (+∞). Das Perzentil nach dem nächsten Rang gibt Volumen,
        /// Stunden- und Minutenspitze; das Stundenband (P5, P95, Minimum, Maximum) und der Vertretertag (der
        /// Tag am Rang des Perzentils) gehen an den Tagesgang.
        /// </summary>
        internal static ZapfprofilAuslegungDaten ZapfprofilEnsemble(int idProjekt, ZapfprofilEingabeDaten eingabe, ZapfprofilAuslegungEingabeDaten a, CancellationToken abbruch)
        {
            double kaltC = BrauchwasserKaltwasserCtrl.Wirksam(idProjekt);
            double? speicherProjektC = Speichertemperatur(idProjekt);
            ZapfprofilAuslegungDaten det = ZapfprofilSummenlinie(eingabe, a, speicherProjektC, kaltC, Konditionierungdatenweg.Raster(idProjekt).W0);
            if (det.Gruppen.Count == 0) return det;
            List<StochastikZone> zonen = StochastikZonen(eingabe, Konditionierungdatenweg.Raster(idProjekt).W0, out string grund);
            if (zonen.Count == 0)
                return new ZapfprofilAuslegungDaten { Zustand = ZapfprofilAuslegungZustand.Offen, Stochastisch = true, Grund = grund };

            // Der Auslegungstag wie in der Summenlinie: der Tag mit dem größten Bedarf aller Zonen.
            int tage = zonen[0].Reihe.Length / 24, tag = 0;
            double Tagesbedarf(int t) => zonen.Sum(z => z.Reihe.Skip(t * 24).Take(24).Sum());
            for (int t = 1; t < tage; t++)
                if (Tagesbedarf(t) > Tagesbedarf(tag)) tag = t;

            int perzentil = a.Perzentil ?? ZAPF_PERZENTIL_VORGABE;
            int anzahl = Math.Clamp(a.RealisierungenAuslegung ?? ZapfRealisierungenVorgabe(perzentil),
                TwwZapfstochastik.REALISIERUNGEN_MINDESTENS, TwwZapfstochastik.REALISIERUNGEN_HOECHSTENS);
            double laenge = a.LadefensterH is > 0 and <= 24 ? a.LadefensterH.Value : 24;
            double beginn = a.LadefensterBeginnH is >= 0 and < 24 ? a.LadefensterBeginnH.Value : 0;
            bool eigeneLeistung = !a.LadeAuto && a.LadeManuellKw is > 0;
            var temperaturen = TrinkwasserspeicherFestwerte.Wirksam(0, null, a.SpeicherC ?? speicherProjektC ?? 60.0, kaltC, 0);
            double spreizung = temperaturen.HalteC - temperaturen.KaltwasserC;

            var zufall = new Random(TwwZapfstochastik.SEED_VORGABE);
            var gezogen = new double[anzahl][];
            var volumen = new double[anzahl];
            var leistungen = new double[anzahl];
            var stundenspitzen = new double[anzahl];
            var minutenspitzen = new double[anzahl];
            for (int r = 0; r < anzahl; r++)
            {
                abbruch.ThrowIfCancellationRequested();
                var stunden = new double[24];
                var minuten = new double[1440];
                foreach (StochastikZone z in zonen)
                    TwwZapfstochastik.Tag(z.Reihe.AsSpan(tag * 24, 24), z.Art, zufall, stunden, minuten);
                double bedarf = stunden.Sum();
                double leistung = eigeneLeistung ? a.LadeManuellKw!.Value : bedarf / laenge;
                double? kapazitaet = Speicherkapazitaet(stunden, leistung, beginn, laenge);
                gezogen[r] = stunden;
                leistungen[r] = leistung;
                volumen[r] = kapazitaet is double k && spreizung > 0
                    ? Math.Ceiling(k * 1000.0 / (TrinkwasserspeicherFestwerte.CW_WH_JE_LITER_K * spreizung)) : double.PositiveInfinity;
                stundenspitzen[r] = stunden.Max();
                minutenspitzen[r] = minuten.Max();
            }

            double wert = TwwZapfstochastik.Perzentil(volumen, perzentil);
            int vertreter = Enumerable.Range(0, anzahl).OrderBy(r => volumen[r]).ElementAt(
                Math.Clamp((int)Math.Ceiling(perzentil / 100.0 * anzahl) - 1, 0, anzahl - 1));
            double[] Band(double p) => Enumerable.Range(0, 24).Select(h => TwwZapfstochastik.Perzentil(gezogen.Select(s => s[h]).ToList(), p)).ToArray();
            var ergebnis = new ZapfprofilPerzentilDaten
            {
                Perzentil = perzentil, Realisierungen = anzahl, Seed = TwwZapfstochastik.SEED_VORGABE,
                Wert = wert, Volumen = true, LeistungKw = TwwZapfstochastik.Perzentil(leistungen, perzentil),
                StundenspitzeKw = TwwZapfstochastik.Perzentil(stundenspitzen, perzentil),
                MinutenspitzeKw = TwwZapfstochastik.Perzentil(minutenspitzen, perzentil),
                StundeP5 = Band(5), StundeP95 = Band(95), StundeMinimum = Band(0), StundeMaximum = Band(100),
                VertreterKw = gezogen[vertreter], VertreterNummer = vertreter + 1,
                Mindestzahl = ZapfMindestzahl(perzentil), Belastbar = anzahl >= ZapfMindestzahl(perzentil),
                Datum = new DateTime(2001, 1, 1).AddDays(tag).ToString("dd.MM.", CultureInfo.CurrentCulture), Tag = tag + 1,
                OhneNachweis = volumen.Count(double.IsPositiveInfinity),
                Streuband = ZAPF_PERZENTILE.Select(p => (p, TwwZapfstochastik.Perzentil(volumen, p))).ToList(),
                Minimum = volumen.Min(), Maximum = volumen.Max(), Einheiten = zonen.Count,
                // Die Spitze je Einheit (Zone) und nach der Wurzelregel hochgerechnet: je Einheit · √N.
                SpitzeJeEinheitKw = TwwZapfstochastik.Perzentil(minutenspitzen, perzentil) / zonen.Count,
                SpitzeJeEinheitZone = string.Join(", ", zonen.Select(z => z.Name)),
                WurzelNKw = TwwZapfstochastik.Perzentil(minutenspitzen, perzentil) / zonen.Count * Math.Sqrt(zonen.Count),
            };
            ZapfprofilAuslegungsgruppeDaten g = det.Gruppen[0];
            var gruppe = new ZapfprofilAuslegungsgruppeDaten
            {
                Zonen = g.Zonen, ZonenAusserhalb = g.ZonenAusserhalb, SpitzenUnterschaetzt = g.SpitzenUnterschaetzt,
                Topologie = g.Topologie, Speicher = g.Speicher, Bedarfstag = g.Bedarfstag, SpeicherC = g.SpeicherC,
                SpeicherCHerkunft = g.SpeicherCHerkunft, Hauptwert = g.Hauptwert, LadezeitH = g.LadezeitH, SummenlinieModell = g.SummenlinieModell,
                Empfehlung = g.Empfehlung, PerzentilErgebnis = ergebnis, Perzentil = new ZapfprofilKarteDaten { Stand = ZapfprofilKartenstand.Gerechnet },
                Vergleich = ZapfprofilVergleichMitEnsemble(g.Vergleich, ergebnis),
            };
            return new ZapfprofilAuslegungDaten
            {
                Zustand = ZapfprofilAuslegungZustand.Gerechnet, Stochastisch = true,
                Gruppen = new List<ZapfprofilAuslegungsgruppeDaten> { gruppe },
                Punktgruppe = det.Punktgruppe != null ? gruppe : null,
            };
        }

        /// <summary>
        /// Die Speicherkapazität [kWh] eines Tages nach der Summenlinie: max(L − Q) − min(L − Q) über die Stunden
        /// (mit t = 0) bei fester Leistung im Ladefenster; null, wenn die Ladung den Tag nicht deckt.
        /// </summary>
        private static double? Speicherkapazitaet(double[] stunden, double leistung, double beginn, double laenge)
        {
            double zapf = 0, lade = 0, hoechst = 0, tiefst = 0;
            for (int h = 0; h < 24; h++)
            {
                double imFenster = Enumerable.Range(0, 2).Sum(versatz =>
                    Math.Max(0, Math.Min(h + 1, beginn + laenge - 24 * versatz) - Math.Max(h, beginn - 24 * versatz)));
                zapf += stunden[h];
                lade += leistung * Math.Min(1, imFenster);
                hoechst = Math.Max(hoechst, lade - zapf);
                tiefst = Math.Min(tiefst, lade - zapf);
            }
            return lade >= zapf - 1e-9 ? hoechst - tiefst : null;
        }
    }
}
