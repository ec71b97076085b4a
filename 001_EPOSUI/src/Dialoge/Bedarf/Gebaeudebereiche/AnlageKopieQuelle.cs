using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>Die Kopierquelle einer Anlage: Gebäude, Name, Katalogdaten und Zonen.</summary>
public sealed record AnlageKopieQuelle(int IdGebaeude, string Name, GebaeudeKatalogDaten Daten,
    IReadOnlyList<ZoneDaten> Zonen);
