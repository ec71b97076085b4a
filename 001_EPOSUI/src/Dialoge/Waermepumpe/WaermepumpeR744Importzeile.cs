// WaermepumpeR744Importzeile.cs


namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Eingelesene Datenblattzeile: Bezeichner, Typ, Nennleistung in kW und Punkte.
/// </summary>
public sealed record WaermepumpeR744Importzeile(string Bezeichner, string Typ, double? NennleistungKw, int Punkte);
