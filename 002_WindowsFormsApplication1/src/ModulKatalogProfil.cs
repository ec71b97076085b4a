/*
 * Builds, for each catalogue kind, one fixed description of a module catalogue: translated title
 * and list caption, help keys made from a form name, up to three group headings, a no-selection
 * message, a filter profile and the ordered list of fields. New instances are made only inside the
 * class, by Finde and, as a copy, by MitFeldern. Finde fills a local field list through the
 * helpers Zahl and Text, chooses resource keys in a switch on the kind, and translates them with
 * fallback to the key itself. MitFeldern makes a shallow copy that keeps every other value and
 * narrows only the fields. No property has a public setter, so a profile stays as built.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Profil eines Modulkatalogs (PV-Module, Wechselrichter, Stromspeicher): Titel,
    /// Hilfeschlüssel, Spaltenprofil der Liste, die Überschriften der bis zu drei Feldgruppen und
    /// die Felder eines Satzes (Schlüssel wie in <see cref="Geraeteprofil"/>). Die Texte sind
    /// Ressourcenschlüssel; die übergebene Funktion übersetzt sie (ohne sie gilt
    /// <see cref="KiDialogTexte.Profiltext"/>).
    /// </summary>
    public sealed class ModulKatalogProfil
    {
        /// <summary>Der Schlüssel des Kostenfelds der Modulkataloge.</summary>
        private const string KOSTENSATZ = "KOSTENSATZ";

        /// <summary>
        /// Private, so every profile has passed through Finde's switch, either directly or as a
        /// copy made by MitFeldern.
        /// </summary>
        private ModulKatalogProfil() { }

        /// <summary>
        /// The kind that was passed to Finde; a copy from MitFeldern keeps it.
        /// </summary>
        public ModulKatalogArt Art { get; private set; }
        public string Titel { get; private set; }
        /// <summary>Beschriftung der Liste der Sätze.</summary>
        public string Listenbeschriftung { get; private set; }
        public string HilfeSchluessel { get; private set; }
        /// <summary>Hilfeschlüssel der Grundlagen.</summary>
        public string GrundlagenSchluessel { get; private set; }
        public string BerechnungsSchluessel { get; private set; }
        public string BerechnungsKurztext { get; private set; }
        /// <summary>Überschrift der Feldgruppe 0.</summary>
        public string GruppeBestand { get; private set; }
        /// <summary>Überschrift der Feldgruppe 1.</summary>
        public string GruppeZwei { get; private set; }
        /// <summary>Überschrift der Feldgruppe 2.</summary>
        public string GruppeDrei { get; private set; }
        /// <summary>Meldung, wenn eine Handlung einen gewählten Satz verlangt.</summary>
        public string MeldungOhneAuswahl { get; private set; }
        /// <summary>
        /// Comes from Katalogfilterprofil.Finde, using the Anlagenart chosen in the switch and the
        /// text function t, not tx, so that lookup gets no key-as-fallback wrapper.
        /// </summary>
        public Katalogfilterprofil Filterprofil { get; private set; }
        /// <summary>
        /// A read-only wrapper over the list built in Finde, in the exact order of the Zahl and
        /// Text calls, so reordering those calls reorders the fields.
        /// </summary>
        public IReadOnlyList<ModulKatalogFeld> Felder { get; private set; }

        /// <summary>Ob das Feld in den Kostenteil des Datenblatts gehört.</summary>
        public static bool IstKostenfeld(string schluessel) =>
            string.Equals(schluessel, KOSTENSATZ, StringComparison.OrdinalIgnoreCase);

        /// <summary>Dasselbe Profil mit nur den Feldern, die <paramref name="behalten"/> zulässt.</summary>
        public ModulKatalogProfil MitFeldern(Func<ModulKatalogFeld, bool> behalten)
        {
            // MemberwiseClone is a shallow copy, so all strings and Filterprofil are shared with
            // the source. Only Felder is replaced below, and the source list is left as it was.
            var p = (ModulKatalogProfil)MemberwiseClone();
            // Where keeps the source order. A null behalten makes Where throw, and a predicate
            // that rejects everything gives an empty but non-null list.
            p.Felder = new List<ModulKatalogFeld>(System.Linq.Enumerable.Where(Felder, behalten)).AsReadOnly();
            return p;
        }

        /// <summary>Das Profil des Modulkatalogs der Art.</summary>
        public static ModulKatalogProfil Finde(ModulKatalogArt art, Func<string, string> text)
        {
            // With no function given, the class falls back to KiDialogTexte.Profiltext for every
            // lookup.
            var t = text ?? KiDialogTexte.Profiltext;
            // A null translation shows the raw key, so a missing "MODK_TITEL_PV" appears as
            // "MODK_TITEL_PV" instead of failing.
            Func<string, string> tx = s => t(s) ?? s;
            var felder = new List<ModulKatalogFeld>();
            // Zahlenfelder mit Vorgabe 0; Textfelder, Auswahl und Gesperrtes ohne Vorgabe
            void Zahl(string schluessel, string textschluessel, string einheit, int gruppe = 0, BrowserFeldArt feldart = BrowserFeldArt.Zahl) =>
                felder.Add(new ModulKatalogFeld(schluessel, tx(textschluessel), einheit, feldart, true, gruppe,
                    // das Kostenfeld erklärt seine Herleitung
                    hinweis: IstKostenfeld(schluessel) ? tx("MODK_HERL_KOSTENSATZ") : ""));
            // Text fields always go to group 0 with no unit and an empty hint. Gesperrt and
            // optionen are passed straight through to the field.
            void Text(string schluessel, string textschluessel, bool leerErlaubt = true, BrowserFeldArt feldart = BrowserFeldArt.Text, bool gesperrt = false,
                IReadOnlyList<(string, string)> optionen = null) =>
                felder.Add(new ModulKatalogFeld(schluessel, tx(textschluessel), "", feldart, leerErlaubt, 0, gesperrt, "", optionen));

            // g1 and g2 start empty, so kinds without a second or third group keep empty headings.
            // A null kurztext later means the title is reused.
            string titel, liste, form, auswahl, kurztext = null, g0, g1 = "", g2 = "";
            Anlagenart anlage;
            // Any kind other than the three handled here hits default and throws before a profile
            // is built.
            switch (art)
            {
                case ModulKatalogArt.Photovoltaik:
                    titel = "MODK_TITEL_PV"; liste = "MODK_LISTE_PV"; form = "Form_AdminPV";
                    auswahl = "MODK_MSG_AUSWAHL_MODUL"; g0 = "MODK_GRUPPE_PV"; anlage = Anlagenart.Photovoltaik;
                    // BEZEICHNER is the first field in every kind and is the only one that may not
                    // be empty, except TYP for storage.
                    Text("BEZEICHNER", "MODK_LBL_BEZEICHNER_PV", leerErlaubt: false);
                    Text("FIRMA", "MODK_LBL_FIRMA");
                    Text("BESCHREIBUNG", "MODK_LBL_BESCHREIBUNG", feldart: BrowserFeldArt.Mehrzeilig);
                    // die Zelltechniken mit ihren Texten PVM_TECHNOLOGIE_*; leer: keine Angabe
                    Text("TECHNOLOGIE", "MODK_LBL_TYP", feldart: BrowserFeldArt.Auswahl, optionen: new[] { "LEER", "C_SI", "A_SI", "CDTE", "CIS", "SONSTIGE" }
                        .Select(k => (k == "LEER" ? "" : k, tx("PVM_TECHNOLOGIE_" + k))).ToList());
                    // These numeric fields use the Zahl defaults: group 0 and kind Zahl.
                    Zahl("LEISTUNG", "MODK_LBL_PMAX", "W");
                    Zahl("WIRKUNGSGRAD", "MODK_LBL_WIRKUNGSGRAD", "%");
                    Zahl("U_MPP", "MODK_LBL_UMPP", "V");
                    Zahl("U_LEERLAUF", "MODK_LBL_ULEERLAUF", "V");
                    Zahl("I_MPP", "MODK_LBL_IMPP", "A");
                    Zahl("I_KURZSCHLUSS", "MODK_LBL_IKURZSCHLUSS", "A");
                    Zahl("GAMMA_PMP", "MODK_LBL_TEMPKOEFF", "%/K");
                    Zahl("LAENGE", "MODK_LBL_LAENGE", "m");
                    Zahl("BREITE", "MODK_LBL_BREITE", "m");
                    Zahl("T_NOCT", "MODK_LBL_T_NOCT", "°C");
                    // The cost field's unit differs per kind (€/kWp here, €/kW and €/kWh below).
                    // Zahl attaches the MODK_HERL_KOSTENSATZ hint because the key matches
                    // IstKostenfeld.
                    Zahl(KOSTENSATZ, "MODK_LBL_KOSTENSATZ", "€/kWp");
                    break;
                case ModulKatalogArt.Wechselrichter:
                    // Title and list caption use the same key, so both show the same text.
                    titel = "ADM_KATALOG_WECHSELRICHTER"; liste = "ADM_KATALOG_WECHSELRICHTER"; form = "Form_AdminWechselrichter";
                    auswahl = "WRK_IMP_MSG_KEINE_AUSWAHL"; kurztext = "HILFE_WECHSELRICHTER_KNOPF"; anlage = Anlagenart.Wechselrichter;
                    g0 = "WRK_GRUPPE_GERAET"; g1 = "WRK_GRUPPE_EINGANG"; g2 = "WRK_GRUPPE_WIRKUNGSGRAD";
                    Text("BEZEICHNER", "WRK_LBL_BEZEICHNER", leerErlaubt: false);
                    Text("FIRMA", "WRK_LBL_FIRMA");
                    Text("BESCHREIBUNG", "WRK_LBL_BESCHREIBUNG", feldart: BrowserFeldArt.Mehrzeilig);
                    // die Herkunft (Import aus CEC/OND) setzt nur der Import
                    Text("HERKUNFT", "WRK_LBL_HERKUNFT", gesperrt: true);
                    // Each pair is key and unit, and the label key is derived: "P_AC_NENN" becomes
                    // "WRK_LBL_P_AC_NENN", placed in group 0.
                    foreach (var (s, e) in new[] { ("P_AC_NENN", "kW"), ("S_AC_MAX", "kVA"), ("P_DC_MAX", "kW"), ("P_STANDBY", "W"), ("P_NACHT", "W") })
                        Zahl(s, "WRK_LBL_" + s, e);
                    // The group argument 1 puts these input limits under the second heading, g1.
                    foreach (var (s, e) in new[] { ("U_DC_MAX", "V"), ("U_MPP_MIN", "V"), ("U_MPP_MAX", "V"), ("U_START", "V"), ("I_DC_MAX", "A"), ("I_SC_MAX", "A") })
                        Zahl(s, "WRK_LBL_" + s, e, 1);
                    // Counts are integer fields with no unit. They go in group 1, so they appear
                    // after the voltage and current limits.
                    Zahl("ANZAHL_MPPT", "WRK_LBL_ANZAHL_MPPT", "", 1, BrowserFeldArt.Ganzzahl);
                    Zahl("STRAENGE_JE_MPPT", "WRK_LBL_STRAENGE_JE_MPPT", "", 1, BrowserFeldArt.Ganzzahl);
                    // The efficiency values go in group 2 with unit "-", giving eight fields from
                    // ETA_MAX to ETA100 in this order.
                    foreach (var s in new[] { "ETA_MAX", "ETA_EURO", "ETA05", "ETA10", "ETA20", "ETA30", "ETA50", "ETA100" })
                        Zahl(s, "WRK_LBL_" + s, "-", 2);
                    // The inverter cost field reuses the module label key; only the unit tells it
                    // apart.
                    Zahl(KOSTENSATZ, "MODK_LBL_KOSTENSATZ", "€/kW");
                    break;
                case ModulKatalogArt.Stromspeicher:
                    titel = "MODK_TITEL_STROMSPEICHER"; liste = "MODK_LISTE_STROMSPEICHER"; form = "Form_AdminStromspeicher";
                    auswahl = "MODK_MSG_AUSWAHL_SPEICHER"; g0 = "MODK_GRUPPE_SPEICHER"; anlage = Anlagenart.Stromspeicher;
                    Text("BEZEICHNER", "MODK_LBL_BEZEICHNER", leerErlaubt: false);
                    Text("FIRMA", "MODK_LBL_FIRMA");
                    // ohne Typ lässt sich der Speicher nicht rechnen (MODK_MSG_TYP_FEHLT)
                    Text("TYP", "MODK_LBL_TYP", leerErlaubt: false);
                    Zahl("LEISTUNG", "MODK_LBL_LEISTUNG", "kW");
                    Zahl("ENERGIE", "MODK_LBL_ENERGIE", "kWh");
                    Zahl("DEGRADATION", "MODK_LBL_DEGRADATION", "%");
                    Zahl("LADEZUSTAND", "MODK_LBL_LADEZUSTAND", "%");
                    Zahl("WIRKUNGSGRAD_RT", "MODK_LBL_WIRKUNGSGRAD", "-");
                    // The named feldart makes this an integer field while the group stays at 0.
                    Zahl("ZYKLEN", "MODK_LBL_ZYKLEN", "", feldart: BrowserFeldArt.Ganzzahl);
                    Zahl("STANDBY", "MODK_LBL_STANDBY", "W");
                    Zahl("SELBSTENTLADUNG", "MODK_LBL_SELBSTENTLADUNG", "%/Monat");
                    Zahl(KOSTENSATZ, "MODK_LBL_KOSTENSATZ", "€/kWh");
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(art), art, null);
            }
            // The title is translated once here, and that text is reused as BerechnungsKurztext
            // for photovoltaics and storage, where kurztext stays null.
            var titeltext = tx(titel);
            // The help keys join the form name and a suffix, for example "Form_AdminPV.btn_Help",
            // "Form_AdminPV.Grundlagen" and "Form_AdminPV.Berechnung".
            return new ModulKatalogProfil
            {
                Art = art,
                Titel = titeltext,
                Listenbeschriftung = tx(liste),
                HilfeSchluessel = form + ".btn_Help",
                GrundlagenSchluessel = form + ".Grundlagen",
                BerechnungsSchluessel = form + ".Berechnung",
                BerechnungsKurztext = kurztext == null ? titeltext : tx(kurztext),
                GruppeBestand = tx(g0),
                GruppeZwei = g1.Length == 0 ? "" : tx(g1),
                GruppeDrei = g2.Length == 0 ? "" : tx(g2),
                MeldungOhneAuswahl = tx(auswahl),
                Filterprofil = Katalogfilterprofil.Finde(anlage, t),
                Felder = felder.AsReadOnly(),
            };
        }
    }
}
