/*
 * Classifies free-text room names into the room-name table's candidate keys and turns the
 * candidates into a suggestion with a certainty level. Treffer strips leading room-number prefixes
 * with Normal. Suchen then tries table keywords, then entries of SYNONYME, then near-misses
 * measured by Teilabstand and Abstand. Treffer narrows the result by building use, office floor
 * area or a per-candidate-set lookup. Gruppen, Klasse and Verwendung build on Treffer to group
 * rooms, derive a use class and weigh a whole building; all shared state is static read-only
 * tables, so calls need no particular order.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Einordnung freier Raumbezeichnungen anhand der Raumnamentafel.
    /// </summary>
    internal static class Raumbezeichnung
    {
        /// <summary>
        /// Candidate key that gets special handling: Treffer keeps it alone or drops it when the
        /// building use is known, and Klasse maps it straight to Nutzungsklasse.Wohntypisch.
        /// </summary>
        private const string W = "W";

        #region Normalisierung

        // Eine Raumnummer ist immer mit einer Ziffer zu erkennen. Ein voranstehender Buchstabe
        // kann der Geschosskennzeichnung der Raumnummer angehören ("E1.02", "O_3.07") oder der
        // Bezeichnung ("C_4.01 BÜRO", "T1 GERÄTE") — beides ist nur am Folgeglied zu erkennen.
        // Nur wenn der Rest noch zwei aufeinanderfolgende Buchstaben enthält, wird das Präfix
        // abgetrennt; sonst bleibt die Bezeichnung, wie sie ist.
        private static readonly Regex PRAEFIX = new Regex(
            @"^\s*(?:(?:(?:[A-Za-zÄÖÜäöü]{1,2}|[A-ZÄÖÜ]{3})[\s\-.]?)?\d[\w.\-/]*|(?:EG|OG|UG|DG|KG|SG|TG|ZG|eg|og|ug|dg|kg)\b)\s*[-–:_|]*\s*",
            RegexOptions.CultureInvariant);
        /// <summary>
        /// Runs on text already passed through Falten, so umlauts are ASCII pairs by then; digits,
        /// spaces and any other character separate words.
        /// </summary>
        private static readonly Regex WORTGRENZE = new Regex("[^a-z]+", RegexOptions.CultureInvariant);
        /// <summary>
        /// Normal uses this to check that the text left after a prefix still holds two letters in a
        /// row.
        /// </summary>
        private static readonly Regex ZWEI_BUCHSTABEN = new Regex(@"\p{L}{2}", RegexOptions.CultureInvariant);
        /// <summary>
        /// Splits the unfolded stem on every non-letter so Original can return a word in its
        /// original spelling.
        /// </summary>
        private static readonly Regex WORT = new Regex(@"[^\p{L}]+", RegexOptions.CultureInvariant);
        /// <summary>
        /// Null becomes an empty string. Example: "EG 1.02 Flur" matches the prefix "EG 1.02 " in
        /// one round, leaving "Flur"; "E1.02" alone leaves an empty rest, so it stays unchanged.
        /// </summary>
        internal static string Normal(string name)
        {
            string s = (name ?? "").Trim();
            // At most four prefixes are stripped. The loop stops at the first round with no match,
            // or when the rest lacks two consecutive letters, so a bare room number is never
            // reduced to nothing.
            for (int i = 0; i < 4; i++)
            {
                Match m = PRAEFIX.Match(s);
                if (!m.Success || m.Length == 0) break;
                string rest = s.Substring(m.Length);
                if (!ZWEI_BUCHSTABEN.IsMatch(rest)) break;
                s = rest;
            }
            // Only after prefix stripping does the text go through GebaeudeZonierung.Nutzung; the
            // result is trimmed again.
            return GebaeudeZonierung.Nutzung(s).Trim();
        }
        /// <summary>Faltet auf Kleinbuchstaben (ä→ae, ö→oe, ü→ue, ß→ss) und entfernt bei allen
        /// übrigen Zeichen die Akzente.</summary>
        internal static string Falten(string text)
        {
            var sb = new StringBuilder();
            // Lower-casing first means 'Ä', 'Ö' and 'Ü' also reach the umlaut cases below; "Büro"
            // folds to "buero".
            string l = (text ?? "").ToLowerInvariant();
            for (int i = 0; i < l.Length; i++)
            {
                char c = l[i];
                switch (c)
                {
                    case 'ä': sb.Append("ae"); continue;
                    case 'ö': sb.Append("oe"); continue;
                    case 'ü': sb.Append("ue"); continue;
                    case 'ß': sb.Append("ss"); continue;
                }
                // Other characters are decomposed (FormD) and their combining marks dropped, so
                // "é" becomes "e" while base letters stay.
                foreach (char b in c.ToString().Normalize(NormalizationForm.FormD))
                    if (CharUnicodeInfo.GetUnicodeCategory(b) != UnicodeCategory.NonSpacingMark) sb.Append(b);
            }
            return sb.ToString();
        }
        #endregion

        #region Schreibfehler

        /// Erkannte Abweichungen — eine Auswahlliste, keine Einordnung.
        internal const string QUELLE_SYNONYM = "SYNONYM:";
        /// <summary>
        /// Grundtext recognises these prefixes; the text after the synonym prefix is a target key,
        /// and after the spelling prefix it is a pattern.
        /// </summary>
        internal const string QUELLE_SCHREIBWEISE = "SCHREIBWEISE:";
        /// <summary>
        /// Upper bound in m² for a single office ("1"); Treffer compares area with &lt;=, so
        /// exactly 25 m² still counts as "1".
        /// </summary>
        internal const double BUERO_EINZEL_BIS_M2 = 25d;
        /// <summary>
        /// Upper bound for a group office ("2"); anything larger becomes "3".
        /// </summary>
        internal const double BUERO_GRUPPE_BIS_M2 = 90d;
        /// <summary>
        /// Maps the size-based suggestion to the target key passed to Zieltext for the reason text.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, string> BUEROZIEL = new Dictionary<string, string>(System.StringComparer.Ordinal)
        {
            ["1"] = "EINZELBUERO", ["2"] = "GRUPPENBUERO", ["3"] = "GROSSRAUMBUERO"
        };
        /// <summary>
        /// Compared with the candidates joined by "/", so it only applies when the candidates are
        /// exactly "1", "2", "3" in that order, as the BUERO synonym row supplies.
        /// </summary>
        private const string BUERO_MENGE = "1/2/3";
        /// <summary>
        /// Wie viele Schreibfehler ein Muster dieser Länge zulässt: unter fünf Zeichen keinen,
        /// bis acht Zeichen einen, darüber zwei.
        /// </summary>
        internal static int Tippgrenze(int musterlaenge)
        {
            // Examples: "lager" (5) allows 1 error, "verwaltung" (10) allows 2, "gang" (4) allows
            // none, so Suchen skips it as a typo pattern.
            return musterlaenge < 5 ? 0 : musterlaenge <= 8 ? 1 : 2;
        }

        /// <summary>Abstand nach Levenshtein — die unbedingt kleinste Entfernung.</summary>
        internal static int Abstand(string a, string b)
        {
            a = a ?? ""; b = b ?? "";
            // Two-row dynamic programming: zeile holds the previous row, neu the current one, and
            // they swap after each row. An empty a returns b.Length. Example: "kamer" against
            // "kammer" gives 1.
            int[] zeile = new int[b.Length + 1];
            int[] neu = new int[b.Length + 1];
            for (int j = 0; j <= b.Length; j++) zeile[j] = j;
            for (int i = 1; i <= a.Length; i++)
            {
                neu[0] = i;
                for (int j = 1; j <= b.Length; j++)
                    neu[j] = System.Math.Min(System.Math.Min(neu[j - 1] + 1, zeile[j] + 1),
                        zeile[j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
                var t = zeile; zeile = neu; neu = t;
            }
            // After the final swap the last computed row is in zeile, so its last cell is the full
            // distance.
            return zeile[b.Length];
        }

        /// <summary>Einordnung eines Raums nach seinem Namen, ohne Treffer nach seinem Langnamen.</summary>
        internal static Raumnamentreffer Treffer(AbbildRaum r, bool? wohngebaeude = null) =>
            r == null ? Treffer((string)null, wohngebaeude: wohngebaeude)
            : (Treffer(r.Name, r.FlaecheM2, wohngebaeude) is var t && t.Ohne && !string.IsNullOrWhiteSpace(r.Langname)
                ? Treffer(r.Langname, r.FlaecheM2, wohngebaeude) : t);
        /// <param name="wohngebaeude">
        /// Kennt die Einordnung die Verwendung des Gebäudes, klärt sie Wohnen und Nichtwohnen
        /// mehrdeutiger Bezeichnungen von sich aus; ohne Angabe bleiben sie mehrdeutig.
        /// </param>
        internal static Raumnamentreffer Treffer(string name, double? flaecheM2 = null, bool? wohngebaeude = null)
        {
            // The stem is computed once and returned in the hit, so callers see the
            // prefix-stripped text the search used.
            string stamm = Normal(name);
            var o = Suchen(stamm);
            string wort = o.wort, muster = o.muster, synonymZiel = o.ziel;
            Bezeichnungsweg weg = o.weg;
            // No match yields an empty list rather than null, so the count checks below cover the
            // "nothing found" case.
            List<string> gesucht = (o.kandidaten ?? System.Array.Empty<string>()).ToList();

            // Die Verwendung des Gebäudes klärt die Mehrdeutigkeit von W von sich aus.
            if (gesucht.Contains(W) && wohngebaeude.HasValue)
                gesucht = wohngebaeude.Value ? new List<string> { W }
                    : gesucht.Where(x => x != W).ToList();

            // Stays null only in the follow-up branch; every other branch sets a suggestion.
            string vorschlag = null;
            Bezeichnungssicherheit sicherheit;
            // The reason depends on the path: a keyword cites its pattern, a synonym cites the
            // capitalised word and target text, a misspelling cites the found word and the
            // pattern.
            string grund = weg == Bezeichnungsweg.Stichwort ? Text("RBZ_GRUND_STICHWORT", muster)
                : weg == Bezeichnungsweg.Synonym ? Text("RBZ_GRUND_SYNONYM", Erstgross(wort), Zieltext(synonymZiel))
                : weg == Bezeichnungsweg.Schreibweise ? Text("RBZ_GRUND_SCHREIBWEISE", wort, muster)
                : Text("RBZ_GRUND_OHNE");

            // The joined set is both the office test and the lookup key, so candidate order in the
            // tables matters.
            string menge = string.Join("/", gesucht);
            // Only a table keyword yields Eindeutig; a single candidate found by synonym or
            // misspelling stays a Vorschlag. Example: "korridor" gives W/19; with wohngebaeude
            // false only "19" remains, a Vorschlag.
            if (gesucht.Count == 1)
            {
                vorschlag = gesucht[0];
                sicherheit = weg == Bezeichnungsweg.Stichwort ? Bezeichnungssicherheit.Eindeutig
                    : Bezeichnungssicherheit.Vorschlag;
            }
            else if (menge == BUERO_MENGE && flaecheM2.HasValue && flaecheM2.Value > 0)
            {
                // Die Bürogröße ergibt sich aus der Grundfläche.
                vorschlag = flaecheM2.Value <= BUERO_EINZEL_BIS_M2 ? "1"
                    : flaecheM2.Value <= BUERO_GRUPPE_BIS_M2 ? "2" : "3";
                // Example: 30 m² is above 25 and at most 90, so "2", with the area and
                // GRUPPENBUERO text appended to the reason. A missing or non-positive area falls
                // through to the lookup.
                sicherheit = Bezeichnungssicherheit.Vorschlag;
                grund += " · " + Text("RBZ_GRUND_FLAECHE", flaecheM2.Value.ToString("0.#", CultureInfo.CurrentCulture),
                    Zieltext(BUEROZIEL[vorschlag]));
            }
            else if (gesucht.Count > 1 && Raumprofilzuordnung.VORSCHLAG_JE_KANDIDATENMENGE.TryGetValue(menge, out string v))
            {
                // The fallback suggestion for a multi-candidate set comes from
                // Raumprofilzuordnung's table keyed by the joined string.
                vorschlag = v;
                sicherheit = Bezeichnungssicherheit.Vorschlag;
            }
            else
            {
                // With several candidates the reason lists them; with none it keeps the "no hit"
                // text alone.
                sicherheit = Bezeichnungssicherheit.Rueckfrage;
                if (gesucht.Count > 1) grund += " · " + Text("RBZ_GRUND_MEHRDEUTIG", menge);
            }
            return new Raumnamentreffer(stamm, wort, muster, synonymZiel, weg, gesucht, vorschlag, sicherheit, grund);
        }

        /// <summary>
        /// Der Treffer einer Bezeichnung, wenn er über ein Synonym oder eine abweichende
        /// Schreibweise zustande kam — sonst null.
        /// </summary>
        internal static Raumnamentreffer Aehnlich(string name)
        {
            // Area and building use are left out because only the search path is checked here.
            var t = Treffer(name);
            return t.Weg == Bezeichnungsweg.Schreibweise || t.Weg == Bezeichnungsweg.Synonym ? t : null;
        }

        /// <summary>
        /// Suche nach der Bezeichnung: Stichwort der Raumnamentafel, dann Synonym, dann Schreibfehler.
        /// </summary>
        private static (string wort, string muster, string ziel, Bezeichnungsweg weg, string[] kandidaten) Suchen(string stamm)
        {
            // An empty stem ends the search with no candidates.
            if (string.IsNullOrEmpty(stamm)) return (null, null, null, Bezeichnungsweg.Keiner, null);
            // Table patterns are tried both raw and folded, so "Büro" in the table matches "buero"
            // in the name and the reverse.
            string gefaltet = Falten(stamm);
            // Zuerst ein Zeichenkettenstichwort der Raumnamentafel...
            foreach (var zeile in Raumnamentafel.ZEILEN)
            {
                // The first row in table order with a matching pattern wins, and within it the
                // first pattern; that pattern serves as both word and pattern.
                var namen = zeile.Muster;
                foreach (string k in namen)
                    if (stamm.IndexOf(k, System.StringComparison.Ordinal) >= 0 || gefaltet.IndexOf(Falten(k), System.StringComparison.Ordinal) >= 0)
                        return (k, k, null, Bezeichnungsweg.Stichwort, zeile.Kandidaten);
            }
            // ...dann ein Synonym...
            string[] worte = WORTGRENZE.Split(gefaltet).Where(w => w.Length > 0).ToArray();
            // Synonyms are stored folded. Ones of four or more characters match as substrings
            // ("Flurgang" hits "gang"); shorter ones such as "usv" must be a whole word. A synonym
            // with a space finds no single word in Original, so the synonym itself is reported.
            foreach (var s in SYNONYME)
                foreach (string syn in s.synonyme)
                    if (syn.Length >= 4 ? gefaltet.IndexOf(syn, System.StringComparison.Ordinal) >= 0 : worte.Contains(syn, System.StringComparer.Ordinal))
                        return (Original(stamm, x => x.IndexOf(syn.Replace(" ", ""), System.StringComparison.Ordinal) >= 0) ?? syn,
                            syn, s.ziel, Bezeichnungsweg.Synonym, s.kandidaten);
            // ...dann ein Schreibfehler in einem der Wörter der Bezeichnung.
            (string wort, string muster, string ziel, string[] kandidaten, int abstand) best = (null, null, null, null, int.MaxValue);
            // The smallest distance wins; with strict < an earlier pattern or word keeps a tie. A
            // distance of 0 is excluded, words under four letters are skipped, and patterns under
            // five letters have a limit of 0.
            foreach (var p in Tippmuster())
            {
                int grenze = Tippgrenze(p.muster.Length);
                if (grenze == 0) continue;
                foreach (string w in worte)
                {
                    if (w.Length < 4) continue;
                    int d = Teilabstand(w, p.muster);
                    if (d > 0 && d <= grenze && d < best.abstand) best = (w, p.muster, p.ziel, p.kandidaten, d);
                }
            }
            // Original recovers the word as written in the stem, falling back to the folded word.
            if (best.muster != null)
                return (Original(stamm, x => x == best.wort) ?? best.wort, best.muster, best.ziel,
                    Bezeichnungsweg.Schreibweise, best.kandidaten);
            return (null, null, null, Bezeichnungsweg.Keiner, null);
        }
        /// <summary>Die Muster der Schreibfehlersuche: die einzelnen Wörter der Raumnamentafel
        /// (gefaltet) und der Synonymliste, je mit Ziel und Kandidaten.</summary>
        private static IEnumerable<(string muster, string ziel, string[] kandidaten)> Tippmuster()
        {
            // Only single-word patterns are yielded; table patterns are folded and carry no
            // target, synonyms keep their target.
            foreach (var zeile in Raumnamentafel.ZEILEN)
                foreach (string k in zeile.Muster)
                    if (!k.Contains(' ')) yield return (Falten(k), null, zeile.Kandidaten);
            foreach (var s in SYNONYME)
                foreach (string syn in s.synonyme)
                    if (!syn.Contains(' ')) yield return (syn, s.ziel, s.kandidaten);
        }
        /// Kleinster Abstand des Musters zum Anfang des Wortes und — bei Mustern ab sieben Zeichen —
        /// zu seinem Ende, je mit einer Teillänge von der Musterlänge ±1.
        private static int Teilabstand(string wort, string muster)
        {
            // Stays int.MaxValue when neither end is compared, and that never passes the limit
            // check in Suchen.
            int m = int.MaxValue;
            for (int len = muster.Length - 1; len <= muster.Length + 1; len++)
            {
                // Lengths run from pattern length -1 to +1 and are capped by the word. Example:
                // "lueftngsraum" against "lueftung": prefix length 7 "lueftng" gives 1.
                if (len < 1 || len > wort.Length) continue;
                // Am Wortanfang, wenn der erste Buchstabe übereinstimmt.
                if (wort[0] == muster[0]) m = System.Math.Min(m, Abstand(wort.Substring(0, len), muster));
                // Am Wortende erst ab sieben Zeichen und nur, wenn der letzte Buchstabe übereinstimmt.
                if (muster.Length >= 7 && wort[wort.Length - 1] == muster[muster.Length - 1]) m = System.Math.Min(m, Abstand(wort.Substring(wort.Length - len), muster));
            }
            // Example at the end: "elektroinstalation" against "installation" (12 chars) compares
            // the 11-char suffix "instalation", giving 1, within the limit of 2.
            return m;
        }
        /// <summary>
        /// Returns the first letter run whose folded form satisfies the predicate, or null if none
        /// does.
        /// </summary>
        private static string Original(string stamm, System.Func<string, bool> gefaltet) =>
            WORT.Split(stamm ?? "").FirstOrDefault(w => w.Length > 0 && gefaltet(Falten(w)));
        #endregion

        /// <summary>
        /// Ordnet Räume nach dem Schlüssel ihres Treffers in Gruppen, in der Reihenfolge ihres
        /// ersten Auftretens, mit Anzahl, Fläche und der geringsten Sicherheit je Gruppe.
        /// </summary>
        internal static IReadOnlyList<Bezeichnungsgruppe> Gruppen(System.Collections.Generic.IEnumerable<(string gruppe, string bezeichnung, double? flaecheM2)> raeume, bool? wohngebaeude = null)
        {
            // Keeps keys in first-seen order, since the result is built from this list and not by
            // enumerating the dictionary.
            var reihenfolge = new List<string>();
            var je = new Dictionary<string, List<(string gruppe, double m2, Raumnamentreffer treffer)>>(System.StringComparer.Ordinal);
            foreach (var (gruppe, bezeichnung, flaecheM2) in raeume ?? Enumerable.Empty<(string gruppe, string bezeichnung, double? flaecheM2)>())
            {
                var t = Treffer(bezeichnung, flaecheM2, wohngebaeude);
                string schluessel = Gruppenschluessel(t);
                if (!je.TryGetValue(schluessel, out var liste)) { je[schluessel] = liste = new List<(string, double, Raumnamentreffer)>(); reihenfolge.Add(schluessel); }
                // A null group becomes an empty string; a missing or non-positive area counts as 0
                // in the sum.
                liste.Add((gruppe ?? "", flaecheM2.HasValue && flaecheM2.Value > 0 ? flaecheM2.Value : 0, t));
            }
            return reihenfolge.Select(s =>
            {
                // Suggestion, candidates and reason come from the group's first room; certainty is
                // the minimum enum value over all its rooms, and the area sum is rounded to six
                // decimals.
                var l = je[s]; var t = l[0].treffer;
                return new Bezeichnungsgruppe(s, t.Vorschlag, t.Kandidaten,
                    l.Min(x => x.treffer.Sicherheit), l.Count, System.Math.Round(l.Sum(x => x.m2), 6),
                    l.Select(x => x.gruppe).ToList(), t.Grund);
            }).ToList();
        }
        /// <summary>Schlüssel eines Treffers: der Vorschlag, sonst "?" mit den Kandidaten, sonst "-".</summary>
        internal static string Gruppenschluessel(Raumnamentreffer t) =>
            t?.Vorschlag != null ? t.Vorschlag
            : t?.Kandidaten != null && t.Kandidaten.Count > 0 ? "?" + string.Join("/", t.Kandidaten) : "-";

        #region Nutzungsklasse

        /// <summary>
        /// A direct class term in the normalised name wins and is Eindeutig. Otherwise the Treffer
        /// candidates are mapped to classes (W to Wohntypisch, others through their DIN number),
        /// unknowns dropped and duplicates merged; exactly one class gives a Vorschlag, anything
        /// else Unbekannt with Rueckfrage.
        /// </summary>
        internal static Klassentreffer Klasse(string name)
        {
            var nk = Raumnutzungsklasse.Text(Normal(name));
            if (nk.Stufe != Nutzungsklasse.Unbekannt)
                return new Klassentreffer(nk.Stufe, Bezeichnungssicherheit.Eindeutig, Text("RBZ_GRUND_STICHWORT", nk.Begriff));
            var t = Treffer(name);
            var kandidaten = t.Kandidaten.Select(x => x == W ? Nutzungsklasse.Wohntypisch : Raumnutzungsklasse.Profil(Raumprofilschluessel.DinNummer(x)))
                .Where(x => x != Nutzungsklasse.Unbekannt).Distinct().ToList();
            return kandidaten.Count == 1 ? new Klassentreffer(kandidaten[0], Bezeichnungssicherheit.Vorschlag, t.Grund)
                : new Klassentreffer(Nutzungsklasse.Unbekannt, Bezeichnungssicherheit.Rueckfrage, t.Grund);
        }

        internal static Verwendungsvorschlag Verwendung(System.Collections.Generic.IEnumerable<Gebaeudeverwendung.Raumanteil> raeume)
        {
            var bestand = new List<(Nutzungsklasse klasse, string stamm, double m2, Bezeichnungssicherheit s, string grund, bool festgelegt)>();
            foreach (var r in raeume ?? Enumerable.Empty<Gebaeudeverwendung.Raumanteil>())
            {
                if (r == null) continue;
                // Only a positive, finite area counts; NaN also fails f > 0 and becomes 0.
                double m2 = r.FlaecheM2 is double f && f > 0 && !double.IsInfinity(f) ? f : 0;
                string stamm = Normal(r.Bezeichnung);
                // A room already marked residential or commercial is taken as is and not counted
                // as fixed by its name. A Widerspruch stays a Rueckfrage without classification;
                // other rooms count as fixed when their name yields one of the two classes.
                if (r.Klasse == Nutzungsklasse.Wohntypisch || r.Klasse == Nutzungsklasse.Gewerbetypisch)
                    bestand.Add((r.Klasse, stamm, m2, Bezeichnungssicherheit.Eindeutig, null, false));
                else
                {
                    var t = r.Klasse == Nutzungsklasse.Widerspruch ? new Klassentreffer(Nutzungsklasse.Widerspruch, Bezeichnungssicherheit.Rueckfrage, null)
                        : Klasse(r.Bezeichnung);
                    bestand.Add((t.Klasse, stamm, m2, t.Sicherheit, t.Grund, t.Klasse == Nutzungsklasse.Wohntypisch || t.Klasse == Nutzungsklasse.Gewerbetypisch));
                }
            }
            int gewerbe = bestand.Count(z => z.klasse == Nutzungsklasse.Gewerbetypisch);
            int wohn = bestand.Count(z => z.klasse == Nutzungsklasse.Wohntypisch);
            // Any commercial room makes the building non-residential (false); otherwise any
            // residential room makes it residential; with neither the result is null. Example: 3
            // residential and 1 commercial give false.
            bool? haupt = gewerbe > 0 ? false : wohn > 0 ? (bool?)true : null;
            // Groups by class and stem; commercial groups sort first, then residential, then the
            // rest, each by descending area and then by stem.
            var gruppen = bestand.GroupBy(z => (z.klasse, z.stamm)).Select(g => new Verwendungsgruppe(g.Key.klasse, g.Key.stamm, g.Count(), System.Math.Round(g.Sum(x => x.m2), 6), g.Min(x => x.s), g.First().grund))
                .OrderBy(g => g.Klasse == Nutzungsklasse.Gewerbetypisch ? 0 : g.Klasse == Nutzungsklasse.Wohntypisch ? 1 : 2).ThenByDescending(g => g.FlaecheM2).ThenBy(g => g.Stamm, System.StringComparer.Ordinal).ToList();
            // The third count covers every room in neither class, including unknown and
            // contradictory ones.
            return new Verwendungsvorschlag(haupt, gewerbe, wohn, bestand.Count - gewerbe - wohn,
                bestand.Count(z => z.festgelegt), gruppen);
        }
        #endregion

        #region Bezeichnungsverzeichnis

        /// <summary>Anzeigetext eines Ziels aus den Ressourcen, sonst das Ziel selbst.</summary>
        internal static string Zieltext(string ziel) => Text("RBZ_ZIEL_" + ziel) ?? ziel ?? "";

        /// Der Begründungstext zu einer Quellenangabe (Synonym oder Schreibweise), sonst null.
        internal static string Grundtext(string quelle, string wort)
        {
            // Null for a missing or unrecognised source, so callers can tell "no reason" apart
            // from empty text.
            if (quelle == null) return null;
            if (quelle.StartsWith(QUELLE_SYNONYM, System.StringComparison.Ordinal))
                return Text("RBZ_GRUND_SYNONYM", Erstgross(wort), Zieltext(quelle.Substring(QUELLE_SYNONYM.Length)));
            if (quelle.StartsWith(QUELLE_SCHREIBWEISE, System.StringComparison.Ordinal))
                return Text("RBZ_GRUND_SCHREIBWEISE", wort, quelle.Substring(QUELLE_SCHREIBWEISE.Length));
            return null;
        }
        /// <summary>
        /// Null becomes an empty string; only the first character is upper-cased, using the current
        /// culture.
        /// </summary>
        private static string Erstgross(string w) => string.IsNullOrEmpty(w) ? w ?? "" : char.ToUpper(w[0], CultureInfo.CurrentCulture) + w.Substring(1);
        /// <summary>
        /// All texts go through Raumprofilzuordnung.Ressource with the key and values.
        /// </summary>
        private static string Text(string schluessel, params string[] werte) => Raumprofilzuordnung.Ressource(schluessel, werte);
        #endregion

        #region Tafeln

        /// <summary>
        /// Synonyme je Ziel: (Synonyme, Ziel, Kandidaten). Das Ziel ist ein Schlüssel der
        /// Raumprofilschlüsselliste.
        /// </summary>
        internal static readonly IReadOnlyList<(string[] synonyme, string ziel, string[] kandidaten)> SYNONYME = new (string[], string, string[])[]
        {
            (new[] { "verkehr", "gang", "korridor", "erschliessung", "passage", "laubengang", "podest", "schleuse", "circulation" }, "VERKEHR", new[] { "W", "19" }),
            (new[] { "toilette", "damen", "herren", "pissoir", "urinal", "nasszelle", "behinderten", "lavatory", "restroom" }, "SANITAER", new[] { "W", "16" }),
            (new[] { "garderobe", "kopier", "drucker", "cloakroom", "copy"}, "NEBEN", new[] { "18" }),
            (new[] { "geraete", "stuhl", "material", "depot", "fahrrad", "kinderwagen", "reinigung", "kammer", "zentrale", "lueftung", "sprinkler", "trafo", "usv", "installation", "hausmeister", "ablage", "tresor", "putz", "verteiler" }, "LAGER", new[] { "20" }),
            (new[] { "personal", "jugend", "gemeinschaft", "mehrzweck", "senioren", "verein", "spielzimmer", "bastel", "ruheraum", "warte", "common room" }, "AUFENTHALT", new[] { "17" }),
            (new[] { "sachbearb", "sekretariat", "verwaltung", "leitung", "arbeitsplatz", "arbeitsraum" }, "BUERO", new[] { "1", "2", "3" }),
            (new[] { "beratung", "schulung", "vortrag", "versammlung", "gruppenraum" }, "BESPRECHUNG", new[] { "4" }),
            (new[] { "kunden", "kasse", "markt", "geschaeft", "boutique" }, "HANDEL", new[] { "6" }),
            (new[] { "therapie", "sprechzimmer", "pflegebad" }, "PRAXIS", new[] { "39" })
        };
        #endregion
    }
}
