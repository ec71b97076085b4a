/*
 * Builds the display data for a chiller's type map: rated values, part-load values, a shared table
 * and two chart models. Finde looks up an identifier in the chilled-water-set, R744 and sorption
 * catalogs, in that order. The first two kinds share AusKennlinie, which reads their points from
 * the model's stored curve. Sorption points are computed instead, by sweeping cooling-water and
 * drive temperatures through the device parameters. Kennfeldbilder turns the points into one
 * series per rounded Schar value; if no point remains, both charts are null and the hint says so.
 */
using System.Globalization;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1;

/// <summary>
/// Kennwerte und Kennlinien einer Kältemaschine für die Anzeige des Typkennfelds – je nach Art
/// aus den Typkennfeldern der Kaltwassersätze, der R744-Maschinen oder der Sorptionsmaschinen.
/// Die Kennlinienpunkte werden als Datenreihen aufbereitet: je Schar eine Kurve über den X-Wert.
/// </summary>
public static class KaeltemaschineTypkennfeldKenndaten
{
    /// <summary>Die Kältemaschinenart – entscheidet über die Achse und Kennfeldwerte.</summary>
    public enum Art { Kaltwassersatz, R744, Sorption }

    /// <summary>Ein Kennwert: die Bezeichnung, der vorbereitete Text und die Einheit (oder leer).</summary>
    public sealed record Wert(string Name, string Text, string Einheit = "");

    /// <summary>Ein Kennfeldpunkt: X-Wert, Schar, Wert 1, Wert 2.</summary>
    public readonly record struct Punkt(double X, double Schar, double Wert1, double Wert2);

    /// <summary>
    /// Überschriften und Achsenbeschriftung von zwei Kennlinien derselben Schar-Leiter:
    /// Titel, Achse und Reiter der beiden Reiter sowie die gemeinsame X-Achse.
    /// </summary>
    public sealed record Beschriftung(
        string Titel1, string Achse1, string Reiter1,
        string Titel2, string Achse2, string Reiter2,
        string AchseX);

    /// <summary>Die aufbereiteten Kennwerte, Tabellen und Diagramme eines Typkennfelds.</summary>
    public sealed record Kenndaten(
        // der Typkennfeld-Bezeichner
        string Bezeichner,
        Art Art,
        // Kennwerte mit ihren Einheiten
        IReadOnlyList<Wert> Nennwerte,
        // Teillast- und Regelungskennwerte
        IReadOnlyList<Wert> Teillast,
        // Spaltenköpfe der gemeinsamen Kennfeldtabelle
        IReadOnlyList<string> Spalten,
        // Zeilen der gemeinsamen Kennfeldtabelle – je Kennfeldpunkt (leer, wenn keine Kennlinie)
        IReadOnlyList<IReadOnlyList<string>> Zeilen,
        // die Diagramme für die zwei Reiter – beide null, wenn keine Kennlinie vorliegt
        Zeichenmodell? Bild1,
        Zeichenmodell? Bild2,
        string Reiter1,
        string Reiter2,
        // der Hinweis zum Diagramm – ohne Kennlinie zusätzlich der Grund
        string Hinweis);

