namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Ein Baustoff des Katalogs: Bezeichnung, Gruppe und Klasse, Hersteller, die Kennwerte λ, ρ und
/// cp, dazu Quelle, Herkunft und Quellkennung importierter Sätze.
/// </summary>
public sealed class BaustoffDaten
{
    public int Id { get; set; }
    public string Bezeichner { get; set; } = "";
    /// <summary>Die Baustoffgruppe (Katalogwert oder freier Eintrag).</summary>
    public string Gruppe { get; set; } = "";
    /// <summary>Der Klassenschlüssel innerhalb der Gruppe; leer ohne Klasse.</summary>
    public string KlasseCode { get; set; } = "";
    public string Hersteller { get; set; } = "";
    /// <summary>Wärmeleitfähigkeit in W/(mK).</summary>
    public double? Lambda { get; set; }
    /// <summary>Rohdichte in kg/m³.</summary>
    public double? Rho { get; set; }
    /// <summary>Spezifische Wärmekapazität in J/(kgK).</summary>
    public double? Cp { get; set; }
    /// <summary>Freitext zur Quelle der Kennwerte.</summary>
    public string Quelle { get; set; } = "";
    public string Herkunft { get; set; } = "";
    public string Quellkennung { get; set; } = "";
    /// <summary>Der Satz stammt aus einem Import.</summary>
    public bool Import { get; set; }
    /// <summary>Der Satz gehört zur Auslieferung und ist schreibgeschützt.</summary>
    public bool Auslieferung { get; set; }

    /// <summary>Eine eigenständige Kopie; alle Werte sind Zahlen oder Zeichenketten.</summary>
    public BaustoffDaten Kopie() => (BaustoffDaten)MemberwiseClone();

    /// <summary>
    /// Die Zahl der bearbeitbaren Felder, in denen dieser Satz von <paramref name="andere"/>
    /// abweicht (Bezeichnung, Gruppe, Klasse, Hersteller, λ, ρ, cp und Quelle). Null gilt nur
    /// gegenüber null als gleich.
    /// </summary>
    public int Abweichungen(BaustoffDaten andere)
    {
        ArgumentNullException.ThrowIfNull(andere);
        var n = 0;
        if (Bezeichner != andere.Bezeichner) n++;
        if (Gruppe != andere.Gruppe) n++;
        if (KlasseCode != andere.KlasseCode) n++;
        if (Hersteller != andere.Hersteller) n++;
        if (Lambda != andere.Lambda) n++;
        if (Rho != andere.Rho) n++;
        if (Cp != andere.Cp) n++;
        if (Quelle != andere.Quelle) n++;
        return n;
    }
}

/// <summary>Das Ergebnis eines Schreibvorgangs im Baustoffkatalog.</summary>
/// <param name="Ok">Ob geschrieben wurde.</param>
/// <param name="Meldung">Die Meldung bei einem Fehlschlag; leer sonst.</param>
/// <param name="Id">Die Kennung des geschriebenen Baustoffs.</param>
public sealed record BaustoffSpeicherErgebnis(bool Ok, string Meldung, int Id);
