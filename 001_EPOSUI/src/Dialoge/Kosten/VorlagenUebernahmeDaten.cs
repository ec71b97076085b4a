using System;
using System.Collections.Generic;
using KiKern;

namespace EPOS.UI.Dialoge.Kosten;

/// <summary>
/// Die Wahl der Vorlagenübernahme: aus einer Vorlage oder aus einem Projekt, das Zielprojekt, die
/// Quellvorlage, das Quellprojekt mit seiner Anlage (0 = nichts gewählt) und ob Investitions- oder
/// Betriebskosten.
/// </summary>
public sealed record VorlagenUebernahmeWahl(bool AusVorlage, int Zielprojekt, int Vorlage, int Quellprojekt, int Quellanlage, bool Invest);

/// <summary>Eine Position der gewählten Vorlage, wie das Raster sie zeigt.</summary>
public sealed record VorlagenPositionZeile(string Bezeichnung, string Bemessung, string Satz, string Nutzungsdauer, string Zustand);

/// <summary>Die Vorschau zur Wahl: ihr Text und ob übernommen werden kann.</summary>
public sealed record VorlagenUebernahmeVorschau(string Text, bool UebernahmeMoeglich);

/// <summary>Die Antwort des Übernehmens: ob es fehlschlug und die Meldung.</summary>
public sealed record VorlagenUebernahmeAntwort(bool Fehler, string Meldung);

/// <summary>Das Ende der Vorlagenübernahme: ob geschrieben wurde und in welchem Kostenkreis.</summary>
public sealed record VorlagenUebernahmeSchluss(bool Geschrieben, bool Invest);

/// <summary>
/// Die Sicht der KI auf die Vorlagenübernahme; jedes Feld geht über die Wege der Maske, der
/// Sperrgrund über ihren kleingeschriebenen Feldnamen.
/// </summary>
public sealed class VorlagenUebernahmeKiSicht(
    Func<string, int?> lesen,
    Action<string, object?> setzen,
    Func<string, IReadOnlyList<KiWahleintrag>> wahl,
    Func<string, string?> sperrgrund)
{
    /// <summary>Warum das Feld gesperrt ist; null, wenn es frei ist.</summary>
    public string? Sperrgrund(string feld) => sperrgrund(feld);

    public int? Zielprojekt { get => lesen(nameof(Zielprojekt)); set => setzen(nameof(Zielprojekt), value); }
    public IReadOnlyList<KiWahleintrag> ZielprojektWahl => wahl(nameof(Zielprojekt));
    public int? Quelle { get => lesen(nameof(Quelle)); set => setzen(nameof(Quelle), value); }
    public IReadOnlyList<KiWahleintrag> QuelleWahl => wahl(nameof(Quelle));
    public int? Kategorie { get => lesen(nameof(Kategorie)); set => setzen(nameof(Kategorie), value); }
    public IReadOnlyList<KiWahleintrag> KategorieWahl => wahl(nameof(Kategorie));
    public int? Variante { get => lesen(nameof(Variante)); set => setzen(nameof(Variante), value); }
    public IReadOnlyList<KiWahleintrag> VarianteWahl => wahl(nameof(Variante));
    public int? Quellprojekt { get => lesen(nameof(Quellprojekt)); set => setzen(nameof(Quellprojekt), value); }
    public IReadOnlyList<KiWahleintrag> QuellprojektWahl => wahl(nameof(Quellprojekt));
    public int? Quellanlage { get => lesen(nameof(Quellanlage)); set => setzen(nameof(Quellanlage), value); }
    public IReadOnlyList<KiWahleintrag> QuellanlageWahl => wahl(nameof(Quellanlage));
}
