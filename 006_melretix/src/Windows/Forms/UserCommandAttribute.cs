using System;

namespace melretix.Windows.Forms {
	/// <summary>
	/// Symbolic attribute
	/// 
	/// Use:
	/// [UserCommand("file.print")]
	/// 
	/// Add to method attributes attribute [UserCommand], in parameters specify symbolic command name:
	/// string form: [group].[command]; for pseudocommands: [group].[command].psevdo;
	/// </summary>
	[Serializable, AttributeUsage(AttributeTargets.Method)] // tells that this class is an attribute
	public class UserCommandAttribute: Attribute {
		/// <summary>In form: group + command. Ex.: file.Open.</summary>
		public string CommandName;

		/// <summary>
		/// The name is stored as given, in "group.command" form or with ".psevdo" appended for
		/// pseudocommands.
		/// </summary>
		public UserCommandAttribute(string commandName) {
			CommandName = commandName;
		}
	} // UserCommandAttribute
}
