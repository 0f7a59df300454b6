using System;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Lanrovel.Oscilloscope2.Common
{
    [Obfuscation(ApplyToMembers = true, Feature = "renaming", Exclude = false)]
    public static class Math
    {
        /// <summary>
        /// Diese Klasse kapselt verschiedene wichtige Konstanten. Dies ist notwendig, weil wichtige Konstanten auf Grund
        /// der Tatsache, dass das übergebene INumber Objekt das NumberSet verrät, nur einmal erzeugt werden sollen. Zur
        /// Verbesserung der Verarbeitungsperformance ist dies realisiert worden.
        /// </summary>
        private struct Constants
        {
            public Constants(INumber one, INumber zero, INumber pi, INumber nan, INumber positiveInfinity, INumber negativeInfinity)
            {
                One = one;
                Zero = zero;
                Pi = pi;
                NaN = nan;
                PositiveInfinity = positiveInfinity;
                NegativeInfinity = negativeInfinity;
            }
            /// <summary>
            /// Die Zahl 1 entsprechend der übergebenen Zahlenfabrik.
            /// </summary>
            public readonly INumber One;
            /// <summary>
            /// Die Zahl 0 entsprechend der übergebenen Zahlenfabrik.
            /// </summary>
            public readonly INumber Zero;
            /// <summary>
            /// Die Zahl PI entsprechend der übergebenen Zahlenfabrik.
            /// </summary>
            public readonly INumber Pi;
            /// <summary>
            /// Der Wert NaN entsprechend der übergebenen Zahlenfabrik.
            /// </summary>
            public readonly INumber NaN;

            /// <summary>
            /// Der Wert PositiveInfinity entsprechend der übergebenen Zahlenfabrik.
            /// </summary>
            public readonly INumber PositiveInfinity;

            /// <summary>
            /// Der Wert NegativeInfinity entsprechend der übergebenen Zahlenfabrik.
            /// </summary>
            public readonly INumber NegativeInfinity;
        }

        /// <summary>
        /// Keyed by the runtime type of the number set, not by the instance. All number sets of one
        /// type share one set of constants, built on first use.
        /// </summary>
        private static readonly Dictionary<Type, Constants> ConstantsTable = new Dictionary<Type, Constants>();

        /// <summary>
        /// Computed as Zero − x so the result stays in x's number set.
        /// </summary>
        public static INumber Neg(INumber x)
        {
            if (x == null) throw new ArgumentNullException("x");
            return (GetConstants(x.NumberSet).Zero.Sub(x));
        }

        public static INumber[] Neg(INumber[] x)
        {
            if (x == null) throw new ArgumentNullException("x");
            var returnValue = new INumber[x.Length];
            if (x.Length == 0) return returnValue;
            for (var i = 0; i < x.Length; i++)
            {
                returnValue[i] = Neg(x[i]);
            }
            return returnValue;
        }

        /// <summary>
        /// Returns −1, 0 or 1 as numbers of x's number set.
        /// </summary>
        public static INumber Sgn(INumber x)
        {
            if (x == null) throw new ArgumentNullException("x");
            var constants = GetConstants(x.NumberSet);
            if (x.IsLessThan(constants.Zero))
            {
                return Neg(constants.One);
            }
            else if (!x.IsEqualTo(constants.Zero))
            {
                return constants.One;
            }
            return constants.Zero;
        }

        /// <summary>
        /// numberValue must not be null. +∞ gives +∞, NaN and negative values give NaN, and 0 gives
        /// 0.
        /// </summary>
        public static INumber Sqrt(INumber numberValue)
        {
            Constants constants = GetConstants(numberValue.NumberSet);

            if (numberValue.IsEqualTo(constants.PositiveInfinity)) return constants.PositiveInfinity;
            if (numberValue.IsEqualTo(constants.NaN)) return constants.NaN;
            if (numberValue.IsLessThan(0)) return constants.NaN;
            if (numberValue.IsEqualTo(0)) return constants.Zero;

            // Als Startwert dient eine (gröbere) Schätzung von numberValue/2.
            var guess = numberValue.Add(1);
            // For x ≥ 0, (x + 1) / 2 is never below √x, so the Newton steps approach the root from
            // above. For x = 9 the guesses run 5, 3.4, 3.0235, …
            guess = guess.Div(2);

            var delta = constants.Zero;
            // At most 20 Newton steps are taken; the convergence test can end the loop earlier.
            for (var i = 0; i < 20; i++)
            {
                var lastGuess = guess;
                var xDivGuess = numberValue.Div(guess);
                guess = guess.Add(xDivGuess);
                guess = guess.Div(2);
                // Abbrechen falls Konvergenz
                if (Abs(guess.Sub(lastGuess)).IsLessOrEqualThan(delta))
                {
                    break;
                }
            }

            return guess;
        }

        public static INumber Abs(INumber x)
        {
            if (x == null) throw new ArgumentNullException("x");
            var numbers = GetConstants(x.NumberSet);
            if (x.IsLessThan(numbers.Zero))
            {
                return numbers.Zero.Sub(x);
            }
            return x;
        }

        /// <summary>
        /// For n ≤ 0 the result is 1 / x^|n|, and n = 0 gives One / One = 1. Example: Pow(2, −3) =
        /// 1 / 8.
        /// </summary>
        public static INumber Pow(INumber x, int n)
        {
            if (x == null) throw new ArgumentNullException("x");
            if (n > 0)
            {
                var rslt = x;
                for (var i = 1; i < n; i++)
                {
                    rslt = rslt.Mul(x);
                }
                return rslt;
            }
            else
            {
                Constants constants = GetConstants(x.NumberSet);
                var rslt = constants.One;
                n = -n;
                for (var i = 1; i <= n; i++)
                {
                    rslt = rslt.Mul(x);
                }
                return constants.One.Div(rslt);
            }
        }

        public static INumber ATan(INumber x)
        {
            if (x == null) throw new ArgumentNullException("x");
            var constants = GetConstants(x.NumberSet);
            if (Abs(x).IsGreaterThan(constants.One))
            {
                // atan(x) = sgn(x)·π/2 − atan(1/x) maps |x| > 1 onto |1/x| < 1, so the series
                // below only ever sees |x| ≤ 1.
                return constants.Pi.Div(2).Mul(Sgn(x)).Sub(ATan(constants.One.Div(x)));
            }
            else
            {
                var rslt = constants.Zero;
                int sign = 1;
                var xPow = x;
                for (var i = 0; i < 300; i++)
                {
                    // Adds (−1)^i · x^(2i+1) / (2i+1); xPow holds x^(2i+1). A fixed 300 terms are
                    // summed.
                    rslt = rslt.Add(xPow.Div((2 * i + 1) * sign));
                    xPow = xPow.Mul(x).Mul(x);
                    sign = -sign;
                }
                return rslt;
            }
        }

        public static INumber ATanh(INumber x)
        {
            if (x == null) throw new ArgumentNullException("x");
            var constants = GetConstants(x.NumberSet);
            if (Abs(x).IsGreaterThan(constants.One))
            {
                return ATanh(x.Div(x.Add(2))).Sub(ATanh(Neg(x).Div(Neg(x).Add(2))));
            }
            else
            {
                var rslt = constants.Zero;
                var xPow = x;
                for (var i = 0; i < 80; i++)
                {
                    // Series x + x³/3 + x⁵/5 + …, summed for a fixed 80 terms.
                    rslt = rslt.Add(xPow.Div(2 * i + 1));
                    xPow = xPow.Mul(x).Mul(x);
                }
                return rslt;
            }
        }

        /// <summary>
        /// Computes Ln(x) with precision.
        /// </summary>
        public static INumber Ln(INumber x)
        {
            if (x == null) throw new ArgumentNullException("x");
            var constants = GetConstants(x.NumberSet);
            // The zero check runs before the negative check: 0 gives −∞, negative values give NaN.
            if (x.IsEqualTo(constants.Zero)) return constants.NegativeInfinity;
            if (x.IsLessThan(constants.Zero)) return constants.NaN;
            // Only NaN is unequal to itself.
            if (!x.IsEqualTo(x)) return constants.NaN;
            if (x.IsEqualTo(constants.PositiveInfinity)) return constants.PositiveInfinity;
            var a = x;
            int k = 0;
            // Scales by powers of ten into (0.1, 1] when x > 1, or into [1, 10) when x < 1. k
            // counts the factors removed and is added back times the constant below. Example: x =
            // 250 gives a = 0.25, k = 3.
            if (a.IsGreaterThan(1))
            {
                while (a.IsGreaterThan(1))
                {
                    a = a.Div(10);
                    k++;
                }
            }
            else
            {
                while (a.IsLessThan(1))
                {
                    a = a.Mul(10);
                    k--;
                }
            }
            // ln a = 2·atanh((a − 1)/(a + 1)). With a in (0.1, 10) the atanh argument stays inside
            // (−1, 1), so ATanh takes its series branch.
            return ATanh(a.Sub(1).Div(a.Add(1))).Mul(2).Add(k * 2.302585092994046);
        }

        public static INumber Log(INumber x, int baseNumber)
        {
            if (x == null) throw new ArgumentNullException("x");
            var constants = GetConstants(x.NumberSet);
            if (x.IsEqualTo(constants.Zero)) return constants.NegativeInfinity;
            if (x.IsLessThan(constants.Zero)) return constants.NaN;
            if (!x.IsEqualTo(x)) return constants.NaN; // NaN überprüfung
            if (x.IsEqualTo(constants.PositiveInfinity)) return constants.PositiveInfinity;
            // Change of base, ln x / ln baseNumber: Log(1000, 10) is 3 up to the series accuracy.
            return Ln(x).Div(Ln(x.NumberSet.CreateNumber(baseNumber)));
        }

        public static INumber Max(INumber a, INumber b)
        {
            if (a == null) throw new ArgumentNullException("a");
            if (b == null) throw new ArgumentNullException("b");

            // On a tie b is returned.
            if (a.IsGreaterThan(b)) return a;
            return b;
        }

        public static INumber Min(INumber a, INumber b)
        {
            if (a == null) throw new ArgumentNullException("a");
            if (b == null) throw new ArgumentNullException("b");

            // On a tie a is returned.
            if (a.IsGreaterThan(b)) return b;
            return a;
        }

        public static INumber Min(params INumber[] numbers)
        {
            if (numbers == null) throw new ArgumentNullException("numbers");
            if (numbers.Length == 0) throw new ArgumentException("Empty array not allowed.", "numbers");
            // Seeded with numbers[0], so the first element is compared with itself. A null element
            // throws from the two-argument Min.
            return numbers.Aggregate(numbers[0], Min);
        }

        public static INumber Max(params INumber[] numbers)
        {
            if (numbers == null) throw new ArgumentNullException("numbers");
            if (numbers.Length == 0) throw new ArgumentException("Empty array not allowed.", "numbers");
            // Same seeding as Min; a null element throws from the two-argument Max.
            return numbers.Aggregate(numbers[0], Max);
        }

        /// <summary>
        /// Berechnet den rundungsfähigen Teil der übergebenen Gleitkommazahl. Es wird hier das Banker-Verfahren angewendet, d.h. 
        /// bei einem Wert von genau x.5 wird zur nächsten Gerade gerundet. Beispiele: 2.5 --> 2 und 3.5 --> 4
        /// </summary>
        /// <param name="a">Zahl, von der der rundungsfähige Teil berechnet werden soll</param>
        public static INumber Round(INumber a)
        {
            if (a == null) throw new ArgumentNullException("a");
            if (a.IsNaN()) return a;
            // The value passes through double, and System.Math.Round takes halves to the even
            // neighbour: 2.5 → 2, 3.5 → 4.
            return a.NumberSet.CreateNumber(System.Math.Round(a.ToDouble()));
        }

        /// <summary>
        /// Rundet den Gleitkommawert auf die angegebene Anzahl Nachkommastellen.
        /// </summary>
        /// <param name="a">Betroffener Gleitkommawert</param>
        /// <param name="digits">Anzahl der zu rundenden Stellen</param>
        public static INumber Round(INumber a, int digits)
        {
            if (a == null) throw new ArgumentNullException("a");
            if (a.IsNaN()) return a;
            if (digits < 0) throw new ArgumentOutOfRangeException("digits");
            // digits is capped at the number set's significant-digit count, and 10^digits must fit
            // in a long. Example: 2.567 with digits 2 → 256.7 → 257 → 2.57.
            if (digits > a.NumberSet.SignificantDecimalDigitsMaximumCount)
            {
                digits = a.NumberSet.SignificantDecimalDigitsMaximumCount;
            }
            var dec = 1L;
            for (var i = 1; i <= digits; i++) dec *= 10;
            return a.NumberSet.CreateNumber((System.Math.Round(a.Mul(dec).ToDouble()))).Div(dec);
        }

        /// <summary>
        /// Gibt eine Gleitkommazahl unter Berücksichtigung der Genauigkeit der Arithmetik zurück.
        /// </summary>
        /// <remarks>
        /// Da Gleitkommazahlen trotz korrekter Berechnung nicht gerundet wirkende Ergebnisse liefern (Bsp: 2.567+5.891=8.458000000000432418),
        /// sollte autom. unter Berücksichtigung der hausinternen Zahlenverarbeitung gerundet werden. Hier wird nun überprüft, 
        /// wieivel Vor- und wieviele Nachkommstellen die Zahl enthält. Die Summe ergibt sich aus der Gesamtzahl aller signifikanten Stellen.
        /// Hiervon werden die Stellen vor der Gleitkommas abgezogen. Somit wird die Zahl gut gerundet. So kann durch Drehen am MultiPurposeKnob
        /// oder andere Aktionen Rundungsfehler umgangen werden.
        /// </remarks>
        public static INumber RoundWithCalculationPrecision(INumber a)
        {
            if (a == null) throw new ArgumentNullException("a");
            if (a.IsNaN()) return a;
            // q2 = significant digits − integer digits of a, with zero integer digits counted when
            // |a| < 1. Example: with 15 significant digits and a = 8.458…, q1 = 8, ceil(log10 8) =
            // 1, so 14 decimals are kept.
            var q1 = Abs(Truncate(a));
            var q2 = (Neg(q1.IsEqualTo(0) ? a.NumberSet.CreateNumber(0) : Ceiling(Log(q1, 10))))
                .Add(a.NumberSet.SignificantDecimalDigitsMaximumCount);
            // q2 < 0 means the integer part has more digits than the number set holds, so rounding
            // moves left of the point. q2 = −3 rounds a to a multiple of 1000.
            if (q2.IsLessThan(0))
            {
                var pow = System.Math.Pow(10, Neg(q2).ToInt32());
                return Round(a.Div(pow)).Mul(pow);
            }
            return Round(a, q2.ToInt32());
        }

        /// <summary>
        /// Liefert die größte ganze Zahl kleiner oder gleich der übergebenen Zahl.
        /// </summary>
        /// <param name="a">Zahl, von der der rundungsfähige Teil berechnet werden soll</param>
        /// <returns>Die größte ganze Zahl kleiner oder gleich der übergebenen Zahl.</returns>
        public static INumber Floor(INumber a)
        {
            if (a == null) throw new ArgumentNullException("a");
            // Round goes to the nearest integer, so one correction step is enough: 2.7 → 3 → 2,
            // −2.3 → −2 → −3.
            var result = Round(a);
            if (result.IsGreaterThan(a))
            {
                result = result.Sub(1);
            }
            return result;
        }

        /// <summary>
        /// Liefert die kleinste ganze Zahl größer oder gleich der übergebenen Zahl.
        /// </summary>
        /// <param name="a">Zahl, von der der rundungsfähige Teil berechnet werden soll</param>
        /// <returns>Die kleinste ganze Zahl größer oder gleich der übergebenen Zahl</returns>
        public static INumber Ceiling(INumber a)
        {
            if (a == null) throw new ArgumentNullException("a");
            // Mirrors Floor: 2.3 → 2 → 3, −2.7 → −3 → −2.
            var result = Round(a);
            if (result.IsLessThan(a))
            {
                result = result.Add(1);
            }
            return result;
        }

        /// <summary>
        /// Liefert den ganzzahligen Anteil der Zahl (Abrundung) von Null ausgehend.
        /// </summary>
        /// <param name="a">Zahl, von der der den ganzzahligen Anteil berechnet werden soll</param> 
        public static INumber Truncate(INumber a)
        {
            if (a == null) throw new ArgumentNullException("a");
            var result = Round(a);
            // Rounds toward zero: 2.7 → 3 → 2, −2.7 → −3 → −2.
            if (a.IsGreaterOrEqualThan(0))
            {
                if (result.IsGreaterThan(a))
                {
                    result = result.Sub(1);
                }
            }
            else
            {
                if (result.IsLessThan(a))
                {
                    result = result.Add(1);
                }
            }
            return result;
        }

        /// <summary>
        /// Liefert den Nachkommaanteil der übergebenen Gleitkommazahl.
        /// </summary>
        /// <param name="a">Zahl, von der der gebrochenen Anteil berechnet werden soll</param>
        public static INumber Fract(INumber a)
        {
            if (a == null) throw new ArgumentNullException("a");
            // Keeps the sign of a: −2.7 gives −0.7.
            return a.Sub(Truncate(a));
        }

        /// <summary>
        /// Remainder dividiert die Zahlen a und b, wobei der ganzzahlige Anteil auf Null gerundet wird, liefert den Zähler der
        /// Restmenge (das Argument ist immer von demselben Vorzeichen wie der Dividend), wobei im Falle eines 
        /// gebrochenen Ergebnisses zur geraden Stelle gerundet wird.
        /// </summary>
        /// <param name="a">Dividend</param>
        /// <param name="b">Divisor</param>
        public static INumber Remainder(INumber a, INumber b)
        {
            if (a == null) throw new ArgumentNullException("a");
            if (b == null) throw new ArgumentNullException("b");
            if (b.IsEqualTo(0)) throw new DivideByZeroException();
            // Fract keeps the sign of a / b, so the result has the sign of a: (7, 3) → 1 and (−7,
            // 3) → −1, up to the precision of the number type.
            var two = Fract(a.Div(b));
            return two.Mul(b);
        }

        /// <summary>
        /// Diese Methode spiegelt die übergebene Zahl am Dezimalpunkt. Also z.B. 1234.567 --> 4321.765
        /// </summary>
        /// <param name="a">Zahl, die gespiegelt werden soll</param>
        /// <param name="digits">Anzahl der relevanten Stellen</param>
        public static INumber Mirror(INumber a, int digits)
        {
            if (a == null) throw new ArgumentNullException("a");
            var constants = GetConstants(a.NumberSet);
            var cfg = a.NumberSet.CreateNumber(10);
            var m = cfg;
            var x = Truncate(a);
            var y = Fract(a);
            for (var i = 1; i <= digits; i++)
            {
                y = Round(y.Mul(10), digits - i);
            }
            var result = constants.Zero;
            for (var i = 0; i < digits; i++)
            {
                var remainderX = Round(Remainder(x, m));
                var remainderY = Round(Remainder(y, m));
                x = x.Sub(remainderX);
                y = y.Sub(remainderY);
                remainderX = remainderX.Mul(10).Div(m);
                remainderY = remainderY.Mul(10).Div(m);
                result = result.Add(remainderX.Div(m));
                result = result.Add(Pow(cfg, digits - i - 1).Mul(remainderY));
                m = m.Mul(10);
            }
            return result;
        }

        private static Constants GetConstants(INumberSet numberFactory)
        {
            var key = numberFactory.GetType();
            if (ConstantsTable.ContainsKey(key))
            {
                return ConstantsTable[key];
            }
            else
            {
                var c = CreateConstants(numberFactory);
                ConstantsTable.Add(numberFactory.GetType(), c);
                return c;
            }
        }

        private static Constants CreateConstants(INumberSet numberFactory)
        {
            var one = numberFactory.CreateNumber(NumberSymbol.One);
            return new Constants(one, numberFactory.CreateNumber(NumberSymbol.Zero), numberFactory.CreateNumber(NumberSymbol.Pi), numberFactory.CreateNumber(NumberSymbol.NaN), numberFactory.CreateNumber(NumberSymbol.PositiveInfinity), numberFactory.CreateNumber(NumberSymbol.NegativeInfinity));
        }
    }
}
