using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// A room with its geometry, loads, setpoints and zone and unit assignment; the height used in
/// calculation is derived in RechenhoeheM.
/// </summary>
internal sealed class AbbildRaum
{
    /// <summary>
    /// Relative Abweichung zwischen Fläche × Höhe und Volumen, bis zu der die erfasste
    /// Höhe gilt; darüber wird sie aus dem Volumen ersetzt.
    /// </summary>
    public const double HOEHE_VOLUMEN_TOLERANZ = 0.05;

    public AbbildErgebnis? Ergebnis { get; set; }

    public string Name { get; set; }
    public string HottcadGuid { get; set; }

    /// <summary>Nettogrundfläche.</summary>
    public double? FlaecheM2 { get; set; }
    /// <summary>
    /// Nettogrundfläche aus dem 2-D-Grundriss gewonnen.
    /// </summary>
    public bool FlaecheAusGrundriss { get; set; }

    /// <summary>Rauminhalt.</summary>
    public double? VolumenM3 { get; set; }

    /// <summary>Lichte Raumhöhe.</summary>
    public double? HoeheM { get; set; }

    /// <summary>
    /// Prefers the recorded height while area × height stays within 5 % of the volume; otherwise it
    /// uses volume / area. Example: area 20 m², volume 52 m², height 2.5 m gives 50 m³, a deviation
    /// of 2 ≤ 2.6, so 2.5 is kept. A height of 2.4 m gives 48 m³, a deviation of 4 &gt; 2.6, so 52
    /// / 20 = 2.6 m is returned.
    /// </summary>
    public double? RechenhoeheM
    {
        get
        {
            // A zero or negative height counts as not recorded.
            bool vatHeight = HoeheM is > 0;

            // Both values must be positive to derive a height; this also keeps the division away
            // from zero.
            if (FlaecheM2 is > 0 && VolumenM3 is > 0)
            {
                double flaecheM2 = FlaecheM2.Value;
                double volumenM3 = VolumenM3.Value;

                if (vatHeight && Math.Abs(flaecheM2 * HoeheM!.Value - volumenM3) <= HOEHE_VOLUMEN_TOLERANZ * volumenM3)
                {
                    return HoeheM;
                }

                return volumenM3 / flaecheM2;
            }

            // Null only when there is no positive height and no usable area and volume pair.
            return vatHeight ? HoeheM : (double?)null;
        }
    }

    /// <summary>
    /// Also true when HoeheM is null and the height comes from the volume. Exact comparison is
    /// sound here because the tolerance branch returns HoeheM unchanged.
    /// </summary>
    public bool RechenhoeheAusVolumen => FlaecheM2 is > 0 && VolumenM3 is > 0 && RechenhoeheM != HoeheM;

    public Dateikoerper? Koerper { get; set; }
    public string Zustandsangabe { get; set; }
    public string Raumtyp { get; set; }

    /// <summary>
    /// Luftwechselsoll [1/h]; null, wenn nicht gesetzt.
    /// </summary>
    public double? LuftwechselJeH { get; set; }

    public double? Personen { get; set; }

    /// <summary>
    /// Personenbelegung [m²/Person].
    /// </summary>
    public double? FlaecheJePersonM2 { get; set; }

    public double? LichtWm2 { get; set; }
    public double? GeraeteWm2 { get; set; }
    public double? SollHeizenC { get; set; }
    public double? SollKuehlenC { get; set; }

    public bool? Nachtabsenkung { get; set; }

    /// <summary>
    /// Luftwechsel des Nutzerverhaltens [1/h].
    /// </summary>
    public double? LuftwechselNutzerJeH { get; set; }

    public AbbildKonditionierung Konditionierung { get; set; }

    public GbxmlRaumlasten GbxmlLasten { get; set; }

    public string GeschossKennung { get; set; }
    public string GeschossName { get; set; }

    /// <summary>Höhenlage [m] desselben Geschosses.</summary>
    public double? GeschossLageM { get; set; }

    /// <summary>
    /// Starts as an empty list, so it is never null unless set to null.
    /// </summary>
    public IReadOnlyList<Raumgrundriss> Grundrisse { get; set; } = Array.Empty<Raumgrundriss>();

    /// <summary>
    /// Grundriss in Projektkoordinaten [m], je Punkt X/Y/Z.
    /// </summary>
    public IReadOnlyList<double[]>? GrundrissM { get; set; }

    /// <summary>
    /// Zonenkennung laut Backbone.
    /// </summary>
    public string ZonenKennung { get; set; }
    public string ZonenName { get; set; }

    /// <summary>Einheitkennung laut Backbone.</summary>
    public string EinheitKennung { get; set; }
    public string EinheitName { get; set; }

    /// <summary>
    /// Mehrere Raeume, eine Zone.
    /// </summary>
    public bool ZoneMehrfach { get; set; }

    public string? Klassifikation { get; set; }

    public string? Langname { get; set; }

    public string? Beheizungsregel { get; set; }

    public string Kennung { get; set; } = "";

    public string? Beschreibung { get; set; }

    public string? ZonenBeschreibung { get; set; }

    /// <summary>
    /// Raumtemperatur [°C].
    /// </summary>
    public double? RaumtemperaturC { get; set; }

    public AbbildZonenrest? Rest { get; set; }

    public string Quelltyp { get; set; } = "Space";

    /// <summary>
    /// Get-only lists: callers fill them in place; they cannot be replaced.
    /// </summary>
    public List<string> Bezugsbauteile { get; } = new();

    public List<string> Bezugsteile { get; } = new();

    /// <summary>
    /// Ob die Zone beheizt wird.
    /// </summary>
    public bool Beheizt { get; set; } = true;

    public BeheiztQuelle BeheiztQuelle { get; set; } = BeheiztQuelle.Annahme;
}
