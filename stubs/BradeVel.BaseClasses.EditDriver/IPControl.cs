// Stand-in for the BradeVel editor's base classes: an IP address box.
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	public class IPControl : UserControl
	{
		private TextBox tbAddress = new TextBox();

		public IPControl()
		{
			tbAddress.Dock = DockStyle.Fill;
			tbAddress.KeyPress += delegate(object sender, KeyPressEventArgs e) { OnKeyPress(e); };
			Controls.Add(tbAddress);
		}

		/// <summary>The dotted address</summary>
		public override string Text
		{
			get { return tbAddress.Text; }
			set { tbAddress.Text = value; }
		}
	}
}
