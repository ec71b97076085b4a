using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Bausteine;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bearbeitung der Konditionierung. Dieser Teil gibt das Kalendermodell des
/// Kalenderabschnitts: die Ansicht eines Kalenders (Wochenprofile, Zuordnungen, Ferien, Tagarten
/// des Jahres), die Zuordnungen der Zeiträume und Feiertage über mehrere Größen, die benannten
/// Wochen und ihr Pinseln und Kopieren, das Kopieren eines Monats und die Ferienliste der Ebene.
/// </summary>
public sealed partial class KonditionierungBearbeitung
{
    private const int TAGSTUNDEN = 24;

    // ------------------------------------------------------------------ Ansicht

    /// <summary>Das Kalenderraster des Bezugsjahrs des Wegs; ohne Bezugsjahr das der Vorgabe.</summary>
    private Gemeinjahrkalender Raster =>
        Gemeinjahrkalender.AusJahr(Weg.Bezugsjahr ?? Konditionierungdatenweg.BEZUGSJAHR_VORGABE);

    /// <summary>
    /// Die Ansicht des wirkenden Kalenders einer Größe für den Kalenderabschnitt: die
    /// Wochenprofile (Standardwoche, die Wochen der Perioden, die benannten Wochen), die
    /// Zuordnungen (Perioden ohne Ferien, je mit den angelegten Größen, die sie teilen), die
    /// Ferien, die Feiertage und die Art jedes Tags im Jahr. Null ohne Kalender.
    /// </summary>
    public KalenderAnsicht? Kalenderansicht(KonditionierungGroesse g)
    {
        if (Kalender(g) is not { } k)
            return null;
        var raster = Raster;
        var profile = new List<KalenderWochenprofil>
        {
            new(null, Texte.LabelStandardwoche, Stundenwerte(k) ?? Leerwoche()),
        };
        profile.AddRange(k.Perioden
            .Where(p => p.Angabe == KonditionierungAngabe.Woche && p.IdWoche == null && p.Woche is { Length: WOCHENSTUNDEN })
            .OrderBy(p => p.Rang)
            .Select(p => new KalenderWochenprofil(p.Rang, p.Name, p.Woche!.ToArray())));
        profile.AddRange(k.Wochen.Select(w => new KalenderWochenprofil(null, w.Name, w.Werte.ToArray(), w.Id)));

        var zuordnungen = k.Perioden
            .Where(p => p.Art != KonditionierungPeriodenart.Ferien)
            .OrderBy(p => p.Rang)
            .Select(p => Zuordnungszeile(g, p, raster))
            .ToList();
        var ferien = Ferienzeilen(k);
        var wochenende = MatrixWochenendtage;
        string? land = string.IsNullOrWhiteSpace(Arbeit.Stand.Feiertagsland) ? null : Arbeit.Stand.Feiertagsland.Trim();
        var landregeln = Landesfeiertage.Bekannt(land) ? Landesfeiertage.Regeln(land).Except(Feiertage.Regeln).ToList() : new List<string>();
        var tage = new List<JahreskalenderTag>(JAHRESTAGE);
        var band = new List<KalenderBandabschnitt>();
        for (int tag = 1; tag <= JAHRESTAGE; tag++)
        {
            var (typ, periode) = Tagtyp(k, tag, raster, wochenende);
            tage.Add(typ);
            var art = Bandart(periode, typ.Art == JahreskalenderTagtyp.Wochenendtag);
            var schluessel = periode is { Art: not KonditionierungPeriodenart.Ferien } ? Schluessel(periode, raster) : null;
            if (band.Count > 0 && band[^1] is var letzter && letzter.Art == art && letzter.Quelle == typ.Quelle && letzter.Schluessel == schluessel)
                band[^1] = letzter with { Ende = tag };
            else
                band.Add(new KalenderBandabschnitt(tag, tag, art, typ.Quelle, schluessel!));
        }
        return new KalenderAnsicht
        {
            Profile = profile,
            Zuordnungen = zuordnungen,
            Ferien = ferien,
            Band = band,
            Rangwarnungen = Rangwarnungen(g, zuordnungen),
            Feiertagsland = land,
            Feiertagslaender = Landesfeiertage.BUNDESLAENDER,
            Landesregeln = landregeln.Select(Regelname).ToList(),
            Wochenendtage = wochenende,
            Feiertage = Feiertagsregeln.Select(f => new KalenderFeiertag(f.Regel, f.Name, Feiertage.Jahrestag(f.Regel, raster), false))
                .Concat(landregeln.Select(r => new KalenderFeiertag(r, Regelname(r), Feiertage.Jahrestag(r, raster), true)))
                .ToList(),
            Tagtypen = tage,
            WochentagErsterJanuar = Weg.WochentagJan1 ?? raster.W0,
        };
    }

