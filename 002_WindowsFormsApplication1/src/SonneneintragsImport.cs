using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>Rohwerte einer Sonneneintragsfläche als aus den Baukörpern gelesen.</summary>
public sealed record Sonneneintragseingang(
    double? Grundflaeche, IReadOnlyList<Sonneneintragsfenster> Fenster,
    double? BauweiseWhm2K, string Sommerklimaregion, bool Wohnen, string Nachtlueftung);

/// <summary>Eine Grenzwertzeile: kennzeichnende Eingangswerte sowie der anzuwendende Wert.</summary>
public sealed record Sonneneintragsanteilzeile(
    Sonneneintragsanteil Anteil, string Fundstelle, double Wert,
    double Steigung = 0, string? Nachtlueftung = null, Bauart4108? Bauart = null,
    string? Region = null, bool? Wohnen = null,
    double? NeigungVon = null, double? NeigungBis = null, double? AzimutVon = null,
    double? AzimutBis = null, double? GBis = null,
    Sonneneintragsbezug Bezug = Sonneneintragsbezug.Grundflaeche);

/// <summary>Eine Zeile des vierten Nachweises (Verzicht bei geringer Sonnenexposition).</summary>
public sealed record Sonneneintragsverzichtszeile(
    string Fundstelle, double GrenzeFwg, bool? Wohnen = null,
    double? NeigungVon = null, double? NeigungBis = null, double? AzimutVon = null,
    double? AzimutBis = null, double? FcBis = null, string? NachtlueftungMindestens = null,
    double? GBis = null);
