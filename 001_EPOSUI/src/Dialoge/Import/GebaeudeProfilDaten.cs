using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Import;

/// <summary>Ein Knoten im Gebäudemodell-Baum.</summary>
public sealed record GebaeudeProfilknotenDaten(
    string                          Schluessel,
    string                          Text,
    IReadOnlyList<GebaeudeProfilknotenDaten> Kinder,
    string?                         Profilschluessel = null,
    string                          Kennwerte        = "",
    string?                         Nutzung          = null);

/// <summary>Zuordnung mehrerer Räume zu einem Profil.</summary>
public sealed record GebaeudeProfilwahl(
    IReadOnlyList<string> Raeume,
    string                Profil,
    bool                  Merken = false);

/// <summary>Zonen ohne zugeordnetes Profil.</summary>
public sealed record GebaeudeZoneOhneProfilDaten(
    string Zone,
    string Name,
    string Nutzung,
    string NutzungText);
