/*
 * Provides the calendar side of the conditioning tab: the holiday input fields, the switch between
 * the preset view and the calendar view, the chips under the calendar, the preset suggestion,
 * copying from other places, and the steps of the guide window. View state lives in the object
 * reached through A. That is the Ansicht parameter when the parent supplies one, otherwise the
 * tab's own instance, so a parent can share it across tabs. Data changes go through Bearbeitung
 * and are followed by awaiting Geaendert. View switches raise AnsichtGewechselt instead. The panel
 * flags _vuOffen, _kopierenOffen, _kalMehrOffen and _ablaufBVorschau are closed whenever the view
 * changes, so no panel stays open over the wrong view.
 */
using System;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Konditionierung als Reiterkarte — Matrix und Kalender mit seinen Chips, dem
/// Vorgabenvorschlag, dem Kopieren zwischen Gebäude und Zonen und dem Anleitungsfenster
/// »Ablauf Konditionierung Zone« mit fünf Schritten (<see cref="AblaufBSchritte"/>).
/// Falschlaufbremsen: kein Heizen in einer unbeheizten Zone, kein Kühlen bei Kühlsperre.
/// </summary>
public partial class KonditionierungReiter : ComponentBase
{
    /// <summary>Die Ferienfelder: im Lesemodus die Ferienzeiträume als Text, sonst Tag und Monat
    /// für Anfang und Ende jeder Ferienzeile.</summary>
    private RenderFragment FerienFelder => b =>
    {
        // In read mode the four holiday rows appear as read-only text in one group, and the method
        // returns early so none of the editable fields below are rendered.
        if (Lesemodus)
        {
            b.OpenComponent<Gruppenkopf>(0);
            b.AddComponentParameter(1, "Titel", Texte.LabelFerienzeitraeume);
            b.AddAttribute(2, "KindInhalt", (RenderFragment)(kopf =>
            {
                kopf.OpenComponent<Formularraster>(3);
                kopf.AddAttribute(4, "KindInhalt", (RenderFragment)(raster =>
                {
                    // The row count is fixed at four, so Ferienname and Ferientext are asked for
                    // indices 0 to 3. Reusing the same sequence numbers inside the loop is the
                    // usual Blazor pattern for repeated content.
                    for (int i = 0; i < 4; i++)
                    {
                        raster.OpenComponent<Textfeld>(5);
                        raster.AddComponentParameter(6, "Bezeichnung", Ferienname(i));
                        raster.AddComponentParameter(7, "NurLesen", true);
                        raster.AddComponentParameter(8, "Wert", Ferientext(i));
                        raster.CloseComponent();
                    }
                }));
                kopf.CloseComponent();
            }));
            b.CloseComponent();
            return;
        }

        // In edit mode there are two groups, one for the starts and one for the ends, each with a
        // day field and a month field per row.
        b.OpenComponent<Gruppenkopf>(10);
        b.AddComponentParameter(11, "Titel", GruppeFerienAnfang);
        b.AddAttribute(12, "KindInhalt", (RenderFragment)(kopf =>
        {
            kopf.OpenComponent<Formularraster>(13);
            kopf.AddAttribute(14, "KindInhalt", (RenderFragment)(raster =>
            {
                for (int i = 0; i < 4; i++)
                {
                    // The loop variable is copied because a C# for-loop shares one i across all
                    // iterations. Callbacks capturing i would all see 4 after the loop and index
                    // past the arrays.
                    int n = i;
                    raster.OpenComponent<Ganzzahlfeld>(15);
                    raster.AddComponentParameter(16, "Bezeichnung", Ferienname(n) + " " + LabelTag);
                    // The bounds 1 to 31 for days and 1 to 12 for months are the only ranges
                    // passed here; nothing in this code checks a day against the length of its
                    // month.
                    raster.AddComponentParameter(17, "Min", (int?)1);
                    raster.AddComponentParameter(18, "Max", (int?)31);
                    raster.AddComponentParameter(19, "Wert", Arbeit.BeginnTag[n]);
                    // Only the day field carries a check anchor, built by Ferienanker with true
                    // for starts and false for ends at the matching end field.
                    raster.AddComponentParameter(20, "Pruefanker", Ferienanker(n, true));
                    raster.AddComponentParameter(21, "WertChanged",
                        EventCallback.Factory.Create<int?>(this, w => FerienSetzen(() => Arbeit.BeginnTag[n] = w)));
                    raster.CloseComponent();
                    raster.AddMarkupContent(22, " ");
                    raster.OpenComponent<Ganzzahlfeld>(23);
                    raster.AddComponentParameter(24, "Bezeichnung", LabelMonat);
                    raster.AddComponentParameter(25, "Min", (int?)1);
                    raster.AddComponentParameter(26, "Max", (int?)12);
                    raster.AddComponentParameter(27, "Wert", Arbeit.BeginnMonat[n]);
                    raster.AddComponentParameter(28, "WertChanged",
                        EventCallback.Factory.Create<int?>(this, w => FerienSetzen(() => Arbeit.BeginnMonat[n] = w)));
                    raster.CloseComponent();
                }
            }));
            kopf.CloseComponent();
        }));
        b.CloseComponent();

        // The end group mirrors the start group with its own sequence numbers 30 to 48, so the two
        // groups never collide in the render tree.
        b.OpenComponent<Gruppenkopf>(30);
        b.AddComponentParameter(31, "Titel", GruppeFerienEnde);
        b.AddAttribute(32, "KindInhalt", (RenderFragment)(kopf =>
        {
            kopf.OpenComponent<Formularraster>(33);
            kopf.AddAttribute(34, "KindInhalt", (RenderFragment)(raster =>
            {
                for (int i = 0; i < 4; i++)
                {
                    int n = i;
                    raster.OpenComponent<Ganzzahlfeld>(35);
                    raster.AddComponentParameter(36, "Bezeichnung", Ferienname(n) + " " + LabelTag);
                    raster.AddComponentParameter(37, "Min", (int?)1);
                    raster.AddComponentParameter(38, "Max", (int?)31);
                    raster.AddComponentParameter(39, "Wert", Arbeit.EndeTag[n]);
                    raster.AddComponentParameter(40, "Pruefanker", Ferienanker(n, false));
                    raster.AddComponentParameter(41, "WertChanged",
                        EventCallback.Factory.Create<int?>(this, w => FerienSetzen(() => Arbeit.EndeTag[n] = w)));
                    raster.CloseComponent();
                    raster.AddMarkupContent(42, " ");
                    raster.OpenComponent<Ganzzahlfeld>(43);
                    raster.AddComponentParameter(44, "Bezeichnung", LabelMonat);
                    raster.AddComponentParameter(45, "Min", (int?)1);
                    raster.AddComponentParameter(46, "Max", (int?)12);
                    raster.AddComponentParameter(47, "Wert", Arbeit.EndeMonat[n]);
                    raster.AddComponentParameter(48, "WertChanged",
                        EventCallback.Factory.Create<int?>(this, w => FerienSetzen(() => Arbeit.EndeMonat[n] = w)));
                    raster.CloseComponent();
                }
            }));
            kopf.CloseComponent();
        }));
        b.CloseComponent();
    };

