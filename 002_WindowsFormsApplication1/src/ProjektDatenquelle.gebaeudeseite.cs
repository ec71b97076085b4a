/*
 * Builds the named parameter set that the building page of the project wizard reads from the
 * project's buildings in `Tab_Gebaeude`. The keys are `nameof` of `GebaeudeDialog` and
 * `GebaeudeKatalogDialog` properties, and most values are delegates that capture `idProjekt`. Each
 * row's project copy or a catalog record is opened in the building editor only when the dialog
 * invokes `ProjektGaben` or `KatalogGaben`, so the editor's records are read then and not when the
 * page opens. Creating a project copy and saving the climate region each run in their own
 * `DbVorgang` and commit before returning `null` for success. After the base entries, three
 * helpers extend the same dictionary, using the same row list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EPOS.UI.Dialoge.Bedarf;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Gebäudeseite des Projektassistenten: die Gebäude des Projekts aus
    /// <c>Tab_Gebaeude</c>, der Gebäudekatalog, das Anlegen der Projektkopie, die Wahl der
    /// Klimaregion, die Gaben, mit denen der Gebäudeeditor ein Gebäude oder einen Katalogsatz öffnet,
    /// und die Einfuhr und Ausfuhr eines Gebäudes (<c>ProjektDatenquelle.gebaeudeaustausch.cs</c>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Seite der Gebäude im Assistenten.</summary>
        private const int ASSISTENT_GEBAEUDE = 2;

        /// <summary>
        /// Die Gaben des Gebäudedialogs zum Projekt; <c>null</c> ohne gespeichertes Projekt oder
        /// ohne <c>Tab_Gebaeude</c>.
        /// </summary>
        public IReadOnlyDictionary<string, object> GebaeudeSeiteGaben(int idProjekt)
        {
            // An unsaved project (id 0 or below) or a database without the project building table
            // gives no parameters at all; the `!` only silences the nullable warning, so callers
            // must still expect `null`.
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(GebaeudeStammCtrl.TABLE_PROJ)) return null!;
            // The list is read once and the same instance goes into the dictionary and to the list
            // and living-area helpers below, so all of them see the rows and any later changes to
            // them.
            List<GebaeudeProjektZeile> zeilen = GebaeudeZeilen(idProjekt);
            // `ProjektGaben` gives `null` for a row whose `IdZ` is 0 or below, so only a row with
            // a saved project copy opens in `Projekt` mode; its set is passed through
            // `AnlageKopieGaben` and `ProjektkonfigurationGaben`. `KatalogGaben` opens `Neu` mode
            // for an empty name and `Katalog` mode otherwise, and saves with building id 0. Zones
            // and the handover derivation read the zones again on every call, from the project
            // copy or from the catalog name respectively.
            var gaben = new Dictionary<string, object>
            {
                [nameof(GebaeudeDialog.Zeilen)] = zeilen,
                [nameof(GebaeudeDialog.Katalogzeilen)] = (Func<IReadOnlyList<Katalogfilterzeile>>)GebaeudeKatalogkalender.Katalogfilterzeilen,
                [nameof(GebaeudeDialog.ZeileAnlegen)] = (Func<GebaeudeProjektZeile, string?>)(z => GebaeudeAnlegen(idProjekt, z)),
                [nameof(GebaeudeDialog.KlimaregionGaben)] = (Func<GebaeudeKlimaregionWeg>)(() => GebaeudeKlimaregion(idProjekt)),
                [nameof(GebaeudeDialog.ProjektGaben)] = (Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)(z => z.IdZ <= 0 ? null : ProjektkonfigurationGaben(AnlageKopieGaben(new Dictionary<string, object>
                {
                    [nameof(GebaeudeKatalogDialog.Modus)] = GebaeudeKatalogModus.Projekt,
                    [nameof(GebaeudeKatalogDialog.IdProjekt)] = idProjekt,
                    [nameof(GebaeudeKatalogDialog.IdGebaeude)] = z.IdZ,
                    [nameof(GebaeudeKatalogDialog.Projektname)] = Projektbenennung(idProjekt),
                    [nameof(GebaeudeKatalogDialog.Daten)] = GebaeudeSatz(GebaeudeStammCtrl.TABLE_PROJ, new GebaeudeKatalogDaten { Id = z.IdZ, Name = z.Name, Beschreibung = z.Beschreibung }),
                    [nameof(GebaeudeKatalogDialog.Konditionierung)] = Konditionierungdatenweg.Weg(idProjekt),
                    [nameof(GebaeudeKatalogDialog.Speichern)] = GebaeudeSpeichernWeg(idProjekt, z.IdZ),
                    [nameof(GebaeudeKatalogDialog.Zonen)] = GebaeudeZonenweg(z.IdZ),
                    [nameof(GebaeudeKatalogDialog.Raumnutzung)] = Raumnutzungsweg(),
                    [nameof(GebaeudeKatalogDialog.ZapfprofilOeffnen)] = ZapfprofilOeffnenWeg(idProjekt),
                    [nameof(GebaeudeKatalogDialog.BrauchwasserGaben)] = (Func<IReadOnlyDictionary<string, object>?>)(() => Brauchwasserblatt(idProjekt)?.ProfileVerwalten()),
                    [nameof(GebaeudeKatalogDialog.BrauchwasserstandLaden)] = (Func<EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.BrauchwasserstandDaten?>)(() => Brauchwasserstand(idProjekt)),
                    [nameof(GebaeudeKatalogDialog.BrauchwasserFerienKopieren)] = (Func<int, string?>)(id => BrauchwasserFerienKopieren(idProjekt, id)),
                    [nameof(GebaeudeKatalogDialog.Gebaeudearten)] = (Func<IReadOnlyList<string>>)Gebaeudearten,
                    [nameof(GebaeudeKatalogDialog.Gebaeudetypen)] = (Func<IReadOnlyList<string>>)Gebaeudetypnamen,
                    // Nach einer Prüfung, die die Projektkopie geändert hat (etwa das Feiertagsland), liest der Editor sie neu.
                    [nameof(GebaeudeKatalogDialog.GebaeudeNeulesen)] = (Func<GebaeudeKatalogDaten>)(() => GebaeudeSatz(GebaeudeStammCtrl.TABLE_PROJ, new GebaeudeKatalogDaten { Id = z.IdZ, Name = z.Name, Beschreibung = z.Beschreibung })),
                    [nameof(GebaeudeKatalogDialog.Baualtersklassen)] = Baualtersklassen(),
                    [nameof(GebaeudeKatalogDialog.Aufheizzeit)] = Aufheizzeitvorschlag(idProjekt, z.IdZ),
                    [nameof(GebaeudeKatalogDialog.ErdreichAuskunft)] = (Func<GebaeudeKatalogDaten, ErdreichAuskunftDaten?>)Erdreichauskunft,
                    // Die Mehrzonenliste steht schon in der Datenbank, auch wenn der Editor danach verworfen wird: die Zeile zählt ihre Zonen neu.
                    [nameof(GebaeudeKatalogDialog.MehrzonenGeschrieben)] = (Action)(() => GebaeudezeileAuffrischen(idProjekt, z)),
                    // Die bestätigten Meldungen der Projektkopie (Tab_GebaeudeMeldungBestaetigt).
                    [nameof(GebaeudeKatalogDialog.Bestaetigungen)] = new EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudeBestaetigungsweg(
                        id => GebaeudeMeldungBestaetigtCtrl.Lesen(id), (id, bestaetigt) => GebaeudeMeldungBestaetigtCtrl.Speichern(id, bestaetigt)),
                    [nameof(GebaeudeKatalogDialog.SonneneintragsanteileGaben)] = (Func<IReadOnlyDictionary<string, object?>>)(() => SonneneintragsanteileGaben()!),
                    [nameof(GebaeudeKatalogDialog.SonneneintragsanteileLesen)] = (Func<Sonneneintragsanteile4108>)SonneneintragsanteileCtrl.Satz,
                    [nameof(GebaeudeKatalogDialog.WochenVorschau)] = (Func<double[], Zeichnung.Zeichenmodell>)Konditionierungdatenweg.Wochenbild,
                    [nameof(GebaeudeKatalogDialog.UebergabeHerleitung)] = (Func<GebaeudeKatalogDaten, UebergabeHerleitungDaten?>)(stand =>
                        UebergabeHerleitung(idProjekt, stand, GebaeudeZonenweg(z.IdZ).Zonen)),
                }, idProjekt, z.IdZ), idProjekt)),
                [nameof(GebaeudeDialog.KatalogGaben)] = (Func<string, IReadOnlyDictionary<string, object>?>)(name => new Dictionary<string, object>
                {
                    [nameof(GebaeudeKatalogDialog.Modus)] = string.IsNullOrEmpty(name) ? GebaeudeKatalogModus.Neu : GebaeudeKatalogModus.Katalog,
                    [nameof(GebaeudeKatalogDialog.IdProjekt)] = idProjekt,
                    [nameof(GebaeudeKatalogDialog.Daten)] = GebaeudeSatz(GebaeudeStammCtrl.TABLE, Katalogsatz(name)),
                    [nameof(GebaeudeKatalogDialog.Konditionierung)] = Konditionierungdatenweg.Weg(idProjekt),
                    [nameof(GebaeudeKatalogDialog.Speichern)] = GebaeudeSpeichernWeg(idProjekt, 0),
                    [nameof(GebaeudeKatalogDialog.Zonen)] = KatalogZonenweg(name),
                    [nameof(GebaeudeKatalogDialog.Raumnutzung)] = Raumnutzungsweg(),
                    [nameof(GebaeudeKatalogDialog.Gebaeudearten)] = (Func<IReadOnlyList<string>>)Gebaeudearten,
                    [nameof(GebaeudeKatalogDialog.Baualtersklassen)] = Baualtersklassen(),
                    [nameof(GebaeudeKatalogDialog.ErdreichAuskunft)] = (Func<GebaeudeKatalogDaten, ErdreichAuskunftDaten?>)Erdreichauskunft,
                    [nameof(GebaeudeKatalogDialog.Gebaeudetypen)] = (Func<IReadOnlyList<string>>)Gebaeudetypnamen,
                    [nameof(GebaeudeKatalogDialog.SonneneintragsanteileGaben)] = (Func<IReadOnlyDictionary<string, object?>>)(() => SonneneintragsanteileGaben()!),
                    [nameof(GebaeudeKatalogDialog.SonneneintragsanteileLesen)] = (Func<Sonneneintragsanteile4108>)SonneneintragsanteileCtrl.Satz,
                    [nameof(GebaeudeKatalogDialog.WochenVorschau)] = (Func<double[], Zeichnung.Zeichenmodell>)Konditionierungdatenweg.Wochenbild,
                    [nameof(GebaeudeKatalogDialog.UebergabeHerleitung)] = (Func<GebaeudeKatalogDaten, UebergabeHerleitungDaten?>)(stand =>
                        UebergabeHerleitung(idProjekt, stand, KatalogZonenweg(name).Zonen)),
                }),
                [nameof(GebaeudeDialog.StammDetail)] = (Func<string, GebaeudeStammDetail?>)StammDetailLesen,
                [nameof(GebaeudeDialog.StammSatz)] = KatalogsatzHinzufuegen(idProjekt),
                [nameof(GebaeudeDialog.KatalogLoeschen)] = (Func<string, bool>)GebaeudeKatalogLoeschen,
                [nameof(GebaeudeDialog.KatalogLoeschsperre)] = (Func<string, string>)GebaeudeKatalogLoeschsperre,
                [nameof(GebaeudeDialog.BedarfGaben)] = (Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)(z => GebaeudeBedarfGaben(idProjekt, z)),
                [nameof(GebaeudeDialog.ImportGaben)] = (Func<GebaeudeImportweg?>)(() => GebaeudeEinfuhr(idProjekt)),
                [nameof(GebaeudeDialog.ExportGaben)] = (Func<GebaeudeProjektZeile, bool, IReadOnlyDictionary<string, object>?>)GebaeudeAusfuhr,
            };
            // These run only after the base entries exist, so they can add their own entries to
            // the finished dictionary; they receive the same row list as the dialog.
            GebaeudeListengaben(gaben, idProjekt, zeilen);
            GebaeudeNeulesegaben(gaben);
            GebaeudeWohnflaechengaben(gaben, idProjekt, zeilen);
            return gaben;
        }

        /// <summary>Die Gebäude des Projekts als Zeilen der Projektliste (nach Id), jede mit ihrer Projektkopie.</summary>
        private static List<GebaeudeProjektZeile> GebaeudeZeilen(int idProjekt)
        {
            var zeilen = new List<GebaeudeProjektZeile>();
            // Rows come back in ascending `ID` order, and the four selected columns are read by
            // position as `r[0]` to `r[3]`, so the select list and the indexes below must change
            // together.
            DataTable t = DataRepository.GetDataTable(
                "SELECT \"ID\", \"ID_Stamm\", \"Gebaeudename\", \"Kuehlung_Aktiv\" FROM \"Tab_Gebaeude\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
                new DbParam("?", idProjekt));
            // Every row read here already exists in `Tab_Gebaeude`, hence `HatProjektkopie =
            // true`. A `NULL` `ID_Stamm` means the building has no catalog record; any nonzero
            // `Kuehlung_Aktiv` counts as cooling on. Each row is completed by
            // `GebaeudezeileKenndaten` before it is added.
            foreach (DataRow r in t.Rows)
                zeilen.Add(GebaeudezeileKenndaten(new GebaeudeProjektZeile
                {
                    IdZ = Ganz(r[0]),
                    IdKatalog = r[1] is DBNull ? null : Ganz(r[1]),
                    HatProjektkopie = true,
                    Name = Text(r[2]),
                    KuehlungAktiv = Ganz(r[3]) != 0,
                }));
            return zeilen;
        }

        /// <summary>
        /// Legt die Projektkopie der Zeile in <c>Tab_Gebaeude</c> an (Name, Katalogbezug, Kühlung)
        /// und trägt ihre Id in die Zeile ein; <c>null</c> bei Erfolg.
        /// </summary>
        private static string? GebaeudeAnlegen(int idProjekt, GebaeudeProjektZeile z)
        {
            using DbVorgang v = DataRepository.Vorgang();
            // The new id is written back into the caller's row, so the dialog's row then points to
            // its project copy. A `null` catalog id is stored as `DBNull`, a `null` name as an
            // empty string, and cooling as 1 or 0.
            z.IdZ = v.EinfuegenUndId(
                "INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"ID_Stamm\", \"Gebaeudename\", \"Kuehlung_Aktiv\") VALUES (?, ?, ?, ?)",
                new DbParam("?", idProjekt), new DbParam("?", (object?)z.IdKatalog ?? DBNull.Value),
                new DbParam("?", z.Name ?? ""), new DbParam("?", z.KuehlungAktiv ? 1 : 0));
            // If the insert throws, `z.IdZ` is never assigned, the transaction is disposed without
            // commit, and `HatProjektkopie` stays unchanged.
            v.Commit();
            z.HatProjektkopie = true;
            // The method only ever returns `null`; a failure reaches the dialog as an exception
            // from the database calls, not as a message.
            return null;
        }

        /// <summary>Der Katalogsatz mit dem Namen aus <c>Tab_Gebaeude_STAMM</c>; ein leerer Satz für die Neuanlage oder einen unbekannten Namen.</summary>
        private static GebaeudeKatalogDaten Katalogsatz(string name)
        {
            // An empty name means a new building, so the editor starts from an empty record; a
            // missing catalog table is treated the same way.
            if (string.IsNullOrEmpty(name) || !DataRepository.TabelleVorhanden(GebaeudeStammCtrl.TABLE)) return new GebaeudeKatalogDaten();
            DataTable t = DataRepository.GetDataTable(
                "SELECT \"ID\", \"Gebaeudename\", \"Beschreibung\" FROM \"Tab_Gebaeude_STAMM\" WHERE \"Gebaeudename\" = ? ORDER BY \"ID\"",
                new DbParam("?", name));
            // An unknown name gives a record that carries only that name, with the default id, so
            // the editor can still show it.
            if (t.Rows.Count == 0) return new GebaeudeKatalogDaten { Name = name };
            // If several catalog records share the name, the one with the lowest `ID` wins because
            // of the `ORDER BY`.
            DataRow r = t.Rows[0];
            return new GebaeudeKatalogDaten { Id = Ganz(r[0]), Name = Text(r[1]), Beschreibung = Text(r[2]) };
        }

        /// <summary>
        /// Die Wahl der Klimaregion des Projekts: die Regionen des Katalogs, die des Projekts, das
        /// Speichern nach <c>Tab_Projekt</c> und die Quelle einer Region als Herkunftszeile.
        /// </summary>
        private static GebaeudeKlimaregionWeg GebaeudeKlimaregion(int idProjekt)
        {
            var eintraege = new List<(int Id, string Bezeichnung)>();
            foreach (Katalogfilterzeile k in Klimaregionen()) eintraege.Add((k.Id, k.Bezeichner));
            // Gewählt wird im Katalog; das Projekt führt die Region als seine Zeile in Tab_Klimaregion.
            int gewaehlt = KlimaregionStamm(KopfLesen(idProjekt)?.IdKlimaregion ?? 0);
            // `Speichern` always returns `null`; `Herkunftszeile` reads the `Quelle` column of the
            // catalog region with the given id.
            return new GebaeudeKlimaregionWeg
            {
                Eintraege = eintraege,
                Gewaehlt = gewaehlt > 0 ? gewaehlt : null,
                Speichern = id =>
                {
                    using DbVorgang v = DataRepository.Vorgang();
                    // `KlimaregionInsProjekt` runs inside the same transaction `v`, turning the
                    // chosen catalog id into the project's region row. The project's region
                    // reference and that row are therefore committed together or not at all.
                    v.Ausfuehren("UPDATE \"Tab_Projekt\" SET \"ID_Klimaregion\" = ? WHERE \"ID\" = ?",
                        new DbParam("?", KlimaregionInsProjekt(v, id, idProjekt)), new DbParam("?", idProjekt));
                    v.Commit();
                    return null;
                },
                Herkunftszeile = id => Text(DataRepository.ExecuteScalar(
                    "SELECT \"Quelle\" FROM \"Tab_Klimaregion_STAMM\" WHERE \"ID_Klimaregion\" = ?", new DbParam("?", id))),
            };
        }
    }
}
