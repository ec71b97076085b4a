using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Ferienzeitraum eines Gebaeudes in Kalendertagen des Gemeinjahres, mit optionalem Namen.
    /// </summary>
    public sealed record Gebaeudeferienzeitraum(
        int? Beginn,
        int? Ende,
        string? Name);

    /// <summary>
    /// Die Ferien eines Gebaeudes in ihrer angezeigten Form: ein aktiver Schalter und
    /// die Zeitraeume, alle in Kalendertagen des Gemeinjahres.
    /// </summary>
    public sealed class Gebaeudeferienstand
    {
        /// <summary>Tab_Gebaeude.ID.</summary>
        public int IdGebaeude { get; init; }

        /// <summary>Gebaeudename; nur der Ueberschrift wegen.</summary>
        public string Name { get; init; } = "";

        /// <summary><c>Tab_Gebaeude.Ferien</c> hoeher 0,9 oder Ferien aus dem Heizkalender.</summary>
        public bool Aktiv { get; init; }

        /// <summary>
        /// Die Zeitraeume in Reihenfolge der DB-Felder <c>Ferienbeginn_n/Ferienende_n</c>
        /// oder der Ferienperioden des Heizkalenders bzw. der Kalendergemeinschaft.
        /// </summary>
        public IReadOnlyList<Gebaeudeferienzeitraum> Zeitraeume { get; init; }
            = Array.Empty<Gebaeudeferienzeitraum>();

        /// <summary>
        /// Die wirksamen Zeitraeume: nur bei aktiven Ferien und nur Zeitraeume mit
        /// angegebenem Ende; ein fehlender Beginn wird zu Tag 1.
        /// </summary>
        public List<Ferienzeitraum> WirksameZeitraeume()
        {
            var zeitraeume = new List<Ferienzeitraum>();
            if (!Aktiv) return zeitraeume;
            foreach (Gebaeudeferienzeitraum z in Zeitraeume)
            {
                // A period without a usable end is dropped. A missing, 0 or 366 start becomes day
                // 1, so (null, 10) yields days 1..10.
                if (z is null || !Gebaeudeferien.Angegeben(z.Ende)) continue;
                int beginn = Gebaeudeferien.Angegeben(z.Beginn) ? z.Beginn!.Value : 1;
                zeitraeume.Add(new Ferienzeitraum(beginn, z.Ende!.Value));
            }
            return zeitraeume;
        }
    }

    /// <summary>
    /// Die Ferien eines <b>Gebaeudes</b>: aus den Ferienperioden seines Heizkalenders,
    /// falls vorhanden, sonst aus den Spalten <c>Ferien</c> und
    /// <c>Ferienbeginn_n/Ferienende_n</c> von <c>Tab_Gebaeude</c>.
    /// </summary>
    public static class Gebaeudeferien
    {
        /// <summary>Vier Spaltenpaare.</summary>
        public const int FERIENPAARE = 4;

        /// <summary>
        /// Jahrestag clamps every value into 0..366, so out-of-range entries land on these markers:
        /// -5 becomes 0 and 400 becomes 366. Both then count as not given.
        /// </summary>
        internal const int KEINE_ANGABE_NULL = 0;
        internal const int KEINE_ANGABE_366 = 366;

        /// <summary>
        /// Das Gebaeude mit seinem Ferienstand; <c>null</c> wenn die Reihe unter der
        /// Projektnummer nicht steht.
        /// </summary>
        public static Gebaeudeferienstand Lesen(int idProjekt, int idGebaeude)
        {
            // The table is checked first, so a database without Tab_Gebaeude yields null instead
            // of a failing query.
            if (idProjekt <= 0 || idGebaeude <= 0 || !DataRepository.TabelleVorhanden("Tab_Gebaeude"))
                return null;
            // The parameters bind positionally: building ID first, then project ID, in the order
            // of the placeholders.
            var dt = DataRepository.GetDataTable(
                "SELECT * FROM Tab_Gebaeude WHERE ID = ? AND ID_Projekt = ?",
                new DbParam("@id", idGebaeude),
                new DbParam("@projekt", idProjekt));
            if (dt == null || dt.Rows.Count == 0) return null;
            // Only the first row is used.
            return AusZeile(dt, dt.Rows[0], idGebaeude);
        }

        internal static Gebaeudeferienstand AusZeile(DataTable dt, DataRow r, int idGebaeude)
        {
            string name = dt.Columns.Contains("Gebaeudename") && r["Gebaeudename"] != DBNull.Value
                ? Convert.ToString(r["Gebaeudename"], CultureInfo.InvariantCulture) : "";
            List<Gebaeudeferienzeitraum> zeitraeume = new();

            // Ein Heizkalender liefert die Ferien; die Spalten der Zeile gelten dann nicht.
            Konditionierungskalender heizkalender = Heizkalender(idGebaeude);
            // Once a heating calendar exists, the Ferien column and the
            // Ferienbeginn_n/Ferienende_n columns are ignored, even if the calendar has no holiday
            // periods. Aktiv is then false.
            if (heizkalender != null)
            {
                var zeitren = FerienDesHeizkalenders(heizkalender);
                // Hat die Kalendergemeinschaft eigene Ferienperioden, gilt nur deren
                // Liste, mit den Namen der Perioden.
                var perioden = Kalendergemeinschaft.Ferienperioden(
                    Kalendergemeinschaft.Schluessel.Von(KonditionierungCtrl.Eigner.Gebaeude(idGebaeude)));
                // Aktiv is taken before the list is replaced, so either source can switch it on.
                bool aktiv = perioden.Count > 0 || zeitren.Count > 0;
                if (perioden.Count > 0)
                {
                    // The community's periods replace the calendar's periods entirely; the two are
                    // not merged.
                    zeitren.Clear();
                    foreach (Ferienzeile z in perioden)
                        zeitren.Add((z.Beginn, z.Ende));
                }
                for (int i = 0; i < zeitren.Count; i++)
                {
                    // After replacement the two lists have equal length, so the index check
                    // matters only when the community has no periods; then every name is null.
                    string zeitraumname = i < perioden.Count && !string.IsNullOrWhiteSpace(perioden[i].Name)
                        ? perioden[i].Name.Trim() : null;
                    zeitraeume.Add(new Gebaeudeferienzeitraum(zeitren[i].Beginn, zeitren[i].Ende, zeitraumname));
                }
                return new Gebaeudeferienstand
                {
                    IdGebaeude = idGebaeude,
                    Name = name,
                    Aktiv = aktiv,
                    Zeitraeume = zeitraeume.AsReadOnly(),
                };
            }

            double? wert = dt.Columns.Contains("Ferien")
                ? ZapfprofilCtrl.ZahlOderNull(r, "Ferien")
                : null;
            // The value must exceed 0.9, so 1 is active and 0.5 is not. A missing column or a null
            // value is inactive.
            bool aktivFreihand = wert.HasValue && wert.Value > 0.9;
            for (int i = 0; i < FERIENPAARE; i++)
            {
                // Column suffixes are 1-based: Ferienbeginn_1 .. Ferienbeginn_4.
                string index = (i + 1).ToString(CultureInfo.InvariantCulture);
                int? beginn = Jahrestag(dt, r, "Ferienbeginn_" + index);
                int? ende = Jahrestag(dt, r, "Ferienende_" + index);
                // Nur Paare mit mindestens einer Angabe.
                if (Angegeben(beginn) || Angegeben(ende))
                    zeitraeume.Add(new Gebaeudeferienzeitraum(beginn, ende, null));
            }
            return new Gebaeudeferienstand
            {
                IdGebaeude = idGebaeude,
                Name = name,
                Aktiv = aktivFreihand,
                Zeitraeume = zeitraeume.AsReadOnly(),
            };
        }

        /// <summary>Ob ein Kalendertag angegeben ist; 0 und 366 bedeuten "keine Angabe".</summary>
        internal static bool Angegeben(int? t)
            => t.HasValue && t.Value != KEINE_ANGABE_NULL && t.Value != KEINE_ANGABE_366;

        // ------------------------------------------------------------------
        // Heizkalender-Ferien
        // ------------------------------------------------------------------

        /// <summary>
        /// Der Kalender mit dem Ziel <see cref="Konditionierungsgroesse.Heizsoll"/> des Gebaeudes;
        /// <c>null</c> wenn keiner angelegt ist.
        /// </summary>
        internal static Konditionierungskalender Heizkalender(int idGebaeude)
        {
            var ergebnis = new KonditionierungCtrl().Kalender(
                KonditionierungCtrl.Eigner.Gebaeude(idGebaeude),
                out _);
            // Only the calendar for Heizsoll counts; calendars for other quantities are ignored.
            return ergebnis.TryGetValue(Konditionierungsgroesse.Heizsoll, out Konditionierungskalender k) ? k : null;
        }

        /// <summary>
        /// Die <c>'FERIEN'</c>-Perioden des Heizkalenders, ohne Feiertage.
        /// </summary>
        internal static List<(int Beginn, int Ende)> FerienDesHeizkalenders(Konditionierungskalender heizkalender)
        {
            var ferienzeiten = new List<(int Beginn, int Ende)>();
            if (heizkalender == null) return ferienzeiten;
            foreach (var periode in heizkalender.Perioden)
            {
                // Holiday periods are skipped even when their Art is FERIEN. Art is compared
                // ordinally, so the case must match.
                if (periode.IstFeiertag) continue;
                if (!string.Equals(periode.Art, "FERIEN", StringComparison.Ordinal)) continue;
                ferienzeiten.Add((periode.Beginn, periode.Ende));
            }
            return ferienzeiten;
        }

        /// <summary>
        /// Kalendertag eines Ferienfeldes, gerundet und auf 0..366 begrenzt;
        /// leer, wenn die Spalte fehlt oder keine gueltige Zahl enthaelt.
        /// </summary>
        private static int? Jahrestag(DataTable dt, DataRow r, string spalte)
        {
            if (!dt.Columns.Contains(spalte)) return null;
            double? wert = ZapfprofilCtrl.ZahlOderNull(r, spalte);
            if (!wert.HasValue || double.IsNaN(wert.Value) || double.IsInfinity(wert.Value)) return null;
            // Rounding is away from zero before clamping: 45.5 becomes 46 and -0.5 becomes -1,
            // which is then clamped to 0.
            double abgerundet = Math.Round(wert.Value, MidpointRounding.AwayFromZero);
            return (int)Math.Min(366d, Math.Max(0d, abgerundet));
        }
    }
}
