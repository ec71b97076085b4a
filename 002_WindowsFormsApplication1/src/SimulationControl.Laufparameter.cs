using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>
        /// Die Laufparameter des Einstellungssatzes (<see cref="SimulationParameterSchema"/>), die der
        /// Lauf liest: die Netzverluste je Kanal, Heizgrenze und Bereitschaft des Kessels, die Betriebsart des
        /// BHKW, die Einspeisegrenze und die Desinfektion.
        /// </summary>
        internal sealed class Laufparameter
        {
            /// <summary>Der eine Netzverlustwert mit seiner Einheit; gilt für jeden Kanal ohne eigenen Wert.</summary>
            public double Netzverluste;
            public string NetzverlusteEinheit = Netzverlustvorgabe.EINHEIT_PROZENT;
            public Netzverlustvorgabe Kanaele = Netzverlustvorgabe.Leer;
            /// <summary>Über dieser Außentemperatur [°C] heizt der Kessel nicht; ohne Eintrag heizt er immer.</summary>
            public double? Heizgrenze;
            /// <summary>Die Stunden des Jahres, die ein Kessel in Bereitschaft steht [h/a]; 0 ohne.</summary>
            public double Bereitschaft;
            /// <summary>
            /// Die Betriebsart des BHKW: 0 wärmegeführt, 1 stromgeführt, 2 ohne Einspeisung; außer
            /// wärmegeführt dazu der Strombedarf der Verbraucher je Stunde [kWh], dem es folgt.
            /// </summary>
            public int BhkwBetriebsart;
            public double[] Strombedarf;
            public Einspeisegrenze Einspeisung = Einspeisegrenze.Keine;
            /// <summary>Die Desinfektion des Brauchwassers (<see cref="DesinfektionRechnen"/>).</summary>
            public Desinfektionsvorgabe Desinfektion = Desinfektionsvorgabe.Aus;
        }

        /// <summary>Die Laufparameter des Projekts; ohne Satz oder Spalten die Vorgaben.</summary>
        internal static Laufparameter LaufparameterLesen(int idProjekt)
        {
            var p = new Laufparameter();
            if (!DataRepository.TabelleVorhanden("Tab_Einstellungen") || !SimulationParameterSchema.Vollstaendig()) return p;
            DataTable t = DataRepository.GetDataTable(
                "SELECT * FROM \"Tab_Einstellungen\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("@p", idProjekt));
            if (t.Rows.Count == 0) return p;
            DataRow r = t.Rows[0];
            double? Zahl(string spalte) => r[spalte] is DBNull ? null : StilleDb.Kommazahl(r[spalte]);
            string Wort(string spalte) => StilleDb.Text(r[spalte])?.Trim();
            p.Netzverluste = Zahl("Netzverluste") ?? 0;
            if (!string.IsNullOrEmpty(Wort("Netzverluste_Einheit"))) p.NetzverlusteEinheit = Wort("Netzverluste_Einheit");
            p.Kanaele = new Netzverlustvorgabe
            {
                HeizungWert = Zahl("Netzverluste_Heizung"), HeizungEinheit = Wort("Netzverluste_Heizung_Einheit"),
                BrauchwasserWert = Zahl("Netzverluste_Brauchwasser"), BrauchwasserEinheit = Wort("Netzverluste_Brauchwasser_Einheit"),
                ProzessWert = Zahl("Netzverluste_Prozess"), ProzessEinheit = Wort("Netzverluste_Prozess_Einheit"),
            };
            p.Heizgrenze = Zahl("Kessel_Heizgrenze");
            p.Bereitschaft = Zahl("Kessel_Bereitschaft") ?? 0;
            p.BhkwBetriebsart = (int)(Zahl("Bhkw_Betriebsart") ?? 0);
            if (Zahl("Einspeisegrenze") is double grenze)
                p.Einspeisung = new Einspeisegrenze(grenze, Wort("Einspeisegrenze_Einheit") ?? Einspeisegrenze.Keine.Einheit);
            p.Desinfektion = new Desinfektionsvorgabe(Zahl("Desinfektion") == 1, (int?)Zahl("Desinfektion_Intervall_Tage"),
                (int?)Zahl("Desinfektion_Stunde"), Zahl("Desinfektion_Ziel_C"), Zahl("Desinfektion_Volumen_L"));
            return p;
        }

        /// <summary>
        /// Schlägt die Netzverluste auf den Bedarf je Kanal (<see cref="KANAL_HEIZUNG"/> …): ein Kanal mit
        /// eigenem Wert nimmt ihn, die übrigen den einen Netzverlustwert. In „%“ wächst jede Stunde um den
        /// Anteil; in „kWh/a“ kommt die Jahresmenge im Verhältnis des Stundenbedarfs dazu (der eine Wert
        /// verteilt sich so über alle Kanäle, für die er gilt). Ein Kanal ohne Bedarf bleibt leer.
        /// </summary>
        internal static void NetzverlusteZuschlagen(Laufparameter p, double[][] bedarf)
        {
            Netzverlustvorgabe n = p.Kanaele ?? Netzverlustvorgabe.Leer;
            var eigen = new (double? Wert, string Einheit)[]
            {
                (n.HeizungWert, n.HeizungEinheit), (n.BrauchwasserWert, n.BrauchwasserEinheit), (n.ProzessWert, n.ProzessEinheit),
            };
            var ohneEigenen = Enumerable.Range(0, 3).Where(k => eigen[k].Wert is null).ToList();
            double summeOhne = ohneEigenen.Sum(k => bedarf[k].Sum());
            for (int k = 0; k < 3; k++)
            {
                double faktor;
                if (eigen[k].Wert is double w)
                {
                    double summe = bedarf[k].Sum();
                    faktor = IstKwh(eigen[k].Einheit) ? (summe > 0 ? w / summe : 0) : w / 100d;
                }
                else
                    faktor = IstKwh(p.NetzverlusteEinheit) ? (summeOhne > 0 ? p.Netzverluste / summeOhne : 0) : p.Netzverluste / 100d;
                if (!(faktor > 0)) continue;
                for (int h = 0; h < bedarf[k].Length; h++) bedarf[k][h] *= 1 + faktor;
            }
        }

        private static bool IstKwh(string einheit) => string.Equals((einheit ?? "").Trim(), Netzverlustvorgabe.EINHEIT_KWH, StringComparison.Ordinal);

        /// <summary>
        /// Die Einspeisegrenze in kW: der Wert, in „%“ sein Anteil an der installierten PV-Leistung
        /// [kWp]; <c>null</c> ohne Grenze.
        /// </summary>
        internal static double? EinspeisegrenzeKw(Einspeisegrenze g, IEnumerable<PvAnlage> pv)
        {
            if (g?.Wert is not double w) return null;
            return g.InProzent ? w / 100d * (pv ?? Enumerable.Empty<PvAnlage>()).Sum(a => a.LeistungKwp) : w;
        }

        /// <summary>
        /// Was ein Erzeuger in Stunde <paramref name="h"/> vom offenen Rest decken darf: der Kessel über
        /// seiner Heizgrenze nur Brauchwasser und Prozesswärme der Stunde, das strom- oder ohne
        /// Einspeisung geführte BHKW nur so viel Wärme, wie sein Strom im Strombedarf der Stunde
        /// Platz hat, die übrigen den ganzen Rest; ein Erzeuger ohne direkte Senke (<see cref="Laufanlage.OhneDirektsenke"/>) nichts.
        /// </summary>
        internal static double Deckbar(Laufanlage a, Laufparameter p, double[][] bedarf, int h, double rest, double aussen)
            => a.OhneDirektsenke ? 0
                : a.Schluessel == "HEIZKESSEL" && aussen > p.Heizgrenze
                ? Math.Min(rest, bedarf[KANAL_BRAUCHWASSER][h] + bedarf[KANAL_PROZESS][h])
                : a.Schluessel == "BHKW_WAERME" && p.Strombedarf != null && a.Stromkennzahl > 0
                    ? Math.Min(rest, p.Strombedarf[h] / a.Stromkennzahl)
                    : rest;
    }
}
