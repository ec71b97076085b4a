/*
 * Catalogue maintenance for BaustoffCtrl: editing and deleting rows of Tab_Baustoff_STAMM, and
 * checking values before they are written. KatalogAendern and KatalogLoeschen both read the stored
 * row with LesenKatalogsatz first and refuse a missing or locked row. They then run their
 * statements in one DbVorgang that is committed only after every statement has run. A database
 * exception comes back as a failed Ergebnis with the message instead of being thrown.
 * KatalogPruefen is static and independent of the stored data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    public partial class BaustoffCtrl
    {
        /// <summary>
        /// Schreibt die Werte eines gespeicherten, ungesperrten Katalogbaustoffs neu: Name (im
        /// Katalog frei), Gruppe, Klasse, Hersteller, λ, ρ, cp und die Zusatzwerte, die der Katalog
        /// führt. Herkunft, Sperre und Katalogschlüssel bleiben.
        /// </summary>
        public Ergebnis KatalogAendern(BaustoffModel s)
        {
            // A null model yields an empty name and the empty-name message, so the null-forgiving
            // s! below is only reached with a non-null s.
            string name = (s?.Bezeichner ?? "").Trim();
            if (name.Length == 0) return Ergebnis.Fehler(Resource.BAUTEIL_MSG_NAME_LEER);
            BaustoffModel alt = LesenKatalogsatz(s!.ID);
            if (alt == null) return Ergebnis.Fehler(string.Format(CultureInfo.CurrentCulture, Resource.BST_MSG_FEHLER, s.ID));
            if (alt.ReadOnly) return new Ergebnis(false, Resource.ADM_SPEICHERN_GESPERRT, alt.ID);
            // Stored names are trimmed just like the input, and the row's own ID is excluded, so
            // saving a row under its unchanged name passes.
            object belegt = DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM \"Tab_Baustoff_STAMM\" WHERE TRIM(\"Bezeichner\") = ? AND \"ID\" <> ?",
                new DbParam("@n", name), new DbParam("@id", alt.ID));
            if (StilleDb.Zahl(belegt) > 0)
                return new Ergebnis(false, string.Format(CultureInfo.CurrentCulture, Resource.BST_MSG_NAME_BELEGT, name), alt.ID);
            // The column/value pairs drive both the SET list and the parameter order; the ID
            // parameter is appended last to match the WHERE placeholder.
            var werte = Spaltenwerte(s, name);
            try
            {
                using (DbVorgang v = DataRepository.Vorgang())
                {
                    v.Ausfuehren("UPDATE \"Tab_Baustoff_STAMM\" SET " + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\" = ?"))
                        + " WHERE \"ID\" = ?", werte.Select(w => new DbParam("@w", w.Wert)).Append(new DbParam("@id", alt.ID)).ToArray());
                    // Commit is reached only if the update did not throw; otherwise the using
                    // block disposes the DbVorgang uncommitted and the catch reports the error.
                    v.Commit();
                    return new Ergebnis(true, "", alt.ID);
                }
            }
            catch (Exception ex)
            {
                return new Ergebnis(false, string.Format(CultureInfo.CurrentCulture, Resource.BST_MSG_FEHLER, ex.Message), alt.ID);
            }
        }

        /// <summary>
        /// Löscht einen ungesperrten Katalogbaustoff samt seinen Synonymen, solange keine Schicht
        /// eines Katalogaufbaus ihn trägt.
        /// </summary>
        public Ergebnis KatalogLoeschen(int id)
        {
            BaustoffModel alt = LesenKatalogsatz(id);
            if (alt == null) return Ergebnis.Fehler(string.Format(CultureInfo.CurrentCulture, Resource.BST_MSG_FEHLER, id));
            if (alt.ReadOnly) return new Ergebnis(false, Resource.ADM_SPEICHERN_GESPERRT, id);
            // If KatalogVerwendung returns null, or the ID has no entry or a count of zero,
            // deletion proceeds; a count such as 3 is shown in the refusal message.
            if (KatalogVerwendung() is { } verwendung && verwendung.TryGetValue(id, out int zahl) && zahl > 0)
                return new Ergebnis(false, string.Format(CultureInfo.CurrentCulture, Resource.BST_AW_LOESCHEN_VERWENDET, zahl), id);
            try
            {
                using (DbVorgang v = DataRepository.Vorgang())
                {
                    // Synonyms are removed first and in the same DbVorgang, but only when the
                    // synonym table exists.
                    if (DataRepository.TabelleVorhanden("Tab_Baustoffsynonym_STAMM"))
                        v.Ausfuehren("DELETE FROM \"Tab_Baustoffsynonym_STAMM\" WHERE \"ID_Baustoff\" = ?", new DbParam("@id", id));
                    v.Ausfuehren("DELETE FROM \"Tab_Baustoff_STAMM\" WHERE \"ID\" = ?", new DbParam("@id", id));
                    v.Commit();
                    return new Ergebnis(true, string.Format(CultureInfo.CurrentCulture, Resource.BST_MSG_GELOESCHT, alt.Bezeichner), id);
                }
            }
            catch (Exception ex)
            {
                return new Ergebnis(false, string.Format(CultureInfo.CurrentCulture, Resource.BST_MSG_FEHLER, ex.Message), id);
            }
        }

        /// <summary>
        /// Prüft einen Baustoff vor dem Schreiben: ein Name, λ im Band des Rechenverfahrens
        /// (<see cref="Bauteilreduktion.LAMBDA_MIN"/> bis <see cref="Bauteilreduktion.LAMBDA_MAX"/>),
        /// ρ und cp, wo gesetzt, positiv. Die Meldung zum ersten Mangel, sonst <c>null</c>.
        /// </summary>
        public static string KatalogPruefen(string bezeichner, double? lambda, double? rho, double? cp)
        {
            string name = (bezeichner ?? "").Trim();
            if (name.Length == 0) return Resource.BAUTEIL_MSG_NAME_LEER;
            // Lifted comparisons with null are false, so a missing λ fails here too; NaN fails the
            // same way.
            if (!(lambda >= Bauteilreduktion.LAMBDA_MIN && lambda <= Bauteilreduktion.LAMBDA_MAX))
                return Bereich(name, "λ", lambda, string.Format(CultureInfo.CurrentCulture, "[{0}; {1}]", Bauteilreduktion.LAMBDA_MIN, Bauteilreduktion.LAMBDA_MAX));
            // A null ρ or cp is accepted; a set value must be finite and above zero, so 0, NaN and
            // infinity are refused.
            if (rho is double r && !(r > 0 && double.IsFinite(r))) return Bereich(name, "ρ", rho, "(0; ∞)");
            if (cp is double c && !(c > 0 && double.IsFinite(c))) return Bereich(name, "cp", cp, "(0; ∞)");
            return null;
        }

        /// <summary>
        /// A null value is shown as a dash in the range message.
        /// </summary>
        private static string Bereich(string name, string feld, double? wert, string band) =>
            string.Format(CultureInfo.CurrentCulture, Resource.BAUTEIL_MSG_BEREICH, name, feld,
                wert?.ToString(CultureInfo.CurrentCulture) ?? "—", band);
    }
}
