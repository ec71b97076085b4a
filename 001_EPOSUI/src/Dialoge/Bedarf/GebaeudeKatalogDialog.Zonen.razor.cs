/*
 * Exposes the zone part of the building catalogue dialog's working state `_arbeit` to the markup
 * as read-only values, lock reasons and question texts, and handles the zone actions. A lock is a
 * string that is null when the action is allowed and otherwise holds the reason. `Zonensperre` is
 * the base lock, and `NeueZoneSperre` and `MehrzonenSperre` fall back to it. Each handler reads
 * its lock first and reports a non-null reason through `Melden` instead of acting. While an
 * awaited call runs, `_uebernahmeLaeuft` or `_mehrzonenLaeuft` is set, so the matching lock
 * returns its "running" reason until a finally block clears the flag.
 */
using MyResource = WindowsFormsApplication1.MyResource;
namespace EPOS.UI.Dialoge.Bedarf;

using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Dialoge.Import;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using WindowsFormsApplication1;

public partial class GebaeudeKatalogDialog
{
    /// <summary>
    /// Returns `_stand`, not the `_arbeit` object that the zone members below read and change.
    /// </summary>
    public GebaeudeKatalogDaten Arbeitsstand => _stand;

    /// <summary>
    /// The four date arrays are forwarded from `_arbeit` without copying, and each entry may be
    /// null on its own.
    /// </summary>
    private int?[] _beginnTag => _arbeit.BeginnTag;
    private int?[] _beginnMonat => _arbeit.BeginnMonat;
    private int?[] _endeTag => _arbeit.EndeTag;
    private int?[] _endeMonat => _arbeit.EndeMonat;

    public string Meldung => _meldung;

    public string Ursprungsname => _ursprungsname;

    public string AktiverBereich => _bereich;

    /// <summary>
    /// The service-water sheet counts as open exactly while `_brauchwasserGaben` holds data; the
    /// other sheet flags below follow the same null test.
    /// </summary>
    public bool BrauchwasserOffen => _brauchwasserGaben != null;

    /// <summary>
    /// Hinweise zu den Zonen: die des Arbeitsstands, gefolgt von denen des Zonenwegs.
    /// </summary>
    private IEnumerable<string> Zonenhinweise =>
        _arbeit.ZonenHinweise
            .Concat(Zonen?.Hinweise?.Invoke(_arbeit.Zonen) ?? Array.Empty<string>());

    /// <summary>
    /// A missing volume shows a dash; otherwise the value is formatted by `Zahl` with zero decimals
    /// and " m³" is appended.
    /// </summary>
    private static string Volumentext(double? v) =>
        v == null ? "—" : Zahl(v, 0) + " m³";

    /// <summary>
    /// Returns null as soon as any zone lacks a volume, so a partial sum is never shown; an empty
    /// list gives 0. Example: volumes 100 and 250 give 350, while 100 and null give null.
    /// </summary>
    private static double? Volumensumme(IReadOnlyList<Zonenkennwerte> kennliste)
    {
        double a = 0;
        foreach (Zonenkennwerte k in kennliste)
        {
            if (k.Volumen == null) return null;
            a += k.Volumen.Value;
        }

        return a;
    }

    public bool UebernahmefrageOffen => _vorschlag != null;

    public IReadOnlyList<ZoneDaten> ZonenImArbeitsstand => _arbeit.Zonen;

    public string Huellwegzeile =>
        _arbeit.Huellwegzeile(ZonenTexte);

