namespace Lanrovel.Engineering.StrategyLibrary.Firmware
{
  using System;
  using System.Collections.Generic;
  using Lanrovel.OSLoader;
  using Lanrovel.Strategies.Firmware;

  /// <summary>
  /// What the batch command line validations share. The command line is the OS loader's, as the
  /// program gets it: the program, the batch switch (e.g. "-i900batch"), then the batch's arguments.
  /// </summary>
  internal static class BatchValidationCommon
  {
    private static readonly char[] PathSeparators = { '/', '\\' };

    /// <summary>
    /// The options given after the batch switch ("/Controller" or "-Controller"), by name, from
    /// the last <see cref="CommandLineRaw"/>.
    /// </summary>
    public static IDictionary<string, bool> NonDefaultArguments { get; private set; } = new Dictionary<string, bool>();

    /// <summary>
    /// The command line without the options after the batch switch, which go into
    /// <see cref="NonDefaultArguments"/>. An argument that goes on with a path (a file or folder) is no option.
    /// </summary>
    public static IList<string> CommandLineRaw(string[] args)
    {
      var commandLine = new List<string>();
      var options = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
      for (var i = 0; i < args.Length; i++)
      {
        var argument = args[i] ?? string.Empty;
        if (i > 1 && argument.Length > 1 && (argument[0] == '/' || argument[0] == '-') && argument.IndexOfAny(PathSeparators, 1) < 0)
        {
          options[argument.Substring(1)] = true;
        }
        else
        {
          commandLine.Add(argument);
        }
      }

      NonDefaultArguments = options;
      return commandLine;
    }

    /// <summary>
    /// A batch switch with one argument: "?" or "help" (with or without '/' or '-') asks for the
    /// syntax; anything else is a syntax error.
    /// </summary>
    public static int HandleSpecialComands(IList<string> commandLine)
    {
      var command = commandLine[2].Trim('/', '-');
      if (string.Equals(command, "?", StringComparison.Ordinal) || string.Equals(command, "help", StringComparison.OrdinalIgnoreCase))
      {
        return (int)ReturnLevel.BatchHelp;
      }

      return (int)ReturnLevel.SyntaxError;
    }

    /// <summary>
    /// Whether the text is an IPv4 address, as the OS loader checks it.
    /// </summary>
    public static bool IsValidIp(string ipAddressToCheck)
    {
      return CommunicationHelper.IsValidIp(ipAddressToCheck);
    }
  }
}