    // — Kalenderansicht —

    /// <summary>Der geteilte Ansichtsmerker: <see cref="Ansicht"/>, wenn gesetzt; sonst fällt der
    /// Reiter auf eine eigene Merkerhülle zurück — alle Lese-Eigenschaften unten gehen über A.</summary>
    [Parameter] public NutzungAnsichtsmerker Ansicht { get; set; }
    /// <summary>
    /// Every read and write of view state in this class goes through A, so a missing Ansicht
    /// parameter silently switches to the tab-local state.
    /// </summary>
    private NutzungAnsichtsmerker A => Ansicht ?? _eigeneAnsicht;

    /// <summary>Die Kalenderansicht ist gewählt und möglich.</summary>
    public bool ZeigtKalender => Bereichstexte != null && A.Kalender && MitKalenderansicht;

    /// <summary>Kalender nur mit Weg und nicht im Altweg.</summary>
    private bool MitKalenderansicht => Bearbeitung.MitWeg && !Altweg;

    /// <summary>Die im Kalender gezeigte Größe.</summary>
    public KonditionierungGroesse Kalendergroesse => A.Groesse;

    /// <summary>
    /// Opens the calendar for one quantity and points the pending anchor at that quantity's
    /// calendar check anchor. It closes the guide preview, the preset suggestion and the copy
    /// panel. The parent notification is started but not awaited.
    /// </summary>
    private void KalenderOeffnen(KonditionierungGroesse g)
    {
        A.Kalender = true;
        A.Groesse = g;
        A.Anstehend = Bearbeitung.Anker(KonditionierungBearbeitung.KalenderPruefanker(g));
        A.KalenderOben = true;
        _ablaufBVorschau = false;
        _vuOffen = false;
        _kopierenOffen = false;
        AnsichtGewechselt.InvokeAsync();
    }

