using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Die Art eines Schlüssels, über den ein Raum einem Nutzungsprofil zugeordnet wird.</summary>
public enum RaumnutzungZuordnungsart
{
    /// <summary>Die Nummer des Profils nach DIN V 18599-10.</summary>
    DinNummer,
    /// <summary>Die IFC-Klasse des Raums.</summary>
    IfcKlasse,
    /// <summary>Der Raumcode aus HottCAD.</summary>
    Hottcad,
    /// <summary>Der Raumtyp aus gbXML.</summary>
    GbxmlRaumtyp,
    /// <summary>Die Kategorie eines IFC-Raums.</summary>
    IfcKategorie,
    /// <summary>Der Name des Raums.</summary>
    Raumname
}

/// <summary>
/// Eine Zeile der Zuordnungstabelle: Schlüssel einer Art und das Profil, auf das er zeigt, dazu
/// ob die Zeile ausgeliefert, gelernt oder Voreinstellung eines mehrdeutigen Schlüssels ist.
/// </summary>
public sealed record RaumnutzungZuordnungDaten(long Id, RaumnutzungZuordnungsart Art, string Schluessel, long? IdProfil,
    bool Ausgeliefert, bool Gelernt, bool Voreinstellung);

/// <summary>
/// Ein mehrdeutiger Schlüssel (mehrere passende Profile) mit seinen Kandidaten und dem Profil,
/// das als Voreinstellung gilt (null: keine).
/// </summary>
public sealed record RaumnutzungMehrdeutigDaten(RaumnutzungZuordnungsart Art, string Code, IReadOnlyList<string> Kandidaten,
    long? IdVoreinstellung);
