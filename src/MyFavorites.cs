/*
 * Keeps a list of favourite entries in favorites.ebh under a given folder, stored as UTF-16 text
 * with every byte doubled on write and halved on read. CreateNew resets the file to a two-line
 * header. AddFavorites appends a name line and a verse line for each entry. The readers halve the
 * bytes back, split on newlines and drop the two header lines, which leaves names and verses
 * alternating; ReadFavoritesVerseOnly and IsFavoriteAlreadyAdded rely on that order.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;

namespace E_Bible
{
	public class MyFavorites
	{
		String FILE_PATH;
		String FILE_NAME;
		/// <summary>
		/// Set true by CreateNew or by AddFavorites finding the file; it is not checked against the
		/// disk again, and a failed CreateNew leaves it unchanged.
		/// </summary>
		bool fileexists = false;
		String errormessage = "";

		public MyFavorites(String str)
		{
			this.FILE_PATH = str;
			this.FILE_NAME = str + "/favorites.ebh";	
			errormessage = "";
		}

		/// <summary>
		/// Cast to int as return codes, so the order fixes the numbers: RequestFailure is 3 and
		/// NoError is 5.
		/// </summary>
		public enum ERRORSTRING
		{
			FileNotFound,FileCreateError,FileReadError,RequestFailure,AlreadeInList,NoError
		}

		public bool FileExists
		{
			get { 
				return fileexists; 
			}
		}

		public String GetError
		{
			get
			{
				return errormessage;
			}
		}

		/// <summary>
		/// Reading this property deletes and rewrites the file, losing every stored favourite, and
		/// yields CreateNew's success.
		/// </summary>
		public bool CreateNewFFile
		{
			get
			{
				return CreateNew();
			}
		}

		/// <summary>
		/// Counts lines after the header, not entries: each entry adds two lines, so one favourite
		/// splits into four parts and returns 2. With no file it returns 0.
		/// </summary>
		public int CountFavorites()
		{
			if(!File.Exists(FILE_NAME))
			{
				return 0;
			}

			string file_contents = "";
			using(StreamReader sr = new StreamReader(FILE_NAME,System.Text.Encoding.Unicode))
			{
				String line;
				// The decoded text replaces file_contents on each pass, so the split below uses
				// what the last line read decodes to.
				while((line = sr.ReadLine()) != null)
				{
					Byte[] bytes = new
					System.Text.UnicodeEncoding().GetBytes(line);
					Byte[] decryptedBytes = new Byte[bytes.Length];
					for(int i = 0; i < bytes.Length; i++)
					{
						// Halving undoes the doubling done on write; for example a stored 0x82
						// becomes 0x41.
						decryptedBytes[i]=(Byte)(bytes[i]/2);
					}
					file_contents = new System.Text.UnicodeEncoding().GetString(decryptedBytes);
				}
			}
			return file_contents.Split('\n').Length-2;
		}

		/// <summary>
		/// Deletes any existing file first, so on success the file holds only the header.
		/// </summary>
		private bool CreateNew()
		{
			try
			{
				if(File.Exists(FILE_NAME))
				{
					File.Delete(FILE_NAME);
				}
                using(FileStream fs = File.Create(FILE_NAME))
				{
					byte[] text = new
						UnicodeEncoding().GetBytes("FAVORITES\nHmar EBible");
					Byte[] encryptedBytes = new Byte[text.Length];
					for(int i = 0; i < text.Length; i++)
					{
						encryptedBytes[i]=(Byte)(text[i]*2);
					}
					fs.Write(encryptedBytes, 0, encryptedBytes.Length);
				}
				fileexists = true;
			}
			catch
			{
				errormessage = "Error while adding favorites";
				return false;
			}
			return true;
		}

		public void ReWriteFavorites(ListView lstFavorites)
		{
			// CreateNew empties the file first, so the list view becomes the whole new content, in
			// its own order.
			this.CreateNew();
			Int32 lstcount = lstFavorites.Items.Count;
			if(lstcount >= 1)
			{
				for(Int32 lstcounter = 0; lstcounter < lstcount ; lstcounter++)
				{
					// Each row needs a second subitem: it supplies the verse, while the row's own
					// text supplies the name.
					this.AddFavorites(lstFavorites.Items[lstcounter].SubItems[1].Text , lstFavorites.Items[lstcounter].Text);
				}
			}
		}

		/// <summary>
		/// Creates the file when missing, then appends "\n" + name + "\n" + verse, so each entry
		/// lands as two lines after the header.
		/// </summary>
		public int AddFavorites(String verse, String name)
		{
			if(!File.Exists(FILE_NAME))
			{
				if(!this.CreateNew())
				{
					return (int)MyFavorites.ERRORSTRING.RequestFailure;
				}
			}
			else
			{
				fileexists = true;
			}

			if(fileexists == true)
			{
				try
				{
					using(FileStream fs = new FileStream(FILE_NAME,FileMode.Append))
					{
						byte[] text = new
							UnicodeEncoding().GetBytes("\n" + name + "\n" + verse);
						Byte[] encryptedBytes = new Byte[text.Length];
						for(int i = 0; i < text.Length; i++)
						{
							encryptedBytes[i]=(Byte)(text[i]*2);
							fs.WriteByte(encryptedBytes[i]);
						}
					}
					return (int)MyFavorites.ERRORSTRING.NoError;
				}
				catch
				{
					errormessage = "A ziekna ding file um sien khawm, an ziek lut thei der dal..";
					return (int)MyFavorites.ERRORSTRING.RequestFailure;
				}
			}
			else
			{
				return (int)MyFavorites.ERRORSTRING.NoError;
			}
		}

		/// <summary>
		/// Compares against every line ReadFavorites returns, names as well as verses, after
		/// trimming both sides.
		/// </summary>
		public bool IsFavoriteAlreadyAdded(String verse)
		{
			foreach(String item in this.ReadFavorites())
			{
				if (item.Trim() == verse.Trim())
				{
					return true;
				}
			}
			return false;
		}

		public String[] ReadFavorites()
		{
			// Callers get {""} for a missing file or one holding only the header.
			String[] fav = {""};
			if(!File.Exists(FILE_NAME))
			{
				return fav;
			}
			string file_contents = "";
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
					file_contents = new System.Text.UnicodeEncoding().GetString(decryptedBytes);
				}
			}
			String[] returnarr = file_contents.Split('\n');
			Int32 returnarrcount = returnarr.Length;
			if(returnarrcount > 2)
			{
				returnarrcount = returnarrcount - 2;
				String[] strreturn = new String[returnarrcount];
				for(int favloop = 0; favloop < returnarrcount ; favloop++)
				{
					// Starting at index 2 skips the two header lines, so the result alternates
					// name, verse, name, verse.
					strreturn[favloop] = returnarr[favloop+2];
				}
				return strreturn;
			}
			else
			{
				return fav;
			}
		}

		/// <summary>
		/// Takes the odd positions from ReadFavorites, the verse lines, joins them with newlines
		/// and splits again. For example {n1, v1, n2, v2} gives {v1, v2}; with no entries the
		/// result is {""}.
		/// </summary>
		public String[] ReadFavoritesVerseOnly()
		{
			String[] fav = {""};
			String verse = "";
			int i;
			fav = this.ReadFavorites();
			
			if(fav.Length >= 1 && fav[0] != "")
			{
				for(i = 1; i < fav.Length ; i++)
				{
					if(i % 2 != 0)
					{
						if(i == 1)
						{
							verse = fav[i];
						}
						else
						{
							verse = verse + "\n" + fav[i];
						}
					}
				}
			}
			return verse.Split('\n');
		}

	}
}
