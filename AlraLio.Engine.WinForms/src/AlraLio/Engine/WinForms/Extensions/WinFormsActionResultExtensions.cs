/*
 * Turns the automation service's raw results into the engine's WinFormsActionResult. The enum name
 * decides whether a result counts as an error, GetCommandResultText supplies a Portuguese message
 * for it, and results that carry a control get that control attached as JSON. The overload for
 * results with data builds on the base conversion, so both paths share the same error and message
 * rules. A result code with no case in GetCommandResultText makes either conversion throw.
 */
using System;
using AlraLio.Engine.WinForms.Abstractions;
using AlraLio.Engine.WinForms.Abstractions.Controls;
using WinFormsApi;

namespace AlraLio.Engine.WinForms.Extensions
{
    public static class WinFormsActionResultExtensions
    {
        public static WinFormsActionResult ToWinFormsActionResult(this WinFormActionResultBaseData result)
        {
            // Enum.GetName returns null for a number outside WinFormActionResult, and the ToLower
            // below would then throw NullReferenceException.
            var actionResultName = Enum.GetName(typeof(WinFormActionResult), result.WinFormActionResult);
            // IsError is a case-insensitive substring test on the enum name: ErrorSetText gives
            // true and SuccessSetText false, and ActionNotFound, with no "error" in its name, also
            // yields false.
            return new WinFormsActionResult
            {
                Log = result.Log,
                IsError = actionResultName.ToLower().Contains("error"),
                ActionCommandResult = result.WinFormActionResult.GetCommandResultText()
            };
        }

        /// <summary>
        /// The result reuses the base conversion and then attaches the returned control, serialized
        /// as JSON; a result without a control (an error, a closed last form) keeps no JSON.
        /// </summary>
        public static WinFormsActionResult ToWinFormsActionResult(this WinFormActionResultWithData result)
        {
            // The explicit cast picks the base-data overload; without it the call would bind to
            // this same method and recurse.
            var baseInstance = ((WinFormActionResultBaseData)result).ToWinFormsActionResult();
            var winFormsControlInput = result.WinFormControlBaseData?.FromApiControl();
            // A control that converts to something other than WinFormsControl, or no control at
            // all, leaves the JSON null.
            baseInstance.WinFormControlJson = (winFormsControlInput as WinFormsControl)?.Serialize();

            return baseInstance;
        }

        public static string GetCommandResultText(this WinFormActionResult result)
        {
            // Error codes map to fixed messages, and every listed success code shares one message
            // ending in its enum name, so SuccessRefresh gives "Sucesso na execuçao da ação
            // SuccessRefresh".
            switch (result)
            {
                case WinFormActionResult.ActionNotFound:
                    {
                        return "Ação não encontrada";
                    }
                case WinFormActionResult.ErrorActionTimeout:
                    {
                        return "Erro ao executar timeout";
                    }
                case WinFormActionResult.ErrorControlNotFound:
                    {
                        return "Controle não encontrado";
                    }
                case WinFormActionResult.ErrorCSharpCondition:
                    {
                        return "Erro ao executar condição C#";
                    }
                case WinFormActionResult.ErrorSetText:
                    {
                        return "Erro ao setar texto";
                    }
                case WinFormActionResult.ErrorCloseForm:
                    {
                        return "Erro ao fechar form";
                    }
                case WinFormActionResult.ErrorNotImplemented:
                    {
                        return "Controle não implementado no VALRELIN Automação de Testes";
                    }
                case WinFormActionResult.ErrorLeftClick:
                    {
                        return "Erro ao executar clique com botão esquerdo do mouse";
                    }
                case WinFormActionResult.ErrorDoubleLeftClick:
                    {
                        return "Erro ao executar duplo clique com botão esquerdo do mouse";
                    }
                case WinFormActionResult.ErrorRefresh:
                    {
                        return "Erro ao atualizar o form";
                    }
                case WinFormActionResult.ErrorChangeCurrentForm:
                    {
                        return "Erro ao alterar o form corrente";
                    }
                case WinFormActionResult.ErrorSetMessageBox:
                    {
                        return "Erro ao executar clique com botão esquerdo do mouse";
                    }
                case WinFormActionResult.ErrorFormNotFound:
                    {
                        return "Form não encontrado";
                    }
                case WinFormActionResult.ErrorDialogNotFound:
                    {
                        return "Messagebox não encontrada";
                    }
                case WinFormActionResult.ErrorCancellationRequest:
                    {
                        return "Erro ao cancelar a execução";
                    }
                case WinFormActionResult.SuccessCSharpCondition:
                case WinFormActionResult.SuccessSetMessageBox:
                case WinFormActionResult.SuccessLeftClick:
                case WinFormActionResult.SuccessDoubleLeftClick:
                case WinFormActionResult.SuccessCloseForm:
                case WinFormActionResult.SuccessInit:
                case WinFormActionResult.SuccessSetText:
                case WinFormActionResult.SuccessRefresh:
                case WinFormActionResult.SuccessGetAllForms:
                case WinFormActionResult.SuccessChangeCurrentForm:
                    {
                        return "Sucesso na execuçao da ação " + Enum.GetName(typeof(WinFormActionResult), result);
                    }
                // A code with no case here throws, naming the value; since ToWinFormsActionResult
                // calls this method, the whole conversion of such a result fails too.
                default:
                    {
                        throw new NotImplementedException("Operaçao não encontrada. " + Enum.GetName(typeof(WinFormActionResult), result));
                    }
            }
        }
    }
}
