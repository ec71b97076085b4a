using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Bausteine;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bearbeitung der Konditionierung. Dieser Teil überträgt den Kalender einer Größe an einem
/// Ort auf andere Größen und Orte: zuerst als Probe, die je Ziel sagt, was geschähe, dann als
/// Ausführung, die genau das schreibt.
/// </summary>
public sealed partial class KonditionierungBearbeitung
{
    /// <summary>Ob der Kalender übertragen werden kann: der Weg bietet das Setzen der Zuordnungen an.</summary>
    public bool MitUebertragung => Bietet(KonditionierungHandlung.ZuordnungSetzen);

    /// <summary>
    /// Die Probe einer Übertragung: je Ziel eine Zeile mit dem Weg, dem Befund (neu, ersetzt,
    /// unverändert, gesperrt mit Grund) und den Tagen und Betriebsstunden des neuen Kalenders. Eine
    /// Profilquelle gibt ihren Kalender aus der Woche des Profils (<see cref="Profilkalender"/>); ein
    /// Profilziel bekommt die neue Woche, gesperrt ist ein ausgeliefertes beim Überschreiben und jedes,
    /// wenn der Weg keine Profile schreibt. Nicht in Ordnung, wenn die Quelle keinen Kalender trägt.
    /// </summary>
    public KalenderUebertragungsergebnis UebertragungProbe(KalenderUebertragungsanfrage anfrage) =>
        Uebertragung(anfrage, out _, out _);

    /// <summary>
    /// Führt eine Übertragung aus, wie ihre Probe sie zeigt: jedes Ziel, das sich ändert, erhält
    /// den neuen Kalender als angelegten, alles als ein Schritt; ein Profilziel schreibt der Weg
    /// (<see cref="KonditionierungWeg.ProfilwocheSchreiben"/>). False, wenn die Probe nicht in
    /// Ordnung ist oder kein Ziel sich ändert.
    /// </summary>
    public bool UebertragungAusfuehren(KalenderUebertragungsanfrage anfrage)
    {
        var probe = Uebertragung(anfrage, out var neu, out var profile);
        if (!probe.Aendert)
            return false;
        foreach (var (auftrag, kalender) in profile)
        {
            if (Weg.ProfilwocheSchreiben!(auftrag.IdProfil, auftrag.Ueberschreiben, auftrag.NeuerName, auftrag.Groesse, kalender.Woche!) is { } fehler)
            {
                Melden?.Invoke(fehler, WarnStufe.Warnung);
                return false;
            }
        }
        if (profile.Count > 0)
            ProfileNeuLaden();
        if (neu.Count == 0)
            return true;
        Merken();
        _uebertragungsschritt = LetzteSchrittnummer;
        foreach (var (ort, kalender) in neu)
            KalenderAmOrtSetzen(ort, kalender);
        Geaendert();
        return true;
    }

