using System.Collections.Generic;
using System.Linq;

namespace KiKern;

/// <summary>
/// Eine Maske, wie der Assistent sie liest und bedient: Name, Titel, Felder und Knöpfe.
/// Die Masken nennen Name und Titel auch <c>formName</c>/<c>text</c>, <c>identifikation</c>/<c>identifikationText</c>
/// oder <c>id</c>/<c>titel</c>, die Felder und Knöpfe auch <c>feldreihe</c>/<c>knopfreihe</c>.
/// </summary>
public sealed class KiDialog
{
    /// <param name="name">Name der Maske, unter dem der Katalog sie findet.</param>
    /// <param name="titel">Titel der Maske.</param>
    /// <param name="felder">Felder in der Folge der Maske.</param>
    /// <param name="knoepfe">Knöpfe der Maske; ohne Angabe keine.</param>
    /// <param name="hilfeSlug">Verweis in die Hilfe.</param>
    public KiDialog(string? name = null, string? titel = null, IEnumerable<KiDialogFeld>? felder = null,
        IEnumerable<KiDialogKnopf>? knoepfe = null, string? hilfeSlug = null,
        string? formName = null, string? text = null, string? identifikation = null, string? identifikationText = null,
        string? id = null, IEnumerable<KiDialogFeld>? feldreihe = null, IEnumerable<KiDialogKnopf>? knopfreihe = null)
    {
        Name = name ?? formName ?? identifikation ?? id ?? "";
        Titel = titel ?? text ?? identifikationText ?? "";
        // Die Folgen werden hier einmal gelesen; spätere Änderungen der Quelle wirken nicht mehr.
        Felder = (felder ?? feldreihe ?? Enumerable.Empty<KiDialogFeld>()).ToArray();
        Knoepfe = (knoepfe ?? knopfreihe ?? Enumerable.Empty<KiDialogKnopf>()).ToArray();
        HilfeSlug = hilfeSlug;
    }

    /// <summary>Name der Maske.</summary>
    public string Name { get; }

    /// <summary>Titel der Maske.</summary>
    public string Titel { get; }

    /// <summary>Felder in der Folge der Maske.</summary>
    public IReadOnlyList<KiDialogFeld> Felder { get; }

    /// <summary>Knöpfe der Maske.</summary>
    public IReadOnlyList<KiDialogKnopf> Knoepfe { get; }

    /// <summary>Verweis in die Hilfe, <c>null</c> ohne Verweis.</summary>
    public string? HilfeSlug { get; }

    /// <inheritdoc/>
    public override string ToString() => Name;
}

/// <summary>Ein Knopf einer Maske: Schlüssel, Name des Steuerelements und Beschriftung.</summary>
/// <param name="Name">Schlüssel, unter dem der Assistent den Knopf drückt.</param>
/// <param name="Steuerelement">Name des Steuerelements in der Maske (etwa <c>btn_OK</c>).</param>
/// <param name="Text">Beschriftung.</param>
public sealed record KiDialogKnopf(string Name, string Steuerelement, string Text);

/// <summary>Ein Eintrag einer Auswahl: Schlüssel und Anzeigetext.</summary>
/// <param name="Schluessel">Wert, der gesetzt wird.</param>
/// <param name="Text">Text, den die Maske zeigt.</param>
public sealed record KiWahleintrag(string Schluessel, string Text);
