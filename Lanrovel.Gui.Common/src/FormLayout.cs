namespace Lanrovel.Gui.Common
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Drawing;
  using System.Globalization;
  using System.Text;
  using System.Windows.Forms;
  using Lanrovel.Engineering.CommonResources;
  using Lanrovel.Engineering.OEMManagement;
  using Lanrovel.Gui.CustomPrintDialog;

  /// <summary>
  /// Control the main form layout.
  /// </summary>
  public static class FormLayout
  {
    #region methods

    /// <summary>
    /// Common method to initialize a window.
    /// </summary>
    /// <param name="form">The form to be initialized.</param>
    public static void InitializeCommonWindow(Form form)
    {
      SetCommonWindowProperties(form);
    }

    /// <summary>
    /// Common method to initialize a dialog.
    /// </summary>
    /// <param name="form">The form to be initialized.</param>
    /// <param name="resizable">If <c>true</c> the form can be resized.</param>
    public static void InitializeCommonDialog(Form form, bool resizable = false)
    {
      SetCommonDialogProperties(form, resizable);
    }

    /// <summary>
    /// Common method to create and initialize a close button common dialog.
    /// </summary>
    /// <param name="form">The form to be initialized.</param>
    /// <returns>The close button.</returns>
    public static Button InitializeCloseDialog(Form form)
    {
      return FormLayout.InitializeCloseDialog(form, false);
    }

    /// <summary>
    /// Common method to create and initialize a close common dialog.
    /// </summary>
    /// <param name="form">The form to be initialized.</param>
    /// <param name="resizable">If <c>true</c> the form can be resized.</param>
    /// <returns>The close button.</returns>
    public static Button InitializeCloseDialog(Form form, bool resizable)
    {
      Button buttonClose = CreateCloseButton();

      form.Controls.Add(buttonClose);
      // Location is set after the button is added to the form, so it is measured against the
      // current client size.
      buttonClose.Location = new Point(form.ClientSize.Width - buttonClose.Width - 5, form.ClientSize.Height - buttonClose.Height - 5);
      // Overrides the Top/Left anchor from CreateCloseButton so the button stays in the corner
      // when the form is resized.
      buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

      // No accept button, so Enter does not close the dialog; Escape triggers Close through
      // CancelButton.
      form.AcceptButton = null;
      form.CancelButton = buttonClose;

      SetCommonDialogProperties(form, resizable);

      return buttonClose;
    }

    /// <summary>
    /// Common method to create and initialize an Ok/Cancel common dialog.
    /// </summary>
    /// <param name="form">The form to be initialized.</param>
    /// <returns>The Ok button.</returns>
    public static Button InitializeOkCancelDialog(Form form)
    {
      return FormLayout.InitializeOkCancelDialog(form, false);
    }

    /// <summary>
    /// Common method to create and initialize an Ok/Cancel common dialog.
    /// </summary>
    /// <param name="form">The form to be initialized.</param>
    /// <param name="resizable">If <c>true</c> the form can be resized.</param>
    /// <returns>The Ok button.</returns>
    public static Button InitializeOkCancelDialog(Form form, bool resizable)
    {
      Button buttonOk = CreateOkButton();
      Button buttonCancel = CreateCancelButton();

      // The client rectangle starts at 0,0, so Right and Bottom equal the client width and height.
      Rectangle formRectangle = form.ClientRectangle;

      form.Controls.Add(buttonCancel);
      // Cancel sits in the bottom right corner with a 5 pixel margin; OK is placed to its left
      // afterwards.
      buttonCancel.Location = new Point(formRectangle.Right - buttonCancel.Width - 5, formRectangle.Bottom - buttonCancel.Height - 5);

      form.Controls.Add(buttonOk);
      // Offsets from the Cancel width rather than its Left, which gives the same 5 pixel gap while
      // both use the same width.
      buttonOk.Location = new Point(form.ClientSize.Width - buttonCancel.Width - 5 - buttonOk.Width - 5, buttonCancel.Top);

      form.AcceptButton = buttonOk;
      form.CancelButton = buttonCancel;
      SetCommonDialogProperties(form, resizable);

      return buttonOk;
    }

    /// <summary>
    /// Common method to create and initialize an Apply/Ok/Cancel common dialog.
    /// </summary>
    /// <param name="form">The form to be initialized.</param>
    /// <param name="applyClick">Callback for the clicking of the apply button.</param>
    public static void InitializeApplyOkCancelDialog(Form form, EventHandler applyClick)
    {
      Button buttonApply = CreateApplyButton();
      Button buttonOk = CreateOkButton();
      Button buttonCancel = CreateCancelButton();

      form.Controls.Add(buttonCancel);
      // Buttons are placed right to left: Cancel in the corner, then OK and Apply each 5 pixels
      // further left.
      buttonCancel.Location = new Point(form.ClientSize.Width - buttonCancel.Width - 5, form.ClientSize.Height - buttonCancel.Height - 5);

      form.Controls.Add(buttonOk);
      buttonOk.Location = new Point(buttonCancel.Left - buttonOk.Width - 5, buttonCancel.Top);

      form.Controls.Add(buttonApply);
      buttonApply.Location = new Point(buttonOk.Left - buttonApply.Width - 5, buttonCancel.Top);

      form.AcceptButton = buttonOk;
      form.CancelButton = buttonCancel;

      // Apply has no DialogResult, so clicking it runs the callback and leaves the dialog open.
      buttonApply.Click += applyClick;

      // This dialog is always fixed size; no resizable overload exists.
      SetCommonDialogProperties(form);
    }

    /// <summary>
    /// Common method to set window properties.
    /// </summary>
    /// <param name="form">The form to be initialized.</param>
    private static void SetCommonWindowProperties(Form form)
    {
      form.Icon = Icons.FormIcon;
      form.MaximizeBox = false;
      form.MinimizeBox = false;
      form.ShowInTaskbar = false;
      form.StartPosition = FormStartPosition.CenterScreen;
    }

    /// <summary>
    /// Common method to set dialog properties.
    /// </summary>
    /// <param name="form">The form to be initialized.</param>
    private static void SetCommonDialogProperties(Form form)
    {
      SetCommonDialogProperties(form, false);
    }

    /// <summary>
    /// Common method to set dialog properties.
    /// </summary>
    /// <param name="form">The form to be initialized.</param>
    /// <param name="resizable">If <c>true</c> the form can be resized.</param>
    private static void SetCommonDialogProperties(Form form, bool resizable)
    {
      form.Icon = Icons.FormIcon;
      form.MaximizeBox = false;
      form.MinimizeBox = false;
      form.ShowInTaskbar = false;
      // Dialogs are centered on their parent, whereas plain windows are centered on the screen.
      form.StartPosition = FormStartPosition.CenterParent;

      if (resizable)
      {
        form.FormBorderStyle = FormBorderStyle.Sizable;
      }
      else
      {
        form.FormBorderStyle = FormBorderStyle.FixedDialog;
      }
    }

    /// <summary>
    /// Common method to create a close button.
    /// </summary>
    /// <returns>The close button.</returns>
    private static Button CreateCloseButton()
    {
      // DialogResult.Abort lets callers tell a Close from a Cancel.
      var buttonClose = new Button
      {
        Anchor = AnchorStyles.Top | AnchorStyles.Left,
        DialogResult = DialogResult.Abort,
        Name = "buttonClose",
        AutoSize = true,
        Width = 120,
        TabIndex = 100003,
        Text = CommonResources.Close,
        UseVisualStyleBackColor = true
      };

      return buttonClose;
    }

    /// <summary>
    /// Common method to create an Ok button.
    /// </summary>
    /// <returns>The Ok button.</returns>
    private static Button CreateOkButton()
    {
      var buttonOk = new Button
      {
        Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
        DialogResult = DialogResult.OK,
        Name = "buttonOk",
        AutoSize = true,
        Width = 120,
        TabIndex = 100001,
        Text = CommonResources.Ok,
        UseVisualStyleBackColor = true
      };

      return buttonOk;
    }

    /// <summary>
    /// Common method to create an Apply button.
    /// </summary>
    /// <returns>The Apply button.</returns>
    private static Button CreateApplyButton()
    {
      var buttonApply = new Button
      {
        Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
        Name = "buttonApply",
        AutoSize = true,
        Width = 120,
        TabIndex = 100000,
        Text = CommonResources.Apply,
        UseVisualStyleBackColor = true
      };

      return buttonApply;
    }

    /// <summary>
    /// Common method to create a Cancel button.
    /// </summary>
    /// <returns>The Cancel button.</returns>
    private static Button CreateCancelButton()
    {
      var buttonCancel = new Button
      {
        Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
        DialogResult = DialogResult.Cancel,
        Name = "buttonCancel",
        AutoSize = true,
        Width = 120,
        TabIndex = 100002,
        Text = CommonResources.Cancel,
        UseVisualStyleBackColor = true
      };

      return buttonCancel;
    }

    /// <summary>
    /// Method to add two lines to a page header.
    /// </summary>
    /// <param name="text">Text for first row.</param>
    /// <param name="builder">Builder object of report.</param>
    /// <param name="printSelectionText">Print selection text for second row.</param>
    public static void AddPageHeader(string text, ReportBuilder builder, string printSelectionText)
    {
      // These settings change the shared PageHeader style, so they also apply to every later
      // header that uses it.
      TextStyle.PageHeader.Bold = true;
      TextStyle.PageHeader.SizeDelta = 4;
      // A header image from the OEM settings takes the place of the built-in logo.
      if (OEMSettings.ReportHeader != null)
      {
        builder.AddPageHeader(OEMSettings.ReportHeader);
      }
      else
      {
        builder.AddPageHeader(EngineeringResources.LanrovelPrintoutLogo);
      }

      // An empty selection text prints the title alone; a null selection text is not equal to
      // string.Empty and would print empty parentheses.
      builder.AddPageHeader(printSelectionText != string.Empty ? string.Format(CultureInfo.InvariantCulture, "{0}{1}({2})", text, Environment.NewLine, printSelectionText) : text, CustomPrintDialog.HorizontalAlignment.Left);
      builder.AddPageHeaderLine();
    }

    /// <summary>
    /// Method to add up to three lines to a page header.
    /// </summary>
    /// <param name="text">Text for first row.</param>
    /// <param name="builder">Builder object of report.</param>
    /// <param name="line1">Text for second row.</param>
    /// <param name="line2">Text for third row.</param>
    /// <param name="line3">Text for fourth row.</param>
    public static void AddPageHeader(string text, ReportBuilder builder, string line1, string line2, string line3)
    {
      TextStyle.PageHeader.Bold = true;
      TextStyle.PageHeader.SizeDelta = 4;
      if (OEMSettings.ReportHeader != null)
      {
        builder.AddPageHeader(OEMSettings.ReportHeader);
      }
      else
      {
        builder.AddPageHeader(EngineeringResources.LanrovelPrintoutLogo);
      }

      StringBuilder printHeader = new StringBuilder();

      // The newline after the first row is added only when line1 is non-empty; line1 itself is
      // never written into the header.
      if (!string.IsNullOrEmpty(line1))
      {
        printHeader.Append(text);
        printHeader.Append(Environment.NewLine);
      }
      else
      {
        printHeader.Append(text);
      }

      if (!string.IsNullOrEmpty(line2))
      {
        // for files with a long filename the header will be too long for A4 page in portrait mode
        // therefore it will be split in two lines
        int threshold = 55;
        // Only portrait pages are split, since a landscape page has room for the full line at this
        // font size.
        var portrait = !builder.CurrentDocument.DefaultPageSettings.Landscape;
        var isTooLong = line2.Length > threshold && portrait;

        if (isTooLong)
        {
          // Break at the last space at or before index 55 so a word is not cut; with no space, cut
          // hard at 55 characters. The space stays at the end of the first part.
          int length = line2.LastIndexOf(' ', threshold);
          // Example: a space at index 40 gives length 41, so part 1 holds characters 0 to 40
          // including the space and part 2 starts at 41.
          length = length == -1 ? threshold : length + 1;
          var line2Part1 = line2.Substring(0, length);
          var line2Part2 = line2.Substring(length);

          printHeader.Append(line2Part1);
          printHeader.Append(Environment.NewLine);
          printHeader.Append(line2Part2);
        }
        else
        {
          printHeader.Append(line2);
        }
      }

      // The third line goes in parentheses on its own row, as printSelectionText does in the
      // two-line overload.
      if (!string.IsNullOrEmpty(line3))
      {
        printHeader.Append(Environment.NewLine);
        printHeader.Append("(");
        printHeader.Append(line3);
        printHeader.Append(")");
      }

      builder.AddPageHeader(printHeader.ToString(), CustomPrintDialog.HorizontalAlignment.Left);
      builder.AddPageHeaderLine();
    }

    #endregion
  }
}
