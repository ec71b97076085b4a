using System;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Was der Dialog der externen Wärmebedarfe zeigt und bearbeiten lässt.</summary>
public enum WaermebedarfExternModus
{
    /// <summary>Alle Kanäle des Projekts.</summary>
    AlleKanaele,
    /// <summary>Nur die Kühlungszeilen (externer Kältebedarf).</summary>
    NurKuehlung,
    /// <summary>Der Katalog der Lastgänge.</summary>
    Katalog
}

/// <summary>
/// Eine Zeile der externen Wärmebedarfe eines Projekts: der Lastgang (Ganglinie) mit seinem
/// Kanal und, im Kühlkanal, der Versorgung und Deckung.
/// </summary>
public sealed class WaermebedarfExternZeile
{
    /// <summary>Die Nummer der Zeile im Projekt; 0 für eine noch nicht gespeicherte Zeile.</summary>
    public int IdZ { get; set; }

    /// <summary>Die Nummer der zugeordneten Ganglinie.</summary>
    public int IdGanglinie { get; set; }

    public string Bezeichner { get; set; } = "";

    /// <summary>Der Kanal, z. B. „Heizung“, „Trinkwarmwasser“ oder „Kuehlung“.</summary>
    public string Kanal { get; set; } = "";

    /// <summary>Die Art der Kälteversorgung einer Kühlungszeile.</summary>
    public string? KaelteArt { get; set; }

    /// <summary>Der versorgende Kältespeicher; null ohne Zuordnung.</summary>
    public int? IdKaeltespeicher { get; set; }

    /// <summary>Die Deckung einer Kühlungszeile; null in den übrigen Kanälen.</summary>
    public DeckungsartDaten? Deckung { get; set; }
}

/// <summary>
/// Der gemerkte Stand einer Projektzeile, bevor ihr Blatt bearbeitet wird; Abbrechen setzt die
/// Zeile darauf zurück.
/// </summary>
public sealed class WaermebedarfExternStand
{
    private string _bezeichner = "";
    private string _kanal = "";
    private string? _kaelteArt;
    private int? _idKaeltespeicher;
    private DeckungsartDaten? _deckung;

    private WaermebedarfExternStand() { }

    /// <summary>Merkt die bearbeitbaren Angaben der Zeile; die Deckung als Kopie.</summary>
    public static WaermebedarfExternStand Merken(WaermebedarfExternZeile zeile) => new()
    {
        _bezeichner = zeile.Bezeichner,
        _kanal = zeile.Kanal,
        _kaelteArt = zeile.KaelteArt,
        _idKaeltespeicher = zeile.IdKaeltespeicher,
        _deckung = zeile.Deckung?.Kopie()
    };

    /// <summary>Schreibt den gemerkten Stand in die Zeile zurück.</summary>
    public void Zuruecksetzen(WaermebedarfExternZeile zeile)
    {
        zeile.Bezeichner = _bezeichner;
        zeile.Kanal = _kanal;
        zeile.KaelteArt = _kaelteArt;
        zeile.IdKaeltespeicher = _idKaeltespeicher;
        if (_deckung is null)
        {
            zeile.Deckung = null;
        }
        else if (zeile.Deckung is null)
        {
            zeile.Deckung = _deckung.Kopie();
        }
        else
        {
            zeile.Deckung.Uebernehmen(_deckung);
        }
    }
}

/// <summary>Die Texte des Steckbriefs der externen Wärmebedarfe.</summary>
public sealed class WaermebedarfExternSteckbriefTexte
{
    public string GruppeLastgang { get; init; } = "Lastgang";
}
