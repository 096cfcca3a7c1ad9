/*
 * Maps attachment file names to MimeType categories by extension, maps categories back to
 * extension lists, and splits or describes MimeType values. MimeType is treated as flags:
 * GetValidExtentions and Ungroup test each known flag with a bitwise AND, so a combined value
 * yields the union of its parts. GetMimeType matches extensions case-insensitively and falls back
 * to CustomFile for unknown or missing ones. IsSingleType checks whether exactly one bit is set.
 */
using System.Collections.Generic;
using System.IO;

using Cyriren.Presentation.Elements;

namespace System
{
	internal static class AttachmentExtentionMethods
	{
		public static MimeType GetMimeType(this Attachment self)
		{
			if (self == null) throw new ArgumentNullException(nameof(self));

			// Path.GetExtension takes the text from the last dot, so "plan.v2.DWG" gives ".DWG". A
			// name without a dot gives an empty string, and a null name gives null, and both are
			// caught by the next check.
			var extention = Path.GetExtension(self.FileName);

			if (string.IsNullOrEmpty(extention)) return MimeType.CustomFile;

			// Lowered with the current culture before comparing, so ".PDF" matches ".pdf".
			extention = extention.ToLower();

			// Word-processing formats, including OpenDocument text and RTF, all map to
			// DocumentWord.
			if (extention == ".doc") return MimeType.DocumentWord;
			if (extention == ".docx") return MimeType.DocumentWord;
			if (extention == ".dot") return MimeType.DocumentWord;
			if (extention == ".dotx") return MimeType.DocumentWord;
			if (extention == ".docm") return MimeType.DocumentWord;
			if (extention == ".dotm") return MimeType.DocumentWord;
			if (extention == ".odt") return MimeType.DocumentWord;
			if (extention == ".rtf") return MimeType.DocumentWord;

			// Spreadsheet formats, including OpenDocument spreadsheets, map to DocumentExcel.
			if (extention == ".xls") return MimeType.DocumentExcel;
			if (extention == ".xlsx") return MimeType.DocumentExcel;
			if (extention == ".xlsm") return MimeType.DocumentExcel;
			if (extention == ".ods") return MimeType.DocumentExcel;

			if (extention == ".pdf") return MimeType.DocumentPDF;
			if (extention == ".djvu") return MimeType.DocumentDJVU;

			// Each image format has its own category; the two JPEG spellings and the two TIFF
			// spellings each share one.
			if (extention == ".bmp") return MimeType.ImageBMP;
			if (extention == ".png") return MimeType.ImagePNG;
			if (extention == ".jpg") return MimeType.ImageJPG;
			if (extention == ".jpeg") return MimeType.ImageJPG;
			if (extention == ".gif") return MimeType.ImageGIF;
			if (extention == ".tif") return MimeType.ImageTIFF;
			if (extention == ".tiff") return MimeType.ImageTIFF;

			// All CAD and drawing extensions share the single Drawing category.
			if (extention == ".cdw") return MimeType.Drawing;
			if (extention == ".cdt") return MimeType.Drawing;
			if (extention == ".frw") return MimeType.Drawing;
			if (extention == ".frt") return MimeType.Drawing;
			if (extention == ".kdw") return MimeType.Drawing;
			if (extention == ".kdt") return MimeType.Drawing;
			if (extention == ".spw") return MimeType.Drawing;
			if (extention == ".spt") return MimeType.Drawing;
			if (extention == ".a3d") return MimeType.Drawing;
			if (extention == ".t3d") return MimeType.Drawing;
			if (extention == ".m3d") return MimeType.Drawing;
			if (extention == ".m3t") return MimeType.Drawing;
			if (extention == ".s3t") return MimeType.Drawing;
			if (extention == ".dwg") return MimeType.Drawing;
			if (extention == ".dxf") return MimeType.Drawing;
			if (extention == ".igs") return MimeType.Drawing;
			if (extention == ".iges") return MimeType.Drawing;

			// Extensions not listed above are treated as a generic file.
			return MimeType.CustomFile;
		}

