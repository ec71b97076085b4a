using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Kosten;
using EnergietraegerListe = EPOS.UI.Dialoge.Kosten.EnergietraegerDialog.EnergietraegerListe;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben des Energieträgerdialogs (<see cref="EnergietraegerDialog"/>) mit den Preisen, wie
    /// die Wirtschaftlichkeit sie liest (<see cref="KostenEmissionRechner.PreisSatz"/>): im Katalog
    /// (Menüziel ENERGIETRAEGER_VERWALTUNG) Name und Preise eines Trägers in <c>energy_carrier</c>
    /// (Arbeitspreis €/kWh, Grundpreis €/a, Leistungspreis €/kW); im Projekt (Kostenseite) die
    /// Träger des Projekts (<c>energy_project_settings</c>) mit eigenen Preisständen in
    /// <c>energy_price</c> (gültig ab dem Datum der Karte, ohne Datum ab dem Tag des Speicherns;
    /// leer heißt wie der Katalog).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Gaben der Energieträgerverwaltung des Katalogs; ohne Datenbank <c>null</c>.</summary>
        public IReadOnlyDictionary<string, object>? EnergietraegerVerwaltungGaben() =>
            DataRepository.DatenbankVorhanden() && DataRepository.TabelleVorhanden("energy_carrier") ? EnergietraegerGaben(0) : null;

        /// <summary>
        /// Die Gaben des Dialogs: ohne Projekt (0) der Katalog, sonst die Träger des Projekts. Der
        /// Dialog lädt einen Träger (<c>TraegerLaden</c>), die Karte schreibt in dessen Stand, und
        /// <c>Speichern</c> schreibt den zuletzt geladenen Stand und lädt ihn danach neu.
        /// </summary>
        internal static IReadOnlyDictionary<string, object> EnergietraegerGaben(int idProjekt)
        {
            bool katalog = idProjekt <= 0;
            int aktuell = 0;
            EnergietraegerAnsicht ansicht = new EnergietraegerAnsicht();
            IReadOnlyList<EnergietraegerListe> Liste() => Traegerliste(idProjekt);
            EnergietraegerAnsicht Laden(int id)
            {
                aktuell = id;
                ansicht = Traegeransicht(idProjekt, id);
                return ansicht;
            }
            var gaben = new Dictionary<string, object>
            {
                [nameof(EnergietraegerDialog.Liste)] = Liste(),
                [nameof(EnergietraegerDialog.ListeNeuLaden)] = (Func<IReadOnlyList<EnergietraegerListe>>)Liste,
                [nameof(EnergietraegerDialog.Katalogkontext)] = katalog,
                [nameof(EnergietraegerDialog.TraegerLaden)] = (Func<int, EnergietraegerAnsicht>)Laden,
                [nameof(EnergietraegerDialog.Nachrechnen)] = (Func<EnergietraegerAnsicht>)(() => ansicht),
                // Nach dem Schreiben gilt der gelesene Stand (Preise und Historie), den der Dialog nachrechnet.
                [nameof(EnergietraegerDialog.Speichern)] = (Func<bool>)(() =>
                {
                    if (aktuell <= 0 || ansicht.Stand == null || !PreiseSchreiben(idProjekt, aktuell, ansicht.Stand)) return false;
                    Laden(aktuell);
                    return true;
                }),
                [nameof(EnergietraegerDialog.SpeichernGrund)] = (Func<string>)(() => MyResource.Resource.ADM_TIP_SPEICHERN_UNVERAENDERT),
            };
            if (Liste().FirstOrDefault()?.Traeger is int erster) gaben[nameof(EnergietraegerDialog.TraegerVorwahl)] = (int?)erster;
            if (katalog)
            {
                // Die Gruppe des Trägers ist sein Brennstoff aus dem Brennstoffkatalog (ID_Brennstoff).
                gaben[nameof(EnergietraegerDialog.Gruppen)] = DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\" FROM \"Tab_Brennstoff_Stamm\" ORDER BY \"Bezeichner\", \"ID\"")
                    .Rows.Cast<DataRow>().Select(r => (Ganz(r[0]), Text(r[1]))).ToList();
                gaben[nameof(EnergietraegerDialog.StammSchreiben)] = (Func<string, int?, bool>)((name, gruppe) =>
                    aktuell > 0 && !string.IsNullOrWhiteSpace(name) && DataRepository.ExecuteNonQuery(
                        "UPDATE \"energy_carrier\" SET \"name\" = ?, \"ID_Brennstoff\" = ? WHERE \"id\" = ?", new DbParam("?", name.Trim()),
                        new DbParam("?", gruppe is int idBrennstoff && idBrennstoff > 0 ? idBrennstoff : DBNull.Value), new DbParam("?", aktuell)) > 0);
                // "Neu…" fragt zuerst den Namen; ein leerer oder schon vergebener wird abgewiesen.
                gaben[nameof(EnergietraegerDialog.NamensGaben)] = (Func<IReadOnlyDictionary<string, object>>)(() => new Dictionary<string, object>
                {
                    [nameof(EPOS.UI.Dialoge.Allgemein.NamensDialog.FrageText)] = MyResource.Resource.KDLG_ET_NEU_NAME,
                    [nameof(EPOS.UI.Dialoge.Allgemein.NamensDialog.MeldungLeer)] = MyResource.Resource.KDLG_MSG_NEU_NAME,
                    [nameof(EPOS.UI.Dialoge.Allgemein.NamensDialog.OkNurMitText)] = true,
                    [nameof(EPOS.UI.Dialoge.Allgemein.NamensDialog.Pruefung)] = (Func<string, string?>)(name =>
                        Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"energy_carrier\" WHERE \"name\" = ?", new DbParam("?", (name ?? "").Trim()))) > 0
                            ? MyResource.Resource.KDLG_MSG_NAME_BELEGT : null),
                });
                gaben[nameof(EnergietraegerDialog.TraegerNeu)] = (Func<string, int>)(name =>
                {
                    if (string.IsNullOrWhiteSpace(name)) return 0;
                    DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"name\") VALUES (?)", new DbParam("?", name.Trim()));
                    return Ganz(DataRepository.ExecuteScalar("SELECT MAX(\"id\") FROM \"energy_carrier\""));
                });
                gaben[nameof(EnergietraegerDialog.TraegerLoeschen)] = (Func<(bool Ok, string Grund)>)(() => EnergietraegerLoeschen(aktuell));
            }
            else
            {
                gaben[nameof(EnergietraegerDialog.FreieLaden)] = (Func<IReadOnlyList<(int Id, string Name)>>)(() => FreieTraeger(idProjekt));
                gaben[nameof(EnergietraegerDialog.InsProjekt)] = (Func<IReadOnlyList<int>, int>)(ids =>
                {
                    foreach (int id in ids ?? Array.Empty<int>())
                        DataRepository.ExecuteNonQuery(
                            "INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") SELECT ?, ? "
                            + "WHERE NOT EXISTS (SELECT 1 FROM \"energy_project_settings\" WHERE \"ID_Projekt\" = ? AND \"ID_Energieträger\" = ?)",
                            new DbParam("?", idProjekt), new DbParam("?", id), new DbParam("?", idProjekt), new DbParam("?", id));
                    return ids?.FirstOrDefault() ?? 0;
                });
            }
            EnergietraegerGabenErgaenzen(gaben, idProjekt);
            return gaben;
        }

        /// <summary>
        /// Löscht einen Träger des Katalogs mit seinen Preisständen und Emissionswerten. Führt ihn
        /// eine Anlage (Träger, Antrieb, Kühlung) oder ein Projekt, bleibt er; der Grund nennt die Projekte.
        /// </summary>
        internal static (bool Ok, string Grund) EnergietraegerLoeschen(int id)
        {
            DataTable projekte = DataRepository.GetDataTable(
                "SELECT DISTINCT COALESCE(p.\"Projektname\", n.\"ID_Projekt\") FROM (SELECT \"ID_Projekt\" FROM \"Tab_Energieanlagen\" "
                + "WHERE \"ID_Carrier\" = ? OR \"Antrieb_ID_Carrier\" = ? OR \"Kuehl_CarrierId\" = ? "
                + "UNION SELECT \"ID_Projekt\" FROM \"energy_project_settings\" WHERE \"ID_Energieträger\" = ?) n "
                + "LEFT JOIN \"Tab_Projekt\" p ON p.\"ID\" = n.\"ID_Projekt\" ORDER BY 1",
                new DbParam("?", id), new DbParam("?", id), new DbParam("?", id), new DbParam("?", id));
            if (projekte.Rows.Count > 0)
                return (false, string.Join(", ", projekte.Rows.Cast<DataRow>().Select(r => Text(r[0]))));
            using DbVorgang v = DataRepository.Vorgang();
            v.Ausfuehren("DELETE FROM \"energy_price\" WHERE \"carrier_id\" = ?", new DbParam("?", id));
            v.Ausfuehren("DELETE FROM \"emissionswert\" WHERE \"carrier_id\" = ?", new DbParam("?", id));
            v.Ausfuehren("DELETE FROM \"energy_carrier\" WHERE \"id\" = ?", new DbParam("?", id));
            v.Commit();
            return (true, "");
        }

        /// <summary>
        /// Die Träger der Liste: im Katalog alle, im Projekt die des Projekts (seine Einstellungen
        /// und die Träger seiner Anlagen), je nach Namen.
        /// </summary>
        private static IReadOnlyList<EnergietraegerListe> Traegerliste(int idProjekt)
        {
            var ids = idProjekt > 0 ? ProjektTraegerIds(idProjekt) : null;
            var liste = new List<EnergietraegerListe>();
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"id\", \"name\", \"einheit\" FROM \"energy_carrier\" ORDER BY \"name\", \"id\"").Rows)
            {
                int id = Ganz(r[0]);
                if (ids != null && !ids.Contains(id)) continue;
                liste.Add(new EnergietraegerListe(id, Text(r[1]), Text(r[2])));
            }
            return liste;
        }

        private static HashSet<int> ProjektTraegerIds(int idProjekt)
        {
            var ids = new HashSet<int>(Kostenanlagen(idProjekt).Select(a => a.IdTraeger).Where(id => id > 0));
            foreach (DataRow r in DataRepository.GetDataTable(
                         "SELECT \"ID_Energieträger\" FROM \"energy_project_settings\" WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt)).Rows)
                if (Ganz(r[0]) > 0) ids.Add(Ganz(r[0]));
            return ids;
        }

        private static IReadOnlyList<(int Id, string Name)> FreieTraeger(int idProjekt)
        {
            var ids = ProjektTraegerIds(idProjekt);
            return DataRepository.GetDataTable("SELECT \"id\", \"name\" FROM \"energy_carrier\" ORDER BY \"name\", \"id\"").Rows.Cast<DataRow>()
                .Select(r => (Ganz(r[0]), Text(r[1]))).Where(t => !ids.Contains(t.Item1)).ToList();
        }

        /// <summary>
        /// Die Karte eines Trägers mit der Preishistorie (im Katalog die Stände ohne Projekt): im Katalog
        /// seine heute geltenden Preise; im Projekt der heute geltende Preisstand des Projekts (der jüngste
        /// mit „gültig ab“ bis heute; leer: der Katalogpreis als Platzhalter). Ein künftiger Stand gilt ab seinem Datum.
        /// Dazu die Preisbestandteile eines Brennstoffs oder die Zerlegung eines Strompreises (<see cref="PreisbestandteileLesen"/>)
        /// und Heiz- und Brennwert des Brennstoffs, auf den der Träger verweist (<c>ID_Brennstoff</c> → <c>Tab_Brennstoff_Stamm</c>;
        /// im Katalog seine Gruppe, die <c>StammSchreiben</c> schreibt).
        /// </summary>
        private static EnergietraegerAnsicht Traegeransicht(int idProjekt, int id)
        {
            DataTable dt = DataRepository.GetDataTable(
                "SELECT \"name\", \"einheit\", \"price_work\", \"price_base\", \"price_power\", \"ID_Brennstoff\" FROM \"energy_carrier\" WHERE \"id\" = ?", new DbParam("?", id));
            if (dt.Rows.Count == 0) return new EnergietraegerAnsicht();
            DataRow k = dt.Rows[0];
            var kultur = CultureInfo.CurrentCulture;
            string Platz(double? w) => w is double d ? d.ToString("N4", kultur) : "";
            KostenEmissionRechner.PreisSatz(0, id, WirtschaftlichkeitSzenario.ERWARTET, out double? kArbeit, out double? kGrund, out double? kLeistung);
            var stand = new EnergietraegerStand
            {
                TraegerName = Text(k[0]),
                TraegerZeile = Text(k[0]),
                EinheitArbeitspreis = "€/kWh",
                MitGrundpreis = true,
                EinheitGrundpreis = "€/a",
                MitLeistungspreis = true,
                EinheitLeistungspreis = "€/kW",
                Basiseinheit = Text(k[1]),
            };
            DataTable eigen = DataRepository.GetDataTable(
                "SELECT \"valid_from\", \"arbeitspreis\", \"grundpreis\", \"leistungspreis\" FROM \"energy_price\" WHERE \"carrier_id\" = ? AND \"ID_Projekt\" IS ? "
                + "ORDER BY \"valid_from\" DESC, \"ID\" DESC", new DbParam("?", id), new DbParam("?", idProjekt > 0 ? idProjekt : DBNull.Value));
            stand.Historie = eigen.Rows.Cast<DataRow>().Select(r => new PreishistorieZeile(
                Text(r[0]), null, Text(k[1]), Zahl(r[1]), Zahl(r[2]), Zahl(r[3]))).ToList();
            PreisbestandteileLesen(idProjekt, id, stand);
            DataTable brennstoff = DataRepository.GetDataTable("SELECT b.\"Hi\", b.\"Hs\", b.\"Einheit\" FROM \"energy_carrier\" c "
                + "JOIN \"Tab_Brennstoff_Stamm\" b ON b.\"ID\" = c.\"ID_Brennstoff\" WHERE c.\"id\" = ?", new DbParam("?", id));
            if (brennstoff.Rows.Count > 0)
            {
                DataRow b = brennstoff.Rows[0];
                (stand.MitHeizwert, stand.Heizwert) = (Zahl(b[0]).HasValue, Zahl(b[0]) ?? 0);
                (stand.MitBrennwert, stand.Brennwert) = (Zahl(b[1]).HasValue, Zahl(b[1]) ?? 0);
                stand.EinheitHeizwert = stand.EinheitBrennwert = "kWh/" + Text(b[2]);
            }
            if (idProjekt <= 0)
            {
                stand.Arbeitspreis = kArbeit;
                stand.Grundpreis = kGrund ?? 0.0;
                stand.Leistungspreis = kLeistung;
            }
            else
            {
                KostenEmissionRechner.PreisSatz(idProjekt, id, WirtschaftlichkeitSzenario.ERWARTET, out _, out double? grund, out _);
                string heute = KostenEmissionRechner.Heute();
                DataRow? juengst = eigen.Rows.Cast<DataRow>().FirstOrDefault(r => string.CompareOrdinal(Text(r[0]), heute) <= 0);
                stand.Arbeitspreis = juengst == null ? null : Zahl(juengst[1]);
                stand.PlatzhalterArbeitspreis = Platz(kArbeit);
                stand.Grundpreis = grund ?? 0.0;
                stand.Leistungspreis = juengst == null ? null : Zahl(juengst[3]);
                stand.PlatzhalterLeistungspreis = Platz(kLeistung);
            }
            return new EnergietraegerAnsicht { Stand = stand, StammName = Text(k[0]), StammGruppe = Ganz(k[5]) is int idBrennstoff && idBrennstoff > 0 ? idBrennstoff : null };
        }

        /// <summary>
        /// Schreibt die Preise der Karte als Preisstand ab dem Datum der Karte (ohne Datum ab heute;
        /// ein Stand desselben Tages wird ersetzt): im Projekt als Stand des Projekts, im Katalog als
        /// Stand ohne Projekt, und dort stehen die heute geltenden Preise zudem am Träger. Bringt die
        /// Karte weder ein Datum noch andere Preise als die heute geltenden, bleibt die Historie.
        /// </summary>
        private static bool PreiseSchreiben(int idProjekt, int id, EnergietraegerStand stand)
        {
            if (!PreisstandEingegeben(idProjekt, id, stand)) return true;
            object Db(double? w) => w is double d ? d : DBNull.Value;
            object projekt = idProjekt > 0 ? idProjekt : DBNull.Value;
            string ab = GueltigAb(stand);
            using DbVorgang v = DataRepository.Vorgang();
            v.Ausfuehren("DELETE FROM \"energy_price\" WHERE \"carrier_id\" = ? AND \"ID_Projekt\" IS ? AND \"valid_from\" = ?",
                new DbParam("?", id), new DbParam("?", projekt), new DbParam("?", ab));
            v.Ausfuehren("INSERT INTO \"energy_price\" (\"carrier_id\", \"ID_Projekt\", \"valid_from\", \"arbeitspreis\", \"grundpreis\", \"leistungspreis\") VALUES (?, ?, ?, ?, ?, ?)",
                new DbParam("?", id), new DbParam("?", projekt), new DbParam("?", ab),
                new DbParam("?", Db(stand.Arbeitspreis)), new DbParam("?", stand.Grundpreis), new DbParam("?", Db(stand.Leistungspreis)));
            if (idProjekt <= 0) KatalogpreisVonHeute(v, id, false);
            v.Commit();
            return true;
        }

        /// <summary>
        /// Schreibt an den Katalogträger den Katalogstand, der heute gilt, nicht den zuletzt eingetragenen. Gilt heute
        /// keiner, bleiben seine Preise; mit <paramref name="sonstLeer"/> (der geltende Stand ist gelöscht) stehen keine.
        /// </summary>
        private static void KatalogpreisVonHeute(DbVorgang v, int id, bool sonstLeer)
        {
            DataTable heute = v.Lese("SELECT \"arbeitspreis\", \"grundpreis\", \"leistungspreis\" FROM \"energy_price\" WHERE \"carrier_id\" = ? "
                + "AND \"ID_Projekt\" IS NULL AND \"valid_from\" <= ? ORDER BY \"valid_from\" DESC, \"ID\" DESC LIMIT 1",
                new DbParam("?", id), new DbParam("?", KostenEmissionRechner.Heute()));
            if (heute.Rows.Count == 0 && !sonstLeer) return;
            object Wert(int i) => heute.Rows.Count > 0 ? heute.Rows[0][i] : DBNull.Value;
            v.Ausfuehren("UPDATE \"energy_carrier\" SET \"price_work\" = ?, \"price_base\" = ?, \"price_power\" = ? WHERE \"id\" = ?",
                new DbParam("?", Wert(0)), new DbParam("?", Wert(1)), new DbParam("?", Wert(2)), new DbParam("?", id));
        }

        /// <summary>
        /// Ob die Karte einen Preisstand bringt: ein Datum „gültig ab“ oder Preise, die von den heute
        /// geltenden der Karte abweichen. Ein Speichern ohne solche Eingabe schreibt keinen Stand.
        /// </summary>
        internal static bool PreisstandEingegeben(int idProjekt, int id, EnergietraegerStand stand)
        {
            if (stand.GueltigAb != null) return true;
            EnergietraegerStand? geltend = Traegeransicht(idProjekt, id).Stand;
            static bool Gleich(double? a, double? b) => a is double x && b is double y ? Math.Abs(x - y) <= 1e-9 * Math.Max(1, Math.Abs(y)) : a == b;
            return geltend == null || !Gleich(stand.Arbeitspreis, geltend.Arbeitspreis) || !Gleich(stand.Grundpreis, geltend.Grundpreis)
                || !Gleich(stand.Leistungspreis, geltend.Leistungspreis);
        }

        /// <summary>Das Datum „gültig ab“ der Karte, wie <c>energy_price.valid_from</c> es führt; ohne Datum heute.</summary>
        internal static string GueltigAb(EnergietraegerStand stand) =>
            (stand.GueltigAb ?? DateOnly.FromDateTime(DateTime.Today)).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
    }
}
