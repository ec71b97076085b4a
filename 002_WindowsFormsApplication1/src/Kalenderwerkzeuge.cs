using System;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Werkzeuge an Konditionierungskalendern: die Zeitstruktur eines Kalenders (wann er belegt
    /// ist) auf einen anderen übertragen.
    /// </summary>
    public static class Kalenderwerkzeuge
    {
        /// <summary>Das Ergebnis eines Werkzeugs: der neue Kalender oder die Meldung, warum es keinen gibt.</summary>
        public sealed record Werkzeugbefund(Konditionierungskalender Kalender, string Meldung)
        {
            public bool Ok => Kalender != null;

            public static Werkzeugbefund Gut(Konditionierungskalender kalender) => new(kalender, "");

            public static Werkzeugbefund Fehler(string meldung) => new(null, meldung ?? "");
        }

        /// <summary>
        /// Wann ein Wert der Quelle als belegt gilt. Wie Heizung: ein Wert, der die Schwelle
        /// erreicht, ohne Schwelle jeder positive. Wie Kühlung: ein Wert bis zur Schwelle, ohne
        /// Schwelle jeder. Wie Anwesenheit: jeder positive. Ein nicht endlicher Wert (eine
        /// abgeschaltete Stunde) ist nie belegt.
        /// </summary>
        public static Func<double, bool> Belegtregel(Zeitstrukturquelle art, double? schwelle)
        {
            bool mitSchwelle = schwelle is double s && double.IsFinite(s);
            double grenze = schwelle ?? double.NaN;
            return art switch
            {
                Zeitstrukturquelle.WieHeizung => q => double.IsFinite(q)
                    && (mitSchwelle ? Rechenrand.SchwelleErreicht(q, grenze) : q > 0d),
                Zeitstrukturquelle.WieKuehlung => q => double.IsFinite(q)
                    && (!mitSchwelle || Rechenrand.SchwelleErreicht(grenze, q)),
                _ => q => double.IsFinite(q) && q > 0d,
            };
        }

        /// <summary>
        /// Der Zielkalender mit der Zeitstruktur der Quelle: jede Stunde der Grundangabe der Quelle,
        /// die nach <see cref="Belegtregel"/> belegt ist, trägt den Tageswert, jede andere den
        /// Nachtwert (eine Zelle „aus“: abgeschaltet). Ein fester Wert der Quelle gibt einen festen
        /// Wert, eine abgeschaltete Grundangabe überall den Nachtwert. Nennwert und Regeln des
        /// Ziels bleiben. Scheitert ohne Ziel, ohne Quelle, mit dem Verlauf eines Wochentags als
        /// Grundangabe der Quelle oder ohne belegten Tageswert.
        /// </summary>
        public static Werkzeugbefund ZeitstrukturUebernehmen(Konditionierungskalender ziel, Zeitstrukturquelle art,
            Konditionierungskalender quelle, double? schwelle, Matrixzelle tag, Matrixzelle nacht)
        {
            if (ziel == null) return Werkzeugbefund.Fehler(Resource.KOND_MSG_ZEITSTRUKTUR_ZIEL);
            if (quelle == null || quelle.Grundangabe.Art == Angabeart.WieWochentag)
                return Werkzeugbefund.Fehler(string.Format(CultureInfo.CurrentCulture, Resource.KOND_MSG_ZEITSTRUKTUR_QUELLE,
                    Konditionierungsgroessen.Kennwort(quelle?.Groesse ?? ziel.Groesse)));
            if (tag == null || !tag.Belegt)
                return Werkzeugbefund.Fehler(string.Format(CultureInfo.CurrentCulture, Resource.KOND_MSG_ZEITSTRUKTUR_WERT_FEHLT,
                    Konditionierungsgroessen.Kennwort(ziel.Groesse)));
            nacht = nacht is { Belegt: true } ? nacht : tag;

            Func<double, bool> belegt = Belegtregel(art, schwelle);
            double Wert(double q)
            {
                Matrixzelle z = belegt(q) ? tag : nacht;
                return z.Aus ? double.NaN : z.Wert;
            }
            Kalenderangabe a = quelle.Grundangabe;
            try
            {
                Kalenderangabe neu = a.Art switch
                {
                    Angabeart.Wert => Angabe(Wert(a.Wert)),
                    Angabeart.Woche => Kalenderangabe.AusWoche(a.Woche.Select(Wert).ToArray()),
                    _ => Angabe(Wert(double.NaN)),
                };
                return Werkzeugbefund.Gut(new Konditionierungskalender(ziel.Groesse, neu, ziel.Nennwert, ziel.Perioden));
            }
            catch (ArgumentException ex)
            {
                return Werkzeugbefund.Fehler(ex.Message);
            }

            static Kalenderangabe Angabe(double w) => double.IsNaN(w) ? Kalenderangabe.Abgeschaltet : Kalenderangabe.AusWert(w);
        }
    }
}
