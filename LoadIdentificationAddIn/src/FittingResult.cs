/*
 * Plain data holder for a fitting result: nine double values, two objects from the Tools namespace
 * and a converged flag, all freely settable with no checks.
 */
using LoadIdentificationAddIn.Tools;

public class FittingResult
{
	public double Tsi { get; set; }
	public double T1 { get; set; }
	public double T2 { get; set; }
	public double Th { get; set; }
	public double summe_h { get; set; }
	public double TM { get; set; }
	public double TL { get; set; }
	public double TC { get; set; }
	public double D { get; set; }

	public Resonanzstellen resonanz {get; set;}
	public Koeffizienten koeffizient {get; set;}

	public bool converged { get; set; }
}
