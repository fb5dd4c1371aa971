/*
 * Event arguments naming the form an event concerns; the name is not checked and can be changed
 * later.
 */
using System;

namespace AlraLio.Engine.WinForms.Abstractions
{
    public class FormEventArgs : EventArgs
    {
        public FormEventArgs(string formName)
        {
            FormName = formName;
        }

        public string FormName { get; set; }
    }
}
