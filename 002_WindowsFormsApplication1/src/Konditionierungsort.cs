using System.Diagnostics.CodeAnalysis;

namespace WindowsFormsApplication1;

/// <summary>Adressiert einen Punkt des Arbeitsbereichs nach Größe und PELLABEX-Raum-ID.</summary>
[SuppressMessage("Design", "CA1716")]
public sealed record Konditionierungsort(Konditionierungsgroesse Groesse, long? Zone = null);