    /// <summary>
    /// The reverse of KalenderOeffnen: it leaves the calendar, closes the same panels plus the
    /// "more" menu, and moves the pending anchor to EINSTIEG_ANKER.
    /// </summary>
    private void VorgabenZeigen()
    {
        A.Kalender = false;
        _kalMehrOffen = false;
        _ablaufBVorschau = false;
        A.Anstehend = Bearbeitung.Anker(EINSTIEG_ANKER);
        _vuOffen = false;
        _kopierenOffen = false;
        AnsichtGewechselt.InvokeAsync();
    }

    /// <summary>
    /// Switches the shown quantity inside the open calendar without touching the pending anchor and
    /// without notifying the parent; the quantity is also kept in _groesse.
    /// </summary>
    private void GroesseZeigen(KonditionierungGroesse g)
    {
        _kalMehrOffen = false;
        A.Groesse = g;
        _groesse = g;
    }

    /// <summary>Zonensuffix weg: aus »nutzung.zone-3…« wird »nutzung…«.</summary>
    internal static string OhneZone (string anker)
    {
        // A null anchor throws here. Anchors not starting with the zone prefix come back
        // unchanged.
        if (!anker.StartsWith ("nutzung.zone", System.StringComparison.Ordinal))
            return anker;
        // Example: for "nutzung.zone-3.heizen", i starts at 12, skips the dash to 13 and the digit
        // to 14, giving "nutzung" + ".heizen". "nutzung.zone3.x" gives "nutzung.x" the same way
        // without the dash.
        var i = "nutzung.zone".Length;
        if (i < anker.Length && anker[i] == '-') i++;
        while (i < anker.Length && char.IsDigit (anker[i])) i++;
        // The anchor is returned unchanged when no digit followed the prefix, as in "nutzung.zone"
        // or "nutzung.zone-x". Checking i - 1 for a digit rejects the case where only the dash was
        // skipped.
        return i == "nutzung.zone".Length || !char.IsDigit (anker[i - 1]) ? anker : "nutzung" + anker.Substring (i);
    }

    /// <summary>Welche Periode ein Kalender-Prüfanker meint - Heizen/Kuehlen.</summary>
    internal static KonditionierungGroesse? GroesseAusAnker (string anker)
    {
        // Linear match against each quantity's calendar check anchor; an anchor that matches none
        // yields null.
        foreach (var g in KonditionierungDaten.Alle)
            if (anker == KonditionierungBearbeitung.KalenderPruefanker (g))
                return g;
        return null;
    }

    /// <summary>
    /// The fallback 6 maps to Sunday via WochentagJan1Name. With W0 = 6, (6 + 1) % 7 = 0, and index
    /// 0 of the .NET DayNames array is Sunday; W0 = 0 gives index 1, Monday.
    /// </summary>
    private int W0 => Bearbeitung.Weg.WochentagJan1 ?? 6; // ohne Wert → So
    /// <summary>
    /// The displayed year is derived from the weekday of January 1st and the reference year of the
    /// route, so day numbers in the texts below are formatted against it.
    /// </summary>
    private int Jahr => Kalendertage.Darstellungsjahr (W0, Bearbeitung.Weg.Bezugsjahr);
    /// <summary>Wochentag des 1. Januar in vollem Wort (Culture-Kalender).</summary>
    private string WochentagJan1Name =>
        CultureInfo.CurrentCulture.DateTimeFormat.DayNames[(W0 + 1) % 7];

    // — Kalenderkarte —

