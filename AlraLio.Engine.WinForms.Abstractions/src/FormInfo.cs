/*
 * Describes a form by name, text and index, as GetAllFormsAsync returns them.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public class FormInfo
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public int Index { get; set; }
    }
}
