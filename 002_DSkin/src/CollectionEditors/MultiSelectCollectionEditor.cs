using System;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
namespace CollectionEditors
{
  internal class MultiSelectCollectionEditor : CollectionEditor
  {
    public MultiSelectCollectionEditor(Type type)
      : base(type)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override bool CanSelectMultipleInstances()
    {
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override Type[] CreateNewItemTypes()
    {
      return null;
    }
  }
}
