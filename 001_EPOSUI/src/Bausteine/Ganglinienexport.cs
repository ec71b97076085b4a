using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Die Naht, über die ein Diagramm seine Ganglinien als CSV ausgibt: der Speicherweg des Wirts und,
/// wo er eines verlangt, das Zeitraster, in dem die Werte stehen. Ein umgebender Baustein reicht sie
/// seinen Diagrammen kaskadierend weiter.
/// </summary>
public sealed class Ganglinienexport
{
    private readonly Func<Zeichenmodell, string, Task> _speichern;

    /// <summary>Ein Export, der nur Modell und Titel weitergibt.</summary>
    public Ganglinienexport(Func<Zeichenmodell, string, Task> speichern)
    {
        ArgumentNullException.ThrowIfNull(speichern);
        _speichern = speichern;
    }

    /// <summary>Ein Export im Zeitraster; ohne Raster gilt die Vorgabe des Speicherwegs.</summary>
    public Ganglinienexport(Func<Zeichenmodell, string, Zeitraster, Task> speichern, Zeitraster? raster)
    {
        ArgumentNullException.ThrowIfNull(speichern);
        Raster = raster;
        _speichern = (modell, titel) => speichern(modell, titel, raster ?? default);
    }

    /// <summary>Das Zeitraster der Werte; <c>null</c>, wenn der Speicherweg es selbst bestimmt.</summary>
    public Zeitraster? Raster { get; }

    /// <summary>Ob das Modell etwas auszugeben hat: mindestens eine Reihe mit Werten.</summary>
    public bool Passt(Zeichenmodell? modell)
        => modell != null && modell.Reihen.Any(r => r?.Werte != null && r.Werte.Length > 0);

    /// <summary>Gibt die Reihen des Modells unter dem Titel aus; ein Modell ohne Werte bleibt liegen.</summary>
    public Task Speichern(Zeichenmodell modell, string titel)
        => Passt(modell) ? _speichern(modell, titel ?? "") : Task.CompletedTask;
}
