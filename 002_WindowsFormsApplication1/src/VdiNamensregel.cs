using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SpeicherEngine;

namespace WindowsFormsApplication1
{
    /// <summary>Gemeinsame VDI-2552-Namensregel für IFC, gbXML und COBie - jedes Format wendet sie nach dem Sichten auf die gemeinsame Erfassungsklasse an</summary>
    public static class VdiNamensregel
    {
        // Prüfmeldungsschlüssel - der Kern kennt nur diese Schlüssel, der Anbieter übersetzt sie auf seine Toooltip_de.txt
        public const string MELDUNG_DOPPELUNG = "IMP_KAT_PROT_NAME_DOPPELUNG";
        public const string MELDUNG_UMBENANNT = "IMP_KAT_PROT_NAME_EINDEUTIG";

        /// <summary>Stellt sicher, dass jeder Beteiligte seinen Namen innerhalb seiner Firma von seinen Nachbarn unterscheiden kann.
        /// Sätze mit gleicher Firma, gleichem Namen und gleichem Inhalt sind Doppelungen: nur der erste bleibt, die Doppelung wird gemeldet.
        /// Namensgleichheit bei abweichendem Merkmal klärt den Namen auf, indem das Merkmal angehängt wird; gleicht er sich trotzdem noch, wird
        /// nummeriert. Jede Gruppe gleichnamiger Beteiligter wird mit ihrem ursprünglichen Namen und den neuen Namen als Hinweis gemeldet.</summary>
        public static List<Doppelung> Anwenden<T>(List<T> saetze, Func<T, string> name, Action<T, string> setzeName, Func<T, string> firma, Func<T, string> inhalt, List<PruefMeldung> meldungen, params Func<T, string>[] merkmale)
        {
            List<Doppelung> doppelungen = new List<Doppelung>();
            if (saetze == null || saetze.Count < 2)
                return doppelungen;

            // Name and company are trimmed, content is taken as given. Name is the working copy
            // that the steps below extend, while NameDatei keeps the trimmed file name for the
            // write-back check and the report.
            List<Posten<T>> posten = saetze
                .Select(s => new Posten<T> { Satz = s, NameDatei = (name(s) ?? "").Trim(), Name = (name(s) ?? "").Trim(), Firma = (firma(s) ?? "").Trim(), Inhalt = inhalt(s) ?? "" })
                .ToList();

            // Sätze mit gleicher Firma, gleichem Namen und gleichem Inhalt sind Doppelungen - nur der erste bleibt
            List<(Posten<T> Posten, int Anzahl)> entfernt = DoppelungenEntfernen(
                posten,
                p => Schluessel(p.Firma, p.Name),
                p => p.Inhalt);

            // Gleichnamige Beteiligte derselben Firma - zuerst die Merkmale der Reihe nach anhängen, bleibt der Name gleich, nummerieren
            List<List<Posten<T>>> namensgleich = new List<List<Posten<T>>>();
            foreach (IGrouping<string, Posten<T>> gruppe in posten
                .GroupBy(p => Schluessel(p.Firma, p.Name), StringComparer.Ordinal)
                .ToList())
            {
                if (gruppe.Count() < 2)
                    continue;

                List<Posten<T>> aktuell = gruppe.ToList();
                namensgleich.Add(aktuell);

                List<List<Posten<T>>> naechste = new List<List<Posten<T>>> { aktuell };
                // If null is passed explicitly for the features, none are tried and the name
                // groups go straight to numbering.
                Func<T, string>[] abarbeiten = merkmale ?? new Func<T, string>[0];
                for (int t = 0; t < abarbeiten.Length; t++)
                {
                    Func<T, string> merkmal = abarbeiten[t];
                    List<List<Posten<T>>> noch = new List<List<Posten<T>>>();
                    foreach (List<Posten<T>> zeile in naechste)
                    {
                        // Nur ein Merkmal, das die Posten unterscheidet, wird angehängt - und nur, wenn der Name es nicht schon enthält
                        if (zeile.Select(p => Bezeichnungszuordnung.Vergleichsform(merkmal(p.Satz))).Distinct().Count() > 1)
                        {
                            foreach (Posten<T> posten0 in zeile)
                            {
                                string wert = (merkmal(posten0.Satz) ?? "").Trim();
                                string vergleich = Bezeichnungszuordnung.Vergleichsform(wert);
                                // An empty value would add only a space, and a value already in
                                // the name would repeat it. In both cases this record stays as it
                                // is and may be numbered later.
                                if (vergleich.Length == 0 || Bezeichnungszuordnung.Vergleichsform(posten0.Name).Contains(vergleich))
                                    continue;
                                posten0.Name = posten0.Name + " " + wert;
                            }
                        }
                        // Only records whose names are still equal go on to the next feature. The
                        // company is already equal within the group.
                        noch.AddRange(zeile.GroupBy(p => Bezeichnungszuordnung.Vergleichsform(p.Name), StringComparer.Ordinal)
                            .Where(g => g.Count() > 1)
                            .Select(g => g.ToList()));
                    }
                    naechste = noch;
                    if (naechste.Count == 0)
                        break;
                }

                // Subgroups that no feature could separate are numbered, and the first keeps its
                // name. With features "Planer", "Planer", "Prüfer", three "Müller" become "Müller
                // Planer", "Müller Planer (2)" and "Müller Prüfer".
                foreach (List<Posten<T>> zeile in naechste)
                    for (int i = 1; i < zeile.Count; i++)
                        zeile[i].Name = zeile[i].Name + " (" + (i + 1).ToString(CultureInfo.InvariantCulture) + ")";
            }

            // Namen, die danach noch gleich sind, werden ebenfalls nummeriert
            foreach (IGrouping<string, Posten<T>> gruppe in posten
                .GroupBy(p => Schluessel(p.Firma, p.Name), StringComparer.Ordinal)
                .ToList())
            {
                int nr = 1;
                // Numbering starts at 2, so "X", "X", "X" becomes "X", "X (2)", "X (3)". A group
                // of one is left unchanged.
                foreach (Posten<T> posten0 in gruppe.Skip(1))
                    posten0.Name = posten0.Name + " (" + (++nr).ToString(CultureInfo.InvariantCulture) + ")";
            }

            // The comparison is with the trimmed file name, so a record that differs only by
            // surrounding spaces keeps its raw name.
            foreach (Posten<T> posten0 in posten)
                if (!string.Equals(posten0.Name, posten0.NameDatei, StringComparison.Ordinal))
                    setzeName(posten0.Satz, posten0.Name);

            // The caller's list is rebuilt from the remaining entries in their original order, so
            // removed duplicates drop out of it.
            saetze.Clear();
            saetze.AddRange(posten.Select(p => p.Satz));

            // Renaming has already run, so a duplicate is reported under the clarified name of the
            // record that was kept, not under its file name.
            foreach ((Posten<T> posten0, int anzahl) in entfernt)
                doppelungen.Add(DoppelungMelden(meldungen, posten0.Name, anzahl));

            foreach (List<Posten<T>> zeile in namensgleich)
            {
                if (meldungen == null)
                    continue;

                // The report shows the group's file name, its size and its final names. These
                // include the second numbering because the entries are shared.
                meldungen.Add(new PruefMeldung(PruefStufe.Hinweis, MELDUNG_UMBENANNT,
                    [zeile[0].NameDatei, zeile.Count.ToString(CultureInfo.InvariantCulture), string.Join(", ", zeile.Select(p => "„" + p.Name + "“"))]));
            }

            return doppelungen;
        }

