using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>Eine Zone mit ihrer aufgelösten, anwendbaren Nutzung.</summary>
/// <param name="Herkunft">Projekt/Arbeit/Vorschlag.</param>
/// <param name="Ampel">Prüfampel.</param>
/// <param name="Befunde">Prüfbefunde zur Zone.</param>
/// <param name="FerienAngaben">Eigene Ferien-Angaben der Zone.</param>
/// <param name="Wochen">Wochenwerte je Größe.</param>
public sealed record ZonenNutzungszeile(int IdZone, string Zone, double? Flaeche, bool Beheizt,
    string Profil, long? IdProfil, string Kategorie, Profilherkunft Herkunft, string Vorschlag,
    IReadOnlyDictionary<string, Kalenderkennung> Kalender, double? SollTag, double? SollNacht,
    Ferienkennung Ferien, Ferienkennung Heizperiode, Pruefampel Ampel, IReadOnlyList<string> Befunde,
    Zonenferien FerienAngaben = null, IReadOnlyDictionary<string, double[]> Wochen = null);

/// <summary>Der Nutzungsstand eines Gebäudes.</summary>
public sealed record ZonenNutzungsstand(int IdGebaeude, IReadOnlyList<ZonenNutzungszeile> Zonen,
    bool ProjektFerien, bool ProjektHeizperiode, IReadOnlyList<string> Gebaeudebefunde,
    bool KannZuruecknehmen);

/// <summary>Ergebnis eines Setzen-Vorgangs.</summary>
public sealed record ZonenNutzungsergebnis(bool Ok, string Meldung, int Zonen, ZonenNutzungsstand Stand);
