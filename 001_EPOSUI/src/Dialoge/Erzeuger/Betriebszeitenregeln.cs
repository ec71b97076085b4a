using System.Globalization;
using EPOS.UI.Dialoge.Waermepumpe;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Regeln der Betriebszeiten eines Erzeugers (<see cref="IBetriebszeitenSatz"/>): das
/// Zeitprogramm als Wochenprogramm aus 168 Stundenfaktoren (Montag 0 Uhr zuerst, durch Semikolon
/// getrennt, je 0 bis 1), die Sperrzeit (einfach mit Von und Bis oder als Liste von Fenstern) und
/// die Texte, die der Dialog daraus zeigt.
/// </summary>
public static class Betriebszeitenregeln
{
    /// <summary>Die Vorlage mit zwei Sperrfenstern zu je zwei Stunden.</summary>
    public const string VORLAGE_ZWEI_MAL_ZWEI = "ZWEI_MAL_ZWEI";

    /// <summary>Die Vorlage mit drei Sperrfenstern zu je zwei Stunden.</summary>
    public const string VORLAGE_DREI_MAL_ZWEI = "DREI_MAL_ZWEI";

    /// <summary>Die Beginne [h] der Fenster je Vorlage; jedes Fenster sperrt zwei Stunden an allen Tagen.</summary>
    private static readonly IReadOnlyDictionary<string, double[]> VORLAGEN = new Dictionary<string, double[]>(StringComparer.Ordinal)
    {
        [VORLAGE_ZWEI_MAL_ZWEI] = [11, 17],
        [VORLAGE_DREI_MAL_ZWEI] = [6, 11, 17],
    };

    /// <summary>
    /// Die Sperrfenster einer Vorlage, als neue Liste; eine unbekannte Vorlage (etwa KEINE) gibt
    /// eine leere Liste.
    /// </summary>
    public static List<SperrfensterZeile> SperrVorlage(string? name) =>
        name is not null && VORLAGEN.TryGetValue(name, out var beginne)
            ? beginne.Select(b => new SperrfensterZeile { VonH = b, DauerH = 2 }).ToList()
            : [];

    /// <summary>Die 168 Stundenfaktoren des Zeitprogramms; <c>null</c> ohne Zeitprogramm oder bei einem fehlerhaften.</summary>
    public static double[]? ZeitprogrammWerte(string? text) => Lesen(text, null, out var werte) is null ? werte : null;

    /// <summary>Der Fehler im Zeitprogramm des Satzes; <c>null</c> ohne Satz, ohne Zeitprogramm oder bei einem lesbaren.</summary>
    public static string? ZeitprogrammFehler(IBetriebszeitenSatz? satz) => Lesen(satz?.Zeitprogramm, satz?.Bezeichner, out _);

    /// <summary>
    /// Der erste Fehler der Betriebszeiten: im Zeitprogramm, dann in den Sperrfenstern (Beginn 0
    /// bis unter 24 Uhr, Dauer über 0 bis 24 h) oder, ohne Fensterliste, in der eingeschalteten
    /// einfachen Sperrzeit (Von und Bis verschiedene volle Stunden 0 bis 24). <c>null</c> ohne
    /// Satz oder ohne Fehler.
    /// </summary>
    public static string? Fehler(IBetriebszeitenSatz? satz, BetriebszeitenTexte texte)
    {
        if (satz is null) return null;
        if (ZeitprogrammFehler(satz) is { } zeitprogramm) return zeitprogramm;
        if (satz.Sperrfenster is { } fenster)
        {
            for (int i = 0; i < fenster.Count; i++)
                if (!FensterGueltig(fenster[i]))
                    return string.Format(CultureInfo.CurrentCulture, texte.FehlerSperrfenster, i + 1);
            return null;
        }
        return satz.Sperrung && !SperrzeitGueltig(satz) ? texte.FehlerSperrzeit : null;
    }

