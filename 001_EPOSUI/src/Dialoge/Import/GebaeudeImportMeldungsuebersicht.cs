using EPOS.UI.Bausteine;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Import;

/// <summary>Der reine Teil der Meldungsübersicht: Zählzeile, Zusammenzug und Kopiertext.</summary>
public static class GebaeudeImportMeldungsuebersicht {
    /// <summary>Wie viele Fundstellen die kurze Form zeigt; weitere deutet eine Auslassung an.</summary>
    public const int FUNDSTELLEN_KURZ = 4;

    /// <summary>Die Zählzeile: die Meldungen gezählt, aufgefächert nach ihren Stufen.</summary>
    public static string Zaehlkopf(IReadOnlyList<GebaeudeImportMeldung> meldungen, GebaeudeImportTexte texte) {
        var teile = new List<string>();
        void Teil(WarnStufe stufe, string eins, string mehr) {
            // Rang maps every level other than Warnung and Fehler to 0, so any such level is
            // counted with the Hinweis part.
            var c = meldungen.Count(m => Rang(m.Stufe) == Rang(stufe));
            if (c > 0) {
                teile.Add(Format(c == 1 ? eins : mehr, c));
            }
        }
        Teil(WarnStufe.Fehler, texte.MeldungenFehlerEins, texte.MeldungenFehlerMehr);
        Teil(WarnStufe.Warnung, texte.MeldungenWarnungEins, texte.MeldungenWarnungMehr);
        Teil(WarnStufe.Hinweis, texte.MeldungenHinweisEins, texte.MeldungenHinweisMehr);
        // Levels without messages are left out, so no messages give an empty string.
        return string.Join(texte.MeldungenTrenner, teile);
    }

    /// <summary>Ob unter den Meldungen ein Fehler ist.</summary>
    public static bool HatFehler(IReadOnlyList<GebaeudeImportMeldung> meldungen) =>
        meldungen.Any(m => m.Stufe == WarnStufe.Fehler);

    /// <summary>Die Meldungen im Klartext, Stufentext und Text mit einem Tab getrennt, zeilenweise.</summary>
    public static string Kopiertext(IReadOnlyList<GebaeudeImportMeldung> meldungen) =>
        string.Join(Environment.NewLine, meldungen.Select(m => m.Stufentext + "\t" + m.Text));

    /// <summary>
    /// Die Meldungen, nach Arten zusammengezogen; die schwersten Arten zuerst, dann die zahlreichsten,
    /// bei Gleichheit in der Reihenfolge der ersten Meldung jeder Art.
    /// </summary>
    /// <param name="meldungen">In der Reihenfolge des Einlesens; sie entscheidet bei Gleichstand.</param>
    /// <param name="texte">Liefert die Bezeichnung für Meldungen ohne Kennung.</param>
    public static IReadOnlyList<GebaeudeMeldungsartDaten> Arten(IReadOnlyList<GebaeudeImportMeldung> meldungen, GebaeudeImportTexte texte) {
        var arten = new List<(GebaeudeMeldungsartDaten Art, int Erste)>();
        // Null and empty Kennung fall into one group keyed null, which is shown under
        // MeldungenWeitere with one row per message.
        foreach (var gruppe in meldungen.Select((m, i) => (M: m, Index: i)).GroupBy(x => string.IsNullOrEmpty(x.M.Kennung) ? null : x.M.Kennung)) {
            var liste = gruppe.ToList();
            // OrderByDescending is stable, so among messages of the top rank the earliest one
            // supplies Stufe and Stufentext.
            var hoechste = liste.Select(x => x.M).OrderByDescending(m => Rang(m.Stufe)).First();
            var bezeichnung = gruppe.Key is null ? texte.MeldungenWeitere : GebaeudeMeldungsart.Bezeichnung(gruppe.Key);
            if (bezeichnung.Length == 0) {
                // An empty label is replaced by one derived from the text of the group's first
                // message.
                bezeichnung = GebaeudeMeldungsart.Ableiten(liste[0].M.Text);
            }
            IReadOnlyList<GebaeudeMeldungszeile> zeilen = gruppe.Key is not null
                ? Zeilen(gruppe.Key, liste)
                : liste.Select(x => Einzeln(x.M)).ToList();
            arten.Add((new GebaeudeMeldungsartDaten(gruppe.Key, hoechste.Stufe, hoechste.Stufentext, bezeichnung, zeilen), liste[0].Index));
        }
        // Die schwersten Arten zuerst, innerhalb der Stufe die zahlreichste, bei Gleichheit die des Satzes.
        return arten.OrderByDescending(a => Rang(a.Art.Stufe)).ThenByDescending(a => a.Art.Anzahl).ThenBy(a => a.Erste).Select(a => a.Art).ToList();
    }

