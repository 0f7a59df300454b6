using System;


namespace Lanrovel.Oscilloscope2.Common
{
  /// <summary>
  /// Formats given string to expected sizes
  /// </summary>
  public static class StringFormatter
  {
    /// <summary>
    /// Formats a topic to fit into the value line plus a space 
    /// </summary>
    /// <param name="topic">string to be formatted</param>
    /// <param name="length">length of the line the string has to fit into</param>
    /// <returns>the formatted string</returns>
    public static string FormatLine(string topic, int length)
    {
      if (topic == null) throw new ArgumentNullException("topic");
      var formattedString = topic.Trim();
      // For length ≥ 1 the result is exactly length characters. Shorter text is filled with dots
      // to length − 1 and a space is added: ("Freq", 8) → "Freq... ". Longer text is cut to length
      // − 1: ("Frequency", 5) → "Freq ".
      if (formattedString.Length < length)
      {
        for (; formattedString.Length < length - 1; formattedString += ".")
        {
        }
      }
      else
      {
        formattedString = formattedString.Substring(0, length - 1);
      }
      formattedString += " ";
      return formattedString;

    }

    /// <summary>
    /// Formats given string to to fit into the right column
    /// </summary>
    /// <param name="text">string to be formatted</param>
    /// <param name="length">length the string has to fit into</param>
    /// <returns>the formatted string</returns>
    public static string SizeToFit(string text, int length)
    {
      if (text == null) throw new ArgumentNullException("text");
      text = text.Trim();
      // The result is always padded to exactly length characters.
      if (text.Length <= length) return text.PadRight(length);
      // Above 3 characters, the last position holds a single "…" character: ("Frequency", 6) →
      // "Frequ…". At 3 or fewer the text is just cut.
      if (length > 3)
      {
        text = text.Substring(0, length - 1);
        text += "…";
        return text.PadRight(length);
      }
      text = text.Substring(0, length);
      return text.PadRight(length);
    }
  }
}