    /// <summary>Die Probe mit den neuen Kalendern der Ziele, die sich ändern.</summary>
    private KalenderUebertragungsergebnis Uebertragung(KalenderUebertragungsanfrage anfrage,
        out List<(KonditionierungOrt Ort, KonditionierungKalender Kalender)> neu,
        out List<(KalenderProfilauftrag Auftrag, KonditionierungKalender Kalender)> profile)
    {
        neu = new List<(KonditionierungOrt, KonditionierungKalender)>();
        profile = new List<(KalenderProfilauftrag, KonditionierungKalender)>();
        var texte = new KalenderUebertragenTexte();
        if (anfrage == null)
            return KalenderUebertragungsergebnis.Fehler(texte.SperreAbgelehnt);
        var quelle = anfrage.QuellProfil is long qp ? Profilkalender(qp, anfrage.Quelle.Groesse) : KalenderAmOrt(anfrage.Quelle);
        if (quelle is not { Zustand: KonditionierungZustand.Angelegt })
            return KalenderUebertragungsergebnis.Fehler(texte.SperreWerteFehlen);

        var zeilen = new List<KalenderUebertragungszeile>();
        foreach (var ziel in anfrage.Ziele.Distinct())
        {
            var weg = Uebertragungsweg(anfrage.Quelle.Groesse, ziel.Groesse) ?? KalenderUebertragungsweg.NurStruktur;
            var (grund, meldung) = Zielsperre(anfrage, ziel, weg, texte);
            var bisher = KalenderAmOrt(ziel);
            if (grund != KalenderSperrgrund.Keiner)
            {
                zeilen.Add(Zeile(ziel, weg, KalenderUebertragungsbefund.Gesperrt, grund, meldung, null, bisher, anfrage.Teile));
                continue;
            }
            var kalender = Uebertragen(quelle, bisher, ziel, weg, anfrage);
            var befund = bisher is not { Zustand: KonditionierungZustand.Angelegt }
                ? KalenderUebertragungsbefund.Neu
                : GleicherKalender(bisher, kalender) ? KalenderUebertragungsbefund.Unveraendert : KalenderUebertragungsbefund.Replaziert;
            if (befund != KalenderUebertragungsbefund.Unveraendert)
                neu.Add((ziel, kalender));
            zeilen.Add(Zeile(ziel, weg, befund, KalenderSperrgrund.Keiner, "", kalender, bisher, anfrage.Teile));
        }
        foreach (var p in anfrage.Profilziele)
        {
            bool ausgeliefert = Profile().FirstOrDefault(x => x.Id == p.IdProfil)?.Ausgeliefert ?? true;
            var weg = Uebertragungsweg(anfrage.Quelle.Groesse, p.Groesse) ?? KalenderUebertragungsweg.NurStruktur;
            var bisher = Profilkalender(p.IdProfil, p.Groesse);
            // Das Profil trägt nur eine Woche: der neue Kalender ohne Woche ist nicht zu schreiben.
            var kalender = Uebertragen(quelle, bisher, new KonditionierungOrt(p.Groesse, null), weg, anfrage);
            var (grund, meldung) = ausgeliefert && p.Ueberschreiben ? (KalenderSperrgrund.AusgeliefertesProfil, texte.SperreAusgeliefert)
                : Weg.ProfilwocheSchreiben == null || kalender.Angabe != KonditionierungAngabe.Woche ? (KalenderSperrgrund.Abgelehnt, texte.SperreAbgelehnt)
                : (KalenderSperrgrund.Keiner, "");
            var befund = grund != KalenderSperrgrund.Keiner ? KalenderUebertragungsbefund.Gesperrt
                : !p.Ueberschreiben || bisher == null ? KalenderUebertragungsbefund.Neu
                : GleicheWoche(bisher.Woche, kalender.Woche) ? KalenderUebertragungsbefund.Unveraendert : KalenderUebertragungsbefund.Replaziert;
            if (befund is KalenderUebertragungsbefund.Neu or KalenderUebertragungsbefund.Replaziert)
                profile.Add((p, kalender));
            int stunden = befund == KalenderUebertragungsbefund.Gesperrt ? 0 : kalender.Woche!.Count(x => !double.IsNaN(x) && x > 0);
            zeilen.Add(new KalenderUebertragungszeile(null!, p.Ueberschreiben ? Profile().FirstOrDefault(x => x.Id == p.IdProfil)?.Name ?? "" : p.NeuerName ?? "",
                p.Groesse, weg, befund, grund, meldung, 0, stunden, Array.Empty<string>(), false, false));
        }
        return new KalenderUebertragungsergebnis(true, "", null, zeilen);
    }

