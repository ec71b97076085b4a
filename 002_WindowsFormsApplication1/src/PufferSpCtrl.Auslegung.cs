using System;
using System.Data;

namespace WindowsFormsApplication1
{
    public static partial class PufferSpCtrl
    {
        /// <summary>
        /// Schreibt eine Auslegung in <c>Tab_Pufferspeicher</c>: ohne <paramref name="idPuffer"/> einen
        /// neuen Puffer des Projekts, sonst dessen Projektkopie. Geschrieben werden das Volumen, die
        /// Nutzungen mit ihrer Verwendung und, mit <paramref name="idStamm"/>, der Katalogsatz: dessen
        /// Id, Hersteller, Speichertyp und Volumen (der gewählte Behälter gilt dann vor
        /// <paramref name="volumenL"/>); ein neuer Puffer ohne Bezeichner heißt wie der Katalogsatz.
        /// Liefert die Id des Puffers; 0, wenn der Puffer nicht zum Projekt gehört, der Katalogsatz
        /// fehlt oder ein neuer Puffer ohne Bezeichner bliebe. Ein neuer Puffer aus dem Katalog übernimmt
        /// dazu dessen Vor-/Rücklauf; seine Kosten findet er über <c>ID_Stamm</c> in der Satzvorlage
        /// des Katalogs (die Kostenspalten entfallen mit Schritt 228).
        /// </summary>
        public static int AuslegungSchreiben(int idProjekt, int? idPuffer, string bezeichner, double volumenL, int? idStamm, KlassenSet nutzung)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(TABLE)) return 0;
            if (idPuffer is int alt && Detail(alt, idProjekt) == null) return 0;
            string name = (bezeichner ?? "").Trim();
            string hersteller = null, typ = null;
            object vorlauf = DBNull.Value, ruecklauf = DBNull.Value;
            if (idStamm is int stamm)
            {
                DataTable satz = DataRepository.GetDataTable(
                    "SELECT \"Bezeichner\", \"Hersteller\", \"Speichertyp\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\" FROM \"Tab_Pufferspeicher_STAMM\" WHERE \"ID\" = ?",
                    new DbParam("?", stamm));
                if (satz.Rows.Count == 0) return 0;
                DataRow s = satz.Rows[0];
                if (name.Length == 0) name = StilleDb.Text(s["Bezeichner"]) ?? "";
                hersteller = StilleDb.Text(s["Hersteller"]);
                typ = StilleDb.Text(s["Speichertyp"]);
                if (StilleDb.Kommazahl(s["Gesamtvolumen"]) > 0) volumenL = StilleDb.Kommazahl(s["Gesamtvolumen"]);
                vorlauf = s["Vorlauf"];
                ruecklauf = s["Ruecklauf"];
            }
            nutzung ??= new KlassenSet(true, false, false);
            object[] werte =
            {
                volumenL, idStamm.HasValue ? idStamm.Value : DBNull.Value,
                nutzung.Heizung ? 1 : 0, nutzung.Brauchwasser ? 1 : 0, nutzung.Prozess ? 1 : 0, nutzung.Verwendung,
            };
            if (idPuffer is int id)
            {
                DataRepository.ExecuteNonQuery("UPDATE \"Tab_Pufferspeicher\" SET \"Gesamtvolumen\" = ?, \"ID_Stamm\" = COALESCE(?, \"ID_Stamm\"), "
                    + "\"Nutzung_Heizung\" = ?, \"Nutzung_Brauchwasser\" = ?, \"Nutzung_Prozess\" = ?, \"Verwendung\" = ?, "
                    + "\"Hersteller\" = COALESCE(?, \"Hersteller\"), \"Speichertyp\" = COALESCE(?, \"Speichertyp\") WHERE \"ID\" = ?",
                    Parameter(werte, (object)hersteller ?? DBNull.Value, (object)typ ?? DBNull.Value, id));
                return id;
            }
            if (name.Length == 0) return 0;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                int neu = v.EinfuegenUndId("INSERT INTO \"Tab_Pufferspeicher\" (\"Gesamtvolumen\", \"ID_Stamm\", \"Nutzung_Heizung\", \"Nutzung_Brauchwasser\", "
                    + "\"Nutzung_Prozess\", \"Verwendung\", \"Hersteller\", \"Speichertyp\", \"ID_Projekt\", \"Bezeichner\", \"Vorlauf\", \"Ruecklauf\") "
                    + "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    Parameter(werte, (object)hersteller ?? DBNull.Value, (object)typ ?? DBNull.Value, idProjekt, name, vorlauf, ruecklauf));
                v.Commit();
                return neu;
            }
        }

        private static DbParam[] Parameter(object[] werte, params object[] weitere)
        {
            var p = new DbParam[werte.Length + weitere.Length];
            for (int i = 0; i < p.Length; i++)
                p[i] = new DbParam("?", i < werte.Length ? werte[i] : weitere[i - werte.Length]);
            return p;
        }
    }
}
