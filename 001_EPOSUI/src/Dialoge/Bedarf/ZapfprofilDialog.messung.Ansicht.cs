/*
 * Draws the measurement block: buttons to maintain measurement series, the choice of comparison
 * series, comparison, calibration and a proposal for the selected zone. Below them come status
 * lines, the last comparison as a table, the zone's yearly measured value and an open proposal.
 * Series maintenance sits in an overlay that is open while _messreihenGaben is set, and both of
 * its close paths end in MessdatenGeschlossen. Leisezeile is the shared helper for quiet status
 * lines that the other view parts of the dialog also call.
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
    /// Die Messdaten, wenn das Programm sie gibt: der Knopf zur Wartung der Messreihen (in einer
    /// Überlagerung, ihr Schließen liest die Reihen nach), die Wahl der Vergleichsreihe, Vergleich,
    /// Kalibrieren und Vorschlag für die gewählte Zone; darunter Status oder Sperrgrund, die Zeilen des
    /// letzten Vergleichs, der Jahresmesswert der Zone und der offene Vorschlag.
    /// </summary>
    private void MessungZeichnen(RenderTreeBuilder b)
    {
        // The whole block, including the overlay, is skipped when none of the four measurement
        // services is given.
        if (MessreihenGaben == null && Messvergleich == null && Messkalibrierung == null && Kalibriervorschlag == null) return;
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-zapfprofil-messung");
        b.OpenElement(2, "h3");
        b.AddAttribute(3, "class", "epos-gruppe-titel");
        b.AddContent(4, Resource.ZPG_GRP_VERGLEICH);
        b.CloseElement();
        b.OpenElement(5, "div");
        b.AddAttribute(6, "class", "epos-knopfleiste");
        if (MessreihenGaben != null) Knopf(b, 7, Resource.ZPG_BTN_MESSDATEN, MessdatenOeffnen, true);
        if (Messvergleich != null)
        {
            b.OpenComponent<Auswahlfeld>(8);
            b.AddComponentParameter(9, "Bezeichnung", Texte.LabelMessreihe);
            b.AddComponentParameter(10, "Eintraege", Messreihenwahl);
            b.AddComponentParameter(11, "Auswahl", VergleichWahlId);
            b.AddComponentParameter(12, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, VergleichReiheSetzen));
            b.CloseComponent();
            // The compare button is disabled while a comparison runs, so a second one cannot be
            // started from here.
            Knopf(b, 13, Resource.ZPG_BTN_VERGLEICH, VergleichRechnen, VergleichMoeglich && !VergleichLaeuft);
        }
        // Calibration and proposal need a selected zone, which their lambdas capture as z.
        if (Gewaehlte is { } z)
        {
            if (Messkalibrierung != null) Knopf(b, 14, Resource.ZPG_BTN_KALIBRIEREN, () => KalibrierenFragen(z), !KalibrierungLaeuft);
            if (Kalibriervorschlag != null) Knopf(b, 15, Resource.ZPG_BTN_VORSCHLAG_KALIBRIERT, () => VorschlagOeffnen(z), true);
        }
        b.CloseElement();

        // The status shown is the comparison status first, then the calibration status, then the
        // lock reason. For example, an empty comparison status with a non-empty calibration status
        // shows the calibration status; if all three are empty, nothing is drawn.
        string status = VergleichStatus.Length > 0 ? VergleichStatus
            : _kalibrierstatus.Length > 0 ? _kalibrierstatus
            : VergleichSperrgrund.Length > 0 ? VergleichSperrgrund : "";
        Leisezeile(b, 16, status);
        if (_vergleich is { } v)
        {
            // A failed comparison shows only its abort text instead of the table; the hints after
            // it appear in both cases.
            if (!v.Ok) Leisezeile(b, 17, v.Abbruch);
            else
            {
                b.OpenElement(18, "table");
                // When _vergleichUeberholt is set, the earlier table stays visible but carries
                // epos-veraltet.
                b.AddAttribute(19, "class", "epos-tabelle epos-zapfprofil-vergleich" + (_vergleichUeberholt ? " epos-veraltet" : ""));
                b.OpenElement(20, "tbody");
                foreach (var zeile in Vergleichszeilen(v))
                {
                    b.OpenElement(21, "tr");
                    b.AddAttribute(22, "class", zeile.Abgelegen ? "epos-zeile--abgelegen" : null);
                    // Each row gets three cells in fixed order: Kennzahl, Ergebnis and Merkclip.
                    foreach (string zelle in new[] { zeile.Kennzahl, zeile.Ergebnis, zeile.Merkclip })
                    {
                        b.OpenElement(23, "td");
                        b.AddContent(24, zelle);
                        b.CloseElement();
                    }
                    b.CloseElement();
                }
                b.CloseElement();
                b.CloseElement();
            }
            foreach (ZapfprofilWarnDaten h in v.Hinweise) Leisezeile(b, 25, h.Text);
        }
        // The value line needs a selected zone with a Jahresmesswert. Empty period or source parts
        // are left out together with their separator, so summary S with source Q and no period
        // reads "label: S · Q".
        if (Gewaehlte is { } zone && AngabenVon(zone).Jahresmesswert != null)
        {
            var a = AngabenVon(zone);
            Leisezeile(b, 26, Resource.ZPG_KARTE_MESSWERT + ": " + MesswertZusammenfassung(a)
                + (a.JahresmesswertZeitraum.Length > 0 ? " · " + a.JahresmesswertZeitraum : "")
                + (a.JahresmesswertQuelle.Length > 0 ? " · " + a.JahresmesswertQuelle : ""));
        }
        // Calibration hints appear only for a successful calibration.
        if (_kalibrierung is { Ok: true } k)
            foreach (ZapfprofilWarnDaten h in k.Hinweise) Leisezeile(b, 27, h.Text);
        if (_vorschlag is { } vs)
        {
            b.OpenElement(28, "div");
            b.AddAttribute(29, "class", "epos-zapfprofil-vorschlag");
            // A failed proposal shows no copy line and no accept button, but still shows its hints
            // and the cancel button.
            if (vs.Ok) Leisezeile(b, 30, Texte.LabelVorschlag + ": " + vs.Kopie);
            foreach (ZapfprofilWarnDaten h in _vorschlagHinweise) Leisezeile(b, 31, h.Text);
            b.OpenElement(32, "div");
            b.AddAttribute(33, "class", "epos-knopfleiste");
            if (vs.Ok && VorschlagUebernehmen != null) Knopf(b, 34, Resource.ZPG_BTN_VORSCHLAG_UEBERNEHMEN, VorschlagFragen, true);
            Knopf(b, 35, Resource.ALLG_BTN_ABBRECHEN, VorschlagSchliessen, true);
            b.CloseElement();
            b.CloseElement();
        }
        b.CloseElement();

        b.OpenComponent<Ueberlagerung>(36);
        // Closing the overlay frame calls MessdatenGeschlossen(true), while closing the inner
        // series dialog passes that dialog's own flag.
        b.AddComponentParameter(37, nameof(Ueberlagerung.Offen), _messreihenGaben != null);
        b.AddComponentParameter(38, nameof(Ueberlagerung.Titel), Resource.ZPG_MESSDATEN_TITEL);
        b.AddComponentParameter(39, nameof(Ueberlagerung.Geschlossen), EventCallback.Factory.Create(this, () => MessdatenGeschlossen(true)));
        b.AddComponentParameter(40, nameof(Ueberlagerung.KindInhalt), (RenderFragment)(k =>
        {
            if (_messreihenGaben == null) return;
            k.OpenComponent<TwwMessreihenDialog>(0);
            // The stored parameter set is handed over as attributes, and the inner dialog's title
            // is hidden because the overlay has its own.
            k.AddMultipleAttributes(1, _messreihenGaben!);
            k.AddComponentParameter(2, nameof(TwwMessreihenDialog.TitelAnzeigen), false);
            k.AddComponentParameter(3, nameof(TwwMessreihenDialog.Geschlossen), EventCallback.Factory.Create<bool>(this, MessdatenGeschlossen));
            k.CloseComponent();
        }));
        b.CloseComponent();
    }

    /// <summary>Eine leise Zeile; leer nichts.</summary>
    private static void Leisezeile(RenderTreeBuilder b, int folge, string text)
    {
        // Null or empty text draws nothing. The region gives the inner elements their own sequence
        // space, so callers can pass the same folge inside a loop, as with 25, 27 and 31.
        if (string.IsNullOrEmpty(text)) return;
        b.OpenRegion(folge);
        b.OpenElement(0, "p");
        b.AddAttribute(1, "class", "epos-leisezeile");
        b.AddAttribute(2, "role", "status");
        b.AddContent(3, text);
        b.CloseElement();
        b.CloseRegion();
    }
}