    /// <summary>Die Art eines Bandabschnitts: die der Periode, die ihn trägt, sonst Wochenende oder Grundwoche.</summary>
    private static KalenderTagart Bandart(KonditionierungPeriode? p, bool wochenende) => p switch
    {
        null => wochenende ? KalenderTagart.Wochenende : KalenderTagart.Grundwoche,
        { Art: KonditionierungPeriodenart.Ferien } => KalenderTagart.Ferien,
        { Art: KonditionierungPeriodenart.Feiertag } => KalenderTagart.Feiertag,
        { Von: int von, Bis: int bis } when von == bis => KalenderTagart.Einzeltag,
        _ => KalenderTagart.Zeitraum,
    };

    /// <summary>
    /// Die Warnungen über gemeinsame Zuordnungen, deren Rangfolge in einer anderen Größe umgekehrt
    /// ist: die erste liegt in dieser Größe über der zweiten, in der anderen unter ihr.
    /// </summary>
    private static List<KalenderRangwarnung> Rangwarnungen(KonditionierungGroesse g, IReadOnlyList<KalenderZuordnungszeile> zeilen)
    {
        var warnungen = new List<KalenderRangwarnung>();
        foreach (var a in zeilen)
        {
            foreach (var b in zeilen.Where(b => b != a && a.Raenge[g] > b.Raenge[g]))
            {
                foreach (var andere in a.GiltFuer.Where(x => x != g && b.Raenge.ContainsKey(x) && a.Raenge[x] < b.Raenge[x]))
                    warnungen.Add(new KalenderRangwarnung(a.Schluessel.Name, b.Schluessel.Name, g, andere));
            }
        }
        return warnungen;
    }

    /// <summary>Die Woche, in der jede Stunde aus ist.</summary>
    private static double[] Leerwoche() => Enumerable.Repeat(double.NaN, WOCHENSTUNDEN).ToArray();

    /// <summary>Die Ferien eines Kalenders als Zeilen des Ferienbands, nach Beginn.</summary>
    private static List<KalenderFerienzeile> Ferienzeilen(KonditionierungKalender k) => k.Perioden
        .Where(p => p.Art == KonditionierungPeriodenart.Ferien && p.Von is int && p.Bis is int)
        .OrderBy(p => p.Von)
        .Select(p => new KalenderFerienzeile(p.Name, p.Von!.Value, p.Bis!.Value))
        .ToList();

    /// <summary>Der Schlüssel einer Periode: Name und Tage, ein Feiertag mit seiner Regel an seinem Tag.</summary>
    private static KalenderZeilenschluessel Schluessel(KonditionierungPeriode p, Gemeinjahrkalender raster)
    {
        if (p.Art == KonditionierungPeriodenart.Feiertag && p.Feiertagsregel is { } regel)
        {
            int tag = Feiertage.Jahrestag(regel, raster);
            return new KalenderZeilenschluessel(p.Name, tag, tag, regel);
        }
        return new KalenderZeilenschluessel(p.Name, p.Von ?? 0, p.Bis ?? 0);
    }

    /// <summary>Ob eine Periode die Zuordnung des Schlüssels trägt: ein Feiertag nach seiner Regel, sonst nach Name und Tagen.</summary>
    private static bool Traegt(KonditionierungPeriode p, KalenderZeilenschluessel s) => s.IstFeiertag
        ? p.Art == KonditionierungPeriodenart.Feiertag && string.Equals(p.Feiertagsregel, s.Feiertagsregel, StringComparison.Ordinal)
        : p.Art != KonditionierungPeriodenart.Feiertag && p.Art != KonditionierungPeriodenart.Ferien
          && string.Equals(p.Name, s.Name, StringComparison.Ordinal) && p.Von == s.Beginn && p.Bis == s.Ende;

