/*
 * Runs page setup, printing and print preview for an IPrintable through the standard Windows Forms
 * dialogs. Page and printer settings accepted in page setup live in static fields shared by every
 * Printer instance and guarded by one lock. Each public method attaches the printable for the
 * call, so the PrintDocument's page events forward to it. It then detaches the printable in a
 * finally block, removing the handlers even when a dialog throws.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace melretix.Drawing.Printing {
	public class Printer {
		/// <summary>
		/// Guards the two static settings fields, which every instance reads and writes.
		/// </summary>
		private static Object StaticLock = new Object();
		private static PageSettings PageSettings = null;
		private static PrinterSettings PrinterSettings = null;
		
		private IPrintable _printable = null;

		public PrintDocument PrintDocument;
		/// <summary>
		/// Applied to each PrintDocument the printable is attached to. Margins are in hundredths of
		/// an inch, so 40 is 0.4 inch and the bottom 60 is 0.6 inch.
		/// </summary>
		public Margins Margins = new Margins(40, 40, 40, 60);

		private IPrintable Printable {
			get {
				return _printable;
			}
			// Unhooks the page events from the previous document before switching. It then hooks
			// them to the printable's own PrintDocument or, if it has none, to a fresh one.
			set {
				if(_printable != value) {
					if(_printable != null) {
						PrintDocument.PrintPage -= new PrintPageEventHandler(PrintDocument_PrintPage);
						PrintDocument.QueryPageSettings -= new QueryPageSettingsEventHandler(PrintDocument_QueryPageSettings);
					}

					_printable = value;
						
					if(_printable != null) {
						if(_printable.PrintDocument != null) {
							PrintDocument = _printable.PrintDocument;
						} else {
							PrintDocument = new PrintDocument();
						}
						PrintDocument.DefaultPageSettings.Margins = Margins;

						PrintDocument.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);
						PrintDocument.QueryPageSettings += new QueryPageSettingsEventHandler(PrintDocument_QueryPageSettings);
					}
				}
			}
		}

		public Printer() {
		}

		public void PageSetup(IPrintable printable) {
			try {
				Printable = printable;
				// printable must be non-null because this call dereferences it; the finally block
				// still detaches.
				printable.UpdateDefaultPageSettings(PrintDocument.DefaultPageSettings);

				PageSetupDialog dialog = new PageSetupDialog();
				dialog.ShowHelp = true;
				dialog.Document = PrintDocument;
				
				lock(StaticLock) {
					// Settings accepted earlier win over the document defaults. On first use the
					// dialog starts from the document's defaults and new printer settings.
					dialog.PageSettings = (PageSettings == null ? PrintDocument.DefaultPageSettings : PageSettings);
					dialog.PrinterSettings = (PrinterSettings == null ? new PrinterSettings() : PrinterSettings);
				}
				
				dialog.ShowNetwork = false;

				DialogResult result = dialog.ShowDialog();
				if(result == DialogResult.OK) {
					try {
						lock(StaticLock) {
							PageSettings = dialog.PageSettings;
							PrinterSettings = dialog.PrinterSettings;
						}
					} catch {
					}
				}
			} finally {
				Printable = null;
			}
		}

		public void Print(IPrintable printable) {
			try {
				Printable = printable;
				printable.UpdateDefaultPageSettings(PrintDocument.DefaultPageSettings);

				PrintDialog dialog = new PrintDialog();
				dialog.UseEXDialog = true;
				dialog.AllowSomePages = false;
				dialog.ShowHelp = true;
				dialog.Document = PrintDocument;
				
				lock(StaticLock) {
					if(PrinterSettings != null) {
						// Through the document: setting dialog.PrinterSettings would detach it.
						PrintDocument.PrinterSettings = PrinterSettings;
						dialog.Document = PrintDocument;
					}
				}

				DialogResult result = dialog.ShowDialog();
				if(result == DialogResult.OK) {
					try {
						PrintDocument.Print();
					} catch {
					}
				}
			} finally {
				Printable = null;
			}
		}

		public void PrintWithPreview(IPrintable printable) {
			try {
				Printable = printable;
				printable.UpdateDefaultPageSettings(PrintDocument.DefaultPageSettings);

				PrintDialog dialog = new PrintDialog();
				dialog.UseEXDialog = true;
				dialog.AllowSomePages = false;
				dialog.ShowHelp = true;
				dialog.Document = PrintDocument;
				
				lock(StaticLock) {
					if(PrinterSettings != null) {
						// Through the document: setting dialog.PrinterSettings would detach it.
						PrintDocument.PrinterSettings = PrinterSettings;
						dialog.Document = PrintDocument;
					}
				}
				
				DialogResult result = dialog.ShowDialog();
				if(result == DialogResult.OK) {
					try {
						// Preview rendering raises PrintPage through the same attached printable,
						// which stays attached until the preview closes.
						PrintPreviewDialog pdialog = new PrintPreviewDialog();
						pdialog.Document = PrintDocument;
						
						try {
							pdialog.ShowDialog();
						} catch {
						}
					} catch {
					}
				}
			} finally {
				Printable = null;
			}
		}

		private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e) {
			if(Printable != null) {
				Printable.Print(e);
			}
		}

		private void PrintDocument_QueryPageSettings(object sender, QueryPageSettingsEventArgs e) {
			lock(StaticLock) {
				if(PageSettings != null) {
					// Raised before each page, so every page uses the settings last accepted in
					// page setup when there are any.
					e.PageSettings = PageSettings;
				} else {
					e.PageSettings = PrintDocument.DefaultPageSettings;
				}
			}
		}
	} // Printer
} // melretix.Drawing.Printing