    /// <summary>
    /// Sucht die Kennwerte zu einem Typkennfeld-Bezeichner – Kaltwassersatz, R744-Maschine
    /// oder Sorptionsmaschine. Unbekannter Bezeichner oder nicht lesbare Typkennfelder
    /// ergeben <c>null</c>.
    /// </summary>
    public static Kenndaten? Finde(string typ, string bezeichner)
    {
        // An unsupported type or a blank identifier returns null before any catalog is read.
        if (!KaeltemaschinenTypkennfelder.IstTypkennfeldTyp(typ) ||
            string.IsNullOrWhiteSpace(bezeichner))
            return null;
        // The trimmed identifier is compared ordinally, so case matters. The first match wins, so
        // an identifier found in an earlier catalog shadows the same identifier in a later one.
        var name = bezeichner.Trim();
        // Sicher turns a failing catalog read into null, and the null-conditional then yields
        // null, so the search moves on to the next catalog.
        var kaeltewassersatz = Sicher(KaeltemaschinenTypkennfelder.Lesen)?
            .FirstOrDefault(t => string.Equals(t.Bezeichner, name, StringComparison.Ordinal));
        if (kaeltewassersatz is not null)
            return AusKaltwassersatz(kaeltewassersatz);
        // The R744 catalog is not wrapped in Sicher, so an exception thrown while reading it
        // reaches the caller of Finde.
        var r744 = R744KatalogTypkennfelder.Alle
            .FirstOrDefault(t => string.Equals(t.Bezeichner, name, StringComparison.Ordinal));
        if (r744 is not null)
            return AusR744(r744);
        // The sorption catalog is searched last; no match in any catalog gives null.
        var sorption = Sicher(SorptionsKatalogTypkennfelder.Alle)?
            .FirstOrDefault(t => string.Equals(t.Bezeichner, name, StringComparison.Ordinal));
        return sorption is null ? null : AusSorption(sorption);
    }

    /// <summary>Die Kennwerte und Kennlinien eines Kaltwassersatz-Typkennfelds.</summary>
    public static Kenndaten AusKaltwassersatz(KaeltemaschinenTypkennfelder.Typkennfeld t)
    {
        // The model is built once; its air-cooling flag chooses both the X-axis caption and the X
        // column header.
        var m = t.Modell();
        // Only the exact string "LUFT" selects the outdoor-air labels; any other value, including
        // null, selects the recooling labels. The hint is empty for this kind.
        var luft = m.Rueckkuehlart == "LUFT"; // Luftrückkühlung – X-Achse Außenluft statt Rückkühl
        return AusKennlinie(m, Art.Kaltwassersatz,
            luft ? MyResource.Resource.KM_KL_ACHSE_AUSSEN : MyResource.Resource.KM_KL_ACHSE_RUECKKUEHL,
            luft ? MyResource.Resource.KM_SP_AUSSENLUFTTEMPERATUR : MyResource.Resource.KM_SP_RUECKKUEHLTEMPERATUR,
            "");
    }

    /// <summary>Die Kennwerte und Kennlinien eines R744-Typkennfelds.</summary>
    public static Kenndaten AusR744(R744KatalogTypkennfelder.Typkennfeld t) =>
        AusKennlinie(t.Modell(), Art.R744, MyResource.Resource.KM_TK_ACHSE_LUFTEINTRITT,
            MyResource.Resource.KM_TK_SP_LUFTEINTRITT, MyResource.Resource.KM_TK_HINWEIS_R744);

