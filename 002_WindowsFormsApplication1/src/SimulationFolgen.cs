using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Folgen der Simulationskonfiguration, die der Einstellungssatz seit Schritt 383 führt
    /// (<see cref="SimulationFolgenSchema"/>): die Automatik der Wärmekaskade und die belegten
    /// Plätze der Stromfolge. Konfiguration und Lauf lesen sie.
    /// </summary>
    public static class SimulationFolgen
    {
        private const string SPALTE_GEPFLEGT = "Kaskade_Gepflegt";
        private const string SPALTE_STROMPLAETZE = "Stromplaetze";

        /// <summary>
        /// Die automatische Kaskade: die Erzeugerarten der Anlagen des Projekts
        /// (<see cref="ProjektDatenquelle.KASKADENART"/>) in der festen Folge der Maschinen ohne
        /// Platz (<see cref="Deckungsfolge.Waerme"/>), höchstens vier.
        /// </summary>
        public static IReadOnlyList<string> AutomatikKaskade(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden("Tab_Energieanlagen")) return Array.Empty<string>();
            var arten = new HashSet<string>();
            foreach (DataRow r in DataRepository.GetDataTable("SELECT DISTINCT \"ID_Type\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ?",
                         new DbParam("?", idProjekt)).Rows)
                if (ProjektDatenquelle.KASKADENART.TryGetValue(StilleDb.Zahl(r[0]), out string art)) arten.Add(art);
            // The fixed order: the key a kind gets on the first place, found in the order without any place.
            var folge = Deckungsfolge.Waerme(Array.Empty<string>()).ToList();
            return arten.OrderBy(a => folge.IndexOf(Deckungsfolge.Waerme(new[] { a })[3]))
                .Take(KonfigurationCtrl.SPALTEN_KASKADE.Count).ToList();
        }

        /// <summary>Ob die Kaskade der Automatik folgt (<c>Kaskade_Gepflegt</c> = 0): neue Erzeuger kommen von selbst hinein.</summary>
        public static bool Automatisch(int idProjekt) => Satz(idProjekt) is DataRow r && r[SPALTE_GEPFLEGT] is not DBNull
            && StilleDb.Zahl(r[SPALTE_GEPFLEGT]) == 0;

        /// <summary>
        /// Ob die Kaskade von Hand gepflegt ist: sie folgt nicht der Automatik, hat Plätze und weicht
        /// von der automatischen ab.
        /// </summary>
        public static bool KaskadeGepflegt(int idProjekt)
        {
            if (Automatisch(idProjekt)) return false;
            var kaskade = KonfigurationCtrl.KaskadeLesen(idProjekt);
            return kaskade.Count > 0 && !kaskade.SequenceEqual(AutomatikKaskade(idProjekt));
        }

        /// <summary>
        /// Vermerkt, ob die geschriebene Kaskade von Hand gepflegt ist: gleicht sie der automatischen,
        /// folgt sie fortan der Automatik. <c>false</c>, wenn das nicht geht.
        /// </summary>
        public static bool GepflegtSchreiben(int idProjekt, IReadOnlyList<string> kaskade) =>
            Schreiben(idProjekt, SPALTE_GEPFLEGT, kaskade.SequenceEqual(AutomatikKaskade(idProjekt)) ? 0 : 1);

        /// <summary>Die belegten Plätze der Stromfolge (<see cref="Deckungsfolge.STROM"/>); ohne Angabe alle.</summary>
        public static IReadOnlyList<string> Stromplaetze(int idProjekt)
        {
            DataRow r = Satz(idProjekt);
            if (r == null || r[SPALTE_STROMPLAETZE] is DBNull) return Deckungsfolge.STROM;
            var belegt = (StilleDb.Text(r[SPALTE_STROMPLAETZE]) ?? "").Split(';').Select(p => p.Trim()).ToHashSet();
            return Deckungsfolge.STROM.Where(belegt.Contains).ToList();
        }

        /// <summary>Ob der Platz der Stromfolge belegt ist: nur dann rechnet der Lauf sein Gewerk.</summary>
        public static bool StromplatzBelegt(int idProjekt, string platz) => Stromplaetze(idProjekt).Contains(platz);

        /// <summary>Schreibt die belegten Plätze der Stromfolge, in ihrer Folge. <c>false</c>, wenn das nicht geht.</summary>
        public static bool StromplaetzeSchreiben(int idProjekt, IEnumerable<string> plaetze) =>
            Schreiben(idProjekt, SPALTE_STROMPLAETZE, string.Join(";", Deckungsfolge.STROM.Where(plaetze.Contains)));

        private static bool Schreiben(int idProjekt, string spalte, object wert) =>
            DataRepository.SpalteVorhanden(KonfigurationCtrl.TABLE, spalte) && KonfigurationCtrl.EinstellungssatzSichern(idProjekt)
            && DataRepository.ExecuteNonQuery("UPDATE \"Tab_Einstellungen\" SET \"" + spalte + "\" = ? WHERE \"ID\" = (SELECT MIN(\"ID\") FROM \"Tab_Einstellungen\" WHERE \"ID_Projekt\" = ?)",
                new DbParam("?", wert), new DbParam("?", idProjekt)) == 1;

        /// <summary>Der Einstellungssatz des Projekts mit den Spalten des Schritts; <c>null</c> ohne sie.</summary>
        private static DataRow Satz(int idProjekt)
        {
            if (idProjekt <= 0 || !SimulationFolgenSchema.Vollstaendig()) return null;
            DataTable t = DataRepository.GetDataTable(
                "SELECT \"" + SPALTE_GEPFLEGT + "\", \"" + SPALTE_STROMPLAETZE + "\" FROM \"Tab_Einstellungen\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", idProjekt));
            return t.Rows.Count == 0 ? null : t.Rows[0];
        }
    }
}
