namespace EPOS.UI.Bausteine;

/// <summary>Ein Balken einer Spur von <c>Beginn</c> bis <c>Ende</c> mit Text.</summary>
public sealed record JahreskalenderBalken(int Beginn, int Ende, string Text);
