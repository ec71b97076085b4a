using System.Data.Common;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Abbild einer Ergebnis_Gebäude-Zeile für Bericht/Export. Se5 (P1):
    /// VDI-6007-Messwerte (Speicher-/Verfehlungs-/Nachtkennzahlen/Überhitzung) sind
    /// Nullable – bei Rechenweg1 bleiben sie null; Writer emittieren den "-"-Platzhalter
    /// der 13-spaltigen VBA-Zeilen (100202 – Se2/Se4).
    /// </summary>
    public class ErgebnisGebaeudeModel
    {
        public int ID_Gebaeude;
        public string Gebaeudename = "";
        public string Rechenweg = "";
        /// <summary>Se6: stehender Merkplatz (Bedarfsplatz des Gebäudes).</summary>
        public int Merkplatz;
        /// <summary>
        /// The heating figures are non-nullable and always carry a number, unlike the nullable
        /// fields that follow.
        /// </summary>
        public double HeizwaermeMwh;
        public double SpitzeKw;
        public double SpitzeTagesmittelKw;
        public double Spitze95Kw;
        public double? KuehlenergieMwh;
        public int? KuehlstundenH;
        public double? MittlereRaumtemperaturC;
        public int? UeberhitzungsstundenH;
        public int? SommerlueftungsstundenH;
        /// <summary>Übertemperaturen (Fall überhitzt, +ThetaZulass): Summe E(THetaI) − ThetaP in Kelvinstunden + Stunden in Kuppelgruppen.</summary>
        public double? UebertemperaturKh;
        public int? UebertemperaturStunden0H, UebertemperaturStunden2H, UebertemperaturStunden4H;
        public double? UebertemperaturGrenzwertKh;
        public int? NachtauskuehlstundenH;
        /// <summary>Oberer Grenzwert (max-Kopfwert; „-" bei Rechenweg 1).</summary>
        public double? ObereRaumtemperaturC;
        /// <summary>Z-AQK: gekoppelt (hydraulischer Abgleich, 310309), sonst null (direkt/ungekoppelt).</summary>
        public string? UebergabeArt;
        public double? VorlaufMittelC, RuecklaufMittelC, UebergabeBegrenztStundenH;
        public int? FahrplanBegrenztStundenH, KuehlFahrplanBegrenztStundenH;
        /// <summary>Z-AQK: Komfortunterschreitungen in der Heizsaison (THetaA-Modell gemeinsam/Heizgeräte-Q0).</summary>
        public int? KomfortUnterschreitungsstundenH;
        public double? KomfortKelvinstundenKh;
        public int? KomfortLaengsteStreckeH;
        /// <summary>Z-AQK Kühlung: Überschreitungen des THetaK-Modells (KKS_K, Kuppelgruppen-Grund).</summary>
        public int? KomfortUeberschreitungsstundenH;
        public double? KomfortKelvinstundenKuehlungKh;

        /// <summary>Z-AQK: Q0/QT/QK-Bedarfsbegriff des Einspeisezweigs (1/2/4), null nicht ausgegeben.</summary>
        public Bedarfsbegriff? Bedarfsbegriff;
        public string? KuehlUebergabeArt;
        public double? KuehlVorlaufMittelC, KuehlRuecklaufMittelC, KuehlUebergabeBegrenztStundenH;
        public double? KuehlVorlaufgrenzeStundenH;
        /// <summary>
        /// A coupled transfer is recognised only by a non-empty UebergabeArt, so null and "" both
        /// count as uncoupled.
        /// </summary>
        public bool IstGekoppelt => !string.IsNullOrEmpty(UebergabeArt);
        /// <summary>
        /// The same rule applies for cooling, independent of the heating flag.
        /// </summary>
        public bool IstKuehlgekoppelt => !string.IsNullOrEmpty(KuehlUebergabeArt);
        /// <summary>
        /// This is an exact, case-sensitive comparison, so "vdi6007" or "VDI 6007" do not count.
        /// </summary>
        public bool IstVdi6007 => Rechenweg == "VDI6007";
        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        public List<ErgebnisZoneModel> Zonen = new();
        // AufheizZAE + AufheizGebaeude (Aufheizvorhaltung/Vorheizzeit).
        public string? AufheizZustand, AufheizBemessung, AufheizArt;
        public double? AuslegungsheizlastKw, AufheizzuschlagKw;
        public int? AufheizzeitMaxH;
        public double? AufheizAussenC;
        public double? AufheizLeistungKw;
        public string? AufheizLeistungsquelle;
        public int? Aufheiztage, AufheiztageBegrenzt, AufheiztageUnerreichbar, AufheiztageNachweisband, AufheizstundenH,
            AufheizzeitLaengsteH, AufheizAufschlagVerwendetH, AufheizzeitBemessenH;
        public Vorheizkennzahlen? Vorheizen;
        public int? AufheizspruengeAus;
        public double? HeizleistungMaxStundenH;
    }

    /// <summary>Vorheiz-Kennzahlen (AufheizZAE/AufheizGebaeude) zonenweise wie gebäudeweit (VBA-17001). Nullable – bei Z-AQ0 „-" (13 Spalten).</summary>
    public sealed class Vorheizkennzahlen
    {
        public string? Verfahren;
        public int? VorheizzeitH, VorheizzeitBedarfMaxH; // Vorheizzeit im Bericht getrennt (160306): letzter Sprung vs. max-Bedarfssprung
        public double? BezugKw, DeckelKw, LeistungKw;
        public double? SprungVorlaufMaxKw, SprungLaufMaxKw;
        public int? TageVerfehlt, TageUeberVorheizzeit;
        public double? UnterschreitungMaxK;
        public int? UnterschreitungH, DeckelstundenH, FloorstundenH, NaechteOhneAbsenkung, UnerreichbarTage, SperrzeitTage;
        public double? MehrwaermeMwh;
        public double? UeberhoehungK;
        public int? UeberhoehungH;
        public double? UeberhoehungVorlaufMaxC;
        public int? VorlaufgrenzeH, UeberhoehungWirkungslosH, UeberhoehungSperrzeitH;
    }

    public class ErgebnisZoneModel
    {
        /// <summary>
        /// Nullable, unlike ID_Gebaeude, so a zone row can exist without a zone id.
        /// </summary>
        public int? ID_Zone;
        public string Bezeichner = "";
        public int Rang;
        /// <summary>angeschlossen (Aggregat 1/4 − nichtbeheizt)</summary>
        public bool IstBeheizt;
        /// <summary>Aggregat 2 E>0: leer aber noch beheizt ⇒ Heizung je 0, nicht „-“.</summary>
        public double? HeizwaermeMwh;
        public double? SpitzeKw;
        public double? KuehlenergieMwh;
        public double? MittlereRaumtemperaturC;
        public int? UeberhitzungsstundenH;
        /// <summary>Maximum der zeitgleich am Zonenknoten anstehenden Regelabweichung ΔΘ in K (VDI 6007 E3; Filter E_ZAE_MaxDeltaThetaE). ?/null am Knoten.</summary>
        public double? DeltaThetaMaxK;
        public int? DurchlaeufeMax; // E12, MAX-Gebäude
        public int? MusterwechselH; // VDI6007-Kopf E12 (MAX-Gebäude-Gruppe)
        public int? NachtauskuehlstundenH; // VDI6007 Spalte 8
        public int? SommerlueftungsstundenH; // VDI6007 Spalte 7
        public double? UebertemperaturKh; // VDI6007 Spalte 9; nur Fall überhitzt mit Komfortgrenzwert, aus Systemzeitgrenze: E(THetaI) − ThetaP in Kelvinstunden
        public int? UebertemperaturStunden0H, UebertemperaturStunden2H, UebertemperaturStunden4H; // VDI6007 Spalten 10–12 – nur systemzeitgrenzen-gemessen
        public double? UebertemperaturGrenzwertKh;
        public double? VorlaufMittelC, RuecklaufMittelC, UebergabeBegrenztH, KaeltespitzeKw;
        public int? KuehlstundenH;
        public Vorheizkennzahlen? Vorheizen;
        // AufheizZAE (Zeile 1–3 Freitext, 7–19 Werte, 1/24-h-Verträglichkeit). "-" bei ZAK-Rechenweg.
        public string? AufheizZustand, AufheizArt;
        public int? AufheizzeitMaxH;
        public double? AufheizAussenC;
        public double? AufheizLeistungKw;
        public string? AufheizLeistungsquelle;
        public int? Aufheiztage, AufheiztageBegrenzt, AufheiztageUnerreichbar, AufheiztageNachweisband, AufheizstundenH,
            AufheizzeitLaengsteH;
        public int? AufheizspruengeAus;
        public double? HeizleistungMaxStundenH;
    }

    // Energiebedarfsauswertung (Tab. 3–6 der Kapitel 5.3 / 5.3.3).
    public class ErgebnisEnergiebedarfModel
    {
        /// <summary>
        /// These totals default to 0 and cannot be null, so 0 does not tell a missing result from a
        /// real zero.
        /// </summary>
        public double Waermebedarf_Gesamt = 0,
                Waermelast_Max = 0,
                Strombedarf_Gesamt = 0,
                Strombedarf_Max = 0,
                Strombedarf_Bilanz = 0,
                Waermerestbedarf = 0,
                Stromrestbedarf = 0;
        // Dezentraler Kältebedarf (Kühlgeräte): null ⇒ nicht erhoben.
        public double? Kaeltebedarf_Gesamt, Kaeltelast_Max, Kaelterestbedarf;
        public double? VorlaufMittelC, RuecklaufMittelC, UebergabeBegrenztStundenH;
        public double? KuehlVorlaufMittelC, KuehlRuecklaufMittelC, KuehlUebergabeBegrenztStundenH;
        public int? KomfortUnterschreitungsstundenH;
        public double? KomfortKelvinstundenKh;
        public int? KomfortLaengsteStreckeH;
        public int? FahrplanBegrenztStundenH, KuehlFahrplanBegrenztStundenH;
        public int? KomfortUeberschreitungsstundenH;
        public double? KomfortKelvinstundenKuehlungKh;
        public double? Ak3DurchlaeufeMittel;
        public int? Ak3DurchlaeufeMax, Ak3Fallwechsel,
            Ak3SchrankeStundenH, Ak3SpeicherLeerStundenH, Ak3RestbedarfStundenH, ZonensperreTage;
        /// <summary>Z-AQ0-Wert: Heizenergie/-leistung je Verursacher MIT wirksamer Zonensperre bei gleichzeitig ungesperrtem Speicher (DTIM3 I4119.25/.33).</summary>
        public double? ZonensperreHeizenGesperrtMwh, ZonensperreKuehlenGesperrtMwh;
        // Ak4 (II): Kälteschranke mit Umschaltvorkommnis (UmSchKä); Kälterest >7 °C über der Vorlaufanhebungsschranke ths+6 K, ≥2 Stunden.
        public int? Ak3KaelteschrankeStundenH, Ak3UmschaltStundenH, Ak3KaelterestStundenH;
        public double? Ak3KaelterestMwh;
        public double? KuehlkurveVorlaufMittelC, KuehlkurveAbsenkungKh;
        public int? KuehlkurveVorlaufgrenzeStundenH;
        public double? KaeltebedarfProfilMwh, KaeltebedarfProzessMwh; // Sektoren „Raumkühlung"/„Prozesskühlung"
        public double? KaeltebedarfDezentralMwh, KaelteDezentralSpitzeKw, StromDezentralMwh;
        /// <summary>AAA: Gebäude-Kältebedarf aus Wärmebedarf, η_Kälte/γ_Strom (anlagentechnik.json anlagen[].kaelte).</summary>
        public double? KaeltebedarfGebaeudeMwh;
        public double? KaeltebedarfLastgangMwh;
        public double? JahresEerDezentral;

        /// <summary>
        /// Only Kaeltebedarf_Gesamt decides this, and the other cold fields may hold values while
        /// it is false.
        /// </summary>
        public bool KaelteErhoben => Kaeltebedarf_Gesamt.HasValue;
        /// <summary>Aus klassischen Verfehlungsstunden: (Anzahl, ΣK, längste Strecke, Restbedarf) – oder null.</summary>
        public (int Anzahl, double ShK, int Max, double Restbedarf)? KomfortUndRestbedarf
        {
            get
            {
                // Null only when the undershoot hours are missing, while missing Kelvin-hours or
                // longest run become 0. Example: 12 h, Kh null, run 5 h and Waermerestbedarf 3.2
                // give (12, 0, 5, 3.2).
                if (KomfortUnterschreitungsstundenH == null) return null;
                // The fourth item is Waermerestbedarf, which cannot be null, so it is present
                // whenever the hours are.
                return (KomfortUnterschreitungsstundenH.Value,
                    KomfortKelvinstundenKh ?? 0,
                    KomfortLaengsteStreckeH ?? 0,
                    Waermerestbedarf);
            }
        }
        /// <summary>
        /// Created with four channels, all 0, so valid indexes are 0 to 3.
        /// </summary>
        public double[] Waermebedarf_Kanal = new double[4];
    }
}
