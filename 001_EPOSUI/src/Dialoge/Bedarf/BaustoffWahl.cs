namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Auswahl eines Baustoffs im Katalogdialog.</summary>
/// <param name="Id">Katalog-Baustoff-Nummer</param>
/// <param name="Text">Anzeige im Katalogdialog</param>
/// <param name="Lambda">Wärmeleitfähigkeit</param>
/// <param name="Rho">Rohdichte</param>
/// <param name="Cp">Spezifische Wärmekapazität</param>
/// <param name="Name">Kurztext</param>
/// <param name="Gruppe">Gruppe — Anzeige im Katalogdialog.</param>
/// <param name="Katalog">Katalog-Baustoff oder Benutzer/Vorgabe.</param>
/// <param name="Altnamen">Alternative Namen.</param>
public sealed record BaustoffWahl(
    int Id,
    string Text,
    double? Lambda,
    double? Rho,
    double? Cp,
    string Name = "",
    string Gruppe = "",
    bool Katalog = false,
    string Altnamen = "");