    /// <summary>
    /// Warum ein Ziel nicht beschrieben werden kann: es ist die Quelle, der Ort ist gesperrt
    /// (<see cref="Uebertragungsortsperre"/>), oder Kühlen wird ohne Komfortwert zu Heizen.
    /// </summary>
    private (KalenderSperrgrund Grund, string Meldung) Zielsperre(KalenderUebertragungsanfrage anfrage, KonditionierungOrt ziel,
        KalenderUebertragungsweg weg, KalenderUebertragenTexte texte)
    {
        if (ziel == anfrage.Quelle && anfrage.QuellProfil == null)
            return (KalenderSperrgrund.ZielIstQuelle, texte.SperreZielIstQuelle);
        int? zone = ziel.Zone is long z ? (int)z : null;
        if (Uebertragungsortsperre(zone, ziel.Groesse) is { } sperre)
        {
            var grund = sperre == texte.SperreZoneFehlt ? KalenderSperrgrund.ZoneFehlt
                : sperre == texte.SperreUnbeheizt ? KalenderSperrgrund.UnbeheizteZone
                : KalenderSperrgrund.OhneKuehlbetrieb;
            return (grund, sperre);
        }
        if (weg == KalenderUebertragungsweg.KuehlenZuHeizen && (anfrage.Teile & KalenderUebertragungsteil.Werte) != 0
            && anfrage.Komfort is null)
            return (KalenderSperrgrund.WerteFehlen, texte.SperreWerteFehlen);
        return (KalenderSperrgrund.Keiner, "");
    }

    /// <summary>Die Zeile eines Ziels: Tage mit eigener Periode und Betriebsstunden der Woche des neuen Kalenders.</summary>
    private KalenderUebertragungszeile Zeile(KonditionierungOrt ziel, KalenderUebertragungsweg weg, KalenderUebertragungsbefund befund,
        KalenderSperrgrund grund, string meldung, KonditionierungKalender? neu, KonditionierungKalender? bisher, KalenderUebertragungsteil teile)
    {
        var raster = Raster;
        int tage = neu == null ? 0 : Enumerable.Range(1, JAHRESTAGE).Count(t => neu.Perioden.Any(p => Liegt(p, t, raster)));
        int stunden = neu != null && Stundenwerte(neu) is { } w ? w.Count(x => !double.IsNaN(x) && x > 0) : 0;
        // Was am Ziel bleibt: die Feiertage, wenn die Struktur nicht übertragen wird, und die
        // Ferien, wenn sie nicht übertragen werden.
        var bleibt = (bisher?.Perioden ?? Array.Empty<KonditionierungPeriode>())
            .Where(p => p.Art == KonditionierungPeriodenart.Ferien ? (teile & KalenderUebertragungsteil.Ferien) == 0
                : (teile & KalenderUebertragungsteil.Struktur) == 0)
            .Select(p => p.Name).Distinct().ToList();
        var zelle = ZelleAmOrt(ziel, KonditionierungZeile.Nacht);
        bool ferienAbgelehnt = (teile & KalenderUebertragungsteil.Ferien) != 0 && ziel.Zone != null;
        string name = ziel.Zone is long z
            ? Arbeit.Zonen.FirstOrDefault(x => x.Id == z)?.Bezeichner ?? ""
            : Arbeit.Stand.Name;
        return new KalenderUebertragungszeile(ziel, name, ziel.Groesse, weg, befund, grund, meldung, tage, stunden, bleibt,
            zelle is { Leer: false }, ferienAbgelehnt);
    }

