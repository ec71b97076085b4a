using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Vorschau eines Raumnutzungsprofils: die Zeile zu den Nutzungstagen und je Größe die Zeilen,
/// die aus dem Profil entstehen (leerer Text: entfällt).
/// </summary>
public sealed record RaumnutzungVorschau(string Nutzungstage, IReadOnlyList<RaumnutzungVorschau.Block> Groessen)
{
    /// <summary>Die Vorschau einer Größe: belegt oder nicht, ihre Zeilen, der Nennwert und ein Hinweis.</summary>
    public sealed record Block(KonditionierungGroesse Groesse, bool Belegt, IReadOnlyList<Vorschauzeile> Zeilen,
        string Nennwert, string Hinweis);

    /// <summary>Eine Zeile der Vorschau: Bezeichnung, Wert, Zeitfenster und Wochentage als Text.</summary>
    public sealed record Vorschauzeile(string Zeile, string Wert, string Fenster, string Wochentage);
}
