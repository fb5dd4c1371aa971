/*
 * Adds user, password and alias fields to the shared startup input for the executable.
 */
namespace AlraLio.Engine.Rm
{
    public partial interface IIniciarRMExeInput : IIniciarRMInput
    {
        string Usuario { get; set; }
        string Senha { get; set; }
        string Alias { get; set; }
    }
}