    /// <summary>Die ersten Fundstellen ohne ihren gemeinsamen Wortanfang, durch Komma getrennt.</summary>
    public static string FundstellenKurz(IReadOnlyList<string> fundstellen) {
        if (fundstellen.Count == 0) {
            return "";
        }
        var anlauf = GemeinsamerWortanfang(fundstellen);
        // With the example prefix "Raum ", the short list reads "1.01, 1.02".
        var rest = fundstellen.Select(f => f[anlauf.Length..]);
        var kurz = string.Join(", ", rest.Take(FUNDSTELLEN_KURZ));
        // Only the first FUNDSTELLEN_KURZ values are shown. With five or more, ", …" marks the
        // rest.
        return fundstellen.Count > FUNDSTELLEN_KURZ ? kurz + ", …" : kurz;
    }

    /// <summary>Die Fundstellen im Ganzen, mit ihrem vollen Namen.</summary>
    public static string FundstellenVoll(IReadOnlyList<string> fundstellen) => string.Join(", ", fundstellen);

    /// <summary>Anzahl und kurze Liste der Fundstellen einer Zeile in der Fassung der Texte, leer ohne Fundstellen.</summary>
    public static string Fundstellentext(GebaeudeMeldungszeile zeile, GebaeudeImportTexte texte) =>
        zeile.Fundstellen.Count == 0 ? "" : Format(texte.MeldungenFundstellen, zeile.Fundstellen.Count, FundstellenKurz(zeile.Fundstellen));

    private static GebaeudeMeldungszeile Einzeln(GebaeudeImportMeldung m) =>
        new(m.Stufe, m.Stufentext, m.Text, m.Kennung, Array.Empty<string>(), new[] { m });

