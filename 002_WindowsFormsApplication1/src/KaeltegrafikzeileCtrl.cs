/*
 * Builds the profile images for one marked cooling-demand row. It first gathers the totals and
 * working state of every named row, then runs a project preview for each row on its own. The
 * marked row's hourly profile, all collected profiles, the project calendar grid and the day types
 * of the effective operating calendar then go into the images. Arbeitsstand turns a row into the
 * state the preview expects, and GespeichertesGebaeude supplies a stored building-holiday choice
 * when the row carries none.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Zeile der Kältebedarfsübersicht, wie sie die Profil-Grafik eines
    /// Kältebedarfsdatensatzes braucht.
    /// </summary>
    public sealed record Kaeltegrafikzeile(
        string Name,
        double SummeMwh,
        int? KalenderId,
        double[] Monatsanteile = null,
        double[] Wochenprofil = null,
        string Eingabeart = null,
        KaeltetyptagEingabe Typtage = null,
        int IdKopie = 0,
        int? GebaeudeFerienId = null);

    /// <summary>
    /// Profil-Grafik auf der Kältebedarfsform: die Zeilen auf dem Projekt rechnen und
    /// die markierte zeigen.
    /// </summary>
    internal static class KaelteprofilgrafikCtrl
    {
        /// <summary>Rechnet die Zeilen zusammen und gibt die Bilder der markierten.</summary>
        /// <remarks>
        /// Alle Zeilen mit eigenem Profil rechnen, nicht nur die markierte.
        /// </remarks>
        internal static Kaelteprofilbilder Rechnen(int idProjekt, IReadOnlyList<Kaeltegrafikzeile> zeilen, Kaeltegrafikzeile markiert)
        {
            // Without a marked row, a name on the marked row or a row list there is nothing to
            // draw, so the result is null instead of an exception.
            if (markiert == null || string.IsNullOrEmpty(markiert.Name) || zeilen == null)
            {
                return null;
            }

            // Both maps use exact ordinal names, so a later row with the same name overwrites an
            // earlier one and every preview sees that last row's sum and state.
            var summen = new Dictionary<string, double>(System.StringComparer.Ordinal);
            var staende = new Dictionary<string, ProfilArbeitsstand>(System.StringComparer.Ordinal);
            foreach (var z in zeilen)
            {
                if (z == null || string.IsNullOrEmpty(z.Name))
                {
                    continue;
                }
                summen[z.Name] = z.SummeMwh;
                staende[z.Name] = Arbeitsstand(z);
            }

            double[] markiertesProfil = null;
            var profile = new List<(string Ziel, double[] Profil)>();
            foreach (var z in zeilen)
            {
                if (z == null || string.IsNullOrEmpty(z.Name))
                {
                    continue;
                }
                // Each preview names only its own row but receives the sums and states of all
                // rows, because rows can depend on the rest of the project.
                var vorschau = BedarfsVorschauCtrl.ProjektVorschau(BedarfsArt.Kaelte, idProjekt, new[] { z.Name }, null, summen, staende);
                // Rows whose preview fails or yields no hourly profile are skipped silently and do
                // not appear among the compared profiles.
                var ganz = vorschau.Erfolgreich ? vorschau.KaelteStunde : null;
                if (ganz == null)
                {
                    continue;
                }
                profile.Add((z.Name, ganz));
                // A reference match always wins; a name match only fills an empty slot. Example:
                // two rows named A, marked is the second, so the first sets the profile by name
                // and the second replaces it by reference.
                if (ReferenceEquals(z, markiert) || (markiertesProfil == null && z.Name == markiert.Name))
                {
                    markiertesProfil = ganz;
                }
            }
            // If the marked row produced no profile, no images are built at all.
            if (markiertesProfil == null)
            {
                return null;
            }

            var kalender = Konditionierungdatenweg.Raster(idProjekt);
            // An explicit building-holiday id on the row takes precedence over the stored one.
            var gid = markiert.GebaeudeFerienId ?? GespeichertesGebaeude(idProjekt, markiert.IdKopie);
            Betriebskalender kal;
            // Rows with a positive copy id use the normalised effective calendar; other rows get a
            // calendar only with a positive KalenderId, otherwise kal stays null.
            if (markiert.IdKopie > 0)
            {
                kal = NormkalenderCtrl.Wirksam(idProjekt, markiert.IdKopie, markiert.KalenderId, gid);
            }
            else
            {
                var id = markiert.KalenderId;
                kal = id.HasValue && id.Value > 0
                    ? BetriebskalenderCtrl.WirksamerKalender(BetriebskalenderCtrl.Lies(id.Value), idProjekt, gid, out _)
                    : null;
            }
            // Without a calendar the day types are null and the images are built without them.
            var taAr = kal?.Tagesarten(kalender);
            var bilder = Kaelteprofilgrafik.Bilder(markiertesProfil, profile, kalender.W0, taAr);
            // Usage days are added only when images, a calendar, a positive copy id and a positive
            // project usage-day count all exist.
            if (bilder != null && kal != null && markiert.IdKopie > 0)
            {
                var pkm = KaeltebedarfStammCtrl.ProjektNutzungstage(markiert.IdKopie);
                if (pkm.HasValue && pkm.Value > 0)
                {
                    bilder = bilder with { Nutzungstage = NormkalenderCtrl.Nutzungstage(kal, kalender) };
                }
            }
            return bilder;
        }

        /// <summary>Gespeicherte Gebäude-Ferien-Auswahl der Zeile, sonst <c>null</c>.</summary>
        private static int? GespeichertesGebaeude(int idProjekt, int idKopie)
        {
            // Returns null before querying when an id is not positive or the column is absent, so
            // the query never runs against a table without it.
            if (idProjekt <= 0 || idKopie <= 0 || !BetriebskalenderGebaeudeferienSchema.SpalteVorhanden("Z_Projekt_Kaeltebedarf"))
            {
                return null;
            }
            var w = DataRepository.ExecuteScalar(
                "SELECT ID_Gebaeude_Ferien FROM Z_Projekt_Kaeltebedarf" +
                " WHERE ID_Projekt=? AND ID_Kaeltebedarf=? ORDER BY ID",
                new DbParam("?", idProjekt), new DbParam("?", idKopie));
            // A missing or database-null value becomes null, not zero.
            return w == null || w == System.DBNull.Value ? null : System.Convert.ToInt32(w);
        }

        /// <summary>
        /// Arbeitsstand der Zeile für die Bedarfsvorschau am Projekt.
        /// </summary>
        internal static ProfilArbeitsstand Arbeitsstand(Kaeltegrafikzeile z)
            => new ProfilArbeitsstand
            {
                Monatswerte = z.Monatsanteile != null && z.Monatsanteile.Length == 12 ? (double[])z.Monatsanteile.Clone() : null,
                Wochenwerte = z.Wochenprofil != null && z.Wochenprofil.Length == 168 ? (double[])z.Wochenprofil.Clone() : null,
                KalenderGesetzt = true,
                KalenderId = z.KalenderId is int kid && kid > 0 ? kid : 0,
                GebaeudeFerienGesetzt = z.GebaeudeFerienId.HasValue,
                GebaeudeFerienId = z.GebaeudeFerienId,
                Eingabeart = string.IsNullOrEmpty(z.Eingabeart) ? null : KaeltebedarfsprofilVorlagenSchema.Eingabeart(z.Eingabeart),
                Typtage = z.Typtage
            };
    }
}
