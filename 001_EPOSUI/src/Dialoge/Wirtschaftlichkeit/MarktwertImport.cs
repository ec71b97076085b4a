namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

/// <summary>Der Ausgang eines Marktwert-Imports: ob er gelang und der Bericht dazu.</summary>
public sealed record MarktwertImport(bool Ok, string Bericht);
