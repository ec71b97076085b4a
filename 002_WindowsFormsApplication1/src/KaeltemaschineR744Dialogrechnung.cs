using WindowsFormsApplication1.MyResource;

using KiKern;

namespace WindowsFormsApplication1;


/// <summary>
/// Vollstaendige Vorschau des geladenen CO2-Kaeltemittelsatzes.
/// </summary>
/// <param name="Zeilen">
/// Je untersuchter Luftaustritt der Punkt, Grenze und Vergleich.
/// </param>
/// <param name="KaltwasserC">
/// Der rechnerische Kaltwasseraustritt aller Zeilen.
/// </param>
/// <param name="Meldung">
/// Pruefhinweis, besetzt nur wenn ohne Zeilen.
/// </param>
/// <param name="MitVariante">
/// Ob eine Zweistufenvariante vorliegt.
/// </param>
/// <param name="MeldungVariante">
/// Hinweis der Variante, wenn sie fehlt oder nicht tragfaehig ist.
/// </param>
public sealed record R744Vorschau(
  IReadOnlyList<R744Vorschauzeile> Zeilen,
  double KaltwasserC,
  string Meldung)
{
  public bool MitVariante { get; init; }

  public string MeldungVariante { get; init; } = "";
}

/// <summary>
/// Antwort einer Anpassung, die den vollstaendigen Satz zurueckgibt.
/// </summary>
public sealed record R744Anpassungsantwort(
  bool Ok,
  string Meldung,
  KaeltemaschineR744Model R744);

/// <summary>
/// Rechnende Funktionen des R744-Dialogs fuer die UI.
/// </summary>
public static class KaeltemaschineR744Dialogrechnung
{
    /// <summary>
    /// Untere Grenze der Vorschau:
    /// -10 bis 45 °C in 5-K-Schritten am Luftaustritt.
    /// </summary>
    public const double VORSCHAU_VON_C = -10;

    /// <summary>
    /// Obere Grenze der Vorschau.
    /// </summary>
    public const double VORSCHAU_BIS_C = 45;

    /// <summary>
    /// Schrittweite der Vorschau in K.
    /// </summary>
    public const double VORSCHAU_SCHRITT_K = 5;

