using System.Windows.Controls;
using System.Windows.Documents;

namespace KaTool
{
	public static class KaWPF
	{
		/// <summary>
		/// The box's plain text, paragraphs joined by "\r\n". The line end that the last paragraph
		/// always adds is dropped, so Output after Input gives back the same text.
		/// </summary>
		public static string WpfRichtxtboxOutput ( RichTextBox box )
		{
			string text = new TextRange (box.Document.ContentStart , box.Document.ContentEnd).Text;
			return text.EndsWith ("\r\n") ? text.Substring (0 , text.Length - 2) : text;
		}

		/// <summary>Replaces the box's content with the text, one paragraph a line.</summary>
		public static void WpfRichtxtboxInput ( RichTextBox box , string text )
		{
			new TextRange (box.Document.ContentStart , box.Document.ContentEnd).Text = text;
		}
	}
}
