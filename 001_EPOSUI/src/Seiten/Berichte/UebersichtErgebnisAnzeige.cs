using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Was der Nutzer am Vergleich gemacht hat, als Unterschied zum
/// Grundzustand, den das Ergebnis vorgibt.
/// </summary>
public sealed class ErgebnisAnzeigeEinstellung
{
    /// <summary>
    /// Each call returns a new instance, so callers may change it without touching a shared
    /// default.
    /// </summary>
    public static ErgebnisAnzeigeEinstellung Standard() => new ErgebnisAnzeigeEinstellung();

    /// <summary>
    /// Ob nichts vom Grundzustand abweicht.
    /// </summary>
    public bool IstStandard => Gruppen.Count == 0
        && KennzahlenAus.Count == 0 && OhneWertAus;

    /// <summary>
    /// Zustaende der Gruppen, die vom Grundzustand abweichen.
    /// </summary>
    public Dictionary<string, ErgebnisGruppenZustand> Gruppen { get; init; }
        = new(StringComparer.Ordinal);

    /// <summary>
    /// Kennzahlen, die einzeln ausgeblendet sind.
    /// </summary>
    public HashSet<string> KennzahlenAus { get; init; }
        = new(StringComparer.Ordinal);

    /// <summary>
    /// Ob Zeilen ohne Wert verborgen bleiben.
    /// </summary>
    public bool OhneWertAus { get; init; } = true;

    /// <summary>
    /// Eine unabhaengige Kopie, an der sich aendern laesst, ohne den
    /// aktuellen Stand zu veraendern.
    /// </summary>
    public ErgebnisAnzeigeEinstellung Kopie() => new()
    {
        Gruppen = new Dictionary<string, ErgebnisGruppenZustand>(Gruppen, StringComparer.Ordinal),
        KennzahlenAus = new HashSet<string>(KennzahlenAus, StringComparer.Ordinal),
        OhneWertAus = OhneWertAus,
    };
} // Ende ErgebnisAnzeigeEinstellung


/// <summary>
/// Eine Kennzahl, deren Anzeige sich einzeln anpassen laesst.
/// </summary>
public sealed class ErgebnisAnpassKennzahl
{
    public string Schluessel { get; init; } = "";

    public string Bezeichnung { get; init; } = "";
} // Ende ErgebnisAnpassKennzahl


/// <summary>
/// Eine Gruppe des Vergleichs mit ihrem vorgegebenen Zustand und ihren
/// Kennzahlen.
/// </summary>
public sealed class ErgebnisAnpassGruppe
{
    public ErgebnisGruppenZustand Vorgabe { get; init; }

    public string Schluessel { get; init; } = "";

    public string Titel { get; init; } = "";

    public IReadOnlyList<ErgebnisAnpassKennzahl> Kennzahlen { get; init; } = [];
} // Ende ErgebnisAnpassGruppe


/// <summary>
/// Was vom Vergleich am Bildschirm bleibt, nachdem die Einstellung
/// angewandt wurde.
/// </summary>
/// <param name="Gruppen">Die Gruppen mit ihren Zeilen, so wie sie
/// angezeigt werden.</param>
/// <param name="OhneWertAusgeblendet">Wie viele Zeilen ohne Wert verborgen
/// sind, ausser in ausgeblendeten Gruppen.</param>
public sealed record ErgebnisAnzeigeAuswertung(
    IReadOnlyList<ErgebnisVergleichGruppe> Gruppen,
    int OhneWertAusgeblendet);

/// <summary>
/// Wie die Einstellung auf die Gruppen des Vergleichs wirkt und wie sie
/// als Text gemerkt wird.
/// </summary>
public static class UebersichtErgebnisAnzeige
{
    /// <summary>
    /// Schluessel fuer die Sitzung: die Zustaende der Gruppen.
    /// </summary>
    public const string SCHLUESSEL_GRUPPEN = "Uebersicht.Ergebnisse.Gruppen";

    /// <summary>
    /// Schluessel fuer die Sitzung: die einzeln ausgeblendeten
    /// Kennzahlen.
    /// </summary>
    public const string SCHLUESSEL_KENNZAHLEN_AUS = "Uebersicht.Ergebnisse.KennzahlenAus";

    /// <summary>
    /// Schluessel fuer die Sitzung: ob Zeilen ohne Wert verborgen
    /// bleiben.
    /// </summary>
    public const string SCHLUESSEL_OHNE_WERT_AUS = "Uebersicht.Ergebnisse.OhneWertAus";