    /// <summary>
    /// Die gemeinsame Grundansicht aus dem Datenmodell der Maschine –
    /// Nennwerte, Teillast- und Regelungskennwerte, Kennlinienpunkte je Schar/X-Wert sowie
    /// die Diagramme für EER (Reiter 1) und Kälteleistung (Reiter 2).
    /// </summary>
    private static Kenndaten AusKennlinie(KaeltemaschineModel m, Art art, string achseX,
        string spalteX, string hinweis)
    {
        // The first three rated values are always present, and Zahl shows a missing or non-finite
        // number as "–". Refrigerant and minimum part load are added only when set.
        var nennwerte = new List<Wert>
        {
            new(MyResource.Resource.KM_LBL_NENNKAELTELEISTUNG,
                Zahl(m.Nennkaelteleistung_kW, "0.#"), "kW"),
            new(MyResource.Resource.KM_LBL_NENN_EER, Zahl(m.Nenn_EER, "0.00")),
            new(MyResource.Resource.KM_LBL_RUECKKUEHLART,
                KaeltemaschineStammCtrl.RueckkuehlartText(m.Rueckkuehlart))
        };
        if (!string.IsNullOrWhiteSpace(m.Kaeltemittel))
            nennwerte.Add(new(MyResource.Resource.KM_LBL_KAELTEMITTEL, m.Kaeltemittel!));
        // The pattern matches only when the nullable has a value, so an absent minimum part load
        // adds no entry.
        if (m.Mindestteillast_Prozent is double minteil)
            nennwerte.Add(new(MyResource.Resource.KM_LBL_MINDESTTEILLAST,
                Zahl(minteil, "0.#"), "%"));

        // Every part-load entry is optional, so this list may stay empty.
        var teillast = new List<Wert>();
        // The code strings are mapped to resource texts; unknown codes are shown as they are.
        if (!string.IsNullOrWhiteSpace(m.Teillast_Weg))
            teillast.Add(new(MyResource.Resource.KM_LBL_TEILLAST_WEG,
                TeillastWegText(m.Teillast_Weg!)));
        if (!string.IsNullOrWhiteSpace(m.Verdichterregelung))
            teillast.Add(new(MyResource.Resource.KM_LBL_VERDICHTERREGELUNG,
                RegelungText(m.Verdichterregelung!)));
        // The curve coefficients are shown with up to six decimals, because they are small
        // factors.
        if (m.Teillastkurve_a is double a)
            teillast.Add(new(MyResource.Resource.KM_LBL_TEILLASTKURVE_A, Zahl(a, "0.######")));
        if (m.Teillastkurve_b is double b)
            teillast.Add(new(MyResource.Resource.KM_LBL_TEILLASTKURVE_B, Zahl(b, "0.######")));
        if (m.Teillastkurve_c is double c)
            teillast.Add(new(MyResource.Resource.KM_LBL_TEILLASTKURVE_C, Zahl(c, "0.######")));
        if (m.Teillastkurve_Lastgrad_Min is double lastgradMin)
            teillast.Add(new(MyResource.Resource.KM_LBL_TEILLASTKURVE_LASTGRAD_MIN,
                Zahl(lastgradMin, "0.###")));

        // A null curve counts as empty and null points are dropped. Sorting by chilled-water
        // temperature, then recooling temperature, fixes the order of the table rows and of the
        // chart input.
        var punkte = (m.Kennlinie ?? new List<KaeltemaschineKenndatenModel>())
            .Where(p => p != null).OrderBy(p => p.Kaltwassertemperatur)
            .ThenBy(p => p.Rueckkuehltemperatur).ToList();
        // The column order matches the cell order of each row built below.
        string[] spalten =
        [
            $"{MyResource.Resource.KM_SP_KALTWASSERTEMPERATUR} [°C]",
            $"{spalteX} [°C]",
            MyResource.Resource.KM_SP_EER,
            $"{MyResource.Resource.KM_SP_KAELTELEISTUNG} [kW]"
        ];
        // Every sorted point gets a row, even when EER or capacity is missing; such cells show
        // "–".
        var zeilen = punkte.Select(p => (IReadOnlyList<string>)new[]
        {
            Zahl(p.Kaltwassertemperatur, "0.#"),
            Zahl(p.Rueckkuehltemperatur, "0.#"),
            Zahl(p.EER, "0.00"),
            Zahl(p.Kaelteleistung_kW, "0.0")
        }).ToList();
        // Tab 1 shows EER and tab 2 shows cooling capacity; only the shared X-axis caption depends
        // on the machine kind.
        var beschriftung = new Beschriftung(
            MyResource.Resource.KM_KL_TITEL_EER, MyResource.Resource.KM_KL_ACHSE_EER,
            MyResource.Resource.KM_KL_REITER_EER,
            MyResource.Resource.KM_KL_TITEL_LEISTUNG, MyResource.Resource.KM_KL_ACHSE_LEISTUNG,
            MyResource.Resource.KM_KL_REITER_LEISTUNG, achseX);
        // Only points that have both EER and capacity are charted. The recooling temperature
        // becomes X and the chilled-water temperature becomes Schar. For example, a point at 7 °C
        // chilled water, 30 °C recooling, EER 3.2 and 100 kW becomes Punkt(30, 7, 3.2, 100), part
        // of the 7 °C curve.
        var diagramme = Kennfeldbilder(
            punkte.Where(p => p.EER is not null && p.Kaelteleistung_kW is not null)
                .Select(p => new Punkt(p.Rueckkuehltemperatur, p.Kaltwassertemperatur,
                    p.EER!.Value, p.Kaelteleistung_kW!.Value)).ToList(), beschriftung);
        // When neither chart could be drawn, MitBildhinweis replaces the hint or puts the no-chart
        // text in front of it.
        return new Kenndaten(m.Bezeichner, art, nennwerte, teillast, spalten, zeilen,
            diagramme.Bild1, diagramme.Bild2,
            beschriftung.Reiter1, beschriftung.Reiter2,
            MitBildhinweis(hinweis, diagramme.Bild1, diagramme.Bild2));
    }