    /// <summary>Die Zuordnungszeile einer Periode, mit den angelegten Größen, deren Kalender dieselbe Zuordnung tragen.</summary>
    private KalenderZuordnungszeile Zuordnungszeile(KonditionierungGroesse g, KonditionierungPeriode p, Gemeinjahrkalender raster)
    {
        var s = Schluessel(p, raster);
        var raenge = new Dictionary<KonditionierungGroesse, int> { [g] = p.Rang };
        foreach (var a in AngelegteGroessen.Where(a => a != g))
        {
            if (Spalte(a)?.Kalender.Perioden.FirstOrDefault(q => Traegt(q, s)) is { } q)
                raenge[a] = q.Rang;
        }
        var gilt = KonditionierungDaten.Alle.Where(raenge.ContainsKey).ToList();
        int maske = gilt.Aggregate(0, (m, a) => m | 1 << (int)a);
        var k = Kalender(g)!;
        return new KalenderZuordnungszeile(s, s.Beginn, gilt, raenge, Wirkung(p, k), false, maske, gilt.Count > 1, p.IdWoche);
    }

    /// <summary>Die Wirkung einer Periode: aus, wie ein Wochentag, ein Wert oder ein Wochenprofil (mit dem Namen der Woche).</summary>
    private static KalenderWirkungsangabe Wirkung(KonditionierungPeriode p, KonditionierungKalender k) => p.Angabe switch
    {
        KonditionierungAngabe.Aus => KalenderWirkungsangabe.Abgeschaltet,
        KonditionierungAngabe.WieWochentag => new KalenderWirkungsangabe(KalenderWirkung.WieWochentag, null, p.WieWochentag ?? 7),
        KonditionierungAngabe.Woche => new KalenderWirkungsangabe(KalenderWirkung.Wochenprofil,
            k.Wochen.FirstOrDefault(w => w.Id == p.IdWoche)?.Name ?? p.Name),
        _ => new KalenderWirkungsangabe(KalenderWirkung.Wert, null, 7, p.Wert),
    };

    /// <summary>
    /// Die Art eines Tags (1–365): Werktag oder Wochenende nach dem Wochentag, darüber die Ferien
    /// und die Perioden in der Folge ihres Rangs; ein Feiertag zählt als Feiertag. Dazu die
    /// Periode, die am Tag gilt; null ohne.
    /// </summary>
    private static (JahreskalenderTag Tag, KonditionierungPeriode? Periode) Tagtyp(KonditionierungKalender k, int tag,
        Gemeinjahrkalender raster, IReadOnlyList<int> wochenende)
    {
        KonditionierungPeriode? traeger = null;
        int wochentag = (raster.W0 + tag - 1) % 7;
        var art = wochenende.Contains(wochentag) ? JahreskalenderTagtyp.Wochenendtag : JahreskalenderTagtyp.Werktag;
        string quelle = "";
        foreach (var p in k.Perioden.OrderBy(p => p.Art == KonditionierungPeriodenart.Ferien ? int.MinValue : p.Rang))
        {
            if (!Liegt(p, tag, raster))
                continue;
            quelle = p.Name;
            traeger = p;
            art = p.Art switch
            {
                KonditionierungPeriodenart.Feiertag => JahreskalenderTagtyp.Feiertag,
                KonditionierungPeriodenart.Ferien => JahreskalenderTagtyp.Ferien,
                _ => p.Angabe switch
                {
                    KonditionierungAngabe.Aus => JahreskalenderTagtyp.Aus,
                    KonditionierungAngabe.WieWochentag when p.WieWochentag == 7 => JahreskalenderTagtyp.WieSonntag,
                    KonditionierungAngabe.WieWochentag when p.WieWochentag == 6 => JahreskalenderTagtyp.WieSamstag,
                    _ => JahreskalenderTagtyp.Ausnahme,
                },
            };
        }
        return (new JahreskalenderTag(tag, art, quelle), traeger);
    }

    /// <summary>Ob eine Periode den Tag deckt: ein Feiertag seinen Tag, ein Zeitraum von–bis (über den Jahreswechsel, wo bis vor von liegt).</summary>
    private static bool Liegt(KonditionierungPeriode p, int tag, Gemeinjahrkalender raster)
    {
        if (p.Art == KonditionierungPeriodenart.Feiertag)
            return p.Feiertagsregel is { } r && Feiertage.Jahrestag(r, raster) == tag;
        if (p.Von is not int von || p.Bis is not int bis)
            return false;
        return von <= bis ? tag >= von && tag <= bis : tag >= von || tag <= bis;
    }

