/*
 * Builds a fixed-size About dialog in code. A top-down flow panel stacks one label for each
 * VersionInfo text and then an OK button. The button is both the accept and the cancel button, so
 * Enter, Escape or a click all close the dialog with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZNetCS.ToSrtConverter.Service;

namespace ZNetCS.ToSrtConverter
{
	/// <summary>
	/// The About dialog: product name, version, description, copyright and web site.
	/// </summary>
	internal sealed class AboutForm : Form
	{
		public AboutForm()
		{
			var layout = new FlowLayoutPanel
			{
				Dock = DockStyle.Fill,
				FlowDirection = FlowDirection.TopDown,
				Padding = new Padding(12),
				WrapContents = false
			};

			// The texts are shown top to bottom in the order of this array.
			foreach (String text in new[]
			{
				VersionInfo.AssemblyProduct,
				VersionInfo.AssemblyVersion,
				VersionInfo.AssemblyDescription,
				VersionInfo.AssemblyCopyright,
				VersionInfo.AssemblyWebsite
			})
			{
				// A maximum height of 0 leaves the height unlimited. Long text therefore wraps at
				// 360 pixels and the label grows taller rather than wider than the 400-pixel
				// client area.
				layout.Controls.Add(new Label { AutoSize = true, MaximumSize = new Size(360, 0), Margin = new Padding(3, 3, 3, 6), Text = text });
			}

			var closeButton = new Button { DialogResult = DialogResult.OK, Text = "OK" };
			layout.Controls.Add(closeButton);

			// Because the button's DialogResult is OK, Escape also returns OK and not Cancel.
			this.AcceptButton = closeButton;
			this.CancelButton = closeButton;
			this.ClientSize = new Size(400, 220);
			this.Controls.Add(layout);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = VersionInfo.AssemblyProduct;
		}
	}
}