    /// <summary>
    /// Rechnet die Vorschau ueber den Luftaustritt -10 bis 45 °C.
    /// </summary>
    /// <param name="m">
    /// Die Kaeltemaschine mit dem geladenen Satz.
    /// </param>
    public static R744Vorschau Vorschau(KaeltemaschineModel m)
    {
        var geraet = R744Lauf.Geraet(m);
        if (geraet == null)
        {
            // Without a device there is neither a row nor a message, and the chilled water
            // temperature is NaN.
            return new R744Vorschau([], double.NaN, "");
        }
        var hinweis = KaeltemaschineR744Ctrl.Pruefen(m);

        // Der erste Punkt der Kennlinie gibt den Nennpunkt vor.
        var punkt = m.Kennlinie?.FirstOrDefault();
        if (punkt != null)
        {
            // The nominal point is overridden only when the curve has at least one point;
            // otherwise the device's own nominal temperatures stay.
            geraet = geraet with
            {
                NennLufteintrittC = punkt.Rueckkuehltemperatur,
                NennKaltwasserC = punkt.Kaltwassertemperatur
            };
        }
        // Hilfsstrom der Rueckkuehlung aus dem Modell.
        geraet = geraet with
        {
            HilfsstromKw = m.Hilfsstrom_Rueckkuehlung_kW ?? 0
        };
        // A warning from the controller check takes precedence; the device's own check only runs
        // when that one found nothing.
        hinweis ??= geraet.Pruefen();
        if (hinweis != null)
        {
            // Every early return keeps the nominal chilled water temperature so the dialog can
            // still display it next to the message.
            return new R744Vorschau([], geraet.NennKaltwasserC, hinweis);
        }

        // The base row is always computed single-stage, so intermediate pressure and capacity stay
        // comparable even when a two-stage variant is configured.
        var prozess = KreisprozessR744.OhneKennfeld(geraet with
            { Systemvariante = R744Systemvariante.Einstufig });
        if (prozess.Pruefung != null)
        {
            return new R744Vorschau([], geraet.NennKaltwasserC, prozess.Pruefung);
        }

        var variante = geraet.Systemvariante == R744Systemvariante.Einstufig
            ? null
            : KreisprozessR744.OhneKennfeld(geraet);
        // A variant that fails its check is not shown in the rows, but its message still reaches
        // MeldungVariante.
        var mitVariante = variante != null && variante.Pruefung == null;

        var zeilen = new List<R744Vorschauzeile>();
        // The 1e-9 margin keeps the 45 °C end point despite rounding in the repeated addition;
        // from -10 in 5 K steps this yields 12 rows.
        for (var tc = VORSCHAU_VON_C; tc <= VORSCHAU_BIS_C + 1e-9; tc += VORSCHAU_SCHRITT_K)
        {
            var punktR744 = prozess.Rechnen(tc, geraet.NennKaltwasserC);
            var (leistung, mittel) = R744Anpassung.Werte(prozess, punktR744);
            var variantePunkt = mitVariante
                ? R744Anpassung.Werte(variante!,
                    variante!.Rechnen(tc, geraet.NennKaltwasserC)).Item2
                : double.NaN;
            zeilen.Add(new R744Vorschauzeile(
                LufteintrittC: tc,
                Transkritisch: punktR744.Betriebsart == R744Betriebsart.Transkritisch,
                HochdruckBar: punktR744.HochdruckBar,
                Eer: mittel,
                KaelteKw: geraet.NennkaelteleistungKw > 0 ? leistung : double.NaN,
                EerVariante: variantePunkt));
        }
        return new R744Vorschau(zeilen, geraet.NennKaltwasserC, "")
        {
            MitVariante = mitVariante,
            MeldungVariante = variante?.Pruefung ?? ""
        };
    }

    /// <summary>
    /// Mitteldruckobergrenze der Vorgabe, die der Nennblock in die
    /// Eingabe vorbelegt, bar absolut.
    /// </summary>
    public static double MitteldruckObergrenzeVorgabe()
    {
        return R744SystemvarianteText.MitteldruckObergrenze(null,
            R744Stoffwerte.Standard);
    }

    /// <summary>
    /// Stellt eine Maschine zum Nennpunkt, der durch die Kennlinie
    /// im Modell vorliegt. Ohne aktiven Kreisprozess oder ohne
    /// Kennlinienpunkte wird ein Hinweis gemeldet.
    /// </summary>
    public static R744Anpassungsantwort Anpassen(KaeltemaschineModel m)
    {
        if (m?.R744 == null || !m.R744.KreisprozessAktiv)
        {
            // The machine is only returned on success; every failure response carries null.
            return new R744Anpassungsantwort(false, MyResource.Resource.R744_UI_ANPASSEN_OHNE_WEG, null);
        }
        if (m.Kennlinie == null || m.Kennlinie.Count == 0)
        {
            return new R744Anpassungsantwort(false, MyResource.Resource.R744_UI_ANPASSEN_OHNE_PUNKTE, null);
        }
        // Vorbereiten may change m.R744 in place, so the returned record refers to the adjusted
        // set.
        var hinweis = KaeltemaschineR744Ctrl.Vorbereiten(m);
        return hinweis != null
            ? new R744Anpassungsantwort(false, hinweis, null)
            : new R744Anpassungsantwort(true, "", m.R744);
    }

    /// <summary>
    /// Typ mit Herstellerkennfeldern fuer die Nennkaelteleistung,
    /// oder keiner, wenn keiner passt.
    /// </summary>
    public static (string Typ, KaeltemaschineR744Model Maschine)? Typkennfeld(double? nennKw)
    {
        // A missing nominal capacity is looked up as 0 kW.
        var wahl = R744KatalogTypkennfelder.Waehlen(nennKw ?? 0);
        return wahl == null ? null : (wahl!.Bezeichner, wahl.Modell().R744!);
    }
}