    // -------------------------------------------------------------- Zuordnungen

    /// <summary>
    /// Setzt eine Zuordnung (Zeitraum oder Feiertag mit ihrer Wirkung) in den Kalendern der
    /// gewählten Größen und entfernt sie (und die alte Zuordnung) aus denen der übrigen angelegten.
    /// Eine Größe behält den Rang der Periode, die sie schon trug, sonst kommt sie zuoberst. Ein
    /// Wochenprofil nimmt die benannte Woche des Namens, sonst die Woche der Periode gleichen
    /// Namens, sonst die Standardwoche der Größe. False, wenn keine gewählte Größe angelegt und frei
    /// ist, der Schlüssel keinen Namen oder keine Tage im Gemeinjahr hat oder sich nichts ändert.
    /// </summary>
    public bool ZuordnungSetzen(KalenderZeilenschluessel? alt, KalenderZeilenschluessel neu,
        KalenderWirkungsangabe wirkung, IReadOnlyList<KonditionierungGroesse> groessen)
    {
        if (neu == null || wirkung == null || string.IsNullOrWhiteSpace(neu.Name))
            return false;
        if (!neu.IstFeiertag && (neu.Beginn is < 1 or > JAHRESTAGE || neu.Ende is < 1 or > JAHRESTAGE))
            return false;
        var gewaehlt = (groessen ?? Array.Empty<KonditionierungGroesse>()).Where(g => Angelegt(g) && Kartensperre(g) == null).ToHashSet();
        if (gewaehlt.Count == 0)
            return false;
        var neuePerioden = new Dictionary<KonditionierungGroesse, List<KonditionierungPeriode>>();
        foreach (var g in AngelegteGroessen.Where(g => Kartensperre(g) == null))
        {
            var k = Spalte(g)!.Kalender;
            var liste = k.Perioden.Select(p => p.Kopie()).ToList();
            var bisher = liste.FirstOrDefault(p => Traegt(p, neu)) ?? (alt != null ? liste.FirstOrDefault(p => Traegt(p, alt)) : null);
            liste.RemoveAll(p => Traegt(p, neu) || alt != null && Traegt(p, alt));
            if (gewaehlt.Contains(g))
            {
                var periode = Zuordnungsperiode(neu, wirkung, k);
                periode.Rang = bisher?.Rang ?? (liste.Count == 0 ? 1 : liste.Max(p => p.Rang) + 1);
                periode.Eigenband = bisher?.Eigenband ?? true;
                periode.Matrixbereich = bisher?.Matrixbereich ?? false;
                liste.Add(periode);
            }
            neuePerioden[g] = liste.OrderBy(p => p.Rang).ToList();
        }
        return PeriodenAllerSetzen(neuePerioden);
    }

    /// <summary>Die Periode einer Zuordnung im Kalender einer Größe.</summary>
    private KonditionierungPeriode Zuordnungsperiode(KalenderZeilenschluessel s, KalenderWirkungsangabe w, KonditionierungKalender k)
    {
        var p = new KonditionierungPeriode
        {
            Name = s.Name.Trim(),
            Art = s.IstFeiertag ? KonditionierungPeriodenart.Feiertag : KonditionierungPeriodenart.Zeitraum,
            Von = s.IstFeiertag ? null : s.Beginn,
            Bis = s.IstFeiertag ? null : s.Ende,
            Feiertagsregel = s.Feiertagsregel,
        };
        switch (w.Wirkung)
        {
            case KalenderWirkung.Aus:
                p.Angabe = KonditionierungAngabe.Aus;
                break;
            case KalenderWirkung.WieSonntag:
                p.Angabe = KonditionierungAngabe.WieWochentag;
                p.WieWochentag = 7;
                break;
            case KalenderWirkung.WieWochentag:
                p.Angabe = KonditionierungAngabe.WieWochentag;
                p.WieWochentag = w.Wochentag is >= 1 and <= 7 ? w.Wochentag : 7;
                break;
            case KalenderWirkung.Wert:
                p.Angabe = w.Wert is null ? KonditionierungAngabe.Aus : KonditionierungAngabe.Wert;
                p.Wert = w.Wert;
                break;
            default:
                p.Angabe = KonditionierungAngabe.Woche;
                if (k.Wochen.FirstOrDefault(x => string.Equals(x.Name, w.Profil, StringComparison.Ordinal)) is { } benannt)
                {
                    p.IdWoche = benannt.Id;
                    p.Woche = benannt.Werte.ToArray();
                }
                else
                {
                    p.Woche = k.Perioden.FirstOrDefault(x => x.Woche != null && string.Equals(x.Name, w.Profil, StringComparison.Ordinal))?.Woche?.ToArray()
                        ?? Stundenwerte(k)?.ToArray() ?? Leerwoche();
                }
                break;
        }
        return p;
    }

