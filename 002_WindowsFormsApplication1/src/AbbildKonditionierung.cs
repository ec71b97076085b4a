namespace WindowsFormsApplication1;

/// <summary>
/// Die Konditionierung, die ein Raum des Gebäudeabbilds aus seiner Datei mitbringt. Ausgewertet wird
/// sie je Zone (<see cref="Zonenkonditionierung"/>); am Raum wird sie nur getragen.
/// </summary>
internal sealed class AbbildKonditionierung
{
}
