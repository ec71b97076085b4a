using System;
using System.Data;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        internal sealed partial class Laufanlage
        {
            /// <summary>Die Zählung einer R744-Wärmepumpe auf ihrem Kreisprozess; <c>null</c> sonst.</summary>
            public WaermepumpeR744Laufzaehlung R744;

            /// <summary>Der Punkt des Kreisprozesses in Stunde und bei Außentemperatur; <c>null</c> ohne Vorlauf.</summary>
            public Func<int, double, WaermepumpeR744Punkt?> R744Punkt;

            private int _r744Stunde = -1;

            /// <summary>
            /// Zählt die gedeckte Wärme und den Strom der Stunde am Punkt des Kreisprozesses; eine
            /// neue Stunde schließt die vorige ab (<see cref="WaermepumpeR744Laufzaehlung.StundeAbschliessen"/>).
            /// </summary>
            private void R744Merken(int h, double aussen, double waerme, double strom)
            {
                if (R744 == null || R744Punkt(h, aussen) is not { } p) return;
                if (h != _r744Stunde)
                {
                    R744.StundeAbschliessen();
                    _r744Stunde = h;
                }
                R744.Merken(p, waerme, strom);
            }
        }

        /// <summary>
        /// Eine R744-Wärmepumpe mit gewähltem Kreisprozess (<see cref="WaermepumpeR744Lauf.Rechenbar(int, int)"/>)
        /// arbeitet auf ihrem Kreisprozess (<see cref="WaermepumpeR744Lauf.Laden"/> mit dem Gerät aus
        /// <see cref="WaermepumpeR744Lauf.Geraet"/>): je Stunde der Punkt beim Vorlauf (der des Heizkreises,
        /// sonst der der Anlage) und dem Rücklauf (der des Heizkreises, sonst Vorlauf minus
        /// Auslegungsspreizung <c>Spreizung_Auslegung_K</c>, ohne sie der Nennrücklauf des Geräts), Leistung mal Anzahl und der COP des Punkts; die Stunden zählt
        /// <see cref="WaermepumpeR744Laufzaehlung"/>. Gibt false, wenn die Wärmepumpe nicht so rechnet.
        /// </summary>
        private static bool R744Einrichten(Laufanlage a, int idWp, int anzahl, double vorlauf, HeizkreisProjekt kreis,
            Func<int, double, double> quelle)
        {
            if (!WaermepumpeR744Lauf.Rechenbar(idWp, a.IdAnlage)) return false;
            WaermepumpeR744Kopf kopf = WaermepumpeR744Lauf.KopfLesen(idWp, a.IdAnlage);
            WaermepumpeR744Kreisprozess kp = WaermepumpeR744Lauf.Laden(WaermepumpeR744Ctrl.Laden(idWp, false), kopf, out _);
            if (kp == null) return false;
            a.R744 = new WaermepumpeR744Laufzaehlung();
            a.R744Punkt = (h, aussen) =>
            {
                bool imKreis = kreis != null && h < kreis.VorlaufC.Length && !double.IsNaN(kreis.VorlaufC[h]);
                double v = imKreis ? kreis.VorlaufC[h] : vorlauf;
                if (!(v > 0)) return null;
                double rl = imKreis ? kreis.RuecklaufC[h] : v - kopf.SpreizungAuslegungK;
                if (double.IsNaN(rl)) rl = kp.Geraet.NennRuecklaufC;
                if (double.IsNaN(quelle(h, aussen))) return null;
                return WaermepumpeR744Lauf.Punkt(kp, WaermepumpeR744Kanal.Heizung, quelle(h, aussen), v, rl, null);
            };
            a.Arbeitspunkt = (h, aussen) => a.R744Punkt(h, aussen) is { } p && p.LeistungMaxKw > 0
                ? (p.LeistungMaxKw * anzahl, p.Kennwert.Cop) : (double.NaN, double.NaN);
            return true;
        }

        /// <summary>
        /// Schreibt die Zählung einer R744-Wärmepumpe in die Spalten des Schritts 306 ihrer Modulzeile
        /// (<see cref="ErgebnisWaermepumpeR744Schema"/>).
        /// </summary>
        private static void R744Schreiben(DbVorgang v, int idModul, Laufanlage wp)
        {
            WaermepumpeR744Laufzaehlung z = wp.R744;
            if (z == null || !DataRepository.SpalteVorhanden(ErgebnisWaermepumpeR744Schema.TAB_ERG_WP_MODUL, ErgebnisWaermepumpeR744Schema.SPALTE_JAZ)) return;
            z.StundeAbschliessen();
            object Jaz(WaermepumpeR744Kanal k) => z.StromKwh[(int)k] > 0 ? z.JahresarbeitszahlKanal(k) : DBNull.Value;
            v.Ausfuehren("UPDATE \"" + ErgebnisWaermepumpeR744Schema.TAB_ERG_WP_MODUL + "\" SET \""
                + ErgebnisWaermepumpeR744Schema.SPALTE_STUNDEN_SUB + "\" = ?, \"" + ErgebnisWaermepumpeR744Schema.SPALTE_STUNDEN_TRANS + "\" = ?, \""
                + ErgebnisWaermepumpeR744Schema.SPALTE_STUNDEN_DECKEL + "\" = ?, \"" + ErgebnisWaermepumpeR744Schema.SPALTE_STUNDEN_NICHT_ERREICHBAR + "\" = ?, \""
                + ErgebnisWaermepumpeR744Schema.SPALTE_HOCHDRUCK_MITTEL + "\" = ?, \"" + ErgebnisWaermepumpeR744Schema.SPALTE_JAZ + "\" = ?, \""
                + ErgebnisWaermepumpeR744Schema.SPALTE_JAZ_HEIZUNG + "\" = ?, \"" + ErgebnisWaermepumpeR744Schema.SPALTE_JAZ_BRAUCHWASSER + "\" = ?, \""
                + ErgebnisWaermepumpeR744Schema.SPALTE_JAZ_PROZESS + "\" = ?, \"" + ErgebnisWaermepumpeR744Schema.SPALTE_JAZ_KOMBI + "\" = ?, \""
                + ErgebnisWaermepumpeR744Schema.SPALTE_RUECKLAUF_MITTEL + "\" = ? WHERE \"ID\" = ?",
                new DbParam("@s", z.StundenSubkritisch), new DbParam("@t", z.StundenTranskritisch),
                new DbParam("@d", z.StundenHochdruckdeckel), new DbParam("@n", z.StundenVorlaufNichtErreichbar),
                new DbParam("@h", z.HochdruckMittelBar), new DbParam("@j", z.Jahresarbeitszahl),
                new DbParam("@jh", Jaz(WaermepumpeR744Kanal.Heizung)), new DbParam("@jb", Jaz(WaermepumpeR744Kanal.Brauchwasser)),
                new DbParam("@jp", Jaz(WaermepumpeR744Kanal.Prozess)), new DbParam("@jk", Jaz(WaermepumpeR744Kanal.Kombi)),
                new DbParam("@r", double.IsNaN(z.RuecklaufMittelC) ? DBNull.Value : z.RuecklaufMittelC), new DbParam("@id", idModul));
        }
    }
}
