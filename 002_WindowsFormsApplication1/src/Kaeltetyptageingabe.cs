/*
 * Static helpers for editing cooling type-day input: a list of numbered type days, each with 24
 * hourly values and a daily quantity, plus a 12×3 matrix that maps each month and day kind to a
 * type-day number, where 0 means unassigned. Kopie and Gleich let a caller take a snapshot and
 * later test whether anything changed. AusWoche derives a starting proposal from a 168-hour week.
 * Anlegen and Entfernen add and remove type days while keeping the list in number order and the
 * matrix free of removed numbers. Hinweise only reports gaps and changes nothing.
 */
using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Bearbeiten der Kälte-Typtage (stündliche Form und Tagesmenge)
    /// und des Verteilplans (Monat × Tagesart: Werktag, Samstag, Sonntag).
    /// </summary>
    public static class Kaeltetyptageingabe
    {
        /// <summary>Tiefe Kopie.</summary>
        public static KaeltetyptagEingabe Kopie(KaeltetyptagEingabe quelle)
        {
            // A null source yields a fresh input rather than null, so callers always get an object
            // they can edit.
            var ziel = new KaeltetyptagEingabe();
            if (quelle == null) return ziel;
            // Hour arrays are cloned so that edits to the copy do not reach the source; a missing
            // array becomes 24 zeros and a null name becomes an empty string.
            foreach (var t in quelle.Typtage)
                ziel.Typtage.Add(new Kaeltetyptag
                {
                    Nr = t.Nr,
                    Bezeichner = t.Bezeichner ?? "",
                    Tagesmenge = t.Tagesmenge,
                    Stunden = t.Stunden != null ? (double[])t.Stunden.Clone() : new double[24]
                });
            // The matrix is copied cell by cell over 12 months and 3 day kinds, which assumes both
            // matrices have that shape.
            for (int m = 0; m < 12; m++)
                for (int a = 0; a < 3; a++)
                    ziel.Matrix[m, a] = quelle.Matrix[m, a];
            return ziel;
        }

        /// <summary>Inhaltsvergleich (gleiche Typtage, gleiche Matrix).</summary>
        public static bool Gleich(KaeltetyptagEingabe a, KaeltetyptagEingabe b)
        {
            // A null argument is compared as if it were a freshly constructed input.
            if (a == null) a = new KaeltetyptagEingabe();
            if (b == null) b = new KaeltetyptagEingabe();
            // Type days are compared position by position, so the same days in a different order
            // count as different.
            if (a.Typtage.Count != b.Typtage.Count) return false;
            for (int i = 0; i < a.Typtage.Count; i++)
            {
                var ta = a.Typtage[i];
                var tb = b.Typtage[i];
                if (ta.Nr != tb.Nr || !string.Equals(ta.Bezeichner, tb.Bezeichner, StringComparison.Ordinal)
                    || !ta.Tagesmenge.Equals(tb.Tagesmenge))
                    return false;
                // A missing hour array compares as 24 zeros, matching what Kopie creates for it.
                for (int s = 0; s < 24; s++)
                    if (!(ta.Stunden?[s] ?? 0d).Equals(tb.Stunden?[s] ?? 0d)) return false;
            }
            for (int m = 0; m < 12; m++)
                for (int typ = 0; typ < 3; typ++)
                    if (a.Matrix[m, typ] != b.Matrix[m, typ]) return false;
            return true;
        }

        /// <summary>
        /// Erzeugt einen Startvorschlag aus einem 168-h-Wochenmuster (Mo–So):
        /// Werktag = Montag–Freitag gemittelt, dazu Samstag und Sonntag.
        /// Die Stundenform wird auf die Tagesspitze (100 %) bezogen, die Tagesmenge
        /// auf die Werktagssumme. Ohne gültiges Wochenmuster gelten 100 % und Menge 1.
        /// </summary>
        public static KaeltetyptagEingabe AusWoche(double[] woche,
            System.Collections.Generic.IReadOnlyList<string> namen)
        {
            var tag = new[] { new double[24], new double[24], new double[24] };
            // The week is used only if it has exactly 168 values and PruefeWoche returns null for
            // it.
            bool gueltig = woche != null && woche.Length == 168
                && Kaelteprofileingabe.PruefeWoche(woche) == null;
            if (gueltig)
                for (int h = 0; h < 24; h++)
                {
                    // Monday to Friday of hour h sit at h, 24+h … 96+h; for example, values 10,
                    // 10, 10, 10, 20 give a weekday value of 12.
                    double werk = 0;
                    for (int t = 0; t < 5; t++) werk += woche[t * 24 + h];
                    tag[0][h] = werk / 5;
                    // Saturday starts at index 120 (5×24) and Sunday at 144.
                    tag[1][h] = woche[120 + h];   // Sa
                    tag[2][h] = woche[144 + h];   // So
                }
            // Bezugsmenge für die relative Tagesmenge: Werktag, ersatzweise Sa/So
            double defSpitze = Summe(tag[0]);
            // The negated test also catches NaN; with a zero weekday sum, the larger of the
            // Saturday and Sunday sums becomes the reference.
            if (!(defSpitze > 0))
                defSpitze = Math.Max(Summe(tag[1]), Summe(tag[2]));
            var e = new KaeltetyptagEingabe();
            for (int art = 0; art < 3; art++)
            {
                // The peak starts at 0, so negative hours can never become the peak.
                double tsumme = Summe(tag[art]), spitze = 0;
                foreach (double v in tag[art]) spitze = Math.Max(spitze, v);
                // Without a usable name, the day is named after its number in invariant culture.
                var t = new Kaeltetyptag
                {
                    Nr = art + 1,
                    Bezeichner = namen != null && art < namen.Count && !string.IsNullOrWhiteSpace(namen[art])
                        ? namen[art].Trim() : (art + 1).ToString(System.Globalization.CultureInfo.InvariantCulture)
                };
                if (gueltig)
                {
                    // Example: a peak of 50 turns an hour value of 25 into 50 %, and a Saturday
                    // sum of 300 against a weekday sum of 600 gives a quantity of 0.5.
                    if (spitze > 0)
                    {
                        for (int s = 0; s < 24; s++)
                            t.Stunden[s] = Math.Round(100d * tag[art][s] / spitze, 3);
                        t.Tagesmenge = defSpitze > 0 ? Math.Round(tsumme / defSpitze, 4) : 1;
                    }
                    else
                        t.Tagesmenge = 0;
                }
                else
                {
                    // Without a valid week, every day kind gets a flat 100 % shape and quantity 1.
                    for (int s = 0; s < 24; s++) t.Stunden[s] = 100d;
                    t.Tagesmenge = 1;
                }
                e.Typtage.Add(t);
            }
            // The default mapping assigns weekday, Saturday and Sunday to type days 1, 2 and 3 in
            // every month.
            for (int m = 0; m < 12; m++)
                for (int a = 0; a < 3; a++)
                    e.Matrix[m, a] = a + 1;   // Werktag/Sa/So → Typtag 1–3 (Standard-Zuordnung)
            return e;
        }

        /// <summary>Erste freie Typtag-Nr (1..6), 0 wenn voll.</summary>
        public static int FreieNummer(KaeltetyptagEingabe e)
        {
            // For a null input, Typtag is never called and the result is 1.
            for (int nr = 1; nr <= 6; nr++)
                if (e?.Typtag(nr) == null) return nr;
            return 0;
        }

        /// <summary>Neuen Typtag mit freier Nummer anlegen (alle 24 h = 100 %); null wenn alle sechs belegt.</summary>
        public static Kaeltetyptag Anlegen(KaeltetyptagEingabe e, string bezeichner)
        {
            int nr = FreieNummer(e);
            // Null is checked after FreieNummer because FreieNummer returns 1 for a null input.
            if (e == null || nr == 0) return null;
            var neu = new Kaeltetyptag
            {
                Nr = nr,
                Bezeichner = string.IsNullOrWhiteSpace(bezeichner) ? nr.ToString(System.Globalization.CultureInfo.InvariantCulture) : bezeichner.Trim(),
                Tagesmenge = 1
            };
            for (int h = 0; h < 24; h++)
                neu.Stunden[h] = 100;
            // Finds the first entry whose number is not below nr; this keeps ascending order only
            // if the list was already sorted.
            int pos = 0;
            while (pos < e.Typtage.Count && e.Typtage[pos].Nr < nr) pos++;
            e.Typtage.Insert(pos, neu);   // nach Nr sortiert einfügen
            return neu;
        }

        /// <summary>Entfernt einen Typtag samt dessen Nennungen in der Matrix (→ 0).</summary>
        public static bool Entfernen(KaeltetyptagEingabe e, int nr)
        {
            var t = e?.Typtag(nr);
            if (t == null) return false;
            // The matrix cells that named the removed day are set to 0, so Hinweise will report
            // them as empty.
            e.Typtage.Remove(t);
            for (int m = 0; m < 12; m++)
                for (int typ = 0; typ < 3; typ++)
                    if (e.Matrix[m, typ] == nr)
                        e.Matrix[m, typ] = 0;
            return true;
        }

        /// <summary>Fachliche Hinweise (leere Zellen, ohne Stunden, ohne Bedarf) — keine Auto-Korrektur.</summary>
        public static System.Collections.Generic.List<string> Hinweise(KaeltetyptagEingabe e, string name)
        {
            var hinweise = new System.Collections.Generic.List<string>();
            var tagVordef = e ?? new KaeltetyptagEingabe();
            var leer = new System.Collections.Generic.List<string>();
            var ohneStunden = new System.Collections.Generic.SortedSet<int>();
            bool bedarf = false;
            for (int m = 0; m < 12; m++)
                for (int a = 0; a < 3; a++)
                {
                    // A cell counts as empty when it holds 0 or names a number for which no type
                    // day exists.
                    var tag = tagVordef.Matrix[m, a] != 0 ? tagVordef.Typtag(tagVordef.Matrix[m, a]) : null;
                    if (tag == null) leer.Add((m + 1).ToString(System.Globalization.CultureInfo.InvariantCulture) + "/" + KaeltetyptagSchema.TAGESARTEN[a]);
                    else if (!(tag.Formsumme() > 0))
                    {
                        // Days with a positive quantity but no positive hour sum are collected
                        // once each, in ascending order thanks to the sorted set.
                        if (tag.Tagesmenge > 0) ohneStunden.Add(tag.Nr);
                    }
                    else if (tag.Tagesmenge > 0) bedarf = true;
                }
            // The format arguments are an empty first placeholder, the name, the count and the
            // joined list of month/day-kind entries.
            if (leer.Count > 0)
                hinweise.Add(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    WindowsFormsApplication1.MyResource.Resource.SIMENG_TYPTAG_ZELLEN_LEER, "", name ?? "", leer.Count,
                    string.Join(", ", leer)));
            foreach (int nr in ohneStunden)
                hinweise.Add(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    WindowsFormsApplication1.MyResource.Resource.SIMENG_TYPTAG_OHNE_STUNDEN, "", name ?? "", nr));
            // The missing-demand hint is added whenever no assigned cell has both a positive hour
            // sum and a positive quantity, including when every cell is empty.
            if (!bedarf)
                hinweise.Add(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    WindowsFormsApplication1.MyResource.Resource.SIMENG_TYPTAG_OHNE_BEDARF, "", name ?? ""));
            return hinweise;
        }

        /// <summary>
        /// Plain sum of all values, used by AusWoche for the day totals and the reference quantity.
        /// </summary>
        private static double Summe(double[] werte)
        {
            double s = 0;
            foreach (double w in werte) s += w;
            return s;
        }
    }
}
