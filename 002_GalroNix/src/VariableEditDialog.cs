using System.Windows.Forms;
using ObdeNia;

namespace GalroNix
{
	/// <summary>
	/// Edits one whole number; caption names it.
	/// </summary>
	public partial class VariableEditDialog : Form
	{
		public VariableEditDialog(string caption, int value)
		{
			InitializeComponent();
			Loc.LocalizeForm(this);
			lblCaption.Text = caption;
			editValue.Value = value;
		}

		public int ChangedValue
		{
			get { return (int)editValue.Value; }
		}
	}
}
