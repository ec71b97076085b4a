namespace EPOS.UI.Bausteine;


/// <summary>
/// Eine gerichtete Kante zwischen zwei Knoten des Schemabilds.
/// </summary>
public sealed record SchemaKante(string Von, string Nach, SchemaKantenart Art, int Prioritaet, string Pfad, int MitteX, int MitteY);
