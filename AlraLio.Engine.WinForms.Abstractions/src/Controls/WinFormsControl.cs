/*
 * Base description of a form control that the other control types extend and that
 * SerializationExtensions reads and writes as JSON. It holds the control's name, visibility, text,
 * geometry, parent and form names, type name, index and child controls. The interface sees the
 * children only through a copied projection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Engine.WinForms.Abstractions.Controls
{
    public class WinFormsControl : IWinFormsControlInput
    {
        public string Name { get; set; }
        public bool Visible { get; set; }
        public string Text { get; set; }
        public bool Enabled { get; set; }
        public System.Drawing.Size Size { get; set; }
        public System.Drawing.Point Point { get; set; }
        public string ParentName { get; set; }
        public bool IsFakeName { get; set; }
        public string AtFormName { get; set; }
        public string ControlTypeFullName { get; set; }
        public int Index { get; set; }

        public IList<WinFormsControl> Children { get; set; }
        /// <summary>
        /// Builds a new list on every read, so items added to it never reach Children; Children
        /// must be non-null when this is read.
        /// </summary>
        IList<IWinFormsControlInput> IWinFormsControlInput.Children => Children.Select<WinFormsControl, IWinFormsControlInput>(x => x).ToList();
    }
}
