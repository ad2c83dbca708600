/*
 * Meant for a using block: it writes the text and indents trace output. On Dispose it unindents
 * and writes the text plus "_End", as in "Install" ... "Install_End".
 */
using System;
using System.Diagnostics;

namespace Polenter.ElvaVia.Logging
{
	public class LogIndent : IDisposable
	{
		private string _text;

		// No text logging
		public LogIndent()
		{
			Trace.Indent();
		}

		public LogIndent(string text)
		{
			_text = text;
			Trace.WriteLine(text);
			Trace.Indent();
		}

		public void Dispose()
		{
			Trace.Unindent();
			if (!string.IsNullOrEmpty(_text))
				Trace.WriteLine(_text + "_End");
		}
	}
}
