using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>Schemaschritt 263 — schreibt das Sorptions-Typkennfelderverzeichnis in Tab_Kaeltemaschine_STAMM.</summary>
public static class SorptionTypkennfelderSchema
{
    /// <summary>Nummer dieses Schemaschritts.</summary>
    public const int SCHRITT = 263;

    /// <summary>Die Tabellen, die <see cref="Ausfuehren"/> braucht.</summary>
    public static IReadOnlyList<string> Voraussetzungen() => new[] { "Tab_Kaeltemaschine_STAMM", "Tab_Kaeltemaschine_Sorption_STAMM" };

    /// <summary>Stellt fest, ob die Sorptions-Typkennfelder des Startnennpunkts vollstaendig eingespielt sind.</summary>
    /// <remarks>Ein Fehler beim Pruefen gilt als unvollstaendig.</remarks>
    public static bool Vollstaendig()
    {
        // Any error while checking reports the step as incomplete, so a failing check never counts
        // as done.
        try
        {
            if (!SorptionsKatalogTypkennfelder.TabellenVorhanden()) return false;

            if (SorptionsKatalogTypkennfelder.Fehlend(null, SorptionsKatalogTypkennfelder.Satzwahl.Startnennpunkt) > 0) return false;

            // Only start-rated-point fields are checked; fields flagged WeitererNennpunkt are
            // skipped.
            foreach (var feld in SorptionsKatalogTypkennfelder.Lesen())
                if (!feld.WeitererNennpunkt)
                {
                    // A read-only row for this catalogue key that still has no checksum means the
                    // seeding is not complete.
                    var anzahl = DataRepository.ExecuteScalar(
                        "SELECT COUNT(*) FROM Tab_Kaeltemaschine_STAMM WHERE Katalog_Schluessel = ? AND ReadOnly = 1 " +
                        "AND Katalog_Pruefsumme IS NULL",
                        new DbParam("?", KaeltemaschinenTypkennfelder.Schluessel(feld.Bezeichner)));
                    // A null or DBNull result counts as zero rows.
                    if (anzahl != null && anzahl != DBNull.Value &&
                        Convert.ToInt64(anzahl, CultureInfo.InvariantCulture) > 0)
                        return false;
                }

            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>Sät die Sorptions-Typkennfelder des Startnennpunkts ein.</summary>
    /// <remarks>Fehlt eine Voraussetzung, wird eine <see cref="InvalidOperationException"/> geworfen.</remarks>
    /// <param name="bericht">Optional; nimmt eine Zusammenfassung des Einspielens auf.</param>
    public static SorptionsKatalogTypkennfelder.Einspielergebnis Ausfuehren(IList<string>? bericht)
    {
        // All prerequisite tables are checked before anything is written, and the first missing
        // one aborts the step.
        foreach (var tabelle in Voraussetzungen())
            if (!DataRepository.TabelleVorhanden(tabelle))
                throw new InvalidOperationException($"Schemaschritt {SCHRITT}: Die Tabelle {tabelle} fehlt; ein frueherer Schritt ist nicht gelaufen.");

        var ergebnis = SorptionsKatalogTypkennfelder.Einspielen(null, SorptionsKatalogTypkennfelder.Satzwahl.Startnennpunkt);

        // A failed seeding is raised with the error text from its result instead of being
        // returned.
        if (!ergebnis.Ok) throw new InvalidOperationException(ergebnis.Fehler);

        // The summary is added only when a report list is passed.
        bericht?.Add(ergebnis.Neu + " Typkennfeld(er) der Sorptionskaelte gesaet (ReadOnly = 1), " +
                     ergebnis.Uebersprungen + " standen bereits");

        return ergebnis;
    }
}
