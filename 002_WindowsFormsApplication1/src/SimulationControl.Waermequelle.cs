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
            /// <summary>Die Spreizung der Quelle [K] (<c>WQ_Spreizung</c>), mit der der Quelldialog die Kapazität des Speichers rechnet; 0 ohne.</summary>
            public double WaermequelleSpreizungK;
            /// <summary>Der Wärmespeicher des Laufs dazu, sobald gefunden (<see cref="WaermequellenStunde"/>).</summary>
            public SimulationPufferspeicher Waermequelle;
            /// <summary>Die Quellwärme je Stunde, die die Wärmepumpe (oder der Kessel) dem Wärmespeicher entzog [kWh].</summary>
            public double[] Quellwaerme = new double[STUNDEN_JAHR];
        }

        /// <summary>
        /// Ist die Quelle der Wärmepumpe <paramref name="a"/> ein Wärmespeicher (Quellblatt „Pufferspeicher“, kein Kältespeicher)
        /// und nicht unbegrenzt (<c>WQ_Unbegrenzt</c>), zieht sie ihre Quellwärme (Wärme weniger Strom) aus ihm: sie gibt in einer
        /// Stunde höchstens so viel Wärme, wie sein Inhalt an Quellwärme hergibt (Wärme mal 1 − 1/COP), leer (bis auf einen Rest in der Größe der Rundung) läuft sie nicht; für eine
        /// längst abgeschlossene Stunde (nach dem Jahr, für ihre Leistung) gilt die Grenze nicht mehr, wie bei der Kältespeicherquelle.
        /// Ein unbegrenzter Speicher bleibt die konstante Quelltemperatur (<see cref="Quellreihe"/>). Seine Kapazität rechnet der Lauf
        /// wie der Quelldialog mit der Spreizung der Quelle (<c>WQ_Spreizung</c>), ohne sie mit der des Speichers. Ein Kessel mit
        /// Wärmespeicher als Quelle (Kaskade, aus <see cref="KesselLesen"/>) nimmt seine Wärme aus ihm, soweit dessen Inhalt reicht;
        /// sein Brennstoff deckt den Rest (<see cref="KesselbetriebRechnen"/>).
        /// </summary>
        private static void WaermequelleEinrichten(Laufanlage a, DataRow r)
        {
            int idPuffer = StilleDb.Zahl(StilleDb.Feld(r, "WQ_ID_Puffer"));
            if ((StilleDb.Text(StilleDb.Feld(r, "WQ_Typ")) ?? "").Trim() != "Pufferspeicher" || idPuffer <= 0 || a.Kaeltequelle != null
                || StilleDb.Zahl(StilleDb.Feld(r, "WQ_Unbegrenzt")) != 0 || Kaeltespeicherquelle.IstKaeltespeicher(StilleDb.Zahl(r["ID_Projekt"]), idPuffer)) return;
            a.WaermequellePufferId = idPuffer;
            a.WaermequelleSpreizungK = StilleDb.Kommazahl(StilleDb.Feld(r, "WQ_Spreizung"));
            var arbeitspunkt = a.Arbeitspunkt;
            a.Arbeitspunkt = (h, aussen) =>
            {
                var (leistung, cop) = arbeitspunkt(h, aussen);
                if (a.Waermequelle?.Abschluesse > h + 1 || !(leistung > 0) || !(cop > 1)) return (leistung, cop);
                double inhalt = a.Waermequelle != null ? Math.Max(0, a.Waermequelle.SOC) : 0;
                return inhalt > Rechenrand.Zu(a.Waermequelle?.Q_max ?? 0) ? (Math.Min(leistung, inhalt / (1 - 1 / cop)), cop) : (double.NaN, double.NaN);
            };
        }

        /// <summary>
        /// Vor der Stunde <paramref name="h"/> (<paramref name="ende"/> false) findet jede Wärmepumpe mit Wärmespeicher als Quelle
        /// ihn unter den Puffern des Laufs und macht ihn zum Quellspeicher (er entlädt in keinen Kanal; mit der Spreizung der Quelle als seiner Spreizung); am Ende der Stunde entzieht sie ihm die Quellwärme der Stunde (Wärme weniger Strom)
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
                    if (a.WaermequelleSpreizungK > 0)
                        q.Init(q.VolumenLiter, (int)Math.Round(q.RL_eff + a.WaermequelleSpreizungK), (int)Math.Round(q.RL_eff), q.VerlustProStunde * 24);
                    foreach (var liste in e.Solar.Kontext.Entladen ?? Array.Empty<System.Collections.Generic.List<SimulationPufferspeicher>>()) liste?.Remove(q);
                }
                if (!ende || a.Waermequelle == null || !(a.Waerme[h] - a.Strom[h] > 0)) continue;
                a.Quellwaerme[h] = a.Waermequelle.Entladen(a.Waerme[h] - a.Strom[h], h, 0, true);
                a.Waermequelle.SOC_stuendlich[h] = a.Waermequelle.SOC;
            }
        }

        /// <summary>
        /// Die Reihen der Wärmespeicher als Quelle: je Erzeuger seine Quellwärme aus ihnen (<see cref="REIHE_QUELLWAERME"/>; seine
        /// Reihe <c>ERZEUGER:</c> zählt sie nicht, sie deckt schon als Entladung dessen, der den Speicher lud) und je Lader seine Ladung
        /// der Quellspeicher (<see cref="REIHE_QUELLLADUNG"/>, ein Teil seiner <c>PUFFERLADUNG:</c>, die keinen Bedarf deckt).
        /// </summary>
        private static void QuellreihenSchreiben(DbVorgang v, int id, Laufergebnis e)
        {
            foreach (Laufanlage a in e.Anlagen.Where(x => x.WaermequellePufferId > 0))
                ReiheSchreiben(v, id, REIHE_QUELLWAERME + a.Schluessel + ":" + a.IdAnlage, a.Bezeichner, a.Quellwaerme);
            foreach (SimulationPufferspeicher q in e.Anlagen.Select(x => x.Waermequelle).Where(q => q != null).Distinct())
                foreach (var (idAnlage, ladung) in q.LadungJeAnlage)
                    if (e.Anlagen.FirstOrDefault(x => x.IdAnlage == idAnlage && x.Schluessel != "HEIZSTAB") is { } lader)
                        ReiheSchreiben(v, id, REIHE_QUELLLADUNG + lader.Schluessel + ":" + idAnlage, lader.Bezeichner, ladung);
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
