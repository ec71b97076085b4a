using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Regel, nach der eine Kalendervorlage in eine andere Größe kopiert wird. Dieser Teil
    /// setzt den Inhalt einer Vorlage auf die Zielgröße um.
    /// </summary>
    public static partial class Vorlagenkopierregel
    {
        /// <summary>Die Zeilen, in denen eine Umformung die Sollwerte umsetzt.</summary>
        private static readonly string[] NUTZUNGSZEILEN = { "TAG", "NACHT", "WOCHENENDE", "FERIEN" };

        /// <summary>
        /// Der Inhalt einer Vorlage der Quellgröße als Vorlage der Zielgröße, nach
        /// <see cref="Pruefen"/>. Direkt: alle Zeilen und der Kalender gehen unverändert auf die
        /// Zielgröße. Umformen: in den Nutzungszeilen und im Kalender wird ein genutzter Heizwert
        /// (einer, der den Tageswert der Heizung erreicht; ohne Tageswert jeder positive) zum
        /// Komfortsollwert, jeder andere (auch eine Stunde ohne Heizwert) zum Absenksollwert
        /// (NaN: abgeschaltet); eine Zelle „aus“ bleibt „aus“, Zeiträume bleiben, Bedingungen fallen weg. Die Ferien des Inhalts bleiben.
        /// </summary>
        public static Ebenenergebnis Umsetzen(Konditionierungsstand inhalt, Konditionierungsgroesse quelle,
            Konditionierungsgroesse ziel, double? komfort, double? absenkung)
        {
            if (inhalt == null) throw new ArgumentNullException(nameof(inhalt));
            string fehler = Pruefen(quelle, ziel, komfort, absenkung);
            if (fehler != null) return Ebenenergebnis.Fehler(fehler);

            var neu = Konditionierungsstand.Leer(Kalendereigentuemer.Vorlage, inhalt.Ferienliste);
            Konditionierungskalender kalender = inhalt.Kalender(quelle);
            try
            {
                if (Weg(quelle, ziel) == Vorlagenkopierweg.Direkt)
                {
                    foreach (string zeile in DbWerte.KOND_ZEILEN)
                        neu = neu.MitVorgabe(ziel, zeile, inhalt.Vorgabe(quelle, zeile));
                    return Ebenenergebnis.Gut(kalender == null ? neu : neu.MitKalender(ziel,
                        new Konditionierungskalender(ziel, kalender.Grundangabe, kalender.Nennwert, kalender.Perioden)));
                }

                Matrixzelle tag = inhalt.Vorgabe(quelle, "TAG");
                double schwelle = tag.Belegt && !tag.Aus ? tag.Wert : double.NaN;
                double k = komfort.Value;
                double a = absenkung.Value;
                double Umgeformt(double heizwert) =>
                    !double.IsFinite(heizwert) ? a
                    : (double.IsFinite(schwelle) ? Rechenrand.SchwelleErreicht(heizwert, schwelle) : heizwert > 0d) ? k : a;

                foreach (string zeile in NUTZUNGSZEILEN)
                {
                    Matrixzelle z = inhalt.Vorgabe(quelle, zeile);
                    if (!Konditionierungsstand.Traegt(z)) continue;
                    Matrixzelle umgeformt;
                    if (z.Aus) umgeformt = Matrixzelle.Abgeschaltet(z.Von, z.Bis);
                    else if (!z.Belegt) umgeformt = Matrixzelle.NurZeiten(z.Von, z.Bis);
                    else
                    {
                        double w = Umgeformt(z.Wert);
                        umgeformt = double.IsNaN(w) ? Matrixzelle.Abgeschaltet(z.Von, z.Bis) : Matrixzelle.AusWert(w, z.Von, z.Bis);
                    }
                    neu = neu.MitVorgabe(ziel, zeile, umgeformt);
                }
                if (kalender == null) return Ebenenergebnis.Gut(neu);

                Kalenderangabe Angabe(Kalenderangabe angabe)
                {
                    switch (angabe.Art)
                    {
                        case Angabeart.Wert:
                            double w = Umgeformt(angabe.Wert);
                            return double.IsNaN(w) ? Kalenderangabe.Abgeschaltet : Kalenderangabe.AusWert(w);
                        case Angabeart.Woche:
                            return Kalenderangabe.AusWoche(angabe.Woche.Select(Umgeformt).ToArray());
                        default:
                            return angabe;
                    }
                }
                List<Kalenderregel> perioden = kalender.Perioden.Select(r => r.IstFeiertag
                    ? Kalenderregel.Feiertag(r.Rang, r.Bezeichner, r.Feiertagsregel, Angabe(r.Angabe))
                    : Kalenderregel.Zeitraum(r.Rang, r.Art, r.Bezeichner, r.Beginn, r.Ende, Angabe(r.Angabe))).ToList();
                return Ebenenergebnis.Gut(neu.MitKalender(ziel,
                    new Konditionierungskalender(ziel, Angabe(kalender.Grundangabe), null, perioden)));
            }
            catch (ArgumentException ex)
            {
                return Ebenenergebnis.Fehler(ex.Message);
            }
        }
    }
}