        /// <summary>Entfernt Sätze mit demselben Schlüssel und demselben Inhalt - nur der erste bleibt, zurück kommen der erste und die Anzahl</summary>
        public static List<(T Satz, int Anzahl)> DoppelungenEntfernen<T>(List<T> saetze, Func<T, string> schluessel, Func<T, string> inhalt)
        {
            List<(T Satz, int Anzahl)> entfernt = new List<(T Satz, int Anzahl)>();
            if (saetze == null || saetze.Count < 2)
                return entfernt;

            HashSet<T> verworfen = new HashSet<T>();
            foreach (IGrouping<string, T> gruppe in saetze.GroupBy(s => schluessel(s) ?? "", StringComparer.Ordinal).ToList())
            {
                if (gruppe.Count() < 2)
                    continue;
                foreach (IGrouping<string, T> inhaltsGleich in gruppe.GroupBy(s => inhalt(s) ?? "", StringComparer.Ordinal).ToList())
                {
                    if (inhaltsGleich.Count() < 2)
                        continue;
                    // The count includes the record that was kept. Three identical records give
                    // (first, 3) and two removals.
                    entfernt.Add((inhaltsGleich.First(), inhaltsGleich.Count()));
                    foreach (T extra in inhaltsGleich.Skip(1))
                        verworfen.Add(extra);
                }
            }

            saetze.RemoveAll(verworfen.Contains);
            return entfernt;
        }

