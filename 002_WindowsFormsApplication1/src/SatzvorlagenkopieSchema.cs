namespace WindowsFormsApplication1
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Schemaschritt 321: Bezug der Projektsatzvorlage auf die zentrale Satzvorlagenbibliothek.
    /// </summary>
    /// <remarks>
    /// Legt die Spalte fuer die Herkunftsreferenz an und trennt Satzvorlagen, die sich
    /// mehrere Projektkopien teilen, in eigenstaendige Vorlagen auf; die Posten werden
    /// bitgleich kopiert.
    /// </remarks>
    public static class SatzvorlagenkopieSchema
    {
        /// <summary>Schemaschritt, der diesen Schritt auslöst.</summary>
        public const int SCHRITT_ANGEMELDET = 321;

        /// <summary>Der unmittelbare Vorgängerschritt.</summary>
        public const int VORGAENGER = 320;

        /// <summary>Nummer dieses Schrittes als reine Kennziffer (321).</summary>
        public const int SCHRITT = 321;

        /// <summary>Eigenschaftsvorlagen einer Projektdatei.</summary>
        public const string TABELLE = "Tab_KostenVorlage";

        /// <summary>Bezug auf die Satzvorlagenbibliothek.</summary>
        public const string SPALTE_HERKUNFT = "ID_Herkunft";

        /// <summary>
        /// Schemadefinition der neuen Spalte. <c>ON DELETE SET NULL</c>: wird die
        /// Bibliotheksvorlage geloescht, verliert die eigene Vorlage nur die Verbindung.
        /// </summary>
        public const string TYP = "INTEGER REFERENCES \"Tab_KostenVorlage\" (\"ID\") ON DELETE SET NULL";

        /// <summary>Schritt-Nummer als Text fuer Fehlermeldungen.</summary>
        private static string Nr { get { return 321.ToString(CultureInfo.InvariantCulture); } }

        // ---------------------------------------------------------------------------
        // Grenzen des Schrittes
        // ---------------------------------------------------------------------------

        /// <summary>
        /// Tabellen, die vor dem Schritt stehen muessen.
        /// </summary>
        public static IReadOnlyList<string> Voraussetzungen()
        {
            return new[] { TABELLE, "Tab_KostenVorlagePosition" };
        }

        /// <summary>
        /// Ob die Herkunftsspalte vorhanden ist; bei einem Fehler false.
        /// </summary>
        public static bool SchemaVollstaendig()
        {
            // A failed schema query counts as "not complete" and does not block the caller; the
            // step is then run again.
            try { return DataRepository.SpalteVorhanden(TABELLE, SPALTE_HERKUNFT); }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Spalte vorhanden UND keine geteilte Vorlage offen.
        /// </summary>
        public static bool Vollstaendig()
        {
            // Both conditions must hold; a file that has the column but still has shared templates
            // counts as unfinished, so the step runs again.
            try { return SchemaVollstaendig() && Satzvorlagenkopie.Offen() == 0; }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Legt die Spalte an, falls sie fehlt, und trennt danach alle geteilten
        /// Satzvorlagen, jeweils in einem eigenen Vorgang.
        /// </summary>
        /// <returns>Anzahl der durch diesen Aufruf erledigten Teile.</returns>
        public static int Ausfuehren(IList<string> bericht)
        {
            // Checked before the first transaction, so a missing predecessor stops the step
            // without any change to the file.
            foreach (string noetig in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(noetig))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + noetig + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            }

            int erledigt = 0;

            // The step can be repeated: if an earlier run failed after the commit or during the
            // split, the column already exists and only the report line differs.
            if (!DataRepository.SpalteVorhanden(TABELLE, SPALTE_HERKUNFT))
            {
                using (DbVorgang vorgang = DataRepository.Vorgang())
                {
                    try
                    {
                        // Adding the column runs in its own transaction and is committed before
                        // any template is split, so a later failure in the split rolls back only
                        // the split and the column stays in place.
                        vorgang.Ausfuehren(KaelteWaermeKopplungSchema.Anlegen(
                            (TABELLE, SPALTE_HERKUNFT, TYP)));
                        vorgang.Commit();
                    }
                    catch { vorgang.Rollback(); throw; }
                }
                if (bericht != null) bericht.Add(TABELLE + "." + SPALTE_HERKUNFT + " angelegt (leer)");
                erledigt++;
            }
            else if (bericht != null)
            {
                bericht.Add(TABELLE + "." + SPALTE_HERKUNFT + " steht bereits");
            }

            // Ordinal comparison keeps the key order independent of the culture setting.
            var getrennt = new SortedDictionary<string, int>(StringComparer.Ordinal);
            int vorlagen;
            using (DbVorgang vorgang = DataRepository.Vorgang())
            {
                try
                {
                    // All shared templates are split in one transaction: either every split
                    // becomes permanent or none does. The dictionary is filled with a count per
                    // key for the report, and its ordinal sort keeps the report order identical on
                    // every run.
                    vorlagen = Satzvorlagenkopie.AlleTrennen(vorgang, getrennt);
                    vorgang.Commit();
                }
                catch { vorgang.Rollback(); throw; }
            }
            if (bericht != null)
                bericht.Add(
                    vorlagen == 0
                    ? "keine Projektkopie teilt eine Satzvorlage; nichts zu trennen"
                    : vorlagen + " eigene Satzvorlage(n) angelegt und umgehaengt ("
                        + String.Join(", ", getrennt.Select(e => e.Key + " " + e.Value)) + "; Posten bitgleich, Rechenergebnis unveraendert)");

            // The return value counts the column as one part when this call created it, plus one
            // per template created; a second run on a finished file returns 0.
            return erledigt + vorlagen;
        }
    }

    /// <summary>
    /// Schemaschritt 325: verwaiste Satzvorlagen einer Projektkopie.
    /// </summary>
    /// <remarks>
    /// Raeumt unverwiesene Satzvorlagen aus einer Kopie samt Posten ab; unverwiesene
    /// Vorlagen ohne Kopie-Bemerkung bleiben stehen.
    /// </remarks>
    public static class SatzvorlagenWaisenSchema
    {
        /// <summary>Schemaschritt, der diesen Schritt auslöst.</summary>
        public const int SCHRITT_ANGEMELDET = 325;

        /// <summary>Der unmittelbare Vorgängerschritt.</summary>
        public const int VORGAENGER = 324;

        /// <summary>Nummer dieses Schrittes als reine Kennziffer (325).</summary>
        public const int SCHRITT = 325;

        /// <summary>Schritt-Nummer als Text fuer Fehlermeldungen.</summary>
        private static string Nr { get { return 325.ToString(CultureInfo.InvariantCulture); } }

        /// <summary>
        /// Was vor dem Schritt stehen muss: die Tabellen, deren Zeilen er abraeumt.
        /// </summary>
        public static IReadOnlyList<string> Voraussetzungen()
        {
            return new[] { "Tab_KostenVorlage", "Tab_KostenVorlagePosition" };
        }

        /// <summary>
        /// Wie viele Waisen noch im Projekt stehen und wie viele unverwiesene Vorlagen
        /// ohne Bemerkung bestehen bleiben.
        /// </summary>
        public static (int Waisen, int UnverwieseneOhneBemerkung) Zaehlen()
        {
            // Counts read through their own transaction that is never committed and only ends at
            // Dispose; this method changes nothing.
            using (DbVorgang vorgang = DataRepository.Vorgang())
            {
                var (waisen, uebergeben) = Satzvorlagenkopie.UnverwieseneVorlagen(vorgang);
                return (waisen.Count, uebergeben.Count);
            }
        }

        /// <summary>
        /// Vollstaendig, wenn keine Waisen mehr stehen; bei einem Fehler false.
        /// </summary>
        public static bool Vollstaendig()
        {
            // A failed count counts as "not complete", so the step runs again rather than being
            // skipped.
            try { return Zaehlen().Waisen == 0; }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Raeumt die Waisen in einem Vorgang ab.
        /// </summary>
        /// <returns>Anzahl der abgeraeumten Satzvorlagen.</returns>
        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (string noetig in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(noetig))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + noetig + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            }

            int abgeraeumt;
            int uebergeben;
            using (DbVorgang vorgang = DataRepository.Vorgang())
            {
                try
                {
                    // Orphans are counted and deleted inside the same transaction, so no row can
                    // change between the count and the deletion.
                    var (waisen, rest) = Satzvorlagenkopie.UnverwieseneVorlagen(vorgang);
                    abgeraeumt = Satzvorlagenkopie.VerwaisteAbraeumen(vorgang, waisen);
                    // Unreferenced templates without a copy note are only counted, never deleted;
                    // the report states that they remain.
                    uebergeben = rest.Count;
                    vorgang.Commit();
                }
                catch { vorgang.Rollback(); throw; }
            }
            if (bericht != null)
                bericht.Add(
                    abgeraeumt == 0
                    ? "keine verwaiste Satzvorlage aus einer Kopie; nichts abzuraeumen"
                    : abgeraeumt + " verwaiste Satzvorlage(n) aus einer Kopie samt Posten abgeraeumt");
            // This line is always written when a report is passed, even when the count is 0.
            if (bericht != null)
                bericht.Add(uebergeben + " weitere unverwiesene Satzvorlage(n) ohne Herkunft und ohne Kopie-Bemerkung bleiben stehen");

            // The kept templates are not part of the return value; 0 means that no orphan was
            // left.
            return abgeraeumt;
        }
    }

    /// <summary>
    /// Eine geforderte SPALTE: Tabelle, Name und vollstaendige Definition.
    /// </summary>
    public sealed class SchemaSpalte
    {
        public readonly string Tabelle;
        public readonly string Name;
        public readonly string TypDefinition;

        public SchemaSpalte(string tabelle, string name, string typDefinition)
        {
            Tabelle = tabelle;
            Name = name;
            TypDefinition = typDefinition;
        }

        public override string ToString()
        {
            return Tabelle + "." + Name + " " + TypDefinition;
        }
    }
}
