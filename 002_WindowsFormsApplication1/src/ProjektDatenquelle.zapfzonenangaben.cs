/*
 * Stores and reloads the zone and building inputs of the tap profile. Zone values go by zone ID
 * into existing `Tab_TwwZone` rows, and building values go into the project's `Tab_TwwProjekt` row
 * by update-or-insert. Reading fills each zone's `Angaben` and replaces `eingabe.Gebaeude`. All
 * three methods do nothing while `TwwZonenangabenSchema.Vollstaendig()` is false. The writers run
 * inside the caller's `DbVorgang`, so the caller decides when to commit.
 */
using System;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Zonen- und Gebäudeangaben des Zapfprofils (Schritt 503, <see cref="TwwZonenangabenSchema"/>): geschrieben beim
    /// Übernehmen, beim Öffnen wieder gelesen.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Turns a C# null into `DBNull.Value`, so an empty optional input is stored as SQL NULL.
        /// </summary>
        private static object Wert(object? w) => w ?? DBNull.Value;

        /// <summary>Schreibt die Angaben einer Zone; ohne Schritt 503 nichts.</summary>
        private static void ZapfprofilZonenangabenSchreiben(DbVorgang v, int idZone, ZapfprofilZonenangabenDaten? a)
        {
            // A zone ID of 0 or less, missing data or an incomplete schema writes nothing and
            // raises no error.
            if (idZone <= 0 || a == null || !TwwZonenangabenSchema.Vollstaendig()) return;
            // This only updates an existing zone row, and the parameters follow the placeholders
            // in order, with `idZone` last for the WHERE clause. `Topologie` is stored as its
            // integer code and `Zirkulation` as 1 or 0.
            v.Ausfuehren("UPDATE \"Tab_TwwZone\" SET \"PersonenJeWe\" = ?, \"WohnflaecheJeWe_m2\" = ?, \"Topologie\" = ?, \"Zirkulation\" = ?, \"ID_Gebaeude\" = ?, "
                + "\"Ferienfaktor\" = ?, \"Jahresmesswert\" = ?, \"Jahresmesswert_Einheit\" = ?, \"Jahresmesswert_Bilanzgrenze\" = ?, \"Speicherverlust_kWh_a\" = ?, "
                + "\"Tagesbedarf_manuell_kWh\" = ? WHERE \"ID\" = ?",
                new DbParam("?", Wert(a.PersonenJeWe)), new DbParam("?", Wert(a.WohnflaecheJeWeM2)), new DbParam("?", (int)a.Topologie),
                new DbParam("?", a.Zirkulation ? 1 : 0), new DbParam("?", Wert(a.IdGebaeude)), new DbParam("?", Wert(a.Ferienfaktor)),
                new DbParam("?", Wert(a.Jahresmesswert)), new DbParam("?", Wert((int?)a.JahresmesswertEinheit)), new DbParam("?", Wert((int?)a.JahresmesswertBilanzgrenze)),
                new DbParam("?", Wert(a.SpeicherverlustKwhJeJahr)), new DbParam("?", Wert(a.TagesbedarfEqJeTag)), new DbParam("?", idZone));
        }

        /// <summary>Schreibt die Gebäudeangaben (Zirkulation, Laden) in die Zeile des Projekts in <c>Tab_TwwProjekt</c>, ohne sie eine neue.</summary>
        private static void ZapfprofilGebaeudeSchreiben(DbVorgang v, int idProjekt, ZapfprofilGebaeudeDaten? g)
        {
            if (g == null || !TwwZonenangabenSchema.Vollstaendig()) return;
            // With `ZirkAuto` set, NULL is stored for the manual circulation power, and the reader
            // turns that NULL back into `ZirkAuto`. `LadeAuto` is likewise rebuilt from a NULL
            // charging power. One array serves both statements because the INSERT lists its
            // columns in the same order, with `ID_Projekt` last.
            var werte = new[]
            {
                new DbParam("?", Wert(g.ZirkAuto ? null : g.ZirkManuellKw)), new DbParam("?", Wert(g.ZirkLaengeM)), new DbParam("?", Wert(g.ZirkVerlustWJeM)),
                new DbParam("?", Wert(g.LadeleistungManuellKwJeGeraet)), new DbParam("?", Wert(g.LadefensterH)), new DbParam("?", Wert(g.LadefensterBeginnH)),
                new DbParam("?", idProjekt),
            };
            // If the UPDATE reports 0 affected rows, the project has no row yet, so one is
            // inserted with the same values.
            if (v.Ausfuehren("UPDATE \"Tab_TwwProjekt\" SET \"Zirkulation_manuell_kW\" = ?, \"Zirkulation_Laenge_m\" = ?, \"Zirkulation_Verlust_W_m\" = ?, "
                    + "\"Ladeleistung_manuell_kW\" = ?, \"Ladefenster_h\" = ?, \"Ladefenster_Beginn_h\" = ? WHERE \"ID_Projekt\" = ?", werte) == 0)
                v.Ausfuehren("INSERT INTO \"Tab_TwwProjekt\" (\"Zirkulation_manuell_kW\", \"Zirkulation_Laenge_m\", \"Zirkulation_Verlust_W_m\", \"Ladeleistung_manuell_kW\", "
                    + "\"Ladefenster_h\", \"Ladefenster_Beginn_h\", \"ID_Projekt\") VALUES (?, ?, ?, ?, ?, ?, ?)", werte);
        }

        /// <summary>Liest die Zonen- und Gebäudeangaben zu den gelesenen Zonen; ohne Schritt 503 nichts.</summary>
        private static void ZapfprofilAngabenLesen(int idProjekt, ZapfprofilEingabeDaten eingabe)
        {
            if (!TwwZonenangabenSchema.Vollstaendig()) return;
            foreach (ZapfprofilZoneDaten z in eingabe.Zonen)
            {
                // Every zone in `eingabe.Zonen` must have its row, because an empty result fails
                // at `Rows[0]`.
                DataRow r = DataRepository.GetDataTable("SELECT * FROM \"Tab_TwwZone\" WHERE \"ID\" = ?", new DbParam("?", z.Id)).Rows[0];
                // An existing `Angaben` object is reused and only created when absent; its fields
                // are then overwritten.
                ZapfprofilZonenangabenDaten a = z.Angaben ??= new ZapfprofilZonenangabenDaten();
                a.PersonenJeWe = Zahl(r["PersonenJeWe"]);
                a.WohnflaecheJeWeM2 = Zahl(r["WohnflaecheJeWe_m2"]);
                // A NULL or undefined topology code leaves the previous `Topologie` value in
                // place.
                if (Ganz(r["Topologie"]) is int t && Enum.IsDefined(typeof(ZapfprofilTopologie), t)) a.Topologie = (ZapfprofilTopologie)t;
                a.Zirkulation = Ganz(r["Zirkulation"]) == 1;
                // A building ID of 0 or less counts as no building; the same holds for the unit
                // and boundary codes below.
                a.IdGebaeude = Ganz(r["ID_Gebaeude"]) is int g and > 0 ? g : null;
                a.Ferienfaktor = Zahl(r["Ferienfaktor"]);
                a.Jahresmesswert = Zahl(r["Jahresmesswert"]);
                a.JahresmesswertEinheit = Ganz(r["Jahresmesswert_Einheit"]) is int e and > 0 ? (ZapfprofilMesswerteinheit)e : null;
                a.JahresmesswertBilanzgrenze = Ganz(r["Jahresmesswert_Bilanzgrenze"]) is int b and > 0 ? (ZapfprofilBilanzgrenze)b : null;
                a.SpeicherverlustKwhJeJahr = Zahl(r["Speicherverlust_kWh_a"]);
                a.TagesbedarfManuellKwh = Zahl(r["Tagesbedarf_manuell_kWh"]);
                // Without a stored manual daily demand, the zone counts as automatic.
                a.TagesbedarfAuto = a.TagesbedarfManuellKwh == null;
            }
            // If several project rows exist, the one with the lowest ID is read, as in
            // `ZapfprofilUebergeben`.
            DataTable p = DataRepository.GetDataTable("SELECT * FROM \"Tab_TwwProjekt\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", idProjekt));
            // Without a project row, `eingabe.Gebaeude` stays as it was.
            if (p.Rows.Count == 0) return;
            DataRow q = p.Rows[0];
            // For example, NULL in `Zirkulation_manuell_kW` gives `ZirkManuellKw` null and
            // `ZirkAuto` true.
            eingabe.Gebaeude = new ZapfprofilGebaeudeDaten
            {
                ZirkManuellKw = Zahl(q["Zirkulation_manuell_kW"]), ZirkAuto = q["Zirkulation_manuell_kW"] is DBNull,
                ZirkLaengeM = Zahl(q["Zirkulation_Laenge_m"]), ZirkVerlustWJeM = Zahl(q["Zirkulation_Verlust_W_m"]),
                LadeManuellKw = Zahl(q["Ladeleistung_manuell_kW"]), LadeAuto = q["Ladeleistung_manuell_kW"] is DBNull,
                LadefensterH = Zahl(q["Ladefenster_h"]), LadefensterBeginnH = Zahl(q["Ladefenster_Beginn_h"]),
            };
        }
    }
}
