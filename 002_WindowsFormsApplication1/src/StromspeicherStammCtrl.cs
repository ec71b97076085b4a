using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Stammkatalog der Stromspeicher (<c>Tab_Stromspeicher_STAMM</c>): die Übernahme eines
    /// eingelesenen Satzes als neuer Eintrag oder über einen vorhandenen. Die Felder des Satzes
    /// sind die des <see cref="StromspeicherModel"/>; geschrieben werden die Spalten, die die
    /// Tabelle führt.
    /// </summary>
    public class StromspeicherStammCtrl : StromspeicherModel
    {
        public const string TABLE = "Tab_Stromspeicher_STAMM";

        /// <summary>
        /// Legt den Satz als neuen Katalogeintrag an (nicht schreibgeschützt). Ein belegter
        /// Bezeichner gibt <see cref="VdiUebernahmeErgebnis.Duplikat"/>, ein leerer Bezeichner,
        /// eine Energie oder Leistung unter null oder ein Fehler beim Schreiben
        /// <see cref="VdiUebernahmeErgebnis.Fehler"/>. <paramref name="quelle"/> nennt die Herkunft
        /// in der Meldung eines Fehlers.
        /// </summary>
        public VdiUebernahmeErgebnis ImportUebernehmen(StromspeicherModel m, string quelle)
        {
            string name = m?.m_szBezeichner?.Trim();
            if (string.IsNullOrEmpty(name) || !Zulaessig(m)) return VdiUebernahmeErgebnis.Fehler;
            if (Convert.ToInt64(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Stromspeicher_STAMM\" WHERE \"Bezeichner\" = ?",
                    new DbParam("?", name)), CultureInfo.InvariantCulture) > 0)
                return VdiUebernahmeErgebnis.Duplikat;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    var spalten = Spalten(v);
                    var werte = new List<(string Spalte, object Wert)> { ("Bezeichner", name) };
                    werte.AddRange(Werte(m));
                    if (spalten.Contains("ReadOnly")) werte.Add(("ReadOnly", 0));
                    var da = werte.Where(w => spalten.Contains(w.Spalte)).ToList();
                    v.Ausfuehren("INSERT INTO \"Tab_Stromspeicher_STAMM\" (" + string.Join(", ", da.Select(w => "\"" + w.Spalte + "\""))
                        + ") VALUES (" + string.Join(", ", da.Select(_ => "?")) + ")", da.Select(w => new DbParam("?", w.Wert)).ToArray());
                    v.Commit();
                    return VdiUebernahmeErgebnis.Gespeichert;
                }
                catch (Exception ausnahme)
                {
                    v.Rollback();
                    Console.WriteLine("Stromspeicher " + name + (string.IsNullOrEmpty(quelle) ? "" : " (" + quelle + ")")
                        + " ließ sich nicht anlegen: " + ausnahme.Message);
                    return VdiUebernahmeErgebnis.Fehler;
                }
            }
        }

        /// <summary>
        /// Überschreibt den Eintrag <paramref name="id"/> mit Firma, Typ, Leistung, Energie,
        /// Wirkungsgrad, Standby und Selbstentladung dieses Satzes; der Bezeichner bleibt.
        /// <c>false</c>, wenn es den Eintrag nicht gibt, er schreibgeschützt ist, ein Wert unter
        /// null liegt oder das Schreiben scheitert.
        /// </summary>
        public bool UpdateImport(int id)
        {
            if (id <= 0 || !Zulaessig(this)) return false;
            object ro = DataRepository.ExecuteScalar("SELECT \"ReadOnly\" FROM \"Tab_Stromspeicher_STAMM\" WHERE \"ID\" = ?", new DbParam("?", id));
            if (ro == null || (!(ro is DBNull) && Convert.ToInt64(ro, CultureInfo.InvariantCulture) != 0)) return false;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    var spalten = Spalten(v);
                    var da = Werte(this).Where(w => spalten.Contains(w.Spalte)).ToList();
                    var para = da.Select(w => new DbParam("?", w.Wert)).ToList();
                    para.Add(new DbParam("?", id));
                    v.Ausfuehren("UPDATE \"Tab_Stromspeicher_STAMM\" SET " + string.Join(", ", da.Select(w => "\"" + w.Spalte + "\" = ?"))
                        + " WHERE \"ID\" = ?", para.ToArray());
                    v.Commit();
                    return true;
                }
                catch (Exception ausnahme)
                {
                    v.Rollback();
                    Console.WriteLine("Stromspeicher " + id.ToString(CultureInfo.InvariantCulture) + " ließ sich nicht überschreiben: " + ausnahme.Message);
                    return false;
                }
            }
        }

        /// <summary>Leistung, Energie, Standby und Selbstentladung nicht negativ, Wirkungsgrad höchstens 1.</summary>
        private static bool Zulaessig(StromspeicherModel m)
            => m.m_Leistung >= 0 && m.m_Energie >= 0 && m.m_StandbyVerbrauch >= 0 && m.m_Selbstentladung >= 0
               && m.m_WirkungsgradRT >= 0 && m.m_WirkungsgradRT <= 1;

        private static IEnumerable<(string Spalte, object Wert)> Werte(StromspeicherModel m)
        {
            yield return ("Firma", m.m_szFirma ?? "");
            yield return ("Typ", m.m_szTyp ?? "");
            yield return ("Leistung", m.m_Leistung);
            yield return ("Energie", m.m_Energie);
            yield return ("Wirkungsgrad", m.m_WirkungsgradRT);
            yield return ("Standbyverbrauch", m.m_StandbyVerbrauch);
            yield return ("Selbstentladung", m.m_Selbstentladung);
        }

        private static HashSet<string> Spalten(DbVorgang v)
        {
            var spalten = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            DataTable dt = v.Lese("SELECT \"name\" FROM pragma_table_info(?)", new DbParam("?", TABLE));
            if (dt != null) foreach (DataRow r in dt.Rows) spalten.Add(Convert.ToString(r[0], CultureInfo.InvariantCulture));
            return spalten;
        }
    }
}