    /// <summary>
    /// Löscht eine Zuordnung aus den Kalendern aller angelegten, freien Größen. False, wenn keine
    /// sie trägt.
    /// </summary>
    public bool ZuordnungLoeschen(KalenderZeilenschluessel schluessel)
    {
        if (schluessel == null)
            return false;
        var neuePerioden = new Dictionary<KonditionierungGroesse, List<KonditionierungPeriode>>();
        foreach (var g in AngelegteGroessen.Where(g => Kartensperre(g) == null))
        {
            var liste = Spalte(g)!.Kalender.Perioden.ToList();
            if (liste.RemoveAll(p => Traegt(p, schluessel)) > 0)
                neuePerioden[g] = liste;
        }
        return neuePerioden.Count > 0 && PeriodenAllerSetzen(neuePerioden);
    }

    /// <summary>
    /// Setzt die Perioden mehrerer Größen als ein Schritt. False, wenn sich an keiner etwas
    /// ändert (dann ist nichts gemerkt).
    /// </summary>
    private bool PeriodenAllerSetzen(IReadOnlyDictionary<KonditionierungGroesse, List<KonditionierungPeriode>> perioden)
    {
        var geaendert = perioden.Where(e => !GleichePerioden(Spalte(e.Key)!.Kalender.Perioden, e.Value)).ToList();
        if (geaendert.Count == 0)
            return false;
        Merken();
        foreach (var e in geaendert)
            SpalteAngelegt(e.Key).Kalender.Perioden = e.Value;
        Geaendert();
        return true;
    }

    /// <summary>Ob zwei Periodenlisten dasselbe sagen.</summary>
    private static bool GleichePerioden(IReadOnlyList<KonditionierungPeriode> a, IReadOnlyList<KonditionierungPeriode> b) =>
        a.Count == b.Count && a.Zip(b).All(x => GleichePeriode(x.First, x.Second));

    private static bool GleichePeriode(KonditionierungPeriode a, KonditionierungPeriode b) =>
        a.Name == b.Name && a.Art == b.Art && a.Von == b.Von && a.Bis == b.Bis && a.Feiertagsregel == b.Feiertagsregel
        && a.Angabe == b.Angabe && Nullable.Equals(a.Wert, b.Wert) && a.WieWochentag == b.WieWochentag && a.Rang == b.Rang
        && a.Eigenband == b.Eigenband && a.Matrixbereich == b.Matrixbereich && a.IdWoche == b.IdWoche
        && GleicheWoche(a.Woche, b.Woche);

    private static bool GleicheWoche(double[]? a, double[]? b) =>
        a == null ? b == null : b != null && a.Length == b.Length && a.Zip(b).All(x => x.First.Equals(x.Second));

    // ------------------------------------------------------------------ Ferien

    /// <summary>
    /// Setzt die Ferien der Ebene: sie gelten für jede angelegte Größe, deren Karte frei ist, und
    /// ersetzen dort die bisherigen Ferien. False in einer Zone (sie hat die Ferien des Gebäudes),
    /// mit einer Zeile ohne Namen oder mit Tagen außerhalb des Gemeinjahrs, ohne angelegte Größe
    /// oder wenn sich nichts ändert.
    /// </summary>
    public bool FerienlisteSetzen(IReadOnlyList<KalenderFerienzeile> ferien)
    {
        if (IstZone || ferien == null || ferien.Any(f => f == null || string.IsNullOrWhiteSpace(f.Name)
            || f.Beginn is < 1 or > JAHRESTAGE || f.Ende is < 1 or > JAHRESTAGE))
            return false;
        var neuePerioden = new Dictionary<KonditionierungGroesse, List<KonditionierungPeriode>>();
        foreach (var g in AngelegteGroessen.Where(g => Kartensperre(g) == null))
        {
            var k = Spalte(g)!.Kalender;
            var liste = k.Perioden.Where(p => p.Art != KonditionierungPeriodenart.Ferien).ToList();
            int rang = liste.Count == 0 ? 0 : liste.Max(p => p.Rang);
            foreach (var f in ferien)
            {
                liste.Add(new KonditionierungPeriode
                {
                    Name = f.Name.Trim(),
                    Art = KonditionierungPeriodenart.Ferien,
                    Von = f.Beginn,
                    Bis = f.Ende,
                    Angabe = KonditionierungAngabe.WieWochentag,
                    WieWochentag = 7,
                    Rang = ++rang,
                });
            }
            neuePerioden[g] = liste.OrderBy(p => p.Rang).ToList();
        }
        return neuePerioden.Count > 0 && PeriodenAllerSetzen(neuePerioden);
    }

