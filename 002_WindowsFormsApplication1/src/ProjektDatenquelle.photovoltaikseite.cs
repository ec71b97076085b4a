using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Photovoltaik im Projektassistenten (Seite 9, <see cref="PhotovoltaikDialog"/>):
    /// die PV-Anlagen des Projekts (<c>Tab_Energieanlagen</c> des Typs aus
    /// <see cref="KomponentenUebernahmeCtrl.Leseplan"/> mit ihrem Modul in <c>Tab_PV</c>), die Module
    /// des Katalogs (<c>Tab_PV_STAMM</c>), das Übernehmen eines Moduls (Projektkopie und Anlage), das
    /// Schreiben von Modulzahl, Neigung, Azimut und den Feldern des Modells (Albedo, Modell, Wechselrichter, Systemverluste), das Entfernen und die Leistung in kWp; Stränge und
    /// Wechselrichter in ProjektDatenquelle.pvstraenge.cs. Kosten, Katalogpflege und Schlösser trägt der Kern
    /// hier nicht: diese Wege bleiben leer.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Das Gewerk der Photovoltaik im Leseplan.</summary>
        private const string GEWERK_PHOTOVOLTAIK = "Photovoltaik";

        /// <summary>Die Gaben der Seite 9; <c>null</c> ohne gespeichertes Projekt oder ohne <c>Tab_PV</c>.</summary>
        internal static IReadOnlyDictionary<string, object>? PhotovoltaikSeiteGaben(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden("Tab_PV") || !DataRepository.TabelleVorhanden("Tab_Energieanlagen")) return null;
            int typ = KomponentenUebernahmeCtrl.Leseplan(GEWERK_PHOTOVOLTAIK).AnlagenTypen[0];
            var gaben = new Dictionary<string, object>
            {
                [nameof(PhotovoltaikDialog.Wizard)] = true,
                [nameof(PhotovoltaikDialog.Zeilen)] = Photovoltaikzeilen(idProjekt, typ),
                [nameof(PhotovoltaikDialog.Katalogzeilen)] = (Func<IReadOnlyList<Katalogfilterzeile>>)Photovoltaikkatalog,
                [nameof(PhotovoltaikDialog.Aufnehmen)] = (Func<int, AufnahmeErgebnis>)(idStamm =>
                    new AufnahmeErgebnis(Photovoltaikzeilen(idProjekt, typ, PhotovoltaikAufnehmen(idProjekt, typ, idStamm)).Single())),
                [nameof(PhotovoltaikDialog.Uebernehmen)] = (Action<ErzeugerZeile>)(z =>
                {
                    if (DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"PV_Leistung\" = ?, \"PV_Neigung\" = ?, \"PV_Azimut\" = ?, \"Albedo\" = ? "
                            + "WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", new DbParam("?", (object?)z.AnzahlModule ?? DBNull.Value),
                            new DbParam("?", (object?)z.Neigung ?? DBNull.Value), new DbParam("?", (object?)z.Azimut ?? DBNull.Value),
                            new DbParam("?", (object?)z.Albedo ?? DBNull.Value), new DbParam("?", z.Id), new DbParam("?", idProjekt)) != 1)
                        throw new InvalidOperationException(z.Bezeichner);
                    if (PvModellSchema.Vollstaendig())
                        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"PV_Modell_Erweitert\" = ?, \"PV_WR_Wirkungsgrad\" = ?, \"PV_Systemverluste\" = ?, "
                            + "\"PV_WR_Nennleistung\" = ?, \"PV_WR_Eta10\" = ?, \"PV_WR_Eta50\" = ?, \"PV_WR_Eta100\" = ? WHERE \"ID\" = ?", new DbParam("?", z.ModellErweitert ? 1 : 0),
                            new DbParam("?", (object?)z.WrWirkungsgrad ?? DBNull.Value), new DbParam("?", (object?)z.Systemverluste ?? DBNull.Value),
                            new DbParam("?", (object?)z.WrNennleistungKw ?? DBNull.Value), new DbParam("?", (object?)z.WrEta10 ?? DBNull.Value),
                            new DbParam("?", (object?)z.WrEta50 ?? DBNull.Value), new DbParam("?", (object?)z.WrEta100 ?? DBNull.Value), new DbParam("?", z.Id));
                    PvStraengeSchreiben(idProjekt, z);
                }),
                [nameof(PhotovoltaikDialog.Entfernen)] = (Action<ErzeugerZeile>)(z =>
                {
                    if (!AnlageEntfernen(idProjekt, z.Id)) return;
                    z.Straenge.Clear();
                    PvStraengeSchreiben(idProjekt, z);
                    KopieOhneAnlageLoeschen(idProjekt, "Tab_PV", "ID_PV", z.GeraetId);
                }),
                [nameof(PhotovoltaikDialog.AnlagenKwp)] = (Func<ErzeugerZeile, double>)(z => PhotovoltaikKwp(idProjekt, typ, z.Id)),
                [nameof(PhotovoltaikDialog.Gesamtleistung)] = (Func<string>)(() => PhotovoltaikKwp(idProjekt, typ, 0).ToString("0.##", CultureInfo.CurrentCulture)),
                // Bearbeiten öffnet den Modulkatalog des Menüs mit dem Modul gewählt; das Blatt zeigt seine Felder.
                [nameof(PhotovoltaikDialog.EditorGaben)] = (Func<string, IReadOnlyDictionary<string, object?>>)(name =>
                    new ProjektDatenquelle().ModulKatalogGaben("Form_AdminPV")!.Append(new KeyValuePair<string, object?>(nameof(ModulKatalogDialog.Vorwahl), name))
                        .ToDictionary(g => g.Key, g => g.Value)),
                [nameof(PhotovoltaikDialog.Katalogfelder)] = Modulfelderweg(ModulKatalogArt.Photovoltaik, Geraeteprofil.Photovoltaik),
                [nameof(PhotovoltaikDialog.KatalogfelderSpeichern)] = ModulfelderSpeicherweg(ModulKatalogArt.Photovoltaik, Geraeteprofil.Photovoltaik),
                [nameof(PhotovoltaikDialog.Kostensumme)] = (Func<ErzeugerZeile, (double, double)>)(z => Anlagenkosten(idProjekt)(z.Id)),
                [nameof(PhotovoltaikDialog.ProjektsatzWege)] = Projektsatzwege(ModulKatalogArt.Photovoltaik, Geraeteprofil.Photovoltaik, idProjekt),
                [nameof(PhotovoltaikDialog.KatalogabweichungWege)] = Geraeteabweichungswege(Geraeteprofil.Photovoltaik, idProjekt),
                [nameof(PhotovoltaikDialog.KatalogsatzWege)] = Modulsatzwege(ModulKatalogArt.Photovoltaik, Geraeteprofil.Photovoltaik),
                [nameof(PhotovoltaikDialog.RueckwegWege)] = GeraeteRueckwegWege(Geraeteprofil.Photovoltaik, idProjekt),
                // Der Vergleich stellt Katalogsatz und Projektkopie Feld für Feld nebeneinander, wie beim Heizkessel.
                [nameof(PhotovoltaikDialog.Vergleichsparameter)] = Katalogparameterweg(Geraeteprofil.Photovoltaik),
                [nameof(PhotovoltaikDialog.VergleichsparameterProjekt)] = Projektparameterweg(Geraeteprofil.Photovoltaik),
            };
            PhotovoltaikStrangGaben(gaben, idProjekt);
            return gaben;
        }

        /// <summary>
        /// Die PV-Anlagen des Projekts nach Id, je mit ihrem Projektmodul; mit <paramref name="nurAnlage"/>
        /// nur diese Anlage. Die Modulzahl steht in <c>PV_Leistung</c> (so rechnet die Simulation).
        /// </summary>
        private static List<ErzeugerZeile> Photovoltaikzeilen(int idProjekt, int typ, int nurAnlage = 0)
        {
            var werte = new List<DbParam> { new DbParam("?", idProjekt), new DbParam("?", typ) };
            if (nurAnlage > 0) werte.Add(new DbParam("?", nurAnlage));
            var zeilen = new List<ErzeugerZeile>();
            foreach (DataRow r in DataRepository.GetDataTable("SELECT a.\"ID\", a.\"ID_PV\", a.\"Bezeichner\", p.\"Bezeichner\", a.\"ID_Carrier\", a.\"PV_Leistung\", "
                         + "a.\"PV_Neigung\", a.\"PV_Azimut\", a.\"Albedo\", a.* FROM \"Tab_Energieanlagen\" a LEFT JOIN \"Tab_PV\" p ON p.\"ID\" = a.\"ID_PV\" "
                         + "WHERE a.\"ID_Projekt\" = ? AND a.\"ID_Type\" = ?" + (nurAnlage > 0 ? " AND a.\"ID\" = ?" : "") + " ORDER BY a.\"ID\"", werte.ToArray()).Rows)
                zeilen.Add(new ErzeugerZeile
                {
                    Id = Ganz(r[0]),
                    Schluessel = Ganz(r[0]),
                    GeraetId = Ganz(r[1]),
                    Bezeichner = Text(r[2]).Length > 0 ? Text(r[2]) : Text(r[3]),
                    CarrierId = Ganz(r[4]),
                    AnzahlModule = Zahl(r[5]),
                    Neigung = Gerundet(r[6]),
                    Azimut = Gerundet(r[7]),
                    Albedo = Zahl(r[8]),
                    ModellErweitert = Ganz(StilleDb.Feld(r, "PV_Modell_Erweitert")) == 1,
                    WrWirkungsgrad = Zahl(StilleDb.Feld(r, "PV_WR_Wirkungsgrad")),
                    Systemverluste = Zahl(StilleDb.Feld(r, "PV_Systemverluste")),
                    WrNennleistungKw = Zahl(StilleDb.Feld(r, "PV_WR_Nennleistung")),
                    WrEta10 = Zahl(StilleDb.Feld(r, "PV_WR_Eta10")),
                    WrEta50 = Zahl(StilleDb.Feld(r, "PV_WR_Eta50")),
                    WrEta100 = Zahl(StilleDb.Feld(r, "PV_WR_Eta100")),
                });
            PvStraengeLesen(zeilen);
            return zeilen;
        }

        /// <summary>Die Module des Katalogs mit Firma und Leistung [W].</summary>
        private static IReadOnlyList<Katalogfilterzeile> Photovoltaikkatalog() =>
            DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Firma\", \"Leistung\" FROM \"Tab_PV_STAMM\" ORDER BY \"Bezeichner\"").Rows
                .Cast<DataRow>().Select(r => new Katalogfilterzeile(Ganz(r[0]), Text(r[1])).MitText("FIRMA", Text(r[2])).MitZahl("LEISTUNG", Zahl(r[3]), 0))
                .ToList();

        /// <summary>
        /// Kopiert das Katalogmodul als Projektmodul (<c>Tab_PV</c>) und trägt es als Anlage ein; die Id
        /// der neuen Anlage. Alles oder nichts. Die Kosten trägt seit Schritt 228 die Satzvorlage; die
        /// Kopie findet die des Katalogs über <c>ID_Stamm</c>.
        /// </summary>
        private static int PhotovoltaikAufnehmen(int idProjekt, int typ, int idStamm)
        {
            using DbVorgang v = DataRepository.Vorgang();
            // Die Kopie trägt jede Spalte des Katalogmoduls, die auch die Projekttabelle hat.
            int idPv = Stammkopie(v, "Tab_PV_STAMM", "Tab_PV", idProjekt, idStamm);
            int idAnlage = v.EinfuegenUndId("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\") "
                + "SELECT ?, ?, \"Bezeichner\", \"ID\" FROM \"Tab_PV\" WHERE \"ID\" = ?",
                new DbParam("?", idProjekt), new DbParam("?", typ), new DbParam("?", idPv));
            v.Commit();
            return idAnlage;
        }

        /// <summary>
        /// Die Leistung [kWp] der Anlage (<paramref name="idAnlage"/> über 0) oder aller PV-Anlagen des
        /// Projekts: Modulzahl mal Modulleistung [W] durch 1000.
        /// </summary>
        private static double PhotovoltaikKwp(int idProjekt, int typ, int idAnlage)
        {
            var werte = new List<DbParam> { new DbParam("?", idProjekt), new DbParam("?", typ) };
            if (idAnlage > 0) werte.Add(new DbParam("?", idAnlage));
            return Zahl(DataRepository.ExecuteScalar("SELECT SUM(IFNULL(a.\"PV_Leistung\", 0) * IFNULL(p.\"Leistung\", 0)) / 1000.0 FROM \"Tab_Energieanlagen\" a "
                + "JOIN \"Tab_PV\" p ON p.\"ID\" = a.\"ID_PV\" WHERE a.\"ID_Projekt\" = ? AND a.\"ID_Type\" = ?" + (idAnlage > 0 ? " AND a.\"ID\" = ?" : ""),
                werte.ToArray())) ?? 0;
        }
    }
}
