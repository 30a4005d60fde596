/*
 * Builds an RTF document from a header, a body and a closing footer. Text entering the body
 * through encodeRTF has certain RTF control words turned into caret markers. The RTF property
 * turns these back through decodeToRTF, where superscript markers also gain italics, color 1 and a
 * smaller size derived from fs. AppendNewLine starts a hanging-indent paragraph and marks the line
 * in bold color 3 when MyFavorites finds it stored. AppendReference adds an already decoded
 * reference line to the body.
 */
using System;
using System.Windows.Forms;

namespace E_Bible
{
	public class MyRichTextBox
	{
		string header;
		string body;
		string footer;
		string rtf;
		string reference;
		/// <summary>
		/// Font size in RTF half-points, the unit of \fs; superscripts use fs-3 in the body and
		/// fs-8 in references.
		/// </summary>
		int fs;
		/// <summary>
		/// Size, in the same unit, of the reference lines built by decodeRef.
		/// </summary>
		int rs = 25;
		String ABS_APP_PATH;
		string font0 = "Trebuchet MS";

		#region costructor
		/// <summary>
		/// Only this constructor sets fs and the path that AppendNewLine hands to MyFavorites.
		/// </summary>
		public MyRichTextBox(string str, int nFontsize, string sFont0)
		{
			fs = nFontsize;
			font0 = sFont0;
			ABS_APP_PATH = str;
			header = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fnil\fcharset0 Calibri;}}\viewkind4\uc1\pard\sa200\sl276\slmult1\lang9\f0\fs22";
			footer = @"\par}";
			body = "";
			reference = "";
			rtf = header + body + reference + footer;
		}
		
		public MyRichTextBox()
		{
			// fs keeps its default 0 in this constructor, so the header ends with \fs0; the color
			// table defines the colors that \cf1, \cf2 and \cf3 select below.
			header = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fnil\fcharset0 NewCenturySchlbk-Normal;}{\f1\fswiss\fcharset0 rk;}}" +
				@"{\colortbl ;\red255\green0\blue0;\red100\green350\blue0;\red0\green150\blue0;}" +
				@"\viewkind4\uc1\pard\fi-2160\li2160\tx2160\f0\fs" + fs.ToString();
			footer = @"\par}";
			body = "";
			reference = "";
			rtf = header + body + reference + footer;
		}
		#endregion

		#region Property
		public string Header
		{
			get
			{
				return header;
			}
			// The setter discards the value, so the header stays as a constructor built it.
			set
			{
			}
		}

		public string Body
		{
			get
			{
				return body;
			}
			set
			{
				body = encodeRTF(value);
			}
		}

		public string Footer
		{
			get
			{
				return footer;
			}
			set
			{
			}
		}

		public string Reference
		{
			get
			{
				return decodeToRTF(reference);
			}
			set
			{
				reference = encodeRTF(value);
			}
		}

		public string RTF
		{
			get
			{
				// Only the body is decoded here, and the reference field is not part of the
				// result; references reach the output through AppendReference.
				return header + decodeToRTF(body) + footer;
			}
		}

		#endregion

		#region decoder
		public string decodeToRTF(string enc)
		{
			return decodeApostrophe(enc
				.Replace(@"^up4",@"\i\up4\cf1\fs" + (fs-3).ToString())
				.Replace(@"^up5",@"\i\up5\cf1\fs" + (fs-3).ToString())
				.Replace(@"^up3",@"\i\up3\cf1\fs" + (fs-3).ToString())
				.Replace(@"^up2",@"\i\up2\cf1\fs" + (fs-3).ToString())
				.Replace(@"^up1",@"\i\up1\cf1\fs" + (fs-3).ToString())
				.Replace(@"^up0",@"\i0\up0\cf0\fs" + fs.ToString() + @" ")
				.Replace(@"^f1",@"\f1")
				.Replace(@"t^f0",@"\f1t\f0")
				.Replace(@"^f0",@"\f0")
				.Replace(@"^'e0",@"\'e0")
				.Replace(@"^'e1",@"\'e1")
				.Replace(@"^'e2",@"\'e2")
				.Replace(@"^'e3",@"\'e3")
				.Replace(@"^'e4",@"\'e4")
				.Replace(@"^'e8",@"\'e8")
				.Replace(@"^'ea",@"\'ea")
				.Replace(@"^'ee",@"\'ee")
				.Replace(@"^'fb",@"\'fb")
				.Replace(@"^'f9",@"\'f9")
				.Replace(@"^'f0",@"\'f0")
				.Replace(@"^'f1",@"\'f1")
				.Replace(@"^'f2",@"\'f2")
				.Replace(@"^'f3",@"\'f3")
			);
		}

		/// <summary>
		/// Wraps the text as a new italic line at size rs, then maps markers using sizes from fs-8.
		/// Only ^up0, ^up2, ^up4 and ^up5 are mapped, and ^up0 switches to color 2, font 0 and size
		/// rs.
		/// </summary>
		public string decodeRef(string reference)
		{
			reference = @"\line\i \fs" + rs.ToString() + " " + reference + @"\i0\cf0";

			return decodeApostrophe(reference
				.Replace(@"^up4",@"\up4\cf1\fs" + (fs-8).ToString())
				.Replace(@"^up5",@"\up5\cf1\fs" + (fs-8).ToString())
				.Replace(@"^up2",@"\up2\cf1\fs" + (fs-8).ToString())
				.Replace(@"^up0",@"\up0\cf2\f0\fs" + rs.ToString() + " ")
				.Replace(@"^f1",@"\f1")
				.Replace(@"t^f0",@"\f1t\f0")
				.Replace(@"^f0",@"\f0")
				.Replace(@"^'e0",@"\'e0")
				.Replace(@"^'e1",@"\'e1")
				.Replace(@"^'e2",@"\'e2")
				.Replace(@"^'e3",@"\'e3")
				.Replace(@"^'e4",@"\'e4")
				.Replace(@"^'e8",@"\'e8")
				.Replace(@"^'ea",@"\'ea")
				.Replace(@"^'ee",@"\'ee")
				.Replace(@"^'fb",@"\'fb")
				.Replace(@"^'f9",@"\'f9")
				.Replace(@"^'f0",@"\'f0")
				.Replace(@"^'f1",@"\'f1")
				.Replace(@"^'f2",@"\'f2")
				.Replace(@"^'f3",@"\'f3")
			);
		}

		/// <summary>
		/// Every backtick becomes an apostrophe, after all the marker replacements have run.
		/// </summary>
		public string decodeApostrophe(string enc)
		{
			return enc.Replace("`", "'");
		}
		#endregion
		#region encoder
		/// <summary>
		/// Caret markers keep these control words apart from other backslash text until decodeToRTF
		/// runs. "t \f0" with a space collapses to the same t^f0 as "t\f0".
		/// </summary>
		public string encodeRTF(string str)
		{
			return str
				.Replace(@"\up5",@"^up5")
				.Replace(@"\up4",@"^up4")
				.Replace(@"\up3",@"^up3")
				.Replace(@"\up2",@"^up2")
				.Replace(@"\up1",@"^up1")
				.Replace(@"\up0",@"^up0")
				.Replace(@"t\f0", @"t^f0")
				.Replace(@"t \f0", @"t^f0")
				.Replace(@"\'e0",@"^'e0")
				.Replace(@"\'e1",@"^'e1")
				.Replace(@"\'e2",@"^'e2")
				.Replace(@"\'e3",@"^'e3")
				.Replace(@"\'e4",@"^'e4")
				.Replace(@"\'e8",@"^'e8")
				.Replace(@"\'ea",@"^'ea")
				.Replace(@"\'ee",@"^'ee")
				.Replace(@"\'fb",@"^'fb")
				.Replace(@"\'f9",@"^'f9")
				.Replace(@"\'f0",@"^'f0")
				.Replace(@"\'f1",@"^'f1")
				.Replace(@"\'f2",@"^'f2")
				.Replace(@"\'f3",@"^'f3");
		}
		#endregion

		public void AppendBody(string str)
		{
			body = body + " " + encodeRTF(str);
		}

		public void AppendBodyEasy(string str)
		{
			// Unlike AppendBody, adds str without encoding, so any caret marker already in it is
			// still decoded by RTF.
			body = body + " " + str;
		}

		public void CloseLine()
		{
			// The backslashes are doubled because this is not a verbatim string, so RTF receives
			// \line\par.
			body += "\\line\\par";
		}

		/// <summary>
		/// Opens a paragraph with a 2160-twip hanging indent and a tab stop at the same place, so
		/// the marker and str hang left of the text that follows the tab. A new MyFavorites reads
		/// the file on every call.
		/// </summary>
		public void AppendNewLine(string str)
		{
			MyFavorites f = new MyFavorites(ABS_APP_PATH);
			body = body + @"\viewkind4\uc1\pard\fi-2160\li2160\tx2160\f0\fs" + fs.ToString();
				// A match against any stored name or verse line, after trimming, draws the marker
				// in bold color 3; otherwise the marker is plain.
				if(f.IsFavoriteAlreadyAdded(str) == true)
				{
					body = body + @"\cf3\b »\b0 \cf0 " + str + "  \\fs" + fs.ToString() +  @" \tab";
				}
				else
				{
					body = body + "»" + str + "  \\fs" + fs.ToString() +  @" \tab";
				}
		}
		
		public void AppendReference(string str)
		{
			// Appended already decoded, unlike AppendBody; RTF's decode pass then changes only
			// markers that decodeRef leaves in place.
			body += decodeRef(str);
		}
	}
}
