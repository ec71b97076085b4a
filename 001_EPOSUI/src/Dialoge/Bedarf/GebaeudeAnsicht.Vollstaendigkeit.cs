namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Vollständigkeitseinfärbung der Gebäudeansicht: Einfärbungsarten, Farben
/// und die zu bearbeitenden Flächen. Ohne Eigenschaften eingetragene Bauteile
/// gelten als fehlend, Flächen unbeheizter Räume als teilweise. Reine
/// Darstelllogik ohne Schreiben.
/// </summary>
public static class GebaeudeAnsichtVollstaendigkeit
{
    /// <summary>Die Farben der Vollständigkeitseinfärbung.</summary>
    public const string ROT = "#b00020", GELB = "#e5c100", GRUEN = "#2ca02c", GEDIMMT = "#e4e6e3";

    /// <summary>Die Aufbaustufe auf die drei Einfärbungsarten; andere Stufen ergeben nichts.</summary>
    public static string? Art(Aufbaustufe s) => s switch
    {
        Aufbaustufe.A => "vollstaendig",
        Aufbaustufe.B or Aufbaustufe.C => "teilweise",
        Aufbaustufe.OhneBauteil => "fehlt",
        _ => null
    };

    /// <summary>Die Farbe einer Einfärbungsart; unbekannte Arten werden vollständig.</summary>
    public static string Farbe(string art) => art switch
    {
        "fehlt" => ROT,
        "teilweise" => GELB,
        _ => GRUEN
    };

    /// <summary>
    /// Die Farbtafel der Szene; mit <paramref name="nurFehlende"/> werden die
    /// Farben der vollständigen Stufen gedimmt.
    /// </summary>
    public static IReadOnlyList<string> Farbtafel(bool nurFehlende) =>
        [
            nurFehlende ? GEDIMMT : GRUEN, GELB, GELB,
            nurFehlende ? GEDIMMT : GebaeudeAnsichtAufbaustufen.FARBEN[3],
            ROT, GebaeudeAnsichtAufbaustufen.FARBEN[5], GELB
        ];

    /// <summary>Ob das Bauteil ohne Eigenschaften eingetragen ist.</summary>
    public static bool OhneEigenschaften(GebaeudeAnsichtDaten daten, string? bauteil) =>
        bauteil is not null &&
        daten.Bauteilbefunde.TryGetValue(bauteil, out var befund) &&
        befund == Bauteilbefundstufe.OhneEigenschaften;

    /// <summary>
    /// Die Aufbaustufe, mit der die Einfärbung und die Anzeige des Bauteils
    /// rechnen: ohne Eigenschaften eingetragene Bauteile gelten als ohne
    /// Bauteil.
    /// </summary>
    public static Aufbaustufe Stufe(GebaeudeAnsichtDaten daten, string? bauteil) =>
        OhneEigenschaften(daten, bauteil) ? Aufbaustufe.OhneBauteil
        : daten.StufeVon(bauteil);

    /// <summary>
    /// Die Daten für den Szenenaufbau: ohne Eigenschaften eingetragene Bauteile
    /// erhalten in den Bauteilstufen die Stufe ohne Bauteil, und es wird
    /// vermerkt, ob unbeheizte Zonen vorkommen. Daten ohne solche Bauteile und
    /// ohne unbeheizte Zonen kommen unverändert zurück.
    /// </summary>
    public static GebaeudeAnsichtDaten Szenendaten(GebaeudeAnsichtDaten daten)
    {
        // Only components recorded without properties are collected here; their keys are forced to
        // the no-component stage further down.
        var ohne = daten.Bauteilbefunde
            .Where(p => p.Value == Bauteilbefundstufe.OhneEigenschaften)
            .Select(p => p.Key).ToList();
        // Any unheated zone is noted on the result, even when no component lacks properties.
        var unbeheizteLuecken = daten.Zonen.Any(z => !z.Beheizt);
        // With nothing to override and no unheated zone, the same instance comes back, so callers
        // can compare by reference.
        if (ohne.Count == 0 && !unbeheizteLuecken) return daten;
        // The existing stage map is kept when there is nothing to override, so it is copied only
        // when needed.
        var stufen = daten.Bauteilstufen;
        if (ohne.Count > 0)
        {
            // The copy uses ordinal keys, so a key that differs only by case is not merged with
            // another and the input map stays unchanged.
            var erweitert = new Dictionary<string, Aufbaustufe>(daten.Bauteilstufen, StringComparer.Ordinal);
            foreach (var key in ohne) erweitert[key] = Aufbaustufe.OhneBauteil;
            stufen = erweitert;
        }
        return daten with { Bauteilstufen = stufen, UnbeheizteLueckenEigen = unbeheizteLuecken };
    }

