namespace EPOS.UI.Seiten.Simulation;

/// <summary>Ergebnis des Daten-Adapter-Durchreichens eines Konfig-Dialogs.</summary>
public sealed record AnlagenkonfigErgebnis(bool Ok, string Meldung);