    /// <summary>
    /// Der neue Kalender eines Ziels: die Struktur (Perioden ohne Ferien) aus der Quelle, die Woche
    /// nach dem Weg (dieselbe Größe und Geräte/Personen mit Werten; Heizen und Kühlen ineinander
    /// mit Komfort- und Absenkwert; die Zeitstruktur mit dem Wert des Ziels), die Ferien aus der
    /// Quelle, wo sie gewählt sind und das Ziel das Gebäude ist. Was nicht übertragen wird, bleibt
    /// wie am Ziel.
    /// </summary>
    private KonditionierungKalender Uebertragen(KonditionierungKalender quelle, KonditionierungKalender? bisher,
        KonditionierungOrt ziel, KalenderUebertragungsweg weg, KalenderUebertragungsanfrage anfrage)
    {
        var teile = anfrage.Teile;
        var k = bisher?.Kopie() ?? new KonditionierungKalender();
        k.Zustand = KonditionierungZustand.Angelegt;
        bool mitWerten = weg is KalenderUebertragungsweg.GleicheGroesse or KalenderUebertragungsweg.GeraetePersonen;
        var ferienZiel = k.Perioden.Where(p => p.Art == KonditionierungPeriodenart.Ferien).ToList();
        var rest = k.Perioden.Where(p => p.Art != KonditionierungPeriodenart.Ferien).ToList();
        if ((teile & KalenderUebertragungsteil.Struktur) != 0)
        {
            rest = quelle.Perioden.Where(p => p.Art != KonditionierungPeriodenart.Ferien).Select(p =>
            {
                var n = p.Kopie();
                if (!mitWerten && (teile & KalenderUebertragungsteil.Werte) == 0 && n.Angabe == KonditionierungAngabe.Wert)
                    n.Angabe = KonditionierungAngabe.WieWochentag;
                n.IdWoche = null;
                return n;
            }).ToList();
        }
        if ((teile & KalenderUebertragungsteil.Ferien) != 0 && ziel.Zone == null)
            ferienZiel = quelle.Perioden.Where(p => p.Art == KonditionierungPeriodenart.Ferien).Select(p => p.Kopie()).ToList();
        int rang = rest.Count == 0 ? 0 : rest.Max(p => p.Rang);
        foreach (var f in ferienZiel.Where(f => rest.Any(p => p.Rang == f.Rang)))
            f.Rang = ++rang;
        k.Perioden = rest.Concat(ferienZiel).OrderBy(p => p.Rang).ToList();

        if ((teile & (KalenderUebertragungsteil.Zeitfenster | KalenderUebertragungsteil.Werte)) != 0
            && Stundenwerte(quelle) is { } qw)
        {
            double[]? woche = weg switch
            {
                KalenderUebertragungsweg.GleicheGroesse or KalenderUebertragungsweg.GeraetePersonen
                    => (teile & KalenderUebertragungsteil.Werte) != 0 ? qw.ToArray() : Zeitstruktur(qw, k),
                KalenderUebertragungsweg.HeizenZuKuehlen or KalenderUebertragungsweg.KuehlenZuHeizen
                    => (teile & KalenderUebertragungsteil.Werte) != 0 && anfrage.Komfort is double komfort
                        ? qw.Select(x => !double.IsNaN(x) && x > 0 ? komfort : anfrage.AbsenkungAus ? double.NaN : anfrage.Absenkung ?? double.NaN).ToArray()
                        : Zeitstruktur(qw, k),
                KalenderUebertragungsweg.Zeitstruktur => Zeitstruktur(qw, k),
                _ => null,
            };
            if (woche != null)
            {
                k.Woche = woche;
                k.Angabe = KonditionierungAngabe.Woche;
            }
        }
        return k;
    }

    /// <summary>
    /// Die Zeitstruktur einer Quellwoche mit den Werten des Ziels: wo die Quelle über null liegt,
    /// der Wert der Stunde des Ziels, sonst sein Grundwert; sonst aus. Ohne Wert des Ziels null.
    /// </summary>
    private static double[]? Zeitstruktur(double[] quelle, KonditionierungKalender ziel)
    {
        var eigen = Stundenwerte(ziel);
        double? grund = ziel is { Angabe: KonditionierungAngabe.Wert, Wert: double w } ? w : null;
        if (eigen == null && grund == null)
            return null;
        var woche = new double[WOCHENSTUNDEN];
        for (int h = 0; h < WOCHENSTUNDEN; h++)
        {
            double e = eigen?[h] ?? double.NaN;
            woche[h] = !double.IsNaN(quelle[h]) && quelle[h] > 0 ? (!double.IsNaN(e) ? e : grund ?? double.NaN) : double.NaN;
        }
        return woche;
    }