    /// <summary>Der Zusatz im Kopf der Gruppe: fehlerhaft, gepflegt (Zeitprogramm, Sperre oder Höchstvorlauf) oder leer.</summary>
    public static string GruppenKopf(IBetriebszeitenSatz? satz, BetriebszeitenTexte texte) =>
        satz is null ? texte.KopfLeer
        : Fehler(satz, texte) is not null ? texte.KopfFehler
        : Eingeschraenkt(satz) || satz.VorlaufMax.HasValue ? texte.KopfGepflegt
        : texte.KopfLeer;

    /// <summary>
    /// Der Betriebszeitenteil der Kennzeile: <paramref name="immer"/>, wo weder Zeitprogramm noch
    /// Sperre die Verfügbarkeit einschränken, sonst „gepflegt“; <c>null</c> ohne Satz oder bei
    /// einem Fehler (der steht in der Warnkrone, nicht in der Kennzeile).
    /// </summary>
    public static string? Kennzeilenteil(IBetriebszeitenSatz? satz, BetriebszeitenTexte texte, string immer) =>
        satz is null || Fehler(satz, texte) is not null ? null
        : Eingeschraenkt(satz) ? texte.KopfGepflegt
        : immer;

    /// <summary>Die Herleitungszeile zum Höchstvorlauf: der eigene Wert, sonst der Vorlauf des Erzeugers (ohne ihn ein Strich).</summary>
    public static string VorlaufMaxZeile(IBetriebszeitenSatz? satz, BetriebszeitenTexte texte)
    {
        CultureInfo k = CultureInfo.CurrentCulture;
        if (satz?.VorlaufMax is double max)
            return string.Format(k, texte.ZeileVorlaufMax, max.ToString("0.#", k));
        return string.Format(k, texte.ZeileVorlaufMaxOhne, satz?.Vorlauf is > 0 and int v ? v.ToString(k) : "—");
    }

    /// <summary>
    /// Die Herleitungszeile zum Zeitprogramm: ohne Programm „leer“, sonst die Laufstunden der
    /// Woche (Faktor über 0) und, wo es Teilfaktoren gibt, deren Stunden; <c>null</c> bei einem
    /// fehlerhaften Programm (der Fehler steht eigens).
    /// </summary>
    public static string? ZeitprogrammZeile(IBetriebszeitenSatz? satz, BetriebszeitenTexte texte)
    {
        if (string.IsNullOrWhiteSpace(satz?.Zeitprogramm)) return texte.ZeileZeitprogrammLeer;
        if (ZeitprogrammWerte(satz.Zeitprogramm) is not { } werte) return null;
        int laufend = werte.Count(w => w > 0), teilweise = werte.Count(w => w is > 0 and < 1);
        return teilweise > 0
            ? string.Format(CultureInfo.CurrentCulture, texte.ZeileZeitprogrammFaktoren, laufend, teilweise)
            : string.Format(CultureInfo.CurrentCulture, texte.ZeileZeitprogrammGepflegt, laufend);
    }

    /// <summary>Das Zeitprogramm als Text aus 168 Stundenfaktoren (invariant, durch Semikolon getrennt).</summary>
    public static string ZeitprogrammText(IReadOnlyList<double> werte)
    {
        if (werte is null || werte.Count != Kalenderwoche.LAENGE)
            throw new ArgumentException("Ein Zeitprogramm hat " + Kalenderwoche.LAENGE + " Stundenwerte.", nameof(werte));
        return string.Join(";", werte.Select(w => w.ToString("0.###", CultureInfo.InvariantCulture)));
    }

    /// <summary>
    /// Die Stunden der Woche, in denen eine Sperre fällt, während das Zeitprogramm den Erzeuger
    /// laufen lässt (Faktor über 0); 0 ohne lesbares Zeitprogramm.
    /// </summary>
    public static int UeberschneidungSperrzeit(IBetriebszeitenSatz? satz)
    {
        double[]? werte = ZeitprogrammWerte(satz?.Zeitprogramm);
        if (werte is null) return 0;
        bool[] gesperrt = Sperrstunden(satz!);
        int n = 0;
        for (int i = 0; i < werte.Length; i++)
            if (gesperrt[i] && werte[i] > 0) n++;
        return n;
    }