    // ------------------------------------------------------------------ Wochen

    /// <summary>
    /// Die Werte des Wochenprofils einer Größe: der benannten Woche mit der Nummer, sonst der
    /// Periode mit dem Rang, sonst der Standardwoche; null, wo es das Profil nicht gibt.
    /// </summary>
    public double[]? Vorschauwoche(KonditionierungGroesse g, int? rang = null, long? idWoche = null)
    {
        if (Kalender(g) is not { } k)
            return null;
        if (idWoche is long id)
            return k.Wochen.FirstOrDefault(w => w.Id == id)?.Werte.ToArray();
        if (rang is int r)
            return k.Perioden.FirstOrDefault(p => p.Rang == r)?.Woche?.ToArray();
        return Stundenwerte(k)?.ToArray();
    }

    /// <summary>
    /// Legt eine benannte Woche an, mit den Werten des Wochenprofils (Rang, Woche), aus dem sie
    /// entsteht. False, wenn die Karte gesperrt ist, der Name leer oder in der Größe schon
    /// vergeben ist oder es das Profil nicht gibt.
    /// </summary>
    public bool WocheAnlegen(KonditionierungGroesse g, string name, int? rang, long? idWoche)
    {
        name = (name ?? "").Trim();
        if (name.Length == 0 || Kartensperre(g) != null || Vorschauwoche(g, rang, idWoche) is not { Length: WOCHENSTUNDEN } werte)
            return false;
        var wochen = Spalte(g)!.Kalender.Wochen;
        if (wochen.Any(w => string.Equals(w.Name, name, StringComparison.Ordinal)))
            return false;
        long neu = wochen.Count == 0 ? 1 : wochen.Max(w => w.Id) + 1;
        var k = KalenderZumAendern(g)!;
        k.Wochen = wochen.Append(new KalenderBenannteWoche(neu, g, name, werte)).ToList();
        Geaendert();
        return true;
    }

    /// <summary>
    /// Benennt eine benannte Woche um; die Zuordnungen, die auf sie zeigen, bleiben bei ihr.
    /// False, wenn die Karte gesperrt ist, es die Woche nicht gibt, der Name leer, in der Größe
    /// vergeben oder unverändert ist.
    /// </summary>
    public bool WocheUmbenennen(KonditionierungGroesse g, long idWoche, string name)
    {
        name = (name ?? "").Trim();
        if (name.Length == 0 || Kartensperre(g) != null)
            return false;
        var wochen = Spalte(g)!.Kalender.Wochen;
        if (wochen.FirstOrDefault(w => w.Id == idWoche) is not { } woche || woche.Name == name
            || wochen.Any(w => w.Id != idWoche && string.Equals(w.Name, name, StringComparison.Ordinal)))
            return false;
        var k = KalenderZumAendern(g)!;
        k.Wochen = wochen.Select(w => w.Id == idWoche ? w with { Name = name } : w).ToList();
        Geaendert();
        return true;
    }

    /// <summary>
    /// Löscht eine benannte Woche mit den Zuordnungen, die auf sie zeigen. False, wenn die Karte
    /// gesperrt ist oder es die Woche nicht gibt.
    /// </summary>
    public bool WocheLoeschen(KonditionierungGroesse g, long idWoche)
    {
        if (Kartensperre(g) != null || !Spalte(g)!.Kalender.Wochen.Any(w => w.Id == idWoche))
            return false;
        var k = KalenderZumAendern(g)!;
        k.Wochen = k.Wochen.Where(w => w.Id != idWoche).ToList();
        k.Perioden = k.Perioden.Where(p => p.IdWoche != idWoche).ToList();
        Geaendert();
        return true;
    }

