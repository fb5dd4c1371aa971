/*
 * Read-only view of a control's description, forming a tree because each control lists its
 * children. Each control also names its parent and the form it is on, and carries its type's full
 * name, geometry and state.
 */
using System.Collections.Generic;
using System.Drawing;

namespace AlraLio.Engine.WinForms.Abstractions
{
    public interface IWinFormsControlInput
    {
        string Name { get; }
        bool Visible { get; }
        string Text { get; }
        bool Enabled { get; }
        Size Size { get; }
        Point Point { get; }
        string ParentName { get; }
        bool IsFakeName { get; }
        string AtFormName { get; }
        string ControlTypeFullName { get; }
        int Index { get; }
        IList<IWinFormsControlInput> Children { get; }
    }
}
