namespace WindowsFormsApplication1;

using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>Eine Zeile der Probe-Liste. <para><c>Befund == Unveraendert</c> bedeutet <i>schon übernommen</i>,
///     nicht ausgelassen.</para></summary>
/// <param name="EigenePeriodenBleiben">Die Bezeichnungen der <i>eigenen</i> Periodenzeilen, die bleiben.</param>
public sealed record Uebertragungszeile(
    Konditionierungsort Ziel,
    Uebertragungsweg Weg,
    Uebertragungsbefund Befund,
    Sperrgrund Grund,
    string Meldung,
    int Tage,
    int Stunden,
    int Tagtyptage,
    IReadOnlyList<string> EigenePeriodenBleiben,
    bool NachtzeileBleibt,
    bool FerienUebertragen,
    bool FerienAbgelehnt);

/// <summary>Ein ganzer Lauf: der Bestand vorher, der neue Bestand und die Probe-Liste daraus.</summary>
public sealed record Uebertragung(
    Konditionierungsarbeitsstand Vorher,
    Konditionierungsarbeitsstand Nachher,
    IReadOnlyList<Uebertragungszeile> Probelauf)
{
    /// <summary>Ob mindestens eine Zeile übernommen oder ergänzt wurde.</summary>
    public bool Geaendert =>
        Probelauf.Any(z => z.Befund is Uebertragungsbefund.Unveraendert or Uebertragungsbefund.Ergaenzt);

    /// <summary>Die Arbeit als <i>ein</i> Schritt, mit der Zahl der übernommenen oder ergänzten Zeilen.</summary>
    public Konditionierungsschritt Schritt() =>
        Konditionierungsschritt.Gut(Nachher,
            Konditionierungsarbeit.Bilanz(Konditionierungsarbeit.Ersetzt(
                Konditionierungspostenart.Kalender,
                Probelauf.Count(z => z.Befund is Uebertragungsbefund.Unveraendert or Uebertragungsbefund.Ergaenzt))));

    /// <summary>
    /// Undoing a run always hands back the state before it, unchanged; nothing is computed, since
    /// the record keeps both states.
    /// </summary>
    public Konditionierungsarbeitsstand Zuruecknehmen() => Vorher;
}

/// <summary>
/// Result of carrying one room use profile over, with the same outcome, reason and message as a
/// booking line. Which profile was chosen and the route taken come alongside it.
/// </summary>
public sealed record Profiluebertragung(
    Uebertragungsbefund Befund,
    Sperrgrund Grund,
    string Meldung,
    Profilwahl Wahl,
    Uebertragungsweg Weg,
    Raumnutzungsprofil Profil);
