using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using SpeicherEngine;
using WindowsFormsApplication1.Zeichnung;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>Eine Zeile des Vergleichs ohne/mit Speicherflotte; das Delta ist „mit“ minus „ohne“.</summary>
public sealed record FlottenVergleichszeile(string Schluessel, string Kennzahl, string Einheit, double Ohne, double Mit)
{
    public double Delta => Mit - Ohne;
}

/// <summary>
/// Das Ergebnis eines Flottenlaufs (Stromspeicher-Reiter der Simulation, Stromspeicher-Auslegung):
/// die Hinweise zum Lauf, der Vergleich ohne/mit Flotte und die Kennzahlen der Wirtschaftlichkeit.
/// </summary>
public class SpeicherFlottenErgebnisAnsicht : ComponentBase, IDisposable
{
    private bool _nullzeilen;

    /// <summary>Das Ergebnis des Flottenlaufs; ohne Ergebnis bleibt die Ansicht leer.</summary>
    [Parameter] public SpeicherFlottenErgebnis? Ergebnis { get; set; }

    /// <summary>Die Flotte wurde seit dem Lauf geändert.</summary>
    [Parameter] public bool Veraltet { get; set; }

    /// <summary>Das vorausgeschaute Peakziel, solange der Lauf keines meldet.</summary>
    [Parameter] public double? VorausschauPeakZielKw { get; set; }

    /// <summary>Die Flotte stammt aus dem Projekt; das wird genannt.</summary>
    [Parameter] public bool HerkunftGenannt { get; set; }

    /// <summary>Die Strombedarfsdeckung ohne und mit Speicher in %; fehlt eine, entfällt die Zeile.</summary>
    [Parameter] public double? DeckungOhneSpeicherProzent { get; set; }
    [Parameter] public double? DeckungMitSpeicherProzent { get; set; }

    /// <summary>Unter diesem Schlüssel merkt sich die Vergleichsgruppe, ob sie offen ist.</summary>
    [Parameter] public string VergleichMerkschluessel { get; set; } = "";

    /// <summary>Nimmt den Vergleich als CSV-Text entgegen; ohne Empfänger kein Knopf.</summary>
    [Parameter] public EventCallback<string> Csv { get; set; }

    /// <summary>Führt zur Betriebsführung; ohne Empfänger kein Knopf.</summary>
    [Parameter] public EventCallback BetriebsfuehrungAendern { get; set; }

    /// <summary>Die Farbwege der Bilder; die Ansicht zeigt keine Bilder und reicht sie nicht weiter.</summary>
    [Parameter] public Func<Farbrolle, Farbe, Task>? FarbeSetzen { get; set; }
    [Parameter] public Func<Farbrolle, Task>? FarbeZuruecksetzen { get; set; }

    private static CultureInfo Kultur => CultureInfo.CurrentCulture;

    /// <summary>Die Ergebnisanzeige der Seite; bei ihr meldet die Ansicht ihren Nullzeilen-Schalter an.</summary>
    [CascadingParameter] public Ergebnisanzeige? Anzeige { get; set; }

    protected override void OnInitialized() => Anzeige?.Melden(this, Anzeigeschalter);

    public void Dispose() => Anzeige?.Abmelden(this);

    /// <summary>Der Schalter „Nullzeilen zeigen“ des Vergleichs.</summary>
    private IReadOnlyList<Anzeigeschalter> Anzeigeschalter() => new[]
    {
        new Anzeigeschalter(Resource.FLOTTE_VGL_NULLZEILEN, () => _nullzeilen, wert =>
        {
            _nullzeilen = wert;
            _ = InvokeAsync(StateHasChanged);
        }),
    };

