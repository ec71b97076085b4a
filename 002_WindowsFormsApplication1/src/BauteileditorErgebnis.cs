namespace WindowsFormsApplication1;

/// <summary>Ergebnis eines Bauteil-Speichervorgangs.</summary>
/// <remarks>
/// <c>Ok</c> beschreibt den Erfolg, <c>Meldung</c> den zugehörigen Text.
/// <c>KannZuruecknehmen</c> zeigt, ob Zurücknehmen zulässig ist.
/// </remarks>
public sealed record BauteileditorErgebnis(
	bool Ok,
	string Meldung,
	int? IdAufbau,
	double? U,
	bool KannZuruecknehmen,
	int Bauteile = 0);
