using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Wohnfläche eines Projektgebäudes im Gebäudedialog: die Gaben des Wohnflächen-Editors
    /// (<see cref="GebaeudeWohnflaecheDialog"/>) aus der Zeile und ihrer Projektkopie, und das
    /// Zurückschreiben einer geänderten Fläche in <c>Tab_Gebaeude.Nutzflaeche</c>; dazu die eigenen Ferien
    /// der Trinkwarmwasser-Zonen (<c>Tab_TwwZonenferien</c>, Schritt 389), in die das Brauchwasserblatt
    /// die Ferien eines Gebäudes kopiert.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Gaben des Gebäudedialogs aus diesem Teil; <paramref name="zeilen"/> ist die Liste, die der
        /// Dialog als seine Zeilen führt.
        /// </summary>
        private static void GebaeudeWohnflaechengaben(Dictionary<string, object> gaben, int idProjekt, List<GebaeudeProjektZeile> zeilen)
        {
            gaben[nameof(GebaeudeDialog.WohnflaecheGaben)] = (Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)(z => GebaeudeWohnflaecheGaben(idProjekt, z));
            // Der Dialog meldet jede Änderung einer Zeile (Wohnfläche, Verwerfen, Übernehmen); dann stehen die Flächen in der Datenbank.
            gaben[nameof(GebaeudeDialog.Geaendert)] = (Action)(() => GebaeudeflaechenSchreiben(idProjekt, zeilen));
        }

        /// <summary>
        /// Die Gaben des Wohnflächen-Editors zur Zeile: Fläche bzw. Verbrauch mit seiner Einheit,
        /// Jahresnutzungsgrad und dezentrales Warmwasser aus der Zeile, Name, Beschreibung, Gebäudeart und
        /// Baualtersklasse aus der Projektkopie. Hat das Gebäude Zonen, stehen ihre Namen in <c>Zone</c>; der
        /// Editor zeigt die Werte dann nur. <c>null</c> ohne Projektkopie des Projekts.
        /// </summary>
        private static IReadOnlyDictionary<string, object>? GebaeudeWohnflaecheGaben(int idProjekt, GebaeudeProjektZeile z)
        {
            if (z == null || z.IdZ <= 0 || GebaeudeStammCtrl.LiesProjektkopie(z.IdZ) is not { } g || g.ID_Projekt != idProjekt) return null;
            GebaeudeKatalogDaten satz = GebaeudeSatz(GebaeudeStammCtrl.TABLE_PROJ, new GebaeudeKatalogDaten { Id = z.IdZ, Name = z.Name });
            string zonen = string.Join(", ", GebaeudeZonenweg(z.IdZ).Zonen.Select(x => x.Bezeichner).Where(b => !string.IsNullOrWhiteSpace(b)));
            return new Dictionary<string, object>
            {
                [nameof(GebaeudeWohnflaecheDialog.Wert)] = z.Wohnflaeche,
                [nameof(GebaeudeWohnflaecheDialog.Einheit)] = string.IsNullOrEmpty(z.Einheit) ? Flaechenangabe.GESPEICHERT : z.Einheit,
                [nameof(GebaeudeWohnflaecheDialog.Jahresnutzungsgrad)] = z.Jahresnutzungsgrad,
                [nameof(GebaeudeWohnflaecheDialog.DezentralWarmwasser)] = z.DezentralWarmwasser,
                [nameof(GebaeudeWohnflaecheDialog.Gebaeudename)] = z.Name ?? "",
                [nameof(GebaeudeWohnflaecheDialog.Beschreibung)] = satz.Beschreibung ?? z.Beschreibung ?? "",
                [nameof(GebaeudeWohnflaecheDialog.Gebaeudeart)] = satz.Gebaeudeart ?? z.Art ?? "",
                [nameof(GebaeudeWohnflaecheDialog.Baujahr)] = Klassenbuchstabe(satz.Baualtersklasse) ?? z.Baualtersklasse ?? "",
                [nameof(GebaeudeWohnflaecheDialog.Zone)] = zonen,
            };
        }

        /// <summary>
        /// Schreibt die Wohnfläche jeder Zeile mit Projektkopie, deren Angabe eine Fläche in m² ist
        /// (<see cref="Flaechenangabe.GESPEICHERT"/>), nach <c>Tab_Gebaeude.Nutzflaeche</c>, wo sie vom
        /// gespeicherten Wert abweicht. Eine Verbrauchsangabe (Öl, Gas …) ist keine Fläche und bleibt in der Zeile.
        /// </summary>
        private static void GebaeudeflaechenSchreiben(int idProjekt, List<GebaeudeProjektZeile> zeilen)
        {
            var ziele = zeilen.Where(z => z.HatProjektkopie && z.IdZ > 0 && z.Einheit == Flaechenangabe.GESPEICHERT).ToList();
            if (ziele.Count == 0) return;
            using DbVorgang v = DataRepository.Vorgang();
            int geschrieben = 0;
            foreach (GebaeudeProjektZeile z in ziele)
            {
                DataTable t = v.Lese("SELECT \"Nutzflaeche\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                    new DbParam("?", z.IdZ), new DbParam("?", idProjekt));
                if (t.Rows.Count == 0) continue;
                // Ein leerer Wert gilt wie beim Lesen (GebaeudezeileKenndaten) als 0.
                double gespeichert = t.Rows[0][0] is DBNull ? 0 : StilleDb.Kommazahl(t.Rows[0][0]);
                if (Math.Abs(gespeichert - z.Wohnflaeche) < 1e-9) continue;
                geschrieben += v.Ausfuehren("UPDATE \"Tab_Gebaeude\" SET \"Nutzflaeche\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                    new DbParam("?", z.Wohnflaeche), new DbParam("?", z.IdZ), new DbParam("?", idProjekt));
            }
            if (geschrieben > 0) v.Commit();
        }

        /// <summary>
        /// Kopiert die Ferien des Gebäudes, wie ein Feriengebäude sie den Kalendern gibt (<see cref="Gebaeudeferien.Lesen"/>:
        /// die Ferienperioden seines Heizkalenders, sonst <c>Ferienbeginn_n/Ferienende_n</c>), als eigene Ferien in
        /// jede Trinkwarmwasser-Zone des Projekts; die bisherigen eigenen Ferien der Zonen gehen. Ferien, die
        /// beim Gebäude ausgeschaltet sind, kopieren eine leere Liste; ein Zeitraum ohne Beginn beginnt wie dort
        /// (<see cref="Gebaeudeferienstand.WirksameZeitraeume"/>) an Tag 1. <c>null</c> = kopiert, sonst der Grund.
        /// </summary>
        internal static string? BrauchwasserFerienKopieren(int idProjekt, int idGebaeude)
        {
            if (!DataRepository.TabelleVorhanden(TwwZonenferienSchema.TAB_ZONENFERIEN)) return Resource.GBW_SPERRE_FERIEN_KOPIEREN;
            Gebaeudeferienstand? stand = Gebaeudeferien.Lesen(idProjekt, idGebaeude);
            if (stand == null) return Resource.GBW_SPERRE_FERIEN_KOPIEREN;
            // Ohne Schalter Tab_Gebaeude.Ferien (das Basisschema führt ihn nicht) gelten die eingetragenen Zeiträume.
            bool wirken = stand.Aktiv || !DataRepository.SpalteVorhanden("Tab_Gebaeude", "Ferien");
            List<ZapfprofilFerienDaten> ferien = wirken
                ? stand.Zeitraeume.Where(z => Gebaeudeferien.Angegeben(z.Ende))
                    .Select(z => new ZapfprofilFerienDaten { Name = z.Name, Von = Gebaeudeferien.Angegeben(z.Beginn) ? z.Beginn : 1, Bis = z.Ende }).ToList()
                : new List<ZapfprofilFerienDaten>();
            using DbVorgang v = DataRepository.Vorgang();
            foreach (DataRow r in v.Lese("SELECT \"ID\" FROM \"" + DataRepository.TAB_TWW_ZONE + "\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"", new DbParam("?", idProjekt)).Rows)
                TwwZonenferienSchreiben(v, Ganz(r[0]), ferien);
            v.Commit();
            return null;
        }

        /// <summary>
        /// Ersetzt die eigenen Ferien der Zone durch <paramref name="ferien"/> in ihrer Reihenfolge; ein Zeitraum
        /// ohne gültiges Ende fällt weg, ein ungültiger Beginn bleibt leer (<see cref="TwwZonenferienSchema.Zeitraum"/>).
        /// </summary>
        private static void TwwZonenferienSchreiben(DbVorgang v, int idZone, IEnumerable<ZapfprofilFerienDaten?> ferien)
        {
            v.Ausfuehren("DELETE FROM \"" + TwwZonenferienSchema.TAB_ZONENFERIEN + "\" WHERE \"ID_Zone\" = ?", new DbParam("?", idZone));
            int reihe = 0;
            foreach (ZapfprofilFerienDaten? f in ferien)
            {
                if (f == null || TwwZonenferienSchema.Zeitraum(f.Von, f.Bis) is not { } zeitraum) continue;
                v.Ausfuehren("INSERT INTO \"" + TwwZonenferienSchema.TAB_ZONENFERIEN + "\" (\"ID_Zone\", \"Reihenfolge\", \"Name\", \"Beginn\", \"Ende\") VALUES (?, ?, ?, ?, ?)",
                    new DbParam("?", idZone), new DbParam("?", ++reihe), new DbParam("?", (object?)f.Name ?? DBNull.Value),
                    new DbParam("?", (object?)zeitraum.beginn ?? DBNull.Value), new DbParam("?", zeitraum.ende));
            }
        }

        /// <summary>Die eigenen Ferien der Zone in ihrer Reihenfolge; <c>null</c> ohne Tabelle oder ohne Zeile.</summary>
        private static List<ZapfprofilFerienDaten>? TwwZonenferienLesen(int idZone)
        {
            if (idZone <= 0 || !DataRepository.TabelleVorhanden(TwwZonenferienSchema.TAB_ZONENFERIEN)) return null;
            List<ZapfprofilFerienDaten> ferien = DataRepository.GetDataTable("SELECT \"Name\", \"Beginn\", \"Ende\" FROM \"" + TwwZonenferienSchema.TAB_ZONENFERIEN
                    + "\" WHERE \"ID_Zone\" = ? ORDER BY \"Reihenfolge\"", new DbParam("?", idZone)).Rows.Cast<DataRow>()
                .Select(r => new ZapfprofilFerienDaten { Name = r[0] is DBNull ? null : Text(r[0]), Von = r[1] is DBNull ? null : Ganz(r[1]), Bis = Ganz(r[2]) })
                .ToList();
            return ferien.Count == 0 ? null : ferien;
        }
    }
}
