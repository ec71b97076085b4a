using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf;

/// Ein Satz eines Postens für die Anzeige des automatischen Katalogabgleichs —
/// Blatt: BedarfsrechnungKatalogbereinigung.razor.
/// <paramref name="Art"/> ist das Kürzel der Satzart.
public sealed record KatalogbereinigungssatzDaten(string Art, int Id, string Name, string Ziel);

/// Ein Posten des automatischen Katalogabgleichs (Blatt BedarfsrechnungKatalogbereinigung.razor).
/// <paramref name="Loescht"/> = Satz entfällt; <paramref name="Saetze"/> = die beteiligten Sätze.
public sealed record KatalogbereinigungspostenDaten(string Code, string Titel, int Zahl, int Grundmenge, int Gruppen, bool Zaehlbar, bool Vorbelegt, bool Loescht, IReadOnlyList<KatalogbereinigungssatzDaten> Saetze);