        /// <summary>Meldet eine Doppelung als Hinweis und gibt sie zurück</summary>
        public static Doppelung DoppelungMelden(List<PruefMeldung> meldungen, string name, int anzahl)
        {
            meldungen?.Add(new PruefMeldung(PruefStufe.Hinweis, MELDUNG_DOPPELUNG, [name ?? "", anzahl.ToString(CultureInfo.InvariantCulture)]));
            return new Doppelung { Name = name ?? "", Anzahl = anzahl };
        }

        private static string Schluessel(string firma, string name)
        {
            // The separator keeps company "ab" with name "c" apart from company "a" with name
            // "bc".
            return Bezeichnungszuordnung.Vergleichsform(firma) + '\u0001' + Bezeichnungszuordnung.Vergleichsform(name);
        }

        /// <summary>Vollständiger Inhalt eines Satzes - jedes öffentliche Feld außer den ausgenommenen, nach Namen sortiert.</summary>
        public static string Inhalt(object satz, params string[] ausser)
        {
            if (satz == null)
                return "";

            HashSet<string> auslassen = new HashSet<string>(ausser ?? new string[0], StringComparer.Ordinal);
            List<string> teile = new List<string>();

            // Fields are sorted by name so the text does not depend on reflection order.
            // Properties are not included.
            foreach (System.Reflection.FieldInfo feld in satz.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).OrderBy(f => f.Name, StringComparer.Ordinal))
            {
                if (auslassen.Contains(feld.Name))
                    continue;

                object wert = feld.GetValue(satz);
                string text = wert == null ? ""
                    : wert is string ? ((string)wert).Trim()
                    : wert is System.Collections.IEnumerable ? string.Join("\u0002", ((System.Collections.IEnumerable)wert).Cast<object>().Select(x => Convert.ToString(x, CultureInfo.InvariantCulture)))
                    : wert is double ? ((double)wert).ToString("R", CultureInfo.InvariantCulture)
                    : Convert.ToString(wert, CultureInfo.InvariantCulture);
                teile.Add(feld.Name + "=" + text);
            }

            return string.Join("\u0001", teile);
        }

        /// <summary>Doppelter Beteiligter - dieselben Angaben mit gleichem Inhalt kamen mehrfach vor; der erste bleibt, Anzahl nennt, wie oft.</summary>
        public sealed class Doppelung { public string Name { get; internal set; } public int Anzahl { get; internal set; } }

        /// <summary>Ein Satz mit seinem ursprünglichen und seinem geklärten Namen, seiner Firma und seinem Inhalt</summary>
        private sealed class Posten<T>
        {
            public T Satz;
            /// <summary>Der Name, wie er in der Datei steht</summary>
            public string NameDatei;
            /// <summary>Der geklärte Name</summary>
            public string Name;
            public string Firma;
            public string Inhalt;
        }
    }
}
