using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace E_Bible.Tests
{
	static class Folders
	{
		public static string New()
		{
			return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
		}
	}

	public class FavoritesTests
	{
		[Fact]
		public void AddedFavouritesAreReadCountedAndFound()
		{
			MyFavorites favorites = new MyFavorites(Folders.New());
			Assert.Equal((int)MyFavorites.ERRORSTRING.NoError, favorites.AddFavorites("Gen 1:1", "Creation"));
			Assert.Equal((int)MyFavorites.ERRORSTRING.NoError, favorites.AddFavorites("John 3:16", "Love"));

			Assert.Equal(new[] { "Creation", "Gen 1:1", "Love", "John 3:16" }, favorites.ReadFavorites());
			Assert.Equal(new[] { "Gen 1:1", "John 3:16" }, favorites.ReadFavoritesVerseOnly());
			Assert.Equal(4, favorites.CountFavorites());
			Assert.True(favorites.IsFavoriteAlreadyAdded("  John 3:16 "));
			Assert.False(favorites.IsFavoriteAlreadyAdded("Ruth 1:1"));
		}

		[Fact]
		public void NoFileReadsEmptyAndAnUnwritableFolderFails()
		{
			string dir = Folders.New();
			MyFavorites favorites = new MyFavorites(dir);
			Assert.Equal(new[] { "" }, favorites.ReadFavorites());
			Assert.Equal(0, favorites.CountFavorites());

			MyFavorites lost = new MyFavorites(Path.Combine(dir, "missing"));
			Assert.Equal((int)MyFavorites.ERRORSTRING.RequestFailure, lost.AddFavorites("Gen 1:1", "Creation"));
			Assert.Equal("Error while adding favorites", lost.GetError);
		}

		[Fact]
		public void ReWriteKeepsOnlyTheListAndCreateNewKeepsNone()
		{
			MyFavorites favorites = new MyFavorites(Folders.New());
			favorites.AddFavorites("Ruth 1:1", "Old");
			ListView list = new ListView();
			list.Items.Add("Creation").SubItems.Add("Gen 1:1");
			list.Items.Add("Love").SubItems.Add("John 3:16");

			favorites.ReWriteFavorites(list);
			Assert.Equal(new[] { "Creation", "Gen 1:1", "Love", "John 3:16" }, favorites.ReadFavorites());

			Assert.True(favorites.CreateNewFFile);
			Assert.Equal(new[] { "" }, favorites.ReadFavorites());
			Assert.Equal(0, favorites.CountFavorites());
		}
	}

	public class SettingsTests
	{
		[Fact]
		public void FirstUseGivesArial27AndSavedSettingsAreReadBack()
		{
			string old = Environment.CurrentDirectory;
			Environment.CurrentDirectory = Folders.New();
			try
			{
				MySettings first = new MySettings();
				Assert.Equal("Arial", first.FONTName);
				Assert.Equal(27, first.FONTSize);
				Assert.True(File.Exists("user.ebh"));

				first.SaveNewSettings(30, "Times New Roman");
				MySettings again = new MySettings();
				Assert.Equal("Times New Roman", again.FONTName);
				Assert.Equal(30, again.FONTSize);
			}
			finally
			{
				Environment.CurrentDirectory = old;
			}
		}
	}

	public class RichTextTests
	{
		[Fact]
		public void VersePageMarksFavouritesDecodesWordsAndLoads()
		{
			string dir = Folders.New();
			new MyFavorites(dir).AddFavorites("John 3:16", "Love");
			new MyFavorites(dir).AddFavorites("1 John 4:8", "God is love");
			MyRichTextBox page = new MyRichTextBox(dir, 27, "Arial");
			page.AppendNewLine("John 3:16");
			page.AppendBody(@"For God so loved\up4 a\up0 the world");
			page.CloseLine();
			page.AppendNewLine("John 3:17");
			page.AppendBody("For God sent not");
			page.AppendReference("Rom 5:8^up4 b^up0");
			page.CloseLine();
			page.AppendNewLine("1 John 4:8");
			page.AppendBody(@"God\up2 c\up0 is love");
			string rtf = page.RTF;

			Assert.StartsWith(page.Header, rtf);
			Assert.EndsWith(page.Footer, rtf);
			Assert.Contains(@"\fs27\cf3\b »\b0 \cf0 John 3:16  \fs27 \tab", rtf);
			Assert.Contains(@"\fs27»John 3:17  \fs27 \tab", rtf);
			Assert.Contains(@"loved\i\up4\cf1\fs24 a\i0\up0\cf0\fs27  the world\line\par", rtf);
			Assert.Contains(@"\line\i \fs25 Rom 5:8\up4\cf1\fs19 b\up0\cf2\f0\fs25 \i0\cf0", rtf);
			Assert.Contains(@"God\i\up2\cf1\fs24 c\i0\up0\cf0\fs27  is love", rtf);
			using(RichTextBox box = new RichTextBox())
			{
				box.Rtf = rtf;
				Assert.Contains("For God so loved", box.Text);
				Assert.Contains("For God sent not", box.Text);
				Assert.Contains("1 John 4:8", box.Text);
			}
		}
	}
}