    /// <summary>
    /// Die gesperrten Stunden der Woche (Montag 0 Uhr zuerst). Ein Fenster sperrt jede Stunde,
    /// die es berührt, und reicht über Mitternacht in den Folgetag (nach Sonntag in den Montag);
    /// die einfache Sperrzeit sperrt täglich von Von bis vor Bis, mit Bis vor Von über Mitternacht.
    /// </summary>
    private static bool[] Sperrstunden(IBetriebszeitenSatz satz)
    {
        var gesperrt = new bool[Kalenderwoche.LAENGE];
        if (satz.Sperrfenster is { } fenster)
        {
            foreach (SperrfensterZeile f in fenster.Where(FensterGueltig))
                for (int tag = 0; tag < Kalenderwoche.TAGE; tag++)
                {
                    if (!f.GiltAm(tag)) continue;
                    double beginn = tag * Kalenderwoche.STUNDEN + f.VonH!.Value;
                    double ende = beginn + f.DauerH!.Value;
                    for (int s = (int)Math.Floor(beginn); s < ende; s++)
                        gesperrt[s % Kalenderwoche.LAENGE] = true;
                }
        }
        else if (satz.Sperrung && SperrzeitGueltig(satz))
        {
            int von = satz.SperrzeitVon!.Value % 24, bis = satz.SperrzeitBis!.Value % 24;
            int dauer = (bis - von + 24) % 24;
            for (int tag = 0; tag < Kalenderwoche.TAGE; tag++)
                for (int h = 0; h < dauer; h++)
                    gesperrt[(tag * Kalenderwoche.STUNDEN + von + h) % Kalenderwoche.LAENGE] = true;
        }
        return gesperrt;
    }

    /// <summary>Ob Zeitprogramm oder Sperre die Verfügbarkeit einschränken.</summary>
    private static bool Eingeschraenkt(IBetriebszeitenSatz satz) =>
        !string.IsNullOrWhiteSpace(satz.Zeitprogramm)
        || (satz.Sperrfenster is { } fenster ? fenster.Count > 0 : satz.Sperrung);

    private static bool FensterGueltig(SperrfensterZeile f) =>
        f.VonH is >= 0 and < 24 && f.DauerH is > 0 and <= 24;

    private static bool SperrzeitGueltig(IBetriebszeitenSatz satz) =>
        satz.SperrzeitVon is >= 0 and <= 24 && satz.SperrzeitBis is >= 0 and <= 24
        && satz.SperrzeitVon % 24 != satz.SperrzeitBis % 24;

    /// <summary>Liest das Zeitprogramm; gibt den Fehler zurück oder <c>null</c> (dann trägt <paramref name="werte"/> die Faktoren, ohne Zeitprogramm <c>null</c>).</summary>
    private static string? Lesen(string? text, string? bezeichner, out double[]? werte)
    {
        werte = null;
        if (string.IsNullOrWhiteSpace(text)) return null;
        string[] teile = text.Split(';');
        if (teile.Length != Kalenderwoche.LAENGE)
            return Meldung(Resource.SIMENG_AK2_ZEITPROGRAMM_WERTZAHL, bezeichner, teile.Length);
        var gelesen = new double[teile.Length];
        for (int i = 0; i < teile.Length; i++)
        {
            if (!double.TryParse(teile[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out gelesen[i])
                || !double.IsFinite(gelesen[i]))
                return Meldung(Resource.SIMENG_AK2_ZEITPROGRAMM_KEINE_ZAHL, bezeichner, i + 1);
            if (gelesen[i] is < 0 or > 1)
                return Meldung(Resource.SIMENG_AK2_ZEITPROGRAMM_WERT, bezeichner, i + 1);
        }
        werte = gelesen;
        return null;
    }

    private static string Meldung(string muster, string? bezeichner, int zahl) =>
        string.Format(CultureInfo.CurrentCulture, muster ?? "", bezeichner ?? "", zahl);
}