    /// <summary>
    /// Die Vergleichszeilen zweier Läufe ohne (<paramref name="ohne"/>) und mit Flotte: Energien in
    /// MWh aus den Leistungsreihen mal Intervalldauer, Spitze in kW, Kosten in €. Ein fehlender Lauf
    /// zählt überall 0. Die Verluste der Flotte sind geladen minus entladen.
    /// </summary>
    public static IReadOnlyList<FlottenVergleichszeile> Vergleichszeilen(FlottenLaufergebnis? ohne, FlottenLaufergebnis? mit,
        double? deckungOhneProzent = null, double? deckungMitProzent = null)
    {
        static double Mwh(FlottenLaufergebnis? l, Func<FlottenLaufergebnis, double[]> reihe) =>
            l is null ? 0d : (reihe(l) ?? Array.Empty<double>()).Sum() * l.IntervallStunden / 1000d;
        static double Wert(FlottenLaufergebnis? l, Func<FlottenLaufergebnis, double> wert) => l is null ? 0d : wert(l);

        FlottenVergleichszeile Energie(string schluessel, string text, Func<FlottenLaufergebnis, double[]> reihe) =>
            new(schluessel, text, "MWh", Mwh(ohne, reihe), Mwh(mit, reihe));
        FlottenVergleichszeile Betrag(string schluessel, string text, string einheit, Func<FlottenLaufergebnis, double> wert) =>
            new(schluessel, text, einheit, Wert(ohne, wert), Wert(mit, wert));

        var zeilen = new List<FlottenVergleichszeile>
        {
            Energie("NETZBEZUG", Resource.FLOTTE_VGL_NETZBEZUG, l => l.NetzbezugKw),
            Energie("EINSPEISUNG", Resource.FLOTTE_VGL_EINSPEISUNG, l => l.NetzeinspeisungKw),
            Energie("EINSPEISUNG_PV", Resource.FLOTTE_VGL_EINSPEISUNG_PV, l => l.PvNetzeinspeisungKw),
            Energie("EINSPEISUNG_BHKW", Resource.FLOTTE_VGL_EINSPEISUNG_BHKW, l => l.BhkwNetzeinspeisungKw),
            Energie("EINSPEISUNG_BATTERIE", Resource.FLOTTE_VGL_EINSPEISUNG_BATTERIE, l => l.BatterieNetzeinspeisungKw),
            Energie("ABREGELUNG", Resource.FLOTTE_VGL_ABREGELUNG, l => l.PvAbregelungKw),
            Betrag("VERLUSTE", Resource.FLOTTE_VGL_VERLUSTE, "MWh", l => (l.GeladenKWh - l.EntladenKWh) / 1000d),
            Betrag("SPITZE", Resource.FLOTTE_VGL_SPITZE, "kW", l => l.Rechnung?.PeakKw ?? 0d),
            Betrag("ENERGIEKOSTEN", Resource.FLOTTE_VGL_ENERGIEKOSTEN, "€", l => l.Rechnung?.EnergiekostenEuro ?? 0d),
            Betrag("LEISTUNGSKOSTEN", Resource.FLOTTE_VGL_LEISTUNGSKOSTEN, "€", l => l.Rechnung?.LeistungskostenEuro ?? 0d),
            Betrag("STROMRECHNUNG", Resource.FLOTTE_VGL_STROMRECHNUNG, "€", l => l.Rechnung?.GesamtEuro ?? 0d),
        };
        // The coverage row needs both values; one alone would give a meaningless delta.
        if (deckungOhneProzent is { } d0 && deckungMitProzent is { } d1)
            zeilen.Add(new FlottenVergleichszeile("DECKUNG", Resource.SIMERG_LBL_STROMBEDARFSDECKUNG, "%", d0, d1));
        return zeilen;
    }

    /// <summary>Ohne <paramref name="nullzeilen"/> fallen die Zeilen weg, die ohne und mit Flotte 0 sind.</summary>
    public static IReadOnlyList<FlottenVergleichszeile> Sichtbar(IReadOnlyList<FlottenVergleichszeile> zeilen, bool nullzeilen) =>
        nullzeilen ? zeilen : zeilen.Where(z => z.Ohne != 0d || z.Mit != 0d).ToList();

