using AlraLio.Engine.WinForms.Abstractions;

namespace AlraLio.Domain.Activities.WinForms.ValueObjects
{
    /// <summary>
    /// Valor que contém a configuração de uma MessageBox do winforms
    /// </summary>
    public class WinFormsMessageBox : IWinFormsMessageBoxInput
    {
        ///<inheritdoc />
        public string Text { get; set; }
       
        ///<inheritdoc />
        public string Title { get; set; }
        
        ///<inheritdoc />
        public string Filename { get; set; }

        ///<inheritdoc />
        public MessageBoxType Type { get; set; }
        
        ///<inheritdoc />
        public MessageBoxButtons Buttons { get; set; }
        
        ///<inheritdoc />
        public MessageBoxResult Result { get; set; }
    }
}
