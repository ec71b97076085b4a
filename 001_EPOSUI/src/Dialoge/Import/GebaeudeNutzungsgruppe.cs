namespace EPOS.UI.Dialoge.Import;

/// <summary>Eine Gruppe von Nutzungen im Zonenplan; ohne Titel stehen ihre Nutzungen flach.</summary>
/// <param name="Titel">Der Titel der Gruppe; leer ohne Titel.</param>
/// <param name="Eintraege">Die Nutzungen der Gruppe.</param>
public sealed record GebaeudeNutzungsgruppe(string Titel, IReadOnlyList<GebaeudeZonenregelDaten> Eintraege);
