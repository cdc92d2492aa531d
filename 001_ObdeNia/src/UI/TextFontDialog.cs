/*
 * Lets the user edit a font that is passed in and returned as a string. The constructor turns that
 * string into a Font and a generic family through ToolFunc, then LoadFontToForm fills the family
 * combo, the size combo and the style check boxes from them. Every change to a combo or check box
 * invalidates pctTest, whose Paint handler draws a sample from the current control state. Only
 * BtnOKClick rebuilds a Font from the controls and writes FontString.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;

namespace ObdeNia.UI
{
	/// <summary>
	/// pro kobrí fonty
	/// </summary>
	public partial class TextFontDialog : Form
	{
		//zobrazovaný kobrí text font
		public string FontString;
		//zobrazovaný typický font
		private Font tFont = null;
		private GenericFontFamilies tFamily;
		private bool readOnly = false;
		
		public TextFontDialog(string kobfont)
		{
			InitializeComponent();
			LocalizeMe();
			// Both fields must be set before LoadFontToForm, which reads them.
			tFont=ToolFunc.FontStringToFont(kobfont);
			tFamily=ToolFunc.FontStringToFamily(kobfont);
			LoadFontToForm();
		}
		
		//převod popisků čudlosk
		private void LocalizeMe(){
			Loc.LocalizeForm(this);
			//převod textu českých panelů na každém lokalizovaném controlu
			foreach (object c in panel1.Controls)
				switch(c.GetType().Name){
					// Only CheckBox children of panel1 get their text passed through Loc.W; other
					// control types are left as they are.
					case "CheckBox":{CheckBox ch=((CheckBox)c);ch.Text=Loc.W(ch.Text);break;}
				}
		}
		//inicializace fontu na formu
		private void LoadFontToForm(){
			
			cmbFont.Items.Add(Loc.W("fntSansSerif"));
			cmbFont.Items.Add(Loc.W("fntSerif"));
			cmbFont.Items.Add(Loc.W("fntMonospace"));
			
			// A family other than these three leaves no item selected, and GetFontFamily and
			// BtnOKClick then fall back to SansSerif.
			if(tFamily == GenericFontFamilies.SansSerif)
				cmbFont.SelectedIndex=0;
			if(tFamily == GenericFontFamilies.Serif)
				cmbFont.SelectedIndex=1;
			if(tFamily == GenericFontFamilies.Monospace)
				cmbFont.SelectedIndex=2;
			// Fills sizes 6 through 72 inclusive, which is 67 items.
			for(int i=6;i<=72;i++)
				cmbSize.Items.Add(i);
			// The shown size is the font size divided by px_size_ratio and rounded; if the ratio
			// were 2, a Size of 12 would show as "6".
			cmbSize.Text=Math.Round(tFont.Size/ToolFunc.px_size_ratio).ToString();
			
			chkBold.Checked=tFont.Bold;
			chkItalic.Checked=tFont.Italic;
			chkUnderline.Checked=tFont.Underline;
			chkStrikeout.Checked=tFont.Strikeout;
			
			pctTest.Invalidate();
		}

		//stisk čudlíku OK - vyhodnotí se vybrané a vrací se kobrí font
		void BtnOKClick(object sender, EventArgs e)
		{
			GenericFontFamilies fam;
			// An index of -1 (nothing selected) takes the default branch, SansSerif.
			switch(cmbFont.SelectedIndex){
				case 1:fam=GenericFontFamilies.Serif;break;
				case 2:fam=GenericFontFamilies.Monospace;break;
				default:fam=GenericFontFamilies.SansSerif;break;
			}
			
			FontStyle fst=FontStyle.Regular;
			if(chkBold.Checked)			fst |= FontStyle.Bold;
			if(chkUnderline.Checked)	fst |= FontStyle.Underline;
			if(chkItalic.Checked)		fst |= FontStyle.Italic;
			if(chkStrikeout.Checked)	fst |= FontStyle.Strikeout;
			
			// The size is the number currently shown in cmbSize; float.Parse throws
			// FormatException if that text is not a number.
			tFont=new Font(new FontFamily(fam), float.Parse(cmbSize.Text), fst);
			// FontString is assigned only here, so it holds a result only after OK was clicked.
			FontString=ToolFunc.FontToFontString(tFont,fam);
		}

		//kreslení vzorku fontu
		void PctTestPaint(object sender, PaintEventArgs e)
		{
			Graphics g=e.Graphics;
			string test=Loc.W("lblCydevioFontTest");
			// Built from the current controls rather than from tFont, so the sample shows unsaved
			// changes.
			Font tf=new Font(new FontFamily(GetFontFamily()), float.Parse(cmbSize.Text), GetFontStyle());
			SizeF textsize = g.MeasureString(test, tf);
			Brush textbr=new SolidBrush(Color.Black);
			// Centers the text by using half the leftover space as the offset: a box 232 wide with
			// text 132 wide gives x = 50.
			g.DrawString(test, tf, textbr, (pctTest.Width-textsize.Width)/2, (pctTest.Height-textsize.Height)/2);
		}
		
		//získání stavu z form. prvků
		private FontStyle GetFontStyle(){
			FontStyle fst=FontStyle.Regular;
			if(chkBold.Checked)			fst |= FontStyle.Bold;
			if(chkItalic.Checked)		fst |= FontStyle.Italic;
			if(chkUnderline.Checked)	fst |= FontStyle.Underline;
			if(chkStrikeout.Checked)	fst |= FontStyle.Strikeout;
			return fst;
		}
		/// <summary>
		/// Uses the same index-to-family mapping as BtnOKClick.
		/// </summary>
		private GenericFontFamilies GetFontFamily(){
			if(cmbFont.SelectedIndex==1) return GenericFontFamilies.Serif;
			if(cmbFont.SelectedIndex==2) return GenericFontFamilies.Monospace;
			return GenericFontFamilies.SansSerif;
		}
		
		//form. prvky
		void CmbFontSelectedIndexChanged(object sender, EventArgs e){
			pctTest.Invalidate();
		}
		
		/// <summary>
		/// Shared by all four style check boxes.
		/// </summary>
		void ChkBoldCheckedChanged(object sender, EventArgs e){
			pctTest.Invalidate();
		}
		
		//zákaz psát do výběru fontů
		void CmbFontKeyPress(object sender, KeyPressEventArgs e){
			// Swallows every typed character, so the font and size combos change only by choosing
			// from their lists.
			e.Handled=true;
		}

		/// <summary>
		/// Only toggles Enabled on the editing controls; OK still builds FontString from their
		/// current values.
		/// </summary>
		public bool ReadOnly{
			get { return readOnly; }
			set { readOnly=value;
					cmbFont.Enabled=!readOnly;
					cmbSize.Enabled=!readOnly;
					chkBold.Enabled=!readOnly;
					chkItalic.Enabled=!readOnly;
					chkUnderline.Enabled=!readOnly;
					chkStrikeout.Enabled=!readOnly;
				}
		}
		
		
	}
}
