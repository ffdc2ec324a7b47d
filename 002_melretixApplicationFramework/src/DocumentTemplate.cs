/*
 * Describes a document template file by its document type and full path. The file at that full
 * path plus ".png" is treated as its thumbnail. Delete removes both files, but only when the
 * template exists and lacks the read-only attribute; otherwise it does nothing.
 */
using System;
using System.IO;
using System.Drawing;

namespace melretix.Application.Framework {
	public class DocumentTemplate {
		public Type DocumentType;
		public string TemplateFullPath;

		public string TemplateName {
			get { return Path.GetFileNameWithoutExtension(TemplateFullPath); }
		}
		public Image Thumbnail {
			get { 
				try {
					// For C:\T\Memo.tpl this gives C:\T\Memo.tpl.png. The image is copied into a
					// new Bitmap so the stream can be closed while the result stays usable, and
					// any error returns null.
					string fileName = Path.GetDirectoryName(TemplateFullPath) + "\\" + Path.GetFileName(TemplateFullPath) + ".png";
					if (File.Exists(fileName)) {
						FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
						Image src = Image.FromStream(fs);
						Image img = new Bitmap(src);
						src.Dispose();
						fs.Close();
						return img;
					}
					else
						return null;
				} catch {
					return null;
				}
			}
		}

		public DocumentTemplate(Type documentType, string templateFullPath) {
			DocumentType = documentType;
			TemplateFullPath = templateFullPath;
		}

		public void Delete() {
			if (Exists && !IsReadOnly) {
				File.Delete(TemplateFullPath);
				string fileName = Path.GetDirectoryName(TemplateFullPath) + "\\" + Path.GetFileName(TemplateFullPath) + ".png";
				if (File.Exists(fileName)) {
					File.Delete(fileName);
				}
			}
		}

		public bool IsReadOnly {
			get { return Exists && (File.GetAttributes(TemplateFullPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly; }
		}

		public bool Exists {
			get { return File.Exists(TemplateFullPath); }
		}
	}
}
