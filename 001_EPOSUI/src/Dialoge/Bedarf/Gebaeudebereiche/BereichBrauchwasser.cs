/*
 * Renders a Blazor component that shows a plant's hot-water profiles, the Steckbrief of a
 * Zapfprofil as a daily bar chart with calendar entries, and an editable configuration of
 * circulation and disinfection values. All data comes through the Gaben parameter. Each read of
 * Daten calls Gaben.Lesen again, and every edit writes a changed copy into the shared working
 * state A.Konfig. The Ferien, Verwalten and Zapfprofil actions first check their matching Sperre
 * property; a non-null reason blocks the action and appears in the status line instead. A closed
 * Zapfprofil dialog hands its result to the opening's Uebernehmen, and Neulesen runs only when
 * that succeeds. The static Kurzzeile and Desinfektionstext build a one-line summary without a
 * component instance.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Der Bereich »Brauchwasser« – seine Oberfläche.
///
/// Er zeigt die Profile der Anlage und den Steckbrief des Zapfprofils mit Tagesgang und
/// Kalender, und er bearbeitet die Konfiguration:
///   · die Zirkulations-Kennwerte,
///   · die Desinfektion und ihre Betriebswerte.
///
/// Auf der Ebene des Projekts entfallen Kopf und Schrittleiste.
/// </summary>
public class BereichBrauchwasser : ComponentBase
{
    /// <summary>Der Anker des Bereichs.</summary>
    public const string ANKER = "nutzung.brauchwasser";

    /// <summary>Der Anker des Kalenders als Zapfprofil – in der Oeffnung des Zapfprofils.</summary>
    public const string ANKER_KALENDER = "Kalender";

    /// <summary>
    /// Supplies every data source and callback. While it is null, Daten is null and the body shows
    /// only the GBW_OHNE_GABEN line. In that state ZapfprofilSperre, VerwaltenSperre, KonfigSperre
    /// and FerienSperre all return a reason.
    /// </summary>
    [Parameter] public BrauchwasserSeitengaben? Gaben { get; set; }
    
    /// <summary>
    /// When true, it blocks Verwalten, Ferien and Zapfprofil through their Sperre reasons and
    /// blocks every configuration edit through KonfigAktiv. The displayed values and step
    /// navigation are not affected.
    /// </summary>
    [Parameter] public bool Lesemodus { get; set; }
    
    /// <summary>
    /// Receives step numbers from the Schrittleiste and from the gebaeudekalender button. Step 4 is
    /// never forwarded, because Schritt swallows it.
    /// </summary>
    [Parameter] public EventCallback<int> SchrittGewaehlt { get; set; }
    /// <summary>
    /// Used only when it holds exactly four entries. Null or any other count falls back to the
    /// built-in four-step list in Schrittliste.
    /// </summary>
    [Parameter] public IReadOnlyList<SchrittleisteSchritt>? Schritte { get; set; }
    /// <summary>
    /// Takes precedence over Gaben.WeiterAnlage whenever it has a delegate attached.
    /// </summary>
    [Parameter] public EventCallback WeiterZuAnlage { get; set; }
    /// <summary>
    /// When true, the header and Schrittleiste are not rendered and the gebaeudekalender button is
    /// left out. The explanatory paragraphs also switch to their _PROJEKT resources.
    /// </summary>
    [Parameter] public bool Projektebene { get; set; }

    /// <summary>
    /// Resolves in this order: WeiterZuAnlage if it has a delegate, otherwise Gaben.WeiterAnlage,
    /// otherwise a default EventCallback. The default makes the Weiter action do nothing when
    /// neither source is set.
    /// </summary>
    private EventCallback WeiterRueckruf =>
        WeiterZuAnlage.HasDelegate ? WeiterZuAnlage : Gaben?.WeiterAnlage ?? default;

    /// <summary>
    /// Accepts the supplied list only when it has exactly four entries. Otherwise it builds four
    /// steps numbered 1 to 4, all SchrittZustand.Offen, with an empty fourth argument. The fallback
    /// array is rebuilt on every read.
    /// </summary>
    private IReadOnlyList<SchrittleisteSchritt> Schrittliste => Schritte is { Count: 4 } s ? s : new[]
    {
        new SchrittleisteSchritt(1, WindowsFormsApplication1.MyResource.Resource.GBW_SCHRITT_1, WindowsFormsApplication1.MyResource.Resource.GBW_SCHRITT_1_KURZ, "", SchrittZustand.Offen),
        new SchrittleisteSchritt(2, WindowsFormsApplication1.MyResource.Resource.GBW_SCHRITT_2, WindowsFormsApplication1.MyResource.Resource.GBW_SCHRITT_2_KURZ, "", SchrittZustand.Offen),
        new SchrittleisteSchritt(3, WindowsFormsApplication1.MyResource.Resource.GBW_SCHRITT_3, WindowsFormsApplication1.MyResource.Resource.GBW_SCHRITT_3, "", SchrittZustand.Offen),
        new SchrittleisteSchritt(4, WindowsFormsApplication1.MyResource.Resource.GBW_SCHRITT_4, WindowsFormsApplication1.MyResource.Resource.GBW_SCHRITT_4_KURZ, "", SchrittZustand.Offen)
    };

    // ------------------------------------------------------------------
    // Die Daten, die Zustaende, die Herleitungen
    // ------------------------------------------------------------------

    private BrauchwasserstandDaten? Daten => Gaben?.Lesen?.Invoke();

    /// <summary>
    /// Fallback working state used whenever Gaben or Gaben.Arbeit is null, so A and K are never
    /// null and rendering needs no null checks. Edits that land here stay inside this component
    /// instance. Daten above is not cached, so BuildRenderTree copies Steckbrief and Gewaehlt into
    /// locals once per render.
    /// </summary>
    private readonly BrauchwasserArbeitsstand _ohne = new();
    private BrauchwasserArbeitsstand A => Gaben?.Arbeit ?? _ohne;
    /// <summary>
    /// Read fresh from A on every access. Each edit builds a changed copy of it with a
    /// with-expression and passes it to Setzen, which replaces A.Konfig as a whole.
    /// </summary>
    private BrauchwasserKonfigDaten K => A.Konfig;

    /// <summary>Die Anlage hat kein Brauchwasser – weder Profile noch ein Zapfprofil.</summary>
    private bool OhneBrauchwasser =>
        Daten is { Profile.Count: 0 } d && d.Steckbrief?.Zapfprofil != true;

    /// <summary>Die Id des gerade gewählten Brauchwasserprofils; ohne Wahl gilt das erste der Anlage.</summary>
    private int? _gewaehlt;

    /// <summary>
    /// Looks up the profile whose IdZ equals _gewaehlt and otherwise takes the first profile.
    /// Example: profiles with IdZ 7 and 9 and _gewaehlt 9 give the second one. A null _gewaehlt, or
    /// an id that vanished after a reread, gives IdZ 7. An empty profile list gives null.
    /// </summary>
    private BrauchwasserProfilDaten? Gewaehlt =>
        Daten?.Profile.FirstOrDefault(z => z.IdZ == _gewaehlt) ?? Daten?.Profile.FirstOrDefault();

    // ------------------------------------------------------------------
    // Die Anzeige
    // ------------------------------------------------------------------

    /// <summary>Die Zeile im Dialogkopf – je ein Profil nach seinem Eintrag.</summary>
    public string Summenzeile => Daten is { } ? string.Format(
        CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.GBW_SUMME,
        Daten.Profile.Count,
        Daten.Profile.Sum(z => z.JahresMwh).ToString("#,##0.0", CultureInfo.CurrentCulture)) : "";

    /// <summary>
    /// Die Kurzfassung der Anlage in einer Zeile.
    /// </summary>
    public static string Kurzzeile(BrauchwasserSeitengaben? gaben)
    {
        // Reads the data once into a local, so every part below sees the same snapshot. Being
        // static, it works from the gaben argument alone.
        BrauchwasserstandDaten? daten = gaben?.Lesen?.Invoke();
        if (daten is null)
        {
            return WindowsFormsApplication1.MyResource.Resource.GBW_OHNE_GABEN;
        }

        // Applies the same rule as OhneBrauchwasser: no profiles, and no Steckbrief flagged as
        // Zapfprofil. That case yields only the GBW_SPERRE_OHNE_BRAUCHWASSER line.
        if (daten.Profile.Count == 0 && daten.Steckbrief?.Zapfprofil != true)
        {
            return WindowsFormsApplication1.MyResource.Resource.GBW_SPERRE_OHNE_BRAUCHWASSER;
        }

        System.Globalization.CultureInfo kultur = System.Globalization.CultureInfo.CurrentCulture;
        // The working state's configuration takes precedence over the one delivered with the data,
        // so edits made through Setzen already show here.
        var k = gaben?.Arbeit?.Konfig ?? daten.Konfig;
        // A Steckbrief whose Zapfprofil flag is false or null counts as absent for the rest of the
        // method.
        BrauchwasserSteckbriefDaten? z = daten.Steckbrief is { Zapfprofil: true } s ? s : null;
        var teile = new System.Collections.Generic.List<string>();
        // Only several profiles get a count-and-sum part; a single profile is described through
        // szKurz instead. Example: profiles with 4.0, 5.25 and 1234.56 MWh sum to 1243.81, which
        // "#,##0.0" renders as "1,243.8" under en-US or "1.243,8" under de-DE.
        if (daten.Profile.Count > 1)
        {
            teile.Add(string.Format(kultur, WindowsFormsApplication1.MyResource.Resource.GBW_KURZ_PROFILE, daten.Profile.Count)
                + " · Σ " + daten.Profile.Sum(p => p.JahresMwh).ToString("#,##0.0", kultur) + " MWh/a");
        }

        // Takes the Zapfprofil's name when it is non-empty, else the name of the only profile when
        // there is exactly one, else an empty string.
        string szName = z is { Name.Length: > 0 } zm ? zm.Name
            : daten.Profile.Count == 1 ? daten.Profile[0].Name : "";
        // Uses the same fallback order as szName: the Steckbrief's Bezugsgroesse first, then the
        // lone profile's Eingabeart.
        string szEingabe = z is { Bezugsgroesse.Length: > 0 } zb ? zb.Bezugsgroesse
            : daten.Profile.Count == 1 ? daten.Profile[0].Eingabeart : "";
        // The ?? also covers a Zapfprofil without JahresMwh. With exactly one profile, that
        // profile's yearly value is used; with zero or several profiles the result is null.
        double? szJahr = z?.JahresMwh ?? (daten.Profile.Count == 1 ? daten.Profile[0].JahresMwh : null);
        // Joins only the non-empty pieces. Example: an empty Bezugsgroesse and 12 MWh give "12.0
        // MWh/a", while two empty pieces give "".
        string szTeil = string.Join(", ", new[] { szEingabe, szJahr is { } jj ? jj.ToString("#,##0.0", kultur) + " MWh/a" : "" }.Where(x => x.Length > 0));
        // A Zapfprofil gives GBW_KURZ_ZAPF with its name, or GBW_KURZ_ZAPF_OHNE when the name is
        // empty. Without one, a single profile gives GBW_KURZ_PROFIL. Several profiles without a
        // Zapfprofil give "", because the count part above already covers them.
        string szKurz = z is not null
            ? (szName.Length > 0 ? string.Format(kultur, WindowsFormsApplication1.MyResource.Resource.GBW_KURZ_ZAPF, szName)
               : WindowsFormsApplication1.MyResource.Resource.GBW_KURZ_ZAPF_OHNE)
            : daten.Profile.Count == 1 ? string.Format(kultur, WindowsFormsApplication1.MyResource.Resource.GBW_KURZ_PROFIL, szName) : "";
        // The detail text is appended in parentheses only when szTeil is not empty.
        if (szKurz.Length > 0)
        {
            teile.Add(szTeil.Length > 0 ? szKurz + " (" + szTeil + ")" : szKurz);
        }

        // A circulation power of null or 0 counts as no circulation. A missing run time is shown
        // as 24. Example: 1.5 kW with a null run time formats as "1.5" and "24"; 2 kW with 12 h
        // gives "2" and "12".
        teile.Add(k.ZirkulationLeistungKw is { } zh && zh > 0
            ? string.Format(kultur, WindowsFormsApplication1.MyResource.Resource.GBW_KURZ_ZIRK,
                zh.ToString("0.##", kultur), (k.ZirkulationLaufzeitHd ?? 24.0).ToString("0.#", kultur))
            : WindowsFormsApplication1.MyResource.Resource.GBW_KURZ_ZIRK_OHNE);
        // Desinfektionstext always contributes a part. A null configuration or DesinfektionAktiv
        // false gives GBW_KURZ_DESINF_OHNE. When active, DesinfektionIntervallTage 1 or 7 picks
        // its own resource, and any other value such as 14 is formatted into GBW_KURZ_DESINF.
        // Active without an interval falls back to GBW_LBL_DESINFEKTION.
        teile.Add(Desinfektionstext(k));
        // Because the circulation part and the disinfection part are always added, the result has
        // at least two parts joined by " · ".
        return string.Join(" · ", teile);
    }

    /// <summary>Die Desinfektion als eine Zeile.</summary>
    public static string Desinfektionstext(BrauchwasserKonfigDaten? k) => (k, k?.DesinfektionAktiv) switch
    {
        (not null, true) when k.DesinfektionIntervallTage is { } t => t switch
        {
            1 => WindowsFormsApplication1.MyResource.Resource.GBW_KURZ_DESINF_TAEGLICH,
            7 => WindowsFormsApplication1.MyResource.Resource.GBW_KURZ_DESINF_WOECHENTLICH,
            _ => string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.GBW_KURZ_DESINF, t)
        },
        (not null, true) => WindowsFormsApplication1.MyResource.Resource.GBW_LBL_DESINFEKTION,
        _ => WindowsFormsApplication1.MyResource.Resource.GBW_KURZ_DESINF_OHNE
    };

    /// <summary>Der Bezugswert des Steckbriefs; ohne ihn der des gewählten Profils.</summary>
    private string Bezugstext =>
        (Daten?.Steckbrief is { Zapfprofil: true, Bezugsgroesse.Length: > 0 } s ? s.Bezugsgroesse : Gewaehlt?.Eingabeart) ?? "";

    /// <summary>Der jährliche Bedarf in MWh/a – das deklarierte Jahr der Anlage, sonst das des gewählten Profils.</summary>
    private string Jahrestext =>
        (Daten?.Steckbrief is { Zapfprofil: true, JahresMwh: { } sj } ? sj : Gewaehlt?.JahresMwh) is { } j
            ? j.ToString("#,##0.0", CultureInfo.CurrentCulture) + " MWh/a"
            : "";

    /// <summary>Eine Zeile der Zapfwahl – Name plus jährlicher Energiebedarf, ohne Bezugswert und Intervall.</summary>
    private static string Zeilentext(BrauchwasserProfilDaten z)
        => z.Name + " · " + z.JahresMwh.ToString("#,##0.0", CultureInfo.CurrentCulture) + " MWh/a";

    /// <summary>Warum sich das Zapfprofil nicht öffnen lässt – sonst <c>null</c>.</summary>
    public string? ZapfprofilSperre =>
        Daten is null ? WindowsFormsApplication1.MyResource.Resource.GBW_OHNE_GABEN
        : Daten.Steckbrief?.Zapfprofil != true ? WindowsFormsApplication1.MyResource.Resource.GBW_SPERRE_MONATSPROFIL
        : Gaben?.ZapfprofilOeffnen is null ? (!string.IsNullOrEmpty(Daten.ZapfprofilSperre) ? Daten.ZapfprofilSperre : WindowsFormsApplication1.MyResource.Resource.GBW_SPERRE_VERWALTEN)
        : Lesemodus ? WindowsFormsApplication1.MyResource.Resource.GBW_OHNE_GABEN : null;

    /// <summary>Warum die Verwaltung der Profile nicht geht.</summary>
    private string? VerwaltenSperre => Gaben?.ProfileVerwalten.HasDelegate != true || Lesemodus
        ? WindowsFormsApplication1.MyResource.Resource.GBW_SPERRE_VERWALTEN : null;

    // ------------------------------------------------------------------
    // Die Konfiguration – Zirkulation, Desinfektion
    // ------------------------------------------------------------------

    public string? KonfigSperre => Daten is null ? WindowsFormsApplication1.MyResource.Resource.GBW_OHNE_GABEN : null;
    /// <summary>
    /// OhneBrauchwasser is true only when Daten exists, has no profiles, and its Steckbrief is not
    /// a Zapfprofil. While Daten is null this property is therefore true.
    /// </summary>
    public bool WirktBrauchwasser => !OhneBrauchwasser;
    /// <summary>
    /// A missing Daten or Steckbrief yields false.
    /// </summary>
    public bool WirktZapfprofil => Daten?.Steckbrief?.Zapfprofil ?? false;

    /// <summary>
    /// KonfigSperre is non-null only while Daten is null, so this property means the data is
    /// readable and Lesemodus is off. It gates Setzen, every Zahlenfeld Aktiv parameter and the
    /// disabled state of the disinfection checkbox.
    /// </summary>
    private bool KonfigAktiv => KonfigSperre is null && !Lesemodus;

    /// <summary>Warum sich das Kopieren der Ferien nicht umschalten lässt – sonst <c>null</c>.</summary>
    public string? FerienSperre => Daten is null || Lesemodus ? WindowsFormsApplication1.MyResource.Resource.GBW_OHNE_GABEN
        : Daten.Steckbrief?.Zapfprofil != true ? WindowsFormsApplication1.MyResource.Resource.GBW_SPERRE_MONATSPROFIL
        : Gaben?.FerienKopierbar != true ? Gaben?.FerienSperrgrund ?? WindowsFormsApplication1.MyResource.Resource.GBW_SPERRE_FERIEN_KOPIEREN : null;

    /// <summary>
    /// The circulation fields follow KonfigAktiv alone.
    /// </summary>
    private bool ZirkulationAktiv => KonfigAktiv;
    /// <summary>
    /// The disinfection fields also need the checkbox to be on. Unticking it greys out interval,
    /// hour, target and volume, but their values stay in K.
    /// </summary>
    private bool DesinfektionAktiv => KonfigAktiv && K.DesinfektionAktiv;

    /// <summary>
    /// Returns "true" for a reason and null otherwise. Blazor omits an attribute whose value is
    /// null, so an unblocked button carries no aria-disabled at all. Blocked buttons stay
    /// clickable; the handlers refuse the action and show the reason.
    /// </summary>
    private static string? Aria(string? grund) => grund is null ? null : "true";
    /// <summary>
    /// Math.Round uses banker's rounding by default. So 2.5 becomes 2, 3.5 becomes 4 and 7.4
    /// becomes 7. A null value stays null, so clearing the field clears the stored value.
    /// </summary>
    private static int? Ganz(double? w) => w is null ? null : (int)Math.Round(w.Value);

    /// <summary>Eine Zahl als Rendertext – in der Punktschreibweise, ohne Tausendertrenner.</summary>
    private static string F(double x) => x.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture);

    // ------------------------------------------------------------------
    // Die Schritte und sein Weiter
    // ------------------------------------------------------------------

    /// <summary>Schritt 4 ist dieser Bereich selbst – ihn meldet die Leiste nicht weiter.</summary>
    private Task Schritt(int n) => n == 4 ? Task.CompletedTask : SchrittGewaehlt.InvokeAsync(n);

    /// <summary>
    /// One status line shared by the Ferien, Verwalten and Zapfprofil actions. Each sets it to a
    /// reason or clears it, and an empty value renders nothing. Configuration edits and profile
    /// selection leave it unchanged.
    /// </summary>
    private string _meldung = "";

    /// <summary>
    /// Parses with the invariant culture, matching the option values written at the select.
    /// Unparsable or null input sets null, which makes Gewaehlt fall back to the first profile. The
    /// selection changes only Bezugstext, Jahrestext and the select itself, not the configuration.
    /// </summary>
    private void ProfilGewaehlt(ChangeEventArgs e)
        => _gewaehlt = int.TryParse(e.Value?.ToString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int z) ? z : null;

    /// <summary>Die Konfiguration neu setzen – nur, solange sie bearbeitbar ist.</summary>
    private void Setzen(BrauchwasserKonfigDaten neu)
    {
        // The fields and the checkbox are already inactive when editing is not allowed. This guard
        // also drops any change callback that arrives anyway.
        if (!KonfigAktiv) { return; }
        // Replaces the whole object in the working state. Because Kurzzeile prefers
        // gaben.Arbeit.Konfig, the summary line reflects this change.
        A.Konfig = neu;
    }

    /// <summary>
    /// A checkbox change delivers a bool in e.Value. Any other value is treated as false, which
    /// switches disinfection off.
    /// </summary>
    private void DesinfektionUmschalten(ChangeEventArgs e)
        => Setzen(K with { DesinfektionAktiv = e.Value is bool b && b });

    /// <summary>
    /// FerienSperre checks in order. A null Daten or Lesemodus gives GBW_OHNE_GABEN, and a missing
    /// Zapfprofil gives GBW_SPERRE_MONATSPROFIL. When Gaben.FerienKopierbar is not true, it gives
    /// Gaben.FerienSperrgrund or else GBW_SPERRE_FERIEN_KOPIEREN.
    /// </summary>
    private void FerienGewaehlt()
    {
        if (FerienSperre is string s)
        {
            _meldung = s;
            return;
        }

        _meldung = "";
        // Flips the stored flag. It matches the browser's own checkbox toggle only because the
        // default click is suppressed solely while FerienSperre is set.
        A.FerienKopieren = !A.FerienKopieren;
    }

    private async Task Verwalten()
    {
        // VerwaltenSperre is set when Gaben is null, when ProfileVerwalten has no delegate, or
        // when Lesemodus is on.
        if (VerwaltenSperre is string s)
        {
            _meldung = s;
            return;
        }

        _meldung = "";
        // Reaching this line means VerwaltenSperre was null, which requires Gaben.ProfileVerwalten
        // to have a delegate, so Gaben is not null here. Nothing is reread afterwards in this
        // method.
        await Gaben.ProfileVerwalten.InvokeAsync();
    }

    /// <summary>Die Oeffnung aus dem Werk – ihre Gaben, die der Dialog einbettet.</summary>
    private ZapfprofilOeffnung? _zapf;

    /// <summary>Den Dialog des Zapfprofils öffnen.</summary>
    private void Zapfprofil(string? anker)
    {
        // ZapfprofilSperre checks in order: no Daten, no Zapfprofil, no ZapfprofilOeffnen
        // delegate, then Lesemodus. For the missing delegate it prefers a non-empty
        // Daten.ZapfprofilSperre over GBW_SPERRE_VERWALTEN.
        if (ZapfprofilSperre is string s)
        {
            _meldung = s;
            return;
        }

        _meldung = "";
        // A null anchor becomes "" for the main button, while the calendar button passes
        // ANKER_KALENDER. The check above guarantees that Gaben and ZapfprofilOeffnen are set.
        ZapfprofilOeffnung o = Gaben.ZapfprofilOeffnen(anker ?? "");
        // An opening without Gaben is refused, and its Grund is shown in the status line. _zapf
        // stays unchanged in that case.
        if (o.Gaben is null)
        {
            _meldung = o.Grund;
            return;
        }
        // Storing the opening makes the overlay's Offen parameter true on the next render.
        _zapf = o;
    }

    private void ZapfprofilGeschlossen(ZapfprofilErgebnisDaten? ergebnis)
    {
        // _zapf is cleared before anything else, so the overlay closes whether the result is kept,
        // discarded or rejected.
        ZapfprofilOeffnung? o = _zapf;
        _zapf = null;
        // A null result comes from the overlay's own close action and discards everything. An
        // opening without Uebernehmen also ignores the result.
        if (ergebnis is null || o?.Uebernehmen is null)
        {
            return;
        }

        // Uebernehmen returns an error text. Null or empty counts as success, and the status line
        // is cleared.
        string fehler = o.Uebernehmen(ergebnis) ?? "";
        _meldung = fehler;
        if (fehler.Length == 0)
        {
            // The data is reread only after a successful Uebernehmen, so the next Lesen call shows
            // the applied Zapfprofil.
            Gaben?.Neulesen?.Invoke();
        }
    }

    // ------------------------------------------------------------------
    // Die Oberfläche
    // ------------------------------------------------------------------

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed constants in source order, because Blazor diffs render frames
        // by them. Loop bodies reuse the same numbers on every pass. New markup needs numbers that
        // no other frame in this method uses.
        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", "epos-gbb epos-gebg-brauchwasser");
        builder.AddAttribute(2, "data-bereich", "nutzung");
        builder.AddAttribute(3, "data-unteransicht", "brauchwasser");
        builder.AddAttribute(4, "aria-label", WindowsFormsApplication1.MyResource.Resource.GBW_TITEL);

        // Kopf und Leiste nur im Gebäudebereich
        if (!Projektebene)
        {
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "epos-gebg-brauchwasser-kopf");
            builder.OpenElement(7, "h2");
            builder.AddAttribute(8, "class", "epos-gbb-titel");
            builder.AddContent(9, WindowsFormsApplication1.MyResource.Resource.GBW_TITEL);
            builder.CloseElement();
            builder.AddMarkupContent(10, "\r\n            ");
            builder.OpenElement(11, "span");
            builder.AddAttribute(12, "class", "epos-gebg-brauchwasser-zusatz");
            builder.AddContent(13, WindowsFormsApplication1.MyResource.Resource.GBW_ZUSATZ);
            builder.CloseElement();
            builder.CloseElement();

            // Aktiv 4 marks this area within the four steps. Choices go through Schritt, which
            // forwards every step except 4.
            builder.OpenComponent<Schrittleiste>(14);
            builder.AddComponentParameter(15, "Schritte", Schrittliste);
            builder.AddComponentParameter(16, "Aktiv", 4);
            builder.AddComponentParameter(17, "AktivChanged", EventCallback.Factory.Create<int>(this, Schritt));
            builder.AddComponentParameter(18, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.GBW_SCHRITT_4);
            builder.AddComponentParameter(19, "Klasse", "epos-gebg-brauchwasser-schritte");
            builder.AddComponentParameter(20, "WeiterText", WindowsFormsApplication1.MyResource.Resource.GBW_WEITER_ANLAGE);
            // Wraps the resolved WeiterRueckruf for the Schrittleiste; with no source set, the
            // button does nothing.
            builder.AddComponentParameter(21, "Weiter", EventCallback.Factory.Create(this, WeiterRueckruf));
            builder.CloseComponent();
        }

        // Rendered as a status role, so the text of a refused action or a failed Uebernehmen is
        // announced.
        if (!string.IsNullOrEmpty(_meldung))
        {
            builder.OpenElement(22, "p");
            builder.AddAttribute(23, "class", "epos-leisezeile epos-gebg-brauchwasser-meldung");
            builder.AddAttribute(24, "role", "status");
            builder.AddContent(25, _meldung);
            builder.CloseElement();
        }

        // Without data only a placeholder line is rendered. The overlay below is still emitted,
        // though it stays closed because _zapf cannot be set without Daten.
        if (Daten is null)
        {
            builder.OpenElement(26, "p");
            builder.AddAttribute(27, "class", "epos-leisezeile epos-gebg-brauchwasser-ohne");
            builder.AddContent(28, WindowsFormsApplication1.MyResource.Resource.GBW_OHNE_GABEN);
            builder.CloseElement();
        }
        else
        {
            // Local copies taken once per render, because Daten and Gewaehlt call Lesen again on
            // every access.
            BrauchwasserSteckbriefDaten? steckbrief = Daten.Steckbrief;
            BrauchwasserProfilDaten? gewaehlt = Gewaehlt;

            // Die Karte der Profile
            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "epos-gebg-brauchwasser-karte");
            builder.AddAttribute(31, "data-karte", "profile");

            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "class", "epos-gebg-brauchwasser-kk");
            builder.OpenElement(34, "h3");
            builder.AddAttribute(35, "class", "epos-gebg-brauchwasser-kt");
            builder.AddContent(36, WindowsFormsApplication1.MyResource.Resource.GBW_KARTE_PROFILE);
            builder.CloseElement();
            builder.AddMarkupContent(37, "\r\n                ");
            builder.OpenElement(38, "span");
            builder.AddAttribute(39, "class", "epos-gebg-brauchwasser-marke");
            builder.AddContent(40, WindowsFormsApplication1.MyResource.Resource.GBW_MARKE_PROJEKTWEIT);
            builder.CloseElement();
            builder.AddMarkupContent(41, "\r\n                ");
            builder.OpenElement(42, "span");
            builder.AddAttribute(43, "class", "epos-gebg-brauchwasser-leise");
            builder.AddContent(44, WindowsFormsApplication1.MyResource.Resource.GBW_KARTE_PROFILE_LEISE);
            builder.CloseElement();
            builder.AddMarkupContent(45, "\r\n                <span class=\"epos-gebg-brauchwasser-fueller\"></span>\r\n                ");
            builder.OpenElement(46, "button");
            builder.AddAttribute(47, "type", "button");
            builder.AddAttribute(48, "class", "epos-knopf");
            builder.AddAttribute(49, "data-knopf", "verwalten");
            // Carries the reason as a title and aria-disabled. Verwalten itself refuses the click
            // while VerwaltenSperre is set.
            builder.AddAttribute(50, "aria-disabled", Aria(VerwaltenSperre));
            builder.AddAttribute(51, "title", VerwaltenSperre);
            builder.AddAttribute(52, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Verwalten));
            builder.AddContent(53, WindowsFormsApplication1.MyResource.Resource.GBW_BTN_VERWALTEN);
            builder.CloseElement();
            builder.AddMarkupContent(54, "\r\n                ");
            builder.OpenElement(55, "button");
            builder.AddAttribute(56, "type", "button");
            builder.AddAttribute(57, "class", "epos-knopf");
            builder.AddAttribute(58, "data-knopf", "zapfprofil");
            // Opens the Zapfprofil without an anchor. It shares ZapfprofilSperre with the calendar
            // button further down.
            builder.AddAttribute(59, "aria-disabled", Aria(ZapfprofilSperre));
            builder.AddAttribute(60, "title", ZapfprofilSperre);
            builder.AddAttribute(61, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Zapfprofil(null)));
            builder.AddContent(62, WindowsFormsApplication1.MyResource.Resource.GBW_BTN_ZAPFPROFIL);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(63, "\r\n            ");

            builder.OpenElement(64, "div");
            builder.AddAttribute(65, "class", "epos-gebg-brauchwasser-ki");

            // Links: die Profile und ihre Werte
            builder.OpenElement(66, "div");
            builder.AddAttribute(67, "class", "epos-gebg-brauchwasser-links");
            // With neither profiles nor a Zapfprofil, the sum, select and values are replaced by
            // an anlegen button that runs the same Verwalten path and Sperre.
            if (OhneBrauchwasser)
            {
                builder.OpenElement(68, "p");
                builder.AddAttribute(69, "class", "epos-gebg-brauchwasser-leer");
                builder.OpenElement(70, "span");
                builder.AddContent(71, WindowsFormsApplication1.MyResource.Resource.GBW_LEER);
                builder.AddMarkupContent(72, " – ");
                builder.CloseElement();
                builder.AddMarkupContent(73, "\r\n                            ");
                builder.OpenElement(74, "button");
                builder.AddAttribute(75, "type", "button");
                builder.AddAttribute(76, "class", "epos-knopf");
                builder.AddAttribute(77, "data-knopf", "anlegen");
                builder.AddAttribute(78, "aria-disabled", Aria(VerwaltenSperre));
                builder.AddAttribute(79, "title", VerwaltenSperre);
                builder.AddAttribute(80, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Verwalten));
                builder.AddContent(81, WindowsFormsApplication1.MyResource.Resource.GBW_BTN_ANLEGEN);
                builder.CloseElement();
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(82, "p");
                builder.AddAttribute(83, "class", "epos-gebg-brauchwasser-summe");
                // Summenzeile formats the profile count and the JahresMwh sum with "#,##0.0" under
                // the current culture. It is empty only when Daten is null.
                builder.AddContent(84, Summenzeile);
                builder.CloseElement();

                // The select appears only when there are profiles. A Zapfprofil-only plant still
                // shows the values below, taken from its Steckbrief.
                if (Daten.Profile.Count > 0)
                {
                    builder.OpenElement(85, "label");
                    builder.AddAttribute(86, "class", "epos-gebg-brauchwasser-f");
                    builder.OpenElement(87, "span");
                    builder.AddAttribute(88, "class", "epos-gebg-brauchwasser-l");
                    builder.AddContent(89, WindowsFormsApplication1.MyResource.Resource.GBW_LBL_PROFIL);
                    builder.CloseElement();
                    builder.AddMarkupContent(90, "\r\n                                ");
                    builder.OpenElement(91, "select");
                    builder.AddAttribute(92, "class", "epos-eingabe");
                    // Gewaehlt cannot be null here because the list is non-empty. Its id is
                    // written with the invariant culture so ProfilGewaehlt can parse it back.
                    builder.AddAttribute(93, "value", gewaehlt?.IdZ.ToString(CultureInfo.InvariantCulture));
                    builder.AddAttribute(94, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, ProfilGewaehlt));
                    // Every option reuses sequence numbers 95 to 97, which is how Blazor expects
                    // loop content to be numbered.
                    foreach (BrauchwasserProfilDaten profil in Daten.Profile)
                    {
                        builder.OpenElement(95, "option");
                        builder.AddAttribute(96, "value", profil.IdZ.ToString(CultureInfo.InvariantCulture));
                        builder.AddContent(97, Zeilentext(profil));
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.OpenElement(98, "dl");
                builder.AddAttribute(99, "class", "epos-gebg-brauchwasser-werte");
                builder.OpenElement(100, "div");
                builder.OpenElement(101, "dt");
                builder.AddContent(102, WindowsFormsApplication1.MyResource.Resource.GBW_LBL_BEZUG);
                builder.CloseElement();
                builder.AddMarkupContent(103, "\r\n                                ");
                builder.OpenElement(104, "dd");
                builder.AddAttribute(105, "data-wert", "bezug");
                // Bezugstext prefers a non-empty Bezugsgroesse of a Zapfprofil Steckbrief, then
                // the selected profile's Eingabeart, else "".
                builder.AddContent(106, Bezugstext);
                builder.AddContent(107, " ");
                builder.OpenElement(108, "span");
                builder.AddAttribute(109, "class", "epos-gebg-brauchwasser-marke epos-gebg-brauchwasser-marke--leise");
                builder.AddContent(110, WindowsFormsApplication1.MyResource.Resource.GBW_MARKE_PROJEKT);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(111, "\r\n                            ");
                builder.OpenElement(112, "div");
                builder.OpenElement(113, "dt");
                builder.AddContent(114, WindowsFormsApplication1.MyResource.Resource.GBW_LBL_JAHR);
                builder.CloseElement();
                builder.AddMarkupContent(115, "\r\n                                ");
                builder.OpenElement(116, "dd");
                builder.AddAttribute(117, "data-wert", "jahr");
                // Jahrestext prefers the Zapfprofil's JahresMwh, else the selected profile's
                // value, else "". Example: 8.04 renders as "8.0 MWh/a" under en-US.
                builder.AddContent(118, Jahrestext);
                builder.AddContent(119, " ");
                builder.OpenElement(120, "span");
                builder.AddAttribute(121, "class", "epos-gebg-brauchwasser-marke epos-gebg-brauchwasser-marke--leise");
                builder.AddContent(122, WindowsFormsApplication1.MyResource.Resource.GBW_MARKE_BERECHNET);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(123, "\r\n                            ");
                builder.OpenElement(124, "div");
                builder.AddAttribute(125, "class", "epos-gebg-brauchwasser-weg");
                builder.OpenElement(126, "dt");
                builder.AddContent(127, WindowsFormsApplication1.MyResource.Resource.GBW_LBL_WEG);
                builder.CloseElement();
                builder.OpenElement(128, "dd");
                builder.AddAttribute(129, "data-wert", "weg");
                // Shown even without a Zapfprofil; a missing Steckbrief gives an empty value.
                builder.AddContent(130, steckbrief?.Weg ?? "");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(131, "div");
                builder.AddAttribute(132, "class", "epos-gebg-brauchwasser-zapfwahl");
                builder.AddAttribute(133, "data-zapfwahl", "kalender");
                // The GBW_HINWEIS_FEIERTAGE note appears only for a Zapfprofil, while the Ferien
                // checkbox below is always rendered.
                if (steckbrief?.Zapfprofil == true)
                {
                    builder.OpenElement(134, "p");
                    builder.AddAttribute(135, "class", "epos-leisezeile epos-gebg-brauchwasser-breit");
                    builder.AddAttribute(136, "data-hinweis", "feiertage");
                    builder.AddContent(137, WindowsFormsApplication1.MyResource.Resource.GBW_HINWEIS_FEIERTAGE);
                    builder.CloseElement();
                }
                builder.OpenElement(138, "label");
                builder.AddAttribute(139, "class", "epos-gebg-brauchwasser-schalter epos-gebg-brauchwasser-breit");
                // The title carries the FerienSperre reason; Blazor leaves the title attribute out
                // when it is null.
                builder.AddAttribute(140, "title", FerienSperre);
                builder.OpenElement(141, "input");
                builder.AddAttribute(142, "type", "checkbox");
                builder.AddAttribute(143, "data-pruefanker", "nutzung.brauchwasser.ferien_kopieren");
                // A bool attribute value of false makes Blazor omit checked, so the box reflects
                // A.FerienKopieren after each render.
                builder.AddAttribute(144, "checked", A.FerienKopieren);
                builder.AddAttribute(145, "aria-disabled", Aria(FerienSperre));
                builder.AddAttribute(146, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, FerienGewaehlt));
                // While blocked, the browser's default click is suppressed, so the checkbox does
                // not flip while the flag stays unchanged. FerienGewaehlt then only shows the
                // reason. The condition is fixed at render time.
                builder.AddEventPreventDefaultAttribute(147, "onclick", FerienSperre is not null);
                builder.CloseElement();
                builder.AddMarkupContent(148, "\r\n                                ");
                builder.AddContent(149, WindowsFormsApplication1.MyResource.Resource.GBW_LBL_FERIEN_KOPIEREN);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(150, "\r\n                        ");
                builder.OpenElement(151, "p");
                builder.AddAttribute(152, "class", "epos-gebg-brauchwasser-erklaer");
                builder.AddContent(153, Projektebene
                    ? WindowsFormsApplication1.MyResource.Resource.GBW_ERKLAER_PROFIL_PROJEKT
                    : WindowsFormsApplication1.MyResource.Resource.GBW_ERKLAER_PROFIL);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(154, "\r\n\r\n                ");

            // Rechts: die Konfiguration
            builder.OpenElement(155, "div");
            builder.AddAttribute(156, "class", "epos-gebg-brauchwasser-karte epos-gebg-brauchwasser-karte--hell");
            builder.AddAttribute(157, "data-karte", "konfig");
            builder.OpenElement(158, "div");
            builder.AddAttribute(159, "class", "epos-gebg-brauchwasser-hk");
            builder.OpenElement(160, "h3");
            builder.AddAttribute(161, "class", "epos-gebg-brauchwasser-kt");
            builder.AddContent(162, WindowsFormsApplication1.MyResource.Resource.GBW_KARTE_KONFIG);
            builder.CloseElement();
            builder.AddMarkupContent(163, "\r\n                        ");
            builder.OpenElement(164, "span");
            builder.AddAttribute(165, "class", "epos-gebg-brauchwasser-marke");
            builder.AddContent(166, WindowsFormsApplication1.MyResource.Resource.GBW_MARKE_PROJEKTWEIT);
            builder.CloseElement();
            builder.CloseElement();

            if (KonfigSperre is not null)
            {
                builder.OpenElement(167, "p");
                builder.AddAttribute(168, "class", "epos-leisezeile epos-gebg-brauchwasser-sperre");
                builder.AddAttribute(169, "data-sperre", "konfig");
                builder.AddContent(170, KonfigSperre);
                builder.CloseElement();
            }
            else if (!WirktBrauchwasser)
            {
                builder.OpenElement(171, "p");
                builder.AddAttribute(172, "class", "epos-leisezeile epos-gebg-brauchwasser-wirktnicht");
                builder.AddAttribute(173, "data-wirktnicht", "brauchwasser");
                builder.AddContent(174, WindowsFormsApplication1.MyResource.Resource.SIMKONF_PE_WIRKT_BRAUCHWASSER);
                builder.CloseElement();
            }

            builder.OpenElement(175, "div");
            builder.AddAttribute(176, "class", "epos-gebg-brauchwasser-felder");

            // Circulation power, passed to Zahlenfeld as 0 to 100 with two decimals. Kurzzeile
            // treats 0 or null as no circulation.
            builder.OpenComponent<Zahlenfeld>(177);
            builder.AddComponentParameter(178, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.GBW_LBL_ZIRK_LEISTUNG);
            builder.AddComponentParameter(179, "Feldname", "zirk_leistung");
            builder.AddComponentParameter(180, "Pruefanker", "nutzung.brauchwasser.zirk_leistung");
            builder.AddComponentParameter(181, "Wert", K.ZirkulationLeistungKw);
            builder.AddComponentParameter(182, "Min", (double?)0d);
            builder.AddComponentParameter(183, "Max", (double?)100d);
            builder.AddComponentParameter(184, "Nachkommastellen", (int?)2);
            builder.AddComponentParameter(185, "Aktiv", ZirkulationAktiv);
            builder.AddComponentParameter(186, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Setzen(K with { ZirkulationLeistungKw = w })));
            builder.CloseComponent();
            builder.AddMarkupContent(187, "\r\n                        ");

            // Run time per day, passed as 0 to 24 with one decimal. Kurzzeile shows a null value
            // as 24.
            builder.OpenComponent<Zahlenfeld>(188);
            builder.AddComponentParameter(189, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.GBW_LBL_ZIRK_LAUFZEIT);
            builder.AddComponentParameter(190, "Feldname", "zirk_laufzeit");
            builder.AddComponentParameter(191, "Pruefanker", "nutzung.brauchwasser.zirk_laufzeit");
            builder.AddComponentParameter(192, "Wert", K.ZirkulationLaufzeitHd);
            builder.AddComponentParameter(193, "Min", (double?)0d);
            builder.AddComponentParameter(194, "Max", (double?)24d);
            builder.AddComponentParameter(195, "Nachkommastellen", (int?)1);
            builder.AddComponentParameter(196, "Aktiv", ZirkulationAktiv);
            builder.AddComponentParameter(197, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Setzen(K with { ZirkulationLaufzeitHd = w })));
            builder.CloseComponent();

            // Appears only when the plant has a Zapfprofil.
            if (WirktBrauchwasser && WirktZapfprofil && KonfigSperre is null)
            {
                builder.OpenElement(198, "p");
                builder.AddAttribute(199, "class", "epos-leisezeile epos-gebg-brauchwasser-wirktnicht epos-gebg-brauchwasser-breit");
                builder.AddAttribute(200, "data-wirktnicht", "zapfprofil");
                builder.AddContent(201, WindowsFormsApplication1.MyResource.Resource.SIMKONF_PE_WIRKT_ZAPFPROFIL);
                builder.CloseElement();
            }

            builder.OpenElement(202, "label");
            builder.AddAttribute(203, "class", "epos-gebg-brauchwasser-schalter epos-gebg-brauchwasser-breit");
            builder.OpenElement(204, "input");
            builder.AddAttribute(205, "type", "checkbox");
            builder.AddAttribute(206, "data-pruefanker", "nutzung.brauchwasser.desinfektion");
            builder.AddAttribute(207, "checked", K.DesinfektionAktiv);
            // Uses a real disabled attribute, unlike the aria-disabled buttons, so the browser
            // itself blocks clicks. Blazor omits the attribute while it is false.
            builder.AddAttribute(208, "disabled", !KonfigAktiv);
            builder.AddAttribute(209, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, DesinfektionUmschalten));
            builder.CloseElement();
            builder.AddMarkupContent(210, "\r\n                            ");
            builder.AddContent(211, WindowsFormsApplication1.MyResource.Resource.GBW_LBL_DESINFEKTION);
            builder.CloseElement();
            builder.AddMarkupContent(212, "\r\n                        ");

            // Interval in days, passed as 1 to 31 without decimals. Ganz rounds the value before
            // storing it as a whole number.
            double? intervall = K.DesinfektionIntervallTage;
            builder.OpenComponent<Zahlenfeld>(213);
            builder.AddComponentParameter(214, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.GBW_LBL_INTERVALL);
            builder.AddComponentParameter(215, "Feldname", "intervall");
            builder.AddComponentParameter(216, "Pruefanker", "nutzung.brauchwasser.intervall");
            builder.AddComponentParameter(217, "Wert", intervall);
            builder.AddComponentParameter(218, "Min", (double?)1d);
            builder.AddComponentParameter(219, "Max", (double?)31d);
            builder.AddComponentParameter(220, "Nachkommastellen", (int?)0);
            builder.AddComponentParameter(221, "Aktiv", DesinfektionAktiv);
            builder.AddComponentParameter(222, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Setzen(K with { DesinfektionIntervallTage = Ganz(w) })));
            builder.CloseComponent();
            builder.AddMarkupContent(223, "\r\n                        ");

            // Hour of day, passed as 0 to 23. Ganz rounds it like the interval.
            double? stunde = K.DesinfektionStunde;
            builder.OpenComponent<Zahlenfeld>(224);
            builder.AddComponentParameter(225, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.GBW_LBL_STUNDE);
            builder.AddComponentParameter(226, "Feldname", "stunde");
            builder.AddComponentParameter(227, "Pruefanker", "nutzung.brauchwasser.stunde");
            builder.AddComponentParameter(228, "Wert", stunde);
            builder.AddComponentParameter(229, "Min", (double?)0d);
            builder.AddComponentParameter(230, "Max", (double?)23d);
            builder.AddComponentParameter(231, "Nachkommastellen", (int?)0);
            builder.AddComponentParameter(232, "Aktiv", DesinfektionAktiv);
            builder.AddComponentParameter(233, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Setzen(K with { DesinfektionStunde = Ganz(w) })));
            builder.CloseComponent();
            builder.AddMarkupContent(234, "\r\n                        ");

            // Target temperature, passed as 55 to 90. It is stored as the double it arrives as,
            // without Ganz.
            builder.OpenComponent<Zahlenfeld>(235);
            builder.AddComponentParameter(236, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.GBW_LBL_ZIEL);
            builder.AddComponentParameter(237, "Feldname", "ziel");
            builder.AddComponentParameter(238, "Pruefanker", "nutzung.brauchwasser.ziel");
            builder.AddComponentParameter(239, "Wert", K.DesinfektionZielC);
            builder.AddComponentParameter(240, "Min", (double?)55d);
            builder.AddComponentParameter(241, "Max", (double?)90d);
            builder.AddComponentParameter(242, "Nachkommastellen", (int?)0);
            builder.AddComponentParameter(243, "Aktiv", DesinfektionAktiv);
            builder.AddComponentParameter(244, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Setzen(K with { DesinfektionZielC = w })));
            builder.CloseComponent();
            builder.AddMarkupContent(245, "\r\n                        ");

            // Volume, passed as 0 to 100000 with a placeholder. No Nachkommastellen parameter is
            // given here.
            builder.OpenComponent<Zahlenfeld>(246);
            builder.AddComponentParameter(247, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.GBW_LBL_VOLUMEN);
            builder.AddComponentParameter(248, "Feldname", "volumen");
            builder.AddComponentParameter(249, "Pruefanker", "nutzung.brauchwasser.volumen");
            builder.AddComponentParameter(250, "Wert", K.DesinfektionVolumenL);
            builder.AddComponentParameter(251, "Min", (double?)0d);
            builder.AddComponentParameter(252, "Max", (double?)100000d);
            builder.AddComponentParameter(253, "Platzhalter", WindowsFormsApplication1.MyResource.Resource.SIMKONF_DESINF_VOLUMEN_LEER);
            builder.AddComponentParameter(254, "Aktiv", DesinfektionAktiv);
            builder.AddComponentParameter(255, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Setzen(K with { DesinfektionVolumenL = w })));
            builder.CloseComponent();
            builder.AddMarkupContent(256, "\r\n                        ");

            builder.OpenElement(257, "p");
            builder.AddAttribute(258, "class", "epos-leisezeile epos-gebg-brauchwasser-herleitung epos-gebg-brauchwasser-breit");
            builder.AddAttribute(259, "data-herleitung", "desinfektion");
            builder.AddContent(260, WindowsFormsApplication1.MyResource.Resource.SIMKONF_HRL_DESINFEKTION);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(261, "\r\n                    ");
            builder.OpenElement(262, "p");
            builder.AddAttribute(263, "class", "epos-gebg-brauchwasser-erklaer");
            builder.AddContent(264, Projektebene
                ? WindowsFormsApplication1.MyResource.Resource.GBW_ERKLAER_KONFIG_PROJEKT
                : WindowsFormsApplication1.MyResource.Resource.GBW_ERKLAER_KONFIG);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Das Paar aus Tagesgang und Kalender
            builder.OpenElement(265, "div");
            builder.AddAttribute(266, "class", "epos-gebg-brauchwasser-paar");

            builder.OpenElement(267, "div");
            builder.AddAttribute(268, "class", "epos-gebg-brauchwasser-karte epos-gebg-brauchwasser-karte--hell");
            builder.AddAttribute(269, "data-karte", "tagesgang");
            builder.OpenElement(270, "div");
            builder.AddAttribute(271, "class", "epos-gebg-brauchwasser-hk");
            builder.OpenElement(272, "h3");
            builder.AddAttribute(273, "class", "epos-gebg-brauchwasser-kt");
            builder.AddContent(274, WindowsFormsApplication1.MyResource.Resource.GBW_KARTE_TAGESGANG);
            builder.CloseElement();
            builder.AddMarkupContent(275, "\r\n                    ");
            builder.OpenElement(276, "span");
            builder.AddAttribute(277, "class", "epos-gebg-brauchwasser-marke");
            builder.AddContent(278, WindowsFormsApplication1.MyResource.Resource.GBW_MARKE_PROJEKTWEIT);
            builder.CloseElement();
            builder.AddMarkupContent(279, "\r\n                    ");
            builder.OpenElement(280, "span");
            builder.AddAttribute(281, "class", "epos-gebg-brauchwasser-leise");
            builder.AddContent(282, WindowsFormsApplication1.MyResource.Resource.GBW_TAGESGANG_LEISE);
            builder.CloseElement();
            builder.CloseElement();

            // Without a Zapfprofil, the chart is replaced by GBW_TAGESGANG_LEER.
            if (steckbrief?.Zapfprofil != true)
            {
                builder.OpenElement(283, "p");
                builder.AddAttribute(284, "class", "epos-leisezeile epos-gebg-brauchwasser-leer");
                builder.AddAttribute(285, "data-leer", "tagesgang");
                builder.AddContent(286, WindowsFormsApplication1.MyResource.Resource.GBW_TAGESGANG_LEER);
                builder.CloseElement();
            }
            else
            {
                // A Zapfprofil with no hourly values shows its Grund text instead of a chart.
                double[]? werktag = steckbrief.WerktagKw;
                if (werktag is { Length: > 0 })
                {
                    // The floor of 1e-9 keeps the division defined when every value is 0, and then
                    // all bars get height 0. Example: a peak of 4 kW sets the scale.
                    double hoechst = Math.Max(werktag.Max(), 1e-9);
                    builder.OpenElement(287, "svg");
                    builder.AddAttribute(288, "class", "epos-gebg-brauchwasser-bild");
                    builder.AddAttribute(289, "viewBox", "0 0 560 150");
                    builder.AddAttribute(290, "role", "img");
                    builder.AddAttribute(291, "aria-label", WindowsFormsApplication1.MyResource.Resource.GBW_TAGESGANG_BILD);
                    // The axis sits at y 135, the same baseline from which each bar's y is
                    // measured.
                    builder.AddMarkupContent(292, "<line x1=\"30\" y1=\"135\" x2=\"552\" y2=\"135\" class=\"epos-gebg-brauchwasser-achse\"></line>\r\n                        ");
                    builder.AddMarkupContent(293, "<text x=\"8\" y=\"14\" class=\"epos-gebg-brauchwasser-beschr\">kW</text>\r\n                        ");
                    builder.AddMarkupContent(294, "<text x=\"30\" y=\"148\" class=\"epos-gebg-brauchwasser-beschr\">0</text>\r\n                        ");
                    builder.AddMarkupContent(295, "<text x=\"285\" y=\"148\" class=\"epos-gebg-brauchwasser-beschr\">12</text>\r\n                        ");
                    builder.AddMarkupContent(296, "<text x=\"538\" y=\"148\" class=\"epos-gebg-brauchwasser-beschr\">24</text>");
                    for (int stundeIndex = 0; stundeIndex < werktag.Length; stundeIndex++)
                    {
                        // Scales each value to at most 95 units, rounded to one decimal. Example:
                        // 2 kW against a 4 kW peak gives 47.5 units high, starting at y 87.5. The
                        // peak itself reaches y 40.
                        double hoehe = Math.Round(werktag[stundeIndex] / hoechst * 95d, 1);
                        // Splits 520 units across all values. Example: 24 values give about 21.67
                        // units per slot, so the bar at index 5 starts at x "140.3" and is "18.7"
                        // wide after the 3-unit gap.
                        double breite = 520d / werktag.Length;
                        builder.OpenElement(297, "rect");
                        builder.AddAttribute(298, "class", "epos-gebg-brauchwasser-saeule");
                        // F formats with the invariant culture and "0.#", so SVG coordinates
                        // always use a decimal point, never a comma.
                        builder.AddAttribute(299, "x", F(32d + stundeIndex * breite));
                        builder.AddAttribute(300, "y", F(135d - hoehe));
                        builder.AddAttribute(301, "width", F(breite - 3d));
                        builder.AddAttribute(302, "height", F(hoehe));
                        builder.CloseElement();
                    }
                    builder.OpenElement(303, "text");
                    builder.AddAttribute(304, "x", "300");
                    builder.AddAttribute(305, "y", "28");
                    builder.AddAttribute(306, "text-anchor", "middle");
                    builder.AddAttribute(307, "class", "epos-gebg-brauchwasser-bildzeile");
                    // Caption text from the Steckbrief, centred above the bars.
                    builder.AddContent(308, steckbrief.Tagesgangzeile);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                else
                {
                    // Reached when the Zapfprofil has an empty or null WerktagKw.
                    builder.OpenElement(309, "p");
                    builder.AddAttribute(310, "class", "epos-leisezeile epos-gebg-brauchwasser-leer");
                    builder.AddAttribute(311, "data-leer", "grund");
                    builder.AddContent(312, steckbrief.Grund);
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.AddMarkupContent(313, "\r\n\r\n            ");

            builder.OpenElement(314, "div");
            builder.AddAttribute(315, "class", "epos-gebg-brauchwasser-karte epos-gebg-brauchwasser-karte--hell");
            builder.AddAttribute(316, "data-karte", "kalender");
            builder.OpenElement(317, "div");
            builder.AddAttribute(318, "class", "epos-gebg-brauchwasser-hk");
            builder.OpenElement(319, "h3");
            builder.AddAttribute(320, "class", "epos-gebg-brauchwasser-kt");
            builder.AddContent(321, WindowsFormsApplication1.MyResource.Resource.GBW_KARTE_KALENDER);
            builder.CloseElement();
            builder.AddMarkupContent(322, "\r\n                    ");
            builder.OpenElement(323, "span");
            builder.AddAttribute(324, "class", "epos-gebg-brauchwasser-marke");
            builder.AddContent(325, WindowsFormsApplication1.MyResource.Resource.GBW_MARKE_PROJEKTWEIT);
            builder.CloseElement();
            builder.AddMarkupContent(326, "\r\n                    ");
            builder.OpenElement(327, "span");
            builder.AddAttribute(328, "class", "epos-gebg-brauchwasser-leise");
            builder.AddContent(329, WindowsFormsApplication1.MyResource.Resource.GBW_KALENDER_LEISE);
            builder.CloseElement();
            builder.CloseElement();

            // Without a Zapfprofil, the calendar entries are replaced by GBW_KALENDER_LEER. The
            // action buttons below are still rendered.
            if (steckbrief?.Zapfprofil != true)
            {
                builder.OpenElement(330, "p");
                builder.AddAttribute(331, "class", "epos-leisezeile epos-gebg-brauchwasser-leer");
                builder.AddAttribute(332, "data-leer", "kalender");
                builder.AddContent(333, WindowsFormsApplication1.MyResource.Resource.GBW_KALENDER_LEER);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(334, "dl");
                builder.AddAttribute(335, "class", "epos-gebg-brauchwasser-steck");
                builder.OpenElement(336, "div");
                builder.OpenElement(337, "dt");
                builder.AddContent(338, WindowsFormsApplication1.MyResource.Resource.GBW_KAL_FERIEN);
                builder.CloseElement();
                builder.OpenElement(339, "dd");
                builder.AddContent(340, steckbrief.Ferien);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(341, "\r\n                        ");
                builder.OpenElement(342, "div");
                builder.OpenElement(343, "dt");
                builder.AddContent(344, WindowsFormsApplication1.MyResource.Resource.GBW_KAL_FEIERTAGE);
                builder.CloseElement();
                builder.OpenElement(345, "dd");
                builder.AddContent(346, steckbrief.Feiertage);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(347, "\r\n                        ");
                builder.OpenElement(348, "div");
                builder.OpenElement(349, "dt");
                builder.AddContent(350, WindowsFormsApplication1.MyResource.Resource.GBW_KAL_WOCHENENDE);
                builder.CloseElement();
                builder.OpenElement(351, "dd");
                builder.AddContent(352, steckbrief.Wochenende);
                builder.CloseElement();
                builder.CloseElement();
                // Belegung is listed only when it is non-empty.
                if (!string.IsNullOrEmpty(steckbrief.Belegung))
                {
                    builder.OpenElement(353, "div");
                    builder.OpenElement(354, "dt");
                    builder.AddContent(355, WindowsFormsApplication1.MyResource.Resource.GBW_KAL_BELEGUNG);
                    builder.CloseElement();
                    builder.OpenElement(356, "dd");
                    builder.AddContent(357, steckbrief.Belegung);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.AddMarkupContent(358, "\r\n                    ");
                builder.OpenElement(359, "p");
                builder.AddAttribute(360, "class", "epos-gebg-brauchwasser-erklaer");
                builder.AddContent(361, Projektebene
                    ? WindowsFormsApplication1.MyResource.Resource.GBW_ERKLAER_KALENDER_PROJEKT
                    : WindowsFormsApplication1.MyResource.Resource.GBW_ERKLAER_KALENDER);
                builder.CloseElement();
            }

            builder.OpenElement(362, "div");
            builder.AddAttribute(363, "class", "epos-gebg-brauchwasser-aktion");
            // Opens the same dialog with the ANKER_KALENDER anchor, under the same
            // ZapfprofilSperre.
            builder.OpenElement(364, "button");
            builder.AddAttribute(365, "type", "button");
            builder.AddAttribute(366, "class", "epos-knopf");
            builder.AddAttribute(367, "data-knopf", "zapfkalender");
            builder.AddAttribute(368, "aria-disabled", Aria(ZapfprofilSperre));
            builder.AddAttribute(369, "title", ZapfprofilSperre);
            builder.AddAttribute(370, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Zapfprofil(ANKER_KALENDER)));
            builder.AddContent(371, WindowsFormsApplication1.MyResource.Resource.GBW_BTN_ZAPFKALENDER);
            builder.CloseElement();
            // Outside the project level this button forwards step 3 through Schritt, past the
            // Sperre checks.
            if (!Projektebene)
            {
                builder.OpenElement(372, "button");
                builder.AddAttribute(373, "type", "button");
                builder.AddAttribute(374, "class", "epos-knopf");
                builder.AddAttribute(375, "data-knopf", "gebaeudekalender");
                builder.AddAttribute(376, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Schritt(3)));
                builder.AddContent(377, WindowsFormsApplication1.MyResource.Resource.GBW_BTN_GEBAEUDEKALENDER);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.AddMarkupContent(378, "\r\n\r\n");

        // Der Dialog des Zapfprofils als Überlagerung
        builder.OpenComponent<Ueberlagerung>(379);
        // Open exactly while a stored opening has Gaben. ZapfprofilGeschlossen clears _zapf and so
        // closes it.
        builder.AddComponentParameter(380, "Offen", _zapf?.Gaben is not null);
        builder.AddComponentParameter(381, "Titel", WindowsFormsApplication1.MyResource.Resource.GBW_BTN_ZAPFPROFIL);
        // The overlay's own close passes no result, so nothing is applied.
        builder.AddComponentParameter(382, "Geschlossen", EventCallback.Factory.Create(this, () => ZapfprofilGeschlossen(null)));
        builder.AddComponentParameter(383, "KindInhalt", (RenderFragment)(inhalt =>
        {
            // Checked again inside the fragment, because the fragment may render after _zapf has
            // been cleared.
            if (_zapf?.Gaben is not null)
            {
                inhalt.OpenComponent<ZapfprofilDialog>(384);
                // Spreads the entries of the opening's Gaben onto the dialog. TitelAnzeigen is
                // false because the overlay already shows a Titel.
                inhalt.AddMultipleAttributes(385, _zapf.Gaben);
                inhalt.AddComponentParameter(386, "TitelAnzeigen", false);
                // The dialog reports its result here, which leads to Uebernehmen and, on success,
                // Neulesen.
                inhalt.AddComponentParameter(387, "Geschlossen",
                    EventCallback.Factory.Create<ZapfprofilErgebnisDaten>(this, ZapfprofilGeschlossen));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }
}
