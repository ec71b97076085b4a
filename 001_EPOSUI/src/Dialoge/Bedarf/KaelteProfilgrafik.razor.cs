using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Bedarf;

// Die Grafik zum Kuehlbedarfsprofil: oben die Kennzahlen, darunter vier
// Reiterblaetter:
//   "jahresgang"  Jahresgang
//   "monate"      Monatsauswertung
//   "woche"       eine waehlbare Kalenderwoche, die Tagesarten als farbiger
//                 Hintergrundstreifen und als Liste darunter
//   "dauerlinie"  Dauerlinie
//
// Die Rechnung liegt in Kaelteprofilbilder; ohne Bilder steht nur ein Hinweis.
public class KaelteProfilgrafik : ComponentBase
{
    // Die Reiterschluessel -- stabil gegenueber dem Mandantentext; die
    // Reiterbezeichnungen kommen aus den Ressourcen.
    public const string REITER_JAHR = "jahresgang";
    /// <summary>
    /// These keys are the values exchanged with the Reiter component and exposed through
    /// AktivesBlatt. Renaming one changes which sheet a stored or external selection opens.
    /// </summary>
    public const string REITER_MONATE = "monate";
    public const string REITER_WOCHE = "woche";
    public const string REITER_DAUER = "dauerlinie";

    // Die Grafiken; null ist die Leereingabe.
    [Parameter] public Kaelteprofilbilder? Bilder { get; set; }

    // Der aktive Reiter. Leer = Jahresgang.
    private string _reiter = REITER_JAHR;

    // Die im Wochenreiter gewaehlte Kalenderwoche; leer, bis gewaehlt wird --
    // dann gilt die Vorgabewoche.
    private int? _woche;

    // Werktag 0, Samstag 1, Sonntag 2, Ferien 3, ausserhalb 255.
    private static readonly (byte Art, string Klasse, string Bezeichnung)[] TAGESARTEN =
    [
        (0, "epos-kbp-tagesart--werktag", Resource.KBP_TAGESART_WERKTAG),
        (1, "epos-kbp-tagesart--samstag", Resource.KBP_TAGESART_SAMSTAG),
        (2, "epos-kbp-tagesart--sonntag", Resource.KBP_TAGESART_SONNTAG),
        (3, "epos-kbp-tagesart--ferien", Resource.KBP_TAGESART_FERIEN),
        (255, "epos-kbp-tagesart--ausserhalb", Resource.KBP_TAGESART_AUSSERHALB),
    ];

    // Der gerade aktive Reiter nach aussen.
    public string AktivesBlatt => _reiter;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-kbp-grafik");
        builder.AddAttribute(2, "data-kbp", "grafik");

        if (Bilder is null)
        {
            builder.OpenElement(3, "p");
            builder.AddAttribute(4, "class", "epos-leisezeile");
            builder.AddContent(5, Resource.KBP_GRAFIK_OHNE);
            builder.CloseElement();
        }
        else
        {
            // Die Kennzahlen als Kacheln.
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "epos-kbp-kennzahlen");
            builder.AddAttribute(8, "role", "group");
            builder.AddAttribute(9, "aria-label", Resource.KBP_GRAFIK_GRUPPE);
            Kachel(builder, 10, Resource.KBP_KZ_SUMME, Zahl(Bilder.Kennzahlen.JahressummeMwh, "N2", "MWh/a"));
            Kachel(builder, 14, Resource.KBP_KZ_SPITZE, Zahl(Bilder.Kennzahlen.SpitzeKw, "N1", "kW"));
            Kachel(builder, 18, Resource.KBP_KZ_VBH, Zahl(Bilder.Kennzahlen.VollbenutzungsstundenH, "N0", "h/a"));
            Kachel(builder, 22, Resource.KBP_KZ_GRUNDLAST, Zahl(Bilder.Kennzahlen.GrundlastAnteilProzent, "N1", "%"));
            // The usage-days tile appears only when a value is present. It uses sequence numbers
            // 25 to 27, just below 28, so adding a tile in front of it needs new numbers.
            if (Bilder.Nutzungstage is { } tage)
            {
                Kachel(builder, 25, Resource.KBP_KZ_NUTZUNGSTAGE,
                    Zahl(tage, "N0", Resource.KBP_KZ_NUTZUNGSTAGE_EINHEIT));
            }
            builder.CloseElement();

