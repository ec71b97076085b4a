namespace EPOS.UI.Seiten.Strom;

/// <summary>Ein Schritt der geführten Ablaufleiste.</summary>
/// <param name="Schluessel">Der Ablaufschritt aus <see cref="AuslegungSchritt"/>.</param>
/// <param name="Titel">Die angezeigte Bezeichnung.</param>
/// <param name="Bedienbar">Darf der Schritt bedient werden?</param>
/// <param name="Veraltet">Ist das Ergebnis dieses Schritts zu überholen?</param>
/// <param name="Sperrgrund">Der Grund, aus dem der Schritt gesperrt bleibt; sonst leer.</param>
public sealed record Ablaufeintrag(
    string Schluessel,
    string Titel,
    bool Bedienbar,
    bool Veraltet = false,
    string Sperrgrund = "");
