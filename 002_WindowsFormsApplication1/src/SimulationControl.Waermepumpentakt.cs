using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        internal sealed partial class Laufanlage
        {
            /// <summary>Die Mindestleistung der Wärmepumpe [kW] (<c>Tab_WP.Mindestleistung_kW</c>); 0 ohne, dann taktet sie nicht.</summary>
            public double TaktMindestleistungKw;
            /// <summary>Der Taktverlustfaktor Cd (<c>Tab_WP.Taktverlustfaktor_Cd</c>, ohne Angabe 0,9 wie die Kopplung).</summary>
            public double TaktCd;
            /// <summary>Starts im Jahr und der Mehrstrom des Takts je Stunde [kWh] (<see cref="WaermepumpentaktRechnen"/>).</summary>
            public int Starts;
            public double[] Taktstrom = new double[STUNDEN_JAHR];
        }

        /// <summary>Mindestleistung und Taktverlustfaktor der Kopie <paramref name="wp"/> (<c>Tab_WP</c>) an die Wärmepumpe <paramref name="a"/>.</summary>
        private static void TaktEinrichten(Laufanlage a, DataRow wp)
        {
            a.TaktMindestleistungKw = StilleDb.Kommazahl(StilleDb.Feld(wp, "Mindestleistung_kW"));
            a.TaktCd = StilleDb.Kommazahl(StilleDb.Feld(wp, "Taktverlustfaktor_Cd"), 0.9);
        }

        /// <summary>
        /// Nach der Kaskade taktet jede Wärmepumpe mit Mindestleistung wie die der Kopplung (<see cref="Waermepumpentakt"/>):
        /// in einer Stunde mit Wärme (direkt und Ladung) unter der Mindestleistung kommt der Mehrstrom Strom / PLF − Strom
        /// zu ihrem Strom, die Starts der Stunde zählt <see cref="Kesselkennlinie.StartsImTakt"/> (ohne Mindestlaufzeit
        /// 30 min); eine Stunde mit Wärme über der Mindestleistung nach einer Stunde ohne Wärme ist ein Start.
        /// </summary>
        private static void WaermepumpentaktRechnen(System.Collections.Generic.IEnumerable<Laufanlage> folge)
        {
            foreach (Laufanlage a in folge.Where(x => x.Schluessel == "WAERMEPUMPE" && x.TaktMindestleistungKw > 0))
                for (int h = 0; h < STUNDEN_JAHR; h++)
                {
                    double w = a.Waerme[h];
                    if (!Waermepumpentakt.Taktet(w, a.TaktMindestleistungKw))
                    {
                        if (w > 0 && (h == 0 || !(a.Waerme[h - 1] > 0))) a.Starts++;
                        continue;
                    }
                    a.Taktstrom[h] = Waermepumpentakt.Mehrstrom(a.Strom[h], w, a.TaktMindestleistungKw, a.TaktCd);
                    a.Strom[h] += a.Taktstrom[h];
                    a.Starts += Kesselkennlinie.StartsImTakt(w, a.TaktMindestleistungKw, 30);
                }
        }

        /// <summary>Schreibt Starts und Taktstrom der Wärmepumpe mit Mindestleistung an ihr Modul (Schritt <see cref="ErgebnisWaermepumpenbetriebSchema.SCHRITT"/>).</summary>
        private static void WaermepumpentaktSchreiben(DbVorgang v, int idModul, Laufanlage wp)
        {
            if (!(wp.TaktMindestleistungKw > 0) || !ErgebnisWaermepumpenbetriebSchema.Vollstaendig()) return;
            v.Ausfuehren("UPDATE \"Tab_ErgebnisWaermepumpeModul\" SET \"Starts\" = ?, \"Taktstrom_MWh\" = ? WHERE \"ID\" = ?",
                new DbParam("@s", wp.Starts), new DbParam("@t", Mwh(wp.Taktstrom)), new DbParam("@id", idModul));
        }
    }
}
