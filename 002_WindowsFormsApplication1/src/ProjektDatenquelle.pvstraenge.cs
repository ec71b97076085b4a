/*
 * Fills the dialog's dictionary of inputs with catalog lists and with delegates that capture the
 * project id, so every later query and check runs against the current database state. Inverter and
 * module catalog records are turned into WechselrichterModel and PhotovoltaikModel objects.
 * StrangAuslegung proposes layouts from them, and StrangPlausibilitaet supplies the voltages and
 * currents that drive the traffic-light checks. Design temperatures come from Tab_Einstellungen,
 * with fallbacks of −10 °C and 70 °C, or are proposed from the climate-region hours. Strands are
 * read from and rewritten to Z_AnlageStrang, where inverters and modules are referenced through
 * their project copies, while the dialog works with catalog ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Stränge und Wechselrichter der PV-Anlagen im Projektassistenten (<see cref="PhotovoltaikDialog"/>
    /// mit <see cref="PvStraengeFelder"/>): Modul und Wechselrichter als Geräteeintrag, Herstellerfilter und
    /// Bewertung der Wechselrichter, Auslegungsvorschlag und Prüfung nach <see cref="StrangAuslegung"/> und
    /// <see cref="StrangPlausibilitaet"/> (Regeln P1–P8 der Hilfe), die Auslegungstemperaturen des Projekts
    /// (<c>Tab_Einstellungen</c>) mit ihrem Vorschlag aus der Klimaregion und die Stränge selbst in
    /// <c>Z_AnlageStrang</c> (Schritt 362; Modul und Wechselrichter als Projektkopie).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Das Band des DC/AC-Verhältnisses, in dem ein Wechselrichter passt (wie <see cref="StrangAuslegung.ModuleJeGeraet"/>).</summary>
        private const double DCAC_UNTEN = 1.0, DCAC_OBEN = 1.5;

        /// <summary>NOCT-Modell der Modultemperatur: Einstrahlung und Lufttemperatur der Normbedingung.</summary>
        private const double NOCT_EINSTRAHLUNG = 800.0, NOCT_LUFT = 20.0;

        /// <summary>Ergänzt die Gaben der Seite 9 um die Stränge und Wechselrichter.</summary>
        private static void PhotovoltaikStrangGaben(IDictionary<string, object> gaben, int idProjekt)
        {
            // These two values are read once, when the inputs are built, and are handed to the
            // dialog as its starting values. The checks and proposals below read the temperatures
            // again on every call through PvPruefTemperaturen.
            var (kalt, heiss) = PvAuslegungstemperaturen(idProjekt);
            // The manufacturer list starts with the "all" entry, which is the same text that
            // Wechselrichterkatalog treats as "no filter". The rest are distinct, non-empty firm
            // names, compared case-insensitively and sorted by the current culture.
            var hersteller = new List<string> { Resource.EF_FILTER_ALLE };
            hersteller.AddRange(Wechselrichterkatalog("").Select(w => w.Firma).Where(f => f.Length > 0).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(f => f, StringComparer.CurrentCultureIgnoreCase));
            gaben[nameof(PhotovoltaikDialog.Wechselrichter)] = Wechselrichterkatalog("").Select(w => (w.Id, w.Bezeichner)).ToList();
            gaben[nameof(PhotovoltaikDialog.WechselrichterHersteller)] = hersteller;
            // Offers only catalog modules that already have a copy in this project's Tab_PV.
            // DISTINCT collapses several copies of the same catalog record into one entry.
            gaben[nameof(PhotovoltaikDialog.Strangmodule)] = DataRepository.GetDataTable("SELECT DISTINCT s.\"ID\", s.\"Bezeichner\" FROM \"Tab_PV\" p JOIN \"Tab_PV_STAMM\" s ON s.\"ID\" = p.\"ID_Stamm\" "
                + "WHERE p.\"ID_Projekt\" = ? ORDER BY s.\"ID\"", new DbParam("?", idProjekt)).Rows.Cast<DataRow>().Select(r => (Ganz(r[0]), Text(r[1]))).ToList();
            // The LEFT JOIN falls back to the copy's own Bezeichner when the copy has no catalog
            // record behind it.
            gaben[nameof(PhotovoltaikDialog.Modulname)] = (Func<ErzeugerZeile, string>)(z => Text(DataRepository.ExecuteScalar(
                "SELECT IFNULL(s.\"Bezeichner\", p.\"Bezeichner\") FROM \"Tab_PV\" p LEFT JOIN \"Tab_PV_STAMM\" s ON s.\"ID\" = p.\"ID_Stamm\" WHERE p.\"ID\" = ?", new DbParam("?", z.GeraetId))));
            gaben[nameof(PhotovoltaikDialog.Modulhersteller)] = (Func<ErzeugerZeile, string>)(z => Text(DataRepository.ExecuteScalar(
                "SELECT \"Firma\" FROM \"Tab_PV\" WHERE \"ID\" = ?", new DbParam("?", z.GeraetId))));
            // Both adopters go through Geraetewahl with a literal table name; an id without a
            // named record comes back as id 0.
            gaben[nameof(PhotovoltaikDialog.ModulUebernehmen)] = (Func<int, GeraetWahl>)(id => Geraetewahl("Tab_PV_STAMM", id));
            gaben[nameof(PhotovoltaikDialog.WechselrichterUebernehmen)] = (Func<int, GeraetWahl>)(id => Geraetewahl("Tab_Wechselrichter_STAMM", id));
            // Yields null when the inverter record does not exist; the tracker count is null when
            // its column is missing or empty.
            gaben[nameof(PhotovoltaikDialog.Trackerzahl)] = (Func<int, int?>)(id => WechselrichterModell(id)?.m_Anzahl_Mppt);
            gaben[nameof(PhotovoltaikDialog.WechselrichterFiltern)] = (Func<string, IReadOnlyList<(int Id, string Bezeichner)>>)(f =>
                Wechselrichterkatalog(f).Select(w => (w.Id, w.Bezeichner)).ToList());
            // Shares its ranking with the next entry; this one reduces each ranked row to its id
            // and name.
            gaben[nameof(PhotovoltaikDialog.WechselrichterBewerten)] = (Func<ErzeugerZeile, string, IReadOnlyList<(int Id, string Bezeichner)>>)((z, f) =>
                WechselrichterBewertet(idProjekt, z, f).Select(b => (b.Zeile.Id, b.Zeile.Name)).ToList());
            gaben[nameof(PhotovoltaikDialog.WechselrichterVorschlagen)] = (Func<ErzeugerZeile, string, IReadOnlyList<WechselrichterVorschlagZeile>>)((z, f) =>
                WechselrichterBewertet(idProjekt, z, f).Select(b => b.Zeile).ToList());
            // The captured idProjekt lets each call use the project's current check temperatures.
            gaben[nameof(PhotovoltaikDialog.AuslegungVorschlagen)] = (Func<ErzeugerZeile, int, StrangVorschlag>)((z, id) => StrangauslegungVorschlagen(idProjekt, z, id));
            gaben[nameof(PhotovoltaikDialog.StraengePruefen)] = (Func<ErzeugerZeile, IReadOnlyList<StrangZeile>, StrangBefund>)((z, s) => StraengePruefen(idProjekt, z, s));
            gaben[nameof(PhotovoltaikDialog.AuslegungKalt)] = kalt;
            gaben[nameof(PhotovoltaikDialog.AuslegungHeiss)] = heiss;
            // Null temperatures are written as DBNull and so clear the stored setting.
            gaben[nameof(PhotovoltaikDialog.AuslegungstemperaturenSetzen)] = (Action<double?, double?>)((k, h) =>
            {
                // The settings record must be secured first; if that fails, nothing is written.
                if (!KonfigurationCtrl.EinstellungssatzSichern(idProjekt)) return;
                DataRepository.ExecuteNonQuery("UPDATE \"Tab_Einstellungen\" SET \"PV_Auslegung_Kalt\" = ?, \"PV_Auslegung_Heiss\" = ? WHERE \"ID_Projekt\" = ?",
                    new DbParam("?", (object?)k ?? DBNull.Value), new DbParam("?", (object?)h ?? DBNull.Value), new DbParam("?", idProjekt));
            });
            // Proposes temperatures from the climate hours and the module's NOCT; the result is
            // not stored here.
            gaben[nameof(PhotovoltaikDialog.Temperaturvorschlag)] = (Func<ErzeugerZeile, Temperaturvorschlag>)(z => PvTemperaturvorschlag(idProjekt, z));
        }

        /// <summary>Die Auslegungstemperaturen des Projekts (kalt, heiß); <c>null</c>, wo keine gesetzt ist.</summary>
        private static (double? Kalt, double? Heiss) PvAuslegungstemperaturen(int idProjekt)
        {
            // Databases without the PV_Auslegung_Kalt column get no temperatures instead of a
            // failing query.
            if (!DataRepository.SpalteVorhanden("Tab_Einstellungen", "PV_Auslegung_Kalt")) return (null, null);
            DataTable t = DataRepository.GetDataTable("SELECT \"PV_Auslegung_Kalt\", \"PV_Auslegung_Heiss\" FROM \"Tab_Einstellungen\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", idProjekt));
            // Only the settings row with the lowest ID counts; a project without settings rows
            // yields (null, null).
            return t.Rows.Count == 0 ? (null, null) : (Zahl(t.Rows[0][0]), Zahl(t.Rows[0][1]));
        }

        /// <summary>Die Temperaturen, mit denen geprüft wird: die des Projekts, sonst die Vorgaben −10 °C und 70 °C.</summary>
        private static (double Kalt, double Heiss) PvPruefTemperaturen(int idProjekt)
        {
            // Each bound falls back on its own, so a set cold value can pair with the default hot
            // value.
            var (k, h) = PvAuslegungstemperaturen(idProjekt);
            return (k ?? -10.0, h ?? 70.0);
        }

        /// <summary>Ein Katalogsatz als Geräteeintrag; Id 0 ohne Satz.</summary>
        private static GeraetWahl Geraetewahl(string tabelle, int id)
        {
            // The table name is interpolated into the SQL; the only callers pass the two catalog
            // table literals.
            string name = Text(DataRepository.ExecuteScalar($"SELECT \"Bezeichner\" FROM \"{tabelle}\" WHERE \"ID\" = ?", new DbParam("?", id)));
            // A record without a name is treated like a missing record.
            return name.Length == 0 ? new GeraetWahl(0, "") : new GeraetWahl(id, name);
        }

        /// <summary>Die Wechselrichter des Katalogs, mit einem Hersteller nur dessen (leer oder „alle“: alle).</summary>
        private static List<(int Id, string Bezeichner, string Firma)> Wechselrichterkatalog(string hersteller)
        {
            // Without the catalog table the list is empty, so the manufacturer list holds only the
            // "all" entry.
            if (!DataRepository.TabelleVorhanden("Tab_Wechselrichter_STAMM")) return new();
            string f = (hersteller ?? "").Trim();
            // The "all" entry from the manufacturer list arrives here as text, so it has to be
            // recognised as "no filter".
            bool alle = f.Length == 0 || f == Resource.EF_FILTER_ALLE;
            // Firm names are trimmed before the case-insensitive comparison, so "ACME " matches
            // the filter "acme". Rows are sorted by name and then by ID.
            return DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Firma\" FROM \"Tab_Wechselrichter_STAMM\" ORDER BY \"Bezeichner\", \"ID\"").Rows.Cast<DataRow>()
                .Select(r => (Ganz(r[0]), Text(r[1]), Text(r[2]).Trim()))
                .Where(w => alle || string.Equals(w.Item3, f, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>Der Wert einer Spalte, wenn die Tabelle sie führt.</summary>
        private static object? PvSpaltenwert(DataRow r, string spalte) => r.Table.Columns.Contains(spalte) ? r[spalte] : null;

        /// <summary>Ein Wechselrichter des Katalogs als Modell der Strangauslegung; <c>null</c> ohne Satz.</summary>
        private static WechselrichterModel? WechselrichterModell(int idStamm)
        {
            // SELECT * is used and each column is read through PvSpaltenwert, so older tables that
            // lack a column leave that value null.
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Wechselrichter_STAMM\" WHERE \"ID\" = ?", new DbParam("?", idStamm));
            if (t.Rows.Count == 0) return null;
            DataRow r = t.Rows[0];
            // Treats a missing column (null) and an empty cell (DBNull) alike as "not given".
            int? GanzOderNichts(object? w) => w == null || w is DBNull ? null : Ganz(w);
            return new WechselrichterModel
            {
                m_P_AC_Nenn = Zahl(PvSpaltenwert(r, "P_AC_Nenn")),
                m_P_DC_Max = Zahl(PvSpaltenwert(r, "P_DC_Max")),
                m_U_Dc_Max = Zahl(PvSpaltenwert(r, "U_DC_Max")),
                m_U_Mpp_Min = Zahl(PvSpaltenwert(r, "U_MPP_Min")),
                m_U_Mpp_Max = Zahl(PvSpaltenwert(r, "U_MPP_Max")),
                m_I_Dc_Max = Zahl(PvSpaltenwert(r, "I_DC_Max")),
                m_I_Sc_Max = Zahl(PvSpaltenwert(r, "I_SC_Max")),
                m_Anzahl_Mppt = GanzOderNichts(PvSpaltenwert(r, "Anzahl_MPPT")),
                m_Straenge_Je_Mppt = GanzOderNichts(PvSpaltenwert(r, "Straenge_je_MPPT")),
            };
        }

        /// <summary>
        /// Das Modul als Modell der Strangauslegung: die Projektkopie (<paramref name="idPv"/>), ihre
        /// fehlenden Kennwerte aus dem Katalogsatz; mit <paramref name="idStamm"/> über 0 der Katalogsatz allein.
        /// </summary>
        private static PhotovoltaikModel? PvModulModell(int idPv, int idStamm = 0)
        {
            // Returns null for id 0 or below, so a missing reference needs no query.
            DataRow? Satz(string tabelle, int id)
            {
                if (id <= 0) return null;
                DataTable t = DataRepository.GetDataTable($"SELECT * FROM \"{tabelle}\" WHERE \"ID\" = ?", new DbParam("?", id));
                return t.Rows.Count == 0 ? null : t.Rows[0];
            }
            // With a catalog id given, the project copy is skipped and the catalog record alone
            // supplies the values.
            DataRow? kopie = idStamm > 0 ? null : Satz("Tab_PV", idPv);
            // Without a catalog id, the copy's ID_Stamm points to the catalog record. A missing
            // copy gives 0, and Satz then returns null.
            DataRow? stamm = Satz("Tab_PV_STAMM", idStamm > 0 ? idStamm : kopie == null ? 0 : Ganz(PvSpaltenwert(kopie, "ID_Stamm")));
            if (kopie == null && stamm == null) return null;
            // Each value is taken from the copy first and from the catalog record only where the
            // copy has none. For example, a copy without beta_OC takes the catalog's value.
            double? Wert(string spalte) => (kopie == null ? null : Zahl(PvSpaltenwert(kopie, spalte))) ?? (stamm == null ? null : Zahl(PvSpaltenwert(stamm, spalte)));
            return new PhotovoltaikModel
            {
                m_Leistung = Wert("Leistung") ?? 0,
                m_U_Leerlauf = Wert("U_Leerlauf"),
                m_U_Mpp = Wert("U_Mpp"),
                m_beta_OC = Wert("beta_OC"),
                m_I_Kurzschluss = Wert("I_Kurzschluss"),
                m_alpha_SC = Wert("alpha_SC"),
            };
        }

        /// <summary>Die NOCT des Moduls der Anlage [°C]; <c>null</c> ohne Angabe.</summary>
        private static double? PvModulNoct(int idPv)
        {
            // The alias _Stamm tells whether the copy's catalog record actually exists, which the
            // LEFT JOIN leaves null otherwise.
            DataTable t = DataRepository.GetDataTable("SELECT p.*, s.\"ID\" AS \"_Stamm\" FROM \"Tab_PV\" p LEFT JOIN \"Tab_PV_STAMM\" s ON s.\"ID\" = p.\"ID_Stamm\" WHERE p.\"ID\" = ?",
                new DbParam("?", idPv));
            if (t.Rows.Count == 0) return null;
            double? wert = Zahl(PvSpaltenwert(t.Rows[0], "T_NOCT"));
            // A NOCT on the copy wins. Without one, the catalog record is asked only if it exists.
            if (wert != null || Ganz(t.Rows[0]["_Stamm"]) <= 0) return wert;
            DataTable s = DataRepository.GetDataTable("SELECT * FROM \"Tab_PV_STAMM\" WHERE \"ID\" = ?", new DbParam("?", Ganz(t.Rows[0]["_Stamm"])));
            return s.Rows.Count == 0 ? null : Zahl(PvSpaltenwert(s.Rows[0], "T_NOCT"));
        }

        /// <summary>Die Modulzahl der Anlage: die Summe der Stränge, ohne Stränge die Anzahl der Zeile.</summary>
        private static int PvModulzahl(ErzeugerZeile z) => z.Straenge.Count > 0
            ? z.Straenge.Sum(s => s.Modulzahl)
            : (int)Math.Round(z.AnzahlModule ?? 0, MidpointRounding.AwayFromZero);

        /// <summary>
        /// Formats with N and the given number of decimals in the current culture. With a German
        /// culture, 1234.5 with 1 decimal gives "1.234,5".
        /// </summary>
        private static string PvZahl(double wert, int stellen) => wert.ToString("N" + stellen.ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentCulture);

        /// <summary>
        /// Der Auslegungsvorschlag der Stränge für den Wechselrichter: <see cref="StrangAuslegung.Vorschlagen(PhotovoltaikModel, WechselrichterModel, int, double, double)"/>
        /// mit den Temperaturen des Projekts, verteilt nach <see cref="StrangAuslegung.Aufteilen"/>; sonst der Grund.
        /// </summary>
        private static StrangVorschlag StrangauslegungVorschlagen(int idProjekt, ErzeugerZeile z, int idWechselrichter)
        {
            // Uses the project temperatures, or −10 °C and 70 °C where none are set.
            var (kalt, heiss) = PvPruefTemperaturen(idProjekt);
            WechselrichterModel? geraet = WechselrichterModell(idWechselrichter);
            // z.GeraetId is the module's project copy in Tab_PV. The module count is the strand
            // sum, or the row's rounded count when it has no strands.
            StrangAuslegung.Vorschlag v = StrangAuslegung.Vorschlagen(PvModulModell(z.GeraetId), geraet, PvModulzahl(z), kalt, heiss);
            // Without a possible layout, the proposal carries only the reason from
            // StrangAuslegung.
            if (!v.Moeglich) return new StrangVorschlag { Moeglich = false, Satz = v.Grund };
            // An inverter without a tracker count is split as if it had one tracker.
            var zeilen = StrangAuslegung.Aufteilen(v, geraet?.m_Anzahl_Mppt ?? 1).Select(s => new StrangVorgabe
            {
                Geraetenummer = s.Geraetenummer, Mppt = s.Mppt, ModuleReihe = s.ModuleReihe, StraengeParallel = s.StraengeParallel,
            }).ToList();
            // Reads as devices × parallel × series, for example "2 × 3 × 12, DC/AC 1,20". The
            // ratio is left out when the proposal has none.
            string satz = Resource.PVS_VORSCHLAG + ": " + v.Geraete.ToString(CultureInfo.CurrentCulture) + " × " + v.Parallel.ToString(CultureInfo.CurrentCulture)
                + " × " + v.Reihe.ToString(CultureInfo.CurrentCulture) + (v.DcAc > 0 ? ", DC/AC " + PvZahl(v.DcAc, 2) : "");
            return new StrangVorschlag { Moeglich = true, Satz = satz, Zeilen = zeilen };
        }

        /// <summary>
        /// Die Wechselrichter (nach Hersteller gefiltert), je mit dem Vorschlag für die Anlage bewertet
        /// und geordnet: geeignet (Vorschlag möglich, DC/AC im Band), bedingt (Vorschlag möglich, DC/AC
        /// außerhalb oder ohne AC-Nennleistung; oder Angaben fehlen), ungeeignet (keine Aufteilung); in
        /// jeder Stufe nach der Nähe des DC/AC-Verhältnisses zu 1,25.
        /// </summary>
        private static List<(WechselrichterVorschlagZeile Zeile, int Rang, double Naehe)> WechselrichterBewertet(int idProjekt, ErzeugerZeile z, string hersteller)
        {
            // The module, count and temperatures are fixed for the whole catalog pass, so only the
            // inverter varies between rows.
            var (kalt, heiss) = PvPruefTemperaturen(idProjekt);
            PhotovoltaikModel? modul = PvModulModell(z.GeraetId);
            int anzahl = PvModulzahl(z);
            var liste = new List<(WechselrichterVorschlagZeile, int, double)>();
            foreach (var (id, name, firma) in Wechselrichterkatalog(hersteller))
            {
                WechselrichterModel? geraet = WechselrichterModell(id);
                // The full proposal decides the suitability; the series range is used only to tell
                // missing data apart from a real misfit.
                StrangAuslegung.Vorschlag v = StrangAuslegung.Vorschlagen(modul, geraet, anzahl, kalt, heiss);
                StrangAuslegung.Reihenbereich reihe = StrangAuslegung.Reihe(modul, geraet, kalt, heiss);
                // The cold open-circuit voltage is shown for the proposed series length, or for a
                // single module when no layout exists.
                double? uoc = modul == null ? null : StrangPlausibilitaet.UocKaltReihe(v.Moeglich ? v.Reihe : 1, modul.m_U_Leerlauf, modul.m_beta_OC, kalt);
                Wechselrichtereignung eignung;
                string grund;
                // Suitable only when a layout exists and its DC/AC ratio lies within 1.0–1.5. With
                // 1.2 the inverter is suitable; with 1.6 it falls to the next branch.
                if (v.Moeglich && v.DcAc > 0 && v.DcAc >= DCAC_UNTEN && v.DcAc <= DCAC_OBEN) { eignung = Wechselrichtereignung.Geeignet; grund = ""; }
                else if (v.Moeglich) { eignung = Wechselrichtereignung.Bedingt; grund = v.DcAc > 0 ? Resource.PVS_WRV_GRUND_DCAC_HOCH : Resource.PVS_WRV_GRUND_OHNE_DCAC; }
                else if (!reihe.Pruefbar) { eignung = Wechselrichtereignung.Bedingt; grund = v.Grund; }
                else { eignung = Wechselrichtereignung.Ungeeignet; grund = v.Grund; }
                // Turns the suitability level into the label shown in the row.
                string stufe = eignung switch
                {
                    Wechselrichtereignung.Geeignet => Resource.PVS_WRV_GEEIGNET,
                    Wechselrichtereignung.Bedingt => Resource.PVS_WRV_BEDINGT,
                    _ => Resource.PVS_WRV_UNGEEIGNET,
                };
                // Das DC/AC-Verhältnis je Gerät des Vorschlags; ohne Vorschlag das der ganzen Anlage an einem Gerät.
                double? dcAc = v.Moeglich && v.DcAc > 0 ? v.DcAc
                    : geraet?.m_P_AC_Nenn > 0 && modul != null ? anzahl * modul.m_Leistung / 1000.0 / geraet.m_P_AC_Nenn.Value : null;
                // The MPP window is shown when either bound is set; a missing bound is printed as
                // 0.
                string mpp = geraet?.m_U_Mpp_Min > 0 || geraet?.m_U_Mpp_Max > 0
                    ? PvZahl(geraet.m_U_Mpp_Min ?? 0, 0) + "–" + PvZahl(geraet.m_U_Mpp_Max ?? 0, 0) + " V" : "";
                var zeile = new WechselrichterVorschlagZeile(id, name, firma, eignung, stufe,
                    dcAc == null ? "" : PvZahl(dcAc.Value, 2),
                    v.Moeglich ? v.Geraete.ToString(CultureInfo.CurrentCulture) + " × " + v.Parallel.ToString(CultureInfo.CurrentCulture) + " × " + v.Reihe.ToString(CultureInfo.CurrentCulture) : "",
                    uoc == null ? "" : PvZahl(uoc.Value, 0) + " V" + (geraet?.m_U_Dc_Max > 0 ? " / " + PvZahl(geraet.m_U_Dc_Max.Value, 0) + " V" : ""),
                    mpp, grund);
                // Rows without a ratio get double.MaxValue as their distance, so they sort last
                // within their level.
                liste.Add((zeile, (int)eignung, dcAc == null ? double.MaxValue : Math.Abs(dcAc.Value - StrangAuslegung.DCAC_MITTE)));
            }
            // Sorted by the numeric value of the suitability level, then by distance to
            // DCAC_MITTE, then by name in the current culture.
            return liste.OrderBy(b => b.Item2).ThenBy(b => b.Item3).ThenBy(b => b.Item1.Name, StringComparer.CurrentCulture).ToList();
        }

        /// <summary>
        /// Die Prüfung der Stränge nach den Regeln der Hilfe: je Strang P1 (Leerlaufspannung kalt über
        /// der DC-Grenze, rot), P2 (MPP-Spannung heiß unter dem Fenster, rot), P3 (MPP-Spannung kalt über dem
        /// Fenster, gelb); je Gerät und Tracker P4 (Strom heiß über der Grenze, rot) und P5 (mehr Stränge
        /// als der Tracker führt, gelb); je Gerät P6 (DC/AC außerhalb 1,0–1,5, gelb) und P7 (DC über der
        /// DC-Grenze, gelb); für die Anlage P8 (Strangsumme ungleich Modulzahl, gelb). Fehlt ein Kennwert,
        /// nennt der Strang ihn gelb.
        /// </summary>
        private static StrangBefund StraengePruefen(int idProjekt, ErzeugerZeile z, IReadOnlyList<StrangZeile> straenge)
        {
            // Without strands there is nothing to check, so the empty result comes back.
            if (straenge == null || straenge.Count == 0) return StrangBefund.Leer;
            var (kalt, heiss) = PvPruefTemperaturen(idProjekt);
            var saetze = new List<Ampelzeile>();
            var geraeteSaetze = new List<Ampelzeile>();
            // These caches are keyed by id and also keep null results, so a missing record is
            // queried only once per check.
            var geraete = new Dictionary<int, WechselrichterModel?>();
            var module = new Dictionary<int, PhotovoltaikModel?>();
            WechselrichterModel? Geraet(int id) => geraete.TryGetValue(id, out var g) ? g : geraete[id] = WechselrichterModell(id);
            // A strand with its own catalog module uses that record alone. All strands without one
            // share the plant's project copy under the key 0.
            PhotovoltaikModel? Modul(StrangZeile s) => module.TryGetValue(s.ModulId, out var m) ? m : module[s.ModulId] = s.ModulId > 0 ? PvModulModell(0, s.ModulId) : PvModulModell(z.GeraetId);
            // Prefix such as "Strang 3: " built from the strand's rank.
            string Nr(StrangZeile s) => Resource.PVS_SATZ_STRANG + " " + s.Rang.ToString(CultureInfo.CurrentCulture) + ": ";

            foreach (StrangZeile s in straenge)
            {
                WechselrichterModel? g = Geraet(s.WechselrichterId);
                PhotovoltaikModel? m = Modul(s);
                // A missing inverter, module or series length ends the checks for that strand with
                // a single yellow line.
                if (g == null) { saetze.Add(new Ampelzeile(Pruefampel.Gelb, Nr(s) + Resource.PVS_FEHLT_GERAET)); continue; }
                if (m == null) { saetze.Add(new Ampelzeile(Pruefampel.Gelb, Nr(s) + Resource.PVS_FEHLT_MODUL)); continue; }
                int n = s.ModuleReihe ?? 0;
                if (n <= 0) { saetze.Add(new Ampelzeile(Pruefampel.Gelb, Nr(s) + Resource.PVS_FEHLT_REIHE)); continue; }
                // All three voltages use n modules in series and the module's beta_OC at the given
                // temperature.
                double? uoc = StrangPlausibilitaet.UocKaltReihe(n, m.m_U_Leerlauf, m.m_beta_OC, kalt);
                double? umppHeiss = StrangPlausibilitaet.SpannungReihe(n, m.m_U_Mpp, m.m_beta_OC, heiss);
                double? umppKalt = StrangPlausibilitaet.SpannungReihe(n, m.m_U_Mpp, m.m_beta_OC, kalt);
                bool befund = false;
                // Only the first missing value is named, either beta_OC or Uoc. It still counts as
                // a finding, so no green line follows.
                if (m.m_beta_OC == null) { saetze.Add(new Ampelzeile(Pruefampel.Gelb, Nr(s) + Resource.PVS_FEHLT_BETA_OC)); befund = true; }
                else if (m.m_U_Leerlauf == null) { saetze.Add(new Ampelzeile(Pruefampel.Gelb, Nr(s) + Resource.PVS_FEHLT_UOC)); befund = true; }
                // P1 applies only when the device has a DC voltage limit. For example, 850 V > 800
                // V gives a red line.
                if (uoc != null && g.m_U_Dc_Max > 0 && uoc > g.m_U_Dc_Max)
                { saetze.Add(new Ampelzeile(Pruefampel.Rot, Nr(s) + Resource.PVS_P1_ROT + " (" + PvZahl(uoc.Value, 0) + " V > " + PvZahl(g.m_U_Dc_Max.Value, 0) + " V)")); befund = true; }
                // P2: the hot MPP voltage falls below the lower MPP bound, so the tracker can lose
                // the operating point.
                if (umppHeiss != null && g.m_U_Mpp_Min > 0 && umppHeiss < g.m_U_Mpp_Min)
                { saetze.Add(new Ampelzeile(Pruefampel.Rot, Nr(s) + Resource.PVS_P2_ROT + " (" + PvZahl(umppHeiss.Value, 0) + " V < " + PvZahl(g.m_U_Mpp_Min.Value, 0) + " V)")); befund = true; }
                // P3 is yellow, not red: the cold MPP voltage above the window is a warning only.
                if (umppKalt != null && g.m_U_Mpp_Max > 0 && umppKalt > g.m_U_Mpp_Max)
                { saetze.Add(new Ampelzeile(Pruefampel.Gelb, Nr(s) + Resource.PVS_P3_GELB + " (" + PvZahl(umppKalt.Value, 0) + " V > " + PvZahl(g.m_U_Mpp_Max.Value, 0) + " V)")); befund = true; }
                // A strand without any finding gets one green line, with its cold open-circuit
                // voltage when that is known.
                if (!befund)
                    saetze.Add(new Ampelzeile(Pruefampel.Gruen, Nr(s) + Resource.PVS_P1 + (uoc == null ? "" : " (" + PvZahl(uoc.Value, 0) + " V)")));
            }

            // Je Gerät (Wechselrichter und Gerätenummer) und Tracker.
            foreach (var geraetGruppe in straenge.Where(s => s.WechselrichterId > 0).GroupBy(s => (s.WechselrichterId, Nr: s.Geraetenummer ?? 1)))
            {
                // Devices without a catalog record were already reported per strand and are
                // skipped here.
                WechselrichterModel? g = Geraet(geraetGruppe.Key.WechselrichterId);
                if (g == null) continue;
                // The device is named after the first strand's inverter name and the device
                // number, for example "X #2". A missing device number counts as 1.
                string name = geraetGruppe.First().WechselrichterName + " #" + geraetGruppe.Key.Nr.ToString(CultureInfo.CurrentCulture);
                Pruefampel schlimmste = Pruefampel.Gruen;
                // Adds the line and keeps the highest Pruefampel value reported for this device,
                // which colours its summary line.
                void Melden(Pruefampel farbe, string satz) { saetze.Add(new Ampelzeile(farbe, name + ": " + satz)); if (farbe > schlimmste) schlimmste = farbe; }
                // The short-circuit current limit takes precedence over the DC current limit when
                // both are set.
                double? grenze = g.m_I_Sc_Max > 0 ? g.m_I_Sc_Max : g.m_I_Dc_Max;
                foreach (var tracker in geraetGruppe.GroupBy(s => s.Mppt ?? 1))
                {
                    // Negative or missing parallel counts count as 0 strands.
                    int parallel = tracker.Sum(s => Math.Max(0, s.StraengeParallel ?? 0));
                    // The tracker current is the hot current per strand times its parallel count,
                    // summed. A strand without a current makes the nullable sum null, which skips
                    // P4.
                    double? strom = tracker.Aggregate((double?)0, (summe, s) => summe + StrangPlausibilitaet.StromJeStrang(Modul(s), heiss) * Math.Max(0, s.StraengeParallel ?? 0));
                    if (strom != null && grenze > 0 && strom > grenze)
                        Melden(Pruefampel.Rot, Resource.PVS_P4_ROT + " (MPPT " + tracker.Key.ToString(CultureInfo.CurrentCulture) + ": " + PvZahl(strom.Value, 1) + " A > " + PvZahl(grenze.Value, 1) + " A)");
                    if (g.m_Straenge_Je_Mppt > 0 && parallel > g.m_Straenge_Je_Mppt)
                        Melden(Pruefampel.Gelb, Resource.PVS_P5_GELB + " (MPPT " + tracker.Key.ToString(CultureInfo.CurrentCulture) + ": " + parallel.ToString(CultureInfo.CurrentCulture)
                            + " > " + g.m_Straenge_Je_Mppt.Value.ToString(CultureInfo.CurrentCulture) + ")");
                }
                // Module power is in W, hence the division by 1000. For example, 20 modules × 400
                // W = 8 kWp.
                double kwp = geraetGruppe.Sum(s => s.Modulzahl * (Modul(s)?.m_Leistung ?? 0)) / 1000.0;
                if (g.m_P_AC_Nenn > 0 && kwp > 0)
                {
                    // For example, 8 kWp on 6 kW AC gives 1.33, inside the band; on 10 kW AC it
                    // gives 0.80, and P6 turns yellow.
                    double dcAc = kwp / g.m_P_AC_Nenn.Value;
                    if (dcAc < DCAC_UNTEN || dcAc > DCAC_OBEN) Melden(Pruefampel.Gelb, Resource.PVS_P6_GELB + " (DC/AC " + PvZahl(dcAc, 2) + ")");
                }
                // P7 compares the kWp with P_DC_Max as it stands, so both are taken in the same
                // unit.
                if (g.m_P_DC_Max > 0 && kwp > g.m_P_DC_Max)
                    Melden(Pruefampel.Gelb, Resource.PVS_P7_GELB + " (" + PvZahl(kwp, 2) + " kWp > " + PvZahl(g.m_P_DC_Max.Value, 2) + " kW)");
                // One summary line per device, coloured by its worst finding and listed apart from
                // the strand lines.
                geraeteSaetze.Add(new Ampelzeile(schlimmste, name + ": " + PvZahl(kwp, 2) + " kWp" + (g.m_P_AC_Nenn > 0 ? " / " + PvZahl(g.m_P_AC_Nenn.Value, 2) + " kW" : "")));
            }

            // Includes strands without an inverter, so P8 covers every strand of the plant.
            int summe = straenge.Sum(s => s.Modulzahl);
            // The plant's count is rounded away from zero, so 12.5 becomes 13.
            int anlage = (int)Math.Round(z.AnzahlModule ?? 0, MidpointRounding.AwayFromZero);
            if (summe != anlage)
                saetze.Add(new Ampelzeile(Pruefampel.Gelb, Resource.PVS_P8_GELB + " (" + summe.ToString(CultureInfo.CurrentCulture) + " ≠ " + anlage.ToString(CultureInfo.CurrentCulture) + ")"));
            // The footer states which temperatures the check used, including the fallback values.
            return new StrangBefund(saetze, geraeteSaetze, Resource.PVS_TIP_TEMPERATUREN + " " + PvZahl(kalt, 1) + " °C / " + PvZahl(heiss, 1) + " °C");
        }

        /// <summary>
        /// Der Vorschlag der Auslegungstemperaturen aus den Stunden der Klimaregion des Projekts: kalt die
        /// tiefste Lufttemperatur (nachts ist das Modul so kalt wie die Luft), heiß die höchste
        /// Modultemperatur nach dem NOCT-Modell, T_Luft + G / 800 W/m² · (NOCT − 20 °C). Ohne Klimastunden
        /// oder ohne NOCT des Moduls kein Vorschlag.
        /// </summary>
        private static Temperaturvorschlag PvTemperaturvorschlag(int idProjekt, ErzeugerZeile z)
        {
            // Reads the hourly temperature and global irradiance of the project's climate regions.
            // Hours without a temperature are excluded.
            DataTable t = DataRepository.GetDataTable("SELECT s.\"Temperatur\", s.\"Globalstrahlung\" FROM \"Tab_Solar\" s JOIN \"Tab_Klimaregion\" k ON k.\"ID\" = s.\"ID_Klimaregion\" "
                + "WHERE k.\"ID_Projekt\" = ? AND s.\"Temperatur\" IS NOT NULL", new DbParam("?", idProjekt));
            // Without climate hours there is no basis for either temperature.
            if (t.Rows.Count == 0) return new Temperaturvorschlag { Moeglich = false, Satz = Resource.PVS_TEMP_OHNE_KLIMA };
            // The hot value needs the module's NOCT, so a missing NOCT stops the proposal as well.
            double? noct = PvModulNoct(z.GeraetId);
            if (noct == null) return new Temperaturvorschlag { Moeglich = false, Satz = Resource.PVS_WERTE_FEHLEN + " (T_NOCT)" };
            // The extremes start at the opposite ends of the double range, so the first hour sets
            // both.
            double tief = double.MaxValue, hoch = double.MinValue;
            foreach (DataRow r in t.Rows)
            {
                double luft = Zahl(r[0]) ?? 0;
                tief = Math.Min(tief, luft);
                // An hour without irradiance counts with G = 0, leaving air temperature. For
                // example, 30 °C, 1000 W/m² and NOCT 45 °C give 30 + 1000/800 · 25 = 61.25 °C.
                hoch = Math.Max(hoch, luft + (Zahl(r[1]) ?? 0) / NOCT_EINSTRAHLUNG * (noct.Value - NOCT_LUFT));
            }
            return new Temperaturvorschlag
            {
                Moeglich = true, Kalt = tief, Heiss = hoch,
                Satz = Resource.PVS_TEMP_HERLEITUNG + " " + PvZahl(tief, 1) + " °C / " + PvZahl(hoch, 1) + " °C (NOCT " + PvZahl(noct.Value, 0) + " °C)",
            };
        }

        /// <summary>Liest die Stränge der Anlagen aus <c>Z_AnlageStrang</c> in die Zeilen (Modul und Wechselrichter als Katalogsatz der Kopie).</summary>
        private static void PvStraengeLesen(IEnumerable<ErzeugerZeile> zeilen)
        {
            // Without the Rang column, the strands of the rows are left as they are.
            if (!DataRepository.SpalteVorhanden("Z_AnlageStrang", "Rang")) return;
            foreach (ErzeugerZeile z in zeilen)
            {
                // The LEFT JOINs map project copies back to their catalog ids. A missing copy or
                // catalog reference gives 0 and an empty name, and strands are ordered by rank,
                // then ID.
                z.Straenge = DataRepository.GetDataTable("SELECT s.\"Bezeichner\", s.\"Rang\", IFNULL(w.\"ID_Stamm\", 0), IFNULL(w.\"Bezeichner\", ''), IFNULL(p.\"ID_Stamm\", 0), "
                    + "IFNULL(p.\"Bezeichner\", ''), s.\"Geraetenummer\", s.\"Mppt\", s.\"Module_Reihe\", s.\"Straenge_Parallel\", s.\"Neigung\", s.\"Azimut\" FROM \"Z_AnlageStrang\" s "
                    + "LEFT JOIN \"Tab_Wechselrichter\" w ON w.\"ID\" = s.\"ID_Wechselrichter\" LEFT JOIN \"Tab_PV\" p ON p.\"ID\" = s.\"ID_PV\" "
                    + "WHERE s.\"ID_Anlage\" = ? ORDER BY s.\"Rang\", s.\"ID\"", new DbParam("?", z.Id)).Rows.Cast<DataRow>().Select(r => new StrangZeile
                    {
                        Bezeichner = Text(r[0]), Rang = Ganz(r[1]), WechselrichterId = Ganz(r[2]), WechselrichterName = Text(r[3]),
                        ModulId = Ganz(r[4]), ModulName = Text(r[5]), Geraetenummer = Gerundet(r[6]), Mppt = Gerundet(r[7]),
                        ModuleReihe = Gerundet(r[8]), StraengeParallel = Gerundet(r[9]), Neigung = Gerundet(r[10]), Azimut = Gerundet(r[11]),
                    }).ToList();
                // A plant counts as having inverters exactly when at least one strand was read.
                z.MitWechselrichter = z.Straenge.Count > 0;
            }
        }

        /// <summary>
        /// Schreibt die Stränge der Anlage neu nach <c>Z_AnlageStrang</c>: der Wechselrichter als
        /// Projektkopie (<c>Tab_Wechselrichter</c>, eine je Katalogsatz und Projekt), das Modul als die
        /// Projektkopie seines Katalogsatzes (ohne eine im Projekt keines); Kopien, auf die kein Strang
        /// mehr zeigt, gehen mit. Alles oder nichts.
        /// </summary>
        private static void PvStraengeSchreiben(int idProjekt, ErzeugerZeile z)
        {
            // Without the Rang column nothing is written, matching the reader above.
            if (!DataRepository.SpalteVorhanden("Z_AnlageStrang", "Rang")) return;
            using DbVorgang v = DataRepository.Vorgang();
            // All strands of the plant are deleted first and then inserted again from the row.
            v.Ausfuehren("DELETE FROM \"Z_AnlageStrang\" WHERE \"ID_Anlage\" = ?", new DbParam("?", z.Id));
            foreach (StrangZeile s in z.Straenge)
            {
                // Unresolved references are written as DBNull.
                object wr = DBNull.Value, pv = DBNull.Value;
                if (s.WechselrichterId > 0)
                {
                    // An existing project copy of the catalog inverter is reused; with several
                    // copies, the one with the lowest ID is used.
                    DataTable kopie = v.Lese("SELECT \"ID\" FROM \"Tab_Wechselrichter\" WHERE \"ID_Projekt\" = ? AND \"ID_Stamm\" = ? ORDER BY \"ID\" LIMIT 1",
                        new DbParam("?", idProjekt), new DbParam("?", s.WechselrichterId));
                    if (kopie.Rows.Count > 0) wr = Ganz(kopie.Rows[0][0]);
                    else
                    {
                        // LIMIT 0 reads only the column layout of the two tables.
                        DataTable spalten = v.Lese("SELECT * FROM \"Tab_Wechselrichter\" LIMIT 0");
                        DataTable stamm = v.Lese("SELECT * FROM \"Tab_Wechselrichter_STAMM\" LIMIT 0");
                        // Only columns present in both tables are copied, leaving out the key and
                        // reference columns that the INSERT sets itself.
                        var gemeinsam = spalten.Columns.Cast<DataColumn>().Select(c => c.ColumnName)
                            .Where(c => c != "ID" && c != "ID_Projekt" && c != "ID_Stamm" && stamm.Columns.Contains(c)).Select(c => "\"" + c + "\"").ToList();
                        // The copy is made with INSERT … SELECT from the catalog record. The new
                        // ID then serves as the strand's reference and is found by later strands
                        // of the same loop.
                        wr = v.EinfuegenUndId("INSERT INTO \"Tab_Wechselrichter\" (\"ID_Projekt\", \"ID_Stamm\", " + string.Join(", ", gemeinsam) + ") SELECT ?, \"ID\", "
                            + string.Join(", ", gemeinsam) + " FROM \"Tab_Wechselrichter_STAMM\" WHERE \"ID\" = ?", new DbParam("?", idProjekt), new DbParam("?", s.WechselrichterId));
                    }
                }
                // A module copy is only looked up, never created, so a catalog module without a
                // project copy leaves ID_PV empty.
                if (s.ModulId > 0)
                {
                    DataTable kopie = v.Lese("SELECT \"ID\" FROM \"Tab_PV\" WHERE \"ID_Projekt\" = ? AND \"ID_Stamm\" = ? ORDER BY \"ID\" LIMIT 1",
                        new DbParam("?", idProjekt), new DbParam("?", s.ModulId));
                    if (kopie.Rows.Count > 0) pv = Ganz(kopie.Rows[0][0]);
                }
                // The strand's module count is stored in the Anzahl column.
                v.Ausfuehren("INSERT INTO \"Z_AnlageStrang\" (\"ID_Anlage\", \"ID_PV\", \"ID_Wechselrichter\", \"Anzahl\", \"Bezeichner\", \"Rang\", \"Geraetenummer\", \"Mppt\", "
                    + "\"Module_Reihe\", \"Straenge_Parallel\", \"Neigung\", \"Azimut\") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    new DbParam("?", z.Id), new DbParam("?", pv), new DbParam("?", wr), new DbParam("?", s.Modulzahl), new DbParam("?", s.Bezeichner ?? ""),
                    new DbParam("?", s.Rang), new DbParam("?", (object?)s.Geraetenummer ?? DBNull.Value), new DbParam("?", (object?)s.Mppt ?? DBNull.Value),
                    new DbParam("?", (object?)s.ModuleReihe ?? DBNull.Value), new DbParam("?", (object?)s.StraengeParallel ?? DBNull.Value),
                    new DbParam("?", (object?)s.Neigung ?? DBNull.Value), new DbParam("?", (object?)s.Azimut ?? DBNull.Value));
            }
            // Removes every inverter copy of the project that no strand of any plant references,
            // including copies made earlier in this pass that ended up unused.
            v.Ausfuehren("DELETE FROM \"Tab_Wechselrichter\" WHERE \"ID_Projekt\" = ? AND \"ID\" NOT IN (SELECT \"ID_Wechselrichter\" FROM \"Z_AnlageStrang\" WHERE \"ID_Wechselrichter\" IS NOT NULL)",
                new DbParam("?", idProjekt));
            // Commit comes after the cleanup, so the deletions, new copies and strand rows are
            // committed together.
            v.Commit();
        }
    }
}
