/*
 * Values 0 to 5 are set explicitly and match the System.Windows.Forms MessageBoxButtons numbering.
 */
namespace talmeZa.UserInterface
{
	public enum MessageBoxButtons
	{
		OK = 0,
		OKCancel = 1,
		AbortRetryIgnore = 2,
		YesNoCancel = 3,
		YesNo = 4,
		RetryCancel = 5
	}
}