    /// <summary>Die Kennwerte und Kennlinien einer Sorptionsmaschine – aus den Sorptionsparametern des Geräts ermittelt.</summary>
    public static Kenndaten AusSorption(SorptionsKatalogTypkennfelder.Typkennfeld t)
    {
        // The rated values come from the catalog entry t; the design type comes from the model,
        // and a missing sorption block shows as "–".
        var m = t.Modell();
        var nennwerte = new List<Wert>
        {
            new(MyResource.Resource.KM_LBL_NENNKAELTELEISTUNG, Zahl(t.KlasseKw, "0.#"), "kW"),
            new(MyResource.Resource.SOK_UI_BAUART, BauartText(m.Sorption?.Bauart)),
            new(MyResource.Resource.KM_LBL_RUECKKUEHLART,
                KaeltemaschineStammCtrl.RueckkuehlartText(t.Rueckkuehlart)),
            new(MyResource.Resource.SOK_UI_NENN_ANTRIEB, Zahl(t.Nenn.AntriebC, "0.#"), "°C"),
            new(MyResource.Resource.SOK_UI_NENN_KUEHLWASSER, Zahl(t.Nenn.KuehlwasserC, "0.#"), "°C"),
            new(MyResource.Resource.SOK_UI_NENN_KALTWASSER, Zahl(t.Nenn.KaltwasserC, "0.#"), "°C"),
            new(MyResource.Resource.SOK_UI_ZETA, Zahl(t.Nenn.Waermeverhaeltnis, "0.00")),
            new(MyResource.Resource.SOK_UI_ANTRIEB_MIN, Zahl(t.AntriebMinC, "0.#"), "°C"),
            new(MyResource.Resource.SOK_UI_ANTRIEB_MAX, Zahl(t.AntriebMaxC, "0.#"), "°C"),
            new(MyResource.Resource.SOK_UI_KUEHLWASSER_MIN, Zahl(t.KuehlwasserMinC, "0.#"), "°C"),
            new(MyResource.Resource.SOK_UI_KUEHLWASSER_MAX, Zahl(t.KuehlwasserMaxC, "0.#"), "°C")
        };
        // For this kind, the minimum part load is the only part-load value.
        var teillast = new List<Wert>
        {
            new(MyResource.Resource.KM_LBL_MINDESTTEILLAST, Zahl(t.MindestteillastProzent, "0.#"), "%")
        };

        // die Kennlinie aus den Sorptionsparametern – nur positive, endliche Werte ergeben Punkte
        var punkte = new List<Punkt>();
        // If the device cannot be built, the exception is swallowed. The values are still shown,
        // but there are no points, so both charts are null.
        Sorptionskaeltemaschine? geraet = null;
        try { geraet = KaeltemaschineSorptionCtrl.Geraet(m); }
        catch (Exception) { geraet = null; } // Daten ohne Rechenweg – Kennwertanzeige bleibt
        if (geraet is not null)
        {
            var par = geraet.Parameter;
            // The sweep runs only when the device parameters report themselves as finite.
            if (par.Endlich)
            {
                // The computed capacity is capped at the effective overload factor times the rated
                // capacity.
                var ueberlast = geraet.UeberlastWirksam * geraet.NennkaelteleistungKw;
                // Cooling-water temperatures form the outer loop, with steps of 3 or 5. Drive
                // temperatures form the inner loop, with steps of 5 or 10. The chilled-water
                // temperature stays at its nominal value.
                foreach (var kuehl in Stufen(t.KuehlwasserMinC, t.KuehlwasserMaxC, 3, 5))
                {
                    foreach (var antrieb in Stufen(t.AntriebMinC, t.AntriebMaxC, 5, 10))
                    {
                        // Mean temperatures lead to the characteristic temperature difference,
                        // which leads to the capacity.
                        var (hk, hl, hv) = geraet.MittlereTemperaturen(antrieb, kuehl,
                            t.Nenn.KaltwasserC);
                        par = geraet.Parameter;
                        var ddt = par.Ddt(hk, hl, hv);
                        par = geraet.Parameter;
                        var kaelte = Math.Min(par.Kaelte(ddt), ueberlast);
                        // A non-positive or non-finite capacity skips this pair, so the grid may
                        // have gaps.
                        if (kaelte <= 0 || !Endlich(kaelte))
                            continue;
                        par = geraet.Parameter;
                        // Drive power is taken from the temperature difference that matches the
                        // capped capacity, so capping lowers both values consistently.
                        var antriebKw = par.Antrieb(geraet.Parameter.DdtZuKaelte(kaelte));
                        if (antriebKw <= 0 || !Endlich(antriebKw))
                            continue;
                        // X is the drive temperature and Schar the cooling-water temperature.
                        // Wert1 is the capacity rounded to 2 decimals; Wert2 is capacity over
                        // drive power rounded to 3 decimals, e.g. 105.4 kW / 150 kW gives 0.703.
                        punkte.Add(new Punkt(antrieb, kuehl,
                            Math.Round(kaelte, 2), Math.Round(kaelte / antriebKw, 3)));
                    }
                }
            }
        }
        // Cooling water comes first in the table because it is the outer loop; the rows keep the
        // loop order.
        string[] spalten =
        [
            $"{MyResource.Resource.SOK_UI_SP_KUEHLWASSER} [°C]",
            $"{MyResource.Resource.SOK_UI_SP_ANTRIEB} [°C]",
            $"{MyResource.Resource.KM_SP_KAELTELEISTUNG} [kW]",
            MyResource.Resource.KM_TK_REITER_ZETA
        ];
        var zeilen = punkte.Select(p => (IReadOnlyList<string>)new[]
            { Zahl(p.Schar, "0.#"), Zahl(p.X, "0.#"), Zahl(p.Wert1, "0.0"), Zahl(p.Wert2, "0.00") })
            .ToList();
        var beschriftung = new Beschriftung(MyResource.Resource.KM_TK_TITEL_KAELTE_KUEHLWASSER,
            MyResource.Resource.KM_KL_ACHSE_LEISTUNG, MyResource.Resource.KM_KL_REITER_LEISTUNG,
            MyResource.Resource.KM_TK_TITEL_ZETA, MyResource.Resource.KM_TK_ACHSE_ZETA,
            MyResource.Resource.KM_TK_REITER_ZETA, MyResource.Resource.KM_TK_ACHSE_ANTRIEB);
        // Tab 1 shows capacity and tab 2 the ratio, both plotted over drive temperature with one
        // curve per cooling-water step.
        var diagramme = Kennfeldbilder(punkte, beschriftung);
        // The hint names the nominal chilled-water temperature used for every computed point,
        // formatted in the current culture.
        var hinweis = string.Format(CultureInfo.CurrentCulture,
            MyResource.Resource.KM_TK_HINWEIS_SORPTION, Zahl(t.Nenn.KaltwasserC, "0.#"));
        return new Kenndaten(t.Bezeichner, Art.Sorption, nennwerte, teillast, spalten, zeilen,
            diagramme.Bild1, diagramme.Bild2,
            beschriftung.Reiter1, beschriftung.Reiter2,
            MitBildhinweis(hinweis, diagramme.Bild1, diagramme.Bild2));
    }

