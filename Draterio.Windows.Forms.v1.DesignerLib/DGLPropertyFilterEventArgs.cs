/*
 * Carries a property-filter step's inputs to event handlers: the component being described, the
 * attribute filter and its property descriptor collection, each set once in the constructor and
 * exposed read-only.
 */
using System;
using System.ComponentModel;

namespace Draterio.Windows.Forms.v1.DesignerLib {

#region DGLPropertyFilterEventArgs
public class DGLPropertyFilterEventArgs : EventArgs {
  protected object PComponent;
  protected Attribute[] PAttributes;
  protected PropertyDescriptorCollection PPropertyDescriptorCollection;

  public DGLPropertyFilterEventArgs(object component, Attribute[] attributes, PropertyDescriptorCollection propertyDescriptorCollection) {
    PComponent = component;
    PAttributes = attributes;
    PPropertyDescriptorCollection = propertyDescriptorCollection;
  }

  public object Component {
    get { return PComponent; }
  }


  public Attribute[] Attributes {
    get { return PAttributes; }
  }

  /// <summary>
  /// Returns the collection instance given to the constructor, not a copy.
  /// </summary>
  public PropertyDescriptorCollection PropertyDescriptorCollection {
    get { return PPropertyDescriptorCollection; }
  }
}
#endregion

}
