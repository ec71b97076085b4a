using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Sonnenschutz eines Fensters: Abminderungsfaktoren für direkte und diffuse Strahlung, Einstrahlungsschwelle und die Regeln für
    /// Heiztage und Wochenendtage.
    /// </summary>
    internal sealed class FensterSonnenschutz
    {
        private FensterSonnenschutz(double fcDirekt, double fcDiffus, bool dauernd, double? schwelleZelle, bool? heiztagZelle, bool? automatikZelle,
            double schwelle_Wm2, bool heiztagOffen, bool wochenendeOffen, bool aufgeloest)
        {
            FcDirekt = fcDirekt; FcDiffus = fcDiffus; Dauernd = dauernd; SchwelleZelle = schwelleZelle; HeiztagOffenZelle = heiztagZelle;
            AutomatikZelle = automatikZelle; Schwelle_Wm2 = schwelle_Wm2; HeiztagOffen = heiztagOffen; WochenendeOffen = wochenendeOffen; Aufgeloest = aufgeloest;
        }

        /// <summary>Durchlässigkeit bei direkter Strahlung, als Faktor.</summary>
        internal double FcDirekt { get; }

        /// <summary>Durchlässigkeit bei diffuser Strahlung, als Faktor.</summary>
        internal double FcDiffus { get; }

        /// <summary>Ob der Sonnenschutz dauernd wirkt, unabhängig von der Einstrahlung.</summary>
        internal bool Dauernd { get; }

        /// <summary>Schwelle in W/m² aus dem Datenstand, <c>null</c>, wenn sie aus der Vorgabe kommt.</summary>
        internal double? SchwelleZelle { get; }

        /// <summary>Heiztag-offen aus dem Datenstand, <c>null</c>, wenn die Gebäudeangabe gilt.</summary>
        internal bool? HeiztagOffenZelle { get; }

        /// <summary>Automatik aus dem Datenstand, <c>null</c>, wenn nicht angegeben.</summary>
        internal bool? AutomatikZelle { get; }

        /// <summary>Einstrahlungsschwelle in W/m², aufgelöst.</summary>
        internal double Schwelle_Wm2 { get; }

        /// <summary>Ob die Schwelle aus der Vorgabe stammt, der Datenstand also keine führt.</summary>
        internal bool SchwelleAusVorgabe => SchwelleZelle == null;

        /// <summary>Ob der Sonnenschutz an Heiztagen offen bleibt.</summary>
        internal bool HeiztagOffen { get; }

        /// <summary>Ob der Sonnenschutz an Wochenendtagen offen bleibt.</summary>
        internal bool WochenendeOffen { get; }

        /// <summary>Ob der Sonnenschutz für das Fenster aufgelöst ist.</summary>
        internal bool Aufgeloest { get; }

        /// <summary>Ob die Faktoren für direkte und diffuse Strahlung gleich sind.</summary>
        internal bool Gleichanteilig => FcDirekt.Equals(FcDiffus);

        /// <summary>
        /// Der Sonnenschutz aus den Fensterangaben; <c>null</c> ohne Faktor für direkte Strahlung. Ohne diffusen Faktor gilt der direkte,
        /// ohne Schwelle 200 W/m².
        /// </summary>
        internal static FensterSonnenschutz Aus(double? fcDirekt, double? fcDiffus, string steuerung, double? schwelle_Wm2,
            bool? heiztagOffen = null, bool? automatik = null)
        {
            if (fcDirekt is null)
            {
                return null;
            }
            // Only the exact upper-case "DAUERND" selects permanent shading; any other control
            // text, including null, means threshold control.
            bool dauernd = string.Equals(steuerung, "DAUERND", StringComparison.Ordinal);
            // An unresolved instance already takes 200 W/m² as its threshold, but the weekend rule
            // stays closed until Aufloesen runs with the building data.
            return new FensterSonnenschutz(fcDirekt.Value, fcDiffus ?? fcDirekt.Value, dauernd, schwelle_Wm2, heiztagOffen, automatik,
                schwelle_Wm2 ?? 200.0, !dauernd && (heiztagOffen ?? true), false, false);
        }

        /// <summary>
        /// Löst Schwelle, Heiztag- und Wochenendregel für das Fenster nach seiner Ausrichtung und den Gebäudeangaben auf.
        /// </summary>
        internal FensterSonnenschutz Aufloesen(double azimutGrad, double neigungGrad, bool? gebaeudeHeiztagOffen, bool nichtwohn)
        {
            // Schwelle: aus dem Fenster, sonst die Vorgabe nach Ausrichtung und Nutzung
            double schwelle = SchwelleZelle ?? GebaeudeFestwerte.SonnenschutzSchwelleVorgabe(azimutGrad, neigungGrad, nichtwohn);
            // Heiztag-offen: aus dem Fenster, sonst die Gebäudeangabe
            bool heizOffen = !Dauernd && (HeiztagOffenZelle ?? (gebaeudeHeiztagOffen ?? true));
            // Wochenende offen: nur im Nichtwohnbau und ohne Automatik
            bool wochenendeOffen = !Dauernd && nichtwohn && !(AutomatikZelle ?? true);
            // The raw cell values are carried over unchanged, so a later call can still tell a
            // stated threshold from a default.
            return new FensterSonnenschutz(FcDirekt, FcDiffus, Dauernd, SchwelleZelle, HeiztagOffenZelle, AutomatikZelle, schwelle, heizOffen, wochenendeOffen, true);
        }

        /// <summary>Ob der Sonnenschutz wirkt: dauernd, oder ab der Schwelle, außer an Wochenendtagen, an denen er offen bleibt.</summary>
        internal bool Aktiv(double einstrahlung_Wm2, bool wochenendtag = false)
            => Dauernd || (!(wochenendtag && WochenendeOffen) && einstrahlung_Wm2 >= Schwelle_Wm2);

        /// <summary>
        /// Die durch den Sonnenschutz geminderte Einstrahlung in W/m²; wirkt er nicht, die volle Einstrahlung.
        /// </summary>
        internal double Abgemindert(double gesamt_Wm2, double direkt_Wm2, bool wochenendtag = false)
            => Aktiv(gesamt_Wm2, wochenendtag) ? Gemindert(gesamt_Wm2, direkt_Wm2) : gesamt_Wm2;

        /// <summary>
        /// Die Einstrahlung an einem Heiztag: bleibt der Sonnenschutz an Heiztagen offen, die volle Einstrahlung, sonst wie <see cref="Abgemindert"/>.
        /// </summary>
        internal double AbgemindertHeiztag(double gesamt_Wm2, double direkt_Wm2, bool wochenendtag = false)
            => HeiztagOffen ? gesamt_Wm2 : Abgemindert(gesamt_Wm2, direkt_Wm2, wochenendtag);

        /// <remarks>
        /// Der direkte Anteil, auf 0 bis zur gesamten Einstrahlung begrenzt, wird mit <see cref="FcDirekt"/> gemindert, der Rest mit
        /// <see cref="FcDiffus"/>.
        /// </remarks>
        private double Gemindert(double gesamt_Wm2, double direkt_Wm2)
        {
            // With equal factors the split into direct and diffuse parts does not matter, and the
            // direct value is not even looked at.
            if (Gleichanteilig)
            {
                return gesamt_Wm2 * FcDirekt;
            }
            // The direct part is clamped so that negative input or direct above total cannot
            // produce a negative diffuse part. Example: total 500, direct 600, factors 0.2 and 0.5
            // give 0.2·500 = 100.
            double direktBetrag = Math.Min(Math.Max(direkt_Wm2, 0.0), gesamt_Wm2);
            return FcDirekt * direktBetrag + FcDiffus * (gesamt_Wm2 - direktBetrag);
        }
    }
}