    /// <summary>Zeitraum für Karten und Chips; fehlt eine Grenze, steht »…«, fehlen beide, »ganzjährig«.</summary>
    private string Periodentext(int? von, int? bis) =>
        von.HasValue && bis.HasValue ? Kalendertage.Kurz(von.Value, Jahr) + "–" + Kalendertage.Kurz(bis.Value, Jahr)
        : von.HasValue || bis.HasValue ? (von.HasValue ? Kalendertage.Kurz(von.Value, Jahr) : "…") + "–" + (bis.HasValue ? Kalendertage.Kurz(bis.Value, Jahr) : "…")
        : Bereichstexte.KalGanzjaehrig;

    /// <summary>Wochentagskürzel der Texte, aufsteigend aufgezählt.</summary>
    private string Wochenendtext(System.Collections.Generic.IEnumerable<int> tage)
    {
        // The short weekday names come as one ';'-separated resource string. A day number outside
        // its range is printed as a plain invariant number. For example, days {6, 5} are sorted to
        // 5, 6 and shown as the names at indices 5 and 6.
        var namen = Texte.WochentageKurz.Split(';');
        return string.Join(", ", tage.OrderBy(t => t)
            .Select(t => t >= 0 && t < namen.Length ? namen[t] : t.ToString(CultureInfo.InvariantCulture)));
    }

    /// <summary>Die Chips unter dem Kalender: Feiertage, Ferien und Wochenende aus dem Gebäude, dann
    /// Heiz- und Kühlperiode mit ihrer Herkunft. Ohne geschriebene Kalenderansicht gelten die offenen
    /// Ferienfelder und die Wochenendtage der Matrix.</summary>
    private System.Collections.Generic.IReadOnlyList<Kalenderchip> Chips(KalenderAnsicht? a)
    {
        var b = Bereichstexte;
        // A holiday region string of length zero or null falls back to the "no region" text. The
        // calendar view's value takes precedence over the saved state.
        var feiertage = (a?.Feiertagsland ?? Arbeit.Stand.Feiertagsland) is { Length: > 0 } fl ? fl : b.KalFeiertageOhneLand;
        var fe = a?.Ferien ?? FerienAusFeldern();
        // Counts holiday days with wrap-around over New Year. Beginn 10 and Ende 20 give 11 days,
        // while Beginn 350 and Ende 10 give 365 - 350 + 1 + 10 = 26. The count always assumes 365
        // days.
        var fetage = fe.Sum(f => f.Beginn <= f.Ende
            ? f.Ende - f.Beginn + 1 : 365 - f.Beginn + 1 + f.Ende);
        // Feiertage, Ferien und Wochenende stammen immer aus dem Gebäude.
        var z = new System.Collections.Generic.List<Kalenderchip>
        {
            new("feiertage", b.KalChipFeiertage, feiertage, b.KalHerkunftGebaeude, "feiertage"),
            new("ferien", b.KalChipFerien, string.Format(CultureInfo.CurrentCulture, b.KalFerienWert, fe.Count, fetage), b.KalHerkunftGebaeude, "ferien"),
            new("wochenende", b.KalChipWochenende, Wochenendtext(a?.Wochenendtage ?? Bearbeitung.MatrixWochenendtage), b.KalHerkunftGebaeude, "wochenende"),
        };
        // Heating and cooling chips follow the three building chips. In the building their origin
        // is always the building; in a zone it depends on whether the period is the zone's own or
        // inherited.
        foreach (var p in new (KonditionierungGroesse G, string Marke, string L)[]
                 { (KonditionierungGroesse.Heizen, "heizperiode", b.KalChipHeiz), (KonditionierungGroesse.Kuehlen, "kuehlperiode", b.KalChipKuehl) })
        {
            var per = Bearbeitung.Periode(p.G);
            var chipHerkunft = !Bearbeitung.IstZone ? b.KalHerkunftGebaeude
                : per.Eigen ? b.KalHerkunftZone : b.KalHerkunftErbt;   // in der Zone: eigen oder geerbt
            z.Add(new Kalenderchip(p.Marke, p.L, Periodentext(per.Von, per.Bis), chipHerkunft, "saison"));
        }
        return z;
    }

