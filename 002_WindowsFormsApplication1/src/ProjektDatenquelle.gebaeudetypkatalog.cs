using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Erzeuger;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben des Gebäudetypkatalogs (Form_EingGebTyp, <see cref="GebaeudetypDialog"/>) über
    /// <c>Tab_Gebaeudetyp_STAMM</c> (<see cref="GebaeudetypSchema"/>): die Typen, ihr Satz mit den
    /// Stundenwerten je Kurve (in <c>Werte</c> Kurve für Kurve, je 24 Zahlen, durch „;“ getrennt),
    /// Speichern, Anlegen mit 8 oder 5 Kurven, Löschen, Duplizieren, die Verwendung durch die Gebäude
    /// des Katalogs (<c>Tab_Gebaeude_STAMM.Gebaeudetyp</c>) und das Bild einer Kurve. Ein ausgelieferter
    /// Satz (<c>ReadOnly</c>) wird weder geschrieben noch gelöscht.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Gaben des Gebäudetypkatalogs; <c>null</c> ohne seine Tabelle.</summary>
        public IReadOnlyDictionary<string, object?>? GebaeudetypGaben()
        {
            if (!DataRepository.TabelleVorhanden(GebaeudetypSchema.TABELLE)) return null;
            return new Dictionary<string, object?>
            {
                [nameof(GebaeudetypDialog.Katalogzeilen)] = (Func<IReadOnlyList<Katalogfilterzeile>>)(() =>
                    DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"ReadOnly\" FROM \"Tab_Gebaeudetyp_STAMM\" ORDER BY \"Bezeichner\", \"ID\"").Rows.Cast<DataRow>()
                        .Select(r => new Katalogfilterzeile(Ganz(r[0]), Text(r[1])) { Schluessel = Text(r[1]), Geschuetzt = Ganz(r[2]) != 0 }
                            .MitText("BEZEICHNER", Text(r[1]))).ToList()),
                [nameof(GebaeudetypDialog.Lies)] = (Func<string, GebaeudetypDaten?>)Gebaeudetyp,
                [nameof(GebaeudetypDialog.Speichern)] = (Func<int, double[,], bool>)((id, verteilung) => GebaeudetypSchreiben(id, "Werte",
                    string.Join(";", verteilung.Cast<double>().Select(w => w.ToString("R", CultureInfo.InvariantCulture))))),
                [nameof(GebaeudetypDialog.BeschreibungSpeichern)] = (Func<int, string, bool>)((id, text) => GebaeudetypSchreiben(id, "Beschreibung", text ?? "")),
                [nameof(GebaeudetypDialog.Anlegen)] = (Func<string, string, int, int>)((name, beschreibung, kurven) =>
                {
                    using DbVorgang v = DataRepository.Vorgang();
                    int id = v.EinfuegenUndId("INSERT INTO \"Tab_Gebaeudetyp_STAMM\" (\"Bezeichner\", \"Beschreibung\", \"Kurven\", \"ReadOnly\") VALUES (?, ?, ?, 0)",
                        new DbParam("@name", name), new DbParam("@beschreibung", beschreibung ?? ""), new DbParam("@kurven", kurven));
                    v.Commit();
                    return id;
                }),
                [nameof(GebaeudetypDialog.Loeschen)] = (Func<int, bool>)(id => DataRepository.ExecuteNonQuery(
                    "DELETE FROM \"Tab_Gebaeudetyp_STAMM\" WHERE \"ID\" = ? AND \"ReadOnly\" = 0", new DbParam("@id", id)) > 0),
                [nameof(GebaeudetypDialog.Duplizieren)] = (Func<int, string, KatalogSpeicherErgebnis>)((id, name) => ModulDuplizieren(GebaeudetypSchema.TABELLE, id, name)),
                [nameof(GebaeudetypDialog.Verwendung)] = (Func<IReadOnlyDictionary<string, int>>)(() =>
                    DataRepository.GetDataTable("SELECT \"Gebaeudetyp\", COUNT(*) FROM \"Tab_Gebaeude_STAMM\" WHERE COALESCE(\"Gebaeudetyp\", '') <> '' GROUP BY \"Gebaeudetyp\"")
                        .Rows.Cast<DataRow>().ToDictionary(r => Text(r[0]), r => Ganz(r[1]))),
                [nameof(GebaeudetypDialog.Bild)] = (Func<double[], Zeichenmodell?>)(werte =>
                    ChartRenderer.StundenprofilModell(Resource.GTYP_SB_TAGESPROFIL, werte, 3, Resource.GTYP_ACHSE_X, Resource.GTYP_ACHSE_Y, "")),
            };
        }

        /// <summary>Die Namen der Gebäudetypen für die Typwahl der Gebäudeverwaltung.</summary>
        private static IReadOnlyList<string> Gebaeudetypnamen() =>
            DataRepository.GetDataTable("SELECT \"Bezeichner\" FROM \"Tab_Gebaeudetyp_STAMM\" ORDER BY \"Bezeichner\"").Rows.Cast<DataRow>().Select(r => Text(r[0])).ToList();

        /// <summary>
        /// Der Satz des Typs mit dem Namen: je Kurve die 24 Stundenwerte (fehlende 0), die Namen der
        /// Kurven aus <c>GTYP_KURVE_L1…L8</c> (acht Kurven) oder <c>GTYP_KURVE_K1…K5</c> (fünf); <c>null</c> ohne Satz.
        /// </summary>
        internal static GebaeudetypDaten? Gebaeudetyp(string name)
        {
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Gebaeudetyp_STAMM\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("@name", name ?? ""));
            if (t.Rows.Count == 0) return null;
            DataRow r = t.Rows[0];
            int kurven = Ganz(r["Kurven"]);
            string[] werte = Text(r["Werte"]).Split(';', StringSplitOptions.RemoveEmptyEntries);
            var verteilung = new double[kurven, 24];
            for (int i = 0; i < werte.Length && i < verteilung.Length; i++)
                verteilung[i / 24, i % 24] = double.Parse(werte[i], CultureInfo.InvariantCulture);
            string vorsilbe = kurven == 5 ? "GTYP_KURVE_K" : "GTYP_KURVE_L";
            return new GebaeudetypDaten
            {
                Id = Ganz(r["ID"]),
                Name = Text(r["Bezeichner"]),
                Beschreibung = Text(r["Beschreibung"]),
                Verteilung = verteilung,
                Kurvennamen = Enumerable.Range(1, kurven).Select(n => Resource.ResourceManager.GetString(vorsilbe + n, Resource.Culture) ?? "").ToList(),
                Aenderbar = Ganz(r["ReadOnly"]) == 0,
            };
        }

        /// <summary>Schreibt die Spalte eines eigenen Typs; <c>false</c> für einen ausgelieferten oder fehlenden.</summary>
        private static bool GebaeudetypSchreiben(int id, string spalte, string wert) => DataRepository.ExecuteNonQuery(
            "UPDATE \"Tab_Gebaeudetyp_STAMM\" SET \"" + spalte + "\" = ? WHERE \"ID\" = ? AND \"ReadOnly\" = 0", new DbParam("@wert", wert), new DbParam("@id", id)) == 1;
    }
}
