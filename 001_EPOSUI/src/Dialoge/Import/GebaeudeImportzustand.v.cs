using EPOS.UI.Dialoge.Bedarf;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Die Wege des Bauteileditors auf Blatt D: jeder Aufruf bildet einen <see cref="BlattDZug"/>
/// für das bearbeitete Bauteil und führt dort den passenden Schritt aus.
/// </summary>
public partial class GebaeudeImportzustand
{
    private BlattDZug BlattDZugFuer(ArbeitsflaecheBearbeitung b, ArbeitsflaecheInspektorDaten start,
        IReadOnlyList<VerwendungZeileDaten> andere, BauteilaufbauDaten? aufbau = null, string? sperre = null) => new()
    {
        Zustand = this,
        Bearbeitung = b,
        Start = start,
        Andere = andere,
        Aufbau = aufbau!,
        // Without a given lock text the one belonging to the starting state is used, as when the
        // editor was opened.
        Sperre = sperre ?? BlattDSperre(start),
        Stoffe = Array.Empty<BaustoffWahl>(),
        Abgleich = BaustoffzuordnungenGaben,
    };

    /// <summary>Der Sperrtext des Inspektors zu seinem Sperrgrund; leer, wenn er keinen nennt.</summary>
    private string BlattDSperre(ArbeitsflaecheInspektorDaten start) => start.Sperrgrund switch
    {
        "transparent" => _afTexte.InspektorTransparent,
        "ohne_aufbau" => _afTexte.InspektorOhneAufbau,
        "verschieden" => _afTexte.InspektorVerschieden,
        _ => ""
    };

    /// <summary>Die Editordaten beim Öffnen: Kopf und Aufbau-Reiter aus dem Startstand.</summary>
    private BauteileditorDaten BlattDLies(ArbeitsflaecheBearbeitung b, ArbeitsflaecheInspektorDaten start,
        IReadOnlyList<VerwendungZeileDaten> andere, BauteilaufbauDaten aufbau, string sperre) =>
        BlattDZugFuer(b, start, andere, aufbau, sperre).Editor();

    /// <summary>Der Aufbau-Reiter zu einem geänderten Aufbau, mit der Geltung der laufenden Bearbeitung.</summary>
    private AufbaureiterDaten BlattDHerleitung(BauteilaufbauDaten neu, ArbeitsflaecheInspektorDaten start,
        IReadOnlyList<VerwendungZeileDaten> andere) =>
        BlattDZugFuer(_bearbeitung!, start, andere).ReiterMitBearbeitungsgeltung(neu);

    /// <summary>
    /// Merkt die Änderungen vor; sie gelten für alle Bauteile desselben Aufbaus, wenn es andere gibt.
    /// </summary>
    private BauteileditorErgebnisDaten BlattDSpeichern(ArbeitsflaecheBearbeitung b, BauteilaufbauDaten neu,
        IReadOnlyList<VerwendungZeileDaten> andere) =>
        BlattDZugFuer(b, b.Inspektor, andere).ErgebnisMitGeltung(neu);

    /// <summary>Merkt die Änderungen nur für das gewählte Bauteil vor.</summary>
    private BauteileditorErgebnisDaten BlattDNurDiesesBauteil(ArbeitsflaecheBearbeitung b, BauteilaufbauDaten neu,
        string name) =>
        BlattDZugFuer(b, b.Inspektor, Array.Empty<VerwendungZeileDaten>()).ErgebnisAuswahl(neu, name);

    /// <summary>Schließt die Bearbeitung und übernimmt die zuletzt vorgemerkten Änderungen.</summary>
    private void BlattDUebernehmen(ArbeitsflaecheBearbeitung b) =>
        BlattDZugFuer(b, b.Inspektor, Array.Empty<VerwendungZeileDaten>()).Fertig();

    /// <summary>Der Baustoff-Namensabgleich im Baustoffreiter.</summary>
    private void BlattDAbgleichZusatz(RenderTreeBuilder builder, Func<IReadOnlyDictionary<string, object>> abgleich,
        ArbeitsflaecheInspektorDaten start)
    {
        var zug = BlattDZugFuer(_bearbeitung!, start, Array.Empty<VerwendungZeileDaten>());
        zug.Abgleich = abgleich;
        zug.Zuordnung(builder);
    }
}
