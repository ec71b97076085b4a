using System;

namespace EPOS.UI.Dialoge.Export;

/// <summary>Sicht der Oberfläche auf die KI-Felder des Gebäudemodells:
/// Postleitzahl und Bestätigung werden über die Delegaten gelesen und
/// gesetzt.</summary>
public sealed class GebaeudeExportKiSicht
{
    public Func<string> PlzLesen { get; init; }
    public Action<string> PlzSetzen { get; init; }
    public Func<bool> BestaetigtLesen { get; init; }

    public string Plz
    {
        // Without PlzLesen the postcode reads as empty; without PlzSetzen writes are dropped; null
        // is written as empty.
        get => PlzLesen?.Invoke() ?? "";
        set => PlzSetzen?.Invoke(value ?? "");
    }

    /// <summary>
    /// False while BestaetigtLesen is unset.
    /// </summary>
    public bool Bestaetigt => BestaetigtLesen?.Invoke() ?? false;
}
