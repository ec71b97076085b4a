using System.Globalization;
using System.Text.Json;

namespace WindowsFormsApplication1;

/// <summary>
/// Einlesen der Typkennfelder, Auswahl der Sätze und Normierung aus dem Quellsatz,
/// ausgelagert aus <see cref="SorptionsKatalogTypkennfelder"/>.
/// </summary>
public static partial class SorptionsKatalogTypkennfelder
{
    /// <summary>Alle einstufigen Sätze.</summary>
    public static IReadOnlyList<Typkennfeld> Lesen()
    {
        // The check and the assignment are not locked, so two threads arriving first may both
        // parse; each gets an equal list and the last assignment wins.
        if (_gelesen is not null) return _gelesen;
        _gelesen = AusText(RessourcenText(), out _herkunft);
        return _gelesen;
    }

    /// <summary>Alle zweistufigen Sätze der Zusatzdatei.</summary>
    public static IReadOnlyList<Typkennfeld> LesenZweistufig()
    {
        if (_gelesenZwei is not null) return _gelesenZwei;
        _gelesenZwei = AusText(RessourcenTextZweistufig(), out _herkunftZwei);
        return _gelesenZwei;
    }

    /// <summary>Parst eine Typkennfeld-Datei; freigegeben für die automatischen Prüfungen.</summary>
    public static IReadOnlyList<Typkennfeld> AusText(string json, out Herkunftsangaben herkunft)
    {
        // An empty "saetze" array yields an empty list, not an error; a missing property throws
        // KeyNotFoundException from GetProperty.
        var sätze = new List<Typkennfeld>();
        using var doc = JsonDocument.Parse(json);
        var wurzel = doc.RootElement;
        var quelle = wurzel.GetProperty("quelle").GetString()!;
        var lizenz = wurzel.GetProperty("lizenz").GetString()!;
        var quells = wurzel.GetProperty("quellsatz");
        // The source set is read before the loop because every description string below cites its
        // number and rated capacity.
        herkunft = new Herkunftsangaben(
            quelle, lizenz, quells.GetProperty("nr").GetString()!, quells.GetProperty("nenn_kw").GetDouble(),
            new SorptionsParameter(quells.GetProperty("a").GetDouble(), quells.GetProperty("e").GetDouble(),
                quells.GetProperty("s_E").GetDouble(), quells.GetProperty("r_E").GetDouble(),
                quells.GetProperty("s_G").GetDouble(), quells.GetProperty("r_G").GetDouble()));
        var np = wurzel.GetProperty("nennpunkt");
        var start = new Nennpunkt(np.GetProperty("antrieb_c").GetDouble(),
            np.GetProperty("antrieb_spreizung_k").GetDouble(), np.GetProperty("kuehlwasser_c").GetDouble(),
            np.GetProperty("kuehlwasser_spreizung_k").GetDouble(), np.GetProperty("kaltwasser_c").GetDouble(),
            np.GetProperty("kaltwasser_spreizung_k").GetDouble(), np.GetProperty("waermeverhaeltnis").GetDouble());
        var grenzen = wurzel.GetProperty("grenzen");
        var parameter = wurzel.GetProperty("parameter");
        foreach (var satz in wurzel.GetProperty("saetze").EnumerateArray())
        {
            // Each set is rated at its own capacity class; this value becomes the rated cooling
            // capacity and appears in the description as the normalised target.
            var kw = satz.GetProperty("klasse_kw").GetDouble();

            // Klassenscharfer Quellsatz je Antriebsstufe: der Kennlinienrumpf und der
            // Nennpunkt gehören zusammen. Sätze ohne eigene Angabe erben den Startnennpunkt.
            var nennHier = start;
            var parameterHier = parameter;
            string? kennung = null;
            // A set with its own rating point replaces only the three temperatures; spreads and
            // heat ratio stay those of the file, and it must then also carry its own curve
            // parameters.
            if (satz.TryGetProperty("nennpunkt", out var np2))
            {
                nennHier = start with
                {
                    AntriebC = np2.GetProperty("antrieb_c").GetDouble(),
                    KuehlwasserC = np2.GetProperty("kuehlwasser_c").GetDouble(),
                    KaltwasserC = np2.GetProperty("kaltwasser_c").GetDouble()
                };
                // A non-empty identifier marks the set as WeitererNennpunkt, which the
                // Startnennpunkt selection excludes and which changes its Typ text.
                kennung = np2.GetProperty("kennung").GetString();
                parameterHier = satz.GetProperty("parameter");
            }

            // Operating limits and minimum part load come from the file-wide "grenzen" block and
            // are the same for every set of one file.
            sätze.Add(new Typkennfeld(
                satz.GetProperty("bezeichner").GetString()!, kw,
                satz.GetProperty("bauart").GetString()!, satz.GetProperty("rueckkuehlart").GetString()!,
                nennHier, grenzen.GetProperty("antrieb_min_c").GetDouble(),
                grenzen.GetProperty("antrieb_max_c").GetDouble(),
                grenzen.GetProperty("kuehlwasser_min_c").GetDouble(),
                grenzen.GetProperty("kuehlwasser_max_c").GetDouble(),
                grenzen.GetProperty("mindestteillast_prozent").GetDouble(),
                parameterHier.GetProperty("a").GetDouble(), parameterHier.GetProperty("e").GetDouble(),
                parameterHier.GetProperty("sE_rel").GetDouble(), parameterHier.GetProperty("rE_rel").GetDouble(),
                parameterHier.GetProperty("sG_rel").GetDouble(), parameterHier.GetProperty("rG_rel").GetDouble(),
                string.Format(CultureInfo.InvariantCulture,
                    "Typkennfeld der Sorptionskaelte aus offenen Literaturdaten ({0}; Lizenz {1}), " +
                    "Quellsatz {2} ({3:0.#} kW) auf {4:0.#} kW normiert; " +
                    "Nennpunkt Heizwasser {5:0.#} °C, Kuehlwasser {6:0.#} °C, " +
                    "Kaltwasser {7:0.#} °C",
                    quelle, lizenz, herkunft.QuellsatzNr, herkunft.QuellNennKw, kw,
                    nennHier.AntriebC, nennHier.KuehlwasserC, nennHier.KaltwasserC),
                kennung));
        }
        return sätze;
    }

