/*
 * Builds the KI descriptions of four existing dialogs: a measurement-series view, a usage-type
 * editor, a configurable demand admin mask and a result view. Each method creates a new KiDialog
 * on every call, from a mask name, a display text, a field sequence and a button array. Every
 * field pairs a logical key with a "KiSicht" property path, a display text from KiDialogTexte, a
 * parameter type and an explanation text. Three of the methods build their fields with no outside
 * state. BedarfAdmin also reads the shared MONATSFELDER and MONATSEIGENSCHAFTEN arrays and calls
 * Ladestandfeld.
 */
using KiKern;
using System.Collections.Generic;

namespace WindowsFormsApplication1 {
    /// <summary>
    /// Maskendefinitionen für die KI-Sicht auf die <see cref="KiDialog"/>-Beschreibungen.
    /// Jede Maske beschreibt einen vorhandenen Dialog mit seinen Feldern und Knöpfen.
    /// </summary>
    public static partial class KiDialoge {
        /// <summary>Messreihen-Ansicht des Brauchwassers (Form_Brauchwasser_Messreihen).</summary>
        private static KiDialog BrauchwasserMessreihen() {
            // Thirteen fields and a single "beenden" button. Every field passes the same trailing
            // argument pattern (null, true, null, null, true), so they differ only in key, path,
            // texts and type. Counts and resolution are Ganzzahl, "tage" is Fliesskommazahl and
            // the rest are Text.
            return new KiDialog(
                "Form_Brauchwasser_Messreihen", KiDialogTexte.MaskeBrauchwasserMessreihen,
                new[] {
                    new KiDialogFeld("anzahl", "TwwMessreihenKiSicht.Anzahl", KiDialogTexte.ZpgmAnzahlName,
                        KiParameterTyp.Ganzzahl, KiDialogTexte.ZpgmAnzahlErl, null, true, null, null, true),
                    new KiDialogFeld("reihen", "TwwMessreihenKiSicht.Reihen", KiDialogTexte.ZpgmReihenName,
                        KiParameterTyp.Text, KiDialogTexte.ZpgmReihenErl, null, true, null, null, true),
                    new KiDialogFeld("gewaehlt", "TwwMessreihenKiSicht.Gewaehlt", KiDialogTexte.ZpgmGewaehltName,
                        KiParameterTyp.Text, KiDialogTexte.ZpgmGewaehltErl, null, true, null, null, true),
                    new KiDialogFeld("groesse", "TwwMessreihenKiSicht.Groesse", KiDialogTexte.ZpgmGroesseName,
                        KiParameterTyp.Text, KiDialogTexte.ZpgmGroesseErl, null, true, null, null, true),
                    new KiDialogFeld("aufloesung", "TwwMessreihenKiSicht.AufloesungMin", KiDialogTexte.ZpgmAufloesungName,
                        KiParameterTyp.Ganzzahl, KiDialogTexte.ZpgmAufloesungErl, null, true, null, null, true),
                    new KiDialogFeld("beginn", "TwwMessreihenKiSicht.Beginn", KiDialogTexte.ZpgmBeginnName,
                        KiParameterTyp.Text, KiDialogTexte.ZpgmBeginnErl, null, true, null, null, true),
                    new KiDialogFeld("tage", "TwwMessreihenKiSicht.Tage", KiDialogTexte.ZpgmTageName,
                        KiParameterTyp.Fliesskommazahl, KiDialogTexte.ZpgmTageErl, null, true, null, null, true),
                    new KiDialogFeld("nulllaeufe", "TwwMessreihenKiSicht.Nulllaeufe", KiDialogTexte.ZpgmNulllaeufeName,
                        KiParameterTyp.Ganzzahl, KiDialogTexte.ZpgmNulllaeufeErl, null, true, null, null, true),
                    new KiDialogFeld("quelle", "TwwMessreihenKiSicht.Quelle", KiDialogTexte.ZpgmQuelleName,
                        KiParameterTyp.Text, KiDialogTexte.ZpgmQuelleErl, null, true, null, null, true),
                    new KiDialogFeld("importdatum", "TwwMessreihenKiSicht.Importdatum", KiDialogTexte.ZpgmDatumName,
                        KiParameterTyp.Text, KiDialogTexte.ZpgmDatumErl, null, true, null, null, true),
                    new KiDialogFeld("grund", "TwwMessreihenKiSicht.Grund", KiDialogTexte.ZpgmGrundName,
                        KiParameterTyp.Text, KiDialogTexte.ZpgmGrundErl, null, true, null, null, true),
                    new KiDialogFeld("pruefbericht", "TwwMessreihenKiSicht.Pruefbericht", KiDialogTexte.ZpgmBerichtName,
                        KiParameterTyp.Text, KiDialogTexte.ZpgmBerichtErl, null, true, null, null, true),
                    new KiDialogFeld("vorschau", "TwwMessreihenKiSicht.Vorschau",
                        KiDialogTexte.ZpgmVorschauName, KiParameterTyp.Text, KiDialogTexte.ZpgmVorschauErl, null, true, null, null, true) },
                new[] {
                    new KiDialogKnopf("beenden", "btn_Beenden", KiDialogTexte.KnopfBeenden) });
        }

