/*
 * A design-time collection editor that lets several items in the list be selected at once, and
 * supplies no item types for creating new entries.
 */
using System;
using System.ComponentModel.Design;
namespace CollectionEditors
{
  internal class MultiSelectCollectionEditor : CollectionEditor
  {
    public MultiSelectCollectionEditor(Type type)
      : base(type)
    {
    }

    protected override bool CanSelectMultipleInstances()
    {
      return true;
    }

    protected override Type[] CreateNewItemTypes()
    {
      return null;
    }
  }
}
