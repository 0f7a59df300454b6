/*
 * Turns the oscillogram shown in a graph view into clipboard data in four forms: tab-separated
 * text with scaled values, the same text with raw values, a table offered both as tab-separated
 * text and as a CSV stream, and a bitmap of the graph with a printed legend. The four public Copy
 * methods share one pattern: return on a null view, clear the clipboard, build a DataObject, place
 * it with copy set to true, and send any exception to the frame's quiet error display. GetAsText
 * and GetAsCsv build semicolon-separated text, and the callers turn the semicolons into tabs.
 * GetAsBitmap draws the graph through a device context, then lays out text blocks, advancing a
 * running y position after each one.
 */
using Math = System.Math;
using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.View;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Lanrovel.Oscilloscope2.Implementations.View
{
    /// <summary>
    /// Holds no state, so every call reads the current view, oscillogram and culture afresh.
    /// </summary>
    internal class ClipboardOperator : IClipboardOperator
    {
        /// <summary>
        /// Copies the scan settings, the trigger settings and the curve data as tab-separated text,
        /// with values scaled by any IScaled signal source.
        /// </summary>
        public void CopyAsText(IGraphView graphView)
        {
            if (graphView == null)
                return;

            try
            {
                // Clearing first means that if a later step throws, the clipboard is left empty
                // rather than holding the previous content.
                Clipboard.Clear();
                DataObject dataObject = new DataObject();
                // Every semicolon becomes a tab, including any inside resource texts or values;
                // signal source names already had theirs replaced by spaces in GetAsText.
                string str = GetAsText(graphView, false).Replace(';', '\t');
                dataObject.SetData(DataFormats.Text, true, str);
                // With copy set to true the data is placed on the system clipboard so that it
                // stays available to other applications.
                Clipboard.SetDataObject(dataObject, true);
            }
            catch (Exception ex)
            {
                // A failure is reported quietly through the frame environment and is not rethrown
                // to the caller.
                graphView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(ViewResources.ErrorCopyOperation, ex);
            }
        }

        /// <summary>
        /// Offers one table in two formats: the plain-text format gets a tab-separated copy, and
        /// the CommaSeparatedValue format gets the semicolon-separated text itself as UTF-8 bytes.
        /// </summary>
        public void CopyAsTable(IGraphView graphView)
        {
            if (graphView == null)
                return;

            try
            {
                Clipboard.Clear();
                string csvText = GetAsCsv(graphView);
                // Only the plain-text copy is converted to tabs; the CSV stream keeps semicolons,
                // and the Culture line written by GetAsCsv names the culture its numbers were
                // formatted with.
                string textString = csvText.Replace(';', '\t');
                DataObject dataObject = new DataObject();
                dataObject.SetText(textString);
                // The stream wraps the CSV bytes and is disposed when this block ends.
                using (var stream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(csvText)))
                {
                    dataObject.SetData(DataFormats.CommaSeparatedValue, stream);
                    // This call sits inside the using block so that the stream is still open when
                    // the clipboard takes the data.
                    Clipboard.SetDataObject(dataObject, true);
                }
            }
            catch (Exception ex)
            {
                graphView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(ViewResources.ErrorCopyOperation, ex);
            }
        }

        /// <summary>
        /// Copies a rendered image of the graph with its settings and channel legend as a bitmap.
        /// </summary>
        public void CopyAsImage(IGraphView graphView)
        {
            if (graphView == null)
                return;

            try
            {
                // With no oscillogram the method returns before clearing, so the clipboard keeps
                // its previous content, unlike the text copies.
                if (graphView.Oscillogram == null)
                    return;
                Clipboard.Clear();
                DataObject dataObject = new DataObject();
                Bitmap bitmap = GetAsBitmap(graphView);
                dataObject.SetData(DataFormats.Bitmap, true, bitmap);
                Clipboard.SetDataObject(dataObject, true);
            }
            catch (Exception ex)
            {
                graphView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(ViewResources.ErrorCopyOperation, ex);
            }
        }

        /// <summary>
        /// Same as CopyAsText except that GetAsText gets takeRawValues set to true, so recorded
        /// values are written without IScaled scaling.
        /// </summary>
        public void CopyAsRawValues(IGraphView graphView)
        {
            if (graphView == null)
                return;

            try
            {
                Clipboard.Clear();
                DataObject dataObject = new DataObject();
                string str = GetAsText(graphView, true).Replace(';', '\t');
                dataObject.SetData(DataFormats.Text, true, str);
                Clipboard.SetDataObject(dataObject, true);
            }
            catch (Exception ex)
            {
                graphView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(ViewResources.ErrorCopyOperation, ex);
            }
        }

        /// <summary>
        /// Renders the graph at a fixed width of 1000 pixels and writes settings, trigger, cursor
        /// and channel rows below it in a monospaced font. The caller owns the returned bitmap; on
        /// any failure the bitmap is disposed and the exception rethrown.
        /// </summary>
        private static Bitmap GetAsBitmap(IGraphView graphView)
        {
            // A null view or oscillogram gives a blank 10 by 10 bitmap instead of an exception.
            if (graphView == null)
                return new Bitmap(10, 10);

            if (graphView.Oscillogram == null)
                return new Bitmap(10, 10);

            // An online oscillogram takes its settings from RecordSetup; otherwise the oscillogram
            // itself must implement IOscillogramSettings, or signalSettings stays null.
            var signalSettings = graphView.Oscillogram as Contracts.Model.Oscillogram.IOscillogramSettings;
            var onlineOscillogram = graphView.Oscillogram as Contracts.Model.Oscillogram.IOnlineOscillogram;
            if (onlineOscillogram != null)
                signalSettings = onlineOscillogram.RecordSetup;

            bool takeCursor = graphView.Oscillogram.IsCursorVisible;
            // The cursor section gets 32 extra pixels of height, and the same amount is added to
            // lineY once that section is drawn.
            int cursorMargin = takeCursor ? 32 : 0;

            int channelCountReal = graphView.Oscillogram.Channels.SignalSourcesCount;
            // Keeps the on-screen aspect ratio at width 1000 by integer arithmetic, for example an
            // 800 by 400 graph gives 400 * 1000 / 800 = 500; a GraphWidth of zero throws
            // DivideByZeroException, which CopyAsImage catches.
            int PaintHeight = graphView.GraphHeight * 1000 / graphView.GraphWidth;
            const int PaintWidth = 1000;
            // Adds a 12 pixel margin on each side of the graph, 142 pixels for the text blocks and
            // 13 pixels for each signal source; with PaintHeight 500, four sources and the cursor
            // shown this gives 1024 by 500 + 142 + 52 + 32 = 726.
            Bitmap returnValue = new Bitmap(PaintWidth + 24, PaintHeight + 142 + channelCountReal * 13 + cursorMargin);

            try
            {
                using (Graphics graphics = Graphics.FromImage(returnValue))
                {
                    // A new bitmap is transparent, so the background is filled white before
                    // anything is drawn on it.
                    using (SolidBrush brush = new SolidBrush(Color.White))
                        graphics.FillRectangle(brush, new Rectangle(0, 0, returnValue.Width, returnValue.Height));

                    // PrintGraph draws through a native device context at offset 12,12 with the
                    // scaled size.
                    var hdc = graphics.GetHdc();
                    try
                    {
                        graphView.PrintGraph(hdc, 12, 12, PaintWidth, PaintHeight);
                    }
                    finally
                    {
                        // The device context has to be released before the Graphics object is used
                        // again for the text drawing below.
                        graphics.ReleaseHdc(hdc);
                    }

                    // A fixed-width font is used because the legend columns are aligned by padding
                    // strings to set character counts.
                    using (Font font = new Font("Courier New", 8))
                    {
                        System.Text.StringBuilder text = new System.Text.StringBuilder();

                        var regionalCulture = graphView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;
                        // The left block, at x 48 just below the graph, holds the time base and
                        // the sample rate, each label padded to 20 characters.
                        text.AppendLine(StringFormatter.FormatLine(ViewResources.TimeBase, 20) + Converter.ToString(regionalCulture, signalSettings.TimeBase, 3));
                        text.Append(StringFormatter.FormatLine(ViewResources.SampleRate, 20) + Converter.ToString(regionalCulture, signalSettings.SampleRate));
                        using (StringFormat strFormat = new StringFormat(StringFormatFlags.LineLimit))
                            graphics.DrawString(text.ToString(), font, Brushes.Black, 48f, PaintHeight + 20, strFormat);
                        // The measured height of the left block is kept so that the next section
                        // starts below the taller of the two blocks.
                        long lineXVerticalTrigger = (long)(int)graphics.MeasureString(text.ToString(), font).Height;

                        text.Clear();
                        long lineYVerticalTrigger = 0;
                        // The presence check uses the oscillogram's Trigger, but the values drawn
                        // come from signalSettings.Trigger, which for an online oscillogram
                        // belongs to RecordSetup.
                        if (graphView.Oscillogram.Trigger != null)
                        {
                            text.AppendLine(StringFormatter.FormatLine(ViewResources.TriggerDelay, 26) + signalSettings.Trigger.Delay + " %");
                            text.AppendLine(StringFormatter.FormatLine(ViewResources.TriggerSource, 26) + signalSettings.Trigger.DisplayText);

                            if (signalSettings.Trigger is Contracts.Model.Oscillogram.ITriggerWithValue triggerWithValue)
                            {
                                text.Append(StringFormatter.FormatLine(ViewResources.TriggerEdge, 26));
                                text.AppendLine(Converter.ToString(triggerWithValue.TriggerEdge));

                                INumber triggerValue = triggerWithValue.TriggerValue;
                                string triggerUnit = "";
                                // Only a channel trigger whose signal source is
                                // IScalableSignalSource gets a scaled value and a unit; any other
                                // ITriggerWithValue prints the value unscaled with no unit.
                                if (triggerWithValue is Contracts.Model.Oscillogram.IChannelTrigger channelTrigger && channelTrigger.TriggerChannel.SignalSource is Contracts.Model.Oscillogram.IScalableSignalSource scalableSignalSource)
                                {
                                    triggerValue = scalableSignalSource.Scale(triggerValue);
                                    triggerUnit = scalableSignalSource.Unit;
                                }

                                text.Append(StringFormatter.FormatLine(ViewResources.TriggerValue, 26));
                                text.Append(Converter.ToString(triggerValue));
                                text.AppendLine(triggerUnit);
                            }

                            using (StringFormat strFormat = new StringFormat(StringFormatFlags.LineLimit))
                                graphics.DrawString(text.ToString(), font, Brushes.Black, 360f, PaintHeight + 20, strFormat);
                            lineYVerticalTrigger = (long)(int)graphics.MeasureString(text.ToString(), font).Height;
                        }

                        // Leaves a 20 pixel gap below the taller block, for example with block
                        // heights 26 and 52 the rows start at PaintHeight + 20 + 52 + 20.
                        long lineY = PaintHeight + 20 + Math.Max(lineXVerticalTrigger, lineYVerticalTrigger) + 20;

                        // Any exception in the cursor section is swallowed so the image is still
                        // produced; whatever was drawn and whatever lineY advance was made before
                        // the failure remain.
                        try
                        {
                            if (takeCursor)
                            {
                                string str = ViewResources.Cursor;
                                using (SolidBrush brush = new SolidBrush(Color.Black))
                                {
                                    using (StringFormat strFormat = new StringFormat(StringFormatFlags.LineLimit))
                                        graphics.DrawString(str, font, brush, 58f, (float)lineY, strFormat);
                                }
                                lineY += (int)graphics.MeasureString(str, font).Height;
                                // A horizontal rule from x 48 to 1000 separates the cursor heading
                                // from the positions below it.
                                using (Pen pen = new Pen(Color.Black))
                                    graphics.DrawLine(pen, 48, (float)lineY, 1000, (float)lineY);
                                string unit = graphView.Oscillogram.GetCursorXUnit();
                                string x1Text = Converter.ToString(graphView.Oscillogram.GetCursor1X()) + unit;
                                string x2Text = Converter.ToString(graphView.Oscillogram.GetCursor2X()) + unit;
                                // The third value is cursor 2 minus cursor 1, so it is negative
                                // when cursor 2 lies left of cursor 1.
                                string diffText = Converter.ToString(graphView.Oscillogram.GetCursor2X().Sub(graphView.Oscillogram.GetCursor1X())) + unit;
                                var cursorXPositionText = string.Format(regionalCulture, ViewResources.CursorXPosition, x1Text, x2Text, diffText);

                                using (SolidBrush brush = new SolidBrush(Color.Black))
                                {
                                    using (StringFormat strFormat = new StringFormat(StringFormatFlags.LineLimit))
                                        graphics.DrawString(cursorXPositionText, font, brush, 58f, (float)lineY, strFormat);
                                }
                                // The position line advances lineY by the fixed margin instead of
                                // its measured height.
                                lineY += cursorMargin;
                            }
                        }
                        catch (Exception)
                        {
                        }

                        text.Clear();
                        // Column widths are chosen so that they line up with the rows below: the
                        // Channel column is 68 characters, the width of a single-digit number
                        // prefix "1. " plus a name padded to 65.
                        text.Append(StringFormatter.SizeToFit(ViewResources.Channel, 68));
                        text.Append(" ");
                        text.Append(StringFormatter.SizeToFit(ViewResources.InvColumn, 3));
                        text.Append(" ");
                        text.Append(StringFormatter.SizeToFit(ViewResources.DivColumn, 24));
                        text.Append(" ");
                        text.Append(StringFormatter.SizeToFit(ViewResources.OffsetColumn, 24));
                        text.Append(" ");
                        text.Append(ViewResources.PositionColumn);
                        // With the cursor shown the header is rebuilt with narrower columns so
                        // that the two cursor values and their summary fit on the line.
                        if (takeCursor)
                        {
                            text.Clear();
                            text.Append(StringFormatter.SizeToFit(ViewResources.Channel, 63));
                            text.Append(" ");
                            text.Append(StringFormatter.SizeToFit(ViewResources.InvColumn, 3));
                            text.Append(" ");
                            text.Append(StringFormatter.SizeToFit(ViewResources.C1, 12));
                            text.Append(" ");
                            text.Append(StringFormatter.SizeToFit(ViewResources.C2, 12));
                            text.Append(" ");
                            // The heading of the summary column follows the global summarization
                            // setting: the cursor difference or the root mean square.
                            text.Append(StringFormatter.SizeToFit(GlobalToolSettings.Instance.CursorValuesSummarizationSelection == SummarizationMethod.Difference ? ViewResources.CursorDiff : ViewResources.RootMeanSquare, 12));
                            text.Append(" ");
                            text.Append(StringFormatter.SizeToFit(ViewResources.DivColumn, 12));
                            text.Append(" ");
                            text.Append(StringFormatter.SizeToFit(ViewResources.OffsetColumn, 12));
                            text.Append(" ");
                            text.Append(ViewResources.PositionColumn);
                        }
                        using (SolidBrush brush = new SolidBrush(Color.Black))
                        {
                            using (StringFormat strFormat = new StringFormat(StringFormatFlags.LineLimit))
                                graphics.DrawString(text.ToString(), font, brush, 58f, (float)lineY, strFormat);
                        }
                        lineY += (int)graphics.MeasureString(text.ToString(), font).Height;
                        // A rule under the header divides it from the channel rows.
                        using (Pen pen = new Pen(Color.Black))
                            graphics.DrawLine(pen, 48, (float)lineY, 1000, (float)lineY);

                        // Only visible channels that have a signal source get a row; the bitmap
                        // height was reserved from the count of all signal sources.
                        var recordedChannels = graphView.Oscillogram.Channels.Where(channel => channel.IsVisible && channel.SignalSource != null);
                        foreach (IChannel channel in recordedChannels)
                        {
                            string text2;
                            if (!takeCursor)
                            {
                                // The inverted marker takes five characters to match the header's
                                // space, 3-character Inv column and space, so "X" sits under the
                                // Inv heading.
                                text2 = channel.Number.ToString() + ". " + StringFormatter.SizeToFit(channel.SignalSource.Name, 65) + ((channel.IsInverted) ? "  X  " : "     ") + StringFormatter.SizeToFit(Converter.ToStringExt(channel.Div) + channel.Unit, 24) + " ";
                                text2 += StringFormatter.SizeToFit(Converter.ToString(channel.Offset) + channel.Unit, 24) + " ";
                                text2 += StringFormatter.SizeToFit(channel.Position.ToString("0.###", regionalCulture), 10);
                            }
                            else
                            {
                                // A 60-character name plus "1. " gives 63 characters, and space,
                                // marker and space again give 5, matching the cursor header.
                                text2 = channel.Number.ToString() + ". " + StringFormatter.SizeToFit(channel.SignalSource.Name, 60) + " " + ((channel.IsInverted) ? " X " : "   ") + " ";
                                INumber cursor1Y = graphView.Oscillogram.GetCursor1Y(channel.Number);
                                string text3 = Converter.ToString(cursor1Y);
                                // A cursor value that formats as empty or blank is shown as "-"
                                // and gets no unit.
                                if (string.IsNullOrWhiteSpace(text3))
                                    text3 = "-";
                                else
                                    text3 += channel.Unit;
                                text2 += StringFormatter.SizeToFit(text3, 12) + " ";
                                INumber cursor2Y = graphView.Oscillogram.GetCursor2Y(channel.Number);
                                text3 = Converter.ToString(cursor2Y);
                                if (string.IsNullOrWhiteSpace(text3))
                                    text3 = "-";
                                else
                                    text3 += channel.Unit;
                                text2 += StringFormatter.SizeToFit(text3, 12) + " ";
                                // The summary is computed only when both cursor values exist, and
                                // it is formatted with the current culture rather than the
                                // regional culture used elsewhere.
                                if (cursor1Y != null && cursor2Y != null)
                                    text3 = (graphView.Oscillogram.SummarizeChannel(graphView.ToolBase, channel)?.ToString(CultureInfo.CurrentCulture) ?? string.Empty);
                                else
                                    text3 = string.Empty;
                                // Unlike the cursor values, the summary gets a space before its
                                // unit.
                                if (string.IsNullOrWhiteSpace(text3))
                                    text3 = "-";
                                else
                                    text3 = text3 + " " + channel.Unit;
                                text2 += StringFormatter.SizeToFit(text3, 12) + " ";
                                text2 += StringFormatter.SizeToFit(Converter.ToStringExt(channel.Div) + channel.Unit, 12) + " ";
                                text2 += StringFormatter.SizeToFit(Converter.ToString(channel.Offset) + channel.Unit, 12) + " ";
                                text2 += StringFormatter.SizeToFit(channel.Position.ToString("0.###", regionalCulture), 10);
                            }
                            using (SolidBrush solidBrush = new SolidBrush(Color.Black))
                            {
                                // The second brush paints a legend square in the channel's color,
                                // read as an ARGB integer.
                                using (Brush brush = new SolidBrush(Color.FromArgb(channel.Color)))
                                {
                                    using (StringFormat stringFormat = new StringFormat(StringFormatFlags.LineLimit))
                                        graphics.DrawString(text2, font, solidBrush, 58f, (float)lineY, stringFormat);
                                    // The 5 by 5 square sits at x 48, left of the row text at x
                                    // 58, and 5 pixels below the row's top.
                                    graphics.FillRectangle(brush, new RectangleF(48, (float)(lineY + 5), 5, 5));
                                }
                            }
                            // Rows advance by their measured text height, so the rows may not
                            // match the 13 pixels per channel reserved in the bitmap height.
                            lineY += (int)graphics.MeasureString(text2, font).Height;
                        }
                    }
                }
                return returnValue;
            }
            catch (Exception)
            {
                // The bitmap is disposed before the rethrow so that a failed render does not leave
                // an undisposed GDI+ object behind.
                returnValue.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Builds the semicolon-separated export: a scan settings section, a trigger section and
        /// the curve data, each section headed by an uppercased title and followed by a blank line.
        /// With takeRawValues set, recorded values skip IScaled scaling; trigger values are scaled
        /// either way.
        /// </summary>
        private static string GetAsText(IGraphView graphView, bool takeRawValues)
        {
            var text = new StringBuilder("");
            // Scan settings
            var currentOscillogram = graphView.Oscillogram;
            var signalSettings = currentOscillogram as Contracts.Model.Oscillogram.IOscillogramSettings;

            // As in GetAsBitmap, an online oscillogram uses RecordSetup for its settings.
            if (currentOscillogram is Contracts.Model.Oscillogram.IOnlineOscillogram onlineOscillogram)
                signalSettings = onlineOscillogram.RecordSetup;

            var regionalCulture = graphView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;
            text.AppendLine(ViewResources.ScanSettings.ToUpper(regionalCulture));
            // Both settings are divided by 1,000,000 and labelled ms, which fits the data rows,
            // where index * SampleRate / 1e9 gives the time in seconds.
            text.AppendLine(string.Format(regionalCulture, "{0};{1} ms", ViewResources.TimeBase, Convert.ToString(signalSettings.TimeBase / 1000000, regionalCulture)));
            text.AppendLine(string.Format(regionalCulture, "{0};{1} ms", ViewResources.SampleRate, Convert.ToString(signalSettings.SampleRate / 1000000, regionalCulture)));

            text.AppendLine();

            // Trigger
            text.AppendLine(ViewResources.TriggerSettings.ToUpper(regionalCulture));
            text.Append(ViewResources.TriggerDelay);
            text.Append(";");
            // The trigger section reads signalSettings.Trigger without a null check, so a missing
            // trigger throws, and the Copy methods report that as a copy error.
            text.Append(Convert.ToString(signalSettings.Trigger.Delay, regionalCulture));
            text.AppendLine(" %");

            var channelTrigger = signalSettings.Trigger as Contracts.Model.Oscillogram.IChannelTrigger;
            var systemEventTrigger = signalSettings.Trigger as Contracts.Model.Oscillogram.ISystemEventTrigger;
            var signalSourceTrigger = signalSettings.Trigger as Contracts.Model.Oscillogram.ISignalSourceTrigger;

            // The checks run in a fixed order, so a trigger that implements several of these
            // interfaces is treated as forced first, then as channel, then as signal source, then
            // as system event; a trigger matching none writes no source line.
            if (signalSettings.Trigger is Contracts.Model.Oscillogram.IForcedTrigger)
            {
                text.Append(ViewResources.TriggerSource);
                text.Append(";");
                text.AppendLine(ViewResources.ForcedTrigger);
            }
            else if (channelTrigger != null)
            {
                text.Append(ViewResources.TriggerSource);
                text.Append(";");
                text.Append(ViewResources.Channel);
                text.Append(" ");
                text.AppendLine(Convert.ToString(channelTrigger.TriggerChannel.Number, regionalCulture));
                text.Append(ViewResources.TriggerEdge);
                text.Append(";");
                text.AppendLine(Converter.ToString(channelTrigger.TriggerEdge));
                // The scaled value is written with its unit as the trigger value, and the unscaled
                // value follows as the internal trigger value.
                var externTriggerValue = channelTrigger.TriggerValue;
                var triggerValue = channelTrigger.TriggerValue;
                string unit = string.Empty;
                if (channelTrigger.TriggerChannel.SignalSource is Contracts.Model.Oscillogram.IScaled scaled)
                {
                    triggerValue = scaled.Scale(triggerValue);
                    unit = scaled.Unit;
                }
                text.Append(ViewResources.TriggerValue);
                text.Append(";");
                text.Append(Converter.ToString(triggerValue)).AppendLine(unit);
                text.Append(ViewResources.TriggerValueInternal);
                text.Append(";");
                text.AppendLine(Converter.ToString(externTriggerValue));
            }
            else if (signalSourceTrigger != null)
            {
                text.Append(ViewResources.TriggerSource);
                text.Append(";");
                text.AppendLine(signalSourceTrigger.SignalSource.Name);
                text.Append(ViewResources.TriggerEdge);
                text.Append(";");
                text.AppendLine(Converter.ToString(signalSourceTrigger.TriggerEdge));
                var externTriggerValue = signalSourceTrigger.TriggerValue;
                var triggerValue = signalSourceTrigger.TriggerValue;
                string unit = string.Empty;
                if (signalSourceTrigger.SignalSource is Contracts.Model.Oscillogram.IScaled scaled)
                {
                    triggerValue = scaled.Scale(triggerValue);
                    unit = scaled.Unit;
                }
                text.Append(ViewResources.TriggerValue);
                text.Append(";");
                text.Append(Converter.ToString(triggerValue)).AppendLine(unit);
                text.Append(ViewResources.TriggerValueInternal);
                text.Append(";");
                text.AppendLine(Converter.ToString(externTriggerValue));
            }
            else if (systemEventTrigger != null)
            {
                text.Append(ViewResources.TriggerSource);
                text.Append(";");
                // A system event trigger writes only its source, with no edge or value lines.
                text.AppendLine(systemEventTrigger.SystemEvent);
            }

            text.AppendLine();

            // Curve data
            text.AppendLine(ViewResources.CurveData.ToUpper(regionalCulture));
            // The array is sized by SignalSourcesCount but filled by position in the filtered
            // list; unused slots stay 0 and do not change the maximum.
            var recordedCounts = new int[currentOscillogram.Channels.SignalSourcesCount];
            var channels = currentOscillogram.Channels.Where(channel => channel.SignalSource != null).ToList();
            for (int channelIndex = 0; channelIndex < channels.Count; channelIndex++)
            {
                // Channel-Header (Channel 1, 2 usw.)
                text.Append(string.Format(regionalCulture, "{0} {1};;", ViewResources.Channel, channels[channelIndex].Number));

                // Each channel header is followed by an empty cell because every channel takes two
                // columns, time and value; "Channel 1;;Channel 2;;" becomes "Channel 1;;Channel
                // 2;" once the last semicolon is removed.
                recordedCounts[channelIndex] = channels[channelIndex].RecordedValues.Count;
            }
            // Remove trailing semicolon
            text.Remove(text.Length - 1, 1);
            text.AppendLine();

            // SignalSource-Header (Name der Location)
            foreach (IChannel channel in channels)
                text.Append(string.Format(regionalCulture, "{0};;", channel.SignalSource.Name.Replace(';', ' ')));
            // Remove trailing semicolon
            text.Remove(text.Length - 1, 1);
            // Names have their semicolons replaced by spaces so that a name cannot be split across
            // columns.
            text.AppendLine();

            // t/s,y-Header
            foreach (IChannel channel in channels)
                text.Append(string.Format(regionalCulture, "t/s;y/{0};", channel.Unit));
            // Remove trailing semicolon
            text.Remove(text.Length - 1, 1);
            text.AppendLine();
            // Data
            int maximumRecordedCount = recordedCounts.Max();
            for (int recordIndex = 0; recordIndex < maximumRecordedCount; recordIndex++)
            {
                foreach (IChannel channel in channels)
                {
                    // A channel with fewer values than the current row gets "-" in both of its
                    // cells, so the columns of later channels stay aligned.
                    if (recordIndex >= channel.RecordedValues.Count)
                    {
                        text.Append("-;-;");
                        continue;
                    }

                    // The time column is the row index times SampleRate divided by 1e9, for
                    // example index 3 with SampleRate 500000 gives 3 * 500000 / 1e9 = 0.0015 s.
                    text.Append(Convert.ToString(Convert.ToUInt64(recordIndex) * signalSettings.SampleRate / 1000000000.0, regionalCulture));
                    text.Append(";");
                    INumber value;
                    // Raw values are taken as recorded; otherwise only an IScaled source scales
                    // its value, and any other source is written unscaled.
                    if (takeRawValues || !(channel.SignalSource is Contracts.Model.Oscillogram.IScaled scaled))
                        value = channel.RecordedValues[recordIndex].Value;
                    else
                        value = scaled.Scale(channel.RecordedValues[recordIndex].Value);

                    text.Append(Convert.ToString(value, regionalCulture));
                    text.Append(";");
                }
                // Drops the semicolon after the last cell before ending the row.
                text.Remove(text.Length - 1, 1);
                text.AppendLine();
            }

            return text.ToString();
        }

        /// <summary>
        /// Builds the table placed in the clipboard's CSV format and, tab-separated, in its text
        /// format. The layout follows GetAsText, with Version and Culture lines at the top, no
        /// section titles or blank lines between sections, fixed English labels for the trigger
        /// edge, and recorded values always scaled.
        /// </summary>
        private static string GetAsCsv(IGraphView graphView)
        {
            var text = new StringBuilder("");
            var regionalCulture = graphView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;
            // The version line and the culture name let a reader of this table know how the
            // numbers that follow were formatted.
            text.AppendLine("Version;1.1");
            text.Append("Culture;");
            text.AppendLine(regionalCulture.Name);

            text.AppendLine();

            // Scan settings
            var currentOscillogram = graphView.Oscillogram;
            var signalSettings = currentOscillogram as Contracts.Model.Oscillogram.IOscillogramSettings;

            if (currentOscillogram is Contracts.Model.Oscillogram.IOnlineOscillogram onlineOscillogram)
                signalSettings = onlineOscillogram.RecordSetup;

            // The label is joined into the format string itself, so a brace in the resource text
            // would be read as a format item.
            text.AppendLine(string.Format(regionalCulture, ViewResources.TimeBase + ";{0} ms", Convert.ToString(signalSettings.TimeBase / 1000000, regionalCulture)));
            text.AppendLine(string.Format(regionalCulture, ViewResources.SampleRate + ";{0} ms", Convert.ToString(signalSettings.SampleRate / 1000000, regionalCulture)));

            // Trigger
            text.Append(ViewResources.TriggerDelay);
            text.Append(";");
            text.Append(Convert.ToString(signalSettings.Trigger.Delay, regionalCulture));
            text.AppendLine(" %");

            var channelTrigger = signalSettings.Trigger as Contracts.Model.Oscillogram.IChannelTrigger;
            var systemEventTrigger = signalSettings.Trigger as Contracts.Model.Oscillogram.ISystemEventTrigger;
            var signalSourceTrigger = signalSettings.Trigger as Contracts.Model.Oscillogram.ISignalSourceTrigger;

            if (signalSettings.Trigger is Contracts.Model.Oscillogram.IForcedTrigger)
            {
                text.Append(ViewResources.TriggerSource + ";");
                text.AppendLine(ViewResources.ForcedTrigger);
            }
            else if (channelTrigger != null)
            {
                text.Append(ViewResources.TriggerSource + ";");
                text.Append(ViewResources.Channel);
                text.Append(" ");
                text.AppendLine(Convert.ToString(channelTrigger.TriggerChannel.Number, regionalCulture));
                // This label is a fixed English string, not a resource, and it holds the trigger
                // edge.
                text.Append("Trigger level;");
                text.AppendLine(Converter.ToString(channelTrigger.TriggerEdge));
                var externTriggerValue = channelTrigger.TriggerValue;
                var triggerValue = channelTrigger.TriggerValue;
                string unit = string.Empty;
                if (channelTrigger.TriggerChannel.SignalSource is Contracts.Model.Oscillogram.IScaled scaled)
                {
                    triggerValue = scaled.Scale(triggerValue);
                    unit = scaled.Unit;
                }
                text.Append(ViewResources.TriggerValue + ";");
                text.Append(Converter.ToString(triggerValue)).AppendLine(unit);
                text.Append(ViewResources.TriggerValueInternal + ";");
                text.AppendLine(Converter.ToString(externTriggerValue));
            }
            else if (signalSourceTrigger != null)
            {
                text.Append(ViewResources.TriggerSource + ";");
                text.AppendLine(signalSourceTrigger.SignalSource.Name);
                text.Append("Trigger Level;");
                text.AppendLine(Converter.ToString(signalSourceTrigger.TriggerEdge));
                var externTriggerValue = signalSourceTrigger.TriggerValue;
                var triggerValue = signalSourceTrigger.TriggerValue;
                string unit = string.Empty;
                if (signalSourceTrigger.SignalSource is Contracts.Model.Oscillogram.IScaled scaled)
                {
                    triggerValue = scaled.Scale(triggerValue);
                    unit = scaled.Unit;
                }
                text.Append(ViewResources.TriggerValue + ";");
                text.Append(Converter.ToString(triggerValue)).AppendLine(unit);
                text.Append(ViewResources.TriggerValueInternal + ";");
                text.AppendLine(Converter.ToString(externTriggerValue));
            }
            else if (systemEventTrigger != null)
            {
                text.Append(ViewResources.TriggerSource + ";");
                text.AppendLine(systemEventTrigger.SystemEvent);
            }

            // Curve data
            var recordedCounts = new int[currentOscillogram.Channels.SignalSourcesCount];
            // Filtering, channel headers and the row layout below match GetAsText, including the
            // "-;-" cells for channels that have run out of values.
            var channels = currentOscillogram.Channels.Where(channel => channel.SignalSource != null).ToList();
            for (int channelIndex = 0; channelIndex < channels.Count; channelIndex++)
            {
                // Channel-Header (Channel 1, 2 usw.)
                text.Append(string.Format(regionalCulture, "{0} {1};;", ViewResources.Channel, channels[channelIndex].Number));

                recordedCounts[channelIndex] = channels[channelIndex].RecordedValues.Count;
            }
            // Remove trailing semicolon
            text.Remove(text.Length - 1, 1);
            text.AppendLine();

            // SignalSource-Header (Name der Location)
            foreach (IChannel channel in channels)
                text.Append(string.Format(regionalCulture, "{0};;", channel.SignalSource.Name.Replace(';', ' ')));
            // Remove trailing semicolon
            text.Remove(text.Length - 1, 1);
            text.AppendLine();

            // t/s,y-Header
            foreach (IChannel channel in channels)
                text.Append(string.Format(regionalCulture, "t/s;y/{0};", channel.Unit));
            // Remove trailing semicolon
            text.Remove(text.Length - 1, 1);
            text.AppendLine();
            // Data
            int maximumRecordedCount = recordedCounts.Max();
            for (int recordIndex = 0; recordIndex < maximumRecordedCount; recordIndex++)
            {
                foreach (IChannel channel in channels)
                {
                    if (recordIndex >= channel.RecordedValues.Count)
                    {
                        text.Append("-;-;");
                        continue;
                    }

                    // The product is computed as long, then cast to ulong before the division, so
                    // 3 * 500000 gives 1500000 / 1e9 = 0.0015 s.
                    text.Append(Convert.ToString((ulong)(recordIndex * (long)signalSettings.SampleRate) / 1000000000.0, regionalCulture));
                    text.Append(";");
                    INumber value = channel.RecordedValues[recordIndex].Value;

                    // No raw option exists here: every value from an IScaled source is scaled.
                    if ((channel.SignalSource is Contracts.Model.Oscillogram.IScaled scaled))
                        value = scaled.Scale(value);

                    text.Append(Convert.ToString(value, regionalCulture));
                    text.Append(";");
                }
                text.Remove(text.Length - 1, 1);
                text.AppendLine();
            }

            // The result still uses semicolons; CopyAsTable converts only its plain-text copy to
            // tabs.
            return text.ToString();
        }
    }
}
