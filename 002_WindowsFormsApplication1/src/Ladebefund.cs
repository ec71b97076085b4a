namespace WindowsFormsApplication1;

/// <summary>
/// Vom Speichervorgang zurückgegebener Ladebefund.
/// </summary>
public sealed record Ladebefund(
  Ladebefundart Art,
  Ladebefundcode Code,
  string Feld = null,
  int? Zeile = null,
  int? ZweiteZeile = null,
  double? Wert1 = null,
  double? Wert2 = null);
