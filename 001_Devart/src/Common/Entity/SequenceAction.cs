/*
 * An action whose kind is always CreateSequence, carrying a SequenceDefinition that stays null
 * until assigned; Execute dispatches to the visitor's SequenceAction overload.
 */
using System;

namespace Devart.Common.Entity
{
  internal class SequenceAction : DbActionBase
  {
    private SequenceDefinition _sequence;

    protected SequenceAction()
      : base(ActionKind.CreateSequence)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static SequenceAction Create()
    {
      return new SequenceAction();
    }

    // Properties

    public SequenceDefinition Sequence
    {
      get { return this._sequence; }
      set { this._sequence = value; }
    }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
