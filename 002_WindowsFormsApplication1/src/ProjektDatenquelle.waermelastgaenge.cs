using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using WindowsFormsApplication1.Zeichnung;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Verwaltung der Wärmelastgänge (<c>Form_AdminWaermeeinlesen</c>,
    /// <see cref="EPOS.UI.Dialoge.Bedarf.WaermebedarfAdminDialog"/>): der Stamm
    /// <c>Tab_Waermebedarf_STAMM</c> als Katalog mit Blatt (Jahresgang und Kennzahlen), die Projekte,
    /// die einen Gang unter seinem Bezeichner führen, das Löschen nicht ausgelieferter Gänge, die
    /// Verwendung (Wärme, Kälte, beide) und das Einlesen einer Datei über die Dateiwahl in den Stamm
    /// (<see cref="GanglinienZiel.Waermebedarf"/>, ProjektDatenquelle.ganglinieneinlesen.cs), aus dem die
    /// Wärmebedarfsseite des Assistenten aufnimmt.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        public IReadOnlyDictionary<string, object?>? WaermebedarfAdminGaben()
        {
            if (!DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden(WaermebedarfStammCtrl.STAMM.Kopf)) return null;
            return new Dictionary<string, object?>
            {
                ["Katalogzeilen"] = (Func<Task<IReadOnlyList<Katalogfilterzeile>>>)(() => Task.FromResult(WaermebedarfAdminkatalog())),
                ["Katalogprofil"] = Katalogfilterprofil.AusSpalten("ZEITREIHE_" + Zeitreihenart.Lastgang, new[]
                {
                    new Katalogspalte("BEZEICHNER", R.ResourceManager.GetString("KFLT_SP_BEZEICHNER", R.Culture) ?? "BEZEICHNER", "",
                        Katalogspaltenart.Text, true, true, Katalogspaltenrang.Immer),
                }),
                ["Ansicht"] = (Func<string, Task<Ganglinienansicht?>>)(name => Task.FromResult(WaermebedarfStammansicht(name))),
                ["Verwendung"] = (Func<Task<IReadOnlyDictionary<string, IReadOnlyList<string>>>>)(() => Task.FromResult(Waermebedarfverwendung())),
                ["HatProjektzuordnung"] = (Func<string, Task<bool>>)(name => Task.FromResult(Waermebedarfverwendung().ContainsKey(name ?? ""))),
                ["Loeschen"] = (Func<string, Task<bool>>)(name => Task.FromResult(WaermebedarfStammLoeschen(name))),
                ["DateiWaehlen"] = (Func<string, Task<string>>)(filter => Dienste.Datei.Oeffnen(R.WBAD_GRP_EINLESEN, filter)),
                ["Einlesen"] = (Func<string, SpeicherEngine.GanglinienRaster, GanglinienImportRueckrufe, Task<GanglinienImportErgebnis>>)((pfad, raster, rueck) =>
                    GanglinieEinlesen(GanglinienZiel.Waermebedarf, pfad, raster, rueck)),
                ["Vorschau"] = (Func<string, GanglinienImportOptionen, Task<GanglinienVorschau>>)((pfad, o) =>
                    Task.Run(() => GanglinienDatei.Vorschau(pfad, o, GanglinienImportFormat.Ganglinie))),
                ["VerwendungSetzen"] = (Func<string, string, bool>)WaermebedarfVerwendungSetzen,
                ["CsvSpeichern"] = (Func<Zeichenmodell, string, Zeitraster, Task>)GanglinienCsvSpeichern,
                [nameof(EPOS.UI.Dialoge.Bedarf.WaermebedarfAdminDialog.MitSystemOeffnen)] = (Func<string, Task<bool>>)(pfad => Task.FromResult(MitSystemOeffnen(pfad))),
            };
        }

        /// <summary>Der Stamm der Wärmelastgänge mit dem Bezeichner als Schlüssel der Auswahl, wie die Katalogliste der Verwaltung und der Assistentenseite ihn meldet.</summary>
        private static IReadOnlyList<Katalogfilterzeile> WaermebedarfAdminkatalog()
        {
            IReadOnlyList<Katalogfilterzeile> katalog = Waermebedarfkatalog();
            foreach (Katalogfilterzeile z in katalog) z.Schluessel = z.Bezeichner;
            return katalog;
        }

        /// <summary>Der Jahresgang des Stammgangs mit seinen Kennzahlen; <c>null</c>, wenn es ihn nicht gibt.</summary>
        private static Ganglinienansicht? WaermebedarfStammansicht(string name)
        {
            int id = WaermebedarfStammCtrl.STAMM.StammId(name ?? "");
            if (id <= 0) return null;
            double[] werte = DataRepository.GetDataTable("SELECT \"Wert\" FROM \"Tab_WaermebedarfDaten_STAMM\" WHERE \"ID_Ganglinie\" = ? ORDER BY \"Stunde\"",
                new DbParam("?", id)).Rows.Cast<DataRow>().Select(r => Zahl(r[0]) ?? 0.0).ToArray();
            if (werte.Length == 0) return new Ganglinienansicht(null, null);
            return new Ganglinienansicht(ChartRenderer.JahresverlaufModell(name!, werte, "kW", Farbrolle.BEDARF),
                Waermebedarfkennzahlen(new GanglinienWahl(true, id, name!)));
        }

        /// <summary>Je Bezeichner die Projekte, die einen Wärmelastgang dieses Namens führen.</summary>
        private static IReadOnlyDictionary<string, IReadOnlyList<string>> Waermebedarfverwendung()
        {
            var verwendung = new Dictionary<string, IReadOnlyList<string>>(StringComparer.Ordinal);
            if (!DataRepository.TabelleVorhanden("Tab_Waermebedarf") || !DataRepository.TabelleVorhanden(ProjektCtrl.TABLE)) return verwendung;
            DataTable dt = DataRepository.GetDataTable("SELECT DISTINCT g.\"Bezeichner\", p.\"Projektname\" FROM \"Tab_Waermebedarf\" g "
                + "JOIN \"Tab_Projekt\" p ON p.\"ID\" = g.\"ID_Projekt\" ORDER BY g.\"Bezeichner\", p.\"Projektname\"");
            foreach (var gruppe in dt.Rows.Cast<DataRow>().GroupBy(r => Text(r[0]), StringComparer.Ordinal))
                verwendung[gruppe.Key] = gruppe.Select(r => Text(r[1])).ToList();
            return verwendung;
        }

        /// <summary>Löscht den Stammgang mit seinen Werten; <c>false</c>, wenn es ihn nicht gibt oder er ausgeliefert ist.</summary>
        private static bool WaermebedarfStammLoeschen(string name)
        {
            int id = WaermebedarfStammCtrl.STAMM.StammId(name ?? "");
            if (id <= 0 || Ganz(DataRepository.ExecuteScalar("SELECT \"ReadOnly\" FROM \"Tab_Waermebedarf_STAMM\" WHERE \"ID\" = ?", new DbParam("?", id))) != 0)
                return false;
            using DbVorgang v = DataRepository.Vorgang();
            v.Ausfuehren("DELETE FROM \"Tab_WaermebedarfDaten_STAMM\" WHERE \"ID_Ganglinie\" = ?", new DbParam("?", id));
            v.Ausfuehren("DELETE FROM \"Tab_Waermebedarf_STAMM\" WHERE \"ID\" = ?", new DbParam("?", id));
            v.Commit();
            return true;
        }

        /// <summary>Setzt die Verwendung eines nicht ausgelieferten Stammgangs; <c>false</c> ohne Spalte, Gang oder bei unzulässigem Wert.</summary>
        private static bool WaermebedarfVerwendungSetzen(string name, string wert)
        {
            if (!LastgangVerwendungSchema.Lesbar() || !LastgangVerwendungSchema.Zulaessig(wert)) return false;
            return DataRepository.ExecuteNonQuery("UPDATE \"Tab_Waermebedarf_STAMM\" SET \"" + LastgangVerwendungSchema.SPALTE + "\" = ? "
                + "WHERE \"Bezeichner\" = ? AND COALESCE(\"ReadOnly\", 0) = 0",
                new DbParam("?", string.IsNullOrEmpty(wert) ? DBNull.Value : wert), new DbParam("?", name ?? "")) > 0;
        }
    }
}