    /// <summary>
    /// The checks run in a fixed order and the first that applies wins: not in project mode, no
    /// takeover route, any zone already present, not VDI 6007, takeover running. With one zone the
    /// reason names it, and with more it gives the count. Only an empty working state can pass, so
    /// a proposal can only become the first zone.
    /// </summary>
    public string UebernahmeSperre
    {
        get
        {
            if (Modus != GebaeudeKatalogModus.Projekt)
            {
                return ZonenTexte.SperreUebernahmeKatalog;
            }

            if (Zonen?.Uebernehmen == null)
            {
                return Zonensperre ?? ZonenTexte.SperreOhneWeg;
            }

            if (_arbeit.Zonen.Count == 1)
            {
                return string.Format(
                    CultureInfo.CurrentCulture,
                    ZonenTexte.SperreZone,
                    _arbeit.Zonen[0].Bezeichner);
            }

            if (_arbeit.Zonen.Count > 1)
            {
                return string.Format(
                    CultureInfo.CurrentCulture,
                    ZonenTexte.SperreZonen,
                    _arbeit.Zonen.Count);
            }

            if (!_arbeit.IstVdi6007)
            {
                return ZonenTexte.SperreTagesbilanz;
            }

            return _uebernahmeLaeuft ? ZonenTexte.SperreLaeuft : null;
        }
    }

    /// <summary>
    /// Checks the base lock first, then VDI 6007, then the maximum zone count. Example: if
    /// `Hoechstzahl` returns 10, the tenth zone can still be added at 9 zones, but at 10 the lock
    /// returns `SperreHoechstzahl` with 10.
    /// </summary>
    public string NeueZoneSperre
    {
        get
        {
            string s = Zonensperre;
            if (s != null)
            {
                return s;
            }

            if (!_arbeit.IstVdi6007)
            {
                return ZonenTexte.SperreTagesbilanz;
            }

            int hoechst = WindowsFormsApplication1.GebaeudeZonenregeln.Hoechstzahl();
            return _arbeit.Zonen.Count >= hoechst
                ? string.Format(
                    CultureInfo.CurrentCulture,
                    ZonenTexte.SperreHoechstzahl,
                    hoechst)
                : null;
        }
    }

    /// <summary>
    /// A missing zone route locks everything. Next comes the route's own reason, and only after
    /// that the dialog-wide `IstGesperrt` with `SperrGrund`.
    /// </summary>
    public string Zonensperre
    {
        get
        {
            if (Zonen == null)
            {
                return ZonenTexte.SperreOhneWeg;
            }

            string stufe1 = Zonen.Sperre;
            if (stufe1 != null)
            {
                return stufe1;
            }

            return IstGesperrt ? SperrGrund : null;
        }
    }

    public bool NachfrageOffen => _nachFrage != null;

    public string Nachfragetext => _frageText;

    public bool IstVdi6007 => _arbeit.IstVdi6007;

    public string Rechenwegzeile =>
        _arbeit.Rechenwegzeile(Texte);

    public string Sollwertzeile =>
        _arbeit.Sollwertzeile;

    public string Kuehlungszeile =>
        _arbeit.Kuehlungszeile(Texte);

    private double HoechsterHeizsollwert => _arbeit.HoechsterHeizsollwert;

    private void KuehlungGesetzt(bool wert) =>
        _arbeit.KuehlungSetzen(wert, Texte);

    /// <summary>
    /// "Save as" needs catalogue or project mode and also a `Speichern` handler; other modes never
    /// offer it.
    /// </summary>
    private bool SpeichernUnterMoeglich => (Modus == GebaeudeKatalogModus.Katalog
                                            || Modus == GebaeudeKatalogModus.Projekt)
                                           && Speichern != null;

    public KonditionierungBearbeitung Konditionierungsbearbeitung => _kond;

    /// <summary>
    /// Cooling is locked according to `_stand.KuehlungAktiv`, which is read from `_stand`, not from
    /// `_arbeit`.
    /// </summary>
    private string Kuehlsperre => _stand.KuehlungAktiv ? null : KonditionierungTexte.GrundKuehlenGesperrt;

    private void KonditionierungGeaendert()
    {
    }

    public bool LuftaustauschOffen => _luftOffen;

    public IReadOnlyList<ZonenluftstromDaten> LuftstroemeImArbeitsstand => _arbeit.Luftstroeme;

