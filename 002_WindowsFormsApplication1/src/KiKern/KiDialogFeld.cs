using System.Collections.Generic;

namespace KiKern;

/// <summary>
/// Ein Feld einer Maske, wie der Assistent es sieht: Schlüssel, Bindung an die Sicht
/// (<c>Sicht.Eigenschaft</c>, bei Listen <c>Sicht.Liste[].Spalte</c>), Anzeigename, Eingabeart,
/// Erläuterung und die Angaben, nach denen ein Wert gesetzt werden darf (Einheit, leer erlaubt,
/// nur lesen, Grenzen, Zahlenreihe).
/// </summary>
public sealed class KiDialogFeld
{
    /// <summary>
    /// Legt ein Feld an. Die ersten vierzehn Angaben stehen in fester Folge; die Masken nennen
    /// dieselbe Angabe auch unter weiteren Namen:
    /// <list type="bullet">
    /// <item>leer erlaubt: <paramref name="leerErlaubt"/>, <c>loeschbar</c>, <c>kannLeer</c>,
    /// <c>KannFehlen</c>, <c>istOptional</c>, <c>Optional</c>, <c>Abwahl</c>; ein Pflichtfeld
    /// (<c>pflicht</c>, <c>Pflicht</c>, <c>mussGefuelltSein</c>, <c>kannLeer: false</c>) darf nie leer sein;</item>
    /// <item>nur lesen: <paramref name="nurLesen"/>, <c>schreibgeschuetzt</c>, <c>wirkungSchreibgeschuetzt</c>, <c>wertfest</c>;</item>
    /// <item>Zeilenkennzeichen einer Listenspalte: <paramref name="kennzeichen"/>, <c>Kennzeichen</c>,
    /// <c>zeilenKennzeichen</c>, <c>locZeilenkennzeichen</c>, <c>wirkungsbereich</c>, <c>merker</c>,
    /// <c>unterscheider</c>, <c>indexFeld</c>, <c>spaltentitel</c>, <c>gruppe</c>, <c>fehlerhinweis</c>;</item>
    /// <item>Zahlenreihe: <paramref name="zahlenreihe"/>, <c>Zahlenreihe</c>, <c>reihe</c>, <c>Spalten</c>;</item>
    /// <item>untere Grenze: <paramref name="min"/>, <c>minimum</c>, <c>Minimum</c>, <c>zahlMin</c>,
    /// <c>wertMinimum</c>, <c>unten</c>, <c>von</c>, <c>unter</c>; obere Grenze entsprechend
    /// <paramref name="max"/>, <c>maximum</c>, <c>Maximum</c>, <c>zahlMax</c>, <c>wertMaximum</c>,
    /// <c>oben</c>, <c>bis</c>, <c>ueber</c>;</item>
    /// <item>Einheit: <paramref name="einheit"/> und <c>Einheit</c>.</item>
    /// </list>
    /// Die übrigen Angaben (<paramref name="satzwahl"/>, <c>hatEinfachmodus</c>, <c>liste</c>, <c>kachel</c>,
    /// <c>istEigenschaft</c>, <c>weichtAb</c>, <c>standard</c> …) beschreiben die Darstellung der Maske;
    /// der Kern wertet sie nicht aus.
    /// </summary>
    /// <param name="name">Schlüssel des Feldes in der Maske.</param>
    /// <param name="bindung">Pfad der gebundenen Eigenschaft der Sicht.</param>
    /// <param name="bereichText">Anzeigename des Feldes.</param>
    /// <param name="typ">Eingabeart.</param>
    /// <param name="erlaeuterung">Erläuterung für den Assistenten.</param>
    /// <param name="einheit">Einheit des Wertes.</param>
    /// <param name="leerErlaubt">Ob der Wert geleert werden darf.</param>
    /// <param name="hilfeSlug">Verweis in die Hilfe.</param>
    /// <param name="kennzeichen">Spalte, die eine Zeile einer Liste benennt.</param>
    /// <param name="nurLesen">Ob das Feld nur gelesen wird.</param>
    /// <param name="satzwahl">Ob das Feld den Datensatz der Maske wählt.</param>
    /// <param name="zahlenreihe">Beschriftungen der Zeilen einer Zahlenreihe.</param>
    /// <param name="min">Untere Grenze des Wertes.</param>
    /// <param name="max">Obere Grenze des Wertes.</param>
    public KiDialogFeld(string name, string bindung, string bereichText, KiParameterTyp typ, string erlaeuterung,
        string? einheit = null, bool leerErlaubt = false, string? hilfeSlug = null, string? kennzeichen = null,
        bool nurLesen = false, bool satzwahl = false, IReadOnlyList<string>? zahlenreihe = null,
        double? min = null, double? max = null,
        // weitere Schreibweisen derselben Angaben
        string? Einheit = null,
        bool? loeschbar = null, bool? kannLeer = null, bool? KannFehlen = null, bool? istOptional = null,
        bool? Optional = null, bool? Abwahl = null,
        bool? pflicht = null, bool? Pflicht = null, bool? mussGefuelltSein = null,
        bool? schreibgeschuetzt = null, bool? wirkungSchreibgeschuetzt = null, bool? wertfest = null,
        string? Kennzeichen = null, string? zeilenKennzeichen = null, string? locZeilenkennzeichen = null,
        string? wirkungsbereich = null, string? merker = null, string? unterscheider = null, string? indexFeld = null,
        string? spaltentitel = null, string? gruppe = null, string? fehlerhinweis = null,
        IReadOnlyList<string>? Zahlenreihe = null, IReadOnlyList<string>? reihe = null, IReadOnlyList<string>? Spalten = null,
        double? minimum = null, double? Minimum = null, double? zahlMin = null, double? wertMinimum = null,
        double? unten = null, double? von = null, double? unter = null,
        double? maximum = null, double? Maximum = null, double? zahlMax = null, double? wertMaximum = null,
        double? oben = null, double? bis = null, double? ueber = null,
        // Darstellung der Maske
        bool recordMarkierung = false, bool hatEinfachmodus = false, bool liste = false, bool kachel = false,
        bool istEigenschaft = false, bool istAssetPruefungsKandidat = false, bool andernfallsAusblenden = false,
        bool aktualisiert = false, bool zielfeld = false, bool weichtAb = false, bool standardleer = false,
        bool locDauerhaft = false, bool locTabelle = false, bool unterzeileBeiZeile = false,
        bool wirkungKennzeichenNummer = false, bool Folgefrage = false, bool zweiteSpalte = false,
        bool mehrfacheWerte = false, bool wertHerkunftAusträgerkennung = false, double? standard = null)
    {
        Name = name ?? "";
        Eigenschaftspfad = bindung ?? "";
        Anzeigename = bereichText ?? "";
        Typ = typ;
        Erlaeuterung = erlaeuterung ?? "";
        this.Einheit = einheit ?? Einheit;
        HilfeSlug = hilfeSlug;
        // Ein Pflichtfeld darf nie leer sein, auch wenn eine andere Angabe es erlaubt.
        bool pflichtfeld = pflicht == true || Pflicht == true || mussGefuelltSein == true || kannLeer == false;
        LeerErlaubt = !pflichtfeld && (leerErlaubt || loeschbar == true || kannLeer == true || KannFehlen == true
            || istOptional == true || Optional == true || Abwahl == true);
        NurLesen = nurLesen || schreibgeschuetzt == true || wirkungSchreibgeschuetzt == true || wertfest == true;
        Zeilenkennzeichen = kennzeichen ?? Kennzeichen ?? zeilenKennzeichen ?? locZeilenkennzeichen ?? wirkungsbereich
            ?? merker ?? unterscheider ?? indexFeld ?? spaltentitel ?? gruppe ?? fehlerhinweis;
        Reihe = zahlenreihe ?? Zahlenreihe ?? reihe ?? Spalten;
        Min = min ?? minimum ?? Minimum ?? zahlMin ?? wertMinimum ?? unten ?? von ?? unter;
        Max = max ?? maximum ?? Maximum ?? zahlMax ?? wertMaximum ?? oben ?? bis ?? ueber;
    }

