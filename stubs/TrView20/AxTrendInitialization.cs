// Part of the stand-in for the TrView 2.0 ActiveX trend control (see AxTrend.cs): the
// initialization bracket a designer calls on an ActiveX host (ISupportInitialize), as the
// oscilloscope's graph view (part 068) calls it. The stand-in has nothing to defer.
using System.ComponentModel;

namespace AxTrView20Lib
{
    public partial class AxTrend : ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
