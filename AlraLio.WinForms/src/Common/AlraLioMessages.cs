/*
 * Holds user-facing error texts as const strings; InternalTypeText returns ErrorControlNotFound
 * when no plugin handles a control type. Being const, the values are compiled into every caller,
 * so changing them requires recompiling callers.
 */
namespace AlraLio.WinForms.Common
{
    /// <summary>
    /// Apenas constantes, é possível mudar as mensagens por linguagem
    /// </summary>
    public static class AlraLioMessages
    {
        public const string ErrorNotImplemented = "Este controle não foi implementado na automação.";
        public const string ErrorControlNotFound = "Este controle não foi encontrado.";
        public const string ErrorFormNotFound = "O Form desta ação não foi encontrado.";
        public const string ErrorDialogNotFound = "O Dialog desta ação não foi encontrado.";
        public const string ErrorCancellationRequest = "Foi solicitado o cancelamento do processo.";
    }
}
