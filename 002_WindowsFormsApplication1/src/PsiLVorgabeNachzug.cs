using System;
using System.Collections.Generic;
using System.Data;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// PsiL-Vorgabe mit der Außenwand mitziehen.
    /// Das gilt nur für einen von Hand vorgegebenen Wert.
    /// </summary>
    internal static class PsiLVorgabeNachzug
    {
        /// <summary>
        /// Nachgezogenen Wert oder null. Nur wenn der Wert von Hand stammt, ein Psi_L gesetzt
        /// war, es opake Außenwand ist, alle Größen da sind, sich Fläche oder U-Wert geändert
        /// haben und der nachgezogene Wert vom bisherigen abweicht.
        /// </summary>
        internal static double? Wert(string herkunft, double? psiL, BauteilModel nachher,
                                     double? flaecheVorher, double? uVorher,
                                     double? flaecheNachher, double? uNachher,
                                     double? verhaeltnis = null, double? oeffnungsanteil = null)
        {
            // Only a manually entered value ("VORGABE", compared case-sensitively) is adjusted; a
            // missing Psi_L never produces one.
            if (!string.Equals(herkunft, "VORGABE", StringComparison.Ordinal) || psiL is not double x)
                return null;
            if (nachher == null || !Waermebrueckenzuschlag.OpakAussen(nachher))
                return null;
            // Non-positive or missing U-values or areas end the adjustment, which also keeps the
            // scaling free of division by zero.
            if (uVorher is not (double u0 and > 0) || uNachher is not (double u1 and > 0))
                return null;
            if (flaecheVorher is not (double f0 and > 0) || flaecheNachher is not (double f1 and > 0))
                return null;
            // Nothing to adjust when neither U-value nor area changed within the tolerance of
            // Gleich.
            if (Gleich(u0, u1) && Gleich(f0, f1))
                return null;

            // Öffnungsanteil und Verhältnis durchgereicht.
            double? neu = Waermebrueckenzuschlag.Nachziehen(x, f0, u0, f1, u1,
                Waermebrueckenzuschlag.WegAusHerleitung(verhaeltnis, oeffnungsanteil));
            // A result equal to the current value is reported as null, so callers write and log
            // only real changes.
            if (neu == null || Gleich(neu.Value, x))
                return null;
            return neu;
        }

        /// <summary>
        /// Am Modell ausgeführt.
        /// </summary>
        internal static bool AmModell(BauteilModel vorher, BauteilModel nachher)
        {
            if (vorher == null || nachher == null) return false;
            double? v = Wert(nachher.Psi_L_Herkunft, nachher.Psi_L, nachher,
                vorher.Flaeche, vorher.U_Wert, nachher.Flaeche, nachher.U_Wert,
                nachher.Psi_L_Verhaeltnis ?? vorher.Psi_L_Verhaeltnis,
                nachher.Psi_L_Oeffnungsanteil ?? vorher.Psi_L_Oeffnungsanteil);
            if (v == null) return false;
            nachher.Psi_L = v;
            return true;
        }

        /// <summary>
        /// Im laufenden Vorgang ausführen und die Rücknahme auf den alten Wert vormerken.
        /// </summary>
        internal static void ImVorgang(DbVorgang v, int idBauteil, double? uNachher,
                                       List<Action<DbVorgang>> rueck)
        {
            // Without a U-value after the change, or without the origin column in the table, there
            // is nothing to compare and the row is left untouched.
            if (v == null || uNachher is not double || !GebaeudeZonenanschluss.PsiLHerkunftVorhanden())
                return;
            bool herleitung = GebaeudeZonenanschluss.PsiLHerleitungVorhanden();
            // The derivation columns are selected only when they exist; otherwise ZahlAus receives
            // a row without them and both values are passed on as missing.
            DataTable alt = v.Lese(
                "SELECT \"Psi_L\", \"Psi_L_Herkunft\", \"Flaeche\", \"U_Wert\", \"Bauteilart\", \"Randbedingung\""
                + (herleitung ? ", \"Psi_L_Verhaeltnis\", \"Psi_L_Oeffnungsanteil\"" : "")
                + " FROM \"Tab_Bauteil\" WHERE \"ID\" = ?",
                new DbParam("@b", idBauteil));
            // An unknown component ID leaves the table unchanged and adds no undo action.
            if (alt.Rows.Count == 0) return;
            DataRow r = alt.Rows[0];
            double? psiAlt = BaustoffCtrl.ZahlAus(r, "Psi_L");
            // Bauteilart und Randbedingung mitgeben, sonst greift die Prüfung auf opake
            // Außenwand nicht.
            var m = new BauteilModel
            {
                Bauteilart = BaustoffCtrl.TextAus(r, "Bauteilart"),
                Randbedingung = BaustoffCtrl.TextAus(r, "Randbedingung"),
            };
            double? flaeche = BaustoffCtrl.ZahlAus(r, "Flaeche");
            double? nachgezogen = Wert(BaustoffCtrl.TextAus(r, "Psi_L_Herkunft"), psiAlt,
                m, flaeche, BaustoffCtrl.ZahlAus(r, "U_Wert"), flaeche, uNachher,
                BaustoffCtrl.ZahlAus(r, "Psi_L_Verhaeltnis"), BaustoffCtrl.ZahlAus(r, "Psi_L_Oeffnungsanteil"));
            if (nachgezogen == null) return;

            // Both area arguments are the same stored value, so here only a change of the U-value
            // can move Psi_L.
            v.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"Psi_L\" = ? WHERE \"ID\" = ?",
                new DbParam("@p", nachgezogen.Value), new DbParam("@b", idBauteil));
            // The undo action captures the Psi_L read before this update and writes it back; a
            // previously empty value is restored as NULL rather than 0.
            rueck?.Add(x => x.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"Psi_L\" = ? WHERE \"ID\" = ?",
                new DbParam("@p", (object)psiAlt ?? System.DBNull.Value), new DbParam("@b", idBauteil)));
        }

        /// <summary>
        /// Tolerance is the larger of an absolute 1e-9 and 1e-9 relative to a, so for a = 1000
        /// differences up to 1e-6 count as equal.
        /// </summary>
        static bool Gleich(double a, double b) => Math.Abs(a - b) <=
            Math.Max(1e-9, 1e-9 * Math.Abs(a));
    }
}
