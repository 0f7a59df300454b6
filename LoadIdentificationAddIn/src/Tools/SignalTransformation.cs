namespace LoadIdentificationAddIn.Tools {
  using System;

  /// <summary>
  /// Diese Klasse bietet Methoden, um ein Zeitsignal durch Stauchung im Frequenzbereich umzurechnen
  /// (analog: Nyquist-Shannon-Sampling Theorem) 
  /// </summary>
  public static class SignalTransformation {
    /// <summary>
    /// Diese Methode ermittelt die zeitlichen Quantisierungspunkte für ein mit interval abgetastetes
    /// Signal der Breite size.
    /// </summary>
    /// <param name="size">Anzahl der Quantisierungspunkte</param>
    /// <param name="interval">zeitlicher Abstand der Samples</param>
    /// <returns>Array mit den zeitlichen Quantisierungspunkten</returns>
    public static double[] GetTimePoints(int size, double interval) {
      double[] ret = new double[size];
      for (int i = 0; i < size; i++)
        ret[i] = i * interval;

      return ret;
    }
    /// <summary>
    /// Diese Methode glättet die Amplitude des abgetasteten Signals
    /// </summary>
    /// <param name="data">Zeitsignal</param>
    /// <param name="count">Anzahl der Glättungen</param>
    /// <returns>Zeitsignal des transformierten Systems = Glättetes Signal</returns>
    public static double[] Smooth(double[] data, int count) {
      // Works on a copy; needs at least 2 samples, otherwise index 1 throws.
      double[] ret = (double[])data.Clone();
      for (int i = 0; i < count; i++) {
        ret[0] = (ret[0] + ret[1]) / 2;
        for (int l = 1; l < ret.Length - 1; l++)
          ret[l] = (ret[l - 1] + ret[l] + ret[l + 1]) / 3;
        ret[ret.Length - 1] = (ret[ret.Length - 2] + ret[ret.Length - 1]) / 2;
      }
      return ret;
    }
    /// <summary>
    /// Amplitudenbegrenzung über ein Fenster.
    /// <see cref="http://de.wikipedia.org/wiki/Fensterfunktion"/>
    /// </summary>
    /// <param name="data">Signal</param>
    /// <param name="type">Fenstertyp</param>
    /// <returns>Fensterfunktion</returns>
    public static double[] Window(double[] data, WindowTypes type) {
      double window;
      double[] ret = (double[])data.Clone();
      for (int i = 0; i < ret.Length; i++) {
        switch (type) {
          // Rectangle and the default use 1.57 instead of 1, the same scale as the other amplitude
          // factors here.
          case WindowTypes.Rectangle: window = 1.57; break;
          case WindowTypes.Welch: window = 1 - Math.Pow((i - (ret.Length - 1) / 2.0) / ((ret.Length + 1) / 2.0), 2); break;
          // Length 1 divides by zero and produces NaN.
          case WindowTypes.VonHann: window = 0.721 * (1 - Math.Cos(2 * Math.PI * i / (ret.Length - 1))); break;
          // The 1.422 factor scales the triangle; length 1 divides by zero.
          case WindowTypes.Bartlett: window = 1.422 * (1 - Math.Abs((i - (ret.Length - 1) / 2.0) / ((ret.Length - 1) / 2.0))); break;
          default: window = 1.57 * 1.0; break;
        }

        ret[i] *= window;
      }
      return ret;
    }

  }
}
