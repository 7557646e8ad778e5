/*
 * A sequence definition that adds its own Name to TableOwnedObject; the protected constructor
 * routes creation through Create.
 */
using System;

namespace Devart.Common.Entity
{
  internal class SequenceDefinition : TableOwnedObject
  {
    protected SequenceDefinition()
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbObjectFactory for creating an instance of this class.")]
    public static SequenceDefinition Create()
    {
      return new SequenceDefinition();
    }

    // Properties
    private string _name;

    public string Name
    {
      get { return this._name; }
      set { this._name = value; }
    }
  }
}
