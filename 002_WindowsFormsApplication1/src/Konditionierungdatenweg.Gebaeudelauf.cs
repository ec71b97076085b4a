using System.Linq;

namespace WindowsFormsApplication1
{
    public static partial class Konditionierungdatenweg
    {
        /// <summary>
        /// Der Heizkalender der Zone <paramref name="idZone"/> (ohne eigenen der des Gebäudes) über
        /// das Jahr; <c>null</c> ohne Heizkalender. Der Wochentag eines Tags folgt der
        /// Wochenendmaske, ohne Wochenende in ihr <paramref name="wochentag0"/> (0 = Montag) als
        /// Wochentag des ersten Tags. Zeiträume der Art FERIEN gelten nur mit
        /// <paramref name="mitFerien"/>, Feiertagsregeln nur mit <paramref name="mitFeiertagen"/>,
        /// dann an den Tagen der Maske, die nicht auf Samstag oder Sonntag fallen.
        /// </summary>
        internal static Heizsatz Satz(ProjektGebaeudeModel gebaeude, bool[] wochenende, int wochentag0,
            bool mitFerien, bool mitFeiertagen, int idZone)
        {
            if (gebaeude == null) return null;
            var ctrl = new KonditionierungCtrl();
            var kalender = idZone > 0 ? ctrl.Kalender(new KonditionierungCtrl.Eigner(gebaeude.ID_Gebaeude, idZone), out _) : null;
            if (kalender == null || !kalender.TryGetValue(Konditionierungsgroesse.Heizsoll, out var heiz))
            {
                kalender = ctrl.Kalender(KonditionierungCtrl.Eigner.Gebaeude(gebaeude.ID_Gebaeude), out _);
                if (!kalender.TryGetValue(Konditionierungsgroesse.Heizsoll, out heiz)) return null;
            }
            int erster = GebaeudeModellEingang.WochentagDesErstenTags(wochenende);
            if (erster < 0) erster = ((wochentag0 % 7) + 7) % 7;
            var tage = new bool[Heizsatz.TAGE];
            var standard = heiz.Standardwoche;
            for (int d = 0; d < tage.Length; d++)
            {
                int wochentag = (erster + d) % 7;
                bool feiertag = wochenende != null && d < wochenende.Length && wochenende[d] && wochentag < 5;
                // Among the rules that apply on the day the lowest rank wins; without one the base entry.
                Kalenderregel regel = heiz.Perioden
                    .Where(r => r.IstFeiertag ? mitFeiertagen && feiertag
                        : (mitFerien || r.Art != "FERIEN") && ImZeitraum(d + 1, r.Beginn, r.Ende))
                    .OrderBy(r => r.Rang).FirstOrDefault();
                Kalenderangabe angabe = regel?.Angabe ?? heiz.Grundangabe;
                // A day belongs to the heating period when at least one of its hours carries a setpoint.
                tage[d] = Enumerable.Range(0, 24).Any(h => !double.IsNaN(angabe.Stundenwert(wochentag, h, standard)));
            }
            return new Heizsatz(tage);
        }

        /// <summary>
        /// Das Konditionierungsinstrument der Zone <paramref name="idZone"/> des Gebäudes (ohne Zone
        /// das des Gebäudes) für den Gebäudelauf: je Größe der Kalender der Zone, ohne eigenen der des
        /// Gebäudes, mit seinen Perioden; ihre Feiertage legt das Raster des Projekts (<see cref="Raster"/>).
        /// <c>null</c>, wo weder Zone noch Gebäude einen Kalender tragen.
        /// </summary>
        internal static Konditionierungssatz Konditionierung(ProjektGebaeudeModel gebaeude, int idZone)
        {
            if (gebaeude == null) return null;
            var ctrl = new KonditionierungCtrl();
            var zone = idZone > 0 ? ctrl.Kalender(new KonditionierungCtrl.Eigner(gebaeude.ID_Gebaeude, idZone), out _)
                : new System.Collections.Generic.Dictionary<Konditionierungsgroesse, Konditionierungskalender>();
            var haus = ctrl.Kalender(KonditionierungCtrl.Eigner.Gebaeude(gebaeude.ID_Gebaeude), out _);
            if (zone.Count == 0 && haus.Count == 0) return null;
            var satz = new Konditionierungssatz { Raster = Raster(gebaeude.ID_Projekt) };
            foreach (Konditionierungsgroesse g in Konditionierungsgroessen.Alle)
                if (zone.TryGetValue(g, out var k) || haus.TryGetValue(g, out k)) satz.Setzen(g, k);
            return satz;
        }

        /// <summary>Ob der Tag im Zeitraum liegt; ein Zeitraum mit Beginn nach dem Ende reicht über den Jahreswechsel.</summary>
        internal static bool ImZeitraum(int tag, int beginn, int ende)
            => beginn <= ende ? tag >= beginn && tag <= ende : tag >= beginn || tag <= ende;

        /// <summary>Der Heizkalender einer Zone, Tag für Tag.</summary>
        internal sealed class Heizsatz
        {
            internal const int TAGE = 365;
            private readonly bool[] _tage;

            internal Heizsatz(bool[] tage) { _tage = tage; }

            /// <summary>Je Tag des Jahres, ob er in der Heizperiode liegt (eine Kopie).</summary>
            internal bool[] HeizperiodeAussen() => (bool[])_tage.Clone();
        }
    }
}
