using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    public static partial class Kaeltefolge
    {
        /// <summary>Die Anlagenart der Wärmepumpe in <c>Tab_Energieanlagen.ID_Type</c>.</summary>
        private const int ANLAGENART_WP = 1;

        /// <summary>
        /// Die Ränge der Kältefolge je Anlage des Projekts (<c>Kaelte_Rang</c>, 1 = zuerst); leer
        /// ohne Projekt oder ohne die Spalte der Ränge.
        /// </summary>
        public static IReadOnlyDictionary<int, int> RaengeLesen(int idProjekt)
        {
            var raenge = new Dictionary<int, int>();
            if (idProjekt <= 0 || !KaeltefolgeCtrl.SchemaVorhanden()) return raenge;
            DataTable t = StilleDb.Tabelle(
                "SELECT \"ID\", \"Kaelte_Rang\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"Kaelte_Rang\" IS NOT NULL",
                new DbParam("@p", idProjekt));
            if (t == null) return raenge;
            foreach (DataRow r in t.Rows)
            {
                int id = StilleDb.Zahl(StilleDb.Feld(r, "ID"));
                if (id > 0) raenge[id] = StilleDb.Zahl(StilleDb.Feld(r, "Kaelte_Rang"));
            }
            return raenge;
        }

        /// <summary>
        /// Die Kältemaschinenanlagen in der Reihenfolge der Kältefolge: die mit Rang nach ihrem
        /// Rang, danach die ohne Rang in der gegebenen Reihenfolge. Die Ränge kommen aus dem
        /// Projekt der ersten Anlage.
        /// </summary>
        public static List<KaeltemaschineAnlageModel> KaeltemaschinenOrdnen(IEnumerable<KaeltemaschineAnlageModel> anlagen)
        {
            var liste = (anlagen ?? Enumerable.Empty<KaeltemaschineAnlageModel>()).ToList();
            int idProjekt = liste.Where(a => a != null).Select(a => a.IdProjekt).FirstOrDefault();
            IReadOnlyDictionary<int, int> raenge = RaengeLesen(idProjekt);
            // OrderBy is stable, so equal ranks and the unranked plants keep the given order.
            return liste
                .OrderBy(a => a != null && raenge.TryGetValue(a.AnlagenId, out int r) ? r : int.MaxValue)
                .ToList();
        }

        /// <summary>
        /// Ob der Kältespeicher des Projekts einer Anlage als Wärmequelle dient
        /// (<c>WQ_Typ</c> Pufferspeicher): dann ist er Kältequelle und kein Ladeziel.
        /// </summary>
        public static bool IstKaeltequelle(int idProjekt, int idPuffer)
        {
            if (idProjekt <= 0 || idPuffer <= 0 || !Kaeltespeicherquelle.IstKaeltespeicher(idProjekt, idPuffer))
                return false;
            object n = StilleDb.Scalar(
                "SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"WQ_Typ\" = ? AND \"WQ_ID_Puffer\" = ?",
                new DbParam("@p", idProjekt), new DbParam("@t", "Pufferspeicher"), new DbParam("@id", idPuffer));
            return StilleDb.Zahl(n) > 0;
        }

        /// <summary>
        /// Die Erzeuger, die Kälte in den Kältekreis und seine Speicher laden: die im Kühlbetrieb
        /// ohne Sperrgrund, in der Reihenfolge der Kältefolge.
        /// </summary>
        public static List<KaelteerzeugerEintrag> KaeltespeicherLader(KaeltefolgeStand stand)
        {
            if (stand == null) return new List<KaelteerzeugerEintrag>();
            return stand.Erzeuger
                .Where(e => e != null && e.Kuehlbetrieb && string.IsNullOrEmpty(e.Sperrgrund))
                .OrderBy(e => e.Platz)
                .ToList();
        }

        /// <summary>
        /// Der Stand der Kältefolge eines Projekts: die Wärmepumpen und Kältemaschinen als
        /// Kälteerzeuger (mit Rang nach dem Rang, ohne Rang nach der Stufenfolge und der ID),
        /// die Kältespeicher, die freien Kühlungen der Wärmepumpen, ob ein Erzeuger kühlt und ob
        /// die Folge gepflegt ist (ein Rang steht).
        /// </summary>
        public static KaeltefolgeStand Lesen(int idProjekt)
        {
            var stand = new KaeltefolgeStand();
            if (idProjekt <= 0 || !StilleDb.TabelleVorhanden("Tab_Energieanlagen")) return stand;
            IReadOnlyDictionary<int, int> raenge = RaengeLesen(idProjekt);
            DataTable t = StilleDb.Tabelle(
                "SELECT * FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"ID_Type\" IN (?, ?) ORDER BY \"ID\"",
                new DbParam("@p", idProjekt), new DbParam("@wp", ANLAGENART_WP),
                new DbParam("@km", KaeltemaschineAnlageCtrl.ANLAGENART));
            var erzeuger = new List<KaelteerzeugerEintrag>();
            var frei = new List<FreieKuehlungEintrag>();
            if (t != null)
                foreach (DataRow r in t.Rows)
                {
                    KaelteerzeugerEintrag e = Eintrag(r);
                    if (e == null) continue;
                    e.KaelteRang = raenge.TryGetValue(e.AnlagenId, out int rang) ? rang : (int?)null;
                    erzeuger.Add(e);
                    if (e.FreieKuehlung)
                        frei.Add(new FreieKuehlungEintrag(KaeltefolgeStufe.FreieKuehlung, e.AnlagenId, e.Bezeichner, true));
                }
            // Ranked generators first by rank; the others follow in stage order, then by ID.
            erzeuger = erzeuger
                .OrderBy(e => e.KaelteRang ?? int.MaxValue)
                .ThenBy(e => IndexInStufen(e.Art))
                .ThenBy(e => e.AnlagenId)
                .ToList();
            for (int i = 0; i < erzeuger.Count; i++) erzeuger[i].Platz = i + 1;
            stand.Erzeuger = erzeuger;
            stand.FreieKuehlung = frei;
            stand.Kaeltespeicher = WaermesenkeClass.ProjektPufferListe(idProjekt, PufferSpCtrl.VERWENDUNG_KAELTE);
            stand.Kuehlbetrieb = erzeuger.Any(e => e.Kuehlbetrieb);
            stand.Gepflegt = erzeuger.Any(e => e.KaelteRang.HasValue);
            return stand;
        }

        private static int IndexInStufen(KaeltefolgeStufe art)
        {
            for (int i = 0; i < Stufen.Count; i++)
                if (Stufen[i] == art) return i;
            return Stufen.Count;
        }

        /// <summary>
        /// Der Eintrag einer Energieanlage: eine Wärmepumpe mit ihrem Gerät aus <c>Tab_WP</c>
        /// (Kühlbetrieb, Kühlleistung, Kühlvorlauf), eine Kältemaschine mit ihrem Gerät aus
        /// <c>Tab_Kaeltemaschine</c>; die Werte der Anlage gehen denen des Geräts vor.
        /// </summary>
        private static KaelteerzeugerEintrag Eintrag(DataRow r)
        {
            int typ = StilleDb.Zahl(StilleDb.Feld(r, "ID_Type"));
            bool wp = typ == ANLAGENART_WP;
            int idGeraet = StilleDb.Zahl(StilleDb.Feld(r, wp ? "ID_WP" : "ID_Kaeltemaschine"));
            DataRow g = null;
            if (idGeraet > 0)
            {
                DataTable gt = StilleDb.Tabelle(
                    wp ? "SELECT * FROM \"Tab_WP\" WHERE \"ID\" = ?" : "SELECT * FROM \"Tab_Kaeltemaschine\" WHERE \"ID\" = ?",
                    new DbParam("@id", idGeraet));
                g = gt != null && gt.Rows.Count > 0 ? gt.Rows[0] : null;
            }
            string name = (StilleDb.Text(StilleDb.Feld(r, "Bezeichner")) ?? "").Trim();
            if (name.Length == 0 && g != null) name = (StilleDb.Text(StilleDb.Feld(g, "Bezeichner")) ?? "").Trim();
            object traeger = StilleDb.Feld(r, "Kuehl_CarrierId");
            object leistung = g == null ? null : StilleDb.Feld(g, wp ? "Kuehlleistung" : "Nennkaelteleistung_kW");
            object vorlauf = StilleDb.Feld(r, "Kuehl_Vorlauf") ?? (wp && g != null ? StilleDb.Feld(g, "Kuehl_Vorlauf") : null);
            object hilfs = StilleDb.Feld(r, "Kuehl_Hilfsstromanteil") ?? (wp && g != null ? StilleDb.Feld(g, "Kuehl_Hilfsstromanteil") : null);
            return new KaelteerzeugerEintrag
            {
                Bezeichner = name,
                Art = wp ? KaeltefolgeStufe.Waermepumpe : KaeltefolgeStufe.Kaeltemaschine,
                Anzahl = Math.Max(1, StilleDb.Zahl(StilleDb.Feld(r, "Anzahl"), 1)),
                AnlagenId = StilleDb.Zahl(StilleDb.Feld(r, "ID")),
                IdGeraet = idGeraet,
                NennleistungKw = leistung == null ? null : StilleDb.Kommazahl(leistung),
                // A chiller always cools; a heat pump only with cooling mode on its device.
                Kuehlbetrieb = !wp || (g != null && StilleDb.Zahl(StilleDb.Feld(g, "Kuehlbetrieb")) != 0),
                KuehlVorlaufC = vorlauf == null ? null : StilleDb.Kommazahl(vorlauf),
                Hilfsstromanteil = hilfs == null ? null : StilleDb.Kommazahl(hilfs),
                KuehltraegerId = traeger == null ? null : StilleDb.Zahl(traeger),
                EigenerZaehler = StilleDb.Zahl(StilleDb.Feld(r, "Kuehl_EigenerZaehler")) != 0,
                FreieKuehlung = wp && StilleDb.Zahl(StilleDb.Feld(r, "Kuehl_Frei")) != 0,
                InWaermekaskade = wp,
                Rueckkuehlart = (StilleDb.Text(StilleDb.Feld(r, "Rueckkuehlart")) ?? "").Trim(),
            };
        }
    }
}
