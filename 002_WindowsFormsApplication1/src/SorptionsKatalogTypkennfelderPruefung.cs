using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1;

public static partial class SorptionsKatalogTypkennfelder
{
    /// <summary>Die Tabellen des Einspielziels sind vorhanden.</summary>
    public static bool TabellenVorhanden()
        => DataRepository.TabelleVorhanden("Tab_Kaeltemaschine_STAMM")
            && Katalogfassung.SpaltenVorhanden("Tab_Kaeltemaschine_STAMM")
            && DataRepository.TabelleVorhanden("Tab_Kaeltemaschine_Sorption_STAMM");

    /// <summary>
    /// Wie viele der gewählten mitgelieferten Typkennfelder im Bestand noch fehlen.
    /// </summary>
    /// <remarks>
    /// <paramref name="db"/> ist der Bestand auf der übergebenen Verbindung, nicht der der
    /// laufenden Anwendung; bei <c>null</c> gilt der Bestand von
    /// <see cref="DataRepository.Zugriff"/>. Ein Satz gilt als vorhanden, wenn der Bestand
    /// seinen Katalogschlüssel oder seinen Bezeichner führt; fehlen die Tabellen, fehlen alle.
    /// </remarks>
    public static int Fehlend(IDatenzugriff? db = null, Satzwahl wahl = Satzwahl.Alle)
        => MitZugriff(db, () =>
        {
            // Materialised first so the count of selected sets is available even when the tables
            // are missing.
            var alle = new List<Typkennfeld>(Auswahl(wahl));
            // Without the target tables nothing can be present, so every selected set counts as
            // missing.
            if (!TabellenVorhanden()) return alle.Count;
            var fehlend = 0;
            foreach (var t in alle)
                if (!ImKatalog(DataRepository.ExecuteScalar, t)) fehlend++;
            return fehlend;
        });

    /// <summary>
    /// Spielt die mitgelieferten Typkennfelder der gewählten Dateien als <c>ReadOnly</c>-Sätze
    /// ein samt Nennpunkt und Kennlinienrumpf.
    /// </summary>
    /// <remarks>
    /// Wird nichts übergeben, schreibt die Anlage über <see cref="DataRepository.Zugriff"/>,
    /// sonst für die Dauer des Vorgangs über <paramref name="db"/>;
    /// <paramref name="wahl"/> legt fest, welche Sätze eingespielt werden.
    /// </remarks>
    public static Einspielergebnis Einspielen(IDatenzugriff? db = null,
        Satzwahl wahl = Satzwahl.Alle)
        => MitZugriff(db, () => EinspielenIntern(wahl));

    /// <summary>Führt <paramref name="f"/> wahlweise gegen den Bestand der Anlage aus.</summary>
    private static T MitZugriff<T>(IDatenzugriff? db, Func<T> f)
    {
        IDatenzugriff? zuvor = null;
        // Only switches when a different connection is passed; passing the current one or null
        // leaves the global access untouched.
        var umgeschaltet = db is not null && !ReferenceEquals(db, DataRepository.Zugriff);
        if (umgeschaltet)
        {
            zuvor = DataRepository.Zugriff;
            DataRepository.Zugriff = db!;
        }
        // The finally restores the previous access even when f throws, so a failed run never
        // leaves the application on the other connection.
        try { return f(); }
        finally { if (umgeschaltet) DataRepository.Zugriff = zuvor!; }
    }

    /// <summary>
    /// Kennt der Bestand diesen Satz schon, über seinen Katalogschlüssel oder seinen Bezeichner?
    /// </summary>
    private static bool ImKatalog(Func<string, DbParam[], object?> skalar, Typkennfeld t)
    {
        // Matching on key or name means a user record with the same name also blocks the catalogue
        // set from being added.
        var anz = skalar(
            "SELECT COUNT(*) FROM Tab_Kaeltemaschine_STAMM WHERE Katalog_Schluessel = ? OR Bezeichner = ?",
            [new DbParam("?", KaeltemaschinenTypkennfelder.Schluessel(t.Bezeichner)), new DbParam("?", t.Bezeichner)]);
        // Treats null and DBNull as zero so a provider returning no value counts as absent.
        return anz is not null && anz != DBNull.Value
            && Convert.ToInt32(anz, System.Globalization.CultureInfo.InvariantCulture) > 0;
    }

    /// <summary>Schreibt die gewählten Sätze gegen den aktuellen Bestand.</summary>
    private static Einspielergebnis EinspielenIntern(Satzwahl wahl)
    {
        if (!TabellenVorhanden())
            return new Einspielergebnis(false, 0, 0, MyResource.Resource.SOK_MSG_TYPKENNFELDER_SCHEMA);

        var tabelle = "Tab_Kaeltemaschine_STAMM";
        var neu = 0;
        var uebersprungen = 0;
        try
        {
            // All sets go in one transaction: any exception rolls back every set written in this
            // run, so the result is all or nothing.
            using (var tx = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var t in Auswahl(wahl))
                    {
                        // Schon vorhandene Sätze werden übersprungen.
                        if (ImKatalog(tx.Skalar, t)) { uebersprungen++; continue; }
                        var modell = t.Modell();
                        // Einen Satz, den die Prüfung der Datenschicht ablehnt, nicht einspielen.
                        if (KaeltemaschineStammCtrl.Pruefen(modell) is not null) { uebersprungen++; continue; }

                        // ReadOnly wird erst nach dem Sorptionsteil gesetzt.
                        int id = KaeltemaschineStammCtrl.KopfSchreiben(tx, tabelle, modell, true);
                        KaeltemaschineSorptionCtrl.Schreiben(tx, true, id, modell.Sorption, null);
                        // Der Katalogschlüssel macht den Satz für die Bestandsprüfung wiederauffindbar.
                        tx.Ausfuehren($"UPDATE {tabelle} SET ReadOnly = 1, Katalog_Schluessel = ? WHERE ID = ?",
                            [new DbParam("?", KaeltemaschinenTypkennfelder.Schluessel(t.Bezeichner)),
                                new DbParam("?", id)]);
                        tx.Ausfuehren(
                            "UPDATE Tab_Kaeltemaschine_Sorption_STAMM SET ReadOnly = 1 WHERE ID_Kaeltemaschine = ?",
                            [new DbParam("?", id)]);
                        neu++;
                    }
                    // Skipped sets are not errors; the transaction commits even when every set was
                    // skipped.
                    tx.Commit();
                }
                catch { tx.Rollback(); neu = 0; uebersprungen = 0; throw; }
            }
            // Key seeding runs only after a commit that added something, and outside the
            // transaction.
            if (neu > 0)
                KatalogSchluesselSaat.Ausfuehren(null, Katalogfassung.Stufe3);
            return new Einspielergebnis(true, neu, uebersprungen, "");
        }
        catch (Exception ex)
        {
            // On failure the counts are zero if the rollback has undone every insert; after a
            // successful commit they report the sets that were committed.
            return new Einspielergebnis(false, neu, uebersprungen,
                string.Format(System.Globalization.CultureInfo.CurrentCulture, MyResource.Resource.PSP_MELDUNG_FEHLER_AUFGETRETEN, ex.Message));
        }
    }
}
