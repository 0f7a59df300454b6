/// <summary>
/// Holds arrays of absolute values and phasing; nothing checks that their lengths match.
/// </summary>
public class FourierResult
{
	public double[] AbsoluteValues { get; set; }
	public double[] Phasing { get; set; }
}
