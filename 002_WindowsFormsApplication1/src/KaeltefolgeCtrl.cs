using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Ränge der Kältefolge: je Energieerzeuger des Projekts sein Platz
    /// (<c>Tab_Energieanlagen.Kaelte_Rang</c>, 1 = zuerst). Erzeuger ohne Rang stehen nicht in
    /// der Folge.
    /// </summary>
    internal static class KaeltefolgeCtrl
    {
        public const string TABLE = "Tab_Energieanlagen";
        public const string SPALTE_RANG = "Kaelte_Rang";

        /// <summary>Ob die Spalte der Ränge steht.</summary>
        public static bool SchemaVorhanden() => DataRepository.SpalteVorhanden(TABLE, SPALTE_RANG);

        /// <summary>
        /// Hängt die Anlagen ohne Rang in der gegebenen Reihenfolge hinten an die Kältefolge an;
        /// Anlagen mit Rang behalten ihn. <c>null</c> bei Erfolg, sonst die Meldung.
        /// </summary>
        public static string RangAnhaengen(int idProjekt, IEnumerable<int> anlagen) =>
            Aendern(idProjekt, anlagen, (ranglos, v, ids) =>
            {
                object max = v.Skalar("SELECT MAX(\"Kaelte_Rang\") FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ?",
                    new DbParam("@p", idProjekt));
                int naechster = (max == null || max == DBNull.Value ? 0 : Convert.ToInt32(max, CultureInfo.InvariantCulture)) + 1;
                foreach (int id in ids.Where(ranglos.Contains))
                    v.Ausfuehren("UPDATE \"Tab_Energieanlagen\" SET \"Kaelte_Rang\" = ? WHERE \"ID\" = ?",
                        new DbParam("@r", naechster++), new DbParam("@id", id));
            });

        /// <summary>
        /// Nimmt die Anlagen aus der Kältefolge; die übrigen rücken ohne Lücke nach, ihre
        /// Reihenfolge bleibt. <c>null</c> bei Erfolg, sonst die Meldung.
        /// </summary>
        public static string RangEntfernen(int idProjekt, IEnumerable<int> anlagen) =>
            Aendern(idProjekt, anlagen, (_, v, ids) =>
            {
                foreach (int id in ids)
                    v.Ausfuehren("UPDATE \"Tab_Energieanlagen\" SET \"Kaelte_Rang\" = NULL WHERE \"ID\" = ?",
                        new DbParam("@id", id));
                DataTable rest = v.Lese("SELECT \"ID\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? "
                    + "AND \"Kaelte_Rang\" IS NOT NULL ORDER BY \"Kaelte_Rang\", \"ID\"", new DbParam("@p", idProjekt));
                int rang = 1;
                foreach (DataRow r in rest.Rows)
                    v.Ausfuehren("UPDATE \"Tab_Energieanlagen\" SET \"Kaelte_Rang\" = ? WHERE \"ID\" = ?",
                        new DbParam("@r", rang++), new DbParam("@id", r["ID"]));
            });

        /// <summary>
        /// Prüft Projekt, Schema und Anlagen und führt die Änderung in einem Vorgang aus. Eine
        /// Anlage eines anderen Projekts bricht ab, bevor etwas geschrieben wird.
        /// </summary>
        private static string Aendern(int idProjekt, IEnumerable<int> anlagen,
            Action<HashSet<int>, DbVorgang, IReadOnlyList<int>> schritt)
        {
            if (idProjekt <= 0) return Resource.KAELTEFOLGE_FEHLER_KEIN_PROJEKT;
            if (!SchemaVorhanden()) return Resource.KAELTEFOLGE_FEHLER_SCHEMA;
            // Each plant counts once, in the order given.
            var ids = (anlagen ?? Enumerable.Empty<int>()).Where(id => id > 0).Distinct().ToList();
            if (ids.Count == 0) return null;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    var ranglos = new HashSet<int>();
                    foreach (int id in ids)
                    {
                        DataTable t = v.Lese("SELECT \"Kaelte_Rang\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                            new DbParam("@id", id), new DbParam("@p", idProjekt));
                        if (t == null || t.Rows.Count == 0)
                        {
                            v.Rollback();
                            return Resource.KAELTEFOLGE_FEHLER_KEIN_KAELTEERZEUGER;
                        }
                        if (t.Rows[0][0] == DBNull.Value) ranglos.Add(id);
                    }
                    schritt(ranglos, v, ids);
                    v.Commit();
                    return null;
                }
                catch (Exception ex)
                {
                    try { v.Rollback(); } catch { }
                    Console.WriteLine("Kaeltefolge konnte nicht geschrieben werden: " + ex.Message);
                    return Resource.KAELTEFOLGE_FEHLER_SCHREIBEN;
                }
            }
        }
    }
}
