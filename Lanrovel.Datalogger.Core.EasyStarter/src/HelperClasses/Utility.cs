using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Core.Properties;

namespace Lanrovel.Datalogger.Core.HelperClasses
{
    /// <summary>
    /// Helper class for doing all the necessary calculations
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Returns value with eng unit
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>value with eng unit</returns>
        public static string GetValueWithUnit(double value)
        {
            // GetValue sets engUnit as a side effect and runs first here, so the prefix matches
            // this value. For example, 1500 gives "1.5k".
            return GetValue(value).ToString(CultureInfo.InvariantCulture) + engUnit;
        }

        /// <summary>
        /// Shared by all callers and overwritten by every GetValue call; EngUnit reflects only the
        /// most recent one.
        /// </summary>
        private static string engUnit = string.Empty;
        /// <summary>
        /// Returns the eng unit
        /// </summary>
        public static string EngUnit
        {
            get { return engUnit; }
        }

        /// <summary>
        /// Returns value normalized to eng user (M, k,..)
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>new value</returns>
        public static double GetValue(double value)
        {
            int factor = 0;
            int cnt = 0;
            double dblExpMod = 0;
            double tempData = 0;
            // Zero returns unchanged, since scaling it up would never reach 1.
            double checkTemp = Math.Abs(value);
            if (value == 0)
            {
                return value;
            }
            if (checkTemp < 1)
            {
                // Scales up by 1000 per step; 0.5 becomes 500 with factor -3, giving "m".
                while (Math.Abs(value) < 1)
                {
                    value = value * 1000;
                    factor = factor - 3;
                }
            }
            else if (checkTemp > 1)
            {
                tempData = value;
                // Divides by 10 while the rounded copy still prints the same as the value, so
                // trailing zeros are counted. For example, 25000 gives cnt 4, factor 3 and value
                // 25 ("25k"). 1234 stops after one step and stays 1234 with no prefix.
                while (Convert.ToString(tempData, CultureInfo.InvariantCulture) == Convert.ToString(value, CultureInfo.InvariantCulture) && Math.Abs(value) > 1)
                {
                    tempData = Math.Round(tempData / 10);
                    value = value / 10;
                    cnt += 1;
                }
                // Integer division keeps factor a multiple of 3, and the remainder digits are
                // multiplied back into value below.
                factor = Convert.ToInt32((cnt / 3)) * 3; //CAST as integer
                dblExpMod = Math.Abs((cnt) - (factor));
                value = value * Math.Pow(10, dblExpMod);
            }
            else if (checkTemp == 1)
            {
                factor = 0;
            }

            if (factor == 0)
            {
                engUnit = "";
            }
            else if (factor == 3)
            {
                engUnit = "k";
            }
            else if (factor == 6)
            {
                engUnit = "M";
            }
            else if (factor > 6)
            {
                // Factors above 6 are folded back into the value so the prefix never goes beyond
                // M.
                value = value * Math.Pow(10, factor - 6);
                engUnit = "M";
            }
            else if (factor == -3)
            {
                engUnit = "m";
            }
            else if (factor == -6)
            {
                engUnit = "µ";
            }
            else if (factor == -9)
            {
                engUnit = "n";
            }
            else if (factor == -12)
            {
                engUnit = "p";
            }
            else if (factor < -12)
            {
                // Factors below -12 are folded back into the value so the prefix never goes beyond
                // p.
                value = value * Math.Pow(10, factor + 12);
                engUnit = "p";
            }
            return value;
        }

        /// <summary>
        /// Gets the eng value with unit
        /// </summary>
        /// <param name="value">value to be converted</param>
        /// <returns>eng value with unit</returns>
        public static string GetEng(double value)
        {
            return GetEngineeringValue(value);
        }