    /// <summary>
    /// Der Zustand einer Gruppe: was der Nutzer gewaehlt hat, sonst die
    /// Vorgabe. <paramref name="benutzer"/> laesst sich weglassen.
    /// </summary>
    public static ErgebnisGruppenZustand Grundzustand(
        string gruppe,
        ErgebnisGruppenZustand vorgabe,
        ErgebnisAnzeigeEinstellung? benutzer)
    {
        // With no user setting, or no entry for this group, the result defaults to the preset.
        // Only deviations are stored in Gruppen.
        return benutzer?.Gruppen.TryGetValue(gruppe, out var zustand) == true
            ? zustand
            : vorgabe;
    }

    /// <summary>
    /// Ob eine Zeile nichts zu zeigen hat.
    /// </summary>
    public static bool OhneWert(IReadOnlyList<double?> werte)
    {
        // An empty list counts as having no value, since the loop never finds a value to show.
        foreach (var wert in werte)
        {
            // Zero and NaN count as no value, just like null. Only a finite non-zero or infinite
            // value makes the row visible.
            if (wert.HasValue && wert.Value != 0 && !double.IsNaN(wert.Value))
                return false;
        }
        return true;
    }

    /// <summary>
    /// Was die Einstellung aus dem Ergebnis macht: die Gruppen mit
    /// ihren Zeilen, ohne die einzeln ausgeblendeten Kennzahlen und
    /// die Zeilen ohne Wert je nach OhneWertAus.
    /// </summary>
    public static ErgebnisAnzeigeAuswertung Anwenden(
        IReadOnlyList<ErgebnisVergleichGruppe> gruppen,
        ErgebnisAnzeigeEinstellung? benutzer)
    {
        // A null setting means the standard one, which hides rows without a value.
        benutzer ??= ErgebnisAnzeigeEinstellung.Standard();
        var ergebnis = new List<ErgebnisVergleichGruppe>();
        var ohneWertAus = 0;

        // A null group list yields an empty result and a count of zero.
        foreach (var gruppe in gruppen ?? [])
        {
            var zustand = Grundzustand(gruppe.Schluessel, gruppe.Zustand, benutzer);
            var zeilen = new List<ErgebnisVergleichZeile>();

            foreach (var zeile in gruppe.Zeilen)
            {
                // Individually hidden figures are skipped before the empty-row check, so they
                // never add to OhneWertAusgeblendet.
                if (benutzer.KennzahlenAus.Contains(zeile.Schluessel))
                    continue;

                if (benutzer.OhneWertAus && zeile.OhneWert)
                {
                    // Empty rows in a hidden group are dropped but not counted, because the count
                    // only reports rows the user could otherwise see.
                    if (zustand != ErgebnisGruppenZustand.Ausgeblendet)
                        ohneWertAus++;
                    continue;
                }

                zeilen.Add(zeile);
            }

            // A group left with no rows is dropped entirely, whatever its state, so no empty
            // header is shown.
            if (zeilen.Count == 0)
                continue;

            // A new group is built instead of changing the input, so the source groups keep all
            // their rows for the next call.
            ergebnis.Add(new ErgebnisVergleichGruppe
            {
                Schluessel = gruppe.Schluessel,
                Titel = gruppe.Titel,
                Zeilen = zeilen,
                Zustand = zustand,
            });
        }

        return new ErgebnisAnzeigeAuswertung(ergebnis, ohneWertAus);
    } // Ende Anwenden

    /// <summary>
    /// Case-insensitive, so "Offen" and "offen" read the same. Wort always writes lower case.
    /// </summary>
    private static readonly Dictionary<string, ErgebnisGruppenZustand> s_woerter
        = new(StringComparer.OrdinalIgnoreCase)
        {
            ["offen"] = ErgebnisGruppenZustand.Offen,
            ["zugeklappt"] = ErgebnisGruppenZustand.Zugeklappt,
            ["ausgeblendet"] = ErgebnisGruppenZustand.Ausgeblendet,
        };

