/*
 * Manages process-heat master records in Tab_Prozesswaerme_STAMM: it reads them, saves them,
 * deletes them, and copies one into a project as a row of Tab_Prozesswaerme together with its
 * process-type rows. The controller inherits the model fields. ReadSingle fills the controller
 * itself and puts it into the list, while ReadAll fills new model objects; both use MapRow, which
 * sets only those fields whose column exists and is not NULL. The Vorlauf/Ruecklauf temperature
 * pair is optional in the schema, so it is only read or written after both columns are found, and
 * NULL means "no target", not zero. Records flagged ReadOnly are refused for delete and overwrite,
 * with a message to the user. CopyFromStamm does all its inserts in one DbVorgang and either
 * commits them together or rolls them back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using WindowsFormsApplication1.MyResource;
using static WindowsFormsApplication1.Meldung;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Controller für die Kopfdaten der Prozesswärme.
    /// </summary>
    class ProzesswaermeStammCtrl : ProzesswaermeModel
    {
        /// <summary>
        /// Master tables carry the _STAMM suffix; the project copies live in the same-named tables
        /// without it.
        /// </summary>
        public const string TABLE      = "Tab_Prozesswaerme_STAMM";
        public const string TYP_STAMM  = "Tab_Prozesstyp_STAMM";
        public const string TABLE_PROJ = "Tab_Prozesswaerme";
        public const string TYP_PROJ   = "Tab_Prozesstyp";

        /// <summary>
        /// Number of entries loaded by the last ReadAll or ReadSingle; after ReadSingle it is zero
        /// or one.
        /// </summary>
        public int rows
        {
            get { return _internalList.Count; }
        }

        /// <summary>
        /// Returns the list itself, so callers that change it change this controller's state.
        /// </summary>
        public List<ProzesswaermeModel> items
        {
            get { return _internalList; }
        }

        private List<ProzesswaermeModel> _internalList = new List<ProzesswaermeModel>();

        public ProzesswaermeStammCtrl() { }

        /// <summary>
        /// Copies one row into item field by field; a missing column or a NULL value leaves that
        /// field as it was, which is why ReadSingle resets the fields first. Monat_1 to Monat_12
        /// map to m_Monat[0] to m_Monat[11], e.g. Monat_3 goes to index 2.
        /// </summary>
        private void MapRow(DataRow row, DataTable dt, ProzesswaermeModel item)
        {
            if (dt.Columns.Contains("ID") && row["ID"] != DBNull.Value)
                item.m_ID = Convert.ToInt32(row["ID"]);

            if (dt.Columns.Contains("Bezeichner") && row["Bezeichner"] != DBNull.Value)
                item.m_szProzessname = row["Bezeichner"].ToString();

            if (dt.Columns.Contains("Typ") && row["Typ"] != DBNull.Value)
                item.m_szTyp = row["Typ"].ToString();

            if (dt.Columns.Contains("Beschreibung") && row["Beschreibung"] != DBNull.Value)
                item.m_szBeschreibung = row["Beschreibung"].ToString();

            if (dt.Columns.Contains("ReadOnly") && row["ReadOnly"] != DBNull.Value)
                item.m_bReadOnly = Convert.ToBoolean(row["ReadOnly"]);

            for (int i = 0; i < 12; i++)
            {
                string colName = "Monat_" + (i + 1);
                if (dt.Columns.Contains(colName) && row[colName] != DBNull.Value)
                    item.m_Monat[i] = Convert.ToDouble(row[colName]);
            }

            // Nullable: "keine Vorgabe" wird als NULL geführt, nicht als Märchen-0
            item.m_Vorlauf  = Zahl(row, "Vorlauf");
            item.m_Ruecklauf = Zahl(row, "Ruecklauf");
        }

        /// <summary>
        /// Returns null for a null row, an absent column or a NULL value, otherwise the number in
        /// invariant culture; a stored 0 therefore stays 0, and only NULL means no target.
        /// </summary>
        private static double? Zahl(DataRow row, string spalte)
        {
            if (row == null || !row.Table.Columns.Contains(spalte) || row[spalte] == DBNull.Value)
                return null;
            return Convert.ToDouble(row[spalte], System.Globalization.CultureInfo.InvariantCulture);
        }

        // --- Temperaturpaar -----------------------------------------------

        private static bool Temperaturspalten(string tabelle)
            => DataRepository.SpalteVorhanden(tabelle, "Vorlauf")
            && DataRepository.SpalteVorhanden(tabelle, "Ruecklauf");

        /// <summary>Liest das Temperaturpaar aus dem Stamm.</summary>
        public static (double?, double?) Temperaturpaar(string szBezeichner)
        {
            // Without both columns the answer is (null, null), so a schema lacking the temperature
            // pair reads as "no target" instead of failing the query.
            if (!Temperaturspalten(TABLE)) return (null, null);
            DataTable dt = DataRepository.GetDataTable(
                "SELECT Vorlauf, Ruecklauf FROM Tab_Prozesswaerme_STAMM WHERE Bezeichner = ?",
                new[] { new DbParam("@bez", szBezeichner ?? "") });
            // An unknown name or a failed query gives (null, null); when several rows share the
            // name, only the first is used.
            if (dt == null || dt.Rows.Count == 0) return (null, null);
            return (Zahl(dt.Rows[0], "Vorlauf"), Zahl(dt.Rows[0], "Ruecklauf"));
        }

        public static (double?, double?) ProjektTemperaturpaar(int idKopie)
        {
            // Non-positive IDs return at once without touching the database.
            if (idKopie <= 0 || !Temperaturspalten(TABLE_PROJ)) return (null, null);
            DataTable dt = DataRepository.GetDataTable(
                "SELECT Vorlauf, Ruecklauf FROM Tab_Prozesswaerme WHERE ID = ?",
                new[] { new DbParam("@id", idKopie) });
            if (dt == null || dt.Rows.Count == 0) return (null, null);
            return (Zahl(dt.Rows[0], "Vorlauf"), Zahl(dt.Rows[0], "Ruecklauf"));
        }

        public static bool ProjektTemperaturSetzen(int idKopie, double? vorlauf, double? ruecklauf)
        {
            if (idKopie <= 0 || !Temperaturspalten(TABLE_PROJ)) return false;
            // A non-null result from Paarpruefung rejects the pair; nothing is written and the
            // method reports false.
            if (Prozesstemperatur.Paarpruefung(vorlauf, ruecklauf) != null) return false;
            // Null temperatures are sent as DBNull so the columns are cleared, not set to 0; the
            // result is whatever ExecuteSQL reports.
            return DataRepository.ExecuteSQL(
                "UPDATE Tab_Prozesswaerme SET Vorlauf = ?, Ruecklauf = ? WHERE ID = ?",
                new[]
                {
                    new DbParam("@v",  (object)vorlauf  ?? DBNull.Value),
                    new DbParam("@r",  (object)ruecklauf ?? DBNull.Value),
                    new DbParam("@id", idKopie)
                });
        }

        public void ReadAll()
        {
            DataTable dt = DataRepository.GetDataTable(
                "SELECT * FROM Tab_Prozesswaerme_STAMM ORDER BY Bezeichner", null);
            // The list is cleared before the null check, so a failed query leaves an empty list
            // rather than the previous entries.
            _internalList.Clear();
            if (dt == null) return;
            foreach (DataRow row in dt.Rows)
            {
                // Each row gets its own new model; unlike ReadSingle, the controller's inherited
                // fields are left alone.
                ProzesswaermeModel item = new ProzesswaermeModel();
                MapRow(row, dt, item);
                _internalList.Add(item);
            }
        }

        public void ReadSingle(string szBezeichner)
        {
            DataTable dt = DataRepository.GetDataTable(
                "SELECT * FROM Tab_Prozesswaerme_STAMM WHERE Bezeichner = ?",
                new[] { new DbParam("@bez", szBezeichner ?? (object)DBNull.Value) });
            _internalList.Clear();
            // All inherited fields are reset before mapping because MapRow skips absent or NULL
            // columns; without this, a NULL column would keep the value of the previously loaded
            // record.
            m_ID = 0;
            m_szProzessname = ""; m_szTyp = ""; m_szBeschreibung = "";
            m_bReadOnly = false;
            m_Vorlauf = null; m_Ruecklauf = null;
            for (int i = 0; i < 12; i++) m_Monat[i] = 0;
            if (dt != null && dt.Rows.Count > 0)
            {
                MapRow(dt.Rows[0], dt, this);
                // The controller adds itself, so items[0] and this are the same object, and the
                // next ReadSingle overwrites that entry's fields.
                _internalList.Add(this);
            }
        }

        public bool IsReadOnly(string szBezeichner)
        {
            object val = DataRepository.ExecuteScalar(
                "SELECT ReadOnly FROM Tab_Prozesswaerme_STAMM WHERE Bezeichner = ?",
                new[] { new DbParam("@bez", szBezeichner ?? "") });
            // A missing record or a NULL flag counts as writable.
            return val != null && val != DBNull.Value && Convert.ToBoolean(val);
        }

        public bool Delete(string szBezeichner)
        {
            // Protected records are not deleted: the user gets a notice and the result is false.
            if (IsReadOnly(szBezeichner))
            {
                Hinweis(Resource.PWST_MSG_SCHUTZ_LOESCHEN, Resource.PWST_TITEL_SCHREIBGESCHUETZT);
                return false;
            }
            return DataRepository.ExecuteSQL(
                "DELETE FROM Tab_Prozesswaerme_STAMM WHERE Bezeichner = ?",
                new[] { new DbParam("@bez", szBezeichner ?? "") });
        }

        /// <summary>
        /// ID eines Projekt-Kopfs zu einem Stammeintrag. Die Bezeichnung ist im Projekt
        /// nicht eindeutig, deshalb immer zusammen mit dem Projekt.
        /// </summary>
        public static int GetProjektId(string szBezeichner, int idProjekt)
        {
            // Returns 0 when no project head with this name exists in the given project.
            object val = DataRepository.ExecuteScalar(
                "SELECT ID FROM Tab_Prozesswaerme WHERE Bezeichner = ? AND ID_Projekt = ?",
                new[] { new DbParam("@bez", szBezeichner ?? ""), new DbParam("@proj", idProjekt) });
            if (val == null || val == DBNull.Value) return 0;
            return Convert.ToInt32(val);
        }

        /// <summary>
        /// ID eines Projekt-Kopfs über seine ID, aber nur nach Bestätigung der Bezeichnung.
        /// </summary>
        public static int GetProjektIdUeberId(int idKopie, string szBezeichner, int idProjekt)
        {
            // All three keys must be usable; otherwise 0 is returned without a query. The query
            // only confirms an ID that belongs to that project and still carries that name, so an
            // ID pointing at another record yields 0.
            if (idKopie <= 0 || idProjekt <= 0 || string.IsNullOrEmpty(szBezeichner)) return 0;
            object val = DataRepository.ExecuteScalar(
                "SELECT ID FROM Tab_Prozesswaerme WHERE ID = ? AND ID_Projekt = ? AND Bezeichner = ?",
                new[]
                {
                    new DbParam("@id",   idKopie),
                    new DbParam("@proj", idProjekt),
                    new DbParam("@bez",  szBezeichner)
                });
            if (val == null || val == DBNull.Value) return 0;
            return Convert.ToInt32(val);
        }

        /// <summary>
        /// Anlegen des Projektkopfs aus dem Stamm. Hängt Tab_Prozesstyp_STAMM
        /// samt Zeiteinträgen mit eigenen Schlüsseln mit an.
        /// Eine wiederverwendbare vorhandene Kopie wird stattdessen zurückgegeben.
        /// </summary>
        public static int CopyFromStamm(string szBezeichner, int idProjekt)
        {
            // -1 is the failure result of this method; a missing name or a non-positive project ID
            // fails at once.
            if (string.IsNullOrEmpty(szBezeichner) || idProjekt <= 0) return -1;
            // If a reusable copy already exists, its ID is returned and nothing is inserted.
            int vorhanden = BedarfStammCtrl.WiederverwendbareKopie(
                BedarfsArt.Prozesswaerme, szBezeichner, idProjekt);
            if (vorhanden > 0) return vorhanden;

            DataTable dtStamm = DataRepository.GetDataTable(
                "SELECT * FROM Tab_Prozesswaerme_STAMM WHERE Bezeichner = ?",
                new[] { new DbParam("@bez", szBezeichner) });
            // An unknown master name also gives -1.
            if (dtStamm == null || dtStamm.Rows.Count == 0) return -1;
            DataRow r = dtStamm.Rows[0];
            // The type name comes from the master row; it is empty when the column is absent or
            // NULL, and then no process-type rows are copied.
            string typ = r.Table.Columns.Contains("Typ") && r["Typ"] != DBNull.Value
                ? r["Typ"].ToString() : "";

            DataTable dtTypStamm = null;
            // The type rows are read before the transaction begins, through DataRepository rather
            // than through the DbVorgang.
            if (!string.IsNullOrEmpty(typ))
                dtTypStamm = DataRepository.GetDataTable(
                    "SELECT * FROM Tab_Prozesstyp_STAMM WHERE Bezeichner = ?",
                    new[] { new DbParam("@bez", typ) });

            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    // The new ID is MAX(ID)+1 read inside the transaction, e.g. a maximum of 41
                    // gives 42; an empty table gives 1.
                    object maxIdVal = v.Skalar("SELECT Max(ID) FROM Tab_Prozesswaerme");
                    int newId = ((maxIdVal != null && maxIdVal != DBNull.Value)
                        ? Convert.ToInt32(maxIdVal) : 0) + 1;

                    // Column names and placeholders are built side by side; the positional
                    // parameters below must follow the same order: five head columns, Monat_1 to
                    // Monat_12, ReadOnly, then optionally Vorlauf/Ruecklauf and ID_Stamm, giving
                    // 18, 20 or 21 values.
                    StringBuilder cols = new StringBuilder(
                        "ID, ID_Projekt, Bezeichner, Typ, Beschreibung");
                    StringBuilder vals = new StringBuilder("?, ?, ?, ?, ?");
                    for (int i = 1; i <= 12; i++)
                    {
                        cols.Append(", Monat_" + i);
                        vals.Append(", ?");
                    }
                    cols.Append(", ReadOnly");
                    vals.Append(", ?");

                    // Temperaturpaar aus dem Stamm mitnehmen.
                    // "keine Vorgabe" bleibt "keine Vorgabe" - kein Märchenwert 0.
                    bool tempMit = Temperaturspalten(TABLE) && Temperaturspalten(TABLE_PROJ);
                    if (tempMit)
                    {
                        cols.Append(", Vorlauf, Ruecklauf");
                        vals.Append(", ?, ?");
                    }

                    // Schlüssel zurück in den Stammeintrag.
                    bool herkunftMit = DataRepository.SpalteVorhanden(TABLE_PROJ, "ID_Stamm");
                    if (herkunftMit)
                    {
                        cols.Append(", ID_Stamm");
                        vals.Append(", ?");
                    }

                    // Parameter names are only labels; what binds each value is its position,
                    // which must match cols.
                    var p = new List<DbParam>
                    {
                        new DbParam("@hid",    newId),
                        new DbParam("@hproj",  idProjekt),
                        new DbParam("@hbez",   szBezeichner),
                        new DbParam("@htyp",   (object)typ ?? DBNull.Value),
                        new DbParam("@hbeschr", ColOrNull(r, "Beschreibung"))
                    };
                    for (int i = 1; i <= 12; i++)
                        p.Add(new DbParam("@hmon" + i.ToString("D2"), ColOrNull(r, "Monat_" + i)));
                    // The copy is always writable, whatever the master's ReadOnly flag says.
                    p.Add(new DbParam("@hro", false));

                    if (tempMit)
                    {
                        p.Add(new DbParam("@hvl", ColOrNull(r, "Vorlauf")));
                        p.Add(new DbParam("@hrl", ColOrNull(r, "Ruecklauf")));
                    }
                    if (herkunftMit)
                        p.Add(new DbParam("@hstamm",
                            Convert.ToInt64(r["ID"], System.Globalization.CultureInfo.InvariantCulture)));

                    v.Ausfuehren(
                        "INSERT INTO Tab_Prozesswaerme (" + cols
                        + ") VALUES (" + vals + ")", p.ToArray());

                    // Every type row with this name is copied with IDs counted on from MAX(ID)+1,
                    // e.g. a maximum of 7 and two rows give 8 and 9, and each row is linked to the
                    // new head through ID_Prozesswaerme.
                    if (dtTypStamm != null && dtTypStamm.Rows.Count > 0)
                    {
                        object maxTypIdVal = v.Skalar("SELECT Max(ID) FROM Tab_Prozesstyp");
                        int nextTypId = ((maxTypIdVal != null && maxTypIdVal != DBNull.Value)
                            ? Convert.ToInt32(maxTypIdVal) : 0) + 1;

                        List<string> timeCols = new List<string>();
                        // Time columns are those whose names parse as integers, so ID, Bezeichner
                        // and other named columns are skipped; the brackets below make a numeric
                        // name read as a column identifier.
                        foreach (DataColumn col in dtTypStamm.Columns)
                            if (int.TryParse(col.ColumnName, out _))
                                timeCols.Add(col.ColumnName);

                        foreach (DataRow typRow in dtTypStamm.Rows)
                        {
                            StringBuilder tCols = new StringBuilder(
                                "ID, ID_Prozesswaerme, ID_Projekt, Typname, Beschreibung, ReadOnly");
                            StringBuilder tVals = new StringBuilder("?, ?, ?, ?, ?, ?");
                            foreach (string tc in timeCols)
                            {
                                tCols.Append(", [" + tc + "]");
                                tVals.Append(", ?");
                            }

                            var tp = new List<DbParam>
                            {
                                new DbParam("@tid", nextTypId++),
                                new DbParam("@tpw", newId),
                                new DbParam("@tproj", idProjekt),
                                new DbParam("@ttypn",
                                    (object)typ ?? DBNull.Value),
                                new DbParam("@tbeschr",
                                    ColOrNull(typRow, "Beschreibung")),
                                new DbParam("@tro", false)
                            };
                            {
                                int tci = 0;
                                // Time values are named @cp000, @cp001 and so on, in timeCols
                                // order, which is the order of the bracketed columns in tCols.
                                foreach (string tc in timeCols)
                                    tp.Add(new DbParam("@cp" + tci++.ToString("D3"),
                                        typRow[tc] != DBNull.Value
                                            ? typRow[tc] : DBNull.Value));

                                v.Ausfuehren(
                                    "INSERT INTO Tab_Prozesstyp (" + tCols
                                    + ") VALUES (" + tVals + ")", tp.ToArray());
                            }
                        }
                    }
                    // The commit happens only after the head and all type rows are inserted; any
                    // exception before it leads to a rollback.
                    v.Commit();
                    return newId;
                }
                catch (Exception ex)
                {
                    // Rollback errors are swallowed so the method still returns -1; the error text
                    // goes only to the console.
                    try { v.Rollback(); } catch { }
                    Console.WriteLine(
                        "Fehler beim Kopieren der Prozesswaerme aus den Stammdaten: " + ex.Message);
                    return -1;
                }
            }
        }

        /// <summary>
        /// Returns DBNull for an absent column or a NULL value, otherwise the stored value without
        /// conversion.
        /// </summary>
        private static object ColOrNull(DataRow row, string col)
        {
            if (!row.Table.Columns.Contains(col) || row[col] == DBNull.Value)
                return DBNull.Value;
            return row[col];
        }

        public bool Exists(string szBezeichner)
        {
            object val = DataRepository.ExecuteScalar(
                "SELECT ID FROM Tab_Prozesswaerme_STAMM WHERE Bezeichner = ?",
                new[] { new DbParam("@bez", szBezeichner ?? "") });
            // A matching row whose ID is NULL counts as not existing.
            return val != null && val != DBNull.Value;
        }

        public bool SaveHead(string bez, string typ, string beschr,
                             double[] monat, bool isNew)
        {
            // This overload never writes temperatures.
            return SaveHead(bez, typ, beschr, monat, isNew, null, null, false);
        }

        /// <summary>Speichert die Prozesswärme mit oder ohne Temperaturpaar (alle Monate gleich).</summary>
        public bool SaveHead(string bez, string typ, string beschr,
                             double[] monat, bool isNew,
                             double? vorlauf, double? ruecklauf, bool mitTemperatur)
        {
            // At least twelve month values are needed; entries after the twelfth are ignored.
            if (monat == null || monat.Length < 12) return false;
            // The pair is written and checked only when asked for and when the master table has
            // both columns; without them, even an invalid pair is accepted and dropped.
            bool tempMit = mitTemperatur && Temperaturspalten(TABLE);
            if (tempMit && Prozesstemperatur.Paarpruefung(vorlauf, ruecklauf) != null) return false;

            // The insert checks neither Exists nor ReadOnly, and ID is not part of the statement.
            if (isNew)
            {
                StringBuilder cols = new StringBuilder("Bezeichner, Typ, Beschreibung");
                StringBuilder vals = new StringBuilder("?, ?, ?");
                var p = new List<DbParam>
                {
                    new DbParam("@hbez",   DbParamTyp.VarWChar) { Wert = bez ?? "" },
                    new DbParam("@htyp",   DbParamTyp.VarWChar) { Wert = typ ?? "" },
                    new DbParam("@hbeschr",DbParamTyp.VarWChar) { Wert = beschr ?? "" }
                };
                for (int i = 0; i < 12; i++)
                {
                    cols.Append(", Monat_" + (i + 1));
                    vals.Append(", ?");
                    p.Add(new DbParam("@mon" + (i + 1).ToString("D2"),
                        DbParamTyp.Double) { Wert = monat[i] });
                }
                cols.Append(", ReadOnly");
                vals.Append(", ?");
                p.Add(new DbParam("@hro", DbParamTyp.Boolean) { Wert = false });
                if (tempMit)
                {
                    cols.Append(", Vorlauf, Ruecklauf");
                    vals.Append(", ?, ?");
                    p.Add(new DbParam("@hvl", (object)vorlauf ?? DBNull.Value));
                    p.Add(new DbParam("@hrl", (object)ruecklauf ?? DBNull.Value));
                }
                string sql = "INSERT INTO Tab_Prozesswaerme_STAMM (" + cols
                           + ") VALUES (" + vals + ")";
                return DataRepository.ExecuteSQL(sql, p.ToArray());
            }
            else
            {
                // The update path refuses protected records with a notice; it is keyed on
                // Bezeichner, so this method cannot rename a record.
                if (IsReadOnly(bez))
                {
                    Hinweis(Resource.PWST_MSG_SCHUTZ_UEBERSCHREIBEN,
                        Resource.PWST_TITEL_SCHREIBGESCHUETZT);
                    return false;
                }
                StringBuilder set = new StringBuilder("Typ = ?, Beschreibung = ?");
                var p = new List<DbParam>
                {
                    new DbParam("@utyp",   DbParamTyp.VarWChar) { Wert = typ ?? "" },
                    new DbParam("@ubeschr",DbParamTyp.VarWChar) { Wert = beschr ?? "" }
                };
                for (int i = 0; i < 12; i++)
                {
                    set.Append(", Monat_" + (i + 1) + " = ?");
                    p.Add(new DbParam("@umon" + (i + 1).ToString("D2"),
                        DbParamTyp.Double) { Wert = monat[i] });
                }
                if (tempMit)
                {
                    set.Append(", Vorlauf = ?, Ruecklauf = ?");
                    p.Add(new DbParam("@uvl", (object)vorlauf ?? DBNull.Value));
                    p.Add(new DbParam("@url", (object)ruecklauf ?? DBNull.Value));
                }
                // The key parameter goes last because the WHERE placeholder follows all SET
                // placeholders.
                p.Add(new DbParam("@ukey", DbParamTyp.VarWChar) { Wert = bez ?? "" });
                string sql = "UPDATE Tab_Prozesswaerme_STAMM SET " + set
                           + " WHERE Bezeichner = ?";
                return DataRepository.ExecuteSQL(sql, p.ToArray());
            }
        }

        public static bool TypIsReadOnly(string bez)
        {
            object val = DataRepository.ExecuteScalar(
                "SELECT ReadOnly FROM Tab_Prozesstyp_STAMM WHERE Bezeichner = ?",
                new[] { new DbParam("@bez", bez ?? "") });
            return val != null && val != DBNull.Value && Convert.ToBoolean(val);
        }

        /// <summary>
        /// Inserts a writable type and reads its ID back by name; 0 means the insert failed or no
        /// row was found.
        /// </summary>
        public static int TypNew(string bez)
        {
            bool ok = DataRepository.ExecuteSQL(
                "INSERT INTO Tab_Prozesstyp_STAMM (Bezeichner, ReadOnly) VALUES (?, ?)",
                new[]
                {
                    new DbParam("@tbez", DbParamTyp.VarWChar) { Wert = bez ?? "" },
                    new DbParam("@tro", DbParamTyp.Boolean) { Wert = false }
                });
            if (!ok) return 0;
            object val = DataRepository.ExecuteScalar(
                "SELECT ID FROM Tab_Prozesstyp_STAMM WHERE Bezeichner = ?",
                new[] { new DbParam("@bez", bez ?? "") });
            if (val != null && val != DBNull.Value) return Convert.ToInt32(val);
            return 0;
        }

        public static bool TypDelete(string bez)
        {
            // Same protection as Delete: a protected type is kept, the user is told, and false is
            // returned.
            if (TypIsReadOnly(bez))
            {
                Hinweis(Resource.PWST_MSG_TYP_SCHUTZ_LOESCHEN,
                    Resource.PWST_TITEL_SCHREIBGESCHUETZT);
                return false;
            }
            return DataRepository.ExecuteSQL(
                "DELETE FROM Tab_Prozesstyp_STAMM WHERE Bezeichner = ?",
                new[] { new DbParam("@bez", bez ?? "") });
        }
    }
}
