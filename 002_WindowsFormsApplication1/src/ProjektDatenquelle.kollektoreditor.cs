using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Solarthermie;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben des Katalogeditors der Solarkollektoren (<see cref="SolarkollektorKatalogDialog"/>,
    /// Form_SolarDB), den die Seite der Solarkollektoren über ihre <c>EditorGaben</c> öffnet: ein Satz
    /// aus <c>Tab_Solarkollektoren_STAMM</c> lesen, überschreiben, unter einem Namen anlegen und
    /// löschen. Ein ausgelieferter Satz (<c>ReadOnly</c>) wird weder überschrieben noch gelöscht.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Gaben des Editors zum Katalogsatz <paramref name="name"/>; <paramref name="neu"/>: ein
        /// neuer Satz unter dem Namen, der nur angelegt werden kann.
        /// </summary>
        internal static IReadOnlyDictionary<string, object?> SolarkollektorKatalogGaben(string name, bool neu)
        {
            var gaben = new Dictionary<string, object?>
            {
                [nameof(SolarkollektorKatalogDialog.Daten)] = (neu ? null : SolarkollektorKatalogLesen(name))
                    ?? new SolarkollektorKatalogDaten { Name = (name ?? "").Trim() },
                [nameof(SolarkollektorKatalogDialog.Anlegen)] = (Func<SolarkollektorKatalogDaten, string, KatalogSpeicherErgebnis>)SolarkollektorKatalogAnlegen,
            };
            if (!neu)
                gaben[nameof(SolarkollektorKatalogDialog.Ueberschreiben)] = (Func<SolarkollektorKatalogDaten, KatalogSpeicherErgebnis?>)SolarkollektorKatalogUeberschreiben;
            return gaben;
        }

        /// <summary>Der erste Katalogsatz dieses Namens (nach ID); <c>null</c>, wenn es keinen gibt.</summary>
        internal static SolarkollektorKatalogDaten? SolarkollektorKatalogLesen(string name)
        {
            DataTable t = DataRepository.GetDataTable(
                "SELECT \"ID\", \"Bezeichner\", \"Firma\", \"Beschreibung\", \"Kollektortyp\", \"Modulflaeche\", \"Aperturflaeche\", \"Bezugsflaeche\", "
                + "\"h0\", \"k1\", \"k2\", \"Kdir\", \"Kdfu\" FROM \"Tab_Solarkollektoren_STAMM\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("@name", name ?? ""));
            if (t.Rows.Count == 0) return null;
            DataRow r = t.Rows[0];
            return new SolarkollektorKatalogDaten
            {
                KatalogId = Ganz(r[0]),
                Name = Text(r[1]),
                Firma = Text(r[2]),
                Beschreibung = Text(r[3]),
                Kollektortyp = Text(r[4]),
                Modulflaeche = Zahl(r[5]),
                Aperturflaeche = Zahl(r[6]),
                Bezugsflaeche = Solarkreis.Bezugsflaeche(Text(r[7])),
                H0 = Zahl(r[8]),
                K1 = Zahl(r[9]),
                K2 = Zahl(r[10]),
                Kdir = Zahl(r[11]),
                Kdiff = Zahl(r[12]),
            };
        }

        /// <summary>
        /// Überschreibt den Katalogsatz <see cref="SolarkollektorKatalogDaten.KatalogId"/> mit den
        /// Werten des Editors; abgelehnt, wenn er ausgeliefert ist oder fehlt.
        /// </summary>
        internal static KatalogSpeicherErgebnis SolarkollektorKatalogUeberschreiben(SolarkollektorKatalogDaten d)
        {
            object? gesperrt = DataRepository.ExecuteScalar(
                "SELECT COALESCE(\"ReadOnly\", 0) FROM \"Tab_Solarkollektoren_STAMM\" WHERE \"ID\" = ?", new DbParam("@id", d.KatalogId));
            if (gesperrt == null || gesperrt is DBNull)
                return new KatalogSpeicherErgebnis(false, Meldung(MyResource.Resource.SKK_MSG_FEHLER, d.Name), d.Name);
            if (Ganz(gesperrt) != 0)
                return new KatalogSpeicherErgebnis(false, Meldung(MyResource.Resource.SKK_MSG_SCHUTZ, d.Name), d.Name);
            DataRepository.ExecuteNonQuery(
                "UPDATE \"Tab_Solarkollektoren_STAMM\" SET \"Firma\" = ?, \"Beschreibung\" = ?, \"Kollektortyp\" = ?, \"Modulflaeche\" = ?, \"Aperturflaeche\" = ?, "
                + "\"Bezugsflaeche\" = ?, \"h0\" = ?, \"k1\" = ?, \"k2\" = ?, \"Kdir\" = ?, \"Kdfu\" = ? WHERE \"ID\" = ?",
                SolarkollektorWerte(d).Append(new DbParam("@id", d.KatalogId)).ToArray());
            return new KatalogSpeicherErgebnis(true, Meldung(MyResource.Resource.SKK_MSG_GESPEICHERT, d.Name), d.Name);
        }

        /// <summary>
        /// Legt die Werte des Editors als neuen Katalogsatz <paramref name="name"/> an; abgelehnt,
        /// wenn ein Satz schon so heißt (ohne Rand verglichen).
        /// </summary>
        internal static KatalogSpeicherErgebnis SolarkollektorKatalogAnlegen(SolarkollektorKatalogDaten d, string name)
        {
            name = (name ?? "").Trim();
            if (Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Solarkollektoren_STAMM\" WHERE TRIM(\"Bezeichner\") = ?",
                    new DbParam("@name", name))) > 0)
                return new KatalogSpeicherErgebnis(false, Meldung(MyResource.Resource.SKK_MSG_NAME_BELEGT, name), name);
            DataRepository.ExecuteNonQuery(
                "INSERT INTO \"Tab_Solarkollektoren_STAMM\" (\"Firma\", \"Beschreibung\", \"Kollektortyp\", \"Modulflaeche\", \"Aperturflaeche\", \"Bezugsflaeche\", "
                + "\"h0\", \"k1\", \"k2\", \"Kdir\", \"Kdfu\", \"Bezeichner\", \"ReadOnly\") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, 0)",
                SolarkollektorWerte(d).Append(new DbParam("@name", name)).ToArray());
            return new KatalogSpeicherErgebnis(true, Meldung(MyResource.Resource.SKK_MSG_GESPEICHERT, name), name);
        }

        /// <summary>
        /// Löscht den Katalogsatz <paramref name="id"/>; leer, wenn gelöscht, sonst die Meldung (ein
        /// ausgelieferter Satz bleibt).
        /// </summary>
        internal static string SolarkollektorKatalogLoeschen(int id)
        {
            DataTable t = DataRepository.GetDataTable(
                "SELECT \"Bezeichner\", COALESCE(\"ReadOnly\", 0) FROM \"Tab_Solarkollektoren_STAMM\" WHERE \"ID\" = ?", new DbParam("@id", id));
            if (t.Rows.Count == 0) return Meldung(MyResource.Resource.SKK_MSG_FEHLER, "");
            if (Ganz(t.Rows[0][1]) != 0) return Meldung(MyResource.Resource.SKK_MSG_SCHUTZ_LOESCHEN, Text(t.Rows[0][0]));
            DataRepository.ExecuteNonQuery("DELETE FROM \"Tab_Solarkollektoren_STAMM\" WHERE \"ID\" = ?", new DbParam("@id", id));
            return "";
        }

        /// <summary>Die Werte des Editors in der Folge der Spalten von Überschreiben und Anlegen.</summary>
        private static IEnumerable<DbParam> SolarkollektorWerte(SolarkollektorKatalogDaten d) => new[]
        {
            new DbParam("@firma", d.Firma), new DbParam("@beschreibung", d.Beschreibung), new DbParam("@typ", d.Kollektortyp),
            new DbParam("@modul", d.Modulflaeche), new DbParam("@apertur", d.Aperturflaeche),
            new DbParam("@bezug", Solarkreis.Bezugsflaeche(d.Bezugsflaeche)),
            new DbParam("@h0", d.H0), new DbParam("@k1", d.K1), new DbParam("@k2", d.K2),
            new DbParam("@kdir", d.Kdir), new DbParam("@kdfu", d.Kdiff),
        };

        /// <summary>Ein Meldetext mit dem Namen des Satzes, falls er einen Platz dafür hat.</summary>
        private static string Meldung(string text, string name) => string.Format(CultureInfo.CurrentCulture, text ?? "", name);
    }
}
