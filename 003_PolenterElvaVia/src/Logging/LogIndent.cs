/*
 * Brackets indented trace output in a using block: with the text "Load" it writes "Load" and
 * indents, and on Dispose it unindents and writes "Load_End"; without text it only indents.
 */
using System;
using System.Diagnostics;

namespace Polenter.ElvaVia.Logging
{
    public class LogIndent : IDisposable
    {
        private string _text;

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
            {
                Trace.WriteLine(_text + "_End");
            }
        }
    }
}
