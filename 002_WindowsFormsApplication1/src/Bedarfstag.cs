namespace WindowsFormsApplication1;

/// <summary>
/// Ein Zapfereignis eines Bedarfstags: ab der Minute des Tages über die Dauer gleichmäßig verteilt
/// die Energie.
/// </summary>
/// <param name="BeginnMin">Minute des Tages, 0 … 1439.</param>
/// <param name="DauerMin">Dauer [min], mindestens 1; das Ereignis endet spätestens um Mitternacht.</param>
/// <param name="EnergieKwh">Energie des Ereignisses [kWh].</param>
internal sealed record Zapfereignis(int BeginnMin, int DauerMin, double EnergieKwh);

/// <summary>
/// Eine Zeile des Bedarfstag-Katalogs (<c>Tab_TwwBedarfstag_STAMM</c> mit ihren Ereignissen).
/// </summary>
internal sealed record BedarfstagKatalogzeile
{
    public int Id { get; init; }
    public string Bezeichner { get; init; } = "";
    /// <summary>Woher der Bedarfstag stammt.</summary>
    public ZapfBedarfstagquelle QuelleArt { get; init; }
    /// <summary>Worauf der Tag bezogen ist; ohne Angabe null.</summary>
    public ZapfBezugsart? Bezugsart { get; init; }
    /// <summary>Die Zapfereignisse des Tages für eine Bezugseinheit.</summary>
    public IReadOnlyList<Zapfereignis> Ereignisse { get; init; } = Array.Empty<Zapfereignis>();
    /// <summary>Die Fundstelle der Zeile, ohne Angabe null.</summary>
    public Provenienz? Herkunft { get; init; }
}

/// <summary>
/// Ein Bedarfstag: die Zapfereignisse eines Tages und daraus der Verlauf in Minuten (1440 Werte in
/// kWh) mit seiner Tagessumme.
/// </summary>
internal sealed class Bedarfstag
{
    /// <summary>Minuten eines Tages.</summary>
    internal const int MINUTEN_TAG = 1440;

    private Bedarfstag(ZapfBedarfstagquelle quelle, string bezeichner, IReadOnlyList<Zapfereignis> ereignisse,
        double[] minutenKwh, Provenienz? herkunft, ZapfSatz? benennung)
    {
        Quelle = quelle;
        Bezeichner = bezeichner ?? "";
        Ereignisse = ereignisse;
        MinutenKwh = minutenKwh;
        double summe = 0d;
        foreach (double kwh in minutenKwh)
            summe += kwh;
        TagessummeKwh = summe;
        Herkunft = herkunft;
        Benennung = benennung;
    }

    public ZapfBedarfstagquelle Quelle { get; }
    public string Bezeichner { get; }
    public IReadOnlyList<Zapfereignis> Ereignisse { get; }
    /// <summary>Die Energie je Minute des Tages [kWh], 1440 Werte.</summary>
    public IReadOnlyList<double> MinutenKwh { get; }
    /// <summary>Die Summe der Minutenwerte [kWh].</summary>
    public double TagessummeKwh { get; }
    public Provenienz? Herkunft { get; }
    /// <summary>Wie der Tag in Meldungen benannt wird.</summary>
    public ZapfSatz? Benennung { get; }

    /// <summary>
    /// Der Bedarfstag einer Katalogzeile für <paramref name="faktor"/> Bezugseinheiten: jedes Ereignis
    /// mit dem Faktor vervielfacht; Quelle, Bezeichner und Herkunft bleiben die der Zeile.
    /// </summary>
    internal static Bedarfstag AusKatalog(BedarfstagKatalogzeile profil, double faktor)
    {
        if (profil == null)
            throw new ZapfAuslegungException(ZapfAuslegungsfehler.GroesseUngueltig,
                ZapfSatz.Neu("AUSLEGUNG_BEDARFSTAG_FEHLT"));
        Auslegungspruefung.Positiv(faktor, ZapfSatz.Neu("BEGRIFF_SKALIERUNGSFAKTOR"));
        var ereignisse = new List<Zapfereignis>();
        foreach (var e in profil.Ereignisse ?? Array.Empty<Zapfereignis>())
            if (e != null)
                ereignisse.Add(e with { EnergieKwh = e.EnergieKwh * faktor });
        return AusEreignissen(profil.QuelleArt, profil.Bezeichner, ereignisse, profil.Herkunft,
            ZapfSatz.Neu("BEGRIFF_BEDARFSTAG_QUELLE", profil.Bezeichner));
    }

    /// <summary>
    /// Der Bedarfstag aus Ereignissen: die Energie jedes Ereignisses gleichmäßig auf seine Minuten
    /// verteilt. Ein Ereignis außerhalb des Tages oder mit negativer bzw. nicht endlicher Energie
    /// bricht ab; fehlende Ereignisse ergeben einen leeren Tag.
    /// </summary>
    internal static Bedarfstag AusEreignissen(ZapfBedarfstagquelle quelle, string bezeichner,
        IEnumerable<Zapfereignis> ereignisse, Provenienz? herkunft, ZapfSatz? benennung)
    {
        var liste = new List<Zapfereignis>();
        var minuten = new double[MINUTEN_TAG];
        foreach (var e in ereignisse ?? Array.Empty<Zapfereignis>())
        {
            if (e == null)
                continue;
            if (e.BeginnMin < 0 || e.DauerMin < 1 || e.BeginnMin + e.DauerMin > MINUTEN_TAG)
                throw new ZapfAuslegungException(ZapfAuslegungsfehler.GroesseUngueltig,
                    ZapfSatz.Neu("AUSLEGUNG_EREIGNIS_AUSSERHALB", bezeichner, e.BeginnMin, e.DauerMin));
            if (double.IsNaN(e.EnergieKwh) || double.IsInfinity(e.EnergieKwh) || e.EnergieKwh < 0d)
                throw new ZapfAuslegungException(ZapfAuslegungsfehler.GroesseUngueltig,
                    ZapfSatz.Neu("AUSLEGUNG_EREIGNIS_ENERGIE", bezeichner, e.BeginnMin, e.EnergieKwh));
            double jeMinute = e.EnergieKwh / e.DauerMin;
            for (int m = e.BeginnMin; m < e.BeginnMin + e.DauerMin; m++)
                minuten[m] += jeMinute;
            liste.Add(e);
        }
        return new Bedarfstag(quelle, bezeichner, liste.AsReadOnly(), minuten, herkunft, benennung);
    }
}
