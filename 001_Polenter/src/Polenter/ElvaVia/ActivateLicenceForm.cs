/*
 * Dialog that lets the user pick a license XML file and activates it when the form closes with OK.
 * Typing in or browsing to a path fires TextChanged, which enables OK only for an existing .xml
 * file. On an OK close, a ready file is handed to LicenseManager2 and the license status is
 * checked again. The form then either stays open with a warning, or reports the customer and
 * license id and stores the file through LicenseStorage.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Polenter.ElvaVia.Properties;
using Polenter.ElvaVia.Installing.Licensing;
using f;

namespace Polenter.ElvaVia
{
	public class ActivateLicenceForm : Form
	{
        private IContainer components;
        private Label labelSelectFile;
        private TextBox textPathFile;
        private Button btnSelectFile;
        private LinkLabel linkLabelLicenseCustomMade;
        private Button btnOk;
        private Button btnCancel;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ActivateLicenceForm()
        {
        	InitializeComponent();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ActivateLicenceFormFormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel, the close box and any other result close the form without touching
            // licensing.
            if (this.DialogResult != DialogResult.OK)
                return;
            
            // An unready path skips the add, and the status check below still decides whether the
            // form may close.
            if (CheckReadyForActivate(this.textPathFile.Text))
            {
                LicenseManager2.AddNewLicense(this.textPathFile.Text);
            }

            // Setting e.Cancel keeps the dialog open so another file can be chosen; the same
            // resource text serves as both caption and body.
            if (IsFullyLicensed() == false)
            {
                //Validation Error

                e.Cancel = true;
                var message = Properties.Resources.InvalidLicenseText;
                MessageBox.Show(message, message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                //successful => Message and store license file
                var caption = Properties.Resources.LicenseActivatedCaption;
                var message = CreateMessage();
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                var licenseStorage = new Installing.Licensing.LicenseStorage();
                licenseStorage.StoreLicense(this.textPathFile.Text);
             }
        }
        /// <summary>
        /// Builds three lines: the activation text, then the customer and license id read from a
        /// fresh LicenseInfoProvider after activation, each after its label.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string CreateMessage()
        {
            var infoProvider = new LicenseInfoProvider();
            var builder = new StringBuilder();
            builder.AppendLine(Properties.Resources.LicenseActivatedText);
            builder.AppendLine(string.Format("{0} {1}", Properties.Resources.CustomerText, infoProvider.GetCustomer()));
            builder.AppendLine(string.Format("{0} {1}", Properties.Resources.LicenseIdText, infoProvider.GetLicenseId()));

            return builder.ToString();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsFullyLicensed()
        {
            return LicenseManager2.GetInstance().Check() == LicenseStatus.Licensed;
        }
        /// <summary>
        /// Returns true only for a non-empty path to an existing file whose extension is .xml in
        /// any letter case; for example license.XML lowers to .xml and passes, while license.txt or
        /// a missing file fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CheckReadyForActivate(string file)
        {
            if (string.IsNullOrEmpty(file))    
                return false;

            if (!File.Exists(file))
                return false;

            //wrong extention?
            if (Path.GetExtension(file).ToLower() != ".xml")
                return false;

            return true;
        }
        /// <summary>
        /// Runs on every edit, so OK tracks the path as it is typed; the Load handler calls it once
        /// so OK starts disabled for an empty box.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TextPathFileTextChanged(object sender, EventArgs e)
        {
            this.btnOk.Enabled = CheckReadyForActivate(this.textPathFile.Text);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ActivateLicenceFormLoad(object sender, EventArgs e)
        {
            TextPathFileTextChanged(this, EventArgs.Empty);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BtnSelectFileClick(object sender, EventArgs e)
        {   
            using (var fileDialog = new OpenFileDialog())
            {
                // CheckFileExists makes the dialog reject names that do not exist; assigning the
                // chosen name to the box fires TextChanged and re-evaluates OK.
                fileDialog.CheckFileExists = true;
                fileDialog.Filter = string.Format("{0} (*.xml)|*.xml", Properties.Resources.LicenseFilesText);
                fileDialog.Title = Properties.Resources.SelectLicenseFileTitle;
            	
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    this.textPathFile.Text = fileDialog.FileName;
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LinkLabelLicenseCustomMadeLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a fixed web address through the shell's default handler.
            Process.Start(string.Format("http://{0}", "www.vendor.example"));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
		/// <summary>
		/// Localized text and layout come from the form's resources; btnOk carries DialogResult.OK,
		/// which the FormClosing handler tests, and AcceptButton and CancelButton bind Enter and
		/// Escape to the two buttons.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivateLicenceForm));
			this.labelSelectFile = new System.Windows.Forms.Label();
			this.textPathFile = new System.Windows.Forms.TextBox();
			this.btnSelectFile = new System.Windows.Forms.Button();
			this.linkLabelLicenseCustomMade = new System.Windows.Forms.LinkLabel();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelSelectFile
			// 
			resources.ApplyResources(this.labelSelectFile, "labelSelectFile");
			this.labelSelectFile.Name = "labelSelectFile";
			// 
			// textPathFile
			// 
			resources.ApplyResources(this.textPathFile, "textPathFile");
			this.textPathFile.Name = "textPathFile";
			this.textPathFile.TextChanged += new System.EventHandler(this.TextPathFileTextChanged);
			// 
			// btnSelectFile
			// 
			resources.ApplyResources(this.btnSelectFile, "btnSelectFile");
			this.btnSelectFile.Name = "btnSelectFile";
			this.btnSelectFile.UseVisualStyleBackColor = true;
			this.btnSelectFile.Click += new System.EventHandler(this.BtnSelectFileClick);
			// 
			// linkLabelLicenseCustomMade
			// 
			resources.ApplyResources(this.linkLabelLicenseCustomMade, "linkLabelLicenseCustomMade");
			this.linkLabelLicenseCustomMade.Name = "linkLabelLicenseCustomMade";
			this.linkLabelLicenseCustomMade.TabStop = true;
			this.linkLabelLicenseCustomMade.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelLicenseCustomMadeLinkClicked);
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// ActivateLicenceForm
			// 
			this.AcceptButton = this.btnOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.linkLabelLicenseCustomMade);
			this.Controls.Add(this.btnSelectFile);
			this.Controls.Add(this.textPathFile);
			this.Controls.Add(this.labelSelectFile);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActivateLicenceForm";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.ActivateLicenceFormLoad);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ActivateLicenceFormFormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
