/*
 * Prepares, checks and runs the summer heat-protection standard run for one zone, and stores its
 * inputs and results per project and zone. Vorbereiten collects the zone's given or stored inputs,
 * its building, climate region, standard-climate record, floor area, volume and night ventilation,
 * adding a red finding for each gap; both Pruefen overloads and the computation use it. The
 * private Rechnen computes only without red findings, reads the climate calendar, runs the model,
 * counts overtemperature hours and can replace the stored result row. Every write deletes the
 * zone's row and inserts a new one in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Steuerung des Normlaufs zum sommerlichen Waermeschutz — die Schicht zwischen dem Modellcode und der Datenhaltung.
    /// </summary>
    /// <remarks>
    /// Sie beschafft die Eingaben einer Zone, prueft sie, stoesst die Rechnung an und schreibt die Tabellen
    /// <c>Tab_Normlauf4108</c> und <c>Tab_ErgebnisNormlauf4108</c> je Zone zurueck.
    /// </remarks>
    public static class Normlauf4108Ctrl
    {
        #region Befundcodes

        /// <summary>Keine Klimaregion.</summary>
        public const string CODE_REGION_FEHLT = "NL4108_REGION_FEHLT";

        /// <summary>Kein Normklima zu der Klimaregion.</summary>
        public const string CODE_NORMKLIMA_FEHLT = "NL4108_NORMKLIMA_FEHLT";

        /// <summary>Kein Volumen oder keine Nutzflaeche.</summary>
        public const string CODE_HOEHE_FEHLT = "NL4108_HOEHE_FEHLT";

        /// <summary>Ein transparentes Bauteil ohne Fensterdurchlassgrad.</summary>
        public const string CODE_FENSTER_OHNE_G = "NL4108_FENSTER_OHNE_G";

        /// <summary>Die Verwendung ist nicht entscheidbar.</summary>
        public const string CODE_VERWENDUNG_LEER = "NL4108_VERWENDUNG_LEER";

        /// <summary>Die Zone gehoert nicht zum Projekt.</summary>
        public const string CODE_ZONE_FEHLT = "NL4108_ZONE_FEHLT";

        #endregion

        #region SQL des Programms

        // Die Klimaregion des Projekts.
        private const string SQL_KLIMAREGION_PROJEKT = "SELECT \"ID_Klimaregion\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?";

        /// <summary>Der Normklimadatensatz des Projekts zu einer Klimazone.</summary>
        private const string SQL_NORMKLIMA_PROJEKT = "SELECT \"ID\" FROM \"Tab_Klimaregion\" WHERE \"ID_Projekt\" = ? AND \"Klimazone_DIN4710\" = ? ORDER BY \"ID\" LIMIT 1";

        /// <summary>Die Klimaregionen des Projekts mit ihrer Normklimazone.</summary>
        private const string SQL_KLIMAREGIONEN_PROJEKT = "SELECT \"ID\", \"Bezeichner\", \"Klimazone_DIN4710\" FROM \"Tab_Klimaregion\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"";

        /// <summary>Die Schreibung der Nachtlueftung der Zone.</summary>
        private const string SQL_NACHTLUEFTUNG_SCHREIBEN = "UPDATE \"Tab_Zone\" SET \"Nachtlueftung\" = ? WHERE \"ID\" = ?";

        #endregion

        #region Klimaregionen und Normklimazuschnitt

        /// <summary>
        /// Die Normklimazone, auf die ein Klimaregion-Kennbuchstabe schaltet: Region A die Zone 2, Region B die Zone 4, Region
        /// C die Zone 12. <c>null</c>, solange kein eindeutiger Kennbuchstabe vorliegt.
        /// </summary>
        public static int? TryZone(string region) => region switch
        {
            "A" => 2,
            "B" => 4,
            "C" => 12,
            _ => null,
        };
        /// <summary>
        /// Wraps an identifier in double quotes so the SQL built below names tables and columns
        /// exactly as spelled; the text is inserted unchanged.
        /// </summary>
        private static string Q(string s)
        { return "\"" + s + "\""; }

        /// <summary>
        /// Ob die Tabellen des Normlaufs und ihre Spalten vollstaendig angelegt sind.
        /// </summary>
        public static bool SchemaVorhanden() { return Normlauf4108Schema.Vollstaendig(); }
        /// <summary>
        /// Maps a missing value to DBNull.Value so it can be passed as a database parameter and is
        /// stored as NULL.
        /// </summary>
        private static object Leer(object o) { return o ?? DBNull.Value; }
        private static int? GanzOderNull(object o)
        {
            // Both null and DBNull.Value count as missing; any other value goes through
            // invariant-culture conversion, so a stored 12 or "12" both give 12.
            return o == null || o == DBNull.Value ? (int?)null : Convert.ToInt32(o, CultureInfo.InvariantCulture);
        }

        /// <summary>Die Zahl oder null.</summary>
        private static double? ZahlOderNull(object o)
        {
            // Same rule as GanzOderNull for doubles; the invariant culture means a text value must
            // use a point as the decimal separator.
            return o == null || o == DBNull.Value ? (double?)null : Convert.ToDouble(o, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Same missing-value rule for text; other values are converted with the invariant culture,
        /// so numbers read back with a point.
        /// </summary>
        private static string TextOderNull(object o)
        {
            return o == null || o == DBNull.Value ? null : Convert.ToString(o, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Eingaben — Lesen und Speichern

        /// <summary>Was zu einer Zone eingetragen ist.</summary>
        /// <remarks>
        /// <c>null</c> ohne Schema oder ohne Eintrag.
        /// </remarks>
        public static Normlauf4108Eingabe Lesen(int idProjekt, int idZone)
        {
            // Without the tables of the standard run there is nothing to read, so callers get
            // null, just as for a zone without an entry.
            if (!SchemaVorhanden())
                return null;
            var dt = DataRepository.GetDataTable(SQL_EINGABE_LESEN,
                new DbParam("?", idProjekt),
                new DbParam("?", idZone));
            if (dt == null || dt.Rows.Count == 0)
                return null;
            // Only the first row is used; Speichern deletes the zone's rows before inserting one,
            // so after a save there is a single row.
            var r = dt.Rows[0];
            return new Normlauf4108Eingabe(
                idProjekt,
                idZone,
                GanzOderNull(r["ID_Klimaregion_Norm"]),
                TextOderNull(r["Verwendung"]),
                ZahlOderNull(r["Lueftungsanlage_h"]),
                TextOderNull(r["Bemerkung"]));
        }

        /// <summary>
        /// Die Eingaben der Zone in einem Vorgang ersetzen — <c>false</c> bei ungueltigen Eingaben oder ohne Schema.
        /// </summary>
        public static bool Speichern(Normlauf4108Eingabe e)
        {
            // All rejections happen before any database work, so a false result leaves the stored
            // row untouched.
            if (e == null || e.IdProjekt <= 0 || e.IdZone <= 0 || !SchemaVorhanden())
                return false;
            // A null usage is allowed and lets the building's specification decide later in
            // Vorbereiten; any other text must be one of the listed values.
            if (e.Verwendung != null && !Normlauf4108Schema.VERWENDUNGEN.Contains(e.Verwendung))
                return false;
            // The check only applies when a value is present: NaN, infinity or a negative figure
            // such as -0.5 rejects the save, while null and 0 pass.
            if (e.LueftungsanlageH is double lh && (!double.IsFinite(lh) || lh < 0))
                return false;
            // Delete and insert share one transaction, so a failing insert rolls back and the
            // previous row survives.
            using var vorgang = DataRepository.Vorgang();
            try
            {
                // The old row is removed first, so the insert replaces the zone's inputs instead
                // of adding a second row.
                vorgang.Ausfuehren(SQL_EINGABE_LOESCHEN, new DbParam("?", e.IdProjekt), new DbParam("?", e.IdZone));
                vorgang.Ausfuehren(
                    SQL_EINGABE_SCHREIBEN,
                    new DbParam("?", e.IdProjekt),
                    new DbParam("?", e.IdZone),
                    new DbParam("?", Leer(e.IdKlimaregionNorm)),
                    new DbParam("?", Leer(e.Verwendung)),
                    new DbParam("?", Leer(e.LueftungsanlageH)),
                    new DbParam("?", Leer(e.Bemerkung)));
                vorgang.Commit();
            }
            catch
            {
                vorgang.Rollback();
                // The exception is rethrown after rollback, so true is returned only after a
                // successful commit.
                throw;
            }
            return true;
        }

        /// <summary>Alle hinterlegten Eingaben eines Projekts, Zone fuer Zone.</summary>
        public static IReadOnlyList<Normlauf4108Eingabe> EingabenDesProjekts(int idProjekt)
        {
            var liste = new List<Normlauf4108Eingabe>();
            // An invalid project ID or a missing schema yields an empty list, never null.
            if (idProjekt <= 0 || !SchemaVorhanden())
                return liste;
            var dt = DataRepository.GetDataTable(
                "SELECT " + Q("ID_Zone") + " FROM " + Q("Tab_Normlauf4108") + " WHERE " + Q("ID_Projekt") + " = ? ORDER BY " + Q("ID_Zone"),
                new DbParam("?", idProjekt));
            foreach (DataRow r in dt.Rows)
                liste.Add(Lesen(idProjekt, Convert.ToInt32(r[0], CultureInfo.InvariantCulture)));
            return liste;
        }
        #endregion

        #region Bilanz — Skalare

        /// <summary>
        /// Die Skalare eines Normlaufs unter dem Praefix <c>Norm[k].</c> — nach einem Abbruch nur die Codes der Befunde.
        /// </summary>
        public static IReadOnlyList<(string Schluessel, string Wert)> Skalare(int k, Normlauf4108Ergebnis e)
        {
            // The round-trip format "R" gives text that parses back to the same double, and the
            // invariant culture keeps the point as the decimal separator.
            string Z(double w) => w.ToString("R", CultureInfo.InvariantCulture);
            // Example: k = 3 gives keys such as "Norm[3].Bezugswert_C", so several runs can share
            // one key space.
            var p = "Norm[" + k.ToString(CultureInfo.InvariantCulture) + "].";
            var rohes = new List<(string, string)>
            {
                (p + "ID_Zone", e.Eingabe?.IdZone.ToString(CultureInfo.InvariantCulture) ?? ""),
            };
            // Failed runs report only their finding codes, comma-separated. A run stopped for an
            // empty climate calendar or a model exception has passed preparation and so has no
            // findings, which leaves the Abbruch value empty.
            if (!e.Erfolgreich || e.Zeile == null)
            {
                rohes.Add((p + "Abbruch", string.Join(",", e.Befunde.Select(b => b.Code))));
                return rohes;
            }
            var z = e.Zeile;
            rohes.Add((p + "Sommerklimaregion", z.Sommerklimaregion));
            rohes.Add((p + "Bezugswert_C", Z(z.BezugswertC)));
            rohes.Add((p + "Uebertemperatur_Kh", Z(z.UebertemperaturKh)));
            rohes.Add((p + "Stunden_0_H", z.Stunden0H.ToString(CultureInfo.InvariantCulture)));
            rohes.Add((p + "Stunden_2_H", z.Stunden2H.ToString(CultureInfo.InvariantCulture)));
            rohes.Add((p + "Stunden_4_H", z.Stunden4H.ToString(CultureInfo.InvariantCulture)));
            rohes.Add((p + "Grenzwert_Kh", Z(z.GrenzwertKh)));
            // Passed is written as "1" or "0", the same encoding Schreiben uses in the result
            // table.
            rohes.Add((p + "Bestanden", z.Bestanden ? "1" : "0"));
            rohes.Add((p + "Luftwechsel_Grund_h", Z(z.LuftwechselGrundH)));
            rohes.Add((p + "Sommerlueftungsstunden", e.SommerlueftungsstundenH.ToString(CultureInfo.InvariantCulture)));
            // Night cooling hours only appear when the model delivered a value for them.
            if (e.NachtauskuehlstundenH is int n)
                rohes.Add((p + "Nachtauskuehlstunden", n.ToString(CultureInfo.InvariantCulture)));
            return rohes;
        }

        #endregion

        #region Ablesung des Ergebnisses

        /// <summary>
        /// Das gespeicherte Ergebnis einer Zone lesen — <c>null</c> ohne Schema oder ohne Eintrag.
        /// </summary>
        public static Normlauf4108Zeile ErgebnisLesen(int idProjekt, int idZone)
        {
            // Same contract as Lesen: no schema or no row gives null.
            if (!SchemaVorhanden())
                return null;
            var dt = DataRepository.GetDataTable(
                SQL_ERGEBNIS_LESEN,
                new DbParam("?", idProjekt),
                new DbParam("?", idZone));
            if (dt == null || dt.Rows.Count == 0)
                return null;
            var r = dt.Rows[0];
            // These local readers convert without null handling, unlike the three text columns, so
            // a stored row is expected to hold all numeric values.
            double D(string s) => Convert.ToDouble(r[s], CultureInfo.InvariantCulture);
            int I(string s) => Convert.ToInt32(r[s], CultureInfo.InvariantCulture);
            return new Normlauf4108Zeile(
                idProjekt,
                idZone,
                TextOderNull(r["Sommerklimaregion"]),
                D("Bezugswert_C"),
                D("Uebertemperatur_Kh"),
                I("Stunden_0_H"),
                I("Stunden_2_H"),
                I("Stunden_4_H"),
                D("Grenzwert_Kh"),
                I("Bestanden") == 1,
                D("Luftwechsel_Grund_h"),
                TextOderNull(r["Zeitstempel"]),
                TextOderNull(r["Programmfassung"]),
                Convert.ToInt64(r["Rechenzeit_ms"], CultureInfo.InvariantCulture));
        }
        #endregion

        #region Zonen des Projekts

        /// <summary>
        /// Die Zonen eines Projekts in Gebaeude- und Zonenordnung — ein Eintrag je Zone.
        /// </summary>
        public static IReadOnlyList<Normlauf4108Zone> ZonenDesProjekts(int idProjekt)
        {
            var liste = new List<Normlauf4108Zone>();
            if (idProjekt <= 0)
                return liste;
            // Loads all buildings of the project. Zones are listed in the order of gc.items and,
            // within a building, in the order of its Zonen; buildings without a zone list add
            // nothing.
            var gc = new ProjektGebaeudeCtrl();
            gc.ReadAll(idProjekt);
            foreach (var geb in gc.items)
                foreach (var z in geb.Zonen ?? Array.Empty<GebaeudeZonensatz>())
                    liste.Add(new Normlauf4108Zone(z.ZonenId, z.Bezeichnung, geb.ID_Gebaeude, geb.Gebaeudename ?? ""));
            return liste;
        }
        #endregion

        #region Pruefung — die Eingaben, bevor gerechnet wird

        /// <summary>
        /// Ein roter Befund der Vorbereitung.
        /// </summary>
        private static Modellbefund Befund(Pruefgruppe gruppe, string code, string text, int? zone = null, int? bauteil = null)
        {
            // Every finding built here is red, and Vorbereitung.Rechenbar rejects any red finding,
            // so each finding from Vorbereiten blocks the computation.
            return new Modellbefund(gruppe, code, Pruefampel.Rot, text, zone, bauteil, null, null);
        }

        /// <summary>
        /// Alle Eingaben einer Zone pruefen, ohne zu rechnen.
        /// </summary>
        public static IReadOnlyList<Modellbefund> Pruefen(int idProjekt, int idZone)
        {
            // Runs the full preparation with the stored inputs, or empty ones, and keeps only the
            // findings; nothing is written.
            return Vorbereiten(idProjekt, idZone).Befunde;
        }

        /// <summary>
        /// Die gegebenen Eingaben <paramref name="eingabe"/> einer Zone pruefen, ohne zu rechnen.
        /// </summary>
        public static IReadOnlyList<Modellbefund> Pruefen(Normlauf4108Eingabe eingabe, Normlauf4108Vorgabe vorgabe)
        {
            // A null input gives an empty list instead of an error; otherwise the given input and
            // presets are checked exactly as Rechnen would check them.
            return eingabe == null ? Array.Empty<Modellbefund>() : Vorbereiten(eingabe.IdProjekt, eingabe.IdZone, eingabe, vorgabe).Befunde;
        }

        /// <summary>
        /// Die gemeinsame Vorbereitung des Rechnens und der bloßen Prüfung.
        /// </summary>
        /// <remarks>
        /// Sie schreibt nichts.
        /// </remarks>
        internal static Vorbereitung Vorbereiten(int idProjekt, int idZone, Normlauf4108Eingabe eingabe = null, Normlauf4108Vorgabe vorgabe = null)
        {
            // Input precedence is the given input, then the stored row, then an empty input with
            // all optional values null, so the preparation always has an input object.
            var v = new Vorbereitung
            {
                Eingabe = eingabe ?? Lesen(idProjekt, idZone) ?? new Normlauf4108Eingabe(idProjekt, idZone, null, null, null, null),
            };
            var gc = new ProjektGebaeudeCtrl();
            gc.ReadAll(idProjekt);
            foreach (var geb in gc.items)
            {
                // The first building whose zone list contains the ID wins; later buildings are not
                // searched.
                var z = geb.Zonen?.FirstOrDefault(x => x.ZonenId == idZone);
                if (z != null)
                {
                    v.Gebaeude = geb;
                    v.Zone = z;
                    break;
                }
            }
            var zoneText = idZone.ToString(CultureInfo.InvariantCulture);
            // Without the zone no other check is possible, so the missing zone is the only finding
            // and the preparation returns early with Gebaeude and Zone still null.
            if (v.Zone == null)
            {
                v.Befunde.Add(Befund(Pruefgruppe.Zonen, CODE_ZONE_FEHLT, string.Format(CultureInfo.CurrentCulture, Resource.NL4108_ZONE_FEHLT, zoneText), zone: idZone));
                return v;
            }
            var geba = v.Gebaeude;
            var zoneName = v.Zone.Bezeichnung;
            // Ohne eigene Angabe folgt die Verwendung der Angabe des Gebaeudes.
            var verwendung = v.Eingabe.Verwendung;
            // A blank building specification leaves the usage null, which produces the usage
            // finding below.
            if (verwendung == null && !string.IsNullOrWhiteSpace(geba.Wohngebaeude_Nicht_Wohngebaeude))
                verwendung = GebaeudeFestwerte.Nichtwohngebaeude(geba.Wohngebaeude_Nicht_Wohngebaeude) ? "NICHTWOHNEN" : "WOHNEN";
            if (verwendung == null)
                v.Befunde.Add(Befund(Pruefgruppe.NutzungKonditionierung, CODE_VERWENDUNG_LEER, string.Format(CultureInfo.CurrentCulture, Resource.NL4108_VERWENDUNG_LEER, zoneName), zone: idZone));
            // A null usage counts as residential here, but its red finding already blocks the run.
            var nichtwohnen = verwendung == "NICHTWOHNEN";
            // A project without a climate-region record gives 0, and the region lookup is then
            // skipped.
            var regionRoh = GanzOderNull(DataRepository.ExecuteScalar(SQL_KLIMAREGION_PROJEKT, new DbParam("?", idProjekt))) ?? 0;
            // Die Vorgabe hat Vorrang vor der Sommerklimaregion des Projekts.
            var region = vorgabe?.Region
                ?? (regionRoh > 0 ? SommerklimaregionCtrl.Projekt(regionRoh).Region : null);
            // A region that is not a valid letter is cleared so the standard-climate lookup below
            // cannot use it.
            if (!KlimaregionSommerklimaSchema.IstRegion(region))
            {
                region = null;
                v.Befunde.Add(Befund(Pruefgruppe.Klima, CODE_REGION_FEHLT, string.Format(CultureInfo.CurrentCulture, Resource.NL4108_REGION_FEHLT, zoneName)));
            }
            v.Region = region;
            var idNorm = v.Eingabe.IdKlimaregionNorm;
            // Example: region "B" and no own record; TryZone gives 4, and the query returns the
            // lowest ID among the project's Tab_Klimaregion rows with Klimazone_DIN4710 = 4.
            if (idNorm == null && region != null)
                // Ohne eigene Angabe der Normklimadatensatz zur Zone der Region: A → 2, B → 4, C → 12.
                idNorm = GanzOderNull(DataRepository.ExecuteScalar(SQL_NORMKLIMA_PROJEKT, new DbParam("?", idProjekt), new DbParam("?", (long)TryZone(region)!.Value)));
            // A null or non-positive record ID, including the case of a rejected region, gives a
            // finding; the message then shows "—" in place of the zone number.
            if (idNorm == null || idNorm.Value <= 0)
                v.Befunde.Add(Befund(
                    Pruefgruppe.Klima,
                    CODE_NORMKLIMA_FEHLT,
                    string.Format(CultureInfo.CurrentCulture, Resource.NL4108_NORMKLIMA_FEHLT, zoneName, region != null ? TryZone(region)!.Value.ToString(CultureInfo.CurrentCulture) : "—")));
            else
                v.IdKlimaregionNorm = idNorm.Value;
            var en = v.Zone.Eingaben;
            // Area precedence is the zone's own input, then the zone's area unless it is NaN, then
            // the building's area.
            var flaeche = en?.Nutzflaeche ?? (double.IsNaN(v.Zone.Nutzflaeche_M2) ? geba.Nutzflaeche : v.Zone.Nutzflaeche_M2);
            var raumhoehe = en?.Raumhoehe ?? (geba.Raumhoehe > 0 ? geba.Raumhoehe : (double?)null);
            // Volume precedence is the zone's input, then area times room height when the building
            // height is positive, else NaN; example: 80 m² at 2.5 m gives 200 m³.
            var volumen = en?.Volumen ?? (raumhoehe.HasValue ? flaeche * raumhoehe.Value : double.NaN);
            // The negated comparisons also catch NaN, because NaN > 0 is false, so a missing
            // height leads to this finding.
            if (!(volumen > 0) || !(flaeche > 0))
                v.Befunde.Add(Befund(Pruefgruppe.Zonen, CODE_HOEHE_FEHLT, string.Format(CultureInfo.CurrentCulture, Resource.NL4108_HOEHE_FEHLT, zoneName), zone: idZone));

            foreach (var b in v.Zone.Bauteile)
                if (b.IstTransparent && b.Rand != Bauteilrand.Zone && !(b.GWert > 0) && !(geba.Fensterdurchlassgrad > 0))
                    v.Befunde.Add(Befund(Pruefgruppe.Zonen, CODE_FENSTER_OHNE_G, string.Format(CultureInfo.CurrentCulture, Resource.NL4108_FENSTER_OHNE_G, zoneName, b.Bezeichnung ?? ""), zone: idZone));

            // Die Nachtlueftung: eine leere Vorgabe hebt sie auf, ohne Vorgabe gilt die der Zone.
            var nacht = vorgabe?.Nachtlueftung != null ? (vorgabe.Nachtlueftung.Length == 0 ? null : vorgabe.Nachtlueftung) : new GebaeudeZonenCtrl().LesenJeGebaeude(geba.ID_Gebaeude)?.FirstOrDefault(x => x.ID == idZone)?.Nachtlueftung;
            // Boundary conditions are built only without red findings, so Rechnen can use
            // Randbedingungen whenever Rechenbar is true.
            if (v.Rechenbar)
                v.Randbedingungen = new Normlauf4108Randbedingungen(nichtwohnen, flaeche, volumen, nacht, v.Eingabe.LueftungsanlageH);
            return v;
        }
        #endregion

        #region Rechenlauf

        /// <summary>
        /// Einen Normlauf mit den hinterlegten Eingaben rechnen und das Ergebnis der Zone wahlweise in die Tabellen schreiben.
        /// </summary>
        public static Normlauf4108Ergebnis Rechnen(int idProjekt, int idZone, bool schreiben = true)
        {
            // Uses the stored inputs and no presets; by default the result row is written.
            return Rechnen(idProjekt, idZone, null, null, schreiben);
        }

        /// <summary>
        /// Den Normlauf mit den gegebenen Eingaben <paramref name="eingabe"/> und Vorgaben rechnen, ohne zu schreiben.
        /// </summary>
        public static Normlauf4108Ergebnis Rechnen(Normlauf4108Eingabe eingabe, Normlauf4108Vorgabe vorgabe)
        {
            // A null input returns a result whose abort text is empty, without any preparation;
            // this overload never writes.
            return eingabe == null ? new Normlauf4108Ergebnis { Abbruch = "" } : Rechnen(eingabe.IdProjekt, eingabe.IdZone, eingabe, vorgabe, false);
        }

        /// <summary>
        /// Ein gerechnetes Ergebnis in die Tabellen schreiben, sofern das Schema vorhanden ist.
        /// </summary>
        public static void ErgebnisSchreiben(Normlauf4108Zeile zeile)
        {
            // Quietly skips a null row or a missing schema, whereas Schreiben itself writes
            // without these checks.
            if (zeile == null || !SchemaVorhanden())
                return;
            Schreiben(zeile);
        }

        /// <summary>
        /// Der Normlauf selbst — Vorbereitung, Rechnung und auf Wunsch das Schreiben der Tabellen.
        /// </summary>
        private static Normlauf4108Ergebnis Rechnen(int idProjekt, int idZone, Normlauf4108Eingabe eingabe, Normlauf4108Vorgabe vorgabe, bool schreiben)
        {
            var e = new Normlauf4108Ergebnis();
            // The timer starts before preparation and stops before the row is built, so
            // Rechenzeit_ms covers preparation, climate reading and the model run.
            var uhr = Stopwatch.StartNew();
            var v = Vorbereiten(idProjekt, idZone, eingabe, vorgabe);
            e.Befunde = v.Befunde;
            e.Eingabe = v.Eingabe;
            if (!v.Rechenbar)
            {
                // The abort text joins the texts of all red findings with spaces; no model work
                // has happened yet.
                e.Abbruch = string.Join(" ", v.Befunde.Where(b => b.Ampel == Pruefampel.Rot).Select(b => b.Text));
                return e;
            }
            var rb = v.Randbedingungen;
            // The boundary conditions and derived inputs are copied into the result before the
            // model runs, so a later abort still reports them.
            e.Nichtwohnen = rb.Nichtwohnen;
            e.FlaecheM2 = rb.FlaecheM2;
            e.VolumenM3 = rb.VolumenM3;
            e.Nachtlueftung = rb.Nachtlueftung;
            e.IdKlimaregionNorm = v.IdKlimaregionNorm;
            e.HeizsollwertC = Normlauf4108Eingang.Heizsollwert(rb.Nichtwohnen);
            e.LastNennwertW = Normlauf4108Eingang.LastNennwertW(rb);
            e.NachtluftwechselH = Normlauf4108Eingang.Nachtluftwechsel(rb);
            e.Lueftungswoche = Normlauf4108Eingang.Lueftungswoche(rb);
            e.Region = v.Region;
            e.Zonenname = v.Zone.Bezeichnung;
            e.Gebaeudename = v.Gebaeude.Gebaeudename ?? "";
            e.Fenster = Fensterliste(v.Zone, v.Gebaeude);
            try
            {
                // Die Heizperiode ist optional; scheitert ihre Ermittlung, wird ohne sie gerechnet.
                bool[] heizung = null;
                try
                {
                    // Any exception while determining the heating period leaves it null, and the
                    // run continues without it.
                    heizung = Konditionierungdatenweg.Satz(v.Gebaeude, Normlauf4108Eingang.Wochenende(), 0, false, false, idZone)?.HeizperiodeAussen();
                }
                catch (Exception)
                {
                    heizung = null;
                }
                var w = new SimulationWaermebedarf { m_ID_Projekt = idProjekt };
                // Reads the climate calendar of the standard-climate record chosen in Vorbereiten.
                w.KlimakalenderLesen(v.IdKlimaregionNorm);
                var kk = w.KlimaGemeinsam;
                // Without solar hours no run is possible; the abort message names the record ID
                // and nothing is written.
                if (kk.SolarOrtszeit == null || kk.SolarOrtszeit.Count == 0)
                {
                    e.Abbruch = string.Format(CultureInfo.CurrentCulture, Resource.NL4108_NORMKLIMA_LEER, v.IdKlimaregionNorm.ToString(CultureInfo.CurrentCulture));
                    return e;
                }
                // The building and zone are adapted to the boundary conditions first; Bauen then
                // receives the same building object.
                Normlauf4108Eingang.GebaeudeAnpassen(v.Gebaeude, v.Zone, rb);
                var eing = Normlauf4108Eingang.Bauen(v.Gebaeude, rb, kk.SolarOrtszeit, kk.Laengengrad, kk.Breitengrad, heizung);
                var erg = Normlauf4108Eingang.Laufen(eing, v.Gebaeude.ID_Gebaeude);
                // Die Uebertemperaturgradstunden der operativen Temperaturen gegen den Bezugswert der Region.
                var bezugswert = Uebertemperaturkennzahlen.Bezugswert(v.Region).Value;
                // Counts the overtemperature hours of the operative temperature series against the
                // reference value, passing the usage to the count.
                var uz = Normlauf4108Eingang.Zaehlen(erg.OperativeTemperatur, rb.Nichtwohnen, bezugswert);
                e.OperativeTemperaturC = erg.OperativeTemperatur;
                e.SonnenschutzJeStunde = eing.SonnenschutzGeschlossen;
                e.RaumlufttemperaturC = erg.Raumtemperatur;
                e.SommerlueftungsstundenH = erg.StundenMitSommerlueftung;
                e.NachtauskuehlstundenH = erg.StundenMitNachtauskuehlung;
                // Stopping here keeps the write below out of the measured time.
                uhr.Stop();
                e.Zeile = new Normlauf4108Zeile(
                    idProjekt,
                    idZone,
                    v.Region,
                    bezugswert,
                    uz.Kelvinstunden,
                    uz.Stunden0,
                    uz.Stunden2,
                    uz.Stunden4,
                    uz.GrenzwertKh,
                    Uebertemperaturkennzahlen.Eingehalten(uz.Kelvinstunden, uz.GrenzwertKh) ?? false,
                    Normlauf4108Eingang.GrundluftwechselNutzung(rb),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                    Programmfassung(),
                    uhr.ElapsedMilliseconds);
                // The row is written only on request; Erfolgreich is set afterwards, so a failing
                // write never marks the run as successful.
                if (schreiben)
                    Schreiben(e.Zeile);
                e.Erfolgreich = true;
            }
            catch (GebaeudeModellException ex)
            {
                e.Abbruch = ex.Message;
            }
            return e;
        }

        /// <summary>
        /// Version text for the result row; a null result or any exception gives an empty string,
        /// so the run never fails over it.
        /// </summary>
        private static string Programmfassung()
        {
            try
            {
                return DeckblattBaustein.ProduktFassung() ?? "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Die berechnete Zeile ersetzt die der Zone.
        /// </summary>
        internal static void Schreiben(Normlauf4108Zeile z)
        {
            using var vorgang = DataRepository.Vorgang();
            try
            {
                // Same delete-then-insert pattern in one transaction as Speichern, so each zone
                // keeps at most one result row.
                vorgang.Ausfuehren(SQL_ERGEBNIS_LOESCHEN, new DbParam("?", z.IdProjekt), new DbParam("?", z.IdZone));
                vorgang.Ausfuehren(
                    SQL_ERGEBNIS_SCHREIBEN,
                    new DbParam("?", z.IdProjekt),
                    new DbParam("?", z.IdZone),
                    new DbParam("?", z.Sommerklimaregion),
                    new DbParam("?", z.BezugswertC),
                    new DbParam("?", z.UebertemperaturKh),
                    new DbParam("?", (long)z.Stunden0H),
                    new DbParam("?", (long)z.Stunden2H),
                    new DbParam("?", (long)z.Stunden4H),
                    new DbParam("?", z.GrenzwertKh),
                    new DbParam("?", (long)(z.Bestanden ? 1 : 0)),
                    new DbParam("?", z.LuftwechselGrundH),
                    new DbParam("?", z.Zeitstempel ?? ""),
                    new DbParam("?", z.Programmfassung ?? ""),
                    new DbParam("?", z.RechenzeitMs));
                vorgang.Commit();
            }
            catch
            {
                vorgang.Rollback();
                throw;
            }
        }
        #endregion

        #region Klimaregionen und ihre Normklimazone — Auswahl der Bedienoberflaeche

        /// <summary>
        /// Der Klimaregion-Datensatz des Projekts — 0, wenn keiner hinterlegt ist.
        /// </summary>
        public static int KlimaregionDesProjekts(int idProjekt)
        {
            // Gives 0 for a non-positive project ID and for a project without a record, without
            // distinguishing the two.
            return idProjekt > 0 ? GanzOderNull(DataRepository.ExecuteScalar(SQL_KLIMAREGION_PROJEKT, new DbParam("?", idProjekt))) ?? 0 : 0;
        }

        /// <summary>Die Klimaregionen des Projekts zur Auswahlliste der Bedienoberflaeche.</summary>
        public static IReadOnlyList<Normlauf4108Klimaregion> KlimaregionenDesProjekts(int idProjekt)
        {
            var liste = new List<Normlauf4108Klimaregion>();
            if (idProjekt <= 0)
                return liste;
            var dt = DataRepository.GetDataTable(SQL_KLIMAREGIONEN_PROJEKT, new DbParam("?", idProjekt));
            if (dt == null)
                return liste;
            foreach (DataRow r in dt.Rows)
            {
                var id = Convert.ToInt32(r[0], CultureInfo.InvariantCulture);
                // The region letter is looked up per record through SommerklimaregionCtrl, one
                // call per row; a missing label becomes an empty string.
                liste.Add(new Normlauf4108Klimaregion(id, TextOderNull(r[1]) ?? "", GanzOderNull(r[2]), SommerklimaregionCtrl.Projekt(id).Region));
            }
            return liste;
        }

        /// <summary>
        /// Den Normklimadatensatz des Projekts zu einem Klimaregion-Kennbuchstaben — <c>null</c>, wenn nichts vorliegt.
        /// </summary>
        public static int? NormklimaVorschlag(int idProjekt, string region)
        {
            // An unknown letter or an invalid project gives null without a query.
            var zone = TryZone(region);
            if (idProjekt <= 0 || zone == null)
                return null;
            var id = GanzOderNull(DataRepository.ExecuteScalar(SQL_NORMKLIMA_PROJEKT, new DbParam("?", idProjekt), new DbParam("?", (long)zone.Value)));
            // A null result and a non-positive ID both give null, because comparing a null int?
            // with 0 is false.
            return id > 0 ? id : null;
        }

        /// <summary>Die Verwendung nach der Angabe des Gebaeudes der Zone — wohnend oder nicht wohnend, <c>null</c> ohne Angabe.</summary>
        public static string VerwendungDesGebaeudes(int idProjekt, int idZone)
        {
            if (idProjekt <= 0)
                return null;
            var gc = new ProjektGebaeudeCtrl();
            gc.ReadAll(idProjekt);
            foreach (var geb in gc.items)
                if (geb.Zonen != null && geb.Zonen.Any(z => z.ZonenId == idZone))
                    return string.IsNullOrWhiteSpace(geb.Wohngebaeude_Nicht_Wohngebaeude) ? null : GebaeudeFestwerte.Nichtwohngebaeude(geb.Wohngebaeude_Nicht_Wohngebaeude) ? "NICHTWOHNEN" : "WOHNEN";
            return null;
        }

        /// <summary>
        /// Die Nachtlueftung der Zone aus den Zonen ihres Gebaeudes lesen — <c>null</c> bei einem Fehler.
        /// </summary>
        public static string NachtlueftungLesen(int idGebaeude, int idZone)
        {
            try
            {
                // Any exception gives null, which looks the same as a zone without night
                // ventilation.
                return new GebaeudeZonenCtrl().LesenJeGebaeude(idGebaeude)?.FirstOrDefault(z => z.ID == idZone)?.Nachtlueftung;
            }
            catch (Exception) { return null; }
        }
        #endregion

        #region Nachtlueftung und Sommerklimaregion — Schreibung

        /// <summary>
        /// Die Nachtlueftung der Zone schreiben — <c>false</c> bei einer ungueltigen Zone oder einem unbekannten Wert.
        /// </summary>
        public static bool NachtlueftungSpeichern(int idZone, string klasse)
        {
            // Blank input clears the column to NULL; other text is trimmed first and must then be
            // a known value.
            var wert = string.IsNullOrWhiteSpace(klasse) ? null : klasse.Trim();
            if (idZone <= 0 || (wert != null && !ZoneNachtlueftungSchema.WERTE.Contains(wert)))
                return false;
            // Written directly without a transaction; true is returned without checking whether a
            // zone row was changed.
            DataRepository.ExecuteNonQuery(SQL_NACHTLUEFTUNG_SCHREIBEN, new DbParam("?", Leer(wert)), new DbParam("?", idZone));
            return true;
        }

        /// <summary>Die Sommerklimaregion an der Klimaregion des Projekts setzen.</summary>
        public static SommerklimaSetzergebnis RegionSetzen(int idProjekt, string region)
        {
            var idKr = KlimaregionDesProjekts(idProjekt);
            // Without a climate-region record the result is NichtGefunden; otherwise the region is
            // set and marked as a manual entry.
            return idKr > 0 ? SommerklimaregionCtrl.ProjektSetzen(idKr, region, GebaeudeZonenCtrl.HERKUNFT_MANUELL) : SommerklimaSetzergebnis.NichtGefunden;
        }
        #endregion

        #region Fensterliste — die Eingaben aus den Bauteilen der Zone

        /// <summary>
        /// Die Himmelsrichtung zu einem Azimut in Grad, deutsch oder englisch — "H" ohne Azimut.
        /// </summary>
        public static string Himmelsrichtung(double azimutGrad, bool englisch = false)
        {
            // NaN yields "H" in both languages.
            if (double.IsNaN(azimutGrad))
                return "H";
            var deutsch = new[] { "N", "NO", "O", "SO", "S", "SW", "W", "NW" };
            var englisch8 = new[] { "N", "NE", "E", "SE", "S", "SW", "W", "NW" };
            // The azimuth is folded into 0–360 and shifted by 22.5° so each sector is centred on
            // its direction. Examples: 100° gives floor(122.5/45) = 2, "O" or "E"; -30° folds to
            // 330 and gives 7, "NW"; 350° gives 8 % 8 = 0, "N".
            var viertel = (int)Math.Floor((((azimutGrad % 360) + 360) % 360 + 22.5) / 45.0) % 8;
            return englisch ? englisch8[viertel] : deutsch[viertel];
        }

        /// <summary>
        /// Die Fensterliste der Zone aus ihren transparenten Bauteilen, ausser denen zu anderen Zonen.
        /// </summary>
        internal static IReadOnlyList<Normlauf4108Fenster> Fensterliste(GebaeudeZonensatz zone, ProjektGebaeudeModel geb)
        {
            var liste = new List<Normlauf4108Fenster>();
            // A null zone or component list gives an empty list.
            if (zone?.Bauteile == null)
                return liste;
            foreach (var b in zone.Bauteile)
            {
                if (!b.IstTransparent || b.Rand == Bauteilrand.Zone)
                    continue;
                // Der g-Wert: am Bauteil, sonst am Gebaeude.
                var gWert = b.GWert > 0 ? b.GWert.Value : geb != null ? geb.Fensterdurchlassgrad : double.NaN;
                var son = b.Sonnenschutz;
                // An empty profile means no sun protection, "DAUERND" means permanent and
                // "STRAHLUNG" means radiation-controlled.
                var profil = son == null ? "" : son.Dauernd ? "DAUERND" : "STRAHLUNG";
                // Threshold and cell flag only apply to radiation-controlled protection; permanent
                // protection gets null and false.
                var schwelle = son != null && !son.Dauernd ? son.Schwelle_Wm2 : (double?)null;
                var zelle = son != null && son.SchwelleZelle != null && !son.Dauernd;
                liste.Add(new Normlauf4108Fenster(
                    b.Bezeichnung ?? "",
                    b.Flaeche_M2,
                    gWert,
                    son?.FcDirekt,
                    son?.FcDiffus,
                    b.AzimutGrad,
                    b.NeigungGrad,
                    Himmelsrichtung(b.AzimutGrad),
                    schwelle,
                    zelle,
                    profil,
                    b.Verschattungsfaktor ?? Gebaeudemodellvorgaben.Verschattungsfaktor));
            }
            return liste;
        }
        #endregion

        #region Stundenreihen

        /// <summary>
        /// Die Luftwechsel der 8.760 Stunden, zyklisch aus den Wochenwerten — <c>null</c> ohne Wochenwerte.
        /// </summary>
        public static double[] LuftwechselJeStunde(Normlauf4108Ergebnis e)
        {
            // A null result or missing weekly values give null, so the CSV leaves the air-change
            // column empty.
            if (e?.Lueftungswoche == null || e.Lueftungswoche.Count == 0)
                return null;
            var wert = new double[8760];
            for (var i = 0; i < wert.Length; i++)
                wert[i] = e.Lueftungswoche[i % e.Lueftungswoche.Count];
            return wert;
        }

        /// <summary>
        /// Die Stundenreihen des Ergebnisses als CSV in der gegebenen Kultur — <c>null</c> ohne Temperaturreihen.
        /// </summary>
        public static string StundenreihenCsv(Normlauf4108Ergebnis e, CultureInfo kultur)
        {
            // Both temperature series are required; either one missing gives null.
            if (e?.OperativeTemperaturC == null || e.RaumlufttemperaturC == null)
                return null;
            kultur ??= CultureInfo.CurrentCulture;
            // Bei Dezimalkomma trennt das Semikolon.
            var trenn = kultur.NumberFormat.NumberDecimalSeparator == "," ? ";" : ",";
            var nz = LuftwechselJeStunde(e);
            var sb = new System.Text.StringBuilder();
            sb.Append("Stunde").Append(trenn).Append("theta_op_C").Append(trenn).Append("theta_air_C").Append(trenn).Append("n_1_h").Append(trenn).Append("Sonnenschutz_Fenster").Append("\r\n");
            // The row count follows the operative series, hours are numbered from 1, and shorter
            // air-temperature or shading series leave empty cells.
            for (var i = 0; i < e.OperativeTemperaturC.Length; i++)
                sb.Append((i + 1).ToString(CultureInfo.InvariantCulture)).Append(trenn)
                  .Append(e.OperativeTemperaturC[i].ToString("0.00", kultur)).Append(trenn)
                  .Append(i < e.RaumlufttemperaturC.Length ? e.RaumlufttemperaturC[i].ToString("0.00", kultur) : "").Append(trenn)
                  .Append(nz == null ? "" : nz[i].ToString("0.00", kultur)).Append(trenn)
                  .Append(e.SonnenschutzJeStunde != null && i < e.SonnenschutzJeStunde.Length ? e.SonnenschutzJeStunde[i].ToString(CultureInfo.InvariantCulture) : "")
                  .Append("\r\n");
            return sb.ToString();
        }
        #endregion

        #region SQL — festgehaltene Eingaben und gerechnete Ergebnisse

        /// <summary>
        /// Selects every input column; Lesen then reads the needed ones by name.
        /// </summary>
        private static readonly string SQL_EINGABE_LESEN = "SELECT " + string.Join(", ", Normlauf4108Schema.SPALTEN_EINGABE.Select(Q)) + " FROM " + Q("Tab_Normlauf4108") + " WHERE " + Q("ID_Projekt") + " = ? AND " + Q("ID_Zone") + " = ?";

        private static readonly string SQL_EINGABE_LOESCHEN = "DELETE FROM " + Q("Tab_Normlauf4108") + " WHERE " + Q("ID_Projekt") + " = ? AND " + Q("ID_Zone") + " = ?";

        /// <summary>
        /// Inserts all input columns except the first; the six placeholders match the six
        /// parameters of Speichern in order.
        /// </summary>
        private static readonly string SQL_EINGABE_SCHREIBEN = "INSERT INTO " + Q("Tab_Normlauf4108") + " (" + string.Join(", ", Normlauf4108Schema.SPALTEN_EINGABE.Skip(1).Select(Q)) + ") VALUES (?, ?, ?, ?, ?, ?)";

        private static readonly string SQL_ERGEBNIS_LESEN = "SELECT " + string.Join(", ", Normlauf4108Schema.SPALTEN_ERGEBNIS.Select(Q)) + " FROM " + Q("Tab_ErgebnisNormlauf4108") + " WHERE " + Q("ID_Projekt") + " = ? AND " + Q("ID_Zone") + " = ?";

        private static readonly string SQL_ERGEBNIS_LOESCHEN = "DELETE FROM " + Q("Tab_ErgebnisNormlauf4108") + " WHERE " + Q("ID_Projekt") + " = ? AND " + Q("ID_Zone") + " = ?";

        /// <summary>
        /// The fourteen placeholders match the fourteen parameters of Schreiben, in the column
        /// order of SPALTEN_ERGEBNIS without its first column.
        /// </summary>
        private static readonly string SQL_ERGEBNIS_SCHREIBEN = "INSERT INTO " + Q("Tab_ErgebnisNormlauf4108") + " (" + string.Join(", ", Normlauf4108Schema.SPALTEN_ERGEBNIS.Skip(1).Select(Q)) + ") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
        #endregion

        /// <summary>
        /// Zwischenstand einer Vorbereitung — Eingaben, Gebaeude, Zone, Randbedingungen und Befunde.
        /// </summary>
        internal sealed class Vorbereitung
        {
            /// <summary>
            /// Vorbereiten fills these fields step by step; Gebaeude and Zone stay null when the
            /// zone is not found.
            /// </summary>
            public Normlauf4108Eingabe Eingabe;
            public ProjektGebaeudeModel Gebaeude;
            public GebaeudeZonensatz Zone;
            /// <summary>
            /// Set only when Rechenbar is true at the end of Vorbereiten.
            /// </summary>
            public Normlauf4108Randbedingungen Randbedingungen;
            public string Region;
            /// <summary>
            /// Stays 0 when no standard-climate record was found.
            /// </summary>
            public int IdKlimaregionNorm;

            /// <summary>
            /// True for an empty list; a single red finding makes it false.
            /// </summary>
            public bool Rechenbar => Befunde.All(b => b.Ampel != Pruefampel.Rot);
            public readonly List<Modellbefund> Befunde = new();
        }
    }
}