    /// <summary>Schlüssel des Feldes in der Maske.</summary>
    public string Name { get; }

    /// <summary>Anzeigename, wie ihn die Maske zeigt.</summary>
    public string Anzeigename { get; }

    /// <summary>Pfad der gebundenen Eigenschaft der Sicht (<c>Sicht.Eigenschaft</c>).</summary>
    public string Eigenschaftspfad { get; }

    /// <summary>Eingabeart.</summary>
    public KiParameterTyp Typ { get; }

    /// <summary>Erläuterung für den Assistenten.</summary>
    public string Erlaeuterung { get; }

    /// <summary>Einheit des Wertes, <c>null</c> ohne Einheit.</summary>
    public string? Einheit { get; }

    /// <summary>Verweis in die Hilfe, <c>null</c> ohne Verweis.</summary>
    public string? HilfeSlug { get; }

    /// <summary>Ob der Wert geleert werden darf.</summary>
    public bool LeerErlaubt { get; }

    /// <summary>Ob das Feld nur gelesen wird.</summary>
    public bool NurLesen { get; }

    /// <summary>Die Spalte, deren Wert eine Zeile einer Liste benennt; <c>null</c> außerhalb von Listen.</summary>
    public string? Zeilenkennzeichen { get; }

    /// <summary>Beschriftungen der Zeilen einer Zahlenreihe (ein Wert je Eintrag), sonst <c>null</c>.</summary>
    public IReadOnlyList<string>? Reihe { get; }

