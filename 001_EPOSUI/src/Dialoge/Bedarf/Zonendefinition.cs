/*
 * Declares data carriers for the zone definition dialog: a start record holding a message, a
 * read-only dictionary named Gaben and a path; a reload record pairing zone and zone-airflow
 * lists; and a mutable set of air-exchange grid texts whose defaults come from resource entries.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace EPOS.UI.Dialoge.Bedarf;

public sealed record GebaeudeMehrzonenstart(string Meldung, IReadOnlyDictionary<string, object> Gaben, string Pfad);

/// <summary>
/// Record equality compares the two lists by reference, not element by element, so two reloads with
/// equal contents but separate list instances are unequal.
/// </summary>
public sealed record ZonenNeulesung(IReadOnlyList<ZoneDaten> Zonen, IReadOnlyList<ZonenluftstromDaten> Luftstroeme);

/// <summary>
/// Each property initializer reads its resource value when an instance is constructed, so a later
/// change to the resources does not reach existing instances; the setters let a caller replace
/// single texts.
/// </summary>
public sealed class LuftaustauschTexte
{
    public string Titel { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZLUFT_TITEL;
    public string Raster { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZLUFT_RASTER;
    public string SpalteZoneA { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZLUFT_SP_ZONE_A;
    public string SpalteZoneB { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZLUFT_SP_ZONE_B;
    public string SpalteVolumenstrom { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZLUFT_SP_VOLUMENSTROM;
    /// <summary>
    /// This column header, like the invalid-input message and the two buttons below, uses a
    /// resource entry outside the ZLUFT set.
    /// </summary>
    public string SpalteAktionen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_SP_AKTIONEN;
    public string Pflichtsatz { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZLUFT_PFLICHTSATZ;
    public string Zeile { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZLUFT_ZEILE;
    public string NeuerLuftstrom { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZLUFT_BTN_NEU;
    public string Leer { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZLUFT_LEER;
    public string KnopfEntfernen { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZLUFT_BTN_ENTFERNEN;
    public string ZoneWahl { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZLUFT_ZONE_WAHL;
    public string ZeileNr { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZLUFT_ZEILE_NR;
    public string MeldungZone { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZLUFT_MSG_ZONE;
    public string MeldungVolumenstrom { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZLUFT_MSG_VOLUMENSTROM;
    public string MeldungUngueltig { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_UNGUELTIG;
    public string Ok { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_OK;
    public string Abbrechen { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_ABBRECHEN;
}
