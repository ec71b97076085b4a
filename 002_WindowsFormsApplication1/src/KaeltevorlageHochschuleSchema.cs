using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// SCHRITT 266 (Kaeltemodell): die Kaeltevorlage Nr. 15 "Schule/Hochschule" wird auf den Namen und die
    /// Beschreibung der Saat umbenannt (Kopf: Bezeichner/Typ/Beschreibung, Typ: Bezeichner/Beschreibung), und die
    /// neue Vorlage Nr. 17 "Hochschule" wird an Tab_Kaeltebedarf_STAMM und Tab_Kaeltetyp_STAMM aus
    /// KaeltevorlagenSaat angelegt. Die Pruefsummen werden danach neu berechnet. Angepasste Zeilen und fremde
    /// Belegungen bleiben unberuehrt; der Grund steht dann im Bericht.
    /// </summary>
    public static class KaeltevorlageHochschuleSchema
    {
        public const int SCHRITT = 266;

        /// <summary>Die Vorlage-ID des Schuleintrags (Umbenennung) und der neuen Hochschule im Katalog.</summary>
        public const int ID_SCHULE = 15;
        public const int ID_HOCHSCHULE = 17;
        public const string NAME_SCHULE_ALT = "Schule/Hochschule";
        public const string SCHLUESSEL_SCHULE_KOPF = "KB:SCHULE_HOCHSCHULE";
        public const string SCHLUESSEL_SCHULE_TYP  = "KBT:SCHULE_HOCHSCHULE";
        public const string SCHLUESSEL_HOCHSCHULE_KOPF = "KB:HOCHSCHULE";
        public const string SCHLUESSEL_HOCHSCHULE_TYP  = "KBT:HOCHSCHULE";
        public const string TAB_KOPF = "Tab_Kaeltebedarf_STAMM";
        public const string TAB_TYP  = "Tab_Kaeltetyp_STAMM";

        /// <summary>Die Tabellen, die frueher laufen muessen: die Stammkataloge fuer Kopf und Typ.</summary>
        public static IReadOnlyList<string> Voraussetzungen() => new[] { TAB_KOPF, TAB_TYP };

        /// <summary>Der Sollstand des Schuleintrags (KaeltevorlagenSaat.Alle).</summary>
        public static Kaeltevorlage Schule => KaeltevorlagenSaat.Alle.Single(s => s.Id == ID_SCHULE);

        /// <summary>Die neue Hochschule</summary>
        public static Kaeltevorlage Hochschule => KaeltevorlagenSaat.Alle.Single(s => s.Id == ID_HOCHSCHULE);

        /// <summary>Tab_Kaeltebedarf_STAMM und Tab_Kaeltetyp_STAMM stehen und tragen die Katalogspalten.</summary>
        public static bool Lesbar()
        {
            return DataRepository.TabelleVorhanden(TAB_KOPF) && DataRepository.TabelleVorhanden(TAB_TYP)
                   && Katalogfassung.SpaltenVorhanden(TAB_KOPF) && Katalogfassung.SpaltenVorhanden(TAB_TYP);
        }

        /// <summary>Die Zahl der noch anzupassenden Zeilen; -1, solange Tabellen oder Katalogspalten fehlen.</summary>
        public static int Offen()
        {
            if (!Lesbar()) return -1;
            return Planen(Katalogfassung.LeseOhneVorgang, null).Zeilen;
        }

        /// <summary>Der Katalogstand "vollstaendig": nichts mehr offen (Umbenennung und Anlage).</summary>
        public static bool Vollstaendig()
        {
            try { return Offen() == 0; } catch (Exception) { return false; }
        }

        /// <summary>Was am Stamm anzupassen ist: Umbenennung der Vorlage 15 und Anlage der Vorlage 17, je Kopf und Typ.</summary>
        private sealed class Plan
        {
            /// <summary>
            /// Each flag stands for two rows, head and type, so Zeilen is 0, 2 or 4.
            /// </summary>
            public bool Umbenennen;
            public bool Anlegen;
            public int Zeilen => (Umbenennen ? 2 : 0) + (Anlegen ? 2 : 0);
        }

        /// <summary>
        /// Die Planung: Umbenennung der versendeten Zeile 15 (Schluessel, ReadOnly, Pruefsumme passen, Name noch frei) und das Anlegen der neuen Vorlage 17.
        /// Grenzfaelle bleiben unangetastet und werden als Grund genannt, sofern gruende gegeben ist.
        /// </summary>
        private static Plan Planen(Func<string, DbParam[], DataTable> lese, IList<string> gruende)
        {
            var plan = new Plan();
            Kaeltevorlage schule = Schule;

            // Die Umbenennung: nur wenn beide versendeten Zeilen vorhanden, unveraendert und noch nicht umbenannt sind und kein anderer Satz den neuen Namen traegt
            DataRow kopf = Ausgeliefert(TAB_KOPF, ID_SCHULE, SCHLUESSEL_SCHULE_KOPF, lese);
            DataRow typ = Ausgeliefert(TAB_TYP, ID_SCHULE, SCHLUESSEL_SCHULE_TYP, lese);
            // The rename only happens when both shipped rows exist, so head and type are never
            // renamed separately.
            if (kopf == null || typ == null)
            {
                if (gruende != null) gruende.Add("Vorlage 15: keine ausgelieferte Zeile mit Schluessel KB:SCHULE_HOCHSCHULE/KBT:SCHULE_HOCHSCHULE in beiden Katalogen - Umbenennung uebergangen");
            }
            else if (!SchuleSteht(kopf, typ, schule))
            {
                // A checksum mismatch in either table means the user changed a row, and the rename
                // is skipped for both.
                if (!Stimmig(TAB_KOPF, kopf, lese) || !Stimmig(TAB_TYP, typ, lese))
                {
                    if (gruende != null) gruende.Add("Vorlage 15: Zeile angepasst (Pruefsumme weicht ab) - Umbenennung uebergangen");
                }
                else if (NameBelegt(TAB_KOPF, schule.Name, ID_SCHULE, lese) || NameBelegt(TAB_TYP, schule.Name, ID_SCHULE, lese))
                {
                    if (gruende != null) gruende.Add("Vorlage 15: ein anderer Satz traegt schon den Namen \"" + schule.Name + "\" - Umbenennung uebergangen");
                }
                else
                    plan.Umbenennen = true;
            }

            // Die Anlage: die Hochschule 17, wenn sie nicht in beiden Katalogen ausgeliefert vorliegt
            Kaeltevorlage hs = Hochschule;
            DataRow hsKopf = Ausgeliefert(TAB_KOPF, ID_HOCHSCHULE, SCHLUESSEL_HOCHSCHULE_KOPF, lese);
            DataRow hsTyp = Ausgeliefert(TAB_TYP, ID_HOCHSCHULE, SCHLUESSEL_HOCHSCHULE_TYP, lese);
            // If either shipped row of template 17 is missing, a fresh creation is considered, but
            // only when nothing in either catalog already holds ID 17, the name or the key.
            if (hsKopf == null || hsTyp == null)
            {
                // Eine Zeile traegt die ID, den Schluessel oder den Namen schon: die Anlage bleibt aus, der Grund wird genannt
                if (Belegt(TAB_KOPF, hs.Name, SCHLUESSEL_HOCHSCHULE_KOPF, lese) || Belegt(TAB_TYP, hs.Name, SCHLUESSEL_HOCHSCHULE_TYP, lese))
                {
                    if (gruende != null) gruende.Add("Vorlage 17 \"" + hs.Name + "\": ID 17, Schluessel oder Name in einem Katalog belegt - uebergangen");
                }
                else
                    plan.Anlegen = true;
            }
            return plan;
        }

        /// <summary>Die eine ausgelieferte Zeile unter ID, Katalogschluessel, ReadOnly und vorhandener Pruefsumme; null: keine vorhanden</summary>
        private static DataRow Ausgeliefert(string tabelle, int id, string schluessel, Func<string, DbParam[], DataTable> lese)
        {
            DataTable dt = lese(
                "SELECT * FROM " + Q(tabelle) + " WHERE \"ID\" = ? AND " + Q("Katalog_Schluessel") + " = ? AND "
                + Q("ReadOnly") + " = 1 AND " + Q("Katalog_Pruefsumme") + " IS NOT NULL",
                new[] { new DbParam("@id", id), new DbParam("@schl", schluessel) });
            return (dt != null && dt.Rows.Count > 0) ? dt.Rows[0] : null;
        }

        /// <summary>Passt die Pruefsumme der Zeile zu ihrem Stand (unveraendert, die versendete)</summary>
        private static bool Stimmig(string tabelle, DataRow r, Func<string, DbParam[], DataTable> lese)
        {
            Katalogtabelle tab = Katalogfassung.Tabelle(tabelle);
            return string.Equals(Convert.ToString(r["Katalog_Pruefsumme"], CultureInfo.InvariantCulture),
                                 Katalogfassung.PruefsummeDerZeile(tab, Katalogfassung.VorhandeneFachspalten(tab), r, lese),
                                 StringComparison.Ordinal);
        }

        /// <summary>Steht die Schulezeile beiderseits auf Name und Beschreibung des Ziels, und traegt der Kopf den Namen auch als Typ?</summary>
        private static bool SchuleSteht(DataRow kopf, DataRow typ, Kaeltevorlage schule)
        {
            // The head's Typ column must also hold the new name, because the rename writes it
            // there.
            return Text(kopf, "Bezeichner") == schule.Name && Text(kopf, "Beschreibung") == schule.Beschreibung
                   && Text(kopf, "Typ") == schule.Name
                   && Text(typ, "Bezeichner") == schule.Name && Text(typ, "Beschreibung") == schule.Beschreibung;
        }

        /// <summary>Traegt eine andere Zeile (nicht die gegebene ID) den Bezeichner im Katalog schon?</summary>
        private static bool NameBelegt(string tabelle, string name, int id, Func<string, DbParam[], DataTable> lese)
        {
            return Zahl(lese("SELECT COUNT(*) FROM " + Q(tabelle) + " WHERE \"Bezeichner\" = ? AND \"ID\" <> ?",
                             new[] { new DbParam("@b", name), new DbParam("@id", id) })) > 0;
        }

        /// <summary>Traegt eine Zeile die ID 17, den Bezeichner oder den Katalogschluessel der Hochschule?</summary>
        private static bool Belegt(string tabelle, string name, string schluessel, Func<string, DbParam[], DataTable> lese)
        {
            return Zahl(lese("SELECT COUNT(*) FROM " + Q(tabelle) + " WHERE \"ID\" = ? OR \"Bezeichner\" = ? OR " + Q("Katalog_Schluessel") + " = ?",
                             new[] { new DbParam("@id", ID_HOCHSCHULE), new DbParam("@b", name), new DbParam("@s", schluessel) })) > 0;
        }

        private static long Zahl(DataTable dt) => (dt != null && dt.Rows.Count > 0 && dt.Rows[0][0] != DBNull.Value) ? Convert.ToInt64(dt.Rows[0][0], CultureInfo.InvariantCulture) : 0;
        /// <summary>
        /// Returns null for a missing column or a DB null; comparing with == then fails against a
        /// non-null target, so the row counts as not yet renamed.
        /// </summary>
        private static string Text(DataRow r, string spalte) => (r.Table.Columns.Contains(spalte) && r[spalte] != DBNull.Value) ? Convert.ToString(r[spalte], CultureInfo.InvariantCulture) : null;

        /// <summary>
        /// Die Anlage des Schemaschritts 266 in einem Vorgang: Umbenennung der Zeile 15 (Kopf+Typ:
        /// Bezeichner/Typ/Beschreibung, Pruefsumme neu) und Anlage der Hochschule 17 (beide Kataloge ueber
        /// KaeltevorlagenSaat, Schluessel und Pruefsumme gesetzt). Was uebergangen wird, steht mit Grund im Bericht.
        /// Gibt die Zahl der geschriebenen Zeilen zurueck.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (string noetig in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(noetig))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + noetig + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            if (!Lesbar())
                throw new InvalidOperationException(
                    "Schemaschritt " + Nr + ": Die Katalogspalten an Tab_Kaeltebedarf_STAMM oder Tab_Kaeltetyp_STAMM fehlen; ein frueherer Schritt ist nicht gelaufen.");

            // Checked once before the transaction; KopfSchreiben receives it and writes the head
            // row with or without the Kaelte_Art data.
            bool mitAnteil = DataRepository.SpalteVorhanden(TAB_KOPF, "Kaelte_Art");
            Kaeltevorlage schule = Schule;
            Kaeltevorlage hs = Hochschule;
            var gruende = new List<string>();
            int aktion = 0;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    Func<string, DbParam[], DataTable> lese = (sql, p) => v.Lese(sql, p);
                    // Planning inside the transaction makes the checks and the writes one atomic
                    // step; reasons gathered here are reported only after commit.
                    Plan plan = Planen(lese, gruende);

                    // Die Umbenennung: Bezeichner/Typ/Beschreibung der Zeile ID 15 neu, Pruefsumme mit dem neuen Stand
                    if (plan.Umbenennen)
                    {
                        v.Ausfuehren("UPDATE " + Q(TAB_KOPF) + " SET \"Bezeichner\" = ?, \"Typ\" = ?, \"Beschreibung\" = ? WHERE \"ID\" = ?",
                            new DbParam("@bz", schule.Name), new DbParam("@ty", schule.Name),
                            new DbParam("@be", schule.Beschreibung), new DbParam("@id", ID_SCHULE));
                        v.Ausfuehren("UPDATE " + Q(TAB_TYP) + " SET \"Bezeichner\" = ?, \"Beschreibung\" = ? WHERE \"ID\" = ?",
                            new DbParam("@bz", schule.Name), new DbParam("@be", schule.Beschreibung), new DbParam("@id", ID_SCHULE));
                        // The checksum is recomputed after both updates, from the stored row, so
                        // the renamed row still counts as shipped and unchanged.
                        PruefsummeNeu(v, TAB_KOPF, ID_SCHULE, null, lese);
                        PruefsummeNeu(v, TAB_TYP, ID_SCHULE, null, lese);
                        if (bericht != null) bericht.Add(TAB_KOPF + "/" + TAB_TYP + ": Vorlage 15 \"Schule/Hochschule\" umbenannt in \"" + schule.Name + "\" (ID und Schluessel bleiben), Pruefsumme neu");
                        aktion += 2;
                    }

                    // Die Anlage: Kopf und Typ der Hochschule 17 aus der Saat, danach Schluessel und Pruefsumme
                    if (plan.Anlegen)
                    {
                        KaeltevorlagenSaat.KopfSchreiben(v, hs, true, mitAnteil, hs.Name, hs.Beschreibung);
                        KaeltevorlagenSaat.TypSchreiben(v, hs, true, hs.Name, hs.Beschreibung);
                        // A new row gets its catalog key and checksum together here; passing the
                        // key is what marks the row as shipped.
                        PruefsummeNeu(v, TAB_KOPF, ID_HOCHSCHULE, SCHLUESSEL_HOCHSCHULE_KOPF, lese);
                        PruefsummeNeu(v, TAB_TYP, ID_HOCHSCHULE, SCHLUESSEL_HOCHSCHULE_TYP, lese);
                        if (bericht != null) bericht.Add(TAB_KOPF + "/" + TAB_TYP + ": Vorlage 17 \"" + hs.Name + "\" mit gemessenem Wochengang und Monatsanteilen (BDG2) angelegt, Schluessel KB:HOCHSCHULE/KBT:HOCHSCHULE, Pruefsumme");
                        aktion += 2;
                    }
                    v.Commit();
                }
                catch { v.Rollback(); throw; }
            }
            // Skip reasons are reported even when something else was written, so a partial run
            // explains what it left out.
            if (bericht != null)
                foreach (string grund in gruende) bericht.Add(grund);
            if (aktion == 0 && bericht != null)
                bericht.Add("steht bereits - Kaeltevorlagen Schule (15) und Hochschule (17) (oder angepasste/eigene Zeile); nichts zu tun");
            if (bericht != null)
                bericht.Add("Projektkopien und angepasste Zeilen unberuehrt; kein Referenzprojekt nutzt die Vorlagen 15 oder 17, der Referenzlauf bleibt byte-gleich");
            // Number of rows written: 0, 2 or 4.
            return aktion;
        }

        /// <summary>Die Pruefsumme der Zeile nach einem Update mit dem neuen Stand; mit Schluessel wird dieser zugleich gesetzt</summary>
        private static void PruefsummeNeu(DbVorgang v, string tabelle, int id, string schluessel, Func<string, DbParam[], DataTable> lese)
        {
            Katalogtabelle tab = Katalogfassung.Tabelle(tabelle);
            List<string> spalten = Katalogfassung.VorhandeneFachspalten(tab);
            // Reads the row back through the transaction, so the checksum covers the values
            // written just before; ist.Rows[0] assumes the row exists under this ID.
            DataTable ist = v.Lese("SELECT \"ID\", " + Katalogfassung.Spaltentext(spalten) + " FROM " + Q(tabelle) + " WHERE \"ID\" = ?",
                                   new DbParam("@id", id));
            string pruef = Katalogfassung.PruefsummeDerZeile(tab, spalten, ist.Rows[0], lese);
            if (schluessel == null)
                v.Ausfuehren("UPDATE " + Q(tabelle) + " SET " + Q("Katalog_Pruefsumme") + " = ? WHERE \"ID\" = ?",
                             new DbParam("@p", pruef), new DbParam("@id", id));
            else
                v.Ausfuehren("UPDATE " + Q(tabelle) + " SET " + Q("Katalog_Schluessel") + " = ?, " + Q("Katalog_Pruefsumme") + " = ? WHERE \"ID\" = ?",
                             new DbParam("@s", schluessel), new DbParam("@p", pruef), new DbParam("@id", id));
        }

        static string Q(string name) => "\"" + name + "\"";
        static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);
    }
}
