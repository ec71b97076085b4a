/*
 * Partial Blazor component class for a conditioning tab. It paints a chosen brush value over a
 * rectangle of days and hours in a 168-hour standard week, and builds the zone control fields
 * (maximum temperature, heat recovery, radiative share) by hand with RenderTreeBuilder. It also
 * suggests a profile from the building type and renders the content of the calendar transfer
 * dialog. Edits go through Bearbeitung or the zone object, and then the Geaendert callback is
 * raised so the parent can react. Painting needs two calls in order: WochenpinselAnker stores the
 * start cell, and WochenpinselMalen consumes it.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Standards;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Dialoge.Bedarf;

using WindowsFormsApplication1;

public partial class KonditionierungReiter
{
    [Parameter] public string Ortname { get; set; } = "";

    /// <summary>Die Pinsel der Wochenmatrix, für die ein Wert vorliegt.</summary>
    private IReadOnlyList<(int, string)> Wochenpinseleintraege(KonditionierungGroesse g)
    {
        // Brush ids are fixed: 1 day, 2 night, 3 weekend, 4 off.
        List<(int, string)> eintraege = new();
        foreach (int id in new[] { 1, 2, 3, 4 })
        {
            // Id 4 is always listed, because its value is NaN and still counts as present. Ids 2
            // and 3 are listed when their own row or the day row has a value. Id 1 needs the day
            // row.
            if (Wochenpinselwert(g, id, out double _))
            {
                string text = id switch
                {
                    1 => Texte.ZeileTag,
                    2 => Texte.ZeileNacht,
                    3 => Texte.ZeileWochenende,
                    _ => Texte.ZelleAus,
                };
                eintraege.Add((id, text));
            }
        }
        return eintraege;
    }

    /// <summary>Der Wert eines Pinsels — Nacht und Wochenende fallen auf den Tageswert zurück, Aus ist NaN.</summary>
    private bool Wochenpinselwert(KonditionierungGroesse g, int id, out double wert)
    {
        // The day value is read first because night and weekend fall back to it when their own row
        // is empty.
        double? tag = Bearbeitung.Wert(g, KonditionierungZeile.Tag);
        double? gewaehlt = id switch
        {
            1 => tag,
            2 => Bearbeitung.Wert(g, KonditionierungZeile.Nacht) ?? tag,
            3 => Bearbeitung.Wert(g, KonditionierungZeile.Wochenende) ?? tag,
            4 => double.NaN,
            _ => null,
        };
        // When no value is chosen, wert is set to NaN only to fill the out parameter. Callers must
        // check the return value, because NaN is also the real value of the off brush.
        wert = gewaehlt ?? double.NaN;
        return gewaehlt.HasValue;
    }

    private void WochenpinselAnker(int tag, int stunde)
    {
        // The anchor is recorded only while a brush is selected, so a click without a brush leaves
        // no start cell behind.
        if (_wlPinsel.HasValue)
            _wlAnker = (tag, stunde);
    }

    /// <summary>Malt den gewählten Pinsel vom Anker bis zur Zelle in die Standardwoche.</summary>
    private async Task WochenpinselMalen(KonditionierungGroesse g, int tag, int stunde)
    {
        // The anchor is read and cleared before any early return, so a later paint never reuses a
        // stale start cell.
        var anker = _wlAnker;
        _wlAnker = null;
        // Painting stops when no brush is chosen, the feature is off, or WochenpinselSperre
        // reports a lock reason. A null Bereichstexte is replaced by empty texts only for that
        // check.
        if (_wlPinsel is not int pinsel || !MitWochenpinsel
            || WochenpinselSperre(g, Bereichstexte ?? new GebaeudebereichTexte()) != null)
            return;
        if (!Wochenpinselwert(g, pinsel, out double wert))
            return;
        double[] woche = Bearbeitung.Vorschauwoche(g, null);
        // The week must hold exactly 7 × 24 = 168 hourly values, indexed as day * 24 + hour.
        if (woche == null || woche.Length != 168)
            return;
        (int vonTag, int vonStunde) = anker ?? (tag, stunde);
        // A copy is painted so the current week stays unchanged unless StandardwocheSetzen accepts
        // the new one.
        double[] neu = (double[])woche.Clone();
        // Min and max let the drag run in any direction. For example, anchor (1, 8) to cell (2,
        // 10) fills hours 8 to 10 on days 1 and 2, which are indices 32–34 and 56–58.
        for (int t = Math.Min(vonTag, tag); t <= Math.Max(vonTag, tag); t++)
        {
            for (int s = Math.Min(vonStunde, stunde); s <= Math.Max(vonStunde, stunde); s++)
                neu[t * 24 + s] = wert;
        }
        // Geaendert is raised only when the setter reports that the week was taken over.
        if (Bearbeitung.StandardwocheSetzen(g, neu))
            await Geaendert.InvokeAsync();
    }

    /// <summary>
    /// The zone count is clamped to at least 1, so a zone list that is still empty is passed as one
    /// zone.
    /// </summary>
    private Zonenvorgaben ZonenvorgabenFuer(ZoneDaten z) =>
        Zonenvorgaben.Bilden(z.Eingaben(), Arbeit.Vorgaben, Math.Max(1, Arbeit.Zonen.Count));

    private string Zonenplatzhalter(Vorgabewert v, int stellen, double? modell = null)
    {
        // The stored default is used only when it has a value and a source other than Keine.
        // Otherwise the model value is used. With neither, the placeholder is an empty string.
        double? wert = v.Wert is double w && v.Herkunft != Vorgabeherkunft.Keine ? w : modell;
        return wert is double zahl
            ? string.Format(CultureInfo.CurrentCulture, _zonenTexte.Vorgabe, Zahlen.Anzeigetext(Math.Round(zahl, stellen)))
            : "";
    }

    /// <summary>
    /// The heat recovery in Stand is a fraction and is shown as a percent with one decimal, so
    /// 0.756 appears as 75.6.
    /// </summary>
    private string WrgPlatzhalter =>
        Arbeit.Stand.Waermerueckgewinnung is double wrg
            ? string.Format(CultureInfo.CurrentCulture, _zonenTexte.Vorgabe, Zahlen.Anzeigetext(Math.Round(wrg * 100d, 1)))
            : _zonenTexte.PlatzhalterWaermerueckgewinnung;

    /// <summary>
    /// Only the values set on the zone appear, joined with commas. When none is set, the heat
    /// recovery placeholder text is returned instead.
    /// </summary>
    private string ZonenRegelungSumme(ZoneDaten z)
    {
        GebaeudebereichTexte texte = Bereichstexte;
        List<string> teile = new();
        if (z.Maximaleraumtemperatur is double max)
            teile.Add(string.Format(CultureInfo.CurrentCulture, texte.RegelungMax, Zahlen.Anzeigetext(max)));
        if (z.Waermerueckgewinnung is double wrg)
            teile.Add(string.Format(CultureInfo.CurrentCulture, texte.RegelungWrg, Zahlen.Anzeigetext(Prozent(wrg))));
        if (z.HeizungStrahlungsanteil is double strahlung)
            teile.Add(string.Format(CultureInfo.CurrentCulture, texte.RegelungStrahlung, Zahlen.Anzeigetext(strahlung)));
        return teile.Count != 0 ? string.Join(", ", teile) : _zonenTexte.PlatzhalterWaermerueckgewinnung;
    }

    /// <summary>
    /// The value is set first, so the parent sees the new state when Geaendert runs.
    /// </summary>
    private async Task ZonenwertSetzen(Action setzen)
    {
        setzen();
        await Geaendert.InvokeAsync();
    }

    /// <summary>Maximaltemperatur, Wärmerückgewinnung und Strahlungsanteil der Zone.</summary>
    private RenderFragment ZonenRegelungFelder(ZoneDaten z) => baum =>
    {
        // Defaults are computed once per render and feed the placeholders of the editable fields.
        Zonenvorgaben v = ZonenvorgabenFuer(z);
        // Each field's check anchor is this prefix plus a fixed key, for example
        // "….regelung.maxtemperatur".
        string anker = Bearbeitung.Ankeranfang + ".regelung.";
        baum.OpenElement(1012, "p");
        baum.AddAttribute(1013, "class", "epos-leisezeile epos-kond-zonenregelung-hinweis");
        baum.AddContent(1014, Bereichstexte.ZoneRegelung);
        baum.CloseElement();
        baum.AddMarkupContent(1015, "\r\n        ");
        baum.OpenComponent<Formularraster>(1016);
        baum.AddAttribute(1017, "KindInhalt", (RenderFragment)(raster =>
        {
            // In read mode, the three values are shown as read-only text fields and the method
            // returns before the editable fields. The two branches use different sequence numbers
            // so the render diff keeps them apart.
            if (Lesemodus)
            {
                raster.OpenComponent<Textfeld>(1018);
                raster.AddComponentParameter(1019, "Bezeichnung", _zonenTexte.LabelMaxTemperatur);
                raster.AddComponentParameter(1020, "Einheit", "°C");
                raster.AddComponentParameter(1021, "NurLesen", true);
                raster.AddComponentParameter(1022, "Wert", Zahlen.Anzeigetext(z.Maximaleraumtemperatur));
                raster.CloseComponent();
                raster.AddMarkupContent(1023, "\r\n                    ");
                raster.OpenComponent<Textfeld>(1024);
                raster.AddComponentParameter(1025, "Bezeichnung", _zonenTexte.LabelWaermerueckgewinnung);
                raster.AddComponentParameter(1026, "Einheit", "%");
                raster.AddComponentParameter(1027, "NurLesen", true);
                raster.AddComponentParameter(1028, "Wert", Zahlen.Anzeigetext(Prozent(z.Waermerueckgewinnung)));
                raster.CloseComponent();
                raster.AddMarkupContent(1029, "\r\n                    ");
                raster.OpenComponent<Textfeld>(1030);
                raster.AddComponentParameter(1031, "Bezeichnung", _zonenTexte.LabelStrahlungsanteil);
                raster.AddComponentParameter(1032, "NurLesen", true);
                raster.AddComponentParameter(1033, "Wert", Zahlen.Anzeigetext(z.HeizungStrahlungsanteil));
                raster.CloseComponent();
                return;
            }

            // Each editable field reports its error state through BeiFehler and writes its value
            // back to the zone through ZonenwertSetzen.
            raster.OpenComponent<Zahlenfeld>(1034);
            raster.AddComponentParameter(1035, "Bezeichnung", _zonenTexte.LabelMaxTemperatur);
            raster.AddComponentParameter(1036, "Einheit", "°C");
            raster.AddComponentParameter(1037, "Platzhalter", Zonenplatzhalter(v.Maximaleraumtemperatur, 1));
            raster.AddComponentParameter(1038, "Feldname", z.Bezeichner + " · " + _zonenTexte.LabelMaxTemperatur);
            raster.AddComponentParameter(1039, "Pruefanker", anker + "maxtemperatur");
            raster.AddComponentParameter(1040, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, BeiFehler));
            raster.AddComponentParameter(1041, "Wert", z.Maximaleraumtemperatur);
            raster.AddComponentParameter(1042, "WertChanged", EventCallback.Factory.Create<double?>(this,
                w => ZonenwertSetzen(() => z.Maximaleraumtemperatur = w)));
            raster.CloseComponent();
            raster.AddMarkupContent(1043, "\r\n                    ");

            raster.OpenComponent<Zahlenfeld>(1044);
            raster.AddComponentParameter(1045, "Bezeichnung", _zonenTexte.LabelWaermerueckgewinnung);
            raster.AddComponentParameter(1046, "Einheit", "%");
            // The field is edited in percent (0–100), while the zone holds a fraction.
            raster.AddComponentParameter(1047, "Min", (double?)0d);
            raster.AddComponentParameter(1048, "Max", (double?)100d);
            raster.AddComponentParameter(1049, "Platzhalter", WrgPlatzhalter);
            raster.AddComponentParameter(1050, "Feldname", z.Bezeichner + " · " + _zonenTexte.LabelWaermerueckgewinnung);
            raster.AddComponentParameter(1051, "Pruefanker", anker + "waermerueckgewinnung");
            raster.AddComponentParameter(1052, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, BeiFehler));
            raster.AddComponentParameter(1053, "Wert", Prozent(z.Waermerueckgewinnung));
            raster.AddComponentParameter(1054, "WertChanged", EventCallback.Factory.Create<double?>(this,
                w => ZonenwertSetzen(() => z.Waermerueckgewinnung = w / 100d)));
            raster.CloseComponent();
            raster.AddMarkupContent(1055, "\r\n                    ");

            raster.OpenComponent<Zahlenfeld>(1056);
            raster.AddComponentParameter(1057, "Bezeichnung", _zonenTexte.LabelStrahlungsanteil);
            // The radiative share is limited to 0–1. Its placeholder shows two decimals and falls
            // back to the building model default when the zone defaults give no usable value.
            raster.AddComponentParameter(1058, "Min", (double?)0d);
            raster.AddComponentParameter(1059, "Max", (double?)1d);
            raster.AddComponentParameter(1060, "Platzhalter", Zonenplatzhalter(v.HeizungStrahlungsanteil, 2, Gebaeudemodellvorgaben.HeizungStrahlungsanteil));
            raster.AddComponentParameter(1061, "Feldname", z.Bezeichner + " · " + _zonenTexte.LabelStrahlungsanteil);
            raster.AddComponentParameter(1062, "Pruefanker", anker + "strahlungsanteil");
            raster.AddComponentParameter(1063, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, BeiFehler));
            raster.AddComponentParameter(1064, "Wert", z.HeizungStrahlungsanteil);
            raster.AddComponentParameter(1065, "WertChanged", EventCallback.Factory.Create<double?>(this,
                w => ZonenwertSetzen(() => z.HeizungStrahlungsanteil = w)));
            raster.CloseComponent();
        }));
        baum.CloseComponent();
    };

    /// <summary>Das Profil, das die Gebäudeart für eine beheizte Zone vorschlägt.</summary>
    private KonditionierungProfilwahl Profilvorschlag
    {
        get
        {
            // A suggestion exists only for a heated zone while profiles are enabled.
            if (!Bearbeitung.IstZone || Bearbeitung.Zone is not { IstBeheizt: true } || !Bearbeitung.MitProfilen)
                return null;
            Func<string, long?> profilDerGebaeudeart = Bearbeitung.Weg.ProfilDerGebaeudeart;
            if (profilDerGebaeudeart == null)
                return null;
            long? id;
            try
            {
                // A missing building type is passed as an empty string. Any exception from the
                // lookup is treated as "no suggestion".
                id = profilDerGebaeudeart(Arbeit.Stand.Gebaeudeart ?? "");
            }
            catch (Exception)
            {
                return null;
            }
            // The id found is matched against the available profiles. When no profile has that id,
            // the result is null.
            return id is long gesucht ? Bearbeitung.Profile().FirstOrDefault(p => p.Id == gesucht) : null;
        }
    }

    [Parameter] public KonditionierungTexte Texte { get; set; } = new KonditionierungTexte();

    [Parameter] public GebaeudeHuelleTexte HuelleTexte { get; set; } = new GebaeudeHuelleTexte();

    [Parameter] public RaumnutzungTexte ProfilTexte { get; set; } = new RaumnutzungTexte();

    [Parameter] public string Sollwertzeile { get; set; } = "";

    [Parameter] public string LabelMaxTemperatur { get; set; } = "Maximalraumtemperatur :";

    [Parameter] public string GruppeFerienAnfang { get; set; } = "Ferien Anfang";

    [Parameter] public string GruppeFerienEnde { get; set; } = "Ferien Ende";

    [Parameter] public IReadOnlyList<string> Ferienzeitraeume { get; set; } = new[] { "Winter :", "Ostern :", "Sommer :", "Herbst :" };

    [Parameter] public string LabelTag { get; set; } = "Tag :";

    [Parameter] public string LabelMonat { get; set; } = "Monat :";

    [Parameter] public string JaText { get; set; } = "Ja";

    [Parameter] public string NeinText { get; set; } = "Nein";

    [Parameter] public int EntprellungMs { get; set; } = 400;

    [Parameter] public string FerienKlappTitel { get; set; } = "";

    [Parameter] public string FerienKlappSumme { get; set; } = "";

    [Parameter] public KalenderUebertragenTexte UebertragenTexte { get; set; } = new KalenderUebertragenTexte();

    private readonly Dictionary<KonditionierungGroesse, int> _listeZeigen = new();

    /// <summary>
    /// Entries are compared ordinally, so keys that differ only in case or culture count as
    /// distinct.
    /// </summary>
    private readonly HashSet<string> _fehler = new(StringComparer.Ordinal);

    private readonly NutzungAnsichtsmerker _eigeneAnsicht = new();

    private readonly ZonenDialogTexte _zonenTexte = new();

    /// <summary>
    /// Opens the transfer dialog for the size that is currently shown.
    /// </summary>
    private void UebertragenOeffnenAktuell()
    {
        UebertragenOeffnen(_groesse);
    }

    /// <summary>
    /// Holiday fields and the extra holiday content are placed in the card in that order.
    /// </summary>
    private void FerienKarteInhalt(RenderTreeBuilder baum)
    {
        baum.AddContent(81, FerienFelder);
        baum.AddMarkupContent(82, "\r\n            ");
        baum.AddContent(83, FerienZusatz);
    }

    /// <summary>
    /// Cancel closes the dialog with false, the same flag the dialog's Fertig callback passes when
    /// it ends.
    /// </summary>
    private Task UebertragenAbbrechen() => UebertragenSchliessen(false);

    private void UebertragenUntertitel(RenderTreeBuilder baum)
    {
        baum.AddContent(102, UebertragenTexte.Untertitel);
    }

    private void UebertragenInhalt(RenderTreeBuilder baum)
    {
        // Nothing is rendered until a size for the transfer has been set.
        if (_uebertragenGroesse is KonditionierungGroesse groesse)
        {
            baum.OpenComponent<KalenderUebertragen>(104);
            baum.AddComponentParameter(105, "Bearbeitung", Uebertragungsbearbeitung);
            baum.AddComponentParameter(106, "Groesse", groesse);
            baum.AddComponentParameter(107, "Texte", UebertragenTexte);
            baum.AddComponentParameter(108, "QuelleZone", Bearbeitung.ZonenId);
            baum.AddComponentParameter(109, "Fertig", EventCallback.Factory.Create<bool>(this, UebertragenSchliessen));
            baum.CloseComponent();
        }
    }

    /// <summary>Der Nennwert der Größe mit Einheit — ohne Wert oder bei NaN der Leerplatzhalter.</summary>
    private string Nennwerttext(KonditionierungGroesse g)
    {
        // A missing or NaN nominal value shows the empty placeholder. Otherwise the value is
        // followed by a space and the unit of the nominal row, for example "21 °C" when that is
        // the unit.
        if (Bearbeitung.Wert(g, KonditionierungZeile.Nennwert) is not double wert || double.IsNaN(wert))
            return Texte.PlatzhalterLeer;
        return Zahlen.Anzeigetext(wert) + " " + KonditionierungMatrix.Einheit(g, KonditionierungZeile.Nennwert);
    }

    private sealed partial record Kalenderchip(string Art, string Titel, string Wert, string Herkunft, string Karte);
}
