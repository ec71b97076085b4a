namespace WindowsFormsApplication1;

/// <summary>
/// Kennzeichnet, wo ein Bauteil gerade verortet ist: Zone, Gebäude und Projekt.
/// </summary>
public sealed record BauteileditorOrt(
	BauteilModel Bauteil,
	int IdZone,
	string Zone,
	int IdGebaeude,
	int IdProjekt,
	double? RaumsollwertC = null);
