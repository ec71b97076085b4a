using System.Globalization;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Das Bild der Größen eines Raumnutzungsprofils: liest und setzt die Zeilen des Zeilenbilds und
/// die Stundenwerte je Tagesart, bestimmt den Weg einer Größe und prüft Werte gegen die
/// <see cref="RaumnutzungBildgrenzen"/>. NaN steht für „aus“.
/// </summary>
public static class RaumnutzungBild
{
    /// <summary>Die Größen, die ein Profil abbildet.</summary>
    public static readonly IReadOnlyList<KonditionierungGroesse> Groessen =
    [
        KonditionierungGroesse.Heizen, KonditionierungGroesse.Kuehlen, KonditionierungGroesse.Lueftung,
        KonditionierungGroesse.Personen, KonditionierungGroesse.Geraete,
    ];

    /// <summary>Die Zeilen des Zeilenbilds in ihrer Reihenfolge.</summary>
    public static readonly IReadOnlyList<KonditionierungZeile> Zeilen =
    [
        KonditionierungZeile.Tag, KonditionierungZeile.Nacht, KonditionierungZeile.Wochenende, KonditionierungZeile.Ferien,
    ];

    /// <summary>Die Tagesarten der Stundenwerte.</summary>
    public static readonly IReadOnlyList<RaumnutzungTagesart> Tagesarten = [RaumnutzungTagesart.Werktag, RaumnutzungTagesart.Frei];

    private const int STUNDEN = 24;

    /// <summary>Die gespeicherte Kennung einer Zeile, etwa <c>TAG</c> (wie die Zeilenkennwörter der Matrix).</summary>
    public static string Kennung(KonditionierungZeile z) => z.ToString().ToUpperInvariant();

    /// <summary>Der Weg einer Größe: ein Zeilenbild vor Stundenwerten, ohne beides die Kennwerte.</summary>
    public static RaumnutzungBildweg Weg(RaumnutzungProfilDaten p, KonditionierungGroesse g) =>
        p.Zeilenbild.Any(z => z.Groesse == g) ? RaumnutzungBildweg.Zeilenbild
        : p.Stunden.Any(s => s.Groesse == g) ? RaumnutzungBildweg.Stundenprofil
        : RaumnutzungBildweg.Kennwerte;

    // ------------------------------------------------------------------ Werte

    /// <summary>
    /// Ein gespeicherter Wert für die Anzeige: „aus“ (NaN) nur, wo die Grenzen es erlauben, sonst wie
    /// ein unendlicher Wert leer.
    /// </summary>
    public static double? Anzeige(double? wert, RaumnutzungBildgrenzen grenzen)
    {
        if (wert is not double w) return null;
        if (double.IsNaN(w)) return grenzen.MitAus ? double.NaN : null;
        return double.IsInfinity(w) ? null : w;
    }

    /// <summary>
    /// Ein eingegebener Wert, wie er ins Profil geht: <c>null</c>, wenn er fehlt, unendlich ist,
    /// außerhalb der Grenzen liegt oder „aus“ ist, wo die Grenzen es nicht erlauben.
    /// </summary>
    public static double? Profilwert(double? wert, RaumnutzungBildgrenzen grenzen)
    {
        if (wert is not double w) return null;
        if (double.IsNaN(w)) return grenzen.MitAus ? double.NaN : null;
        if (double.IsInfinity(w)) return null;
        if (grenzen.Min is double min && w < min) return null;
        if (grenzen.Max is double max && w > max) return null;
        return w;
    }

    // --------------------------------------------------------------- Stunden

    /// <summary>Die 24 Stundenwerte einer Größe an einer Tagesart; <c>null</c> ohne Werte.</summary>
    public static double[]? Stunden(RaumnutzungProfilDaten p, KonditionierungGroesse g, RaumnutzungTagesart t) =>
        p.Stunden.FirstOrDefault(s => s.Groesse == g && s.Tagesart == t)?.Werte;

    /// <summary>Setzt eine Stunde; ein Tag ohne Werte wird dazu angelegt, seine übrigen Stunden „aus“.</summary>
    public static void StundeSetzen(RaumnutzungProfilDaten p, KonditionierungGroesse g, RaumnutzungTagesart t, int stunde, double wert)
    {
        if (stunde < 0 || stunde >= STUNDEN) throw new ArgumentOutOfRangeException(nameof(stunde));
        double[]? werte = Stunden(p, g, t);
        if (werte is null)
        {
            werte = Enumerable.Repeat(double.NaN, STUNDEN).ToArray();
            p.Stunden.Add(new RaumnutzungStundenDaten(g, t, werte));
        }
        werte[stunde] = wert;
    }

    /// <summary>Ersetzt alle 24 Stunden eines Tags.</summary>
    public static void StundenSetzen(RaumnutzungProfilDaten p, KonditionierungGroesse g, RaumnutzungTagesart t, double[] werte)
    {
        if (werte is null || werte.Length != STUNDEN) throw new ArgumentException("Es werden 24 Stundenwerte erwartet.", nameof(werte));
        int stelle = p.Stunden.FindIndex(s => s.Groesse == g && s.Tagesart == t);
        var neu = new RaumnutzungStundenDaten(g, t, (double[])werte.Clone());
        if (stelle < 0) p.Stunden.Add(neu);
        else p.Stunden[stelle] = neu;
    }