    /// <summary>Ob zwei Kalender dasselbe sagen: Angabe, Wert, Woche, Perioden und benannte Wochen.</summary>
    private static bool GleicherKalender(KonditionierungKalender a, KonditionierungKalender b) =>
        a.Zustand == b.Zustand && a.Angabe == b.Angabe && Nullable.Equals(a.Wert, b.Wert) && GleicheWoche(a.Woche, b.Woche)
        && GleichePerioden(a.Perioden, b.Perioden) && a.Wochen.SequenceEqual(b.Wochen);

    /// <summary>
    /// Der Kalender eines Nutzungsprofils für eine Größe, wie das Profil ihn trägt: seine Woche über den
    /// Weg (Nutzungstage und Nutzungszeit), in den genutzten Stunden der Tageswert der Größe (ohne ihn der
    /// Nennwert), sonst der Wert außerhalb der Nutzung (aus: keiner; ohne Wert wie am Tag). Null, wenn der
    /// Weg das Profil nicht liest oder das Profil die Größe nicht belegt.
    /// </summary>
    private KonditionierungKalender? Profilkalender(long id, KonditionierungGroesse g)
    {
        if (!MitWeg || Weg.Profilwoche?.Invoke(id) is not { Length: WOCHENSTUNDEN } genutzt
            || Weg.ProfilLesen?.Invoke(id)?.Spalte(g) is not { } s || (s.Tag.Wert ?? s.Nennwert.Wert) is not double tag)
            return null;
        double nacht = s.Nacht.Aus ? double.NaN : s.Nacht.Wert ?? tag;
        return new KonditionierungKalender
        {
            Zustand = KonditionierungZustand.Angelegt, Angabe = KonditionierungAngabe.Woche,
            Woche = genutzt.Select(x => x > 0 ? tag : nacht).ToArray(),
        };
    }

    /// <summary>Die Konditionierung eines Orts: ohne Zone die des Gebäudes, in dieser Bearbeitung die bearbeitete.</summary>
    private KonditionierungDaten? DatenAmOrt(long? zone) => zone is long z
        ? Arbeit.Zonen.FirstOrDefault(x => x.Id == z)?.Konditionierung
        : Arbeit.Stand.Konditionierung;

    /// <summary>Der eigene Kalender einer Größe an einem Ort; null ohne.</summary>
    private KonditionierungKalender? KalenderAmOrt(KonditionierungOrt ort) => DatenAmOrt(ort.Zone)?.Spalte(ort.Groesse)?.Kalender;

    /// <summary>Die eigene Zelle einer Größe an einem Ort; null ohne.</summary>
    private KonditionierungZelle? ZelleAmOrt(KonditionierungOrt ort, KonditionierungZeile z) => DatenAmOrt(ort.Zone)?.Spalte(ort.Groesse)?.Zelle(z);

    /// <summary>
    /// Setzt den Kalender einer Größe an einem Ort; die Spalten der Daten werden mit ihm neu
    /// gebildet, die Fassung zählt hoch.
    /// </summary>
    private void KalenderAmOrtSetzen(KonditionierungOrt ort, KonditionierungKalender kalender)
    {
        var zone = ort.Zone is long z ? Arbeit.Zonen.FirstOrDefault(x => x.Id == z) : null;
        if (ort.Zone != null && zone == null)
            return;
        var d = (zone != null ? zone.Konditionierung : Arbeit.Stand.Konditionierung) ?? new KonditionierungDaten();
        var spalten = new Dictionary<KonditionierungGroesse, KonditionierungSpalte>();
        foreach (var g in Enum.GetValues<KonditionierungGroesse>())
        {
            if (d.Spalte(g) is { } s)
                spalten[g] = s;
        }
        var spalte = d.Spalte(ort.Groesse)?.Kopie() ?? new KonditionierungSpalte();
        spalte.Kalender = kalender;
        spalten[ort.Groesse] = spalte;
        var ersatz = new KonditionierungDaten(spalten) { Fassung = d.Fassung + 1, Wochenendtage = d.Wochenendtage };
        if (zone != null)
            zone.Konditionierung = ersatz;
        else
            Arbeit.Stand.Konditionierung = ersatz;
    }
}
