/*
 * Immutable value records: a parameter set, a CSV file as its name and raw bytes, a per-row
 * message, and a preview that holds status, error text, data row count, names and messages.
 */
using System.Collections.Generic;


namespace EPOS.UI.Dialoge.Erzeuger;


public sealed record RueckkuehlwerkVorgaben(double AnnaeherungK, int VentilatorStufen, double VentilatorDrehzahlMin, double BefeuchtungWirkungsgrad, double BefeuchtungAbC, double VerdunstungFaktor, double Eindickung, double DriftAnteil, bool Verdunstungskuehlanlage);


public sealed record RueckkuehlwerkCsvDatei(string Name, byte[] Inhalt);


public sealed record RueckkuehlwerkCsvMeldung(int Zeile, string Feld, string Grund, string Text);


/// <summary>
/// Meldungen holds entries of the record above, each tied to a Zeile and a Feld.
/// </summary>
public sealed record RueckkuehlwerkCsvVorschau(bool Ok, string Fehler, string Datei, int Datenzeilen, IReadOnlyList<string> Namen, IReadOnlyList<RueckkuehlwerkCsvMeldung> Meldungen);
