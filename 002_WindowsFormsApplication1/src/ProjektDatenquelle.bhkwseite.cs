using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der BHKW-Seite des Projektassistenten (<see cref="BhkwDialog"/>, Seite 12): die
    /// BHKW-Anlagen des Projekts (Anlagentyp des Leseplans <c>BHKW</c> in <c>Tab_Energieanlagen</c>)
    /// mit ihrem Modul aus <c>Tab_BHKW</c>, der Katalog aus <c>Tab_BHKW_STAMM</c>, die
    /// Energieträger, das Aufnehmen aus dem Katalog mit der Trägerwahl, das Übernehmen der
    /// Temperaturen, der Trägerwechsel, das Entfernen und die Summe der thermischen Leistung. Die
    /// Katalogbearbeitung (Editor und Felder wie im Katalogbrowser), Vergleich und Kosten geben die gemeinsamen
    /// Wege der Erzeugerseiten (ProjektDatenquelle.erzeugerseiten.cs), den Rückweg in den Katalog der gemeinsame Weg der Geräte
    /// (ProjektDatenquelle.geraeterueckweg.cs), Abweichung und Satzbearbeitung die Wege in ProjektDatenquelle.katalogabweichung.cs.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Der Name des Gewerks im Leseplan der Komponentenübernahme.</summary>
        private const string GEWERK_BHKW = "BHKW";

        /// <summary>Die Gaben der BHKW-Seite; <c>null</c> ohne gespeichertes Projekt oder ohne <c>Tab_BHKW</c>.</summary>
        internal static IReadOnlyDictionary<string, object>? BhkwSeiteGaben(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden("Tab_BHKW")
                || !DataRepository.TabelleVorhanden("Tab_Energieanlagen")) return null;
            int[] typen = KomponentenUebernahmeCtrl.Leseplan(GEWERK_BHKW).AnlagenTypen;
            return new Dictionary<string, object>
            {
                [nameof(BhkwDialog.Wizard)] = true,
                [nameof(BhkwDialog.Zeilen)] = Bhkwzeilen(idProjekt, typen),
                [nameof(BhkwDialog.Katalogprofil)] = Katalogfilterprofil.Finde(Anlagenart.Bhkw, s => MyResource.Resource.ResourceManager.GetString(s) ?? s),
                [nameof(BhkwDialog.Katalogzeilen)] = (Func<IReadOnlyList<Katalogfilterzeile>>)(() =>
                {
                    var katalog = new List<Katalogfilterzeile>();
                    if (!DataRepository.TabelleVorhanden("Tab_BHKW_STAMM")) return katalog;
                    foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Firma\", \"Brennstoff\", \"Pel\", \"Ptherm\", \"ReadOnly\" "
                                 + "FROM \"Tab_BHKW_STAMM\" ORDER BY \"Bezeichner\", \"ID\"").Rows)
                    {
                        var zeile = new Katalogfilterzeile(Ganz(r[0]), Text(r[1]))
                            .MitText("HERSTELLER", Text(r[2])).MitText("BRENNSTOFF", Brennstofftext(r[3]))
                            .MitZahl("LEISTUNG_EL", Zahl(r[4]), 1).MitZahl("LEISTUNG_TH", Zahl(r[5]), 1);
                        zeile.Geschuetzt = Ganz(r[6]) != 0;
                        // Die Seite führt die Wahl über den Bezeichner (wie der Katalogbrowser).
                        zeile.Schluessel = Text(r[1]);
                        katalog.Add(zeile);
                    }
                    return katalog;
                }),
                [nameof(BhkwDialog.Varianten)] = (Func<int, IReadOnlyList<(int, string)>>)(_ =>
                    new ProjektDatenquelle().Energietraeger().Select(t => (t.Id, t.Name)).ToList()),
                [nameof(BhkwDialog.Vorbereiten)] = (Func<int, TraegerVorbereitung>)(_ =>
                {
                    int vorwahl = EnergietraegerZulaessigkeit.Vorauswahl(GEWERK_BHKW, 0, idProjekt);
                    return new TraegerVorbereitung(new ProjektDatenquelle().Energietraeger(), vorwahl > 0 ? vorwahl : null);
                }),
                [nameof(BhkwDialog.TraegerGaben)] = (Func<TraegerVorbereitung, IReadOnlyDictionary<string, object>>)(v => new Dictionary<string, object>
                {
                    [nameof(EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteDialog.Energietraeger)] = v.Energietraeger,
                    [nameof(EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteDialog.VorwahlId)] = v.VorwahlId!,
                }),
                // The dialog adds the new row to its list (Zeilen) itself.
                [nameof(BhkwDialog.Aufnehmen)] = (Func<int, EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteErgebnis, AufnahmeErgebnis>)((idStamm, traeger) =>
                    new AufnahmeErgebnis(BetriebszeitenSetzen(idProjekt, BhkwAufnehmen(idProjekt, idStamm, traeger, typen[0])))),
                [nameof(BhkwDialog.Uebernehmen)] = (Action<ErzeugerZeile>)(z =>
                {
                    DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Vorlauf\" = ?, \"Ruecklauf\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                        new DbParam("?", (object?)z.Vorlauf ?? DBNull.Value), new DbParam("?", (object?)z.Ruecklauf ?? DBNull.Value),
                        new DbParam("?", z.Id), new DbParam("?", idProjekt));
                    // Die Grenzleistung hat die Anlage nicht: sie steht in der Projektkopie des Moduls.
                    DataRepository.ExecuteNonQuery("UPDATE \"Tab_BHKW\" SET \"Grenzleistung\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                        new DbParam("?", (object?)z.Grenzleistung ?? DBNull.Value), new DbParam("?", z.GeraetId), new DbParam("?", idProjekt));
                    BetriebszeitenSchreiben(idProjekt, z);
                }),
                [nameof(BhkwDialog.TraegerWechseln)] = (Action<ErzeugerZeile, int>)((z, traeger) =>
                    DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"ID_Carrier\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                        new DbParam("?", traeger), new DbParam("?", z.Id), new DbParam("?", idProjekt))),
                [nameof(BhkwDialog.Entfernen)] = (Action<ErzeugerZeile>)(z =>
                {
                    if (!AnlageEntfernen(idProjekt, z.Id)) return;
                    // The project copy of the module goes once no plant of the project points to it.
                    KopieOhneAnlageLoeschen(idProjekt, "Tab_BHKW", "ID_BHKW", z.GeraetId);
                }),
                [nameof(BhkwDialog.SummePtherm)] = (Func<string>)(() => Zahl(DataRepository.ExecuteScalar(
                        "SELECT SUM(b.\"Ptherm\" * COALESCE(a.\"Anzahl\", 1)) FROM \"Tab_Energieanlagen\" a JOIN \"Tab_BHKW\" b ON b.\"ID\" = a.\"ID_BHKW\" "
                        + "WHERE a.\"ID_Projekt\" = ? AND a.\"ID_Type\" IN (" + string.Join(", ", typen.Select(_ => "?")) + ")",
                        Bhkwwerte(idProjekt, typen))).GetValueOrDefault().ToString("0.##", CultureInfo.CurrentCulture)),
                // Bearbeiten und Neu öffnen den Editor des Katalogbrowsers, das Blatt zeigt die Felder seines Stammblatts.
                [nameof(BhkwDialog.EditorGaben)] = (Func<string, IReadOnlyDictionary<string, object>>)(name => Bhkweditor(name, false)!),
                [nameof(BhkwDialog.EditorGabenNeu)] = (Func<string, IReadOnlyDictionary<string, object>>)(name => Bhkweditor(name, true)!),
                [nameof(BhkwDialog.Katalogfelder)] = Katalogfelderweg(KatalogBrowserArt.Bhkw, Geraeteprofil.Bhkw),
                [nameof(BhkwDialog.KatalogfelderSpeichern)] = KatalogfelderSpeicherweg(Geraeteprofil.Bhkw),
                [nameof(BhkwDialog.Vergleichsparameter)] = Katalogparameterweg(Geraeteprofil.Bhkw),
                [nameof(BhkwDialog.VergleichsparameterProjekt)] = Projektparameterweg(Geraeteprofil.Bhkw),
                [nameof(BhkwDialog.RueckwegWege)] = GeraeteRueckwegWege(Geraeteprofil.Bhkw, idProjekt),
                [nameof(BhkwDialog.Kostensumme)] = (Func<ErzeugerZeile, (double, double)>)(z => Anlagenkosten(idProjekt)(z.Id)),
                [nameof(BhkwDialog.KatalogabweichungWege)] = Geraeteabweichungswege(Geraeteprofil.Bhkw, idProjekt),
                [nameof(BhkwDialog.KatalogsatzWege)] = Katalogsatzwege(KatalogBrowserArt.Bhkw, Geraeteprofil.Bhkw),
                [nameof(BhkwDialog.ProjektsatzWege)] = Projektsatzwege(KatalogBrowserArt.Bhkw, Geraeteprofil.Bhkw, idProjekt),
                // Die Beschreibung im Kopf des Satzes: aus dem Katalogsatz bzw. aus der Projektkopie der Anlage.
                [nameof(BhkwDialog.KatalogDetail)] = (Func<string, ErzeugerDetail>)(name => new ErzeugerDetail(name, Text(DataRepository.ExecuteScalar(
                    "SELECT \"Beschreibung\" FROM \"Tab_BHKW_STAMM\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", name ?? ""))), Array.Empty<(string, string)>())),
                [nameof(BhkwDialog.ProjektDetail)] = (Func<string, ErzeugerDetail>)(name => new ErzeugerDetail(name, Text(DataRepository.ExecuteScalar(
                    "SELECT b.\"Beschreibung\" FROM \"Tab_Energieanlagen\" a JOIN \"Tab_BHKW\" b ON b.\"ID\" = a.\"ID_BHKW\" WHERE a.\"ID_Projekt\" = ? "
                    + "AND COALESCE(NULLIF(a.\"Bezeichner\", ''), b.\"Bezeichner\") = ? ORDER BY a.\"ID\" LIMIT 1", new DbParam("?", idProjekt), new DbParam("?", name ?? ""))),
                    Array.Empty<(string, string)>())),
            };
        }

        /// <summary>Die BHKW-Anlagen des Projekts mit den Werten ihres Moduls und ihren Betriebszeiten, nach Id.</summary>
        private static List<ErzeugerZeile> Bhkwzeilen(int idProjekt, int[] typen)
        {
            var zeilen = new List<ErzeugerZeile>();
            // Ohne eigene Temperaturen der Anlage gelten die der Projektkopie; die Grenzleistung steht nur dort.
            foreach (DataRow r in DataRepository.GetDataTable("SELECT a.\"ID\", a.\"ID_BHKW\", a.\"Bezeichner\", a.\"ID_Carrier\", COALESCE(a.\"Vorlauf\", b.\"Vorlauf\"), "
                         + "COALESCE(a.\"Ruecklauf\", b.\"Ruecklauf\"), b.\"Bezeichner\", b.\"Grenzleistung\" FROM \"Tab_Energieanlagen\" a LEFT JOIN \"Tab_BHKW\" b ON b.\"ID\" = a.\"ID_BHKW\" "
                         + "WHERE a.\"ID_Projekt\" = ? AND a.\"ID_Type\" IN (" + string.Join(", ", typen.Select(_ => "?")) + ") ORDER BY a.\"ID\"",
                         Bhkwwerte(idProjekt, typen)).Rows)
                zeilen.Add(BetriebszeitenSetzen(idProjekt, new ErzeugerZeile
                {
                    Id = Ganz(r[0]), GeraetId = Ganz(r[1]), Schluessel = Ganz(r[0]),
                    Bezeichner = Text(r[2]).Length > 0 ? Text(r[2]) : Text(r[6]),
                    CarrierId = Ganz(r[3]), Vorlauf = Gerundet(r[4]), Ruecklauf = Gerundet(r[5]), Grenzleistung = Zahl(r[7]),
                }));
            return zeilen;
        }

        /// <summary>
        /// Nimmt das Katalogmodul ins Projekt: die Trägervariante wird angelegt
        /// (<see cref="EnergietraegerUebernehmen"/>; ist ihr Name vergeben, gilt der gewählte Träger),
        /// das Modul als Projektkopie in <c>Tab_BHKW</c> und eine Anlage in <c>Tab_Energieanlagen</c>.
        /// </summary>
        private static ErzeugerZeile BhkwAufnehmen(int idProjekt, int idStamm, EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteErgebnis traeger, int typ)
        {
            string? variante = new ProjektDatenquelle().EnergietraegerUebernehmen(idProjekt, traeger);
            int carrier = variante == null ? traeger.IdEnergietraeger
                : Ganz(DataRepository.ExecuteScalar("SELECT \"id\" FROM \"energy_carrier\" WHERE \"name\" = ?", new DbParam("?", variante)));
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    // Die Kopie trägt jede Spalte des Katalogsatzes, die auch die Projekttabelle hat.
                    int idBhkw = Stammkopie(v, "Tab_BHKW_STAMM", "Tab_BHKW", idProjekt, idStamm);
                    if (idBhkw == 0)
                        throw new InvalidOperationException("Tab_BHKW_STAMM: " + idStamm.ToString(CultureInfo.InvariantCulture));
                    string name = Text(v.Skalar("SELECT \"Bezeichner\" FROM \"Tab_BHKW\" WHERE \"ID\" = ?", new DbParam("?", idBhkw)));
                    v.Ausfuehren("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_BHKW\", \"ID_Carrier\") VALUES (?, ?, ?, 1, ?, ?)",
                        new DbParam("?", idProjekt), new DbParam("?", typ), new DbParam("?", name), new DbParam("?", idBhkw), new DbParam("?", carrier));
                    int idAnlage = Ganz(v.Skalar("SELECT last_insert_rowid()"));
                    v.Commit();
                    return new ErzeugerZeile { Id = idAnlage, GeraetId = idBhkw, Schluessel = idAnlage, Bezeichner = name, CarrierId = carrier };
                }
                catch
                {
                    v.Rollback();
                    throw;
                }
            }
        }

        /// <summary>Die Parameter der Abfragen: das Projekt, danach die Anlagentypen.</summary>
        private static DbParam[] Bhkwwerte(int idProjekt, int[] typen)
            => new[] { new DbParam("?", idProjekt) }.Concat(typen.Select(t => new DbParam("?", t))).ToArray();
    }
}
