/*
 * One statement of a generated script: its text, whether a command delimiter may follow it, a
 * transaction flag and a list of error codes.
 */
using System.Collections.Generic;

namespace Devart.Common.Entity
{
  internal class ScriptStatement
  {
    private string _text;
    private bool _allowCommandDelimiter;
    private List<int> _errorCodes;

    public ScriptStatement()
    {
      // AllowCommandDelimiter starts true, while SuppressTransaction keeps its default of false.
      AllowCommandDelimiter = true;
      // Created here behind a private setter, so callers add codes to this list instead of
      // replacing it, and it is never null after construction.
      ErrorCodes = new List<int>();
    }

    public string Text
    {
      get { return this._text; }
      set { this._text = value; }
    }

    public bool AllowCommandDelimiter
    {
      get { return this._allowCommandDelimiter; }
      set { this._allowCommandDelimiter = value; }
    }

    public bool SuppressTransaction { get; set; }

    public List<int> ErrorCodes
    {
      get { return this._errorCodes; }
      private set { this._errorCodes = value; }
    }
  }
}
