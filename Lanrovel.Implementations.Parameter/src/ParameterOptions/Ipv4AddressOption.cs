/*
 * Shows and parses a uint as a dotted IPv4 address, byte by byte in BitConverter order. It returns
 * empty text or null when that fails.
 */
namespace Lanrovel.Implementations.Parameter.ParameterOptions
{
  using Lanrovel.Engineering;
  using Lanrovel.Model.Parameter;

  using System;
  using System.Text.RegularExpressions;

  internal class Ipv4AddressOption : ParameterOptionBase, IIpv4AddressOption
  {
    private readonly ITracing tracing;

    public Ipv4AddressOption(IParameter parameter)
      : base(parameter)
    {
      this.tracing = SystemManager.GetTracing(this);
    }

    public override string GetValueText(object value, NumberFormat numberFormat)
    {
      try
      {
        // Needs a boxed uint. The first byte in BitConverter's order is printed first, so this
        // text and ParseValueText round-trip.
        byte[] byteArray = BitConverter.GetBytes((uint)value);
        return string.Format("{0}.{1}.{2}.{3}", byteArray[0], byteArray[1], byteArray[2], byteArray[3]);
      }
      catch (Exception ex)
      {
        this.tracing.Exception("Ipv4AddressOption.GetValueText failed!", ex);
      }
      return "";
    }

    public override object ParseValueText(string text, IFormatProvider formatProvider)
    {
      try
      {
        // The pattern checks only the shape. byte.Parse then rejects groups above 255, which ends
        // in null.
        Regex regexIP = new Regex(@"^(?:[0-9]{1,3}\.){3}[0-9]{1,3}$");
        if (regexIP.IsMatch(text))
        {
          string[] split = text.Split('.');
          byte[] byteArray = new byte[4];
          for (int i = 0; i < 4; i++)
          {
            byteArray[i] = byte.Parse(split[i], formatProvider);
          }

          return BitConverter.ToUInt32(byteArray, 0);
        }
      }
      catch (Exception ex)
      {
        this.tracing.Exception("Ipv4AddressOption.ParseValueText failed!", ex);
      }

      return null;
    }
  }
}
