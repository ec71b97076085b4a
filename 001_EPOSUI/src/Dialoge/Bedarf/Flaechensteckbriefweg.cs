using EPOS.UI.Bausteine;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Die für die Kopfanzeige aufbereiteten Daten der bearbeiteten Teilfläche.</summary>
/// <param name="Zeile">Die Fläche, <c>null</c> im Sonderfall ohne Quelle.</param>
/// <param name="Raum">Der angezeigte Raum.</param>
/// <param name="Sperre">Der Hinweis zur Sperre, sonst leer.</param>
/// <param name="KannZuruecknehmen">Ob die neu begonnene Fläche sich zurücknehmen lässt.</param>
/// <param name="Angelegt">Ob die Fläche bereits als Bauteil angelegt ist.</param>
public sealed record FlaechensteckbriefDaten(
    FlaecheOhneBauteilZeile? Zeile,
    string Raum,
    string? Sperre,
    bool KannZuruecknehmen,
    bool Angelegt = false);

/// <summary>Eine Tat des Flächensteckbriefs, wie sie die Page nach Art des Dialogknopfes fordert.</summary>
/// <param name="Schritt">Die Tat.</param>
/// <param name="Zeile">Die Fläche, für <see cref="FlaechensteckbriefSchritt.Anlegen"/> und
/// <see cref="FlaechensteckbriefSchritt.Anhaengen"/>.</param>
/// <param name="IdBauteil">Das Ziel, an das die Fläche angehängt wird.</param>
public sealed record FlaechensteckbriefAuftrag(
    FlaechensteckbriefSchritt Schritt,
    FlaecheOhneBauteilZeile? Zeile,
    int IdBauteil = 0);

/// <summary>Die reinen Mittel des Flächensteckbriefs, losgelöst von der Page.</summary>
public static class Flaechensteckbriefweg
{
    /// <summary>Sucht zu Raum und Dreieck des letzten Messeckpunkts die Fläche aus diesem Weg.
    /// Ohne Quelle kommt der angezeigte Raum mit dem Hinweis darauf; ohne passende Fläche kommt
    /// nichts.</summary>
    public static FlaechensteckbriefDaten? Suchen(
        FehlendeBauteileWeg weg, string raum, string raumName, int dreieck)
    {
        // A negative triangle means no measured corner was hit, so there is nothing to look up.
        if (weg is null || dreieck < 0)
        {
            return null;
        }

        // A path that yields no state is treated the same as no matching surface: the caller gets
        // nothing to show.
        FehlendeBauteileStand? stand = weg.Lesen();
        if (stand is null)
        {
            return null;
        }

        // Without a source there is no surface list worth searching, so the displayed room comes
        // back with the notice and no row, but undo stays available if the path allows it.
        if (!stand.MitQuelle)
        {
            return new FlaechensteckbriefDaten(null, raumName, Resource.FBT_OHNE_QUELLE,
                weg.KannZuruecknehmen());
        }

        // A surface matches only when the room key is equal by exact ordinal comparison and the
        // triangle is one of its triangles; the first match in list order wins, so a triangle
        // shared by two surfaces always resolves to the earlier one.
        FlaecheOhneBauteilZeile? zeile = stand.Flaechen.FirstOrDefault(f =>
            string.Equals(f.Raumkennung, raum, StringComparison.Ordinal) && f.Dreiecke.Contains(dreieck));
        // No surface at this corner returns nothing rather than a lock notice, so the header stays
        // empty.
        if (zeile is null)
        {
            return null;
        }

        bool angelegt = weg.IstAngelegt(zeile);
        // An existing component takes precedence over a missing preset: once the surface is
        // created, the lock notice reads as already created even if it also has no preset. Only a
        // surface that is neither created nor without a preset stays unlocked.
        string? sperre = angelegt ? Resource.FBT_SB_SPERRE_ANGELEGT
            : zeile.Vorbelegung is null ? Resource.FBT_SB_SPERRE_ZONE : null;
        // The surface's own room name is preferred; an empty one falls back to the displayed room
        // name passed in by the caller.
        return new FlaechensteckbriefDaten(zeile,
            zeile.Raum.Length > 0 ? zeile.Raum : raumName, sperre, weg.KannZuruecknehmen(), angelegt);
    }

    /// <summary>Wendet die geforderte Tat an.</summary>
    public static FehlendeBauteileAusgang Ausfuehren(FehlendeBauteileWeg weg, FlaechensteckbriefAuftrag auftrag) => auftrag.Schritt switch
    {
        FlaechensteckbriefSchritt.Zuruecknehmen => weg.Ruecknahme(),
        FlaechensteckbriefSchritt.Anlegen when auftrag.Zeile is { } zeile => weg.FlaecheAnlegen(zeile),
        FlaechensteckbriefSchritt.Anhaengen when auftrag.Zeile is { } zeile => weg.FlaecheAnhaengen(zeile, auftrag.IdBauteil),
        FlaechensteckbriefSchritt.Anhaengen => new(false, Resource.FBT_MSG_KEIN_ZIEL),
        _ => new(false, Resource.FBT_SB_SPERRE_ZONE)
    };
}

/// <summary>Der Vorschlag, was über den eingegebenen Text fehlt: zu einer fehlenden Bauteilart eine
/// vermutete, zu einem fehlenden Aufbau der der bestehenden ähnlichste.</summary>
public sealed record Flaechenvorbelegung(string Bauteilart, string Aufbau)
{
    /// <summary>Das an bestehendes Bauteil Anzuhängende.</summary>
    public string? Anhaengen { get; init; }

    /// <summary>Welche Bauteilart die Auswahl vorbelegt hat, leer wo nicht.</summary>
    public string Vorbelegt { get; init; } = "";

    /// <summary>Das Bauteil, dem der Aufbau aus der Vermutung entnommen ist, leer wo nichts bestand.</summary>
    public string Vorbild { get; init; } = "";

    /// <summary>Wie weit der Aufbau entnommen ist.</summary>
    public Aehnlichkeitsstufe Stufe { get; init; }

    /// <summary>Die Punkte der Entnahme.</summary>
    public int Punkte { get; init; }

    /// <summary>Ob für diese Fläche überhaupt ein Vorschlag steht.</summary>
    public bool MitVorschlag { get; init; }

    /// <summary>Wer die Vorbelegung gemacht hat, leer wo die Fläche nicht zu beurteilen war.</summary>
    public string Begruendung { get; init; } = "";

    /// <summary>Ob innen gemessen ist, fehlt die Angabe, gilt außen.</summary>
    public bool Innen { get; init; }

    /// <summary>Die Bauteile der Zone mit ihren Aufbauten zum Anhängen.</summary>
    public IReadOnlyList<Behebungswahl> Bestehende { get; init; } = Array.Empty<Behebungswahl>();
}

/// <summary>Der Auftrag des Flächenanlegeknopfes vor seiner Prüfung.</summary>
/// <param name="Raum">Die Raumkennung.</param>
/// <param name="Dreieck">Das Dreieck des Messpunkts.</param>
/// <param name="Zone">Die Zonen-ID des Messpunkts.</param>
/// <param name="Bauteilart">Die eingegebene Bauteilart.</param>
/// <param name="Aufbau">Der eingegebene Aufbau.</param>
/// <param name="Annahme">Die gewählte Annahme, sonst keine.</param>
public sealed record FlaechenanlageAuftrag(
    string Raum,
    int Dreieck,
    int Zone,
    string Bauteilart,
    string Aufbau,
    Annahmeart? Annahme = null);
