using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bearbeitung der Konditionierung. Dieser Teil schreibt Nutzungsprofile im OK-Weg des Rufers
/// (<see cref="ProfileImOkWeg"/>) und gibt die Rückfrage vor „Speichern unter“ im Projekt: was an
/// eigener Konditionierung der Zonen im Projekt zurückbleibt.
/// </summary>
public sealed partial class KonditionierungBearbeitung
{
    private readonly List<(string Profil, Func<string?> Schreiben)> _profilVormerkungen = new();

    /// <summary>
    /// Ob Nutzungsprofile erst im OK-Weg des Rufers geschrieben werden: ein Schreiben an einem Profil
    /// wird dann vorgemerkt (<see cref="ProfilVormerken"/>) und mit <see cref="ProfileSchreiben"/>
    /// nachgeholt; sonst geschieht es sofort.
    /// </summary>
    public bool ProfileImOkWeg { get; init; }

    /// <summary>
    /// Schreibt an einem Profil (sein Name für die Meldung): ohne <see cref="ProfileImOkWeg"/> sofort,
    /// sonst vorgemerkt für den OK-Weg. Null, wenn geschrieben oder vorgemerkt; sonst die Meldung.
    /// </summary>
    public string? ProfilVormerken(string profil, Func<string?> schreiben)
    {
        ArgumentNullException.ThrowIfNull(schreiben);
        if (ProfileImOkWeg)
        {
            _profilVormerkungen.Add((profil ?? "", schreiben));
            return null;
        }
        var fehler = schreiben();
        if (string.IsNullOrEmpty(fehler)) ProfileNeuLaden();
        return string.IsNullOrEmpty(fehler) ? null : fehler;
    }

    /// <summary>
    /// Schreibt die vorgemerkten Profile der Reihe nach; Geschriebenes fällt aus den Vormerkungen und
    /// die Profile werden danach neu gelesen. Null, wenn alles geschrieben ist (auch ohne
    /// Vormerkung); sonst die Meldung des ersten Fehlers, mit dem Namen des Profils, und der Rest
    /// bleibt vorgemerkt.
    /// </summary>
    public string? ProfileSchreiben()
    {
        if (_profilVormerkungen.Count == 0) return null;
        try
        {
            while (_profilVormerkungen.Count > 0)
            {
                var (profil, schreiben) = _profilVormerkungen[0];
                if (schreiben() is { Length: > 0 } fehler)
                    return profil.Length == 0 ? fehler : profil + ": " + fehler;
                _profilVormerkungen.RemoveAt(0);
            }
            return null;
        }
        finally
        {
            ProfileNeuLaden();
        }
    }

    /// <summary>
    /// Die Rückfrage vor „Speichern unter“ im Projekt: der Katalogsatz erhält nur die Gebäudeebene,
    /// die eigene Konditionierung der Zonen (Kalender und Zellen) bleibt im Projekt zurück. Der
    /// Text nennt diese Zonen mit Namen und ihre Anzahl; null, wenn keine Zone eine eigene
    /// Konditionierung trägt.
    /// </summary>
    public string? SpeichernUnterFrage()
    {
        var zonen = Arbeit.Zonen.Where(z => z?.Konditionierung is { } k && EigeneKonditionierung(k))
            .Select(z => z.Bezeichner).ToList();
        if (zonen.Count == 0) return null;
        var kultur = CultureInfo.CurrentCulture;
        return string.Format(kultur, R.KOND_FRAGE_SPEICHERN_UNTER, string.Join(", ", zonen), zonen.Count.ToString(kultur));
    }

    /// <summary>Ob eine Konditionierung etwas Eigenes trägt: eine belegte Zelle oder einen angelegten Kalender.</summary>
    private static bool EigeneKonditionierung(KonditionierungDaten k) =>
        KonditionierungDaten.Alle.Any(g => k.Spalte(g) is { } s
            && (s.Kalender.Zustand == KonditionierungZustand.Angelegt
                || Enum.GetValues<KonditionierungZeile>().Any(z => !s.Zelle(z).Leer)));
}
