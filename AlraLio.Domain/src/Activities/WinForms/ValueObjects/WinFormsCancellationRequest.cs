using System.Threading;

namespace AlraLio.Domain.Activities.WinForms.ValueObjects
{
    /// <summary>
    /// Valor para requerer um cancelamento na execução da activity
    /// </summary>
    public class WinFormsCancellationRequest
    {
        /// <summary>
        /// Id do WinForms que deve ser cancelado
        /// </summary>
        public System.Guid WinFormsRequestId { get; set; }
        
        /// <summary>
        /// Token para realizar o cancelamento
        /// </summary>
        public CancellationTokenSource CancellationTokenSource { get; set; }
    }
}