        /// <summary>
        /// Gets the eng value with unit
        /// </summary>
        /// <param name="value">value to be converted</param>
        /// <returns>eng value with unit</returns>
        public static string GetEngineeringValue(double value)
        {
            // Same scaling as GetValue, but it returns the prefix with the number and leaves
            // engUnit untouched.
            int iFactor = 0;
            string strEnguser = string.Empty;
            int iCnt = 0;
            double dblTemp = 0;
            double dblExpMod = 0;
            if (value != 0)
            {
                if (Math.Abs(value) < 1)
                {
                    while (Math.Abs(value) < 1)
                    {
                        value = value * 1000;
                        iFactor = iFactor - 3;
                    }
                }
                else if (Math.Abs(value) > 1)
                {
                    dblTemp = value;
                    while ((dblTemp.ToString(CultureInfo.InvariantCulture) == value.ToString(CultureInfo.InvariantCulture)) && (Math.Abs(value) > 1))
                    {
                        dblTemp = Math.Round(dblTemp / 10);
                        value = value / 10;
                        iCnt++;
                    }
                    iFactor = Math.Abs(iCnt / 3) * 3;
                    dblExpMod = Math.Abs(iCnt - iFactor);
                    value = value * Math.Pow(10, dblExpMod);
                }
                else if (Math.Abs(value) == 1)
                {
                    iFactor = 0;
                }
            }

            if ((iFactor > 6) || (iFactor < -12))
            {
                if (iFactor > 6)
                {
                    value = value * Math.Pow(10, iFactor - 6);
                    strEnguser = "M";
                }
                else if (iFactor < -12)
                {
                    value = value * Math.Pow(10, iFactor + 12);
                    strEnguser = "p";
                }
            }
            else
            {
                switch (iFactor)
                {
                    case 0:
                        strEnguser = "";
                        break;
                    case 3:
                        strEnguser = "k";
                        break;
                    case 6:
                        strEnguser = "M";
                        break;
                    case -3:
                        strEnguser = "m";
                        break;
                    case -6:
                        strEnguser = "µ";
                        break;
                    case -9:
                        strEnguser = "n";
                        break;
                    case -12:
                        strEnguser = "p";
                        break;
                }
            }
            // Concatenation formats the number with the current culture, not the invariant culture
            // used by GetValueWithUnit.
            return value + strEnguser;
        }

        /// <summary>
        /// Gets the rounded value
        /// </summary>
        /// <param name="userDivY">value to be rounded off</param>
        /// <param name="digits">number of digits</param>
        /// <returns>Returns the number rounded off</returns>
        public static double GetRoundedValue(double userDivY, double digits)
        {
            // digits is a power-of-ten step. With 100, 1.2345 becomes round(123.45) / 100 = 1.23.
            // The outer Round to log10+1 decimals trims binary noise and is capped at 15, the most
            // Math.Round accepts.
            if (digits > 1)
            {
                int mid = Convert.ToInt32(Math.Log10(digits)) + 1;
                if (mid > 15)
                    mid = 15;
                return Math.Round(Math.Round((userDivY * digits), MidpointRounding.AwayFromZero) / digits, mid);
            }
            else if (digits == 0)
            {
                return Math.Round(userDivY, MidpointRounding.AwayFromZero);
            }
            else if (digits < 1)
            {
                int afterCommaDigits = NumberOfAfterCommaDigits(digits);
                if (afterCommaDigits > 15)
                    afterCommaDigits = 15;
                return Math.Round(userDivY, afterCommaDigits, MidpointRounding.AwayFromZero);
            }
            else
            {
                return userDivY;
            }
        }

        private static int NumberOfAfterCommaDigits(double dblValue)
        {
            int iDefaultAfterComma = 0;
            // Zero returns 0 at once because multiplying it by 10 never reaches 1.
            if (dblValue == 0)
                return 0;
            do
            {
                iDefaultAfterComma = iDefaultAfterComma + 1;
                dblValue = (dblValue * 10);
            } while (dblValue < 1);
            return iDefaultAfterComma;
        }
        /// <summary>
        /// Linear map from the old range to the new one. For example, old 0..10, new 0..100 and
        /// value 5 give 50. Identical ranges return the value unchanged.
        /// </summary>
        internal static double TransformInternInUser(double dOldLowLimit, double dOldHighLimit, double dNewLowLimit, double dNewHighLimit, double dValue)
        {
            double dRetVal = 0, dOldDiff = 0;
            if ((dOldHighLimit == dNewHighLimit) & (dOldLowLimit == dNewLowLimit))
            {
                dRetVal = dValue;
            }
            else
            {
                // An empty old range with a different new range divides by zero, which for doubles
                // gives Infinity or NaN rather than an exception.
                dOldDiff = dOldHighLimit - dOldLowLimit;
                dRetVal = (Math.Abs((dNewHighLimit - dNewLowLimit) / dOldDiff) * (dValue - dOldLowLimit) + dNewLowLimit);
            }
            return dRetVal;
        }

