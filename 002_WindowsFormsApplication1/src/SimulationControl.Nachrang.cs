using System;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>Der Lesepunkt vom Stundenanfang (<see cref="Kaskadenkontext.BoosterLesepunkt"/>).</summary>
        public const string LESEPUNKT_DAVOR = "Davor";

        /// <summary>Der Lesepunkt nach der vorrangigen Anlage.</summary>
        public const string LESEPUNKT_DANACH = "Danach";

        internal sealed partial class Laufergebnis
        {
            /// <summary>
            /// Der Kontext des nachrangigen Ladens (Puffer und Lesepunkt des Boosters); <c>null</c>,
            /// solange nicht gelesen oder wenn das Projekt keinen Booster führt.
            /// </summary>
            public Kaskadenkontext Nachrang;
            public bool NachrangGelesen;
            /// <summary>Die Außentemperatur je Stunde für den Arbeitspunkt des Boosters.</summary>
            public double[] NachrangAussen;
        }

        internal sealed partial class Laufanlage
        {
            /// <summary>
            /// Die Wärme je Stunde, mit der die Wärmepumpe einen Puffer nachlud [kWh]: sie ist Teil
            /// ihrer <see cref="Waerme"/> (Erzeugung), deckt aber erst mit der Entladung des Puffers.
            /// </summary>
            public double[] Pufferladung = new double[STUNDEN_JAHR];
        }

        /// <summary>
        /// Der Lesepunkt der Booster-Wärmepumpe aus dem Einstellungssatz
        /// (<c>Tab_Einstellungen.Booster_Lesepunkt</c>, Schritt 393): <see cref="LESEPUNKT_DAVOR"/>
        /// oder <see cref="LESEPUNKT_DANACH"/>; ohne Angabe „Davor“, die Vorgabe der Konfiguration
        /// (<see cref="Kaskadenkontext.BoosterLesepunkt"/>); <c>null</c> ohne die Spalte (kein Booster).
        /// </summary>
        internal static string BoosterLesepunktLesen(int idProjekt)
        {
            if (idProjekt <= 0 || !BoosterLesepunktSchema.Vollstaendig()) return null;
            string wert = StilleDb.Text(StilleDb.Scalar(
                "SELECT \"Booster_Lesepunkt\" FROM \"Tab_Einstellungen\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("@p", idProjekt)))?.Trim();
            return wert == LESEPUNKT_DANACH ? wert : LESEPUNKT_DAVOR;
        }

        /// <summary>
        /// Nach der Kaskade lädt die Booster-Wärmepumpe (die Wärmepumpen der Deckungsfolge, in
        /// ihrer Folge) einen Puffer nach, den eine Solaranlage lädt und dessen Füllstand unter die
        /// Einschaltschwelle fiel, bis zur Schwelle der nachrangigen Erzeuger
        /// (<see cref="SimulationPufferspeicher.SchwelleAusNachrang"/>), mit der Leistung, die ihr
        /// in der Stunde bleibt. Den Füllstand liest sie am Lesepunkt des Projekts
        /// (<see cref="Kaskadenkontext.BoosterLesepunkt"/>): „Davor“ vom Stundenanfang,
        /// „Danach“ nach der vorrangigen Anlage (Solarertrag und Entladung der Stunde). Dazwischen
        /// hält sie ihren Zustand (<see cref="SimulationPufferspeicher.LaedtGerade"/>). Ohne
        /// Lesepunkt, ohne Puffer oder ohne Wärmepumpe lädt nichts nach.
        /// </summary>
        static partial void NachrangLaden(Laufergebnis e, int h, ref double rest)
        {
            if (e.Solar == null || e.Solar.Puffer.Count == 0) return;
            if (!e.NachrangGelesen)
            {
                e.NachrangGelesen = true;
                int idProjekt = e.Solar.Puffer[0].ID_Projekt;
                string lesepunkt = BoosterLesepunktLesen(idProjekt);
                if (lesepunkt == null || !e.Anlagen.Any(a => a.Schluessel == "WAERMEPUMPE")) return;
                e.Nachrang = new Kaskadenkontext { ID_Projekt = idProjekt, BoosterLesepunkt = lesepunkt };
                e.Nachrang.AlleSpeicher.AddRange(e.Solar.Puffer.Where(p => e.Solar.Kontext.LadenOhnePV.Any(l => l.Speicher == p && l.Erzeugerart == ANLAGENART_SOLAR)));
                e.NachrangAussen = Aussentemperatur(idProjekt);
            }
            if (e.Nachrang == null) return;
            double aussen = e.NachrangAussen != null && h < e.NachrangAussen.Length ? e.NachrangAussen[h] : double.NaN;
            foreach (SimulationPufferspeicher p in e.Nachrang.AlleSpeicher)
            {
                if (!(p.Q_max > 0)) continue;
                double gelesen = e.Nachrang.BoosterLesepunkt == LESEPUNKT_DAVOR ? (h > 0 ? p.SOC_stuendlich[h - 1] : 0) : p.SOC;
                if (gelesen <= p.Q_max * p.SchwelleEin) p.LaedtGerade = true;
                if (!p.LaedtGerade) continue;
                double menge = p.Q_max * p.SchwelleAusNachrang - gelesen;
                foreach (Laufanlage a in e.Anlagen)
                {
                    if (!(menge > 0)) break;
                    if (a.Schluessel != "WAERMEPUMPE" || a.Gesperrt(h)) continue;
                    double frei = a.Arbeitspunkt(h, aussen).LeistungKw - a.Waerme[h];
                    if (!(frei > 0)) continue;
                    double geladen = Solarlauf.Buchen(p, a.IdAnlage, h, p.Laden(Math.Min(menge, frei), h));
                    if (!(geladen > 0)) break;
                    a.Pufferladung[h] += a.Decken(h, geladen, aussen);
                    menge -= geladen;
                }
                if (!(menge > 0) || Rechenrand.SchwelleErreicht(p.SOC, p.Q_max * p.SchwelleAusNachrang)) p.LaedtGerade = false;
                // Die Stunde ist schon abgeschlossen; ihr Füllstand nimmt die Nachladung auf.
                p.SOC_stuendlich[h] = p.SOC;
            }
        }
    }
}
