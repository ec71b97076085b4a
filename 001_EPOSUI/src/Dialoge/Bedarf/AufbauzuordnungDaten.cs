using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Eine wählbare Aufbauzeile im Datenmaterial, mit Suchtext.</summary>
public sealed record Aufbauwahlzeile(
    int Id, string Name, string Art, string Gliederung, string UWert, int Schichten,
    string Suchnamen = "");

/// <summary>Geltung plus gewählter Aufbau.</summary>
public sealed record Aufbauwahl(Aufbaugeltung Geltung, Aufbauwahlzeile? Aufbau);

/// <summary>
/// Eine Bauteilzeile für die Auswahl: Anzahl der Bauteile, ihre Arten und
/// ihre Aufbauten.
/// </summary>
public sealed record Bauteilauswahl(
    int Zahl, IReadOnlyList<string> Arten, IReadOnlyList<string> Aufbauten);

/// <summary>
/// Ein Angebot über eine Geltung, mit Text und Anzahl der Bauteile.
/// </summary>
public sealed record AufbaugeltungAngebot(
    Aufbaugeltung Geltung, string Text, int Zahl);

/// <summary>
/// Auftrag der Aufbauzuordnung: welche Bauteile welchen Aufbau erhalten.
/// </summary>
public sealed record Aufbauzuordnungsauftrag(
    IReadOnlyList<string> Kennungen,
    int IdAufbau,
    string Name);

/// <summary>
/// Texte der Aufbauzuordnung, aus der Ressourcendatei.
/// </summary>
public sealed class AufbauzuordnungTexte
{
    /// <summary>
    /// Each default is read from the resource class once, when the instance is created. A later
    /// change to the resource values or the UI culture does not reach an existing instance, so
    /// create a new one to pick it up. The public setters let a caller replace single texts and
    /// keep the other defaults.
    /// </summary>
    public string Titel { get; set; } = WindowsFormsApplication1.MyResource.Resource.AUFZ_TITEL;
    public string Geltung { get; set; } = WindowsFormsApplication1.MyResource.Resource.AUFZ_GELTUNG;
    public string GeltungEines { get; set; } = WindowsFormsApplication1.MyResource.Resource.AUFZ_G_EINES;
    public string GeltungAuswahl { get; set; } = WindowsFormsApplication1.MyResource.Resource.AUFZ_G_AUSWAHL;
    public string GeltungGleich { get; set; } = WindowsFormsApplication1.MyResource.Resource.AUFZ_G_GLEICH;
    public string GeltungOhne { get; set; } = WindowsFormsApplication1.MyResource.Resource.AUFZ_G_OHNE;
    public string Art { get; set; } = WindowsFormsApplication1.MyResource.Resource.AUFZ_ART;
    public string Suche { get; set; } = WindowsFormsApplication1.MyResource.Resource.AUFZ_SUCHE;
    public string Vorschlaege { get; set; } = WindowsFormsApplication1.MyResource.Resource.AUFZ_VORSCHLAEGE;
    /// <summary>
    /// Column headings matching Aufbauwahlzeile.Name, UWert and Schichten; keep them aligned with
    /// those fields if columns change.
    /// </summary>
    public string SpalteName { get; set; } = WindowsFormsApplication1.MyResource.Resource.AUFZ_SP_NAME;
    public string SpalteU { get; set; } = WindowsFormsApplication1.MyResource.Resource.AUFZ_SP_U;
    public string SpalteSchichten { get; set; } = WindowsFormsApplication1.MyResource.Resource.AUFZ_SP_SCHICHTEN;
    public string OhneGruppe { get; set; } = WindowsFormsApplication1.MyResource.Resource.AUFZ_OHNE_GRUPPE;
    public string Leer { get; set; } = WindowsFormsApplication1.MyResource.Resource.AUFZ_LEER;
    public string Zuordnen { get; set; } = WindowsFormsApplication1.MyResource.Resource.AUFZ_ZUORDNEN;
    public string Abbrechen { get; set; } = WindowsFormsApplication1.MyResource.Resource.AUFZ_ABBRECHEN;
    public string KeineWahl { get; set; } = WindowsFormsApplication1.MyResource.Resource.AUFZ_KEINE_WAHL;
}
