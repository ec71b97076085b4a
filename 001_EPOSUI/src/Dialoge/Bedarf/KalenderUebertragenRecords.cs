using System;
using System.Collections.Generic;
using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Ein mögliches Profilziel.
/// </summary>
/// <param name="Id">Profilzeile.</param>
/// <param name="Name">Name des Profils.</param>
/// <param name="Ausgeliefert">Ausgeliefertes Profil.</param>
public sealed record KalenderProfilziel(long Id, string Name, bool Ausgeliefert);

/// <summary>
/// Auftrag zur Schreibung eines Profils.
/// </summary>
/// <param name="IdProfil">Profilzeile.</param>
/// <param name="Groesse">Baugröße, an der das Profil wirkt.</param>
/// <param name="Ueberschreiben"><c>true</c> = Profil selbst neu beschreiben, <c>false</c> = eine neue Kopie anlegen.</param>
/// <param name="NeuerName">Neuer Name für die angelegte Kopie.</param>
public sealed record KalenderProfilauftrag(
    long IdProfil,
    KonditionierungGroesse Groesse,
    bool Ueberschreiben,
    string? NeuerName);

/// <summary>
/// Anfrage zur Kalenderübertragung.
/// </summary>
/// <param name="Komfort">Komfort-Temperatur in °C.</param>
/// <param name="Absenkung">Absenk-Temperatur in °C.</param>
/// <param name="AbsenkungAus"><c>true</c>, wenn die Absenkung ausgeschaltet ist.</param>
public sealed record KalenderUebertragungsanfrage(
    KonditionierungOrt Quelle,
    IReadOnlyList<KonditionierungOrt> Ziele,
    KalenderUebertragungsteil Teile,
    double? Komfort = null,
    double? Absenkung = null,
    bool AbsenkungAus = false)
{
    /// <summary>Profilzeile der Quelle.</summary>
    public long? QuellProfil { get; init; }

    /// <summary>Profilaufträge als Liste: <see cref="Profile"/>, sonst <see cref="Profil"/> als einziger Eintrag, sonst leer.</summary>
    public IReadOnlyList<KalenderProfilauftrag> Profilziele => Profile ?? (Profil is { } p ? new[] { p } : Array.Empty<KalenderProfilauftrag>());

    /// <summary>Profilauftrag je mitzuschreibender Größenklasse.</summary>
    public IReadOnlyList<KalenderProfilauftrag>? Profile { get; init; }

    /// <summary>Alte Einzelangabe; wird von <see cref="Profilziele"/> wie eine Liste aus einem Eintrag behandelt.</summary>
    public KalenderProfilauftrag? Profil { get; init; }
}
