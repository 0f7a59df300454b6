/*
 * Supplies the I/O diagnosis monitor page. When the equator recognises the context as an i700,
 * each call builds a new IOTerminalsControl. Title gives the page's localized heading.
 */
using Lanrovel.AddIn.DeviceI700.IOControls;
using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.AddIn.DeviceI700Base;

namespace Lanrovel.AddIn.DeviceI700
{
    public class DeviceI700IOControlMaker : IControlMaker
    {
        private I700EncodedTypeEquator i700EncodedType = new I700EncodedTypeEquator();

        public IDiagnosisMonitorControl GetControl(object context)
        {
            if (i700EncodedType.IsI700(context))
            {
                return new IOTerminalsControl();
            }
            else
            {
                // Null means no I/O monitor page is offered for a non-i700 context.
                return null;
            }
        }

        public string Title
        {
            get
            {
                return Strings.IODiagnosisTitle;
            }
        }
    }
}