    /// <summary>
    /// Die zwei Kennlinien-Diagramme der Reiterseiten: Kennfeldpunkte als Datenreihen – je Schar
    /// eine Kurve über den X-Wert. Ohne endliche Punkte oder Beschriftung beide <c>null</c>.
    /// </summary>
    public static (Zeichenmodell? Bild1, Zeichenmodell? Bild2) Kennfeldbilder(
        IEnumerable<Punkt> punkte, Beschriftung b)
    {
        // A null sequence counts as empty. A point with any NaN or infinite coordinate is dropped.
        var liste = (punkte ?? Array.Empty<Punkt>())
            .Where(p => Endlich(p.X) && Endlich(p.Schar) && Endlich(p.Wert1) && Endlich(p.Wert2))
            .ToList();
        // No remaining point, or a null caption record, gives two null charts.
        if (liste.Count == 0 || b is null)
            return (null, null);
        // Both charts use the same point set and differ only in the value picked, the captions and
        // the marker (circle or cross).
        return (
            ChartRenderer.KennlinienModell(b.Titel1, b.Achse1, b.AchseX, Reihen(liste, p => p.Wert1),
                ChartRenderer.Kennlinienmarke.Kreis),
            ChartRenderer.KennlinienModell(b.Titel2, b.Achse2, b.AchseX, Reihen(liste, p => p.Wert2),
                ChartRenderer.Kennlinienmarke.Kreuz));
    }

