namespace EPOS.UI.Dialoge.Bedarf;

public sealed partial record GebaeudeAnsichtDateiraum
{
    /// <summary>Der Zonenschlüssel des Raums.</summary>
    public string Zone => Raum.Zone;

    /// <summary>Die Bezeichnung des Raums.</summary>
    public string Bezeichnung => Raum.Name;

    /// <summary>Die Körperart: die Herkunft des Körpers als Name.</summary>
    public string Koerperart => Herkunft.ToString();

    /// <summary>Schematische Körper stehen grau, ohne Zonenfarbe.</summary>
    public bool Grau => Herkunft == Koerperherkunft.Schematisch;

    /// <summary>Die Farbstelle der Zone des Raums; -1 ohne Zone.</summary>
    public int Farbe { get; init; } = -1;

    /// <summary>Je Dreieck des Körpers der Bauteilschlüssel; <c>null</c> bei freien Dreiecken.</summary>
    public IReadOnlyList<string?> Dreiecksbauteile { get; init; } = [];
}
