using System.Runtime.CompilerServices;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Die Gaben des Brauchwasser-Blatts: Lese-Delegat, Schreiben der Konfig, Verwalten der Profile und Öffnen des
/// Zapfprofil-Dialogs.
/// </summary>
public sealed class BrauchwasserBlattGaben
{
    /// <summary>Lese-Delegat: die Nutzlast.</summary>
    public Func<BrauchwasserstandDaten> StandLaden { get; set; }

    /// <summary>Delegat: die geänderten Konfig-Einzelwerte schreiben (Fehlertext oder null = übernommen).</summary>
    public Func<BrauchwasserKonfigDaten, string> KonfigSchreiben { get; set; }

    /// <summary>Delegat: die Gaben zum Verwalten der Profile.</summary>
    public Func<IReadOnlyDictionary<string, object>> ProfileVerwalten { get; set; }

    /// <summary>
    /// Delegat: den Zapfprofil-Dialog öffnen.
    /// </summary>
    public Func<string, ZapfprofilOeffnung> ZapfprofilOeffnen { get; set; }
}

/// <summary>
/// Das Ergebnis eines Schreiblaufs des Brauchwasser-Blatts.
/// </summary>
public sealed record BrauchwasserBlattErgebnis(bool Geschrieben, bool Neulesen, string Meldung);

/// <summary>
/// Eine Profilzeile des Brauchwasser-Blatts.
/// </summary>
public sealed class BrauchwasserProfilDaten
{
    /// <summary>ID_Z.</summary>
    public int IdZ { get; set; }
    /// <summary>Name (Bestand, read-only).</summary>
    public string Name { get; set; } = "";
    /// <summary>Jahreswert MWh (Bestand, read-only).</summary>
    public double JahresMwh { get; set; }
    /// <summary>Eingabeart (Bestand, read-only).</summary>
    public string Eingabeart { get; set; } = "";
}

/// <summary>Der Steckbrief der Nutzung auf dem Brauchwasser-Blatt.</summary>
public sealed class BrauchwasserSteckbriefDaten
{
    public bool Zapfprofil { get; set; }
    public double? JahresMwh { get; set; }
    /// <summary>
    /// May be null; no default array is assigned.
    /// </summary>
    public double[] WerktagKw { get; set; }
    public string Name { get; set; } = "";
    public string Weg { get; set; } = "";
    public string Bezugsgroesse { get; set; } = "";
    public string Ferien { get; set; } = "";
    public string Feiertage { get; set; } = "";
    public string Wochenende { get; set; } = "";
    public string Belegung { get; set; } = "";
    public string Kalenderzeile { get; set; } = "";
    /// <summary>
    /// Die Tagesgang-Zeile des Steckbriefs.
    /// </summary>
    public string Tagesgangzeile { get; set; } = "";
    /// <summary>
    /// Der Grund, der die Profil-Tabelle sperrt; leer, wenn keiner vorliegt.
    /// </summary>
    public string Grund { get; set; } = "";
}

/// <summary>Die aktuellen Konfig-Einzelwerte des Brauchwasser-Blatts.</summary>
public sealed record BrauchwasserKonfigDaten
{
    public double? ZirkulationLeistungKw { get; init; }
    public double? ZirkulationLaufzeitHd { get; init; }
    public bool DesinfektionAktiv { get; init; }
    public int? DesinfektionIntervallTage { get; init; }
    public int? DesinfektionStunde { get; init; }
    public double? DesinfektionZielC { get; init; }
    public double? DesinfektionVolumenL { get; init; }
}

/// <summary>
/// Die Daten-Nutzlast des Brauchwasser-Blatts: Steckbrief, Profile und Konfig der Nutzung.
/// </summary>
public sealed class BrauchwasserstandDaten
{
    /// <summary>
    /// No default is set, so it stays null until the payload sets it.
    /// </summary>
    public BrauchwasserSteckbriefDaten Steckbrief { get; set; }
    public List<BrauchwasserProfilDaten> Profile { get; set; } = [];
    /// <summary>
    /// Being a record, the config compares by value; that makes change detection in
    /// BrauchwasserArbeitsstand work.
    /// </summary>
    public BrauchwasserKonfigDaten Konfig { get; set; } = new();
    /// <summary>Zapfprofil-Sperre: der Sperrtext oder "" = frei.</summary>
    public string ZapfprofilSperre { get; set; } = "";
}

