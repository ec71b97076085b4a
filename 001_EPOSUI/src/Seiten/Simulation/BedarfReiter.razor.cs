/*
 * Supplies the pieces the demand tab's markup uses: the tile values, the list of balance images
 * with their selectable series, lookups for per-channel labels, and the fragment behind every
 * value row. Channel data arrive as parallel lists in Daten indexed by k, and each lookup returns
 * an empty string, null or false when a list is shorter than k. Images are requested lazily
 * through the Modell callback. The detail page parameters come from DetailsGaben and are cached
 * per Daten instance, so a rerender with the same data does not ask for them again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>Kacheln, Bilder, Reihen und Wertzeilen des Bedarfsreiters.</summary>
public partial class BedarfReiter : Ergebnisblattwirt
{
    /// <summary>
    /// The Daten instance that the two cached parameter sets below belong to. It is compared by
    /// reference, not by content.
    /// </summary>
    private BedarfDaten? _gabenFuer;
    private IReadOnlyDictionary<string, object?>? _gabenWaerme;
    private IReadOnlyDictionary<string, object?>? _gabenStrom;

    private static CultureInfo Kultur => CultureInfo.CurrentCulture;

    /// <summary>
    /// Six tiles in a fixed order: three for heat, two for electricity, then one for cooling.
    /// Without cooling data the last tile shows the not-active text as its title and tooltip and
    /// has an empty value.
    /// </summary>
    public IReadOnlyList<Kennzahlkachelwert> Kacheln
    {
        get
        {
            string waerme = Resource.SIMERG_GRP_WAERME;
            string strom = Resource.SIMERG_GRP_STROM;
            // Full-load hours are shown only when greater than zero; otherwise the tile's value
            // string is empty.
            double vollbenutzung = Deckungskacheln.VollbenutzungsstundenWaerme(Daten);
            Kennzahlkachelwert kaelteKachel = Daten.Kaelte is { } kaelte
                ? new Kennzahlkachelwert(Resource.SIMERG_GRP_KAELTE, kaelte.KaeltelastMaxKw.ToString("N2", Kultur), "kW", Resource.SIMERG_KACHEL_MAX_KAELTELAST, true, "", Vorlagenfeldstufe.Entspricht, "", "", "")
                : new Kennzahlkachelwert(Resource.SIMERG_KACHEL_NICHT_AKTIV, "", "", Resource.SIMERG_KACHEL_MAX_KAELTELAST, false, "", Vorlagenfeldstufe.Entspricht, "", Resource.SIMERG_KACHEL_NICHT_AKTIV, "");
            return new Kennzahlkachelwert[]
            {
                new Kennzahlkachelwert(waerme, Daten.WaermelastMaxKw.ToString("N2", Kultur), "kW", Resource.SIMERG_KACHEL_MAX_WAERMELAST, true, "", Vorlagenfeldstufe.Entspricht, "", Resource.SIMERG_TIP_MAX_WAERMELAST, ""),
                new Kennzahlkachelwert(waerme, Daten.WaermebedarfGesamtMwh.ToString("N2", Kultur), MWH, Resource.SIMUEB_LBL_WAERMEBEDARF, false, "", Vorlagenfeldstufe.Entspricht, "", "", ""),
                new Kennzahlkachelwert(waerme, vollbenutzung > 0d ? vollbenutzung.ToString("N0", Kultur) : "", "h/a", Resource.SIMERG_KACHEL_VOLLBENUTZUNG_WAERME, false, "", Vorlagenfeldstufe.Entspricht, "", Resource.SIMERG_TIP_VOLLBENUTZUNG_WAERME, ""),
                new Kennzahlkachelwert(strom, Daten.StrombedarfMaxKw.ToString("N2", Kultur), "kW", Resource.SIMERG_KACHEL_MAX_STROMBEDARF, true, "", Vorlagenfeldstufe.Entspricht, "", "", ""),
                new Kennzahlkachelwert(strom, Daten.StrombedarfGesamtMwh.ToString("N2", Kultur), MWH, Resource.SIMUEB_LBL_STROMBEDARF, false, "", Vorlagenfeldstufe.Entspricht, "", "", ""),
                kaelteKachel,
            };
        }
    }

    /// <summary>Die Bilder der Energiebilanz; die Kältebilder nur, wenn Kältedaten vorliegen.</summary>
    private IReadOnlyList<Bilanzbild> Bilanzbilder
    {
        get
        {
            // The heat and electricity monthly images carry series groups, a selection callback
            // and the CSV action. Each also gets a folding detail section as its Nachsatz through
            // a with expression.
            var bilder = new List<Bilanzbild>
            {
                Bilanzbild.Mit("simerg-bedarf-kanal-bilanz", "BEDARF_KANAL_BILANZ", Bild("BEDARF_KANAL_BILANZ"), Resource.SIMERG_BILD_WAERME_JE_BEDARFSART, false, null, null, null, default),
                Bilanzbild.Mit("simerg-bedarf-kanal-monate", "BEDARF_KANAL_MONATE", Bild("BEDARF_KANAL_MONATE"), Resource.SIMERG_BILD_MONATE_BEDARFSART, true, null, WaermeGroessen, Wahl("BEDARF_KANAL_MONATE"), Csv) with { Nachsatz = DetailsKlappe(true) },
                Bilanzbild.Mit("simerg-bedarf-strom-monate", "BEDARF_STROM_MONATE", Bild("BEDARF_STROM_MONATE"), Resource.SIMERG_BILD_STROM_MONATE, false, null, StromGroessen, Wahl("BEDARF_STROM_MONATE"), Csv) with { Nachsatz = DetailsKlappe(false) },
            };
            // Cooling images are added only with cooling data, and their monthly image exports
            // through CsvKaelte instead of Csv.
            if (Daten.Kaelte != null)
            {
                bilder.Add(Bilanzbild.Mit("simerg-bedarf-kaelte-bilanz", "BEDARF_KAELTE_BILANZ", Bild("BEDARF_KAELTE_BILANZ"), Resource.SIMERG_BILD_KAELTE_JE_HERKUNFT, false, null, null, null, default));
                bilder.Add(Bilanzbild.Mit("simerg-bedarf-kaelte-monate", "BEDARF_KAELTE_MONATE", Bild("BEDARF_KAELTE_MONATE"), Resource.SIMERG_BILD_KAELTE_MONATE_HERKUNFT, true, null, KaelteGroessen, Wahl("BEDARF_KAELTE_MONATE"), CsvKaelte));
            }
            return bilder;
        }
    }

    /// <summary>
    /// Yields null when no Modell callback is set. The request uses fixed default values and only
    /// the image key varies.
    /// </summary>
    private WindowsFormsApplication1.Zeichnung.Zeichenmodell? Bild(string bild) =>
        Modell?.Invoke(new Bildauftrag(bild, false, -1, null, 0d, false, ""));

    /// <summary>
    /// The returned function reads Modell when the user's choice is applied, not when Wahl is
    /// called, so a later replaced callback is still used.
    /// </summary>
    private Func<Bildwahl, WindowsFormsApplication1.Zeichnung.Zeichenmodell?> Wahl(string bild) =>
        w => Modell?.Invoke(Bildauftrag.Aus(bild, w));

    /// <summary>
    /// Each access builds a new instance, so every chart gets its own outdoor temperature series
    /// object.
    /// </summary>
    private static Bildreihe Aussen =>
        new Bildreihe("AUSSENTEMPERATUR", Resource.CHART_SERIE_AUSSENTEMPERATUR, false, true, "", Vorlagenfeldstufe.Aehnlich, "", null);

    /// <summary>
    /// One series per present channel, keyed by its index. For example, if only channels 0 and 2
    /// are flagged, the series are KANAL_0 and KANAL_2, then SUMME, then outdoor temperature.
    /// </summary>
    public IReadOnlyList<Bildgroesse> WaermeGroessen
    {
        get
        {
            var reihen = new List<Bildreihe>();
            for (int k = 0; k < Daten.KanalMwh.Count; k++)
            {
                if (Da(k))
                {
                    reihen.Add(new Bildreihe("KANAL_" + k.ToString(), Kanalname(k), true, false, "", Vorlagenfeldstufe.Aehnlich, "", null));
                }
            }
            reihen.Add(new Bildreihe("SUMME", Resource.CHART_LEGENDE_SUMME_WAERMEBEDARF, true, false, "", Vorlagenfeldstufe.Aehnlich, "", null));
            reihen.Add(Aussen);
            return new[] { new Bildgroesse("DECKUNG", Resource.SIMUEB_LBL_WAERMEBEDARF, reihen, "stand.bild.bedarf_waerme", Vorlagenfeldstufe.Aehnlich, Resource.VF_ORT_ERGEBNISBILD) };
        }
    }

    public IReadOnlyList<Bildgroesse> StromGroessen
    {
        get
        {
            var reihen = new List<Bildreihe>
            {
                new Bildreihe("SUMME", Resource.SIMUEB_LBL_STROMBEDARF, true, false, "", Vorlagenfeldstufe.Aehnlich, "", false),
            };
            // The charging series is added between the total and the temperature only when
            // MitLadung is set.
            if (MitLadung)
            {
                reihen.Add(new Bildreihe("laden", Resource.LAD_ERG_REIHE_LADUNG, true, false, "", Vorlagenfeldstufe.Aehnlich, "", null));
            }
            reihen.Add(Aussen);
            return new[] { new Bildgroesse("DECKUNG", Resource.SIMUEB_LBL_STROMBEDARF, reihen, "stand.bild.bedarf_strom", Vorlagenfeldstufe.Aehnlich, Resource.VF_ORT_ERGEBNISBILD) };
        }
    }

    public IReadOnlyList<Bildgroesse> KaelteGroessen
    {
        get
        {
            // Without cooling data there are no series groups at all, not even an empty one.
            if (Daten.Kaelte is not { } kaelte)
            {
                return Array.Empty<Bildgroesse>();
            }
            var reihen = new List<Bildreihe>();
            foreach (var h in kaelte.Herkunft)
            {
                // Entries marked Davon, entries with zero or negative MWh, and entries without a
                // key are left out. The key serves as the series identifier, so an entry without
                // one could not be addressed.
                if (!h.Davon && h.Mwh > 0d && !string.IsNullOrEmpty(h.Schluessel))
                {
                    reihen.Add(new Bildreihe(h.Schluessel, h.Text, true, false, "", Vorlagenfeldstufe.Aehnlich, "", null));
                }
            }
            reihen.Add(new Bildreihe("SUMME", Resource.CHART_LEGENDE_SUMME_KAELTEBEDARF, true, false, "", Vorlagenfeldstufe.Aehnlich, "", null));
            reihen.Add(Aussen);
            return new[] { new Bildgroesse("DECKUNG", Resource.SIMUEB_LBL_KAELTEBEDARF, reihen, "stand.bild.bedarf_kaelte", Vorlagenfeldstufe.Aehnlich, Resource.VF_ORT_ERGEBNISBILD) };
        }
    }

    /// <summary>Die Parameter der Detailseiten, je Datenstand einmal erfragt.</summary>
    private IReadOnlyDictionary<string, object?>? Gaben(bool waerme)
    {
        // Replacing Daten with another instance drops both cached sets. Changing the same instance
        // in place keeps them.
        if (!ReferenceEquals(_gabenFuer, Daten))
        {
            _gabenFuer = Daten;
            _gabenWaerme = null;
            _gabenStrom = null;
        }
        // ??= asks DetailsGaben at most once per kind and Daten instance as long as it returns
        // non-null. A null result is requested again on the next call.
        return waerme
            ? _gabenWaerme ??= DetailsGaben?.Invoke(true)
            : _gabenStrom ??= DetailsGaben?.Invoke(false);
    }

    /// <summary>Die Klappgruppe der Detailseite; null, solange keine Detailparameter geliefert werden.</summary>
    private RenderFragment? DetailsKlappe(bool waerme)
    {
        // Without DetailsGaben there is no detail section, so Nachsatz stays null for both images.
        if (DetailsGaben == null)
        {
            return null;
        }

        // Part of the key under which the fold's open state is stored, so heat and electricity
        // keep separate states.
        string seite = waerme ? "Waerme" : "Strom";
        return __builder2 =>
        {
            __builder2.OpenElement(74, "div");
            __builder2.AddAttribute(75, "class", "epos-bedarf-details");
            __builder2.AddAttribute(76, "data-details", waerme ? "waerme" : "strom");
            __builder2.OpenComponent<Blattklappgruppe>(77);
            __builder2.AddComponentParameter(78, "Titel", waerme ? Resource.SIMERG_GRP_DETAILS_WAERME : Resource.SIMERG_GRP_DETAILS_STROM);
            __builder2.AddComponentParameter(79, "Merkschluessel", "Simulation.Bedarf.Details." + seite);
            __builder2.AddComponentParameter(80, "VorgabeZu", true);
            __builder2.AddAttribute(81, "ChildContent", (RenderFragment)(__builder3 =>
            {
                // The parameters are fetched only when the fold's content renders. An empty fold
                // is shown while they are null.
                if (Gaben(waerme) is { } gaben)
                {
                    __builder3.OpenComponent<BedarfErgebnisDialog>(82);
                    // The dictionary entries become the dialog's parameters. Keying on the
                    // dictionary instance makes a new set, such as after a Daten change, create a
                    // new dialog instead of updating the old one.
                    __builder3.AddMultipleAttributes(83, gaben);
                    __builder3.AddComponentParameter(84, "TitelAnzeigen", false);
                    __builder3.SetKey(gaben);
                    __builder3.CloseComponent();
                }
            }));
            __builder2.CloseComponent();
            __builder2.CloseElement();
        };
    }

    /// <summary>
    /// True as soon as one channel passes Da. This matches the filter the channel loop uses, so the
    /// heading appears only when at least one row follows.
    /// </summary>
    private bool KanalzeilenDa
    {
        get
        {
            for (int k = 0; k < Daten.KanalMwh.Count; k++)
            {
                if (Da(k))
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// False for any index past the end of KanalDa, so a missing flag counts as not present.
    /// </summary>
    private bool Da(int k) => k < Daten.KanalDa.Count && Daten.KanalDa[k];

    private string Kanalname(int k) => k >= Daten.Kanalnamen.Count ? "" : Daten.Kanalnamen[k];

    /// <summary>
    /// For a channel named "A" with origin "B" the result is "A (B)". With a null or empty origin
    /// it is just "A".
    /// </summary>
    internal string Kanalzeile(int k)
    {
        string? herkunft = Herkunft(k);
        if (string.IsNullOrEmpty(herkunft))
        {
            return Kanalname(k);
        }
        return Kanalname(k) + " (" + herkunft + ")";
    }

    private string? Herkunft(int k) => k >= Daten.KanalHerkunft.Count ? null : Daten.KanalHerkunft[k];

    /// <summary>
    /// Returns null for a missing or empty note, so the row gets no title attribute.
    /// </summary>
    private string? Kanalhinweis(int k)
    {
        if (k >= Daten.KanalHerkunftHinweis.Count || string.IsNullOrEmpty(Daten.KanalHerkunftHinweis[k]))
        {
            return null;
        }
        return Daten.KanalHerkunftHinweis[k];
    }

    /// <summary>
    /// Shorthand for the N2 format without a tooltip.
    /// </summary>
    private RenderFragment Wertzeile(string text, double wert, string einheit, bool betont = false) =>
        Wertzeile(text, wert, einheit, "N2", betont, null);

    /// <summary>
    /// Emits three elements per row: the label as dt, then the formatted value and the unit as two
    /// dd elements. These fill the surrounding dl element.
    /// </summary>
    private RenderFragment Wertzeile(string text, double wert, string einheit, string format, bool betont = false, string? hinweis = null) =>
        __builder2 =>
        {
            __builder2.AddMarkupContent(85, "\r\n        ");
            __builder2.OpenElement(86, "dt");
            __builder2.AddAttribute(87, "class", Zeilenklasse(betont));
            __builder2.AddAttribute(88, "title", hinweis);
            __builder2.AddContent(89, text);
            __builder2.CloseElement();
            __builder2.AddMarkupContent(90, "\r\n        ");
            __builder2.OpenElement(91, "dd");
            __builder2.AddAttribute(92, "class", Zeilenklasse(betont));
            __builder2.AddContent(93, wert.ToString(format, CultureInfo.CurrentCulture));
            __builder2.CloseElement();
            __builder2.AddMarkupContent(94, "\r\n        ");
            __builder2.OpenElement(95, "dd");
            __builder2.AddAttribute(96, "class", Einheitsklasse(betont));
            __builder2.AddContent(97, einheit);
            __builder2.CloseElement();
            __builder2.AddMarkupContent(98, "\r\n    ");
        };

    /// <summary>
    /// Null leaves the class attribute off for normal rows. Emphasised rows get the closing class
    /// on the label and the value.
    /// </summary>
    private static string? Zeilenklasse(bool betont) => betont ? "epos-simerg-abschluss" : null;

    private static string Einheitsklasse(bool betont) =>
        betont ? "epos-simerg-einheit epos-simerg-abschluss" : "epos-simerg-einheit";

    /// <summary>
    /// This sheet offers no display switches.
    /// </summary>
    protected override IReadOnlyList<Anzeigeschalter> Blattschalter() => Array.Empty<Anzeigeschalter>();
}
