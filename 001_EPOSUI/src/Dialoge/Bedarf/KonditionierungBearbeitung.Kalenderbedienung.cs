using System;
using System.Collections.Generic;
using System.Linq;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bearbeitung der Konditionierung. Dieser Teil bedient den Kalenderabschnitt: die
/// angelegten Größen, die Zahl der Schritte, den Sperrgrund des Wegs, das Wochenende, die Saison
/// der Sollwerte (eigen oder geerbt), das Feiertagsland, die Feiertage aller angelegten Größen,
/// und für die Übertragung die Orte, ihre Sperren und den Weg von einer Größe zur anderen.
/// </summary>
public sealed partial class KonditionierungBearbeitung
{
    private const int JAHRESTAGE = 365;

    /// <summary>Der Wochentag, wie der Feiertage gelten, die der Kalenderabschnitt lädt: der Sonntag.</summary>
    private const int FEIERTAG_WIE = 7;

    /// <summary>Die Größen mit eigenem, angelegtem Kalender, in der Reihenfolge der Matrix.</summary>
    public IReadOnlyList<KonditionierungGroesse> AngelegteGroessen =>
        KonditionierungDaten.Alle.Where(Angelegt).ToList();

    /// <summary>Die Zahl der Schritte, die zurückzunehmen sind; sie sinkt mit jedem zurückgenommenen.</summary>
    public int Schrittzahl => _schritte.Count;

    /// <summary>Warum der Weg Handlungen nicht anbietet (etwa ohne Tabellen); null ohne Grund.</summary>
    public string? Sperrgrund => Weg.Sperrgrund;

    /// <summary>Ob der Kalenderabschnitt mit seinen Zuordnungen bedient wird: der Weg bietet das Zuordnen an.</summary>
    public bool MitKalenderbedienung => Bietet(KonditionierungHandlung.ZuordnungSetzen);

    /// <summary>
    /// Setzt die Wochenendtage des Gebäudes (0 = Montag … 6 = Sonntag), ohne Doppel und
    /// aufsteigend; eine leere Liste heißt kein Wochenende. False in einer Zone (sie hat das
    /// Wochenende des Gebäudes), ohne Tage, mit einem Tag außerhalb der Woche oder wenn sich
    /// nichts ändert.
    /// </summary>
    public bool WochenendeSetzen(IReadOnlyList<int>? tage)
    {
        if (IstZone || tage == null || tage.Any(t => t is < 0 or > 6))
            return false;
        var neu = tage.Distinct().OrderBy(t => t).ToArray();
        if (MatrixWochenendtage.SequenceEqual(neu))
            return false;
        Merken();
        DatenAngelegt().Wochenendtage = neu;
        Geaendert();
        return true;
    }

    /// <summary>
    /// Setzt die Saison eines Sollwerts (Heizen, Kühlen) von Tag bis Tag im Gemeinjahr (1–365;
    /// über den Jahreswechsel, wenn das Ende vor dem Beginn liegt); ohne beide Tage gilt sie das
    /// ganze Jahr. False für eine Größe ohne Saison, mit nur einem Tag, einem Tag außerhalb des
    /// Jahres oder wenn sich nichts ändert.
    /// </summary>
    public bool SaisonSetzen(KonditionierungGroesse g, int? von, int? bis)
    {
        if (!Gibt(g, KonditionierungZeile.Saison) || (von is null) != (bis is null))
            return false;
        if (von is < 1 or > JAHRESTAGE || bis is < 1 or > JAHRESTAGE)
            return false;
        if (Zeiten(g, KonditionierungZeile.Saison) == (von, bis))
            return false;
        ZeitenSetzen(g, KonditionierungZeile.Saison, von, bis);
        return true;
    }

    /// <summary>Ob die Zelle einer Größe hier eine eigene Angabe trägt (nicht leer ist).</summary>
    public bool EigeneZelle(KonditionierungGroesse g, KonditionierungZeile z) =>
        Gibt(g, z) && Spalte(g)?.Zelle(z) is { Leer: false };

    /// <summary>
    /// Die Saison einer Größe: die eigene, in einer Zone ohne eigene die geerbte des Gebäudes;
    /// ohne Tage gilt sie das ganze Jahr. Eigen sagt, ob sie hier angegeben ist (beim Gebäude stets).
    /// </summary>
    public (int? Von, int? Bis, bool Eigen) Periode(KonditionierungGroesse g)
    {
        if (!IstZone || EigeneZelle(g, KonditionierungZeile.Saison))
        {
            var (von, bis) = Zeiten(g, KonditionierungZeile.Saison);
            return (von, bis, true);
        }
        var erbe = Gibt(g, KonditionierungZeile.Saison) ? Gebaeudespalte(g)?.Saison : null;
        return (erbe?.Von, erbe?.Bis, false);
    }

