using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using melretix.Application;
using melretix.Application.Framework;
using melretix.Application.Framework.Documents;

namespace melretix.Windows.Forms.Dialogs
{
	/// <summary>
	/// Asks for the kind of a new document (the items of File > New, each with the document type
	/// in its Tag) and, where the templates folder holds templates of that kind, for a template.
	/// </summary>
	public class NewDocumentForm : Form
	{
		private ListBox _types = new ListBox();
		private ListBox _templates = new ListBox();
		private const string BlankDocument = "(Blank document)";

		public NewDocumentForm(SortedList<DocumentCategoryName, MenuItem> categories, string documentShortName)
		{
			foreach (MenuItem category in categories.Values)
				foreach (MenuItem item in category.MenuItems)
					_types.Items.Add(new TypeEntry(item.Text, (Type)item.Tag));
			for (int i = 0; i < _types.Items.Count; i++)
				if (((TypeEntry)_types.Items[i]).ShortName == documentShortName)
					_types.SelectedIndex = i;
			if (_types.SelectedIndex < 0 && _types.Items.Count > 0)
				_types.SelectedIndex = 0;
			FillTemplates();
			TemplatesAvailableForSpecifiedDocumentType = _templates.Items.Count - 1;

			Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
			Button cancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
			_types.Dock = DockStyle.Left;
			_types.Width = 180;
			_templates.Dock = DockStyle.Fill;
			_types.SelectedIndexChanged += delegate { FillTemplates(); };
			Controls.AddRange(new Control[] { _templates, _types, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new System.Drawing.Size(420, 260);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
		}

		/// <summary>
		/// The number of templates of the kind given to the constructor.
		/// </summary>
		public readonly int TemplatesAvailableForSpecifiedDocumentType;

		public string SelectedDocumentShortName
		{
			get { return _types.SelectedItem == null ? null : ((TypeEntry)_types.SelectedItem).ShortName; }
		}

		/// <summary>
		/// The chosen template, or null for a blank document.
		/// </summary>
		public DocumentTemplate Template
		{
			get { return _templates.SelectedItem as DocumentTemplate; }
		}

		/// <summary>
		/// Lists the files of the templates folder whose extension is one of the selected kind's.
		/// </summary>
		private void FillTemplates()
		{
			_templates.Items.Clear();
			_templates.Items.Add(BlankDocument);
			_templates.DisplayMember = "TemplateName";
			TypeEntry entry = (TypeEntry)_types.SelectedItem;
			if (entry != null && entry.Type != null && Directory.Exists(ApplicationConfiguration.TemplatesDirectory))
			{
				foreach (MimeTypeAttribute mimeType in entry.Type.GetCustomAttributes(typeof(MimeTypeAttribute), false))
					foreach (string extension in mimeType.Extensions)
						foreach (string file in Directory.GetFiles(ApplicationConfiguration.TemplatesDirectory, "*" + extension))
							_templates.Items.Add(new DocumentTemplate(entry.Type, file));
			}
			_templates.SelectedIndex = 0;
		}

		private class TypeEntry
		{
			public readonly string ShortName;
			public readonly Type Type;

			public TypeEntry(string shortName, Type type)
			{
				ShortName = shortName;
				Type = type;
			}

			public override string ToString()
			{
				return ShortName;
			}
		}
	}
}
