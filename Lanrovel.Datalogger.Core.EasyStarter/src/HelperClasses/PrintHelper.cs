/*
 * Builds a print data object for the print preview from a data set, a control and a session, in a
 * fixed order: time text, trigger text, channel configurations, legends and a graph image.
 * PreparePrintContent first stores the device's maximum channel count in a static field. The
 * channel and legend steps loop over channel numbers up to that value, so they rely on it being
 * set first. Because the field is static, it is shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Lanrovel.Datalogger.Contracts.Model.Application;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Services;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Engineering;

namespace Lanrovel.Datalogger.Core.HelperClasses
{
    /// <summary>
    /// Preparation of data for print
    /// </summary>
    public static class PrintHelper
    {
        /// <summary>
        /// A fixed run of spaces placed before the Y-div, Y-offset and Y-position lines to indent
        /// them in the printout.
        /// </summary>
        private const string tab = "                   ";
        /// <summary>
        /// Written by PreparePrintContent; the private loops read whatever value was stored last,
        /// and it is 0 before the first call.
        /// </summary>
        private static int maxChannels = 0;

        /// <summary>
        /// Prepare all the necessary data for "Print Preview"
        /// </summary>
        /// <param name="activeDataSet">Active dataset for preparing the print content</param>
        /// <param name="activeControl">Active Control for fetching the image from graph viewer</param>
        /// <param name="session">To get the engineer service</param>
        /// <returns>Print data object containing all the data</returns>
        public static IPrintData PreparePrintContent(IDataSet activeDataSet, Control activeControl, ISession session)
        {
            // Get max channels in order to iterate over all channels
            maxChannels = session.GetSystemService<IDeviceOperations>().MaximumChannels;

            IPrintData printData = new PrintData();
            // Preparing Time configuration
            printData.TimeConfiguration = PrepareTimeConfigurationData(activeDataSet);
            // Preparing Trigger configuration
            printData.TriggerConfiguration = PrepareTriggerConfigurationData(activeDataSet);
            // Preparing Channel Configuration
            printData.SetChannelConfigurations(PrepareChannelConfigurationData(activeDataSet));

            // Preparing Legends
            printData.SetLegends(PrepareLegend(activeDataSet));

            // Preparing Graph
            printData.Graph = PrepareGraph(activeControl, session);
            return printData;
        }

        private static string PrepareTimeConfigurationData(IDataSet dataSet)
        {
            StringBuilder timeConfiguration = new StringBuilder();

            // Converts microseconds to milliseconds with the invariant culture, e.g. 2500 becomes
            // "2.5".
            timeConfiguration.Append(Strings.Abtastrate + " [ms]:   " + (Convert.ToString(dataSet.TimingSpecifications.SampleRateMicroseconds / 1000d, CultureInfo.InvariantCulture)) + Environment.NewLine);

            return timeConfiguration.ToString();
        }

        private static string PrepareTriggerConfigurationData(IDataSet dataSet)
        {
            StringBuilder triggerConfiguration = new StringBuilder();
            triggerConfiguration.Append(Strings.TriggerDelay + " [ms]: " + (Convert.ToString(dataSet.TriggerSpecifications.TriggerDelay, CultureInfo.InvariantCulture)) + Environment.NewLine);
            // Only trigger source 1 is appended, as text from its ToString.
            triggerConfiguration.Append(dataSet.TriggerSpecifications.GetTriggerSource(1).ToString());
            return triggerConfiguration.ToString();
        }

        private static List<IChannelConfiguration> PrepareChannelConfigurationData(IDataSet dataSet)
        {
            List<IChannelConfiguration> channelConfigurations = new List<IChannelConfiguration>();

            // Channel numbers run from 1 to maxChannels inclusive. Numbers with no channel are
            // skipped, so the list holds only existing channels in ascending order.
            for (int i = 1; i <= maxChannels; i++)
            {
                IChannelConfiguration channelConfiguration = new ChannelConfiguration();
                IChannel chanel = dataSet.Channels.GetChannel(i);

                if (chanel != null)
                {
                    // With auto scaling enabled, YDiv, YOffset and YPosition are not assigned;
                    // only name, device, number and unit are filled.
                    if (!dataSet.IsAutoScalingEnabled)
                    {
                        double dblInternDivY = chanel.DivYInternValue;
                        double dblUserDivY = chanel.Variable.TransformInternInUser(dblInternDivY);
                        double dblInternOffY = chanel.OffsetYInternValue;
                        double dblUserOffY = chanel.Variable.TransformInternInUser(dblInternOffY);

                        string ydiv = string.Empty;
                        string strUsrOffY = string.Empty;

                        // If either the intern or the user Y-div is infinite, ydiv stays an empty
                        // string.
                        if (!double.IsInfinity(dblInternDivY) && !double.IsInfinity(dblUserDivY))
                        {
                            // When the user value differs from the intern value, the rounded user
                            // value is printed with the intern value in parentheses; otherwise
                            // only the intern value is printed.
                            if (!dblInternDivY.Equals(dblUserDivY))
                            {
                                // Example: a user Y-div of 0.25 gives a decimal position of 10.
                                // GetRoundedValue then rounds 2.5 away from zero to 3 and divides
                                // by 10, giving 0.3.
                                double digit = Utility.GetUserDecimalPosition(dblUserDivY, chanel.Variable.DefaultAfterComma);
                                ydiv = Utility.GetEng(Utility.GetRoundedValue(dblUserDivY, digit));
                                ydiv = tab + Strings.Ydiv + ": " + ydiv + " " + chanel.Variable.UserUnit + string.Format(CultureInfo.InvariantCulture, " ({0}{1})", Strings.Intern + ":", Utility.GetEng(dblInternDivY)) + Environment.NewLine;
                            }
                            else
                            {
                                ydiv = tab + Strings.Ydiv + ": " + Utility.GetEng(dblInternDivY) + " " + chanel.Variable.UserUnit + Environment.NewLine;
                            }
                        }
                        // The offset uses the same choice between user and intern value as the
                        // Y-div.
                        if (!dblInternOffY.Equals(dblUserOffY))
                        {
                            double digit = Utility.GetUserDecimalPosition(dblUserOffY, chanel.Variable.DefaultAfterComma);
                            strUsrOffY = Utility.GetEng(Utility.GetRoundedValue(dblUserOffY, digit));
                            strUsrOffY = tab + Strings.YOffset + ": " + strUsrOffY + " " + chanel.Variable.UserUnit + string.Format(CultureInfo.InvariantCulture, " ({0}{1})", Strings.Intern + ":", Utility.GetEng(dblInternOffY)) + Environment.NewLine;
                        }
                        else
                        {
                            strUsrOffY = tab + Strings.YOffset + ": " + Utility.GetEng(dblInternOffY) + " " + chanel.Variable.UserUnit + Environment.NewLine;
                        }
                        channelConfiguration.YDiv = ydiv;
                        channelConfiguration.YOffset = strUsrOffY;
                        // Y position is formatted with the regional settings, whereas the values
                        // above use the invariant culture.
                        channelConfiguration.YPosition = tab + Strings.YPosition + ": " + (chanel.YScalePosition.ToString(CultureSettings.RegionalSettings));
                    }
                    channelConfiguration.ChannelName = chanel.Variable.DisplayName;
                    channelConfiguration.DeviceName = chanel.Variable.DeviceName;
                    channelConfiguration.ChannelNumber = chanel.ChannelNumber;
                    // A null or empty user unit prints as "-".
                    channelConfiguration.Unit = string.IsNullOrEmpty(chanel.Variable.UserUnit) ? "-" : chanel.Variable.UserUnit;

                    channelConfigurations.Add(channelConfiguration);
                }
            }
            return channelConfigurations;
        }

        private static List<ILegend> PrepareLegend(IDataSet dataSet)
        {
            List<ILegend> legends = new List<ILegend>();

            // Uses the same 1 to maxChannels loop and skips missing channels, so legends follow
            // the same channel order as the configurations.
            for (int Channel = 1; Channel <= maxChannels; Channel++)
            {
                IChannel chanel = dataSet.Channels.GetChannel(Channel);

                if (chanel != null)
                {
                    Legend legend = new Legend();
                    legend.ChannelNumber = chanel.ChannelNumber;
                    // GetCurveSymbolImage only has images for channel numbers 1 to 8; any other
                    // number gets a null symbol.
                    legend.ChannelSymbol = Utility.GetCurveSymbolImage(chanel.ChannelNumber);
                    legend.CurveColor = chanel.CurveColor;
                    legends.Add(legend);// Add legend informations
                }
            }
            return legends;
        }

        private static Image PrepareGraph(Control activeControl, ISession session)
        {
            // The graph image is taken from the active control through the engineer service
            // obtained from the session.
            return session.GetSystemService<IEngineerService>().GetGraphBitmap(activeControl, false, false); 
        }
    }
}
