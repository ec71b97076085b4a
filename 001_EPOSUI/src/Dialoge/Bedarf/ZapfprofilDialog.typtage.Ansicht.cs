/*
 * Draws the type-day block for expert users: a help button, the state hint, a button that opens
 * the import in an overlay, and, while type days are active in the input, pickers for climate zone
 * and building type. The overlay is open while _typtagGaben is set, and both the frame and the
 * inner import dialog report closing through TyptageGeschlossen, which reloads the catalog.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class ZapfprofilDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Ab Experte die Typtage, wenn das Programm sie gibt oder der Katalog welche führt: der Hinweis zum
    /// Stand, der Knopf zum Einspielen (in einer Überlagerung, ihr Schließen liest den Katalog nach,
    /// <see cref="TyptageGeschlossen"/>) und bei gewähltem Weg „Typtage“ Klimazone und Gebäudeart.
    /// </summary>
    private void TyptageZeichnen(RenderTreeBuilder b)
    {
        // Below expert level nothing is drawn; at expert level the block needs either an import
        // service or type days already present in the catalog.
        if (!AbExperte || (TyptagGaben == null && !TyptageDa)) return;
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-zapfprofil-typtage");
        b.OpenElement(2, "h3");
        b.AddAttribute(3, "class", "epos-gruppe-titel");
        b.AddContent(4, Resource.ZPG_GRP_TYPTAGE);
        b.CloseElement();
        b.OpenComponent<InfoKnopf>(5);
        b.AddComponentParameter(6, "Schluessel", HILFE_TYPTAGE);
        b.AddComponentParameter(7, "Dialogname", Texte.Titel);
        b.CloseComponent();
        Leisezeile(b, 8, TyptagHinweis);
        if (TyptagGaben != null)
        {
            b.OpenElement(9, "div");
            b.AddAttribute(10, "class", "epos-knopfleiste");
            // The import button stays visible but is disabled while Typtagstand is blocked.
            Knopf(b, 11, Resource.ZPG_BTN_TYPTAGE, TyptageOeffnen, !Typtagstand.Gesperrt);
            b.CloseElement();
        }
        // The pickers follow the input's TyptageAktiv flag, not the availability checks above.
        if (_eingabe.TyptageAktiv)
        {
            b.OpenComponent<Auswahlfeld>(12);
            b.AddComponentParameter(13, nameof(Auswahlfeld.Bezeichnung), Texte.LabelTyptageZone);
            b.AddComponentParameter(14, nameof(Auswahlfeld.Eintraege), Typtagzonen);
            b.AddComponentParameter(15, nameof(Auswahlfeld.Auswahl), _eingabe.TyptageKlimazone);
            b.AddComponentParameter(16, nameof(Auswahlfeld.AuswahlChanged), EventCallback.Factory.Create<int?>(this, TyptagzoneSetzen));
            b.CloseComponent();
            b.OpenComponent<Auswahlfeld>(17);
            b.AddComponentParameter(18, nameof(Auswahlfeld.Bezeichnung), Texte.LabelTyptageGebaeudeart);
            b.AddComponentParameter(19, nameof(Auswahlfeld.Eintraege), Typtagarten);
            // The building type is kept as text in TyptageGebaeudeart while the picker works with
            // int?, so it goes through TyptagartWahl and TyptagartSetzen; the climate zone is
            // bound to the input directly.
            b.AddComponentParameter(20, nameof(Auswahlfeld.Auswahl), TyptagartWahl);
            b.AddComponentParameter(21, nameof(Auswahlfeld.AuswahlChanged), EventCallback.Factory.Create<int?>(this, TyptagartSetzen));
            b.CloseComponent();
        }
        b.CloseElement();

        b.OpenComponent<Ueberlagerung>(22);
        b.AddComponentParameter(23, nameof(Ueberlagerung.Offen), _typtagGaben != null);
        b.AddComponentParameter(24, nameof(Ueberlagerung.Titel), Resource.ZPGT_TITEL);
        // Closing the frame calls TyptageGeschlossen(true); the inner import dialog passes its own
        // flag instead.
        b.AddComponentParameter(25, nameof(Ueberlagerung.Geschlossen), EventCallback.Factory.Create(this, () => TyptageGeschlossen(true)));
        b.AddComponentParameter(26, nameof(Ueberlagerung.KindInhalt), (RenderFragment)(k =>
        {
            if (_typtagGaben == null) return;
            k.OpenComponent<TwwTyptagImportDialog>(0);
            k.AddMultipleAttributes(1, _typtagGaben!);
            k.AddComponentParameter(2, nameof(TwwTyptagImportDialog.TitelAnzeigen), false);
            k.AddComponentParameter(3, nameof(TwwTyptagImportDialog.Geschlossen), EventCallback.Factory.Create<bool>(this, TyptageGeschlossen));
            k.CloseComponent();
        }));
        b.CloseComponent();
    }
}
