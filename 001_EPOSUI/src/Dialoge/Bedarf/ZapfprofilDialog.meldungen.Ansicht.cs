using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class ZapfprofilDialog : ComponentBase, IDisposable
{
    /// <summary>Unter der Zeile der gewählten Zone ihre Meldungen (<see cref="ZonenMeldungen"/>); ohne welche nichts.</summary>
    private void ZonenMeldungenZeichnen(RenderTreeBuilder b)
    {
        var liste = ZonenMeldungen(_wahl).ToList();
        if (liste.Count == 0) return;
        b.OpenElement(0, "tr");
        b.AddAttribute(1, "class", "epos-zapfprofil-zonenmeldungen");
        b.OpenElement(2, "td");
        b.AddAttribute(3, "colspan", "4");
        MeldungenZeichnen(b, 4, liste, false);
        b.CloseElement();
        b.CloseElement();
    }

    /// <summary>Bei den Hinweisen im Kopf die allgemeinen Meldungen (<see cref="AllgemeineMeldungen"/>), eine Zonenmeldung mit ihrer Zone.</summary>
    private void AllgemeineMeldungenZeichnen(RenderTreeBuilder b) => MeldungenZeichnen(b, 0, AllgemeineMeldungen, true);

    /// <summary>
    /// Je Meldung ihr Text: ein Hinweis als leise Zeile, Warnung, Fehler und Grundelementmeldung als
    /// Warnbanner ihrer Stufe mit ihrer Kennung.
    /// </summary>
    private void MeldungenZeichnen(RenderTreeBuilder b, int folge, IEnumerable<ZapfprofilMeldung> meldungen, bool mitZone)
    {
        b.OpenRegion(folge);
        foreach (ZapfprofilMeldung m in meldungen)
        {
            string text = mitZone && m.Zone.Length > 0 ? m.Zone + ": " + m.Text : m.Text;
            if (m.Art == ZapfprofilMeldungsart.Info) { Leisezeile(b, 0, text); continue; }
            b.OpenComponent<Warnbanner>(1);
            b.AddComponentParameter(2, nameof(Warnbanner.Stufe), m.Art switch
            {
                ZapfprofilMeldungsart.Fehler => WarnStufe.Fehler,
                ZapfprofilMeldungsart.Warnung => WarnStufe.Warnung,
                _ => WarnStufe.Hinweis,
            });
            b.AddComponentParameter(3, nameof(Warnbanner.Text), text);
            b.AddComponentParameter(4, nameof(Warnbanner.Kennung), m.Kennung);
            b.AddComponentParameter(5, nameof(Warnbanner.Dialogname), Texte.Titel);
            b.CloseComponent();
        }
        b.CloseRegion();
    }
}
