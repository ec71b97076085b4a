using System.Globalization;

namespace WindowsFormsApplication1.Zeichnung;

public static partial class ChartRenderer
{
    /// <summary>
    /// Das Energieflussbild (<see cref="EnergieflussBildDaten"/>) als Bänderbild: die Knoten stehen in
    /// Spalten nach der Länge ihres Wegs von den Quellen (Quellen links, Senken rechts), je Spalte in der
    /// Folge der Daten; ein Knoten ist so hoch wie der größere seiner Zu- und Abflüsse, ein Band so breit
    /// wie seine Menge, im gemeinsamen Maßstab aller Spalten. Die Bänder tragen die Farbe ihrer Form,
    /// die Legende die der Daten. <paramref name="schmal"/> zeichnet die hohe, schmale Form.
    /// </summary>
    public static Zeichenmodell EnergieflussModell(string titel, EnergieflussBildDaten daten, bool schmal)
    {
        var bau = new Bildbau(schmal ? new Bildmass(900, 900) : VOLL, titel);
        var baender = (daten?.Baender ?? Array.Empty<EnergieflussBildBand>()).Where(b => b != null && double.IsFinite(b.Mwh) && b.Mwh > 0).ToList();
        var knoten = (daten?.Knoten ?? Array.Empty<EnergieflussBildKnoten>()).Where(k => k != null && baender.Any(b => b.Von == k.Kennung || b.Nach == k.Kennung)).ToList();
        foreach (var l in daten?.Legende ?? Array.Empty<EnergieflussBildLegende>())
            bau.Legende(l.Text, Farbton.Aus(l.Rolle), Legendenform.Feld);
        Rahmen f = bau.Anordnen(false, 10);
        if (knoten.Count == 0) return bau.Fertig();

        // Spalte: der längste Weg von einer Quelle; ein Kreis (Speicher) bricht nach so vielen Runden ab, wie es Knoten gibt.
        var spalte = knoten.ToDictionary(k => k.Kennung, _ => 0, StringComparer.Ordinal);
        for (int runde = 0; runde < knoten.Count; runde++)
        {
            bool geaendert = false;
            foreach (var b in baender)
                if (spalte.TryGetValue(b.Von, out int s) && spalte.TryGetValue(b.Nach, out int z) && z < s + 1)
                {
                    spalte[b.Nach] = s + 1;
                    geaendert = true;
                }
            if (!geaendert) break;
        }
        double Zu(string id) => baender.Where(b => b.Nach == id).Sum(b => b.Mwh);
        double Ab(string id) => baender.Where(b => b.Von == id).Sum(b => b.Mwh);
        double Groesse(string id) => Math.Max(Zu(id), Ab(id));

        var spalten = knoten.GroupBy(k => spalte[k.Kennung]).OrderBy(g => g.Key).Select(g => g.ToList()).ToList();
        const float KNOTENBREITE = 14, LUECKE = 14;
        float beschriftung = schmal ? 150 : 220;
        float nutzbreite = f.Breite - beschriftung;
        float schritt = spalten.Count > 1 ? (nutzbreite - KNOTENBREITE) / (spalten.Count - 1) : 0;
        double massstab = spalten.Min(s => (f.Hoehe - LUECKE * (s.Count - 1)) / Math.Max(1e-9, s.Sum(k => Groesse(k.Kennung))));
        massstab = Math.Max(0, massstab);

        var lage = new Dictionary<string, Rahmen>(StringComparer.Ordinal);
        for (int i = 0; i < spalten.Count; i++)
        {
            float x = f.X + i * schritt;
            float y = f.Y;
            foreach (var k in spalten[i])
            {
                float h = Math.Max(2, (float)(Groesse(k.Kennung) * massstab));
                lage[k.Kennung] = new Rahmen(x, y, KNOTENBREITE, h);
                y += h + LUECKE;
            }
        }

        // Bänder: vom Ausgang des Quellknotens zum Eingang des Zielknotens, gestapelt in der Folge der Daten.
        var ausgang = new Dictionary<string, float>(StringComparer.Ordinal);
        var eingang = new Dictionary<string, float>(StringComparer.Ordinal);
        foreach (var b in baender)
        {
            if (!lage.TryGetValue(b.Von, out Rahmen von) || !lage.TryGetValue(b.Nach, out Rahmen nach)) continue;
            float dicke = Math.Max(1, (float)(b.Mwh * massstab));
            float y0 = von.Y + ausgang.GetValueOrDefault(b.Von) + dicke / 2;
            float y1 = nach.Y + eingang.GetValueOrDefault(b.Nach) + dicke / 2;
            ausgang[b.Von] = ausgang.GetValueOrDefault(b.Von) + dicke;
            eingang[b.Nach] = eingang.GetValueOrDefault(b.Nach) + dicke;
            float x0 = von.X + von.Breite, x1 = nach.X;
            // Das Band ist senkrecht überall so hoch wie seine Menge: schmale senkrechte Streifen
            // zwischen oberer und unterer Kante, die Kante eine S-Kurve mit waagrechten Enden.
            var ton = new Farbton(b.Rolle, null, (byte)(b.Art == EnergieflussBandart.Normal ? 150 : 90));
            const float STREIFEN = 3f;
            var stift = new Stift(ton, STREIFEN + 0.1f);
            float oben0 = y0 - dicke / 2, oben1 = y1 - dicke / 2;
            for (float x = x0; x < x1; x += STREIFEN)
            {
                float u = Math.Clamp((x + STREIFEN / 2 - x0) / Math.Max(1f, x1 - x0), 0f, 1f);
                float oben = oben0 + (oben1 - oben0) * u * u * (3 - 2 * u);
                bau.Modell.Fuege(new Strecke(x + STREIFEN / 2, oben, x + STREIFEN / 2, oben + dicke, stift) { Marke = MARKE_REIHE + "fluss:" + b.Von + ":" + b.Nach });
            }
        }

        var k0 = CultureInfo.CurrentCulture;
        foreach (var k in knoten)
        {
            Rahmen r = lage[k.Kennung];
            bau.Modell.Fuege(new Rechteck(r.X, r.Y, r.Breite, r.Hoehe, new Fuellung(Farbton.Aus(k.Rolle)), null) { Marke = "knoten:" + k.Kennung });
            string name = string.IsNullOrEmpty(k.Kurzname) ? k.Name : k.Kurzname;
            string text = name + " " + Groesse(k.Kennung).ToString("N1", k0) + " MWh";
            bool rechtsRand = r.X + r.Breite + Textbreite(text, SCHRIFT_WERT) + 6 > f.X + f.Breite + beschriftung - 10;
            bau.Modell.Fuege(new Schriftzug(rechtsRand ? r.X - 6 : r.X + r.Breite + 6, r.Y + r.Hoehe / 2, text, SCHRIFT_WERT,
                Farbton.Aus(Farbrolle.ACHSE), rechtsRand ? Textanker.Ende : Textanker.Anfang) { Marke = "knoten:" + k.Kennung });
        }
        return bau.Fertig();
    }
}
