using System;

namespace EPOS.UI.Dialoge.Bedarf;

public sealed partial class KonditionierungWeg
{
    /// <summary>
    /// Speichert die Spalte (Zellen und Kalender) einer Größe als neue Vorlage unter Name und
    /// Beschreibung; das Ergebnis trägt die Vorlage. Ohne Wert kein Speichern.
    /// </summary>
    public Func<KonditionierungGroesse, KonditionierungVorlageEingabe, KonditionierungSpalte, KonditionierungVorlageErgebnis>? VorlageSpeichern { get; init; }
}
