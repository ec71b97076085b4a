/*
 * Feeds the solar collector page of the project wizard with a dictionary of values and callbacks,
 * keyed by the dialog's member names. Installations with ID_Type 2 in Tab_Energieanlagen become
 * ErzeugerZeile rows via Solarkollektorzeilen, and the catalog is read from the STAMM table each
 * time it is asked for. Adding a collector copies a catalog record into Tab_Solarkollektoren and
 * creates an installation pointing at that copy, all in one transaction, then reloads the rows to
 * return the new one. Taking over writes the page's inputs back to the installation. Optional
 * column groups are written only when their schema check passes, and removing drops the
 * installation first, then its copy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Solarthermie;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Seite der Solarkollektoren im Projektassistenten (Seite 8,
    /// <see cref="SolarkollektorenDialog"/>): die Anlagen des Typs Solarkollektor aus
    /// <c>Tab_Energieanlagen</c> mit ihrer Projektkopie in <c>Tab_Solarkollektoren</c>, der Katalog
    /// aus <c>Tab_Solarkollektoren_STAMM</c>, das Aufnehmen eines Katalogsatzes als Projektkopie mit
    /// Anlage, das Übernehmen der Eingaben in die Anlage und das Entfernen.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Anlagenart (<c>ID_Type</c>) der Solarkollektoren in <c>Tab_Energieanlagen</c>.</summary>
        private const int ANLAGE_SOLARKOLLEKTOR = 2;

        /// <summary>
        /// Die Gaben der Seite 8; <c>null</c> ohne gespeichertes Projekt oder ohne die Tabellen der
        /// Solarkollektoren. Wege, die der Kern nicht trägt (Datenbrowser, Kosten, Sammelbearbeitung),
        /// bleiben leer.
        /// </summary>
        internal static IReadOnlyDictionary<string, object>? SolarkollektorenSeiteGaben(int idProjekt)
        {
            // The result is null when the project id is zero or negative, or when any of the three
            // tables is missing.
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden("Tab_Energieanlagen")
                || !DataRepository.TabelleVorhanden("Tab_Solarkollektoren") || !DataRepository.TabelleVorhanden("Tab_Solarkollektoren_STAMM")) return null;
            // The Zeilen entry is loaded once, here. The Func entries capture idProjekt and query
            // the database on every call. For Modulflaeche, duplicate names resolve to the lowest
            // ID, a null name is searched as an empty string, and no match yields 0.
            return new Dictionary<string, object>
            {
                [nameof(SolarkollektorenDialog.Wizard)] = true,
                [nameof(SolarkollektorenDialog.Zeilen)] = Solarkollektorzeilen(idProjekt),
                [nameof(SolarkollektorenDialog.Katalogzeilen)] = (Func<IReadOnlyList<Katalogfilterzeile>>)(() =>
                    DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Firma\", \"Kollektortyp\", \"Aperturflaeche\", \"ReadOnly\" FROM \"Tab_Solarkollektoren_STAMM\" ORDER BY \"Bezeichner\", \"ID\"")
                        .Rows.Cast<DataRow>().Select(r => new Katalogfilterzeile(Ganz(r[0]), Text(r[1]))
                        {
                            Geschuetzt = Ganz(r[5]) != 0,
                        }.MitText("FIRMA", Text(r[2])).MitText("KOLLEKTORTYP", Text(r[3])).MitZahl("APERTUR", Zahl(r[4]), 2)).ToList()),
                [nameof(SolarkollektorenDialog.Modulflaeche)] = (Func<string, double>)(name =>
                    Zahl(DataRepository.ExecuteScalar("SELECT \"Aperturflaeche\" FROM \"Tab_Solarkollektoren_STAMM\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1",
                        new DbParam("?", name ?? ""))) ?? 0),
                [nameof(SolarkollektorenDialog.ProjektModulflaeche)] = (Func<ErzeugerZeile, double>)(z =>
                    Zahl(DataRepository.ExecuteScalar("SELECT \"Aperturflaeche\" FROM \"Tab_Solarkollektoren\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                        new DbParam("?", z.GeraetId), new DbParam("?", idProjekt))) ?? 0),
                [nameof(SolarkollektorenDialog.Aufnehmen)] = (Func<int, AufnahmeErgebnis>)(idStamm =>
                {
                    // Declared outside the using block so the id is still available after the
                    // transaction has been committed and disposed.
                    int idAnlage;
                    // The catalog copy and the installation insert run in the same DbVorgang and
                    // are committed together by the single Commit at the end.
                    using (DbVorgang v = DataRepository.Vorgang())
                    {
                        // Die Kopie trägt jede Spalte des Katalogsatzes, die auch die Projekttabelle hat.
                        int idKopie = Stammkopie(v, "Tab_Solarkollektoren_STAMM", "Tab_Solarkollektoren", idProjekt, idStamm);
                        // The INSERT … SELECT takes Bezeichner and ID from the new copy, so the
                        // installation carries the catalog name, starts with Anzahl 1 and links to
                        // the copy through ID_Solar. The three parameters fill the three
                        // placeholders in order: project, type 2, copy id.
                        idAnlage = v.EinfuegenUndId("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_Solar\") "
                            + "SELECT ?, ?, \"Bezeichner\", 1, \"ID\" FROM \"Tab_Solarkollektoren\" WHERE \"ID\" = ?",
                            new DbParam("?", idProjekt), new DbParam("?", ANLAGE_SOLARKOLLEKTOR), new DbParam("?", idKopie));
                        v.Commit();
                    }
                    // All rows are reloaded and the one whose Id matches the new installation is
                    // picked, so the returned row is built exactly like the rows the page already
                    // holds.
                    return new AufnahmeErgebnis(Solarkollektorzeilen(idProjekt).First(z => z.Id == idAnlage));
                }),
                [nameof(SolarkollektorenDialog.Uebernehmen)] = (Action<ErzeugerZeile>)(z =>
                {
                    // AnzahlModule is rounded to an integer with Math.Round's default rounding to
                    // even, so 2.5 becomes 2 and 3.5 becomes 4. Null inputs are written as DBNull,
                    // which clears the column. The ID_Projekt condition keeps the update from
                    // touching another project's row.
                    DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Anzahl\" = ?, \"Neigung\" = ?, \"Azimut\" = ?, \"Albedo\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                        new DbParam("?", (object?)(z.AnzahlModule is { } n ? (int)Math.Round(n) : null) ?? DBNull.Value),
                        new DbParam("?", (object?)z.Neigung ?? DBNull.Value), new DbParam("?", (object?)z.Azimut ?? DBNull.Value),
                        new DbParam("?", (object?)z.Albedo ?? DBNull.Value), new DbParam("?", z.Id), new DbParam("?", idProjekt));
                    // The pump power goes in a separate statement, only when the PV model columns
                    // exist, so the base update above also works on databases without them.
                    if (PvModellSchema.Vollstaendig())
                        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Solar_Pumpenleistung\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                            new DbParam("?", (object?)z.SolarPumpenleistungW ?? DBNull.Value), new DbParam("?", z.Id), new DbParam("?", idProjekt));
                    // The solar circuit columns are written only when their schema is complete.
                    // The storage working temperature flag is stored as 1 or 0.
                    if (SolarkreisSchema.Vollstaendig())
                        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Solar_Kreisverluste\" = ?, \"Solar_Arbeitstemperatur_Speicher\" = ?, \"Solar_Graedigkeit\" = ?, \"Solar_Spreizung\" = ? "
                            + "WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", new DbParam("?", (object?)z.SolarkreisverlusteProzent ?? DBNull.Value),
                            new DbParam("?", z.SolarArbeitstemperaturAusSpeicher ? 1 : 0), new DbParam("?", (object?)z.SolarGraedigkeitK ?? DBNull.Value),
                            new DbParam("?", (object?)z.SolarSpreizungK ?? DBNull.Value), new DbParam("?", z.Id), new DbParam("?", idProjekt));
                }),
                [nameof(SolarkollektorenDialog.EditorGaben)] = (Func<string, bool, IReadOnlyDictionary<string, object?>>)SolarkollektorKatalogGaben,
                [nameof(SolarkollektorenDialog.KatalogLoeschen)] = (Func<int, string>)SolarkollektorKatalogLoeschen,
                // Blatt, Vergleich und Kosten über die gemeinsamen Wege der Erzeugerseiten.
                [nameof(SolarkollektorenDialog.Katalogfelder)] = Katalogfelderweg(KatalogBrowserArt.Solarkollektoren, Geraeteprofil.Solarkollektoren),
                [nameof(SolarkollektorenDialog.KatalogfelderSpeichern)] = KatalogfelderSpeicherweg(Geraeteprofil.Solarkollektoren),
                [nameof(SolarkollektorenDialog.Vergleichsparameter)] = Katalogparameterweg(Geraeteprofil.Solarkollektoren),
                [nameof(SolarkollektorenDialog.VergleichsparameterProjekt)] = Projektparameterweg(Geraeteprofil.Solarkollektoren),
                [nameof(SolarkollektorenDialog.RueckwegWege)] = GeraeteRueckwegWege(Geraeteprofil.Solarkollektoren, idProjekt),
                [nameof(SolarkollektorenDialog.Kostensumme)] = (Func<ErzeugerZeile, (double, double)>)(z => Anlagenkosten(idProjekt)(z.Id)),
                [nameof(SolarkollektorenDialog.KatalogabweichungWege)] = Geraeteabweichungswege(Geraeteprofil.Solarkollektoren, idProjekt),
                [nameof(SolarkollektorenDialog.KatalogsatzWege)] = Katalogsatzwege(KatalogBrowserArt.Solarkollektoren, Geraeteprofil.Solarkollektoren),
                [nameof(SolarkollektorenDialog.ProjektsatzWege)] = Projektsatzwege(KatalogBrowserArt.Solarkollektoren, Geraeteprofil.Solarkollektoren, idProjekt),
                [nameof(SolarkollektorenDialog.Entfernen)] = (Action<ErzeugerZeile>)(z =>
                {
                    // The installation must be gone first; while it still exists, its ID_Solar
                    // reference would keep the copy alive.
                    AnlageEntfernen(idProjekt, z.Id);
                    // Die Projektkopie geht mit, wenn keine Anlage mehr auf sie zeigt.
                    KopieOhneAnlageLoeschen(idProjekt, "Tab_Solarkollektoren", "ID_Solar", z.GeraetId);
                }),
            };
        }

        /// <summary>Die Solarkollektor-Anlagen des Projekts nach Id, mit Anzahl, Ausrichtung, Pumpenleistung und Solarkreis (Schritt 496) der Anlage.</summary>
        private static List<ErzeugerZeile> Solarkollektorzeilen(int idProjekt)
        {
            // Id and Schluessel both take the installation id, and GeraetId holds the id of the
            // project copy.
            var zeilen = new List<ErzeugerZeile>();
            // The named columns come first so positions 0 to 6 are fixed. The trailing * supplies
            // the optional Solar_ columns, which are read by name through StilleDb.Feld.
            // SolarArbeitstemperaturAusSpeicher is true only for the stored value 1.
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"ID_Solar\", \"Bezeichner\", \"Anzahl\", \"Neigung\", \"Azimut\", \"Albedo\", * FROM \"Tab_Energieanlagen\" "
                         + "WHERE \"ID_Projekt\" = ? AND \"ID_Type\" = ? ORDER BY \"ID\"", new DbParam("?", idProjekt), new DbParam("?", ANLAGE_SOLARKOLLEKTOR)).Rows)
                zeilen.Add(new ErzeugerZeile
                {
                    Id = Ganz(r[0]),
                    Schluessel = Ganz(r[0]),
                    GeraetId = Ganz(r[1]),
                    Bezeichner = Text(r[2]),
                    AnzahlModule = Zahl(r[3]),
                    Neigung = Gerundet(r[4]),
                    Azimut = Gerundet(r[5]),
                    Albedo = Zahl(r[6]),
                    SolarPumpenleistungW = Zahl(StilleDb.Feld(r, "Solar_Pumpenleistung")),
                    SolarkreisverlusteProzent = Zahl(StilleDb.Feld(r, "Solar_Kreisverluste")),
                    SolarArbeitstemperaturAusSpeicher = Ganz(StilleDb.Feld(r, "Solar_Arbeitstemperatur_Speicher")) == 1,
                    SolarGraedigkeitK = Zahl(StilleDb.Feld(r, "Solar_Graedigkeit")),
                    SolarSpreizungK = Zahl(StilleDb.Feld(r, "Solar_Spreizung")),
                });
            // The list is empty when the project has no collector installations. It is ordered by
            // ID, so a newly added installation comes last.
            return zeilen;
        }
    }
}
