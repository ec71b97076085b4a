using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Vorstufe einer rein lesenden Modellprüfung vor der Rechnung. Sie übernimmt keinen
    /// Wert und ändert kein Modell; die Ampel ist eine Hinweisfarbe. Für das
    /// Nichtwohngebäude sind die Wohngebäudefälle inaktiv.
    /// </summary>
    internal static class Modellpruefung
    {
        internal const string ZONE_OHNE_BAUTEILE = "ZONE_OHNE_BAUTEILE";
        internal const string ZONE_OHNE_AUSSENBAUTEIL = "ZONE_OHNE_AUSSENBAUTEIL";
        internal const string HUELLE_OHNE_AUSSENWAND = "HUELLE_OHNE_AUSSENWAND";
        internal const string HUELLE_OHNE_DACH = "HUELLE_OHNE_DACH";
        internal const string HUELLE_OHNE_BODEN = "HUELLE_OHNE_BODEN";
        internal const string BAUTEILART_UNBEKANNT = "BAUTEILART_UNBEKANNT";
        internal const string FLAECHE_FEHLT = "FLAECHE_FEHLT";
        internal const string RANDBEDINGUNG_FEHLT = "RANDBEDINGUNG_FEHLT";
        // Nicht berechnungswirksam: stehen heute im Modell, gehen aber nicht in die
        // Norm-Rechnung ein.
        internal const string TEMPERATURFAKTOR_OHNE_WIRKUNG = "TEMPERATURFAKTOR_OHNE_WIRKUNG";
        internal const string UNBEHEIZT_ART_OHNE_WIRKUNG = "UNBEHEIZT_ART_OHNE_WIRKUNG";
        internal const string TEMPERATURFAKTOR_AUS_TABELLE = "TEMPERATURFAKTOR_AUS_TABELLE";
        internal const string SONNENSCHUTZ_OHNE_WIRKUNG = "SONNENSCHUTZ_OHNE_WIRKUNG";
        internal const string SONNENSCHUTZ_WOCHENENDE_WOHN = "SONNENSCHUTZ_WOCHENENDE_WOHN";
        internal const string SONNENEINTRAG_UEBERSCHRITTEN = "SONNENEINTRAG_UEBERSCHRITTEN";
        internal const string AZIMUT_FEHLT = "AZIMUT_FEHLT";
        internal const string EINZONE_FLAECHE_FEHLT = "EINZONE_FLAECHE_FEHLT";
        internal const string EINZONE_U_FEHLT = "EINZONE_U_FEHLT";
        internal const string HUELLE_OFFEN = "HUELLE_OFFEN";
        internal const string HUELLE_OBEN_FEHLT = "HUELLE_OBEN_FEHLT";
        internal const string HUELLE_UNTEN_FEHLT = "HUELLE_UNTEN_FEHLT";
        internal const string HUELLE_GESPIEGELT = "HUELLE_GESPIEGELT";
        internal const string TYPNAME_WIDERSPRUCH = "TYPNAME_WIDERSPRUCH";
        /// <summary>
        /// Die Lücken der Hüllbilanz, zu denen die Prüfung einen objektbezogenen
        /// Vorschlag anbietet.
        /// </summary>
        internal static readonly IReadOnlyCollection<string> HUELLENLUECKEN =
            new HashSet<string>(StringComparer.Ordinal)
            {
                ZONE_OHNE_BAUTEILE,
                HUELLE_OFFEN,
                HUELLE_OBEN_FEHLT,
                HUELLE_UNTEN_FEHLT
            };
        internal const string NUR_U_WERT = "NUR_U_WERT";
        internal const string OHNE_U_OHNE_AUFBAU = "OHNE_U_OHNE_AUFBAU";
        internal const string AUFBAU_UNGEEIGNET = "AUFBAU_UNGEEIGNET";
        internal const string SCHICHT_OHNE_STOFFWERT = "SCHICHT_OHNE_STOFFWERT";
        /// <summary>
        /// Der eingetragene U-Wert weicht von dem ab, den der gewählte Schichtaufbau rechnet,
        /// anders als „NUR_U_WERT“ (ohne Aufbau) und „OHNE_U_OHNE_AUFBAU“ (ganz ohne Quelle).
        /// </summary>
        internal const string U_GEGEN_AUFBAU = "U_GEGEN_AUFBAU";
        internal const string U_HERKUNFT_UNBEKANNT = "U_HERKUNFT_UNBEKANNT";
        internal const string MINDESTWAERMESCHUTZ = "MINDESTWAERMESCHUTZ";
        internal const string U_GEGEN_KLASSE = "U_GEGEN_KLASSE";
        /// <summary>
        /// Näherung der Klassenregel: der U-Wert liegt über dem Doppelten der niedrigeren Klasse.
        /// </summary>
        internal const double U_KLASSE_FAKTOR = 2.0;
        /// <summary>
        /// Näherung der Klassenregel: die Überschreitung muss mindestens 0,3 W/(m²·K) groß sein.
        /// </summary>
        internal const double U_KLASSE_ABSTAND = 0.3;
        /// <summary>
        /// Relative Toleranz eines hinterlegten Schichtaufbaus gegen den eingetragenen U-Wert.
        /// </summary>
        internal const double U_AUFBAU_TOLERANZ = 0.01;
        internal const string KAPAZITAET_FEHLT = "KAPAZITAET_FEHLT";
        internal const string EINZONE_BAUWEISE_FEHLT = "EINZONE_BAUWEISE_FEHLT";
        internal const string ZONE_OHNE_PROFIL = "ZONE_OHNE_PROFIL";
        internal const string DIN_OHNE_KATALOGTREFFER = "DIN_OHNE_KATALOGTREFFER";
        internal const string PROFIL_AUS_REGEL = "PROFIL_AUS_REGEL";
        internal const string HEIZKALENDER_GEERBT = "HEIZKALENDER_GEERBT";
        internal const string UNBEHEIZT_MIT_HEIZKALENDER = "UNBEHEIZT_MIT_HEIZKALENDER";
        internal const string KUEHLKALENDER_FEHLT = "KUEHLKALENDER_FEHLT";
        internal const string LUEFTUNG_GEERBT = "LUEFTUNG_GEERBT";
        internal const string LUEFTUNG_OHNE_RUECKGEWINNUNG = "LUEFTUNG_OHNE_RUECKGEWINNUNG";
        internal const string FERIEN_FEHLEN = "FERIEN_FEHLEN";
        internal const string HEIZPERIODE_FEHLT = "HEIZPERIODE_FEHLT";
        internal const string KLIMAREGION_FEHLT = "KLIMAREGION_FEHLT";
        internal const string NORDRICHTUNG_ANGENOMMEN = "NORDRICHTUNG_ANGENOMMEN";
        internal const string FEIERTAGSLAND_FEHLT = "FEIERTAGSLAND_FEHLT";
        internal const string PFLICHTGROESSE_FEHLT = "PFLICHTGROESSE_FEHLT";
        internal const string RECHENWEG_ABGELEHNT = "RECHENWEG_ABGELEHNT";
        private const double FLAECHE_LEER = 1e-6;

        /// <summary>
        /// Die Befundcodes, nach Prüfgruppe geordnet.
        /// </summary>
        internal static readonly IReadOnlyDictionary<Pruefgruppe, string[]> CODES =
            new Dictionary<Pruefgruppe, string[]>
            {
                [Pruefgruppe.GeometrieBauteile] = new[] { ZONE_OHNE_BAUTEILE, ZONE_OHNE_AUSSENBAUTEIL, HUELLE_OHNE_AUSSENWAND, HUELLE_OHNE_DACH, HUELLE_OHNE_BODEN, BAUTEILART_UNBEKANNT, FLAECHE_FEHLT, RANDBEDINGUNG_FEHLT, AZIMUT_FEHLT, EINZONE_FLAECHE_FEHLT, EINZONE_U_FEHLT, HUELLE_OFFEN, HUELLE_OBEN_FEHLT, HUELLE_UNTEN_FEHLT, HUELLE_GESPIEGELT, TEMPERATURFAKTOR_OHNE_WIRKUNG, UNBEHEIZT_ART_OHNE_WIRKUNG, TEMPERATURFAKTOR_AUS_TABELLE, SONNENSCHUTZ_OHNE_WIRKUNG, SONNENSCHUTZ_WOCHENENDE_WOHN, SONNENEINTRAG_UEBERSCHRITTEN },
                [Pruefgruppe.AufbautenStoffwerte] = new[] { NUR_U_WERT, OHNE_U_OHNE_AUFBAU, AUFBAU_UNGEEIGNET, SCHICHT_OHNE_STOFFWERT, KAPAZITAET_FEHLT, EINZONE_BAUWEISE_FEHLT, U_GEGEN_AUFBAU, U_HERKUNFT_UNBEKANNT, MINDESTWAERMESCHUTZ, U_GEGEN_KLASSE },
                [Pruefgruppe.NutzungKonditionierung] = new[] { ZONE_OHNE_PROFIL, DIN_OHNE_KATALOGTREFFER, PROFIL_AUS_REGEL, HEIZKALENDER_GEERBT, UNBEHEIZT_MIT_HEIZKALENDER, KUEHLKALENDER_FEHLT, LUEFTUNG_GEERBT, LUEFTUNG_OHNE_RUECKGEWINNUNG, FERIEN_FEHLEN, HEIZPERIODE_FEHLT },
                [Pruefgruppe.OrtLage] = new[] { KLIMAREGION_FEHLT, NORDRICHTUNG_ANGENOMMEN, FEIERTAGSLAND_FEHLT },
                [Pruefgruppe.Rechenfaehigkeit] = new[] { PFLICHTGROESSE_FEHLT, RECHENWEG_ABGELEHNT }
            };

        /// <summary>
        /// Ob ein Befundcode eine Lücke der Hüllbilanz meldet: an dieser Stelle bietet die
        /// Prüfung einen objektbezogenen Vorschlag an, die fehlende Wand oder Fläche
        /// einzutragen, statt sie nur zu beanstanden.
        /// </summary>
        internal static bool IstHuellenluecke(string code)
        {
            // A null code is simply not a gap, so callers need no null check.
            return code != null && HUELLENLUECKEN.Contains(code);
        }

        /// <summary>
        /// Ob der U-Wert aus der Datei über der Klasse liegt: mehr als das Doppelte des
        /// Klassenwertes und mindestens um den Klassenabstand darüber.
        /// </summary>
        internal static bool UUeberKlasse(double uDatei, double uKlasse)
        {
            // Both conditions must hold. For example, with a class value of 0.2 the file value
            // must exceed 0.4 and reach at least 0.5, so 0.45 does not count. With a class value
            // of 0.5, 1.01 counts. The 1e-9 lets a value exactly on the 0.3 distance pass despite
            // floating-point rounding. A class value of 0 or less never counts.
            return uKlasse > 0 && uDatei > U_KLASSE_FAKTOR * uKlasse
                && uDatei >= uKlasse + U_KLASSE_ABSTAND - 1e-9;
        }

        /// <summary>
        /// Die Stelle der Oberfläche, an die eine Prüfgruppe springt.
        /// </summary>
        internal static Pruefsprungziel Sprungziel(Pruefgruppe g)
        {
            // Location data and computability have no field of their own to jump to and fall
            // through to the findings list.
            switch (g)
            {
                case Pruefgruppe.GeometrieBauteile:
                    return Pruefsprungziel.Randbedingung;
                case Pruefgruppe.AufbautenStoffwerte:
                    return Pruefsprungziel.Aufbau;
                case Pruefgruppe.NutzungKonditionierung:
                    return Pruefsprungziel.Zonen;
                default:
                    return Pruefsprungziel.Befund;
            }
        }

        internal static string Text(string code, params object[] a)
        {
            return Ressource("MP_BEFUND_" + code, a);
        }

        /// <summary>
        /// Der Ressourcentext zum Schlüssel, bei fehlendem Eintrag der Schlüssel selbst.
        /// </summary>
        internal static string Ressource(string schluessel, params object[] a)
        {
            // If the resource is missing, the key itself is shown, so a missing text stays visible
            // instead of blank.
            string text = MyResource.Resource.ResourceManager.GetString(schluessel, MyResource.Resource.Culture)
                ?? schluessel;
            // Without arguments the text is not passed through string.Format. Braces in a text
            // without placeholders therefore cannot throw.
            if (a != null && a.Length != 0)
            {
                return string.Format(CultureInfo.CurrentCulture, text, a);
            }
            return text;
        }

        /// <summary>
        /// Ob ein Sonnenschutz rechnerisch wirkt: nur an einem transparenten Bauteil zur Außenluft.
        /// </summary>
        internal static bool SonnenschutzWirkt(BauteilModel b)
        {
            // An empty boundary condition counts as outside air here. Without a direct Fc value,
            // shading never has an effect, even when other shading fields are filled in.
            return b.Sonnenschutz_Fc_Direkt.HasValue
                && Bauteilzuordnung.IstTransparent(b.Bauteilart)
                && (b.Randbedingung == null
                    || string.Equals(b.Randbedingung, "AUSSENLUFT", StringComparison.Ordinal));
        }

        private static string Zahl(double w)
        {
            // Rounds to three decimal places and drops trailing zeros, so 0.2500 shows as "0,25"
            // or "0.25" depending on the current culture.
            return Math.Round(w, 3).ToString("0.###", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Runs every check group and folds the findings into one result. The model is only read,
        /// and the result depends only on the state s. The checks fill a single list, and the order
        /// of the calls sets the order of the findings within a group.
        /// </summary>
        internal static Modellpruefergebnis Pruefen(Modellpruefstand s)
        {
            // A missing state is a caller error and throws. It is never treated as an empty model.
            if (s == null)
            {
                throw new ArgumentNullException(nameof(s));
            }
            var befunde = new List<Modellbefund>();
            if (s.Mehrzonen)
            {
                GeometrieZonen(s, befunde);
                AufbautenZonen(s, befunde);
                AufbautenKlasse(s, befunde);
                NutzungZonen(s, befunde);
            }
            else
            {
                GeometrieEinzone(s, befunde);
                // The negated comparison also catches NaN. A missing or nonpositive construction
                // type then yields a yellow finding, not a silent pass.
                if (!(s.Bauweise > 0))
                {
                    befunde.Add(new Modellbefund(Pruefgruppe.AufbautenStoffwerte,
                        EINZONE_BAUWEISE_FEHLT, Pruefampel.Gelb,
                        Text(EINZONE_BAUWEISE_FEHLT)));
                }
            }
            // These three groups run for both the multi-zone and the single-zone model. Each of
            // them branches on s.Mehrzonen itself where the two differ.
            Konditionierung(s, befunde);
            OrtLage(s, befunde);
            Rechenfaehigkeit(s, befunde);

            var gruppen = new List<Pruefgruppenergebnis>();
            // The groups are ordered by their numeric enum value, so the result always lists every
            // group, even one without findings. Renumbering Pruefgruppe changes this order.
            foreach (Pruefgruppe g in Enum.GetValues(typeof(Pruefgruppe)).Cast<Pruefgruppe>()
                .OrderBy(x => (int)x))
            {
                List<Modellbefund> jeGruppe = befunde.Where(x => x.Gruppe == g).ToList();
                // An empty group is green. Otherwise the group takes its worst finding, which
                // relies on the enum order of Pruefampel running from green to red.
                Pruefampel ampel = jeGruppe.Count == 0
                    ? Pruefampel.Gruen : jeGruppe.Max(x => x.Ampel);
                gruppen.Add(new Pruefgruppenergebnis(g, ampel, jeGruppe, Sprungziel(g)));
            }
            // Every group has an entry, so gruppen is never empty and Max cannot throw here.
            Pruefampel gesamt = gruppen.Max(x => x.Ampel);
            // A finding that blocks the calculation wins over every colour. Only after that does
            // the worst light decide: red gives Fehlerhaft, yellow gives MitHinweisen, and green
            // gives Bereit.
            Rechenstatus status = befunde.Any(x => x.SperrtRechnung) ? Rechenstatus.Gesperrt
                : gesamt == Pruefampel.Rot ? Rechenstatus.Fehlerhaft
                : gesamt == Pruefampel.Gelb ? Rechenstatus.MitHinweisen
                : Rechenstatus.Bereit;
            return new Modellpruefergebnis(s.IdGebaeude, s.Mehrzonen, status, gruppen);
        }

        private static bool IstAussenrand(string rand)
        {
            // Here null counts as an outer boundary. The caller uses it together with Rand, which
            // has already resolved null to AUSSENLUFT or ZONE.
            return rand == null || rand == "AUSSENLUFT" || rand == "ERDREICH" || rand == "UNBEHEIZT";
        }

        /// <summary>
        /// Die Randbedingung eines Bauteils; ohne Eintrag gilt je nach Bauteilart die Nachbarzone
        /// oder die Außenluft.
        /// </summary>
        internal static string Rand(BauteilModel b)
        {
            string rand = b.Randbedingung;
            if (rand == null)
            {
                // Only for part types where empty means "inside" does the neighbouring zone apply.
                // Every other empty entry is read as outside air.
                if (!GebaeudeZonenCtrl.LeerHeisstInnen(b.Bauteilart))
                {
                    return "AUSSENLUFT";
                }
                rand = "ZONE";
            }
            return rand;
        }

        private static void GeometrieZonen(Modellpruefstand s,
            List<Modellbefund> f)
        {
            // These three flags collect across all zones. The building-wide envelope findings at
            // the end therefore appear only when no zone has a matching outer part.
            bool aussenwand = false;
            bool dach = false;
            bool boden = false;
            foreach (ZoneModel z in s.Zonen)
            {
                List<BauteilModel> bauteile = z.Bauteile ?? new List<BauteilModel>();
                // A zone without parts gets only this red finding. The per-part checks are skipped
                // for it, and HuelleJeZone skips it as well.
                if (bauteile.Count == 0)
                {
                    f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                        ZONE_OHNE_BAUTEILE, Pruefampel.Rot,
                        Text(ZONE_OHNE_BAUTEILE, z.Bezeichner), z.ID));
                    // Bauteile is not null-filtered here as it is in Typnamen. A null part in the
                    // list would fail in the loops below.
                    continue;
                }
                // Unheated zones need no outer part and are exempt from this finding.
                if (z.IstBeheizt
                    && !bauteile.Any(x => IstAussenrand(Rand(x)) && Rand(x) != "ZONE"))
                {
                    f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                        ZONE_OHNE_AUSSENBAUTEIL, Pruefampel.Gelb,
                        Text(ZONE_OHNE_AUSSENBAUTEIL, z.Bezeichner), z.ID));
                }
                foreach (BauteilModel b in bauteile)
                {
                    bool aussen = Rand(b) != "ZONE";
                    Bauteilart? art = GebaeudeZonenabbildung.ArtAusZeile(b.Bauteilart);
                    // Without a stored slope, the default slope of the part type applies. An
                    // unknown type falls back to 90°, which is vertical.
                    double neigung = b.Neigung
                        ?? (art.HasValue ? BauteilEingang.VorgabeNeigung(art.GetValueOrDefault()) : 90.0);
                    if (aussen)
                    {
                        if (b.Bauteilart == "AUSSENWAND" || b.Bauteilart == "VORHANGFASSADE")
                        {
                            aussenwand = true;
                        }
                        // A ceiling with a slope below 90° counts as roof, and one with a slope of
                        // 90° or more counts as floor. Exactly 90° therefore counts as floor.
                        if (b.Bauteilart == "DACH" || (b.Bauteilart == "DECKE" && neigung < 90.0))
                        {
                            dach = true;
                        }
                        if (b.Bauteilart == "BODENPLATTE" || (b.Bauteilart == "DECKE" && neigung >= 90.0))
                        {
                            boden = true;
                        }
                    }
                    if (!art.HasValue || b.Bauteilart == "SONSTIGES")
                    {
                        f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                            BAUTEILART_UNBEKANNT, Pruefampel.Gelb,
                            Text(BAUTEILART_UNBEKANNT, b.Bezeichner, z.Bezeichner),
                            z.ID, b.ID, b.Flaeche));
                    }
                    // The negated comparison also catches NaN and negative values, and the extra
                    // test catches infinity. Such a part is red because no area can be taken into
                    // the calculation.
                    if (!(b.Flaeche > 0) || double.IsInfinity(b.Flaeche))
                    {
                        f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                            FLAECHE_FEHLT, Pruefampel.Rot,
                            Text(FLAECHE_FEHLT, b.Bezeichner, z.Bezeichner),
                            z.ID, b.ID));
                    }
                    // This tests the stored value, not Rand. The finding appears exactly where
                    // Rand silently assumes outside air.
                    if (b.Randbedingung == null && !GebaeudeZonenCtrl.LeerHeisstInnen(b.Bauteilart))
                    {
                        f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                            RANDBEDINGUNG_FEHLT, Pruefampel.Gelb,
                            Text(RANDBEDINGUNG_FEHLT, b.Bezeichner, z.Bezeichner),
                            z.ID, b.ID, b.Flaeche));
                    }
                    // A temperature factor or a kind of unheated space only counts against an
                    // unheated neighbouring space. Anywhere else they are reported as having no
                    // effect.
                    if (b.Temperaturfaktor.HasValue
                        && !string.Equals(b.Randbedingung, "UNBEHEIZT", StringComparison.Ordinal))
                    {
                        f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                            TEMPERATURFAKTOR_OHNE_WIRKUNG, Pruefampel.Gelb,
                            Text(TEMPERATURFAKTOR_OHNE_WIRKUNG, b.Bezeichner, z.Bezeichner,
                                Zahl(b.Temperaturfaktor.Value)),
                            z.ID, b.ID, b.Flaeche));
                    }
                    if (TemperaturfaktorVorgaben.ArtZu(b.Unbeheizt_Art) != null
                        && !string.Equals(b.Randbedingung, "UNBEHEIZT", StringComparison.Ordinal))
                    {
                        f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                            UNBEHEIZT_ART_OHNE_WIRKUNG, Pruefampel.Gelb,
                            Text(UNBEHEIZT_ART_OHNE_WIRKUNG, b.Bezeichner, z.Bezeichner, b.Unbeheizt_Art),
                            z.ID, b.ID, b.Flaeche));
                    }
                    // A table suggestion is offered only when no factor of its own is entered, so
                    // the two findings above and this one do not collide on the same stored value.
                    if (!b.Temperaturfaktor.HasValue)
                    {
                        TemperaturfaktorVorgaben.Eintrag eintrag = TemperaturfaktorVorgaben.Vorschlag(
                            b.Bauteilart, b.Neigung, b.Randbedingung, b.Unbeheizt_Art);
                        if (eintrag != null)
                        {
                            f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                                TEMPERATURFAKTOR_AUS_TABELLE, Pruefampel.Gelb,
                                Text(TEMPERATURFAKTOR_AUS_TABELLE, b.Bezeichner, z.Bezeichner,
                                    Zahl(eintrag.Wert), eintrag.Fundstelle),
                                z.ID, b.ID, b.Flaeche));
                        }
                    }
                    // Any shading field that is filled in is enough. The finding appears when
                    // those fields cannot take effect under SonnenschutzWirkt.
                    if ((b.Sonnenschutz_Fc_Direkt.HasValue || b.Sonnenschutz_Fc_Diffus.HasValue
                        || b.Sonnenschutz_Steuerung != null || b.Sonnenschutz_Schwelle_Wm2.HasValue
                        || b.Sonnenschutz_Heiztag_Offen.HasValue || b.Sonnenschutz_Automatik.HasValue)
                        && !SonnenschutzWirkt(b))
                    {
                        f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                            SONNENSCHUTZ_OHNE_WIRKUNG, Pruefampel.Gelb,
                            Text(SONNENSCHUTZ_OHNE_WIRKUNG, b.Bezeichner, z.Bezeichner),
                            z.ID, b.ID, b.Flaeche));
                    }
                    // Only for residential buildings, and only for an effective shading without
                    // automatic control and without permanent operation.
                    if (SonnenschutzWirkt(b) && b.Sonnenschutz_Automatik == false
                        && !string.Equals(b.Sonnenschutz_Steuerung, "DAUERND", StringComparison.Ordinal)
                        && !GebaeudeFestwerte.Nichtwohngebaeude(s.Wohngebaeude))
                    {
                        f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                            SONNENSCHUTZ_WOCHENENDE_WOHN, Pruefampel.Gelb,
                            Text(SONNENSCHUTZ_WOCHENENDE_WOHN, b.Bezeichner, z.Bezeichner),
                            z.ID, b.ID, b.Flaeche));
                    }
                    // Red, because the calculation cannot place a part that needs an orientation
                    // without its azimuth.
                    if (!b.Azimut.HasValue && GebaeudeZonenCtrl.BrauchtAzimut(b))
                    {
                        f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                            AZIMUT_FEHLT, Pruefampel.Rot,
                            Text(AZIMUT_FEHLT, b.Bezeichner, z.Bezeichner),
                            z.ID, b.ID, b.Flaeche));
                    }
                }
            }
            // These checks each walk over all zones again. They run after the per-part loop, so
            // their findings follow those of the parts.
            HuelleJeZone(s, f);
            Typnamen(s, f);
            Sonneneintrag(s, f);
            if (!aussenwand)
            {
                f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                    HUELLE_OHNE_AUSSENWAND, Pruefampel.Gelb,
                    Text(HUELLE_OHNE_AUSSENWAND)));
            }
            if (!dach)
            {
                f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                    HUELLE_OHNE_DACH, Pruefampel.Gelb,
                    Text(HUELLE_OHNE_DACH)));
            }
            if (!boden)
            {
                f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                    HUELLE_OHNE_BODEN, Pruefampel.Gelb,
                    Text(HUELLE_OHNE_BODEN)));
            }
        }

        /// <summary>
        /// Der Sonneneintragskennwert je beheizter Zone gegen den zulässigen Wert.
        /// </summary>
        private static void Sonneneintrag(Modellpruefstand s,
            List<Modellbefund> f)
        {
            // Only heated zones are rated. The zone count and the building values go into the
            // input of each zone.
            foreach (ZoneModel zone in s.Zonen.Where(x => x.IstBeheizt))
            {
                Sonneneintragsergebnis ergebnis = Sonneneintragskennwerte4108.Rechnen(
                    Sonneneintragskennwerte4108.Eingang(zone, s.Zonen.Count, s.Nutzflaeche,
                        s.Fensterdurchlassgrad, s.Bauweise, s.Sommerklimaregion, s.Wohngebaeude),
                    s.Sonneneintragsanteile);
                if (ergebnis.Ueberschritten)
                {
                    f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                        SONNENEINTRAG_UEBERSCHRITTEN, Pruefampel.Gelb,
                        Text(SONNENEINTRAG_UEBERSCHRITTEN, zone.Bezeichner,
                            Zahl(ergebnis.SVorh.Value), Zahl(ergebnis.SZul.Value)),
                        zone.ID));
                }
            }
        }

        /// <summary>
        /// Gegenprobe der Bauteilart gegen Datei-, Typ- und Aufbaunamen.
        /// </summary>
        private static void Typnamen(Modellpruefstand s,
            List<Modellbefund> f)
        {
            foreach (ZoneModel z in s.Zonen)
            {
                foreach (BauteilModel b in (z.Bauteile ?? new List<BauteilModel>()).Where(x => x != null))
                {
                    string dateiname = null;
                    string typname = null;
                    // The file and type names per part are optional. Without an entry, only the
                    // construction name takes part in the comparison.
                    if (s.DateinamenJeBauteil != null
                        && s.DateinamenJeBauteil.TryGetValue(b.ID, out (string, string) namen))
                    {
                        dateiname = namen.Item1;
                        typname = namen.Item2;
                    }
                    string aufbauname = b.ID_Aufbau.HasValue && s.Projektaufbauten.TryGetValue(
                        b.ID_Aufbau.GetValueOrDefault(), out Aufbaukennung k)
                        ? k.Bezeichner : null;
                    (string, string)? treffer = Typnamengegenprobe.Erster(b.Bauteilart,
                        new[] { dateiname, typname, aufbauname });
                    // A finding is made only when the first hit found has both a name and the part
                    // type found in that name.
                    if (treffer.HasValue && treffer.Value.Item1 is string name
                        && treffer.Value.Item2 is string artImNamen)
                    {
                        f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                            TYPNAME_WIDERSPRUCH, Pruefampel.Gelb,
                            Text(TYPNAME_WIDERSPRUCH, b.Bezeichner, z.Bezeichner,
                                BauteilaufbauCtrl.BauteilartText(b.Bauteilart), name,
                                BauteilaufbauCtrl.BauteilartText(artImNamen)),
                            z.ID, b.ID, b.Flaeche));
                    }
                }
            }
        }

        /// <summary>
        /// Die Hüllbilanz je Zone: gespiegelte Bauteile, fehlende Flächen oben oder unten und
        /// eine senkrecht offene Hülle. Vorschläge werden in einer Arbeitskopie der Zonen
        /// eingetragen, damit die folgenden Zonen sie in ihrer Bilanz sehen.
        /// </summary>
        private static void HuelleJeZone(Modellpruefstand s,
            List<Modellbefund> f)
        {
            // The copy has its own part lists, so suggested parts can be added without changing
            // s.Zonen. It takes only ID, building, name, usable area and parts, so checks on the
            // copy see only these fields.
            List<ZoneModel> kopie = s.Zonen.Select(z => new ZoneModel
            {
                ID = z.ID,
                ID_Gebaeude = z.ID_Gebaeude,
                Bezeichner = z.Bezeichner,
                Nutzflaeche = z.Nutzflaeche,
                Bauteile = (z.Bauteile ?? new List<BauteilModel>()).Where(x => x != null).ToList()
            }).ToList();
            CultureInfo kultur = CultureInfo.CurrentCulture;
            // The index i must match in s.Zonen and in the copy. Both lists are in the same order
            // because the copy is built with Select.
            for (int i = 0; i < s.Zonen.Count; i++)
            {
                ZoneModel zone = s.Zonen[i];
                List<BauteilModel> bauteile = (zone.Bauteile ?? new List<BauteilModel>())
                    .Where(x => x != null).ToList();
                if (bauteile.Count == 0)
                {
                    continue;
                }
                foreach (BauteilModel b in bauteile)
                {
                    if (Gespiegelt(b))
                    {
                        f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                            HUELLE_GESPIEGELT, Pruefampel.Gelb,
                            Text(HUELLE_GESPIEGELT, b.Bezeichner, zone.Bezeichner,
                                Zahl(b.Neigung ?? GebaeudeZonenCtrl.NeigungVorgabe(b.Bauteilart))),
                            zone.ID, b.ID, b.Flaeche));
                    }
                }
                // The reported gap comes from the unchanged model. The size of each suggestion, in
                // contrast, comes from the copy, which already holds the suggestions of earlier
                // zones.
                Zonenkopplungsregeln.Huellbilanz bilanz = Zonenkopplungsregeln.Bilanz(s.Zonen, i);
                // An area at or below 1e-6 m² counts as missing, so rounding noise does not count
                // as present.
                bool obenFehlt = bilanz.Oben <= FLAECHE_LEER;
                bool untenFehlt = bilanz.Unten <= FLAECHE_LEER;
                var luecken = new List<(bool Oben, string Code, Pruefampel Ampel, string Nachricht)>();
                string oben = bilanz.Oben.ToString("0.#", kultur);
                string unten = bilanz.Unten.ToString("0.#", kultur);
                // A gap in a heated zone is red, and one in an unheated zone is yellow.
                Pruefampel ampel = zone.IstBeheizt ? Pruefampel.Rot : Pruefampel.Gelb;
                if (obenFehlt && untenFehlt)
                {
                    // With no horizontal area at all there is nothing to balance, and the zone is
                    // skipped without a finding.
                    if (bilanz.Waagerecht <= FLAECHE_LEER)
                    {
                        continue;
                    }
                    luecken.Add((true, HUELLE_OBEN_FEHLT, ampel,
                        Text(HUELLE_OBEN_FEHLT, zone.Bezeichner, oben, unten)));
                    luecken.Add((false, HUELLE_UNTEN_FEHLT, ampel,
                        Text(HUELLE_UNTEN_FEHLT, zone.Bezeichner, oben, unten)));
                }
                else if (obenFehlt)
                {
                    luecken.Add((true, HUELLE_OBEN_FEHLT, ampel,
                        Text(HUELLE_OBEN_FEHLT, zone.Bezeichner, oben, unten)));
                }
                else if (untenFehlt)
                {
                    luecken.Add((false, HUELLE_UNTEN_FEHLT, ampel,
                        Text(HUELLE_UNTEN_FEHLT, zone.Bezeichner, oben, unten)));
                }
                else if (s.Zonen.Count >= 2 && Zonenkopplungsregeln.SenkrechtOffen(bilanz))
                {
                    luecken.Add((bilanz.Oben < bilanz.Unten, HUELLE_OFFEN, ampel,
                        Text(HUELLE_OFFEN, zone.Bezeichner, oben, unten,
                            (100.0 * bilanz.AbweichungSenkrecht).ToString("0", kultur))));
                }
                foreach (var luecke in luecken)
                {
                    Zonenkopplungsregeln.Huellbilanz stand = Zonenkopplungsregeln.Bilanz(kopie, i);
                    double vorhanden = luecke.Oben ? stand.Oben : stand.Unten;
                    double gegenseite = luecke.Oben ? stand.Unten : stand.Oben;
                    // The target is the opposite side. If that side is empty too, the zone's
                    // usable area is used instead, and a missing usable area counts as 0.
                    double soll = gegenseite > FLAECHE_LEER ? gegenseite : zone.Nutzflaeche.GetValueOrDefault();
                    double fehlend = soll - vorhanden;
                    Pruefvorschlag vorschlag = null;
                    // A suggestion is made only for a gap of at least 10% of the target. For
                    // example, a target of 100 m² with 92 m² present gives 8% and no suggestion,
                    // while 88 m² gives 12% and a suggestion. The threshold sits just below 0.1 to
                    // absorb rounding.
                    if (soll > FLAECHE_LEER && fehlend / soll >= 0.099999999999)
                    {
                        vorschlag = Modellvorschlagsregeln.Huellbauteil(s, kopie, i, luecke.Oben, fehlend);
                        if (vorschlag != null)
                        {
                            int traeger = Zonenkopplungsregeln.Index(kopie,
                                Modellvorschlagsregeln.Traegerzone(vorschlag, zone.ID));
                            // The suggested part goes to its carrier zone in the copy, or to the
                            // current zone if the carrier is not found. The finding is made with
                            // or without a suggestion.
                            kopie[traeger >= 0 ? traeger : i].Bauteile.Add(
                                Modellvorschlagsregeln.AlsBauteil(vorschlag, zone.ID));
                        }
                    }
                    f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                        luecke.Code, luecke.Ampel, luecke.Nachricht,
                        zone.ID, null, null, vorschlag));
                }
            }
        }

        /// <summary>
        /// Ob ein Bauteil seiner Neigung nach verkehrt herum liegt: eine Bodenplatte, die nach
        /// oben, oder ein Dach, das nach unten zeigt.
        /// </summary>
        internal static bool Gespiegelt(BauteilModel b)
        {
            // Flips are judged by the cosine of the slope. A floor slab flips below 60°, and a
            // roof flips above 120°.
            double cos = Math.Cos((b.Neigung ?? GebaeudeZonenCtrl.NeigungVorgabe(b.Bauteilart))
                * Math.PI / 180.0);
            return (b.Bauteilart == "BODENPLATTE" && cos > 0.5)
                || (b.Bauteilart == "DACH" && cos < -0.5);
        }

        private static void GeometrieEinzone(Modellpruefstand s,
            List<Modellbefund> f)
        {
            foreach ((string feld, double? flaeche, double? u) in new[]
            {
                (Ressource("MP_FELD_AUSSENWAND"), s.FlaecheAussenwand, s.UAussenwand),
                (Ressource("MP_FELD_FENSTER"), s.FlaecheFenster, s.UFenster),
                (Ressource("MP_FELD_DACH"), s.FlaecheDach, s.UDach),
                (Ressource("MP_FELD_GRUND"), s.FlaecheGrund, s.UGrund)
            })
            {
                // Per field, only one finding is made. A missing area is yellow, and only when the
                // area is present is a missing U-value reported as red. NaN and null count as
                // missing.
                if (!(flaeche > 0))
                {
                    f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                        EINZONE_FLAECHE_FEHLT, Pruefampel.Gelb,
                        Text(EINZONE_FLAECHE_FEHLT, feld)));
                }
                else if (!(u > 0))
                {
                    f.Add(new Modellbefund(Pruefgruppe.GeometrieBauteile,
                        EINZONE_U_FEHLT, Pruefampel.Rot,
                        Text(EINZONE_U_FEHLT, feld),
                        null, null, flaeche));
                }
            }
        }

        /// <summary>
        /// Ob ein Bauteil vom Profil her als opak gilt: Fenster, Tür und Vorhangfassade
        /// sind Öffnungen oder Vor der Wand gewählte Öffnungen, deren Kapazität nicht
        /// zur Speicherwirkung beiträgt; alles andere ist die opake Hülle, deren Ausbau
        /// Kapazität trägt.
        /// </summary>
        internal static bool Opak(string art)
        {
            // Compares exact upper-case type strings. Any other or unknown type counts as opaque.
            return art != "FENSTER" && art != "TUER" && art != "VORHANGFASSADE";
        }

        /// <summary>
        /// Die Meldung der ersten nicht erfüllten Regel außer Temperaturfaktor und
        /// Oberflächentemperatur. Fehlt sie, kommt der Meldungstext heraus.
        /// </summary>
        private static string NichtErfuellteRegel(Mindestwaermeschutzergebnis e)
        {
            // The temperature factor and surface temperature rules are skipped when choosing the
            // message. The message of the overall result is the fallback.
            var zeile = e.Zeilen.FirstOrDefault(z => z.Stand == Mindestwaermeschutzstand.NichtErfuellt
                && z.Regel != Mindestwaermeschutzregel.Temperaturfaktor
                && z.Regel != Mindestwaermeschutzregel.Oberflaechentemperatur);
            return zeile?.Meldung ?? e.Meldung;
        }

        /// <summary>
        /// Aufbauprüfung des Gebäudemodells mit mehreren Zonen: je Bauteil U-Wert-Herkunft,
        /// Schichtaufbau, Stoffwerte, Kapazität und Mindestwärmeschutz.
        /// </summary>
        private static void AufbautenZonen(Modellpruefstand s,
            List<Modellbefund> f)
        {
            foreach (ZoneModel z in s.Zonen)
            {
                foreach (BauteilModel b in z.Bauteile ?? new List<BauteilModel>())
                {
                    // A U-value of null, 0 or less counts as "without U", because the comparison
                    // with null is false.
                    bool mitU = b.U_Wert > 0;
                    // A missing source is reported only when the source field could be read from
                    // the model at all.
                    if (mitU && s.UHerkunftLesbar && string.IsNullOrEmpty(b.U_Herkunft))
                    {
                        f.Add(new Modellbefund(Pruefgruppe.AufbautenStoffwerte,
                            U_HERKUNFT_UNBEKANNT, Pruefampel.Gelb,
                            Text(U_HERKUNFT_UNBEKANNT, b.Bezeichner),
                            z.ID, b.ID, b.Flaeche));
                    }
                    // A construction that is known in the project takes this branch. Its parts
                    // never reach the NUR_U_WERT or OHNE_U_OHNE_AUFBAU branch below, because the
                    // branch ends with continue.
                    if (b.ID_Aufbau.HasValue && s.Projektaufbauten.TryGetValue(
                        b.ID_Aufbau.GetValueOrDefault(), out Aufbaukennung k))
                    {
                        if (k.Ungeeignet)
                        {
                            f.Add(new Modellbefund(Pruefgruppe.AufbautenStoffwerte,
                                AUFBAU_UNGEEIGNET, Pruefampel.Gelb,
                                Text(AUFBAU_UNGEEIGNET, b.Bezeichner, k.Bezeichner),
                                z.ID, b.ID, b.Flaeche));
                        }
                        else if (mitU && k.Modell != null)
                        {
                            double? soll = BauteilaufbauCtrl.KennwerteAmBauteil(k.Modell, b.Bauteilart,
                                b.Randbedingung, b.Neigung, false).U_WM2K;
                            // Relative deviation from the value of the layer construction. For
                            // example, an entry of 0.30 against 0.28 gives about 7.1%, which is
                            // above the 1% tolerance and gives a finding. A computed value of 0 or
                            // none is not compared.
                            if (soll.HasValue && soll.GetValueOrDefault() > 0
                                && Math.Abs(b.U_Wert.Value - soll.GetValueOrDefault()) / soll.GetValueOrDefault()
                                > U_AUFBAU_TOLERANZ)
                            {
                                f.Add(new Modellbefund(Pruefgruppe.AufbautenStoffwerte,
                                    U_GEGEN_AUFBAU, Pruefampel.Gelb,
                                    Text(U_GEGEN_AUFBAU, b.Bezeichner, Zahl(b.U_Wert.Value), k.Bezeichner,
                                        Zahl(soll.GetValueOrDefault()),
                                        Math.Round(
                                            Math.Abs(b.U_Wert.Value - soll.GetValueOrDefault())
                                            / soll.GetValueOrDefault() * 100.0, 1)
                                            .ToString("0.#", CultureInfo.CurrentCulture)),
                                    z.ID, b.ID, b.Flaeche));
                            }
                        }
                        if (k.SchichtOhneStoffwert)
                        {
                            f.Add(new Modellbefund(Pruefgruppe.AufbautenStoffwerte,
                                SCHICHT_OHNE_STOFFWERT,
                                mitU ? Pruefampel.Gelb : Pruefampel.Rot,
                                Text(SCHICHT_OHNE_STOFFWERT, b.Bezeichner, k.Bezeichner),
                                z.ID, b.ID, b.Flaeche));
                        }
                        else if (Opak(b.Bauteilart)
                            && !((k.Kapazitaet ?? 0) > 0))
                        {
                            f.Add(new Modellbefund(Pruefgruppe.AufbautenStoffwerte,
                                KAPAZITAET_FEHLT, Pruefampel.Gelb,
                                Text(KAPAZITAET_FEHLT, b.Bezeichner, k.Bezeichner),
                                z.ID, b.ID, b.Flaeche));
                        }
                        // Mindestwärmeschutz nur am beheizten Raum.
                        if (!z.IstBeheizt || k.Modell == null)
                        {
                            continue;
                        }
                        Mindestwaermeschutzergebnis mws = Mindestwaermeschutz4108.AmBauteil(
                            k.Modell, b, Mindestwaermeschutz4108.Raumsollwert(z, s.SollTag));
                        if (mws == null || mws.Urteil != Mindestwaermeschutzstand.NichtErfuellt)
                        {
                            continue;
                        }
                        f.Add(new Modellbefund(Pruefgruppe.AufbautenStoffwerte,
                            MINDESTWAERMESCHUTZ, Pruefampel.Gelb,
                            Text(MINDESTWAERMESCHUTZ, b.Bezeichner, k.Bezeichner,
                                NichtErfuellteRegel(mws)),
                            z.ID, b.ID, b.Flaeche));
                        continue;
                    }
                    // A part without a U-value and without a known construction is red. Only part
                    // types that allow a construction get a construction suggestion.
                    if (!mitU)
                    {
                        Pruefvorschlag vs = Modellvorschlagsregeln.MitAufbau(b.Bauteilart)
                            ? Modellvorschlagsregeln.Aufbau(s, b) : null;
                        f.Add(new Modellbefund(Pruefgruppe.AufbautenStoffwerte,
                            OHNE_U_OHNE_AUFBAU, Pruefampel.Rot,
                            Text(OHNE_U_OHNE_AUFBAU, b.Bezeichner, z.Bezeichner),
                            z.ID, b.ID, b.Flaeche, vs));
                    }
                    else if (Opak(b.Bauteilart)
                        && GebaeudeZonenabbildung.ArtAusZeile(b.Bauteilart) is Bauteilart art
                        && GebaeudeZonenabbildung.RandAusZeile(b.Bauteilart, b.Randbedingung) is Bauteilrand rand
                        && Ersatzaufbau.Erhaelt(art, rand))
                    {
                        f.Add(new Modellbefund(Pruefgruppe.AufbautenStoffwerte,
                            NUR_U_WERT, Pruefampel.Gelb,
                            Text(NUR_U_WERT, b.Bezeichner, z.Bezeichner, Zahl(b.U_Wert.Value)),
                            z.ID, b.ID, b.Flaeche,
                            Modellvorschlagsregeln.UeberKlasse(s, z, b).HasValue
                                ? null : Modellvorschlagsregeln.Aufbau(s, b)));
                    }
                }
            }
        }

        /// <summary>
        /// Die Klassenregel der U-Wert-gegen-Dämmstandard-Prüfung: Bauteile, deren U-Wert über
        /// der Klasse liegt, werden nach Bauteilart und Ersatz-U-Wert gruppiert und je Gruppe
        /// mit einem Vorschlag gemeldet.
        /// </summary>
        private static void AufbautenKlasse(Modellpruefstand s,
            List<Modellbefund> f)
        {
            // Parts above the class are grouped by type and substitute U-value. The groups are
            // ordered by their smallest part ID, which gives a stable order across runs.
            IGrouping<(string Art, double Faktor), (ZoneModel Zone, BauteilModel B, double Ersatz)>[] gruppen =
                s.Zonen.SelectMany(z => Modellvorschlagsregeln.UeberKlasse(s, z)
                    .Select(x => (Zone: z, B: x.Item1, Ersatz: x.Item2)))
                .GroupBy(t => (Art: t.B.Bauteilart, Faktor: t.Ersatz)).OrderBy(g => g.Min(x => x.B.ID))
                .ToArray();
            foreach (var g in gruppen)
            {
                List<(ZoneModel Zone, BauteilModel B, double Ersatz)> mitglieder = g.OrderBy(t => t.B.ID).ToList();
                // The group key is the substitute U-value of the class. It is shown as the class
                // value and passed on to the suggestion.
                double zonen = g.Key.Faktor;
                double summe = mitglieder.Sum(t => t.B.Flaeche);
                double uKleinst = mitglieder.Min(t => t.B.U_Wert.Value);
                double uGroesst = mitglieder.Max(t => t.B.U_Wert.Value);
                // For example, members with 1.2 and 1.6 show as "1,2–1,6", and identical values
                // show once.
                string beleg = Math.Abs(uGroesst - uKleinst) < 1e-9 ? Zahl(uGroesst)
                    : Zahl(uKleinst) + "–" + Zahl(uGroesst);
                int zonenanzahl = mitglieder.Select(t => t.Zone.ID).Distinct().Count();
                string art = BauteilaufbauCtrl.BauteilartText(g.Key.Art);
                string quelle = Modellvorschlagsregeln.Vorgabekennung(s);
                // One zone is named directly. With several zones only their count is given, using
                // the _ZONEN text key.
                string nachricht = zonenanzahl == 1
                    ? Text(U_GEGEN_KLASSE, art, mitglieder[0].Zone.Bezeichner, mitglieder.Count,
                        Zahl(Math.Round(summe, 1)), beleg, Zahl(zonen), quelle)
                    : Text("U_GEGEN_KLASSE_ZONEN", art, zonenanzahl, mitglieder.Count,
                        Zahl(Math.Round(summe, 1)), beleg, Zahl(zonen), quelle);
                f.Add(new Modellbefund(Pruefgruppe.AufbautenStoffwerte,
                    U_GEGEN_KLASSE, Pruefampel.Gelb, nachricht,
                    mitglieder[0].Zone.ID, mitglieder[0].B.ID, summe,
                    Modellvorschlagsregeln.KlassenUVorschlag(s, mitglieder[0].B, zonen)));
            }
        }

        private static void NutzungZonen(Modellpruefstand s,
            List<Modellbefund> f)
        {
            foreach (ZoneModel z in s.Zonen)
            {
                // Ventilation without heat recovery is also reported for unheated zones, because
                // it comes before the heating check.
                double? lrLos = s.LueftungOhneRueckgewinnung(z);
                if (lrLos.HasValue)
                {
                    double lr = lrLos.GetValueOrDefault();
                    f.Add(new Modellbefund(Pruefgruppe.NutzungKonditionierung,
                        LUEFTUNG_OHNE_RUECKGEWINNUNG, Pruefampel.Gelb,
                        Text(LUEFTUNG_OHNE_RUECKGEWINNUNG, z.Bezeichner,
                            lr.ToString("0.#", CultureInfo.CurrentCulture)),
                        z.ID));
                }
                bool wochenprofil = s.Kalender.TryGetValue(z.ID, out HashSet<string> profile)
                    && profile.Count > 0;
                // Unheated zones are checked only for a heating calendar that is present.
                // Profiles, heating and ventilation inheritance do not apply to them.
                if (!z.IstBeheizt)
                {
                    if (s.HatKalender(z.ID, "HEIZSOLL"))
                    {
                        f.Add(new Modellbefund(Pruefgruppe.NutzungKonditionierung,
                            UNBEHEIZT_MIT_HEIZKALENDER, Pruefampel.Gelb,
                            Text(UNBEHEIZT_MIT_HEIZKALENDER, z.Bezeichner), z.ID));
                    }
                    continue;
                }
                s.Quellen.TryGetValue(z.ID, out Zonenquelle quelle);
                string profil = s.Nutzung(z);
                // A zone counts as having no profile only when there is neither a usage profile
                // nor a weekly calendar. A usage number that is not in the catalogue gives its own
                // finding instead of the general one.
                if (profil == null && !wochenprofil)
                {
                    int? din = quelle?.DinNummer;
                    if (din.HasValue && Modellvorschlagsregeln.DinTreffer(
                        s.Vorbelegung, din.GetValueOrDefault()) == null)
                    {
                        f.Add(new Modellbefund(Pruefgruppe.NutzungKonditionierung,
                            DIN_OHNE_KATALOGTREFFER, Pruefampel.Gelb,
                            Text(DIN_OHNE_KATALOGTREFFER, z.Bezeichner, din.GetValueOrDefault()),
                            z.ID, null, null,
                            Modellvorschlagsregeln.Profil(s, z)));
                        continue;
                    }
                    f.Add(new Modellbefund(Pruefgruppe.NutzungKonditionierung,
                        ZONE_OHNE_PROFIL, Pruefampel.Gelb,
                        Text(ZONE_OHNE_PROFIL, z.Bezeichner),
                        z.ID, null, null,
                        Modellvorschlagsregeln.Profil(s, z)));
                }
                else
                {
                    if (profil != null && quelle?.ProfilAusRegel == true)
                    {
                        // Das Profil ist seiner Quellzeile getreu aus der Regelliste entschieden;
                        // die Ampel hält fest, dass die Entscheidung außerhalb des Katalogs getroffen wurde.
                        f.Add(new Modellbefund(Pruefgruppe.NutzungKonditionierung,
                            PROFIL_AUS_REGEL, Pruefampel.Gelb,
                            Text(PROFIL_AUS_REGEL, z.Bezeichner, profil),
                            z.ID));
                    }
                    if (!s.HatKalender(z.ID, "HEIZSOLL") && z.Raumsolltemperatur_Tag == null)
                    {
                        f.Add(new Modellbefund(Pruefgruppe.NutzungKonditionierung,
                            HEIZKALENDER_GEERBT, Pruefampel.Gelb,
                            Text(HEIZKALENDER_GEERBT, z.Bezeichner), z.ID));
                    }
                    // Ohne belegten Luftwechsel und ohne eigenen Lüftungskalender wird die
                    // Lüftung geerbt.
                    if (!s.HatKalender(z.ID, "LUEFTUNG")
                        && z.Luftwechsel_Infiltration == null && z.Luftwechsel_Nutzer == null)
                    {
                        f.Add(new Modellbefund(Pruefgruppe.NutzungKonditionierung,
                            LUEFTUNG_GEERBT, Pruefampel.Gelb,
                            Text(LUEFTUNG_GEERBT, z.Bezeichner), z.ID));
                    }
                    // A cooling setpoint is missing only when neither the zone nor the building
                    // (ID 0) has a cooling calendar and the zone has no setpoint value.
                    if (z.Kuehlung_Aktiv == true && !s.HatKalender(z.ID, "KUEHLSOLL")
                        && z.Kuehl_Sollwert == null && !s.HatKalender(0, "KUEHLSOLL"))
                    {
                        f.Add(new Modellbefund(Pruefgruppe.NutzungKonditionierung,
                            KUEHLKALENDER_FEHLT, Pruefampel.Gelb,
                            Text(KUEHLKALENDER_FEHLT, z.Bezeichner), z.ID));
                    }
                }
            }
        }

        /// <summary>
        /// Die gebäudeweiten Bedingungen der Prüfung: Kühlkalender und Lüftung ohne
        /// Wärmerückgewinnung beim Einzonenmodell, Ferien und Heizperiode bei vorhandenem
        /// Nutzungskalender.
        /// </summary>
        private static void Konditionierung(Modellpruefstand s,
            List<Modellbefund> f)
        {
            // For the multi-zone model these two checks run per zone in NutzungZonen. Here they
            // cover only the single-zone model.
            if (!s.Mehrzonen && s.KuehlungAktiv
                && !s.HatKalender(0, "KUEHLSOLL"))
            {
                f.Add(new Modellbefund(Pruefgruppe.NutzungKonditionierung,
                    KUEHLKALENDER_FEHLT, Pruefampel.Gelb,
                    Text(KUEHLKALENDER_FEHLT, Ressource("MP_GEBAEUDE"))));
            }
            if (!s.Mehrzonen && s.LueftungOhneRueckgewinnung(null) is double lr)
            {
                f.Add(new Modellbefund(Pruefgruppe.NutzungKonditionierung,
                    LUEFTUNG_OHNE_RUECKGEWINNUNG, Pruefampel.Gelb,
                    Text(LUEFTUNG_OHNE_RUECKGEWINNUNG, Ressource("MP_GEBAEUDE"),
                        lr.ToString("0.#", CultureInfo.CurrentCulture))));
            }
            // Holidays and heating period are checked only when a usage calendar is present.
            if (!s.HatNutzungskalender)
            {
                return;
            }
            // Holidays that are already present, or stored as a building default, are enough. The
            // heating period, in contrast, only counts as the SAISON default.
            if (!s.FerienBestand && !s.Gebaeudevorgaben.Contains("FERIEN"))
            {
                f.Add(new Modellbefund(Pruefgruppe.NutzungKonditionierung,
                    FERIEN_FEHLEN, Pruefampel.Gelb,
                    Text(FERIEN_FEHLEN),
                    s.FerienQuelle is int ferien
                        ? new Pruefvorschlag(Vorschlagsart.Normzeile, Vorschlagsherkunft.Projektvermutung,
                            Ressource("MP_VORSCHLAG_FERIEN_PROJEKT"),
                            IdQuelle: ferien, Name: "FERIEN")
                        : null));
            }
            if (!s.Gebaeudevorgaben.Contains("SAISON"))
            {
                f.Add(new Modellbefund(Pruefgruppe.NutzungKonditionierung,
                    HEIZPERIODE_FEHLT, Pruefampel.Gelb,
                    Text(HEIZPERIODE_FEHLT),
                    s.SaisonQuelle is int saison
                        ? new Pruefvorschlag(Vorschlagsart.Normzeile, Vorschlagsherkunft.Projektvermutung,
                            Ressource("MP_VORSCHLAG_SAISON_PROJEKT"),
                            IdQuelle: saison, Name: "SAISON")
                        : null));
            }
        }

        private static void OrtLage(Modellpruefstand s,
            List<Modellbefund> f)
        {
            if (!s.KlimaregionVorhanden)
            {
                f.Add(new Modellbefund(Pruefgruppe.OrtLage,
                    KLIMAREGION_FEHLT, Pruefampel.Rot,
                    Text(KLIMAREGION_FEHLT)));
            }
            if (string.Equals(s.Nordwinkelherkunft, "ANNAHME",
                StringComparison.Ordinal))
            {
                f.Add(new Modellbefund(Pruefgruppe.OrtLage,
                    NORDRICHTUNG_ANGENOMMEN, Pruefampel.Gelb,
                    Text(NORDRICHTUNG_ANGENOMMEN)));
            }
            // A missing public holiday country only matters when there are calendars.
            if (string.IsNullOrWhiteSpace(s.Feiertagsland) && s.Kalender.Count > 0)
            {
                f.Add(new Modellbefund(Pruefgruppe.OrtLage,
                    FEIERTAGSLAND_FEHLT, Pruefampel.Gelb,
                    Text(FEIERTAGSLAND_FEHLT),
                    !string.IsNullOrWhiteSpace(s.FeiertagslandProjekt)
                        ? new Pruefvorschlag(Vorschlagsart.Einschaetzung, Vorschlagsherkunft.Projektvermutung,
                            Ressource("MP_VORSCHLAG_FEIERTAGSLAND", s.FeiertagslandProjekt),
                            Name: s.FeiertagslandProjekt)
                        : null));
            }
        }

        private static void Rechenfaehigkeit(Modellpruefstand s,
            List<Modellbefund> f)
        {
            foreach ((string namen, double? wert) in new[]
            {
                (Ressource("MP_FELD_NUTZFLAECHE"), s.Nutzflaeche),
                (Ressource("MP_FELD_RAUMHOEHE"), s.Raumhoehe),
                (Ressource("MP_FELD_FLAECHE_NUTZER"), s.FlaecheNutzer),
                (Ressource("MP_FELD_LUFTWECHSEL"), s.Luftwechselrate)
            })
            {
                // The pattern also rejects null, NaN and 0, and the second test rejects infinity.
                // Each missing required value gives its own red finding.
                if (wert is not (double w and > 0.0) || double.IsInfinity(w))
                {
                    f.Add(new Modellbefund(Pruefgruppe.Rechenfaehigkeit,
                        PFLICHTGROESSE_FEHLT, Pruefampel.Rot,
                        Text(PFLICHTGROESSE_FEHLT, namen)));
                }
            }
            // Only the multi-zone model has a calculation path that can be rejected.
            if (!s.Mehrzonen)
            {
                return;
            }
            string weg = Rechenweggrund(s.Zonen, s);
            if (string.IsNullOrEmpty(weg))
            {
                return;
            }
            // Gibt es Umhängevorschläge, meldet jeder Vorschlag die Ablehnung an seiner
            // Trennfläche; sonst greift die allgemeine Ablehnung.
            IReadOnlyList<Pruefvorschlag> vorschlaege = Modellvorschlagsregeln.Umhaengen(s.Zonen);
            if (vorschlaege.Count == 0)
            {
                f.Add(new Modellbefund(Pruefgruppe.Rechenfaehigkeit,
                    RECHENWEG_ABGELEHNT, Pruefampel.Rot,
                    Text(RECHENWEG_ABGELEHNT, weg)));
                return;
            }
            foreach (Pruefvorschlag v in vorschlaege)
            {
                // First relies on each suggestion naming a source zone and a neighbour zone that
                // exist in s.Zonen. Otherwise it throws.
                ZoneModel quelle = s.Zonen.First(z => z.ID == v.IdQuelle);
                ZoneModel nachbar = s.Zonen.First(z => z.ID == v.IdNachbarzone);
                // The two zones are named in their model order, so the same separating surface
                // always reads the same way, whichever side the suggestion starts from.
                bool quelleZuerst = s.Zonen.IndexOf(quelle) < s.Zonen.IndexOf(nachbar);
                string trennLage = string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.ZONE_MSG_TRENNFLAECHE_BEIDSEITIG,
                    (quelleZuerst ? quelle : nachbar).Bezeichner?.Trim() ?? "",
                    (quelleZuerst ? nachbar : quelle).Bezeichner?.Trim() ?? "");
                f.Add(new Modellbefund(Pruefgruppe.Rechenfaehigkeit,
                    RECHENWEG_ABGELEHNT, Pruefampel.Rot,
                    Text(RECHENWEG_ABGELEHNT, trennLage), v.IdQuelle, null, v.Flaeche, v));
            }
            // Der Lauf gilt erst dann als freigegeben, wenn auch das umgehängte Modell
            // rechenbar ist — sonst meldet die Rechnung den Restpunkt.
            string restpunkt = Rechenweggrund(
                Modellvorschlagsregeln.Umgehaengt(s.Zonen, vorschlaege), s);
            if (!string.IsNullOrEmpty(restpunkt))
            {
                f.Add(new Modellbefund(Pruefgruppe.Rechenfaehigkeit,
                    RECHENWEG_ABGELEHNT, Pruefampel.Rot,
                    Text(RECHENWEG_ABGELEHNT, restpunkt)));
            }
        }

        /// <summary>
        /// Der Grund, aus dem die Mehrzonenrechnung den Rechenweg ablehnt; leer, wenn sie
        /// gelingt. Eine Ausnahme der Prüfung wird als Grund zurückgegeben.
        /// </summary>
        private static string Rechenweggrund(IList<ZoneModel> zonen, Modellpruefstand s)
        {
            // An exception during the check becomes its message. The caller treats it like a
            // refusal, as long as the message is not empty.
            try
            {
                return GebaeudeZonenCtrl.Pruefen(
                    zonen, s.Luftstroeme, s.SollTag);
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

    }
}