    /// <summary>Untere Grenze des Wertes (bei einer Zahlenreihe jedes Eintrags).</summary>
    public double? Min { get; }

    /// <summary>Obere Grenze des Wertes (bei einer Zahlenreihe jedes Eintrags).</summary>
    public double? Max { get; }

    /// <summary>Ob das Feld zwischen vorgegebenen Einträgen wählt.</summary>
    public bool IstWahl => Typ.IstWahl();

    /// <summary>
    /// Das Feld einer Zeile einer Liste: Schlüssel <c>name[zeile]</c>, der erste Listenpfad
    /// <c>[]</c> zeigt auf die Stelle <c>zeile - 1</c>, der Anzeigename nennt das Kennzeichen der
    /// Zeile (ohne Kennzeichen ihre Nummer). Alle anderen Angaben bleiben.
    /// </summary>
    /// <param name="zeile">Nummer der Zeile, ab 1.</param>
    /// <param name="kennzeichen">Wert der Kennzeichenspalte der Zeile, leer ohne.</param>
    public KiDialogFeld FuerZeile(int zeile, string kennzeichen)
    {
        int stelle = Eigenschaftspfad.IndexOf("[]", System.StringComparison.Ordinal);
        string pfad = stelle < 0
            ? Eigenschaftspfad
            : Eigenschaftspfad.Substring(0, stelle) + "[" + (zeile - 1).ToString(System.Globalization.CultureInfo.InvariantCulture)
              + "]" + Eigenschaftspfad.Substring(stelle + 2);
        string zusatz = string.IsNullOrWhiteSpace(kennzeichen)
            ? zeile.ToString(System.Globalization.CultureInfo.CurrentCulture)
            : kennzeichen.Trim();
        return new KiDialogFeld(
            Name + "[" + zeile.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]", pfad,
            Anzeigename + " (" + zusatz + ")", Typ, Erlaeuterung, Einheit, LeerErlaubt, HilfeSlug,
            Zeilenkennzeichen, NurLesen, zahlenreihe: Reihe, min: Min, max: Max);
    }

    /// <inheritdoc/>
    public override string ToString() => Name + " (" + Typ + ")";
}
