using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben des Gebäudedialogs, die zur Liste und zum Katalog hinzukommen: der Hinweis vor dem
    /// Löschen eines Katalogsatzes, das Speichern der Projektliste, das Nachziehen einer Zeile, die
    /// gemerkte Wahl, der Rückweg einer Projektkopie in den Katalog (<c>Tab_Gebaeude_STAMM</c> mit
    /// ihren Zonen in <c>Tab_Zone_STAMM</c>) und der Jahreswärmebedarf des letzten Bedarfslaufs (ohne ihn der des
    /// zuletzt gespeicherten Laufs, <see cref="GebaeudeJahresbedarfCtrl.Letzter"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Das zuletzt gewählte Gebäude je Projekt, solange das Programm läuft.</summary>
        private static readonly ConcurrentDictionary<int, int> GEBAEUDE_GEWAEHLT = new();

        /// <summary>Der Jahreswärmebedarf des letzten gelungenen Bedarfslaufs je Projektgebäude.</summary>
        private static readonly ConcurrentDictionary<int, GebaeudeJahreswaermebedarf> GEBAEUDE_JAHRESBEDARF = new();

        /// <summary>
        /// Die Gaben des Gebäudedialogs aus diesem Teil; <paramref name="zeilen"/> ist die Liste, die der
        /// Dialog als seine Zeilen führt (er fügt an und entfernt in ihr).
        /// </summary>
        private static void GebaeudeListengaben(Dictionary<string, object> gaben, int idProjekt, List<GebaeudeProjektZeile> zeilen)
        {
            string befund = "";
            gaben[nameof(GebaeudeDialog.BedarfGaben)] = (Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)(z =>
            {
                IReadOnlyDictionary<string, object>? b = GebaeudeBedarfGaben(idProjekt, z);
                befund = b == null ? GebaeudeBedarfBefund(idProjekt, z) : "";
                if (b?.GetValueOrDefault(nameof(GebaeudeSimulationInhalt.Daten)) is GebaeudeBedarfDaten d && z != null)
                    GEBAEUDE_JAHRESBEDARF[z.IdZ] = new GebaeudeJahreswaermebedarf(d.HeizwaermeMwh, DateTime.Now, true);
                return b;
            });
            gaben[nameof(GebaeudeDialog.BedarfBefund)] = (Func<string>)(() => befund);
            // Ohne Bedarfslauf in dieser Sitzung gilt der Heizwärmebedarf des zuletzt gespeicherten Laufs.
            gaben[nameof(GebaeudeDialog.Jahreswaermebedarf)] = (Func<GebaeudeProjektZeile, GebaeudeJahreswaermebedarf?>)(z =>
                z == null ? null
                : GEBAEUDE_JAHRESBEDARF.TryGetValue(z.IdZ, out GebaeudeJahreswaermebedarf? j) ? j
                : GebaeudeJahresbedarfCtrl.Letzter(idProjekt, z.IdZ) is { } g ? new GebaeudeJahreswaermebedarf(g.HeizwaermeMwh, g.Zeitpunkt, g.Projektwert)
                : null);
            gaben[nameof(GebaeudeDialog.KatalogLoeschhinweis)] = (Func<string, string>)GebaeudeKatalogLoeschhinweis;
            gaben[nameof(GebaeudeDialog.ListeSpeichern)] = (Func<string>)(() => GebaeudelisteSpeichern(idProjekt, zeilen));
            gaben[nameof(GebaeudeDialog.ZeileAuffrischen)] = (Action<GebaeudeProjektZeile>)(z => GebaeudezeileAuffrischen(idProjekt, z));
            gaben[nameof(GebaeudeDialog.ZuletztGewaehlt)] = (Func<int?>)(() => GEBAEUDE_GEWAEHLT.TryGetValue(idProjekt, out int id) ? id : null);
            gaben[nameof(GebaeudeDialog.GewaehltMerken)] = (Action<int>)(id => { if (id > 0) GEBAEUDE_GEWAEHLT[idProjekt] = id; });
            gaben[nameof(GebaeudeDialog.RueckwegVorschau)] = (Func<GebaeudeProjektZeile, GebaeudeRueckwegVorschau?>)(z => GebaeudeRueckwegVorschau(idProjekt, z));
            gaben[nameof(GebaeudeDialog.Rueckweg)] = (Func<GebaeudeProjektZeile, bool, string?, GebaeudeDbUebernahme?>)((z, ueber, name) => GebaeudeRueckweg(idProjekt, z, ueber, name));
            gaben[nameof(GebaeudeDialog.InDbUebernehmen)] = (Func<GebaeudeProjektZeile, string?, GebaeudeDbUebernahme?>)((z, name) => GebaeudeRueckweg(idProjekt, z, false, name));
            gaben[nameof(GebaeudeDialog.InDbVorschlag)] = (Func<GebaeudeProjektZeile, string?>)(z => z == null ? null : FreierGebaeudename(z.Name));
            gaben[nameof(GebaeudeDialog.RueckwegNameBelegt)] = (Func<string, bool>)GebaeudenameBelegt;
            if (DataRepository.TabelleVorhanden(BaustoffabgleichCtrl.TABLE))
                gaben[nameof(GebaeudeDialog.BaustoffzuordnungenGaben)] = (Func<IReadOnlyDictionary<string, object>?>)(() => Baustoffzuordnungen(idProjekt));
            // Eine Prüfung je Gebäude, solange die Seite offen ist: sie merkt sich, was zurückgenommen werden kann.
            var pruefungen = new Dictionary<int, ModellpruefungCtrl>();
            gaben[nameof(GebaeudeDialog.ModellpruefungGaben)] = (Func<GebaeudeProjektZeile, ModellpruefungWeg?>)(z =>
            {
                if (z == null || z.IdZ <= 0 || GebaeudeStammCtrl.LiesProjektkopie(z.IdZ) is not { } g || g.ID_Projekt != idProjekt) return null;
                if (!pruefungen.TryGetValue(z.IdZ, out ModellpruefungCtrl? ctrl)) pruefungen[z.IdZ] = ctrl = new ModellpruefungCtrl(z.IdZ);
                return Modellpruefungsweg(ctrl, z.Name ?? "");
            });
        }

        /// <summary>
        /// Die Gaben des Dialogs der Baustoffzuordnungen des Projekts (<c>Tab_Baustoffzuordnung</c>): je
        /// Materialname der Baustoff des Katalogs, dem er zugeordnet ist, und das Entfernen gemerkter Zeilen.
        /// Einen Zeitpunkt führt die Tabelle nicht.
        /// </summary>
        private static IReadOnlyDictionary<string, object> Baustoffzuordnungen(int idProjekt)
        {
            bool stamm = DataRepository.TabelleVorhanden("Tab_Baustoff_STAMM");
            DataTable t = DataRepository.GetDataTable("SELECT z.\"ID\", z.\"Materialname\", " + (stamm ? "s.\"Bezeichner\"" : "''")
                + " FROM \"Tab_Baustoffzuordnung\" z" + (stamm ? " LEFT JOIN \"Tab_Baustoff_STAMM\" s ON s.\"ID\" = z.\"ID_Baustoff\"" : "")
                + " WHERE z.\"ID_Projekt\" = ? ORDER BY z.\"Materialname\", z.\"ID\"", new DbParam("?", idProjekt));
            return new Dictionary<string, object>
            {
                [nameof(BaustoffzuordnungenDialog.Zeilen)] = t.Rows.Cast<DataRow>()
                    .Select(r => new BaustoffzuordnungZeile(Text(r[0]), Text(r[1]), Text(r[2]), "")).ToList(),
                [nameof(BaustoffzuordnungenDialog.Entfernen)] = (Func<IReadOnlyList<string>, string?>)(schluessel =>
                {
                    using DbVorgang v = DataRepository.Vorgang();
                    foreach (string s in schluessel ?? Array.Empty<string>())
                        if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int id))
                            v.Ausfuehren("DELETE FROM \"Tab_Baustoffzuordnung\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", new DbParam("?", id), new DbParam("?", idProjekt));
                    v.Commit();
                    return null;
                }),
            };
        }

        /// <summary>
        /// Der Weg des Prüfungsblatts über die Modellprüfung <see cref="ModellpruefungCtrl"/> eines Gebäudes:
        /// Prüfen, Übernehmen (je Gruppe, alle, eine Auswahl), Verwerfen einer Auswahl, Zurücknehmen und das
        /// Eintragen der U-Herkunft; dazu die Bestätigung der Nordrichtung (die jüngste Quelle der Einfuhr
        /// gilt danach als eingegeben), die Schnellzuordnung der Aufbauten und der Weg der fehlenden Bauteile.
        /// </summary>
        private static ModellpruefungWeg Modellpruefungsweg(ModellpruefungCtrl ctrl, string name)
        {
            ModellpruefungStand? Stand(Modellpruefergebnis? e) => e == null ? null : new ModellpruefungStand(e.Status, ModellpruefungCtrl.Statusname(e.Status),
                e.Gruppen.Select(g => new ModellpruefungGruppenzeile(g.Gruppe, ModellpruefungCtrl.Gruppenname(g.Gruppe), g.Ampel, g.Anzahl, g.Vorschlaege,
                    g.Sprungziel, ctrl.KannZuruecknehmen(g.Gruppe), g.Befunde.Select(b => new ModellpruefungBefundzeile(b.Text, b.Ampel, "",
                        b.Vorschlag?.Text ?? "", b.IdZone, b.IdBauteil) { Code = b.Code ?? "" }).ToList())).ToList());
            ModellpruefungAusgang Ausgang(Uebernahmeergebnis u) => new(u.Ok, u.Meldung ?? "", Stand(u.Neu)!);
            Func<Modellbefund, bool> In(ModellpruefungAuswahl a) => b => a.Enthaelt(b.IdZone, b.IdBauteil);
            return new ModellpruefungWeg
            {
                Gebaeudename = name,
                Pruefen = () => Stand(ctrl.Pruefen())!,
                Uebernehmen = g => Ausgang(ctrl.Uebernehmen(g)),
                AlleUebernehmen = () => Ausgang(ctrl.AlleUebernehmen()),
                Zuruecknehmen = g => Ausgang(ctrl.Zuruecknehmen(g)),
                UebernehmenAuswahl = a => Ausgang(ctrl.Uebernehmen(a.Gruppe, In(a))),
                VerwerfenAuswahl = a => Ausgang(ctrl.Verwerfen(a.Gruppe, In(a))),
                UHerkunftSetzen = vonHand => Ausgang(ctrl.UHerkunftSetzen(vonHand)),
                NordrichtungBestaetigen = () =>
                {
                    int n = GebaeudeZonenanschluss.NordherkunftVorhanden() ? DataRepository.ExecuteNonQuery(
                        "UPDATE \"Tab_Importquelle\" SET \"Nordwinkel_Herkunft\" = ? WHERE \"ID\" = "
                        + "(SELECT \"ID\" FROM \"Tab_Importquelle\" WHERE \"ID_Gebaeude\" = ? ORDER BY \"ID\" DESC LIMIT 1)",
                        new DbParam("?", NordwinkelherkunftWerte.EINGABE), new DbParam("?", ctrl.IdGebaeude)) : 0;
                    return new ModellpruefungAusgang(n > 0, n > 0 ? Resource.MPB_MSG_NORD_BESTAETIGT : Resource.MPB_HINWEIS_NORD, Stand(ctrl.Pruefen())!);
                },
                Schnellzuordnung = () => Schnellzuordnungsweg(ctrl.IdGebaeude),
                FehlendeBauteile = () => FehlendeBauteile(ctrl.IdGebaeude)!,
            };
        }

        /// <summary>
        /// Warum das Gebäude keinen Bedarf rechnet: ohne Projektkopie die Meldung dazu, sonst der Grund,
        /// den das Gebäudemodell nennt; leer, wenn keiner bekannt ist.
        /// </summary>
        private static string GebaeudeBedarfBefund(int idProjekt, GebaeudeProjektZeile z)
        {
            ProjektGebaeudeModel? g = z == null ? null : GebaeudeStammCtrl.LiesProjektkopie(z.IdZ);
            if (g == null || g.ID_Projekt != idProjekt) return Resource.GEB_MSG_PROJEKTKOPIE_FEHLT;
            return GebaeudeBedarfCtrl.Rechnen(idProjekt, KopfLesen(idProjekt)?.IdKlimaregion ?? 0, g, null)?.Grund ?? "";
        }

        /// <summary>
        /// Der Hinweis vor dem Löschen des Katalogsatzes: wie viele Projektkopien ihren Katalogbezug
        /// verlieren; leer, wenn keine auf ihn zeigt.
        /// </summary>
        private static string GebaeudeKatalogLoeschhinweis(string name)
        {
            int kopien = Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Gebaeude\" WHERE \"ID_Stamm\" IN "
                + "(SELECT \"ID\" FROM \"Tab_Gebaeude_STAMM\" WHERE \"Gebaeudename\" = ?)", new DbParam("?", name ?? "")));
            if (kopien == 0) return "";
            return string.Format(CultureInfo.CurrentCulture,
                kopien == 1 ? Resource.GEB_MSG_LOESCHHINWEIS_KOPIEN : Resource.GEB_MSG_LOESCHHINWEIS_KOPIEN_MEHR, kopien, name);
        }

        /// <summary>
        /// Speichert die Projektliste: jede Zeile ohne Projektkopie bekommt ihre Kopie, und jedes Gebäude des
        /// Projekts, das die Liste nicht mehr führt, geht samt Zonen, Bauteilen und Luftströmen. Leer bei Erfolg.
        /// </summary>
        private static string GebaeudelisteSpeichern(int idProjekt, List<GebaeudeProjektZeile> zeilen)
        {
            foreach (GebaeudeProjektZeile z in zeilen.Where(z => !z.HatProjektkopie).ToList())
                if (GebaeudeAnlegen(idProjekt, z) is { Length: > 0 } fehler) return fehler;
            var bleiben = new HashSet<int>(zeilen.Select(z => z.IdZ));
            List<int> weg = DataRepository.GetDataTable("SELECT \"ID\" FROM \"Tab_Gebaeude\" WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt))
                .Rows.Cast<DataRow>().Select(r => Ganz(r[0])).Where(id => !bleiben.Contains(id)).ToList();
            if (weg.Count == 0) return "";
            using DbVorgang v = DataRepository.Vorgang();
            foreach (int id in weg)
            {
                var g = new DbParam("?", id);
                v.Ausfuehren("DELETE FROM \"Tab_Bauteil\" WHERE \"ID_Zone\" IN (SELECT \"ID\" FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = ?)", g);
                v.Ausfuehren("DELETE FROM \"Tab_Zonenluftstrom\" WHERE \"ID_ZoneA\" IN (SELECT \"ID\" FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = ?)"
                    + " OR \"ID_ZoneB\" IN (SELECT \"ID\" FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = ?)", g, new DbParam("?", id));
                v.Ausfuehren("DELETE FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = ?", g);
                v.Ausfuehren("DELETE FROM \"Tab_Gebaeude\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", g, new DbParam("?", idProjekt));
                GEBAEUDE_JAHRESBEDARF.TryRemove(id, out _);
            }
            v.Commit();
            return "";
        }

        /// <summary>
        /// Zieht die Zeile aus der Datenbank nach: die Werte ihrer Projektkopie, wie die Liste sie liest,
        /// dazu die Zahl ihrer Zonen und Bauteile. Eine Zeile ohne Projektkopie bleibt.
        /// </summary>
        private static void GebaeudezeileAuffrischen(int idProjekt, GebaeudeProjektZeile z)
        {
            if (z == null || z.IdZ <= 0) return;
            GebaeudeProjektZeile? neu = GebaeudeZeilen(idProjekt).FirstOrDefault(x => x.IdZ == z.IdZ);
            if (neu == null) return;
            foreach (var eig in typeof(GebaeudeProjektZeile).GetProperties().Where(p => p.CanWrite && p.Name != nameof(GebaeudeProjektZeile.Herkunftsschluessel)))
                eig.SetValue(z, eig.GetValue(neu));
            var g = new DbParam("?", z.IdZ);
            if (z.Zonenzahl == 0)
                z.Zonenzahl = Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = ?", g));
            if (z.Bauteilzahl == 0)
                z.Bauteilzahl = Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Bauteil\" WHERE \"ID_Zone\" IN (SELECT \"ID\" FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = ?)", new DbParam("?", z.IdZ)));
        }

        /// <summary>Ob ein Katalogsatz den Namen führt (ohne Rand, gleich welcher Schreibung).</summary>
        private static bool GebaeudenameBelegt(string name) =>
            Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Gebaeude_STAMM\" WHERE \"Gebaeudename\" = ? COLLATE NOCASE",
                new DbParam("?", (name ?? "").Trim()))) > 0;

        /// <summary>Der Name selbst, wenn der Katalog ihn nicht führt, sonst „Name (2)“, „Name (3)“ … bis einer frei ist.</summary>
        private static string FreierGebaeudename(string name)
        {
            string grund = (name ?? "").Trim();
            if (!GebaeudenameBelegt(grund)) return grund;
            for (int n = 2; ; n++)
            {
                string kandidat = string.Format(CultureInfo.InvariantCulture, "{0} ({1})", grund, n);
                if (!GebaeudenameBelegt(kandidat)) return kandidat;
            }
        }

        /// <summary>
        /// Die Vorschau des Rückwegs einer Projektkopie: ihr Ursprung im Katalog, ob er überschrieben
        /// werden darf, ein freier Name für einen neuen Satz, die Spalten des Katalogs, in denen Kopie und
        /// Ursprung auseinandergehen, und die Zahl der Zonen hier und dort. <c>null</c> ohne Projektkopie.
        /// </summary>
        private static GebaeudeRueckwegVorschau? GebaeudeRueckwegVorschau(int idProjekt, GebaeudeProjektZeile z)
        {
            ProjektGebaeudeModel? g = z == null ? null : GebaeudeStammCtrl.LiesProjektkopie(z.IdZ);
            if (g == null || g.ID_Projekt != idProjekt) return null;
            object stamm = DataRepository.ExecuteScalar("SELECT \"ID_Stamm\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = ?", new DbParam("?", z.IdZ));
            int? idUrsprung = stamm == null || stamm is DBNull ? null : Ganz(stamm);
            DataTable u = DataRepository.GetDataTable("SELECT \"Gebaeudename\", \"ReadOnly\" FROM \"Tab_Gebaeude_STAMM\" WHERE \"ID\" = ?",
                new DbParam("?", idUrsprung ?? 0));
            string nameUrsprung = u.Rows.Count == 0 ? "" : Text(u.Rows[0][0]);
            Rueckwegabsage absage = idUrsprung == null ? Rueckwegabsage.UrsprungUnbekannt
                : u.Rows.Count == 0 ? Rueckwegabsage.UrsprungFehlt
                : Ganz(u.Rows[0][1]) != 0 ? Rueckwegabsage.UrsprungGesperrt
                : Rueckwegabsage.Keine;
            var abweichungen = new List<GebaeudeAbweichung>();
            var kinder = new List<GebaeudeKindzahl>();
            int zonenProjekt = Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = ?", new DbParam("?", z.IdZ)));
            int zonenUrsprung = 0;
            if (u.Rows.Count > 0)
            {
                GebaeudeKatalogDaten kopie = GebaeudeSatz(GebaeudeStammCtrl.TABLE_PROJ, new GebaeudeKatalogDaten { Id = z.IdZ });
                GebaeudeKatalogDaten ursprung = GebaeudeSatz(GebaeudeStammCtrl.TABLE, new GebaeudeKatalogDaten { Id = idUrsprung!.Value });
                // Verglichen wird, was der Katalog führt; der Name geht seinen eigenen Weg.
                var katalog = new HashSet<string>(DataRepository.SpaltenVonTabelle(GebaeudeStammCtrl.TABLE), StringComparer.OrdinalIgnoreCase);
                foreach (Gebaeudespalte s in GEBAEUDESPALTEN.Where(s => katalog.Contains(s.Spalte) && s.Spalte != "Gebaeudename"))
                {
                    string a = Wertetext(s.Wert(ursprung)), b = Wertetext(s.Wert(kopie));
                    if (a != b) abweichungen.Add(new GebaeudeAbweichung(s.Spalte, a, b));
                }
                if (DataRepository.TabelleVorhanden(TAB_ZONE_STAMM))
                    zonenUrsprung = Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Zone_STAMM\" WHERE \"ID_Gebaeude\" = ?", new DbParam("?", idUrsprung.Value)));
            }
            if (zonenProjekt > 0 || zonenUrsprung > 0) kinder.Add(new GebaeudeKindzahl("Zonen", zonenProjekt, zonenUrsprung));
            return new GebaeudeRueckwegVorschau(z.IdZ, z.IdZ, z.Name ?? "", idUrsprung, nameUrsprung, absage,
                FreierGebaeudename(z.Name ?? ""), abweichungen, kinder);
        }

        /// <summary>Ein Feldwert als Vergleichs- und Anzeigetext (Zahlen in der Kultur des Programms).</summary>
        private static string Wertetext(object? w) => w switch
        {
            null => "",
            double d => d.ToString("G", CultureInfo.CurrentCulture),
            _ => Convert.ToString(w, CultureInfo.CurrentCulture) ?? "",
        };

        /// <summary>
        /// Der Rückweg einer Projektkopie in den Katalog: überschreibt ihren Ursprung (Werte und Zonen) oder
        /// legt sie unter <paramref name="name"/> als neuen Katalogsatz an, auf den die Kopie danach zeigt.
        /// Die Bauteile bleiben in der Projektkopie; der Katalog führt zu seinen Zonen keine.
        /// </summary>
        private static GebaeudeDbUebernahme? GebaeudeRueckweg(int idProjekt, GebaeudeProjektZeile z, bool ueberschreiben, string? name)
        {
            GebaeudeRueckwegVorschau? vorschau = GebaeudeRueckwegVorschau(idProjekt, z);
            if (vorschau == null) return null;
            if (ueberschreiben && !vorschau.KannUeberschreiben)
                return new GebaeudeDbUebernahme(false, vorschau.Ueberschreiben == Rueckwegabsage.UrsprungGesperrt ? Resource.GEBK_MSG_READONLY : Resource.GEBK_MSG_FEHLER, "");
            GebaeudeKatalogDaten daten = GebaeudeSatz(GebaeudeStammCtrl.TABLE_PROJ, new GebaeudeKatalogDaten { Id = z.IdZ });
            daten.Name = ueberschreiben ? vorschau.NameUrsprung : (string.IsNullOrWhiteSpace(name) ? vorschau.Namensvorschlag : name.Trim());
            daten.Id = 0;
            GebaeudeKatalogErgebnis e = GebaeudeSpeichernWeg(idProjekt, 0)(daten, !ueberschreiben, ueberschreiben ? vorschau.NameUrsprung : "");
            if (!e.Erfolg) return new GebaeudeDbUebernahme(false, e.Meldung, "");
            int idKatalog = ueberschreiben ? vorschau.IdUrsprung!.Value : daten.Id;
            // Die Zonen des Satzes folgen der Kopie ganz: neue Nummern, die alten Katalogzonen gehen.
            List<ZoneDaten> zonen = GebaeudeZonenweg(z.IdZ).Zonen.ToList();
            for (int i = 0; i < zonen.Count; i++) zonen[i].Id = -(i + 1);
            if (DataRepository.TabelleVorhanden(TAB_ZONE_STAMM))
            {
                ZonenSchreibergebnis zs = ZonenSchreiben(TAB_ZONE_STAMM, idKatalog, new ZonenstandDaten(zonen, Array.Empty<ZonenluftstromDaten>()), true);
                if (zs.Meldung is { Length: > 0 } m) return new GebaeudeDbUebernahme(false, m, daten.Name);
            }
            if (!ueberschreiben)
            {
                DataRepository.ExecuteNonQuery("UPDATE \"Tab_Gebaeude\" SET \"ID_Stamm\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                    new DbParam("?", idKatalog), new DbParam("?", z.IdZ), new DbParam("?", idProjekt));
                z.IdKatalog = idKatalog;
            }
            string meldung = string.Format(CultureInfo.CurrentCulture, Resource.GEB_MSG_IN_DB_UEBERNOMMEN, daten.Name);
            if (zonen.Count > 0) meldung += " " + string.Format(CultureInfo.CurrentCulture, Resource.GEB_MSG_IN_DB_ZONEN, zonen.Count);
            return new GebaeudeDbUebernahme(true, meldung, daten.Name);
        }
    }
}
