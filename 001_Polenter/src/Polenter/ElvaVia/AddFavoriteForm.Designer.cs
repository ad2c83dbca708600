namespace Polenter.ElvaVia
{
    partial class AddFavoriteForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label _labelName;
        private System.Windows.Forms.TextBox _textBoxName;
        private System.Windows.Forms.Label _labelPathCaption;
        private System.Windows.Forms.Label _labelPath;
        private System.Windows.Forms.Button _buttonCancel;
        private System.Windows.Forms.Button _buttonOk;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddFavoriteForm));
            this._labelName = new System.Windows.Forms.Label();
            this._textBoxName = new System.Windows.Forms.TextBox();
            this._labelPathCaption = new System.Windows.Forms.Label();
            this._labelPath = new System.Windows.Forms.Label();
            this._buttonCancel = new System.Windows.Forms.Button();
            this._buttonOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _labelName
            // 
            this._labelName.AccessibleDescription = null;
            this._labelName.AccessibleName = null;
            resources.ApplyResources(this._labelName, "_labelName");
            this._labelName.Font = null;
            this._labelName.Name = "_labelName";
            // 
            // _textBoxName
            // 
            this._textBoxName.AccessibleDescription = null;
            this._textBoxName.AccessibleName = null;
            resources.ApplyResources(this._textBoxName, "_textBoxName");
            this._textBoxName.BackgroundImage = null;
            this._textBoxName.Font = null;
            this._textBoxName.Name = "_textBoxName";
            // 
            // _labelPathCaption
            // 
            this._labelPathCaption.AccessibleDescription = null;
            this._labelPathCaption.AccessibleName = null;
            resources.ApplyResources(this._labelPathCaption, "_labelPathCaption");
            this._labelPathCaption.Font = null;
            this._labelPathCaption.Name = "_labelPathCaption";
            // 
            // _labelPath
            // 
            this._labelPath.AccessibleDescription = null;
            this._labelPath.AccessibleName = null;
            resources.ApplyResources(this._labelPath, "_labelPath");
            this._labelPath.AutoEllipsis = true;
            this._labelPath.Font = null;
            this._labelPath.Name = "_labelPath";
            // 
            // _buttonCancel
            // 
            this._buttonCancel.AccessibleDescription = null;
            this._buttonCancel.AccessibleName = null;
            resources.ApplyResources(this._buttonCancel, "_buttonCancel");
            this._buttonCancel.BackgroundImage = null;
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancel.Font = null;
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.UseVisualStyleBackColor = true;
            // 
            // _buttonOk
            // 
            this._buttonOk.AccessibleDescription = null;
            this._buttonOk.AccessibleName = null;
            resources.ApplyResources(this._buttonOk, "_buttonOk");
            this._buttonOk.BackgroundImage = null;
            this._buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._buttonOk.Font = null;
            this._buttonOk.Name = "_buttonOk";
            this._buttonOk.UseVisualStyleBackColor = true;
            // 
            // AddFavoriteForm
            // 
            this.AcceptButton = this._buttonOk;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this._buttonCancel;
            this.Controls.Add(this._buttonOk);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._textBoxName);
            this.Controls.Add(this._labelPath);
            this.Controls.Add(this._labelPathCaption);
            this.Controls.Add(this._labelName);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddFavoriteForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