        /// <summary>Nutzungsart-Editor: Kennwerte einer Nutzungsart.</summary>
        private static KiDialog TwwNutzungsartEditor() {
            // The list starts with six fixed fields; the loops and Add calls below append to it,
            // so the final order is these six, three demand values, six band limits, two
            // temperatures, the holiday factor and the monthly series, 19 fields in all.
            List<KiDialogFeld> f = new() {
                new("bezeichner", "TwwNutzungsartEditorKiSicht.Bezeichner", KiDialogTexte.ZpgkeBezeichnerName,
                    KiParameterTyp.Text, KiDialogTexte.ZpgkeBezeichnerErl),
                new("katalogversion", "TwwNutzungsartEditorKiSicht.Katalogversion", KiDialogTexte.ZpgkKatalogversionName,
                    KiParameterTyp.Text, KiDialogTexte.ZpgkeKatalogversionErl),
                new("bezugsart", "TwwNutzungsartEditorKiSicht.Bezugsart", KiDialogTexte.ZpgkeBezugsartName,
                    KiParameterTyp.Auswahl, KiDialogTexte.ZpgkeBezugsartErl),
                new("tagesgangsatz", "TwwNutzungsartEditorKiSicht.Tagesgangsatz", KiDialogTexte.ZpgkeTagesgangsatzName,
                    KiParameterTyp.Auswahl, KiDialogTexte.ZpgkeTagesgangsatzErl),
                new("bilanzgrenze", "TwwNutzungsartEditorKiSicht.Bilanzgrenze", KiDialogTexte.ZpgkeBilanzgrenzeName,
                    KiParameterTyp.Auswahl, KiDialogTexte.ZpgkeBilanzgrenzeErl),
                new("kalender", "TwwNutzungsartEditorKiSicht.Kalender", KiDialogTexte.ZpgkeKalenderName,
                    KiParameterTyp.Auswahl, KiDialogTexte.ZpgkeKalenderErl)
            };
            // Each tuple supplies a logical key, a property name and a display text.
            // Deconstructing them in the foreach lets one constructor call build all three demand
            // fields.
            foreach (var (logisch, eigenschaft, anzeige) in new[] {
                ("bedarf_niedrig", "BedarfNiedrig", KiDialogTexte.ZpgkeBedarfNiedrigName),
                ("bedarf_mittel", "BedarfMittel", KiDialogTexte.ZpgkeBedarfMittelName),
                ("bedarf_hoch", "BedarfHoch", KiDialogTexte.ZpgkeBedarfHochName)}) {
                // The property name is interpolated into the path, e.g. "BedarfNiedrig" becomes
                // "TwwNutzungsartEditorKiSicht.BedarfNiedrig". Every field here shares the same
                // explanation, the demand unit and minimum: 0.
                f.Add(new KiDialogFeld(logisch, $"TwwNutzungsartEditorKiSicht.{eigenschaft}", anzeige,
                    KiParameterTyp.Fliesskommazahl, KiDialogTexte.ZpgkeBedarfErl, KiDialogTexte.ZpgkeEinheitBedarf,
                    minimum: 0));
            }

            // Six band-limit fields, a min and a max for each demand level. The display text comes
            // from ZpgkeGrenze with the level name; false goes with each "_min" entry and true
            // with each "_max" entry.
            foreach (var (logisch, eigenschaft, anzeige) in new[] {
                ("bedarf_niedrig_min", "BedarfNiedrigMin", KiDialogTexte.ZpgkeGrenze(KiDialogTexte.ZpgkeBedarfNiedrigName, false)),
                ("bedarf_niedrig_max", "BedarfNiedrigMax", KiDialogTexte.ZpgkeGrenze(KiDialogTexte.ZpgkeBedarfNiedrigName, true)),
                ("bedarf_mittel_min", "BedarfMittelMin", KiDialogTexte.ZpgkeGrenze(KiDialogTexte.ZpgkeBedarfMittelName, false)),
                ("bedarf_mittel_max", "BedarfMittelMax", KiDialogTexte.ZpgkeGrenze(KiDialogTexte.ZpgkeBedarfMittelName, true)),
                ("bedarf_hoch_min", "BedarfHochMin", KiDialogTexte.ZpgkeGrenze(KiDialogTexte.ZpgkeBedarfHochName, false)),
                ("bedarf_hoch_max", "BedarfHochMax", KiDialogTexte.ZpgkeGrenze(KiDialogTexte.ZpgkeBedarfHochName, true))}) {
                // Unlike the demand fields above, these pass an extra positional true after the
                // unit. They use the band explanation text but keep the same unit and minimum: 0.
                f.Add(new KiDialogFeld(logisch, $"TwwNutzungsartEditorKiSicht.{eigenschaft}", anzeige,
                    KiParameterTyp.Fliesskommazahl, KiDialogTexte.ZpgkeBandbreiteErl, KiDialogTexte.ZpgkeEinheitBedarf, true,
                    minimum: 0));
            }
            // The tap temperature passes "°C" in the position where the demand fields pass their
            // unit. It sets no minimum, unlike the demand and factor fields.
            f.Add(new KiDialogFeld("zapftemperatur", "TwwNutzungsartEditorKiSicht.Zapftemperatur",
                KiDialogTexte.ZpgkeZapftemperaturName, KiParameterTyp.Fliesskommazahl, KiDialogTexte.ZpgkeTemperaturErl, "°C"));
            // Shares the temperature explanation text and "°C" with the tap temperature field
            // above.
            f.Add(new KiDialogFeld("kaltwasser", "TwwNutzungsartEditorKiSicht.Kaltwasser",
                KiDialogTexte.ZpgkeKaltwasserName, KiParameterTyp.Fliesskommazahl, KiDialogTexte.ZpgkeTemperaturErl, "°C"));
            // Passes null for the unit, then true, and sets minimum: 0.
            f.Add(new KiDialogFeld("ferienfaktor", "TwwNutzungsartEditorKiSicht.Ferienfaktor",
                KiDialogTexte.ZpgkeFerienfaktorName, KiParameterTyp.Fliesskommazahl, KiDialogTexte.ZpgkeFerienfaktorErl, null, true, minimum: 0));
            // The only field of type Reihe; its value series is supplied through the named reihe
            // argument from KiZahlenreihen.Monate(), with minimum: 0.
            f.Add(new KiDialogFeld("monatsfaktoren", "TwwNutzungsartEditorKiSicht.Monatsfaktoren",
                KiDialogTexte.ZpgkeMonatsfaktorenName, KiParameterTyp.Reihe, KiDialogTexte.ZpgkeMonatsfaktorenErl,
                reihe: KiZahlenreihen.Monate(), minimum: 0));
            // The list f is passed as the field sequence, and two buttons, "ok" and "abbrechen",
            // close the editor.
            return new KiDialog("TwwNutzungsartEditor", KiDialogTexte.MaskeTwwNutzungsartEditor, f,
                new[] { new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
                        new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen) });
        }