    /// <summary>Das Bauteil wird vereinfacht gewertet: sein Körper ist unlesbar, sein Körperweg trägt Vermerke, oder es liegt in einem Körperraum, dessen Dateikörper Vermerke trägt.</summary>
    public static bool Vereinfacht(GebaeudeAnsichtDaten daten, string bauteil)
    {
        // An unreadable body settles the case before any body path or body room is looked at.
        if (daten.Bauteilbefunde.TryGetValue(bauteil, out var befund) &&
            befund == Bauteilbefundstufe.KoerperUnlesbar) return true;
        if (daten.Koerperwege.TryGetValue(bauteil, out var weg) && weg.Vermerke.Count > 0)
            return true;
        foreach (var kr in daten.Koerperraeume)
        {
            // Only body rooms whose file body has at least one note and whose triangle components
            // contain this component count.
            if (kr.Dateikoerper?.Vermerke is [_, ..] && kr.Dreiecksbauteile?.Contains(bauteil) == true)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Die Flächen der Vollständigkeitseinfärbung: zuerst je Körperraum die
    /// fehlenden Gruppen (in unbeheizten Räumen als teilweise), danach die
    /// Bauteile in Ordinalreihenfolge; ohne Eigenschaften eingetragene als
    /// fehlend, sonst nur teilweise und vollständige. Rein aus Darstelldaten,
    /// kein Schreiben.
    /// </summary>
    public static IReadOnlyList<GebaeudeVollstaendigkeitsflaeche> Flaechen(GebaeudeAnsichtDaten daten)
    {
        var ergebnis = new List<GebaeudeVollstaendigkeitsflaeche>();
        // Without stages and without findings there is nothing to colour, so the list stays empty;
        // a null data object is also treated this way.
        if (daten is null || !daten.HatAufbaustufen && !daten.HatBefunde) return ergebnis;
        foreach (var kr in daten.Koerperraeume)
        {
            // Body rooms that lack groups or triangle components are skipped and add no surfaces.
            var gruppen = kr.Dateikoerper?.Gruppen;
            var dreiecke = kr.Dreiecksbauteile;
            if (gruppen is null || dreiecke is null) continue;
            // Keyed by group byte so each group appears once, in ascending order, with the index
            // of its first triangle at stage byte 4.
            var bestueckt = new SortedDictionary<byte, int>();
            for (var i = 0; i < gruppen.Count; i++)
                if (daten.Stufenbyte(gruppen[i], i < dreiecke.Count ? dreiecke[i] : null) == 4)
                    bestueckt.TryAdd(gruppen[i], i);
            // Past the null check above, the file body is known to be present here.
            var vermerkt = kr.Dateikoerper.Vermerke.Count > 0;
            var unbeheizt = Unbeheizt(daten, kr.Kennung);
            // In an unheated room a group at stage byte 4 is listed as partial instead of missing.
            foreach (var (gruppe, triangelIndex) in bestueckt)
                ergebnis.Add(new GebaeudeVollstaendigkeitsflaeche(
                    $"{kr.Kennung}|{gruppe.ToString(System.Globalization.CultureInfo.InvariantCulture)}",
                    unbeheizt ? "teilweise" : "fehlt", null, kr.Kennung, triangelIndex,
                    vermerkt, false, unbeheizt));
        }
        // The union covers components that have only a stage or only a finding; ordinal sorting
        // gives the same order on every culture.
        foreach (var schluessel in daten.Bauteilstufen.Keys.Union(daten.Bauteilbefunde.Keys, StringComparer.Ordinal)
                     .OrderBy(k => k, StringComparer.Ordinal))
        {
            // Properties recorded as absent take precedence over the stored stage, which makes the
            // surface missing.
            if (OhneEigenschaften(daten, schluessel))
                ergebnis.Add(new GebaeudeVollstaendigkeitsflaeche(
                    schluessel, "fehlt", schluessel, null, null, Vereinfacht(daten, schluessel),
                    true, false));
            else if (daten.Bauteilstufen.TryGetValue(schluessel, out var stufe) &&
                     Art(stufe) is { } art and not "fehlt")
                ergebnis.Add(new GebaeudeVollstaendigkeitsflaeche(
                    schluessel, art, schluessel, null, null, Vereinfacht(daten, schluessel),
                    false, false));
        }
        // Room groups always come before components, and Naechste keeps this order within each
        // kind.
        return ergebnis;
    }

    /// <summary>Ob der Raum unbeheizt ist.</summary>
    public static bool Unbeheizt(GebaeudeAnsichtDaten daten, string raum) =>
        daten.RaumUnbeheizt(raum);

    /// <summary>
    /// Die nächste zu bearbeitende Fläche nach der aktuellen: erst die
    /// fehlenden, dann die teilweisen Flächen, mit Umlauf.
    /// </summary>
    public static GebaeudeVollstaendigkeitsflaeche? Naechste(
        IReadOnlyList<GebaeudeVollstaendigkeitsflaeche> flaechen, string? aktuell)
    {
        // Missing surfaces are listed first and partial ones after, each group in list order;
        // complete surfaces are never targets.
        var ziele = flaechen.Where(f => f.Art == "fehlt").Concat(flaechen.Where(f => f.Art == "teilweise")).ToList();
        if (ziele.Count == 0) return null;
        // An unknown or null current key gives -1, so the step starts at the first target.
        var position = aktuell is null ? -1 : ziele.FindIndex(f => f.Schluessel == aktuell);
        // The modulo wraps the last target back to the first; with three targets, position 2
        // becomes index 0.
        return ziele[(position + 1) % ziele.Count];
    }
}
