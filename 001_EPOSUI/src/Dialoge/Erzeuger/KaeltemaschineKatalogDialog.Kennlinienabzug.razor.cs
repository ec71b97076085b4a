/*
 * Builds the chiller's characteristic-curve section: a compact text fingerprint of the curve data,
 * a read-only block with nominal values, an optional image and a table, and an editing grid.
 * Kennfeld is the entry point. It fills a Kennfeldblock with Nennpunkt and Kennlinientafel, and
 * adds Kennlinienfelder only when the data is editable. The read-only table lists chilled-water
 * temperature before recooling temperature. The editing grid uses the reverse order, so each
 * header list must stay in step with its own rows. Edits write straight into the point objects,
 * wrapped in Punktfeld, and removal and creation go through PunktEntfernen and PunktAnlegen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using EPOS.UI.Bausteine;
using EPOS.UI.Standards;

using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

public partial class KaeltemaschineKatalogDialog : ComponentBase, IDisposable
{
    #region Kennlinienabzug

    /// <summary>
    /// Starts with the recooling index, or "-" if there is none, then adds "|" and four
    /// ";"-separated values per point: recooling temperature, chilled water, EER, capacity. For
    /// example, index 2 with one point (30, 7, 3.5, null) gives "2|30;7;3.5;-". Equal data
    /// therefore always yields an equal string.
    /// </summary>
    static string Kennlinienabzug(KaeltemaschineDaten d)
    {
        var sb = new StringBuilder();
        sb.Append(d.RueckkuehlartIndex?.ToString(CultureInfo.InvariantCulture) ?? "-");

        foreach (KaeltemaschinePunktDaten p in d.Kennlinie)
        {
            sb.Append('|')
              .Append(Abzugswert(p.Rueckkuehltemperatur)).Append(';')
              .Append(Abzugswert(p.Kaltwassertemperatur)).Append(';')
              .Append(Abzugswert(p.Eer)).Append(';')
              .Append(Abzugswert(p.Kaelteleistung));
        }
        return sb.ToString();
    }

    /// <summary>
    /// The "R" format with the invariant culture keeps full double precision and a '.' separator
    /// whatever the UI culture is. A null value becomes "-".
    /// </summary>
    static string Abzugswert(double? v)
    {
        return v?.ToString("R", CultureInfo.InvariantCulture) ?? "-";
    }

    /// <summary>
    /// Sequence numbers are fixed constants per call site, as the Blazor render tree diff expects.
    /// The image is passed only when Kennlinienbilder is set. An empty curve passes a null Tafel
    /// together with the TafelLeer text.
    /// </summary>
    RenderFragment Kennfeld(KaeltemaschineDaten d, bool bearbeitbar)
    {
        return builder =>
        {
            builder.OpenComponent<Kennfeldblock>(0);
            builder.AddComponentParameter(1, "Kennung", "km-kennlinie-feld");
            builder.AddComponentParameter(2, "Herkunft", KaeltemaschineStammCtrl.HerkunftText(d.Typ, d.Auslieferung));
            builder.AddComponentParameter(3, "Nennpunkt", Nennpunkt(d));
            builder.AddComponentParameter(4, "Bild", Kennlinienbilder != null ? Kennlinienbild(d) : null);
            builder.AddComponentParameter(5, "Tafel", d.Kennlinie.Count > 0 ? Kennlinientafel(d) : null);
            builder.AddComponentParameter(6, "TafelLeer", Texte.KennlinieLeer);
            // Nachsatz is always supplied but renders nothing unless bearbeitbar is true. Its
            // sequence numbers belong to the nested builder.
            builder.AddComponentParameter(7, "Nachsatz", (RenderFragment)(nachsatz =>
            {
                if (bearbeitbar)
                {
                    nachsatz.OpenElement(8, "h4");
                    nachsatz.AddAttribute(9, "class", "epos-kennfeld-unterkopf");
                    nachsatz.AddContent(10, Resource.KM_KF_BEARBEITEN);
                    nachsatz.CloseElement();
                    nachsatz.AddContent(11, Kennlinienfelder(d));
                }
            }));
            builder.CloseComponent();
        };
    }

    /// <summary>
    /// Nominal capacity and nominal EER always come first. A recooling row follows only when it has
    /// text, and the point count always comes last. The count covers every point, including ones
    /// the table later drops.
    /// </summary>
    IReadOnlyList<Stammblattwert> Nennpunkt(KaeltemaschineDaten d)
    {
        var werte = new List<Stammblattwert>
        {
            new(Texte.LabelNennkaelteleistung, Zahl(d.Nennkaelteleistung, "0.#", ""), Texte.EinheitKw),
            new(Texte.LabelNennEer, Zahl(d.NennEer, "0.00", ""), ""),
        };
        // RueckkuehlText is called only with a non-null index. An empty result suppresses the row.
        string rueckkuehl = d.RueckkuehlartIndex != null ? RueckkuehlText(d.RueckkuehlartIndex) : "";
        if (rueckkuehl.Length > 0)
        {
            werte.Add(new Stammblattwert(Texte.LabelRueckkuehlart, rueckkuehl, ""));
        }

        werte.Add(new Stammblattwert(Resource.KM_KF_STUETZSTELLEN,
            d.Kennlinie.Count.ToString(CultureInfo.CurrentCulture), ""));

        return werte;
    }

    RenderFragment Kennlinientafel(KaeltemaschineDaten d)
    {
        return builder =>
        {
            builder.OpenComponent<Kennfeldtafel>(0);
            builder.AddComponentParameter(1, "Spalten", KennlinienTafelkoepfe(d));
            builder.AddComponentParameter(2, "Zeilen", Kennlinienzeilen(d));
            builder.AddComponentParameter(3, "Bezeichnung", Texte.GruppeKennlinie);
            builder.AddComponentParameter(4, "Klasse", "epos-kaeltemaschine-kennlinientafel");
            builder.CloseComponent();
        };
    }

    /// <summary>
    /// Air-cooled machines label this column as outdoor-air temperature, all others as recooling
    /// temperature.
    /// </summary>
    string Rueckkuehlspalte(KaeltemaschineDaten d)
    {
        return d.IstLuftgekuehlt ? Texte.SpalteAussenlufttemperatur
                                 : Texte.SpalteRueckkuehltemperatur;
    }

    /// <summary>
    /// Order here is chilled water, recooling, EER, capacity. It must match the cell order in
    /// Kennlinienzeilen.
    /// </summary>
    IReadOnlyList<string> KennlinienTafelkoepfe(KaeltemaschineDaten d)
    {
        return new[] {
            $"{Texte.SpalteKaltwassertemperatur} [{Texte.EinheitGradC}]",
            $"{Rueckkuehlspalte(d)} [{Texte.EinheitGradC}]",
            Texte.SpalteEer,
            $"{Texte.SpalteKaelteleistung} [{Texte.EinheitKw}]",
        };
    }

    /// <summary>
    /// Points lacking either temperature are skipped, so the table can have fewer rows than the
    /// Stützstellen count. EER and capacity may still be null.
    /// </summary>
    static IReadOnlyList<IReadOnlyList<string>> Kennlinienzeilen(KaeltemaschineDaten d)
    {
        return d.Kennlinie
            .Where(p => p.Kaltwassertemperatur.HasValue && p.Rueckkuehltemperatur.HasValue)
            .Select(p => (IReadOnlyList<string>)new[]
            {
                Zahl(p.Kaltwassertemperatur, "0.#", ""),
                Zahl(p.Rueckkuehltemperatur, "0.#", ""),
                Zahl(p.Eer, "0.00", ""),
                Zahl(p.Kaelteleistung, "0.0", ""),
            })
            .ToList();
    }

    /// <summary>
    /// Spaltenmass defines four equal flexible columns plus an auto-width action column, matching
    /// the five entries of KennlinienSpalten.
    /// </summary>
    RenderFragment Kennlinienfelder(KaeltemaschineDaten d)
    {
        return builder =>
        {
            builder.OpenComponent<Zeilenraster>(0);
            builder.AddComponentParameter(1, "Bezeichnung", Texte.KennlinieRaster);
            builder.AddComponentParameter(2, "Spalten", KennlinienSpalten(d));
            builder.AddComponentParameter(3, "Spaltenmass", "minmax(0, 1fr) minmax(0, 1fr) minmax(0, 1fr) minmax(0, 1fr) auto");
            builder.AddComponentParameter(4, "KindInhalt", (RenderFragment)(zeilen =>
            {
                // Emits one cell holding a Zahlenfeld. Its title also serves as field name. A
                // changed value calls the given setter inside Punktfeld. Reusing sequence numbers
                // 10–17 on every call is fine because each call comes from the same code position.
                void Zahlenzelle(double? wert, string titel, Action<double?> setzen)
                {
                    zeilen.OpenElement(10, "div");
                    zeilen.AddAttribute(11, "class", "epos-zr-zelle");
                    zeilen.AddAttribute(12, "role", "cell");
                    zeilen.OpenComponent<Zahlenfeld>(13);
                    zeilen.AddComponentParameter(14, "Wert", wert);
                    zeilen.AddComponentParameter(15, "Titel", titel);
                    zeilen.AddComponentParameter(16, "Feldname", titel);
                    zeilen.AddComponentParameter(17, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, (double? w) => Punktfeld(() => setzen(w))));
                    zeilen.CloseComponent();
                    zeilen.CloseElement();
                }

                for (int ii = 0; ii < d.Kennlinie.Count; ii++)
                {
                    // Copies the loop variable so the remove callback keeps this row's position.
                    // Otherwise every button would see the final value of ii.
                    int index = ii;
                    KaeltemaschinePunktDaten p = d.Kennlinie[index];
                    // Positions are shown 1-based, so the element at index 2 is labelled as point
                    // 3.
                    string pos = string.Format(CultureInfo.CurrentCulture, Texte.Punkt, index + 1);

                    zeilen.OpenElement(5, "div");
                    zeilen.AddAttribute(6, "class", "epos-zr-zeile epos-kaeltemaschine-punkt");
                    zeilen.AddAttribute(7, "role", "row");
                    // Keying on the point object keeps each row's component state tied to its
                    // point when a removal shifts later rows up.
                    zeilen.SetKey(p);

                    // Recooling comes first here, unlike the read-only table, to match
                    // KennlinienSpalten. Each setter writes into the shared point object p.
                    Zahlenzelle(p.Rueckkuehltemperatur, $"{pos} – {Rueckkuehlspalte(d)}", w => p.Rueckkuehltemperatur = w);
                    Zahlenzelle(p.Kaltwassertemperatur, $"{pos} – {Texte.SpalteKaltwassertemperatur}", w => p.Kaltwassertemperatur = w);
                    Zahlenzelle(p.Eer, $"{pos} – {Texte.SpalteEer}", w => p.Eer = w);
                    Zahlenzelle(p.Kaelteleistung, $"{pos} – {Texte.SpalteKaelteleistung}", w => p.Kaelteleistung = w);

                    zeilen.OpenElement(20, "div");
                    zeilen.AddAttribute(21, "class", "epos-zr-zelle");
                    zeilen.AddAttribute(22, "role", "cell");
                    zeilen.OpenElement(23, "span");
                    zeilen.AddAttribute(24, "class", "epos-zr-aktionen");
                    zeilen.OpenElement(25, "button");
                    zeilen.AddAttribute(26, "type", "button");
                    zeilen.AddAttribute(27, "class", "epos-knopf epos-zr-knopf");
                    zeilen.AddAttribute(28, "title", Texte.PunktEntfernen);
                    zeilen.AddAttribute(29, "aria-label", $"{pos} – {Texte.PunktEntfernen}");
                    // Removes by position, using the captured index rather than the point object.
                    zeilen.AddAttribute(30, "onclick",
                        EventCallback.Factory.Create<MouseEventArgs>(this, () => PunktEntfernen(index)));
                    // The glyph is hidden from screen readers. The aria-label above gives the
                    // spoken name, including the position.
                    zeilen.AddMarkupContent(31, "<span aria-hidden=\"true\">✕</span>");
                    zeilen.CloseElement();
                    zeilen.CloseElement();
                    zeilen.CloseElement();

                    zeilen.CloseElement();
                }
            }));
            // A closing row after all points. The empty-curve message appears only when there are
            // no points, while the add button is always present.
            builder.AddComponentParameter(40, "AbschlussZeile", (RenderFragment)(abschluss =>
            {
                abschluss.OpenElement(41, "div");
                abschluss.AddAttribute(42, "class", "epos-zr-neuzeile epos-kaeltemaschine-punkt-neu");
                abschluss.AddAttribute(43, "role", "row");
                if (d.Kennlinie.Count == 0)
                {
                    abschluss.OpenElement(44, "p");
                    abschluss.AddAttribute(45, "class", "epos-leisezeile");
                    abschluss.AddContent(46, Texte.KennlinieLeer);
                    abschluss.CloseElement();
                }
                abschluss.OpenElement(47, "button");
                abschluss.AddAttribute(48, "type", "button");
                abschluss.AddAttribute(49, "class", "epos-textknopf");
                abschluss.AddAttribute(50, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, PunktAnlegen));
                abschluss.AddContent(51, Texte.PunktNeu);
                abschluss.CloseElement();
                abschluss.CloseElement();
            }));
            builder.CloseComponent();
        };
    }

    /// <summary>
    /// The final empty header belongs to the action column that holds each row's remove button.
    /// </summary>
    IReadOnlyList<string> KennlinienSpalten(KaeltemaschineDaten d)
    {
        return new[]
        {
            $"{Rueckkuehlspalte(d)} [{Texte.EinheitGradC}]",
            $"{Texte.SpalteKaltwassertemperatur} [{Texte.EinheitGradC}]",
            Texte.SpalteEer,
            $"{Texte.SpalteKaelteleistung} [{Texte.EinheitKw}]",
            "", // die Aktions-Spalte
        };
    }

    /// <summary>
    /// Pairs each text with its zero-based position, e.g. ["a", "b"] gives (0, "a"), (1, "b").
    /// </summary>
    static IReadOnlyList<(int Platz, string Text)> Eintraege(IReadOnlyList<string> texte)
        => texte.Select((t, i) => (i, t)).ToList();

    /// <summary>
    /// Returns texte[platz] only when platz is non-null, non-negative and below the count, and leer
    /// otherwise. For example, platz 3 with three entries gives leer.
    /// </summary>
    static string Text(IReadOnlyList<string> texte, int? platz, string leer)
        => platz is >= 0 and var i && i < texte.Count ? texte[i] : leer;

    #endregion
}
