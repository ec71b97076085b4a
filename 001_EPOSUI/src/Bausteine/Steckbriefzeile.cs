using System;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Eine Zeile des Steckbriefs: Bezeichnung, Wert, Einheit und — darunter
/// als kleingedruckte Nebenzeile — die Herleitung.
///
/// Zwei Dinge trennen sie von "Bezeichnung: Wert": Fehlt der Wert, steht
/// ein Strich, kein erfundener Platzhalter ("0", "-", "n. v.") — ein
/// ausgewiesener Strich ist eine Aussage, eine 0 wäre eine falsche. Und
/// die Herleitung kommt nicht in Klammern hinter den Wert, sondern daneben
/// ausgewiesen: EPOS zeigt Ableitungen offen, statt sie im Wert zu
/// verstecken.
/// </summary>
public sealed record Steckbriefzeile(
    string Beschriftung,
    string? Wert,
    string Einheit = "",
    string Herleitung = "",
    string Kennung = "")
{
    /// <summary>
    /// Shown for a null, empty or whitespace-only value.
    /// </summary>
    public const string FEHLT = "—";

    /// <summary>Leerraum im Wert — er ist keine Information.</summary>
    public bool HatWert => !string.IsNullOrWhiteSpace(Wert);

    /// <summary>
    /// Trims the value and adds the unit after one space only when a unit is given, so " 12,5 "
    /// with "kn" shows "12,5 kn" and leaves no trailing space.
    /// </summary>
    public string Anzeige => HatWert
        ? (Einheit.Length > 0 ? $"{Wert!.Trim()} {Einheit}" : Wert!.Trim())
        : FEHLT;
}