    /// <summary>Die Diagrammreihen: je Schar eine Kurve – über den X-Wert aufsteigend angelegt.</summary>
    public static IReadOnlyList<ChartRenderer.KennlinienReihe> Reihen(
        IReadOnlyList<Punkt> punkte, Func<Punkt, double> wert)
    {
        // Schar is rounded to an integer, away from zero, to form the series key: 6.5 becomes 7,
        // and 7.4 also lands in series 7. Series are ordered by key, and the points in each series
        // by ascending X.
        return punkte.GroupBy(p => (int)Math.Round(p.Schar, MidpointRounding.AwayFromZero))
            .OrderBy(g => g.Key)
            .Select(g => new ChartRenderer.KennlinienReihe(g.Key,
                g.OrderBy(p => p.X).Select(p => (p.X, wert(p))).ToList()))
            .ToList();
    }

    /// <summary>
    /// Die Stützstellen eines Kennfelds zwischen Mindest- und Höchstwert: je nach Spannweite
    /// ein feines oder grobes Raster, der Höchstwert stets als Endpunkt.
    /// </summary>
    internal static IReadOnlyList<double> Stufen(double min, double max, double fein, double grob)
    {
        // Non-finite or reversed bounds give an empty list; min equal to max is allowed.
        if (!Endlich(min) || !Endlich(max) || max < min)
            return Array.Empty<double>();
        // Both bounds are rounded inward to whole degrees.
        var anfang = Math.Ceiling(min);
        var ende = Math.Floor(max);
        // With no whole number in the range, e.g. 20.2 to 20.8, anfang is 21 and ende is 20, so
        // the result is just 21.
        if (ende < anfang)
            return new[] { anfang };
        // A span of at most 15 uses the fine step. Stufen(25, 37, 3, 5) gives 25, 28, 31, 34, 37;
        // Stufen(60, 90, 5, 10) gives 60, 70, 80, 90.
        var schritt = ende - anfang <= 15 ? fein : grob;
        var stufen = new List<double>();
        // The 1e-9 tolerance keeps ende from being lost to floating-point drift. The list is never
        // empty here, because anfang is at most ende.
        for (var x = anfang; x <= ende + 1e-9; x += schritt)
            stufen.Add(x);
        // A last step short of ende gets ende appended: Stufen(25, 36, 3, 5) gives 25, 28, 31, 34,
        // 36.
        if (ende - stufen[^1] > 1e-9)
            stufen.Add(ende);
        return stufen;
    }