    /// <summary>Ersetzt alle Stundenwerte einer Größe durch die gegebenen Tage.</summary>
    public static void StundenprofilSetzen(RaumnutzungProfilDaten p, KonditionierungGroesse g, IReadOnlyList<RaumnutzungStundenDaten> tage)
    {
        p.Stunden.RemoveAll(s => s.Groesse == g);
        foreach (RaumnutzungStundenDaten tag in tage)
            StundenSetzen(p, g, tag.Tagesart, tag.Werte);
    }

    /// <summary>
    /// Liest einen eingefügten Tag: 24 Werte, getrennt durch Leerraum, Semikolon oder senkrechten
    /// Strich; Zahlen in der Schreibweise der Kultur oder mit Dezimalpunkt, das Schlüsselwort für
    /// „aus“. Jeder Wert muss in den Grenzen liegen; sonst <c>null</c> mit der Meldung.
    /// </summary>
    public static double[]? ZeileLesen(string text, RaumnutzungBildgrenzen grenzen, string ausText,
                                       RaumnutzungBildTexte texte, out string? meldung)
    {
        string[] teile = (text ?? "").Split(new[] { ' ', '\t', '\r', '\n', ';', '|' }, StringSplitOptions.RemoveEmptyEntries);
        if (teile.Length != STUNDEN)
        {
            meldung = string.Format(CultureInfo.CurrentCulture, texte.MeldungAnzahl, teile.Length);
            return null;
        }
        var werte = new double[STUNDEN];
        for (int i = 0; i < STUNDEN; i++)
        {
            double? gelesen = !string.IsNullOrEmpty(ausText) && string.Equals(teile[i], ausText, StringComparison.CurrentCultureIgnoreCase)
                ? double.NaN
                : Zahl(teile[i]);
            if (Profilwert(gelesen, grenzen) is not double w)
            {
                meldung = string.Format(CultureInfo.CurrentCulture, texte.MeldungWert, teile[i], i);
                return null;
            }
            werte[i] = w;
        }
        meldung = null;
        return werte;
    }

    /// <summary>Eine Zahl in der Schreibweise der Kultur, sonst mit Dezimalpunkt; NaN gilt nicht als Zahl.</summary>
    private static double? Zahl(string s)
    {
        if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out double w)
            || double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out w))
            return double.IsNaN(w) ? null : w;
        return null;
    }

    // ------------------------------------------------------------ Zeilenbild

    /// <summary>Die Zeile des Zeilenbilds einer Größe; <c>null</c> ohne Angaben.</summary>
    public static RaumnutzungZeilenbildDaten? Zeile(RaumnutzungProfilDaten p, KonditionierungGroesse g, KonditionierungZeile z)
    {
        string kennung = Kennung(z);
        return p.Zeilenbild.FirstOrDefault(x => x.Groesse == g && x.Zeile == kennung);
    }

    /// <summary>
    /// Setzt alle Teile einer Zeile auf einmal; eine Zeile ohne jede Angabe fällt aus dem Bild. Die
    /// Zeile behält ihren Platz.
    /// </summary>
    public static void ZeileSetzen(RaumnutzungProfilDaten p, KonditionierungGroesse g, KonditionierungZeile z,
                                   double? wert, bool aus, int? von, int? bis, double? deltaT)
    {
        string kennung = Kennung(z);
        int stelle = p.Zeilenbild.FindIndex(x => x.Groesse == g && x.Zeile == kennung);
        bool leer = wert is null && !aus && von is null && bis is null && deltaT is null;
        if (leer)
        {
            if (stelle >= 0) p.Zeilenbild.RemoveAt(stelle);
            return;
        }
        // "Off" carries no value; a value that is NaN counts as off as well.
        bool istAus = aus || wert is double w && double.IsNaN(w);
        var neu = new RaumnutzungZeilenbildDaten
        {
            Groesse = g, Zeile = kennung, Wert = istAus ? null : wert, Aus = istAus, Von = von, Bis = bis, DeltaT = deltaT,
        };
        if (stelle < 0) p.Zeilenbild.Add(neu);
        else p.Zeilenbild[stelle] = neu;
    }

    /// <summary>Ersetzt das Zeilenbild einer Größe durch die gegebenen Zeilen.</summary>
    public static void ZeilenbildSetzen(RaumnutzungProfilDaten p, KonditionierungGroesse g, IReadOnlyList<RaumnutzungZeilenbildDaten> zeilen)
    {
        p.Zeilenbild.RemoveAll(x => x.Groesse == g);
        p.Zeilenbild.AddRange(zeilen.Select(x => x with { Groesse = g }));
    }

    /// <summary>
    /// Verwirft das Bild einer Größe: <paramref name="speicher"/> die Zeilen ihres Zeilenbilds,
    /// <paramref name="kennwerte"/> ihre Stundenwerte; ohne beides gelten wieder die Kennwerte.
    /// </summary>
    public static void Entfernen(RaumnutzungProfilDaten p, KonditionierungGroesse g, bool speicher, bool kennwerte)
    {
        if (speicher) p.Zeilenbild.RemoveAll(x => x.Groesse == g);
        if (kennwerte) p.Stunden.RemoveAll(s => s.Groesse == g);
    }
}
