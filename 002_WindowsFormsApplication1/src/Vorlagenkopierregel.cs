using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Regel, nach der eine Kalendervorlage in eine andere Größe kopiert wird: Geräte und
    /// Personen tauschen ihre Anteile unverändert (direkt), ein Heizkalender wird zum Kühlkalender
    /// umgeformt (genutzte Stunden auf den Komfortsollwert, die übrigen auf den Absenksollwert oder
    /// abgeschaltet). Alle übrigen Richtungen kopieren keine Vorlage.
    /// </summary>
    public static partial class Vorlagenkopierregel
    {
        /// <summary>Der Kopierweg von der Quell- zur Zielgröße; null, wenn die Richtung nicht kopiert.</summary>
        public static Vorlagenkopierweg? Weg(Konditionierungsgroesse quelle, Konditionierungsgroesse ziel)
        {
            if (quelle == ziel) return null;
            if ((quelle == Konditionierungsgroesse.Geraete && ziel == Konditionierungsgroesse.Personen)
                || (quelle == Konditionierungsgroesse.Personen && ziel == Konditionierungsgroesse.Geraete))
                return Vorlagenkopierweg.Direkt;
            if (quelle == Konditionierungsgroesse.Heizsoll && ziel == Konditionierungsgroesse.Kuehlsoll)
                return Vorlagenkopierweg.Umformen;
            return null;
        }

        /// <summary>Der Grund, warum die Richtung nicht kopiert; null, wenn sie kopiert.</summary>
        public static string Richtungspruefung(Konditionierungsgroesse quelle, Konditionierungsgroesse ziel) =>
            Weg(quelle, ziel) == null
                ? string.Format(CultureInfo.CurrentCulture, Resource.KOND_MSG_KOPIE_RICHTUNG,
                    Konditionierungsgroessen.Kennwort(quelle), Konditionierungsgroessen.Kennwort(ziel))
                : null;

        /// <summary>
        /// Prüft die Sollwerte einer Umformung: der Komfortsollwert muss in der Spanne der Zielgröße
        /// liegen; der Absenksollwert auch (NaN: außerhalb der Nutzung abgeschaltet), und beim Kühlen
        /// nicht unter dem Komfortsollwert. Eine direkte Kopie braucht keine Sollwerte.
        /// </summary>
        /// <returns>Die Meldung zum ersten Fehler, oder null.</returns>
        public static string Pruefen(Konditionierungsgroesse quelle, Konditionierungsgroesse ziel,
            double? komfort, double? absenkung)
        {
            var weg = Weg(quelle, ziel);
            if (weg == null) return Richtungspruefung(quelle, ziel);
            if (weg == Vorlagenkopierweg.Direkt) return null;

            if (komfort is not double k || !double.IsFinite(k))
                return Resource.KOND_MSG_KOMFORTSOLLWERT_FEHLT;
            if (!Konditionierungsgroessen.ImBereich(ziel, k))
                return Ausserhalb(ziel, k);

            if (absenkung is not double a || double.IsInfinity(a))
                return Resource.KOND_MSG_ABSENKSOLLWERT_FEHLT;
            if (double.IsNaN(a)) return null;
            if (!Konditionierungsgroessen.ImBereich(ziel, a))
                return Ausserhalb(ziel, a);
            return ziel == Konditionierungsgroesse.Kuehlsoll && a < k
                ? Resource.KOND_MSG_ABSENKSOLLWERT_UNTER_KOMFORT
                : null;
        }

        private static string Ausserhalb(Konditionierungsgroesse g, double wert) =>
            string.Format(CultureInfo.CurrentCulture, Resource.KOND_MSG_WERT_AUSSERHALB,
                wert.ToString("0.##", CultureInfo.CurrentCulture), Konditionierungsgroessen.Bereichstext(g));
    }
}
