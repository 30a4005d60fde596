using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The map viewer and the settings both work in the working directory.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace E_Bible.Tests
{
	public class MapViewerTests
	{
		[Fact]
		public void StepsThroughTheMapsAndTurnsThemPlacedBySize()
		{
			string dir = Folders.New();
			Directory.CreateDirectory(Path.Combine(dir, "Maps"));
			// Map 1 is larger than the form; the others are small and not square.
			for(int i = 1; i <= 8; i++)
			{
				using(Bitmap map = i == 1 ? new Bitmap(1200, 1000) : new Bitmap(100 + 10 * i, 60 + i))
				{
					map.Save(Path.Combine(dir, "Maps/map" + i + ".jpg"), ImageFormat.Jpeg);
				}
			}
			string old = Environment.CurrentDirectory;
			Environment.CurrentDirectory = dir;
			try
			{
				using(Form form = new mpsAbrahaminzinna())
				{
					form.Show();
					PictureBox box = (PictureBox)form.Controls["pictureBox1"];
					MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
					Action<string> click = name => onClick.Invoke(form.Controls[name], new object[] { EventArgs.Empty });
					Action<int, int> centred = (width, height) =>
					{
						Assert.Equal(new Size(width, height), box.Image.Size);
						Assert.Equal(new Rectangle((form.Width - width) / 2, (form.Height - 75 - height) / 2, width, height), box.Bounds);
					};

					Action large = () =>
					{
						Assert.Equal(new Size(1200, 1000), box.Image.Size);
						Assert.Equal(new Rectangle(0, 0, form.Width, form.Height - 10), box.Bounds);
					};

					large();
					click("btnPreviousPicture");
					centred(180, 68);
					click("btnNextPicture");
					large();
					click("btnNextPicture");
					// Drawn first, as on screen: libgdiplus may fail on turning a drawn JPEG in place.
					Application.DoEvents();
					click("btnRotateRight");
					centred(62, 120);
					click("btnRotateLeft");
					centred(120, 62);
				}
			}
			finally
			{
				Environment.CurrentDirectory = old;
			}
		}
	}
}
