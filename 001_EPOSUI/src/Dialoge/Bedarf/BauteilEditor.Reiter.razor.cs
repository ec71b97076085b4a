namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Bauteileditor des BTE-Dialogs mit den Reitern Bauteil, Aufbau, Baustoff und Feuchte.
/// </summary>
public partial class BauteilEditor : IDisposable
{
}
