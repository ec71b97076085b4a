namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Eine gemerkte Baustoffzuordnung: ein Materialname aus einer Importdatei und der Baustoff, dem
/// er zugeordnet wurde.
/// </summary>
/// <param name="Schluessel">Eindeutiger Schlüssel der Zuordnung (zum Entfernen).</param>
/// <param name="Materialname">Der Materialname, wie er in der Datei steht.</param>
/// <param name="Baustoff">Die Bezeichnung des zugeordneten Baustoffs.</param>
/// <param name="Zeitpunkt">Wann die Zuordnung gemerkt wurde, zum Anzeigen aufbereitet.</param>
public sealed record BaustoffzuordnungZeile(string Schluessel, string Materialname, string Baustoff, string Zeitpunkt);