            // Die Reiterblaetter.
            builder.OpenComponent<Reiter>(28);
            // The active sheet is kept only in this component's state. The callback writes it
            // back, so each new instance starts on Jahresgang.
            builder.AddComponentParameter(29, "Aktiv", _reiter);
            builder.AddComponentParameter(30, "AktivChanged",
                EventCallback.Factory.Create<string>(this, r => _reiter = r));
            builder.AddComponentParameter(31, "Bezeichnung", Resource.KBP_GRAFIK_GRUPPE);
            builder.AddComponentParameter(32, "Kennung", "kbp-grafik");
            builder.AddAttribute(33, "KindInhalt", (RenderFragment)(reiter =>
            {
                // Each Blatt call uses four sequence numbers starting at its seq, and each
                // Diagramm uses four more. The gaps of 34/38, 43/47 and 85/89 leave room for this,
                // and 52 to 84 is set aside for the week sheet.
                Blatt(reiter, 34, REITER_JAHR, Resource.KBP_REITER_JAHRESGANG, blatt =>
                    Diagramm(blatt, 38, Bilder.Jahresgang, "kbp-jahresgang", Resource.KBP_TITEL_JAHRESGANG));
                Blatt(reiter, 43, REITER_MONATE, Resource.KBP_REITER_MONATE, blatt =>
                    Diagramm(blatt, 47, Bilder.Monate, "kbp-monate", Resource.KBP_TITEL_MONATE));
                Blatt(reiter, 52, REITER_WOCHE, Resource.KBP_REITER_WOCHE, WochenblattInhalt);
                Blatt(reiter, 85, REITER_DAUER, Resource.KBP_REITER_DAUERLINIE, blatt =>
                    Diagramm(blatt, 89, Bilder.Dauerlinie, "kbp-dauerlinie", Resource.KBP_TITEL_DAUERLINIE));
            }));
            builder.CloseComponent();

            builder.OpenComponent<Herleitungszeile>(94);
            builder.AddComponentParameter(95, "Text", Resource.KBP_GRAFIK_HERLEITUNG_ARBEIT);
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    // Der Wochenreiter: Wochenwahl, das Diagramm mit dem Tagesartenstreifen,
    // die Liste der vorkommenden Tagesarten und der Hinweis.
    private void WochenblattInhalt(RenderTreeBuilder blatt)
    {
        blatt.OpenComponent<Formularraster>(56);
        blatt.AddAttribute(57, "KindInhalt", (RenderFragment)(raster =>
        {
            raster.OpenComponent<Auswahlfeld>(58);
            raster.AddComponentParameter(59, "Bezeichnung", Resource.KBP_LBL_KALENDERWOCHE);
            // Safe to dereference because this fragment is only built in the branch where Bilder
            // is not null.
            raster.AddComponentParameter(60, "Eintraege", Bilder!.Wocheneintraege);
            raster.AddComponentParameter(61, "Auswahl", (int?)Kalenderwoche);
            raster.AddComponentParameter(62, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, WocheGewaehlt));
            raster.CloseComponent();
        }));
        blatt.CloseComponent();

        blatt.OpenElement(64, "div");
        blatt.AddAttribute(65, "class", "epos-kbp-woche");
        blatt.AddAttribute(66, "data-kbp", REITER_WOCHE);
        // This exposes the week actually drawn, after clamping, which may differ from the last
        // selection.
        blatt.AddAttribute(67, "data-kw", Wochenbild.Kalenderwoche);
        blatt.AddAttribute(68, "style", Hintergrundstil);
        blatt.OpenComponent<DiagrammSvg>(69);
        blatt.AddComponentParameter(70, "Modell", Wochenbild.Modell);
        blatt.AddComponentParameter(71, "Kennung", "kbp-woche-" + Wochenbild.Kalenderwoche);
        blatt.AddComponentParameter(72, "Bezeichnung", Resource.KBP_TITEL_WOCHE);
        blatt.AddComponentParameter(73, "OhneZoom", true);
        blatt.CloseComponent();
        blatt.CloseElement();

        blatt.OpenElement(75, "ul");
        blatt.AddAttribute(76, "class", "epos-kbp-tagesarten");
        blatt.AddAttribute(77, "aria-label", Resource.KBP_HINW_GRAFIKWOCHE);
        foreach (var (art, klasse, bezeichnung) in TAGESARTEN)
        {
            // Only day types that occur in the shown week are listed. Unknown codes never appear
            // in the list even though Farbe still colours them.
            if (!((ReadOnlySpan<byte>)Wochenbild.Tagesarten).Contains(art)) continue;
            blatt.OpenElement(78, "li");
            blatt.AddAttribute(79, "class", "epos-kbp-tagesart " + klasse);
            // The list is keyed by CSS class so that Blazor keeps the li elements stable when the
            // week changes and only the set of occurring types differs.
            blatt.SetKey(klasse);
            blatt.AddContent(80, bezeichnung);
            blatt.CloseElement();
        }
        blatt.CloseElement();

