using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger
{
    /// <summary>
    /// Knopf und Maske des Rückwegs in den Katalog für die Ansichten der Geräteseiten, die sie
    /// selbst bauen (Heizkessel, Photovoltaik, Stromspeicher, Solarkollektoren), wie die BHKW-Seite.
    /// </summary>
    public static class Rueckwegansicht
    {
        /// <summary>Der Knopf „Rückweg in den Katalog“, nur wenn der Mantel die Wege liefert; gesperrt ohne Ziel.</summary>
        public static void Knopf(RenderTreeBuilder b, int seq, IHandleEvent seite, Rueckwegwege? wege, bool gesperrt, Action weg)
        {
            b.OpenRegion(seq);
            if (wege != null)
            {
                b.OpenElement(0, "button");
                b.AddAttribute(1, "type", "button");
                b.AddAttribute(2, "class", "epos-knopf epos-zweispalten-knopf epos-knopf--rueckweg");
                b.AddAttribute(3, "title", Resource.KATRUECK_BTN_HINWEIS);
                b.AddAttribute(4, "disabled", gesperrt);
                b.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(seite, weg));
                b.AddContent(6, Resource.KATRUECK_BTN);
                b.CloseElement();
            }
            b.CloseRegion();
        }

        /// <summary>Die Maske des Rückwegs, solange Vorschläge offen sind; <paramref name="fertig"/> bekommt die Meldung, bei Abbruch <c>null</c>.</summary>
        public static void Frage(RenderTreeBuilder b, int seq, IHandleEvent seite, Rueckwegwege? wege,
            IReadOnlyList<Rueckwegvorschlag>? zeilen, string bleibtText, Action<string?> fertig)
        {
            b.OpenRegion(seq);
            if (zeilen != null && wege != null)
            {
                b.OpenComponent<Rueckwegfrage>(0);
                b.AddComponentParameter(1, nameof(Rueckwegfrage.Zeilen), zeilen);
                b.AddComponentParameter(2, nameof(Rueckwegfrage.Wege), wege);
                b.AddComponentParameter(3, nameof(Rueckwegfrage.BleibtText), bleibtText);
                b.AddComponentParameter(4, nameof(Rueckwegfrage.Geschlossen), EventCallback.Factory.Create<string?>(seite, fertig));
                b.CloseComponent();
            }
            b.CloseRegion();
        }
    }
}
