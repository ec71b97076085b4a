namespace EPOS.UI.Dialoge.Import;

/// <summary>Ein Raum, der in die Frage nach der Verwendung des Gebäudes eingeht.</summary>
/// <param name="Name">Der Name des Raumes.</param>
/// <param name="Klasse">Die Klasse seiner Nutzung (Schlüssel).</param>
/// <param name="KlasseText">Die Klasse seiner Nutzung als Text.</param>
/// <param name="Flaeche">Die Fläche des Raumes in m².</param>
public sealed record GebaeudeVerwendungsraumDaten(string Name, string Klasse, string KlasseText, double Flaeche);
