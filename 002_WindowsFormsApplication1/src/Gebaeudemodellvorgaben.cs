using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Fachliche Vorgabewerte für die Überführung der Raumgeometrie in statische Gebäudemodelle.
    /// </summary>
    public static class Gebaeudemodellvorgaben
    {
        /// <summary>Kellertemperatur <c>[°C]</c>.</summary>
        public static double Kellertemperatur => 10.0;

        /// <summary>Luftwechsel durch Infiltration <c>[1/h]</c>.</summary>
        public static double LuftwechselInfiltration => 0.3;

        /// <summary>Luftwechsel durch Raumnutzung <c>[1/h]</c>.</summary>
        public static double LuftwechselNutzer => 0.4;

        /// <summary>
        /// Sommerlicher Luftwechsel <c>[1/h]</c>.
        /// </summary>
        public static double LuftwechselSommer => 2.0;

        /// <summary>
        /// Raumlufttemperatur <c>[°C]</c>, ab der die sommerliche Lüftung wirksam werden kann.
        /// </summary>
        public static double SommerlueftungSchwelle => 23.0;

        /// <summary>
        /// Untergrenze des einstellbaren <c>Kuehlsollwert</c>, jeweils <c>[°C]</c>.
        /// </summary>
        public const double KUEHLSOLLWERT_MIN = 15.0;

        /// <summary>
        /// Obergrenze des einstellbaren <c>Kuehlsollwert</c>, jeweils <c>[°C]</c>.
        /// </summary>
        public const double KUEHLSOLLWERT_MAX = 35.0;

        /// <summary>
        /// Heizsollwert [°C], oberhalb dessen ein Wochenendsollwert als wirksam gilt.
        /// </summary>
        public const double WochenendsollwertSchwelle = 5.0;

        /// <summary>
        /// Untergrenze des Feriensollwerts, ab der er als wirksam gilt.
        /// </summary>
        public const double FeriensollwertMin = 1.0;

        public static double Rahmenanteil => 0.3;

        public static double Verschattungsfaktor => 0.9;

        /// <summary>
        /// Anteil der Konstruktionsmasse, der der Außenseite zugeordnet wird.
        /// </summary>
        public static double MasseanteilAussen => 0.3;

        /// <summary>
        /// Faktor der Innenflächen.
        /// </summary>
        public static double Innenflaechenfaktor => 2.5;
        /// <summary>Strahlungsanteil der Heizleistung.</summary>
        public static double HeizungStrahlungsanteil => 0.3;

        /// <summary>
        /// Wirksamer Luftwechsel <c>[1/h]</c> aus den Zeitplanwerten einer Zone, mit ihrer Herkunft.
        /// </summary>
        /// <param name="luftwechselrate">Planwert <c>Luftwechsel</c> <c>[1/h]</c> oder <c>null</c>.</param>
        /// <param name="infiltration">Planwert <c>Infiltration</c> <c>[1/h]</c> oder <c>null</c>.</param>
        /// <param name="nutzer">Planwert <c>Nutzer</c> <c>[1/h]</c> oder <c>null</c>.</param>
        /// <remarks>
        /// Sind Infiltration oder Nutzer angegeben, ergibt sich der Luftwechsel aus deren Summe,
        /// wobei fehlende Werte durch die Vorgaben ersetzt werden. Sonst gilt eine positive,
        /// endliche Luftwechselrate, andernfalls die Summe der Vorgabewerte.
        /// </remarks>
        public static double WirksamerLuftwechsel(double? luftwechselrate, double? infiltration, double? nutzer, out Luftwechselherkunft herkunft)
        {
            // Either schedule value takes precedence over the air change rate, and the missing one
            // is filled from its default. For example, infiltration 0.5 with no nutzer value gives
            // 0.5 + 0.4 = 0.9 1/h.
            if (infiltration.HasValue || nutzer.HasValue)
            {
                herkunft = Luftwechselherkunft.InfiltrationUndNutzer;

                return (infiltration ?? LuftwechselInfiltration) + (nutzer ?? LuftwechselNutzer);
            }
            // Only a positive, finite rate counts. Zero, negative values and infinity fall through
            // to the default, and so does NaN because the comparison with 0 is false for it.
            if (luftwechselrate is { } rate && rate > 0 && !double.IsInfinity(rate))
            {
                herkunft = Luftwechselherkunft.Luftwechselrate;

                return rate;
            }
            // Reached when all three values are null or the rate is unusable.
            herkunft = Luftwechselherkunft.Vorgabe;

            // The default is 0.3 + 0.4 = 0.7 1/h.
            return LuftwechselInfiltration + LuftwechselNutzer;
        }

        /// <summary>
        /// Wirksamer Luftwechsel <c>[1/h]</c> ohne Angabe der Herkunft.
        /// </summary>
        public static double WirksamerLuftwechsel(double? luftwechselrate, double? infiltration, double? nutzer)
        {
            return WirksamerLuftwechsel(luftwechselrate, infiltration, nutzer, out _);
        }

        /// <summary>
        /// Mindestabstand zwischen <c>Kuehlsollwert</c>, <c>Heizsollwert_tag</c> und
        /// <c>Heizsollwert_nacht</c>, jeweils <c>[K]</c>.
        /// </summary>
        public static double KuehlsollwertAbstand => 1.0;

        /// <summary>
        /// Wirksamer Heizsollwert <c>[°C]</c>: der höchste der angegebenen Sollwerte. Wochenend- und
        /// Feriensollwert zählen nur, wenn sie wirksam sind, der Feriensollwert zudem nur bei
        /// aktiven Ferien.
        /// </summary>
        public static double HoechsterHeizsollwert(double sollTag, double sollNacht, double sollWochenende, double sollFerien, bool ferienAktiv)
        {
            // Day and night setpoints always count. For example, day 20, night 16, weekend 4 and
            // holidays 22 with ferienAktiv false gives 20, because 4 is not above 5 and holidays
            // are inactive.
            var hoehstert = Math.Max(sollTag, sollNacht);
            if (WochenendsollwertWirksam(sollWochenende))
                hoehstert = Math.Max(hoehstert, sollWochenende);
            if (ferienAktiv && FeriensollwertWirksam(sollFerien))
                hoehstert = Math.Max(hoehstert, sollFerien);
            return hoehstert;
        }

        /// <summary>
        /// Über 5 °C gilt der Wochenendsollwert, sonst ist er ohne Wirkung.
        /// </summary>
        public static bool WochenendsollwertWirksam(double sollWochenende) => sollWochenende > WochenendsollwertSchwelle;

        /// <summary>
        /// Der Ferienwert gilt ab einer Heizsollwerttemperatur von 1 °C und darunter ohne
        /// Wirkung.
        /// </summary>
        public static bool FeriensollwertWirksam(double sollFerien) => sollFerien >= FeriensollwertMin;

        /// <summary>
        /// Die Heizsollwerte als durchgehende Zeile, dazu der Nachtzeitbereich.
        /// </summary>
        public static string Sollwertzeile(double? sollTag, double? sollNacht, double? sollWochenende, double? sollFerien, bool ferienZeitraum, int? nachtBeginn, int? nachtEnde, bool vdi6007)
        {
            var kultur = System.Globalization.CultureInfo.CurrentCulture;
            // An invalid night period becomes null, and its hours then print as "—".
            var nachtzeit = Nachtzeit.Pruefen(nachtBeginn, nachtEnde) == NachtzeitBefund.Gueltig ? Nachtzeit.Aus(nachtBeginn, nachtEnde) : null;
            // Without vdi6007 the given night period is replaced by the default one.
            var gefuehrteNachtzeit = vdi6007 ? nachtzeit : Nachtzeit.Vorgabe;
            var blatt = string.Format(
                kultur,
                MyResource.Resource.GEBK_ZEILE_SOLL_WERKTAGS,
                Grad(sollTag),
                Stunde(gefuehrteNachtzeit?.Beginn),
                Stunde(gefuehrteNachtzeit?.Ende),
                Grad(sollNacht));
            // A null weekend setpoint is treated as 0, which is not above the 5 °C threshold, so
            // it is shown as having no effect.
            blatt += " " + (WochenendsollwertWirksam(sollWochenende ?? 0)
                ? string.Format(kultur, MyResource.Resource.GEBK_ZEILE_SOLL_WOCHENENDE, Grad(sollWochenende))
                : string.Format(kultur, MyResource.Resource.GEBK_ZEILE_SOLL_WOCHENENDE_KEINE, Grad(WochenendsollwertSchwelle)));
            // Holidays appear only if the setpoint is at least 1 °C and ferienZeitraum is set. A
            // null setpoint counts as 0 and so as having no effect.
            blatt += " " + (FeriensollwertWirksam(sollFerien ?? 0) && ferienZeitraum
                ? string.Format(kultur, MyResource.Resource.GEBK_ZEILE_SOLL_FERIEN, Grad(sollFerien))
                : MyResource.Resource.GEBK_ZEILE_SOLL_FERIEN_KEINE);
            // The extra note is added only outside vdi6007 and only when a valid night period
            // other than the default was given. The note always shows hours 22 and 6.
            if (!vdi6007 && nachtzeit is { IstVorgabe: false })
                blatt += " " + string.Format(kultur, MyResource.Resource.GEBK_ZEILE_SOLL_NACHT_TAGESBILANZ, Stunde(22),
                    Stunde(6));
            return blatt;
        }

        /// <summary>
        /// Null prints as "0". At most one decimal is shown, so 20.0 prints as "20" and 19.5 as
        /// "19.5".
        /// </summary>
        private static string Grad(double? w) => (w ?? 0).ToString("0.#", System.Globalization.CultureInfo.CurrentCulture);

        /// <summary>
        /// A missing hour prints as a dash rather than 0.
        /// </summary>
        private static string Stunde(int? s) => s is { } v ? v.ToString(System.Globalization.CultureInfo.CurrentCulture) : "—";
    }
}
