namespace EPOS.UI.Bausteine;


/// <summary>Anmeldung einer Spur beim Kalender: Art bestimmt Pinsel und Anzeige.</summary>
public sealed record JahreskalenderSpur(JahreskalenderSpurart Art, string Kurz,
  string Name, IReadOnlyList<JahreskalenderBalken> Balken);

/// <summary>Ein Pinselstrich von <c>Von</c> bis <c>Bis</c>.</summary>
public sealed record JahreskalenderStrich(int Von, int Bis, JahreskalenderPinsel Pinsel);
