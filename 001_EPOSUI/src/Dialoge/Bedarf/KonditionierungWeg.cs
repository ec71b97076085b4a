using System;
using System.Collections.Generic;
using EPOS.UI.Bausteine;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Weg der Konditionierungsbearbeitung zum Rufer: welche Handlungen er anbietet, das
/// Bezugsjahr und der Wochentag des 1. Januar für die Kalenderdarstellung, die Vorschau einer
/// Woche und die Zuordnung eines Nutzungsprofils zur Gebäudeart. Ohne Weg ist die
/// Konditionierung nur auf dem alten Weg bearbeitbar.
/// </summary>
public sealed partial class KonditionierungWeg
{
    /// <summary>Die Handlungen, die der Weg anbietet.</summary>
    public IReadOnlySet<KonditionierungHandlung> Handlungen { get; init; } = new HashSet<KonditionierungHandlung>();

    /// <summary>Ob der Weg die Handlung anbietet.</summary>
    public bool Bietet(KonditionierungHandlung h) => Handlungen.Contains(h);

    /// <summary>Der Wochentag des 1. Januar (0 = Montag … 6 = Sonntag); ohne Wert offen.</summary>
    public int? WochentagJan1 { get; init; }

    /// <summary>Das Bezugsjahr der Kalender; ohne Wert ein Gemeinjahr.</summary>
    public int? Bezugsjahr { get; init; }

    /// <summary>Das Bild einer Woche aus ihren 168 Stundenwerten; ohne Wert keine Vorschau.</summary>
    public Func<double[], Zeichenmodell>? WochenVorschau { get; init; }

    /// <summary>
    /// Das Teppichbild eines Kalenders einer Größe über das Jahr (Tage × Stunden); ohne Wert
    /// kein Teppichbild.
    /// </summary>
    public Func<KonditionierungGroesse, KonditionierungKalender, Zeichenmodell?>? Teppichbild { get; init; }

    /// <summary>Das Nutzungsprofil (seine Nummer) zu einer Gebäudeart; ohne Wert keine Zuordnung.</summary>
    public Func<string, long?>? ProfilDerGebaeudeart { get; init; }

    /// <summary>Die Vorlagen zu einer Größe; ohne Wert keine Vorlagen.</summary>
    public Func<KonditionierungGroesse, IReadOnlyList<KonditionierungVorlageDaten>>? Vorlagen { get; init; }

    /// <summary>Die Spalte (Zellen und Kalender) einer Vorlage; null, wenn sie nicht zu lesen ist.</summary>
    public Func<KonditionierungVorlageDaten, KonditionierungSpalte?>? VorlageLesen { get; init; }

    /// <summary>Benennt eine Vorlage um (Nummer, neuer Name); ohne Wert kein Umbenennen.</summary>
    public Func<long, string, KonditionierungVorlageErgebnis>? VorlageUmbenennen { get; init; }

    /// <summary>Legt eine Kopie einer Vorlage an; das Ergebnis trägt die Kopie.</summary>
    public Func<long, KonditionierungVorlageErgebnis>? VorlageDuplizieren { get; init; }

    /// <summary>Löscht eine Vorlage.</summary>
    public Func<long, KonditionierungVorlageErgebnis>? VorlageLoeschen { get; init; }

    /// <summary>
    /// Kopiert eine Vorlage in eine andere Größe: Nummer, Zielgröße, Name der Kopie, Komfort- und
    /// Absenksollwert (nur wo das Ziel Sollwerte trägt); ohne Wert kein Kopieren.
    /// </summary>
    public Func<long, KonditionierungGroesse, string, double?, double?, KonditionierungVorlageErgebnis>? VorlageKopieren { get; init; }

    /// <summary>Der Weg, den Schutz ausgelieferter Vorlagen umzuschalten; ohne Wert kein Schloss.</summary>
    public Schlossweg? VorlageSchloss { get; init; }
}