        blatt.OpenComponent<Herleitungszeile>(82);
        blatt.AddComponentParameter(83, "Text", Resource.KBP_HINW_GRAFIKWOCHE);
        blatt.CloseComponent();
    }

    /// <summary>
    /// Each call uses three sequence numbers from seq, so callers space them four apart.
    /// </summary>
    private static void Kachel(RenderTreeBuilder builder, int seq, string titel, string wert)
    {
        builder.OpenComponent<Kennzahlkachel>(seq);
        builder.AddComponentParameter(seq + 1, "Titel", titel);
        builder.AddComponentParameter(seq + 2, "Wert", wert);
        builder.CloseComponent();
    }

    private static void Blatt(RenderTreeBuilder builder, int seq, string schluessel, string titel,
        RenderFragment inhalt)
    {
        builder.OpenComponent<Reiterblatt>(seq);
        builder.AddComponentParameter(seq + 1, "Schluessel", schluessel);
        builder.AddComponentParameter(seq + 2, "Titel", titel);
        builder.AddAttribute(seq + 3, "KindInhalt", inhalt);
        builder.CloseComponent();
    }

    private static void Diagramm(RenderTreeBuilder builder, int seq, Zeichenmodell modell, string kennung,
        string bezeichnung)
    {
        builder.OpenComponent<DiagrammSvg>(seq);
        builder.AddComponentParameter(seq + 1, "Modell", modell);
        builder.AddComponentParameter(seq + 2, "Kennung", kennung);
        builder.AddComponentParameter(seq + 3, "Bezeichnung", bezeichnung);
        builder.CloseComponent();
    }

    // Die Flaechenfarbe je Tagesart; eine unbekannte Art faellt auf die
    // Saisonfarbe.
    private static string Farbe(byte art) => art switch
    {
        0 => "var(--epos-kalb-grundwoche)",
        1 => "var(--epos-kalb-wochenende)",
        2 => "var(--epos-kalb-feiertag)",
        3 => "var(--epos-kalb-ferien)",
        _ => "var(--epos-kalb-saison)",
    };

    // Die dargestellte Woche: die gewaehlte, sonst die Vorgabewoche, immer begrenzt;
    // ohne Bilder 0.
    public int Kalenderwoche => Bilder is null ? 0 :
        Math.Clamp(_woche ?? Bilder.Vorgabewoche, 1, Bilder.Wochenzahl);

    // Das Wochenbild zur gewaehlten Kalenderwoche -- was der Streifen zeichnet und
    // was die Liste unter dem Diagramm benennt.
    public Kaeltewochenbild Wochenbild => Bilder!.Wochenbild(Kalenderwoche);

    // Eine leere Wahl laesst die bisherige Woche stehen; eine Wahl ausserhalb des
    // Bereichs wird beim Zeichnen begrenzt, nicht geloescht.
    private void WocheGewaehlt(int? kw)
    {
        // The value is stored unclamped, so a later switch to pictures with more weeks brings the
        // original choice back.
        if (kw is { } k) _woche = k;
    }

    // Der Hintergrundstreifen der Woche als Stil: ein Verlauf mit je einem
    // Abschnitt pro Wochentag in der Farbe seiner Tagesart, dazu Hoehe und Lage
    // des Streifens.
    private string Hintergrundstil
    {
        get
        {
            var woche = Wochenbild;
            // bereich is the start of the strip as a share of the width, breite its width, anteil
            // its height share and dauer the offset used for vertical placement. All are fractions
            // from 0 to 1.
            var (bereich, dauer, breite, anteil) = woche.Flaechenlage;
            // Der Stil rechnet unabhaengig von der Sprache mit Punkt als
            // Dezimalzeichen.
            string P(double anteil) => (anteil * 100.0).ToString("0.###",
                System.Globalization.CultureInfo.InvariantCulture) + "%";
            var stil = new System.Text.StringBuilder(
                $"linear-gradient(to right, transparent 0% {P(bereich)}");
            // Exactly seven sections are drawn, so Tagesarten must hold at least seven entries.
            // Each section has hard stops for crisp edges. With bereich 0.1 and breite 0.8, day 0
            // covers 10% to 21.429%.
            for (var i = 0; i < 7; i++)
            {
                stil.Append($", {Farbe(woche.Tagesarten[i])} {P(bereich + breite * i / 7.0)} {P(bereich + breite * (i + 1) / 7.0)}");
            }
            stil.Append($", transparent {P(bereich + breite)} 100%)");
            // CSS background-position percentages refer to the free space, that is (1 - height).
            // Dividing by it places the strip at its real offset. At full height the position is
            // meaningless, so 0 is used, which also avoids dividing by zero.
            var lage = anteil < 1.0 ? dauer / (1.0 - anteil) : 0.0;
            return $"--epos-kbp-tagesarten: {stil}; --epos-kbp-tagesarten-hoehe: {P(anteil)}; --epos-kbp-tagesarten-lage: {P(lage)}";
        }
    }

    // Eine Kennzahl mit Einheit in der Sprache der Oberflaeche.
    private static string Zahl(double wert, string format, string einheit) =>
        wert.ToString(format, System.Globalization.CultureInfo.CurrentCulture) + " " + einheit;
}
