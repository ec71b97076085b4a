using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Wirtschaftlichkeit;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der PV-Einspeisevergütung eines Projekts (<see cref="PhotovoltaikVerguetungDialog"/>,
    /// aus der Wirtschaftlichkeit und der Kostenverwaltung): die Leistung der PV-Anlagen (kWp), ihre
    /// Investition und Betriebskosten aus den Kostenpositionen, der Strombedarf des letzten Ergebnisses, mit einem
    /// Stromspeicher in diesem Lauf seine Eigenverbrauchsquote und Deckung (<see cref="ErgebnisDatenLaden"/>), seine stündliche
    /// PV-Einspeisung, die Spotpreisreihe des Stromträgers und der Bezugspreis aus ihr (<see cref="AufNetzbezug"/>); das Modell in
    /// <c>Tab_ProjektPvVerguetung</c> (Schritt 369, als JSON); eine Variante ohne eigenes Modell
    /// übernimmt das ihres Stammes, bis „Eigene Werte“ es ihr kopiert. Die Sätze kommen aus dem
    /// Gesetzeskatalog, der Jahresmarktwert Solar aus dessen Schlüssel <see cref="SCHLUESSEL_MARKTWERT"/>
    /// (ct/kWh je Beginnjahr), den „Marktwerte importieren“ aus einer Datei „Jahr;Wert“ füllt.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Der Schlüssel des Jahresmarktwerts Solar im Gesetzeskatalog (Klasse EEG, ct/kWh).</summary>
        public const string SCHLUESSEL_MARKTWERT = "EEG_MW_SOLAR";

        private const string TAB_PV_VERGUETUNG = "Tab_ProjektPvVerguetung";

        /// <summary>Die Gaben des Dialogs für ein Projekt; <c>null</c> ohne Projekt.</summary>
        internal static IReadOnlyDictionary<string, object> PvVerguetungGaben(int idProjekt)
        {
            if (idProjekt <= 0) return null!;
            PvVerguetungStand stand = PvStandLesen(idProjekt);
            ProjektPhotovoltaikModel modell = stand.Modell ?? new ProjektPhotovoltaikModel();
            int idErgebnis = ErgebnisCtrl.LetzteErgebnisId(idProjekt);
            DataTable pv = DataRepository.GetDataTable(
                "SELECT SUM(\"Stromproduktion\"), SUM(\"Einspeisung\") FROM \"Tab_ErgebnisPhotovoltaik\" WHERE \"ID_Ergebnis\" = ?", new DbParam("?", idErgebnis));
            int strom = KostenEmissionRechner.StromTraegerId(idProjekt);
            double? strompreis = null;
            if (strom > 0) KostenEmissionRechner.PreisSatz(idProjekt, strom, WirtschaftlichkeitSzenario.ERWARTET, out strompreis, out _, out _);
            var katalog = new GesetzKatalog();
            List<KvAnlage> anlagen = PvAnlagen(idProjekt);
            var (investPv, betriebPv) = Summen(KostenpostenLesen(idProjekt).Where(k => anlagen.Any(a => a.Id == k.IdAnlage)));
            var gaben = new Dictionary<string, object>
            {
                [nameof(PhotovoltaikVerguetungDialog.Modell)] = modell,
                [nameof(PhotovoltaikVerguetungDialog.KwpRechnerisch)] = anlagen.Sum(a => a.KWp ?? 0.0),
                [nameof(PhotovoltaikVerguetungDialog.ErzeugungMWh)] = pv.Rows.Count > 0 ? Zahl(pv.Rows[0][0]) ?? 0.0 : 0.0,
                [nameof(PhotovoltaikVerguetungDialog.EinspeisungMWh)] = pv.Rows.Count > 0 ? Zahl(pv.Rows[0][1]) ?? 0.0 : 0.0,
                [nameof(PhotovoltaikVerguetungDialog.BedarfMWh)] = Zahl(DataRepository.ExecuteScalar(
                    "SELECT SUM(\"" + ErgebnisStrombilanzSchema.SPALTE + "\") FROM \"" + ErgebnisStrombilanzSchema.TABELLE + "\" WHERE \"ID_Ergebnis\" = ?", new DbParam("?", idErgebnis))) ?? 0.0,
                [nameof(PhotovoltaikVerguetungDialog.BetriebPv)] = betriebPv,
                [nameof(PhotovoltaikVerguetungDialog.StrompreisEurKwh)] = strompreis,
                [nameof(PhotovoltaikVerguetungDialog.EinspeisungStunden)] = PvEinspeisungStunden(idErgebnis)!,
                [nameof(PhotovoltaikVerguetungDialog.Spotpreise)] = Spotpreise(idProjekt, strom)!,
                [nameof(PhotovoltaikVerguetungDialog.WirtParameter)] = WirtParameter(idProjekt),
                [nameof(PhotovoltaikVerguetungDialog.Katalog)] = (Func<string, int, double?>)((s, jahr) => katalog.Fuer(s, jahr)?.Wert),
                [nameof(PhotovoltaikVerguetungDialog.Jahresmarktwert)] = (Func<int, double?>)(jahr => new GesetzKatalog().Fuer(SCHLUESSEL_MARKTWERT, jahr)?.Wert),
                [nameof(PhotovoltaikVerguetungDialog.Speichern)] = (Func<bool>)(() => PvModellSchreiben(idProjekt, modell)),
                [nameof(PhotovoltaikVerguetungDialog.MarktwerteImportieren)] = (Func<Task<MarktwertImport>>)(async () =>
                {
                    string? pfad = await Dienste.Datei.Oeffnen("Jahresmarktwerte Solar", "*.csv;*.txt");
                    return string.IsNullOrEmpty(pfad) ? null! : MarktwerteEinlesen(pfad);
                }),
                [nameof(PhotovoltaikVerguetungDialog.Uebernommen)] = stand.Uebernommen,
                [nameof(PhotovoltaikVerguetungDialog.HerkunftText)] = stand.Uebernommen
                    ? "Werte aus dem Stammprojekt „" + Projektbenennung(stand.IdQuelle) + "“" : "",
            };
            // Without an investment the dialog says that it has no levelised cost.
            if (investPv > 0) gaben[nameof(PhotovoltaikVerguetungDialog.InvestPv)] = investPv;
            if (AufNetzbezug(Spotpreise(idProjekt, strom)?.Select(ct => ct / 100.0).ToArray(), idErgebnis) is double reihe)
                gaben[nameof(PhotovoltaikVerguetungDialog.StrompreisReiheEurKwh)] = reihe;
            // With a battery in the last run its quotas hold (self-use without curtailment, coverage with discharge).
            if (idErgebnis > 0 && ErgebnisDatenLaden(idProjekt) is { ReiterStromspeicher: true } lauf)
            {
                gaben[nameof(PhotovoltaikVerguetungDialog.EvQuoteSpeicher)] = lauf.Autarkie.EigenverbrauchsquoteProzent;
                if (lauf.Speicher.DeckungMitSpeicherProzent is double deckung) gaben[nameof(PhotovoltaikVerguetungDialog.AutarkieSpeicher)] = deckung;
            }
            if (stand.Uebernommen)
                gaben[nameof(PhotovoltaikVerguetungDialog.EigeneWerte)] = Microsoft.AspNetCore.Components.EventCallback.Factory.Create(new object(),
                    () => PvModellSchreiben(idProjekt, modell));
            return gaben;
        }

        /// <summary>Die PV-Anlagen des Projekts, je mit ihrer Leistung in kWp (Module mal Modulleistung, <see cref="KvAnlageLesen"/>).</summary>
        private static List<KvAnlage> PvAnlagen(int idProjekt) =>
            Kostenanlagen(idProjekt).Select(a => KvAnlageLesen(idProjekt, a.Id)).Where(a => a != null && a.Komponente == 3).Select(a => a!).ToList();

        /// <summary>Das Modell des Projekts; ohne eigenes das seines Stammes (übernommen), sonst keines.</summary>
        internal static PvVerguetungStand PvStandLesen(int idProjekt)
        {
            ProjektPhotovoltaikModel? Lesen(int id)
            {
                string json = Text(DataRepository.ExecuteScalar("SELECT \"Modell\" FROM \"" + TAB_PV_VERGUETUNG + "\" WHERE \"ID_Projekt\" = ?", new DbParam("?", id)));
                try { return json.Length == 0 ? null : JsonSerializer.Deserialize<ProjektPhotovoltaikModel>(json); }
                catch (JsonException) { return null; }
            }
            if (!DataRepository.TabelleVorhanden(TAB_PV_VERGUETUNG)) return new PvVerguetungStand(null!, false, 0);
            if (Lesen(idProjekt) is { } eigen) return new PvVerguetungStand(eigen, false, idProjekt);
            int stamm = Ganz(DataRepository.ExecuteScalar("SELECT \"ID_Stamm\" FROM \"Tab_Projektvariante\" WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt)));
            if (stamm > 0 && stamm != idProjekt && Lesen(stamm) is { } geerbt) return new PvVerguetungStand(geerbt, true, stamm);
            return new PvVerguetungStand(null!, false, 0);
        }

        private static bool PvModellSchreiben(int idProjekt, ProjektPhotovoltaikModel modell)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(TAB_PV_VERGUETUNG)) return false;
            using DbVorgang v = DataRepository.Vorgang();
            v.Ausfuehren("DELETE FROM \"" + TAB_PV_VERGUETUNG + "\" WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt));
            v.Ausfuehren("INSERT INTO \"" + TAB_PV_VERGUETUNG + "\" (\"ID_Projekt\", \"Modell\") VALUES (?, ?)",
                new DbParam("?", idProjekt), new DbParam("?", JsonSerializer.Serialize(modell)));
            v.Commit();
            return true;
        }

        /// <summary>
        /// Liest Jahresmarktwerte Solar aus einer Datei (je Zeile Jahr und Wert in ct/kWh, getrennt durch
        /// Semikolon oder Tabulator, dann Dezimalkomma oder -punkt; sonst durch Komma mit Dezimalpunkt;
        /// Kopf- und unlesbare Zeilen werden übergangen) und schreibt sie
        /// in den Gesetzeskatalog; ein Jahr, das dort schon steht, wird ersetzt.
        /// </summary>
        internal static MarktwertImport MarktwerteEinlesen(string pfad)
        {
            string[] zeilen;
            try { zeilen = File.ReadAllLines(pfad); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { return new MarktwertImport(false, e.Message); }
            var werte = new SortedDictionary<int, double>();
            int uebergangen = 0;
            foreach (string zeile in zeilen.Select(z => z.Trim()).Where(z => z.Length > 0))
            {
                string[] f = zeile.Split(new[] { ';', '\t' });
                if (f.Length < 2) f = zeile.Split(',');
                if (f.Length >= 2 && int.TryParse(f[0].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int jahr) && jahr >= 1990 && jahr <= 2100
                    && double.TryParse(f[1].Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double wert) && double.IsFinite(wert))
                    werte[jahr] = wert;
                else uebergangen++;
            }
            if (werte.Count == 0) return new MarktwertImport(false, "Keine Zeile „Jahr;Wert“ gefunden.");
            using (DbVorgang v = DataRepository.Vorgang())
            {
                foreach (var (jahr, wert) in werte)
                {
                    v.Ausfuehren("DELETE FROM \"Tab_Gesetzesparameter\" WHERE \"Schluessel\" = ? AND \"JahrVon\" = ?", new DbParam("?", SCHLUESSEL_MARKTWERT), new DbParam("?", jahr));
                    v.Ausfuehren("INSERT INTO \"Tab_Gesetzesparameter\" (\"Schluessel\", \"Klasse\", \"JahrVon\", \"Wert\", \"Einheit\", \"Status\", \"Quelle\", \"Generation\") VALUES (?, 'EEG', ?, ?, 'ct/kWh', 'GESICHERT', ?, 1)",
                        new DbParam("?", SCHLUESSEL_MARKTWERT), new DbParam("?", jahr), new DbParam("?", wert), new DbParam("?", Path.GetFileName(pfad)));
                }
                v.Commit();
            }
            return new MarktwertImport(true, string.Format(CultureInfo.CurrentCulture, " {0} Jahreswerte ({1}–{2}){3}.", werte.Count, werte.Keys.First(), werte.Keys.Last(),
                uebergangen > 0 ? string.Format(CultureInfo.CurrentCulture, ", {0} Zeilen übergangen", uebergangen) : ""));
        }
    }
}
