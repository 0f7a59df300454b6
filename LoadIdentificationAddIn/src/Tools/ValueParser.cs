/*
 * Parses text into numbers and checks them against inclusive bounds. The Update methods colour the
 * sending TextBox black or red by that check and return it, while the Return methods rerun the
 * same parse and return the number without looking at the check.
 */
using System;
using System.Windows.Forms;
namespace LoadIdentificationAddIn.Tools
{
	public static class ValueParser
	{
		/// <summary>
		/// Fails when the text is not an integer or lies outside the inclusive bounds; after a
		/// range failure result still holds the parsed value, after a parse failure it is 0.
		/// </summary>
		public static bool ParseTextToInt(string input, int boundaryLow, int boundaryHigh, out int result)
		{
            bool parsed = int.TryParse(input, out result);

            if (parsed == false)
                return false;

            if (result < boundaryLow || result > boundaryHigh)
                return false;

            return true;
		}
		/// <summary>
		/// Splits at '.' or ',' so either separator works, parses both sides as whole numbers and
		/// scales the fraction by 10 to the minus its digit count: "3,25" gives 3 + 25·0.01 = 3.25
		/// and "0.05" gives 0 + 5·0.01.
		/// </summary>
		public static bool ParseTextToFloat(string input, float boundaryLow, float boundaryHigh, out float result)
		{
			string[] text = input.Split(new char[] { '.', ',' });
			if (text[0].Length > 0)
			{
				if (!float.TryParse(text[0], out result))
					return false;
				float fraction = 0f;
				if (text.Length > 1 && text[1].ToCharArray().Length > 0)
				{
					double exp = Convert.ToDouble(-text[1].Length);
					double fractionScale = Math.Pow(10.0, exp);
					if (!float.TryParse(text[1], out fraction))
						return false;
					fraction *= Convert.ToSingle(fractionScale);
				}
				result += fraction;
			}
			else
			{
				// An empty integer part, as in "" or ".5", yields boundaryLow and therefore counts
				// as valid whenever the bounds are ordered.
				result = boundaryLow;
			}
			bool inRange;
			if (result >= boundaryLow && result <= boundaryHigh)
			{
				inRange = true;
			}
			else
			{
				inRange = false;
			}

            return inRange;
		}
		/// <summary>
		/// Index 0 checks against 0..ratedRPM and index 1 against 0..upsMax; any other selection
		/// returns false and leaves the colour unchanged. sender has to be a TextBox, otherwise the
		/// as-cast yields null and the access throws.
		/// </summary>
		public static bool UpdateSpeedBox(object sender, ComboBox unitBox, int ratedRPM, int upsMax)
		{
			bool result;
			if (unitBox.SelectedIndex == 0)
			{
				if (ParseTextToInt((sender as TextBox).Text, 0, ratedRPM, out int num))
				{
					(sender as TextBox).ForeColor = System.Drawing.Color.Black;
					result = true;
				}
				else
				{
					(sender as TextBox).ForeColor = System.Drawing.Color.Red;
					result = false;
				}
			}
			else if (unitBox.SelectedIndex == 1)
			{
				if (ParseTextToInt((sender as TextBox).Text, 0, upsMax, out int num))
				{
					(sender as TextBox).ForeColor = System.Drawing.Color.Black;
					result = true;
				}
				else
				{
					(sender as TextBox).ForeColor = System.Drawing.Color.Red;
					result = false;
				}
			}
			else
			{

				result = false;
			}
			return result;
		}
		/// <summary>
		/// Returns the parsed number without checking the range result: out-of-range text still
		/// returns its value, unparsable text gives 0, and any other unit index gives 0.
		/// </summary>
		public static int ReturnSpeedBoxValue(object sender, ComboBox unitBox, int ratedRPM, int upsMax)
		{
			int result;
			if (unitBox.SelectedIndex == 0)
			{
				int num;
				ParseTextToInt((sender as TextBox).Text, 0, ratedRPM, out num);
				result = num;
			}
			else if (unitBox.SelectedIndex == 1)
			{
				int num;
				ParseTextToInt((sender as TextBox).Text, 0, upsMax, out num);
				result = num;
			}
			else
			{
				result = 0;
			}
			return result;
		}
		/// <summary>
		/// Time text is valid from 0.1 to 1000 inclusive, so an empty box counts as valid and is
		/// shown black.
		/// </summary>
		public static bool UpdateTimeBox(object sender)
		{
			float f;
			bool result;
			if (ParseTextToFloat((sender as TextBox).Text, 0.1f, 1000f, out f))
			{
				(sender as TextBox).ForeColor = System.Drawing.Color.Black;
				result = true;
			}
			else
			{
				(sender as TextBox).ForeColor = System.Drawing.Color.Red;
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Ignores the validity result: empty text returns 0.1, and an unparsable integer part
		/// returns 0.
		/// </summary>
		public static float ReturnTimeBoxValue(object sender)
		{
			ParseTextToFloat((sender as TextBox).Text, 0.1f, 1000f, out float num);
			return num;
		}
		/// <summary>
		/// Same parse and bounds as ReturnTimeBoxValue, but for a plain string instead of a
		/// TextBox.
		/// </summary>
		public static float ReturnTimeBoxValue2(string input)
		{
			ParseTextToFloat(input, 0.1f, 1000f, out float num);
			return num;
		}
		/// <summary>
		/// The caller sets both inclusive bounds; the colour follows the same rule as the other
		/// Update methods.
		/// </summary>
		public static bool UpdateValueBox(object sender, int lowerBoundary, int upperBoundary)
		{
			bool result;
			if (ParseTextToInt((sender as TextBox).Text, lowerBoundary, upperBoundary, out int num))
			{
				(sender as TextBox).ForeColor = System.Drawing.Color.Black;
				result = true;
			}
			else
			{
				(sender as TextBox).ForeColor = System.Drawing.Color.Red;
				result = false;
			}
			return result;
		}
	}
}
