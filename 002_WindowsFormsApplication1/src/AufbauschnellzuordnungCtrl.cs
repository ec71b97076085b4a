using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schnellaufbauzuordnung – berechnet (Gruppierung, Kandidaten, Vorschau) und wendet über
    /// <see cref="ModellpruefungCtrl"/> an (Aufbau bzw. U-Wert je Bauteil, mit Vorgangsrücknahme).
    /// </summary>
    public sealed class AufbauschnellzuordnungCtrl
    {
        private readonly System.Func<int, string>? _geschoss;

        /// <summary>Schritte der übernommenen Eingriffe seit Sitzungsbeginn (je Schritt
        /// "Zurücknehmen"); jeder Eintrag hält Rücknahmen und die Zahl der übernommenen Bauteile.</summary>
        private readonly System.Collections.Generic.Stack<(System.Collections.Generic.List<System.Action<DbVorgang>> Rueck, int Uebernommen)> _ruecknahme = new();

        public AufbauschnellzuordnungCtrl(int idGebaeude, System.Func<int, string>? geschoss = null)
        {
            IdGebaeude = idGebaeude;
            _geschoss = geschoss;
        }

        public int IdGebaeude { get; }

        /// <summary>Ob es (mindestens) einen Schritt zum Zurücknehmen gibt.</summary>
        public bool KannZuruecknehmen => _ruecknahme.Count > 0;

        /// <summary>Ob irgendeine Zone im Gebäude über ein Geschoss verfügt.</summary>
        internal bool MitGeschoss(Modellpruefstand? s) =>
            _geschoss != null && s != null && s.Zonen.Any(z => !string.IsNullOrEmpty(_geschoss(z.ID)));

        internal Modellpruefstand? Lesen() => new ModellpruefungCtrl(IdGebaeude).Lesen();

        /// <summary>Offene Fälle als Gruppen mit ihrer Reihenfolge.</summary>
        public IReadOnlyList<Schnellgruppe> Gruppen(Aufbaugruppierungsart art)
        {
            var s = Lesen();
            // A building that cannot be read yields no groups rather than an error.
            return s == null ? Array.Empty<Schnellgruppe>() : Aufbauschnellzuordnung.Gruppen(s, art, _geschoss);
        }

        /// <summary>Alternativen zum Suchtext für eine Gruppe.</summary>
        public IReadOnlyList<Schnellalternative> Suchen(Aufbaugruppierungsart art, string gruppe, string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return Array.Empty<Schnellalternative>();
            var s = Lesen();
            if (s == null)
                return Array.Empty<Schnellalternative>();
            // An unknown group key yields null; the search then runs without a group.
            var grp = Aufbauschnellzuordnung.Gruppen(s, art, _geschoss).FirstOrDefault(x => x.Schluessel == gruppe);
            return Aufbauschnellzuordnung.Suchen(s, grp, text, 30);
        }

        /// <summary>Vorschau für die aktuelle Wahl.</summary>
        public Schnellvorschau Vorschau(Aufbaugruppierungsart art, IEnumerable<Schnellwahl> wahlen)
        {
            var s = Lesen();
            if (s == null)
                return new Schnellvorschau(0, 0d, 0, 0, 0, null, null, 0, 0);
            return Aufbauschnellzuordnung.Vorschau(
                s, Aufbauschnellzuordnung.Gruppen(s, art, _geschoss), wahlen?.ToList(), _geschoss);
        }

        /// <summary>Übernimmt die gewählten Aufbauten je Bauteil (mit Rücknahme je Bauteil).</summary>
        public Schnellergebnis Uebernehmen(Aufbaugruppierungsart art, IEnumerable<Schnellwahl> wahlen)
        {
            var s = Lesen();
            if (s == null)
                return new Schnellergebnis(false, Modellpruefung.Ressource("MP_MSG_GEBAEUDE_FEHLT", IdGebaeude), 0, 0, Array.Empty<string>(), KannZuruecknehmen);
            var gruppen = Aufbauschnellzuordnung.Gruppen(s, art, _geschoss);
            var (schritte, faelle) = Aufbauschnellzuordnung.Aufloesen(s, gruppen, wahlen?.ToList(), _geschoss);
            if (schritte.Count == 0)
                return new Schnellergebnis(false, Modellpruefung.Ressource("SZA_MSG_KEINE"), 0, 0, Array.Empty<string>(), KannZuruecknehmen);

            // jede in dieser Sitzung vorgenommene Änderung ist als Schritt zurücknehmbar – auch eine
            // unvollständige Auswahl (einzelne Bauteile); was nicht übernommen wird, bleibt Problem
            var rueck = new System.Collections.Generic.List<System.Action<DbVorgang>>();
            var meldungen = new System.Collections.Generic.List<string>();
            int uebernommen = 0, mitAbweichung = 0;
            double groesste = 0d;
            try
            {
                // A failure anywhere in the loop leaves the transaction uncommitted, so no part of
                // the batch persists and nothing is pushed for undo.
                using var vg = DataRepository.Vorgang();
                using var ha = Vorgangsklammer.Setzen(vg);
                // Shared across all steps of this batch so repeated proposals resolve their data
                // once; it lives only for this one transaction.
                var vorschlagsdatenCache = new System.Collections.Generic.Dictionary<string, int>(StringComparer.Ordinal);
                foreach (var sch in schritte)
                {
                    // Captured before applying, because applying may change the part's U-value.
                    var uAlt = sch.Bauteil.U_Wert;
                    string? verworfen = null;
                    // mit U-Ziel: nur dessen U-Wert; sonst der Aufbau
                    if (sch.Vorschlag.NurU && sch.Vorschlag.U != null)
                        ModellpruefungCtrl.UWertAnwenden(vg, sch.Bauteil, sch.Vorschlag.U.Value, rueck, "KATALOG");
                    else
                        verworfen = ModellpruefungCtrl.AufbauAnwenden(vg, s, sch.Bauteil, sch.Vorschlag, rueck, vorschlagsdatenCache, true);
                    if (verworfen != null)
                    {
                        meldungen.Add(Modellpruefung.Ressource("MP_MSG_VERWORFEN", sch.Bauteil.Bezeichner, verworfen));
                        // A rejected step neither counts as applied nor enters the deviation
                        // statistics; its reason is reported as a hint.
                        continue;
                    }
                    uebernommen++;
                    var uNach = sch.UNachher;
                    // Skips parts with no old or new U-value, or an old value of zero or less,
                    // since the relative change divides by the old value.
                    if (uAlt != null && uAlt.Value > 0 && uNach != null)
                    {
                        var abw = Math.Abs(uNach.Value - uAlt.Value);
                        // Differences under 0.005 count as unchanged. Example: old 0.40, new 0.30
                        // gives a difference of 0.10 and a relative change of 0.25, reported as 25
                        // percent.
                        if (abw >= 0.005) { mitAbweichung++; groesste = Math.Max(groesste, abw / uAlt.Value); }
                    }
                }

                // Commit happens only after every step ran; the undo actions collected in rueck
                // refer to this committed state.
                vg.Commit();
            }
            catch (Exception e)
            {
                return new Schnellergebnis(false, Modellpruefung.Ressource("MP_MSG_FEHLER", e.Message), 0, 0, meldungen, KannZuruecknehmen);
            }
            if (mitAbweichung > 0)
                meldungen.Insert(0, Modellpruefung.Ressource("SZA_HINWEIS_ABWEICHUNG", mitAbweichung,
                    Math.Round(groesste * 100, 0).ToString("0", CultureInfo.CurrentCulture)));
            // A batch where every step was rejected pushes nothing, so undo never targets an empty
            // step.
            if (uebernommen > 0)
                _ruecknahme.Push((rueck, uebernommen));
            // Erfolg = es liegt eine rücknehmbare Änderung vor (auch wenn Bauteile unberührt blieben)
            return new Schnellergebnis(uebernommen > 0, Modellpruefung.Ressource("SZA_MSG_OK", faelle.Count, uebernommen), faelle.Count, uebernommen, meldungen, KannZuruecknehmen);
        }

        /// <summary>
        /// Nimmt den letzten (noch nicht zurückgenommenen) Schritt zurück – Änderungen sind je Schritt
        /// rücknehmbar, ohne die ganze Sitzung zu verlieren.
        /// </summary>
        public Schnellergebnis Zuruecknehmen()
        {
            if (_ruecknahme.Count == 0)
                return new Schnellergebnis(false, Modellpruefung.Ressource("MP_MSG_KEINE_RUECKNAHME"), 0, 0, Array.Empty<string>(), false);
            // Peek rather than Pop: the entry stays on the stack until its undo has committed, so
            // a failed undo can be retried.
            var (rueck, anzahl) = _ruecknahme.Peek();
            try
            {
                using var vg = DataRepository.Vorgang();
                using var ha = Vorgangsklammer.Setzen(vg);
                // Undo actions run in reverse order of recording, so later changes to the same
                // part are reverted before earlier ones.
                for (int i = rueck.Count - 1; i >= 0; i--) rueck[i](vg);
                vg.Commit();
            }
            catch (Exception e)
            {
                // The step remains on the stack after a failure, hence undo is still reported as
                // possible.
                return new Schnellergebnis(false, Modellpruefung.Ressource("MP_MSG_FEHLER", e.Message), 0, 0, Array.Empty<string>(), true);
            }
            _ruecknahme.Pop();
            return new Schnellergebnis(true, Modellpruefung.Ressource("SZA_MSG_ZURUECK", anzahl), 0, anzahl, Array.Empty<string>(), KannZuruecknehmen);
        }
    }

    /// <summary>Ergebnis einer Schnellaufbauzuordnung-Operation (Übernahme oder Rücknahme).</summary>
    public sealed record Schnellergebnis(
        bool Ok,
        string Meldung,
        int Gruppen,
        int Bauteile,
        IReadOnlyList<string> Hinweise,
        bool KannZuruecknehmen
    );
}
