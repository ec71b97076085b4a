/*
 * Holds the help assistant's knowledge as one static list of text sections and ranks those
 * sections against a question. The list is built on the first read of Abschnitte. That build adds
 * four hard-coded groups in a fixed order, then tooltips from a JSON help cache if that file
 * exists. Suchen scores every section by long question words found in its title, area and content.
 * It adds points when the caller's context names the section's area and a large bonus when the
 * dialog key matches, then returns the best few. AbschnittFuerKennung reads the same list to find
 * a single section by its key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace WindowsFormsApplication1
{
    // Fachwissen des KI-Assistenten als Liste von Wissensabschnitten. Suchen() liefert zu
    // einer Frage die thematisch passenden Abschnitte, besten zuerst.
    public static class HilfeWissen
    {
        /// <summary>
        /// Shared cache behind Abschnitte. It stays null until the first read of that property,
        /// which fills it through Aufbauen. Inside this class it is assigned only there, and
        /// Aufbauen runs only while the field is null. Once built, the same list object serves
        /// every later search and lookup. That includes the help-cache tooltips as they were at
        /// that moment: a cache file written afterwards is not read again by this class.
        /// </summary>
        private static List<WissensAbschnitt> _abschnitte;

        /// <summary>
        /// Points added in Suchen to a section whose key equals the dialog key. Word hits give at
        /// most 3 + 2 + 1 = 6 points per distinct question word, and the area-in-context rule adds
        /// 2.5. A section without the key match would therefore need 17 long question words, each
        /// hitting title, area and content ((100 − 2.5) / 6 ≈ 16.3), to overtake a key-matched one.
        /// For ordinary questions the dialog's own section therefore ends up first.
        /// </summary>
        public const double KENNUNG_BONUS = 100d;
        private const string WIKI = "https://wiki.handbuch.example/wiki/Programm_Dokumentation/";
        /// <summary>
        /// Shared link passed as the last argument to every report-template section built in
        /// Berichtsvorlagenwissen. All of those sections point at the same anchor, so changing this
        /// value changes the link of each of them at once.
        /// </summary>
        private const string WIKI_BERICHT = "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Bericht#vorlage";

        // Alle Wissensabschnitte, gebaut beim ersten Gebrauch.
        public static List<WissensAbschnitt> Abschnitte
        {
            // Lazy getter: the first read triggers the whole build, including the file access for
            // the help cache, so the first search pays that cost. Later reads return the cached
            // list at once. Callers receive the list object itself, not a copy: adding to or
            // removing from it changes what every later Suchen and AbschnittFuerKennung call sees.
            get
            {
                // Null is the only sign of "not built yet". Aufbauen assigns a new empty list
                // before filling it, so the field is no longer null once the build has started. If
                // a later step of the build throws, the next read does not retry it and keeps
                // whatever was added so far.
                if (_abschnitte == null) Aufbauen();
                // Returns whatever Aufbauen collected. Failures while reading the calculation
                // pages or the help cache are caught inside the build. Those two sources can
                // therefore be missing or partial here, while the hard-coded groups are present.
                return _abschnitte;
            }
        }

        /// <summary>
        /// Fills _abschnitte in a fixed order that matters in two places. Suchen sorts with
        /// OrderByDescending, a stable sort, so equally scored sections keep this order.
        /// AbschnittFuerKennung returns the first section whose key matches. The order is:
        /// orientation texts, calculation pages, message explanations, report-template messages,
        /// and last the help-cache tooltips.
        /// </summary>
        private static void Aufbauen()
        {
            // Assigned before any group is added; from here on the null check in Abschnitte no
            // longer fires. Each group method returns its own new list. AddRange copies the
            // section references into this single list, and the group lists are not kept.
            _abschnitte = new List<WissensAbschnitt>();
            // Orientation texts come first. On a tie with a calculation page, a message
            // explanation or a tooltip, such a section ranks ahead in Suchen, and it is found
            // first by AbschnittFuerKennung if keys collide.
            _abschnitte.AddRange(Basiswissen());
            // Calculation pages are read from BerechnungsHilfe at build time. If that source
            // throws, Berechnungswissen returns the pages it had collected up to then, and the
            // build goes on with the next group.
            _abschnitte.AddRange(Berechnungswissen());
            // Message explanations carry their message code as the first constructor argument and
            // again in the title. A question that quotes a code therefore finds its section
            // through a title hit.
            _abschnitte.AddRange(Aktionswissen());
            // Report-template messages are added last among the hard-coded groups. Each of them
            // has the area 'Bericht', so a context containing that word lifts all of them by the
            // same 2.5 points. Their order in this list then decides among otherwise equal scores.
            _abschnitte.AddRange(Berichtsvorlagenwissen());

            // Dazu kommen die Tooltips aus dem zwischengespeicherten Hilfesystem, sofern vorhanden.
            try
            {
                // The cache file lies in the product data folder named by Dienste.Pfade; Verbinde
                // joins that folder with the file name. An exception raised here lands in the
                // catch below as well, and only the tooltips are skipped.
                string pfad = Dienste.Pfade.Verbinde(Dienste.Pfade.Produktdaten, new string[] { "help_cache.json" });
                // A missing file is not an error. The list then holds only the four hard-coded
                // groups, and nothing is logged.
                if (File.Exists(pfad))
                {
                    // The whole file is read into one string and parsed. JsonDocument rents pooled
                    // buffers, and the using block returns them once the tooltip texts have been
                    // copied out as strings. Invalid JSON throws here and is logged below, so no
                    // tooltip section is added.
                    using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(pfad)))
                    {
                        // The root must be a JSON object whose property names are help keys. If
                        // the root is an array or a scalar, EnumerateObject throws and no tooltip
                        // is added. Properties are visited in file order, so the tooltips appear
                        // at the end of the list in that same order.
                        foreach (JsonProperty eintrag in doc.RootElement.EnumerateObject())
                        {
                            // The section title is the last path segment of the key:
                            // 'Hilfe/Dialoge/Simulation/' becomes 'Simulation'. Two keys with the
                            // same last segment yield two sections with equal titles, and both are
                            // kept.
                            string titel = LetzterPfadabschnitt(eintrag.Name);
                            // Out target for TryGetProperty. It is read only after a true result,
                            // so its default value never reaches a section.
                            JsonElement tip;
                            // TryGetProperty throws when the entry's value is not a JSON object,
                            // for example a plain string or number. That exception leaves the
                            // whole loop: tooltips after such an entry are lost, while those added
                            // before it stay in the list. An object without a Tooltip property is
                            // skipped without a message.
                            if (eintrag.Value.TryGetProperty("Tooltip", out tip))
                            {
                                // GetString returns null for a JSON null, which becomes an empty
                                // string here and is then skipped. A number or any other
                                // non-string value throws instead and, as above, ends the tooltip
                                // loop.
                                string text = tip.GetString() ?? "";
                                // Blank tooltips are skipped, so a cache entry becomes a section
                                // only when it has text. Each tooltip section gets the area
                                // 'Online-Hilfe'. The area-in-context rule in Suchen compares
                                // against that name, so a context mentioning 'online-hilfe' lifts
                                // every tooltip by 2.5.
                                if (!string.IsNullOrWhiteSpace(text))
                                    _abschnitte.Add(new WissensAbschnitt(titel, "Online-Hilfe", text, ""));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure of the cache read ends up here. The message goes to the console, and
                // the built-in groups plus any tooltips added before the failure remain. Nothing
                // is rethrown, so Abschnitte still returns a list.
                Console.WriteLine("Hilfe-Cache konnte nicht gelesen werden: " + ex.Message);
            }
        }

        // Der Teil des Schluessels hinter dem letzten '/'.
        private static string LetzterPfadabschnitt(string schluessel)
        {
            // A null or empty key gives an empty title instead of an exception from Trim.
            if (string.IsNullOrEmpty(schluessel)) return "";
            // Slashes are trimmed from both ends first, so a trailing slash is harmless: 'a/b/'
            // trims to 'a/b' and yields 'b' instead of an empty string.
            string s = schluessel.Trim('/');
            // A key made only of slashes, such as '//', trims to nothing. The key is then returned
            // as it stands, so the title is not empty.
            if (s.Length == 0) return schluessel;
            // Index of the last slash in the trimmed key, or -1 when none is left.
            int p = s.LastIndexOf('/');
            // With no slash left, the whole trimmed key is the title: '/Start' trims to 'Start'
            // and is returned as is.
            if (p < 0) return s;
            // Everything after the last slash. For 'x/y/z' the last slash sits at index 3, and
            // Substring(4) gives 'z'.
            return s.Substring(p + 1);
        }

        // Fundstellen zu einer Frage samt Kontext, besten zuerst.
        //
        // Kennung ist der Sammelplatz des aktuellen Dialogs (vgl. KiAufrufkontext). Trifft
        // sie auf einen Wissensabschnitt, bekommt der einen Bonus, der die Fachgebiet-Treffer
        // verdeckt: Der Dialog, aus dem heraus der Assistent gerufen wurde, weiss mehr als
        // jede Formulierung der Frage, und sein eigener Text ist die Antwort auf "Was ist das?".
        public static List<WissensAbschnitt> Suchen(string frage, string kontext, int anzahl = 4,
                                                   string kennung = null)
        {
            // Only null triggers the fallback to the current call context. An explicit empty
            // string means "no dialog": it skips the KiChatKontext lookup and searches without any
            // key bonus.
            if (kennung == null)
            {
                // Aufruf is null when no call context is set. The key then becomes an empty
                // string, and hatKennung below is false.
                KiAufrufkontext auf = KiChatKontext.Aufruf;
                // The parameter is overwritten, so the code below treats a key read from the
                // context and a key passed by the caller in the same way.
                kennung = auf == null ? "" : auf.Kennung;
            }

            // A key counts only when it holds a non-blank character; a key made of spaces is
            // treated like no key.
            bool hatKennung = !string.IsNullOrWhiteSpace(kennung);
            // Nothing to rank on: no question text and no dialog key. With a key but an empty
            // question the search still runs, so the dialog's own section comes back even for an
            // empty text. Sections whose area appears in the context may come back with it.
            if (string.IsNullOrWhiteSpace(frage) && !hatKennung)
                return new List<WissensAbschnitt>();

            // A null question is treated as empty text and yields no words. The words are lower
            // case and distinct, so repeating a word in the question adds no further points.
            string[] worte = Zerlegen(frage ?? "");
            // The context is lowered once here. It is never split into words; it is only searched
            // for whole area names.
            string ctx = (kontext ?? "").ToLowerInvariant();
            // The key is trimmed for the comparison below, so ' klima ' matches a section whose
            // key is 'Klima'.
            string dialog = hatKennung ? kennung.Trim() : "";

            // Pairs of score and section. This is a list rather than a dictionary, because several
            // sections can share the same score.
            List<KeyValuePair<double, WissensAbschnitt>> bewertet =
                new List<KeyValuePair<double, WissensAbschnitt>>();
            // Every section is scored on each call. Title, area and content are lowered again per
            // search rather than cached, so the cost grows with the total text length of all
            // sections.
            foreach (WissensAbschnitt a in Abschnitte)
            {
                // Lower-case copies made with the invariant culture, the same way the question and
                // context were lowered. 'Wärmesenke' and 'wärmesenke' therefore compare equal, and
                // Contains below is an ordinal match on lower-case text.
                string titel = a.Titel.ToLowerInvariant();
                string bereich = a.Bereich.ToLowerInvariant();
                string inhalt = a.Inhalt.ToLowerInvariant();
                // The score starts at zero; a section that gains nothing is left out of the result
                // entirely.
                double punkte = 0;

                // Each distinct question word is checked against all three fields independently,
                // so one word can earn 3 + 2 + 1 = 6 points on a single section.
                foreach (string w in worte)
                {
                    // Words of one to three characters are ignored. Splitting breaks
                    // 'WP-Priorität' into 'wp' and 'priorität'; 'wp' is dropped, and only
                    // 'priorität' (nine characters) counts. A four-letter word already passes this
                    // test.
                    if (w.Length < 4) continue; // "der", "die", "summe" sind sonst überall dabei
                    // Title hits weigh most. Contains is a substring test, so 'speicher' also hits
                    // 'Pufferspeicher' and 'Energiespeicher'. Trace for 'Was ist die
                    // WP-Priorität?' on the section titled 'WP-Priorität': the title hit gives 3,
                    // the area 'simulation konfiguration' does not contain 'priorität', and the
                    // content hit gives 1, for a total of 4.
                    if (titel.Contains(w)) punkte += 3;
                    // An area hit is worth 2. For example, 'klimadaten' in a question gives 2 to
                    // every section whose area is 'Klimadaten', on top of any title or content
                    // hits.
                    if (bereich.Contains(w)) punkte += 2;
                    // A content hit is worth 1. Long texts contain many words, but each question
                    // word still adds at most 1 from the content, so title and area hits decide
                    // most rankings.
                    if (inhalt.Contains(w)) punkte += 1;
                }
                // Wer gerade im Bereich steht, sucht meist genau dort - auch wenn die Frage das
                // Wort nicht enthält ("Was hat es mit der WP-Priorität auf sich?").
                if (!string.IsNullOrEmpty(bereich) && ctx.Contains(bereich)) punkte += 2.5;

                // The key comparison is exact apart from case and uses the section's key as
                // stored. Dialog is non-empty here, so it can only match a section that actually
                // has a key. If several sections share that key, each of them receives the bonus.
                if (hatKennung && string.Equals(a.Kennung, dialog,
                    System.StringComparison.OrdinalIgnoreCase))
                    punkte += KENNUNG_BONUS;

                // Only sections with a positive score enter the ranking. Trace with the context
                // rule above: 'Was ist die WP-Priorität?' scores 4 on 'WP-Priorität'; if the
                // context contains 'simulation konfiguration', 2.5 more gives 6.5. That rule needs
                // the whole area name inside the context. An area such as 'Simulation
                // Konfiguration (Erzeuger definieren, Pufferspeicher zuordnen)' only counts when
                // the context holds that full text.
                if (punkte > 0) bewertet.Add(new KeyValuePair<double, WissensAbschnitt>(punkte, a));
            }

            // Highest score first. OrderByDescending is stable, so ties keep the build order from
            // Aufbauen. Take returns fewer items when fewer sections scored, and none when anzahl
            // is zero or negative. Example with anzahl 4 and scores 106.5, 6, 4, 4, 3: the
            // key-matched section comes first, then the 6, then both 4s in list order; the 3 is
            // cut off.
            return bewertet.OrderByDescending(p => p.Key).Take(anzahl)
                           .Select(p => p.Value).ToList();
        }

        // Der Wissensabschnitt zu einer Kennung, Gross-/Kleinschreibung egal. Null, wenn es
        // keinen gibt.
        public static WissensAbschnitt AbschnittFuerKennung(string kennung)
        {
            // Null, empty and blank keys return null at once, without scanning the list.
            if (string.IsNullOrWhiteSpace(kennung)) return null;
            // Trimmed the same way as the key in Suchen, so both methods treat ' x ' and 'x'
            // alike.
            string k = kennung.Trim();
            // Linear scan in build order, and the first match wins. If two sections share a key,
            // only the earlier one is ever returned here, whereas Suchen gives both of them the
            // bonus.
            foreach (WissensAbschnitt a in Abschnitte)
                if (string.Equals(a.Kennung, k, System.StringComparison.OrdinalIgnoreCase))
                    return a;
            // No section carries that key; the caller receives null rather than an empty section.
            return null;
        }

        /// <summary>
        /// Turns free text into lower-case search words. It splits on whitespace and common
        /// punctuation, then drops empty pieces and repeated words.
        /// </summary>
        private static string[] Zerlegen(string text)
        {
            // The separators include '/' and '-', so 'WP-Priorität' and 'Heizung/Kühlung' each
            // become two words. Underscore, digits, braces and umlauts are not separators, so a
            // code such as 'PV_STRANG_P1' stays one word, 'pv_strang_p1', and can match a title
            // containing that code. Trailing punctuation is cut off: 'Pufferspeicher,' gives
            // 'pufferspeicher'.
            char[] z = { ' ', '\t', '\r', '\n', ',', ';', '.', '?', '!', ':', '(', ')', '"',
                         '\'', '/', '-' };
            // RemoveEmptyEntries drops the empty pieces between adjacent separators, so '?!'
            // yields nothing. Distinct keeps the first occurrence of each word, so 'speicher
            // speicher' scores once. An empty text returns an empty array.
            return text.ToLowerInvariant().Split(z, StringSplitOptions.RemoveEmptyEntries).Distinct().ToArray();
        }

        // ---------------------------------------------------------------------
        // Basiswissen: Orientierung im Programm
        // ---------------------------------------------------------------------

        private static List<WissensAbschnitt> Basiswissen()
        {
            // Hard-coded orientation sections, each built with a title, an area, a text and an
            // empty fourth argument. Their areas are plain names such as 'Simulation
            // Konfiguration', 'Gebäude' or 'Klimadaten', which Suchen compares whole against the
            // context. English terms in parentheses in some titles take part in the title match,
            // so 'template' in a question gives 3 points on those titles. Figures in the texts
            // follow from their own numbers: 600 L × 1.16 Wh/(L·K) × 20 K = 13 920 Wh ≈ 13.9 kWh,
            // and 2.1 kWh per 24 h × 8760 h ≈ 767 kWh ≈ 0.77 MWh.
            return new List<WissensAbschnitt>
            {
                new WissensAbschnitt("Dokumentation und Lizenz", "Hilfe",
                    "Die ausführliche Online-Dokumentation steht als Wiki unter " +
                    "https://wiki.handbuch.example bereit und ist im Menü unter 'Hilfe > Dokumentation' verlinkt. " +
                    "Die Hilfeseiten zu den einzelnen Dialogen liegen dort in der Rubrik 'Programm Dokumentation'; die Info-Schaltflächen an den Eingabefeldern öffnen genau diese Seiten. " +
                    "Die Lizenzvereinbarung und die Allgemeinen Geschäftsbedingungen zeigt der Menüpunkt 'Hilfe > Lizenz'. " +
                    "Lizenzgeber ist Dr. Max Muster, Beispielsoft GmbH, Musterweg 1, 12345 Musterstadt. " +
                    "Die Software wird als Einzelplatzlizenz überlassen; die Ergebnisse sind vom Anwender fachlich auf Plausibilität zu prüfen (Ingenieurvorbehalt).", ""),

                new WissensAbschnitt("Ablauf einer Simulation", "Simulation",
                    "Die Simulation rechnet ein volles Jahr in 8760 Stundenschritten. Grundlage ist der berechnete Wärme- und Strombedarf. " +
                    "Die Wärmeerzeuger arbeiten als Kaskade in der eingestellten Reihenfolge: Der erste Erzeuger deckt so viel Bedarf wie möglich, " +
                    "der nächste übernimmt den verbleibenden Rest der jeweiligen Stunde. Was am Ende ungedeckt bleibt, erscheint als Restwärmebedarf. " +
                    "Die Reihenfolge wird im Dialog 'Simulation Konfiguration' über die vier Auswahlfelder unter 'Wärmeerzeuger' festgelegt, Priorität absteigend.", ""),

                new WissensAbschnitt("Simulation Konfiguration - Übersicht", "Simulation Konfiguration",
                    "Der Dialog 'Simulation Konfiguration' legt fest, welche Erzeuger in welcher Reihenfolge rechnen. " +
                    "Links werden Wärmeerzeuger, Pufferspeicher, Stromerzeuger und Energiespeicher ausgewählt. " +
                    "Rechts oben zeigt die 'Übersicht ausgewählte Erzeuger' alle im Projekt angelegten Anlagen. " +
                    "In dieser Übersicht lassen sich per Doppelklick bearbeiten: WP-Priorität, Wärmequelle, Wärmesenke, Betriebsmodus und über die Spalte Pufferspeicher die Speicherregelung. " +
                    "Darunter steht die Tabelle 'Pufferspeicher Zuordnung' mit Vorlauf- und Rücklauftemperatur.", ""),

                new WissensAbschnitt("Projektassistent: Pufferspeicher mit Erzeugern verbinden (buffer storage)", "Projektassistent",
                    "Im Schritt 'Pufferspeicher' des Projektassistenten steht je Pufferspeicher der Block 'Mit Erzeuger verbinden': je wählbarem Wärme- oder Kälteerzeuger des Laufs ein Kästchen 'Verbunden' und die Klappliste 'Kanal' (Heizung, Kombi, Brauchwasser, Prozess, Kälte - nur die Kanäle des Puffers, der weiteste vorbelegt). Ein Erzeuger lädt höchstens zwei Puffer; ein Quellspeicher wird nicht geladen. Ein neuer Puffer bekommt zusätzlich die Klappliste 'Verwendung', ein gespeicherter behält die Verwendung der Verwaltung Pufferspeicher. Die Spalte 'Geladen von' nennt die verbundenen Erzeuger, an den Erzeugerschritten zeigt die Spalte 'Puffer' die Wahl, und die Zeile 'Senken' der Anlage nennt die Puffer vor ihren übrigen Senken. Geschrieben wird beim Speichern des Assistenten. Der KI-Assistent setzt die Verbindungen über die Felder 'Verbunden' und 'Kanal' je Zeile 'Erzeuger → Puffer' und die Verwendung je Puffer; einen abgelehnten Wunsch meldet er mit dem Grund.", ""),

                new WissensAbschnitt("WP-Priorität", "Simulation Konfiguration",
                    "Die WP-Priorität legt die Einsatzreihenfolge mehrerer Wärmepumpen fest. Die Wärmepumpe mit Priorität 1 wird zuerst eingesetzt, die nächste deckt den verbleibenden Bedarf der Stunde. " +
                    "Ändern per Doppelklick auf die Spalte 'WP-Prio' in der Übersicht.", ""),

                new WissensAbschnitt("Wärmequelle der Wärmepumpe", "Simulation Konfiguration",
                    "Bei Luft-Wasser-Wärmepumpen ist die Wärmequelle immer die Außenluft, also die Außentemperatur der gewählten Klimaregion. " +
                    "Bei Sole-Wasser- und Wasser-Wasser-Wärmepumpen stehen vier Varianten zur Wahl: konstante Temperatur, Pufferspeicher, Quellprofil aus Monats- und Wochenwerten sowie ein Temperaturprofil aus einer CSV-Datei mit 8760 Stundenwerten. " +
                    "Die Quelltemperatur geht in die Kennlinie ein und bestimmt damit COP und Leistung der Wärmepumpe.", ""),

                new WissensAbschnitt("Quellprofil (Monats- und Wochenwerte)", "Simulation Konfiguration",
                    "Das Quellprofil wird wie die Brauchwasser-Stundenverteilung eingegeben: " +
                    "Auf dem Reiter 'Monatswerte' stehen zwölf Monats-Mitteltemperaturen der Quelle in Grad Celsius, " +
                    "auf dem Reiter 'Wochenwerte' der Tagesgang je Wochentag als Abweichung in Kelvin mit 24 Stundenwerten, kopierbar von Tag zu Tag. " +
                    "Das Jahresprofil ergibt sich als Monatswert plus Wochenwert. Der Reiter 'Grafik' zeigt das fertige Jahresprofil über 8760 Stunden.", ""),

                new WissensAbschnitt("Wärmequelle Pufferspeicher", "Simulation Konfiguration",
                    "Wird ein Pufferspeicher als Wärmequelle gewählt, öffnet sich ein Auswahldialog mit den verfügbaren Speichern aus den Stammdaten. " +
                    "Anzugeben sind Quelltemperatur, nutzbare Spreizung und eine Regenerationsleistung in Kilowatt. " +
                    "In der Simulation entzieht die Wärmepumpe dem Speicher je Stunde die Verdampferwärme, also Wärmeproduktion minus Stromaufnahme. " +
                    "Reicht der Speicherinhalt nicht, wird die Leistung der Wärmepumpe begrenzt. Ohne Regeneration ist ein reiner Speicher als Quelle schnell erschöpft - das ist physikalisch korrekt.", ""),

                new WissensAbschnitt("Wärmesenke", "Simulation Konfiguration",
                    "Die Wärmesenke legt fest, welchen Bedarf eine Wärmepumpe deckt: nur Warmwasser, nur Heizwärme oder beides. " +
                    "Ist nur Warmwasser angehakt, läuft die Wärmepumpe ausschließlich für den Warmwasserbedarf und bleibt aus, wenn keiner anliegt. " +
                    "Sind beide angehakt, gilt Warmwasservorrang: Zuerst wird der Warmwasserbedarf gedeckt, der Rest geht auf die Heizwärme.", ""),

                new WissensAbschnitt("Betriebsmodus der Wärmepumpe", "Simulation Konfiguration",
                    "Drei Betriebsmodi steuern die Leistung: " +
                    "Laufzeitoptimiert bedeutet volle Leistung, die über den Bedarf hinaus erzeugte Wärme lädt den Pufferspeicher - das ergibt lange Laufzeiten und wenig Takten. " +
                    "Leistungsoptimiert bedeutet, die Wärmepumpe moduliert exakt auf den Wärmebedarf und erzeugt keinen Überschuss. " +
                    "PV-optimiert bedeutet erhöhte Leistung nur bei verfügbarem PV-Strom, begrenzt auf den PV-Überschuss; sonst arbeitet sie leistungsoptimiert. " +
                    "Für den PV-Modus muss im Bereich Stromerzeuger die Photovoltaik ausgewählt sein.", ""),

                new WissensAbschnitt("Pufferspeicher und Speicherregelung", "Simulation Konfiguration",
                    "Die nutzbare Kapazität eines Pufferspeichers ergibt sich aus Volumen mal 1,16 Wh je Liter und Kelvin mal der Spreizung zwischen Vorlauf und Rücklauf. " +
                    "Ein 600-Liter-Speicher mit 65 auf 45 Grad hat also rund 13,9 Kilowattstunden. " +
                    "Die Speicherregelung arbeitet mit Hysterese: Unterschreitet der Füllstand die Einschaltschwelle, läuft die Wärmepumpe an und lädt bis zur Abschaltschwelle durch; dazwischen bleibt sie aus und der Bedarf wird aus dem Speicher gedeckt. " +
                    "Beide Schwellen sind in Prozent der Kapazität einstellbar, Vorgabe 10 und 95 Prozent. Die Abschaltschwelle liegt bewusst unter 100 Prozent, weil die Bereitschaftsverluste den Füllstand laufend absenken.", ""),

                new WissensAbschnitt("Warum liegt die Wärmeproduktion über dem Bedarf?", "Ergebnis",
                    "Wenn ein Pufferspeicher zugeordnet ist, erzeugt die Wärmepumpe nicht nur den Bedarf der Stunde, sondern lädt zusätzlich den Speicher. " +
                    "Diese Ladung zählt zur Wärmeproduktion, deckt aber keinen Bedarf. In anderen Stunden deckt der Speicher den Bedarf und die Wärmepumpe steht still. " +
                    "Im Jahresmittel entspricht der Überschuss genau den Bereitschaftsverlusten des Speichers. " +
                    "Beispiel: 2,1 Kilowattstunden pro 24 Stunden ergeben rund 0,77 Megawattstunden im Jahr.", ""),

                new WissensAbschnitt("Bivalenzpunkt und Heizstab", "Wärmepumpe",
                    "Der Bivalenzpunkt ist die Außentemperatur, unterhalb derer die Wärmepumpe den Wärmebedarf nicht mehr allein decken kann. " +
                    "Ist der Heizstab aktiviert, deckt er den verbleibenden Rest, sonst geht dieser an den nächsten Erzeuger der Kaskade oder bleibt als Restwärmebedarf stehen. " +
                    "Die Betriebsarten Alternativ-, Parallel- und Teilparallelbetrieb steuern, wie Wärmepumpe und zweiter Erzeuger unterhalb des Bivalenzpunkts zusammenarbeiten.", ""),

                new WissensAbschnitt("Wärmelast Jahresganglinie", "Wärmepumpe",
                    "Das Diagramm zeigt den Bedarf getrennt nach Heizwärmebedarf und Warmwasserbedarf sowie Heizstab und Wärmeproduktion über das Jahr. " +
                    "Mit der Checkbox 'sortiert' wechselt die Darstellung zur geordneten Jahresdauerlinie. Einzelne Kurven lassen sich über die Legende ein- und ausblenden.", ""),

                new WissensAbschnitt("CSV-Export", "Export",
                    "CSV-Exporte stehen an drei Stellen bereit: im Bereich Energiebedarf für Wärmelast und Strombedarf, im Bereich Wärmepumpe für Wärmebedarf, Heizstab, Wärmeproduktion und Strombedarf einschließlich der Pufferspeicher-Ganglinien, sowie in den Ergebnis-Charts für die gerade ausgewählten Kurven. " +
                    "Jede Datei enthält Zeitstempel, Außentemperatur und die Werte. Trennzeichen ist das Semikolon, Dezimaltrennzeichen das Komma; der zuletzt genutzte Ausgabeordner wird gemerkt.", ""),

                new WissensAbschnitt("Wärmebedarfsdeckung", "Ergebnis",
                    "Das Blatt 'Wärmebedarfsdeckung' im Reiter 'Ergebnis' zeigt in der Ansicht 'Jahr' die Jahresganglinie der Wärmeerzeugung: die Erzeuger gestapelt, den Wärmebedarf als Linie, wahlweise je Bedarfsart. " +
                    "Über die Schalter lassen sich die Summe, Wärmepumpe, Heizstab, Heizkessel, Solarthermie, BHKW, der Füllstand der Speicher in Kilowattstunden und der Überschuss (die Speicherladung als Fläche über der Bedarfslinie) einblenden. " +
                    "'Monat' zeigt dieselben Reihen als Monatssäulen, 'sortiert' die Jahresdauerlinie. Die Anzeige 'Energiebezug' zeigt Strom und Brennstoff der Erzeuger je Posten.", ""),

                new WissensAbschnitt("Strombedarfsdeckung", "Ergebnis",
                    "Das Blatt 'Strombedarfsdeckung' im Reiter 'Ergebnis' zeigt, woraus der Strombedarf gedeckt wird: BHKW und Photovoltaik im Eigenverbrauch, die Entladung des Stromspeichers und den Netzbezug gestapelt, den Strombedarf als Linie. " +
                    "Netzeinspeisung und PV-Abregelung lassen sich als Überschuss über der Bedarfslinie zuschalten. Die Anzeige 'Energiebezug' zeigt den Netzbezug; die Anzeige 'Strombedarf (Verbraucher)' stapelt die Verbraucher (Lastgang, Wärmepumpe, Heizstab, Elektrokessel, Heizkessel-Hilfsstrom, dezentrale Kühlung, Kälteerzeugung zentral, übrige Verbraucher) bis zur Summenlinie. 'Monat | Jahr' und 'sortiert' wie bei der Wärme.", ""),

                new WissensAbschnitt("Kältebedarfsdeckung", "Ergebnis",
                    "Das Blatt 'Kältebedarfsdeckung' steht nur, wenn das Projekt Kälte rechnet (Projektschalter Kühlbetrieb). " +
                    "Es zeigt die Posten der Kälteanlagebilanz gestapelt und den Kältebedarf als Linie, in der Ansicht 'Jahr' je Stunde, in der Ansicht 'Monat' je Monat. " +
                    "Mit 'sortiert' wechselt die Jahresansicht zur Jahresdauerlinie, die Anzeige 'Energiebezug' zeigt den Strom der Kälteseite. " +
                    "Die Unterreiter des Ergebnisreiters stehen in der Folge Wärme-, Strom- und Kältebedarfsdeckung und ganz rechts die Autarkie-Analyse, die beim Öffnen aktiv ist.", ""),

                new WissensAbschnitt("Klimaregion und Außentemperatur", "Projekt",
                    "Die Klimaregion liefert den stündlichen Außentemperaturgang für das gesamte Simulationsjahr. " +
                    "Sie wird oben im Hauptfenster ausgewählt und muss vor der Berechnung des Wärmebedarfs gesetzt sein. Ohne Klimaregion bricht die Simulation mit einem Hinweis ab.", ""),

                new WissensAbschnitt("Klimadaten importieren: PVGIS, Testreferenzjahr (DWD-Datei) und TRY-Regionaldaten", "Klimadaten",
                    "Der Dialog 'Klimadaten' legt die Klimaregionen an, mit denen EPOS-Plan rechnet; er steht im Menü unter 'Administration > Klimadaten'. Eine Klimaregion umfasst 8760 Stundenwerte - Außentemperatur, Global-, Direkt- und Diffusstrahlung, Sonnenwinkel und die vier Fassadenwerte - sowie 365 Tageswerte. Über dem Standort wählen Sie die Klimaquelle; es gibt drei. ERSTENS PVGIS: der weltweite Abruf typischer meteorologischer Jahre (TMY) über die PVGIS-Schnittstelle, die Vorbelegung. Den Standort geben Sie als Ortsnamen an, den das Programm in Koordinaten auflöst, oder von Hand über Longitude, Latitude und eine Bezeichnung. ZWEITENS Testreferenzjahr (Datei): eine Datei im Format der Testreferenzjahre (TRY) des Deutschen Wetterdienstes (DWD), die Sie selbst über das Klimaberatungsmodul des DWD beziehen; einen maschinellen Abruf gibt es nicht. Den Pfad wählen Sie über 'Durchsuchen' (Endung .dat); aus dem Netz wird dabei nichts geholt. Aus dem Kopf der Datei trägt das Programm den Standort ein - es rechnet die dort angegebenen Lambert-Koordinaten in Längen- und Breitengrad um und füllt auch die Bezeichnung, wenn sie noch leer ist; unter den Feldern steht, woher die Werte stammen, und jedes Feld bleibt änderbar. DRITTENS Testreferenzjahr (Regionaldaten): die offenen Regionaldaten zu den Testreferenzjahren, die nur Deutschland abdecken. Dort wählen Sie zusätzlich das Jahr (Bezugsjahr 2015 oder Projektion 2045) und das Szenario (mittleres, sommerwarmes oder winterkaltes Jahr); vorbelegt sind 2015 und das mittlere Jahr. 'Region ermitteln' nennt schon vor dem Einlesen Nummer und Name der Bezugsstation, ihre Koordinate, die Entfernung zu Ihrem Standort und die Jahre und Szenarien, die das Archiv für diese Region führt. Eingelesen werden über Teilabrufe nur das Inhaltsverzeichnis des Archivs und der eine benötigte Datensatz - wenige hundert Kilobyte statt des ganzen Archivs; wahlweise geben Sie den Pfad eines bereits heruntergeladenen Archivs an, dann läuft alles ohne Netz. 'Daten einlesen' legt die Region an und lässt sich abbrechen; gibt es schon eine Region dieses Namens, bricht das Programm mit einem Hinweis ab.", ""),

                new WissensAbschnitt("Klimadaten: was beim Import gespeichert und was verworfen wird", "Klimadaten",
                    "Aus einer Testreferenzjahr-Datei übernimmt EPOS-Plan die Außentemperatur sowie Direkt- und Diffusstrahlung; daraus entstehen Globalstrahlung, Sonnenwinkel, die vier Fassadenwerte und die Tagesmittel - dieselben Größen wie bei einem PVGIS-Abruf. Die Direktstrahlung wird dabei von der waagerechten Fläche auf die Sonnenrichtung umgerechnet; bei sehr flachem Sonnenstand geht ihr Betrag in den Diffusanteil, damit die Globalstrahlung jeder Stunde erhalten bleibt. Zu jeder Stunde werden außerdem die atmosphärische Gegenstrahlung, die relative Luftfeuchte und - soweit die Quelle sie führt - der Bedeckungsgrad gespeichert: Die Testreferenzjahre liefern alle drei, ein PVGIS-Abruf liefert Gegenstrahlung und Feuchte, aber keinen Bedeckungsgrad. NICHT gespeichert werden Luftdruck, Windrichtung, Windgeschwindigkeit, Wasserdampfgehalt, langwellige Ausstrahlung und das Qualitätsbit; dafür gibt es keine Felder, und die Meldung nach dem Einlesen nennt sie ebenso wie die 'Details' der Region ausdrücklich als nicht übernommen. In den 'Details' stehen zudem die Herkunft - Dateiname oder Region, Koordinate, Entfernung, Szenario, Jahr und Quelle -, das Datum des Einlesens und der Lizenzvermerk der Daten. Die Testreferenzjahre beziehen Sie beim DWD selbst; sie gehören nicht zum Lieferumfang, und die Nutzungsbedingungen des Anbieters gelten. Die offenen Regionaldaten stehen unter der Lizenz CC BY 4.0 (Rohdaten des Deutschen Wetterdienstes). Gewählt wird die Region, deren Bezugspunkt Ihrem Standort am nächsten liegt: Maßgeblich ist die Entfernung, nicht eine amtliche Regionsgrenze - bei einem Standort nahe einer Grenze kann die Nachbarregion die zutreffendere sein.", ""),

                new WissensAbschnitt("Einstellungen, Rubrik Klimadaten: die Adressen von PVGIS, DWD und TRY-Regionaldaten", "Klimadaten",
                    "Unter 'Administration > Einstellungen' führt die Rubrik 'Klimadaten' die drei Adressen, mit denen der Dialog Klimadaten arbeitet: die PVGIS-Schnittstelle (die Adresse des TMY-Abrufs), die DWD-Testreferenzjahre (die Adresse des Klimaberatungsmoduls, über das Sie eine Datei beziehen) und die TRY-Regionaldaten (die Adresse des Archivs mit den offenen Regionaldaten). Alle drei sind Textfelder. 'Standardwerte' setzt sie auf die Vorgaben der Auslieferung; übernommen wird die Änderung erst mit 'Speichern'. Kennt eine Bestandsinstallation eine dieser Adressen noch nicht, rechnet das Programm mit der Werksvorgabe.", ""),

                new WissensAbschnitt("Konditionierung: die Vorgabe-Matrix im Gebäude-Katalogeditor (conditioning, defaults matrix)", "Gebäude",
                    "Der Reiter 'Konditionierung' des Gebäude-Katalogeditors steht in allen Betriebsarten (Projekt, Neu, Bearbeiten). Oben steht die Vorgabe-Matrix: fünf Spalten - Heizen in °C, Kühlen in °C, Lüftung in 1/h, Geräte und Personen in W bzw. % - und die Zeilen Nennwert, Tag, Nacht, Wochenende, Ferien und Saison. Die Heizspalte sind die Raumtemperaturen des Gebäudes (Soll am Tag, Nachtabsenkung, Soll am Wochenende, Soll in Ferien); ihr Nachtfenster ist EIN Feld wie '22–6', leer gilt 22 bis 6 Uhr. Die Lüftungsspalte trägt Infiltration (Nennwert), Nutzerlüftung (Tag) und die Nachtauskühlung (Nacht), der Nennwert der Geräte sind die inneren Wärmegewinne; Geräte und Personen tragen in den übrigen Zeilen Anteile in Prozent. In Heizen und Kühlen heißt 'aus', dass in dieser Zeit nicht geheizt bzw. gekühlt wird; die Saison (Start und Ende als Tag und Monat) begrenzt Heizen und Kühlen, leer heißt ganzjährig. Unter der Matrix stehen Maximalraumtemperatur, Sommerlüftung und die Ferienzeiträume des Gebäudes. Im breiten Fenster steht die ganze Matrix als Tabelle, im schmalen je Größe ein Reiter mit ihrer Spalte. Die Kühlspalte ist erst mit 'Gebäude wird gekühlt' im ersten Reiter bedienbar. Steht die Lüftung als Gesamtangabe (Luftwechselrate), fragt der Reiter vor der ersten Lüftungsvorgabe, ob er sie in Infiltration und Nutzerlüftung aufteilen soll; die Summe bleibt. 'Zurücknehmen' nimmt den letzten Schritt des Reiters zurück. Geschrieben wird erst mit OK; Abbrechen verwirft alles. Ohne die Tabellen der Konditionierung stehen nur die Felder des Gebäudes da und eine Zeile nennt den Grund; ein ausgelieferter Satz steht nur zum Lesen da, 'Speichern unter' legt eine eigene Kopie an. Ein Gebäude auf dem Tagesbilanz-Weg zeigt nur die Felder, die dieser Weg liest.", ""),

                new WissensAbschnitt("Konditionierung: Kalender anlegen, verwerfen und die Matrix erneut anwenden (create calendar, discard, reapply matrix)", "Gebäude",
                    "Unter der Matrix steht je Größe eine Kalenderkarte; ihre Zeile sagt, woher der Kalender kommt: 'aus der Matrix', 'aus Vorlage …' oder 'angelegt, n eigene Perioden'. 'Kalender anlegen' macht aus der Matrix einen eigenen Kalender der Größe - er rechnet zunächst genau wie die Matrix und lässt sich danach verfeinern. 'Verwerfen' nimmt den angelegten Kalender samt seinen Perioden weg; danach gilt wieder die Matrix. 'Matrix erneut anwenden…' ersetzt am angelegten Kalender nur den Teil, der aus der Matrix stammt (Standardwoche, Ferien- und Saisonperioden); eigene Perioden bleiben. Vor jeder dieser Handlungen, die etwas ersetzt, fragt der Reiter und nennt, was fällt, was bleibt und welche Zonen es betrifft - vorgewählt ist 'Nein'. Im Projekt übernimmt 'Aus dem Katalog erneut übernehmen…' im Kopf des Reiters die Konditionierung des Katalogsatzes noch einmal: Die ganze Gebäudeebene wird ersetzt, die Zonen bleiben. 'Speichern unter' legt im Projekt einen Katalogsatz nur mit der Gebäudeebene an; eine Frage nennt, was im Projekt zurückbleibt (Kalender und Zellen der Zonen, Bauteile) und die Zonen mit Namen. Alles wirkt erst mit OK.", ""),

                new WissensAbschnitt("Konditionierung: Zonenmatrix, Zonenkalender und 'Vom Gebäude übernehmen und anpassen' (zone matrix, zone calendar, copy from building and adjust)", "Gebäude",
                    "Der Zonendialog steht als Blatt über dem Gebäude-Katalogeditor und trägt dieselbe Vorgabe-Matrix wie der Reiter 'Konditionierung' - ohne die Kühlspalte, die an einer Zone gesperrt bleibt. Eine leere Zelle der Zone erbt vom Gebäude: Der Platzhalter nennt den geerbten Wert ('Vorgabe 20') oder 'wie Gebäude'; Geräte und Personen erbt die Zone im Flächenanteil ihrer Nutzfläche. Eine eigene Zelle überschreibt den Gebäudewert, eine geleerte Zelle erbt wieder. Welcher Kalender für eine Größe der Zone gilt, folgt einer Kette: ein eigener Zonenkalender, sonst ein angelegter Kalender des Gebäudes, sonst der aus der Matrix der Zone abgeleitete. Hat das Gebäude den Kalender einer Größe angelegt und die Zone keinen eigenen, folgt die Zone ihm - die Zustandszeile sagt 'vom Gebäude', und die Zellen der Zone bleiben in dieser Größe ohne Wirkung. 'Vom Gebäude übernehmen und anpassen' legt der Zone dann eine eigene Kopie des Gebäudekalenders an (bei Geräten und Personen mit dem Nennwert der Zone); danach wirken ihre Zellen und Karten, der Kalender des Gebäudes bleibt, wie er ist. 'Kalender anlegen' an der Zone macht aus der Matrix der Zone einen eigenen Zonenkalender. Das OK des Zonendialogs übernimmt die Zone in den Arbeitsstand; geschrieben wird mit dem OK des Gebäudeeditors.", ""),

                new WissensAbschnitt("Nutzungsprofile: Normwerte der DIN/TS 18599-10 aus der eigenen Ausgabe übertragen und einlesen (standard values, read in, template)", "Gebäude",
                    "Die Kategorie 'DIN/TS 18599-10' des Katalogs der Nutzungsprofile wird mit Nummer und Name der Nutzungen ausgeliefert, aber ohne Werte: Die Norm ist kostenpflichtig, ihre Werte trägt der Anwender aus seiner eigenen Ausgabe ein. Der Assistent nennt dabei selbst keinen Normwert, ergänzt keinen und schätzt keinen - jede Zahl stammt aus der Ausgabe des Anwenders. Ist im Katalogbaum des Blatts 'Nutzungsprofile' die Kategorie 'DIN/TS 18599-10' gewählt, stehen unter dem Baum 'Normwerte einlesen…' und 'Eingelesene Werte entfernen…'. So geht es: 1. Vorlage holen: Im Dialog 'Normwerte einlesen…' schreibt 'Vorlage speichern…' die CSV der Kategorie ohne Werte mit Kopfzeile, Nummern und Namen. 2. Die Datei in einer Tabellenkalkulation öffnen (Trennzeichen Semikolon, UTF-8) und je Nutzung die Spalten aus der Tabelle der Norm füllen: Nutzung_Von und Nutzung_Bis (volle Stunden 0 bis 24), Nutzungstage_Woche (sieben Ziffern Mo bis So, 1 = genutzt, etwa 1111100), Heiz_Soll und Kuehl_Soll in °C, die Absenkung in einer angefügten Spalte Heiz_Absenkung_K in K (statt Heiz_Soll_Ausserhalb), Aussenluft mit Aussenluft_Einheit 'm3/hm2' für den flächenbezogenen Wert, Aussenluft_Person in m³/(h·Person) für den Wert je Person (beide dürfen nebeneinander stehen), Personen_Flaeche in m² je Person, Personen_Waerme in W je Person, Geraete_Leistung und Beleuchtung_Leistung in W/m², Anteile als Zahl von 0 bis 1. Nummer und Name nicht ändern - zugeordnet wird über die Nummer, die zwei Wohnprofile ohne Nummer über ihren Namen. Eine leere Zelle heißt 'nicht belegt', eine Spalte, die die Datei nicht nennt, bleibt im Profil, wie sie ist. Dezimalzeichen ist Punkt oder Komma. 3. Als CSV speichern, im Dialog 'Normwerte einlesen…' 'CSV-Datei wählen…' und die Datei wählen; die Vorschau nennt die Treffer mit Stand und abweichenden Spalten, die Abweichungen je Spalte und unter 'Nicht übernommen' unbekannte Nummern, Profile ohne Wert und doppelte Nummern. Vorhandene Werte ersetzt das Einlesen nur, wenn der Schalter 'vorhandene Werte überschreiben' gesetzt ist (Vorgabe aus); 'Übernehmen' schreibt und nennt die Zahl der gefüllten und übersprungenen Profile, 'Abbrechen' schreibt nichts. Die Profile tragen danach die Marke 'eingelesen' mit Quelle und Tag. Ebenso liest 'Projektdatei wählen…' eine HottCAD-Projektdatei (.sqproj), deren Nutzungsprofile die DIN-Nummer tragen; diesen Knopf gibt es nur im Entwicklermodus. 'Eingelesene Werte entfernen…' stellt nach einer Rückfrage alle eingelesenen Profile wieder ohne Werte. Die Außenluft je Person rechnet die Übernahme eines Profils mit der Fläche je Person und der lichten Höhe in einen Luftwechsel um; fehlt die Fläche je Person, bleibt die Lüftung benannt ungesetzt.", ""),

                new WissensAbschnitt("Konditionierung in der Gebäudeverwaltung (conditioning in the building administration)", "Gebäude",
                    "Im Stammblatt der Gebäudeverwaltung zeigt die Gruppe 'Konditionierung' fünf Zustandszeilen - Heizen, Kühlen, Lüftung, Geräte, Personen, je 'aus der Matrix', 'aus Vorlage …' oder 'angelegt, n eigene Perioden'. 'Konditionierung…' im Kopf der Gruppe öffnet ein breites Blatt mit derselben Matrix, denselben Kalenderkarten und den Zusatzzeilen wie der Reiter des Katalogeditors; Sollwerte, Nachtzeit, Ferien, innere Wärmegewinne, Infiltration, Nutzerlüftung, Sommerlüftung, Kühlsollwert und Maximalraumtemperatur stehen nur dort. Die Änderungen gehören zum gewählten Satz: 'Speichern' der Verwaltung schreibt sie mit, 'Verwerfen' nimmt sie zurück, '‹ Verwaltung Gebäude' oder Esc führen zurück zum Stammblatt, ohne etwas zu verwerfen. Ein ausgelieferter Satz steht im Blatt nur zum Lesen.", ""),

                new WissensAbschnitt("Konditionierung: Nachtauskühlung über die Lüftung (night purge ventilation, night flush)", "Gebäude",
                    "Die Nachtauskühlung steht in der Zeile 'Nacht' der Lüftungsspalte: ein erhöhter Luftwechsel der Nutzerlüftung in 1/h in einem eigenen Nachtfenster (leer = das Nachtfenster der Heizspalte). Liegt der Nachtwert über dem Tageswert, erscheint das Feld 'ΔT Außenluft' (Vorgabe 2 K, einstellbar 0 bis 5 K). Die Nachtauskühlung wirkt nur bedingt, wie die Sommerlüftung: wenn die Raumluft der Vorstunde über der Schwelle liegt (23 °C, mit wirksamer Kühlung 3 K unter dem Kühlsollwert) und die Außenluft mindestens ΔT kühler ist; sonst gilt der Tageswert. Einen eigenen Schalter gibt es nicht, und in Winternächten lüftet sie deshalb nicht. Wirken Sommerlüftung und Nachtauskühlung zugleich, gilt der größere Luftwechsel. Die Stunden mit Nachtauskühlung zeigt der Bedarfsdialog des Gebäudes, wenn eine gesetzt ist. Sie wirkt im Rechenweg nach VDI 6007.", ""),

                new WissensAbschnitt("Aufheizoptimierung einstellen (preheat optimisation, preheat reserve, preheat time)", "Simulation Konfiguration (Erzeuger definieren, Pufferspeicher zuordnen)",
                    "Die Aufheizoptimierung ist eine Projekteinstellung in der Simulationskonfiguration unter 'Projekteinstellungen', Thema 'Gebäude und Regelung', unter der Anlagenkopplung; Vorgabe ist aus. Eingeschaltet rechnet der Lauf vor jedem Sprung des Heizsollwerts nach oben eine Aufheizrampe, damit die Heizleistung nach dem Sprung die Aufheizleistung nicht übersteigt. Sie wirkt in Gebäuden nach VDI 6007; ein Gebäude ohne Zonen mit der Anlagenkopplung 'Heizkreis' wird nicht optimiert, der Lauf nennt es. Bei Schalter an stehen vier Felder: 'Bemessung' - 'kälteste Stunde' (Vorgabe) oder 'kälteste Stunde − ΔT_K', die kälter bemisst als das Klimajahr; 'Abzug ΔT_K' nur bei dieser Bemessung, leer 2 K, 0 bis 10 K; 'Aufheizreserve ρ' in Prozent, der Zuschlag auf die stationäre Last an der kältesten Stunde, wenn das Gebäude keine Heizleistungsgrenze führt - leer 20 %, zulässig 1 bis 100 %; 'Art der Aufheizzeit' - 'täglich' (Vorgabe: jeder Tag nach seiner Außentemperatur, höchstens die längste Aufheizzeit) oder 'fest' (jeder Tag so lange wie der Bemessungsfall). Darunter der Aufschlag (surcharge) in zwei Feldern 'Aufschlag (h)' 0 bis 24 und 'Aufschlag (%)' 0 bis 100: Er verlängert jede Rampe eines Kalendersprungs mit n > 1 Stufen auf n' = min(48, n + max(h, ⌈n · %/100⌉)), es gilt der größere Wert; leer oder 0 heißt kein Aufschlag, auf eine manuelle Aufheizzeit am Gebäude wirkt er nicht, und die Herleitungszeile je Gebäude nennt n' neben n. Jedes Feld wird sofort gespeichert; ausschalten behält die übrigen Werte. Den Vergleich mit und ohne Rampe liefert eine Projektvariante.", ""),

                new WissensAbschnitt("Konditionierung: Vorlage übernehmen (apply template)", "Gebäude",
                    "Jede Kalenderkarte im Reiter 'Konditionierung' trägt eine Auswahlliste der Vorlagen ihrer Größe (Heizen, Kühlen, Lüftung, Geräte, Personen) - die ausgelieferten mit Schloss zuerst, dann die eigenen, in allen fünf Listen in derselben Reihenfolge. Wer eine Vorlage wählt, sieht darunter ihre Beschreibung und die Woche, die sich ergäbe, noch bevor er etwas ändert. 'Übernehmen' schreibt die Zellen der Vorlage in die Spalte der Matrix (eine leere Zelle der Vorlage lässt den Wert des Gebäudes stehen) und legt den Kalender der Größe an; Nennwert und Saison bleiben, wie sie sind. Die Karte und die Zeile 'Vorlage' der Matrix nennen danach die Herkunft ('aus Vorlage Büro'). Steht die Größe schon mit einem angelegten Kalender da, fragt der Reiter vorher und nennt, was ersetzt wird und was bleibt: Ersetzt wird nur der Teil, der aus der Matrix stammt, eigene Perioden und Feiertage bleiben; vorgewählt ist 'Nein'. Steht die Lüftung als Gesamtangabe, fragt er zuerst, ob er sie aufteilen soll. Geschrieben wird mit OK des Editors, Abbrechen verwirft die Übernahme. Der Assistent übernimmt eine Vorlage über das Feld 'Vorlage' der Größe; eine Rückfrage beantwortet der Anwender selbst. Wer alle fünf Größen nach demselben Muster belegen will, nimmt die Abkürzung 'Gleichnamige Vorlage in allen Größen übernehmen' in der Zeile 'Vorlage' der Matrix: Die Liste 'alle Größen' in ihrer Kopfzelle führt jeden Namen, der in mindestens einer der fünf Listen steht. Die Wahl eines Namens stellt sofort EINE Rückfrage für alle Größen - vorgewählt ist 'Nein' - und nennt je Größe, was geschieht: übernehmen, was an einem angelegten Kalender ersetzt wird und was bleibt, das Aufteilen der Gesamtangabe der Lüftung, 'keine Vorlage dieses Namens - bleibt' oder den Grund einer gesperrten Größe (Kühlen ohne 'Gebäude wird gekühlt'). 'Ja' übernimmt die Vorlage in jeder Größe, deren Liste sie führt, als einen Schritt für 'Zurücknehmen'; Größen ohne gleichnamige Vorlage bleiben, wie sie sind, und die Liste steht danach wieder auf '—'. Der Assistent wählt den Namen über das Feld 'Vorlage · alle Größen'; die Rückfrage beantwortet der Anwender selbst.", ""),

                new WissensAbschnitt("Konditionierung: Als Vorlage speichern (save as template)", "Gebäude",
                    "'Als Vorlage speichern…' an der Kalenderkarte legt aus der Spalte der Größe und, wenn er angelegt ist, aus ihrem Kalender eine eigene Vorlage an. Unter dem Knopf öffnet sich ein kleines Formular: Name (Pflicht, in der Liste der Größe eindeutig), Beschreibung und Nutzung. Nennwert und Saison gehören zum Gebäude und gehen nicht in die Vorlage. Anders als der übrige Reiter schreibt 'Speichern' die Vorlage SOFORT - unabhängig von OK oder Abbrechen des Editors; das sagt eine Zeile unter dem Knopf. Danach steht die neue Vorlage in der Liste. Ein Name, den die Liste schon führt, färbt das Feld und nennt den Grund.", ""),

                new WissensAbschnitt("Konditionierung: Vorlagen verwalten (manage templates)", "Gebäude",
                    "'Vorlagen verwalten' an der Kalenderkarte öffnet im Katalogeditor ein Blatt mit den Vorlagen der fünf Größen; ein Umschalter wählt die Größe, '‹' oder Esc führen zurück in den Editor. Je Vorlage zeigt eine Zeile Name und Nutzung, eine ausgelieferte dazu das Schloss; ein Klick auf den Namen zeigt ihre Woche. Eine ausgelieferte Vorlage (Schloss) lässt sich nur duplizieren; eine eigene lässt sich umbenennen, duplizieren und löschen - Löschen fragt vorher. 'Kopieren nach …' legt aus einer Vorlage, auch einer ausgelieferten, eine eigene Vorlage einer anderen Größe an: Geräte und Personen gegenseitig mit denselben Werten und Zeiten (beide sind Anteile); Heizen nach Kühlen nur mit der Zeitstruktur und den Aus-Zeiten - jede Stunde, deren Heizsollwert den Tagwert der Vorlage erreicht (den Wert der Zeile 'Tag', ohne sie den höchsten Heizsollwert), bekommt den Komfortsollwert, vorgeschlagen 26 °C; jede Stunde mit niedrigerem Heizsollwert (Absenkzeit: Nacht, Wochenende, Ferien) bekommt den Absenksollwert, vorgeschlagen 28 °C, oder 'aus' - so kühlt die Kopie dort gar nicht. Ein Absenksollwert unter dem Komfortsollwert wird am Feld abgelehnt. Andere Richtungen (Kühlen nach Heizen, alles mit Lüftung) gibt es nicht. Der Name gilt in der Liste der Zielgröße und muss dort frei sein; die Beschreibung nennt die Herkunft. Jede dieser Handlungen wirkt SOFORT auf die Vorlagen, nicht erst mit dem OK des Editors, und ändert kein Gebäude: Ein Kalender, der aus einer gelöschten Vorlage stammt, behält seine Werte und nennt weiter ihren Namen. Danach sind die Auswahllisten der Karten neu gelesen.", ""),

                new WissensAbschnitt("Konditionierung: Kalender im Einzelnen, Grundangabe, Standardwoche und Zeitfenster (calendar details, base value, standard week, time window)", "Gebäude",
                    "'Kalender im Einzelnen' klappt eine Kalenderkarte auf. Bearbeiten lässt sich nur ein angelegter Kalender; sonst nennt die Karte den Grund, und 'Kalender anlegen' steht im Kopf der Karte. Die Grundangabe ist ein Wert oder 'aus' für jede Stunde. Die Standardwoche tritt an ihre Stelle: das Wochenraster mit 7 × 24 Zellen (im schmalen Fenster 2 × 12 oder 4 × 6 je Tag), jede Zelle eine Zahl oder 'aus'; 'Standardwoche anlegen' macht aus der Grundangabe eine Woche, 'Standardwoche verwerfen' kehrt zur Grundangabe mit dem häufigsten Wert der Woche zurück. Das Werkzeug 'Zeitfenster' setzt ohne Zellenarbeit einen Wert oder 'aus' in die gewählten Tage (sieben Tagesknöpfe) von einer vollen Stunde bis vor eine andere - 'Bis' vor 'Von' geht über Mitternacht - und lässt alle übrigen Stunden stehen. 'In den Kalender übernehmen' unter dem Sollwert-Zeitprogramm der Wärmeübergabe macht das Zeitprogramm zur Standardwoche des Heizkalenders. Jede Handlung ist ein Schritt für 'Zurücknehmen'; geschrieben wird mit OK. Die Woche einer Größe ist für den Assistenten das Feld kond_<größe>_woche: 168 Werte durch ';' getrennt, 'aus' für abgeschaltet, ein einzelner Wert ist die Grundangabe.", ""),

                new WissensAbschnitt("Konditionierung: Periodenliste und Rang (period list, rank, date range, public holiday)", "Gebäude",
                    "Die Periodenliste der aufgeklappten Karte zeigt die Perioden des Kalenders, die mit dem höchsten Rang zuerst; an einem Tag gilt die ranghöchste Periode, die ihn enthält, sonst die Standardwoche bzw. die Grundangabe. Ferien- und Saisonperioden erzeugt die Matrix: Ihre Zeilen sagen 'aus der Matrix' und sind nur lesbar - 'Matrix erneut anwenden…' ersetzt sie. 'Periode hinzufügen' legt einen Zeitraum (Tage im Jahr ohne 29.02., auch über den Jahreswechsel) oder einen Feiertag (eine der neun bundeseinheitlichen Regeln) an, mit Name und Angabe: ein Wert, 'aus' oder 'wie Wochentag' (etwa 'wie Sonntag'). Die neue Periode bekommt den höchsten Rang der eigenen Perioden. ▲ und ▼ tauschen den Rang mit der nächsten eigenen Periode; Feiertagsregeln stehen unter den Ferien und wechseln ihren Rang nicht. ✎ bearbeitet, − löscht eine eigene Periode. Länderfeiertage legt man als Zeitraum über einen Tag an.", ""),

                new WissensAbschnitt("Konditionierung: Feiertage als Regel und Zeitstruktur übernehmen (public holidays, apply time structure)", "Gebäude",
                    "'Feiertage als Regel anlegen' in der aufgeklappten Karte legt die neun bundeseinheitlichen Feiertage als Regeln 'wie Sonntag' an; ihre Lage folgt festen Regeln im Gemeinjahr: Ostern ist der Sonntag um den 8. April im Wochenraster der Rechnung, ein Jahr gilt nur mit einer Preisreihe. Eine vorhandene Regel wird nicht doppelt angelegt; ein Feiertag in den Ferien behält den Ferienwert. 'Zeitstruktur übernehmen' gibt es bei Kühlen, Lüftung und Geräten: 'wie Heizung' nimmt die Stunden, in denen mit dem Tagwert oder höher geheizt wird, 'wie Anwesenheit' die Stunden mit Anwesenheit; diese Stunden bekommen den Tagwert der Größe, alle übrigen ihren Nachtwert. Ersetzt wird nur die Standardwoche. Beide Werkzeuge vermerken, was sie getan haben; die Karte zeigt den Vermerk ('Zuletzt angewandt: …').", ""),

                new WissensAbschnitt("Konditionierung: Teppichbild des Kalenders (carpet plot, annual view)", "Gebäude",
                    "Das Teppichbild der aufgeklappten Karte zeigt den Kalender, wie er gilt - angelegt oder aus der Matrix -, über das ganze Jahr: nach rechts die 365 Tage, nach unten die 24 Stunden, die Farbe ist der Wert; 'aus' ist eine eigene schraffierte Fläche. Der Titel und die Zeile darunter nennen das Bezugsjahr, dessen Wochenraster gilt (im Projekt das der Rechnung, im Katalog 2025); die Feiertage liegen darin nach den Regeln des Gemeinjahrs. Antippen oder Zeigen auf eine Fläche nennt Zeitraum, Stunden, Wert und Quelle - Standardwoche, Grundangabe oder die Periode, die dort gilt. Bei sehr vielen Wechseln zeichnet das Bild gröber und sagt es. Ergibt die Matrix für eine Größe keinen Kalender (Geräte oder Personen ohne Anteil), nennt die Karte den Grund statt eines Bilds.", ""),

                new WissensAbschnitt("Energiebedarf berechnen", "Energiebedarf",
                    "Der Wärmebedarf setzt sich zusammen aus dem Gebäudebedarf, externen Lastgängen, Prozesswärme, Brauchwasser und den Netzverlusten. " +
                    "Der Strombedarf entsteht aus Stromprofilen und Stromganglinien und wird intern in Viertelstundenwerten geführt. " +
                    "Beide werden vor der Erzeuger-Simulation berechnet und im Bereich Energiebedarf als Jahresganglinie dargestellt.", ""),

                new WissensAbschnitt("Aktionen des Assistenten", "Hilfe-Assistent",
                    "Der Assistent kann nicht nur antworten, sondern auch Aktionen im Programm ausführen. " +
                    "Dafür muss im Chatfenster das Kästchen 'Aktionen zulassen' angehakt sein; ohne die einmalige Einwilligung wird nichts übertragen und nichts ausgeführt. " +
                    "Es gibt zwei Wege: Sie fragen im Klartext, oder Sie wählen die Aktion über 'Werkzeuge...' von Hand aus - dieser zweite Weg kommt ohne Sprachmodell und damit ohne Kosten aus. " +
                    "Jede Aktion ist entweder lesend oder verändernd. Lesende Aktionen laufen sofort; verändernde zeigen zuerst eine Vorschau und laufen erst nach Ihrer ausdrücklichen Bestätigung, die nach kurzer Zeit verfällt. " +
                    "Vor der ersten Änderung legt das Programm einen Sicherungspunkt der Datenbank an. Jeder Versuch bekommt eine Zeile im Aktionsprotokoll ('Protokoll anzeigen'). " +
                    "Ein Beispiel: 'Lege zum Projekt Musterhaus eine Variante Wärmepumpe statt Kessel an.' Der Assistent schlägt daraufhin die Aktion 'Variante anlegen' mit dem Stammprojekt Musterhaus und dem Bezeichner 'Wärmepumpe statt Kessel' vor und zeigt die Vorschau; erst 'Ausführen' legt die Variante an. " +
                    "Von Hand erreichen Sie dasselbe über 'Werkzeuge...': links 'Variante anlegen' wählen, rechts die zwei Pflichtfelder 'Stammprojekt' und 'Bezeichner' ausfüllen und 'Ausführen' drücken. " +
                    "Lesende Aktionen sind unter anderem: Projekte auflisten, Projekt suchen, Varianten auflisten, Wirtschaftlichkeitsergebnisse lesen, Lastgangdatei prüfen und die kleinste Netzbezugsspitze ermitteln. " +
                    "Verändernd sind: Variante anlegen, Speichervariante aktiv setzen, Kostenposition setzen sowie das Ausfüllen von Feldern und das Auslösen von Knöpfen einer geöffneten Maske.", ""),
            };
        }

        // ---------------------------------------------------------------------
        // Berechnungswissen: die Klartexte der Berechnungsseiten
        // ---------------------------------------------------------------------
        private static List<WissensAbschnitt> Berechnungswissen()
        {
            // Collects the calculation pages as sections. Each keeps its own title and plain text
            // and gets the area 'Berechnung', so a context containing 'berechnung' lifts all of
            // them by 2.5.
            List<WissensAbschnitt> liste = new List<WissensAbschnitt>();
            // The try wraps the whole loop. An exception from Seiten, or while reading one page,
            // ends the loop but keeps the pages added before it.
            try
            {
                // Pages are taken in the order Seiten yields them. Because the sort in Suchen is
                // stable, that order decides ties among them.
                foreach (BerechnungsSeite s in BerechnungsHilfe.Seiten)
                {
                    // Null entries and pages whose plain text is blank are skipped, so a page
                    // title alone never becomes a section.
                    if (s == null || string.IsNullOrWhiteSpace(s.Klartext)) continue;
                    // Die Suche wichtet Titel (3), Bereich (2) und Inhalt (1) - wer nach einem
                    // Dialog fragt, findet den Abschnitt ueber den Dialogtitel.
                    liste.Add(new WissensAbschnitt(s.Titel, "Berechnung", s.Klartext, ""));
                }
            }
            catch (Exception ex)
            {
                // Die Hilfe darf den Assistenten nicht abschiessen; ohne die Berechnungsseiten
                // antwortet er noch ueber den Rest seines Wissens.
                Console.WriteLine("Berechnungswissen nicht lesbar: " + ex.Message);
            }
            // After a failure the list may be empty or partial; Aufbauen adds whatever is here and
            // goes on.
            return liste;
        }

        // ---------------------------------------------------------------------
        // Aktionswissen: Meldungen und ihre Abhilfe
        // ---------------------------------------------------------------------

        private static List<WissensAbschnitt> Aktionswissen()
        {
            // Message explanations, each built with five arguments: the message code, a title of
            // the form 'Meldung CODE: short text', an area, the explanation and a link. Because
            // Zerlegen keeps underscores, a question quoting 'FLOTTE_ARBEITSLOS' gives 3 points on
            // that title. Codes can also appear inside other texts: a question containing
            // 'LAUF_W_ERZEUGER_OHNE_KASKADENPLATZ' scores 3 on its own section and 1 on the
            // OHNE_STROMPLATZ section, whose text names that code, so its own section ranks first.
            // Each text runs through the blocks BEDEUTUNG, URSACHE, ABHILFE and WIKI.
            return new List<WissensAbschnitt>
            {
                new WissensAbschnitt("FLOTTE_PEAKZIEL_UNTER_TAGESMINIMUM",
                    "Meldung FLOTTE_PEAKZIEL_UNTER_TAGESMINIMUM: Peak-Ziel unter dem Maximum der Tagesminima",
                    "Stromspeicher",
                    "BEDEUTUNG: Das eingestellte Peak-Ziel liegt unter dem höchsten Tagesminimum der Lastzeitreihe. An mindestens einem Tag fällt die Last nie unter dieses Ziel. URSACHE: Geladen wird bei der Lastspitzenkappung nur, wenn die Last UNTER dem Peak-Ziel liegt - der Abstand zum Ziel ist der Ladedeckel. Ist der Deckel einen ganzen Tag lang 0 und ist die Netzladung verboten, bleibt der Speicher leer und kann die Spitze am Abend nicht kappen. ABHILFE: entweder das Peak-Ziel anheben - die Vorprüfung nennt den Vorschlag aus der Referenzzeitreihe, und der Knopf 'Peak-Ziel bestimmen...' rechnet ihn aus -, oder in Schritt 3 'Betriebsführung' die Netzladung erlauben; dann lädt die Flotte auch oberhalb des Ziels aus dem Netz. WIKI: Programm Dokumentation/Stromspeicher.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Stromspeicher"),

                new WissensAbschnitt("FLOTTE_PEAKZIEL_UEBER_REFERENZSPITZE",
                    "Meldung FLOTTE_PEAKZIEL_UEBER_REFERENZSPITZE: Peak-Ziel über der Referenzspitze",
                    "Stromspeicher",
                    "BEDEUTUNG: Das Peak-Ziel liegt höher als die grösste Last der Referenzzeitreihe. URSACHE: Gekappt wird nur, was über dem Ziel liegt - liegt das Ziel über allem, gibt es nichts zu kappen. Der Lauf rechnet trotzdem, die Flotte entlädt aber nie für die Spitzenkappung, und die Einsparung beim Leistungspreis bleibt 0. ABHILFE: das Peak-Ziel unter die Referenzspitze setzen. Wieviel wirtschaftlich ist, beantwortet der Knopf 'Peak-Ziel bestimmen...'; er sucht die Schwelle, ab der die Kappung mehr einspart als sie kostet. WIKI: Programm Dokumentation/Stromspeicher.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Stromspeicher"),

                new WissensAbschnitt("FLOTTE_BETRIEBSKOSTEN_SEHR_NIEDRIG",
                    "Meldung FLOTTE_BETRIEBSKOSTEN_SEHR_NIEDRIG: Betriebsaufwand auffällig klein",
                    "Stromspeicher",
                    "BEDEUTUNG: Der jährliche Betriebsaufwand der Flotte liegt unter einem Tausendstel der Investition. URSACHE: In aller Regel ein vergessenes Feld - der Betriebsaufwand steht noch auf der Vorbelegung, während die Investition schon gepflegt ist. Ein Speicher für 15 000 Euro mit 1 Euro Betrieb im Jahr ist keine Eingabe, sondern eine Lücke. ABHILFE: In Schritt 2 'Kosten' den Betriebsaufwand je Einheit prüfen (Wartung, Versicherung, Prüfung). Die Meldung SPERRT nicht: Wer den Wert bewusst so führt, rechnet unverändert weiter - die Wirtschaftlichkeit fällt dann günstiger aus, als sie ist. WIKI: Programm Dokumentation/Stromspeicher.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Stromspeicher"),

                new WissensAbschnitt("FLOTTE_BETRIEBSKOSTEN_FEHLEN",
                    "Meldung FLOTTE_BETRIEBSKOSTEN_FEHLEN: Betriebskosten fehlen, gerechnet wird mit 0",
                    "Stromspeicher",
                    "BEDEUTUNG: Für Einheiten ohne eigene Kosten sind keine Betriebskostensätze gepflegt, oder alle drei stehen auf 0. Die Auslegung rechnet dann mit 0 Euro Betriebskosten; das ist zulässig und SPERRT nicht. URSACHE: Die Felder unter 'Betriebskosten' in Schritt 2 'Daten & Kosten' sind leer, oder das Kostenmodul der Speicheranlage führt keinen verwendbaren Betriebskostensatz. ABHILFE: die laufenden Kosten eintragen - Wartung, Versicherung und Überwachung als Satz je kW und Jahr oder je kWh Kapazität und Jahr, durchsatzabhängigen Aufwand je entladener kWh. Zur Einordnung: Liegt der jährliche Betriebsaufwand unter 0,1 % der Investition, gilt er als auffällig niedrig. Ohne Betriebskosten fällt die Wirtschaftlichkeit günstiger aus, als sie ist. WIKI: Programm Dokumentation/Stromspeicher.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Stromspeicher"),

                new WissensAbschnitt("FLOTTE_START_SOC_AUF_MINIMUM",
                    "Meldung FLOTTE_START_SOC_AUF_MINIMUM: Start-Ladezustand auf dem SoC-Minimum",
                    "Stromspeicher",
                    "BEDEUTUNG: Der Ladezustand zu Beginn des Rechenzeitraums entspricht der unteren SoC-Grenze. URSACHE: Ein Speicher, der leer anfängt, hat am ersten Tag nichts zu entladen - er muss erst laden. Bei einem kurzen Zeitraum verzerrt das die Bilanz deutlich; über ein volles Jahr fällt es kaum ins Gewicht. ABHILFE: den Start-SoC in Schritt 1 auf einen mittleren Wert setzen (etwa die Mitte des SoC-Bandes), wenn der Zeitraum kurz ist. Für den Jahreslauf ist die Meldung ein Hinweis und kein Fehler. WIKI: Programm Dokumentation/Stromspeicher.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Stromspeicher"),

                new WissensAbschnitt("FLOTTE_ARBEITSLOS",
                    "Meldung FLOTTE_ARBEITSLOS: Die Flotte hat weder geladen noch entladen",
                    "Stromspeicher",
                    "BEDEUTUNG: Über den ganzen Zeitraum ist weder Lade- noch Entladeenergie angefallen. 'Mit Flotte' ist dann zahlengleich zu 'Ohne Speicher', der Netto-Cashflow ist genau der negative Betriebsaufwand, und die Kacheln zeigen Nullen. URSACHE: Die Diagnose zählt vier Gründe je Intervall mit und nennt sie im Banner - Last über dem Peak-Ziel, Ladedeckel 0 durch die Peak-Regel, Ladedeckel 0 durch das Netzladeverbot, Entladeanforderung bei leerem Speicher. ABHILFE: Die drei Knöpfe am Banner führen dorthin: 'Peak-Ziel bestimmen...' rechnet ein tragfähiges Ziel aus, 'Netzladung erlauben' hebt das Ladeverbot auf, 'Zu Schritt 3' öffnet die Betriebsführung, in der Betriebsziel, Peak-Ziel und Netzladung zusammenstehen. WIKI: Programm Dokumentation/Stromspeicher.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Stromspeicher"),

                new WissensAbschnitt("FLOTTE_PROGNOSE_FEHLT",
                    "Meldung FLOTTE_PROGNOSE_FEHLT: Planendes Betriebsziel ohne Prognose",
                    "Stromspeicher",
                    "BEDEUTUNG: Das gewaehlte Betriebsziel PLANT - PV-Planung, Arbitrage oder Multi-Use -, und der Informationsstand steht auf 'Archivierte Prognose-Snapshots'. Geladen ist aber keiner. URSACHE: Ein planender Fahrplan entsteht je Planungsschritt aus dem Wissen, das dem Planer zu diesem Zeitpunkt nachweislich vorlag. Fuer den Informationsstand 'Archivierte Prognose-Snapshots' nimmt die Rechnung deshalb ausschliesslich eingelesene Snapshots; die Istreihe des Projekts wird NIE still als Prognose verwendet, sonst waere jeder Fahrplan heimlich hellsichtig. Ohne Snapshot gibt es nichts zu planen, und der Lauf wird abgewiesen, statt eine Zahl zu erfinden. ABHILFE: zwei Wege. Entweder in Schritt 3 'Betriebsfuehrung' den Informationsstand auf 'Idealwissen' setzen - dann rechnet der Lauf als ausdruecklich gekennzeichnete optimistische Vergleichsgrenze aus der eigenen Reihe -, oder in Schritt 2 'Kosten' ueber 'Prognosen und Projektjahre...' Prognosen laden. Ein reaktives Betriebsziel (PV-Eigenverbrauch, Lastspitzenkappung) braucht beides nicht. WIKI: Programm Dokumentation/Stromspeicher.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Stromspeicher"),

                new WissensAbschnitt("FLOTTE_RAINFLOW_UNGUELTIG",
                    "Meldung FLOTTE_RAINFLOW_UNGUELTIG: Lebensdauerkurve unvollstaendig",
                    "Stromspeicher",
                    "BEDEUTUNG: Ein Punkt der Lebensdauerkurve einer Speichereinheit - Block 'Alterung und Grenzkosten' im Einheiteneditor - ist nicht ausgefuellt oder traegt einen Wert, mit dem die Rainflow-Auswertung nicht rechnen kann. URSACHE: Die Kurve sagt, wie viele Zyklen die Zelle bei einer bestimmten Entladetiefe bis zum vereinbarten End-of-Life-Kriterium aushaelt; daraus entsteht der Miner-Schaden des Laufs. Gueltig ist ein Punkt nur mit einer Entladetiefe UEBER 0 bis hoechstens 100 Prozent und einer Zyklenzahl UEBER 0, und jede Entladetiefe darf nur EINMAL vorkommen - zwischen den Stuetzstellen wird logarithmisch interpoliert, und zwei Zyklenzahlen zu derselben Tiefe waeren zwei Antworten auf dieselbe Frage. Ein frisch angelegter Punkt steht auf 0 Prozent und 0 Zyklen und ist damit noch kein Wert, sondern ein leeres Feldpaar. ABHILFE: zwei Wege. Entweder den beanstandeten Punkt ausfuellen - die Zahlenpaare stehen im Datenblatt des Herstellers, oft als Zyklenzahl bei 100, 80, 50 und 20 Prozent Entladetiefe -, oder ihn mit 'Punkt entfernen' loeschen. Eine Einheit GANZ OHNE Punkte ist zulaessig: Dann zaehlt der Lauf die Zyklen und weist keinen Rainflow-Schaden aus. WIKI: Programm Dokumentation/Stromspeicher.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Stromspeicher"),

                new WissensAbschnitt("LAUF_W_ERZEUGER_OHNE_KASKADENPLATZ",
                    "Meldung LAUF_W_ERZEUGER_OHNE_KASKADENPLATZ: Wärmeerzeuger rechnet nicht mit",
                    "Simulation Konfiguration (Erzeuger definieren, Pufferspeicher zuordnen)",
                    "BEDEUTUNG: Das Projekt führt einen Wärmeerzeuger - Heizkessel, BHKW, Wärmepumpe oder Solarthermie -, der auf keinem der vier Kaskadenplätze steht. Er erscheint in der Ergebnisübersicht mit 0,00 und dem Zusatz '(nicht in der Kaskade)'. URSACHE: Eine Anlage ANZULEGEN belegt keinen Platz. Die Reihenfolge der Erzeuger ist eine eigene Angabe der Simulationskonfiguration; wer eine Anlage im Projektassistenten oder im Erzeugerdialog anlegt, hat sie damit noch nicht in den Ablauf aufgenommen. ABHILFE: 'Simulation Konfiguration' öffnen; die Anlage steht dort als verfügbare Karte und wird mit '+ aufnehmen' auf einen Platz gesetzt. Danach die Simulation erneut rechnen. Der Assistent nimmt die Anlage NICHT von selbst auf - das wäre eine Ergebnisänderung an jedem Bestandsprojekt mit einer solchen Lücke. WIKI: Programm Dokumentation/Simulation.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Simulation"),

                new WissensAbschnitt("LAUF_W_ERZEUGER_OHNE_STROMPLATZ",
                    "Meldung LAUF_W_ERZEUGER_OHNE_STROMPLATZ: Stromerzeuger oder Speicher rechnet nicht mit",
                    "Simulation Konfiguration (Erzeuger definieren, Pufferspeicher zuordnen)",
                    "BEDEUTUNG: Dasselbe wie LAUF_W_ERZEUGER_OHNE_KASKADENPLATZ, nur für die zwei Stromplätze: Photovoltaik steht auf dem Platz 'Stromerzeuger', der Stromspeicher auf dem Platz 'Energiespeicher'. Eine angelegte PV-Anlage ohne Platz liefert 0 kWh, ein angelegter Speicher lädt nie. URSACHE: Auch hier belegt das Anlegen keinen Platz. ABHILFE: In 'Simulation Konfiguration' unter Stromerzeuger bzw. Energiespeicher die Anlage aufnehmen und erneut rechnen. Achtung beim PV-optimierten Betrieb der Wärmepumpe: Er setzt eine PLATZIERTE Photovoltaik voraus - ohne sie arbeitet die Wärmepumpe leistungsoptimiert weiter. WIKI: Programm Dokumentation/Simulation.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Simulation"),

                new WissensAbschnitt("PV_STRANG_P1",
                    "Meldung PV_STRANG_P1: Leerlaufspannung im kalten Fall zu hoch (rot)",
                    "Photovoltaik",
                    "BEDEUTUNG: Die Leerlaufspannung des Strangs bei der kalten Auslegungstemperatur liegt über der maximalen DC-Eingangsspannung des Wechselrichters. Das ist die einzige Regel, deren Verletzung das Gerät ZERSTÖREN kann - deshalb rot. URSACHE: zu viele Module in Reihe. Die Leerlaufspannung steigt mit fallender Temperatur; gerechnet wird mit dem Temperaturkoeffizienten beta_OC des Moduls, und fehlt er, mit einem Ersatzfaktor. ABHILFE: Module aus der Reihe nehmen (Spalte 'Module in Reihe') oder einen Wechselrichter mit höherer DC-Grenze wählen. Der Knopf 'Auslegung vorschlagen' nennt eine Reihenlänge, die P1 bis P3 einhält. WIKI: Programm Dokumentation/Berechnung/Photovoltaik#wechselrichter.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Berechnung/Photovoltaik#wechselrichter"),

                new WissensAbschnitt("PV_STRANG_P2",
                    "Meldung PV_STRANG_P2: MPP-Spannung im heissen Fall unter dem MPP-Fenster (rot)",
                    "Photovoltaik",
                    "BEDEUTUNG: Die MPP-Spannung des Strangs bei 70 Grad Celsius Modultemperatur liegt unter der unteren MPP-Grenze des Wechselrichters. Im Sommer verlässt der Strang damit das Regelfenster: Das Gerät kann den Arbeitspunkt nicht mehr halten und schaltet ab oder regelt auf einen schlechteren Punkt. URSACHE: zu wenige Module in Reihe. Die MPP-Spannung sinkt mit steigender Temperatur. ABHILFE: Module in die Reihe aufnehmen oder einen Wechselrichter mit tieferer MPP-Untergrenze wählen. WIKI: Programm Dokumentation/Berechnung/Photovoltaik#wechselrichter.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Berechnung/Photovoltaik#wechselrichter"),

                new WissensAbschnitt("PV_STRANG_P3",
                    "Meldung PV_STRANG_P3: MPP-Spannung im kalten Fall über dem MPP-Fenster (gelb)",
                    "Photovoltaik",
                    "BEDEUTUNG: Die MPP-Spannung des Strangs bei minus 10 Grad Celsius liegt über der oberen MPP-Grenze des Wechselrichters. URSACHE: zu viele Module in Reihe - dieselbe Richtung wie P1, nur eine Stufe früher. Gelb und nicht rot, weil das Gerät dabei nicht beschädigt wird: Es fährt in kalten Stunden aus dem Regelfenster und erntet weniger. ABHILFE: Reihenlänge verringern; der Vorschlag der Auslegungshilfe hält P1 bis P3 gemeinsam ein. Hinweis: Fehlt dem Modul ein eigener Temperaturkoeffizient für die MPP-Spannung, rechnen P2 und P3 mit beta_OC als Näherung - der Werkzeugtipp der Ampel sagt es. WIKI: Programm Dokumentation/Berechnung/Photovoltaik#wechselrichter.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Berechnung/Photovoltaik#wechselrichter"),

                new WissensAbschnitt("PV_STRANG_P4",
                    "Meldung PV_STRANG_P4: Eingangsstrom je MPPT zu hoch (rot)",
                    "Photovoltaik",
                    "BEDEUTUNG: Der Strom aller Stränge an einem MPP-Tracker überschreitet dessen zulässigen Eingangsstrom. URSACHE: zu viele parallele Stränge an einem Tracker oder ein Modul mit hohem Kurzschlussstrom. Gerechnet wird die thermische Korrektur im heissen Fall, nicht der Auslegungsfaktor 1,25 der Leitungsdimensionierung - das ist eine Frage des Kabelquerschnitts und nicht des Wechselrichters. ABHILFE: Stränge auf mehrere Tracker verteilen, die Parallelzahl verringern oder ein Gerät mit höherem Eingangsstrom wählen. WIKI: Programm Dokumentation/Berechnung/Photovoltaik#wechselrichter.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Berechnung/Photovoltaik#wechselrichter"),

                new WissensAbschnitt("PV_STRANG_P5",
                    "Meldung PV_STRANG_P5: Mehr Stränge an einem MPPT, als das Gerät führt (gelb)",
                    "Photovoltaik",
                    "BEDEUTUNG: An einem MPP-Tracker hängen mehr Stränge, als der Hersteller für diesen Tracker angibt. URSACHE: In aller Regel eine Verteilung, die mehr Stränge auf einen Tracker legt, als er Eingänge hat. Gelb, weil sich das mit einem externen Generatoranschlusskasten bauen lässt - der Wechselrichter sieht dann einen zusammengeführten Strang. ABHILFE: Stränge gleichmässig auf die Tracker verteilen oder die Zusammenführung bewusst so planen; zusammen mit P4 prüfen, ob der Strom dann noch passt. WIKI: Programm Dokumentation/Berechnung/Photovoltaik#wechselrichter.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Berechnung/Photovoltaik#wechselrichter"),

                new WissensAbschnitt("PV_STRANG_P6",
                    "Meldung PV_STRANG_P6: DC/AC-Verhältnis ausserhalb des Bandes (gelb)",
                    "Photovoltaik",
                    "BEDEUTUNG: Das Verhältnis aus DC-Generatorleistung (kWp) und AC-Nennleistung des Wechselrichters liegt ausserhalb des empfohlenen Bandes. URSACHE: Unterhalb des Bandes ist der Wechselrichter zu gross gewählt - er arbeitet meist im Teillastbereich mit schlechterem Wirkungsgrad und kostet zuviel. Oberhalb ist er zu klein: Er begrenzt an Sonnentagen auf seine Nennleistung, die Kappungsverluste steigen. ABHILFE: Generatorgrösse oder Gerät anpassen. Eine leichte Überbelegung ist verbreitet und oft wirtschaftlich - deshalb gelb und nicht rot. WIKI: Programm Dokumentation/Berechnung/Photovoltaik#wechselrichter.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Berechnung/Photovoltaik#wechselrichter"),

                new WissensAbschnitt("PV_STRANG_P7",
                    "Meldung PV_STRANG_P7: DC-Eingangsleistung über der Herstellergrenze (gelb)",
                    "Photovoltaik",
                    "BEDEUTUNG: Die angeschlossene DC-Leistung übersteigt die vom Hersteller genannte höchste DC-Eingangsleistung des Wechselrichters. URSACHE: zu viele Module am Gerät. Anders als P6, das ein Verhältnis bewertet, ist das eine harte Angabe des Datenblatts. ABHILFE: Module abziehen, auf ein zweites Gerät verteilen oder einen grösseren Wechselrichter wählen. WIKI: Programm Dokumentation/Berechnung/Photovoltaik#wechselrichter.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Berechnung/Photovoltaik#wechselrichter"),

                new WissensAbschnitt("PV_STRANG_P8",
                    "Meldung PV_STRANG_P8: Modulsumme weicht von der Anlagenangabe ab (gelb)",
                    "Photovoltaik",
                    "BEDEUTUNG: Die Summe aus 'Module in Reihe' mal 'Stränge parallel' über alle Stränge stimmt nicht mit der 'Anzahl Module' der PV-Anlage überein. URSACHE: Die Anlage wurde nach dem Anlegen der Stränge geändert - oder die Stränge bilden die Anlage nicht vollständig ab. Die Jahreserzeugung rechnet mit der ANLAGENANGABE; die Stränge beschreiben die elektrische Auslegung. Zwei Zahlen, die auseinanderlaufen, sind deshalb kein Rechenfehler, aber ein Planungsfehler. ABHILFE: Entweder die Modulanzahl der Anlage auf die Strangsumme setzen oder die fehlenden Stränge ergänzen. WIKI: Programm Dokumentation/Berechnung/Photovoltaik#wechselrichter.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Berechnung/Photovoltaik#wechselrichter"),

                new WissensAbschnitt("KLIMA_TRY_KEIN_BEREICH",
                    "Meldung KLIMA_TRY_KEIN_BEREICH: Die Adresse der TRY-Regionaldaten erlaubt keine Teilabrufe",
                    "Klimadaten",
                    "BEDEUTUNG: Der Server, auf dem das Archiv der Testreferenzjahr-Regionaldaten liegt, beantwortet keine Bereichsanfragen. EPOS-Plan kann aus dem Archiv deshalb nicht das Inhaltsverzeichnis und den einen benötigten Datensatz herauslesen. URSACHE: Die in 'Administration > Einstellungen > Klimadaten' hinterlegte Adresse der TRY-Regionaldaten zeigt auf einen Ablageort ohne Teilabrufe - etwa eine Weiterleitung oder einen Zwischenspeicher. ABHILFE: Das Archiv (data.zip) selbst herunterladen und im Dialog Klimadaten als Paketdatei angeben; dann läuft das Einlesen ohne Netz. Oder in den Einstellungen die Adresse eintragen, die Teilabrufe beantwortet ('Standardwerte' setzt die Werksvorgabe). Das ganze Archiv lädt das Programm nie stillschweigend herunter. WIKI: Programm Dokumentation/Klimadaten#einlesen.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Klimadaten#einlesen"),

                new WissensAbschnitt("KLIMA_TRY_AUSSERHALB",
                    "Meldung KLIMA_TRY_AUSSERHALB: Standort weiter als 300 km von der nächsten TRY-Region",
                    "Klimadaten",
                    "BEDEUTUNG: Der nächste Mittelpunkt einer TRY-Region liegt weiter als 300 km vom eingetragenen Standort entfernt; die Meldung nennt die gemessene Entfernung und die Grenze. Es wird nichts eingelesen. URSACHE: Die Regionaldaten der Testreferenzjahre decken nur Deutschland ab. Ein Standort außerhalb trifft zwangsläufig keine Region - die nächstgelegene wäre eine Zahl ohne Aussage. ABHILFE: Für einen Standort in Deutschland Longitude und Latitude prüfen (Verwechslung der beiden Felder ist der häufigste Grund) oder den Ortsnamen neu auflösen lassen; 'Region ermitteln' zeigt Region und Entfernung schon vor dem Einlesen. Für einen Standort außerhalb Deutschlands die Klimaquelle PVGIS wählen - sie rechnet weltweit. WIKI: Programm Dokumentation/Klimadaten#einlesen.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Klimadaten#einlesen"),

                new WissensAbschnitt("KLIMA_TRY_FORMATFEHLER",
                    "Meldung KLIMA_TRY_FORMATFEHLER: Die TRY-Daten sind nicht lesbar (Zeile, Spaltenzahl, Feldwert)",
                    "Klimadaten",
                    "BEDEUTUNG: Die gewählte Testreferenzjahr-Datei oder der Datensatz aus dem Regionalarchiv entspricht nicht dem erwarteten Aufbau. Die Meldung nennt den Grund und die betroffene Zeile: fehlende Trennzeile '***' zwischen Kopf und Daten, zu wenige oder zu viele Datenzeilen (erwartet werden 8760), eine abweichende Spaltenzahl, ein Feld, das keine Zahl ist, ein Zeitfeld ohne gültigen Zeitpunkt oder eine doppelte Stunde. Es entsteht keine Region; Bestehendes bleibt unberührt. URSACHE: Meist eine unvollständig heruntergeladene oder abgeschnittene Datei, ein in einem Tabellenprogramm geöffneter und neu gespeicherter Datensatz (dabei ändern sich Trennzeichen und Spalten) oder eine Datei aus einer anderen Quelle im ähnlichen, aber nicht gleichen Format. ABHILFE: Die Datei unverändert neu beziehen und nicht nachbearbeiten; die genannte Zeile in einem Texteditor ansehen, um den Abbruch zu bestätigen. Bei den Regionaldaten prüfen, ob das angegebene Archiv vollständig ist. WIKI: Programm Dokumentation/Klimadaten#einlesen.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Klimadaten#einlesen"),

                new WissensAbschnitt("KLIMA_TRY_STANDORT_UNLESBAR",
                    "Meldung KLIMA_TRY_STANDORT_UNLESBAR: Der Kopf der TRY-Datei nennt keinen lesbaren Standort",
                    "Klimadaten",
                    "BEDEUTUNG: Aus dem Kopf der gewählten Testreferenzjahr-Datei ließen sich Rechts- und Hochwert nicht lesen, deshalb bleiben Longitude, Latitude und Bezeichnung leer. Das ist kein Fehler der Datei: Ihre Stundenwerte werden eingelesen, sobald der Standort steht. URSACHE: Der Kopf führt keine Lambert-Koordinaten, nennt sie in einer anderen Schreibweise, oder die umgerechneten Werte liegen außerhalb des Plausibilitätsbereichs für Deutschland. ABHILFE: Longitude und Latitude von Hand eintragen und eine Bezeichnung vergeben - oder den Ortsnamen eingeben und auflösen lassen. Eine eigene Eingabe gilt immer vor dem Dateikopf; die Details der Region vermerken dann 'Standort vom Anwender'. WIKI: Programm Dokumentation/Klimadaten#standort.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Klimadaten#standort"),

                new WissensAbschnitt("KLIMA_PVGIS_UEBER_MEER",
                    "Meldung KLIMA_PVGIS_UEBER_MEER: PVGIS liefert für den Standort keine Daten, der Punkt liegt über dem Meer",
                    "Klimadaten",
                    "BEDEUTUNG: Der PVGIS-Server hat den Abruf des typischen meteorologischen Jahres abgelehnt, weil der Punkt mit der genannten Breite und Länge für PVGIS über Wasser liegt. Es wird nichts eingelesen; Bestehendes bleibt unberührt. URSACHE: Meist passen Ort und Koordinaten nicht zusammen - Breite und Länge vertauscht, ein Vorzeichen falsch (West und Süd sind negativ) oder die Ortssuche hat einen gleichnamigen Ort anderswo getroffen. Liegt der Ort an der Küste oder auf einer Insel, kann auch das Raster von PVGIS den Punkt dem Meer zuschlagen. Nördlich von 72,5° N gilt die eigene Meldung KLIMA_PVGIS_HOHE_BREITE. ABHILFE: Breite und Länge in der Meldung mit dem gewünschten Ort vergleichen, den Ortsnamen genauer eingeben (mit Land) und neu suchen oder einen Punkt einige Kilometer landeinwärts eintragen. Für Orte ohne PVGIS-Abdeckung eine eigene Klimadatei über den Klimadatenexport einlesen. WIKI: Programm Dokumentation/Klimadaten#einlesen.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Klimadaten#einlesen"),

                new WissensAbschnitt("KLIMA_PVGIS_AUSSERHALB",
                    "Meldung KLIMA_PVGIS_AUSSERHALB: PVGIS lehnt den Standort ab",
                    "Klimadaten",
                    "BEDEUTUNG: Der PVGIS-Server hat den Abruf für die genannte Breite und Länge abgelehnt; die Meldung nennt den Grund des Servers in Klammern. Es wird nichts eingelesen. URSACHE: Der Punkt liegt außerhalb der Strahlungsdatenbanken von PVGIS, eine Angabe liegt außerhalb ihres Wertebereichs (Breite -90 bis 90, Länge -180 bis 180) oder Breite und Länge sind vertauscht. Der Abruf des typischen Jahres wählt die Datenbank selbst; eine andere lässt sich nicht anfordern. ABHILFE: Breite und Länge prüfen und den Ort neu suchen; liegt der Ort außerhalb der Abdeckung, eine eigene Klimadatei über den Klimadatenexport einlesen. WIKI: Programm Dokumentation/Klimadaten#einlesen.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Klimadaten#einlesen"),

                new WissensAbschnitt("KLIMA_PVGIS_HOHE_BREITE",
                    "Meldung KLIMA_PVGIS_HOHE_BREITE: PVGIS liefert nördlich von 72,5° N keine Daten",
                    "Klimadaten",
                    "BEDEUTUNG: Der Standort liegt nördlich von 72,5° nördlicher Breite (etwa Bjørnøya, Spitzbergen mit Longyearbyen oder Nordgrönland). Dort führt PVGIS für das typische meteorologische Jahr keine Landdaten und antwortet, der Punkt liege über dem Meer - auch wenn er an Land liegt. Es wird nichts eingelesen. URSACHE: Die Abdeckung der Wetterdatenbanken von PVGIS endet in dieser Breite; das ist keine Fehleingabe, sofern Ort und Koordinaten stimmen. ABHILFE: Prüfen, ob die Breite in der Meldung zum gewünschten Ort gehört. Für einen Ort in dieser Breite eine Klimadatei aus einer anderen Quelle über den Klimadatenexport einlesen. WIKI: Programm Dokumentation/Klimadaten#einlesen.",
                    "https://wiki.handbuch.example/wiki/Programm_Dokumentation/Klimadaten#einlesen")
            };
        }

        // ---------------------------------------------------------------------
        // Berichtsvorlagenwissen: Meldungen zu Word- und Excel-Berichtsvorlagen
        // ---------------------------------------------------------------------

        private static List<WissensAbschnitt> Berichtsvorlagenwissen()
        {
            // Report-template messages in the same five-argument form, all with the area 'Bericht'
            // and the shared WIKI_BERICHT link. Since every area here is the same word, scores
            // rise for all of them together: a context containing 'bericht', even inside
            // 'Berichtsvorlage', adds 2.5 to each, and 'bericht' in a question adds 2 to each
            // through the area. Only title and content hits separate them, then list order. A
            // quoted placeholder such as {{bericht.datum}} splits at the period into '{{bericht'
            // and 'datum}}', and those pieces match the texts naming it.
            return new List<WissensAbschnitt>
            {
                new WissensAbschnitt("VF_PRUEF_UNLESBAR", "Meldung VF_PRUEF_UNLESBAR: Die Vorlage kann nicht gelesen werden",
                    "Bericht", "BEDEUTUNG: EPOS-Plan konnte die Word-Vorlage nicht öffnen oder nicht durchlaufen; so wird sie weder geprüft noch gefüllt. URSACHE: Die Datei ist leer, beschädigt, kein Word-Dokument (etwa eine umbenannte PDF- oder Textdatei) oder nur unvollständig übertragen. ABHILFE: Die Datei in Word öffnen und als Word-Dokument (.docx) speichern, dann erneut prüfen. Bis dahin den Bericht mit der Standardvorlage erstellen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_FORMAT", "Meldung VF_PRUEF_FORMAT: Das Dateiformat der Vorlage wird nicht unterstützt",
                    "Bericht", "BEDEUTUNG: Die Vorlage ist kein Word-Dokument (.docx) und keine Word-Vorlage (.dotx), sondern etwa Word 97–2003 (.doc), RTF, OpenDocument oder ein verschlüsseltes Dokument. URSACHE: EPOS-Plan füllt nur die Formate .docx und .dotx; ältere, fremde und kennwortgeschützte Dateien kann es nicht lesen. ABHILFE: Die Datei in Word öffnen und unter „Speichern unter“ als Word-Dokument (.docx) oder Word-Vorlage (.dotx) ohne Kennwortschutz speichern. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_GROESSE", "Meldung VF_PRUEF_GROESSE: Die Vorlage ist zu groß",
                    "Bericht", "BEDEUTUNG: Die Datei ist größer als die Grenze von 20 MB; sie wird weder geprüft noch gefüllt. URSACHE: Meist große, unkomprimierte Bilder (Fotos, Logos in Druckauflösung) oder eingebettete Objekte. Die Grenze schützt davor, dass eine Datei beim Öffnen den Speicher sprengt. ABHILFE: In Word die Bilder komprimieren (Bildformat › Bilder komprimieren) oder kleinere Bilder einfügen und die Vorlage neu speichern. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_GROESSE_ENTPACKT", "Meldung VF_PRUEF_GROESSE_ENTPACKT: Die Vorlage ist entpackt zu groß",
                    "Bericht", "BEDEUTUNG: Eine .docx ist ein gepacktes Archiv; entpackt überschreiten ihre Teile zusammen die Grenze von 100 MB. Die Vorlage wird weder geprüft noch gefüllt. URSACHE: Sehr große Bilder oder eingebettete Objekte — oder eine Datei, die klein gepackt, aber entpackt riesig ist. ABHILFE: Bilder komprimieren, eingebettete Objekte entfernen und die Vorlage neu speichern. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_MAKROS", "Meldung VF_PRUEF_MAKROS: Die Vorlage enthält Makros",
                    "Bericht", "BEDEUTUNG: Die Vorlage trägt ein Makroprojekt (.docm, .dotm oder VBA im Paket). EPOS-Plan verwendet solche Vorlagen nicht. URSACHE: Makros könnten beim Öffnen des Berichts Programmcode ausführen; ein Bericht aus EPOS-Plan enthält deshalb keine. ABHILFE: In Word „Speichern unter“ als Word-Dokument (.docx) wählen — dabei entfallen die Makros — und die neue Datei als Vorlage hinzufügen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_AENDERUNGEN", "Meldung VF_PRUEF_AENDERUNGEN: Nachverfolgte Änderungen in der Vorlage",
                    "Bericht", "BEDEUTUNG: In der Vorlage stehen Änderungen, die noch nicht angenommen oder abgelehnt sind. URSACHE: Die Vorlage wurde mit eingeschalteter Änderungsnachverfolgung bearbeitet. EPOS-Plan nimmt Änderungen nicht selbst an — sonst stünde im Bericht womöglich gelöschter Text. ABHILFE: In Word unter „Überprüfen“ alle Änderungen annehmen oder ablehnen, die Nachverfolgung ausschalten und speichern. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_VORLAGENVERWEIS", "Meldung VF_PRUEF_VORLAGENVERWEIS: Der Verweis auf die Dokumentvorlage wird entfernt",
                    "Bericht", "BEDEUTUNG: Die Vorlage verweist auf eine Word-Dokumentvorlage (etwa Normal.dotm), aus der sie entstand. Beim Erstellen des Berichts entfernt EPOS-Plan diesen Verweis. URSACHE: Der Bericht soll auf jedem Rechner gleich aussehen und keine fremde Dokumentvorlage nachladen. ABHILFE: Nichts zu tun — Formatvorlagen, Kopf- und Fußzeilen der Vorlage bleiben erhalten. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_EXTERN", "Meldung VF_PRUEF_EXTERN: Verknüpfte Inhalte werden entfernt",
                    "Bericht", "BEDEUTUNG: Die Vorlage enthält Inhalte, die nur als Verknüpfung auf eine andere Datei eingebunden sind, etwa ein verknüpftes Bild oder eine verknüpfte Mappe. Beim Erstellen des Berichts werden sie entfernt. URSACHE: Eine Verknüpfung zeigt auf einen Pfad des eigenen Rechners; beim Empfänger des Berichts fehlte der Inhalt. ABHILFE: Bilder und Objekte, die im Bericht erscheinen sollen, in die Vorlage einbetten statt verknüpfen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_UEBERSCHRIFTEN", "Meldung VF_PRUEF_UEBERSCHRIFTEN: Überschriftenstile fehlen oder tragen keine Gliederungsebene",
                    "Bericht", "BEDEUTUNG: EPOS-Plan setzt die Kapitelüberschriften des Berichts mit den Formatvorlagen „Überschrift 1“ bis „Überschrift 3“. In der Vorlage fehlt mindestens eine davon, oder sie trägt keine Gliederungsebene. URSACHE: Die Vorlage wurde ohne diese Formatvorlagen angelegt, oder eine Formatvorlage wurde umbenannt. Ohne Gliederungsebene bleibt das Inhaltsverzeichnis leer. Eine fehlende Formatvorlage legt EPOS-Plan beim Erstellen an und nennt das. ABHILFE: In Word die eingebauten Formatvorlagen „Überschrift 1“ bis „Überschrift 3“ verwenden und nach Wunsch gestalten, ohne ihre Gliederungsebene zu ändern. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_KLAMMER_OFFEN", "Meldung VF_PRUEF_KLAMMER_OFFEN: Platzhalter nicht erkannt",
                    "Bericht", "BEDEUTUNG: Im Text steht eine öffnende doppelte Klammer ohne passende schließende im selben Absatz. EPOS-Plan erkennt dort keinen Platzhalter; der Text bleibt im Bericht stehen. URSACHE: Der Platzhalter ist durch einen Tabulator, einen Zeilenumbruch, ein Feld oder ein Bild getrennt, oder eine Klammer fehlt. ABHILFE: Den Platzhalter in einem Zug neu tippen — ohne Tabulator oder Umbruch dazwischen — oder aus dem Platzhalterkatalog einfügen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_MARKE_UNBEKANNT", "Meldung VF_PRUEF_MARKE_UNBEKANNT: Unbekannte Marke in doppelten Klammern",
                    "Bericht", "BEDEUTUNG: Zwischen doppelten geschweiften Klammern steht etwas, das weder ein Platzhalter noch eine Blockmarke ist, etwa ein Satz oder ein Zeichen, das in Schlüsseln nicht vorkommt. Die Stelle bleibt im Bericht gelb markiert stehen. URSACHE: Doppelte geschweifte Klammern sind in einer Berichtsvorlage den Platzhaltern vorbehalten. ABHILFE: Einen Platzhalter aus dem Platzhalterkatalog einsetzen oder die doppelten Klammern entfernen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_UNBEKANNT", "Meldung VF_PRUEF_UNBEKANNT: Unbekannter Platzhalter",
                    "Bericht", "BEDEUTUNG: Den Schlüssel des Platzhalters kennt der Platzhalterkatalog dieser Programmfassung nicht. Er bleibt im Bericht gelb markiert stehen und wird in der Laufmeldung genannt. URSACHE: Ein Tippfehler, ein Schlüssel einer späteren Programmfassung oder ein frei erfundener Name. ABHILFE: Den Vorschlag der Prüfung übernehmen — er nennt den ähnlichsten bekannten Schlüssel — oder den Platzhalter aus dem Platzhalterkatalog kopieren. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_NORMALFORM", "Meldung VF_PRUEF_NORMALFORM: Platzhalter in abweichender Schreibweise",
                    "Bericht", "BEDEUTUNG: Der Platzhalter ist erkannt und wird gefüllt, steht aber nicht in seiner Normalform, etwa mit Leerzeichen oder Großbuchstaben. URSACHE: Die Schreibweise ist erlaubt, weicht aber von der Form ab, die der Platzhalterkatalog nennt. ABHILFE: Nichts zwingend; bei Gelegenheit die genannte Normalform übernehmen, damit die Vorlage einheitlich bleibt. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_KONTEXT_STAND", "Meldung VF_PRUEF_KONTEXT_STAND: Wert je Variante außerhalb eines Blocks je Variante",
                    "Bericht", "BEDEUTUNG: Der Platzhalter ist ein Wert je Variante (stand.*), steht aber außerhalb eines Wiederholblocks {{#je stand}} oder {{#je variante}}; er bliebe gelb stehen. URSACHE: Ein Wert je Variante braucht die Variante, für die er gilt — die liefert erst der Block; außerhalb gelten nur {{stand.a…}} und {{stand.b…}} des Paarvergleichs. ABHILFE: Den Platzhalter zwischen {{#je stand}} und {{/je}} setzen oder einen Wert des Stammprojekts verwenden (stamm.*, projekt.*). WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_KONTEXT_GEBAEUDE", "Meldung VF_PRUEF_KONTEXT_GEBAEUDE: Wert je Gebäude außerhalb eines Blocks je Gebäude",
                    "Bericht", "BEDEUTUNG: Der Platzhalter ist ein Wert je Gebäude (gebaeude.*), steht aber außerhalb eines Wiederholblocks {{#je gebaeude}}; er bliebe gelb stehen. URSACHE: Ein Wert je Gebäude braucht das Gebäude, für das er gilt — das liefert erst der Block. ABHILFE: Den Platzhalter zwischen {{#je gebaeude}} und {{/je}} setzen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_ORT", "Meldung VF_PRUEF_ORT: Platzhalter an einer Stelle, an der er nicht stehen kann",
                    "Bericht", "BEDEUTUNG: Die Art des Platzhalters passt nicht an seinen Ort, etwa ein Kapitel oder eine Liste im Satz, in einer Tabellenzelle, in Kopf- oder Fußzeile, in einem Textfeld oder einer Fußnote. Er bliebe gelb stehen. URSACHE: Kapitel und Listen ersetzen ganze Absätze; sie stehen deshalb allein in einem Absatz des Haupttexts. Text, Zahl und Datum dürfen fast überall stehen. ABHILFE: Den Platzhalter wie in der Meldung beschrieben verschieben, meist allein in einen eigenen Absatz des Haupttexts. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_ANGABE_UNBEKANNT", "Meldung VF_PRUEF_ANGABE_UNBEKANNT: Unbekannte Formatangabe",
                    "Bericht", "BEDEUTUNG: Hinter dem senkrechten Strich eines Platzhalters steht eine Angabe, die EPOS-Plan nicht kennt, etwa ein Tippfehler in einer Stellenzahl. URSACHE: Formatangaben sind ein fester Wortschatz; andere Wörter versteht die Engine nicht. ABHILFE: Den Vorschlag der Prüfung übernehmen oder eine der genannten Angaben wählen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_ANGABE_UNPASSEND", "Meldung VF_PRUEF_ANGABE_UNPASSEND: Formatangabe passt nicht zur Art des Platzhalters",
                    "Bericht", "BEDEUTUNG: Die Formatangabe ist bekannt, gilt aber nicht für diese Art von Platzhalter, etwa Nachkommastellen bei einem Text. URSACHE: Jede Art — Text, Zahl, Datum, Liste — hat eigene Formatangaben. ABHILFE: Die Angabe entfernen oder eine der genannten, für diese Art gültigen Angaben verwenden. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_BLOCK_BEREICH", "Meldung VF_PRUEF_BLOCK_BEREICH: Unbekannter Wiederholbereich",
                    "Bericht", "BEDEUTUNG: Ein Wiederholblock nennt einen Bereich, über den EPOS-Plan nicht wiederholen kann. URSACHE: Wiederholt wird nur über feste Bereiche; die Meldung nennt die erlaubten. ABHILFE: Einen der genannten Bereiche einsetzen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_BLOCK_NICHT_UNTERSTUETZT", "Meldung VF_PRUEF_BLOCK_NICHT_UNTERSTUETZT: Blockmarke als Inhaltssteuerelement wird nicht ausgewertet",
                    "Bericht", "BEDEUTUNG: Ein Inhaltssteuerelement trägt eine Blockmarke als Tag, das EPOS-Plan nicht als Wiederhol- oder Bedingungsabschnitt auswerten kann; es bliebe stehen. URSACHE: Ein Block-Steuerelement begrenzt seinen Block selbst und braucht kein Ende; es liegt um ganze Absätze, Tabellen oder Tabellenzeilen, nicht im Satz und nicht um eine einzelne Zelle. ABHILFE: Als Tag den Blockanfang eintragen (etwa #je stand) und das Steuerelement um ganze Absätze oder Zeilen legen, oder getippte Marken {{#je stand}} … {{/je}} verwenden. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_PAARSICHT", "Meldung VF_PRUEF_PAARSICHT: Vorlage nutzt den Paarvergleich, gewählt ist Sicht 1",
                    "Bericht", "BEDEUTUNG: Die Vorlage zeigt Werte des Paarvergleichs (stand.a.*, stand.b.*), gewählt sind aber die Sicht 1 und mehr als eine Variante. URSACHE: Der Paarvergleich stellt genau zwei Stände gegenüber; in Sicht 1 ist das nur eindeutig, wenn genau eine Variante gewählt ist. ABHILFE: In der Ergebnisansicht die Paarsicht (Sicht 2) wählen oder genau eine Variante auswählen; für alle Varianten einen Block {{#je variante}} verwenden. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_POSITION", "Meldung VF_PRUEF_POSITION: Vorlage nutzt eine Position, die der Lauf nicht hat",
                    "Bericht", "BEDEUTUNG: Die Vorlage zeigt einen Wert nach der Position seines Stands (stand.<n>.*, variante.<n>.*), der Bericht hat aber weniger Stände: stand.<n> zählt das Stammprojekt als 1 und die Varianten ab 2, variante.<n> nur die Varianten ab 1. URSACHE: Es sind weniger Varianten gewählt, als die Vorlage vorsieht. FOLGE: Die Stelle bleibt leer und nennt den Grund („Stand 3 nicht gewählt“); der Bericht entsteht trotzdem. ABHILFE: Mehr Varianten für den Bericht wählen, die Stelle entfernen oder einen Block {{#je stand}} bzw. {{#je variante}} verwenden, der jeden gewählten Stand zeigt. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),


                new WissensAbschnitt("VF_PRUEF_MUSTER_OHNE_ROLLEN", "Meldung VF_PRUEF_MUSTER_OHNE_ROLLEN: Mustertabelle ohne erkennbare Rolle",
                    "Bericht", "BEDEUTUNG: Eine Tabelle trägt den Alternativtext {{muster.tabelle}}, nennt aber in keiner Zelle eine Rolle. URSACHE: Aus der Mustertabelle liest EPOS-Plan das Format der Rollen Stamm, Gruppe, Summe und Warnung — je Rolle eine Zelle, deren Text die Rolle nennt; ohne sie gilt für die Strukturtabellen die Direktformatierung. ABHILFE: In je eine Zelle „Stamm“, „Gruppe“, „Summe“ bzw. „Warnung“ schreiben und Schattierung und Zeichenformat der Zelle setzen; die Tabelle wird beim Füllen entfernt. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_WENN_OHNE_SCHALTER", "Meldung VF_PRUEF_WENN_OHNE_SCHALTER: Bedingung ohne Schalter",
                    "Bericht", "BEDEUTUNG: Eine Bedingung nennt keinen Schalter, nach dem sie entscheidet. URSACHE: Hinter „#wenn“ fehlt der Schlüssel. ABHILFE: Einen Schalter (ja/nein) aus dem Platzhalterkatalog als Bedingung einsetzen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_WENN_KEIN_SCHALTER", "Meldung VF_PRUEF_WENN_KEIN_SCHALTER: Bedingung mit einem Wert statt eines Schalters",
                    "Bericht", "BEDEUTUNG: Die Bedingung nennt einen Platzhalter, der kein Schalter (ja/nein) ist. URSACHE: Nur Schalter können eine Bedingung entscheiden, Texte, Zahlen oder Daten nicht. ABHILFE: Einen Schalter aus dem Platzhalterkatalog als Bedingung einsetzen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_BLOCK_ALLEIN", "Meldung VF_PRUEF_BLOCK_ALLEIN: Blockmarke im Satz",
                    "Bericht", "BEDEUTUNG: Eine Blockmarke — Anfang oder Ende eines Wiederhol- oder Bedingungsblocks — steht mitten in einem Satz. URSACHE: Blöcke wiederholen oder entfernen ganze Absätze oder Tabellenzeilen; ihre Marken stehen deshalb allein im Absatz oder in der ersten bzw. letzten Zelle einer Tabellenzeile. ABHILFE: Die Marke in einen eigenen Absatz setzen oder in die erste bzw. letzte Zelle der Tabellenzeile. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_BLOCK_TIEFE", "Meldung VF_PRUEF_BLOCK_TIEFE: Block in der dritten Ebene",
                    "Bericht", "BEDEUTUNG: Blöcke sind tiefer als zwei Ebenen ineinander verschachtelt. URSACHE: Erlaubt sind zwei Ebenen, etwa eine Bedingung innerhalb einer Wiederholung. ABHILFE: Die Verschachtelung auf zwei Ebenen verringern. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_BLOCK_ENDE", "Meldung VF_PRUEF_BLOCK_ENDE: Blockende ohne Anfang",
                    "Bericht", "BEDEUTUNG: Eine Endmarke hat keinen passenden Blockanfang davor. URSACHE: Der Anfang fehlt, steht in einem anderen Teil der Vorlage (etwa der Kopfzeile) oder ist falsch geschrieben. ABHILFE: Den Blockanfang ergänzen oder die Endmarke entfernen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_BLOCK_OFFEN", "Meldung VF_PRUEF_BLOCK_OFFEN: Block wird nicht geschlossen",
                    "Bericht", "BEDEUTUNG: Ein Blockanfang hat kein passendes Ende. URSACHE: Die Endmarke fehlt oder steht in einem anderen Teil der Vorlage. ABHILFE: Die in der Meldung genannte Endmarke an das Ende des Blocks setzen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_BLOCK_VERBUNDEN", "Meldung VF_PRUEF_BLOCK_VERBUNDEN: Verbundene Zellen in der Wiederholzeile",
                    "Bericht", "BEDEUTUNG: Die Tabellenzeile, die ein Block wiederholen soll, enthält verbundene Zellen. URSACHE: Eine Zeile mit Zellverbund lässt sich nicht sauber vervielfachen. ABHILFE: Den Zellverbund in dieser Zeile aufheben (in Word: Zellen teilen). WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_BLOCK_TABELLE", "Meldung VF_PRUEF_BLOCK_TABELLE: Block reicht über eine Tabellengrenze",
                    "Bericht", "BEDEUTUNG: Anfang und Ende eines Blocks liegen in verschiedenen Tabellen oder Zeilen, oder einer liegt innerhalb und einer außerhalb einer Tabelle. URSACHE: Ein Block wiederholt entweder Absätze oder genau eine Tabellenzeile. ABHILFE: Anfang und Ende in die erste und letzte Zelle derselben Tabellenzeile setzen oder beide außerhalb der Tabelle. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_DATUMSFELD", "Meldung VF_PRUEF_DATUMSFELD: Datumsfeld zeigt das Datum des Öffnens",
                    "Bericht", "BEDEUTUNG: Die Vorlage enthält ein Word-Feld DATE oder TIME. Es zeigt das Datum, an dem der Bericht geöffnet oder gedruckt wird, nicht das Datum seiner Erstellung. URSACHE: Word aktualisiert solche Felder bei jedem Öffnen oder Drucken. ABHILFE: Statt des Felds den Platzhalter {{bericht.datum}} verwenden. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_KOMMENTARE", "Meldung VF_PRUEF_KOMMENTARE: Kommentare der Vorlage",
                    "Bericht", "BEDEUTUNG: Die Vorlage enthält Kommentare. Sie werden beim Erstellen des Berichts vollständig entfernt; Platzhalter in Kommentaren werden weder geprüft noch gefüllt. URSACHE: Kommentare sind Notizen für den Autor der Vorlage und gehören nicht in den Bericht. ABHILFE: Nichts zu tun. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_OHNE_PLATZHALTER", "Meldung VF_PRUEF_OHNE_PLATZHALTER: Vorlage ohne Platzhalter",
                    "Bericht", "BEDEUTUNG: Die Vorlage enthält keinen einzigen Platzhalter. EPOS-Plan setzt den Bericht dann mit {{bericht.inhalt}} an ihr Ende; nichts in der Vorlage wird gelöscht. URSACHE: Eine gewöhnliche Word-Datei, etwa ein Briefbogen, wurde als Vorlage gewählt. ABHILFE: {{bericht.inhalt}} an die Stelle setzen, an der der Bericht stehen soll, und nach Wunsch weitere Platzhalter für Deckblatt, Kopf- und Fußzeile. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_SPRACHE", "Meldung VF_PRUEF_SPRACHE: Der Bericht entsteht in der Sprache der Vorlage",
                    "Bericht", "BEDEUTUNG: In den Dokumenteigenschaften der Vorlage (EPOS.Sprache) ist eine andere Sprache eingetragen als die Oberflächensprache. Der Bericht entsteht dann in der Sprache der Vorlage: Kapiteltexte, Beschriftungen, Zahlen- und Datumsformate und Diagramme; die Excel-Mappe desselben Laufs ebenso. Vor dem Start nennt EPOS-Plan die Sprache, ohne anzuhalten. Tragen Word- und Excel-Vorlage verschiedene Sprachen, gilt die der Word-Vorlage, und die Rückfrage nennt den Widerspruch. URSACHE: Die Vorlage wurde für die andere Sprache angelegt. ABHILFE: Nichts zu tun; soll der Bericht in der Oberflächensprache entstehen, die Sprache der Vorlage ändern oder entfernen oder eine Vorlage ohne Sprachangabe wählen, etwa die Standardvorlage. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_FASSUNG_ALT", "Meldung VF_PRUEF_FASSUNG_ALT: Vorlage aus einer älteren Katalogfassung",
                    "Bericht", "BEDEUTUNG: Die Vorlage wurde für eine ältere Fassung des Platzhalterkatalogs angelegt; ein genutzter Schlüssel heißt inzwischen anders. Der alte Name wird weiter gefüllt. URSACHE: Der Katalog wächst mit den Programmfassungen; umbenannte Schlüssel bleiben als Alias gültig. ABHILFE: Bei Gelegenheit den neuen Namen übernehmen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_KAPITEL_NEU", "Meldung VF_PRUEF_KAPITEL_NEU: Neues Kapitel, in der Vorlage nicht enthalten",
                    "Bericht", "BEDEUTUNG: Seit der Katalogfassung der Vorlage gibt es ein neues Kapitel, das die Vorlage nicht einsetzt. URSACHE: Die Vorlage bestimmt Umfang und Reihenfolge des Berichts; neue Kapitel kommen nicht von selbst hinzu. ABHILFE: Bei Bedarf den genannten Kapitelplatzhalter an die gewünschte Stelle setzen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_FASSUNG_NEU", "Meldung VF_PRUEF_FASSUNG_NEU: Vorlage aus einer neueren Katalogfassung",
                    "Bericht", "BEDEUTUNG: Die Vorlage wurde mit einer neueren Programmfassung angelegt und nutzt Schlüssel, die diese Fassung nicht kennt; sie blieben gelb stehen. URSACHE: Die Vorlage stammt von einem Rechner mit einer neueren EPOS-Plan-Fassung. ABHILFE: EPOS-Plan aktualisieren oder die unbekannten Platzhalter entfernen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_GUELTIGKEIT", "Meldung VF_PRUEF_GUELTIGKEIT: Gültigkeitshinweise fehlen",
                    "Bericht", "BEDEUTUNG: Die Vorlage zeigt Werte der Wirtschaftlichkeit, aber keine Warnliste. Hinweise wie ein veraltetes Ergebnis oder fehlende Preise erschienen dann nicht neben den Zahlen. URSACHE: Der Standardbericht nennt die Gültigkeitshinweise im Kapitel; eine eigene Vorlage mit Einzelwerten muss sie selbst aufnehmen. ABHILFE: Eine Warnliste ergänzen, etwa {{bericht.warnungen}}. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_KAPITEL_DOPPELT", "Meldung VF_PRUEF_KAPITEL_DOPPELT: Ein Kapitel steht mehrfach in der Vorlage",
                    "Bericht", "BEDEUTUNG: Derselbe Kapitelplatzhalter (etwa {{kapitel.projekt}}) steht an mehr als einer Stelle. Gefüllt wird nur die erste; jede weitere bleibt im Bericht gelb markiert stehen. URSACHE: Ein Kapitel wurde kopiert oder zusätzlich zum Sammelanker noch einmal eingefügt. ABHILFE: Die weitere Stelle entfernen; die Reihenfolge der Kapitel bestimmt die Vorlage über die Lage der ersten Stellen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_KAPITEL_IM_BLOCK", "Meldung VF_PRUEF_KAPITEL_IM_BLOCK: Ein Kapitel steht in einem Wiederholblock",
                    "Bericht", "BEDEUTUNG: Ein Kapitelplatzhalter (etwa {{kapitel.ergebnisse}}) steht zwischen {{#je stand}} (oder {{#je variante}}, {{#je gebaeude}}) und {{/je}}. Ein Kapitel setzt der Bericht nur einmal ein — in der ersten Wiederholung; in den übrigen bleibt der Platzhalter gelb markiert stehen. URSACHE: Das Kapitel wurde in den Block gezogen, damit es je Stand erscheint. ABHILFE: Das Kapitel vor oder hinter den Block setzen; was je Stand erscheinen soll, als Werte, Tabellen und Bilder in den Block schreiben. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_SPAETER", "Meldung VF_PRUEF_SPAETER: Der Platzhalter wirkt erst in einer späteren Programmfassung",
                    "Bericht", "BEDEUTUNG: Der Katalog kennt den Platzhalter, diese Fassung füllt ihn an dieser Stelle aber noch nicht; er bliebe im Bericht gelb markiert stehen. URSACHE: Ein Bild füllt EPOS-Plan nur, wenn sein Schlüssel im Alternativtext eines Bildes steht, nicht als getippter Text. ABHILFE: Für das Logo ein Bild einfügen und {{bild.ersteller.logo}} als Alternativtext eintragen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_ANHANG_E_STELLE", "Meldung VF_PRUEF_ANHANG_E_STELLE: Anhang E ohne Stelle für ein Kapitel",
                    "Bericht", "BEDEUTUNG: Die Vorlage führt die Checkliste nach DIN EN 17463, Anhang E, aber nicht jedes Kapitel, auf das ihre Spalte „Stelle im Bericht“ verweist; dort steht dann „nicht im Bericht“. URSACHE: Die Vorlage lässt ein Kapitel weg, etwa die Projektbeschreibung oder den Anhang. ABHILFE: Das genannte Kapitel mit seinem Platzhalter aufnehmen, wenn der Bewertungsbericht es zeigen soll, oder die Checkliste so lassen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_SZENARIO_GEMISCHT", "Meldung VF_PRUEF_SZENARIO_GEMISCHT: Gemischte Szenarioquellen der Wirtschaftlichkeit",
                    "Bericht", "BEDEUTUNG: Die Vorlage führt das Kapitel Wirtschaftlichkeit – einzeln über {{kapitel.wirtschaftlichkeit}} oder über den Sammelanker {{bericht.inhalt}}, der es einsetzt, wenn es beim Erzeugen angehakt ist – und daneben Einzelplatzhalter der Wirtschaftlichkeit ohne Szenarioanhang. Das Kapitel folgt dem gewählten Szenario des Berichts, ein Einzelplatzhalter ohne Anhang zeigt immer „Erwartet“; Kapitel und Einzelwerte können so verschiedene Szenarien zeigen. Es ist eine Warnung, der Bericht entsteht. URSACHE: Platzhalter wie {{wirtschaft.parameter.zins}} oder {{stand.wirtschaft.kapitalwert_diff}} stehen ohne .guenstig oder .unguenstig neben dem Kapitel. ABHILFE: Für ein anderes Szenario den Anhang an den Platzhalter setzen, etwa {{wirtschaft.parameter.zins.guenstig}}, die Einzelplatzhalter neben dem Kapitel weglassen oder die Warnung lassen, wenn „Erwartet“ gewollt ist. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_VORLAGEN_NICHT_LESBAR", "Meldung BV_VORLAGEN_NICHT_LESBAR: Die Vorlagendatei kann nicht gelesen werden",
                    "Bericht", "BEDEUTUNG: Die gewählte Vorlagendatei ließ sich nicht öffnen; die Meldung nennt den Grund. URSACHE: Die Datei ist gesperrt, liegt auf einem nicht erreichbaren Laufwerk oder in einem nur online verfügbaren Cloud-Ordner, ist größer als 20 MB, oder es fehlen Leserechte. ABHILFE: Laufwerk oder Cloud-Ordner verfügbar machen, die Datei lokal vorhalten, Rechte prüfen und erneut prüfen. Bis dahin den Bericht mit der Standardvorlage erstellen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_VORLAGEN_FEHLT", "Meldung BV_VORLAGEN_FEHLT: Die Vorlage ist nicht vorhanden",
                    "Bericht", "BEDEUTUNG: Die gewählte Vorlagendatei gibt es am erwarteten Ort nicht mehr. Der Bericht nimmt dann die Vorgabe bzw. die Standardvorlage und nennt das. URSACHE: Die Datei wurde umbenannt, verschoben oder gelöscht, oder der Vorlagenordner wurde gewechselt. ABHILFE: Die Vorlage erneut hinzufügen („Hinzufügen…“) oder eine andere Vorlage wählen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_VORLAGEN_IN_WORD", "Meldung BV_VORLAGEN_IN_WORD: Die Vorlage ist in Word geöffnet",
                    "Bericht", "BEDEUTUNG: Neben der Vorlage liegt die Sperrdatei von Word; die Vorlage ist gerade in Word geöffnet. Geprüft und gefüllt wird der zuletzt gespeicherte Stand — ungespeicherte Änderungen fehlen. URSACHE: Die Vorlage wird gerade bearbeitet. ABHILFE: In Word speichern und erneut prüfen. Beim Erstellen füllt EPOS-Plan genau den Stand, den es vor dem Start gelesen hat. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_LAUF_VORLAGE", "Meldung BV_LAUF_VORLAGE: Welche Word-Vorlage der Bericht nimmt",
                    "Bericht", "BEDEUTUNG: Die Laufmeldung nennt die Vorlage, aus der der Word-Bericht entstand, und warum sie gewählt wurde. URSACHE: Die Wahl folgt einer festen Reihenfolge: die für dieses Stammprojekt gewählte Vorlage, sonst die Vorgabe der Installation, sonst die Standardvorlage (EPOS-Plan). Fehlt die Standardvorlage selbst, entsteht der Bericht mit den eingebauten Formaten. ABHILFE: Eine andere Vorlage in der Gruppe „Vorlage“ der Berichtsseite wählen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_LAUF_RUECKFALL", "Meldung BV_LAUF_RUECKFALL: Rückfall bei der Vorlagenwahl",
                    "Bericht", "BEDEUTUNG: Die gewünschte Vorlage konnte nicht verwendet werden; EPOS-Plan hat eine andere genommen, und der Bericht ist trotzdem entstanden. URSACHE: Die gespeicherte Vorlage fehlt, ließ sich nicht lesen oder füllen, wurde in der Rückfrage für diesen Bericht durch die Standardvorlage ersetzt — oder die Standardvorlage selbst fehlt in der Installation. ABHILFE: Den genannten Grund beheben, etwa die Vorlage erneut hinzufügen oder in Word als .docx speichern. Fehlt die Standardvorlage, EPOS-Plan neu installieren. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_LAUF_UNBEKANNT", "Meldung BV_LAUF_UNBEKANNT: Nicht ersetzte Platzhalter, gelb markiert",
                    "Bericht", "BEDEUTUNG: Einige Platzhalter der Vorlage konnte EPOS-Plan nicht füllen; sie stehen im Bericht gelb markiert. Die Laufmeldung nennt je Stelle Platzhalter, Grund und Fundort. URSACHE: Ein unbekannter Schlüssel, ein Platzhalter an einer Stelle, an der er nicht stehen kann, eine Blockmarke ohne Gegenstück oder ein Wert je Variante außerhalb seines Blocks. ABHILFE: Die Vorlage prüfen, die genannten Stellen korrigieren und den Bericht neu erstellen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_LAUF_LEER", "Meldung BV_LAUF_LEER: Platzhalter ohne Wert",
                    "Bericht", "BEDEUTUNG: Für einige Platzhalter gab es im Lauf keinen Wert; an ihrer Stelle steht der Leerwert — bei Zahlen und Daten ein Strich, nie 0. Die Laufmeldung fasst je Platzhalter zusammen, an wie vielen Stellen er leer blieb. URSACHE: Eine Angabe ist im Projekt nicht gepflegt, etwa der Kunde, eine Kennzahl entsteht in diesem Projekt nicht, etwa eine Jahresarbeitszahl ohne Wärmepumpe, oder eine Rechnung lieferte kein Ergebnis. ABHILFE: Die Angabe im Projekt pflegen oder den Platzhalter aus der Vorlage nehmen. Mit der Formatangabe „|mit grund“ nennt der Bericht den Grund neben dem Strich. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_LAUF_KOMMENTARE", "Meldung BV_LAUF_KOMMENTARE: Kommentare der Vorlage entfernt",
                    "Bericht", "BEDEUTUNG: Die Vorlage enthielt Kommentare; der Bericht enthält keinen davon. URSACHE: Kommentare sind Notizen für den Autor der Vorlage und gehören nicht in den Bericht. ABHILFE: Nichts zu tun — die Vorlage selbst bleibt unverändert. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_LAUF_NACHGEHOLT", "Meldung BV_LAUF_NACHGEHOLT: Teile der Wirtschaftlichkeitsdaten nachgerechnet",
                    "Bericht", "BEDEUTUNG: Beim Schreiben las der Bericht Teile der Wirtschaftlichkeitsdaten, die die Datensammlung nicht geliefert hatte, und rechnete sie nach; die Meldung nennt sie. Der Bericht ist vollständig. URSACHE: Ein Teil der Datensammlung scheiterte, oder statt der geprüften Vorlage sprang die Standardvorlage ein, die mehr braucht als die gewählte. ABHILFE: Nichts zu tun; tritt die Meldung bei jedem Lauf auf, die Vorlage prüfen und den Bericht erneut erstellen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_LAUF_WARNUNGEN", "Meldung BV_LAUF_WARNUNGEN: Warnungen beim Füllen der Vorlage",
                    "Bericht", "BEDEUTUNG: Beim Füllen fiel etwas auf, das den Bericht anders aussehen lässt, als die Vorlage erwarten lässt: ein Kapitel oder eine Liste an einer unpassenden Stelle, eine Vorlage ohne Platzhalter, eine entfernte Verknüpfung oder ein Wert, der beim Auflösen scheiterte und durch einen Strich ersetzt wurde. URSACHE: Die Vorlage enthält Stellen, die die Vorprüfung als Fehler oder Warnung nennt, oder eine Quelle lieferte beim Auflösen keinen Wert. ABHILFE: Die Vorlage an den genannten Stellen korrigieren und erneut prüfen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_START_SICHT", "Meldung BV_START_SICHT: Die Vorlage nutzt den Paarvergleich, gewählt ist Sicht 1",
                    "Bericht", "BEDEUTUNG: Die Vorlage verwendet Werte des Paarvergleichs (stand.a, stand.b), die Ergebnisansicht steht aber auf Sicht 1, Stamm gegen jede Variante. URSACHE: Der Paarvergleich gilt nur in Sicht 2; in Sicht 1 ist stand.b allein zulässig, wenn genau eine Variante gewählt ist. ABHILFE: In der Ergebnisansicht die Vergleichssicht 2 wählen oder eine Vorlage ohne Paarvergleich nehmen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_START_OHNE_WIRTSCHAFT", "Meldung BV_START_OHNE_WIRTSCHAFT: Vorlage ohne Wirtschaftlichkeit",
                    "Bericht", "BEDEUTUNG: Der Bericht wurde von der Seite der Wirtschaftlichkeit aus angestoßen, die gewählte Vorlage enthält aber keinen Platzhalter der Wirtschaftlichkeit — der Bericht zeigte sie nicht. URSACHE: Die Vorlage setzt weder {{bericht.inhalt}} noch einen Wert oder ein Kapitel der Wirtschaftlichkeit ein. ABHILFE: Für diesen Bericht die angebotene Standardvorlage nehmen oder die Vorlage um die Wirtschaftlichkeit ergänzen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("VF_PRUEF_BILDRAHMEN", "Meldung VF_PRUEF_BILDRAHMEN: Der Bildrahmen ist zu schmal",
                    "Bericht", "BEDEUTUNG: Der Rahmen eines Diagramms in der Word-Vorlage ist schmaler als die Breite, in der EPOS-Plan das Bild mindestens zeichnet; das Bild erscheint verkleinert, die Schrift im Diagramm schrumpft mit. Die Prüfung warnt, wenn der Rahmen unter 80 % dieser Breite liegt, und nennt den Anteil. URSACHE: Der Bildrahmen mit dem Platzhalter wurde in der Vorlage schmal gezogen oder steht in einer schmalen Spalte oder Tabellenzelle. ABHILFE: Den Rahmen auf die genannte Mindestbreite in Zentimetern verbreitern, dann entsteht das Bild in Zielgröße. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_XL_FEHLER_LADEN", "Meldung BV_XL_FEHLER_LADEN: Die Excel-Vorlage lässt sich nicht laden",
                    "Bericht", "BEDEUTUNG: EPOS-Plan konnte die Excel-Vorlage nicht als Arbeitsmappe laden; sie wird weder geprüft noch gefüllt. Die Meldung nennt den Grund, den das Laden lieferte. URSACHE: Die Datei ist beschädigt, unvollständig übertragen oder enthält Teile, die beim Einlesen scheitern. ABHILFE: Die Datei in Excel öffnen und als Excel-Arbeitsmappe (.xlsx) speichern, dann erneut prüfen; bis dahin den Bericht ohne diese Excel-Vorlage erstellen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_XL_LAUF_OHNE_PLATZHALTER", "Meldung BV_XL_LAUF_OHNE_PLATZHALTER: Die Excel-Vorlage trägt weder Platzhalter noch Blattmarken",
                    "Bericht", "BEDEUTUNG: Die Excel-Vorlage enthält keine Zellmarke, keine Blattmarke, keinen Namen EPOS.* und keine Excel-Tabelle des Platzhalterkatalogs. EPOS-Plan füllt in ihr nichts; die erzeugten Blätter stehen hinter ihren eigenen Blättern. URSACHE: Die Mappe ist als reiner Rahmen gedacht oder die Platzhalter fehlen noch. ABHILFE: Nichts zu tun, wenn das so gewollt ist; sonst Blattmarken wie {{blatt.vergleich}} oder Platzhalter in die Vorlage setzen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_XL_PRUEF_BLATTNAME", "Meldung BV_XL_PRUEF_BLATTNAME: Ein Blatt heißt wie ein erzeugtes Blatt",
                    "Bericht", "BEDEUTUNG: Ein Blatt der Excel-Vorlage trägt denselben Namen wie ein Blatt, das EPOS-Plan beim Füllen erzeugt; beide können nicht nebeneinander stehen. URSACHE: Das Blatt wurde von Hand so benannt, etwa aus einem erzeugten Bericht übernommen. ABHILFE: Das Blatt umbenennen oder durch ein leeres Blatt mit der genannten Blattmarke in A1 ersetzen; dann setzt EPOS-Plan das erzeugte Blatt an diese Stelle. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_XL_PRUEF_BLATT_BEZUG", "Meldung BV_XL_PRUEF_BLATT_BEZUG: Bezüge auf ein ersetztes Blatt zeigen ins Leere",
                    "Bericht", "BEDEUTUNG: Formeln oder Namen der Vorlage beziehen sich auf ein Blatt, das beim Füllen ersetzt wird oder ohne Inhalt entfällt; im fertigen Bericht zeigen sie #BEZUG!. Die Meldung nennt das Blatt und bis zu drei Stellen. URSACHE: Ein Blatt mit Blattmarke wird durch das erzeugte Blatt ersetzt, die Bezüge darauf überleben das nicht. ABHILFE: Bezüge auf die erzeugten Blätter über deren Namen im Bericht oder über Namen EPOS.* führen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_XL_PRUEF_BLATT_DOPPELT", "Meldung BV_XL_PRUEF_BLATT_DOPPELT: Eine Blattmarke steht mehrfach",
                    "Bericht", "BEDEUTUNG: Dieselbe Blattmarke steht auf mehreren Blättern der Excel-Vorlage; ersetzt wird nur das erste Blatt, die weiteren Marken bleiben im Bericht gelb markiert stehen. URSACHE: Ein Blatt mit Blattmarke wurde kopiert. ABHILFE: Die weiteren Blattmarken entfernen, sodass jede Blattmarke genau einmal steht. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_XL_PRUEF_BLATT_NICHT_LEER", "Meldung BV_XL_PRUEF_BLATT_NICHT_LEER: Das Blatt mit der Blattmarke ist nicht leer",
                    "Bericht", "BEDEUTUNG: Das Blatt, auf dem die Blattmarke steht, enthält außer der Marke weitere Inhalte; beim Füllen ersetzt EPOS-Plan das ganze Blatt durch das erzeugte Blatt, diese Inhalte gehen verloren. URSACHE: Die Blattmarke wurde auf ein Blatt mit eigenen Zellen gesetzt. ABHILFE: Die übrigen Zellen des Blattes leeren oder die Blattmarke auf ein leeres Blatt setzen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_XL_PRUEF_BLATT_ORT", "Meldung BV_XL_PRUEF_BLATT_ORT: Die Blattmarke steht nicht allein in A1",
                    "Bericht", "BEDEUTUNG: Eine Blattmarke wirkt nur, wenn sie allein in der Zelle A1 eines Blattes steht; an anderer Stelle oder mit weiterem Text in der Zelle wird sie nicht als Blattmarke erkannt. URSACHE: Die Marke steht in einer anderen Zelle oder ist mit Text verbunden. ABHILFE: Die Blattmarke allein in die Zelle A1 eines leeren Blattes setzen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_XL_PRUEF_BLOCK", "Meldung BV_XL_PRUEF_BLOCK: Excel-Vorlagen kennen keine Blöcke",
                    "Bericht", "BEDEUTUNG: In der Excel-Vorlage steht eine Blockmarke, wie sie die Word-Vorlage für Wiederholungen je Variante kennt; die Excel-Vorlage füllt sie nicht. URSACHE: Ein Block wurde aus einer Word-Vorlage übernommen. ABHILFE: Die Werte je Variante auf das Musterblatt {{blatt.detail}} setzen — es wird je Stand geklont. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_XL_PRUEF_FORMELN", "Meldung BV_XL_PRUEF_FORMELN: Die Excel-Vorlage trägt Formeln",
                    "Bericht", "BEDEUTUNG: Die Vorlage enthält Formeln; die Meldung nennt ihre Zahl. Beim Füllen verlieren sie ihr gespeichertes Ergebnis, Excel rechnet sie beim Öffnen neu. Vorschauen ohne Rechenwerk zeigen sie leer oder mit alten Werten. URSACHE: Eigene Formeln der Vorlage, etwa Summen über gefüllte Zellen. ABHILFE: Nichts zu tun; die Mappe in Excel öffnen, um die Ergebnisse zu sehen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_XL_PRUEF_GEBAEUDE", "Meldung BV_XL_PRUEF_GEBAEUDE: Ein Wert je Gebäude in der Excel-Vorlage",
                    "Bericht", "BEDEUTUNG: Der Platzhalter ist ein Wert je Gebäude; die Excel-Vorlage füllt Gebäudewerte in dieser Programmfassung nicht, sie kommen erst als Listenzeile einer späteren Fassung. URSACHE: Der Platzhalter wurde aus dem Block je Gebäude einer Word-Vorlage übernommen. ABHILFE: Den Platzhalter aus der Excel-Vorlage entfernen; in der Word-Vorlage steht er im Block je Gebäude. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_XL_PRUEF_NAME_BEREICH", "Meldung BV_XL_PRUEF_NAME_BEREICH: Der Name verweist auf einen Bereich aus mehreren Zellen",
                    "Bericht", "BEDEUTUNG: Ein Name der Vorlage zeigt auf einen Bereich aus mehreren Zellen; EPOS-Plan füllt über einen Namen nur eine Zelle oder einen Wert. URSACHE: Der Name wurde im Namens-Manager auf einen größeren Bereich gelegt. ABHILFE: Den Namen auf eine einzelne Zelle legen; für die Reihen eines Diagramms die Namen EPOS.reihe.* verwenden. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_XL_PRUEF_OHNE_ANHANG", "Meldung BV_XL_PRUEF_OHNE_ANHANG: Die Excel-Vorlage hängt keine erzeugten Blätter an",
                    "Bericht", "BEDEUTUNG: Die Eigenschaft EPOS.Blattanhang der Vorlage steht auf „nein“; erzeugte Blätter erscheinen nur dort, wo ihre Blattmarke steht. Die Meldung nennt die Blätter, die so entfallen. URSACHE: Die Vorlage soll nur die eigenen Blätter tragen. ABHILFE: Soll eines der genannten Blätter im Bericht stehen, ein leeres Blatt mit seiner Blattmarke in A1 anlegen oder die Eigenschaft EPOS.Blattanhang (Datei › Informationen › Eigenschaften › Erweiterte Eigenschaften › Anpassen) auf „ja“ setzen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_XL_PRUEF_REIHE", "Meldung BV_XL_PRUEF_REIHE: Der Name nennt keine bekannte Reihe",
                    "Bericht", "BEDEUTUNG: Ein Name der Form EPOS.reihe.* nennt eine Reihe, die EPOS-Plan nicht kennt; sie wird nicht gefüllt. URSACHE: Ein Tippfehler im Namen oder eine Reihe, die es nicht gibt. ABHILFE: Einen der Namen verwenden, die die Meldung als bekannte Reihen aufzählt. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_XL_PRUEF_RESERVIERT", "Meldung BV_XL_PRUEF_RESERVIERT: Der Name ist der Formelmappe vorbehalten",
                    "Bericht", "BEDEUTUNG: Die Vorlage trägt einen Namen, den EPOS-Plan für die Formelmappe selbst vergibt; beim Füllen käme es zu einem Widerspruch. URSACHE: Der Name wurde von Hand angelegt oder aus einem erzeugten Bericht übernommen. ABHILFE: Den Namen in der Vorlage umbenennen oder löschen (Formeln › Namens-Manager). WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_XL_PRUEF_SPEICHERN", "Meldung BV_XL_PRUEF_SPEICHERN: Die Excel-Vorlage lässt sich nicht probeweise speichern",
                    "Bericht", "BEDEUTUNG: Die Prüfung lädt die Vorlage und speichert sie probeweise, wie es beim Füllen geschieht; das Speichern scheiterte, die Meldung nennt den Grund. So ließe sich auch kein Bericht aus ihr schreiben. URSACHE: Die Mappe enthält Teile, die beim Speichern nicht verarbeitet werden können. ABHILFE: Die Datei in Excel öffnen und als Excel-Arbeitsmappe (.xlsx) speichern, dann erneut prüfen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_XL_PRUEF_TABELLE", "Meldung BV_XL_PRUEF_TABELLE: Die Excel-Tabelle nennt keine Tabelle des Katalogs",
                    "Bericht", "BEDEUTUNG: Eine Excel-Tabelle der Vorlage trägt einen Namen, der keiner Tabelle des Platzhalterkatalogs entspricht; sie wird nicht gefüllt. URSACHE: Ein Tippfehler im Tabellennamen oder ein Name ohne die Form des Katalogs. ABHILFE: Die Excel-Tabelle nach einer Tabelle des Katalogs benennen: EPOS_ und der Schlüssel mit __ statt Punkt, etwa EPOS_tabelle__varianten. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_XL_PRUEF_TABELLE_STAND", "Meldung BV_XL_PRUEF_TABELLE_STAND: Die Excel-Tabelle je Stand steht nicht auf dem Musterblatt",
                    "Bericht", "BEDEUTUNG: Die Excel-Tabelle nennt eine Tabelle, die es je Stand gibt; sie wird nur auf dem Musterblatt gefüllt, das je Stand geklont wird, sodass jeder Stand seine eigene Tabelle bekommt. URSACHE: Die Tabelle steht auf einem anderen Blatt der Vorlage. ABHILFE: Den Platzhalter als Zellmarke setzen oder die Excel-Tabelle auf das Musterblatt {{blatt.detail}} verschieben. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT),

                new WissensAbschnitt("BV_XL_PRUEF_VERLUST", "Meldung BV_XL_PRUEF_VERLUST: Beim Laden und Speichern gehen Teile verloren",
                    "Bericht", "BEDEUTUNG: Die Prüfung vergleicht die Vorlage mit ihrer probeweise gespeicherten Fassung; die genannten Teile — etwa Pivot-Tabellen, Formen oder Steuerelemente — kann EPOS-Plan nicht erhalten, sie fehlen im fertigen Bericht. URSACHE: Die Vorlage enthält Inhalte, die beim Füllen nicht mitgeschrieben werden. ABHILFE: Diese Teile aus der Vorlage entfernen oder in eine eigene Mappe legen. WIKI: Programm Dokumentation/Bericht#vorlage." , WIKI_BERICHT)
            };
        }
    }
}