    /// <summary>
    /// Die Zeilen einer Art, je Stufe und Anzahl der Werte gefasst: Meldungen ohne Werte nach ihrem Text, sonst nach dem
    /// Schluessel ohne die Stelle, die die wenigsten Gruppen lässt; in der Reihenfolge der ersten Meldung jeder Zeile.
    /// </summary>
    private static IReadOnlyList<GebaeudeMeldungszeile> Zeilen(string kennung, List<(GebaeudeImportMeldung Meldung, int Index)> liste) {
        var zeilen = new List<(GebaeudeMeldungszeile Zeile, int Index)>();
        // Messages with null Werte get Anzahl -1 and take the same text-only path as those with
        // zero values, but they stay in separate rows because their keys differ.
        foreach (var form in liste.GroupBy(x => (Stufe: x.Meldung.Stufe, Anzahl: x.Meldung.Werte?.Count ?? -1))) {
            var werte = form.ToList();
            var n = form.Key.Anzahl;
            if (n <= 0) {
                foreach (var gleich in werte.GroupBy(x => x.Meldung.Text)) {
                    var erste = gleich.ToList();
                    zeilen.Add((new GebaeudeMeldungszeile(erste[0].Meldung.Stufe, erste[0].Meldung.Stufentext, erste[0].Meldung.Text,
                        kennung, Array.Empty<string>(), erste.Select(x => x.Meldung).ToList()), erste[0].Index));
                }
                continue;
            }
            // Die Stelle wählen, ohne die die wenigsten verschiedenen Schlüssel bleiben.
            var auslassung = 0;
            var wenigste = int.MaxValue;
            for (var k = 0; k < n; k++) {
                var a = k;
                var c = werte.Select(x => Schluessel(x.Meldung.Werte!, a)).Distinct().Count();
                // The strict comparison keeps the earliest position when counts tie, so the result
                // does not depend on anything but the value order.
                if (c < wenigste) {
                    wenigste = c;
                    auslassung = a;
                }
            }
            foreach (var gruppe in werte.GroupBy(x => Schluessel(x.Meldung.Werte!, auslassung))) {
                var teil = gruppe.ToList();
                var erste = teil[0].Meldung;
                var fundstellen = gruppe.Select(x => x.Meldung.Werte![auslassung]).Distinct().ToList();
                // A group of one, or a group whose dropped position holds a single value, has
                // nothing to list. It keeps its own text and gets no Fundstellen.
                if (teil.Count == 1 || fundstellen.Count < 2) {
                    zeilen.Add((new GebaeudeMeldungszeile(erste.Stufe, erste.Stufentext, erste.Text, kennung,
                        Array.Empty<string>(), teil.Select(x => x.Meldung).ToList()), teil[0].Index));
                } else {
                    // Sammeltext may return null. In that case the row falls back to the first
                    // message's own text.
                    var text = GebaeudeMeldungsart.Sammeltext(kennung, erste.Werte!, auslassung) ?? erste.Text;
                    zeilen.Add((new GebaeudeMeldungszeile(erste.Stufe, erste.Stufentext, text, kennung, fundstellen,
                        teil.Select(x => x.Meldung).ToList()), teil[0].Index));
                }
            }
        }
        // Groups came out per (Stufe, Anzahl), so sorting by first index restores reading order
        // across those groups.
        return zeilen.OrderBy(e => e.Index).Select(e => e.Zeile).ToList();
    }

    /// <summary>Der Schluessel ohne die Stelle <paramref name="ohne"/>: die übrigen Werte, durch ein Steuerzeichen getrennt.</summary>
    private static string Schluessel(IReadOnlyList<string> werte, int ohne) =>
        string.Join("\u001f", werte.Where((_, k) => k != ohne));

    /// <summary>Der längste gemeinsame Anfang aller Werte, der an einem Leerzeichen endet.</summary>
    /// <remarks>Leer, wenn ein Wert nicht länger ist als dieser Anfang.</remarks>
    private static string GemeinsamerWortanfang(IReadOnlyList<string> werte) {
        var erste = werte[0];
        var ende = erste.Length;
        foreach (var v in werte) {
            var i = 0;
            while (i < ende && i < v.Length && v[i] == erste[i]) {
                i++;
            }
            ende = i;
        }
        // Cuts back to the last space inside the common prefix, so only whole words are removed.
        // For example, "Raum 1.01" and "Raum 1.02" share "Raum 1.0", and the space leaves "Raum ".
        var trenner = erste.LastIndexOf(' ', Math.Max(0, ende - 1));
        if (ende == 0 || trenner < 0) {
            return "";
        }
        var anlauf = erste[..(trenner + 1)];
        // If removing the prefix would leave some value empty, nothing is removed, so no location
        // shows as blank.
        return werte.All(w => w.Length > anlauf.Length) ? anlauf : "";
    }

    private static int Rang(WarnStufe stufe) => stufe switch {
        WarnStufe.Warnung => 1,
        WarnStufe.Fehler => 2,
        _ => 0,
    };

    private static string Format(string vorlage, params object[] werte) {
        try {
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, vorlage, werte);
        }
        catch (FormatException) {
            // A template that does not fit its arguments is shown unformatted instead of failing
            // the dialog.
            return vorlage;
        }
    }
}
