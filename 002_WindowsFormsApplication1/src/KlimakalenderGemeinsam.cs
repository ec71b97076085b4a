namespace WindowsFormsApplication1;

/// <summary>
/// Der Teil eines <see cref="Klimakalender"/>, den alte und neue Rechenwege gemeinsam führen;
/// neben ihm steht der Tagesteil des alten Weges (<see cref="KlimakalenderAltweg"/>).
/// </summary>
internal sealed class KlimakalenderGemeinsam
{
}
