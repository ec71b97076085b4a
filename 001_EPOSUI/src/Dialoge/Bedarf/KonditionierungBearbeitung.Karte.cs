using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bearbeitung der Konditionierung. Dieser Teil bedient die Kalenderkarte einer Größe: er
/// sagt, warum eine Karte gesperrt ist, und ändert den angelegten Kalender – Grundangabe,
/// Standardwoche, Zeitfenster, Perioden und ihren Rang, Feiertage und die Zeitstruktur. Dazu
/// gibt er den Schlüssel und das Teppichbild der Vorschau.
/// </summary>
public sealed partial class KonditionierungBearbeitung
{
    private const int WOCHENSTUNDEN = 168;

    /// <summary>
    /// Der Grund, der die Karte einer Größe sperrt: in einer Zone, solange sie den Kalender des
    /// Gebäudes übernimmt, sonst solange kein eigener Kalender angelegt ist; null, wenn sie frei ist.
    /// </summary>
    public string? Kartensperre(KonditionierungGroesse g)
    {
        if (VomGebaeude(g))
            return Texte.GrundVomGebaeude;
        return Angelegt(g) ? null : Texte.GrundNichtAngelegt;
    }

    /// <summary>Der Kalender, den die Karte der Größe zeigt: der wirkende; null ohne.</summary>
    public KonditionierungKalender? Kalender(KonditionierungGroesse g) => WirkenderKalender(g);

    /// <summary>
    /// Die Woche der Grundangabe als Anfang einer neuen Standardwoche: alle 168 Stunden mit dem
    /// Grundwert, bei „aus“ alle NaN; null, wenn der Kalender keinen Grundwert trägt.
    /// </summary>
    public double[]? Grundangabewoche(KonditionierungGroesse g)
    {
        double? wert = Kalender(g) switch
        {
            { Angabe: KonditionierungAngabe.Wert, Wert: double w } => w,
            { Angabe: KonditionierungAngabe.Aus } => double.NaN,
            _ => null,
        };
        return wert is double x ? Enumerable.Repeat(x, WOCHENSTUNDEN).ToArray() : null;
    }

    /// <summary>Die Feiertagsregeln zur Wahl in der Periodenliste, mit lesbarem Namen.</summary>
    public IReadOnlyList<KonditionierungFeiertag> Feiertagsregeln =>
        Feiertage.Regeln.Select(r => new KonditionierungFeiertag(r, Regelname(r))).ToList();

    /// <summary>Der Name einer Feiertagsregel aus ihrem Schlüssel, etwa „Erster Mai“ aus <c>ERSTER_MAI</c>.</summary>
    private static string Regelname(string regel) =>
        CultureInfo.CurrentCulture.TextInfo.ToTitleCase(regel.Replace('_', ' ').ToLowerInvariant());

    /// <summary>
    /// Der angelegte Kalender einer freien Karte, nachdem der Stand gemerkt ist; null, wenn die
    /// Karte gesperrt ist (dann ist nichts gemerkt).
    /// </summary>
    private KonditionierungKalender? KalenderZumAendern(KonditionierungGroesse g)
    {
        if (Kartensperre(g) != null)
            return null;
        Merken();
        return SpalteAngelegt(g).Kalender;
    }

    /// <summary>Setzt die Grundangabe: ein fester Wert, ohne Wert „aus“.</summary>
    public void GrundangabeSetzen(KonditionierungGroesse g, double? wert)
    {
        if (KalenderZumAendern(g) is not { } k)
            return;
        k.Angabe = wert is null ? KonditionierungAngabe.Aus : KonditionierungAngabe.Wert;
        k.Wert = wert;
        Geaendert();
    }

    /// <summary>
    /// Setzt die Standardwoche (168 Stunden); ohne Woche gilt wieder die Grundangabe. False, wenn
    /// die Karte gesperrt ist oder die Woche nicht 168 Stunden hat.
    /// </summary>
    public bool StandardwocheSetzen(KonditionierungGroesse g, double[]? woche)
    {
        if (woche is { Length: not WOCHENSTUNDEN } || KalenderZumAendern(g) is not { } k)
            return false;
        k.Woche = woche?.ToArray();
        k.Angabe = woche is null
            ? (k.Wert is null ? KonditionierungAngabe.Aus : KonditionierungAngabe.Wert)
            : KonditionierungAngabe.Woche;
        Geaendert();
        return true;
    }

