/*
 * Draws the footer part for filing the current result as a profile set, and the sheet that
 * collects its details. AblegenZeichnen chooses between a drop-down of targets and one plain
 * button per target. It then adds the last filing message and always draws AblageblattZeichnen,
 * whose overlay is shown while _ablage is not ABLAGE_ZU. The sheet writes name, type, description
 * and the circulation switch back into the _ps fields. Its OK or cancel goes to AblageBeiErgebnis,
 * which closes, saves to the catalog or adds to the project depending on _ablage.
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
    /// Das Ablegen als Profilsatz in der Fußleiste, wenn das Programm es gibt (<see cref="AblageAngeboten"/>):
    /// bei zwei Zielen ein Aufklappknopf mit <see cref="AblegenEintraege"/> (Tastatur über
    /// <see cref="WeitereTaste"/>, offen meldet sich die Liste beim Menümodul), bei einem Ziel dessen Knopf.
    /// Ein gesperrter Eintrag bleibt erreichbar und trägt den Grund; sein Klick setzt ihn als Hinweis
    /// (<see cref="AblageOeffnen"/>). Daneben die Meldung des letzten Ablegens und offen das Ablageblatt.
    /// </summary>
    private void AblegenZeichnen(RenderTreeBuilder b)
    {
        // When filing is not offered, nothing at all is drawn, including the message line and the
        // sheet below.
        if (!AblageAngeboten) return;
        IReadOnlyList<WeitereAktion> eintraege = AblegenEintraege;
        // AblegenAngeboten selects the drop-down form; otherwise each entry of AblegenEintraege
        // becomes its own footer button.
        if (AblegenAngeboten)
        {
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "epos-menueband-punkt epos-zapfprofil-ablegen");
            // The key handler sits on the wrapper rather than the button, so key events that
            // bubble up from a list row also reach WeitereTaste.
            b.AddAttribute(2, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, WeitereTaste));
            // Solange die Liste offen ist, bleibt die Taste bei ihr: Escape schließt nur sie, nicht den Dialog.
            b.AddEventStopPropagationAttribute(3, "onkeydown", _weitereOffen);
            b.AddElementReferenceCapture(4, r => _weitereHuelle = r);
            b.OpenElement(5, "button");
            b.AddAttribute(6, "type", "button");
            b.AddAttribute(7, "class", "epos-knopf");
            b.AddAttribute(8, "aria-haspopup", "menu");
            // aria-expanded follows _weitereOffen, the same flag that decides below whether the
            // list is drawn.
            b.AddAttribute(9, "aria-expanded", _weitereOffen ? "true" : "false");
            b.AddAttribute(10, "title", Resource.ZPG_BTN_ABLEGEN_TITEL);
            b.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WeitereUmschalten));
            b.AddElementReferenceCapture(12, r => _weitereKnopf = r);
            b.AddContent(13, Resource.ZPG_BTN_ABLEGEN);
            b.CloseElement();
            if (_weitereOffen)
            {
                b.OpenElement(14, "div");
                b.AddAttribute(15, "class", "epos-menueband-klappe");
                b.AddAttribute(16, "role", "menu");
                // The loop stops at the shorter of the entries and _weitereRefs, because each
                // drawn row writes its element reference into that array; entries past its length
                // are not drawn.
                for (int i = 0; i < eintraege.Count && i < _weitereRefs.Length; i++)
                {
                    // A per-row copy of the loop index is captured by the reference lambda, so
                    // each row stores into its own slot of _weitereRefs.
                    int index = i;
                    WeitereAktion w = eintraege[index];
                    b.OpenElement(17, "button");
                    // Rows are keyed by entry name, so the renderer matches them across renders
                    // even though every row reuses sequence numbers 17 to 26.
                    b.SetKey(w.Name);
                    b.AddAttribute(18, "type", "button");
                    b.AddAttribute(19, "role", "menuitem");
                    b.AddAttribute(20, "class", "epos-menueband-zeile " + w.FeldFolge + (w.Gesperrt ? " epos-menue-gesperrt" : ""));
                    // Only the active row (_weitereAktiv) gets tabindex 0 and all others get -1,
                    // so Tab stops on one row only.
                    b.AddAttribute(21, "tabindex", index == _weitereAktiv ? "0" : "-1");
                    // A null value omits the attribute; a blocked entry gets no disabled
                    // attribute, so it still receives clicks and shows its reason as tooltip.
                    b.AddAttribute(22, "aria-disabled", w.Gesperrt ? "true" : null);
                    b.AddAttribute(23, "title", w.Grund);
                    // List clicks go through WeitereWaehlen with the entry, while the
                    // single-button branch below calls the entry's Ausfuehren directly.
                    b.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => WeitereWaehlen(w)));
                    b.AddElementReferenceCapture(25, r => _weitereRefs[index] = r);
                    b.AddContent(26, w.Bezeichnung);
                    b.CloseElement();
                }
                b.CloseElement();
            }
            b.CloseElement();
        }
        else
        {
            foreach (WeitereAktion w in eintraege)
            {
                b.OpenElement(27, "button");
                b.AddAttribute(28, "type", "button");
                b.AddAttribute(29, "class", "epos-knopf " + w.FeldFolge);
                b.AddAttribute(30, "aria-disabled", w.Gesperrt ? "true" : null);
                b.AddAttribute(31, "title", w.Grund);
                b.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, w.Ausfuehren));
                b.AddContent(33, w.Bezeichnung);
                b.CloseElement();
            }
        }
        // An empty _ablageMeldung draws nothing, because Leisezeile skips null or empty text.
        Leisezeile(b, 34, _ablageMeldung);
        Region(b, 35, AblageblattZeichnen);
    }

    /// <summary>
    /// Das Ablageblatt in einer Überlagerung (<c>_ablage</c> nicht zu): der Hinweis zum Weg, im Katalog
    /// Name, Typ und Beschreibung, die Zirkulation, die Vorschau des Satzes (Variante und Beschreibung
    /// der Rechnung) und unten die Fehlermeldung mit OK (Katalog speichern oder dem Projekt hinzufügen)
    /// und Abbrechen.
    /// </summary>
    private void AblageblattZeichnen(RenderTreeBuilder b)
    {
        b.OpenComponent<Ueberlagerung>(0);
        // The overlay stays in the tree and only Offen switches, tied to _ablage differing from
        // ABLAGE_ZU.
        b.AddComponentParameter(1, nameof(Ueberlagerung.Offen), _ablage != ABLAGE_ZU);
        b.AddComponentParameter(2, nameof(Ueberlagerung.Titel), AblageTitel);
        // Closing the overlay frame ends in AblageSchliessen, the same as Cancel in
        // AblageBeiErgebnis.
        b.AddComponentParameter(3, nameof(Ueberlagerung.Geschlossen), EventCallback.Factory.Create(this, AblageSchliessen));
        b.AddComponentParameter(4, nameof(Ueberlagerung.KindInhalt), (RenderFragment)(k =>
        {
            // The child content checks _ablage again and draws nothing while the sheet is closed.
            if (_ablage == ABLAGE_ZU) return;
            k.OpenElement(0, "div");
            k.AddAttribute(1, "class", "epos-zapfprofil-ablage");
            Leisezeile(k, 2, AblageHinweisWeg);
            // Name, type and description are asked only for the catalog target; the project target
            // shows the route hint, the circulation switch and the preview.
            if (_ablage == ABLAGE_KATALOG)
            {
                k.OpenComponent<Textfeld>(3);
                k.AddComponentParameter(4, nameof(Textfeld.Bezeichnung), Resource.ZPG_PS_LBL_NAME);
                k.AddComponentParameter(5, nameof(Textfeld.Wert), _psName);
                // Name changes go through AblageNameSetzen, while type and description are written
                // straight into _psTyp and _psBeschreibung.
                k.AddComponentParameter(6, nameof(Textfeld.WertChanged), EventCallback.Factory.Create<string>(this, AblageNameSetzen));
                k.CloseComponent();
                k.OpenComponent<Textfeld>(7);
                k.AddComponentParameter(8, nameof(Textfeld.Bezeichnung), Resource.ZPG_PS_LBL_TYP);
                k.AddComponentParameter(9, nameof(Textfeld.Wert), _psTyp);
                k.AddComponentParameter(10, nameof(Textfeld.WertChanged), EventCallback.Factory.Create<string>(this, w => _psTyp = w));
                k.CloseComponent();
                k.OpenComponent<Textfeld>(11);
                k.AddComponentParameter(12, nameof(Textfeld.Bezeichnung), Resource.ZPG_PS_LBL_BESCHREIBUNG);
                k.AddComponentParameter(13, nameof(Textfeld.Wert), _psBeschreibung);
                k.AddComponentParameter(14, nameof(Textfeld.WertChanged), EventCallback.Factory.Create<string>(this, w => _psBeschreibung = w));
                k.AddComponentParameter(15, nameof(Textfeld.Mehrzeilig), true);
                k.AddComponentParameter(16, nameof(Textfeld.Zeilen), 3);
                k.CloseComponent();
            }
            k.OpenComponent<Schalter>(17);
            k.AddComponentParameter(18, nameof(Schalter.Bezeichnung), Resource.ZPG_PS_LBL_ZIRKULATION);
            k.AddComponentParameter(19, nameof(Schalter.Wert), _psZirkulation);
            // The switch reports through AblageZirkulationSetzen rather than setting
            // _psZirkulation directly.
            k.AddComponentParameter(20, nameof(Schalter.WertChanged), EventCallback.Factory.Create<bool>(this, AblageZirkulationSetzen));
            k.CloseComponent();
            if (_psVorschau is { } v)
            {
                Leisezeile(k, 21, v.MitZirkulation ? Resource.ZPG_PS_VARIANTE_MIT : Resource.ZPG_PS_VARIANTE_OHNE);
                // For the project target, project name and description are joined by " · ". For
                // example, name "A" and description "B" give "A · B"; an empty name leaves only
                // the description.
                if (_ablage == ABLAGE_PROJEKT) Leisezeile(k, 22, v.NameProjekt.Length > 0 ? v.NameProjekt + " · " + v.Beschreibung : v.Beschreibung);
            }
            k.OpenComponent<SpeichernLeiste>(23);
            k.AddComponentParameter(24, nameof(SpeichernLeiste.OkText), OkText);
            k.AddComponentParameter(25, nameof(SpeichernLeiste.AbbrechenText), AbbrechenText);
            // An empty _psFehler is passed as null with HinweisFehler false, so the bar shows no
            // hint.
            k.AddComponentParameter(26, nameof(SpeichernLeiste.Hinweis), _psFehler.Length > 0 ? _psFehler : null);
            k.AddComponentParameter(27, nameof(SpeichernLeiste.HinweisFehler), _psFehler.Length > 0);
            k.AddComponentParameter(28, nameof(SpeichernLeiste.Ergebnis), EventCallback.Factory.Create<bool>(this, AblageBeiErgebnis));
            k.CloseComponent();
            k.CloseElement();
        }));
        b.CloseComponent();
    }

    /// <summary>OK des Ablageblatts speichert im Katalog oder fügt dem Projekt hinzu; Abbrechen schließt es.</summary>
    private async Task AblageBeiErgebnis(bool ok)
    {
        // Cancel only closes. On OK, the catalog save runs synchronously, and every other _ablage
        // value takes the awaited project path.
        if (!ok) { AblageSchliessen(); return; }
        if (_ablage == ABLAGE_KATALOG) AblageKatalogSpeichern();
        else await AblageProjektHinzufuegen();
    }
}
