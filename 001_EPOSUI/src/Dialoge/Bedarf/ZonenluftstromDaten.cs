namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Ein Luftstrom zwischen zwei Zonen im Arbeitsstand des Gebäudes (Zeile „Luftaustausch”).
/// Gespeicherte Zeilen tragen ihre Nummer aus der Datenbank, neu angelegte eine negative.
/// Solange die Zeile bearbeitet wird, dürfen die Zonen und der Volumenstrom fehlen.
/// </summary>
public sealed class ZonenluftstromDaten
{
    /// <summary>Die Nummer der Zeile; negativ, solange sie nicht gespeichert ist.</summary>
    public int Id { get; set; }

    /// <summary>Die Nummer der ersten Zone; null, solange keine gewählt ist.</summary>
    public int? IdZoneA { get; set; }

    /// <summary>Die Nummer der zweiten Zone; null, solange keine gewählt ist.</summary>
    public int? IdZoneB { get; set; }

    /// <summary>Der ausgetauschte Volumenstrom in m³/h; null, solange keiner eingegeben ist.</summary>
    public double? Volumenstrom { get; set; }

    /// <summary>Eine unabhängige Kopie, damit Änderungen am Arbeitsstand das Original nicht berühren.</summary>
    public ZonenluftstromDaten Kopie() => new()
    {
        Id = Id,
        IdZoneA = IdZoneA,
        IdZoneB = IdZoneB,
        Volumenstrom = Volumenstrom,
    };

    /// <summary>Ob beide Zeilen dieselben Werte tragen (Nummer, Zonen und Volumenstrom).</summary>
    public bool GleicheWerte(ZonenluftstromDaten? andere) =>
        andere is not null && Id == andere.Id && IdZoneA == andere.IdZoneA
        && IdZoneB == andere.IdZoneB && Volumenstrom == andere.Volumenstrom;
}
