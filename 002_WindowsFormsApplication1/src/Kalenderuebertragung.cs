/*
 * Transfers the calendars, matrix rows and holiday data of one conditioning quantity at one place
 * onto other quantities, zones, buildings and room-use profiles. Weg classifies each source/target
 * pair, and MitWerten says whether that way carries values. Uebertragen walks the targets and
 * hands each one to Einzeln. Einzeln runs its blocking checks and then calls Kalenderteil, which
 * branches to Kopie, to a template takeover through Konditionierungsarbeit.VorlageUebernehmen, to
 * Zeilen or to Strukturweg; afterwards Einzeln restores a held night cell, copies holidays and
 * lets Zeile count the differences. New working states come from MitEbene, MitVorgabe and
 * MitKalender and are reassigned by the callers, so a blocked target yields a row but leaves the
 * running state as it was. Zonenkopie, NachProfil and ProfilAlsQuelle reuse the same conversion,
 * mixing and row tools for whole-zone copies and room-use profiles.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Überträgt <b>Heizung</b>, <b>Kühlung</b>, <b>Anwesenheit</b>, <b>Lüftung</b> und
    /// <b>Betriebsmittel</b> (Kalender und Vorgaben) auf andere Größen, Zonen und
    /// Raumnutzungsprofile.
    /// </summary>
    public static class Kalenderuebertragung
    {
        /// <summary>
        /// Tolerance for floating-point comparisons. The set-back check in Heizwertpruefung, the
        /// cooling-to-heating split in Heizwert and the hour-by-hour difference count in Zeile all
        /// treat gaps up to 1e-9 as equal.
        /// </summary>
        private const double TOLERANZ = 1e-9;

        /// <summary>
        /// Meldung, an der eine Rückfrage erkannt wird. \u0001 steht am Anfang, damit
        /// sie sich von jeder gelieferten Meldung unterscheidet.
        /// </summary>
        private const string Rueckfragetext = "\u0001Rueckfrage";

        /// <summary>
        /// Die Zeilen einer Größe, in denen der Nutzungsfall steht.
        /// </summary>
        private static readonly string[] NUTZUNGSZEILEN =
            { "TAG", "NACHT", "WOCHENENDE", "FERIEN" };

        /// <summary>
        /// Der Weg für ein Quell- und ein Zielmaß.
        /// </summary>
        public static Uebertragungsweg Weg(Konditionierungsgroesse quelle,
            Konditionierungsgroesse ziel)
        {
            // The order of the checks decides the way. Identical quantities come first, then the
            // two heating/cooling pairs, so Vorlagenkopierregel.Weg is never asked about those
            // pairs. Next comes whatever that rule reports as Direkt, and only then the
            // time-structure split.
            if (quelle == ziel)
            {
                return Uebertragungsweg.GleicheGroesse;
            }

            // Heizung und Kühlung lassen sich ineinander umrechnen.
            if (quelle == Konditionierungsgroesse.Heizsoll
                && ziel == Konditionierungsgroesse.Kuehlsoll)
            {
                return Uebertragungsweg.HeizenZuKuehlen;
            }
            if (quelle == Konditionierungsgroesse.Kuehlsoll
                && ziel == Konditionierungsgroesse.Heizsoll)
            {
                return Uebertragungsweg.KuehlenZuHeizen;
            }

            // Any pair that Vorlagenkopierregel reports as Direkt gets the value-carrying
            // GeraetePersonen way, whichever two quantities it is.
            if (Vorlagenkopierregel.Weg(quelle, ziel) == Vorlagenkopierweg.Direkt)
            {
                return Uebertragungsweg.GeraetePersonen;
            }

            // Zeitstruktur gilt von Heizung, Kühlung und Anwesenheit auf Lüftung und
            // Betriebsmittel. Alles andere überträgt nur die Struktur.
            bool quelleTraegtZeitstruktur = quelle == Konditionierungsgroesse.Heizsoll
                || quelle == Konditionierungsgroesse.Kuehlsoll
                || quelle == Konditionierungsgroesse.Personen;
            bool zielTraegtZeitstruktur = ziel == Konditionierungsgroesse.Lueftung
                || ziel == Konditionierungsgroesse.Geraete;

            // Example: Personen to Lueftung becomes Zeitstruktur when the rule above did not
            // report Direkt. Lueftung to Heizsoll, in the same case, falls to NurStruktur because
            // Lueftung is not a time-structure source.
            return quelleTraegtZeitstruktur && zielTraegtZeitstruktur
                ? Uebertragungsweg.Zeitstruktur
                : Uebertragungsweg.NurStruktur;
        }

        /// <summary>
        /// Ob der Weg Werte überträgt.
        /// </summary>
        public static bool MitWerten(Uebertragungsweg weg)
        {
            // Only these four ways carry values. For Zeitstruktur and NurStruktur the callers drop
            // the value part even when Uebertragungsteil.Werte is requested. Kalenderteil and
            // NachProfil also force values on for KuehlenZuHeizen when Werte is not requested.
            return weg == Uebertragungsweg.GleicheGroesse
                || weg == Uebertragungsweg.HeizenZuKuehlen
                || weg == Uebertragungsweg.KuehlenZuHeizen
                || weg == Uebertragungsweg.GeraetePersonen;
        }

        /// <summary>
        /// Der Probelauf der Kalenderübertragung, menschenlesbar.
        /// </summary>
        public static IReadOnlyList<Uebertragungszeile> Probelauf(
            Konditionierungsarbeitsstand quellstand, Konditionierungsort quelle,
            Konditionierungsarbeitsstand zielstand, IReadOnlyList<Konditionierungsort> ziele,
            Uebertragungsteil teile, Uebertragungswerte werte = null)
        {
            // Runs the complete transfer exactly as Uebertragen does and hands back only its
            // Probelauf list, so the caller sees the rows without taking over the resulting state.
            return Uebertragen(quellstand, quelle, zielstand, ziele, teile, werte).Probelauf;
        }

        /// <summary>
        /// Überträgt <paramref name="quelle"/> auf die Ziele in <paramref name="ziele"/>.
        /// Ein Ziel, das mit der Quelle zusammenfällt, wird gesperrt.
        /// </summary>
        public static Uebertragung Uebertragen(Konditionierungsarbeitsstand quellstand,
            Konditionierungsort quelle, Konditionierungsarbeitsstand zielstand,
            IReadOnlyList<Konditionierungsort> ziele, Uebertragungsteil teile,
            Uebertragungswerte werte = null)
        {
            // zielstand is not checked here; a null zielstand is treated below as the source's own
            // building.
            if (quellstand == null)
            {
                throw new ArgumentNullException("quellstand");
            }
            if (quelle == null)
            {
                throw new ArgumentNullException("quelle");
            }
            if (ziele == null)
            {
                throw new ArgumentNullException("ziele");
            }

            // A target state that is null or the very same instance as quellstand counts as the
            // same building. The running state then starts from quellstand, otherwise from
            // zielstand.
            bool gleichesGebaeude = zielstand == null || ReferenceEquals(zielstand, quellstand);
            Konditionierungsarbeitsstand ausgangs = gleichesGebaeude ? quellstand : zielstand;

            // Im selben Gebäude wird die Quelle am Stand nachgeschlagen, den der letzte
            // Eintrag geliefert hat.
            Konditionierungsarbeitsstand aktuell = ausgangs;
            var zeilen = new List<Uebertragungszeile>();

            foreach (Konditionierungsort ziel in ziele)
            {
                // Null entries are skipped without a result row, so the row count can be smaller
                // than ziele.Count.
                if (ziel == null)
                {
                    continue;
                }

                // In the same building the source is read from the running state too, so a later
                // target sees whatever earlier targets changed in the source zone. Across
                // buildings the source stays quellstand throughout.
                Uebertragungszeile zeile = Einzeln(
                    gleichesGebaeude ? aktuell : quellstand, quelle, aktuell, ziel, teile, werte,
                    gleichesGebaeude, out Konditionierungsarbeitsstand neu);

                zeilen.Add(zeile);

                // Blocked targets leave neu null, so the running state moves on only after a
                // successful transfer; the rows of blocked targets are still kept.
                if (neu != null)
                {
                    aktuell = neu;
                }
            }

            // The result carries the starting state, the state after the last successful target
            // and one row per non-null target, in the order of ziele.
            return new Uebertragung(ausgangs, aktuell, zeilen);
        }

        /// <summary>
        /// Trägt die <paramref name="quelle"/> auf <i>ein</i> Ziel und sagt die Zeile,
        /// wie sie im <i>fertigen</i> Stand aussieht. Bei einem gesperrten Ziel bleibt
        /// <paramref name="neu"/> leer.
        /// </summary>
        private static Uebertragungszeile Einzeln(Konditionierungsarbeitsstand q,
            Konditionierungsort quelle, Konditionierungsarbeitsstand z, Konditionierungsort ziel,
            Uebertragungsteil teile, Uebertragungswerte werte, bool gleichesGebaeude,
            out Konditionierungsarbeitsstand neu)
        {
            // neu stays null on every early return below; only the last step assigns it. The
            // checks run in a fixed order, and the first one that fails decides the Sperrgrund:
            // missing source or target level, target equal to source, unheated zone, no effective
            // cooling, invalid values, and a Lüftung target that needs a question.
            neu = null;
            Konditionierungsgroesse zg = ziel.Groesse;
            // The way is computed before the checks, so that a blocked row reports it too.
            Uebertragungsweg weg = Weg(quelle.Groesse, zg);

            // The source level is read from q and the target level from z; for the same building
            // Uebertragen passes the same running state as both.
            if (q.Ebene(quelle.Zone) == null)
            {
                return Gesperrt(Sperrgrund.ZoneFehlt, ziel, weg);
            }

            Konditionierungsstand aktuell = z.Ebene(ziel.Zone);
            if (aktuell == null)
            {
                return Gesperrt(Sperrgrund.ZoneFehlt, ziel, weg);
            }

            // Only within one building can a target coincide with the source; in another building
            // the same zone and quantity are a regular target.
            if (gleichesGebaeude && ziel.Zone == quelle.Zone && zg == quelle.Groesse)
            {
                return Gesperrt(Sperrgrund.ZielIstQuelle, ziel, weg);
            }

            // Heiz- und Kühlsoll gelten nur in beheizten Zonen.
            if ((zg == Konditionierungsgroesse.Heizsoll
                || zg == Konditionierungsgroesse.Kuehlsoll)
                && ziel.Zone != null && !z.Zone(ziel.Zone.Value).IstBeheizt)
            {
                // This check applies only to targets with a zone; a target whose Zone is null
                // skips it.
                return Gesperrt(Sperrgrund.ZoneUnbeheizt, ziel, weg,
                    string.Format(CultureInfo.CurrentCulture,
                        Resource.KOND_MSG_ZONE_UNBEHEIZT,
                        z.Zone(ziel.Zone.Value).Name));
            }

            // Ohne wirksame Kühlung gibt es kein Kühlsoll.
            if (zg == Konditionierungsgroesse.Kuehlsoll && !z.Gebaeude.Bestand.KuehlungWirksam)
            {
                // Whether cooling is effective is read from the building's Bestand, not from the
                // zone, so it blocks every Kuehlsoll target of that building alike.
                return Gesperrt(Sperrgrund.OhneKuehlbetrieb, ziel, weg);
            }

            // Kühlung zu Heizung braucht gültige Heizsollwerte.
            if (weg == Uebertragungsweg.KuehlenZuHeizen
                && (teile & Uebertragungsteil.Kalender) != 0)
            {
                // Without the calendar part no values are checked here, and Kalenderteil, which
                // alone reaches the conversion in Werteinhalt, is not called either.
                string wertfehler = Heizwertpruefung(werte);
                if (wertfehler != null)
                {
                    return Gesperrt(Sperrgrund.WerteFehlen, ziel, weg, wertfehler);
                }
            }

            // Heizung zu Kühlung: die Werte müssen sich umsetzen lassen, bevor etwas
            // geändert wird.
            if (weg == Uebertragungsweg.HeizenZuKuehlen
                && (teile & Uebertragungsteil.Werte) != 0)
            {
                // The check uses Komfort(werte), which falls back to 26, and the NaN set-back of
                // AbsenkungKuehlen. These are the same arguments that Werteinhalt later hands to
                // Vorlagenkopierregel.Umsetzen on this way.
                string wertfehler = Vorlagenkopierregel.Pruefen(
                    quelle.Groesse, zg, Komfort(werte), AbsenkungKuehlen);
                if (wertfehler != null)
                {
                    return Gesperrt(Sperrgrund.WerteFehlen, ziel, weg, wertfehler);
                }
            }

            // Values count only when they are requested and the way carries them. Kalenderteil
            // recomputes this flag and forces it on for cooling to heating.
            bool wert = (teile & Uebertragungsteil.Werte) != 0 && MitWerten(weg);

            // Auf der Lüftung bleibt ein Nachtwert mit Bedingungswert stehen.
            Matrixzelle nachtAlt = aktuell.Vorgabe(zg, "NACHT");
            // The night cell is taken from the target level before any change, so the restore
            // after the calendar part puts back exactly this cell. Zeilen already leaves such a
            // cell alone. The restore matters for the template takeover in Kalenderteil, which
            // replaces the level through VorlageUebernehmen without passing through Zeilen.
            bool nachtHaelt = zg == Konditionierungsgroesse.Lueftung
                && nachtAlt.BedingtK != null;

            // Eine Gesamtangabe an der Lüftung verlangt eine Rückfrage.
            if (zg == Konditionierungsgroesse.Lueftung && wert
                && Gesamtangabe(z, ziel))
            {
                // Returned before anything is changed, so this question never leaves a half-done
                // target.
                return Gesperrt(Sperrgrund.Rueckfrage, ziel, weg);
            }

            // nachher starts as the target state and is passed by reference. Kalenderteil, the
            // night restore and the holiday copy therefore each build on the previous result.
            Konditionierungsarbeitsstand nachher = z;

            // Der Kalender zuerst: eine Rückfrage bricht hier ab, ohne die Werte
            // hinterlassen zu haben.
            string kalenderfehler = null;
            if ((teile & Uebertragungsteil.Kalender) != 0)
            {
                kalenderfehler = Kalenderteil(q, quelle, ref nachher, ziel, teile, werte, weg);
            }

            // A question found inside the calendar part is reported like the early Lüftung
            // question: with Sperrgrund.Rueckfrage and no message text.
            if (kalenderfehler == Rueckfragetext)
            {
                return Gesperrt(Sperrgrund.Rueckfrage, ziel, weg);
            }

            // Any other message blocks the target as Abgelehnt; nachher is dropped with it and neu
            // stays null.
            if (kalenderfehler != null)
            {
                return Gesperrt(Sperrgrund.Abgelehnt, ziel, weg, kalenderfehler);
            }

            // Der gemerkte Nachtwert kehrt in seine Zeile zurück.
            if (nachtHaelt)
            {
                // The held cell is put back into the level of nachher after the calendar part, so
                // no later calendar step in this method overwrites it.
                nachher = nachher.MitEbene(ziel.Zone,
                    nachher.Ebene(ziel.Zone).MitVorgabe(zg, "NACHT", nachtAlt));
            }

            // Zuletzt die Ferien.
            bool ferien = (teile & Uebertragungsteil.Ferien) != 0;
            // Holidays come last, so they are laid over the finished calendar result. When
            // holidays are requested but FerienErlaubt refuses them, the row reports the refusal.
            // Example: in the same building, a target zone without its own holiday data gives
            // ferien true and ferienUebertragen false, so ferienAbgelehnt is true.
            bool ferienUebertragen = ferien
                && FerienErlaubt(q, quelle, z, ziel, gleichesGebaeude);

            if (ferienUebertragen)
            {
                // The holidays are read from the source level in q, not from nachher.
                nachher = nachher.MitEbene(ziel.Zone,
                    FerienUebernehmen(nachher.Ebene(ziel.Zone), q.Ebene(quelle.Zone)));
            }

            neu = nachher;
            // The row compares z, the target state before this target, with nachher, so its counts
            // describe only this target's change.
            return Zeile(z, nachher, ziel, weg, nachtHaelt, ferienUebertragen,
                ferien && !ferienUebertragen);
        }

        /// <summary>
        /// Überträgt Struktur, Zeitfenster und Werte des Kalenders, je nachdem, wie die
        /// Größen beschaffen sind.
        /// </summary>
        /// <param name="a">Der Arbeitsstand des Gebäudes; er wird mit dem Kalender fortgeschrieben.</param>
        /// <returns>
        /// Der Meldungstext (auch der der Rückfrage, der wird dann nicht angezeigt).
        /// </returns>
        private static string Kalenderteil(Konditionierungsarbeitsstand q, Konditionierungsort quelle,
            ref Konditionierungsarbeitsstand a, Konditionierungsort ziel, Uebertragungsteil teile,
            Uebertragungswerte werte, Uebertragungsweg weg)
        {
            // The three flags come from teile and are then adjusted by way: no time windows on
            // NurStruktur, and values forced on for cooling to heating. When none is left the
            // method returns null and a stays unchanged.
            bool struktur = (teile & Uebertragungsteil.Struktur) != 0;
            bool fenster = (teile & Uebertragungsteil.Zeitfenster) != 0;
            bool wert = (teile & Uebertragungsteil.Werte) != 0 && MitWerten(weg);

            // Auf dem reinen Strukturweg werden keine Zeitfenster übertragen.
            if (weg == Uebertragungsweg.NurStruktur)
            {
                fenster = false;
            }

            // Kühlung zu Heizung überträgt immer die umgerechneten Werte.
            if (weg == Uebertragungsweg.KuehlenZuHeizen)
            {
                wert = true;
            }

            if (!struktur && !fenster && !wert)
            {
                return null;
            }

            Konditionierungsgroesse zg = ziel.Groesse;
            Konditionierungsstand ze = a.Ebene(ziel.Zone);
            // altKal and herkunft are taken before any change. A null altKal means the target had
            // no calendar of its own, and the new calendar then gets Kalenderherkunft.Keine
            // instead of the old origin.
            Konditionierungskalender altKal = ze.Kalender(zg);
            Kalenderherkunft herkunft = ze.Herkunft(zg);

            // For the same quantity the copy path is taken without conversion, whichever parts are
            // requested.
            if (weg == Uebertragungsweg.GleicheGroesse)
            {
                return Kopie(q, quelle, ref a, ziel, struktur, fenster, wert);
            }

            // Values together with a calendar part go through a template. Werteinhalt converts the
            // source into the target quantity, and VorlageUebernehmen applies it with that
            // quantity's checks.
            if (wert && (struktur || fenster))
            {
                Ebenenergebnis quellinhalt = Werteinhalt(
                    q, quelle, zg, weg, werte);

                if (!quellinhalt.Ok)
                {
                    return quellinhalt.Meldung;
                }

                // Als Vorlage übernehmen: sie trägt die Prüf- und Geltungsregeln der
                // Größe mit.
                var vorlage = new Konditionierungsvorlage(0, null, zg, quellinhalt.Stand, false);
                Konditionierungsschritt schritt = Konditionierungsarbeit.VorlageUebernehmen(a, ziel, vorlage);

                // Returning here, before a is assigned, leaves the target state untouched; Einzeln
                // turns the returned text into a Rueckfrage row.
                if (schritt.Rueckfrage)
                {
                    return Rueckfragetext;
                }

                if (!schritt.Ok)
                {
                    return schritt.Meldung;
                }

                Konditionierungsstand neu = schritt.Stand.Ebene(ziel.Zone);

                // Was nicht übertragen wird, Zeitfenster oder Struktur, bleibt vom
                // bisherigen Kalender des Ziels stehen.
                Konditionierungskalender kruemel = neu.Kalender(zg);
                // With both structure and windows, the template's calendar is kept whole.
                // Otherwise Zusammensetzen mixes. With windows only, the template's base entry
                // stays and the target's own periods replace the template's. With structure only,
                // the target's base entry stays and the template's own periods are kept. If truegt
                // is null, the template's base entry stays, and with windows only no own periods
                // are taken.
                if (kruemel != null && !(struktur && fenster))
                {
                    Konditionierungskalender truegt = altKal ?? a.Ansichtskalender(zg, ziel.Zone);
                    kruemel = Zusammensetzen(kruemel,
                        fenster ? null : truegt?.Grundangabe,
                        struktur ? null : EigenePerioden(truegt));
                }

                // The new level takes the mixed calendar. herkunft is kept only when the target
                // already had a calendar of its own.
                a = schritt.Stand.MitEbene(ziel.Zone,
                    neu.MitKalender(zg, kruemel, altKal == null ? Kalenderherkunft.Keine : herkunft));

                return null;
            }

            // Werte ohne Kalender: nur die Zeilen werden gewechselt.
            if (wert)
            {
                // Values without structure or windows change only the values of the usage rows.
                // The target's times are kept (mitZeiten false), and the calendar stays as it is.
                Ebenenergebnis werteinhalt = Werteinhalt(q, quelle, zg, weg, werte);

                if (!werteinhalt.Ok)
                {
                    return werteinhalt.Meldung;
                }

                return Zeilen(ref a, ziel, werteinhalt.Stand, zg, mitWert: true, mitZeiten: false);
            }

            // Without values and off the copy path, only structure and windows are carried, mapped
            // through the source's occupancy rule.
            return Strukturweg(q, quelle, ref a, ziel, struktur, fenster);
        }

        /// <summary>
        /// Kopie ohne Umrechnung: Struktur, Zeitfenster und Werte werden übernommen
        /// oder einzeln zusammengesetzt.
        /// </summary>
        private static string Kopie(Konditionierungsarbeitsstand q, Konditionierungsort quelle,
            ref Konditionierungsarbeitsstand a, Konditionierungsort ziel,
            bool struktur, bool fenster, bool wert)
        {
            // Without values the copy uses the same mapping path as a transfer between different
            // quantities, so the source's values are not copied.
            if (!wert)
            {
                return Strukturweg(q, quelle, ref a, ziel, struktur, fenster);
            }

            Konditionierungsgroesse zg = ziel.Groesse;
            Konditionierungsstand quellinhalt = q.Ebene(quelle.Zone);

            // The rows are copied first: values in every case, times only when windows are
            // requested. A failing cell check returns before the calendar is touched.
            string fehler = Zeilen(ref a, ziel, quellinhalt, zg, mitWert: true, mitZeiten: fenster);

            if (fehler != null)
            {
                return fehler;
            }

            // The level is re-read after Zeilen because a now holds the updated level; the
            // calendar is put onto it so the row changes survive.
            Konditionierungsstand ze = a.Ebene(ziel.Zone);
            Konditionierungskalender quall = quellinhalt.Kalender(zg);
            Konditionierungskalender altKal = ze.Kalender(zg);

            if (!struktur && !fenster)
            {
                // Nur Werte: der Kalender bleibt unberührt.
                return null;
            }

            if (quall == null)
            {
                // Die Quelle hat keinen Kalender; mit Struktur und Zeitfenster entfällt
                // auch der des Ziels.
                if (struktur && fenster)
                {
                    // With structure and windows requested, the target's own calendar is removed
                    // as well. With only one of the two it stays as it was.
                    a = a.MitEbene(ziel.Zone, ze.MitKalender(zg, null, Kalenderherkunft.Keine));
                }

                return null;
            }

            // Ohne eigenen Kalender am Ziel gilt der der Ansicht.
            Konditionierungskalender truegt = altKal ?? a.Ansichtskalender(zg, ziel.Zone);

            try
            {
                // „Struktur“ trägt die eigenen Zeiträume der Quelle, sonst bleiben die
                // des Ziels.
                var kruemel = new List<Kalenderregel>();

                // Own periods come from the source when structure is requested, otherwise from
                // truegt, the target's own calendar or its view calendar.
                IEnumerable<Kalenderregel> eigen = struktur
                    ? EigenePerioden(quall) : EigenePerioden(truegt);
                kruemel.AddRange(eigen);

                // Die Matrixbereiche des Ziels bleiben, wo ihr Rang noch frei ist.
                var rang = new HashSet<int>(kruemel.Select(r => r.Rang));
                // The target's matrix ranges are added only where their rank is still free.
                // HashSet.Add is false for a taken rank, so the copied periods win. Example:
                // copied ranks 1 and 2 with target matrix ranges of rank 2 and 5 add only the
                // range of rank 5.
                if (altKal != null)
                {
                    kruemel.AddRange(altKal.Perioden.Where(r =>
                        Konditionierungsarbeit.IstMatrixbereich(r) && rang.Add(r.Rang)));
                }

                // With windows the base entry comes from the source. Otherwise it comes from
                // truegt, or from the source when truegt is null.
                Kalenderangabe grund = fenster
                    ? quall.Grundangabe                             // übernommen
                    : (truegt?.Grundangabe ?? quall.Grundangabe);   // beibehalten

                // A nominal value is kept only for quantities that have one, and only from the
                // target's previous own calendar; the source's nominal value is not taken.
                var neu = new Konditionierungskalender(zg, grund,
                    Konditionierungsgroessen.HatNennwert(zg) ? altKal?.Nennwert : null,
                    kruemel);

                a = a.MitEbene(ziel.Zone, ze.MitKalender(zg, neu,
                    altKal == null ? Kalenderherkunft.Keine : ze.Herkunft(zg)));

                return null;
            }
            catch (ArgumentException ex)
            {
                // Argument errors raised while building the calendar come back as messages.
                // Because a is assigned last in the try block, it is unchanged in that case.
                return ex.Message;
            }
        }

        /// <summary>
        /// Überträgt die Zeitstruktur der Quelle auf den Kalender des Ziels; die
        /// Belegtregel der Quelle bildet ihre Angaben auf Tag und Nacht des Ziels ab.
        /// Scheitert, wenn ein Zielkalender oder die Quellansicht fehlt.
        /// </summary>
        private static string Strukturweg(Konditionierungsarbeitsstand q, Konditionierungsort quelle,
            ref Konditionierungsarbeitsstand a, Konditionierungsort ziel, bool struktur, bool fenster)
        {
            Konditionierungsgroesse qg = quelle.Groesse;
            Konditionierungsgroesse zg = ziel.Groesse;
            // The source calendar is its own one, else the view calendar of the source zone.
            // Without either there is no time structure to carry, and a message is returned.
            Konditionierungskalender quallKal = q.Ebene(quelle.Zone).Kalender(qg) ?? q.Ansichtskalender(qg, quelle.Zone);

            if (quallKal == null)
            {
                return string.Format(CultureInfo.CurrentCulture,
                    Resource.KOND_MSG_ZEITSTRUKTUR_QUELLE, Konditionierungsgroessen.Kennwort(qg));
            }

            Vorgabematrix vorgabe = q.Matrix(quelle.Zone);
            // The occupancy rule decides, for each value or hour of the source, whether the target
            // gets its day cell or its night cell.
            Func<double, bool> belegt = Belegt(qg, vorgabe);

            // The target's own day and night cells become the values written into the mapped
            // calendar. The target keeps its levels, and only the timing follows the source.
            Matrixspalte ziespalte = a.Matrix(ziel.Zone).Spalte(zg);

            // Ohne belegten Tageswert gilt bei einer Größe mit Nennwert der Wert 1;
            // ohne belegten Nachtwert gilt der Tag.
            Matrixzelle tag = ziespalte.Tag.Belegt || !Konditionierungsgroessen.HatNennwert(zg)
                ? ziespalte.Tag
                : Matrixzelle.AusWert(1d);
            Matrixzelle nacht = ziespalte.Nacht.Belegt ? ziespalte.Nacht : tag;

            // For a quantity without a nominal value, an empty day cell is not replaced above and
            // ends here with a message.
            if (!tag.Belegt)
            {
                return string.Format(CultureInfo.CurrentCulture,
                    Resource.KOND_MSG_ZEITSTRUKTUR_WERT_FEHLT, Konditionierungsgroessen.Kennwort(zg));
            }

            Konditionierungsstand ze = a.Ebene(ziel.Zone);
            Konditionierungskalender altKal = ze.Kalender(zg);
            Konditionierungskalender truegt = altKal ?? a.Ansichtskalender(zg, ziel.Zone);

            // Without an own or view calendar at the target there is nothing to lay the structure
            // over.
            if (truegt == null)
            {
                return Resource.KOND_MSG_ZEITSTRUKTUR_ZIEL;
            }

            try
            {
                Kalenderangabe grundAlt = null;

                if (fenster)
                {
                    // Von Heizung, Kühlung und Anwesenheit auf Kühlung, Lüftung und
                    // Betriebsmittel übernimmt das Kalenderwerkzeug die Zeitstruktur;
                    // sonst wird die Grundangabe der Quelle abgebildet.
                    if ((qg == Konditionierungsgroesse.Heizsoll
                        || qg == Konditionierungsgroesse.Kuehlsoll
                        || qg == Konditionierungsgroesse.Personen)
                        && qg != zg
                        && (zg == Konditionierungsgroesse.Kuehlsoll
                            || zg == Konditionierungsgroesse.Lueftung
                            || zg == Konditionierungsgroesse.Geraete))
                    {
                        // The threshold comes from the cooling day cell for a cooling source, and
                        // from the heating day cell for a heating source and also for Personen. An
                        // empty or switched-off day cell gives no threshold.
                        Matrixzelle quelltag = qg == Konditionierungsgroesse.Kuehlsoll
                            ? vorgabe.Kuehlsoll.Tag
                            : vorgabe.Heizsoll.Tag;
                        double? schwelle = !quelltag.Belegt || quelltag.Aus
                            ? (double?)null
                            : quelltag.Wert;

                        // Only the base entry of the tool's calendar is used. Its periods are not
                        // taken; the source periods are mapped separately below.
                        Kalenderwerkzeuge.Werkzeugbefund befund = Kalenderwerkzeuge.ZeitstrukturUebernehmen(
                            truegt, Werkzeugquelle(qg), quallKal, schwelle, tag, nacht);

                        if (!befund.Ok)
                        {
                            return befund.Meldung;
                        }

                        grundAlt = befund.Kalender.Grundangabe;
                    }
                    else
                    {
                        // For all other pairs, the source base entry is mapped value by value or
                        // hour by hour onto the target's day and night cells.
                        grundAlt = Abbilden(quallKal.Grundangabe, belegt, tag, nacht);
                    }

                    // Das Ziel übernimmt die Zeitfenster der Zeilen der Quelle.
                    string fehler = Zeilen(ref a, ziel, q.Ebene(quelle.Zone),
                        zg, mitWert: false, mitZeiten: true, quellgroesse: qg);

                    if (fehler != null)
                    {
                        return fehler;
                    }

                    // The level is re-read because Zeilen replaced it in a. With mitWert false,
                    // Zeilen gives times only to target rows that already carry something, and it
                    // reads the source rows under the source quantity.
                    ze = a.Ebene(ziel.Zone);
                }

                // With structure, each own period of the source keeps its rank and dates and only
                // its entry is mapped. Without structure, null lets Zusammensetzen keep the
                // target's own periods.
                IReadOnlyList<Kalenderregel> perioden = struktur
                    ? EigenePerioden(quallKal).Select(r => MitAngabe(r, Abbilden(r.Angabe, belegt, tag, nacht))).ToList()
                    : null;

                // Die übernommenen Zeiträume liegen über denen des Ziels.
                Konditionierungskalender neu = Zusammensetzen(truegt, grundAlt,
                    perioden, behalten: true);

                // Same origin rule as in Kopie: a target without a calendar of its own gets
                // Kalenderherkunft.Keine.
                a = a.MitEbene(ziel.Zone, ze.MitKalender(zg, neu,
                    altKal == null ? Kalenderherkunft.Keine : ze.Herkunft(zg)));

                return null;
            }
            catch (ArgumentException ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Kopiert den Stand einer Zone auf andere Zonen; Ferien und Bestand der Ziele
        /// bleiben erhalten.
        /// </summary>
        public static Uebertragung Zonenkopie(Konditionierungsarbeitsstand stand, long quellzone,
            IReadOnlyCollection<long> zielzonen)
        {
            if (stand == null)
            {
                throw new ArgumentNullException("stand");
            }

            // A missing source zone does not throw; each target then gets a ZoneFehlt row.
            Konditionierungszone quelle = stand.Zone(quellzone);
            var zeilen = new List<Uebertragungszeile>();
            Konditionierungsarbeitsstand aktuell = stand;

            // A null list becomes empty, and the source zone itself and duplicates are dropped.
            // Example: source 2 with targets 3, 5, 5, 2 leaves zones 3 and 5.
            foreach (long zielzone in (zielzonen ?? Array.Empty<long>()).Where(z => z != quellzone).Distinct())
            {
                Konditionierungsort ziel = new Konditionierungsort(
                    Konditionierungsgroesse.Heizsoll, zielzone); // Stellvertreter für die Zeile
                Konditionierungszone zielzo = aktuell.Zone(zielzone);

                if (quelle == null || zielzo == null)
                {
                    // A missing zone yields one blocked row for the whole zone, while a copied
                    // zone yields one row per quantity.
                    zeilen.Add(new Uebertragungszeile(ziel, Uebertragungsweg.GleicheGroesse,
                        Uebertragungsbefund.Gesperrt, Sperrgrund.ZoneFehlt, "",
                        0, 0, 0, Array.Empty<string>(), false, false, false));

                    continue;
                }

                // Der Stand der Quelle, mit Ferien und Bestand des Ziels.
                Konditionierungsstand inhalt = quelle.Stand
                    .MitFerienliste(zielzo.Stand.Ferienliste)
                    .MitFeriennamen(zielzo.Stand.Feriennamen)
                    .MitBestand(zielzo.Stand.Bestand);

                // vor keeps the state before this zone, so the rows count only this zone's change,
                // while aktuell runs on across the zones.
                Konditionierungsarbeitsstand vor = aktuell;
                aktuell = aktuell.MitEbene(zielzone, inhalt);

                // One row per quantity in Konditionierungsgroessen.Alle, each compared on the
                // same-quantity way.
                foreach (Konditionierungsgroesse groesse in Konditionierungsgroessen.Alle)
                {
                    zeilen.Add(Zeile(vor, aktuell,
                        new Konditionierungsort(groesse, zielzone),
                        Uebertragungsweg.GleicheGroesse, false, false, false));
                }
            }

            return new Uebertragung(stand, aktuell, zeilen);
        }

        /// <summary>
        /// Übernimmt die Nutzungszeilen einer Größe in ein Raumnutzungsprofil: die Zeilen
        /// der Zielgröße werden ersetzt, alle anderen Zeilen des Profils bleiben. Ein
        /// ausgeliefertes Profil wird nicht überschrieben; ein neues Profil bekommt
        /// die Nummer 0 und gegebenenfalls den genannten Namen.
        /// </summary>
        /// <param name="teile">Die Teile — Kalender (Struktur/Zeitfenster) und Wert; nichts anderes.</param>
        public static Profiluebertragung NachProfil(Konditionierungsarbeitsstand quellstand,
            Konditionierungsort quelle, Raumnutzungsprofil ziel, Konditionierungsgroesse zielgroesse,
            Profilwahl wahl, Uebertragungsteil teile, Uebertragungswerte werte = null,
            string neuerName = null)
        {
            if (quellstand == null)
            {
                throw new ArgumentNullException("quellstand");
            }
            if (quelle == null)
            {
                throw new ArgumentNullException("quelle");
            }
            if (ziel == null)
            {
                throw new ArgumentNullException("ziel");
            }

            // The way is taken before any check, so that blocked results report it too.
            Uebertragungsweg weg = Weg(quelle.Groesse, zielgroesse);

            // Only overwriting is refused for a delivered profile; Profilwahl.Neu may still start
            // from it.
            if (wahl == Profilwahl.Ueberschreiben && ziel.Ausgeliefert)
            {
                // Das ausgelieferte Original bleibt unverändert.
                return Sperre(Sperrgrund.AusgeliefertesProfil);
            }

            if (quellstand.Ebene(quelle.Zone) == null)
            {
                return Sperre(Sperrgrund.ZoneFehlt);
            }

            // Only the Werte and Zeitfenster flags are read here. Windows are off on NurStruktur,
            // as in Kalenderteil.
            bool wert = (teile & Uebertragungsteil.Werte) != 0 && MitWerten(weg);
            bool fenster = (teile & Uebertragungsteil.Zeitfenster) != 0
                && weg != Uebertragungsweg.NurStruktur;

            // Kühlung zu Heizung braucht gültige Heizsollwerte und überträgt immer Werte.
            if (weg == Uebertragungsweg.KuehlenZuHeizen
                && Heizwertpruefung(werte) != null)
            {
                return Sperre(Sperrgrund.WerteFehlen, Heizwertpruefung(werte));
            }
            // On cooling to heating, values are forced on after the check, so that Werteinhalt
            // converts the values for this way.
            if (weg == Uebertragungsweg.KuehlenZuHeizen)
            {
                wert = true;
            }

            Konditionierungsstand quellinhalt;
            Konditionierungsgroesse quellgroesse = quelle.Groesse;

            if (wert)
            {
                // Converted content is keyed by the target quantity, so the rows are read under
                // zielgroesse from here on.
                Ebenenergebnis aufGroesse = Werteinhalt(quellstand, quelle, zielgroesse, weg, werte);

                if (!aufGroesse.Ok)
                {
                    return Sperre(Sperrgrund.Abgelehnt, aufGroesse.Meldung);
                }

                quellinhalt = aufGroesse.Stand;
                quellgroesse = zielgroesse;
            }
            else
            {
                // Without values the source level is used as it stands, and its rows are read
                // under the source quantity.
                quellinhalt = quellstand.Ebene(quelle.Zone);
            }

            // Erst die Zeilen des Profils mischen und prüfen.
            Konditionierungsstand mitGroesse = Konditionierungsstand.Aus(
                Kalendereigentuemer.Vorlage, null, ziel.Zeilen);
            // mitGroesse holds the profile's rows as a level and stays untouched for the
            // comparison at the end; gedreht collects the mixed cells.
            Konditionierungsstand gedreht = mitGroesse;

            foreach (string zeile in NUTZUNGSZEILEN)
            {
                Matrixzelle wtyp = mitGroesse.Vorgabe(zielgroesse, zeile);
                Matrixzelle von = quellinhalt.Vorgabe(quellgroesse, zeile);
                // Mischen returns null when neither values nor windows are requested; such rows
                // keep the profile's cell.
                Matrixzelle gemischt = Mischen(wtyp, von, wert, fenster);

                if (gemischt != null)
                {
                    // Each mixed cell is checked. The first failing row blocks the whole profile,
                    // and no profile is returned.
                    string fehler = Konditionierungsarbeit.Zellenpruefung(zielgroesse, zeile, gemischt);
                    if (fehler != null)
                    {
                        return Sperre(Sperrgrund.Abgelehnt, fehler);
                    }
                    gedreht = gedreht.MitVorgabe(zielgroesse, zeile, gemischt);
                }
            }

            // Dann das Profil: die Nutzungszeilen der Zielgröße werden ersetzt, die
            // übrigen Zeilen bleiben.
            var profil = ziel.Kopie();
            string kennwort = Konditionierungsgroessen.Kennwort(zielgroesse);

            // The profile keeps every row of other quantities and the non-usage rows of the target
            // quantity. Klon gives each kept row as a new object, so the result does not share
            // these rows with ziel.Zeilen.
            profil.Zeilen = ziel.Zeilen
                .Where(v => !string.Equals(v.Groesse, kennwort, StringComparison.Ordinal)
                    || !NUTZUNGSZEILEN.Contains(v.Zeile))
                .Select(Klon)
                .ToList();

            // The usage rows of the target quantity come from gedreht and therefore carry the
            // mixed cells.
            profil.Zeilen.AddRange(gedreht.Vorgabezeilen()
                .Where(v => string.Equals(v.Groesse, kennwort, StringComparison.Ordinal)
                    && NUTZUNGSZEILEN.Contains(v.Zeile)));

            // When overwriting, the result is OhneAenderung when gedreht equals the profile's own
            // rows, otherwise Ueberschrieben.
            if (!(wahl == Profilwahl.Neu))
            {
                return new Profiluebertragung(
                    mitGroesse.Gleich(gedreht, false) ? Uebertragungsbefund.OhneAenderung : Uebertragungsbefund.Ueberschrieben,
                    Sperrgrund.Keiner, "", wahl, weg, profil);
            }

            // Neu: das Original unverändert, eigene Nummer, gegebenenfalls der genannte
            // Name; nicht ausgeliefert.
            profil.Id = 0;
            // A new profile is not marked delivered, even when it was copied from a delivered one.
            // A blank name leaves the copied name in place.
            profil.Ausgeliefert = false;
            if (!string.IsNullOrWhiteSpace(neuerName))
            {
                profil.Bezeichner = neuerName.Trim();
            }

            return new Profiluebertragung(
                Uebertragungsbefund.Neu, Sperrgrund.Keiner, "", wahl, weg, profil);

            // Local helper for blocked results; it captures wahl and weg and carries no profile.
            Profiluebertragung Sperre(Sperrgrund grund, string meldung = null)
            {
                return new Profiluebertragung(Uebertragungsbefund.Gesperrt, grund, meldung ?? "",
                    wahl, weg, null);
            }
        }

        /// <summary>
        /// Übernimmt ein Raumnutzungsprofil als Vorlage für eine Größe in den Arbeitsstand.
        /// Die Zeilen des Profils bleiben unberührt.
        /// </summary>
        /// <returns>
        /// Der neue Arbeitsstand, oder <see langword="null"/> mit einer Meldung in
        /// <paramref name="meldung"/>.
        /// </returns>
        public static Konditionierungsarbeitsstand ProfilAlsQuelle(Konditionierungsarbeitsstand stand,
            Raumnutzungsprofil profil, Konditionierungsgroesse groesse, out string meldung)
        {
            if (stand == null)
            {
                throw new ArgumentNullException("stand");
            }
            if (profil == null)
            {
                throw new ArgumentNullException("profil");
            }

            // The message is built in advance because it serves two cases: when no template can be
            // generated, and when the takeover fails without a text of its own.
            string ohneKalender = string.Format(CultureInfo.CurrentCulture,
                Resource.KUE_MSG_PROFIL_OHNE_KALENDER,
                profil.Bezeichner ?? "", Konditionierungsgroessen.Kennwort(groesse));

            meldung = "";

            Raumnutzungsgroesse erzeugt = Raumnutzungsgenerator.Erzeugen(profil, groesse);
            if (erzeugt.Vorlage == null)
            {
                meldung = ohneKalender;
                return null;
            }

            // The generated template is taken over at a place without a zone.
            Konditionierungsschritt schritt = Konditionierungsarbeit.VorlageUebernehmen(stand,
                new Konditionierungsort(groesse, null), erzeugt.Vorlage);
            // A question from the takeover counts as failure here. No state is returned, and
            // meldung carries the takeover's text or the fallback.
            if (!schritt.Ok || schritt.Rueckfrage
                || schritt.Stand == null)
            {
                meldung = schritt.Meldung.Length > 0
                    ? schritt.Meldung : ohneKalender;
                return null;
            }
            return schritt.Stand;
        }

        // ------------------------------------------------------------------
        // Werte
        // ------------------------------------------------------------------

        /// <summary>
        /// Der Inhalt der Quelle als Vorlage, auf die Zielgröße umgesetzt.
        /// </summary>
        private static Ebenenergebnis Werteinhalt(Konditionierungsarbeitsstand q,
            Konditionierungsort quelle, Konditionierungsgroesse zg, Uebertragungsweg weg,
            Uebertragungswerte werte)
        {
            // The source is first turned into a template level; a failure there is passed on
            // unchanged.
            Ebenenergebnis vorlage = Konditionierungsarbeit.AlsVorlage(q, quelle);
            if (!vorlage.Ok)
            {
                return vorlage;
            }

            switch (weg)
            {
                case Uebertragungsweg.GleicheGroesse:
                    return vorlage;

                case Uebertragungsweg.HeizenZuKuehlen:
                    // Heating to cooling passes the NaN of AbsenkungKuehlen as set-back, while the
                    // GeraetePersonen way passes Absenkung(werte).
                    return Vorlagenkopierregel.Umsetzen(vorlage.Stand, quelle.Groesse, zg,
                        Komfort(werte), AbsenkungKuehlen);

                case Uebertragungsweg.GeraetePersonen:
                    return Vorlagenkopierregel.Umsetzen(vorlage.Stand, quelle.Groesse, zg,
                        Komfort(werte), Absenkung(werte));

                case Uebertragungsweg.KuehlenZuHeizen:
                    return KuehlenZuHeizen(vorlage.Stand, werte);

                default:
                    // Zeitstruktur and NurStruktur have no conversion. The result is a failure
                    // carrying the message of Richtungspruefung, or an empty text.
                    return Ebenenergebnis.Fehler(
                        Vorlagenkopierregel.Richtungspruefung(quelle.Groesse, zg) ?? "");
            }
        }

        private static double? Komfort(Uebertragungswerte werte)
        {
            // Falls back to 26 when werte is null or carries no Komfort.
            return werte?.Komfort ?? 26d;
        }

        private static double? Absenkung(Uebertragungswerte werte)
        {
            // Unlike Komfort, the fallback 28 applies only when werte itself is null; a given
            // werte with no Absenkung yields null.
            return werte == null ? 28d : werte.Absenkung;
        }

        private static double? AbsenkungKuehlen
        {
            // Every read returns NaN. It is handed to Vorlagenkopierregel.Pruefen and Umsetzen as
            // the set-back on the heating-to-cooling way.
            get { return double.NaN; }
        }

        /// <summary>
        /// Prüft Komfort- und Absenksollwert für die Heizung.
        /// </summary>
        /// <returns>Die Fehlermeldung, oder <see langword="null"/>.</returns>
        private static string Heizwertpruefung(Uebertragungswerte werte)
        {
            Konditionierungsgroesse heizung = Konditionierungsgroesse.Heizsoll;

            // A missing, NaN or infinite comfort value produces the same message.
            if (werte == null || !werte.Komfort.HasValue || !double.IsFinite(werte.Komfort.Value))
            {
                return Resource.KOND_MSG_KOMFORTSOLLWERT_FEHLT;
            }

            double komfort = werte.Komfort.Value;
            if (!Konditionierungsgroessen.ImBereich(heizung, komfort))
            {
                return string.Format(CultureInfo.CurrentCulture, Resource.KOND_MSG_WERT_AUSSERHALB,
                    Zahl(komfort), Konditionierungsgroessen.Bereichstext(heizung));
            }

            // double.IsInfinity is false for NaN, so a NaN set-back passes here and is accepted
            // just below.
            if (!werte.Absenkung.HasValue || double.IsInfinity(werte.Absenkung.Value))
            {
                return Resource.KOND_MSG_ABSENKSOLLWERT_FEHLT;
            }

            double absenk = werte.Absenkung.Value;

            // Ohne Absenkwert wird abgeschaltet.
            if (double.IsNaN(absenk))
            {
                return null;
            }

            if (!Konditionierungsgroessen.ImBereich(heizung, absenk))
            {
                return string.Format(CultureInfo.CurrentCulture, Resource.KOND_MSG_WERT_AUSSERHALB,
                    Zahl(absenk), Konditionierungsgroessen.Bereichstext(heizung));
            }

            // Example: a comfort value of 20 with a set-back of 20.0000000005 passes within the
            // tolerance; a set-back of 21 fails.
            return absenk > komfort + TOLERANZ
                ? Resource.KOND_MSG_ABSENKSOLLWERT_FEHLT
                : null;
        }

        /// <summary>
        /// Rechnet einen Kühlinhalt in einen Heizinhalt um: Kühlwerte bis zum Tageswert
        /// werden zum Komfortsollwert, höhere zum Absenksollwert.
        /// </summary>
        private static Ebenenergebnis KuehlenZuHeizen(Konditionierungsstand inhalt, Uebertragungswerte werte)
        {
            // Checked again here, so this conversion never runs with invalid values; past this
            // point werte, Komfort and Absenkung are all set.
            string fehler = Heizwertpruefung(werte);
            if (fehler != null)
            {
                return Ebenenergebnis.Fehler(fehler);
            }

            Konditionierungsgroesse kuehlung = Konditionierungsgroesse.Kuehlsoll;
            Konditionierungsgroesse heizung = Konditionierungsgroesse.Heizsoll;

            // The cooling day value splits the cooling values: values up to it become comfort,
            // values above it become set-back.
            double tagwert = Kuehltagwert(inhalt);
            double komfort = werte.Komfort.Value;
            double absenk = werte.Absenkung.Value;

            // The heating content starts as an empty template level; rows of the cooling content
            // that carry nothing stay empty there.
            Konditionierungsstand heizinhalt = Konditionierungsstand.Leer(Kalendereigentuemer.Vorlage, null);

            foreach (string zeile in NUTZUNGSZEILEN)
            {
                Matrixzelle kuehl = inhalt.Vorgabe(kuehlung, zeile);
                if (!Konditionierungsstand.Traegt(kuehl))
                {
                    continue;
                }

                Matrixzelle heiz;
                // Switched-off cells stay off and times-only cells stay times-only, with Von and
                // Bis kept. The condition fields of the cooling cell are not carried over.
                if (kuehl.Aus)
                {
                    heiz = Matrixzelle.Abgeschaltet(kuehl.Von, kuehl.Bis, null, null);
                }
                else if (!kuehl.Belegt)
                {
                    heiz = Matrixzelle.NurZeiten(kuehl.Von, kuehl.Bis, null, null);
                }
                else
                {
                    // Example: with a cooling day value of 24, comfort 21 and set-back 17, a
                    // cooling cell of 24 becomes 21 and one of 28 becomes 17. With a NaN set-back
                    // the 28 cell is switched off instead.
                    double wert = Heizwert(kuehl.Wert);
                    heiz = double.IsNaN(wert)
                        ? Matrixzelle.Abgeschaltet(kuehl.Von, kuehl.Bis, null, null)
                        : Matrixzelle.AusWert(wert, kuehl.Von, kuehl.Bis, null, null);
                }

                string zellenfehler = Konditionierungsarbeit.Zellenpruefung(heizung, zeile, heiz);
                if (zellenfehler != null)
                {
                    return Ebenenergebnis.Fehler(zellenfehler);
                }

                heizinhalt = heizinhalt.MitVorgabe(heizung, zeile, heiz);
            }

            // Without a cooling calendar, the converted rows are the whole result.
            Konditionierungskalender kalender = inhalt.Kalender(kuehlung);
            if (kalender == null)
            {
                return Ebenenergebnis.Gut(heizinhalt);
            }

            try
            {
                // Own periods keep their ranks and dates and get converted entries. Matrix ranges
                // are left out, and the new calendar has no nominal value.
                List<Kalenderregel> perioden = EigenePerioden(kalender)
                    .Select(r => MitAngabe(r, Heizangabe(r.Angabe)))
                    .ToList();

                return Ebenenergebnis.Gut(heizinhalt.MitKalender(heizung,
                    new Konditionierungskalender(heizung, Heizangabe(kalender.Grundangabe), null, perioden),
                    Kalenderherkunft.Keine));
            }
            catch (ArgumentException ex)
            {
                return Ebenenergebnis.Fehler(ex.Message);
            }

            // A non-finite cooling value becomes NaN and is therefore switched off. When tagwert
            // itself is not finite, every finite value becomes comfort.
            double Heizwert(double kuehlwert)
            {
                if (!double.IsFinite(kuehlwert))
                {
                    return double.NaN;
                }

                return !double.IsFinite(tagwert) || !(kuehlwert > tagwert + TOLERANZ)
                    ? komfort
                    : absenk;
            }

            Kalenderangabe Heizangabe(Kalenderangabe angabe)
            {
                switch (angabe.Art)
                {
                    case Angabeart.Wert:
                        double wert = Heizwert(angabe.Wert);
                        return double.IsNaN(wert)
                            ? Kalenderangabe.Abgeschaltet
                            : Kalenderangabe.AusWert(wert);

                    case Angabeart.Woche:
                        // The same conversion is applied to each hour of the week; NaN hours come
                        // back as NaN from Heizwert.
                        double[] woche = new double[168];
                        for (int i = 0; i < woche.Length; i++)
                        {
                            woche[i] = Heizwert(angabe.Woche[i]);
                        }
                        return Kalenderangabe.AusWoche(woche);

                    default:
                        // Other kinds of entry are taken over unchanged.
                        return angabe;
                }
            }
        }

        /// <summary>
        /// Der Tageswert der Kühlung, ersatzweise der kleinste Kühlwert der Zeilen und
        /// des Kalenders.
        /// </summary>
        private static double Kuehltagwert(Konditionierungsstand inhalt)
        {
            Konditionierungsgroesse kuehlung = Konditionierungsgroesse.Kuehlsoll;

            // The day row wins when it is occupied, not switched off and finite.
            Matrixzelle tag = inhalt.Vorgabe(kuehlung, "TAG");
            if (tag.Belegt && !tag.Aus && double.IsFinite(tag.Wert))
            {
                return tag.Wert;
            }

            // NaN marks that nothing has been found yet, and it is returned when no finite value
            // exists. Only the usage rows and the calendar's base entry are scanned, not its
            // periods. Example: an empty day row with night 28 and weekend 26 gives 26.
            double min = double.NaN;

            void Nehmen(double wert)
            {
                if (double.IsFinite(wert) && (double.IsNaN(min) || wert < min))
                {
                    min = wert;
                }
            }

            foreach (string zeile in NUTZUNGSZEILEN)
            {
                Matrixzelle zelle = inhalt.Vorgabe(kuehlung, zeile);
                if (zelle.Belegt && !zelle.Aus)
                {
                    Nehmen(zelle.Wert);
                }
            }

            Konditionierungskalender kalender = inhalt.Kalender(kuehlung);
            if (kalender != null)
            {
                if (kalender.Grundangabe.Art == Angabeart.Wert)
                {
                    Nehmen(kalender.Grundangabe.Wert);
                }
                else if (kalender.Grundangabe.Art == Angabeart.Woche)
                {
                    foreach (double wert in kalender.Grundangabe.Woche)
                    {
                        Nehmen(wert);
                    }
                }
            }

            return min;
        }

        // ------------------------------------------------------------------
        // Zeitstrukturübertragung
        // ------------------------------------------------------------------

        /// <summary>
        /// Die Belegtregel der Quellgröße: wann eine Angabe der Quelle als belegt gilt.
        /// Für Heizung und Lüftung ist das der Tageswert als Schwelle, ohne ihn jeder
        /// positive Wert; für die Kühlung die Regel des Kalenderwerkzeugs; sonst jeder
        /// positive Wert.
        /// </summary>
        private static Func<double, bool> Belegt(
            Konditionierungsgroesse quelle, Vorgabematrix matrix)
        {
            // The threshold is the source's own day value; it is NaN when that cell is empty or
            // switched off.
            Matrixzelle z = matrix.Spalte(quelle).Tag;
            double schwelle =
                z.Belegt && !z.Aus ? z.Wert : double.NaN;

            switch (quelle)
            {
                case Konditionierungsgroesse.Heizsoll:
                case Konditionierungsgroesse.Lueftung:
                    // Non-finite values never count as occupied. With a threshold the comparison
                    // is left to Rechenrand.SchwelleErreicht; without one, any positive value
                    // counts.
                    return q => double.IsFinite(q)
                        && (double.IsFinite(schwelle)
                            ? Rechenrand.SchwelleErreicht(q, schwelle)
                            : q > 0d);

                case Konditionierungsgroesse.Kuehlsoll:
                    // Cooling hands the threshold, or null, to the calendar tool's rule with
                    // WieKuehlung, the same reading that Werkzeugquelle selects for a cooling
                    // source.
                    return Kalenderwerkzeuge.Belegtregel(
                        Zeitstrukturquelle.WieKuehlung,
                        double.IsFinite(schwelle) ? (double?)schwelle : null);

                default:
                    // Anwesenheit, Personen, Geräte: die Stunde zählt, wenn ihr Wert positiv ist.
                    return q => double.IsFinite(q) && q > 0d;
            }
        }

        /// <summary>
        /// Die Art, in der das Kalenderwerkzeug die Zeitstruktur einer Quellgröße liest.
        /// </summary>
        private static Zeitstrukturquelle Werkzeugquelle(Konditionierungsgroesse groesse)
        {
            // Heating and cooling each have their own reading; every other quantity is read like
            // attendance.
            switch (groesse)
            {
                case Konditionierungsgroesse.Kuehlsoll:
                    return Zeitstrukturquelle.WieKuehlung;
                case Konditionierungsgroesse.Heizsoll:
                    return Zeitstrukturquelle.WieHeizung;
                default:
                    return Zeitstrukturquelle.WieAnwesenheit;
            }
        }

        private static Kalenderangabe Angabe(Matrixzelle z)
        {
            // Switched-off cells become a switched-off entry and all others their Wert; Belegt is
            // not looked at here.
            return z.Aus
                ? Kalenderangabe.Abgeschaltet
                : Kalenderangabe.AusWert(z.Wert);
        }

        /// <summary>
        /// Bildet eine Angabe auf Tag und Nacht ab.
        /// <list type="bullet">
        /// <item><description>
        /// <b>Wert:</b> der Wert von Tag oder Nacht, je nachdem, ob die Angabe belegt ist.
        /// </description></item>
        /// <item><description>
        /// <b>Woche:</b> jede Stunde einzeln ebenso.
        /// </description></item>
        /// </list>
        /// </summary>
        private static Kalenderangabe Abbilden(Kalenderangabe a,
            Func<double, bool> belegt, Matrixzelle tag, Matrixzelle nacht)
        {
            // Example with the default rule: a Personen source with base value 0 is not occupied,
            // so the target's night cell is written; a value of 5 writes the day cell.
            switch (a.Art)
            {
                case Angabeart.Wert:
                    return Angabe(belegt(a.Wert) ? tag : nacht);

                case Angabeart.Woche:
                    // One entry for each hour of the week, 7 × 24.
                    double[] woche = new double[168];
                    for (int i = 0; i < woche.Length; i++)
                    {
                        Matrixzelle z = belegt(a.Woche[i]) ? tag : nacht;
                        // A switched-off cell is written as NaN in the week, matching Heizangabe,
                        // which turns a NaN value into a switched-off entry.
                        woche[i] = z.Aus ? double.NaN : z.Wert;
                    }
                    return Kalenderangabe.AusWoche(woche);

                default:
                    return a;
            }
        }

        /// <summary>
        /// Die Zeiträume eines Kalenders ohne die Matrixbereiche.
        /// </summary>
        private static IReadOnlyList<Kalenderregel> EigenePerioden(Konditionierungskalender kalender)
        {
            // A null calendar gives an empty list; otherwise a new list without the matrix ranges,
            // in the calendar's order.
            if (kalender == null)
            {
                return Array.Empty<Kalenderregel>();
            }

            return kalender.Perioden
                .Where(r => !Konditionierungsarbeit.IstMatrixbereich(r))
                .ToList();
        }

        /// <summary>
        /// Setzt einen Kalender aus der Basis, einer Grundangabe und eigenen Zeiträumen
        /// zusammen. Die Matrixbereiche der Basis bleiben; mit <paramref name="behalten"/>
        /// bleiben auch ihre übrigen Zeiträume, und die neuen liegen darüber.
        /// </summary>
        private static Konditionierungskalender Zusammensetzen(Konditionierungskalender basis,
            Kalenderangabe grund, IReadOnlyList<Kalenderregel> perioden, bool behalten = false)
        {
            // Rank decides membership: the first rule with a given rank wins, and the own periods
            // are added before the basis rules. Example: without behalten, new ranks 1 and 3 with
            // basis matrix ranges 3 and 7 give the new 1 and 3 plus the range of rank 7.
            var mitgliedsregeln = new List<Kalenderregel>();
            var rang = new HashSet<int>();

            if (behalten && perioden != null)
            {
                // With behalten, the new periods are first moved above the basis ranks where that
                // is possible.
                perioden = Oberhalb(perioden, basis);
            }

            foreach (Kalenderregel r in perioden ?? EigenePerioden(basis))
            {
                if (rang.Add(r.Rang))
                {
                    mitgliedsregeln.Add(r);
                }
            }

            foreach (Kalenderregel r in basis.Perioden)
            {
                // Without behalten, or when perioden is null, only the basis matrix ranges are
                // added here. With behalten and new periods, every basis rule whose rank is free
                // is added.
                if (Konditionierungsarbeit.IstMatrixbereich(r)
                    || (behalten && perioden != null))
                {
                    if (rang.Add(r.Rang))
                    {
                        mitgliedsregeln.Add(r);
                    }
                }
            }

            // A null grund keeps the basis base entry; quantity and nominal value come from the
            // basis.
            return new Konditionierungskalender(basis.Groesse, grund ?? basis.Grundangabe,
                basis.Nennwert, mitgliedsregeln);
        }

        /// <summary>
        /// Verschiebt die Ränge neuer Zeiträume über die der Basis, wenn sie sich
        /// überschneiden und der Rang 999 nicht überschritten wird.
        /// </summary>
        private static IReadOnlyList<Kalenderregel> Oberhalb(
            IReadOnlyList<Kalenderregel> frisch, Konditionierungskalender basis)
        {
            IReadOnlyList<Kalenderregel> alt = EigenePerioden(basis);
            // Nothing moves when either side is empty or no rank collides.
            if (frisch.Count == 0 || alt.Count == 0
                || !frisch.Any(n => alt.Any(r => r.Rang == n.Rang)))
            {
                return frisch;
            }

            // Example: basis ranks 1 to 4 and new ranks 1 to 3 give an offset of 4 − 1 + 1 = 4, so
            // the new ranks become 5 to 7. If the top shifted rank would pass 999, the periods
            // stay unshifted; Zusammensetzen then keeps them over the colliding basis rules
            // because they are added first.
            int versatz = alt.Max(r => r.Rang) - frisch.Min(r => r.Rang) + 1;
            if (frisch.Max(r => r.Rang) + versatz > 999)
            {
                return frisch;
            }
            // Holiday rules and date periods are rebuilt with the shifted rank and all other
            // fields unchanged.
            return frisch.Select(r => r.IstFeiertag
                ? Kalenderregel.Feiertag(r.Rang + versatz, r.Bezeichner, r.Feiertagsregel, r.Angabe)
                : Kalenderregel.Zeitraum(r.Rang + versatz, r.Art, r.Bezeichner, r.Beginn, r.Ende, r.Angabe))
                .ToList();
        }

        private static Kalenderregel MitAngabe(Kalenderregel r, Kalenderangabe angabe)
        {
            // Rebuilds the rule with a new entry, keeping rank, kind, name, and dates or holiday
            // rule.
            return r.IstFeiertag
                ? Kalenderregel.Feiertag(r.Rang, r.Bezeichner, r.Feiertagsregel, angabe)
                : Kalenderregel.Zeitraum(r.Rang, r.Art, r.Bezeichner, r.Beginn, r.Ende, angabe);
        }

        // ------------------------------------------------------------------
        // Mischen der einzelnen Felder
        // ------------------------------------------------------------------

        /// <summary>
        /// Werte aus der Quelle, Zeiten aus dem Ziel, oder umgekehrt; weder noch:
        /// kein Tausch.
        /// </summary>
        /// <returns>
        /// Die neue Matrixzelle, oder <see langword="null"/>, wenn nichts zu mischen ist.
        /// </returns>
        private static Matrixzelle Mischen(Matrixzelle alt, Matrixzelle quelle, bool wert, bool zeiten)
        {
            // Value, switch-off state and the two condition fields come from the value cell, while
            // Von and Bis come from the time cell. With values only, for example, the source's
            // value arrives together with the target's times.
            if (!wert && !zeiten)
            {
                return null;
            }

            Matrixzelle wertvoll = wert ? quelle : alt;
            Matrixzelle zeitig = zeiten ? quelle : alt;

            if (wert && zeiten)
            {
                // With both parts requested, the source cell is taken whole, or an empty cell when
                // it carries nothing.
                return Konditionierungsstand.Traegt(quelle) ? quelle : Matrixzelle.Leer;
            }

            // A value cell that carries nothing, combined with a time cell that has neither Von
            // nor Bis, gives an empty cell.
            if (!Konditionierungsstand.Traegt(wertvoll) && zeitig.Von == null && zeitig.Bis == null)
            {
                return Matrixzelle.Leer;
            }

            if (wertvoll.Aus)
            {
                return Matrixzelle.Abgeschaltet(zeitig.Von, zeitig.Bis,
                    wertvoll.BedingtK, wertvoll.HeizsollwertBedingung);
            }

            if (!wertvoll.Belegt)
            {
                return Matrixzelle.NurZeiten(zeitig.Von, zeitig.Bis,
                    wertvoll.BedingtK, wertvoll.HeizsollwertBedingung);
            }

            return Matrixzelle.AusWert(wertvoll.Wert, zeitig.Von, zeitig.Bis,
                wertvoll.BedingtK, wertvoll.HeizsollwertBedingung);
        }

        // ------------------------------------------------------------------
        // Zeilenwerkzeuge
        // ------------------------------------------------------------------

        /// <summary>
        /// Mischt die Nutzungszeilen des Inhalts in die Zeilen des Ziels und prüft jede
        /// geänderte Zelle.
        /// </summary>
        /// <returns>Die Fehlermeldung, oder <see langword="null"/>.</returns>
        private static string Zeilen(ref Konditionierungsarbeitsstand a,
            Konditionierungsort ziel,
            Konditionierungsstand inhalt, Konditionierungsgroesse inhaltsgroesse,
            bool mitWert, bool mitZeiten, Konditionierungsgroesse? quellgroesse = null)
        {
            Konditionierungsgroesse zg = ziel.Groesse;
            // The content's rows are read under quellgroesse when it is given, else under
            // inhaltsgroesse; Strukturweg passes the source quantity here.
            Konditionierungsgroesse qg = quellgroesse ?? inhaltsgroesse;
            Konditionierungsstand ze = a.Ebene(ziel.Zone);

            foreach (string zeile in NUTZUNGSZEILEN)
            {
                Matrixzelle altZ = ze.Vorgabe(zg, zeile);

                // Auf der Lüftung bleibt ein Nachtwert mit Bedingungswert stehen.
                if (zeile == "NACHT" && zg == Konditionierungsgroesse.Lueftung
                    && altZ.BedingtK != null)
                {
                    continue;
                }

                Matrixzelle von = inhalt.Vorgabe(qg, zeile);

                // Without values, a target row that carries nothing stays empty, so times are laid
                // only onto rows that already exist.
                if (!mitWert && !Konditionierungsstand.Traegt(altZ))
                {
                    continue;
                }

                Matrixzelle gemischt = Mischen(altZ, von, mitWert, mitZeiten);

                // Unchanged cells are skipped, so only real changes reach the check and the level.
                if (gemischt == null || Kalendervergleich.ZelleGleich(altZ, gemischt))
                {
                    continue;
                }

                // Empty results are written without a check.
                if (Konditionierungsstand.Traegt(gemischt))
                {
                    string fehler = Konditionierungsarbeit.Zellenpruefung(zg, zeile, gemischt);
                    if (fehler != null)
                    {
                        return fehler;
                    }
                }

                ze = ze.MitVorgabe(zg, zeile, gemischt);
            }

            // a is assigned once, at the end; on an early error return it remains as it was passed
            // in.
            a = a.MitEbene(ziel.Zone, ze);
            return null;
        }

        // ------------------------------------------------------------------
        // Gesamtangabe, Ferien
        // ------------------------------------------------------------------

        /// <summary>
        /// Ob der Bestand am Ort des Ziels eine Gesamtangabe trägt.
        /// </summary>
        private static bool Gesamtangabe(Konditionierungsarbeitsstand stand, Konditionierungsort ort)
        {
            // A place without a zone, or one whose zone is unknown, is judged by the building's
            // Bestand; a zone is judged by its resolved Bestand.
            Konditionierungszone zone = ort.Zone != null ? stand.Zone(ort.Zone.Value) : null;

            return Konditionierungsarbeit.Gesamtangabe(zone == null
                ? stand.Gebaeude.Bestand : stand.AufgeloesterBestand(zone));
        }

        /// <summary>
        /// Ob die Ferien auf das Ziel übertragen werden dürfen.
        /// </summary>
        private static bool FerienErlaubt(Konditionierungsarbeitsstand q,
            Konditionierungsort quelle, Konditionierungsarbeitsstand z, Konditionierungsort ziel,
            bool gleichesGebaeude)
        {
            // Example: in another building, holidays are always carried. In the same building they
            // are not carried onto the source zone or onto a place without a zone, and onto
            // another zone only when that level already has holiday data of its own.
            if (!gleichesGebaeude)
            {
                return true;
            }

            if (ziel.Zone == quelle.Zone || ziel.Zone == null)
            {
                return false;
            }

            return EigeneFerien(z.Ebene(ziel.Zone));
        }

        /// <summary>
        /// Ein Stand hat <i>eigene</i> Feriendaten, wenn er eine Ferienliste oder im
        /// Bestand mindestens einen vollständigen Ferienzeitraum trägt.
        /// </summary>
        public static bool EigeneFerien(Konditionierungsstand e)
        {
            if (e == null)
            {
                return false;
            }
            // Only the first four slots of the Bestand count, and each needs both begin and end.
            // Example: begin 120 with end 0 in a slot is incomplete.
            if (e.Ferienliste.Count > 0)
            {
                return true;
            }
            Matrixeingang b = e.Bestand;
            for (int i = 0; i < 4; i++)
            {
                if (Gesetzt(b.Ferienbeginn[i]) && Gesetzt(b.Ferienende[i]))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool Gesetzt(double tag)
        {
            // Day numbers strictly between 0 and 366 count as set.
            return tag > 0d && tag < 366d;
        }

        /// <summary>
        /// Übernimmt Ferienzeiträume, Ferienliste und Feriennamen der Quelle.
        /// </summary>
        private static Konditionierungsstand FerienUebernehmen(Konditionierungsstand ziel,
            Konditionierungsstand quelle)
        {
            Matrixeingang b = quelle.Bestand;

            // The first four begin and end slots are copied inside the MitBestand callback; the
            // source's Ferienliste and Feriennamen then replace the target's.
            return ziel.MitBestand(x =>
            {
                Array.Copy(b.Ferienbeginn, x.Ferienbeginn, 4);
                Array.Copy(b.Ferienende, x.Ferienende, 4);
            }).MitFerienliste(quelle.Ferienliste).MitFeriennamen(quelle.Feriennamen);
        }

        // ------------------------------------------------------------------
        // Ergebniszeile
        // ------------------------------------------------------------------

        private static Uebertragungszeile Gesperrt(Sperrgrund grund, Konditionierungsort ziel,
            Uebertragungsweg weg, string meldung = null)
        {
            // A blocked row carries no counts, no kept period names and no flags.
            return new Uebertragungszeile(ziel, weg, Uebertragungsbefund.Gesperrt, grund,
                meldung ?? "", 0, 0, 0, Array.Empty<string>(), false, false, false);
        }

        private static Uebertragungszeile Zeile(Konditionierungsarbeitsstand vorher,
            Konditionierungsarbeitsstand nachher, Konditionierungsort ort, Uebertragungsweg weg,
            bool nachtBleibt, bool ferien, bool ferienAbgelehnt)
        {
            Konditionierungsstand ev = vorher.Ebene(ort.Zone);
            Konditionierungsstand en = nachher.Ebene(ort.Zone);
            Konditionierungsgroesse g = ort.Groesse;

            // Both view calendars are evaluated into hourly arrays, which are read below as 365
            // days × 24 hours.
            double[] ja = vorher.Ansichtskalender(g, ort.Zone)?.Auswerten(vorher.Kalender);
            double[] ne = nachher.Ansichtskalender(g, ort.Zone)?.Auswerten(nachher.Kalender);

            int tagTage = 0;
            int tagStunden = 0;
            // With no calendar either before or after, both counts stay 0.
            if (ja != null || ne != null)
            {
                for (int i = 0; i < 365; i++)
                {
                    int st = 0;
                    for (int h = 0; h < 24; h++)
                    {
                        double f = ja == null ? double.NaN : ja[i * 24 + h];
                        double s = ne == null ? double.NaN : ne[i * 24 + h];

                        // An hour empty on both sides counts as equal. NaN on one side only makes
                        // the difference NaN, so the test below fails and the hour counts as
                        // changed. Example: 3 changed hours on one day add 3 to tagStunden and 1
                        // to tagTage.
                        if (double.IsNaN(f) && double.IsNaN(s))
                        {
                            continue;
                        }

                        if (!(Math.Abs(f - s) <= TOLERANZ))
                        {
                            st++;
                        }
                    }

                    tagStunden += st;

                    if (st > 0)
                    {
                        tagTage++;
                    }
                }
            }

            // Tage, deren Tagtyp sich ändert.
            int typVerwech = 0;
            // Counts the days whose day type differs between the day-type pictures before and
            // after.
            Tagtypbild tBild = Tagtypbild.Bilden(vorher, ort);
            Tagtypbild nBild = Tagtypbild.Bilden(nachher, ort);
            for (int i = 0; i < tBild.Tage.Count; i++)
            {
                typVerwech += tBild.Tage[i].Art == nBild.Tage[i].Art ? 0 : 1;
            }

            // Eigene Zeiträume des bisherigen Kalenders, die unverändert im neuen stehen.
            var wir = new List<string>();
            Konditionierungskalender cvor = ev.Kalender(g);
            Konditionierungskalender cnach = en.Kalender(g);
            if (cvor != null && cnach != null)
            {
                foreach (Kalenderregel r in EigenePerioden(cvor))
                {
                    bool imZiel = cnach.Perioden.Any(n => Kalendervergleich.RegelGleich(n, r));
                    if (imZiel)
                    {
                        // Unnamed periods are listed by their rank, formatted by Zahl.
                        wir.Add(string.IsNullOrWhiteSpace(r.Bezeichner) ? Zahl(r.Rang) : r.Bezeichner);
                    }
                }
            }

            Uebertragungsbefund ver;
            // Three tests mark a change: the calendar differs, any row of DbWerte.KOND_ZEILEN
            // differs, or holidays were carried and the levels differ.
            if (!Kalendervergleich.KalenderGleich(cvor, cnach)
                || !DbWerte.KOND_ZEILEN.All(z => Kalendervergleich.ZelleGleich(ev.Vorgabe(g, z), en.Vorgabe(g, z)))
                || (ferien && !ev.Gleich(en, true)))
            {
                // A change counts as Neu only when a calendar appears where there was none. Every
                // other change is Ueberschrieben, including changed rows with no calendar on
                // either side.
                ver = ((cvor != null) || (cnach == null))
                    ? Uebertragungsbefund.Ueberschrieben : Uebertragungsbefund.Neu;
            }
            else
            {
                ver = Uebertragungsbefund.OhneAenderung;
            }

            return new Uebertragungszeile(ort, weg, ver, Sperrgrund.Keiner, "", tagTage,
                tagStunden, typVerwech, wir, nachtBleibt, ferien, ferienAbgelehnt);
        }

        private static Vorgabezeile Klon(Vorgabezeile v)
        {
            // Field-by-field copy, so the new profile holds its own row objects.
            return new Vorgabezeile
            {
                Groesse = v.Groesse,
                Zeile = v.Zeile,
                Wert = v.Wert,
                Aus = v.Aus,
                Von = v.Von,
                Bis = v.Bis,
                BedingtK = v.BedingtK,
                HeizsollwertBedingung = v.HeizsollwertBedingung
            };
        }

        private static string Zahl(double wert)
        {
            // Invariant culture with up to six significant digits: 3 gives "3", 20.5 gives "20.5"
            // and 1/3 gives "0.333333".
            return wert.ToString("G6", CultureInfo.InvariantCulture);
        }
    }
}
