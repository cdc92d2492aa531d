using System.Windows.Forms;
using ObdeNia;

namespace GalroNix
{
	/// <summary>
	/// Shows the product name and the generator version.
	/// </summary>
	public partial class AboutDialog : Form
	{
		public AboutDialog()
		{
			InitializeComponent();
			Loc.LocalizeForm(this);
			lblProduct.Text = Application.ProductName;
			lblVersion.Text = Glob.GeneratorVersion;
		}
	}
}
