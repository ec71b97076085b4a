using EPOS.UI.Bausteine;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Stammsatz einer TWW-Nutzungsart in der Verwaltung: Kopf, Kennzahlen, die Wertegruppen des
/// Stammblatts, die Bilder von Tages- und Jahresgang und die Sperrgründe der Handlungen.
/// </summary>
public sealed class TwwNutzungsartDetailDaten
{
    public int Id { get; init; }
    public string Name { get; init; } = "";
    public string Katalogversion { get; init; } = "";
    /// <summary>Die Zeile unter dem Namen (Stand des Satzes).</summary>
    public string Unterzeile { get; init; } = "";
    /// <summary>Der Satz gehört zur Auslieferung.</summary>
    public bool Auslieferung { get; init; }
    public IReadOnlyList<Stammblattkennzahl> Kennzahlen { get; init; } = Array.Empty<Stammblattkennzahl>();

    public IReadOnlyList<Stammblattwert> Kennwerte { get; init; } = Array.Empty<Stammblattwert>();
    public IReadOnlyList<Stammblattwert> Tagesgang { get; init; } = Array.Empty<Stammblattwert>();
    public IReadOnlyList<Stammblattwert> Gaenge { get; init; } = Array.Empty<Stammblattwert>();
    public IReadOnlyList<Stammblattwert> Kategorien { get; init; } = Array.Empty<Stammblattwert>();
    public IReadOnlyList<Stammblattwert> Herkunft { get; init; } = Array.Empty<Stammblattwert>();

    /// <summary>Das Bild des Tagesgangs; null, wenn keins gezeichnet werden kann (dann <see cref="VorschauGrund"/>).</summary>
    public Zeichenmodell? TagesgangModell { get; init; }
    public Zeichenmodell? JahresgangModell { get; init; }

    /// <summary>Warum es keine Vorschau gibt; leer, wenn es eine gibt.</summary>
    public string VorschauGrund { get; init; } = "";
    /// <summary>Warum der Satz nicht geändert werden kann; leer = änderbar.</summary>
    public string AendernGrund { get; init; } = "";
    /// <summary>Warum der Satz nicht gelöscht werden kann; leer = löschbar.</summary>
    public string LoeschGrund { get; init; } = "";
}
