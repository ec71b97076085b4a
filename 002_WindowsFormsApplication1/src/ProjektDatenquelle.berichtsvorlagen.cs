/*
 * Handles report templates: selection state, create, add, copy, remove and check, plus the
 * delegates and callbacks the report page receives. The page's "create" gift runs
 * BerichtMitVorlage, which first calls BerichtErstellen and then replaces the output files with
 * the filled templates. The selected Word and Excel templates, the start path and a one-shot
 * message and error live in instance fields. The action handlers set these fields, and
 * VorlagenstandLesen reads them, drops selections whose files are gone, and then clears the
 * message and error. A selection is stored by name, and the page sees it as a 1-based position in
 * the sorted-by-Namen list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Berichte;
using EPOS.UI.Seiten.Berichte;
using Microsoft.AspNetCore.Components;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Berichtsvorlagen der Berichtsseite (<see cref="BerichtSeite"/>): Word- und
    /// Excel-Vorlagen aus <see cref="Berichtsvorlagen"/> zur Wahl, neu aus einem Muster, aus einer
    /// Datei hinzufügen, als Kopie unter neuem Namen, entfernen, prüfen (Prüfliste) und der
    /// Platzhalterkatalog. Eine gewählte Word-Vorlage bestimmt das Word-Dokument (ihre Platzhalter
    /// gefüllt); eine gewählte Excel-Vorlage wird gefüllt, die Blätter der Bausteine folgen ihr.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Handlungen an einer Vorlage; die der Excel-Gruppe tragen die Vorsilbe „excel:“.</summary>
        private const string HANDLUNG_KOPIE = "kopie";
        /// <summary>
        /// The removal action asks for confirmation on the page before it reaches VorlagenHandlung.
        /// </summary>
        private const string HANDLUNG_ENTFERNEN = "entfernen";
        private const string HANDLUNG_ORDNER = "ordner";
        /// <summary>
        /// Prefix that routes an action id to the Excel group. For example, "excel:entfernen"
        /// removes the selected Excel template.
        /// </summary>
        private const string EXCEL_VORSILBE = "excel:";

        /// <summary>Die gewählten Vorlagen (Namen; leer ohne Wahl).</summary>
        private string _vorlageWord = "", _vorlageExcel = "";

        /// <summary>Der zuletzt gewählte Startweg der Rückfrage („eigene“, „standard“, „abbruch“).</summary>
        private string _startweg = "";

        /// <summary>Meldung und Fehler der letzten Vorlagenhandlung; der nächste Vorlagenstand trägt sie einmal.</summary>
        private string _vorlagenMeldung = "", _vorlagenFehler = "";

        /// <summary>
        /// Ergänzt die Gaben einer Seite des Reiters „Berichte und Kosten“ um die Wege dieses Teils
        /// (Vorlagen des Berichts; Vergleich, Fluss und Bilanz der Energie; Vergleich und
        /// Referenz der Wirtschaftlichkeit; Vergleich und Abgleich der Kosten; Umbenennen und Vergleichswahl der Übersicht).
        /// </summary>
        private IReadOnlyDictionary<string, object> SeitenGabenErgaenzt(int idProjekt, string seite, IReadOnlyDictionary<string, object> gaben)
        {
            // A null input returns null, and no gifts are added.
            if (gaben == null) return null!;
            // Works on a copy, so the caller's dictionary is left unchanged.
            var neu = new Dictionary<string, object>(gaben);
            switch (seite)
            {
                // Dispatches on the page key. Pages not listed get an unchanged copy.
                case BerichteKostenSeite.SEITE_BERICHT: BerichtVorlagenGaben(idProjekt, neu); break;
                case BerichteKostenSeite.SEITE_ENERGIE: EnergieVergleichGaben(idProjekt, neu); break;
                case BerichteKostenSeite.SEITE_WIRTSCHAFT: WirtschaftVergleichGaben(idProjekt, neu); break;
                case BerichteKostenSeite.SEITE_KOSTEN: KostenVergleichGaben(idProjekt, neu); break;
                case BerichteKostenSeite.SEITE_UEBERSICHT:
                    // These gifts are only added on the overview page.
                    neu[nameof(UebersichtSeite.VarianteUmbenennen)] = (Func<int, string, VariantenAktionErgebnis>)VarianteUmbenennen;
                    neu[nameof(UebersichtSeite.VergleichGewaehlt)] = (Action<IReadOnlyList<int>>)(ids => VergleichMerken(idProjekt, ids));
                    break;
            }
            return neu;
        }

        // ---- Bericht: Vorlagen -------------------------------------------------------------

        private void BerichtVorlagenGaben(int idProjekt, Dictionary<string, object> g)
        {
            // Reading the state consumes any pending message or error, so the page shows it once.
            Vorlagenstand stand = VorlagenstandLesen(idProjekt);
            // The report page's create action goes through the template path, not straight to
            // BerichtErstellen.
            g[nameof(BerichtSeite.Erstellen)] = (Func<BerichtAuftrag, Action<Laufschritt>, Task<LaufErgebnis>>)((auftrag, melden) => BerichtMitVorlage(idProjekt, auftrag, melden));
            g[nameof(BerichtSeite.DateiOeffnen)] = (Func<string, Task>)(pfad =>
            {
                // Der Server öffnet keine Datei beim Anwender: er nennt ihren Pfad.
                Dienste.Dialog.Meldung(pfad, Resource.BK_BER_FRAGE_OEFFNEN);
                return Task.CompletedTask;
            });
            g[nameof(BerichtSeite.Vorlagen)] = stand.Vorlagen;
            g[nameof(BerichtSeite.VorlageId)] = stand.VorlageId!;
            g[nameof(BerichtSeite.Vorlagenhandlungen)] = stand.Handlungen;
            g[nameof(BerichtSeite.Pruefzeile)] = stand.Pruefzeile!;
            g[nameof(BerichtSeite.Kapitelstand)] = stand.Kapitelstand!;
            g[nameof(BerichtSeite.Startrueckfrage)] = stand.Startrueckfrage!;
            g[nameof(BerichtSeite.ExcelVorlagen)] = stand.ExcelVorlagen;
            g[nameof(BerichtSeite.ExcelVorlageId)] = stand.ExcelVorlageId!;
            g[nameof(BerichtSeite.ExcelVorlagenhandlungen)] = stand.ExcelHandlungen;
            g[nameof(BerichtSeite.ExcelPruefzeile)] = stand.ExcelPruefzeile!;
            // Maps the page's position-based id back to a template name. An unknown id clears the
            // selection.
            g[nameof(BerichtSeite.VorlageIdChanged)] = EventCallback.Factory.Create<int?>(this, id => _vorlageWord = VorlageNachId(Berichtsvorlagen.WORD, id));
            g[nameof(BerichtSeite.ExcelVorlageIdChanged)] = EventCallback.Factory.Create<int?>(this, id => _vorlageExcel = VorlageNachId(Berichtsvorlagen.EXCEL, id));
            g[nameof(BerichtSeite.HandlungGewaehlt)] = EventCallback.Factory.Create<string>(this, VorlagenHandlung);
            // The named action always means a copy.
            g[nameof(BerichtSeite.HandlungMitNameGewaehlt)] = EventCallback.Factory.Create<Benannthandlung>(this, VorlageKopieren);
            // A new Word template without a chosen pattern starts from the short pattern.
            g[nameof(BerichtSeite.NeueVorlage)] = EventCallback.Factory.Create<string>(this, name => VorlageAnlegen(name, Berichtsvorlagen.WORD, Berichtsvorlagen.MUSTER_KURZ));
            g[nameof(BerichtSeite.Vorlagenmuster)] = new List<(int, string)>
            {
                (Berichtsvorlagen.MUSTER_KURZ, Resource.BK_BER_VORLAGE_NEU_MUSTER_KURZBERICHT),
                (Berichtsvorlagen.MUSTER_AUSFUEHRLICH, Resource.BK_BER_VORLAGE_NEU_MUSTER_AUSFUEHRLICH),
            };
            g[nameof(BerichtSeite.NeueVorlageAus)] = EventCallback.Factory.Create<Neuvorlage>(this, n => VorlageAnlegen(n.Name, Berichtsvorlagen.WORD, n.Muster));
            g[nameof(BerichtSeite.VorlagennamePruefen)] = (Func<string, string>)(name => Berichtsvorlagen.NamePruefen(name, Berichtsvorlagen.WORD));
            g[nameof(BerichtSeite.ExcelVorlagenmuster)] = new List<(int, string)>
            {
                (Berichtsvorlagen.MUSTER_KURZ, Resource.BK_BER_VORLAGE_NEU_MUSTER_EXCEL_STANDARD),
                (Berichtsvorlagen.MUSTER_AUSFUEHRLICH, Resource.BK_BER_VORLAGE_NEU_MUSTER_EXCEL_AUSFUEHRLICH),
            };
            g[nameof(BerichtSeite.NeueExcelVorlageAus)] = EventCallback.Factory.Create<Neuvorlage>(this, n => VorlageAnlegen(n.Name, Berichtsvorlagen.EXCEL, n.Muster));
            g[nameof(BerichtSeite.ExcelVorlagennamePruefen)] = (Func<string, string>)(name => Berichtsvorlagen.NamePruefen(name, Berichtsvorlagen.EXCEL));
            g[nameof(BerichtSeite.Hinzufuegen)] = EventCallback.Factory.Create(this, VorlageHinzufuegen);
            g[nameof(BerichtSeite.Pruefen)] = EventCallback.Factory.Create(this, () =>
            {
                // Joins the check lines of both selected templates, skipping any group with
                // nothing selected. The result is shown as the next message.
                _vorlagenMeldung = string.Join(" · ", new[] { Vorlagenpruefung(_vorlageWord, Berichtsvorlagen.WORD)?.Text, Vorlagenpruefung(_vorlageExcel, Berichtsvorlagen.EXCEL)?.Text }
                    .Where(t => !string.IsNullOrEmpty(t)));
            });
            // Delegates are evaluated when the dialog opens, so they reflect the selection at that
            // moment.
            g[nameof(BerichtSeite.PlatzhalterkatalogGaben)] = (Func<IReadOnlyDictionary<string, object?>>)(() => PlatzhalterkatalogGaben(idProjekt));
            g[nameof(BerichtSeite.PrueflisteGaben)] = (Func<IReadOnlyDictionary<string, object?>>)(() => PrueflisteGaben(_vorlageWord, Berichtsvorlagen.WORD));
            g[nameof(BerichtSeite.ExcelPrueflisteGaben)] = (Func<IReadOnlyDictionary<string, object?>>)(() => PrueflisteGaben(_vorlageExcel, Berichtsvorlagen.EXCEL));
            // A null path is stored as empty. BerichtMitVorlage consumes it on the next run.
            g[nameof(BerichtSeite.StartGewaehlt)] = EventCallback.Factory.Create<string>(this, weg => _startweg = weg ?? "");
            // Lets the page reload the state, which also consumes the pending message and error.
            g[nameof(BerichtSeite.VorlagenNeuLaden)] = (Func<Vorlagenstand>)(() => VorlagenstandLesen(idProjekt));
        }

        /// <summary>Der Name der Vorlage zur Kennung der Auswahlliste (Stelle in der Liste ab 1); leer ohne.</summary>
        private static string VorlageNachId(string endung, int? id)
        {
            var namen = Berichtsvorlagen.Namen(endung);
            // Ids are 1-based positions. For example, with names A, B, C, id 2 gives "B", and
            // null, 0 or 4 give "".
            return id is int i && i >= 1 && i <= namen.Count ? namen[i - 1] : "";
        }

        /// <summary>Die Kennung einer Vorlage in der Auswahlliste; <c>null</c>, wenn es sie nicht (mehr) gibt.</summary>
        private static int? VorlageId(string endung, string name)
        {
            // Exact, case-sensitive match. Null means the template is not in the current list.
            int i = Berichtsvorlagen.Namen(endung).ToList().FindIndex(n => string.Equals(n, name, StringComparison.Ordinal));
            return i < 0 ? null : i + 1;
        }

        /// <summary>Der Vorlagenstand beider Gruppen; eine Meldung oder ein Fehler der letzten Handlung geht einmal mit.</summary>
        internal Vorlagenstand VorlagenstandLesen(int idProjekt)
        {
            // Drops selections whose template no longer exists before anything is checked.
            if (VorlageId(Berichtsvorlagen.WORD, _vorlageWord) == null) _vorlageWord = "";
            if (VorlageId(Berichtsvorlagen.EXCEL, _vorlageExcel) == null) _vorlageExcel = "";
            var word = Vorlagenpruefung(_vorlageWord, Berichtsvorlagen.WORD);
            var excel = Vorlagenpruefung(_vorlageExcel, Berichtsvorlagen.EXCEL);
            // Collects only "fehler"-level findings of the selected templates, each prefixed with
            // the template name. These decide whether the start question appears.
            var befunde = new[] { (_vorlageWord, Berichtsvorlagen.WORD), (_vorlageExcel, Berichtsvorlagen.EXCEL) }
                .Where(v => v.Item1.Length > 0)
                .SelectMany(v => Berichtsvorlagen.Pruefen(Berichtsvorlagen.Pfad(v.Item1, v.Item2)).Befunde
                    .Where(b => b.Stufe == "fehler").Select(b => v.Item1 + ": " + b.Text))
                .ToList();
            // Template list entries get ids that match the positions used by VorlageNachId.
            var stand = new Vorlagenstand
            {
                Vorlagen = Berichtsvorlagen.Namen(Berichtsvorlagen.WORD).Select((n, i) => new Vorlagenzeile { Id = i + 1, Text = n }).ToList(),
                VorlageId = VorlageId(Berichtsvorlagen.WORD, _vorlageWord),
                Handlungen = Vorlagenhandlungen(_vorlageWord, ""),
                Pruefzeile = word,
                // Eine Word-Vorlage bestimmt das ganze Dokument; die Bausteine gehen nur nach Excel.
                Kapitelstand = _vorlageWord.Length > 0 ? new Kapitelstand { InhaltAusVorlage = true } : null,
                Startrueckfrage = befunde.Count == 0 ? null : new Startrueckfrage
                {
                    Titel = Resource.VF_PRUEF_TITEL,
                    Text = Resource.BK_BER_FRAGE_START,
                    Befunde = befunde,
                },
                ExcelVorlagen = Berichtsvorlagen.Namen(Berichtsvorlagen.EXCEL).Select((n, i) => new Vorlagenzeile { Id = i + 1, Text = n }).ToList(),
                ExcelVorlageId = VorlageId(Berichtsvorlagen.EXCEL, _vorlageExcel),
                ExcelHandlungen = Vorlagenhandlungen(_vorlageExcel, EXCEL_VORSILBE),
                ExcelPruefzeile = excel,
                Meldung = _vorlagenMeldung,
                Fehler = _vorlagenFehler,
            };
            // Cleared after being copied into the state, so each message or error goes out only
            // once.
            _vorlagenMeldung = "";
            _vorlagenFehler = "";
            return stand;
        }

        /// <summary>Die Handlungen des Menüs einer Gruppe: Kopie unter neuem Namen, entfernen (mit Rückfrage), Ordner nennen.</summary>
        private static IReadOnlyList<Handlung> Vorlagenhandlungen(string gewaehlt, string vorsilbe)
        {
            // Copy and remove are enabled only with a selection. Naming the folder is always
            // available.
            bool mit = gewaehlt.Length > 0;
            return new[]
            {
                new Handlung
                {
                    // Suggests the selected name with " (2)" as the name for the copy.
                    Id = vorsilbe + HANDLUNG_KOPIE, Text = Resource.BK_BER_VORLAGE_HANDLUNG_EXPORT, Aktiv = mit,
                    Grund = mit ? "" : Resource.BK_BER_VORLAGE_NICHT_WAEHLBAR, Namensvorschlag = mit ? gewaehlt + " (2)" : "",
                },
                new Handlung
                {
                    Id = vorsilbe + HANDLUNG_ENTFERNEN, Text = Resource.BK_BER_VORLAGE_HANDLUNG_ENTFERNEN, Aktiv = mit,
                    Grund = mit ? "" : Resource.BK_BER_VORLAGE_NICHT_WAEHLBAR,
                    Rueckfrage = mit ? Resource.BK_BER_VORLAGE_FRAGE_ENTFERNEN + " „" + gewaehlt + "“" : "",
                },
                new Handlung { Id = vorsilbe + HANDLUNG_ORDNER, Text = Resource.BK_BER_VORLAGE_HANDLUNG_ORDNER },
            };
        }

        /// <summary>Die Prüfzeile einer gewählten Vorlage: Zahl der Platzhalter und der Befunde; <c>null</c> ohne Wahl.</summary>
        private static Pruefstand? Vorlagenpruefung(string name, string endung)
        {
            // Nothing selected returns null, and the page shows no check line.
            if (name.Length == 0) return null;
            var (zahl, befunde) = Berichtsvorlagen.Pruefen(Berichtsvorlagen.Pfad(name, endung));
            var k = CultureInfo.CurrentCulture;
            // Counts only "fehler" findings. These decide the warning symbol.
            int fehler = befunde.Count(b => b.Stufe == "fehler");
            // The header names the placeholder count and the template. Findings are then grouped
            // by level, each group showing its count in parentheses.
            string text = befunde.Count == 0
                ? string.Format(k, Resource.VF_PRUEF_KOPF, zahl, name) + " · " + Resource.VF_PRUEF_KEINE_BEFUNDE
                : string.Format(k, Resource.VF_PRUEF_KOPF, zahl, name) + " · " + string.Join(" · ", befunde.GroupBy(b => b.Stufe)
                    .Select(gr => string.Format(k, gr.Key == "fehler" ? Resource.VF_PRUEF_GRUPPE_FEHLER : gr.Key == "warnung" ? Resource.VF_PRUEF_GRUPPE_WARNUNG : Resource.VF_PRUEF_GRUPPE_HINWEIS, gr.Count())
                        + " (" + gr.Count().ToString(k) + ")"));
            // Errors take precedence: ⚠ if any error, ℹ if only other findings, ✔ if none.
            return new Pruefstand { Text = text, Symbol = fehler > 0 ? "⚠" : befunde.Count > 0 ? "ℹ" : "✔", HatBefunde = befunde.Count > 0 };
        }

        /// <summary>Die Gaben der Prüfliste einer gewählten Vorlage; <c>null</c> ohne Wahl.</summary>
        private static IReadOnlyDictionary<string, object?> PrueflisteGaben(string name, string endung)
        {
            // Nothing selected returns null instead of a dictionary.
            if (name.Length == 0) return null!;
            var (zahl, befunde) = Berichtsvorlagen.Pruefen(Berichtsvorlagen.Pfad(name, endung));
            return new Dictionary<string, object?>
            {
                [nameof(PrueflisteDialog.Meldungen)] = befunde.Select(b => new Pruefmeldungszeile(b.Stufe, b.Text, b.Fundort, b.WasTun)).ToList(),
                [nameof(PrueflisteDialog.Vorlagenname)] = name,
                [nameof(PrueflisteDialog.Platzhalterzahl)] = (int?)zahl,
            };
        }

        /// <summary>Die Gaben des Platzhalterkatalogs: je Feld eine Zeile, als Beispiel sein Wert im offenen Projekt.</summary>
        private static IReadOnlyDictionary<string, object?> PlatzhalterkatalogGaben(int idProjekt)
        {
            // Example values use scenario 0.
            var werte = Vorlagenwerte(idProjekt, 0);
            return new Dictionary<string, object?>
            {
                [nameof(PlatzhalterkatalogDialog.Eintraege)] = Berichtsvorlagen.Felder()
                    .Select(f => new Katalogzeile(f.Schluessel, f.Art, f.Kontext, f.Beschreibung, werte.TryGetValue(f.Schluessel, out var w) ? w.Text : ""))
                    .ToList(),
            };
        }

        /// <summary>
        /// Die Werte der Vorlagenfelder zum Projekt im Szenario: Text (in der Kultur der Oberfläche,
        /// mit Einheit) und, wo es eine ist, die Zahl. Ohne Ergebnis fehlen die Kennzahlen.
        /// </summary>
        internal static IReadOnlyDictionary<string, (string Text, double? Zahl)> Vorlagenwerte(int idProjekt, int szenario)
        {
            var k = CultureInfo.CurrentCulture;
            // Clamps the scenario before indexing, as in the report chapter.
            string name = WirtschaftlichkeitSzenario.Alle[Math.Clamp(szenario, 0, WirtschaftlichkeitSzenario.Alle.Length - 1)];
            var werte = new Dictionary<string, (string, double?)>(StringComparer.Ordinal)
            {
                ["projekt.name"] = (Projektbenennung(idProjekt), null),
                ["bericht.datum"] = (DateTime.Now.ToString("d", k), null),
                ["bericht.szenario"] = (WirtschaftlichkeitSzenario.Name(name, CultureInfo.CurrentUICulture), null),
            };
            // The economics are computed for the chosen scenario, and their values fill the
            // wirtschaft.* fields.
            WirtschaftlichkeitErgebnis e = Zahlungsrechnung(idProjekt, name).Ergebnis;
            void Euro(string schluessel, double? w)
            {
                // Only non-null values are set. The text is whole euros in the UI culture, and the
                // number is rounded to 2 decimals. For example, 12345.678 gives "12.346 €" under a
                // German UI and 12345.68.
                if (w is double d) werte[schluessel] = (d.ToString("N0", k) + " €", Math.Round(d, 2));
            }
            Euro("wirtschaft.kapitalwert", e.Kapitalwert);
            Euro("wirtschaft.annuitaet", e.AnnuitaetKW);
            Euro("wirtschaft.investition", e.Investition);
            Euro("wirtschaft.energiekosten", e.EnergiekostenJahr);
            // Key figures appear only when a result exists. Each value is formatted with its own
            // format and unit.
            foreach (var (kz, wert) in Energiekennzahlen(idProjekt))
                werte["kennzahl." + kz.Schluessel] = (wert.ToString(kz.Format, k) + " " + kz.Einheit, wert);
            // Ein Feld ohne Wert steht im Bericht als Leerwert, nicht als Platzhalter.
            string leer = new BerichtsKonfiguration().Leerwert;
            // TryAdd keeps the computed values and fills every remaining known field with the
            // empty value.
            foreach (var f in Berichtsvorlagen.Felder()) werte.TryAdd(f.Schluessel, (leer, null));
            return werte;
        }

        /// <summary>
        /// Erstellt den Bericht (<see cref="BerichtErstellen"/>) und setzt danach die gewählten
        /// Vorlagen ein: das Word-Dokument ist die gefüllte Word-Vorlage, die Excel-Mappe die
        /// gefüllte Excel-Vorlage mit den Blättern der Bausteine dahinter. Der Startweg
        /// „standard“ (aus der Rückfrage) erstellt ohne Vorlage.
        /// </summary>
        internal async Task<LaufErgebnis> BerichtMitVorlage(int idProjekt, BerichtAuftrag auftrag, Action<Laufschritt> melden)
        {
            // Always builds the standard report first. The templates work on its output files.
            LaufErgebnis erg = await BerichtErstellen(idProjekt, auftrag, melden);
            // The order's own path wins. Otherwise the path remembered from the start question is
            // used.
            string weg = string.IsNullOrEmpty(auftrag?.Vorlagenweg) ? _startweg : auftrag!.Vorlagenweg;
            // The remembered path applies to this run only.
            _startweg = "";
            // Returns the standard result unchanged on failure, on the "standard" path, or when no
            // template is selected.
            if (!erg.Erfolg || weg == "standard" || (_vorlageWord.Length == 0 && _vorlageExcel.Length == 0)) return erg;
            // Uses the same scenario as the economics chapter.
            var werte = Vorlagenwerte(idProjekt, auftrag!.SzenarioId);
            var genutzt = new List<string>();
            try
            {
                foreach (string datei in erg.Dateien)
                {
                    // Lower-cased so an upper-case extension still matches the group's constant.
                    string endung = Path.GetExtension(datei).ToLowerInvariant();
                    if (endung == Berichtsvorlagen.WORD && _vorlageWord.Length > 0)
                    {
                        string vorlage = Berichtsvorlagen.Pfad(_vorlageWord, Berichtsvorlagen.WORD);
                        // Word filling uses only the text of each value.
                        var felder = werte.ToDictionary(w => w.Key, w => w.Value.Text);
                        // Die Marken der Checkliste nach Anhang E stehen nur in der Vorlage.
                        foreach (var (schluessel, _) in Berichtsvorlagen.Platzhalter(vorlage).Where(p => p.Schluessel.StartsWith(Berichtsvorlagen.ANHANG_E, StringComparison.Ordinal)))
                            felder[schluessel] = "";
                        // The filled Word template is written to the generated document's path.
                        new WordVorlagenfueller().Fuelle(File.ReadAllBytes(vorlage), null!, new BerichtsKonfiguration(), felder, datei);
                        genutzt.Add(_vorlageWord);
                    }
                    else if (endung == Berichtsvorlagen.EXCEL && _vorlageExcel.Length > 0)
                    {
                        // Passes the generated workbook's path as both of the last two arguments.
                        Berichtsvorlagen.ExcelFuellen(Berichtsvorlagen.Pfad(_vorlageExcel, Berichtsvorlagen.EXCEL), werte, datei, datei);
                        genutzt.Add(_vorlageExcel);
                    }
                }
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or InvalidDataException or DocumentFormat.OpenXml.Packaging.OpenXmlPackageException)
            {
                // Any of these errors turns the whole run into an error, even though the standard
                // files are already written.
                return new LaufErgebnis { Fehler = ex.Message };
            }
            // Rebuilds the success result, adding the names of the templates used. A reason is set
            // only when at least one was used.
            return new LaufErgebnis
            {
                Erfolg = true,
                Dateien = erg.Dateien,
                Meldung = erg.Meldung,
                Statuszeile = erg.Statuszeile,
                Vorlage = string.Join(", ", genutzt),
                VorlageGrund = genutzt.Count > 0 ? Vorlagengrund.Vorgabe : null,
            };
        }

        /// <summary>Legt eine Vorlage aus dem Muster an und wählt sie; ein untauglicher Name geht als Fehler an die Seite.</summary>
        private void VorlageAnlegen(string name, string endung, int muster)
        {
            // An invalid name is reported as the next error, and nothing is created.
            string grund = Berichtsvorlagen.NamePruefen(name, endung);
            if (grund.Length > 0) { _vorlagenFehler = grund; return; }
            try
            {
                Berichtsvorlagen.Anlegen(name, endung, muster);
                // Selects the trimmed name, which matches the name under which the template was
                // created.
                if (endung == Berichtsvorlagen.WORD) _vorlageWord = name.Trim(); else _vorlageExcel = name.Trim();
                // The message is the new template's path.
                _vorlagenMeldung = Berichtsvorlagen.Pfad(name.Trim(), endung);
            }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException)
            {
                _vorlagenFehler = e.Message;
            }
        }

        /// <summary>Fügt eine Word- oder Excel-Datei aus der Dateiwahl als Vorlage hinzu und wählt sie.</summary>
        private async Task VorlageHinzufuegen()
        {
            string pfad = await Dienste.Datei.Oeffnen(Resource.BK_BER_VORLAGE_DLG_HINZUFUEGEN, "Word/Excel (*.docx;*.xlsx)|*.docx;*.xlsx");
            // Nothing happens if the file dialog is cancelled.
            if (string.IsNullOrEmpty(pfad)) return;
            try
            {
                string name = Berichtsvorlagen.Hinzufuegen(pfad);
                // The extension of the chosen file decides whether the Excel or the Word selection
                // changes.
                if (Path.GetExtension(pfad).Equals(Berichtsvorlagen.EXCEL, StringComparison.OrdinalIgnoreCase)) _vorlageExcel = name; else _vorlageWord = name;
                _vorlagenMeldung = Berichtsvorlagen.Pfad(name, Path.GetExtension(pfad).ToLowerInvariant());
            }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException)
            {
                _vorlagenFehler = e.Message;
            }
        }

        /// <summary>Eine Handlung des Menüs: die gewählte Vorlage entfernen oder den Ordner der Vorlagen nennen.</summary>
        private void VorlagenHandlung(string id)
        {
            // A null id is treated as empty, which matches no action.
            bool excel = (id ?? "").StartsWith(EXCEL_VORSILBE, StringComparison.Ordinal);
            // Strips the Excel prefix so both groups compare against the same action names.
            string handlung = excel ? id![EXCEL_VORSILBE.Length..] : id ?? "";
            string endung = excel ? Berichtsvorlagen.EXCEL : Berichtsvorlagen.WORD;
            string name = excel ? _vorlageExcel : _vorlageWord;
            if (handlung == HANDLUNG_ORDNER)
            {
                // Naming the folder needs no selection.
                _vorlagenMeldung = Berichtsvorlagen.Ordner;
                return;
            }
            // Only removal is handled here, and only with a selection. Copy goes through
            // VorlageKopieren.
            if (handlung != HANDLUNG_ENTFERNEN || name.Length == 0) return;
            try
            {
                File.Delete(Berichtsvorlagen.Pfad(name, endung));
                // Clears the selection only after the file was deleted.
                if (excel) _vorlageExcel = ""; else _vorlageWord = "";
                _vorlagenMeldung = Resource.BK_BER_VORLAGE_HANDLUNG_ENTFERNEN + ": " + name;
            }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException)
            {
                _vorlagenFehler = e.Message;
            }
        }

        /// <summary>Die Handlung mit Namen: die gewählte Vorlage als Kopie unter dem Namen, die Kopie gewählt.</summary>
        private void VorlageKopieren(Benannthandlung h)
        {
            // The prefix decides the group, as in VorlagenHandlung.
            bool excel = h.Id.StartsWith(EXCEL_VORSILBE, StringComparison.Ordinal);
            string endung = excel ? Berichtsvorlagen.EXCEL : Berichtsvorlagen.WORD;
            string quelle = excel ? _vorlageExcel : _vorlageWord;
            // Without a selected source nothing is copied and nothing is reported.
            if (quelle.Length == 0) return;
            string grund = Berichtsvorlagen.NamePruefen(h.Name, endung);
            if (grund.Length > 0) { _vorlagenFehler = grund; return; }
            try
            {
                // File.Copy does not overwrite an existing target. That case throws an
                // IOException, which becomes the error.
                File.Copy(Berichtsvorlagen.Pfad(quelle, endung), Berichtsvorlagen.Pfad(h.Name.Trim(), endung));
                // The copy becomes the selection under its trimmed name.
                if (excel) _vorlageExcel = h.Name.Trim(); else _vorlageWord = h.Name.Trim();
                _vorlagenMeldung = Berichtsvorlagen.Pfad(h.Name.Trim(), endung);
            }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException)
            {
                _vorlagenFehler = e.Message;
            }
        }
    }
}
