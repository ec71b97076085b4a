using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Betriebskalender (<c>Tab_Betriebskalender</c>) und ihre Verwendung durch die
    /// Bedarfszuordnungen eines Projekts.
    /// </summary>
    public static partial class BetriebskalenderCtrl
    {
        public const string TABLE = "Tab_Betriebskalender";

        /// <summary>Die Spalte, mit der eine Zuordnung auf ihren Betriebskalender zeigt.</summary>
        public const string SPALTE_KALENDER = "ID_Betriebskalender";

        /// <summary>Ob die Tabelle der Betriebskalender steht.</summary>
        public static bool TabelleVorhanden() => DataRepository.TabelleVorhanden(TABLE);

        /// <summary>
        /// Je Zuordnung des Projekts in <paramref name="zuordnung"/> (nach ihrer ID) der gewählte
        /// Betriebskalender, <c>null</c> ohne Wahl. Leer, wenn Tabelle oder Kalenderspalte fehlen.
        /// </summary>
        public static Dictionary<int, int?> KalenderDerZuordnungen(string zuordnung, int idProjekt)
        {
            var kalender = new Dictionary<int, int?>();
            if (string.IsNullOrEmpty(zuordnung) || idProjekt <= 0
                || !DataRepository.SpalteVorhanden(zuordnung, SPALTE_KALENDER))
                return kalender;
            DataTable t = DataRepository.GetDataTable(
                "SELECT \"ID\", \"ID_Betriebskalender\" FROM \"" + zuordnung.Replace("\"", "\"\"")
                + "\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"", new DbParam("@p", idProjekt));
            foreach (DataRow r in t.Rows)
                kalender[Convert.ToInt32(r[0], CultureInfo.InvariantCulture)] =
                    r[1] == DBNull.Value ? null : Convert.ToInt32(r[1], CultureInfo.InvariantCulture);
            return kalender;
        }

        /// <summary>Die Spalten des Kalenders, die <see cref="Speichern"/> schreibt, ohne die Ferienzeiträume.</summary>
        private static readonly string[] SPALTEN =
            { "Bezeichner", "Bundesland", "Ferienfaktor", "FeiertagWieSonntag", "FerienWieSonntag", "FerienKuerzen" };

        private static string Beginnspalte(int i) => "Ferienbeginn_" + (i + 1).ToString(CultureInfo.InvariantCulture);
        private static string Endspalte(int i) => "Ferienende_" + (i + 1).ToString(CultureInfo.InvariantCulture);

        /// <summary>Der Kalender mit der ID samt Ferienliste; <c>null</c>, wenn es ihn (oder die Tabelle) nicht gibt.</summary>
        public static Betriebskalender Lies(int id)
        {
            if (id <= 0 || !TabelleVorhanden()) return null;
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Betriebskalender\" WHERE \"ID\" = ?",
                new DbParam("@id", id));
            return t.Rows.Count == 0 ? null : AusZeile(t.Rows[0]);
        }

        /// <summary>Alle Kalender nach ihrer ID, je samt Ferienliste; leer ohne Tabelle.</summary>
        public static List<Betriebskalender> Liste()
        {
            var liste = new List<Betriebskalender>();
            if (!TabelleVorhanden()) return liste;
            foreach (DataRow r in DataRepository.GetDataTable("SELECT * FROM \"Tab_Betriebskalender\" ORDER BY \"ID\"").Rows)
                liste.Add(AusZeile(r));
            return liste;
        }

        /// <summary>
        /// Schreibt den Kalender: neu angelegt bei einer ID von 0 oder kleiner, sonst geändert;
        /// die Ferienliste wird ersetzt, wenn ihre Tabelle steht. Die ersten
        /// <see cref="Betriebskalender.FERIENZAHL"/> Ferienzeiträume stehen in den Spalten,
        /// weitere sind nicht vorgesehen. Liefert die ID, 0 wenn nichts geschrieben wurde.
        /// </summary>
        public static int Speichern(Betriebskalender k)
        {
            if (k == null || !TabelleVorhanden()) return 0;
            var namen = new List<string>(SPALTEN);
            var werte = new List<object>
            {
                k.Bezeichner, k.Bundesland, k.Ferienfaktor,
                k.FeiertagWieSonntag ? 1 : 0, k.FerienWieSonntag ? 1 : 0, k.FerienKuerzen ? 1 : 0,
            };
            var ferien = k.Ferien ?? new List<Ferienzeitraum>();
            for (int i = 0; i < Betriebskalender.FERIENZAHL; i++)
            {
                namen.Add(Beginnspalte(i));
                werte.Add(i < ferien.Count ? ferien[i].Beginn : null);
                namen.Add(Endspalte(i));
                werte.Add(i < ferien.Count ? ferien[i].Ende : null);
            }
            DbParam[] p = werte.Select((w, i) => new DbParam("@p" + i.ToString(CultureInfo.InvariantCulture), w)).ToArray();
            using DbVorgang v = DataRepository.Vorgang();
            int id = k.ID;
            if (id > 0)
            {
                string set = string.Join(", ", namen.Select(n => "\"" + n + "\" = ?"));
                int n = v.Ausfuehren("UPDATE \"Tab_Betriebskalender\" SET " + set + " WHERE \"ID\" = ?",
                    p.Append(new DbParam("@id", id)).ToArray());
                if (n == 0) return 0;
            }
            else
            {
                id = v.EinfuegenUndId("INSERT INTO \"Tab_Betriebskalender\" ("
                    + string.Join(", ", namen.Select(n => "\"" + n + "\"")) + ") VALUES ("
                    + string.Join(", ", namen.Select(_ => "?")) + ")", p);
            }
            if (DataRepository.TabelleVorhanden(BetriebskalenderFerienlisteSchema.TAB_FERIEN))
            {
                v.Ausfuehren("DELETE FROM \"Tab_Betriebskalenderferien\" WHERE \"ID_Betriebskalender\" = ?",
                    new DbParam("@id", id));
                int reihe = 1;
                foreach (Betriebsferien f in k.Ferienliste ?? new List<Betriebsferien>())
                    v.Ausfuehren("INSERT INTO \"Tab_Betriebskalenderferien\" (\"ID_Betriebskalender\", \"Reihenfolge\", "
                        + "\"Name\", \"Beginn\", \"Ende\") VALUES (?, ?, ?, ?, ?)",
                        new DbParam("@id", id), new DbParam("@r", reihe++), new DbParam("@n", f.Name),
                        new DbParam("@b", f.Von), new DbParam("@e", f.Bis));
            }
            v.Commit();
            k.ID = id;
            return id;
        }

        /// <summary>
        /// Der Kalender, wie er für eine Zuordnung gilt: mit einem Feriengebäude
        /// (<paramref name="idGebaeudeFerien"/>) eine Kopie, deren Ferien die wirksamen
        /// Ferienzeiträume des Gebäudes sind (ohne eigene Ferienliste); sonst der Kalender selbst.
        /// <paramref name="ausGebaeude"/> sagt, ob die Ferien des Gebäudes gelten.
        /// </summary>
        public static Betriebskalender WirksamerKalender(Betriebskalender k, int idProjekt, int? idGebaeudeFerien,
            out bool ausGebaeude)
        {
            ausGebaeude = false;
            if (k == null || idGebaeudeFerien is not int idGebaeude || idGebaeude <= 0) return k;
            Gebaeudeferienstand stand = Gebaeudeferien.Lesen(idProjekt, idGebaeude);
            if (stand == null) return k;
            ausGebaeude = true;
            return new Betriebskalender
            {
                ID = k.ID,
                Bezeichner = k.Bezeichner,
                Bundesland = k.Bundesland,
                Ferienfaktor = k.Ferienfaktor,
                FeiertagWieSonntag = k.FeiertagWieSonntag,
                FerienWieSonntag = k.FerienWieSonntag,
                FerienKuerzen = k.FerienKuerzen,
                Ferien = stand.WirksameZeitraeume(),
                Ferienliste = new List<Betriebsferien>(),
            };
        }

        private static Betriebskalender AusZeile(DataRow r)
        {
            DataTable t = r.Table;
            object Wert(string spalte) => t.Columns.Contains(spalte) ? r[spalte] : DBNull.Value;
            int? Zahl(string spalte) => Wert(spalte) is object w && w != DBNull.Value
                ? Convert.ToInt32(w, CultureInfo.InvariantCulture) : null;
            bool Schalter(string spalte) => Zahl(spalte) is int z && z != 0;

            var k = new Betriebskalender
            {
                ID = Convert.ToInt32(r["ID"], CultureInfo.InvariantCulture),
                Bezeichner = Wert("Bezeichner") is string b ? b : null,
                Bundesland = Wert("Bundesland") is string l && l.Trim().Length > 0 ? l.Trim() : null,
                FeiertagWieSonntag = Schalter("FeiertagWieSonntag"),
                FerienWieSonntag = Schalter("FerienWieSonntag"),
                FerienKuerzen = Schalter("FerienKuerzen"),
            };
            if (Wert("Ferienfaktor") is object f && f != DBNull.Value)
                k.Ferienfaktor = Convert.ToDouble(f, CultureInfo.InvariantCulture);
            for (int i = 0; i < Betriebskalender.FERIENZAHL; i++)
                if (Zahl(Beginnspalte(i)) is int beginn && Zahl(Endspalte(i)) is int ende)
                    k.Ferien.Add(new Ferienzeitraum(beginn, ende));
            if (DataRepository.TabelleVorhanden(BetriebskalenderFerienlisteSchema.TAB_FERIEN))
                foreach (DataRow z in DataRepository.GetDataTable(
                             "SELECT \"Name\", \"Beginn\", \"Ende\" FROM \"Tab_Betriebskalenderferien\" "
                             + "WHERE \"ID_Betriebskalender\" = ? ORDER BY \"Reihenfolge\"", new DbParam("@id", k.ID)).Rows)
                    k.Ferienliste.Add(new Betriebsferien(z["Name"] as string,
                        Convert.ToInt32(z["Beginn"], CultureInfo.InvariantCulture),
                        Convert.ToInt32(z["Ende"], CultureInfo.InvariantCulture)));
            return k;
        }
    }
}
