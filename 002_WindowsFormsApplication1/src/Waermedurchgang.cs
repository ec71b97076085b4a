/*
 * Holds a complex 2×2 chain matrix relative to identity: D11 and D22 store A11−1 and A22−1, so
 * Einheit is all zeros, and Mal chains matrices; Bezugsperiodenwahl pairs a period with relative
 * R1, C1 and Bauteilkennwerte.
 */
using System.Numerics;

namespace WindowsFormsApplication1
{
	internal readonly record struct Bezugsperiodenwahl(double Periode_d, double R1rel, double C1rel, Bauteilkennwerte Kennwerte)
	{
		/// <summary>
		/// True only for a period of exactly 2.0, compared without tolerance.
		/// </summary>
		internal bool Abgedeckt => this.Periode_d==2.0d;

	}

	/// <summary>
	/// Dynamische Kettenmatrix mit komplexen Elementen (Laborverfahren / Kettenleiter).
	/// </summary>
	internal readonly struct Kettenmatrix
	{
		internal Kettenmatrix(Complex d11, Complex a12, Complex a21, Complex d22)
		{
			D11 = d11;
			A12 = a12;
			A21 = a21;
			D22 = d22;
		}

		internal Complex D11 { get; }
		internal Complex A12 { get; }
		internal Complex A21 { get; }
		internal Complex D22 { get; }

		internal Complex A11 => Complex.One + D11;
		internal Complex A22 => Complex.One + D22;

		internal static Kettenmatrix Einheit => new Kettenmatrix(Complex.Zero, Complex.Zero, Complex.Zero, Complex.Zero);

		internal Kettenmatrix Mal(in Kettenmatrix l)
		{
			Complex Ll_D11 = l.D11;
			Complex Ll_A12 = l.A12;
			Complex Ll_A21 = l.A21;
			Complex Ll_D22 = l.D22;
			// Expands (I+D)(I+L) = I+D+L+D·L, giving this times l in offset form; e.g.
			// Einheit.Mal(l) returns l's values.
			return new Kettenmatrix(
				D11 + Ll_D11 + (D11 * Ll_D11 + A12 * Ll_A21),
				A12 + Ll_A12 + (D11 * Ll_A12 + A12 * Ll_D22),
				A21 + Ll_A21 + (A21 * Ll_D11 + D22 * Ll_A21),
				D22 + Ll_D22 + (A21 * Ll_A12 + D22 * Ll_D22));
		}
	}
}