    /// <summary>
    /// Setzt die Werte eines Wochenprofils: der benannten Woche (und der Zuordnungen, die auf sie
    /// zeigen), sonst der Woche der Periode mit dem Rang, sonst der Standardwoche. False, wenn die
    /// Karte gesperrt ist, es das Profil nicht gibt oder sich nichts ändert.
    /// </summary>
    private bool ProfilSetzen(KonditionierungGroesse g, int? rang, long? idWoche, double[] werte)
    {
        var bisher = Vorschauwoche(g, rang, idWoche);
        if (bisher == null || GleicheWoche(bisher, werte) || Kartensperre(g) != null)
            return false;
        if (idWoche is null && rang is null)
            return StandardwocheSetzen(g, werte);
        var k = KalenderZumAendern(g)!;
        if (idWoche is long id)
        {
            k.Wochen = k.Wochen.Select(w => w.Id == id ? w with { Werte = werte.ToArray() } : w).ToList();
            k.Perioden = k.Perioden.Select(p => p.IdWoche == id ? Mit(p, werte) : p).ToList();
        }
        else
        {
            k.Perioden = k.Perioden.Select(p => p.Rang == rang ? Mit(p, werte) : p).ToList();
        }
        Geaendert();
        return true;
    }

    private static KonditionierungPeriode Mit(KonditionierungPeriode p, double[] werte)
    {
        var neu = p.Kopie();
        neu.Woche = werte.ToArray();
        return neu;
    }

    /// <summary>
    /// Malt einen Pinselstrich in ein Wochenprofil: an den Tagen von–bis die Stunden von bis vor
    /// bis mit dem Wert, ohne Wert „aus“. False, wenn der Strich außerhalb der Woche liegt, leer
    /// ist, die Karte gesperrt ist, es das Profil nicht gibt oder sich nichts ändert.
    /// </summary>
    public bool ProfilPinseln(KonditionierungGroesse g, int? rang, KalenderPinselstrich strich, long? idWoche)
    {
        if (strich == null || strich.TagVon < 0 || strich.TagBis > 6 || strich.TagVon > strich.TagBis
            || strich.StundeVon < 0 || strich.StundeBis > TAGSTUNDEN || strich.StundeVon >= strich.StundeBis
            || strich.Wert is double w && !double.IsFinite(w))
            return false;
        if (Vorschauwoche(g, rang, idWoche) is not { Length: WOCHENSTUNDEN } woche)
            return false;
        for (int tag = strich.TagVon; tag <= strich.TagBis; tag++)
            for (int h = strich.StundeVon; h < strich.StundeBis; h++)
                woche[tag * TAGSTUNDEN + h] = strich.Wert ?? double.NaN;
        return ProfilSetzen(g, rang, idWoche, woche);
    }

    /// <summary>
    /// Kopiert die 24 Stunden eines Tags (0 = Montag) eines Wochenprofils auf Tage eines anderen
    /// (oder desselben) Profils. False, wenn ein Tag außerhalb der Woche liegt, es ein Profil nicht
    /// gibt, die Zielkarte gesperrt ist oder sich nichts ändert.
    /// </summary>
    public bool TagKopieren(KonditionierungGroesse g, int? rang, int quelltag, KonditionierungGroesse zg, int? zrang,
        IReadOnlyList<int> zieltage, long? idWoche, long? zielIdWoche)
    {
        if (quelltag is < 0 or > 6 || zieltage == null || zieltage.Count == 0 || zieltage.Any(t => t is < 0 or > 6))
            return false;
        if (Vorschauwoche(g, rang, idWoche) is not { Length: WOCHENSTUNDEN } quelle
            || Vorschauwoche(zg, zrang, zielIdWoche) is not { Length: WOCHENSTUNDEN } ziel)
            return false;
        foreach (int t in zieltage.Distinct())
            Array.Copy(quelle, quelltag * TAGSTUNDEN, ziel, t * TAGSTUNDEN, TAGSTUNDEN);
        return ProfilSetzen(zg, zrang, zielIdWoche, ziel);
    }

    /// <summary>
    /// Kopiert ein Wochenprofil auf ein anderes. False, wenn es ein Profil nicht gibt, Quelle und
    /// Ziel dasselbe sind, die Zielkarte gesperrt ist oder sich nichts ändert.
    /// </summary>
    public bool WocheKopieren(KonditionierungGroesse g, int? rang, KonditionierungGroesse zg, int? zrang, long? idWoche, long? zielIdWoche)
    {
        if (g == zg && rang == zrang && idWoche == zielIdWoche)
            return false;
        if (Vorschauwoche(g, rang, idWoche) is not { Length: WOCHENSTUNDEN } quelle)
            return false;
        return ProfilSetzen(zg, zrang, zielIdWoche, quelle);
    }

