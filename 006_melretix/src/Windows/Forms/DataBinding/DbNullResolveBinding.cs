/*
 * Data binding that maps database nulls to empty text or false for display. On the way back to the
 * source, it maps null or empty input to DBNull.
 */
using System;
using System.Windows.Forms;

namespace melretix.Windows.Forms.DataBinding {
	public class DbNullResolveBinding : Binding {
		public DbNullResolveBinding(string propertyName, Object dataSource, string dataMember) : base(propertyName, dataSource, dataMember) {
		}

		protected override void OnFormat(ConvertEventArgs cevent) {
			object v = cevent.Value;
			// DBNull for any desired type other than string or bool stays DBNull, and base
			// formatting is not called.
			if (v is DBNull) {
				Type t = cevent.DesiredType;
				if (t == typeof(string)) {
					cevent.Value = "";
					return;
				}

				if (t == typeof(bool)) {
					cevent.Value = false;
					return;
				}
			}
			else {
				base.OnFormat(cevent);
			}
		}

		protected override void OnParse(ConvertEventArgs cevent) {
			object v = cevent.Value;
			if (v == null || (v is string && ((string)v) == String.Empty)) {
				cevent.Value = DBNull.Value;
				return;
			}

			base.OnParse(cevent);
		}
	}
}
