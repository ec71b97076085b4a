using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>Die Tabelle der Stundenreihen eines Ergebnisses.</summary>
        internal const string TAB_REIHEN = "Tab_ErgebnisReihe";

        /// <summary>
        /// Die Namen der Stundenreihen in <see cref="TAB_REIHEN"/>. Der Bedarf je Kanal hängt den
        /// Kanal an (<c>BEDARF:0</c>), ein Erzeuger seinen Schlüssel der Deckungsfolge und seine
        /// Anlage (<c>ERZEUGER:WAERMEPUMPE:10</c>, sein Strom unter <c>ERZEUGERSTROM:</c>, der Brennstoff
        /// eines Kessels unter <c>ERZEUGERBRENNSTOFF:</c>, der eines BHKW mit seiner Brennstoffart
        /// dahinter, <c>ERZEUGERBRENNSTOFF:BHKW_WAERME:12:1</c>), der
        /// Energiebezug der Wärmeerzeuger die Brennstoffart (<c>BEZUG:1</c>, Strom unter
        /// <see cref="KesselBereitschaft.BRENNSTOFF_STROM"/>), ein Wärmespeicher seinen Schlüssel
        /// (<c>SPEICHER:</c>), eine Kälte-Wärme-Kopplung ihre genutzte Wärme unter dem Schlüssel ihres Postens und
        /// ihrer Anlage (<c>KOPPLUNG:KOPPLUNG_WP:10</c>). Wie <c>ERZEUGER:</c> benannt stehen je Erzeuger (und
        /// Solaranlage) seine Ladung der Puffer (<c>PUFFERLADUNG:</c>) und sein Teil an ihrer Entladung (<c>AUSPUFFER:</c>), seine
        /// Quellwärme aus einem Wärmespeicher als Quelle (<c>QUELLWAERME:</c>) und sein Teil an der Ladung, der in Quellspeicher ging (<c>QUELLLADUNG:</c>).
        /// </summary>
        internal const string REIHE_BEDARF = "BEDARF:", REIHE_UNGEDECKT = "UNGEDECKT", REIHE_ERZEUGER = "ERZEUGER:", REIHE_KOPPLUNG = "KOPPLUNG:",
            REIHE_ERZEUGERSTROM = "ERZEUGERSTROM:", REIHE_ERZEUGERBRENNSTOFF = "ERZEUGERBRENNSTOFF:", REIHE_BEZUG = "BEZUG:", REIHE_SPEICHER = "SPEICHER:",
            REIHE_UEBERSCHUSS = "UEBERSCHUSS", REIHE_PUFFERLADUNG = "PUFFERLADUNG:", REIHE_AUSPUFFER = "AUSPUFFER:",
            REIHE_QUELLWAERME = "QUELLWAERME:", REIHE_QUELLLADUNG = "QUELLLADUNG:";

        /// <summary>
        /// Die Reihen der Kälteseite: Bedarf, ungedeckter Rest und je Kältemaschine (nach ihrer
        /// Folge im Ergebnis, <c>KAELTE:MASCHINE:0</c>) ihre Kälte und ihr Strom (Verdichter mit
        /// Takt und Hilfsstrom).
        /// </summary>
        internal const string REIHE_KAELTEBEDARF = "KAELTE:BEDARF", REIHE_KAELTE_UNGEDECKT = "KAELTE:UNGEDECKT",
            REIHE_KAELTEMASCHINE = "KAELTE:MASCHINE:", REIHE_KAELTESTROM = "KAELTE:STROM:";

        /// <summary>Die Teile des Kältebedarfs nach Herkunft: Gebäude und Kühllastgänge (der Rest kommt aus den Kältezeilen).</summary>
        internal const string REIHE_KAELTE_GEBAEUDE = "KAELTE:GEBAEUDE", REIHE_KAELTE_LASTGANG = "KAELTE:LASTGANG";

        /// <summary>Der ins Netz eingespeiste Strom des BHKW.</summary>
        internal const string REIHE_BHKW_EINSPEISUNG = "STROM:BHKW_EINSPEISUNG";

        /// <summary>Die Reihen der Strombilanz (<see cref="Strombilanz"/>) und der Verbraucher.</summary>
        internal const string REIHE_STROMBEDARF = "STROM:BEDARF", REIHE_STROMVERBRAUCHER = "STROM:VERBRAUCHER",
            REIHE_PV = "STROM:PV", REIHE_PV_DIREKT = "STROM:PV_DIREKT", REIHE_BHKW = "STROM:BHKW",
            REIHE_BHKW_DIREKT = "STROM:BHKW_DIREKT", REIHE_LADUNG = "STROM:LADUNG", REIHE_ENTLADUNG = "STROM:ENTLADUNG",
            REIHE_NETZBEZUG = "STROM:NETZBEZUG", REIHE_EINSPEISUNG = "STROM:EINSPEISUNG";

        /// <summary>Eine gespeicherte Stundenreihe [kWh je Stunde] mit ihrem Namen und ihrer Bezeichnung.</summary>
        internal sealed record Ergebnisreihe(string Reihe, string Bezeichnung, double[] Werte);

        /// <summary>
        /// Schreibt die Stundenreihen des Laufs: den Wärmebedarf je Kanal, je Erzeuger seine Wärme
        /// an den Bedarf (ohne die Nachladung der Puffer, <see cref="Laufanlage.Pufferladung"/>, und ohne seine Quellwärme aus einem
        /// Wärmespeicher, <see cref="QuellreihenSchreiben"/>), diese Nachladung und
        /// seinen Teil an der Entladung der Puffer (<see cref="Solarlauf.EntladungJeAnlage"/>),
        /// (außer dem BHKW) seinen Strom, seinen Brennstoff, den ungedeckten Rest, den Energiebezug der Wärmeerzeuger je
        /// Brennstoff (Brennstoff von Kessel und BHKW, Strom von Wärmepumpe, Heizstab und
        /// Elektrokessel), die genutzte Wärme der Kopplungen, die Solarthermie mit ihren Puffern (<see cref="SolarReihenSchreiben"/>),
        /// die Kälteseite (<see cref="KaelteReihenSchreiben"/>) und die Strombilanz.
        /// </summary>
        static partial void ReihenSchreiben(DbVorgang v, int id, Laufergebnis e)
        {
            for (int k = 0; k < 3; k++) ReiheSchreiben(v, id, REIHE_BEDARF + k, null, e.BedarfVorKopplung(k));
            var bezug = new SortedDictionary<int, double[]>();
            var ausPuffer = new Dictionary<int, double[]>(e.Solar?.EntladungJeAnlage() ?? new Dictionary<int, double[]>());
            foreach (Laufanlage a in e.Anlagen)
            {
                string name = a.Schluessel == "HEIZSTAB"
                    ? a.Bezeichner + " – " + Simulationsbilder.Erzeugername(a.Schluessel, Simulationsbildsprache.Anzeige)
                    : a.Bezeichner;
                string schluessel = a.Schluessel + ":" + a.IdAnlage;
                ReiheSchreiben(v, id, REIHE_ERZEUGER + schluessel, name, a.Waerme.Select((w, h) => w - a.Pufferladung[h] - a.Quellwaerme[h]).ToArray());
                ReiheSchreiben(v, id, REIHE_PUFFERLADUNG + schluessel, name, a.Pufferladung);
                // Der Puffer kennt seine Lader nach Anlage; gebucht ist beim ersten Erzeuger der Anlage, der kein Heizstab ist.
                if (a.Schluessel != "HEIZSTAB" && ausPuffer.Remove(a.IdAnlage, out double[] aus)) ReiheSchreiben(v, id, REIHE_AUSPUFFER + schluessel, name, aus);
                if (a.Schluessel == "BHKW_WAERME")
                {
                    ReiheSchreiben(v, id, REIHE_ERZEUGERBRENNSTOFF + schluessel + ":" + StilleDb.Zahl(a.Brennstoff), name, a.Brennstoffeinsatz);
                    continue;
                }
                ReiheSchreiben(v, id, REIHE_ERZEUGERSTROM + schluessel, name, a.Strom);
                ReiheSchreiben(v, id, REIHE_ERZEUGERBRENNSTOFF + schluessel, name, a.Brennstoffeinsatz);
                Addieren(bezug, KesselBereitschaft.BRENNSTOFF_STROM, a.Strom);
            }
            foreach (Laufanlage a in e.Anlagen.Where(a => a.Brennstoffeinsatz.Any(x => x > 0)))
                Addieren(bezug, StilleDb.Zahl(a.Brennstoff), a.Brennstoffeinsatz);
            foreach (var b in bezug) ReiheSchreiben(v, id, REIHE_BEZUG + b.Key, null, b.Value);
            ReiheSchreiben(v, id, REIHE_UNGEDECKT, null, e.Ungedeckt);
            foreach (Kopplungsvorstufe k in e.Kopplungen)
                ReiheSchreiben(v, id, REIHE_KOPPLUNG + (k.IstWaermepumpe ? "KOPPLUNG_WP:" : "KOPPLUNG_KM:") + k.AnlagenID, k.Bezeichner, k.Waerme_stuendlich);
            SolarReihenSchreiben(v, id, e.Solar, ausPuffer);
            QuellreihenSchreiben(v, id, e);
            KaelteReihenSchreiben(v, id, e);

            Strombilanz s = e.Strom;
            if (s == null) return;
            ReiheSchreiben(v, id, REIHE_STROMBEDARF, null, s.Bedarf);
            ReiheSchreiben(v, id, REIHE_STROMVERBRAUCHER, null, e.Stromverbraucher);
            ReiheSchreiben(v, id, REIHE_PV, null, s.Pv);
            ReiheSchreiben(v, id, REIHE_PV_DIREKT, null, s.PvDirekt);
            ReiheSchreiben(v, id, REIHE_BHKW, null, s.Bhkw);
            ReiheSchreiben(v, id, REIHE_BHKW_DIREKT, null, s.BhkwDirekt);
            ReiheSchreiben(v, id, REIHE_BHKW_EINSPEISUNG, null, s.BhkwEinspeisung);
            ReiheSchreiben(v, id, REIHE_LADUNG, null, s.Ladung);
            ReiheSchreiben(v, id, REIHE_ENTLADUNG, null, s.Entladung);
            ReiheSchreiben(v, id, REIHE_NETZBEZUG, null, s.Netzbezug);
            ReiheSchreiben(v, id, REIHE_EINSPEISUNG, null, s.Einspeisung);
        }

        /// <summary>
        /// Die Reihen der Solarthermie: je Anlage ihr Teil an der direkten Deckung (nach ihrem
        /// Anteil am Ertrag der Stunde) und ihr Teil an der Entladung der Puffer (<paramref name="ausPuffer"/>), je Puffer
        /// seine Entladung in den Bedarf, dazu der Überschuss. Mit dem ungedeckten Rest und den Erzeugern der Kaskade
        /// ergeben direkte Deckung und Entladung den Wärmebedarf der Stunde.
        /// </summary>
        private static void SolarReihenSchreiben(DbVorgang v, int id, Solarlauf s, Dictionary<int, double[]> ausPuffer)
        {
            if (s == null) return;
            foreach (Solaranlage a in s.Anlagen)
            {
                var direkt = new double[STUNDEN_JAHR];
                for (int h = 0; h < STUNDEN_JAHR; h++)
                    if (s.Ertrag[h] > 0) direkt[h] = s.Direkt[h] * a.Ertrag[h] / s.Ertrag[h];
                ReiheSchreiben(v, id, REIHE_ERZEUGER + "SOLARTHERMIE:" + a.IdAnlage, a.Bezeichner, direkt);
                if (ausPuffer.TryGetValue(a.IdAnlage, out double[] aus)) ReiheSchreiben(v, id, REIHE_AUSPUFFER + "SOLARTHERMIE:" + a.IdAnlage, a.Bezeichner, aus);
            }
            foreach (SimulationPufferspeicher p in s.Puffer)
                ReiheSchreiben(v, id, REIHE_SPEICHER + p.ID_Pufferspeicher, p.Bezeichner, p.Entladung_stuendlich);
            ReiheSchreiben(v, id, REIHE_UEBERSCHUSS, null, s.Ueberschuss);
        }

        /// <summary>Die Reihen der Kälteseite (<see cref="REIHE_KAELTEBEDARF"/>).</summary>
        private static void KaelteReihenSchreiben(DbVorgang v, int id, Laufergebnis e)
        {
            ReiheSchreiben(v, id, REIHE_KAELTEBEDARF, null, e.Kaeltebedarf);
            ReiheSchreiben(v, id, REIHE_KAELTE_GEBAEUDE, null, e.KaelteGebaeude);
            ReiheSchreiben(v, id, REIHE_KAELTE_LASTGANG, null, e.KaelteLastgang);
            for (int i = 0; i < e.Kaeltemaschinen.Count; i++)
            {
                Kaeltelauf k = e.Kaeltemaschinen[i];
                ReiheSchreiben(v, id, REIHE_KAELTEMASCHINE + i, k.Bezeichner, k.Kaelte);
                ReiheSchreiben(v, id, REIHE_KAELTESTROM + i, k.Bezeichner, k.Strom.Zip(k.Hilfsstrom, (a, b) => a + b).ToArray());
            }
            ReiheSchreiben(v, id, REIHE_KAELTE_UNGEDECKT, null, e.KaelteUngedeckt);
            // In der Folge ihrer Ergebniszeilen: zuerst die Quellen der Wärmepumpen (ihr Inhalt an Kälte), dann die Kältespeicher der Kältefolge.
            var speicher = e.Anlagen.Where(a => a.Schluessel == "WAERMEPUMPE" && a.Kaeltequelle != null)
                .Select(a => (a.Kaeltequelle.Bezeichner, Kwh: a.Kaeltequelle.SOC_stuendlich.Select(soc => a.Kaeltequelle.Q_max - soc).ToArray()))
                .Concat(e.Kaeltespeicher.Select(p => (p.Bezeichner, Kwh: p.SOC_stuendlich))).ToList();
            for (int i = 0; i < speicher.Count; i++)
                ReiheSchreiben(v, id, REIHE_KAELTESPEICHER + i, speicher[i].Bezeichner, speicher[i].Kwh);
            KaelteDezentralReihenSchreiben(v, id, e);
        }

        private static void Addieren(SortedDictionary<int, double[]> summen, int schluessel, double[] werte)
        {
            if (!werte.Any(x => x != 0)) return;
            if (!summen.TryGetValue(schluessel, out double[] summe)) summen[schluessel] = summe = new double[STUNDEN_JAHR];
            for (int h = 0; h < STUNDEN_JAHR && h < werte.Length; h++) summe[h] += werte[h];
        }

        /// <summary>
        /// Schreibt eine benannte Stundenreihe zum Ergebnis <paramref name="idErgebnis"/>: die
        /// Werte je Stunde [kWh] als BLOB (8 Byte je Wert), die Bezeichnung für die Anzeige (leer:
        /// die Ansicht nennt die Reihe nach ihrem Namen). Eine Reihe ohne einen Wert ungleich null
        /// wird nicht geschrieben; gelesen gilt sie als null.
        /// </summary>
        internal static void ReiheSchreiben(DbVorgang v, int idErgebnis, string reihe, string bezeichnung, double[] werte)
        {
            if (werte == null || !werte.Any(x => x != 0)) return;
            var bytes = new byte[werte.Length * sizeof(double)];
            Buffer.BlockCopy(werte, 0, bytes, 0, bytes.Length);
            v.Ausfuehren("INSERT INTO \"" + TAB_REIHEN + "\" (\"ID_Ergebnis\", \"Reihe\", \"Bezeichnung\", \"Werte\") VALUES (?, ?, ?, ?)",
                new DbParam("@e", idErgebnis), new DbParam("@r", reihe), new DbParam("@b", bezeichnung ?? ""), new DbParam("@w", bytes));
        }

        /// <summary>Die Stundenreihen des Ergebnisses in der Folge ihres Schreibens; leer ohne Reihen.</summary>
        internal static List<Ergebnisreihe> ReihenLesen(int idErgebnis)
        {
            var liste = new List<Ergebnisreihe>();
            if (!DataRepository.TabelleVorhanden(TAB_REIHEN)) return liste;
            DataTable t = DataRepository.GetDataTable(
                "SELECT \"Reihe\", \"Bezeichnung\", \"Werte\" FROM \"" + TAB_REIHEN + "\" WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\"",
                new DbParam("@e", idErgebnis));
            foreach (DataRow r in t.Rows)
            {
                if (!(r["Werte"] is byte[] bytes)) continue;
                var werte = new double[bytes.Length / sizeof(double)];
                Buffer.BlockCopy(bytes, 0, werte, 0, werte.Length * sizeof(double));
                liste.Add(new Ergebnisreihe(StilleDb.Text(r["Reihe"]) ?? "", StilleDb.Text(r["Bezeichnung"]) ?? "", werte));
            }
            return liste;
        }
    }
}