    /// <summary>
    /// Trägt ein Zeitfenster in die Standardwoche ein: an den Tagen (0 = Montag … 6 = Sonntag) die
    /// Stunden von Beginn bis vor Ende (über Mitternacht, wenn das Ende nicht nach dem Beginn
    /// liegt) mit dem Wert, ohne Wert „aus“. Ohne Woche beginnt sie mit der Grundangabe, sonst leer
    /// (aus). False, wenn die Karte gesperrt ist.
    /// </summary>
    public bool ZeitfensterAnwenden(KonditionierungGroesse g, KonditionierungZeitfenster fenster)
    {
        var anfang = Grundangabewoche(g);
        if (KalenderZumAendern(g) is not { } k)
            return false;
        var woche = k.Woche is { Length: WOCHENSTUNDEN } w
            ? w.ToArray()
            : anfang ?? Enumerable.Repeat(double.NaN, WOCHENSTUNDEN).ToArray();
        double wert = fenster.Wert ?? double.NaN;
        int dauer = fenster.Bis > fenster.Von ? fenster.Bis - fenster.Von : 24 - fenster.Von + fenster.Bis;
        foreach (int tag in fenster.Tage.Where(t => t is >= 0 and < 7))
        {
            for (int i = 0; i < dauer; i++)
                woche[(tag * 24 + fenster.Von + i) % WOCHENSTUNDEN] = wert;
        }
        k.Woche = woche;
        k.Angabe = KonditionierungAngabe.Woche;
        Geaendert();
        return true;
    }

    /// <summary>Ob eine Periode vollständig ist: ein Feiertag mit Regel, sonst Von und Bis im Gemeinjahr.</summary>
    private static bool Vollstaendig(KonditionierungPeriode p) =>
        p.Art == KonditionierungPeriodenart.Feiertag
            ? !string.IsNullOrEmpty(p.Feiertagsregel)
            : p.Von is >= 1 and <= 365 && p.Bis is >= 1 and <= 365;

    /// <summary>
    /// Setzt die Periode an der Rangstelle (sie behält Rang, Band und Bereich der alten) oder fügt
    /// sie ohne Rang mit dem nächsten Rang in einem eigenen Band an. False, wenn die Karte gesperrt,
    /// die Periode unvollständig oder die Rangstelle nicht da ist.
    /// </summary>
    public bool PeriodeSetzen(KonditionierungGroesse g, int? rang, KonditionierungPeriode periode)
    {
        if (!Vollstaendig(periode) || Kartensperre(g) != null)
            return false;
        var liste = (Kalender(g)?.Perioden ?? Array.Empty<KonditionierungPeriode>()).ToList();
        var neu = periode.Kopie();
        if (rang is int r)
        {
            int stelle = liste.FindIndex(p => p.Rang == r);
            if (stelle < 0)
                return false;
            neu.Rang = r;
            neu.Eigenband = liste[stelle].Eigenband;
            neu.Matrixbereich = liste[stelle].Matrixbereich;
            liste[stelle] = neu;
        }
        else
        {
            neu.Rang = liste.Count == 0 ? 1 : liste.Max(p => p.Rang) + 1;
            neu.Eigenband = true;
            liste.Add(neu);
        }
        return PeriodenSetzen(g, liste);
    }

    /// <summary>
    /// Verschiebt die Periode eines eigenen Bands um eine Rangstelle höher bzw. niedriger: sie
    /// tauscht den Rang mit der nächsten Periode eines eigenen Bands auf dieser Seite. False, wenn
    /// die Karte gesperrt ist oder es keine solche Periode gibt.
    /// </summary>
    public bool RangVerschieben(KonditionierungGroesse g, int rang, bool hoeher)
    {
        if (Kartensperre(g) != null)
            return false;
        var liste = (Kalender(g)?.Perioden ?? Array.Empty<KonditionierungPeriode>()).Select(p => p.Kopie()).ToList();
        if (liste.FirstOrDefault(p => p.Rang == rang && p.Eigenband) is not { } periode)
            return false;
        var seite = liste.Where(p => p.Eigenband && (hoeher ? p.Rang > rang : p.Rang < rang));
        var nachbar = hoeher ? seite.MinBy(p => p.Rang) : seite.MaxBy(p => p.Rang);
        if (nachbar == null)
            return false;
        periode.Rang = nachbar.Rang;
        nachbar.Rang = rang;
        return PeriodenSetzen(g, liste.OrderBy(p => p.Rang).ToList());
    }

    /// <summary>Löscht die Periode an der Rangstelle; false, wenn die Karte gesperrt oder die Stelle nicht da ist.</summary>
    public bool PeriodeLoeschen(KonditionierungGroesse g, int rang)
    {
        if (Kartensperre(g) != null)
            return false;
        var liste = (Kalender(g)?.Perioden ?? Array.Empty<KonditionierungPeriode>()).ToList();
        return liste.RemoveAll(p => p.Rang == rang) > 0 && PeriodenSetzen(g, liste);
    }

