namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Eine hervorgehobene Fläche des Gebäudes mit ihrer Art, ihrem Bauteil, ihrem Raum und
/// gegebenenfalls ihrem Dreieck.
/// </summary>
public sealed record GebaeudeVollstaendigkeitsflaeche(
    string Schluessel,
    string Art,
    string Bauteil,
    string Raum,
    int? Dreieck,
    bool Vereinfacht,
    bool OhneEigenschaften = false,
    bool Unbeheizt = false);
