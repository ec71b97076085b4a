using System;

namespace EPOS.UI.Dialoge.Bedarf;

public sealed partial class KonditionierungWeg
{
    /// <summary>
    /// Speichert die Spalte (Zellen und Kalender) einer Größe als neue Vorlage unter Name und
    /// Beschreibung; das Ergebnis trägt die Vorlage. Ohne Wert kein Speichern.
    /// </summary>
    public Func<KonditionierungGroesse, KonditionierungVorlageEingabe, KonditionierungSpalte, KonditionierungVorlageErgebnis>? VorlageSpeichern { get; init; }

    /// <summary>
    /// Die inneren Lasten zu einem Stand der Eingaben, für die Zone mit der Kennung, ohne Kennung für das
    /// Gebäude; null, wenn sie nicht zu rechnen sind. Ohne Wert keine Lasten.
    /// </summary>
    public Func<KonditionierungStand, long?, KonditionierungLasten?>? Lasten { get; init; }

    /// <summary>
    /// Speichert eine Konditionierung als neues Nutzungsprofil unter dem Namen: die Nummer des Profils,
    /// ohne sie die Meldung, warum nicht. Ohne Wert kein Speichern.
    /// </summary>
    public Func<string, KonditionierungDaten, (long? Id, string? Meldung)>? ProfilSpeichern { get; init; }
}