    /// <summary>Die Ferien aus den offenen Ziffernfeldern.</summary>
    private System.Collections.Generic.IReadOnlyList<KalenderFerienzeile> FerienAusFeldern()
    {
        // Only rows whose start and end both lie in 1 to 365 become holidays, so half-filled rows
        // are skipped. The label drops trailing spaces and colons from the field name.
        var bb = Arbeit.Ferienbeginne();
        var ee = Arbeit.Ferienenden();
        var z = new System.Collections.Generic.List<KalenderFerienzeile>();
        for (int i = 0; i < 4; i++)
            if (bb[i] is >= 1 and <= 365 && ee[i] is >= 1 and <= 365)
                z.Add(new KalenderFerienzeile(Ferienname(i).TrimEnd(' ', ':'), bb[i], ee[i]));
        return z;
    }

    /// <summary>Ein Chip springt zu seiner Kalenderbedienung.</summary>
    private void ChipSprung(Kalenderchip c)
        => A.Anstehend = Bearbeitung.Anker(KalenderbedienungAbschnitt.Kartenpruefanker(c.Karte));

    /// <summary>Der Vorgabenvorschlag im Kalender ist aufgeklappt.</summary>
    public bool VorgabenvorschauOffen => _vuOffen;

    /// <summary>Die Wochenendtage des Vorgabenprofils, sonst null.</summary>
    private System.Collections.Generic.IReadOnlyList<int> VorgabenWochenende
    {
        get
        {
            // Yields null when no preset profile exists; Vorgabenzeilen and VorgabenSperre use
            // that null to tell the building case apart.
            var profil = Bearbeitung.Vorgabenprofil();
            if (profil is null) return null;
            return Bearbeitung.ProfilWochenendtage(profil.Id);
        }
    }

    /// <summary>Die Zeilen des Vorgabenvorschlags: in der Zone je Vorgabenzelle der jetzige Wert und die
    /// Vorgabe, im Gebäude das Wochenende der Matrix gegen das des Vorgabenprofils.</summary>
    internal System.Collections.Generic.IReadOnlyList<Vorgabewirkung> Vorgabenzeilen()
    {
        var b = Bereichstexte;
        var z = new System.Collections.Generic.List<Vorgabewirkung>();
        // In a zone there is one row per preset cell. Season rows compare the zone's period with
        // the inherited one; other rows compare the zone's value with the inheritance placeholder.
        if (Bearbeitung.IstZone)
        {
            foreach (var (g, zeile) in Bearbeitung.Vorgabenzellen())
            {
                var eigen = Bearbeitung.EigeneZelle(g, zeile);
                var name = zeile == KonditionierungZeile.Saison
                    ? Bearbeitung.Groessenname(g) + " · " + (g == KonditionierungGroesse.Heizen ? b.KalChipHeiz : b.KalChipKuehl)
                    : KonditionierungBearbeitung.Feldname(Texte, g, zeile);
                string jetzt, vorgabe;
                if (zeile == KonditionierungZeile.Saison)
                {
                    var (von, bis) = Bearbeitung.Zeiten(g, zeile);
                    // A cell that is not the zone's own shows the "as building" text instead of a
                    // period.
                    jetzt = eigen ? Periodentext(von, bis) : b.KalVuWieGebaeude;
                    // Without an inherited state both bounds are null, so Periodentext falls back
                    // to the "all year" text.
                    var erbe = Bearbeitung.Erbe?.Spalte(g).Zelle(zeile);
                    vorgabe = b.KalVuWieGebaeude + " (" + Periodentext(erbe?.Von, erbe?.Bis) + ")";
                }
                else
                {
                    var wert = Bearbeitung.Wert(g, zeile);
                    // NaN stands for a switched-off cell and shows the "off" text; share cells get
                    // a percent sign.
                    jetzt = !eigen ? b.KalVuWieGebaeude
                        : wert is double w && double.IsNaN(w) ? Texte.ZelleAus
                        : Zahlen.Anzeigetext(wert, null) + (KonditionierungBearbeitung.IstAnteil(g, zeile) ? " %" : "");
                    vorgabe = Bearbeitung.Erbplatzhalter(g, zeile) ?? b.KalVuWieGebaeude;
                }
                z.Add(new Vorgabewirkung(name, jetzt, vorgabe, eigen, g, zeile));
            }
        }
        else
        {
            var profil = VorgabenWochenende;
            if (profil != null)
            {
                var matrix = Bearbeitung.MatrixWochenendtage;
                // The comparison ignores order, so a matrix weekend {6, 0} and a profile weekend
                // {0, 6} count as equal and the row is not marked as different.
                var anders = !matrix.OrderBy(x => x).SequenceEqual(profil.OrderBy(x => x));
                z.Add(new Vorgabewirkung(b.KalChipWochenende, Wochenendtext(matrix), Wochenendtext(profil), anders,
                    KonditionierungGroesse.Heizen, KonditionierungZeile.Wochenende));
            }
        }
        return z;
    }

