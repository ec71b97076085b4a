using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Export;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1.Zeichnung;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Speicherwege der CSV-Ausgaben: der Zielpfad kommt aus der Dateiwahl des Programms
    /// (<see cref="Dienste.Datei"/>), ein Schreibfehler geht als Warnung an den Anwender
    /// (<see cref="Dienste.Dialog"/>). Die Ganglinien eines Diagramms werden als Tabelle geschrieben:
    /// Trennzeichen „;“, deutsche Zahlen, je Reihe eine Spalte „Name [Einheit]“ (entschärft wie
    /// <see cref="ZeitreihenCsv.Entschaerft"/>) hinter einer Zählspalte nach dem Zeitraster.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Der Dateifilter der CSV-Ausgaben.</summary>
        private const string CSV_FILTER = "CSV (*.csv)|*.csv";

        private const string CSV_TRENN = ";";

        /// <summary>Die Ganglinien des Diagramms unter dem Titel als CSV in die gewählte Datei.</summary>
        internal static async Task GanglinienCsvSpeichern(Zeichenmodell modell, string titel, Zeitraster raster)
            => await SpaltenCsvSpeichern(titel, ZeitreihenCsv.AusModell(modell), raster, Achsenspalte(modell));

        /// <summary>
        /// Die Spalten unter dem Titel als CSV in die gewählte Datei; ohne Wahl nichts. Mit
        /// <paramref name="achse"/> steht sie statt der Zählung vorn.
        /// </summary>
        private static async Task SpaltenCsvSpeichern(string titel, IReadOnlyList<ZeitreihenSpalte> spalten, Zeitraster raster, ZeitreihenSpalte achse = null)
        {
            if (spalten == null || spalten.Count == 0) return;
            string pfad = await Dienste.Datei.Speichern(titel ?? "", CSV_FILTER, ZeitreihenCsv.Dateistamm(titel) + ".csv");
            if (string.IsNullOrEmpty(pfad)) return;
            Schreiben(pfad, SpaltenText(spalten, raster, achse));
        }

        /// <summary>
        /// Der Text der Spalten: die Kopfzeile, dann je Index eine Zeile mit der Zählung (ab 1) und
        /// den Werten; eine kürzere Spalte oder ein nicht endlicher Wert lässt die Zelle leer. Ein
        /// Bild mit eigenen x-Werten gibt sie als <paramref name="achse"/>: sie stehen statt der Zählung.
        /// </summary>
        internal static string SpaltenText(IReadOnlyList<ZeitreihenSpalte> spalten, Zeitraster raster, ZeitreihenSpalte achse = null)
        {
            int n = spalten.Max(s => s.Werte?.Length ?? 0);
            var sb = new StringBuilder();
            var kopf = new List<string> { achse == null ? Zaehlkopf(raster, n) : ZeitreihenCsv.Entschaerft(Spaltenkopf(achse), CSV_TRENN) };
            foreach (ZeitreihenSpalte s in spalten)
                kopf.Add(ZeitreihenCsv.Entschaerft(Spaltenkopf(s), CSV_TRENN));
            sb.Append(string.Join(CSV_TRENN, kopf)).Append("\r\n");
            CultureInfo de = CultureInfo.GetCultureInfo("de-DE");
            for (int i = 0; i < n; i++)
            {
                if (achse == null) sb.Append((i + 1).ToString(CultureInfo.InvariantCulture));
                else if (i < achse.Werte.Length && double.IsFinite(achse.Werte[i])) sb.Append(achse.Werte[i].ToString("0.###", de));
                foreach (ZeitreihenSpalte s in spalten)
                {
                    sb.Append(CSV_TRENN);
                    if (s.Werte != null && i < s.Werte.Length && double.IsFinite(s.Werte[i])) sb.Append(s.Werte[i].ToString("0.###", de));
                }
                sb.Append("\r\n");
            }
            return sb.ToString();
        }

        private static string Spaltenkopf(ZeitreihenSpalte s) => string.IsNullOrEmpty(s.Einheit) ? s.Name : s.Name + " [" + s.Einheit + "]";

        /// <summary>Die x-Werte eines Bildes, das eigene hat, als Spalte mit Titel und Einheit seiner x-Achse; sonst null.</summary>
        private static ZeitreihenSpalte Achsenspalte(Zeichenmodell modell) =>
            modell?.Reihen.FirstOrDefault(r => r?.XWerte != null)?.XWerte is double[] x ? new ZeitreihenSpalte(modell.XTitel ?? "", modell.XEinheit ?? "", x) : null;

        /// <summary>Der Kopf der Zählspalte: das Raster, ohne eines nach der Zahl der Werte (8760 Stunden, 365 Tage, 12 Monate).</summary>
        private static string Zaehlkopf(Zeitraster raster, int n) => raster switch
        {
            Zeitraster.Stunde => "Stunde",
            Zeitraster.Tag => "Tag",
            Zeitraster.Monat => "Monat",
            Zeitraster.Jahr => "Jahr",
            _ => n == 8760 ? "Stunde" : n == 365 ? "Tag" : n == 12 ? "Monat" : "Nr",
        };

        /// <summary>
        /// Die CSV-Ausgaben der Ergebnisseite, je aus dem zuletzt gespeicherten Ergebnis des
        /// Projekts: der Bedarf (Wärme je Kanal, Summe, Strom) und der Kältebedarf aus den
        /// Stundenreihen, Wärmepumpe, Heizkessel und Stromspeicher als ihr Jahresbild, Wärme- und
        /// Stromgang mit den gewählten Reihen, dazu der Punktwertexport jedes Diagramms.
        /// </summary>
        private static void ErgebnisCsvEinsetzen(SimulationErgebnisDienste gaben, int idProjekt)
        {
            void Speichern(string titel, Func<Bilddaten, IEnumerable<ZeitreihenSpalte>> spalten) => _ = ErgebnisCsvSpeichern(idProjekt, titel, spalten);
            IEnumerable<ZeitreihenSpalte> Jahr(Bilddaten b, string bild) => Bildspalten(b, new Bildauftrag(bild, Jahr: true));
            gaben.CsvBedarf = () => Speichern(SimulationBlattnamen.Text("BEDARF"), b => Enumerable.Range(0, 3)
                .Where(k => b.Daten.Bedarf?.KanalDa?[k] ?? false)
                .Select(k => new ZeitreihenSpalte(b.Daten.Bedarf.Kanalnamen[k], "kW", b.Reihe(SimulationControl.REIHE_BEDARF + k)))
                .Append(new ZeitreihenSpalte(R.CHART_LEGENDE_SUMME_WAERMEBEDARF, "kW", b.Summe(SimulationControl.REIHE_BEDARF)))
                .Append(new ZeitreihenSpalte(R.SIMAUT_LBL_STROMBEDARF, "kW", b.Reihe(SimulationControl.REIHE_STROMBEDARF))));
            gaben.CsvKaelte = () => Speichern(R.CHART_LEGENDE_KAELTEBEDARF,
                b => new[] { new ZeitreihenSpalte(R.CHART_LEGENDE_KAELTEBEDARF, "kW", b.Reihe(SimulationControl.REIHE_KAELTEBEDARF)) });
            gaben.CsvWaermepumpe = () => Speichern(SimulationBlattnamen.Text("WAERMEPUMPE"), b => Jahr(b, "WP_MONATE"));
            gaben.CsvHeizkessel = () => Speichern(SimulationBlattnamen.Text("HEIZKESSEL"), b => Jahr(b, "KESSEL_MONATE"));
            gaben.CsvSpeicher = () => Speichern(SimulationBlattnamen.Text("STROMSPEICHER"), b => Jahr(b, "SPEICHER_MONATE"));
            gaben.CsvWaermegang = (kanal, erzeuger, speicher) => Speichern(R.SIM_NAV_WAERMEPRODUKTION_CHART,
                b => Bildspalten(b, new Bildauftrag("WAERMEGANG", false, kanal, erzeuger.Concat(speicher).Append("WAERMEBEDARF").ToList())));
            // Der Stromgang zeichnet Deckung und Verbraucher als zwei Bilder; die Datei trägt die gewählten Reihen beider.
            gaben.CsvStromgang = reihen => Speichern(R.SIM_NAV_STROMPRODUKTION_CHART, b => Bildspalten(b,
                new Bildauftrag("STROMGANG", Reihen: reihen), new Bildauftrag("STROMGANG", Reihen: reihen, Groesse: Bildauftrag.GROESSE_VERBRAUCHER)));
            gaben.CsvGanglinie = (modell, titel) => SpaltenCsvSpeichern(titel, Ergebnisspalten(modell), Zeitraster.Vorgabe, Achsenspalte(modell));
        }

        /// <summary>Die Spalten aus dem zuletzt gespeicherten Ergebnis unter dem Titel in die gewählte Datei; ohne Ergebnis nichts.</summary>
        private static Task ErgebnisCsvSpeichern(int idProjekt, string titel, Func<Bilddaten, IEnumerable<ZeitreihenSpalte>> spalten)
        {
            int id = ErgebnisCtrl.LetzteErgebnisId(idProjekt);
            if (id <= 0) return Task.CompletedTask;
            var b = new Bilddaten(id, ErgebnisDatenLaden(idProjekt), SimulationControl.ReihenLesen(id));
            return SpaltenCsvSpeichern(titel, spalten(b).Where(s => s.Werte != null).ToList(), Zeitraster.Vorgabe);
        }

        /// <summary>Die Spalten der Ergebnisbilder zu den Aufträgen; eine Reihe, die schon ein Bild davor trägt, nur einmal.</summary>
        private static IEnumerable<ZeitreihenSpalte> Bildspalten(Bilddaten b, params Bildauftrag[] auftraege) =>
            auftraege.SelectMany(a => Ergebnisspalten(Ergebnisbild(b, a))).GroupBy(s => s.Name).Select(g => g.First());

        /// <summary>
        /// Die Spalten eines Ergebnisbildes; eine Stundenreihe ohne eigene Einheit steht in kW
        /// (die Jahresbilder zeigen die Energie je Stunde).
        /// </summary>
        private static IReadOnlyList<ZeitreihenSpalte> Ergebnisspalten(Zeichenmodell modell) =>
            ZeitreihenCsv.AusModell(modell).Select(s => s.Einheit.Length == 0 && s.Werte.Length == 8760 ? s with { Einheit = "kW" } : s).ToList();

        /// <summary>
        /// Ein fertiger Exporttext (Klima- und Gebäudezeitreihen) unter dem vorgeschlagenen Namen in
        /// die gewählte Datei; ohne Wahl der Abbruch, bei einem Schreibfehler der Grund.
        /// </summary>
        internal static async Task<KlimaExportErgebnis> ExporttextSpeichern(string text, string dateiname)
        {
            string pfad = await Dienste.Datei.Speichern(R.KEXP_TITEL, CSV_FILTER, dateiname ?? "");
            if (string.IsNullOrEmpty(pfad)) return KlimaExportErgebnis.Abgebrochen;
            return Schreiben(pfad, text ?? "") ? new KlimaExportErgebnis(true, false, pfad) : new KlimaExportErgebnis(false, false, pfad);
        }

        /// <summary>Eine CSV-Datei von Sonnenschutz oder Sonneneintragsanteilen aus der Dateiwahl, als Text (UTF-8); <c>null</c> ohne Wahl.</summary>
        private static async Task<EPOS.UI.Dialoge.Bedarf.SonnenschutzCsvDatei?> SonnenCsvWaehlen(string titel)
        {
            string pfad = await Dienste.Datei.Oeffnen(titel, CSV_FILTER);
            return string.IsNullOrEmpty(pfad) ? null : new EPOS.UI.Dialoge.Bedarf.SonnenschutzCsvDatei(Path.GetFileName(pfad), File.ReadAllText(pfad, Encoding.UTF8));
        }

        /// <summary>Die CSV-Vorlage eines Katalogs unter dem vorgeschlagenen Namen in die gewählte Datei.</summary>
        private static async Task<EPOS.UI.Dialoge.Bedarf.SonnenschutzErgebnis> VorlageSpeichern(string titel, string dateiname, byte[] vorlage)
        {
            string pfad = await Dienste.Datei.Speichern(titel, CSV_FILTER, dateiname);
            if (string.IsNullOrEmpty(pfad)) return new EPOS.UI.Dialoge.Bedarf.SonnenschutzErgebnis(false, "");
            try
            {
                File.WriteAllBytes(pfad, vorlage ?? Array.Empty<byte>());
                return new EPOS.UI.Dialoge.Bedarf.SonnenschutzErgebnis(true, string.Format(R.SSV_VORLAGE_GESPEICHERT, pfad));
            }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException or ArgumentException or NotSupportedException)
            {
                return new EPOS.UI.Dialoge.Bedarf.SonnenschutzErgebnis(false, e.Message);
            }
        }

        /// <summary>Schreibt den Text (UTF-8 mit BOM, damit eine Tabellenkalkulation die Umlaute liest); ein Fehler geht als Warnung an den Anwender.</summary>
        private static bool Schreiben(string pfad, string text)
        {
            try
            {
                File.WriteAllText(pfad, text, new UTF8Encoding(true));
                return true;
            }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException or ArgumentException or NotSupportedException)
            {
                Dienste.Dialog.Warnung(e.Message, Path.GetFileName(pfad));
                return false;
            }
        }
    }
}
