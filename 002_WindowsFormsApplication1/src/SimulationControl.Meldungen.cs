using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>
        /// Die Temperaturreihen eines Laufs [°C je Stunde]: je Wärmespeicher des Laufs die Temperatur
        /// seiner obersten Schicht (<c>TEMPERATUR:SPEICHER:</c> mit der Id des Puffers), je
        /// Wärmepumpe mit gespeicherter Quelle ihre Quelltemperatur (<c>TEMPERATUR:QUELLE:</c> mit der
        /// Id der Anlage). Sie beginnen nicht mit <see cref="REIHE_SPEICHER"/>, zählen also in keine
        /// Wärmesumme.
        /// </summary>
        internal const string REIHE_SPEICHERTEMPERATUR = "TEMPERATUR:SPEICHER:", REIHE_QUELLTEMPERATUR = "TEMPERATUR:QUELLE:";

        internal sealed partial class Laufergebnis
        {
            /// <summary>Die Meldungen des Laufs, je eine Zeile (<see cref="MeldungenSammeln"/>).</summary>
            public List<string> Meldungen = new List<string>();
        }

        internal sealed partial class Laufanlage
        {
            /// <summary>Die Quelltemperatur der Wärmepumpe je Stunde [°C]; <c>null</c> bei Außenluft oder Normpunkt.</summary>
            public double[] Quelle;
            /// <summary>Der Bereitschaftsverlust des Kessels [kW] nach seiner Kopie (kW oder % der Nennleistung).</summary>
            public double BereitschaftKw;
            /// <summary>Die Stunden in Bereitschaft im Jahr und ihr Verlust [kWh] (<see cref="BereitschaftZuschlagen"/>).</summary>
            public int Bereitschaftsstunden;
            public double BereitschaftsverlustKwh;
        }

        /// <summary>
        /// Der Bereitschaftsverlust eines Kessels [kW] aus <c>Betriebsbereitschaftverlust</c> seiner
        /// Kopie: in „%“ der Anteil an der Nennleistung <paramref name="leistungKw"/> (mal Anzahl),
        /// sonst kW je Kessel mal <paramref name="anzahl"/>.
        /// </summary>
        private static double KesselBereitschaftKw(DataRow k, double leistungKw, int anzahl)
        {
            double wert = StilleDb.Kommazahl(StilleDb.Feld(k, "Betriebsbereitschaftverlust"));
            return KesselBereitschaft.Einheit(StilleDb.Text(StilleDb.Feld(k, "Bereitschaft_Einheit"))) == KesselBereitschaft.PROZENT
                ? wert / 100.0 * leistungKw : wert * anzahl;
        }

        /// <summary>
        /// Die Bereitschaft der Kessel (Laufparameter <c>Kessel_Bereitschaft</c> [h/a]): ein Kessel
        /// mit Bereitschaftsverlust (kein Elektrokessel) steht so viele Stunden, höchstens alle, in
        /// denen er nicht heizt, in Bereitschaft; sein Verlust ist Stunden mal Bereitschaftsverlust
        /// [kWh] und kommt zu seinem Brennstoff, gleich verteilt auf die Stunden ohne Wärme.
        /// </summary>
        internal static void BereitschaftZuschlagen(IEnumerable<Laufanlage> folge, double stunden)
        {
            if (!(stunden > 0)) return;
            foreach (Laufanlage a in folge.Where(a => a.Schluessel == "HEIZKESSEL" && a.BereitschaftKw > 0 && !a.Elektro
                         && KesselBereitschaft.HatBereitschaftsverlust(StilleDb.Zahl(a.Brennstoff))))
            {
                List<int> frei = Enumerable.Range(0, STUNDEN_JAHR).Where(h => !(a.Waerme[h] > 0)).ToList();
                a.Bereitschaftsstunden = (int)Math.Min(Math.Round(stunden), frei.Count);
                if (a.Bereitschaftsstunden <= 0) continue;
                a.BereitschaftsverlustKwh = a.Bereitschaftsstunden * a.BereitschaftKw;
                foreach (int h in frei) a.Brennstoffeinsatz[h] += a.BereitschaftsverlustKwh / frei.Count;
            }
        }

        /// <summary>
        /// Das stromgeführte BHKW: in jeder Stunde, in der es nicht gesperrt ist, gibt es (ab seiner unteren Leistungsgrenze, mit
        /// Taktangaben auch darunter) so viel
        /// Strom, wie der Strombedarf der Verbraucher <paramref name="strombedarf"/> verlangt, höchstens
        /// seine elektrische Leistung; was davon über den Strom der gedeckten Wärme hinausgeht, braucht
        /// seinen Brennstoff (Strom und Wärme durch den Nutzungsgrad), seine Wärme nimmt kein Bedarf auf und ist
        /// seine Überschusswärme (<see cref="Bhkwlauf.Ueberschuss"/>).
        /// </summary>
        internal static void Stromfuehren(IEnumerable<Laufanlage> folge, double[] strombedarf, IReadOnlyList<SolardatenModel> klima)
        {
            foreach (Laufanlage a in folge.Where(a => a.Schluessel == "BHKW_WAERME" && a.Stromkennzahl > 0))
                for (int h = 0; h < STUNDEN_JAHR && strombedarf != null; h++)
                {
                    if (a.Gesperrt(h)) continue;
                    double pth = a.Arbeitspunkt(h, h < klima.Count ? klima[h].Außen_Temp : double.NaN).LeistungKw;
                    double mehr = Math.Min(pth > 0 ? pth * a.Stromkennzahl : 0, strombedarf[h]) - a.Strom[h];
                    if (!(mehr > 0) || a.Strom[h] + mehr < a.MindestlastKw * a.Stromkennzahl && a.Bhkw is not { MitTakten: true }) continue;
                    a.Strom[h] += mehr;
                    a.Brennstoffeinsatz[h] += (mehr + mehr / a.Stromkennzahl) / a.Nutzungsgrad;
                    if (a.Bhkw != null) a.Bhkw.Ueberschuss[h] += mehr / a.Stromkennzahl;
                }
        }

        /// <summary>
        /// Sammelt die Meldungen des Laufs: ohne Klima des ganzen Jahres die Bitte um eine
        /// Klimaregion; bei Wärmebedarf je Erzeuger der Kaskade, der keine Wärme gab (Wärmepumpe,
        /// Kessel, BHKW), eine Zeile mit seinem Namen; der ungedeckte Wärme- und Kältebedarf mit seiner
        /// Menge [MWh]; die Gebäude, deren Lauf nicht gerechnet hat, kommen aus
        /// <see cref="Gebaeudelaeufe"/>.
        /// </summary>
        internal static void MeldungenSammeln(Laufergebnis e, int klimastunden)
        {
            var k = CultureInfo.CurrentCulture;
            if (klimastunden < STUNDEN_JAHR) e.Meldungen.Add(MyResource.Resource.SIM_MSG_KLIMAREGION_WAEHLEN);
            bool waermebedarf = e.Bedarf.Any(b => b != null && b.Any(x => x > 0));
            foreach (Laufanlage a in e.Anlagen.Where(a => waermebedarf && !a.Waerme.Any(x => x > 0)))
            {
                string text = a.Schluessel switch
                {
                    "WAERMEPUMPE" => MyResource.Resource.SIM_MSG_KEINE_DATEN_WAERMEPUMPE,
                    "HEIZKESSEL" => MyResource.Resource.SIM_MSG_KESSEL_NICHT_GELAUFEN,
                    "BHKW_WAERME" => MyResource.Resource.SIM_MSG_BHKW_NICHT_GELAUFEN,
                    _ => null,
                };
                if (text != null) e.Meldungen.Add(a.Bezeichner + ": " + text);
            }
            if (Mwh(e.Ungedeckt) > 0.0005)
                e.Meldungen.Add(MyResource.Resource.SIMENG_WAERME_UNTERDECKUNG + " (" + Mwh(e.Ungedeckt).ToString("N2", k) + " MWh)");
            if (Mwh(e.KaelteUngedeckt) > 0.0005)
                e.Meldungen.Add(MyResource.Resource.SIMENG_KAELTE_UNTERDECKUNG + " (" + Mwh(e.KaelteUngedeckt).ToString("N2", k) + " MWh)");
        }

        /// <summary>
        /// Schreibt die Meldungen in <c>Tab_Ergebnis.Laufmeldungen</c> und die Bereitschaft je Kessel
        /// in <c>Tab_ErgebnisHeizkesselModul</c> (Schritt 384), dazu die Temperaturreihen (<see cref="REIHE_SPEICHERTEMPERATUR"/>, <see cref="REIHE_QUELLTEMPERATUR"/>).
        /// </summary>
        private static void MeldungenSchreiben(DbVorgang v, int id, Laufergebnis e)
        {
            if (ErgebnisLaufmeldungSchema.Vollstaendig())
            {
                if (e.Meldungen.Count > 0)
                    v.Ausfuehren("UPDATE \"Tab_Ergebnis\" SET \"Laufmeldungen\" = ? WHERE \"ID\" = ?",
                        new DbParam("@m", string.Join("\n", e.Meldungen)), new DbParam("@id", id));
                foreach (Laufanlage k in e.Anlagen.Where(a => a.Schluessel == "HEIZKESSEL" && a.Bereitschaftsstunden > 0))
                    v.Ausfuehren("UPDATE \"Tab_ErgebnisHeizkesselModul\" SET \"Bereitschaftsstunden\" = ?, \"Bereitschaftsverlust\" = ? "
                        + "WHERE \"ID_Ergebnis\" = ? AND \"ID_Anlage\" = ?",
                        new DbParam("@s", k.Bereitschaftsstunden), new DbParam("@v", k.BereitschaftsverlustKwh),
                        new DbParam("@e", id), new DbParam("@a", k.IdAnlage));
            }
            foreach (SimulationPufferspeicher p in e.Solar?.Puffer ?? new List<SimulationPufferspeicher>())
                ReiheSchreiben(v, id, REIHE_SPEICHERTEMPERATUR + p.ID_Pufferspeicher, p.Bezeichner, p.T_oben_stuendlich);
            foreach (Laufanlage a in e.Anlagen.Where(a => a.Schluessel == "WAERMEPUMPE" && a.Quelle != null))
                ReiheSchreiben(v, id, REIHE_QUELLTEMPERATUR + a.IdAnlage, a.Bezeichner, a.Quelle);
        }
    }
}
