using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        internal sealed partial class Laufanlage
        {
            /// <summary>Die Kennlinie des Kessels und ihr Betrieb im Lauf; <c>null</c> sonst (auch beim Elektrokessel).</summary>
            public Kessellauf Kessel;
        }

        /// <summary>
        /// Die Kennlinie eines Kessels aus seiner Kopie (<c>Tab_Heizkessel</c>): Wirkungsgrad bei 30 % Last,
        /// Mindestleistung [kW], Anfahrverlust [kWh] und Mindestlaufzeit [min], die Brennwertkennlinie mit dem
        /// Rücklauf je Stunde; dazu, was <see cref="KesselbetriebRechnen"/> aus ihr macht.
        /// </summary>
        internal sealed class Kessellauf
        {
            /// <summary>Nennleistung mal Anzahl [kW].</summary>
            public double LeistungKw;
            /// <summary>Der Wirkungsgrad bei 30 % Last als Faktor; <c>null</c> ohne Angabe.</summary>
            public double? Teillast30;
            public double MindestleistungKw, AnfahrverlustKwh;
            public int MindestlaufzeitMin;
            /// <summary>Ein Brennwertkessel mit belegter Brennwertkennlinie.</summary>
            public bool Brennwertkennlinie;
            /// <summary>Der Rücklauf der Stunde: der des Heizkreises, in Stunden ohne ihn der Auslegungsrücklauf [°C].</summary>
            public Func<int, double> Ruecklauf;

            /// <summary>Die Starts: in Stunden, in denen er taktet, die des Taktens, sonst einer je Stunde mit Wärme nach einer ohne.</summary>
            public int Starts;
            public int Stunden, Taktstunden, Brennwertstunden, Ruecklaufstunden;
            public double WaermeKwh, BrennstoffKwh, TeillastMehrKwh, AnfahrverlustSummeKwh, BrennwertWaermeKwh, BrennwertMehrKwh, RuecklaufSumme, RuecklaufWaermeKwh;

            /// <summary>
            /// Die Kennlinie der Kopie <paramref name="k"/>; ohne Mindestlaufzeit gelten 30 min. Der Auslegungsrücklauf ist der
            /// der Anlage <paramref name="anlage"/> (Seite Heizkessel, „Auslegung für Verteilung“), ohne ihn der der Kopie.
            /// </summary>
            public static Kessellauf Lesen(DataRow k, double leistungKw, double[] kreisRuecklauf, DataRow anlage = null)
            {
                double teil = Kesselkennlinie.WirkungsgradAlsFaktor(StilleDb.Kommazahl(StilleDb.Feld(k, "Wirkungsgrad_Teillast30")));
                double auslegung = StilleDb.Kommazahl(StilleDb.Feld(anlage, "Ruecklauf") ?? StilleDb.Feld(k, "Ruecklauf"), double.NaN);
                return new Kessellauf
                {
                    LeistungKw = leistungKw,
                    Teillast30 = teil > 0 ? teil : null,
                    MindestleistungKw = StilleDb.Kommazahl(StilleDb.Feld(k, "Mindestleistung")),
                    AnfahrverlustKwh = StilleDb.Kommazahl(StilleDb.Feld(k, "Anfahrverlust_kWh")),
                    MindestlaufzeitMin = StilleDb.Zahl(StilleDb.Feld(k, "Mindestlaufzeit_min"), 30),
                    Brennwertkennlinie = StilleDb.Zahl(StilleDb.Feld(k, "Brennwert")) != 0 && StilleDb.Zahl(StilleDb.Feld(k, "Kennlinie_Brennwert")) != 0,
                    Ruecklauf = h => kreisRuecklauf != null && h < kreisRuecklauf.Length && !double.IsNaN(kreisRuecklauf[h]) ? kreisRuecklauf[h] : auslegung,
                };
            }
        }

        /// <summary>
        /// Der Betrieb jedes Kessels nach seiner Kennlinie, wenn alles gedeckt ist, was ihn in der Stunde laufen ließ
        /// (Kaskade, Puffer, Desinfektion, Sorptionsantrieb): sein Brennstoff in jeder Stunde mit Wärme ist die Wärme (ohne die aus
        /// einem Wärmespeicher als Quelle, <see cref="WaermequelleEinrichten"/>)
        /// durch den Wirkungsgrad bei der Last der Stunde (Wärme durch <see cref="Kessellauf.LeistungKw"/>), linear
        /// zwischen dem Wert bei 30 % und dem Nennwirkungsgrad wie das Kennlinienbild des Editors
        /// (<see cref="ProjektDatenquelle.Kennlinienwert"/>), darunter der Wert bei 30 %, ohne ihn der Nennwirkungsgrad.
        /// Unter der Mindestleistung taktet er (<see cref="Kesselkennlinie.StartsImTakt"/>), sonst startet er einmal je Einschalten
        /// seines Brenners (nach einer Stunde ohne eigene Wärme);
        /// jeder Start kostet den Anfahrverlust. Ein Brennwertkessel mit Brennwertkennlinie hat den Brennwertgewinn
        /// (<see cref="Kesselkennlinie.Brennwert"/>) nur in Stunden mit dem Rücklauf unter dem Taupunkt des Abgases; in den
        /// anderen geht sein Wirkungsgrad um ihn zurück, der Mehrbrennstoff ist der Brennwert-Mehrbrennstoff.
        /// </summary>
        internal static void KesselbetriebRechnen(IEnumerable<Laufanlage> folge)
        {
            foreach (Laufanlage a in folge.Where(a => a.Kessel != null))
            {
                Kessellauf k = a.Kessel;
                var (taupunkt, gewinn) = Kesselkennlinie.Brennwert(StilleDb.Zahl(a.Brennstoff));
                for (int h = 0; h < STUNDEN_JAHR; h++)
                {
                    double q = a.Waerme[h] - a.Quellwaerme[h];
                    if (!(q > 0)) { a.Brennstoffeinsatz[h] = 0; continue; }
                    double last = k.LeistungKw > 0 ? Math.Max(30, q / k.LeistungKw * 100) : 100;
                    double eta = ProjektDatenquelle.Kennlinienwert(a.Nutzungsgrad, k.Teillast30, 30, last);
                    k.TeillastMehrKwh += q / eta - q / a.Nutzungsgrad;
                    double ruecklauf = k.Ruecklauf(h);
                    if (k.Brennwertkennlinie && !double.IsNaN(ruecklauf))
                    {
                        k.Ruecklaufstunden++;
                        k.RuecklaufSumme += ruecklauf;
                        k.RuecklaufWaermeKwh += q;
                        if (ruecklauf < taupunkt) { k.Brennwertstunden++; k.BrennwertWaermeKwh += q; }
                        else { k.BrennwertMehrKwh += q / (eta - gewinn) - q / eta; eta -= gewinn; }
                    }
                    int takt = q < k.MindestleistungKw ? Kesselkennlinie.StartsImTakt(q, k.MindestleistungKw, k.MindestlaufzeitMin) : 0;
                    if (takt > 0) k.Taktstunden++;
                    int starts = takt > 0 ? takt : h == 0 || !(a.Waerme[h - 1] - a.Quellwaerme[h - 1] > 0) ? 1 : 0;
                    k.Starts += starts;
                    k.AnfahrverlustSummeKwh += starts * k.AnfahrverlustKwh;
                    a.Brennstoffeinsatz[h] = q / eta + starts * k.AnfahrverlustKwh;
                    k.Stunden++;
                    k.WaermeKwh += q;
                    k.BrennstoffKwh += a.Brennstoffeinsatz[h];
                }
            }
        }

        /// <summary>
        /// Schreibt den Betrieb jedes Kessels nach seiner Kennlinie in seine Zeile in <c>Tab_ErgebnisHeizkesselModul</c>
        /// (Schritt <see cref="ErgebnisKesselbetriebSchema.SCHRITT"/>): Wirkungsgrad im Betrieb (Wärme durch Brennstoff
        /// der Stunden mit Wärme) und Laststufe (Wärme durch Stunden mal Leistung) jedes Kessels, der nach seiner Kennlinie lief,
        /// ohne Wert bei 30 % mit dem Nennwirkungsgrad als Vorgabe; die Brennwertanteile in Prozent der Stunden mit Rücklauf bzw. ihrer Wärme.
        /// </summary>
        private static void KesselbetriebSchreiben(DbVorgang v, int id, Laufergebnis e)
        {
            if (!ErgebnisKesselbetriebSchema.Vollstaendig()) return;
            foreach (Laufanlage a in e.Anlagen.Where(a => a.Kessel is { Stunden: > 0 }))
            {
                Kessellauf k = a.Kessel;
                v.Ausfuehren("UPDATE \"Tab_ErgebnisHeizkesselModul\" SET \"Kennlinie\" = ?, \"Teillastwirkungsgrad\" = ?, \"Teillastvorgabe\" = ?, "
                    + "\"Wirkungsgrad_Betrieb\" = ?, \"Laststufe\" = ?, \"Teillast_Mehrbrennstoff\" = ?, \"Taktstunden\" = ?, \"Anfahrverlust\" = ?, "
                    + "\"Brennwertkennlinie\" = ?, \"Ruecklauf_Mittel\" = ?, \"Brennwert_Stunden\" = ?, \"Brennwert_Waerme\" = ?, \"Brennwert_Mehrbrennstoff\" = ? "
                    + "WHERE \"ID_Ergebnis\" = ? AND \"ID_Anlage\" = ?",
                    new DbParam("@k", 1), new DbParam("@t", k.Teillast30 ?? a.Nutzungsgrad),
                    new DbParam("@tv", k.Teillast30.HasValue ? 0 : 1), new DbParam("@wb", k.WaermeKwh / k.BrennstoffKwh),
                    new DbParam("@ls", k.LeistungKw > 0 ? k.WaermeKwh / (k.Stunden * k.LeistungKw) : 0),
                    new DbParam("@tm", k.TeillastMehrKwh), new DbParam("@ts", k.Taktstunden), new DbParam("@av", k.AnfahrverlustSummeKwh),
                    new DbParam("@bk", k.Brennwertkennlinie && k.Ruecklaufstunden > 0 ? 1 : 0),
                    new DbParam("@rm", k.Ruecklaufstunden > 0 ? k.RuecklaufSumme / k.Ruecklaufstunden : 0),
                    new DbParam("@bs", k.Ruecklaufstunden > 0 ? 100.0 * k.Brennwertstunden / k.Ruecklaufstunden : 0),
                    new DbParam("@bw", k.RuecklaufWaermeKwh > 0 ? 100.0 * k.BrennwertWaermeKwh / k.RuecklaufWaermeKwh : 0),
                    new DbParam("@bm", k.BrennwertMehrKwh), new DbParam("@e", id), new DbParam("@a", a.IdAnlage));
            }
        }
    }
}
