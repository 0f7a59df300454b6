/*
 * Shows client certificates in three grids and lets the user move them between states:
 * certificates waiting for a decision, certificates in the trusted store, and certificates in the
 * rejected store. UpdateView rebuilds one grid from StoreManagement and stores each row's
 * certificate in its Tag. The button handlers read the selected rows back through GetCertFromRow,
 * change the stores or the pending list, and then call UpdateView for their tab.
 * StoreManagement.CertificatesToDecide is shared and is locked around most reads and changes of it
 * here. The control's own certificate is left out of every grid and skipped by every row action.
 * Certificate files can also be added as trusted by dropping them on the trusted grid or pasting
 * them from the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Lanrovel.DriveServer.Resources;
using Lanrovel.Engineering;
using Opc.Ua;

namespace Lanrovel.DriveServer
{
    /// <summary>
    /// A WinForms user control. It holds no certificate data of its own, so every grid is only a
    /// snapshot of StoreManagement taken at the last UpdateView for that tab.
    /// </summary>
    public class ClientCertificatesControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Owns the two tooltips and the error provider, which are released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabControl tabControlCallingClients;
        private TabPage tabPageCalls;
        private Button buttonReject;
        private Button buttonTrust;
        private TabPage tabPageTrusted;
        private TabPage tabPageRejected;
        private Button buttonDelete;
        private Button buttonTrustedDelete;
        private Button buttonTrustedReject;
        private Button buttonTrustedTrust;
        private Button buttonRejectedDelete;
        private Button buttonRejectedReject;
        private Button buttonRejectedTrust;
        private Button buttonPaste;
        /// <summary>
        /// Shows the paste hint on buttonPaste. UpdateView sets its text each time the trusted tab
        /// is shown.
        /// </summary>
        private ToolTip toolTipPaste;
        private DataGridView dataGridViewTrusted;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn ColumnOrganization;
        private DataGridViewTextBoxColumn ColumnValidFrom;
        private DataGridViewTextBoxColumn ColumnValidUntil;
        /// <summary>
        /// Rows of certificates waiting for a decision. Cell indexes 0 to 5 follow the column order
        /// set in InitializeComponent, and each row's Tag holds its certificate.
        /// </summary>
        private DataGridView dataGridViewNotDecided;
        private DataGridView dataGridViewRejected;
        private DataGridViewTextBoxColumn ColumnRejectedName;
        private DataGridViewTextBoxColumn ColumnRejectedOrganization;
        private DataGridViewTextBoxColumn ColumnRejectedValidFrom;
        private DataGridViewTextBoxColumn ColumnRejectedValidUntil;
        /// <summary>
        /// Shows paste and drop problems next to the trusted grid or the paste button. Every
        /// UpdateView clears it, so a message lasts only until the next refresh.
        /// </summary>
        private ErrorProvider errorProviderPasteDrop;
        private DataGridViewTextBoxColumn ColumnNotDecidedTime;
        private DataGridViewTextBoxColumn ColumnNotDecidedName;
        private DataGridViewTextBoxColumn ColumnNotDecidedReason;
        private DataGridViewTextBoxColumn ColumnNotDecidedOrganization;
        private DataGridViewTextBoxColumn ColumnNotDecidedValidFrom;
        private DataGridViewTextBoxColumn ColumnNotDecidedValidUntil;
        /// <summary>
        /// Attached in InitializeComponent to the trusted Reject, rejected Delete and rejected
        /// Trust buttons, with an info icon and a fixed title.
        /// </summary>
        private ToolTip toolTipRestart;

        #endregion

        #region Constructor

        public ClientCertificatesControl()
        {
            InitializeComponent();
            // The first tab is already selected when the control is built, so its grid is filled
            // here rather than waiting for a tab change.
            this.UpdateView(this.tabPageCalls);
        }

        #endregion

        #region Eventhandling

        /// <summary>
        /// For each selected pending row, adds the certificate to the trusted store and removes it
        /// from the rejected store. It drops the pending entry only when both calls report success.
        /// If either call fails, the certificate stays listed as pending and can be tried again.
        /// </summary>
        private void ButtonTrustClick(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.dataGridViewNotDecided.SelectedRows)
            {
                X509Certificate2 cert = GetCertFromRow(row);
                if (cert != null && !StoreManagement.IsOwnCertificate(cert))
                {
                    // The lock makes the existence check and the store and list changes one step
                    // with respect to other code that locks the same dictionary. A certificate
                    // decided elsewhere in the meantime is then skipped by the check.
                    lock (StoreManagement.CertificatesToDecide)
                    {
                        if (StoreManagement.CertificatesToDecideExists(cert))
                        {
                            if (StoreManagement.AddCertificateToStore(StoreType.Trusted, cert))
                            {
                                if (StoreManagement.RemoveCertificateFromStore(StoreType.Rejected, cert))
                                {
                                    StoreManagement.RemoveCertificatesToDecide(cert);
                                }
                            }
                        }
                    }
                }
            }

            this.UpdateView(this.tabPageCalls);
        }

        /// <summary>
        /// Removes each selected certificate from the pending list only. No store is touched, so
        /// the certificate stays in whatever store it already was in.
        /// </summary>
        private void ButtonRejectClick(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.dataGridViewNotDecided.SelectedRows)
            {
                X509Certificate2 cert = GetCertFromRow(row);
                if (cert != null && !StoreManagement.IsOwnCertificate(cert))
                {
                    lock (StoreManagement.CertificatesToDecide)
                    {
                        if (StoreManagement.CertificatesToDecideExists(cert))
                        {
                            StoreManagement.RemoveCertificatesToDecide(cert);
                        }
                    }
                }
            }

            this.UpdateView(this.tabPageCalls);
        }

        /// <summary>
        /// The Delete button is enabled only when no selected row is manageable, but each row is
        /// checked again here. Manageable entries are skipped, so only non-manageable pending
        /// entries are removed from the list.
        /// </summary>
        private void ButtonDeleteClick(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.dataGridViewNotDecided.SelectedRows)
            {
                X509Certificate2 cert = GetCertFromRow(row);
                if (cert != null && !StoreManagement.IsOwnCertificate(cert))
                {
                    lock (StoreManagement.CertificatesToDecide)
                    {
                        if (StoreManagement.CertificatesToDecideExists(cert))
                        {
                            if (StoreManagement.CertificatesToDecideIsManageable(cert))
                            {
                                continue;
                            }

                            StoreManagement.RemoveCertificatesToDecide(cert);
                        }
                    }
                }
            }

            this.UpdateView(this.tabPageCalls);
        }


        /// <summary>
        /// Builds the tooltip text for a certificate: eleven "label: value" lines, from name
        /// through issuer. Lines are joined with Environment.NewLine, and the last one has no
        /// trailing newline. Each line is formatted with CultureSettings.RegionalSettings. For
        /// example, a certificate named Pump1 gives a first line like "Name: Pump1", using whatever
        /// label text Texts.CertInfo_Name holds.
        /// </summary>
        public static string GetPopUpInfoText(X509Certificate2 cert)
        {
            return string.Empty + String.Format(CultureSettings.RegionalSettings, "{0}: {1}", Texts.CertInfo_Name, StoreManagement.GetCertificateInfo(CertificateInfoType.Name, cert)) + Environment.NewLine
                + String.Format(CultureSettings.RegionalSettings, "{0}: {1}", Texts.CertInfo_Organization, StoreManagement.GetCertificateInfo(CertificateInfoType.Organization, cert)) + Environment.NewLine
                + String.Format(CultureSettings.RegionalSettings, "{0}: {1}", Texts.CertInfo_OrganizationUnit, StoreManagement.GetCertificateInfo(CertificateInfoType.OrganizationUnit, cert)) + Environment.NewLine
                + String.Format(CultureSettings.RegionalSettings, "{0}: {1}", Texts.CertInfo_Locality, StoreManagement.GetCertificateInfo(CertificateInfoType.Locality, cert)) + Environment.NewLine
                + String.Format(CultureSettings.RegionalSettings, "{0}: {1}", Texts.CertInfo_State, StoreManagement.GetCertificateInfo(CertificateInfoType.State, cert)) + Environment.NewLine
                + String.Format(CultureSettings.RegionalSettings, "{0}: {1}", Texts.CertInfo_Country, StoreManagement.GetCertificateInfo(CertificateInfoType.Country, cert)) + Environment.NewLine
                + String.Format(CultureSettings.RegionalSettings, "{0}: {1}", Texts.CertInfo_NotBefore, StoreManagement.GetCertificateInfo(CertificateInfoType.NotBefore, cert)) + Environment.NewLine
                + String.Format(CultureSettings.RegionalSettings, "{0}: {1}", Texts.CertInfo_NotAfter, StoreManagement.GetCertificateInfo(CertificateInfoType.NotAfter, cert)) + Environment.NewLine
                + String.Format(CultureSettings.RegionalSettings, "{0}: {1}", Texts.CertInfo_SerialNumber, StoreManagement.GetCertificateInfo(CertificateInfoType.SerialNumber, cert)) + Environment.NewLine
                + String.Format(CultureSettings.RegionalSettings, "{0}: {1}", Texts.CertInfo_Thumbprint, StoreManagement.GetCertificateInfo(CertificateInfoType.Thumbprint, cert)) + Environment.NewLine
                + String.Format(CultureSettings.RegionalSettings, "{0}: {1}", Texts.CertInfo_IssuerName, StoreManagement.GetCertificateInfo(CertificateInfoType.IssuerName, cert));
        }

        /// <summary>
        /// Appends a row to a four-column grid (name, organization, valid from, valid until) and
        /// puts the tooltip on the name cell. The certificate goes into Tag so the click handlers
        /// can get it back. The row is returned so the caller can style it further, as the rejected
        /// view does.
        /// </summary>
        private static DataGridViewRow CreateDataGridRow(DataGridView dataGrid, X509Certificate2 certificate)
        {
            int rowIndex = dataGrid.Rows.Add();
            DataGridViewRow row = dataGrid.Rows[rowIndex];

            row.Cells[0].Value = StoreManagement.GetCertificateInfo(CertificateInfoType.Name, certificate);
            row.Cells[0].ToolTipText = GetPopUpInfoText(certificate);
            row.Cells[1].Value = StoreManagement.GetCertificateInfo(CertificateInfoType.Organization, certificate);
            row.Cells[2].Value = StoreManagement.GetCertificateInfo(CertificateInfoType.NotBefore, certificate);
            row.Cells[3].Value = StoreManagement.GetCertificateInfo(CertificateInfoType.NotAfter, certificate);
            row.Tag = certificate;

            return row;
        }

        /// <summary>
        /// Appends a row to the pending grid. The six cells follow the column order: time stamp,
        /// name (with the tooltip), message, organization, valid from and valid until. Tag is the
        /// element's certificate, not the NotDecidedElement itself.
        /// </summary>
        private void CreateDataGridRowToDecide(NotDecidedElement element)
        {
            int rowIndex = dataGridViewNotDecided.Rows.Add();
            DataGridViewRow row = dataGridViewNotDecided.Rows[rowIndex];

            row.Cells[0].Value = element.TimeStamp;
            row.Cells[1].Value = StoreManagement.GetCertificateInfo(CertificateInfoType.Name, element.Certificate);
            row.Cells[1].ToolTipText = GetPopUpInfoText(element.Certificate);
            row.Cells[2].Value = element.Message;
            row.Cells[3].Value = StoreManagement.GetCertificateInfo(CertificateInfoType.Organization, element.Certificate);
            row.Cells[4].Value = StoreManagement.GetCertificateInfo(CertificateInfoType.NotBefore, element.Certificate);
            row.Cells[5].Value = StoreManagement.GetCertificateInfo(CertificateInfoType.NotAfter, element.Certificate);
            row.Tag = element.Certificate;
        }

        /// <summary>
        /// Rebuilds only the grid of the given tab; the three branches are independent. A page
        /// matching none of them only clears the error provider. Each branch first disables that
        /// tab's buttons, because the rebuilt grid starts with nothing selected. The
        /// selection-changed handlers turn the buttons back on.
        /// </summary>
        private void UpdateView(TabPage tabPage)
        {
            this.errorProviderPasteDrop.Clear();

            if (tabPage.Equals(this.tabPageCalls))
            {
                this.buttonDelete.Enabled = false;
                this.buttonReject.Enabled = false;
                this.buttonTrust.Enabled = false;

                this.dataGridViewNotDecided.Rows.Clear();
                // The pending dictionary is enumerated under its lock so it cannot change during
                // the loop.
                lock (StoreManagement.CertificatesToDecide)
                {
                    foreach (KeyValuePair<X509Certificate2, NotDecidedElement> keyValuePair in StoreManagement.CertificatesToDecide)
                    {
                        if (!StoreManagement.IsOwnCertificate(keyValuePair.Key))
                        {
                            this.CreateDataGridRowToDecide(keyValuePair.Value);
                        }
                    }
                }

                // Clears any selection the grid makes while rows are added, so the view and the
                // disabled buttons match.
                this.dataGridViewNotDecided.ClearSelection();
                this.dataGridViewNotDecided.AutoResizeColumns();
            }

            if (tabPage.Equals(this.tabPageTrusted))
            {
                this.buttonTrustedDelete.Enabled = false;
                this.buttonTrustedReject.Enabled = false;
                this.buttonTrustedTrust.Enabled = false;

                // The paste tooltip text is set on each visit to the trusted tab, not only once at
                // start-up.
                this.toolTipPaste.SetToolTip(this.buttonPaste, Texts.ToolTipInsertFromClipboard);

                this.dataGridViewTrusted.Rows.Clear();
                foreach (X509Certificate2 certificate in StoreManagement.GetStoreContent(StoreType.Trusted))
                {
                    if (!StoreManagement.IsOwnCertificate(certificate))
                    {
                        CreateDataGridRow(this.dataGridViewTrusted, certificate);
                    }
                }

                this.dataGridViewTrusted.AutoResizeColumns();
                this.dataGridViewTrusted.ClearSelection();
            }

            if (tabPage.Equals(this.tabPageRejected))
            {
                this.buttonRejectedDelete.Enabled = false;
                this.buttonRejectedReject.Enabled = false;
                this.buttonRejectedTrust.Enabled = false;

                this.dataGridViewRejected.Rows.Clear();
                foreach (X509Certificate2 certificate in StoreManagement.GetStoreContent(StoreType.Rejected))
                {
                    if (!StoreManagement.IsOwnCertificate(certificate))
                    {
                        DataGridViewRow row = CreateDataGridRow(this.dataGridViewRejected, certificate);

                        // Rejected certificates that are also still pending get DefaultBackColor
                        // on all four cells. DataGridViewRejectedSelectionChanged also refuses to
                        // select these rows.
                        lock (StoreManagement.CertificatesToDecide)
                        {
                            if (StoreManagement.CertificatesToDecideExists(certificate))
                            {
                                row.Cells[0].Style.BackColor = DefaultBackColor;
                                row.Cells[1].Style.BackColor = DefaultBackColor;
                                row.Cells[2].Style.BackColor = DefaultBackColor;
                                row.Cells[3].Style.BackColor = DefaultBackColor;
                            }
                        }
                    }
                }

                this.dataGridViewRejected.AutoResizeColumns();
                this.dataGridViewRejected.ClearSelection();
            }
        }


        /// <summary>
        /// Called by the TabControl's Selected event, so switching tabs always reloads that tab
        /// from the stores.
        /// </summary>
        private void TabControlCallingClientsSelected(object sender, TabControlEventArgs e)
        {
            this.UpdateView(e.TabPage);
        }

        /// <summary>
        /// Public entry point for refreshing from outside. It reloads only the currently selected
        /// tab and does nothing if there is no tab control or no selected tab.
        /// </summary>
        public void UpdateDisplay()
        {
            if (this.tabControlCallingClients != null)
            {
                if (this.tabControlCallingClients.SelectedTab != null)
                {
                    this.UpdateView(this.tabControlCallingClients.SelectedTab);
                }
            }
        }

        /// <summary>
        /// Adds the certificate to the rejected store first and removes it from the trusted store
        /// only if that add succeeded. A failed add therefore leaves the certificate trusted rather
        /// than in neither store.
        /// </summary>
        private void ButtonTrustedRejectClick(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.dataGridViewTrusted.SelectedRows)
            {
                X509Certificate2 cert = GetCertFromRow(row);
                if (cert != null && !StoreManagement.IsOwnCertificate(cert))
                {
                    if (StoreManagement.AddCertificateToStore(StoreType.Rejected, cert))
                    {
                        StoreManagement.RemoveCertificateFromStore(StoreType.Trusted, cert);
                    }
                }
            }

            this.UpdateView(this.tabPageTrusted);
        }

        private void ButtonTrustedDeleteClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Certificates still in the pending list are skipped, so they can only be decided on the
        /// pending tab. For the others, the add to the trusted store comes first and the removal
        /// from the rejected store happens only if the add succeeded.
        /// </summary>
        private void ButtonRejectedTrustClick(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.dataGridViewRejected.SelectedRows)
            {
                X509Certificate2 cert = GetCertFromRow(row);
                if (cert != null && !StoreManagement.IsOwnCertificate(cert))
                {
                    lock (StoreManagement.CertificatesToDecide)
                    {
                        if (!StoreManagement.CertificatesToDecideExists(cert))
                        {
                            if (StoreManagement.AddCertificateToStore(StoreType.Trusted, cert))
                            {
                                StoreManagement.RemoveCertificateFromStore(StoreType.Rejected, cert);
                            }
                        }
                    }
                }
            }

            this.UpdateView(this.tabPageRejected);
        }

        /// <summary>
        /// Removes selected certificates from the rejected store, except those still in the pending
        /// list.
        /// </summary>
        private void ButtonRejectedDeleteClick(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.dataGridViewRejected.SelectedRows)
            {
                X509Certificate2 cert = GetCertFromRow(row);
                if (cert != null && !StoreManagement.IsOwnCertificate(cert))
                {
                    lock (StoreManagement.CertificatesToDecide)
                    {
                        if (!StoreManagement.CertificatesToDecideExists(cert))
                        {
                            StoreManagement.RemoveCertificateFromStore(StoreType.Rejected, cert);
                        }
                    }
                }
            }

            this.UpdateView(this.tabPageRejected);
        }

        /// <summary>
        /// Sets the pending-tab buttons from how many selected rows are manageable. If none are,
        /// only Delete is enabled. If all are, Trust and Reject are enabled. A mix disables all
        /// three. Example: selecting one manageable and one non-manageable row gives allManageable
        /// false and oneSelected true, so every button is disabled. Rows whose Tag is not a
        /// certificate do not affect either flag.
        /// </summary>
        private void DataGridViewNotDecidedSelectionChanged(object sender, EventArgs e)
        {
            if (this.dataGridViewNotDecided.SelectedRows.Count <= 0)
            {
                this.buttonTrust.Enabled = false;
                this.buttonReject.Enabled = false;
                this.buttonDelete.Enabled = false;

                return;
            }

            bool allManageable = true;
            bool oneSelected = false;
            foreach (DataGridViewRow row in this.dataGridViewNotDecided.SelectedRows)
            {
                X509Certificate2 cert = row.Tag as X509Certificate2;
                if (cert != null)
                {
                    bool manageable = StoreManagement.CertificatesToDecideIsManageable(cert);
                    allManageable &= manageable;
                    oneSelected |= manageable;
                }
            }

            if (!oneSelected)
            {
                this.buttonTrust.Enabled = false;
                this.buttonReject.Enabled = false;
                this.buttonDelete.Enabled = true;
            }
            else if (allManageable)
            {
                // The count is at least one here, because of the early return above, so these two
                // are always enabled in this branch.
                this.buttonReject.Enabled = this.dataGridViewNotDecided.SelectedRows.Count > 0;
                this.buttonTrust.Enabled = this.dataGridViewNotDecided.SelectedRows.Count > 0;
                this.buttonDelete.Enabled = false;

            }
            else
            {
                this.buttonTrust.Enabled = false;
                this.buttonReject.Enabled = false;
                this.buttonDelete.Enabled = false;
            }
        }

        /// <summary>
        /// Only the Reject button on this tab is turned on or off by selection.
        /// </summary>
        private void DataGridViewTrustedSelectionChanged(object sender, EventArgs e)
        {
            this.buttonTrustedReject.Enabled = this.dataGridViewTrusted.SelectedRows.Count > 0;
        }

        /// <summary>
        /// Deselects any rejected row whose certificate is still pending, so such rows cannot be
        /// trusted or deleted from this tab. The buttons are then set from the selection that
        /// remains.
        /// </summary>
        private void DataGridViewRejectedSelectionChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.dataGridViewRejected.SelectedRows)
            {
                X509Certificate2 cert = GetCertFromRow(row);
                if (cert != null)
                {
                    lock (StoreManagement.CertificatesToDecide)
                    {
                        if (StoreManagement.CertificatesToDecideExists(cert))
                        {
                            row.Selected = false;
                        }
                    }
                }
            }

            this.buttonRejectedDelete.Enabled = this.dataGridViewRejected.SelectedRows.Count > 0;
            this.buttonRejectedTrust.Enabled = this.dataGridViewRejected.SelectedRows.Count > 0;
        }

        /// <summary>
        /// Returns null when the row is null, has no Tag, or its Tag is not a certificate. Callers
        /// skip such rows.
        /// </summary>
        private static X509Certificate2 GetCertFromRow(DataGridViewRow item)
        {
            if (item != null && item.Tag != null)
            {
                X509Certificate2 cert = item.Tag as X509Certificate2;
                if (cert != null)
                {
                    return cert;
                }
            }

            return null;
        }

        /// <summary>
        /// Loads the dragged files here only to choose the cursor effect: Copy if at least one file
        /// loads as a certificate, None otherwise. The files are read again on drop. If there is no
        /// data object, the method returns without setting Effect.
        /// </summary>
        private void DataGridViewTrustedDragEnter(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            if (data == null)
            {
                return;
            }

            IList<X509Certificate2> certificates = this.GetDroppedCertificates(data);
            if (certificates == null || certificates.Count == 0)
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Adds each dropped certificate that is in no store to the trusted store, and refreshes
        /// the trusted grid after each successful add. A certificate already known in some store
        /// sets an error on the grid instead, and a later one replaces the earlier message. Because
        /// UpdateView clears the error provider, an error set for one certificate is removed again
        /// if a later certificate in the same drop is added.
        /// </summary>
        private void DataGridViewTrustedDragDrop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            if (data == null)
            {
                return;
            }

            this.errorProviderPasteDrop.Clear();
            IList<X509Certificate2> certificates = this.GetDroppedCertificates(data);
            if (certificates != null)
            {
                if (certificates.Count > 0)
                {
                    foreach (X509Certificate2 cert in certificates)
                    {
                        StoreType isKnownIn = StoreManagement.IsKnownInStore(cert);
                        if (isKnownIn == StoreType.None)
                        {
                            if (StoreManagement.AddCertificateToStore(StoreType.Trusted, cert))
                            {
                                this.UpdateView(this.tabPageTrusted);
                            }
                        }
                        else
                        {
                            this.errorProviderPasteDrop.SetIconAlignment(this.dataGridViewTrusted, ErrorIconAlignment.TopLeft);
                            // A negative padding of one third of the first column's width moves
                            // the icon inside the grid. For example, a width of 150 gives -50.
                            this.errorProviderPasteDrop.SetIconPadding(this.dataGridViewTrusted, -1 * this.dataGridViewTrusted.Columns[0].Width / 3);

                            switch (isKnownIn)
                            {
                                case StoreType.Trusted:
                                    this.errorProviderPasteDrop.SetError(this.dataGridViewTrusted, Properties.Resources.ClientCertificatesControl_DataGridViewTrustedDragDrop_Certificate_is_already_trusted);
                                    break;
                                case StoreType.Rejected:
                                    this.errorProviderPasteDrop.SetError(this.dataGridViewTrusted, Properties.Resources.ClientCertificatesControl_DataGridViewTrustedDragDrop_Certificate_is_already_rejected);
                                    break;
                                default:
                                    this.errorProviderPasteDrop.SetError(this.dataGridViewTrusted, Properties.Resources.ClientCertificatesControl_DataGridViewTrustedDragDrop_Certificate_is_already_stored);
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads certificates only from file-drop data, whether it comes from drag and drop or from
        /// the clipboard. It returns null only for null input. Otherwise it returns a list that is
        /// empty when there are no file paths or none of them load. Empty paths, missing files,
        /// files that do not load as X509Certificate2, and any other exception are all skipped, one
        /// file at a time.
        /// </summary>
        private IList<X509Certificate2> GetDroppedCertificates(IDataObject dragDropData)
        {
            if (dragDropData == null)
            {
                return null;
            }

            IList<X509Certificate2> certificates = new List<X509Certificate2>();
            if (dragDropData.GetDataPresent(DataFormats.FileDrop))
            {
                string[] fileList = (string[])dragDropData.GetData(DataFormats.FileDrop, false);
                foreach (string path in fileList)
                {
                    if (string.IsNullOrEmpty(path))
                    {
                        continue;
                    }

                    try
                    {
                        FileInfo info = new FileInfo(path);
                        if (!info.Exists)
                        {
                            continue;
                        }

                        X509Certificate2 certificate;
                        try
                        {
                            certificate = new X509Certificate2(info.FullName);
                        }
                        catch (System.Security.Cryptography.CryptographicException)
                        {
                            continue;
                        }

                        certificates.Add(certificate);
                    }
                    catch (Exception)
                    {
                        // try next one.
                    }
                }
            }

            return certificates;
        }

        /// <summary>
        /// Handles the same data as a drop, so only files copied as files count as clipboard
        /// content. A null clipboard object or a list with no loadable certificates shows the "no
        /// valid certificate" error next to the button. Errors for already-known certificates are
        /// placed next to the paste button, and an add refreshes the trusted grid, which clears
        /// those errors.
        /// </summary>
        private void ButtonPasteClick(object sender, EventArgs e)
        {
            IDataObject data = Clipboard.GetDataObject();
            IList<X509Certificate2> certificates = this.GetDroppedCertificates(data);
            // Cleared after the clipboard has been read but before any new error is set, so only
            // this paste's results are shown.
            this.errorProviderPasteDrop.Clear();
            if (certificates != null && certificates.Count > 0)
            {
                foreach (X509Certificate2 cert in certificates)
                {
                    StoreType isKnownIn = StoreManagement.IsKnownInStore(cert);
                    if (isKnownIn == StoreType.None)
                    {
                        if (StoreManagement.AddCertificateToStore(StoreType.Trusted, cert))
                        {
                            this.UpdateView(this.tabPageTrusted);
                        }
                    }
                    else
                    {
                        this.errorProviderPasteDrop.SetIconAlignment(this.buttonPaste, ErrorIconAlignment.MiddleLeft);
                        switch (isKnownIn)
                        {
                            case StoreType.Trusted:
                                this.errorProviderPasteDrop.SetError(this.buttonPaste, Properties.Resources.ClientCertificatesControl_DataGridViewTrustedDragDrop_Certificate_is_already_trusted);
                                break;
                            case StoreType.Rejected:
                                this.errorProviderPasteDrop.SetError(this.buttonPaste, Properties.Resources.ClientCertificatesControl_DataGridViewTrustedDragDrop_Certificate_is_already_rejected);
                                break;
                            default:
                                this.errorProviderPasteDrop.SetError(this.buttonPaste, Properties.Resources.ClientCertificatesControl_DataGridViewTrustedDragDrop_Certificate_is_already_stored);
                                break;
                        }
                    }
                }
            }
            else
            {
                this.errorProviderPasteDrop.SetIconAlignment(this.buttonPaste, ErrorIconAlignment.MiddleLeft);
                this.errorProviderPasteDrop.SetError(this.buttonPaste, Properties.Resources.ClientCertificatesControl_ButtonPasteClick_No_valid_certificate_inside_the_clipboard);
            }
        }
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the components container, and with it the tooltips and error provider, only on
        /// an explicit dispose. The base class then releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tab control with its three pages, grids, buttons and columns, applies
        /// localized text and layout from the control's resources, and connects the event handlers.
        /// The order in which each grid's columns are added fixes the cell indexes that
        /// CreateDataGridRow and CreateDataGridRowToDecide write to. Only the trusted grid has
        /// AllowDrop set, so it is the only drop target. Layout is suspended and the grids are
        /// batch-initialized until everything is in place.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientCertificatesControl));
            this.tabControlCallingClients = new TabControl();
            this.tabPageCalls = new TabPage();
            this.dataGridViewNotDecided = new DataGridView();
            this.buttonDelete = new Button();
            this.buttonReject = new Button();
            this.buttonTrust = new Button();
            this.tabPageTrusted = new TabPage();
            this.dataGridViewTrusted = new DataGridView();
            this.ColumnName = new DataGridViewTextBoxColumn();
            this.ColumnOrganization = new DataGridViewTextBoxColumn();
            this.ColumnValidFrom = new DataGridViewTextBoxColumn();
            this.ColumnValidUntil = new DataGridViewTextBoxColumn();
            this.buttonPaste = new Button();
            this.buttonTrustedDelete = new Button();
            this.buttonTrustedReject = new Button();
            this.buttonTrustedTrust = new Button();
            this.tabPageRejected = new TabPage();
            this.dataGridViewRejected = new DataGridView();
            this.ColumnRejectedName = new DataGridViewTextBoxColumn();
            this.ColumnRejectedOrganization = new DataGridViewTextBoxColumn();
            this.ColumnRejectedValidFrom = new DataGridViewTextBoxColumn();
            this.ColumnRejectedValidUntil = new DataGridViewTextBoxColumn();
            this.buttonRejectedDelete = new Button();
            this.buttonRejectedReject = new Button();
            this.buttonRejectedTrust = new Button();
            this.toolTipPaste = new ToolTip(this.components);
            this.errorProviderPasteDrop = new ErrorProvider(this.components);
            this.ColumnNotDecidedTime = new DataGridViewTextBoxColumn();
            this.ColumnNotDecidedName = new DataGridViewTextBoxColumn();
            this.ColumnNotDecidedReason = new DataGridViewTextBoxColumn();
            this.ColumnNotDecidedOrganization = new DataGridViewTextBoxColumn();
            this.ColumnNotDecidedValidFrom = new DataGridViewTextBoxColumn();
            this.ColumnNotDecidedValidUntil = new DataGridViewTextBoxColumn();
            this.toolTipRestart = new ToolTip(this.components);
            this.tabControlCallingClients.SuspendLayout();
            this.tabPageCalls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dataGridViewNotDecided).BeginInit();
            this.tabPageTrusted.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dataGridViewTrusted).BeginInit();
            this.tabPageRejected.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dataGridViewRejected).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.errorProviderPasteDrop).BeginInit();
            this.SuspendLayout();

            // tabControlCallingClients
            this.tabControlCallingClients.Controls.Add(this.tabPageCalls);
            this.tabControlCallingClients.Controls.Add(this.tabPageTrusted);
            this.tabControlCallingClients.Controls.Add(this.tabPageRejected);
            resources.ApplyResources(this.tabControlCallingClients, "tabControlCallingClients");
            this.tabControlCallingClients.Name = "tabControlCallingClients";
            this.tabControlCallingClients.SelectedIndex = 0;
            this.tabControlCallingClients.Selected += new TabControlEventHandler(this.TabControlCallingClientsSelected);

            // tabPageCalls
            this.tabPageCalls.Controls.Add(this.dataGridViewNotDecided);
            this.tabPageCalls.Controls.Add(this.buttonDelete);
            this.tabPageCalls.Controls.Add(this.buttonReject);
            this.tabPageCalls.Controls.Add(this.buttonTrust);
            resources.ApplyResources(this.tabPageCalls, "tabPageCalls");
            this.tabPageCalls.Name = "tabPageCalls";
            this.tabPageCalls.UseVisualStyleBackColor = true;

            // dataGridViewNotDecided
            this.dataGridViewNotDecided.AllowUserToAddRows = false;
            this.dataGridViewNotDecided.AllowUserToDeleteRows = false;
            this.dataGridViewNotDecided.AllowUserToResizeRows = false;
            this.dataGridViewNotDecided.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewNotDecided.BackgroundColor = SystemColors.Control;
            this.dataGridViewNotDecided.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            resources.ApplyResources(this.dataGridViewNotDecided, "dataGridViewNotDecided");
            this.dataGridViewNotDecided.Columns.AddRange(new DataGridViewColumn[]
            {
                this.ColumnNotDecidedTime,
                this.ColumnNotDecidedName,
                this.ColumnNotDecidedReason,
                this.ColumnNotDecidedOrganization,
                this.ColumnNotDecidedValidFrom,
                this.ColumnNotDecidedValidUntil
            });
            this.dataGridViewNotDecided.GridColor = SystemColors.ActiveBorder;
            this.dataGridViewNotDecided.Name = "dataGridViewNotDecided";
            this.dataGridViewNotDecided.RowHeadersVisible = false;
            this.dataGridViewNotDecided.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewNotDecided.SelectionChanged += new EventHandler(this.DataGridViewNotDecidedSelectionChanged);

            // buttonDelete
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new EventHandler(this.ButtonDeleteClick);

            // buttonReject
            resources.ApplyResources(this.buttonReject, "buttonReject");
            this.buttonReject.Name = "buttonReject";
            this.buttonReject.UseVisualStyleBackColor = true;
            this.buttonReject.Click += new EventHandler(this.ButtonRejectClick);

            // buttonTrust
            resources.ApplyResources(this.buttonTrust, "buttonTrust");
            this.buttonTrust.Name = "buttonTrust";
            this.buttonTrust.UseVisualStyleBackColor = true;
            this.buttonTrust.Click += new EventHandler(this.ButtonTrustClick);

            // tabPageTrusted
            this.tabPageTrusted.Controls.Add(this.dataGridViewTrusted);
            this.tabPageTrusted.Controls.Add(this.buttonPaste);
            this.tabPageTrusted.Controls.Add(this.buttonTrustedDelete);
            this.tabPageTrusted.Controls.Add(this.buttonTrustedReject);
            this.tabPageTrusted.Controls.Add(this.buttonTrustedTrust);
            resources.ApplyResources(this.tabPageTrusted, "tabPageTrusted");
            this.tabPageTrusted.Name = "tabPageTrusted";
            this.tabPageTrusted.UseVisualStyleBackColor = true;

            // dataGridViewTrusted
            this.dataGridViewTrusted.AllowDrop = true;
            this.dataGridViewTrusted.AllowUserToAddRows = false;
            this.dataGridViewTrusted.AllowUserToDeleteRows = false;
            this.dataGridViewTrusted.AllowUserToResizeRows = false;
            this.dataGridViewTrusted.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewTrusted.BackgroundColor = SystemColors.Control;
            this.dataGridViewTrusted.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            resources.ApplyResources(this.dataGridViewTrusted, "dataGridViewTrusted");
            this.dataGridViewTrusted.Columns.AddRange(new DataGridViewColumn[]
            {
                this.ColumnName,
                this.ColumnOrganization,
                this.ColumnValidFrom,
                this.ColumnValidUntil
            });
            this.dataGridViewTrusted.GridColor = SystemColors.ActiveBorder;
            this.dataGridViewTrusted.Name = "dataGridViewTrusted";
            this.dataGridViewTrusted.RowHeadersVisible = false;
            this.dataGridViewTrusted.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTrusted.SelectionChanged += new EventHandler(this.DataGridViewTrustedSelectionChanged);
            this.dataGridViewTrusted.DragDrop += new DragEventHandler(this.DataGridViewTrustedDragDrop);
            this.dataGridViewTrusted.DragEnter += new DragEventHandler(this.DataGridViewTrustedDragEnter);

            // ColumnName
            resources.ApplyResources(this.ColumnName, "ColumnName");
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;

            // ColumnOrganization
            resources.ApplyResources(this.ColumnOrganization, "ColumnOrganization");
            this.ColumnOrganization.Name = "ColumnOrganization";
            this.ColumnOrganization.ReadOnly = true;

            // ColumnValidFrom
            resources.ApplyResources(this.ColumnValidFrom, "ColumnValidFrom");
            this.ColumnValidFrom.Name = "ColumnValidFrom";
            this.ColumnValidFrom.ReadOnly = true;

            // ColumnValidUntil
            resources.ApplyResources(this.ColumnValidUntil, "ColumnValidUntil");
            this.ColumnValidUntil.Name = "ColumnValidUntil";
            this.ColumnValidUntil.ReadOnly = true;

            // buttonPaste
            resources.ApplyResources(this.buttonPaste, "buttonPaste");
            this.buttonPaste.Name = "buttonPaste";
            this.buttonPaste.UseVisualStyleBackColor = true;
            this.buttonPaste.Click += new EventHandler(this.ButtonPasteClick);

            // buttonTrustedDelete
            resources.ApplyResources(this.buttonTrustedDelete, "buttonTrustedDelete");
            this.buttonTrustedDelete.Name = "buttonTrustedDelete";
            this.buttonTrustedDelete.UseVisualStyleBackColor = true;
            this.buttonTrustedDelete.Click += new EventHandler(this.ButtonTrustedDeleteClick);

            // buttonTrustedReject
            resources.ApplyResources(this.buttonTrustedReject, "buttonTrustedReject");
            this.buttonTrustedReject.Name = "buttonTrustedReject";
            this.toolTipRestart.SetToolTip(this.buttonTrustedReject, resources.GetString("buttonTrustedReject.ToolTip"));
            this.buttonTrustedReject.UseVisualStyleBackColor = true;
            this.buttonTrustedReject.Click += new EventHandler(this.ButtonTrustedRejectClick);

            // buttonTrustedTrust
            resources.ApplyResources(this.buttonTrustedTrust, "buttonTrustedTrust");
            this.buttonTrustedTrust.Name = "buttonTrustedTrust";
            this.buttonTrustedTrust.UseVisualStyleBackColor = true;

            // tabPageRejected
            this.tabPageRejected.Controls.Add(this.dataGridViewRejected);
            this.tabPageRejected.Controls.Add(this.buttonRejectedDelete);
            this.tabPageRejected.Controls.Add(this.buttonRejectedReject);
            this.tabPageRejected.Controls.Add(this.buttonRejectedTrust);
            resources.ApplyResources(this.tabPageRejected, "tabPageRejected");
            this.tabPageRejected.Name = "tabPageRejected";
            this.tabPageRejected.UseVisualStyleBackColor = true;

            // dataGridViewRejected
            this.dataGridViewRejected.AllowUserToAddRows = false;
            this.dataGridViewRejected.AllowUserToDeleteRows = false;
            this.dataGridViewRejected.AllowUserToResizeRows = false;
            this.dataGridViewRejected.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewRejected.BackgroundColor = SystemColors.Control;
            this.dataGridViewRejected.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            resources.ApplyResources(this.dataGridViewRejected, "dataGridViewRejected");
            this.dataGridViewRejected.Columns.AddRange(new DataGridViewColumn[]
            {
                this.ColumnRejectedName,
                this.ColumnRejectedOrganization,
                this.ColumnRejectedValidFrom,
                this.ColumnRejectedValidUntil
            });
            this.dataGridViewRejected.GridColor = SystemColors.ActiveBorder;
            this.dataGridViewRejected.Name = "dataGridViewRejected";
            this.dataGridViewRejected.RowHeadersVisible = false;
            this.dataGridViewRejected.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewRejected.SelectionChanged += new EventHandler(this.DataGridViewRejectedSelectionChanged);

            // ColumnRejectedName
            resources.ApplyResources(this.ColumnRejectedName, "ColumnRejectedName");
            this.ColumnRejectedName.Name = "ColumnRejectedName";
            this.ColumnRejectedName.ReadOnly = true;

            // ColumnRejectedOrganization
            resources.ApplyResources(this.ColumnRejectedOrganization, "ColumnRejectedOrganization");
            this.ColumnRejectedOrganization.Name = "ColumnRejectedOrganization";
            this.ColumnRejectedOrganization.ReadOnly = true;

            // ColumnRejectedValidFrom
            resources.ApplyResources(this.ColumnRejectedValidFrom, "ColumnRejectedValidFrom");
            this.ColumnRejectedValidFrom.Name = "ColumnRejectedValidFrom";
            this.ColumnRejectedValidFrom.ReadOnly = true;

            // ColumnRejectedValidUntil
            resources.ApplyResources(this.ColumnRejectedValidUntil, "ColumnRejectedValidUntil");
            this.ColumnRejectedValidUntil.Name = "ColumnRejectedValidUntil";
            this.ColumnRejectedValidUntil.ReadOnly = true;

            // buttonRejectedDelete
            resources.ApplyResources(this.buttonRejectedDelete, "buttonRejectedDelete");
            this.buttonRejectedDelete.Name = "buttonRejectedDelete";
            this.toolTipRestart.SetToolTip(this.buttonRejectedDelete, resources.GetString("buttonRejectedDelete.ToolTip"));
            this.buttonRejectedDelete.UseVisualStyleBackColor = true;
            this.buttonRejectedDelete.Click += new EventHandler(this.ButtonRejectedDeleteClick);

            // buttonRejectedReject
            resources.ApplyResources(this.buttonRejectedReject, "buttonRejectedReject");
            this.buttonRejectedReject.Name = "buttonRejectedReject";
            this.buttonRejectedReject.UseVisualStyleBackColor = true;

            // buttonRejectedTrust
            resources.ApplyResources(this.buttonRejectedTrust, "buttonRejectedTrust");
            this.buttonRejectedTrust.Name = "buttonRejectedTrust";
            this.toolTipRestart.SetToolTip(this.buttonRejectedTrust, resources.GetString("buttonRejectedTrust.ToolTip"));
            this.buttonRejectedTrust.UseVisualStyleBackColor = true;
            this.buttonRejectedTrust.Click += new EventHandler(this.ButtonRejectedTrustClick);

            // errorProviderPasteDrop
            this.errorProviderPasteDrop.ContainerControl = this;

            // ColumnNotDecidedTime
            resources.ApplyResources(this.ColumnNotDecidedTime, "ColumnNotDecidedTime");
            this.ColumnNotDecidedTime.Name = "ColumnNotDecidedTime";
            this.ColumnNotDecidedTime.ReadOnly = true;

            // ColumnNotDecidedName
            resources.ApplyResources(this.ColumnNotDecidedName, "ColumnNotDecidedName");
            this.ColumnNotDecidedName.Name = "ColumnNotDecidedName";
            this.ColumnNotDecidedName.ReadOnly = true;

            // ColumnNotDecidedReason
            resources.ApplyResources(this.ColumnNotDecidedReason, "ColumnNotDecidedReason");
            this.ColumnNotDecidedReason.Name = "ColumnNotDecidedReason";
            this.ColumnNotDecidedReason.ReadOnly = true;

            // ColumnNotDecidedOrganization
            resources.ApplyResources(this.ColumnNotDecidedOrganization, "ColumnNotDecidedOrganization");
            this.ColumnNotDecidedOrganization.Name = "ColumnNotDecidedOrganization";
            this.ColumnNotDecidedOrganization.ReadOnly = true;

            // ColumnNotDecidedValidFrom
            resources.ApplyResources(this.ColumnNotDecidedValidFrom, "ColumnNotDecidedValidFrom");
            this.ColumnNotDecidedValidFrom.Name = "ColumnNotDecidedValidFrom";
            this.ColumnNotDecidedValidFrom.ReadOnly = true;

            // ColumnNotDecidedValidUntil
            resources.ApplyResources(this.ColumnNotDecidedValidUntil, "ColumnNotDecidedValidUntil");
            this.ColumnNotDecidedValidUntil.Name = "ColumnNotDecidedValidUntil";
            this.ColumnNotDecidedValidUntil.ReadOnly = true;

            // toolTipRestart
            this.toolTipRestart.ToolTipIcon = ToolTipIcon.Info;
            this.toolTipRestart.ToolTipTitle = "Note:";

            // ClientCertificatesControl
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.tabControlCallingClients);
            this.Name = "ClientCertificatesControl";
            resources.ApplyResources(this, "$this");
            this.tabControlCallingClients.ResumeLayout(false);
            this.tabPageCalls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.dataGridViewNotDecided).EndInit();
            this.tabPageTrusted.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.dataGridViewTrusted).EndInit();
            this.tabPageRejected.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.dataGridViewRejected).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.errorProviderPasteDrop).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
