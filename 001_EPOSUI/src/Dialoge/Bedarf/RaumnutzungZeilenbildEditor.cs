/*
 * Renders one table for a single size, with one row per entry in RaumnutzungBild.Zeilen. Each row
 * holds that row's value; the night row also holds the hour window and, only for Lueftung, an
 * outside offset in kelvin. Rows are read through RaumnutzungBild.Zeile, and every write goes
 * through RaumnutzungBild.ZeileSetzen. That call takes the whole row at once (value, off flag,
 * from, to and offset), so each setter first reads the current row and passes the parts it does
 * not change back unchanged. The off state reaches the number field as NaN, and Geaendert is
 * raised after each write. Unlike the hour editor, this component keeps no state of its own
 * between renders.
 */
using System.Globalization;

using EPOS.UI.Dialoge.Bedarf;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using EPOS.UI.Bausteine;
using EPOS.UI.Standards;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bildbearbeitung je Zeile (§10.4.2, §10.5.3): eine Tabelle mit den Zeilen
/// Tag, Nacht, Wochenende, Ferien — je Zeile der Wert, in der Nachtzeile
/// das Stundenfenster und, bei der Lüftung, der Außenabstand.
/// </summary>
public class RaumnutzungZeilenbildEditor : ComponentBase
{
    /// <summary>Welche Größe bearbeitet wird.</summary>
    [Parameter]
    public KonditionierungGroesse Groesse { get; set; }

    /// <summary>Die vier Größen und die Zeilennamen in Worten.</summary>
    [Parameter]
    public KonditionierungTexte GroessenTexte { get; set; } = new();

    /// <summary>Die Profildaten, aus denen die Zeilen gelesen und in die sie übernommen werden.</summary>
    [Parameter, EditorRequired]
    public RaumnutzungProfilDaten Profil { get; set; } = new();

    /// <summary>Die Bildgrenzen; <c>null</c> = nach der Größe offen.</summary>
    [Parameter] public RaumnutzungBildgrenzen Grenzen { get; set; }

    /// <summary>
    /// Nur Lesen (§10.4.3): die Werte als Text, ohne Eingabefelder.
    /// </summary>
    [Parameter] public bool NurLesen { get; set; }

    /// <summary>Ob die Spalte Außenabstand gezeigt wird — nur bei der Lüftung (§10.5.3.2.1).</summary>
    private bool MitDeltaT => Groesse == KonditionierungGroesse.Lueftung;

    /// <summary>Meldet jeden geänderten Wert.</summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>Die Bildgrenzen — offen nach der Größe, wenn keine gegeben sind.</summary>
    private RaumnutzungBildgrenzen G => Grenzen ?? RaumnutzungBildgrenzen.Offen(Groesse);

