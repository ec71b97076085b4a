namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Ein auswählbares Bundesland: Kennung und Name.
/// </summary>
public sealed record Bundeslandeintrag(string Kennung, string Name);