    /// <summary>
    /// Builds a new label object on every read from the dialog's current label properties.
    /// </summary>
    private GebaeudeStammblattTexte Beschriftungen => new GebaeudeStammblattTexte
    {
        LabelBauart = LabelBauart,
        LabelFlaecheNutzer = LabelFlaecheNutzer,
        LabelRaumhoehe = LabelRaumhoehe,
        LabelFensterdurchlassgrad = LabelFensterdurchlassgrad,
        HinweisFensterdurchlassgrad = HinweisFensterdurchlassgrad,
        LabelLuftwechsel = LabelLuftwechsel,
    };

    private string ZonenverwaltungTitel => ZonenTexte.Gruppe + " – " + ZonenTexte.SpalteAktionen;

    /// <summary>
    /// With fewer than two zones the area from `k` is always shown. With two or more, a zone
    /// without its own `Nutzflaeche` shows `FlaecheFehlt` instead of the value in `k`.
    /// </summary>
    private string Flaechentext(ZoneDaten zone, Zonenkennwerte k) =>
        _arbeit.Zonen.Count < 2 || zone.Nutzflaeche != null
            ? Zahl(k.Nutzflaeche, 2) + " m²"
            : ZonenTexte.FlaecheFehlt;

    /// <summary>
    /// Passes the zone count and the total number of components over all zones, both as
    /// culture-formatted strings; the catalogue line below uses the same values with a different
    /// template.
    /// </summary>
    private string SpeichernUnterZonenzeile => string.Format(
        CultureInfo.CurrentCulture,
        ZonenTexte.HinweisSpeichernUnterZonen,
        _arbeit.Zonen.Count.ToString(CultureInfo.CurrentCulture),
        _arbeit.Zonen.Sum(z => z.Bauteile.Count).ToString(CultureInfo.CurrentCulture));

    private string SpeichernUnterKatalogzeile => string.Format(
        CultureInfo.CurrentCulture,
        ZonenTexte.HinweisSpeichernUnterKatalog,
        _arbeit.Zonen.Count.ToString(CultureInfo.CurrentCulture),
        _arbeit.Zonen.Sum(z => z.Bauteile.Count).ToString(CultureInfo.CurrentCulture));

    private string NameProjektzeile => string.Format(CultureInfo.CurrentCulture, ZonenTexte.ZeileNameProjekt, _ursprungsname);