    /// <summary>Warum der Vorgabenvorschlag nichts übernehmen kann, sonst null.</summary>
    private string VorgabenSperre(System.Collections.Generic.IReadOnlyList<Vorgabewirkung> zeilen)
    {
        // Read mode blocks first. Then any row marked Ersetzt lifts the block. Otherwise the
        // reason depends on whether there was anything to compare at all: a zone or a building
        // with a profile weekend, versus a building without one.
        if (Lesemodus) return Texte.GrundNichtsZurueck;
        if (zeilen.Any(z => z.Ersetzt)) return null;
        return Bearbeitung.IstZone || VorgabenWochenende != null
            ? Bereichstexte.KalVuGrundNichts
            : Bereichstexte.KalVuGrundGebaeude;
    }

    private void VorgabenOeffnen(string sperre)
    {
        // A block is reported as a hint and the suggestion stays closed; Melden may be null, in
        // which case nothing is shown.
        if (sperre != null) { Bearbeitung.Melden?.Invoke(sperre, WarnStufe.Hinweis); return; }
        _vuOffen = true;
    }

    // »Vorgaben übernehmen«: in der Zone nur die Zeilen, die die Vorgabe ersetzt, im Gebäude das
    // Wochenende des Vorgabenprofils; danach die Erfolgsnotiz in die Meldespur.
    private async System.Threading.Tasks.Task VorgabenUebernehmen()
    {
        // The rows are rebuilt at apply time rather than taken from the open panel, so they
        // reflect the current state. The zone passes its cell pairs and no weekend; the building
        // passes no cells and the profile weekend.
        var grue = Vorgabenzeilen().Where(z => z.Ersetzt).ToList();
        var ok = Bearbeitung.IstZone
            ? Bearbeitung.KalendervorgabenUebernehmen(grue.Select(z => (z.Groesse, z.Zeile)).ToList(), null)
            : Bearbeitung.KalendervorgabenUebernehmen(Array.Empty<(KonditionierungGroesse, KonditionierungZeile)>(), VorgabenWochenende);
        // The panel closes and Geaendert is awaited even when applying failed; only the success
        // message depends on ok. In the building the count is 1 or 0.
        _vuOffen = false;
        if (ok)
            Bearbeitung.Melden?.Invoke(string.Format(CultureInfo.CurrentCulture,
                Bereichstexte.KalVuErfolg, grue.Count), WarnStufe.Erfolg);
        await Geaendert.InvokeAsync();
    }

    /// <summary>Die Kopierquellen, durchnummeriert: das Gebäude oder eine Zone.</summary>
    private System.Collections.Generic.IReadOnlyList<(int Nr, string Ziel)> Kopiereintraege
        => Bearbeitung.Kopierquellen().Select((q, i) => (i + 1,
            q.Platz is null ? Bereichstexte.OrtGebaeude : string.Format(CultureInfo.CurrentCulture, Bereichstexte.ZielZone, q.Name))).ToList();

    private int? Kopierquelle(int? platz)
    {
        var quellen = Bearbeitung.Kopierquellen();
        // Turns the 1-based number shown in Kopiereintraege back into the source's Platz. A null
        // or out-of-range number yields null.
        return platz is { } p && p >= 1 && p <= quellen.Count ? quellen[p - 1].Platz : null;
    }

    private async System.Threading.Tasks.Task Kopieren()
    {
        // Nothing is copied until a source is chosen. The copy panel only closes when
        // KalenderKopieren reports success.
        if (_kopierPlatz == null) return;
        if (Bearbeitung.KalenderKopieren(Kopierquelle(_kopierPlatz)))
            _kopierenOffen = false;
        await Geaendert.InvokeAsync();
    }

