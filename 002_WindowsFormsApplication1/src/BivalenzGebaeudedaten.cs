namespace WindowsFormsApplication1;

/// <summary>
/// Die Gebäudeangaben einer Bivalenzprüfung (Teil von <see cref="BivalenzProjektdaten"/>).
/// Kein Aufrufer liest bisher eines ihrer Felder.
/// </summary>
internal sealed class BivalenzGebaeudedaten
{
}
