/*
 * Turns migration actions into a script: Init makes a fresh generator, lets each action dispatch
 * itself back to this visitor in list order, and returns the generator.
 */
using System.Collections.Generic;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Writes migration actions as the statements of a script.
  /// </summary>
  internal abstract class ScriptBuilder : ActionVisitor
  {
    private ScriptGenerator script;

    protected abstract ScriptGenerator CreateScriptGenerator();

    public ScriptGenerator Init(List<DbActionBase> actions)
    {
      script = CreateScriptGenerator();
      foreach (DbActionBase action in actions)
        action.Execute(this);
      return script;
    }

    /// <summary>
    /// Works only during Init, because the script field is set there.
    /// </summary>
    protected void AddStatement(string text, bool suppressTransaction = false)
    {
      script.AddStatement(new ScriptStatement { Text = text, SuppressTransaction = suppressTransaction });
    }
  }
}
