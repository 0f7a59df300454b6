/*
 * Computes a derived channel from one or two input channels and stores the result as the recorded
 * values of a parent channel. Any change to the inputs, the operator or the window function first
 * rebuilds the display name through RefreshSignalSource and then recomputes the samples through
 * CalculateRecordedValues. That calculation takes one of three paths: a windowed FFT of ChannelA,
 * a per-sample unary operation on ChannelA, or a per-sample binary operation that pairs ChannelA
 * and ChannelB by index. Input channels are watched through their PropertyChanged events, and two
 * boolean flags stop the refresh and the calculation from re-entering when their own writes raise
 * events that come back here. When inputs are missing or of mismatched length, the parent receives
 * an empty collection rather than null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Implementations.Model.Data;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// Derived channel computed from ChannelA and, except for FFT, the absolute value and the
    /// square root, ChannelB. The result is written
    /// into ParentChannel.RecordedValues and recomputed whenever an input changes.
    /// </summary>
    internal sealed class MathSignalSource : SignalSource, IMathSignalSource
    {
        /// <summary>
        /// The setters keep this instance subscribed to PropertyChanged on exactly the channels
        /// held in these two fields.
        /// </summary>
        private IChannel channelA;
        private IChannel channelB;
        private MathOperator _operator;
        /// <summary>
        /// Re-entry flag for RefreshSignalSource. It is set only inside its try block and cleared
        /// in finally, so an exception cannot leave it stuck.
        /// </summary>
        private bool isRefreshingSignalSource;
        /// <summary>
        /// Re-entry flag for CalculateRecordedValues, set and cleared the same way as the refresh
        /// flag.
        /// </summary>
        private bool isCalculatingRecordedValues;
        private WindowFunction windowFunction;
        /// <summary>
        /// Channel that receives the computed samples. When it is null, every calculation and reset
        /// returns without doing anything.
        /// </summary>
        private IChannel parentChannel;

        public MathSignalSource(IChannel parentChannel)
            : base(string.Empty, null, null)
        {
            this.parentChannel = parentChannel;

            NumberSet = new DoubleNumberSet();
            // A math channel has no device address, so a fixed placeholder address is used and
            // values are doubles.
            Address = new VariableAddress(0);            

            // No channels are set yet, so the name uses the "A" and "B" placeholders. No
            // calculation runs here, so the parent's existing recorded values stay as they are
            // until an input or the parent is assigned.
            RefreshSignalSource();
        }

        public override ISignalSource Clone()
        {
            // Operator and WindowFunction are set after the channels, so every initializer step
            // recomputes ParentChannel, which is the same instance as the source's.
            return new MathSignalSource(ParentChannel)
            {
                Parent = Parent,
                ChannelA = ChannelA,
                ChannelB = ChannelB,
                Operator = Operator,
                WindowFunction = WindowFunction
            };
        }

        public IChannel ParentChannel
        {
            get
            {
                return parentChannel;
            }
            // There is no equality check, so assigning the same parent again clears it and
            // recomputes it.
            set
            {
                // The old parent is cleared first so that it does not keep stale computed values.
                ResetRecordedValues();

                parentChannel = value; 
                // Computes into the new parent; when value is null the calculation returns at
                // once.
                CalculateRecordedValues();

                OnPropertyChanged("ParentChannel");
            }
        }

        public IChannel ChannelA
        {
            get
            {
                return channelA;
            }
            set
            {
                // This is a reference comparison, so reassigning the same channel raises no events
                // and does no work.
                if (channelA == value)
                {
                    return;
                }

                // The handler moves from the old channel to the new one, so only the current
                // inputs trigger recalculation.
                if (channelA != null)
                {
                    channelA.PropertyChanged -= Channel_PropertyChanged;
                }
                channelA = value;
                if (channelA != null)
                {
                    channelA.PropertyChanged += Channel_PropertyChanged;
                    RefreshSignalSource();
                }

                // This runs again when the new value is null, so the name falls back to "A".
                RefreshSignalSource();                                    
                // Recalculation follows the name refresh, so with Fft selected the parent's Unit
                // is copied from the new ChannelA before its samples are written.
                CalculateRecordedValues();

                OnPropertyChanged("ChannelA");
                // Name is announced separately because GetName depends on ChannelA.
                OnPropertyChanged("Name");
            }
        }

        public IChannel ChannelB
        {
            get 
            {
                return channelB;
            }
            set
            {
                if (channelB == value)
                {
                    return;
                }

                // The handler moves from the old channel to the new one, as in ChannelA.
                if (channelB != null)
                {
                    channelB.PropertyChanged -= Channel_PropertyChanged;
                }
                channelB = value;
                if (channelB != null)
                {
                    channelB.PropertyChanged += Channel_PropertyChanged;
                }

                // FFT, absolute value and square root never read ChannelB, yet a change here still
                // refreshes and recomputes for every operator.
                RefreshSignalSource();                
                CalculateRecordedValues();

                OnPropertyChanged("ChannelB");
                OnPropertyChanged("Name");
            }
        }

        public MathOperator Operator
        {
            get
            {
                return _operator;
            }
            set
            {
                if (value == _operator)
                {
                    return;
                }

                _operator = value;

                // Switching to Fft copies ChannelA's unit onto the parent when both are set;
                // switching away leaves that unit in place.
                RefreshSignalSource();                
                CalculateRecordedValues();

                OnPropertyChanged("Operator");
            }
        }

        public WindowFunction WindowFunction
        {
            get
            {
                return windowFunction;
            }
            set
            {
                if (value == windowFunction)
                {
                    return;
                }

                windowFunction = value;

                // The window affects only the FFT path and the FFT name, but a change here
                // recomputes whatever operator is selected.
                RefreshSignalSource();                
                CalculateRecordedValues();

                OnPropertyChanged("WindowFunction");
            }
        }

        /// <summary>
        /// Maps each window to its localized resource name, and any value outside the listed cases
        /// gives an empty string. GetName uses this for the FFT name.
        /// </summary>
        public string GetWindowFunctionName(WindowFunction function)
        {
            switch (function)
            {
                case WindowFunction.None:
                    return Resources.WfNone;

                case WindowFunction.Bartlett:
                    return Resources.WfBartlett;

                case WindowFunction.Blackman:
                    return Resources.WfBlackman;

                case WindowFunction.BlackmanHarris:
                    return Resources.WfBlackmanHarris;

                case WindowFunction.BlackmanNuttall:
                    return Resources.WfBlackmanNuttall;

                case WindowFunction.FlatTop:
                    return Resources.WfFlatTop;

                case WindowFunction.Hamming:
                    return Resources.WfHamming;

                case WindowFunction.Hanning:
                    return Resources.WfHanning;

                case WindowFunction.Triangular:
                    return Resources.WfTriangular;
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the display name, e.g. "=" + abbreviation + "1 + " + abbreviation + "2". Missing
        /// channels show as "A" or "B", and an unknown operator gives "= ?".
        /// </summary>
        private string GetName()
        {
            var channelNameA = "A";            
            var channelNameB = "B";

            // The channel's Number follows the resource abbreviation, so channel 1 becomes the
            // abbreviation plus "1".
            if (ChannelA != null)
            {
                channelNameA = Resources.ChannelAbbreviation + ChannelA.Number.ToString();
            }                                  
            
            if (ChannelB != null)
            {
                channelNameB = Resources.ChannelAbbreviation + ChannelB.Number.ToString();
            }

            switch (Operator)
            {
                case MathOperator.Addition:
                    return "=" + channelNameA + " + " + channelNameB;

                case MathOperator.Subtraction:
                    return "=" + channelNameA + " - " + channelNameB;

                case MathOperator.Multiplication:
                    return "=" + channelNameA + " · " + channelNameB;

                case MathOperator.Division:
                    return "=" + channelNameA + " / " + channelNameB;

                case MathOperator.Absolute:
                    return "=|" + channelNameA + "|";

                case MathOperator.Root:
                    return "=sqrt(" + channelNameA + ")";

                case MathOperator.And:
                case MathOperator.Or:
                case MathOperator.Xor:
                    // The enum member name is upper-cased, giving AND, OR or XOR between the two
                    // channel names.
                    return "=" + channelNameA + " " + Operator.ToString().ToUpperInvariant() + " " + channelNameB;

                case MathOperator.Fft:
                    if (WindowFunction != WindowFunction.None)
                    {
                        // The resource format string receives the channel name as argument 0 and
                        // the window name as argument 1, formatted with the invariant culture.
                        return string.Format(CultureInfo.InvariantCulture, Resources.MathSignalSourceFftName, channelNameA, GetWindowFunctionName(WindowFunction));
                    }
                    return "=FFT(" + channelNameA + ")";
            }
            return "= ?";
        }

        /// <summary>
        /// The guard stops re-entry, because setting Name or the parent's Unit can raise events
        /// that lead back here.
        /// </summary>
        private void RefreshSignalSource()
        {
            if (isRefreshingSignalSource)
            {
                return;
            }

            isRefreshingSignalSource = true;
            try
            {
                // This runs for every operator; only the unit step below is limited to FFT.
                Name = GetName();

                if (Operator == MathOperator.Fft &&
                    ParentChannel != null &&
                    ChannelA != null)
                {
                    // An FFT result takes over the unit of its input channel.
                    ParentChannel.Unit = ChannelA.Unit;
                }
            }
            finally
            {
                isRefreshingSignalSource = false;
            }
        }

        private void CalculateRecordedValues()
        {
            // This is checked before the guard flag is set, so a missing parent leaves nothing to
            // reset.
            if (ParentChannel == null)
            {
                return;
            }

            // The guard prevents recursion when assigning RecordedValues raises change events that
            // reach this method again.
            if (isCalculatingRecordedValues)
            {
                return;
            }

            isCalculatingRecordedValues = true;
            try
            {
                // Without ChannelA no path can compute, so the parent is emptied.
                if (channelA == null)
                {
                    ResetRecordedValues();
                    return;
                }

                // FFT needs only ChannelA, so it is checked before ChannelB is required.
                if (Operator == MathOperator.Fft)
                {
                    CalculateFft();
                    return;
                }

                // The absolute value and the square root need only ChannelA too.
                if (Operator == MathOperator.Absolute || Operator == MathOperator.Root)
                {
                    // The unary path tests for IScaled once and scales each sample before
                    // converting it. For example, a value of -4 gives 4 for Absolute and NaN for
                    // Root, because Math.Sqrt returns NaN for negative input.
                    var scaledA = channelA.SignalSource as IScaled;
                    var values = new List<IRecordedValue>();
                    foreach (var recordedValue in channelA.RecordedValues)
                    {
                        var a = (scaledA != null ? scaledA.Scale(recordedValue.Value) : recordedValue.Value).ToDouble();
                        // Each result keeps the quality of its input sample, so the output length
                        // and qualities match ChannelA.
                        values.Add(new RecordedValue { Value = new DoubleNumber(Operator == MathOperator.Root ? Math.Sqrt(a) : Math.Abs(a)), Quality = recordedValue.Quality });
                    }
                    ParentChannel.RecordedValues = values.AsReadOnly();
                    return;
                }

                // Every remaining operator needs both inputs.
                if (channelB == null)
                {
                    ResetRecordedValues();
                    return;
                }

                // Binary operators pair samples by index, so inputs of different lengths produce
                // an empty result.
                if (channelA.RecordedValues.Count != channelB.RecordedValues.Count)
                {
                    ResetRecordedValues();
                    return;
                }

                var recordedValues = new List<IRecordedValue>();
                for (var i = 0; i < channelA.RecordedValues.Count; i++)
                {
                    // The IScaled casts are evaluated on each iteration, and a source without
                    // IScaled contributes its raw value.
                    var scalableSignalSourceA = channelA.SignalSource as IScaled;
                    var scalableSignalSourceB = channelB.SignalSource as IScaled;

                    // Quality is multiplied, so a zero-quality sample in either input gives zero
                    // quality.
                    var quality = channelA.RecordedValues[i].Quality * channelB.RecordedValues[i].Quality;

                    var valueA = scalableSignalSourceA != null
                                     ? scalableSignalSourceA.Scale(channelA.RecordedValues[i].Value)
                                     : channelA.RecordedValues[i].Value;
                    var valueB = scalableSignalSourceB != null
                                     ? scalableSignalSourceB.Scale(channelB.RecordedValues[i].Value)
                                     : channelB.RecordedValues[i].Value;

                    try
                    {
                        double result;
                        switch (Operator)
                        {
                            case MathOperator.Addition:
                                result = valueA.ToDouble() + valueB.ToDouble();
                                break;

                            case MathOperator.Subtraction:
                                result = valueA.ToDouble() - valueB.ToDouble();
                                break;

                            case MathOperator.Multiplication:
                                result = valueA.ToDouble() * valueB.ToDouble();
                                break;

                            case MathOperator.Division:
                                result = valueA.ToDouble() / valueB.ToDouble();
                                break;

                            case MathOperator.And:
                                // The bitwise operators truncate both doubles to long first. For
                                // example, 5.7 AND 3.2 becomes 5 & 3 = 1, which is stored back as
                                // a double.
                                result = (long)valueA.ToDouble() & (long)valueB.ToDouble();
                                break;

                            case MathOperator.Or:
                                result = (long)valueA.ToDouble() | (long)valueB.ToDouble();
                                break;

                            case MathOperator.Xor:
                                result = (long)valueA.ToDouble() ^ (long)valueB.ToDouble();
                                break;

                            // Any operator not matched above falls back to addition.
                            default:
                                result = valueA.ToDouble() + valueB.ToDouble();
                                break;
                        }

                        recordedValues.Add(new RecordedValue
                        {
                            Value = new DoubleNumber(result),
                            Quality = quality
                        });
                    }
                    catch (Exception)
                    {
                        // If a sample fails to compute, the result is 0 with quality 0, which
                        // keeps the sample count equal to the inputs.
                        recordedValues.Add(new RecordedValue
                        {
                            Value = new DoubleNumber(0),
                            Quality = 0
                        });
                    }
                }

                // The list is published once after the loop, so listeners see one complete result
                // instead of one change per sample.
                ParentChannel.RecordedValues = recordedValues.AsReadOnly();
            }
            finally
            {
                isCalculatingRecordedValues = false;
            }
        }

        /// <summary>
        /// Window weight for sample n of m samples. m - 1 is the divisor, so m = 1 divides by zero.
        /// </summary>
        private static double WfHanning(int m, int n)
        {
            // For m = 5, n = 0 gives 0 and n = 2 gives 0.5*(1 - cos π) = 1, so the weight falls to
            // zero at both ends.
            return 0.5*(1.0 - Math.Cos((2.0*Math.PI*n)/(m - 1)));
        }

        private static double WfHamming(int m, int n)
        {
            // This has the same shape as Hanning but is raised: for m = 5, n = 0 gives 0.54 - 0.46
            // = 0.08, and the centre gives 1.
            return 0.54 - 0.46*Math.Cos((2.0*Math.PI*n)/(m - 1));
        }

        private static double WfBlackman(int m, int n)
        {
            // For m = 5, n = 0 gives 0.42 - 0.50 + 0.08 = 0, and n = 2 gives 0.42 + 0.50 + 0.08 =
            // 1.
            return 0.42 - 0.50*Math.Cos((2.0*Math.PI*n)/(m - 1)) +
                   0.08*Math.Cos((2.0*2.0*Math.PI*n)/(m - 1));
        }

        private static double WfBlackmanHarris(int m, int n)
        {
            // For m = 5, n = 0 gives 0.00006, and the centre, where the cosines are -1, 1 and -1,
            // gives 0.35875 + 0.48829 + 0.14128 + 0.01168 = 1.
            return 0.35875 - 0.48829*Math.Cos((2.0*Math.PI*n)/(m - 1)) +
                   0.14128*Math.Cos((2.0*2.0*Math.PI*n)/(m - 1)) -
                   0.01168*Math.Cos((2.0*3.0*Math.PI*n)/(m - 1));
        }

        private static double WfBlackmanNuttall(int m, int n)
        {
            // For m = 5, n = 0 gives about 0.0003628, and the centre sums the four coefficients to
            // 1.
            return 0.3635819 - 0.4891775*Math.Cos((2.0*Math.PI*n)/(m - 1)) +
                   0.1365995*Math.Cos((2.0*2.0*Math.PI*n)/(m - 1)) -
                   0.0106411*Math.Cos((2.0*3.0*Math.PI*n)/(m - 1));
        }

        private static double WfFlatTop(int m, int n)
        {
            // For m = 5, n = 0 gives 0, while the centre gives 1 + 1.93 + 1.29 + 0.388 + 0.028 =
            // 4.636, so the peak weight here is well above 1.
            return 1.0 - 1.93*Math.Cos((2.0*Math.PI*n)/(m - 1)) +
                   1.29*Math.Cos((2.0*2.0*Math.PI*n)/(m - 1)) - 0.388*Math.Cos((2.0*3.0*Math.PI*n)/(m - 1)) +
                   0.028*Math.Cos((2.0*4.0*Math.PI*n)/(m - 1));
        }

        private static double WfBartlett(int m, int n)
        {
            // For m = 5, n = 0 and n = 4 give 0, and n = 2 gives 2/4*(2 - 0) = 1.
            return 2.0/(m - 1)*((m - 1)/2.0 - Math.Abs(n - (m - 1)/2.0));
        }

        /// <summary>
        /// For m = 5, n = 0 gives 2/5*(2.5 - 2) = 0.2, and n = 2 gives 1.
        /// </summary>
        private static double WfTriangular(int m, int n)
        {
            // Unlike Bartlett, this divides by m, so the end samples keep a small nonzero weight.
            return 2.0/m*((double) m/2 - Math.Abs(n - (m - 1)/2.0));
        }

        private void CalculateFft()
        {
            // The parent is emptied first, so each early return below leaves an empty result.
            ResetRecordedValues();

            if (ParentChannel == null)
            {
                return;
            }

            if (ChannelA == null)
            {
                return;
            }

            // An empty ChannelA returns here and leaves the parent empty, before any buffer size
            // is derived.
            if (ChannelA.RecordedValues.Count == 0)
            {
                return;
            }

            var recordedValues = new List<IRecordedValue>();

            // Buffer length is the next power of two above the sample count, doubled, e.g. 1000
            // samples give 2^(10+1) = 2048.
            var input = new double[Convert.ToInt32(Math.Pow(2, Math.Ceiling(Math.Log(ChannelA.RecordedValues.Count, 2)) + 1))];

            // The FFT path tests for IScalableSignalSource, and without it the raw sample values
            // are used.
            var scalableSignalSource = ChannelA.SignalSource as IScalableSignalSource;
            for (var i = 0; i < ChannelA.RecordedValues.Count; i++)
            {
                input[i] = scalableSignalSource != null
                               ? scalableSignalSource.Scale(ChannelA.RecordedValues[i].Value).ToDouble()
                               : ChannelA.RecordedValues[i].Value.ToDouble();
            }

            // Only the first Count entries are weighted, with m equal to the sample count. None,
            // or any value not listed, leaves the samples unweighted.
            if (WindowFunction == WindowFunction.Bartlett)
            {
                for (var i = 0; i < ChannelA.RecordedValues.Count; i++)
                {
                    input[i] = WfBartlett(ChannelA.RecordedValues.Count, i)*input[i];
                }
            }
            else if (WindowFunction == WindowFunction.Triangular)
            {
                for (var i = 0; i < ChannelA.RecordedValues.Count; i++)
                {
                    input[i] = WfTriangular(ChannelA.RecordedValues.Count, i)*input[i];
                }
            }
            else if (WindowFunction == WindowFunction.Hanning)
            {
                for (var i = 0; i < ChannelA.RecordedValues.Count; i++)
                {
                    input[i] = WfHanning(ChannelA.RecordedValues.Count, i)*input[i];
                }
            }
            else if (WindowFunction == WindowFunction.Hamming)
            {
                for (var i = 0; i < ChannelA.RecordedValues.Count; i++)
                {
                    input[i] = WfHamming(ChannelA.RecordedValues.Count, i)*input[i];
                }
            }
            else if (WindowFunction == WindowFunction.Blackman)
            {
                for (var i = 0; i < ChannelA.RecordedValues.Count; i++)
                {
                    input[i] = WfBlackman(ChannelA.RecordedValues.Count, i)*input[i];
                }
            }
            else if (WindowFunction == WindowFunction.BlackmanHarris)
            {
                for (var i = 0; i < ChannelA.RecordedValues.Count; i++)
                {
                    input[i] = WfBlackmanHarris(ChannelA.RecordedValues.Count, i)*input[i];
                }
            }
            else if (WindowFunction == WindowFunction.BlackmanNuttall)
            {
                for (var i = 0; i < ChannelA.RecordedValues.Count; i++)
                {
                    input[i] = WfBlackmanNuttall(ChannelA.RecordedValues.Count, i)*input[i];
                }
            }
            else if (WindowFunction == WindowFunction.FlatTop)
            {
                for (var i = 0; i < ChannelA.RecordedValues.Count; i++)
                {
                    input[i] = WfFlatTop(ChannelA.RecordedValues.Count, i)*input[i];
                }
            }

            // Padding repeats the last windowed sample rather than zeros, so the signal does not
            // end in a step.
            for (var i = ChannelA.RecordedValues.Count; i < input.Length; i++)
            {
                input[i] = input[i - 1];
            }

            var fft = new Lomont4FFT();            
            // Initialize takes the power-of-two buffer length before RealFFT runs. The results are
            // read back from input afterwards, so the transform writes them into that same array.
            fft.Initialize(input.Length);
            fft.RealFFT(input, true);
           
            // The first two output bins are forced to 0, which hides the DC term in the packed
            // real-FFT layout.
            recordedValues.Add(new RecordedValue
            {
                Value = new DoubleNumber(0),
                Quality = 1
            });
                    
            recordedValues.Add(new RecordedValue
            {
                Value = new DoubleNumber(0),
                Quality = 1
            });            

            // Each bin is read from an interleaved pair, and the output length matches the input
            // sample count.
            for (var i = 2; i < ChannelA.RecordedValues.Count; i++)
            {
                // Bin i reads the pair at 2i and 2i + 1. With N samples the highest index is 2N -
                // 1, which lies within a buffer of at least 2N entries; for example, 1000 samples
                // read indices 4 to 1999 of 2048.
                var imag = input[(2*i)];
                var real = input[(2*i) + 1];
                // This magnitude is the same whichever order the two parts are stored in.
                INumber result = new DoubleNumber(Math.Sqrt(imag*imag + real*real));

                // Every FFT sample gets quality 1, whatever the input qualities are.
                recordedValues.Add(new RecordedValue
                {
                    Value = result,
                    Quality = 1
                });
            }

            ParentChannel.RecordedValues = recordedValues.AsReadOnly();
        }

        private void ResetRecordedValues()
        {
            if (ParentChannel == null)
            {
                return;
            }

            // A new empty read-only collection is assigned, never null, so readers can rely on
            // Count being 0.
            ParentChannel.RecordedValues = new ReadOnlyCollection<IRecordedValue>(new List<IRecordedValue>());
        }

        private void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Direct changes to an input's SignalSource or RecordedValues, and any property name
            // containing "SignalSource", cause a name refresh and a recalculation. All other
            // properties are ignored.
            switch (e.PropertyName)
            {
                case "SignalSource":
                case "RecordedValues":
                    RefreshSignalSource();                    
                    CalculateRecordedValues();
                    break;

                default:
                    // Nested signal-source property changes such as "SignalSource.Unit" also
                    // trigger a recalculation.
                    if (e.PropertyName.Contains("SignalSource"))
                    {
                        RefreshSignalSource();                        
                        CalculateRecordedValues();
                    }
                    break;
            }
        }

        /// <summary>
        /// A plain mutable holder used for every sample this class produces.
        /// </summary>
        private class RecordedValue : IRecordedValue
        {
            public INumber Value { get; set; }

            public int Quality { get; set; }
        }
    }
}
