/*
 * Reads, validates and writes the charging profile of a power consumer in two parallel table sets,
 * chosen by a katalog flag: project tables and catalog tables with the _STAMM suffix. A profile is
 * assembled from one child row, its standing times, optional time-of-day power limits and the
 * monthly values on the head row. Pruefen turns a model into error and hint findings. Every
 * writing entry point checks the schema, validates first and only then writes inside one
 * DbVorgang, rolling back and rethrowing on any exception. Project writes also derive the annual
 * sum through a Ladefahrplan and store it on the assignment row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Ladeprofil eines Stromverbrauchers: Lesen, Prüfen und Schreiben im Projekt und im Katalog.
/// </summary>
public static class LadeprofilCtrl
{
    /// <summary>
    /// Among the two head tables, ID_Projekt and ID_Stamm are read only from this project head, and
    /// ReadOnly only from the catalog head below.
    /// </summary>
    private const string TAB_KOPF_PROJEKT = "Tab_Stromverbraucher";
    private const string TAB_KOPF_STAMM = "Tab_Stromverbraucher_STAMM";
    /// <summary>
    /// Assignment rows linking a project to its consumers; this code writes Bezeichner and Summe
    /// there, with Summe stored in megawatt hours.
    /// </summary>
    private const string TAB_ZUORDNUNG = "Z_Projekt_Stromverbraucher";

    /// <summary>
    /// Public column names, also passed as the field of the findings from KopfPruefen.
    /// </summary>
    public const string SPALTE_BEZEICHNER = "Bezeichner";
    public const string SPALTE_BESCHREIBUNG = "Beschreibung";

    /// <summary>
    /// Wraps a table or column name in double quotes so it is used as a quoted SQL identifier; the
    /// text itself is not altered.
    /// </summary>
    private static string Q(string s) => "\"" + s + "\"";

    /// <summary>
    /// These four helpers each pick, for one part of a profile (child row, standing times, head,
    /// power limits), the catalog table with _STAMM when katalog is true, else the project table.
    /// </summary>
    private static string Kindtabelle(bool katalog) =>
        katalog ? "Tab_Stromverbraucher_Laden_STAMM" : "Tab_Stromverbraucher_Laden";
    private static string Standzeittabelle(bool katalog) =>
        katalog ? "Tab_Ladestandzeit_STAMM" : "Tab_Ladestandzeit";
    private static string Kopftabelle(bool katalog) =>
        katalog ? TAB_KOPF_STAMM : TAB_KOPF_PROJEKT;
    private static string Grenztabelle(bool katalog) =>
        katalog ? "Tab_Ladeleistungsgrenze_STAMM" : "Tab_Ladeleistungsgrenze";

    /// <summary>Profil- und Standzeittabelle sind vorhanden; sonst wird kein Profil gelesen.</summary>
    public static bool SchemaVorhanden()
        => LadeprofilSchema.TabelleVorhanden()
           && LadestandzeitSchema.TabelleVorhanden();

    /// <summary>Die Grenztabelle ist da. Fehlt sie, laufen die Profile ohne
    /// tageszeitabhängige Grenze.</summary>
    public static bool AusbauVorhanden()
        => LadeprofilAusbauSchema.TabelleVorhanden();

    /// <summary>
    /// True when at least one child row exists for the consumer in the chosen context. A
    /// non-positive ID or a missing profile table gives false without a query; unlike
    /// SchemaVorhanden, the standing-time table is not checked here.
    /// </summary>
    public static bool IstLadeprofil(int idStromverbraucher, bool katalog)
    {
        if (idStromverbraucher <= 0 || !LadeprofilSchema.TabelleVorhanden()) return false;
        object? o = DataRepository.ExecuteScalar(
            "SELECT COUNT(*) FROM " + Q(Kindtabelle(katalog))
            + " WHERE " + Q("ID_Stromverbraucher") + " = ?",
            new DbParam("?", idStromverbraucher));
        // A null or DBNull scalar counts as no profile; any count above zero counts as a profile.
        return o != null && o != DBNull.Value
            && Convert.ToInt64(o, CultureInfo.InvariantCulture) > 0;
    }

    /// <summary>Die Stromverbraucher mit Ladeprofil eines Kontexts (eine
    /// Tabellenbefragung). Leer, solange das Schema fehlt.</summary>
    public static HashSet<int> Ladekoepfe(bool katalog)
    {
        // One query over the whole child table instead of one IstLadeprofil call per consumer; the
        // set stays empty when the profile table is missing or the read returns null.
        HashSet<int> menge = new HashSet<int>();
        if (!LadeprofilSchema.TabelleVorhanden()) return menge;
        DataTable? t = DataRepository.GetDataTable(
            "SELECT " + Q("ID_Stromverbraucher") + " FROM " + Q(Kindtabelle(katalog)));
        if (t == null) return menge;
        // Rows with a null consumer ID are skipped, and several child rows for one consumer
        // collapse into one set entry.
        foreach (DataRow d in t.Rows)
            if (d[0] != DBNull.Value)
                menge.Add(Convert.ToInt32(d[0], CultureInfo.InvariantCulture));
        return menge;
    }

    /// <summary>
    /// Guards against a non-positive ID and a missing profile or standing-time table, then reads
    /// through DataRepository; the transaction-bound readers in ProjektKopieren and
    /// AusStammKopieren call LadenUeber directly instead.
    /// </summary>
    public static LadeprofilModel? Laden(int idStromverbraucher, bool katalog)
    {
        if (idStromverbraucher <= 0 || !SchemaVorhanden()) return null;
        return LadenUeber((sql, p) => DataRepository.GetDataTable(sql, p),
                          idStromverbraucher, katalog);
    }

    /// <summary>
    /// <paramref name="lese"/> hängt nicht an DataRepository, damit auch ein laufender
    /// Vorgang über seine eigene Verbindung lesen kann.
    /// </summary>
    private static LadeprofilModel? LadenUeber(
        Func<string, DbParam, DataTable?> lese, int idSv, bool katalog)
    {
        // The child row is looked up by consumer ID; with no row the whole profile is null. Only
        // the first returned row is used, and the query sets no ORDER BY.
        DataTable? t = lese(
            "SELECT * FROM " + Q(Kindtabelle(katalog))
            + " WHERE " + Q("ID_Stromverbraucher") + " = ?", new DbParam("?", idSv));
        if (t == null || t.Rows.Count == 0) return null;
        DataRow d = t.Rows[0];
        // Columns read as DBNull become 0 through Zahl(...) ?? 0 or Ganz, except
        // Leistungsgrenze_kW, which stays null and is then skipped by Pruefen. The three source
        // and storage flags are true only for a stored 1, and an unknown mode text falls back to
        // default(Lademodus).
        LadeprofilModel m = new LadeprofilModel
        {
            Id = Ganz(d["ID"]),
            IdStromverbraucher = idSv,
            Anzahl = Ganz(d["Anzahl"]),
            Kapazitaet_kWh = Zahl(d["Kapazitaet_kWh"]) ?? 0,
            Ladeleistung_Max_kW = Zahl(d["Ladeleistung_Max_kW"]) ?? 0,
            Ladeleistung_Min_kW = Zahl(d["Ladeleistung_Min_kW"]) ?? 0,
            Wirkungsgrad = Zahl(d["Wirkungsgrad"]) ?? 0,
            Verbrauch_kWh_100km = Zahl(d["Verbrauch_kWh_100km"]) ?? 0,
            Leistungsgrenze_kW = Zahl(d["Leistungsgrenze_kW"]),
            Ladestand_Reserve = Zahl(d["Ladestand_Reserve"]) ?? 0,
            Ladestand_Sofort = Zahl(d["Ladestand_Sofort"]) ?? 0,
            Ladestand_Ziel = Zahl(d["Ladestand_Ziel"]) ?? 0,
            Ladestand_Max = Zahl(d["Ladestand_Max"]) ?? 0,
            Lademodus = LadeprofilSchema.LademodusAus(Text(d["Lademodus"])) ?? default,
            Prognose_Abschlag = Zahl(d["Prognose_Abschlag"]) ?? 0,
            Sicherheitszeit_h = Zahl(d["Sicherheitszeit_h"]) ?? 0,
            Quelle_BHKW = Ganz(d["Quelle_BHKW"]) == 1,
            Quelle_PV = Ganz(d["Quelle_PV"]) == 1,
            Speicher_Erlaubt = Ganz(d["Speicher_Erlaubt"]) == 1,
            Rang = Ganz(d["Rang"])
        };
        // Standing times hang on the child row ID m.Id, not on the consumer ID, and come back
        // sorted by Rang; Schreiben stores them with ranks 1, 2, 3 in list order, so a round trip
        // keeps the order.
        DataTable? st = lese(
            "SELECT * FROM " + Q(Standzeittabelle(katalog))
            + " WHERE " + Q("ID_Laden") + " = ? ORDER BY " + Q("Rang"),
            new DbParam("?", m.Id));
        if (st != null)
            foreach (DataRow r in st.Rows)
                m.Standzeiten.Add(new LadestandzeitModel
                {
                    Id = Ganz(r["ID"]),
                    Rang = Ganz(r["Rang"]),
                    Ankunft_Tag = Ganz(r["Ankunft_Tag"]),
                    Ankunft_Minute = Ganz(r["Ankunft_Minute"]),
                    Abfahrt_Tag = Ganz(r["Abfahrt_Tag"]),
                    Abfahrt_Minute = Ganz(r["Abfahrt_Minute"]),
                    Fahrstrecke_km = Zahl(r["Fahrstrecke_km"]) ?? 0
                });
        // Limits are read only when their table exists; otherwise the list keeps whatever the new
        // model started with.
        if (AusbauVorhanden())
        {
            DataTable? gz = lese(
                "SELECT * FROM " + Q(Grenztabelle(katalog))
                + " WHERE " + Q("ID_Laden") + " = ? ORDER BY " + Q("Rang"),
                new DbParam("?", m.Id));
            if (gz != null)
                foreach (DataRow r in gz.Rows)
                    m.Leistungsgrenzen.Add(new LadeleistungsgrenzeModel
                    {
                        Id = Ganz(r["ID"]),
                        Rang = Ganz(r["Rang"]),
                        Tag_Von = Ganz(r["Tag_Von"]),
                        Tag_Bis = Ganz(r["Tag_Bis"]),
                        Stunde_Von = Ganz(r["Stunde_Von"]),
                        Stunde_Bis = Ganz(r["Stunde_Bis"]),
                        Grenze_kW = Zahl(r["Grenze_kW"]) ?? 0
                    });
        }

        // Monatswerte am Kopf; ist keiner gefüllt, bleiben sie null.
        DataTable? kopf = lese(
            "SELECT * FROM " + Q(Kopftabelle(katalog)) + " WHERE \"ID\" = ?",
            new DbParam("?", idSv));
        // Without a head row Monatswerte is not touched here. A missing Monat_n column is skipped.
        // If at least one month holds a value, the whole array is kept with 0 for the empty
        // months, e.g. only Monat_3 = 5 gives [0, 0, 5, 0, …, 0]; with no value at all it stays
        // null.
        if (kopf != null && kopf.Rows.Count > 0)
        {
            double[] werte = new double[12];
            bool alle = false;
            for (int i = 0; i < 12; i++)
            {
                string spalte = "Monat_" + (i + 1).ToString(CultureInfo.InvariantCulture);
                if (!kopf.Columns.Contains(spalte)) continue;
                double? w = Zahl(kopf.Rows[0][spalte]);
                if (w.HasValue) { werte[i] = w.Value; alle = true; }
            }
            m.Monatswerte = alle ? werte : null;
        }
        return m;
    }

    /// <summary>
    /// Bezeichner und Beschreibung des Kopfs. Null fehlt der Kopf; Beschreibung
    /// DBNull wird der leere Text.
    /// </summary>
    public static (string Bezeichner, string Beschreibung)? Kopf(int idStromverbraucher, bool katalog)
    {
        // A non-positive ID gives null without a query; so does a missing head row.
        if (idStromverbraucher <= 0) return null;
        DataTable? t = DataRepository.GetDataTable(
            "SELECT \"Bezeichner\", \"Beschreibung\" FROM " + Q(Kopftabelle(katalog))
            + " WHERE \"ID\" = ?", new DbParam("?", idStromverbraucher));
        if (t == null || t.Rows.Count == 0) return null;
        // Text maps DBNull to null, so both a missing name and a missing description arrive as
        // empty text.
        return (Text(t.Rows[0]["Bezeichner"]) ?? "", Text(t.Rows[0]["Beschreibung"]) ?? "");
    }

    /// <summary>
    /// Die Katalogvorlagen mit Ladeprofil, je Kopf ein LadeprofilModel und sein Bezeichner,
    /// nach Bezeichner sortiert.
    /// </summary>
    public static IReadOnlyList<(int Id, string Bezeichner, LadeprofilModel Modell)> Katalogvorlagen()
    {
        // The list stays empty while the schema is missing or the head query returns null.
        List<(int, string, LadeprofilModel)> liste = new();
        if (!SchemaVorhanden()) return liste;
        // The EXISTS filter keeps only catalog heads with a child row, already sorted by
        // Bezeichner, so the list needs no sort of its own.
        DataTable? kopfe = DataRepository.GetDataTable(
            "SELECT k.\"ID\", k.\"Bezeichner\" FROM " + Q(TAB_KOPF_STAMM) + " k "
            + "WHERE EXISTS (SELECT 1 FROM " + Q("Tab_Stromverbraucher_Laden_STAMM") + " l "
            + "WHERE l." + Q("ID_Stromverbraucher") + " = k.\"ID\") "
            + "ORDER BY k.\"Bezeichner\"");
        if (kopfe == null) return liste;
        // Each head is then loaded through Laden, several queries per entry; a head whose profile
        // loads as null is dropped, keeping the remaining order.
        foreach (DataRow d in kopfe.Rows)
        {
            int id = Ganz(d["ID"]);
            LadeprofilModel? m = Laden(id, true);
            if (m != null) liste.Add((id, Text(d[SPALTE_BEZEICHNER]) ?? "", m));
        }
        return liste;
    }

    /// <summary>Ladequellen eines Projekts: ob es eine BHKW-Anlage (ID_Type 3) und ob es
    /// Photovoltaik (11) hat. Null oder ein unlesbares Projekt ergibt keine Quelle.</summary>
    public static Ladequellen Projektquellen(int idProjekt)
    {
        // A non-positive project ID yields no source without a query; otherwise two counts on
        // Tab_Energieanlagen decide both flags.
        if (idProjekt <= 0) return new Ladequellen(false, false);
        return new Ladequellen(Anlagen(idProjekt, 3) > 0, Anlagen(idProjekt, 11) > 0);
    }

    /// <summary>
    /// Counts the plants of one type in a project; a null or DBNull scalar counts as 0.
    /// </summary>
    private static long Anlagen(int idProjekt, int typ)
    {
        object? o = DataRepository.ExecuteScalar(
            "SELECT COUNT(*) FROM \"Tab_Energieanlagen\" "
            + "WHERE \"ID_Projekt\" = ? AND \"ID_Type\" = ?",
            new DbParam("?", idProjekt), new DbParam("?", typ));
        return o != null && o != DBNull.Value
            ? Convert.ToInt64(o, CultureInfo.InvariantCulture) : 0;
    }

    // ---- Gruppenliste der Berechnung -------------------------------------------

    /// <summary>Die Zuordnungen eines Projekts, deren Stromverbraucher ein
    /// Ladeprofil tragen, in der Reihenfolge der Zuordnungsliste; je Stromverbraucher
    /// nur die erste.</summary>
    private static List<Zuordnung> ZuordnungenMitLadeprofil(int idProjekt)
    {
        // Empty for a non-positive project ID or a missing schema, which also spares the
        // assignment read.
        List<Zuordnung> treffer = new();
        if (idProjekt <= 0 || !SchemaVorhanden()) return treffer;
        HashSet<int> gesehen = new();
        foreach (Z_ProjektStromverbraucherModel z
                 in Z_ProjektStromverbraucherCtrl.LiesProjekt(idProjekt))
        {
            // The consumer is marked as seen before the profile check, so each consumer is judged
            // only by its first assignment and later duplicates are skipped even when that check
            // failed. Each IstLadeprofil call is a separate query.
            if (!gesehen.Add(z.m_ID_Stromverbraucher)) continue;
            if (!IstLadeprofil(z.m_ID_Stromverbraucher, false)) continue;
            // Die Zuordnung trägt ihren Namen nicht immer; dann gilt der des Stromverbrauchers.
            string name = string.IsNullOrEmpty(z.m_szVerbraucher) ? Kopf(z.m_ID_Stromverbraucher, false)?.Bezeichner ?? "" : z.m_szVerbraucher;
            // Calendar and holiday building are taken from that same first assignment and may be
            // null.
            treffer.Add(new Zuordnung(z.m_ID_Stromverbraucher, name,
                                      z.ID_Betriebskalender, z.ID_Gebaeude_Ferien));
        }
        return treffer;
    }

    /// <summary>Tagesarten des Betriebskalenders einer Zuordnung; ohne Kalender
    /// <see cref="Ladekalender.Ohne"/>.</summary>
    private static Ladekalender KalenderDerZuordnung(int idProjekt, int? idKalender, int? idGebaeude,
                                                      Gemeinjahrkalender raster)
    {
        // A missing or non-positive calendar ID, or a calendar that cannot be read, falls back to
        // Ladekalender.Ohne.
        if (!idKalender.HasValue || idKalender.Value <= 0) return Ladekalender.Ohne;
        Betriebskalender? k = BetriebskalenderCtrl.Lies(idKalender.Value);
        if (k == null) return Ladekalender.Ohne;
        // The read calendar is replaced by the result of WirksamerKalender for this project and
        // building; its out value is discarded. Day types are then computed against the project's
        // raster, so the raster must come from the same project.
        k = BetriebskalenderCtrl.WirksamerKalender(k, idProjekt, idGebaeude, out _);
        return new Ladekalender(k.Tagesarten(raster), k.FeiertagWieSonntag, k.FerienWieSonntag);
    }

    /// <summary>
    /// Gruppenliste eines Projekts für die Fahrplanberechnung, sortiert nach Rang und
    /// bei gleichem Rang nach der ID der Gruppe.
    /// </summary>
    public static Ladeeingang GruppenDesProjekts(int idProjekt)
    {
        // Each listed consumer already has a child row, yet Laden may still return null, for
        // instance when the standing-time table is missing.
        List<Zuordnung> zeilen = ZuordnungenMitLadeprofil(idProjekt);
        // With no profiled assignment the result has W0 0 and no groups, and neither raster nor
        // sources are read.
        if (zeilen.Count == 0) return new Ladeeingang(0, Array.Empty<LadegruppeImLauf>());
        Gemeinjahrkalender raster = Konditionierungdatenweg.Raster(idProjekt);
        Ladequellen quellen = Projektquellen(idProjekt);
        List<LadegruppeImLauf> gruppen = new();
        foreach (Zuordnung z in zeilen)
        {
            // The raster and the sources are read once per project and shared by all groups; a
            // profile that loads as null is skipped silently.
            LadeprofilModel? m = Laden(z.IdStromverbraucher, false);
            if (m == null) continue;
            // Eine Quelle zählt nur, wenn das Profil sie erlaubt und das Projekt sie hat.
            Ladegruppe g = m.ZuLadegruppe(z.Bezeichner, z.IdStromverbraucher,
                m.Quelle_PV && quellen.HatPv,
                m.Quelle_BHKW && quellen.HatBhkw);
            // Each group is paired with the day-type calendar of its own assignment, so two
            // consumers in one project can charge under different calendars.
            gruppen.Add(new LadegruppeImLauf(g, KalenderDerZuordnung(
                idProjekt, z.IdKalender, z.IdGebaeudeFerien, raster)));
        }
        // Nach Rang, gleicher Rang nach der ID der Gruppe.
        gruppen.Sort((a, b) => a.Gruppe.Rang != b.Gruppe.Rang
            ? a.Gruppe.Rang.CompareTo(b.Gruppe.Rang)
            : a.Gruppe.Id.CompareTo(b.Gruppe.Id));
        // Example of the ordering: (Rang 2, Id 5), (Rang 1, Id 9), (Rang 2, Id 3) become (1, 9),
        // (2, 3), (2, 5). W0 of the raster is passed on with the groups.
        return new Ladeeingang(raster.W0, gruppen);
    }

    /// <summary>
    /// Builds the timetable of a single profile for the sum derivation. The calendar comes from the
    /// consumer's first assignment in the project; with a non-positive project or consumer ID, or
    /// no matching assignment, Ladekalender.Ohne applies.
    /// </summary>
    private static Ladefahrplan Fahrplan(LadeprofilModel m, int idProjekt, int idSv)
    {
        Gemeinjahrkalender raster = Konditionierungdatenweg.Raster(idProjekt);
        Ladekalender kalender = Ladekalender.Ohne;
        if (idProjekt > 0 && idSv > 0)
        {
            Z_ProjektStromverbraucherModel? z = Z_ProjektStromverbraucherCtrl.LiesProjekt(idProjekt)
                .FirstOrDefault(x => x.m_ID_Stromverbraucher == idSv);
            if (z != null)
                kalender = KalenderDerZuordnung(idProjekt, z.ID_Betriebskalender,
                                                z.ID_Gebaeude_Ferien, raster);
        }
        // The group gets an empty name and is built through the ZuLadegruppe overload without
        // source arguments, unlike the groups built in GruppenDesProjekts.
        return Ladefahrplan.Bauen(m.ZuLadegruppe("", idSv), kalender.Tagesarten, raster.W0,
                                  kalender.FeiertagWieSonntag, kalender.FerienWieSonntag);
    }

    /// <summary>
    /// Die Fahrenergie aller Ankünfte des Fahrplans, geteilt durch den Wirkungsgrad,
    /// in Kilowattstunden. Ohne positiven Wirkungsgrad ergibt sie 0.
    /// </summary>
    public static double SummeAbleiten(LadeprofilModel m, int idProjekt, int idStromverbraucher)
    {
        // The negated comparison also returns 0 for a NaN efficiency, not only for 0 or negative
        // values, and in that case no timetable is built.
        if (m == null) throw new ArgumentNullException(nameof(m));
        if (!(m.Wirkungsgrad > 0)) return 0;
        Ladefahrplan f = Fahrplan(m, idProjekt, idStromverbraucher);
        double v = 0;
        // Example: arrival energies of 10 and 8 kWh at efficiency 0.9 give (10 + 8) / 0.9 = 20
        // kWh. The sum depends on the project through its raster and calendar, so the same model
        // can sum differently in two projects.
        foreach (double e in f.FahrenergieBeiAnkunftKwh) v += e;
        return v / m.Wirkungsgrad;   // Kilowattstunden
    }

    // ---- Prüfung ----------------------------------------------------------------

    /// <summary>
    /// Alle Befunde eines Profils, Fehler und Hinweise. <c>quellen</c> null überspringt die
    /// Quellenbefunde (Katalog); das Projekt übergibt seine Anlagen.
    /// </summary>
    public static IReadOnlyList<Ladebefund> Pruefen(LadeprofilModel m, int idProjekt)
        => Pruefen(m, idProjekt > 0 ? Projektquellen(idProjekt) : null);

    /// <summary>
    /// Collects all findings without stopping at the first error, so a form can show every problem
    /// at once. A null quellen skips only the two project-source hints at the end; the
    /// profile-level source checks always run.
    /// </summary>
    public static IReadOnlyList<Ladebefund> Pruefen(LadeprofilModel m, Ladequellen? quellen)
    {
        if (m == null) throw new ArgumentNullException(nameof(m));
        List<Ladebefund> b = new();

        // Fehler can name a field; Hinweis never does. Both append to the one list b that Pruefen
        // returns.
        void Fehler(Ladebefundcode c, string? feld = null, int? zeile = null, int? zweite = null,
                    double? w1 = null, double? w2 = null)
            => b.Add(new Ladebefund(Ladebefundart.Fehler, c, feld, zeile, zweite, w1, w2));
        void Hinweis(Ladebefundcode c, int? zeile = null, double? w1 = null, double? w2 = null,
                     int? zweite = null)
            => b.Add(new Ladebefund(Ladebefundart.Hinweis, c, null, zeile, zweite, w1, w2));
        // Only finite numbers pass; NaN and both infinities fail every range check below.
        static bool ZahlImBereich(double wert)
            => !double.IsNaN(wert) && !double.IsInfinity(wert);
        // Pflichtzahl in [min, max].
        void Pflicht(string feld, double wert, double min, double max)
        {
            // Both bounds are inclusive, and an out-of-range or non-finite value is reported with
            // the value itself as the first number.
            if (!ZahlImBereich(wert) || wert < min || wert > max)
                Fehler(Ladebefundcode.VORGABE, feld, null, null, wert);
        }
        // Vorgabenzahl, muss positiv sein.
        void Vorgabe(string feld, double wert)
        {
            // Strictly positive: 0 fails just like a negative value.
            if (!ZahlImBereich(wert) || !(wert > 0))
                Fehler(Ladebefundcode.VORGABE, feld, null, null, wert);
        }

        // Example: Anzahl 0 or 501 gives a VORGABE error naming Anzahl; 1 and 500 pass.
        Pflicht("Anzahl", m.Anzahl, 1, 500);
        Vorgabe("Kapazitaet_kWh", m.Kapazitaet_kWh);
        Vorgabe("Ladeleistung_Max_kW", m.Ladeleistung_Max_kW);
        Pflicht("Ladeleistung_Min_kW", m.Ladeleistung_Min_kW, 0, double.MaxValue);
        // Efficiency must lie in [0.5, 1], e.g. 0.45 fails; this also keeps the division in
        // SummeAbleiten away from zero.
        Pflicht("Wirkungsgrad", m.Wirkungsgrad, 0.5, 1);
        Vorgabe("Verbrauch_kWh_100km", m.Verbrauch_kWh_100km);
        // A fixed limit is checked only when one is set; null means none is set.
        if (m.Leistungsgrenze_kW.HasValue) Vorgabe("Leistungsgrenze_kW", m.Leistungsgrenze_kW.Value);
        Pflicht("Prognose_Abschlag", m.Prognose_Abschlag, 0, 90);
        // Example for the quarter-hour rule that follows: 1.25 h × 4 = 5 passes, 1.3 h × 4 = 5.2
        // fails. A value such as 13.1 h breaks both the range and the grid and gives two VORGABE
        // findings.
        Pflicht("Sicherheitszeit_h", m.Sicherheitszeit_h, 0, 12);
        // Sicherheitszeit in ganzen Viertelstunden.
        if (ZahlImBereich(m.Sicherheitszeit_h)
            && Math.Abs(m.Sicherheitszeit_h * 4 - Math.Round(m.Sicherheitszeit_h * 4)) > 1e-9)
            Fehler(Ladebefundcode.VORGABE, "Sicherheitszeit_h", null, null,
                   m.Sicherheitszeit_h);
        // Rang must be 1 to 99; it drives the group order in GruppenDesProjekts.
        Pflicht("Rang", m.Rang, 1, 99);
        // Ladestände aufsteigend zwischen 0 und 100 %, Reserve höchstens 50 %.
        double lb = m.Ladestand_Reserve, ls = m.Ladestand_Sofort,
               lz = m.Ladestand_Ziel, lm = m.Ladestand_Max;
        // All four charge levels share one LADESTAND_REIHE finding. Example: 10, 20, 80, 100
        // passes; 10, 30, 20, 100 fails the order; 60, 60, 80, 100 keeps the order but fails
        // because the reserve exceeds 50.
        if (!ZahlImBereich(lb) || !ZahlImBereich(ls) || !ZahlImBereich(lz) || !ZahlImBereich(lm)
            || !(0 <= lb && lb <= ls && ls <= lz && lz <= lm && lm <= 100) || lb > 50)
            Fehler(Ladebefundcode.LADESTAND_REIHE);

        // Leistung, Quellen, Modus.
        if (m.Ladeleistung_Min_kW > m.Ladeleistung_Max_kW)
            Fehler(Ladebefundcode.LEISTUNGSREIHEN, null, null, null, m.Ladeleistung_Min_kW,
                   m.Ladeleistung_Max_kW);
        // Both sources switched off is an error in every mode; NUR_PV also needs the PV flag
        // itself.
        if (!m.Quelle_PV && !m.Quelle_BHKW)
            Fehler(Ladebefundcode.KEINE_QUELLE);
        if (m.Lademodus == Lademodus.NUR_PV && !m.Quelle_PV)
            Fehler(Ladebefundcode.MODUS_PV);

        // Standzeiten: höchstens 21, jeder Satz im Raster, mit Dauer, ohne Überlappung.
        const int W = LadeFestwerte.VIERTEL_JE_WOCHE;
        // A null list is treated as empty. Too many sets is reported, yet every set is still
        // checked one by one.
        List<LadestandzeitModel> sz = m.Standzeiten ?? new List<LadestandzeitModel>();
        if (sz.Count > LadeFestwerte.STANDZEITEN_MAX)
            Fehler(Ladebefundcode.ZU_VIELE_SAETZE, null, null, null, sz.Count);
        // One occupancy mask per set; invalid sets keep a null slot and are left out of gueltige,
        // so the later loops only read masks that exist.
        bool[][] sw = new bool[sz.Count][];
        List<int> gueltige = new List<int>();   // Indizes der fachlich gültigen Sätze
        for (int i = 0; i < sz.Count; i++)
        {
            LadestandzeitModel? s = sz[i];
            int satz = i + 1;
            // Set numbers in findings are 1-based. A null set or one outside the raster ends its
            // checks at this point.
            if (s == null || !s.ImRaster)
            {
                Fehler(Ladebefundcode.SZ_RASTER, null, satz);
                sw[i] = null!;
                continue;
            }
            // A bad distance is reported, but the set still counts as valid for the overlap and
            // feasibility checks.
            if (!ZahlImBereich(s.Fahrstrecke_km) || s.Fahrstrecke_km < 0)
                Fehler(Ladebefundcode.VORGABE, "Fahrstrecke_km", satz, null, s.Fahrstrecke_km);
            Standzeit st = s.ZuStandzeit();
            // A zero-length standing time gets SZ_DAUER and no mask.
            if (st.DauerViertel == 0)
            {
                Fehler(Ladebefundcode.SZ_DAUER, null, satz);
                sw[i] = null!;
                continue;
            }
            bool[] belegt = new bool[W];
            // Quarters wrap around the end of the week, e.g. arrival in the last quarter with a
            // duration of 2 occupies the last and the first quarter.
            for (int v = 0; v < st.DauerViertel; v++) belegt[(st.AnkunftWoche + v) % W] = true;
            sw[i] = belegt;
            gueltige.Add(i);
        }
        // Gegenseitige Überlappung der gültigen Sätze.
        for (int a = 0; a < gueltige.Count; a++)
            for (int v = a + 1; v < gueltige.Count; v++)
            {
                // Each unordered pair is checked once, and the break after the first shared
                // quarter keeps it to at most one overlap finding per pair, numbered by the
                // earlier and the later set.
                bool[] A = sw[gueltige[a]], B = sw[gueltige[v]];
                for (int w = 0; w < W; w++)
                    if (A[w] && B[w])
                    {
                        Fehler(Ladebefundcode.SZ_UEBERLAPPUNG, null, gueltige[a] + 1,
                               gueltige[v] + 1);
                        break;
                    }
            }
        // Hinweis, wenn eine Standzeit genau dort endet, wo eine andere beginnt.
        for (int a = 0; a < gueltige.Count; a++)
            for (int v = 0; v < gueltige.Count; v++)
            {
                // Ordered pairs are checked, so the hint names the set that ends first and the set
                // that starts there. Example: set 1 from quarter 10 for 4 quarters ends at 14; if
                // set 2 arrives at 14, the hint (1, 2) is added.
                if (a == v) continue;
                Standzeit A = sz[gueltige[a]].ZuStandzeit(), B = sz[gueltige[v]].ZuStandzeit();
                if ((A.AnkunftWoche + A.DauerViertel) % W == B.AnkunftWoche % W)
                    Hinweis(Ladebefundcode.SZ_SONDERSTROM, gueltige[a] + 1,
                            null, null, gueltige[v] + 1);
            }

        // Leistungsgrenzen: höchstens 21, jeder Satz im Raster; außer in den Modi Min-PV
        // und Sofort ein Hinweis bei einer Grenze unter der Mindestleistung.
        List<LadeleistungsgrenzeModel> gz = m.Leistungsgrenzen ?? new List<LadeleistungsgrenzeModel>();
        // The limit sets follow the same count rule, again without stopping the per-set checks.
        if (gz.Count > LadeFestwerte.GRENZFENSTER_MAX)
            Fehler(Ladebefundcode.GZ_ZU_VIELE, null, null, null, gz.Count);
        for (int i = 0; i < gz.Count; i++)
        {
            LadeleistungsgrenzeModel? g = gz[i];
            int satz = i + 1;
            // A null limit or one outside the raster is an error naming Grenze_kW. A valid limit
            // below the minimum power only gives a hint, and never in MIN_PV or SOFORT mode.
            if (g == null || !g.ImRaster)
                Fehler(Ladebefundcode.GZ_RASTER, "Grenze_kW", satz);
            else if (m.Lademodus != Lademodus.MIN_PV && m.Lademodus != Lademodus.SOFORT
                && g.Grenze_kW < m.Ladeleistung_Min_kW)
                Hinweis(Ladebefundcode.GZ_UNTER_MIN, satz, g.Grenze_kW, m.Ladeleistung_Min_kW);
        }

        // The feasibility hints need these four values positive, since they feed the group power
        // and the energy formula; otherwise they are skipped without a finding.
        if (m.Anzahl >= 1 && m.Ladeleistung_Max_kW > 0 && m.Wirkungsgrad > 0
            && m.Verbrauch_kWh_100km > 0)
        {
            // The group power comes from the model's own ZuLadegruppe with an empty name and is
            // the same for every set.
            double p = m.ZuLadegruppe("").GruppenleistungKw;
            foreach (int i in gueltige)
            {
                Standzeit st = sz[i].ZuStandzeit();
                double dauer = st.DauerViertel * 0.25;
                // Example: Anzahl 2, 100 km, 20 kWh/100 km gives 40 kWh; with power 11 kW,
                // efficiency 0.9 and 2 h of standing time only 19.8 kWh fit, so 40 > 19.81 raises
                // FAHRTAG_ZU_SCHMAL. The 0.01 kWh margin keeps near-equal values quiet.
                double v = m.Anzahl * Math.Max(0, st.FahrstreckeKm)
                              * m.Verbrauch_kWh_100km / 100;   // kWh
                if (v > p * m.Wirkungsgrad * dauer + 0.01)
                    Hinweis(Ladebefundcode.FAHRTAG_ZU_SCHMAL, i + 1, p, v);
                // The safety time is compared with the standing time only in the default mode.
                if (m.Lademodus == default(Lademodus) && m.Sicherheitszeit_h > dauer)
                    Hinweis(Ladebefundcode.SI_ZU_KURZ_fuer_TAG, i + 1, m.Sicherheitszeit_h, dauer);
            }
        }

        // Quellen des Projekts.
        if (quellen != null)
        {
            // A source counts as usable only when the project has it and the profile allows it.
            bool pvNutzbar = quellen.HatPv && m.Quelle_PV;
            bool bhkwNutzbar = quellen.HatBhkw && m.Quelle_BHKW;
            // Default and MIN_PV modes warn when neither source is usable; NUR_PV warns when the
            // project has no PV, whatever the profile flag says.
            if ((m.Lademodus == default(Lademodus) || m.Lademodus == Lademodus.MIN_PV)
                && !pvNutzbar && !bhkwNutzbar)
                Hinweis(Ladebefundcode.HP_NICHT_LADBAR, null, null, null);
            if (m.Lademodus == Lademodus.NUR_PV && !quellen.HatPv)
                Hinweis(Ladebefundcode.PV_NICHT_LADBAR, null, null, null);
        }
        return b;
    }

    /// <summary>
    /// Hints never block a save; only a finding of type Fehler does.
    /// </summary>
    private static bool HatFehler(IReadOnlyList<Ladebefund> b)
        => b.Any(x => x.Art == Ladebefundart.Fehler);

    /// <summary>
    /// A single-error result with no sum and ID 0, used when no validation could run at all.
    /// </summary>
    private static Ladespeicherergebnis Abgelehnt(Ladebefundcode c)
        => new(false, new[] { new Ladebefund(Ladebefundart.Fehler, c) }, null, 0);

    /// <summary>
    /// Vorschau der Ladeabdeckung je Viertelstunde der Woche: ab jedem Standzeitbeginn wird
    /// der Bedarf der Fahrt mit der Gruppenleistung nachgeladen, als Leistung in Kilowatt.
    /// </summary>
    public static Ladevorschau Vorschau(LadeprofilModel m, int idProjekt)
    {
        // This works on the in-memory model only and reads nothing apart from the SummeAbleiten
        // call at the end.
        if (m == null) throw new ArgumentNullException(nameof(m));
        Ladegruppe g = m.ZuLadegruppe("", m.IdStromverbraucher);
        double[] abdeckung = new double[LadeFestwerte.VIERTEL_JE_WOCHE];
        double gruppenbedarf = 0;
        int fehlstarts = 0;
        double gruppenleistung = g.GruppenleistungKw;
        // The union of all standing times; recharging may run on into an adjacent standing time
        // but stops at the first free quarter.
        bool[] grundbelegung = new bool[LadeFestwerte.VIERTEL_JE_WOCHE];
        foreach (Standzeit s in g.Standzeiten)
            for (int v = 0; v < s.DauerViertel; v++) grundbelegung[(s.AnkunftWoche + v) % LadeFestwerte.VIERTEL_JE_WOCHE] = true;
        foreach (Standzeit s in g.Standzeiten)
        {
            if (s.DauerViertel == 0) continue;
            int anfang = s.AnkunftWoche;
            // A standing time whose preceding quarter is already occupied continues an earlier one
            // and is not counted as a new start; the added week length keeps the index valid for
            // arrival 0, which checks the last quarter of the week.
            if (grundbelegung[(anfang - 1 + LadeFestwerte.VIERTEL_JE_WOCHE) % LadeFestwerte.VIERTEL_JE_WOCHE]) continue;   // kein Erststart
            // Counts the standing times that begin after a free quarter, and only their trip
            // energy enters gruppenbedarf.
            fehlstarts++;
            double e = g.Anzahl * Math.Max(0, s.FahrstreckeKm)
                          * g.VerbrauchKwhJe100Km / 100;   // kWh
            gruppenbedarf += e;
            // With no positive efficiency rest is 0 and nothing is charged, yet the energy still
            // counts toward gruppenbedarf.
            double rest = g.Wirkungsgrad > 0 ? e / g.Wirkungsgrad : 0;   // kWh
            // The loop ends when the energy is covered, the group power is not positive, a free
            // quarter follows, or after one whole week.
            for (int v = 0; v < LadeFestwerte.VIERTEL_JE_WOCHE && rest > 1e-12 && gruppenleistung > 0; v++)
            {
                int feld = (anfang + v) % LadeFestwerte.VIERTEL_JE_WOCHE;
                if (!grundbelegung[feld]) break;
                // Example: 11 kW can move 2.75 kWh per quarter; a need of 5 kWh puts 11 kW into
                // the first quarter and 2.25 / 0.25 = 9 kW into the second. Overlapping recharges
                // add up in the same quarter.
                double knoten = Math.Min(rest, gruppenleistung * 0.25);   // kWh je Viertelstunde
                abdeckung[feld] += knoten / 0.25;                   // kW
                rest -= knoten;
            }
        }
        // The first value comes from the calendar-based timetable, while gruppenbedarf is the raw
        // trip energy of the first starts, so the two can differ.
        return new Ladevorschau(SummeAbleiten(m, idProjekt, m.IdStromverbraucher),
                                gruppenbedarf, abdeckung, fehlstarts);
    }

    // ---- Schreiben ---------------------------------------------------------------

    private static object W(object? o) => o ?? DBNull.Value;

    /// <summary>Die Fachwerte eines Profils, gleiches Gerüst für Insert und Update.</summary>
    private static object[] Fachwerte(LadeprofilModel m)
        => new object[]
        {
            m.Anzahl, m.Kapazitaet_kWh, m.Ladeleistung_Max_kW, m.Ladeleistung_Min_kW,
            m.Wirkungsgrad, m.Verbrauch_kWh_100km, W(m.Leistungsgrenze_kW),
            m.Ladestand_Reserve, m.Ladestand_Sofort, m.Ladestand_Ziel, m.Ladestand_Max,
            LadeprofilSchema.Schluessel(m.Lademodus), m.Prognose_Abschlag, m.Sicherheitszeit_h,
            m.Quelle_BHKW ? 1 : 0, m.Quelle_PV ? 1 : 0, m.Speicher_Erlaubt ? 1 : 0, m.Rang
        };

    /// <summary>
    /// Schreibt Kindsatz, Standzeiten, Leistungsgrenzen und Monatswerte eines
    /// Stromverbrauchers im Vorgang <paramref name="v"/>. Rückgabe die ID des Kindsatzes.
    /// </summary>
    internal static int Schreiben(DbVorgang v, bool katalog, int idSv, LadeprofilModel m)
    {
        // --- Kindsatz -----------------------------------------------------------
        string tab = Q(Kindtabelle(katalog));
        // Every statement below runs on v, so the lookup sees rows written earlier in the same
        // transaction.
        string kv = Q("ID_Stromverbraucher");

        // The existing child row is found by consumer ID; its presence decides between UPDATE and
        // INSERT.
        object? vorhanden = v.Skalar(
            "SELECT " + Q("ID") + " FROM " + tab + " WHERE " + kv + " = ?",
            new DbParam("?", idSv));

        // The parameters are positional, so Fachwerte must list its values in exactly the order of
        // LadeprofilSchema.Fachspalten.
        object[] werte = Fachwerte(m);

        int idLaden;
        // Update path: the child row keeps its ID, so standing times and limits can be reattached
        // to it below.
        if (vorhanden != null && vorhanden != DBNull.Value)
        {
            idLaden = Convert.ToInt32(vorhanden, CultureInfo.InvariantCulture);
            // The parameter order is the Fachwerte values for the SET list, then the row ID for
            // WHERE.
            List<DbParam> pm = werte.Select(o => new DbParam("?", o)).ToList();
            pm.Add(new DbParam("?", idLaden));
            v.Ausfuehren(
                "UPDATE " + tab + " SET "
                + string.Join(", ", LadeprofilSchema.Fachspalten.Select(c => Q(c) + " = ?"))
                + " WHERE " + Q("ID") + " = ?", pm.ToArray());
        }
        else
        {
            // Insert path: the consumer column comes first, matched by idSv ahead of the Fachwerte
            // values; EinfuegenUndId returns the new child ID.
            List<string> spalten = new List<string> { kv };
            spalten.AddRange(LadeprofilSchema.Fachspalten.Select(Q));
            List<DbParam> pm = new List<DbParam> { new DbParam("?", idSv) };
            pm.AddRange(werte.Select(o => new DbParam("?", o)));
            idLaden = v.EinfuegenUndId(
                "INSERT INTO " + tab + " (" + string.Join(", ", spalten) + ") VALUES ("
                + string.Join(", ", spalten.Select(_ => "?")) + ")", pm.ToArray());
        }

        // --- Standzeiten: voll ersetzen ---
        string tz = Q(Standzeittabelle(katalog));
        // Standing times are fully replaced: all old rows of the child are deleted first, so rows
        // removed in the editor disappear.
        v.Ausfuehren("DELETE FROM " + tz + " WHERE " + Q("ID_Laden") + " = ?",
                     new DbParam("?", idLaden));
        string zspalten = Q("ID_Laden") + ", " + string.Join(", ", LadestandzeitSchema.Fachspalten.Select(Q));
        // The placeholder count is the schema column count plus one for ID_Laden; it has to match
        // the seven parameters passed per row below.
        string zplatz = string.Join(", ", Enumerable.Repeat("?", LadestandzeitSchema.Fachspalten.Length + 1));
        int rang = 0;
        // Ranks are renumbered 1, 2, 3 in list order, skipping null entries, e.g. [A, null, B]
        // gives A rank 1 and B rank 2; the model's own Id and Rang of a standing time are not
        // written.
        foreach (LadestandzeitModel? s in m.Standzeiten ?? new List<LadestandzeitModel>())
        {
            if (s == null) continue;   // leere Zeile im Editor, kein Satz
            rang++;
            v.Ausfuehren(
                "INSERT INTO " + tz + " (" + zspalten + ") VALUES (" + zplatz + ")",
                new DbParam("?", idLaden), new DbParam("?", rang),
                new DbParam("?", s.Ankunft_Tag), new DbParam("?", s.Ankunft_Minute),
                new DbParam("?", s.Abfahrt_Tag), new DbParam("?", s.Abfahrt_Minute),
                new DbParam("?", s.Fahrstrecke_km));
        }

        // --- Leistungsgrenzen: dasselbe Gerüst, nur wenn die Tabelle da ist ---
        if (AusbauVorhanden())
        {
            // Limits use the same delete-and-reinsert scheme on the optional table, with their own
            // running rank.
            string tg = Q(Grenztabelle(katalog));
            v.Ausfuehren("DELETE FROM " + tg + " WHERE " + Q("ID_Laden") + " = ?",
                         new DbParam("?", idLaden));
            string gspalten = Q("ID_Laden") + ", " + string.Join(", ", LadeprofilAusbauSchema.Fachspalten.Select(Q));
            string gplatz = string.Join(", ", Enumerable.Repeat("?", LadeprofilAusbauSchema.Fachspalten.Length + 1));
            int grang = 0;
            foreach (LadeleistungsgrenzeModel? g in m.Leistungsgrenzen ?? new List<LadeleistungsgrenzeModel>())
            {
                if (g == null) continue;
                grang++;
                v.Ausfuehren(
                    "INSERT INTO " + tg + " (" + gspalten + ") VALUES (" + gplatz + ")",
                    new DbParam("?", idLaden), new DbParam("?", grang),
                    new DbParam("?", g.Tag_Von), new DbParam("?", g.Tag_Bis),
                    new DbParam("?", g.Stunde_Von), new DbParam("?", g.Stunde_Bis),
                    new DbParam("?", g.Grenze_kW));
            }
        }

        // --- Monatswerte am Kopf ---
        if (m.Monatswerte != null && m.Monatswerte.Length == 12)
        {
            // Monthly values are written only for an array of exactly 12; otherwise the head
            // columns are left untouched. The twelve month parameters come first, then the head
            // ID.
            List<DbParam> pm = new List<DbParam>();
            for (int i = 0; i < 12; i++) pm.Add(new DbParam("?", m.Monatswerte[i]));
            pm.Add(new DbParam("?", idSv));
            v.Ausfuehren(
                "UPDATE " + Q(Kopftabelle(katalog)) + " SET "
                + string.Join(", ", Enumerable.Range(1, 12).Select(i =>
                    Q("Monat_" + i.ToString(CultureInfo.InvariantCulture)) + " = ?"))
                + " WHERE " + Q("ID") + " = ?", pm.ToArray());
        }
        // The child ID is returned both for an updated and for a newly inserted row.
        return idLaden;
    }

    /// <summary>
    /// The assignment stores Summe in megawatt hours, while all sums in this class are kilowatt
    /// hours.
    /// </summary>
    private static double SummeDerZuordnungMwh(double summeKwh)
        => Energieeinheit.KWh.NachMWh(summeKwh);

    /// <summary>Schreibt die Summe in Megawattstunden in die Zuordnung und markiert das
    /// Projekt als geändert.</summary>
    private static void SummeSchreiben(DbVorgang v, int idProjekt, int idSv, double summe)
    {
        // Updates every assignment row of this consumer in this project.
        int n = v.Ausfuehren(
            "UPDATE Z_Projekt_Stromverbraucher SET Summe = ? "
            + "WHERE ID_Projekt = ? AND ID_Stromverbraucher = ?",
            new DbParam("?", SummeDerZuordnungMwh(summe)), new DbParam("?", idProjekt),
            new DbParam("?", idSv));
        // Only a negative row count throws; zero updated rows pass silently.
        if (n < 0)
            throw new InvalidOperationException(
                WindowsFormsApplication1.MyResource.Resource.LAD_FEHLER_SUMME_SCHREIBEN);
        // The project is marked as changed inside a Vorgangsklammer scope bound to v, which ends
        // with the using block.
        using (Vorgangsklammer.Halter _ = Vorgangsklammer.Setzen(v))
            MerkmalUebernahmeCtrl.MarkiereProjektGeaendert(idProjekt);
    }

    /// <summary>Projektkopf eines Stromverbrauchers: ID_Projekt und Bezeichner; null, wenn der
    /// Kopf fehlt.</summary>
    private static (int IdProjekt, string Bezeichner)? Projektkopf(int idSv)
    {
        // Reads the project head outside any transaction; a null ID_Projekt becomes 0 through
        // Ganz.
        DataTable? t = DataRepository.GetDataTable(
            "SELECT " + Q("ID_Projekt") + ", " + Q("Bezeichner") + " FROM " + Q(TAB_KOPF_PROJEKT)
            + " WHERE " + Q("ID") + " = ?", new DbParam("?", idSv));
        if (t == null || t.Rows.Count == 0) return null;
        return (Ganz(t.Rows[0]["ID_Projekt"]), Text(t.Rows[0]["Bezeichner"]) ?? "");
    }

    /// <summary>
    /// Speicherung eines Ladeprofils. Fehlerbefunde brechen ohne Schreiben ab.
    /// </summary>
    public static Ladespeicherergebnis Speichern(
        int idStromverbraucher, bool katalog, LadeprofilModel m)
    {
        // Ohne Bezeichner und Beschreibung bleibt der Kopf unverändert.
        return Speichern(idStromverbraucher, katalog, m, null, null);
    }

    /// <summary>
    /// Speicherung eines Ladeprofils einschließlich Bezeichner und Beschreibung, wenn ein
    /// Bezeichner mitgegeben wird. Eine ausgelieferte Katalogvorlage wird nicht
    /// überschrieben. Im Projekt wird die Summe neu abgeleitet und in die Zuordnung
    /// geschrieben; alles in einem Vorgang.
    /// </summary>
    public static Ladespeicherergebnis Speichern(
        int idStromverbraucher, bool katalog, LadeprofilModel m,
        string? bezeichner, string? beschreibung)
    {
        // Validation, the catalog lock and the existence of the head are all settled before any
        // transaction opens.
        if (m == null) throw new ArgumentNullException(nameof(m));
        // Without the schema nothing is read or written.
        if (!SchemaVorhanden()) return Abgelehnt(Ladebefundcode.SCHEMA_FEHLT);
        int idProjekt = 0;
        // In the catalog only a ReadOnly value of exactly 1 blocks the save; a missing row or a
        // DBNull value is reported as a missing head.
        if (katalog)
        {
            // Eine bereits ausgelieferte Vorlage wird nicht überschrieben.
            object? ro = DataRepository.ExecuteScalar(
                "SELECT \"ReadOnly\" FROM " + Q(TAB_KOPF_STAMM) + " WHERE \"ID\" = ?",
                new DbParam("?", idStromverbraucher));
            if (ro == null || ro == DBNull.Value)
                return Abgelehnt(Ladebefundcode.KOPF_FEHLT);
            if (Convert.ToInt64(ro, CultureInfo.InvariantCulture) == 1)
                return Abgelehnt(Ladebefundcode.AUSGELIEFERT);
        }
        else
        {
            // In the project the head supplies the project ID used for the sources, the sum and
            // the assignment update.
            var kopf = Projektkopf(idStromverbraucher);
            if (!kopf.HasValue) return Abgelehnt(Ladebefundcode.KOPF_FEHLT);
            idProjekt = kopf.Value.IdProjekt;
        }

        // The catalog is checked without project sources; the project passes its plants.
        IReadOnlyList<Ladebefund> befunde = Pruefen(
            m, katalog ? null : Projektquellen(idProjekt));

        // Bezeichner und Beschreibung, nur soweit die Angabe sie mitgibt.
        string? neu = bezeichner?.Trim();
        if (neu != null)
            befunde = befunde.Concat(KopfPruefen(
                neu, beschreibung, katalog, idProjekt, idStromverbraucher)).ToList();
        // On any error nothing is written; this result carries the consumer ID and the findings,
        // unlike Abgelehnt, which returns ID 0.
        if (HatFehler(befunde))
            return new Ladespeicherergebnis(false, befunde, null, idStromverbraucher);

        // The sum is derived from the model in memory before writing, and only for project
        // profiles; the catalog result carries a null sum.
        double? summe = katalog ? (double?)null : SummeAbleiten(m, idProjekt, idStromverbraucher);
        // Write order: head name, then profile, then sum, all in one transaction, so a failure in
        // any step leaves no partial profile.
        using (DbVorgang v = DataRepository.Vorgang())
        {
            try
            {
                if (neu != null)
                    KopfSchreiben(v, katalog, idStromverbraucher, neu, beschreibung);
                Schreiben(v, katalog, idStromverbraucher, m);

                if (summe.HasValue) SummeSchreiben(v, idProjekt, idStromverbraucher, summe.Value);
                v.Commit();
            }
            catch
            {
                // The exception is rethrown after the rollback, so the caller sees it rather than
                // a failed result.
                v.Rollback();
                throw;
            }
        }
        // A successful result still carries all findings, including hints.
        return new Ladespeicherergebnis(true, befunde, summe, idStromverbraucher);
    }

    /// <summary>
    /// Speichert eine von Hand eingegebene Summe: die Fahrstrecken der Standzeiten werden so
    /// skaliert, dass das Profil diese Summe ergibt, dann Profil und Summe geschrieben.
    /// </summary>
    public static Ladespeicherergebnis SummeSetzen(int idStromverbraucher, double summeKwh)
    {
        // The stored profile is the base; only its distances change, and only after the checks
        // below pass.
        if (!SchemaVorhanden()) return Abgelehnt(Ladebefundcode.SCHEMA_FEHLT);
        var kopf = Projektkopf(idStromverbraucher);
        if (!kopf.HasValue) return Abgelehnt(Ladebefundcode.KOPF_FEHLT);
        int idProjekt = kopf.Value.IdProjekt;
        LadeprofilModel? m = Laden(idStromverbraucher, false);
        if (m == null) return Abgelehnt(Ladebefundcode.KEIN_LADEPROFIL);
        // The target sum is checked only after the profile has loaded, so a missing profile is
        // reported first.
        if (double.IsNaN(summeKwh) || double.IsInfinity(summeKwh) || summeKwh < 0)
            return new Ladespeicherergebnis(false,
                new[] { new Ladebefund(Ladebefundart.Fehler, Ladebefundcode.VORGABE, "Summe",
                                       null, null, summeKwh) }, null, 0);

        // Scales m in memory; a returned finding stops before any write.
        Ladebefund? b = SummeAnwenden(m, idProjekt, summeKwh);
        if (b != null) return new Ladespeicherergebnis(false, new[] { b }, null, 0);
        // The stored sum is recomputed from the scaled profile instead of taking summeKwh, so it
        // matches what the stored profile actually yields.
        double summe = SummeAbleiten(m, idProjekt, idStromverbraucher);
        // Die Monatswerte am Kopf bleiben unverändert.
        m.Monatswerte = null;
        using (DbVorgang v = DataRepository.Vorgang())
        {
            try
            {
                // Only the project context is written here, followed by the sum inside the same
                // transaction.
                Schreiben(v, false, idStromverbraucher, m);
                SummeSchreiben(v, idProjekt, idStromverbraucher, summe);
                v.Commit();
            }
            catch { v.Rollback(); throw; }
        }
        return new Ladespeicherergebnis(true, Array.Empty<Ladebefund>(), summe, idStromverbraucher);
    }

    /// <summary>
    /// Reine Umrechnung der Soll-Summe: das Profil im Speicher wird auf
    /// <paramref name="summeKwh"/> skaliert (verändertes Model). Bei ungültiger Eingabe
    /// oder einem Profil ohne Verbrauch gibt es einen Fehlerbefund. Kein Schreibpfad.
    /// </summary>
    public static Ladebefund? SummeAnwenden(LadeprofilModel m, int idProjekt, double summeKwh)
    {
        // The model is changed in place and nothing is written; SummeSetzen relies on that.
        if (m == null) throw new ArgumentNullException(nameof(m));
        if (double.IsNaN(summeKwh) || double.IsInfinity(summeKwh) || summeKwh < 0)
            return new Ladebefund(Ladebefundart.Fehler, Ladebefundcode.VORGABE, "Summe",
                                  null, null, summeKwh);
        int idSv = m.IdStromverbraucher;
        double rein = SummeAbleiten(m, idProjekt, idSv);
        // Example: a current sum of 2000 kWh and a target of 3000 kWh give f = 1.5, so 40 km
        // becomes 60 km. A target of 0 sets every distance to 0.
        if (rein > 0)     // Skalierung: alle Fahrstrecken mit demselben Faktor
        {
            double f = summeKwh / rein;
            foreach (LadestandzeitModel s in m.Standzeiten) s.Fahrstrecke_km *= f;
            return null;
        }
        // Null-Fall: alle Fahrstrecken auf 1 km setzen und daraus gleichmäßig skalieren;
        // ergibt auch das keinen Bedarf, bleiben die alten Werte.
        double[] alt = m.Standzeiten.Select(s => s.Fahrstrecke_km).ToArray();
        // Every distance is set to 1 km to measure the sum of a 1 km profile, e.g. 500 kWh; a
        // target of 1500 kWh then sets every distance to 3 km, so all distances end equal.
        foreach (LadestandzeitModel s in m.Standzeiten) s.Fahrstrecke_km = 1;
        double eins = SummeAbleiten(m, idProjekt, idSv);
        if (!(eins > 0))
        {
            // The saved distances are restored by index, so the model leaves unchanged when even 1
            // km yields no demand.
            for (int i = 0; i < alt.Length; i++) m.Standzeiten[i].Fahrstrecke_km = alt[i];
            return new Ladebefund(Ladebefundart.Fehler, Ladebefundcode.VERBRAUCH_NULL);
        }
        double g = summeKwh / eins;
        foreach (LadestandzeitModel s in m.Standzeiten) s.Fahrstrecke_km = g;
        return null;
    }

    /// <summary>
    /// Berechnet die Summe erneut und schreibt nur sie in die Zuordnung; Kindsatz und
    /// Standzeiten bleiben unberührt.
    /// </summary>
    public static Ladespeicherergebnis SummeAktualisieren(int idStromverbraucher)
    {
        // Rereads the stored profile and writes only the assignment sum, so monthly values, child
        // row and standing times stay untouched.
        if (!SchemaVorhanden()) return Abgelehnt(Ladebefundcode.SCHEMA_FEHLT);
        var kopf = Projektkopf(idStromverbraucher);
        if (!kopf.HasValue) return Abgelehnt(Ladebefundcode.KOPF_FEHLT);
        LadeprofilModel? m = Laden(idStromverbraucher, false);
        if (m == null) return Abgelehnt(Ladebefundcode.KEIN_LADEPROFIL);
        double summe = SummeAbleiten(m, kopf.Value.IdProjekt, idStromverbraucher);
        using (DbVorgang v = DataRepository.Vorgang())
        {
            try
            {
                SummeSchreiben(v, kopf.Value.IdProjekt, idStromverbraucher, summe);
                v.Commit();
            }
            catch { v.Rollback(); throw; }
        }
        return new Ladespeicherergebnis(true, Array.Empty<Ladebefund>(), summe, idStromverbraucher);
    }

    /// <summary>
    /// Legt einen Stromverbraucher mit Ladeprofil nach <paramref name="vorlage"/> im Projekt
    /// an: Kopf mit Monatswerten (ohne Vorlagenwerte je 1), Profil und Zuordnung mit Summe,
    /// in einem Vorgang.
    /// </summary>
    public static Ladespeicherergebnis Anlegen(
        int idProjekt, string bezeichner, LadeprofilModel vorlage,
        string? beschreibung = null)
    {
        // Fails with KOPF_FEHLT for a non-positive project or a blank name before any validation
        // runs.
        if (vorlage == null) throw new ArgumentNullException(nameof(vorlage));
        if (!SchemaVorhanden()) return Abgelehnt(Ladebefundcode.SCHEMA_FEHLT);
        if (idProjekt <= 0 || string.IsNullOrWhiteSpace(bezeichner))
            return Abgelehnt(Ladebefundcode.KOPF_FEHLT);
        // idSelbst 0 means the new name must differ from every head in the project.
        IReadOnlyList<Ladebefund> befunde = Pruefen(vorlage, Projektquellen(idProjekt))
            .Concat(KopfPruefen(bezeichner, beschreibung, false, idProjekt, 0)).ToList();
        if (HatFehler(befunde)) return new Ladespeicherergebnis(false, befunde, null, 0);

        // The head, the profile and the sum are built from a Kopie of the template.
        LadeprofilModel neu = vorlage.Kopie();
        if (neu.Monatswerte == null || neu.Monatswerte.Length != 12)
            neu.Monatswerte = Enumerable.Repeat(1.0, 12).ToArray();
        // With consumer ID 0 Fahrplan finds no assignment, so the sum is derived without a
        // day-type calendar.
        double summe = SummeAbleiten(neu, idProjekt, 0);
        string name = bezeichner.Trim();

        int idNeu;
        using (DbVorgang v = DataRepository.Vorgang())
        {
            try
            {
                // The head gets the project, the trimmed name, Typ as DBNull and the description,
                // with empty text stored as DBNull.
                List<string> kopfspalten = new()
                    { "\"ID_Projekt\"", "\"Bezeichner\"", "\"Typ\"", "\"Beschreibung\"" };
                List<DbParam> kopfwerte = new()
                {
                    new DbParam("?", idProjekt), new DbParam("?", name),
                    new DbParam("?", DBNull.Value),
                    new DbParam("?", string.IsNullOrEmpty(beschreibung) ? (object)DBNull.Value
                                                                        : beschreibung)
                };
                // The month columns are appended to the same insert, so the head has its monthly
                // values from the start.
                for (int i = 0; i < 12; i++)
                {
                    kopfspalten.Add("\"Monat_" + (i + 1).ToString(CultureInfo.InvariantCulture) + "\"");
                    kopfwerte.Add(new DbParam("?", neu.Monatswerte[i]));
                }
                // The new head ID becomes the consumer ID for the profile and for the assignment.
                idNeu = v.EinfuegenUndId(
                    "INSERT INTO " + Q(TAB_KOPF_PROJEKT) + " (" + string.Join(", ", kopfspalten)
                    + ") VALUES (" + string.Join(", ", kopfspalten.Select(_ => "?")) + ")",
                    kopfwerte.ToArray());
                // Die Monatswerte stehen schon im Kopf.
                neu.Monatswerte = null;
                Schreiben(v, false, idNeu, neu);
                // The assignment carries the same name and the sum converted to megawatt hours.
                v.Ausfuehren("INSERT INTO " + Q(TAB_ZUORDNUNG)
                    + " (\"ID_Projekt\", \"ID_Stromverbraucher\", \"Bezeichner\", \"Summe\")"
                    + " VALUES (?, ?, ?, ?)",
                    new DbParam("?", idProjekt), new DbParam("?", idNeu),
                    new DbParam("?", name), new DbParam("?", SummeDerZuordnungMwh(summe)));
                v.Commit();
            }
            catch { v.Rollback(); throw; }
        }
        // The change mark is set only after the commit, outside the transaction.
        MerkmalUebernahmeCtrl.MarkiereProjektGeaendert(idProjekt);
        return new Ladespeicherergebnis(true, befunde, summe, idNeu);
    }

    /// <summary>
    /// Prüft Bezeichner und Beschreibung: Bezeichner nicht leer, höchstens 80 Zeichen und
    /// nicht schon vergeben; Beschreibung höchstens 500 Zeichen. Gekürzt wird nie.
    /// </summary>
    /// <param name="katalog">true sucht im Katalog, sonst im Projekt
    /// <paramref name="idProjekt"/>.</param>
    /// <param name="idProjekt">0 im Katalog.</param>
    /// <param name="idSelbst">0 beim Anlegen.</param>
    public static IReadOnlyList<Ladebefund> KopfPruefen(
        string? bezeichner, string? beschreibung, bool katalog, int idProjekt, int idSelbst)
    {
        // All rules are checked without shortening any text, and several findings can be returned
        // together.
        List<Ladebefund> b = new();
        string name = (bezeichner ?? "").Trim();
        // The name rules are exclusive: the duplicate check runs only for a name of 1 to 80
        // characters after trimming.
        if (name.Length == 0)
            b.Add(new Ladebefund(Ladebefundart.Fehler, Ladebefundcode.BEZ_FEHLT,
                                 SPALTE_BEZEICHNER));
        else if (name.Length > 80)
            b.Add(new Ladebefund(Ladebefundart.Fehler, Ladebefundcode.BEZ_ZU_LANG,
                                 SPALTE_BEZEICHNER, null, null, 80));
        else if (NameBelegt(name, katalog, idProjekt, idSelbst))
            b.Add(new Ladebefund(Ladebefundart.Fehler, Ladebefundcode.BEZEICHNUNG_BELEGT,
                                 SPALTE_BEZEICHNER));
        // The description length is counted untrimmed; a null description passes.
        if ((beschreibung ?? "").Length > 500)
            b.Add(new Ladebefund(Ladebefundart.Fehler, Ladebefundcode.BESCHR_ZU_LANG,
                                 SPALTE_BESCHREIBUNG, null, null, 500));
        return b;
    }

    /// <summary>Gleicher Name an einem anderen Satz derselben Tabelle, ohne
    /// Groß-/Kleinschreibung; im Projekt nur innerhalb des Projekts.</summary>
    private static bool NameBelegt(string name, bool katalog, int idProjekt, int idSelbst)
    {
        // Both branches compare with COLLATE NOCASE and exclude the row idSelbst; with 0 only a
        // row whose ID is 0 would be excluded. The project branch limits the search to one
        // project.
        object? o = katalog
            ? DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM " + Q(TAB_KOPF_STAMM)
                + " WHERE \"Bezeichner\" = ? COLLATE NOCASE AND \"ID\" <> ?",
                new DbParam("?", name), new DbParam("?", idSelbst))
            : DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM " + Q(TAB_KOPF_PROJEKT)
                + " WHERE \"ID_Projekt\" = ? AND \"Bezeichner\" = ? COLLATE NOCASE AND \"ID\" <> ?",
                new DbParam("?", idProjekt), new DbParam("?", name),
                new DbParam("?", idSelbst));
        // A null or DBNull count means not taken.
        return o != null && o != DBNull.Value
            && Convert.ToInt64(o, CultureInfo.InvariantCulture) > 0;
    }

    /// <summary>Schreibt Bezeichner und Beschreibung des Kopfs.</summary>
    private static void KopfSchreiben(
        DbVorgang v, bool katalog, int idSv, string name, string? beschreibung)
    {
        // Empty description text is stored as DBNull, as on insert.
        v.Ausfuehren(
            "UPDATE " + Q(Kopftabelle(katalog)) + " SET \"Bezeichner\" = ?,"
            + " \"Beschreibung\" = ? WHERE \"ID\" = ?",
            new DbParam("?", name),
            new DbParam("?", string.IsNullOrEmpty(beschreibung) ? (object)DBNull.Value
                                                                : beschreibung),
            new DbParam("?", idSv));
        // Im Projekt trägt auch die Zuordnung den Namen.
        if (!katalog)
            v.Ausfuehren(
                "UPDATE " + Q(TAB_ZUORDNUNG) + " SET \"Bezeichner\" = ?"
                + " WHERE \"ID_Stromverbraucher\" = ?",
                new DbParam("?", name), new DbParam("?", idSv));
    }

    // ---- Katalog-Ladeprofil -----------------------------------------------------

    /// <summary>
    /// Legt einen Stromverbraucher mit geprüftem Ladeprofil im Katalog an, nicht
    /// ausgeliefert. Rückgabe mit der neuen Katalogsatz-ID.
    /// </summary>
    public static Ladespeicherergebnis KatalogAnlegen(
        string bezeichner, string? beschreibung, LadeprofilModel vorlage)
    {
        // The result carries no sum, since catalog profiles have none.
        if (vorlage == null) throw new ArgumentNullException(nameof(vorlage));
        if (!SchemaVorhanden()) return Abgelehnt(Ladebefundcode.SCHEMA_FEHLT);
        IReadOnlyList<Ladebefund> befunde = KatalogPruefen(bezeichner, beschreibung, vorlage);
        if (HatFehler(befunde)) return new Ladespeicherergebnis(false, befunde, null, 0);

        int idSv;
        using (DbVorgang v = DataRepository.Vorgang())
        {
            try
            {
                // The trimmed name is stored; ausgeliefert false leaves the new record editable.
                idSv = KatalogsatzSchreiben(v, bezeichner.Trim(), beschreibung, vorlage,
                                            ausgeliefert: false);
                v.Commit();
            }
            catch { v.Rollback(); throw; }
        }
        return new Ladespeicherergebnis(true, befunde, null, idSv);
    }

    /// <summary>
    /// Prüfung wie im Projekt, ohne Quellen, unter dem Katalognamen.
    /// </summary>
    private static IReadOnlyList<Ladebefund> KatalogPruefen(
        string? bezeichner, string? beschreibung, LadeprofilModel vorlage)
        => Pruefen(vorlage, (Ladequellen?)null)
            .Concat(KopfPruefen(bezeichner, beschreibung, true, 0, 0)).ToList();

    /// <summary>
    /// Vorschau des Rückwegs in den Katalog: je Projektkopie mit Ladeprofil ein freier
    /// Namensvorschlag und der Ursprung im Katalog, ob er sich überschreiben lässt. Lesend.
    /// </summary>
    public static IReadOnlyList<Laderueckwegzeile> RueckwegVorschau(
        IReadOnlyList<int> idsKopie)
    {
        // Read-only: nothing is written, and a null list or a missing schema gives an empty
        // preview.
        List<Laderueckwegzeile> zeilen = new();
        if (idsKopie == null || !SchemaVorhanden()) return zeilen;
        // Proposals already made in this call count as taken, case-insensitively, so two copies
        // with the same name get different proposals.
        HashSet<string> vergeben = new(StringComparer.OrdinalIgnoreCase);
        foreach (int id in idsKopie.Distinct())
        {
            // IDs are deduplicated; copies without a profile or without a head are left out.
            if (id <= 0 || !IstLadeprofil(id, false)) continue;
            (string Bezeichner, string Beschreibung)? kp = Kopf(id, false);
            if (kp == null) continue;
            string vorschlag = Namensvorschlag(kp.Value.Bezeichner, vergeben);
            vergeben.Add(vorschlag);
            // The origin is read through DataRepository here; AusProjektUebernehmen reevaluates it
            // inside its transaction.
            var quelle = UrsprungDerKopie((sql, p) => DataRepository.GetDataTable(sql, p), id);
            zeilen.Add(new Laderueckwegzeile(id, kp.Value.Bezeichner ?? "", vorschlag,
                                             quelle.IdUrsprung, quelle.NameUrsprung,
                                             quelle.Absage));
        }
        return zeilen;
    }

    /// <summary>
    /// Der Ursprung einer Projektkopie im Katalog, für Vorschau und Schreibung gleich
    /// ausgewertet: welcher Stammsatz, wie er heißt und ob er überschrieben werden darf.
    /// </summary>
    private static (Rueckwegabsage Absage, int? IdUrsprung, string NameUrsprung)
        UrsprungDerKopie(Func<string, DbParam, DataTable?> lese, int idKopie)
    {
        // The outcomes in order: origin column not readable or empty, catalog record missing,
        // record delivered, record without profile, else Keine. Only Keine permits overwriting.
        if (!KatalogkostenUrsprungSchema.UrsprungLesbar(TAB_KOPF_PROJEKT))
            return (Rueckwegabsage.UrsprungUnbekannt, null, "");
        DataTable? k = lese("SELECT " + Q("ID_Stamm") + " FROM " + Q(TAB_KOPF_PROJEKT)
                            + " WHERE \"ID\" = ?", new DbParam("?", idKopie));
        if (k == null || k.Rows.Count == 0 || k.Rows[0][0] == DBNull.Value)
            return (Rueckwegabsage.UrsprungUnbekannt, null, "");
        int idStamm = Ganz(k.Rows[0][0]);
        DataTable? s = lese("SELECT " + Q(SPALTE_BEZEICHNER) + ", \"ReadOnly\" FROM "
                            + Q(TAB_KOPF_STAMM) + " WHERE \"ID\" = ?",
                            new DbParam("?", idStamm));
        // A missing catalog record still reports its ID, with an empty name.
        if (s == null || s.Rows.Count == 0)
            return (Rueckwegabsage.UrsprungFehlt, idStamm, "");
        string name = Text(s.Rows[0][SPALTE_BEZEICHNER]) ?? "";
        // Ausgelieferte Vorlagen werden nicht überschrieben.
        if (Ganz(s.Rows[0]["ReadOnly"]) != 0)
            return (Rueckwegabsage.UrsprungGesperrt, idStamm, name);
        // The count goes through the same reader as the head, so inside a transaction it sees
        // uncommitted rows.
        DataTable? p = lese("SELECT COUNT(*) FROM " + Q(Kindtabelle(true)) + " WHERE "
                            + Q("ID_Stromverbraucher") + " = ?", new DbParam("?", idStamm));
        bool vorhanden = p != null && p.Rows.Count > 0 && Ganz(p.Rows[0][0]) > 0;
        // Keine is returned only when the origin record is not delivered and has a catalog
        // profile.
        return (vorhanden ? Rueckwegabsage.Keine : Rueckwegabsage.UrsprungProfilFehlt,
                idStamm, name);
    }

    /// <summary>Ob ein Name im Katalog schon vergeben ist.</summary>
    public static bool RueckwegNameBelegt(string name)
        => NameBelegt((name ?? "").Trim(), true, 0, 0);

    /// <summary>Ein freier Name: der Name selbst, sonst mit Zusatz, sonst mit Zusatz und
    /// laufender Nummer.</summary>
    private static string Namensvorschlag(string name, ICollection<string> vergeben)
    {
        // A name counts as free when it is not empty, not in the catalog (one query each) and not
        // already proposed in this run.
        bool Frei(string n) => n.Length > 0 && !RueckwegNameBelegt(n) && !vergeben.Contains(n);
        string wurzel = (name ?? "").Trim();
        if (Frei(wurzel)) return wurzel;
        string a = string.Format(WindowsFormsApplication1.MyResource.Resource.Culture,
                                 WindowsFormsApplication1.MyResource.Resource.KATRUECK_NAME_ZUSATZ,
                                 wurzel);
        if (Frei(a)) return a;
        // After the plain name and the single suffix, up to 998 numbered forms from 2 to 999 are
        // tried.
        for (int n = 2; n < 1000; n++)
        {
            string kandidat = string.Format(
                WindowsFormsApplication1.MyResource.Resource.Culture,
                WindowsFormsApplication1.MyResource.Resource.KATRUECK_NAME_ZUSATZ_N, wurzel,
                n.ToString(CultureInfo.InvariantCulture));
            if (Frei(kandidat)) return kandidat;
        }
        // If none of them is free, the first suffixed form is returned without a further check.
        return a;
    }

    /// <summary>
    /// Übernimmt Ladeprofile aus dem Projekt in den Katalog, jeweils als neuen Katalogsatz
    /// unter dem angegebenen Namen.
    /// </summary>
    public static Laderueckwegergebnis AusProjektUebernehmen(
        IReadOnlyList<(int IdKopie, string Namen)> auftraege)
        => AusProjektUebernehmen(auftraege?.Select(a =>
               new Rueckwegauftrag(a.IdKopie, Rueckwegart.Neu, a.Namen)).ToList()
           ?? (IReadOnlyList<Rueckwegauftrag>)Array.Empty<Rueckwegauftrag>());

    /// <summary>
    /// Übernimmt Ladeprofile aus dem Projekt in den Katalog: als neuer Katalogsatz oder über
    /// den Ursprungsstammsatz. Alle Aufträge werden vorab geprüft; der erste abgelehnte bricht
    /// das Ganze ab. Geschrieben wird in einem Vorgang.
    /// </summary>
    public static Laderueckwegergebnis AusProjektUebernehmen(
        IReadOnlyList<Rueckwegauftrag> auftraege)
    {
        // Absage reports a reason with no findings; Fehlschlag reports findings with reason Keine.
        // Both return no IDs and name the rejected copy.
        Laderueckwegergebnis Absage(int id, Rueckwegabsage af)
            => new Laderueckwegergebnis(false, Array.Empty<int>(), id,
                                        Array.Empty<Ladebefund>(), af);
        static Laderueckwegergebnis Fehlschlag(int id, params Ladebefund[] befunde)
            => new Laderueckwegergebnis(false, Array.Empty<int>(), id, befunde,
                                        Rueckwegabsage.Keine);

        // A missing schema or an empty or null order list fails before any read.
        if (!SchemaVorhanden()) return Fehlschlag(0, new Ladebefund(Ladebefundart.Fehler, Ladebefundcode.SCHEMA_FEHLT));
        if ((auftraege ?? Array.Empty<Rueckwegauftrag>()).Count == 0)
            return Fehlschlag(0, new Ladebefund(Ladebefundart.Fehler, Ladebefundcode.KOPF_FEHLT));

        // Each validated order is held with its target, name, description and loaded profile, so
        // the write phase reads nothing from the project.
        var gehaltene = new List<(int IdKopie, bool Upd, int IdStamm, string Name,
                                  string Beschr, LadeprofilModel Profil)>();
        HashSet<string> vergeben = new(StringComparer.OrdinalIgnoreCase);
        // Two orders overwriting the same origin are refused with NameBelegt.
        HashSet<int> belegt = new();   // je Ziel höchstens ein Auftrag
        foreach (Rueckwegauftrag a in auftraege!)
        {
            // A null order gives ID 0; without a profile the head is not read, so a copy without a
            // profile is also reported as KOPF_FEHLT.
            int id = a?.IdKopie ?? 0;
            LadeprofilModel? profil = id > 0 ? Laden(id, false) : null;
            (string Bezeichner, string Beschreibung)? kopf =
                profil != null ? Kopf(id, false) : null;
            if (kopf == null) return Fehlschlag(id, new Ladebefund(Ladebefundart.Fehler, Ladebefundcode.KOPF_FEHLT));
            // Überschreiben des Ursprungs
            if (a!.Art == Rueckwegart.Ueberschreiben)
            {
                // The overwrite path goes on only when the origin is not delivered and has a
                // profile.
                var ursprung = UrsprungDerKopie(
                    (sql, p) => DataRepository.GetDataTable(sql, p), id);
                Rueckwegabsage af = ursprung.Absage;
                if (af != Rueckwegabsage.Keine) return Absage(id, af);
                int stammId = ursprung.IdUrsprung!.Value;
                if (!belegt.Add(stammId))
                    return Absage(id, Rueckwegabsage.NameBelegt);
                // The origin keeps its catalog name; with idSelbst set to the origin its own name
                // does not count as taken.
                string altName = ursprung.NameUrsprung;
                var befunde = Pruefen(profil!, (Ladequellen?)null)
                    .Concat(KopfPruefen(altName, kopf.Value.Beschreibung, true, 0, stammId))
                    .ToList();
                if (HatFehler(befunde))
                    return new Laderueckwegergebnis(false, Array.Empty<int>(), id, befunde,
                                                    Rueckwegabsage.Keine);
                gehaltene.Add((id, true, stammId, altName, kopf.Value.Beschreibung, profil!));
                continue;
            }
            // Neuer Katalogsatz unter dem vorgeschlagenen Namen
            string name = (a.Name ?? "").Trim();
            // New records are checked under the given name; names repeated within the batch are
            // caught case-insensitively.
            var o = KatalogPruefen(name, kopf.Value.Beschreibung, profil!);
            // An empty name is not added to the set, since KatalogPruefen already reports it as
            // BEZ_FEHLT.
            if (name.Length > 0 && !vergeben.Add(name))
                o = o.Append(new Ladebefund(Ladebefundart.Fehler,
                                            Ladebefundcode.BEZEICHNUNG_BELEGT,
                                            SPALTE_BEZEICHNER)).ToList();
            if (HatFehler(o))
                return new Laderueckwegergebnis(false, Array.Empty<int>(), id, o,
                                                Rueckwegabsage.Keine);
            gehaltene.Add((id, false, 0, name, kopf.Value.Beschreibung, profil!));
        }

        // The catalog IDs are collected in order, newly created IDs and overwritten origin IDs
        // mixed.
        var ids = new List<int>();
        // Read once before the transaction; it decides whether copies are relinked to their new
        // catalog record.
        bool ursprungsModell = KatalogkostenUrsprungSchema.UrsprungLesbar(TAB_KOPF_PROJEKT);
        using (DbVorgang v = DataRepository.Vorgang())
        {
            try
            {
                // All orders are written in one transaction, in the order given.
                foreach (var (idKopie, upd, idStamm, name, beschr, profil) in gehaltene)
                {
                    if (!upd)
                    {
                        // The new record is never delivered, and the copy then points to it
                        // through ID_Stamm.
                        int neu = KatalogsatzSchreiben(v, name, beschr, profil, false);
                        // Die Kopie verweist danach auf ihren neuen Stammsatz.
                        if (ursprungsModell)
                            v.Ausfuehren("UPDATE " + Q(TAB_KOPF_PROJEKT)
                                         + " SET " + Q("ID_Stamm") + " = ?"
                                         + " WHERE \"ID\" = ?",
                                         new DbParam("?", neu), new DbParam("?", idKopie));
                        ids.Add(neu);
                        continue;
                    }
                    // Ursprung im Vorgang erneut prüfen.
                    var ursprung = UrsprungDerKopie(
                        (sql, p) => v.Lese(sql, p), idKopie);
                    // The origin is checked again through v.Lese, inside the transaction.
                    Rueckwegabsage x = ursprung.Absage;
                    // A refusal found here rolls back every order already written in this call.
                    if (x != Rueckwegabsage.Keine) { v.Rollback(); return Absage(idKopie, x); }
                    UrsprungSchreiben(v, idStamm, beschr, profil);
                    ids.Add(idStamm);
                }
                v.Commit();
            }
            catch { v.Rollback(); throw; }
        }
        // On success the result lists the catalog IDs and the names held in the same order.
        return new Laderueckwegergebnis(true, ids, 0, Array.Empty<Ladebefund>(),
            Rueckwegabsage.Keine, gehaltene.Select(x => x.Name).ToList());
    }

    /// <summary>
    /// Schreibt Beschreibung und Profil in den vorhandenen Ursprungsstammsatz.
    /// </summary>
    private static void UrsprungSchreiben(DbVorgang v, int idStamm, string? beschreibung,
                                          LadeprofilModel vorlage)
    {
        // Without exactly 12 monthly values, twelve values of 1.0 are written, replacing the
        // origin's months; the origin keeps its name, and only the description and the profile
        // change.
        LadeprofilModel neu = vorlage.Kopie();
        if (neu.Monatswerte == null || neu.Monatswerte.Length != 12)
            neu.Monatswerte = Enumerable.Repeat(1.0, 12).ToArray();
        v.Ausfuehren("UPDATE " + Q(TAB_KOPF_STAMM) + " SET \"Beschreibung\" = ? WHERE \"ID\" = ?",
                     new DbParam("?", string.IsNullOrEmpty(beschreibung) ? (object)DBNull.Value
                                                                         : beschreibung),
                     new DbParam("?", idStamm));
        Schreiben(v, true, idStamm, neu);
    }

    /// <summary>
    /// Legt einen Katalogsatz mit Kopf, Monatswerten und Ladeprofil an; Rückgabe die neue ID.
    /// </summary>
    internal static int KatalogsatzSchreiben(DbVorgang v, string bezeichner, string? beschreibung,
                                             LadeprofilModel vorlage, bool ausgeliefert)
    {
        // Without exactly 12 monthly values, twelve values of 1.0 are stored on the new head.
        LadeprofilModel neu = vorlage.Kopie();
        double[] monate = neu.Monatswerte != null && neu.Monatswerte.Length == 12
            ? neu.Monatswerte : Enumerable.Repeat(1.0, 12).ToArray();
        // ReadOnly is stored as 1 for a delivered record, else 0; Speichern later refuses only the
        // value 1.
        List<string> spalten = new() { "\"Bezeichner\"", "\"Typ\"", "\"Beschreibung\"", "\"ReadOnly\"" };
        List<DbParam> werte = new()
        {
            new DbParam("?", bezeichner), new DbParam("?", DBNull.Value),
            new DbParam("?", string.IsNullOrEmpty(beschreibung) ? (object)DBNull.Value
                                                                : beschreibung),
            new DbParam("?", ausgeliefert ? 1 : 0)
        };
        for (int i = 0; i < 12; i++)
        {
            spalten.Add("\"Monat_" + (i + 1).ToString(CultureInfo.InvariantCulture) + "\"");
            werte.Add(new DbParam("?", monate[i]));
        }
        int idStamm = v.EinfuegenUndId(
            "INSERT INTO " + Q(TAB_KOPF_STAMM) + " (" + string.Join(", ", spalten)
            + ") VALUES (" + string.Join(", ", spalten.Select(_ => "?")) + ")",
            werte.ToArray());
        // Schreiben must not update the head a second time.
        neu.Monatswerte = null;   // die Monatswerte stehen schon im Kopf
        Schreiben(v, true, idStamm, neu);
        return idStamm;
    }

    /// <summary>Kopiert das Ladeprofil eines Katalogsatzes auf einen anderen. Ohne Schema
    /// oder Quellprofil gibt es nichts zu tun; false nur bei einem Fehler beim Schreiben.</summary>
    public static bool KatalogprofilKopieren(int idQuelle, int idZiel)
    {
        // True means nothing had to be done as well as success; only an exception while writing
        // gives false.
        if (!SchemaVorhanden() || idQuelle <= 0 || idZiel <= 0) return true;
        LadeprofilModel? m = Laden(idQuelle, true);
        if (m == null) return true;
        // The monthly values of the target head stay unchanged.
        m.Monatswerte = null;
        try
        {
            using (DbVorgang v = DataRepository.Vorgang())
            {
                Schreiben(v, true, idZiel, m);
                v.Commit();
            }
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>Ob ein Katalogsatz ausgeliefert (schreibgeschützt) ist.</summary>
    public static bool IstAusgeliefert(int idStamm)
    {
        // Only a ReadOnly value of exactly 1 counts as delivered; a missing row or ID 0 gives
        // false.
        if (idStamm <= 0) return false;
        object? o = DataRepository.ExecuteScalar(
            "SELECT \"ReadOnly\" FROM " + Q(TAB_KOPF_STAMM) + " WHERE \"ID\" = ?",
            new DbParam("?", idStamm));
        return o != null && o != DBNull.Value
            && Convert.ToInt64(o, CultureInfo.InvariantCulture) == 1;
    }

    /// <summary>Die ID des ersten Katalogsatzes mit diesem Bezeichner, ohne
    /// Groß-/Kleinschreibung; 0, wenn keiner passt.</summary>
    public static int KatalogId(string bezeichner)
    {
        // A blank name gives 0. The name is trimmed, compared case-insensitively, and the lowest
        // matching ID wins.
        if (string.IsNullOrWhiteSpace(bezeichner)) return 0;
        object? o = DataRepository.ExecuteScalar(
            "SELECT \"ID\" FROM " + Q(TAB_KOPF_STAMM)
            + " WHERE \"Bezeichner\" = ? COLLATE NOCASE ORDER BY \"ID\" LIMIT 1",
            new DbParam("?", bezeichner.Trim()));
        return o != null && o != DBNull.Value
            ? Convert.ToInt32(o, CultureInfo.InvariantCulture) : 0;
    }

    /// <summary>
    /// Löscht Standzeiten und Kindsatz des Ladeprofils eines Projekt-Stromverbrauchers.
    /// </summary>
    internal static void ProjektLoeschen(DbVorgang v, int idSv)
    {
        // Deletes nothing while the schema is missing or the ID is not positive.
        if (idSv <= 0 || !SchemaVorhanden()) return;
        string tab = Q(Kindtabelle(false));
        string spalte = Q("ID_Stromverbraucher");
        // Standing times and limits are deleted before the child row, since their subqueries find
        // the child ID through that row.
        v.Ausfuehren(
            "DELETE FROM " + Q(Standzeittabelle(false)) + " WHERE " + Q("ID_Laden") + " IN (SELECT "
            + Q("ID") + " FROM " + tab + " WHERE " + spalte + " = ?)", new DbParam("?", idSv));
        if (AusbauVorhanden())
            v.Ausfuehren(
                "DELETE FROM " + Q(Grenztabelle(false)) + " WHERE " + Q("ID_Laden") + " IN (SELECT "
                + Q("ID") + " FROM " + tab + " WHERE " + spalte + " = ?)", new DbParam("?", idSv));
        v.Ausfuehren("DELETE FROM " + tab + " WHERE " + spalte + " = ?", new DbParam("?", idSv));
    }

    /// <summary>
    /// Copies one project profile onto another consumer inside the caller's transaction.
    /// </summary>
    internal static void ProjektKopieren(DbVorgang v, int idQuelle, int idZiel)
    {
        if (idQuelle <= 0 || idZiel <= 0 || !SchemaVorhanden()) return;
        // Reads through v so that rows written earlier in the same transaction are visible.
        LadeprofilModel? m = LadenUeber((sql, p) => v.Lese(sql, p), idQuelle, false);
        if (m == null) return;
        m.Monatswerte = null;   // die Monatswerte des Kopfs bleiben unberührt
        Schreiben(v, false, idZiel, m);
    }

    /// <summary>
    /// Copies a catalog profile onto a project copy, reading through the caller's transaction.
    /// </summary>
    internal static void AusStammKopieren(DbVorgang v, int idStamm, int idKopie)
    {
        if (idStamm <= 0 || idKopie <= 0 || !SchemaVorhanden()) return;
        // Profil aus dem Katalog in die Projektkopie; die Monatswerte bleiben unberührt.
        LadeprofilModel? m = LadenUeber((sql, p) => v.Lese(sql, p), idStamm, true);
        if (m == null) return;
        m.Monatswerte = null;
        Schreiben(v, false, idKopie, m);
    }

    /// <summary>
    /// DBNull and null both become null; other values are converted with the invariant culture.
    /// </summary>
    private static string? Text(object? o) =>
        o == null || o == DBNull.Value ? null : Convert.ToString(o, CultureInfo.InvariantCulture);
    /// <summary>
    /// Null or DBNull gives null, so callers choose their own default with ??.
    /// </summary>
    private static double? Zahl(object? o) =>
        o == null || o == DBNull.Value ? null : Convert.ToDouble(o, CultureInfo.InvariantCulture);
    /// <summary>
    /// Null or DBNull gives 0; values that are not integers are converted by Convert.ToInt32.
    /// </summary>
    private static int Ganz(object? o) =>
        o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o, CultureInfo.InvariantCulture);

    /// <summary>
    /// The fields of one assignment that GruppenDesProjekts needs: consumer, name, calendar and
    /// holiday building.
    /// </summary>
    private sealed record Zuordnung(int IdStromverbraucher, string Bezeichner,
                                    int? IdKalender, int? IdGebaeudeFerien);

    /// <summary>
    /// One preview line per project copy; without an origin it defaults to UrsprungUnbekannt.
    /// </summary>
    public sealed record Laderueckwegzeile(int IdKopie, string NameKopie, string Namensvorschlag,
                                           int? IdUrsprung = null, string NameUrsprung = "",
                                           Rueckwegabsage Ueberschreiben = Rueckwegabsage.UrsprungUnbekannt);

    /// <summary>
    /// IdKopieAbgelehnt names the rejected copy and is 0 on success; Namen is set only on success.
    /// </summary>
    public sealed record Laderueckwegergebnis(bool Ok, IReadOnlyList<int> IdsKatalog,
                                              int IdKopieAbgelehnt, IReadOnlyList<Ladebefund> Befunde,
                                              Rueckwegabsage Absage = Rueckwegabsage.Keine,
                                              IReadOnlyList<string>? Namen = null);
}
