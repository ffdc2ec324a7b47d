using System;
using System.Security.Cryptography;
using System.Text;

namespace melretix.Security.DPAPI
{
	/// <summary>
	/// Reads values protected with the Windows data protection API for the current user: the text
	/// is the base64 form of the protected blob, the entropy and the plain text are UTF-8.
	/// </summary>
	public class DPAPI
	{
		/// <summary>
		/// The description is the one stored in the blob, after its version, provider, master-key
		/// and flags fields.
		/// </summary>
		public static string Decrypt(string cipherText, string entropy, out string description)
		{
			byte[] blob = Convert.FromBase64String(cipherText);
			int description_length = BitConverter.ToInt32(blob, 44);
			description = Encoding.Unicode.GetString(blob, 48, description_length).TrimEnd('\0');

			byte[] plain = ProtectedData.Unprotect(blob, Encoding.UTF8.GetBytes(entropy), DataProtectionScope.CurrentUser);
			return Encoding.UTF8.GetString(plain);
		}
	}
}
