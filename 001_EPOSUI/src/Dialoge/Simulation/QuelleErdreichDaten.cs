using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Der Satz der Wärmequelle Erdreich einer Wärmepumpenanlage: Erdkollektor oder Erdsonde, ihre
/// Größen, Boden und Klimazone, dazu die Außentemperatur und die Auslegungswerte der Wärmepumpe für
/// die Prüfung nach VDI 4640. Der Dialog gibt einen geänderten Satz (<c>with</c>) zurück.
/// </summary>
public sealed record QuelleErdreichDaten
{
    public int IdProjekt { get; init; }

    /// <summary>Name der Wärmepumpe für den Titel; leer ohne Namen.</summary>
    public string WPName { get; init; } = "";

    /// <summary>„Sonde“ oder „Kollektor“; jeder andere Wert gilt als Kollektor.</summary>
    public string Quellsystem { get; init; } = "Kollektor";

    /// <summary>Bei der Sonde ihre Länge, beim Kollektor die Verlegetiefe [m].</summary>
    public double Tiefe { get; init; }

    /// <summary>Kollektorfläche [m²]; 0 bei der Sonde.</summary>
    public double Flaeche { get; init; }

    /// <summary>Anzahl der Sonden; 0 beim Kollektor.</summary>
    public int Anzahl { get; init; }

    /// <summary>Spreizung der Sole [K].</summary>
    public double Spreizung { get; init; }

    /// <summary>Sondenfeld: Abstand [m], Bohrlochdurchmesser, Bohrlochwiderstand,
    /// Kopfüberdeckung [m] und Betrachtungsjahr; <c>null</c> heißt Standardwert.</summary>
    public double? Sondenabstand { get; init; }
    public double? Bohrlochdurchmesser { get; init; }
    public double? Bohrlochwiderstand { get; init; }
    public double? Kopfueberdeckung { get; init; }
    public int? Betrachtungsjahr { get; init; }

    /// <summary>Anordnung der Sonden als Name von <see cref="Sondenanordnung"/>; <c>null</c> = Standard.</summary>
    public string? Sondenanordnung { get; init; }

    /// <summary>Katalogschlüssel der Bodenart (<see cref="ErdreichTemperatur.Katalog"/>).</summary>
    public string Bodentyp { get; init; } = "";

    /// <summary>Klimazone 1–15; 0 = nicht zugeordnet.</summary>
    public int Klimazone { get; init; }

    /// <summary>Stündliche Außentemperatur des Standorts (8760 Werte); <c>null</c>, wenn sie fehlt.</summary>
    public double[]? Aussentemperatur { get; init; }

    /// <summary>Auslegungswerte der Wärmepumpe (Nennheizleistung, COP) für die Vorprüfung.</summary>
    public IReadOnlyList<VDI4640Pruefung.Auslegungswert>? Auslegung { get; init; }
}
