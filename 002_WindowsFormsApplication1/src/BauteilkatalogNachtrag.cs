/*
 * Re-derives the staffel classification and generated names of imported building-element layups
 * that carry a source identifier, either as a preview or as writes in one transaction. Laufen
 * first checks that the staffel and alternate-name columns are readable. Lesen then loads each
 * layup into a Kopf with its alternate names, its referenced flag and its layers. Planen derives
 * the result per Kopf, detects hand-edited names, groups mergeable layups and fills the counters,
 * and only a writing run lets Schreiben apply the differences. Schreiben relies on the Ziel,
 * Mitglieder, Umbenennen and Ergebnis values that Planen set, so Planen must run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Ergebnis eines Nachtrags-Laufs (Vorschau wie Schreiben).</summary>
    public sealed class BauteilkatalogNachtragErgebnis
    {
        /// <summary>Gesetzt, wenn kein Lauf stattfand (ohne Staffelspalten).</summary>
        public string Abgelehnt { get; internal set; }
        /// <summary>Importierte Aufbauten mit Quellkennung.</summary>
        public int Saetze { get; internal set; }
        /// <summary>Davon geändert, einschließlich der zusammengeführten.</summary>
        public int Geaendert { get; internal set; }
        /// <summary>Davon neuer Bezeichner.</summary>
        public int Umbenannt { get; internal set; }
        /// <summary>
        /// These four counters split the non-merged layups by what Zaehlklasse returns for the
        /// derived construction-age range: 0, 1, 2, or any other value.
        /// </summary>
        public int BaualterSicher { get; internal set; }
        public int BaualterSpanne { get; internal set; }
        public int BaualterUBand { get; internal set; }
        public int BaualterUnbekannt { get; internal set; }
        /// <summary>
        /// Counts renamed layups whose final name differs from what MitStellen yields for the
        /// argument 2.
        /// </summary>
        public int NamenMitZusatz { get; internal set; }
        /// <summary>In einen anderen Aufbau zusammengeführte Aufbauten.</summary>
        public int Zusammengefuehrt { get; internal set; }
        /// <summary>
        /// Counts non-merged layups whose derived result has GeschossdeckeAusVorgabe set.
        /// </summary>
        public int DeckenAusVorgabe { get; internal set; }
        /// <summary>Aufbauten mit von Hand geändertem Namen; ihr Name bleibt.</summary>
        public int NamenVonHand { get; internal set; }
        /// <summary>
        /// Per-code counts over the non-merged layups, sorted ordinally; an empty or null code is
        /// counted under "-".
        /// </summary>
        public SortedDictionary<string, int> RandGliederung { get; } = new SortedDictionary<string, int>(StringComparer.Ordinal);
        public SortedDictionary<string, int> BauweiseGliederung { get; } = new SortedDictionary<string, int>(StringComparer.Ordinal);
        /// <summary>
        /// True only after Schreiben and Commit have both completed without an exception.
        /// </summary>
        public bool Geschrieben { get; internal set; }
        /// <summary>
        /// Message of the exception that aborted the run; the transaction is rolled back in that
        /// case.
        /// </summary>
        public string Fehler { get; internal set; }
        /// <summary>
        /// Stays 0 when the run is rejected, because Laufen returns before reading the stopwatch.
        /// </summary>
        public long DauerMs { get; internal set; }
    }

    /// <summary>
    /// Nachtrag der Typaufbau-Staffel in den importierten Aufbauten mit Quellkennung.
    ///
    /// Je Aufbau werden Bauteilart, Gruppe, Klasse, Staffel (Randbedingung, Bauweise,
    /// Baualter-Spanne) und der erzeugte Bezeichner neu abgeleitet. Aufbauten mit gleichem
    /// Gleichschlüssel werden in einen verwiesenen Aufbau oder sonst in den mit der
    /// kleinsten Kennung zusammengeführt; ihre Altnamen und Teilkataloge wandern dorthin.
    /// Aufbauten mit von Hand geändertem Namen behalten ihren Namen und werden nicht
    /// zusammengeführt.
    /// </summary>
    public static class BauteilkatalogNachtrag
    {
        /// <summary>Nur auswerten, nichts schreiben.</summary>
        public static BauteilkatalogNachtragErgebnis Vorschau()
        {
            return Laufen(false);
        }

        /// <summary>
        /// Same derivation as Vorschau, but the changes are written and committed; Geschrieben is
        /// set only if this succeeds.
        /// </summary>
        public static BauteilkatalogNachtragErgebnis Ausfuehren()
        {
            return Laufen(true);
        }

        /// <summary>
        /// Liest die Teilkatalog-Namen aus den Einträgen «…, Teilkatalog Name[ / Name …]» der Quelle.
        /// </summary>
        public static IReadOnlyList<string> TeilkatalogeAusQuelle(string quelle)
        {
            // An empty or null source yields an empty list; names from all matching ';' entries
            // are appended in order.
            var ta = new List<string>();
            if (string.IsNullOrEmpty(quelle)) return ta;
            foreach (var stueck in quelle.Split(';'))
            {
                var p = stueck.IndexOf(", Teilkatalog", StringComparison.Ordinal);
                if (p < 0) continue;
                // p is at the comma, so the search from p + 2 finds the space after the word; for
                // "X, Teilkatalog A / B" this yields ["A", "B"], and an entry with nothing after
                // the word yields nothing.
                var ende = stueck.IndexOf(' ', p + 2);
                if (ende >= 0) ta.AddRange(stueck.Substring(ende + 1).Split(new[] { " / " }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()));
            }
            return ta;
        }

        /// <summary>
        /// Both public entry points share this path, so a preview runs the same reads and planning
        /// as a write and reports identical counters.
        /// </summary>
        private static BauteilkatalogNachtragErgebnis Laufen(bool schreiben)
        {
            var uhr = System.Diagnostics.Stopwatch.StartNew();
            var e = new BauteilkatalogNachtragErgebnis();
            // Without the staffel and alternate-name columns the queries below would fail, so the
            // run is refused with a message and no transaction is opened.
            if (!(BauteilkatalogImport.StaffelSpaltenLesbar() && BauteilkatalogRueckverweisSchema.AltnamenLesbar()))
            {
                e.Abgelehnt = MyResource.Resource.BKI_NACHTRAG_OHNE_SCHEMA;
                return e;
            }
            // All reads and writes use this one transaction, which ends either committed or rolled
            // back.
            using (var vorgang = DataRepository.Vorgang())
            {
                try
                {
                    var koepfe = Lesen(vorgang);
                    e.Saetze = koepfe.Count;
                    Planen(koepfe, e);
                    if (schreiben)
                    {
                        Schreiben(vorgang, koepfe);
                        vorgang.Commit();
                        e.Geschrieben = true;
                    }
                    else
                    {
                        // A preview discards the transaction, even though it performed only reads.
                        vorgang.Rollback();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure during reading, planning or writing undoes all writes, so the
                    // table is never left half-updated.
                    vorgang.Rollback();
                    e.Fehler = ex.Message;
                }
            }
            e.DauerMs = uhr.ElapsedMilliseconds;
            return e;
        }

        /// <summary>
        /// Maps null and DBNull to null; any other value is converted to a string with the
        /// invariant culture.
        /// </summary>
        private static string T(object o)
        {
            return o == null || o == DBNull.Value
                ? null
                : Convert.ToString(o, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Maps null and DBNull to null; any other value is converted with the invariant culture
        /// and throws if it is not numeric.
        /// </summary>
        private static double? D(object o)
        {
            return o == null || o == DBNull.Value
                ? (double?)null
                : Convert.ToDouble(o, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Working record for one imported layup, holding the stored values as read, the derivation
        /// input and result, and the merge links. Ziel points from a merged member to the layup it
        /// joins, and Mitglieder is the reverse list kept on that target.
        /// </summary>
        private sealed class Kopf
        {
            public long Id;
            public string Bezeichner;
            public string Beschreibung;
            public string Infotext;
            public string Bauteilart;
            public string Quelle;
            public string Gruppe, Klasse;
            public string Quellkennung;
            public double? U, G, Rsi, Rse;
            /// <summary>
            /// Stored staffel column values in SPALTEN order; Neu tests index 4 against "MANUELL"
            /// to leave manual staffel values alone.
            /// </summary>
            public readonly string[] Staffel = new string[5];
            public readonly List<Kopf> Mitglieder = new List<Kopf>();
            public string Quellname;
            public string ErzeugterName;
            public bool Umbenennen;
            public bool MitImportAltname;
            public bool NameVonHand;
            public bool Verwiesen;
            public Kopf Ziel;
            public StaffelEingang Eingang;
            public StaffelErgebnis Ergebnis;
        }

        private static List<Kopf> Lesen(DbVorgang v)
        {
            const string K = "Tab_Bauteilaufbau_STAMM";
            var spalten = TypaufbaustaffelSchema.SPALTEN;
            // Only rows with origin IMPORT and a non-null source identifier are read, in ID order,
            // and the staffel columns are appended from SPALTEN.
            var tab = v.Lese($@"SELECT ""ID"", ""Bezeichner"", ""Beschreibung"", ""Infotext"", ""Bauteilart"", ""Quelle"", ""Quellkennung"", ""Gruppe_Code"", ""Klasse_Code"", ""U_Quelle"", ""g_Wert"", ""Rsi"", ""Rse"", {string.Join(", ", spalten.Select(s => "\"" + s + "\""))} FROM ""{K}"" WHERE ""Herkunft"" = ? AND ""Quellkennung"" IS NOT NULL ORDER BY ""ID""", new DbParam("@h", "IMPORT"));
            var koepfe = new List<Kopf>();
            // Maps each layup ID to its Kopf so that the alternate-name, reference and layer
            // queries can attach data to it.
            var ergebnis = new Dictionary<long, Kopf>();
            foreach (DataRow z in tab.Rows)
            {
                var k = new Kopf
                {
                    Id = Convert.ToInt64(z["ID"], CultureInfo.InvariantCulture),
                    Bezeichner = T(z["Bezeichner"]),
                    Beschreibung = T(z["Beschreibung"]),
                    Infotext = T(z["Infotext"]),
                    Bauteilart = T(z["Bauteilart"]),
                    Quelle = T(z["Quelle"]),
                    Quellkennung = T(z["Quellkennung"]),
                    Gruppe = T(z["Gruppe_Code"]),
                    Klasse = T(z["Klasse_Code"]),
                    U = D(z["U_Quelle"]),
                    G = D(z["g_Wert"]),
                    Rsi = D(z["Rsi"]),
                    Rse = D(z["Rse"])
                };
                for (int i = 0; i < spalten.Count; i++) k.Staffel[i] = T(z[spalten[i]]);
                koepfe.Add(k);
                ergebnis[k.Id] = k;
            }

            foreach (DataRow z in v.Lese("SELECT \"ID_Aufbau\", \"Bezeichner\", \"Quelle\" FROM \"Tab_Bauteilaufbaualtname_STAMM\" ORDER BY \"ID\"").Rows)
            {
                Kopf kopf;
                // Alternate names of layups not loaded above are skipped.
                if (!ergebnis.TryGetValue(Convert.ToInt64(z["ID_Aufbau"], CultureInfo.InvariantCulture), out kopf)) continue;
                var quelle = T(z["Quelle"]) ?? "";
                // Each neutral-name row overwrites ErzeugterName, so the last one in ID order is
                // kept. Because of the null check, only the first catalog-prefixed row becomes
                // Quellname.
                if (quelle == "EPOS-Plan, neutraler Name") kopf.ErzeugterName = T(z["Bezeichner"]);
                else if (kopf.Quellname == null && quelle.StartsWith("Hottgenroth-Katalog", StringComparison.Ordinal)) kopf.Quellname = T(z["Bezeichner"]);
            }
            // Verwiesene Aufbauten bleiben bei einer Zusammenführung bestehen.
            foreach (var id in BauteilkatalogImport.VerwieseneAufbauten(v))
            {
                Kopf kopf;
                if (ergebnis.TryGetValue(id, out kopf)) kopf.Verwiesen = true;
            }

            foreach (var k in koepfe)
            {
                // Records whether a catalog alternate name existed before Quellname falls back to
                // the current Bezeichner; Planen uses this to detect hand edits.
                k.MitImportAltname = k.Quellname != null;
                k.Quellname = k.Quellname ?? k.Bezeichner;
                // Input for the derivation: the source name, the texts, the U, g, Rsi and Rse
                // values, and a Haustechnik flag set from the stored class code.
                k.Eingang = new StaffelEingang
                {
                    Name = k.Quellname,
                    Beschreibung = k.Beschreibung,
                    Infotext = k.Infotext,
                    Bauteilart = k.Bauteilart,
                    UQuelle = k.U,
                    G = k.G,
                    Rsi = k.Rsi,
                    Rse = k.Rse,
                    Haustechnik = k.Klasse == "HAUSTECHNIK"
                };
                k.Eingang.Knotentexte.AddRange(TeilkatalogeAusQuelle(k.Quelle));
            }

            // Schichten je Aufbau; die Zahl verschiedener Abschnitte wird mitgezählt.
            var schichtZahl = new Dictionary<long, HashSet<long>>();
            // Layers come in layup, Reihenfolge and ID order, so each Schichten list keeps its
            // stacking order. The LEFT JOIN keeps layers that have no material row.
            foreach (DataRow r in v.Lese(@"SELECT s.""ID_Aufbau"", s.""Dicke"", s.""Lambda"", s.""Rho"", s.""IstLuftschicht"", s.""ID_Abschnitt"", s.""Gruppe_Code"" AS ""SG"", b.""Gruppe_Code"" AS ""BG"", b.""Klasse_Code"" AS ""BK"" FROM ""Tab_Bauteilschicht_STAMM"" s LEFT JOIN ""Tab_Baustoff_STAMM"" b ON b.""ID"" = s.""ID_Baustoff"" ORDER BY s.""ID_Aufbau"", s.""Reihenfolge"", s.""ID""").Rows)
            {
                // Layers without a layup, or belonging to a layup that was not loaded, are
                // ignored.
                if (r["ID_Aufbau"] == DBNull.Value) continue;
                Kopf k;
                if (!ergebnis.TryGetValue(Convert.ToInt64(r["ID_Aufbau"], CultureInfo.InvariantCulture), out k)) continue;
                var ab = r["ID_Abschnitt"];
                if (ab != DBNull.Value)
                {
                    HashSet<long> z;
                    // Collects distinct section IDs per layup; layers without a section are not
                    // counted.
                    if (!schichtZahl.TryGetValue(k.Id, out z)) schichtZahl[k.Id] = z = new HashSet<long>();
                    z.Add(Convert.ToInt64(ab, CultureInfo.InvariantCulture));
                }
                // A missing thickness becomes 0, only a stored 1 marks an air layer, and the
                // layer's own group takes precedence over its material's group.
                k.Eingang.Schichten.Add(new StaffelSchicht
                {
                    Dicke = D(r["Dicke"]) ?? 0,
                    Lambda = D(r["Lambda"]),
                    Rho = D(r["Rho"]),
                    Luft = r["IstLuftschicht"] != DBNull.Value && Convert.ToInt64(r["IstLuftschicht"], CultureInfo.InvariantCulture) == 1,
                    Gruppe = T(r["SG"]) ?? T(r["BG"]),
                    Klasse = T(r["BK"]),
                    InAbschnitt = ab != DBNull.Value
                });
            }
            // Abschnitte is set only for layups that have sectioned layers; for example, three
            // layers in sections 4, 4 and 9 give 2.
            foreach (var paar in schichtZahl) ergebnis[paar.Key].Eingang.Abschnitte = paar.Value.Count;
            return koepfe;
        }

        private static void Planen(List<Kopf> koepfe, BauteilkatalogNachtragErgebnis e)
        {
            foreach (var k in koepfe)
            {
                // The derived result is stored on the Kopf; the merge key, the counters, Neu and
                // Schreiben all read it.
                k.Ergebnis = BauteilkatalogStaffel.Ableiten(k.Eingang);
                var n = k.Ergebnis.Name;
                // A name counts as hand-edited only if a derived name exists. If a generated name
                // is stored, any ordinal difference from Bezeichner counts. Otherwise, if a
                // catalog alternate name existed, Bezeichner must start with the first 20
                // characters of the derived name, or all of it when shorter.
                k.NameVonHand = n != null && (k.ErzeugterName != null
                    ? !string.Equals(k.Bezeichner, k.ErzeugterName, StringComparison.Ordinal)
                    : k.MitImportAltname && !(k.Bezeichner ?? "").StartsWith(n.Substring(0, Math.Min(n.Length, 20)), StringComparison.Ordinal));
                // These layups keep their names and are excluded from merging below.
                if (k.NameVonHand) e.NamenVonHand++;
            }
            // Zusammenführen: gleicher Gleichschlüssel, ohne handgeänderten Namen. Ein
            // verwiesener Aufbau steht vorn, sonst die kleinste Kennung; er bleibt bestehen.
            // Weitere verwiesene Aufbauten der Gruppe werden nicht zusammengeführt.
            foreach (var gruppe in koepfe.Where(k => !k.NameVonHand)
                .GroupBy(k => BauteilkatalogStaffel.Gleichschluessel(k.Ergebnis, k.Eingang.Haustechnik)).Where(g => g.Key != null && g.Count() > 1))
            {
                // Groups with a null key or a single member are never processed. For IDs 12, 7
                // (referenced), 9 (referenced) and 5, the order is 7, 9, 5, 12: 7 becomes the
                // target, 9 stays on its own, and 5 and 12 are merged into 7.
                var reihe = gruppe.OrderBy(k => k.Verwiesen ? 0 : 1).ThenBy(k => k.Id).ToList();
                foreach (var k in reihe.Skip(1).Where(k => !k.Verwiesen))
                {
                    k.Ziel = reihe[0];
                    reihe[0].Mitglieder.Add(k);
                    e.Zusammengefuehrt++;
                }
            }
            var neue = new List<(string, StaffelErgebnis)>();
            // Counters and the uniqueness input cover only layups that are not merged away.
            foreach (var k in koepfe.Where(k => k.Ziel == null))
            {
                switch (BauteilkatalogStaffel.Zaehlklasse(k.Ergebnis.Baualter))
                {
                    case 0: e.BaualterSicher++; break;
                    case 1: e.BaualterSpanne++; break;
                    case 2: e.BaualterUBand++; break;
                    default: e.BaualterUnbekannt++; break;
                }
                Zaehlen(e.RandGliederung, k.Ergebnis.Randbedingung);
                Zaehlen(e.BauweiseGliederung, k.Ergebnis.Bauweise);
                if (k.Ergebnis.GeschossdeckeAusVorgabe) e.DeckenAusVorgabe++;
                // Only derived names that are not hand-edited take part in making names unique.
                if (k.Ergebnis.Name != null && !k.NameVonHand)
                    neue.Add((k.Quellkennung, k.Ergebnis));
            }
            // Must run before the loop below, which reads Ergebnis.Name to decide on renaming.
            BauteilkatalogStaffel.Eindeutig(neue);
            foreach (var k in koepfe)
            {
                // Each merged member counts as changed and needs no rename or column check of its
                // own.
                if (k.Ziel != null) { e.Geaendert++; continue; }
                // A rename is also flagged when Bezeichner already matches but the stored
                // generated name differs; in that case only the generated name is rewritten, and
                // Umbenannt is not incremented.
                k.Umbenennen = !k.NameVonHand && k.Ergebnis.Name != null && (!string.Equals(k.Ergebnis.Name, k.Bezeichner, StringComparison.Ordinal) || k.ErzeugterName != k.Ergebnis.Name);
                if (k.Umbenennen && !string.Equals(k.Ergebnis.Name, k.Bezeichner, StringComparison.Ordinal))
                {
                    e.Umbenannt++;
                    if (k.Ergebnis.Name != k.Ergebnis.MitStellen?.Invoke(2)) e.NamenMitZusatz++;
                }
                // A target of a merge counts as changed even if none of its own columns differ.
                if (k.Umbenennen || k.Mitglieder.Count > 0
                    || Neu(k).Any(x => !string.Equals(x.Item3, x.Item2, StringComparison.Ordinal)))
                    e.Geaendert++;
            }
        }

        private static void Zaehlen(SortedDictionary<string, int> ziel, string code)
        {
            // An empty or null code is counted under "-"; the first occurrence of a key stores 1.
            var s = string.IsNullOrEmpty(code) ? "-" : code;
            int alt;
            ziel[s] = ziel.TryGetValue(s, out alt) ? alt + 1 : 1;
        }

        /// <summary>Spalte, alter und neuer Wert in Spaltenreihenfolge.
        /// Bei Haustechnik bleiben Gruppe und Klasse unberührt, bei manueller Staffel deren Spalten.</summary>
        private static IEnumerable<(string, string, string)> Neu(Kopf k)
        {
            // The tuples are column name, stored value and derived value; callers keep only those
            // where the two values differ ordinally.
            var z = k.Ergebnis;
            yield return ("Bauteilart", k.Bauteilart, z.Bauteilart);
            if (!k.Eingang.Haustechnik)
            {
                yield return ("Gruppe_Code", k.Gruppe, z.Gruppe);
                yield return ("Klasse_Code", k.Klasse, z.Klasse);
            }
            // A staffel marked manual keeps its staffel columns, but Bauteilart and possibly group
            // and class are still yielded.
            if (k.Staffel[4] == "MANUELL") yield break;
            // Values follow the column order: boundary condition, construction type, age from, age
            // to, age origin. A null age range gives null for the last three.
            var werte = new string[] { z.Randbedingung, z.Bauweise, z.Baualter?.Von.ToString(), z.Baualter?.Bis.ToString(), z.Baualter?.Herkunft };
            for (int i = 0; i < TypaufbaustaffelSchema.SPALTEN.Count; i++)
                yield return (TypaufbaustaffelSchema.SPALTEN[i], k.Staffel[i], werte[i]);
        }

        /// <summary>
        /// Merged members are skipped here and handled through the Mitglieder list of their target.
        /// </summary>
        private static void Schreiben(DbVorgang v, List<Kopf> koepfe)
        {
            foreach (var k in koepfe.Where(k => k.Ziel == null))
            {
                var neu = Neu(k).Where(x => !string.Equals(x.Item3, x.Item2, StringComparison.Ordinal)).ToList();
                // A null new value is written as DBNull, clearing the column.
                var wert = neu.Select(x => new DbParam("@" + x.Item1, x.Item3 ?? (object)DBNull.Value)).ToList();
                var spalten = neu.Select(x => x.Item1).ToList();
                // True only when the visible name really changes; a rename of just the generated
                // name leaves Bezeichner untouched.
                var umbenannt = k.Umbenennen && !string.Equals(k.Ergebnis.Name, k.Bezeichner, StringComparison.Ordinal);
                if (umbenannt)
                {
                    spalten.Add("Bezeichner");
                    wert.Add(new DbParam("@Bezeichner", k.Ergebnis.Name));
                }
                // Im Ziel einer Zusammenführung vereinigen sich die Teilkataloge der eigenen
                // Quelle und der Quellen aller Mitglieder.
                if (k.Mitglieder.Count > 0)
                {
                    // The target's own subcatalogs and those of its members are united. The
                    // SortedSet removes duplicates and fixes the ordinal order before the source
                    // text is rebuilt.
                    var da = TeilkatalogeAusQuelle(k.Quelle).Concat(k.Mitglieder.SelectMany(m => TeilkatalogeAusQuelle(m.Quelle)));
                    spalten.Add("Quelle");
                    wert.Add(new DbParam("@Quelle", BauteilkatalogTeilkataloge.QuelleMit(QuelleDesAltnamens(k.Quelle), new SortedSet<string>(da, StringComparer.Ordinal))));
                }
                if (spalten.Count > 0)
                {
                    // The placeholders are positional, so the parameter order must match the
                    // column order, with the ID appended last for the WHERE clause.
                    wert.Add(new DbParam("@id", k.Id));
                    v.Ausfuehren($@"UPDATE ""Tab_Bauteilaufbau_STAMM"" SET {string.Join(", ", spalten.Select(x => "\"" + x + "\" = ?"))} WHERE ""ID"" = ?", wert.ToArray());
                }
                // The target receives an alternate-name row when it is renamed or gains members.
                // Its source identifier is passed only in the merge case.
                if (umbenannt || k.Mitglieder.Count > 0)
                {
                    BauteilkatalogImport.AltnameSchreiben(v, k.Id, k.Quellname,
                        umbenannt ? k.Ergebnis.Name : k.Bezeichner, QuelleDesAltnamens(k.Quelle),
                        k.Mitglieder.Count > 0 ? k.Quellkennung : null);
                }
                foreach (var m in k.Mitglieder)
                {
                    BauteilkatalogImport.AltnameSchreiben(v, k.Id, m.Quellname, null, QuelleDesAltnamens(m.Quelle), m.Quellkennung);
                    // Each member leaves its name as an alternate name on the target before
                    // AufbauAufloesen is called with the member and target IDs.
                    BauteilkatalogImport.AufbauAufloesen(v, m.Id, k.Id);
                }
                // Runs for every flagged rename, including the case where only the stored
                // generated name differs.
                if (k.Umbenennen) BauteilkatalogImport.ErzeugtenNamenSchreiben(v, k.Id, k.Ergebnis.Name);
            }
        }

        private static string QuelleDesAltnamens(string quelle)
        {
            // Returns the first trimmed ';' entry that starts with the catalog prefix, or the bare
            // prefix if none does, so a null source also gets a value.
            return (quelle ?? "").Split(';').Select(s => s.Trim()).FirstOrDefault(s => s.StartsWith("Hottgenroth-Katalog", StringComparison.Ordinal)) ?? "Hottgenroth-Katalog";
        }
    }
}
