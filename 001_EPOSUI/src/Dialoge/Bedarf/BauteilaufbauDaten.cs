/*
 * Holds the result of the component dialog: header data, the layer list, raw preset category
 * codes, and the thermal-radiation and window values. StrahlungUnterschiede and
 * FensterUnterschiede compare the nullable radiation and window values with another instance and
 * return how many differ. Kopie returns a copy with a new layer list in which each layer is copied
 * on its own, so edits to the copy's layers do not reach the original.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Ergebnis des Bauteildialogs.
/// </summary>
public sealed class BauteilaufbauDaten
{
    public int Id { get; set; }
    public bool Auslieferung { get; set; }
    public double? UQuelle { get; set; }
    public bool Import { get; set; }
    public string Bezeichner { get; set; } = "";
    public string Beschreibung { get; set; } = "";
    public string Bauteilart { get; set; } = "";
    /// <summary>Freitext.</summary>
    public string Quelle { get; set; } = "";
    public string Herkunft { get; set; } = "";
    public string Quellkennung { get; set; } = "";
    public List<BauteilschichtDaten> Schichten { get; set; } = [];

    // ── Vorbelegungs-Kategorien ─────────────────────────────────────────────
    /// <summary>Bauteilgruppe — roh.</summary>
    public string GruppeCode { get; set; } = "";
    /// <summary>Klasse — roh.</summary>
    public string KlasseCode { get; set; } = "";
    /// <summary>Randbedingung.</summary>
    public string Randbedingung { get; set; } = "";
    /// <summary>Bauweise.</summary>
    public string Bauweise { get; set; } = "";
    /// <summary>Untergrenze.</summary>
    public string KlasseVon { get; set; } = "";
    /// <summary>Obergrenze.</summary>
    public string KlasseBis { get; set; } = "";
    /// <summary>Baualter-Herkunft.</summary>
    public string BaualterHerkunft { get; set; } = "";

    /// <summary>
    /// Anzahl abweichender Strahlungswerte. Null gilt nur gegenüber null als gleich.
    /// </summary>
    public int StrahlungUnterschiede(BauteilaufbauDaten andere)
    {
        // Lifted nullable comparison: two nulls match, null against a value counts, and doubles
        // must be exactly equal. For example, 0.6 against null adds 1, so the result ranges from 0
        // to 2.
        var n = 0;
        if (AbsorptionsgradSolar != andere.AbsorptionsgradSolar) n++;
        if (Emissionsgrad != andere.Emissionsgrad) n++;
        return n;
    }

    /// <summary>Anzahl abweichender Fensterwerte. Null gilt nur gegenüber null als gleich.</summary>
    public int FensterUnterschiede(BauteilaufbauDaten andere)
    {
        // Uses the same null and exact-equality rule over five window values, so the count ranges
        // from 0 to 5.
        var n = 0;
        if (FensterUg != andere.FensterUg) n++;
        if (FensterUf != andere.FensterUf) n++;
        if (FensterG != andere.FensterG) n++;
        if (FensterRahmenanteil != andere.FensterRahmenanteil) n++;
        if (FensterPsiGlasrand != andere.FensterPsiGlasrand) n++;
        return n;
    }

    /// Eigenständige Kopie (BEDARF-186) samt kopierter Schichten.
    public BauteilaufbauDaten Kopie()
    {
        // MemberwiseClone copies field by field, so both objects would share one Schichten list;
        // sharing the string fields is harmless because strings are immutable.
        var k = (BauteilaufbauDaten)MemberwiseClone();
        // Replaces the shared list with per-layer copies; without this, editing a layer in the
        // copy would change the original.
        k.Schichten = [.. Schichten.Select(s => s.Kopie())];
        return k;
    }

    // ── Wärmestrahlung ──────────────────────────────────────────────────────
    public double? AbsorptionsgradSolar { get; set; }
    public double? Emissionsgrad { get; set; }

    // ── Fenster nach ISO 10077-1/-2 bzw. EN 673 ─────────────────────────────
    public double? FensterUg { get; set; }
    public double? FensterUf { get; set; }
    public double? FensterG { get; set; }
    public double? FensterRahmenanteil { get; set; }
    public double? FensterPsiGlasrand { get; set; }
}
