using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Die gbXML-Lasten eines Raumes über Personen, Geräte und Licht hinaus: Wärme je Person,
/// Luftwechsel und Außenluft, dazu die Zeitpläne je Größe.
/// </summary>
internal sealed class GbxmlRaumlasten
{
    /// <summary>Die Lasten stammen aus den IFC-Standardsätzen, nicht aus einer gbXML-Datei.</summary>
    public bool AusIfc { get; set; }

    /// <summary>Wärmeabgabe je Person [W].</summary>
    public double? WaermeJePersonW { get; set; }

    /// <summary>Art der Personenwärme (<c>Sensible</c>, <c>Latent</c>, <c>Total</c>); null ohne Angabe.</summary>
    public string? WaermeArt { get; set; }

    /// <summary>Luftwechsel der Zone [1/h].</summary>
    public double? ZonenLuftwechselJeH { get; set; }

    /// <summary>Außenluft je Person [m³/h].</summary>
    public double? AussenluftJePersonM3h { get; set; }

    /// <summary>Außenluft je Fläche [m³/(h·m²)].</summary>
    public double? AussenluftJeFlaecheM3hM2 { get; set; }

    public GbxmlZeitplan? PersonenPlan { get; set; }
    public GbxmlZeitplan? GeraetePlan { get; set; }
    public GbxmlZeitplan? LichtPlan { get; set; }
    public GbxmlZeitplan? HeizPlan { get; set; }
    public GbxmlZeitplan? KuehlPlan { get; set; }
    public GbxmlZeitplan? LueftungPlan { get; set; }

    /// <summary>Die Anzahl der gelesenen Werte dieser Lasten (ohne Zeitpläne).</summary>
    public int Werte => new[] { WaermeJePersonW, ZonenLuftwechselJeH, AussenluftJePersonM3h, AussenluftJeFlaecheM3hM2 }
        .Count(w => w != null);

    /// <summary>Die gesetzten Zeitpläne, jeder einmal.</summary>
    public IEnumerable<GbxmlZeitplan> Plaene => new[] { PersonenPlan, GeraetePlan, LichtPlan, HeizPlan, KuehlPlan, LueftungPlan }
        .Where(p => p != null).Select(p => p!).Distinct();
}