    /// <summary>
    /// Der Vergleich als CSV: Kopfzeile, dann je Zeile Kennzahl, Einheit, ohne, mit, Delta; Semikolon
    /// getrennt, Zahlen mit zwei Nachkommastellen in der invarianten Kultur.
    /// </summary>
    public static string VergleichAlsCsv(IReadOnlyList<FlottenVergleichszeile> zeilen)
    {
        static string Feld(string s) => s.Contains(';') || s.Contains('"') ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
        static string Zahl(double d) => d.ToString("0.00", CultureInfo.InvariantCulture);
        var sb = new StringBuilder();
        sb.AppendLine(string.Join(";", new[]
        {
            Resource.FLOTTE_VGL_SP_KENNZAHL, Resource.FLOTTE_VGL_SP_EINHEIT, Resource.FLOTTE_VGL_SP_OHNE,
            Resource.FLOTTE_VGL_SP_MIT, Resource.FLOTTE_VGL_SP_DELTA,
        }.Select(Feld)));
        foreach (var z in zeilen)
            sb.AppendLine(string.Join(";", Feld(z.Kennzahl), Feld(z.Einheit), Zahl(z.Ohne), Zahl(z.Mit), Zahl(z.Delta)));
        return sb.ToString();
    }

    private IReadOnlyList<FlottenVergleichszeile> Zeilen =>
        Vergleichszeilen(Ergebnis?.Studie?.Referenz, Ergebnis?.Studie?.Variante, DeckungOhneSpeicherProzent, DeckungMitSpeicherProzent);

    private Task CsvSchreiben() => Csv.InvokeAsync(VergleichAlsCsv(Sichtbar(Zeilen, _nullzeilen)));

    private static string Zahl(double wert, string einheit) =>
        wert.ToString(einheit == "€" ? "#,##0" : "#,##0.0", Kultur) + " " + einheit;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var ergebnis = Ergebnis;
        if (ergebnis is null) return;
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-flotte-ergebnis");

        if (HerkunftGenannt)
        {
            builder.OpenElement(2, "p");
            builder.AddAttribute(3, "class", "epos-flotte-herkunft");
            builder.AddContent(4, Resource.FLOTTE_SEITE_PROJEKT);
            builder.CloseElement();
        }
        if (Veraltet) Banner(builder, 5, WarnStufe.Hinweis, Resource.FLOTTE_MSG_VERALTET);
        // A failed or cancelled run shows its own message, or the general one when it has none.
        if (!ergebnis.Erfolg)
            Banner(builder, 8, WarnStufe.Fehler,
                string.IsNullOrWhiteSpace(ergebnis.Meldung) ? Resource.FLOTTE_MSG_LAUF_GESCHEITERT : ergebnis.Meldung);

        var studie = ergebnis.Studie;
        if (studie is not null)
        {
            if (studie.Variante is { Zulaessig: false }) Banner(builder, 11, WarnStufe.Warnung, Resource.FLOTTE_MSG_UNZULAESSIG);
            if (studie.Variante?.Diagnose?.Arbeitslos == true) Banner(builder, 14, WarnStufe.Hinweis, Resource.FLOTTE_PL_ARBEITSLOS);

            builder.OpenComponent<Blattklappgruppe>(17);
            builder.AddComponentParameter(18, "Titel", Resource.FLOTTE_VGL_TITEL);
            builder.AddComponentParameter(19, "Merkschluessel", VergleichMerkschluessel);
            builder.AddComponentParameter(20, "ChildContent", (RenderFragment)VergleichBauen);
            builder.CloseComponent();

            builder.OpenElement(21, "dl");
            builder.AddAttribute(22, "class", "epos-flotte-kennzahlen");
            Kennzahl(builder, 23, Resource.FLOTTE_PROJ_INVEST, Zahl(studie.InvestitionEuro, "€"));
            Kennzahl(builder, 27, Resource.FLOTTE_KZ_KAPITALWERT, Zahl(studie.KapitalwertEuro, "€"));
            Kennzahl(builder, 31, Resource.FLOTTE_KZ_RECHNUNG, Zahl(studie.ErsparnisEuroJahr, "€"));
            // The run's final target wins; before a run reports one, the look-ahead target stands in.
            if ((studie.Variante?.PeakZielKw ?? VorausschauPeakZielKw) is { } ziel)
                Kennzahl(builder, 35, Resource.FLOTTE_R_PEAKZIEL, Zahl(ziel, "kW"));
            builder.CloseElement();
        }

