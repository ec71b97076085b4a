/*
 * Reads a building's import source records and, through one DbVorgang, writes everything an import
 * leaves on that building. SchreibeHerkunft inserts the source row first, because every mapping
 * row needs its new ID. The mappings then fill a zone-per-identifier map, which ZoneVon combines
 * with the building's own zones. Floor plans are written next, and surfaces last, because surfaces
 * look up the floor-plan IDs just created. FlaechenBinden later sets component IDs on the stored
 * surfaces by their component identifier. LesenQuellen reads the source rows without a DbVorgang.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    internal partial class GebaeudeImportCtrl
    {
        /// <summary>Ergebnis von <see cref="SchreibeHerkunft"/>: ob es gelang, die Meldung und die ID des Quellsatzes.</summary>
        internal sealed record Herkunftsergebnis(bool Ok, string Meldung, int IdQuelle = 0);

        /// <summary>
        /// Die Quellsätze des Gebäudes (<c>Tab_Importquelle</c>), der zuletzt geschriebene zuerst;
        /// leer, wenn die Tabellen nicht vollständig stehen.
        /// </summary>
        public List<ImportquelleModel> LesenQuellen(int idGebaeude)
        {
            var liste = new List<ImportquelleModel>();
            // A non-positive ID or an incomplete schema returns the empty list without running any
            // query.
            if (idGebaeude <= 0 || !ImportzuordnungSchema.Vollstaendig()) return liste;
            // Sorting by ID descending puts the row with the highest ID first.
            foreach (DataRow r in DataRepository.GetDataTable(
                         "SELECT * FROM \"Tab_Importquelle\" WHERE \"ID_Gebaeude\" = ? ORDER BY \"ID\" DESC",
                         new DbParam("@g", idGebaeude)).Rows)
            {
                // The Text and Id helpers turn missing values into "" or 0 here, and Groesse is
                // converted with the invariant culture.
                liste.Add(new ImportquelleModel
                {
                    ID = Id(r, "ID") ?? 0,
                    ID_Gebaeude = idGebaeude,
                    Format = Text(r, "Format") ?? "",
                    Dateiname = Text(r, "Dateiname") ?? "",
                    Hash = Text(r, "Hash") ?? "",
                    Groesse = StilleDb.Feld(r, "Groesse") is { } g ? Convert.ToInt64(g, CultureInfo.InvariantCulture) : 0,
                    Zeitpunkt = Text(r, "Zeitpunkt") ?? "",
                });
            }
            return liste;
        }

        /// <summary>
        /// Hält im Vorgang fest, was der Import am Gebäude hinterlässt: den Quellsatz der Datei, ihre
        /// Zuordnungen (Zone, Bauteil oder Aufbau je Kennung), die Raumgrundrisse und die
        /// Bauteilflächen. Grundrisse und Flächen ersetzen die bisherigen des Gebäudes; eine neue
        /// Fläche behält die Bauteilbindung der alten Fläche mit derselben Kennung, solange deren
        /// Bauteil noch steht. Die Zone eines Raumes folgt der Zuordnung seiner Kennung, sonst
        /// seiner eigenen Zone, wenn sie eine des Gebäudes ist.
        /// </summary>
        public Herkunftsergebnis SchreibeHerkunft(int idGebaeude, GebaeudeQuelle quelle,
            IReadOnlyList<GebaeudeQuellzuordnung> zuordnungen, DbVorgang v,
            IReadOnlyList<Raumgrundriss> raumgrundrisse, Bauteilflaechensatz flaechen,
            IReadOnlyList<Bauteilflaechenzeile> alteFlaechen)
        {
            // Returns a failure before anything is written to the DbVorgang.
            if (v == null || quelle == null || idGebaeude <= 0)
                return new Herkunftsergebnis(false, WindowsFormsApplication1.MyResource.Resource.GEBMZ_MSG_KEINE_QUELLE);
            // When the schema is incomplete, the message names the two tables, and nothing has
            // been inserted yet.
            if (!ImportzuordnungSchema.Vollstaendig())
                return new Herkunftsergebnis(false, "Tab_Importquelle/Tab_Importzuordnung");

            // The source row goes in first because its ID keys every mapping row and is returned
            // in the result. Only the file-name part of the path is stored, the hash is trimmed,
            // and the time is a UTC round-trip ("o") string.
            int idQuelle = v.EinfuegenUndId(
                "INSERT INTO \"Tab_Importquelle\" (\"ID_Gebaeude\", \"Dateiname\", \"Format\", \"Hash\", \"Groesse\", \"Zeitpunkt\") "
                + "VALUES (?, ?, ?, ?, ?, ?)",
                new DbParam("@g", idGebaeude), new DbParam("@d", GebaeudeQuelle.NurName(quelle.Dateiname ?? "")),
                new DbParam("@f", quelle.Format ?? ""), new DbParam("@h", (quelle.Hash ?? "").Trim()),
                new DbParam("@s", quelle.Groesse),
                new DbParam("@t", DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture)));
            // Zuordnungen entfernter Quellsätze fallen mit ihnen weg.
            v.Ausfuehren("DELETE FROM \"Tab_Importzuordnung\" WHERE \"ID_Importquelle\" NOT IN (SELECT \"ID\" FROM \"Tab_Importquelle\")");

            // Holds zone IDs keyed by shortened identifier. TryAdd keeps the first zone mapping
            // per identifier, while later duplicates are still inserted as rows.
            var zonenJeKennung = new Dictionary<string, int>(StringComparer.Ordinal);
            foreach (GebaeudeQuellzuordnung z in zuordnungen ?? Array.Empty<GebaeudeQuellzuordnung>())
            {
                if (z == null) continue;
                // The identifier is shortened both for storage and as the map key; ZoneVon
                // shortens its argument the same way, so lookups match.
                string kennung = Quellkennung.Kuerzen(z.Quellkennung);
                // Each of the three target columns gets the ID only when the mapping's target kind
                // matches and an ID is present, otherwise DBNull. For example, Ziel = Bauteil with
                // ZielId 12 gives (NULL, 12, NULL).
                object Ziel(ImportZiel ziel) => z.Ziel == ziel && z.ZielId.HasValue ? z.ZielId.Value : DBNull.Value;
                v.Ausfuehren("INSERT INTO \"Tab_Importzuordnung\" (\"ID_Importquelle\", \"Quellkennung\", \"ID_Zone\", \"ID_Bauteil\", \"ID_Aufbau\") "
                    + "VALUES (?, ?, ?, ?, ?)",
                    new DbParam("@q", idQuelle), new DbParam("@k", kennung), new DbParam("@z", Ziel(ImportZiel.Zone)),
                    new DbParam("@b", Ziel(ImportZiel.Bauteil)), new DbParam("@a", Ziel(ImportZiel.Aufbau)));
                // Only zone mappings that carry an ID feed the zone map.
                if (z.Ziel == ImportZiel.Zone && z.ZielId.HasValue)
                    zonenJeKennung.TryAdd(kennung, z.ZielId.Value);
            }

            // The building's zone IDs are read inside the same DbVorgang, so a room's own zone is
            // accepted only when it belongs to this building.
            var zonenDesGebaeudes = new HashSet<int>(v.Lese("SELECT \"ID\" FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = ?",
                    new DbParam("@g", idGebaeude)).Rows.Cast<DataRow>()
                .Select(r => Convert.ToInt32(r[0], CultureInfo.InvariantCulture)));
            // A mapping for the identifier wins; otherwise the own zone counts if it is one of the
            // building's zones, else null. Example: with zones {3, 5} and no mapping, own zone 3
            // gives 3, while own zone 9 gives null.
            int? ZoneVon(string kennung, int? eigene) =>
                zonenJeKennung.TryGetValue(Quellkennung.Kuerzen(kennung), out int z) ? z
                : eigene is int e && zonenDesGebaeudes.Contains(e) ? e : null;

            // Maps each floor plan's unshortened source identifier to its new ID; a surface's
            // Raumkennung is looked up here.
            var grundrisse = new Dictionary<string, int>(StringComparer.Ordinal);
            // With a null list, stored floor plans stay as they are and surfaces get no floor-plan
            // link. An empty list still deletes them all.
            if (raumgrundrisse != null && DataRepository.TabelleVorhanden("Tab_Raumgrundriss"))
            {
                // Deletes rows tied to the building directly and rows tied to any of its zones.
                // The building ID is bound twice, once per placeholder.
                v.Ausfuehren("DELETE FROM \"Tab_Raumgrundriss\" WHERE \"ID_Gebaeude\" = ? "
                    + "OR \"ID_Zone\" IN (SELECT \"ID\" FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = ?)",
                    new DbParam("@g", idGebaeude), new DbParam("@z", idGebaeude));
                foreach (Raumgrundriss g in raumgrundrisse)
                {
                    if (g == null) continue;
                    // A null source identifier is stored as "", and a missing zone or room name as
                    // NULL.
                    int id = v.EinfuegenUndId("INSERT INTO \"Tab_Raumgrundriss\" (\"ID_Gebaeude\", \"ID_Zone\", \"Quellkennung\", "
                        + "\"Raumname\", \"Ringflaeche_m2\") VALUES (?, ?, ?, ?, ?)",
                        new DbParam("@g", idGebaeude), new DbParam("@z", (object?)ZoneVon(g.Quellkennung, g.IdZone) ?? DBNull.Value),
                        new DbParam("@k", g.Quellkennung ?? ""), new DbParam("@n", (object?)g.Raumname ?? DBNull.Value),
                        new DbParam("@f", g.RingflaecheM2));
                    // A repeated identifier still gets its own row, but the map keeps the first
                    // ID.
                    grundrisse.TryAdd(g.Quellkennung ?? "", id);
                }
            }

            // Without a surface list or without the table, the whole block is skipped and the
            // stored surfaces remain.
            if (flaechen?.Flaechen != null && FlaechenVorhanden())
            {
                // Carries a component binding over only when the old surface had one and that
                // component row still exists; the first binding per source identifier wins.
                var alteBindung = new Dictionary<string, int>(StringComparer.Ordinal);
                foreach (Bauteilflaechenzeile a in alteFlaechen ?? Array.Empty<Bauteilflaechenzeile>())
                    if (a?.IdBauteil is int b && !string.IsNullOrEmpty(a.Quellkennung)
                        && v.Skalar("SELECT 1 FROM \"Tab_Bauteil\" WHERE \"ID\" = ?", new DbParam("@b", b)) != null)
                        alteBindung.TryAdd(a.Quellkennung, b);

                // After this delete the old bindings are known only through the alteFlaechen
                // argument, which is why alteBindung is built above.
                v.Ausfuehren("DELETE FROM \"Tab_Bauteilflaeche\" WHERE \"ID_Gebaeude\" = ?", new DbParam("@g", idGebaeude));
                var neu = new Dictionary<string, int>(StringComparer.Ordinal);
                // Parent links need the parents' new IDs, so children are collected here and
                // linked after every insert.
                var eltern = new List<(int Id, string Elternkennung)>();
                // U and g values are written by a separate UPDATE, and only when their schema step
                // is complete.
                bool mitU = BauteilflaecheUWertSchema.Vollstaendig();
                bool mitG = BauteilflaecheGWertSchema.Vollstaendig();
                foreach (Bauteilflaechenzeile f in flaechen.Flaechen)
                {
                    if (f == null) continue;
                    // Gets the component ID from the old surface with the same source identifier,
                    // or null.
                    object? bauteil = !string.IsNullOrEmpty(f.Quellkennung) && alteBindung.TryGetValue(f.Quellkennung, out int b) ? b : null;
                    // Matches the surface's room identifier against floor-plan source identifiers
                    // as stored, without shortening.
                    object? grundriss = f.Raumkennung != null && grundrisse.TryGetValue(f.Raumkennung, out int g) ? g : null;
                    // With a room identifier, the zone follows ZoneVon; without one, only the
                    // surface's own zone is kept, and only if it belongs to the building.
                    object? zone = f.Raumkennung != null ? ZoneVon(f.Raumkennung, f.IdZone) : f.IdZone is int e && zonenDesGebaeudes.Contains(e) ? e : null;
                    // String fields go through P, so null becomes NULL; Vereinfacht is stored as 1
                    // or 0.
                    int id = v.EinfuegenUndId("INSERT INTO \"Tab_Bauteilflaeche\" (\"ID_Gebaeude\", \"ID_Bauteil\", \"ID_Raumgrundriss\", "
                        + "\"ID_Zone\", \"Quellkennung\", \"Bauteilkennung\", \"Raumkennung\", \"Elternkennung\", \"Geschoss\", "
                        + "\"Flaechenname\", \"Typname\", \"PolygonJson\", \"NormaleJson\", \"NeigungGrad\", \"AzimutGrad\", "
                        + "\"FlaecheM2\", \"Randgruppe\", \"ArtVermutet\", \"Vereinfacht\", \"Herkunft\", \"Vermerke\") "
                        + "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                        new DbParam("@g", idGebaeude), new DbParam("@b", bauteil ?? DBNull.Value),
                        new DbParam("@r", grundriss ?? DBNull.Value), new DbParam("@z", zone ?? DBNull.Value),
                        P("@q", f.Quellkennung), P("@bk", f.Bauteilkennung), P("@rk", f.Raumkennung), P("@ek", f.Elternkennung),
                        P("@ge", f.Geschoss), P("@fn", f.Flaechenname), P("@tn", f.Typname), P("@pj", f.PolygonJson),
                        P("@nj", f.NormaleJson), new DbParam("@ng", f.NeigungGrad), new DbParam("@ag", f.AzimutGrad),
                        new DbParam("@fm", f.FlaecheM2), P("@rg", f.Randgruppe), P("@av", f.ArtVermutet),
                        new DbParam("@v", f.Vereinfacht ? 1 : 0), P("@h", f.Herkunft), P("@vm", f.Vermerke));
                    // Der U-Wert des Aufbaus aus der Datei (Schritt 404), für das Bauteil, das der Weg „fehlende Bauteile“ anlegt.
                    if (mitU && f.UWert is double u)
                        v.Ausfuehren("UPDATE \"Tab_Bauteilflaeche\" SET \"U_Wert\" = ? WHERE \"ID\" = ?",
                            new DbParam("@u", u), new DbParam("@i", id));
                    // Der g-Wert des Fenstertyps aus der Datei (Schritt 464), für das Fenster, das er anlegt.
                    if (mitG && f.GWert is double gw)
                        v.Ausfuehren("UPDATE \"Tab_Bauteilflaeche\" SET \"g_Wert\" = ? WHERE \"ID\" = ?",
                            new DbParam("@gw", gw), new DbParam("@i", id));
                    // When a source identifier repeats, the first new ID is kept as the parent
                    // target.
                    if (!string.IsNullOrEmpty(f.Quellkennung)) neu.TryAdd(f.Quellkennung, id);
                    if (!string.IsNullOrEmpty(f.Elternkennung)) eltern.Add((id, f.Elternkennung));
                }
                // Die Elternfläche erst, wenn alle Flächen ihre ID haben.
                foreach ((int id, string kennung) in eltern)
                    if (neu.TryGetValue(kennung, out int idEltern))
                        v.Ausfuehren("UPDATE \"Tab_Bauteilflaeche\" SET \"ID_Elternflaeche\" = ? WHERE \"ID\" = ?",
                            new DbParam("@e", idEltern), new DbParam("@i", id));
            }
            // Success carries the ID of the new source row.
            return new Herkunftsergebnis(true, "", idQuelle);
        }

        /// <summary>
        /// Bindet im Vorgang die Bauteilflächen des Gebäudes an die Bauteile: jede Fläche, deren
        /// Bauteilkennung eine Bindung nennt, an deren Bauteil. Nennen mehrere Bindungen dieselbe
        /// Kennung, gilt die erste. Liefert die Zahl der gebundenen Flächen; 0 ohne Tabelle.
        /// </summary>
        public static int FlaechenBinden(DbVorgang v, int idGebaeude, IReadOnlyList<Flaechenbindung> bindungen)
        {
            // A missing DbVorgang, a null list or an absent table yields 0 without any update.
            if (v == null || bindungen == null || !FlaechenVorhanden()) return 0;
            int gebunden = 0;
            var gesehen = new HashSet<string>(StringComparer.Ordinal);
            foreach (Flaechenbindung b in bindungen)
            {
                // Empty component identifiers are skipped, and only the first binding per
                // identifier is applied.
                if (b == null || string.IsNullOrEmpty(b.Bauteilkennung) || !gesehen.Add(b.Bauteilkennung)) continue;
                // Adds up the value Ausfuehren returns for each update, so one binding can count
                // several surfaces that share the identifier.
                gebunden += v.Ausfuehren("UPDATE \"Tab_Bauteilflaeche\" SET \"ID_Bauteil\" = ? "
                    + "WHERE \"ID_Gebaeude\" = ? AND \"Bauteilkennung\" = ?",
                    new DbParam("@b", b.IdBauteil), new DbParam("@g", idGebaeude), new DbParam("@k", b.Bauteilkennung));
            }
            return gebunden;
        }

        /// <summary>
        /// Maps a null string to DBNull, so the column stays NULL rather than becoming "".
        /// </summary>
        private static DbParam P(string name, string? wert) => new DbParam(name, (object?)wert ?? DBNull.Value);
    }
}
