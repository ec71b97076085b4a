using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>Schemaschritt 280 — schreibt die zweistufigen Sorptions-Typkennfelder in Tab_Kaeltemaschine_STAMM.</summary>
public static class SorptionZweistufigTypkennfelderSchema
{
    /// <summary>Nummer dieses Schemaschritts.</summary>
    public const int SCHRITT = 280;

    /// <summary>Die Tabellen, die <see cref="Ausfuehren"/> braucht.</summary>
    public static IReadOnlyList<string> Voraussetzungen() => SorptionTypkennfelderSchema.Voraussetzungen();

    /// <summary>Stellt fest, ob die zweistufigen Sorptions-Typkennfelder vollstaendig eingespielt sind.</summary>
    /// <remarks>Ein Fehler beim Pruefen gilt als unvollstaendig.</remarks>
    public static bool Vollstaendig()
    {
        try
        {
            // This is the same check as step 263, but applied to the two-stage set.
            if (!SorptionsKatalogTypkennfelder.TabellenVorhanden()) return false;

            if (SorptionsKatalogTypkennfelder.Fehlend(null, SorptionsKatalogTypkennfelder.Satzwahl.Zweistufig) > 0) return false;

            // Unlike step 263, every two-stage field is checked, with no WeitererNennpunkt filter.
            foreach (var feld in SorptionsKatalogTypkennfelder.LesenZweistufig())
            {
                // A read-only row for this key without a checksum marks the two-stage set as
                // incomplete.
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
            // Any error while checking reports incomplete instead of propagating.
            return false;
        }
    }

    /// <summary>Sät die zweistufigen Sorptions-Typkennfelder ein.</summary>
    /// <remarks>Fehlt eine Voraussetzung, wird eine <see cref="InvalidOperationException"/> geworfen.</remarks>
    /// <param name="bericht">Optional; nimmt eine Zusammenfassung des Einspielens auf.</param>
    public static SorptionsKatalogTypkennfelder.Einspielergebnis Ausfuehren(IList<string>? bericht)
    {
        // This uses the table list of step 263, so changing that list changes this step too.
        foreach (var tabelle in Voraussetzungen())
            if (!DataRepository.TabelleVorhanden(tabelle))
                throw new InvalidOperationException($"Schemaschritt {SCHRITT}: Die Tabelle {tabelle} fehlt; ein frueherer Schritt ist nicht gelaufen.");

        var ergebnis = SorptionsKatalogTypkennfelder.Einspielen(null, SorptionsKatalogTypkennfelder.Satzwahl.Zweistufig);

        // A failed seeding surfaces as an exception carrying the error text of the result.
        if (!ergebnis.Ok) throw new InvalidOperationException(ergebnis.Fehler);

        bericht?.Add(ergebnis.Neu + " zweistufige(s) Typkennfeld(er) der Sorptionskaelte gesaet (ReadOnly = 1), " +
                     ergebnis.Uebersprungen + " standen bereits");

        return ergebnis;
    }
}