/// <summary>
/// Das Öffnen des Zapfprofil-Dialogs: Sperrgrund, Gaben des Dialogs und der Übernehmen-Delegat.
/// </summary>
public sealed class ZapfprofilOeffnung
{
    /// <summary>Leer, sonst der Grund.</summary>
    public string Grund { get; set; } = "";
    /// <summary>Die Gaben des Dialogs.</summary>
    public IReadOnlyDictionary<string, object> Gaben { get; set; }
    /// <summary>Übernimmt das Dialogergebnis — die Fehltext-Zeile oder null.</summary>
    public Func<ZapfprofilErgebnisDaten, string> Uebernehmen { get; set; }
}

/// <summary>
/// Der Arbeitsstand des Brauchwasser-Blatts: EINE Instanz je GebaeudeArbeitsstand; die Konfig überlebt den Seitenwechsel.
/// </summary>
public sealed class BrauchwasserArbeitsstand
{
    /// <summary>Der Arbeitsstand zum Gebäude-Arbeitsstand (beim ersten Zugriff angelegt).</summary>
    public static BrauchwasserArbeitsstand Zu(GebaeudeArbeitsstand stand) =>
        ARBEITSSTAENDE.GetValue(stand, _ => new BrauchwasserArbeitsstand());

    /// <summary>Je Gebäude-Arbeitsstand ein Arbeitsstand, schwach gehalten.</summary>
    private static readonly ConditionalWeakTable<GebaeudeArbeitsstand, BrauchwasserArbeitsstand> ARBEITSSTAENDE =
        new();
    /// <summary>Der bearbeitete Konfig-Stand.</summary>
    public BrauchwasserKonfigDaten Konfig { get; set; } = new();
    /// <summary>Der geladene Stand — null bis zum ersten Laden.</summary>
    public BrauchwasserKonfigDaten Geladen { get; private set; }

    /// <summary>Veränderung am Konfig-Paar.</summary>
    public bool KonfigGeaendert => Geladen != null && Konfig != Geladen;
    /// <summary>Ferien kopieren gesetzt.</summary>
    public bool FerienKopieren { get; set; }
    /// <summary>Eine Änderung steht an.</summary>
    public bool Geaendert => KonfigGeaendert || FerienKopieren;
    /// <summary>Einmaliges Laden (idempotent).</summary>
    public void Laden(BrauchwasserKonfigDaten konfig)
    {
        // Later loads are ignored so that edits made before a page change are not overwritten by
        // reloaded data.
        if (Geladen != null) return;
        Geladen = konfig;
        // Both reference the same record; since the record is init-only, an edit must assign a new
        // instance, and that makes the two differ.
        Konfig = konfig;
    }
    /// <summary>Nach einem erfolgreichen Schreiben: den Änderungsstand zurücksetzen.</summary>
    public void Geschrieben()
    {
        // The written state becomes the new baseline, so KonfigGeaendert is false until the next
        // edit.
        Geladen = Konfig;
        FerienKopieren = false;
    }
}

/// <summary>
/// Die Gaben der Brauchwasser-Seite.
/// </summary>
public sealed class BrauchwasserSeitengaben
{
    /// <summary>Lese-Delegat: die Nutzlast (Profile + Steckbrief + Konfig).</summary>
    public Func<BrauchwasserstandDaten> Lesen { get; set; }

    /// <summary>Der Arbeitsstand des Blatts: die Konfig + die Änderungs-Eigenschaften.</summary>
    public BrauchwasserArbeitsstand Arbeit { get; set; }

    /// <summary>
    /// Rückruf zum Verwalten der Profile.
    /// </summary>
    public Microsoft.AspNetCore.Components.EventCallback ProfileVerwalten { get; set; }

    /// <summary>Delegat: den Zapfprofil-Dialog öffnen.</summary>
    public Func<string, ZapfprofilOeffnung> ZapfprofilOeffnen { get; set; }

    /// <summary>Ob die Ferien kopiert werden können.</summary>
    public bool FerienKopierbar { get; set; }

    /// <summary>
    /// Der Grund, aus dem die Ferien nicht kopiert werden können.
    /// </summary>
    public string FerienSperrgrund { get; set; }
    /// <summary>Das Blatt neu lesen.</summary>
    public Action Neulesen { get; set; }
    /// <summary>Rückruf: weiter zum Anlage-Blatt.</summary>
    public Microsoft.AspNetCore.Components.EventCallback WeiterAnlage { get; set; }
}
