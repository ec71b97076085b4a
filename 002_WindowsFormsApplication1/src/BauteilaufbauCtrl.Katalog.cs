using System;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    public partial class BauteilaufbauCtrl
    {
        /// <summary>
        /// Löscht einen ungesperrten Katalogaufbau mit Schichten und Abschnitten, solange kein
        /// Bauteil eines Katalogsatzes (<c>Tab_Bauteil_STAMM</c>) ihn trägt.
        /// </summary>
        public Ergebnis KatalogLoeschen(int id)
        {
            BauteilaufbauModel alt = LesenKatalogsatz(id);
            if (alt == null) return new Ergebnis(false, Format(Resource.BAUTEIL_MSG_AUFBAU_NICHT_GEFUNDEN, id));
            string name = alt.Bezeichner ?? "";
            if (alt.ReadOnly) return new Ergebnis(false, Format(Resource.BAUTEIL_MSG_AUFBAU_SCHREIBGESCHUETZT, name), id);
            if (DataRepository.SpalteVorhanden("Tab_Bauteil_STAMM", "ID_Aufbau")
                && StilleDb.Zahl(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Bauteil_STAMM\" WHERE \"ID_Aufbau\" = ?", new DbParam("@a", id))) > 0)
                return new Ergebnis(false, Format(Resource.BAUTEIL_MSG_AUFBAU_VERWENDET, name), id);
            try
            {
                using DbVorgang v = DataRepository.Vorgang();
                v.Ausfuehren("DELETE FROM \"" + TABLE_SCHICHT + "\" WHERE \"ID_Aufbau\" = ?", new DbParam("@a", id));
                if (Spalten(v, TABLE_ABSCHNITT).Count > 0)
                    v.Ausfuehren("DELETE FROM \"" + TABLE_ABSCHNITT + "\" WHERE \"ID_Aufbau\" = ?", new DbParam("@a", id));
                v.Ausfuehren("DELETE FROM \"" + TABLE + "\" WHERE \"ID\" = ?", new DbParam("@id", id));
                v.Commit();
                return new Ergebnis(true, Format(Resource.BTA_MSG_GELOESCHT, name), id);
            }
            catch (Exception ex)
            {
                return new Ergebnis(false, Format(Resource.BTA_MSG_FEHLER, ex.Message), id);
            }
        }

        /// <summary>
        /// Prüft einen Aufbau vor dem Schreiben: ein Name, mindestens eine Schicht, jede Schicht,
        /// die nicht hinter einer Hinterlüftung entfällt, rechenbar (<see cref="SchichtAusModell"/>) und in den Bändern des Verfahrens
        /// (<see cref="Bauteilreduktion.SchichtBefund"/>), die Abschnitte stimmig
        /// (<see cref="InhomogeneSchichten.Pruefen"/>). Die Meldung zum ersten Mangel, sonst <c>null</c>.
        /// </summary>
        public static string Pruefen(BauteilaufbauModel m)
        {
            string name = (m?.Bezeichner ?? "").Trim();
            if (name.Length == 0) return Resource.BAUTEIL_MSG_AUFBAU_NAME_LEER;
            var zeilen = m!.Schichten.Where(s => s != null).ToList();
            if (zeilen.Count == 0) return Resource.BAUTEIL_MSG_KEINE_SCHICHT;
            Aufbaunormweg.Ergebnis normweg = Aufbaunormweg.Hinterlueftung(m);
            for (int i = 0; i < zeilen.Count; i++)
            {
                if (normweg.Entfaellt[i]) continue;
                if (!SchichtAusModell(zeilen[i], i + 1, out Schicht schicht, out string grund)) return grund;
                if (Bauteilreduktion.SchichtBefund(schicht, name, i + 1) is { } befund) return befund;
            }
            return InhomogeneSchichten.Pruefen(m, name);
        }
    }
}