    /// <summary>
    /// If at least one chart exists, the hint is unchanged, with null becoming empty. Otherwise the
    /// no-chart text is used, followed by the hint if there is one.
    /// </summary>
    private static string MitBildhinweis(string hinweis, Zeichenmodell? bild1, Zeichenmodell? bild2) =>
        bild1 is not null || bild2 is not null
            ? hinweis ?? ""
            : string.IsNullOrEmpty(hinweis)
                ? MyResource.Resource.KM_TK_OHNE_BILD
                : MyResource.Resource.KM_TK_OHNE_BILD + " " + hinweis;

    /// <summary>
    /// Known part-load codes become resource texts; any other code is shown unchanged.
    /// </summary>
    private static string TeillastWegText(string weg) => weg switch
    {
        "LINEAR" => MyResource.Resource.KM_TEILLAST_WEG_LINEAR,
        "KURVE" => MyResource.Resource.KM_TEILLAST_WEG_KURVE,
        _ => weg
    };

    /// <summary>
    /// Control codes are mapped the same way; unknown codes pass through unchanged.
    /// </summary>
    private static string RegelungText(string regelung) => regelung switch
    {
        "EIN_AUS" => MyResource.Resource.KM_REGELUNG_EIN_AUS,
        "STUFEN" => MyResource.Resource.KM_REGELUNG_STUFEN,
        "DREHZAHL" => MyResource.Resource.KM_REGELUNG_DREHZAHL,
        _ => regelung
    };

    /// <summary>
    /// A null or unlisted design type is shown as "–".
    /// </summary>
    private static string BauartText(SorptionsBauart? bauart) => bauart switch
    {
        SorptionsBauart.LibrEinstufig => MyResource.Resource.SOK_UI_BAUART_LIBR_EINSTUFIG,
        SorptionsBauart.LibrZweistufig => MyResource.Resource.SOK_UI_BAUART_LIBR_ZWEISTUFIG,
        SorptionsBauart.Nh3Wasser => MyResource.Resource.SOK_UI_BAUART_NH3_WASSER,
        SorptionsBauart.AdsorptionSilikagel => MyResource.Resource.SOK_UI_BAUART_ADSORPTION_SILIKAGEL,
        SorptionsBauart.AdsorptionZeolith => MyResource.Resource.SOK_UI_BAUART_ADSORPTION_ZEOLITH,
        _ => "–"
    };

    /// <summary>
    /// Null, NaN and infinity all become "–". Other numbers use the current culture, so 3.25 with
    /// "0.00" appears as "3,25" under German settings.
    /// </summary>
    private static string Zahl(double? wert, string format) =>
        wert is double v && Endlich(v) ? v.ToString(format, CultureInfo.CurrentCulture) : "–";

    /// <summary>
    /// Finite means neither NaN nor positive or negative infinity.
    /// </summary>
    private static bool Endlich(double v) => !double.IsNaN(v) && !double.IsInfinity(v);

    /// <summary>
    /// Any exception from the reader becomes null, and callers skip the source through the
    /// null-conditional operator.
    /// </summary>
    private static T? Sicher<T>(Func<T> lesen) where T : class
    {
        try { return lesen(); }
        catch (Exception) { return null; }
    }
}
