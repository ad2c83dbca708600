using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Polenter.ElvaVia.Properties;
using Polenter.ElvaVia.Icons;
using Polenter.ElvaVia.Storage;

namespace Polenter.ElvaVia
{
	internal partial class OrganizeFavoritesForm : Form
	{
		/// <summary>
		/// Disposes components, which owns the image list and context menu created with it.
		/// Controls in the Controls collection are disposed by the base Form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip favMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem tsmiFile;
		private System.Windows.Forms.ToolStrip favToolStrip;
		private System.Windows.Forms.ToolStripButton tsbUp;
		private System.Windows.Forms.ToolStripButton tsbDown;
		/// <summary>
		/// Each item keeps its FavorType in Tag and its path in subitem 1, and CollectFavors reads
		/// them back from there.
		/// </summary>
		private System.Windows.Forms.ListView favListView;
		private System.Windows.Forms.ColumnHeader columnName;
		private System.Windows.Forms.ColumnHeader columnPath;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Index 0 is shown for every folder entry. File icons are appended after it.
		/// </summary>
		private System.Windows.Forms.ImageList imageListFavor;
		private System.Windows.Forms.ContextMenuStrip favContextMenu;
		private System.Windows.Forms.ToolStripMenuItem tsbUp2;
		private System.Windows.Forms.ToolStripMenuItem tsbDown2;
		private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
		private System.Windows.Forms.ToolStripSplitButton tssbAdd;
		private System.Windows.Forms.ToolStripMenuItem tsmiAddFile;
		private System.Windows.Forms.ToolStripMenuItem tsmiAddFolder;
		private System.Windows.Forms.ToolStripMenuItem tsbAddFile;
		private System.Windows.Forms.ToolStripMenuItem tsbAddFolder;

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (this.components != null)
					this.components.Dispose();

			base.Dispose(disposing);
		}

		#endregion
		
