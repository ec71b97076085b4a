using System;
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Weg des Raumnutzungsblatts zum Katalog: Lesen der Kategorien, Profile und Zuordnungen,
/// Anlegen, Ändern und Löschen, die Vorschau eines Profils und die angeschlossenen Wege (CSV,
/// Projektdatei, Normwerte, Bildeditor). Eine fehlende Handlung wird im Blatt nicht angeboten;
/// ohne Katalog bleibt das Blatt gesperrt.
/// </summary>
public sealed class RaumnutzungWeg
{
    /// <summary>Der leere Weg: kein Katalog, keine Handlung.</summary>
    public static RaumnutzungWeg Keiner { get; } = new();

    /// <summary>Ob die Tabellen des Katalogs da sind.</summary>
    public bool MitKatalog { get; init; }

    /// <summary>Warum der Katalog nicht gepflegt werden kann; ohne Wert der Standardgrund des Blatts.</summary>
    public string? Sperrgrund { get; init; }

    public Func<IReadOnlyList<RaumnutzungKategorieDaten>>? Kategorien { get; init; }

    /// <summary>Die Profile einer Kategorie.</summary>
    public Func<long, IReadOnlyList<RaumnutzungProfilDaten>>? Profile { get; init; }

    public Func<IReadOnlyList<RaumnutzungZuordnungDaten>>? Zuordnungen { get; init; }

    /// <summary>Die mehrdeutigen Schlüssel mit ihren Kandidaten und ihrer Voreinstellung.</summary>
    public Func<IReadOnlyList<RaumnutzungMehrdeutigDaten>>? Mehrdeutige { get; init; }

    /// <summary>Setzt (Profil) oder löscht (null) die Voreinstellung eines mehrdeutigen Schlüssels.</summary>
    public Func<RaumnutzungZuordnungsart, string, long?, RaumnutzungErgebnis>? VoreinstellungSetzen { get; init; }

    /// <summary>Legt eine Kategorie an: Bezeichner, Beschreibung, Schlüssel; das Ergebnis trägt ihre Nummer.</summary>
    public Func<string, string, string, RaumnutzungErgebnis>? KategorieAnlegen { get; init; }

    /// <summary>Dupliziert eine Kategorie samt Profilen unter neuem Bezeichner.</summary>
    public Func<long, string, RaumnutzungErgebnis>? KategorieDuplizieren { get; init; }

    public Func<long, RaumnutzungErgebnis>? KategorieLoeschen { get; init; }

    /// <summary>Legt ein Profil an; das Ergebnis trägt seine Nummer.</summary>
    public Func<RaumnutzungProfilDaten, RaumnutzungErgebnis>? ProfilAnlegen { get; init; }

    public Func<RaumnutzungProfilDaten, RaumnutzungErgebnis>? ProfilAendern { get; init; }

    /// <summary>Dupliziert ein Profil: Quelle, Zielkategorie (null: die der Quelle), neuer Bezeichner.</summary>
    public Func<long, long?, string, RaumnutzungErgebnis>? ProfilDuplizieren { get; init; }

    public Func<long, RaumnutzungErgebnis>? ProfilLoeschen { get; init; }

    /// <summary>Wie viele Zuordnungen auf ein Profil zeigen.</summary>
    public Func<long, int>? ZuordnungenAuf { get; init; }

    /// <summary>
    /// Die Vorschau eines Profils: das Profil, das Bezugsjahr und der Wochentag des 1. Januar
    /// (0 = Montag); ohne Jahr und Wochentag gilt ein Gemeinjahr, das an einem Montag beginnt.
    /// </summary>
    public Func<RaumnutzungProfilDaten, int?, int?, RaumnutzungVorschau>? Vorschau { get; init; }

    /// <summary>Die Nutzungstage im Jahr zu einem Profil.</summary>
    public Func<RaumnutzungProfilDaten, int?>? Nutzungstage { get; init; }

    /// <summary>Setzt die Zuordnung eines Schlüssels zu einem Profil (null: ohne Profil).</summary>
    public Func<RaumnutzungZuordnungsart, string, long?, RaumnutzungErgebnis>? ZuordnungSetzen { get; init; }

    public Func<long, RaumnutzungErgebnis>? ZuordnungLoeschen { get; init; }

    public RaumnutzungCsvWeg? Csv { get; init; }

    /// <summary>Ob das Übernehmen von Profilen aus einer Projektdatei freigegeben ist.</summary>
    public bool ProjektdateiFreigegeben { get; init; }

    public ProjektdateiProfileWeg? Projektdatei { get; init; }

    public NormwerteWeg? Normwerte { get; init; }

    /// <summary>Der Weg des Bildeditors der Profile.</summary>
    public RaumnutzungBildWeg? Bild { get; init; }
}
