/*
 * Defines the abstract base for parameters along with static helpers shared by all parameter
 * kinds. The helpers turn values into display text, either decimal or fixed-width hex, with byte
 * arrays as run-together hex and other sequences as comma lists. Other helpers parse text into a
 * typed value chosen by TypeCode, map LXD data type names to a CLR type and an ItemDataType, and
 * return the min and max of a type. The instance conversion methods hand work to OptionBase when
 * it is set and pass values through unchanged when it is not. Parsing failures are traced and
 * reported as a null result, not thrown, except for the null-argument checks.
 */
namespace Lanrovel.Implementations.Parameter
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.Globalization;
   using System.Text;
   using DorsaVo;
   using Lanrovel.Engineering;
   using Lanrovel.Implementations.Parameter.Dependencies;
   using Lanrovel.Implementations.Parameter.ParameterOptions;
   using Lanrovel.Model.Communication;
   using Lanrovel.Model.Device;
   using Lanrovel.Model.Parameter;

   /// <seealso cref="IParameter" />
   // ReSharper disable once PartialTypeWithSinglePart
   internal abstract partial class ParameterBase : IParameter
   {
      /// <summary>
      /// The tracing instance.
      /// </summary>
      private static ITracing tracing = SystemManager.GetTracing(typeof(ParameterBase));

      /// <summary>
      /// The culture used for LXD-file numbers.
      /// </summary>
      private static CultureInfo lxdCulture;

      /// <summary>
      /// The static initializer normally sets tracing already. Only if it left tracing null does
      /// the first constructed instance supply one via GetTracing(this), and every later static
      /// call then shares it.
      /// </summary>
      protected ParameterBase()
      {
         // ReSharper disable once MergeConditionalExpression
         tracing = tracing ?? SystemManager.GetTracing(this);
      }

      /// <seealso cref="IParameter.Id" />
      public abstract ParameterId Id { get; }

      /// <seealso cref="IParameter.DisplayName" />
      public abstract string DisplayName { get; }

      /// <seealso cref="IParameter.FullName" />
      public abstract string FullName { get; }

      /// <seealso cref="IParameter.ValueDataType" />
      public Type ValueDataType { get; protected set; }

      /// <seealso cref="IParameter.DefaultValue" />
      public abstract IParameterValue DefaultValue { get; }

      /// <seealso cref="IParameter.Unit" />
      public abstract string Unit { get; }

      /// <seealso cref="IParameter.ItemDataType" />
      public abstract ItemDataType ItemDataType { get; }

      /// <seealso cref="IParameter.Attributes" />
      public ParameterAttributes Attributes { get; protected set; }

      /// <seealso cref="IParameter.Option" />
      public IParameterOption Option => OptionBase;

      /// <seealso cref="IParameter.Device" />
      public IDevice Device => ParameterList?.Device;

      /// <seealso cref="IParameter.Dependency" />
      public IDependency Dependency { get; protected set; }

      /// <seealso cref="IParameter.ParameterList" />
      public ParameterList ParameterList { get; internal set; }

      /// <summary>
      /// Gets or sets option data associated with this parameter.
      /// </summary>
      /// <value>
      /// The <see cref="ParameterOptionBase"/> associated witht this parameter.
      /// </value>
      internal ParameterOptionBase OptionBase { get; set; }

      /// <summary>
      /// Gets the item definition of this parameter for the given connection.
      /// </summary>
      /// <param name="connection">The connection.</param>
      /// <returns>The item definition.</returns>
      public abstract IItemDefinition GetItemDefinition(IConnection connection);

      /// <summary>
      /// Returns a <see cref="string"/> that represents this parameter.
      /// </summary>
      /// <returns>
      /// A <see cref="string"/> that represents this parameter.
      /// </returns>
      public override string ToString()
      {
         // The text comes from the id alone, so two parameters with equal ids print the same.
         return Id.IdString;
      }

      #region convert functions

      /// <summary>
      /// Converts a device value to its optionally rounded physical value.
      /// </summary>
      /// <param name="deviceValue">The raw device value.</param>
      /// <returns>The converted value.</returns>
      /// <exception cref="System.OverflowException">Conversion from device value to parameter value failed!</exception>
      public virtual object ConvertToValue(object deviceValue)
      {
         // Option simply exposes OptionBase, so this null test also decides whether OptionBase is
         // used. Without an option the raw device value is returned as the physical value.
         return Option == null ? deviceValue : OptionBase.ConvertToValue(deviceValue);
      }

      /// <summary>
      /// Converts a parameter value to its raw device value.
      /// </summary>
      /// <param name="value">The physical value.</param>
      /// <returns>The converted raw device value.</returns>
      /// <exception cref="System.OverflowException">Conversion from parameter value to device value failed!</exception>
      public virtual object ConvertToDeviceValue(object value)
      {
         // This mirrors ConvertToValue: with no option the physical value goes back to the device
         // untouched.
         return Option == null ? value : OptionBase.ConvertToDeviceValue(value);
      }

      /// <summary>
      /// Gets the text visualization of a value.
      /// </summary>
      /// <param name="value">The physical value.</param>
      /// <param name="numberFormat">The number format.</param>
      /// <returns>The converted value text.</returns>
      public virtual string GetValueText(object value, NumberFormat numberFormat)
      {
         // Null is caught here before any option is consulted, so OptionBase.GetValueText never
         // receives null and null always shows as "(null)".
         if (value == null) return "(null)";
         return Option == null ? value.ToString() : OptionBase.GetValueText(value, numberFormat);
      }

      /// <summary>
      /// Gets the text from a physical value.
      /// </summary>
      /// <param name="value">The value.</param>
      /// <param name="numberFormat">The <see cref="NumberFormat"/>.</param>
      /// <returns>The text of the value.</returns>
      internal static string GetValueString(object value, NumberFormat numberFormat)
      {
         // The type tests below run in a fixed order that decides the text. The order is null,
         // then string, then any value type, then byte[], then any other IEnumerable, then
         // ToString in the regional culture.
         tracing.EnterMethod(value, numberFormat);
         var result = string.Empty;
         // Each cast is done once up front and gives null when value is not of that type.
         string strValue = value as string;
         byte[] byteArrayValue = value as byte[];
         var enumerableValue = value as IEnumerable;

         // Any exception while formatting is traced and swallowed. The method then returns
         // whatever text result held at that moment, for a sequence possibly only the items done
         // so far.
         try
         {
            if (value == null)
            {
               result = "(null)";
            }
            else if (strValue != null)
            {
               // Strings are tested before IEnumerable because a string enumerates its chars.
               // Without this branch, "AB" would come out as "A, B".
               result = strValue;
            }
            else if (value.GetType().IsValueType)
            {
               // "{0}" stays in use for decimal output and for value types that have no hex width
               // below, such as bool, decimal or DateTime. Those types print normally even in hex
               // mode.
               string formatString = "{0}";
               var isFloatOrDouble = false;
               if (numberFormat == NumberFormat.Hexadecimal)
               {
                  if (value is byte || value is sbyte)
                  {
                     // X2 pads to two digits, so byte 10 gives "0x0A". A negative sbyte prints its
                     // two's complement, so -1 gives "0xFF".
                     formatString = "0x{0:X2}";
                  }
                  else if (value is short || value is ushort)
                  {
                     formatString = "0x{0:X4}";
                  }
                  else if (value is int || value is uint)
                  {
                     // Width always matches the type size, so int 255 gives "0x000000FF" and int
                     // -1 gives "0xFFFFFFFF".
                     formatString = "0x{0:X8}";
                  }
                  else if (value is long || value is ulong)
                  {
                     formatString = "0x{0:X16}";
                  }
                  else if (value is float || value is double)
                  {
                     // The X format does not apply to float or double, so these are only flagged
                     // here. ConvertToHexString then prints their raw bits instead.
                     isFloatOrDouble = true;
                  }
               }

               // Every value type goes through here, decimal mode included. With "{0}" and no
               // float flag, the helper reduces to plain formatting in the regional culture.
               result = ConvertToHexString(value, formatString, isFloatOrDouble);
            }
            else if (byteArrayValue != null)
            {
               result = string.Empty;
               // Bytes are joined with no prefix and no separator, whatever numberFormat says.
               // {0x01, 0xAB} gives "01AB", and an empty array gives "".
               foreach (var item in byteArrayValue)
               {
                  result += string.Format(Engineering.CultureSettings.RegionalSettings, "{0:X2}", item);
               }
            }
            else if (enumerableValue != null)
            {
               result = string.Empty;
               // Each element is formatted recursively with the same number format and joined by
               // ", ". An int[] {1, 2} in hex gives "0x00000001, 0x00000002", and a null element
               // shows as "(null)".
               foreach (var item in enumerableValue)
               {
                  if (result.Length > 0) result += ", ";
                  result += GetValueString(item, numberFormat);
               }
            }
            else
            {
               // This fallback covers reference types that are neither string, byte[] nor
               // enumerable.
               result = string.Format(Engineering.CultureSettings.RegionalSettings, "{0}", value);
            }
         }
         catch (Exception ex)
         {
            tracing.Exception(ex);
         }

         tracing.LeaveMethod(result);
         return result;
      }

      /// <summary>
      /// Prints an integral value through the prepared format string, or prints a float or double
      /// as the hex of its IEEE 754 bit pattern.
      /// </summary>
      private static string ConvertToHexString(object value, string formatString, bool isFloatOrDouble)
      {
         string result = string.Empty;
         if (!isFloatOrDouble)
         {
            result = string.Format(Engineering.CultureSettings.RegionalSettings, formatString, value);
         }
         else
         {
            byte[] binaryValue = null;
            if (value is float)
            {
               // ReSharper disable once PossibleInvalidCastException
               binaryValue = BitConverter.GetBytes((float)value);
            }
            else if (value is double)
            {
               // ReSharper disable once PossibleInvalidCastException
               binaryValue = BitConverter.GetBytes((double)value);
            }

            if (binaryValue != null)
            {
               // BitConverter yields bytes in machine order. Reversing them on little-endian
               // machines puts the most significant byte first. 1.0f yields 00 00 80 3F, which is
               // reversed to "0x3F800000", and 1.0 as a double gives "0x3FF0000000000000".
               if (BitConverter.IsLittleEndian)
               {
                  Array.Reverse(binaryValue);
               }

               var hexValueString = new StringBuilder(binaryValue.Length * 2);
               foreach (var item in binaryValue)
               {
                  hexValueString.AppendFormat("{0:X2}", item);
               }

               // A float always gives 8 hex digits and a double 16, both after the "0x" prefix.
               result = "0x" + hexValueString;
            }
         }

         return result;
      }

      /// <summary>
      /// Gets the format provider for parsing and converting LXD-file numbers.
      /// </summary>
      /// <value>
      /// The LXD format provider.
      /// </value>
      internal static IFormatProvider LxdFormatProvider
      {
         get
         {
            // The culture is built on first use and then reused. useUserOverride false ignores the
            // user's regional changes, so LXD numbers always use "." for decimals and "," for
            // groups.
            if (lxdCulture == null)
            {
               lxdCulture = new CultureInfo("en-US", false);
            }

            return lxdCulture;
         }
      }

      /// <summary>
      /// Converts a the given input to a value object.
      /// </summary>
      /// <param name="text">The text value of the parameter value (e.g. from an edit control in the UI).</param>
      /// <param name="formatProvider">The format provider for parsing the text.</param>
      /// <returns>
      /// The result of the operation.
      /// </returns>
      internal ParseResult Parse(string text, IFormatProvider formatProvider)
      {
         // Parsing of the text is left wholly to the option. The ParseResult carries either a
         // Value or a Message, never both.
         tracing.EnterMethod(text, formatProvider);
         var result = new ParseResult();
         string message = null;
         object value = null;

         try
         {
            // An exception here, including one because OptionBase is null, is traced, and its
            // message becomes the result's Message.
            value = OptionBase.ParseValueText(text, formatProvider);
         }
         catch (Exception ex)
         {
            tracing.Exception("Parse value failed.", ex);
            message = ex.Message;
         }

         // A null value ends here both after an exception and when ParseValueText returns null
         // without throwing. In the second case Message stays null too.
         if (value == null)
         {
            result.Message = message;
         }
         else
         {
            result.Value = new ParameterValue(this, value, null);
         }

         tracing.LeaveMethod(result);
         return result;
      }

      /// <summary>
      /// Converts the specified string representation of a value to its physical counterpart by using the default format provider.
      /// </summary>
      /// <param name="destinationType">The destination type.</param>
      /// <param name="valueString">The string representation of the value to convert.</param>
      /// <param name="formatProvider">The format provider.</param>
      /// <returns>
      /// The value represented by <paramref name="valueString"/>; a subtype of <see cref="object" />.
      /// </returns>
      /// <exception cref="ArgumentNullException"><paramref name="destinationType" /> is <see langword="null" />.</exception>
      /// <exception cref="ArgumentNullException"><paramref name="valueString" /> is <see langword="null" />.</exception>
      internal static object Parse(Type destinationType, string valueString, IFormatProvider formatProvider)
      {
         // This overload drops the message, so callers can only test the result for null to detect
         // failure.
         string message;
         return Parse(destinationType, valueString, formatProvider, out message);
      }

      /// <summary>
      /// Converts the specified string representation of a value to its physical counterpart by using the default format provider.
      /// </summary>
      /// <param name="destinationType">The destination type.</param>
      /// <param name="valueString">The string representation of the value to convert.</param>
      /// <param name="formatProvider">The format provider.</param>
      /// <param name="message">A text for an error message.</param>
      /// <returns>
      /// The value represented by <paramref name="valueString" />; a subtype of <see cref="object" />.
      /// </returns>
      /// <exception cref="ArgumentNullException"><paramref name="destinationType" /> is <see langword="null" />.</exception>
      /// <exception cref="ArgumentNullException"><paramref name="valueString" /> is <see langword="null" />.</exception>
      internal static object Parse(Type destinationType, string valueString, IFormatProvider formatProvider, out string message)
      {
         // Message stays null on success and is set only by the catch blocks below.
         message = null;

         // Both null checks run before the try block, so these ArgumentNullExceptions reach the
         // caller instead of turning into a message.
         if (destinationType == null)
         {
            throw new ArgumentNullException(nameof(destinationType));
         }

         if (valueString == null)
         {
            throw new ArgumentNullException(nameof(valueString));
         }

         if (formatProvider == null)
         {
            // A null provider falls back to the current culture. Separators then follow the
            // machine's settings unless a provider such as LxdFormatProvider is passed.
            formatProvider = CultureInfo.CurrentCulture;
         }

         object value;

         try
         {
            // Upper-casing still lets bool.Parse accept "true", since it ignores case. Hex digits
            // stay valid and an exponent reads as "E".
            var trimmedCaseCleanedString = valueString.Trim().ToUpperInvariant();

            NumberStyles numberStyle = NumberStyles.Number;
            // The prefix is matched only at the very first character of the untrimmed input. Text
            // with leading spaces before "0x" is parsed as decimal and fails.
            if (valueString.StartsWith("0X", StringComparison.OrdinalIgnoreCase) == true)
            {
               // HexNumber permits only hex digits and surrounding whitespace, with no sign or
               // decimal point. Signed types read the digits as two's complement, so "0xFF" for
               // sbyte gives -1 and "0x1F" for int gives 31.
               numberStyle = NumberStyles.HexNumber;
               trimmedCaseCleanedString = trimmedCaseCleanedString.Substring(2);
            }

            switch (Type.GetTypeCode(destinationType))
            {
               case TypeCode.SByte:
                  value = sbyte.Parse(trimmedCaseCleanedString, numberStyle, formatProvider);
                  break;

               case TypeCode.Int16:
                  value = short.Parse(trimmedCaseCleanedString, numberStyle, formatProvider);
                  break;

               case TypeCode.Int32:
                  value = int.Parse(trimmedCaseCleanedString, numberStyle, formatProvider);
                  break;

               case TypeCode.Int64:
                  value = long.Parse(trimmedCaseCleanedString, numberStyle, formatProvider);
                  break;

               case TypeCode.Byte:
                  value = byte.Parse(trimmedCaseCleanedString, numberStyle, formatProvider);
                  break;

               case TypeCode.Boolean:
                  // bool ignores numberStyle and the provider, so only "TRUE" or "FALSE", after
                  // trimming, succeed.
                  value = bool.Parse(trimmedCaseCleanedString);
                  break;

               case TypeCode.UInt16:
                  value = ushort.Parse(trimmedCaseCleanedString, numberStyle, formatProvider);
                  break;

               case TypeCode.UInt32:
                  value = uint.Parse(trimmedCaseCleanedString, numberStyle, formatProvider);
                  break;

               case TypeCode.UInt64:
                  value = ulong.Parse(trimmedCaseCleanedString, numberStyle, formatProvider);
                  break;

               case TypeCode.Double:
                  //// only digits and decimal separator allowed
                  NumberFormatInfo formatInfo = NumberFormatInfo.GetInstance(formatProvider);
                  // NumberStyles.Number would accept group separators, so a double with one is
                  // rejected outright. In en-US, "1,000" ends as InvalidInput.
                  if (trimmedCaseCleanedString.Contains(formatInfo.NumberGroupSeparator))
                  {
                     throw new FormatException("NumberGroupSeparator not allowed!");
                  }

                  // AllowExponent lets "1.5E3" give 1500. Floating types reject the hex specifier
                  // with an exception, so "0x" input for Double or Single always ends as
                  // InvalidInput.
                  value = double.Parse(trimmedCaseCleanedString, numberStyle | NumberStyles.AllowExponent, formatProvider);
                  break;

               case TypeCode.Single:
                  // Unlike the Double case, group separators are not rejected here. In en-US,
                  // "1,000" parses to 1000f.
                  NumberStyles styles = numberStyle | NumberStyles.AllowExponent;
                  value = float.Parse(trimmedCaseCleanedString, styles, formatProvider);
                  break;

               case TypeCode.String:
                  // Strings come back as given, without trimming or upper-casing.
                  value = valueString;
                  break;

               case TypeCode.DateTime:
                  value = DateTime.Parse(trimmedCaseCleanedString, formatProvider, DateTimeStyles.None);
                  break;

               default:
                  // byte[] has no TypeCode of its own and falls under Object. ParseArray receives
                  // the untrimmed original text and returns null on bad hex without throwing, so
                  // the caller then gets null with message still null.
                  if (destinationType == typeof(byte[]))
                  {
                     value = ParseArray(valueString);
                  }
                  else
                  {
                     // Every other type, including decimal and char, lands in the first catch and
                     // reports DataTypeNotSupported.
                     throw new NotSupportedException("Data type not supported.");
                  }

                  break;
            }
         }
         catch (NotSupportedException ex)
         {
            tracing.Exception(string.Format(CultureInfo.InvariantCulture, "Parse failed: {0} -> {1}", valueString, destinationType), ex);
            value = null;
            message = Resources.DataTypeNotSupported;
         }
         catch (Exception ex)
         {
            tracing.Exception(string.Format(CultureInfo.InvariantCulture, "Parse failed: {0} -> {1}", valueString, destinationType), ex);
            value = null;
            message = Resources.InvalidInput;
         }

         return value;
      }

      /// <summary>
      /// Reads hex characters two at a time, one byte per pair. An odd trailing character forms its
      /// own low byte, so "ABC" has length 3, gives (3+1)/2 = 2 bytes, and yields {0xAB, 0x0C}. An
      /// empty string gives an empty array.
      /// </summary>
      private static byte[] ParseArray(string hexString)
      {
         string upperHexString = hexString.ToUpperInvariant();
         var values = new byte[(upperHexString.Length + 1) / 2];

         for (var idx = 0; idx < values.Length; idx++)
         {
            string sub;
            // When fewer than two characters remain, only the last single character is taken.
            if (upperHexString.Length >= idx * 2 + 2)
            {
               sub = upperHexString.Substring(idx * 2, 2);
            }
            else
            {
               sub = upperHexString.Substring(idx * 2, 1);
            }

            // The first pair that is not hex makes the whole result null instead of a partial
            // array.
            if (!byte.TryParse(sub, NumberStyles.HexNumber, null, out values[idx]))
            {
               return null;
            }
         }

         return values;
      }

      /// <summary>
      /// Compares the given values with the default comparer.
      /// </summary>
      /// <param name="a">First input.</param>
      /// <param name="b">Second input.</param>
      /// <returns>
      /// A signed number indicating the relative values of x and y.
      /// </returns>
      internal static int Compare(object a, object b)
      {
         // Nulls sort before non-null values and equal references give 0. Strings compare by
         // invariant culture and other values by a's IComparable. Boxed values of different types,
         // such as int against long, throw ArgumentException.
         return Comparer.DefaultInvariant.Compare(a, b);
      }

      /// <summary>
      /// Gets the current localized string.
      /// </summary>
      /// <param name="lxdLocalizedElement">The LXD localized element.</param>
      /// <returns>The current localized string.</returns>
      internal static string GetLocalizedString(LXDLocalizedElement lxdLocalizedElement)
      {
         if (lxdLocalizedElement == null) return null;
         // The text is picked by the current CultureSettings.Language, so the same element can
         // yield different strings after a language change.
         return lxdLocalizedElement.GetLocalizedCDATA(CultureSettings.Language);
      }

      /// <summary>
      /// Gets the data type of the given <see cref="LXDElement"/>.
      /// </summary>
      /// <param name="lxdElement">The LXD element.</param>
      /// <param name="valueType">Type of the value.</param>
      /// <param name="itemDataType">Type of the item data.</param>
      internal static void GetDataType(LXDElement lxdElement, out Type valueType, out ItemDataType itemDataType)
      {
         // These defaults stand when the data type name is unknown. With no data type element at
         // all, the method returns at once and the display factor and limits are never checked.
         valueType = null;
         itemDataType = ItemDataType.VisibleString;

         var lxdDataType = LXDServiceProvider.ResolveTemplateElement<LXDDataType>(lxdElement);
         if (lxdDataType == null) return;

         // Upper-casing makes the names case-insensitive. Two naming families map to the same
         // results: INT32VD, INT32VH and INTEGER_32 all give int with Integer32, and the BITFIELD
         // names map to unsigned types of the same width.
         string dataType = lxdDataType.Value.ToUpperInvariant();
         if (dataType == "INT32VD")
         {
            valueType = typeof(int);
            itemDataType = ItemDataType.Integer32;
         }
         else if (dataType == "INT32VH")
         {
            valueType = typeof(int);
            itemDataType = ItemDataType.Integer32;
         }
         else if (dataType == "INT16VH")
         {
            valueType = typeof(short);
            itemDataType = ItemDataType.Integer16;
         }
         else if (dataType == "INT8VH")
         {
            valueType = typeof(sbyte);
            itemDataType = ItemDataType.Integer8;
         }
         else if (dataType == "UINT32VH")
         {
            valueType = typeof(uint);
            itemDataType = ItemDataType.Unsigned32;
         }
         else if (dataType == "UINT16VH")
         {
            valueType = typeof(ushort);
            itemDataType = ItemDataType.Unsigned16;
         }
         else if (dataType == "UINT8VH")
         {
            valueType = typeof(byte);
            itemDataType = ItemDataType.Unsigned8;
         }
         else if (dataType == "VSTRING")
         {
            valueType = typeof(string);
            itemDataType = ItemDataType.VisibleString;
         }
         else if (dataType == "OSTRING")
         {
            valueType = typeof(byte[]);
            itemDataType = ItemDataType.OctedString;
         }
         else if (dataType == "UNSIGNED_64")
         {
            valueType = typeof(ulong);
            itemDataType = ItemDataType.Unsigned64;
         }
         else if (dataType == "UNSIGNED_32")
         {
            valueType = typeof(uint);
            itemDataType = ItemDataType.Unsigned32;
         }
         else if (dataType == "UNSIGNED_16")
         {
            valueType = typeof(ushort);
            itemDataType = ItemDataType.Unsigned16;
         }
         else if (dataType == "UNSIGNED_8")
         {
            valueType = typeof(byte);
            itemDataType = ItemDataType.Unsigned8;
         }
         else if (dataType == "INTEGER_64")
         {
            valueType = typeof(long);
            itemDataType = ItemDataType.Integer64;
         }
         else if (dataType == "INTEGER_32")
         {
            valueType = typeof(int);
            itemDataType = ItemDataType.Integer32;
         }
         else if (dataType == "INTEGER_16")
         {
            valueType = typeof(short);
            itemDataType = ItemDataType.Integer16;
         }
         else if (dataType == "INTEGER_8")
         {
            valueType = typeof(sbyte);
            itemDataType = ItemDataType.Integer8;
         }
         else if (dataType == "BITFIELD_8")
         {
            valueType = typeof(byte);
            itemDataType = ItemDataType.Unsigned8;
         }
         else if (dataType == "BITFIELD_16")
         {
            valueType = typeof(ushort);
            itemDataType = ItemDataType.Unsigned16;
         }
         else if (dataType == "BITFIELD_32")
         {
            valueType = typeof(uint);
            itemDataType = ItemDataType.Unsigned32;
         }
         else if (dataType == "BITFIELD_64")
         {
            valueType = typeof(ulong);
            itemDataType = ItemDataType.Unsigned64;
         }
         else if (dataType == "VISIBLE_STRING")
         {
            valueType = typeof(string);
            itemDataType = ItemDataType.VisibleString;
         }
         else if (dataType == "OCTET_STRING")
         {
            valueType = typeof(byte[]);
            itemDataType = ItemDataType.OctedString;
         }
         else if (dataType == "FLOAT_32")
         {
            valueType = typeof(float);
            itemDataType = ItemDataType.Real32;
         }
         else if (dataType == "FLOAT_64")
         {
            valueType = typeof(double);
            itemDataType = ItemDataType.Real64;
         }
         else if (dataType == "DATE")
         {
            valueType = typeof(DateTime);
            // DATE maps to DateTime, but its item data type is TimeOfDay.
            itemDataType = ItemDataType.TimeOfDay;
         }
         else if (dataType == "BOOLEAN")
         {
            valueType = typeof(bool);
            itemDataType = ItemDataType.Boolean;
         }

         LXDDisplayFactor factor = LXDServiceProvider.ResolveTemplateElement<LXDDisplayFactor>(lxdElement);
         // Only the value type changes; itemDataType keeps the declared kind. INTEGER_16 with
         // denominator "10" gives double with Integer16. The test is a string comparison, so a
         // denominator such as "1.0" also forces double.
         if (factor != null && factor.Denominator != null && factor.Denominator != "1")
         {
            // there is a factor != 1, the value must be double!
            valueType = typeof(double);
         }

         LXDLimits limits = LXDServiceProvider.ResolveTemplateElement<LXDLimits>(lxdElement);
         // Only a step written with a leading "0." counts, such as "0.5". A step like ".5" leaves
         // the type alone.
         if (limits != null && limits.Step != null && limits.Step.StartsWith("0.", StringComparison.OrdinalIgnoreCase))
         {
            // there is a step < 1, the value must be double!
            valueType = typeof(double);
         }
      }

      /// <summary>
      /// Converts a string to a value of the given type.
      /// </summary>
      /// <param name="destinationType">Type of the destination.</param>
      /// <param name="strValue">The string value.</param>
      /// <returns>The converted value.</returns>
      internal static object ConvertStringToGivenType(Type destinationType, string strValue)
      {
         // Returns null instead of throwing when either argument is null, unlike Parse.
         if (strValue == null || destinationType == null)
         {
            return null;
         }

         // A fresh en-US culture is made on each call, so results do not depend on machine
         // settings.
         IFormatProvider culture = new CultureInfo("en-US", false);

         object convertedValue = null;
         // TryParse failures leave convertedValue null with nothing traced. Unlike Parse, there is
         // no "0x" hex support and no error message, only null.
         try
         {
            switch (Type.GetTypeCode(destinationType))
            {
               case TypeCode.SByte:
                  sbyte sbyteValue;
                  // NumberStyles.Number allows group separators and a decimal point, so "1,000"
                  // gives 1000. Integer types also accept zero fractions: "5.0" gives 5, while
                  // "5.5" fails and leaves null.
                  if (sbyte.TryParse(strValue, NumberStyles.Number, culture, out sbyteValue))
                  {
                     convertedValue = sbyteValue;
                  }

                  break;

               case TypeCode.Int16:
                  short shortValue;
                  if (short.TryParse(strValue, NumberStyles.Number, culture, out shortValue))
                  {
                     convertedValue = shortValue;
                  }

                  break;

               case TypeCode.Int32:
                  int intValue;
                  if (int.TryParse(strValue, NumberStyles.Number, culture, out intValue))
                  {
                     convertedValue = intValue;
                  }

                  break;

               case TypeCode.Int64:
                  long longValue;
                  if (long.TryParse(strValue, NumberStyles.Number, culture, out longValue))
                  {
                     convertedValue = longValue;
                  }

                  break;

               case TypeCode.Byte:
                  byte byteValue;
                  if (byte.TryParse(strValue, NumberStyles.Number, culture, out byteValue))
                  {
                     convertedValue = byteValue;
                  }

                  break;

               case TypeCode.Boolean:
                  bool boolValue;
                  // bool first accepts "true" or "false" in any case, then integer 0 or 1. Any
                  // other integer, such as 2, leaves null. The int fallback uses the current
                  // culture.
                  if (bool.TryParse(strValue, out boolValue))
                  {
                     convertedValue = boolValue;
                  }
                  else
                  {
                     int intBoolValue;
                     if (int.TryParse(strValue, out intBoolValue))
                     {
                        if (intBoolValue == 0)
                        {
                           convertedValue = false;
                        }
                        else if (intBoolValue == 1)
                        {
                           convertedValue = true;
                        }
                     }
                  }

                  break;

               case TypeCode.UInt16:
                  ushort ushortValue;
                  if (ushort.TryParse(strValue, NumberStyles.Number, culture, out ushortValue))
                  {
                     convertedValue = ushortValue;
                  }

                  break;

               case TypeCode.UInt32:
                  uint uintValue;
                  if (uint.TryParse(strValue, NumberStyles.Number, culture, out uintValue))
                  {
                     convertedValue = uintValue;
                  }

                  break;

               case TypeCode.UInt64:
                  ulong ulongValue;
                  if (ulong.TryParse(strValue, NumberStyles.Number, culture, out ulongValue))
                  {
                     convertedValue = ulongValue;
                  }

                  break;

               case TypeCode.Double:
                  double doubleValue;
                  // These flags equal Float plus thousands and a trailing sign, so "1,234.5E2"
                  // gives 123450.
                  if (double.TryParse(strValue, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, culture, out doubleValue))
                  {
                     convertedValue = doubleValue;
                  }

                  break;

               case TypeCode.Single:
                  float floatValue;
                  // Single uses NumberStyles.Number, which has no exponent. "1E3" converts to 1000
                  // for double but gives null for float.
                  if (float.TryParse(strValue, NumberStyles.Number, culture, out floatValue))
                  {
                     convertedValue = floatValue;
                  }

                  break;

               case TypeCode.String:
                  convertedValue = strValue;
                  break;

               case TypeCode.DateTime:
                  DateTime dateTimeValue;
                  if (DateTime.TryParse(strValue, culture, DateTimeStyles.None, out dateTimeValue))
                  {
                     convertedValue = dateTimeValue;
                  }

                  break;

               default:
                  // Types not handled above are traced as errors and give null. byte[] goes
                  // through ParseArray, which can also return null.
                  if (destinationType == typeof(byte[]))
                  {
                     convertedValue = ParseArray(strValue);
                  }
                  else
                  {
                     tracing.Error("Can not convert to type: " + destinationType);
                  }

                  break;
            }
         }
         catch (Exception ex)
         {
            // Any unexpected exception is traced and mapped to null, so callers only ever see null
            // on failure.
            tracing.Exception(string.Format(CultureInfo.InvariantCulture, "Conversion failed: {0} -> {1}", strValue, destinationType), ex);
            convertedValue = null;
         }

         return convertedValue;
      }

      /// <summary>
      /// Gets the minimum value.
      /// </summary>
      /// <param name="valueType">Type of the value.</param>
      /// <returns>The minimum value.</returns>
      internal static object GetMinValue(Type valueType)
      {
         // Returns the boxed minimum of the type, false for bool. Double.MinValue is the most
         // negative finite double, not the smallest positive one. A null type gives TypeCode.Empty
         // and, like string or decimal, falls to the default branch, which returns null.
         switch (Type.GetTypeCode(valueType))
         {
            case TypeCode.SByte:
               return SByte.MinValue;

            case TypeCode.Int16:
               return Int16.MinValue;

            case TypeCode.Int32:
               return Int32.MinValue;

            case TypeCode.Int64:
               return Int64.MinValue;

            case TypeCode.Byte:
               return Byte.MinValue;

            case TypeCode.Boolean:
               return false;

            case TypeCode.UInt16:
               return UInt16.MinValue;

            case TypeCode.UInt32:
               return UInt32.MinValue;

            case TypeCode.UInt64:
               return UInt64.MinValue;

            case TypeCode.Double:
               return Double.MinValue;

            case TypeCode.Single:
               return Single.MinValue;

            case TypeCode.DateTime:
               return DateTime.MinValue;

            default:
               tracing.Error("Can not get min value of type: " + valueType);
               return null;
         }
      }

      /// <summary>
      /// Gets the minimum value.
      /// </summary>
      /// <param name="itemDataType">Type of the value.</param>
      /// <returns>The minimum value.</returns>
      internal static object GetMinValue(ItemDataType itemDataType)
      {
         // Covers the same numeric, bool and DateTime kinds as the Type overload. VisibleString,
         // OctedString and any other kind fall to default and give null.
         switch (itemDataType)
         {
            case ItemDataType.Boolean:
               return false;

            case ItemDataType.Unsigned8:
               return Byte.MinValue;

            case ItemDataType.TimeOfDay:
               return DateTime.MinValue;

            case ItemDataType.Real64:
               return Double.MinValue;

            case ItemDataType.Real32:
               return Single.MinValue;

            case ItemDataType.Integer16:
               return Int16.MinValue;

            case ItemDataType.Integer32:
               return Int32.MinValue;

            case ItemDataType.Integer64:
               return Int64.MinValue;

            case ItemDataType.Integer8:
               return SByte.MinValue;

            case ItemDataType.Unsigned16:
               return UInt16.MinValue;

            case ItemDataType.Unsigned32:
               return UInt32.MinValue;

            case ItemDataType.Unsigned64:
               return UInt64.MinValue;

            default:
               tracing.Error("Can not get min value of type: " + itemDataType);
               return null;
         }
      }

      /// <summary>
      /// Gets the maximum value.
      /// </summary>
      /// <param name="valueType">Type of the value.</param>
      /// <returns>The maximum value.</returns>
      internal static object GetMaxValue(Type valueType)
      {
         // Same mapping as GetMinValue(Type), with true as the bool maximum, and null for
         // unhandled types.
         switch (Type.GetTypeCode(valueType))
         {
            case TypeCode.SByte:
               return SByte.MaxValue;

            case TypeCode.Int16:
               return Int16.MaxValue;

            case TypeCode.Int32:
               return Int32.MaxValue;

            case TypeCode.Int64:
               return Int64.MaxValue;

            case TypeCode.Byte:
               return Byte.MaxValue;

            case TypeCode.Boolean:
               return true;

            case TypeCode.UInt16:
               return UInt16.MaxValue;

            case TypeCode.UInt32:
               return UInt32.MaxValue;

            case TypeCode.UInt64:
               return UInt64.MaxValue;

            case TypeCode.Double:
               return Double.MaxValue;

            case TypeCode.Single:
               return Single.MaxValue;

            case TypeCode.DateTime:
               return DateTime.MaxValue;

            default:
               tracing.Error("Can not get max value of type: " + valueType);
               return null;
         }
      }

      /// <summary>
      /// Gets the maximum value.
      /// </summary>
      /// <param name="itemDataType">Type of the value.</param>
      /// <returns>The maximum value.</returns>
      internal static object GetMaxValue(ItemDataType itemDataType)
      {
         // Same mapping as GetMinValue(ItemDataType). String kinds again give null after an error
         // trace.
         switch (itemDataType)
         {
            case ItemDataType.Boolean:
               return true;

            case ItemDataType.Unsigned8:
               return Byte.MaxValue;

            case ItemDataType.TimeOfDay:
               return DateTime.MaxValue;

            case ItemDataType.Real64:
               return Double.MaxValue;

            case ItemDataType.Real32:
               return Single.MaxValue;

            case ItemDataType.Integer16:
               return Int16.MaxValue;

            case ItemDataType.Integer32:
               return Int32.MaxValue;

            case ItemDataType.Integer64:
               return Int64.MaxValue;

            case ItemDataType.Integer8:
               return SByte.MaxValue;

            case ItemDataType.Unsigned16:
               return UInt16.MaxValue;

            case ItemDataType.Unsigned32:
               return UInt32.MaxValue;

            case ItemDataType.Unsigned64:
               return UInt64.MaxValue;

            default:
               tracing.Error("Can not get max value of type: " + itemDataType);
               return null;
         }
      }
      #endregion
   }
}