        /// <summary>Bedarfs-Admin: Satz, Typ, Beschreibung, Jahressumme, Bedarfsart, je Monat ein Wert und der Ladestand.</summary>
        /// <param name="maskenname">Maskenname des Dialogs.</param>
        /// <param name="anzeigename">Anzeigename der Maske.</param>
        private static KiDialog BedarfAdmin(string maskenname, string anzeigename) {
            // Mask name and display name come from the caller, so one field layout can back more
            // than one dialog. Only "satz" passes an eleventh argument (true); "typ" uses the
            // short constructor form with no trailing arguments.
            List<KiDialogFeld> feldliste = new() {
                new KiDialogFeld("satz", "BedarfAdminKiSicht.Satz", KiDialogTexte.BadmSatzName,
                    KiParameterTyp.Auswahl, KiDialogTexte.BadmSatzErl, null, true, null, null, false, true),
                new KiDialogFeld("typ", "BedarfAdminKiSicht.Typ", KiDialogTexte.BadmTypName,
                    KiParameterTyp.Auswahl, KiDialogTexte.BadmTypErl),
                new KiDialogFeld("beschreibung", "BedarfAdminKiSicht.Beschreibung", KiDialogTexte.BadmBeschreibungName,
                    KiParameterTyp.Text, KiDialogTexte.BadmBeschreibungErl, null, true),
                new KiDialogFeld("jahressumme", "BedarfAdminKiSicht.Jahressumme", KiDialogTexte.BadmJahressummeName,
                    KiParameterTyp.Text, KiDialogTexte.BadmJahressummeErl, null, true, null, null, true)
            };
            // "bedarfsart" passes false in the seventh position where the other trailing-argument
            // fields pass true.
            feldliste.Add(new KiDialogFeld("bedarfsart", "BedarfAdminKiSicht.Bedarfsart", KiDialogTexte.BedarfsartName,
                KiParameterTyp.Text, KiDialogTexte.BedarfsartErl, null, false, null, null, true));
            // The loop runs i from 1 to 12 while the arrays are read at i - 1. MONATSFELDER and
            // MONATSEIGENSCHAFTEN therefore need at least twelve entries, at indices 0 through 11.
            for (int i = 1; i <= 12; i++) {
                // For i = 1 the key is MONATSFELDER[0], the path is "BedarfAdminKiSicht." followed
                // by MONATSEIGENSCHAFTEN[0], and the texts are Monat(1) and BadmMonatErl(1). Each
                // monthly field is Fliesskommazahl with unit "MWh".
                feldliste.Add(new KiDialogFeld(MONATSFELDER[i - 1], $"BedarfAdminKiSicht.{MONATSEIGENSCHAFTEN[i - 1]}",
                    KiDialogTexte.Monat(i), KiParameterTyp.Fliesskommazahl, KiDialogTexte.BadmMonatErl(i), einheit: "MWh"));
            }
            // The charge-level field is added last, after the twelve monthly fields, giving 18
            // fields in all. Ladestandfeld gets the same "BedarfAdminKiSicht." prefix that the
            // other property paths use.
            feldliste.Add(Ladestandfeld("BedarfAdminKiSicht."));
            // Three buttons are attached: speichern, verwerfen and beenden.
            return new KiDialog(maskenname, anzeigename, feldliste,
                new[] { new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern),
                        new KiDialogKnopf("verwerfen", "btn_Verwerfen", KiDialogTexte.KnopfVerwerfen),
                        new KiDialogKnopf("beenden", "btn_Beenden", KiDialogTexte.KnopfBeenden) });
        }

        /// <summary>Ergebnisansicht der Stromverbraucher (Form_ErgStromverbraucher).</summary>
        private static KiDialog BedarfErgebnis() {
            // Five fields, four Auswahl and one Bild for the yearly curve, plus a single "ok"
            // button. The table view, chart view and time-step fields pass null and true after the
            // explanation; "einheit" and "jahresverlauf" use the short form.
            return new KiDialog("Form_ErgStromverbraucher", KiDialogTexte.MaskeBedarfErgebnis,
                new[] {
                    new KiDialogFeld("einheit", "BedarfErgebnisKiSicht.Einheit", KiDialogTexte.BergEinheitName,
                        KiParameterTyp.Auswahl, KiDialogTexte.BergEinheitErl),
                    new KiDialogFeld("tabellensicht", "BedarfErgebnisKiSicht.Tabellensicht", KiDialogTexte.BergTabellensichtName,
                        KiParameterTyp.Auswahl, KiDialogTexte.BergTabellensichtErl, null, true),
                    new KiDialogFeld("grafiksicht", "BedarfErgebnisKiSicht.Grafiksicht", KiDialogTexte.BergGrafiksichtName,
                        KiParameterTyp.Auswahl, KiDialogTexte.BergGrafiksichtErl, null, true),
                    new KiDialogFeld("jahresverlauf", "BedarfErgebnisKiSicht.Jahresverlauf", KiDialogTexte.BergJahresverlaufName,
                        KiParameterTyp.Bild, KiDialogTexte.BergJahresverlaufErl),
                    new KiDialogFeld("zeitstufe", "BedarfErgebnisKiSicht.Zeitstufe", KiDialogTexte.BergZeitstufeName,
                        KiParameterTyp.Auswahl, KiDialogTexte.BergZeitstufeErl, null, true)
                },
                new[] { new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk) });
        }
    }
}
