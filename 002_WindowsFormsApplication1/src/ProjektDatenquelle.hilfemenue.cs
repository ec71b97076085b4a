using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Admin;
using EPOS.UI.Dialoge.Hilfe;
using EPOS.UI.Dialoge.Lizenz;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Menüziele aus Hilfe und Entwicklung (<see cref="EPOS.UI.Seiten.Menueansichten"/>):
    /// Version und Fernwartung (Über-Dialog mit Diagnosetext und Supportpaket), Lizenz und
    /// Lizenzverwaltung (<see cref="Lizenzpruefung"/>, Aktivierung und Testlizenz beim
    /// <see cref="Lizenzserver"/>), Diagnose und Ausnahmeprotokoll als Textanzeige, die
    /// Auslieferungssperren und der Katalogabgleich.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Wie viele Zeilen des Katalogabgleich-Protokolls der Abgleich zeigt.</summary>
        private const int KATALOGABGLEICH_ANZEIGE = 200;

        /// <summary>Die Gaben der Menüansicht zum Ziel; <c>null</c> für ein anderes Ziel.</summary>
        public IReadOnlyDictionary<string, object?>? MenueansichtGaben(string ziel) => ziel switch
        {
            "VERSION" or "FERNWARTUNG" => UeberGaben(),
            "LIZENZ" => LizenzGaben(false),
            "LIZENZ_VERWALTUNG" => LizenzGaben(true),
            "ENTWICKLER_DIAGNOSE" => Textgaben(Resource.MENU_ENTW_DIAGNOSE, Diagnosetext()),
            "ENTWICKLER_AUSNAHMEN" => Textgaben(Resource.MENU_ENTW_AUSNAHMEN, Ausnahmetext()),
            "AUSLIEFERUNGSSPERREN" => AuslieferungssperrenGaben(),
            "KATALOGABGLEICH" => KatalogabgleichGaben(),
            "Form_Brauchwasser_Admin" or "Form_Prozesswaerme_Admin" or "Form_Kaeltebedarf_Admin" or "Form_Stromverbraucher_Admin" => BedarfAdminGaben(ziel),
            "ENERGIETRAEGER_VERWALTUNG" => EnergietraegerVerwaltungGaben()?.ToDictionary(e => e.Key, e => (object?)e.Value),
            "Form_EingGebTyp" => GebaeudetypGaben(),
            "KATALOG_DUBLETTEN" => KatalogDublettenGaben(),
            "PROJEKT_BRENNSTOFFE" => ProjektBrennstoffeGaben(Dienste.Projekt?.Vorhanden == true ? Dienste.Projekt.Id : 0),
            "Form_PvGanglinie" => PvGanglinieGaben(),
            "Form_Solarganglinie" => SolarganglinieGaben(),
            _ => null,
        };

        /// <summary>
        /// Der Diagnosetext für Über-Dialog, Entwicklerdiagnose und Supportpaket: Fassung, Laufzeit,
        /// Stufe des Entwicklermodus mit ihrer Herkunft, Datenbank, Protokollordner und Sprache.
        /// </summary>
        public static string Diagnosetext()
        {
            string Sicher(Func<string> wert)
            {
                try { return wert() ?? ""; }
                catch (Exception ausnahme) { return ausnahme.Message; }
            }
            return string.Join(Environment.NewLine, new[]
            {
                "Fassung: " + Programmfassung.Ermitteln(),
                "Laufzeit: " + System.Runtime.InteropServices.RuntimeInformation.FrameworkDescription
                    + ", " + System.Runtime.InteropServices.RuntimeInformation.OSDescription,
                "Entwicklermodus: " + (Entwicklermodus.Aktiv ? Resource.ENTW_STUFE_ENTWICKLER : Resource.ENTW_STUFE_ANWENDER)
                    + " (" + Entwicklermodus.QuelleText + ")",
                "Datenbank: " + Sicher(DataRepository.GetDBPath),
                "Protokollordner: " + Sicher(Diagnosedaten.ProtokollordnerPfad),
                "Sprache: " + (Sprache.Englisch ? "en" : "de"),
            });
        }

        /// <summary>
        /// Der Über-Dialog: Produkt und Fassung wie im Kopf des Hauptfensters, der Diagnosetext, der
        /// Protokollordner als Meldung, das Supportpaket an den Ort der Dateiwahl und die Geste
        /// (Strg+Umschalt+F12), die den Entwicklermodus über die Einstellung schaltet.
        /// </summary>
        private static IReadOnlyDictionary<string, object?> UeberGaben()
        {
            var kopf = new EPOS.UI.Seiten.Hauptfenster();
            string fassung = Programmfassung.Ermitteln();
            string baudatum = "";
            try
            {
                string datei = typeof(ProjektDatenquelle).Assembly.Location;
                if (!string.IsNullOrEmpty(datei)) baudatum = File.GetLastWriteTime(datei).ToString("d", CultureInfo.CurrentCulture);
            }
            catch (Exception) { }
            string diagnose = Diagnosetext();
            var anstoss = new UeberAnstoss();
            return new Dictionary<string, object?>
            {
                [nameof(UeberDialog.Anstoss)] = anstoss,
                [nameof(UeberDialog.GesteAusgeloest)] = (Action)(() => anstoss.Empfaenger?.Invoke()),
                [nameof(UeberDialog.EntwicklermodusSchalten)] = (Func<string>)EntwicklermodusSchalten,
                [nameof(UeberDialog.Daten)] = new UeberDaten(kopf.Produktname, kopf.Claim,
                    string.Format(CultureInfo.CurrentCulture, Resource.UEB_VERSION_BAUDATUM, fassung, baudatum),
                    "", "", "", "", diagnose),
                [nameof(UeberDialog.ProtokollordnerOeffnen)] = (Action)(() =>
                    Dienste.Dialog.Meldung(Diagnosedaten.ProtokollordnerPfad(), Resource.UEB_PROTOKOLLORDNER)),
                [nameof(UeberDialog.FernwartungOeffnen)] = (Action)(() => Dienste.Dialog.Meldung(Fernwartungsprogramm.Starten(), Resource.MENU_FERNWARTUNG)),
                [nameof(UeberDialog.SupportpaketSpeichern)] = (Func<bool, Task<SupportpaketAnzeige>>)(async mitKi =>
                {
                    string pfad = await Dienste.Datei.Speichern(Resource.UEB_ZONE_DIAGNOSE, "ZIP (*.zip)|*.zip", Supportpaket.Vorgabename(DateTime.Now));
                    if (string.IsNullOrEmpty(pfad)) return new SupportpaketAnzeige("", Array.Empty<string>(), Array.Empty<string>());
                    var paket = Supportpaket.Erstellen(pfad, diagnose, mitKi);
                    return new SupportpaketAnzeige(paket.Pfad, paket.Enthalten, paket.Fehlend, paket.Fehler ?? "");
                }),
            };
        }

        /// <summary>
        /// Schaltet den Entwicklermodus um und liefert den neuen Diagnosetext; verweigert der
        /// Entwicklermodus (Sperre des Geräts, Umgebung oder Startargument), kommt sein Grund als Ausnahme.
        /// </summary>
        private static string EntwicklermodusSchalten()
        {
            if (Entwicklermodus.Aktiv)
            {
                if (!Entwicklermodus.Ausschalten(out string grund)) throw new InvalidOperationException(grund);
            }
            else if (!Entwicklermodus.Einschalten())
            {
                throw new InvalidOperationException(Resource.ENTW_EIN_GESPERRT);
            }
            return Diagnosetext();
        }

        /// <summary>
        /// Der Lizenzdialog mit den rechtlichen Hinweisen und den Komponenten aus den Ressourcen; mit
        /// <paramref name="verwaltung"/> dazu das Statusblatt der Lizenzverwaltung, auf dem er öffnet.
        /// </summary>
        private static IReadOnlyDictionary<string, object?> LizenzGaben(bool verwaltung)
        {
            var lage = Lizenzpruefung.Gaben();
            var gaben = new Dictionary<string, object?>
            {
                [nameof(LizenzDialog.Lizenzstatus)] = lage.Statustext,
                [nameof(LizenzDialog.Hinweise)] = Rechtsabschnitte("LIZR_RH_"),
                [nameof(LizenzDialog.Komponenten)] = Rechtsabschnitte("LIZR_KO_"),
                // Der aktuelle Vertragstext kommt vom Lizenzserver; lehnt er ab, bleibt der bisherige.
                [nameof(LizenzDialog.OnlineNachladen)] = (Func<Task<LizenzTextGaben>>)(async () =>
                {
                    var antwort = await Lizenzserver.Vertragstext();
                    return antwort.Angenommen ? new LizenzTextGaben(antwort.Meldung, "Lizenzserver", DateTime.Today.ToString("d", CultureInfo.CurrentCulture)) : null!;
                }),
                // Die Zustimmung zum Vertrag vermerkt der Dialog mit ihrem Tag in den Einstellungen.
                [nameof(LizenzDialog.Zugestimmt)] = Microsoft.AspNetCore.Components.EventCallback.Factory.Create(new object(), () =>
                    Dienste.Einstellungen.Schreib("LizenzvertragZugestimmt", DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture))),
            };
            if (!verwaltung) return gaben;
            gaben[nameof(LizenzDialog.StartReiter)] = "STATUS";
            gaben[nameof(LizenzDialog.VerwaltungGaben)] = new Dictionary<string, object>
            {
                [nameof(LizenzVerwaltungDialog.Lage)] = lage,
                [nameof(LizenzVerwaltungDialog.Aktivierenweg)] = (Func<string, string, Task<(bool ok, string meldung)>>)(async (schluessel, email) =>
                {
                    var antwort = await Lizenzserver.Aktivieren(schluessel, email);
                    return (antwort.Angenommen, antwort.Meldung);
                }),
                [nameof(LizenzVerwaltungDialog.Trialweg)] = (Func<string, Task<(bool ok, string meldung)>>)(async email =>
                {
                    var antwort = await Lizenzserver.Testlizenz(email);
                    return (antwort.Angenommen, antwort.Meldung);
                }),
                [nameof(LizenzVerwaltungDialog.Freigebenweg)] = (Func<Task<(bool ok, bool liegtVor, string meldung)>>)(async () =>
                {
                    var antwort = await Lizenzserver.Freigeben();
                    return (antwort.Angenommen, Lizenzpruefung.Gaben().HatToken, antwort.Meldung);
                }),
                [nameof(LizenzVerwaltungDialog.Auffrischen)] = (Func<Task<LizenzGaben>>)(() => Task.FromResult(Lizenzpruefung.Gaben())),
                [nameof(LizenzVerwaltungDialog.EmailPruefen)] = (Func<string, bool>)EmailGueltig,
            };
            return gaben;
        }

        /// <summary>
        /// Eine E-Mail-Adresse, wie die Lizenzverwaltung sie annimmt: genau ein „@“, davor etwas, danach
        /// ein Name mit Punkt, dessen Teile nicht leer sind, ohne Leerzeichen.
        /// </summary>
        internal static bool EmailGueltig(string email)
        {
            string e = (email ?? "").Trim();
            int at = e.IndexOf('@');
            if (at <= 0 || at != e.LastIndexOf('@') || e.Any(char.IsWhiteSpace)) return false;
            string[] teile = e[(at + 1)..].Split('.');
            return teile.Length >= 2 && teile.All(t => t.Length > 0);
        }

        /// <summary>
        /// Die Abschnitte eines Rechtstextes aus den Ressourcen <c>&lt;vorsilbe&gt;U1</c>, <c>A1</c>,
        /// <c>U2</c>, <c>A2</c> … (Überschrift, Absatz), bis keine der beiden mehr steht.
        /// </summary>
        private static IReadOnlyList<RechtsAbschnitt> Rechtsabschnitte(string vorsilbe)
        {
            var abschnitte = new List<RechtsAbschnitt>();
            for (int i = 1; ; i++)
            {
                string? ueberschrift = Resource.ResourceManager.GetString(vorsilbe + "U" + i, Resource.Culture);
                string? absatz = Resource.ResourceManager.GetString(vorsilbe + "A" + i, Resource.Culture);
                if (ueberschrift == null && absatz == null) return abschnitte;
                if (ueberschrift != null) abschnitte.Add(new RechtsAbschnitt(true, ueberschrift));
                if (absatz != null) abschnitte.Add(new RechtsAbschnitt(false, absatz));
            }
        }

        /// <summary>Eine Textanzeige mit Kopf und Inhalt.</summary>
        private static IReadOnlyDictionary<string, object?> Textgaben(string kopf, string inhalt) => new Dictionary<string, object?>
        {
            [nameof(TextAnzeige.Kopf)] = kopf,
            [nameof(TextAnzeige.Inhalt)] = inhalt,
            [nameof(TextAnzeige.SchliessenText)] = Resource.UEB_SCHLIESSEN,
        };

        /// <summary>Das Ausnahmeprotokoll der Ablage des Anwenders; fehlt es, der Hinweis darauf.</summary>
        private static string Ausnahmetext()
        {
            string pfad = Path.Combine(Dienste.Pfade.BenutzerLokal, Ausnahmeprotokoll.DATEINAME);
            return File.Exists(pfad) ? File.ReadAllText(pfad) : string.Format(CultureInfo.CurrentCulture, Resource.ENTW_AUSNAHMEN_FEHLT, pfad);
        }

        /// <summary>Die sperrbaren Bereiche mit ihrer Sperre für die Auslieferung und dem Ort der Sperrdatei.</summary>
        private static IReadOnlyDictionary<string, object?> AuslieferungssperrenGaben()
        {
            string ort = Auslieferungssperren.Pfad ?? "";
            var unbekannte = Auslieferungssperren.Unbekannte;
            return new Dictionary<string, object?>
            {
                [nameof(AuslieferungssperrenDialog.Daten)] = new AuslieferungssperrenDaten(
                    Entwicklerbereiche.Sperrbare.Select(b => new AuslieferungssperreZeile(b.Schluessel, b.Titel, b.Erklaerung, Auslieferungssperren.Gesperrt(b))).ToList(),
                    unbekannte.Count == 0 ? "" : string.Format(CultureInfo.CurrentCulture, Resource.AUSL_UNBEKANNT, string.Join(", ", unbekannte)),
                    ort,
                    ort.Length == 0 ? Resource.AUSL_KEIN_ORT : File.Exists(ort) ? Resource.AUSL_ORT : Resource.AUSL_ORT_FEHLT,
                    ort.Length > 0),
                [nameof(AuslieferungssperrenDialog.Speichern)] = (Func<IReadOnlyList<string>, string>)(schluessel =>
                    Auslieferungssperren.Schreiben(schluessel, out string grund) ? "" : grund),
            };
        }

        /// <summary>
        /// Der Katalogabgleich über den Katalogtabellen (<see cref="Katalogfassung.Alle"/>): Prüfen
        /// nennt je Tabelle die ausgelieferten Sätze ohne Katalogschlüssel oder Prüfsumme und die Sätze, die
        /// vom Paket der Auslieferungsvorlage abweichen, Abgleichen setzt die Schlüssel
        /// (<see cref="KatalogSchluesselSaat"/>), Wiederherstellen holt einen Satz aus dem Paket; das
        /// Protokoll und der Vergleich sind <see cref="Katalogabgleich"/>. Ein unlesbares Paket meldet KABG_PAKET_FEHLER.
        /// </summary>
        private static IReadOnlyDictionary<string, object?> KatalogabgleichGaben() => new Dictionary<string, object?>
        {
            [nameof(KatalogabgleichDialog.Stand)] = Katalogstand(),
            [nameof(KatalogabgleichDialog.Entwickler)] = Entwicklermodus.Aktiv,
            [nameof(KatalogabgleichDialog.Pruefen)] = (Func<Task<KatalogabgleichAntwort>>)(() =>
            {
                var zeilen = Katalogfassung.Alle
                    .Select(t => (Tabelle: t.Tabelle, Offen: KatalogSchluesselSaat.OffeneSaetze(new[] { t })))
                    .Where(t => t.Offen > 0)
                    .Select(t => new KatalogabgleichZeile(t.Tabelle, t.Tabelle, "", t.Offen.ToString(CultureInfo.CurrentCulture),
                        Katalogfassung.SPALTE_SCHLUESSEL + " / " + Katalogfassung.SPALTE_PRUEFSUMME, "", false))
                    .ToList();
                string paket = Dienste.Pfade.Auslieferungsvorlage;
                if (!File.Exists(paket)) return Task.FromResult(new KatalogabgleichAntwort(true, Resource.KABG_KEIN_PAKET, zeilen, null, null));
                try { zeilen.AddRange(Katalogabgleich.Abweichungen(paket).Select(a => new KatalogabgleichZeile(a.Tabelle, a.Tabelle, a.Schluessel, a.Name,
                    Resource.KABG_AKTION_BEHALTEN, Resource.KABG_HINWEIS_BEHALTEN_GEAENDERT, true))); }
                catch (Microsoft.Data.Sqlite.SqliteException) { return Task.FromResult(new KatalogabgleichAntwort(false, Resource.KABG_PAKET_FEHLER, zeilen, null, null)); }
                return Task.FromResult(new KatalogabgleichAntwort(true, null, zeilen, null, null));
            }),
            [nameof(KatalogabgleichDialog.Wiederherstellen)] = (Func<string, string, Task<KatalogabgleichAntwort>>)((tabelle, schluessel) =>
            {
                bool ok = Katalogabgleich.Wiederherstellen(Dienste.Pfade.Auslieferungsvorlage, tabelle, schluessel, out string grund);
                return Task.FromResult(new KatalogabgleichAntwort(ok, ok ? Resource.KABG_WIEDERHERGESTELLT : grund, null, null, Katalogstand()));
            }),
            [nameof(KatalogabgleichDialog.Abgleichen)] = (Func<Task<KatalogabgleichAntwort>>)(() =>
            {
                var bericht = new List<string>();
                KatalogSchluesselSaat.Ausfuehren(bericht, Katalogfassung.Alle);
                return Task.FromResult(new KatalogabgleichAntwort(true, string.Join(Environment.NewLine, bericht), null, null, Katalogstand()));
            }),
        };

        /// <summary>Paketort der Auslieferungsvorlage und die jüngsten Zeilen des Katalogabgleich-Protokolls.</summary>
        private static KatalogabgleichStand Katalogstand()
        {
            string paket = Dienste.Pfade.Auslieferungsvorlage;
            var protokoll = Katalogabgleich.Protokoll(KATALOGABGLEICH_ANZEIGE)
                .Select(z => string.Join("  ", new[] { z.Zeitpunkt, z.Tabelle, z.Schluessel, z.Aktion, z.Hinweis }.Where(t => !string.IsNullOrEmpty(t))))
                .ToList();
            bool vorhanden = !string.IsNullOrEmpty(paket) && File.Exists(paket);
            string fassungPaket = KatalogabgleichStand.Leer.FassungPaket;
            try { if (vorhanden) fassungPaket = Katalogabgleich.Fassung(paket).ToString(CultureInfo.CurrentCulture); }
            catch (Microsoft.Data.Sqlite.SqliteException) { fassungPaket = Resource.KABG_PAKET_FEHLER; }
            return new KatalogabgleichStand(Katalogabgleich.Fassung().ToString(CultureInfo.CurrentCulture), fassungPaket, paket, vorhanden, protokoll);
        }
    }
}
