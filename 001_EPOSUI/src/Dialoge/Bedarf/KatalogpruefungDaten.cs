namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Bericht der Katalogpruefung (<c>KatalogpruefungsDialog</c>), Ausgang <c>Bericht</c>:
/// Kopfzeile, Übersicht und die Prüfregeln.</summary>
public sealed record KatalogpruefungDaten(
    string Kopf, string Uebersicht, IReadOnlyList<KatalogpruefregelDaten> Regeln);