    /// <summary>
    /// Übernahmeblock: Mehrzonenknopf, Hinweis bzw. Sperrgrund der Übernahme und des
    /// Mehrzonenknopfs sowie ein ausstehender Mehrzonenstand.
    /// </summary>
    private RenderFragment Uebernahmeblock => builder =>
    {
        // Both locks are read once per render, so the button state and the two hint lines always
        // agree.
        string sperre = UebernahmeSperre;
        string mehrzonenSperre = MehrzonenSperre;
        // The sequence numbers 0 to 20 are fixed per source position, as Blazor's render-tree diff
        // expects; the optional status paragraph keeps its own numbers 17 to 20 whether or not it
        // is rendered.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-zonenuebernahme");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "epos-zeilenknoepfe");
        builder.OpenElement(4, "button");
        builder.AddAttribute(5, "type", "button");
        builder.AddAttribute(6, "class", "epos-knopf epos-mehrzonen-knopf");
        // The button is marked with aria-disabled rather than disabled, so clicks still reach
        // `BeiMehrzonen`, which then reports the lock reason through `Melden`.
        builder.AddAttribute(7, "aria-disabled", mehrzonenSperre != null ? "true" : null);
        // The tooltip shows the lock reason, or else the source named by the multi-zone route.
        builder.AddAttribute(8, "title", mehrzonenSperre ?? Zonen?.Mehrzonen?.Quelle);
        builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiMehrzonen));
        builder.AddContent(10, MyResource.Resource.GEBMZ_KNOPF);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(11, "p");
        builder.AddAttribute(12, "class", "epos-leisezeile");
        // Shows the takeover lock reason when there is one, otherwise the general takeover hint.
        builder.AddContent(13, sperre ?? ZonenTexte.HinweisUebernehmen);
        builder.CloseElement();

        builder.OpenElement(14, "p");
        builder.AddAttribute(15, "class", "epos-leisezeile epos-mehrzonen-hinweis");
        builder.AddContent(16, mehrzonenSperre ?? MyResource.Resource.GEBMZ_HINWEIS);
        builder.CloseElement();

        // The pending hint is asked for once, and the status paragraph is rendered only when the
        // route returns text.
        string mehrzonenAusstehend = MehrzonenAusstehend;
        if (mehrzonenAusstehend != null)
        {
            builder.OpenElement(17, "p");
            builder.AddAttribute(18, "class", "epos-leisezeile epos-mehrzonen-ausstehend");
            builder.AddAttribute(19, "role", "status");
            builder.AddContent(20, mehrzonenAusstehend);
            builder.CloseElement();
        }

        builder.CloseElement();
    };

    /// <summary>
    /// Builds the confirmation text for a pending takeover proposal; without a proposal it returns
    /// an empty string.
    /// </summary>
    private string Uebernahmefrage
    {
        get
        {
            var v = _vorschlag;
            if (v == null)
            {
                return "";
            }

            var ci = CultureInfo.CurrentCulture;
            // The factor is shown with up to three decimals and the current culture's separator,
            // for example 0.5 as "0,5" under German culture; the areas and the given value use two
            // decimals through `Zahl`.
            string text = string.Format(ci, ZonenTexte.FrageUebernehmen, v.Faktor.ToString("0.###", ci), Zahl(v.NutzflaecheGebaeude, 2), Zahl(v.Zone?.Nutzflaeche, 2), Zahl(v.Angabe, 2), v.Einheit);
            // Power limits are appended only when the proposal flags them; each limit that is null
            // is left out of the list.
            if (!v.Leistungsgrenzen)
            {
                return text;
            }

            var grenzen = new List<string>();
            if (v.HeizgrenzeKw is { } h)
            {
                grenzen.Add(string.Format(ci, ZonenTexte.GrenzeHeizung, h.ToString("0.##", ci)));
            }

            if (v.KuehlgrenzeKw is { } k)
            {
                grenzen.Add(string.Format(ci, ZonenTexte.GrenzeKuehlung, k.ToString("0.##", ci)));
            }

            // If both limits are null, the list is empty and `FrageGrenzen` gets an empty string.
            return text + " " + string.Format(ci, ZonenTexte.FrageGrenzen, string.Join(", ", grenzen));
        }
    }

    private string Entfernfrage
    {
        get
        {
            // Gives an empty text when no zone is marked for removal or the marked id no longer
            // resolves to a zone.
            if (_entfernId is not int i || _arbeit.ZoneMitId(i) is not ZoneDaten z)
            {
                return "";
            }

            var ci = CultureInfo.CurrentCulture;
            // With a single zone the general removal question is used, otherwise the zone-specific
            // one; both get the name and component count.
            string text = string.Format(
                ci,
                _arbeit.Zonen.Count == 1 ? ZonenTexte.FrageEntfernen : ZonenTexte.FrageEntfernenZone,
                z.Bezeichner,
                z.Bauteile.Count.ToString(ci));
            // Trennflächen (mit Nachbarzone) und Luftströme der Zone mit nennen
            (IReadOnlyList<(ZoneDaten Nachbar, BauteilDaten Bauteil)> trennflaechen,
                IReadOnlyList<ZonenluftstromDaten> luftstroeme) = _arbeit.Bezuege(i);
            // Each separating surface is listed as "component (neighbour zone)", for example "Wand
            // 3 (Zone B)", after the count.
            if (trennflaechen.Count > 0)
            {
                text += " " + string.Format(ci, ZonenTexte.FrageEntfernenTrennflaechen,
                    trennflaechen.Count,
                    string.Join(", ", trennflaechen.Select(t => t.Bauteil.Bezeichner + " (" + t.Nachbar.Bezeichner + ")")));
            }

            if (luftstroeme.Count > 0)
            {
                text += " " + string.Format(ci, ZonenTexte.FrageEntfernenLuftstroeme, luftstroeme.Count);
            }

            return text;
        }
    }

    private string SpeichernUnterFrage
    {
        get
        {
            var ci = CultureInfo.CurrentCulture;
            // The component count is summed over all zones, not only the first.
            string bauteile = _arbeit.Zonen.Sum(z => z.Bauteile.Count).ToString(ci);
            switch (_arbeit.Zonen.Count)
            {
                // With no zones there is nothing to save, so the question stays empty.
                case 0:
                    return "";
                case 1:
                    return string.Format(ci, ZonenTexte.FrageSpeichernUnter, _arbeit.Zonen[0].Bezeichner, bauteile);
                default:
                    return string.Format(ci, ZonenTexte.FrageSpeichernUnterZonen, _arbeit.Zonen.Count.ToString(ci), bauteile);
            }
        }
    }

    /// <summary>
    /// The zone-count template also covers zero zones; only exactly one zone uses the single-zone
    /// template, which is the only case that indexes `Zonen[0]`.
    /// </summary>
    private string Summenregelzeile => _arbeit.Zonen.Count != 1
        ? string.Format(CultureInfo.CurrentCulture, ZonenTexte.ZeileSummenregelZonen, _arbeit.Zonen.Count)
        : string.Format(CultureInfo.CurrentCulture, ZonenTexte.ZeileSummenregel, _arbeit.Zonen[0].Bezeichner);

    /// <summary>
    /// Same split as above: the total window area over all zones with the count, or the window area
    /// of the one zone.
    /// </summary>
    private string Fensterzeile => _arbeit.Zonen.Count != 1
        ? string.Format(CultureInfo.CurrentCulture, ZonenTexte.ZeileFensterZonen, Zahl(Zonensummen.Fensterflaeche(_arbeit.Zonen), 2), _arbeit.Zonen.Count)
        : string.Format(CultureInfo.CurrentCulture, ZonenTexte.ZeileFenster, Zahl(Zonensummen.Fensterflaeche(_arbeit.Zonen[0]), 2));

    /// <summary>
    /// Knopf "Übernahme aus Rechenkern": schlägt eine Zone aus dem Rechenkern am Projekt vor.
    /// </summary>
    private async Task BeiUebernehmen()
    {
        // The lock is checked again here because the markup may still call the handler when the
        // action is locked.
        string warum = UebernahmeSperre;
        if (warum != null)
        {
            Melden(warum, WarnStufe.Hinweis);
            return;
        }

        _meldung = "";
        // Set before the await so that `UebernahmeSperre` returns `SperreLaeuft` during the call;
        // the finally block clears it even if the call throws.
        _uebernahmeLaeuft = true;
        ZonenuebernahmeDaten vorschlag;
        try
        {
            // The route gets a probe state from `_arbeit`; the last argument turns a message `m`
            // into a result whose other values are empty or zero.
            vorschlag = await Katalogladung.SchreibenAsync(
                () => Zonen.Uebernehmen(_arbeit.Probestand()),
                _ursprungsname,
                m => new ZonenuebernahmeDaten(false, m, 0, null, 0, "", 0, false, null, null));
        }
        finally
        {
            _uebernahmeLaeuft = false;
        }

        // A result counts as failed when `Ok` is false or no zone came back, and its message is
        // shown as a warning.
        if (!vorschlag.Ok || vorschlag.Zone == null)
        {
            Melden(vorschlag.Meldung, WarnStufe.Warnung);
            return;
        }

        // Storing the proposal opens the question (`UebernahmefrageOffen`); the zone is only
        // created in `UebernahmeBeantwortet`.
        _vorschlag = vorschlag;
    }

    // ---------------------------------------------------------------------
    // Mehrzonenliste
    // ---------------------------------------------------------------------

    public bool MehrzonenblattOffen => _mehrzonenGaben != null;

    /// <summary>
    /// Vom Mehrzonenweg gelieferter Hinweis auf einen ausstehenden Stand oder <c>null</c>.
    /// </summary>
    public string MehrzonenAusstehend => Zonen?.Mehrzonen?.Ausstehend?.Invoke();

    /// <summary>
    /// Warum der Mehrzonenknopf ausgegraut ist – Grund oder <c>null</c>.
    /// </summary>
    public string MehrzonenSperre
    {
        // The order matters: mode, import lock, missing route (falling back to the zone lock), the
        // route's own reason, missing open delegate, unsaved zone changes, running call.
        get
        {
            if (Modus != GebaeudeKatalogModus.Projekt)
            {
                return MyResource.Resource.GEBMZ_SPERRE_KATALOG;
            }

            string bausperre = ImportGesperrt;
            if (bausperre != null)
            {
                return bausperre;
            }

            GebaeudeMehrzonenweg weg = Zonen?.Mehrzonen;
            if (weg == null)
            {
                return Zonensperre ?? MyResource.Resource.GEBMZ_SPERRE_KEINE_QUELLE;
            }

            string stufe1 = weg.Sperre;
            if (stufe1 != null)
            {
                return stufe1;
            }

            if (weg.Oeffnen == null)
            {
                return MyResource.Resource.GEBMZ_SPERRE_KEINE_QUELLE;
            }

            // Zone changes in the working state that are not yet saved block opening the
            // multi-zone sheet.
            if (_arbeit.ZonenGeaendert)
            {
                return MyResource.Resource.GEBMZ_SPERRE_GEAENDERT;
            }

            return _mehrzonenLaeuft ? MyResource.Resource.GEBMZ_SPERRE_LAEUFT : null;
        }
    }

    private async Task BeiMehrzonen()
    {
        string gesperrt = MehrzonenSperre;
        if (gesperrt != null)
        {
            Melden(gesperrt, WarnStufe.Hinweis);
            return;
        }

        _meldung = "";
        _mehrzonenLaeuft = true;
        GebaeudeMehrzonenstart startV;
        try
        {
            // If opening throws, the message is shown as a warning; the finally block still resets
            // `_mehrzonenLaeuft` after the catch returns.
            startV = await Zonen.Mehrzonen.Oeffnen();
        }
        catch (Exception ex)
        {
            Melden(ex.Message, WarnStufe.Warnung);
            return;
        }
        finally
        {
            _mehrzonenLaeuft = false;
        }

        // A null start result ends the action without any message.
        if (startV == null)
        {
            return;
        }

        // The sheet opens only when there is no message and input data came back; setting
        // `_mehrzonenGaben` makes `MehrzonenblattOffen` true.
        if (string.IsNullOrEmpty(startV.Meldung) && startV.Gaben != null)
        {
            _mehrzonenPfad = startV.Pfad;
            _mehrzonenGaben = startV.Gaben;
        }
        else
        {
            Melden(startV.Meldung ?? MyResource.Resource.GEBMZ_MSG_KEINE_QUELLE, WarnStufe.Warnung);
        }
    }

    /// <summary>
    /// Closes the sheet by clearing its data and path, asks for focus after it, and jumps to the
    /// zone level of the hull section.
    /// </summary>
    private void MehrzonenFertig(GebaeudeImportErgebnis ergebnis)
    {
        _mehrzonenGaben = null;
        _mehrzonenPfad = "";
        _neuLesenBlatt = false;
        _fokusNachBlatt = true;
        SprungSetzen(new GebaeudeBereichssprung("huelle", ANKER_ZONENEBENE));
    }

    /// <summary>
    /// Schreibt die Mehrzonenliste über den Mehrzonenweg und liest die Zonen danach neu.
    /// </summary>
    private bool MehrzonenSchreiben()
    {
        // The write delegate returns error text; a missing route or delegate yields null and
        // counts as success. An exception is turned into its message.
        string fehler;
        try
        {
            fehler = Zonen?.Mehrzonen?.Schreiben?.Invoke();
        }
        catch (Exception ex)
        {
            fehler = ex.Message;
        }

        if (!string.IsNullOrEmpty(fehler))
        {
            Melden(fehler, WarnStufe.Warnung);
            return false;
        }

        // After a successful write the zones are read again when the route offers it; if the
        // reading returns null, the working zones stay as they were.
        if (Zonen?.Neulesen != null)
        {
            ZonenNeulesung gelesen = EPOS.UI.Bausteine.Katalogladung.Satz<ZonenNeulesung>(
                () => Zonen.Neulesen(), _ursprungsname, out string lesefehler);
            if (gelesen != null)
            {
                _arbeit.ZonenLaden(gelesen.Zonen, true, gelesen.Luftstroeme, false);
            }
        }

        // The written event is raised after every successful write, whether or not the zones were
        // read again.
        MehrzonenGeschrieben?.Invoke();

        return true;
    }

    private void UebernahmeBeantwortet(bool? antwort)
    {
        // The proposal is cleared before any check, so the question closes for every answer,
        // including a dismissal (null).
        ZonenuebernahmeDaten vorschlag = _vorschlag;
        _vorschlag = null;
        // A zone is created only for an explicit yes, with a proposed zone present, and while the
        // working state still has no zones.
        if (antwort != true || vorschlag?.Zone == null || _arbeit.Zonen.Count > 0)
        {
            return;
        }

        // Adds the result of `Kopie()` rather than the proposal's own zone object.
        _arbeit.ZoneAnlegen(vorschlag.Zone.Kopie());
        _meldung = "";
    }

    /// <summary>
    /// Springt auf die Zeile der Zone in der Geometrie.
    /// </summary>
    public void ZoneOeffnen(int id)
    {
        // An id that matches no zone is ignored, and no jump is made.
        if (_arbeit.ZoneMitId(id) == null)
        {
            return;
        }

        SprungSetzen(new GebaeudeBereichssprung(
            "geometrie", GeometrieZonen.Zeilenanker(id)));
    }

    public bool ZonenwahlOffen => _zonenwahlOffen;

    private void HuelleBauteilOeffnen(string kennung)
    {
        // Both the address resolution and the editor data must succeed; otherwise editor D stays
        // as it is.
        if (EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudebereichDaten.Aufloesen(_arbeit, kennung) is not { } aufgeloest
            || EditorGaben(kennung) is not { } gaben)
        {
            return;
        }

        _blattD = gaben;
        _blattDKennung = kennung;
        _blattDBauteil = aufgeloest.Item3;
    }

    /// <summary>
    /// A valid id opens that zone. An unknown id falls back to the only zone when there is exactly
    /// one, opens the zone picker when there are several, and does nothing when there are none.
    /// </summary>
    public void BauteilNeuInZone(int idZone)
    {
        string nichts = Zonensperre;
        if (nichts != null)
        {
            Melden(nichts, WarnStufe.Hinweis);
            return;
        }

        if (_arbeit.ZoneMitId(idZone) != null)
        {
            HuelleNeuOeffnen(idZone);
        }
        else if (_arbeit.Zonen.Count == 1)
        {
            HuelleNeuOeffnen(_arbeit.Zonen[0].Id);
        }
        else if (_arbeit.Zonen.Count > 1)
        {
            // mehrere Zonen: die Auswahl der Zone öffnen
            _zonenwahlOffen = true;
        }
    }

    private void HuelleNeuOeffnen(int idZone)
    {
        // The picker is closed first, even when the chosen zone no longer exists.
        _zonenwahlOffen = false;
        if (_arbeit.ZoneMitId(idZone) is not ZoneDaten zone)
        {
            return;
        }

        BlattDNeu(zone.Id);
    }

    /// <summary>
    /// Picks the selected components whose boundary condition is "ZONE", which are the surfaces
    /// shared with a neighbour zone; the indices in `Auswahl` address the zone's component list.
    /// </summary>
    private static List<BauteilDaten> Trennflaechen(List<(ZoneDaten Zone, List<int> Auswahl)> gruppen) =>
        gruppen.SelectMany(g => g.Auswahl.Select(i => g.Zone.Bauteile[i]))
            .Where(b => b.Randbedingung == "ZONE")
            .ToList();

    /// <summary>
    /// Dupliziert die gewählten Bauteile der Hülle; sind Trennflächen dabei, wird zuvor gefragt.
    /// </summary>
    private void HuelleDuplizieren(IReadOnlyList<string> kennungen)
    {
        // Duplication follows the same zone lock as adding a component.
        string nichts = Zonensperre;
        if (nichts != null)
        {
            Melden(nichts, WarnStufe.Hinweis);
            return;
        }

        // Selections that resolve to no component give no groups, and then nothing happens and no
        // message is shown.
        var gruppen = HuelleGruppen(kennungen);
        if (gruppen.Count == 0)
        {
            return;
        }

        _meldung = "";
        var trenn = Trennflaechen(gruppen);
        if (trenn.Count == 0)
        {
            Duplizieren(gruppen);
        }
        else
        {
            // The neighbour zone names are listed once each, even when several surfaces border the
            // same zone.
            var nachbarn = string.Join(", ",
                trenn.Select(b => _arbeit.Zonenname(b.IdNachbarzone)).Distinct());
            // With separating surfaces present, duplication runs only through the callback after
            // the user confirms the question with count and neighbours.
            Fragen(MyResource.Resource.GEBG_HUE_DUPLIZIEREN,
                string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBG_HUE_FRAGE_DUPLIZIEREN_TRENN, trenn.Count, nachbarn),
                () => Duplizieren(gruppen));
        }
    }

    /// <summary>
    /// Die Kennungen «Zone:Bauteil» der Hülle nach Zonen gruppiert, in der Reihenfolge ihres ersten
    /// Auftretens: je Zone die Stellen ihrer Bauteile, aufsteigend und ohne Doppel. Eine Kennung,
    /// die sich nicht auflösen lässt, fällt weg.
    /// </summary>
    private List<(ZoneDaten zone, List<int> flaechen)> HuelleGruppen(IEnumerable<string>? kennungen)
    {
        // Example: addresses resolving to A#3, B#0, A#1, A#3 give [(A, [1, 3]), (B, [0])]. A null
        // input is treated as empty.
        var gruppen = new List<(ZoneDaten zone, List<int> flaechen)>();
        foreach (var kennung in kennungen ?? [])
        {
            if (GebaeudebereichDaten.Aufloesen(_arbeit, kennung) is not { } ort)
                continue;
            // The position is the component's index in its zone's list, found with `IndexOf`.
            int stelle = ort.Zone.Bauteile.IndexOf(ort.Bauteil);
            // Groups are matched by object identity of the zone, not by name or id.
            int g = gruppen.FindIndex(x => ReferenceEquals(x.zone, ort.Zone));
            if (g < 0)
            {
                gruppen.Add((ort.Zone, new List<int>()));
                g = gruppen.Count - 1;
            }
            // A repeated address adds its position only once; the ascending sort follows after all
            // groups are built.
            if (!gruppen[g].flaechen.Contains(stelle))
                gruppen[g].flaechen.Add(stelle);
        }
        // Aufsteigend: Entfernen und Duplizieren gehen die Stellen von hinten nach vorne durch.
        foreach (var (_, flaechen) in gruppen)
            flaechen.Sort();
        return gruppen;
    }
}
