using System;
using System.Collections.Generic;
using System.Linq;
using KiKern;

namespace WindowsFormsApplication1;

/// <summary>
/// Der Fahrplan eines Erzeugers in der Zusammenfassung — je Erzeuger, je Ladestrategie,
/// je Sperrung.
/// </summary>
internal sealed class FahrplanErzeugerZusammenfassung
{
    internal int IdAnlage { get; init; }
    internal string Bezeichner { get; init; } = "";
    internal int Typ { get; init; }
    internal bool Altfenster { get; init; }
    internal int AltfensterVon { get; init; }
    internal int AltfensterBis { get; init; }
    internal int WochenstundenAus { get; init; }
    internal int WochenstundenTeil { get; init; }
    internal bool ZeitprogrammGepflegt { get; init; }
    internal double? VorlaufMaxC { get; init; }
    internal double? AbschaltpunktC { get; init; }
    internal string Betriebsart { get; init; }
    internal bool Kaelteseite { get; init; }
    internal IReadOnlyList<Sperrfenster> Fenster { get; init; } = Array.Empty<Sperrfenster>();

    /// <summary>Der Erzeuger trägt einen Fahrplan: Ausstunden oder Teilstunden in der Woche,
    /// oder ein Abschaltpunkt.</summary>
    internal bool TraegtFahrplan
        => WochenstundenAus > 0 || WochenstundenTeil > 0
            || AbschaltpunktC is not null;
}

/// <summary>
/// Die Zusammenfassung der Erzeuger einer Heizung für die Datenbank und die Meldungen.
/// </summary>
internal sealed class FahrplanZusammenfassung
{
    internal IReadOnlyList<FahrplanErzeugerZusammenfassung> Erzeuger { get; init; }
        = Array.Empty<FahrplanErzeugerZusammenfassung>();
    internal string Fehler { get; init; }

    /// <summary>
    /// True as soon as one generator has off hours, part-load hours or a shutdown point.
    /// </summary>
    internal bool IrgendeinFahrplan => Erzeuger.Any(e => e.TraegtFahrplan);
}

/// <summary>
/// Die Verschränkung aus Sperrfenster und Wochenzeitprogramm eines Erzeugers.
/// </summary>
public sealed class Anlagenfahrplanmaske
{
    /// <summary>
    /// One year of 365 days at 24 hours each. Hour indices run from 0 to 8759, and there is no leap
    /// day.
    /// </summary>
    public const int STUNDEN = 8760;

    /// <summary>Die verschrankungsfrei frei an den Stunden — der Erzeuger fährt, wie er will.</summary>
    public static Anlagenfahrplanmaske Offen { get; } = new(null, null);

    private readonly Sperrprofil _sperre;
    private readonly Anlagenzeitprogramm _zeitprogramm;

    private Anlagenfahrplanmaske(Sperrprofil sperre, Anlagenzeitprogramm zeitprogramm)
    {
        _sperre = sperre;
        _zeitprogramm = zeitprogramm;
        // Without a blocking profile, no hour counts as blocked.
        GesperrteStunden = sperre?.GesperrteStunden ?? 0;
        // Without a time program, both counters stay 0, because every hour that is not blocked
        // runs at factor 1.
        if (zeitprogramm is null) return;
        for (int i = 0; i < STUNDEN; i++)
        {
            // Blocked hours are counted only in GesperrteStunden, so the three counters never
            // overlap and Wirkt does not count an hour twice.
            if (sperre?.Verdichter[i] is true) continue;
            double f = zeitprogramm.Faktor(i);
            // Written as !(f > 0) so that NaN and negative factors count as off hours, the same
            // way Faktor and Aus treat them.
            if (!(f > 0d)) ZeitprogrammAusStunden++;
            else if (f < 1d) TeilfaktorStunden++;
        }
    }

    /// <summary>Das Sperrfenster des Erzeugers.</summary>
    public Sperrprofil Sperrprofil => _sperre;

    /// <summary>Das datierte Zeitprogramm des Erzeugers — <see langword="null"/>, wo ohne
    /// Zeitprogramm gefahren wird.</summary>
    public Anlagenzeitprogramm Zeitprogramm => _zeitprogramm;

    public int GesperrteStunden { get; }
    public int ZeitprogrammAusStunden { get; }
    public int TeilfaktorStunden { get; }

    /// <summary>Das Sperrfenster wirkt im Jahr auf mindestens eine Stunde.</summary>
    public bool Wirkt => GesperrteStunden + ZeitprogrammAusStunden + TeilfaktorStunden > 0;

    /// <summary>Eine Stunde ist gesperrt.</summary>
    public bool Gesperrt(int stunde) => _sperre?.Gesperrt(stunde) is true;

