/*
 * Shows the text of an unhandled exception in an error message box titled csv_opener.
 */
using System;
using System.Windows.Forms;

partial class MainClass
{
	/// <summary>捕捉されなかった例外をメッセージボックスで表示します。</summary>
	private static void HandleException(object sender, UnhandledExceptionEventArgs e)
	{
		MessageBox.Show(e.ExceptionObject.ToString(), "csv_opener", MessageBoxButtons.OK, MessageBoxIcon.Error);
	}
}
