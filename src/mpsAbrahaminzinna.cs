/*
 * A fixed-size dialog that shows the map images Maps/map1.jpg to Maps/map8.jpg one at a time, with
 * paths resolved against the current directory. Load starts at map 1, Next and Previous step
 * through the eight with wrap-around, and the rotate buttons turn the displayed image a quarter
 * turn. Each new or turned image goes through ShowPicture, which fits the picture box to the form
 * and disposes the image it replaces. The map index is static, so all open instances share it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VistaButtonTest;

namespace E_Bible
{
	public class mpsAbrahaminzinna : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.ComponentModel.IContainer components;
		private VistaButton btnNextPicture;
		private VistaButton btnPreviousPicture;
		private VistaButton btnRotateRight;
		private VistaButton btnRotateLeft;
		private Panel panel1;
		/// <summary>
		/// Runs from 1 to 8; Load resets it to 1 each time the form opens.
		/// </summary>
		private static int currentmap;

		public mpsAbrahaminzinna()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// The picture box does not dispose its Image, so the last map is released here.
				if (pictureBox1.Image != null)
				{
					pictureBox1.Image.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(mpsAbrahaminzinna));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.btnNextPicture = new VistaButtonTest.VistaButton();
			this.btnPreviousPicture = new VistaButtonTest.VistaButton();
			this.btnRotateRight = new VistaButtonTest.VistaButton();
			this.btnRotateLeft = new VistaButtonTest.VistaButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Location = new System.Drawing.Point(4, 6);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(667, 602);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// btnNextPicture
			// 
			this.btnNextPicture.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.btnNextPicture.BackColor = System.Drawing.Color.Transparent;
			this.btnNextPicture.ButtonColor = System.Drawing.Color.Brown;
			this.btnNextPicture.ButtonText = "Next";
			this.btnNextPicture.CornerRadius = 0;
			this.btnNextPicture.Location = new System.Drawing.Point(440, 660);
			this.btnNextPicture.Name = "btnNextPicture";
			this.btnNextPicture.ON = 0;
			this.btnNextPicture.Size = new System.Drawing.Size(96, 32);
			this.btnNextPicture.TabIndex = 2;
			this.btnNextPicture.Click += new System.EventHandler(this.btnNextPicture_Click);
			// 
			// btnPreviousPicture
			// 
			this.btnPreviousPicture.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.btnPreviousPicture.BackColor = System.Drawing.Color.Transparent;
			this.btnPreviousPicture.ButtonColor = System.Drawing.Color.Brown;
			this.btnPreviousPicture.ButtonText = "Previous";
			this.btnPreviousPicture.CornerRadius = 0;
			this.btnPreviousPicture.Location = new System.Drawing.Point(144, 660);
			this.btnPreviousPicture.Name = "btnPreviousPicture";
			this.btnPreviousPicture.ON = 0;
			this.btnPreviousPicture.Size = new System.Drawing.Size(96, 32);
			this.btnPreviousPicture.TabIndex = 3;
			this.btnPreviousPicture.Click += new System.EventHandler(this.btnPreviousPicture_Click);
			// 
			// btnRotateRight
			// 
			this.btnRotateRight.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.btnRotateRight.BackColor = System.Drawing.Color.Transparent;
			this.btnRotateRight.ButtonColor = System.Drawing.Color.Brown;
			this.btnRotateRight.ButtonText = "Rotate Right";
			this.btnRotateRight.CornerRadius = 0;
			this.btnRotateRight.Location = new System.Drawing.Point(344, 660);
			this.btnRotateRight.Name = "btnRotateRight";
			this.btnRotateRight.ON = 0;
			this.btnRotateRight.Size = new System.Drawing.Size(96, 32);
			this.btnRotateRight.TabIndex = 4;
			this.btnRotateRight.Click += new System.EventHandler(this.btnRotateRight_Click);
			// 
			// btnRotateLeft
			// 
			this.btnRotateLeft.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.btnRotateLeft.BackColor = System.Drawing.Color.Transparent;
			this.btnRotateLeft.ButtonColor = System.Drawing.Color.Brown;
			this.btnRotateLeft.ButtonText = "Rotate Left";
			this.btnRotateLeft.CornerRadius = 0;
			this.btnRotateLeft.Location = new System.Drawing.Point(240, 660);
			this.btnRotateLeft.Name = "btnRotateLeft";
			this.btnRotateLeft.ON = 0;
			this.btnRotateLeft.Size = new System.Drawing.Size(96, 32);
			this.btnRotateLeft.TabIndex = 5;
			this.btnRotateLeft.Click += new System.EventHandler(this.btnRotateLeft_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.InactiveCaption;
			this.panel1.Location = new System.Drawing.Point(26, 657);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(615, 39);
			this.panel1.TabIndex = 6;
			// 
			// mpsAbrahaminzinna
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(674, 703);
			this.Controls.Add(this.btnRotateLeft);
			this.Controls.Add(this.btnRotateRight);
			this.Controls.Add(this.btnPreviousPicture);
			this.Controls.Add(this.btnNextPicture);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "mpsAbrahaminzinna";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Map";
			this.Load += new System.EventHandler(this.mpsAbrahaminzinna_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void mpsAbrahaminzinna_Load(object sender, System.EventArgs e)
		{
			// If the first map fails to load, for example because the file is missing, a message
			// is shown and the picture box stays empty.
			currentmap = 1;			
			try
			{
				System.Drawing.Image img = System.Drawing.Image.FromFile("Maps/map" + currentmap.ToString() + ".jpg");
				this.ShowPicture(img);
			}
			catch
			{
				MessageBox.Show("Bouina a umleiin map hi suklang thei lo a nih. A map hi a um naw khawm ni mei a tih.\nhttp://www.bible-help.example ah indawn la thangpui thei tu ding che um ngei an tih");
			}
		}

		private void btnNextPicture_Click(object sender, System.EventArgs e)
		{
			// Next from 8 wraps to 1. The index moves before loading, so after a failed load the
			// next click continues from the failed number.
			if(currentmap < 8)
			{
				currentmap = currentmap + 1;
			}
			else
			{
				currentmap = 1;
			}
			try
			{
				System.Drawing.Image img = System.Drawing.Image.FromFile("Maps/map" + currentmap.ToString() + ".jpg");
				this.ShowPicture(img);
			}
			catch
			{
				MessageBox.Show("Bouina a umleiin map hi suklang thei lo a nih. A map hi a um naw khawm ni mei a tih.\nhttp://www.bible-help.example ah indawn la thangpui thei tu ding che um ngei an tih");
			}
		}

		private void btnPreviousPicture_Click(object sender, System.EventArgs e)
		{
			// Previous from 1 wraps to 8.
			if(currentmap > 1)
			{
				currentmap = currentmap - 1;
			}
			else
			{
				currentmap = 8;
			}
			try
			{
				System.Drawing.Image img = System.Drawing.Image.FromFile("Maps/map" + currentmap.ToString() + ".jpg");
				this.ShowPicture(img);
			}
			catch
			{
				MessageBox.Show("Bouina a umleiin map hi suklang thei lo a nih. A map hi a um naw khawm ni mei a tih.\nhttp://www.bible-help.example ah indawn la thangpui thei tu ding che um ngei an tih");
			}
		}

		/// <summary>
		/// An image wider than the form width less 5, or taller than its height less 10, fills the
		/// form from the top-left and is stretched. Smaller images keep their own size and are
		/// centred.
		/// </summary>
		public void ShowPicture(System.Drawing.Image img)
		{
			if(img.Width > this.Width-5 || img.Height > this.Height-10)
			{
				this.pictureBox1.Width = this.Width ;
				this.pictureBox1.Height = this.Height - 10;
				this.pictureBox1.Left = 0;
				this.pictureBox1.Top = 0;
				this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
			}
			else
			{
				this.pictureBox1.Width = img.Width;
				this.pictureBox1.Height = img.Height;
				// Integer division rounds an odd margin down.
				this.pictureBox1.Left = (this.Width - img.Width)/2;
				// The height is reduced by 75 before centring; for a form Height of 700 and an
				// image 500 high, Top is (700-75-500)/2 = 62.
				this.pictureBox1.Top = (this.Height - 75 - img.Height)/2;
			}
			// The map shown before, a file's image or a turned copy, is no longer used.
			System.Drawing.Image old = this.pictureBox1.Image;
			this.pictureBox1.Image = img;
			if(old != null && old != img)
			{
				old.Dispose();
			}
		}

		private void btnRotateRight_Click(object sender, System.EventArgs e)
		{
			System.Drawing.Image img = this.pictureBox1.Image;
			// Does nothing until a map is shown.
			if(img == null)
			{
				return;
			}
			// RotateFlip turns a copy of the displayed Image, since libgdiplus aborts on turning a
			// drawn 24-bit image in place. ShowPicture makes the copy the displayed Image, so turns
			// add up across clicks, and runs again because width and height swap.
			img = new System.Drawing.Bitmap(img);
			img.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
			this.ShowPicture(img);
		}

		private void btnRotateLeft_Click(object sender, System.EventArgs e)
		{
			System.Drawing.Image img = this.pictureBox1.Image;
			if(img == null)
			{
				return;
			}
			img = new System.Drawing.Bitmap(img);
			// Rotate270 turns the image a quarter turn counterclockwise, the reverse of the right
			// button.
			img.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
			this.ShowPicture(img);
		}
	}
}