    /// <summary>Setzt die Perioden des angelegten Kalenders als Schritt; false, wenn die Karte gesperrt ist.</summary>
    private bool PeriodenSetzen(KonditionierungGroesse g, List<KonditionierungPeriode> perioden)
    {
        if (KalenderZumAendern(g) is not { } k)
            return false;
        k.Perioden = perioden;
        Geaendert();
        return true;
    }

    /// <summary>
    /// Legt die bundesweiten Feiertage als Perioden an, die wie der Wochentag (1 = Montag …
    /// 7 = Sonntag) gelten; schon vorhandene Regeln bleiben. False, wenn die Karte gesperrt ist
    /// oder keine Regel fehlte.
    /// </summary>
    public bool FeiertageAnlegen(KonditionierungGroesse g, int wieWochentag)
    {
        if (Kartensperre(g) != null)
            return false;
        var liste = (Kalender(g)?.Perioden ?? Array.Empty<KonditionierungPeriode>()).ToList();
        int rang = liste.Count == 0 ? 0 : liste.Max(p => p.Rang);
        var fehlend = Feiertagsregeln.Where(f => !liste.Any(p => p.Feiertagsregel == f.Regel)).ToList();
        if (fehlend.Count == 0)
            return false;
        foreach (var f in fehlend)
        {
            liste.Add(new KonditionierungPeriode
            {
                Name = f.Name,
                Art = KonditionierungPeriodenart.Feiertag,
                Feiertagsregel = f.Regel,
                Angabe = KonditionierungAngabe.WieWochentag,
                WieWochentag = wieWochentag,
                Rang = ++rang,
            });
        }
        return PeriodenSetzen(g, liste);
    }

    /// <summary>
    /// Übernimmt die Zeitstruktur der Heizung bzw. der Anwesenheit (Personen) in die Standardwoche:
    /// wo die Quelle einen Wert über null trägt, gilt der eigene Wert der Stunde, sonst der
    /// Grundwert; sonst ist die Stunde aus. False, wenn die Karte gesperrt ist, die Größe selbst die
    /// Quelle ist oder Quelle oder eigener Wert fehlen.
    /// </summary>
    public bool ZeitstrukturUebernehmen(KonditionierungGroesse g, KonditionierungZeitstruktur quelle)
    {
        var q = quelle == KonditionierungZeitstruktur.WieHeizung ? KonditionierungGroesse.Heizen : KonditionierungGroesse.Personen;
        if (q == g || Stundenwerte(Kalender(q)) is not { } struktur)
            return false;
        var eigen = Stundenwerte(Kalender(g));
        double? grund = Kalender(g) is { Angabe: KonditionierungAngabe.Wert, Wert: double w } ? w : null;
        if (eigen == null && grund == null)
            return false;
        var woche = new double[WOCHENSTUNDEN];
        for (int h = 0; h < WOCHENSTUNDEN; h++)
        {
            double e = eigen?[h] ?? double.NaN;
            woche[h] = !double.IsNaN(struktur[h]) && struktur[h] > 0
                ? (!double.IsNaN(e) ? e : grund ?? double.NaN)
                : double.NaN;
        }
        return StandardwocheSetzen(g, woche);
    }

    /// <summary>Die 168 Stundenwerte eines Kalenders: seine Woche oder seine Grundangabe; null ohne.</summary>
    private static double[]? Stundenwerte(KonditionierungKalender? k) => k switch
    {
        { Angabe: KonditionierungAngabe.Woche, Woche: { Length: WOCHENSTUNDEN } w } => w,
        { Angabe: KonditionierungAngabe.Wert, Wert: double x } => Enumerable.Repeat(x, WOCHENSTUNDEN).ToArray(),
        { Angabe: KonditionierungAngabe.Aus } => Enumerable.Repeat(double.NaN, WOCHENSTUNDEN).ToArray(),
        _ => null,
    };

    /// <summary>
    /// Der Schlüssel der Vorschau einer Größe: er ändert sich mit jeder Fassung der bearbeiteten
    /// Konditionierung und, in einer Zone, des Gebäudes, dessen Kalender sie erben kann.
    /// </summary>
    public string Vorschauschluessel(KonditionierungGroesse g) => string.Join("|",
        g.ToString(),
        (Daten?.Fassung ?? -1).ToString(CultureInfo.InvariantCulture),
        (IstZone ? Arbeit.Stand.Konditionierung?.Fassung ?? -1 : 0).ToString(CultureInfo.InvariantCulture));

    /// <summary>Das Teppichbild des wirkenden Kalenders der Größe über den Weg; null ohne Weg oder Kalender.</summary>
    public Zeichenmodell? Teppichbild(KonditionierungGroesse g) =>
        Weg.Teppichbild is { } bild && Kalender(g) is { } k ? bild(g, k) : null;
}
