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
            /// <summary>Die Kennlinie des BHKW und ihr Betrieb im Lauf; <c>null</c> sonst (auch ohne elektrische Leistung).</summary>
            public Bhkwlauf Bhkw;
            /// <summary>
            /// Die untere Leistungsgrenze des BHKW [kW] (<see cref="BhkwGrenzeProzent"/>): darunter läuft es in der Stunde nicht,
            /// mit Taktangaben (<see cref="Bhkwlauf.MitTakten"/>) taktet es darunter.
            /// </summary>
            public double MindestlastKw;
        }

        /// <summary>
        /// Die untere Leistungsgrenze eines BHKW [%]: die seines Moduls (<c>Tab_BHKW.Grenzleistung</c>), ohne sie die des
        /// Projekts (<c>Tab_Einstellungen.Leistungsgrenze</c>, ohne Wert <see cref="BhkwLeistungsgrenzeVorgabe.VORGABE_PROZENT"/>).
        /// </summary>
        private static double BhkwGrenzeProzent(DataRow b, object idProjekt)
        {
            double modul = StilleDb.Kommazahl(StilleDb.Feld(b, "Grenzleistung"));
            if (modul > 0) return modul;
            object p = DataRepository.ExecuteScalar("SELECT \"" + BhkwLeistungsgrenzeVorgabe.SPALTE + "\" FROM \"" + BhkwLeistungsgrenzeVorgabe.TABELLE
                + "\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", idProjekt));
            return p == null || p is DBNull ? BhkwLeistungsgrenzeVorgabe.VORGABE_PROZENT : StilleDb.Kommazahl(p);
        }

        /// <summary>
        /// Die Kennlinie eines BHKW aus seiner Kopie (<c>Tab_BHKW</c>) wie das Kennlinienbild des Editors
        /// (<see cref="ProjektDatenquelle.BhkwKennlinienbild"/>): elektrischer und thermischer Wirkungsgrad bei Volllast und
        /// bei 50 % (ohne einen von ihnen der Volllastwert), ihre Summe bei halber Last als Gesamtwirkungsgrad,
        /// Anfahrverlust [kWh] und Mindestlaufzeit [min]; dazu, was <see cref="BhkwbetriebRechnen"/> aus ihr macht.
        /// </summary>
        internal sealed class Bhkwlauf
        {
            /// <summary>Elektrische Leistung mal Anzahl [kW].</summary>
            public double PelKw;
            /// <summary>Der Gesamtwirkungsgrad bei 50 % als Faktor; <c>null</c> ohne Teillastwerte.</summary>
            public double? Teillast50;
            /// <summary>Elektrischer und thermischer Wirkungsgrad bei Volllast und bei 50 % als Faktoren; bei 50 % <c>null</c> ohne Angabe.</summary>
            public double El, Th;
            public double? El50, Th50;
            public double AnfahrverlustKwh;
            public int MindestlaufzeitMin;
            /// <summary>Die Wärme der Stromführung über den Bedarf je Stunde [kWh].</summary>
            public double[] Ueberschuss = new double[STUNDEN_JAHR];

            public int Starts;
            public double TeillastMehrKwh, AnfahrverlustSummeKwh;

            public bool MitKennlinie => Teillast50.HasValue;
            /// <summary>Hat das BHKW Taktangaben (Anfahrverlust oder Mindestlaufzeit)?</summary>
            public bool MitTakten => AnfahrverlustKwh > 0 || MindestlaufzeitMin > 0;

            /// <summary>Die Kennlinie der Kopie <paramref name="b"/>.</summary>
            public static Bhkwlauf Lesen(DataRow b, double pelKw)
            {
                double Faktor(string spalte) => Kesselkennlinie.WirkungsgradAlsFaktor(StilleDb.Kommazahl(StilleDb.Feld(b, spalte)));
                double el = Faktor("Wirkungsgrad_el"), th = Faktor("Wirkungsgrad_th"), el50 = Faktor("Wirkungsgrad_el_Teillast50"), th50 = Faktor("Wirkungsgrad_th_Teillast50");
                return new Bhkwlauf
                {
                    PelKw = pelKw,
                    El = el, Th = th, El50 = el50 > 0 ? el50 : null, Th50 = th50 > 0 ? th50 : null,
                    Teillast50 = el > 0 && th > 0 && (el50 > 0 || th50 > 0) ? (el50 > 0 ? el50 : el) + (th50 > 0 ? th50 : th) : null,
                    AnfahrverlustKwh = StilleDb.Kommazahl(StilleDb.Feld(b, "Anfahrverlust_kWh")),
                    MindestlaufzeitMin = StilleDb.Zahl(StilleDb.Feld(b, "Mindestlaufzeit_min")),
                };
            }
        }

        /// <summary>
        /// Der Betrieb jedes BHKW nach seiner Kennlinie, wenn Wärme und Strom jeder Stunde feststehen (auch die der
        /// Stromführung mit ihrer Überschusswärme): bei der elektrischen Last der Stunde (Strom nach dem Volllastverhältnis
        /// durch <see cref="Bhkwlauf.PelKw"/>) ist sein Brennstoff mit Kennlinie die Wärme durch den thermischen Wirkungsgrad,
        /// sein Strom dieser Brennstoff mal dem elektrischen, beide linear zwischen dem Wert bei 50 % und dem Volllastwert
        /// (<see cref="ProjektDatenquelle.Kennlinienwert"/>) wie die beiden Kennlinien des Editors; ohne Kennlinie Wärme plus
        /// Strom durch den Gesamtwirkungsgrad. Unter 50 % taktet es bei halber Last, unter einer höheren unteren Leistungsgrenze
        /// (<see cref="Laufanlage.MindestlastKw"/>) bei dieser; mit Taktangaben kostet jeder Start
        /// (<see cref="Kesselkennlinie.StartsImTakt"/> mit der Mindestlaufzeit, ohne sie 30 min) den Anfahrverlust.
        /// </summary>
        internal static void BhkwbetriebRechnen(IEnumerable<Laufanlage> folge)
        {
            foreach (Laufanlage a in folge.Where(a => a.Bhkw != null))
            {
                Bhkwlauf b = a.Bhkw;
                double stufe = Math.Max(50, a.MindestlastKw * a.Stromkennzahl / b.PelKw * 100);
                for (int h = 0; h < STUNDEN_JAHR; h++)
                {
                    double el = a.Strom[h], waerme = a.Waerme[h] + b.Ueberschuss[h];
                    if (!(el > 0)) continue;
                    double last = el / b.PelKw * 100, brennstoff = (el + waerme) / a.Nutzungsgrad;
                    if (b.MitKennlinie)
                    {
                        brennstoff = waerme / ProjektDatenquelle.Kennlinienwert(b.Th, b.Th50, 50, Math.Max(stufe, last));
                        el = a.Strom[h] = brennstoff * ProjektDatenquelle.Kennlinienwert(b.El, b.El50, 50, Math.Max(stufe, last));
                    }
                    b.TeillastMehrKwh += brennstoff - (el + waerme) / a.Nutzungsgrad;
                    int starts = b.MitTakten && last < stufe ? Kesselkennlinie.StartsImTakt(el, b.PelKw * stufe / 100, b.MindestlaufzeitMin > 0 ? b.MindestlaufzeitMin : 30) : 0;
                    b.Starts += starts;
                    b.AnfahrverlustSummeKwh += starts * b.AnfahrverlustKwh;
                    a.Brennstoffeinsatz[h] = brennstoff + starts * b.AnfahrverlustKwh;
                }
            }
        }

        /// <summary>
        /// Schreibt den Betrieb jedes BHKW in seine Zeile in <c>Tab_ErgebnisBHKWModul</c> (Schritt
        /// <see cref="ErgebnisBhkwbetriebSchema.SCHRITT"/>): Kennlinie, Teillast-Mehrbrennstoff, Takten, Starts,
        /// Anfahrverlust und Überschusswärme [MWh].
        /// </summary>
        private static void BhkwbetriebSchreiben(DbVorgang v, int id, Laufergebnis e)
        {
            if (!ErgebnisBhkwbetriebSchema.Vollstaendig()) return;
            foreach (Laufanlage a in e.Anlagen.Where(a => a.Bhkw != null))
            {
                Bhkwlauf b = a.Bhkw;
                v.Ausfuehren("UPDATE \"Tab_ErgebnisBHKWModul\" SET \"Kennlinie\" = ?, \"Teillast_Mehrbrennstoff\" = ?, \"Takten\" = ?, \"Starts\" = ?, "
                    + "\"Anfahrverlust\" = ?, \"Waermeueberschuss\" = ? WHERE \"ID_Ergebnis\" = ? AND \"ID_Anlage\" = ?",
                    new DbParam("@k", b.MitKennlinie ? 1 : 0), new DbParam("@tm", b.TeillastMehrKwh), new DbParam("@t", b.MitTakten ? 1 : 0),
                    new DbParam("@s", b.Starts), new DbParam("@av", b.AnfahrverlustSummeKwh), new DbParam("@u", Mwh(b.Ueberschuss)),
                    new DbParam("@e", id), new DbParam("@a", a.IdAnlage));
            }
        }
    }
}