    /// <summary>
    /// Aus Text: die Zustaende <c>Gruppe=Zustand;</c> und die
    /// ausgeblendeten Kennzahlen <c>;</c>-getrennt.
    /// </summary>
    public static ErgebnisAnzeigeEinstellung AusText(
        string? gruppen,
        string? kennzahlenAus,
        int ohneWertAus,
        IReadOnlyDictionary<string, ErgebnisGruppenZustand> vorgaben)
    {
        // Any non-zero number means hide. For example, 0 shows rows without a value, while 1 or -1
        // hides them.
        var einstellung = new ErgebnisAnzeigeEinstellung
        {
            OhneWertAus = ohneWertAus != 0,
        };
        // Entries are trimmed and empty ones dropped. For example, " a=offen ;; b=zugeklappt"
        // gives two entries.
        foreach (var eintrag in (gruppen ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
        {
            var trenner = eintrag.IndexOf('=');
            // A negative result means there is no '=', and zero means an empty key. Both entries
            // are skipped.
            if (trenner <= 0)
                continue;
            var schluessel = eintrag[..trenner].Trim();
            // Ein Schluessel, den das Ergebnis nicht meldet, wird nicht
            // gemerkt.
            if (!vorgaben.TryGetValue(schluessel, out var vorgabe)
                || !s_woerter.TryGetValue(eintrag[(trenner + 1)..].Trim(), out var zustand))
                continue;
            // A state equal to the preset is not stored, which keeps IstStandard meaningful. A
            // repeated key overwrites the earlier entry.
            if (zustand != vorgabe)
                einstellung.Gruppen[schluessel] = zustand;
        }
        foreach (var kennzahl in (kennzahlenAus ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
        {
            // Duplicate names collapse in the set. Names are compared ordinally and
            // case-sensitively.
            einstellung.KennzahlenAus.Add(kennzahl);
        }
        return einstellung;
    } // Ende AusText

    /// <summary>
    /// Das Wort eines Zustands.
    /// </summary>
    public static string Wort(ErgebnisGruppenZustand z) => z switch
    {
        ErgebnisGruppenZustand.Zugeklappt => "zugeklappt",
        ErgebnisGruppenZustand.Ausgeblendet => "ausgeblendet",
        _ => "offen",
    };

    /// <summary>
    /// Die Gruppen als Text, nach dem Schluessel geordnet.
    /// </summary>
    public static string GruppenText(ErgebnisAnzeigeEinstellung e) =>
        string.Join(";", e.Gruppen
            .OrderBy(p => p.Key, StringComparer.Ordinal)
            .Select(p => p.Key + "=" + Wort(p.Value)));

    /// <summary>
    /// Die ausgeblendeten Kennzahlen als Text, <c>;</c>-getrennt.
    /// </summary>
    public static string KennzahlenText(ErgebnisAnzeigeEinstellung e) =>
        string.Join(";", e.KennzahlenAus.Where(k => k.Length > 0
            && k.IndexOf(';') < 0).OrderBy(k => k, StringComparer.Ordinal));

    /// <summary>
    /// Die Einstellung aus dem, was im Anpassen-Fenster gewaehlt wurde:
    /// nur Gruppen, die von ihrer Vorgabe abweichen, werden gemerkt.
    /// </summary>
    public static ErgebnisAnzeigeEinstellung Ergebnis(
        IReadOnlyList<ErgebnisAnpassGruppe> gruppen,
        IReadOnlyDictionary<string, ErgebnisGruppenZustand> zustaende,
        IEnumerable<string> kennzahlenAus,
        bool ohneWertAus)
    {
        // Groups missing from zustaende keep their preset. Keys in zustaende that belong to no
        // listed group are ignored.
        var einstellung = new ErgebnisAnzeigeEinstellung
        {
            OhneWertAus = ohneWertAus,
        };
        foreach (var gruppe in gruppen)
        {
            // A group the dialog did not report stays unstored, so it falls back to its preset.
            if (!zustaende.TryGetValue(gruppe.Schluessel, out var zustand))
                continue;
            // Was das Ergebnis vorgibt, steht nicht im Sitzungsschluessel.
            if (zustand != gruppe.Vorgabe)
                einstellung.Gruppen[gruppe.Schluessel] = zustand;
        }
        // Unlike KennzahlenText, no names are filtered here. Empty names or names containing ';'
        // stay in the set until written as text.
        foreach (var kennzahl in kennzahlenAus)
            einstellung.KennzahlenAus.Add(kennzahl);
        return einstellung;
    }
} // Ende UebersichtErgebnisAnzeige


/// <summary>
/// Eine Karte der Energiebilanz je Version.
/// </summary>
public sealed class ErgebnisBilanzKarte
{
    public bool WeichtAb { get; init; }

    public Zeichenmodell? Breit { get; init; }

    public Zeichenmodell? Schmal { get; init; }

    public string Form { get; init; } = "";

    public string Titel { get; init; } = "";

    public IReadOnlyList<string> Zeilen { get; init; } = [];
} // Ende ErgebnisBilanzKarte


/// <summary>
/// Die Karten der Energiebilanz mit ihrem KI-Text.
/// </summary>
public sealed class ErgebnisBilanzStand
{
    public bool NichtSimuliert { get; init; }

    public IReadOnlyList<ErgebnisBilanzKarte> Karten { get; init; } = [];

    public string KiText { get; init; } = "";
} // Ende ErgebnisBilanzStand


/// <summary>
/// Fuer wie viele Versionen die Bilanz gezeigt wird.
/// </summary>
public static class ErgebnisBilanzWahl
{
    public const string ALLE = "alle";
    public const string EINE = "eine";

    public static readonly IReadOnlyList<string> UMFAENGE = [ALLE, EINE];

    /// <summary>
    /// Der Umfang zu einem Wert, sonst alle.
    /// </summary>
    public static string Umfang(string? wert) => wert == EINE ? EINE : ALLE;
} // Ende ErgebnisBilanzWahl


/// <summary>
/// Die Texte der Bilanz-Ansicht.
/// </summary>
public sealed class ErgebnisBilanzTexte
{
    public string Ansicht { get; init; } = "Bilanz";

    public string Umfang { get; init; } = "Versionen";

    public IReadOnlyDictionary<string, string> Umfaenge { get; init; }
        = new Dictionary<string, string>
        {
            ["alle"] = "alle",
            ["eine"] = "eine",
        };

    public string Version { get; init; } = "Version";

    public string NichtSimuliertZusatz { get; init; } = "nicht simuliert";

    public string Bild { get; init; } = "Bilanz {0} je Version";

    public string Hinweis { get; init; } = "";

    public string Leer { get; init; } = "Die gewählten Versionen führen keine Energiebilanz.";

    public string WeichtAb { get; init; } = "weicht ab";

    public string Vorlagenhinweis { get; init; } = "";
} // Ende ErgebnisBilanzTexte


/// <summary>
/// Eine Zelle des Vergleichs: der Wert einer Kennzahl in einer Version.
/// </summary>
public sealed class ErgebnisVergleichZelle
{
    public bool WeichtAb { get; set; }

    public bool NichtSimuliert { get; set; }

    public double? Wert { get; set; }

    public string Text { get; set; } = "";

    public string Abweichung { get; set; } = "";
} // Ende ErgebnisVergleichZelle


/// <summary>
/// Eine Zeile des Vergleichs: eine Kennzahl ueber alle Versionen.
/// </summary>
public sealed class ErgebnisVergleichZeile
{
    public bool OhneWert { get; set; }

    /// <summary>
    /// Ob eine ihrer Zellen abweicht.
    /// </summary>
    public bool WeichtAb
    {
        get
        {
            foreach (var zelle in Zellen)
            {
                if (zelle.WeichtAb)
                    return true;
            }
            return false;
        }
    }

    public string Schluessel { get; set; } = "";

    public string Bezeichnung { get; set; } = "";

    public string Kennzahl { get; set; } = "";

    public string Einheit { get; set; } = "";

    public IReadOnlyList<ErgebnisVergleichZelle> Zellen { get; set; } = [];
} // Ende ErgebnisVergleichZeile


/// <summary>
/// Eine Gruppe des Vergleichs mit ihren Zeilen.
/// </summary>
public sealed class ErgebnisVergleichGruppe
{
    public ErgebnisGruppenZustand Zustand { get; set; }

    /// <summary>
    /// Ob eine ihrer Zeilen abweicht.
    /// </summary>
    public bool WeichtAb
    {
        get
        {
            foreach (var zeile in Zeilen)
            {
                if (zeile.WeichtAb)
                    return true;
            }
            return false;
        }
    }

    public string Schluessel { get; set; } = "";

    public string Titel { get; set; } = "";

    public IReadOnlyList<ErgebnisVergleichZeile> Zeilen { get; set; } = [];
} // Ende ErgebnisVergleichGruppe


/// <summary>
/// Eine Version, zu der ein Flussbild gewaehlt werden kann.
/// </summary>
public sealed class ErgebnisFlussVersion
{
    public int IdProjekt { get; init; }

    public string Name { get; init; } = "";

    public bool Simuliert { get; init; } = true;
} // Ende ErgebnisFlussVersion


/// <summary>
/// Ein Fluss im Flussbild einer Version.
/// </summary>
public sealed class ErgebnisFlussZeile
{
    /// <summary>
    /// Woher der Fluss kommt.
    /// </summary>
    public string Von { get; init; } = "";

    /// <summary>
    /// Wohin der Fluss geht.
    /// </summary>
    public string Nach { get; init; } = "";

    /// <summary>
    /// Die Zahl mit ihrer Einheit.
    /// </summary>
    public string Wert { get; init; } = "";

    /// <summary>
    /// Der Anteil des Flusses.
    /// </summary>
    public string Anteil { get; init; } = "";

    /// <summary>
    /// Woher der Wert stammt.
    /// </summary>
    public string Herkunft { get; init; } = "";
} // Ende ErgebnisFlussZeile


/// <summary>
/// Ein Knoten im Flussbild einer Version mit seinen Summen.
/// </summary>
public sealed class ErgebnisFlussKnotenzeile
{
    /// <summary>
    /// Der Knotenname.
    /// </summary>
    public string Name { get; init; } = "";

    /// <summary>
    /// Die Summe aller Zufluesse des Knotens.
    /// </summary>
    public string Zufluss { get; init; } = "";

    /// <summary>
    /// Die Summe aller Abfluesse des Knotens.
    /// </summary>
    public string Abfluss { get; init; } = "";

    /// <summary>
    /// Zufluss minus Abfluss des Knotens.
    /// </summary>
    public string Rest { get; init; } = "";
} // Ende ErgebnisFlussKnotenzeile

/// <summary>
/// Das Flussbild einer Version mit seinen Fluessen, Knoten und Hinweisen.
/// </summary>
public sealed class ErgebnisFlussStand
{
    public string Version { get; init; } = "";

    public string Grund { get; init; } = "";

    public IReadOnlyList<ErgebnisFlussZeile> Fluesse { get; init; } = [];

    public IReadOnlyList<ErgebnisFlussKnotenzeile> Knoten { get; init; } = [];

    public IReadOnlyList<string> Hinweise { get; init; } = [];

    public string KiText { get; init; } = "";

    public string KantenJson { get; init; } = "[]";

    public string BusseJson { get; init; } = "[]";

    /// <summary>
    /// Version zu der dieses Bild gehoert.
    /// </summary>
    public int IdProjekt { get; init; }
    /// <summary>
    /// Fuer ein Projekt, dem noch nichts gerechnet wurde.
    /// </summary>
    public bool NichtSimuliert { get; init; }
    /// <summary>
    /// Das Bild der Kette in breiter Form.
    /// </summary>
    public Zeichenmodell? Breit { get; init; }
    /// <summary>
    /// Das Bild der Kette in schmaler Form.
    /// </summary>
    public Zeichenmodell? Schmal { get; init; }

    /// <summary>
    /// An image needs both forms. If either one is missing, HatBild is false.
    /// </summary>
    public bool HatBild => Breit != null && Schmal != null;

    /// <summary>
    /// Der Baustein, der ein Bild fuer Darstellung und Filter nachbaut,
    /// von der Seite verdrahtet. Fehlt er, gibt es nur das Bild der Kette.
    /// </summary>
    public Func<string, string, ErgebnisFlussBild>? Bildbau { get; init; }

    private readonly Dictionary<string, ErgebnisFlussBild> _bilder = new(StringComparer.Ordinal);
    private readonly object _sperre = new();

    /// <summary>
    /// Wie viele Bilder gebaut und gemerkt sind.
    /// </summary>
    public int GebauteBilder
    {
        // Read under the lock, because Bild may add to the dictionary at the same time.
        get { lock (_sperre) return _bilder.Count; }
    }

    /// <summary>
    /// Das Bild zu Darstellung und Filter, gebaut und gemerkt. Ohne
    /// Bildbau das Bild der Kette.
    /// </summary>
    public ErgebnisFlussBild Bild(string darstellung, string filter)
    {
        // Both inputs are normalized first, so different spellings of the same choice share one
        // cache entry.
        var d = ErgebnisFlussWahl.Darstellung(darstellung);
        var f = ErgebnisFlussWahl.Filter(filter);
        // The cache key joins both choices with '|'. For example, "kette" and "alle" give
        // "kette|alle".
        var schluessel = d + "|" + f;
        lock (_sperre)
        {
            if (_bilder.TryGetValue(schluessel, out var gemerkt))
                return gemerkt;
            ErgebnisFlussBild bild;
            // The chain showing all flows comes from this object's own Breit and Schmal. Bildbau
            // is never called for it.
            if (d == "kette" && f == "alle")
            {
                // The result is cached even if Breit or Schmal is null, so later values are not
                // picked up for this key.
                bild = new ErgebnisFlussBild { Breit = Breit, Schmal = Schmal };
            }
            else if (Bildbau == null)
            {
                // Ohne Bildbau bleibt das Bild der Kette: besser als gar
                // keines.
                bild = Bild("kette", "alle");
            }
            else
            {
                // Bildbau runs while the lock is held, so a slow build blocks every other call on
                // this object. If it throws, nothing is cached and the next call tries again.
                bild = Bildbau(d, f);
            }
            _bilder[schluessel] = bild;
            return bild;
        }
    }
} // Ende ErgebnisFlussStand
