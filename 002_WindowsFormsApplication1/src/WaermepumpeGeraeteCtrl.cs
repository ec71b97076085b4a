using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>Wärmepumpen-Gerätedaten: Lesen aus dem Projektgerät (Tab_WP) mit Rückgriff auf den
    /// Gerätestamm (Tab_WP_STAMM) sowie Nachziehen geänderter Gerätewerte in das Projektgerät.</summary>
    internal static class WaermepumpeGeraeteCtrl
    {
        /// <summary>Füllt ein Wärmepumpen-Ziel mit den Gerätedaten; das Projektgerät hat Vorrang vor dem Stamm.</summary>
        internal static bool GeraetedatenFuellen(WErzeugerModel ziel, int idWp)
        {
            // A non-positive id never matches a device, so false comes back and the target is left
            // untouched.
            if (ziel == null || idWp <= 0) return false;
            WPModel g = null;
            var proj = new WPCtrl();
            proj.ReadAll("ID=" + idWp.ToString());
            // The whole project row is used, with no per-column fallback: empty project values are
            // not filled from the catalogue.
            if (proj.items.Count > 0) g = proj.items[0];  // projektgetragene Spalten gewinnen
            else
            {
                var stamm = new WPStammCtrl();
                stamm.ReadAll("ID=" + idWp.ToString());
                if (stamm.rows > 0) g = stamm.items[0];
            }
            if (g == null) return false;
            ziel.Regelung = g.Regelung; ziel.Nennleistung = g.Nennleistung; ziel.Baujahr = g.Baujahr;
            ziel.Beschreibung = g.Beschreibung; ziel.Firma = g.Firma; ziel.Typ = g.Typ;
            ziel.Aufstellung = g.Aufstellung; ziel.Heizung = g.Heizung; ziel.Kuehlleistung = g.Kuehlleistung;
            // Cooling values are copied last and marked as loaded, so a later KuehlfelderFuellen
            // call keeps them.
            KuehlfelderUebernehmen(ziel, g);
            return true;
        }

        /// <summary>Kühlwerte in das Gerätemodell übernehmen und als geladen markieren.</summary>
        private static void KuehlfelderUebernehmen(WErzeugerModel ziel, WPModel quelle)
        {
            ziel.Kuehlbetrieb = quelle.Kuehlbetrieb; ziel.KuehlVorlauf = quelle.KuehlVorlauf;
            // The flag does two things: it stops KuehlfelderFuellen from reloading, and it lets
            // ProjektgeraetNachziehen write the cooling settings back.
            ziel.KuehlHilfsstromanteil = quelle.KuehlHilfsstromanteil; ziel.KuehlfelderGeladen = true;
        }

        /// <summary>Kühlwerte aus dem Gerät in das Modell, falls noch nicht geladen.</summary>
        internal static void KuehlfelderFuellen(WErzeugerModel ziel)
        {
            // Once loaded, model values that were edited since are never replaced by the device
            // values.
            if (ziel == null || ziel.KuehlfelderGeladen || ziel.ID_WP <= 0) return;
            WPModel g = Geraetedaten(ziel.ID_WP);
            // If neither table has the device, the flag stays false and ProjektgeraetNachziehen
            // skips the cooling write.
            if (g != null) KuehlfelderUebernehmen(ziel, g);
        }

        /// <summary>Kühlkonfiguration in das Projektgerät schreiben, nur bei Veränderung gegenüber dem Projektzustand.
        /// Rückgabe: null bei Erfolg ODER ohne Eingriff, sonst ein Anzeigetext.</summary>
        internal static string KuehlkonfigurationNachziehen(int idWp, int idProjekt, bool kuehlbetrieb,
                                                            int? kuehlVorlauf, double? hilfsstromanteil)
        {
            if (idWp <= 0 || idProjekt <= 0) return null;
            var proj = new WPCtrl();
            proj.ReadAll("ID=" + idWp.ToString());
            // A device found only in the catalogue gets no write, and the result is null, the same
            // as success.
            if (proj.items.Count == 0) return null;
            var g = proj.items[0];
            // Null equals null for the nullable fields, so unchanged empty values cause no write;
            // any difference writes all three values.
            if (g.Kuehlbetrieb == kuehlbetrieb && g.KuehlVorlauf == kuehlVorlauf
                && g.KuehlHilfsstromanteil == hilfsstromanteil) return null;
            var res = WPCtrl.KuehlkonfigurationSchreiben(idWp, idProjekt, kuehlbetrieb, kuehlVorlauf, hilfsstromanteil);
            return res.Ok ? null : res.Meldung;
        }

        /// <summary>Kühlbetrieb ein-/ausschalten; Vorlauf und Hilfsstromanteil bleiben wie im Projektgerät.
        /// Rückgabe: null ohne Eingriff/bei Erfolg, sonst Anzeigetext.</summary>
        internal static string KuehlbetriebUmschalten(int idWp, int idProjekt, bool an)
        {
            if (idWp <= 0 || idProjekt <= 0) return null;
            var proj = new WPCtrl();
            proj.ReadAll("ID=" + idWp.ToString());
            if (proj.items.Count == 0) return null;
            var g = proj.items[0];
            // The stored values go back unchanged, so only the on/off flag can differ; if it
            // already matches, nothing is written.
            return KuehlkonfigurationNachziehen(idWp, idProjekt, an, g.KuehlVorlauf, g.KuehlHilfsstromanteil);
        }

        /// <summary>Schreibt die Gerätedaten eines Wärmepumpen-Erzeugers in das Projektgerät, danach Kühlkonfiguration,
        /// Mehrleiter-Flag und Kopplungseingaben. Rückgabe: null bei Erfolg, sonst der erste Fehlertext.</summary>
        internal static string ProjektgeraetNachziehen(WErzeugerModel quelle, int idProjekt)
        {
            if (quelle == null || idProjekt <= 0) return null;
            // Only ID_Type 1 and 7 are written; any other type returns null as if it had
            // succeeded.
            if (quelle.ID_Type != 1 && quelle.ID_Type != 7) return null;
            if (quelle.ID_WP <= 0) return null;
            // Null texts become empty strings. Heizung is rounded half to even, so 6.5 becomes 6
            // and 7.5 becomes 8.
            var res = WPCtrl.ProjektgeraetSchreiben(quelle.ID_WP, idProjekt,
                new WPCtrl.ProjektgeraetFelder(quelle.Firma ?? "", quelle.Beschreibung ?? "", quelle.Typ ?? "",
                    quelle.Regelung ?? "", quelle.Aufstellung ?? "", quelle.Baujahr, quelle.Nennleistung,
                    (int)Math.Round(quelle.Heizung), quelle.Kuehlleistung));
            if (!res.Ok) return res.Meldung;
            // Cooling values that were never loaded into the model are not written back.
            string kuehl = quelle.KuehlfelderGeladen
                ? KuehlkonfigurationNachziehen(quelle.ID_WP, idProjekt,
                    quelle.Kuehlbetrieb, quelle.KuehlVorlauf, quelle.KuehlHilfsstromanteil)
                : null;
            // The first error stops here, so the Mehrleiter flag and the coupling inputs are not
            // written.
            if (kuehl != null) return kuehl;
            MehrleiterNachziehen(quelle.ID_WP, quelle.Mehrleiter);
            // Coupling inputs are written only for an ID from 1 to 99999; any other ID returns
            // null.
            if (quelle.Kopplung != null && quelle.ID > 0 && quelle.ID < 100000)
                return WaermepumpeKopplungCtrl.EingabenSchreiben(quelle.ID, quelle.Kopplung);
            return null;
        }

        /// <summary>Mehrleiter-Flag des Projektgeräts nachziehen, sofern gesetzt und abweichend.</summary>
        internal static void MehrleiterNachziehen(int idWp, bool? mehrleiter)
        {
            // A null flag means "not set" and leaves the stored value as it is.
            if (idWp <= 0 || mehrleiter == null) return;
            bool soll = mehrleiter.Value;
            if (WaermepumpeMehrleiterWerte.Lesen(idWp) == soll) return;  // unverändert: nichts anfassen
            WaermepumpeMehrleiterWerte.Schreiben("Tab_WP", idWp, soll, null);
        }

        /// <summary>Stapelvariante: zieht alle Modelle nacheinander nach.
        /// Rückgabe: null bei Erfolg, sonst die erste Fehlermeldung.</summary>
        internal static string ProjektgeraeteNachziehen(IEnumerable<WErzeugerModel> modelle, int idProjekt)
        {
            // The loop goes on after an error, so later models are still written and only the
            // first message is returned. A null element counts as success.
            if (modelle == null) return null;
            string erste = null;
            foreach (var k in modelle)
            {
                string meldung = ProjektgeraetNachziehen(k, idProjekt);
                if (meldung != null && erste == null) erste = meldung;
            }
            return erste;
        }

        /// <summary>Gerätedaten einer Wärmepumpe: Projektgerät vor Stamm; null, wenn keines vorhanden ist.</summary>
        internal static WPModel Geraetedaten(int idWp)
        {
            if (idWp <= 0) return null;
            var proj = new WPCtrl();
            proj.ReadAll("ID=" + idWp.ToString());
            // The same order as in GeraetedatenFuellen: the whole project row, or else the
            // catalogue row.
            if (proj.items.Count > 0) return proj.items[0];
            var stamm = new WPStammCtrl();
            stamm.ReadAll("ID=" + idWp.ToString());
            return stamm.rows > 0 ? stamm.items[0] : null;
        }

        /// <summary>Kältemittel eines Wärmepumpengeräts (Projektgerät vor Stamm): null, wenn das Gerät nicht
        /// vorhanden ist oder kein Kältemittel trägt.</summary>
        internal static string KaeltemittelLesen(int idWp)
        {
            if (idWp <= 0) return null;
            foreach (var tab in new[] { "Tab_WP", "Tab_WP_STAMM" })
            {
                // A table without the Kaeltemittel column is skipped. If neither table has it, the
                // result is null.
                if (!DataRepository.SpalteVorhanden(tab, "Kaeltemittel")) continue;
                var t = DataRepository.GetDataTable("SELECT Kaeltemittel FROM " + tab + " WHERE ID = ?", new DbParam("@id", idWp));
                // Only a missing row falls through to the catalogue.
                if (t == null || t.Rows.Count == 0) continue;
                object w = t.Rows[0][0];
                if (w != null && w != DBNull.Value && !string.IsNullOrWhiteSpace(Convert.ToString(w)))
                    return Convert.ToString(w).Trim();
                // If a project row exists, a blank refrigerant returns null without looking in the
                // catalogue.
                return null;
            }
            return null;
        }

        /// <summary>Kühlrechnungs-Spalten eines Geräts (Spreizung_Auslegung_K, Spreizung_Max_K, Spreizung_Min_K,
        /// Mindestvolumenstrom_Prozent, Ruecklauf_Max, Ruecklauf_Bezug, Ruecklauf_Abwertung_ProzentJeK, Kaeltemittel).
        /// Je Spalte null, wenn das Gerät sie nicht führt; Projektgerät vor Stamm, der Stamm nur mit
        /// <paramref name="mitStamm"/>.</summary>
        internal static Geraetespalten GeraetespaltenLesen(int idWp, bool mitStamm)
        {
            if (idWp <= 0) return null;
            string[] tabs = mitStamm ? new[] { "Tab_WP", "Tab_WP_STAMM" } : new[] { "Tab_WP" };
            foreach (var tab in tabs)
            {
                // Only the Kaeltemittel column is checked before all eight columns are selected.
                if (!DataRepository.SpalteVorhanden(tab, "Kaeltemittel")) continue;
                var t = DataRepository.GetDataTable(
                    "SELECT Spreizung_Auslegung_K, Spreizung_Max_K, Spreizung_Min_K, Mindestvolumenstrom_Prozent, " +
                    "Ruecklauf_Max, Ruecklauf_Bezug, Ruecklauf_Abwertung_ProzentJeK, Kaeltemittel FROM " + tab + " WHERE ID = ?",
                    new DbParam("@id", idWp));
                if (t == null || t.Rows.Count == 0) continue;
                var row = t.Rows[0];
                double? Zahl(int i)
                {
                    object w = row[i];
                    if (w == null || w == DBNull.Value) return null;
                    // Invariant culture reads a stored text "3.5" as 3.5 whatever the UI locale
                    // is. NaN is treated like a missing value.
                    double d = Convert.ToDouble(w, CultureInfo.InvariantCulture);
                    return double.IsNaN(d) ? (double?)null : d;
                }
                object wk = row[7];
                string kaelter = wk == null || wk == DBNull.Value || string.IsNullOrWhiteSpace(Convert.ToString(wk))
                                 ? null : Convert.ToString(wk).Trim();
                // The first table with a row supplies all eight values; nulls there are not filled
                // from the catalogue.
                return new Geraetespalten(Zahl(0), Zahl(1), Zahl(2), Zahl(3), Zahl(4), Zahl(5), Zahl(6), kaelter);
            }
            return null;
        }

        /// <summary>Kältemittel in das Projektgerät schreiben; ein leerer Wert wird als NULL gespeichert.</summary>
        internal static bool KaeltemittelSchreiben(int idWp, string kaeltemittel)
        {
            if (idWp <= 0 || !DataRepository.SpalteVorhanden("Tab_WP", "Kaeltemittel")) return false;
            var t = DataRepository.GetDataTable("SELECT ID FROM Tab_WP WHERE ID = ?", new DbParam("@id", idWp));
            if (t == null || t.Rows.Count == 0) return false;  // noch kein Projektgerät
            // Blank or whitespace input is stored as NULL; other input is trimmed, so "  x " is
            // stored as "x".
            return DataRepository.ExecuteSQL(
                "UPDATE Tab_WP SET Kaeltemittel = ? WHERE ID = ?",
                StilleDb.Par("@kaeltemittel", DbParamTyp.VarWChar, string.IsNullOrWhiteSpace(kaeltemittel) ? null : kaeltemittel.Trim()),
                new DbParam("@id", idWp));
        }
    }
}
