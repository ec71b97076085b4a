/*
 * Checks one zone state against its usage-type catalogue, day-profile sets and parameter set, and
 * returns the first rejection found, or null when every check passes. The usage type is resolved
 * first, then the day-profile set, then the temperatures. Each step hands its resolved object to
 * later checks through an out parameter, so the order cannot change. The remaining checks are
 * chained with ??, so the first non-null rejection wins and later ones do not run.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eingabevorprüfung eines einzelnen Zonstandes gegen den Parametersatz:
    /// die Zone braucht eine gültige Nutzung (Nutzungsart) sowie – wo ein
    /// Tagesgangs-Satz angegeben ist – einen vorhandenen; außerdem die
    /// Temperaturen, die Jahresenergie und der Kaltwassergang.
    /// </summary>
    internal static class Zonenvorpruefung
    {
        internal static ZapfAblehnung Pruefen(ZonenStand z, Zapfprofileingang e,
            IReadOnlyList<Nutzungsart> katalog)
        {
            // A null input makes all four arguments null, so the overload below skips checking
            // unless the zone itself is null.
            return Pruefen(z, katalog, e?.Tagesgangsaetze, e?.Parameter, e?.BelegungJeRaumzahl);
        }

        internal static ZapfAblehnung Pruefen(ZonenStand z, IReadOnlyList<Nutzungsart> katalog,
            IReadOnlyList<Tagesgangsatz> saetze, Parametersatz ps,
            IReadOnlyDictionary<string, double> belegungJeRaumzahl)
        {
            // A missing zone is rejected with an empty zone name, even when no parameter set is
            // given.
            if (z == null)
                return new ZapfAblehnung("", ZapfEingabefehler.BezugsmengeFehlt, ZapfSatz.Neu("EINGABE_ZONE_OHNE_ANGABEN"));
            if (ps == null)
                return null; // ohne Parametersatz keine Vorprüfung

            string name = z.Name ?? "";

            Nutzungsart n;
            // This must run before the day-profile check, which reads n.Tagesgaenge without a null
            // test. n stays null only when a rejection is returned here.
            var nutzungsartBefund = NutzungsartBefund(z, katalog, out n);
            if (nutzungsartBefund != null) return nutzungsartBefund;

            Tagesgangsatz satz;
            var satzBefund = TagesgangsatzBefund(z, n, saetze, out satz);
            if (satzBefund != null) return satzBefund;

            Zonentemperaturen t;
            // The resolved temperatures t feed the annual-energy, cold-water and measured-value
            // checks below.
            var temperaturBefund = Mengengeruest.TemperaturenBefund(z, n, ps, out t);
            if (temperaturBefund != null) return temperaturBefund;

            return Mengengeruest.JahresenergieBefund(z, n, t, ps, belegungJeRaumzahl)
                ?? Formvektor.Befund(z, n, satz)
                ?? Kaltwassergang.Befund(t, name)
                ?? Mengengeruest.MesswertBefund(z, t);
        }

        /// <summary>Nutzungsart: gegen den Katalog.</summary>
        internal static ZapfAblehnung NutzungsartBefund(ZonenStand z,
            IReadOnlyList<Nutzungsart> katalog, out Nutzungsart n)
        {
            n = null;
            string name = z.Name ?? "";
            // An Id of zero or below means no usage type was chosen.
            if (z.IdNutzungsart <= 0)
                return new ZapfAblehnung(name, ZapfEingabefehler.NutzungsartFehlt,
                    ZapfSatz.Neu("EINGABE_NUTZUNGSART_NICHT_GEWAEHLT", name));
            // The first non-null catalogue entry with a matching Id wins.
            if (katalog != null)
                foreach (var einzel in katalog)
                    if (einzel != null && einzel.Id == z.IdNutzungsart)
                    {
                        n = einzel;
                        return null;
                    }
            // A positive Id with no match, or a null catalogue, gets this message, which carries
            // the Id.
            return new ZapfAblehnung(name, ZapfEingabefehler.NutzungsartFehlt,
                ZapfSatz.Neu("EINGABE_NUTZUNGSART_FEHLT", name, z.IdNutzungsart));
        }

        /// <summary>
        /// Tagesgangs-Satz: ohne Angabe der vorgewählte aus der Nutzung; mit
        /// Angabe muss er in der Satzliste vorhanden sein (gesucht über die
        /// Satz-Kennzahl).
        /// </summary>
        internal static ZapfAblehnung TagesgangsatzBefund(ZonenStand z, Nutzungsart n,
            IReadOnlyList<Tagesgangsatz> saetze, out Tagesgangsatz satz)
        {
            // This presets the usage type's default set so that the case without an Id returns it;
            // n must not be null.
            satz = n.Tagesgaenge;
            if (!z.IdTagesgangsatz.HasValue) return null; // ohne Angabe: der vorgewählte
            // Once an Id is given the default no longer applies, so an unmatched Id leaves satz
            // null and yields a rejection.
            satz = null;
            if (saetze != null)
                foreach (var s in saetze)
                    if (s != null && s.Id == z.IdTagesgangsatz.Value)
                    {
                        satz = s;
                        return null;
                    }
            string name = z.Name ?? "";
            return new ZapfAblehnung(name, ZapfEingabefehler.TagesgangsatzFehlt,
                ZapfSatz.Neu("EINGABE_TAGESGANGSATZ_FEHLT", z.IdTagesgangsatz.Value, name));
        }
    }
}
