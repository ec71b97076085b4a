/*
 * Renders one calendar card per size as a Blazor render fragment. It reads that size's state from
 * Bearbeitung and passes it to a Kalenderkarte component, along with callbacks bound to the size.
 * Features that are not available are passed as null or as a default EventCallback. The two
 * records describe a chip's card and the effect a special time has on a setting.
 */
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Reiter „Konditionierung" mit je einer Kalenderkarte für jede Größe.
/// </summary>
public partial class KonditionierungReiter
{
    /// <summary>Das Blattsymbol der Kalenderseite.</summary>
    private static readonly RenderFragment _blattsymbol = builder =>
        builder.AddMarkupContent(100, "<svg class=\"epos-gebg-blattsymbol\" viewBox=\"0 0 24 24\" aria-hidden=\"true\"><rect x=\"3\" y=\"5\" width=\"18\" height=\"16\" rx=\"2\"></rect><path d=\"M3 10h18M8 3v4M16 3v4M9 15h6M13 13l2 2-2 2\"></path></svg>");

    /// <summary>Die Kalenderkarte einer Größe.</summary>
    private RenderFragment KarteInhalt(KonditionierungGroesse groesse, bool mitEinzelheiten) => builder =>
    {
        // This delegate exists only when Bearbeitung offers the save-as-template action; otherwise
        // the card receives null for it.
        Func<KonditionierungVorlageEingabe, KonditionierungVorlageErgebnis>? alsVorlageSpeichern =
            Bearbeitung.Bietet(KonditionierungHandlung.AlsVorlageSpeichern)
                ? e => Bearbeitung.AlsVorlageSpeichern(groesse, e)
                : null;

        // This is bound only when a parent handler is attached and management is enabled;
        // otherwise a default callback with no delegate is passed.
        EventCallback vorlagenVerwalten = VorlagenVerwalten.HasDelegate && Bearbeitung.MitVerwaltung
            ? EventCallback.Factory.Create(this, () =>
            {
                // The keep-open flag is set before the parent handler is invoked, so it is already
                // in place while that handler runs.
                Bearbeitung.KalenderOffenHalten = true;
                return VorlagenVerwalten.InvokeAsync(groesse);
            })
            : default;

        // A preview function is supplied only when the current way provides a weekly preview.
        Func<Zeichenmodell>? vorschau = Bearbeitung.Weg.WochenVorschau != null
            ? () => Bearbeitung.Vorschau(groesse)
            : null;

        // Cards without details never expand. Otherwise a card expands when all cards are expanded
        // or when its size matches _kalenderGroesse, which falls back to AufgeklappteGroesse when
        // null. For example, with _kalenderGroesse null and AufgeklappteGroesse equal to Kuehlen,
        // only the Kuehlen card expands.
        var aufgeklappt = mitEinzelheiten
            && (KartenAufgeklappt || groesse == (_kalenderGroesse ?? AufgeklappteGroesse));

        builder.AddMarkupContent(355, "\r\n        ");
        // The sequence numbers are fixed literals, so the renderer can match this card across
        // renders when diffing.
        builder.OpenComponent<Kalenderkarte>(356);
        builder.AddComponentParameter(357, "Groesse", groesse);
        builder.AddComponentParameter(358, "Titel", Bearbeitung.Groessenname(groesse));
        builder.AddComponentParameter(359, "Zustand", Bearbeitung.Zustand(groesse));
        builder.AddComponentParameter(360, "Angelegt", Bearbeitung.Angelegt(groesse));
        builder.AddComponentParameter(361, "Aktiv", groesse == _groesse);
        builder.AddComponentParameter(362, "Lesemodus", Lesemodus);
        builder.AddComponentParameter(363, "Texte", Texte);
        // Each action callback runs through Rueckruf together with its KonditionierungHandlung,
        // with the work bound to this size.
        builder.AddComponentParameter(364, "Anlegen", EventCallback.Factory.Create(this, Rueckruf(KonditionierungHandlung.Anlegen, () => Bearbeitung.Anlegen(groesse))));
        builder.AddComponentParameter(365, "Verwerfen", EventCallback.Factory.Create(this, Rueckruf(KonditionierungHandlung.Verwerfen, () => Bearbeitung.Verwerfen(groesse, false))));
        builder.AddComponentParameter(366, "MatrixErneut", EventCallback.Factory.Create(this, Rueckruf(KonditionierungHandlung.MatrixErneut, () => Bearbeitung.MatrixErneut(groesse))));
        // The template list is passed only when templates are enabled.
        builder.AddComponentParameter(367, "Vorlagen", Bearbeitung.MitVorlagen ? Bearbeitung.Vorlagen(groesse) : null);
        // Only the chosen template's Id is passed, and it is null when nothing is chosen.
        builder.AddComponentParameter(368, "GewaehlteVorlage", Bearbeitung.GewaehlteVorlage(groesse)?.Id);
        builder.AddComponentParameter(369, "VorlageGewaehlt", EventCallback.Factory.Create<long?>(this, id => VorlageWaehlen(groesse, id)));
        builder.AddComponentParameter(370, "Uebernehmen", EventCallback.Factory.Create(this, Rueckruf(KonditionierungHandlung.VorlageUebernehmen, () => Bearbeitung.VorlageUebernehmen(groesse))));
        // The lock on taking over a template applies only to the Kuehlen size.
        builder.AddComponentParameter(371, "UebernehmenSperre", groesse == KonditionierungGroesse.Kuehlen ? Kuehlsperre : null);
        builder.AddComponentParameter(372, "Verweigert", EventCallback.Factory.Create<string?>(this, Verweigert));
        builder.AddComponentParameter(373, "Nutzungsvorschlaege", Bearbeitung.Nutzungsvorschlaege());
        builder.AddComponentParameter(374, "LabelNutzungVorschlag", ProfilTexte.LabelNutzungVorschlag);
        builder.AddComponentParameter(375, "AlsVorlageSpeichern", alsVorlageSpeichern);
        builder.AddComponentParameter(376, "VorlageGespeichert", EventCallback.Factory.Create(this, VorlagenGeaendert));
        builder.AddComponentParameter(377, "Abgelehnt", EventCallback.Factory.Create<string?>(this, Abgelehnt));
        builder.AddComponentParameter(378, "VorlagenVerwalten", vorlagenVerwalten);
        builder.AddComponentParameter(379, "Vorschau", vorschau);
        builder.AddComponentParameter(380, "Vorschauschluessel", Bearbeitung.Vorschauschluessel(groesse));
        builder.AddComponentParameter(381, "EntprellungMs", EntprellungMs);
        builder.AddComponentParameter(382, "Aufgeklappt", aufgeklappt);
        // Sizes missing from _listeZeigen get a count of 0.
        builder.AddComponentParameter(383, "ListeZeigen", _listeZeigen.TryGetValue(groesse, out var anzahl) ? anzahl : 0);
        builder.AddComponentParameter(384, "VorschauLeer", Bearbeitung.VorschauLeergrund(groesse));
        // Details are built only when both this call's flag and the MitEinzelheiten property are
        // true.
        builder.AddComponentParameter(385, "Einzelheiten", mitEinzelheiten && MitEinzelheiten ? Einzelheiten(groesse) : null);
        // Keying by size lets the renderer keep each card's component instance tied to its size
        // even when the order of cards changes.
        builder.SetKey(groesse);
        builder.CloseComponent();
        builder.AddMarkupContent(386, "\r\n    ");
    };

    /// <summary>Was ein Chip in dieser Darstellung bedeutet.</summary>
    private sealed partial record Kalenderchip
    {
        /// <summary>
        /// An initializer cannot read the instance property itself, so Karte here is the record's
        /// positional parameter. Declaring the property explicitly keeps it nullable and init-only.
        /// </summary>
        public string? Karte { get; init; } = Karte;
    }

    /// <summary>
    /// Was eine Sonderzeit an einer Vorgabe ändert — Art und Zeile, jeweils
    /// vorher und nachher.
    /// </summary>
    internal sealed record Vorgabewirkung(
        string Feld,
        string Jetzt,
        string Danach,
        bool Ersetzt,
        KonditionierungGroesse Groesse,
        KonditionierungZeile Zeile);
}