    /// <summary>Welche Sätze gezählt oder eingespielt werden.</summary>
    public enum Satzwahl
    {
        /// <summary>Nur die einstufigen Sätze ohne eigenen Nennpunkt.</summary>
        Startnennpunkt,
        /// <summary>Nur die einstufigen Sätze.</summary>
        Einstufig,
        /// <summary>Nur die zweistufigen Sätze der Zusatzdatei.</summary>
        Zweistufig,
        /// <summary>Alle Sätze, einzeln je Satz.</summary>
        Alle
    }

    /// <summary>Die gewählten Sätze, eine Aufzählung über die gewählte Datei oder beide.</summary>
    private static IEnumerable<Typkennfeld> Auswahl(Satzwahl wahl)
    {
        // Startnennpunkt and Einstufig read only the first file; Startnennpunkt additionally drops
        // sets with their own rating point.
        if (wahl != Satzwahl.Zweistufig)
            foreach (var satz in Lesen())
                if (wahl != Satzwahl.Startnennpunkt || !satz.WeitererNennpunkt)
                    yield return satz;
        // Alle enumerates both files, single-stage first, so duplicates across files are checked
        // one by one against the database.
        if (wahl is Satzwahl.Zweistufig or Satzwahl.Alle)
            foreach (var satz in LesenZweistufig())
                yield return satz;
    }

    /// <summary>Die normierten Parameter am Nennpunkt des ersten einstufigen Satzes.</summary>
    public static SorptionsParameter NormiertAusQuellsatz()
        => NormiertAusQuellsatz(Lesen()[0].Nenn);

    /// <summary>
    /// Die normierten Parameter je Nennpunkt – für die Prüfung, dass der Bestand zum
    /// Quellsatz passt.
    /// </summary>
    public static SorptionsParameter NormiertAusQuellsatz(Nennpunkt n)
        => NormiertAusQuellsatz(Herkunft(), SorptionsBauart.LibrEinstufig, n);

    /// <summary>
    /// Die normierten Parameter für beliebige Herkunftsangaben, Bauart und Nennpunkt.
    /// </summary>
    public static SorptionsParameter NormiertAusQuellsatz(
        Herkunftsangaben h, SorptionsBauart bauart, Nennpunkt n)
    {
        // The source set is evaluated at 1.0 capacity, so the result is relative parameters
        // independent of any capacity class.
        var quelle = new SorptionsTypkennfeld("Quellsatz", bauart, h.QuellNennKw, h.QuellParameter, h.Quelle);
        // Die Rumpfparameter werden bei den mittleren Temperaturen der drei Kreise
        // ausgewertet, die sich aus Nennpunkt und Spreizungen ergeben.
        var k = new Sorptionskaeltemaschine
        {
            SpreizungAntriebK = n.AntriebSpreizungK,
            SpreizungKuehlwasserK = n.KuehlwasserSpreizungK,
            SpreizungKaltwasserK = n.KaltwasserSpreizungK
        };

        // Mean temperatures come from inlet temperature and spread, so the same inlet values with
        // a different spread give different parameters.
        var (antrieb, kuehlwasser, kaltwasser) =
            k.MittlereTemperaturen(n.AntriebC, n.KuehlwasserC, n.KaltwasserC);
        return quelle.AusNennwerten(1.0, n.Waermeverhaeltnis, h.QuellParameter.Ddt(antrieb, kuehlwasser, kaltwasser));
    }
}
