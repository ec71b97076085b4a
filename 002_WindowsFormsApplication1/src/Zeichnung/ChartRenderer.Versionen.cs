namespace WindowsFormsApplication1.Zeichnung;

public static partial class ChartRenderer
{
    /// <summary>Die Werte einer Version im Versionsvergleich: je Kennzahl ein Wert (<c>null</c>: keiner) und ob er abweicht.</summary>
    public sealed record Versionswerte(string Name, Farbrolle Rolle, IReadOnlyList<double?> Werte, IReadOnlyList<bool> WeichtAb,
        IReadOnlyList<string> Zusatz);

    /// <summary>
    /// Säulen je Kennzahl, darin je Version eine Säule in der Farbe der Version; eine abweichende Säule
    /// trägt einen Randstrich, ihr Wert am Element den Zusatz (etwa die Abweichung). Fehlende Werte
    /// lassen ihren Platz leer. Das Bild ist <paramref name="breite"/> Pixel breit, halb so hoch.
    /// </summary>
    public static Zeichenmodell VersionssaeulenModell(string titel, string einheit, IReadOnlyList<string> kennzahlen,
        IReadOnlyList<Versionswerte> versionen, float breite)
    {
        var namen = kennzahlen ?? Array.Empty<string>();
        var liste = (versionen ?? Array.Empty<Versionswerte>()).Where(v => v != null).ToList();
        int plaetze = Math.Max(1, namen.Count * Math.Max(1, liste.Count));
        var bau = new Bildbau(new Bildmass(breite, breite / 2), titel);
        foreach (Versionswerte v in liste) bau.Legende(v.Name, Farbton.Aus(v.Rolle), Legendenform.Feld);
        bau.Anordnen(false, UNTER_KATEGORIEN);

        double Wert(Versionswerte v, int k) => k < (v.Werte?.Count ?? 0) && v.Werte![k] is double w && double.IsFinite(w) ? w : double.NaN;
        var alle = liste.SelectMany(v => Enumerable.Range(0, namen.Count).Select(k => Wert(v, k))).Where(double.IsFinite);
        Skala skala = Bereich(alle, true);
        bau.YAchse(Achsenseite.Links, skala, einheit);
        // Die Namen stehen je Kennzahl mittig unter ihrer Gruppe von Säulen.
        bau.Kategorien(namen, null, skala);
        var rand = new Stift(Farbton.Aus(Farbrolle.ACHSE), 2);
        for (int k = 0; k < namen.Count; k++)
            for (int i = 0; i < liste.Count; i++)
            {
                Versionswerte v = liste[i];
                double w = Wert(v, k);
                if (double.IsNaN(w)) continue;
                bool ab = k < (v.WeichtAb?.Count ?? 0) && v.WeichtAb![k];
                string zusatz = k < (v.Zusatz?.Count ?? 0) ? v.Zusatz![k] ?? "" : "";
                bau.Saeulenteil(k * liste.Count + i, plaetze, 0, w, skala, Farbton.Aus(v.Rolle), v.Name,
                    Werttext(v.Name + " · " + namen[k], w, einheit, zusatz.Length > 0 ? "(" + zusatz + ")" : null),
                    ab ? rand : null, 0.8f);
            }
        foreach (Versionswerte v in liste)
            bau.Reihe(new Datenreihe(v.Name, Farbton.Aus(v.Rolle), 0, null, Enumerable.Range(0, namen.Count).Select(k => Wert(v, k)).ToArray(), Einheit: einheit));
        return bau.Fertig();
    }
}
