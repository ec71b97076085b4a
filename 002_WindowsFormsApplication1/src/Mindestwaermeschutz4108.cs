using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Mindestwärmeschutz nach DIN 4108-2:2026-05.
    ///
    /// Die Norm nennt für opake Bauteile zwei Anforderungen: den Mindestwärmedurchlasswiderstand
    /// (R-Wert) in Tabelle 3 und einen Mindest-Temperaturfaktor fRsi = 0,7 (Abschnitt 6). Der
    /// Temperaturfaktor wird mit θᵢ = 20 °C und θₑ = −5 °C (Außenluft) bzw. 10 °C (unbeheizter
    /// Raum) ausgewertet; die innere Oberflächentemperatur muss mindestens 17 °C erreichen.
    ///
    /// Bauteile an andere Bereiche derselben Zone (innen) haben keine Mindestanforderung; für sie
    /// ist die Prüfung nicht anwendbar.
    /// </summary>
    public static class Mindestwaermeschutz4108
    {
        /// <summary>Fassung der Wärmeschutznorm, nach der geprüft wird.</summary>
        public const string NORM = "DIN 4108-2:2026-05";

        //
        // Tabelle 3: Mindestwärmedurchlasswiderstand R in m²·K/W

        /// <summary>Senkrechte Außenflächen von Aufenthaltsräumen.</summary>
        public const double R_MIN_WAND = 1.2;

        /// <summary>Tabelle 3, letzte Zeile: senkrechte Außenflächen von auf 12 °C bis unter 19 °C
        /// beheizten Räumen.</summary>
        public const double R_MIN_WAND_NIEDRIG_BEHEIZT = 0.55;

        /// <summary>Untere Raumtemperaturgrenze für die niedrig beheizte Zeile (Tabelle 3).</summary>
        public const double NIEDRIG_BEHEIZT_AB_C = 12;

        /// <summary>Obere Raumtemperaturgrenze für die niedrig beheizte Zeile (Tabelle 3).</summary>
        public const double NIEDRIG_BEHEIZT_UNTER_C = 19;

        /// <summary>Dächer und Decken nach oben an Außenluft.</summary>
        public const double R_MIN_DACH = 1.2;

        /// <summary>Decken nach oben an unbeheizten Raum.</summary>
        public const double R_MIN_DECKE_OBEN_UNBEHEIZT = 0.9;

        /// <summary>Nach unten an Außenluft.</summary>
        public const double R_MIN_DECKE_UNTEN_AUSSEN = 1.75;

        /// <summary>Nach unten an unbeheizten Raum.</summary>
        public const double R_MIN_DECKE_UNTEN_UNBEHEIZT = 0.9;

        /// <summary>Nach unten an Erdreich.</summary>
        public const double R_MIN_BODEN_ERDREICH = 0.9;

        /// <summary>Trennwände zwischen Räumen mit wesentlich unterschiedlichen Raumtemperaturen.</summary>
        public const double R_MIN_TRENNWAND = 0.07;

        /// <summary>Trenndecken zwischen Räumen mit wesentlich unterschiedlichen Raumtemperaturen.</summary>
        public const double R_MIN_TRENNDECKE = 0.35;

        //
        // Anforderung an die flächenbezogene Masse für Leichtbauweise

        /// <summary>Grenze der flächenbezogenen Gesamtmasse, kg/m²: darunter gilt die
        /// Leichtbauanforderung.</summary>
        public const double MASSE_GRENZE_KGM2 = 100;

        /// <summary>Anforderung bei Leichtbauweise (flächenbezogene Masse unter 100 kg/m²).</summary>
        public const double R_MIN_LEICHT = 1.75;

        /// <summary>Mindestwert für das Gesamtbauteil einer inhomogenen Fläche.</summary>
        public const double R_MIN_GESAMTBAUTEIL = 1.0;

        //
        // Abschnitt 6: Temperaturfaktor fRsi

        /// <summary>Mindest-Oberflächentemperatur innen θsi, °C.</summary>
        public const double THETA_SI_MIN_C = 17;

        /// <summary>Bemessungs-Innenlufttemperatur θᵢ, 6.3.</summary>
        public const double THETA_I_C = 20;

        /// <summary>Bemessungs-Außenlufttemperatur θₑ, 6.3.</summary>
        public const double THETA_E_AUSSEN_C = -5;

        /// <summary>Bemessungs-Umgebungslufttemperatur θₑ an einen unbeheizten Raum, 6.3.</summary>
        public const double THETA_E_UNBEHEIZT_C = 10;

        /// <summary>Wärmeübergangswiderstand innen Rsi = 0,25 m²·K/W (6.3, 6.4).</summary>
        public const double R_SI_6_3 = 0.25;

        /// <summary>Wärmeübergangswiderstand außen Rse = 0,04 m²·K/W, unmittelbar an
        /// Außenluft (6.3, 6.4).</summary>
        public const double R_SE_AUSSEN_6_3 = 0.04;

        /// <summary>Wärmeübergangswiderstand außen Rse = 0,17 m²·K/W, an einen unbeheizten
        /// Raum (6.3, 6.4).</summary>
        public const double R_SE_UNBEHEIZT_6_3 = 0.17;

        /// <summary>Mindest-Temperaturfaktor fRsi. Darunter besteht ein erhöhtes Risiko von
        /// Schimmelpilzbefall.</summary>
        public const double F_RSI_MIN = 0.7;

        /// <summary>Maximaler Rahmen-Wärmedurchgangskoeffizient Uf der transparenten Bauteile
        /// (5.1.2).</summary>
        public const double UF_MAX = 2.9;

        //
        // Fundstellen
        /// <summary>Fundstelle der Prüfung als Norm-Bezifferung.</summary>
        public static string Fundstelle(Mindestwaermeschutzregel r)
        {
            string abschnitt;
            switch (r)
            {
                case Mindestwaermeschutzregel.Tabelle3: abschnitt = "5.1.1, Tabelle 3"; break;
                case Mindestwaermeschutzregel.Oberflaechentemperatur: abschnitt = "5.1.1 mit 6.3"; break;
                case Mindestwaermeschutzregel.Temperaturfaktor: abschnitt = "6.2 mit 6.3"; break;
                case Mindestwaermeschutzregel.Rahmen: abschnitt = "5.1.2"; break;
                case Mindestwaermeschutzregel.NiedrigBeheizt: abschnitt = "5.1.1, Tabelle 3"; break;
                default: abschnitt = "5.1.1"; break;
            }
            // Rules not listed, such as mass, lightweight, Gefach and Gesamtbauteil, all cite the
            // general section 5.1.1.
            return NORM + ", " + abschnitt;
        }

        /// <summary>R-Wert-Mindestanforderung je Klasse nach Tabelle 3, m²·K/W. Ohne Klasse:
        /// null – die Zeile erzeugt keine Anforderung.</summary>
        public static double? RMin(Mindestwaermeschutzklasse k)
        {
            switch (k)
            {
                case Mindestwaermeschutzklasse.WandAussen: return R_MIN_WAND;
                case Mindestwaermeschutzklasse.WandNiedrigBeheizt: return R_MIN_WAND_NIEDRIG_BEHEIZT;
                case Mindestwaermeschutzklasse.DachAussen: return R_MIN_DACH;
                case Mindestwaermeschutzklasse.DeckeObenUnbeheizt: return R_MIN_DECKE_OBEN_UNBEHEIZT;
                case Mindestwaermeschutzklasse.DeckeUntenAussen: return R_MIN_DECKE_UNTEN_AUSSEN;
                case Mindestwaermeschutzklasse.DeckeUntenUnbeheizt: return R_MIN_DECKE_UNTEN_UNBEHEIZT;
                case Mindestwaermeschutzklasse.BodenErdreich: return R_MIN_BODEN_ERDREICH;
                case Mindestwaermeschutzklasse.Trennwand: return R_MIN_TRENNWAND;
                case Mindestwaermeschutzklasse.Trenndecke: return R_MIN_TRENNDECKE;
                case Mindestwaermeschutzklasse.Tuer:
                // Tuer and Keine have no Tabelle 3 row. Callers treat null as a limit of 0.
                default: return null;
            }
        }

        /// <summary>Bezeichnung der Klasse im Ergebnisfenster, aus der Ressource MWS_KLASSE_….
        /// Fehlt der Eintrag, kommt der Klassenname selbst.</summary>
        public static string Klassentext(Mindestwaermeschutzklasse k)
        {
            // Keine gives an empty label so that rows without a class show no text.
            if (k == Mindestwaermeschutzklasse.Keine) return "";
            string tx = MyResource.Resource.ResourceManager.GetString(
                "MWS_KLASSE_" + k.ToString().ToUpperInvariant(), MyResource.Resource.Culture);
            // A missing resource entry falls back to the enum name.
            return tx ?? k.ToString();
        }

        //
        // Bauteilzeile
        /// <summary>Prüfung einer benannten Bauteilzeile. Die Bauteilart und der Rand werden
        /// aus der Bauteilzeile übernommen, die Neigung gilt für das ganze Bauteil.</summary>
        public static Mindestwaermeschutzergebnis AmBauteil(BauteilaufbauModel m, BauteilModel b, double? raumsollwertC = null)
        {
            // Without a part row the catalogue check runs, using the default boundary for the
            // layup's own part type and no setpoint.
            if (b == null) return Katalog(m);
            // A blank part type on the row falls back to the layup's part type.
            string art = string.IsNullOrWhiteSpace(b.Bauteilart) ? m?.Bauteilart : b.Bauteilart;
            return Pruefen(m, art, b.Randbedingung, b.Neigung, raumsollwertC);
        }

        /// <summary>Schwelle der niedrig beheizten Zeile: Raumtemperatur 12 °C bis unter 19 °C.</summary>
        public static bool IstNiedrigBeheizt(double? raumsollwertC)
            => raumsollwertC.HasValue
               && raumsollwertC.Value >= NIEDRIG_BEHEIZT_AB_C - 1e-9
               && raumsollwertC.Value < NIEDRIG_BEHEIZT_UNTER_C - 1e-9;

        //
        // Katalogprüfung ohne Bauteilzeile
        /// <summary>Raumsollwert für die Niedrig-beheizt-Grenze: die Zonentemperatur, sonst die
        /// Sollvorgabe des Gebäudes; null nur, wo beide fehlen.</summary>
        public static double? Raumsollwert(ZoneModel zone, double? sollwertGebaeudeC)
        {
            double? zoneSoll = zone?.Raumsolltemperatur_Tag;
            // The zone's daytime setpoint has priority. The building value is used only when the
            // zone or its setpoint is missing.
            return zoneSoll ?? sollwertGebaeudeC;
        }

        public static Mindestwaermeschutzergebnis Katalog(BauteilaufbauModel m)
        {
            string art = m?.Bauteilart;
            // No setpoint is passed, so a catalogue wall always keeps the standard class and only
            // shows the low-heated row for information.
            return Pruefen(m, art, BauteilaufbauCtrl.RandVorgabe(art), null);
        }

        /// <summary>Prüfung einer Bauteilart und eines Randes. Herangezogen wird der
        /// Wärmedurchlasswiderstand R aus den Kennwerten des Bauteils und, bei inhomogenen
        /// Flächen, die Widerstände je Schicht.</summary>
        /// <param name="bauteilart">Positionswert; ist er leer, gilt die Art des Aufbaus.</param>
        /// <param name="neigungGrad">Neigung gegen die Senkrechte, Grad, 0 … 180.</param>
        /// <param name="raumsollwertC">Raumsollwert für die Grenze 19 °C: die Zonentemperatur.
        /// Liegt er zwischen 12 °C und unter 19 °C, wird aus der Außenwand die Klasse
        /// <c>WandNiedrigBeheizt</c>.</param>
        /// <remarks>
        /// Den Gefachabschnitt trägt eine Schicht selbst (<see cref="BauteilschichtModel.Abschnitt"/>);
        /// eine Schicht ohne Nummer gehört zu jedem Gefachstreifen.
        /// </remarks>
        public static Mindestwaermeschutzergebnis Pruefen(BauteilaufbauModel m, string bauteilart,
            string randbedingung, double? neigungGrad, double? raumsollwertC = null)
        {
            string art = string.IsNullOrWhiteSpace(bauteilart) ? m?.Bauteilart : bauteilart;

            //
            // Fenster
            if (Fensterkennwerte.IstFensterart(art)) return Transparent(m);

            Bauteilart? klasseArt = GebaeudeZonenabbildung.ArtAusZeile(art);
            // Doors are excluded by name even though a part type can be mapped for them. They end
            // here before any resistance is worked out.
            if (klasseArt == null || art == "TUER") return NichtAnwendbar(Format(MyResource.Resource.MWS_NA_ART, BauteilaufbauCtrl.BauteilartText(art)));

            Bauteilrand? rand = GebaeudeZonenabbildung.RandAusZeile(art, randbedingung);
            // An unknown boundary and an interior boundary are both reported as not applicable.
            if (rand == null || rand == Bauteilrand.Innen) return NichtAnwendbar(MyResource.Resource.MWS_NA_INNEN);

            BauteilaufbauKennwerte k = BauteilaufbauCtrl.KennwerteAmBauteil(m, art, randbedingung, neigungGrad, false);
            Mindestwaermeschutzklasse klasse = Klasse(art, k.NeigungGrad, rand.Value);

            // Die niedrig beheizte Zeile der Tabelle 3 (12 bis unter 19 °C) tritt an die Stelle der
            // senkrechten Außenfläche.
            bool niedrigBeheizt = IstNiedrigBeheizt(raumsollwertC);
            // The low-heated class replaces only the vertical outside wall. Roofs, floors and
            // ceilings keep their Tabelle 3 row whatever the room setpoint is.
            if (niedrigBeheizt && klasse == Mindestwaermeschutzklasse.WandAussen)
                klasse = Mindestwaermeschutzklasse.WandNiedrigBeheizt;

            // A class without a Tabelle 3 row gives a limit of 0, so any R passes the first row.
            double rMin = RMin(klasse) ?? 0;
            // Every boundary except the same zone counts as a heat-bridge case. Only these get the
            // mass check, the temperature factor and the surface temperature.
            bool waermebruecke = rand != Bauteilrand.Zone;
            bool inhomogen = InhomogeneSchichten.Inhomogen(m);

            var hinweise = new List<string>();
            if (waermebruecke) hinweise.Add(MyResource.Resource.MWS_HINWEIS_WAERMEBRUECKE);
            if (klasse == Mindestwaermeschutzklasse.WandNiedrigBeheizt)
                hinweise.Add(Format(MyResource.Resource.MWS_HINWEIS_NIEDRIG_BEHEIZT,
                    Zahl(raumsollwertC.Value, 1), Zahl(NIEDRIG_BEHEIZT_AB_C, 0), Zahl(NIEDRIG_BEHEIZT_UNTER_C, 0)));

            // Without a total R, no other row is built. The result carries only the undeterminable
            // Tabelle 3 row and leaves R_M2KW unset.
            if (k.R_M2KW == null)
            {
                string grund = string.IsNullOrEmpty(k.Grund) ? MyResource.Resource.BAUTEIL_MSG_KEINE_SCHICHT : k.Grund;
                return new Mindestwaermeschutzergebnis
                {
                    Urteil = Mindestwaermeschutzstand.NichtBestimmbar,
                    Meldung = Format(MyResource.Resource.MWS_URTEIL_NICHT_BESTIMMBAR, grund),
                    Klasse = klasse,
                    Inhomogen = inhomogen,
                    RMin_M2KW = rMin,
                    Zeilen = new[] { new Mindestwaermeschutzzeile(Mindestwaermeschutzregel.Tabelle3, Fundstelle(Mindestwaermeschutzregel.Tabelle3),
                                           Mindestwaermeschutzstand.NichtBestimmbar, null, rMin, grund,
                                           Klassentext(klasse)) },
                    Hinweise = hinweise,
                    FRsiStand = Mindestwaermeschutzstand.NichtBestimmbar,
                    NiedrigBeheizt = niedrigBeheizt,
                    RaumsollwertC = raumsollwertC
                };
            }

            double r = k.R_M2KW.Value;
            var zeilen = new List<Mindestwaermeschutzzeile>
            {
                Grenzzeile(Mindestwaermeschutzregel.Tabelle3, r, rMin, Klassentext(klasse))
            };

            // Ohne Raumsollwert wird die Zeile für niedrig beheizte Räume (0,55 m²·K/W) neben der
            // senkrechten Außenfläche zur Information mitgeführt; sie geht nicht ins Urteil ein.
            if (raumsollwertC == null && klasse == Mindestwaermeschutzklasse.WandAussen)
                zeilen.Add(Grenzzeile(Mindestwaermeschutzregel.NiedrigBeheizt, r,
                    R_MIN_WAND_NIEDRIG_BEHEIZT, Klassentext(Mindestwaermeschutzklasse.WandNiedrigBeheizt)));

            List<BauteilschichtModel> modelle = m?.Schichten?.Where(s => s != null).ToList() ?? new List<BauteilschichtModel>();
            double? waermeVsi = r; // homogener Wärmedurchlasswiderstand von innen nach außen, m²·K/W.

            if (!inhomogen)
            {
                // Homogene Fläche: der Temperaturfaktor wird mit dem Wert des ganzen Bauteils gerechnet.
                if (waermebruecke)
                {
                    // Leichtbauweise: unter 100 kg/m² gilt zusätzlich R ≥ 1,75 m²·K/W.
                    var (rho, schicht) = Masse(modelle, k);
                    if (rho != null)
                    {
                        // A mass of 100 kg/m² or more counts as met. Below that the mass row
                        // itself is marked not applicable, and the lightweight R ≥ 1.75 row
                        // decides instead.
                        zeilen.Add(new Mindestwaermeschutzzeile(Mindestwaermeschutzregel.Masse,
                            Fundstelle(Mindestwaermeschutzregel.Masse),
                            rho < MASSE_GRENZE_KGM2 ? Mindestwaermeschutzstand.NichtAnwendbar : Mindestwaermeschutzstand.Erfuellt,
                            rho, MASSE_GRENZE_KGM2, "", ""));
                        // Example: a single layer of 1400 kg/m³ and 0.175 m gives 245 kg/m², so no
                        // lightweight row is added.
                        if (rho < MASSE_GRENZE_KGM2)
                            zeilen.Add(Grenzzeile(Mindestwaermeschutzregel.Leichtbau, r, R_MIN_LEICHT, ""));
                    }
                    else
                        zeilen.Add(new Mindestwaermeschutzzeile(Mindestwaermeschutzregel.Masse,
                            Fundstelle(Mindestwaermeschutzregel.Masse), Mindestwaermeschutzstand.NichtBestimmbar,
                            null, MASSE_GRENZE_KGM2, Format(MyResource.Resource.MWS_GRUND_DICHTE, schicht ?? 0), ""));
                }
            }
            else
            {
                // Inhomogene Fläche: die schwächste Gefachstelle muss R ≥ 1,75 m²·K/W halten.
                var (gefach, gefachAbschnitt) = SchwaechstesGefach(m, modelle, k);
                // The strip number goes into the row's extra text. A null strip gives an empty
                // text, and a missing strip result is marked "–".
                zeilen.Add(gefach != null
                    ? Grenzzeile(Mindestwaermeschutzregel.Gefach, gefach.Value, 1.75, gefachAbschnitt?.ToString(CultureInfo.CurrentCulture) ?? "")
                    : new Mindestwaermeschutzzeile(Mindestwaermeschutzregel.Gefach, Fundstelle(Mindestwaermeschutzregel.Gefach), Mindestwaermeschutzstand.NichtBestimmbar, null, 1.75, MyResource.Resource.MWS_GRUND_GEFACH, "–"));

                // Gesamtbauteil ≥ 1,00 m²·K/W.
                zeilen.Add(Grenzzeile(Mindestwaermeschutzregel.Gesamtbauteil, r, R_MIN_GESAMTBAUTEIL, ""));

                // Für den Temperaturfaktor zählt der Gefachstreifen mit dem geringsten
                // Wärmedurchlasswiderstand.
                waermeVsi = SchwaechsterStreifen(m, modelle, k);
            }

            // Temperaturfaktor und innere Oberflächentemperatur
            double? frsi = null;
            Mindestwaermeschutzstand frsiStand = Mindestwaermeschutzstand.NichtAnwendbar;
            Mindestwaermeschutzzeile oberflaeche = null;
            if (waermebruecke)
            {
                // Rse follows the boundary: 0.04 for outside air and 0.17 for unheated space. Any
                // other non-zone boundary, such as ground, gets no outside surface resistance.
                double rse = (rand == Bauteilrand.Aussenluft) ? R_SE_AUSSEN_6_3
                           : (rand == Bauteilrand.Unbeheizt) ? R_SE_UNBEHEIZT_6_3
                           : 0.0;
                // Every boundary other than outside air uses the 10 °C design temperature.
                double thetaE = (rand == Bauteilrand.Aussenluft) ? THETA_E_AUSSEN_C : THETA_E_UNBEHEIZT_C;

                if (waermeVsi != null)
                {
                    // Example with R = 1.2 against outside air: fRsi = 1 − 0.25 / (0.25 + 1.2 +
                    // 0.04) = 1 − 0.168 ≈ 0.832, which meets 0.7.
                    frsi = Temperaturfaktor(waermeVsi.Value, rse);
                    frsiStand = frsi.Value >= F_RSI_MIN - 1e-9 ? Mindestwaermeschutzstand.Erfuellt : Mindestwaermeschutzstand.NichtErfuellt;
                    zeilen.Add(new Mindestwaermeschutzzeile(Mindestwaermeschutzregel.Temperaturfaktor,
                        Fundstelle(Mindestwaermeschutzregel.Temperaturfaktor), frsiStand, frsi, F_RSI_MIN,
                        frsiStand == Mindestwaermeschutzstand.NichtErfuellt
                            ? Format(MyResource.Resource.MWS_MELDUNG_FRSI, Zahl(frsi.Value, 2), Zahl(F_RSI_MIN, 2)) : "", ""));
                }
                else
                {
                    frsiStand = Mindestwaermeschutzstand.NichtBestimmbar;
                    zeilen.Add(new Mindestwaermeschutzzeile(Mindestwaermeschutzregel.Temperaturfaktor,
                        Fundstelle(Mindestwaermeschutzregel.Temperaturfaktor), frsiStand, null, F_RSI_MIN,
                        MyResource.Resource.MWS_GRUND_GEFACH, ""));
                }
                hinweise.Add(MyResource.Resource.MWS_HINWEIS_FRSI_FLAECHE);

                if (!inhomogen)
                {
                    // Innere Oberflächentemperatur θsi = θₑ + fRsi · (θᵢ − θₑ).
                    double thetaSi = thetaE + frsi.Value * (THETA_I_C - thetaE);
                    bool taupunktfrei = thetaSi >= THETA_SI_MIN_C - 1e-9;
                    oberflaeche = new Mindestwaermeschutzzeile(Mindestwaermeschutzregel.Oberflaechentemperatur,
                        Fundstelle(Mindestwaermeschutzregel.Oberflaechentemperatur),
                        taupunktfrei ? Mindestwaermeschutzstand.Erfuellt : Mindestwaermeschutzstand.NichtErfuellt,
                        thetaSi, THETA_SI_MIN_C, "", "");
                    zeilen.Add(oberflaeche);
                }
                else
                {
                    hinweise.Add(MyResource.Resource.MWS_HINWEIS_INHOMOGEN_ALTERNATIVE);
                }
            }

            // Urteil. Temperaturfaktor, Oberflächentemperatur und die informative Zeile für
            // niedrig beheizte Räume gehen nicht in die Mängelsuche ein.
            List<Mindestwaermeschutzzeile> alle = zeilen.Where(z =>
                    z.Regel != Mindestwaermeschutzregel.Temperaturfaktor &&
                    z.Regel != Mindestwaermeschutzregel.Oberflaechentemperatur &&
                    z.Regel != Mindestwaermeschutzregel.NiedrigBeheizt).ToList();
            // The first failing row in list order supplies the message. Tabelle 3 is always first,
            // so its failure wins over later rows.
            Mindestwaermeschutzzeile fehler = alle.FirstOrDefault(z => z.Stand == Mindestwaermeschutzstand.NichtErfuellt);
            Mindestwaermeschutzzeile bestimmbar = alle.FirstOrDefault(z => z.Stand == Mindestwaermeschutzstand.NichtBestimmbar);
            // Hält die innere Oberfläche die 17-°C-Regel, gilt der Mindestwärmeschutz als erfüllt.
            bool alternative = oberflaeche?.Stand == Mindestwaermeschutzstand.Erfuellt;
            bool ueberAlternative = false;

            Mindestwaermeschutzstand urteil;
            string meldung;
            // The order of the branches matters. Every row met gives plain Erfuellt. Otherwise the
            // 17 °C alternative is checked before any failure, and a failure outranks an
            // undeterminable row.
            if (fehler == null && bestimmbar == null)
            {
                urteil = Mindestwaermeschutzstand.Erfuellt;
                meldung = MyResource.Resource.MWS_URTEIL_ERFUELLT;
            }
            else if (alternative)
            {
                urteil = Mindestwaermeschutzstand.Erfuellt;
                ueberAlternative = true;
                meldung = Format(MyResource.Resource.MWS_URTEIL_ALTERNATIVE, Zahl(oberflaeche.Wert.Value, 1), Zahl(THETA_SI_MIN_C, 0));
            }
            else if (fehler != null)
            {
                urteil = Mindestwaermeschutzstand.NichtErfuellt;
                meldung = Format(MyResource.Resource.MWS_URTEIL_NICHT_ERFUELLT, fehler.Meldung);
            }
            else
            {
                urteil = Mindestwaermeschutzstand.NichtBestimmbar;
                meldung = Format(MyResource.Resource.MWS_URTEIL_NICHT_BESTIMMBAR, bestimmbar.Meldung);
            }

            return new Mindestwaermeschutzergebnis
            {
                Urteil = urteil,
                UeberAlternative = ueberAlternative,
                Meldung = meldung,
                Klasse = klasse,
                Inhomogen = inhomogen,
                Zeilen = zeilen,
                Hinweise = hinweise,
                R_M2KW = r,
                RMin_M2KW = rMin,
                FRsi = frsi,
                FRsiStand = frsiStand,
                NiedrigBeheizt = niedrigBeheizt,
                RaumsollwertC = raumsollwertC
            };
        }

        /// <summary>Temperaturfaktor aus Gleichung (4) von 6.3:
        /// fRsi = 1 − Rsi / (Rsi + R + Rse), mit Rsi = 0,25 m²·K/W.</summary>
        public static double Temperaturfaktor(double r_M2KW, double rSe_M2KW)
            => 1.0 - R_SI_6_3 / (R_SI_6_3 + r_M2KW + rSe_M2KW);

        /// <summary>Klasse nach Tabelle 3 aus Bauteilart, Neigung und Rand.</summary>
        internal static Mindestwaermeschutzklasse Klasse(string art, double neigungGrad, Bauteilrand rand)
        {
            // A tilt outside 0 … 180 degrees falls back to downward heat flow. The part type then
            // overrides the tilt for walls, roofs and ground slabs.
            Waermestromrichtung richtung = (neigungGrad >= 0 && neigungGrad <= 180)
                ? Bauteilreduktion.RichtungAusNeigung(neigungGrad, null) : Waermestromrichtung.Abwaerts;
            if (art == "AUSSENWAND" || art == "INNENWAND") richtung = Waermestromrichtung.Horizontal;
            else if (art == "DACH") richtung = Waermestromrichtung.Aufwaerts;
            else if (art == "BODENPLATTE") richtung = Waermestromrichtung.Abwaerts;

            // Against the same zone only the partition classes apply. Vertical parts give
            // Trennwand and all others give Trenndecke.
            if (rand == Bauteilrand.Zone)
                return richtung == Waermestromrichtung.Horizontal ? Mindestwaermeschutzklasse.Trennwand : Mindestwaermeschutzklasse.Trenndecke;
            if (richtung == Waermestromrichtung.Horizontal)
                return rand == Bauteilrand.Unbeheizt ? Mindestwaermeschutzklasse.WandAussen : Mindestwaermeschutzklasse.WandAussen;
            if (richtung == Waermestromrichtung.Aufwaerts)
                return rand == Bauteilrand.Unbeheizt ? Mindestwaermeschutzklasse.DeckeObenUnbeheizt : Mindestwaermeschutzklasse.DachAussen;
            // Downward flow: unheated gives the unheated ceiling class, ground gives the ground
            // slab class, and everything else counts as outside air.
            return rand == Bauteilrand.Unbeheizt ? Mindestwaermeschutzklasse.DeckeUntenUnbeheizt
                 : rand == Bauteilrand.Erdreich ? Mindestwaermeschutzklasse.BodenErdreich
                 : Mindestwaermeschutzklasse.DeckeUntenAussen;
        }

        /// <summary>Flächenbezogene Gesamtmasse = Σ ρᵢ·dᵢ über die nicht entfallenen Schichten,
        /// kg/m². Fehlt bei einer Masse-Schicht die Rohdichte, ist die Masse nicht bestimmbar.</summary>
        internal static (double? rho, int? schicht) Masse(IReadOnlyList<BauteilschichtModel> modelle, BauteilaufbauKennwerte k)
        {
            double m = 0;
            for (int i = 0; i < modelle.Count; i++)
            {
                // Layers marked Entfallen in the per-layer origin list are skipped. A list shorter
                // than the layer list leaves the extra layers counted.
                if (i < k.HerkunftJeSchicht.Count && k.HerkunftJeSchicht[i] == Schichtherkunft.Entfallen) continue;
                BauteilschichtModel s = modelle[i];
                // Air layers add no mass and need no density.
                if (s.IstLuftschicht) continue;
                // A missing or negative density, or a thickness of zero or less, stops the sum. No
                // partial mass is returned.
                if (!(s.Rho is double rho) || rho < 0 || s.Dicke <= 0) return (null, i + 1);
                m += rho * s.Dicke;
            }
            return (m, null);
        }

        /// <summary>Rechnerischer Wärmedurchlasswiderstand eines Gefachstreifens: die nicht
        /// entfallenen Schichten des Abschnitts und die Schichten ohne Abschnitt.</summary>
        private static double? Streifen(IReadOnlyList<BauteilschichtModel> modelle, BauteilaufbauKennwerte k, int nr)
        {
            double r = 0;
            for (int i = 0; i < modelle.Count; i++)
            {
                if (i < k.HerkunftJeSchicht.Count && k.HerkunftJeSchicht[i] == Schichtherkunft.Entfallen) continue;
                // A layer with a different section number is skipped, while layers without a
                // number are added to every strip.
                if (modelle[i].Abschnitt is int abschnitt && abschnitt != nr) continue; // Schichten ohne Abschnitt gehören zu jedem Streifen.
                // A layer with no resistance, or beyond the resistance list, makes the whole strip
                // undeterminable and not merely short.
                if (!(i < k.RJeSchicht_M2KW.Count && k.RJeSchicht_M2KW[i] is double rv)) return null;
                r += rv;
            }
            return r;
        }

        /// <summary>Die im Bauteilschnitt eingetragenen Gefachabschnitte, aufsteigend.</summary>
        private static List<int> Nummern(IReadOnlyList<BauteilschichtModel> modelle)
            => modelle.Where(s => s.Abschnitt != null)
                .Select(s => s.Abschnitt.Value).Distinct().OrderBy(n => n).ToList();

        /// <summary>Die schwächste Stelle einer inhomogenen Fläche für die Anforderung
        /// R ≥ 1,75 m²·K/W: unter den Abschnitten mit einer Dämmschicht (λ ≤ 0,1 W/(m·K)) der
        /// mit dem geringsten Streifenwiderstand; hat keiner eine Dämmschicht, der Abschnitt mit
        /// dem größten Flächenanteil.</summary>
        internal static (double? r, int? abschnitt) SchwaechstesGefach(BauteilaufbauModel m,
            IReadOnlyList<BauteilschichtModel> modelle, BauteilaufbauKennwerte k)
        {
            var nummern = Nummern(modelle);
            // Without numbered sections no strip exists, and the Gefach row becomes
            // NichtBestimmbar.
            if (nummern.Count == 0) return (null, null);

            // Only strips holding a non-air layer with 0 < λ ≤ 0.1 W/(m·K) are candidates. A λ of
            // zero or a missing λ does not count as insulation.
            var mitKern = nummern.Where(nr => modelle.Any(s => s.Abschnitt == nr && !s.IstLuftschicht
                && s.Lambda is double l && l > 0 && l <= 0.1)).ToList();
            // With no insulated strip, the strip with the largest area share is taken. Missing
            // shares count as 0, and on a tie the lowest number wins because sorting is stable.
            if (mitKern.Count == 0)
                mitKern = new List<int> { nummern.OrderByDescending(nr =>
                    m?.Abschnitte?.FirstOrDefault(a => a?.Nummer == nr)?.Flaechenanteil ?? 0.0).First() };

            double? r = null;
            int? abschnitt = null;
            foreach (int nr in mitKern)
            {
                // One undeterminable candidate strip voids the whole result, even when other
                // strips could be computed.
                if (Streifen(modelle, k, nr) is not double ri) return (null, null);
                // A strict less-than keeps the lower-numbered strip on equal resistance.
                if (r == null || ri < r.Value) { r = ri; abschnitt = nr; }
            }
            return (r, abschnitt);
        }

        /// <summary>Schwächster Wärmedurchlasswiderstand über die Gefachstreifen.</summary>
        internal static double? SchwaechsterStreifen(BauteilaufbauModel m,
            IReadOnlyList<BauteilschichtModel> modelle, BauteilaufbauKennwerte k)
        {
            double? r = null;
            // With no numbered sections this returns null, so the temperature factor of an
            // inhomogeneous part is then not determinable.
            foreach (int nr in Nummern(modelle))
            {
                if (Streifen(modelle, k, nr) is not double ri) return null;
                if (r == null || ri < r.Value) r = ri;
            }
            return r;
        }

        //
        // Transparente Bauteile
        private static Mindestwaermeschutzergebnis Transparent(BauteilaufbauModel m)
        {
            Fensteraufbau fa = Fensterkennwerte.AusAufbau(m);
            var hinweise = new List<string> { MyResource.Resource.MWS_HINWEIS_VERGLASUNG, MyResource.Resource.MWS_HINWEIS_TRANSPARENT_FRSI };
            Mindestwaermeschutzzeile rz;
            // The frame check is the only rule for windows. Its status becomes the verdict
            // directly, and a missing Uf gives NichtBestimmbar.
            if (fa.Uf is double uf)
            {
                // The tolerance lets Uf equal to 2.9 pass despite rounding.
                bool ok = uf <= UF_MAX + 1e-9;
                rz = new Mindestwaermeschutzzeile(Mindestwaermeschutzregel.Rahmen,
                    Fundstelle(Mindestwaermeschutzregel.Rahmen), ok ? Mindestwaermeschutzstand.Erfuellt : Mindestwaermeschutzstand.NichtErfuellt,
                    uf, UF_MAX, ok ? "" : Format(MyResource.Resource.MWS_MELDUNG_UF, Zahl(uf, 2), Zahl(UF_MAX, 1)), "");
            }
            else
                rz = new Mindestwaermeschutzzeile(Mindestwaermeschutzregel.Rahmen, Fundstelle(Mindestwaermeschutzregel.Rahmen),
                    Mindestwaermeschutzstand.NichtBestimmbar, null, UF_MAX, MyResource.Resource.MWS_GRUND_UF, "");

            return new Mindestwaermeschutzergebnis
            {
                Urteil = rz.Stand,
                Meldung = rz.Stand == Mindestwaermeschutzstand.Erfuellt
                    ? MyResource.Resource.MWS_URTEIL_ERFUELLT
                    : rz.Stand == Mindestwaermeschutzstand.NichtErfuellt
                        ? Format(MyResource.Resource.MWS_URTEIL_NICHT_ERFUELLT, rz.Meldung)
                        : Format(MyResource.Resource.MWS_URTEIL_NICHT_BESTIMMBAR, rz.Meldung),
                Transparent = true,
                Zeilen = new[] { rz },
                Hinweise = hinweise,
                FRsiStand = Mindestwaermeschutzstand.NichtAnwendbar
            };
        }

        /// <summary>
        /// A not-applicable result has no rows, class or R values, only the message.
        /// </summary>
        private static Mindestwaermeschutzergebnis NichtAnwendbar(string meldung) => new Mindestwaermeschutzergebnis
        {
            Urteil = Mindestwaermeschutzstand.NichtAnwendbar,
            Meldung = meldung,
            Zeilen = Array.Empty<Mindestwaermeschutzzeile>(),
            FRsiStand = Mindestwaermeschutzstand.NichtAnwendbar
        };

        private static Mindestwaermeschutzzeile Grenzzeile(Mindestwaermeschutzregel regel, double r, double grenze, string zusatz)
        {
            // The 1e-9 tolerance makes a resistance equal to the limit pass despite floating-point
            // rounding.
            bool ok = r >= grenze - 1e-9;
            return new Mindestwaermeschutzzeile(regel, Fundstelle(regel),
                ok ? Mindestwaermeschutzstand.Erfuellt : Mindestwaermeschutzstand.NichtErfuellt, r, grenze,
                ok ? "" : Format(MyResource.Resource.MWS_MELDUNG_R, Regeltext(regel, zusatz), Zahl(r, 2), Zahl(grenze, 2), Fundstelle(regel)),
                zusatz ?? "");
        }

        public static string Regeltext(Mindestwaermeschutzregel regel, string zusatz = "")
        {
            string tx = MyResource.Resource.ResourceManager.GetString(
                "MWS_REGEL_" + regel.ToString().ToUpperInvariant(), MyResource.Resource.Culture);
            // Der Ressourcentext nimmt den Zusatz an der Stelle {0} auf; fehlt der Text, kommt
            // der Name der Regel.
            return Format(tx ?? regel.ToString(), zusatz ?? "");
        }

        private static string Zahl(double w, int stellen)
            => w.ToString("F" + stellen.ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentCulture);

        private static string Format(string muster, params object[] werte)
            => string.Format(CultureInfo.CurrentCulture, muster, werte);
    }
}