    // ------------------------------------------------------------------- Monat

    /// <summary>
    /// Kopiert die Zuordnungen eines Monats (1–12) auf einen anderen in jeder angelegten, freien
    /// Größe: jeder Zeitraum, der ganz im Quellmonat liegt, kommt mit denselben Tagen des Monats
    /// (am Monatsende gekürzt) in den Zielmonat, mit seiner Wirkung, zuoberst im Rang. Die
    /// bisherigen Zeiträume, die ganz im Zielmonat liegen, entfallen. Feiertage und Ferien
    /// bleiben. False bei gleichen oder ungültigen Monaten oder wenn sich nichts ändert.
    /// </summary>
    public bool MonatKopieren(int quellmonat, int zielmonat)
    {
        if (quellmonat is < 1 or > 12 || zielmonat is < 1 or > 12 || quellmonat == zielmonat)
            return false;
        int q0 = Feiertage.Gemeinjahrestag(quellmonat, 1), q1 = q0 + Feiertage.TageJeMonat[quellmonat - 1] - 1;
        int z0 = Feiertage.Gemeinjahrestag(zielmonat, 1), zlaenge = Feiertage.TageJeMonat[zielmonat - 1];
        bool Im(KonditionierungPeriode p, int von, int bis) =>
            p.Art is KonditionierungPeriodenart.Zeitraum or KonditionierungPeriodenart.Betriebspause
            && p.Von is int a && p.Bis is int b && a <= b && a >= von && b <= bis;
        var neuePerioden = new Dictionary<KonditionierungGroesse, List<KonditionierungPeriode>>();
        foreach (var g in AngelegteGroessen.Where(g => Kartensperre(g) == null))
        {
            var alt = Spalte(g)!.Kalender.Perioden;
            var liste = alt.Where(p => !Im(p, z0, z0 + zlaenge - 1)).Select(p => p.Kopie()).ToList();
            int rang = liste.Count == 0 ? 0 : liste.Max(p => p.Rang);
            foreach (var p in alt.Where(p => Im(p, q0, q1)).OrderBy(p => p.Rang))
            {
                int von = p.Von!.Value - q0, bis = p.Bis!.Value - q0;
                if (von >= zlaenge)
                    continue;
                var neu = p.Kopie();
                neu.Von = z0 + von;
                neu.Bis = z0 + Math.Min(bis, zlaenge - 1);
                neu.Rang = ++rang;
                liste.Add(neu);
            }
            neuePerioden[g] = liste.OrderBy(p => p.Rang).ToList();
        }
        return PeriodenAllerSetzen(neuePerioden);
    }

    // -------------------------------------------------------- Profilwochenende

    /// <summary>Ob das Wochenende aus einem Nutzungsprofil übernommen werden kann: beim Gebäude, mit Profilen und ihren Wochen.</summary>
    public bool MitProfilWochenende => !IstZone && MitProfilen && Weg.Profilwoche != null;

    /// <summary>Die Profile, aus deren Woche das Wochenende übernommen werden kann: die mit Werten.</summary>
    public IReadOnlyList<KonditionierungProfilwahl> ProfileFuerWochenende() =>
        MitProfilWochenende ? Profile().Where(p => !p.OhneWerte).ToList() : Array.Empty<KonditionierungProfilwahl>();

    /// <summary>
    /// Die Wochenendtage (0 = Montag … 6 = Sonntag) der Woche eines Nutzungsprofils: die Tage, an
    /// denen keine Stunde einen Wert über null trägt. Null ohne Woche des Profils.
    /// </summary>
    public IReadOnlyList<int>? ProfilWochenendtage(long idProfil)
    {
        if (!MitWeg || Weg.Profilwoche?.Invoke(idProfil) is not { Length: WOCHENSTUNDEN } woche)
            return null;
        return Enumerable.Range(0, 7)
            .Where(t => woche.Skip(t * TAGSTUNDEN).Take(TAGSTUNDEN).All(w => double.IsNaN(w) || w <= 0))
            .ToList();
    }
}
