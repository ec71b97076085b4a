/*
 * Drives the calendar-assignment part of the component: it renames and deletes week profiles,
 * opens an inline editor to create or change assignment rows, toggles the sizes a shared row
 * applies to, and removes rows. Each mutating action first asks Gesperrt with a lock reason and
 * returns early if it reports true. Otherwise it calls Bearbeitung and hands the resulting success
 * flag to Danach. State shared across these methods lives in _editor (the open Zeileneditor or
 * null), _gewaehlt (the highlighted row key), _einzeltageOffen and _ansicht. The editor's input
 * controls only write into the Zeileneditor object, and nothing reaches Bearbeitung until
 * Uebernehmen runs.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf;

// ===========================
// KalenderbedienungAbschnitt
// ===========================

/// <summary>
/// Bedienung der Kalenderzuordnungen einer Groesse: Wochenprofile,
/// Zeitraeume, Feiertage und Einzeltage samt der Groessen, fuer die sie gelten.
/// </summary>
public partial class KalenderbedienungAbschnitt : ComponentBase
{
    // ============
    // Woche
    // ============

    private async Task WocheUmbenennen()
    {
        if (await Gesperrt(Wochensperre(KonditionierungHandlung.WocheUmbenennen))) return;

        // A null name becomes an empty string before trimming, so the rename call always receives
        // a non-null value.
        await Danach(Bearbeitung!.WocheUmbenennen(Groesse, Profil.IdWoche!.Value, (_wochenname ?? "").Trim()));
    }

    private async Task WocheLoeschen()
    {
        if (await Gesperrt(Wochensperre(KonditionierungHandlung.WocheLoeschen))) return;

        // Only a successful delete clears the profile selection, and that happens before Danach,
        // so Danach sees no selected profile.
        var ok = Bearbeitung!.WocheLoeschen(Groesse, Profil.IdWoche!.Value);
        if (ok) ProfilWaehlen(null, null);
        await Danach(ok);
    }

    // ============
    // Eine Zeile / ihr Editor
    // ============

    /// <summary>
    /// Zuklappbar — anfangs <b>geschlossen</b>: ein neuer Tag entsteht nicht
    /// aus Versehen. Wird ein Einzeltag angelegt oder bearbeitet, oeffnet
    /// der Abschnitt sich.
    /// </summary>
    public bool EinzeltageOffen => _einzeltageOffen;

    private string EinzeltageAnzahltext
    {
        get
        {
            // With no view loaded the count is 0, so the plural format text is used, for example
            // with "0"; only exactly one Einzeltag picks the singular label.
            var n = _ansicht?.Zuordnungen.Count(x => x.IstEinzeltag) ?? 0;

            return n == 1
                ? Texte.LabelKlappEinzeltageEiner
                : string.Format(CultureInfo.CurrentCulture, Texte.LabelKlappEinzeltageAnzahl, n);
        }
    }

    /// <summary>Die Zeile, die der Editor oeffnet — <c>null</c>, wenn keine.</summary>
    public KalenderZeilenschluessel? GewaehlteZeile => _gewaehlt;

    /// <summary>
    /// When a lock reason exists, it is sent to Verweigert and no editor is opened; otherwise a
    /// fresh editor replaces any open one, with all created sizes preselected in GiltFuer.
    /// </summary>
    private void Neu(bool einzeltag)
    {
        // The Verweigert callback is started but not awaited, so the method returns right away.
        if (Zuordnungssperre is { } w) { Verweigert.InvokeAsync(w); return; }

        if (einzeltag) _einzeltageOffen = true;

        // Einzeltage start with WieWochentag because their Wirkung list offers no Wochenprofil
        // entry; other rows start with Wochenprofil.
        _editor = new Zeileneditor
        {
            Einzeltag = einzeltag,
            Wirkung = einzeltag ? KalenderWirkung.WieWochentag : KalenderWirkung.Wochenprofil,
            GiltFuer = new HashSet<KonditionierungGroesse>(Bearbeitung!.AngelegteGroessen),
        };
    }

    /// <summary>
    /// Loads an existing row into a new editor and marks it as selected; Alt keeps the original key
    /// so Uebernehmen can replace that row rather than add one.
    /// </summary>
    private void Bearbeiten(KalenderZuordnungszeile z)
    {
        _gewaehlt = z.Schluessel;
        if (z.IstEinzeltag) _einzeltageOffen = true;

        _editor = new Zeileneditor
        {
            Einzeltag = z.IstEinzeltag,
            Alt = z.Schluessel,
            Von = Kalendertage.Datum(z.IstEinzeltag ? z.ErsterTag : z.Schluessel.Beginn, Jahr),
            Bis = Kalendertage.Datum(z.Schluessel.Ende, Jahr),
            Name = z.Schluessel.Name,
            Wirkung = z.Wirkung.Wirkung,
            Profil = ProfilIndex(z.Wirkung.Profil),
            Wochentag = z.Wirkung.Wochentag,
            Wert = z.Wirkung.Wert,
            GiltFuer = new HashSet<KonditionierungGroesse>(z.GiltFuer),
        };
    }

    /// <summary>
    /// Einzeltage get only two choices, so an Einzeltag cannot select Wochenprofil or Wert from
    /// this list.
    /// </summary>
    private IReadOnlyList<(int, string)> Wirkungseintraege(bool einzeltag) => einzeltag
        ? [ ((int)KalenderWirkung.WieWochentag, Texte.LabelKalbWieSonntag),
            ((int)KalenderWirkung.Aus,          Texte.ZelleAus) ]
        : [ ((int)KalenderWirkung.Wochenprofil, Texte.LabelKalbWirkungProfil),
            ((int)KalenderWirkung.Aus,          Texte.ZelleAus),
            ((int)KalenderWirkung.WieWochentag, Texte.LabelKalbWirkungWochentag),
            ((int)KalenderWirkung.Wert,         Texte.LabelKalbWirkungWert) ];

    /// <summary>
    /// The item values are 1-based positions (1 for the first profile), matching ProfilIndex and
    /// Profilname.
    /// </summary>
    private IReadOnlyList<(int, string)> Profileintraege =>
        (_ansicht?.Profile ?? []).Select((p, i) => (i + 1, p.Name)).ToList();

    /// <summary>
    /// Returns 1 when the name is not found or is null, so an unknown profile falls back to the
    /// first list entry instead of leaving no selection.
    /// </summary>
    private int? ProfilIndex(string? name)
    {
        var liste = _ansicht?.Profile ?? [];
        for (var i = 0; i < liste.Count; i++)
            if (string.Equals(liste[i].Name, name, StringComparison.Ordinal)) return i + 1;
        return 1;
    }

    private IReadOnlyList<(int, string)> Wochentagseintraege =>
        Enumerable.Range(0, 7).Select(t => (t + 1, Tagesname(t))).ToList();

    private IReadOnlyList<(int, string)> Monatseintraege =>
        Enumerable.Range(1, 12).Select(m => (m, Monatsname(m))).ToList();

    /// <summary>
    /// Builds the editor markup by hand. Its sequence numbers are fixed per call site so that
    /// Blazor's diffing can match elements between renders, which is why they must not be
    /// renumbered casually.
    /// </summary>
    private RenderFragment Editor(Zeileneditor e) => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-kalb-editor");
        builder.AddAttribute(2, "role", "group");
        builder.AddAttribute(3, "aria-label", Texte.LabelKalbName);

        builder.OpenComponent<EPOS.UI.Bausteine.Formularraster>(4);
        builder.AddComponentParameter(5, "KindInhalt", (RenderFragment)(inhalt =>
        {
            // For a holiday row the date and name fields are not rendered at all; only the Wirkung
            // controls and the size buttons remain editable.
            if (e.Alt?.IstFeiertag != true)
            {
                inhalt.OpenComponent<EPOS.UI.Bausteine.Gemeinjahrdatum>(6);
                inhalt.AddComponentParameter(7, "Bezeichnung", e.Einzeltag ? Texte.LabelKalbDatum : Texte.LabelKalbVon);
                inhalt.AddComponentParameter(8, "Wert", Kalendertage.Jahrestag(e.Von));
                inhalt.AddComponentParameter(9, "Platzhalter", e.Einzeltag ? "" : Texte.PlatzhalterDatumBeginn);
                inhalt.AddComponentParameter(10, "Hinweis", Texte.HinweisDatumFormat);
                inhalt.AddComponentParameter(11, "JahrHinweis", Texte.HinweisDatumJahr);
                inhalt.AddComponentParameter(12, "Meldung", Texte.MeldungGemeinjahr);
                inhalt.AddComponentParameter(13, "WertChanged",
                    EventCallback.Factory.Create<int?>(this, t => { e.Von = Kalendertage.Datum(t, Jahr); }));
                inhalt.CloseComponent();

                // Ein Einzeltag gilt genau einen Tag: er bleibt beim Beginn —
                // das Ende gibt es nicht.
                if (!e.Einzeltag)
                {
                    inhalt.OpenComponent<EPOS.UI.Bausteine.Gemeinjahrdatum>(14);
                    inhalt.AddComponentParameter(15, "Bezeichnung", Texte.LabelKalbBis);
                    inhalt.AddComponentParameter(16, "Wert", Kalendertage.Jahrestag(e.Bis));
                    inhalt.AddComponentParameter(17, "Platzhalter", Texte.PlatzhalterDatumEnde);
                    inhalt.AddComponentParameter(18, "Hinweis", Texte.HinweisDatumFormat);
                    inhalt.AddComponentParameter(19, "JahrHinweis", Texte.HinweisDatumJahr);
                    inhalt.AddComponentParameter(20, "Meldung", Texte.MeldungGemeinjahr);
                    inhalt.AddComponentParameter(21, "WertChanged",
                        EventCallback.Factory.Create<int?>(this, t => { e.Bis = Kalendertage.Datum(t, Jahr); }));
                    inhalt.CloseComponent();
                }

                inhalt.OpenComponent<EPOS.UI.Standards.Textfeld>(22);
                inhalt.AddComponentParameter(23, "Bezeichnung", Texte.LabelKalbName);
                inhalt.AddComponentParameter(24, "Wert", e.Name);
                inhalt.AddComponentParameter(25, "WertChanged",
                    EventCallback.Factory.Create<string>(this, t => { e.Name = t; }));
                inhalt.CloseComponent();
            }

            inhalt.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(26);
            inhalt.AddComponentParameter(27, "Bezeichnung", Texte.LabelKalbWirkung);
            inhalt.AddComponentParameter(28, "Eintraege", Wirkungseintraege(e.Einzeltag));
            inhalt.AddComponentParameter(29, "Auswahl", (int?)(int)e.Wirkung);
            inhalt.AddComponentParameter(30, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, w => { e.Wirkung = (KalenderWirkung)(w ?? 0); }));
            inhalt.CloseComponent();

            // The sub-fields depend on the current Wirkung, so changing the selection makes a
            // profile, weekday or number field appear or disappear on the next render.
            if (e.Wirkung == KalenderWirkung.Wochenprofil)
            {
                inhalt.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(31);
                inhalt.AddComponentParameter(32, "Bezeichnung", Texte.LabelKalbWirkungProfil);
                inhalt.AddComponentParameter(33, "Eintraege", Profileintraege);
                inhalt.AddComponentParameter(34, "Auswahl", e.Profil);
                inhalt.AddComponentParameter(35, "AuswahlChanged",
                    EventCallback.Factory.Create<int?>(this, w => { e.Profil = w; }));
                inhalt.CloseComponent();
            }

            if (e.Wirkung == KalenderWirkung.WieWochentag && !e.Einzeltag)
            {
                inhalt.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(36);
                inhalt.AddComponentParameter(37, "Bezeichnung", Texte.LabelKalbWochentag);
                inhalt.AddComponentParameter(38, "Eintraege", Wochentagseintraege);
                inhalt.AddComponentParameter(39, "Auswahl", e.Wochentag);
                inhalt.AddComponentParameter(40, "AuswahlChanged",
                    EventCallback.Factory.Create<int?>(this, w => { e.Wochentag = w; }));
                inhalt.CloseComponent();
            }

            if (e.Wirkung == KalenderWirkung.Wert)
            {
                inhalt.OpenComponent<EPOS.UI.Standards.Zahlenfeld>(41);
                inhalt.AddComponentParameter(42, "Bezeichnung", Texte.LabelKalbWert);
                inhalt.AddComponentParameter(43, "Einheit", Einheit);
                inhalt.AddComponentParameter(44, "Wert", e.Wert);
                inhalt.AddComponentParameter(45, "WertChanged",
                    EventCallback.Factory.Create<double?>(this, w => { e.Wert = w; }));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();

        builder.OpenElement(46, "div");
        builder.AddAttribute(47, "class", "epos-kalb-giltfuer");
        builder.AddAttribute(48, "role", "group");
        builder.AddAttribute(49, "aria-label", Texte.LabelKalbGiltFuer);
        builder.OpenElement(50, "span");
        builder.AddAttribute(51, "class", "epos-kalb-giltfuer-text");
        builder.AddContent(52, Texte.LabelKalbGiltFuer);
        builder.CloseElement();
        // Draws one toggle button per size; a size counts as selected when it is in the editor's
        // GiltFuer set.
        foreach (var groesse in KonditionierungDaten.Alle)
        {
            var gilt = e.GiltFuer.Contains(groesse);
            builder.OpenElement(53, "button");
            builder.AddAttribute(54, "type", "button");
            builder.AddAttribute(55, "class", "epos-knopf epos-kalb-gilt " + (gilt ? "epos-knopf--gewaehlt" : ""));
            builder.AddAttribute(56, "data-groesse", (int)groesse);
            builder.AddAttribute(57, "aria-pressed", gilt ? "true" : "false");
            builder.AddAttribute(58, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                () => { if (!e.GiltFuer.Remove(groesse)) e.GiltFuer.Add(groesse); }));
            builder.AddContent(59, Bearbeitung!.Groessenname(groesse));
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(60, "div");
        builder.AddAttribute(61, "class", "epos-zeilenknoepfe");
        builder.OpenElement(62, "button");
        builder.AddAttribute(63, "type", "button");
        builder.AddAttribute(64, "class", "epos-knopf epos-kalb-uebernehmen");
        // The take-over button gets whatever attributes Sperre derives from the editor's current
        // lock reason, so the button reflects the same checks that Uebernehmen enforces.
        builder.AddMultipleAttributes(65, Sperre(Editorsperre(e)));
        builder.AddAttribute(66, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Uebernehmen(e)));
        builder.AddContent(67, Texte.KnopfKalbUebernehmen);
        builder.CloseElement();
        builder.OpenElement(68, "button");
        builder.AddAttribute(69, "type", "button");
        builder.AddAttribute(70, "class", "epos-knopf epos-kalb-verwerfen");
        // Cancelling only drops the editor; _gewaehlt stays, so the row remains highlighted.
        builder.AddAttribute(71, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _editor = null; }));
        builder.AddContent(72, Texte.KnopfKalbAbbrechen);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    };

    /// <summary>
    /// Checks run in order and the first failing one wins: action lock, empty size set, then date,
    /// name and value. For example, an editor with no sizes reports GrundKalbGiltFuer even if its
    /// date is also missing.
    /// </summary>
    private string? Editorsperre(Zeileneditor e)
    {
        var pruefung = Handlungssperre(KonditionierungHandlung.ZuordnungSetzen);
        if (pruefung != null) return pruefung;

        if (e.GiltFuer.Count == 0) return Texte.GrundKalbGiltFuer;
        // For a holiday row the method returns null before the date, name and value checks.
        if (e.Alt?.IstFeiertag == true) return null;   // Datum, Name, Wirkung festgeschrieben
        if (e.Von == null || (!e.Einzeltag && e.Bis == null)) return Texte.GrundKalbDatum;
        if (string.IsNullOrWhiteSpace(e.Name)) return Texte.GrundKalbName;
        if (e.Wirkung == KalenderWirkung.Wert && e.Wert == null) return Texte.GrundKalbWert;

        return null;
    }

    private async Task Uebernehmen(Zeileneditor e)
    {
        // Re-checks the lock reason on click, because the button's state comes from the last
        // render.
        if (await Gesperrt(Editorsperre(e))) return;

        // A holiday row keeps its old key unchanged; other rows get a new key from the trimmed
        // name and day-of-year values. An Einzeltag uses Von for both ends, so a day-of-year of 45
        // gives the key (name, 45, 45).
        var schluessel = e.Alt?.IstFeiertag == true
            ? e.Alt
            : new KalenderZeilenschluessel(e.Name.Trim(),
                Kalendertage.Jahrestag(e.Von)!.Value,
                e.Einzeltag ? Kalendertage.Jahrestag(e.Von)!.Value : Kalendertage.Jahrestag(e.Bis)!.Value);

        // Fields that do not apply to the chosen Wirkung are filled with null or 7. A WieWochentag
        // Einzeltag always passes 7, and a range passes its chosen weekday or 7 when none is
        // chosen.
        var wirkung = e.Wirkung switch
        {
            KalenderWirkung.Wochenprofil   => new KalenderWirkungsangabe(KalenderWirkung.Wochenprofil,   Profilname(e.Profil), 7,   null),
            KalenderWirkung.Aus            => KalenderWirkungsangabe.Abgeschaltet,
            KalenderWirkung.WieWochentag   => new KalenderWirkungsangabe(KalenderWirkung.WieWochentag,   null, e.Einzeltag ? 7 : (e.Wochentag ?? 7), null),
            _                              => new KalenderWirkungsangabe(KalenderWirkung.Wert,             null, 7,   e.Wert),
        };

        // Filtering Alle by the set keeps the sizes in the order of Alle, not in the order they
        // were clicked.
        var gewaehlt = KonditionierungDaten.Alle.Where(e.GiltFuer.Contains).ToList();

        var ok = Bearbeitung!.ZuordnungSetzen(e.Alt, schluessel, wirkung, gewaehlt);
        // After a successful save the editor closes and the highlight moves to the new key, which
        // may differ from the old one if the name or dates changed.
        if (ok) { _editor = null; _gewaehlt = schluessel; }
        await Danach(ok);
    }

    /// <summary>
    /// Returns an empty string instead of a name when the index is null, outside 1..Count, or
    /// points at the standard week.
    /// </summary>
    private string? Profilname(int? index)
    {
        var liste = _ansicht?.Profile ?? [];
        return index is { } i && i >= 1 && i <= liste.Count && !liste[i - 1].IstStandardwoche
            ? liste[i - 1].Name
            : "";
    }

    /// <summary>
    /// Gehoert die Zeile zu den gemeinsamen Zeilen?
    /// </summary>
    private bool IstGemeinsam(KalenderZeilenschluessel? s) => s != null && _gemeinsam.Contains(s);
    /// <summary>
    /// Maps a size to its bit in the row mask; a size with the value 2 maps to 4.
    /// </summary>
    private static int Bit(KonditionierungGroesse g) => 1 << (int)g;

    /// <summary>
    /// In jeder gemeinsamen Zeile steht die Maske der Groessen, fuer die sie
    /// gilt — jeder Knopf schaltet seine Groesse um, und <b>das</b> ist der
    /// Schalter. Eine getrennte Zeile zeigt nur den Hinweis und die Groessen,
    /// fuer die sie gilt.
    /// </summary>
    private RenderFragment Maske(KalenderZuordnungszeile z) => builder =>
    {
        // A separate row gets no buttons, only a hint and a text list of its sizes, so its mask
        // cannot be toggled here.
        if (!z.IstGemeinsam)
        {
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", "epos-kalb-getrennt");
            builder.AddAttribute(2, "title", Texte.HinweisKalbGetrennt);
            builder.AddAttribute(3, "data-name", z.Schluessel.Name);
            builder.AddMarkupContent(4, "<span aria-hidden=\"true\">⧉</span>");
            builder.OpenElement(5, "span");
            builder.AddContent(6, Texte.TextKalbGetrennt);
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "epos-kalb-giltliste");
            builder.AddContent(9, Groessenliste(z.GiltFuer));
            builder.CloseElement();
            return;
        }

        // The lock reason is computed once per render and applied to every mask button.
        var sperre = Handlungssperre(KonditionierungHandlung.ZuordnungSetzen);

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "epos-kalb-maske");
        builder.AddAttribute(12, "role", "group");
        builder.AddAttribute(13, "aria-label", z.Schluessel.Name + " · " + Texte.LabelKalbGiltFuer);
        foreach (var groesse in KonditionierungDaten.Alle)
        {
            var bit = Bit(groesse);
            // A size is shown as active when its bit is set. With mask 5 (binary 101), the sizes
            // with values 0 and 2 are active.
            var an  = (z.Maske & bit) != 0;
            builder.OpenElement(14, "button");
            builder.AddAttribute(15, "type", "button");
            builder.AddAttribute(16, "class", "epos-knopf epos-kalb-maskenbit " + (an ? "epos-knopf--gewaehlt" : ""));
            builder.AddAttribute(17, "data-groesse", (int)groesse);
            builder.AddAttribute(18, "aria-pressed", an ? "true" : "false");
            builder.AddMultipleAttributes(19, Sperre(sperre));
            // XOR flips just this size's bit. From mask 5, clicking the size with value 1 (bit 2)
            // yields 7.
            builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => MaskeSetzen(z, z.Maske ^ bit)));
            builder.AddContent(21, Bearbeitung!.Groessenname(groesse));
            builder.CloseElement();
        }
        builder.OpenElement(22, "button");
        builder.AddAttribute(23, "type", "button");
        // 31 is the value with bits 0 to 4 set; it marks the "all" button as active, and clicking
        // that button sets exactly this value.
        builder.AddAttribute(24, "class", "epos-knopf epos-kalb-maske-alle " + (z.Maske == 31 ? "epos-knopf--gewaehlt" : ""));
        builder.AddAttribute(25, "aria-pressed", z.Maske == 31 ? "true" : "false");
        builder.AddMultipleAttributes(26, Sperre(sperre));
        builder.AddAttribute(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => MaskeSetzen(z, 31)));
        builder.AddContent(28, Texte.LabelKalbGiltAlle);
        builder.CloseElement();
        builder.CloseElement();
    };

    private async Task MaskeSetzen(KalenderZuordnungszeile z, int maske)
    {
        if (await Gesperrt(Handlungssperre(KonditionierungHandlung.ZuordnungSetzen))) return;

        // Decodes the mask back into a list of sizes in the order of Alle; bits that belong to no
        // size in Alle are dropped.
        var gewaehlt = KonditionierungDaten.Alle.Where(g => (maske & Bit(g)) != 0).ToList();

        // Dieselbe Ueberschreibung an dieser Zeile ist das Umschalten der Maske
        // — auch fuer eine gemeinsame Zeile.
        var ok = Bearbeitung!.ZuordnungSetzen(z.Schluessel, z.Schluessel, z.Wirkung, gewaehlt);
        if (ok) _gewaehlt = z.Schluessel;
        await Danach(ok);
    }

    private async Task Entfernen(KalenderZeilenschluessel s)
    {
        if (await Gesperrt(Handlungssperre(KonditionierungHandlung.ZuordnungLoeschen))) return;

        var ok = Bearbeitung!.ZuordnungLoeschen(s);
        // The selection and the editor are cleared only after a successful delete, and only when
        // they refer to the removed key, compared with ==.
        if (ok && s == _gewaehlt) _gewaehlt = null;
        if (ok && _editor?.Alt == s) _editor = null;
        await Danach(ok);
    }
}
