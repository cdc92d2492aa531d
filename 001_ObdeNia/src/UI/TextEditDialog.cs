/*
 * Lets the user edit a multi-line text in a modal dialog, with a toolbar drop-down that inserts °,
 * ² or ³ at the caret unless ReadOnly is set. The text passed in is copied into the box. OK stores
 * the box text in EditedText and closes with DialogResult.OK. Cancel closes through CancelButton
 * and leaves EditedText untouched.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObdeNia.UI
{
  public class TextEditDialog : Form
  {
    public string EditedText;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripDropDownButton tlbSymbol;
    private System.Windows.Forms.TextBox textEdit;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOK;
    private System.ComponentModel.IContainer components = null;

    public TextEditDialog(string edtext)
    {
      InitializeComponent();
      this.LocalizeMe();
      // String.Copy throws ArgumentNullException on null, so edtext must not be null.
      this.textEdit.Text = String.Copy(edtext);
    }

    private void LocalizeMe()
    {
      Loc.LocalizeForm(this);
      this.tlbSymbol.Text = Loc.W(this.tlbSymbol.Text);

      this.tlbSymbol.DropDownItems.Clear();
      string txt;
      ToolStripMenuItem op;

      txt = Loc.W("txtDegree");
      // The localized name is padded to 20 characters so the symbols line up in a column. Tag 0, 1
      // or 2 tells menuSymbolItemClick which symbol to insert.
      op = new ToolStripMenuItem(txt.PadRight(20, ' ') + "°", null, new System.EventHandler(this.menuSymbolItemClick));
      op.Tag = 0;
      this.tlbSymbol.DropDownItems.Add(op);

      txt = Loc.W("txtSquared");
      op = new ToolStripMenuItem(txt.PadRight(20, ' ') + "²", null, new System.EventHandler(this.menuSymbolItemClick));
      op.Tag = 1;
      this.tlbSymbol.DropDownItems.Add(op);

      txt = Loc.W("txtCubed");
      op = new ToolStripMenuItem(txt.PadRight(20, ' ') + "³", null, new System.EventHandler(this.menuSymbolItemClick));
      op.Tag = 2;
      this.tlbSymbol.DropDownItems.Add(op);
    }

    private void menuSymbolItemClick(object sender, System.EventArgs e)
    {
      ToolStripMenuItem op = (ToolStripMenuItem)sender;
      if ((int)op.Tag == 0) InsertToCarret("°");
      if ((int)op.Tag == 1) InsertToCarret("²");
      if ((int)op.Tag == 2) InsertToCarret("³");
    }

    /// <summary>
    /// Inserts at SelectionStart without replacing any selection. With "25C", caret 2 and "°", the
    /// text becomes "25°C". Replacing Text loses the caret, so it is set again just after the
    /// inserted symbol, at 3.
    /// </summary>
    private void InsertToCarret(string what)
    {
      if (!ReadOnly)
      {
        int pos = this.textEdit.SelectionStart;
        this.textEdit.Text = this.textEdit.Text.Insert(pos, what);
        this.textEdit.SelectionStart = pos + what.Length;
      }
    }

    void BtnOKClick(object sender, EventArgs e)
    {
      // EditedText is assigned only here, and setting DialogResult closes the modal dialog.
      EditedText = this.textEdit.Text;
      DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    private bool readOnly = false;

    public bool ReadOnly
    {
      get { return readOnly; }
      // The flag is kept here as well as on textEdit, because InsertToCarret checks it to block
      // symbol inserts.
      set { readOnly = value; this.textEdit.ReadOnly = readOnly; }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Forms Designer generated code

    private void InitializeComponent()
    {
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.tlbSymbol = new System.Windows.Forms.ToolStripDropDownButton();
      this.textEdit = new System.Windows.Forms.TextBox();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.toolStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip1
      // 
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.tlbSymbol});
      this.toolStrip1.Location = new System.Drawing.Point(0, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.Size = new System.Drawing.Size(344, 27);
      this.toolStrip1.TabIndex = 0;
      this.toolStrip1.Text = "toolStrip1";
      // 
      // tlbSymbol
      // 
      this.tlbSymbol.Image = Resources.Symbols;
      this.tlbSymbol.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tlbSymbol.Name = "tlbSymbol";
      this.tlbSymbol.Size = new System.Drawing.Size(105, 24);
      this.tlbSymbol.Text = "txtSymbol";
      // 
      // textEdit
      // 
      this.textEdit.Dock = System.Windows.Forms.DockStyle.Top;
      this.textEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.textEdit.Location = new System.Drawing.Point(0, 27);
      this.textEdit.Multiline = true;
      this.textEdit.Name = "textEdit";
      this.textEdit.Size = new System.Drawing.Size(344, 152);
      this.textEdit.TabIndex = 1;
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(257, 185);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 2;
      this.btnCancel.Text = "btnCancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(176, 185);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 3;
      this.btnOK.Text = "btnOK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.BtnOKClick);
      // 
      // TextEditDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(344, 213);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.textEdit);
      this.Controls.Add(this.toolStrip1);
      this.MinimizeBox = false;
      this.Name = "TextEditDialog";
      this.ShowInTaskbar = false;
      this.Text = "TextEditDialog";
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