        builder.OpenElement(39, "div");
        builder.AddAttribute(40, "class", "epos-simerg-fuss");
        if (Csv.HasDelegate && studie is not null)
        {
            builder.OpenElement(41, "button");
            builder.AddAttribute(42, "type", "button");
            builder.AddAttribute(43, "class", "epos-knopf");
            builder.AddAttribute(44, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CsvSchreiben));
            builder.AddContent(45, Resource.FLOTTE_BTN_CSV_VERGLEICH);
            builder.CloseElement();
        }
        if (BetriebsfuehrungAendern.HasDelegate)
        {
            builder.OpenElement(46, "button");
            builder.AddAttribute(47, "type", "button");
            builder.AddAttribute(48, "class", "epos-knopf");
            builder.AddAttribute(49, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BetriebsfuehrungAendern.InvokeAsync()));
            builder.AddContent(50, Resource.FLOTTE_BANNER_BTN_BETRIEB);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }

    private void VergleichBauen(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", "epos-flotte-nullzeilen");
        builder.OpenElement(2, "input");
        builder.AddAttribute(3, "type", "checkbox");
        builder.AddAttribute(4, "checked", _nullzeilen);
        builder.AddAttribute(5, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => _nullzeilen = e.Value is true));
        builder.CloseElement();
        builder.AddContent(6, Resource.FLOTTE_VGL_NULLZEILEN);
        builder.CloseElement();

        builder.OpenElement(7, "table");
        builder.AddAttribute(8, "class", "epos-tabelle epos-flotte-vergleich");
        builder.OpenElement(9, "thead");
        builder.OpenElement(10, "tr");
        foreach (var kopf in new[] { Resource.FLOTTE_VGL_SP_KENNZAHL, Resource.FLOTTE_VGL_SP_OHNE, Resource.FLOTTE_VGL_SP_MIT, Resource.FLOTTE_VGL_SP_DELTA })
        {
            builder.OpenElement(11, "th");
            builder.AddContent(12, kopf);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(13, "tbody");
        foreach (var z in Sichtbar(Zeilen, _nullzeilen))
        {
            builder.OpenElement(14, "tr");
            builder.SetKey(z.Schluessel);
            builder.OpenElement(15, "td");
            builder.AddContent(16, z.Kennzahl);
            builder.CloseElement();
            foreach (var wert in new[] { z.Ohne, z.Mit, z.Delta })
            {
                builder.OpenElement(17, "td");
                builder.AddAttribute(18, "class", "epos-zahl");
                builder.AddContent(19, Zahl(wert, z.Einheit));
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }

    private static void Banner(RenderTreeBuilder builder, int seq, WarnStufe stufe, string text)
    {
        builder.OpenComponent<Warnbanner>(seq);
        builder.AddComponentParameter(seq + 1, "Stufe", stufe);
        builder.AddComponentParameter(seq + 2, "Text", text);
        builder.CloseComponent();
    }

    private static void Kennzahl(RenderTreeBuilder builder, int seq, string name, string wert)
    {
        builder.OpenElement(seq, "dt");
        builder.AddContent(seq + 1, name);
        builder.CloseElement();
        builder.OpenElement(seq + 2, "dd");
        builder.AddContent(seq + 3, wert);
        builder.CloseElement();
    }
}
