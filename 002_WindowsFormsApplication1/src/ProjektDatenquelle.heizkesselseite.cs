/*
 * Builds the wizard's heating-boiler page as a dictionary keyed by HeizkesselDialog property
 * names, whose values are either the current rows or callbacks that read and write
 * Tab_Energieanlagen and Tab_Heizkessel for one project. Heizkesselzeilen supplies the rows by
 * joining each plant of the "Spitzenkessel" read plan to its boiler copy. Adding from the
 * catalogue copies a master row in one transaction in KesselAusStammAufnehmen, then rereads the
 * rows to return the new one. Every callback captures idProjekt, so its updates only touch plants
 * of that project, and failed adds or removals surface as InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Kosten;

namespace WindowsFormsApplication1
{
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Seite der Heizkessel (Spitzenkessel) im Assistenten.</summary>
        private const int ASSISTENT_HEIZKESSEL = 11;

        /// <summary>
        /// Die Heizkesselseite: die Anlagen des Projekts vom Typ Spitzenkessel
        /// (<see cref="KomponentenUebernahmeCtrl.Leseplan"/>) mit ihrer Kesselkopie aus
        /// <c>Tab_Heizkessel</c>, der Stamm <c>Tab_Heizkessel_STAMM</c> als Katalog, das Übernehmen
        /// von Energieträger und Temperaturen in die Anlage und das Entfernen
        /// (<see cref="WizardCtrl.Del_Projekt_ID_Waermeerzeuger"/>); <c>null</c> ohne gespeichertes
        /// Projekt oder ohne die Tabellen.
        /// </summary>
        internal static IReadOnlyDictionary<string, object>? HeizkesselSeiteGaben(int idProjekt)
        {
            // Only the plant and boiler tables are checked here; the master table is checked
            // later, each time the catalogue delegate runs.
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden("Tab_Energieanlagen") || !DataRepository.TabelleVorhanden("Tab_Heizkessel")) return null;
            return new Dictionary<string, object>
            {
                [nameof(HeizkesselDialog.Wizard)] = true,
                [nameof(HeizkesselDialog.Zeilen)] = Heizkesselzeilen(idProjekt),
                [nameof(HeizkesselDialog.Katalogzeilen)] = (Func<IReadOnlyList<Katalogfilterzeile>>)(() =>
                {
                    // The catalogue is read anew on every call of the delegate, not once when the
                    // page is built.
                    var liste = new List<Katalogfilterzeile>();
                    // A missing master table gives an empty list rather than null.
                    if (!DataRepository.TabelleVorhanden("Tab_Heizkessel_STAMM")) return liste;
                    // Columns are read by position in the SELECT order: r[5] is ReadOnly, and any
                    // nonzero value marks the row protected; a DBNull Ptherm stays null, any other
                    // value is converted with the invariant culture.
                    foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Firma\", \"Ptherm\", \"Brennstoff\", \"ReadOnly\" FROM \"Tab_Heizkessel_STAMM\" ORDER BY \"Bezeichner\"").Rows)
                        liste.Add(new Katalogfilterzeile(Ganz(r[0]), Text(r[1])) { Geschuetzt = Ganz(r[5]) != 0 }
                            .MitText("FIRMA", Text(r[2])).MitZahl("PTHERM", r[3] is DBNull ? null : Convert.ToDouble(r[3], System.Globalization.CultureInfo.InvariantCulture), 1)
                            .MitText("BRENNSTOFF", Brennstofftext(r[4])));
                    return liste;
                }),
                [nameof(HeizkesselDialog.Uebernehmen)] = (Action<ErzeugerZeile>)(z =>
                {
                    // A CarrierId of 0 or less is written as NULL, as are missing temperatures;
                    // the ID_Projekt condition keeps a row id from another project from being
                    // changed.
                    DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"ID_Carrier\" = ?, \"Vorlauf\" = ?, \"Ruecklauf\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                        new DbParam("?", z.CarrierId > 0 ? z.CarrierId : DBNull.Value), new DbParam("?", (object?)z.Vorlauf ?? DBNull.Value),
                        new DbParam("?", (object?)z.Ruecklauf ?? DBNull.Value), new DbParam("?", z.Id), new DbParam("?", idProjekt));
                    // The operating times are written only after the plant row itself has been
                    // updated.
                    BetriebszeitenSchreiben(idProjekt, z);
                }),
                [nameof(HeizkesselDialog.TraegerWechseln)] = (Action<ErzeugerZeile, int>)((z, traeger) =>
                    DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"ID_Carrier\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                        new DbParam("?", traeger), new DbParam("?", z.Id), new DbParam("?", idProjekt))),
                [nameof(HeizkesselDialog.Aufnehmen)] = (Func<int, EnergietraegerVarianteErgebnis, AufnahmeErgebnis>)((idStamm, traeger) =>
                {
                    // The carrier of the chosen variant is resolved before the copy, so the new
                    // plant is inserted with it in the same transaction.
                    int idAnlage = KesselAusStammAufnehmen(idProjekt, idStamm, TraegerDerVariante(idProjekt, traeger));
                    // A result of 0 means the master row was missing or the write failed; the
                    // exception message is the master id.
                    if (idAnlage <= 0) throw new InvalidOperationException(idStamm.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    // The rows are reread so the returned row matches what the page lists; First
                    // throws if the new plant does not appear among them.
                    return new AufnahmeErgebnis(Heizkesselzeilen(idProjekt).First(z => z.Id == idAnlage));
                }),
                [nameof(HeizkesselDialog.Varianten)] = (Func<int, IReadOnlyList<(int Id, string Name)>>)(_ => new ProjektDatenquelle().Energietraeger()),
                [nameof(HeizkesselDialog.Vorbereiten)] = (Func<int, TraegerVorbereitung>)(idStamm => HeizkesselVorbereiten(idProjekt, idStamm)),
                [nameof(HeizkesselDialog.TraegerGaben)] = (Func<TraegerVorbereitung, IReadOnlyDictionary<string, object?>>)TraegerVarianteGaben,
                [nameof(HeizkesselDialog.Entfernen)] = (Action<ErzeugerZeile>)(z =>
                {
                    // A failed removal becomes an exception carrying the boiler's designation.
                    if (!AnlageEntfernen(idProjekt, z.Id)) throw new InvalidOperationException(z.Bezeichner);
                }),
                // Bearbeiten und Neu öffnen den Editor des Katalogbrowsers, das Blatt zeigt die Felder seines Stammblatts.
                [nameof(HeizkesselDialog.EditorGaben)] = (Func<string, IReadOnlyDictionary<string, object?>>)(name => Heizkesseleditor(name, false)),
                [nameof(HeizkesselDialog.NeuGaben)] = (Func<IReadOnlyDictionary<string, object?>>)(() => Heizkesseleditor("", true)),
                [nameof(HeizkesselDialog.Katalogfelder)] = Katalogfelderweg(KatalogBrowserArt.Heizkessel, Geraeteprofil.Heizkessel),
                [nameof(HeizkesselDialog.KatalogfelderSpeichern)] = KatalogfelderSpeicherweg(Geraeteprofil.Heizkessel),
                [nameof(HeizkesselDialog.Vergleichsparameter)] = Katalogparameterweg(Geraeteprofil.Heizkessel),
                [nameof(HeizkesselDialog.VergleichsparameterProjekt)] = Projektparameterweg(Geraeteprofil.Heizkessel),
                [nameof(HeizkesselDialog.RueckwegWege)] = GeraeteRueckwegWege(Geraeteprofil.Heizkessel, idProjekt),
                [nameof(HeizkesselDialog.Kostensumme)] = (Func<ErzeugerZeile, (double, double)>)(z => Anlagenkosten(idProjekt)(z.Id)),
                [nameof(HeizkesselDialog.KatalogabweichungWege)] = Geraeteabweichungswege(Geraeteprofil.Heizkessel, idProjekt),
                [nameof(HeizkesselDialog.KatalogsatzWege)] = Katalogsatzwege(KatalogBrowserArt.Heizkessel, Geraeteprofil.Heizkessel),
                [nameof(HeizkesselDialog.ProjektsatzWege)] = Projektsatzwege(KatalogBrowserArt.Heizkessel, Geraeteprofil.Heizkessel, idProjekt),
            };
        }

        /// <summary>
        /// Kopiert den Stammkessel <paramref name="idStamm"/> nach <c>Tab_Heizkessel</c> (die Spalten,
        /// die beide Tabellen haben, mit <c>ID_Stamm</c> und <c>ID_Projekt</c>; die Kopie ist nie
        /// schreibgeschützt) und trägt sie als Anlage des Leseplans „Spitzenkessel“ mit dem Energieträger
        /// <paramref name="idCarrier"/> und dem Bezeichner des Kessels ein, in einem Vorgang. Liefert die Id der Anlage; 0 ohne den
        /// Stammsatz oder wenn das Schreiben scheitert.
        /// </summary>
        private static int KesselAusStammAufnehmen(int idProjekt, int idStamm, int idCarrier)
        {
            // The master row is queried before the project id is checked, so an id of 0 or less
            // still costs one read before returning 0.
            DataTable stamm = DataRepository.GetDataTable("SELECT * FROM \"Tab_Heizkessel_STAMM\" WHERE \"ID\" = ?", new DbParam("?", idStamm));
            if (idProjekt <= 0 || stamm.Rows.Count == 0) return 0;
            // The plan supplies the plant's foreign-key column to the boiler copy and the type
            // ids; the new plant gets the first type.
            KomponentenUebernahmeCtrl.Plan plan = KomponentenUebernahmeCtrl.Leseplan("Spitzenkessel");
            // Both inserts share one transaction, so a boiler copy is never left without its
            // plant.
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    var spalten = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    foreach (DataRow r in v.Lese("SELECT \"name\" FROM pragma_table_info(?)", new DbParam("?", "Tab_Heizkessel")).Rows) spalten.Add(Text(r[0]));
                    // ID_Projekt and ID_Stamm come first, so master columns of the same names are
                    // skipped by the Any check instead of overriding them.
                    var werte = new List<(string Spalte, object Wert)> { ("ID_Projekt", idProjekt), ("ID_Stamm", idStamm) };
                    // Example: master columns ID, Bezeichner, ReadOnly, Ptherm, all present in the
                    // target, give ID_Projekt, ID_Stamm, Bezeichner, ReadOnly = 0, Ptherm; ID is
                    // left out so the copy gets its own key.
                    foreach (DataColumn c in stamm.Columns)
                        if (spalten.Contains(c.ColumnName) && !werte.Any(w => string.Equals(w.Spalte, c.ColumnName, StringComparison.OrdinalIgnoreCase))
                            && !string.Equals(c.ColumnName, "ID", StringComparison.OrdinalIgnoreCase))
                            werte.Add((c.ColumnName, string.Equals(c.ColumnName, "ReadOnly", StringComparison.OrdinalIgnoreCase) ? 0 : stamm.Rows[0][c]));
                    // Column list and placeholders are built from the same werte list, so names
                    // and parameters stay in the same order.
                    int idKessel = v.EinfuegenUndId("INSERT INTO \"Tab_Heizkessel\" (" + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\""))
                        + ") VALUES (" + string.Join(", ", werte.Select(_ => "?")) + ")", werte.Select(w => new DbParam("?", w.Wert)).ToArray());
                    // The plant takes its designation from the master row and a NULL carrier when
                    // idCarrier is 0 or less.
                    int idAnlage = v.EinfuegenUndId("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"" + plan.AnlagenFk + "\", \"ID_Carrier\", \"Bezeichner\") VALUES (?, ?, ?, ?, ?)",
                        new DbParam("?", idProjekt), new DbParam("?", plan.AnlagenTypen[0]), new DbParam("?", idKessel),
                        new DbParam("?", idCarrier > 0 ? idCarrier : DBNull.Value), new DbParam("?", Text(stamm.Rows[0]["Bezeichner"])));
                    // Nothing becomes visible until this commit; the id is returned only
                    // afterwards.
                    v.Commit();
                    return idAnlage;
                }
                catch (Exception ausnahme)
                {
                    // Any exception in either insert or the column read undoes both inserts.
                    v.Rollback();
                    Console.WriteLine("Der Heizkessel " + idStamm.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ließ sich nicht ins Projekt übernehmen: " + ausnahme.Message);
                    // Returning 0 lets the Aufnehmen callback turn the failure into an exception
                    // for the dialog.
                    return 0;
                }
            }
        }

        /// <summary>
        /// Die Heizkessel des Projekts: eine Zeile je Anlage des Leseplans „Spitzenkessel“ nach Id, mit
        /// der Id ihrer Kesselkopie als Gerät und ihren Betriebszeiten; ohne eigenen Bezeichner trägt sie den des Kessels.
        /// </summary>
        private static List<ErzeugerZeile> Heizkesselzeilen(int idProjekt)
        {
            KomponentenUebernahmeCtrl.Plan plan = KomponentenUebernahmeCtrl.Leseplan("Spitzenkessel");
            var werte = new List<DbParam> { new DbParam("?", idProjekt) };
            // Parameter order must match the query: the project id first, then one per type,
            // filling the IN list placeholders.
            werte.AddRange(plan.AnlagenTypen.Select(t => new DbParam("?", t)));
            var zeilen = new List<ErzeugerZeile>();
            // The LEFT JOIN keeps plants without a boiler copy; COALESCE with NULLIF falls back to
            // the copy's designation when the plant's own is empty or NULL.
            foreach (DataRow r in DataRepository.GetDataTable("SELECT a.\"ID\", a.\"ID_Kessel\", COALESCE(NULLIF(a.\"Bezeichner\", ''), k.\"Bezeichner\"), a.\"ID_Carrier\", a.\"Vorlauf\", a.\"Ruecklauf\" "
                         + "FROM \"Tab_Energieanlagen\" a LEFT JOIN \"Tab_Heizkessel\" k ON k.\"ID\" = a.\"ID_Kessel\" WHERE a.\"ID_Projekt\" = ? AND a.\"ID_Type\" IN ("
                         + string.Join(", ", plan.AnlagenTypen.Select(_ => "?")) + ") ORDER BY a.\"ID\"", werte.ToArray()).Rows)
                zeilen.Add(BetriebszeitenSetzen(idProjekt, new ErzeugerZeile
                {
                    Id = Ganz(r[0]),
                    Schluessel = Ganz(r[0]),
                    GeraetId = Ganz(r[1]),
                    Bezeichner = Text(r[2]),
                    CarrierId = Ganz(r[3]),
                    Vorlauf = Gerundet(r[4]),
                    Ruecklauf = Gerundet(r[5]),
                }));
            // With no matching plants the list is empty, not null.
            return zeilen;
        }
    }
}
