using EPOS.UI.Bausteine;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Was das erneute Lesen der Quelldatei eines Projektgebäudes liefert: die Ansicht des gelesenen
/// Gebäudes mit ihrem Hinweis und die Wege, die auf diesem Stand weiterarbeiten (Aufbauten
/// zuordnen, Ansicht neu lesen, Grundriss nachtragen). Ein Weg, den der Rufer nicht setzt, wird
/// nicht angeboten.
/// </summary>
public sealed class GebaeudeNeulesestand
{
    /// <summary>Die Ansicht des gelesenen Gebäudes; <c>null</c>, wenn keine entstand. Nach einer Zuordnung ersetzt.</summary>
    public GebaeudeAnsichtDaten? Ansicht { get; set; }
    /// <summary>Der Hinweis zum gelesenen Stand, in der Stufe <see cref="Zustand"/>.</summary>
    public string Hinweis { get; init; } = "";
    public WarnStufe Zustand { get; init; } = WarnStufe.Hinweis;
    /// <summary>Der Hinweis zu den Zonen des gelesenen Gebäudes; leer ohne.</summary>
    public string Zonenhinweis { get; init; } = "";
    /// <summary>Ob angeboten wird, eine andere Datei zu wählen.</summary>
    public bool AndereDateiAnbieten { get; init; }
    /// <summary>Wie viele Räume ein nachgetragener Grundriss erfasst.</summary>
    public int GrundrissRaeume { get; init; }
    /// <summary>Trägt den Grundriss nach und gibt den Hinweis dazu.</summary>
    public Func<Task<string>>? GrundrissNachtragen { get; init; }
    /// <summary>Ordnet den Projektbauteilen (Ids) einen Aufbau (Id) zu; gibt Erfolg und Meldung.</summary>
    public Func<IReadOnlyList<int>, int, (bool Ok, string Meldung)>? AufbauZuordnen { get; init; }
    /// <summary>Liest die Ansicht nach einer Änderung neu; <c>null</c> lässt die alte stehen.</summary>
    public Func<GebaeudeAnsichtDaten?>? AnsichtNeuLesen { get; init; }
    /// <summary>Baut den Weg der fehlenden Bauteile zum gelesenen Stand.</summary>
    public Func<FehlendeBauteileWeg>? FehlendeBauteile { get; init; }
}
