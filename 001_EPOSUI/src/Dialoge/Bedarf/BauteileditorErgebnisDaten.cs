namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Ergebnis einer Dateneingabe des <c>BauteileditorDialog</c>.
/// <b>KannZuruecknehmen</b>: der Schreibweg hat protokolliert — der Dialog bietet
/// „Letzten Vorgang zurücknehmen" an (3e).</summary>
public sealed record BauteileditorErgebnisDaten(
    bool Ok, string Meldung, int? IdAufbau, double? U,
    bool KannZuruecknehmen);
