namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Die Ausgangsdaten des Blatts Wärmesenken eines Erzeugers: der Name der Anlage für den Titel,
/// ob die PV-Sonderpriorität angeboten wird, und die Mitglieder des Speicherverbunds.
/// </summary>
public sealed class WaermesenkeDaten
{
    /// <summary>Name der Anlage; leer ohne Namen.</summary>
    public string AnlagenName { get; set; } = "";

    /// <summary>PV-Modus: Rang 1 bietet die Ladepriorität bei PV-Überschuss an.</summary>
    public bool PvModus { get; set; }

    /// <summary>Die Ids der Speicher im Verbund mit dem Leitspeicher; <c>null</c> ohne Verbund.</summary>
    public IReadOnlyList<int>? VerbundMitglieder { get; set; }
}
