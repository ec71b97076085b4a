// WaermepumpeR744ImportVorschau.cs

using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Ergebnis des Einlesens: die Geräte, die übergangenen Einträge und die Hinweise.
/// </summary>
public sealed record WaermepumpeR744ImportVorschau(IReadOnlyList<WaermepumpeR744Importzeile> Geraete,
    IReadOnlyList<string> Uebergangen, IReadOnlyList<string> Hinweise);
