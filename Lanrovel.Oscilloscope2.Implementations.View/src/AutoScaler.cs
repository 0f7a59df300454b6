/*
 * Fits each visible, auto-scaled channel that has a signal source and at least one sample onto the
 * display vertically. For each channel it finds the sample range, converts it through the source's
 * scaling, picks a per-division step and sets a position. Channels share the screen in bands
 * stacked from the top in channel order. The zero-level variant instead plans five divisions for
 * every channel and sets position zero. Errors are shown quietly, and channels handled before the
 * failure keep their new settings.
 */
using System;
using System.Collections.Generic;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View {
	internal class AutoScaler : IAutoScaler {
		private IToolBase ToolBase { get; set; }

		public AutoScaler(IToolBase toolBase) {
			ToolBase = toolBase;
		}

		public void SetAllToZero(IOscillogram oscillogram) {
			AutoScale(oscillogram, true);
		}

		public void AutoScale(IOscillogram oscillogram) {
			AutoScale(oscillogram, false);
		}

		private void AutoScale(IOscillogram oscillogram, bool setToZeroLevel) {
			try {
				var channels = FindValidChannels(oscillogram);
				var curveCount = 1;
				foreach (var channel in channels) {
					var invertFactor = channel.IsInverted ? -1 : 1;

					// Zero-level mode always plans for five divisions; otherwise each channel's
					// band height shrinks as the channel count grows.
					var channelYDivCount = setToZeroLevel ? 5.0 : CalculateCurveYDivCount(channels.Count);
					// Starting from the number set's bounds, maxValue is lowered to the smallest
					// valid sample and minValue is raised to the largest, so min and max below
					// come out in ascending order.
					var maxValue = channel.RecordedValues[0].Value.NumberSet.MaxValue;
					var minValue = channel.RecordedValues[0].Value.NumberSet.MinValue;
					INumber min;
					INumber max;
					// Boolean channels skip the sample scan and span the whole range of their
					// number set.
					if (channel.RecordedValues[0].Value.NumberSet.IsBool) {
						maxValue = channel.RecordedValues[0].Value.NumberSet.MinValue;
						minValue = channel.RecordedValues[0].Value.NumberSet.MaxValue;
					} else {
						foreach (var recordedValue in channel.RecordedValues) {
							if (recordedValue.Quality != RecordedValueQuality.Invalid) {
								if (maxValue.IsGreaterThan(recordedValue.Value)) {
									maxValue = recordedValue.Value;
								}

								if (minValue.IsLessThan(recordedValue.Value)) {
									minValue = recordedValue.Value;
								}
							}
						}
					}

					var scalable = channel.SignalSource as IUserScalable;
					if (scalable != null) {
						min = scalable.Scale(maxValue);
						max = scalable.Scale(minValue);
					} else {
						var scaled = channel.SignalSource as IScaled;
						if (scaled != null) {
							min = scaled.Scale(maxValue);
							max = scaled.Scale(minValue);
						} else {
							min = maxValue;
							max = minValue;
						}
					}

					// An inverted curve flips sign, so the bounds swap as well as negate: a range
					// of 2..10 becomes -10..-2.
					if (invertFactor < 0) {
						var hlp = max;
						max = min.Mul(invertFactor);
						min = hlp.Mul(invertFactor);
					}

					// Scalable boolean channels take their span from the user limits instead of
					// from the values.
					var signalDiff = scalable != null && channel.RecordedValues[0].Value.NumberSet.IsBool ? scalable.UpperLimit.ToDouble() - scalable.LowerLimit.ToDouble() : max.ToDouble() - min.ToDouble();

					// Calculate div and position
					INumber div = ToolBase.CreateNumber(1.0);
					channel.Offset = channel.SignalSource.NumberSet.CreateNumber(NumberSymbol.Zero);
					// Calculate div and add it to next value stages (are not direct possible, so set to next stage)

					var minDiv = Math.Abs(signalDiff / channelYDivCount);
					// Takes the first selection value, in list order, that is greater than the
					// needed step; if there is none, div stays 1.0. For example, a span of 10 over
					// 4 divisions needs a step above 2.5.
					foreach (var divYSelectionValue in ToolBase.DivYSelectionValues) {
						if (!divYSelectionValue.IsLessOrEqualThan(minDiv)) {
							div = divYSelectionValue;
							break;
						}
					}

					channel.Div = div;

					if (setToZeroLevel) {
						channel.Position = ToolBase.CreateNumber(0.0);
					} else {
						// Half of the unused divisions go on each side, which centres the curve in
						// its band. For example, with 8 divisions, span 10, div 2 and min 0, the
						// margin is (8-5)/2 = 1.5 and the position is 0 - 4 + 1.5 - 0 = -2.5.
						var yMargin = (channelYDivCount - max.Sub(min).Div(channel.Div).ToDouble()) / 2.0;
						var yPosition = CalculateCurveYPosition(curveCount, channels.Count) - channelYDivCount / 2.0 + yMargin - min.ToDouble() / channel.Div.ToDouble();
						channel.Position = ToolBase.CreateNumber(yPosition);
					}

					curveCount++;
				}
			} catch (Exception exception) {
				ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(ViewResources.ErrorAutoScalingFailed, exception);
			}
		}

		/// <summary>
		/// Only these channels are changed; the sample-count check guarantees that
		/// RecordedValues[0] exists for the range code.
		/// </summary>
		private static List<IChannel> FindValidChannels(IOscillogram oscillogram) {
			var result = new List<IChannel>();

			foreach (IChannel channel in oscillogram.Channels) {
				if (channel.IsAutoScaled && channel.SignalSource != null && channel.RecordedValues.Count > 0 && channel.IsVisible) {
					result.Add(channel);
				}
			}

			return result;
		}

		/// <summary>
		/// Gives the band centre for a 1-based channelNumber; two channels get 2 and -2. Past eight
		/// channels, the centres step down from 5 by 10/channelCount.
		/// </summary>
		private static double CalculateCurveYPosition(int channelNumber, int channelCount) {
			switch (channelCount) {
				case 1:
					return 0.0;
				case 2:
					return 6.0 - (4.0 * channelNumber);
				case 3:
					return 6.0 - (3.0 * channelNumber);
				case 4:
					return 5.0 - (2.0 * channelNumber);
				case 5:
					return 6.0 - (2.0 * channelNumber);
				case 6:
					return 4.0 - channelNumber;
				case 7:
					return 4.0 - channelNumber;
				case 8:
					return 4.0 - channelNumber;
				default:
					return 5.0 - ((10.0 / channelCount) * channelNumber);
			}
		}

		/// <summary>
		/// Divisions per band; for up to eight channels, these heights and the centres above stack
		/// without overlap. More than eight channels get half a division each.
		/// </summary>
		private static double CalculateCurveYDivCount(int channelCount) {
			switch (channelCount) {
				case 1:
					return 8.0;
				case 2:
					return 4.0;
				case 3:
					return 3.0;
				case 4:
					return 2.0;
				case 5:
					return 2.0;
				case 6:
					return 1.0;
				case 7:
					return 1.0;
				case 8:
					return 1.0;
				default:
					return 0.5;
			}
		}

		/// <summary>
		/// Drops the tool base reference held since construction.
		/// </summary>
		public void CleanUp() {
			ToolBase = null;
		}
	}
}
