using Microsoft.AspNetCore.Components;
namespace EPOS.UI.Bausteine;

/// <summary>Werte einer Kennzahlkachel: Rubrik, Wert mit Einheit und Beschriftung.</summary>
public sealed record Kennzahlkachelwert(string Rubrik, string Wert, string Einheit, string Beschriftung, bool Auslegung = false, string Vorlagenfeld = "", Vorlagenfeldstufe Stufe = Vorlagenfeldstufe.Entspricht, string StufenHinweis = "", string Hinweis = "", string Unterzeile = "");