		#region Komponentendesigner-generierter Code
		
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrganizeFavoritesForm));
			this.favMenuStrip = new System.Windows.Forms.MenuStrip();
			this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.favToolStrip = new System.Windows.Forms.ToolStrip();
			this.tssbAdd = new System.Windows.Forms.ToolStripSplitButton();
			this.tsmiAddFile = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiAddFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbUp = new System.Windows.Forms.ToolStripButton();
			this.tsbDown = new System.Windows.Forms.ToolStripButton();
			this.favListView = new System.Windows.Forms.ListView();
			this.columnName = new System.Windows.Forms.ColumnHeader();
			this.columnPath = new System.Windows.Forms.ColumnHeader();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.imageListFavor = new System.Windows.Forms.ImageList(this.components);
			this.favContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsbAddFile = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbAddFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbUp2 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbDown2 = new System.Windows.Forms.ToolStripMenuItem();
			this.favMenuStrip.SuspendLayout();
			this.favToolStrip.SuspendLayout();
			this.favContextMenu.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// favMenuStrip
			// 
			this.favMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiAbout});
			resources.ApplyResources(this.favMenuStrip, "favMenuStrip");
			this.favMenuStrip.Name = "favMenuStrip";
			// 
			// tsmiFile
			// 
			this.tsmiFile.Name = "tsmiFile";
			resources.ApplyResources(this.tsmiFile, "tsmiFile");
			// 
			// tsmiAbout
			// 
			this.tsmiAbout.Name = "tsmiAbout";
			resources.ApplyResources(this.tsmiAbout, "tsmiAbout");
			this.tsmiAbout.Click += new System.EventHandler(this.TsmiAboutClick);
			// 
			// favToolStrip
			// 
			this.favToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.favToolStrip.ImageScalingSize = new System.Drawing.Size(48, 48);
			this.favToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssbAdd,
            this.tsbUp,
            this.tsbDown});
			resources.ApplyResources(this.favToolStrip, "favToolStrip");
			this.favToolStrip.Name = "favToolStrip";
			// 
			// tssbAdd
			// 
			this.tssbAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddFile,
            this.tsmiAddFolder});
			this.tssbAdd.Image = global::Polenter.ElvaVia.Properties.Resources.AddBitmap;
			this.tssbAdd.Name = "tssbAdd";
			resources.ApplyResources(this.tssbAdd, "tssbAdd");
			this.tssbAdd.ButtonClick += new System.EventHandler(this.TsbAddFileClick);
			// 
			// tsmiAddFile
			// 
			this.tsmiAddFile.Name = "tsmiAddFile";
			resources.ApplyResources(this.tsmiAddFile, "tsmiAddFile");
			this.tsmiAddFile.Click += new System.EventHandler(this.TsbAddFileClick);
			// 
			// tsmiAddFolder
			// 
			this.tsmiAddFolder.Name = "tsmiAddFolder";
			resources.ApplyResources(this.tsmiAddFolder, "tsmiAddFolder");
			this.tsmiAddFolder.Click += new System.EventHandler(this.TsbAddFolderClick);
			// 
			// tsbUp
			// 
			this.tsbUp.Image = global::Polenter.ElvaVia.Properties.Resources.RenameBitmap;
			this.tsbUp.Margin = new System.Windows.Forms.Padding(20, 1, 0, 2);
			this.tsbUp.Name = "tsbUp";
			resources.ApplyResources(this.tsbUp, "tsbUp");
			this.tsbUp.Click += new System.EventHandler(this.TsbUpClick);
			// 
			// tsbDown
			// 
			this.tsbDown.Image = global::Polenter.ElvaVia.Properties.Resources.DeleteBitmap;
			this.tsbDown.Name = "tsbDown";
			resources.ApplyResources(this.tsbDown, "tsbDown");
			this.tsbDown.Click += new System.EventHandler(this.TsbDownClick);
			// 
			// favListView
			// 
			this.favListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnPath});
			this.favListView.ContextMenuStrip = this.favContextMenu;
			resources.ApplyResources(this.favListView, "favListView");
			this.favListView.FullRowSelect = true;
			this.favListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("favListView.Groups"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("favListView.Groups1")))});
			this.favListView.HideSelection = false;
			this.favListView.LabelEdit = true;
			this.favListView.Name = "favListView";
			this.favListView.SmallImageList = this.imageListFavor;
			this.favListView.UseCompatibleStateImageBehavior = false;
			this.favListView.View = System.Windows.Forms.View.Details;
			// 
			// columnName
			// 
			resources.ApplyResources(this.columnName, "columnName");
			// 
			// columnPath
			// 
			resources.ApplyResources(this.columnPath, "columnPath");
			// 
			// favContextMenu
			// 
			this.favContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddFile,
            this.tsbAddFolder,
            this.tsbUp2,
            this.tsbDown2});
			this.favContextMenu.Name = "favContextMenu";
			resources.ApplyResources(this.favContextMenu, "favContextMenu");
			// 
			// tsbAddFile
			// 
			this.tsbAddFile.Name = "tsbAddFile";
			resources.ApplyResources(this.tsbAddFile, "tsbAddFile");
			this.tsbAddFile.Click += new System.EventHandler(this.TsbAddFileClick);
			// 
			// tsbAddFolder
			// 
			this.tsbAddFolder.Name = "tsbAddFolder";
			resources.ApplyResources(this.tsbAddFolder, "tsbAddFolder");
			this.tsbAddFolder.Click += new System.EventHandler(this.TsbAddFolderClick);
			// 
			// tsbUp2
			// 
			this.tsbUp2.Name = "tsbUp2";
			resources.ApplyResources(this.tsbUp2, "tsbUp2");
			this.tsbUp2.Click += new System.EventHandler(this.TsbUpClick);
			// 
			// tsbDown2
			// 
			this.tsbDown2.Name = "tsbDown2";
			resources.ApplyResources(this.tsbDown2, "tsbDown2");
			this.tsbDown2.Click += new System.EventHandler(this.TsbDownClick);
			// 
			// imageListFavor
			// 
			this.imageListFavor.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFavor.ImageStream")));
			this.imageListFavor.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListFavor.Images.SetKeyName(0, "HtmlHS.png");
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnClose);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
			// 
			// OrganizeFavoritesForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.favListView);
			this.Controls.Add(this.favToolStrip);
			this.Controls.Add(this.favMenuStrip);
			this.Controls.Add(this.panel1);
			this.MainMenuStrip = this.favMenuStrip;
			this.MinimizeBox = false;
			this.Name = "OrganizeFavoritesForm";
			this.Load += new System.EventHandler(this.FavorForm_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FavorFormClosed);
			this.Resize += new System.EventHandler(this.FavorFormResize);
			this.favMenuStrip.ResumeLayout(false);
			this.favMenuStrip.PerformLayout();
			this.favToolStrip.ResumeLayout(false);
			this.favToolStrip.PerformLayout();
			this.favContextMenu.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
