/*
 * Turns a left-click input into WinFormActionParams. The behavior picks LeftClick or
 * DoubleLeftClick, and the target control is converted with ToApiControl. The resulting
 * WinFormActionData goes to the ToWinFormActionParams overload that accepts it.
 */
using System;
using AlraLio.Engine.WinForms.Abstractions;
using WinFormsApi;

namespace AlraLio.Engine.WinForms.Extensions
{
    public static class WinFormsLeftClicksActionInputExtensions
    {
        public static WinFormActionParams ToWinFormActionParams(this IWinFormsLeftClicksActionInput input)
        {
            switch (input.Behavior)
            {
                case LeftClicksBehavior.Single:

                    return input.ToWinFormActionParams(new WinFormActionData
                    {
                        WinFormAction = WinFormAction.LeftClick,
                        WinFormControlBase = input.Control.ToApiControl()
                    });

                case LeftClicksBehavior.Double:

                    return input.ToWinFormActionParams(new WinFormActionData
                    {
                        WinFormAction = WinFormAction.DoubleLeftClick,
                        WinFormControlBase = input.Control.ToApiControl()
                    });

                default:
                    // Any behavior other than Single or Double, an undefined enum value included,
                    // ends here.
                    throw new NotImplementedException();
            }
        }
    }
}