    /// <summary>
    /// Legt in jeder der Größen die fehlenden bundesweiten Feiertage an, die wie der Sonntag
    /// gelten; gesperrte Größen bleiben. True, wenn in einer Größe ein Feiertag dazukam.
    /// </summary>
    public bool FeiertageLaden(IReadOnlyList<KonditionierungGroesse> groessen)
    {
        bool geladen = false;
        foreach (var g in (groessen ?? Array.Empty<KonditionierungGroesse>()).Distinct())
            geladen |= FeiertageAnlegen(g, FEIERTAG_WIE);
        return geladen;
    }

    /// <summary>
    /// Setzt das Land, nach dessen Regeln die Feiertage gelten, am Stammsatz des Gebäudes; ohne
    /// Land gelten nur die bundesweiten. False in einer Zone (sie hat die Feiertage des Gebäudes)
    /// oder wenn sich nichts ändert.
    /// </summary>
    public bool FeiertagslandSetzen(string? land)
    {
        land = string.IsNullOrWhiteSpace(land) ? null : land.Trim();
        string? bisher = string.IsNullOrWhiteSpace(Arbeit.Stand.Feiertagsland) ? null : Arbeit.Stand.Feiertagsland.Trim();
        if (IstZone || string.Equals(bisher, land, StringComparison.Ordinal))
            return false;
        Arbeit.Stand.Feiertagsland = land;
        Geaendert();
        return true;
    }

    /// <summary>
    /// Der Weg einer Übertragung von einer Größe zur anderen, wie im Kern: dieselbe Größe, Heizen
    /// und Kühlen ineinander, Geräte und Personen ineinander, die Zeitstruktur von Heizen, Kühlen
    /// und Personen auf Lüftung und Geräte, sonst nur die Struktur. Null für Größen außerhalb der
    /// Matrix.
    /// </summary>
    public KalenderUebertragungsweg? Uebertragungsweg(KonditionierungGroesse quelle, KonditionierungGroesse ziel)
    {
        if (Kerngroesse(quelle) == null || Kerngroesse(ziel) == null)
            return null;
        if (quelle == ziel)
            return KalenderUebertragungsweg.GleicheGroesse;
        return (quelle, ziel) switch
        {
            (KonditionierungGroesse.Heizen, KonditionierungGroesse.Kuehlen) => KalenderUebertragungsweg.HeizenZuKuehlen,
            (KonditionierungGroesse.Kuehlen, KonditionierungGroesse.Heizen) => KalenderUebertragungsweg.KuehlenZuHeizen,
            (KonditionierungGroesse.Geraete, KonditionierungGroesse.Personen)
                or (KonditionierungGroesse.Personen, KonditionierungGroesse.Geraete) => KalenderUebertragungsweg.GeraetePersonen,
            (KonditionierungGroesse.Heizen or KonditionierungGroesse.Kuehlen or KonditionierungGroesse.Personen,
                KonditionierungGroesse.Lueftung or KonditionierungGroesse.Geraete) => KalenderUebertragungsweg.Zeitstruktur,
            _ => KalenderUebertragungsweg.NurStruktur,
        };
    }

    /// <summary>Die Orte einer Übertragung: zuerst das Gebäude (ohne Zone), dann die Zonen mit ihrem Namen.</summary>
    public IReadOnlyList<(int? Id, string Name)> Uebertragungsorte() =>
        new[] { ((int?)null, Arbeit.Stand.Name) }
            .Concat(Arbeit.Zonen.Select(z => ((int?)z.Id, z.Bezeichner)))
            .ToList();

    /// <summary>
    /// Warum ein Ort (ohne Zone das Gebäude) für die Größe kein Ziel einer Übertragung sein kann:
    /// die Zone gibt es nicht, sie ist unbeheizt (Heizen) oder ohne Kühlbetrieb (Kühlen); null,
    /// wenn er Ziel sein kann.
    /// </summary>
    public string? Uebertragungsortsperre(int? ort, KonditionierungGroesse g)
    {
        if (ort is not int id)
            return null;
        var texte = new KalenderUebertragenTexte();
        if (Arbeit.Zonen.FirstOrDefault(z => z.Id == id) is not { } zone)
            return texte.SperreZoneFehlt;
        if (g == KonditionierungGroesse.Heizen && !zone.IstBeheizt)
            return texte.SperreUnbeheizt;
        if (g == KonditionierungGroesse.Kuehlen && zone.KuehlungAktiv == false)
            return texte.SperreOhneKuehlbetrieb;
        return null;
    }
}