    /// <summary>
    /// Der Hoechstleistungsfaktor an der Stunde — 0 am gesperrten, 1 im vollen Betrieb des
    /// Zeitprogramms, der Teilfaktor im datierten Programm.
    /// </summary>
    public double Faktor(int stunde)
    {
        if (Gesperrt(stunde)) return 0d;
        if (_zeitprogramm is null) return 1d;
        // Wraps any hour into 0..8759 before asking the program, negative ones included. For
        // example, -1 gives 8759 and 8760 gives 0.
        int h = ((stunde % STUNDEN) + STUNDEN) % STUNDEN;
        double f = _zeitprogramm.Faktor(h);
        // Clamps into 0..1, and NaN and negative values give 0. For example, 1.3 gives 1, 0.4
        // stays 0.4 and -0.2 gives 0.
        return f > 0d ? System.Math.Min(f, 1d) : 0d;
    }

    /// <summary>Der Erzeuger ist an der Stunde nicht in Betrieb.</summary>
    public bool Aus(int stunde) => !(Faktor(stunde) > 0d);

    /// <summary>
    /// Die Hoechstleistung an der Stunde — die Nennleistung mit der Stundenverfügbarkeit.
    /// </summary>
    public double Hoechstleistung(int stunde, double nennleistungKw)
        => Faktor(stunde) * nennleistungKw;

    /// <summary>
    /// Der Erzeuger fährt an der Stunde die Grenzlast — der Faktor liegt an der Schranke
    /// oder darüber.
    /// </summary>
    public bool BhkwLaeuft(int stunde, double grenzfaktor)
    {
        double f = Faktor(stunde);
        // Checking f > 0 first keeps an off hour from counting as running, even when the threshold
        // is 0 or below.
        return f > 0d && Rechenrand.SchwelleErreicht(f, grenzfaktor);
    }

    /// <summary>
    /// Das Sperrfenster über das Jahr — <see langword="null"/>, wo kein Sperrprofil
    /// vorliegt.
    /// </summary>
    public bool[] Sperrstunden() => _sperre is null ? null : (bool[])_sperre.Verdichter.Clone();

    /// <summary>
    /// Die Ausstunden über das Jahr — Sperrfenster und Zeitprogramm verschränkt,
    /// <see langword="null"/>, wo an keiner Stunde gefehlt wird.
    /// </summary>
    public bool[] AusStunden()
    {
        // Part-load hours alone produce no array, so callers get null both for an open mask and
        // for one with only reduced hours.
        if (GesperrteStunden + ZeitprogrammAusStunden == 0) return null;
        var aus = new bool[STUNDEN];
        for (int i = 0; i < STUNDEN; i++) aus[i] = Aus(i);
        return aus;
    }

    /// <summary>
    /// Die Fahrplanmaske aus dem Sperrfenster und dem datierten Zeitprogramm — ohne beide
    /// <see cref="Offen"/>.
    /// </summary>
    public static Anlagenfahrplanmaske Bilden(Sperrprofil sperre, Anlagenzeitprogramm zeitprogramm)
        => sperre is null && zeitprogramm is null ? Offen : new(sperre, zeitprogramm);

    /// <summary>Das Sperrfenster der Anlage.</summary>
    public static Sperrprofil SperrprofilDerAnlage(WErzeugerModel m, int wochentagSperrfenster)
    {
        if (m is null) return null;
        var fenster = Sperrprofil.Lesen(m.ID);
        // With neither legacy blocking nor stored windows there is no profile, so Bilden can
        // return the shared Offen instance.
        if (!m.Sperrung && fenster.Count == 0) return null;
        // The weekday offset is passed only when stored windows exist; otherwise it is 0.
        int wt = fenster.Count > 0 ? wochentagSperrfenster : 0;
        return Sperrprofil.Bilden(m.Sperrung, m.Sperrzeit_von, m.Sperrzeit_bis, fenster, wt);
    }

    /// <summary>
    /// Der Fahrplan eines Erzeugers — Sperrfenster und Zeitprogramm verschränkt;
    /// <see cref="Offen"/> ohne Erzeuger oder ohne Fahrplan.
    /// </summary>
    public static Anlagenfahrplanmaske AusAnlage(WErzeugerModel m, bool mitZeitprogramm,
        int wochentagSperrfenster, int wochentagZeitprogramm)
    {
        if (m is null) return Offen;
        Sperrprofil sperre = SperrprofilDerAnlage(m, wochentagSperrfenster);
        Anlagenzeitprogramm zeitprogramm = null;
        if (mitZeitprogramm && !string.IsNullOrWhiteSpace(m.Zeitprogramm))
        {
            // A weekday outside 0..6 falls back to 0.
            int wt = wochentagZeitprogramm is >= 0 and <= 6 ? wochentagZeitprogramm : 0;
            zeitprogramm = Anlagenzeitprogramm.Lesen(m.Zeitprogramm, m.Bezeichner, wt);
            // A program that is not maintained is dropped, and the plant then runs as if it had no
            // time program.
            if (!zeitprogramm.Gepflegt) zeitprogramm = null;
        }
        return Bilden(sperre, zeitprogramm);
    }
}