		public static List<string> GetValidExtentions(this MimeType self)
		{
			// Each block whose flag shares a bit with self appends its extensions, so a combined
			// value gives the concatenated lists in the order of these checks. A value with no
			// matching bits gives an empty list.
			var list = new List<string>();

			if ((self & MimeType.DocumentWord) > 0)
			{
				list.Add(".doc");
				list.Add(".docx");
				list.Add(".dot");
				list.Add(".dotx");
				list.Add(".docm");
				list.Add(".dotm");
				list.Add(".odt");
				list.Add(".rtf");
			}
			if ((self & MimeType.DocumentExcel) > 0)
			{
				list.Add(".xls");
				list.Add(".xlsx");
				list.Add(".xlsm");
				list.Add(".ods");
			}
			if ((self & MimeType.DocumentPDF) > 0)
			{
				list.Add(".pdf");
			}
			if ((self & MimeType.DocumentDJVU) > 0)
			{
				list.Add(".djvu");
			}

			if ((self & MimeType.ImageBMP) > 0)
			{
				list.Add(".bmp");
			}
			if ((self & MimeType.ImageJPG) > 0)
			{
				// ".jpeg" comes before ".jpg" here, the reverse of GetMimeType's order; both map
				// back to ImageJPG.
				list.Add(".jpeg");
				list.Add(".jpg");
			}
			if ((self & MimeType.ImagePNG) > 0)
			{
				list.Add(".png");
			}
			if ((self & MimeType.ImageGIF) > 0)
			{
				list.Add(".gif");
			}
			if ((self & MimeType.ImageTIFF) > 0)
			{
				list.Add(".tif");
				list.Add(".tiff");
			}

			if ((self & MimeType.Drawing) > 0)
			{
				list.Add(".cdw");
				list.Add(".cdt");
				list.Add(".frw");
				list.Add(".frt");
				list.Add(".kdw");
				list.Add(".kdt");
				list.Add(".spw");
				list.Add(".spt");
				list.Add(".a3d");
				list.Add(".t3d");
				list.Add(".m3d");
				list.Add(".m3t");
				list.Add(".s3t");
				list.Add(".dwg");
				list.Add(".dxf");
				list.Add(".igs");
				list.Add(".iges");
			}

			return list;
		}

		public static bool IsSingleType(this MimeType self)
		{
			// The value's binary digits have their zeros dropped, so exactly one 1 bit leaves a
			// single character. For example, 8 gives "1000", which becomes "1" and returns true,
			// while 6 gives "110", which becomes "11" and returns false. Zero gives "0", which
			// becomes empty and returns false.
			var bin = Convert.ToString((int) self, 2);

			bin = bin.Replace("0", "");

			return bin.Length == 1;
		}

		public static List<MimeType> Ungroup(this MimeType self)
		{
			// Each known flag that shares at least one bit with self is added, with group values
			// checked first and then individual types. The result can therefore hold both a group
			// and its members when their bits overlap.
			var list = new List<MimeType>();

			if ((self & MimeType.Any) > 0) list.Add(MimeType.Any);
			if ((self & MimeType.CustomFile) > 0) list.Add(MimeType.CustomFile);
			if ((self & MimeType.Document) > 0) list.Add(MimeType.Document);
			if ((self & MimeType.Image) > 0) list.Add(MimeType.Image);
			if ((self & MimeType.Drawing) > 0) list.Add(MimeType.Drawing);

			if ((self & MimeType.DocumentWord) > 0) list.Add(MimeType.DocumentWord);
			if ((self & MimeType.DocumentExcel) > 0) list.Add(MimeType.DocumentExcel);
			if ((self & MimeType.DocumentPDF) > 0) list.Add(MimeType.DocumentPDF);
			if ((self & MimeType.DocumentDJVU) > 0) list.Add(MimeType.DocumentDJVU);

			if ((self & MimeType.ImageBMP) > 0) list.Add(MimeType.ImageBMP);
			if ((self & MimeType.ImageJPG) > 0) list.Add(MimeType.ImageJPG);
			if ((self & MimeType.ImagePNG) > 0) list.Add(MimeType.ImagePNG);
			if ((self & MimeType.ImageTIFF) > 0) list.Add(MimeType.ImageTIFF);
			if ((self & MimeType.ImageGIF) > 0) list.Add(MimeType.ImageGIF);

			return list;
		}

		public static string GetDescription(this MimeType self)
		{
			// Only exact values get a specific Russian-language label, and any other value,
			// combinations included, falls through to the all-files label.
			if (self == MimeType.DocumentWord) return "Документы Microsoft Word (*.doc, *.docx)";
			if (self == MimeType.DocumentExcel) return "Документы Microsoft Excel (*.xls, *.xlsx)";
			if (self == MimeType.DocumentPDF) return "Документы Adobe Acrobat (*.pdf)";
			if (self == MimeType.Document) return "Все документы";
			if (self == MimeType.ImageBMP) return "BMP изображения (*.bmp)";
			if (self == MimeType.ImagePNG) return "PNG изображения (*.png)";
			if (self == MimeType.ImageJPG) return "JPG изображения (*.jpg)";
			if (self == MimeType.ImageTIFF) return "TIFF изображения (*.tiff)";
			if (self == MimeType.Image) return "Все изображения";

			return "Все файлы";
		}
	}
}
