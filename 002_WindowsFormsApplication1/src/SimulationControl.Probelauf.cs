using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>Das Volumen [l], mit dem ein Probelauf einen Puffer dieses Threads rechnet.</summary>
        [ThreadStatic] private static Dictionary<int, double> _probevolumen;

        /// <summary>Das Probevolumen des Puffers; <c>null</c> außerhalb eines Probelaufs.</summary>
        private static double? Probevolumen(int idPuffer)
            => _probevolumen != null && _probevolumen.TryGetValue(idPuffer, out double v) ? v : null;

        /// <summary>
        /// Was ein Probelauf zeigt: je Erzeuger der Kaskade seine Starts (im Jahr und an den Heiztagen,
        /// deren Tagesmittel der Außentemperatur unter der Heizgrenze liegt), die Deckung des ersten
        /// Erzeugers am Wärmebedarf und, wenn der Puffer im Lauf rechnet, sein Füllstand je Stunde.
        /// </summary>
        internal sealed class Probelaufergebnis
        {
            public double VolumenL;
            public double DauerSekunden;
            public List<(string Erzeuger, bool Rang1, int StartsJahr, int StartsHeiztage)> Starts = new();
            public int Heiztage;
            public double? Deckung;
            /// <summary>Füllstand je Stunde als Anteil der Kapazität; <c>null</c>, wenn der Puffer nicht im Lauf rechnet.</summary>
            public double[] Fuellstand;
            /// <summary>Der erste Tag (1 …) der sieben Tage mit dem tiefsten Mittel der Außentemperatur; 0 ohne Klima.</summary>
            public int KaeltesteWocheTag;
            public int? TwsSperrstunden;
        }

        /// <summary>
        /// Was der Probelauf eines Kältespeichers zeigt: Starts der Kältemaschinen (Stunden mit Kälte
        /// nach einer ohne, wie <see cref="Betrieb"/>, dazu die Taktstarts in Teillast), Ladung,
        /// Entladung und Ladestunden des Speichers.
        /// </summary>
        internal sealed class Kaelteprobelaufergebnis
        {
            public double VolumenL;
            public double DauerSekunden;
            public int Starts;
            public double LadungKwh;
            public double EntladungKwh;
            public int Ladestunden;
        }

        /// <summary>
        /// Rechnet das Jahr des Projekts (<see cref="Laufen"/>) und danach die Kälteseite noch einmal
        /// mit einem Kältespeicher von <paramref name="volumenL"/> Litern (<see cref="SimulationPufferspeicher.InitKaelte"/>,
        /// Vor- und Rücklauf des Puffers) zwischen den Kältemaschinen der Kältefolge und dem zentralen
        /// Kältebedarf (ohne die Kälte der Split-Geräte): je Stunde decken die Maschinen in ihrer Folge,
        /// die gekoppelt angetriebenen Sorptionsmaschinen vorweg mit dem Antrieb ihrer Quellen
        /// (<see cref="AntriebDecken"/>; den Antrieb und die Ladung des Antriebspuffers im Lauf geben die Quellen dafür zurück, eine Solaranlage in ihren Überschuss),
        /// den Bedarf und laden den freien Speicher; was sie nicht decken, gibt der Speicher ab.
        /// Außerhalb des Ladefensters (<paramref name="ladefenster"/>, je Stunde des Tages; ohne es
        /// überall) entlädt der Speicher zuerst und wird nicht geladen. Schreibt kein Ergebnis.
        /// </summary>
        internal static Kaelteprobelaufergebnis Kaelteprobelauf(int idProjekt, double volumenL, int vorlaufC, int ruecklaufC, bool[] ladefenster, CancellationToken abbruch)
        {
            var uhr = Stopwatch.StartNew();
            Laufergebnis e = Laufen(idProjekt, null, abbruch);
            var klima = GebaeudeBedarfCtrl.Klimastunden(KlimaregionLesen(idProjekt));
            var antrieb = new Antriebssenken();
            List<Kaeltelauf> maschinen = KaeltemaschinenLesen(idProjekt, klima, e.Anlagen, antrieb);
            foreach (Sorptionsvorstufe v in e.Antrieb.Vorstufen)
                foreach (Laufanlage a in e.Anlagen.Where(a => v.IstJeQuelle.ContainsKey(a.IdAnlage)))
                    for (int h = 0; h < STUNDEN_JAHR; h++) a.Waerme[h] -= v.IstJeQuelle[a.IdAnlage][h];
            foreach (Solaranlage s in e.Solar?.Anlagen ?? new List<Solaranlage>())
                foreach (Sorptionsvorstufe v in e.Antrieb.Vorstufen.Where(v => v.IstJeQuelle.ContainsKey(s.IdAnlage)))
                    for (int h = 0; h < STUNDEN_JAHR; h++) e.Solar.Ueberschuss[h] += v.IstJeQuelle[s.IdAnlage][h];
            foreach (var (quelle, ladung) in e.Antrieb.Vorstufen.Where(v => v.Puffer != null).SelectMany(v => v.Puffer.LadungJeQuelleStunde))
            {
                foreach (Laufanlage a in e.Anlagen.Where(a => a.IdAnlage == quelle))
                    for (int h = 0; h < STUNDEN_JAHR; h++) a.Waerme[h] -= ladung[h];
                if (e.Solar?.Anlagen.Any(s => s.IdAnlage == quelle) == true)
                    for (int h = 0; h < STUNDEN_JAHR; h++) e.Solar.Ueberschuss[h] += ladung[h];
            }
            var speicher = new SimulationPufferspeicher { Bezeichner = "Probelauf" };
            speicher.InitKaelte(volumenL, vorlaufC, ruecklaufC, 0);
            var r = new Kaelteprobelaufergebnis { VolumenL = volumenL };
            for (int h = 0; h < STUNDEN_JAHR; h++)
            {
                abbruch.ThrowIfCancellationRequested();
                double bedarf = Math.Max(0, e.Kaeltebedarf[h] - e.KaelteDezentral.Sum(s => s.Kaelte[h]));
                bool laden = ladefenster == null || ladefenster.Length < 24 || ladefenster[h % 24];
                KaeltespeicherStunde(speicher, h, bedarf, laden, angebot =>
                {
                    double gedeckt = AntriebDecken(antrieb, e.Anlagen, h, angebot, h < klima.Count ? klima[h].Außen_Temp : double.NaN, e.Solar);
                    double rest = angebot - gedeckt;
                    foreach (Kaeltelauf k in maschinen)
                    {
                        if (!(rest > 1e-12)) break;
                        double q = k.Decken(h, rest);
                        rest -= q;
                        gedeckt += q;
                    }
                    return gedeckt;
                }, out bool geladen);
                if (geladen) r.Ladestunden++;
            }
            r.Starts = maschinen.Sum(k => Betrieb(k.Kaelte).Starts + k.Starts);
            r.LadungKwh = speicher.Ladung_gesamt;
            r.EntladungKwh = speicher.Entladung_gesamt;
            r.DauerSekunden = uhr.Elapsed.TotalSeconds;
            return r;
        }

        /// <summary>
        /// Rechnet das Jahr des Projekts mit dem Puffer <paramref name="idPuffer"/> bei
        /// <paramref name="volumenL"/> Litern (<see cref="Laufen"/>), ohne ein Ergebnis zu schreiben.
        /// Der Puffer rechnet im Lauf, wo er ihn hat: als Speicher des Solarüberschusses.
        /// </summary>
        internal static Probelaufergebnis Probelauf(int idProjekt, int idPuffer, double volumenL, double heizgrenzeC, CancellationToken abbruch)
        {
            var uhr = Stopwatch.StartNew();
            Dictionary<int, double> vorher = _probevolumen;
            _probevolumen = new Dictionary<int, double> { [idPuffer] = volumenL };
            Laufergebnis e;
            try { e = Laufen(idProjekt, null, abbruch); }
            finally { _probevolumen = vorher; }

            var klima = GebaeudeBedarfCtrl.Klimastunden(KlimaregionLesen(idProjekt));
            int tage = STUNDEN_JAHR / 24;
            var tagesmittel = new double[tage];
            for (int t = 0; t < tage; t++)
                tagesmittel[t] = klima != null && klima.Count >= (t + 1) * 24 ? Enumerable.Range(t * 24, 24).Average(h => klima[h].Außen_Temp) : double.NaN;
            bool[] heiztag = tagesmittel.Select(m => m < heizgrenzeC).ToArray();

            var r = new Probelaufergebnis { VolumenL = volumenL, Heiztage = heiztag.Count(x => x) };
            var erzeuger = e.Anlagen.Where(a => a.Schluessel != "HEIZSTAB").ToList();
            double bedarf = e.Bedarf.Sum(k => k.Sum());
            for (int i = 0; i < erzeuger.Count; i++)
            {
                double[] w = erzeuger[i].Waerme;
                int imJahr = 0, anHeiztagen = 0;
                for (int h = 0; h < STUNDEN_JAHR; h++)
                {
                    if (!(w[h] > 0) || h > 0 && w[h - 1] > 0) continue;
                    imJahr++;
                    if (heiztag[Math.Min(h / 24, tage - 1)]) anHeiztagen++;
                }
                r.Starts.Add((erzeuger[i].Bezeichner, i == 0, imJahr, anHeiztagen));
                if (i == 0 && bedarf > 0) r.Deckung = (w.Sum() - erzeuger[i].Pufferladung.Sum()) / bedarf;
            }
            SimulationPufferspeicher p = e.Solar?.Puffer.FirstOrDefault(x => x.ID_Pufferspeicher == idPuffer);
            if (p != null && p.Q_max > 0)
            {
                r.Fuellstand = p.SOC_stuendlich.Select(soc => soc / p.Q_max).ToArray();
                if (p.IstTrinkwasserspeicher) r.TwsSperrstunden = p.TwsGesperrtStunden;
            }
            if (tagesmittel.All(m => !double.IsNaN(m)))
                r.KaeltesteWocheTag = Enumerable.Range(0, tage - 6).OrderBy(t => tagesmittel.Skip(t).Take(7).Average()).First() + 1;
            r.DauerSekunden = uhr.Elapsed.TotalSeconds;
            return r;
        }
    }
}