    private async System.Threading.Tasks.Task VomGebaeudeUebernehmen(KonditionierungGroesse g)
    {
        // Takes over the building's values for one quantity, then lets the parent re-render.
        Bearbeitung.VomGebaeudeUebernehmen(g);
        await Geaendert.InvokeAsync();
    }

    /// <summary>Die Marke einer Periode: eigen, vom Gebäude geerbt oder aus der Matrix.</summary>
    private string Kalendermarke(KonditionierungGroesse g) => !Bearbeitung.Angelegt(g)
        ? (Bearbeitung.VomGebaeude(g) ? Bereichstexte.KalMarkeGeerbt : Bereichstexte.KalMarkeMatrix)
        : Bereichstexte.KalMarkeEigen;

    /// <summary>Die CSS-Marke des Chips: <c>geerbt</c>, <c>matrix</c> oder <c>eigen</c>.</summary>
    private static string Markenart(KonditionierungBearbeitung b, KonditionierungGroesse g) => !b.Angelegt(g)
        ? (b.VomGebaeude(g) ? "geerbt" : "matrix") : "eigen";

    /// <summary>Die anzeigbaren Größen: in der Zone Heizen nur, wenn sie beheizt ist, und Kühlen nur
    /// ohne Kühlsperre.</summary>
    private System.Collections.Generic.IEnumerable<KonditionierungGroesse> Kartengroessen
    {
        get
        {
            var z = Bearbeitung.Zone;
            // In the building all quantities are shown. In a zone, cooling is hidden while a
            // cooling lock exists and heating is hidden unless the zone is heated.
            return z == null ? KonditionierungDaten.Alle : KonditionierungDaten.Alle.Where(g =>
                (g != KonditionierungGroesse.Kuehlen || Kuehlsperre == null) &&
                (g != KonditionierungGroesse.Heizen || z.IstBeheizt));
        }
    }

    /// <summary>Der Name des Nutzungsprofils: der geerbte Name, in der Zone sonst ihr eigenes Profil,
    /// sonst »kein Profil«.</summary>
    private string Profilname
    {
        get
        {
            // Precedence: a non-empty inherited name first, then a zone's own usage profile, then
            // the "no profile" text; the building case skips the zone step.
            var geerbt = Bearbeitung.Herkunftsstand?.Name;
            if (geerbt is { Length: > 0 }) return geerbt;
            string name;
            if (Bearbeitung.IstZone)
            {
                name = Bearbeitung.Zone?.Nutzungsprofil;
                if (name != null && name.Length > 0) return name;
                return Bereichstexte.KalProfilKeins;
            }
            return Bereichstexte.KalProfilKeins;
        }
    }

    // ── Anleitungsfenster »Ablauf Konditionierung Zone« ──

    [Parameter] public WindowsFormsApplication1.IEinstellungen AblaufBAblage { get; set; }

    /// <summary>
    /// The guide window is offered only when editing and when the calendar operation is enabled.
    /// </summary>
    private bool MitAblaufB => !Lesemodus
        && Bearbeitung.MitKalenderbedienung;

    public Hilfeleiste AblaufB => _ablaufB;

    /// <summary>Die fünf Schritte des Anleitungsfensters; der erste nennt das geerbte Profil, wenn es eines gibt.</summary>
    private System.Collections.Generic.IReadOnlyList<string> AblaufBSchritte
    {
        get
        {
            // The first step names the inherited profile when one with a non-empty name exists and
            // otherwise uses its own variant text; steps two to five are fixed resources.
            var name = Bearbeitung.Herkunftsstand?.Name;
            return new[]
            {
                name is { Length: > 0 }
                    ? string.Format(CultureInfo.CurrentCulture, Resource.KOND_ABLAUFB_1, name)
                    : Resource.KOND_ABLAUFB_1_OHNE,
                Resource.KOND_ABLAUFB_2,
                Resource.KOND_ABLAUFB_3,
                Resource.KOND_ABLAUFB_4,
                Resource.KOND_ABLAUFB_5,
            };
        }
    }
}
