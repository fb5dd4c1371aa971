/*
 * Declares client callbacks; ScriptRecordHub sends FormOpening and FormClosing under these method
 * names.
 */
using System.Threading.Tasks;

namespace AlraLio.Engine.WinFormsRecorder
{
    public interface IScriptRecordEvents
    {
        Task FormOpening(string formName);
        Task FormClosing(string formName);
        Task ApplicationExiting();
    }
}
