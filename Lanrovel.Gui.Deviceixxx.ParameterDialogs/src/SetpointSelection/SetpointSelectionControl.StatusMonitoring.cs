/*
 * Turns monitored device status values into LED and picture indicators on the setpoint selection
 * control, and starts or stops live monitoring as its panels open and close. The first handler
 * reads a 32-bit status word, takes two separate 4-bit fields out of it, and lights exactly one
 * LED in each of two rows of sixteen. The second handler shows or hides a direction picture
 * depending on whether its value equals 3. Two panel handlers each pair a monitor component's
 * Start with its Stop. A link handler moves to another dialog by name, and Dispose releases the
 * components container before handing over to the base class.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.SetpointSelection
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	
	using Lanrovel.Gui.ParameterDialogs;
	using Lanrovel.Gui.ParameterToolbox;
	using Lanrovel.Model.Parameter;

	public partial class SetpointSelectionControl : ParameterDialogBase
	{
		#region Events

		/// <summary>
		/// Handles the value changed of the monitored status parameter
		/// </summary>
		/// <param name="sender">The ParameterValueController that sent the related parameter value</param>
		/// <param name="e">Argument which stores the value</param>
		void parameterValueComponentI2DB8_1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			// Any result with a missing link in the chain from event args to value is dropped
			// silently. Nothing is reset here, so every LED keeps whatever state the last good
			// result gave it.
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null) return;
			// Error results are ignored in the same way. A failed read leaves the previous LED
			// pattern on screen instead of clearing it.
			if (e.ParameterResult.HasError) return;

			// BitConverter.GetBytes on a 32-bit value always returns four bytes, so the BitArray
			// always holds 32 entries. GetBytes follows the machine's byte order and BitArray
			// reads each byte from its lowest bit upward. On a little-endian machine, index n is
			// therefore bit n of the status word.
			BitArray bitArray = new BitArray(BitConverter.GetBytes((UInt32)e.ParameterResult.ParameterValue.DeviceValue));

			#region FreqSrcSelMsb
			// The array always holds 32 bits, so this guard is true for every value that gets
			// here. The field read below is indices 17 to 20.
			if (bitArray.Count >= 20)
			{
				// Puts bits 17 to 20 together as a 4-bit number, giving the same result as (value
				// >> 17) & 0xF. Example: a status word of 0x00140000 has bits 18 and 20 set, so
				// the sum is 2 + 8 = 10 and LED 10 lights.
				int selectedSource = 0;

				// Bit 20 is the most significant bit of the field and weighs 8. The weights fall
				// by half down to bit 17.
				if (bitArray[20])
					selectedSource = selectedSource + 8;

				// Bit 19 adds 4. With bits 20 and 19 both set and the two lower bits clear, the
				// field reads 12.
				if (bitArray[19])
					selectedSource = selectedSource + 4;

				// Bit 18 adds 2. With only this bit set in the range, the field reads 2.
				if (bitArray[18])
					selectedSource = selectedSource + 2;

				// Bit 17 is the least significant bit and adds 1. Example: 0x000A0000 sets bits 17
				// and 19, so the sum is 1 + 4 = 5.
				if (bitArray[17])
					selectedSource += 1;
				
				// Four bits can only give 0 to 15, and there is a case for each of those sixteen
				// values, so a default branch is never needed. Every case writes all sixteen LEDs.
				// This turns off the LED lit by the last update without keeping track of which one
				// it was, and leaves exactly one LED of the row on.
				switch(selectedSource)
				{
					// All four field bits are clear, which includes a status word of 0. LED 0 is
					// the lit one.
					case 0:
						ledControlSelectedValue0.LedState = true;
						ledControlSelectedValue1.LedState = false;
						ledControlSelectedValue2.LedState = false;
						ledControlSelectedValue3.LedState = false;
						ledControlSelectedValue4.LedState = false;
						ledControlSelectedValue5.LedState = false;
						ledControlSelectedValue6.LedState = false;
						ledControlSelectedValue7.LedState = false;
						ledControlSelectedValue8.LedState = false;
						ledControlSelectedValue9.LedState = false;
						ledControlSelectedValue10.LedState = false;
						ledControlSelectedValue11.LedState = false;
						ledControlSelectedValue12.LedState = false;
						ledControlSelectedValue13.LedState = false;
						ledControlSelectedValue14.LedState = false;
						ledControlSelectedValue15.LedState = false;
						break;
					// Only bit 17 is set in the field. LED 1 lights and the other fifteen are
					// cleared, including LED 0 from an earlier zero reading.
					case 1:
						ledControlSelectedValue0.LedState = false;
						ledControlSelectedValue1.LedState = true;
						ledControlSelectedValue2.LedState = false;
						ledControlSelectedValue3.LedState = false;
						ledControlSelectedValue4.LedState = false;
						ledControlSelectedValue5.LedState = false;
						ledControlSelectedValue6.LedState = false;
						ledControlSelectedValue7.LedState = false;
						ledControlSelectedValue8.LedState = false;
						ledControlSelectedValue9.LedState = false;
						ledControlSelectedValue10.LedState = false;
						ledControlSelectedValue11.LedState = false;
						ledControlSelectedValue12.LedState = false;
						ledControlSelectedValue13.LedState = false;
						ledControlSelectedValue14.LedState = false;
						ledControlSelectedValue15.LedState = false;
						break;
					// Only bit 18 is set, so the field is 2.
					case 2:
						ledControlSelectedValue0.LedState = false;
						ledControlSelectedValue1.LedState = false;
						ledControlSelectedValue2.LedState = true;
						ledControlSelectedValue3.LedState = false;
						ledControlSelectedValue4.LedState = false;
						ledControlSelectedValue5.LedState = false;
						ledControlSelectedValue6.LedState = false;
						ledControlSelectedValue7.LedState = false;
						ledControlSelectedValue8.LedState = false;
						ledControlSelectedValue9.LedState = false;
						ledControlSelectedValue10.LedState = false;
						ledControlSelectedValue11.LedState = false;
						ledControlSelectedValue12.LedState = false;
						ledControlSelectedValue13.LedState = false;
						ledControlSelectedValue14.LedState = false;
						ledControlSelectedValue15.LedState = false;
						break;
					// Bits 17 and 18 are set: 1 + 2 = 3.
					case 3:
						ledControlSelectedValue0.LedState = false;
						ledControlSelectedValue1.LedState = false;
						ledControlSelectedValue2.LedState = false;
						ledControlSelectedValue3.LedState = true;
						ledControlSelectedValue4.LedState = false;
						ledControlSelectedValue5.LedState = false;
						ledControlSelectedValue6.LedState = false;
						ledControlSelectedValue7.LedState = false;
						ledControlSelectedValue8.LedState = false;
						ledControlSelectedValue9.LedState = false;
						ledControlSelectedValue10.LedState = false;
						ledControlSelectedValue11.LedState = false;
						ledControlSelectedValue12.LedState = false;
						ledControlSelectedValue13.LedState = false;
						ledControlSelectedValue14.LedState = false;
						ledControlSelectedValue15.LedState = false;
						break;
					// Only bit 19 is set, so the field is 4.
					case 4:
						ledControlSelectedValue0.LedState = false;
						ledControlSelectedValue1.LedState = false;
						ledControlSelectedValue2.LedState = false;
						ledControlSelectedValue3.LedState = false;
						ledControlSelectedValue4.LedState = true;
						ledControlSelectedValue5.LedState = false;
						ledControlSelectedValue6.LedState = false;
						ledControlSelectedValue7.LedState = false;
						ledControlSelectedValue8.LedState = false;
						ledControlSelectedValue9.LedState = false;
						ledControlSelectedValue10.LedState = false;
						ledControlSelectedValue11.LedState = false;
						ledControlSelectedValue12.LedState = false;
						ledControlSelectedValue13.LedState = false;
						ledControlSelectedValue14.LedState = false;
						ledControlSelectedValue15.LedState = false;
						break;
					case 5:
						ledControlSelectedValue0.LedState = false;
						ledControlSelectedValue1.LedState = false;
						ledControlSelectedValue2.LedState = false;
						ledControlSelectedValue3.LedState = false;
						ledControlSelectedValue4.LedState = false;
						ledControlSelectedValue5.LedState = true;
						ledControlSelectedValue6.LedState = false;
						ledControlSelectedValue7.LedState = false;
						ledControlSelectedValue8.LedState = false;
						ledControlSelectedValue9.LedState = false;
						ledControlSelectedValue10.LedState = false;
						ledControlSelectedValue11.LedState = false;
						ledControlSelectedValue12.LedState = false;
						ledControlSelectedValue13.LedState = false;
						ledControlSelectedValue14.LedState = false;
						ledControlSelectedValue15.LedState = false;
						break;
					case 6:
						ledControlSelectedValue0.LedState = false;
						ledControlSelectedValue1.LedState = false;
						ledControlSelectedValue2.LedState = false;
						ledControlSelectedValue3.LedState = false;
						ledControlSelectedValue4.LedState = false;
						ledControlSelectedValue5.LedState = false;
						ledControlSelectedValue6.LedState = true;
						ledControlSelectedValue7.LedState = false;
						ledControlSelectedValue8.LedState = false;
						ledControlSelectedValue9.LedState = false;
						ledControlSelectedValue10.LedState = false;
						ledControlSelectedValue11.LedState = false;
						ledControlSelectedValue12.LedState = false;
						ledControlSelectedValue13.LedState = false;
						ledControlSelectedValue14.LedState = false;
						ledControlSelectedValue15.LedState = false;
						break;
					case 7:
						ledControlSelectedValue0.LedState = false;
						ledControlSelectedValue1.LedState = false;
						ledControlSelectedValue2.LedState = false;
						ledControlSelectedValue3.LedState = false;
						ledControlSelectedValue4.LedState = false;
						ledControlSelectedValue5.LedState = false;
						ledControlSelectedValue6.LedState = false;
						ledControlSelectedValue7.LedState = true;
						ledControlSelectedValue8.LedState = false;
						ledControlSelectedValue9.LedState = false;
						ledControlSelectedValue10.LedState = false;
						ledControlSelectedValue11.LedState = false;
						ledControlSelectedValue12.LedState = false;
						ledControlSelectedValue13.LedState = false;
						ledControlSelectedValue14.LedState = false;
						ledControlSelectedValue15.LedState = false;
						break;
					// Only bit 20 is set, so the field is 8. This is the lowest value that needs
					// the field's top bit.
					case 8:
						ledControlSelectedValue0.LedState = false;
						ledControlSelectedValue1.LedState = false;
						ledControlSelectedValue2.LedState = false;
						ledControlSelectedValue3.LedState = false;
						ledControlSelectedValue4.LedState = false;
						ledControlSelectedValue5.LedState = false;
						ledControlSelectedValue6.LedState = false;
						ledControlSelectedValue7.LedState = false;
						ledControlSelectedValue8.LedState = true;
						ledControlSelectedValue9.LedState = false;
						ledControlSelectedValue10.LedState = false;
						ledControlSelectedValue11.LedState = false;
						ledControlSelectedValue12.LedState = false;
						ledControlSelectedValue13.LedState = false;
						ledControlSelectedValue14.LedState = false;
						ledControlSelectedValue15.LedState = false;
						break;
					case 9:
						ledControlSelectedValue0.LedState = false;
						ledControlSelectedValue1.LedState = false;
						ledControlSelectedValue2.LedState = false;
						ledControlSelectedValue3.LedState = false;
						ledControlSelectedValue4.LedState = false;
						ledControlSelectedValue5.LedState = false;
						ledControlSelectedValue6.LedState = false;
						ledControlSelectedValue7.LedState = false;
						ledControlSelectedValue8.LedState = false;
						ledControlSelectedValue9.LedState = true;
						ledControlSelectedValue10.LedState = false;
						ledControlSelectedValue11.LedState = false;
						ledControlSelectedValue12.LedState = false;
						ledControlSelectedValue13.LedState = false;
						ledControlSelectedValue14.LedState = false;
						ledControlSelectedValue15.LedState = false;
						break;
					case 10:
						ledControlSelectedValue0.LedState = false;
						ledControlSelectedValue1.LedState = false;
						ledControlSelectedValue2.LedState = false;
						ledControlSelectedValue3.LedState = false;
						ledControlSelectedValue4.LedState = false;
						ledControlSelectedValue5.LedState = false;
						ledControlSelectedValue6.LedState = false;
						ledControlSelectedValue7.LedState = false;
						ledControlSelectedValue8.LedState = false;
						ledControlSelectedValue9.LedState = false;
						ledControlSelectedValue10.LedState = true;
						ledControlSelectedValue11.LedState = false;
						ledControlSelectedValue12.LedState = false;
						ledControlSelectedValue13.LedState = false;
						ledControlSelectedValue14.LedState = false;
						ledControlSelectedValue15.LedState = false;
						break;
					case 11:
						ledControlSelectedValue0.LedState = false;
						ledControlSelectedValue1.LedState = false;
						ledControlSelectedValue2.LedState = false;
						ledControlSelectedValue3.LedState = false;
						ledControlSelectedValue4.LedState = false;
						ledControlSelectedValue5.LedState = false;
						ledControlSelectedValue6.LedState = false;
						ledControlSelectedValue7.LedState = false;
						ledControlSelectedValue8.LedState = false;
						ledControlSelectedValue9.LedState = false;
						ledControlSelectedValue10.LedState = false;
						ledControlSelectedValue11.LedState = true;
						ledControlSelectedValue12.LedState = false;
						ledControlSelectedValue13.LedState = false;
						ledControlSelectedValue14.LedState = false;
						ledControlSelectedValue15.LedState = false;
						break;
					case 12:
						ledControlSelectedValue0.LedState = false;
						ledControlSelectedValue1.LedState = false;
						ledControlSelectedValue2.LedState = false;
						ledControlSelectedValue3.LedState = false;
						ledControlSelectedValue4.LedState = false;
						ledControlSelectedValue5.LedState = false;
						ledControlSelectedValue6.LedState = false;
						ledControlSelectedValue7.LedState = false;
						ledControlSelectedValue8.LedState = false;
						ledControlSelectedValue9.LedState = false;
						ledControlSelectedValue10.LedState = false;
						ledControlSelectedValue11.LedState = false;
						ledControlSelectedValue12.LedState = true;
						ledControlSelectedValue13.LedState = false;
						ledControlSelectedValue14.LedState = false;
						ledControlSelectedValue15.LedState = false;
						break;
					case 13:
						ledControlSelectedValue0.LedState = false;
						ledControlSelectedValue1.LedState = false;
						ledControlSelectedValue2.LedState = false;
						ledControlSelectedValue3.LedState = false;
						ledControlSelectedValue4.LedState = false;
						ledControlSelectedValue5.LedState = false;
						ledControlSelectedValue6.LedState = false;
						ledControlSelectedValue7.LedState = false;
						ledControlSelectedValue8.LedState = false;
						ledControlSelectedValue9.LedState = false;
						ledControlSelectedValue10.LedState = false;
						ledControlSelectedValue11.LedState = false;
						ledControlSelectedValue12.LedState = false;
						ledControlSelectedValue13.LedState = true;
						ledControlSelectedValue14.LedState = false;
						ledControlSelectedValue15.LedState = false;
						break;
					// Bits 18, 19 and 20 are set: 2 + 4 + 8 = 14.
					case 14:
						ledControlSelectedValue0.LedState = false;
						ledControlSelectedValue1.LedState = false;
						ledControlSelectedValue2.LedState = false;
						ledControlSelectedValue3.LedState = false;
						ledControlSelectedValue4.LedState = false;
						ledControlSelectedValue5.LedState = false;
						ledControlSelectedValue6.LedState = false;
						ledControlSelectedValue7.LedState = false;
						ledControlSelectedValue8.LedState = false;
						ledControlSelectedValue9.LedState = false;
						ledControlSelectedValue10.LedState = false;
						ledControlSelectedValue11.LedState = false;
						ledControlSelectedValue12.LedState = false;
						ledControlSelectedValue13.LedState = false;
						ledControlSelectedValue14.LedState = true;
						ledControlSelectedValue15.LedState = false;
						break;
					// All four field bits are set, the largest value the field can hold. The last
					// LED of the row is lit.
					case 15:
						ledControlSelectedValue0.LedState = false;
						ledControlSelectedValue1.LedState = false;
						ledControlSelectedValue2.LedState = false;
						ledControlSelectedValue3.LedState = false;
						ledControlSelectedValue4.LedState = false;
						ledControlSelectedValue5.LedState = false;
						ledControlSelectedValue6.LedState = false;
						ledControlSelectedValue7.LedState = false;
						ledControlSelectedValue8.LedState = false;
						ledControlSelectedValue9.LedState = false;
						ledControlSelectedValue10.LedState = false;
						ledControlSelectedValue11.LedState = false;
						ledControlSelectedValue12.LedState = false;
						ledControlSelectedValue13.LedState = false;
						ledControlSelectedValue14.LedState = false;
						ledControlSelectedValue15.LedState = true;
						break;
				}
			}
			#endregion
			
			#region SequencerSel
			// Always true as well, since the array has 32 entries. This guard covers the second
			// field, at indices 25 to 28, which needs index 28 to exist.
			if (bitArray.Count >= 28)
			{
				// A new local in its own block. It puts bits 25 to 28 together in the same way,
				// giving (value >> 25) & 0xF. Example: 0x12000000 has bits 25 and 28 set, so the
				// sum is 1 + 8 = 9 and sequencer LED 9 lights.
				int selectedSource = 0;

				// Bit 28 is the field's most significant bit and weighs 8. Bits 21 to 24 between
				// the two fields are never read.
				if (bitArray[28])
					selectedSource = selectedSource + 8;

				// Bit 27 adds 4.
				if (bitArray[27])
					selectedSource = selectedSource + 4;

				// Bit 26 adds 2.
				if (bitArray[26])
					selectedSource = selectedSource + 2;

				// Bit 25 is the least significant bit of this field. Example: 0x06000000 sets bits
				// 25 and 26, so the field reads 3.
				if (bitArray[25])
					selectedSource += 1;
				
				// The same pattern as the first row: sixteen cases for the only sixteen possible
				// values. Each case sets all sixteen sequencer LEDs, so exactly one stays on. This
				// row is updated separately from the first, so the two rows can show different
				// numbers from the same status word.
				switch(selectedSource)
				{
					// Bits 25 to 28 are all clear. LED 0 of the sequencer row lights even if other
					// bits of the word are set.
					case 0:
						ledControlSequencerValue0.LedState = true;
						ledControlSequencerValue1.LedState = false;
						ledControlSequencerValue2.LedState = false;
						ledControlSequencerValue3.LedState = false;
						ledControlSequencerValue4.LedState = false;
						ledControlSequencerValue5.LedState = false;
						ledControlSequencerValue6.LedState = false;
						ledControlSequencerValue7.LedState = false;
						ledControlSequencerValue8.LedState = false;
						ledControlSequencerValue9.LedState = false;
						ledControlSequencerValue10.LedState = false;
						ledControlSequencerValue11.LedState = false;
						ledControlSequencerValue12.LedState = false;
						ledControlSequencerValue13.LedState = false;
						ledControlSequencerValue14.LedState = false;
						ledControlSequencerValue15.LedState = false;
						break;
					// Only bit 25 is set, so the field is 1.
					case 1:
						ledControlSequencerValue0.LedState = false;
						ledControlSequencerValue1.LedState = true;
						ledControlSequencerValue2.LedState = false;
						ledControlSequencerValue3.LedState = false;
						ledControlSequencerValue4.LedState = false;
						ledControlSequencerValue5.LedState = false;
						ledControlSequencerValue6.LedState = false;
						ledControlSequencerValue7.LedState = false;
						ledControlSequencerValue8.LedState = false;
						ledControlSequencerValue9.LedState = false;
						ledControlSequencerValue10.LedState = false;
						ledControlSequencerValue11.LedState = false;
						ledControlSequencerValue12.LedState = false;
						ledControlSequencerValue13.LedState = false;
						ledControlSequencerValue14.LedState = false;
						ledControlSequencerValue15.LedState = false;
						break;
					case 2:
						ledControlSequencerValue0.LedState = false;
						ledControlSequencerValue1.LedState = false;
						ledControlSequencerValue2.LedState = true;
						ledControlSequencerValue3.LedState = false;
						ledControlSequencerValue4.LedState = false;
						ledControlSequencerValue5.LedState = false;
						ledControlSequencerValue6.LedState = false;
						ledControlSequencerValue7.LedState = false;
						ledControlSequencerValue8.LedState = false;
						ledControlSequencerValue9.LedState = false;
						ledControlSequencerValue10.LedState = false;
						ledControlSequencerValue11.LedState = false;
						ledControlSequencerValue12.LedState = false;
						ledControlSequencerValue13.LedState = false;
						ledControlSequencerValue14.LedState = false;
						ledControlSequencerValue15.LedState = false;
						break;
					case 3:
						ledControlSequencerValue0.LedState = false;
						ledControlSequencerValue1.LedState = false;
						ledControlSequencerValue2.LedState = false;
						ledControlSequencerValue3.LedState = true;
						ledControlSequencerValue4.LedState = false;
						ledControlSequencerValue5.LedState = false;
						ledControlSequencerValue6.LedState = false;
						ledControlSequencerValue7.LedState = false;
						ledControlSequencerValue8.LedState = false;
						ledControlSequencerValue9.LedState = false;
						ledControlSequencerValue10.LedState = false;
						ledControlSequencerValue11.LedState = false;
						ledControlSequencerValue12.LedState = false;
						ledControlSequencerValue13.LedState = false;
						ledControlSequencerValue14.LedState = false;
						ledControlSequencerValue15.LedState = false;
						break;
					case 4:
						ledControlSequencerValue0.LedState = false;
						ledControlSequencerValue1.LedState = false;
						ledControlSequencerValue2.LedState = false;
						ledControlSequencerValue3.LedState = false;
						ledControlSequencerValue4.LedState = true;
						ledControlSequencerValue5.LedState = false;
						ledControlSequencerValue6.LedState = false;
						ledControlSequencerValue7.LedState = false;
						ledControlSequencerValue8.LedState = false;
						ledControlSequencerValue9.LedState = false;
						ledControlSequencerValue10.LedState = false;
						ledControlSequencerValue11.LedState = false;
						ledControlSequencerValue12.LedState = false;
						ledControlSequencerValue13.LedState = false;
						ledControlSequencerValue14.LedState = false;
						ledControlSequencerValue15.LedState = false;
						break;
					case 5:
						ledControlSequencerValue0.LedState = false;
						ledControlSequencerValue1.LedState = false;
						ledControlSequencerValue2.LedState = false;
						ledControlSequencerValue3.LedState = false;
						ledControlSequencerValue4.LedState = false;
						ledControlSequencerValue5.LedState = true;
						ledControlSequencerValue6.LedState = false;
						ledControlSequencerValue7.LedState = false;
						ledControlSequencerValue8.LedState = false;
						ledControlSequencerValue9.LedState = false;
						ledControlSequencerValue10.LedState = false;
						ledControlSequencerValue11.LedState = false;
						ledControlSequencerValue12.LedState = false;
						ledControlSequencerValue13.LedState = false;
						ledControlSequencerValue14.LedState = false;
						ledControlSequencerValue15.LedState = false;
						break;
					case 6:
						ledControlSequencerValue0.LedState = false;
						ledControlSequencerValue1.LedState = false;
						ledControlSequencerValue2.LedState = false;
						ledControlSequencerValue3.LedState = false;
						ledControlSequencerValue4.LedState = false;
						ledControlSequencerValue5.LedState = false;
						ledControlSequencerValue6.LedState = true;
						ledControlSequencerValue7.LedState = false;
						ledControlSequencerValue8.LedState = false;
						ledControlSequencerValue9.LedState = false;
						ledControlSequencerValue10.LedState = false;
						ledControlSequencerValue11.LedState = false;
						ledControlSequencerValue12.LedState = false;
						ledControlSequencerValue13.LedState = false;
						ledControlSequencerValue14.LedState = false;
						ledControlSequencerValue15.LedState = false;
						break;
					case 7:
						ledControlSequencerValue0.LedState = false;
						ledControlSequencerValue1.LedState = false;
						ledControlSequencerValue2.LedState = false;
						ledControlSequencerValue3.LedState = false;
						ledControlSequencerValue4.LedState = false;
						ledControlSequencerValue5.LedState = false;
						ledControlSequencerValue6.LedState = false;
						ledControlSequencerValue7.LedState = true;
						ledControlSequencerValue8.LedState = false;
						ledControlSequencerValue9.LedState = false;
						ledControlSequencerValue10.LedState = false;
						ledControlSequencerValue11.LedState = false;
						ledControlSequencerValue12.LedState = false;
						ledControlSequencerValue13.LedState = false;
						ledControlSequencerValue14.LedState = false;
						ledControlSequencerValue15.LedState = false;
						break;
					// Only bit 28 is set, so the field is 8.
					case 8:
						ledControlSequencerValue0.LedState = false;
						ledControlSequencerValue1.LedState = false;
						ledControlSequencerValue2.LedState = false;
						ledControlSequencerValue3.LedState = false;
						ledControlSequencerValue4.LedState = false;
						ledControlSequencerValue5.LedState = false;
						ledControlSequencerValue6.LedState = false;
						ledControlSequencerValue7.LedState = false;
						ledControlSequencerValue8.LedState = true;
						ledControlSequencerValue9.LedState = false;
						ledControlSequencerValue10.LedState = false;
						ledControlSequencerValue11.LedState = false;
						ledControlSequencerValue12.LedState = false;
						ledControlSequencerValue13.LedState = false;
						ledControlSequencerValue14.LedState = false;
						ledControlSequencerValue15.LedState = false;
						break;
					case 9:
						ledControlSequencerValue0.LedState = false;
						ledControlSequencerValue1.LedState = false;
						ledControlSequencerValue2.LedState = false;
						ledControlSequencerValue3.LedState = false;
						ledControlSequencerValue4.LedState = false;
						ledControlSequencerValue5.LedState = false;
						ledControlSequencerValue6.LedState = false;
						ledControlSequencerValue7.LedState = false;
						ledControlSequencerValue8.LedState = false;
						ledControlSequencerValue9.LedState = true;
						ledControlSequencerValue10.LedState = false;
						ledControlSequencerValue11.LedState = false;
						ledControlSequencerValue12.LedState = false;
						ledControlSequencerValue13.LedState = false;
						ledControlSequencerValue14.LedState = false;
						ledControlSequencerValue15.LedState = false;
						break;
					case 10:
						ledControlSequencerValue0.LedState = false;
						ledControlSequencerValue1.LedState = false;
						ledControlSequencerValue2.LedState = false;
						ledControlSequencerValue3.LedState = false;
						ledControlSequencerValue4.LedState = false;
						ledControlSequencerValue5.LedState = false;
						ledControlSequencerValue6.LedState = false;
						ledControlSequencerValue7.LedState = false;
						ledControlSequencerValue8.LedState = false;
						ledControlSequencerValue9.LedState = false;
						ledControlSequencerValue10.LedState = true;
						ledControlSequencerValue11.LedState = false;
						ledControlSequencerValue12.LedState = false;
						ledControlSequencerValue13.LedState = false;
						ledControlSequencerValue14.LedState = false;
						ledControlSequencerValue15.LedState = false;
						break;
					case 11:
						ledControlSequencerValue0.LedState = false;
						ledControlSequencerValue1.LedState = false;
						ledControlSequencerValue2.LedState = false;
						ledControlSequencerValue3.LedState = false;
						ledControlSequencerValue4.LedState = false;
						ledControlSequencerValue5.LedState = false;
						ledControlSequencerValue6.LedState = false;
						ledControlSequencerValue7.LedState = false;
						ledControlSequencerValue8.LedState = false;
						ledControlSequencerValue9.LedState = false;
						ledControlSequencerValue10.LedState = false;
						ledControlSequencerValue11.LedState = true;
						ledControlSequencerValue12.LedState = false;
						ledControlSequencerValue13.LedState = false;
						ledControlSequencerValue14.LedState = false;
						ledControlSequencerValue15.LedState = false;
						break;
					case 12:
						ledControlSequencerValue0.LedState = false;
						ledControlSequencerValue1.LedState = false;
						ledControlSequencerValue2.LedState = false;
						ledControlSequencerValue3.LedState = false;
						ledControlSequencerValue4.LedState = false;
						ledControlSequencerValue5.LedState = false;
						ledControlSequencerValue6.LedState = false;
						ledControlSequencerValue7.LedState = false;
						ledControlSequencerValue8.LedState = false;
						ledControlSequencerValue9.LedState = false;
						ledControlSequencerValue10.LedState = false;
						ledControlSequencerValue11.LedState = false;
						ledControlSequencerValue12.LedState = true;
						ledControlSequencerValue13.LedState = false;
						ledControlSequencerValue14.LedState = false;
						ledControlSequencerValue15.LedState = false;
						break;
					case 13:
						ledControlSequencerValue0.LedState = false;
						ledControlSequencerValue1.LedState = false;
						ledControlSequencerValue2.LedState = false;
						ledControlSequencerValue3.LedState = false;
						ledControlSequencerValue4.LedState = false;
						ledControlSequencerValue5.LedState = false;
						ledControlSequencerValue6.LedState = false;
						ledControlSequencerValue7.LedState = false;
						ledControlSequencerValue8.LedState = false;
						ledControlSequencerValue9.LedState = false;
						ledControlSequencerValue10.LedState = false;
						ledControlSequencerValue11.LedState = false;
						ledControlSequencerValue12.LedState = false;
						ledControlSequencerValue13.LedState = true;
						ledControlSequencerValue14.LedState = false;
						ledControlSequencerValue15.LedState = false;
						break;
					case 14:
						ledControlSequencerValue0.LedState = false;
						ledControlSequencerValue1.LedState = false;
						ledControlSequencerValue2.LedState = false;
						ledControlSequencerValue3.LedState = false;
						ledControlSequencerValue4.LedState = false;
						ledControlSequencerValue5.LedState = false;
						ledControlSequencerValue6.LedState = false;
						ledControlSequencerValue7.LedState = false;
						ledControlSequencerValue8.LedState = false;
						ledControlSequencerValue9.LedState = false;
						ledControlSequencerValue10.LedState = false;
						ledControlSequencerValue11.LedState = false;
						ledControlSequencerValue12.LedState = false;
						ledControlSequencerValue13.LedState = false;
						ledControlSequencerValue14.LedState = true;
						ledControlSequencerValue15.LedState = false;
						break;
					// Bits 25 to 28 are all set. Example: 0x1E000000 gives 1 + 2 + 4 + 8 = 15.
					case 15:
						ledControlSequencerValue0.LedState = false;
						ledControlSequencerValue1.LedState = false;
						ledControlSequencerValue2.LedState = false;
						ledControlSequencerValue3.LedState = false;
						ledControlSequencerValue4.LedState = false;
						ledControlSequencerValue5.LedState = false;
						ledControlSequencerValue6.LedState = false;
						ledControlSequencerValue7.LedState = false;
						ledControlSequencerValue8.LedState = false;
						ledControlSequencerValue9.LedState = false;
						ledControlSequencerValue10.LedState = false;
						ledControlSequencerValue11.LedState = false;
						ledControlSequencerValue12.LedState = false;
						ledControlSequencerValue13.LedState = false;
						ledControlSequencerValue14.LedState = false;
						ledControlSequencerValue15.LedState = true;
						break;
				}
			}
			#endregion
		}

		/// <summary>
		/// Handles the ParameterResultNotified event of the parameterValueComponent_2630_002 control.
		/// </summary>
		/// <param name="sender">The source of the parameter value.</param>
		/// <param name="e">
		/// The <see cref="ParameterResultEventArgs"/> instance containing the parameter result.
		/// </param>
		void parameterValueComponent_2630_002_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			// Uses the same guard as the status handler. A result with no value leaves the
			// picture's visibility as it was.
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null) return;
			// Error results also leave the current visibility unchanged.
			if (e.ParameterResult.HasError) return;

			// Convert.ToInt32 turns the device value into an int before comparing. Only the exact
			// value 3 counts; 2, 4 or 0 all take the hide branch.
			if (Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue) == 3)
			{
				// The picture is shown for as long as results keep reporting 3.
				pictureBoxFrequencyDirection.Visible = true;
			}
			else
			{
				// Any value other than 3 hides the picture. Visibility therefore always follows
				// the latest good result, in either direction.
				pictureBoxFrequencyDirection.Visible = false;
			}
		}

		#region Event is used to start and stop monitoring
		/// <summary>
		/// Ties the sequencer segment monitor to its panel. Values are monitored only while the
		/// panel is expanded.
		/// </summary>
		void expandablePanelSequencerSegmentValue_ExpandedChanged(object sender, EventArgs e)
		{
			// IsExpanded is read after the change, so it gives the panel's new state rather than
			// the old one.
			if (this.expandablePanelSequencerSegmentValue.IsExpanded == true)
			{
				// Expanding the panel starts the monitor. Each expand here is matched by a Stop on
				// the next collapse.
				this.parameterMonitorComponentSequencerSegmentValue.Start();
			}
			else
			{
				// Collapsing the panel stops the monitor. The Start and Stop calls alternate with
				// the panel state, so a running monitor is not started a second time from this
				// handler.
				this.parameterMonitorComponentSequencerSegmentValue.Stop();
			}
		}

		/// <summary>
		/// The same expand-to-start and collapse-to-stop pairing as above, applied to the frequency
		/// input panel and its own monitor component. The two panels act independently.
		/// </summary>
		void expandablePanelFrequencyInputValue_ExpandedChanged(object sender, EventArgs e)
		{
			// Reads the state the panel has just moved to.
			if (this.expandablePanelFrequencyInputValue.IsExpanded == true)
			{
				// Starts frequency input monitoring when the panel opens.
				this.parameterMonitorComponentFrequencyInputValue.Start();
			}
			else
			{
				// Stops frequency input monitoring when the panel closes.
				this.parameterMonitorComponentFrequencyInputValue.Stop();
			}
		}
		#endregion
		/// <summary>
		/// Handles the LinkClicked event of the parameterControl_2630_002 control.
		/// Event is used to navigate to the other dialog.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		void parameterControl_2630_002_LinkClicked(object sender, EventArgs e)
		{
			// Navigation goes through the container given by the base class and uses a string key.
			// If that key is renamed elsewhere, this string must be changed to match, because the
			// compiler cannot check it.
			base.ParameterDialogContainer.NavigateTo("PdIdDigitalInputConfiguration");
		}

		#endregion
		/// <summary>
		/// Follows the standard Windows Forms dispose pattern for a control that owns a components
		/// container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The components are released only on an explicit Dispose call, when disposing is
			// true, and only if the container was created. A finalizer-driven call, with disposing
			// false, must not touch other managed objects.
			if (disposing && (components != null))
			{
				// Disposing the container also disposes every component that was added to it.
				components.Dispose();
			}
			// Called in every case, even when components is null or disposing is false, so the
			// base control always releases its own resources. It comes last so the components are
			// gone before the base class tears down.
			base.Dispose(disposing);
		}
	}
}
