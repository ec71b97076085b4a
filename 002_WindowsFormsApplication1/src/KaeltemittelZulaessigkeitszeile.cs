using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kältemittel-Zulässigkeit als Zeilentext und die Lesewerte eines
    /// Kältemittels als Kurztext.
    /// Texte und Zahlen nach CurrentCulture, Jahreszahlen invariant, Schlüssel nach Ordinal.
    /// </summary>
    public static class KaeltemittelZulaessigkeitszeile
    {
        // -------------------------------------------------------------- Prüfung

        /// <summary>
        /// Zählt die Erzeuger des Projekts mit dem Ergebnis "ab Stichtag" und
        /// "nicht prüfbar". Bei einem Fehler (0, 0).
        /// </summary>
        public static (int AbStichtag, int NichtPruefbar) Zaehlen(int idProjekt)
        {
            // Counts over all units of the project; results without an outcome (e.g. absorption)
            // count nowhere.
            int abStichtag = 0, nichtPruefbar = 0;
            try
            {
                var pruefungen = KaeltemittelProjektpruefung.Pruefen(idProjekt, false);
                foreach (var p in pruefungen)
                {
                    if (p?.Ergebnis == null)
                        continue;
                    if (p.Ergebnis.Klasse == KaeltemittelErgebnisklasse.AbStichtag)
                        abStichtag++;
                    else if (p.Ergebnis.Klasse == KaeltemittelErgebnisklasse.NichtPruefbar)
                        nichtPruefbar++;
                }
            }
            catch (Exception)
            {
                // Any failure yields zero counts rather than an exception, so callers cannot tell
                // it from a project without findings.
                return (0, 0);
            }
            return (abStichtag, nichtPruefbar);
        }

        // -------------------------------------------------------------- Anlage

        /// <summary>
        /// Das Urteil EINER Anlage als Zeilentext, geprüft gegen das
        /// Inbetriebnahmejahr des Projekts.
        /// Was die Prüfung nicht leisten kann — kein Jahr, keine Kältemittel-Angabe —
        /// wird gesagt, nicht verschwiegen.
        /// </summary>
        public static string Anlage(int idProjekt, int idAnlage, bool ersetzen = false, string kaeltemittelWp = null)
        {
            try
            {
                // The year comes from the project, not the unit, so every unit is judged against
                // the same year.
                var inbetriebnahme = KaeltemittelProjektpruefung.Inbetriebnahmejahr(idProjekt);
                if (!inbetriebnahme.HasValue)
                    return Resource.KM_ZUL_OHNE_JAHR;
                return Text(inbetriebnahme, KaeltemittelProjektpruefung.PruefenAnlage(idProjekt, idAnlage, ersetzen, kaeltemittelWp));
            }
            catch (Exception)
            {
                // Any failure shows "not checked" in the line instead of throwing.
                return Resource.KM_ZUL_NICHT_GEPRUEFT;
            }
        }

        /// <summary>
        /// Eine Erzeugerprüfung (<see cref="KaeltemittelProjektpruefung"/>) als Zeilentext:
        /// welches Kältemittel, welches Jahr, welches Ergebnis. Öffentlich, damit jede
        /// Ansicht aus einer geprüften Zulässigkeit denselben Text macht.
        /// </summary>
        public static string Text(int? jahr, KaeltemittelErzeugerpruefung p)
        {
            if (!jahr.HasValue)
                return Resource.KM_ZUL_OHNE_JAHR;
            if (p == null)
                return Resource.KM_ZUL_OHNE_KAELTEMITTEL;

            // Years are formatted invariant so they never get a thousands separator.
            string code = string.IsNullOrWhiteSpace(p.Code) ? "—" : p.Code.Trim();
            string jahrText = jahr.Value.ToString(CultureInfo.InvariantCulture);
            var e = p.Ergebnis;
            // No outcome: Pruefen returns null for absorption units, so this case gets its own
            // text. Ordinal here, unlike the case-insensitive check in Pruefen.
            if (e == null)
                return string.Equals(p.Geraeteklasse, "ABSORPTION", StringComparison.Ordinal)
                    ? Resource.KM_ZUL_ABSORPTION
                    : Resource.KM_ZUL_NICHT_GEPRUEFT;
            switch (e.Klasse)
            {
                case KaeltemittelErgebnisklasse.Zulaessig:
                    return string.Format(CultureInfo.CurrentCulture,
                        Resource.KM_ZUL_ZULAESSIG, code, jahrText);
                case KaeltemittelErgebnisklasse.AbStichtag:
                    // Der Quellen-Text der Regel geht vor, sonst der Regelschlüssel.
                    string regel = !string.IsNullOrWhiteSpace(p.Regel?.Quelle)
                        ? p.Regel.Quelle.Trim()
                        : e.Regelschluessel;
                    // Format argument order (code, rule, deadline, criterion, year) must match the
                    // placeholders of KM_ZUL_WARNUNG.
                    return string.Format(CultureInfo.CurrentCulture,
                        Resource.KM_ZUL_WARNUNG, code, regel, e.Stichtag?.ToString(CultureInfo.InvariantCulture) ?? "—",
                        Warnkriterien.KaeltemittelKriteriumText(p.Regel?.Kriterium, e.Grenze), jahrText);
                case KaeltemittelErgebnisklasse.NichtPruefbar:
                    return string.Format(CultureInfo.CurrentCulture,
                        Resource.KM_ZUL_NICHT_PRUEFBAR, jahrText, Warnkriterien.KaeltemittelFehltText(e.FehlendeGroesse));
                // Bestand is never produced by Pruefen.
                case KaeltemittelErgebnisklasse.Bestand:
                    return Resource.KM_ZUL_BESTAND;
                default:
                    return Resource.KM_ZUL_NICHT_GEPRUEFT;
            }
        }

        /// <summary>
        /// Die Lesewerte eines Kältemittels als Kurztext
        /// ("GWP 2.088 · F-Gas · Sicherheitsgruppe A2L").
        /// </summary>
        public static string Lesewerte(KaeltemittelCtrl.Kaeltemittelsatz s)
            => Lesewerte(s, true);

        /// <summary>
        /// Wie <see cref="Lesewerte"/> — ohne das GWP.
        /// </summary>
        public static string LesewerteOhneGwp(KaeltemittelCtrl.Kaeltemittelsatz s)
            => Lesewerte(s, false);

        /// <summary>
        /// Relativer Anteil, ab dem das GWP des Geräts als abweichend vom
        /// Stofftabellen-Wert gilt (1 %).
        /// </summary>
        public const double GWP_ABWEICHUNG_ANTEIL = 0.01;

        /// <summary>
        /// Weicht das GWP des Geräts um mehr als 1 % vom Stofftabellen-Wert ab?
        /// Verglichen werden die rohen Werte, ohne Rundung.
        /// </summary>
        public static bool GwpWeichtAb(double? tabelle, double? geraet)
        {
            if (!tabelle.HasValue || !geraet.HasValue)
                return false;
            double t = tabelle.Value, g = geraet.Value;
            // With a table value of 0 any nonzero plate value counts as deviating; this avoids a
            // relative limit of zero.
            if (t == 0.0)
                return g != 0.0;
            // Example: table 2088 gives a limit of 20.88, so 2100 (diff 12) is not deviating and
            // 2110 (diff 22) is.
            return Math.Abs(g - t) > GWP_ABWEICHUNG_ANTEIL * Math.Abs(t);
        }

        private static string Lesewerte(KaeltemittelCtrl.Kaeltemittelsatz s, bool mitGwp)
        {
            if (s == null)
                return "";
            var teile = new List<string>();
            if (mitGwp && s.GWP.HasValue)
                teile.Add(string.Format(CultureInfo.CurrentCulture, Resource.KM_LESE_GWP,
                    s.GWP.Value.ToString("#,0.###", CultureInfo.CurrentCulture)));
            if (s.F_Gas.HasValue)
                teile.Add(s.F_Gas.Value ? Resource.KM_LESE_FGAS : Resource.KM_LESE_KEIN_FGAS);
            // Only an explicit true is shown; false and unknown add nothing.
            if (s.Natuerlich == true)
                teile.Add(Resource.KM_LESE_NATUERLICH);
            if (!string.IsNullOrWhiteSpace(s.Sicherheitsgruppe))
                teile.Add(string.Format(CultureInfo.CurrentCulture,
                    Resource.KM_LESE_SICHERHEITSGRUPPE, s.Sicherheitsgruppe.Trim()));
            string pfas = PfasText(s.PFAS_Status);
            if (pfas.Length > 0)
                teile.Add(pfas);
            string status = StatusText(s.Status);
            if (status.Length > 0)
                teile.Add(string.Format(CultureInfo.CurrentCulture, Resource.KM_LESE_STATUS, status));
            // Empty string when no value is known, never null.
            return teile.Count > 0 ? string.Join(" · ", teile) : "";
        }

        /// <summary>
        /// Die Lesewerte des Stoffes zum Code — für Pfade, in denen kein
        /// Kaeltemittelsatz vorliegt. "" bei Fehlern.
        /// </summary>
        public static string LesewerteZumCode(string code)
        {
            try
            {
                return Lesewerte(KaeltemittelCtrl.LadenZumCode(code));
            }
            catch (Exception)
            {
                // Loading or formatting errors give "", so a side field never breaks the form.
                return ""; // Felder bleiben leer — nie Absturz am Nebenfeld
            }
        }

        /// <summary>
        /// PFAS-Klasse als Klartext; unbekannte Werte bleiben, wie sie sind.
        /// </summary>
        public static string PfasText(string wert)
        {
            switch ((wert ?? "").Trim())
            {
                case "PFAS":                              return Resource.KM_LESE_PFAS;
                case "BESTANDTEIL":                       return Resource.KM_LESE_PFAS_BESTANDTEIL;
                case "KEIN":                              return Resource.KM_LESE_PFAS_KEIN;
                // Unknown codes are shown trimmed as they are; empty input gives "" and is then
                // left out of Lesewerte.
                default:                                  return (wert ?? "").Trim();
            }
        }

        /// <summary>
        /// Status als Klartext; unbekannte Werte bleiben, wie sie sind.
        /// </summary>
        public static string StatusText(string wert)
        {
            switch ((wert ?? "").Trim())
            {
                case "GESICHERT":                         return Resource.KM_STATUS_GESICHERT;
                case "VORLAEUFIG":                        return Resource.KM_STATUS_VORLAEUFIG;
                case "PROGNOSE":                          return Resource.KM_STATUS_PROGNOSE;
                case "ABGEKUENDIGT":                      return Resource.KM_STATUS_ABGEKUENDIGT;
                default:                                  return (wert ?? "").Trim();
            }
        }
    }
}
