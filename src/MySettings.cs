using System;
using System.IO;
using System.Windows.Forms;
using System.Text;

namespace E_Bible
{
	public class MySettings
	{
		int fontsize;
		string fontname = "";
		Boolean filefound;
		const String FILE_NAME = "user.ebh";
		/// <summary>
		/// Static, so every instance shares the last lines read or written.
		/// </summary>
		static String[] user_settings_array;

		#region constructor
		public MySettings()
		{
			if(!File.Exists(FILE_NAME))
			{
				this.CreateNew();
			}
			else
			{
				filefound = true;
			}
			this.ReadSettings();
		}
		#endregion

		/// <summary>
		/// Any failure, such as a short line array or a size that int.Parse rejects, is swallowed.
		/// fontname and fontsize then stay as they were, which on a first read is "" and 0.
		/// </summary>
		public void ReadSettings()
		{
			try
			{
				if(FILEExists == true)
				{
					using(StreamReader sr = new StreamReader(FILE_NAME,System.Text.Encoding.Unicode))
					{
						String line;
						while((line = sr.ReadLine()) != null)
						{
							Byte[] bytes = new
							System.Text.UnicodeEncoding().GetBytes(line);
							Byte[] decryptedBytes = new Byte[bytes.Length];
							for(int i = 0; i < bytes.Length; i++)
							{
								decryptedBytes[i]=(Byte)(bytes[i]/2);
							}
							string file_contents = new System.Text.UnicodeEncoding().GetString(decryptedBytes);
							// Assigned on each pass, so the fields below come from the last line
							// read.
							MySettings.user_settings_array = file_contents.Split('\n');
						}
					}
					fontname = MySettings.user_settings_array[1];
					// The default text splits into {"DEFAULT SETTINGS", "Arial", "27"}, giving
					// fontname Arial and fontsize 27.
					fontsize = int.Parse(MySettings.user_settings_array[2]);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Sets the shared array but not fontname or fontsize; the constructor's ReadSettings call
		/// fills those from the file just written.
		/// </summary>
		private void CreateNew()
		{
			try
			{
				using(FileStream fs = File.Create(FILE_NAME))
				{
					String user_settings_array_str = "DEFAULT SETTINGS\nArial\n27";
					MySettings.user_settings_array = user_settings_array_str.Split('\n');
					Byte[] bytes = new
						System.Text.UnicodeEncoding().GetBytes(user_settings_array_str);
					Byte[] encryptedBytes = new Byte[bytes.Length];
					for(int i = 0; i < bytes.Length; i++)
					{
						encryptedBytes[i]=(Byte)(bytes[i]*2);
					}
					fs.Write(encryptedBytes, 0, encryptedBytes.Length);
				}
				filefound = true;
			}
			catch
			{
				filefound = false;
			}
		}

		private void CreateNew(int fontsize, string sFont0)
		{
			try
			{
				using(FileStream fs = File.Create(FILE_NAME))
				{
					// The font name and the int are appended as text, so Arial and 30 give
					// "DEFAULT SETTINGS\nArial\n30".
					String user_settings_array_str = "DEFAULT SETTINGS" + '\n' + sFont0 + '\n' + fontsize;
					MySettings.user_settings_array = user_settings_array_str.Split('\n');
					Byte[] bytes = new
						System.Text.UnicodeEncoding().GetBytes(user_settings_array_str);
					Byte[] encryptedBytes = new Byte[bytes.Length];
					for(int i = 0; i < bytes.Length; i++)
					{
						encryptedBytes[i]=(Byte)(bytes[i]*2);
					}
					fs.Write(encryptedBytes, 0, encryptedBytes.Length);
				}
				filefound = true;
			}
			catch
			{
				filefound = false;
			}
		}

		/// <summary>
		/// The fields are updated before writing, so they hold the new values even when writing
		/// fails.
		/// </summary>
		public void SaveNewSettings(int fontsize, string sFont0)
		{
			try
			{
				if(File.Exists(FILE_NAME))
				{
					File.Delete(FILE_NAME);
				}
				fontname = sFont0;
				this.fontsize = fontsize;
				// CreateNew sets FILEExists, false when the file could not be written.
				this.CreateNew(fontsize, sFont0);
				return;
			}
			catch
			{
				this.FILEExists = false;
				return;
			}
		}

		public bool FILEExists
		{
			get
			{ 
				return filefound; 
			}
			set
			{
				filefound = value;
			}
		}

		/// <summary>
		/// Both setters change only memory; the file changes only through SaveNewSettings.
		/// </summary>
		public string FONTName
		{
			get
			{ 
				return fontname; 
			}
			set
			{
				fontname = value;
			}
		}

		public int FONTSize
		{
			get
			{ 
				return fontsize; 
			}
			set
			{
				fontsize = value;
			}
		}
	}
}