    /// <summary>
    /// The header builds three columns, plus a fourth when MitDeltaT is true. Each body row must
    /// produce the same number of cells so the columns line up.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-raumnutzung-zeilenbildeditor");
        builder.AddAttribute(2, "data-groesse", (int)Groesse);
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "epos-raster-huelle epos-raster-huelle--frei");
        builder.OpenElement(5, "table");
        builder.AddAttribute(6, "class", "epos-raster epos-raumnutzung-zeilenbildraster");

        builder.OpenElement(7, "thead");
        builder.OpenElement(8, "tr");
        builder.OpenElement(9, "th");
        builder.AddAttribute(10, "scope", "col");
        builder.AddContent(11, KonditionierungBearbeitung.Groessenname(GroessenTexte, Groesse));
        builder.CloseElement();
        builder.OpenElement(13, "th");
        builder.AddAttribute(14, "scope", "col");
        builder.AddContent(15, G.Einheit);
        builder.CloseElement();
        builder.OpenElement(17, "th");
        builder.AddAttribute(18, "scope", "col");
        builder.AddContent(19, GroessenTexte.LabelNachtfenster);
        builder.CloseElement();
        // The offset column exists only for Lueftung. The body checks the same condition at its
        // fourth cell.
        if (MitDeltaT)
        {
            builder.OpenElement(20, "th");
            builder.AddAttribute(21, "scope", "col");
            builder.AddContent(22, GroessenTexte.LabelAussenabstand);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(24, "tbody");
        // The row order, and so the order in the table, comes from RaumnutzungBild.Zeilen.
        foreach (KonditionierungZeile zeile in RaumnutzungBild.Zeilen)
        {
            // d can be null; every use below guards against that with null checks or "?.".
            RaumnutzungZeilenbildDaten d = RaumnutzungBild.Zeile(Profil, Groesse, zeile);
            string feld = KonditionierungBearbeitung.Feldname(GroessenTexte, Groesse, zeile);
            builder.OpenElement(25, "tr");
            builder.AddAttribute(26, "data-zeile", RaumnutzungBild.Kennung(zeile));
            // Keys each row by its enum value so the diff matches rows by identity rather than by
            // position.
            builder.SetKey(zeile);

            builder.OpenElement(27, "th");
            builder.AddAttribute(28, "scope", "row");
            builder.AddContent(29, Zeilenname(zeile));
            builder.CloseElement();

            builder.OpenElement(31, "td");
            // In read-only mode Werttext shows "—" for a missing row, the off label for an off
            // row, or otherwise the displayed value with up to four decimals followed by its unit.
            if (NurLesen)
            {
                builder.OpenElement(32, "span");
                builder.AddAttribute(33, "class", "epos-kond-text");
                builder.AddAttribute(34, "data-feld", feld);
                builder.AddContent(35, Werttext(d));
                builder.CloseElement();
            }
            else
            {
                builder.OpenComponent<Zahlenfeld>(36);
                builder.AddComponentParameter(37, "Bezeichnung", feld);
                builder.AddComponentParameter(38, "Feldname", feld);
                builder.AddComponentParameter(39, "Einheit", G.Einheit);
                builder.AddComponentParameter(40, "Min", (double?)G.Min);
                builder.AddComponentParameter(41, "Max", (double?)G.Max);
                // The off label is passed only when the limits allow the off value; otherwise an
                // empty string is passed.
                builder.AddComponentParameter(42, "AusText", G.MitAus ? GroessenTexte.ZelleAus : "");
                // Anzeigewert gives null for a missing row, NaN for an off row, and otherwise the
                // value mapped through RaumnutzungBild.Anzeige with G.
                builder.AddComponentParameter(43, "Wert", Anzeigewert(d));
                builder.AddComponentParameter(44, "WertChanged",
                    EventCallback.Factory.Create<double?>(this, w => WertSetzen(zeile, w)));
                builder.CloseComponent();
            }
            builder.CloseElement();

            // This cell is always rendered and stays empty outside the night row, so every row has
            // the same number of cells.
            builder.OpenElement(46, "td");
            if (zeile == KonditionierungZeile.Nacht)
            {
                string fensterfeld = KonditionierungBearbeitung.Fensterfeldname(GroessenTexte, Groesse);
                if (NurLesen)
                {
                    builder.OpenElement(47, "span");
                    builder.AddAttribute(48, "class", "epos-kond-text");
                    builder.AddAttribute(49, "data-feld", fensterfeld);
                    // Fenstertext shows "—" unless both ends are set. For example, Von 22 and Bis
                    // 6 give "22 – 6".
                    builder.AddContent(50, Fenstertext(d));
                    builder.CloseElement();
                }
                else
                {
                    // Stundenfenster reports from and to together as one tuple. FensterSetzen
                    // therefore writes both ends in one call.
                    builder.OpenComponent<Stundenfenster>(51);
                    builder.AddComponentParameter(52, "Bezeichnung", fensterfeld);
                    builder.AddComponentParameter(53, "Feldname", fensterfeld);
                    builder.AddComponentParameter(54, "Von", d?.Von);
                    builder.AddComponentParameter(55, "Bis", d?.Bis);
                    builder.AddComponentParameter(56, "Titel", GroessenTexte.HinweisNachtfensterLeer);
                    builder.AddComponentParameter(57, "FensterChanged",
                        EventCallback.Factory.Create<(int?, int?)>(this, f => FensterSetzen(f.Item1, f.Item2)));
                    builder.CloseComponent();
                }
            }
            builder.CloseElement();

            // Adds the fourth cell under the same condition as the fourth header cell; it is empty
            // except on the night row.
            if (MitDeltaT)
            {
                builder.OpenElement(58, "td");
                if (zeile == KonditionierungZeile.Nacht)
                {
                    string deltaTFeld = KonditionierungBearbeitung.DeltaTFeldname(GroessenTexte);
                    if (NurLesen)
                    {
                        builder.OpenElement(59, "span");
                        builder.AddAttribute(60, "class", "epos-kond-text");
                        builder.AddAttribute(61, "data-feld", deltaTFeld);
                        // A missing offset is shown as "—"; otherwise it is shown with up to four
                        // decimals followed by " K".
                        builder.AddContent(62, Zahltext(d?.DeltaT, "K"));
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.OpenComponent<Zahlenfeld>(63);
                        builder.AddComponentParameter(64, "Bezeichnung", deltaTFeld);
                        builder.AddComponentParameter(65, "Feldname", deltaTFeld);
                        builder.AddComponentParameter(66, "Einheit", "K");
                        // The offset input is bounded to 0 through 5 kelvin, independent of the
                        // limits G.
                        builder.AddComponentParameter(67, "Min", (double?)0d);
                        builder.AddComponentParameter(68, "Max", (double?)5d);
                        builder.AddComponentParameter(69, "Titel", GroessenTexte.HinweisNachtauskuehlung);
                        builder.AddComponentParameter(70, "Wert", d?.DeltaT);
                        builder.AddComponentParameter(71, "WertChanged",
                            EventCallback.Factory.Create<double?>(this, DeltaTSetzen));
                        builder.CloseComponent();
                    }
                }
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        // Closes tbody. The three closes after it close the table, the wrapper div and the outer
        // div, in the reverse order they were opened.
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Every value not listed, not just Ferien, is named as the holiday row.
    /// </summary>
    private string Zeilenname(KonditionierungZeile z) => z switch
    {
        KonditionierungZeile.Tag        => GroessenTexte.ZeileTag,
        KonditionierungZeile.Nacht      => GroessenTexte.ZeileNacht,
        KonditionierungZeile.Wochenende => GroessenTexte.ZeileWochenende,
        _                               => GroessenTexte.ZeileFerien,
    };

    /// <summary>Der Wert der Zeile für die Anzeige — der Sonderwert als NaN.</summary>
    private double? Anzeigewert(RaumnutzungZeilenbildDaten d) =>
        d == null ? null
                  : (d.Aus ? double.NaN : RaumnutzungBild.Anzeige(d.Wert, G));

    /// <summary>Wie der Wert angezeigt wird — der Sonderwert als sein Schlüsselwort.</summary>
    private string Werttext(RaumnutzungZeilenbildDaten d) => d == null ? "—"
        : (d.Aus ? GroessenTexte.ZelleAus : Zahltext(RaumnutzungBild.Anzeige(d.Wert, G), G.Einheit));

    /// <summary>Der Stundenbereich, oder „—", wenn Von oder Bis fehlt.</summary>
    private static string Fenstertext(RaumnutzungZeilenbildDaten d) =>
        (d?.Von == null || d?.Bis == null)
            ? "—"
            : d.Von.Value.ToString(CultureInfo.CurrentCulture) + " – "
              + d.Bis.Value.ToString(CultureInfo.CurrentCulture);

    /// <summary>Eine Zahl mit ihrer Einheit — „—" ohne Wert.</summary>
    private static string Zahltext(double? w, string einheit) =>
        w == null ? "—" : ((double)w).ToString("0.####", CultureInfo.CurrentCulture) + " " + einheit;

    /// <summary>Übernimmt den Wert einer Zeile — NaN setzt den Sonderwert „aus".</summary>
    private async Task WertSetzen(KonditionierungZeile z, double? w)
    {
        // Reads the current row first so its window and offset can be passed back unchanged.
        RaumnutzungZeilenbildDaten bisher = RaumnutzungBild.Zeile(Profil, Groesse, z);
        bool aus = false;
        // NaN from the field is the off marker: the row is stored as off with a null value, not as
        // a number.
        if (w is double i && double.IsNaN(i)) aus = true;
        // For a normal number, Profilwert maps the shown value back to the stored one with the
        // same limits G that were used for display.
        RaumnutzungBild.ZeileSetzen(Profil, Groesse, z, aus ? null : RaumnutzungBild.Profilwert(w, G),
                                    aus, bisher?.Von, bisher?.Bis, bisher?.DeltaT);
        // Geaendert is raised after every call, even when the value written is null.
        await Geaendert.InvokeAsync();
    }

    /// <summary>Übernimmt das Nachtfenster, Von und Bis zusammen.</summary>
    private async Task FensterSetzen(int? von, int? bis)
    {
        // The value and offset are carried over from the current night row. A missing row counts
        // as not off.
        RaumnutzungZeilenbildDaten bisher = RaumnutzungBild.Zeile(Profil, Groesse,
                                                                  KonditionierungZeile.Nacht);
        RaumnutzungBild.ZeileSetzen(Profil, Groesse, KonditionierungZeile.Nacht, bisher?.Wert,
                                    bisher?.Aus ?? false, von, bis, bisher?.DeltaT);
        // Geaendert is raised after every window change.
        await Geaendert.InvokeAsync();
    }

    /// <summary>Übernimmt den Außenabstand der Nachtzeile.</summary>
    private async Task DeltaTSetzen(double? k)
    {
        // The window and the value are carried over, so only the offset changes.
        RaumnutzungZeilenbildDaten bisher = RaumnutzungBild.Zeile(Profil, Groesse,
                                                                  KonditionierungZeile.Nacht);
        RaumnutzungBild.ZeileSetzen(Profil, Groesse, KonditionierungZeile.Nacht, bisher?.Wert,
                                    bisher?.Aus ?? false, bisher?.Von, bisher?.Bis, k);
        // Geaendert is raised after every offset change.
        await Geaendert.InvokeAsync();
    }
}
