using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Editoren des Zapfprofildialogs (<see cref="ZapfprofilDialog"/>) je Zone: der Tagesgang ihrer
    /// Nutzungsart (<see cref="TagesgangGaben(int)"/>, <c>Tab_TwwTagesgang_STAMM</c>), ihre Zapfkategorien
    /// (<c>Tab_TwwZapfkategorie_STAMM</c>, Schritt 382) und der Katalogstand, den der Dialog nach dem
    /// Speichern eines Editors nachliest.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Ergänzt die Gaben des Zapfprofils um Tagesgang- und Kategorien-Editor und den Katalogstand.</summary>
        private static Dictionary<string, object> ZapfprofilEditorGaben(Dictionary<string, object> gaben, int idProjekt)
        {
            gaben[nameof(ZapfprofilDialog.TagesgangGaben)] = (Func<int, int?, IReadOnlyDictionary<string, object>>)((id, _) => TagesgangGaben(id));
            if (DataRepository.SpalteVorhanden(TwwZapfkategorieSchema.TABELLE, "ID_Nutzungsart"))
                gaben[nameof(ZapfprofilDialog.KategorienGaben)] = (Func<int, IReadOnlyDictionary<string, object>>)KategorienGaben;
            gaben[nameof(ZapfprofilDialog.Katalogstand)] = (Func<ZapfprofilKatalogstandDaten>)(() => ZapfprofilKatalogstand(idProjekt));
            ZapfprofilMessGaben(gaben, idProjekt);
            ZapfprofilTyptagGaben(gaben);
            foreach (var g in TwwKatalogpflegeGaben()) gaben[g.Key] = g.Value;
            return gaben;
        }

        /// <summary>Der Katalog der Nutzungsarten wie beim Öffnen und die Tagesgangsätze nach Bezeichner.</summary>
        private static ZapfprofilKatalogstandDaten ZapfprofilKatalogstand(int idProjekt)
        {
            var saetze = new List<ZapfprofilKatalogeintragDaten>();
            if (DataRepository.TabelleVorhanden(TAB_TWW_TAGESGANG))
                foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\" FROM \"" + TAB_TWW_TAGESGANG + "\" ORDER BY \"Bezeichner\", \"ID\"").Rows)
                    saetze.Add(new ZapfprofilKatalogeintragDaten { Id = Ganz(r[0]), Name = Text(r[1]) });
            return new ZapfprofilKatalogstandDaten { Katalog = ZapfprofilSatz(idProjekt).Katalog, Tagesgangsaetze = saetze };
        }

        /// <summary>
        /// Daten und Speichern des Kategorien-Editors zur Nutzungsart: ihre Kategorien in ihrer
        /// Reihenfolge. Die eigene Nutzungsart ist frei bearbeitbar; eine ausgelieferte ist nicht
        /// verfügbar. Eine Vorgabe kennt der Katalog nicht.
        /// </summary>
        internal static IReadOnlyDictionary<string, object> KategorienGaben(int idNutzungsart)
        {
            DataTable dt = DataRepository.GetDataTable("SELECT \"Bezeichner\", \"ReadOnly\" FROM \"" + TAB_TWW_NUTZUNGSART + "\" WHERE \"ID\" = ?", new DbParam("?", idNutzungsart));
            if (dt.Rows.Count == 0)
                return new Dictionary<string, object> { ["Daten"] = new ZapfprofilKategorienEditorDaten { Verfuegbar = false, Grund = Resource.ZPGK_GRUND_KEINE_WAHL } };
            bool ausgeliefert = Ganz(dt.Rows[0][1]) != 0;
            var kategorien = new List<ZapfprofilKategorieDaten>();
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"Bezeichner\", \"Volumenstrom\", \"Dauer\", \"Anteil\", \"Streuung\", \"Kappung\", \"Herkunftsart\" FROM \""
                         + TwwZapfkategorieSchema.TABELLE + "\" WHERE \"ID_Nutzungsart\" = ? ORDER BY \"Reihenfolge\", \"ID\"", new DbParam("?", idNutzungsart)).Rows)
                kategorien.Add(new ZapfprofilKategorieDaten
                {
                    Name = Text(r[0]), VolumenstromLJeMin = Zahl(r[1]), DauerMin = Zahl(r[2]), Anteil = Zahl(r[3]),
                    StreuungLJeMin = Zahl(r[4]), KappungLJeMin = Zahl(r[5]), Herkunft = Text(r[6]),
                });
            return new Dictionary<string, object>
            {
                ["Daten"] = new ZapfprofilKategorienEditorDaten
                {
                    Nutzungsart = Text(dt.Rows[0][0]),
                    Verfuegbar = !ausgeliefert,
                    Grund = ausgeliefert ? Resource.ZPGK_GRUND_AUSLIEFERUNG : "",
                    Stand = new ZapfprofilKategorienStandDaten { Frei = true, Kategorien = kategorien },
                },
                ["Speichern"] = (Func<IReadOnlyList<ZapfprofilKategorieDaten>, string, ZapfprofilKategorienErgebnis>)((zeilen, _) => KategorienSpeichern(idNutzungsart, zeilen)),
            };
        }

        /// <summary>
        /// Ersetzt die Kategorien der eigenen Nutzungsart durch die Zeilen in ihrer Reihenfolge
        /// (Herkunft EIGENKONSTRUKTION); eine ausgelieferte oder fehlende Nutzungsart wird nicht geschrieben.
        /// </summary>
        internal static ZapfprofilKategorienErgebnis KategorienSpeichern(int idNutzungsart, IReadOnlyList<ZapfprofilKategorieDaten> zeilen)
        {
            using DbVorgang v = DataRepository.Vorgang();
            if (Ganz(v.Skalar("SELECT COUNT(*) FROM \"" + TAB_TWW_NUTZUNGSART + "\" WHERE \"ID\" = ? AND COALESCE(\"ReadOnly\", 0) = 0", new DbParam("?", idNutzungsart))) == 0)
                return new ZapfprofilKategorienErgebnis
                {
                    Meldung = new ZapfprofilMeldung("ZPGK_GRUND_KEINE_WAHL", "", Resource.ZPGK_GRUND_KEINE_WAHL, ZapfprofilMeldungsart.Fehler),
                };
            v.Ausfuehren("DELETE FROM \"" + TwwZapfkategorieSchema.TABELLE + "\" WHERE \"ID_Nutzungsart\" = ?", new DbParam("?", idNutzungsart));
            for (int i = 0; i < zeilen.Count; i++)
            {
                ZapfprofilKategorieDaten k = zeilen[i];
                v.Ausfuehren("INSERT INTO \"" + TwwZapfkategorieSchema.TABELLE + "\" (\"Bezeichner\", \"Herkunftsart\", \"ReadOnly\", \"ID_Nutzungsart\", \"Reihenfolge\", "
                             + "\"Volumenstrom\", \"Dauer\", \"Anteil\", \"Streuung\", \"Kappung\") VALUES (?, 'EIGENKONSTRUKTION', 0, ?, ?, ?, ?, ?, ?, ?)",
                    new DbParam("?", (k.Name ?? "").Trim()), new DbParam("?", idNutzungsart), new DbParam("?", i),
                    new DbParam("?", (object?)k.VolumenstromLJeMin ?? DBNull.Value), new DbParam("?", (object?)k.DauerMin ?? DBNull.Value),
                    new DbParam("?", (object?)k.Anteil ?? DBNull.Value), new DbParam("?", (object?)k.StreuungLJeMin ?? DBNull.Value),
                    new DbParam("?", (object?)k.KappungLJeMin ?? DBNull.Value));
            }
            v.Commit();
            return new ZapfprofilKategorienErgebnis { Ok = true, IdNutzungsart = idNutzungsart };
        }
    }
}
