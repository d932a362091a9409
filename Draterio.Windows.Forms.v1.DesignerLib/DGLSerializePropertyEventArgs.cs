using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.DesignerLib
{
    #region DGLSerializePropertyEventArgs
    /// <summary>
    /// Carries the value, descriptor and parent control of a property about to be saved; a handler
    /// clears Serialize to keep the property out of the file.
    /// </summary>
    public class DGLSerializePropertyEventArgs : EventArgs
    {
        protected object PValue;
        protected PropertyDescriptor PDescriptor;
        protected Control PParent;
        protected bool PSerialize = true;

        public DGLSerializePropertyEventArgs(object value, PropertyDescriptor descriptor, Control parent)
        {
            PValue = value;
            PDescriptor = descriptor;
            PParent = parent;
        }

        public object Value
        {
            get { return PValue; }
        }

        public PropertyDescriptor Descriptor
        {
            get { return PDescriptor; }
        }

        public Control Parent
        {
            get { return PParent; }
        }

        /// <summary>
        /// True until a handler clears it.
        /// </summary>
        public bool Serialize
        {
            get { return PSerialize; }
            set { PSerialize = value; }
        }
    }
    #endregion
}
