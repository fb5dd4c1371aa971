/*
 * Declares the events a recorder raises for forms opening and closing, dialogs opening and the
 * application closing; ApplicationClosing carries plain EventArgs.
 */
using System;
using AlraLio.Core.Contracts;

namespace AlraLio.Engine.Common
{
	public interface IRecordEngine : IAlraLioEngine
	{
		event EventHandler<FormsEventArgs> OpeningForm;

        event EventHandler<FormsEventArgs> ClosingForm;

        event EventHandler<MsgBoxEventArgs> OpeningDialog;

        event EventHandler ApplicationClosing;
    }
}
