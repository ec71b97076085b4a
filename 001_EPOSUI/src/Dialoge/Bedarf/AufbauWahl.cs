namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Ein wählbarer Aufbau für ein Bauteil: aus dem Projekt oder aus dem Katalog, mit Bezeichnung,
/// Bauteilart und, wo bekannt, U-Wert.
/// </summary>
/// <param name="Id">Kennung des Aufbaus im Projekt oder im Katalog.</param>
/// <param name="Katalog">Ein Katalogaufbau (sonst ein Projektaufbau).</param>
/// <param name="Text">Bezeichnung des Aufbaus.</param>
/// <param name="Bauteilart">Die Bauteilart, für die der Aufbau gilt.</param>
/// <param name="UWert">U-Wert des Aufbaus in W/(m²K); null, wo er nicht berechnet ist.</param>
/// <param name="Ungeeignet">Der Aufbau taugt nicht zur Rechnung.</param>
/// <param name="Ersatz">Ein Ersatzaufbau (Platzhalter ohne eigene Schichten).</param>
/// <param name="Grund">Warum der Aufbau ungeeignet ist; leer ohne Grund.</param>
/// <param name="Fenster">Die Fensterkennwerte eines transparenten Aufbaus; null bei opaken.</param>
public sealed record AufbauWahl(
    int Id,
    bool Katalog,
    string Text,
    string Bauteilart,
    double? UWert,
    bool Ungeeignet,
    bool Ersatz,
    string Grund,
    FensterkarteDaten? Fenster);
