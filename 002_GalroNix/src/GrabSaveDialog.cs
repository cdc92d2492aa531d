using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ObdeNia;
using ObdeNia.Solution;

namespace GalroNix
{
	/// <summary>
	/// Saves a grab under its name into Glob.GrabsPath and lists it in a category of
	/// Glob.GrabsConfFile, so the tool box offers it.
	/// </summary>
	public partial class GrabSaveDialog : Form
	{
		private ComponentsGrab _grab;
		private XmlDocument _grabsConf = new XmlDocument();

		public GrabSaveDialog(ComponentsGrab grab)
		{
			InitializeComponent();
			Loc.LocalizeForm(this);
			_grab = grab;
			_grabsConf.XmlResolver = null;
			_grabsConf.Load(Glob.GrabsConfFile);
			foreach (XmlNode category in _grabsConf.GetElementsByTagName("category"))
				comboCategory.Items.Add(ToolFunc.GetNodeAttribute(category, "title"));
			if (comboCategory.Items.Count > 0) comboCategory.SelectedIndex = 0;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string name = editGrabName.Text.Trim();
			if (name.Length == 0 || comboCategory.Text.Trim().Length == 0)
			{
				MessageBox.Show(Loc.W("errMsgMustBeSet"), Loc.W("txtWarning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			_grab.Name = name;
			_grab.Info = editGrabInfo.Text;
			string file = name + Glob.GrabExtension;
			_grab.SaveToFile(ComponentsGrab.GrabsPathFileName(file));

			// A new category title makes a new category; a file already listed is not listed twice.
			XmlElement category = (XmlElement)_grabsConf.SelectSingleNode("//category[@title=\"" + comboCategory.Text.Trim() + "\"]");
			if (category == null)
			{
				category = _grabsConf.CreateElement("category");
				category.SetAttribute("title", comboCategory.Text.Trim());
				_grabsConf.DocumentElement.AppendChild(category);
			}
			if (category.SelectSingleNode("file[text()=\"" + file + "\"]") == null)
				category.AppendChild(_grabsConf.CreateElement("file")).InnerText = file;
			_grabsConf.Save(Glob.GrabsConfFile);
			DialogResult = DialogResult.OK;
		}
	}
}
