using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Stammkatalog der Pufferspeicher (<c>Tab_Pufferspeicher_STAMM</c>): Übernahme eines
    /// eingelesenen Satzes als neuer Eintrag oder über einen vorhandenen und die Prüfung der
    /// Beschreibung. Die Felder des Satzes sind die des <see cref="PufferSpModel"/>.
    /// </summary>
    public class PufferSpStammCtrl : PufferSpModel
    {
        public const string TABLE = "Tab_Pufferspeicher_STAMM";

        /// <summary>Die längste erlaubte Beschreibung in Zeichen.</summary>
        public const int BESCHREIBUNG_MAX = 2000;

        /// <summary>Leer, wenn die Beschreibung passt; sonst die Meldung.</summary>
        public static string BeschreibungPruefung(string text)
            => PufferspeicherBeschreibungWerte.ZuLang(text)
                ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.PSPK_MSG_BESCHREIBUNG_LANG, BESCHREIBUNG_MAX)
                : "";

        /// <summary>
        /// Legt den Satz als neuen Katalogeintrag an (nicht schreibgeschützt). Ein belegter
        /// Bezeichner gibt <see cref="VdiUebernahmeErgebnis.Duplikat"/>, ein leerer, eine zu lange
        /// Beschreibung oder ein Fehler beim Schreiben <see cref="VdiUebernahmeErgebnis.Fehler"/>.
        /// <paramref name="quelle"/> nennt, woher der Satz stammt; ohne Angabe bleibt sie leer.
        /// </summary>
        public VdiUebernahmeErgebnis ImportUebernehmen(PufferSpModel m, string quelle)
        {
            string name = m?.Name?.Trim();
            if (string.IsNullOrEmpty(name) || BeschreibungPruefung(m.Beschreibung).Length > 0) return VdiUebernahmeErgebnis.Fehler;
            if (Convert.ToInt64(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Pufferspeicher_STAMM\" WHERE \"Bezeichner\" = ?",
                    new DbParam("?", name)), CultureInfo.InvariantCulture) > 0)
                return VdiUebernahmeErgebnis.Duplikat;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    int id = v.EinfuegenUndId("INSERT INTO \"Tab_Pufferspeicher_STAMM\" (\"Bezeichner\", \"Hersteller\", \"Speichertyp\", "
                        + "\"Gesamtvolumen\", \"Betriebsbereitschaftverlust\", \"ReadOnly\") VALUES (?, ?, ?, ?, ?, 0)",
                        new DbParam("?", name), new DbParam("?", m.Firma ?? ""), new DbParam("?", m.Speichertyp ?? ""),
                        new DbParam("?", m.Gesamtvolumen), new DbParam("?", m.Betriebsbereitschaftverlust));
                    Nebenwerte(v, id, m.Beschreibung, m.Waermetauscher);
                    v.Commit();
                    return VdiUebernahmeErgebnis.Gespeichert;
                }
                catch (Exception ausnahme)
                {
                    v.Rollback();
                    Console.WriteLine("Pufferspeicher " + name + (string.IsNullOrEmpty(quelle) ? "" : " (" + quelle + ")")
                        + " ließ sich nicht anlegen: " + ausnahme.Message);
                    return VdiUebernahmeErgebnis.Fehler;
                }
            }
        }

        /// <summary>
        /// Überschreibt den Eintrag <paramref name="id"/> mit den Feldern dieses Satzes (Hersteller,
        /// Speichertyp, Volumen, Verluste, Beschreibung, Wärmetauscher); der Bezeichner bleibt.
        /// <c>false</c>, wenn es den Eintrag nicht gibt, er schreibgeschützt ist oder das
        /// Schreiben scheitert.
        /// </summary>
        public bool UpdateImport(int id)
        {
            if (id <= 0 || BeschreibungPruefung(Beschreibung).Length > 0) return false;
            object ro = DataRepository.ExecuteScalar("SELECT \"ReadOnly\" FROM \"Tab_Pufferspeicher_STAMM\" WHERE \"ID\" = ?", new DbParam("?", id));
            if (ro == null || (!(ro is DBNull) && Convert.ToInt64(ro, CultureInfo.InvariantCulture) != 0)) return false;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    v.Ausfuehren("UPDATE \"Tab_Pufferspeicher_STAMM\" SET \"Hersteller\" = ?, \"Speichertyp\" = ?, \"Gesamtvolumen\" = ?, "
                        + "\"Betriebsbereitschaftverlust\" = ? WHERE \"ID\" = ?",
                        new DbParam("?", Firma ?? ""), new DbParam("?", Speichertyp ?? ""), new DbParam("?", Gesamtvolumen),
                        new DbParam("?", Betriebsbereitschaftverlust), new DbParam("?", id));
                    Nebenwerte(v, id, Beschreibung, Waermetauscher);
                    v.Commit();
                    return true;
                }
                catch (Exception ausnahme)
                {
                    v.Rollback();
                    Console.WriteLine("Pufferspeicher " + id.ToString(CultureInfo.InvariantCulture) + " ließ sich nicht überschreiben: " + ausnahme.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Beschreibung und Wärmetauscherpunkt im selben Vorgang; die Verluste auch unter dem Namen des
        /// Geräteprofils (<c>Bereitschaftsverluste</c>, Schritt 361), den Stammblatt und Kopie lesen.
        /// </summary>
        private static void Nebenwerte(DbVorgang v, int id, string beschreibung, Waermetauscherpunkt punkt)
        {
            PufferspeicherBeschreibungWerte.Schreiben(TABLE, id, PufferspeicherBeschreibungWerte.Normiert(beschreibung), v);
            if (punkt != null) WaermetauscherWerte.Schreiben(id, punkt, v);
            if (DataRepository.SpalteVorhanden(TABLE, "Bereitschaftsverluste"))
                v.Ausfuehren("UPDATE \"Tab_Pufferspeicher_STAMM\" SET \"Bereitschaftsverluste\" = \"Betriebsbereitschaftverlust\" WHERE \"ID\" = ?", new DbParam("?", id));
        }
    }
}