        /// <summary>
        /// Checks if the specified value is a double
        /// </summary>
        /// <param name="valueToValidate">Value to be validated</param>
        /// <returns>True if valid else false</returns>
        public static bool IsDouble(string valueToValidate)
        {
            if (string.IsNullOrEmpty(valueToValidate))
            {
                return false;
            }
            double doubleValue = 0.0;
            // Parses with the current culture, so the accepted decimal separator follows regional
            // settings.
            return double.TryParse(valueToValidate, out doubleValue);
        }

        /// <summary>
        /// Checks if the specified value is an integer
        /// </summary>
        /// <param name="value">Value to be validated</param>
        /// <returns>True if the specified value is a valid integer value else false</returns>
        public static bool IsInt(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            int intValue = 0;
            // Values outside the int range return false.
            return int.TryParse(value, out intValue);
        }

        /// <summary>
        /// Returns bit value of the position passed
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="position">position from right</param>
        /// <returns>bit position</returns>
        public static uint GetBitValue(uint value, int position)
        {
            // Returns 0 or 1; for example, value 6 at position 1 gives 1. position must be 0 to
            // 31, because 2^32 makes Convert.ToUInt32 throw OverflowException.
            return ((value & Convert.ToUInt32(Math.Pow(2, position))) >> position);
        }

        /// <summary>
        /// Gets the user decimal position
        /// </summary>
        /// <param name="factor">factor to be converted</param>
        /// <param name="defaultAfterComma">default number of digits after comma</param>
        /// <returns>Returns the decimal position</returns>
        public static double GetUserDecimalPosition(double factor, int defaultAfterComma)
        {
            // Returns the power-of-ten step for the value's magnitude. 0.05 gives 100, 250 gives
            // 0.001, and exactly 1 gives 10^-defaultAfterComma, or 0 when that is 0.
            double decimalPosition = 1;
            factor = Math.Abs(factor);
            if ((factor < 1) && (factor != 0))
            {
                for (; factor < 1; factor *= 10)
                {
                    decimalPosition *= 10;
                }
            }
            else if (factor > 1)
            {
                for (; factor > 1; factor /= 10)
                {
                    decimalPosition /= 10;
                }
            }
            else if (factor == 1)
            {
                if (defaultAfterComma == 0)
                {
                    decimalPosition = 0;
                }
                else
                {
                    decimalPosition = 1 / Math.Pow(10, defaultAfterComma);
                }
            }
            return decimalPosition;
        }

        /// <summary>
        /// Gets the bitmap symbol
        /// </summary>
        /// <param name="symbolNumber">The number for the symbol</param>
        /// <returns>The Symbol</returns>
        public static Bitmap GetCurveSymbolImage(int symbolNumber)
        {
            Bitmap bitmapImage = null;
            // Only symbol numbers 1 to 8 have images; any other number returns null.
            switch (symbolNumber)
            {
                case 1:
                    bitmapImage = Resources.Ch1;
                    break;

                case 2:
                    bitmapImage = Resources.Ch2;
                    break;

                case 3:
                    bitmapImage = Resources.Ch3;
                    break;

                case 4:
                    bitmapImage = Resources.Ch4;
                    break;

                case 5:
                    bitmapImage = Resources.Ch5;
                    break;

                case 6:
                    bitmapImage = Resources.Ch6;
                    break;

                case 7:
                    bitmapImage = Resources.Ch7;
                    break;

                case 8:
                    bitmapImage = Resources.Ch8;
                    break;
            }
            return bitmapImage;
        }

        /// <summary>
        /// returns max or min value in an array
        /// </summary>
        /// <typeparam name="T">value to be returned</typeparam>
        /// <param name="isMax">true: isMax searches for Maximum value otherwise Minimum value</param>
        /// <param name="array">Array in which the value need to be searched</param>
        /// <returns>max or min value</returns>
        public static T GetMaxOrMinValueArray<T>(bool isMax, T[] array)
        {
            // Sorts a copy, so the caller's array keeps its order. T must be comparable or Sort
            // throws, and an empty array fails on the index.
            List<T> values = new List<T>(array);
            values.Sort();
            if (isMax)
                return values[values.Count - 1];
            else
                return values[0];
        }

        /// <summary>
        /// Determines if the channel has bit values associated
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        public static bool IsBinaryChannel(IChannel channel)
        {
            if (channel.Variable.IsBitMeaning)
            {
                return true;
            }
            return false;
        }
    }
}
