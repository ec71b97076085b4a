using System;
using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        internal sealed partial class Laufanlage
        {
            /// <summary>Der Wärmespeicher, aus dem die Wärmepumpe begrenzt ihre Quellwärme zieht (<c>WQ_ID_Puffer</c>); 0 sonst.</summary>
            public int WaermequellePufferId;
            /// <summary>Der Wärmespeicher des Laufs dazu, sobald gefunden (<see cref="WaermequellenStunde"/>).</summary>
            public SimulationPufferspeicher Waermequelle;
            /// <summary>Die Quellwärme je Stunde, die die Wärmepumpe dem Wärmespeicher entzog [kWh].</summary>
            public double[] Quellwaerme = new double[STUNDEN_JAHR];
        }

        /// <summary>
        /// Ist die Quelle der Wärmepumpe <paramref name="a"/> ein Wärmespeicher (Quellblatt „Pufferspeicher“, kein Kältespeicher)
        /// und nicht unbegrenzt (<c>WQ_Unbegrenzt</c>), zieht sie ihre Quellwärme (Wärme weniger Strom) aus ihm: sie gibt in einer
        /// Stunde höchstens so viel Wärme, wie sein Inhalt an Quellwärme hergibt (Wärme mal 1 − 1/COP), leer läuft sie nicht.
        /// Ein unbegrenzter Speicher bleibt die konstante Quelltemperatur (<see cref="Quellreihe"/>).
        /// </summary>
        private static void WaermequelleEinrichten(Laufanlage a, DataRow r)
        {
            int idPuffer = StilleDb.Zahl(StilleDb.Feld(r, "WQ_ID_Puffer"));
            if ((StilleDb.Text(StilleDb.Feld(r, "WQ_Typ")) ?? "").Trim() != "Pufferspeicher" || idPuffer <= 0 || a.Kaeltequelle != null
                || StilleDb.Zahl(StilleDb.Feld(r, "WQ_Unbegrenzt")) != 0 || Kaeltespeicherquelle.IstKaeltespeicher(StilleDb.Zahl(r["ID_Projekt"]), idPuffer)) return;
            a.WaermequellePufferId = idPuffer;
            var arbeitspunkt = a.Arbeitspunkt;
            a.Arbeitspunkt = (h, aussen) =>
            {
                var (leistung, cop) = arbeitspunkt(h, aussen);
                if (!(leistung > 0) || !(cop > 1)) return (leistung, cop);
                double inhalt = a.Waermequelle != null ? Math.Max(0, a.Waermequelle.SOC) : 0;
                return inhalt > 0 ? (Math.Min(leistung, inhalt / (1 - 1 / cop)), cop) : (double.NaN, double.NaN);
            };
        }

        /// <summary>
        /// Vor der Stunde <paramref name="h"/> (<paramref name="ende"/> false) findet jede Wärmepumpe mit Wärmespeicher als Quelle
        /// ihn unter den Puffern des Laufs und macht ihn zum Quellspeicher (er entlädt in keinen Kanal); am Ende der Stunde entzieht sie ihm die Quellwärme der Stunde (Wärme weniger Strom)
        /// als Quellentnahme (<see cref="SimulationPufferspeicher.Entladen"/>), sein Inhalt der Stunde nimmt sie auf.
        /// </summary>
        private static void WaermequellenStunde(Laufergebnis e, int h, bool ende)
        {
            foreach (Laufanlage a in e.Anlagen.Where(x => x.WaermequellePufferId > 0))
            {
                if (a.Waermequelle == null && e.Solar?.Puffer.FirstOrDefault(p => p.ID_Pufferspeicher == a.WaermequellePufferId) is { } q)
                {
                    // Ein Quellspeicher bedient keinen Kanal: er gibt seine Wärme nur der Wärmepumpe.
                    a.Waermequelle = q;
                    q.Verwendung = SimulationPufferspeicher.VERWENDUNG_QUELLE;
                    foreach (var liste in e.Solar.Kontext.Entladen ?? Array.Empty<System.Collections.Generic.List<SimulationPufferspeicher>>()) liste?.Remove(q);
                }
                if (!ende || a.Waermequelle == null || !(a.Waerme[h] - a.Strom[h] > 0)) continue;
                a.Quellwaerme[h] = a.Waermequelle.Entladen(a.Waerme[h] - a.Strom[h], h, 0, true);
                a.Waermequelle.SOC_stuendlich[h] = a.Waermequelle.SOC;
            }
        }

        /// <summary>Schreibt die Quellwärme aus dem Wärmespeicher an das Modul (<c>Quellwaerme_Kaskade_MWh</c>, Schritt 492).</summary>
        private static void WaermequelleSchreiben(DbVorgang v, int idModul, Laufanlage wp)
        {
            if (wp.WaermequellePufferId <= 0 || !ErgebnisWaermepumpenbetriebSchema.Vollstaendig()) return;
            v.Ausfuehren("UPDATE \"Tab_ErgebnisWaermepumpeModul\" SET \"Quellwaerme_Kaskade_MWh\" = ? WHERE \"ID\" = ?",
                new DbParam("@q", Mwh(wp.Quellwaerme)), new DbParam("@id", idModul));
        }
    }
}
