/*
 * Builds the dialog's Blazor render tree by hand. The root div takes keyboard input and draws the
 * head, the stage choice, the zone table and the footer, each in its own region; the confirmation
 * prompt sits at the end. The zone table then draws the sections that follow it, such as daily
 * demand, design, editors, measurement, annual series, type days and preview. Those sections read
 * the zones in `_eingabe.Zonen` and the selected row `_wahl`. Each overlay for the two editors and
 * the design dialog stays in the tree and counts as open while its parameter dictionary is
 * non-null; its close callbacks hand the result back to this component.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class ZapfprofilDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Die Ansicht des Dialogs aus seinen Teilen: die Wurzel (fokussierbar, in <c>_wurzel</c>
    /// gefangen, Escape über <see cref="BeiTaste"/>), Kopf mit Kontext und Hinweis, die Stufe, die
    /// Zonentabelle (Name, Nutzungsart, Bezugsmenge, Jahresbedarf der Vorschau), die Fußzeile mit
    /// OK/Abbrechen und die Rückfrage darüber.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-dialog epos-zapfprofil");
        // tabindex -1 lets the root div take focus from code without joining the tab order, so its
        // keydown events can reach BeiTaste.
        __builder.AddAttribute(2, "tabindex", "-1");
        __builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        __builder.AddElementReferenceCapture(4, r => _wurzel = r);
        // Sequence numbers must stay fixed literals per position so Blazor's diff can match frames
        // between renders. Because each region starts a fresh numbering, every part may count from
        // 0 on its own.
        Region(__builder, 5, KopfZeichnen);
        Region(__builder, 6, StufeZeichnen);
        Region(__builder, 7, ZonenZeichnen);
        Region(__builder, 8, FusszeileZeichnen);
        // The prompt is rendered on every pass, and _frageOffen only switches its Offen parameter,
        // so the component keeps its instance while it is closed.
        __builder.OpenComponent<Rueckfrage>(9);
        __builder.AddComponentParameter(10, "Offen", _frageOffen);
        __builder.AddComponentParameter(11, "TitelText", Texte.Titel);
        __builder.AddComponentParameter(12, "Frage", _frage);
        __builder.AddComponentParameter(13, "JaText", JaText);
        __builder.AddComponentParameter(14, "NeinText", NeinText);
        // The answer arrives as a nullable bool, so FrageBeantwortet receives yes, no or no answer
        // at all.
        __builder.AddComponentParameter(15, "Beantwortet", EventCallback.Factory.Create<bool?>(this, FrageBeantwortet));
        __builder.CloseComponent();
        __builder.CloseElement();
    }

    /// <summary>Zeichnet einen Teil in eigener Region, damit sich seine Folgenummern nicht mit denen der Nachbarn treffen.</summary>
    private static void Region(RenderTreeBuilder b, int folge, Action<RenderTreeBuilder> teil)
    {
        b.OpenRegion(folge);
        teil(b);
        b.CloseRegion();
    }

    /// <summary>Der Kopf: Titel, Hilfe, Schließkreuz, die Kontextzeile, der Sperrgrund, der Hinweis und die allgemeinen Meldungen.</summary>
    private void KopfZeichnen(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-dialog-kopf");
        // The nested editors and the design dialog below are given TitelAnzeigen false because
        // their overlay shows the title. The same switch hides this dialog's own heading and close
        // cross, while the help button is always drawn.
        if (TitelAnzeigen)
        {
            b.OpenElement(2, "h1");
            b.AddAttribute(3, "class", "epos-dialog-titel");
            b.AddContent(4, Texte.Titel);
            b.CloseElement();
        }
        b.OpenComponent<InfoKnopf>(5);
        b.AddComponentParameter(6, "Schluessel", HilfeSchluessel);
        b.AddComponentParameter(7, "Dialogname", Texte.Titel);
        b.CloseComponent();
        if (TitelAnzeigen)
        {
            b.OpenComponent<Schliesskreuz>(8);
            b.AddComponentParameter(9, "Geschlossen", EventCallback.Factory.Create(this, Abbrechen));
            b.CloseComponent();
        }
        b.CloseElement();
        // Only the non-empty parts are joined. For example Projekt "A", Klimaregion null and
        // Kalender "K" give "A · K". Without Kontext no line is drawn, but if every part is empty
        // the paragraph is drawn empty.
        if (Daten.Kontext is { } k)
        {
            b.OpenElement(10, "p");
            b.AddAttribute(11, "class", "epos-kontextzeile");
            b.AddContent(12, string.Join(" · ", new[] { k.Projekt, k.Klimaregion, k.Kalender, k.Bilanzgrenze }.Where(t => !string.IsNullOrEmpty(t))));
            b.CloseElement();
        }
        // The block-reason text comes first and the hint second, and each non-empty one gets its
        // own status paragraph. Reusing the same sequence numbers inside the loop is allowed,
        // because they name the same position on every iteration.
        foreach (string zeile in new[] { Daten.Sperrgrund, _hinweis }.Where(t => !string.IsNullOrEmpty(t)))
        {
            b.OpenElement(13, "p");
            b.AddAttribute(14, "class", "epos-leisezeile");
            b.AddAttribute(15, "role", "status");
            b.AddContent(16, zeile);
            b.CloseElement();
        }
        Region(b, 17, HinweiseZeichnen);
        Region(b, 18, AllgemeineMeldungenZeichnen);
    }

    /// <summary>Die Stufe (einfach oder Experte).</summary>
    private void StufeZeichnen(RenderTreeBuilder b)
    {
        b.OpenComponent<Auswahlfeld>(0);
        b.AddComponentParameter(1, "Eintraege", (IReadOnlyList<(int Id, string Name)>)Stufen.Select(s => (s.Wert, s.Anzeige)).ToList());
        // The list shows 2 whenever AbExperte holds and 0 otherwise, so no other stage value is
        // ever shown as selected.
        b.AddComponentParameter(2, "Auswahl", (int?)(AbExperte ? 2 : 0));
        b.AddComponentParameter(3, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, StufeWaehlen));
        b.CloseComponent();
    }

    /// <summary>
    /// Die Zonentabelle: je Zone eine Zeile mit Name, Nutzungsart, Bezugsmenge und dem Jahresbedarf
    /// der Vorschau, die gewählte markiert und mit ihren Meldungen; darunter die Summe und Neu, Kopie, Entfernen.
    /// </summary>
    private void ZonenZeichnen(RenderTreeBuilder b)
    {
        b.OpenElement(0, "table");
        b.AddAttribute(1, "class", "epos-tabelle epos-zapfprofil-zonen");
        b.AddElementReferenceCapture(2, r => _zonenfelder = r);
        b.OpenElement(3, "tbody");
        // index is a copy made per iteration, so every click lambda keeps its own row number.
        // Capturing i directly would give all rows the final count.
        for (int i = 0; i < _eingabe.Zonen.Count; i++)
        {
            int index = i;
            ZapfprofilZoneDaten z = _eingabe.Zonen[index];
            b.OpenElement(4, "tr");
            // Keying by the zone object keeps each row's text and number fields with their zone
            // when zones are inserted or removed, instead of matching rows by position.
            b.SetKey(z);
            // A null class makes Blazor leave the attribute out, so only the selected row gets the
            // marker class.
            b.AddAttribute(5, "class", index == _wahl ? "epos-zeile--markiert" : null);
            b.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZeileMarkieren(index)));
            b.OpenElement(7, "td");
            b.OpenComponent<Textfeld>(8);
            b.AddComponentParameter(9, "Wert", z.Name);
            // The name callback is given the zone object, while the usage type and reference
            // amount callbacks below are given the row index.
            b.AddComponentParameter(10, "WertChanged", EventCallback.Factory.Create<string?>(this, n => ZonennameSetzen(z, n)));
            b.CloseComponent();
            b.CloseElement();
            b.OpenElement(11, "td");
            b.OpenComponent<Auswahlfeld>(12);
            b.AddComponentParameter(13, "Bezeichnung", Texte.LabelNutzungsart);
            b.AddComponentParameter(14, "Eintraege", (IReadOnlyList<(int Id, string Name)>)Nutzungsarten.Select(n => (n.Wert, n.Anzeige)).ToList());
            // Ids of zero or below are passed as null, so the selection list shows no choice.
            b.AddComponentParameter(15, "Auswahl", z.IdNutzungsart > 0 ? z.IdNutzungsart : (int?)null);
            b.AddComponentParameter(16, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, id => ZeileNutzungsartSetzen(index, id)));
            b.AddComponentParameter(17, "GesperrteEintraege", GesperrteNutzungsarten);
            b.CloseComponent();
            b.CloseElement();
            b.OpenElement(18, "td");
            b.OpenComponent<Zahlenfeld>(19);
            b.AddComponentParameter(20, "Bezeichnung", Texte.LabelBezugsmenge);
            b.AddComponentParameter(21, "Feldname", BereichFeld(Texte.LabelBezugsmenge, index));
            b.AddComponentParameter(22, "Einheit", Nutzungsart(z.IdNutzungsart)?.Einheit ?? "");
            // Min 0 keeps negative reference amounts out at the field itself.
            b.AddComponentParameter(23, "Min", (double?)0);
            b.AddComponentParameter(24, "Wert", z.Bezugsmenge);
            b.AddComponentParameter(25, "WertChanged", EventCallback.Factory.Create<double?>(this, w => ZeileBezugsmengeSetzen(index, w)));
            // Only the flag part of the field's error state is passed on, together with its zone;
            // the text part is dropped.
            b.AddComponentParameter(26, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, f => ZeilenfeldMelden(z, f.Item2)));
            b.CloseComponent();
            b.CloseElement();
            b.OpenElement(27, "td");
            b.AddContent(28, Zonenwert(index));
            b.CloseElement();
            b.CloseElement();
            // The selected zone's messages come straight after its row. Region 50 can appear at
            // most once per render, because only one index equals _wahl.
            if (index == _wahl) Region(b, 50, ZonenMeldungenZeichnen);
        }
        b.CloseElement();
        // The footer row spans the first three columns with the sum label, which puts the sum
        // under the annual demand column.
        b.OpenElement(29, "tfoot");
        b.OpenElement(30, "tr");
        b.OpenElement(31, "td");
        b.AddAttribute(32, "colspan", "3");
        b.AddContent(33, ZonensummeKopf);
        b.CloseElement();
        b.OpenElement(34, "td");
        b.AddContent(35, Zonensumme);
        b.CloseElement();
        b.CloseElement();
        b.CloseElement();
        b.CloseElement();
        if (SperrhinweisNutzungsart.Length > 0)
        {
            b.OpenElement(36, "p");
            b.AddAttribute(37, "class", "epos-leisezeile");
            b.AddContent(38, SperrhinweisNutzungsart);
            b.CloseElement();
        }
        b.OpenElement(39, "div");
        b.AddAttribute(40, "class", "epos-knopfleiste");
        // Neu is always enabled, while copy and remove need a selected zone.
        Knopf(b, 41, Resource.ADM_BTN_NEU, ZoneNeu, true);
        Knopf(b, 42, Texte.KnopfKopie, ZoneDuplizieren, Gewaehlte != null);
        Knopf(b, 43, Resource.AUSWAHL_BTN_ENTFERNEN, ZoneEntfernen, Gewaehlte != null);
        b.CloseElement();
        // These sections follow the table in this order. Region 50 is taken by the row messages,
        // so the preview uses 51.
        Region(b, 44, TagesbedarfZeichnen);
        Region(b, 45, AuslegungZeichnen);
        Region(b, 46, EditorenZeichnen);
        Region(b, 47, MessungZeichnen);
        Region(b, 48, JahresreiheZeichnen);
        Region(b, 49, TyptageZeichnen);
        Region(b, 51, VorschauZeichnen);
    }

    /// <summary>
    /// Die Editoren der gewählten Zone, wenn das Programm sie gibt: Tagesgang und Zapfkategorien
    /// ihrer Nutzungsart (ohne Nutzungsart meldet der Hinweis den Grund), die Meldung des letzten
    /// Speicherns und offen der Editor in einer Überlagerung; sein Schließen liest den Katalogstand nach.
    /// </summary>
    private void EditorenZeichnen(RenderTreeBuilder b)
    {
        // Nothing is drawn without a selected zone, or when neither editor parameter set is given.
        if (Gewaehlte is not { } z || (TagesgangGaben == null && KategorienGaben == null)) return;
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-knopfleiste epos-zapfprofil-editoren");
        if (TagesgangGaben != null) Knopf(b, 2, Texte.TgeTitel, () => TagesgangOeffnen(z), true);
        if (KategorienGaben != null) Knopf(b, 3, Texte.KatTitel, () => KategorienOeffnen(z), true);
        b.CloseElement();
        if (_editorStatus.Length > 0)
        {
            b.OpenElement(4, "p");
            b.AddAttribute(5, "class", "epos-leisezeile");
            b.AddAttribute(6, "role", "status");
            b.AddContent(7, _editorStatus);
            b.CloseElement();
        }
        b.OpenComponent<Ueberlagerung>(8);
        // The overlay counts as open exactly while _tagesgangGaben is non-null.
        b.AddComponentParameter(9, nameof(Ueberlagerung.Offen), _tagesgangGaben != null);
        b.AddComponentParameter(10, nameof(Ueberlagerung.Titel), Texte.TgeTitel);
        // Dismissing the overlay calls TagesgangGeschlossen with null, while the editor's own
        // close delivers its result. This lets the handler tell the two cases apart.
        b.AddComponentParameter(11, nameof(Ueberlagerung.Geschlossen), EventCallback.Factory.Create(this, () => TagesgangGeschlossen(null!)));
        b.AddComponentParameter(12, nameof(Ueberlagerung.KindInhalt), (RenderFragment)(k =>
        {
            // The fragment reads the field when it renders, so once the parameter set has been
            // cleared it draws nothing, even if the overlay has not closed yet.
            if (_tagesgangGaben == null) return;
            k.OpenComponent<TagesgangEditor>(0);
            // Every entry of the prepared dictionary is passed as a component parameter. The fixed
            // title switch and the close callback are added after them.
            k.AddMultipleAttributes(1, _tagesgangGaben!);
            k.AddComponentParameter(2, nameof(TagesgangEditor.TitelAnzeigen), false);
            k.AddComponentParameter(3, nameof(TagesgangEditor.Geschlossen),
                EventCallback.Factory.Create<ZapfprofilTagesgangErgebnis?>(this, e => TagesgangGeschlossen(e!)));
            k.CloseComponent();
        }));
        b.CloseComponent();
        b.OpenComponent<Ueberlagerung>(13);
        b.AddComponentParameter(14, nameof(Ueberlagerung.Offen), _kategorienGaben != null);
        b.AddComponentParameter(15, nameof(Ueberlagerung.Titel), Texte.KatTitel);
        b.AddComponentParameter(16, nameof(Ueberlagerung.Geschlossen), EventCallback.Factory.Create(this, () => KategorienGeschlossen(null!)));
        b.AddComponentParameter(17, nameof(Ueberlagerung.KindInhalt), (RenderFragment)(k =>
        {
            if (_kategorienGaben == null) return;
            k.OpenComponent<ZapfkategorienEditor>(0);
            k.AddMultipleAttributes(1, _kategorienGaben!);
            k.AddComponentParameter(2, nameof(ZapfkategorienEditor.TitelAnzeigen), false);
            k.AddComponentParameter(3, nameof(ZapfkategorienEditor.Geschlossen),
                EventCallback.Factory.Create<ZapfprofilKategorienErgebnis>(this, KategorienGeschlossen));
            k.CloseComponent();
        }));
        b.CloseComponent();
    }

    /// <summary>
    /// Die Auslegung: der gewählte Auslegungspunkt und der Knopf, der sie öffnet (mit Zonen und wenn
    /// das Programm sie gibt); offen die Auslegung in einer Überlagerung, deren Übernahme den Punkt
    /// setzt (<see cref="AuslegungGeschlossen"/>).
    /// </summary>
    private void AuslegungZeichnen(RenderTreeBuilder b)
    {
        if (AuslegungGaben == null) return;
        b.OpenElement(0, "p");
        b.AddAttribute(1, "class", "epos-leisezeile epos-zapfprofil-auslegungspunkt");
        b.AddContent(2, AuslegungTitel + ": " + Auslegungspunkt);
        b.CloseElement();
        // The design can only be opened when at least one zone exists.
        Knopf(b, 3, Texte.KnopfAuslegung, AuslegungOeffnen, _eingabe.Zonen.Count > 0);
        b.OpenComponent<Ueberlagerung>(4);
        b.AddComponentParameter(5, nameof(Ueberlagerung.Offen), _auslegungGaben != null);
        b.AddComponentParameter(6, nameof(Ueberlagerung.Titel), AuslegungTitel);
        // Dismissing the overlay runs AuslegungZu. Only the dialog's own Geschlossen delivers
        // input data, and that goes to AuslegungGeschlossen.
        b.AddComponentParameter(7, nameof(Ueberlagerung.Geschlossen), EventCallback.Factory.Create(this, AuslegungZu));
        b.AddComponentParameter(8, nameof(Ueberlagerung.KindInhalt), (RenderFragment)(k =>
        {
            if (_auslegungGaben == null) return;
            k.OpenComponent<ZapfprofilAuslegungDialog>(0);
            k.AddMultipleAttributes(1, _auslegungGaben!);
            k.AddComponentParameter(2, nameof(ZapfprofilAuslegungDialog.TitelAnzeigen), false);
            k.AddComponentParameter(3, nameof(ZapfprofilAuslegungDialog.Geschlossen),
                EventCallback.Factory.Create<ZapfprofilAuslegungEingabeDaten>(this, AuslegungGeschlossen));
            // Computed load peaks come back to this dialog during the design, separately from the
            // final input data.
            k.AddComponentParameter(4, nameof(ZapfprofilAuslegungDialog.LastspitzenGerechnet),
                EventCallback.Factory.Create<ZapfprofilAuslegungDaten>(this, LastspitzenAngekommen));
            // Die gelungene Übergabe meldet der Dialog weiter an seinen Wirt (Frage und Pufferauslegung).
            k.AddComponentParameter(5, nameof(ZapfprofilAuslegungDialog.UebergabeBereit), UebergabeBereit);
            k.CloseComponent();
        }));
        b.CloseComponent();
    }

    /// <summary>Ab Experte der Tagesbedarf der gewählten Zone als Einwertfeld (frei oder automatisch) und ihr Speicherverlust.</summary>
    private void TagesbedarfZeichnen(RenderTreeBuilder b)
    {
        // Drawn only from the expert stage on and only with a selected zone.
        if (!AbExperte || Gewaehlte is not { } z) return;
        ZapfprofilZonenangabenDaten a = AngabenVon(z);
        // While TagesbedarfAuto is set, the field gets null and so shows empty. With a manual
        // value of 12.5 it shows 12.5.
        b.AddContent(0, Einwertfeld(new Einwert(Texte.LabelTagesbedarf, "kWh/d", a.TagesbedarfAuto ? null : a.TagesbedarfManuellKwh, null!,
            w => TagesbedarfSetzen(z, w), v => TagesbedarfUebernehmen(z, v), true, "", "")));
        Zirkulationsfeld(b, 1, Texte.LabelSpeicherverlust, "kWh/a", a.SpeicherverlustKwhJeJahr, v => Angabe(z, x => x.SpeicherverlustKwhJeJahr = v));
        // The charging power field appears only when a short design or a charging proposal is
        // present.
        if (Auslegungskurz == null && Ladevorschlag == null) return;
        // Die Ladeleistung der Gebäudeangaben mit dem Vorschlag der Kurzauslegung; leer gilt automatisch.
        b.AddContent(2, Einwertfeld(new Einwert(Texte.LabelLadeleistungManuell, "kW", G.LadeAuto ? null : G.LadeManuellKw, Ladehilfe!,
            w => Gebaeudeangabe(x => { x.LadeManuellKw = w; x.LadeAuto = w == null; }), LadeleistungUebernehmen, false, "",
            AuslegungZusammenfassung(a))));
    }

    /// <summary>Ein Knopf der Zonenleiste; ohne gewählte Zone gesperrt.</summary>
    private void Knopf(RenderTreeBuilder b, int folge, string text, Action weg, bool aktiv)
    {
        // Each button has its own region, so its inner sequence numbers 0 to 5 do not collide with
        // those of the neighbouring buttons.
        b.OpenRegion(folge);
        b.OpenElement(0, "button");
        b.AddAttribute(1, "type", "button");
        b.AddAttribute(2, "class", "epos-knopf");
        // Blazor leaves out a boolean attribute that is false, so an active button carries no
        // disabled attribute at all.
        b.AddAttribute(3, "disabled", !aktiv);
        b.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, weg));
        b.AddContent(5, text);
        b.CloseElement();
        b.CloseRegion();
    }

    /// <summary>Die Fußzeile: das Ablegen als Profilsatz, die Meldung der Übernahme und OK/Abbrechen.</summary>
    private void FusszeileZeichnen(RenderTreeBuilder b)
    {
        b.OpenComponent<SpeichernLeiste>(0);
        b.AddComponentParameter(1, "OkText", OkText);
        b.AddComponentParameter(2, "AbbrechenText", AbbrechenText);
        // An empty message gives no hint. Any non-empty _okMeldung is shown, and it is always
        // flagged as an error.
        b.AddComponentParameter(3, "Hinweis", _okMeldung.Length > 0 ? _okMeldung : null);
        b.AddComponentParameter(4, "HinweisFehler", _okMeldung.Length > 0);
        b.AddComponentParameter(5, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        // The footer's action area is filled by AblegenZeichnen as a render fragment.
        b.AddComponentParameter(6, "Aktionen", (RenderFragment)AblegenZeichnen);
        // The footer component instance is kept in _leiste.
        b.AddComponentReferenceCapture(7, r => _leiste = (SpeichernLeiste)r);
        b.CloseComponent();
    }
}
