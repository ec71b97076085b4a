using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// „Duplizieren“ der Gebäudeverwaltung: eine eigene Kopie eines Katalogsatzes
    /// (<c>Tab_Gebaeude_STAMM</c>) mit seinen Zonen (<c>Tab_Zone_STAMM</c>), wie
    /// <see cref="KatalogsatzHinzufuegen"/> die Projektkopie anlegt, hier aber im Katalog. Mehr hängt
    /// am Katalogsatz nicht (der Katalog führt zu seinen Zonen weder Bauteile noch Luftströme).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Spalten, die die Kopie nicht vom Satz übernimmt: Nummern, Name, Schutz und Kennung des ausgelieferten Katalogs.</summary>
        private static readonly string[] GEBAEUDEKOPIE_OHNE = { "ID", "ID_Gebaeude", "Gebaeudename", "ReadOnly", "Katalog_Schluessel", "Katalog_Pruefsumme" };

        /// <summary>
        /// Legt unter dem neuen Namen eine Kopie des Katalogsatzes <paramref name="id"/> samt seinen
        /// Zonen an, in einem Vorgang; die Kopie ist ein eigener, nicht gesperrter Satz. Abgelehnt ohne
        /// Namen, mit belegtem Namen und ohne Quelle.
        /// </summary>
        private static KatalogSpeicherErgebnis GebaeudeDuplizieren(int id, string name)
        {
            name = name?.Trim() ?? "";
            if (name.Length == 0) return new KatalogSpeicherErgebnis(false, Resource.BTYP_MSG_NAME_LEER, name);
            if (Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Gebaeude_STAMM\" WHERE \"Gebaeudename\" = ? COLLATE NOCASE", new DbParam("?", name))) > 0)
                return new KatalogSpeicherErgebnis(false, Resource.PSP_MELDUNG_NAME_EXISTIERT, name);
            string spalten = Kopierspalten(GebaeudeStammCtrl.TABLE);
            string? zonen = DataRepository.TabelleVorhanden(TAB_ZONE_STAMM) ? Kopierspalten(TAB_ZONE_STAMM) : null;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                if (Ganz(v.Skalar("SELECT COUNT(*) FROM \"Tab_Gebaeude_STAMM\" WHERE \"ID\" = ?", new DbParam("?", id))) == 0)
                    return new KatalogSpeicherErgebnis(false, Resource.FLOTTE_UEBERNAHME_FEHLER, name);
                int neu = v.EinfuegenUndId("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"ReadOnly\"" + spalten + ") SELECT ?, 0" + spalten
                    + " FROM \"Tab_Gebaeude_STAMM\" WHERE \"ID\" = ?", new DbParam("?", name), new DbParam("?", id));
                if (zonen != null)
                    v.Ausfuehren("INSERT INTO \"Tab_Zone_STAMM\" (\"ID_Gebaeude\"" + zonen + ") SELECT ?" + zonen
                        + " FROM \"Tab_Zone_STAMM\" WHERE \"ID_Gebaeude\" = ? ORDER BY \"Rang\", \"ID\"", new DbParam("?", neu), new DbParam("?", id));
                v.Commit();
            }
            return new KatalogSpeicherErgebnis(true, "", name);
        }

        /// <summary>Die übernommenen Spalten der Tabelle als Liste mit führendem Komma; leer, wenn keine bleibt.</summary>
        private static string Kopierspalten(string tabelle)
        {
            var spalten = DataRepository.SpaltenVonTabelle(tabelle).Where(c => !GEBAEUDEKOPIE_OHNE.Contains(c)).Select(c => "\"" + c + "\"").ToList();
            return spalten.Count == 0 ? "" : ", " + string.Join(", ", spalten);
        }
    }
}
